using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.VisualStudio.PlatformUI;
using System.Diagnostics;
using BlazorTemplateStudioBase;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for LicenseMessageBox.xaml
    /// </summary>
    public partial class LicenseMessageBox : Window
    {
        /// <summary>
        /// Only Escape and the close button write this, and both write false, so after the dialog
        /// ends it is always false.
        /// </summary>
        public bool IsProceed;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseMessageBox" /> class.
        /// </summary>
        public LicenseMessageBox()
        {
            // Creates the window without showing it, for callers that show it themselves.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseMessageBox" /> class.
        /// </summary>
        /// <param name="messageType">Missing message type.</param>
        public LicenseMessageBox(MissingMessageType messageType)
        {
            // The messageType argument is not used; this constructor sets focus and the owner and
            // then shows the window modally, so it returns only after the user dismisses it.
            this.InitializeComponent();
            //Missing dependency need to display this window.
            this.btnYes.Focus();
            // Must be set before ShowDialog for CenterOwner to place the window over the main
            // window.
            this.Owner = Application.Current.MainWindow;
            this.ShowDialog();
        }

        /// <summary>
        /// Yes button event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// No button event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Windows KeyDown event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">KeyEventArgs</param>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                IsProceed = false;
                this.Hide();
            }
        }

        /// <summary>
        /// Window drag event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e"> MouseButtonEventArgs</param>
        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The check is required because DragMove throws when the left button is not pressed.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Close button event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Closebutton_Click(object sender, RoutedEventArgs e)
        {
            this.IsProceed = false;
            this.Hide();
        }

        /// <summary>
        /// Hyperlink required site link.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RequestNavigateEventArgs</param>
        private void Hyper_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Both hyperlinks share this handler; the URI comes from the NavigateUri attribute in
            // the XAML, and Process.Start opens it in the default browser.
            Process.Start(e.Uri.ToString());
        }
    }
}
