using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MissedAssembliesDialog.xaml
    /// </summary>
    public partial class MissedAssembliesDialog : Window
    {
        /// <summary>
        /// Read by the caller once the constructor returns. It is true only after Yes. No and the X
        /// button set it to false, and Escape leaves it at its default of false.
        /// </summary>
        public bool IsProceed;

        /// <summary>
        /// Initializes a new instance of the <see cref="MissedAssembliesDialog"/> class.
        /// </summary>
        public MissedAssembliesDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MissedAssembliesDialog"/> class.
        /// </summary>
        /// <param name="missedlist">The missedlist.</param>
        public MissedAssembliesDialog(string location, List<string> missedlist, int messageType)
        {
            // The location text is inserted into the sentence as given, so "C:\Libs" reads "...
            // missing in your C:\Libs location."
            string AssemText = "The project may not compile properly because the following assemblies are missing in your " +
                                    location +
                                    " location. Do you want to continue?";

            string AssemConflictText = "Existing reference assemblies version may differ from the latest version or the location. To migrate the project to the latest version, click Yes.";

            string nugetPackText = "The project may not compile properly because the following NuGet Packages are missing in your " +
                                    location +
                                    " location. Do you want to continue?";

            string scriptText = "The project may not compile properly because the following script files are missing in your " +
                                    location +
                                    " location. Do you want to continue?";

            string nugetPackConflict = "Existing Syncfusion NuGet package version differs from the latest version. To migrate the project to the latest version, click Yes.";

            string bowerPackConflict = "The existing Syncfusion Bower packages version differs from the latest version. To migrate the Syncfusion Bower packages to the latest version, click Yes.";

            this.InitializeComponent();
            this.btnOk.Focus();
            // A sorted view of the list is bound, and the caller's list keeps its own order. A
            // null list throws here, before the window is shown.
            this.MissedAssembliesList.ItemsSource = missedlist.OrderBy(l => l);
            // The owner must be set before ShowDialog so that CenterOwner places the dialog over
            // the main window.
            this.Owner = System.Windows.Application.Current.MainWindow;
            // The messageType codes are 1 missing assemblies, 2 assembly conflict, 3 missing NuGet
            // packages, 4 NuGet conflict and 6 Bower conflict. Any other value, including 5, falls
            // through to missing script files. The header and the message must keep the same
            // mapping.
            this.headerText.Content = messageType == 1 ? "Missing Assemblies" : messageType == 3 ? "Missing NuGet Packages" : messageType == 2 ? "Assemblies conflict" : messageType == 6 ? "Bower Package Conflict" : messageType == 4 ? "NuGet Packages Conflict" : "Missing Script Files";
            this.messageText.Text = messageType == 1 ? AssemText : messageType == 3 ? nugetPackText : messageType == 2 ? AssemConflictText : messageType == 6 ? bowerPackConflict : messageType == 4 ? nugetPackConflict : scriptText;
            // The dialog is shown modally inside the constructor, so creating it blocks until it
            // closes and IsProceed is already final afterwards.
            this.ShowDialog();
        }

        /// <summary>
        /// This follows the same flow as the coded constructor, but the caller supplies the header
        /// and message text directly.
        /// </summary>
        public MissedAssembliesDialog(System.Collections.Generic.List<string> removedlist, string MessageText, string header)
        {
            this.InitializeComponent();
            this.btnOk.Focus();
            this.MissedAssembliesList.ItemsSource = removedlist.OrderBy(l => l);
            this.Owner = System.Windows.Application.Current.MainWindow;
            this.headerText.Content = header;
            this.messageText.Text = MessageText;
            this.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns to the caller only after this handler finishes, so the flag set
            // on the next line is in place before the caller reads it.
            this.Close();
            this.IsProceed = true;
        }

        /// <summary>
        /// Handles the MouseDown event of the MissedAsssembly control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void MissedAsssembly_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button starts a drag, because DragMove needs the left button held
            // down. With WindowStyle None, this is the only way to move the window.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the MissedAsssembly control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void MissedAsssembly_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape closes the dialog without touching IsProceed, so it has the same result as
            // No.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            this.IsProceed = false;
        }
    }
}
