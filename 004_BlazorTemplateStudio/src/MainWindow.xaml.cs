/*
 * Opens the chromeless configuration window in one of two modes: a plain new-project mode, or a
 * conversion mode for an existing Visual Studio project, whose settings are written into static
 * members of TargetProjectConfigurations and ProjectConfigurator. Because those members are
 * static, values set here outlive the window and are seen by every later instance. Pressing Escape
 * closes the window.
 */
using Syncfusion.Windows.Tools.Controls;
using BlazorTemplateStudioBase;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using EnvDTE;
using Microsoft.VisualStudio.PlatformUI;
using Microsoft.VisualStudio.Shell;
using System.Windows.Threading;
using Microsoft.VisualStudio.Shell.Interop;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ChromelessWindow
    {
        public MainWindow()
        {
            // Reset here because the flag is static, so a conversion window opened earlier would
            // otherwise leave it true.
            TargetProjectConfigurations.IsConversionProject = false;
            InitializeComponent();
        }

        public MainWindow(Project project,PlatFormName platformName,bool CDNExit)
        {
             TargetProjectConfigurations.IsConversionProject = true;
             // ASP.NET Core maps to ASPNETCORE; every other platform maps to MVC.
             ProjectConfigurator.targetPlatform = platformName==PlatFormName.ASPNETCORE?TargetPlatform.ASPNETCORE:TargetPlatform.MVC;
             TargetProjectConfigurations.AssembliesFromGac= "Added From GAC";
             TargetProjectConfigurations.AssetsFrom = "NPM";
             TargetProjectConfigurations.CDNLink = CDNExit;
             // For ASP.NET Core the CDNExit argument is overridden, and CDN and NPM are both turned
             // off.
             if (platformName==PlatFormName.ASPNETCORE)
             {
                 TargetProjectConfigurations.CDNLink = false;
                 TargetProjectConfigurations.IsNPM = false;
                 TargetProjectConfigurations.SelectedProject = "Syncfusion Web Application (Model-View-Controller)";
             }
            InitializeComponent();
            // Stored only after InitializeComponent returns, unlike the settings above.
            TargetProjectConfigurations.Project = project;
        }

        private void SyncfusionMVCWeb_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key's enum name as text, so only Escape closes the window and every
            // other key is ignored.
            if (e.Key.ToString() == "Escape")
            {
                Close();
            }
        }
    }
}
