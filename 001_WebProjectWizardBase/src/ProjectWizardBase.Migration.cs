/*
 * Migrates existing ASP.NET Core and ASP.NET MVC web projects in Visual Studio to a chosen
 * component release, then reloads the project and shows a success dialog. The Core path works out
 * the target version and finds which NuGet packages are not available locally. It can copy them
 * from the installed build or ask the user whether to go on. It then swaps script and theme assets
 * for the chosen asset source, removes the old package references and writes the new
 * PackageReference entries into the project file. The MVC path reads packages.config, uninstalls
 * and reinstalls packages, copies themes and edits the layout, Global.asax.cs, references and
 * Web.config. AddThemesFiles and AddScriptFiles copy CSS and script files from an installed build
 * into the project's content folders, and both migration methods catch and log every exception
 * instead of rethrowing it.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using VSLangProj;


namespace WebProjectWizardBase
{
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// Runs the whole ASP.NET Core migration as one guarded sequence: resolve the version,
        /// check package availability, optionally stop at the missing-packages dialog, then edit
        /// assets, package references and the project file and reload it.
        /// ProjectConfig.isFromConversion switches between converting a project (packages come from
        /// selectedControls) and migrating one (packages come from the existing project file). Any
        /// exception ends the sequence wherever it happens, so the project can be left partly
        /// edited.
        /// </summary>
        public void MigrateASPNETCoreProject(Project _project, string _tempXMLData, string targetPlatform, string asset, string cmbversionselectedItem, List<string> selectedControls, ASPNETCoreVersion coreVersion, string selectedProjectType, MessageBoxButtonType resourceRemove, string subPlatform, IDictionary<string, string> assetEntries, bool isConversion, string VSStatusBarMessagePrefix, bool isCallingFromTestAutomation, bool isThemes, string selectedTheme)
        {
            try
            {
                ServiceProvider serviceProvider = new ServiceProvider(ProjectConfig.dte as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
                VSProject vsPser = (VSProject)_project.Object;
                Dictionary<string, string> OldNugetnameSortedList = new Dictionary<string, string>();
                Dictionary<string, string> SortedList = new Dictionary<string, string>();
                List<string> NuGetNameList = new List<string>();
                string projectId = string.Empty;
                XDocument ejLinqReader = new XDocument();
                string projectPath = Path.GetDirectoryName(_project.FullName);
                // The configuration XML is found in the Resources folder next to the executing
                // assembly, so the file must ship with the extension.
                string configurationXml = Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location) + @"\Resources\ASP.NET Core\XmlFiles\ASPNETCoreConfiguration.xml";
                XDocument xdoc = XDocument.Load(configurationXml);
                string ejScriptsPath = projectPath + @"\wwwroot\js\ej2";
                string projectCSSPath = projectPath + @"\wwwroot\css\ej2\";
                // The incoming _tempXMLData value is replaced here by the configuration file's
                // text, so whatever the caller passed is never read.
                _tempXMLData = xdoc.ToString();
                string SyncVersion = string.Empty;
                XElement doc;
                List<string> missingNugetList = new List<string>();
                doc = XElement.Parse(_tempXMLData);
                string ConfigFromWhere = asset;
                // When no version is selected, the product version of the executing assembly is
                // used. On the non-conversion branch, ToString is called first, so a null
                // selection throws and ends in the catch block.
                if (ProjectConfig.isFromConversion)
                {
                    SyncVersion = !string.IsNullOrEmpty(cmbversionselectedItem) ? cmbversionselectedItem : (FileVersionInfo.GetVersionInfo((System.Reflection.Assembly.GetExecutingAssembly()).Location)).ProductVersion;
                }
                else
                    SyncVersion = cmbversionselectedItem.ToString() != string.Empty ? cmbversionselectedItem.ToString() : (FileVersionInfo.GetVersionInfo((System.Reflection.Assembly.GetExecutingAssembly()).Location)).ProductVersion;
                var beforeRemoveBetaVersion = SyncVersion.Replace("." + SyncVersion.Split(new string[] { "." }, StringSplitOptions.None)[2] + ".", ".");
                string NPMSyncLibrarypath = projectPath + @"\node_modules" + @"\@syncfusion";
                string startFilePath = projectPath + @"\Startup.cs";
                string installedLocation = GetTargetBuildInstalledLocation(SyncVersion, targetPlatform);
                string copyFilePath = installedLocation + @"Utilities\Sample Creator\Web\Projects\ASPNETCORE\SyncfusionLicense.txt";
                string _file = string.Empty;

                if (isBetaBuild(SyncVersion))
                    SyncVersion += "-beta";

                if (ProjectConfig.isFromConversion)
                {
                    // For conversion, the missing list comes straight from the selected controls
                    // and the configuration XML.
                    missingNugetList = MissingNuGet(selectedControls, doc, coreVersion, SyncVersion, selectedProjectType);
                }
                else
                {
                    // For migration, the old package names are read from the project file.
                    // SortedList maps each of them to the new version and is later handed to
                    // UnInstallNuGetForEJ2 to remove the old references.
                    OldNugetnameSortedList = MigrationNugetPackage(_project.FullName, SyncVersion);
                    foreach (KeyValuePair<string, string> nugglist in OldNugetnameSortedList)
                    {
                        if (!NuGetNameList.Contains(nugglist.Key))
                            NuGetNameList.Add(nugglist.Key);
                        if (!SortedList.ContainsKey(nugglist.Key))
                            SortedList.Add(nugglist.Key, SyncVersion);
                    }
                    // Maps the old package names to the names used by the target version, using
                    // the configuration XML.
                    NuGetNameList = GetNuGetName(NuGetNameList, SyncVersion, configurationXml, string.Empty);
                    foreach (string NuGetName in NuGetNameList)
                    {
                        // Each target package that AssemblyNuGetExist cannot find for this version
                        // is recorded once as missing.
                        if (!AssemblyNuGetExist(NuGetName, SyncVersion))
                        {
                            if (!missingNugetList.Contains(NuGetName))
                                missingNugetList.Add(NuGetName);
                        }
                    }
                }

                if (missingNugetList.Count != 0)
                {
                    if (installedLocation != null)
                    {
                        // Copies the packages from the installed build into the local package
                        // source, then checks each missing name again. The loop walks a ToList
                        // copy because entries are removed from missingNugetList while it runs.
                        CopySyncfusionNuGetPackages(ProjectConfig.projectName, ProjectConfig.dte, installedLocation, false);
                        foreach (var nugName in missingNugetList.ToList())
                        {
                            if (!AssemblyNuGetExist(nugName, SyncVersion))
                            {
                                if (!missingNugetList.Contains(nugName))
                                    missingNugetList.Add(nugName);
                            }
                            else
                                missingNugetList.Remove(nugName);
                        }

                    }
                    // With an internet connection the missing list is emptied, so the dialog below
                    // only appears when the machine is offline and packages are still missing.
                    if (missingNugetList.Count != 0 && CheckForInternetConnection())
                    {
                        missingNugetList.Clear();
                    }
                }

                var missingNugetListCount = missingNugetList.Count;
                var isProceed = true;
                if (missingNugetListCount != 0)
                {
                    int missingFlag = 1;
                    // The MissingPackages dialog decides IsProceed. If it returns false, the rest
                    // of the migration is skipped and the project is left unchanged.
                    isProceed = new MissingPackages(missingNugetList, missingFlag, targetPlatform).IsProceed;
                }
                if (isProceed)
                {

                    // The same dictionary is reused from here on for the packages to add, each one
                    // paired with the new version rather than the old one.
                    OldNugetnameSortedList.Clear();
                    if (!ProjectConfig.isFromConversion)
                    {
                        foreach (string nugglist in NuGetNameList)
                        {
                            if (!OldNugetnameSortedList.ContainsKey(nugglist))
                                OldNugetnameSortedList.Add(nugglist, SyncVersion);
                        }
                    }
                    else
                    {
                        OldNugetnameSortedList = GetNuGetDetails(doc, selectedControls, missingNugetList, coreVersion, SyncVersion, selectedProjectType);
                    }

                    // Packages that are still missing are dropped, so no reference is written for
                    // a package that is not available.
                    foreach (string ut in missingNugetList)
                    {
                        if (OldNugetnameSortedList.ContainsKey(ut))
                            OldNugetnameSortedList.Remove(ut);
                    }

                    string projectData = File.ReadAllText(_project.FullName);
                    
                    // Matches single-line self-closing PackageReference elements whose Include
                    // value starts with the licensing package name.
                    var syncPackages = Regex.Matches(projectData, "<\\s*PackageReference\\s*Include\\s*=\\s*\"Syncfusion.Licensing.*/>");
                    if (syncPackages.Count != 0)
                    {
                        foreach (var matchString in syncPackages)
                        {
                            projectData = projectData.Replace(matchString.ToString(), string.Empty);
                        }
                        _project.Save(string.Empty);
                    }
                    // From here on SyncVersion is the plain dotted version with no prerelease
                    // suffix.
                    SyncVersion = SyncVersion.Replace("-beta", string.Empty);
                    if (!ProjectConfig.isFromConversion)
                    {
                        // The asset source is compared in lower case. "installed location" copies
                        // files from the install, "npm" installs packages, and any other source
                        // only cleans up when the user answered Yes.
                        if (ConfigFromWhere.ToLower() == "installed location")
                        {
                            string jsLocalPath = GetTargetBuildInstalledLocation(SyncVersion, PlatFormName.JavaScript.ToString());
                            // A Yes answer uninstalls the npm packages, removes their entry from
                            // the project's npm configuration and deletes the node_modules package
                            // folder.
                            if (resourceRemove == MessageBoxButtonType.Yes)
                            {
                                UninstallSyncfusionNPM(_project, projectPath, ProjectConfig.dte, SyncVersion);
                                removeNpmEntry(projectPath);
                                if (Directory.Exists(NPMSyncLibrarypath))
                                {
                                    var npmSyncDictionary = NPMSyncLibrarypath;
                                    if (Directory.Exists(npmSyncDictionary))
                                        Directory.Delete(npmSyncDictionary, true);
                                }
                            }
                            // Removing the old theme files is skipped under test automation, but
                            // adding themes below still runs.
                            if (!isCallingFromTestAutomation)
                            {
                                RemoveThemesFiles(_project, projectPath, targetPlatform.ToString());
                            }
                            // Themes and scripts are only copied when an installed JavaScript
                            // build was found for this version.
                            if (!string.IsNullOrEmpty(jsLocalPath))
                            {
                                AddThemesFiles(_project, projectPath, jsLocalPath, SyncVersion, targetPlatform.ToString(), subPlatform, isCallingFromTestAutomation);
                            }
                        }
                        else if (ConfigFromWhere.ToLower() == "npm")
                        {
                            if (resourceRemove == MessageBoxButtonType.Yes)
                            {
                                RemoveThemesFiles(_project, projectPath, targetPlatform);
                            }
                            InstallSyncfusionNPM(_project, projectPath, ProjectConfig.dte, SyncVersion, selectedProjectType, isCallingFromTestAutomation, coreVersion);
                        }
                        else if (resourceRemove == MessageBoxButtonType.Yes)
                        {
                            UninstallSyncfusionNPM(_project, projectPath, ProjectConfig.dte, SyncVersion);
                            removeNpmEntry(projectPath);
                            if (Directory.Exists(NPMSyncLibrarypath))
                            {
                                var npmSyncDictionary = NPMSyncLibrarypath;
                                if (Directory.Exists(npmSyncDictionary))
                                    Directory.Delete(npmSyncDictionary, true);
                            }
                            RemoveThemesFiles(_project, projectPath, targetPlatform);
                        }
                        // The existing asset entry text is returned so that the layout edit can
                        // replace it. An empty result means there is nothing to replace, and the
                        // layout is left as it is.
                        var existingAssetentry = removeExisistingCoreAssetEntries(projectPath, ConfigFromWhere, cmbversionselectedItem);
                        if (!string.IsNullOrEmpty(existingAssetentry))
                        {
                            EditCSLayoutfile(projectPath, ConfigFromWhere, existingAssetentry, SyncVersion, selectedProjectType, targetPlatform.ToString(), isConversion, assetEntries);
                        }
                        addHelperandScriptsEntries(projectPath);
                        if (!isCallingFromTestAutomation)
                        {
                            // License registration is written into Startup.cs using the license
                            // file from the installed build.
                            AddRemoveLicenseEntries(SyncVersion, startFilePath, copyFilePath, targetPlatform, installedLocation);
                        }
                    }
                    if (!isCallingFromTestAutomation)
                    {
                        UnInstallNuGetForEJ2(targetPlatform, _project, serviceProvider, ProjectConfig.dte, SortedList);
                    }
                    else
                    {
                        string csProjdata = File.ReadAllText(_project.FullName);
                        // Under test automation, the project file is edited as text instead. The
                        // pattern has no Singleline option, so it removes each single-line
                        // PackageReference whose line contains the package prefix.
                        var syncPackageref = "<PackageReference Include.*Syncfusion.*/>";
                        var matches = Regex.Matches(csProjdata, syncPackageref);
                        foreach (var matchString in matches)
                        {
                            csProjdata = csProjdata.Replace(((System.Text.RegularExpressions.Match)matchString).Value, string.Empty);
                        }
                        File.WriteAllText(_project.FullName, csProjdata);
                    }
                    // The project is saved before new entries are added so that the text edits
                    // below start from the current state on disk.
                    _project.Save(string.Empty);
                    // AddASPNETCorePackageEntries returns the PackageReference markup for the kept
                    // packages, and AddSyncfusionEntryinProject then writes that markup into the
                    // project file.
                    projectId = AddASPNETCorePackageEntries(_project, ProjectConfig.dte, OldNugetnameSortedList, _project.Name, coreVersion.ToString(), subPlatform);
                    AddSyncfusionEntryinProject(_project, projectId, targetPlatform);
                    // Unloading and reloading the project makes Visual Studio pick up the project
                    // file changes made on disk.
                    ProjectConfig.dte.ExecuteCommand("Project.UnloadProject");
                    ProjectConfig.dte.ExecuteCommand("Project.ReloadProject");
                    if (!ProjectConfig.isFromConversion)
                    {
                        // The open editor windows are recorded before ReloadProject and activated
                        // again afterwards, so the user's open documents come back.
                        ObservableCollection<string> currentWindow = GetActiveWindowCollection(_project);
                        ReloadProject(_project, ProjectConfig.dte, PlatFormName.ASPNETCORE, false);
                        foreach (string fileName in currentWindow)
                        {
                            WindowActivate(_project, fileName);
                        }
                        if (!string.IsNullOrEmpty(EditorWindow))
                            ((_Solution)_project.DTE.Solution).FindProjectItem(EditorWindow).Document.Activate();

                        ProjectConfig.dte.StatusBar.Text = VSStatusBarMessagePrefix + "Project has been Migrated successfully.";
                        // The success text shows the version as it was selected, without the beta
                        // suffix.
                        ShowSuccessMessage("The application has been migrated to Syncfusion v" + cmbversionselectedItem + " successfully.", "Syncfusion ASP.NET Core Migration");

                    }

                }

            }
            catch (Exception e)
            {
                // Failures are logged through log4net in normal use and written to the console
                // under test automation. Nothing is rethrown either way.
                if (!isCallingFromTestAutomation)
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), log4netConfigPath, ProjectConfig.projectName);
                }
                else
                    Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Inserts the syncfusionEntry markup into the project file text and saves it. The first
        /// choice is an ItemGroup whose closing tag comes right after a self-closing
        /// PackageReference; the entry goes in front of that reference. Without such a group, a new
        /// ItemGroup is added before the project's closing tag.
        /// </summary>
        public void AddSyncfusionEntryinProject(Project project, string syncfusionEntry, string platformName)
        {
            string projectData = File.ReadAllText(project.FullName);
            // Regex.Match returns the first match only. The pattern has no Singleline option, so
            // ".*" stays on one line while "\s*" can cross the line break before the closing tag.
            var PackageReference = Regex.Match(projectData, @"\s*<\s*PackageReference\s*Include\s*=.*/>\s*</ItemGroup>");
            if (!PackageReference.Success)
            {
                if (platformName == PlatFormName.Blazor.ToString())
                {
                    var projectEndTag = Regex.Match(projectData, @"</Project>");
                    if (projectEndTag.Success)
                    {
                        projectData = projectData.Replace(projectEndTag.Value,
                            "<ItemGroup>" + Environment.NewLine + syncfusionEntry + Environment.NewLine + "</ItemGroup>" +
                            Environment.NewLine + projectEndTag.Value);
                    }
                }
                else
                {
                    // Other platforms try a second pattern before falling back to a new ItemGroup.
                    PackageReference = Regex.Match(projectData, @"<\s*PackageReference\s*Include\s*=\s*.*>\s*<\s*PackageReference\s*>\s*</ItemGroup>");
                }
            }

            if (!PackageReference.Success)
            {
                var projectEndTag = Regex.Match(projectData, @"</Project>");
                if (projectEndTag.Success)
                {
                    // Adds a new ItemGroup only when an identical group is not already present, so
                    // running this twice does not duplicate the entry.
                    projectData = projectData.Contains("<ItemGroup>" + Environment.NewLine + syncfusionEntry + Environment.NewLine + "</ItemGroup>") ? projectData : projectData.Replace(projectEndTag.Value, "\n <ItemGroup>\r\n" + syncfusionEntry + "\n</ItemGroup>\n" + projectEndTag.Value);
                }
            }

            if (PackageReference.Success)
            {
                // The entry is placed in front of the matched text, so it ends up inside the same
                // ItemGroup. String.Replace changes every copy of that text in the file.
                projectData = projectData.Replace(PackageReference.Value, Environment.NewLine + syncfusionEntry + PackageReference.Value);
            }

            File.WriteAllText(project.FullName, projectData);
            project.Save(string.Empty);
        }

        /// <summary>
        /// Replaces the project's ej2 CSS and script folders with files from an installed
        /// JavaScript build. Core projects use wwwroot/css/ej2 and wwwroot/js/ej2, and other
        /// platforms use Content/ej2 and Scripts/ej2. Theme names come from a ProjectConfigurations
        /// XML file, and each theme that exists as a CSS file in the build is copied.
        /// </summary>
        public void AddThemesFiles(Project project, string projectpath, string buildinstalledlocation, string buildVersion, string targetPlatform, string subPlatform, bool isCallingFromTestAutomation)
        {

            var versionNumber = buildVersion.Split('.');
            string currentTheme = string.Empty;
            string path = string.Empty;
            var projectPathValueForCss = targetPlatform == PlatFormName.ASPNETCORE.ToString() ? projectpath + @"\wwwroot\css\ej2\" : projectpath + @"\Content\ej2\";
            var projectPathValueForScripts = targetPlatform == PlatFormName.ASPNETCORE.ToString() ? projectpath + @"\wwwroot\js\ej2" : projectpath + @"\Scripts\ej2";


            if ((int.Parse(versionNumber[0]) == 16 && int.Parse(versionNumber[1]) >= 3) || int.Parse(versionNumber[0]) > 16)
            {
                path = "\\Web (Essential JS 2)\\JavaScript\\ej2-js-es5\\styles\\";
            }
            else
            {
                path = "\\Web (Essential JS 2)\\JavaScript\\ej2\\";
            }
            // Both destination folders are deleted and recreated, so earlier theme and script
            // files are removed, and the copies below, which do not overwrite, cannot collide with
            // them.
            if (Directory.Exists(projectPathValueForCss))
            {
                Directory.Delete(projectPathValueForCss, true);

            }
            if (Directory.Exists(projectPathValueForScripts))
            {
                Directory.Delete(projectPathValueForScripts, true);
            }
            // Enum.Parse throws for a platform name that is not a PlatFormName member.
            PlatFormName platFormNameValue = (PlatFormName)System.Enum.Parse(typeof(PlatFormName), targetPlatform.ToString());
            Directory.CreateDirectory(projectPathValueForCss);
            Directory.CreateDirectory(projectPathValueForScripts);
            string assemblyPath = string.Empty;
            string dataPath = platFormNameValue == PlatFormName.ASPNETCORE ? Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location) + @"\Resources\ASP.NET MVC\XmlFiles";
            // A "blazor" subPlatform, in any letter case, reads ProjectConfigurations_Blazor.xml.
            // Each file is looked for first in the platform's XmlFiles folder and then directly
            // under Resources.
            if (!string.IsNullOrEmpty(subPlatform) && subPlatform.ToLower().Equals("blazor"))
            {
                assemblyPath = File.Exists(dataPath + @"\ProjectConfigurations_Blazor.xml") ? (dataPath + @"\ProjectConfigurations_Blazor.xml") :
                (Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location) + @"\Resources\ProjectConfigurations_Blazor.xml");
            }
            else
            {
                assemblyPath = File.Exists(dataPath + @"\ProjectConfigurations.xml") ? (dataPath + @"\ProjectConfigurations.xml") :
                (Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location) + @"\Resources\ProjectConfigurations.xml");
            }
            foreach (XElement ListElements in XDocument.Load(assemblyPath).Elements("ProjectConfigurations").ToList().Elements("Themes").ToList().Descendants(XName.Get("Theme")))
            {
                // Normalizes the theme name to its CSS file name. For example, "Bootstrap
                // v5-theme" becomes "bootstrap v5", then "bootstrapv5", then "bootstrap5".
                currentTheme = ListElements.Attribute("name").Value.ToLower().Replace("-theme", "").Replace(" ", "").Replace("v5", "5").Replace("v4", "4");
                // The CSS file for TailwindCSS is named "tailwind".
                if (currentTheme.ToLower().Replace(" ", "").Equals("tailwindcss"))
                {
                    currentTheme = "tailwind";
                }
                // A theme with no matching CSS file in the build is skipped without any error.
                if (File.Exists(buildinstalledlocation + path + currentTheme + ".css"))
                {
                    File.Copy(buildinstalledlocation + path + currentTheme + ".css", projectPathValueForCss + currentTheme + ".css");

                    foreach (var item in project.ProjectItems)
                    {
                        var cssData = (ProjectItem)item;

                        if (!isCallingFromTestAutomation)
                        {
                            // The copied CSS file is registered as a project item only for
                            // non-Core platforms, and never under test automation. The call sits
                            // inside the loop over the project's top-level items.
                            if (!platFormNameValue.Equals(PlatFormName.ASPNETCORE))
                            {
                                project.ProjectItems.AddFromFile(projectPathValueForCss + currentTheme + ".css");
                            }
                        }
                    }
                }
            }
            // The script folder sits beside the styles folder. In the new layout "styles" becomes
            // "scripts", and in the old layout "\dist" is appended to the ej2 path.
            if ((int.Parse(versionNumber[0]) == 16 && int.Parse(versionNumber[1]) >= 3) || int.Parse(versionNumber[0]) > 16)
            {
                path = path.Replace("styles", "scripts");
            }
            else
            {
                path += "\\dist";
            }
            // Passing false for copySubDirs copies only the top-level files of the script folder.
            AddScriptFiles(project, buildinstalledlocation + path, projectPathValueForScripts, false, isCallingFromTestAutomation, platFormNameValue);


        }

        /// <summary>
        /// Copies every file from sourceDirName into destDirName and, when copySubDirs is true,
        /// recurses into each subfolder. A missing source folder raises DirectoryNotFoundException.
        /// Copies do not overwrite, so an existing file at the destination throws IOException.
        /// </summary>
        private void AddScriptFiles(Project project, string sourceDirName, string destDirName, bool copySubDirs, bool isCallingFromTestAutomation, PlatFormName SelectedTargetPlatform)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: "
                    + sourceDirName);
            }
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, false);
                // The status bar names each file as it is copied, which shows progress during long
                // copies.
                project.DTE.StatusBar.Text = "Syncfusion: " + project.Name + ", Adding Syncfusion script " + file + " to the project...";
                if (!isCallingFromTestAutomation)
                {
                    // As with CSS files, only non-Core platforms get each script added as a
                    // project item.
                    if (!SelectedTargetPlatform.Equals(PlatFormName.ASPNETCORE))
                    {
                        project.ProjectItems.AddFromFile(tempPath);
                    }
                }
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string tempPath = Path.Combine(destDirName, subdir.Name);
                    AddScriptFiles(project, subdir.FullName, tempPath, copySubDirs, isCallingFromTestAutomation, SelectedTargetPlatform);
                }
            }
        }

        /// <summary>
        /// Runs the ASP.NET MVC migration: find Web.config, resolve the MVC version and target
        /// version, swap packages, then update themes, layout, namespaces, license, scripts,
        /// references and Web.config before reloading. Only the MVC platform gets these steps. For
        /// any other platform, the method only reads the framework version. Errors are logged and
        /// reported to the user with a message box.
        /// </summary>
        public void MigrateProject(Project _project, PlatFormName platForm, string assetName, IDictionary<string, string> assetEntries, string cmbversionselectedValue, string VSStatusBarMessagePrefix, string subPlatform, string selectedProjectType, string mvcVersion, bool isConversion, bool iscallingFromTestAutomation, bool isThemes, string selectedTheme)
        {
            try
            {
                // FindProjectItem looks up Web.config across the solution. If it is not found, the
                // property access throws and ends in the catch block.
                string filePath = (string)((_Solution)_project.DTE.Solution).FindProjectItem("Web.config").Properties.Item("FullPath").Value;
                string globalAsaxPath = string.Empty;
                string webControlsString = string.Empty;
                string htmlControlsString = string.Empty;
                List<XElement> elements = new List<XElement>();
                Dictionary<string, string> OldNugetnameSortedList = new Dictionary<string, string>();
                Dictionary<string, string> sortedtSourceByValue = new Dictionary<string, string>();
                Dictionary<string, string> SortedList = new Dictionary<string, string>();
                VSProject vsPser = (VSProject)_project.Object;
                List<string> latestNugetList = new List<string>();
                string path = Path.Combine((Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly()).Location)), @"Resources\ASP.NET MVC\XmlFiles\Assembly.XML");
                List<string> existNugetList = new List<string>();
                DTE2 application = ProjectConfig.dte;
                List<string> errorNugetList = new List<string>();
                var buildvalue = Convert.ToInt32(cmbversionselectedValue.Replace(".", string.Empty));
                string installedLocation = GetTargetBuildInstalledLocation(cmbversionselectedValue.ToString(), platForm.ToString());
                string copyFilePath = installedLocation + @"Utilities\Sample Creator\Web\Projects\ASPNETMVC\SyncfusionLicense.txt";
                string selectedFromWhere = assetName;
                string baseDirPath = Path.GetDirectoryName(_project.FullName);
                string packageData = string.Empty;
                globalAsaxPath = baseDirPath + "\\Global.asax.cs";
                ServiceProvider serviceProvider = new ServiceProvider(ProjectConfig.dte as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
                string Buildversion = cmbversionselectedValue == null ? (FileVersionInfo.GetVersionInfo((System.Reflection.Assembly.GetExecutingAssembly()).Location)).ProductVersion.ToString() : cmbversionselectedValue;
                Buildversion.Split(new[] { '.' });
                string version = string.Empty;
                List<string> moduleNames = new List<string>();
                string targetFramework = GetFrameworkversion(_project.FullName);
                if (platForm == PlatFormName.MVC)
                {
                    // The MVC version comes from the major version of the System.Web.Mvc
                    // reference: a value starting with "4" means MVC4, and anything else means
                    // MVC5. Test automation passes it in through mvcVersion instead.
                    if (!iscallingFromTestAutomation)
                    {
                        version = vsPser.References.Find("System.Web.Mvc").Version.ToString();
                        version = version.StartsWith("4") ? "MVC4" : "MVC5";
                    }
                    else
                        version = mvcVersion;
                }
                else
                {
                    var buildstring = Buildversion;
                    if (!targetFramework.Contains("v3.5"))
                    {
                        if (!targetFramework.Contains("v4.0"))
                        {
                            if (!Regex.IsMatch(targetFramework, @"v4.5.[\d]"))
                            {
                                if (!targetFramework.Contains("v4.5"))
                                {
                                    buildstring.Insert(4, "460");
                                }
                                else
                                    buildstring.Insert(4, "450");
                            }
                            else
                                buildstring.Insert(4, "451");
                        }
                        else
                            buildstring.Insert(4, "400");
                    }
                    else
                        buildstring.Insert(4, "350");

                }
                if (platForm == PlatFormName.MVC)
                {
                    if (File.Exists(baseDirPath + "\\packages.config"))
                    {
                        packageData = File.ReadAllText(baseDirPath + "\\packages.config");
                    }
                    // Old theme files are removed when packages.config does not list the
                    // JavaScript package, in any letter case. That includes projects with no
                    // packages.config, where packageData stays empty.
                    if (packageData.ToLower().Contains("syncfusion.ej2.javascript") == false)
                        RemoveThemesFiles(_project, baseDirPath, platForm.ToString());
                    OldNugetnameSortedList = MigrationNugetPackage(baseDirPath + "\\packages.config", Buildversion);
                    // For non-NuGet sources, the JavaScript package is added before the uninstall
                    // step, so it is removed together with the other old packages.
                    if (selectedFromWhere.ToLower() != "nuget" && !OldNugetnameSortedList.ContainsKey("Syncfusion.EJ2.JavaScript"))
                        OldNugetnameSortedList.Add("Syncfusion.EJ2.JavaScript", Buildversion);

                    if (OldNugetnameSortedList != null && OldNugetnameSortedList.Count != 0)
                    {
                        if (!iscallingFromTestAutomation)
                        {
                            UnInstallNuGetForEJ2(PlatFormName.MVC.ToString(), _project, serviceProvider, ProjectConfig.dte, OldNugetnameSortedList);
                        }
                        else
                        {
                            // Maps the Visual Studio version string to a ProjectVSVersion value:
                            // "15.0" is 2017, "16.0" is 2019, "17.0" is 2022, and any other value
                            // falls back to 2015.
                            ProjectVSVersion vsVersion = application.Version.Equals("15.0") ? ProjectVSVersion.VS2017 : application.Version.Equals("16.0") ? ProjectVSVersion.VS2019 : application.Version.Equals("17.0") ? ProjectVSVersion.VS2022 : ProjectVSVersion.VS2015;
                            FindInstalledMVCVersions findInstalledMVCVersions = new FindInstalledMVCVersions();
                            string additonalTempPath = mvcVersion.Contains("MVC4") ? findInstalledMVCVersions.ASPMVC4InstalledPath(vsVersion) : findInstalledMVCVersions.ASPMVC5InstalledPath();
                            // The path handed to the test uninstall must point at a Packages
                            // folder, so "Packages" is appended when the path does not already
                            // contain that word.
                            additonalTempPath = (additonalTempPath.ToLower()).Contains("packages") ? additonalTempPath : Path.Combine(additonalTempPath, "Packages");
                            TestAutomationUnInstallNuGetForEJ2(PlatFormName.MVC, _project, serviceProvider, ProjectConfig.dte, OldNugetnameSortedList, additonalTempPath, cmbversionselectedValue);
                        }
                    }
                    if (!iscallingFromTestAutomation)
                    {
                        _project.Save(string.Empty);
                    }

                    // For the NuGet source, the JavaScript package is added only after the
                    // uninstall step, so it is installed but never uninstalled.
                    if (selectedFromWhere.ToLower() == "nuget" && !OldNugetnameSortedList.ContainsKey("Syncfusion.EJ2.JavaScript"))
                        OldNugetnameSortedList.Add("Syncfusion.EJ2.JavaScript", Buildversion);

                    foreach (KeyValuePair<string, string> nugglist in OldNugetnameSortedList)
                    {
                        if (!latestNugetList.Contains(nugglist.ToString()))
                            latestNugetList.Add(nugglist.Key);

                    }
                    // Maps the package list to target-version names using Assembly.XML and the
                    // detected MVC version.
                    latestNugetList = GetNuGetName(latestNugetList, Buildversion, path, version);
                    if (!iscallingFromTestAutomation && latestNugetList.Count != 0)
                    {
                        SyncfusionNugetPackagesInstllation(_project, selectedFromWhere, version, Buildversion, serviceProvider, application, latestNugetList, platForm);
                    }

                    if (selectedFromWhere.ToLower() == "installed location")
                    {
                        // installedLocation is replaced here by the JavaScript build's location,
                        // and that value is the one later passed to AddRemoveLicenseEntries.
                        installedLocation = GetTargetBuildInstalledLocation(Buildversion, PlatFormName.JavaScript.ToString());
                        AddThemesFiles(_project, baseDirPath, installedLocation, Buildversion, platForm.ToString(), subPlatform, iscallingFromTestAutomation);
                    }
                    if (selectedFromWhere.ToLower() == "cdn")
                    {
                        RemoveThemesFiles(_project, baseDirPath, platForm.ToString());
                    }
                    // The returned existing asset entry is what EditCSLayoutfile replaces. An
                    // empty result skips the layout edit.
                    var existingAssetentry = RemoveExistingAssetEntries(selectedFromWhere, baseDirPath, Buildversion);
                    if (!string.IsNullOrEmpty(existingAssetentry))
                    {
                        EditCSLayoutfile(baseDirPath, selectedFromWhere, existingAssetentry, Buildversion, selectedProjectType, platForm.ToString(), isConversion, assetEntries);
                    }
                    AddNameSpace(baseDirPath);
                    // License registration for MVC is written into Global.asax.cs.
                    AddRemoveLicenseEntries(Buildversion, globalAsaxPath, copyFilePath, PlatFormName.MVC.ToString(), installedLocation);
                    removeUnwantedScrtipt(Buildversion, _project.FullName);
                    UpdateReferences(_project.FullName, _project, platForm, version);
                    EditWebConfigFile(filePath, vsPser, platForm, Buildversion, version);
                    if (!iscallingFromTestAutomation)
                    {
                        // The reload and success message are skipped under test automation, which
                        // leaves the edited files for the test to inspect.
                        ReloadProject(_project, ProjectConfig.dte, PlatFormName.MVC, iscallingFromTestAutomation);
                        ProjectConfig.dte.StatusBar.Text = VSStatusBarMessagePrefix + "Project has been Migrated successfully.";
                        ShowSuccessMessage("The application has been migrated to Syncfusion v" + Buildversion + " successfully.", "Syncfusion ASP.NET MVC Migration");
                    }

                }

            }
            catch (Exception e)
            {
                // Every failure is logged and then reported to the user with a generic message
                // box.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), log4netConfigPath, ProjectConfig.projectName);
                ShowMessage("An Exception has been occurred while Migrating the Syncfusion Project.");
            }

        }

        /// <summary>
        /// Shows a modal dialog, owned by the application's main window, with only the OK button
        /// visible and a success icon loaded from the assembly's resources. Any failure while
        /// building or showing it is logged and never passed to the caller. The log configuration
        /// path here is built from assemblyPath plus "Log4net.config", not from log4netConfigPath
        /// as in the migration methods.
        /// </summary>
        public void ShowSuccessMessage(string message, string headerContent)
        {
            try
            {
                CustomMessageBox window = new CustomMessageBox();
                window.headerText.Content = headerContent;
                window.messageText.Text = message;
                BitmapImage imgSource = new BitmapImage(new Uri(@"/EJ2ProjectWizardBase;component/Resources/Success_icon.png", UriKind.Relative));
                window.icon.Source = imgSource;
                window.btnOK.Focus();
                window.btnOK.Visibility = Visibility.Visible;
                window.btnYes.Visibility = window.btnNo.Visibility = Visibility.Hidden;
                window.Owner = System.Windows.Application.Current.MainWindow;
                window.ShowDialog();
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), System.IO.Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }
    }
}
