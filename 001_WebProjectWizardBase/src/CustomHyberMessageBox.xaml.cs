using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using Syncfusion.VSExtension.Logger;
using log4net;
using System.IO;
using System.Reflection;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Interaction logic for CustomHyberMessageBox.xaml
    /// </summary>
    public partial class CustomHyberMessageBox : Window
    {      
        /// <summary>
        /// Set by whichever button or key closes the window, then read by the caller. It keeps its
        /// default if the window is closed some other way.
        /// </summary>
        internal MessageBoxButtonType selectedButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomHyberMessageBox"/> class.
        /// </summary>
        public CustomHyberMessageBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handles the Click event of the btnYes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.selectedButton = MessageBoxButtonType.Yes;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.selectedButton = MessageBoxButtonType.OK;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.selectedButton = MessageBoxButtonType.No;
            this.Close();
        }

        /// <summary>
        /// Opens the package-restore help article in the default browser. A launch failure is
        /// logged and does not propagate.
        /// </summary>
        private void btnHyber_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.support.example/kb/8014/how-to-resolve-package-restore-failure-while-migrating-asp-net-core-application");
            }
            catch(Exception exception)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(CustomHyberMessageBox)), System.IO.Path.Combine(new Uri(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape is treated the same as No.
                this.selectedButton = MessageBoxButtonType.No;
                this.Close();
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
