/*
 * Provides the Visual Studio wizard steps that change a generated project on disk and in the IDE.
 * These steps remove NuGet packages through the NuGet Visual Studio services, read Syncfusion
 * package ids from package lists and project files, and pick template archive names. They also
 * patch layout and view files, merge web.config handler elements, copy or rename directory trees
 * and settle one pair of Grid features that exclude each other. The methods share state kept
 * elsewhere on the class: assemblyPath and ProjectConfig for logging, jqueryFileName, baseVersion
 * and mvcVersion, the _files and _folders lists that FullDirList fills, and _errorLog. Many
 * methods catch their own exceptions, log them with SyncfusionLogger using the Log4net.config
 * beside assemblyPath, and then return null, show a message box or carry on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.ComponentModelHost;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Threading;
using EnvDTE;
using EnvDTE80;
using System.Collections;
using log4net;
using Syncfusion.VSExtension.Logger;


namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        // A Dynamic Nuget method used to uninstall the referenced packages from the Project
        public void UnInstallNuGetForEJ2(PlatFormName platForm, EnvDTE.Project wizardproject, Microsoft.VisualStudio.Shell.ServiceProvider _nugetService, EnvDTE80.DTE2 dte, Dictionary<string, string> nugetDetails)
        {
            // The outer try catches failures that happen before the loop, such as resolving the
            // NuGet services. Failures for a single package are caught inside the loop, so the
            // remaining packages are still processed.
            try
            {
                // The NuGet uninstaller and installer services come from the MEF component model,
                // which is taken from the service provider passed in.
                var componentModel = (IComponentModel)_nugetService.GetService(typeof(SComponentModel));
                var _nugetUninstaller = componentModel.GetService<NuGet.VisualStudio.IVsPackageUninstaller>();
                var _nugetinstaller = componentModel.GetService<NuGet.VisualStudio.IVsPackageInstallerServices>();
                // Only the keys are used, as package ids. The values in nugetDetails are ignored
                // in this method.
                foreach (KeyValuePair<string, string> package in nugetDetails)
                {
                    try
                    {
                        string packageId = package.Key;
                        // Waits one second before each package, so n packages take at least n
                        // seconds. The project file is then read again on every pass, so the text
                        // check sees the file as it stands after the previous uninstall.
                        System.Threading.Thread.Sleep(1000);
                        var packageConfig = System.IO.File.ReadAllText(wizardproject.FullName);
                        // A package counts as present when NuGet reports it installed or when its
                        // id appears anywhere in the project file text. The text check is a plain
                        // substring test, so the id "Syncfusion.EJ2" is also found inside
                        // "Syncfusion.EJ2.JavaScript".
                        if (_nugetinstaller.IsPackageInstalled(wizardproject, packageId) || packageConfig.Contains(packageId))
                        {
                            dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Removing " + packageId + " from the project...";
                            // MVC projects pass removeDependencies as false and keep the
                            // dependencies. Every other platform passes true, so dependencies go
                            // along with the package.
                            if (platForm == PlatFormName.MVC)
                            {
                                _nugetUninstaller.UninstallPackage(wizardproject, packageId, false);
                                if (packageId.Equals("Syncfusion.EJ2.JavaScript"))
                                {
                                    // After the JavaScript package is uninstalled, the Scripts\ej2
                                    // folder under the project's FullPath property is deleted
                                    // recursively if it exists.
                                    if (Directory.Exists(wizardproject.Properties.Item("FullPath").Value?.ToString() + "\\Scripts\\ej2"))
                                    {
                                        Directory.Delete(wizardproject.Properties.Item("FullPath").Value?.ToString() + "\\Scripts\\ej2", true);
                                    }
                                }
                            }
                            else
                            {
                                _nugetUninstaller.UninstallPackage(wizardproject, packageId, true);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure is logged for this package only, and the loop continues with
                        // the next key.
                        SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);
                    }
                }
                // Second pass for MVC. Because the first pass kept dependencies, any id that NuGet
                // still reports as installed is uninstalled again. This pass checks only
                // IsPackageInstalled, not the file text, and it ignores errors.
                if (platForm == PlatFormName.MVC)
                {
                    foreach (KeyValuePair<string, string> package in nugetDetails)
                    {
                        try
                        {
                            string packageId = package.Key;
                            if (_nugetinstaller.IsPackageInstalled(wizardproject, packageId))
                            {
                                _nugetUninstaller.UninstallPackage(wizardproject, packageId, false);
                            }
                        }
                        catch (Exception) 
                        { 

                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                // The message is compared in lower case, so a "Package restore failed" error in
                // any casing shows the restore dialog after it has been logged.
                if (e.Message.ToLower().Contains("package restore failed"))
                {
                    this.ShowMessageBox("NuGet Package Restore Error", "The uninstallation of Syncfusion NuGet packages failed as the packages are not available in NuGet cache location. Please refer to the following Knowledge Base to resolve this issue.", MessageBoxButtonType.OK,false);
                }
            }
        }

        //Extract the nuget packages from Nuget configuration file.
        public Dictionary<string, string> MigrationNugetPackage(string jsonPath, string version)
        {
            // Returns a map from each Syncfusion package id found in the file to the target
            // version. An id is added only when its current version differs from version, and for
            // a repeated id only the first occurrence counts. The file is read without a try, so a
            // missing file throws to the caller.
            var fileContent = System.IO.File.ReadAllText(jsonPath);
            string _nugetPackageName = string.Empty;
            string _nugetPackageVersion = string.Empty;
            Dictionary<string, string> NugetPackagesAndVersion = new Dictionary<string, string>();
            // The extension test decides the format. A .json or .config file is parsed as
            // package-list XML; any other file, such as a .csproj, is parsed in the
            // PackageReference layout.
            if (Path.GetExtension(jsonPath).ToLower().Contains(".json") || Path.GetExtension(jsonPath).ToLower().Contains(".config"))
            {
                Regex SyncfusionPackagelistFormats = new Regex("<\\s*[P|p]ackage\\s*[I|i]d\\s*=\\s*\"[S|s]yncfusion.*[V|v]ersion\\s*=\\s*\".*?\"\\s*/>");
                MatchCollection MatchedPackageDetails;
                MatchedPackageDetails = SyncfusionPackagelistFormats.Matches(fileContent);
                int parentAssemblyVersion = Convert.ToInt32(Regex.Replace(version.Replace("-beta", string.Empty).Replace("600", ""), "[^0-9a-zA-Z]+", ""));
                foreach (Match package in MatchedPackageDetails)
                {
                    _nugetPackageName = package.Value.Split('"')[1].ToString();
                    _nugetPackageVersion = package.Value.Split('"')[3].ToString();
                    // The stored value is the target version, not the version found in the file. A
                    // package already at the target version is left out of the map.
                    if (!NugetPackagesAndVersion.ContainsKey(_nugetPackageName.ToString()) && _nugetPackageVersion != version)
                    {
                        NugetPackagesAndVersion.Add(_nugetPackageName, version);
                    }
                }
            }
            else
            {
                GetASPNETCoreVersion(jsonPath);
                Regex SyncfusionPackagelistFormats = new Regex("Syncfusion(.*?)Version(.*?)/");
                MatchCollection MatchedPackageDetails;

                MatchedPackageDetails = SyncfusionPackagelistFormats.Matches(fileContent);
                int parentAssemblyVersion = Convert.ToInt32(Regex.Replace(version.Replace("-beta", string.Empty).Replace("600", ""), "[^0-9a-zA-Z]+", ""));
                foreach (Match package in MatchedPackageDetails)
                {
                    _nugetPackageName = package.Value.Split('"')[0].ToString();
                    _nugetPackageVersion = package.Value.Split('"')[2].ToString();
                    if (!NugetPackagesAndVersion.ContainsKey(_nugetPackageName.ToString()) && _nugetPackageVersion != version)
                    {
                        NugetPackagesAndVersion.Add(_nugetPackageName, version);
                    }
                }
            }
            return NugetPackagesAndVersion;
        }

        /// <summary>
        /// ReLoads the selected project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="dte">The dte.</param>
        public void ReloadProject(Project project, DTE2 dte, PlatFormName platform)
        {
            try
            {
                // Saves the project before touching any windows, so edits made in the IDE reach
                // disk. Despite the name, the method only saves, shows Solution Explorer and may
                // refresh it.
                project.Save();

                string directory = Path.GetDirectoryName(project.FullName);

                // Solution Explorer is activated first so that the View.Refresh command below
                // applies to it.
                if (dte.ActiveWindow.Caption != "Solution Explorer")
                    dte.Windows.Item(EnvDTE.Constants.vsWindowKindSolutionExplorer).Activate();

                // The refresh runs only when the project folder has no project.json and the
                // platform is neither ASP.NET Core nor Blazor.
                if (!File.Exists(directory + "\\project.json") && platform != PlatFormName.ASPNETCORE && platform != PlatFormName.Blazor)
                    dte.ExecuteCommand("View.Refresh");

            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                ShowMessage("An Exception has been occurred while reloading the Project.");
            }
        }


        /// <summary>
        /// Targets the project template.
        /// </summary>
        /// <param name="projectMVCVersion">The project MVC version.</param>
        /// <param name="projectViewEngine">The project view engine.</param>
        /// <param name="projectLanguage">The project language.</param>
        /// <returns></returns>
        public string TargetProjectTemplate(MVCProjectVersions projectMVCVersion, MVCProjectViewEngine projectViewEngine, ProjectFrameworkVersions targetFramework, MVCProjectLanguage projectLanguage, PlatFormName platform)
        {

            var RZRTemp = string.Empty;

             // Picks the Razor archive suffix from framework and language. C# on .NET 4.0 gives
             // CsRzr40.zip, VB on .NET 4.0 gives VBRzr40.zip, and C# on any other framework gives
             // CsRzr.zip. Every remaining case, including VB on a newer framework, falls to
             // VbRzr.zip.
             if (targetFramework == ProjectFrameworkVersions.Net40 && projectLanguage == MVCProjectLanguage.CSharp)
            {
                RZRTemp = "CsRzr40.zip";
            }
            else if (targetFramework == ProjectFrameworkVersions.Net40 && projectLanguage == MVCProjectLanguage.VisualBasic)
            {
                RZRTemp = "VBRzr40.zip";
            }
            else if (projectLanguage == MVCProjectLanguage.CSharp && targetFramework != ProjectFrameworkVersions.Net40)
            {
                RZRTemp = "CsRzr.zip";
            }
            else
            {
                RZRTemp = "VbRzr.zip";
            }

            // Any MVC version other than MVC4 maps to "Mvc5". For example, MVC5, Net45, CSharp and
            // MVC give "SyncMvc5CsRzr.zip", while MVC4, Net40, VisualBasic and MVCMOBILE give
            // "SyncMobileMvc4VBRzr40.zip".
            string targetTemplate = (projectMVCVersion.ToString() == "MVC4" ? "Mvc4" : "Mvc5");
            string templateMobile = platform == PlatFormName.MVCMOBILE ? "SyncMobile" + targetTemplate : "Sync" + targetTemplate;
            return templateMobile + RZRTemp;
        }


        /// <summary>
        /// Gets the action window collection.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>return the Active windos collection.</returns>
        public ObservableCollection<string> GetActiveWindowCollection(Project project)
        {
            try
            {
                // Walks the windows collection reached from the active window. A caption is kept
                // only when the solution can resolve it as a project item, and the Properties
                // window is excluded in any casing.
                EnvDTE.Windows windowList = project.DTE.ActiveWindow.Collection;
                ObservableCollection<string> activewindowList = new ObservableCollection<string>();

                foreach (Window window in windowList)
                {
                    string windowName = window.Caption;

                    if (project.DTE.Solution.FindProjectItem(windowName) != null && !windowName.ToLower().Equals("properties"))
                        activewindowList.Add(windowName);
                }
                return activewindowList;
            }
            catch (Exception e)
            {
                // On failure the error is logged and shown, and null is returned. Callers must
                // therefore handle null as well as an empty collection.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                System.Windows.Forms.MessageBox.Show("Exception occurred while getting active windows collection.", "Error");
                return null;
            }
        }

        #region Hint paths

        /// <summary>
        /// Remove the HintPath reference instances from the project
        /// </summary>
        /// <param name="projectFilePath"> Current Project file path</param>
        /// <param name="assembliesList"> List of assembly names</param>
        public void RemoveHintPath(string projectFilePath, List<string> assembliesList)
        {
            // Removes whole HintPath elements whose text contains any of the given names and
            // writes the project file back only when at least one element was removed. The
            // enclosing Reference elements stay in place.
            var fileContent = System.IO.File.ReadAllText(projectFilePath);
            int removalCount = 0;

            foreach (string imageFormat in assembliesList)
            {
                // The name is inserted into the pattern unescaped, so a "." in an assembly name
                // matches any character. Each pass works on the text left by the previous name.
                var regex = new Regex("<HintPath>([\r\n]|(.*?" + imageFormat + ")(.*?))*</HintPath>");
                var matches = regex.Matches(fileContent);
                fileContent = regex.Replace(fileContent, "");
                removalCount += matches.Count;
            }

            try
            {
                // Nothing is written when no match was found, so the file keeps its timestamp. The
                // write uses the encoding that GetEncodingFormat returns for this file.
                if (removalCount > 0)
                    System.IO.File.WriteAllText(projectFilePath, fileContent, GetEncodingFormat(projectFilePath));
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
        #endregion

        //Activate the Window in Wizard
        public void WindowActivate(Project project, string WindowName)
        {
            try
            {
                // Get the ProjectItem by name, which we will use to determine if the file is already open
                ProjectItem projectItem = project.DTE.Solution.FindProjectItem(WindowName);

                // A document that is already open in any view is closed with its changes saved,
                // then reopened in the primary view and activated. If the name resolves to no
                // project item, the resulting exception is logged and reported in a message box.
                if (projectItem.get_IsOpen(Constants.vsViewKindAny))
                {
                    projectItem.Document.Close(vsSaveChanges.vsSaveChangesYes);
                }

                projectItem.Open(Constants.vsViewKindPrimary);

                // Make open file active
                projectItem.Document.ActiveWindow.Activate();
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                System.Windows.Forms.MessageBox.Show("Exception occurred while opening active window.", "Error");
            }
        }

        /// <summary>
        /// Adds the helper and scripts entries.
        /// </summary>
        /// <param name="projectPath">The project path.</param>
        public void addHelperandScriptsEntries(string projectPath)
        {
            // Both files are optional. A missing _ViewImports.cshtml or _Layout.cshtml is skipped
            // silently, and each edit is applied only when its text is not already present, so
            // repeated calls change nothing.
            string helperpath = projectPath + "\\Views\\_ViewImports.cshtml";

            string layoutfilepath = projectPath + "\\Views\\Shared\\_Layout.cshtml";
            if (File.Exists(layoutfilepath))
            {
                var str = File.ReadAllText(layoutfilepath);
                if (!str.Contains("<ejs-scripts></ejs-scripts>"))
                {
                    // Replace inserts the tag before every "</body>" in the layout, not only the
                    // first. A layout without "</body>" is rewritten unchanged.
                    str = str.Replace("</body>", "<ejs-scripts></ejs-scripts>" + Environment.NewLine + "</body>");
                    File.WriteAllText(layoutfilepath, str, GetEncodingFormat(layoutfilepath));
                }
            }

            if (File.Exists(helperpath))
            {
                var helperstr = File.ReadAllText(helperpath);
                if (!helperstr.Contains("@addTagHelper *, Syncfusion.EJ2"))
                {
                    // Replacing the whole text with itself plus a new line appends the tag-helper
                    // directive at the end of the file.
                    helperstr = helperstr.Replace(helperstr, helperstr + Environment.NewLine + "@addTagHelper *, Syncfusion.EJ2");
                    File.WriteAllText(helperpath, helperstr, GetEncodingFormat(helperpath));
                }
            }
        }



        #region Replace Layout Content.

        /// <summary>
        /// Applies fixed textual repairs to a layout page and rewrites it with its detected
        /// encoding. For example, )"="" becomes )", (" ~/ becomes ("~/, theme-"="" loses its =""
        /// part, and ="" uitheme becomes "uitheme".
        /// </summary>
        public void ReplaceLayoutFileContent(string LayoutPagePath)
        {
            string content = File.ReadAllText(LayoutPagePath);
            content = content.Replace(")\"=\"\"", ")\"");
            content = content.Replace("(\" ~/", "(\"~/");
            content = content.Replace(" theme-\"=\"\"", "theme-\"");
            content = content.Replace("=\"\" uitheme", "\"uitheme\"");
            // With Multiline, ^ matches at each line start, so every run of lines that hold only
            // spaces or tabs is removed. For example, "a\r\n  \r\n\r\nb" becomes "a\r\nb".
            content = Regex.Replace(content, @"^(?:[\t ]*(?:\r?\n|\r))+", String.Empty, RegexOptions.Multiline);
            File.WriteAllText(LayoutPagePath, content, GetEncodingFormat(LayoutPagePath));
        }

        /// <summary>
        /// Points the jQuery script reference of a layout file extracted from the resources
        /// (Site.Master, _Layout) at jqueryFileName; nothing changes while that is not set.
        /// </summary>
        public void UpdateRequiredJSValues(string layoutFilePath)
        {
            if (string.IsNullOrEmpty(jqueryFileName))
                return;
            string content = File.ReadAllText(layoutFilePath);
            // The pattern covers names like jquery-3.3.1.min.js and jquery-1.10.2.js. Every
            // occurrence is replaced by jqueryFileName, and any folder path before the name is
            // kept.
            content = Regex.Replace(content, @"jquery-[0-9.]+(\.min)?\.js", jqueryFileName);
            File.WriteAllText(layoutFilePath, content, GetEncodingFormat(layoutFilePath));
        }

        #endregion

        #region Selected features

        /// <summary>
        /// Gets the selected feature names and adds it to the list instance
        /// </summary>
        /// <param name="ProductFeatures">List of Features</param>
        /// <returns>List of Feature name</returns>

        public List<string> GetSelectedFeatures(Dictionary<string, List<string>> ProductFeatures)
        {
            // Flattens the feature lists of all products into one list, in the order the
            // dictionary enumerates them. Product names are dropped, and duplicate feature names
            // are kept.
            var features = new List<string>();
            foreach (var feature in ProductFeatures)
            {
                foreach (string featureList in feature.Value)
                {
                    features.Add(featureList);
                }
            }
            return features;
        }

        #endregion

        /// <summary>
        /// Removes every regex whitespace run, so "a b\tc" becomes "abc". AddHandlers uses it to
        /// compare attribute values while ignoring spacing.
        /// </summary>
        public string RemoveWhitespace(string value)
        {
            return Regex.Replace(value, @"\s+", "");
        }

        /// <summary>
        /// Adding Handlers in webconfig from template file
        /// </summary>
        /// <param name="destelement"></param>
        /// <param name="srcelement"></param>
        /// <param name="attr"></param>
        public void AddHandlers(XElement destelement, XElement srcelement, string attr)
        {
            // Merges the child elements of srcelement into destelement. A source element is
            // skipped when a destination element has the same attr value once whitespace is
            // removed, or when it matches by name, or by namespace together with assembly. Any
            // exception stops the merge for the remaining elements and is logged and passed to
            // HandleException.
            try
            {
                string attributearray = string.Empty, handlervalue = string.Empty;
                #region Adding Handlers in webconfig from template file

                if (srcelement != null)
                {
                    // Both lists are snapshots taken before the loop. Elements added during this
                    // call are therefore not compared against later source elements.
                    var handlers = srcelement.Elements().ToList();
                    var webconfigelements = destelement.Elements().ToList();
                    foreach (var element in handlers)
                    {
                        if (element.Attribute(attr) != null)
                        {
                            // When the source element lacks attr, attributearray keeps the value
                            // from an earlier element. The match below still requires attr on both
                            // elements, so that stale value never counts.
                            attributearray = RemoveWhitespace(element.Attribute(attr).Value);
                        }

                        if (destelement != null && destelement.Elements() != null)
                        {
                            bool exist = false;
                            foreach (var webelement in webconfigelements)
                            {
                                if (webelement.Attribute(attr) != null)
                                {
                                    handlervalue = RemoveWhitespace(webelement.Attribute(attr).Value);
                                }
                                if (webelement != null && element != null && webelement.Attribute(attr) != null && element.Attribute(attr) != null && handlervalue.Equals(attributearray))
                                {
                                    exist = true;
                                }
                            }

                            if (!exist)
                            {
                                foreach (var webelement in webconfigelements)
                                {                                         //For HttpHandler Wildcard addition in web config file

                                    // Second duplicate test for elements not yet matched by attr.
                                    // A match on name, or on namespace together with assembly,
                                    // also counts as existing, unless the source element's first
                                    // attribute is "GET,HEAD" or "*", so those wildcard handler
                                    // entries are still added.
                                    if (webelement.Attribute("name") != null && webelement.Attribute("name").Value.Equals(element.Attribute("name").Value) && !(element.FirstAttribute.Value.Equals("GET,HEAD")) && !(element.FirstAttribute.Value.Equals("*")))
                                    {
                                        exist = true;
                                    }
                                    if (webelement.Attribute("namespace") != null && webelement.Attribute("namespace").Value.Equals(element.Attribute("namespace").Value) && !(element.FirstAttribute.Value.Equals("GET,HEAD")) && !(element.FirstAttribute.Value.Equals("*")) && webelement.Attribute("assembly").Value.Equals(element.Attribute("assembly").Value))
                                    {
                                        exist = true;
                                    }
                                }
                                // Elements named remove are put first, ahead of everything they
                                // could clear. All other new elements are appended at the end.
                                if (!exist && element.Name.LocalName.Equals("remove"))
                                {
                                    destelement.AddFirst(element);
                                }
                                if (!exist && !element.Name.LocalName.Equals("remove"))
                                {
                                    //For HttpHandler Wildcard addition in web config file

                                    if (attr == "assembly")
                                    {
                                        foreach (var webelement in webconfigelements)
                                        {
                                            // When merging by assembly, a single destination
                                            // element whose assembly name before the first comma
                                            // matches is removed first. For example,
                                            // "Syncfusion.EJ2, Version=16.0" is replaced by
                                            // "Syncfusion.EJ2, Version=17.1".
                                            if (webelement.Attribute(attr) != null && element.Attribute(attr).Value.Split(',')[0] == webelement.Attribute(attr).Value.Split(',')[0])
                                            {
                                                webelement.Remove();
                                                break;
                                            }
                                        }
                                    }
                                    //For HttpHandler Wildcard addition in web config file

                                    destelement.Add(element);
                                }
                            }
                        }
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                HandleException(e.StackTrace);
            }
        }

        /// <summary>
        /// Removes the white space.
        /// </summary>
        /// <param name="sourceString">The source string.</param>
        /// <returns></returns>
        public string RemoveWhiteSpace(string sourceString)
        {
            // Keeps only the characters for which char.IsWhiteSpace is false, so "a b\nc" becomes
            // "abc".
            return new string(sourceString.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        public void GetAssemblyVersion(MVCProjectVersions _mvcVersions)
        {
            // Sets the shared version strings. MVC6 gives base 600 and mvc 600, MVC5 gives 450 and
            // 500, MVC4 gives 400 and 400, and any other value gives 400 and 300.
            baseVersion = (_mvcVersions == MVCProjectVersions.MVC6 ? "600" : _mvcVersions == MVCProjectVersions.MVC5 ? "450" : "400");
            mvcVersion = (_mvcVersions == MVCProjectVersions.MVC6 ? "600" : _mvcVersions == MVCProjectVersions.MVC5 ? "500" : _mvcVersions == MVCProjectVersions.MVC4 ? "400" : "300");
        }

        public void GetASPAssemblyVersion(ProjectFrameworkVersions _frameworkVersion)
        {
            // Maps Net35 to 350, Net40 to 400, Net45 to 450 and Net451 to 451. Every other
            // framework gets 460. Only baseVersion changes; mvcVersion is left as it was.
            baseVersion = (_frameworkVersion == ProjectFrameworkVersions.Net35 ? "350" : _frameworkVersion == ProjectFrameworkVersions.Net40 ? "400" : _frameworkVersion == ProjectFrameworkVersions.Net45 ? "450" : _frameworkVersion == ProjectFrameworkVersions.Net451 ? "451" : "460");
        }

        /// <summary> 
        /// Copies the whole source directory into the target directory with xcopy.
        /// </summary>
        /// <param name="SolutionDirectory">The solution directory.</param>
        /// <param name="TargetDirectory">The target directory.</param>
        public void ProcessCopy(string SolutionDirectory, string TargetDirectory, bool FromSampleCreator)
        {

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = false;
            startInfo.FileName = "xcopy";
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // Quotes are stripped from both paths before they are wrapped in quotes. The switch /e
            // copies subdirectories including empty ones, /y overwrites without prompting and /I
            // treats the target as a directory.
            startInfo.Arguments = "\"" + SolutionDirectory?.Replace("\"", "") + "\" " + "\"" + TargetDirectory?.Replace("\"", "") + "\"" + " /e /y /I";
            // This later assignment wins, so xcopy runs without a console window.
            startInfo.CreateNoWindow = true;
            try
            {
                using (System.Diagnostics.Process exeProcess = System.Diagnostics.Process.Start(startInfo))
                {
                    // Blocks until xcopy exits. The exit code is not read, so copy errors inside
                    // xcopy go unreported; only a failure to start the process reaches the catch.
                    exeProcess.WaitForExit();
                }
            }
            catch (Exception e)
            {
                // FromSampleCreator selects the error channel. The sample-creator path writes to
                // _errorLog with no dialog, while the wizard path logs and shows the stack trace.
                if (FromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - ProcessCopy() - " + e.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                    System.Windows.Forms.MessageBox.Show(e.StackTrace);
                }
            }
        }


        public void ThemesProcessCopy(string SolutionDirectory, string TargetDirectory, bool FromSampleCreator)
        {
            try
            {
                //Now Create all of the directories
                if (!Directory.Exists(TargetDirectory))
                {
                    Directory.CreateDirectory(TargetDirectory);
                }

                // The filter tests the full path that GetFiles returns. Any file whose folder path
                // or name contains "compatibility" is skipped, but such folders are still walked.
                string[] existingThemeFiles = Directory.GetFiles(SolutionDirectory).Where(name => !name.Contains("compatibility")).ToArray();


                //Copy all the files
                foreach (string files in existingThemeFiles)
                {
                    string fileName = Path.GetFileName(files);
                    string destFile = Path.Combine(TargetDirectory, fileName);
                    // File.Copy does not overwrite, so an existing target file throws. That stops
                    // the copy for this folder only, because each recursive call catches its own
                    // exception and the parent goes on with its next subfolder.
                    File.Copy(files, destFile);
                }

                foreach (string Directories in Directory.GetDirectories(SolutionDirectory))
                {
                    string directoryName = Path.GetFileName(Directories);
                    string destinationDirectory = Path.Combine(TargetDirectory, directoryName);
                    //Copy all the sub folders
                    ThemesProcessCopy(Directories, destinationDirectory, FromSampleCreator);
                }
            }
            catch (Exception e)
            {

                if (FromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - ThemesProcessCopy() - " + e.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                    System.Windows.Forms.MessageBox.Show(e.StackTrace);
                }

            }
        }

        /// <summary>
        /// Gets the API file entries.
        /// </summary>
        /// <param name="apiSourcePath">The API source path.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="webAPIElements">The web API elements.</param>
        /// <param name="mvcLanguageID">The mvc language identifier.</param>
        /// <param name="application">The application.</param>
        /// <returns>Added the webApi entries in project</returns>        
        public string[] GetFileEntries(string apiSourcePath, string destinationFilePath, XElement webAPIElements, int mvcLanguageID, ASPProjectTemplate application, PlatFormName platform, string projectName)
        {
            try
            {
                string path = string.Empty;
                // With language id 1, only the files listed in FileName descendants are copied,
                // one by one, and an existing target file throws. Any other id copies the whole
                // source folder with xcopy.
                if (mvcLanguageID.Equals(1))
                {
                    foreach (XElement gg in webAPIElements.Descendants("FileName"))
                    {
                        path = apiSourcePath + "\\" + gg.Value;
                        System.IO.Directory.CreateDirectory(destinationFilePath);
                        File.Copy(path, destinationFilePath + "\\" + gg.Value);
                    }
                }
                else
                {
                    ProcessCopy(apiSourcePath, destinationFilePath, false);
                }
                // Returns only the top-level files of the destination folder, not files in its
                // subfolders. Returns null after logging if anything failed.
                return Directory.GetFiles(destinationFilePath);
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                HandleException("Exception occurred while get the WebAPI File entries");

            }

            return null;
        }

        /// <summary>
        /// Gets the selected products and features.
        /// </summary>
        /// <param name="deskopProduct">The deskop product.</param>
        /// <returns>return the selected Products and Features</returns>
        public Dictionary<string, List<string>> GetSelectedProductsAndFeatures(IEnumerable<Product> deskopProduct)
        {
            // Builds a map from each product name to its feature entries. An entry is made for
            // each checked Feature and each enabled ComboFeature, passed through
            // ReplaceDetails.FeatureList.
            Dictionary<string, List<string>> ProductList = new Dictionary<string, List<string>>();

            try
            {
                foreach (Product product in deskopProduct)
                {
                    ReplaceDetails replaceList = new ReplaceDetails();
                    List<string> Features = new List<string>();
                    var featureList = from Feature fe in product.Feature where fe.IsChecked == true select fe;
                    var comboFeature = from ComboFeatures fe in product.ComboFeatures where fe.IsEnable == true select fe;

                    foreach (var feature in featureList)
                    {
                        string listau = replaceList.FeatureList(product.Name, feature.Text);
                        Features.Add(listau);
                    }
                    foreach (var feature in comboFeature)
                    {
                        string listau = replaceList.FeatureList(product.Name, feature.Text);
                        Features.Add(listau);
                    }
                    // A repeated product name makes Add throw. The catch then logs the error and
                    // returns the products gathered so far.
                    ProductList.Add(product.Name, Features);
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

            }
            return ProductList;
        }

        /// <summary>
        /// Installeds the platform.
        /// </summary>
        /// <param name="platform">The platform.</param>
        public void InstalledPlatform(PlatFormName platform)
        {
            // Looks for the Sample Creator folder under the build install location. For MVC,
            // ASP.NET and ASP.NET Core a missing folder shows a warning and ends the whole process
            // with exit code 1. Other platforms pass without a check.
            if (!System.IO.Directory.Exists(GetBuildInstalledLocation(platform) + "Utilities\\Sample Creator\\"))
            {
                if (platform == PlatFormName.MVC)
                {
                    System.Windows.Forms.MessageBox.Show(@"The platform “ASP.NET MVC”  is not installed in your machine. ", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                }
                else if (platform == PlatFormName.ASPNET)
                {
                    System.Windows.Forms.MessageBox.Show("The platform  ”ASP.NET” is not installed in your machine. ", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                }
                else if (platform == PlatFormName.ASPNETCORE)
                {
                    System.Windows.Forms.MessageBox.Show("The platform  ”ASP.NET Core” is not installed in your machine. ", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                }
            }
        }

        /// <summary>
        /// Keeps the Grouping and Frozen Rows and Columns features of the Grid from being checked together.
        /// </summary>
        /// <param name="selectedFeatureName">Name of the selected feature.</param>
        /// <param name="UserInterface">The user interface.</param>
        public void IsFeatureChecked(string selectedFeatureName, ObservableCollection<Product> UserInterface)
        {
            try
            {
                // Only the product named "Grid" is examined. IsChecked is nullable, so a null
                // value makes .Value throw, and that is caught and logged.
                bool FrozenRows = false;
                bool Grouping = false;
                foreach (Product product in UserInterface)
                {
                    /*Grid Feature check */
                    if (product.Name == "Grid")
                    {
                        foreach (Feature feature in product.Feature)
                        {
                            /* Grouping unchecking when Frozen Rows and Columns is selected. */
                            if (feature.Text == "Frozen Rows and Columns" && feature.IsChecked.Value && selectedFeatureName != null && selectedFeatureName != "Grouping")
                            {
                                foreach (Feature featureInGrouping in product.Feature)
                                {
                                    if (featureInGrouping.Text == "Grouping" && featureInGrouping.IsChecked.Value)
                                        featureInGrouping.IsChecked = false;
                                }
                            }
                            else if (feature.Text == "Grouping" && feature.Text == selectedFeatureName)
                            {
                                foreach (Feature featureInFRNC in product.Feature)
                                {
                                    if (featureInFRNC.Text == "Frozen Rows and Columns" && featureInFRNC.IsChecked.Value)
                                        featureInFRNC.IsChecked = false;
                                }
                            }
                        }

                        // The empty string means no single selection. If both features are seen
                        // checked in list order, Frozen Rows and Columns is the one unchecked. A
                        // null name skips this block.
                        if (selectedFeatureName == string.Empty)
                        {
                            foreach (Feature feature in product.Feature)
                            {
                                if (feature.Text == "Grouping" && feature.IsChecked.Value)
                                {
                                    Grouping = true;
                                }
                                if (feature.Text == "Frozen Rows and Columns" && feature.IsChecked.Value)
                                    FrozenRows = true;

                                if (FrozenRows && Grouping)
                                {
                                    if (feature.Text == "Frozen Rows and Columns")
                                    {
                                        feature.IsChecked = false;
                                        FrozenRows = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

            }
        }

        /// <summary>
        /// Recurses thru all subdirectories in a directory.
        /// </summary>
        /// <param name="dir">The dir.</param>
        /// <param name="searchPattern">The search pattern.</param>
        /// <param name="findString">The find string.</param>
        /// <param name="replaceString">The replace string.</param>
        /// <returns></returns>
        public List<FileInfo> FullDirList(DirectoryInfo dir, string searchPattern, string findString,
            string replaceString, string destinationLocation)
        {
            // Walks dir recursively. Each file matching searchPattern whose path below
            // destinationLocation contains findString is rewritten under the replaced name and the
            // original is deleted. Matching subdirectories are renamed before they are walked.
            try
            {
                foreach (FileInfo f in dir.GetFiles(searchPattern))
                {
                    if (f != null)
                    {
                        if (f.FullName.Replace(destinationLocation.Replace("/", "\\"), "")
                            .Contains(findString))
                        {
                            // For example, with destinationLocation "C:/out", findString
                            // "Template" and replaceString "Shop", the file
                            // C:\out\Template\TemplateController.cs gives the relative path
                            // \Template\TemplateController.cs. The result is
                            // C:/out\Shop\ShopController.cs.
                            string newFileName = destinationLocation + f.FullName
                                .Replace(destinationLocation.Replace("/", "\\"), "").Replace(findString, replaceString).ToString();

                            string text = string.Empty;
                            using (StreamReader reader = new StreamReader(f.FullName))
                            {
                                text = reader.ReadToEnd();
                            }

                            FileInfo fileExists = new FileInfo(newFileName);
                            // If a file already exists at the new name, it is kept as is and the
                            // source text is discarded. Otherwise the text is written as UTF-8.
                            // Either way the original file is deleted.
                            if (!fileExists.Exists)
                            {

                                using (FileStream fs = File.Create(newFileName))
                                {
                                    // Add some text to file   
                                    Byte[] title = new UTF8Encoding(true).GetBytes(text);
                                    fs.Write(title, 0, title.Length);
                                }

                            }

                            // _files is shared and only ever grows here, so repeated top-level
                            // calls return results gathered across all of them unless the caller
                            // clears the list.
                            _files.Add(fileExists);
                            File.Delete(f.FullName);

                        }
                        else
                        {
                            _files.Add(f);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);

                _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - FullDirList() - " + e.StackTrace);
                // A file error returns null for this level only. Recursive callers ignore the
                // return value, so their walk continues.
                return null;
            }

            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                // _folders records every subdirectory visited, under its name before any rename.
                _folders.Add(d);

                if (d != null && d.FullName.Contains(findString))
                {
                    try
                    {
                        // Replace works on the full path, so findString is also replaced in
                        // ancestor segments. If MoveTo fails, the empty catch falls through to
                        // walking the directory under its old name.
                        string newName = d.FullName.Replace(findString, replaceString);

                        DirectoryInfo newDirectory = new DirectoryInfo(newName);
                        d.MoveTo(newName);

                        FullDirList(newDirectory, searchPattern, findString, replaceString, destinationLocation);
                        continue;
                    }
                    catch
                    {
                    }
                }

                FullDirList(d, searchPattern, findString, replaceString, destinationLocation);
            }
            return _files;
        }

        /// <summary>
        /// Finds the and replace.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="findString">The find string.</param>
        /// <param name="replaceString">The replace string.</param>
        /// <returns></returns>
        public static bool FindAndReplace(string file, string findString, string replaceString)
        {
            // Replaces every occurrence of findString and rewrites the file only when something
            // matched, returning true in that case. The rewrite uses StreamWriter's default UTF-8
            // encoding, not the file's original encoding.
            string text = string.Empty;
            using (StreamReader reader = new StreamReader(file))
            {
                text = reader.ReadToEnd();
            }

            if (text.Contains(findString))
            {
                text = text.Replace(findString, replaceString);

                using (StreamWriter writer = new StreamWriter(file))
                {
                    writer.Write(text);
                }

                return true;
            }

            return false;
        }
        /// <summary>
        /// Replaces the namespace.
        /// </summary>
        /// <param name="FileEntries">The file entries.</param>
        /// <param name="ProjectName">Name of the project.</param>
        public void ReplaceNamespace(string[] FileEntries, string ProjectName)
        {
            foreach (string file in FileEntries)
            {
                string text = System.IO.File.ReadAllText(file);
                // The lazy pattern runs from "namespace" to the first "Browser" on the same line.
                // For example, "namespace MyApp.Browser.Controllers" with ProjectName Proj becomes
                // "namespace Proj.WebAPI.Controllers".
                var matches = new Regex("namespace(.*?)Browser");
                var matchlist = matches.Matches(text);
                // Matches come from the text read before any replacement. Each replacement then
                // rewrites the file on disk.
                foreach (Match match in matchlist)
                {
                    FindAndReplace(file, match.ToString(), "namespace " + ProjectName + ".WebAPI", false);
                }
            }

        }
    }
}
