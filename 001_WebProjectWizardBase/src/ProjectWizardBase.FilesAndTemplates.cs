/*
 * Helpers for generating web projects: they copy template folders into place, rename files and
 * folders whose paths hold placeholder text, replace tokens inside files, run T4 templates, merge
 * XML configuration elements and patch Razor layout and view-import files. Token work reads a file
 * whole, changes the string and writes it back only when a match was found, and the two
 * FindAndReplace overloads are the shared primitive for it. Many methods catch their own errors
 * and send them to the shared logger, a file error log, a message box or HandleException, so
 * callers often get null, an empty string or a partial result instead of an exception. FullDirList
 * builds up the instance lists _files and _folders, and the version methods set the baseVersion
 * and mvcVersion fields, so this state carries over between calls on the same instance.
 */
using EnvDTE;
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio.TextTemplating;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Syncfusion.VSExtension.Logger;

namespace WebProjectWizardBase
{
    public partial class ProjectWizardBase
    {
        #pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// Shows the named solution item in a text editor. The item is found by name through the
        /// solution; if it is already open in the kind passed to IsOpen, its document is closed
        /// with changes saved and then reopened in the text view and activated. Any exception is
        /// logged and reported in a message box instead of propagating.
        /// </summary>
        public void WindowActivate(Project project, string WindowName)
        #pragma warning restore CA1822 // Mark members as static
        {
            try
            {
                ProjectItem currentProject = project.DTE.Solution.FindProjectItem(WindowName);
                if (currentProject.IsOpen[ProjectWizardConstants.VSProjectKind.vsProjectKindSolutionItems])
                {
                    currentProject.Document.Close(vsSaveChanges.vsSaveChangesYes);
                }

                currentProject.Open(ProjectWizardConstants.VSObjectKind.vsViewKindTextView);
                currentProject.Document.ActiveWindow.Activate();
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, ProjectWizardConstants.Log4netConfig), ProjectConfig.projectName);
                MessageBox.Show(ProjectWizardConstants.ActiveWindow, ProjectWizardConstants.Error);
            }
        }

        /// <summary>
        /// Adds the component script tag to the shared layout and the tag-helper directive to
        /// _ViewImports. Each file is changed only when it exists and does not yet contain the
        /// text, so a second call leaves both files as the first call left them.
        /// </summary>
        public void addHelperandScriptsEntries(string projectPath)
        {
            // The Views path is used when that file exists. Otherwise the Pages path is taken
            // without checking it, and the File.Exists tests below skip any file that is absent.
            string ViewImportsFile = File.Exists(projectPath + "\\Views\\_ViewImports.cshtml") ? projectPath + "\\Views\\_ViewImports.cshtml" : projectPath + "\\Pages\\_ViewImports.cshtml";
            string LayoutPath = File.Exists(projectPath + "\\Views\\Shared\\_Layout.cshtml") ? projectPath + "\\Views\\Shared\\_Layout.cshtml" : projectPath + "\\Pages\\Shared\\_Layout.cshtml";
            if (File.Exists(LayoutPath))
            {
                string layoutFileContent = File.ReadAllText(LayoutPath);
                if (!layoutFileContent.Contains("<ejs-scripts></ejs-scripts>"))
                {
                    // string.Replace rewrites every closing body tag, so the script tag goes on
                    // its own line just before each one.
                    layoutFileContent = layoutFileContent.Replace("</body>", "<ejs-scripts></ejs-scripts>" + Environment.NewLine + "</body>");
                    File.WriteAllText(LayoutPath, layoutFileContent);
                }
            }
            if (File.Exists(ViewImportsFile))
            {
                string content = File.ReadAllText(ViewImportsFile);
                if (!content.Contains("@addTagHelper *, Syncfusion.EJ2"))
                {
                    // Replacing the whole content with itself plus the directive appends the
                    // directive on a new line at the end of the file.
                    content = content.Replace(content, content + Environment.NewLine + "@addTagHelper *, Syncfusion.EJ2");
                    File.WriteAllText(ViewImportsFile, content);
                }
            }
        }

        /// <summary>
        /// Fixes fixed text fragments in a generated layout page by global substitution, then
        /// removes blank lines. Nothing here catches a read or write error, so the file must exist.
        /// </summary>
        public void ReplaceLayoutFileContent(string LayoutPagePath)
        {
            string layoutFileContent = File.ReadAllText(LayoutPagePath);
            // Each call turns the left text into the right text wherever it appears. For example,
            // )"="" becomes )", and the space after (" before ~/ is removed.
            layoutFileContent = layoutFileContent.Replace(")\"=\"\"", ")\"");
            layoutFileContent = layoutFileContent.Replace("(\" ~/", "(\"~/");
            layoutFileContent = layoutFileContent.Replace(" theme-\"=\"\"", "theme-\"");
            layoutFileContent = layoutFileContent.Replace("=\"\" uitheme", "\"uitheme\"");
            // Multiline mode lets ^ match at every line start. The pattern removes one or more
            // lines that hold only spaces or tabs, together with their line breaks. So "a", a line
            // of two spaces, an empty line and "b" collapse to "a" followed directly by "b". Line
            // endings of \r\n, \n and \r are all matched.
            layoutFileContent = Regex.Replace(layoutFileContent, "^(?:[\\t ]*(?:\\r?\\n|\\r))+", string.Empty, RegexOptions.Multiline);
            File.WriteAllText(LayoutPagePath, layoutFileContent);
        }

        /// <summary>
        /// Flattens the product-to-features map that GetSelectedProductsAndFeatures builds into one
        /// list. It keeps dictionary order and duplicate strings and drops the product names.
        /// </summary>
        public List<string> GetSelectedFeatures(Dictionary<string, List<string>> ProductFeatures)
        {
            List<string> comboSelected = new List<string>();
            foreach (var productElement in ProductFeatures)
            {
                foreach (var combo in productElement.Value)
                {
                    comboSelected.Add(Convert.ToString(combo));
                }
            }

            return comboSelected;
        }
        /// <summary>
        /// Deletes every run of whitespace, including tabs and line breaks, so "a b\tc" becomes
        /// "abc". AddHandlers uses it to compare attribute values regardless of spacing.
        /// </summary>
        public string RemoveWhitespace(string value)
        {
                return System.Text.RegularExpressions.Regex.Replace(value, @"\s+", "");
        }
        /// <summary>
        /// Merges the child elements of srcelement into destelement, using the attribute named by
        /// attr as the identity. A source child is skipped when a destination child has the same
        /// attr value after whitespace is removed. It is also skipped when one has the same name,
        /// or the same namespace and assembly, unless the source child's first attribute is
        /// GET,HEAD or *. Otherwise remove elements go to the front and all other elements are
        /// appended.
        /// </summary>
        public void AddHandlers(XElement destelement, XElement srcelement, string attr)
        {
            try
            {
                // These values are not reset for each element, but the equality test below uses
                // them only when both elements being compared carry attr.
                string destattrvalue = string.Empty, srcattrvalue = string.Empty;
                if (srcelement != null)
                {
                    // Both lists are snapshots taken before any change, so elements added to or
                    // removed from destelement during the loop do not change what later source
                    // children are compared against.
                    List<XElement> webconfig = srcelement.Elements().ToList();
                    List<XElement> existingWebconfig = destelement.Elements().ToList();
                    foreach (XElement element in webconfig)
                    {
                        if (element.Attribute(attr) != null)
                        {
                            srcattrvalue = RemoveWhitespace(element.Attribute(attr).Value);
                        }

                        if (destelement != null && destelement.Elements() != null)
                        {
                            bool isequal = false;
                            foreach (XElement secelement in existingWebconfig)
                            {
                                if (secelement.Attribute(attr) != null)
                                {
                                    destattrvalue = RemoveWhitespace(secelement.Attribute(attr).Value);
                                }

                                // For example, an attr value of "a, b" equals "a,b", so that
                                // source child counts as already present.
                                if (secelement != null && element != null && secelement.Attribute(attr) != null && element.Attribute(attr) != null && destattrvalue.Equals(srcattrvalue))
                                {
                                    isequal = true;
                                }
                            }

                            if (!isequal)
                            {
                                foreach (XElement secelement in existingWebconfig)
                                {
                                    // With the GET,HEAD or * exception, a destination entry with
                                    // the same name does not stop the source element from being
                                    // added.
                                    if (secelement.Attribute("name") != null && (secelement.Attribute("name").Value.Equals(element.Attribute("name").Value)) &&
                                            !(element.FirstAttribute.Value.Equals("GET,HEAD") || element.FirstAttribute.Value.Equals("*")))
                                    {
                                        isequal = true;
                                    }

                                    if (secelement.Attribute("namespace") != null && (secelement.Attribute("namespace").Value.Equals(element.Attribute("namespace").Value)) &&
                                            !(element.FirstAttribute.Value.Equals("GET,HEAD") || element.FirstAttribute.Value.Equals("*")) &&
                                                (secelement.Attribute("assembly").Value.Equals(element.Attribute("assembly").Value)))
                                    {
                                        isequal = true;
                                    }
                                }

                                // AddFirst places remove entries before the entries already
                                // present.
                                if (!isequal && element.Name.LocalName.Equals("remove"))
                                {
                                    destelement.AddFirst(element);
                                }

                                if (!isequal && !element.Name.LocalName.Equals("remove"))
                                {
                                    if (attr == "assembly")
                                    {
                                        foreach (XElement secelement in existingWebconfig)
                                        {
                                            // Only the text before the first comma is compared. So
                                            // a source "Lib, Version=2.0" replaces the first
                                            // destination "Lib, Version=1.0" instead of being
                                            // added beside it, and only that one match is removed.
                                            if (secelement.Attribute(attr) != null && element.Attribute(attr).Value.Split(',')[0] == secelement.Attribute(attr).Value.Split(',')[0])
                                            {
                                                secelement.Remove();
                                                break;
                                            }
                                        }
                                    }

                                    // XElement.Add copies an element that already has a parent, so
                                    // srcelement keeps its children.
                                    destelement.Add(element);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                // After a failure the merge stops partway, and the children merged so far stay in
                // destelement.
                HandleException(ex.StackTrace);
            }
        }

#pragma warning disable CA1822 // Mark members as static
        public string RemoveWhiteSpace(string sourceString)
#pragma warning restore CA1822 // Mark members as static
        {
            return new string(sourceString.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Sets the baseVersion and mvcVersion fields from the MVC version and returns nothing.
        /// </summary>
        public void GetAssemblyVersion(MVCProjectVersions _mvcVersions)
        {
            // MVC6 gives "600", MVC5 gives "450", and any other value gives "400".
            baseVersion = (_mvcVersions == MVCProjectVersions.MVC6) ? "600" : (_mvcVersions == MVCProjectVersions.MVC5) ? "450" : "400";
            // MVC6 gives "600", MVC5 "500", MVC4 "400" and any other value "300".
            mvcVersion = (_mvcVersions == MVCProjectVersions.MVC6) ? "600" : (_mvcVersions == MVCProjectVersions.MVC5) ? "500" : (_mvcVersions == MVCProjectVersions.MVC4) ? "400" : "300";
        }

        /// <summary>
        /// Sets only baseVersion and leaves mvcVersion as it was. Net35 gives "350", Net451 "451",
        /// Net45 "450", Net40 "400" and any other framework "460".
        /// </summary>
        public void GetASPAssemblyVersion(ProjectFrameworkVersions _frameworkVersion)
        {
            baseVersion = (_frameworkVersion == ProjectFrameworkVersions.Net35) ? "350" : (_frameworkVersion == ProjectFrameworkVersions.Net451) ? "451" : (_frameworkVersion == ProjectFrameworkVersions.Net45) ? "450" : (_frameworkVersion == ProjectFrameworkVersions.Net40) ? "400" : "460";
        }

        /// <summary>
        /// Copies a whole folder tree by running xcopy and blocking until it exits. The exit code
        /// is not read, so only a failure to start the process reaches the catch. FromSampleCreator
        /// chooses between the file error log and the shared logger with a message box.
        /// </summary>
        public void ProcessCopy(string SolutionDirectory, string TargetDirectory, bool FromSampleCreator)
        {
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.CreateNoWindow = false;
            processInfo.UseShellExecute = false;
            processInfo.FileName = "xcopy";
            processInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // Both paths are quoted so that spaces survive. /e copies subfolders, including empty
            // ones; /y overwrites without asking; /I treats a missing target as a folder.
            processInfo.Arguments = "\"" + SolutionDirectory + "\" \"" + TargetDirectory + "\" /e /y /I";
            processInfo.CreateNoWindow = true;
            try
            {
                // WaitForExit makes the copy finish before callers such as GetFileEntries list the
                // target folder.
                using (System.Diagnostics.Process exeProcess = System.Diagnostics.Process.Start(processInfo)) { exeProcess.WaitForExit(); };
            }
            catch (Exception ex)
            {
                if (FromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - ProcessCopy() - " + ex.StackTrace);
                }
                else
                {
                    {
                        SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                        MessageBox.Show(ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a folder tree recursively with managed calls, skipping files whose full path
        /// contains "compatibility", and creates target folders as it goes down. Each recursion
        /// level has its own catch, so an error in one subfolder is reported there and the parent
        /// goes on with its next subfolder.
        /// </summary>
        public void ThemesProcessCopy(string SolutionDirectory, string TargetDirectory, bool FromSampleCreator)
        {
            try
            {
                if (!Directory.Exists(TargetDirectory))
                {
                    Directory.CreateDirectory(TargetDirectory);
                }

                // The test runs on the full path, so the word in any folder name above a file also
                // skips that file.
                string[] files = Directory.GetFiles(SolutionDirectory).Where(name => !name.Contains("compatibility")).ToArray();
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);
                    string destFile = Path.Combine(TargetDirectory, fileName);
                    // File.Copy does not overwrite, so an existing target file throws and ends
                    // copying at this level.
                    File.Copy(file, destFile);
                }
                string[] folders = Directory.GetDirectories(SolutionDirectory);
                foreach (string folder in folders)
                {
                    string folderName = Path.GetFileName(folder);
                    string destination = Path.Combine(TargetDirectory, folderName);
                    ThemesProcessCopy(folder, destination, FromSampleCreator);
                }
            }
            catch (Exception ex)
            {
                if (FromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - ThemesProcessCopy() - " + ex.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    MessageBox.Show(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Fills destinationFilePath with Web API files and returns the paths of its top-level
        /// files. For language ID 1, only the files named by FileName elements are copied. Any
        /// other ID copies the whole source folder through ProcessCopy.
        /// </summary>
        public string[] GetFileEntries(string apiSourcePath, string destinationFilePath, XElement webAPIElements, int mvcLanguageID, ASPProjectTemplate application, PlatFormName platform, string projectName)
        {
            try
            {
                string[] destination_Files;
                if (mvcLanguageID.Equals(1))
                {
                    var desFile = webAPIElements.Descendants("FileName");
                    foreach (XElement file in desFile)
                    {
                        string source_file = apiSourcePath + "\\" + file.Value;
                        Directory.CreateDirectory(destinationFilePath);
                        // An existing destination file makes File.Copy throw, and the method then
                        // returns null.
                        File.Copy(source_file, destinationFilePath + "\\" + file.Value);
                    }
                }
                else
                {
                    ProcessCopy(apiSourcePath, destinationFilePath, false);
                }

                // Directory.GetFiles lists only top-level files, so files that xcopy placed in
                // subfolders are not returned.
                destination_Files = Directory.GetFiles(destinationFilePath);
                return destination_Files;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                HandleException("Exception occurred while get the WebAPI File entries");
            }

            return null;
        }

        /// <summary>
        /// Maps each product name to the feature strings the user picked: checked features first,
        /// then combo features whose selection is not "Select". Each feature is turned into its
        /// string by FeatureList on a new ReplaceDetails created for that product.
        /// </summary>
        public Dictionary<string, List<string>> GetSelectedProductsAndFeatures(IEnumerable<Product> deskopProduct)
        {
            Dictionary<string, List<string>> ProductList = new Dictionary<string, List<string>>();
            try
            {
                foreach (Product element in deskopProduct)
                {
                    ReplaceDetails _rplcdtls = new ReplaceDetails();
                    List<string> FeatureList = new List<string>();
                    // Comparing with true treats an unset nullable flag as unchecked.
                    IEnumerable<Feature> availableFeatures = from Feature fe in element.Feature
                                                             where fe.IsChecked == true
                                                             select fe;
                    IEnumerable<ComboFeatures> comboFeatures = from ComboFeatures fe in element.ComboFeatures
                                                               where fe.SelectedItem != "Select"
                                                               select fe;
                    foreach (Feature feature in availableFeatures)
                    {
                        string feat = _rplcdtls.FeatureList(element.Name, feature.Text);
                        FeatureList.Add(feat);
                    }

                    foreach (ComboFeatures feature in comboFeatures)
                    {
                        // FeatureList receives the combo's Text, not its SelectedItem.
                        string feat = _rplcdtls.FeatureList(element.Name, feature.Text);
                        FeatureList.Add(feat);
                    }

                    // Dictionary.Add throws on a repeated product name. The catch logs it, and the
                    // returned map keeps only the products added before the repeat.
                    ProductList.Add(element.Name, FeatureList);
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }

            return ProductList;
        }

        /// <summary>
        /// Shows a warning and ends the process with exit code 1 when the Sample Creator folder
        /// under the platform's install location is missing. This happens only for MVC, ASPNET and
        /// ASPNETCORE; for any other platform a missing folder is ignored.
        /// </summary>
        public void InstalledPlatform(PlatFormName platform)
        {
            if (!Directory.Exists(GetBuildInstalledLocation(platform) + "Utilities\\Sample Creator\\"))
            {
                if (platform == PlatFormName.MVC)
                {
                    MessageBox.Show("The platform \u201cASP.NET MVC\u201d  is not installed in your machine. ", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                    return;
                }

                if (platform == PlatFormName.ASPNET)
                {
                    MessageBox.Show("The platform  \u201dASP.NET\u201d is not installed in your machine. ", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                    return;
                }

                if (platform == PlatFormName.ASPNETCORE)
                {
                    MessageBox.Show("The platform  \u201dASP.NET Core\u201d is not installed in your machine. ", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                }
            }
        }

        /// <summary>
        /// Grouping and Frozen Rows and Columns are kept mutually exclusive on the Grid product.
        /// Selecting Grouping clears Frozen; when Frozen is checked and any other non-null name is
        /// passed, Grouping is cleared. An empty name resolves an existing conflict by clearing
        /// Frozen.
        /// </summary>
        public void IsFeatureChecked(string selectedFeatureName, ObservableCollection<Product> UserInterface)
        {
            // IsChecked.Value throws when a Grid feature's flag has no value. The catch logs it
            // and keeps any changes made up to that point.
            try
            {
                bool isFrozen = false;
                bool isGrouping = false;
                foreach (Product element in UserInterface)
                {
                    if (element.Name == "Grid")
                    {
                        foreach (Feature feature in element.Feature)
                        {
                            if (feature.Text == "Frozen Rows and Columns" && feature.IsChecked.Value)
                            {
                                // An empty string also passes this test. So when both boxes are
                                // checked, an empty name clears Grouping here, before the
                                // empty-name pass further down reads the list.
                                if (selectedFeatureName != null && selectedFeatureName != "Grouping")
                                {
                                    foreach (Feature feat in element.Feature)
                                    {
                                        if (feat.Text == "Grouping")
                                        {
                                            if (feat.IsChecked.Value)
                                            {
                                                feat.IsChecked = false;
                                            }
                                        }
                                    }
                                }
                            }

                            // Runs for the Grouping entry only when Grouping is the selected name,
                            // and it clears Frozen wherever Frozen sits in the list.
                            if (feature.Text == "Grouping" && feature.Text == selectedFeatureName)
                            {
                                foreach (Feature feat in element.Feature)
                                {
                                    if (feat.Text == "Frozen Rows and Columns")
                                    {
                                        if (feat.IsChecked.Value)
                                        {
                                            feat.IsChecked = false;
                                        }
                                    }
                                }
                            }
                        }

                        // The two flags are declared outside the product loop and fill in list
                        // order. So here Frozen is cleared only when a checked Grouping appeared
                        // earlier in the same walk.
                        if (selectedFeatureName == string.Empty)
                        {
                            foreach (Feature feature in element.Feature)
                            {
                                if (feature.Text == "Grouping" && feature.IsChecked.Value)
                                {
                                    isGrouping = true;
                                }
                                if (feature.Text == "Frozen Rows and Columns" && feature.IsChecked.Value)
                                {
                                    isFrozen = true;
                                }
                                if (isGrouping && isFrozen && feature.Text == "Frozen Rows and Columns")
                                {
                                    feature.IsChecked = false;
                                    isFrozen = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Walks dir recursively and replaces findString with replaceString in file and folder
        /// paths, collecting the files in the _files field and returning that list. A file is
        /// renamed by writing its content to the new path and deleting the old file. A folder is
        /// moved and then walked under its new name. _files and _folders belong to the instance, so
        /// a second walk adds to the first walk's lists.
        /// </summary>
        public List<FileInfo> FullDirList(DirectoryInfo dir, string searchPattern, string findString, string replaceString, string destinationLocation)
        {
            try
            {
                foreach (FileInfo file in dir.GetFiles(searchPattern))
                {
                    if (file != null)
                    {
                        // Only the part of the path below destinationLocation is tested, after any
                        // forward slashes in destinationLocation are turned into backslashes. With
                        // destinationLocation C:\out, findString $Name$ and replaceString Home,
                        // the file C:\out\Views\$Name$.cshtml leaves \Views\$Name$.cshtml, which
                        // matches, and the new path becomes C:\out\Views\Home.cshtml.
                        if (file.FullName.Replace(destinationLocation.Replace("/", "\\"), "").Contains(findString))
                        {
                            string strNewPath = destinationLocation + file.FullName.Replace(destinationLocation.Replace("/", "\\"), "").Replace(findString, replaceString).ToString();
                            string fileContent = string.Empty;
                            using (StreamReader sr = new StreamReader(file.FullName))
                            {
                                fileContent = sr.ReadToEnd();
                            }

                            var fileInfo = new FileInfo(strNewPath);
                            // An existing file at the new path is kept as it is, but the old file
                            // is still deleted below.
                            if (!(fileInfo.Exists))
                            {
                                using (FileStream f = File.Create(strNewPath))
                                {
                                    // UTF8Encoding(true) writes a byte order mark, so the renamed
                                    // file starts with one.
                                    Byte[] fileStreamContent = new UTF8Encoding(true).GetBytes(fileContent);
                                    f.Write(fileStreamContent, 0, fileStreamContent.Length);
                                }
                            }

                            _files.Add(fileInfo);
                            File.Delete(file.FullName);
                        }
                        else
                        {
                            _files.Add(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - FullDirList() - " + ex.StackTrace);
                // Only this level returns null. Recursive calls ignore the return value, so the
                // outermost call still returns _files.
                return null;
            }

            // A renamed folder is walked under its new name only. Rename failures are swallowed.
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                // Each subfolder is recorded under its path from before any rename.
                _folders.Add(subDir);
                // Unlike the file test, this test and the replacement below use the full path. So
                // findString anywhere in the path, including above destinationLocation, causes a
                // move.
                if (subDir != null && subDir.FullName.Contains(findString))
                {
                    try
                    {
                        string str = subDir.FullName.Replace(findString, replaceString);
                        DirectoryInfo dicInfo = new DirectoryInfo(str);
                        subDir.MoveTo(str);
                        FullDirList(dicInfo, searchPattern, findString, replaceString, destinationLocation);
                        continue;
                    }
                    catch
                    {
                    }
                }

                // Folders without findString, and folders whose move threw, are walked where they
                // are.
                FullDirList(subDir, searchPattern, findString, replaceString, destinationLocation);
            }

            return _files;
        }

        /// <summary>
        /// Three-argument calls bind to this static overload. It reads the file whole, replaces
        /// every occurrence, and rewrites the file only when something matched; the return value
        /// says whether it did.
        /// </summary>
        public static bool FindAndReplace(string file, string findString, string replaceString)
        {
            string fileContent = string.Empty;
            using (StreamReader sr = new StreamReader(file))
            {
                fileContent = sr.ReadToEnd();
            }

            if (fileContent.Contains(findString))
            {
                fileContent = fileContent.Replace(findString, replaceString);
                // StreamWriter(path) writes UTF-8 without a byte order mark.
                using (StreamWriter sw = new StreamWriter(file))
                {
                    sw.Write(fileContent);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rewrites each listed file's namespace declarations to ProjectName.WebAPI.
        /// </summary>
        public void ReplaceNamespace(string[] FileEntries, string ProjectName)
        {
            foreach (string file in FileEntries)
            {
                string fileContent = File.ReadAllText(file);
                // The lazy group stops at the first "Browser" after "namespace" on the same line,
                // because . does not match line breaks. With ProjectName MyApp, "namespace
                // Sample.Browser.Controllers" becomes "namespace MyApp.WebAPI.Controllers".
                Regex regEx = new Regex("namespace(.*?)Browser");
                foreach (Match match in regEx.Matches(fileContent))
                {
                    // Matches come from the text read once above, but each call re-reads the file
                    // and replaces every copy of the match. So a repeated match finds nothing and
                    // returns false.
                    FindAndReplace(file, match.ToString(), "namespace " + ProjectName + ".WebAPI", false);
                }
            }
        }

        /// <summary>
        /// Writes the version of the named package from the solution's packages.config into the
        /// $PackageVersion$ token in viewConfigPath. If the package is absent, the file stays
        /// unchanged; any lookup or load failure is only logged.
        /// </summary>
        public void ReplacePackageVersion(DTE2 dte, string package, string viewConfigPath)
        {
            try
            {
                // The packages.config path comes from the FullPath property of the solution item
                // found by that name.
                var installedPackage = XDocument.Load(dte.Solution.FindProjectItem("packages.config").Properties.Item("FullPath").Value.ToString()).Descendants("package");
                foreach (XElement packageElement in installedPackage)
                {
                    if (packageElement.Attribute("id") != null && packageElement.Attribute("id").Value.Equals(package))
                    {
                        string packageVersion = packageElement.Attribute("version").Value;
                        // Any 3.0.x or 4.0.x package version is written as 3.0.0 or 4.0.0; other
                        // versions, such as 13.0.1, are kept.
                        packageVersion = Regex.IsMatch(packageVersion, "^3\\.0\\.[\\d]") ? "3.0.0" : Regex.IsMatch(packageVersion, "^4\\.0\\.[\\d]") ? "4.0.0" : packageVersion;
                        // With encode false, the file is rewritten as UTF-8 without a byte order
                        // mark. break stops at the first package with this id.
                        FindAndReplace(viewConfigPath, "$PackageVersion$", packageVersion, false);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Same find-and-replace as the static overload, with a choice of encoding. With encode
        /// true, the file is written as UTF-8 with a byte order mark, and invalid characters throw
        /// instead of being replaced. With false, the StreamWriter default is used.
        /// </summary>
        public bool FindAndReplace(string file, string findString, string replaceString, bool encode)
        {
            string fileContent = string.Empty;
            using (StreamReader sr = new StreamReader(file))
            {
                fileContent = sr.ReadToEnd();
            }

            if (fileContent.Contains(findString))
            {
                fileContent = fileContent.Replace(findString, replaceString);
                if (encode)
                {
                    using (StreamWriter sw = new StreamWriter(file, false, new UTF8Encoding(true, true)))
                    {
                        sw.Write(fileContent);
                    }
                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(file))
                    {
                        sw.Write(fileContent);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs a T4 template through the text templating engine with CustomCmdLineHost. It saves
        /// the output as filename plus the extension the host reports, in a fixed folder under the
        /// temp directory, and returns that full path. On any failure it logs and returns an empty
        /// string.
        /// </summary>
        public string GenerateT4Template(string templatePath, string filename)
        {
            try
            {
                string t4Path, tempPath;
                CustomCmdLineHost host = new CustomCmdLineHost();
                Microsoft.VisualStudio.TextTemplating.Engine engine = new Microsoft.VisualStudio.TextTemplating.Engine();
                // Uri.LocalPath turns a file URI or an absolute path into a local path. A relative
                // path throws UriFormatException, which the catch handles.
                t4Path = new Uri(templatePath).LocalPath;
                host.TemplateFileValue = t4Path;
                string input = File.ReadAllText(t4Path);
                string output = engine.ProcessTemplate(input, host);
                string finalOutputFileValue = filename + host.FileExtension;
                tempPath = Path.GetTempPath() + "SyncSamples";
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                tempPath = tempPath + "\\" + finalOutputFileValue;

                // Output from an earlier run with the same name is overwritten.
                File.WriteAllText(tempPath, output);
                return tempPath;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - GenerateT4Template() - " + ex.StackTrace);
                return string.Empty;
            }
        }

        /// <summary>
        /// Picks the template folder for a platform and language. From the sample creator the
        /// folder is under assemblyPath; otherwise it is under the platform's install location. For
        /// ASPNET, ProjectTemplateID must have a value, because .Value is read to choose between
        /// WebApplication and WebSite.
        /// </summary>
        public string GetTemplatePath(int MVCLanguageID, bool IsCallFromSampleCreator, PlatFormName platformName, int? ProjectTemplateID)
        {
            string source_folder = string.Empty;
            if (IsCallFromSampleCreator)
            {
                if (platformName != PlatFormName.ASPNET)
                {
                    if (platformName == PlatFormName.MVC)
                    {
                        source_folder = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? assemblyPath + "\\Web\\Templates\\ASP.NET MVC\\CSharp" : assemblyPath + "\\Templates\\ASP.NET MVC\\VB";
                    }
                    else
                    {
                        source_folder = assemblyPath + "\\Web\\Templates\\ASP.NETCORE\\CSharp";
                    }
                }
                else if (((ASPProjectTemplate)ProjectTemplateID.Value).Equals(ASPProjectTemplate.WebApplication))
                {
                    source_folder = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? assemblyPath + "\\Templates\\ASP.NET\\WebApplication\\CSharp" : assemblyPath + "\\Templates\\ASP.NET\\WebApplication\\VB";
                }
                else
                {
                    source_folder = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? assemblyPath + "\\Templates\\ASP.NET\\WebSite\\CSharp" : assemblyPath + "\\Templates\\ASP.NET\\WebSite\\VB";
                }
            }
            else
            {
                // MVC selects the ASP.NET MVC folder, ASPNET with WebApplication selects
                // WebApplication, and every other case, ASPNETCORE included, selects WebSite. For
                // ASPNETCORE the Equals test fails first, so a null ProjectTemplateID is never
                // read.
                string location = (platformName != PlatFormName.MVC) ? platformName.Equals(PlatFormName.ASPNET) && ((ASPProjectTemplate)ProjectTemplateID.Value).Equals(ASPProjectTemplate.WebApplication) ? "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET\\WebApplication\\" : "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET\\WebSite\\" : "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET MVC\\";
                // Any language ID other than CSharp selects the VB folder.
                source_folder = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? GetBuildInstalledLocation(platformName) + location + "CSharp" : GetBuildInstalledLocation(platformName) + location + "VB";
            }

            return source_folder;
        }

        /// <summary>
        /// Removes empty and whitespace-only lines and rewrites the file with Encoding.UTF8, which
        /// writes a byte order mark. Failures go only to the error log file.
        /// </summary>
        public void FormatAndEncodeFile(string desFilePath)
        {
            try
            {
                string[] source_File_text_Lines = File.ReadAllLines(desFilePath).Where(s => s.Trim() != string.Empty).ToArray();
                File.Delete(desFilePath);
                File.WriteAllLines(desFilePath, source_File_text_Lines, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FormatAndEncodeFile() - " + ex.StackTrace);
            }
        }

        /// <summary>
        /// ASPNET maps to ASPNETSamples.xml, MVC to ASPMVCSamples.xml and any other platform to
        /// ASPNETCoreSamples.xml. Outside the sample creator, MVC uses the ASP.NET MVC folder and
        /// every other platform uses the ASP.NET one.
        /// </summary>
        internal string GetFilePath(PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            string filename = platformName == PlatFormName.ASPNET ? "\\ASPNETSamples.xml" : platformName == PlatFormName.MVC ? "\\ASPMVCSamples.xml" : "\\ASPNETCoreSamples.xml";
            string destination_folder = platformName == PlatFormName.MVC ? assemblyPath + "\\Resources\\ASP.NET MVC\\XmlFiles" : assemblyPath + "\\Resources\\ASP.NET\\XmlFiles";
            if (!IsCallFromSampleCreator)
            {
                return destination_folder + filename;
            }
            else
            {
                return assemblyPath + "\\Web\\Resources" + filename;
            }
        }

        /// <summary>
        /// Removes placeholder markers from a generated file. Each FindString containing # is
        /// deleted, taken from View entries for view files or from Controller entries otherwise, in
        /// the platform's samples XML. View files also lose the control snippet start and end
        /// markers.
        /// </summary>
        public void RemoveUnwantedFindStrings(string desFilePath, bool IsViewFile, PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            try
            {
                string Source_File = GetFilePath(platformName, IsCallFromSampleCreator);
                XElement xelement = XElement.Load(Source_File);
                var Product = xelement.Elements("Product");
                var Category = Product.Elements("Category").ToList();
                if (IsViewFile)
                {
                    foreach (var product in Category)
                    {
                        var view = product.Elements("View").ToList();
                        var schemaReplaceList = view.Elements("FindAndReplace").ToList();
                        foreach (var element in schemaReplaceList)
                        {
                            // Each removal uses the static FindAndReplace, which rewrites the file
                            // only when the string occurs. An entry without a FindString attribute
                            // throws; the catch logs it and the remaining removals are skipped.
                            if (element.Attribute("FindString").Value.ToString().Contains("#"))
                            {
                                FindAndReplace(desFilePath, element.Attribute("FindString").Value.ToString(), string.Empty);
                            }
                        }
                    }

                    FindAndReplace(desFilePath, "<!--ControlSnippetStart###-->", string.Empty);
                    FindAndReplace(desFilePath, "<!--ControlSnippetEnd###-->", string.Empty);
                }
                else
                {
                    foreach (var product in Category)
                    {
                        var controller = product.Elements("Controller").ToList();
                        var schemaReplaceList = controller.Elements("FindAndReplace").ToList();
                        foreach (var element in schemaReplaceList)
                        {
                            if (element.Attribute("FindString").Value.ToString().Contains("#"))
                            {
                                FindAndReplace(desFilePath, element.Attribute("FindString").Value.ToString(), string.Empty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - RemoveUnwantedFindStrings() - " + ex.StackTrace);
            }
        }
    }
}
