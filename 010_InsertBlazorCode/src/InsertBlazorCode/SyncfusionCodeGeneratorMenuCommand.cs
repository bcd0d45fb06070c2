namespace InsertBlazorCode
{
    using System;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Task = System.Threading.Tasks.Task;
    using System.Windows;
    using EnvDTE;
    using EnvDTE80;
    using System.Collections.Generic;
    using Microsoft.AspNet.Scaffolding;
    using Microsoft.AspNet.Scaffolding.EntityFramework;
    using System.IO;
    using System.Reflection;
    using ObleMex;
    using log4net;
    using Syncfusion.VSExtension.Logger;
    using Microsoft.VisualStudio;
    using System.Windows.Input;

    /// <summary>
    /// Command handler
    /// </summary>
    internal sealed class SyncfusionCodeGeneratorMenuCommand
    {
        /// <summary>
        /// Command menu group (command set GUID).
        /// </summary>
        public static readonly Guid CommandSet = new Guid("004a4169-325b-4118-8ac7-130283d1e73c");
        private Project _project;
        /// <summary>
        /// These static fields are shared with the dialog and are replaced on every menu click.
        /// </summary>
        public static Project project;
        private DTE2 _dte;
        private IEnumerable<SyncfusionModelType> _allTypes;
        public static IEnumerable<SyncfusionModelType> Models;
        public static IEnumerable<SyncfusionModelType> dbContexts;
        /// <summary>
        /// Command ID.
        /// </summary>
        public const int CommandId = 0x0100;

        /// <summary>
        /// VS Package that provides this command, not null.
        /// </summary>
        private readonly AsyncPackage package;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncfusionCodeGeneratorMenuCommand"/> class.
        /// Adds our command handlers for menu (commands must exist in the command table file)
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        /// <param name="commandService">Command service to add command to, not null.</param>
        private SyncfusionCodeGeneratorMenuCommand(AsyncPackage package, OleMenuCommandService commandService)
        {
            this.package = package ?? throw new ArgumentNullException(nameof(package));
            commandService = commandService ?? throw new ArgumentNullException(nameof(commandService));

            // Both menu entries share one callback and one visibility check, so they always show,
            // hide and act together.
            var menuCommandID = new CommandID(SyncfusionInsertExtensionMenu.CommandSet, CommandId);
            var menuItem = new OleMenuCommand(this.InsertBlazorCodeMenuCallBack, menuCommandID);
            commandService.AddCommand(menuItem);
            menuItem.BeforeQueryStatus += queryStatusMenuCommand_BeforeQueryStatus;

            var syncfusionMenuCommandID = new CommandID(SyncfusionInsertExtensionMenu.SyncfusionMenuCommandSet, SyncfusionInsertExtensionMenu.SyncfusionMenuCommandId);
            var syncfusionMenuItem = new OleMenuCommand(this.InsertBlazorCodeMenuCallBack, syncfusionMenuCommandID);
            commandService.AddCommand(syncfusionMenuItem);
            syncfusionMenuItem.BeforeQueryStatus += queryStatusMenuCommand_BeforeQueryStatus;

        }

        /// <summary>
        /// Gets the instance of the command.
        /// </summary>
        public static SyncfusionCodeGeneratorMenuCommand Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the service provider from the owner package.
        /// </summary>
        private IAsyncServiceProvider ServiceProvider
        {
            get
            {
                return this.package;
            }
        }

        /// <summary>
        /// Initializes the singleton instance of the command.
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        public static async Task InitializeAsync(AsyncPackage package)
        {
            // Switch to the main thread - the call to AddCommand in SyncfusionCodeGeneratorMenuCommand's constructor requires
            // the UI thread.
            await ThreadHelper.JoinableTaskFactory.SwitchToMainThreadAsync(package.DisposalToken);
            // If the service is unavailable, this yields null and the constructor throws
            // ArgumentNullException.
            OleMenuCommandService commandService = await package.GetServiceAsync((typeof(IMenuCommandService))) as OleMenuCommandService;
            Instance = new SyncfusionCodeGeneratorMenuCommand(package, commandService);
        }

        /// <summary>
        /// This function is called when the user clicks the menu item that shows the
        /// tool window. See the Initialize method to see how the menu item is associated to
        /// this function using the OleMenuCommandService service and the MenuCommand class.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void InsertBlazorCodeMenuCallBack(object sender, EventArgs e)
        {
            // The wait cursor covers the type scan, which can take seconds per file. It is cleared
            // before ShowDialog so the modal dialog shows a normal cursor.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            Models = null;
            dbContexts = null;
            // Each call reads AllTypes, which rescans every dependency project, so the code model
            // is walked twice per click. The Where filters are deferred and run again whenever
            // Models or dbContexts is enumerated.
            Models = ModelTypes();
            dbContexts = DbContexts();
            System.Windows.Window window = new MainWindow(_project);
            project = this._project;
            TargetProjectConfigurations.Project = this._project;
            // With an owner set, the dialog stays above the Visual Studio main window. ShowDialog
            // blocks until the dialog closes.
            window.Owner = Application.Current.MainWindow;
            System.Windows.Input.Mouse.OverrideCursor = null;
            window.ShowDialog();
        }

        public List<string> GetDependencyProjects(string projectFileContent, Project project)
        {
            var dependenciesProjectList = new List<string>();
            // The current project comes first, so its own types are always included.
            dependenciesProjectList.Add(project.Name);
            // Only self-closing ProjectReference elements whose first attribute is Include are
            // matched. References written with a closing tag are not found.
            foreach (System.Text.RegularExpressions.Match projectNames in System.Text.RegularExpressions.Regex.Matches(projectFileContent, "<ProjectReference\\s*Include=\"(.*)\"\\s*/>"))
            {
                // The last backslash segment without ".csproj" becomes the name; for example,
                // "..\Shared\Data.csproj" gives "Data". Projects are later matched by Name, so a
                // project whose name differs from its file name is not picked up.
                dependenciesProjectList.Add(projectNames.Groups[1].Value.Split(new char[] { '\\' })[projectNames.Groups[1].Value.Split(new char[] { '\\' }).Length - 1].Replace(".csproj", string.Empty));
            }
            return dependenciesProjectList;
        }
        /// <summary>
        /// Get list of all DbContexts and Models
        /// </summary>
        private IEnumerable<SyncfusionModelType> AllTypes
        {
            get
            {
                DTE dte2 = (DTE)Package.GetGlobalService(typeof(DTE));
                List<SyncfusionModelType> typeList = new List<SyncfusionModelType>();
                // Dependencies are read from the project of the active document.
                string projectPath = File.ReadAllText(_dte.ActiveDocument.ProjectItem.ContainingProject.FullName);
                List<string> dependencyProjects = this.GetDependencyProjects(projectPath, _dte.ActiveDocument.ProjectItem.ContainingProject);

                // Only top-level entries of Solution.Projects are compared against the dependency
                // names.
                foreach (Project project in dte2.Solution.Projects)
                {
                    // "Miscellaneous Files" is the pseudo-project that holds files opened outside
                    // any project.
                    if (project.Name != "Miscellaneous Files") 
                    {
                        if (dependencyProjects.Contains(project.Name))
                        {
                            IEnumerable<CodeType> types = null;
                            if (types == null || !types.Any())
                            {
                                types = GetAllCodeTypes(project, ".cs");
                            }
                            // Sorting happens per project, so the combined list is grouped in
                            // solution order and alphabetical by DisplayName within each project.
                            typeList.AddRange(types.Select(codeType => new SyncfusionModelType(codeType)).ToList().OrderBy(o => o.DisplayName).ToList());
                        }
                    }
                }
                _allTypes = typeList;
                return _allTypes;
            }
        }

        /// <summary>
        /// Get List of Models And DbContexts
        /// </summary>
        /// <param name="project">project object</param>
        /// <param name="extension">Model and DbContext file extension</param>
        /// <returns></returns>
        private IEnumerable<CodeType> GetAllCodeTypes(Project project, string extension)
        {
            // This retrieves all project items recursively that have a .cs extension as this
            // is where models and DbContexts are found. We can not do FirstOrDefault() because
            // some projects will have DbContext but not actual model class.

            List<CodeType> resultList = new List<CodeType>();

            // The extension comparison is case-sensitive, so a file named "Order.CS" is skipped.
            foreach (ProjectItem projectItem in this.GetProjectItems(project.ProjectItems).Where(v => Path.GetExtension(v.Name) == extension))
            {
                try
                {
                    // This the part that takes so much time to retrieve and could be multiple seconds per item.
                    var elements = projectItem.FileCodeModel;
                    if (elements != null)
                    {
                        foreach (CodeElement codeElement in elements.CodeElements)
                        {
                            // Only types directly inside a top-level namespace, or at file level,
                            // are collected. Nested namespaces and nested types are not walked.
                            if (codeElement is CodeNamespace)
                            {
                                foreach (object o in (codeElement as CodeNamespace).Members)
                                {
                                    CodeType member = o as CodeType;
                                    // Deduplicating by FullName lists a partial class split across
                                    // files only once, taking the first file's CodeType. The
                                    // linear search makes this quadratic in the number of types.
                                    if (this.IsValidCodeType(member) && (resultList.FirstOrDefault(type => type.FullName == member.FullName) == null))
                                    {
                                        resultList.Add(member);
                                    }
                                }
                            }
                            else if ((codeElement is CodeModel || codeElement is CodeClass))
                            {
                                CodeType member = codeElement as CodeType;
                                if (this.IsValidCodeType(member) && (resultList.FirstOrDefault(type => type.FullName == member.FullName) == null))
                                {
                                    resultList.Add(member);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // if all else fails, ignore it and move on.
                }
            }
            return resultList.AsEnumerable();
        }

        /// <summary>
        /// This validates code type , we do not add invalid code type to the result list.
        /// </summary>
        /// <param name="codeType"></param>
        /// <returns></returns>
        private bool IsValidCodeType(CodeType codeType)
        {
            if ((codeType == null))
            {
                return false;
            }
            if (codeType.Namespace != null)
            {
                if ((codeType.Namespace.Name == "AspNetCore"))
                {
                    // This skips files generated by aspnet authentication scaffolding.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This retrieves recursively from all project items that match the CodeType extension - typically a ".cs" file
        /// </summary>
        /// <param name="projectItems">list of project items that is a project or folder</param>
        /// <returns></returns>
        private IEnumerable<ProjectItem> GetProjectItems(ProjectItems projectItems)
        {
            List<ProjectItem> projectItemList = new List<ProjectItem>();
            if ((projectItems != null))
            {
                foreach (ProjectItem projectItem in projectItems)
                {
                    projectItemList.Add(projectItem);
                    // Nested projects are entered through SubProject, and folders through
                    // ProjectItems. Folders are listed too; the extension filter later drops them.
                    if ((projectItem.SubProject != null))
                    {
                        foreach (ProjectItem subItem in this.GetProjectItems(projectItem.SubProject.ProjectItems))
                        {
                            projectItemList.Add(subItem);
                        }
                    }
                    else
                    {
                        foreach (ProjectItem subItem in this.GetProjectItems(projectItem.ProjectItems))
                        {
                            projectItemList.Add(subItem);
                        }
                    }
                }
            }
            return projectItemList;
        }
        /// <summary>
        /// Check Scaffolding .Net Core DBContext or not
        /// </summary>
        /// <param name="codeType"></param>
        /// <returns></returns>
        public static bool IsValidDbContextCoreType(CodeType codeType)
        {
            // EF Core contexts are recognised by the base type's full name as a string. Classic EF
            // contexts are checked separately in DbContexts.
            return Microsoft.AspNet.Scaffolding.CodeTypeExtensions.IsDerivedType(codeType, "Microsoft.EntityFrameworkCore.DbContext");
        }
        /// <summary>
        /// Get list of models from models
        /// </summary>
        /// <returns>returns models list</returns>
        public IEnumerable<SyncfusionModelType> ModelTypes()
        {
            return AllTypes.Where(m => Microsoft.AspNet.Scaffolding.EntityFramework.CodeTypeExtensions.IsValidWebProjectEntityType(m.CodeType));
        }
        /// <summary>
        /// Get DB Contexts from models
        /// </summary>
        /// <returns>Returns DBContext list</returns>

        public IEnumerable<SyncfusionModelType> DbContexts()
        {
            return AllTypes.Where(m => Microsoft.AspNet.Scaffolding.EntityFramework.CodeTypeExtensions.IsValidDbContextType(m.CodeType) || IsValidDbContextCoreType(m.CodeType));
        }
        /// <summary>
        /// Context Menu click validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryStatusMenuCommand_BeforeQueryStatus(object sender, EventArgs e)
        {
            try
            {
                if (sender is OleMenuCommand menu)
                {
                    // The menu starts hidden, so any exception below leaves it hidden and is only
                    // logged.
                    menu.Visible = false;
                
                    DTE dte2 = (DTE)Package.GetGlobalService(typeof(DTE));
                    _dte = dte2 as DTE2;
                    // These values are set before the checks so the catch block can log with them.
                    ProjectConfig.solutionPath = System.IO.Path.GetDirectoryName(dte2.Solution.FullName);
                    ProjectConfig.log4NetConfig = System.IO.Path.Combine(new System.Uri(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config");
                    ProjectConfig.projectName = _dte.ActiveDocument.ProjectItem.ContainingProject.Name;
                    if (_dte.Solution.Projects.Count != 0 && _dte != null && _dte.Solution.IsOpen)
                    {
                        Solution solution2 = _dte.Solution;
                        _project = _dte.ActiveDocument.ProjectItem.ContainingProject;
                        // Program.cs is assumed to sit in the project folder. It is read only on
                        // the .NET 8 path, and a missing file throws there and is caught below,
                        // leaving the menu hidden.
                        string programFilePath = Path.GetDirectoryName(_project.FullName) + "\\Program.cs";
                        string projectFileContent = File.ReadAllText(_project.FullName);
                        // A Microsoft.AspNetCore.Components.WebAssembly.Server reference is what
                        // sends the project through the IsNET80Project check.
                        bool isNET8Project = projectFileContent.Contains("Microsoft.AspNetCore.Components.WebAssembly.Server");
                        // The command appears only for .razor files, outside the three older
                        // targets, and when the project path does not contain ".Server". That test
                        // is case-sensitive and covers the whole path, including folder names.
                        if (Path.GetExtension(_project.DTE.ActiveDocument.Name) == ".razor" && !IsNET50Project(projectFileContent) && !_project.FullName.Contains(".Server"))
                        {
                            // Without that reference, the menu shows. With it, the menu shows only
                            // for net8.0 projects whose Program.cs lacks
                            // AddInteractiveWebAssemblyComponents().
                            if (!isNET8Project || IsNET80Project(programFilePath, projectFileContent))
                            {
                                menu.Visible = true;    
                                menu.Enabled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(SyncfusionCodeGeneratorMenuCommand)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
            }
        }
        public bool IsNET50Project(string projectContent)
        {
            bool isNET50Project = false;
            // Only the first singular TargetFramework element is read. A multi-targeted
            // TargetFrameworks element does not match, and values compare exactly, so
            // "net5.0-windows" returns false.
            var versionMatch = System.Text.RegularExpressions.Regex.Match(projectContent, @"<TargetFramework>(.*?)</TargetFramework>");
            if (versionMatch.Success)
            {
                if ((versionMatch.Groups[1].Value == "net5.0") || (versionMatch.Groups[1].Value == "netcoreapp3.1") || (versionMatch.Groups[1].Value == "netstandard2.1"))
                {
                    isNET50Project = true;
                }
            }
            return isNET50Project;
        }
        public bool IsNET80Project(string programFilePath, string projectContent)
        {
            string programContent = File.ReadAllText(programFilePath);
            bool isNET80Project = false;
            var versionMatch = System.Text.RegularExpressions.Regex.Match(projectContent, @"<TargetFramework>(.*?)</TargetFramework>");
            if (versionMatch.Success)
            {
                if (versionMatch.Groups[1].Value == "net8.0")
                {
                    isNET80Project = true;
                }
                // A net8.0 project that registers interactive WebAssembly components is treated as
                // not matching.
                if (programContent.Contains("AddInteractiveWebAssemblyComponents()") & isNET80Project)
                    isNET80Project = false;
            }
            return isNET80Project;
        }
        /// <summary>
        /// Writes the given text to a Visual Studio output window pane.
        /// </summary>
        /// <param name="guidPane">Output Window Guid</param>
        /// <param name="text">Output String</param>
        public void OutputString(Guid guidPane, string text)
        {
            IVsOutputWindow outWindow = Package.GetGlobalService(typeof(SVsOutputWindow)) as IVsOutputWindow;
            IVsOutputWindowPane windowPane = null;
            if (guidPane == VSConstants.OutputWindowPaneGuid.GeneralPane_guid)
            {
                // The pane is created titled, initially visible (1), and not cleared when the
                // solution closes (0).
                ErrorHandler.ThrowOnFailure(outWindow.CreatePane(ref guidPane, "Syncfusion extension integrator", 1, 0));
            }
            ErrorHandler.ThrowOnFailure(outWindow.GetPane(ref guidPane, out windowPane));
            if (windowPane != null)
            {
                windowPane.Activate();
                windowPane.OutputString(text);
            }
        }

    }
}
