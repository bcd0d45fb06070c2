/*
 * Code-behind for a WPF page of a scaffolding wizard. On it the user names a controller and a
 * view, picks a model class and a DbContext class, and, for Scheduler and Tree Grid, maps model
 * properties to the fields those components need. Each choice is copied into public static fields.
 * Those fields outlive the page and are read from outside it. Selecting a model fills the mapping
 * boxes from property-name lists held by the scaffolder classes. Every mapping handler stores its
 * choice, and the required ones then call NextButtonEnable, which sets the shared Next and Add
 * flags on SyncfusionViewModel. When the page is loaded again, it puts earlier picks back from
 * values saved on MainWindow.
 */
namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using Microsoft.AspNet.Scaffolding;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for SelectModelWindow.xaml
    /// </summary>
    public partial class SelectModelWindow : UserControl
    {
        private SyncfusionViewModel ViewModel;

        /// <summary>
        /// controllerName
        /// </summary>
        public static string controllerName;

        /// <summary>
        /// viewName
        /// </summary>
        public static string viewName;
        #region Scheduler Members

        /// <summary>
        /// Id
        /// </summary>
        public static string selectedId = string.Empty;

        /// <summary>
        /// Subject
        /// </summary>
        public static string selectedSubject = string.Empty;

        /// <summary>
        /// StartTime
        /// </summary>
        public static string selectedStartTime = string.Empty;

        /// <summary>
        /// EndTime
        /// </summary>
        public static string selectedEndTime = string.Empty;

        /// <summary>
        /// IsAllDay
        /// </summary>
        public static string selectedIsAllDay = string.Empty;

        /// <summary>
        /// StartTimezone
        /// </summary>
        public static string selectedStartTimezone = string.Empty;

        /// <summary>
        /// EndTimezone
        /// </summary>
        public static string selectedEndTimezone = string.Empty;

        /// <summary>
        /// RecurrenceID
        /// </summary>
        public static string selectedRecurrenceID = string.Empty;

        /// <summary>
        /// RecurrenceRule
        /// </summary>
        public static string selectedRecurrenceRule = string.Empty;

        /// <summary>
        /// RecurrenceException
        /// </summary>
        public static string selectedRecurrenceException = string.Empty;

        /// <summary>
        /// Location
        /// </summary>
        public static string selectedLocation = string.Empty;

        /// <summary>
        /// Description
        /// </summary>
        public static string selectedDescription = string.Empty;

        #endregion

        #region Tree Grid Property
        /// <summary>
        /// IdMapping Property
        /// </summary>
        public static string selectedIdMapping = string.Empty;

        /// <summary>
        /// ParentIdMapping Property
        /// </summary>
        public static string selectedParentIdMapping = string.Empty;

        /// <summary>
        /// HasChildMapping Property
        /// </summary>
        public static string selectedHasChildMapping = string.Empty;
        #endregion

        /// <summary>
        /// ServiceUrl Property
        /// </summary>
        public static string serviceUrlText = string.Empty;

        /// <summary>
        /// Code generation context
        /// </summary>
        public CodeGenerationContext Context { get; set; }
        /// <summary>
        /// Sorts the active project into a kind by string. Several handlers compare the result with
        /// "Hosted" to decide whether PDF Viewer needs a service URL and whether Add may be
        /// enabled.
        /// </summary>
        ProjectChecker projectChecker = new ProjectChecker();

        #region Constructor

        /// <summary>
        /// SelectModelWindow constructor
        /// </summary>
        public SelectModelWindow()
        {
            // Builds the XAML tree and assigns the named controls. Handlers that run before this
            // finishes can still see those controls as null, which is why NextButtonEnable checks
            // them.
            InitializeComponent();
        }

        #endregion

        #region Event

        /// <summary>
        /// UserControl_Loaded event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // These static fields outlive any one instance of the page. They are refilled from
            // the boxes each time the page loads, so mappings and a service URL that the boxes no
            // longer show are never handed on. Boxes that are restored further down fill their
            // fields again through their SelectionChanged handlers.
            selectedSubject = Subject.SelectedItem as string ?? string.Empty;
            // Each box gives an empty string rather than null when nothing is selected. Code
            // reading these fields can test them with string.IsNullOrEmpty alone.
            selectedId = Id.SelectedItem as string ?? string.Empty;
            selectedStartTime = StartTime.SelectedItem as string ?? string.Empty;
            selectedEndTime = EndTime.SelectedItem as string ?? string.Empty;
            selectedIsAllDay = IsAllDay.SelectedItem as string ?? string.Empty;
            selectedStartTimezone = StartTimeZone.SelectedItem as string ?? string.Empty;
            selectedEndTimezone = EndTimeZone.SelectedItem as string ?? string.Empty;
            selectedRecurrenceID = RecurenceId.SelectedItem as string ?? string.Empty;
            selectedRecurrenceRule = RecurenceRule.SelectedItem as string ?? string.Empty;
            selectedRecurrenceException = RecurenceException.SelectedItem as string ?? string.Empty;
            selectedLocation = Location.SelectedItem as string ?? string.Empty;
            selectedDescription = Description.SelectedItem as string ?? string.Empty;
            selectedHasChildMapping = HasChildMapping.SelectedItem as string ?? string.Empty;
            selectedIdMapping = idMapping.SelectedItem as string ?? string.Empty;
            selectedParentIdMapping = parentIdMapping.SelectedItem as string ?? string.Empty;
            // The service URL is taken from its text box like the mappings. A hidden or blank box
            // therefore leaves an empty string and not an earlier URL.
            serviceUrlText = ServiceURLText.Text ?? string.Empty;
            // The exact match on "PDF Viewer" leaves "PDF Viewer 2" out. The service panel is
            // shown only for PDF Viewer in a project that ProjectChecker reports as "Hosted".
            if (SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") && (projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject) == "Hosted"))
            {
                Service.Visibility = Visibility.Visible;
                // Add stays off here for a hosted PDF Viewer. ServiceURLText_TextChanged, or the
                // last check in ViewNameText_TextChanged, turns it back on once both a URL and a
                // view name are given.
                SyncfusionViewModel.IsAddButtonEnable = false;
            }
            else
            {
                Service.Visibility = Visibility.Collapsed;
            }
            // The feature picker is shown only for Rich Text Editor and is collapsed for every
            // other control.
            if (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor"))
            {
                selectFeature.Visibility = Visibility.Visible;
            }
            else
            {
                selectFeature.Visibility = Visibility.Collapsed;
            }
            // An empty controller name marks the first load of this page, so default names are
            // filled in. A non-empty name means the user came back to the page, and the earlier
            // picks are restored in the else branch.
            if (string.IsNullOrEmpty(controllerNameText.Text))
            {
                // The mapping panels stay hidden until a model class is chosen.
                // ModelClass_SelectionChanged then shows the panel that the control needs.
                modelMapping.Visibility = Visibility.Collapsed;
                hierarchyRelationMapping.Visibility = Visibility.Collapsed;
                // The controller default is the control name without spaces, with a "Data" suffix
                // for Diagram and Charts. "Tree Grid" gives "TreeGrid". "Diagram" gives
                // "DiagramData". "PDF Viewer 2" gives "PDFViewer2".
                controllerNameText.Text = SyncfusionViewModel.SelectedControlItem.ToString().Replace(" ", string.Empty).Replace("Diagram", "DiagramData").Replace("Charts", "ChartsData");
                // The view name gets the same space removal but no suffix, so "Diagram" gives
                // "Diagram".
                viewNameText.Text = SyncfusionViewModel.SelectedControlItem.ToString().Replace(" ", string.Empty);
                controllerNameText.Focus();
                // Setting the two text boxes has already fired their TextChanged handlers. This
                // call then sets the Next flag from the current state. With no model or DbContext
                // chosen yet, the state normally leaves Next off.
                NextButtonEnable();
                // The statics are set directly here as well, so they hold the defaults even when
                // the TextChanged handlers did not store them.
                controllerName = controllerNameText.Text;
                viewName = viewNameText.Text;
                // These editor and viewer controls need no model, DbContext or controller. Their
                // panels are hidden and Next is forced on after the NextButtonEnable call above.
                // The order matters, because that call would otherwise leave Next off with no
                // model selected.
                if (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor") || SyncfusionViewModel.SelectedControlItem.Equals("Document Editor") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer 2"))
                {
                    ModelClassPanel.Visibility = Visibility.Collapsed;
                    DbContextClassPanel.Visibility = Visibility.Collapsed;
                    controller.Visibility = Visibility.Collapsed;
                    razor.Margin = new Thickness(12, 0, 0, 6);
                    SyncfusionViewModel.IsNextButtonEnable = true;
                }
                // Scheduler always gets no controller. Diagram gets none only outside a "Hosted"
                // project. In both cases the view row's margin is moved up to close the gap.
                if(SyncfusionViewModel.SelectedControlItem.Equals("Scheduler") || (SyncfusionViewModel.SelectedControlItem.Equals("Diagram") && !(projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject) == "Hosted")))
                {
                    controller.Visibility = Visibility.Collapsed;
                    razor.Margin = new Thickness(12, 0, 0, 6);
                }
            }
            else
            {
                // The counter moves in step with the source collection, so GetItemAt(i) returns
                // the item at the matching position. This assumes the view keeps the source order.
                int i = 0;
                foreach (var temp in ModelClass.Items.SourceCollection)
                {
                    // Assumes every item is a SyncfusionModelType. The loop does not stop on a
                    // match, so with duplicate display names the last one stays selected, and with
                    // no match the selection is left as it was.
                    if ((temp as SyncfusionModelType).DisplayName == MainWindow.saveSelectedModel)
                    {
                        // Setting SelectedItem raises ModelClass_SelectionChanged. For Scheduler
                        // and Tree Grid that call refills the mapping boxes, so the mapping
                        // restores below must run after this loop.
                        ModelClass.SelectedItem = ModelClass.Items.GetItemAt(i);
                    }
                    i++;
                }
                int j = 0;
                // Same restore for the DbContext box, matched against the name MainWindow saved.
                // Its selection change re-runs NextButtonEnable.
                foreach (var temp in dataContextClass.Items.SourceCollection)
                {
                    if ((temp as SyncfusionModelType).DisplayName == MainWindow.saveSelectedDb)
                    {
                        dataContextClass.SelectedItem = dataContextClass.Items.GetItemAt(j);
                    }
                    j++;
                }
                #region Scheduler
                // Each loop below compares the box's items with the value MainWindow saved for
                // that field and selects the match. The selection change then fires the field's
                // handler, which refills the matching static field.
                if (SyncfusionViewModel.SelectedControlItem.Contains("Scheduler"))
                {
                    int i1 = 0;
                    foreach (string addedId in Id.Items)
                    {
                        if (addedId == MainWindow.selectedId)
                        {
                            Id.SelectedItem = Id.Items.GetItemAt(i1);
                        }
                        i1++;
                    }
                    // Some saved values are checked for null first. A null saved value could only
                    // skip the loop anyway, because the items compared against it are strings from
                    // the property lists.
                    if (MainWindow.selectedSubject != null)
                    {
                        int i2 = 0;
                        foreach (string addedSubject in Subject.Items)
                        {
                            if (addedSubject == MainWindow.selectedSubject)
                            {
                                Subject.SelectedItem = Subject.Items.GetItemAt(i2);
                            }
                            i2++;
                        }
                    }
                    int i3 = 0;
                    foreach (string addedStartTime in StartTime.Items)
                    {
                        if (addedStartTime == MainWindow.selectedStartTime)
                        {
                            StartTime.SelectedItem = StartTime.Items.GetItemAt(i3);
                        }
                        i3++;
                    }
                    int i4 = 0;
                    foreach (string addedEndTime in EndTime.Items)
                    {
                        if (addedEndTime == MainWindow.selectedEndTime)
                        {
                            EndTime.SelectedItem = EndTime.Items.GetItemAt(i4);
                        }
                        i4++;
                    }
                    int i5 = 0;
                    foreach (string addedIsAllDay in IsAllDay.Items)
                    {
                        if (addedIsAllDay == MainWindow.selectedIsAllDay)
                        {
                            IsAllDay.SelectedItem = IsAllDay.Items.GetItemAt(i5);
                        }
                        i5++;
                    }
                    if (MainWindow.selectedStartTimezone != null)
                    {
                        int i6 = 0;
                        foreach (string addedStartTimeZone in StartTimeZone.Items)
                        {
                            if (addedStartTimeZone == MainWindow.selectedStartTimezone)
                            {
                                StartTimeZone.SelectedItem = StartTimeZone.Items.GetItemAt(i6);
                            }
                            i6++;
                        }
                    }
                    if (MainWindow.selectedEndTimezone != null)
                    {
                        int i7 = 0;
                        foreach (string addedEndTimeZone in EndTimeZone.Items)
                        {
                            if (addedEndTimeZone == MainWindow.selectedEndTimezone)
                            {
                                EndTimeZone.SelectedItem = EndTimeZone.Items.GetItemAt(i7);
                            }
                            i7++;
                        }
                    }
                    if (MainWindow.selectedRecurrenceID != null)
                    {
                        int i8 = 0;
                        foreach (string addedRecurrenceId in RecurenceId.Items)
                        {
                            if (addedRecurrenceId == MainWindow.selectedRecurrenceID)
                            {
                                RecurenceId.SelectedItem = RecurenceId.Items.GetItemAt(i8);
                            }
                            i8++;
                        }
                    }
                    if (MainWindow.selectedRecurrenceRule != null)
                    {
                        int i9 = 0;
                        foreach (string addedRecurrenceRule in RecurenceRule.Items)
                        {
                            if (addedRecurrenceRule == MainWindow.selectedRecurrenceRule)
                            {
                                RecurenceRule.SelectedItem = RecurenceRule.Items.GetItemAt(i9);
                            }
                            i9++;
                        }
                    }
                    if (MainWindow.selectedRecurrenceException != null)
                    {
                        int i0 = 0;
                        foreach (string addedRecurrenceException in RecurenceException.Items)
                        {
                            if (addedRecurrenceException == MainWindow.selectedRecurrenceException)
                            {
                                RecurenceException.SelectedItem = RecurenceException.Items.GetItemAt(i0);
                            }
                            i0++;
                        }
                    }
                    if (MainWindow.selectedLocation != null)
                    {
                        int i10 = 0;
                        foreach (string addedLocation in Location.Items)
                        {
                            if (addedLocation == MainWindow.selectedLocation)
                            {
                                Location.SelectedItem = Location.Items.GetItemAt(i10);
                            }
                            i10++;
                        }
                    }
                    if (MainWindow.selectedDescription != null)
                    {
                        // Reusing the name i2 is legal, since the earlier i2 lives in a sibling
                        // block that has already ended.
                        int i2 = 0;
                        foreach (string addedDescription in Description.Items)
                        {
                            if (addedDescription == MainWindow.selectedDescription)
                            {
                                Description.SelectedItem = Description.Items.GetItemAt(i2);
                            }
                            i2++;
                        }
                    }
                #endregion
                }
            }
            // Clears any cursor override on the whole application, such as a wait cursor, once the
            // page has finished loading.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// ModelClass_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModelClass_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Next is turned off first, so the window in which the mapping boxes are refilled and
            // empty cannot leave it enabled. The NextButtonEnable call at the end sets the final
            // value.
            SyncfusionViewModel.IsNextButtonEnable = false;
            if (SyncfusionViewModel.SelectedControlItem.Contains("Scheduler"))
            {
                modelMapping.Visibility = Visibility.Visible;
                ModelWindow.Margin = new Thickness(12, 0, 0, 0);
                // The new instance is not kept. LoadMappingFields, called after it, reads only the
                // static property lists on SchedulerScaffolder.
                SchedulerScaffolder scheduler = new SchedulerScaffolder(SyncfusionCodeGenerator._anotherContext, SyncfusionCodeGenerator._anotherViewModel, false);
                // Rebuilding the boxes drops any earlier mapping picks. A new model therefore has
                // to be mapped again before Next can be enabled.
                LoadMappingFields();
            }
            if (SyncfusionViewModel.SelectedControlItem.Contains("Tree Grid"))
            {
                ModelWindow.Margin = new Thickness(12, 0, 0, 0);
                hierarchyRelationMapping.Visibility = Visibility.Visible;
                // Same pattern for Tree Grid. The scaffolder is built first, then the hierarchy
                // boxes are filled from TreeGridScaffolder's static lists.
                var target = new TreeGridScaffolder(SyncfusionCodeGenerator._anotherContext, SyncfusionCodeGenerator._anotherViewModel, false);
                LoadHierarichalRelationMappingField();
            }
            // Choosing a model clears the invalid-model state. The border brush goes back to the
            // fixed colour #C4CED7 and the model tooltip is hidden.
            SyncfusionCodeGenerator._anotherViewModel.InvalidColor = new BrushConverter().ConvertFromString("#C4CED7") as SolidColorBrush;
            SyncfusionCodeGenerator._anotherViewModel.ModelClassTooltipVisibility = Visibility.Collapsed;
            NextButtonEnable();
        }

        #region Scheduler

        /// <summary>
        /// Id_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Id_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The required Scheduler mappings (Id, StartTime, EndTime, IsAllDay) re-run
            // NextButtonEnable after storing their pick. The optional ones below only store
            // theirs.
            selectedId = Id.SelectedItem as string;
            if (selectedId == null)
            {
                selectedId = string.Empty;
            }
            NextButtonEnable();
        }

        /// <summary>
        /// Subject_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Subject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Subject is optional for the Next check, so this handler only stores the pick and
            // never changes the button.
            selectedSubject = Subject.SelectedItem as string;
            if (selectedSubject == null)
            {
                selectedSubject = string.Empty;
            }
        }

        /// <summary>
        /// StartTime_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedStartTime = StartTime.SelectedItem as string;
            if (selectedStartTime == null)
            {
                selectedStartTime = string.Empty;
            }
            NextButtonEnable();
        }

        /// <summary>
        /// EndTime_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EndTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedEndTime = EndTime.SelectedItem as string;
            if (selectedEndTime == null)
            {
                selectedEndTime = string.Empty;
            }
            NextButtonEnable();
        }

        /// <summary>
        /// IsAllDay_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsAllDay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedIsAllDay = IsAllDay.SelectedItem as string;
            if (selectedIsAllDay == null)
            {
                selectedIsAllDay = string.Empty;
            }
            NextButtonEnable();
        }

        /// <summary>
        /// Description_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Description_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedDescription = Description.SelectedItem as string;
            if (selectedDescription == null)
            {
                selectedDescription = string.Empty;
            }
        }

        /// <summary>
        /// Location_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Location_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedLocation = Location.SelectedItem as string;
            if (selectedLocation == null)
            {
                selectedLocation = string.Empty;
            }
        }

        /// <summary>
        /// StartTimeZone_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartTimeZone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedStartTimezone = StartTimeZone.SelectedItem as string;
            if (selectedStartTimezone == null)
            {
                selectedStartTimezone = string.Empty;
            }
        }

        /// <summary>
        /// EndTimeZone_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EndTimeZone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedEndTimezone = EndTimeZone.SelectedItem as string;
            if (selectedEndTimezone == null)
            {
                selectedEndTimezone = string.Empty;
            }
        }

        /// <summary>
        /// RecurenceRule_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecurenceRule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedRecurrenceRule = RecurenceRule.SelectedItem as string;
            if (selectedRecurrenceRule == null)
            {
                selectedRecurrenceRule = string.Empty;
            }
        }

        /// <summary>
        /// RecurenceId_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecurenceId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedRecurrenceID = RecurenceId.SelectedItem as string;
            if (selectedRecurrenceID == null)
            {
                selectedRecurrenceID = string.Empty;
            }
        }

        /// <summary>
        /// RecurenceException_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecurenceException_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedRecurrenceException = RecurenceException.SelectedItem as string;
            if (selectedRecurrenceException == null)
            {
                selectedRecurrenceException = string.Empty;
            }
        }

        /// <summary>
        /// LoadMappingFields methode
        /// </summary>
        public void LoadMappingFields()
        {
            // All twelve boxes are cleared before refilling, so properties of a previously
            // selected model do not stay. Clearing a box also drops its selection.
            Id.Items.Clear();
            Subject.Items.Clear();
            StartTime.Items.Clear();
            EndTime.Items.Clear();
            StartTimeZone.Items.Clear();
            EndTimeZone.Items.Clear();
            IsAllDay.Items.Clear();
            RecurenceId.Items.Clear();
            RecurenceRule.Items.Clear();
            RecurenceException.Items.Clear();
            Location.Items.Clear();
            Description.Items.Clear();
            // Properties are grouped by type. The int names feed Id and RecurrenceId. The Contains
            // checks add each name only once, even if a list repeats it.
            foreach (string item in SchedulerScaffolder.intProperties)
            {
                if (!Id.Items.Contains(item))
                {
                    Id.Items.Add(item);
                }
                if (!RecurenceId.Items.Contains(item))
                {
                    RecurenceId.Items.Add(item);
                }
            }
            // String properties are offered for seven fields: RecurrenceException, RecurrenceRule,
            // both time zones, Location, Description and Subject.
            foreach (string item in SchedulerScaffolder.stringProperties)
            {
                if (!RecurenceException.Items.Contains(item))
                {
                    RecurenceException.Items.Add(item);
                }
                if (!RecurenceRule.Items.Contains(item))
                {
                    RecurenceRule.Items.Add(item);
                }
                if (!EndTimeZone.Items.Contains(item))
                {
                    EndTimeZone.Items.Add(item);
                }
                if (!StartTimeZone.Items.Contains(item))
                {
                    StartTimeZone.Items.Add(item);
                }
                if (!Location.Items.Contains(item))
                {
                    Location.Items.Add(item);
                }
                if (!Description.Items.Contains(item))
                {
                    Description.Items.Add(item);
                }
                if (!Subject.Items.Contains(item))
                {
                    Subject.Items.Add(item);
                }
            }
            // Only bool properties can map IsAllDay.
            foreach (string item in SchedulerScaffolder.boolProperties)
            {
                if (!IsAllDay.Items.Contains(item))
                {
                    IsAllDay.Items.Add(item);
                }
            }
            // Date-time properties fill both StartTime and EndTime. The same property can
            // therefore be picked for both fields.
            foreach (string item in SchedulerScaffolder.dateTimeProperties)
            {
                if (!EndTime.Items.Contains(item))
                {
                    EndTime.Items.Add(item);
                }
                if (!StartTime.Items.Contains(item))
                {
                    StartTime.Items.Add(item);
                }
            }
        }
        #endregion
        #region Tree Grid

        /// <summary>
        /// MapHierarchicalRelationFields methode
        /// </summary>
        public void LoadHierarichalRelationMappingField()
        {
            // Same rebuild for Tree Grid. Int properties can serve as the id and the parent id,
            // and bool properties can serve as the has-child flag.
            parentIdMapping.Items.Clear();
            idMapping.Items.Clear();
            HasChildMapping.Items.Clear();
            foreach (string item in TreeGridScaffolder.intProperties)
            {
                if (!idMapping.Items.Contains(item))
                {
                    idMapping.Items.Add(item);
                }
                if (!parentIdMapping.Items.Contains(item))
                {
                    parentIdMapping.Items.Add(item);
                }
            }
            foreach (string item in TreeGridScaffolder.boolProperties)
            {
                if (!HasChildMapping.Items.Contains(item))
                {
                    HasChildMapping.Items.Add(item);
                }
            }
        }
        #endregion
        #region Code to set Next button enable

        /// <summary>
        /// NextButtonEnable methode
        /// </summary>
        public void NextButtonEnable()
        {
            // The controls can still be null if a handler fires while InitializeComponent is
            // building the tree. In that case, or with no control chosen, Next stays off.
            if (SyncfusionViewModel.SelectedControlItem != null && this.controllerNameText != null && this.viewNameText != null && this.dataContextClass != null && this.ModelClass != null)
            {
                // Every control type that reaches here needs both a DbContext and a model
                // selected. If either is missing, Next is off whatever else is filled in.
                if (this.dataContextClass.SelectedValue != null && ModelClass.SelectedValue != null)
                {
                    // The generic case needs non-empty controller name, view name, DbContext and
                    // model. For example, a Grid with all four set turns Next on, while an emptied
                    // view name turns it off.
                    if (!SyncfusionViewModel.SelectedControlItem.Contains("Scheduler") && !SyncfusionViewModel.SelectedControlItem.Contains("Tree Grid"))
                    {
                        if (!string.IsNullOrEmpty(controllerNameText.Text) && !string.IsNullOrEmpty(viewNameText.Text) && !string.IsNullOrEmpty(dataContextClass.SelectedValue.ToString()) && !string.IsNullOrEmpty(ModelClass.SelectedValue.ToString()))
                        {
                            SyncfusionViewModel.IsNextButtonEnable = true;
                        }
                        else
                        {
                            SyncfusionViewModel.IsNextButtonEnable = false;
                        }
                    }
                    else if (this.Id != null && this.StartTime != null && this.EndTime != null && this.IsAllDay != null && this.Id.SelectedItem != null && this.StartTime.SelectedItem != null && this.EndTime.SelectedItem != null && this.IsAllDay.SelectedItem != null && (SyncfusionViewModel.SelectedControlItem.Contains("Scheduler") && !string.IsNullOrEmpty(controllerNameText.Text) && !string.IsNullOrEmpty(viewNameText.Text) && !string.IsNullOrEmpty(dataContextClass.SelectedValue.ToString()) && !string.IsNullOrEmpty(ModelClass.SelectedValue.ToString())) && (!string.IsNullOrEmpty(Id.SelectedItem.ToString()) && !string.IsNullOrEmpty(StartTime.SelectedItem.ToString()) && !string.IsNullOrEmpty(EndTime.SelectedItem.ToString()) && !string.IsNullOrEmpty(IsAllDay.SelectedItem.ToString())))
                    {
                        // Scheduler needs the four generic values plus Id, StartTime, EndTime and
                        // IsAllDay mapped. Subject, Location, the time zones and the recurrence
                        // fields play no part in this check.
                        SyncfusionViewModel.IsNextButtonEnable = true;
                    }
                    else if (SyncfusionViewModel.SelectedControlItem.Contains("Tree Grid") && this.idMapping != null && this.parentIdMapping != null && this.HasChildMapping != null && this.HasChildMapping.SelectedItem != null && this.idMapping.SelectedItem != null && this.parentIdMapping.SelectedItem != null && (!string.IsNullOrEmpty(controllerNameText.Text) && !string.IsNullOrEmpty(viewNameText.Text) && !string.IsNullOrEmpty(dataContextClass.SelectedValue.ToString()) && !string.IsNullOrEmpty(ModelClass.SelectedValue.ToString())) && (!string.IsNullOrEmpty(idMapping.SelectedItem.ToString()) && !string.IsNullOrEmpty(parentIdMapping.SelectedItem.ToString()) && !string.IsNullOrEmpty(HasChildMapping.SelectedItem.ToString())))
                    {
                        // Tree Grid needs the four generic values plus the id, parent id and
                        // has-child mappings.
                        SyncfusionViewModel.IsNextButtonEnable = true;
                    }
                    else
                    {
                        // Reached when the control is Scheduler or Tree Grid but one of its
                        // required mappings or generic values is missing.
                        SyncfusionViewModel.IsNextButtonEnable = false;
                    }
                }
                else
                {
                    SyncfusionViewModel.IsNextButtonEnable = false;
                }
            }
            else
            {
                SyncfusionViewModel.IsNextButtonEnable = false;
            }
        }
        #endregion
        #region Text Changed Events
        /// <summary>
        /// ControllerNameText_TextChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControllerNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // For Rich Text Editor and Document Editor, the controller name alone decides Add.
            // Next is not involved, because Loaded forces it on for these controls.
            if (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor") || SyncfusionViewModel.SelectedControlItem.Equals("Document Editor"))
            {
                if (!String.IsNullOrEmpty(controllerNameText.Text))
                {
                    SyncfusionViewModel.IsAddButtonEnable = true;
                }
                else
                {
                    SyncfusionViewModel.IsAddButtonEnable = false;
                }
            }
            else if ((SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer 2")))
            {
                // Both PDF Viewer variants may enable Add from the controller name only outside a
                // "Hosted" project. In a hosted project, Add waits for a service URL.
                if (!String.IsNullOrEmpty(controllerNameText.Text) && !projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject).Equals("Hosted"))
                {
                    SyncfusionViewModel.IsAddButtonEnable = true;
                }
                else
                {
                    SyncfusionViewModel.IsAddButtonEnable = false;
                }
            }
            else if (MainWindow.isValidModelSelected == true)
            {
                // The other controls re-run the Next check only once MainWindow reports a valid
                // model. Until then, typing a name leaves the flag as it is.
                NextButtonEnable();
            }
            // The name is stored on every change, whichever branch ran and even when it is empty.
            controllerName = controllerNameText.Text;
        }

        /// <summary>
        /// ViewNameText_TextChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stored first, before any check, so the static always matches the text box.
            viewName = viewNameText.Text;
            if (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor") || SyncfusionViewModel.SelectedControlItem.Equals("Document Editor") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer 2"))
            {
                // The editors only need a view name. The PDF viewers also need the project not to
                // be "Hosted". For example, an empty view name turns Add off for all four.
                if (!String.IsNullOrEmpty(viewNameText.Text) && (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor") || SyncfusionViewModel.SelectedControlItem.Equals("Document Editor") || !projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject).Equals("Hosted")))
                {
                    SyncfusionViewModel.IsAddButtonEnable = true;
                }
                else
                {
                    SyncfusionViewModel.IsAddButtonEnable = false;
                }
            }
            else if ((SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer")))
            {
                if (!String.IsNullOrEmpty(viewNameText.Text) && !projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject).Equals("Hosted"))
                {
                    SyncfusionViewModel.IsAddButtonEnable = true;
                }
                else
                {
                    SyncfusionViewModel.IsAddButtonEnable = false;
                }
            }
            else if (MainWindow.isValidModelSelected == true)
            {
                // As with the controller name, other controls re-check Next only after MainWindow
                // has marked the model as valid.
                NextButtonEnable();
            }
            // Runs after the branches above and can override them. For a hosted PDF Viewer, the
            // first branch turns Add off, but a filled service URL together with a view name turns
            // it back on.
            if (!String.IsNullOrEmpty(serviceUrlText) && !string.IsNullOrEmpty(viewNameText.Text))
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
        }
        #endregion
        #region Selection Changed Events
        /// <summary>
        /// DataContextClass_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataContextClass_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The DbContext pick is not stored here. It only counts toward the Next check through
            // dataContextClass.SelectedValue.
            NextButtonEnable();
        }

        /// <summary>
        /// IdMapping_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IdMapping_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each Tree Grid mapping stores its pick, with null turned into an empty string, and
            // then re-checks Next, since all three mappings are required.
            selectedIdMapping = idMapping.SelectedItem as string;
            if (selectedIdMapping == null)
            {
                selectedIdMapping = string.Empty;
            }
            NextButtonEnable();
        }

        /// <summary>
        /// ParentIdMapping_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParentIdMapping_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedParentIdMapping = parentIdMapping.SelectedItem as string;
            if (selectedParentIdMapping == null)
            {
                selectedParentIdMapping = string.Empty;
            }
            NextButtonEnable();
        }

        /// <summary>
        /// HasChildMapping_SelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HasChildMapping_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedHasChildMapping = HasChildMapping.SelectedItem as string;
            if (selectedHasChildMapping == null)
            {
                selectedHasChildMapping = string.Empty;
            }
            NextButtonEnable();
        }
        #endregion

        #region Service Event

        /// <summary>
        /// ServiceURLText_TextChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServiceURLText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Add depends only on the URL and the view name here. A URL cleared while a view name
            // is present turns Add off again.
            serviceUrlText = ServiceURLText.Text;
            if (!String.IsNullOrEmpty(serviceUrlText) && !String.IsNullOrEmpty(viewNameText.Text))
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
            else
            {
                SyncfusionViewModel.IsAddButtonEnable = false;
            }
        }
        #endregion

        #endregion
    }
}
