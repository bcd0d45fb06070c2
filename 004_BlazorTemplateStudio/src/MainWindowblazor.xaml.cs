using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BlazorTemplateStudioBase;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.VSExtension.Logger;
using log4net;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindowblazor : ChromelessWindow
    {
        /// <summary>
        /// Starts as a separate new instance. ControlList_SelectionChanged, controlCheck_Click,
        /// controlCheck_RemoveClick and Remove_Click replace it with the DataContext view model.
        /// Handlers that read this field instead of DataContext use whichever object it holds at
        /// that moment.
        /// </summary>
        MainWindowViewModel viewModel = new MainWindowViewModel();
        
        /// <summary>
        /// To know count value 
        /// </summary>
        public int count = 0;
        /// <summary>
        /// Holds the project-type ListView, stored by ItemsControl_Loaded. Because it is static,
        /// every window of this class shares it. The project selection handlers below read and set
        /// its SelectedIndex to keep the highlighted project in step with ProjectTypeChecked.
        /// </summary>
        public static ListView control = null;
        /// <summary>
        /// Set to ControlList by the control selection handlers. ControlListView_Loaded reads it to
        /// bind the chosen-controls list to ControlList's live selection.
        /// </summary>
        public static ListBox controlList = null;
        /// <summary>
        /// Refreshed with FeatureSelectionListView each time one of the control add or remove
        /// handlers runs.
        /// </summary>
        public static ListView featureSelectionView = null;
        /// <summary>
        /// Refreshed with FeatureDialog by the same handlers that refresh featureSelectionView.
        /// </summary>
        public static Grid featureDialog = null;
        /// <summary>
        /// These two hold the pwa and configPWA check boxes. ItemsControl_Loaded captures both, so
        /// they can be reached through the class.
        /// </summary>
        public static CheckBox pwaCheckBox = null;
        public static CheckBox configPWACheckBox = null;

     
        /// <summary>
        /// XAML must attach a MainWindowViewModel as DataContext during InitializeComponent,
        /// because the constructor casts it and reads SelectedProjectType at once.
        /// VersionSelectionChanged then trims the version list for the project type that is
        /// preselected when the window opens.
        /// </summary>
        public MainWindowblazor()
        {
            // Cleared before the components load, so any code that runs during InitializeComponent
            // already sees the non-conversion setting.
            TargetProjectConfigurations.IsConversionProject = false;
            InitializeComponent();
            // This local hides the viewModel field, which stays the separate instance created at
            // its declaration.
            MainWindowViewModel viewModel = (MainWindowViewModel)this.DataContext;
            this.VersionSelectionChanged(viewModel.SelectedProjectType);
        }

        //code for close window
        private void SyncfusionCoreWeb_KeyDown(object sender, KeyEventArgs e)
        {
            // Comparing the key name matches only Key.Escape. Escape clears the search text and
            // the ControlList selection, then closes the window.
            if (e.Key.ToString() == "Escape")
            {
                this.viewModel.SearchText = "";
                this.ControlList.SelectedItems.Clear();
                this.Close();
            }
            KeyEventArgs ke = e as KeyEventArgs;
            // The grouping is (F with left Ctrl) or (right Ctrl down), so any key pressed while
            // right Ctrl is held also moves focus to the search box.
            if ((ke.KeyboardDevice.IsKeyDown(Key.F) && ke.KeyboardDevice.IsKeyDown(Key.LeftCtrl)) || (ke.KeyboardDevice.IsKeyDown(Key.RightCtrl)))
            {
                this.Searchbox.Focus();
            }
   
        }
        private void SyncfusionCoreWeb_Loaded(object sender, RoutedEventArgs e)
        {
            // Loads WindowStyle.xaml from the wizard framework assembly through a pack URI and
            // applies its MetroChromelessWindowStyle entry. If that key is missing, the as cast
            // yields null and the window is left with no explicit style.
            ResourceDictionary rs = new ResourceDictionary();
            rs.Source = new Uri("pack://application:,,,/Syncfusion.BlazorTemplateStudio.WizardFramework;component/Resources/WindowStyle.xaml", UriKind.RelativeOrAbsolute);
            this.Style = null;
            this.Style = rs["MetroChromelessWindowStyle"] as Style;
        }

        //code for dragging window
        private void SyncfusionCoreWeb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press starts a drag. DragMove throws InvalidOperationException
            // when the left button is no longer down, and the empty catch drops that, so the
            // window just stays where it is.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                try
                {
                    this.DragMove();
                }
                catch
                {
                }
        }
  
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handles a click on a project-type ListViewItem. The clicked entry becomes the
            // checked one, and the view model's selected type, display name, image path and index
            // are copied from it. A click on an item whose DataContext is not a
            // ProjectTypesDetails does nothing.
            MainWindowViewModel viewModel = this.DataContext as MainWindowViewModel;
            ListViewItem item = sender as ListViewItem;
            if (item.DataContext is ProjectTypesDetails)
            {
                ProjectTypesDetails data = (item.DataContext as ProjectTypesDetails);
                // Names are compared with exact Equals. With unique names exactly one entry ends
                // up checked; with duplicate names every entry that matches is checked.
                foreach (ProjectTypesDetails projectDetails in (this.DataContext as MainWindowViewModel).ProjectTypeList)
                {
                    if (data.ProjectTypeName.Equals(projectDetails.ProjectTypeName))
                    {
                        projectDetails.ProjectTypeChecked = true;
                        this.VersionSelectionChanged(viewModel.SelectedProjectType);
                    }
                    else
                    {
                        projectDetails.ProjectTypeChecked = false;
                    }
                }
      
                viewModel.SelectedProjectType = data.ProjectTypeName;
                viewModel.SelectedProjectNameText = data.ProjectTypeName;
                viewModel.SelectedProjectImgPath = data.SelectionImgPath;
                viewModel.SelectedProjectTypeCheck = data.ProjectTypeChecked;
                // Stores the index in SelectedProjectIndex. CheckBox_Click later compares the
                // list's SelectedIndex against it to undo a selection that moved elsewhere.
                control.SelectedIndex = (this.DataContext as MainWindowViewModel).ProjectTypeList.IndexOf(data);
                (this.DataContext as MainWindowViewModel).SelectedProjectIndex = control.SelectedIndex;
            }

        }
        /// <summary>
        /// Reapplies the .NET version rules whenever the project list selection moves, using the
        /// view model's current SelectedProjectType.
        /// </summary>
        private void RightSide_projecttypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MainWindowViewModel viewModel = this.DataContext as MainWindowViewModel;
            this.VersionSelectionChanged(viewModel.SelectedProjectType);
        }

        /// <summary>
        /// A double-click on a project type starts creation right away, but only when the view
        /// model reports that the Create button may be enabled.
        /// </summary>
        private void ProjectType_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MainWindowViewModel viewModel = this.DataContext as MainWindowViewModel;
            if (viewModel.CanEnableCreateButton())
            {
                viewModel.CreateButtonClicked();
            }
        }
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected value is the step's TextBlock, matched by its Name. If the value is
            // null, ProjectTypes, Controls and Configuration stay hidden, because the collapses
            // below run before any step is matched.
            TextBlock item = (sender as ListView).SelectedValue as TextBlock;
            ProjectTypes.Visibility = Visibility.Collapsed;
            Controls.Visibility = Visibility.Collapsed;
            Configuration.Visibility = Visibility.Collapsed;
       
            if (item != null)
            {
                // Step 1 has no earlier step, so Back is disabled. Next is shown and Create stays
                // hidden.
                if (item.Name == "1. " + "Project Type")
                {
                    this.ProjectTypes.Visibility = Visibility.Visible;
                    this.Controls.Visibility = Visibility.Collapsed;
                    this.Configuration.Visibility = Visibility.Collapsed;
                    this.FeaturesTab.Visibility = Visibility.Collapsed;
                    button_back.IsEnabled = false;
            
                    this.viewModel.NextButtonVisibility = Visibility.Visible;
                    button_next.IsEnabled = true;
                    this.viewModel.CreateButtonVisibility = Visibility.Collapsed;
                   

                }
                // Steps 2 and 3 allow both Back and Next. ControlSelectionListView_LayoutUpdated
                // can later turn Next off on step 2 while no control is chosen.
                if (item.Name == "2. " + "Controls")
                {
                    this.ProjectTypes.Visibility = Visibility.Collapsed;
                    this.Controls.Visibility = Visibility.Visible;
                    this.Configuration.Visibility = Visibility.Collapsed;
                    this.FeaturesTab.Visibility = Visibility.Collapsed;
                    button_back.IsEnabled = true;
          
                    this.viewModel.NextButtonVisibility = Visibility.Visible;
                    button_next.IsEnabled = true;
                    this.viewModel.CreateButtonVisibility = Visibility.Collapsed;
                   

                }
                if (item.Name == "3. " + "Features")
                {
                    this.ProjectTypes.Visibility = Visibility.Collapsed;
                    this.Controls.Visibility = Visibility.Collapsed;
                    this.Configuration.Visibility = Visibility.Collapsed;
                    this.FeaturesTab.Visibility = Visibility.Visible;
                    button_back.IsEnabled = true;

                    this.viewModel.NextButtonVisibility = Visibility.Visible;
                    button_next.IsEnabled = true;
                    this.viewModel.CreateButtonVisibility = Visibility.Collapsed;
          


                }
                // Step 4 is the last step: Next is hidden and disabled, and Create appears in its
                // place.
                if (item.Name == "4. " + "Configuration")
                {
                    this.ProjectTypes.Visibility = Visibility.Collapsed;
                    this.Controls.Visibility = Visibility.Collapsed;
                    this.Configuration.Visibility = Visibility.Visible;
                    this.FeaturesTab.Visibility = Visibility.Collapsed;
                    button_back.IsEnabled = true;
        
        
                    this.viewModel.NextButtonVisibility = Visibility.Collapsed;
                    button_next.IsEnabled = false;
                    this.viewModel.CreateButtonVisibility = Visibility.Visible;
         
                    // The HTTPS option margin is set to 43 here. ProjectTypeView_CollectionChanged
                    // and ProjectTypeListView_LayoutUpdated use 15 for a .NET 8.0 Web App.
                    localHttp.Margin = new Thickness(43, 0, 0, 0);
                }

                // Once a step name has been recognised, the project-specific options are set.
                // SelectedProjectNameText is lower-cased before comparing, so its display casing
                // does not matter. A Server App gets no interactivity, hosting or PWA options, and
                // IsHosted and IsPWA are forced to false.
                if ((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor server app"))
                {
                    this.interactivityType.Visibility = Visibility.Collapsed;
                    this.interactivityLocation.Visibility = Visibility.Collapsed;
                    this.ItypeSidebar.Visibility = Visibility.Collapsed;
                    this.IlocationSidebar.Visibility = Visibility.Collapsed;
                    this.hosted.Visibility = Visibility.Collapsed;         
                    this.viewModel.PwaSidebarVisibility = Visibility.Collapsed;
                    this.viewModel.PwaVisibility = Visibility.Collapsed;
                    this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                    (this.DataContext as MainWindowViewModel).IsHosted = false;
                    (this.DataContext as MainWindowViewModel).IsPWA = false;

                }
                
                else if (((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app") ||
                    (this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Contains("syncfusion blazor web app")) &&
                    (this.DataContext as MainWindowViewModel).TargetCoreVersion == ".NET 8.0")
                {
                    // A .NET 8.0 WebAssembly App shows only the PWA options. IsHosted is forced to
                    // false, while IsPWA keeps its current value.
                    if ((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app"))
                    {     
                        this.interactivityType.Visibility = Visibility.Collapsed;
                        this.interactivityLocation.Visibility = Visibility.Collapsed;
                        this.ItypeSidebar.Visibility = Visibility.Collapsed;
                        this.IlocationSidebar.Visibility = Visibility.Collapsed;
                        this.hosted.Visibility = Visibility.Collapsed;                    
                        this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                        this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                        this.viewModel.PwaVisibility = Visibility.Visible;
                        (this.DataContext as MainWindowViewModel).IsHosted = false;
                        pwa.Margin = new Thickness(-15, 10, 0, 0);
                        configPWA.Margin = new Thickness(0, 0, 0, 0);                        
                    }
                    else
                    {
                        // Any other name containing "syncfusion blazor web app" on .NET 8.0 shows
                        // the interactivity type and location choices instead. Hosting and PWA are
                        // hidden and both flags are cleared.
                        this.interactivityType.Visibility = Visibility.Visible;
                        this.interactivityLocation.Visibility = Visibility.Visible;
                        this.ItypeSidebar.Visibility = Visibility.Visible;
                        this.IlocationSidebar.Visibility = Visibility.Visible;
                        this.hosted.Visibility = Visibility.Collapsed;                   
                        this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                        this.viewModel.PwaSidebarVisibility = Visibility.Collapsed;
                        this.viewModel.PwaVisibility = Visibility.Collapsed;
                        (this.DataContext as MainWindowViewModel).IsHosted = false;
                        (this.DataContext as MainWindowViewModel).IsPWA = false;
                    }
                }
                else
                {
                    // This branch covers what remains: a WebAssembly App or Web App on a version
                    // other than .NET 8.0, or any other project name. Interactivity is hidden and
                    // the hosted option is shown.
                    this.interactivityType.Visibility = Visibility.Collapsed;
                    this.interactivityLocation.Visibility = Visibility.Collapsed;
                    this.ItypeSidebar.Visibility = Visibility.Collapsed;
                    this.IlocationSidebar.Visibility = Visibility.Collapsed;
                    pwa.Margin = new Thickness(-5, -7, 0, 0);
                    configPWA.Margin = new Thickness(43, 0, 0, 0);
                    this.hosted.Visibility = Visibility.Visible;

                    this.viewModel.IsHostedVisibility = Visibility.Visible;
                    // When the target version text contains "3.0", the PWA visibility and enabled
                    // states are left as they were.
                    if (!this.viewModel.TargetCoreVersion.Contains("3.0"))
                    {
                        // The SDK version text before any '-' has its dots removed and is read as
                        // a number. For example, "3.1.102-preview" becomes 31102 and enables the
                        // PWA boxes, "3.1.101" becomes 31101 and leaves them disabled, and
                        // "5.0.100" becomes 50100. Any other non-digit character before the '-'
                        // makes int.Parse throw FormatException.
                        if (int.Parse(MainWindowViewModel.installedSDKVersion.Split('-')[0].Replace(".", "")) >= 31102)
                        {
                            this.viewModel.PwaVisibility = Visibility.Visible;
                            this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                            pwa.IsEnabled = true;
                            configPWA.IsEnabled = true;
                        }
                        else
                        {

                            // Below the threshold the PWA options still appear, but disabled, so
                            // they cannot be ticked.
                            this.viewModel.PwaVisibility = Visibility.Visible;
                            this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                            pwa.IsEnabled = false;
                            configPWA.IsEnabled = false;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Listview double click
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

        }

        private void ControlSelectionListView_Loaded(object sender, RoutedEventArgs e)
        {
            // Opens the wizard on step 1 when the step list loads.
            ControlSelectionListView.SelectedIndex = 0;
        }

        /// <summary>
        /// Project type load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs when the project-type list loads. Both the named ProjectTypeListView and the
            // sender are set to index 0, and HTTPS defaults to on.
            ProjectTypeListView.SelectedIndex = 0;
            (this.DataContext as MainWindowViewModel).IsHTTPS = true;
            // Keeps the sender in the static control field, which the project selection handlers
            // below rely on.
            control = sender as ListView;
            control.SelectedIndex = 0;
            pwaCheckBox = pwa;
            configPWACheckBox = configPWA;
            if (control != null)
            {
                // Control_LayoutUpdated re-marks the container at SelectedIndex after each layout
                // pass, so the highlight follows the index.
                control.LayoutUpdated += new EventHandler(Control_LayoutUpdated);
            }
            ((INotifyCollectionChanged)this.ProjectTypeListView.Items).CollectionChanged += this.ProjectTypeView_CollectionChanged;
            // Copies the name of the entry at the list's current index into SelectedProjectType;
            // that index was set to 0 just above. An empty list leaves SelectedIndex at -1, and
            // this lookup then throws.
            if (this.DataContext is MainWindowViewModel)
            {
                (this.DataContext as MainWindowViewModel).SelectedProjectType = (this.DataContext as MainWindowViewModel).ProjectTypeList[this.ProjectTypeListView.SelectedIndex].ProjectTypeName;

            }
        }


        private void Control_LayoutUpdated(object sender, EventArgs e)
        {
            if (control != null)
            {
                // ContainerFromIndex returns null for an item whose container has not been
                // generated, such as one scrolled out of a virtualized panel. Such items are
                // skipped, and only a generated container whose IsSelected is false is set back to
                // true.
                if (control.SelectedIndex != -1 && control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) != null
                    && (control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) as ListViewItem).IsSelected == false)
                {
                    (control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) as ListViewItem).IsSelected = true;
                }
            }
        }

        // When the list is unselected, return to the first available project.
        void ProjectTypeView_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Restores the selection after the items change. If the entry named by selectedProject
            // is found, it is selected and checked and the loop stops. Otherwise, if nothing is
            // selected on the first visit, index 0 is selected and the entry being visited is
            // unchecked. Example: selectedProject null with index -1 gives index 0 and the first
            // entry unchecked; selectedProject naming the third entry gives index 2 with that
            // entry checked.
            foreach (ProjectTypesDetails projectDetails in (this.DataContext as MainWindowViewModel).ProjectTypeList)
            {
                if ((this.DataContext as MainWindowViewModel).selectedProject != null && (this.DataContext as MainWindowViewModel).selectedProject.Equals(projectDetails.ProjectTypeName))
                {
                    control.SelectedIndex = (this.DataContext as MainWindowViewModel).ProjectTypeList.IndexOf(projectDetails);
                    projectDetails.ProjectTypeChecked = true;
                    break;
                }
                else
                {
                    if (control.SelectedIndex == -1)
                    {
                        control.SelectedIndex = 0;
                        projectDetails.ProjectTypeChecked = false;
                    }
                }
            }
            // Applies the same project-option rules as ListView_SelectionChanged, because the item
            // change may have changed the selected project.
            if ((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor server app"))
            {
                this.interactivityType.Visibility = Visibility.Collapsed;
                this.interactivityLocation.Visibility = Visibility.Collapsed;
                this.ItypeSidebar.Visibility = Visibility.Collapsed;
                this.IlocationSidebar.Visibility = Visibility.Collapsed;
                this.hosted.Visibility = Visibility.Collapsed;
                
                this.viewModel.PwaSidebarVisibility = Visibility.Collapsed;
                this.viewModel.PwaVisibility = Visibility.Collapsed;
                this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                (this.DataContext as MainWindowViewModel).IsHosted = false;
                (this.DataContext as MainWindowViewModel).IsPWA = false;
            }
            else if (((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app") ||
                (this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Contains("syncfusion blazor web app")) &&
                (this.DataContext as MainWindowViewModel).TargetCoreVersion == ".NET 8.0")
            {
                if ((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app"))
                {
                    this.interactivityType.Visibility = Visibility.Collapsed;
                    this.interactivityLocation.Visibility = Visibility.Collapsed;
                    this.ItypeSidebar.Visibility = Visibility.Collapsed;
                    this.IlocationSidebar.Visibility = Visibility.Collapsed;
                    this.hosted.Visibility = Visibility.Collapsed;            
                    this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                    this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                    this.viewModel.PwaVisibility = Visibility.Visible;
                    (this.DataContext as MainWindowViewModel).IsHosted = false;
                    pwa.Margin = new Thickness(-15, 10, 0, 0);
                    configPWA.Margin = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    this.interactivityType.Visibility = Visibility.Visible;
                    this.interactivityLocation.Visibility = Visibility.Visible;
                    this.ItypeSidebar.Visibility = Visibility.Visible;
                    this.IlocationSidebar.Visibility = Visibility.Visible;
                    this.hosted.Visibility = Visibility.Collapsed;
                    this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                    this.viewModel.PwaSidebarVisibility = Visibility.Collapsed;
                    this.viewModel.PwaVisibility = Visibility.Collapsed;
                    (this.DataContext as MainWindowViewModel).IsHosted = false;
                    (this.DataContext as MainWindowViewModel).IsPWA = false;
                    // A .NET 8.0 Web App pulls the HTTPS option in to a margin of 15. In this
                    // handler the fallback branch sets 43, and the Server and WebAssembly branches
                    // leave the margin unchanged.
                    localHttp.Margin = new Thickness(15, 0, 0, 0);
                }
            }
            else
            {
                localHttp.Margin = new Thickness(43, 0, 0, 0);
                this.interactivityType.Visibility = Visibility.Collapsed;
                this.interactivityLocation.Visibility = Visibility.Collapsed;
                this.ItypeSidebar.Visibility = Visibility.Collapsed;
                this.IlocationSidebar.Visibility = Visibility.Collapsed;
                pwa.Margin = new Thickness(-5, -7, 0, 0);
                configPWA.Margin = new Thickness(43, 0, 0, 0);
                this.hosted.Visibility = Visibility.Visible;
                this.viewModel.IsHostedVisibility = Visibility.Visible;
                if (!this.viewModel.TargetCoreVersion.Contains("3.0"))
                {
                    // Uses the same SDK threshold as ListView_SelectionChanged: a value of 31102
                    // or more enables the PWA boxes, and a lower one shows them disabled.
                    if (int.Parse(MainWindowViewModel.installedSDKVersion.Split('-')[0].Replace(".", "")) >= 31102)
                    {
                        this.viewModel.PwaVisibility = Visibility.Visible;
                        this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                        pwa.IsEnabled = true;
                        configPWA.IsEnabled = true;
                    }
                    else
                    {

                        this.viewModel.PwaVisibility = Visibility.Visible;
                        this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                        pwa.IsEnabled = false;
                        configPWA.IsEnabled = false;
                    }
                }
            }
         }

        /// <summary>
        /// Runs on every layout pass of the project list, so the restore walk, the option rules and
        /// the HTTPS and localization panels are reapplied again and again, not just once per
        /// selection.
        /// </summary>
        private void ProjectTypeListView_LayoutUpdated(object sender, EventArgs e)
        {
            // if there is no selected item, but there is a previously selected project then select the last selected
            if (control != null && control.SelectedIndex < 0 && this.DataContext is MainWindowViewModel && (this.DataContext as MainWindowViewModel).selectedProject != null)
            {
                // Uses the same walk as ProjectTypeView_CollectionChanged: the remembered name
                // wins, and index 0 is the fallback.
                foreach (ProjectTypesDetails projectDetails in (this.DataContext as MainWindowViewModel).ProjectTypeList)
                {
                    if ((this.DataContext as MainWindowViewModel).selectedProject != null && (this.DataContext as MainWindowViewModel).selectedProject.Equals(projectDetails.ProjectTypeName))
                    {
                        control.SelectedIndex = (this.DataContext as MainWindowViewModel).ProjectTypeList.IndexOf(projectDetails);
                        projectDetails.ProjectTypeChecked = true;
                        break;
                    }
                    else
                    {
                        if (control.SelectedIndex == -1)
                        {
                            control.SelectedIndex = 0;
                            projectDetails.ProjectTypeChecked = false;
                        }
                    }
                }
            }
            // Here the Server, WebAssembly and Web App branches also set the HTTPS margin, to 43,
            // 43 and 15. The fallback branch leaves the margin unchanged.
            if ((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor server app"))
            {
                this.interactivityType.Visibility = Visibility.Collapsed;
                this.interactivityLocation.Visibility = Visibility.Collapsed;
                this.ItypeSidebar.Visibility = Visibility.Collapsed;
                this.IlocationSidebar.Visibility = Visibility.Collapsed;
                this.hosted.Visibility = Visibility.Collapsed;
                
                this.viewModel.PwaSidebarVisibility = Visibility.Collapsed;
                this.viewModel.PwaVisibility = Visibility.Collapsed;
                this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                (this.DataContext as MainWindowViewModel).IsHosted = false;
                (this.DataContext as MainWindowViewModel).IsPWA = false;
                this.localHttp.Margin = new Thickness(43, 0, 0, 0);
            }
            else if (((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app") ||
                (this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Contains("syncfusion blazor web app")) &&
                (this.DataContext as MainWindowViewModel).TargetCoreVersion == ".NET 8.0")
            {
                if ((this.DataContext as MainWindowViewModel).SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app"))
                {
                    this.interactivityType.Visibility = Visibility.Collapsed;
                    this.interactivityLocation.Visibility = Visibility.Collapsed;
                    this.ItypeSidebar.Visibility = Visibility.Collapsed;
                    this.IlocationSidebar.Visibility = Visibility.Collapsed;
                    this.hosted.Visibility = Visibility.Collapsed;
                    
                    this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                    this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                    this.viewModel.PwaVisibility = Visibility.Visible;
                    (this.DataContext as MainWindowViewModel).IsHosted = false;
                    pwa.Margin = new Thickness(-15, 10, 0, 0);
                    // configPWA gets a margin of 43 here, while the other two handlers give it 0
                    // for a WebAssembly App. Because this handler runs on each layout pass, its
                    // value is the one in place after the next layout.
                    configPWA.Margin = new Thickness(43, 0, 0, 0);
                    this.localHttp.Margin = new Thickness(43, 0, 0, 0);
                }
                else
                {
                    this.interactivityType.Visibility = Visibility.Visible;
                    this.interactivityLocation.Visibility = Visibility.Visible;
                    this.ItypeSidebar.Visibility = Visibility.Visible;
                    this.IlocationSidebar.Visibility = Visibility.Visible;
                    this.hosted.Visibility = Visibility.Collapsed;                       
                    this.viewModel.IsHostedVisibility = Visibility.Collapsed;
                    this.viewModel.PwaSidebarVisibility = Visibility.Collapsed;
                    this.viewModel.PwaVisibility = Visibility.Collapsed;
                    (this.DataContext as MainWindowViewModel).IsHosted = false;
                    (this.DataContext as MainWindowViewModel).IsPWA = false;
                    this.localHttp.Margin = new Thickness(15, 0, 0, 0);
                }
            }
            else
            {
                this.interactivityType.Visibility = Visibility.Collapsed;
                this.interactivityLocation.Visibility = Visibility.Collapsed;
                this.ItypeSidebar.Visibility = Visibility.Collapsed;
                this.IlocationSidebar.Visibility = Visibility.Collapsed;
                pwa.Margin = new Thickness(-5, -7, 0, 0);
                configPWA.Margin = new Thickness(43, 0, 0, 0);
                this.hosted.Visibility = Visibility.Visible;
                this.viewModel.IsHostedVisibility = Visibility.Visible;
                if (!this.viewModel.TargetCoreVersion.Contains("3.0"))
                {
                    if (int.Parse(MainWindowViewModel.installedSDKVersion.Split('-')[0].Replace(".", "")) >= 31102)
                    {
                        this.viewModel.PwaVisibility = Visibility.Visible;
                        this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                        pwa.IsEnabled = true;
                        configPWA.IsEnabled = true;
                    }
                    else
                    {

                        this.viewModel.PwaVisibility = Visibility.Visible;
                        this.viewModel.PwaSidebarVisibility = Visibility.Visible;
                        pwa.IsEnabled = false;
                        configPWA.IsEnabled = false;
                    }
                }

            }
            // Keeps the HTTPS settings panel matched to IsHTTPS on every pass, so it also follows
            // changes made outside https_Checked and ConfigureRemove_Click.
            if ((this.DataContext as MainWindowViewModel).IsHTTPS)
                Configure.Visibility = Visibility.Visible;
            else
                Configure.Visibility = Visibility.Collapsed;
            // Keeps the localization form matched to IsLocalization in the same way.
            if ((this.DataContext as MainWindowViewModel).IsLocalization)
                LocalizationConfiguration.Visibility = Visibility.Visible;
            else
                LocalizationConfiguration.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Control list load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlList_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Control list selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recomputes the chosen controls, Products, from ControlList's selection. The field is
            // first rebound to the DataContext model, so the rest of the class works on the same
            // Products.
            viewModel = this.DataContext as MainWindowViewModel;

            // Attaches the step-list layout handler that enables or disables the Features and
            // Configuration steps, depending on whether any control is chosen.
            this.ControlSelectionListView.LayoutUpdated += this.ControlSelectionListView_LayoutUpdated;
            // Refreshes the static references so they point at this window's lists and dialog.
            controlList = this.ControlList;
            featureSelectionView = this.FeatureSelectionListView;
            featureDialog = this.FeatureDialog;
            {
                // For each catalogue product: when something is selected, each selected item is
                // compared with it. A name match on a product not yet in Products enables its
                // combo features, switches the add and remove check boxes, and adds it. A product
                // absent from SelectedItems is unchecked and removed. A product that is selected
                // and already in Products is left alone. With no selection at all, every product
                // is unchecked and removed.
                foreach (Product product in viewModel.UserInterface)
                {
                    if ((sender as ListBox).SelectedItems.Count != 0)
                    {
                        foreach (object item in (sender as ListBox).SelectedItems)
                        {
                            if (((Product)item).Name.Equals(product.Name) && !viewModel.Products.Contains(product))
                            {

                                foreach (ComboFeatures comboFeature in product.ComboFeatures)
                                {
                                    comboFeature.IsEnable = true;
                                }
                                product.IsChecked = true;
                                product.RemoveCheckBox = Visibility.Visible;
                                product.AddCheckBox = Visibility.Collapsed;
                                product.AddedCheckBox = Visibility.Visible;

                                if (!viewModel.Products.Contains(product))
                                    viewModel.Products.Add(product);
                                // Stops at the first selected item that matched, because one match
                                // is enough to add the product.
                                break;
                            }
                            else if (!(sender as ListBox).SelectedItems.Contains(product))
                            {
                                product.IsChecked = false;
                                product.RemoveCheckBox = Visibility.Collapsed;
                                product.AddCheckBox = Visibility.Visible;
                                product.AddedCheckBox = Visibility.Collapsed;
                                if (viewModel.Products.Contains(product))
                                    viewModel.Products.Remove(product);
                            }
                        }
                    }
                    else
                    {
                        product.IsChecked = false;
                        product.RemoveCheckBox = Visibility.Collapsed;
                        product.AddCheckBox = Visibility.Visible;
                        product.AddedCheckBox = Visibility.Collapsed;
                        if (viewModel.Products.Contains(product))
                            viewModel.Products.Remove(product);
                    }
                }
                // When UserInterface holds fewer than 66 products, items ticked in
                // TempUserInterface are also added to Products.
                if (viewModel.UserInterface.Count < 66)
                {
                    foreach (Product item in viewModel.TempUserInterface)
                    {
                        if (item.IsChecked == true && !viewModel.Products.Contains(item))
                            viewModel.Products.Add(item);
                    }
                }
                // Rebinds the chosen-controls list to Products, replacing the SelectedItems
                // binding made in ControlListView_Loaded.
                this.ControlListView.ItemsSource = viewModel.Products;

                if (viewModel.Products.Count != 0)
                {
                    // With at least one control chosen, the feature list shows Products with the
                    // first entry selected by default, and the feature dialog shows the selected
                    // product. The separator appears only when that product has both check-box
                    // features and combo features.
                    FeatureSelectionListView.ItemsSource = viewModel.Products;
                    if (FeatureSelectionListView.SelectedIndex == -1)
                        FeatureSelectionListView.SelectedIndex = 0;
                    FeatureDialog.DataContext = viewModel.Products[FeatureSelectionListView.SelectedIndex];
                    if (viewModel.Products[FeatureSelectionListView.SelectedIndex].Feature.Count != 0 && viewModel.Products[FeatureSelectionListView.SelectedIndex].ComboFeatures.Count != 0)
                        this.sepratorBdFeatureView.Visibility = Visibility.Visible;
                    else
                        this.sepratorBdFeatureView.Visibility = Visibility.Collapsed;

                  
                    // Mirrors the feature list's selection into the chosen-controls list.
                    ControlListView.SelectedValue = this.FeatureSelectionListView.SelectedValue;
                }
                if (viewModel.Products.Count == 0)
                {
                    // Hides the chosen-controls panel while no control is chosen.
                    this.ControlSelection.Visibility = Visibility.Collapsed;

                }
                else
                {

                    this.ControlSelection.Visibility = Visibility.Visible;

                }
                // Shows the count in the header; for example, three chosen controls give "Controls
                // (3)".
                txtBlock_controls.Text = "Controls" + " (" + viewModel.Products.Count + ")";
            }
        }

        /// <summary>
        /// Features hyper link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Features_Click(object sender, RoutedEventArgs e)
        {
            // Opens the product's FeatureTourLink. If starting it directly throws, the URL is
            // passed to iexplore.exe instead, and a failure there is not caught.
            Product product = (sender as Button).DataContext as Product;
            string url = string.Empty;
            url = product.FeatureTourLink;
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// Handles a click on a project-type check box in one of three ways. If the list selection
        /// differs from SelectedProjectIndex, the list moves back to that index and nothing else
        /// changes. Otherwise, if nothing is selected but a previous project name exists, that
        /// project is reselected as in ProjectTypeView_CollectionChanged. In any other case the
        /// clicked entry is selected and checked.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox item = sender as CheckBox;
            if (item.DataContext is ProjectTypesDetails)
            {
                ProjectTypesDetails data = item.DataContext as ProjectTypesDetails;
                if (control != null && this.DataContext is MainWindowViewModel && control.SelectedIndex != (this.DataContext as MainWindowViewModel).SelectedProjectIndex)
                {
                    control.SelectedIndex = (this.DataContext as MainWindowViewModel).SelectedProjectIndex;
                }
                else if (control != null && control.SelectedIndex < 0 && this.DataContext is MainWindowViewModel && (this.DataContext as MainWindowViewModel).selectedProject != null)
                {
                    foreach (ProjectTypesDetails projectDetails in (this.DataContext as MainWindowViewModel).ProjectTypeList)
                    {
                        if ((this.DataContext as MainWindowViewModel).selectedProject != null && (this.DataContext as MainWindowViewModel).selectedProject.Equals(projectDetails.ProjectTypeName))
                        {
                            control.SelectedIndex = (this.DataContext as MainWindowViewModel).ProjectTypeList.IndexOf(projectDetails);
                            projectDetails.ProjectTypeChecked = true;
                            // Ends the handler once the remembered project is restored.
                            return;
                        }
                        else
                        {
                            if (control.SelectedIndex == -1)
                            {
                                control.SelectedIndex = 0;
                                projectDetails.ProjectTypeChecked = false;
                            }
                        }
                    }
                }
                else
                {
                    // Checks the clicked entry first. The loop then selects it by its index in
                    // ProjectTypeList and clears ProjectTypeChecked on entries with other names.
                    data.ProjectTypeChecked = true;
                    foreach (ProjectTypesDetails projectDetails in (this.DataContext as MainWindowViewModel).ProjectTypeList)
                    {
                        if (data.ProjectTypeName.Equals(projectDetails.ProjectTypeName))
                        {
                            control.SelectedIndex = (this.DataContext as MainWindowViewModel).ProjectTypeList.IndexOf(data);
                            projectDetails.ProjectTypeChecked = true;

                        }
                        else if (control.SelectedIndex == -1)
                        {
                            // Reached only while nothing is selected and the clicked entry comes
                            // later in the list. When the loop reaches that entry, its own match
                            // moves the selection to it.
                            control.SelectedIndex = 0;
                            projectDetails.ProjectTypeChecked = false;

                        }

                        else
                        {
                            projectDetails.ProjectTypeChecked = false;
                        }
                    }
                }
            }
   
        }
        /// <summary>
        /// Details hyper link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Details_Click(object sender, RoutedEventArgs e)
        {
            // Takes the link from the clicked button's ProjectTypesDetails.
            string url = string.Empty;
            url = ((sender as Button).DataContext as ProjectTypesDetails).ProjectDetails;
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                // Logs the failure using ProjectConfig's solution path, log4net configuration and
                // project name, then retries through iexplore.exe. A failure of that retry is not
                // caught.
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowblazor)), ProjectConfig.log4NetConfig,ProjectConfig.projectName);
                System.Diagnostics.Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// Control check remove click
        /// </summary>
        private void controlCheck_RemoveClick(object sender, RoutedEventArgs e)
        {
            // Handles unticking a product from its remove check box. The catalogue entry with the
            // same Name is unchecked, and the product is taken out of ControlList's selection and
            // Products, with its add and remove check boxes switched back.
            viewModel = this.DataContext as MainWindowViewModel;
            controlList = this.ControlList;
            featureSelectionView = this.FeatureSelectionListView;
            featureDialog = this.FeatureDialog;
            Product product = (sender as CheckBox).DataContext as Product;
            foreach (Product Control in viewModel.UserInterface)
            {
                if (product.Name.Equals(Control.Name))
                {
                    (Control as Product).IsChecked = false;
                    // The catalogue entry is found by Name, but the object removed from
                    // SelectedItems and Products is the check box's own product.
                    if (this.ControlList.SelectedItems.Contains(product))
                        this.ControlList.SelectedItems.Remove(product);
                    if (viewModel.Products.Contains(product))
                        viewModel.Products.Remove(product);
                    product.RemoveCheckBox = Visibility.Collapsed;
                    product.AddCheckBox = Visibility.Visible;
                    product.AddedCheckBox = Visibility.Collapsed;
                }
            }
            // Rebinds the chosen-controls list to Products and hides its panel once Products is
            // empty.
            this.ControlListView.ItemsSource = viewModel.Products;
            if (viewModel.Products.Count == 0)
            {
                this.ControlSelection.Visibility = Visibility.Collapsed;

            }
            else
            {
                this.ControlSelection.Visibility = Visibility.Visible;

            }
        }
        /// <summary>
        /// Control check click - add
        /// </summary>
        private void controlCheck_Click(object sender, RoutedEventArgs e)
        {
            // Handles the add check box. Ticking it adds the product to ControlList's selection
            // and to Products, then disables the box so it cannot be unticked from here; removal
            // goes through the remove handlers. Unticking does the reverse and enables the box
            // again.
            viewModel = this.DataContext as MainWindowViewModel;
            controlList = this.ControlList;
            featureSelectionView = this.FeatureSelectionListView;
            featureDialog = this.FeatureDialog;
            CheckBox checkbox = sender as CheckBox;
            Product product = checkbox.DataContext as Product;

            foreach (Product item in viewModel.UserInterface)
            {
                if (product.Name.Equals(item.Name) && checkbox.IsChecked == true)
                {
                    (item as Product).IsChecked = true;
                    if (!this.ControlList.SelectedItems.Contains(product) && !this.ControlList.SelectedItems.Contains(product))
                        this.ControlList.SelectedItems.Add(product);
                    if (!viewModel.Products.Contains(product))
                        viewModel.Products.Add(product);
                    product.RemoveCheckBox = Visibility.Visible;
                    product.AddedCheckBox = Visibility.Visible;
                    checkbox.IsEnabled = false;
                    // Stops at the first name match once the product has been added.
                    break;
                }
                else if (product.Name.Equals(item.Name) && checkbox.IsChecked == false)
                {
                    (item as Product).IsChecked = false;
                    if (this.ControlList.SelectedItems.Contains(product))
                        this.ControlList.SelectedItems.Remove(product);
                    if (viewModel.Products.Contains(product))
                        viewModel.Products.Remove(product);
                    checkbox.IsEnabled = true;
                }
            }
            // Refreshes the feature list, dialog and separator in the same way as
            // ControlList_SelectionChanged.
            if (viewModel.Products.Count != 0)
            {
                FeatureSelectionListView.ItemsSource = viewModel.Products;
                if (FeatureSelectionListView.SelectedIndex == -1)
                    FeatureSelectionListView.SelectedIndex = 0;
                FeatureDialog.DataContext = viewModel.Products[FeatureSelectionListView.SelectedIndex];
                if (viewModel.Products[FeatureSelectionListView.SelectedIndex].Feature.Count != 0 && viewModel.Products[FeatureSelectionListView.SelectedIndex].ComboFeatures.Count != 0)
                    this.sepratorBdFeatureView.Visibility = Visibility.Visible;
                else
                    this.sepratorBdFeatureView.Visibility = Visibility.Collapsed;
                ControlListView.SelectedValue = this.FeatureSelectionListView.SelectedValue;
            }
            this.ControlListView.ItemsSource = viewModel.Products;

            if (viewModel.Products.Count == 0)
            {
                this.ControlSelection.Visibility = Visibility.Collapsed;

            }
            else
            {
                this.ControlSelection.Visibility = Visibility.Visible;

            }

        }
        /// <summary>
        /// Feature list view loaded
        /// </summary>
        private void FeatureSelectionListView_Loaded(object sender, RoutedEventArgs e)
        {
            // Selects the first chosen product when the feature list loads, and leaves the list
            // unselected when no control is chosen.
            if (viewModel.Products.Count != 0)
                FeatureSelectionListView.SelectedIndex = 0;
        }

        /// <summary>
        /// Feature list view selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FeatureSelectionListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the feature dialog, this list and the chosen-controls list on the same
            // product. The null checks let this handler run before FeatureDialog and
            // ControlListView are assigned.
            ListView list = (sender as ListView);
            if (FeatureDialog != null)
                FeatureDialog.DataContext = list.SelectedValue;
            Product selectedType = list.SelectedValue as Product;
            this.FeatureSelectionListView.SelectedIndex = list.SelectedIndex;
            if (ControlListView != null)
                ControlListView.SelectedValue = FeatureSelectionListView.SelectedValue;
            // For each combo feature already marked disabled, looks for the item with the same
            // Text, ignoring case, in ComboFeature. Only an item whose generated container is a
            // ContentPresenter counts, and the search stops there.
            if (selectedType != null)
            {
                foreach (ComboFeatures item in selectedType.ComboFeatures)
                {
                    if (!item.IsEnable)
                    {
                        
                        foreach (var oitem in ComboFeature.Items)
                        {
                            ComboFeatures comboitem = oitem as ComboFeatures;
                            if (comboitem.Text.ToLower().Equals(item.Text.ToLower()))
                            {
                                if (ComboFeature.ItemContainerGenerator.ContainerFromItem(oitem) is ContentPresenter)
                                {
                                    item.IsEnable = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Shows the separator only when the selected product has both check-box features and
            // combo features. With nothing selected, Products[0] decides instead, which needs
            // ItemsSource set and at least one product.
            if (list.Items.Count != 0 && sepratorBdFeatureView != null)
            {
                if (FeatureSelectionListView.SelectedIndex >= 0)
                {
                    if (viewModel.Products[FeatureSelectionListView.SelectedIndex].Feature.Count != 0 && viewModel.Products[FeatureSelectionListView.SelectedIndex].ComboFeatures.Count != 0)
                        this.sepratorBdFeatureView.Visibility = Visibility.Visible;
                    else
                        this.sepratorBdFeatureView.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (FeatureSelectionListView.ItemsSource != null && viewModel.Products[0].Feature.Count != 0 && viewModel.Products[0].ComboFeatures.Count != 0)
                        this.sepratorBdFeatureView.Visibility = Visibility.Visible;
                    else
                        this.sepratorBdFeatureView.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Feature reset click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Restores the selected product's defaults. Each feature is checked unless it is
            // flagged IsDefaultUncheckFeature, and each combo gets its default choice and is
            // enabled again. The product comes from FeatureSelectionListView.SelectedIndex, so one
            // must be selected; an index of -1 falls outside Products.
            MainWindowViewModel viewMode = (sender as Button).DataContext as MainWindowViewModel;
            int index = FeatureSelectionListView.SelectedIndex;
            foreach (Feature feature in viewMode.Products[index].Feature)
            {
                if (!feature.IsDefaultUncheckFeature)
                    feature.IsChecked = true;
                else
                    feature.IsChecked = false;
            }
            foreach (ComboFeatures comboFeature in viewMode.Products[index].ComboFeatures)
            {
                // The default choice is the first option, unless that option is "None" on a
                // product other than TreeView, in which case it is the second. Example: options
                // ["None", "Top", "Bottom"] give "Top" for most products and "None" for TreeView.
                // A list that starts with "None" therefore needs at least two options.
                if (viewMode.Products[index].Name == "TreeView" || comboFeature.ComboSelectedItems[0] != "None")
                {
                    comboFeature.SelectedItem = comboFeature.ComboSelectedItems[0];
                }
                else
                {
                    comboFeature.SelectedItem = comboFeature.ComboSelectedItems[1];
                }
                comboFeature.IsEnable = true;
            }
            // Re-enables every generated ComboFeature container, undoing what Feature_Click
            // disabled.
            foreach (var item in ComboFeature.Items)
            {
                ContentPresenter cp = ComboFeature.ItemContainerGenerator.ContainerFromItem(item) as ContentPresenter;
                if (cp != null)
                    cp.IsEnabled = true;
            }
            
        }

        /// <summary>
        /// https config
        /// </summary>
        private void https_Checked(object sender, RoutedEventArgs e)
        {
            // Stores the HTTPS choice and shows its settings panel only while the box is ticked.
            if ((sender as CheckBox).IsChecked == true)
            {
                (this.DataContext as MainWindowViewModel).IsHTTPS = true;
                Configure.Visibility = Visibility.Visible;
            }
            else
            {
                (this.DataContext as MainWindowViewModel).IsHTTPS = false;
                Configure.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Hosted
        /// </summary>
        private void hosted_Checked(object sender, RoutedEventArgs e)
        {

        }



        private void pwa_Checked(object sender, RoutedEventArgs e)
        {
            
        }
        /// <summary>
        /// Binds the chosen-controls list to ControlList's live selection when it loads; later
        /// handlers rebind it to Products. The local ControlListView hides the named element of the
        /// same name.
        /// </summary>
        private void ControlListView_Loaded(object sender, RoutedEventArgs e)
        {
            featureSelectionView = FeatureSelectionListView;
            featureDialog = FeatureDialog;
            ListView ControlListView = sender as ListView;
            controlList = this.ControlList;
            ControlListView.ItemsSource = controlList.SelectedItems;
            if (viewModel.Products.Count == 0)
            {
                this.ControlSelection.Visibility = Visibility.Collapsed;

            }
            else
            {
                this.ControlSelection.Visibility = Visibility.Visible;

            }
        }
        /// <summary>
        /// Jumps to editing one product. The feature list selects that product, and the step list
        /// moves to the TextBlock named "3. Features" from the view model's TextBlockList. If no
        /// TextBlock has that name, the step stays where it is.
        /// </summary>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            Product data = (sender as Button).DataContext as Product;
            FeatureSelectionListView.SelectedIndex = FeatureSelectionListView.Items.IndexOf(data);
            ControlListView.SelectedValue = FeatureSelectionListView.SelectedValue;
            foreach (TextBlock item in (this.DataContext as MainWindowViewModel).TextBlockList)
            {
                if (item.Name == "3. " + "Features")
                {
                    ControlSelectionListView.SelectedValue = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Control remove click
        /// </summary>
        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            // Handles the Remove button of a chosen product. The catalogue searched depends on the
            // same threshold of 66 used in ControlList_SelectionChanged: TempUserInterface below
            // it, UserInterface otherwise.
            viewModel = this.DataContext as MainWindowViewModel;
            controlList = this.ControlList;
            featureSelectionView = this.FeatureSelectionListView;
            featureDialog = this.FeatureDialog;
            Product product = (sender as Button).DataContext as Product;
            if (viewModel.UserInterface.Count < 66)
            {
                foreach (Product Control in viewModel.TempUserInterface)
                {
                    if (product.Name.Equals(Control.Name))
                    {
                        (Control as Product).IsChecked = false;
                        if (this.ControlList.SelectedItems.Contains(product))
                            this.ControlList.SelectedItems.Remove(product);
                        if (viewModel.Products.Contains(product))
                            viewModel.Products.Remove(product);
                    }
                }
            }
            else
            {
                foreach (Product Control in viewModel.UserInterface)
                {
                    if (product.Name.Equals(Control.Name))
                    {
                        (Control as Product).IsChecked = false;
                        if (this.ControlList.SelectedItems.Contains(product))
                            this.ControlList.SelectedItems.Remove(product);
                        if (viewModel.Products.Contains(product))
                            viewModel.Products.Remove(product);
                    }
                }
            }
            // With no control left, being on Features or Configuration sends the wizard back to
            // index 1, the Controls step. This matches ControlSelectionListView_LayoutUpdated,
            // which disables those two steps when nothing is chosen.
            if (this.ControlList.SelectedItems.Count == 0)
            {
                if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("3. ") + "Features") || (ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("4. ") + "Configuration"))
                {
                    ControlSelectionListView.SelectedIndex = 1;
                }
            }
            if (viewModel.Products.Count == 0)
            {
                this.ControlSelection.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.ControlSelection.Visibility = Visibility.Visible;
            }

            // A SelectedIndex of -1 is reset to 0 before Products is indexed, so the feature
            // dialog and separator always refer to an existing product.
            if (viewModel.Products.Count != 0)
            {
                if (FeatureSelectionListView.SelectedIndex == -1)
                    FeatureSelectionListView.SelectedIndex = 0;
                FeatureDialog.DataContext = viewModel.Products[FeatureSelectionListView.SelectedIndex];
                if (viewModel.Products[FeatureSelectionListView.SelectedIndex].Feature.Count != 0 && viewModel.Products[FeatureSelectionListView.SelectedIndex].ComboFeatures.Count != 0)
                    this.sepratorBdFeatureView.Visibility = Visibility.Visible;
                else
                    this.sepratorBdFeatureView.Visibility = Visibility.Collapsed;
                ControlListView.SelectedValue = this.FeatureSelectionListView.SelectedValue;
            }
        }

        private void ControlListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Overwrites any selection change here with the feature list's selection, so both
            // lists show the same product.
            ControlListView.SelectedValue = this.FeatureSelectionListView.SelectedValue;
        }
        //Https remove
        private void ConfigureRemove_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as MainWindowViewModel).IsHTTPS = false;
            // Turns HTTPS off from the settings panel's remove button and hides the panel.
            Configure.Visibility = Visibility.Collapsed;
        }

        private void button_back_Click(object sender, RoutedEventArgs e)
        {
            // Steps back one from indexes 1 to 3; index 0 has no earlier step. Example: index 3,
            // Configuration, moves to 2, Features.
            if (this.ControlSelectionListView.SelectedIndex <= 3 && this.ControlSelectionListView.SelectedIndex != 0)
                ControlSelectionListView.SelectedIndex = this.ControlSelectionListView.SelectedIndex - 1;
        }

        private void button_next_Click(object sender, RoutedEventArgs e)
        {
            // Steps forward until index 3, the last of the four steps. For example, index 2 moves
            // to 3, and 3 stays where it is.
            if (this.ControlSelectionListView.SelectedIndex < 3)
                ControlSelectionListView.SelectedIndex = this.ControlSelectionListView.SelectedIndex + 1;

        }

        private void ViewDetailsButton_Click(object sender, RoutedEventArgs e)
        {
            // Shows the product's name and description in a modal FeatureView owned by the
            // application's main window. ShowDialog blocks until that view closes.
            Product product = (sender as Button).DataContext as Product;
            FeatureView fetureView = new FeatureView();
            fetureView.headerText.Content = product.Name;
            fetureView.Description.Text = product.Description;
            fetureView.btnCancel.Content = "Close";
            fetureView.Owner = Application.Current.MainWindow;
            fetureView.ShowDialog();
        }

        /// <summary>
        /// Runs on each layout pass of the step list. With no chosen control, the Features and
        /// Configuration items are disabled, and on the Controls step Next is disabled so the
        /// wizard cannot move past it. With at least one control, every generated step item is
        /// enabled and the buttons are set for the current step. A selected step is assumed,
        /// because its TextBlock is read without a null check.
        /// </summary>
        private void ControlSelectionListView_LayoutUpdated(object sender, EventArgs e)
        {
            foreach (TextBlock tb in ControlSelectionListView.Items)
            {
                if ((tb.Name.Equals(("3. ") + "Features") || tb.Name.Equals(("4. ") + "Configuration"))
                    && viewModel.Products != null && viewModel.Products.Count == 0
                    && ControlSelectionListView.ItemContainerGenerator.ContainerFromItem(tb) is ListViewItem)
                {
                    ((ControlSelectionListView.ItemContainerGenerator.ContainerFromItem(tb)) as ListViewItem).IsEnabled = false;
                    if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("1. ") + "Project Type"))
                    {
                        button_back.IsEnabled = false;
                        this.viewModel.NextButtonVisibility = Visibility.Visible;
                        button_next.IsEnabled = true;
                        this.viewModel.CreateButtonVisibility = Visibility.Collapsed;
                    }
                    if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("2. ") + "Controls"))
                    {
                        button_back.IsEnabled = true;
                        this.viewModel.NextButtonVisibility = Visibility.Visible;
                        button_next.IsEnabled = false;
                        this.viewModel.CreateButtonVisibility = Visibility.Collapsed;

                    }
                }
                else
                {
                    // When no control is chosen, the first two steps fall through here without
                    // matching, so their containers keep whatever state they already had.
                    if (ControlSelectionListView.ItemContainerGenerator.ContainerFromItem(tb) is ListViewItem && viewModel.Products != null && viewModel.Products.Count != 0)
                    {
                        ((ControlSelectionListView.ItemContainerGenerator.ContainerFromItem(tb)) as ListViewItem).IsEnabled = true;
                        if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("1. ") + "Project Type"))
                        {
                            button_back.IsEnabled = false;
                            this.viewModel.NextButtonVisibility = Visibility.Visible;
                            button_next.IsEnabled = true;
                            this.viewModel.CreateButtonVisibility = Visibility.Collapsed;

                        }
                        if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("2. ") + "Controls"))
                        {
                            button_back.IsEnabled = true;
                            this.viewModel.NextButtonVisibility = Visibility.Visible;
                            button_next.IsEnabled = true;
                            this.viewModel.CreateButtonVisibility = Visibility.Collapsed;

                        }
                        if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("3. ") + "Features"))
                        {
                            button_back.IsEnabled = true;
                            this.viewModel.NextButtonVisibility = Visibility.Visible;
                            button_next.IsEnabled = true;
                            this.viewModel.CreateButtonVisibility = Visibility.Collapsed;

                        }
                        if ((ControlSelectionListView.SelectedItem as TextBlock).Name.Equals(("4. ") + "Configuration"))
                        {
                            button_back.IsEnabled = true;
                            this.viewModel.NextButtonVisibility = Visibility.Collapsed;
                            button_next.IsEnabled = false;
                            this.viewModel.CreateButtonVisibility = Visibility.Visible;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// URI link
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Starts the hyperlink's URI as a process.
            System.Diagnostics.Process.Start(e.Uri.ToString());
        }
        /// <summary>
        /// Applies a ticked or unticked feature check box. The feature whose text equals the box's
        /// label takes its checked state. All combos of the owning product are enabled first, so
        /// only the dependency rules below decide which combos end up disabled.
        /// </summary>
        private void Feature_Click(object sender, RoutedEventArgs e)
        {
            string content = string.Empty;
            CheckBox checkbox = sender as CheckBox;
            Feature selectedfeature = checkbox.DataContext as Feature;
            content = checkbox.Content.ToString();
         
            foreach (Product product in viewModel.Products)
            {
               
                // Matches products to the feature's owner by Name.
                if (selectedfeature.Product.Name == product.Name)
                {
                  
                    foreach (ComboFeatures comboFeature in product.ComboFeatures)
                    {
                        comboFeature.IsEnable = true;
                    }
                    foreach (Feature feature in product.Feature)
                    {
                        if (feature.Text == content)
                        {
                            feature.IsChecked = checkbox.IsChecked;
                        }
                        // DependentComboFeatures is a comma-separated list of combo names,
                        // compared ignoring case but without trimming: "A,B" names "a" and "b",
                        // while "A, B" names " b". For each match, the combo's IsEnable and its
                        // generated ComboFeature container follow the owning feature's IsChecked.
                        // A combo without a generated container keeps the IsEnable value set
                        // above.
                        if (!string.IsNullOrEmpty(feature.DependentComboFeatures))
                        {
                            foreach (ComboFeatures dependentcomboFeature in product.ComboFeatures)
                            {
                                foreach (string comboFeature in feature.DependentComboFeatures.Split(','))
                                {

                                    if (comboFeature.ToLower().Equals(dependentcomboFeature.Text.ToLower()))
                                    {
                                        if (feature.IsChecked == false)
                                        {
                                            foreach (var item in ComboFeature.Items)
                                            {
                                                ComboFeatures comboitem = item as ComboFeatures;
                                                if (comboitem.Text.ToLower().Equals(comboFeature.ToLower()))
                                                {
                                                    ContentPresenter cp = ComboFeature.ItemContainerGenerator.ContainerFromItem(item) as ContentPresenter;
                                                    if(cp != null)
                                                    {
                                                        cp.IsEnabled = false;
                                                        dependentcomboFeature.IsEnable = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (var item in ComboFeature.Items)
                                            {
                                                ComboFeatures comboitem = item as ComboFeatures;
                                                if (comboitem.Text.ToLower().Equals(comboFeature.ToLower()))
                                                {
                                                    ContentPresenter cp = ComboFeature.ItemContainerGenerator.ContainerFromItem(item) as ContentPresenter;
                                                    if(cp != null)
                                                    {
                                                        cp.IsEnabled = true;
                                                        dependentcomboFeature.IsEnable = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Once one listed name has matched this combo, the
                                        // remaining names in the list are not checked against it.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Stepper rule: Label Position is enabled only while the Stepper Type combo has
            // "Default" selected. The Stepper Type combo is found ignoring case and must exist,
            // because its SelectedItem is read without a null check.
            if (selectedfeature.Product.Name == "Stepper" && selectedfeature.Product.ComboFeatures != null)
            {
                foreach (ComboFeatures comboItem in selectedfeature.Product.ComboFeatures)
                {
                    if (comboItem.Text == "Label Position")
                    {
                        ComboFeatures item = selectedfeature.Product.ComboFeatures.FirstOrDefault(combo => combo.Text.Equals("Stepper Type", System.StringComparison.OrdinalIgnoreCase));
                        if (item.SelectedItem != "Default")
                        {
                            comboItem.IsEnable = false;
                        }
                        else if (item.SelectedItem == "Default")
                        {
                            comboItem.IsEnable = true;
                        }
                    }
                }
            }
        }
        private void ControlListView_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops WPF from shifting the window when a touch scroll
            // reaches the end of the list.
            e.Handled = true;
        }
        void SyncfusionBlazorWeb_Closed(object sender, EventArgs e)
        {
            // When the view model's static isResetControlList flag is set, the search text and
            // control selection are cleared, as on Escape.
            if (MainWindowViewModel.isResetControlList)
            {
                this.viewModel.SearchText = "";
                this.ControlList.SelectedItems.Clear();
                this.Close();
            }
            
        }
        /// <summary>
        /// On clicking the localization based toggle button, visibility of the corresponding form is changed
        /// </summary>
        private void localization_Click(object sender, RoutedEventArgs e)
        {
            // Stores the localization choice and shows its form only while the box is ticked.
            // ProjectTypeListView_LayoutUpdated also keeps the form matched to IsLocalization.
            if ((sender as CheckBox).IsChecked == true)
            {
                (this.DataContext as MainWindowViewModel).IsLocalization = true;
                LocalizationConfiguration.Visibility = Visibility.Visible;
            }
            else
            {
                (this.DataContext as MainWindowViewModel).IsLocalization = false;
                LocalizationConfiguration.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// When clicking the remove button associated with the localization-based form, its corresponding visibility is changed.
        /// </summary>
        private void localization_Remove(object sender, RoutedEventArgs e)
        {
            (this.DataContext as MainWindowViewModel).IsLocalization = false;
            // The remove button turns localization off and hides the form, just as unticking the
            // box does.
            LocalizationConfiguration.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// To change available .NET core versions based on the selected project type.
        /// </summary>
        /// <param name="selectedControlDetails"></param>
        private void VersionSelectionChanged(string selectedControlDetails)
        {
            // Adjusts SupportedVersions and TargetCoreVersion for a project type name. The name is
            // compared exactly, including case, and any other name changes nothing. CoreVersions
            // is the list from which missing versions are restored.
            MainWindowViewModel viewModel = this.DataContext as MainWindowViewModel;

            // To add additional .NET 8 version for selection if it's not available.
            // For Blazor WebApp
            if (selectedControlDetails.Equals("Syncfusion Blazor Web App"))
            {
                // Example: [".NET 7.0", ".NET 6.0"] becomes [".NET 8.0"] with TargetCoreVersion
                // ".NET 8.0". A list that holds only .NET 8.0 is left unchanged. The target moves
                // to 8.0 before the older entries are removed, so it never points at one of them.
                if (viewModel.SupportedVersions.Contains(".NET 7.0") || viewModel.SupportedVersions.Contains(".NET 6.0"))
                {
                    if(!viewModel.SupportedVersions.Contains(".NET 8.0"))
                    {
                        viewModel.SupportedVersions.Add(".NET 8.0");
                    }
                    viewModel.TargetCoreVersion = ".NET 8.0";
                    viewModel.SupportedVersions.Remove(".NET 6.0");
                    viewModel.SupportedVersions.Remove(".NET 7.0");
                }
            }
            // For Blazor Server App
            else if(selectedControlDetails.Equals("Syncfusion Blazor Server App"))
            {
                // A Server App drops .NET 8.0. Missing 7.0 and 6.0 are restored from CoreVersions,
                // the target becomes 7.0, else 6.0, else stays, and only then is 8.0 removed.
                // Example: SupportedVersions [".NET 8.0"] with CoreVersions [".NET 8.0", ".NET
                // 7.0", ".NET 6.0"] becomes [".NET 7.0", ".NET 6.0"] with target .NET 7.0. A list
                // without 8.0 is left unchanged.
                if(viewModel.SupportedVersions.Contains(".NET 8.0"))
                {
                    if (!viewModel.SupportedVersions.Contains(".NET 7.0") || !viewModel.SupportedVersions.Contains(".NET 6.0"))
                    {
                        if(viewModel.CoreVersions.Contains(".NET 7.0") && !viewModel.SupportedVersions.Contains(".NET 7.0"))
                        {
                            viewModel.SupportedVersions.Add(".NET 7.0");
                        }
                        if (viewModel.CoreVersions.Contains(".NET 6.0") && !viewModel.SupportedVersions.Contains(".NET 6.0"))
                        {
                            viewModel.SupportedVersions.Add(".NET 6.0");
                        }
                    }

                    viewModel.TargetCoreVersion = viewModel.CoreVersions.Contains(".NET 7.0") ? ".NET 7.0" : (viewModel.CoreVersions.Contains(".NET 6.0") ? ".NET 6.0" : viewModel.TargetCoreVersion);
                    viewModel.SupportedVersions.Remove(".NET 8.0");
                }
            }
            // For Blazor WebAssembly App.
            else if (selectedControlDetails.Equals("Syncfusion Blazor WebAssembly App"))
            {
                // A WebAssembly App offers 8.0 when CoreVersions has it. If both 7.0 and 6.0 are
                // present, the list is replaced by a new collection copied from CoreVersions. If
                // only one is present, 8.0 takes slot 0 and the old first entry moves to the end,
                // so [".NET 7.0"] becomes [".NET 8.0", ".NET 7.0"].
                if(viewModel.CoreVersions.Contains(".NET 8.0")  && !viewModel.SupportedVersions.Contains(".NET 8.0"))
                {
                    if (viewModel.SupportedVersions.Contains(".NET 7.0") && viewModel.SupportedVersions.Contains(".NET 6.0"))
                    {
                        viewModel.SupportedVersions = new System.Collections.ObjectModel.ObservableCollection<string>(viewModel.CoreVersions);
                    }
                    else if (viewModel.SupportedVersions.Contains(".NET 7.0") || viewModel.SupportedVersions.Contains(".NET 6.0"))
                    {
                        string temp = viewModel.SupportedVersions[0];
                        viewModel.SupportedVersions[0] = ".NET 8.0";
                        viewModel.SupportedVersions.Add(temp);
                    }
                }
                // Adds 7.0 and 6.0 back from CoreVersions when they are missing, so the example
                // list above becomes [".NET 8.0", ".NET 7.0", ".NET 6.0"].
                if(viewModel.CoreVersions.Contains(".NET 7.0") && !viewModel.SupportedVersions.Contains(".NET 7.0"))
                {
                    viewModel.SupportedVersions.Add(".NET 7.0");
                }
                if(viewModel.CoreVersions.Contains(".NET 6.0") && !viewModel.SupportedVersions.Contains(".NET 6.0"))
                {
                    viewModel.SupportedVersions.Add(".NET 6.0");
                }

                // The target becomes the highest of 8.0, 7.0 and 6.0 found in CoreVersions, not in
                // SupportedVersions. If none of them is present, the target is unchanged.
                viewModel.TargetCoreVersion = viewModel.CoreVersions.Contains(".NET 8.0") ? ".NET 8.0" : (viewModel.CoreVersions.Contains(".NET 7.0") ? ".NET 7.0" : (viewModel.CoreVersions.Contains(".NET 6.0") ? ".NET 6.0" : viewModel.TargetCoreVersion));

            }
        }
    }
}
