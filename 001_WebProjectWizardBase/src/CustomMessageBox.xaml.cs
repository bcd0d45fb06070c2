/*
 * Shows a message dialog that records the user's choice in selectedButton and then closes. The
 * caller reads that field once the window has closed. The window can be dragged with the left
 * mouse button, and a hyperlink in it opens its target outside the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        /// <summary>
        /// Keeps Yes, the enum's zero value, if the window closes any way other than the three
        /// buttons or Escape.
        /// </summary>
        internal MessageBoxButtonType selectedButton;

        //constructor.
        public CustomMessageBox()
        {
            this.InitializeComponent();
        }

        //yes
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.Yes;
            this.Close();
        }

        //ok
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.OK;
            this.Close();
        }

        //No
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.No;
            this.Close();
        }

        //If press esc button, then no action.
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is treated as No, so dismissing the dialog reads as a refusal.
            if (e.Key == Key.Escape)
            {
                selectedButton = MessageBoxButtonType.No;
                this.Close();
            }
        }

        //drag inside mouse.
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is held down, hence the check.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {

            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled keeps the window from navigating itself, so the link opens
            // only through Process.Start.
            e.Handled = true;
        }


    }
}
