/*
 * Opens the project wizard window, either for a new project or for converting an existing one, by
 * writing shared static settings on TargetProjectConfigurations, WebProjectWizardBase and
 * ProjectConfigurator. Each constructor sets the conversion flag first, then builds the XAML UI,
 * then assigns a new MainWindowViewModel as DataContext, so the view model is created only after
 * those settings are in place. Pressing Escape closes the window.
 */
using NuGet;
using System.Net.Http;
using System.Windows;
using EnvDTE;
using EnvDTE90;
using VSLangProj;
using VSLangProj2;
using Window = System.Windows.Window;
using Microsoft.VisualStudio.Shell.Interop;
using Newtonsoft.Json.Linq;
namespace WebProjectTemplate
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Syncfusion.Windows.Tools.Controls.ChromelessWindow
    {
        public MainWindow()
        {
            // The flag is static and outlives any window, so it is set explicitly here rather than
            // relying on its previous value.
            TargetProjectConfigurations.IsConversionProject = false;
            InitializeComponent();
            DataContext = new MainWindowViewModel();
        }

        /// <summary>
        /// Used when converting an existing project. Any platform other than ASPNETCORE maps to
        /// MVC.
        /// </summary>
        public MainWindow(Project project, WebProjectWizardBase.PlatFormName platformName, bool CDNExit)
        {
            TargetProjectConfigurations.IsConversionProject = true;
            WebProjectWizardBase.ProjectConfig.dte = (EnvDTE80.DTE2)project.DTE;
            ProjectConfigurator.targetPlatform = platformName == WebProjectWizardBase.PlatFormName.ASPNETCORE ?
                             TargetPlatform.ASPNETCORE : TargetPlatform.MVC;
            TargetProjectConfigurations.AssembliesFromGac = "Added From GAC";
            TargetProjectConfigurations.AssetsFrom = "NPM";
            // CDNLink first takes the caller's flag, but the MVC branch below overwrites it with
            // false, so for MVC the CDNExit argument has no effect.
            TargetProjectConfigurations.CDNLink = CDNExit;
            if (platformName == WebProjectWizardBase.PlatFormName.MVC)
            {
                TargetProjectConfigurations.CDNLink = false;
                TargetProjectConfigurations.IsNPM = false;
                TargetProjectConfigurations.SelectedProject = "Syncfusion Web App (Model-View-Controller)";
            }
            InitializeComponent();
            // Assigned before the view model is constructed, so the project is already available
            // when MainWindowViewModel is created.
            TargetProjectConfigurations.Project = project;
            DataContext = new MainWindowViewModel();
        }

        private void SyncfusionMVCWeb_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Compares the key's name as a string, so only the Escape key closes the window and
            // every other key is ignored.
            if (e.Key.ToString() == "Escape")
            {
                this.Close();
            }
        }
    }
}
