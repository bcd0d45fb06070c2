/*
 * Registers a Visual Studio package whose menu commands open conversion or migration windows for
 * the selected web project, and decides on each status query which of those commands to show.
 * Initialize fetches the DTE, adds nineteen OleMenuCommand objects that share one
 * BeforeQueryStatus handler, publishes the status bar, and hooks solution events to a notification
 * provider. The status handler stores the first active solution project in _project and copies its
 * name, solution path, log4net path and the DTE into two static ProjectConfig classes. It then
 * sets per-query flags from the project file, folder layout, references and ClientApp
 * package.json, and its finally block clears those flags. A click callback sets a static
 * platformName and shows a modal window built from _project, so it acts on the project seen by the
 * latest status query, while PkgCmdIDList supplies the numeric IDs that Initialize pairs with
 * command-set GUIDs.
 */
namespace Syncfusion.Web.Extension
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using EnvDTE;
    using EnvDTE80;
    using log4net;
    using VSLangProj;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Syncfusion.VSExtension.Logger;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using Microsoft.VisualStudio.AsyncPackageHelpers;
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The minimum requirement for a class to be considered a valid package for
    /// Visual Studio is to implement the IVsPackage interface and register itself
    /// with the shell. This package uses the helper classes defined inside the
    /// Managed Package Framework (MPF) to do it: it derives from the
    /// Package class that provides the implementation of the
    /// IVsPackage interface and uses the registration attributes defined in the
    /// framework to register itself and its components with the shell. These attribute
    /// tell the pkgdef creation utility what data to put into .pkgdef file.
    /// </para>
    /// <para>
    /// To get loaded into VS, the package must be referred by &lt;Asset
    /// Type="Microsoft.VisualStudio.VsPackage" ...&gt; in .vsixmanifest file.
    /// </para>
    /// </remarks>
