/*
 * Shows only the feature panel that matches the selected control when the control loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// Interaction logic for FeatureSelectionWindow.xaml
    /// </summary>
    public partial class FeatureSelectionWindow : UserControl
    {

        /// <summary>
        /// Constructor for the FeatureSelectionWindow class
        /// </summary>
        public FeatureSelectionWindow()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Loaded event to update the content control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // All five panels are collapsed first, so at most one is visible afterwards; a control
            // name that matches no case leaves all of them hidden.
            this.ChartView.Visibility = Visibility.Collapsed;
            this.GridView.Visibility = Visibility.Collapsed;
            this.SchedulerView.Visibility = Visibility.Collapsed;
            this.TreeGridView.Visibility = Visibility.Collapsed;
            this.DiagramView.Visibility = Visibility.Collapsed;
            // Exact string comparison, so the names must match including case and spaces, as in
            // "Tree Grid".
            switch (SyncfusionViewModel.SelectedControlItem)
            {
                case "DataGrid":
                    this.GridView.Visibility = Visibility.Visible;
                    break;
                case "Charts":
                    this.ChartView.Visibility = Visibility.Visible;
                    break;
                case "Scheduler":
                    this.SchedulerView.Visibility = Visibility.Visible;
                    break;
                case "Tree Grid":
                    this.TreeGridView.Visibility = Visibility.Visible;
                    break;
                case "Diagram":
                    this.DiagramView.Visibility = Visibility.Visible;
                    break;
            }
        }
    }
}
