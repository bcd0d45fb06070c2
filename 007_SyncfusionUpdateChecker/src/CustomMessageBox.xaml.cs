/*
 * A movable dialog whose public IsProceed flag records a dismissal. Escape and the close button
 * set the flag to false and only hide the window. The yes button closes the window and leaves the
 * flag unchanged.
 */
using Syncfusion.Windows.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syncfusion.Update.Checker
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        /// <summary>
        /// Defaults to false and nothing in this class sets it to true, so the caller reads it
        /// after the dialog is hidden or closed.
        /// </summary>
        public bool IsProceed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMessageBox"/> class.
        /// </summary>
        public CustomMessageBox()
        {
            InitializeComponent();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                IsProceed = false;
                this.Hide();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Closebutton_Click(object sender, RoutedEventArgs e)
        {
            this.IsProceed = false;
            this.Hide();
        }
    }
}
