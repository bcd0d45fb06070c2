using BlazorTemplateStudioBase;
using System.Windows;
using System.Windows.Input;

namespace BlazorTemplateStudio
{
    #region Using View | Zoom level- 0
    /// <summary>
    /// This is the Description about the class FeatureView.
    /// </summary>
    public partial class FeatureView : Window
    {
        #region Private Variables 
        /// <summary>
        /// This is a new view model instance, separate from any the caller holds. Changes made here
        /// reach only this instance's UserInterface.
        /// </summary>
        private MainWindowViewModel viewModel = new MainWindowViewModel();
        public bool IsProceed;
        #endregion Private Variables 
        #region Constructor
        /// <summary>
        /// This is the constructor to initialize the class object.
        /// </summary>
        public FeatureView()
        {
            InitializeComponent();
        }
        #endregion Constructor
        #region Events
        /// <summary>
        /// This method describes the btnOk_Click that applies the selected features to the matching product.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a Product; otherwise the Name access throws
            // NullReferenceException.
            Product _Feature = this.DataContext as Product;
            foreach (var product in viewModel.UserInterface)
            {
                if (_Feature.Name == product.Name)
                {
                    foreach (var fea in product.Feature)
                    {
                        // A feature stays checked only if the first dialog entry is the matching
                        // checked one. Any entry that is not a checked match clears it, so a later
                        // match cannot set it again.
                        foreach (var _fea in _Feature.Feature)
                        {
                            if (fea.Text == _fea.Text)
                            {
                                if (_fea.IsChecked == true)
                                {
                                    fea.IsChecked = _fea.IsChecked;
                                    break;
                                }
                            }
                            fea.IsChecked = false;
                        }
                    }
                    foreach (var feature in product.ComboFeatures)
                    {
                        foreach (var _fea in _Feature.ComboFeatures)
                        {
                            // Only the first combo feature with a matching Text is copied.
                            if (feature.Text == _fea.Text)
                            {
                                feature.SelectedItem = _fea.SelectedItem;
                                break;
                            }
                        }
                    }
                }
            }
            // IsProceed is set after Close(), so handlers that run during closing still see the
            // previous value.
            Close();
            IsProceed = true;
        }

        /// <summary>
        ///  This method describes the MissedAsssembly_MouseDown that drag the popup window.
        /// </summary>
        private void MissedAsssembly_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button starts a drag, because DragMove throws if the left button is
            // not pressed.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        /// <summary>
        /// This method describes the MissedAsssembly_KeyDown that close the popup window.
        /// </summary>
        private void MissedAsssembly_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// This method describes the btnCancel_Click that close the popup window.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
            IsProceed = false;
        }
        #endregion
    }
    #endregion
}
