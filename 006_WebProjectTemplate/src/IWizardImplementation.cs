/*
 * Implements the Visual Studio template wizard for these web project templates. RunStarted reads
 * the template's replacement values and the configurator's selections into instance and static
 * fields, then fills template tokens: root project name, target framework, assets note, theme,
 * package folder and desktop master layout snippets. ShouldAddProjectItem lets items be generated
 * only while a selection exists and it is not "CloseApp". ProjectFinishedGenerating keeps the
 * generated project in a static field. RunFinished then finds that project's folder and calls
 * AddSyncfusionEntries, which installs packages and assets, edits layout, license and config
 * entries and, for MVC, unloads and reloads the project around file edits. EditCdnVersionForBlazor
 * separately rewrites CDN versions and local fallback files in a Blazor host page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.VisualStudio.TemplateWizard;
using System.Reflection;
using Microsoft.VisualStudio.Shell;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using log4net;
using System.Net.Http;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Diagnostics;
using EnvDTE;
using Syncfusion.VSExtension.Logger;
using EnvDTE100;
using EnvDTE80;
using static WebProjectWizardBase.ProjectWizardBase;
using static WebProjectTemplate.ProjectConfigurator;
using WebProjectWizardBase;

using MigrationWindow = BlazorTemplateStudio.MigrationWindow;
using SyncfusionWebClient = BlazorTemplateStudio.SyncfusionWebClient;
namespace WebProjectTemplate
{
    public class IWizardImplementation : Microsoft.VisualStudio.TemplateWizard.IWizard
    {
        #region PackageInnerFolderReplacement

        private List<string> MissingEJ2Nugets = new List<string>();

        /// <summary>
        /// The PackageFolerCode
        /// </summary>
        private string _packageFolderCode = "$pkgFolder$";
        /// <summary>
        /// The InnerPackageFolder
        /// </summary>
        private string _packageInnerFolder = "packages\\";
        /// <summary>
        /// The OuterPackageFolder
        /// </summary>
        private string _packageOuterFolder = "..\\packages\\";

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Collection to store information about Syncfusion assemblies required by selected feature
        /// </summary>
        private List<string> _missingAssemblies = new List<string>();

        /// <summary>
        /// Collection to store information about Syncfusion scripts required by selected feature
        /// </summary>
        private List<string> _missingScripts = new List<string>();

        /// <summary>
        /// Collection to store information about Syncfusion scripts
        /// </summary>
        private List<string> _overallScriptList = new List<string>();

        /// <summary>
        /// Describes the Syncfusion Product and its version
        /// </summary>
        private Dictionary<string, string> _scriptDetails = new Dictionary<string, string>();

        /// <summary>
        /// Describes the Syncfusion Product Service Entries
        /// </summary>
        private List<XElement> OlapServiceElemnts = new List<XElement>();

        /// <summary>
        /// Set in RunStarted from "$destinationdirectory$". It is static, so every wizard instance
        /// in the process shares it; it drives the root project name and the nested-folder check.
        /// </summary>
        private static string _projectPath = string.Empty;
        /// <summary>
        /// Folder passed to every logging call; RunStarted picks it from the destination or
        /// solution directory depending on the install path.
        /// </summary>
        private static string _solutionPath = string.Empty;
        /// <summary>
        /// Taken from "$installpath$"; whether it contains "10.0" decides how _solutionPath is
        /// chosen and trimmed.
        /// </summary>
        private static String _installPath = String.Empty;

        private CommonValidations _commonValidation = new CommonValidations();

        /// <summary>
        /// Safe project name from the template. It prefixes log messages, is counted in the
        /// destination path to detect nesting, and blocks the npm install when it contains "server"
        /// or "shared".
        /// </summary>
        private static string prjName = string.Empty;

        private List<string> _assemblies = new List<string>();

        /// <summary>
        /// Collection to store information about all Syncfusion Assemblies
        /// </summary>
        private List<String> assembliesList = new List<String>();
        private List<string> _scriptFiles = new List<string>();

        private ScriptReference _scriptReference = new ScriptReference();

        /// <summary>
        /// A single helper instance, static so that all wizard instances and both wizard phases use
        /// it for package, asset, layout and config work.
        /// </summary>
        private static WebProjectWizardBase.ProjectWizardBase _projectWizardBase = new WebProjectWizardBase.ProjectWizardBase();
        public static bool _isMissingPackagesProceed = true;

        #endregion

        #region IWizard Implentation - Runtime

        /// <summary>
        /// Reset to an empty collection on each RunStarted.
        /// </summary>
        public ObservableCollection<Product> ProductDetails { get; set; }
        /// <summary>
        /// Combo box options; RunStarted fills this and MVCLanguages only when the selection was
        /// not cancelled.
        /// </summary>
        public ObservableCollection<MVCVersion> MVCVersions { get; set; }
        public ObservableCollection<MVCLanguage> MVCLanguages { get; set; }
        /// <summary>
        /// Razor or ASPX engine id, chosen in RunStarted from isRazor.
        /// </summary>
        public int ViewEngineId { get; set; }
        /// <summary>
        /// Raw text of customParams[0]. DesktopMasterReplacement checks it for "Vb" to choose
        /// Visual Basic or C# snippets.
        /// </summary>
        private string sProject;
        /// <summary>
        /// Result of ProjectConfigurator.GetSelectedProducts. "CloseApp" marks a cancelled
        /// selection; otherwise it holds feature names joined by '_'. ShouldAddProjectItem and
        /// RunFinished both read it.
        /// </summary>
        public static string customMessage;

        /// <summary>
        /// Selected Product features
        /// </summary>
        public static String[] products;

        private string sViewConfig;
        /// <summary>
        /// Taken from the automation object with an "as" cast, so it is null when that object is
        /// not a DTE2. The MVC unload and reload commands check for null before use.
        /// </summary>
        private DTE2 dte;
        /// <summary>
        /// Combine settings and the desktop theme come from the configurator and are written into
        /// the master layout tokens.
        /// </summary>
        public static string sScriptCombine;
        public static string sStyleCombine;
        public static string DeskTheme;
        public static string MobTheme;
        /// <summary>
        /// True when customParams[0] contains "Rzr".
        /// </summary>
        public static bool isRazor;
        /// <summary>
        /// Set by substring: "Mvc3" gives "MVC3", "Mvc4" gives "MVC4", and anything else gives
        /// "MVC5".
        /// </summary>
        public static string _mvcVersion;

        /// <summary>
        /// Asset source from the configurator. AddSyncfusionEntries compares it in lower case with
        /// "installed location" and "npm".
        /// </summary>
        public string _assetsFrom = string.Empty;
        /// <summary>
        /// Static, so the project stored by ProjectFinishedGenerating is visible to RunFinished.
        /// </summary>
        public static EnvDTE.Project wizardproject;

        /// <summary>
        /// Replaced with an empty dictionary on each RunStarted; the ProductFeatures property
        /// exposes this same instance.
        /// </summary>
        private Dictionary<string, List<string>> _productFeatures;
        private MVCProjectVersions _mvcVersions;
        /// <summary>
        /// Service provider built over the automation object's OLE service provider and passed to
        /// the package installers.
        /// </summary>
        private ServiceProvider _nugetServices;
        private TargetFramework _targetFramework;
        /// <summary>
        /// Read from the configurator in RunStarted; RunFinished passes its name to
        /// AddSyncfusionEntries.
        /// </summary>
        private MVCProjectVersions _projectMVCVersion;
        private MVCProjectLanguage _targetLanguage;
        private ProjectVSVersion _targetVisualStudio;
        /// <summary>
        /// Numeric ids of the chosen MVC version and language, derived from the enums in
        /// RunStarted.
        /// </summary>
        private int _mvcVersionID;
        private int _languageID;

        public Dictionary<string, List<string>> ProductFeatures
        {
            get { return _productFeatures; }
            set { _productFeatures = value; }
        }

        /// <summary>
        /// Left empty, as is ProjectItemFinishedGenerating; the IWizard interface requires both
        /// members.
        /// </summary>
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Keeps the generated project for RunFinished. A null argument leaves any earlier value in
        /// place instead of clearing it.
        /// </summary>
        public void ProjectFinishedGenerating(Project project)
        {
            if (project != null)
            {
                wizardproject = project;
            }
        }

        /// <summary>
        /// Recursively copies a directory tree into the project and registers each copied file as a
        /// project item, showing progress on the status bar. Each subdirectory is handled by a call
        /// to itself with the same flag, and its files go into a matching subfolder of destDirName.
        /// </summary>
        private void AddScriptFiles(Project project, string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the source directory does not exist, throw an exception.
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            // If the destination directory does not exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            foreach (FileInfo file in dir.GetFiles())
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // Overwrite is off, so a file that already exists at the destination throws an
                // IOException and stops the rest of the copy.
                file.CopyTo(temppath, false);
                project.DTE.StatusBar.Text = "Syncfusion: " + project.Name + ", " + "Adding Syncfusion script " + file + " to the project...";
                project.ProjectItems.AddFromFile(temppath);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    AddScriptFiles(project, subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Second wizard phase, run after the files are generated. It works out the build version
        /// and hands the stored project to AddSyncfusionEntries; any failure is reported in a
        /// message box and logged rather than rethrown.
        /// </summary>
        public void RunFinished()
        {
            try
            {
                PlatFormName platformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform.ToString());
                List<String> installedMvcPackages = new List<string>();

                string logMessage = "Syncfusion: " + prjName + ", ";
                String version = ((targetPlatform.ToString().ToLower().Contains("core") || targetPlatform.ToString().ToLower().Contains("mvc")) && !string.IsNullOrEmpty(IWizardImplementationRoot.nugetVersion)) ? IWizardImplementationRoot.nugetVersion.Replace("-beta", "") : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
                if (customMessage.Equals("CloseApp"))
                {
                    throw new Microsoft.VisualStudio.TemplateWizard.WizardBackoutException();
                }

                // Getting the project directory
                int index = wizardproject.FullName.LastIndexOf('\\');
                // Project folder is everything before the last backslash of the project file path;
                // for example "C:\Work\Demo\Demo.csproj" gives "C:\Work\Demo".
                string projectPath = wizardproject.FullName.Substring(0, index);

                // Calling the method for updating the Syncfusion Entries in the Web.Config file
                AddSyncfusionEntries(_projectMVCVersion.ToString(), targetPlatform.ToString(), projectPath, version, false, installedMvcPackages, wizardproject, dte, _assetsFrom, selectedProjectType, prjName, DeskTheme, _nugetServices);
            }
            catch (Exception ex)
            {
                // The exception is caught here, so a failure shows this message and is logged
                // under the solution path.
                _projectWizardBase.ShowMessage("An Exception has been thrown while adding Syncfusion resources to the project");
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementation)), log4netConfigPath, prjName);
            }
        }

        /// <summary>
        /// Updating the Syncfusion Entries in the 
        /// 1. Desktop Master Layout
        /// 2. Mobile Master Layout
        /// 3. Web.config
        /// 4. Packages.Config
        /// </summary>
        /// <param name="_projectMVCVersion">MVC Version</param>
        /// <param name="targetPlatform">Target Platform</param>
        /// <param name="ProjectPath">MVC project path</param>
        /// <param name="studioVersion">Syncfusion build version</param>
        /// <param name="isCallfromTesting">Check for testing</param>

        public void AddSyncfusionEntries(string _projectMVCVersion, string targetPlatform, string ProjectPath, string studioVersion, bool isCallfromTesting, List<string> installedMvcPackages, EnvDTE.Project wizardproject, EnvDTE80.DTE2 dte, string _assetsFrom, string selectedProjectType, string prjName, string DeskTheme, ServiceProvider _nugetServices)
        {
            // Stays empty unless the platform is MVC; it is read only in the MVC edit step at the
            // end.
            string webConfigLocation = string.Empty;
            // Enum.Parse throws an ArgumentException when the platform string is not a
            // PlatFormName member. The parsed value is passed to UpdateReferences and
            // EditWebConfigFile.
            PlatFormName platformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform);
            // Null when the project object is not a VSLangProj.VSProject, because of the "as"
            // cast.
            VSLangProj.VSProject vsProject = wizardproject.Object as VSLangProj.VSProject;

            // MVC projects get their NuGet packages installed first, then the package version is
            // replaced in Views\Web.config.
            if (targetPlatform.Equals(TargetPlatform.MVC.ToString()))
            {
                // The Web.config in the project's root folder is used. Its path is kept for
                // EditWebConfigFile, which runs after the project is unloaded.
                webConfigLocation = Path.Combine(ProjectPath, "Web.config");

                PlatFormName _targetPlatform = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform);
                // Only the exact string "MVC4" maps to MVC4; every other value, including "MVC3",
                // is treated as MVC5.
                _mvcVersions = (_projectMVCVersion == MVCProjectVersions.MVC4.ToString() ? MVCProjectVersions.MVC4 : MVCProjectVersions.MVC5);
                _projectWizardBase.GetAssemblyVersion(_mvcVersions);

                // RunFinished always passes false, so the automation install path runs only for
                // test callers.
                if (isCallfromTesting)
                {
                    _projectWizardBase.TestingAutomationNuGetInstall(_targetPlatform, wizardproject, studioVersion, _assetsFrom, ProjectPath, prjName, _projectMVCVersion.ToString(), dte);
                }
                else
                {
                    // Framework packages are installed before the vendor packages.
                    // installedMvcPackages is the list RunFinished creates empty.
                    _projectWizardBase.NugetPackagesInstallation(_targetPlatform, wizardproject, _projectMVCVersion.ToString(), _nugetServices, false, dte);
                    _projectWizardBase.SyncfusionNugetPackagesInstllation(wizardproject, _assetsFrom, _projectMVCVersion.ToString(), studioVersion, _nugetServices, dte, installedMvcPackages, _targetPlatform);
                }
                _projectWizardBase.ReplacePackageVersion(dte, "Microsoft.AspNet.Mvc", ProjectPath + "\\Views\\Web.config");
            }
            // Asset source branch. The installed location takes theme files from the JavaScript
            // build install folder, and because of the else-if the npm install is skipped in that
            // case.
            if (_assetsFrom.ToLower() == "installed location")
            {
                string jsBuildInstalledLocation = _projectWizardBase.GetBuildInstalledLocation(WebProjectWizardBase.PlatFormName.JavaScript);
                _projectWizardBase.AddThemesFiles(wizardproject, ProjectPath, jsBuildInstalledLocation, studioVersion, targetPlatform, ProjectConfigurator.subPlatform, false);
            }
            else if (_assetsFrom.ToLower() == "npm" && !prjName.ToLower().Contains("server") && !prjName.ToLower().Contains("shared") || selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react"))
            {
                _projectWizardBase.InstallSyncfusionNPM(wizardproject, ProjectPath, dte, studioVersion, selectedProjectType, false, coreVersion);
            }
            // Stylesheet name comes from the desktop theme: lower case, "-theme" and spaces
            // removed, "v5" and "v4" shortened. For example "Bootstrap v5" gives "bootstrap5.css"
            // and "None" gives "none.css". This step and the license entry run for every platform.
            _projectWizardBase.EditCSLayoutfile(ProjectPath, _assetsFrom, DeskTheme.ToLower().Replace("-theme", "").Replace(" ", "").Replace("v5", "5").Replace("v4", "4") + ".css", studioVersion, selectedProjectType, targetPlatform, MigrationWindow.isConversion, _AssetEntries);
            _projectWizardBase.AddLicenseEntry(wizardproject, ProjectPath, selectedProjectType, coreVersion, targetPlatform);
            // For MVC, all files are saved and the project is unloaded, references and Web.config
            // are edited on disk, and then the project is reloaded.
            if (targetPlatform.Equals(TargetPlatform.MVC.ToString()))
            {
                // The project file path is read before the unload command and passed to
                // UpdateReferences.
                string path = wizardproject.FullName;
                try
                {
                    // Without a DTE the save, unload and reload commands are skipped, but both
                    // edits still run.
                    if(dte != null)
                    {
                        dte.ExecuteCommand("File.SaveAll", string.Empty);
                        dte.ExecuteCommand("Project.UnloadProject", string.Empty);
                    }
                    _projectWizardBase.UpdateReferences(path, wizardproject, platformName, _projectMVCVersion);
                    _projectWizardBase.EditWebConfigFile(webConfigLocation, vsProject, platformName, studioVersion, _projectMVCVersion);
                    if (dte != null)
                    {
                        dte.ExecuteCommand("Project.ReloadProject", string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the edits or commands is only logged here; if it occurs
                    // after the unload, the reload command does not run.
                    SyncfusionLogger.Logger(WebProjectWizardBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, WebProjectWizardBase.ProjectConfig.projectName);
                }
            }
        }

        /// <summary>
        /// Maps asset source names to base paths for EditCSLayoutfile; its entries are added only
        /// through LoadAssetEntries.
        /// </summary>
        public IDictionary<string, string> _AssetEntries = new Dictionary<string, string>();
        /// <summary>
        /// Adds the two entries to the dictionary passed in, not necessarily the field with the
        /// same name. Calling it twice on one dictionary throws an ArgumentException because the
        /// keys are already present.
        /// </summary>
        public void LoadAssetEntries(IDictionary<string, string> _AssetEntries)
        {
            _AssetEntries.Add("CDN", "https://cdn.syncfusion.com");
            _AssetEntries.Add("NPM", "~/");
        }

        /// <summary>
        /// Adding Syncfusion Entries to the packages.config File
        /// </summary>
        /// <param name="packages">Set of Syncfusion Packages</param>
        /// <param name="version">Required version</param>
        /// <param name="wizardproject">Target project</param>
        private void AddEJ2Entries(List<string> packages, string version, Project wizardproject)
        {
            // packages.config is expected in the same folder as the project file; File.ReadAllText
            // throws if it is missing.
            int index = wizardproject.FullName.LastIndexOf('\\');
            string projectPath = wizardproject.FullName.Substring(0, index) + "\\packages.config";
            string packagesFile = File.ReadAllText(projectPath);

            foreach (string package in packages) {
                // Each package line is inserted before the closing tag, which stays at the end, so
                // packages keep their list order. For example ["A","B"] with version "1.0" yields
                // the A line and then the B line. If the file has no closing tag, nothing changes.
                packagesFile = packagesFile.Replace("</packages>", "  <package id=\"" + package + "\" version=\"" + version + "\" /> \n</packages>");
            }

            File.WriteAllText(projectPath, packagesFile);
        }

        private List<String> _uniqControls = new List<String>();
        private List<String> _toolsControls = new List<String>();
        private List<XElement> _elementhttpHandlers = new List<XElement>();
        private List<XElement> _elementHandlers = new List<XElement>();
        private List<XElement> _elementAssemblies = new List<XElement>();
        private List<XElement> _elementNamespaces = new List<XElement>();
        private List<XElement> _elementConnectionStrings = new List<XElement>();

        /// <summary>
        /// Resolving Blazor Build Issue by 
        /// 1. Replacing the version entries of CDN in index.html, _Layout.cshtml and _Host.cshtml files
        /// 2. Downloading the fallback StyleSheet and script files from CDN when they exist in the project folder
        /// </summary>
        /// <param name="targetProjectPath"></param>
        /// <param name="projectCoreVersion"></param>
        /// <param name="buildVersion"></param>
        public void EditCdnVersionForBlazor(string targetProjectPath, string projectCoreVersion, string buildVersion, string targetPlatform, string selectedProjectType)
        {
            // Collects the script tags built from the platform's script list; they are inserted
            // only for builds below major version 18.
            List<String> scriptList = new List<string>();
            string cdnPath = string.Empty;
            string versionValue = string.Empty;
            string[] splitedVersion = buildVersion.Split('.');
            // Host page lookup order: wwwroot\index.html, then Pages\_Layout.cshtml for a "6.0"
            // server project type, then Pages\_Host.cshtml. If none exists the path is empty,
            // File.Exists fails and the method changes nothing.
            string indexHtmlPath = File.Exists(targetProjectPath + @"\wwwroot\index.html") ? targetProjectPath + @"\wwwroot\index.html" : projectCoreVersion == "6.0" && selectedProjectType.ToLower().Contains("server") && File.Exists(targetProjectPath + @"\Pages\_Layout.cshtml") ? targetProjectPath + @"\Pages\_Layout.cshtml" : File.Exists(targetProjectPath + @"\Pages\_Host.cshtml") ? targetProjectPath + @"\Pages\_Host.cshtml" : string.Empty;
            Regex regex = new Regex(@"<[link|script](?:(?:.*?\r?\n*\s*)*)>");
            if (splitedVersion.Length > 3)
            {
                versionValue = splitedVersion[0] + "." + splitedVersion[1] + "." + splitedVersion[3];
            }
            else
            {
                versionValue = buildVersion;
            }
            if (Int32.Parse(buildVersion.Split('.')[0]) < 18 && versionValue.Contains("-beta"))
            {
                versionValue = versionValue.Replace("-beta", "");
            }
            if (File.Exists(indexHtmlPath))
            {
                Encoding encoding = GetEncoding(indexHtmlPath);
                string indexHtmlContent = File.ReadAllText(indexHtmlPath, encoding);
                // Removes that Razor comment only when it is followed by two line feeds.
                indexHtmlContent = indexHtmlContent.Replace("@* Syncfusion Essential JS 2 Styles *@\n\n", string.Empty);

                // Matches are taken from the content before any replacement, and each matched tag
                // is then replaced everywhere it occurs in the page.
                foreach (Match item in regex.Matches(indexHtmlContent))
                {
                    if (item.Value.Contains(@"cdn.syncfusion.com"))
                    {
                        string content = string.Empty;
                        // A "-beta" version in the tag is preferred, so that the suffix is
                        // replaced as well. For example "18.1.42-beta" becomes versionValue rather
                        // than leaving "-beta" behind.
                        if (Regex.Match(item.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}-beta").Success)
                        {
                            content = item.Value.Replace(Regex.Match(item.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}-beta").Value, versionValue);
                        }
                        else
                        {
                            content = item.Value.Replace(Regex.Match(item.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}").Value, versionValue);
                        }
                        indexHtmlContent = indexHtmlContent.Replace(item.Value, content);

                        if (item.Value.Contains("asp-fallback-href")|| item.Value.Contains("asp-fallback-src"))
                        {
                            string filefallbackHref = Regex.Match(item.Value, @"asp-fallback-href=""(.*?)""").Groups[1].Value.Replace("/", @"\").Replace("~", "").Replace(@"""", "");
                            string filefallbackSrc = Regex.Match(item.Value, @"asp-fallback-src=""(.*?)""").Groups[1].Value.Replace("/", @"\").Replace("~", "").Replace(@"""", "");
                            string filename = string.IsNullOrEmpty(filefallbackHref) ? filefallbackSrc : filefallbackHref;
                            if (!string.IsNullOrEmpty(filename))
                            {
                                var filefullname = filename.Substring(filename.LastIndexOf(@"\") + 1);
                                var filePath = filename.Contains(".css") ? "https://cdn.syncfusion.com/ej2/" + versionValue + "/" + filefullname : "https://cdn.syncfusion.com/ej2/" + versionValue + "/dist/" + filefullname;
                                // The download happens only when the fallback file already exists
                                // under wwwroot, and it overwrites that file.
                                if (File.Exists(targetProjectPath + @"\wwwroot" + filename))
                                {
                                    SyncfusionWebClient webClient = new SyncfusionWebClient();
                                    try
                                    {
                                        webClient.DownloadFile(filePath, targetProjectPath + @"\wwwroot" + filename);
                                    }
                                    catch (Exception ex)
                                    {
                                        // On a failed download the CDN address quoted in the tag
                                        // itself is tried once. A second failure is not caught and
                                        // leaves the method before the page is written.
                                        filePath = Regex.Match(item.Value, @"""https://cdn.syncfusion.com(.*)""").Value.Replace("\"", "");
                                        if (!string.IsNullOrEmpty(filePath))
                                        {
                                            webClient.DownloadFile(filePath, targetProjectPath + @"\wwwroot" + filename);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Second pass over CDN references that end in "/>" on one line. From major version
                // 18, the ej2/<version>/ base (plain or beta) becomes the package's static styles
                // path; below 18, a "blazor/" segment becomes "ej2/".
                MatchCollection matchedPaths = Regex.Matches(indexHtmlContent, @"https:\/\/cdn.syncfusion.com(.*)\/>");
                foreach (Match m in matchedPaths)
                {
                    string content = string.Empty;
                    if (Int32.Parse(buildVersion.Split('.')[0]) >= 18)
                    {
                        if (Regex.Match(m.Value, @"https:\/\/cdn.syncfusion.com\/ej2\/[\d]{1,2}\.[\d]\.[\d]{1,2}\/").Success)
                        {
                            content = m.Value.Replace(Regex.Match(m.Value, @"https:\/\/cdn.syncfusion.com\/ej2\/[\d]{1,2}\.[\d]\.[\d]{1,2}\/").Value, "_content/Syncfusion.Blazor/styles/");
                            indexHtmlContent = indexHtmlContent.Replace(m.Value, content);
                        }
                        else if (Regex.Match(m.Value, @"https:\/\/cdn.syncfusion.com\/ej2\/[\d]{1,2}\.[\d]\.[\d]{1,2}-beta\/").Success)
                        {
                            content = m.Value.Replace(Regex.Match(m.Value, @"https:\/\/cdn.syncfusion.com\/ej2\/[\d]{1,2}\.[\d]\.[\d]{1,2}-beta\/").Value, "_content/Syncfusion.Blazor/styles/");
                            indexHtmlContent = indexHtmlContent.Replace(m.Value, content);
                        }
                    }
                    else if (Regex.Match(m.Value,@"blazor\/").Success)
                    {
                        content = m.Value.Replace(Regex.Match(m.Value, @"blazor\/").Value, "ej2/");
                        indexHtmlContent = indexHtmlContent.Replace(m.Value, content);
                    }
                }
                // The reverse case: below major version 18, every occurrence of the static styles
                // path is pointed back at the CDN folder for versionValue.
                if (Regex.Match(indexHtmlContent, @"_content\/Syncfusion.Blazor\/styles\/").Success && Int32.Parse(buildVersion.Split('.')[0]) < 18)
                {
                    Match matchedPath = Regex.Match(indexHtmlContent, @"_content\/Syncfusion.Blazor\/styles\/");
                    indexHtmlContent = indexHtmlContent.Replace(matchedPath.Value, "https://cdn.syncfusion.com/ej2/" + versionValue + "/");
                }

                // Removes CDN ej2 script tags only where a CRLF follows them; a tag ending with a
                // bare line feed stays in place.
                MatchCollection matches = Regex.Matches(indexHtmlContent, "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>");
                if (matches.Count != 0)
                {
                    foreach (Match match in matches)
                    {
                        indexHtmlContent = indexHtmlContent.Replace(match.Value + "\r\n", string.Empty);
                    }
                }
                foreach (string file in _projectWizardBase.GetScriptFilesList(targetPlatform.ToString(),false, selectedProjectType))
                {
                    scriptList.Add(@"<script src=" + "\"" + @"https://cdn.syncfusion.com/ej2/" + versionValue + @"/dist/" + file + "\"" + "></script>");
                }
                // The script tags are re-added only below major version 18, each one missing from
                // the page being inserted before </head> with a four-space indent. From 18 on,
                // removed CDN scripts are not replaced.
                if (Int32.Parse(buildVersion.Split('.')[0]) < 18 && scriptList.Count != 0)
                {
                    foreach (string script in scriptList)
                    {
                        if (!indexHtmlContent.Contains(script))
                        {
                            indexHtmlContent = indexHtmlContent.Replace("</head>", new string(' ', 4) + script + "\r\n</head>");
                        }
                    }
                }
                // Written back with the encoding detected on read, so a page that had a BOM keeps
                // one.
                File.WriteAllText(indexHtmlPath, indexHtmlContent, encoding);
            }
        }

        /// <summary>
        /// Every recognised byte order mark (UTF-8, UTF-16 in either byte order, UTF-32 big-endian)
        /// maps to UTF-8 with a BOM, and no BOM maps to UTF-8 without a BOM. Opening needs write access, so a
        /// read-only or locked file lands in the catch, which logs and returns null.
        /// </summary>
        private Encoding GetEncoding(string fileName)
        {
            Encoding encoding = null;
            try
            {
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                {
                    if (file.CanSeek)
                    {
                        byte[] bom = new byte[4];
                        // A file shorter than four bytes leaves the remaining array slots at zero,
                        // which matches no BOM pattern and gives UTF-8 without a BOM.
                        file.Read(bom, 0, 4);

                        if (((bom[0] == 0xef) && (bom[1] == 0xbb) && (bom[2] == 0xbf)) ||
                            ((bom[0] == 0xff) && (bom[1] == 0xfe)) ||
                            ((bom[0] == 0xfe) && (bom[1] == 0xff)) ||
                            ((bom[0] == 0x00) && (bom[1] == 0x00) && (bom[2] == 0xfe) && (bom[3] == 0xff)))
                        {
                            encoding = new UTF8Encoding(true);
                        }
                        else
                        {
                            encoding = new UTF8Encoding(false);
                        }

                        file.Seek(0, SeekOrigin.Begin);
                    }
                    else
                    {
                        // A stream that cannot seek is read as ASCII.
                        encoding = Encoding.ASCII;
                    }

                    file.Close();
                    return encoding;
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(WebProjectWizardBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, WebProjectWizardBase.ProjectConfig.projectName);
            }
            return encoding;
        }
        /// <summary>
        /// Log4net.config beside the executing assembly; every logging call in this class passes
        /// this path.
        /// </summary>
        public static string log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        #endregion

        #region Unused Wizard Interface methods

        private string GetVersion(XElement xElement)
        {
            string resultVersion = string.Empty;
            try
            {
                foreach (XElement item in xElement.Elements("Product")
                                .Where(el => (string)el.Attribute("name") == "Common")
                                .First().Element("References").Elements())
                {
                    resultVersion = item.Value.Split(',')[1].Split('=')[1];
                    // Only the first reference is read.
                    break;
                }
                return resultVersion;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementation)), log4netConfigPath, prjName);
                return resultVersion;
            }
        }

        /// <summary>
        /// Replaces only the last match of Find. For example ("C:\Work\Demo.App", ".App", "") gives
        /// "C:\Work\Demo"; when there is no match, Source is returned unchanged.
        /// </summary>
        public static string ReplaceLastOccurrence(string Source, string Find, string Replace)
        {
            int Place = Source.LastIndexOf(Find);
            if (Place == -1)
            {
                return Source;
            }

            return Source.Remove(Place, Find.Length).Insert(Place, Replace);
        }

        #region Template Configuration

        /// <summary>
        /// First wizard phase. It fills the shared fields and the replacement tokens used by the
        /// template files; any exception, including a missing dictionary key or an empty
        /// customParams, is shown in a message box and logged.
        /// </summary>
        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            try
            {
                // Initialize Environment - DTE
                dte = automationObject as DTE2;

                _nugetServices = new ServiceProvider(automationObject as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

                // Indexing throws KeyNotFoundException when the template does not supply the key;
                // the catch below handles it.
                _projectPath = replacementsDictionary["$destinationdirectory$"];
                _installPath = replacementsDictionary["$installpath$"];

                int index = _projectPath.LastIndexOf('\\');
                string rootName = _projectPath.Substring(index + 1);
                // The Contains checks look at the whole destination path and are case-sensitive. A
                // path containing "Shared", "Server" or "Client" uses the solution name. A path
                // containing "App" loses its last ".App", and the text after the final backslash
                // is taken, so "C:\Work\Demo.App" gives "Demo".
                rootName = _projectPath.Contains("Shared") ? replacementsDictionary["$specifiedsolutionname$"] : _projectPath.Contains("Server") ? replacementsDictionary["$specifiedsolutionname$"] : _projectPath.Contains("Client") ? replacementsDictionary["$specifiedsolutionname$"] : _projectPath.Contains("App") ? ReplaceLastOccurrence(_projectPath, ".App", string.Empty).Substring(index + 1) : rootName;
                replacementsDictionary["$RootProject$"] = rootName;
                string targetFrameowrkCode = ProjectConfigurator.targetFramework;
                replacementsDictionary["$targetframeworkversion$"] = targetFrameowrkCode;

                // "4.5" is matched exactly first. The unescaped dots let "4.5.1" or "4.5.2" reach
                // net451, and any other value, such as "4.7.2", falls to net46.
                _targetFramework = targetFrameowrkCode.Equals("3.0") ? TargetFramework.net30 :
                                targetFrameowrkCode.Equals("3.5") ? TargetFramework.net35 :
                                targetFrameowrkCode.Equals("4.0") ? TargetFramework.net40 :
                                targetFrameowrkCode.Equals("4.5") ? TargetFramework.net45 :
                                Regex.IsMatch(targetFrameowrkCode, @"4.5.[\d]") ? TargetFramework.net451 : TargetFramework.net46;

                prjName = replacementsDictionary["$safeprojectname$"];
                var regex = new Regex(prjName);
                // The project name is used as a regex pattern and its matches in the destination
                // path are counted. "C:\Work\Demo\Demo" gives 2, marking a project nested in a
                // folder of the same name.
                var regexMatches = regex.Matches(_projectPath).Count;

                ProductDetails = new ObservableCollection<Product>();
                _productFeatures = new Dictionary<string, List<string>>();
                // The assets note depends on the asset source and, for the installed location, on
                // MVC or ASP.NET Core; any other combination falls back to the CDN note.
                replacementsDictionary["##SyncfusionAssets##"] = TargetProjectConfigurations.AssetsFrom == "Installed Location" && ProjectConfigurator.targetPlatform.ToString() == TargetPlatform.MVC.ToString() ? "Syncfusion assets are added from Syncfusion ASP.NET MVC installed location" : TargetProjectConfigurations.AssetsFrom == "Installed Location" && ProjectConfigurator.targetPlatform.ToString() == TargetPlatform.ASPNETCORE.ToString() ? "Syncfusion assets are added from Syncfusion ASP.NET Core installed location" : TargetProjectConfigurations.AssetsFrom == "NPM" ? "Syncfusion assets are added from <a href=\"https://www.npmjs.com/package/@syncfusion/ej2-js-es5\" target=\"_blank\">syncfusion/ej2-js-es5</a> NPM" : TargetProjectConfigurations.AssetsFrom == "NuGet" ? "Syncfusion assets are added from <a href=\"http://nuget.org/packages/Syncfusion.EJ2.JavaScript\" target=\"_blank\">Syncfusion.EJ2.JavaScript</a> NuGet package." : "Syncfusion assets referred by CDN";
                // The theme is normalised to lower case without spaces; "v5" is replaced only in
                // the bootstrap5 test, so "Bootstrap v5" gives "bootstrap-5". Any unmatched theme,
                // such as "None", falls through to "high-contrast".
                replacementsDictionary["##SelectedThemeUrl##"] = TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrap4") ? "bootstrap-4" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fluent")? "fluent" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Replace("v5","5").Equals("bootstrap5") ? "bootstrap-5" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("material") ? "googles-material" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fabric") ? "microsoft-offices-fabric" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrap") ? "bootstrap" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("tailwindcss") ? "tailwind-css" :
                    "high-contrast";
                // Same mapping as the URL token, giving display names; an unmatched theme shows
                // "High Contrast".
                replacementsDictionary["##SelectedTheme##"] = TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrap4") ? "Bootstrap v4" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fluent") ? "Fluent" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Replace("v5","5").Equals("bootstrap5") ? "Bootstrap v5" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("material") ? "Material" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fabric") ? "Fabric" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrap") ? "Bootstrap" :
                    TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("tailwindcss") ? "Tailwind CSS" :
                    "High Contrast";
                isRazor = (customParams[0].ToString().Contains("Rzr")) ? true : false;
                _mvcVersion = (customParams[0].ToString().Contains("Mvc3")) ? "MVC3" : (customParams[0].ToString().Contains("Mvc4")) ? "MVC4" : "MVC5";

                // Determines whether preview version and also the Installed Path version
                if (_installPath.Contains("10.0"))
                {
                    // When the install path contains "10.0", the destination directory is used as
                    // the solution path; it is trimmed below for a nested project.
                    _solutionPath = replacementsDictionary["$destinationdirectory$"];
                }
                else
                {
                    _solutionPath = replacementsDictionary["$solutiondirectory$"];
                }

                sProject = customParams[0].ToString();
                // Only ASP.NET Core templates receive the $NuGetEntry$ token.
                if (targetPlatform.Equals(TargetPlatform.ASPNETCORE))
                {
                    replacementsDictionary["$NuGetEntry$"] = IWizardImplementationRoot.NuGetEntry;
                }
                // Getting the selected Syncfusion Products
                customMessage = ProjectConfigurator.GetSelectedProducts();
                // A cancelled selection skips all token filling, after which ShouldAddProjectItem
                // throws the cancel exception.
                if (!customMessage.Equals("CloseApp"))
                {
                    // Option list for the combo box in UI   
                    MVCVersions = _projectWizardBase.GetMVCVersion();
                    MVCLanguages = _projectWizardBase.GetMVCLanguage();
                    ViewEngineId = (isRazor) ? (int)MVCProjectViewEngine.Razor : (int)MVCProjectViewEngine.ASPX;

                    // Get Selected features
                    products = customMessage.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                    // Mandatory Product Features
                    sScriptCombine = ProjectConfigurator.GetsScriptCom();
                    sStyleCombine = ProjectConfigurator.GetsStyleCom();
                    // Desktop theme from the configurator; it is defaulted further down when
                    // empty.
                    DeskTheme = ProjectConfigurator.GetDesktopTheme();

                    _projectMVCVersion = ProjectConfigurator.targetMVCVersion;
                    _targetLanguage = ProjectConfigurator.targetLanguage;
                    // MVC3 and MVC4 keep their own ids, and any other version is given the MVC5
                    // id.
                    _mvcVersionID = (_projectMVCVersion == MVCProjectVersions.MVC3) ? (int)MVCProjectVersions.MVC3 :
                                     (_projectMVCVersion == MVCProjectVersions.MVC4) ? (int)MVCProjectVersions.MVC4 :
                                                                                       (int)MVCProjectVersions.MVC5;
                    _languageID = (_targetLanguage == MVCProjectLanguage.CSharp) ? (int)MVCProjectLanguage.CSharp : (int)MVCProjectLanguage.VisualBasic;
                    _assetsFrom = ProjectConfigurator.AssetLocation;
                    // Defaulted to "None" because DesktopMasterReplacement and
                    // AddSyncfusionEntries call ToLower on it.
                    DeskTheme = string.IsNullOrEmpty(DeskTheme) ? "None" : DeskTheme;

                    // A nested project gets the outer package folder token. When the install path
                    // also contains "10.0", the doubled folder is collapsed, so
                    // "C:\Work\Demo\Demo" becomes "C:\Work\Demo".
                    if (regexMatches > 1)
                    {
                        replacementsDictionary = NugetFolderPathReplacement(replacementsDictionary, false);
                        if (_installPath.Contains("10.0"))
                        {
                            _solutionPath = _solutionPath.Replace(@"\" + prjName + @"\" + prjName, @"\" + prjName);
                        }
                    }
                    else
                    {
                        replacementsDictionary = NugetFolderPathReplacement(replacementsDictionary, true);
                    }

                    // Desktop Master Page
                    replacementsDictionary = DesktopMasterReplacement(replacementsDictionary);
                }
            }
            catch (Exception ex)
            {
                _projectWizardBase.ShowMessage("An Exception has been thrown while Configuring the Project Template.");
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementation)), log4netConfigPath, prjName);
            }
        }

        /// <summary>
        /// Returns true for each item while a selection exists and it is not "CloseApp". An empty
        /// or cancelled selection throws WizardCancelledException instead, which stops generation.
        /// </summary>
        public bool ShouldAddProjectItem(string filePath)
        {
            return (customMessage != String.Empty && !customMessage.Equals("CloseApp")) ? true
                                                                        : throw new Microsoft.VisualStudio.TemplateWizard.WizardCancelledException("Wizard Cancelled Exception thrown");
        }

        #region Package Folder path replace when project nested

        /// <summary>
        /// Adds the package folder token: the inner folder for a flat layout or the outer folder
        /// for a nested one. Add throws if the token is already in the dictionary, so it must run
        /// only once per dictionary.
        /// </summary>
        private Dictionary<string, string> NugetFolderPathReplacement(Dictionary<string, string> cDictionary, bool isInnerPath)
        {
            if (isInnerPath)
            {
                cDictionary.Add(_packageFolderCode, _packageInnerFolder);
            }
            else
            {
                cDictionary.Add(_packageFolderCode, _packageOuterFolder);
            }
            return cDictionary;
        }

        #endregion

        /// <summary>
        /// Adds the desktop layout tokens: theme in lower case, combine settings, and one
        /// registration snippet per component. Each component token is filled only when products
        /// contains that exact feature name; otherwise it is an empty string or a single space.
        /// </summary>
        private Dictionary<string, string> DesktopMasterReplacement(Dictionary<string, string> cDictionary)
        {
            cDictionary.Add("$DeskTheme$", DeskTheme.ToLower());
            cDictionary.Add("$sDeskStyleCombine$", sStyleCombine);
            cDictionary.Add("$sDeskScriptCombine$", sScriptCombine);
            // A "Vb" template gets Visual Basic lambda syntax, and every other template gets C#
            // statements.
            if (sProject.Contains("Vb"))
            {
                cDictionary.Add("$DeskGridComponenet$", products.Contains("Grid") ? "styleManager.Register(Function(register) register.Add(ComponentType.Grid))" : " ");
                cDictionary.Add("$DeskChartComponenet$", products.Contains("Chart") ? "styleManager.Register(Function(register) register.Add(ComponentType.Chart))" : " ");
                cDictionary.Add("$DeskScheduleComponenet$", products.Contains("Schedule") ? "styleManager.Register(Function(register) register.Add(ComponentType.Schedule))" : "");
                cDictionary.Add("$DeskToolsComponenet$", products.Contains("Tools") ? "styleManager.Register(Function(register) register.Add(ComponentType.Accordion))" : "");
                cDictionary.Add("$DeskDiagramComponenet$", products.Contains("Diagram") ? _scriptReference.Desktop_VBDiagramScript : "");
                cDictionary.Add("$DeskOlapChartComponenet$", products.Contains("PivotChart") ? _scriptReference.Desktop_VBOlapChartScript : "");
                // Either "OlapGrid" or "PivotGrid" selects the same grid script.
                cDictionary.Add("$DeskOlapGridComponenet$", products.Contains("OlapGrid") || products.Contains("PivotGrid") ? _scriptReference.Desktop_VBOlapGridScript : "");
                cDictionary.Add("$DeskOlapClientComponenet$", products.Contains("PivotClient") ? _scriptReference.Desktop_VBOlapClientScript : "");
                cDictionary.Add("$DeskDashboardViewerComponenet$", products.Contains("DashboardViewer") ? _scriptReference.Desktop_VBDashboardViewerScript : "");
            }
            else
            {
                cDictionary.Add("$DeskGridComponenet$", products.Contains("Grid") ? "component.Add(ComponentType.Grid);" : " ");
                cDictionary.Add("$DeskChartComponenet$", products.Contains("Chart") ? "component.Add(ComponentType.Chart);" : " ");
                cDictionary.Add("$DeskScheduleComponenet$", products.Contains("Schedule") ? "component.Add(ComponentType.Schedule);" : "");
                cDictionary.Add("$DeskToolsComponenet$", products.Contains("Tools") ? "component.Add(ComponentType.Accordion);" : "");
                cDictionary.Add("$DeskDiagramComponenet$", products.Contains("Diagram") ? _scriptReference.Desktop_CSDiagramScript : " ");
                cDictionary.Add("$DeskOlapChartComponenet$", products.Contains("PivotChart") ? _scriptReference.Desktop_CSOlapChartScript : "");
                cDictionary.Add("$DeskOlapGridComponenet$", products.Contains("OlapGrid") || products.Contains("PivotGrid") ? _scriptReference.Desktop_CSOlapGridScript : "");
                cDictionary.Add("$DeskOlapClientComponenet$", products.Contains("PivotClient") ? _scriptReference.Desktop_CSOlapClientScript : "");
                cDictionary.Add("$DeskDashboardViewerComponenet$", products.Contains("DashboardViewer") ? _scriptReference.Desktop_CSDashboardViewerScript : "");
            }
            return cDictionary;
        }

        #endregion

        #endregion
    }
}
