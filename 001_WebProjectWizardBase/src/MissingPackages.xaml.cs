/*
 * Lists the NuGet packages or script files a generated project lacks and asks whether to continue.
 * The second constructor does all the work: it fills the sorted list, picks the title and message
 * text from messageType and targetPlatform, then blocks in ShowDialog. When it returns, the caller
 * reads IsProceed. OK sets IsProceed to true, while Cancel and Escape leave it false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Interaction logic for MissingPackages.xaml
    /// </summary>
    ///
    public partial class MissingPackages : Window
    {
        // property to stop operation.
        public bool IsProceed;

        // constructor.
        public MissingPackages()
        {
            this.InitializeComponent();
            btnOk.Focus();
        }

        /// <summary>
        /// removedlist and targetPlatform must not be null. The list is displayed through OrderBy,
        /// so the caller's list keeps its own order.
        /// </summary>
        public MissingPackages(List<string> removedlist, int messageType, string targetPlatform)
        {
            string messageHeader = "The project may not be compiled properly because the following packages are not available in .nuget location. or internet connectivity problem. Do you want to continue?";
            string MessageHeaderOffline = "The project may be not compile properly because the following packages are not installed, due to internet connectivity problem. Do you want to continue?";
            string messageHeaderOfScript = "The project may not compile properly because the following script files are missing in your project location. Do you want to continue?";


            this.InitializeComponent();
            btnOk.Focus();
            MissedPackagesList.ItemsSource = removedlist.OrderBy(h => h);
            this.Owner = Application.Current.MainWindow;
            // messageType uses the numbering of MissingMessageType: 2 (MissingScript) gives the
            // script title, and any other value gives the NuGet title.
            headerText.Content = (messageType == 2) ? "Missing Script Files" : "Missing NuGet Packages";
            // This is a case-sensitive match against "MVC". For example, messageType 1 with "MVC"
            // shows the offline text, and with "ASPNET" it shows the .nuget location text. Types 3
            // and 4 fall through to the script text.
            if (targetPlatform.Equals(PlatFormName.MVC.ToString()))
            {
                messageText.Text = ((messageType == 1) ? MessageHeaderOffline : messageHeaderOfScript);
            }
            else
            {
                messageText.Text = ((messageType == 1) ? messageHeader : messageHeaderOfScript);
            }
            this.ShowDialog();
        }

        /// <summary>
        /// drag the window using mouse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        /// <summary>
        /// yes action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
            // The handler finishes before ShowDialog returns, so the value is set by the time the
            // constructor's caller reads it.
            IsProceed = true;

        }

        /// <summary>
        /// close the window on escape button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {

                // Escape closes the window without touching IsProceed, so it stays false.
                this.Close();

            }
        }

        /// <summary>
        /// no action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            IsProceed = false;
        }


    }

}
