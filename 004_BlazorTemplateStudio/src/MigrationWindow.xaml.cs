/*
 * Drives a Visual Studio dialog that either converts an existing project to use the EJ2 components
 * or migrates a project that already uses them to another build, for MVC, ASP.NET Core, website,
 * Blazor, Angular and React projects. The constructor sets up the window for the platform and
 * records the project through GetProjectData. The Convert handler, CommandBinding_Executed_1, can
 * back the project up and then hands off to MigrateProject, MigrateASPNETCoreProject,
 * ConvertAndMigrateBlazorProject or ConvertAndMigrateAngularAndReactProject. Each of these closes
 * the window, rewrites project files, layouts, package.json or Startup.cs with regular
 * expressions, and installs or removes NuGet and npm packages through the shared ProjectWizardBase
 * helper. State passes through instance fields such as the project, target path and selected
 * version, and through static settings on MigrationConfigurations, ProjectConfig,
 * ProjectConfigurator and this class, so GetProjectData must run before the handler.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using System.ComponentModel.Design;
using EnvDTE;
using Microsoft.Win32;
using NuGet.VisualStudio;
using Microsoft.VisualStudio.TemplateWizard;
using EnvDTE80;
using VSLangProj;
using System.Text.RegularExpressions;
using BlazorTemplateStudioBase;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Media.Effects;
using Microsoft.VisualStudio.Shell;
using System.Windows.Interop;
using System.Collections;
using System.Net.Http;
using Syncfusion.VSExtension.Logger;
using log4net;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Interaction logic for MigrationWindow.xaml
    /// </summary>
    /// 
    #region
    public partial class MigrationWindow : ChromelessWindow
    {
        /// <summary>
        /// Set by GetProjectData and read by every migration and conversion path. Its FullName is
        /// the project file, and most folder paths in this class are built from that file's
        /// directory.
        /// </summary>
        EnvDTE.Project _project;
        private string mvc2Version = string.Empty;
        private string mvc3Version = string.Empty;
        private string mvc4Version = string.Empty;
        /// <summary>
        /// Filled by MigrateProject for platforms other than MVC.
        /// MigrateSyncfusionAssembliesInViewes then writes it as the assembly version for ASP.NET
        /// and website entries.
        /// </summary>
        private string defaultVersion = string.Empty;
        /// <summary>
        /// Becomes "MVC4" or "MVC5" in MigrateProject once the System.Web.Mvc reference version is
        /// read. It is then passed on to GetNuGetName and the package installer.
        /// </summary>
        string mvcProjectVersion = string.Empty;
        string fileName;
        string assemblyFullName = string.Empty;
        string assemblyName = string.Empty;
        string assemblyLocation = string.Empty;
        string currentVersion = string.Empty;
        string mvcAssemblyVersion;
        bool isLicenseFilePresent;
        bool bisExist;
        Dictionary<string, string> presentedMigrateNugetPackage = new Dictionary<string, string>();
        private CommonValidations _commonValidations = new CommonValidations();
        /// <summary>
        /// Upper limit on the digit count of the second version part in the version patterns of
        /// MigrateSyncfusionAssembliesInViewes. It starts at "3" and is raised to "5" there when a
        /// matched entry contains "11.4". It then stays raised for later entries and files.
        /// </summary>
        private string _subversion = "3";
        public static readonly RoutedCommand ConvertCommand = new RoutedCommand("ConvertCommand", typeof(MigrationWindow));
        public static readonly RoutedCommand CancelCommand = new RoutedCommand("CancelCommand", typeof(MigrationWindow));
        public static readonly RoutedCommand HelpCommand = new RoutedCommand("HelpCommand", typeof(MigrationWindow));
        /// <summary>
        /// Static suffix for the backup folder. It starts at 1, so when a Backup folder already
        /// exists the copy goes to Backup1, and any earlier Backup1 is deleted first.
        /// </summary>
        private static int backIncr = 1;
        string version;
        string targetProjectFrameworkVersion = string.Empty;
        string projectFileContents = string.Empty;
        private List<string> _scriptFiles = new List<string>();
        private List<string> _webAPIFilesList = new List<string>();
        string NuGetEntry;
        private static MatchCollection synMatches;
        bool isMVC5Project = false;
        bool _isLicensedBuild = false;
        /// <summary>
        /// Static answer from the missing-packages prompt. The ASP.NET Core and Blazor paths set it
        /// to true before deciding whether a prompt is needed, so it is false only after a declined
        /// prompt.
        /// </summary>
        public static bool _isMissingPackagesProceed = true;
        private bool _isMissingAssembliesProceed = true;
        private bool _isMissingScriptsProceed = true;
        private List<string> _missingAssemblies;
        private List<string> _assembliesList;
        private Dictionary<string, string> assemblies;
        private string licenseLibraryPath = string.Empty;
        bool isLicensedVersion = true;
        private string assemblyVersion;
        private List<string> removableAssemblies = new List<string>();
        private int count;
        private int _count;
        private AssetsFrom assetsFrom;
        /// <summary>
        /// Static map of package name to version that ConvertAndMigrateBlazorProject builds for
        /// each converted project. Each project overwrites it, so it holds the last one.
        /// </summary>
        public static Dictionary<string, string> nugetdetail = new Dictionary<string, string>();
        private bool isAssemblyFound;
        /// <summary>
        /// Prefix for most status-bar messages, built in GetProjectData from the platform and
        /// project name, for example "Syncfusion: App, " for a non-Blazor project named App.
        /// </summary>
        private string VSStatusBarMessagePrefix = string.Empty;
        private bool showLicenseWindow;
        /// <summary>
        /// Set by MigrateProject from the version combo. MigrateSyncfusionAssembliesInViewes,
        /// ReplaceAssemblyName and removeExisistingCoreAssetEntries read it, so its value depends
        /// on MigrateProject having run first.
        /// </summary>
        private string selectedComboVersion = string.Empty;
        string configPath = string.Empty;
        string slnPath = string.Empty;
        string EditorWindow = string.Empty;
        private ProjectVSVersion _targetVisualStudio;
        private ObservableCollection<string> ActiveWindowsList;
        private EnvDTE80.DTE2 dte;
        /// <summary>
        /// Folder of the project, or of Web.config for a website, set at the start of
        /// CommandBinding_Executed_1. ThemeReplacement, GetViewPage, DeleteFolder and the Angular
        /// and React methods build paths from it.
        /// </summary>
        string targetProjectPath = string.Empty;
        private ProjectItem _prjctItem;
        private bool _addHinthPath;
        /// <summary>
        /// Button chosen in one of the local-resource prompts of CommandBinding_Executed_1.
        /// MigrateASPNETCoreProject uninstalls old npm packages or removes local theme files only
        /// when it is Yes.
        /// </summary>
        private MessageBoxButtonType resourceRemove;
        /// <summary>
        /// One message box reused by ShowMessageBox. After the backup question,
        /// CommandBinding_Executed_1 also reads its IsProceed to decide whether to continue at all.
        /// </summary>
        private BlazorTemplateStudio.View.MigrationCustomMessageBox messageBox = new View.MigrationCustomMessageBox();
        /// <summary>
        /// One static helper instance shared by all windows. It does the package, layout, license
        /// and reload work that the methods here coordinate.
        /// </summary>
        private static readonly ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        string _layoutPagePath = string.Empty;
        /// <summary>
        /// Static flag set by the constructor. True means converting a plain project into a
        /// component project; false means migrating an existing one to another build. Most paths
        /// below branch on it.
        /// </summary>
        public static bool isConversion = false;
        List<string> _overallScriptList = new List<string>();
        /// <summary>
        /// Maps a script file name to the install subfolder where GetScriptFiles found it when
        /// assets come from CDN. The first folder recorded for a name is kept.
        /// </summary>
        private Dictionary<string, string> _scriptDetails = new Dictionary<string, string>();
        /// <summary>
        /// Folder names read by GetIgnoreScriptsFolderList from the ASP.NET Core configuration XML.
        /// GetScriptFiles adds nothing while this list is empty, so that method must be called
        /// first.
        /// </summary>
        List<string> _ignoreScriptsFolderList = new List<string>();
        /// <summary>
        /// Starts true and is overwritten by the ASP.NET Core local-resource prompts.
        /// MigrateASPNETCoreProject runs only while it is true.
        /// </summary>
        bool proceed = true;
        /// <summary>
        /// Log4net.config beside the executing extension assembly. It is passed to every logger
        /// call in this class.
        /// </summary>
        public static string log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        #endregion

        /// <summary>
        /// Builds only the XAML content. No project is recorded, so the migration handlers need the
        /// other constructor or a later call to GetProjectData.
        /// </summary>
        public MigrationWindow()
        {
            InitializeComponent();
        }

        //==============================================================================================
        // GetProjectData
        //==============================================================================================
        /// <summary>
        ///     This function is used to get the selected project informations
        /// </summary>
        /// <param name="Project"></param>

        #region
        public MigrationWindow(Project Project, PlatFormName platformName, bool _isBlazorConversion)
        {
            // Each field is set back to its start value here, so every dialog built through this
            // constructor begins from the same state. Of the static fields, only isConversion is
            // set, a few lines below.
            mvc2Version = string.Empty;
            mvc3Version = string.Empty;
            mvc4Version = string.Empty;
            defaultVersion = string.Empty;
            mvcProjectVersion = string.Empty;
            assemblyFullName = string.Empty;
            assemblyName = string.Empty;
            assemblyLocation = string.Empty;
            currentVersion = string.Empty;
            presentedMigrateNugetPackage = new Dictionary<string, string>();
            _commonValidations = new CommonValidations();
            _subversion = "3";
            targetProjectFrameworkVersion = string.Empty;
            projectFileContents = string.Empty;
            _scriptFiles = new List<string>();
            _webAPIFilesList = new List<string>();
            _isMissingAssembliesProceed = true;
            _isMissingScriptsProceed = true;
            licenseLibraryPath = string.Empty;
            isLicensedVersion = true;
            removableAssemblies = new List<string>();
            VSStatusBarMessagePrefix = string.Empty;
            selectedComboVersion = string.Empty;
            configPath = string.Empty;
            slnPath = string.Empty;
            EditorWindow = string.Empty;
            targetProjectPath = string.Empty;
            _layoutPagePath = string.Empty;
            messageBox = new View.MigrationCustomMessageBox();
            _overallScriptList = new List<string>();
            _scriptDetails = new Dictionary<string, string>();
            _ignoreScriptsFolderList = new List<string>();
            proceed = true;
            BlazorTemplateStudio.MigrationWindow.isConversion = _isBlazorConversion;
            // For a Blazor conversion the project kind is read from files on disk.
            // Pages\_Host.cshtml selects the server template. wwwroot\index.html in a project
            // whose name lacks ".Client" selects WebAssembly. Anything else selects the hosted
            // template, so a project named App.Client that has wwwroot\index.html gets the hosted
            // label.
            if (_isBlazorConversion && platformName.Equals(PlatFormName.Blazor))
            {
                if (File.Exists(Path.GetDirectoryName(Project.FullName) + "\\Pages\\_Host.cshtml"))
                {
                    TargetProjectConfigurations.SelectedProject = "Syncfusion Blazor Server App";
                }
                else if (File.Exists(Path.GetDirectoryName(Project.FullName) + "\\wwwroot\\index.html") && !Project.Name.Contains(".Client"))
                {
                    TargetProjectConfigurations.SelectedProject = "Syncfusion Blazor WebAssembly App";
                }
                else
                {
                    TargetProjectConfigurations.SelectedProject = "Syncfusion Blazor (ASP.NET Core hosted)";
                }
            }
            else if (_isBlazorConversion)
            {
                // Any other conversion gets the Angular label when the platform is Angular and the
                // React label otherwise.
                TargetProjectConfigurations.SelectedProject = platformName.Equals(PlatFormName.Angular) ? "Syncfusion Angular" : "Syncfusion React.js";
            }
            // The XAML controls exist only after this call, so every control access in the
            // constructor comes after it, while the static project label above is set before it.
            InitializeComponent();
            if (ProjectConfig.isASPNETCore)
            {
                //To hide the assemblies location combobox and to enable thefeature of align local file to the project
                assemblyfrom.IsEnabled = false;
                // These two controls stay disabled for ASP.NET Core projects, whose asset choice
                // is made in assetsfrom instead.
                assemblylocation.IsEnabled = false;
            }
            // The check uses the extension assembly's own product version. The option goes into
            // assetsfrom for ASP.NET Core and into assemblyfrom otherwise.
            // cmbversion_SelectionChanged later adds or removes it as the chosen build changes.
            if (ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion))
            {
                if (ProjectConfig.isASPNETCore)
                    assetsfrom.Items.Add("Installed Location");
                else
                    assemblyfrom.Items.Add("Installed Location");
            }
            // Set before GetProjectData so the platform checks below can run; GetProjectData
            // stores the same value again.
            MigrationConfigurations.platformName = platformName;
            if (MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React)
            {
                // The EssentialVersion control is hidden for Blazor, Angular and React, which pick
                // their build from the Versions combo.
                EssentialVersion.Visibility = Visibility.Hidden;
                // Blazor conversion gives 340, Angular or React migration gives 340, Angular or
                // React conversion gives 370, and Blazor migration gives 320.
                this.Height = MigrationWindow.isConversion && MigrationConfigurations.platformName == PlatFormName.Blazor ? 340 : !MigrationWindow.isConversion && (MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React) ? 340 : MigrationWindow.isConversion && (MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React) ? 370 : 320;
                if (MigrationWindow.isConversion)
                {
                    description.Content = MigrationConfigurations.platformName == PlatFormName.Angular ? "The Syncfusion project conversion is allow you to converts existing Angular\r\napplication into a Syncfusion Angular application" : MigrationConfigurations.platformName == PlatFormName.React ? "The Syncfusion project conversion is allow you to converts existing React application\r\ninto a Syncfusion React application" : "The Syncfusion project conversion is allow you to converts existing Blazor application\r\ninto a Syncfusion Blazor application";
                    convert.Content = "Convert";
                }
                // The backup control's top margin follows the same four cases as the height: 120,
                // 120, 170 and 70.
                this.backUp.Margin = MigrationWindow.isConversion && MigrationConfigurations.platformName == PlatFormName.Blazor ? new Thickness(-105, 120, 16, 21) : !MigrationWindow.isConversion && (MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React) ? new Thickness(-105, 120, 16, 21) : MigrationWindow.isConversion && (MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React) ? new Thickness(-105, 170, 16, 21) : new Thickness(-105, 70, 16, 21);
            }
            ErrorMessage.Visibility = Visibility.Hidden;
            // GetProjectData also sets MigrationConfigurations.platformName, to the same value
            // assigned earlier in this constructor for the platform checks.
            GetProjectData(Project, platformName);
            // The data context is set last, after GetProjectData has stored the project and
            // platform.
            this.DataContext = new MigrationModel();
        }

        /// <summary>
        /// Convert is enabled once cmbversion has a selection. For Blazor, Angular, React or any
        /// conversion it is enabled regardless, since those paths do not read cmbversion.
        /// </summary>
        private void CommandBinding_CanExecute_1(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !(cmbversion.SelectedIndex == -1);

            if (MigrationConfigurations.platformName == PlatFormName.Blazor || isConversion || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React)
            {
                e.CanExecute = true;
            }
        }

        /// <summary>
        /// Runs the chosen conversion or migration. It works out the project folder and platform
        /// flags, sets ProjectConfigurator.targetPlatform, and asks or reads whether to back up. It
        /// copies the project when asked, then dispatches to one platform method. Exceptions,
        /// including those from ConvertAndMigrateAngularAndReactProject, which has no handler of
        /// its own, are logged and swallowed here.
        /// </summary>
        private void CommandBinding_Executed_1(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                bool isASPNETCore = false,
                    isBlazor = false,
                    isAngular = false,
                    isReact = false;
                // Websites have no project file, so their folder comes from the Web.config path
                // found by GetProjectData.
                targetProjectPath = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? Path.GetDirectoryName(configPath) : Path.GetDirectoryName(_project.FullName);
                // A project.json file marks the project as ASP.NET Core whatever platform was
                // passed in, so such a project takes the ASP.NET Core branch below.
                if (File.Exists(targetProjectPath + "\\project.json") || MigrationConfigurations.platformName == PlatFormName.ASPNETCORE)
                {
                    isASPNETCore = true;
                }
                if (MigrationConfigurations.platformName == PlatFormName.Blazor)
                {
                    isBlazor = true;
                }
                if (MigrationConfigurations.platformName == PlatFormName.Angular)
                {
                    isAngular = true;
                }
                if (MigrationConfigurations.platformName == PlatFormName.React)
                {
                    isReact = true;
                }


                TargetPlatform migrationPlatform;
                // Every platform other than ASP.NET Core, MVC and Blazor maps to
                // TargetPlatform.Angular, React included. A React project therefore reaches the
                // checkbox branch below through the Angular value.
                migrationPlatform = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE ? TargetPlatform.ASPNETCORE : MigrationConfigurations.platformName == PlatFormName.MVC ? TargetPlatform.MVC : MigrationConfigurations.platformName == PlatFormName.Blazor ? TargetPlatform.Blazor : TargetPlatform.Angular;
                ProjectConfigurator.targetPlatform = migrationPlatform;

                // MVC, ASP.NET Core and website projects are asked through the custom message box,
                // while the others take the backup checkbox. The default No means no backup is
                // made.
                MessageBoxButtonType messageBoxType = MessageBoxButtonType.No;
                if (ProjectConfigurator.targetPlatform != TargetPlatform.Blazor && ProjectConfigurator.targetPlatform != TargetPlatform.Angular && ProjectConfigurator.targetPlatform != TargetPlatform.React)
                    messageBoxType = ShowMessageBox("Do you want to back up the project before migration?", MessageBoxButtonType.YesNo);
                else
                {
                    if (chkbackup.IsChecked == true)
                        messageBoxType = MessageBoxButtonType.Yes;
                }

                // For MVC, ASP.NET Core and website projects, going on depends on the message
                // box's IsProceed. Blazor, Angular, React and conversions go on regardless.
                if ((messageBox.IsProceed || isBlazor || isConversion || isAngular || isReact))
                {
                    if (messageBoxType == MessageBoxButtonType.Yes)
                    {
                        string backupDirectoryPath = string.Empty;
                        // The copy source is the project folder, or the Web.config folder for a
                        // website.
                        string projectDirectoryPath = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? Path.GetDirectoryName(configPath) : _project.FullName.Substring(0, _project.FullName.LastIndexOf('\\'));
                        // The backup lands in three places. For MVC, Angular and React it is a
                        // Backup folder inside the project folder. For ASP.NET Core and Blazor it
                        // is a Backup folder beside the project folder, in its parent. For a
                        // website it sits beside the solution file. For example, for
                        // Solution\App\App.csproj, MVC gives Solution\App\Backup and ASP.NET Core
                        // gives Solution\Backup.
                        backupDirectoryPath = MigrationConfigurations.platformName != PlatFormName.WEBSITE && !isASPNETCore && !isBlazor ? _project.FullName.Substring(0, _project.FullName.LastIndexOf('\\')) + "\\Backup" : isASPNETCore || isBlazor ? Path.GetFullPath($@"{targetProjectPath}\..\") + "\\Backup" : slnPath.Substring(0, slnPath.LastIndexOf('\\')) + "\\Backup";
                        if (Directory.Exists(backupDirectoryPath))
                        {
                            backupDirectoryPath = backupDirectoryPath + MigrationWindow.backIncr.ToString();
                            if (Directory.Exists(backupDirectoryPath))
                                Directory.Delete(backupDirectoryPath, true);
                        }
                        if (Directory.Exists(backupDirectoryPath))
                        {
                            backupDirectoryPath = backupDirectoryPath + MigrationWindow.backIncr.ToString();
                            if (Directory.Exists(backupDirectoryPath))
                                Directory.Delete(backupDirectoryPath, true);
                        }
                        dte = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? MigrationConfigurations.websiteDte : ProjectConfig.dte;
                        dte.StatusBar.Text = VSStatusBarMessagePrefix + "Project back up to " + backupDirectoryPath + "...";
                        // DirectoryCopy lists the source subfolders before it creates the
                        // destination. So when the backup lies inside the project folder, the new
                        // backup folder is not copied into itself.
                        DirectoryCopy(projectDirectoryPath, backupDirectoryPath, true);
                    }

                    if (isASPNETCore)
                    {
                        // Index 0 is CDN, index 1 is NPM, and any other selection, including the
                        // optional Installed Location entry, counts as InstalledLocation.
                        this.assetsFrom = assetsfrom.SelectedIndex == 0 ? AssetsFrom.CDN : assetsfrom.SelectedIndex == 1 ? AssetsFrom.NPM : AssetsFrom.InstalledLocation;
                        // The prompt depends on the chosen source and the local assets found. CDN
                        // with both npm and wwwroot EJ2 assets asks about both. CDN or NPM with
                        // local css or js EJ2 folders asks about removing them. CDN or Installed
                        // Location with npm packages asks about uninstalling them. With none of
                        // these, nothing is removed.
                        if (this.assetsFrom == AssetsFrom.CDN && Directory.Exists(targetProjectPath + "\\node_modules\\@syncfusion\\ej2-js-es5") && Directory.Exists(targetProjectPath + "\\wwwroot\\js\\ej2"))
                        {
                            CustomMessageBox selectedResourceRemove = new CustomMessageBox(MessageType.LocalResource_SyncfusionBower);
                            this.resourceRemove = selectedResourceRemove.selectedButton;
                            this.proceed = selectedResourceRemove.IsProceed;
                        }
                        else
                        {
                            if ((this.assetsFrom == AssetsFrom.CDN || this.assetsFrom == AssetsFrom.NPM) && (Directory.Exists(targetProjectPath + "\\wwwroot\\css\\ej2") || Directory.Exists(targetProjectPath + "\\wwwroot\\js\\ej2")))
                            {
                                CustomMessageBox selectedResourceRemove = new CustomMessageBox(MessageType.RemoveLocalResources_ASPNETCore);
                                this.resourceRemove = selectedResourceRemove.selectedButton;
                                this.proceed = selectedResourceRemove.IsProceed;
                            }
                            else if ((this.assetsFrom == AssetsFrom.CDN || this.assetsFrom == AssetsFrom.InstalledLocation) && Directory.Exists(targetProjectPath + "\\node_modules\\@syncfusion\\ej2-js-es5"))
                            {
                                CustomMessageBox selectedResourceRemove = new CustomMessageBox(MessageType.UninstallSyncfusionBower);
                                this.resourceRemove = selectedResourceRemove.selectedButton;
                                this.proceed = selectedResourceRemove.IsProceed;
                            }
                            else
                                this.resourceRemove = MessageBoxButtonType.No;
                        }
                        // MigrateASPNETCoreProject takes its migration branches only when
                        // ProjectConfig.isFromConversion is false. The flag is set back to true
                        // afterwards and stays true for later code.
                        if (this.proceed)
                        {
                            BlazorTemplateStudioBase.ProjectConfig.isFromConversion = false;
                            MigrateASPNETCoreProject();
                            BlazorTemplateStudioBase.ProjectConfig.isFromConversion = true;
                        }
                    }
                    else if (isBlazor)
                    {
                        ConvertAndMigrateBlazorProject();
                    }
                    else if (isAngular || isReact)
                    {
                        ConvertAndMigrateAngularAndReactProject();
                    }
                    else
                        MigrateProject();
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }

        /// <summary>
        ///     Read the selected project details
        /// </summary>
        /// <param name="project">Source project</param>

        public void GetProjectData(Project Project, PlatFormName PlatformName)
        {
            // Records the project and DTE in shared statics and reads the framework version and
            // raw project text. It also derives the status-bar prefix, the Web.config path and,
            // for websites, the solution path. CommandBinding_Executed_1 reads configPath and
            // slnPath, so this must run first.
            try
            {
                MigrationConfigurations.platformName = PlatformName;
                string configPath1 = string.Empty;
                _project = Project;
                // ProjectConfig.dte and MigrationConfigurations.websiteDte both point at the
                // project's DTE, so the website and non-website branches later use the same
                // instance.
                ProjectConfig.dte = MigrationConfigurations.websiteDte = (EnvDTE80.DTE2)Project.DTE;
                // The project is saved first so that the file read below matches what Visual
                // Studio holds in memory.
                if (MigrationConfigurations.platformName != PlatFormName.WEBSITE)
                    Project.Save("");
                // For a non-website project GetFrameworkversion reads TargetFrameworkVersion from
                // the project file. An empty result leads MigrateProject to its last case, "460".
                targetProjectFrameworkVersion = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? _projectWizardBase.WebSiteFrameWorkVersion(MigrationConfigurations.websiteDte) : GetFrameworkversion(_project.FullName);
                projectFileContents = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? string.Empty : File.ReadAllText(_project.FullName);
                this._missingAssemblies = new List<string>();

                #region project details
                VSStatusBarMessagePrefix = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? "Syncfusion: " + configPath1 + "," : MigrationConfigurations.platformName == PlatFormName.Blazor ? "Syncfusion Blazor: " : "Syncfusion: " + _project.Name + ", ";
                #endregion

                // ASP.NET Core and Blazor get no config path. Websites take Web.config's first
                // file name, since EnvDTE FileNames is indexed from 1. Other projects take the
                // item's FullPath property. If no Web.config is found, the lookup fails into the
                // catch below and slnPath keeps its empty value.
                this.configPath = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE || MigrationConfigurations.platformName == PlatFormName.Blazor ? string.Empty : MigrationConfigurations.platformName == PlatFormName.WEBSITE ? MigrationConfigurations.websiteDte.Solution.FindProjectItem("Web.config").FileNames[1] : (string)_project.DTE.Solution.FindProjectItem("Web.config").Properties.Item("FullPath").Value;
                // Used only for websites: the solution file, or the Web.config path when the
                // solution has not been saved and its FullName is empty.
                this.slnPath = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? (MigrationConfigurations.websiteDte.Solution.FullName == string.Empty ? MigrationConfigurations.websiteDte.Solution.FindProjectItem("Web.config").FileNames[1] : MigrationConfigurations.websiteDte.Solution.FullName) : string.Empty;
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion

        #region Custom Message Initiallize
        //==============================================================================================
        // ShowMessageBox
        //==============================================================================================
        /// <summary>
        /// This method is used for initialize the custom style message box component.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="buttonType"></param>
        /// <returns></returns>
        #region
        private MessageBoxButtonType ShowMessageBox(string message, MessageBoxButtonType buttonType)
        {
            // Shows the shared box modally over this window after replacing its text. Callers read
            // both the returned button and messageBox.IsProceed.
            messageBox.IsEnabled = true;
            messageBox.messageText.Text = message;
            messageBox.Owner = this;
            messageBox.ShowDialog();
            return messageBox.selectedButton;
        }
        #endregion
        #endregion

        //==============================================================================================
        // MigrateProject
        //==============================================================================================
        /// <summary>
        ///     This method is used to migrate the syncfusion project from one version to target 
        ///     version     
        /// </summary>
        #region
        public void MigrateProject()
        {
            // Only MVC projects get file and package changes here. For other platforms the method
            // closes the window and computes defaultVersion. For MVC it swaps packages and asset
            // references for the chosen build, then updates the license registration and the
            // TypeScript entry, and reloads the project. Any exception is logged and reported with
            // a message.
            try
            {
                string licenseFilePath = string.Empty;
                string version = string.Empty;
                List<XElement> nugetfilenames = new List<XElement>();
                IWizardImplementation wizImplementation = new IWizardImplementation();
                Dictionary<string, string> missingNugetDetails = new Dictionary<string, string>();
                Dictionary<string, string> nugetDetails = new Dictionary<string, string>();
                Dictionary<string, string> unInstallPackage = new Dictionary<string, string>();
                // Websites have no VSProject, so vsProject is null for them and is used only in
                // the MVC branch.
                VSProject vsProject = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? null : (VSProject)_project.Object;
                // Resource XML beside the extension assembly that GetNuGetName uses to turn
                // control names into package names.
                string assemblyXML = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET MVC" + "\\XmlFiles\\" + "Assembly" + ".XML";
                List<string> selectedControls = new List<string>();
                List<string> assetNugetNames = new List<string>();
                // Closing the window first leaves its controls readable; the lines below still
                // read cmbversion and assemblyfrom.
                this.Close();
                dte = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? MigrationConfigurations.websiteDte : ProjectConfig.dte;
                _assembliesList = new List<string>();
                int version2 = Convert.ToInt32(this.cmbversion.SelectedValue.ToString().Replace(".", string.Empty));
                string targetInstallLocation = _projectWizardBase.GetTargetBuildInstalledLocation(this.cmbversion.SelectedValue.ToString(), MigrationConfigurations.platformName);
                // License key file shipped with the chosen installed build. If it is absent,
                // AddRemoveLicenseEntries removes the Global.asax.cs registration instead of
                // adding one.
                string templateLicenseFilePath = targetInstallLocation + @"Utilities\Sample Creator\Web\Projects\ASPNETMVC\SyncfusionLicense.txt";
                string assetsFrom = assemblyfrom.Text;
                string projectPath = System.IO.Path.GetDirectoryName(_project.FullName);

                string globalFilePath = projectPath + @"\Global.asax.cs";
                ServiceProvider serviceProvider = new ServiceProvider((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)(ProjectConfig.dte));
                Reference reference = null;
                // With no combo selection, the extension assembly's own product version is used.
                string selectedVersion = cmbversion.SelectedItem == null ? FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion : cmbversion.SelectedItem.ToString();
                this.selectedComboVersion = selectedVersion;
                string[] versionSplit = selectedVersion.Split('.');

                #region if the platform type is MVC installed build or cdn

                if (MigrationConfigurations.platformName == PlatFormName.MVC)
                {
                    // A System.Web.Mvc reference version starting with "4" gives MVC4, and
                    // anything else gives MVC5.
                    reference = vsProject.References.Find("System.Web.Mvc");
                    mvcProjectVersion = reference.Version.ToString();
                    mvcProjectVersion = mvcProjectVersion.StartsWith("4") ? "MVC4" : "MVC5";
                }
                else
                {
                    string _version = selectedVersion;
                    defaultVersion = targetProjectFrameworkVersion.Contains("v3.5") ? _version.Insert(4, "350") : targetProjectFrameworkVersion.Contains("v4.0") ? _version.Insert(4, "400") : Regex.IsMatch(targetProjectFrameworkVersion, @"v4.5.[\d]") ? _version.Insert(4, "451") : targetProjectFrameworkVersion.Contains("v4.5") ? _version.Insert(4, "450") : _version.Insert(4, "460");
                }
                if (MigrationConfigurations.platformName == PlatFormName.MVC)
                {
                    string nugetFile = string.Empty;
                    // A project without packages.config is treated as having no packages, so the
                    // theme files are removed below.
                    if (File.Exists(projectPath + "\\packages.config"))
                        nugetFile = File.ReadAllText(projectPath + "\\packages.config");

                    // The check is case-insensitive. Local theme files are removed when the
                    // JavaScript asset package is not listed.
                    if (!nugetFile.ToLower().Contains("syncfusion.ej2.javascript"))
                        wizImplementation.RemoveThemesFiles(_project, projectPath);

                    // The map returned here drives both the uninstall step and, after name lookup,
                    // the install step.
                    missingNugetDetails = _projectWizardBase.MigrationNugetPackage(projectPath + "\\packages.config", selectedVersion);

                    // To Remove nuget entry based on the selected asset
                    if (assetsFrom.ToLower() != "nuget" && !missingNugetDetails.ContainsKey("Syncfusion.EJ2.JavaScript"))
                        missingNugetDetails.Add("Syncfusion.EJ2.JavaScript", selectedVersion);
                    // The uninstall runs only when some package is listed, and the project is
                    // saved straight after.
                    if (missingNugetDetails != null && missingNugetDetails.Count != 0)
                        _projectWizardBase.UnInstallNuGetForEJ2(PlatFormName.MVC, _project, serviceProvider, ProjectConfig.dte, missingNugetDetails);
                    _project.Save("");
                    // For NuGet assets the JavaScript package is added after the uninstall call,
                    // and for other assets before it. So it lands in the uninstall set only when
                    // assets will not come from NuGet.
                    if (assetsFrom.ToLower() == "nuget" && !missingNugetDetails.ContainsKey("Syncfusion.EJ2.JavaScript"))
                        missingNugetDetails.Add("Syncfusion.EJ2.JavaScript", selectedVersion);

                    foreach (KeyValuePair<string, string> item in missingNugetDetails)
                    {
                        if (!selectedControls.Contains(item.ToString()))
                            selectedControls.Add(item.Key);
                    }
                    // Package keys are turned into the package names listed in the assembly XML
                    // for this MVC version.
                    selectedControls = _projectWizardBase.GetNuGetName(selectedControls, selectedVersion, assemblyXML, mvcProjectVersion);

                    if (selectedControls.Count != 0)
                        wizImplementation.SyncfusionNugetPackagesInstllation(_project, assetsFrom, mvcProjectVersion, selectedVersion, serviceProvider, ProjectConfig.dte, selectedControls);
                    // Installed-location themes come from the JavaScript platform's install folder
                    // for the chosen build, not the MVC one.
                    if (assetsFrom.ToLower() == "installed location")
                    {
                        targetInstallLocation = _projectWizardBase.GetTargetBuildInstalledLocation(selectedVersion, (PlatFormName)Enum.Parse(typeof(PlatFormName), TargetPlatform.JavaScript.ToString()));
                        wizImplementation.AddThemesFiles(_project, projectPath, targetInstallLocation, selectedVersion, ProjectConfigurator.targetPlatform.ToString());
                    }
                    if (assetsFrom.ToLower() == "cdn")
                    {
                        wizImplementation.RemoveThemesFiles(_project, projectPath);
                    }
                    // The returned name is the theme file whose old reference was removed from the
                    // layout. EditCSLayoutfile adds a reference in the chosen style only when a
                    // name was found.
                    string assetName = RemoveExistingAssetEntries(assetsFrom, projectPath, selectedVersion);
                    if (!String.IsNullOrEmpty(assetName))
                    {
                        wizImplementation.EditCSLayoutfile(projectPath, assetsFrom, assetName, selectedVersion, ProjectConfigurator.selectedProjectType, ProjectConfigurator.targetPlatform.ToString());
                    }

                    _projectWizardBase.AddNameSpace(projectPath);
                    // License registration for MVC goes into Global.asax.cs; the ASP.NET Core path
                    // passes Startup.cs to the same method.
                    this.AddRemoveLicenseEntries(selectedVersion, globalFilePath, templateLicenseFilePath, PlatFormName.MVC);
                    this.removeUnwantedScrtipt(selectedVersion, _project.FullName);
                    // Reloading makes Visual Studio pick up the files rewritten on disk above.
                    _projectWizardBase.ReloadProject(_project, ProjectConfig.dte, PlatFormName.MVC);
                    ProjectConfig.dte.StatusBar.Text = VSStatusBarMessagePrefix + "Project has been Migrated successfully.";

                }
                #endregion
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                _projectWizardBase.ShowMessage("An Exception has been occurred while Migrating the Syncfusion Project.");
            }
        }

        public void removeUnwantedScrtipt(string buildVersion, string projectPath)
        {
            string[] versons = buildVersion.Split('.');
            string projectContent = File.ReadAllText(projectPath);
            if (int.Parse(versons[0]) < 16 || int.Parse(versons[1]) < 2)
            {
                Match typeDeclarationEntry = Regex.Match(projectContent, @"<\s*TypeScriptCompile\s*Include\s*=\s*.*Scripts\\ej2\\ej2.d.ts.*\/>");
                if (typeDeclarationEntry.Success)
                {
                    projectContent = projectContent.Replace(typeDeclarationEntry.Value, string.Empty);
                    File.WriteAllText(projectPath, projectContent, _projectWizardBase.GetEncodingFormat(projectPath));
                }
            }
        }

        public void AddRemoveLicenseEntries(string selectedVersion, string globalFilePath, string licenseKeyFilePath, PlatFormName platForm)
        {

            string licenseKeyContent = string.Empty;
            string[] buildVersion = selectedVersion.Split('.');
            if ((int.Parse(buildVersion[0]) == 16 && int.Parse(buildVersion[1]) >= 2) || int.Parse(buildVersion[0]) > 16)
            {
                if (System.IO.File.Exists(licenseKeyFilePath))
                {
                    licenseKeyContent = System.IO.File.ReadAllText(licenseKeyFilePath);
                }
                else
                {
                    _projectWizardBase.RemoveGlobalAsaxEntries(globalFilePath, platForm.ToString());
                }
                if (!string.IsNullOrEmpty(licenseKeyContent))
                { _projectWizardBase.addGlobalAsaxEntries(globalFilePath, licenseKeyContent, platForm.ToString()); }
            }
            else
            {
                _projectWizardBase.RemoveGlobalAsaxEntries(globalFilePath, platForm.ToString());
            }
        }

        #endregion
        //==============================================================================================
        // RemoveExistingAssetEntries
        //==============================================================================================
        /// <summary>
        /// This method is used to remove the assets based on the selected asset to avoid both asset at layout.
        /// </summary>
        /// <param name="selectedAsset"></param>
        /// <param name="projectPath"></param>
        /// <returns></returns>

        #region  RemoveExistingAssetEntries
        public string RemoveExistingAssetEntries(string selectedAsset, string projectPath, string selectedComboVersion)
        {
            // Edits the MVC layout so only the chosen asset source is referenced, and returns the
            // theme file name taken from the removed style reference, or empty when none matched.
            // Each reference is removed only when followed by CRLF, since the match text plus
            // "\r\n" is what gets replaced.
            string fileName = projectPath + "\\Views\\Shared\\_Layout.cshtml";
            string content = System.IO.File.ReadAllText(fileName);
            string assetName = string.Empty;
            string majorVersion = string.Empty;
            if (selectedAsset.ToLower().Contains("cdn"))
            {
                // With CDN chosen, the bundled Styles.Render theme entry is removed and its file
                // name, for example "material.css", is kept as the asset name.
                Match cssEntryFromCDN = Regex.Match(content, "@Styles.Render[(]\"~/Content/ej2/(.*?)\"[)]");
                if (cssEntryFromCDN.Success)
                {
                    content = content.Replace(cssEntryFromCDN.Value + "\r\n", string.Empty);
                    assetName = cssEntryFromCDN.Groups[1].ToString();
                }

                Match JSEntryFromCDN = Regex.Match(content, "@Scripts.Render[(]\"~/Scripts/ej2/(.*?)\"[)]");
                if (JSEntryFromCDN.Success)
                {
                    content = content.Replace(JSEntryFromCDN.Value + "\r\n", string.Empty);
                }

                // The captured version segment of an existing CDN link is updated to the chosen
                // build rather than removed.
                Match cdnLinkEntry = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)/.*?\"\\s*/>");
                if (cdnLinkEntry.Success)
                {
                    majorVersion = selectedComboVersion.Replace("." + selectedComboVersion.Split('.')[2] + ".", ".");
                    if (_projectWizardBase.isBetaBuild(selectedComboVersion))
                    {
                        majorVersion += "-beta";
                    }
                    // String.Replace changes every occurrence of the old version text in the
                    // layout, so CDN script tags carrying the same version are updated too.
                    content = content.Replace(cdnLinkEntry.Groups[1].Value, majorVersion);
                }
                System.IO.File.WriteAllText(fileName, content, _projectWizardBase.GetEncodingFormat(fileName));
                return assetName;
            }
            else
            {
                // The greedy path match captures the last segment. For example, a link ending in
                // "ej2/16.3.21/material.css" gives "material.css".
                Match linkEntry = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/.*/(.*?)\"\\s*/>");
                if (linkEntry.Success)
                {
                    content = content.Replace(linkEntry.Value + "\r\n", string.Empty);
                    assetName = linkEntry.Groups[1].ToString();
                }
                else
                {
                    // A CDN link with no version folder is matched here, and its whole remaining
                    // path becomes the asset name.
                    Match linkEntryFromNPM = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>");
                    if (linkEntryFromNPM.Success)
                    {
                        content = content.Replace(linkEntryFromNPM.Value + "\r\n", string.Empty);
                        assetName = linkEntryFromNPM.Groups[1].ToString();
                    }
                }
                Match scriptEntry = Regex.Match(content, "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>");
                if (scriptEntry.Success)
                {
                    content = content.Replace(scriptEntry.Value + "\r\n", string.Empty);
                }
                System.IO.File.WriteAllText(fileName, content, _projectWizardBase.GetEncodingFormat(fileName));
                return assetName;
            }
        }
        #endregion
        //==============================================================================================
        // ThemeReplacement
        //==============================================================================================
        /// <summary>
        ///     theme replacement
        /// </summary>
        #region

        public string ThemeReplacement(string SourceFile, string DestinationFile, string targetpath)
        {
            // Replaces a theme folder with a fresh copy and returns the topmost folder below
            // targetpath that contains DestinationFile. If DestinationFile does not exist,
            // destination stays empty.
            string destination = string.Empty;
            string file_name = string.Empty;
            try
            {
                dte.StatusBar.Text = VSStatusBarMessagePrefix + "Removing existing Syncfusion styles from project...";
                if (Directory.Exists(DestinationFile))
                {
                    destination = DestinationFile;
                }
                file_name = destination;
                // Walks up from DestinationFile until targetpath is reached, keeping the last
                // folder seen below it. With target P and destination P\Content\ej\web, file_name
                // ends as P\Content.
                while (destination.Equals(targetpath) == false)
                {
                    destination = Path.GetDirectoryName(destination);
                    if (destination.Equals(targetpath) == false)
                    {
                        file_name = destination;

                    }

                }
                // Shared image folders under the project or its Content folder are kept. Any other
                // destination folder is deleted with its contents before the copy. The comparison
                // ignores case.
                if (!DestinationFile.ToLower().Equals(targetProjectPath.ToLower() + @"\images") &&
                    !DestinationFile.ToLower().Equals(targetProjectPath.ToLower() + @"\common-images") &&
                    !DestinationFile.ToLower().Equals(targetProjectPath.ToLower() + @"\content\images") &&
                    !DestinationFile.ToLower().Equals(targetProjectPath.ToLower() + @"\content\common-images"))
                    Directory.Delete(DestinationFile, true);
                dte.StatusBar.Text = VSStatusBarMessagePrefix + "Adding Syncfusion styles to project...";
                // The copy runs whether or not a folder was deleted.
                _projectWizardBase.ThemesProcessCopy(SourceFile, DestinationFile, false);

            }

            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                _projectWizardBase.ShowMessage("An Exception has been occurred while replacing the Syncfusion theme files.");

            }
            return file_name;
        }
        #endregion
        //==============================================================================================
        // GetViewPage
        //==============================================================================================
        /// <summary>
        /// This method is used to get ViewPage
        /// </summary>
        /// <param name="targetPlatform"></param>
        /// <returns></returns>

        #region
        internal string GetViewPage(PlatFormName targetPlatform)
        {
            try
            {
                // Finds the layout page for the platform and stores it in _layoutPagePath.
                // Websites use Site.Master in targetProjectPath, ASP.NET projects the Site.Master
                // item, and others _Layout.cshtml, falling back to _Layout.vbhtml. On failure, the
                // earlier value is returned.
                if (targetPlatform == PlatFormName.WEBSITE)
                {
                    this._layoutPagePath = this.targetProjectPath + "\\Site.Master";
                }
                else
                {
                    ProjectItem projectitem = targetPlatform == PlatFormName.ASPNET ? _project.DTE.Solution.FindProjectItem("Site.Master") : _project.DTE.Solution.FindProjectItem("_Layout.cshtml") == null ? _project.DTE.Solution.FindProjectItem("_Layout.vbhtml") : _project.DTE.Solution.FindProjectItem("_Layout.cshtml");
                    this._layoutPagePath = projectitem.Properties.Item("FullPath").Value.ToString();
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                _projectWizardBase.ShowMessage("An Exception has been occurred While Get Project ViewPage ");
            }
            return this._layoutPagePath;
        }
        #endregion
        //==============================================================================================
        // GetEncoding
        //==============================================================================================
        /// <summary>
        /// This method is used to get encoding
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>

        #region
        public Encoding GetEncoding(string fileName)
        {
            // Reads up to four bytes to pick an encoding. A non-seekable stream gives ASCII, and a
            // file that cannot be opened gives null after logging. Bytes not read stay zero, so an
            // empty file counts as UTF-8 without a mark.
            Encoding result = null;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    if (fs.CanSeek)
                    {
                        byte[] bom = new byte[4];
                        fs.Read(bom, 0, 4);
                        // Each of the UTF-8, UTF-16 LE/BE or UTF-32 BE byte-order marks maps to
                        // its matching encoding. Files with no mark are treated as UTF-8 without
                        // a mark.
                        if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
                        {
                            result = Encoding.UTF8;
                        }
                        else if (bom[0] == 0xff && bom[1] == 0xfe)
                        {
                            result = Encoding.Unicode;
                        }
                        else if (bom[0] == 0xfe && bom[1] == 0xff)
                        {
                            result = Encoding.BigEndianUnicode;
                        }
                        else if (bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xfe && bom[3] == 0xff)
                        {
                            result = new UTF32Encoding(true, true);
                        }
                        else
                        {
                            result = new UTF8Encoding(false);
                        }
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                    }
                    else
                    {
                        result = Encoding.ASCII;
                    }
                }

                return result;
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);

                return result;
            }
        }
        #endregion
        //==============================================================================================
        // ReplaceCDNLinkInProject
        //==============================================================================================
        /// <summary>
        /// Update the CDN link version
        /// </summary>
        /// <param name="_projectPath">path of project</param>
        /// <param name="searchpattern">type of file to search</param>

        #region
        public void ReplaceCDNLinkInProject(string _projectPath, string searchpattern)
        {
            try
            {
                // Rewrites versioned CDN script paths in every file matching searchpattern under
                // _projectPath to the version selected in cmbversion. File content is read with
                // the detected encoding and written back with it.
                string version = string.Empty;
                string cdnFilePath = string.Empty;
                foreach (string file in Directory.GetFiles(_projectPath, searchpattern, SearchOption.AllDirectories))
                {
                    var encoding = GetEncoding(file);
                    string content = System.IO.File.ReadAllText(file, encoding);
                    using (StreamReader reader = new StreamReader(file))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line.Contains("https://cdn.syncfusion.com/"))
                            {
                                String[] substrings = System.Text.RegularExpressions.Regex.Split(line, @"\D+");
                                if (substrings.Count() > 4)
                                {
                                    version = substrings[1] + "." + substrings[2] + "." + substrings[3] + "." + substrings[4];
                                    cdnFilePath = @"https://cdn.syncfusion.com/" + version + @"/js/";
                                    string newstr = line.ToString().Replace(cdnFilePath, @"https://cdn.syncfusion.com/" + cmbversion.SelectedValue.ToString() + @"/js/");
                                    content = content.Replace(line, newstr);

                                }
                                // The file is written once for each line that holds the CDN host,
                                // each time with all replacements made so far.
                                System.IO.File.WriteAllText(file, content, encoding);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // MigrateASPNETCoreProject
        //==============================================================================================
        /// <summary>
        ///     This method is used to migrate the Syncfusion ASP.NET Core Application. 
        /// </summary>
        #region MigrateASPNETCoreProject
        public void MigrateASPNETCoreProject()
        {
            // Migrates or converts an ASP.NET Core project. It works out which packages are
            // missing locally and may prompt about them. It then swaps asset sources, updates the
            // layout, helper entries and license registration, replaces the package references in
            // the project file, and reloads the project. When ProjectConfig.isFromConversion is
            // true, the asset and layout steps are skipped and package details come from the
            // configuration XML.
            try
            {
                ServiceProvider serviceProvider = new ServiceProvider((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)(ProjectConfig.dte));
                this.Close();
                VSProject vsProject = (VSProject)_project.Object;
                IWizardImplementation wizImplementation = new IWizardImplementation();
                Dictionary<string, string> missingNugetDetails = new Dictionary<string, string>();
                Dictionary<string, string> missingNuGet = new Dictionary<string, string>();
                List<string> missingPackageName = new List<string>();
                XDocument _projectLines = new XDocument();
                string projectPath = System.IO.Path.GetDirectoryName(_project.FullName);
                string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET Core" + "\\XmlFiles\\" + "ASPNETCoreConfiguration" + ".xml";
                XDocument aspnetcoreDocument = XDocument.Load(filename);
                string artificateVersion = string.Empty;
                string jsFilePath = projectPath + "\\wwwroot\\js\\ej2";
                string cssFilePath = projectPath + "\\wwwroot\\css\\ej2\\";
                // The configuration XML is stored in the shared MainWindowViewModel state that the
                // helper package methods read. "Common" is added to the shared control list so its
                // packages are included.
                MainWindowViewModel._tempXMLData = aspnetcoreDocument.ToString();
                if (ProjectConfigurator.targetPlatform == TargetPlatform.MVC || ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                    MainWindowViewModel.selectedControls.Add("Common");
                string build_Version = string.Empty;
                XElement xElement;
                List<string> nugetfileName = new List<string>();
                xElement = XElement.Parse(MainWindowViewModel._tempXMLData);
                string installationFrom = assetsfrom.Text;
                // Conversions use the extension's own product version; migrations use the combo
                // choice.
                if (ProjectConfig.isFromConversion)
                {
                    build_Version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                }
                else
                {
                    build_Version = cmbversion.SelectedItem.ToString() != string.Empty ? cmbversion.SelectedItem.ToString() : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                }
                build_Version.Replace(build_Version.Split('.')[2] + ".", string.Empty);
                string nodemodulesPath = projectPath + "\\node_modules\\@syncfusion";
                string startupPath = projectPath + "\\Startup.cs";
                string targetInstallLocation = _projectWizardBase.GetTargetBuildInstalledLocation(build_Version, MigrationConfigurations.platformName);
                string templateLicenseFilePath = targetInstallLocation + @"Utilities\Sample Creator\Web\Projects\ASPNETCORE\SyncfusionLicense.txt";
                string string1 = string.Empty;
                // A beta build carries "-beta" through the package steps and is stripped again
                // before the asset steps below.
                if (_projectWizardBase.isBetaBuild(build_Version))
                {
                    build_Version = build_Version + "-beta";
                }
                if (ProjectConfig.isFromConversion)
                {
                    nugetfileName = _projectWizardBase.MissingNuGet(MainWindowViewModel.selectedControls, xElement, ProjectConfigurator.coreVersion, build_Version, ProjectConfigurator.selectedProjectType);
                }
                else
                {
                    // Migration looks for Syncfusion packages in the project file. Their names are
                    // resolved through the XML, and those not found locally are collected in
                    // nugetfileName.
                    missingNuGet = _projectWizardBase.MigrationNugetPackage(_project.FullName, build_Version);
                    foreach (KeyValuePair<string, string> item in missingNuGet)
                    {
                        if (!missingPackageName.Contains(item.Key))
                            missingPackageName.Add(item.Key);
                        if (!missingNugetDetails.ContainsKey(item.Key))
                            missingNugetDetails.Add(item.Key, build_Version);
                    }
                    missingPackageName = _projectWizardBase.GetNuGetName(missingPackageName, build_Version, filename, string.Empty);
                    foreach (string name in missingPackageName)
                    {
                        if (!_projectWizardBase.AssemblyNuGetExist(name, build_Version) && !nugetfileName.Contains(name))
                        {
                            nugetfileName.Add(name);
                        }
                    }
                }
                // When packages are missing, packages from the installed build are copied in
                // first. The list is then checked again over a snapshot, so names that now exist
                // can be removed while iterating.
                if (nugetfileName.Count != 0)
                {
                    if (targetInstallLocation != null)
                    {
                        _projectWizardBase.CopySyncfusionNuGetPackages(ProjectConfig.projectName, ProjectConfig.dte, targetInstallLocation, false);
                        foreach (string name in nugetfileName.ToList())
                        {
                            if (!_projectWizardBase.AssemblyNuGetExist(name, build_Version))
                            {
                                if (!nugetfileName.Contains(name))
                                {
                                    nugetfileName.Add(name);
                                }
                            }
                            else
                            {
                                nugetfileName.Remove(name);
                            }
                        }
                    }
                    // When an internet connection is available, the missing list is cleared. The
                    // prompt then appears only when packages are missing and the machine is
                    // offline.
                    if (nugetfileName.Count != 0 && BlazorTemplateStudioBase.ProjectWizardBase.CheckForInternetConnection())
                    {
                        nugetfileName.Clear();
                    }
                }

                this._count = nugetfileName.Count;
                _isMissingPackagesProceed = true;
                if (this._count != 0)
                {
                    int missingItem = 1;
                    // _isMissingPackagesProceed is static. It is reset above and taken from the
                    // prompt only when something is missing.
                    _isMissingPackagesProceed = new MissingPackages(nugetfileName, missingItem).IsProceed;
                }
                if (_isMissingPackagesProceed)
                {
                    // The map is rebuilt as package name to version, and packages still missing
                    // are then dropped from it so they are not added to the project.
                    missingNuGet.Clear();
                    if (!ProjectConfig.isFromConversion)
                    {
                        foreach (string nugetName in missingPackageName)
                        {
                            if (!missingNuGet.ContainsKey(nugetName))
                                missingNuGet.Add(nugetName, build_Version);
                        }
                    }
                    else
                        missingNuGet = _projectWizardBase.GetNuGetDetails(xElement, MainWindowViewModel.selectedControls, nugetfileName, ProjectConfigurator.coreVersion, build_Version, ProjectConfigurator.selectedProjectType, string.Empty);

                    // To Remove Missing assembly based on the missingnugetdetail count
                    foreach (string missingAssemblyName in nugetfileName)
                    {
                        if (missingNuGet.ContainsKey(missingAssemblyName))
                            missingNuGet.Remove(missingAssemblyName);
                    }
                    string projectContent = System.IO.File.ReadAllText(_project.FullName);
                    MatchCollection matches = Regex.Matches(projectContent, @"<\s*PackageReference\s*Include\s*=\s*""Syncfusion.Licensing.*/>");

                    if (matches.Count != 0)
                    {
                        foreach (var occurance in matches)
                        {
                            projectContent = projectContent.Replace(occurance.ToString(), string.Empty);
                        }

                        _project.Save("");
                    }
                    // The asset steps below work with the plain version, without the beta suffix.
                    build_Version = build_Version.Replace("-beta", string.Empty);
                    if (!ProjectConfig.isFromConversion)
                    {
                        // Installed location: when the user agreed, npm packages, the package.json
                        // entry and node_modules\@syncfusion are removed. Theme files are then
                        // replaced from the JavaScript install folder of the build.
                        if (installationFrom.ToLower() == "installed location")
                        {
                            string filePath = _projectWizardBase.GetTargetBuildInstalledLocation(build_Version, (PlatFormName)Enum.Parse(typeof(PlatFormName), TargetPlatform.JavaScript.ToString()));
                            if (this.resourceRemove == MessageBoxButtonType.Yes)
                            {
                                this.UninstallSyncfusionNPM(_project, projectPath, ProjectConfig.dte, build_Version);
                                this.removeNpmEntry(projectPath);
                                if (Directory.Exists(nodemodulesPath))
                                    Directory.Delete(nodemodulesPath, true);
                            }
                            wizImplementation.RemoveThemesFiles(_project, projectPath);
                            if (!String.IsNullOrEmpty(filePath))
                            {
                                wizImplementation.AddThemesFiles(_project, projectPath, filePath, build_Version, ProjectConfigurator.targetPlatform.ToString());
                            }

                        }
                        else if (installationFrom.ToLower() == "npm")
                        {
                            if (this.resourceRemove == MessageBoxButtonType.Yes)
                            {
                                wizImplementation.RemoveThemesFiles(_project, projectPath);
                            }
                            wizImplementation.InstallSyncfusionNPM(_project, projectPath, ProjectConfig.dte, build_Version, ProjectConfigurator.selectedProjectType);
                        }
                        else
                        {
                            if (this.resourceRemove == MessageBoxButtonType.Yes)
                            {
                                UninstallSyncfusionNPM(_project, projectPath, ProjectConfig.dte, build_Version);
                                this.removeNpmEntry(projectPath);
                                if (Directory.Exists(nodemodulesPath))
                                    Directory.Delete(nodemodulesPath, true);
                                wizImplementation.RemoveThemesFiles(_project, projectPath);
                            }
                        }
                        // The returned theme name feeds EditCSLayoutfile, which re-adds the
                        // reference in the chosen style; with no name found the layout is not
                        // edited further.
                        string AssetName = removeExisistingCoreAssetEntries(projectPath, installationFrom);
                        if (!String.IsNullOrEmpty(AssetName))
                        {
                            wizImplementation.EditCSLayoutfile(projectPath, installationFrom, AssetName, build_Version, ProjectConfigurator.selectedProjectType, ProjectConfigurator.targetPlatform.ToString());
                        }

                        _projectWizardBase.addHelperandScriptsEntries(projectPath);
                        AddRemoveLicenseEntries(build_Version, startupPath, templateLicenseFilePath, MigrationConfigurations.platformName);
                    }
                    // Old packages are uninstalled before the new entries are written. For a
                    // conversion missingNugetDetails is empty, so nothing is uninstalled.
                    _projectWizardBase.UnInstallNuGetForEJ2(MigrationConfigurations.platformName, _project, serviceProvider, ProjectConfig.dte, missingNugetDetails);
                    _project.Save("");
                    // The helper returns the PackageReference text for the new packages, which
                    // AddSyncfusionEntryinProject then inserts into the project file.
                    artificateVersion = _projectWizardBase.AddASPNETCorePackageEntries(_project, ProjectConfig.dte, missingNuGet, _project.Name, ProjectConfigurator.coreVersion.ToString(), ProjectConfigurator.subPlatform);

                    AddSyncfusionEntryinProject(_project, artificateVersion);
                    // Unloading and reloading makes Visual Studio re-read the project file edited
                    // on disk.
                    ProjectConfig.dte.ExecuteCommand("Project.UnloadProject");
                    ProjectConfig.dte.ExecuteCommand("Project.ReloadProject");
                    if (!ProjectConfig.isFromConversion)
                    {
                        // Open document windows are collected before the reload and activated
                        // again after it, and EditorWindow, when set, is brought to the front.
                        ActiveWindowsList = _projectWizardBase.GetActiveWindowCollection(_project);
                        _projectWizardBase.ReloadProject(_project, ProjectConfig.dte, PlatFormName.ASPNETCORE);
                        foreach (var item in ActiveWindowsList)
                        {
                            _projectWizardBase.WindowActivate(_project, item);
                        }
                        if (!string.IsNullOrEmpty(EditorWindow))
                            _project.DTE.Solution.FindProjectItem(EditorWindow).Document.Activate();
                        ProjectConfig.dte.StatusBar.Text = VSStatusBarMessagePrefix + "Project has been Migrated successfully.";
                    }
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }

        #endregion

        #region  ConvertAndMigrateBlazorProject
        private void ConvertAndMigrateBlazorProject()
        {
            // Works through every solution project whose name lacks ".Shared". A migration
            // rewrites the EJ2 package versions and CDN references. A conversion adds package
            // references and layout entries for the chosen theme. Each project is saved, and a
            // success box is shown at the end. Exceptions are logged.
            try
            {
                ServiceProvider serviceProvider = new ServiceProvider((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)(ProjectConfig.dte));
                this.Close();
                VSProject vsProject = (VSProject)_project.Object;
                IWizardImplementation wizImplementation = new IWizardImplementation();
                Dictionary<string, string> missingNugetDetails = new Dictionary<string, string>();
                Dictionary<string, string> missingNuGet = new Dictionary<string, string>();
                List<string> missingPackageName = new List<string>();
                XDocument _projectLines = new XDocument();
                string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET Core" + "\\XmlFiles\\" + "ASPNETCoreConfiguration" + ".xml";
                XDocument aspnetcoreDocument = XDocument.Load(filename);
                string artificateVersion = string.Empty;
                MainWindowViewModel._tempXMLData = aspnetcoreDocument.ToString();
                // "Common" is added to the shared control list on each call so common packages are
                // part of the lookup.
                if (ProjectConfigurator.targetPlatform == TargetPlatform.MVC || ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE || ProjectConfigurator.targetPlatform == TargetPlatform.Blazor)
                    MainWindowViewModel.selectedControls.Add("Common");
                string build_Version = string.Empty;
                string cssName = string.Empty;
                XElement xElement;
                List<string> nugetfileName = new List<string>();
                xElement = XElement.Parse(MainWindowViewModel._tempXMLData);
                // Blazor reads its build from the Versions combo, not cmbversion.
                build_Version = Versions.SelectedItem.ToString();
                // The theme name is lowercased with spaces removed; "Material Dark" becomes
                // "materialdark.css".
                cssName = (this.themes.SelectedValue as Theme).Name.ToLower().Replace(" ", "") + ".css";
                // Set once before the loop. Within the loop it changes only when a project shows
                // the missing-packages prompt, so an earlier answer carries over to later
                // projects.
                _isMissingPackagesProceed = true;
                foreach (Project project in ProjectConfig.dte.Solution.Projects)
                {
                    if (!project.Name.Contains(".Shared"))
                    {
                        string projectPath = System.IO.Path.GetDirectoryName(project.FullName);
                        if (!isConversion)
                        {
                            missingNuGet = _projectWizardBase.MigrationNugetPackage(project.FullName, build_Version);
                            foreach (KeyValuePair<string, string> item in missingNuGet)
                            {
                                if (!missingPackageName.Contains(item.Key))
                                    missingPackageName.Add(item.Key);
                                if (!missingNugetDetails.ContainsKey(item.Key))
                                    missingNugetDetails.Add(item.Key, build_Version);
                            }
                            missingPackageName = _projectWizardBase.GetNuGetName(missingPackageName, build_Version, filename, string.Empty);
                            foreach (string name in missingPackageName)
                            {
                                if (!_projectWizardBase.AssemblyNuGetExist(name, build_Version) && !nugetfileName.Contains(name))
                                {
                                    nugetfileName.Add(name);
                                }
                            }
                            // As in the ASP.NET Core path, a missing list is cleared when the
                            // internet is reachable, so the prompt appears only offline.
                            if (nugetfileName.Count != 0 && BlazorTemplateStudioBase.ProjectWizardBase.CheckForInternetConnection())
                            {
                                nugetfileName.Clear();
                            }
                            this._count = nugetfileName.Count;
                            if (this._count != 0)
                            {
                                int missingItem = 1;
                                _isMissingPackagesProceed = new MissingPackages(nugetfileName, missingItem).IsProceed;
                            }
                            if (_isMissingPackagesProceed)
                            {
                                missingNuGet.Clear();
                                foreach (string nugetName in missingPackageName)
                                {
                                    if (!missingNuGet.ContainsKey(nugetName))
                                        missingNuGet.Add(nugetName, build_Version);
                                }
                                // To Remove Missing assembly based on the missingnugetdetail count
                                foreach (string missingAssemblyName in nugetfileName)
                                {
                                    if (missingNuGet.ContainsKey(missingAssemblyName))
                                        missingNuGet.Remove(missingAssemblyName);
                                }
                                // Package versions in the project file and CDN references in its
                                // files are moved to the chosen build, the CDN without a beta
                                // suffix.
                                MigrateSyncfusionBlazorVersionInProject(project, build_Version);
                                wizImplementation.EditCdnVersionForBlazor(projectPath, build_Version.Replace("-beta", string.Empty), ProjectConfigurator.targetPlatform.ToString());
                                project.Save("");
                            }
                        }
                        else
                        {
                            // Conversion takes package details from the configuration XML for the
                            // selected project kind, then adds the PackageReference entries and a
                            // CDN theme reference to the layout.
                            nugetdetail = _projectWizardBase.GetNuGetDetails(xElement, MainWindowViewModel.selectedControls, nugetfileName, ProjectConfigurator.coreVersion, build_Version, TargetProjectConfigurations.SelectedProject, string.Empty);
                            artificateVersion = _projectWizardBase.AddASPNETCorePackageEntries(project, ProjectConfig.dte, nugetdetail, project.Name, ProjectConfigurator.coreVersion.ToString(), ProjectConfigurator.subPlatform);
                            AddSyncfusionEntryinProject(project, artificateVersion);

                            wizImplementation.EditCSLayoutfile(projectPath, "CDN", cssName, build_Version, TargetProjectConfigurations.SelectedProject, "Blazor");
                            project.Save("");
                        }
                        // The working collections are cleared so each project starts empty.
                        missingNuGet.Clear();
                        missingPackageName.Clear();
                        missingNugetDetails.Clear();
                        nugetfileName.Clear();
                    }
                }
                // The success box is owned by the application's main window, since this window is
                // already closed.
                CustomInternetMessageBox internetMesageBox = new CustomInternetMessageBox(false);
                internetMesageBox.headerText.Content = isConversion ? "Syncfusion Project Conversion" : "Syncfusion Project Migration";
                internetMesageBox.messageText.Text = isConversion ? "The project has been converted into Syncfusion Blazor application successfully." : "The project has been migrated to Syncfusion v" + build_Version + " successfully.";
                internetMesageBox.warningImage.Source = new BitmapImage(new Uri("/Syncfusion.BlazorTemplateStudio.WizardFramework;component/Resources/Successful.png", UriKind.Relative));
                internetMesageBox.Width = 488;
                Grid.SetColumn(internetMesageBox.btnYes, 2);
                internetMesageBox.btnYes.Margin = new Thickness(41, 10, 0, 11);
                internetMesageBox.Owner = Application.Current.MainWindow;
                internetMesageBox.ShowDialog();
                ProjectConfig.dte.StatusBar.Text = isConversion ? VSStatusBarMessagePrefix + "Project has been converted successfully." : VSStatusBarMessagePrefix + "Project has been Migrated successfully.";
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion

        #region  ConvertAndMigrateAngularAndReactProject
        public void ConvertAndMigrateAngularAndReactProject()
        {
            // Migrates or converts an Angular or React project whose client code sits in
            // ClientApp. A migration moves package.json versions and index.html asset links to the
            // chosen build. A conversion adds npm entries, layout entries and a Startup.cs copy
            // step. The method has no exception handler, so errors go to the caller.
            this.Close();
            IWizardImplementation wizImplementation = new IWizardImplementation();
            string build_Version = string.Empty;
            string cssName = string.Empty;
            string targetLocation = string.Empty;
            build_Version = Versions.SelectedItem.ToString();
            targetLocation = aasetFrom.Text;
            cssName = (this.themes.SelectedValue as Theme).Name.ToLower().Replace(" ", "") + ".css";

            if (!isConversion)
            {
                // Each package.json line holding "syncfusion" up to a comma gets its x.y.z version
                // replaced. The "-beta" form is replaced first so its suffix goes too. For
                // example, "^18.1.42-beta" becomes "^" plus the chosen build.
                if (File.Exists(this.targetProjectPath + "\\ClientApp\\package.json"))
                {
                    string projectContent = File.ReadAllText(this.targetProjectPath + "\\ClientApp\\package.json");
                    MatchCollection occurrences1 = Regex.Matches(projectContent, @"syncfusion.*,");
                    foreach (Match occurrence1 in occurrences1)
                    {
                        var r1 = Regex.Match(occurrence1.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}").Value + "-beta";
                        var r2 = Regex.Match(occurrence1.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}").Value;
                        var r3 = occurrence1.Value.Replace(r1, build_Version).Replace(r2, build_Version);
                        projectContent = projectContent.Replace(occurrence1.Value, r3);
                    }
                    File.WriteAllText(this.targetProjectPath + "\\ClientApp\\package.json", projectContent, _projectWizardBase.GetEncodingFormat(this.targetProjectPath + "\\ClientApp\\package.json"));
                    _project.Save("");
                }
                // Angular keeps index.html under ClientApp\src and React under ClientApp\public.
                string filePath = MigrationConfigurations.platformName == PlatFormName.Angular ? (this.targetProjectPath + "\\ClientApp\\src\\index.html") : (this.targetProjectPath + "\\ClientApp\\public\\index.html");
                if (File.Exists(filePath))
                {
                    string content = File.ReadAllText(filePath);
                    // Moving to NPM turns CDN stylesheet tags into local /css/ej2/ links that keep
                    // the CDN file name.
                    if (targetLocation.Contains("NPM"))
                    {
                        MatchCollection occurrences1 = Regex.Matches(content, "<[link|script](?:(?:.*?\\r?\\n*\\s*)*)>");
                        foreach (Match occurrence1 in occurrences1)
                        {
                            if (occurrence1.Value.Contains("cdn.syncfusion.com"))
                            {
                                Match fileName = Regex.Match(occurrence1.Value, "cdn.syncfusion.com.*.css");
                                if (fileName.Success)
                                {
                                    string fileNameString = fileName.Value.Substring(fileName.Value.LastIndexOf("/") + 1);
                                    var cssString = "<link rel=\"stylesheet\" href=\"/css/ej2/" + fileNameString + "\" />";
                                    content = content.Replace(occurrence1.Value, cssString);

                                }
                            }
                        }
                    }
                    else if (targetLocation.Contains("CDN"))
                    {
                        // Moving to CDN turns local css/ej2 links into CDN links for the build.
                        // Tags already on the CDN get their x.y.z version replaced, in both cases
                        // without a beta suffix.
                        MatchCollection occurrences1 = Regex.Matches(content, "<[link|script](?:(?:.*?\\r?\\n*\\s*)*)>");
                        foreach (Match occurrence1 in occurrences1)
                        {
                            if (occurrence1.Value.Contains("css/ej2"))
                            {
                                Match fileName = Regex.Match(occurrence1.Value, "ej2.*.css");
                                if (fileName.Success)
                                {
                                    string fileNameString = fileName.Value.Substring(fileName.Value.LastIndexOf("/") + 1);
                                    var cssString = "<link rel=\"stylesheet\" href=\"https://cdn.syncfusion.com/ej2/" + build_Version.Replace("-beta", string.Empty) + "/" + fileNameString + "\" />";
                                    content = content.Replace(occurrence1.Value, cssString);

                                }
                            }
                            else if (occurrence1.Value.Contains("cdn.syncfusion.com"))
                            {
                                var r1 = Regex.Match(occurrence1.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}").Value;
                                var value = occurrence1.Value.Replace(r1, build_Version.Replace("-beta", string.Empty));
                                content = content.Replace(occurrence1.Value, value);
                            }
                        }
                    }
                    File.WriteAllText(filePath, content, _projectWizardBase.GetEncodingFormat(filePath));
                }
                _project.Save("");
            }
            else
            {
                // Conversion adds the npm dependencies, a theme reference in the layout, and a
                // Startup.cs step that copies theme files at run time.
                AddSyncfusionNPMEntry(build_Version);
                wizImplementation.EditCSLayoutfile(this.targetProjectPath, targetLocation, cssName, build_Version, TargetProjectConfigurations.SelectedProject, ProjectConfigurator.targetPlatform.ToString());
                this.StartupCsFileEntry();
                _project.Save("");
            }
            CustomInternetMessageBox internetMesageBox = new CustomInternetMessageBox(false);
            internetMesageBox.headerText.Content = isConversion ? "Syncfusion Project Conversion" : "Syncfusion Project Migration";
            internetMesageBox.messageText.Text = isConversion && MigrationConfigurations.platformName == PlatFormName.Angular ? "The project has been converted into Syncfusion Angular application successfully." : isConversion && MigrationConfigurations.platformName == PlatFormName.React ? "The project has been converted into Syncfusion React application successfully." : "The project has been migrated to Syncfusion v" + build_Version + " successfully.";
            internetMesageBox.warningImage.Source = new BitmapImage(new Uri("/Syncfusion.BlazorTemplateStudio.WizardFramework;component/Resources/Successful.png", UriKind.Relative));
            internetMesageBox.Width = 488;
            Grid.SetColumn(internetMesageBox.btnYes, 2);
            internetMesageBox.btnYes.Margin = new Thickness(41, 10, 0, 11);
            internetMesageBox.Owner = Application.Current.MainWindow;
            internetMesageBox.ShowDialog();
            ProjectConfig.dte.StatusBar.Text = isConversion ? VSStatusBarMessagePrefix + "Project has been converted successfully." : VSStatusBarMessagePrefix + "Project has been Migrated successfully.";

        }

        public void AddSyncfusionNPMEntry(string npmVersion)
        {
            // Takes the NPM entries of the Common product in the ASP.NET Core configuration XML;
            // First throws when no such product exists.
            IEnumerable<XElement> ej2Elements = (from el in XElement.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET Core" + "\\XmlFiles\\" + "ASPNETCoreConfiguration.xml").Elements("Product")
                                                 where el.Attribute("name").Value.Trim() == "Common"
                                                 select el).First().Element("NPM").Elements();
            string projectContent = File.ReadAllText(this.targetProjectPath + "\\ClientApp\\package.json");
            // Each entry is inserted right after the opening of "dependencies", so walking the
            // list in reverse keeps the XML order: A then B become B, then A above it, giving A,
            // B.
            foreach (XElement element in ej2Elements.Reverse())
            {
                if (element.Attribute("ProjectType").Value.Contains(TargetProjectConfigurations.SelectedProject))
                {
                    string _nugetName = element.Attribute("Name").Value;
                    if (_nugetName.Contains("syncfusion"))
                    {
                        Match match = Regex.Match(projectContent, "\"\\s*dependencies\\s*\"\\s*:\\s*{");
                        if (match.Success)
                        {
                            // The stored name gets an "@" prefix and a caret range. A name
                            // "syncfusion/x" becomes "@syncfusion/x": "^" plus the version.
                            projectContent = projectContent.Replace(match.Value, match.Value + Environment.NewLine + new string(' ', 4) + "\"@" + _nugetName + "\":\"^" + npmVersion + "\",");
                        }
                    }
                }
            }
            File.WriteAllText(this.targetProjectPath + "\\ClientApp\\package.json", projectContent, _projectWizardBase.GetEncodingFormat(this.targetProjectPath + "\\ClientApp\\package.json"));
            _project.Save("");
        }

        public void AddSyncfusionEntryinProject(Project project, string syncfusionEntry)
        {
            // Inserts the PackageReference text into the project file. It goes before the close of
            // an ItemGroup that ends with a self-closing PackageReference, or else into a new
            // ItemGroup before </Project>. The file is written with its own encoding and the
            // project saved.
            string projectContent = File.ReadAllText(project.FullName);
            Match match = Regex.Match(projectContent, @"\s*<\s*PackageReference\s*Include\s*=.*/>\s*</ItemGroup>");
            if (!match.Success)
            {
                if (MigrationConfigurations.platformName == PlatFormName.Blazor)
                {
                    Match match1 = Regex.Match(projectContent, "</Project>");
                    if (match1.Success)
                    {
                        // For Blazor a new ItemGroup is added here while match stays unsuccessful.
                        // The check below then finds that exact ItemGroup already present and adds
                        // no second copy.
                        projectContent = projectContent.Replace(match1.Value, "<ItemGroup>" + Environment.NewLine + syncfusionEntry + Environment.NewLine + "</ItemGroup>" + Environment.NewLine + match1.Value);
                    }
                }
                else
                {
                    match = Regex.Match(projectContent, @"<\s*PackageReference\s*Include\s*=\s*.*>\s*<\s*PackageReference\s*>\s*</ItemGroup>");
                }
            }
            // Without a suitable ItemGroup, a new one is placed before </Project> unless the same
            // block is already in the file.
            if (!match.Success)
            {
                Match match1 = Regex.Match(projectContent, @"</Project>");
                if (match1.Success)
                {
                    projectContent = projectContent.Contains("<ItemGroup>" + Environment.NewLine + syncfusionEntry + Environment.NewLine + "</ItemGroup>") ? projectContent : projectContent.Replace(match1.Value, "\n" + " <ItemGroup>" + "\r\n" + syncfusionEntry + "\n" + "</ItemGroup>" + "\n" + match1.Value);
                }
            }
            // The entry goes on its own line just before the matched PackageReference and the
            // ItemGroup's closing tag.
            if (match.Success)
            {
                projectContent = projectContent.Replace(match.Value, (Environment.NewLine + syncfusionEntry + match.Value));
            }
            File.WriteAllText(project.FullName, projectContent, _projectWizardBase.GetEncodingFormat(project.FullName));
            project.Save("");
        }

        public void StartupCsFileEntry()
        {
            // Adds startup code to Configure that copies theme files at run time, then prepends a
            // using directive for System.IO.
            string content = File.ReadAllText(this.targetProjectPath + "\\Startup.cs");
            string copyFileLine = string.Empty;
            // One File.Copy line is built for every theme in the combo, not only the selected one,
            // each from the npm styles folder to wwwroot\css\ej2.
            foreach (var item in themes.Items)
            {
                var css = (item as Theme).Name.ToLower().Replace(" ", "") + ".css";
                if (String.IsNullOrEmpty(copyFileLine))
                    copyFileLine = copyFileLine + new string(' ', 20) + "File.Copy(Path.Combine(Directory.GetCurrentDirectory(), @\"ClientApp\", @\"node_modules\", @\"@syncfusion\", @\"ej2-js-es5\", @\"styles\", @\"" + css + "\"), Path.Combine(Directory.GetCurrentDirectory(), @\"wwwroot\", @\"css\", @\"ej2\", @\"" + css + "\"));";
                else
                    copyFileLine = copyFileLine + "\r\n" + new string(' ', 20) + "File.Copy(Path.Combine(Directory.GetCurrentDirectory(), @\"ClientApp\", @\"node_modules\", @\"@syncfusion\", @\"ej2-js-es5\", @\"styles\", @\"" + css + "\"), Path.Combine(Directory.GetCurrentDirectory(), @\"wwwroot\", @\"css\", @\"ej2\", @\"" + css + "\"));";
            }
            // The copies run only when ClientApp's npm folder exists and wwwroot\css\ej2 does not
            // yet exist. The folder is created first, so File.Copy does not meet existing files on
            // later runs.
            string stringToAppend = new string(' ', 12) + "if(Directory.Exists(Path.Combine(Directory.GetCurrentDirectory(), @\"ClientApp\", @\"node_modules\", @\"@syncfusion\")))" + "\r\n" + new string(' ', 12) + "{" + "\r\n" + new string(' ', 16) + "if (!Directory.Exists(Path.Combine(Directory.GetCurrentDirectory(), @\"wwwroot\", @\"css\", @\"ej2\")))" + "\r\n" + new string(' ', 16) + "{" + "\r\n" + new string(' ', 20) + "Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), @\"wwwroot\", @\"css\", @\"ej2\"));" + "\r\n" + "" + copyFileLine + "" + "\r\n" + new string(' ', 16) + "}" + "\r\n" + new string(' ', 12) + "}";

            // The pattern needs the Configure parameter list on one line followed by its opening
            // brace. Without a match the block is not added, but the using line still is.
            Match match = Regex.Match(content, "public\\s*void\\s*Configure\\s*\\(.*\\s*{");
            if (match.Success)
            {
                content = content.Replace(match.Value, match.Value + "\r\n" + stringToAppend);
            }
            content = content.Replace(content, "using System.IO;" + "\r\n" + content);
            File.WriteAllText(this.targetProjectPath + "\\Startup.cs", content, _projectWizardBase.GetEncodingFormat(this.targetProjectPath + "\\Startup.cs"));
        }
        #endregion
        //==============================================================================================
        // MigrateSyncfusionBlazorVersionInProject
        //==============================================================================================
        /// <summary>
        /// This method is used to Migrte the Syncfusion version based on the user selected version in 
        /// version combobox.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="nugetVersion"></param>
        #region
        private void MigrateSyncfusionBlazorVersionInProject(Project project, string nugetVersion)
        {
            string projectContent = File.ReadAllText(project.FullName);
            MatchCollection matches = Regex.Matches(projectContent, @"<\s*PackageReference\s*Include.*Syncfusion.EJ2.*\s*\/>");
            foreach (Match occurance in matches)
            {
                var nugetname = Regex.Match(occurance.Value, @"[\d]{1,2}\.[\d]\.[\d]\.[\d]{1,2}.*\/>").Value;
                var value = occurance.Value.Replace(nugetname, nugetVersion + "\"/>");
                projectContent = projectContent.Replace(occurance.Value, value);
            }
            File.WriteAllText(project.FullName, projectContent, _projectWizardBase.GetEncodingFormat(project.FullName));
        }
        #endregion
        //==============================================================================================
        // removeNpmEntry
        //==============================================================================================
        /// <summary>
        ///  This method is used to remove the syncfusion npm entry after migration
        /// </summary>
        /// <param name="ProjectPath"></param>

        #region
        public void removeNpmEntry(string ProjectPath)
        {
            // Only package.json in ProjectPath itself is read, and only the first matching entry
            // is removed.
            string fileName = ProjectPath + @"\package.json";
            if (File.Exists(fileName))
            {
                string content = File.ReadAllText(fileName);
                // This matches the ej2-js-es5 dependency from its key to its quoted value, with
                // one comma beside it, so package.json stays valid.
                Match fileNameLine = Regex.Match(content, ",\\s*\"@syncfusion/ej2-js-es5\":\\s*\"[^\"]*\"|\"@syncfusion/ej2-js-es5\":\\s*\"[^\"]*\"\\s*,|\"@syncfusion/ej2-js-es5\":\\s*\"[^\"]*\"");
                if (fileNameLine.Success)
                {
                    content = content.Replace(fileNameLine.Value, "");
                    System.IO.File.WriteAllText(fileName, content, _projectWizardBase.GetEncodingFormat(fileName));
                }
            }
        }
        #endregion
        //==============================================================================================
        // UninstallSyncfusionNPM
        //==============================================================================================
        /// <summary>
        /// This method is used for uninstall Syncfusion NPM.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="NPMInstallerPath"></param>
        /// <param name="dte"></param>
        /// <param name="buildVersion"></param>

        #region
        public void UninstallSyncfusionNPM(Project project, string NPMInstallerPath, EnvDTE80.DTE2 dte, string buildVersion)
        {
            try
            {
                string[] versons = buildVersion.Split('.');
                string ej2 = string.Empty;
                if ((int.Parse(versons[0]) == 16 && int.Parse(versons[1]) >= 3) || int.Parse(versons[0]) > 16)
                {
                    ej2 = "@syncfusion/ej2-js-es5";
                }
                else
                {
                    ej2 = "@syncfusion/ej2";
                }

                // npm runs only when package.json exists and the internet is reachable; otherwise
                // nothing happens.
                if (System.IO.File.Exists(NPMInstallerPath + "\\package.json") && BlazorTemplateStudioBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = "cmd.exe";
                    string arguments = "/c npm uninstall " + ej2 + " --save-dev";
                    process.StartInfo.Arguments = arguments;
                    process.StartInfo.RedirectStandardError = false;
                    process.StartInfo.RedirectStandardOutput = false;
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    // With UseShellExecute set and no WorkingDirectory, cmd starts in the
                    // process's current directory. That directory is changed for the whole Visual
                    // Studio process and is not restored.
                    Environment.CurrentDirectory = NPMInstallerPath;
                    try
                    {
                        dte.StatusBar.Text = "Syncfusion: " + project.Name + ", Uninstalling Syncfusion EJ2 NPM ...";
                        process.Start();
                        // The call blocks until npm finishes, and failures to start are ignored.
                        process.WaitForExit();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                _projectWizardBase.ShowMessage("An Exception has been thrown while adding Syncfusion EJ2 NPM to the project");

            }
        }
        #endregion

        #region removeexisistingCoreAssetEntries
        //==============================================================================================
        // removeExisistingAssetEntries
        //==============================================================================================
        /// <summary>
        /// This method is used to remove the assets based on the selected asset to avoid both asset at layout.
        /// </summary>
        /// <param name="selectedAsset"></param>
        /// <param name="projectPath"></param>
        /// <returns></returns>

        #region  RemoveExistingAssetEntries
        public string removeExisistingCoreAssetEntries(string projectPath, string selectedAsset)
        {
            // ASP.NET Core counterpart of RemoveExistingAssetEntries. It works on the layout's
            // ~/css/ej2 and ~/js/ej2 tags, or on CDN tags, and returns the removed theme file name
            // or empty.
            string fileName = projectPath + "\\Views\\Shared\\_Layout.cshtml";
            string content = System.IO.File.ReadAllText(fileName);
            string assetName = string.Empty;
            if (selectedAsset.ToLower().Contains("cdn"))
            {
                Match cssEntryFromcdn = Regex.Match(content, "<link\\s*.*~/css/ej2/(.*?)\"\\s*/>");
                if (cssEntryFromcdn.Success)
                {

                    content = content.Replace(cssEntryFromcdn.Value + "\r\n", string.Empty);
                    assetName = cssEntryFromcdn.Groups[1].ToString();
                }
                Match JSEntryFromCdn = Regex.Match(content, "<script\\s*.*~/js/ej2/(.*?)\"\\s*>\\s*</script>");
                if (JSEntryFromCdn.Success)
                {
                    content = content.Replace(JSEntryFromCdn.Value + "\r\n", string.Empty);
                }

                Match cdnLinkEntry = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)/.*?\"\\s*/>");
                if (cdnLinkEntry.Success)
                {
                    string majorVersion = cmbversion.SelectedItem.ToString().Replace("." + cmbversion.SelectedItem.ToString().Split('.')[2] + ".", ".");
                    if (_projectWizardBase.isBetaBuild(selectedComboVersion))
                    {
                        majorVersion += "-beta";
                    }
                    content = content.Replace(cdnLinkEntry.Groups[1].Value, majorVersion);
                }
                System.IO.File.WriteAllText(fileName, content, _projectWizardBase.GetEncodingFormat(fileName));
                return assetName;
            }
            else
            {
                Match linkEntry = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/.*/(.*?)\"\\s*/>");
                if (linkEntry.Success)
                {
                    content = content.Replace(linkEntry.Value + "\r\n", string.Empty);
                    assetName = linkEntry.Groups[1].ToString();
                }
                else
                {
                    Match linkEntryFromNPM = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>");
                    if (linkEntryFromNPM.Success)
                    {
                        content = content.Replace(linkEntryFromNPM.Value + "\r\n", string.Empty);
                        assetName = linkEntryFromNPM.Groups[1].ToString();
                    }
                }
                Match scriptEntry = Regex.Match(content, "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>");
                if (scriptEntry.Success)
                {
                    content = content.Replace(scriptEntry.Value + "\r\n", string.Empty);
                }
                System.IO.File.WriteAllText(fileName, content, _projectWizardBase.GetEncodingFormat(fileName));
                return assetName;
            }
        }
        #endregion
        #endregion
        #region missingScripts
        //==============================================================================================
        // GetIgnoreScriptsFolderList
        //==============================================================================================
        /// <summary>
        /// This method is used to GetIgnore scripts folder list.
        /// </summary>
        #region
        public void GetIgnoreScriptsFolderList()
        {
            try
            {
                // Reads the IgnoreScriptsFolder folder names from the ASP.NET Core configuration
                // XML when that file exists. Errors are shown and logged.
                string assemblyXmlFilePath = File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET Core" + "\\XmlFiles\\" + "ASPNETCoreConfiguration.xml") ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET Core" + "\\XmlFiles\\" + "ASPNETCoreConfiguration.xml" : string.Empty;
                if (!string.IsNullOrEmpty(assemblyXmlFilePath))
                {
                    XElement ejElement = XElement.Load(assemblyXmlFilePath);
                    IEnumerable<XElement> ej2Elements = ejElement.Descendants("IgnoreScriptsFolder").First().Descendants(XName.Get("FolderName"));
                    foreach (XElement element in ej2Elements)
                    {
                        string fileName = element.Attribute(XName.Get("Name")).Value;
                        this._ignoreScriptsFolderList.Add(fileName);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // GetOverallScriptFilesList
        //==============================================================================================
        /// <summary>
        /// This method is used to Get overall script files list.
        /// </summary>
        #region
        public void GetOverallScriptFilesList()
        {
        }
        #endregion
        //==============================================================================================
        // GetScriptFiles
        //==============================================================================================
        /// <summary>
        /// This method is used to get script files
        /// </summary>
        /// <param name="_projectPath"></param>
        /// <param name="searchpattern"></param>
        /// <returns></returns>

        #region
        public List<string> GetScriptFiles(string _projectPath, string searchpattern)
        {
            // Collects the file names matching searchpattern under _projectPath into
            // _overallScriptList and returns it. For CDN assets it also records in _scriptDetails
            // the install subfolder holding each script. Checks go in the order common,
            // datavisualization, mobile, web, external, and empty means not found.
            try
            {
                string folder = string.Empty;
                foreach (string file in Directory.GetFiles(_projectPath, searchpattern, SearchOption.AllDirectories))
                {
                    foreach (string folderName in this._ignoreScriptsFolderList)
                    {
                        // The file is taken once for each ignore entry its path does not contain.
                        // Duplicates are then dropped by the Contains checks.
                        if (!file.Contains(folderName))
                        {
                            string fileName = Path.GetFileName(file);
                            if (!this._overallScriptList.Contains(fileName))
                            {
                                this._overallScriptList.Add(fileName);
                            }
                            if (this.assetsFrom == AssetsFrom.CDN)
                            {
                                string result = _projectWizardBase.GetTargetBuildInstalledLocation(cmbversion.SelectedValue.ToString(), MigrationConfigurations.platformName) + @"JavaScript\assets\";
                                folder = File.Exists(result + @"scripts\common\" + fileName) ? "/common/" : File.Exists(result + @"scripts\datavisualization\" + fileName) ? "/datavisualization/" : File.Exists(result + @"scripts\mobile\" + fileName) ? "/mobile/" : File.Exists(result + @"scripts\web\" + fileName) ? "/web/" : File.Exists(result + @"external\" + fileName) ? "/assets/external/" : string.Empty;
                                if (!this._scriptDetails.ContainsKey(fileName))
                                {
                                    this._scriptDetails.Add(fileName, folder);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
            return this._overallScriptList;
        }
        #endregion
        //==============================================================================================
        // GetFrameworkversion
        //==============================================================================================
        /// <summary>
        /// This method is used to GetFrameworkversion.
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <returns></returns>

        #region
        public string GetFrameworkversion(string projectFilePath)
        {
            // Loads the project as XML and reads TargetFrameworkVersion in the MSBuild 2003
            // namespace. The last match wins, and a project without it, or one that fails to load,
            // gives an empty string.
            string platformVersion = string.Empty;
            try
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                xDoc.Load(projectFilePath);
                XElement root = XElement.Load(projectFilePath);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
                nsmgr.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");
                foreach (XmlNode node in xDoc.SelectNodes("//x:TargetFrameworkVersion", nsmgr))
                {
                    platformVersion = node.InnerText.ToString();
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
            return platformVersion;
        }
        #endregion
        //==============================================================================================
        // MigrateSyncfusionAssembliesInViewes
        //==============================================================================================
        /// <summary>
        /// Migrate the Syncfusion assemblies in views
        /// </summary>
        /// <param name="dte"></param>
        /// <param name="version"></param>
        /// <param name="projectTargetPath"></param>
        /// <param name="searchpattern"></param>

        #region
        internal void MigrateSyncfusionAssembliesInViewes(EnvDTE80.DTE2 dte, string version, string projectTargetPath, string searchpattern)
        {
            try
            {
                // For each file matching searchpattern, it updates Syncfusion assembly entries to
                // the new version. Entries are dropped when not wanted for the build, and the file
                // is written, saved and closed only when Syncfusion entries exist.
                foreach (string file in Directory.GetFiles(projectTargetPath, searchpattern, SearchOption.AllDirectories))
                {
                    var encoding = GetEncoding(file);
                    string fileName = Path.GetFileName(file);
                    ProjectItem item = dte.Solution.FindProjectItem(fileName);
                    int build = Convert.ToInt32(this.selectedComboVersion.Split('.')[0] + this.selectedComboVersion.Split('.')[1]);
                    string content = System.IO.File.ReadAllText(file, encoding);
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"Syncfusion(.*?)Culture");
                    System.Text.RegularExpressions.MatchCollection matches = regex.Matches(content);
                    synMatches = matches;
                    System.Text.RegularExpressions.Regex ajaxMinregex = new System.Text.RegularExpressions.Regex(@"AjaxMin(.*?)Culture");
                    System.Text.RegularExpressions.MatchCollection matchesajaxMin = ajaxMinregex.Matches(content);
                    VSProject vsProject = MigrationConfigurations.platformName != PlatFormName.WEBSITE ? (VSProject)_project.Object : null;
                    System.Text.RegularExpressions.Regex regexVersion = new System.Text.RegularExpressions.Regex(@"[V|v]ersion\s*=\s*[\d]{1,2}\.[\d]{1," + _subversion + @"}\.[\d]{1,2}\.[\d]{1,3}");
                    string replacedString;
                    string ajaxMinAssemblyVersion = "4.57.4561.28951";
                    if (matches.Count > 0)
                    {
                        try
                        {
                            bool addAssembly;
                            foreach (System.Text.RegularExpressions.Match match in matches)
                            {
                                addAssembly = true;
                                // The assembly name is the text before the first comma.
                                // Syncfusion.Core is removed from 13.2 on and
                                // Syncfusion.EJ.PdfViewer before 14.1, by deleting its add element
                                // from the assemblies section.
                                string targetBlock = match.Value.Contains(',') ? match.Value.Split(',')[0] : match.Value;
                                if ((targetBlock == "Syncfusion.Core" && build >= 132) || (targetBlock == "Syncfusion.EJ.PdfViewer" && build < 141))
                                {
                                    addAssembly = false;
                                    List<XElement> showAssemblies = null;
                                    if (!addAssembly)
                                    {
                                        XDocument doc = XDocument.Parse(content);
                                        showAssemblies = doc.Element("configuration").Element("system.web").Element("compilation").Element("assemblies").Elements("add").ToList();
                                        if (showAssemblies.Count != 0)
                                        {
                                            foreach (var show in showAssemblies)
                                            {
                                                if (show.Attribute("assembly").ToString().Contains(targetBlock))
                                                {
                                                    show.Remove();
                                                }
                                            }
                                            content = doc.ToString();
                                        }
                                    }
                                }

                                if (addAssembly)
                                {
                                    dte.StatusBar.Text = VSStatusBarMessagePrefix + "Adding Syncfusion assemblies to web.config...";
                                    if (match.Value.Contains("11.4"))
                                    {
                                        this._subversion = "5";
                                    }
                                    // MVC assemblies get mvcAssemblyVersion, other MVC-style
                                    // entries the version argument, and ASP.NET or website entries
                                    // defaultVersion from MigrateProject.
                                    if (match.Value.ToLower().Contains("mvc"))
                                        replacedString = Regex.Replace(match.Value, @"[V|v]ersion\s*=\s*[\d]{1,2}\.[\d]{1," + _subversion + @"}\.[\d]{1,2}\.[\d]{1,3}", @"Version=" + this.mvcAssemblyVersion + "", RegexOptions.Singleline);
                                    else
                                        replacedString = MigrationConfigurations.platformName != PlatFormName.ASPNET && MigrationConfigurations.platformName != PlatFormName.WEBSITE ? Regex.Replace(match.Value, @"[V|v]ersion\s*=\s*[\d]{1,2}\.[\d]{1," + _subversion + @"}\.[\d]{1,2}\.[\d]{1,3}", @"Version=" + version + "", RegexOptions.Singleline) : Regex.Replace(match.Value, @"[V|v]ersion\s*=\s*[\d]{1,2}\.[\d]{1,}\.[\d]{1,2}\.[\d]{1,3}", @"Version=" + defaultVersion + "", RegexOptions.Singleline);
                                    // Renamed assemblies are mapped to the name that fits the
                                    // selected build before the text is swapped in.
                                    replacedString = ReplaceAssemblyName(replacedString);
                                    content = content.Replace(match.Value, replacedString);
                                }
                            }
                            // AjaxMin entries are given the fixed version above, but only in files
                            // that also hold Syncfusion entries.
                            if (matchesajaxMin.Count > 0)
                            {
                                foreach (Match matchtemp in matchesajaxMin)
                                {
                                    replacedString = Regex.Replace(matchtemp.Value, @"[V|v]ersion\s*=\s*[\d]{1,2}\.[\d]{1," + _subversion + @"}\.[\d]{1,2}\.[\d]{1,3}", @"Version=" + ajaxMinAssemblyVersion + "", RegexOptions.Singleline);
                                    content = content.Replace(matchtemp.Value, replacedString);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.Message);
                            Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                        }
                    }
                    if (matches.Count > 0)
                    {
                        System.IO.File.WriteAllText(file, content, encoding);
                        this.SaveItem(dte, item);
                        if (vsProject != null)
                            vsProject.Project.Save("");
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // ReplaceAssemblyName
        //==============================================================================================
        /// <summary>
        /// This method is used to Replace assembly name.
        /// </summary>
        /// <param name="assemblyValue"></param>
        /// <returns></returns>
        #region
        public string ReplaceAssemblyName(string assemblyValue)
        {
            try
            {
                // Loads UpdatedAssemblies from the MVC or ASP.NET ProjectConfigurations.xml. For
                // each entry whose old or new name appears, it picks the new name when the
                // selected build is later than UpdatedFrom, or the old name otherwise.
                List<System.Xml.Linq.XElement> updatedAssemblies = (MigrationConfigurations.platformName != PlatFormName.ASPNET && MigrationConfigurations.platformName != PlatFormName.WEBSITE ? System.Xml.Linq.XElement.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET MVC" + "\\XmlFiles\\" + "ProjectConfigurations.xml") : System.Xml.Linq.XElement.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET" + "\\XmlFiles\\" + "ProjectConfigurations.xml")).Element("UpdatedAssemblies").Elements().ToList();
                if (updatedAssemblies != null && updatedAssemblies.Count() != 0)
                {
                    foreach (var assemblyDetails in updatedAssemblies)
                    {
                        if (assemblyValue.ToLower().Contains(assemblyDetails.Attribute("OldName").Value.ToLower()) || assemblyValue.ToLower().Contains(assemblyDetails.Attribute("NewName").Value.ToLower()))
                        {
                            if (Convert.ToInt32(this.selectedComboVersion.Replace(".", string.Empty)) > Convert.ToInt32(assemblyDetails.Attribute("UpdatedFrom").Value.Replace(".", string.Empty)))
                            {
                                assemblyValue = assemblyValue.Replace(assemblyDetails.Attribute("OldName").Value, assemblyDetails.Attribute("NewName").Value);
                            }
                            else
                            {
                                assemblyValue = assemblyValue.Replace(assemblyDetails.Attribute("NewName").Value, assemblyDetails.Attribute("OldName").Value);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Exception occurred while replace the assembly name in webconfig value or assembly value in migrate() method.", "Error");
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
            return assemblyValue;
        }
        #endregion
        //==============================================================================================
        // SaveItem
        //==============================================================================================
        /// <summary>
        /// This method is used to SaveItem.
        /// </summary>
        /// <param name="dte"></param>
        /// <param name="item"></param>

        #region
        internal void SaveItem(EnvDTE80.DTE2 dte, EnvDTE.ProjectItem item)
        {
            try
            {
                // Saves the item and closes its document with a prompt, unless an open document
                // window has the item's name as caption, ignoring case. In that case the document
                // is left open and unsaved.
                bool needClose = false;
                if (item != null)
                {
                    try
                    {
                        if (dte.ActiveDocument != null)
                        {
                            foreach (Document item1 in dte.ActiveDocument.Collection)
                            {
                                if (item1.ActiveWindow != null)
                                {
                                    needClose = item1.ActiveWindow.Caption.ToLower() == item.Name.ToLower() ? true : false;
                                    if (needClose)
                                        break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    if (!needClose)
                    {
                        // An item not already open is opened in its primary view first so that its
                        // Document exists for the save and close.
                        if (!item.get_IsOpen("{FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF}"))
                        {
                            item.Open(EnvDTE.Constants.vsViewKindPrimary);

                        }

                        if (!item.Saved)
                        {
                            item.Save(""); //Save the item          
                        }
                        item.Document.Close(vsSaveChanges.vsSaveChangesPrompt);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // AddHintPath
        //==============================================================================================
        /// <summary>
        /// This method is used to Add the hint path.
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <param name="projectFileEntry"></param>
        #region
        internal void AddHintPath(string projectFilePath, string projectFileEntry)
        {
            try
            {
                // Adds a HintPath of projectFileEntry plus the assembly name plus ".dll" to each
                // Syncfusion Reference that has none. It also adds Private True when missing, then
                // saves the file. ElementAt(i) reaches the same Reference as item, since i counts
                // the loop position.
                XElement xmlTree;
                XDocument projectFile = XDocument.Load(projectFilePath);
                XNamespace xmlNameSpace = projectFile.Root.Name.Namespace;
                string assembly = string.Empty;
                XElement privateEntry = new XElement(xmlNameSpace + "Private", "True");
                int i = 0;
                foreach (XElement item in projectFile.Root.Elements(xmlNameSpace + "ItemGroup").Elements(xmlNameSpace + "Reference"))
                {
                    // The assembly name is the Include text before the first comma;
                    // "Syncfusion.EJ2, Version=..." gives "Syncfusion.EJ2".
                    assembly = item.Attribute("Include").Value.Split(',')[0];
                    xmlTree = new XElement(xmlNameSpace + "HintPath", projectFileEntry + assembly + ".dll");
                    if (!item.ToString().Contains("HintPath") && assembly.Contains("Syncfusion"))
                    {
                        projectFile.Root.Elements(xmlNameSpace + "ItemGroup").Elements(xmlNameSpace + "Reference").ElementAt(i).Add(xmlTree);
                        if (!item.ToString().Contains("Private"))
                        {
                            projectFile.Root.Elements(xmlNameSpace + "ItemGroup").Elements(xmlNameSpace + "Reference").ElementAt(i).Add(privateEntry);
                        }
                    }
                    i++;
                }
                projectFile.Save(projectFilePath);
            }
            catch (Exception exception)
            {
                MessageBox.Show("Exception occurred while adding hintpath for installed location assemblies.", "Error");
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // RemoveHintPath
        //==============================================================================================
        /// <summary>
        /// This method is used to remove the hint path.
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <param name="assembliesList"></param>

        #region
        internal void RemoveHintPath(string projectFilePath, List<string> assembliesList)
        {
            // Removes HintPath elements whose content contains each listed assembly name. The file
            // is written only when at least one was removed.
            string projectFileContent = File.ReadAllText(projectFilePath);
            int matchCount = 0;
            foreach (string item in assembliesList)
            {
                Regex regex = new Regex(@"<HintPath>([\r\n]|(.*?" + item + @")(.*?))*</HintPath>");
                MatchCollection matches = regex.Matches(projectFileContent);
                projectFileContent = regex.Replace(projectFileContent, "");
                // matchCount adds up the match counts of all assemblies. That total decides whether
                // the file is written.
                matchCount += matches.Count;
            }
            try
            {
                if (matchCount > 0)
                {
                    File.WriteAllText(projectFilePath, projectFileContent, _projectWizardBase.GetEncodingFormat(projectFilePath));
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                MessageBox.Show(exception.Message);
            }
        }
        #endregion
        //==============================================================================================
        // DeleteFolder
        //==============================================================================================
        /// <summary>
        /// This method is used to delete the folder.
        /// </summary>
        /// <param name="folderName"></param>
        #region
        public void DeleteFolder(string folderName)
        {
            // Non-website projects delete the folder item through the project system. Websites
            // keep the folder and delete only its files whose names without extension are in
            // _webAPIFilesList.
            try
            {
                if (MigrationConfigurations.platformName != PlatFormName.WEBSITE)
                    _project.ProjectItems.Item(folderName).Delete();
                else
                {
                    foreach (var fileName in Directory.GetFiles(this.targetProjectPath + "\\" + folderName))
                    {
                        if (_webAPIFilesList.Contains(Path.GetFileNameWithoutExtension(fileName)))
                        {
                            File.Delete(this.targetProjectPath + "\\" + folderName + "\\" + Path.GetFileName(fileName));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // GetInstallLocation
        //==============================================================================================
        /// <summary>
        /// This method is used to Get install location path.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="platForm"></param>
        /// <returns></returns>

        #region
        public string GetInstallLocation(string assembly, PlatFormName platForm)
        {
            // Reads the install folder of the selected build, or the extension's own version when
            // nothing is selected, from the local-machine registry. It returns empty when that
            // build's key is missing.
            string buildVersion = string.Empty;
            string result = string.Empty;
            string version = cmbversion.SelectedItem == null ? FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion : cmbversion.SelectedItem.ToString();
            RegistryKey installedRegistry = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Syncfusion\\Essential Suite\\InstalledVersions\\" + version);
            if (installedRegistry == null)
            {
                return result;
            }
            string[] versions = version.Split('.');
            // Builds 16.2 and later read a per-platform EJ2 install value from the registry. Older
            // builds read the key's default value.
            if ((int.Parse(versions[0]) == 16 && int.Parse(versions[1]) >= 2) || int.Parse(versions[0]) > 16)
            {
                if (platForm == PlatFormName.ASPNETCORE)
                {
                    result = installedRegistry.GetValue("ASP.NET CORE - EJ2") as string;
                }
                else
                {
                    result = installedRegistry.GetValue("ASP.NET MVC - EJ2") as string;
                }
                string completeLocation = result + @"precompiledassemblies\";
            }
            else
            {
                result = installedRegistry.GetValue("") as string;
                string completeLocation = result + @"precompiledassemblies\" + version;
            }
            return result;
        }
        #endregion
        //==============================================================================================
        // DirectoryCopy
        //==============================================================================================
        /// <summary>
        /// This method is used to copy the directory.
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="copySubDirs"></param>

        #region
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Copies sourceDirName into destDirName, recursing into subfolders when copySubDirs is
            // set. Existing files are not overwritten: CopyTo with false throws, and the catch
            // logs it and ends the copy at that level.
            try
            {
                // Get the subdirectories for the specified directory.
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                // The subfolder list is taken before the destination is created, so a destination
                // inside the source is not copied into itself.
                DirectoryInfo[] dirs = dir.GetDirectories();

                if (!dir.Exists)
                {
                    throw new DirectoryNotFoundException(
                        "Source directory does not exist or could not be found: "
                        + sourceDirName);
                }

                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                // Get the files in the directory and copy them to the new location.
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string temppath = System.IO.Path.Combine(destDirName, file.Name);
                    file.CopyTo(temppath, false);
                }

                // If copying subdirectories, copy them and their contents to new location.
                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        #endregion
        //==============================================================================================
        // Versions_SelectionChanged
        //==============================================================================================
        /// <summary>
        /// This method is used when the version comboBox selection is changed then it will be called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        #region
        private void Versions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #endregion
        //==============================================================================================
        // PART_EditableTextBox_TextChanged
        //==============================================================================================
        /// <summary>
        /// This method is used when the text in textbox got changed then it will be called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region
        private void PART_EditableTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Convert is enabled only while the typed text equals one of the Versions items.
            TextBox textBox = (sender as TextBox);

            if (Versions.Items.Contains(textBox.Text))
            {
                convert.IsEnabled = true;
            }
            else
            {
                convert.IsEnabled = false;
            }
        }
        #endregion
        //==============================================================================================
        // CommandBinding_Executed
        //==============================================================================================
        /// <summary>
        /// This method is used to close the syncfusion migration window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            var args = e.Key;
            // Escape closes the window without migrating.
            if (args.ToString() == "Escape")
            {
                this.Close();
            }
        }

        private void cmbversion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes before the combo is loaded are ignored, leaving the entries set by
            // the constructor untouched.
            if (!this.cmbversion.IsLoaded)
            {
                return;
            }
            // The Installed Location entry is kept only when the chosen build is installed. The
            // Contains checks stop it from being added twice or removed when absent.
            if (ProjectWizardBase.isEJ2buldInstalled(this.cmbversion.SelectedItem.ToString()))
            {
                if (ProjectConfig.isASPNETCore)
                {
                    if (!this.assetsfrom.Items.Contains("Installed Location"))
                        this.assetsfrom.Items.Add("Installed Location");
                }
                else
                {
                    if (!this.assemblyfrom.Items.Contains("Installed Location"))
                        this.assemblyfrom.Items.Add("Installed Location");
                }

            }
            else
            {
                if (ProjectConfig.isASPNETCore)
                {
                    if (this.assetsfrom.Items.Contains("Installed Location"))
                        this.assetsfrom.Items.Remove("Installed Location");
                }
                else
                {
                    if (this.assemblyfrom.Items.Contains("Installed Location"))
                        this.assemblyfrom.Items.Remove("Installed Location");
                }

            }
        }

        /// <summary>
        /// Returns the folder, with a trailing backslash, of the first file named fileName under
        /// scriptPath. It returns null when none is found or when the first match's name differs in
        /// case.
        /// </summary>
        private string GetScriptPath(string fileName, string scriptPath)
        {
            string scriptLocation = string.Empty;
            try
            {
                string[] files = Directory.GetFiles(scriptPath, fileName, SearchOption.AllDirectories);
                scriptLocation = files.Length != 0 && Path.GetFileName(files[0]).Equals(fileName) ? Path.GetDirectoryName(files[0]) + "\\" : null;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Exception occurred while getting the script installed location.", "Error");
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
            return scriptLocation;
        }
        #endregion

        private void CommandBinding_Executed2(object sender, ExecutedRoutedEventArgs e)
        {
            // The help page for ASP.NET Core or MVC is picked from the target platform; failing
            // the default handler, the same link is passed to the browser executable named below.
            string urlLink = (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE) ? "https://help.syncfusion.com/extension/aspnetcore-essentialjs2-extension/project-migration" : "https://help.syncfusion.com/extension/aspnetmvc-essentialjs2-extension/project-migration";
            try
            {
                System.Diagnostics.Process.Start(urlLink);
            }
            catch (Exception exception)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                System.Diagnostics.Process.Start("iexplore.exe", urlLink);
            }
        }
    }

    #endregion
}
