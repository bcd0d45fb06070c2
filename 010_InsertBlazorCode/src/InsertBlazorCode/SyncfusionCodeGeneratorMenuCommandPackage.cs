using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Syncfusion.Notification;
using Syncfusion.Notification.SolutionEvent;
using Task = System.Threading.Tasks.Task;

namespace InsertBlazorCode
{
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    /// 
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
    /// to do it: it derives from the Package class that provides the implementation of the
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell. These attributes tell the pkgdef creation
    /// utility what data to put into .pkgdef file.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
    [InstalledProductRegistration("#110", "#112", "24.2.4", IconResourceID = 400)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}",
     PackageAutoLoadFlags.BackgroundLoad) ]
    [Guid(SyncfusionCodeGeneratorMenuCommandPackage.PackageGuidString)]
    public sealed class SyncfusionCodeGeneratorMenuCommandPackage : AsyncPackage
    {
        /// <summary>
        /// The Guid attribute takes this constant, so changing it changes the package identity
        /// Visual Studio registers.
        /// </summary>
        public const string PackageGuidString = "43b2c4ca-d0e5-42bc-be3a-e685c6da186d";

        /// <summary>
        /// Relays the solution events to the notifications; kept so it lives as long as the package.
        /// </summary>
        private SolutionChecker solutionChecker;

        protected override async Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
        {
            // Background loading can start initialization off the UI thread, and command
            // registration needs the main thread.
            await this.JoinableTaskFactory.SwitchToMainThreadAsync(cancellationToken);
            await SyncfusionCodeGeneratorMenuCommand.InitializeAsync(this);

            // Notifications for the Blazor startup project of each solution that opens.
            var dte = await GetServiceAsync(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            var solution = await GetServiceAsync(typeof(SVsSolution)) as IVsSolution;
            var notificationProvider = new SyncfusionNotificationProvider();
            string notificationFile = Path.Combine(Path.GetTempPath(), "SyncfusionNotification.txt");
            solutionChecker = new SolutionChecker(solution);
            solutionChecker.AfterBackgroundSolutionLoadComplete += (sender, e) => notificationProvider.NotificationLauncher(dte, solution, notificationFile, "Blazor", true, true);
            solutionChecker.OnQuerySolutionClose += (sender, e) => notificationProvider.OnQueryCloseSolution();
            solutionChecker.AfterCloseSolution += (sender, e) => notificationProvider.OnSolutionClosed();
            solutionChecker.Activate();
            // The package loads once a solution exists, so the solution that loaded it may already be open.
            if (dte != null && dte.Solution.IsOpen)
            {
                notificationProvider.NotificationLauncher(dte, solution, notificationFile, "Blazor", true, true);
            }
        }
    }
}
