/*
 * Drives a three-tab scaffolding wizard in which Select, Next, Back and Add move between tab 0,
 * tab 1 and tab 2 and show only the buttons that fit the current tab. Choices such as the model,
 * the DbContext, Scheduler field mappings and the model's entity set are kept in public static
 * fields, so that other windows and later steps can read them without a reference to this
 * instance. Button enablement is not set once: the GotFocus and LayoutUpdated handlers re-read
 * static flags on SyncfusionViewModel each time they fire. Add searches every project in the open
 * solution for file-name collisions and checks the active project's NuGet packages. When nothing
 * blocks it, Add hands off to the feature window that matches the chosen control.
 */
using EnvDTE;
using Microsoft.AspNet.Scaffolding;
using Microsoft.VisualStudio.Shell;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syncfusion.Blazor.Scaffolding.PropertyClass;
using System.ComponentModel;
using EnvDTE80;
using System.Windows.Input;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ChromelessWindow
    {
        /// <summary>
        /// Supplies the Visual Studio service provider used to reach the DTE solution and the
        /// active project whose UniqueName picks which project's packages are checked in Add.
        /// </summary>
        public CodeGenerationContext Context { get; set; }
        private SyncfusionViewModel callValues = new SyncfusionViewModel(SyncfusionCodeGenerator._anotherContext);
        /// <summary>
        /// Save the Selected Model
        /// </summary>
        public static string saveModel = string.Empty;

        /// <summary>
        /// Save the last selected Model before changing
        /// </summary>
        public static string saveSelectedModel;
        /// <summary>
        /// Save the selected Type before updating
        /// </summary>
        public static string selectedType;
        /// <summary>
        /// Save the lastSelected DButContext before Updating
        /// </summary>
        public static string saveSelectedDb;
        /// <summary>
        /// Save the selected model name
        /// </summary>
        public static string selectedModel;

        /// <summary>
        /// Holds the entity set found for a chart model in Button_Next_Click; a null or empty value
        /// marks the model as invalid.
        /// </summary>
        public static string entityName;

        // Save the Selected Id String in SchedulerScenario
        public static string selectedId = string.Empty;

        // Save the Selected Subject String in SchedulerScenario
        public static string selectedSubject = string.Empty;

        // Save the Selected StartTime String in SchedulerScenario
        public static string selectedStartTime = string.Empty;

        // Save the Selected EndTime String in SchedulerScenario
        public static string selectedEndTime = string.Empty;

        // Save the Selected IsAllDay String in SchedulerScenario
        public static string selectedIsAllDay = string.Empty;

        // Save the Selected StartTimezone String in SchedulerScenario
        public static string selectedStartTimezone = string.Empty;

        // Save the Selected EndTimezone String in SchedulerScenario
        public static string selectedEndTimezone = string.Empty;

        // Save the Selected RecurrenceID String in SchedulerScenario
        public static string selectedRecurrenceID = string.Empty;

        // Save the Selected RecurrenceRule String in SchedulerScenario
        public static string selectedRecurrenceRule = string.Empty;

        // Save the Selected RecurrenceException String in SchedulerScenario
        public static string selectedRecurrenceException = string.Empty;

        // Save the Selected Location String in SchedulerScenario
        public static string selectedLocation = string.Empty;

        // Save the Selected Description String in SchedulerScenario
        public static string selectedDescription = string.Empty;

        // Save the Selected IdMapping String in TreeGridFeature
        public static string selectedIdMapping = string.Empty;

        // Save the Selected ParentIdMapping String in TreeGridFeature
        public static string selectedParentIdMapping = string.Empty;

        // Save the Selected HasChildMapping String in TreeGridFeature
        public static string selectedHasChildMapping = string.Empty;

        // To validate the chart Model
        public static bool isValidModelSelected = true;

        // Instance of classes
        private GridFeatureWindow gridWindow = new GridFeatureWindow();
        /// <summary>
        /// Each feature window is created when MainWindow is created, and Button_Add_Click calls at
        /// most one of them per click, picked by the selected control name.
        /// </summary>
        private ChartFeatureWindow chartWindow = new ChartFeatureWindow();
        private RichTextEditorFeatureWindow richTextEditorWindow = new RichTextEditorFeatureWindow();
        private ScheduleFeatureWindow scheduleWindow = new ScheduleFeatureWindow();
        private TreeGridFeatureWindow treeGridWindow = new TreeGridFeatureWindow();
        private DiagramFeatureWindow diagramWindow = new DiagramFeatureWindow();

        /// <summary>
        /// Shows the overwrite prompt when Add finds an existing controller/service file, an
        /// existing .razor view, or both.
        /// </summary>
        private CustomMessageBox callWindow = new CustomMessageBox();
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="context"> unique code generation context.</param>
        public MainWindow(SyncfusionViewModel viewModel, CodeGenerationContext context)
        {
            // InitializeComponent must run first, because the named buttons and the tab control
            // used below are only created by it.
            this.InitializeComponent();
            this.DataContext = viewModel;
            this.ViewModel = viewModel;
            this.Context = context;
            // The window opens on tab 0 with only Select visible, and Select stays disabled until
            // a control name is set; the GotFocus and LayoutUpdated handlers enable it.
            this.button_Select.IsEnabled = false;
            this.button_Add.Visibility = Visibility.Hidden;
            this.button_Back.Visibility = Visibility.Hidden;
            this.button_Next.Visibility = Visibility.Hidden;
            this.button_Select.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Gets or sets the m view model.
        /// </summary>
        /// <value>
        /// The m view model.
        /// </value>
        public SyncfusionViewModel ViewModel;

        /// <summary>
        /// to close the window when escape key press 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncfusionMVCWeb_KeyDown(object sender, KeyEventArgs e)
        {
            // The key's enum name is compared as a string, so this matches Key.Escape only.
            if (e.Key.ToString() == "Escape")
            {
                this.Close();
            }
        }

        /// <summary>
        /// Button Select Start Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Select_Click(object sender, RoutedEventArgs e)
        {
            // A click while tab 1 is already selected is ignored, so the buttons are not reset a
            // second time.
            if (ViewModel.TabSelectedIndex != 1)
            {
                // The wait cursor is set before the tab switch, and this handler does not restore
                // it.
                Mouse.OverrideCursor = Cursors.Wait;
                tab.SelectedIndex = 1;
                // Holds the window header, e.g. "Syncfusion UI Scaffolder for DataGrid".
                ViewModel.WindowHeaderText = "Syncfusion UI Scaffolder for " + SyncfusionViewModel.SelectedControlItem;
                this.button_Add.Visibility = Visibility.Hidden;
                this.button_Back.Visibility = Visibility.Hidden;
                this.button_Next.Visibility = Visibility.Hidden;
                this.button_Select.Visibility = Visibility.Hidden;
                // These four controls skip the model step and get Add directly; every other
                // control gets Next. The test is exact and case-sensitive, so "PDF Viewer 2" must
                // match character for character.
                if (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor") || SyncfusionViewModel.SelectedControlItem.Equals("Document Editor") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer 2"))
                {
                    this.button_Add.Visibility = Visibility.Visible;
                }
                else
                {
                    this.button_Next.Visibility = Visibility.Visible;
                }
            }

        }

        /// <summary>
        /// Button Next Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Next_Click(object sender, RoutedEventArgs e)
        {
            // The flag is reset on each click, so a control that is not a chart always passes the
            // check below, even if an earlier chart model failed it.
            isValidModelSelected = true;
            // Contains matches any control name with "Charts" in it, while the switch in
            // Button_Add_Click needs exactly "Charts".
            if (SyncfusionViewModel.SelectedControlItem.Contains("Charts"))
            {
                ModelProperty modelProperty = new ModelProperty(SyncfusionCodeGenerator._anotherContext);
                ChartScaffolder scaffolder = new ChartScaffolder(SyncfusionCodeGenerator._anotherContext, SyncfusionCodeGenerator._anotherViewModel);
                // The entity set is looked up from the DbContext and model chosen on
                // SyncfusionCodeGenerator._anotherViewModel; a null or empty result makes the
                // model invalid.
                entityName = modelProperty.GetEntitySet(SyncfusionCodeGenerator._anotherViewModel.SelectedDbContextType, SyncfusionCodeGenerator._anotherViewModel.SelectedModelType);
                isValidModelSelected = !String.IsNullOrEmpty(entityName);
                
            }
            if (isValidModelSelected == true)
            {
                // When no model is selected, selectedModel keeps whatever value an earlier pass
                // gave it.
                if (this.ViewModel.SelectedModelType != null)
                {
                    MainWindow.selectedModel = this.ViewModel.SelectedModelType.ShortTypeName;
                }
                ViewModel.WindowHeaderText = "Syncfusion UI Scaffolder for " + SyncfusionViewModel.SelectedControlItem;
                // Moving to tab 2 swaps Next for Add and Back.
                if (ViewModel.TabSelectedIndex != 2)
                {
                    tab.SelectedIndex = 2;
                    this.button_Next.Visibility = Visibility.Hidden;
                    this.button_Add.Visibility = Visibility.Visible;
                    this.button_Back.Visibility = Visibility.Visible;
                    this.button_Select.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // The invalid path leaves the wizard on the current tab: Next is disabled through
                // the static flag, which the LayoutUpdated and GotFocus handlers pick up, and the
                // model field is flagged with a red brush and a tooltip.
                SyncfusionViewModel.IsNextButtonEnable = false;
                // BrushConverter turns the hex string into a solid brush; the cast works because
                // the converter returns a Brush for a colour string.
                SyncfusionCodeGenerator._anotherViewModel.InvalidColor = (Brush)new BrushConverter().ConvertFromString("#D52B40");
                SyncfusionCodeGenerator._anotherViewModel.ModelClassTooltipVisibility = Visibility.Visible;
            }            
        }

        /// <summary>
        /// Button Back Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Back_Click(object sender, RoutedEventArgs e)
        {
            // The short name of the current model is kept in saveModel before the tab changes.
            if (ViewModel.SelectedModelType != null)
            {
                saveModel = ViewModel.SelectedModelType.ShortTypeName;
            }
            ViewModel.WindowHeaderText = "Syncfusion UI Scaffolder for " + SyncfusionViewModel.SelectedControlItem;
            if (ViewModel.TabSelectedIndex != 1 || ViewModel.TabSelectedIndex != 0)
            {
                // From tab 1 the wizard returns to tab 0, where only Select is shown.
                if (ViewModel.TabSelectedIndex == 1)
                {
                    tab.SelectedIndex = 0;
                    this.button_Next.Visibility = Visibility.Hidden;
                    this.button_Add.Visibility = Visibility.Hidden;
                    this.button_Back.Visibility = Visibility.Hidden;
                    this.button_Select.Visibility = Visibility.Visible;
                }
                else if (ViewModel.TabSelectedIndex == 2)
                {
                    // Both selections must exist; the display names are then read from
                    // SyncfusionCodeGenerator._anotherViewModel.
                    if (this.ViewModel.SelectedModelType!= null && this.ViewModel.SelectedDbContextType!=null)
                    {
                        MainWindow.saveSelectedModel = SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.DisplayName;
                        MainWindow.saveSelectedDb = SyncfusionCodeGenerator._anotherViewModel.SelectedDbContextType.DisplayName;

                    }
                    // Scheduler field mappings are copied from SelectModelWindow's static fields,
                    // so that they are still there when tab 1 is shown again.
                    if (SyncfusionViewModel.SelectedControlItem.Contains("Scheduler"))
                    {
                        selectedId = SelectModelWindow.selectedId;
                        selectedSubject = SelectModelWindow.selectedSubject;
                        selectedStartTime = SelectModelWindow.selectedStartTime;
                        selectedEndTime = SelectModelWindow.selectedEndTime;
                        selectedIsAllDay = SelectModelWindow.selectedIsAllDay;
                        selectedStartTimezone = SelectModelWindow.selectedStartTimezone;
                        selectedEndTimezone = SelectModelWindow.selectedEndTimezone;
                        selectedRecurrenceID = SelectModelWindow.selectedRecurrenceID;
                        selectedRecurrenceRule = SelectModelWindow.selectedRecurrenceRule;
                        selectedRecurrenceException = SelectModelWindow.selectedRecurrenceException;
                        selectedLocation = SelectModelWindow.selectedLocation;
                        selectedDescription = SelectModelWindow.selectedDescription;
                    }
                    // Going back from tab 2 lands on tab 1 with only Next visible, the same layout
                    // that Select gives a control which has a model step.
                    Mouse.OverrideCursor = Cursors.Wait;
                    tab.SelectedIndex = 1;
                    this.button_Select.Visibility = Visibility.Hidden;
                    this.button_Next.Visibility = Visibility.Visible;
                    this.button_Add.Visibility = Visibility.Hidden;
                    this.button_Back.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Button cancel Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the first open window with this name is closed, and the loop then stops;
                // any exception is shown to the user, not thrown.
                foreach (System.Windows.Window item in Application.Current.Windows)
                {
                    if (item.Name == "SyncfusionEJ2Scaffolding")
                    {
                        item.Close();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Method for Scaffolding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Add_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window that was opened with ShowDialog, but the rest
            // of this handler still runs after the assignment.
            this.DialogResult = true;
            string files0 = string.Empty;
            string files1 = string.Empty;
            bool controllerNameCollision = false;
            bool viewNameCollision = false;
            // The default pair is (false, null), so no package warning is raised if no project
            // matches the active project.
            KeyValuePair<bool, string> nugetResult = default(KeyValuePair<bool, string>);
            // Solution folders, identified by this kind GUID, hold no files; the projects nested
            // in them are scanned instead.
            List<Project> projects = new List<Project>();
            // The DTE is fetched through the context's service provider so every project in the
            // open solution can be walked.
            foreach (Project solutionProject in ((EnvDTE._Solution)((DTE)Context.ServiceProvider.GetService(typeof(DTE))).Solution).Projects)
            {
                if (solutionProject.Kind != "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                {
                    projects.Add(solutionProject);
                }
                else
                {
                    foreach (var projItem in solutionProject.ProjectItems)
                    {
                        Project subProject = ((ProjectItem)projItem).SubProject;
                        if (subProject != null)
                        {
                            projects.Add(subProject);
                        }
                    }
                }
            }
            // loop to check the Controler View Name Collision
            foreach (Project project in projects)
            {
                // For loop for search the project Controller and View Name
                foreach (ProjectItem item in project.ProjectItems)
                {
                    // The folder and suffix depend on the static selectedType. Example:
                    // controllerName "Orders" with "Remote Data" looks for "OrdersController.cs"
                    // under "Controllers"; any other type looks for "OrdersService.cs" under
                    // "Data".
                    if (selectedType == "Remote Data")
                    {
                        files0 = "Controllers";
                        files1 = "Controller";
                    }
                    else
                    {
                        files0 = "Data";
                        files1 = "Service";
                    }
                    // Only direct children of a top-level folder are checked, so a file one level
                    // deeper does not count as a collision.
                    if (item.Name == files0)
                    {
                        foreach (var itemName in item.ProjectItems)
                        {
                            if (((ProjectItem)itemName).Name == SelectModelWindow.controllerName + files1 + ".cs")
                            {
                                controllerNameCollision = true;
                            }
                        }
                    }

                    // A view collides when the Pages folder already holds viewName + ".razor",
                    // e.g. "Orders.razor".
                    if (item.Name == "Pages")
                    {
                        foreach (var itemName in item.ProjectItems)
                        {
                            if (((ProjectItem)itemName).Name == SelectModelWindow.viewName + ".razor")
                            {
                                viewNameCollision = true;
                            }
                        }
                    }

                    // Components is searched two levels down: each child item of Components, and
                    // then the files inside that item.
                    if (item.Name == "Components")
                    {
                        foreach (var folder in item.ProjectItems)
                        {
                            foreach (var itemName in ((ProjectItem)folder).ProjectItems)
                            {
                                if (((ProjectItem)itemName).Name == SelectModelWindow.viewName + ".razor")
                                {
                                    viewNameCollision = true;
                                }
                            }
                        }
                    }
                }
                // Shared projects and Miscellaneous Files are excluded, and the project must match
                // the active project by UniqueName.
                if (!project.Name.Contains(".Shared") && !project.Name.Contains("Miscellaneous Files") && project.UniqueName == Context.ActiveProject.UniqueName)
                {
                    // Only the project being scaffolded into decides the package warning.
                    nugetResult = CheckBlazorNugetIsPresent(project).FirstOrDefault();
                }
            }
            // Only the names that collide are passed; the other argument is an empty string, so
            // the prompt can list one file or both.
            if (controllerNameCollision && viewNameCollision)
            {
                callWindow.PrepareWindow(SelectModelWindow.controllerName + files1 + ".cs", SelectModelWindow.viewName + ".razor");
            }
            else if (viewNameCollision)
            {
                callWindow.PrepareWindow(string.Empty, SelectModelWindow.viewName + ".razor");
            }
            else if (controllerNameCollision)
            {
                callWindow.PrepareWindow(SelectModelWindow.controllerName + files1 + ".cs", string.Empty);
            }
            // Key is true when Syncfusion.Blazor is already in the project's package list; Value
            // is passed on to the notification's RemovePackage.
            if (nugetResult.Key)
            {
                // IsProceed is cleared before the notification runs, so the feature step below is
                // skipped unless the notification flow sets it back to true.
                CustomMessageBox.IsProceed = false;
                AmbiguousNotificationMessage.isNuGetMessageBox = true;
                AmbiguousNotificationMessage notificationMessage = new AmbiguousNotificationMessage();
                notificationMessage.RemovePackage(nugetResult.Value);
            }
            // IsProceed is a static flag on CustomMessageBox; the feature step runs only while it
            // is true.
            if (CustomMessageBox.IsProceed)
            {
                // Labels must match SelectedControlItem exactly; Document Editor and the PDF
                // viewers have no features to collect and land in default.
                switch (SyncfusionViewModel.SelectedControlItem)
                {
                    // The DataGrid feature window collects its options here.
                    case "DataGrid":

                        gridWindow.Addfeatures();
                        break;
                    // Only the exact label "Charts" reaches the chart feature window.
                    case "Charts":

                        chartWindow.AddFeature();

                        break;
                    // The Rich Text Editor feature window collects its options here.
                    case "Rich Text Editor":

                        richTextEditorWindow.AddFeatures();
                        break;
                    // The Scheduler feature window runs here, after Back has copied the Scheduler
                    // field mappings.
                    case "Scheduler":

                        scheduleWindow.AddFeatures();
                        break;
                    // The Tree Grid feature window collects its options here.
                    case "Tree Grid":

                        treeGridWindow.Addfeatures();
                        break;
                    // The Diagram feature window collects its options here.
                    case "Diagram":

                        diagramWindow.AddFeatures();
                        break;
                    // Any label not listed above, or one that differs in spelling or case, does
                    // nothing here.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Checks whether the combined package is already installed in the project
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public Dictionary<bool, string> CheckBlazorNugetIsPresent(Project project)
        {
            // The dictionary holds exactly one entry, and the caller reads it with FirstOrDefault.
            Dictionary<bool, string> result = new Dictionary<bool, string>();
            // The generator is built from this window's context and writes both package lists into
            // static fields, so each call overwrites the lists from any earlier call.
            SyncfusionCodeGenerator syncfusionCodeGenerator = new SyncfusionCodeGenerator(this.Context, BeldeLixFactory._info);
            SyncfusionCodeGenerator.existingNuGetPackageList = syncfusionCodeGenerator.GetExistingNuGetPackageDetails(project);
            SyncfusionCodeGenerator.nugetPackageEntriesList = syncfusionCodeGenerator.NugetPackageDetails(SyncfusionViewModel.SelectedControlItem, project);
            // Only an exact "Syncfusion.Blazor" key counts as present, so a package such as
            // "Syncfusion.Blazor.Grid" alone leaves the flag false.
            result.Add(SyncfusionCodeGenerator.existingNuGetPackageList.Any(r => r.Key == "Syncfusion.Blazor"), SyncfusionCodeGenerator.nugetPackageEntriesList.FirstOrDefault().Key);
            return result;
        }

        /// <summary>
        /// for get the expected behavior of the Model and Data Context selection while switching the control 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncfusionEJ2Scaffolding_GotFocus(object sender, RoutedEventArgs e)
        {
            // Enablement is taken again from SyncfusionViewModel's static flags each time the
            // window gets focus, because other windows change those flags.
            if (!String.IsNullOrEmpty(SyncfusionViewModel.SelectedControlItem))
            {
                this.button_Select.IsEnabled = true;
                this.button_Next.IsEnabled = SyncfusionViewModel.IsNextButtonEnable;
                this.button_Add.IsEnabled = SyncfusionViewModel.IsAddButtonEnable;
            }
            else
            {
                this.button_Select.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs after every layout pass, so it keeps checking the static flags and the double-click
        /// flag set in ControlSelectionWindow.
        /// </summary>
        private void SyncfusionEJ2Scaffolding_LayoutUpdated(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SyncfusionViewModel.SelectedControlItem))
            {
                this.button_Select.IsEnabled = true;
                this.button_Next.IsEnabled = SyncfusionViewModel.IsNextButtonEnable;
                this.button_Add.IsEnabled = SyncfusionViewModel.IsAddButtonEnable;
                // A double-click in the control list does the same as Select, moving to tab 1 with
                // the same button layout.
                if (ControlSelectionWindow.isDoubleClickEvent == true)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    tab.SelectedIndex = 1;
                    this.button_Add.Visibility = Visibility.Hidden;
                    this.button_Back.Visibility = Visibility.Hidden;
                    this.button_Next.Visibility = Visibility.Hidden;
                    this.button_Select.Visibility = Visibility.Hidden;
                    // The flag is cleared at once, so the next layout pass does not switch tabs
                    // again.
                    ControlSelectionWindow.isDoubleClickEvent = false;
                    // Uses the same four-control list as Button_Select_Click: those controls get
                    // Add, all others get Next.
                    if (SyncfusionViewModel.SelectedControlItem.Equals("Rich Text Editor") || SyncfusionViewModel.SelectedControlItem.Equals("Document Editor") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") || SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer 2"))
                    {
                        this.button_Add.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.button_Next.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                this.button_Select.IsEnabled = false;
            }
        }

        /// <summary>
        /// Window Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncfusionEJ2Scaffolding_Loaded(object sender, RoutedEventArgs e)
        {
            //Removing the window title bar
            ResourceDictionary styleDict = new ResourceDictionary();
            // The pack URI loads WindowStyle.xaml from the Syncfusion.Blazor.Scaffolding.UI
            // assembly's resources.
            styleDict.Source = new Uri("pack://application:,,,/Syncfusion.Blazor.Scaffolding.UI;component/Resources/WindowStyle.xaml", UriKind.RelativeOrAbsolute);
            // The current style is cleared before the new one is set.
            Style = null;
            // The "as" cast gives null if the key is missing or holds something other than a
            // Style, which leaves the window with no style set.
            Style = styleDict["MetroChromelessWindowStyle"] as Style;
        }
    }
}
