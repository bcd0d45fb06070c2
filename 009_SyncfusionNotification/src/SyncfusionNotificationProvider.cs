/*
 * Decides, when a solution opens in Visual Studio, whether to show a once-per-day pop-up about a
 * trial Syncfusion license or a newer Syncfusion release, and keeps that pop-up placed next to the
 * IDE window. NotificationLauncher picks the startup project and classifies it with the
 * IValidProject checkers. It reads the referenced Syncfusion version and dll path from the project
 * file and the DTE references, then compares that version with the locally installed suite
 * (registry) or with the NuGet feed and the update service. For trial assemblies it also scans the
 * solution sources for a registered license key. LaunchNotifications shows at most one of three
 * windows, and the WindowMoved handler keeps them anchored. Per-project state lives in fields that
 * OnSolutionClosed or OnQueryCloseSolution must reset before the next launch, and
 * FailureMessageWindow relies on the static dtefail set by an earlier launch.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NuGet;
using NuGet.Configuration;
using Syncfusion.Notification.Interfaces;
using Syncfusion.Notification.PlatformChecker;
using Syncfusion.Notification.View;
using Syncfusion.Notification.ViewModel;
using Syncfusion.Licensing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;
using VSLangProj;
using System.Windows.Controls;
using Syncfusion.SfSkinManager;

namespace Syncfusion.Notification
{
    /// <summary>
    /// State from one launch survives until OnSolutionClosed or OnQueryCloseSolution resets it. A
    /// second NotificationLauncher call without a close in between therefore starts with the
    /// previous project's version, names and flags.
    /// </summary>
    public class SyncfusionNotificationProvider
    {
        #region Private Variables
        private bool isSyncfusionProject = false;
        /// <summary>
        /// True when the registry lists an installed suite version for this platform; this picks
        /// the update source and the update window shown.
        /// </summary>
        private bool isPlatformInstallerExist = false;
        /// <summary>
        /// True when the referenced dll's file description or product name contains "LR", or when
        /// it references Syncfusion.Licensing; this sends the launch down the license-key path.
        /// </summary>
        private bool isTrailAssembly = false;
        /// <summary>
        /// Copied from the caller on each launch; the trial window is shown only when this is true.
        /// </summary>
        private bool isTrailNotifcationShown = false;
        /// <summary>
        /// Copied from the caller on each launch; both update windows are shown only when this is
        /// true.
        /// </summary>
        private bool isNewVersionNotifcationShown = false;
        private string currentAssemblyversion = string.Empty;
        /// <summary>
        /// Full or hint path of the first Syncfusion dll found by GetSyncfusionRefPath; empty
        /// disables the trial checks and, except for client-app projects, every pop-up.
        /// </summary>
        private string syncfusionAssemblypath = string.Empty;
        private string solutionPath = string.Empty;
        /// <summary>
        /// Filled by IsSyncfusionProject and read by GetPlatformName for the EJ1 rename; cleared by
        /// the close handlers.
        /// </summary>
        private List<string> assemblyNameList = new List<string>();
        private bool coreAngularReact = false;
        private Project _openedProject;
        /// <summary>
        /// Licensing enum chosen in the same checker order as platformName; it is passed to
        /// GetLicenseType.
        /// </summary>
        private Syncfusion.Licensing.Platform platformEnumName;
        /// <summary>
        /// Three parts separated by ';': first sentence, second sentence and help link; empty means
        /// no trial window.
        /// </summary>
        private string licenseMessage = string.Empty;
        /// <summary>
        /// Latest NuGet version, cached only when NotificationLauncher fetched it because no
        /// installer was found.
        /// </summary>
        private string latestNuget = string.Empty;
        /// <summary>
        /// False for versions before 16.2; the "LR" metadata test is then skipped.
        /// </summary>
        private bool isLicenseSupportedVersion = true;
        private IVsSolution serviceAsync;
        /// <summary>
        /// The platform checkers are rebuilt by every NotificationLauncher call and consulted by
        /// GetPlatformName in a fixed order.
        /// </summary>
        private IValidProject mauiPlatform;
        private IValidProject aspnetPlatform;
        private IValidProject corePlatform;
        private IValidProject mvcPlatform;
        private IValidProject wpfPlatform;
        private IValidProject windowsPlatform;
        private IValidProject uwpPlatform;
        private IValidProject xamarinPlatform;
        private IValidProject blazorPlatform;
        private DTE _dte;
        /// <summary>
        /// True when the dll path contains a "\packages\" folder; the NuGet update window requires
        /// it.
        /// </summary>
        private bool nugetFlag = false;
        /// <summary>
        /// Static so FailureMessageWindow and its position handler can reach the IDE from any
        /// instance; it keeps its value after the close handlers run.
        /// </summary>
        public static DTE dtefail;
        #endregion
        #region Public Variables
        /// <summary>
        /// declare a property for the platform name of the opened project
        /// </summary>
        public static string platformName = string.Empty;

        /// <summary>
        /// declare a property for current platform installer or nuget version
        /// </summary>
        public static string currentVersion = string.Empty;

        /// <summary>
        /// declare a property for latest available version
        /// </summary>
        public static string latestVersion = string.Empty;


        /// <summary>
        /// declare a property for license first message
        /// </summary>
        public static string licenseFirstMessage = string.Empty;
        
        /// <summary>
        /// declare a property for license help topic link
        /// </summary>
        public static string licenseHelpTopic = string.Empty;

        /// <summary>
        /// declare a property for license second message
        /// </summary>
        public static string licenseSecondMessage = string.Empty;

        /// <summary>
        /// declare a property for today date
        /// </summary>
        public static string date = DateTime.Today.ToString("dd/MM/yyyy");

        /// <summary>
        /// Specify the Notification Count
        /// </summary>
        public static int notificationCount = 0;

        /// <summary>
        /// Specify the text file for storing the date
        /// </summary>
        public static string textFile = string.Empty;

        /// <summary>
        /// Mirror of the update window's progress bar Top, written whenever
        /// UpdateNotificationPosistion places that bar.
        /// </summary>
        public static double progressBarTop = 0;
        
        /// <summary>
        /// Mirror of the progress bar Left, written alongside progressBarTop.
        /// </summary>
        public static double progressBarLeft = 0;

        /// <summary>
        /// The three pop-ups are recreated by each qualifying launch and placed together by
        /// UpdateNotificationPosistion, whether shown or not.
        /// </summary>
        private Notification.View.NotificationWindow notificationWindow;
        private Notification.View.NuGetNotificationWindow nugetNotificationWindow;
        private Notification.View.TrailNotificationWindow trailNotificationWindow;
        /// <summary>
        /// Created only by FailureMessageWindow and placed by UpdateFailureNotificationPosistion.
        /// </summary>
        private Notification.View.FailureMessageBox failureNotificationWindow;
        /// <summary>
        /// NotificationLauncher sets it; LaunchNotifications, the position handler and the close
        /// handlers read it.
        /// </summary>
        public DTE dTE { get => _dte; set => _dte = value; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Startup the Notification Launcher
        /// </summary>
        /// <param name="dTE"></param>
        /// <param name="serviceAsync"></param>
        public void NotificationLauncher(DTE dTE, IVsSolution serviceAsync, string notificationFile, string triggerredPlatformIndicator, bool isTrailNotifcationShown, bool isNewVersionNotifcationShown)
        {
            // Failures anywhere in the launch land in the catch below and are appended to a dated
            // log file instead of reaching Visual Studio. These include registry, file, network
            // and version-parse errors thrown by the helpers called here.
            try
            {
                this.dTE = dTE;
                SyncfusionNotificationProvider.dtefail = dTE;
                this.isTrailNotifcationShown = isTrailNotifcationShown;
                this.isNewVersionNotifcationShown = isNewVersionNotifcationShown;
                this.serviceAsync = serviceAsync;
                // textFile is the once-per-day marker; it holds only the dd/MM/yyyy date written
                // after a window was shown.
                textFile = notificationFile;
                // The WPF, Windows, ASP.NET and MVC checkers receive the solution service; the
                // others are built without arguments.
                wpfPlatform = new WPFProjectChecker(serviceAsync);
                windowsPlatform = new WindowsProjectChecker(serviceAsync);
                uwpPlatform = new UWPProjectChecker();
                xamarinPlatform = new XamarinProjectChecker();
                blazorPlatform = new BlazorProjectChecker();
                mauiPlatform = new MauiProjectChecker();
                aspnetPlatform = new ASPNETProjectChecker(serviceAsync);
                corePlatform = new ASPNETCoreProjectChecker();
                mvcPlatform = new ASPNETMVCProjectChecker(serviceAsync);

                // Count 0 means no pop-up yet today: the marker file is missing or holds any other
                // date string.
                if ((File.Exists(textFile) && File.ReadAllText(textFile) != date) || !File.Exists(textFile))
                {
                    notificationCount = 0;
                }
                else
                {
                    // Today's date: a pop-up was already shown today, also by an earlier session.
                    notificationCount = 1;
                }
          

                // A project is chosen only when the solution has projects; otherwise
                // _openedProject keeps whatever it held before.
                if (dTE.Solution.Projects.Count != 0 && dTE.Solution.Projects.Parent.ActiveSolutionProjects != null)
                {
                    // StartupProjects holds names as objects and only the first entry is used.
                    // Because only file names are compared, two projects with the same file name
                    // in different folders resolve to the first one enumerated.
                    var openedProjectPath = (dTE.Solution.SolutionBuild as SolutionBuild2).StartupProjects as object[];
                    string startUpProject = openedProjectPath[0] as string;
                    if (!string.IsNullOrEmpty(startUpProject))
                    {
                        foreach (Project proj in dTE.Solution.Projects)
                        {
                            // Projects of this kind are treated as containers: the startup project
                            // is looked for among their items' SubProject values, one level deep.
                            if (proj.Kind != null && proj.Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                            {
                                foreach (ProjectItem item in proj.ProjectItems)
                                {
                                    Project subProj = item.SubProject as Project;
                                    if (subProj != null && Path.GetFileName(startUpProject) == Path.GetFileName(subProj.FullName))
                                    {
                                        _openedProject = subProj;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A plain project matches when its file name equals the startup
                                // project's file name; otherwise the search moves on.
                                if (Path.GetFileName(startUpProject) != Path.GetFileName(proj.FullName))
                                {
                                    continue;
                                }

                                _openedProject = proj;
                                break;
                            }

                            // Stops the outer loop once a container item matched, since the inner
                            // break only leaves the inner loop.
                            if (_openedProject != null)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no startup project set, the first active (selected) solution
                        // project is used.
                        _openedProject = (dTE.Solution.Projects.Parent.ActiveSolutionProjects as Array).GetValue(0) as Project;
                    }
                }

                // GetPlatformName also fills currentAssemblyversion, assemblyNameList,
                // platformEnumName and coreAngularReact as side effects, and everything below
                // relies on them.
                platformName = GetPlatformName(_openedProject, out isSyncfusionProject);
                // Each launch serves one platform indicator. A case-insensitive mismatch, e.g.
                // "WPF" against "Blazor", ends the launch with no window and no marker write.
                if (platformName.ToLower() != triggerredPlatformIndicator.ToLower())
                {
                    return;
                }

                // The assembly checks need Syncfusion references and a parsed version. Client-app
                // projects skip them because they have no referenced dll.
                if (isSyncfusionProject && !coreAngularReact && !string.IsNullOrEmpty(currentAssemblyversion))
                {
                    if ((Convert.ToInt32(currentAssemblyversion.Split('.')[0]) == 16 && Convert.ToInt32(currentAssemblyversion.Split('.')[1]) >= 2) || (Convert.ToInt32(currentAssemblyversion.Split('.')[0]) > 16))
                    {
                        isLicenseSupportedVersion = true;
                    }
                    else
                    {
                        isLicenseSupportedVersion = false;
                    }

                    // GetSyncfusionRefPath reads the static platformName, so it must run after the
                    // assignment above.
                    syncfusionAssemblypath = GetSyncfusionRefPath(_openedProject);
                    // A path through a packages folder marks a NuGet-based reference, the only
                    // case in which the NuGet update window can appear.
                    nugetFlag = syncfusionAssemblypath.Contains("\\packages\\");
                    if (!string.IsNullOrEmpty(syncfusionAssemblypath) && isLicenseSupportedVersion)
                    {
                        // For supported versions, "LR" in the dll's file description or product
                        // name marks it as a trial assembly.
                        isTrailAssembly = FileVersionInfo.GetVersionInfo(syncfusionAssemblypath).FileDescription.Contains("LR") || FileVersionInfo.GetVersionInfo(syncfusionAssemblypath).ProductName.Contains("LR") ? true : false;
                    }
                    else
                    {
                        isTrailAssembly = false;
                    }

                    // Otherwise the dll's references decide. The file is loaded, and any reference
                    // whose full name contains syncfusion.licensing sets the flag and ends the
                    // loop; a loop with no match leaves it false.
                    if (!isTrailAssembly && !string.IsNullOrEmpty(syncfusionAssemblypath))
                    {
                        AssemblyName[] assemblies = Assembly.LoadFile(syncfusionAssemblypath).GetReferencedAssemblies();
                        if (assemblies != null)
                        {
                            foreach (AssemblyName assm in assemblies)
                            {
                                if (assm.FullName.ToString().ToLower().Contains("syncfusion.licensing"))
                                {
                                    isTrailAssembly = true;
                                    break;
                                }
                                else
                                {
                                    isTrailAssembly = false;
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(platformName))
                {
                    // Must run before the next line, which reads the isPlatformInstallerExist
                    // value set here.
                    currentVersion = GetCurrentInstalledVersion(platformName, out isPlatformInstallerExist);
                    // With the suite installed, the update service is asked about the installed
                    // version. Without it, the highest Syncfusion.Licensing version on NuGet is
                    // used.
                    var latestVersionStg = !isPlatformInstallerExist ? GetLatestNuGetVersion() : GetLatestVersion(platformName, currentVersion);
                    latestVersion = latestVersionStg;
                    // The NuGet answer is cached only when it was fetched here; in the installer
                    // case it stays empty and LaunchNotifications queries NuGet itself.
                    latestNuget = isPlatformInstallerExist ? string.Empty : latestVersion;
                    // All three windows are created before any decision, so
                    // UpdateNotificationPosistion can place each of them; each is owned by the IDE
                    // main window.
                    notificationWindow = new Notification.View.NotificationWindow();
                    notificationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    nugetNotificationWindow = new Notification.View.NuGetNotificationWindow();
                    nugetNotificationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    trailNotificationWindow = new TrailNotificationWindow();
                    trailNotificationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    // Trial assemblies and client-app projects go through license detection here;
                    // its result only fills the message fields, and showing happens in
                    // LaunchNotifications.
                    if (isTrailAssembly || coreAngularReact)
                    {
                        string licenseKey = GetLicenseKey(dTE);
                        // GetLicenseKey returns "InValidKey" for the template token or an
                        // assignment it cannot resolve; that leaves licenseMessage empty, so no
                        // trial window follows. "EmptyKey", an empty string and real keys all go
                        // on to registration.
                        if (licenseKey.ToLower().Contains("invalidkey"))
                        {
                            licenseMessage = string.Empty;
                        }
                        else
                        {
                            // The key is registered with the licensing library, which is then
                            // asked for the license type for this platform and version; an empty
                            // type means no message.
                            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(licenseKey);
                            var licenseType = Syncfusion.Licensing.FusionLicenseProvider.GetLicenseType(platformEnumName, currentAssemblyversion, true);
                            if (!string.IsNullOrEmpty(licenseType))
                            {
                                // The invalid-key message is used when the type lacks the
                                // Essential Studio text and the key, with spaces removed and case
                                // ignored, is not "yourlicensekey". Otherwise the trial message is
                                // used.
                                licenseMessage = !licenseType.Contains("Syncfusion Essential Studio") && licenseKey.Replace(" ", "").ToLower() != "yourlicensekey" ? "The included Syncfusion license is invalid. Please refer to this; for more information.;https://help.vendor.example/common/essential-studio/licensing/licensing-errors#invalid-key" : "This application uses a trial Syncfusion license. Please refer to this;to include a valid license key.;https://help.vendor.example/common/essential-studio/licensing/licensing-errors#license-key-not-registered";
                            }
                            else
                            {
                                licenseMessage = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(licenseMessage))
                            {
                                // Part 0 is the first sentence, part 2 the help link and part 1
                                // the second sentence. With an empty message the static fields
                                // keep their earlier text until a close handler clears it.
                                licenseFirstMessage = licenseMessage.Split(';')[0];
                                licenseHelpTopic = licenseMessage.Split(';')[2];
                                licenseSecondMessage = licenseMessage.Split(';')[1];
                            }
                        }

                        // A fresh trial window replaces the one built above before the decision to
                        // show it.
                        trailNotificationWindow = new TrailNotificationWindow();
                        trailNotificationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    }

                    // Shows a window only on the first qualifying launch of the day. That requires
                    // a Syncfusion project with a resolved dll path, or a client-app project.
                    if (notificationCount == 0 && isSyncfusionProject && (!string.IsNullOrEmpty(syncfusionAssemblypath) || coreAngularReact))
                    {
                        LaunchNotifications();

                        // LaunchNotifications sets the count to 1 only when it shows a window. A
                        // launch that showed nothing writes no marker, so later launches the same
                        // day can still try.
                        if (notificationCount == 1)
                        {
                            File.WriteAllText(textFile, date);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are appended to a per-day file named SyncfusionNotification_Error_ plus
                // the yyyy-MM-dd date, under the local application data Temp folder, so several
                // failures in one day accumulate.
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionNotification_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Launch the notifications
        /// </summary>
        private void LaunchNotifications()
        {
            // Subscribing keeps the pop-ups following the IDE when it moves; both close handlers
            // remove this handler.
            dTE.Events.WindowEvents.WindowMoved += OnVisualStudioWindowMoved;
            // Placement runs before any Show, so a window appears in place, and again at the end
            // of this method.
            UpdateNotificationPosistion(dTE.MainWindow.Width, dTE.MainWindow.Height, dTE.MainWindow);

            // The trial window wins when a license message exists and trial pop-ups are enabled.
            // Update windows are considered only otherwise, so at most one window is shown per
            // launch.
            if ((isTrailAssembly || coreAngularReact) && !string.IsNullOrEmpty(licenseMessage) && isTrailNotifcationShown)
            {
                notificationCount = 1;
                trailNotificationWindow.Show();
            }
            else
            {
                // NuGet is queried here only in the installer case, where NotificationLauncher
                // skipped it; any exception propagates to NotificationLauncher's catch.
                string latestNugetStg = isPlatformInstallerExist ? GetLatestNuGetVersion() : latestNuget;

                if (!string.IsNullOrEmpty(currentAssemblyversion) && !string.IsNullOrEmpty(latestNugetStg) && new Version(currentAssemblyversion).CompareTo(new Version(latestNugetStg)) < 0 && isNewVersionNotifcationShown && nugetFlag)
                {
                    // latestVersion takes the NuGet value so the static field holds the version
                    // this window was opened for.
                    latestVersion = latestNugetStg;
                    notificationCount = 1;
                    // A fresh window replaces the one built in NotificationLauncher; the final
                    // placement call positions it.
                    nugetNotificationWindow = new Notification.View.NuGetNotificationWindow();
                    nugetNotificationWindow.Owner = System.Windows.Application.Current.MainWindow;
                    nugetNotificationWindow.Show();
                }
                else if (isPlatformInstallerExist && !string.IsNullOrEmpty(currentVersion) && !string.IsNullOrEmpty(latestVersion))
                {
                    if (new Version(currentVersion).CompareTo(new Version(latestVersion)) < 0 && isNewVersionNotifcationShown)
                    {
                        notificationCount = 1;
                        notificationWindow.Show();
                    }
                }
            }
            // Placement is repeated after any Show call.
            UpdateNotificationPosistion(dTE.MainWindow.Width, dTE.MainWindow.Height, dTE.MainWindow);
        }

        /// <summary>
        /// Open notification Window when Visual Studio Posstion is changed
        /// </summary>
        /// <param name="window"></param>
        /// <param name="top"></param>
        /// <param name="left"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void OnVisualStudioWindowMoved(EnvDTE.Window window, int top, int left, int width, int height)
        {
            /*This condition will set the notification posistion when user changes the posistion of visual studio */
            UpdateNotificationPosistion(width, height, window);
        }

        /// <summary>
        /// Update posistion of notification Window  
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="window"></param>
        private void UpdateNotificationPosistion(double width, double height, EnvDTE.Window window)
        {
            // Only the IDE main window, matched by caption, moves the pop-ups; other windows raise
            // the same event and are ignored.
            if (dTE.MainWindow.Caption == window.Caption)
            {
                //If Visual Studio is maximized during launch, Notification Window will appear at Right Bottom corner of the window
                if (window.WindowState == vsWindowState.vsWindowStateMaximize)
                {
                    // Maximized: the pop-ups sit at the bottom right of the virtual screen. A
                    // 1920-wide screen and a 400-wide window give Left 1920 - 400 - 17 = 1503, and
                    // a 1080-high screen with a 200-high window gives Top 1080 - 200 - 75 = 805.
                    notificationWindow.Left = SystemParameters.VirtualScreenWidth - notificationWindow.Width - 17;
                    nugetNotificationWindow.Left = SystemParameters.VirtualScreenWidth - nugetNotificationWindow.Width - 17;
                    trailNotificationWindow.Left = SystemParameters.VirtualScreenWidth - trailNotificationWindow.Width - 17;
                    notificationWindow.Top = SystemParameters.VirtualScreenHeight - notificationWindow.Height - 75;
					nugetNotificationWindow.Top = SystemParameters.VirtualScreenHeight - nugetNotificationWindow.Height - 75;
                    trailNotificationWindow.Top = SystemParameters.VirtualScreenHeight - trailNotificationWindow.Height - 75;
                    // The progress bar belongs to the update window's view model, and its
                    // coordinates are mirrored into the static fields. A 300-wide bar on a
                    // 1920-wide screen gets Left 1920 - 300 + 15 = 1635.
                    if (notificationWindow.DataContext is NotificationViewModel)
                    {
                        (notificationWindow.DataContext as NotificationViewModel).progressBar.Top = SystemParameters.VirtualScreenHeight - (notificationWindow.DataContext as NotificationViewModel).progressBar.Height - 55;
                        progressBarTop = SystemParameters.VirtualScreenHeight - (notificationWindow.DataContext as NotificationViewModel).progressBar.Height - 55;
                        (notificationWindow.DataContext as NotificationViewModel).progressBar.Left = SystemParameters.VirtualScreenWidth - (notificationWindow.DataContext as NotificationViewModel).progressBar.Width + 15;
                        progressBarLeft = SystemParameters.VirtualScreenWidth - (notificationWindow.DataContext as NotificationViewModel).progressBar.Width + 15;
                    }
                }
                else if (window.WindowState == vsWindowState.vsWindowStateNormal)
                {
                    // Normal state: the bounds come from the WPF application main window.
                    var mainWindowHeight = System.Windows.Application.Current.MainWindow.Height;
                    var mainWindowWidth = System.Windows.Application.Current.MainWindow.Width;
                    var mainWindowTop = System.Windows.Application.Current.MainWindow.Top;
                    var mainWindowLeft = System.Windows.Application.Current.MainWindow.Left;
                    // The condition reduces to mainWindowLeft != -(notificationWindow.Width + 20).
                    // In every other case the windows align to the IDE's right edge: Left 100,
                    // Width 1200 and a 400-wide window give 100 + 1200 + 10 - 400 - 33 = 877.
                    if (mainWindowLeft + mainWindowWidth + 10 != mainWindowWidth - notificationWindow.Width - 10)
                    {
                        notificationWindow.Left = mainWindowLeft + mainWindowWidth + 10 - notificationWindow.Width - 33;
                        nugetNotificationWindow.Left= mainWindowLeft + mainWindowWidth + 10 - nugetNotificationWindow.Width - 37;
                        trailNotificationWindow.Left= mainWindowLeft + mainWindowWidth + 10 - trailNotificationWindow.Width - 37; 
						if (notificationWindow.DataContext is NotificationViewModel)
                        {
                            (notificationWindow.DataContext as NotificationViewModel).progressBar.Left = mainWindowLeft + mainWindowWidth + 10 - (notificationWindow.DataContext as NotificationViewModel).progressBar.Width;
                            progressBarLeft = mainWindowLeft + mainWindowWidth + 10 - (notificationWindow.DataContext as NotificationViewModel).progressBar.Width;
                        }
                    }
                    else
                    {
                        // Reached only when the IDE's left edge equals minus the window width
                        // minus 20, e.g. -420 for a 400-wide window; the pop-ups then start 10
                        // pixels right of the IDE.
                        notificationWindow.Left  = nugetNotificationWindow.Left = mainWindowLeft + mainWindowWidth + 10;
                        trailNotificationWindow.Left = mainWindowLeft + mainWindowWidth + 10;
                        if (notificationWindow.DataContext is NotificationViewModel)
                        {
                            (notificationWindow.DataContext as NotificationViewModel).progressBar.Left = mainWindowLeft + mainWindowWidth + 10;
                            progressBarLeft = mainWindowLeft + mainWindowWidth + 10;
                        }
                    }
                    // The condition reduces to mainWindowTop != 40 - notificationWindow.Height.
                    // Normally the update windows end 40 above the IDE's bottom: Top 50, Height
                    // 800 and a 200-high window give 50 + 800 - 20 - 200 - 20 = 610.
                    if (mainWindowTop + mainWindowHeight - 20 != mainWindowHeight - notificationWindow.Height + 20)
                    {
                        notificationWindow.Top = mainWindowTop + mainWindowHeight - 20 - notificationWindow.Height - 20;
                        nugetNotificationWindow.Top = mainWindowTop + mainWindowHeight - 20 - nugetNotificationWindow.Height - 20; 
                        if (notificationWindow.DataContext is NotificationViewModel)
                        {
                            (notificationWindow.DataContext as NotificationViewModel).progressBar.Top = mainWindowTop + mainWindowHeight - 20 - (notificationWindow.DataContext as NotificationViewModel).progressBar.Height;
                            progressBarTop = mainWindowTop + mainWindowHeight - 20 - (notificationWindow.DataContext as NotificationViewModel).progressBar.Height;
                        }
                    }
                    else
                    {
                        // Reached only when Top equals 40 minus the window height, e.g. -160 for a
                        // 200-high window; the windows then start 20 above the IDE's bottom edge.
                        notificationWindow.Top = nugetNotificationWindow.Top = mainWindowTop + mainWindowHeight - 20;
                        if (notificationWindow.DataContext is NotificationViewModel)
                        {
                            (notificationWindow.DataContext as NotificationViewModel).progressBar.Top = mainWindowTop + mainWindowHeight - 20;
                            progressBarTop = mainWindowTop + mainWindowHeight - 20;
                        }
                    }
                    // The trial window has its own rule, which reduces to mainWindowTop != 80 -
                    // trailNotificationWindow.Height. Normally its bottom sits 40 above the IDE's
                    // bottom, e.g. 50 + 800 - 40 - 200 = 610.
                    if (mainWindowTop + mainWindowHeight - 40 != mainWindowHeight - trailNotificationWindow.Height + 40)
                    {
                        trailNotificationWindow.Top = mainWindowTop + mainWindowHeight - 40 - trailNotificationWindow.Height;
                    }
                    else
                    {
                        trailNotificationWindow.Top = mainWindowTop + mainWindowHeight - 40;
                    }
                }
            }
        }
        /// <summary>
        /// Added by FailureMessageWindow; it forwards the moved window, so only the IDE main window
        /// repositions the failure box.
        /// </summary>
        private void OnFailureVisualStudioWindowMoved(EnvDTE.Window window, int top, int left, int width, int height)
        {
            UpdateFailureNotificationPosistion(width, height, window);
        }

        /// <summary>
        /// Update posistion of notification Window  
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="window"></param>
        private void UpdateFailureNotificationPosistion(double width, double height, EnvDTE.Window window)
        {
            // Uses the static dtefail, so it works on any instance as long as some
            // NotificationLauncher call set it.
            if (dtefail.MainWindow.Caption == window.Caption)
            {
                //If Visual Studio is maximized during launch, Notification Window will appear at the center of the screen
                if (window.WindowState == vsWindowState.vsWindowStateMaximize)
                {
                    // Maximized: the box is centred with fixed offsets, e.g. 1920 / 2 - 196 = 764
                    // and 1080 / 2 - 93.5 = 446.5.
                    failureNotificationWindow.Left = (SystemParameters.VirtualScreenWidth / 2) - 196;
                    failureNotificationWindow.Top = (SystemParameters.VirtualScreenHeight / 2) - 93.5;
                }
                else if (window.WindowState == vsWindowState.vsWindowStateNormal)
                {
                    var mainWindowHeight = Application.Current.MainWindow.Height;
                    var mainWindowWidth = Application.Current.MainWindow.Width;
                    var mainWindowTop = Application.Current.MainWindow.Top;
                    var mainWindowLeft = Application.Current.MainWindow.Left;
                    // The condition reduces to mainWindowLeft != -(failureNotificationWindow.Width
                    // + 20). Left 100, Width 1200 and a 400-wide box give 100 + 1200 + 10 - 400 -
                    // 360 = 550.
                    if (mainWindowLeft + mainWindowWidth + 10 != mainWindowWidth - failureNotificationWindow.Width - 10)
                    {
                        failureNotificationWindow.Left = mainWindowLeft + mainWindowWidth + 10 - failureNotificationWindow.Width - 360;
                    }
                    // The condition reduces to mainWindowTop != 40 -
                    // failureNotificationWindow.Height. Top 50, Height 800 and a 200-high box give
                    // 50 + 800 - 215.5 - 200 - 20 = 414.5.
                    if (mainWindowTop + mainWindowHeight - 20 != mainWindowHeight - failureNotificationWindow.Height + 20)
                    {
                        failureNotificationWindow.Top = mainWindowTop + mainWindowHeight - 215.5 - failureNotificationWindow.Height - 20;
                    }
                }
            }
        }
        /// <summary>
        /// Failured Message Window is opened if prerequisites are not installed.
        /// </summary>
        public void FailureMessageWindow()
        {
            // Each call creates a new box and replaces the field's earlier one.
            failureNotificationWindow = new FailureMessageBox();
            failureNotificationWindow.Owner = Application.Current.MainWindow;
            // dtefail must already have been set by a NotificationLauncher call, otherwise this
            // throws NullReferenceException; each call adds one more handler.
            dtefail.Events.WindowEvents.WindowMoved += OnFailureVisualStudioWindowMoved;
            failureNotificationWindow.Show();
            // Placement runs after Show, from the IDE's current window state.
            UpdateFailureNotificationPosistion(dtefail.MainWindow.Width, dtefail.MainWindow.Height, dtefail.MainWindow);

        }

        /// <summary>
        /// Get the released versions
        /// </summary>
        /// <returns></returns>
        private List<string> SyncfusionReleaseVersion()
        {
            List<string> versionStatus = new List<string>();
            // The release list is fetched with a plain GET that carries a bearer token from
            // GetAccessToken.
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create("http://websiteapi.vendor.example/release-version/get/studio");
            // GetAccessToken returns null on any failure, and reading AccessToken from null then
            // throws NullReferenceException out of this method.
            Token access_token = GetAccessToken("http://websiteapi.vendor.example/", "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET");
            webRequest.Headers.Add("Authorization", "Bearer " + access_token.AccessToken);

            webRequest.ContentType = "application/json";
            // GetResponse blocks and throws WebException on HTTP errors; the whole body is then
            // read as text.
            WebResponse response = webRequest.GetResponse();
            Stream stream = response.GetResponseStream();
            StreamReader sr = new StreamReader(stream);
            var html = sr.ReadToEnd();

            // Finds dotted versions of three or four parts, one or two digits each, followed by
            // text up to the next double quote; that quote stays in the match and is removed
            // below.
            MatchCollection matches = Regex.Matches(html, @"\d{1,2}\.\d{1,2}\.\d{1,2}(?:\.\d{1,2})?(?:(?:.*?\r?\n*\s*)*)""");
            foreach (Match m in matches)
            {
                if ((Convert.ToInt32(m.Value.Split('.')[0]) == 16 && Convert.ToInt32(m.Value.Split('.')[1]) > 2) || (Convert.ToInt32(m.Value.Split('.')[0])) > 16)
                {
                    versionStatus.Add(m.Value.Replace("\"", string.Empty).Replace(" - Beta", "-beta"));
                }
            }

            versionStatus = versionStatus != null ? versionStatus.OrderByDescending(version => version).ToList() : versionStatus;

            return versionStatus;
        }
        /// <summary>
        /// Get Access Token for Syncfusion API
        /// </summary>
        /// <param name="apiBaseUrl"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public static Token GetAccessToken(string apiBaseUrl, string clientId, string clientSecret)
        {
            try
            {
                // Client-credentials token request: a form-encoded POST to the base URL plus
                // "token", carrying the grant type, client id and secret.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, apiBaseUrl + "token");
                var collection = new List<KeyValuePair<string, string>>();
                collection.Add(new KeyValuePair<string, string>("grant_type", "client_credentials"));
                collection.Add(new KeyValuePair<string, string>("client_id", clientId));
                collection.Add(new KeyValuePair<string, string>("client_secret", clientSecret));
                request.Content = new FormUrlEncodedContent(collection);

                // The call blocks on .Result, and whatever JSON the server returns is deserialized
                // regardless of status code; transport or parse failures land in the catch.
                using (var client = new System.Net.Http.HttpClient())
                {
                    //Send the request and read the response content
                    var tokenResponse = client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;

                    //Deserialize string response to tokenObject.
                    Token token = JsonConvert.DeserializeObject<Token>(tokenResponse);
                    return token;
                }
            }
            catch (Exception)
            {
                // Callers receive null for every failure, including network errors and unparsable
                // JSON.
                return null;
            }
        }

      /// <summary>
      /// Get the platform name 
      /// </summary>
      /// <param name="project"></param>
      /// <returns></returns>
        private string GetPlatformName(Project project, out bool isSyncfusionProject)
        {
            string platformName = string.Empty;
            // Package names that mark the EJ1 line; a name must match an assemblyNameList entry
            // exactly, case included.
            List<string> syncfusionEj1Assembly = new List<string>() { "Syncfusion.EJ", "Syncfusion.EJ.AspNet.Core", "Syncfusion.EJ.Export", "Syncfusion.EJ.Pivot", "Syncfusion.EJ.MVC", "Syncfusion.EJ.PdfViewer" };
            // The first checker that accepts the project wins, so order matters: WPF is tried
            // before Windows, and Blazor before the ASP.NET checkers. The result is empty when
            // none match.
            platformName = wpfPlatform.IsValidProjectType(project) ? "WPF" : mauiPlatform.IsValidProjectType(project) ? "Maui" :
                uwpPlatform.IsValidProjectType(project) ? "Universal Windows" : xamarinPlatform.IsValidProjectType(project) ? "Xamarin" : blazorPlatform.IsValidProjectType(project) ? "Blazor" : aspnetPlatform.IsValidProjectType(project) ? "ASP.NET" :
                corePlatform.IsValidProjectType(project) ? "ASP.NET Core - EJ2" : mvcPlatform.IsValidProjectType(project) ? "ASP.NET MVC - EJ2" : windowsPlatform.IsValidProjectType(project) ? "Windows" : string.Empty;

            // Keeps the same checker order as the chain above, so platformEnumName matches
            // platformName; Platform.None pairs with the empty name.
            platformEnumName = wpfPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.WPF : mauiPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.MAUI :
                uwpPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.UWP : xamarinPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.Xamarin : blazorPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.Blazor : aspnetPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.ASPNET :
                corePlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.ASPNETCore : mvcPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.ASPNETMVC : windowsPlatform.IsValidProjectType(project) ? Syncfusion.Licensing.Platform.WindowsForms : Syncfusion.Licensing.Platform.None;
           
            // Fills currentAssemblyversion and assemblyNameList, which the EJ1 check just below
            // reads.
            isSyncfusionProject = IsSyncfusionProject(project);
            if (isSyncfusionProject && !string.IsNullOrEmpty(currentAssemblyversion))
            {
                foreach (string assemblyName in assemblyNameList)
                {
                    if (syncfusionEj1Assembly.Contains(assemblyName))
                    {
                        // Only the two EJ2 names are renamed, e.g. "ASP.NET Core - EJ2" becomes
                        // "ASP.NET Core - EJ1"; other platforms keep their name.
                        platformName = platformName.ToLower() == "asp.net core - ej2" ? "ASP.NET Core - EJ1" : platformName.ToLower() == "asp.net mvc - ej2" ? "ASP.NET MVC - EJ1" : platformName;
                        break;
                    }
                }
            }
          
            // Fallback for projects without Syncfusion references: a ClientApp or CLIENTAPP
            // package.json beside the project file that mentions @syncfusion marks the project.
            if(!isSyncfusionProject)
            {
                string folderPath = System.IO.Path.GetDirectoryName(project.FileName);
                string packageJsonPath = System.IO.File.Exists(folderPath + "\\ClientApp\\package.json") ? System.IO.File.ReadAllText(folderPath + "\\ClientApp\\package.json")
                    : System.IO.File.Exists(folderPath + "\\CLIENTAPP\\package.json") ? System.IO.File.ReadAllText(folderPath + "\\CLIENTAPP\\package.json") : string.Empty;
                isSyncfusionProject = packageJsonPath.Contains("@syncfusion") ? true: false;
                // coreAngularReact is set only here, and it is reset by the close handlers.
                coreAngularReact = isSyncfusionProject;
            }
            return platformName;
        }

        /// <summary>
        /// Check whether the project references Syncfusion assemblies or packages
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        private bool IsSyncfusionProject(Project project)
        {   
            // Any exception, such as an unreadable project file or a Reference without Include,
            // returns false. currentAssemblyversion may already have been set by then.
            try
            {
                bool syncFlag = false;
                var projpath = project.FullName;
                string assemblyName = string.Empty;
                XDocument projXML = XDocument.Load(projpath);
                // Old-style project files use this MSBuild namespace and SDK-style files use none,
                // so each query below picks the namespaced or plain element name from the root's
                // default namespace.
                var xmlns = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");
                XElement projectDetails = XElement.Load(projpath);
                if (projectDetails.Elements("ItemGroup").Elements("Reference") != null)
                {
                    foreach (var element in projectDetails.GetDefaultNamespace() == XNamespace.None ? projectDetails.Descendants("Reference").ToList() : projectDetails.Descendants(xmlns + "Reference").ToList())
                    {

                      string assemblyinfo = element.Attribute("Include").Value;
                      // Fallback pattern for a bare version anywhere in Include, allowing up to
                      // four digits in the minor part.
                      string pattern  = @"\d{1,2}\.\d{1,4}\.\d{1,3}\.\d{1,3}";
                      Match versionInfo = Regex.Match(assemblyinfo, pattern);
                        if (assemblyinfo.ToLower().Contains("syncfusion"))
                      {
                         syncFlag = true;
                         string[] syncfusionassemblyfullName = assemblyinfo.Split(',');
                         assemblyName = syncfusionassemblyfullName[0];
                         currentAssemblyversion = syncfusionassemblyfullName.Count() > 1 && syncfusionassemblyfullName[1].ToLower().Contains("version") ? syncfusionassemblyfullName[1].Split('=')[1] : versionInfo.Success ? versionInfo.Value : string.Empty;
                         if (string.IsNullOrEmpty(currentAssemblyversion))
                         {
                            // With no version in Include, the HintPath file, or else the element
                            // text, is read for its file version; a missing file makes
                            // FileVersionInfo throw into the catch.
                            if (element.Element("HintPath") != null || element.Value != null)
                            {
                               string syncfusionDllPath = element.Element("HintPath") != null ? element.Element("HintPath").Value : element.Value;
                               currentAssemblyversion = FileVersionInfo.GetVersionInfo(syncfusionDllPath).FileVersion;
                            }
                         }
                         // Still no version: scanning Reference items stops, and the later passes
                         // may still supply one.
                         if (string.IsNullOrEmpty(currentAssemblyversion))
                         {
                            break;
                         }
                         currentAssemblyversion = currentAssemblyversion.Split('.').Length == 4 ? (currentAssemblyversion.Split('.')[0] + "." + currentAssemblyversion.Split('.')[1][0].ToString() + "." + currentAssemblyversion.Split('.')[2] + "." + currentAssemblyversion.Split('.')[3])
                            : (currentAssemblyversion.Split('.')[0] + "." + currentAssemblyversion.Split('.')[1][0].ToString() + "." + currentAssemblyversion.Split('.')[2]);
                         // Only the first Syncfusion Reference item is examined.
                         break;
                      }
                      else if (!assemblyNameList.Contains(assemblyName))
                      {
                         assemblyNameList.Add(assemblyName);
                      }
                    }

                }
               // Second pass over the DTE reference list. It fills the version only when the XML
               // pass left it empty.
               VSProject vsProject = project.Object as VSProject;
                if (vsProject != null && vsProject.References.Count != 0) // For .Net and Xamarin Platform
                {
                    foreach (Reference reference in vsProject.References)
                    {
                        string referenceName = reference.Name;
                        // Names containing "syncfusion." count, except those containing
                        // "\syncfusion", "client", "shared" or "server", all compared in lower
                        // case.
                        if ((reference.Name.ToLower().Contains("syncfusion.") && !reference.Name.ToLower().Contains("\\syncfusion") && !reference.Name.ToLower().Contains("client") && !reference.Name.ToLower().Contains("shared") && !reference.Name.ToLower().Contains("server")))
                        {
                            syncFlag = true;
                            assemblyName = reference.Name;
                            if (string.IsNullOrEmpty(currentAssemblyversion))
                            {
                                currentAssemblyversion = !string.IsNullOrEmpty(reference.Version.ToString()) ? reference.Version.ToString() : string.Empty;
                                currentAssemblyversion = currentAssemblyversion.EndsWith(".0") ? currentAssemblyversion.Substring(0, currentAssemblyversion.Length - 2) : currentAssemblyversion;
                                
                            }
                            if (string.IsNullOrEmpty(currentAssemblyversion))
                            {
                                break;
                            }
                            currentAssemblyversion = currentAssemblyversion.Split('.').Length == 4 ? (currentAssemblyversion.Split('.')[0] + "." + currentAssemblyversion.Split('.')[1][0].ToString() + "." + currentAssemblyversion.Split('.')[2] + "." + currentAssemblyversion.Split('.')[3])
                            : (currentAssemblyversion.Split('.')[0] + "." + currentAssemblyversion.Split('.')[1][0].ToString() + "." + currentAssemblyversion.Split('.')[2]);
                            break;
                        }
                        else if (!assemblyNameList.Contains(assemblyName))
                        {
                            assemblyNameList.Add(assemblyName);
                        }
                    }
                }

                // Third pass over PackageReference elements. Once a version is known, it only
                // confirms the Syncfusion flag.
                if (projectDetails.Descendants("PackageReference") != null) // For xamarin ot .Net core
                {
                    foreach (var element in projectDetails.GetDefaultNamespace() == XNamespace.None ? projectDetails.Descendants("PackageReference").ToList() : projectDetails.Descendants(xmlns + "PackageReference").ToList()) // For Paket dependency.
                    {
                        string packageInfo = element.Attribute("Include").Value.ToString();
                        Match versionPattern = null;
                        // The version comes from the Version attribute or, failing that, from the
                        // element's text, such as a nested Version element.
                        string version = element.Attribute("Version") != null ? element.Attribute("Version").Value.ToString() : element.Value.ToString();
                        if (!string.IsNullOrEmpty(version))
                        {
                            versionPattern = Regex.Match(version, @"[\d]{2,2}.[\d]{1}.[\d]{1}.[\d]{2,2}-beta").Success ? Regex.Match(version, @"[\d]{2,2}.[\d]{1}.[\d]{1}.[\d]{2,2}-beta") : Regex.Match(version, @"[\d]{2,2}.[\d]{1}.[\d]{1}.[\d]{2,2}").Success ? Regex.Match(version, @"[\d]{2,2}.[\d]{1}.[\d]{1}.[\d]{2,2}") : Regex.Match(version, @"[\d]{2,2}.[\d]{1}.[\d]{1,2}");
                        }
                        if (packageInfo.ToLower().Contains("syncfusion"))
                        {
                            syncFlag = true;
                            assemblyName = packageInfo.Split(',')[0];
                            // A version from an earlier pass wins, and the loop stops at the first
                            // Syncfusion package either way.
                            if (!string.IsNullOrEmpty(currentAssemblyversion))
                            {
                                break;
                            }
                            currentAssemblyversion = versionPattern != null && versionPattern.Success ? versionPattern.Value : string.Empty;
                            if (string.IsNullOrEmpty(currentAssemblyversion))
                            {
                                break;
                            }
                            currentAssemblyversion = currentAssemblyversion.Split('.').Length == 4 ? (currentAssemblyversion.Split('.')[0] + "." + currentAssemblyversion.Split('.')[1][0].ToString() + "." + currentAssemblyversion.Split('.')[2] + "." + currentAssemblyversion.Split('.')[3])
                            : (currentAssemblyversion.Split('.')[0] + "." + currentAssemblyversion.Split('.')[1][0].ToString() + "." + currentAssemblyversion.Split('.')[2]);
                            break;
                        }
                        else if (!assemblyNameList.Contains(assemblyName))
                        {
                            assemblyNameList.Add(assemblyName);
                        }
                    }

                }
                return syncFlag;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Get platform assembly installed path
        /// </summary>
        /// <param name="proj"></param>
        /// <returns></returns>
        private string GetSyncfusionRefPath(Project proj)
        {
            // Any failure, such as a missing package folder, returns an empty path;
            // NotificationLauncher then skips the trial checks and, outside client-app projects,
            // the pop-ups.
            try
            {
                string assemblyPath = string.Empty;
                XElement projectDetails = XElement.Load(proj.FullName);
                XNamespace xmlns = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");
                VSProject vsProject = proj.Object as VSProject;

                if (vsProject != null)
                {
                    // DTE references give a resolved file path directly, except for MAUI projects
                    // (platformName "Maui"), which use the package lookup instead.
                    if (vsProject.References.Count != 0 && platformName.ToLower() != "maui")
                    {
                        foreach (Reference reference in vsProject.References)
                        {
                            // Same name filter as IsSyncfusionProject, so both methods settle on
                            // the same kind of reference.
                            if (reference.Name.ToLower().Contains("syncfusion.") && !reference.Name.ToLower().Contains("\\syncfusion") && !reference.Name.ToLower().Contains("client") && !reference.Name.ToLower().Contains("shared") && !reference.Name.ToLower().Contains("server"))
                            {
                                assemblyPath = reference.Path;
                                break;
                            }
                        }
                    }
                    else //If Project is created by using VSpackage and then tried to open it in VS (Web/maui)
                    {
                        XElement projectxml = XElement.Load(proj.FullName);
                        {
                            if (projectDetails.Elements("ItemGroup").Elements("PackageReference") != null)
                            {
                                foreach (var element in projectDetails.GetDefaultNamespace() == XNamespace.None ? projectDetails.Descendants("PackageReference").ToList() : projectDetails.Descendants(xmlns + "PackageReference").ToList())
                                {
                                    string packageName = element.Attribute("Include").Value.ToString();
                                    string version = element.Attribute("Version") != null ? element.Attribute("Version").Value.ToString() : element.Value.ToString();
                                    if (packageName.ToLower().Contains("syncfusion"))
                                    {

                                        // The global packages folder comes from the default NuGet
                                        // settings. The dll is searched recursively under the
                                        // folder, package id, version and lib, e.g.
                                        // <folder>\Syncfusion.Core\20.3.47\lib, and the first file
                                        // whose name contains syncfusion is taken.
                                        string packagesFolder = SettingsUtility.GetGlobalPackagesFolder(NuGet.Configuration.Settings.LoadDefaultSettings(null));
                                        var dllPath = Directory.EnumerateFiles(Path.Combine(packagesFolder, packageName, version, "lib"), "*.dll", SearchOption.AllDirectories).Where(s => Path.GetFileName(s).ToLower().Contains("syncfusion"));
                                        // No matching dll stops the search over the package list.
                                        if (dllPath.Count() == 0)
                                        {
                                            break;
                                        }
                                        assemblyPath = dllPath.First();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Fallback for old-style Reference items: the HintPath, or else the element text,
                // of the first Syncfusion reference, returned as written in the project file.
                if (projectDetails.Elements("ItemGroup").Elements("Reference") != null && string.IsNullOrEmpty(assemblyPath))
                {
                    foreach (var element in projectDetails.GetDefaultNamespace() == XNamespace.None ? projectDetails.Descendants("Reference").ToList() : projectDetails.Descendants(xmlns + "Reference").ToList())
                    {
                        if (element.Attribute("Include").Value.ToLower().Contains("syncfusion"))
                        {
                            if (element.Element("HintPath") == null && element.Value == null)
                            {
                                break;
                            }
                            assemblyPath = element.Element("HintPath") != null ? element.Element("HintPath").Value : element.Value;
                            break;
                        }
                    }

                }
                // Last fallback repeats the package-folder lookup whenever the earlier passes
                // found nothing.
                if (projectDetails.Elements("ItemGroup").Elements("PackageReference") != null && string.IsNullOrEmpty(assemblyPath)) //PaketDependency
                {
                    foreach (var element in projectDetails.GetDefaultNamespace() == XNamespace.None ? projectDetails.Descendants("PackageReference").ToList() : projectDetails.Descendants(xmlns + "PackageReference").ToList())
                    {
                        string packageInfo = element.Attribute("Include").Value.ToString();
                        string version = element.Attribute("Version") != null ? element.Attribute("Version").Value.ToString() : element.Value.ToString();
                        if (packageInfo.ToLower().Contains("syncfusion"))
                        {
                            string packagesFolder = SettingsUtility.GetGlobalPackagesFolder(NuGet.Configuration.Settings.LoadDefaultSettings(null));
                            var dllPath = Directory.EnumerateFiles(Path.Combine(packagesFolder, packageInfo, version, "lib"), "*.dll", SearchOption.AllDirectories).Where(s => Path.GetFileName(s).ToLower().Contains("syncfusion"));
                            if (dllPath.Count() == 0)
                            {
                                break;
                            }
                            assemblyPath = dllPath.First();
                            break;
                        }
                    }
                }
                return assemblyPath;
            }
            catch 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get latest version of the platform
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        private string GetLatestVersion(string platform, string currentVersion)
        {
            try
            {
                string latestVersion = string.Empty;
                // Maps display names to the service's path segment: "ASP.NET Core - EJ2" to
                // "aspnetcore", "Universal Windows" to "universalwindows" and "Windows" to
                // "windowsforms". Other names pass through lowercased, e.g. "WPF" to "wpf".
                string platforms = platform.ToLower() == "asp.net core - ej2" ? "aspnetcore" : platform.ToLower() == "asp.net mvc - ej2" ? "aspnetmvc" : platform.ToLower() == "asp.net" ? "aspnet" : platform.ToLower() == "universal windows" ? "universalwindows" : platform.ToLower() == "windows" ? "windowsforms" : platform;

                // The installed version is appended as the last path segment, e.g.
                // .../wpf/18.4.0.30.
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create("https://install.vendor.example/checkforupdates/v2/" + platforms.ToLower() + "/" + currentVersion);
                WebResponse response = null;
                if (webRequest.GetResponse() != null)
                {
                    response = webRequest.GetResponse();
                }

                if (!string.IsNullOrEmpty(response.ToString()))
                {
                    string json = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    // Reads the LatestVersion property; if it is missing, the indexer returns null
                    // and ToString throws into the catch.
                    latestVersion = JObject.Parse(((JObject)JObject.Parse(json)).ToString())["LatestVersion"].ToString();
                }
                return latestVersion;
            }
            catch 
            {
                // Network, HTTP and JSON failures all yield an empty string, which
                // LaunchNotifications treats as no update.
                return string.Empty;
            }
        }

        /// <summary>
        /// Get latest NuGet version of the platform
        /// </summary>
        /// <returns></returns>
        private string GetLatestNuGetVersion()
        {
            string latestVersion = string.Empty;
            // Uses the NuGet v2 feed with no catch, so network errors, and Max over an empty
            // result, propagate to the caller.
            var repo = PackageRepositoryFactory.Default.CreateRepository("https://packages.nuget.org/api/v2");
            // Returns the string form of the highest version among all published
            // Syncfusion.Licensing packages.
            return new[] { "Syncfusion.Licensing" }.SelectMany(p => repo.FindPackagesById(p)).Max(p => p.Version).ToString();

        }

        /// <summary>
        /// Get current installed version 
        /// </summary>
        /// <param name="platform"></param>
        /// <returns></returns>
        private string GetCurrentInstalledVersion(string platform, out bool isPlatformInstallerExist)
        {
            // The registry value name is ".NET MAUI" where the platform name is "Maui"; other
            // names are used as they are, e.g. "WPF".
            platform = platform.ToLower().Equals("maui") ? ".NET MAUI" : platform;
            string currentVersion = string.Empty;
            RegistryKey InstalledVersions;
            // A ProgramFiles(x86) variable marks 64-bit Windows, where the suite's keys are read
            // from the Wow6432Node view of HKLM.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
            {
                InstalledVersions = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\");
            }
            else
            {
                InstalledVersions = Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\");
            }
            if (InstalledVersions != null)
            {
                string[] releaseVersion = InstalledVersions.GetSubKeyNames();
                //Reversing the collection to get the latest key first
                Array.Reverse(releaseVersion);
                foreach (string key in releaseVersion)
                {
                    if (Regex.Match(key, @"[\d]{1,2}\.[\d]{1}\.[\d]{1}\.[\d]{1,3}").Success ? Regex.IsMatch(key, @"[\d]{1,2}\.[\d]{1}\.[\d]{1}\.[\d]{1,3}") : Regex.IsMatch(key, @"[\d]{1,2}\.[\d]{1}\.[\d]{1,3}"))
                    {
                        RegistryKey installedPlatform;
                        if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                        {
                            //Bitness 64
                            installedPlatform = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + key);
                        }
                        else
                        {
                            //Bitness 32
                            installedPlatform = Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\" + key);
                        }
                        if (installedPlatform != null && !string.IsNullOrEmpty(installedPlatform.GetValue(platform) as string))
                        {
                            currentVersion = key;
                            break;
                        }
                    }
                }
            }
            // The out flag simply reports whether a version was found.
            if (string.IsNullOrEmpty(currentVersion))
            {
                isPlatformInstallerExist = false;
            }
            else
            {
                isPlatformInstallerExist = true;
            }
            return currentVersion;
        }

        /// <summary>
        /// Get license key
        /// </summary>
        /// <param name="dTE"></param>
        /// <returns></returns>
        private string GetLicenseKey(DTE dTE)
        {
            // Returns the first result found in the solution's sources: a literal key, file
            // contents, a built path, or the markers "EmptyKey" and "InValidKey". An empty string
            // means no registration call was found.
            string licenseKey = string.Empty;
            // regg matches block or line comments that follow whitespace, so commented-out
            // registration calls are stripped before matching.
            Regex regg = new Regex(@"\s(\/\*([^*]|[\r\n]|(\*+([^*\/]|[\r\n])))*\*+\/)|\s(\/\/.*)");
            // reg finds a quoted literal argument, reg1 any argument such as a variable, and reg3
            // a script registerLicense('...') call.
            Regex reg = new Regex(@"SyncfusionLicenseProvider\.RegisterLicense\(""(.*)""\)");
            Regex reg1 = new Regex(@"SyncfusionLicenseProvider\.RegisterLicense\((.*)\)");
            Regex reg3 = new Regex(@"registerLicense\('(.*)'\)");

            IEnumerable<string> cSourceFiles = new List<string>();
            string[] filters = new string[] { };
            // Only the exact "ASP.NET Core - EJ2" platform also scans .ts and .js files, for
            // client-side registration.
            if (platformName == "ASP.NET Core - EJ2")
            {
                filters = new string[] { "*.cs", "*.ts", "*.js" };
            }
            else
            {
                filters = new string[] { "*.cs" };
            }

            // Collects matching files recursively from every project directory; containers of the
            // kind tested below contribute their direct sub-projects.
            foreach (Project project in dTE.Solution.Projects)
            {
                if (project.Kind != "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                {
                    if (project != null && project.Name != "Miscellaneous Files")
                    {
                        // The file list is a lazy query: Count() walks the directories gathered so
                        // far, and the loop below walks them all again.
                        if (cSourceFiles.Count() == 0)
                            cSourceFiles = filters.SelectMany(pattern => Directory.EnumerateFiles(Path.GetDirectoryName(project.FullName), pattern, SearchOption.AllDirectories));
                        else
                            cSourceFiles = cSourceFiles.Concat(filters.SelectMany(pattern => Directory.EnumerateFiles(Path.GetDirectoryName(project.FullName), pattern, SearchOption.AllDirectories)));
                    }
                }
                else
                {
                    foreach (ProjectItem item in project.ProjectItems)
                    {
                        {
                            Project innerProject = item.SubProject;
                            if (innerProject != null && innerProject != null && innerProject.Name != "Miscellaneous Files")
                            {
                                if (cSourceFiles.Count() == 0)
                                {
                                    cSourceFiles = filters.SelectMany(pattern => Directory.EnumerateFiles(Path.GetDirectoryName(innerProject.FullName), pattern, SearchOption.AllDirectories));
                                }
                                else
                                {
                                    cSourceFiles = cSourceFiles.Concat(filters.SelectMany(pattern => Directory.EnumerateFiles(Path.GetDirectoryName(innerProject.FullName), pattern, SearchOption.AllDirectories)));
                                }
                            }
                        }
                    }

                }
            }
            // Files under node_modules, obj, bin or wwwroot folders are skipped wherever those
            // folders appear in the path.
            foreach (string x in cSourceFiles)
            {
                if(x.Contains("\\node_modules\\") || x.Contains("\\obj\\") || x.Contains("\\bin\\") || x.Contains("\\wwwroot\\"))
                {
                    continue;
                }
                string readFile = File.ReadAllText(x);
                // Each comment's text is removed from the contents, so only live calls are
                // matched.
                foreach (Match item in regg.Matches(readFile))
                    readFile = readFile.Replace(item.Value, string.Empty);
                Match licenseKeyMatch = reg.Match(readFile);
                Match licenseKeyMatch3 = reg3.Match(readFile);
                Match licenseKeyMatch1 = reg1.Match(readFile);

                // Within one file the literal pattern takes precedence over the other two, and the
                // first file that yields a result ends the scan.
                if (licenseKeyMatch.Success)
                {
                    // The ##SyncfusionLicense## token, compared case-insensitively, yields
                    // "InValidKey"; an empty or blank literal yields "EmptyKey".
                    if (!licenseKeyMatch.Groups[1].Value.Trim().ToLower().Equals("##syncfusionlicense##"))
                    {
                        licenseKey = licenseKeyMatch.Groups[1].Value.Trim();
                        if (!string.IsNullOrEmpty(licenseKey))
                        {
                            break;
                        }
                        licenseKey = "EmptyKey";
                        break;
                    }

                    licenseKey = "InValidKey";
                    break;
                }
                else if (licenseKeyMatch1.Success)
                {
                    // A quoted argument that the literal pattern did not match is not followed
                    // further; the next file is tried.
                    if (licenseKeyMatch1.Groups[1].Value.Trim().StartsWith("\"") || licenseKeyMatch1.Groups[1].Value.Trim().EndsWith("\""))
                    {
                        continue;
                    }
                    // The argument is treated as a variable name, and its assignment "name = ...;"
                    // is searched for, first in this file.
                    string rule = licenseKeyMatch1.Groups[1].Value.Trim();
                    Regex reg2 = new Regex(@"\s" + rule + @"\s*=\s*(.*);");
                    // Only assignments that read a file via File.ReadAllText("path") or
                    // File.ReadAllText(@"path") can be resolved.
                    Regex reg4 = new Regex(@"File.ReadAllText\(@?""(.*)""\)");
                    Match matchcs = reg2.Match(readFile);
                    if (matchcs.Success)
                    {
                        Match matchfile = reg4.Match(matchcs.Value);
                        // The path must be a single literal, with no Path.Combine and no +, naming
                        // an existing file; that file's whole text then becomes the key,
                        // untrimmed.
                        if (matchfile.Success && !matchfile.Value.Contains("Path.Combine") && !matchfile.Value.Contains("+") && File.Exists(matchfile.Groups[1].Value))
                        {
                            if (matchfile.Groups[1].Value.IndexOfAny(Path.GetInvalidPathChars()) == -1)
                            {
                                licenseKey = File.ReadAllText(matchfile.Groups[1].Value);
                                break;
                            }
                            else
                            {
                                string PathParse = System.IO.Path.GetDirectoryName(x) + "\\" + matchfile.Value.Replace("/", "\\");
                                if (PathParse.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                                    continue;
                                licenseKey = PathParse;
                                break;
                            }
                        }
                        else
                        {
                            // An assignment that is not a resolvable file read, e.g. a key taken
                            // from another variable, gives "InValidKey".
                            licenseKey = "InValidKey";
                            break;
                        }
                    }
                    else
                    {
                        // The assignment is not in this file, so every collected file is searched
                        // with the same rules, and the first file holding it decides.
                        foreach (string y in cSourceFiles)
                        {
                            if (y.Contains("\\node_modules\\") || y.Contains("\\obj\\") || y.Contains("\\bin\\") || y.Contains("\\wwwroot\\"))
                            {
                                continue;
                            }
                            Match matchcs2 = reg2.Match(File.ReadAllText(y));
                            if(matchcs2.Success)
                            {
                                Match matchfile = reg4.Match(matchcs2.Value);
                                if(matchfile.Success && !matchfile.Value.Contains("Path.Combine") && !matchfile.Value.Contains("+") && File.Exists(matchfile.Groups[1].Value))
                                {
                                    if (matchfile.Groups[1].Value.IndexOfAny(Path.GetInvalidPathChars()) == -1)
                                    {
                                        licenseKey = File.ReadAllText(matchfile.Groups[1].Value);
                                        break;
                                    }
                                    else
                                    {
                                        string PathParse = System.IO.Path.GetDirectoryName(y) + "\\" + matchfile.Value.Replace("/", "\\");
                                        if (PathParse.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                                            continue;
                                        licenseKey = PathParse;
                                        break;
                                    }
                                }
                                else
                                {
                                    licenseKey = "InValidKey";
                                    break;
                                }
                            }
                        }
                    }

                    // A result ends the scan; with none, the next file is tried.
                    if (!string.IsNullOrEmpty(licenseKey))
                    {
                        break;
                    }
                }
                else if (licenseKeyMatch3.Success)
                {
                    // A client-side literal from registerLicense('...') is trimmed, and an empty
                    // one becomes "EmptyKey".
                    licenseKey = licenseKeyMatch3.Groups[1].Value.Trim();
                    if (!string.IsNullOrEmpty(licenseKey))
                    {
                        break;
                    }
                    licenseKey = "EmptyKey";
                    break;
                }
            }
            return licenseKey;
        }
        /// <summary>
        /// Close the notification windows if any before the solution closing process
        /// </summary>
        public void OnSolutionClosed()
        {
            // Closes whichever pop-ups exist, removes the move handler and resets the state that
            // NotificationLauncher and IsSyncfusionProject read. textFile, notificationCount and
            // dtefail keep their values.
            try
            {
                if (notificationWindow != null)
                {
                    notificationWindow.Close();
                }

                if (nugetNotificationWindow != null)
                {
                    nugetNotificationWindow.Close();
                }

                if (trailNotificationWindow != null)
                {
                    trailNotificationWindow.Close();
                }
                // dTE must have been set by NotificationLauncher; if it is null, the exception
                // skips the resets below and is logged.
                dTE.Events.WindowEvents.WindowMoved -= OnVisualStudioWindowMoved;
                platformName = string.Empty;
                currentVersion = string.Empty;
                licenseFirstMessage = string.Empty;
                licenseSecondMessage = string.Empty;
                licenseHelpTopic = string.Empty;
                latestVersion = string.Empty;
                isPlatformInstallerExist = false;
                isSyncfusionProject = false;
                assemblyNameList.Clear();
                latestNuget = string.Empty;
                coreAngularReact = false;
                syncfusionAssemblypath = string.Empty;
                nugetFlag = false;
                // Must be cleared, because the later passes of IsSyncfusionProject only fill it
                // while it is empty.
                currentAssemblyversion = string.Empty;
            }
            catch (Exception ex)
            {
                // Same dated error log as NotificationLauncher uses.
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionNotification_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Close the notification windows if any before the solution's query closing process
        /// </summary>
        public void OnQueryCloseSolution()
        {
            // Same cleanup as OnSolutionClosed, run when the solution is asked to close, so the
            // pop-ups are closed before the solution goes.
            try
            {
                if (notificationWindow != null)
                {
                    notificationWindow.Close();
                }

                if (nugetNotificationWindow != null)
                {
                    nugetNotificationWindow.Close();
                }

                if (trailNotificationWindow != null)
                {
                    trailNotificationWindow.Close();
                }
                // As in OnSolutionClosed, a null dTE throws here, skips the resets and is logged.
                dTE.Events.WindowEvents.WindowMoved -= OnVisualStudioWindowMoved;
                platformName = string.Empty;
                currentVersion = string.Empty;
                latestVersion = string.Empty;
                licenseFirstMessage = string.Empty;
                licenseSecondMessage = string.Empty;
                licenseHelpTopic = string.Empty;
                isPlatformInstallerExist = false;
                isSyncfusionProject = false;
                assemblyNameList.Clear();
                latestNuget = string.Empty;
                coreAngularReact = false;
                syncfusionAssemblypath = string.Empty;
                nugetFlag = false;
                // Cleared for the same reason as in OnSolutionClosed: IsSyncfusionProject fills it
                // only while it is empty.
                currentAssemblyversion = string.Empty;
            }
            catch (Exception ex)
            {
                // Appended to the same per-day error file as the other handlers use.
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionNotification_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion
    }

}
