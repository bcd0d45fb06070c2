using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
namespace BlazorTemplateStudio.View
{
    /// <summary>
    /// This class handles the events and functionalities of the migration confirmation message box.
    /// </summary>
    public partial class MigrationCustomMessageBox : Window
    {
        /// <summary>
        /// Only changes when the Yes or No button is clicked. Escape and the close button leave it
        /// unchanged.
        /// </summary>
        internal BlazorTemplateStudioBase.MessageBoxButtonType selectedButton;
        /// <summary>
        /// True after Yes or No, false after Escape or the close button. Callers must check this
        /// field, not only the dialog result.
        /// </summary>
        public bool IsProceed;
        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationCustomMessageBox"/> class.
        /// </summary>
        public MigrationCustomMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Click event of the btnYes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.selectedButton = BlazorTemplateStudioBase.MessageBoxButtonType.Yes;
            IsProceed = true;
            // Setting DialogResult already closes a window shown with ShowDialog, so Close is an
            // extra step here. If the window was opened with Show, setting DialogResult throws.
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.selectedButton = BlazorTemplateStudioBase.MessageBoxButtonType.No;
            // No still counts as proceeding. Only DialogResult tells No apart from Yes.
            IsProceed = true;
            this.DialogResult = false;
            Close();
        }

        /// <summary>
        /// Windows the key down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                IsProceed = false;
                // Hiding leaves DialogResult unset and keeps the window alive, so ShowDialog
                // returns null.
                this.Hide();
            }
        }

        /// <summary>
        /// Windows the mouse down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so this check is required. It
            // also lets the borderless window be dragged.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Handles the Click event of the Closebutton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Closebutton_Click(object sender, RoutedEventArgs e)
        {
            IsProceed = false;
            // Hides the window the same way Escape does, so the instance can be reused.
            this.Hide();
        }
    }
}
