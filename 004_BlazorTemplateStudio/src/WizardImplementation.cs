/*
 * Converts an existing web project to use the component suite's packages, assets and startup code,
 * working through the Visual Studio automation model (EnvDTE). The constructor sorts a project
 * into MVC4, MVC5 or MVC6 from its type GUIDs and target framework. With TargetPlatform.None it
 * instead converts a website on the spot, merging assembly entries from Assembly.XML into
 * Web.config and copying styles and scripts. ConvertToSyncfusionMVC then runs the project path: an
 * optional backup, a version-conflict check, package or asset installation, layout and
 * startup-file edits, and a reload. It relies on the _project, _projectItems and _mvcVersions
 * fields that the constructor sets, so the constructor must run first with a real platform. The
 * remaining helpers query COM services, find layout and master pages among project items, and copy
 * embedded resources into project folders.
 */
using System;
using System.IO;
using System.Windows;
using System.Web;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel.Composition;
using System.Windows.Controls;

using EnvDTE;
using EnvDTE80;
using VSLangProj;
using System.Linq;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TemplateWizard;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using NuGet.VisualStudio;
using NuGet;
using Newtonsoft.Json;
using log4net;
using BlazorTemplateStudio;
using BlazorTemplateStudioBase;
using Microsoft.VisualStudio.ComponentModelHost;
using Syncfusion.VSExtension.Logger;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Instances carry one project through classification and conversion; the conversion and lookup
    /// methods read the project from fields rather than taking it as a parameter.
    /// </summary>
    public class WizardImplementation
    {
        #region Variables

        string supportedFrameworks = string.Empty;
        string sXmlPath;
        string configPath;
        
        public static string customMessage;
        string sViewConfig;
        XElement xElement;
        /// <summary>
        /// When true, the website flow inserts an add entry for licenseLibraryPath at the top of
        /// the assemblies list written to Web.config.
        /// </summary>
        bool islicenseBuild = false;
        string licenseLibraryPath = string.Empty;
        List<string> assemblies = new List<string>();
        EnvDTE80.DTE2 _dte;
        bool isLicensedVersion = true;
        bool showLicenseWindow = false;
        /// <summary>
        /// Static, so the value is shared by every instance; WriteContentinMasterPage passes it on
        /// to pick the Razor or ASPX script and style manager templates.
        /// </summary>
        public static  bool isRazor = false;
        /// <summary>
        /// Suffix for the backup folder when Backup already exists, so a repeat backup goes to
        /// Backup1.
        /// </summary>
        static int backIncr = 1;
        private bool _isMissingAssembliesProceed = true;
        private bool _isMissingScriptsProceed = true;
        /// <summary>
        /// Number of missing assemblies found in the website flow; zero skips the GAC dialog.
        /// </summary>
        private int _count = 0;
        public ProjectObjects projectObject { get; private set; }
        /// <summary>
        /// Count of _missingScripts at the time of the website check; together with _count it lets
        /// the flow continue without any dialog.
        /// </summary>
        private int _countMissingScriptFiles = 0;
        private string _tempXMLData;
        private string slnPath;
        public string frameworkVersion = string.Empty;
        string assemblyLocation = string.Empty;
        EnvDTE.Project _project;
        bool isLicenseFilePresent = false;
        private EnvDTE.ProjectItems _projectItems;
        private ConvertLangauage _language;
        /// <summary>
        /// Static helper shared by every instance; the file copying, project reloads, framework
        /// lookups and encoding detection here are delegated to it.
        /// </summary>
        static ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        private CommonValidations _commonValidation = new CommonValidations();
        /// <summary>
        /// Performs the package, theme, npm and layout steps of ConvertToSyncfusionMVC.
        /// </summary>
        IWizardImplementation CallSyncfusionLicense = new IWizardImplementation();
        MainWindowViewModel viewmodel = new MainWindowViewModel();
        List<string> _missingAssemblies = new List<string>();
        List<string> _missingScripts = new List<string>();
        List<string> _scriptFiles = new List<string>();
        List<string> _overallScriptList = new List<string>();
        Dictionary<string, string> _scriptDetails = new Dictionary<string, string>();

        /// <summary>
        /// Set once by the constructor from the project-type GUIDs; checkMVCConflictedPackages
        /// compares its name with the MVCVersion attribute, and ConvertToSyncfusionMVC uses it to
        /// choose the Web.config, backup and package paths.
        /// </summary>
        private MVCProjectVersions _mvcVersions;
        private TargetFramework _targetFrameworkVersion;
        /// <summary>
        /// Chooses Styles or Content as the theme folder; set in the constructor and recomputed
        /// from the DTE version at the start of a conversion.
        /// </summary>
        private ProjectVSVersion _targetVisualStudio;
        private MVCProjectVersions _targetMVCVersion;
        List<XElement> _unwantedOlapServiceElemnts = new List<XElement>();
        List<XElement> _xconfigElements = new List<XElement>();
        List<XElement> _xconfig = new List<XElement>();
        /// <summary>
        /// Names of assemblies that AssemblyExist reports absent in the website flow; they are
        /// shown in the GAC dialog and used to drop matching add entries before Web.config is
        /// written.
        /// </summary>
        List<string> deskProductList = new List<string>();
        List<string> _assemblies = new List<string>();

        /// <summary>
        /// Static and public so WriteContentinMasterPage can skip the Ajax script insertion for
        /// MVC4; the constructor resets it to false before classifying each project.
        /// </summary>
        public static bool isMVC4 = false;

        public bool isMVC5 = false;
        bool _isPureToolsProject = false;
        bool _isPureUniqProject = false;
        List<string> _toolsControls = new List<string>();
        List<string> _uniqControls = new List<string>();
        /// <summary>
        /// Created for each conversion from the DTE's OLE service provider and passed to the NuGet
        /// installation step.
        /// </summary>
        ServiceProvider _nugetServices;
        string EditorWindow = string.Empty;
        ObservableCollection<string> ActiveWindowsList;
        /// <summary>
        /// Log4net configuration expected next to the executing assembly; every catch block passes
        /// it to the logger.
        /// </summary>
        public string log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");
        #endregion

        /// <summary>
        /// Either classifies the given project or, with TargetPlatform.None, converts the website
        /// open in MigrationConfigurations.websiteDte. Any exception is logged by the final catch
        /// and not rethrown, so a failure leaves the instance partly initialised instead of
        /// reaching the caller.
        /// </summary>
        public WizardImplementation(Project project, TargetPlatform platformName)
        {
            try
            {
                // Enum.Parse maps by member name, so TargetPlatform and PlatFormName must share
                // the name of the value passed; an unknown name throws ArgumentException and ends
                // in the catch.
                PlatFormName targetPlatform = (PlatFormName)Enum.Parse(typeof(PlatFormName), platformName.ToString());
                string targetVsVersion = string.Empty;
                // targetVsVersion is empty here, so none of the Contains checks match and the
                // chain yields VS2017; ConvertToSyncfusionMVC recomputes the value from the DTE
                // version string.
                _targetVisualStudio = targetVsVersion.Contains("10.0") ? ProjectVSVersion.VS2010 : (targetVsVersion.Contains("11.0") ? ProjectVSVersion.VS2012 : (targetVsVersion.Contains("12.0") ? ProjectVSVersion.VS2013 : ProjectVSVersion.VS2017));
                if (platformName != TargetPlatform.None)
                {
                    isMVC4 = false;
                    _project = project;
                    // The DTE is stored in the static ProjectConfig so helpers and later
                    // conversion steps can reach Visual Studio without this instance.
                    BlazorTemplateStudioBase.ProjectConfig.dte = (DTE2)project.DTE;
                    // Saving writes pending edits to the project file on disk; later code reads
                    // that file by path, for example the File.ReadAllText calls on
                    // _project.FullName during conversion.
                    _project.Save();
                    _projectItems = _project.ProjectItems;
                    // Yields the semicolon-separated aggregate type GUIDs, the project Kind as a
                    // fallback, or the empty string when the solution lookup fails.
                    string typeGuid = GetProjectTypeGuids(project);
                    frameworkVersion = _projectWizardBase.GetApplicationFrameworkVersion(project.FullName);
                    // Maps the framework string: "v3.5" to net35, "v4.0" to net40, "v4.5" to
                    // net45, a value such as "v4.5.2" to net451 through the regex, and anything
                    // else, for example "v4.6.1" or "v4.7.2", to net46.
                    _targetFrameworkVersion = frameworkVersion.Equals("v3.5") ? TargetFramework.net35 : (frameworkVersion.Equals("v4.0") ? TargetFramework.net40 : (frameworkVersion.Equals("v4.5") ? TargetFramework.net45 : (Regex.IsMatch(frameworkVersion, @"v4.5.[\d]") ? TargetFramework.net451 : TargetFramework.net46)));

                    {
                        // string.Equals is an exact ordinal comparison, so the GUID list is
                        // treated as MVC4 only when it matches one of these two strings in the
                        // same order and letter case.
                        if (typeGuid.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}") || typeGuid.Equals("{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}"))
                        {
                            isMVC4 = true;
                            _targetMVCVersion = MVCProjectVersions.MVC4;
                        }
                        else if (typeGuid.Equals("{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}") || typeGuid.Equals("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}") || typeGuid.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"))
                        {
                            // A type string equal to one of these three single GUIDs is treated as
                            // MVC6; it must be the whole string, not one entry in a longer
                            // aggregate list.
                            _targetMVCVersion = MVCProjectVersions.MVC6;
                        }
                        else
                        {
                            // Every other value, including the empty string from a failed lookup,
                            // falls through to MVC5.
                            isMVC5 = true;
                            _targetMVCVersion = MVCProjectVersions.MVC5;
                        }
                        // _mvcVersions ends up equal to _targetMVCVersion, and it is the copy that
                        // the later methods read.
                        _mvcVersions = _targetMVCVersion == MVCProjectVersions.MVC4 ? MVCProjectVersions.MVC4 : (_targetMVCVersion == MVCProjectVersions.MVC5 ? MVCProjectVersions.MVC5 : MVCProjectVersions.MVC6);
                    }
                }
                else
                {
                    // Website branch: the whole conversion runs here, using the website DTE from
                    // MigrationConfigurations instead of a project object.
                    int count = 0;
                    // The same Assembly.XML that checkMVCConflictedPackages reads; it holds the
                    // product assembly lists, the UnSupportedAssemblies block and a
                    // $assemblyversion$ placeholder.
                    sXmlPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles\\Assembly.XML";
                    XElement xElement = XElement.Load(sXmlPath);
                    // The website's Web.config is found through the solution, and its folder
                    // becomes the root for the style and script copies below.
                    string path = MigrationConfigurations.websiteDte.Solution.FindProjectItem("Web.config").get_FileNames(1);
                    string VersionNumber = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;
                    string VersionNum = VersionNumber;
                    string version;
                    // Install folder for the platform; the JavaScript assets folder and the
                    // license template path are built under it.
                    string fileLocation = _projectWizardBase.GetBuildInstalledLocation(targetPlatform);
                    string dTEparentdirectory = System.IO.Path.GetDirectoryName(path);
                    string toolsAssetLocation = fileLocation + "JavaScript\\assets";
                    bool isWithoutAssembliesExist = true;
                    bool isScriptFilesExist = true;
                    string message = "Syncfusion Blazor: " + System.IO.Path.GetFileNameWithoutExtension(MigrationConfigurations.websiteDte.Solution.FullName) + ", ";

                    version = _projectWizardBase.WebSiteFrameWorkVersion(MigrationConfigurations.websiteDte);

                    string assemblyVersion = version.Contains("3.5") ? VersionNum.Insert(4, "350") : (version.Contains("4.0") ? VersionNum.Insert(4, "400") : (Regex.IsMatch(version, @"4.5.[\d]") ? VersionNum.Insert(4, "451") : (version.Contains("4.5") ? VersionNum.Insert(4, "450") : (version.Contains("4.6") ? VersionNum.Insert(4, "460") : null))));


                    Regex regex = new Regex(@"v[\d]{1}.[\d]{1}");
                    Regex regexDot = new Regex(@"v[\d]{1}.[\d]{1}.[\d]{1}");
                    // Keeps major.minor without the leading v: "v4.5.2" yields "4.5", because the
                    // first pattern also matches the start of a three-part version. When neither
                    // pattern matches, Remove(0, 1) on an empty string throws and the flow ends in
                    // the catch.
                    string result = !string.IsNullOrEmpty(regex.Match(version).Value) ? regex.Match(version).Value.Remove(0, 1) : regexDot.Match(version).Value.Remove(0, 1);

                    // First() throws when Assembly.XML has no UnSupportedAssemblies element.
                    XElement uninstallFile = xElement.Descendants("UnSupportedAssemblies").First();

                    XmlDocument TargetAssemblydoc = new XmlDocument();
                    string documentXml = xElement.ToString();

                    // The placeholder is replaced only in this string copy; xElement keeps
                    // $assemblyversion$, which is why it is replaced again when the Web.config
                    // entries are built.
                    documentXml = documentXml.Replace("$assemblyversion$", assemblyVersion);
                    TargetAssemblydoc.LoadXml(documentXml);
                    // Visits every assembly attribute of the add entries under the products, with
                    // versions already substituted.
                    foreach (XmlNode node in TargetAssemblydoc.DocumentElement.SelectNodes("//Products//Product//assemblies//add//@assembly"))
                    {
                        string replaceAssembly = node.Value.Split(',')[0];
                        string versionNumber = node.Value.Split(',')[1].Split('=')[1];
                        // Only assemblies that AssemblyExist reports as absent are recorded, and
                        // each name only once.
                        if (!_commonValidation.AssemblyExist(replaceAssembly, string.Empty, count, node.Value))
                        {
                            if (!deskProductList.Contains(replaceAssembly))
                            {
                                deskProductList.Add(replaceAssembly);
                            }
                            // A missing assembly is dropped again when an unsupported entry's Name
                            // is already in the missing list and its Frameworks value exactly
                            // equals the website's major.minor; the first such entry ends the
                            // scan.
                            foreach (XElement element in uninstallFile.Descendants(XName.Get("AssemblyName")))
                            {
                                string unSupportedAssemblyFramewok = element.Attribute(XName.Get("Frameworks")).Value;
                                string unSupportProductName = element.Attribute(XName.Get("Name")).Value;
                                if (deskProductList.Contains(unSupportProductName))
                                {
                                    if (unSupportedAssemblyFramewok.Equals(result))
                                    {
                                        if (deskProductList.Contains(replaceAssembly))
                                        {
                                            deskProductList.Remove(replaceAssembly);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    _count = deskProductList.Count;
                    if (_count != 0)
                    {
                        // The mode 1 dialog lists the missing assemblies, and IsProceed carries
                        // the user's choice to continue anyway.
                        isWithoutAssembliesExist = new MissedAssembliesDialog("GAC", deskProductList, 1).IsProceed;
                    }

                    // First() requires a Product whose name attribute is Common and throws
                    // otherwise.
                    XElement commonDoc = xElement.Elements("Product").Where(el => (string)el.Attribute("name") == "Common").First();
                    _countMissingScriptFiles = _missingScripts.Count;
                    if (_missingScripts.Count != 0)
                    {
                        // Mode 5 dialog for script files missing from the project.
                        isScriptFilesExist = new MissedAssembliesDialog("Project", _missingScripts, 5).IsProceed;
                    }
                    // Continues when the user accepted both dialogs or when nothing was missing;
                    // in the second case both flags still hold their initial true values.
                    if ((isWithoutAssembliesExist && isScriptFilesExist) || (_count == 0 && _countMissingScriptFiles == 0))
                    {
                        MigrationConfigurations.websiteDte.StatusBar.Text = message + "Adding assemblies to web.config...";
                        // Web.config must contain system.web/compilation; if that element is
                        // missing, a null reference ends the flow before anything is written.
                        XElement webDoc = XElement.Load(path);
                        XElement compileassembly = webDoc.Element("system.web").Element("compilation").Element("assemblies");
                        // An absent assemblies element is created so the merge below always has a
                        // target.
                        if (compileassembly == null)
                        {
                            webDoc.Element("system.web").Element("compilation").Add(new XElement("assemblies"));
                            compileassembly = webDoc.Element("system.web").Element("compilation").Element("assemblies");
                        }
                        // Only the first Product element's assemblies list is used, taken from the
                        // unreplaced xElement.
                        XElement product = xElement.Element("Product").Element("assemblies");
                        // For each unsupported entry, removes add entries whose text contains its
                        // Name when its Frameworks value contains the website's major.minor, and
                        // also any entry for a missing assembly. ToList takes a snapshot so Remove
                        // does not disturb the loop. Only the in-memory Assembly.XML changes, and
                        // with no unsupported entries nothing at all is removed.
                        foreach (XElement element in uninstallFile.Descendants(XName.Get("AssemblyName")))
                        {

                            if (product != null)
                            {
                                foreach (XElement items in product.Descendants("add").ToList())
                                {
                                    string data = items.ToString();
                                    string uninstallframework = element.Attribute(XName.Get("Frameworks")).Value;
                                    string attributes = items.Attribute(XName.Get("assembly")).Value.Split(',')[0];
                                    if ((data.Contains(element.Attribute(XName.Get("Name")).Value) && uninstallframework.Contains(result)) || deskProductList.Contains(attributes))
                                    {
                                        items.Remove();
                                    }
                                }


                            }
                        }

                        string projectDetails;
                        {
                            // product must not be null here. The text form is edited so the
                            // placeholder becomes the framework-specific version, for example
                            // 12.3450.4.5.
                            projectDetails = product.ToString().Replace("$assemblyversion$", assemblyVersion);
                            if (islicenseBuild)
                            {
                                // The license assembly becomes the first entry by matching the
                                // literal "<assemblies>" text of the serialized element.
                                projectDetails = projectDetails.Replace("<assemblies>", "<assemblies> \n   <add assembly=\"" + licenseLibraryPath + "\"/>");
                            }
                        }
                        product = XElement.Parse(projectDetails);
                        // AddHandlers receives the Web.config assemblies element, the filtered
                        // product list and "assembly" as the attribute name; Web.config is saved
                        // right after, before any files are copied.
                        _projectWizardBase.AddHandlers(compileassembly, product, "assembly");
                        webDoc.Save(path);
                        MigrationConfigurations.websiteDte.StatusBar.Text = message + "Adding Syncfusion styles to the project ...";
                        {
                            // VS2010 websites keep styles under Styles, all others under Content.
                            string Theme = _targetVisualStudio == ProjectVSVersion.VS2010 ? "\\Styles" : "\\Content";
                            // When ej\web exists, the whole ej folder is deleted, so the copy
                            // starts from an empty tree.
                            if (System.IO.Directory.Exists(dTEparentdirectory + Theme + "\\ej\\web"))
                            {
                                System.IO.Directory.Delete(dTEparentdirectory + Theme + "\\ej", true);
                            }
                            _projectWizardBase.ThemesProcessCopy(toolsAssetLocation + "\\css\\web", dTEparentdirectory + Theme + "\\ej\\web", false);
                            // Culture scripts are removed before the i18n and l10n copies, which
                            // run only when MainWindowViewModel.Globalvalue is true.
                            if (System.IO.Directory.Exists(dTEparentdirectory + "\\Scripts\\ej\\cultures"))
                            {
                                System.IO.Directory.Delete(dTEparentdirectory + "\\Scripts\\ej\\cultures", true);
                            }
                            if (MainWindowViewModel.Globalvalue == true)
                            {
                                _projectWizardBase.ProcessCopy(toolsAssetLocation + "\\scripts\\i18n", dTEparentdirectory + "\\Scripts\\ej\\i18n", false);
                                _projectWizardBase.ProcessCopy(toolsAssetLocation + "\\scripts\\l10n", dTEparentdirectory + "\\Scripts\\ej\\l10n", false);
                            }
                            // The success status is shown here, before the license lookup below.
                            MigrationConfigurations.websiteDte.StatusBar.Text = message + "Project has been converted successfully.";
                            string text1 = File.ReadAllText(path);
                            string replacetext = string.Empty;
                            // The check is case-insensitive on the saved Web.config text; it
                            // builds the license template path from the install folder and the
                            // Global.asax path from the Web.config path.
                            if (text1.ToLower().Contains("syncfusion.licensing"))
                            {
                                string Globalfilepath = (fileLocation + "Utilities\\Sample Creator\\Web\\Projects\\ASPNET\\SyncfusionLicense.txt");
                                if (File.Exists(Globalfilepath))
                                {
                                    string replacecontent = File.ReadAllText(Globalfilepath);
                                }
                                if (!string.IsNullOrEmpty(path) && path.Contains("Web.config"))
                                {
                                    string globalpath = path.Replace("Web.config", "Global.asax");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the user declined a missing-assembly or missing-script
                        // dialog; Web.config and the site files stay as they were.
                        MigrationConfigurations.websiteDte.StatusBar.Text = message + "Project Conversion failed.";
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions from either branch are logged with the solution path and project name
                // and are not rethrown.
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Asks the solution, through the DTE used as a COM service provider, for the hierarchy of
        /// the project's unique name and reads its aggregate type GUIDs. A hierarchy without that
        /// interface falls back to the project Kind; a failed solution lookup leaves the empty
        /// string.
        /// </summary>
        public string GetProjectTypeGuids(EnvDTE.Project proj)
        {
            string result = "";
            Microsoft.VisualStudio.Shell.Interop.IVsHierarchy hierarchy = null;
            try
            {
                // 0 is S_OK; any other HRESULT from GetProjectOfUniqueName skips the GUID read and
                // returns the empty string.
                if (((Microsoft.VisualStudio.Shell.Interop.IVsSolution)GetService(proj.DTE, typeof(Microsoft.VisualStudio.Shell.Interop.IVsSolution))).GetProjectOfUniqueName(proj.FullName, out hierarchy) == 0)
                {
                    try
                    {
                        ((IVsAggregatableProject)hierarchy).GetAggregateProjectTypeGuids(out result);
                    }
                    catch
                    {
                        // Uses the _project field rather than proj; the constructor sets _project
                        // before calling here, so both refer to the same project.
                        result = _project.Kind;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
            return result;
        }


        /// <summary>
        /// Return a service that's implemented by serviceProvider.
        /// The service is referred to by type.
        /// </summary>
        /// <param name="serviceProvider">
        /// The interface upon which to search for services.
        /// </param>
        /// <param name="type">type</param>
        /// <returns>
        /// Returns an object that implements the service encapsulated by type,
        /// or null if there's no such object.
        /// </returns>
        public object GetService(object serviceProvider, Type type)
        {
            // The COM interface's GUID serves as the service id, and the overload below also uses
            // it as the requested interface id.
            return GetService(serviceProvider, type.GUID);
        }
        /// <summary>
        /// Return a service that's implemented by serviceProviderObject.
        /// The service is referred to by Guid.
        /// </summary>
        /// <param name="serviceProviderObject">
        /// The interface upon which to search for services.
        /// </param>
        /// <param name="guid">guid</param>
        /// <returns>
        /// Returns an object that implements the service encapsulated by guid,
        /// or null if there's no such object.
        /// </returns>
        public object GetService(object serviceProviderObject, Guid guid)
        {
            object service = null;


            Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider = null;
            IntPtr serviceIntPtr;
            int hr = 0;
            Guid serviceGuid = guid;
            // riid equals the service GUID, so the query asks for the interface that shares the
            // service's GUID, which is what the Type overload relies on.
            Guid riid = serviceGuid;

            // The cast sits outside the try, so an object that does not implement the OLE
            // IServiceProvider throws InvalidCastException to the caller.
            serviceProvider = (Microsoft.VisualStudio.OLE.Interop.IServiceProvider)serviceProviderObject;
            try
            {
                // Obtain the requested service from Visual Studio environment 
                hr = serviceProvider.QueryService(ref serviceGuid, ref riid, out serviceIntPtr);
                // A failure HRESULT throws and is logged by the catch below, so the caller gets
                // null; a success code other than S_OK skips both branches and also returns null.
                if (hr != VSConstants.S_OK)
                {
                    // Ensure the appropriate exception is thrown if the query failed
                    Marshal.ThrowExceptionForHR(hr);
                }
                else if (!serviceIntPtr.Equals(System.IntPtr.Zero))
                {
                    // Convert the static IntPtr value to an object
                    service = Marshal.GetObjectForIUnknown(serviceIntPtr);

                    // Release the physical memory we referenced remotely, to prevent a memory leak
                    Marshal.Release(serviceIntPtr);
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
            return service;
        }

        /// <summary>
        /// Returns the package ids whose version in the project's packages.config differs from
        /// currentversion; an id can appear more than once when several matches contain it.
        /// </summary>
        public List<string> checkMVCConflictedPackages(string projectPath, string currentversion)
        {
            List<string> conflictedPackageList = new List<string>();
            var sXmlPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles\\Assembly.XML";
            // AssetLocation decides whether the JavaScript NuGet packages join the list.
            string packageFrom = ProjectConfigurator.AssetLocation;
            List<XElement> configxml = XDocument.Load(sXmlPath).Elements(XName.Get("Products")).ToList();
            // Keeps Packages elements whose MVCVersion attribute equals the enum name, such as
            // "MVC5"; a Packages element without that attribute throws, and nothing here catches
            // it, so the exception reaches the caller's catch.
            List<XElement> packages = configxml.Elements("Product").Elements("Packages").Cast<XElement>().ToList().Where(packageElement => packageElement.Attribute("MVCVersion").Value.Equals(_mvcVersions.ToString())).ToList();
            List<string> packageIds = new List<string>();
            foreach (XElement package in packages.Descendants(XName.Get("package")))
            {
                packageIds.Add(package.Attribute("id").Value);
            }
            {
                // Compared case-insensitively; any other asset source leaves only the MVC
                // packages.
                if (packageFrom.ToLower() == "nuget")
                {
                    foreach (XElement packageJs in configxml.Elements("Product").Elements("JSNuget").ToList().Descendants(XName.Get("package")))
                    {
                        packageIds.Add(packageJs.Attribute("id").Value);
                    }
                }
            }
            // Searches every subfolder; the comparison below runs only when exactly one
            // packages.config is found, so none or several yield an empty list.
            string[] packageFileLocation = Directory.GetFiles(projectPath, "*packages.config", SearchOption.AllDirectories);

            string configfile = packageFileLocation.Length > 0 ? File.ReadAllText(packageFileLocation[0]) : string.Empty;
            if (packageFileLocation.Length == 1 && packageIds.Count > 0)
            {
                MatchCollection match;
                // Within one line, the greedy .* runs from the first Syncfusion to the last
                // version="…" on that line, so each package line normally gives one match.
                match = Regex.Matches(configfile, @"Syncfusion.*version\s*=\s*""(.*?)""");

                if (match.Count > 0)
                {
                    foreach (string packageProductName in packageIds)
                    {
                        foreach (var value in match)
                        {
                            Match versionvalue;
                            // A substring test, so an id also matches lines for any longer id that
                            // contains it.
                            if (value.ToString().Contains(packageProductName))
                            {
                                versionvalue = Regex.Match(value.ToString(), @"[Vv]ersion\s*=\s*""(.*?)""");
                                if (!versionvalue.Value.Contains(currentversion))
                                {
                                    conflictedPackageList.Add(packageProductName);
                                }
                            }
                        }
                    }
                }
            }
            return conflictedPackageList;
        }

        /// <summary>
        /// With isremove false, returns the version of the Syncfusion.EJ2.AspNet.Core
        /// PackageReference, or the empty string when there is none. With isremove true, deletes
        /// that element from the project file and returns the empty string.
        /// </summary>
        public string CheckCoreNuGetConflictPackages(string coreProjectPath,bool isremove)
            
        {
            string returnVersion = string.Empty;
            string coreProjectContents = File.ReadAllText(coreProjectPath);
            // The pattern needs Include before Version in one self-closing element; other layouts,
            // such as a Version child element, are not found.
            Match packageName = Regex.Match(coreProjectContents, @"<\s*PackageReference\s*Include\s*=\s*""Syncfusion.EJ2.AspNet.Core""\s*Version\s*=\s*""(.*?)""\s*/>");
            if (!isremove)
            {
                if (packageName.Success)
                    returnVersion = packageName.Groups[1].ToString();
            }
            else
            {
                // A failed match has an empty Value, and Replace with an empty old value throws
                // ArgumentException; ConvertToSyncfusionMVC removes only after a version was
                // found.
                coreProjectContents = coreProjectContents.Replace(packageName.Value, string.Empty);
                // Writes back in the encoding GetEncodingFormat reports for the file.
                File.WriteAllText(coreProjectPath, coreProjectContents, _projectWizardBase.GetEncodingFormat(coreProjectPath));
            }
            return returnVersion;
        }

        /// <summary>
        /// Reset to a new list at the start of each conversion.
        /// </summary>
        private List<string> _assembliesList;
        /// <summary>
        /// Filled by GetViewPage and kept between calls.
        /// </summary>
        public string LayoutPagePath = string.Empty;
        /// <summary>
        /// Import lines merged into _ViewImports.cshtml by AddEntriesInViewFiles; entries
        /// containing "tag" join the tag lines, those containing "using" join the using lines.
        /// </summary>
        private List<string> _importsList = new List<string>();
        #region Convert to Syncfusion Project

        /// <summary>
        /// This method used to convert to Syncfusion Project
        /// </summary>
        /// <param name="products">products</param>
        /// <param name="commonObjects">commonObjects</param>
        /// <param name="targetPlatform">targetPlatform</param>
        /// <param name="_buttonOption">_buttonOption</param>
        /// <param name="selectedThemeName">selectedThemeName</param>
        /// <param name="resourceRemove">resourceRemove</param>
        public void ConvertToSyncfusionMVC(List<string> products, CommonObjects commonObjects,
            TargetPlatform targetPlatform, MessageBoxButtonType _buttonOption, string selectedThemeName, MessageBoxButtonType resourceRemove)
        {
            // Needs an instance built with a platform other than None, since it reads _project,
            // _projectItems and _mvcVersions. Steps run in order: optional backup,
            // version-conflict check (which can stop the run), package install or removal of the
            // old reference, assets, layout edit, namespaces, license code, then project reload.
            // Any exception is logged and reported through ShowMessage.
            try
            {
                string config = string.Empty;
                string globalasaxContent = string.Empty;
                // AssetsFrom selects the asset step below: "installed location", "npm", or any
                // other value for none.
                string assetsType = TargetProjectConfigurations.AssetsFrom;
                string selectedTheme = TargetProjectConfigurations.SelectedTheme;
                string globalFileReferencePath = string.Empty;
                PlatFormName platformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform.ToString());

                string projectVersion = BlazorTemplateStudioBase.ProjectConfig.dte.Version;
                // From the DTE version string: "10.0" gives VS2010, "11.0" VS2012, "12.0" VS2013,
                // and anything else, such as "15.0", VS2017.
                _targetVisualStudio = projectVersion.Contains("10.0") ? ProjectVSVersion.VS2010 : (projectVersion.Contains("11.0") ? ProjectVSVersion.VS2012 : (projectVersion.Contains("12.0") ? ProjectVSVersion.VS2013 : ProjectVSVersion.VS2017));
                // The cast requires a VSProject automation object; otherwise it throws and the
                // conversion ends in the catch.
                var oAssemblies = (VSProject)_project.Object;
                List<string> temp = new List<string>();
                List<string> temp1 = new List<string>();
                string projectPath = Path.GetDirectoryName(_project.FullName);
                _assembliesList = new List<string>();
                // ASPNET conversions take the website solution, MVC6 takes the project's own
                // solution, and other cases get the empty string; only the first two cases use it
                // for the backup path.
                slnPath = MigrationConfigurations.platformName == PlatFormName.ASPNET ? ((MigrationConfigurations.websiteDte.Solution as Solution2)).FullName : (_mvcVersions == MVCProjectVersions.MVC6 ? ((_project.DTE.Solution as Solution2)).FullName : string.Empty);
                MigrationWindow migrationWindow = new MigrationWindow();

                string currentVersionNumber = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;


                Regex unMatchedScriptRef = new Regex(@"Syncfusion(.*?)Culture");
                MatchCollection referencedJSScripts = unMatchedScriptRef.Matches(File.ReadAllText(_project.FullName));
                List<string> conflictedPackageList = new List<string>();
                List<string> unreferencedScriptFileList = new List<string>();
                bool isconfilctedPackagesProceed = false;
                string dependency = "Syncfusion: " + _project.Name + ", ";
                ProjectItem web = _projectItems.Item("Web.config");
                // Item looks Web.config up by name at the project root; for MVC6 configPath stays
                // empty.
                configPath = _mvcVersions != MVCProjectVersions.MVC6 ? (((object)web.Properties.Item("FullPath").Value).ToString()) : string.Empty;
                string aspxLicense = projectPath + @"\wwwroot\lib\syncfusion-javascript\";
                string razorLicense = projectPath + @"\wwwroot\lib\syncfusion-ej-global\";
                // Install folder for the target platform; the license template paths below are
                // built under it.
                string fileLocation = _projectWizardBase.GetBuildInstalledLocation(platformName);

                // Wraps the DTE as an OLE service provider for the NuGet installation step.
                _nugetServices = new ServiceProvider(BlazorTemplateStudioBase.ProjectConfig.dte as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

                string _projectFilePath = _project.FullName;
                string oldProducts = string.Empty;
                if (_projectWizardBase.isBetaBuild(currentVersionNumber))
                {
                    currentVersionNumber = currentVersionNumber + "-" + "beta";
                }

                // A backup is made only when the user chose Yes.
                if (_buttonOption == MessageBoxButtonType.Yes)
                {

                    string path = string.Empty;

                    // For projects, projectPath already equals the text up to the last backslash
                    // of the project file, so "C:\src\App\App.csproj" gives "C:\src\App"; websites
                    // use the folder that holds Web.config.
                    string currentPath = MigrationConfigurations.platformName != PlatFormName.ASPNET ? projectPath.Substring(0, _project.FullName.LastIndexOf('\\')) : Path.GetDirectoryName(configPath);

                    // Projects that are neither ASPNET nor MVC6 are backed up next to the project
                    // folder, so C:\src\App gives a Backup folder in C:\src; the other cases use a
                    // Backup folder beside the solution file.
                    path = MigrationConfigurations.platformName != PlatFormName.ASPNET && _mvcVersions != MVCProjectVersions.MVC6 ? (System.IO.Path.GetFullPath(System.IO.Path.Combine(projectPath, "..\\")) + "\\Backup") : (slnPath.Substring(0, slnPath.LastIndexOf('\\')) + "\\Backup");
                    if (Directory.Exists(path))
                    {

                        // An existing Backup sends the copy to Backup1, and an existing Backup1 is
                        // deleted first, so it holds only the latest backup.
                        path = path + backIncr.ToString();
                        if (Directory.Exists(path))
                        {
                            Directory.Delete(path, true);
                        }

                    }
                    _project.DTE.StatusBar.Text = dependency + "Project back up to " + path + "...";
                    // The project folder is copied to the backup path before any conversion step
                    // changes files.
                    MigrationWindow.DirectoryCopy(currentPath, path, true);
                }


                if (targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    conflictedPackageList.Clear();
                    oldProducts = CheckCoreNuGetConflictPackages(_projectFilePath,false);
                    if (!string.IsNullOrEmpty(oldProducts)&&!oldProducts.Equals(currentVersionNumber))
                        conflictedPackageList.Add("Syncfusion.EJ2.AspNet.Core");
                }
                else
                {
                    // Other projects compare against packages.config through
                    // checkMVCConflictedPackages.
                    conflictedPackageList = checkMVCConflictedPackages(projectPath, currentVersionNumber);
                }
                if (conflictedPackageList.Count > 0)
                {
                    // Mode 4 dialog listing the conflicting packages.
                    isconfilctedPackagesProceed = new MissedAssembliesDialog(string.Empty, conflictedPackageList, 4).IsProceed;
                    // Declining keeps the packages at their version, so the conversion stops
                    // before the assets, layout and license steps move to the new one.
                    if (!isconfilctedPackagesProceed)
                    {
                        return;
                    }
                }
                // Conversion proceeds either when there are no conflicts or when the user agreed
                // in the conflict dialog.
                if ((isconfilctedPackagesProceed && conflictedPackageList.Count > 0) || conflictedPackageList.Count == 0)
                {
                    // From here on the version is used without the beta suffix.
                    currentVersionNumber = currentVersionNumber.Replace("-beta", string.Empty);

                    PlatFormName frameWorkType = targetPlatform == TargetPlatform.ASPNETCORE ? PlatFormName.ASPNETCORE : PlatFormName.MVC;
                    // Marks the shared configuration as a conversion before GetProjectData reads
                    // the project.
                    BlazorTemplateStudioBase.ProjectConfig.isFromConversion = true;                    
                    migrationWindow.GetProjectData(_project, frameWorkType);
                    // Core projects have their old reference removed here; other projects get the
                    // NuGet packages for their MVC version, installed through the DTE service
                    // provider.
                    if (targetPlatform == TargetPlatform.ASPNETCORE)
                    {
                       
                        // The old reference is removed only when one was found, which also
                        // guarantees that CheckCoreNuGetConflictPackages has a match to remove;
                        // the project is then reloaded with the edited file.
                        if (!string.IsNullOrEmpty(oldProducts))
                        {
                            CheckCoreNuGetConflictPackages(_projectFilePath,true);
                            _projectWizardBase.ReloadProject(TargetProjectConfigurations.Project, BlazorTemplateStudioBase.ProjectConfig.dte, platformName);
                        }

                    }
                    else
                        CallSyncfusionLicense.SyncfusionNugetPackagesInstllation(TargetProjectConfigurations.Project, assetsType, _mvcVersions.ToString(), currentVersionNumber.Replace("-beta", string.Empty), _nugetServices, BlazorTemplateStudioBase.ProjectConfig.dte, temp1);
                }

                // The asset source is compared case-insensitively: "installed location" copies
                // themes from the JavaScript install folder, "npm" installs packages, and any
                // other value adds no assets here.
                if (assetsType.ToLower() == "installed location")
                {
                    string javaScriptLocation = _projectWizardBase.GetBuildInstalledLocation((PlatFormName)Enum.Parse(typeof(PlatFormName), TargetPlatform.JavaScript.ToString()));
                    CallSyncfusionLicense.AddThemesFiles(TargetProjectConfigurations.Project, projectPath, javaScriptLocation, currentVersionNumber, ProjectConfigurator.targetPlatform.ToString());
                }
                else if (assetsType.ToLower() == "npm")
                {
                    CallSyncfusionLicense.InstallSyncfusionNPM(TargetProjectConfigurations.Project, projectPath, BlazorTemplateStudioBase.ProjectConfig.dte, currentVersionNumber, ProjectConfigurator.selectedProjectType);
                }

                // The theme name becomes a file name: "Dark-Theme" gives "dark.css", and since
                // every "v" is removed as well, "Lite v2" gives "lite2.css".
                CallSyncfusionLicense.EditCSLayoutfile(projectPath, assetsType, (selectedTheme.ToLower().Replace("-theme", "").Replace(" ", "").Replace("v", "")) + ".css", currentVersionNumber, ProjectConfigurator.selectedProjectType, ProjectConfigurator.targetPlatform.ToString());

                #region method used to add namespaces and headers(asax,AppStart) when migrating project

                // MVC projects get namespace entries; other targets get helper and script entries.
                if (targetPlatform == TargetPlatform.MVC)
                {
                    _projectWizardBase.AddNameSpace(projectPath);
                }
                else
                {
                    _projectWizardBase.addHelperandScriptsEntries(projectPath);
                }

                // The license template, and the startup file it goes into, depend on the target:
                // Global.asax.cs for MVC, Startup.cs otherwise.
                if (targetPlatform == TargetPlatform.MVC)
                {
                    globalFileReferencePath = fileLocation + "Utilities\\Sample Creator\\Web\\Projects\\ASPNETMVC\\SyncfusionLicense.txt";
                    globalasaxContent = projectPath + @"\Global.asax.cs";
                }
                else
                {
                    globalFileReferencePath = fileLocation + "Utilities\\Sample Creator\\Web\\Projects\\ASPNETCORE\\SyncfusionLicense.txt";
                    globalasaxContent = projectPath + @"\Startup.cs";
                }

                if (File.Exists(globalFileReferencePath))
                {
                    config = File.ReadAllText(globalFileReferencePath);
                }

                // A missing or empty template skips the startup-file edit.
                if (!string.IsNullOrEmpty(config))
                {
                    _projectWizardBase.addGlobalAsaxEntries(globalasaxContent, config, targetPlatform.ToString());
                }
                #endregion

                #region method used to recreate the project file...
                // Only Core projects go through MigrateASPNETCoreProject; every conversion then
                // reloads the project.
                if(targetPlatform== TargetPlatform.ASPNETCORE)
                migrationWindow.MigrateASPNETCoreProject();
                _projectWizardBase.ReloadProject(_project, BlazorTemplateStudioBase.ProjectConfig.dte, platformName);
                _project.DTE.StatusBar.Text = dependency + "Project has been converted successfully.";
                #endregion
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
                // After logging, the user sees a generic failure message; steps that already ran,
                // such as the backup or package changes, stay in place.
                _projectWizardBase.ShowMessage("An Exception has been occurred while Converting to Syncfusion Project");
            }
        }
        #endregion
        #region Utility methods

        /// <summary>
        /// This method used to find the layout page
        /// </summary>
        /// <param name="targetPlatform">targetPlatform</param>
        internal string GetViewPage(TargetPlatform targetPlatform)
        {
            // Walks root, then Views, then Shared, comparing names case-insensitively, and stores
            // the first item whose name contains "_layout". The break leaves only the innermost
            // loop. When no layout exists nothing is stored, so the previous LayoutPagePath or the
            // empty string is returned.
            try
            {
                foreach (ProjectItem item in _projectItems)
                {
                    if (item.Name.ToLower() == "views")
                    {
                        foreach (ProjectItem item1 in item.ProjectItems)
                        {
                            if (item1.Name.ToLower() == "shared")
                            {
                                foreach (ProjectItem childItem in item1.ProjectItems)
                                {
                                    if (childItem.Name.ToLower().Contains("_layout"))
                                    {
                                        LayoutPagePath = ((object)childItem.Properties.Item("FullPath").Value).ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
            return LayoutPagePath;
        }

        internal bool IsRazorProject(CommonObjects commonObjects)
        {
            // True when MasterPage finds either the C# or the VB Razor master name.
            if (MasterPage(commonObjects.CSharpRazorDesktopMaster) != null || MasterPage(commonObjects.VBRazorDesktopMaster) != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This method used to find the master pages
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <returns>return</returns>
        private ProjectItem MasterPage(string fileName)
        {
            // Checks root items and the items two levels below each root item, but not their
            // direct children, by exact case-sensitive name; a file in Views\Shared is found, a
            // file directly in Views is not. Returns the first match or null.
            foreach (ProjectItem pi in _projectItems)
            {
                if (pi.Name.Equals(fileName))
                {
                    return pi;
                }
                foreach (var p in pi.ProjectItems)
                {
                    foreach (ProjectItem project in ((ProjectItem)p).ProjectItems)
                    {
                        if (project.Name.Equals(fileName))
                            return project;
                    }

                }
            }
            return null;
        }

        private void AddEntriesInViewFiles(string targetProjectPath)
        {
            try
            {
                // Rewrites _ViewImports.cshtml with every @using line first, followed by all other
                // lines in their original order.
                string path = targetProjectPath + "\\Views\\_ViewImports.cshtml";
                string append = string.Empty; string htmlPageName;
                if (File.Exists(path))
                {
                    string text = File.ReadAllText(path);
                    List<string> usings = new List<string>();
                    List<string> otherTags = new List<string>();
                    using (StreamReader sr = new StreamReader(path))
                    {
                        string setline;
                        while ((setline = sr.ReadLine()) != null)
                        {
                            // A line counts as a using when it contains "@using" anywhere.
                            if (setline.Contains("@using"))
                            {
                                usings.Add(setline);
                            }
                            else
                            {
                                otherTags.Add(setline);
                            }
                        }
                        // Each import is added with an "@" prefix unless already present; one
                        // containing both "tag" and "using" goes into both lists.
                        foreach (string value in _importsList)
                        {
                            if (value.ToLower().Contains("tag") && !otherTags.Contains("@" + value))
                            {
                                otherTags.Add("@" + value);
                            }
                            if (value.ToLower().Contains("using") && !usings.Contains("@" + value))
                            {
                                usings.Add("@" + value);
                            }
                        }
                    }
                    if (usings != null && otherTags != null)
                    {
                        text = string.Join(Environment.NewLine, usings.ToArray());
                        text = text + Environment.NewLine + string.Join(Environment.NewLine, otherTags.ToArray());
                    }

                    // The multiline regex removes lines holding only whitespace, including blank
                    // lines, before the file is written in its detected encoding.
                    File.WriteAllText(path, Regex.Replace(text, @"^(?([^\r\n])\s)*\r?$\r?\n", string.Empty, RegexOptions.Multiline), _projectWizardBase.GetEncodingFormat(path));
                }
                htmlPageName = targetProjectPath + "\\Views\\Shared\\_Layout.cshtml";
                if (File.Exists(htmlPageName))
                {
                    string text = File.ReadAllText(htmlPageName);
                    // The script manager tag is inserted once, just before the literal
                    // RenderSection("Scripts", required: false) call; a layout without that exact
                    // text is written back unchanged.
                    if (!text.Contains("<ej-script-manager>"))
                    {
                        text = text.Replace("@RenderSection(\"Scripts\", required: false)", "<ej-script-manager></ej-script-manager>\n@RenderSection(\"Scripts\", required: false)");
                    }
                    File.WriteAllText(targetProjectPath + "\\Views\\Shared\\_Layout.cshtml", text, _projectWizardBase.GetEncodingFormat(targetProjectPath + "\\Views\\Shared\\_Layout.cshtml"));
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
                // Besides being logged, the message is shown in a box.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        internal void AddEmbeddedFiles(string targetFolder, string sourceFileName, ConvertLangauage language)
        {
            try
            {
                // Every embedded resource whose name contains sourceFileName is copied; the match
                // is a substring test, so several resources can match.
                foreach (string s in GetType().Assembly.GetManifestResourceNames())
                {
                    if (s.Contains(sourceFileName))
                    {
                        string tempPath = Path.GetTempPath();
                        // Each resource is written into a fresh temp folder under the file name
                        // ExtractFileName takes from the resource name.
                        string tempVariable = GetTemporaryDirectory() + @"\" + ExtractFileName(s);
                        StreamReader stream = new StreamReader(GetType().Assembly.GetManifestResourceStream(s));
                        // site.master templates are adjusted for the language: for VB, "C#"
                        // becomes "VB" and "@;" is dropped; for C#, "@;" becomes ";". Other files
                        // are copied unchanged.
                        if (sourceFileName.ToLower() == "site.master" && language == ConvertLangauage.VB)
                        {
                            File.AppendAllText(tempVariable, stream.ReadToEnd().Replace("C#", "VB").Replace("@;", string.Empty));
                        }
                        else if (sourceFileName.ToLower() == "site.master" && language == ConvertLangauage.CSharp)
                        {
                            File.AppendAllText(tempVariable, stream.ReadToEnd().Replace("@;", ";"));
                        }
                        else
                        {
                            File.AppendAllText(tempVariable, stream.ReadToEnd());
                        }
                        // UpdateRequiredJSValues edits the temp copy before it is added.
                        _projectWizardBase.UpdateRequiredJSValues(tempVariable);
                        ProjectItem pItem = null;
                        ProjectItems folderItems = _projectItems;
                        try
                        {
                            // This walks the target folder path one segment at a time, narrowing
                            // both the EnvDTE item and folderItems. _projectItems stays at the
                            // project's root for the next resource and the later searches.
                            foreach (string childFolder in targetFolder.Split('\\'))
                            {
                                // A missing folder segment makes folderItems.Item throw, and the
                                // inner catch returns, which also skips any remaining resources.
                                pItem = GetProjectItem(_project, pItem, childFolder);
                                folderItems = folderItems.Item(childFolder).ProjectItems;
                            }
                            string existingFilePath = pItem.get_FileNames(0) + ExtractFileName(s);
                            string fileInProject = targetFolder + "\\" + ExtractFileName(s);
                            // The project file text is searched for the relative path; when it is
                            // absent, a file already on disk there is deleted so AddFromFileCopy
                            // can place the new copy.
                            if (!IsFileExistInProject(fileInProject))
                            {
                                if (File.Exists(existingFilePath))
                                {
                                    File.Delete(existingFilePath);
                                }
                                folderItems.AddFromFileCopy(tempVariable);
                            }

                            // The temp file is removed whether or not it was added.
                            File.Delete(tempVariable);
                        }
                        catch
                        {
                            return;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }

        internal string GetTemporaryDirectory()
        {
            string tempPath = Path.GetTempPath();
            // GetRandomFileName gives a new name on each call, so each resource gets its own
            // folder.
            string directory = Path.Combine(tempPath, Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            return directory;

        }

        internal bool IsFileExistInProject(string fileName)
        {
            // A plain case-sensitive substring test on the project file on disk, so any occurrence
            // of the path text counts.
            return File.ReadAllText(_project.FullName).Contains(fileName);
        }

        #endregion
        internal string ExtractFileName(string resourcepath)
        {
            // Takes the text after the last underscore, skipping one more character:
            // "Lib.Files_.Site.master" yields "Site.master". Without an underscore, LastIndexOf
            // returns -1 and only the first character is dropped.
            return resourcepath.Substring(resourcepath.LastIndexOf('_') + 2, resourcepath.Length - (resourcepath.LastIndexOf('_') + 2));
        }

        internal ProjectItem GetProjectItem(Project project, ProjectItem pItem, string folderName)
        {
            try
            {
                // A null parent starts the lookup at the project root; a missing name makes Item
                // throw, and null is returned.
                if (pItem == null)
                {
                    return project.ProjectItems.Item(folderName);
                }
                else
                {
                    return pItem.ProjectItems.Item(folderName);
                }
            }
            catch
            {
                return null;
            }
        }

        private void UpdateMasterPage(CommonObjects commonObjects, List<string> products)
        {
            bool isCS = false;
            // isCS depends on an exact match of the selected language GUID string.
            if (commonObjects.SelectedLanguage == "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}")
            {
                isCS = true;
            }
            else
            {
                isCS = false;
            }

            ProjectItem masterPageName = null;

            // Priority: the ASPX master for either language, then the C# Razor master for C#, then
            // the VB Razor master for any language. Each MasterPage call repeats the search of the
            // item tree.
            if (MasterPage(commonObjects.ASPXDesktopMaster) != null)
            {
                masterPageName = MasterPage(commonObjects.ASPXDesktopMaster);
            }
            else if (isCS && MasterPage(commonObjects.CSharpRazorDesktopMaster) != null)
            {
                masterPageName = MasterPage(commonObjects.CSharpRazorDesktopMaster);
            }
            else if (MasterPage(commonObjects.VBRazorDesktopMaster) != null)
            {
                masterPageName = MasterPage(commonObjects.VBRazorDesktopMaster);
            }
            // Nothing is written when no master page is found.
            if (masterPageName != null)
                WriteContentinMasterPage(masterPageName, isCS, commonObjects, products);
        }

        private void WriteContentinMasterPage(ProjectItem masterPage, bool isCS, CommonObjects commonObjects, List<string> products)
        {
            try
            {
                // Reads the master page and builds finalContent in stages: script manager before
                // </body>, Ajax scripts before </head>, style manager after the opening head tag,
                // then the compression and CSS-line edits, with a single write at the end.
                string masterPageFile = ((object)masterPage.Properties.Item("FullPath").Value).ToString();
                StreamReader reader = new StreamReader(masterPageFile);
                string readContent = reader.ReadToEnd().ToString();
                reader.Close();
                string finalContent = string.Empty;
                string endHeadTag = "</body>";
                // Position of </body>; when it is missing, IndexOf returns -1, Insert throws and
                // the catch leaves the file unchanged.
                int startHeadTag = readContent.IndexOf(endHeadTag);
                string scriptManagerTag = GetScriptManager(isRazor, isCS, commonObjects);
                string internalStyleManagerTag = "Syncfusion().ScriptManager()";

                // The script manager goes in only when the page has no
                // "Syncfusion().ScriptManager()" call yet.
                if (!readContent.Contains(internalStyleManagerTag))
                {
                    finalContent = readContent.Insert(startHeadTag, scriptManagerTag);
                }
                else
                {
                    finalContent = readContent;
                }

                string endheadTag = "</head>";

                // Taken from readContent yet still valid in finalContent, because the only
                // insertion so far sits at </body>, which follows </head>.
                int startheadTag = readContent.LastIndexOf(endheadTag);
                // Skipped for MVC4. Both scripts are inserted at the same index, so
                // MicrosoftAjax.js ends up ahead of MicrosoftMvcAjax.js. The templates use '|' in
                // place of double quotes.
                if (!finalContent.Contains("MicrosoftMvcAjax.js") && !isMVC4)
                {
                    if (!isRazor)
                    {
                        finalContent = finalContent.Insert(startheadTag, commonObjects.AspxJSMVCAjax.Replace('|', '"'));
                    }
                    else
                    {
                        finalContent = finalContent.Insert(startheadTag, commonObjects.RazorJSMVCAjax.Replace('|', '"'));
                    }
                }
                if (!finalContent.Contains("MicrosoftAjax.js") && !isMVC4)
                {
                    if (!isRazor)
                    {
                        finalContent = finalContent.Insert(startheadTag, commonObjects.AspxJSAjax.Replace('|', '"'));
                    }
                    else
                    {
                        finalContent = finalContent.Insert(startheadTag, commonObjects.RazorJSAjax.Replace('|', '"'));
                    }
                }

                // The style manager goes right after the first opening head tag found, or at
                // position 0 when none is found.
                Regex endScriptManager = new Regex(@"<\s*head.*?>");
                MatchCollection toolKitEndScriptManagerTagValue = endScriptManager.Matches(finalContent);
                int startEndScriptManagerValue = 0;
                if (toolKitEndScriptManagerTagValue.Count > 0)
                {
                    startEndScriptManagerValue = finalContent.IndexOf(toolKitEndScriptManagerTagValue[0].ToString());
                    startEndScriptManagerValue = startEndScriptManagerValue + toolKitEndScriptManagerTagValue[0].ToString().Length;
                }
                string styleManagerTag = GetStyleManager(isRazor, isCS, commonObjects);
                string internalScript = "Syncfusion().StyleManager()";
                string CSSstyleScriptTag = "Syncfusion.StyleManager";

                // Products map to component types: Tools registers Accordion, while Grid, Chart
                // and Schedule register under their own names; other products add nothing, and
                // types already named in the page are skipped.
                if (!finalContent.Contains(internalScript) && !finalContent.Contains(CSSstyleScriptTag))
                {
                    foreach (string product in products)
                    {
                        if (product.Equals("Tools") || product.Equals("Grid") || product.Equals("Chart") || product.Equals("Schedule"))
                        {
                            string productName;
                            if (product.Equals("Tools"))
                            {
                                productName = "Accordion";
                            }
                            else
                            {
                                productName = product;
                            }
                            if (!finalContent.Contains("ComponentType." + productName))
                            {
                                int lastData;
                                string style;
                                // Pages not in C# get VB statements. Each registration goes just
                                // before the Site.css line, so products Tools then Grid give
                                // s.Add(ComponentType.Accordion); s.Add(ComponentType.Grid); ahead
                                // of the Site.css add in C#. A template without that line makes
                                // IndexOf return -1 and Insert throw.
                                if (commonObjects.SelectedLanguage != "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}")
                                {
                                    lastData = styleManagerTag.IndexOf("\r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\"))");
                                    style = ("\r\nstyleManager.Register(Function(s) s.Add(ComponentType." + productName + ")) ");
                                }
                                else
                                {
                                    lastData = styleManagerTag.IndexOf("s.Add(\"~/Content/Site.css\")");
                                    style = ("s.Add(ComponentType." + productName + "); ");
                                }
                                styleManagerTag = styleManagerTag.Insert(lastData, style);
                            }
                        }
                   
                    }

                    finalContent = finalContent.Insert(startEndScriptManagerValue, styleManagerTag);
                }
                else
                {
                    finalContent = readContent;
                }


                // The compression flags swap the false-form markers for their true forms; C# has
                // one style marker, VB has separate combine and minify markers.
                if (isCS)
                {
                    finalContent = finalContent.Replace(commonObjects.CSharpStyleCompressFalse, commonObjects.IsCompressStyle == true ? commonObjects.CSharpStyleCompressTrue : commonObjects.CSharpStyleCompressFalse);
                    finalContent = finalContent.Replace(commonObjects.ScriptCompressFalse, commonObjects.IsCompressScript == true ? commonObjects.ScriptCompressTrue : commonObjects.ScriptCompressFalse);
                }
                else
                {
                    finalContent = finalContent.Replace(commonObjects.VBStyleCombineFalse, commonObjects.IsCompressStyle == true ? commonObjects.VBStyleCombineTrue : commonObjects.VBStyleCombineFalse);
                    finalContent = finalContent.Replace(commonObjects.VBStyleMinifyFalse, commonObjects.IsCompressStyle == true ? commonObjects.VBStyleMinifyTrue : commonObjects.VBStyleMinifyFalse);
                    finalContent = finalContent.Replace(commonObjects.ScriptCompressFalse, commonObjects.IsCompressScript == true ? commonObjects.ScriptCompressTrue : commonObjects.ScriptCompressFalse);
                }

                // Removes the plain CSS link lines for ASPX and Razor, with the same '|'-for-quote
                // convention.
                string CssAspxSearch = commonObjects.CSSAspxContentScript.Replace('|', '"');
                string CssRazorSearch = commonObjects.CSSRazorContentScript.Replace('|', '"');
                finalContent = finalContent.Replace(CssAspxSearch, string.Empty);
                finalContent = finalContent.Replace(CssRazorSearch, string.Empty);
                File.WriteAllText(masterPageFile, finalContent, _projectWizardBase.GetEncodingFormat(masterPageFile));
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(BlazorTemplateStudioBase.ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(WizardImplementation)), log4netConfigPath, BlazorTemplateStudioBase.ProjectConfig.projectName);
            }
        }
        /// <summary>
        /// Chooses the script manager template by language and view engine; with compression on,
        /// every "false" in it becomes "true". The isRazor parameter hides the static field of the
        /// same name.
        /// </summary>
        private string GetScriptManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string data = string.Empty;

            if (isCS)
            {
                if (isRazor)
                {
                    data = commonObjects.IsCompressScript ? commonObjects.CSharpRazorScriptMangerScript.Replace("false", "true") : commonObjects.CSharpRazorScriptMangerScript;
                }
                else
                {
                    data = commonObjects.IsCompressScript ? commonObjects.CSharpASPXScriptMangerScript.Replace("false", "true") : commonObjects.CSharpASPXScriptMangerScript;
                }
            }
            else
            {
                if (isRazor)
                {
                    data = commonObjects.IsCompressScript ? commonObjects.VBRazorcriptManagerScript.Replace("false", "true") : commonObjects.VBRazorcriptManagerScript;
                }
                else
                {
                    data = commonObjects.IsCompressScript ? commonObjects.VBASPXScriptManagerScript.Replace("false", "true") : commonObjects.VBASPXScriptManagerScript;
                }
            }
            return data;
        }

        /// <summary>
        /// Makes the same selection as GetScriptManager, but for the style manager templates and
        /// driven by IsCompressStyle.
        /// </summary>
        private string GetStyleManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string data = string.Empty;
            if (isCS)
            {
                if (isRazor)
                {
                    data = commonObjects.IsCompressStyle ? commonObjects.CSharpRazorStyleManagerScript.Replace("false", "true") : commonObjects.CSharpRazorStyleManagerScript;
                }
                else
                {
                    data = commonObjects.IsCompressStyle ? commonObjects.CSharpASPXStyleManagerScript.Replace("false", "true") : commonObjects.CSharpASPXStyleManagerScript;
                }
            }
            else
            {
                if (isRazor)
                {
                    data = commonObjects.IsCompressStyle ? commonObjects.VBRazorStyleManagerScript.Replace("false", "true") : commonObjects.VBRazorStyleManagerScript;
                }
                else
                {
                    data = commonObjects.IsCompressStyle ? commonObjects.VBASPXStyleManagerScript.Replace("false", "true") : commonObjects.VBASPXStyleManagerScript;
                }
            }
            return data;
        }
    }
}
