/*
 * Lets the user choose a product and its features, then inserts the generated markup at the caret
 * of the active editor document. The constructor shares the data context of ControlandFeature and
 * stores the project and output window service in static TargetProjectConfigurations, which the
 * insert step later reads. On Insert, the view model builds code for the selected tree item, the
 * text goes into the active document's selection, a message goes to an output pane and the window
 * closes. Ctrl+F moves focus to the search box.
 */
using EnvDTE;
using EnvDTE80;
using InsertBlazorCode.Views;
using Microsoft.VisualStudio.Shell.Interop;
using Syncfusion.VSExtension.Logger;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio;
using System.Windows.Input;
using System.Xml;
using ComboBox = System.Windows.Controls.ComboBox;
using Control = System.Windows.Controls.Control;
using log4net;
using Path = System.IO.Path;
namespace InsertBlazorCode
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ChromelessWindow
    {
        private System.Windows.Controls.ListView control;
        private XmlDocument docXml = new XmlDocument();
        public static ListBox controlList;
        public static System.Windows.Controls.ListView featureSelectionView;
        public MainWindow(Project _project)
        {

            InitializeComponent();
            // Sharing this data context is what lets button_Insert_Click cast DataContext to
            // ViewModel; with any other type the cast gives null.
            this.DataContext = ControlandFeature.DataContext;
            // These fields are static, so the project of the most recently constructed window is
            // the one the insert step uses.
            TargetProjectConfigurations.Project = _project;
            TargetProjectConfigurations.outputWindow = Package.GetGlobalService(typeof(SVsOutputWindow)) as IVsOutputWindow;

        }
        public static string outputPaneContent = string.Empty;
        private void MainWindow_Close()
        {
            foreach (var item in Application.Current.Windows)
            {
                // Every item in Application.Current.Windows is a Window, so the cast holds; break
                // stops after the first window with this name.
                if (((System.Windows.Window)item).Name == "SyncfusionCodeInsert")
                {
                    ((System.Windows.Window)item).Close();
                    break;
                }
            }
        }
        /// <summary>
        /// Output Syncfusion Logs in a visual studio output
        /// </summary>
        /// <param name="guidPane">Output Window Guid</param>
        /// <param name="text">Output String</param>
        public void OutputString(Guid guidPane, string text)
        {
            IVsOutputWindow outWindow = Package.GetGlobalService(typeof(SVsOutputWindow)) as IVsOutputWindow;
            IVsOutputWindowPane windowPane = null;
            // For the General pane guid, a visible pane named "Syncfusion extension integrator"
            // that is not cleared with the solution is created first, so GetPane below finds it;
            // for other guids the pane must already exist, or ThrowOnFailure throws.
            if (guidPane == VSConstants.OutputWindowPaneGuid.GeneralPane_guid)
            {
                ErrorHandler.ThrowOnFailure(outWindow.CreatePane(ref guidPane, "Syncfusion extension integrator", 1, 0));
            }
            ErrorHandler.ThrowOnFailure(outWindow.GetPane(ref guidPane, out windowPane));
            if (windowPane != null)
            {
                windowPane.Activate();
                windowPane.OutputString(text);
            }
        }
        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceDictionary res = new ResourceDictionary();
            // The pack URI names the BeldeLix assembly, so renaming that
            // assembly or moving WindowStyle.xaml breaks style loading.
            res.Source = new System.Uri("pack://application:,,,/BeldeLix;component/Resources/WindowStyle.xaml", UriKind.RelativeOrAbsolute);
            this.Style = null;
            // If the dictionary has no entry under this key, the as cast yields null and the
            // window is left without a style.
            this.Style = res["MetroChromelessWindowStyle"] as Style;
        }
        /// <summary>
        /// Inserts the selected product's markup, with its chosen features, at the caret of the active document.
        /// </summary>
        private void button_Insert_Click(object sender, RoutedEventArgs e)
        {
            ViewModel viewModel = DataContext as ViewModel;
            ObleMex.Product product = viewModel.TreeViewSelectedItem as ObleMex.Product;
            Document document = TargetProjectConfigurations.Project.DTE.ActiveDocument;
            ((TextSelection)document.Selection).Insert(viewModel.GetCode(product));
            // Passing the General pane guid sends this message to the custom pane that
            // OutputString creates.
            OutputString(VSConstants.OutputWindowPaneGuid.GeneralPane_guid, product.Name + " code inserted into " + document.Name + Environment.NewLine);
            Close();
        }
        private void SyncfusionCodeInsert_Closed(object sender, EventArgs e)
        {
            (((sender) as MainWindow).DataContext as ViewModel).SearchText = string.Empty;
            this.Close();
        }
        private void SyncfusionCodeInsert_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Check if Ctrl + F is pressed
            var keyData = e;
            // Checking key states, not e.Key, means the shortcut fires with either Ctrl key while
            // F is down.
            if ((keyData.KeyboardDevice.IsKeyDown(Key.F) && (keyData.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || keyData.KeyboardDevice.IsKeyDown(Key.RightCtrl))))
            {
                ControlandFeature.Searchbox.Focus();
            }
        }
        public static Grid featureDialog;
    }
}
