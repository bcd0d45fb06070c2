using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MissingMVCPackages.xaml
    /// </summary>
    public partial class MissingMVCPackages : Window
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingMVCPackages"/> class.
        /// </summary>
        public MissingMVCPackages()
        {
            // The named controls from the XAML exist only after InitializeComponent, so focusing
            // btnOk must come after it.
            this.InitializeComponent();
            this.btnOk.Focus();
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingMVCPackages"/> class.
        /// </summary>
        /// <param name="removedlist">currently not installed package list.</param>
        /// <param name="messageType">message content type.</param>
        public MissingMVCPackages(List<String> removedlist, int messageType)
        {
            const string message = "The project may be not compile properly because the following packages are not installed, due to internet connectivity problem.";

            this.InitializeComponent();
            this.btnOk.Focus();
            // OrderBy sorts the names alphabetically and throws on a null list. An empty list
            // shows an empty box. The sort runs when the ListBox enumerates it.
            this.MissedPackagesList.ItemsSource = removedlist.OrderBy(h => h);
            // The main window is the owner, so the dialog stays above it.
            this.Owner = Application.Current.MainWindow;
            this.headerText.Content = ("Missing NuGet Packages");
            this.messageText.Text = message;
            // ShowDialog blocks, so this constructor returns only after the user closes the
            // dialog. The messageType argument does not change the text here.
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
            // DragMove needs the left button held down, so other buttons are ignored.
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
            this.Close();
           
        }

        /// <summary>
        /// window key press event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">key event.</param>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        #endregion
    }


}
