namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Navigation;

    /// <summary>
    /// Interaction logic for AmbiguousNotificationMessage.xaml
    /// </summary>
    public partial class AmbiguousNotificationMessage : Window
    {
        #region Constructor

        /// <summary>
        /// Initializes the instance of AmbiguousNotificationMessage.
        /// </summary>
        public AmbiguousNotificationMessage()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Defines the method to remove the nuget package.
        /// </summary>
        /// <param name="selectedNugetPackageName"> Contains the object of selectedNugetPackage. </param>
        public void RemovePackage(string selectedNugetPackageName)
        {
            // Only builds the warning around the given package name and shows it; ShowDialog
            // blocks until the window goes away, and the caller decides what happens next.
            this.messageText.Text = "Using " + selectedNugetPackageName + " along with Syncfusion.Blazor throws ambiguous error in the project. We recommend you to remove the Syncfusion.Blazor and refer the individual NuGet package of the required Syncfusion Blazor components.";
            this.ShowDialog();
        }

        /// <summary>
        /// Invoked when OK button gets clicked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">RoutedEventArgs e.</param>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // OK leaves the static IsProceed untouched; only Escape and the close button set it,
            // always to false, so nothing in this class sets it back to true.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Invoked when when escape key gets clicked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">RoutedEventArgs e.</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape counts as cancel: IsProceed goes false before the window is hidden.
                IsProceed = false;
                this.Hide();
            }
        }

        /// <summary>
        /// Invoked when mouse uses a select in screen.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">MouseButtonEventArgs e.</param>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // WindowStyle is None, so there is no title bar to drag by; DragMove throws unless the
            // left button is down, hence the check.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Invoked when close button gets clicked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">RoutedEventArgs e.</param>
        private void Closebutton_Click(object sender, RoutedEventArgs e)
        {
            IsProceed = false;
            this.Hide();
        }

        /// <summary>
        /// KB link to use individual nuget package.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">RequestNavigateEventArgs e.</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link through the shell in the default browser; marking the event handled
            // stops WPF from also trying to navigate this window.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Contains the property IsProceed.
        /// </summary>
        public static bool IsProceed = true;

        /// <summary>
        /// Contains the property isNuGetMessageBox.
        /// </summary>
        public static bool isNuGetMessageBox = false;
        #endregion
    }
}
