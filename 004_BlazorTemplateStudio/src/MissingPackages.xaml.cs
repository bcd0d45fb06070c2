using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MissingPackages.xaml
    /// </summary>
    public partial class MissingPackages : Window
    {
        /// <summary>
        /// Boolean isProceed.
        /// </summary>
        public bool IsProceed;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingPackages"/> class.
        /// </summary>
        public MissingPackages()
        {
            this.InitializeComponent();
            this.btnOk.Focus();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingPackages"/> class.
        /// </summary>
        /// <param name="removedlist">currently not installed package list.</param>
        /// <param name="messageType">message content type.</param>
        public MissingPackages(List<String> removedlist, int messageType)
        {
            // Both platforms use noScriptFiles. Only the package wording differs between MVC and
            // other targets.
            const string noPackagesWithCurrentVersion = "The project may not be compiled properly because the following packages are not available in .nuget location. or internet connectivity problem. Do you want to continue?";
            const string noPackagesWithVersion = "The project may be not compile properly because the following packages are not installed, due to internet connectivity problem. Do you want to continue?";
            const string noScriptFiles = "The project may not compile properly because the following script files are missing in your project location. Do you want to continue?";
            this.InitializeComponent();
            this.btnOk.Focus();
            // Names are shown alphabetically. A null list throws, and an empty list shows an empty
            // box.
            this.MissedPackagesList.ItemsSource = removedlist.OrderBy(h => h);
            this.Owner = Application.Current.MainWindow;
            // Only messageType 2 gets the script header. Every other value, including 1, gets the
            // NuGet header.
            this.headerText.Content = (messageType == 2 ? ("Missing Script Files") : ("Missing NuGet Packages"));
            // messageType 1 selects the package text. Any other value selects the script text. For
            // example, 2 on MVC gives "Missing Script Files" with noScriptFiles.
            if (ProjectConfigurator.targetPlatform.Equals(TargetPlatform.MVC))
            {
                this.messageText.Text = (messageType == 1 ? noPackagesWithVersion : noScriptFiles);
            }
            else
            {
                this.messageText.Text = (messageType == 1 ? noPackagesWithCurrentVersion : noScriptFiles);
            }
            // This constructor blocks until the dialog closes, and callers read IsProceed
            // afterwards.
            this.ShowDialog();
        }
        #endregion

        #region Events

        /// <summary>
        /// Window method to drag customized window
        /// </summary>
        /// <param name="sender"> MainWindow_MouseDown Sender</param>
        /// <param name="e"> MainWindow_MouseDown Event</param>
        private void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
        /// <summary>
        /// window OK click event.
        /// </summary>
        /// <param name="sender">Button click sender</param>
        /// <param name="e">Button click event.</param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Close ends the modal loop only after this handler returns, so IsProceed is still set
            // before the caller reads it.
            this.Close();
            this.IsProceed = true;
        }

        /// <summary>
        /// window key press event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">key event.</param>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape leaves IsProceed at its default false, which the caller treats the same as
            // Cancel.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Window cancel click method
        /// </summary>
        /// <param name="sender"> Button cancel Sender</param>
        /// <param name="e"> Button cancel Event</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            this.IsProceed = false;
        }
        #endregion
    }
}
