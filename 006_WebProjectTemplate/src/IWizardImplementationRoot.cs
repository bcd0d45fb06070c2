/*
 * Implements a Visual Studio template wizard that shows a configuration dialog and then builds web
 * projects from zipped project templates. RunStarted reads the template replacement values and
 * fills the static ProjectConfigurator and ProjectConfig settings. It then shows the ASP.NET Core
 * or MVC dialog and keeps the dialog's result in _customMessageRoot. RunFinished turns that result
 * into a backout, a cancellation or a call to AddfromTemplate. AddfromTemplate resolves template
 * names through TargetProjectTemplate, checks NuGet packages and adds the projects to the
 * solution; under test automation it also rewrites generated files and quits the IDE. Many fields
 * are static, so values set by one run stay visible to later runs and to other classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TemplateWizard;
using EnvDTE;
using EnvDTE80;
using VSLangProj;
using System.Windows;
using VSLangProj80;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Microsoft.VisualStudio.Shell;
using System.Reflection;
using Microsoft.VisualStudio.Shell.Interop;
using NuGet;
using System.ComponentModel.Design;
using WebProjectWizardBase;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Syncfusion.VSExtension.Logger;
using log4net;
using System.Collections;

using MainWindowCore = BlazorTemplateStudio.MainWindowCore;
using LicenseMessageBox = BlazorTemplateStudio.LicenseMessageBox;
namespace WebProjectTemplate
{
    /// <summary>
    /// Visual Studio calls RunStarted first, then ShouldAddProjectItem for template items, then
    /// RunFinished, and the class carries state between these calls in fields. Throwing
    /// WizardBackoutException or WizardCancelledException from these calls is how a run is stopped.
    /// </summary>
    public class IWizardImplementationRoot : IWizard
    {
        #region System Variable declaration
        /// <summary>
        /// Destination folder from $destinationdirectory$. Its parent folder is used as the
        /// solution folder when projects are added.
        /// </summary>
        string _destinationPath = string.Empty;
        /// <summary>
        /// Holds dte.Version, not a path; RunStarted copies it to ProjectConfigurator.targetvspath.
        /// </summary>
        string _vsinstallpath = string.Empty;
        private DTE2 dte;
        /// <summary>
        /// Safe project name from $safeprojectname$. It is static, so other classes and later calls
        /// can read it. AddfromTemplate takes a parameter of the same name that hides it.
        /// </summary>
        public static string _projectName = string.Empty;
        /// <summary>
        /// Package names that MissingNuGet reports as absent. AddfromTemplate refills and clears it
        /// and also hands it to GetNuGetDetails.
        /// </summary>
        List<string> _missingPackages = new List<string>();
        /// <summary>
        /// Holds the dialog's SelectedProductList, or "Exit" when ProjectConfigurator._isProceed
        /// was false. "CloseApp" or empty means back out, "Exit" means cancel, and any other value
        /// lets the project be built.
        /// </summary>
        string _customMessageRoot = string.Empty;
        /// <summary>
        /// Core version text chosen in the dialog; RunStarted maps it to _projectCoreVersion, and
        /// AddfromTemplate compares it with "ASPNETCore30".
        /// </summary>
        public static string targetCoreVersion;
        /// <summary>
        /// Under test automation, the outer catch of AddfromTemplate appends "&lt;br&gt;" and the
        /// failing project name here, so the text grows across calls.
        /// </summary>
        public static string errorProjects = string.Empty;


        #endregion 

        #region Common variable declaration

        /// <summary>
        /// Folder passed to every logger call. RunStarted sets it from $solutiondirectory$, or from
        /// $destinationdirectory$ for VS2010. A failure under automation changes it to
        /// "ProjectCreationErrors", and later logs use that value too.
        /// </summary>
        public static string _solutionPath = string.Empty;
        /// <summary>
        /// Package reference text returned by AddASPNETCorePackageEntries. Under automation it
        /// replaces $NuGetEntry$ in the template's .csproj files.
        /// </summary>
        public static string NuGetEntry;
        /// <summary>
        /// Theme chosen in the dialog, copied to ProjectConfigurator.deskTheme.
        /// </summary>
        public static string DeskTheme;
        public static string MobTheme;
        /// <summary>
        /// Whether project creation goes on after the missing-package dialog. When it is false,
        /// AddfromTemplate throws WizardBackoutException.
        /// </summary>
        public static bool _isMissingPackagesProceed = true;
        /// <summary>
        /// Lower-case "true" or "false" from the dialog's script compression choice; sStyleCombine
        /// holds the same for style sheets.
        /// </summary>
        public static string sScriptCombine;
        public static string sStyleCombine;
        /// <summary>
        /// Package details from GetNuGetDetails for the current non-Shared template. Each such
        /// template replaces them.
        /// </summary>
        public static Dictionary<string, string> nugetdetail = new Dictionary<string, string>();
        /// <summary>
        /// Helper that finds, copies and lists NuGet packages and locates the installed build; each
        /// wizard instance has its own.
        /// </summary>
        public ProjectWizardBase _ProjectWizardBase = new ProjectWizardBase();
        public static bool isCallFromTestingAutomation = false;
        /// <summary>
        /// Package version used for generated references. It is set from the feed when online and
        /// from studioVersion under automation; otherwise it keeps its last value.
        /// </summary>
        public static string nugetVersion = string.Empty;

        #endregion

        #region  Private variable declaration

        /// <summary>
        /// Dialog shown for MVC; _wizardCore is the one shown for ASP.NET Core.
        /// </summary>
        private MainWindow _wizardForm;
        private MainWindowCore _wizardCore;
        private ProjectFrameworkVersions _targetFramework;
        /// <summary>
        /// Set from $TemplateLanguage$ and again from ProjectConfigurator.targetLanguage after the
        /// dialog. It picks the language folder passed to GetProjectTemplate.
        /// </summary>
        private MVCProjectLanguage _projectLanguage;
        private MVCProjectVersions _projectMVCVersion;
        private MVCProjectViewEngine _projectViewEngine;
        private ProjectVSVersion _targetVisualStudio;
        /// <summary>
        /// Path of Log4net.config beside this assembly. RunStarted builds it, and every logger call
        /// receives it.
        /// </summary>
        public static string log4netConfigPath;
        /// <summary>
        /// ASPNETCoreConfiguration.xml, loaded at the start of every AddfromTemplate call in both
        /// platform branches. MissingNuGet and GetNuGetDetails read it.
        /// </summary>
        private XElement xElement;
        /// <summary>
        /// Number of packages still missing after the copy and online checks; a non-zero count
        /// brings up the missing-package dialog.
        /// </summary>
        private int _count;
        /// <summary>
        /// ASP.NET Core version picked in RunStarted. RunFinished passes its name as both version
        /// arguments of AddfromTemplate.
        /// </summary>
        public static ASPNETCoreVersion _projectCoreVersion;

        #endregion


        #region ProjectWizardDefined Methods

        /// <summary>
        /// These IWizard members do no work; the wizard acts only in RunStarted,
        /// ShouldAddProjectItem and RunFinished.
        /// </summary>
        public void BeforeOpeningFile(ProjectItem projectItem){}
        public void ProjectFinishedGenerating(Project project){ }

        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Builds the file name of the zipped template for one project from the platform, version
        /// and authentication choice. For MVC, MVC4 picks one fixed name and any other version the
        /// other. For other platforms a code for the core version is appended to the template name,
        /// or used alone when the name is "web" in any case. On failure the error is logged and the
        /// name built so far, possibly empty, is returned.
        /// </summary>
        public string TargetProjectTemplate(string templateName, string targetPlatform, string projectMVCVersion, string projectCoreVersion, string selectedAuthentication)
        {
            string templateToLoad = string.Empty;
            string extensionName = string.Empty;
            string coreVersion = string.Empty;
            try
            {
                // The comparison is case-sensitive against the enum name, so only the exact MVC
                // name takes this branch.
                if (targetPlatform.Equals(TargetPlatform.MVC.ToString()))
                {
                    if (projectMVCVersion == MVCProjectVersions.MVC4.ToString())
                        templateToLoad = "EJ2Mvc445CsRzr.zip";
                    else
                        templateToLoad = "EJ2Mvc545CsRzr.zip";
                }
                else
                {
                    // Maps each known core version name to its code. Any name not listed,
                    // including ASPNETCore80 and unknown text, falls to "Cr80"; for example,
                    // ASPNETCore60 gives "Cr60".
                    coreVersion = projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore10.ToString()) ? "Cr10" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore11.ToString()) ? "Cr11" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore20.ToString()) ? "Cr20" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore21.ToString()) ? "Cr21" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore22.ToString()) ? "Cr22" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore30.ToString()) ? "Cr30" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore31.ToString()) ? "Cr31" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore50.ToString()) ? "Cr50" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore60.ToString()) ? "Cr60" : projectCoreVersion.Equals(ASPNETCoreVersion.ASPNETCore70.ToString()) ? "Cr70" : "Cr80";
                    // With "Web" and ASPNETCore60 the result is "Cr60.zip", and with "Shared" it
                    // is "SharedCr60.zip". AddfromTemplate later looks for "Shared", "App",
                    // "Server" and "Client" in this name to choose the project name.
                    templateToLoad = templateName.ToLower() == "web" ? coreVersion + ".zip" : templateName + coreVersion + ".zip";
                }

                // Both "None" and "No" mean no authentication. The two spellings used for
                // individual accounts and for work accounts are treated alike below.
                if (selectedAuthentication != "None" && selectedAuthentication != "No")
                {
                    string authentication = string.Empty;
                    // Any other authentication value, not only a Windows option, gets the "Win"
                    // suffix.
                    if (selectedAuthentication == "Individual Accounts" || selectedAuthentication == "Individual User Accounts")
                        authentication = "Ind";
                    else if (selectedAuthentication == "Microsoft Identity Platform" || selectedAuthentication == "Work Or School Accounts")
                        authentication = "MS";
                    else
                        authentication = "Win";
                    // Inserts the suffix before the extension: "Cr60.zip" with Individual Accounts
                    // becomes "Cr60Ind.zip".
                    templateToLoad = templateToLoad.Replace(".zip", "") + authentication + ".zip";
                }
                return templateToLoad;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
                return templateToLoad;
            }
        }
        /// <summary>
        /// Runs after Visual Studio finishes its own template work. It repeats the three-way check
        /// on _customMessageRoot, builds the projects, applies EF migrations for individual
        /// accounts, shows the license notice when it applies and resets the shared selection
        /// state. A backout propagates unchanged, a cancellation resets state and then propagates,
        /// and any other error is only logged.
        /// </summary>
        public void RunFinished()
        {
            try
            {
                // Enum.Parse needs the TargetPlatform name to exist in PlatFormName. If it does
                // not, the call throws, the error is logged below and nothing is built.
                PlatFormName selectedPlatForm = (PlatFormName)Enum.Parse(typeof(PlatFormName), ProjectConfigurator.targetPlatform.ToString());
                // Reset so the dialog is shown again on the next run.
                ProjectConfigurator._isProceed = true;
                if (_customMessageRoot.Equals("CloseApp") || string.IsNullOrEmpty(_customMessageRoot))
                {
                    // Reached when RunStarted ended without throwing, for example after it logged
                    // an error, while _customMessageRoot was still empty.
                    throw new WizardBackoutException();
                }
                else if (_customMessageRoot.Equals("Exit"))
                {
                    throw new WizardCancelledException();
                }
                else
                {
					// Always runs as a normal IDE call: the automation flag is false, and there is
					// no source path, studio version, assets or services. The values come from the
					// static ProjectConfigurator and TargetProjectConfigurations state that
					// RunStarted and the dialog filled.
					AddfromTemplate(ProjectConfigurator.targetPlatform.ToString(), false, ProjectConfigurator.selectedProjectType.ToString(), _projectMVCVersion.ToString(), _projectCoreVersion.ToString(), _projectName, _destinationPath, dte, MainWindowViewModel.selectedControls, IWizardImplementation.wizardproject, string.Empty, string.Empty, string.Empty, string.Empty, null, _projectCoreVersion.ToString(), TargetProjectConfigurations.SelectedAuthentication);
					// Uses the project that IWizardImplementation.wizardproject refers to after
					// AddfromTemplate. If the cast yields null and individual accounts are
					// selected, the next call throws and the error is logged.
					VSLangProj.VSProject vsProject = IWizardImplementation.wizardproject.Object as VSLangProj.VSProject;
					// The migration commands run in the folder that holds the project file.
					if (TargetProjectConfigurations.SelectedAuthentication == "Individual Accounts" || TargetProjectConfigurations.SelectedAuthentication == "Individual User Accounts")
						ApplyMigrationAuthentication(Directory.GetParent(vsProject.Project.FullName.ToString()).ToString());
					// The license notice appears only for project types whose name contains none
					// of "blazor", "angular" or "react", and only when IsLicenseBuild finds a
					// matching licensing DLL. Creating the LicenseMessageBox is the whole call.
					if (!ProjectConfigurator.selectedProjectType.ToLower().Contains("blazor") && !ProjectConfigurator.selectedProjectType.ToLower().Contains("angular") && !ProjectConfigurator.selectedProjectType.ToLower().Contains("react") && IsLicenseBuild(selectedPlatForm))
						new LicenseMessageBox(BlazorTemplateStudio.MissingMessageType.LicenseMessage);
					// Removes the destination folder when it has no files at its top level.
					// Directory.Delete without recursion throws if subfolders remain, and that
					// error is logged below.
					if (Directory.Exists(_destinationPath) && Directory.GetFiles(_destinationPath).Count() == 0)
						Directory.Delete(_destinationPath);
				}
				// Clears the selection and platform so a later run starts with neither set.
				TargetProjectConfigurations.SelectedProductList = string.Empty;
                ProjectConfigurator.targetPlatform = TargetPlatform.None;
                if (_ProjectWizardBase.IsCallFromTestingAutomation)
                    Console.WriteLine("Syncfusion: " + _projectName + ", Syncfusion project has been created successfully." + Environment.NewLine);
                // A CloseWindowMessage of "Close" turns the end of the run into a cancellation
                // instead of a success message. AddfromTemplate sets it to "Create" before
                // building on the Core path.
                if (TargetProjectConfigurations.CloseWindowMessage != "Close")
                    dte.StatusBar.Text = "Syncfusion: " + _projectName + ", Syncfusion project has been created successfully.";
                else
                        throw new WizardCancelledException();
            }
            catch (WizardBackoutException ex)
            {
                throw;
            }
            catch (WizardCancelledException)
            {
                // Clears the shared selection so a cancelled run leaves no choice behind for the
                // next one.
                TargetProjectConfigurations.SelectedProductList = string.Empty;
                ProjectConfigurator.targetPlatform = TargetPlatform.None;
                throw;
            }
			catch (Exception ex)
			{
				// Any other failure is logged and RunFinished returns normally, so no exception
				// reaches Visual Studio.
				SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
			}

		}
		/// <summary>
		/// Order matters: the second command needs the ef tool that the first installs or updates.
		/// Each call blocks until its command exits.
		/// </summary>
		public void ApplyMigrationAuthentication(string projectDirectory)
		{
			// The 8.* version pattern lets the tool update take the newest 8.x release.
			DotnetCommandProcess(projectDirectory, "dotnet tool update --global dotnet-ef --version 8.*");
			// Applies the project's migrations to its configured database, using the project found
			// in the working directory.
			DotnetCommandProcess(projectDirectory, "dotnet ef database update");
		}
		/// <summary>
		/// Runs through cmd /C, so the whole argument string is parsed by the shell. There is no
		/// window and no output capture. WaitForExit has no timeout and blocks the calling thread
		/// until the command ends. A non-zero exit code is logged.
		/// </summary>
		public void DotnetCommandProcess(string projectLocation, string arguments)
		{
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			// Path.Combine with one argument returns it unchanged, so cmd.exe is found by the
			// normal executable search.
			process.StartInfo = new ProcessStartInfo(System.IO.Path.Combine("cmd.exe"));
			process.StartInfo.Arguments = " /C " + arguments;
			process.StartInfo.RedirectStandardError = false;
			process.StartInfo.RedirectStandardOutput = false;
			// UseShellExecute must be false for CreateNoWindow to take effect.
			process.StartInfo.UseShellExecute = false;
			// dotnet ef looks for a project in the current folder, so the working directory must
			// be the project folder.
			process.StartInfo.WorkingDirectory = projectLocation;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.CreateNoWindow = true;
			process.Start();
			process.WaitForExit();
			if (process.ExitCode != 0)
			{
				SyncfusionLogger.Logger(_solutionPath, new Exception("Command \"" + arguments + "\" exited with code " + process.ExitCode), LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
			}
		}

		/// <summary>
		/// Searches the NuGetPackages folder of the installed build, including all subfolders, for
		/// every copy of the licensing DLL. It returns true at the first copy whose file
		/// description contains "LR". If the folder is missing or a file has no description, the
		/// method throws and the caller logs the error.
		/// </summary>
		public bool IsLicenseBuild(PlatFormName platForm)
        {
			var files = Directory.GetFiles(_ProjectWizardBase.GetBuildInstalledLocation(platForm) + @"\NuGetPackages\", "Syncfusion.Licensing.dll", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                if (File.Exists(file) && FileVersionInfo.GetVersionInfo(file).FileDescription.Contains("LR"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the projects for the chosen platform. The ASP.NET Core path checks for missing
        /// packages, finds the selected project type in the project configuration XML and adds one
        /// project per listed template. The other path adds one MVC project and fixes its view
        /// files. With iscallFromTestingAutomation set, it also creates the solution, reads
        /// templates from sourcePath, rewrites generated files and quits the IDE. Parameters such
        /// as _projectName, _destinationPath, dte and DeskTheme hide the fields of the same name.
        /// </summary>
        [STAThread]
        public void AddfromTemplate(string targetPlatform, bool iscallFromTestingAutomation, string selectedProjectType, string _projectMVCVersion, string _projectCoreVersion, string _projectName, string _destinationPath, DTE2 dte, List<string> selectedControls, Project wizardproject, string sourcePath, string studioVersion, string _assetsFrom, string DeskTheme, ServiceProvider _nugetServices, string targetCoreVersion, string selectedAuthentication)
        {
            try
            {
                // Used only for the missing-package dialog and the build location lookup. An
                // unknown name throws straight to the outer catch.
                PlatFormName selectedPlatForm = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform);
                string templateLocation = string.Empty;
                string rootProjectName = string.Empty;
                string projectRoot = string.Empty;

                #region Checking for missing NuGet packages for Syncfusion Controls

                IWizardImplementation wizardImplementation = new IWizardImplementation();
                // The Core configuration is read from the Core resource folder whatever the
                // platform, so this file must exist for MVC runs as well.
                string projectConfigPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles";
                xElement = XElement.Load(projectConfigPath + "\\ASPNETCoreConfiguration.xml");
               
                if (targetPlatform.Equals(TargetPlatform.ASPNETCORE.ToString()))
                {
                    
                    if (!iscallFromTestingAutomation)
                    {
                        // Uses the dialog's selected controls and ProjectConfigurator.coreVersion,
                        // not the selectedControls and version parameters.
                        _missingPackages = _ProjectWizardBase.MissingNuGet(MainWindowViewModel.selectedControls, xElement, ProjectConfigurator.coreVersion,string.Empty, ProjectConfigurator.selectedProjectType);
                        if (_missingPackages.Count != 0)
                        {
                            string location = _ProjectWizardBase.GetBuildInstalledLocation(selectedPlatForm);
                            // When the installed build is found, its packages are copied for the
                            // project and the check is repeated, so only packages still absent
                            // count.
                            if(location != null)
                            {
                                _ProjectWizardBase.CopySyncfusionNuGetPackages(_projectName, dte, location, false);
                                _missingPackages.Clear();
                                _missingPackages = _ProjectWizardBase.MissingNuGet(MainWindowViewModel.selectedControls, xElement, ProjectConfigurator.coreVersion, string.Empty, ProjectConfigurator.selectedProjectType);
                            }
                            // When packages are still absent but the internet is reachable, the
                            // list is emptied, so the missing-package dialog is skipped.
                            if (_missingPackages.Count != 0 && ProjectWizardBase.CheckForInternetConnection())
                            {
                                _missingPackages.Clear();
                            }

                        }
                        // Reset to true before the dialog so an earlier refusal doesn't carry
                        // over. Under automation this block is skipped, and the flag keeps its
                        // last value.
                        _isMissingPackagesProceed = true;
                        _count = _missingPackages.Count;
                        if (_count != 0)
                        {
                            int MissingPackageCount = 1;
                            // The dialog's IsProceed answer decides whether any project is
                            // created.
                            _isMissingPackagesProceed = new MissingPackages(_missingPackages, MissingPackageCount, selectedPlatForm.ToString()).IsProceed;
                        }
                    }

                    #endregion
                    
                    if (_isMissingPackagesProceed)
                    {
                        TargetProjectConfigurations.CloseWindowMessage = "Create";
                        // Inside this branch the platform is always ASP.NET Core, so the Core XML
                        // folder is chosen.
                        string currentLocation = targetPlatform == TargetPlatform.ASPNETCORE.ToString() ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles";
						string projectConfigXmlPath = string.Empty;
                        // The Blazor sub-platform reads ProjectConfigurations_Blazor.xml and all
                        // others read ProjectConfigurations.xml. Each file is taken from the
                        // platform folder when present, otherwise from the Resources root.
                        if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                            projectConfigXmlPath = File.Exists(currentLocation + "\\ProjectConfigurations_Blazor.xml") ? currentLocation + "\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations_Blazor.xml";
						else
							projectConfigXmlPath = File.Exists(currentLocation + "\\ProjectConfigurations.xml") ? currentLocation + "\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations.xml";

						List<XElement> xPlatformReader = XDocument.Load(projectConfigXmlPath).Elements("ProjectConfigurations").ToList();
                        // The first NuGetFeedLink element gives the feed that is queried for the
                        // latest package version. If there is none, FirstOrDefault yields null and
                        // reading Value throws.
                        string nugetUrlIdentity = xPlatformReader.Elements("NuGetFeedLink").FirstOrDefault().Value;
                        List<XElement> xElements = xPlatformReader.Elements("ProjectTypes").ToList();
                        // Pauses this thread for 15 seconds before the solution is used.
                        System.Threading.Thread.Sleep(15000);
                        Solution2 solution = dte.Solution as Solution2;
                        // Under automation a solution named after the project is created here, in
                        // the parent of the destination folder.
                        if (iscallFromTestingAutomation)
                            solution.Create(Directory.GetParent(_destinationPath).ToString(), _projectName);

                        // Only ProjectType elements whose Name matches the selected type, ignoring
                        // case, are built. Their TemplateName attribute lists templates separated
                        // by commas, and they are built in that order.
                        foreach (XElement projectTypes in xElements.Descendants(XName.Get("ProjectType")))
                        {
                            if (selectedProjectType.ToLower().Equals(projectTypes.Attribute("Name").Value.ToLower()))
                            {
                                string[] templates = projectTypes.Attribute("TemplateName").Value.Split(',');
                                //get NuGet Version from NuGet packages source
                                if (ProjectWizardBase.CheckForInternetConnection())
                                {
                                    // The feed is queried only when online; offline, nugetVersion
                                    // keeps its earlier value.
                                    IPackageRepository repo = PackageRepositoryFactory.Default.CreateRepository(nugetUrlIdentity);
                                    // Blazor types on ASPNETCore30 use a fixed version string.
                                    // Other Blazor types take the highest version of the Blazor
                                    // WordProcessor package on the feed, and non-Blazor types use
                                    // this assembly's product version.
                                    if (selectedProjectType.ToLower().Contains("blazor") && targetCoreVersion == "ASPNETCore30")
                                        nugetVersion = "17.3.0.18-beta";
                                    else
                                        nugetVersion = selectedProjectType.ToLower().Contains("blazor") ? repo.FindPackagesById("Syncfusion.Blazor.WordProcessor").Max(p => p.Version).ToString() : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
                                }
                                // Under automation, studioVersion replaces any looked-up version.
                                if (iscallFromTestingAutomation)
                                    nugetVersion = studioVersion;
                                foreach (string template in templates)
                                {
                                    string content = string.Empty;
                                    string destination = string.Empty;
                                    string nonSharedPackageDestination = string.Empty;
                                    // Gives the zipped template name for this entry, for example
                                    // "ServerCr60Ind.zip". In the IDE, GetProjectTemplate turns
                                    // that name into the template's path under the Web folder of
                                    // the project language.
                                    string templateToLoad = TargetProjectTemplate(template, targetPlatform, _projectMVCVersion, _projectCoreVersion, selectedAuthentication);
                                    if (!iscallFromTestingAutomation)
                                    {
                                        string projecttemplateInfo = "Web\\" + _projectLanguage.ToString();
                                        templateLocation = solution.GetProjectTemplate(templateToLoad, projecttemplateInfo);
                                    }
                                    // With project "Demo", a Shared template gives "Demo.Shared",
                                    // App gives "Demo.App" and Client gives "Demo.Client". Server
                                    // gives "Demo.Server", except for the Blazor server app type,
                                    // where it falls through to the Client check and then to plain
                                    // "Demo". The checks run in this order, so a name containing
                                    // both Shared and Server counts as Shared.
                                    projectRoot = templateToLoad.Contains("Shared") ? _projectName + ".Shared" : (templateToLoad.Contains("App") ? _projectName + ".App" : (templateToLoad.Contains("Server") && selectedProjectType.ToLower() != "syncfusion blazor server app") ? _projectName + ".Server" : 
                                                                                                                  templateToLoad.Contains("Client") ?_projectName + ".Client" : _projectName);
                                    // Shared, Server and Client projects go to a sibling folder
                                    // named by the suffix alone: "Demo.Server" goes to the
                                    // destination's parent folder plus "Server". Others, such as
                                    // "Demo.App", use the full project root as the folder name.
                                    if (projectRoot.Contains("Shared") || projectRoot.Contains("Server") || projectRoot.Contains("Client"))
                                        nonSharedPackageDestination = System.IO.Path.Combine(Directory.GetParent(_destinationPath).ToString(), projectRoot.Replace(_projectName + ".", string.Empty));
                                    else
                                        nonSharedPackageDestination = System.IO.Path.Combine(Directory.GetParent(_destinationPath).ToString(), projectRoot);
                                    // Shared projects get no package entries, so NuGetEntry keeps
                                    // the text from the previous template.
                                    if (!templateToLoad.Contains("Shared"))
                                    {
                                        // The core version name must parse as ASPNETCoreVersion;
                                        // otherwise Enum.Parse throws to the outer catch.
                                        nugetdetail = _ProjectWizardBase.GetNuGetDetails(xElement, selectedControls, _missingPackages,
                                                                      (ASPNETCoreVersion)Enum.Parse(typeof(ASPNETCoreVersion), _projectCoreVersion),
                                                                       nugetVersion, selectedProjectType);
                                        NuGetEntry = _ProjectWizardBase.AddASPNETCorePackageEntries(wizardproject, dte, nugetdetail, _projectName, ProjectConfigurator.subPlatform, _projectCoreVersion);
                                    }
                                    if (iscallFromTestingAutomation)
                                    {
                                        string templateTextVsTemplate = string.Empty;
                                        // Takes the first .vstemplate found below sourcePath's
                                        // ProjectTemplates\CSharp folder for the template name
                                        // without ".zip". If none is found, indexing throws to the
                                        // outer catch.
                                        templateLocation = Directory.GetFiles(Path.Combine(sourcePath, "ProjectTemplates", "CSharp", templateToLoad.Replace(".zip", "")), "*.vstemplate", SearchOption.AllDirectories)[0].ToString();
                                        using (StreamReader streamReader = new StreamReader(templateLocation))
                                        {
                                            templateTextVsTemplate = streamReader.ReadToEnd();
                                            streamReader.Close();
                                            // Singleline lets the pattern span lines, and the
                                            // greedy match runs from the first opening
                                            // WizardExtension tag to the last closing one. Once
                                            // that element is removed, Visual Studio runs no
                                            // template wizard when this template is added.
                                            Match filteredtemplate = Regex.Match(templateTextVsTemplate, "<WizardExtension>(.*)</WizardExtension>", RegexOptions.Singleline);
                                            if (filteredtemplate.Success)
                                            {
                                                templateTextVsTemplate = templateTextVsTemplate.Replace(filteredtemplate.Value, "");
                                                // File.Create empties the file before the new text
                                                // is written.
                                                File.Create(templateLocation).Close();
                                                File.WriteAllText(templateLocation, templateTextVsTemplate);
                                            }
                                        }
                                        // id comes from the project name before the suffix is
                                        // removed and is reused after. The suffix checks look at
                                        // the whole project name.
                                        int id = projectRoot.LastIndexOf('\\');
                                        // With no backslash id is -1, so Substring(id + 1) keeps
                                        // the whole name.
                                        rootProjectName = projectRoot.Substring(id + 1);
                                        // A root that contains none of the four words keeps the
                                        // value from the line above.
                                        rootProjectName = projectRoot.Contains("Shared") ? ((IWizardImplementation.ReplaceLastOccurrence(projectRoot, ".Shared", string.Empty)).Substring(id + 1)) : (projectRoot.Contains("Server") ? ((IWizardImplementation.ReplaceLastOccurrence(projectRoot, ".Server", string.Empty)).Substring(id + 1)) : (projectRoot.Contains("Client") ?((IWizardImplementation.ReplaceLastOccurrence(projectRoot, ".Client", string.Empty)).Substring(id + 1)): (projectRoot.Contains("App") ? ((IWizardImplementation.ReplaceLastOccurrence(projectRoot, ".App", string.Empty)).Substring(id + 1)) : rootProjectName)));
                                        foreach (string files in Directory.GetFiles(Directory.GetParent(templateLocation).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".csproj")))
                                        {
                                            if (files.Contains(".csproj"))
                                            {
                                                using (StreamReader streamReader = new StreamReader(files))
                                                {
                                                    content = streamReader.ReadToEnd();
                                                    streamReader.Close();
                                                    // Every .csproj under the template folder gets the
                                                    // package entries in place of $NuGetEntry$, indented
                                                    // by four spaces, before the template is used.
                                                    content = content.Replace("$NuGetEntry$", new string(' ', 4) + NuGetEntry);
                                                    File.Create(files).Close();
                                                    File.WriteAllText(files, content);
                                                }
                                            }
                                        }
                                    }

                                    // Wait 5 s, then add the project. If the IDE reports itself
                                    // busy, wait 10 s and retry once; a second failure reaches the
                                    // outer catch. Any other error is logged here, and the loop
                                    // goes on to the next template.
                                    try
                                    {
                                        System.Threading.Thread.Sleep(5000);
                                        solution.AddFromTemplate(templateLocation, nonSharedPackageDestination, projectRoot, false);
                                    }
                                    catch (Exception ex)
                                    {
                                        //sometimes the server may busy while configuring the control installation this may throws an exception therefore handled below.
                                        if (ex.Message.Equals("The message filter indicated that the application is busy"))
                                        {
                                            System.Threading.Thread.Sleep(10000);
                                            solution.AddFromTemplate(templateLocation, nonSharedPackageDestination, projectRoot, false);
                                        }
                                        else
                                        {
                                            SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
                                        }
                                    }
                                    if (iscallFromTestingAutomation)
                                    {
                                        try
                                        {
                                            System.Threading.Thread.Sleep(10000);
                                            // After a 10-second pause, the first active solution
                                            // project is taken as the one just added. The busy
                                            // error gets one retry, and any other error leaves
                                            // wizardproject as it was.
                                            wizardproject = (Project)((Array)solution.Parent.ActiveSolutionProjects).GetValue(0);
                                        }
                                        catch (Exception ex)
                                        {
                                            if (ex.Message.Equals("The message filter indicated that the application is busy"))
                                            {
                                                System.Threading.Thread.Sleep(10000);
                                                wizardproject = (Project)((Array)solution.Parent.ActiveSolutionProjects).GetValue(0);
                                            }
                                        }
                                        // Adds package and asset entries to that project, using
                                        // the folder and root name of the current template.
                                        wizardImplementation.AddSyncfusionEntries(_projectMVCVersion.ToString(), targetPlatform, nonSharedPackageDestination, studioVersion, iscallFromTestingAutomation, null, wizardproject, dte, _assetsFrom, selectedProjectType,
                                                                                        projectRoot, DeskTheme, _nugetServices);

                                        // Searches the whole solution folder, not just this
                                        // project, and rewrites only files containing
                                        // $RootProject$. The token is replaced with the name
                                        // without its suffix, for example "Demo".
                                        foreach (string files in Directory.GetFiles(Directory.GetParent(nonSharedPackageDestination).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".cs") || file.EndsWith(".razor") || file.EndsWith(".html") || file.EndsWith(".cshtml") || file.EndsWith(".csproj")))
                                        {
                                            using (StreamReader streamReader = new StreamReader(files))
                                            {
                                                content = streamReader.ReadToEnd();
                                                streamReader.Close();
                                                if (content.Contains("$RootProject$"))
                                                {
                                                    content = content.Replace("$RootProject$", rootProjectName);
                                                    File.Create(files).Close();
                                                    File.WriteAllText(files, content);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // After all templates are added, automation saves everything and quits the
                        // IDE, with one retry when the IDE reports it is busy.
                        if (iscallFromTestingAutomation)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(10000);
                                dte.ExecuteCommand("File.SaveAll", "");
                                dte.Quit();
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message.Equals("The message filter indicated that the application is busy"))
                                {
                                    System.Threading.Thread.Sleep(10000);
                                    dte.ExecuteCommand("File.SaveAll", "");
                                    dte.Quit();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Declining in the missing-package dialog backs the wizard out.
                        throw new WizardBackoutException();
                    }
                }
                else
                {
                    // On this path targetPlatform is not ASP.NET Core, so the MVC XML folder is
                    // chosen.
                    string currentLocation = targetPlatform == TargetPlatform.ASPNETCORE.ToString() ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles";
					string projectConfigXmlPath = string.Empty;
					if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
						projectConfigXmlPath = File.Exists(currentLocation + "\\ProjectConfigurations_Blazor.xml") ? currentLocation + "\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations_Blazor.xml";
					else
						projectConfigXmlPath = File.Exists(currentLocation + "\\ProjectConfigurations.xml") ? currentLocation + "\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations.xml";
					// On this path only the feed link is read from the configuration.
					string nugetUrlIdentity = XDocument.Load(projectConfigXmlPath).Elements("ProjectConfigurations").ToList().Elements("NuGetFeedLink").FirstOrDefault().Value;
                    Solution2 solution = dte.Solution as Solution2;
                    if (iscallFromTestingAutomation)
                        solution.Create(Directory.GetParent(_destinationPath).ToString(), _projectName);
                    // The template name argument is empty because the MVC branch of
                    // TargetProjectTemplate ignores it.
                    string templateToLoad = TargetProjectTemplate(string.Empty, targetPlatform, _projectMVCVersion.ToString(), _projectCoreVersion.ToString(), selectedAuthentication);
                    if (!iscallFromTestingAutomation)
                    {
                        // Unlike the Core path, the language folder is passed without the Web
                        // prefix.
                        string projecttemplateInfo = _projectLanguage.ToString();
                        templateLocation = solution.GetProjectTemplate(templateToLoad, projecttemplateInfo);
                    }
                    else
                    {
                        string templateTextVsTemplate = string.Empty;
                        // Under automation the template file has a fixed name inside the template
                        // folder. Its WizardExtension element is removed as on the Core path.
                        templateLocation = System.IO.Path.Combine(sourcePath, "ProjectTemplates", "CSharp", templateToLoad.Replace(".zip", ""), "Syncfusion EJ2 MVC Application.vstemplate");
                        using (StreamReader streamReader = new StreamReader(templateLocation))
                        {
                            templateTextVsTemplate = streamReader.ReadToEnd();
                            streamReader.Close();
                            Match filteredtemplate = Regex.Match(templateTextVsTemplate, "<WizardExtension>(.*)</WizardExtension>", RegexOptions.Singleline);
                            if (filteredtemplate.Success)
                            {
                                templateTextVsTemplate = templateTextVsTemplate.Replace(filteredtemplate.Value, "");
                                File.Create(templateLocation).Close();
                                File.WriteAllText(templateLocation, templateTextVsTemplate);
                            }
                        }
                    }
                    try
                    {
                        if (ProjectWizardBase.CheckForInternetConnection())
                        {
                            IPackageRepository repo = PackageRepositoryFactory.Default.CreateRepository(nugetUrlIdentity);
                            // Blazor types on ASPNETCore30 again use the fixed version string. MVC
                            // platforms take the newest EJ2 MVC5 package version on the feed, and
                            // others use this assembly's product version.
                            if (selectedProjectType.ToLower().Contains("blazor") && targetCoreVersion == "ASPNETCore30")
                                nugetVersion = "17.3.0.18-beta";
                            else
                                nugetVersion = targetPlatform.ToLower().Contains("mvc") ? repo.FindPackagesById("Syncfusion.EJ2.MVC5").Max(p => p.Version).ToString() : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
                        }
                        // Pauses 10 seconds, then adds the single project into the destination
                        // folder under the project name.
                        System.Threading.Thread.Sleep(10000);
                        solution.AddFromTemplate(templateLocation, _destinationPath, _projectName, false);
                        // Every .cshtml file under the parent of the destination folder is
                        // rewritten, and each lower-case "viewbag" becomes "ViewBag". The match is
                        // case-sensitive.
                        var filesOfFolder = Directory.GetFiles(Directory.GetParent(_destinationPath).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".cshtml"));
                        string content = string.Empty;
                        foreach (string files in filesOfFolder)
                        {
                            if (files.Contains(".cshtml"))
                            {
                                using (StreamReader streamReader = new StreamReader(files))
                                {
                                    content = streamReader.ReadToEnd();
                                    streamReader.Close();
                                    content = content.Replace("viewbag", "ViewBag");
                                    File.Create(files).Close();
                                    File.WriteAllText(files, content);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //sometimes the server may busy while configuring the control installation this may throws an exception therefore handled here.
                        if (ex.Message.Equals("The message filter indicated that the application is busy"))
                        {
                            // Only the busy error gets one retry, which repeats the add and the
                            // view fix. Other errors, including a failed feed lookup, are dropped
                            // here and the method goes on.
                            System.Threading.Thread.Sleep(10000);
                            solution.AddFromTemplate(templateLocation, _destinationPath, _projectName, false);
                            var filesOfFolder = Directory.GetFiles(Directory.GetParent(_destinationPath).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".cshtml"));
                            string content = string.Empty;
                            foreach (string files in filesOfFolder)
                            {
                                if (files.Contains(".cshtml"))
                                {
                                    using (StreamReader streamReader = new StreamReader(files))
                                    {
                                        content = streamReader.ReadToEnd();
                                        streamReader.Close();
                                        content = content.Replace("viewbag", "ViewBag");
                                        File.Create(files).Close();
                                        File.WriteAllText(files, content);
                                    }
                                }
                            }
                        }
                    }
                    if (iscallFromTestingAutomation)
                    {
                        // Takes the first active project as the new one, saves all files, adds
                        // package and asset entries, then saves the project again.
                        wizardproject = (Project)((Array)solution.Parent.ActiveSolutionProjects).GetValue(0);
                        dte.ExecuteCommand("File.SaveAll", "");
                        wizardImplementation.AddSyncfusionEntries(_projectMVCVersion.ToString(), targetPlatform, _destinationPath, studioVersion, iscallFromTestingAutomation, null, wizardproject, dte, _assetsFrom, selectedProjectType,
                                                                        _projectName, DeskTheme, _nugetServices);
                        wizardproject.Save("");

                        XNamespace csdef = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");
                        // Reads only the first ItemGroup in the MSBuild 2003 namespace of the
                        // project file. An element there without an Include attribute throws, and
                        // the outer catch logs the error.
                        IEnumerable<XElement> itemGroupElements = XElement.Load(System.IO.Path.Combine(_destinationPath, _projectName + ".csproj")).Element(csdef + "ItemGroup").Elements();
                        string content = string.Empty, newline = string.Empty;
                        foreach (XElement ele in itemGroupElements)
                        {
                            if (ele.Attribute(XName.Get("Include")).Value.Split(',').Count() >= 4)
                            {
                                string publicToken = ele.Attribute(XName.Get("Include")).Value.Split(',')[3].Split('=')[1];
                                string name = ele.Attribute(XName.Get("Include")).Value.Split(',')[0];
                                string Version = ele.Attribute(XName.Get("Include")).Value.Split(',')[1].Split('=')[1];
                                if (name.ToLower().Equals("dotnetopenauth.core") ||
                                    name.ToLower().Equals("webgrease") || name.ToLower().Equals("newtonsoft.json") ||
                                    name.ToLower().Equals("syncfusion.licensing") || name.ToLower().Equals("microsoft.owin.security") ||
                                    name.ToLower().Equals("microsoft.owin.security.oauth") || name.ToLower().Equals("microsoft.owin.security.cookies") ||
                                    name.ToLower().Equals("microsoft.owin") || name.ToLower().Equals("system.web.optimization"))
                                {
                                    newline += Environment.NewLine + "      <dependentAssembly>" + Environment.NewLine + "        <assemblyIdentity name=\"" + name + "\" publicKeyToken=\"" + publicToken + "\"/>" + Environment.NewLine +
                                        "        <bindingRedirect oldVersion=\"0.0.0.0-" + Version + "\" newVersion=\"" + Version + "\"/>" + Environment.NewLine + "      </dependentAssembly>";
                                }
                            }
                        }
                        using (StreamReader streamReader = new StreamReader(System.IO.Path.Combine(_destinationPath, @"Web.Config")))
                        {
                            content = streamReader.ReadToEnd();
                            streamReader.Close();
                            // The collected redirects go before each closing assemblyBinding tag,
                            // and one exact run of handler markup is removed. If that markup
                            // differs in any character, nothing is removed.
                            content = content.Replace("</assemblyBinding>", newline + Environment.NewLine + @"    </assemblyBinding>").Replace("<remove name=\"OPTIONSVerbHandler\" /><remove name=\"TRACEVerbHandler\" />" +
                                                    "<add name=\"ExtensionlessUrlHandler-Integrated-4.0\" path=\"*.\" verb=\"*\" type=\"System.Web.Handlers.TransferRequestHandler\" preCondition=\"integratedMode,runtimeVersionv4.0\" />", "");
                            File.Create(System.IO.Path.Combine(_destinationPath, @"Web.Config")).Close();
                            File.WriteAllText(System.IO.Path.Combine(_destinationPath, @"Web.Config"), content);
                        }
                        // Closes the IDE once the MVC project is finished.
                        dte.Quit();
                    }
                }
            }
            catch (WizardBackoutException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Under automation the failing project name is recorded, and from then on logs go
                // to the ProjectCreationErrors folder.
                if (iscallFromTestingAutomation)
                {
                    _solutionPath = "ProjectCreationErrors";
                    errorProjects = errorProjects + "<br>" + _projectName;
                }
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
            }
            
        }

        

        /// <summary>
        /// Reads the values Visual Studio supplies for the template and derives the framework,
        /// Visual Studio version, language and log path. It publishes them in ProjectConfigurator
        /// and ProjectConfig, then shows the Core or MVC dialog. A usable dialog result is copied
        /// into the static settings that RunFinished and AddfromTemplate read, while "CloseApp",
        /// empty or "Exit" stop the run at once. A missing replacement key throws
        /// KeyNotFoundException, which the general catch handles.
        /// </summary>
        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            try
            {
                // The automation object that Visual Studio passes is the DTE. It is kept for the
                // status bar and for AddfromTemplate.
                dte = (DTE2)automationObject;
                _destinationPath = replacementsDictionary["$destinationdirectory$"];
                _projectName = replacementsDictionary["$safeprojectname$"];
                _vsinstallpath = dte.Version;
                string sFramework;
                string _installpath = replacementsDictionary["$installpath$"];
                string _targetPlatform = replacementsDictionary["$TargetPlatform$"];
                string _projecttemplateInfo = replacementsDictionary["$TemplateLanguage$"];
                // ASP.NET Core ignores $targetframeworkversion$ and is always treated as "4.6.1",
                // which maps to Net46 below.
                if (_targetPlatform.ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower()) sFramework = "4.6.1"; else sFramework = replacementsDictionary["$targetframeworkversion$"];
                // Exact "3.5", "4.0" and "4.5" map directly. The unanchored pattern, whose dots
                // match any character, maps values like "4.5.2" to Net451, and anything else, for
                // example "4.7.2", becomes Net46.
                _targetFramework = sFramework.Equals("3.5") ? ProjectFrameworkVersions.Net35 : sFramework.Equals("4.0") ? ProjectFrameworkVersions.Net40 : sFramework.Equals("4.5") ? ProjectFrameworkVersions.Net45 : Regex.IsMatch(sFramework, @"4.5.[\d]") ? ProjectFrameworkVersions.Net451 : ProjectFrameworkVersions.Net46;
                // The first match wins: "14.0" in the install path gives VS2015, "2019" gives
                // VS2019, and a path matching none gives VS2022.
                _targetVisualStudio = _installpath.Contains("10.0") ? ProjectVSVersion.VS2010 : _installpath.Contains("11.0") ? ProjectVSVersion.VS2012 : _installpath.Contains("12.0") ? ProjectVSVersion.VS2013 : _installpath.Contains("14.0") ? ProjectVSVersion.VS2015 : _installpath.Contains("2017") ? ProjectVSVersion.VS2017 : _installpath.Contains("2019") ? ProjectVSVersion.VS2019 : ProjectVSVersion.VS2022;
                // $solutiondirectory$ is used, except for VS2010, which uses the destination
                // directory instead.
                _solutionPath = _targetVisualStudio == ProjectVSVersion.VS2010 ? replacementsDictionary["$destinationdirectory$"] : replacementsDictionary["$solutiondirectory$"];
                _projectLanguage = _projecttemplateInfo.Contains("VisualBasic") ? MVCProjectLanguage.VisualBasic : MVCProjectLanguage.CSharp;
                // CodeBase is a file URI, so Uri.LocalPath turns its folder into a plain path;
                // Log4net.config must sit beside this assembly.
                log4netConfigPath = System.IO.Path.Combine(new Uri(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config");
                
                ProjectConfigurator.targetvspath = _vsinstallpath;
                ProjectConfigurator.targetPlatform = _targetPlatform.ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower() ? TargetPlatform.ASPNETCORE : TargetPlatform.MVC;
                ProjectConfigurator.targerFrameworkVersion = _targetFramework;
                ProjectConfigurator.targetVisualStudioVersion = _targetVisualStudio;
                ProjectConfigurator.targetFramework = sFramework;
                ProjectConfigurator.targetLanguage = _projectLanguage;
                // $SubPlatform$ is optional. Without it subPlatform is empty, and AddfromTemplate
                // later reads the non-Blazor XML.
                ProjectConfigurator.subPlatform = replacementsDictionary.ContainsKey("$SubPlatform$") ? replacementsDictionary["$SubPlatform$"] : string.Empty;
                // For VS2010 a doubled project folder is collapsed, so "...\Demo\Demo" becomes
                // "...\Demo".
                ProjectConfig.solutionPath = _targetVisualStudio == ProjectVSVersion.VS2010 ? _solutionPath.Replace("\\" + _projectName + "\\" + _projectName, "\\" + _projectName) : _solutionPath;
                ProjectConfig.projectName = _projectName;
                ProjectConfig.dte = dte;
                ProjectConfig.log4NetConfig = log4netConfigPath;
                if (_targetPlatform.ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower())
                {
                    _wizardCore = new MainWindowCore();
                    _wizardCore.DataContext = new MainWindowViewModel();
                    _wizardCore.ProjectTypes.Content = new ProjectTypeView();
                    // Owned by the IDE's main window so the modal dialog stays in front of it.
                    _wizardCore.Owner = Application.Current.MainWindow;
                    // When _isProceed is false, no dialog is shown and the run becomes a
                    // cancellation.
                    if (ProjectConfigurator._isProceed)
                    {
                        _wizardCore.ShowDialog();
                        // The dialog reports its outcome through SelectedProductList, and the
                        // language may change in the dialog.
                        _customMessageRoot = TargetProjectConfigurations.SelectedProductList;
                        _projectLanguage = ProjectConfigurator.targetLanguage;
                    }
                    else
                        _customMessageRoot = "Exit";
                }
                else
                {
                    _wizardForm = new MainWindow();
                    _wizardForm.Owner = Application.Current.MainWindow;
                    if (ProjectConfigurator._isProceed)
                    {
                        _wizardForm.ShowDialog();
                        _customMessageRoot = TargetProjectConfigurations.SelectedProductList;
                        _projectLanguage = ProjectConfigurator.targetLanguage;
                    }
                    else
                        _customMessageRoot = "Exit";
                }
                // Only a real product list continues: the status bar shows progress, and the
                // dialog's choices are copied to fields and ProjectConfigurator.
                if (!_customMessageRoot.Equals("CloseApp") && !string.IsNullOrEmpty(_customMessageRoot) && !_customMessageRoot.Equals("Exit"))
                {
                    dte.StatusBar.Text = "Syncfusion: " + _projectName + ", Creating Syncfusion project...";

                    #region assigning configurations to variable

                    string mvcVersion = TargetProjectConfigurations.SelectedMVCVersion;

                    sScriptCombine = Convert.ToString(TargetProjectConfigurations.IsCompressScript).ToLower();
                    sStyleCombine = Convert.ToString(TargetProjectConfigurations.IsCompressStyleSheet).ToLower();
                    DeskTheme = TargetProjectConfigurations.SelectedTheme;

                    targetCoreVersion = TargetProjectConfigurations.SelectedCoreVersion;
                    // Checks run in order and the first substring found wins, so "6.0" gives
                    // ASPNETCore60. Text that matches none becomes ASPNETCore80.
                    _projectCoreVersion = targetCoreVersion.Contains("1.0") ? ASPNETCoreVersion.ASPNETCore10 : targetCoreVersion.Contains("1.1") ? ASPNETCoreVersion.ASPNETCore11 : targetCoreVersion.Contains("2.0") ? ASPNETCoreVersion.ASPNETCore20 : targetCoreVersion.Contains("2.1") ? ASPNETCoreVersion.ASPNETCore21 : targetCoreVersion.Contains("2.2") ? ASPNETCoreVersion.ASPNETCore22 : targetCoreVersion.Contains("3.0") ? ASPNETCoreVersion.ASPNETCore30 : targetCoreVersion.Contains("3.1") ? ASPNETCoreVersion.ASPNETCore31 : targetCoreVersion.Contains("5.0") ? ASPNETCoreVersion.ASPNETCore50 : targetCoreVersion.Contains("6.0") ? ASPNETCoreVersion.ASPNETCore60 : targetCoreVersion.Contains("7.0") ? ASPNETCoreVersion.ASPNETCore70 : ASPNETCoreVersion.ASPNETCore80;
                    // Any MVC version text without "MVC4" counts as MVC5, and any view engine text
                    // without "Razor" counts as ASPX.
                    _projectMVCVersion = mvcVersion.Contains("MVC4") ? MVCProjectVersions.MVC4 : MVCProjectVersions.MVC5;
                    _projectViewEngine = TargetProjectConfigurations.SelectedViewEngine.Contains("Razor") ? MVCProjectViewEngine.Razor : MVCProjectViewEngine.ASPX;

                    ProjectConfigurator.selectedProducts = _customMessageRoot;
                    ProjectConfigurator.deskTheme = DeskTheme;
                    ProjectConfigurator.sScriptCombine = sScriptCombine;
                    ProjectConfigurator.sStyleCombine = sStyleCombine;
                    ProjectConfigurator.includeSamples = TargetProjectConfigurations.CreateSamples;
                    ProjectConfigurator.AssemblyLocation = TargetProjectConfigurations.AssembliesFromGac;
                    // AssemblyLocation keeps the raw choice, and assembliesFromGac is true when
                    // that text contains "GAC".
                    ProjectConfigurator.assembliesFromGac = TargetProjectConfigurations.AssembliesFromGac.Contains("GAC") ? true : false;
                    ProjectConfigurator.targetMVCVersion = _projectMVCVersion;
                    ProjectConfigurator.AssetLocation = TargetProjectConfigurations.AssetsFrom;

                    #endregion

                    ProjectConfigurator.coreVersion = _projectCoreVersion;
                    // A hosted WebAssembly choice is replaced by a fixed hosted Blazor project
                    // type name; every other choice is kept as selected.
                    ProjectConfigurator.selectedProjectType = TargetProjectConfigurations.IsHosted && TargetProjectConfigurations.SelectedProject.ToLower().Contains("webassembly") ? "Syncfusion Blazor (ASP.NET Core hosted)" : TargetProjectConfigurations.SelectedProject;
                }
                else
                {
                    // Here the three stop values become exceptions, which is how RunStarted ends
                    // the wizard.
                    if (_customMessageRoot.Equals("CloseApp") || string.IsNullOrEmpty(_customMessageRoot))
                    {
                        throw new WizardBackoutException();
                    }
                    else if (_customMessageRoot.Equals("Exit"))
                    {
                        throw new WizardCancelledException();
                    }
                }
            }
            catch (WizardBackoutException ex)
            {
                // Only backout and cancellation leave this method. Other errors show a message,
                // are logged, and RunStarted returns normally.
                throw;
            }
            catch (WizardCancelledException)
            {
                // Cancellation resets _isProceed so the next run shows the dialog again.
                ProjectConfigurator._isProceed = true;
                throw;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("An Exception has been thrown while Configuring the Project Template.", "Error");
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
            }
        }

        /// <summary>
        /// Visual Studio asks this for each template item. Items are added while _customMessageRoot
        /// holds anything other than empty or "CloseApp"; otherwise the whole run is cancelled.
        /// "Exit" is not treated as a stop here.
        /// </summary>
        public bool ShouldAddProjectItem(string filePath)
        {
            if (_customMessageRoot != string.Empty && !_customMessageRoot.Equals("CloseApp"))
            {
                return true;
            }
            else
            {
                throw new WizardCancelledException("Wizard Cancelled Exception thrown");
            }
        }
        #endregion

        public enum CoreType
        {
            NETCore10 = 0,
            NETCore11 = 1
        }

    }
}
