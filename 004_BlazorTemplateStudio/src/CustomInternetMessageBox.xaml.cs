using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.VisualStudio.PlatformUI;
using BlazorTemplateStudioBase;
using System.Diagnostics;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for CustomInternetMessageBox.xaml
    /// </summary>
    public partial class CustomInternetMessageBox : Window
    {
        /// <summary>
        /// Set to false on Escape and on the close button, and never set to true here, so a caller
        /// that reads it after the window is dismissed sees false whatever button was used.
        /// </summary>
        public bool IsProceed;

        /// <summary>
        /// This constructor only fills in the text and does not show the window; the caller must
        /// call Show or ShowDialog itself.
        /// </summary>
        public CustomInternetMessageBox(bool isConversion)
        {
            InitializeComponent();
            // The wording depends on the platform chosen in MigrationConfigurations; any platform
            // that is neither AngularApp nor React falls through to the Blazor message.
            if (isConversion) 
            {
                this.messageText.Text = MigrationConfigurations.platformName == PlatFormName.Angular ? "Syncfusion Angular conversion was not performed due to internet connection problems. Please check the internet connection and try again." : (MigrationConfigurations.platformName == PlatFormName.React) ? "Syncfusion React conversion was not performed due to internet connection problems. Please check the internet connection and try again." : "Syncfusion Blazor conversion was not performed due to internet connection problems. Please check the internet connection and try again.";
            }
            else
            {
                this.messageText.Text = MigrationConfigurations.platformName == PlatFormName.Angular ? "Syncfusion Angular migration was not performed due to internet connection problems.Please check the internet connection and try again." : (MigrationConfigurations.platformName == PlatFormName.React) ? "Syncfusion React migration was not performed due to internet connection problems. Please check the internet connection and try again." : "Syncfusion Blazor migration was not performed due to internet connection problems. Please check the internet connection and try again.";
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomInternetMessageBox" /> class.
        /// </summary>
        /// <param name="messageType">Missing message type.</param>
        public CustomInternetMessageBox(MissingMessageType messageType)
        {
            // The messageType argument is never read, so every message type shows the same window.
            InitializeComponent();
            //Missing dependency need to display this window.
            this.btnYes.Focus();
            // The owner must be set before ShowDialog so that CenterOwner in the XAML centres the
            // window over the main window.
            this.Owner = Application.Current.MainWindow;
            // The constructor blocks here until the window is dismissed, so the caller's next
            // statement runs only after the user responds.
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
        /// Windows KeyDown event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">KeyEventArgs</param>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape hides the window instead of closing it; a window opened with ShowDialog still
            // ends its modal loop, and the instance can be shown again.
            if(e.Key == System.Windows.Input.Key.Escape)
            {
                this.IsProceed = false;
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
            // DragMove throws unless the left button is down, so the check must come first; with
            // WindowStyle None this is the only way to move the window.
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
            // Process.Start on a URL string opens it in the default browser under .NET Framework.
            Process.Start(e.Uri.ToString());
        }
    }
}
