/*
 * Supports the project wizard with file and environment work. It finds where a file sits under a
 * folder tree and reads the target framework from a project file, a solution file or Web.config.
 * It checks the registry for installed .NET SDKs. It inserts or removes the license registration
 * call and its import in Global.asax or Startup.cs, and adds the EJ2 entries to an MVC Views
 * Web.config and layout. It also lists script files from XML configuration and installs NuGet
 * packages from a local folder. Most failures are logged through SyncfusionLogger using
 * ProjectConfig and assemblyPath, but the Global.asax and namespace methods have no catch and let
 * exceptions reach their caller.
 */
using EnvDTE;
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell;
using Microsoft.Win32;
using NuGet;
using NuGet.VisualStudio;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// method for getting project location of script file
        /// </summary>
        /// <param name="rootPath"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string GetScriptFileProjectLocation(string rootPath, string filename)
        {
            string projectLocation = string.Empty;
            try
            {
                // A match directly under rootPath is only provisional, because the recursive scan
                // below still runs and the first subdirectory holding the file replaces it. The
                // result stays empty when no directory has the file.
                if (File.Exists(Path.Combine(rootPath, filename)))
                {
                    projectLocation = rootPath;
                }
                // GetDirectories with AllDirectories lists the whole tree before the loop starts.
                // An unreadable folder anywhere below rootPath throws here, and the catch then
                // returns an empty string even when rootPath itself held the file.
                var directories = Directory.GetDirectories(rootPath, "*", SearchOption.AllDirectories);
                foreach (var directory in directories)
                {
                    if (File.Exists(System.IO.Path.Combine(directory, filename)))
                    {
                        projectLocation = directory;
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                // The failure is logged with the solution path, the project name and the
                // Log4net.config beside assemblyPath. The other catch blocks of this class repeat
                // the same logging call.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                return string.Empty;
            }
            return projectLocation;
        }

        /// <summary>
        /// Method to get the .NET Framework version
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <returns></returns>
        public string GetApplicationFrameworkVersion(string projectFilePath)
        {
            string version = string.Empty;
            try
            {
                // Gets the csproj file content
                XmlDocument fileDoc = new XmlDocument();
                // Load throws on a missing or malformed project file. The catch then logs the
                // error, shows a message, and the method returns the empty string.
                fileDoc.Load(projectFilePath);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(fileDoc.NameTable);
                // The x prefix is bound to the MSBuild 2003 namespace, so the XPath below only
                // finds TargetFrameworkVersion in project files whose elements are in that
                // namespace. For example, <TargetFrameworkVersion>v4.7.2</TargetFrameworkVersion>
                // yields "v4.7.2".
                nsmgr.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");

                // Gets the .NET Framework version
                version = fileDoc.SelectSingleNode("//x:TargetFrameworkVersion", nsmgr) == null ? fileDoc.InnerText.ToString() : fileDoc.SelectSingleNode("//x:TargetFrameworkVersion", nsmgr).InnerText.ToString();
            }
            catch (System.Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                this.ShowMessage("An Exception has been occurred while getting the Visual Studio Framework version of the project.");
            }
            return version;
        }

        /// <summary>
        /// Method for getting the framework version of asp.net and mvc website
        /// </summary>
        /// <param name="dte"></param>
        /// <returns></returns>
        public string WebSiteFrameWorkVersion(DTE2 dte)
        {
            string frameWorkVersion = string.Empty;
            try
            {
                // A saved solution has a file path in FullName, and its .sln text is scanned. An
                // empty FullName sends the method to the website's Web.config instead.
                if (dte.Solution.FullName != string.Empty)
                {
                    StreamReader streamReader = new StreamReader(dte.Solution.FullName);
                    string textLine = string.Empty;
                    int LineCounter = 0;
                    // Only the first line containing TargetFrameworkMoniker is used. The value is
                    // the text between that line's first and second '=', kept with any quotes and
                    // spaces it carries. It stays empty when no line matches.
                    while ((textLine = streamReader.ReadLine()) != null)
                    {
                        if (textLine.Contains("TargetFrameworkMoniker"))
                        {
                            frameWorkVersion = textLine.Split('=')[1];
                            break;
                        }

                        LineCounter++;
                    }
                    streamReader.Close();
                }
                else
                {

                    // FindProjectItem is called twice, once to test for a Web.config and once to
                    // load its FileNames[1]. The element read is system.web/httpRuntime below the
                    // loaded root, and a missing system.web element throws and is caught below.
                    XElement xmlEle = dte.Solution.FindProjectItem("Web.config") != null ? XElement.Load(dte.Solution.FindProjectItem("Web.config").FileNames[1])
                        .Element("system.web").Element("httpRuntime") : null;
                    if (xmlEle != null)
                    {
                        // The attribute value gets a "v" prefix, so targetFramework="4.5" gives
                        // "v4.5". A missing targetFramework attribute makes Value throw, which
                        // ends in the message box below.
                        frameWorkVersion = "v" + xmlEle.Attribute("targetFramework").Value;
                    }
                }

            }

            catch (System.Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show("An exception throws while getting the target framework of the website.", "Exception!");
            }

            return frameWorkVersion;
        }

        /// <summary>
        /// Method to check whether dot net core 2.0 is installed in the user system or not
        /// </summary>
        /// <returns></returns>
        public static bool IsDotNetCore20Installed()
        {
            try
            {
                RegistryKey localKey;
                // A set ProgramFiles(x86) variable indicates 64-bit Windows, so the x64 SDK list
                // under Wow6432Node is read. Otherwise the x86 list is read.
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                {
                    localKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\dotnet\Setup\InstalledVersions\x64\sdk");
                }
                else
                {
                    localKey = Registry.LocalMachine.OpenSubKey(@"Software\dotnet\Setup\InstalledVersions\x86\sdk");
                }

                bool isDotNetCore20Installed = false; ;

                if (localKey != null)
                {
                    // The value names of the sdk key are compared as version strings. The check
                    // passes on the first name starting with "2", such as "2.1.202", and an absent
                    // key leaves the result false.
                    foreach (var valueName in localKey.GetValueNames())
                    {
                        if (valueName.StartsWith("2"))
                        {
                            isDotNetCore20Installed = true;
                            break;
                        }
                    }
                }
                return isDotNetCore20Installed;
            }
            catch (Exception)
            {
                // Any registry error, such as denied access, is reported as not installed rather
                // than thrown.
                return false;
            }
        }

        /// <summary>
        /// Method to check whether dot net core sdk installed in the user system or not
        /// </summary>
        /// <param name="coreVersion"></param>
        /// <returns></returns>
        public static bool IsDotNetCoreSdkInstalled(string coreVersion)
        {
            try
            {
                RegistryKey localKey;
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                {
                    localKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\dotnet\Setup\InstalledVersions\x64\sdk");
                    // When the x64 key is absent, the arm64 SDK list is tried next. The same
                    // fallback applies on the non-Wow6432Node path below.
                    if (localKey == null)
                    {
                        localKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\dotnet\Setup\InstalledVersions\arm64\sdk");
                    }
                }
                else
                {
                    localKey = Registry.LocalMachine.OpenSubKey(@"Software\dotnet\Setup\InstalledVersions\x86\sdk");
                    if (localKey == null)
                    {
                        localKey = Registry.LocalMachine.OpenSubKey(@"Software\dotnet\Setup\InstalledVersions\arm64\sdk");
                    }
                }

                bool isDotnetSdkInstalled = false; ;

                if (localKey != null)
                {
                    foreach (var valueName in localKey.GetValueNames())
                    {
                        // The match is a plain substring test, so coreVersion "3.1" is satisfied
                        // by a value name such as "3.1.426". The first hit ends the scan, and any
                        // registry error returns false.
                        if (valueName.Contains(coreVersion))
                        {
                            isDotnetSdkInstalled = true;
                            break;
                        }
                    }
                }
                return isDotnetSdkInstalled;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method to change global.asax file in the project
        /// </summary>
        /// <param name="configPath"></param>
        /// <param name="key"></param>
        /// <param name="platform"></param>
        public void addGlobalAsaxEntries(string configPath, string key, string platform)
        {
            // Nothing happens when configPath does not exist. Each write below saves the whole
            // file again with the encoding GetEncodingFormat returns for that path.
            if (File.Exists(configPath))
            {
                var content = File.ReadAllText(configPath);
                // With no registration call yet, one is inserted after a method header chosen by
                // platform and file type. With an existing call, only the call is rewritten with
                // the new key in the else branch below, so repeated runs keep a single
                // registration.
                if (!content.Contains("SyncfusionLicenseProvider.RegisterLicense"))
                {
                    if (platform.Equals(PlatFormName.ASPNETCORE.ToString()))
                    {
                        // The pattern spans the Startup constructor signature up to its opening
                        // brace, possibly across lines through \s*. The call is placed on the line
                        // after that brace, and string.Replace swaps every occurrence of the
                        // matched text, not just the first.
                        Match match1 = Regex.Match(content, "Startup\\(.*\\)\\s*{");
                        if (match1.Success)
                        {
                            content = content.Replace(match1.Value, match1.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");");
                            File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                        }
                    }
                    else if (platform.Equals(PlatFormName.MVC.ToString()) || platform.Equals(PlatFormName.WEBSITE.ToString()) || platform.Equals(PlatFormName.ASPNET.ToString()))
                    {
                        // The .vb and .cs checks run before the WEBSITE check, so a website with a
                        // Global.asax code-behind file is edited through them. The WEBSITE branch
                        // only handles other paths, such as a Global.asax with inline script.
                        if (configPath.Contains("Global.asax.vb"))
                        {
                            // In VB the pattern takes the rest of the Application_Start line plus
                            // the line break and indentation after it. The inserted call therefore
                            // starts on a fresh line and carries no semicolon.
                            Match match1 = Regex.Match(content, "Application_Start.*\\s*");
                            if (match1.Success)
                            {
                                content = content.Replace(match1.Value, match1.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\")");
                                File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                            }
                        }
                        else if (configPath.Contains("Global.asax.cs"))
                        {
                            // The C# pattern must reach an opening brace after Application_Start.
                            // A file where no brace follows is left unchanged and not written.
                            Match match1 = Regex.Match(content, "Application_Start.*\\s*{");
                            if (match1.Success)
                            {
                                content = content.Replace(match1.Value, match1.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");");
                                File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                            }
                        }
                        else if (platform.Equals(PlatFormName.WEBSITE.ToString()))
                        {
                            string textContent = File.ReadAllText(configPath);
                            // The script language comes from the page directive, compared in lower
                            // case, so Language="VB" and language="vb" both match. A file
                            // declaring neither language is left as it is.
                            if (textContent.ToLower().Contains("language=\"vb\""))
                            {
                                Match match1 = Regex.Match(content, "Application_Start.*\\s*");
                                if (match1.Success)
                                {
                                    content = content.Replace(match1.Value, match1.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\")");
                                    File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                                }
                            }
                            else if (textContent.ToLower().Contains("language=\"c#\""))
                            {
                                Match match1 = Regex.Match(content, "Application_Start.*\\s*{");
                                if (match1.Success)
                                {
                                    content = content.Replace(match1.Value, match1.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");");
                                    File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The dot in the pattern matches any character. The match covers the rest of
                    // the existing call's line and the whitespace after it, and that whole span
                    // becomes a fresh call with the new key followed by a newline.
                    Match match1 = Regex.Match(content, "SyncfusionLicenseProvider.RegisterLicense.*\\s*");

                    if (match1.Success)
                    {
                        content = content.Replace(match1.Value, "SyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");\n");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                }
                // The import step works on the in-memory content, which already holds any change
                // made above, so the write here saves both edits.
                if (!platform.Equals(PlatFormName.ASPNETCORE.ToString()))
                {
                    if (configPath.Contains("Global.asax.cs") && !content.Contains("using Syncfusion.Licensing"))
                    {
                        // The using is only added when the file contains the exact text "using
                        // System;". A file without it is written back unchanged.
                        content = content.Replace("using System;", "using System;\nusing Syncfusion.Licensing;");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                    else if (configPath.Contains("Global.asax.vb") && !content.Contains("Imports Syncfusion.Licensing"))
                    {
                        // The "\n" prefix placed before the import here is what
                        // RemoveGlobalAsaxEntries looks for when it takes the import out again.
                        content = content.Replace("Imports System", "Imports System\nImports Syncfusion.Licensing");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                    else if (platform.Equals(PlatFormName.WEBSITE.ToString()) && !content.Contains("<%@ Import Namespace=\"Syncfusion.Licensing\" %>"))
                    {
                        // The directive is placed right after the System.Web.Routing import
                        // directive. A Global.asax without that exact directive gets no licensing
                        // import.
                        content = content.Replace("<%@ Import Namespace=\"System.Web.Routing\" %>", "<%@ Import Namespace=\"System.Web.Routing\" %>\n<%@ Import Namespace=\"Syncfusion.Licensing\" %>");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                }
                else
                {
                    if (configPath.Contains("Startup.cs") && !content.Contains("using Syncfusion.Licensing"))
                    {
                        // Startup.cs gets its licensing using the same way as Global.asax.cs, and
                        // only when the exact "using System;" line exists.
                        content = content.Replace("using System;", "using System;\nusing Syncfusion.Licensing;");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                }
            }
        }

        /// <summary>
        /// Method to remove the entries from the global asax file while renewing the license key
        /// </summary>
        /// <param name="configPath"></param>
        /// <param name="platform"></param>
        public void RemoveGlobalAsaxEntries(string configPath, string platform)
        {
            // This method undoes addGlobalAsaxEntries when a key is renewed. It removes the call
            // and the licensing import, so a later add inserts them afresh.
            if (File.Exists(configPath))
            {
                var content = File.ReadAllText(configPath);
                if (content.Contains("SyncfusionLicenseProvider.RegisterLicense"))
                {
                    // The removed span runs from the call to the end of its line plus all
                    // whitespace after it. The next line's indentation disappears with it.
                    Match match1 = Regex.Match(content, "SyncfusionLicenseProvider.RegisterLicense.*\\s*");

                    if (match1.Success)
                    {
                        content = content.Replace(match1.Value, "");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                }
                if (!platform.Equals(PlatFormName.ASPNETCORE.ToString()))
                {
                    if (configPath.Contains("Global.asax.cs") && content.Contains("using Syncfusion.Licensing"))
                    {
                        // The leading "\n" mirrors how the add method inserted the import, so the
                        // line vanishes without leaving a blank one. An import written with
                        // another line break before it is not matched.
                        content = content.Replace("\nusing Syncfusion.Licensing;", "");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                    else if (configPath.Contains("Global.asax.vb") && content.Contains("Imports Syncfusion.Licensing"))
                    {
                        content = content.Replace("\nImports Syncfusion.Licensing", "");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                    else if (platform.Equals(PlatFormName.WEBSITE.ToString()) && content.Contains("<%@ Import Namespace=\"Syncfusion.Licensing\" %>"))
                    {
                        content = content.Replace("\n<%@ Import Namespace=\"Syncfusion.Licensing\" %>", "");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                }
                else
                {
                    if (configPath.Contains("Startup.cs") && content.Contains("using Syncfusion.Licensing"))
                    {
                        // For Startup.cs the newline is not part of the removed text, so an empty
                        // line remains where the using was.
                        content = content.Replace("using Syncfusion.Licensing;", "");
                        File.WriteAllText(configPath, content, GetEncodingFormat(configPath));
                    }
                }
            }
        }

        /// <summary>
        /// Method to add name space in web.config and _Layout.cshtml
        /// </summary>
        /// <param name="projectPath"></param>
        public void AddNameSpace(string projectPath)
        {
            // Both files must exist under the project folder. A missing file throws to the caller
            // because this method has no catch.
            string webConfigPath = projectPath + "\\Views\\Web.config";
            string layoutFilePath = projectPath + "\\Views\\Shared\\_Layout.cshtml";
            string layoutContent;
            // The whole Web.config text is checked for Syncfusion.EJ2. Any existing mention skips
            // both the assembly entry and the namespace entry, which keeps repeated calls from
            // adding duplicates.
            if (!File.ReadAllText(webConfigPath).Contains("Syncfusion.EJ2"))
            {
                XmlDocument doc = new XmlDocument();

                doc.Load(webConfigPath);

                //Create the root element
                XmlNode element = doc.SelectSingleNode(@"configuration/system.web/compilation/assemblies");
                XmlNode root = null;
                XmlAttribute attribute = doc.CreateAttribute("assembly");
                attribute.Value = "Syncfusion.EJ2, Culture=neutral";
                XmlNode rootElement = null;
                // If the compilation/assemblies path is missing, a compilation element holding
                // assemblies and the add entry is built and appended to system.web. Otherwise only
                // an add element with the assembly attribute goes into the existing assemblies
                // node.
                if (element == null)
                {
                    element = doc.SelectSingleNode("configuration/system.web");
                    root = doc.CreateNode(XmlNodeType.Element, "compilation", null);
                    XmlNode node = doc.CreateNode(XmlNodeType.Element, "assemblies", null);
                    rootElement = doc.CreateNode(XmlNodeType.Element, "add", null);
                    rootElement.Attributes.Append(attribute);
                    node.AppendChild(rootElement);
                    root.AppendChild(node);
                }
                else
                {
                    root = doc.CreateNode(XmlNodeType.Element, "add", null);
                    root.Attributes.Append(attribute);
                }
                element.AppendChild(root);


                // The razor pages/namespaces node has to exist. If it is missing, AppendChild on
                // null throws before Save, and Web.config stays unchanged on disk.
                element = doc.SelectSingleNode("configuration/system.web.webPages.razor/pages/namespaces");
                root = doc.CreateNode(XmlNodeType.Element, "add", null);
                attribute = doc.CreateAttribute("namespace");
                attribute.Value = "Syncfusion.EJ2";
                root.Attributes.Append(attribute);
                element.AppendChild(root);

                //Save the document
                doc.Save(webConfigPath);
            }

            layoutContent = File.ReadAllText(layoutFilePath);
            // The script manager call is inserted before every </body> in the layout, and only
            // when the call is absent. A layout without </body> is written back unchanged.
            if (!layoutContent.Contains("@Html.EJS().ScriptManager()"))
            {
                layoutContent = layoutContent.Replace("</body>", "@Html.EJS().ScriptManager()" + Environment.NewLine + "</body>");
                File.WriteAllText(layoutFilePath, layoutContent, GetEncodingFormat(layoutFilePath));
            }
        }

        /// <summary>
        /// Method to get the list of script files
        /// </summary>
        /// <returns></returns>
        public List<string> GetScriptFilesList(string platForm, bool IsCallFromSampleCreator, string selectedProjectType)
        {
            List<string> files = new List<string>();
            string xmlPath = string.Empty;
            try
            {
                // The mvc test is case-insensitive. Sample creator calls read from
                // assemblyPath\Web\Resources, and other calls read from the Resources folder
                // beside the executing assembly.
                if (IsCallFromSampleCreator)
                    xmlPath = (platForm.ToLower().Equals("mvc")) ?
                        assemblyPath + "\\Web\\Resources\\SyncProductsJS.xml" : assemblyPath + "\\Web\\Resources\\BlazorTemplateConfiguration.xml";
                else
                    xmlPath = (platForm.ToLower().Equals("mvc")) ?
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles\\Assembly.XML" :
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles\\BlazorTemplateConfiguration.XML";
                // The query walks Products, then each Product, then its ScriptFiles and every
                // FileName below them, in document order. Names repeated across products are kept.
                foreach (XElement script in (from products in (from product in XDocument.Load(xmlPath).Elements("Products").ToList() select product).Elements("Product").ToList() select products).Elements("ScriptFiles").Descendants(XName.Get("FileName")))
                {
                    // Sample creator and mvc calls take every FileName. Other platforms keep only
                    // entries whose ProjectType attribute contains selectedProjectType as a
                    // substring. A FileName without ProjectType throws, and the catch then returns
                    // the names gathered before it.
                    if (IsCallFromSampleCreator)
                        files.Add(script.Attribute("Name").Value);
                    else if (!platForm.ToLower().Equals("mvc") && script.Attribute("ProjectType").Value.Contains(selectedProjectType))
                        files.Add(script.Attribute("Name").Value);
                    else if (platForm.ToLower().Equals("mvc"))
                        files.Add(script.Attribute("Name").Value);
                }
            }

            catch (System.Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            return files;
        }


        /// <summary>
        /// Method to install all the required NuGet packages in the project
        /// </summary>
        /// <param name="platForm"></param>
        /// <param name="wizardproject"></param>
        /// <param name="mvcVersion"></param>
        /// <param name="_nugetService"></param>
        /// <param name="IsCallFromSampleCreator"></param>
        /// <param name="dte"></param>
        public void NugetPackagesInstallation(PlatFormName platForm, Project wizardproject, string mvcVersion, ServiceProvider _nugetService, bool IsCallFromSampleCreator, DTE2 dte)
        {
            try
            {
                Uri uri = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase));
                // The configuration comes from the installed build location for the sample
                // creator, and otherwise from the ASP.NET MVC resources beside the assembly.
                string storageDirectory = (IsCallFromSampleCreator) ?
                    GetBuildInstalledLocation(platForm) + "\\Resources\\ProjectConfigurations.xml" : uri.ToString() + "\\Resources\\ASP.NET MVC\\XmlFiles\\ProjectConfigurations.xml";
                var package = XDocument.Load(storageDirectory).Elements("ProjectConfigurations").ToList().Elements("Packages").ToList();
                // Versions "10.0", "11.0", "12.0" and "14.0" map to VS2010 through VS2015, and any
                // other value is treated as VS2017. Below, this value is only passed when locating
                // the MVC4 install path.
                ProjectVSVersion vsVersion = dte.Version.Equals("10.0") ? ProjectVSVersion.VS2010 :
                    dte.Version.Equals("11.0") ? ProjectVSVersion.VS2012 : dte.Version.Equals("12.0") ? ProjectVSVersion.VS2013 : dte.Version.Equals("14.0") ? ProjectVSVersion.VS2015 : ProjectVSVersion.VS2017;
                // Only Packages elements whose MVCVersion attribute equals mvcVersion contribute.
                // Each package element below them adds its id to the list of wanted packages.
                var currentVersion = (from packageElement in package.Cast<XElement>() where packageElement.Attribute("MVCVersion").Value.Equals(mvcVersion) select packageElement).ToList();
                List<string> nugetpackages = new List<string>();
                foreach (XElement packageId in currentVersion.Descendants(XName.Get("package")))
                {
                    nugetpackages.Add(packageId.Attribute("id").Value);
                }
                IVsPackageInstaller packageInstaller = ((IComponentModel)_nugetService.GetService(typeof(SComponentModel))).GetService<IVsPackageInstaller>();
                FindInstalledMVCVersions findMVCVersions = new FindInstalledMVCVersions();
                string packageLocation = (mvcVersion.Contains("MVC4")) ? findMVCVersions.ASPMVC4InstalledPath(vsVersion) : findMVCVersions.ASPMVC5InstalledPath();
                // If the found install path does not already mention packages (case-insensitive),
                // its Packages subfolder is used as the local package source.
                packageLocation = (packageLocation.ToLower().Contains("packages")) ? packageLocation : Path.Combine(packageLocation, "Packages");

                string[] packages = System.IO.Directory.GetFiles(packageLocation, "*.nupkg");
                Dictionary<string, List<string>> packageInfo = new Dictionary<string, List<string>>();
                foreach (var packageName in packages)
                {
                    var nugetName = Path.GetFileName(packageName);
                    // The id is cut from the file name. For Microsoft.AspNet.Mvc.5.2.3.nupkg,
                    // splitting on runs of characters that are neither letters nor dots gives
                    // "Microsoft.AspNet.Mvc." first, and dropping its last dot yields
                    // Microsoft.AspNet.Mvc.
                    var name = Regex.Split(nugetName, "[^a-zA-Z\\.]+");
                    nugetName = name[0].ToString().Remove(name[0].Count() - 1, 1);
                    // For the same name, splitting on runs of characters that are neither digits
                    // nor dots yields "", ".", ".", ".5.2.3." and "". The second-to-last piece,
                    // stripped of its leading and trailing dot, gives 5.2.3.
                    var aa = Regex.Split(Path.GetFileName(packageName), "[^0-9\\.]+");
                    var version = aa[aa.Count() - 2].ToString().Remove(0, 1);
                    if (!string.IsNullOrEmpty(version))
                    {
                        version = version.Remove(version.Count() - 1, 1);
                    }
                    int result = 0;
                    int.TryParse(version.Replace(".", ""), out result);
                    List<string> versions = new List<string>();
                    // Versions are grouped per id, so several nupkg files of one package collect
                    // into one list.
                    if (packageInfo.ContainsKey(nugetName))
                    {
                        packageInfo[nugetName].Add(version);
                    }
                    else
                    {
                        versions.Add(version);
                        packageInfo.Add(nugetName, versions);
                    }
                }
                foreach (KeyValuePair<string, List<string>> entry in packageInfo)
                {
                    // Only packages present both in the local folder and in the configuration list
                    // are installed, in the dictionary's enumeration order.
                    if (nugetpackages.Contains(entry.Key))
                    {
                        string leatestVersion = string.Empty;
                        string[] parsedPreviousVersion = null;
                        // A single version is used as it is. With several versions, each one is
                        // compared with the one before it through GetNugetVersion, and the result
                        // of the last compared pair is kept.
                        foreach (string value in entry.Value)
                        {
                            if (entry.Value.Count > 1)
                            {
                                string[] parsedCurrentVersion = value.ToString().Split('.');
                                if (parsedPreviousVersion != null)
                                {
                                    leatestVersion = GetNugetVersion(parsedCurrentVersion,parsedPreviousVersion);                                  
                                    parsedPreviousVersion = parsedCurrentVersion;
                                }
                                else
                                    parsedPreviousVersion = parsedCurrentVersion;
                            }
                            else
                            {
                                leatestVersion = value;
                            }
                        }
                        if(!IsCallFromSampleCreator)
                        dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Adding " + entry.Key + " to the project...";

                        // The package is installed from the local folder at the chosen version,
                        // with dependencies resolved because ignoreDependencies is false. The
                        // status bar text is set only for wizard runs.
                        packageInstaller.InstallPackage(packageLocation, wizardproject, entry.Key, leatestVersion, false);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Sample creator runs write only the stack trace to the error log file and show no
                // dialog. Wizard runs use the shared logger and show a message box. Either way the
                // exception ends the loop, so the remaining packages are not installed.
                if (IsCallFromSampleCreator)
                    _errorLog.LogExceptionMessageToFile("ProjectWizardBase.cs - NugetPackagesInstallation() - " + e.StackTrace);
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    MessageBox.Show("An Exception occurred while installing NuGet packages.", "Error");
                }
            }
        }



    }

}
