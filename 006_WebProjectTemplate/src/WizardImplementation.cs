/*
 * Converts an existing ASP.NET project or web site open in Visual Studio to use the component
 * suite, and holds helpers that edit its master pages, layout and view files. The constructor
 * either classifies a project as MVC4, MVC5 or MVC6 from its aggregate type GUIDs, or, for a web
 * site, checks the assemblies listed in an XML manifest, asks about missing ones and writes
 * web.config, styles and script folders. ConvertToSyncfusionMVC then drives the project
 * conversion: optional backup, package-version conflict check, package or asset installation,
 * layout, license and reference edits, and a final reload. It reads the _project, _projectItems
 * and _mvcVersions fields, so these must be set first, by the constructor with a non-None platform
 * or, on test automation runs, by its own call to GetMVCVersionProject. Failures are caught inside
 * each step and logged through log4net, configured from Log4net.config beside the executing
 * assembly.
 */
using EnvDTE;
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TemplateWizard;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using VSLangProj;
using WebProjectWizardBase;

using MigrationWindow = BlazorTemplateStudio.MigrationWindow;
using MissedAssembliesDialog = BlazorTemplateStudio.MissedAssembliesDialog;
namespace WebProjectTemplate
{
    /// <summary>
    /// Holds the state of one conversion run: the target project, its root item collection, the
    /// classified MVC version and the target framework. Several fields are static (isMVC4, isRazor,
    /// customMessage, _projectWizardBase), so their values carry over between instances and are
    /// visible to other instances in the same process.
    /// </summary>
    public class WizardImplementation
    {
        /// <summary>
        /// Project Objects 
        /// </summary>
        public ProjectObjects projectObject { get; private set; }
        private string supportedFrameworks = String.Empty;
        private string sXmlPath;
        private string configPath;
        private string sViewConfig;
        private XElement xElement;
        private bool islicenseBuild;
        private string licenseLibraryPath = string.Empty;
        private List<string> assemblies = new List<string>();
        /// <summary>
        /// Static, so a value written by one instance is seen by every other instance.
        /// </summary>
        public static string customMessage;
        private DTE2 _dte;
        private bool isLicensedVersion = true;
        private bool showLicenseWindow;
        /// <summary>
        /// Static switch read by WriteContentinMasterPage to choose between the ASPX and Razor
        /// forms of the script, style and Ajax snippets.
        /// </summary>
        public static bool isRazor = false;
        /// <summary>
        /// Both proceed flags start as true, so a run in which no dialog is shown counts as
        /// accepted.
        /// </summary>
        private bool _isMissingAssembliesProceed = true;
        private bool _isMissingScriptsProceed = true;
        /// <summary>
        /// Number of manifest assemblies still reported as missing after the framework exclusions
        /// in the web-site branch of the constructor; zero means the missing-assembly dialog is
        /// skipped.
        /// </summary>
        private int _count = 0;
        /// <summary>
        /// Copy of the _missingScripts count, taken before the script dialog; together with _count
        /// it lets conversion go ahead when nothing is missing.
        /// </summary>
        private int _countMissingScriptFiles;
        private string _tempXMLData;
        private string slnPath;
        public string frameworkVersion = string.Empty;
        private string assemblyLocation = string.Empty;
        /// <summary>
        /// Target project; ConvertToSyncfusionMVC, IsFileExistInProject and AddEmbeddedFiles read
        /// it, and GetProjectTypeGuids falls back to its Kind, so it must be set before any of them
        /// runs.
        /// </summary>
        public EnvDTE.Project _project;
        private bool isLicenseFilePresent;
        /// <summary>
        /// Root item collection of _project; GetViewPage, MasterPage and AddEmbeddedFiles all start
        /// their searches from it, never from a subfolder.
        /// </summary>
        public ProjectItems _projectItems;
        private ConvertLangauage _language;
        private CommonValidations _commonValidation = new CommonValidations();
        /// <summary>
        /// Its _AssetEntries list is passed unchanged to the layout edit and to the ASP.NET Core
        /// migration in ConvertToSyncfusionMVC.
        /// </summary>
        private IWizardImplementation CallSyncfusionLicense = new IWizardImplementation();
        /// <summary>
        /// Missing script file names; the script dialog in the web-site branch of the constructor
        /// shows this list when it is not empty.
        /// </summary>
        private List<string> _missingScripts = new List<string>();
        /// <summary>
        /// Static; it is reset to false at the start of every classification and set only for the
        /// two MVC4 GUID strings. WriteContentinMasterPage skips both Ajax script inserts when it
        /// is true.
        /// </summary>
        public static bool isMVC4;
        /// <summary>
        /// Set in the MVC5 branch of the constructor and of GetMVCVersionProject; neither of them
        /// resets it to false.
        /// </summary>
        public bool isMVC5 = false;
        /// <summary>
        /// One shared helper for all instances; it performs the actual file, package, reload and
        /// message work for every step here.
        /// </summary>
        private static ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        private List<string> _scriptFiles = new List<string>();
        private List<string> _overallScriptList = new List<string>();
        private Dictionary<string, string> _scriptDetails = new Dictionary<string, string>();
        /// <summary>
        /// Version that drives the conversion: it selects the Packages node in
        /// checkMVCConflictedPackages, decides whether Web.config is used, and is passed as text
        /// ("MVC4", "MVC5" or "MVC6") to the package, reference and web.config helpers.
        /// </summary>
        private MVCProjectVersions _mvcVersions;
        private TargetFramework _targetFrameworkVersion = new TargetFramework();
        private ProjectVSVersion _targetVisualStudio = new ProjectVSVersion();
        private MVCProjectVersions _targetMVCVersion;
        private List<XElement> _unwantedOlapServiceElemnts = new List<XElement>();
        private List<XElement> _xconfigElements = new List<XElement>();
        private List<XElement> _xconfig = new List<XElement>();
        private List<string> deskProductList = new List<string>();
        private List<string> _assemblies = new List<string>();
        private bool _isPureToolsProject = false;
        private bool _isPureUniqProject = false;
        private List<string> _toolsControls = new List<string>();
        private List<string> _uniqControls = new List<string>();
        private ServiceProvider _nugetServices;
        private string EditorWindow = string.Empty;
        private List<string> _assembliesList;
        /// <summary>
        /// Import lines merged into _ViewImports.cshtml by AddEntriesInViewFiles; entries are
        /// stored without the leading '@', which that method adds.
        /// </summary>
        private List<string> _importsList = new List<string>();
        private ObservableCollection<string> ActiveWindowsList;
        /// <summary>
        /// Set by GetViewPage when a layout page is found; it keeps its previous value when a
        /// search finds nothing.
        /// </summary>
        public string LayoutPagePath = string.Empty;
        /// <summary>
        /// Computed once per instance from the folder of the executing assembly and passed to every
        /// logger call so log4net reads that configuration file.
        /// </summary>
        public string log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        /// <summary>
        /// Initializes the wizard for the given project and platform.
        /// </summary>
        /// <param name="project">Project Reference with Project Type as ITemplateWizard</param>
        /// <param name="platformName">Platform Name </param>
        public WizardImplementation(EnvDTE.Project project, TargetPlatform platformName, bool isCallingFromTestAutomation)
        {
            // Any exception in either branch is logged and swallowed, so the object can be left
            // partly initialised, for example with _project unset.
            try
            {
                // On test automation runs nothing is initialised here; ConvertToSyncfusionMVC
                // classifies the project itself in that case.
                if (!isCallingFromTestAutomation)
                {
                    // Enum.Parse maps the platform by name, so a TargetPlatform value with no
                    // same-named PlatFormName member throws and ends in the catch below.
                    PlatFormName ConversionPlatform = (PlatFormName)Enum.Parse(typeof(PlatFormName), platformName.ToString());
                    string dteVersions = "";
                    // Maps a version string to a Visual Studio release by substring match; any
                    // string containing none of "10.0", "11.0" or "12.0" maps to VS2015.
                    _targetVisualStudio = dteVersions.Contains("10.0") ? ProjectVSVersion.VS2010 : dteVersions.Contains("11.0") ? ProjectVSVersion.VS2012 : dteVersions.Contains("12.0") ? ProjectVSVersion.VS2013 : ProjectVSVersion.VS2015;
                    // A real platform takes the project path, which only classifies the project;
                    // None takes the web-site path, which works on
                    // MigrationConfigurations.websiteDte and converts the site right here.
                    if (platformName != TargetPlatform.None)
                    {
                        isMVC4 = false;
                        _project = project;
                        // Saves the project so that GetApplicationFrameworkVersion, which reads
                        // the project by its file path, sees current settings.
                        _project.Save("");
                        _projectItems = _project.ProjectItems;
                        // Returns the semicolon-separated aggregate type GUIDs, or an empty string
                        // when the lookup fails; the checks below compare it as an exact,
                        // case-sensitive string.
                        string projectType = GetProjectTypeGuids(project);
                        frameworkVersion = _projectWizardBase.GetApplicationFrameworkVersion(project.FullName);
                        // The order of the checks matters. "v4.5" is matched exactly before the
                        // v4.5.x pattern. Any other value, including "v4.6", "v4.7.2" or an empty
                        // string, falls through to net46. The '.' in the pattern is
                        // unescaped and matches any character.
                        _targetFrameworkVersion = frameworkVersion.Equals("v3.5") ? TargetFramework.net35 : frameworkVersion.Equals("v4.0") ? TargetFramework.net40 : frameworkVersion.Equals("v4.5") ? TargetFramework.net45 : Regex.IsMatch(frameworkVersion, @"v4.5.[\d]") ? TargetFramework.net451 : TargetFramework.net46;
                        // MVC4 is recognised only by these two exact three-GUID strings, which
                        // differ only in their last GUID; a different order or casing misses both.
                        if (projectType.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}") || projectType.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}"))
                        {
                            isMVC4 = true;
                            _targetMVCVersion = MVCProjectVersions.MVC4;
                        }
                        else if (projectType.Equals("{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}") || projectType.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") || projectType.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"))
                        {
                            // A single language-level GUID alone marks MVC6 (core-style) projects;
                            // these are compared exactly as well.
                            _targetMVCVersion = MVCProjectVersions.MVC6;
                        }
                        else
                        {
                            // Everything else lands here, including the empty string from a failed
                            // lookup, so an unknown project is treated as MVC5.
                            isMVC5 = true;
                            _targetMVCVersion = MVCProjectVersions.MVC5;
                        }
                        // Copies _targetMVCVersion; since only the three values above are ever
                        // assigned, the result equals it.
                        _mvcVersions = _targetMVCVersion == MVCProjectVersions.MVC4 ? MVCProjectVersions.MVC4 : _targetMVCVersion == MVCProjectVersions.MVC5 ? MVCProjectVersions.MVC5 : MVCProjectVersions.MVC6;
                    }
                    else
                    {
                        // Passed to AssemblyExist on every call and never changed here, so it
                        // stays 0.
                        int count = 0;
                        // Manifest with the product assembly list, the UnSupportedAssemblies
                        // exclusions and the assemblies template written into web.config.
                        sXmlPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\" + "ASP.NET MVC" + "\\XmlFiles\\Assembly.XML";
                        XElement rootElement = XElement.Load(sXmlPath);
                        // Physical path of the site's Web.config; if the solution has no such item
                        // the call fails and the catch logs it.
                        string webconfig = MigrationConfigurations.websiteDte.Solution.FindProjectItem("Web.config").get_FileNames(1);
                        string executingAssemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
                        string frameWorkVersion, projectversion = string.Empty;
                        string buildInstallPath = _projectWizardBase.GetBuildInstalledLocation(ConversionPlatform);
                        string ProjectPath = Path.GetDirectoryName(webconfig);
                        string ProjectAssetsLocation = buildInstallPath + "JavaScript\\assets";
                        List<string> missingAssemblies = new List<string>();
                        bool isGACFilesPresent = true;
                        bool isScriptsFilesPresent = true;
                        // Status-bar prefix made from the solution file name without its
                        // extension; each progress message below is appended to it.
                        string tempStatus = "Syncfusion: " + Path.GetFileNameWithoutExtension(MigrationConfigurations.websiteDte.Solution.FullName) + ", ";
                        projectversion = _projectWizardBase.WebSiteFrameWorkVersion(MigrationConfigurations.websiteDte);
                        // Builds the assembly version by inserting a framework code at index 4 of
                        // the product version, for example "ab.c.d" with a 4.5 site becomes
                        // "ab.c450.d". The "4.5.x" pattern is checked before the plain "4.5" test
                        // so that "4.5.2" maps to 451, not 450. Any other framework gives null,
                        // and String.Replace with a null new value deletes the $assemblyversion$
                        // placeholder.
                        frameWorkVersion = projectversion.Contains("3.5") ? executingAssemblyVersion.Insert(4, "350") : projectversion.Contains("4.0") ? executingAssemblyVersion.Insert(4, "400") : Regex.IsMatch(projectversion, @"4.5.[\d]") ? executingAssemblyVersion.Insert(4, "451") : projectversion.Contains("4.5") ? executingAssemblyVersion.Insert(4, "450") : projectversion.Contains("4.6") ? executingAssemblyVersion.Insert(4, "460") : null;
                        Regex reg = new Regex("v[\\d]{1}.[\\d]{1}");
                        Regex reg1 = new Regex("v[\\d]{1}.[\\d]{1}.[\\d]{1}");
                        // Extracts the major.minor framework without its "v", for example "v4.6.1"
                        // matches "v4.6" and gives "4.6"; this value is compared exactly with the
                        // Frameworks attributes of the exclusion list.
                        string packageVersion = !string.IsNullOrEmpty(reg.Match(projectversion).Value) ? reg.Match(projectversion).Value.Remove(0, 1) : reg1.Match(projectversion).Value.Remove(0, 1);
                        // The first UnSupportedAssemblies element; First throws when the manifest
                        // has none.
                        XElement assemblyName = rootElement.Descendants("UnSupportedAssemblies").First();
                        XmlDocument obj = new XmlDocument();
                        string document = rootElement.ToString();
                        // The placeholder is replaced in the serialized text, then the text is
                        // reloaded as an XmlDocument so that XPath can query it.
                        document = document.Replace("$assemblyversion$", frameWorkVersion);
                        obj.LoadXml(document);
                        // Visits each assembly attribute of an add element under
                        // Products/Product/assemblies; its value has the form "Name, Version=x,
                        // ...".
                        foreach (XmlNode asse in obj.DocumentElement.SelectNodes("//Products//Product//assemblies//add//@assembly"))
                        {
                            // For "Foo, Version=1.0, Culture=neutral" the name is "Foo" and the
                            // version is "1.0"; a value without a comma makes index 1 throw.
                            string assemblyNames = asse.Value.Split(new char[] { ',' })[0];
                            string assemblyVersion = asse.Value.Split(new char[] { ',' })[1].Split(new char[] { '=' })[1];
                            // The full attribute string, with the version already substituted, is
                            // passed so the existence check can match the exact version.
                            if (!_commonValidation.AssemblyExist(assemblyNames, string.Empty, count, asse.Value))
                            {
                                // The list holds each missing name only once, even when several
                                // products list the same assembly.
                                if (!missingAssemblies.Contains(assemblyNames))
                                    missingAssemblies.Add(assemblyNames);
                                foreach (var productAsssemblyname in assemblyName.Descendants(XName.Get("AssemblyName")))
                                {
                                    string name = productAsssemblyname.Attribute(XName.Get("Name")).Value;
                                    string frameworks = productAsssemblyname.Attribute(XName.Get("Frameworks")).Value;
                                    // Drops the current assembly from the missing list when an
                                    // exclusion entry names an assembly that is already missing
                                    // and its Frameworks equals packageVersion exactly; break
                                    // stops after the first such entry.
                                    if (missingAssemblies.Contains(name) && frameworks.Equals(packageVersion) && missingAssemblies.Contains(assemblyNames))
                                    {
                                        missingAssemblies.Remove(assemblyNames);
                                        break;
                                    }
                                }
                            }
                        }
                        // The dialog is shown only when something is still missing; its IsProceed
                        // answer replaces the default true.
                        _count = missingAssemblies.Count;
                        if (_count != 0)
                        {
                            MissedAssembliesDialog dialog = new MissedAssembliesDialog("GAC", missingAssemblies, 1);
                            isGACFilesPresent = dialog.IsProceed;
                        }
                        XElement productEntry1 = rootElement.Elements("Product").Where(el => (string)el.Attribute("name") == "Common").First();
                        _countMissingScriptFiles = _missingScripts.Count;
                        if (_missingScripts.Count != 0)
                        {
                            var dialog = new MissedAssembliesDialog("Project", _missingScripts, 4);
                            isScriptsFilesPresent = dialog.IsProceed;
                        }
                        // Conversion goes ahead only if every dialog that was shown was accepted;
                        // with nothing missing both flags keep their default true.
                        if ((isGACFilesPresent && isScriptsFilesPresent) || (_count == 0 && _countMissingScriptFiles == 0))
                        {
                            MigrationConfigurations.websiteDte.StatusBar.Text = tempStatus + "Adding assemblies to web.config...";
                            XElement weConfig = XElement.Load(webconfig);
                            // Missing system.web or compilation elements make this chain throw,
                            // which the outer catch logs; only a missing assemblies element is
                            // created on the fly.
                            XElement weConfigAssemblies = weConfig.Element("system.web").Element("compilation").Element("assemblies");
                            if (weConfigAssemblies == null)
                            {
                                weConfig.Element("system.web").Element("compilation").Add(new XElement("assemblies"));
                                weConfigAssemblies = weConfig.Element("system.web").Element("compilation").Element("assemblies");
                            }
                            // Takes the assemblies template of the first Product element in the
                            // manifest, which the next loop prunes before merging.
                            XElement assemblies = rootElement.Element("Product").Element("assemblies");
                            // For each exclusion entry, walks a snapshot of the template's add
                            // elements (ToList), so removing an element does not break the
                            // iteration.
                            foreach (var aseemblyname in assemblyName.Descendants(XName.Get("AssemblyName")))
                            {
                                if (assemblies != null)
                                {
                                    foreach (var xNode in assemblies.Descendants("add").ToList())
                                    {
                                        string s = xNode.ToString();
                                        string aseemblyframework = aseemblyname.Attribute(XName.Get("Frameworks")).Value;
                                        string aseemblyname1 = xNode.Attribute(XName.Get("assembly")).Value.Split(new char[] { ',' })[0];
                                        // An element is removed when its text contains an excluded
                                        // name whose Frameworks contains packageVersion, or when
                                        // its assembly name is in the missing list, so web.config
                                        // never references an assembly that was reported missing.
                                        if ((s.Contains(aseemblyname.Attribute(XName.Get("Name")).Value) && aseemblyframework.Contains(packageVersion)) || missingAssemblies.Contains(aseemblyname1))
                                        {
                                            xNode.Remove();
                                        }
                                    }
                                }
                            }
                            // The template still holds the raw placeholder, so the version is
                            // substituted again on its text before parsing.
                            String assemblyReplace = assemblies.ToString().Replace("$assemblyversion$", frameWorkVersion);
                            if (islicenseBuild)
                            {
                                // Inserts one extra add element right after the opening assemblies
                                // tag, ahead of the template entries.
                                assemblyReplace = assemblyReplace.Replace("<assemblies>", "<assemblies>" +
                                     " \n   <add assembly=\"" + licenseLibraryPath + "\"/>");
                            }
                            assemblies = XElement.Parse(assemblyReplace);
                            // Merges the pruned template into the web.config assemblies element,
                            // passing "assembly" as the attribute name; the file is saved right
                            // after.
                            _projectWizardBase.AddHandlers(weConfigAssemblies, assemblies, "assembly");
                            weConfig.Save(webconfig);
                            MigrationConfigurations.websiteDte.StatusBar.Text = tempStatus + "Adding Syncfusion styles to the project ...";
                            // VS2010 projects keep styles under Styles, later releases under
                            // Content.
                            string targetPath = _targetVisualStudio == ProjectVSVersion.VS2010 ? "\\Styles" : "\\Content";
                            if (System.IO.Directory.Exists(String.Concat(ProjectPath, targetPath, "\\ej\\web")))
                            {
                                // When the web theme folder already exists, the whole ej folder is
                                // deleted before the fresh theme copy, so stale theme files do not
                                // remain.
                                System.IO.Directory.Delete(ProjectPath + targetPath + "\\ej", true);
                            }
                            _projectWizardBase.ThemesProcessCopy((ProjectAssetsLocation + "\\css\\web"), (ProjectPath + targetPath + "\\ej\\web"), false);
                            // Old culture scripts are removed; the i18n and l10n folders are
                            // copied back only when MainWindowViewModel.Globalvalue is set.
                            if (System.IO.Directory.Exists(String.Concat(ProjectPath, "\\Scripts\\ej\\cultures")))
                            {
                                System.IO.Directory.Delete(ProjectPath + "\\Scripts\\ej\\cultures", true);
                            }
                            if (MainWindowViewModel.Globalvalue)
                            {
                                _projectWizardBase.ProcessCopy((buildInstallPath + "JavaScript\\assets\\scripts\\i18n"), ProjectPath + "\\Scripts\\ej\\i18n", false);
                                _projectWizardBase.ProcessCopy((buildInstallPath + "JavaScript\\assets\\scripts\\l10n"), ProjectPath + "\\Scripts\\ej\\l10n", false);
                            }
                            MigrationConfigurations.websiteDte.StatusBar.Text = tempStatus + "Project has been converted successfully.";
                            string content = System.IO.File.ReadAllText(webconfig);
                            // Case-insensitive check of the saved web.config for a licensing
                            // assembly reference.
                            if (content.ToLower().Contains("syncfusion.licensing"))
                            {
                                String licenseFilePath = buildInstallPath + "Utilities\\Sample Creator\\Web\\Projects\\ASPNET\\" + "SyncfusionLicense.txt";
                                if (System.IO.File.Exists(licenseFilePath))
                                {
                                    string license = System.IO.File.ReadAllText(licenseFilePath);
                                }
                                if (!string.IsNullOrEmpty(webconfig))
                                {
                                    if (webconfig.Contains("Web.config"))
                                    {
                                        webconfig.Replace("Web.config", "Global.asax");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached when a missing-assembly or missing-script dialog was
                            // declined; the site is left unchanged except for this status text.
                            MigrationConfigurations.websiteDte.StatusBar.Text = tempStatus + "Project Conversion failed.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // All constructor failures end here and are logged under the current solution and
                // project name.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
            }
        }
        /// <summary>
        /// To Get the project type GUIDS from the project
        /// </summary>
        /// <param name="proj">Get the project name</param>
        /// <returns>Returns the guid of the corresponding project</returns>
        public string GetProjectTypeGuids(Project proj)
        {
            // Returned unchanged as an empty string when the solution service or the project
            // lookup fails.
            string projectTypeGuids = "";
            IVsHierarchy hierarchy = null;
            try
            {
                // Asks the DTE for IVsSolution by its interface GUID; a null result makes the next
                // line throw, which the outer catch logs.
                var sln = GetService(proj.DTE, typeof(IVsSolution)) as IVsSolution;
                // Zero is S_OK; any other result leaves the GUID string empty.
                if (sln.GetProjectOfUniqueName(proj.FullName, out hierarchy) == 0)
                {
                    try
                    {
                        (hierarchy as IVsAggregatableProject).GetAggregateProjectTypeGuids(out projectTypeGuids);
                    }
                    catch
                    {
                        // Fallback for hierarchies without aggregate support; it reads the
                        // _project field, not proj, which the constructor and GetMVCVersionProject
                        // set to the same project just before the call.
                        projectTypeGuids = _project.Kind;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
            }

            return projectTypeGuids;
        }

        /// <summary>
        /// Looks the service up by the GUID of the given type, which for COM interop interfaces is
        /// their IID.
        /// </summary>
        public object GetService(object serviceProvider, Type type)
        {
            return GetService(serviceProvider, type.GUID);
        }

        /// <summary>
        /// Resolves a service through the OLE IServiceProvider interface; failures are logged and
        /// null is returned.
        /// </summary>
        public object GetService(object serviceProviderObject, Guid guid)
        {
            object service = null;
            Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider = null;
            IntPtr servicePtr;
            int hr = 0;
            Guid serviceGuid = guid;
            // The same GUID serves as service id and interface id, so the provider is asked for
            // the interface whose IID equals the service id.
            Guid riid = serviceGuid;
            serviceProvider = (Microsoft.VisualStudio.OLE.Interop.IServiceProvider)serviceProviderObject;
            try
            {
                // The cast above throws InvalidCastException outside this try when the object does
                // not implement the OLE service provider.
                hr = serviceProvider.QueryService(ref serviceGuid, ref riid, out servicePtr);
                if (hr != 0)
                {
                    // Throws for failure HRESULTs, which are then logged; a non-zero success code
                    // does not throw and leaves service null.
                    Marshal.ThrowExceptionForHR(hr);
                }
                else if (!servicePtr.Equals(IntPtr.Zero))
                {
                    // The runtime wrapper holds its own reference to the COM object, so the raw
                    // pointer from QueryService is released at once.
                    service = Marshal.GetObjectForIUnknown(servicePtr);
                    Marshal.Release(servicePtr);
                }

            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
            }
            return service;
        }

        /// <summary>
        /// Returns the product package ids whose installed version in packages.config does not
        /// contain currentversion; an empty list means no conflict.
        /// </summary>
        public List<string> checkMVCConflictedPackages(string projectPath, string currentversion)
        {
            List<string> missingControls = new List<string>();
            string xmlfilepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles\\Assembly.XML";
            string AssetsFrom = ProjectConfigurator.AssetLocation;
            List<XElement> productsNodes = XDocument.Load(xmlfilepath).Elements("Products").ToList();
            // Keeps only the Packages nodes whose MVCVersion equals the current version name, for
            // example "MVC5"; a Packages node without that attribute throws here.
            List<XElement> packageversionNodes = productsNodes.Elements("Product").ToList().Elements("Packages").Cast<XElement>().ToList()
                .Where(packages => packages.Attribute("MVCVersion").Value.Equals(_mvcVersions.ToString())).ToList();
            List<string> installedProducts = new List<string>();
            foreach (var package in packageversionNodes.Descendants(XName.Get("package")))
            {
                installedProducts.Add(package.Attribute("id").Value);
            }

            // When assets come from NuGet, the script package ids are checked as well.
            if (AssetsFrom.ToLower() == "nuget")
            {
                foreach (var package in productsNodes.Elements("Product").ToList().Elements("JSNuget").ToList().Descendants(XName.Get("package")))
                {
                    installedProducts.Add(package.Attribute("id").Value);
                }
            }
            // Searches the whole project tree; the check below runs only when exactly one
            // packages.config is found.
            string[] packagesFile = Directory.GetFiles(projectPath, "*packages.config", SearchOption.AllDirectories);
            string packagesConfigContent = packagesFile.Length > 0 ? System.IO.File.ReadAllText(packagesFile[0]) : string.Empty;
            if (packagesFile.Length == 1 && installedProducts.Count > 0)
            {
                // Greedy match within one line, from "Syncfusion" up to the last version="..." on
                // that line, so each packages.config entry written on its own line yields one
                // match.
                MatchCollection mvcPackageCollections = Regex.Matches(packagesConfigContent, @"Syncfusion.*version\s*=\s*""(.*?)""");
                if (mvcPackageCollections.Count > 0)
                {
                    foreach (string productName in installedProducts)
                    {
                        foreach (var mvcPackage in mvcPackageCollections)
                        {
                            // Both tests use substring containment. With productName "Foo.Mvc5",
                            // an entry line id="Foo.Mvc5" version="1.2.3" and currentversion
                            // "1.2.4", the id is found and the version is not, so "Foo.Mvc5" is
                            // added. A product can be added once per matching line.
                            if (mvcPackage.ToString().Contains(productName) && !Regex.Match(mvcPackage.ToString(), @"[Vv]ersion\s*=\s*""(.*?)""").Value.Contains(currentversion))
                            {
                                missingControls.Add(productName);
                            }
                        }
                    }
                }
            }
            return missingControls;
        }

        /// <summary>
        /// With isremove false, returns the version of the core package reference or an empty
        /// string; with true, deletes that reference from the project file and returns an empty
        /// string.
        /// </summary>
        public string CheckCoreNuGetConflictPackages(string coreProjectPath, bool isremove)
        {
            string packageversion = string.Empty;
            string fileContent = File.ReadAllText(coreProjectPath);
            // Matches only the self-closing form with Include before Version; other layouts count
            // as not present.
            var packInformation = Regex.Match(fileContent, @"<\s*PackageReference\s*Include\s*=\s*""Syncfusion.EJ2.AspNet.Core""\s*Version\s*=\s*""(.*?)""\s*\/>");
            if (!isremove)
            {
                if (packInformation.Success)
                {
                    packageversion = packInformation.Groups[1].ToString();
                }
            }
            else
            {
                // Replace throws for an empty pattern, so this branch needs a successful match;
                // ConvertToSyncfusionMVC calls it only after a non-empty version was found.
                fileContent = fileContent.Replace(packInformation.Value, string.Empty);
                File.WriteAllText(coreProjectPath, fileContent);
            }
            return packageversion;
        }

        /// <summary>
        /// Adds a TypeScriptLib setting of "dom,es2015" when the project file has none; the file is
        /// rewritten even when nothing changed.
        /// </summary>
        public void AddTypescriptVersionInProject(string mvcProjectPath)
        {
            string fileContent = File.ReadAllText(mvcProjectPath);
            var packInformation = Regex.Match(fileContent, "<TypeScriptLib>(.*?)<\\/TypeScriptLib>");
            if (!packInformation.Success)
            {
                MatchCollection match = Regex.Matches(fileContent, "</AssemblyName>");
                if (match.Count != 0)

                {
                    // String.Replace inserts the element after every "</AssemblyName>" occurrence,
                    // not only the first.
                    fileContent = fileContent.Replace(match[0].Value, match[0].Value + "<TypeScriptLib>dom,es2015</TypeScriptLib>");
                }
            }
            File.WriteAllText(mvcProjectPath, fileContent);
        }
        /// <summary>
        /// Runs the same classification as the constructor's project branch, updating the same
        /// fields, and returns the result; ConvertToSyncfusionMVC uses it on test automation runs.
        /// </summary>
        public MVCProjectVersions GetMVCVersionProject(EnvDTE.Project project)
        {
            isMVC4 = false;
            _project = project;
            _project.Save("");
            _projectItems = _project.ProjectItems;
            string projectType = GetProjectTypeGuids(project);
            frameworkVersion = _projectWizardBase.GetApplicationFrameworkVersion(project.FullName);
            _targetFrameworkVersion = frameworkVersion.Equals("v3.5") ? TargetFramework.net35 : frameworkVersion.Equals("v4.0") ? TargetFramework.net40 : frameworkVersion.Equals("v4.5") ? TargetFramework.net45 : Regex.IsMatch(frameworkVersion, @"v4.5.[\d]") ? TargetFramework.net451 : TargetFramework.net46;
            if (projectType.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}") || projectType.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}"))
            {
                isMVC4 = true;
                _targetMVCVersion = MVCProjectVersions.MVC4;
            }
            else if (projectType.Equals("{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}") || projectType.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") || projectType.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"))
            {
                _targetMVCVersion = MVCProjectVersions.MVC6;
            }
            else
            {
                isMVC5 = true;
                _targetMVCVersion = MVCProjectVersions.MVC5;
            }
            _mvcVersions = _targetMVCVersion == MVCProjectVersions.MVC4 ? MVCProjectVersions.MVC4 : _targetMVCVersion == MVCProjectVersions.MVC5 ? MVCProjectVersions.MVC5 : MVCProjectVersions.MVC6;
            return _mvcVersions;
        }
        /// <summary>
        /// Returns the text of the last TargetFrameworkVersion element in the MSBuild 2003
        /// namespace; files without that namespace or element give an empty string.
        /// </summary>
        public string GetFrameworkversion(string projectFilePath)
        {
            string sWebSiteFramework = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument(); //* create an xml document object.
                xmlDoc.Load(projectFilePath); //* load the Xml document from the specified file.
                XElement doc = XElement.Load(projectFilePath);
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager(xmlDoc.NameTable);
                namespaceManager.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");
                // The namespace prefix is required for XPath to find elements in the default
                // MSBuild namespace.
                XmlNodeList nodeList = xmlDoc.SelectNodes("//x:TargetFrameworkVersion", namespaceManager);
                foreach (XmlNode node in nodeList)
                {
                    sWebSiteFramework = node.InnerText.ToString();
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
            }
            return sWebSiteFramework;
        }


        /// <summary>
        /// Converts _project to the chosen platform; the steps run in order and each one edits
        /// files on disk that later steps and reloads read. Any exception stops the rest and is
        /// logged with a message, or printed to the console on test automation runs.
        /// </summary>
        public void ConvertToSyncfusionMVC(TargetPlatform targetPlatform, MessageBoxButtonType resourceRemove, string cmbversionselectedItem, string selectedProjectType, string subPlatform, ASPNETCoreVersion coreVersion, bool isConversion, bool isCallingFromTestAutomation)
        {
            try
            {
                // Suffix counter for the backup folder name; it starts at 1.
                int count = 1;
                string AssetsFrom = TargetProjectConfigurations.AssetsFrom;
                // Turns the theme name into a style file name, for example "Dark-Theme v4" becomes
                // "dark v4", then "darkv4", then "dark4", giving "dark4.css".
                string theme = TargetProjectConfigurations.SelectedTheme.ToLower().Replace("-theme", "").Replace(" ", "").Replace("v5", "5").Replace("v4", "4") + ".css";
                PlatFormName ConversionPlatform = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform.ToString());
                string dteVersions = ProjectConfig.dte.Version;
                // Maps the running Visual Studio version by substring; a version matching none of
                // the listed ones is treated as VS2015.
                _targetVisualStudio = dteVersions.Contains("10.0") ? ProjectVSVersion.VS2010 : dteVersions.Contains("11.0") ? ProjectVSVersion.VS2012 : dteVersions.Contains("12.0") ? ProjectVSVersion.VS2013 : dteVersions.Contains("16.0") ? ProjectVSVersion.VS2019 : dteVersions.Contains("17.0") ? ProjectVSVersion.VS2022 : ProjectVSVersion.VS2015;
                // Throws for projects whose automation object is not a VSLangProj project; the
                // catch below handles it.
                VSProject vsproject = (VSProject)_project.Object;
                List<string> missingScriptFiles = new List<string>();
                string projectPath = Path.GetDirectoryName(_project.FullName);
                _assembliesList = new List<string>();
                slnPath = MigrationConfigurations.platformName == PlatFormName.WEBSITE ? MigrationConfigurations.websiteDte.Solution.FullName : _mvcVersions == MVCProjectVersions.MVC6 ? _project.DTE.Solution.FullName : string.Empty;
                Regex regexp = new Regex("Syncfusion(.*?)Culture");
                MatchCollection ejculturefilestocke = regexp.Matches(System.IO.File.ReadAllText(_project.FullName));
                List<string> conflictControls = new List<string>();
                bool isPackagesInstallProceed = false;
                string tempStatus = "Syncfusion: " + _project.Name + ", ";
                // Any platform other than ASP.NET Core is converted as MVC.
                ProjectConfigurator.targetPlatform = targetPlatform.ToString().ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower() ? TargetPlatform.ASPNETCORE : TargetPlatform.MVC;
                if (isCallingFromTestAutomation)
                {
                    // The constructor skipped classification on these runs, so the MVC version is
                    // derived here from _project.
                    _mvcVersions = GetMVCVersionProject(_project);
                }

                // MVC6 projects have no Web.config here, so configPath stays empty and later
                // web.config edits get an empty path.
                configPath = _mvcVersions != MVCProjectVersions.MVC6 ? _projectItems.Item("Web.config").Properties.Item("FullPath").Value.ToString() : string.Empty;
                string globalasaxpath = string.Empty;
                string buildInstallPath = _projectWizardBase.GetBuildInstalledLocation(ConversionPlatform);
                if (!isCallingFromTestAutomation)
                {
                    MigrationWindow migrationWindowInstance = new MigrationWindow();
                }
                // An explicitly selected NuGet version wins over the file version of the executing
                // assembly; for beta builds "-beta" is appended, and it is stripped again before
                // packages are installed.
                string executingAssemblyVersion = TargetProjectConfigurations.SelectedNuGetVersion != string.Empty ? TargetProjectConfigurations.SelectedNuGetVersion : (FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
                _nugetServices = new ServiceProvider(ProjectConfig.dte as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
                string projectFilePath = _project.FullName;
                string skiaVersion = string.Empty;
                if (_projectWizardBase.isBetaBuild(executingAssemblyVersion))
                {
                    executingAssemblyVersion += "-beta";
                }

                if (TargetProjectConfigurations.IsBackup)
                {
                    string sourcePath, destinationPath;
                    string dirName = string.Empty;
                    // For projects, projectPath is the folder of _project.FullName, so cutting
                    // FullName at its last backslash yields the same folder; for web sites the
                    // folder of Web.config is backed up.
                    sourcePath = MigrationConfigurations.platformName != PlatFormName.WEBSITE ? projectPath.Substring(0, _project.FullName.LastIndexOf('\\')) : Path.GetDirectoryName(configPath);
                    destinationPath = dirName = Path.Combine(TargetProjectConfigurations.BackupDestinationLocation, _project.Name + "Backup");
                    // Picks a free folder name: if "NameBackup" and "NameBackup1" both exist, the
                    // loop tries "NameBackup1", then "NameBackup2", and stops there with count at
                    // 3.
                    while (System.IO.Directory.Exists(dirName))
                    {
                        dirName = destinationPath + count.ToString();
                        count++;
                    }
                    destinationPath = dirName;
                    _project.DTE.StatusBar.Text = tempStatus + "Project back up to " + destinationPath + "...";
                    MigrationWindow.DirectoryCopy(sourcePath, destinationPath, true);
                }
                if (targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    conflictControls.Clear();
                    // Reads the currently referenced core package version; a non-empty value that
                    // differs from the target version, including a "-beta" suffix at this point,
                    // counts as a conflict.
                    skiaVersion = CheckCoreNuGetConflictPackages(projectFilePath, false);
                    if (!string.IsNullOrEmpty(skiaVersion) && !skiaVersion.Equals(executingAssemblyVersion))
                    {
                        conflictControls.Add("Syncfusion.EJ2.AspNet.Core");
                    }

                }
                else
                {
                    // For MVC the conflicts come from packages.config entries whose version does
                    // not contain the target version.
                    conflictControls = checkMVCConflictedPackages(projectPath, executingAssemblyVersion);
                }
                if (conflictControls.Count > 0)
                {
                    // Lists the conflicting packages and asks whether to continue.
                    MissedAssembliesDialog dialog = new MissedAssembliesDialog(string.Empty, conflictControls, 4);
                    isPackagesInstallProceed = dialog.IsProceed;
                    // Declining keeps the packages at their version, so the conversion stops
                    // before the assets, layout, references and config move to the new one.
                    if (!isPackagesInstallProceed)
                    {
                        return;
                    }
                }
                // The package step runs when there are no conflicts or the user agreed.
                if ((isPackagesInstallProceed && conflictControls.Count > 0) || conflictControls.Count == 0)
                {
                    // Strips "-beta" so package installs and later steps use the plain version
                    // number.
                    executingAssemblyVersion = executingAssemblyVersion.Replace("-beta", string.Empty);
                    PlatFormName platform = (targetPlatform == TargetPlatform.ASPNETCORE) ? (PlatFormName.ASPNETCORE) : (PlatFormName.MVC);
                    // Static flag set before GetProjectData so the shared helpers know they run
                    // inside a conversion.
                    ProjectConfig.isFromConversion = true;
                    _projectWizardBase.GetProjectData(_project, platform);
                    if (targetPlatform == TargetPlatform.ASPNETCORE)
                    {
                        if (!string.IsNullOrEmpty(skiaVersion))
                        {
                            // Removes the old core package reference and reloads the project so
                            // the new version can be added without a duplicate reference.
                            CheckCoreNuGetConflictPackages(projectFilePath, true);
                            _projectWizardBase.ReloadProject(TargetProjectConfigurations.Project, ProjectConfig.dte, ConversionPlatform, isCallingFromTestAutomation);
                        }
                    }
                    else if (!isCallingFromTestAutomation)
                    {
                        // Interactive MVC runs install the packages through the NuGet services of
                        // the IDE; test runs take the branch below, which passes a fixed version
                        // string as well.
                        _projectWizardBase.SyncfusionNugetPackagesInstllation(TargetProjectConfigurations.Project, AssetsFrom, _mvcVersions.ToString(), executingAssemblyVersion.Replace("-beta", string.Empty), _nugetServices, ProjectConfig.dte, missingScriptFiles, platform);
                    }
                    else
                    {
                        _projectWizardBase.ConversionTestingAutomationNuGetInstall(ConversionPlatform, _project, "17.4.0.39", executingAssemblyVersion, AssetsFrom, projectPath, Path.GetFileName(_project.DTE.Solution.FullName).Replace(".sln", string.Empty), _mvcVersions.ToString(), ProjectConfig.dte);
                    }
                }
                // Installed-location assets copy theme files from the local install of the
                // matching version; npm installs packages instead; other sources add no asset
                // files in this step.
                if (AssetsFrom.ToLower() == "installed location")
                {
                    string JSAssetsLocation = _projectWizardBase.GetTargetBuildInstalledLocation(executingAssemblyVersion, TargetPlatform.JavaScript.ToString());
                    _projectWizardBase.AddThemesFiles(TargetProjectConfigurations.Project, projectPath, JSAssetsLocation, executingAssemblyVersion, ProjectConfigurator.targetPlatform.ToString(), ProjectConfigurator.subPlatform, isCallingFromTestAutomation);
                }
                else if (AssetsFrom.ToLower() == "npm")
                {
                    _projectWizardBase.InstallSyncfusionNPM(TargetProjectConfigurations.Project, projectPath, ProjectConfig.dte, executingAssemblyVersion, ProjectConfigurator.selectedProjectType, isCallingFromTestAutomation, ProjectConfigurator.coreVersion);

                }

                // Points the layout page at the chosen assets source, theme and version.
                _projectWizardBase.EditCSLayoutfile(projectPath, AssetsFrom, theme, executingAssemblyVersion, ProjectConfigurator.selectedProjectType, ProjectConfigurator.targetPlatform.ToString(), MigrationWindow.isConversion, CallSyncfusionLicense._AssetEntries);
                if (targetPlatform == TargetPlatform.MVC)
                {
                    // MVC projects get the namespace entries and the TypeScript library setting,
                    // then a reload so the IDE picks up the changed project file.
                    _projectWizardBase.AddNameSpace(projectPath);
                    AddTypescriptVersionInProject(projectFilePath);
                    _projectWizardBase.ReloadProject(TargetProjectConfigurations.Project, ProjectConfig.dte, ConversionPlatform, isCallingFromTestAutomation);
                }
                else
                {
                    _projectWizardBase.addHelperandScriptsEntries(projectPath);
                }
                string licenseValue = string.Empty;
                string licenseFilePath = string.Empty;
                if (targetPlatform == TargetPlatform.MVC)
                {
                    // The license snippet is read from the install folder of the platform; MVC
                    // registers it in Global.asax.cs, ASP.NET Core in Startup.cs.
                    licenseFilePath = buildInstallPath + "Utilities\\Sample Creator\\Web\\Projects\\ASPNETMVC\\" + "SyncfusionLicense.txt";
                    globalasaxpath = projectPath + "\\Global.asax.cs";
                }
                else
                {
                    licenseFilePath = buildInstallPath + "Utilities\\Sample Creator\\Web\\Projects\\ASPNETCORE\\" + "SyncfusionLicense.txt";
                    globalasaxpath = projectPath + "\\Startup.cs";
                }
                if (System.IO.File.Exists(licenseFilePath))
                {
                    licenseValue = System.IO.File.ReadAllText(licenseFilePath);
                }
                // The entry is added only when the license file exists and is not empty.
                if (!string.IsNullOrEmpty(licenseValue))
                {
                    _projectWizardBase.addGlobalAsaxEntries(globalasaxpath, licenseValue, targetPlatform.ToString());
                }
                if (targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    // Loads the core configuration into a static field of MainWindowViewModel;
                    // MigrateASPNETCoreProject receives it as text.
                    MainWindowViewModel._tempXMLData = XDocument.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles\\ASPNETCoreConfiguration.xml").ToString();
                    // Adds "Common" to a static list without checking it, so repeated runs in one
                    // session add it again.
                    MainWindowViewModel.selectedControls.Add("Common");
                    if (!isCallingFromTestAutomation)
                    {
                        MigrationWindow migrationWindow = new MigrationWindow();
                        // The migration model fills the window's version and theme lists for this
                        // project's ASP.NET Core conversion.
                        MigrationConfigurations.platformName = PlatFormName.ASPNETCORE;
                        MigrationConfigurations.Project = _project;
                        MigrationWindow.isConversion = true;
                        migrationWindow.DataContext = new MigrationModel();
                        // Reads the theme selected in the window's "themes" box; with no selection
                        // an empty name is passed on.
                        Theme theme1 = ((System.Windows.Controls.ComboBox)migrationWindow.FindName("themes")).SelectedValue as Theme;
                        string selectedtheme = theme1 != null ? theme1.Name : string.Empty;
                        // The version computed above wins; the window's "Versions" box is
                        // consulted only when that version is empty.
                        var selectedVersion = !string.IsNullOrEmpty(executingAssemblyVersion) ? executingAssemblyVersion : ((System.Windows.Controls.ComboBox)migrationWindow.FindName("Versions")).SelectedItem != null ? ((System.Windows.Controls.ComboBox)migrationWindow.FindName("Versions")).SelectedItem.ToString() : executingAssemblyVersion;
                        _projectWizardBase.MigrateASPNETCoreProject(_project, MainWindowViewModel._tempXMLData, targetPlatform.ToString(), TargetProjectConfigurations.AssetsFrom, selectedVersion, MainWindowViewModel.selectedControls, ProjectConfigurator.coreVersion, ProjectConfigurator.selectedProjectType, resourceRemove, ProjectConfigurator.subPlatform, CallSyncfusionLicense._AssetEntries, MigrationWindow.isConversion, tempStatus, isCallingFromTestAutomation, MigrationWindow.isConversion, selectedtheme);
                    }
                    else
                    {
                        // Test automation passes the caller's version, core version, project type
                        // and sub-platform instead of the global configuration values and the
                        // window.
                        _projectWizardBase.MigrateASPNETCoreProject(_project, MainWindowViewModel._tempXMLData, targetPlatform.ToString(), TargetProjectConfigurations.AssetsFrom, cmbversionselectedItem, MainWindowViewModel.selectedControls, coreVersion, selectedProjectType, resourceRemove, subPlatform, CallSyncfusionLicense._AssetEntries, isConversion, tempStatus, isCallingFromTestAutomation, MigrationWindow.isConversion, string.Empty);
                    }
                }
                if (!isCallingFromTestAutomation)
                {
                    // Interactive runs finish by updating references and web.config, reloading,
                    // and showing the success message; test runs skip these steps.
                    _projectWizardBase.UpdateReferences(_project.FullName, _project, ConversionPlatform, _mvcVersions.ToString());
                    _projectWizardBase.EditWebConfigFile(configPath, vsproject, ConversionPlatform, executingAssemblyVersion, _mvcVersions.ToString());
                    _projectWizardBase.ReloadProject(_project, ProjectConfig.dte, ConversionPlatform, false);
                    _project.DTE.StatusBar.Text = tempStatus + "Project has been converted successfully.";
                    string framework = targetPlatform == TargetPlatform.ASPNETCORE ? "ASP.NET Core" : "ASP.NET MVC";
                    _projectWizardBase.ShowSuccessMessage("The application has been converted to a Syncfusion " + framework + " application successfully.", "Syncfusion " + framework + " Conversion");
                }

            }
            catch (Exception e)
            {
                // Interactive runs log and show a message; test runs only print the exception.
                if (!isCallingFromTestAutomation)
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
                    _projectWizardBase.ShowMessage("An Exception has been occurred while Converting to Syncfusion Project");
                }
                else
                {
                    Console.WriteLine(e.ToString());
                }
            }
        }
        /// <summary>
        /// Returns the full path of the first item under Views/Shared whose name contains
        /// "_layout", case-insensitively, by reading folder names at each level. When none is
        /// found, or the search throws and is logged, the earlier value of LayoutPagePath is
        /// returned.
        /// </summary>
        internal string GetViewPage(TargetPlatform targetPlatform)
        {
            try
            {
                foreach (ProjectItem i in _projectItems)
                {
                    if (i.Name.ToLower() == "views")
                    {
                        foreach (ProjectItem j in i.ProjectItems)
                        {
                            if (j.Name.ToLower() == "shared")
                            {
                                foreach (ProjectItem k in j.ProjectItems)
                                {
                                    if (k.Name.ToLower().Contains("_layout"))
                                    {
                                        LayoutPagePath = k.Properties.Item("FullPath").Value.ToString();
                                        // Break leaves only the innermost loop; the outer loops
                                        // keep running and a later match would overwrite the path.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
            }
            return LayoutPagePath;
        }
        /// <summary>
        /// True when either the C# or the VB Razor master page name is found in the project.
        /// </summary>
        internal bool IsRazorProject(CommonObjects commonObjects)
        {
            if (this.MasterPage(commonObjects.CSharpRazorDesktopMaster) != null || this.MasterPage(commonObjects.VBRazorDesktopMaster) != null)
                return (true);
            else
                return (false);
        }
        /// <summary>
        /// Returns the first item with exactly this name at the root or at the second level below
        /// it, for example Views/Shared/_Layout.cshtml as a grandchild of Views. Items one level
        /// below the root and deeper than two levels are not checked.
        /// </summary>
        private ProjectItem MasterPage(string fileName)
        {
            foreach (ProjectItem projItem in _projectItems)
            {
                if (projItem.Name.Equals(fileName))
                    return projItem;

                foreach (ProjectItem proj in projItem.ProjectItems)
                {
                    foreach (ProjectItem projI in proj.ProjectItems)
                    {
                        if (projI.Name.Equals(fileName))
                            return projI;
                    }
                }
            }

            return null;
        }
        private void AddEntriesInViewFiles(string targetProjectPath)
        {
            try
            {
                String viewImportsFile = targetProjectPath + "\\Views\\_ViewImports.cshtml";
                if (System.IO.File.Exists(viewImportsFile))
                {
                    string fieldData = System.IO.File.ReadAllText(viewImportsFile);
                    List<string> testusing = new List<string>();
                    List<string> testtaghelper = new List<string>();
                    using (StreamReader sr = new StreamReader(viewImportsFile))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Any line containing "@using" goes to the first list; every other
                            // line, including blank ones, goes to the second.
                            if (line.Contains("@using"))
                            {
                                testusing.Add(line);
                            }
                            else
                            {
                                testtaghelper.Add(line);
                            }
                        }
                        foreach (string s1 in _importsList)
                        {
                            // The two tests are independent, so an entry containing both "tag" and
                            // "using" is added to both lists; entries containing neither are
                            // ignored. Duplicates are checked against the '@'-prefixed form.
                            if (s1.ToLower().Contains("tag") && !testtaghelper.Contains("@" + s1))
                            {
                                testtaghelper.Add("@" + s1);
                            }if (s1.ToLower().Contains("using") && !testusing.Contains("@" + s1))
                            {
                                testusing.Add("@" + s1);
                            }
                        }
                    }
                    if (testusing != null && testtaghelper != null)
                    {
                        fieldData = string.Join(Environment.NewLine, testusing.ToArray());
                        fieldData = fieldData + Environment.NewLine + string.Join(Environment.NewLine, testtaghelper.ToArray());
                    }
                    // The multiline pattern deletes lines consisting only of whitespace, so blank
                    // lines from the original file do not pile up between the two blocks.
                    System.IO.File.WriteAllText(viewImportsFile, Regex.Replace(fieldData, @"^(?([^\r\n])\s)*\r?$\r?\n", string.Empty, RegexOptions.Multiline)); //Removing empty lines
                }
                string layOutFilePath = targetProjectPath + "\\Views\\Shared\\_Layout.cshtml";
                if (System.IO.File.Exists(layOutFilePath))
                {
                    string line = System.IO.File.ReadAllText(layOutFilePath);
                    if (!line.Contains("<ej-script-manager>"))
                    {
                        // Places the script manager tag right before the Scripts section call when
                        // the layout has no such tag yet; layouts without that exact call text
                        // stay unchanged.
                        line = line.Replace("@RenderSection(\"Scripts\", required: false)", "<ej-script-manager></ej-script-manager>\n@RenderSection(\"Scripts\", required: false)");
                    }
                    System.IO.File.WriteAllText(targetProjectPath + "\\Views\\Shared\\_Layout.cshtml", line);
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
                System.Windows.MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Copies each embedded resource whose name contains sourceFileName into the project folder
        /// targetFolder, given as a backslash-separated path such as "Views\\Shared", adjusting
        /// site.master text for the language first.
        /// </summary>
        internal void AddEmbeddedFiles(string targetFolder, string sourceFileName, ConvertLangauage language)
        {
            try
            {
                foreach (string resource in GetType().Assembly.GetManifestResourceNames())
                {
                    if (resource.Contains(sourceFileName))
                    {
                        System.IO.Path.GetTempPath();
                        // Each resource is written into its own new random temp folder, so
                        // AppendAllText always starts a fresh file.
                        string tempFilePath = GetTemporaryDirectory() + "\\" + ExtractFileName(resource);
                        StreamReader sr = new StreamReader(GetType().Assembly.GetManifestResourceStream(resource));
                        if (sourceFileName.ToLower() == "site.master" && language == ConvertLangauage.VB)
                        {
                            // For VB the master page text swaps "C#" for "VB" and drops the "@;"
                            // markers; for C# each "@;" becomes ";"; other files are copied as
                            // they are.
                            System.IO.File.AppendAllText(tempFilePath, sr.ReadToEnd().Replace("C#", "VB").Replace("@;", string.Empty));
                        }
                        else if (sourceFileName.ToLower() == "site.master" && language == ConvertLangauage.CSharp)
                        {
                            System.IO.File.AppendAllText(tempFilePath, sr.ReadToEnd().Replace("@;", ";"));
                        }
                        else
                        {
                            System.IO.File.AppendAllText(tempFilePath, sr.ReadToEnd());
                        }
                        ProjectItem projectItem = null;
                        ProjectItems folderItems = _projectItems;
                        try
                        {
                            // This walks the target folder path one segment at a time, and
                            // folderItems down into that folder; the _projectItems field stays at
                            // the project's root. Any failure ends the whole method silently, and
                            // later resources are skipped.
                            foreach (string folder in targetFolder.Split(new char[] { '\\' }))
                            {
                                projectItem = GetProjectItem(_project, projectItem, folder);
                                folderItems = folderItems.Item(folder).ProjectItems;
                            }
                            // FileNames(0) of the folder item ends with a separator, so appending
                            // the extracted name gives the file's physical path inside the project
                            // folder.
                            string copiedFilePath = projectItem.get_FileNames(0) + ExtractFileName(resource);
                            string targetFilePath = targetFolder + "\\" + ExtractFileName(resource);
                            // When the project file does not list the file yet, a stray copy on
                            // disk is deleted first so AddFromFileCopy can place the new one.
                            if (!IsFileExistInProject(targetFilePath))
                            {
                                if (System.IO.File.Exists(copiedFilePath))
                                {
                                    System.IO.File.Delete(copiedFilePath);
                                }
                                folderItems.AddFromFileCopy(tempFilePath);
                            }
                            // Only the temp file is deleted; its random folder remains in the temp
                            // directory.
                            System.IO.File.Delete(tempFilePath);
                        }
                        catch
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Creates and returns a new folder with a random name under the user's temp path.
        /// </summary>
        internal string GetTemporaryDirectory()
        {
            string tempDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }
        /// <summary>
        /// Plain substring test on the project file text, so the path must match the way it is
        /// written there, for example "Content\\Site.css"; any file whose path contains it as a
        /// substring also matches.
        /// </summary>
        internal bool IsFileExistInProject(string fileName)
        {
            string projectContent = System.IO.File.ReadAllText(_project.FullName);
            return (projectContent.Contains(fileName));
        }
        /// <summary>
        /// Returns the text starting two characters after the last underscore; for
        /// "A.B_.Site.master" the last '_' is at index 3, so the result starts at index 5 and is
        /// "Site.master". With no underscore the start is 1 and only the first character is
        /// dropped.
        /// </summary>
        internal string ExtractFileName(string resourcepath)
        {
            return (resourcepath.Substring((resourcepath.LastIndexOf('_') + 2), (resourcepath.Length - (resourcepath.LastIndexOf('_') + 2))));
        }
        /// <summary>
        /// Looks a folder up by name at the project root when pitem is null, otherwise under pitem;
        /// any failure returns null.
        /// </summary>
        internal ProjectItem GetProjectItem(EnvDTE.Project project, ProjectItem pitem, string folderName)
        {
            try
            {
                if (pitem == null)
                {
                    return (project.ProjectItems.Item(folderName));
                }
                else
                {
                    return (pitem.ProjectItems.Item(folderName));
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Picks the master page to edit in a fixed order: the ASPX master first, then the C# Razor
        /// master for C# projects, then the VB Razor master, and writes the script and style
        /// entries into it.
        /// </summary>
        private void UpdateMasterPage(CommonObjects commonObjects, List<string> products)
        {
            // The language is C# when SelectedLanguage equals this exact GUID string;
            // WriteContentinMasterPage compares against the same string for its VB branch.
            bool isCS = (commonObjects.SelectedLanguage == "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") ? true : false;
            ProjectItem p = null;

            if (this.MasterPage(commonObjects.ASPXDesktopMaster) != null)
                p = this.MasterPage(commonObjects.ASPXDesktopMaster);
            else if (isCS && this.MasterPage(commonObjects.CSharpRazorDesktopMaster) != null)
                p = this.MasterPage(commonObjects.CSharpRazorDesktopMaster);
            else if (this.MasterPage(commonObjects.VBRazorDesktopMaster) != null)
                p = this.MasterPage(commonObjects.VBRazorDesktopMaster);

            if (p != null)
                this.WriteContentinMasterPage(p, isCS, commonObjects, products);
        }
        /// <summary>
        /// Edits the master page text in order: script manager before &lt;/body&gt;, Ajax scripts
        /// before &lt;/head&gt;, style manager right after the opening head tag, then compression
        /// switches and removal of the content script tags, and saves it once. Errors are logged
        /// and the file is left unchanged.
        /// </summary>
        private void WriteContentinMasterPage(ProjectItem masterPage, bool isCS, CommonObjects commonObjects, List<string> products)
        {
            try
            {
                string path = masterPage.Properties.Item("FullPath").Value.ToString();
                var sr = new System.IO.StreamReader(path);
                string master = sr.ReadToEnd().ToString();
                sr.Close();
                string manFilecontent = string.Empty;
                string bodyTag = "</body>";
                // Without a </body> tag the index is -1 and Insert throws, which the catch logs.
                int bPos = master.IndexOf(bodyTag);
                string scripts = GetScriptManager(isRazor, isCS, commonObjects);
                string scriptsRefer = "Syncfusion().ScriptManager()";

                if (!master.Contains(scriptsRefer))
                {
                    // The script manager is added only when the page does not already call it.
                    manFilecontent = master.Insert(bPos, scripts);
                }
                else
                {
                    manFilecontent = master;
                }

                string headTag = "</head>";
                // Taken from the original text; it stays valid after the body insert because that
                // insert lies after </head> in an ordinary page.
                int hPos = master.LastIndexOf(headTag);

                // Both Ajax inserts use the same index, so the second one lands before the first
                // and MicrosoftAjax.js ends up ahead of MicrosoftMvcAjax.js; MVC4 projects get
                // neither.
                if (!manFilecontent.Contains("MicrosoftMvcAjax.js") && !isMVC4)
                {
                    if (!isRazor)
                        manFilecontent = manFilecontent.Insert(hPos, commonObjects.AspxJSMVCAjax.Replace('|', '"'));
                    else
                        manFilecontent = manFilecontent.Insert(hPos, commonObjects.RazorJSMVCAjax.Replace('|', '"'));
                }

                if (!manFilecontent.Contains("MicrosoftAjax.js") && !isMVC4)
                {
                    if (!isRazor)
                        manFilecontent = manFilecontent.Insert(hPos, commonObjects.AspxJSAjax.Replace('|', '"'));
                    else
                        manFilecontent = manFilecontent.Insert(hPos, commonObjects.RazorJSAjax.Replace('|', '"'));
                }

                // Finds the first head start tag; its end position is where the style manager
                // goes, or 0 when none is found.
                Regex regHead = new Regex("<\\s*head.*?>");
                MatchCollection match = regHead.Matches(manFilecontent);
                int headEndTag = 0;
                if (match.Count > 0)
                {
                    headEndTag = manFilecontent.IndexOf(match[0].ToString());
                    headEndTag += match[0].ToString().Length;
                }
                string stlyes = GetStyleManager(isRazor, isCS, commonObjects);
                string styleRefer = "Syncfusion().StyleManager()";
                string styleRefer1 = "Syncfusion.StyleManager";

                if (!manFilecontent.Contains(styleRefer) && !manFilecontent.Contains(styleRefer1))
                {
                    // For Tools, Grid, Chart and Schedule a component registration is added to the
                    // snippet when the page lacks one; Tools registers Accordion. Each entry goes
                    // right before the Site.css registration, in VB or C# form.
                    foreach (string s in products)
                    {
                        if (s.Equals("Tools") || s.Equals("Grid") || s.Equals("Chart") || s.Equals("Schedule"))
                        {
                            string controlName;
                            if (s.Equals("Tools"))
                            {
                                controlName = "Accordion";
                            }
                            else
                            {
                                controlName = s;
                            }
                            if (!manFilecontent.Contains("ComponentType." + controlName))
                            {
                                var index = 0;
                                string toBeAdded;
                                if (commonObjects.SelectedLanguage != "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}")
                                {
                                    index = stlyes.IndexOf("\r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\"))");
                                    toBeAdded = "\r\nstyleManager.Register(Function(s) s.Add(ComponentType." + controlName + ")) ";
                                }
                                else
                                {
                                    index = stlyes.IndexOf("s.Add(\"~/Content/Site.css\")");
                                    toBeAdded = "s.Add(ComponentType." + controlName + "); ";
                                }
                                stlyes = stlyes.Insert(index, toBeAdded);
                            }
                        }
                    }
                    manFilecontent = manFilecontent.Insert(headEndTag, stlyes);
                }
                else
                {
                    manFilecontent = master;
                }

                // Swaps the "false" forms of the compression settings for the "true" forms when
                // compression is chosen; VB has separate combine and minify style switches.
                if (isCS)
                {
                    manFilecontent = manFilecontent.Replace(commonObjects.CSharpStyleCompressFalse, (commonObjects.IsCompressStyle) ? commonObjects.CSharpStyleCompressTrue : commonObjects.CSharpStyleCompressFalse);
                    manFilecontent = manFilecontent.Replace(commonObjects.ScriptCompressFalse, (commonObjects.IsCompressScript) ? commonObjects.ScriptCompressTrue : commonObjects.ScriptCompressFalse);
                }
                else
                {
                    manFilecontent = manFilecontent.Replace(commonObjects.VBStyleCombineFalse, (commonObjects.IsCompressStyle) ? commonObjects.VBStyleCombineTrue : commonObjects.VBStyleCombineFalse);
                    manFilecontent = manFilecontent.Replace(commonObjects.VBStyleMinifyFalse, (commonObjects.IsCompressStyle) ? commonObjects.VBStyleMinifyTrue : commonObjects.VBStyleMinifyFalse);
                    manFilecontent = manFilecontent.Replace(commonObjects.ScriptCompressFalse, (commonObjects.IsCompressScript) ? commonObjects.ScriptCompressTrue : commonObjects.ScriptCompressFalse);
                }

                // The stored snippets use '|' in place of '"', so it is converted back before the
                // exact text is removed.
                string scriptTag = commonObjects.CSSAspxContentScript.Replace('|', '"');
                string scriptRlTag = commonObjects.CSSRazorContentScript.Replace('|', '"');
                manFilecontent = manFilecontent.Replace(scriptTag, string.Empty);
                manFilecontent = manFilecontent.Replace(scriptRlTag, string.Empty);
                File.WriteAllText(path, manFilecontent);
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Selects the script manager snippet by language and view engine; with compression on,
        /// every "false" in the snippet becomes "true".
        /// </summary>
        private string GetScriptManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string scriptMan = string.Empty;
            if (isCS)
            {
                if (isRazor)
                    scriptMan = (commonObjects.IsCompressScript) ? commonObjects.CSharpRazorScriptMangerScript.Replace("false", "true") : commonObjects.CSharpRazorScriptMangerScript;
                else
                    scriptMan = (commonObjects.IsCompressScript) ? commonObjects.CSharpASPXScriptMangerScript.Replace("false", "true") : commonObjects.CSharpASPXScriptMangerScript;
            }
            else
            {
                if (isRazor)
                    scriptMan = (commonObjects.IsCompressScript) ? commonObjects.VBRazorcriptManagerScript.Replace("false", "true") : commonObjects.VBRazorcriptManagerScript;
                else
                    scriptMan = (commonObjects.IsCompressScript) ? commonObjects.VBASPXScriptManagerScript.Replace("false", "true") : commonObjects.VBASPXScriptManagerScript;
            }
            return scriptMan;
        }

        /// <summary>
        /// Same selection as GetScriptManager for the style manager snippet, switched by the style
        /// compression flag.
        /// </summary>
        private string GetStyleManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string styleMan = string.Empty;
            if (isCS)
            {
                if (isRazor)
                    styleMan = (commonObjects.IsCompressStyle) ? commonObjects.CSharpRazorStyleManagerScript.Replace("false", "true") : commonObjects.CSharpRazorStyleManagerScript;
                else
                    styleMan = (commonObjects.IsCompressStyle) ? commonObjects.CSharpASPXStyleManagerScript.Replace("false", "true") : commonObjects.CSharpASPXStyleManagerScript;
            }
            else
            {
                if (isRazor)
                    styleMan = (commonObjects.IsCompressStyle) ? commonObjects.VBRazorStyleManagerScript.Replace("false", "true") : commonObjects.VBRazorStyleManagerScript;
                else
                    styleMan = (commonObjects.IsCompressStyle) ? commonObjects.VBASPXStyleManagerScript.Replace("false", "true") : commonObjects.VBASPXStyleManagerScript;
            }
            return styleMan;
        }
    }
}