#pragma warning disable VS3003 // Make sure this package sets AllowsBackgroundLoading
    [InstalledProductRegistration("#110", "#112", "24.2.4", IconResourceID = 400)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [Guid(GuidList.guidSyncfusionPkg_EJ2String)]
    [Microsoft.VisualStudio.AsyncPackageHelpers.ProvideAutoLoad(UIContextGuids80.NoSolution, Microsoft.VisualStudio.AsyncPackageHelpers.PackageAutoLoadFlags.BackgroundLoad)]
    [AsyncPackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
    [DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\9.0")]
    internal sealed class SyncfusionPackage : Package, IAsyncLoadablePackageInitialize
#pragma warning restore VS3003 // Make sure this package sets AllowsBackgroundLoading
    {
        #region Member Variable
        /// <summary>
        /// This contains the instance of the DTE object to retrieve the settings of the solution.
        /// </summary>
        private DTE2 _dte;
        
        /// <summary>
        /// This contains the project in the solution, in which the custom tool has been selected.
        /// </summary>
        private EnvDTE.Project _project;
        
        /// <summary>
        /// Contains whether MVC EJ 2 project. 
        /// </summary>
        bool _isMvcEJ2Project = false;
        
        /// <summary>
        /// Contains whether ASP.NET Core EJ 2 project. 
        /// </summary>
        bool _isASPNETCoreEJ2Project = false;
        
        /// <summary>
        /// Contains whether MVC EJ 1 project. 
        /// </summary>
        bool _isMvcEJ1Project = false;

        /// <summary>
        /// Contains whether ASP.NET Core EJ 1 project. 
        /// </summary>
        bool _isASPNETCoreEJ1Project = false;

        /// <summary>
        /// Contains whether ASP.NET Core project.
        /// </summary>
        private bool _isASPNETCoreEntryPresent = false;

        /// <summary>
        /// True when the project file text contains "Syncfusion.EJ2". It is set only in the plain
        /// ASP.NET Core branch of the status handler and read by the ASP.NET Core migrate and
        /// convert visibility blocks.
        /// </summary>
        bool _isSyncfusionASPNETCoreEntryPresent = false;

        /// <summary>
        /// Set when the status handler's type chain takes the Blazor branch. It lets the reference
        /// check be entered and drives the two Blazor migrate blocks.
        /// </summary>
        bool _isBlazorproject = false;

        /// <summary>
        /// Set when a project without a Syncfusion Blazor reference has a Blazor-style file
        /// (_Host.cshtml, wwwroot\index.html, Components\App.razor) or a ".Server"/".Client" name.
        /// CanEnableCommand reads it, so it must be set before that call.
        /// </summary>
        bool _isBlazorConversion = false;

        /// <summary>
        /// The Project flags come from the ClientApp index file that the type chain finds. The
        /// Conversion flags are set when ClientApp\package.json lacks "syncfusion". All four are
        /// cleared in the status handler's finally block.
        /// </summary>
        bool _isAngularProject = false;
        bool _isAngularConversion = false;
        bool _isReactProject = false;
        bool _isReactConversion = false;

        /// <summary>
        /// JSON content of the project.
        /// </summary>
        string _jsonContent = string.Empty;
        
        /// <summary>
        /// Contains version of the ej package. 
        /// </summary>
        string mvcProjectVersion = string.Empty;

        /// <summary>
        /// Receives the Name of a found ASP.NET Core reference. It is compared case-insensitively
        /// with the package name to decide the EJ1 or EJ2 flag.
        /// </summary>
        string _coreProjectVersion = string.Empty;
    

        string mvcProjectVersionTools = string.Empty;
        
        /// <summary>
        /// HKLM registry key read by GetPlatformNames, CanEnableCommand and GetInstalledPlatforms.
        /// Its subkeys are named by product version, and only a subkey equal to this assembly's
        /// ProductVersion that does not start with a letter is used.
        /// </summary>
        public const string StudioLocation = "SOFTWARE\\Syncfusion\\Essential Suite\\InstalledVersions";
        
        /// <summary>
        /// Supplies GetApplicationFrameworkVersion, whose result decides whether the queried
        /// command may become visible.
        /// </summary>
        WebProjectWizardBase.ProjectWizardBase _projectWizardBase = new WebProjectWizardBase.ProjectWizardBase();
        
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncfusionPackage"/> class.
        /// </summary>
        public SyncfusionPackage()
        {
            // Inside this method you can place any initialization code that does not require
            // any shell services or command command
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering constructor for: {0}", this.ToString()));
        }

        #region Package Members
        /// <summary>
        /// Menu command service taken in Initialize. When it is null, RegisterCommand returns null
        /// and Initialize creates no commands.
        /// </summary>
        private OleMenuCommandService mcs;

        /// <summary>
        /// The commands are kept as fields because the status handler sets Visible and Enabled on
        /// nearly all of them, not only on the command being queried. A pair such as
        /// conversionASPMVCItemCommand and conversionASPMVCMenuItemCommand is registered under two
        /// command sets with one callback, so both menu places run the same action.
        /// </summary>
        private OleMenuCommand conversionASPMVCItemCommand;
        private OleMenuCommand migrationASPMVCItemCommand;
        private OleMenuCommand conversionASPNETCoreItemCommand;
        private OleMenuCommand migrationASPNETCoreItemCommand;
        private OleMenuCommand conversionASPMVCMenuItemCommand;
        private OleMenuCommand migrationASPMVCMenuItemCommand;
        private OleMenuCommand conversionASPNETCoreMenuItemCommand;
        private OleMenuCommand migrationASPNETCoreMenuItemCommand;
        private OleMenuCommand migrateBlazorItemCommand;
        private OleMenuCommand migrateBlazorMenuItemCommand;
        private OleMenuCommand migrateCoreBlazorMenuItemCommand;
        private OleMenuCommand convertBlazorItemCommand;
        private OleMenuCommand convertBlazorMenuItemCommand;
        private OleMenuCommand convertCoreBlazorMenuItemCommand;
        private OleMenuCommand migrateAngularContextMenuItemCommand;
        private OleMenuCommand migrateAngularMenuItemCommand;
        private OleMenuCommand convertAngularContextMenuItemCommand;
        private OleMenuCommand convertAngularMenuItemCommand;
        private OleMenuCommand convertReactContextMenuItemCommand;
        /// <summary>
        /// Private member to flag if async load is supported
        /// </summary>        
        private bool isAsyncLoadSupported;

        /// <summary>
        /// Relays the solution events to the notifications; kept so it lives as long as the package.
        /// </summary>
        private Syncfusion.Notification.SolutionEvent.SolutionChecker solutionChecker;
        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering Initialize() of: {0}", this.ToString()));
            base.Initialize();
            // This DTE is replaced on every status query by a freshly fetched one.
            _dte = GetService(typeof(DTE)) as DTE2;
            // Check if async load is supported
            this.isAsyncLoadSupported = ExtensionMethods.IsAsyncPackageSupported(this);

            // The returned list is discarded. The call reads the installed-version registry key,
            // and an exception there shows a message box and is logged rather than stopping
            // initialization.
            GetPlatformNames();

            // Add our command handlers for menu (commands must exist in the .vsct file)
            this.mcs = this.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            // Without the menu command service, no command is created and no status handler is
            // attached.
            if (null != this.mcs)
            {
                // Register CommanD for Convert ASP.NET MVC
                var conversionASPMVCCommandID = new CommandID(GuidList.guidASPNETMVCCmdSet, (int)PkgCmdIDList.ConversionASPMVCNET);
                // A command is identified by its GUID plus its ID, so one number may appear in two
                // sets. For example, 0x1200 is ConversionASPNETCoreMenuItem in the common menu set
                // and migrateBlazorItem in the ASP.NET Core set. Adding a second command whose
                // GUID and ID pair has already been added to the service clashes.
                this.conversionASPMVCItemCommand = new OleMenuCommand(conversionASPNETMVCCallBack, conversionASPMVCCommandID);
                this.mcs.AddCommand(this.conversionASPMVCItemCommand);

                // Register CommanD for Migrate ASP.NET MVC
                var migrationASPMVCCommandID = new CommandID(GuidList.guidASPNETMVCCmdSet, (int)PkgCmdIDList.migrationASPMVCNET);
                this.migrationASPMVCItemCommand = new OleMenuCommand(migrationASPMVCNETCallBack, migrationASPMVCCommandID);
                this.mcs.AddCommand(this.migrationASPMVCItemCommand);

                // Register CommanD for Convert ASP.NET Core
                var conversionASPNETCoreCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.ConversionASPNetCore);
                this.conversionASPNETCoreItemCommand = new OleMenuCommand(conversionASPNETCoreCallBack, conversionASPNETCoreCommandID);
                this.mcs.AddCommand(this.conversionASPNETCoreItemCommand);

                // Register CommanD for Migrate ASP.NET Core
                var migrationASPNETCoreCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.migrationASPNetCore);
                this.migrationASPNETCoreItemCommand = new OleMenuCommand(migrationASPNETCoreCallBack, migrationASPNETCoreCommandID);
                this.mcs.AddCommand(this.migrationASPNETCoreItemCommand);

                // Register context CommanD for Convert ASP.NET MVC
                var conversionMenuASPMVCCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.ConversionASPMVCMenuItem);
                // Registers conversionASPNETMVCCallBack again under the common menu set, so this
                // entry and the one in the MVC command set open the same window.
                this.conversionASPMVCMenuItemCommand = new OleMenuCommand(conversionASPNETMVCCallBack, conversionMenuASPMVCCommandID);
                this.mcs.AddCommand(this.conversionASPMVCMenuItemCommand);

                // Register CommanD for Migrate ASP.NET MVC
                var migrationMenuASPMVCCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.migrationASPMVCMenuItem);
                this.migrationASPMVCMenuItemCommand = new OleMenuCommand(migrationASPMVCNETCallBack, migrationMenuASPMVCCommandID);
                this.mcs.AddCommand(this.migrationASPMVCMenuItemCommand);

                // Register context CommanD for Convert ASP.NET Core
                var conversionMenuASPNETCoreCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.ConversionASPNETCoreMenuItem);
                this.conversionASPNETCoreMenuItemCommand = new OleMenuCommand(conversionASPNETCoreCallBack, conversionMenuASPNETCoreCommandID);
                this.mcs.AddCommand(this.conversionASPNETCoreMenuItemCommand);

                // Register CommanD for Migrate ASP.NET Core
                var migrationMenuASPNETCoreCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.migrationASPNETCoreMenuItem);
                this.migrationASPNETCoreMenuItemCommand = new OleMenuCommand(migrationASPNETCoreCallBack, migrationMenuASPNETCoreCommandID);
                this.mcs.AddCommand(this.migrationASPNETCoreMenuItemCommand);

                // Register CommanD for Migrate Blazor
                var migrateBlazorCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.migrateBlazorItem);
                // Blazor migrate is registered three times with one callback: once in the ASP.NET
                // Core set and twice in the common set. The status handler shows all three, or for
                // net5.0 projects only the two common-set entries.
                this.migrateBlazorItemCommand = new OleMenuCommand(migrationBlazorCallBack, migrateBlazorCommandID);
                this.mcs.AddCommand(this.migrateBlazorItemCommand);

                // Register CommanD for Migrate Blazor Core Context MenuItem
                var migrateCoreBlazorCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.migrateCoreBlazorMenuItem);
                this.migrateCoreBlazorMenuItemCommand = new OleMenuCommand(migrationBlazorCallBack, migrateCoreBlazorCommandID);
                this.mcs.AddCommand(this.migrateCoreBlazorMenuItemCommand);

                // Register CommanD for Migrate Blazor MenuItem
                var migrateMenuBlazorCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.migrateBlazorMenuItem);
                this.migrateBlazorMenuItemCommand = new OleMenuCommand(migrationBlazorCallBack, migrateMenuBlazorCommandID);
                this.mcs.AddCommand(this.migrateBlazorMenuItemCommand);
                
                // Register CommanD for Convert Blazor
                var convertBlazorCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.convertBlazorItem);
                // Convert Blazor likewise has three registrations that share
                // conversionBlazorCallBack, and the Blazor conversion block shows all three
                // together.
                this.convertBlazorItemCommand = new OleMenuCommand(conversionBlazorCallBack, convertBlazorCommandID);
                this.mcs.AddCommand(this.convertBlazorItemCommand);

                // Register CommanD for Convert Blazor Core Context MenuItem
                var convertCoreBlazorCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.convertCoreBlazorMenuItem);
                this.convertCoreBlazorMenuItemCommand = new OleMenuCommand(conversionBlazorCallBack, convertCoreBlazorCommandID);
                this.mcs.AddCommand(this.convertCoreBlazorMenuItemCommand);

                // Register CommanD for Convert Blazor MenuItem
                var convertMenuBlazorCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.convertBlazorMenuItem);
                this.convertBlazorMenuItemCommand = new OleMenuCommand(conversionBlazorCallBack, convertMenuBlazorCommandID);
                this.mcs.AddCommand(this.convertBlazorMenuItemCommand);

                // Register CommanD for Migrate Angular
                var migrateMenuAngularCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.migrateAngularMenuItem);
                // Angular migrate has one entry per set. MigrationAngularCallBack serves Angular
                // and React migrations alike and picks the platform when clicked.
                this.migrateAngularMenuItemCommand = new OleMenuCommand(MigrationAngularCallBack, migrateMenuAngularCommandID);
                this.mcs.AddCommand(this.migrateAngularMenuItemCommand);

                // Register CommanD for Migrate Angular Core Context MenuItem
                var migrateContextAngularCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.contextmigrateAngularMenuItem);
                this.migrateAngularContextMenuItemCommand = new OleMenuCommand(MigrationAngularCallBack, migrateContextAngularCommandID);
                this.mcs.AddCommand(this.migrateAngularContextMenuItemCommand);


                // Register CommanD for Convert Angular MenuItem
                var convertMenuAngularCommandID = new CommandID(GuidList.guidSyncfusionCommonMenuPackageCmdSet, (int)PkgCmdIDList.convertAngularMenuItem);
                this.convertAngularMenuItemCommand = new OleMenuCommand(ConversionAngularCallBack, convertMenuAngularCommandID);
                this.mcs.AddCommand(this.convertAngularMenuItemCommand);

                // Register CommanD for Convert Angular Core Context MenuItem
                var convertContextAngularCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.contextconvertAngularMenuItem);
                this.convertAngularContextMenuItemCommand = new OleMenuCommand(ConversionAngularCallBack, convertContextAngularCommandID);
                this.mcs.AddCommand(this.convertAngularContextMenuItemCommand);

                // Register CommanD for Convert React Core Context MenuItem
                var convertContextReactCommandID = new CommandID(GuidList.guidASPNETCoreCmdSet, (int)PkgCmdIDList.contextconvertReactMenuItem);
                // The React convert command is bound to ConversionAngularCallBack. That callback
                // chooses React whenever IsAngularProject returns false for the current project.
                this.convertReactContextMenuItemCommand = new OleMenuCommand(ConversionAngularCallBack, convertContextReactCommandID);
                this.mcs.AddCommand(this.convertReactContextMenuItemCommand);
                

                // All nineteen commands share one handler, and each query rewrites Visible on many
                // commands, not only on the sender.
                this.conversionASPMVCItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrationASPMVCItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.conversionASPNETCoreItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrationASPNETCoreItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.conversionASPMVCMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrationASPMVCMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.conversionASPNETCoreMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrationASPNETCoreMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrateBlazorItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrateBlazorMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrateCoreBlazorMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.convertBlazorMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.convertBlazorItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.convertCoreBlazorMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrateAngularMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.migrateAngularContextMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.convertAngularContextMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.convertAngularMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
                this.convertReactContextMenuItemCommand.BeforeQueryStatus += QueryStatusMenuCommand_BeforeQueryStatus;
            }

            // The status bar service is stored in a shared static of
            // WebProjectWizardBase.ProjectConfig rather than in this class.
            WebProjectWizardBase.ProjectConfig.statusBarInstance = GetService(typeof(SVsStatusbar)) as IVsStatusbar;

            // Notifications for the ASP.NET Core and ASP.NET MVC startup project of each solution
            // that opens; only the call whose platform matches the startup project goes on.
            DTE dte = GetService(typeof(DTE)) as DTE;
            IVsSolution vsSolution = GetService(typeof(SVsSolution)) as IVsSolution;
            // One provider and one temp-file path are captured by all three lambdas, so the load,
            // query-close and closed notifications act on the same instance and file.
            var notificationProvider = new Syncfusion.Notification.SyncfusionNotificationProvider();
            // The file sits in the user's temp folder under a fixed name, so every solution opened
            // while the package is loaded uses the same file.
            string notificationFile = Path.Combine(Path.GetTempPath(), "SyncfusionNotification.txt");
            this.solutionChecker = new Syncfusion.Notification.SolutionEvent.SolutionChecker(vsSolution);
            this.solutionChecker.AfterBackgroundSolutionLoadComplete += (sender, e) =>
            {
                notificationProvider.NotificationLauncher(dte, vsSolution, notificationFile, "ASP.NET Core - EJ2", true, true);
                notificationProvider.NotificationLauncher(dte, vsSolution, notificationFile, "ASP.NET MVC - EJ2", true, true);
            };
            this.solutionChecker.OnQuerySolutionClose += (sender, e) => notificationProvider.OnQueryCloseSolution();
            this.solutionChecker.AfterCloseSolution += (sender, e) => notificationProvider.OnSolutionClosed();
            // The handlers are attached before Activate, so events raised after activation reach
            // them.
            this.solutionChecker.Activate();
        }

        /// <summary>
        /// Adds one command under guidSyncfusionCmdSet with the given ID and click callback, and
        /// returns it so a caller can attach status handling. It returns null when the menu command
        /// service was unavailable, so a caller must check before attaching BeforeQueryStatus.
        /// </summary>
        private OleMenuCommand RegisterCommand(uint id, EventHandler callback)
        {
            if (this.mcs == null)
            {
                return null;
            }
            CommandID commandID = new CommandID(GuidList.guidSyncfusionCmdSet, (int)id);
            OleMenuCommand menuItem = new OleMenuCommand(callback, commandID);
            this.mcs.AddCommand(menuItem);
            return menuItem;
        }

        #endregion

        #region IAsyncLoadablePackageInitialize Members
        /// <virtualinheritdoc />
        public IVsTask Initialize(Microsoft.VisualStudio.Shell.Interop.COMAsyncServiceProvider.IAsyncServiceProvider asyncServiceProvider, IProfferAsyncService pProfferService, IAsyncProgressCallback pProgressCallback)
        {
            // The async initialize only switches to the UI thread and returns null. Command
            // registration and event wiring stay in the synchronous Initialize override. AsVsTask
            // turns the joinable task into the IVsTask that the shell waits on.
            return ThreadHelper.JoinableTaskFactory.RunAsync<object>(async () =>
            {
                await ThreadHelper.JoinableTaskFactory.SwitchToMainThreadAsync();
                return null;
            }).AsVsTask();
        }
        #endregion

        #region Callback(To user click event of the menuitem)

        /// <summary>
        /// Menu item call back for Conversion of ASP.NET MVC Project
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void conversionASPNETMVCCallBack(object caller, EventArgs args)
        {
            try
            {
                // The click callbacks share one shape. Each picks a platform and calls
                // CheckForInternetConnection. On true it shows a modal window for _project. On
                // false it opens a CustomInternetMessageBox with true for conversion flows and
                // false for migration flows.
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    // true selects the conversion flow of the offline message box; the conversion
                    // window takes it as its CDN choice (MVC turns CDN off).
                    bool isConversion = true;
                    // Here the static platformName is set only on the online path. The ASP.NET
                    // Core, Blazor, Angular and React callbacks set it before the check.
                    WebProjectTemplate.MigrationConfigurations.platformName = WebProjectWizardBase.PlatFormName.MVC;
                    // MVC conversion uses WebProjectTemplate.MainWindow with WebProjectWizardBase
                    // platform names, while the migration callbacks use
                    // BlazorTemplateStudio.MigrationWindow. _project is whatever the last status
                    // query stored; it is null until a query has found a project.
                    var migrationWindow = new WebProjectTemplate.MainWindow(_project, WebProjectWizardBase.PlatFormName.MVC, isConversion);
                    // Owner makes the dialog modal over the Visual Studio main window, and
                    // ShowDialog blocks this callback until the window closes.
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(true);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Logging uses the solution path, log4net config path and project name that the
                // status handler last stored in BlazorTemplateStudioBase.ProjectConfig. Any
                // exception from the window or its setup ends here and is not rethrown.
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Menu item call back for Migration of ASP.NET MVC Project
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void migrationASPMVCNETCallBack(object caller, EventArgs args)
        {
            try
            {
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    BlazorTemplateStudio.MigrationConfigurations.platformName = BlazorTemplateStudioBase.PlatFormName.MVC;
                    // A third argument of false selects migration. The Blazor, Angular and React
                    // conversion callbacks pass true to the same window type.
                    var migrationWindow = new BlazorTemplateStudio.MigrationWindow(_project, BlazorTemplateStudioBase.PlatFormName.MVC, false);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(false);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }


        /// <summary>
        /// Menu item call back for Conversion of EJ Core Project
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void conversionASPNETCoreCallBack(object caller, EventArgs args)
        {
            try
            {
                // Set before the connectivity check, so the static changes even when only the
                // offline box is shown.
                WebProjectTemplate.MigrationConfigurations.platformName = WebProjectWizardBase.PlatFormName.ASPNETCORE;
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    bool isConversion = true;
                    var migrationWindow = new WebProjectTemplate.MainWindow(_project, WebProjectWizardBase.PlatFormName.ASPNETCORE, isConversion);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(true);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }
        /// <summary>
        /// Menu item call back for Migrate of EJ Core Project
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void migrationASPNETCoreCallBack(object caller, EventArgs args)
        {
            try
            {
                // Same order as the ASP.NET Core conversion: platform first, then the check.
                BlazorTemplateStudio.MigrationConfigurations.platformName = BlazorTemplateStudioBase.PlatFormName.ASPNETCORE;
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    var migrationWindow = new BlazorTemplateStudio.MigrationWindow(_project, BlazorTemplateStudioBase.PlatFormName.ASPNETCORE, false);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(false);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }


        /// <summary>
        /// Menu item call back for Migrate of Blazor
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void migrationBlazorCallBack(object caller, EventArgs args)
        {
            try
            {
                // The two Blazor callbacks set the same platform and differ only in the window's
                // conversion flag and the message box flag.
                BlazorTemplateStudio.MigrationConfigurations.platformName = BlazorTemplateStudioBase.PlatFormName.Blazor;
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    var migrationWindow = new BlazorTemplateStudio.MigrationWindow(_project, BlazorTemplateStudioBase.PlatFormName.Blazor, false);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(false);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Menu item call back for Conversion for Blazor
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void conversionBlazorCallBack(object caller, EventArgs args)
        {
            try
            {
                BlazorTemplateStudio.MigrationConfigurations.platformName = BlazorTemplateStudioBase.PlatFormName.Blazor;
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    var migrationWindow = new BlazorTemplateStudio.MigrationWindow(_project, BlazorTemplateStudioBase.PlatFormName.Blazor, true);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(true);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }




        /// <summary>
        /// Menu item call back for Conversion of Angular or React Project
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void ConversionAngularCallBack(object caller, EventArgs args)
        {
            try
            {
                // The platform is decided at click time from the ClientApp layout of _project. It
                // is Angular when ClientApp\src\index.html exists and the target is not
                // netcoreapp3.1 or netstandard2.1, and React otherwise, including when neither
                // index file exists.
                BlazorTemplateStudio.MigrationConfigurations.platformName = IsAngularProject() ? BlazorTemplateStudioBase.PlatFormName.Angular: BlazorTemplateStudioBase.PlatFormName.React;
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    // The window receives the platform just stored in the static, so the two
                    // values agree.
                    var migrationWindow = new BlazorTemplateStudio.MigrationWindow(_project, BlazorTemplateStudio.MigrationConfigurations.platformName, true);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(true);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Menu item call back for Migrate of Angular or React Project
        /// </summary>
        /// <param name="caller">object caller</param>
        /// <param name="args">event arguments</param>
        private void MigrationAngularCallBack(object caller, EventArgs args)
        {
            try
            {
                // Makes the same Angular-or-React choice as the conversion callback; only the
                // window and message box flags differ.
                BlazorTemplateStudio.MigrationConfigurations.platformName = IsAngularProject() ? BlazorTemplateStudioBase.PlatFormName.Angular : BlazorTemplateStudioBase.PlatFormName.React;
                if (WebProjectWizardBase.ProjectWizardBase.CheckForInternetConnection())
                {
                    var migrationWindow = new BlazorTemplateStudio.MigrationWindow(_project, BlazorTemplateStudio.MigrationConfigurations.platformName, false);
                    migrationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    migrationWindow.ShowDialog();
                }
                else
                {
                    var internetMessageBox = new BlazorTemplateStudio.CustomInternetMessageBox(false);
                    internetMessageBox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }



        #endregion

        #region Queryvisible

            /// <summary>
            /// QueryStatus call back implementation for menu commands.
            /// </summary>
            /// <param name="sender">sender of the event</param>
            /// <param name="e">event arguments</param>
        private void QueryStatusMenuCommand_BeforeQueryStatus(object sender, EventArgs e)
        {
            // A sender that is not an OleMenuCommand skips every check, but the finally block
            // still clears the flags.
            OleMenuCommand oleMenuCommand = sender as OleMenuCommand;
            string projGuid = string.Empty;
            try
            {
                if (oleMenuCommand != null)
                {
                    // The DTE is fetched again on every query and published to ProjectConfig. The
                    // migration window reads 005's copy and 001's helpers read 001's, so both are set.
                    DTE dte = GetService(typeof(DTE)) as DTE;
                    _dte = dte as DTE2;
                    BlazorTemplateStudioBase.ProjectConfig.dte = dte as DTE2;
                    WebProjectWizardBase.ProjectConfig.dte = dte as DTE2;
                    if (_dte != null)
                    {
                        #region Show menu command based on project type
                        // The queried command is hidden first. It stays hidden when the solution
                        // has no projects or nothing is selected, and when a step throws before
                        // its visibility is set again.
                        oleMenuCommand.Visible = false;
                        Solution solution = _dte.Solution;
                        // With an empty solution no other command is touched, so the others keep
                        // the visibility from the previous query.
                        if (_dte.Solution.Projects.Count != 0)
                        {
                            // ActiveSolutionProjects holds the projects selected in Solution
                            // Explorer. Only the first is examined, so a multi-selection is judged
                            // by one project.
                            Array projects = _dte.ActiveSolutionProjects as Array;
                            if (projects.Length != 0)
                            {
                                // This is the only place _project is assigned. Every click
                                // callback and every Is*Project helper reads it.
                                _project = projects.GetValue(0) as Project;
                                string cgServerProject = Path.GetDirectoryName(_project.FullName);
                                // The project file is read once here for the type chain below,
                                // though several later checks read the file again.
                                string projectFileText = File.ReadAllText(_project.FullName);
                                BlazorTemplateStudioBase.ProjectConfig.projectName = _project.Name;
                                WebProjectWizardBase.ProjectConfig.projectName = _project.Name;
                                // This strips "<projectName>.sln" from the solution path. For
                                // example, "C:\src\App\App.sln" with project "App" becomes
                                // "C:\src\App\". When the .sln file name differs from the project
                                // name, the full solution path is kept unchanged.
                                BlazorTemplateStudioBase.ProjectConfig.solutionPath = solution.FullName.Replace(BlazorTemplateStudioBase.ProjectConfig.projectName + ".sln", string.Empty);
                                WebProjectWizardBase.ProjectConfig.solutionPath = BlazorTemplateStudioBase.ProjectConfig.solutionPath;

                                //Add log4Net config path
                                BlazorTemplateStudioBase.ProjectConfig.log4NetConfig = Path.Combine(new Uri(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config");
                                WebProjectWizardBase.ProjectConfig.log4NetConfig = BlazorTemplateStudioBase.ProjectConfig.log4NetConfig;
                                string fmVersion = string.Empty;
                                // This is an empty string when the solution lookup fails.
                                // Otherwise it is a semicolon-joined GUID list or a single Kind
                                // GUID, compared below by exact, case-sensitive string equality.
                                projGuid = GetProjectTypeGuids(_project);
                                string projDir = Path.GetDirectoryName(this._project.FullName);
                                // Blazor conversion is assumed when four things hold: the project
                                // has no Syncfusion Blazor reference, its first TargetFramework is
                                // none of net5.0, netcoreapp3.1 or netstandard2.1, and it has a
                                // Blazor-style file or a .Server/.Client name. Example:
                                // "Shop.Client" targeting net8.0 with no Syncfusion package sets
                                // the flag, and the same project targeting net5.0 does not.
                                if (!IsBlazorProject())
                                {
                                    if (!IsNET50Project(File.ReadAllText(this._project.FullName))&&!(IsNET31Project(File.ReadAllText(this._project.FullName))))
                                    {
                                        if (File.Exists(projDir + "\\Pages\\_Host.cshtml") || File.Exists(projDir + "\\wwwroot\\index.html") || File.Exists(projDir + "\\Components\\App.razor") || _project.Name.Contains(".Server") || _project.Name.Contains(".Client"))
                                        {
                                            _isBlazorConversion = true;
                                        }
                                    }
                                }
                                // A package.json without "syncfusion" marks a conversion. If both
                                // ClientApp\src\index.html and ClientApp\public\index.html exist,
                                // both tests pass, and the React test runs second, so only
                                // _isReactConversion stays set.
                                if (File.Exists(projDir + "\\ClientApp\\package.json"))
                                {
                                    if (!File.ReadAllText(projDir + "\\ClientApp\\package.json").Contains("syncfusion") && IsAngularProject())
                                    {
                                        _isAngularConversion = true;
                                        _isReactConversion = false;
                                    }
                                    if (!File.ReadAllText(projDir + "\\ClientApp\\package.json").Contains("syncfusion") && IsReactProject())
                                    {
                                        _isAngularConversion = false;
                                        _isReactConversion = true;
                                    }
                                }

                                oleMenuCommand.Visible = false;
                                // Order matters here. The conversion flags set above feed
                                // CanEnableCommand, and CanEnableCommand may call
                                // IsASPNETCoreEntryPresent, which sets _isASPNETCoreEntryPresent
                                // for the checks below.
                                if (CanEnableCommand(projGuid))
                                {
                                    // A projGuid other than these three exact strings resets the
                                    // platform statics and skips the chain, so such projects get
                                    // none of the Blazor, Angular or React project flags here. The
                                    // chain classifies in fixed order (Blazor, Angular, React,
                                    // then plain ASP.NET Core), so a project with both
                                    // _Host.cshtml and ClientApp counts as Blazor. Each branch
                                    // sets only some statics, and the rest keep values from an
                                    // earlier query.
                                    if (!projGuid.Equals("{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}") && !projGuid.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") && !projGuid.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"))
                                    {
                                        BlazorTemplateStudioBase.ProjectConfig.isASPNETCore = false;
                                        WebProjectWizardBase.ProjectConfig.isBlazor = false;
                                        WebProjectWizardBase.ProjectConfig.isAngular = false;
                                        WebProjectWizardBase.ProjectConfig.isReact = false;
                                    }
                                    else if (projectFileText.Contains("Syncfusion.") && projectFileText.Contains(@"Blazor") || (File.Exists(projDir + "\\Pages\\_Host.cshtml") || File.Exists(projDir + "\\wwwroot\\index.html") || _project.Name.Contains(".Server") || File.Exists(projDir + "\\Components\\App.razor") || _project.Name.Contains(".Client") || _isBlazorConversion))
                                    {
                                        WebProjectWizardBase.ProjectConfig.isBlazor = true;
                                        WebProjectWizardBase.ProjectConfig.isAngular = false;
                                        WebProjectWizardBase.ProjectConfig.isReact = false;
                                        _isBlazorproject = true;
                                    }
                                    else if (File.Exists(projDir + "\\ClientApp\\src\\index.html"))
                                    {
                                        WebProjectWizardBase.ProjectConfig.isAngular = true;
                                        WebProjectWizardBase.ProjectConfig.isBlazor = false;
                                        WebProjectWizardBase.ProjectConfig.isReact = false;
                                        _isAngularProject = true;
                                    }
                                    else if (File.Exists(projDir + "\\ClientApp\\public\\index.html"))
                                    {
                                        WebProjectWizardBase.ProjectConfig.isAngular = false;
                                        WebProjectWizardBase.ProjectConfig.isBlazor = false;
                                        WebProjectWizardBase.ProjectConfig.isReact = true;
                                        _isReactProject = true;
                                    }
                                    else
                                    {

                                        // Reached when the GUID matches but no Blazor or ClientApp
                                        // layout is found. The flag on the next line equals a
                                        // plain Contains test for "Syncfusion.EJ2".
                                        BlazorTemplateStudioBase.ProjectConfig.isASPNETCore = true;
                                        _isSyncfusionASPNETCoreEntryPresent = (projectFileText.Contains("Syncfusion.EJ2")) ? true : false;
                                    }
                                    // For framework versions "v3.0" or "v2.0" the queried command
                                    // stays hidden at this step. Otherwise it becomes visible
                                    // unless the project file declares a
                                    // SilverlightApplicationList. Blocks further down may still
                                    // overwrite this for any command, including the queried one.
                                    fmVersion = _projectWizardBase.GetApplicationFrameworkVersion(_project.FullName);
                                    if (!fmVersion.Equals("v3.0") && !fmVersion.Equals("v2.0"))
                                    {
                                        oleMenuCommand.Visible = !(File.ReadAllText(_project.FullName).Contains("<SilverlightApplicationList>"));
                                    }
                                    // The reference lookups below use References.Find, which gives
                                    // null for a name that is not referenced.
                                    VSProject vsProject = _project.Object as VSProject;
                                    Reference reference = null, aspReference = null;
                                    // EJ1 and EJ2 detection use these name lists. Each EJ2 list
                                    // holds only "Syncfusion.EJ2", so its loop runs once.
                                    List<string> mvcPackageNames = new List<string> { "Syncfusion.EJ.Mvc", "Syncfusion.PMML.Base", "Syncfusion.Presentation.Base" };
                                    List<string> aspNetCorePackageNames = new List<string> { "Syncfusion.EJ.AspNet.Core", "Syncfusion.PMML.NETStandard14", "Syncfusion.PMML.Base", "Syncfusion.PMML.NETStandard", "Syncfusion.Presentation.NETStandard", "Syncfusion.Presentation.NETStandard14", "Syncfusion.Presentation.Portable" };
                                    List<string> mvcEJ2PackageNames = new List<string> { "Syncfusion.EJ2" };
                                    List<string> aspNetCoreEJ2PackageNames = new List<string> { "Syncfusion.EJ2" };

                                    List<string> blazorPackageNames = new List<string> { "Syncfusion.EJ2.Blazor" };

                                    // By C# precedence this is true in three cases: one of the
                                    // four GUID strings together with a System.Web.Mvc reference
                                    // or an ASP.NET Core entry; the 8BB2217D GUID without an
                                    // ASP.NET Core entry; or any Blazor, Angular or React project
                                    // flag. When it is false, only the queried command's
                                    // visibility from above applies.
                                    if ((projGuid.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}") || projGuid.Equals("{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}") || projGuid.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") || projGuid.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}")) && (!(vsProject.References.Find("System.Web.Mvc") == null) || _isASPNETCoreEntryPresent) ||(projGuid.Equals("{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}") && !_isASPNETCoreEntryPresent || _isBlazorproject|| _isAngularProject || _isReactProject))
                                    {

                                        //To check project has syncfusion EJ2 reference
                                        foreach (string packageName in mvcEJ2PackageNames)
                                        {
                                            // A found reference counts as EJ2 only when its Name
                                            // equals the package name ignoring case. Otherwise
                                            // packages.config in the project folder is searched
                                            // for "syncfusion.ej2.mvc", which can also set the
                                            // flag back to false.
                                            reference = vsProject.References.Find(packageName);
                                            if (reference != null)
                                            {
                                                this.mvcProjectVersion = reference.Name.ToString();
                                                if (this.mvcProjectVersion.ToLower() == packageName.ToLower())
                                                {
                                                    _isMvcEJ2Project = true;
                                                    break;
                                                }
                                            }

                                            if (!_isMvcEJ2Project)
                                            {
                                                string packageConfigPath = cgServerProject + "\\packages.config";
                                                if (File.Exists(packageConfigPath))
                                                {
                                                    string content = File.ReadAllText(packageConfigPath);
                                                    if (content.ToLower().Contains("syncfusion.ej2.mvc"))
                                                    {
                                                        _isMvcEJ2Project = true;
                                                    }
                                                    else
                                                    {
                                                        _isMvcEJ2Project = false;
                                                    }
                                                }
                                            }
                                        }
                                        // EJ1 is checked only when no Syncfusion.EJ2 reference
                                        // exists. The first listed name found with a matching Name
                                        // sets the flag.
                                        if (vsProject.References.Find("Syncfusion.EJ2") == null)
                                        {
                                            //To check project has syncfusion Ej1 reference
                                            foreach (string packageName in mvcPackageNames)
                                            {
                                                reference = vsProject.References.Find(packageName);
                                                if (reference != null)
                                                {
                                                    this.mvcProjectVersion = reference.Name.ToString();
                                                    if (this.mvcProjectVersion.ToLower() == packageName.ToLower())
                                                    {
                                                        _isMvcEJ1Project = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // From here the blocks run in a fixed order, and each
                                        // writes Visible on most commands, so a later match
                                        // overrides an earlier one. The order is MVC EJ2 migrate,
                                        // Core EJ2 migrate, MVC convert, Core convert, EJ1 hiding,
                                        // Blazor migrate, Blazor convert, Angular or React
                                        // migrate, then Angular and React convert. This first
                                        // block needs an MVC EJ2 project that is not also detected
                                        // as ASP.NET Core.
                                        if (_isMvcEJ2Project && !_isASPNETCoreEntryPresent)
                                        {
                                            migrationASPMVCItemCommand.Visible = true;
                                            migrationASPMVCItemCommand.Enabled = true;
                                            migrationASPMVCMenuItemCommand.Visible = true;
                                            migrationASPMVCMenuItemCommand.Enabled = true;
                                            conversionASPMVCItemCommand.Visible = false;
                                            conversionASPMVCItemCommand.Enabled = false;
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            conversionASPMVCMenuItemCommand.Enabled = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            migrateBlazorItemCommand.Visible = false;
                                            migrateCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorMenuItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = false;

                                        }

                                        // For the two single-GUID project types, EJ2 comes either
                                        // from a reference whose Name matches or, when no
                                        // reference is found, from the name appearing in the
                                        // project file text. A found reference with a different
                                        // Name hits continue and skips the text fallback for that
                                        // name.
                                        if (projGuid.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") || projGuid.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"))
                                        {
                                            //To check ASPNET Core project has syncfusion EJ2 reference
                                            foreach (string packageName in aspNetCoreEJ2PackageNames)
                                            {
                                                aspReference = vsProject.References.Find(packageName);
                                                if (aspReference != null)
                                                {
                                                    _coreProjectVersion = aspReference.Name.ToString();
                                                    if (_coreProjectVersion.ToLower() == packageName.ToLower())
                                                    {
                                                        _isASPNETCoreEJ2Project = true;
                                                        break;
                                                    }
                                                    continue;
                                                }

                                                if (File.ReadAllText(_project.FullName).Contains(packageName))
                                                {
                                                    _isASPNETCoreEJ2Project = true;
                                                    break;
                                                }
                                            }
                                        }

                                        // EJ1 for ASP.NET Core uses the same reference test, but
                                        // its text fallback counts a listed name only if
                                        // "Syncfusion.EJ2" is absent. Example: a project file
                                        // containing "Syncfusion.PMML.Base" and no EJ2 package
                                        // sets the flag, while one containing both does not.
                                        if (projGuid.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") || projGuid.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"))
                                        {
                                            foreach (string packageName in aspNetCorePackageNames)
                                            {
                                                //To check ASPNETCore project has syncfusion Ej1 reference
                                                aspReference = vsProject.References.Find(packageName);
                                                if (aspReference != null)
                                                {
                                                    _coreProjectVersion = aspReference.Name.ToString();
                                                    if (_coreProjectVersion.ToLower() == packageName.ToLower())
                                                    {
                                                        _isASPNETCoreEJ1Project = true;
                                                        break;
                                                    }
                                                    continue;
                                                }

                                                if (File.ReadAllText(_project.FullName).Contains(packageName) && !File.ReadAllText(_project.FullName).Contains("Syncfusion.EJ2"))
                                                {
                                                    _isASPNETCoreEJ1Project = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // Core migrate is shown when an EJ2 reference or an EJ2
                                        // entry in the project file was found, unless the MVC EJ2
                                        // check also matched.
                                        if (_isASPNETCoreEJ2Project || _isSyncfusionASPNETCoreEntryPresent)
                                        {
                                            if (!_isMvcEJ2Project)
                                            {
                                                conversionASPMVCItemCommand.Visible = false;
                                                migrationASPMVCItemCommand.Visible = false;
                                                conversionASPNETCoreItemCommand.Visible = false;
                                                conversionASPNETCoreItemCommand.Enabled = false;
                                                conversionASPMVCMenuItemCommand.Visible = false;
                                                migrationASPMVCMenuItemCommand.Visible = false;
                                                conversionASPNETCoreMenuItemCommand.Visible = false;
                                                conversionASPNETCoreMenuItemCommand.Enabled = false;
                                                migrateBlazorItemCommand.Visible = false;
                                                migrateCoreBlazorMenuItemCommand.Visible = false;
                                                migrateBlazorMenuItemCommand.Visible = false;
                                                convertBlazorItemCommand.Visible = false;
                                                convertBlazorMenuItemCommand.Visible = false;
                                                convertCoreBlazorMenuItemCommand.Visible = false;

                                                migrationASPNETCoreItemCommand.Visible = true;
                                                migrationASPNETCoreItemCommand.Enabled = true;
                                                migrationASPNETCoreMenuItemCommand.Visible = true;
                                                migrationASPNETCoreMenuItemCommand.Enabled = true;
                                                migrateAngularMenuItemCommand.Visible = false;
                                                migrateAngularContextMenuItemCommand.Visible = false;
                                                convertAngularContextMenuItemCommand.Visible = false;
                                                convertAngularMenuItemCommand.Visible = false;
                                                convertReactContextMenuItemCommand.Visible = false;
                                            }
                                        }

                                        // MVC convert needs a System.Web.Mvc reference, no
                                        // detected EJ2 and no ASP.NET Core entry.
                                        if (vsProject.References.Find("System.Web.Mvc") != null && _isMvcEJ2Project == false && _isASPNETCoreEJ2Project == false && _isASPNETCoreEntryPresent == false)
                                        {
                                            {
                                                migrationASPMVCItemCommand.Visible = false;
                                                conversionASPNETCoreItemCommand.Visible = false;
                                                migrationASPNETCoreItemCommand.Visible = false;
                                                migrationASPMVCMenuItemCommand.Visible = false;
                                                conversionASPNETCoreMenuItemCommand.Visible = false;
                                                migrationASPNETCoreMenuItemCommand.Visible = false;
                                                migrateBlazorItemCommand.Visible = false;
                                                migrateCoreBlazorMenuItemCommand.Visible = false;
                                                migrateBlazorMenuItemCommand.Visible = false;
                                                convertBlazorItemCommand.Visible = false;
                                                convertBlazorMenuItemCommand.Visible = false;
                                                convertCoreBlazorMenuItemCommand.Visible = false;
                                                conversionASPMVCItemCommand.Visible = true;
                                                conversionASPMVCItemCommand.Enabled = true;
                                                conversionASPMVCMenuItemCommand.Visible = true;
                                                conversionASPMVCMenuItemCommand.Enabled = true;
                                                migrateAngularMenuItemCommand.Visible = false;
                                                migrateAngularContextMenuItemCommand.Visible = false;
                                                convertAngularContextMenuItemCommand.Visible = false;
                                                convertAngularMenuItemCommand.Visible = false;
                                                convertReactContextMenuItemCommand.Visible = false;
                                            }
                                        }
                                        // Core convert needs an ASP.NET Core entry whose project
                                        // file lacks "Syncfusion.EJ2", and no EJ2 detection.
                                        if (_isASPNETCoreEntryPresent && !_isSyncfusionASPNETCoreEntryPresent && _isMvcEJ2Project == false && _isASPNETCoreEJ2Project == false)
                                        {
                                            {
                                                conversionASPMVCItemCommand.Visible = false;
                                                migrationASPMVCItemCommand.Visible = false;
                                                migrationASPNETCoreItemCommand.Visible = false;
                                                migrateBlazorItemCommand.Visible = false;
                                                migrateCoreBlazorMenuItemCommand.Visible = false;
                                                migrateBlazorMenuItemCommand.Visible = false;
                                                convertBlazorItemCommand.Visible = false;
                                                convertBlazorMenuItemCommand.Visible = false;
                                                convertCoreBlazorMenuItemCommand.Visible = false;
                                                conversionASPMVCMenuItemCommand.Visible = false;
                                                migrationASPMVCMenuItemCommand.Visible = false;
                                                migrationASPNETCoreMenuItemCommand.Visible = false;
                                                conversionASPNETCoreItemCommand.Visible = true;
                                                conversionASPNETCoreItemCommand.Enabled = true;
                                                conversionASPNETCoreMenuItemCommand.Visible = true;
                                                conversionASPNETCoreMenuItemCommand.Enabled = true;
                                                migrateAngularMenuItemCommand.Visible = false;
                                                migrateAngularContextMenuItemCommand.Visible = false;
                                                convertAngularContextMenuItemCommand.Visible = false;
                                                convertAngularMenuItemCommand.Visible = false;
                                                convertReactContextMenuItemCommand.Visible = false;
                                            }
                                        }

                                        // An EJ1 MVC project hides the MVC commands and every
                                        // Blazor, Angular and React command. The ASP.NET Core
                                        // commands keep what earlier blocks set.
                                        if (_isMvcEJ1Project)
                                        {
                                            conversionASPMVCItemCommand.Visible = false;
                                            conversionASPMVCItemCommand.Enabled = false;
                                            migrationASPMVCItemCommand.Visible = false;
                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            conversionASPMVCMenuItemCommand.Enabled = false;
                                            migrationASPMVCMenuItemCommand.Visible = false;
                                            migrateBlazorItemCommand.Visible = false;
                                            migrateCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorMenuItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = false;
                                        }

                                        // The Core counterpart hides the ASP.NET Core commands and
                                        // the other platforms, but leaves the MVC commands as
                                        // earlier blocks set them.
                                        if (_isASPNETCoreEJ1Project)
                                        {
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Enabled = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Enabled = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            migrateBlazorItemCommand.Visible = false;
                                            migrateCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorMenuItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = false;
                                        }

                                        // For targets other than net5.0, Blazor migrate shows all
                                        // three migrate commands. The next block is the net5.0
                                        // variant, which keeps migrateBlazorItemCommand hidden and
                                        // shows only the two common-set entries.
                                        if (_isBlazorproject && !_isBlazorConversion && !IsNET50Project(File.ReadAllText(this._project.FullName)))
                                        {
                                            conversionASPMVCItemCommand.Visible = false;
                                            migrationASPMVCItemCommand.Visible = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;

                                            migrateBlazorItemCommand.Visible = true;
                                            migrateCoreBlazorMenuItemCommand.Visible = true;
                                            migrateBlazorMenuItemCommand.Visible = true;

                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            migrationASPMVCMenuItemCommand.Visible = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Enabled = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Enabled = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = false;
                                        }

                                        if (_isBlazorproject && !_isBlazorConversion && IsNET50Project(File.ReadAllText(this._project.FullName)))
                                        {
                                            conversionASPMVCItemCommand.Visible = false;
                                            migrationASPMVCItemCommand.Visible = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorItemCommand.Visible = false;

                                            migrateCoreBlazorMenuItemCommand.Visible = true;
                                            migrateBlazorMenuItemCommand.Visible = true;

                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            migrationASPMVCMenuItemCommand.Visible = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Enabled = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Enabled = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = false;
                                        }

                                        // Blazor conversion runs after the migrate blocks and
                                        // reassigns the same commands, so it takes precedence over
                                        // them.
                                        if (_isBlazorConversion)
                                        {
                                            conversionASPMVCItemCommand.Visible = false;
                                            migrationASPMVCItemCommand.Visible = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = true;


                                            convertBlazorMenuItemCommand.Visible = true;
                                            convertCoreBlazorMenuItemCommand.Visible = true;
                                            migrateBlazorItemCommand.Visible = false;
                                            migrateCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorMenuItemCommand.Visible = false;

                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            migrationASPMVCMenuItemCommand.Visible = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Enabled = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Enabled = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = false;
                                        }
                                        // Angular and React share the migrateAngular commands, and
                                        // the callback later picks the platform. The test is
                                        // case-sensitive, so a dependency such as
                                        // "@syncfusion/ej2-angular-grids" counts as Syncfusion
                                        // content.
                                        if (_isAngularProject || _isReactProject)
                                        {
                                            if (File.ReadAllText(projDir + "\\ClientApp\\package.json").Contains("syncfusion"))
                                            {
                                                conversionASPMVCItemCommand.Visible = false;
                                                migrationASPMVCItemCommand.Visible = false;
                                                migrationASPNETCoreItemCommand.Visible = false;
                                                convertBlazorItemCommand.Visible = false;
                                                convertBlazorMenuItemCommand.Visible = false;
                                                convertCoreBlazorMenuItemCommand.Visible = false;
                                                migrateBlazorItemCommand.Visible = false;
                                                migrateCoreBlazorMenuItemCommand.Visible = false;
                                                migrateBlazorMenuItemCommand.Visible = false;
                                                conversionASPMVCMenuItemCommand.Visible = false;
                                                migrationASPMVCMenuItemCommand.Visible = false;
                                                migrationASPNETCoreMenuItemCommand.Visible = false;
                                                conversionASPNETCoreItemCommand.Visible = false;
                                                conversionASPNETCoreItemCommand.Enabled = false;
                                                conversionASPNETCoreMenuItemCommand.Visible = false;
                                                conversionASPNETCoreMenuItemCommand.Enabled = false;

                                                migrateAngularMenuItemCommand.Visible = true;
                                                migrateAngularContextMenuItemCommand.Visible = true;
                                                convertAngularContextMenuItemCommand.Visible = false;
                                                convertAngularMenuItemCommand.Visible = false;
                                                convertReactContextMenuItemCommand.Visible = false;
                                            }
                                        }


                                        // Each conversion setter above clears the other flag, so
                                        // at most one of this block and the React block applies.
                                        if (_isAngularConversion)
                                        {
                                            conversionASPMVCItemCommand.Visible = false;
                                            migrationASPMVCItemCommand.Visible = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorItemCommand.Visible = false;
                                            migrateCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorMenuItemCommand.Visible = false;
                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            migrationASPMVCMenuItemCommand.Visible = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Enabled = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Enabled = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = true;
                                            convertAngularMenuItemCommand.Visible = true;
                                            convertReactContextMenuItemCommand.Visible = false;
                                        }
                                        // Only the context command is shown for React conversion,
                                        // since no common-set React convert command is registered.
                                        if (_isReactConversion)
                                        {
                                            conversionASPMVCItemCommand.Visible = false;
                                            migrationASPMVCItemCommand.Visible = false;
                                            migrationASPNETCoreItemCommand.Visible = false;
                                            convertBlazorItemCommand.Visible = false;
                                            convertBlazorMenuItemCommand.Visible = false;
                                            convertCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorItemCommand.Visible = false;
                                            migrateCoreBlazorMenuItemCommand.Visible = false;
                                            migrateBlazorMenuItemCommand.Visible = false;
                                            conversionASPMVCMenuItemCommand.Visible = false;
                                            migrationASPMVCMenuItemCommand.Visible = false;
                                            migrationASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Visible = false;
                                            conversionASPNETCoreItemCommand.Enabled = false;
                                            conversionASPNETCoreMenuItemCommand.Visible = false;
                                            conversionASPNETCoreMenuItemCommand.Enabled = false;
                                            migrateAngularMenuItemCommand.Visible = false;
                                            migrateAngularContextMenuItemCommand.Visible = false;
                                            convertAngularContextMenuItemCommand.Visible = false;
                                            convertAngularMenuItemCommand.Visible = false;
                                            convertReactContextMenuItemCommand.Visible = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // When CanEnableCommand rejects the project, the common-set,
                                    // Blazor, Angular and React commands are hidden. The four MVC
                                    // and ASP.NET Core items in their own command sets are not
                                    // assigned here; the queried one was already hidden above.
                                    conversionASPNETCoreMenuItemCommand.Visible = false;
                                    conversionASPMVCMenuItemCommand.Visible = false;
                                    migrationASPNETCoreMenuItemCommand.Visible = false;
                                    migrationASPMVCMenuItemCommand.Visible = false;
                                    migrateBlazorItemCommand.Visible = false;
                                    migrateCoreBlazorMenuItemCommand.Visible = false;
                                    migrateBlazorMenuItemCommand.Visible = false;
                                    convertBlazorItemCommand.Visible = false;
                                    convertBlazorMenuItemCommand.Visible = false;
                                    convertCoreBlazorMenuItemCommand.Visible = false;
                                    migrateAngularMenuItemCommand.Visible = false;
                                    migrateAngularContextMenuItemCommand.Visible = false;
                                    convertAngularContextMenuItemCommand.Visible = false;
                                    convertAngularMenuItemCommand.Visible = false;
                                    convertReactContextMenuItemCommand.Visible = false;
                            
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Without a DTE the handler returns, and the finally block still runs.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // File reads and COM calls above can throw. The exception is logged with the
                // values stored in ProjectConfig so far, and the query still completes.
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
            finally
            {
                // These flags hold state for one query only. They are cleared here, also after an
                // early return or an exception, so the next BeforeQueryStatus call starts from
                // false.
                _isMvcEJ2Project = false;
                _isMvcEJ1Project = false;
                _isASPNETCoreEJ2Project = false;
                _isASPNETCoreEJ1Project = false;
                _isASPNETCoreEntryPresent = false;
                _isBlazorproject = false;
                _isSyncfusionASPNETCoreEntryPresent = false;
                _isBlazorConversion = false;
                _isAngularProject = false;
                _isAngularConversion = false;
                _isReactProject = false;
                _isReactConversion = false;
            }

        }

        /// <summary>
        /// IsNET50Project
        /// </summary>
        /// <param name="projectContent"></param>
        /// <returns></returns>
        public bool IsNET50Project(string projectContent)
        {
            // Only the first <TargetFramework> element is read, and its value must equal "net5.0"
            // exactly. Without RegexOptions.Singleline the value cannot span lines, and a
            // multi-target <TargetFrameworks> element does not match. Example:
            // "<TargetFramework>net5.0</TargetFramework>" gives true, and "net5.0-windows" gives
            // false.
            bool isNET50 = false;
            // Regular expression pattern to match <TargetFramework> element
            string pattern = @"<TargetFramework>(.*?)</TargetFramework>";

            // Match the pattern against the XML
            Match match = Regex.Match(projectContent, pattern);

            // Check if a match is found and if it is .NET 5
            if (match.Success && match.Groups[1].Value == "net5.0")
            {
                isNET50 = true;
                // .NET 5 project detected
            }

            return isNET50;
        }

        /// <summary>
        /// IsNET31Project
        /// </summary>
        /// <param name="projectContent"></param>
        /// <returns></returns>
        public bool IsNET31Project(string projectContent)
        {
            // Uses the same single-element match. It gives true only for exactly "netcoreapp3.1"
            // or "netstandard2.1", so "net6.0" or a missing element gives false.
            bool isNET31 = false;
            // Regular expression pattern to match <TargetFramework> element
            string pattern = @"<TargetFramework>(.*?)</TargetFramework>";

            // Match the pattern against the XML
            Match match = Regex.Match(projectContent, pattern);

            // Check if a match is found and if it is .NET Core 3.1 or .NET Standard 2.1
            if (match.Success)
            {
                if (match.Groups[1].Value == "netcoreapp3.1" || match.Groups[1].Value == "netstandard2.1")
                {
                    isNET31 = true;
                }
            };

            return isNET31;
        }

        /// <summary>
        /// IsASPNETCoreEntryPresent
        /// </summary>
        /// <returns></returns>
        public bool IsASPNETCoreEntryPresent()
        {
            // Reads project.json when present, else the project file, plus any _ViewImports.cshtml
            // under Views or Pages. It both returns the result and stores it in
            // _isASPNETCoreEntryPresent, which the status handler reads later in the same query.
            var projDir = Path.GetDirectoryName(this._project.FullName);
            var pathToJson = File.Exists(projDir + "\\project.json") ? projDir + "\\project.json" : this._project.FullName;
            var viewImportContent = File.Exists(projDir + "\\Views\\_ViewImports.cshtml") ? File.ReadAllText(projDir + "\\Views\\_ViewImports.cshtml") : string.Empty;
            var pageImportContent = File.Exists(projDir + "\\Pages\\_ViewImports.cshtml") ? File.ReadAllText(projDir + "\\Pages\\_ViewImports.cshtml") : string.Empty;
            _jsonContent = File.ReadAllText(pathToJson);
            // Any of these substrings counts, and Microsoft.AspNetCore counts only together with
            // Microsoft.ApplicationInsights.AspNetCore. Plain Contains means a longer name such as
            // Microsoft.AspNetCore.Mvc.Core also matches.
            this._isASPNETCoreEntryPresent = (_jsonContent.Contains(@"Microsoft.AspNetCore.Mvc") || (_jsonContent.Contains(@"Microsoft.AspNetCore.Server.IISIntegration") ||
                _jsonContent.Contains(@"Microsoft.NETCore.App") || (_jsonContent.Contains(@"Microsoft.AspNetCore") && _jsonContent.Contains(@"Microsoft.ApplicationInsights.AspNetCore")) ||
                (_jsonContent.Contains(@"Microsoft.AspNetCore.All") || _jsonContent.Contains(@"Microsoft.AspNetCore.App"))|| viewImportContent.Contains(@"Microsoft.AspNetCore.Mvc") || pageImportContent.Contains(@"Microsoft.AspNetCore.Mvc")));
            if (this._isASPNETCoreEntryPresent)
            {
                // By precedence the entry is cleared when Views or Controllers is missing and
                // Pages\_ViewImports.cshtml is missing, or when the target is netcoreapp3.1 or
                // netstandard2.1. Example: a project with Views and Controllers targeting net8.0
                // stays true; the same project on netcoreapp3.1 becomes false; a Razor Pages
                // project with Pages\_ViewImports.cshtml but no Controllers stays true.
                if ((!Directory.Exists(projDir + "\\Views") || !Directory.Exists(projDir + "\\Controllers")) && !File.Exists(projDir + "\\Pages\\_ViewImports.cshtml") || IsNET31Project(File.ReadAllText(this._project.FullName)))
                {
                    this._isASPNETCoreEntryPresent = false;
                }
            }

            return this._isASPNETCoreEntryPresent;
        }

        /// <summary>
        /// IsBlazorProject
        /// </summary>
        /// <returns></returns>
        public bool IsBlazorProject()
        {
            // The project file is lowercased before matching, so "Syncfusion.Blazor.Grid" matches
            // "syncfusion.blazor". Projects targeting netcoreapp3.1 or netstandard2.1 are
            // excluded.
            bool isBlazorProject = false;
            string blazorProjectPath = this._project.FullName;
            if (File.ReadAllText(blazorProjectPath).ToLower().Contains("syncfusion.blazor") || File.ReadAllText(blazorProjectPath).ToLower().Contains("syncfusion.ej2.blazor"))
            {
                if (!IsNET31Project(File.ReadAllText(this._project.FullName)))
                {
                    isBlazorProject = true;
                }
            }

            return isBlazorProject;
        }

        /// <summary>
        /// IsAngularProject
        /// </summary>
        /// <returns></returns>
        public bool IsAngularProject()
        {
            bool isAngularProject = false;
            string angularProjectPath = this._project.FullName;
            // Angular is recognized only from ClientApp\src\index.html beside the project file,
            // with the same 3.1 exclusion. IsReactProject tests ClientApp\public\index.html
            // instead, so a project with both files passes both tests.
            if (File.Exists(Path.GetDirectoryName(this._project.FullName) + "\\ClientApp\\src\\index.html") && !IsNET31Project(File.ReadAllText(this._project.FullName)))
            {
                isAngularProject = true;
            }

            return isAngularProject;
        }

        /// <summary>
        /// IsReactProject
        /// </summary>
        /// <returns></returns>
        public bool IsReactProject()
        {
            bool isReactProject = false;
            string reactProjectPath = this._project.FullName;
            if (File.Exists(Path.GetDirectoryName(this._project.FullName) + "\\ClientApp\\public\\index.html") && !IsNET31Project(File.ReadAllText(this._project.FullName)))
            {
                isReactProject = true;
            }

            return isReactProject;
        }

        /// <summary>
        /// To checking the CDN link has referenced in Xamarin view.
        /// </summary>
        /// <param name="project"></param>
        /// <returns>if true not added ignore folder.</returns>
        public bool ValidateCDNLinkWithMobileProject(EnvDTE.Project project, string platform)
        {
            bool _isDefaultMobileReference = false;

            try
            {
                // The solution is searched for _Layout.vbhtml first, then _Layout.cshtml. When
                // neither exists, the property access on null throws, and the catch logs it and
                // returns false.
                string viewFullPath = ((_project.DTE.Solution.FindProjectItem("_Layout.vbhtml") != null) ? _project.DTE.Solution.FindProjectItem("_Layout.vbhtml") : _project.DTE.Solution.FindProjectItem("_Layout.cshtml") != null ? _project.DTE.Solution.FindProjectItem("_Layout.cshtml") : null).Properties.Item("FullPath").Value.ToString();

                if (viewFullPath != string.Empty)
                {
                    string contents = File.ReadAllText(viewFullPath);
                    using (StreamReader r = new StreamReader(viewFullPath))
                    {
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            // The flag is reassigned on every line. The loop stops at the first
                            // line that holds both the Syncfusion CDN address and the platform
                            // text; the address test ignores case, while the platform text must
                            // match case exactly. An empty file gives false.
                            _isDefaultMobileReference = (line.ToLower().Contains("https://cdn.syncfusion.com/") && line.Contains(platform)) ? true : false;
                            if (_isDefaultMobileReference)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }

            return _isDefaultMobileReference;
        }


        /// <summary>
        /// Gets the project configuration properties values.
        /// </summary>
        /// <param name="proj">Project</param>
        /// <returns>Project type guids in curly braces</returns>
        public string GetProjectTypeGuids(Project proj)
        {
            // An empty string is returned when GetProjectOfUniqueName fails or an exception is
            // logged. On success the aggregatable interface yields the GUID list; if the hierarchy
            // does not support it, the inner catch falls back to proj.Kind, which is a single
            // GUID.
            string projectTypeGuids = "";

            IVsHierarchy hierarchy = null;
            try
            {
                // IVsSolution is fetched through the DTE's COM service provider by the GetService
                // overloads below. A result of 0 is S_OK.
                if (((IVsSolution)GetService(proj.DTE, typeof(IVsSolution))).GetProjectOfUniqueName(proj.UniqueName, out hierarchy) == 0)
                {
                    try
                    {
                        ((IVsAggregatableProject)hierarchy).GetAggregateProjectTypeGuids(out projectTypeGuids);
                    }
                    catch
                    {
                        projectTypeGuids = proj.Kind;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath,ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
            return projectTypeGuids;
        }

        #endregion

        #region Helper Classes

        /// <summary>
        /// Environment Contents
        /// </summary>
        internal abstract class EnvDTEConstants
        {
            public const string vsWindowKindSolutionExplorer = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}";
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceProvider">Service Provider</param>
        /// <param name="type">Type</param>
        /// <returns></returns>
        public object GetService(object serviceProvider, Type type)
        {
            // Uses the type's GUID both as the service GUID and as the interface GUID of the
            // query.
            return (GetService(serviceProvider, type.GUID));
        }

        /// <summary>
        /// Takes a GUID or a type, and asks for a service from the IServiceProvider object.
        /// </summary>
        /// <param name="serviceProviderObject">IServiceProvider object</param>
        /// <param name="guid">GUID of the service</param>
        /// <returns>object of the service</returns>
        public object GetService(object serviceProviderObject, Guid guid)
        {
            object service = null;
            IntPtr servicePtr;

            int hr = 0;
            Guid SIDGuid = guid;
            Guid IIDGuid = SIDGuid;
            // The provider object must implement the OLE IServiceProvider, or the cast throws.
            hr = ((Microsoft.VisualStudio.OLE.Interop.IServiceProvider)serviceProviderObject).QueryService(ref SIDGuid, ref IIDGuid, out servicePtr);

            if (hr != 0)
            {
                // A failing HRESULT becomes a .NET exception here, so callers see an exception
                // instead of a null service.
                Marshal.ThrowExceptionForHR(hr);
            }
            else if (!servicePtr.Equals(IntPtr.Zero))
            {
                // GetObjectForIUnknown takes its own reference for the runtime wrapper, so the raw
                // pointer from QueryService is released right after. A success result with a zero
                // pointer returns null.
                service = Marshal.GetObjectForIUnknown(servicePtr);
                Marshal.Release(servicePtr);
            }
            return service;
        }

        /// <summary>
        /// The Description strings double as registry value names read by GetInstalledPlatforms,
        /// which adds the member name rather than the description. A new member needs a Description
        /// attribute.
        /// </summary>
        public enum Platform
        {
            [Description("ASP.NET MVC - EJ2")]
            ASPNETMVC,
            [Description("ASP.NET Core - EJ2")]
            ASPNETCore,
        }

        /// <summary>
        /// To get platform versions.
        /// </summary>
        private List<string> GetPlatformNames()
        {
            // Only a version subkey equal to this assembly's ProductVersion is used. Its default
            // value is taken as the install folder and its "Essential Studio" value as the product
            // text. With no match, location stays empty and the checks below probe relative paths.
            string productVal = string.Empty;
            List<string> instalPlatforms = new List<string>();
            try
            {
                RegistryKey key;
                key = Registry.LocalMachine.OpenSubKey(StudioLocation);
                string location = string.Empty;
                if (key != null)
                {
                    foreach (string sName in key.GetSubKeyNames())
                    {
                        if (!System.Text.RegularExpressions.Regex.IsMatch(sName, "^[a-zA-Z]") && FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString() == sName)
                        {
                            RegistryKey subKey = Registry.LocalMachine.OpenSubKey(StudioLocation + "\\" + sName);
                            location = subKey.GetValue("") as string;
                            if (subKey.GetValue("Essential Studio") != null)
                                productVal = subKey.GetValue("Essential Studio").ToString();
                        }
                    }
                }
                if (File.Exists(location + @"Infrastructure\StartSampleBrowser\ASPNET MVC\StartSampleBrowserWPF.exe") || productVal.ToLower().Contains("asp.net mvc"))
                {
                    instalPlatforms.Add("ASP.NET MVC");
                }
                // The text test is a substring test. Product text "ASP.NET MVC" adds both "ASP.NET
                // MVC" and "ASP.NET", and "ASP.NET Core" adds "ASP.NET" and "ASP.NET CORE".
                if (File.Exists(location + @"Infrastructure\StartSampleBrowser\ASPNET\StartSampleBrowserASP.exe") || productVal.ToLower().Contains("asp.net"))
                {
                    instalPlatforms.Add("ASP.NET");
                }
                if (File.Exists(location + @"Infrastructure\StartSampleBrowser\ASPNETCORE\StartSampleBrowserASPNETCORE.exe") || productVal.ToLower().Contains("asp.net core"))
                {
                    instalPlatforms.Add("ASP.NET CORE");
                }

            }
            catch (Exception ex)
            {
                // The message box appears before logging, during package initialization, and the
                // list built so far is still returned.
                MessageBox.Show(ex.Message);
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
            return instalPlatforms;
        }


        /// <summary>
        /// Checks whether an assembly is installed.
        /// </summary>
        /// <param name="assemblyFullName">Assembly name.</param>
        /// <returns>Returns true if the assembly is present in the GAC, else false.</returns>
        public static bool IsAssemblyInGAC(string assemblyFullName)
        {
            try
            {
                // ReflectionOnlyLoad resolves the full name without running the assembly's code.
                // Any load failure, including a name that cannot be found, returns false.
                return Assembly.ReflectionOnlyLoad(assemblyFullName).GlobalAssemblyCache;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// To determine whether needed to enable the command or not.
        /// </summary>
        /// <param name="projectTypeGuid">guid value</param>
        /// <returns>if true enable the command.</returns>
        public bool CanEnableCommand(string projectTypeGuid)
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(StudioLocation);
                VSProject vsProject = _project.Object as VSProject;
                if (projectTypeGuid != null)
                {
                    // By C# precedence this reads as: one of two composite GUID strings together
                    // with a System.Web.Mvc reference, or any detector. When the first part is
                    // true, short-circuiting skips IsASPNETCoreEntryPresent, so
                    // _isASPNETCoreEntryPresent stays false for that query. The conversion flags
                    // read here must already be set by the status handler.
                    if ((projectTypeGuid.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}") || projectTypeGuid.Equals("{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}")) && !(vsProject.References.Find("System.Web.Mvc") == null)
                        || (IsASPNETCoreEntryPresent() || IsBlazorProject() || _isBlazorConversion || IsAngularProject() || _isAngularConversion || IsReactProject() || _isReactConversion))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
                // On error the user sees a message box, and the command is treated as not enabled.
                MessageBox.Show("Exception occurred while check the supported project with GUID value");
                return false;
            }
        }




        /// <summary>
        /// To check the platform is already installed or not.
        /// </summary>
        /// <param name="installedplatforms">installed platforms.</param>
        /// <param name="platform">platform name.</param>
        /// <returns>true if the platform is installed.</returns>
        public bool IsPlatformInstalled(List<string> installedplatforms, string platform)
        {
            // Uses ordinal, case-sensitive comparison, and an empty or non-matching list gives
            // false. Example: ["ASP.NET MVC", "ASP.NET"] with "ASP.NET" gives true, and with
            // "asp.net" gives false.
            bool containsPlatform = false;
            try
            {
                foreach (string install in installedplatforms)
                {
                    if (install.Equals(platform))
                    {
                        containsPlatform = true;
                        break;
                    }
                    else
                    {
                        containsPlatform = false;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }

            return containsPlatform;
        }
        /// <summary>
        /// To get the installed platform from registry.
        /// </summary>
        /// <param name="key">Registry key</param>
        /// <returns>platform list</returns>
        public List<string> GetInstalledPlatforms(RegistryKey key)
        {
            // Only the version subkey matching this assembly's ProductVersion is read. For each
            // Platform member, its Description is used as a value name, and when that value exists
            // the member name is added once. Example: a value named "ASP.NET Core - EJ2" adds
            // "ASPNETCore". An exception is logged, and the list built so far is returned.
            List<string> InstalPlatforms = new List<string>();
            try
            {
                if (key != null)
                {
                    foreach (string sName in key.GetSubKeyNames())
                    {
                        RegistryKey subKey;
                        if (!System.Text.RegularExpressions.Regex.IsMatch(sName, "^[a-zA-Z]") && sName.Equals(FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString()))
                        {
                            subKey = Registry.LocalMachine.OpenSubKey((SyncfusionPackage.StudioLocation + "\\") + sName);
                            if (subKey != null)
                            {

                                Array states = Enum.GetNames(typeof(Platform));
                                foreach (string state in states)
                                {
                                    FieldInfo field = typeof(Platform).GetField(state);
                                    object[] customAttributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                                    // First throws if a member lacks a Description, which ends the
                                    // scan through the catch.
                                    DescriptionAttribute description = customAttributes.Cast<DescriptionAttribute>().First();
                                    if ((subKey).GetValue(description.Description) != null)
                                        if (!InstalPlatforms.Contains(state))
                                            InstalPlatforms.Add(state);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionPackage)), BlazorTemplateStudioBase.ProjectConfig.log4NetConfig, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }

            return InstalPlatforms;
        }

        #endregion
    }
}
namespace Syncfusion.Web.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.ComponentModel.Design;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Text.RegularExpressions;
    using System.Linq;
    using System.IO;
    using System.Xml.Serialization;
    using Microsoft.Win32;
    using EnvDTE80;
    using EnvDTE;
    using VSLangProj;
    using Syncfusion.VSExtension.Logger;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using log4net;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Command ID list
    /// </summary>
    internal static class PkgCmdIDList
    {
        //Tool Menu Command (Right Click)
        public const uint ToolMenuCmdIdASPNET = 0x1020;
        public const uint ToolMenuCmdIdASPNETCore = 0x1022;

        // Move Html Editor button
        public const uint ToolCmdIdHtmlEditor = 0x102C;

        //Syncfusion Common Command Set ID
        public const uint AddRemoveAssembly = 0x103A;

        //Context Menu Command Set ID
        public const uint ToolMenuCmdIdASPNETMVCContext = 0x2000;
        public const uint ToolMenuCmdIdASPNETCoreMVCContext = 0x2001;

        //ASP.NET MVC Command Set ID
        public const uint ConversionASPMVCNET = 0x300;
        /// <summary>
        /// These two IDs are paired with guidASPNETMVCCmdSet in Initialize.
        /// </summary>
        public const uint migrationASPMVCNET = 0x400;

        //ASP.NET MVC Context Menu Command Set ID
        public const uint ConversionASPMVCMenuItem = 0x1400;
        /// <summary>
        /// These IDs are paired with guidSyncfusionCommonMenuPackageCmdSet.
        /// </summary>
        public const uint migrationASPMVCMenuItem = 0x1500;


        //ASP.NET Core Command Set ID
        public const uint ConversionASPNetCore = 0x1000;
        /// <summary>
        /// These IDs are paired with guidASPNETCoreCmdSet.
        /// </summary>
        public const uint migrationASPNetCore = 0x1100;

        //ASP.NET Core Context Menu Command Set ID
        public const uint ConversionASPNETCoreMenuItem = 0x1200;
        /// <summary>
        /// Paired with the common menu set. The same numbers belong to the Blazor item commands in
        /// the ASP.NET Core set, which is allowed because the GUIDs differ.
        /// </summary>
        public const uint migrationASPNETCoreMenuItem = 0x1300;
         
        public const uint ConversionBlazor = 0x1800;
        public const uint ConversionAngular = 0x1900;
        public const uint ConversionReact = 0x1760;
        /// <summary>
        /// The Blazor IDs span two sets: migrateBlazorItem and convertBlazorItem go with
        /// guidASPNETCoreCmdSet, and the MenuItem IDs go with the common menu set. An ID must be
        /// unique within the set it is registered in.
        /// </summary>
        public const uint migrateBlazorItem = 0x1200;
        public const uint migrateCoreBlazorMenuItem = 0x1700;
        public const uint migrateBlazorMenuItem = 0x1600;
        public const uint convertBlazorItem = 0x1300;
        public const uint convertCoreBlazorMenuItem = 0x1900;
        public const uint convertBlazorMenuItem = 0x1800;

        /// <summary>
        /// The Angular menu IDs go with the common menu set, while the context* Angular and React
        /// IDs go with guidASPNETCoreCmdSet, where their values do not repeat any other ID in that
        /// set.
        /// </summary>
        public const uint migrateAngularMenuItem = 0x1901;
        public const uint contextmigrateAngularMenuItem = 0x1400;
        public const uint convertAngularMenuItem = 0x1902;
        public const uint contextconvertAngularMenuItem = 0x1500;
        public const uint contextconvertReactMenuItem = 0x1600;

    }
}
