/*
 * Shows a modal yes/no prompt whose header and message are picked from a MessageType, then records
 * how the user answered. The MessageType constructor fills the text, sets the owner and calls
 * ShowDialog, which blocks until the window goes away. The button and key handlers then write
 * selectedButton, IsProceed and DialogResult, and the caller reads these after construction
 * returns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.VisualStudio.PlatformUI;
using BlazorTemplateStudioBase;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        /// <summary>
        /// Set to Yes or No by the Yes button, the No button and the Escape key. The close button
        /// leaves it unchanged.
        /// </summary>
        internal BlazorTemplateStudioBase.MessageBoxButtonType selectedButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMessageBox" /> class.
        /// </summary>
        public CustomMessageBox()
        {
            // Builds the controls only. No text is set and the dialog is not shown, so the caller
            // must do both.
            InitializeComponent();
        }

        /// <summary>
        /// True after Yes or No and false after Escape or the close button. This lets a caller tell
        /// a real answer from a dismissal.
        /// </summary>
        public bool IsProceed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMessageBox" /> class.
        /// </summary>
        /// <param name="messageType">Message type.</param>
        public CustomMessageBox(MessageType messageType)
        {
            var backupMessage = "Do you want to back up the project before conversion?";
            var removeResourceMessage = "Do you want to remove the Syncfusion local resources (CSS and Scripts) permanently since you have chosen the CDN option?";
            var removeSyncfusionResourceMessage = "Do you want to remove the Syncfusion local resources (CSS and Scripts) permanently since you have chosen the CDN or NPM option?";
            var uninstallSyncfusionNpm = "Do you want to uninstall or remove the Syncfusion NPM package permanently since you have chosen the CDN or InstalledLocation option?";
            var removeSyncfusionResourcesAndUninstallSyncfusionNpm = "Do you want to remove the Syncfusion local resources (CSS and Scripts) and uninstall the Syncfusion NPM package permanently since you have chosen the CDN option?";
            var syncfusionNPMPackageEntry = "The Syncfusion NPM package cannot be installed, because there is no internet connection. To add or update a Syncfusion NPM package entry in the package.json file, connect to the internet, the packages will be restored automatically.";

            // Must run before btnYes, messageText and headerText are used, since it creates them
            // from the XAML.
            InitializeComponent();
            this.btnYes.Focus();
            // Checks the message types in order. Any type not matched falls through to the NPM
            // package entry text; for example, MessageType.Backup yields the backup question.
            this.messageText.Text = messageType == MessageType.RemoveLocalResources_ASPNETCore ? removeSyncfusionResourceMessage : messageType == MessageType.UninstallSyncfusionBower
                ? uninstallSyncfusionNpm : messageType == MessageType.RemoveLocalResources ? removeResourceMessage : messageType == MessageType.Backup ? backupMessage : messageType == MessageType.LocalResource_SyncfusionBower ? removeSyncfusionResourcesAndUninstallSyncfusionNpm : syncfusionNPMPackageEntry;

            this.Owner = Application.Current.MainWindow;
            // Uses the same order as the message chain. Three different types share the "Remove
            // Syncfusion Resources" header.
            this.headerText.Content = messageType == MessageType.RemoveLocalResources_ASPNETCore ? "Remove Syncfusion Resources" : messageType == MessageType.UninstallSyncfusionBower
                ? "Uninstall Syncfusion NPM" : messageType == MessageType.RemoveLocalResources ? "Remove Syncfusion Resources" : messageType == MessageType.Backup ? "Project Backup" : messageType == MessageType.LocalResource_SyncfusionBower ? "Remove Syncfusion Resources" : "Syncfusion NPM Package Entry";

            // Blocks the constructor until the window closes, so the result fields are ready when
            // `new` returns.
            this.ShowDialog();
        }

        /// <summary>
        /// Yes button event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Yes and No both set IsProceed to true. They differ only in selectedButton and
            // DialogResult.
            this.selectedButton = MessageBoxButtonType.Yes;
            this.IsProceed = true;
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// No button event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.selectedButton = BlazorTemplateStudioBase.MessageBoxButtonType.No;
            this.IsProceed = true;
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Windows KeyDown event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">KeyEventArgs</param>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape counts as No for selectedButton but marks the prompt as not answered.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                IsProceed = false;
                selectedButton = MessageBoxButtonType.No;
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
            // DragMove throws unless the left button is down, so the check guards it.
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
            // Unlike Escape, this leaves selectedButton unchanged.
            this.IsProceed = false;
            this.Hide();
        }
    }
}
