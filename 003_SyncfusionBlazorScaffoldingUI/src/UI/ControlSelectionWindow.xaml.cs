namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ControlSelectionWindow.xaml
    /// </summary>
    public partial class ControlSelectionWindow : UserControl
    {
        #region Declaration
        /// <summary>
        /// Contains the property of isDoubleClickEvent.
        /// </summary>
        public static bool isDoubleClickEvent = false;

        /// <summary>
        /// Contains the object of viewModel.
        /// </summary>
        private SyncfusionViewModel _viewModel = new SyncfusionViewModel(null);
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="ControlSelectionWindow"/> class.
        /// </summary>
        public ControlSelectionWindow()
        {
            this.InitializeComponent();
            // Shows the first control before the list has loaded; ControlList must not be empty,
            // or ElementAt throws.
            Control control = this._viewModel.ControlList.ElementAt(0);
            this.Name.Text = control.Name;
            this.Description.Text = control.Description;
            SyncfusionViewModel.SelectedControlItem = this._viewModel.ControlList.ElementAt(0).ToString();
        }

        /// <summary>
        /// Intimatess selection changes in listView.
        /// </summary>
        /// <param name="sender">Contains object of sender.</param>
        /// <param name="e">Contains object of SelectionChangedEventArgs.</param>
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listView = sender as ListView;
            // A null or non-Control selection leaves the panel and SelectedControlItem as they
            // were.
            if (listView.SelectedValue is Control control)
            {
                this.Name.Text = control.Name;
                this.Description.Text = control.Description;
                // SelectedControlItem is static; ChartFeatureWindow checks it for "Chart".
                SyncfusionViewModel.SelectedControlItem = control.Name;
            }
        }

        /// <summary>
        /// Handles double click in listView.
        /// </summary>
        /// <param name="sender">Contains object of sender.</param>
        /// <param name="e">Contains object of MouseButtonEventArgs.</param>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only raises the static flag; nothing here clears it, so its reader must reset it.
            isDoubleClickEvent = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the first item of controlList.
        /// </summary>
        /// <param name="sender">Contains the object of sender.</param>
        /// <param name="e">Contains the object of RoutedEventArgs.</param>
        private void ControlSelectionListView_Loaded(object sender, RoutedEventArgs e)
        {
            // Selecting index 0 fires SelectionChanged, which replaces the constructor's
            // SelectedControlItem with the control's Name.
            this.ControlSelectionListView.SelectedIndex = 0;
        }
        #endregion
    }
}
