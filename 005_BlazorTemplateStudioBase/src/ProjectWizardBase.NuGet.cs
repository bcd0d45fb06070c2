/*
 * Sets up NuGet package references for projects created by a Visual Studio template wizard, along
 * with the helpers that feed that work. One path builds a packages.config from bundled XML
 * resources and patches the new .csproj and Views\web.config on disk. It then runs nuget.exe
 * restore and update against the solution. Another path renders PackageReference lines, or
 * installs packages through Visual Studio's package installer, trying the user NuGet cache first
 * (which the xcopy helper fills) and then nuget.org. Other helpers work out which packages a
 * selection still lacks, rewrite .NET Standard package names and versions, and map or strip
 * renamed packages. Most failures go to the shared logger, using the class-level solution path,
 * project name and assembly path, and many are also shown in a message box.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell;
using NuGet;
using NuGet.VisualStudio;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json;
using BlazorTemplateStudioBase;
using Microsoft.VisualStudio.Shell.Interop;
using Task = System.Threading.Tasks.Task;
using ProjectJson = WebProjectWizardBase.ProjectJson;

namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        public void TestingAutomationNuGetInstall(PlatFormName platForm, Project wizardproject, string studioVersion, string selectedasset, string ProjectPath, string solutionName, string mvcVersion, DTE2 dte)
        {
            try
            {
                // Every product package entry below gets this fixed version, with "-beta" appended
                // when isBetaBuild says so, whatever value the caller passed in.
                studioVersion = "17.4.0.39";

                // Both resource XML files are located relative to the folder of the executing
                // assembly's CodeBase.
                var dir = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase));
                string parent = dir.ToString();

                // Collects the Packages elements under the ProjectConfigurations root. Each one
                // must carry an MVCVersion attribute: a missing attribute throws on .Value and
                // sends the whole method to the catch.
                List<XElement> XPackages = XDocument.Load(parent + "\\Resources\\ASP.NET MVC\\XmlFiles\\ProjectConfigurations.xml").Elements("ProjectConfigurations").ToList().Elements("Packages").ToList();
                // Maps the DTE version string to the enum: "10.0", "11.0", "12.0" and "14.0" give
                // VS2010 through VS2015, and any other value, such as "17.0", falls through to
                // VS2017. The result is only used for the MVC4 install-path lookup.
                ProjectVSVersion projectVSVersion = dte.Version.Equals("10.0") ? ProjectVSVersion.VS2010 : dte.Version.Equals("11.0") ? ProjectVSVersion.VS2012 : dte.Version.Equals("12.0") ? ProjectVSVersion.VS2013 : dte.Version.Equals("14.0") ? ProjectVSVersion.VS2015 : ProjectVSVersion.VS2017;

                // Keeps only the configuration package sets whose MVCVersion equals the requested
                // mvcVersion exactly, case included.
                List<XElement> XPackagesForCore = XPackages.Where(packages => packages.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();

                parent = dir.ToString();

                var xProducts = XDocument.Load(parent + "\\Resources\\ASP.NET MVC\\XmlFiles\\Assembly.XML").Elements("Products").ToList();
                List<XElement> xProductsPackages = xProducts.Elements("Product").Elements("Packages").ToList();
                // Applies the same exact MVCVersion filter to the product package sets from
                // Assembly.XML.
                xProductsPackages = xProductsPackages.Where(packages => packages.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();

                string packages_list = string.Empty;
                // Configuration packages are copied verbatim as XML text, so they keep their own
                // id and version attributes.
                foreach (XElement package in XPackagesForCore.Descendants(XName.Get("package")))
                {
                    packages_list = packages_list + Environment.NewLine + package.ToString();
                }
                // The beta suffix is applied after the configuration packages are copied, so it
                // affects only the product entries written below.
                if (isBetaBuild(studioVersion))
                {
                    studioVersion = studioVersion + "-beta";
                }
                foreach (XElement xelement in xProductsPackages.Descendants(XName.Get("package")))
                {
                    string packages = "<package id=" + '"' + xelement.Attribute("id").Value + '"' + " version=" + '"' + studioVersion + '"' + "/>";
                    packages_list = packages_list + Environment.NewLine + packages;
                }
                // JSNuget packages are added only when the selected asset is "nuget", compared
                // case-insensitively.
                if (selectedasset.ToLower() == "nuget")
                {
                    var blazorNuGets = xProducts.Elements("Product").Elements("JSNuget").ToList();
                    foreach (XElement xelement in blazorNuGets.Descendants(XName.Get("package")))
                    {
                        string packages = "<package id=" + '"' + xelement.Attribute("id").Value + '"' + " version=" + '"' + studioVersion + '"' + "/>";
                        packages_list = packages_list + Environment.NewLine + packages;
                    }
                }
                FindInstalledMVCVersions installedMVCVersions = new FindInstalledMVCVersions();
                string nugetPackages = string.Empty;
                // The MVC4 lookup depends on the Visual Studio version, while every other
                // mvcVersion uses the MVC5 lookup. The result becomes the first local package
                // source for nuget.exe.
                nugetPackages = (mvcVersion.Contains("MVC4")) ? installedMVCVersions.ASPMVC4InstalledPath(projectVSVersion) : installedMVCVersions.ASPMVC5InstalledPath();
                // "Packages" is appended unless the path already contains "packages" anywhere, in
                // any case.
                nugetPackages = (nugetPackages.ToLower().Contains("packages")) ? nugetPackages : Path.Combine(nugetPackages, "Packages");

                // File.CreateText overwrites any existing packages.config. The collected entries
                // are wrapped in a single packages root.
                using (StreamWriter writer = File.CreateText(ProjectPath + "\\packages.config"))
                {
                    writer.WriteLine("<packages>");
                    writer.WriteLine(packages_list);
                    writer.WriteLine("</packages>");
                }
                // The file is added to the project and the project is saved before the .csproj
                // text is edited on disk.
                wizardproject.ProjectItems.AddFromFile(ProjectPath + "\\packages.config");
                wizardproject.Save("");
                String project_content = string.Empty;
                // The project file is assumed to be named after the solution and to sit directly
                // in ProjectPath.
                using (StreamReader sr = new StreamReader(ProjectPath + "\\" + solutionName + ".csproj"))
                {
                    project_content = sr.ReadToEnd();
                    // The reader is closed inside the using block so the same file can be
                    // recreated and rewritten a few lines below.
                    sr.Close();
                    // These are exact-text replacements; an import written with different spacing
                    // or attributes is left in place.
                    project_content = project_content.Replace("<Import Project=\"$(VSToolsPath)\\WebApplications\\Microsoft.WebApplication.targets\" Condition=\"'$(VSToolsPath)' != ''\" />", "");
                    project_content = project_content.Replace("<Import Project=\"$(MSBuildExtensionsPath32)\\Microsoft\\VisualStudio\\v10.0\\WebApplications\\Microsoft.WebApplication.targets\" Condition=\"false\" />", "");
                    File.Create(ProjectPath + "\\" + solutionName + ".csproj").Close();
                    // The edited text is written back using the encoding that GetEncodingFormat
                    // returns for this path.
                    File.WriteAllText(ProjectPath + "\\" + solutionName + ".csproj", project_content, GetEncodingFormat(ProjectPath + "\\" + solutionName + ".csproj"));
                }
                using (StreamReader sr = new StreamReader(ProjectPath + "\\Views\\web.config"))
                {
                    project_content = sr.ReadToEnd();
                    sr.Close();
                    // Only this exact assembly string is replaced; other Razor version strings
                    // stay as they are.
                    project_content = project_content.Replace("System.Web.WebPages.Razor, Version=2.0.0.0", "System.Web.WebPages.Razor, Version=3.0.0.0");
                    File.Create(ProjectPath + "\\Views\\web.config").Close();
                    File.WriteAllText(ProjectPath + "\\Views\\web.config", project_content, GetEncodingFormat(ProjectPath + "\\Views\\web.config"));

                }
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // nuget.exe is expected in the folder of the process's entry assembly.
                process.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
                // The solution file is looked for in the parent of ProjectPath. The -source value
                // is one quoted, semicolon-separated list: the local MVC packages folder, the user
                // NuGet cache, and the nuget.org v3 feed.
                process.StartInfo.Arguments = "restore " + '"' + Directory.GetParent(ProjectPath).ToString() + "\\" + solutionName + ".sln" + '"' + " -source " + '"' + nugetPackages + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\" + ";" + "https://api.nuget.org/v3/index.json" + '"';
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.Verb = "runas";
                process.Start();
                // Blocks until restore finishes; the exit code is not checked, so update runs
                // either way.
                process.WaitForExit();

                // Clears the files in the solution-level packages folder between restore and
                // update, keeping its folder structure.
                EmptyFolder(new DirectoryInfo(Path.Combine(Directory.GetParent(ProjectPath).ToString(), "packages")));

                System.Diagnostics.Process updateProcess = new System.Diagnostics.Process();
                updateProcess.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
                // Uses the same three sources as restore. -FileConflictAction Overwrite lets
                // update replace project files touched by packages without prompting.
                updateProcess.StartInfo.Arguments = "update " + '"' + Directory.GetParent(ProjectPath).ToString() + "\\" + solutionName + ".sln" + '"' + " -source " + "\"" + nugetPackages + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\" + ";" + "https://api.nuget.org/v3/index.json" + "\" -FileConflictAction Overwrite";
                updateProcess.StartInfo.UseShellExecute = false;
                updateProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                updateProcess.StartInfo.Verb = "runas";
                updateProcess.Start();
                updateProcess.WaitForExit();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }

        /// <summary>
        /// Recursively deletes every file under the folder but keeps the folder and all of its
        /// subfolders. A folder that does not exist is a no-op, and a file that cannot be deleted
        /// throws to the caller.
        /// </summary>
        public static void EmptyFolder(DirectoryInfo directoryInfo)
        {
            if (Directory.Exists(directoryInfo.FullName))
            {
                foreach (FileInfo file in directoryInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (DirectoryInfo subDirectory in directoryInfo.GetDirectories())
                {
                    EmptyFolder(subDirectory);
                }
            }
        }
        /// <summary>
        /// Add NuGet entries for .NET Core
        /// </summary>
        /// <param name="project"></param>
        /// <param name="dte"></param>
        /// <param name="nugetDetails"></param>
        /// <param name="projectName"></param>
        /// <param name="targetPlatform"></param>
        /// <param name="targetCoreVersion"></param>
        /// <returns>NuGet Package names with version</returns>
        public string AddASPNETCorePackageEntries(EnvDTE.Project project, DTE2 dte, Dictionary<string, string> nugetDetails, string projectName, string targetPlatform, string targetCoreVersion)
        {
            // Builds one PackageReference line per dictionary entry (key is the package id, value
            // the version), each indented four spaces and joined by newlines, ready to insert into
            // a .csproj. For example, {A:1.0, B:2.0} gives two lines, "    <PackageReference
            // Include="A" Version="1.0" />" and the same for B. An empty dictionary returns an
            // empty string, and any failure logs, shows the message and returns null.
            try
            {
                var nugetEntryString = string.Empty;
                var nugetPath = string.Empty;
                XElement coreXElement;
                foreach (KeyValuePair<string, string> nuget in nugetDetails)
                {
                    dte.StatusBar.Text = "Syncfusion Essential JS 2: " + projectName + ", Adding" + nuget.Key + " to the project";
                    dte.StatusBar.Text = "Syncfusion: " + projectName + ", Adding" + nuget.Key + " to the project";
                    nugetPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\" + ".nuget\\packages\\" + nuget.Key + "\\" + nuget.Value;
                    // For a Blazor project targeting ASPNETCore30, the dictionary's version is
                    // replaced by a fixed version string.
                    if (targetPlatform == "Blazor" && targetCoreVersion == "ASPNETCore30")
                    {
                        // The XML is built by string concatenation, so an id or version containing
                        // a quote makes Parse throw, which ends in the catch.
                        coreXElement = XElement.Parse("<PackageReference Include=" + '"' + nuget.Key + '"' + " Version=" + '"' + "17.3.0.18-beta" + '"' + "/>");
                    }
                    else
                    {
                        coreXElement = XElement.Parse("<PackageReference Include=" + '"' + nuget.Key + '"' + " Version=" + '"' + nuget.Value + '"' + "/>");
                    }
                    // The first entry gets no leading newline, so the result never starts with an
                    // empty line.
                    if (string.IsNullOrEmpty(nugetEntryString))
                    {
                        nugetEntryString = nugetEntryString + new string(' ', 4) + coreXElement.ToString();
                    }
                    else
                    {
                        nugetEntryString = nugetEntryString + Environment.NewLine + new string(' ', 4) + coreXElement.ToString();
                    }
                }
                return nugetEntryString;
            }
            catch (Exception exception)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(exception.Message);
                return null;
            }
        }
        /// <summary>
        /// Add the NuGet Packages using VS_NuGet for ASP.NET Core Project
        /// </summary>
        /// <param name="wizardproject"></param>
        /// <param name="_nugetService"></param>
        /// <param name="dte"></param>
        /// <param name="nugetDetails"></param>
        public void InstallNuGetForEJ2(Project wizardproject, ServiceProvider _nugetService, DTE2 dte, Dictionary<string, string> nugetDetails)
        {
            // Installs each package (id mapped to version) through Visual Studio's
            // IVsPackageInstaller, trying the package's versioned folder in the user NuGet cache
            // first and the nuget.org v3 feed on any failure. If the fallback also throws, the
            // outer catch ends the loop, so later packages are not installed, and the error is
            // logged and shown.
            try
            {
                var nugetPath = string.Empty;
                // The installer comes from the MEF component model exposed by the given service
                // provider; a provider without it throws here, before any package is tried.
                IVsPackageInstaller installer = ((IComponentModel)_nugetService.GetService(typeof(SComponentModel)))
                        .GetService<IVsPackageInstaller>();

                foreach (KeyValuePair<string, string> nuget in nugetDetails)
                {
                    nugetPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\" + ".nuget\\packages\\" + nuget.Key + "\\" + nuget.Value;
                    // The repository points at one package version folder, for example
                    // %USERPROFILE%\.nuget\packages\Foo\1.2.3.
                    var repo = PackageRepositoryFactory.Default.CreateRepository(nugetPath);
                    dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Adding " + nuget.Key + " to the project...";
                    try
                    {
                        // Dependencies are installed as well (ignoreDependencies is false), and
                        // assembly references are added.
                        installer.InstallPackage(repo, wizardproject, nuget.Key, nuget.Value, false, false);
                    }
                    catch (Exception)
                    {
                        installer.InstallPackage("https://api.nuget.org/v3/index.json", wizardproject, nuget.Key, nuget.Value, false);
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the modal dialog owned by the application's main window. OK shows only the OK
        /// button with focus, while any other button type shows Yes and No with focus on Yes. The
        /// call blocks until the dialog closes, and failures are only logged.
        /// </summary>
        private void ShowMessageBox(string headerText, string message, MessageBoxButtonType buttonType, bool isGacError = false)
        {
            try
            {
                CustomHyberMessageBox customHyberMessageBox = new CustomHyberMessageBox();
                customHyberMessageBox.headerText.Content = headerText;
                customHyberMessageBox.messageText.Text = message;
                if (buttonType == MessageBoxButtonType.OK)
                {
                    customHyberMessageBox.btnOK.Focus();
                    customHyberMessageBox.btnOK.Visibility = Visibility.Visible;
                    customHyberMessageBox.btnNo.Visibility = customHyberMessageBox.btnYes.Visibility = Visibility.Hidden;
                }
                else
                {
                    customHyberMessageBox.btnYes.Focus();
                    customHyberMessageBox.btnNo.Visibility = customHyberMessageBox.btnYes.Visibility = Visibility.Visible;
                    customHyberMessageBox.btnOK.Visibility = Visibility.Hidden;
                }
                customHyberMessageBox.Owner = System.Windows.Application.Current.MainWindow;
                customHyberMessageBox.ShowDialog();
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }
        /// <summary>
        /// Copies the folder InstalledLocation + "NuGetPackages\" into the user NuGet cache with
        /// xcopy. InstalledLocation must end with a path separator because it is joined by plain
        /// concatenation. If the folder is missing, nothing happens. dte must be non-null unless
        /// FromSampleCreator is true, because it is used for status text.
        /// </summary>
        public void CopySyncfusionNuGetPackages(string projectName = "", DTE2 dte = null, string InstalledLocation = "", bool FromSampleCreator = false)
        {
            try
            {
                string syncfusionNuGetPackagesPath = InstalledLocation + "NuGetPackages\\";
                var nugetPath = string.Empty;
                if (Directory.Exists(syncfusionNuGetPackagesPath))
                {
                    if (!FromSampleCreator)
                    {
                        dte.StatusBar.Text = "Syncfusion: " + projectName + ", Copying Syncfusion NuGet packages to cache location.";
                    }

                    System.Diagnostics.Process xCopyProcess = new System.Diagnostics.Process();
                    xCopyProcess.StartInfo.FileName = "xcopy";
                    string userprofilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\";
                    // /s copies subfolders (skipping empty ones), /i treats the destination as a
                    // folder, and /y overwrites existing files without prompting. Both paths are
                    // quoted so spaces survive.
                    xCopyProcess.StartInfo.Arguments = "" + '"' + syncfusionNuGetPackagesPath + "*" + '"' + " " + "" + '"' + userprofilePath + "" + '"' + " /s /i /y";
                    xCopyProcess.StartInfo.CreateNoWindow = true;
                    xCopyProcess.StartInfo.UseShellExecute = true;
                    xCopyProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    try
                    {
                        xCopyProcess.Start();
                        // Waits for xcopy to finish; its exit code is not examined.
                        xCopyProcess.WaitForExit();
                    }
                    catch (Exception e)
                    {
                        // Sample-creator runs write the stack trace to the error log file. Wizard
                        // runs log it and show it in a message box.
                        if (FromSampleCreator == true)
                            _errorLog.LogExceptionMessageToFile("ProjectWizardBase.cs" + " - " + "CopySyncfusionNuGetPackages()" + " - " + e.StackTrace);
                        else
                        {
                            SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                            System.Windows.Forms.MessageBox.Show(e.StackTrace);
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }

        }

        /// <summary>
        /// Sends a request to a public website with a five-second timeout, using the default
        /// network credentials for authenticating proxies. It returns true only on HTTP 200.
        /// Timeouts, name resolution failures and error statuses, which surface as WebException,
        /// all return false.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.google.com");
                request.Timeout = 5000;
                request.Credentials = CredentialCache.DefaultNetworkCredentials;
                if (((HttpWebResponse)request.GetResponse()).StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// For non-JSON files, every line containing any listed name (case-insensitive substring)
        /// is blanked in the whole text. The line break stays, and identical lines elsewhere are
        /// blanked too. For JSON files, matching keys are removed from the dependencies object and
        /// the file is rewritten indented, which drops its original formatting. Failures are only
        /// logged.
        /// </summary>
        public void RemoveOldSyncfusionEntry(string filepath, List<string> _missingNugetList)
        {
            try
            {
                String NugetReferenceLines;
                string xmlContents = File.ReadAllText(filepath);
                var removeNugetList = new List<string>();
                string nugetEntry = string.Empty;

                if (!Path.GetExtension(filepath).ToLower().Contains(".json"))
                {
                    NugetReferenceLines = File.ReadAllText(filepath);
                    using (var reader = new StreamReader(filepath))
                    {
                        string readLine = string.Empty;
                        string trimLine = string.Empty;

                        while ((readLine = reader.ReadLine()) != null)
                        {
                            foreach (var nuget in _missingNugetList)
                            {
                                // Substring matching means "Foo" also removes a line referencing
                                // "Foo.Bar".
                                if (readLine.ToLower().Contains(nuget.ToLower()))
                                {
                                    // Replace works on the full text read before the loop, so the
                                    // edit does not disturb the line-by-line reader.
                                    NugetReferenceLines = NugetReferenceLines.Replace(readLine, "");
                                }
                            }
                        }

                    }
                    File.WriteAllText(filepath, NugetReferenceLines, GetEncodingFormat(filepath));
                }
                else
                {
                    ProjectJson projectJson = JsonConvert.DeserializeObject<ProjectJson>(xmlContents);
                    foreach (var nuget in _missingNugetList)
                    {
                        // Keys are matched exactly as given, without the lowercasing used for the
                        // text files.
                        if (projectJson.dependencies.ContainsKey(nuget))
                        {
                            projectJson.dependencies.Remove(nuget);
                        }
                    }
                    nugetEntry = JsonConvert.SerializeObject(projectJson, Newtonsoft.Json.Formatting.Indented);
                    File.WriteAllText(filepath, nugetEntry, GetEncodingFormat(filepath));
                }

            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Starts from the first top-level Solution Explorer item; DTE collections are 1-based. An
        /// empty tree returns without doing anything.
        /// </summary>
        public void CollapseSolutionExplorer(DTE2 dte, string projectName)
        {
            UIHierarchy uih = dte.ToolWindows.SolutionExplorer;
            if (uih.UIHierarchyItems.Count <= 0)
            {
                return;
            }
            UIHierarchyItem srt = uih.UIHierarchyItems.Item(1);
            Collapse(srt, ref uih, projectName);
        }


        /// <summary>
        /// Writes the exception message to the testing exception log under test automation, otherwise shows it in a message box
        /// </summary>
        /// <param name="exceptionMessage"></param>
        public void HandleException(string exceptionMessage)
        {
            // Under test automation, each message is appended with a general date/time stamp to
            // TestingException\TestingException.txt under assemblyPath, creating the folder if
            // needed. The two trailing newlines plus WriteLine's own line break separate entries
            // with blank lines. Otherwise the message is shown in a message box.
            if (IsCallFromTestingAutomation)
            {
                StreamWriter sw = null;
                string testingExceptionFilePath = assemblyPath + "\\TestingException";
                try
                {
                    if (!Directory.Exists(testingExceptionFilePath))
                        Directory.CreateDirectory(testingExceptionFilePath);
                    sw = File.AppendText(testingExceptionFilePath + "\\TestingException.txt");
                    var message = String.Format("{0:G}: {1}.", DateTime.Now, exceptionMessage) + Environment.NewLine + Environment.NewLine;
                    sw.WriteLine(message);
                }
                finally
                {
                    sw.Close();
                }
            }
            else
                System.Windows.Forms.MessageBox.Show(exceptionMessage);
        }

        /// <summary>
        /// For every Category whose FeatureCommon attribute equals featurename, adds its Type texts
        /// to the combo and selects the first one. It also records IsComboMust when that attribute
        /// is present. The combo is added to the product even when no category matches. With
        /// several matches the lists are appended, and SelectedItem ends up as the first type of
        /// the last match.
        /// </summary>
        private void ComboProducts(XElement product, string featurename, Product _product)
        {
            ComboFeatures combo = new ComboFeatures();
            List<XElement> comboTypes;

            foreach (XElement category in product.Elements("Category").ToList())
            {
                // A Category without a FeatureCommon attribute throws here, and this method has no
                // catch, so the caller sees the exception.
                if (category.Attribute(XName.Get("FeatureCommon")).Value.ToString() == featurename)
                {
                    comboTypes = category.Elements("Types").ToList().Elements("Type").ToList();
                    foreach (XElement value in comboTypes)
                    {
                        // The explicit string conversion gives the element's full text content.
                        string valueString = (string)value;
                        combo.ComboSelectedItems.Add(valueString);
                    }
                    // A matching category with no Type elements throws here, because index 0 does
                    // not exist.
                    combo.SelectedItem = comboTypes[0].Value.ToString();
                    if (category.Attribute(XName.Get("IsComboMust")) != null)
                        combo.IsComboMust.Add(featurename, bool.Parse(category.Attribute(XName.Get("IsComboMust")).Value));
                }
            }
            combo.Text = featurename;
            combo.Product = _product;
            combo.IsEnable = true;
            _product.ComboFeatures.Add(combo);
        }

        /// <summary>
        /// Walks the tree depth-first, so children are collapsed before their parent. Only nodes
        /// that have children are visited. The node named prjName is left expanded, but its
        /// descendants are still collapsed.
        /// </summary>
        private void Collapse(UIHierarchyItem item, ref UIHierarchy solutionExplorer, string prjName)
        {
            foreach (UIHierarchyItem uii in item.UIHierarchyItems)
            {
                if (uii.UIHierarchyItems.Count > 0)
                {
                    Collapse(uii, ref solutionExplorer, prjName);
                    if (uii.UIHierarchyItems.Expanded == true && uii.Name != prjName)
                    {
                        uii.UIHierarchyItems.Expanded = false;
                        // projects are not collapsing via this.. so forcing.. //
                        if (uii.UIHierarchyItems.Expanded == true)
                        {
                            // When setting Expanded does not take effect, the item is selected and
                            // the default action (toggling expansion) is run on it.
                            uii.Select(vsUISelectionType.vsUISelectionTypeSelect);
                            solutionExplorer.DoDefaultAction();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns NuGets which are not there in PacakgeReferenceList  
        /// </summary>
        /// <param name="selectedControls"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public List<string> MissingNuGet(List<string> selectedControls, XElement element,ASPNETCoreVersion aspnetCoreVersion, string nugetVersion,string selecteProjectType)
        {
            // For each selected product, finds the Product elements with a matching trimmed name
            // and reads the NuGets children of the first one. Among those children, it keeps the
            // ones whose ProjectType contains the selected type and whose package name contains
            // the prefix tested below. It returns, without duplicates, the names for which
            // AssemblyNuGetExist reports false.
            var NugetPackageList = new List<string>();
            // Each entry may hold one product name or several separated by underscores.
            foreach (string productName in selectedControls.SelectMany(control => control.Split('_')).ToList())
            {
                var products = from el in element.Elements("Product")
                               where el.Attribute("name").Value.Trim() == productName
                               select el;
                if (!products.IsEmpty())
                {
                    var nugetReference = products.First().Element("NuGets");
                    if (nugetReference != null)
                    {
                        foreach (XElement el in nugetReference.Elements())
                        {
                            if (el.Attribute("ProjectType").Value.Contains(selecteProjectType))
                            {
                                string NugetName = el.Attribute("Include").Value.Split(',').ElementAt(0);
                                if (NugetName.Contains("Syncfusion"))
                                {
                                    // Because nugetVersion and aspnetCoreVersion are reassigned
                                    // inside the loop, the first version found, or one rewritten
                                    // for .NET Standard, carries into later packages.
                                    nugetVersion = nugetVersion != string.Empty ? nugetVersion : el.Attribute("Include").Value.Split('=').ElementAt(1);
                                    if (NugetName.ToLower().Contains(".netstandard"))
                                    {
                                        var nugetVer = Convert.ToInt32(nugetVersion.Split('.')[0].ToString() + nugetVersion.Split('.')[1].ElementAt(0).ToString() + nugetVersion.Split('.')[2].ToString() + nugetVersion.Split('.')[3].ToString());
                                        // The result is NETCore21 only when the incoming value is
                                        // NETCore20 and the number exceeds 153026. Every other
                                        // case, including an incoming NETCore21, yields NETCore20.
                                        aspnetCoreVersion = aspnetCoreVersion == ASPNETCoreVersion.NETCore20 && nugetVer > 153026 ? ASPNETCoreVersion.NETCore21 : ASPNETCoreVersion.NETCore20;
                                        nugetVersion = GetNuGetVersion(nugetVersion, aspnetCoreVersion);
                                        NugetName = GetNuGetPackageName(NugetName,aspnetCoreVersion);
                                    }
                                    if (!AssemblyNuGetExist(NugetName,nugetVersion) && !NugetPackageList.Contains(NugetName))
                                    {
                                        NugetPackageList.Add(NugetName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return NugetPackageList;
        }
        public string GetNuGetVersion(string nugetVersion , ASPNETCoreVersion aspnetCoreVersion)
        {
            try
            {
                string coreVersion = aspnetCoreVersion == ASPNETCoreVersion.NETCore20 ? "200" : "140";
                return nugetVersion.Split('.')[0].ToString() + "." + nugetVersion.Split('.')[1].ElementAt(0).ToString() + coreVersion + "." + nugetVersion.Split('.')[2].ToString() + "." + nugetVersion.Split('.')[3].ToString();
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        public string GetNuGetPackageName(string nugetPackageName , ASPNETCoreVersion aspnetCoreVersion)
        {
            try
            {
                // If the name contains "20", every "20" in it is replaced with the target;
                // otherwise every "14" is. For example, "Pkg.Core14" with NETCore20 becomes
                // "Pkg.Core20". A "20" elsewhere in the name changes too.
                string coreVersion = aspnetCoreVersion == ASPNETCoreVersion.NETCore20 ? "20" : "14";
                return nugetPackageName.Contains("20") ? nugetPackageName.Replace("20", coreVersion) : nugetPackageName.Replace("14", coreVersion);
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        public ASPNETCoreVersion GetASPNETCoreVersion(string filePath)
        {
            try
            {
                String fileContent = File.ReadAllText(filePath);
                ASPNETCoreVersion versionNumber = ASPNETCoreVersion.None;

                if (!Path.GetExtension(filePath).ToLower().Contains(".json"))
                {
                    // The lazy pattern matches from "Microsoft" to the first '/' after "Version".
                    // For example, the text Microsoft.AspNetCore.All" Version="2.0.0" / splits on
                    // quotes into the name "Microsoft.AspNetCore.All" at index 0 and the version
                    // "2.0.0" at index 2.
                    Regex coreVersionChecker = new Regex("Microsoft(.*?)Version(.*?)/");
                    foreach (Match match in coreVersionChecker.Matches(fileContent))
                    {
                        var packageName = match.Value.Split('"')[0].ToString();
                        var packageVersion = match.Value.Split('"')[2].ToString();
                        // The first match that is AspNetCore.All, or an AspNetCore package at
                        // 2.0.0, stops the scan with NETCore20. Any other matches leave NETCore11.
                        // No matches, a JSON file, or a match with too few quotes (which throws)
                        // give None.
                        if (packageName.ToLower().Contains("microsoft.aspnetcore.all") || (packageName.ToLower().Contains("microsoft.aspnetcore") && packageVersion.Contains("2.0.0")))
                        {
                            versionNumber = ASPNETCoreVersion.NETCore20;
                            break;
                        }
                        else
                        {
                            versionNumber = ASPNETCoreVersion.NETCore11;
                        }
                    }
                }
                return versionNumber;
            }
            catch (Exception e)
            {
                return ASPNETCoreVersion.None;
            }

        }

        public List<string> GetNuGetName(List<string> InstalledNuGetPackages, string selectedVersion, string xmlpath, string mvcVersion)
        {
            List<string> updatedNuGetLIst = new List<string>();
            string updatedPackageName = string.Empty;
            try
            {
                // Assigns the loaded XML to a class-level field, not to a local variable.
                xElement = XElement.Load(xmlpath);
                var unsupportedProducts = xElement.Elements("Product").Elements("UnSupportedNuGets").ToList();

                string filterNuGet = string.Empty;
                int versionQuery = Convert.ToInt32(Regex.Replace(selectedVersion.Replace("600", ""), "[^0-9a-zA-Z]+", "").Substring(0, 3));
                foreach (string packageName in InstalledNuGetPackages)
                {
                    foreach (var product in unsupportedProducts.Elements("UnsupportedNuGet").ToList())
                    {
                        string oldPackageName = product.Attribute("OldPackageName").Value;
                        string newPackageName = product.Attribute("NewPackageName").Value;
                        int supportUpto = Convert.ToInt32(product.Attribute("Supportupto").Value.Substring(0, 3));

                        // A trailing 4 or 5 (the MVC flavor) is stripped before comparing, except
                        // for ej2 packages. For example, "X.AspNet.Mvc5" is compared as
                        // "X.AspNet.Mvc".
                        if (packageName.EndsWith("5") || packageName.EndsWith("4"))
                        {
                            if (!packageName.ToLower().Contains("syncfusion.ej2"))
                            {
                                filterNuGet = packageName.Remove(packageName.Length - 1, 1);
                            }
                            else
                            {
                                filterNuGet = packageName;
                            }
                        }
                        else
                        {
                            filterNuGet = packageName;
                        }
                        // Below 164, a package matching either the old or the new name maps back
                        // to the old name, and the first such rule wins.
                        if (versionQuery < 164)
                        {
                            if (filterNuGet.ToLower().Equals(oldPackageName.ToLower()) || filterNuGet.ToLower().Equals(newPackageName.ToLower()))
                            {
                                updatedPackageName = oldPackageName;
                                break;
                            }
                        }

                        // Otherwise, a match on the old name maps to the new name. A new name
                        // ending in "aspnet.mvc" gets the 5 or 4 suffix from mvcVersion. A package
                        // that matches no rule keeps its own name.
                        if (filterNuGet.ToLower().Equals(oldPackageName.ToLower()))
                        {
                            if (newPackageName.ToLower().EndsWith("aspnet.mvc"))
                            {
                                if (mvcVersion.EndsWith("5"))
                                {
                                    newPackageName = newPackageName + "5";
                                }
                                else if (mvcVersion.EndsWith("4"))
                                {
                                    newPackageName = newPackageName + "4";
                                }
                            }
                            updatedPackageName = newPackageName;
                            break;
                        }
                        else
                        {
                            updatedPackageName = packageName;
                        }
                    }
                    // Names are de-duplicated, so two installed packages that map to the same name
                    // produce one entry.
                    if (!updatedNuGetLIst.Contains(updatedPackageName))
                        updatedNuGetLIst.Add(updatedPackageName);
                }

            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show("Exception has been occurred while get the NuGet Name");
            }
            return updatedNuGetLIst;
        }
    }
}
