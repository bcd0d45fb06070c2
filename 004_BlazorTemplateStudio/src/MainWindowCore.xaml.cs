/*
 * Hosts a borderless Syncfusion wizard window for the Blazor template studio. Construction resets
 * a shared project flag before building the XAML UI, loading swaps in a chromeless style from the
 * WizardFramework assembly, Escape closes the window and a left-button press drags it.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.VisualStudio.TemplateWizard;
using Syncfusion.Windows.Tools.Controls;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MainWindowCore.xaml
    /// </summary>
    public partial class MainWindowCore : ChromelessWindow
    {
        /// <summary>
        /// Constructor for MainWindowCore class
        /// </summary>
        public MainWindowCore()
        {
            // Resets the static flag on every construction, so a value set elsewhere does not
            // carry over into this window.
            TargetProjectConfigurations.IsConversionProject = false;
            InitializeComponent();
        }

        /// <summary>
        /// To close the inner dialog when press ESC key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyncfusionCoreWeb_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key's name, which matches only Key.Escape.
            if (e.Key.ToString() == "Escape")
                this.Close();
        }

        private void SyncfusionCoreWeb_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceDictionary rd = new ResourceDictionary();
            rd.Source = new System.Uri("pack://application:,,,/Syncfusion.BlazorTemplateStudio.WizardFramework;component/Resources/WindowStyle.xaml", System.UriKind.RelativeOrAbsolute);
            this.Style = null;
            // If the key is absent, the as cast yields null and the window keeps no style.
            this.Style = rd["MetroChromelessWindowStyle"] as Style;
        }

        private void SyncfusionCoreWeb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException unless the left button is down, and
                // the catch discards any such failure.
                if (e.ChangedButton == MouseButton.Left)
                    this.DragMove();
            }
            catch
            {
            }
        }
    }
}
