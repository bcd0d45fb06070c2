using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WebProjectWizardBase;

namespace WebProjectTemplate.View
{
    /// <summary>
    /// Interaction logic for MigrationCustomMessageBox.xaml
    /// </summary>
    public partial class MigrationCustomMessageBox : Window
    {
        /// <summary>
        /// The value starts as YesNo, which is the same value Yes sets. A dialog closed without any
        /// button click can't be told apart from Yes through this field, so read DialogResult or
        /// IsProceed instead.
        /// </summary>
        internal MessageBoxButtonType selectedButton = MessageBoxButtonType.YesNo;

        /// <summary>
        /// Checking the respone to proceed in TargetProject window
        /// </summary>
        public bool IsProceed = false;

        public MigrationCustomMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the button click event
        /// </summary>
        /// <param name="sender">Holds the sender</param>
        /// <param name="e">Holds the e</param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.YesNo;
            IsProceed = true;
            // Setting DialogResult on a window shown with ShowDialog already closes it, and the
            // Close call that follows ends it the same way. Setting DialogResult throws if the
            // window was opened with Show.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Handles the  button click event
        /// </summary>
        /// <param name="sender">Holds the sender</param>
        /// <param name="e">Holds the e</param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.No;
            // IsProceed is true for both Yes and No, so it means a button was chosen, not that the
            // user agreed. Check DialogResult for the actual answer.
            IsProceed = true;
            this.DialogResult = false;
            this.Close();
        }

        /// Handles Window keydown event when the Escape key is pressed then close the window
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape and the X button only hide the window and leave DialogResult unset. A
                // modal ShowDialog still returns, with null. The instance stays alive and could be
                // shown again.
                IsProceed = false;
                Hide();
            }
        }

        /// <summary>
        /// Handles Window mouse down event
        /// </summary>
        /// <param name="sender">Holds the sender</param>
        /// <param name="e">Holds the e</param>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Handles the mouse down event for the window
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Handles the close mouse down event for the window
        /// </summary>
        /// <param name="sender">Holds the sender</param>
        /// <param name="e">Holds the e</param>
        private void Closebutton_Click(object sender, RoutedEventArgs e)
        {
            IsProceed = false;
            this.Hide();
        }
    }
}
