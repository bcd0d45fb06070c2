using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Interaction logic for MissingMVCPackages.xaml
    /// </summary>
    public partial class MissingMVCPackages : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MissingMVCPackages"/> class.
        /// </summary>
        public MissingMVCPackages()
        {
            InitializeComponent();
            this.btnOk.Focus();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingMVCPackages"/> class.
        /// </summary>
        /// <param name="removedlist">The removedlist.</param>
        public MissingMVCPackages(List<string> removedlist, int messageType)
        {
           // Shows the packages that failed to install, sorted, as a modal dialog owned by the
           // main window. The constructor blocks until the dialog closes, and messageType is not
           // used.
           string missingPackages="The project may be not compile properly because the following packages are not installed, due to internet connectivity problem.";

            this.InitializeComponent();
            this.btnOk.Focus();
           
            // The list is sorted case-sensitively by the default string comparer.
            this.MissedPackagesList.ItemsSource = removedlist.OrderBy(h => h);
            // The owner is needed for CenterOwner placement. Application.Current must exist, as it
            // does under WPF.
            this.Owner = Application.Current.MainWindow;
            this.headerText.Content = "Missing NuGet Packages";
            this.messageText.Text = missingPackages;
            // ShowDialog runs inside the constructor, so callers must not call Show or ShowDialog
            // again on the returned instance.
            this.ShowDialog();
        }

        /// <summary>
        /// Mains the window_ mouse down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the KeyDown event of the MainWindow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

    }
}
