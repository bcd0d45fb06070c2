/*
 * Code-behind for a borderless dialog where the user reviews a product's feature and combo
 * selections. OK copies those choices into the matching product of the dialog's view model and
 * sets IsProceed, while Cancel or Escape close it with IsProceed false. Dragging with the left
 * mouse button moves the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace InsertBlazorCode.Views
{
    /// <summary>
    /// Interaction logic for ViewDetails.xaml
    /// </summary>
    public partial class ViewDetails : System.Windows.Window
    {
        /// <summary>
        /// Stays false unless OK runs; Close does not end the handler, so setting it after Close
        /// still takes effect.
        /// </summary>
        public bool IsProceed = false;
        ViewModel viewModel = new ViewModel();
        public ViewDetails()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var Product = (sender as ObleMex.Product);

            // Only products whose Name matches are updated.
            foreach (ObleMex.Product item in viewModel.UserInterface)
            {
                if (Product.Name == item.Name)
                {
                    // A feature ends checked only if a same-text feature in the selection is
                    // checked, which breaks out before the reset; otherwise every pass clears it.
                    foreach (ObleMex.Feature reference in item.Feature)
                    {
                        foreach (ObleMex.Feature ichanged in Product.Feature)
                        {

                            if (reference.Text == ichanged.Text)
                            {
                                if (ichanged.IsChecked == true)
                                {
                                    reference.IsChecked = ichanged.IsChecked;
                                    if (ichanged.IsChecked == true)
                                        break;
                                }
                            }
                            reference.IsChecked = false;
                        }
                    }
                    foreach (ObleMex.ComboFeatures comboReference in item.ComboFeatures)
                    {
                        foreach (ObleMex.ComboFeatures comboIChange in Product.ComboFeatures)
                        {

                            // Combo selections are copied by matching Text, and the first match
                            // wins.
                            if (comboReference.Text == comboIChange.Text)
                            {
                                comboReference.SelectedItem = comboIChange.SelectedItem;
                                break;
                            }
                        }
                    }
                }
            }
            Close();
            IsProceed = true;
        }
        private void MissedAsssembly_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
        private void MissedAsssembly_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            IsProceed = false;
        }
    }
}
