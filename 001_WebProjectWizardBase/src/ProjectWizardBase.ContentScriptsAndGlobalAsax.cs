/*
 * Copies per-product resource files (images and data files) from an installed template folder into
 * a new web project and, depending on the caller, either adds them to the Visual Studio project
 * through EnvDTE or returns concatenated file-reference snippets for the sample creator to embed.
 * The copy methods all start from GetImagePath, which picks the source root from the platform and
 * the caller; it always calls GetBuildInstalledLocation, which reads the registry entry for the
 * running assembly's product version. Other helpers probe the registry for installed builds and
 * .NET SDKs, read a project's target framework, and edit startup files, Web.config and the layout
 * to insert or remove a license registration call, the matching using or import line, and a script
 * manager call. In the three copy methods, failures are routed by IsCallFromSampleCreator: the
 * sample creator path writes the stack trace to _errorLog, while the wizard path logs through
 * SyncfusionLogger and shows a message.
 */
using EnvDTE;
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.Win32;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace WebProjectWizardBase
{
    public partial class ProjectWizardBase
    {
        #region Add Files in Content
        /// <summary>
        /// Used to Copy dependant scripts based on the Platform.
        /// </summary>
        /// <param name="xElement">Xelement containing dependant scripts</param>
        /// <param name="projectPath">ASp.NET Core Project path</param>
        /// <param name="_fileReference">Creates file reference to rename the copied file in the project files.</param>
        /// <param name="IsCallFromSampleCreator">Distinquish the call type</param>
        /// <param name="wizardproject">Reference to solution</param>
        /// <param name="UserInterface">Reference to selected UI.</param>
        /// <param name="platformName">Name of platform</param>
        /// <param name="ProjectName">Name of project</param>
        /// <param name="ProjectTemplateID">Selected project template id</param>
        /// <returns></returns>
        public string AddFilesInContent(XElement xElement, string projectPath, FileReference _fileReference, bool IsCallFromSampleCreator,
            EnvDTE.Project wizardproject, System.Collections.ObjectModel.ObservableCollection<Product> UserInterface, PlatFormName platformName, string ProjectName, int? ProjectTemplateID)
        {
            // Any exception in the loop lands in the catch below and returns an empty string, so
            // one bad product stops the remaining products from being copied. A Product element
            // with no name or IsImage attribute is one such case, because Value is read from a
            // null attribute.
            try
            {
                //Dir not-uses
                string CopyFrom = string.Empty;
                string CopyTo = string.Empty;
                var destinationPath = projectPath + "\\Content\\SyncfusionImages";
                var CopyImgFrom = string.Empty;
                var platformContentPath = string.Empty;
                string AddImageFile = string.Empty;

                // The source root depends only on the platform and the caller, so it is resolved
                // once, before the loop.
                var imagePath = this.GetImagePath(platformName, IsCallFromSampleCreator);

                foreach (var item in xElement.Elements("Product").ToList())
                {

                    var productName = item.Attribute("name").Value;
                    // Only products whose IsImage attribute is exactly "True" are copied; the
                    // comparison is case-sensitive, so "true" is skipped.
                    if (item.Attribute("IsImage").Value.ToString().Equals("True"))
                    {
                        // The product name is appended with no separator, so this relies on
                        // imagePath ending in a backslash, as every value GetImagePath returns
                        // does; LocalPath then turns the combined string into a plain file-system
                        // path.
                        CopyFrom = new Uri(imagePath + productName).LocalPath;
                        // Worked cases for product Grid: an ASPNET project with the WebApplication
                        // template, or any MVC project (the OR makes the template irrelevant),
                        // gives projectPath\App_Data\Grid. ASPNET with the WebSite template gives
                        // projectPath\ProjectName\App_Data\Grid. ASPNETCORE, or a missing template
                        // id on a non-MVC platform, gives projectPath\wwwroot\scripts\Grid.
                        platformContentPath = (ProjectTemplateID.HasValue && platformName != PlatFormName.ASPNETCORE && (int)ASPProjectTemplate.WebApplication == ProjectTemplateID.Value) || platformName.Equals(PlatFormName.MVC) ? projectPath + "\\App_Data\\" + productName : (ProjectTemplateID.HasValue && platformName != PlatFormName.ASPNETCORE && (int)ASPProjectTemplate.WebSite == ProjectTemplateID.Value ? projectPath + "\\" + ProjectName + "\\App_Data\\" + productName : projectPath + "\\wwwroot\\scripts\\" + productName);
                        CopyTo = platformContentPath;
                        // The directory is created only when the source folder exists, and it uses
                        // the path computed above, before any of the renames below are applied.
                        if (Directory.Exists(CopyFrom) && !Directory.Exists(CopyTo))
                            Directory.CreateDirectory(CopyTo);
                        // For these names the App_Data segment becomes Scripts, e.g.
                        // projectPath\App_Data\Calendar becomes projectPath\Scripts\Calendar. For
                        // a wwwroot path there is no App_Data segment, so Replace leaves it
                        // unchanged.
                        if (item.Attribute("name").Value.ToString().Equals("DocumentEditor") || item.Attribute("name").Value.ToString().Equals("Calendar") || item.Attribute("name").Value.ToString().Equals("DatePicker") || item.Attribute("name").Value.ToString().Equals("TimePicker") || item.Attribute("name").Value.ToString().Equals("DateTimePicker") || item.Attribute("name").Value.ToString().Equals("DateRangePicker") || item.Attribute("name").Value.ToString().Equals("NumericTextBox") || item.Attribute("name").Value.ToString().Equals("Tooltip"))
                        {
                            CopyTo = CopyTo.Replace("App_Data", "Scripts");
                        }
                        else if (item.Attribute("name").Value.ToString().Equals("Autocomplete") || item.Attribute("name").Value.ToString().Equals("Chips") || item.Attribute("name").Value.ToString().Equals("Carousel") || item.Attribute("name").Value.ToString().Equals("Kanban"))
                        {
                            // These products go to Content instead, e.g.
                            // projectPath\App_Data\Kanban becomes projectPath\Content\Kanban.
                            CopyTo = CopyTo.Replace("App_Data", "Content");
                        }
                        else if (item.Attribute("name").Value.ToString().Equals("FileManager"))
                        {
                            // FileManager is both moved and renamed:
                            // projectPath\App_Data\FileManager becomes
                            // projectPath\Content\file-manager. For the WebSite template the
                            // ProjectName segment in front is kept.
                            CopyTo = CopyTo.Replace("App_Data\\FileManager", "Content\\file-manager");
                        }
                        // A trailing backslash is added so ProcessCopy receives a directory-style
                        // target, matching the sTargetPath values used in AddFilesInAppData.
                        this.ProcessCopy(CopyFrom, CopyTo + "\\", IsCallFromSampleCreator);
                    }
                }
                // AddImageFile is never assigned after its initialisation, so the caller receives
                // an empty string on success as well as on failure.
                return AddImageFile;
            }
            catch (Exception ex)
            {
                // Sample creator calls only write the stack trace to the error log file. Wizard
                // calls log the full exception and also show a message to the user.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInContent() - " + ex.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("An Exception has been occurred while adding content files in project.");
                }
                return string.Empty;
            }

        }

        /// <summary>
        /// Method to find out the corrosponding image path based on platform and sample creator launch
        /// </summary>
        /// <param name="platformName">Project platform image path</param>
        /// <param name="IsCallFromSampleCreator">Provides the call from</param>
        /// <returns></returns>
        internal string GetImagePath(PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            // Selects the relative template folder under the installed build: one for ASPNETCORE,
            // one for ASPNET, and the MVC folder for every other platform.
            string imageType = platformName.Equals(PlatFormName.ASPNETCORE) ? "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET CORE\\Images\\" : (platformName.Equals(PlatFormName.ASPNET) ? "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET\\Images\\" : "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET MVC\\Images\\");
            // The registry location and the relative folder are joined without a separator, so the
            // result is a usable path only when the stored location ends in a backslash. When the
            // lookup fails, it gives an empty string and the result is a relative path.
            string WebFrameworkPath = GetBuildInstalledLocation(platformName) + imageType;
            // Only MVC outside the sample creator uses the installed build folder. MVC from the
            // sample creator uses the MVC images beside this assembly, and every other platform,
            // ASPNET included, uses the ASP.NETCORE images beside this assembly. WebFrameworkPath
            // is therefore computed on every call but used only in that one case.
            return platformName.Equals(PlatFormName.MVC) ? (IsCallFromSampleCreator ? assemblyPath + "\\Web\\Templates\\ASP.NET MVC\\Images\\" : WebFrameworkPath) : (assemblyPath + "\\Web\\Templates\\ASP.NETCORE\\Images\\");
        }

        #endregion

        #region Add Files in AppData

        /// <summary>
        /// Method used to copy AppData related resources to the corrosponding platform application.
        /// </summary>
        /// <param name="xElement">Xelement containing data and resources</param>
        /// <param name="projectPath">Selected platform project path</param>
        /// <param name="UserInterface">Framework model</param>
        /// <param name="_fileReference">Provides the reference to copied files in project</param>
        /// <param name="IsCallFromSampleCreator">Distinguish the call type</param>
        /// <param name="wizardproject">Solution refernce</param>
        /// <param name="platformName">Name of platform</param>
        /// <param name="ProjectName">Name of project</param>
        /// <param name="ProjectTemplateID">Template id of project</param>
        /// <returns></returns>
        public string AddFilesInAppData(XElement xElement, string projectPath, ObservableCollection<Product> UserInterface, FileReference _fileReference,
            bool IsCallFromSampleCreator, EnvDTE.Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID)
        {
            // Exceptions anywhere below, including a missing source folder in Directory.GetFiles,
            // end the whole method through the catch with an empty result.
            try
            {
                string strPath = null;
                string sTargetPath = null;
                string WebFrameworkPath;
                var AppDataFileName = string.Empty;
                // AddAppDataFile accumulates reference snippets for the sample creator; each
                // distinct snippet is appended at most once.
                var AddAppDataFile = string.Empty;

                var productsAppData = xElement.Elements("Product").ToList();
                // For ASPNET, only the WebSite template puts App_Data under a project-named
                // subfolder. Reading ProjectTemplateID.Value throws InvalidOperationException when
                // no id was passed, and the catch then returns empty.
                if (platformName.Equals(PlatFormName.ASPNET))
                    sTargetPath = (int)ASPProjectTemplate.WebSite == ProjectTemplateID.Value ? projectPath + "\\" + ProjectName + "\\App_Data\\" : projectPath + "\\App_Data\\";
                else
                    sTargetPath = projectPath + "\\App_Data\\";

                // Every product branch below builds its source path from this one root.
                var imagePath = this.GetImagePath(platformName, IsCallFromSampleCreator);

                foreach (XElement xAppData in productsAppData)
                {
                    // Contains matches substrings, so any name including PivotClient or PivotGrid
                    // copies the same ReportsTable.sdf, and does so on every platform.
                    if (xAppData.Attribute("name").Value.Contains("PivotClient") || xAppData.Attribute("name").Value.Contains("PivotGrid"))
                    {
                        strPath = imagePath + "App_Data\\PivotClient\\ReportsTable.sdf";
                        WebFrameworkPath = new Uri(strPath).LocalPath;
                        // The file is copied first in both modes; the two modes differ only in how
                        // the copied file is then referenced.
                        this.ProcessCopy(WebFrameworkPath, sTargetPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            // Every $FileName$ placeholder in the AppDataFile template becomes the
                            // file name, and every backtick becomes a double quote.
                            AppDataFileName = _fileReference.AppDataFile.Replace("$FileName$", "ReportsTable.sdf").Replace('`', '"');
                            // Deduplication checks the accumulated string. If both PivotClient and
                            // PivotGrid are selected, the second identical ReportsTable.sdf
                            // snippet is not appended again.
                            if (!AddAppDataFile.Contains(AppDataFileName)) AddAppDataFile += AppDataFileName;
                        }
                        else
                        {
                            // AddFromFile registers the file already copied into sTargetPath, so
                            // ProcessCopy must have run before this call.
                            wizardproject.ProjectItems.AddFromFile(sTargetPath + "ReportsTable.sdf");
                        }

                    }
                    // Grid needs an exact name match, and its files come from imagePath\Grid\
                    // rather than from an App_Data subfolder.
                    if (xAppData.Attribute("name").Value.Equals("Grid"))
                    {
                        if (platformName == PlatFormName.ASPNETCORE || platformName == PlatFormName.ASPNET)
                        {
                            strPath = imagePath + xAppData.Attribute("name").Value + "\\";
                            WebFrameworkPath = new Uri(strPath).LocalPath;
                            // GetFiles lists only the top level of the source folder; files in
                            // subfolders are not copied.
                            foreach (string file in Directory.GetFiles(WebFrameworkPath))
                            {
                                this.ProcessCopy(file, sTargetPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    AppDataFileName = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                    if (!AddAppDataFile.Contains(AppDataFileName)) AddAppDataFile += AppDataFileName;
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(sTargetPath + Path.GetFileName(file));
                                }
                            }
                        }
                    }
                    // Diagram (substring match) is handled for ASPNETCORE and ASPNET, Kanban only
                    // for ASPNETCORE; both read from imagePath\App_Data\<name>\.
                    if ((xAppData.Attribute("name").Value.Contains("Diagram") && (platformName == PlatFormName.ASPNETCORE || platformName == PlatFormName.ASPNET)) || (xAppData.Attribute("name").Value.Contains("Kanban") && platformName == PlatFormName.ASPNETCORE))
                    {
                        // The full product name is used as the folder, so a name such as DiagramX
                        // would read App_Data\DiagramX\.
                        strPath = imagePath + "App_Data\\" + xAppData.Attribute("name").Value + "\\";
                        WebFrameworkPath = new Uri(strPath).LocalPath;
                        foreach (string file in Directory.GetFiles(WebFrameworkPath))
                        {
                            this.ProcessCopy(file, sTargetPath, IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                AppDataFileName = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                if (!AddAppDataFile.Contains(AppDataFileName)) AddAppDataFile += AppDataFileName;
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(sTargetPath + Path.GetFileName(file));
                            }
                        }
                    }
                    // ReportViewer copies one fixed report file, and only for ASPNETCORE or
                    // ASPNET.
                    if (xAppData.Attribute("name").Value.Contains("ReportViewer"))
                    {
                        if (platformName == PlatFormName.ASPNETCORE || platformName == PlatFormName.ASPNET)
                        {
                            strPath = imagePath + "App_Data\\GroupingAggregate.rdlc";
                            WebFrameworkPath = new Uri(strPath).LocalPath;
                            this.ProcessCopy(WebFrameworkPath, sTargetPath, IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                AppDataFileName = _fileReference.AppDataFile.Replace("$FileName$", "GroupingAggregate.rdlc").Replace('`', '"');
                                if (!AddAppDataFile.Contains(AppDataFileName)) AddAppDataFile += AppDataFileName;
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(sTargetPath + "GroupingAggregate.rdlc");
                            }
                        }
                    }
                    // Maps needs an exact name match and copies every top-level file of
                    // App_Data\Maps.
                    if (xAppData.Attribute("name").Value.Equals("Maps"))
                    {
                        if (platformName == PlatFormName.ASPNETCORE || platformName == PlatFormName.ASPNET)
                        {
                            strPath = imagePath + "App_Data\\Maps\\";
                            WebFrameworkPath = new Uri(strPath).LocalPath;
                            foreach (string file in Directory.GetFiles(WebFrameworkPath))
                            {
                                this.ProcessCopy(file, sTargetPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    AppDataFileName = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                    if (!AddAppDataFile.Contains(AppDataFileName)) AddAppDataFile += AppDataFileName;
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(sTargetPath + Path.GetFileName(file));
                                }
                            }
                        }
                    }
                    // These four products are handled only for ASPNET and MVC, never for
                    // ASPNETCORE.
                    if (xAppData.Attribute("name").Value.Equals("PredictiveAnalytics") || xAppData.Attribute("name").Value.Equals("Presentation")
                        || xAppData.Attribute("name").Value.Equals("PdfViewer") || xAppData.Attribute("name").Value.Equals("SpellCheck"))
                    {
                        if (platformName.Equals(PlatFormName.ASPNET) || platformName.Equals(PlatFormName.MVC))
                        {
                            var sourceName = xAppData.Attribute("name").Value;
                            // PdfViewer reads from App_Data\PdfViewer\, while the other three read
                            // straight under the root, e.g. SpellCheck reads imagePath +
                            // "SpellCheck\".
                            strPath = imagePath + (sourceName == "PdfViewer" ? "App_Data\\PdfViewer\\" : sourceName + "\\");
                            WebFrameworkPath = new Uri(strPath).LocalPath;
                            foreach (string file in Directory.GetFiles(WebFrameworkPath))
                            {
                                this.ProcessCopy(file, sTargetPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    AppDataFileName = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                    if (!AddAppDataFile.Contains(AppDataFileName)) AddAppDataFile += AppDataFileName;
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(sTargetPath + Path.GetFileName(file));
                                }
                            }
                        }
                    }
                }
                // In wizard mode nothing is appended, so the result is empty; in sample creator
                // mode it holds every distinct snippet in product order.
                return AddAppDataFile;
            }

            catch (Exception ex)
            {
                // Error routing matches AddFilesInContent; the logged prefix names the method.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInAppData() - " + ex.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("Exception occurred while adding App Data resources in project.");
                }
                return string.Empty;
            }
        }
        #endregion

        #region Add Script Files
        /// <summary>
        /// Used to Copy dependant scripts based on the Platform.
        /// </summary>
        /// <param name="xElement">Xelement containing dependant scripts</param>
        /// <param name="projectPath">ASp.NET Core Project path</param>
        /// <param name="featureList">List of selected features</param>
        /// <param name="IsCallFromSampleCreator">Distinquish the call type</param>
        /// <param name="_fileReference">Creates file reference to rename the copied file in the project files.</param>
        /// <param name="wizardproject">Reference to solution</param>
        /// <param name="platformName">Name of platform</param>
        /// <param name="ProjectName">Name of project</param>
        /// <param name="ProjectTemplateID">Selected project template id</param>
        /// <param name="_targetVisualStudio">Selected visual studio version</param>
        /// <returns></returns>
        public string AddFilesInScript(XElement xElement, string projectPath, List<string> featureList, bool IsCallFromSampleCreator, FileReference _fileReference,
            EnvDTE.Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID, ProjectVSVersion _targetVisualStudio)
        {
            try
            {
                var destinationPath = projectPath + "\\Scripts";

                string strPath = null;

                string sWebFrameworkPath;
                var ScriptFileName = string.Empty;
                var AddScriptFile = string.Empty;

                var productsScripts = xElement.Elements("Product").ToList();

                string framewokSource = projectPath + "\\Scripts" + "\\";
                // No file is copied here. The loop only builds reference snippets.
                foreach (XElement xScript in productsScripts)
                {
                    // DigitalGauge is the only product that contributes, and only in sample
                    // creator mode, where it adds one excanvas.min.js reference however many gauge
                    // products appear.
                    if (xScript.Attribute("name").Value.Contains("DigitalGauge"))
                    {
                        if (IsCallFromSampleCreator)
                        {
                            ScriptFileName = _fileReference.ScriptFile.Replace("$FileName$", "excanvas.min.js").Replace('`', '"');
                            if (!AddScriptFile.Contains(ScriptFileName)) AddScriptFile += ScriptFileName;
                        }
                    }
                }
                // Outside the sample creator this is always an empty string.
                return AddScriptFile;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInScripts() - " + ex.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("An Exception has been occurred while adding Script files in project.");
                }
                return string.Empty;
            }
        }
        #endregion

        #region Common Methods

        /// <summary>
        /// Method used to verify JavaScript build in specified visual studio version 
        /// </summary>
        /// <param name="js2Version">Selected Javascript build version </param>
        /// <returns></returns>
        public static bool isEJ2buldInstalled(string js2Version)
        {
            bool isBuildInstalled = false;

            try
            {
                // Reads the 32-bit registry view path directly, with one subkey per version. The
                // build counts as installed when that key holds a value named "JavaScript - EJ2",
                // whatever its content.
                RegistryKey isBuildInstaledKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + js2Version);
                string LastSubKeyName = "JavaScript - EJ2";
                if (isBuildInstaledKey != null && isBuildInstaledKey.GetValue(LastSubKeyName) != null)
                {
                    isBuildInstalled = true;
                }
            }
            catch (Exception ex)
            {
                // Failures such as denied registry access are reported as not installed.
                return false;
            }
            return isBuildInstalled;
        }

        /// <summary>
        /// Method used to get installed build location for ej2
        /// </summary>
        /// <returns></returns>
        public string GetBuildInstalledLocation(PlatFormName platForm)
        {
            try
            {
                // The lookup version is the ProductVersion of the file this assembly was loaded
                // from, so the wizard looks for the build matching its own version. The platform
                // is passed as its enum name.
                return GetTargetBuildInstalledLocation(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString(), platForm.ToString());
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                // Unlike the copy methods, this uses HandleException, and the caller receives an
                // empty string.
                HandleException("An Exception has been occurred while getting the installed build location.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Method used to get installed build location with respect to selected ej2 version
        /// </summary>
        /// <returns></returns>
        public string GetTargetBuildInstalledLocation(string selectedversion, string platForm)
        {
            try
            {
                string targetInstalledPath = string.Empty;
                // Only the first two dot-separated parts are read below.
                string[] ejVersion = selectedversion.Split('.');
                RegistryKey isBuildInstalledKey;
                // The ProgramFiles(x86) variable exists only on 64-bit Windows, where 32-bit
                // entries live under Wow6432Node; otherwise the native path is used.
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                {
                    isBuildInstalledKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + selectedversion);
                }
                else
                {
                    isBuildInstalledKey = Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\" + selectedversion);
                }
                // Major 16 with minor 2 or higher, or any major above 16, uses per-platform value
                // names; e.g. 16.1 takes the else branch. A non-numeric part or fewer than two
                // parts makes int.Parse or the index throw, and the catch returns empty.
                if ((int.Parse(ejVersion[0]) == 16 && int.Parse(ejVersion[1]) >= 2) || int.Parse(ejVersion[0]) > 16)
                {
                    // Only MVC, ASPNETCORE and JavaScript have value names. Any other platform,
                    // ASPNET included, keeps the empty string, and a missing value becomes null
                    // through the string cast.
                    if (platForm.Equals(PlatFormName.MVC.ToString()))
                        targetInstalledPath = isBuildInstalledKey != null ? ((string)isBuildInstalledKey.GetValue("ASP.NET MVC - EJ2")) : null;
                    else if (platForm.Equals(PlatFormName.ASPNETCORE.ToString()))
                        targetInstalledPath = isBuildInstalledKey != null ? ((string)isBuildInstalledKey.GetValue("ASP.NET CORE - EJ2")) : null;
                    else if (platForm.Equals(PlatFormName.JavaScript.ToString()))
                        targetInstalledPath = isBuildInstalledKey != null ? ((string)isBuildInstalledKey.GetValue("JavaScript - EJ2")) : null;
                }
                else
                {
                    // Older versions store the location in the key's default (unnamed) value.
                    targetInstalledPath = isBuildInstalledKey.GetValue("") as string;
                }
                // Callers may receive null, empty or a location string, and GetImagePath
                // concatenates it as it is.
                return targetInstalledPath;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                HandleException("An Exception has been occurred while getting the installed build location.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Method used to get location of the file in the project
        /// </summary>
        /// <param name="rootPath">Root path of the project</param>
        /// <param name="filename">name of the file</param>
        /// <returns></returns>
        public string GetScriptFileProjectLocation(string rootPath, string filename)
        {
            string location = string.Empty;
            try
            {
                // A match at the root is recorded first, but the loop below overwrites it when the
                // file also exists in any subdirectory.
                if (File.Exists(Path.Combine(rootPath, filename)))
                {
                    location = rootPath;
                }

                // Searches every nested folder and keeps the first directory, in enumeration
                // order, that holds the file. Any exception, such as denied access to one folder,
                // returns empty even if the root matched.
                foreach (string directory in Directory.GetDirectories(rootPath, "*", SearchOption.AllDirectories))
                {
                    if (File.Exists(Path.Combine(directory, filename)))
                    {
                        location = directory;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                return string.Empty;
            }
            return location;
        }

        /// <summary>
        /// Method used to get target framework version of the project.
        /// </summary>
        /// <param name="projectFilePath">Project file path </param>
        /// <returns></returns>
        public string GetApplicationFrameworkVersion(string projectFilePath)
        {
            string targetFramewrok = string.Empty;
            try
            {
                XmlDocument csprojDoc = new XmlDocument();
                csprojDoc.Load(projectFilePath);
                XmlNamespaceManager nsmg = new XmlNamespaceManager(csprojDoc.NameTable);
                // Only projects using the MSBuild 2003 namespace can match the
                // TargetFrameworkVersion query below.
                nsmg.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");
                // When the element is absent, the whole document's InnerText is returned instead,
                // i.e. the concatenated text of every element in the file.
                targetFramewrok = csprojDoc.SelectSingleNode("//x:TargetFrameworkVersion", nsmg) == null ? csprojDoc.InnerText.ToString() : csprojDoc.SelectSingleNode("//x:TargetFrameworkVersion", nsmg).InnerText.ToString();
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                // After a failure the method still returns, giving the empty string set above.
                ShowMessage("An Exception has been occurred while getting the Visual Studio Framework version of the project.");
            }
            return targetFramewrok;
        }

        /// <summary>
        /// Method used to determine the project net framework version 
        /// </summary>
        /// <param name="dte">solution reference</param>
        /// <returns></returns>
        public string WebSiteFrameWorkVersion(DTE2 dte)
        {
            string framework = string.Empty;
            try
            {
                // A saved solution has a non-empty FullName; its .sln text is scanned line by
                // line.
                if (dte.Solution.FullName != string.Empty)
                {
                    StreamReader read = new StreamReader(dte.Solution.FullName);                    
                    string line = string.Empty;
                    int lineNumber = 0;
                    while ((line = read.ReadLine()) != null)
                    {
                        if (line.Contains("TargetFrameworkMoniker"))
                        {
                            // Takes the text between the first and second '=' of the first line
                            // mentioning TargetFrameworkMoniker. Surrounding spaces and quotes are
                            // kept, so the value is not trimmed.
                            framework = line.Split('=')[1];
                            break;
                        }
                        lineNumber++;
                    }//End of while.
                    read.Close();
                }
                else
                {
                    // For an unsaved solution, Web.config is found through the solution,
                    // get_FileNames(1) gives its path, and the framework is read from
                    // system.web/httpRuntime. A missing system.web element or targetFramework
                    // attribute throws, and the catch handles it.
                    XElement root = dte.Solution.FindProjectItem("Web.config") != null ? XElement.Load(dte.Solution.FindProjectItem("Web.config").get_FileNames(1)).Element("system.web").Element("httpRuntime") : null;
                    //framework version.
                    if (root != null)
                        framework = "v" + root.Attribute("targetFramework").Value;
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                // This path uses a plain MessageBox rather than ShowMessage.
                MessageBox.Show("An exception throws while getting the target framework of the website.", "Exception!");
            }
            return framework;
        }

        /// <summary>
        /// Method used to check whether a .NET Core 2.x SDK is installed
        /// </summary>
        /// <returns></returns>
        public static bool IsDotNetCore20Installed()
        {
            try
            {
                RegistryKey sdkKey;
                // A 64-bit OS reads the x64 SDK key under Wow6432Node, and a 32-bit OS reads the
                // native x86 key.
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                {
                    sdkKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\dotnet\Setup\InstalledVersions\x64\sdk");
                }
                else
                {
                    sdkKey = Registry.LocalMachine.OpenSubKey(@"Software\dotnet\Setup\InstalledVersions\x86\sdk");
                }
                bool isInstalled = false;
                if (sdkKey != null)
                {
                    // The value names under the sdk key are SDK version strings; any name whose
                    // first character is 2 counts as installed.
                    foreach (string sdkVersion in sdkKey.GetValueNames())
                    {
                        if (sdkVersion.StartsWith("2"))
                        {
                            isInstalled = true;
                            break;
                        }
                    }
                }
                return isInstalled;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to check whether the given .NET Core SDK version is installed
        /// </summary>
        /// <param name="coreVersion">SDK version to look for</param>
        /// <returns></returns>
        public static bool IsDotNetCoreSdkInstalled(string coreVersion)
        {
            try
            {
                RegistryKey sdkKey;
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                {
                    // Falls back to the arm64 key when the x64 key is absent, and likewise for x86
                    // below.
                    sdkKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\dotnet\Setup\InstalledVersions\x64\sdk");
                    if (sdkKey == null)
                    {
                        sdkKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\dotnet\Setup\InstalledVersions\arm64\sdk");
                    }
                }
                else
                {
                    sdkKey = Registry.LocalMachine.OpenSubKey(@"Software\dotnet\Setup\InstalledVersions\x86\sdk");
                    if (sdkKey == null)
                    {
                        sdkKey = Registry.LocalMachine.OpenSubKey(@"Software\dotnet\Setup\InstalledVersions\arm64\sdk");
                    }
                }
                bool isInstalled = false;
                if (sdkKey != null)
                {
                    foreach (string sdkVersion in sdkKey.GetValueNames())
                    {
                        // Contains is a substring test, so coreVersion 6.0 matches a value name
                        // such as 6.0.100 and also any name that merely contains 6.0.
                        if (sdkVersion.Contains(coreVersion))
                        {
                            isInstalled = true;
                            break;
                        }
                    }
                }
                return isInstalled;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method used to add the license registration to the application start up file
        /// </summary>
        /// <param name="configPath">Start up file path</param>
        /// <param name="key">License key</param>
        /// <param name="platform">Name of platform</param>
        public void addGlobalAsaxEntries(string configPath, string key, string platform)
        {
            // A missing file is silently ignored.
            if (File.Exists(configPath))
            {
                string fileContent = File.ReadAllText(configPath);
                // With no existing registration a new call is inserted; otherwise the else branch
                // rewrites the existing call with the given key.
                if (!fileContent.Contains("SyncfusionLicenseProvider.RegisterLicense"))
                {
                    if (platform.Equals(PlatFormName.ASPNETCORE.ToString()))
                    {
                        // Matches the Startup constructor signature through its opening brace. The
                        // call is inserted right after it, and the file is written only when the
                        // pattern is found.
                        Match startupMatch = Regex.Match(fileContent, @"Startup\(.*\)\s*{");
                        if (startupMatch.Success)
                        {
                            // string.Replace rewrites every occurrence of the matched text, not
                            // just the first.
                            fileContent = fileContent.Replace(startupMatch.Value, startupMatch.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");");
                            File.WriteAllText(configPath, fileContent);
                        }
                    }
                    else if (platform.Equals(PlatFormName.MVC.ToString()) || platform.Equals(PlatFormName.WEBSITE.ToString()) || platform.Equals(PlatFormName.ASPNET.ToString()))
                    {
                        // Code-behind language is chosen from the path. In VB, the greedy \s* also
                        // consumes the line break and indentation after Application_Start, so the
                        // call is inserted after them, and it takes no semicolon.
                        if (configPath.Contains("Global.asax.vb"))
                        {
                            Match startMatch = Regex.Match(fileContent, @"Application_Start.*\s*");
                            if (startMatch.Success)
                            {
                                fileContent = fileContent.Replace(startMatch.Value, startMatch.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\")");
                                File.WriteAllText(configPath, fileContent);
                            }
                        }
                        else if (configPath.Contains("Global.asax.cs"))
                        {
                            // The C# pattern requires the opening brace, so the call lands inside
                            // the method body.
                            Match startMatch = Regex.Match(fileContent, @"Application_Start.*\s*{");
                            if (startMatch.Success)
                            {
                                fileContent = fileContent.Replace(startMatch.Value, startMatch.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");");
                                File.WriteAllText(configPath, fileContent);
                            }
                        }
                        else if (platform.Equals(PlatFormName.WEBSITE.ToString()))
                        {
                            string globalContent = File.ReadAllText(configPath);
                            if (globalContent.ToLower().Contains("language=\"vb\""))
                            {
                                Match startMatch = Regex.Match(fileContent, @"Application_Start.*\s*");
                                if (startMatch.Success)
                                {
                                    fileContent = fileContent.Replace(startMatch.Value, startMatch.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\")");
                                    File.WriteAllText(configPath, fileContent);
                                }
                            }
                            else if (globalContent.ToLower().Contains("language=\"c#\""))
                            {
                                Match startMatch = Regex.Match(fileContent, @"Application_Start.*\s*{");
                                if (startMatch.Success)
                                {
                                    fileContent = fileContent.Replace(startMatch.Value, startMatch.Value + "\nSyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");");
                                    File.WriteAllText(configPath, fileContent);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The pattern spans the rest of the registration line plus trailing
                    // whitespace. All of it is replaced by a fresh call with the new key, ending
                    // in a semicolon and newline.
                    Match licenseMatch = Regex.Match(fileContent, @"SyncfusionLicenseProvider.RegisterLicense.*\s*");
                    if (licenseMatch.Success)
                    {
                        fileContent = fileContent.Replace(licenseMatch.Value, "SyncfusionLicenseProvider.RegisterLicense(\"" + key + "\");\n");
                        File.WriteAllText(configPath, fileContent);
                    }
                }
                // fileContent already carries any registration change above, so each write below
                // saves both edits together.
                if (!platform.Equals(PlatFormName.ASPNETCORE.ToString()))
                {
                    if (configPath.Contains("Global.asax.cs") && !fileContent.Contains("using Syncfusion.Licensing"))
                    {
                        // Inserts after every "using System;" occurrence; when none exists, the
                        // content is unchanged but is still written back.
                        fileContent = fileContent.Replace("using System;", "using System;\nusing Syncfusion.Licensing;");
                        File.WriteAllText(configPath, fileContent);
                    }
                    else if (configPath.Contains("Global.asax.vb") && !fileContent.Contains("Imports Syncfusion.Licensing"))
                    {
                        // Replace acts on every occurrence of "Imports System", including the
                        // start of longer Imports lines.
                        fileContent = fileContent.Replace("Imports System", "Imports System\nImports Syncfusion.Licensing");
                        File.WriteAllText(configPath, fileContent);
                    }
                    else if (platform.Equals(PlatFormName.WEBSITE.ToString()) && !fileContent.Contains("<%@ Import Namespace=\"Syncfusion.Licensing\" %>"))
                    {
                        // The import directive is placed after the System.Web.Routing import;
                        // without that directive nothing is added.
                        fileContent = fileContent.Replace("<%@ Import Namespace=\"System.Web.Routing\" %>", "<%@ Import Namespace=\"System.Web.Routing\" %>\n<%@ Import Namespace=\"Syncfusion.Licensing\" %>");
                        File.WriteAllText(configPath, fileContent);
                    }
                }
                else if (configPath.Contains("Startup.cs") && !fileContent.Contains("using Syncfusion.Licensing"))
                {
                    fileContent = fileContent.Replace("using System;", "using System;\nusing Syncfusion.Licensing;");
                    File.WriteAllText(configPath, fileContent);
                }
            }
        }

        /// <summary>
        /// Method used to remove the license registration from the application start up file
        /// </summary>
        /// <param name="configPath">Start up file path</param>
        /// <param name="platform">Name of platform</param>
        public void RemoveGlobalAsaxEntries(string configPath, string platform)
        {
            if (File.Exists(configPath))
            {
                string fileContent = File.ReadAllText(configPath);
                if (fileContent.Contains("SyncfusionLicenseProvider.RegisterLicense"))
                {
                    // The fully qualified form is removed first. Otherwise the shorter pattern
                    // below would match inside it and leave the Syncfusion.Licensing. prefix
                    // behind.
                    Match qualifiedMatch = Regex.Match(fileContent, @"Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense.*\s*");
                    if (qualifiedMatch.Success)
                    {
                        fileContent = fileContent.Replace(qualifiedMatch.Value, "");
                        File.WriteAllText(configPath, fileContent);
                    }
                    // Trailing whitespace is consumed, so the line break and the next line's
                    // indentation are removed as well.
                    Match licenseMatch = Regex.Match(fileContent, @"SyncfusionLicenseProvider.RegisterLicense.*\s*");
                    if (licenseMatch.Success)
                    {
                        fileContent = fileContent.Replace(licenseMatch.Value, "");
                        File.WriteAllText(configPath, fileContent);
                    }
                }
                if (!platform.Equals(PlatFormName.ASPNETCORE.ToString()))
                {
                    if (configPath.Contains("Global.asax.cs") && fileContent.Contains("using Syncfusion.Licensing"))
                    {
                        // The search text includes the preceding "\n", so the directive is removed
                        // together with one line break; if the text is not found, the file is
                        // written back unchanged.
                        fileContent = fileContent.Replace("\nusing Syncfusion.Licensing;", "");
                        File.WriteAllText(configPath, fileContent);
                    }
                    else if (configPath.Contains("Global.asax.vb") && fileContent.Contains("Imports Syncfusion.Licensing"))
                    {
                        fileContent = fileContent.Replace("\nImports Syncfusion.Licensing", "");
                        File.WriteAllText(configPath, fileContent);
                    }
                    else if (platform.Equals(PlatFormName.WEBSITE.ToString()) && fileContent.Contains("<%@ Import Namespace=\"Syncfusion.Licensing\" %>"))
                    {
                        fileContent = fileContent.Replace("\n<%@ Import Namespace=\"Syncfusion.Licensing\" %>", "");
                        File.WriteAllText(configPath, fileContent);
                    }
                }
                else if (configPath.Contains("Startup.cs") && fileContent.Contains("using Syncfusion.Licensing"))
                {
                    // The core branch removes only the directive text, leaving its line break in
                    // place.
                    fileContent = fileContent.Replace("using Syncfusion.Licensing;", "");
                    File.WriteAllText(configPath, fileContent);
                }
            }
        }

        /// <summary>
        /// Method used to add the EJ2 assembly and namespace to the views configuration and the script manager to the layout
        /// </summary>
        /// <param name="projectPath">Project path</param>
        public void AddNameSpace(string projectPath)
        {
            // Both paths are fixed under projectPath, and this method has no try/catch, so a
            // missing file or node throws to the caller.
            string webConfigPath = projectPath + "\\Views\\Web.config";
            string layoutPath = projectPath + "\\Views\\Shared\\_Layout.cshtml";
            string layoutContent;
            // Any occurrence of Syncfusion.EJ2 anywhere in the file skips both config edits below.
            if (!File.ReadAllText(webConfigPath).Contains("Syncfusion.EJ2"))
            {
                XmlDocument configDoc = new XmlDocument();
                configDoc.Load(webConfigPath);
                // When the assemblies node is missing, a compilation/assemblies/add subtree is
                // built and appended under system.web instead.
                XmlNode parentNode = configDoc.SelectSingleNode("configuration/system.web/compilation/assemblies");
                XmlNode childNode = null;
                XmlAttribute attribute = configDoc.CreateAttribute("assembly");
                // The assembly reference carries only the name and culture, with no version or
                // public key token.
                attribute.Value = "Syncfusion.EJ2, Culture=neutral";
                XmlNode addNode = null;
                if (parentNode == null)
                {
                    parentNode = configDoc.SelectSingleNode("configuration/system.web");
                    childNode = configDoc.CreateNode(XmlNodeType.Element, "compilation", null);
                    XmlNode assembliesNode = configDoc.CreateNode(XmlNodeType.Element, "assemblies", null);
                    addNode = configDoc.CreateNode(XmlNodeType.Element, "add", null);
                    addNode.Attributes.Append(attribute);
                    assembliesNode.AppendChild(addNode);
                    childNode.AppendChild(assembliesNode);
                }
                else
                {
                    childNode = configDoc.CreateNode(XmlNodeType.Element, "add", null);
                    childNode.Attributes.Append(attribute);
                }
                // Appends either the whole new compilation subtree or just the single add element,
                // depending on the branch taken above.
                parentNode.AppendChild(childNode);
                // Registers the namespace for Razor views; if this node is absent, parentNode is
                // null and the append throws before the save.
                parentNode = configDoc.SelectSingleNode("configuration/system.web.webPages.razor/pages/namespaces");
                childNode = configDoc.CreateNode(XmlNodeType.Element, "add", null);
                attribute = configDoc.CreateAttribute("namespace");
                attribute.Value = "Syncfusion.EJ2";
                childNode.Attributes.Append(attribute);
                parentNode.AppendChild(childNode);
                configDoc.Save(webConfigPath);
            }
            layoutContent = File.ReadAllText(layoutPath);
            // The script manager call is inserted before every </body> in the layout. The Contains
            // check means repeated calls do not add it twice.
            if (!layoutContent.Contains("@Html.EJS().ScriptManager()"))
            {
                layoutContent = layoutContent.Replace("</body>", "@Html.EJS().ScriptManager()" + Environment.NewLine + "</body>");
                File.WriteAllText(layoutPath, layoutContent);
            }
        }

        #endregion
    }
}
