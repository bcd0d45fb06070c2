/*
 * Moves Blazor projects in the open solution between two package naming schemes: major version 17
 * and below uses ids and namespaces containing ".EJ2.", and major 18 and above does not.
 * ConvertAndMigrateBlazorProject visits each project whose name lacks ".Shared" and gets package
 * entries from the ProjectWizardBase helper. It then calls
 * UpdateSyncfusionBlazorNuGetPackageVersion to rewrite the PackageReference lines, and
 * AddSyncfusionServices to re-insert the using directive and the service registration in
 * Program.cs or Startup.cs. CallMigrationConfirmationWindow is not called by the other methods
 * here; it asks the user before a change of naming scheme. Each public method catches every
 * exception and logs it instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;
using EnvDTE;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using VSLangProj;
using static WebProjectWizardBase.ProjectWizardBase;
using log4net;
using Syncfusion.VSExtension.Logger;
using System.Reflection;

namespace WebProjectWizardBase
{
    public class MigrationProessBase
    {
        /// <summary>
        /// Shared helper that supplies package lookups and project edits, and whose assemblyPath
        /// locates the logging config in the first two catch blocks.
        /// </summary>
        ProjectWizardBase projectWizardBase = new ProjectWizardBase();
        /// <summary>
        /// Logging config path next to this assembly, used by ConvertAndMigrateBlazorProject's
        /// catch block.
        /// </summary>
        public string log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        /// <summary>
        /// Works in two modes. If the project file already holds matching package references, they
        /// are edited in place and the file is rewritten. Otherwise the supplied
        /// SyncfusionNuGetEntries text is edited and passed to AddSyncfusionEntryinProject.
        /// targetNugetVersion must begin with an integer major part, or int.Parse throws and the
        /// catch logs the error.
        /// </summary>
        public void UpdateSyncfusionBlazorNuGetPackageVersion(string SyncfusionNuGetEntries, Project project, string targetNugetVersion, string platform)
        {
            try
            {
                string projectProperty = File.ReadAllText(project.FullName);
                // Because "." does not match a newline, each match is one line that runs from
                // PackageReference up to its last "/>".
                MatchCollection searchPackageReference = Regex.Matches(projectProperty, "<\\s*PackageReference\\s*Include.*Syncfusion.*\\s*\\/>");
                if (searchPackageReference.Count != 0)
                {
                    foreach (Match entry in searchPackageReference)
                    {
                        string nuGetEntry;
                        if (Regex.Match(entry.Value, "[\\d]{1,2}\\.[\\d]\\.[\\d]\\.[\\d]{1,2}.*\\/>").Success)
                        {
                            nuGetEntry = entry.Value.Replace(Regex.Match(entry.Value, "[\\d]{1,2}\\.[\\d]\\.[\\d]\\.[\\d]{1,2}.*\\/>").Value, targetNugetVersion + "\"/>"); 
                        }
                        else
                        {
                            nuGetEntry = entry.Value.Replace(Regex.Match(entry.Value, "[\\d]{1,2}\\.[\\d]\\.[\\d]{1,2}.*\\/>").Value, targetNugetVersion + "\"/>");
                        }
                        // Above 17, old ids get new names, so Syncfusion.EJ2.Blazor.Grid becomes
                        // Syncfusion.Blazor.Grid. At 17 or below, WordProcessor goes back to
                        // EJ2.WordEditor, and any other id without "EJ2" gains it, so
                        // Syncfusion.Blazor.Grid becomes Syncfusion.EJ2.Blazor.Grid.
                        if (int.Parse(targetNugetVersion.Split(new char[] { '.' })[0]) > 17)
                        {
                            nuGetEntry = nuGetEntry.Replace("Syncfusion.EJ2.WordEditor.Blazor", "Syncfusion.Blazor.WordProcessor");
                            nuGetEntry = nuGetEntry.Replace("Syncfusion.EJ2.Blazor", "Syncfusion.Blazor");
                        }
                        else if (nuGetEntry.Contains("Syncfusion.Blazor.WordProcessor"))
                        {
                            nuGetEntry = nuGetEntry.Replace("Syncfusion.Blazor.WordProcessor", "Syncfusion.EJ2.WordEditor.Blazor");
                        }
                        else if (!nuGetEntry.Contains("EJ2"))
                        {
                            nuGetEntry = nuGetEntry.Replace("Syncfusion.Blazor", "Syncfusion.EJ2.Blazor");
                        }
                        // Replaces every copy of the original line in the whole file text, so
                        // identical duplicate lines are rewritten together.
                        projectProperty = projectProperty.Replace(entry.Value, nuGetEntry);
                    }
                    // The file is written once, after all matches have been rewritten in memory.
                    File.WriteAllText(project.FullName, projectProperty);
                }
                else
                {
                    // The project has no matching references yet, so the same version edit is
                    // applied to the candidate entries instead.
                    MatchCollection searchSyncfusionNuGetEntries = Regex.Matches(SyncfusionNuGetEntries, "<\\s*PackageReference\\s*Include.*Syncfusion.*\\s*\\/>");
                    if (searchSyncfusionNuGetEntries.Count != 0)
                    {
                        foreach (Match entry in searchSyncfusionNuGetEntries)
                        {
                            string nuGetEntry;
                            if (Regex.Match(entry.Value, "[\\d]{1,2}\\.[\\d]\\.[\\d]\\.[\\d]{1,2}.*\\/>").Success)
                            {
                                nuGetEntry = entry.Value.Replace(Regex.Match(entry.Value, "[\\d]{1,2}\\.[\\d]\\.[\\d]\\.[\\d]{1,2}.*\\/>").Value, targetNugetVersion + "\"/>");
                            }
                            else
                            {
                                nuGetEntry = entry.Value.Replace(Regex.Match(entry.Value, "[\\d]{1,2}\\.[\\d]\\.[\\d]{1,2}.*\\/>").Value, targetNugetVersion + "\"/>");
                            }
                            // Only a downgrade renames ids here; for 18 and above the supplied ids
                            // keep their names and only the version changes.
                            if (int.Parse(targetNugetVersion.Split(new char[] { '.' })[0]) < 18)
                            {
                                if (nuGetEntry.Contains("Syncfusion.Blazor.WordProcessor"))
                                {
                                    nuGetEntry = nuGetEntry.Replace("Syncfusion.Blazor.WordProcessor", "Syncfusion.EJ2.WordEditor.Blazor");
                                }
                                else
                                {
                                    nuGetEntry = nuGetEntry.Replace("Syncfusion.Blazor", "Syncfusion.EJ2.Blazor");
                                }
                            }
                            SyncfusionNuGetEntries = SyncfusionNuGetEntries.Replace(entry.Value, nuGetEntry);
                        }
                    }
                    // Called even when the supplied text has no match, so the entries then go
                    // through unchanged.
                    projectWizardBase.AddSyncfusionEntryinProject(project, SyncfusionNuGetEntries, platform);
                }
            }
            catch( Exception ex)
            {
                // The error goes to the shared logger with the current solution path and project
                // name; nothing is rethrown.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(projectWizardBase.assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
           
        }

        /// <summary>
        /// Returns true when the project may proceed: the naming scheme stays the same, or the user
        /// picks Yes in the dialog. Any exception, including int.Parse on an empty or non-numeric
        /// version, returns false.
        /// </summary>
        public bool CallMigrationConfirmationWindow(Project project, string nugetVersion)
        {
            bool status = false;
            try
            {

                string message = string.Empty;
                string fromVersion = string.Empty;
                string blazorVersion = string.Empty, ej2BlazorVersion = string.Empty;
                string packageReference = File.ReadAllText(project.FullName);
                // Group 1 is greedy and captures everything between Version=" and the last quote
                // before "/>" on that line.
                blazorVersion = Regex.Match(packageReference, "<PackageReference\\s*Include=\"Syncfusion.Blazor\" Version=\"(.*)\"\\s*/>").Success ? Regex.Match(packageReference, "<PackageReference\\s*Include=\"Syncfusion.Blazor\" Version=\"(.*)\"\\s*/>").Groups[1].Value : string.Empty;
                ej2BlazorVersion = Regex.Match(packageReference, "<PackageReference\\s*Include=\"Syncfusion.EJ2.Blazor\" Version=\"(.*)\"\\s*/>").Success ? Regex.Match(packageReference, "<PackageReference\\s*Include=\"Syncfusion.EJ2.Blazor\" Version=\"(.*)\"\\s*/>").Groups[1].Value : string.Empty;

                if (!string.IsNullOrEmpty(blazorVersion.ToString()) && !string.IsNullOrEmpty(ej2BlazorVersion.ToString()))
                {
                    fromVersion = int.Parse(blazorVersion.Split('.')[0]) > 17 && int.Parse(nugetVersion.Split('.')[0]) > 17 ? blazorVersion : int.Parse(ej2BlazorVersion.Split('.')[0]) <= 17 && int.Parse(nugetVersion.Split('.')[0]) <= 17 ? ej2BlazorVersion : string.Empty;
                    // Removes the other scheme's reference from the in-memory text. A new-scheme
                    // source drops the EJ2 line; otherwise the Syncfusion.Blazor line goes.
                    if (int.Parse(fromVersion.Split('.')[0]) > 17)
                    {
                        Match searchBlazor = Regex.Match(packageReference, "<PackageReference\\s*Include=\"Syncfusion.EJ2.Blazor\" Version=\"(.*)\"\\s*/>");
                        if (searchBlazor.Success)
                        {
                            packageReference = packageReference.Replace(searchBlazor.Value, string.Empty);
                        }
                    }
                    else
                    {
                        Match searchBlazor = Regex.Match(packageReference, "<PackageReference\\s*Include=\"Syncfusion.Blazor\" Version=\"(.*)\"\\s*/>");
                        if (searchBlazor.Success)
                        {
                            packageReference = packageReference.Replace(searchBlazor.Value, string.Empty);
                        }
                    }
                    
                    // The project file is changed only after the user agrees, and this branch always
                    // shows the dialog.
                    message = "Starting with version 18.1.0.36 (2020 Volume 1 Beta), Syncfusion Blazor has naming changes in Namespace, Component name, and NuGet package name.";
                }
                else
                {

                    // With one reference or none, the Blazor version is preferred, then EJ2. The
                    // fallback takes any reference whose Include contains Syncfusion.Blazor, such
                    // as a per-component package; that pattern needs a space before Version.
                    fromVersion = !string.IsNullOrEmpty(blazorVersion) ? blazorVersion : !string.IsNullOrEmpty(ej2BlazorVersion) ? ej2BlazorVersion : string.Empty;
                    if (string.IsNullOrEmpty(fromVersion))
                    {
                        fromVersion = Regex.Match(packageReference, "<\\s*PackageReference\\s*Include.*Syncfusion.Blazor.*\\s* Version=\"(.*)\"\\s*/>").Success ? Regex.Match(packageReference, "<\\s*PackageReference\\s*Include.*Syncfusion.Blazor.*\\s* Version=\"(.*)\"\\s*/>").Groups[1].Value : string.Empty;
                    }

                    if ((int.Parse(fromVersion.Split('.')[0]) > 17 && int.Parse(nugetVersion.Split('.')[0]) <= 17) || (int.Parse(fromVersion.Split('.')[0]) <= 17 && int.Parse(nugetVersion.Split('.')[0]) > 17))
                    {
                        message = "Starting with version 18.1.0.36 (2020 Volume 1 Beta), Syncfusion Blazor has naming changes in Namespace, Component name, and NuGet package name.";
                    }
                    else
                    {
                        status = true;
                    }
                }
                // A non-empty message means a scheme change, which always requires the user's
                // answer.
                if (!string.IsNullOrEmpty(message))
                {
                    CustomMessageBox customMessageBox = new CustomMessageBox();
                    customMessageBox.headerText.Content = "Blazor Migration";
                    // With OK hidden, the answer comes from selectedButton, and status is true
                    // only for Yes.
                    customMessageBox.btnOK.Visibility = Visibility.Hidden;
                    // Owning the dialog by the current WPF application's main window keeps it
                    // modal over that window.
                    customMessageBox.Owner = Application.Current.MainWindow;
                    customMessageBox.ShowDialog();
                    status = customMessageBox.selectedButton == MessageBoxButtonType.Yes;
                    // The file is written only when the text differs from what is on disk now,
                    // which happens when a duplicate reference was removed above.
                    if (status && packageReference != File.ReadAllText(project.FullName))
                    {
                        File.WriteAllText(project.FullName, packageReference);
                    }
                }
                return status;
            }
            catch( Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(projectWizardBase.assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                return false;
            }
        }

        /// <summary>
        /// Rewrites the startup code of one project folder. It removes any existing using and
        /// registration, then adds them back in the form the selected version needs. Exceptions are
        /// not caught here and reach ConvertAndMigrateBlazorProject's catch.
        /// </summary>
        private void AddSyncfusionServices(string selectedVersion, string targetProjectPath, string selectedProjectType, Project project)
        {
            // Add Syncfusion Blazor Services in Startup.cs OR Program.cs
            VersionCompatibility versionCompatibility = new VersionCompatibility();
            Version version = new Version(selectedVersion.Replace("-beta", string.Empty));
            // The last path segment is the project folder's name, used to tell hosted subprojects
            // apart.
            string projectName = targetProjectPath.Split('\\')[targetProjectPath.Split('\\').Length - 1];
            // Hosted templates edit only folders other than Server and Shared; other templates are
            // always edited.
            if (!selectedProjectType.ToLower().Contains("hosted") || (!projectName.Equals("Server") && !projectName.Equals("Shared")))
            {
                // The SDK version is cut at '-' and its dots dropped: "3.1.102" gives 31102, which
                // is above 31101, and "6.0.100-preview" gives 600100.
                int SDKVersion = int.Parse(versionCompatibility.GetInstalledSDKVersion().Split('-')[0].Replace(".", string.Empty));
                // A non-server project uses Program.cs when its SDK number is above 31101. A
                // server project uses it only if the project file mentions net6.0, net7.0 or
                // net8.0; all other cases use Startup.cs.
                var csFileName = ((!selectedProjectType.ToLower().Contains("server") && SDKVersion > 31101) ||
            (selectedProjectType.ToLower().Contains("server") && (File.ReadAllText(project.FullName).Contains("net6.0") || File.ReadAllText(project.FullName).Contains("net7.0") || File.ReadAllText(project.FullName).Contains("net8.0")))) ? "Program.cs" : "Startup.cs";
                string startupFile = File.ReadAllText(targetProjectPath + "\\" + csFileName);
                string searchText = csFileName == "Startup.cs" ? "services.AddSyncfusionBlazor();" : "builder.Services.AddSyncfusionBlazor();";
                // Matches both "using Syncfusion.Blazor;" and "using Syncfusion.EJ2.Blazor;". The
                // registration text is removed only when such a using exists.
                Match match = Regex.Match(startupFile, "using\\s*Syncfusion\\b(.|.EJ2.)\\bBlazor;");
                if (match.Success)
                {
                    startupFile = startupFile.Replace(searchText, string.Empty).Replace(match.Value, string.Empty);
                }
                if (version > new Version("17.4.0.38"))
                {
                    string syncfusionNameSpace = int.Parse(selectedVersion.Split('.')[0]) > 17 ? "using Syncfusion.Blazor;" : "using Syncfusion.EJ2.Blazor;";
                    // The new using goes after the last using directive. If the file has none,
                    // index is -1 and the indexer throws.
                    int index = Regex.Matches(startupFile, "using\\s*.*;").Count - 1;
                    string oldUsingValue = Regex.Matches(startupFile, "using\\s*.*;")[index].Value;
                    string newUsingValue = oldUsingValue + Environment.NewLine + syncfusionNameSpace;
                    // Picks the anchor line to find. WebApplication.CreateBuilder is used for
                    // server projects, and for Blazor Web App projects without ".Client", on
                    // net6.0 to net8.0. Other Startup.cs files use the ConfigureServices header,
                    // and the rest use WebAssemblyHostBuilder.CreateDefault.
                    string deserializeCondition = ((selectedProjectType.ToLower().Contains("server")||  (selectedProjectType.ToLower().Contains("syncfusion blazor web app") && !project.Name.Contains(".Client"))) && (File.ReadAllText(project.FullName).Contains("net6.0") || File.ReadAllText(project.FullName).Contains("net7.0") || File.ReadAllText(project.FullName).Contains("net8.0"))) ? Regex.Match(startupFile, "\\s*var\\s*builder\\s*=\\s*WebApplication.CreateBuilder\\(args\\);").Value : csFileName == "Startup.cs" ? Regex.Match(startupFile, "public\\s*void\\s*ConfigureServices\\(IServiceCollection services\\)\\s*{").Value : Regex.Match(startupFile, "\\s*var\\s*builder\\s*=\\s*WebAssemblyHostBuilder.CreateDefault\\(args\\);").Value;
                    // Builds the same anchor followed by the registration line. Web App ".Client"
                    // projects use the WebAssembly builder, and only the Startup.cs and final
                    // WebAssembly branches indent it with three tabs.
                    string value = ((selectedProjectType.ToLower().Contains("server") || (selectedProjectType.ToLower().Contains("syncfusion blazor web app") && !project.Name.Contains(".Client"))) && (File.ReadAllText(project.FullName).Contains("net6.0") || File.ReadAllText(project.FullName).Contains("net7.0") || File.ReadAllText(project.FullName).Contains("net8.0"))) ? Regex.Match(startupFile, "\\s*var\\s*builder\\s*=\\s*WebApplication.CreateBuilder\\(args\\);").Value + "\r\n" + searchText :
                        (selectedProjectType.ToLower().Contains("blazor web app") && project.Name.Contains(".Client")) ? Regex.Match(startupFile, "\\s*var\\s*builder\\s*=\\s*WebAssemblyHostBuilder.CreateDefault\\(args\\);").Value + "\r\n" + searchText :
                        csFileName == "Startup.cs" ? Regex.Match(startupFile, "public\\s*void\\s*ConfigureServices\\(IServiceCollection services\\)\\s*{").Value + "\r\n\t\t\t" + searchText : Regex.Match(startupFile, "\\s*var\\s*builder\\s*=\\s*WebAssemblyHostBuilder.CreateDefault\\(args\\);").Value + "\r\n\t\t\t" + searchText;

                    // Both edits happen only when every piece was found; a missing anchor leaves
                    // the file without the using and the registration.
                    if (deserializeCondition != string.Empty && value != string.Empty && oldUsingValue != string.Empty && newUsingValue != string.Empty)
                    {
                        startupFile = startupFile.Replace(oldUsingValue, newUsingValue).Replace(deserializeCondition, value);
                    }
                }
                System.Threading.Thread.Sleep(1000);
                // The whole file is rewritten, even when the version or anchor checks skipped the
                // re-insertion.
                File.WriteAllText(targetProjectPath + "\\" + csFileName, startupFile);
            }
        }

        /// <summary>
        /// For each project whose name lacks ".Shared", it reads package entries and, when not
        /// converting, checks package availability. It then updates layout assets when converting,
        /// rewrites package references and startup code, and saves. Any exception stops the
        /// remaining projects.
        /// </summary>
        public void ConvertAndMigrateBlazorProject(Project _project,string platform , string _tempXMLData, string version, string theme, bool isConversion, List<string> selectedControls, string selectedProjectType,
         IDictionary<string, string> assetEntries, string subPlatform, ASPNETCoreVersion coreVersion, bool isCallingFromTestAutomation, bool isThemes)
        {
            try
            {
                // Both the service provider and the cast below need ProjectConfig.dte to be set;
                // the cast throws if the project object is not a VSProject.
                ServiceProvider serviceProvider = new ServiceProvider(ProjectConfig.dte as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
                Dictionary<string, string> requiredNugetPackage = new Dictionary<string, string>();
                VSProject vsProject = (VSProject)_project.Object;
                Dictionary<string, string> addNugetPackages = new Dictionary<string, string>();
                Dictionary<string, string> myNugetPackages = new Dictionary<string, string>();
                List<string> myPackageAssemby = new List<string>();
                XDocument doc = new XDocument();
                //Loading the XML configuration file
                string xmlFileLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "Resources\\ASP.NET Core\\XmlFiles\\ASPNETCoreConfiguration.xml";
                doc = XDocument.Load(xmlFileLocation);
                string packages = string.Empty;
                // The _tempXMLData parameter is replaced by the configuration XML loaded from the
                // Resources folder beside this assembly.
                _tempXMLData = doc.ToString();
                string syncfusionVersion = string.Empty;
                string themeUrl = string.Empty;
                XElement _doc;
                List<string> _notFoundPackages = new List<string>();
                _doc = XElement.Parse(_tempXMLData);
                syncfusionVersion = version;
                // The theme name is lowercased and its spaces removed, so "Material Dark" becomes
                // "materialdark.css"; an empty theme gives an empty URL.
                themeUrl = string.IsNullOrEmpty(theme) ? string.Empty : theme.ToLower().Replace(" ", "") + ".css";
                foreach (Project _wizardProject in ProjectConfig.dte.Solution.Projects)
                {
                    if (!_wizardProject.Name.Contains(".Shared"))
                    {
                        string _projectPath = Path.GetDirectoryName(_wizardProject.FullName);
                        // Package details come from the same XML and selections for each project,
                        // and misses are collected in _notFoundPackages.
                        addNugetPackages = projectWizardBase.GetNuGetDetails(_doc, selectedControls, _notFoundPackages, coreVersion, syncfusionVersion, selectedProjectType);
                        // The returned entry text is the fallback that
                        // UpdateSyncfusionBlazorNuGetPackageVersion uses when the project file has
                        // no references.
                        packages = projectWizardBase.AddASPNETCorePackageEntries(_wizardProject, ProjectConfig.dte, addNugetPackages, _wizardProject.Name, coreVersion.ToString(), subPlatform);

                        if (!isConversion)
                        {
                            foreach (KeyValuePair<string, string> _item in myNugetPackages)
                            {
                                if (!myPackageAssemby.Contains(_item.Key))
                                {
                                    myPackageAssemby.Add(_item.Key);
                                }

                                if (!requiredNugetPackage.ContainsKey(_item.Key))
                                {
                                    requiredNugetPackage.Add(_item.Key, syncfusionVersion);
                                }
                            }
                            myPackageAssemby = projectWizardBase.GetNuGetName(myPackageAssemby, syncfusionVersion, xmlFileLocation, string.Empty);
                            // Checking the availability of NuGet packages
                            foreach (string _myAssemby in myPackageAssemby)
                            {
                                // A package is listed as missing when AssemblyNuGetExist returns
                                // false for it at this version, with no duplicates.
                                if ((!projectWizardBase.AssemblyNuGetExist(_myAssemby, syncfusionVersion)) && !_notFoundPackages.Contains(_myAssemby))
                                {
                                    _notFoundPackages.Add(_myAssemby);
                                }
                            }

                            // The missing list is cleared whenever CheckForInternetConnection
                            // returns true, so the missing-packages prompt appears only when that
                            // check fails.
                            if(_notFoundPackages.Count != 0 && ProjectWizardBase.CheckForInternetConnection())
                            {
                                _notFoundPackages.Clear();
                            }
                            bool returnValue = true;
                            if (_notFoundPackages.Count != 0)
                            {
                                int _sampleType = 1;
                                
                                // The MissingPackages dialog's IsProceed decides whether the
                                // package list below is rebuilt.
                                returnValue = new MissingPackages(_notFoundPackages, _sampleType, platform).IsProceed;
                            }

                            if (returnValue)
                            {
                                // Rebuilds the package map from the resolved names at the chosen
                                // version, then removes every package still marked missing.
                                myNugetPackages.Clear();
                                foreach (string item in myPackageAssemby)
                                {
                                    if (!myNugetPackages.ContainsKey(item))
                                    {
                                        myNugetPackages.Add(item, syncfusionVersion);
                                    }
                                }

                                foreach (string _notFoundItem in _notFoundPackages)
                                {
                                    if (myNugetPackages.ContainsKey(_notFoundItem))
                                    {
                                        myNugetPackages.Remove(_notFoundItem);
                                    }
                                }
                            }
                        }

                        if (isConversion)
                        {
                            // Conversion points the layout file at CDN assets for the theme and
                            // version, and saves before the package and startup edits.
                            projectWizardBase.EditCSLayoutfile(_projectPath, "CDN", themeUrl, syncfusionVersion, selectedProjectType, "Blazor", isConversion, assetEntries);
                            _wizardProject.Save("");
                        }
                        UpdateSyncfusionBlazorNuGetPackageVersion(packages, _wizardProject, syncfusionVersion, platform);
                        AddSyncfusionServices(syncfusionVersion, _projectPath, selectedProjectType, _wizardProject);
                        _wizardProject.Save("");
                        // Per-project collections are cleared so nothing carries over into the
                        // next project's pass.
                        myNugetPackages.Clear();
                        myPackageAssemby.Clear();
                        requiredNugetPackage.Clear();
                        _notFoundPackages.Clear();
                    }
                }

            }
            catch (Exception ex)
            {
                // Under test automation the exception goes to the console instead of the logger;
                // in both cases it is not rethrown.
                if (!isCallingFromTestAutomation)
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), log4netConfigPath, ProjectConfig.projectName);
                }
                else
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }
    }
}
