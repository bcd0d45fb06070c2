namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        #region Constructor

        /// <summary>
        /// Initializes the instance of CustomMessageBox.
        /// </summary>
        public CustomMessageBox()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Defines the method to prepare the window.
        /// </summary>
        /// <param name="controllerName"> Contains the controller name. </param>
        /// <param name="viewName"> Contains the view name. </param>
        public void PrepareWindow(string controllerName, string viewName)
        {
            // A null or empty viewName gives the single-file wording.
            if (string.IsNullOrEmpty(viewName))
            {
                this.messageText.Text = "A file with the name " + controllerName + " already exists in the project. Do you want to replace it?";
            }
            else
            {
                this.messageText.Text = "A file with the name " + controllerName + " and " + viewName + " already exists in the project. Do you want to replace it?";
            }

            // Blocks until the dialog ends; the static IsProceed then holds the answer.
            this.ShowDialog();
        }

        /// <summary>
        /// Invoked when yes button gets clicked.
        /// </summary>
        /// <param name="sender">sebder.</param>
        /// <param name="e">RoutedEventArgs e.</param>
        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            // IsProceed is set before closing, so it is in place when ShowDialog returns.
            IsProceed = true;
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Invoked when no button gets clicked.
        /// </summary>
        /// <param name="sender">sebder.</param>
        /// <param name="e">RoutedEventArgs e.</param>
        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            IsProceed = false;
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Invoked when escape key gets clicked.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">KeyEventArgs e.</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape counts as No: IsProceed goes false, and the window is hidden rather than
                // closed.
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
            // left button is down.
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
            // The close button also counts as No. Each button and Escape overwrite the previous
            // dialog's answer in the shared static.
            IsProceed = false;
            this.Hide();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Contains the property IsProceed.
        /// </summary>
        public static bool IsProceed = true;
        #endregion
    }
}
