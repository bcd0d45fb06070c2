/*
 * Code-behind for a WPF list of project types that keeps the list's selection and the
 * MainWindowViewModel in step. A single click copies the clicked item's name and image path into
 * the view model, and a double click runs the create action when the view model allows it. On load
 * it stores the ListView, selects the first item and hooks layout and collection-change events.
 * Those handlers then restore the selection from the view model's selected project name or index,
 * falling back to index 0.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WebProjectTemplate;


namespace WebProjectTemplate
{
    /// <summary>
    /// Interaction logic for ProjectTypeView.xaml
    /// </summary>
    public partial class ProjectTypeView : UserControl
    {

        /// <summary>
        /// Null until ItemsControl_Loaded assigns it from the event sender.
        /// </summary>
        private ListView control;
        public ProjectTypeView()
        {
            InitializeComponent();
        }
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mainviewModel = this.DataContext as MainWindowViewModel;
            // The sender Grid's DataContext is the row's bound item; clicks on anything else are
            // ignored.
            if ((sender as Grid).DataContext is ProjectTypesDetails)
            {
                var clickedProject = (sender as Grid).DataContext as ProjectTypesDetails;
                // The same name feeds both the selected type and the displayed name text.
                mainviewModel.SelectedProjectType = clickedProject.ProjectTypeName;
                mainviewModel.SelectedProjectNameText = clickedProject.ProjectTypeName;
                mainviewModel.SelectedProjectImgPath = clickedProject.SelectionImgPath;
            }
        }

        private void ProjectType_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var mainviewModel = this.DataContext as MainWindowViewModel;
            // A double click does nothing while the view model's create check fails.
            if (mainviewModel.CanEnableCreateButton())
            {
                mainviewModel.CreateButtonClicked();
            }
        }

        private void ItemsControl_Loaded(object sender, RoutedEventArgs e)
        {
            ProjectTypeListView.SelectedIndex = 0;
            control = sender as ListView;
            control.SelectedIndex = 0;
            if (control != null)
            {
                // Each layout pass reapplies the container selection through
                // Control_LayoutUpdated.
                control.LayoutUpdated += new EventHandler(Control_LayoutUpdated);
            }
            ((INotifyCollectionChanged)ProjectTypeListView.Items).CollectionChanged += ProjectTypeView_CollectionChanged;
            // Selected index is 0 here, so the view model's type becomes the first entry's name.
            if (this.DataContext is MainWindowViewModel)
            {
                ((this.DataContext) as MainWindowViewModel).SelectedProjectType = ((this.DataContext) as MainWindowViewModel).ProjectTypeList[ProjectTypeListView.SelectedIndex].ProjectTypeName;
            }
        }

        private void Control_LayoutUpdated(object sender, EventArgs e)
        {
            // The container is null while the item at SelectedIndex has no generated ListViewItem;
            // once it exists, its IsSelected is set so the visual state matches SelectedIndex.
            if (control != null && control.SelectedIndex != -1
                && control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) != null
                && !((control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) as ListViewItem).IsSelected))
            {
                ((control.ItemContainerGenerator.ContainerFromIndex(control.SelectedIndex) as ListViewItem).IsSelected) = true;
            }
        }

        private void ProjectTypeView_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Stops at the first name equal to selectedProject. Before a match, an empty selection
            // becomes 0: with list [A,B,C], selectedProject C and index -1, A sets 0, B leaves it,
            // C sets 2.
            foreach (var item in ((this.DataContext) as MainWindowViewModel).ProjectTypeList)
            {
                if (((this.DataContext) as MainWindowViewModel).selectedProject != null && ((this.DataContext) as MainWindowViewModel).selectedProject.Equals(item.ProjectTypeName))
                {
                    control.SelectedIndex = ((this.DataContext) as MainWindowViewModel).ProjectTypeList.IndexOf(item);
                    break;
                }
                else if (control.SelectedIndex == -1)
                {
                    control.SelectedIndex = 0;
                }
            }
        }

        private void ProjectTypeListView_LayoutUpdated(object sender, EventArgs e)
        {
            // The view model's SelectedProjectIndex wins; the else branch runs only when both
            // indexes are equal and negative.
            if (control != null && this.DataContext is MainWindowViewModel && control.SelectedIndex != ((this.DataContext) as MainWindowViewModel).SelectedProjectIndex)
            {
                control.SelectedIndex = ((this.DataContext) as MainWindowViewModel).SelectedProjectIndex;
            }
            else if (control != null && control.SelectedIndex < 0 && this.DataContext is MainWindowViewModel && ((this.DataContext) as MainWindowViewModel).selectedProject!=null)
            {
                // Same search as in ProjectTypeView_CollectionChanged, by selectedProject name.
                foreach (var item in ((this.DataContext) as MainWindowViewModel).ProjectTypeList)
                {
                    if (((this.DataContext) as MainWindowViewModel).selectedProject != null && ((this.DataContext) as MainWindowViewModel).selectedProject.Equals(item.ProjectTypeName))
                    {
                        control.SelectedIndex = ((this.DataContext) as MainWindowViewModel).ProjectTypeList.IndexOf(item);
                        break;
                    }
                    else if (control.SelectedIndex == -1)
                    {
                        control.SelectedIndex = 0;
                    }
                }
            }
        }
    }
}
