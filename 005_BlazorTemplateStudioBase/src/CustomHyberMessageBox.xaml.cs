/*
 * Shows a prompt window whose Yes, No and OK handlers each store their choice in selectedButton
 * and close the window, so a caller holding the instance can read the choice after it closes.
 * Escape counts as No. Pressing the left mouse button anywhere on the window drags it. The extra
 * link button opens a help page and leaves the prompt open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Interaction logic for CustomHyberMessageBox.xaml
    /// </summary>
    public partial class CustomHyberMessageBox : Window
    {
        /// <summary>
        /// Starts as Yes, the enum's zero value, and keeps that value if the window closes without
        /// any of these handlers running.
        /// </summary>
        internal MessageBoxButtonType selectedButton;

        public CustomHyberMessageBox()
        {
            InitializeComponent();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.Yes;
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.OK;
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            selectedButton = MessageBoxButtonType.No;
            this.Close();
        }

        private void btnHyber_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the page through the shell's default handler for web addresses; the dialog
                // itself stays open.
                System.Diagnostics.Process.Start("https://support.example/kb/8014/how-to-resolve-package-restore-failure-while-migrating-asp-net-core-application");
            }
            catch(Exception ex)
            {
                // On failure, logs through log4net using Log4net.config from the executing
                // assembly's folder, which is found by turning its CodeBase URI into a local path.
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(CustomHyberMessageBox)), System.IO.Path.Combine(new Uri(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config"), ProjectConfig.projectName);
            }
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape gives the same result as pressing No.
                selectedButton = MessageBoxButtonType.No;
                this.Close();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is held down, which is why this check comes
            // first.
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }
    }
}
