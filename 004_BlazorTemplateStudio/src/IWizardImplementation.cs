/*
 * Implements the Visual Studio template wizard that fits a newly created Blazor or ASP.NET project
 * with Syncfusion assets and sample pages. RunStarted fills the template replacement dictionary
 * and caches settings in static fields, ProjectFinishedGenerating stores the created project, and
 * RunFinished then adds packages, theme and script references, sample pages, a license hint,
 * localization and nullable edits. Most steps rewrite generated files in place with string and
 * regex replacements anchored on known lines such as </head> or service registrations, so each
 * edit only lands while the template text still contains its anchor. Static state in
 * ProjectConfigurator and TargetProjectConfigurations steers many of the branches.
 */
#region using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TemplateWizard;
using BlazorTemplateStudioBase;
using EnvDTE80;
using EnvDTE;
using System.Windows;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Text;
using NuGet.VisualStudio;
using NuGet.Configuration;
using System.Net.Http;
using System.Net.NetworkInformation;
using MessageBox = System.Windows.MessageBox;
using Syncfusion.VSExtension.Logger;
using log4net;
using VSLangProj;
using System.Diagnostics;
using Window = System.Windows.Window;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.ComponentModelHost;
using System.Windows.Input;
using Label = System.Windows.Controls.Label;
#endregion

namespace BlazorTemplateStudio
{
    #region IWizardImplementation class
    /// <summary>
    /// Defines the methods to get and set various properties in Project Utility.
    /// </summary>
    public class IWizardImplementation : IWizard
    {
        #region Define Variables.

        /// <summary>
        /// The destination directory of the project.
        /// </summary>
        private static string _projectPath = string.Empty; 

        /// <summary>
        /// The solution directory.
        /// </summary>
        private static string _solutionPath = string.Empty;

        /// <summary>
        /// Install Path
        /// </summary>
        private static string _installPath = string.Empty;

        /// <summary>
        /// Project Name
        /// </summary>
        private static string prjName = string.Empty;

        /// <summary>
        /// One static helper shared by every wizard instance in the process. It supplies file
        /// encodings, template paths, message boxes, package checks and the index page and view
        /// generation that RunFinished relies on, so any state it keeps carries over between wizard
        /// runs.
        /// </summary>
        private static ProjectWizardBase _projectWizardBase = new ProjectWizardBase();

        /// <summary>
        /// Static view model kept across wizard runs; RunFinished only uses it to clear its
        /// SearchText once the sample pages have been added, so a later run starts with an empty
        /// search box.
        /// </summary>
        private static MainWindowViewModel mainWindowViewModel = new MainWindowViewModel();

        /// <summary>
        /// The sProject instance
        /// </summary>
        private string sProject;

        /// <summary>
        /// To store custom message.
        /// </summary>
        public static string customMessage;

        /// <summary>
        /// Template token that NugetFolderPathReplacement maps to one of the two package folder
        /// values below, so the generated project refers to its packages either inside its own
        /// folder or one level up beside the solution.
        /// </summary>
        private string _packageFolderCode = "$pkgFolder$";
        private string _packageInnerFolder = "packages\\";
        /// <summary>
        /// Chosen by RunStarted when the project name occurs more than once in the destination
        /// path, for example ...\Demo\Demo, where the package folder sits one level above the
        /// project folder.
        /// </summary>
        private string _packageOuterFolder = "..\\packages\\";

        /// <summary>
        /// Indicates whether to proceed with missing packages.
        /// </summary>
        public static bool _isMissingPackagesProceed = true;

        /// <summary>
        /// To store assesmblies.
        /// </summary>
        private List<string> _missingAssemblies = new List<string>();

        /// <summary>
        /// To store scripts.
        /// </summary>
        private List<string> _missingScripts = new List<string>();

        /// <summary>
        /// To store script(s).
        /// </summary>
        private List<string> _overallScriptList = new List<string>();

        /// <summary>
        /// To create new script.
        /// </summary>
        private Dictionary<string, string> _scriptDetails = new Dictionary<string, string>();

        /// <summary>
        /// To store products.
        /// </summary>
        public static string[] products;

        /// <summary>
        /// Gets or sets Product details.
        /// </summary>
        public ObservableCollection<Product> ProductDetails { get; set; }

        /// <summary>
        /// To store OLAP service entries.
        /// </summary>
        private List<XElement> OlapServiceElemnts = new List<XElement>();

        /// <summary>
        /// To store View Engine.
        /// </summary>
        private string sViewConfig;

        /// <summary>
        /// The instance of DTE.
        /// </summary>
        private DTE2 dte;

        /// <summary>
        /// The missing EJ2 NuGet packages.
        /// </summary>
        private List<string> MissingEJ2Nugets = new List<string>();

        /// <summary>
        /// The common validations instance.
        /// </summary>
        private CommonValidations _commonValidation = new CommonValidations();

        /// <summary>
        /// To store assemblies.
        /// </summary>
        private List<string> _assemblies = new List<string>();

        /// <summary>
        /// To store dynamic assembly(s).
        /// </summary>
        private List<string> assembliesList = new List<string>();

        /// <summary>
        /// For scriptFiles.
        /// </summary>
        private List<string> _scriptFiles = new List<string>();

        /// <summary>
        /// The script reference instance.
        /// </summary>
        private ScriptReference _scriptReference = new ScriptReference();

        /// <summary>
        /// To store Script combinefile.
        /// </summary>
        public static string sScriptCombine;

        /// <summary>
        /// To store Style combinefile.
        /// </summary>
        public static string sStyleCombine;

        ///<summary>
        ///The selected assets name store in this variable
        ///<summary>
        public string _assetsFrom=string.Empty;

        /// <summary>
        /// Used to store default theme.
        /// </summary>
        public static string DeskTheme;

        /// <summary>
        /// Used to store default theme.
        /// </summary>
        public static string MobTheme;

        /// <summary>
        /// To store Blazor specific http handlers, handlers, assembly, namespace, connectionstrings and features.
        /// </summary>
        private List<XElement> _elementhttpHandlers = new List<XElement>();
        private List<XElement> _elementHandlers = new List<XElement>();
        private List<XElement> _elementAssemblies = new List<XElement>();
        private List<XElement> _elementNamespaces = new List<XElement>();
        private List<XElement> _elementConnectionStrings = new List<XElement>();
        private List<string> _uniqControls = new List<string>();
        private List<string> _toolsControls = new List<string>();

        /// <summary>
        /// Set true if using Razor
        /// </summary>
        public static bool isRazor;

        /// <summary>
        /// To store MVC version.
        /// </summary>
        public static string _mvcVersion;

        /// <summary>
        /// To store project full name
        /// </summary>
        public static EnvDTE.Project wizardproject;

        /// <summary>
        /// Asset source to base path map, filled lazily by LoadAssetEntries. EditCSLayoutfile
        /// compares its keys with the selected asset by exact, case-sensitive equality, so only the
        /// values CDN and NPM pick up a base path; NuGet and Installed Location never match an
        /// entry and build their paths directly instead.
        /// </summary>
        public IDictionary<string, string> _AssetEntries = new Dictionary<string, string>();

        #endregion

        #region Initial Project Setting

        /// <summary>
        /// Gets or sets view engine id.
        /// </summary>
        public int ViewEngineId { get; set; }

        /// <summary>
        /// Gets or sets MVC Version.
        /// </summary>
        public ObservableCollection<MVCVersion> MVCVersions { get; set; }

        /// <summary>
        /// Gets or sets MVC Language.
        /// </summary>
        public ObservableCollection<MVCLanguage> MVCLanguages { get; set; }
        /// <summary>
        /// Gets and sets product features.
        /// </summary>
        public Dictionary<string, List<string>> ProductFeatures
        {
            get
            {
                return _productFeatures;
            }

            set
            {
                _productFeatures = value;
            }
        }

        /// <summary>
        /// Used to store required list of features of products.
        /// </summary>
        private Dictionary<string, List<string>> _productFeatures;

        /// <summary>
        /// To store features.
        /// </summary>
        private List<string> featureList = new List<string>();

        /// <summary>
        /// To store MVC versions.
        /// </summary>
        private MVCProjectVersions _mvcVersions;

        /// <summary>
        /// To process Nuget package(s).
        /// </summary>
        private ServiceProvider _nugetServices;

        /// <summary>
        /// Represents .Net Framework version.
        /// </summary>
        private TargetFramework _targetFramework;

        /// <summary>
        /// The _project MVC version.
        /// </summary>
        private MVCProjectVersions _projectMVCVersion;

        /// <summary>
        /// The _target language.
        /// </summary>
        private MVCProjectLanguage _targetLanguage;

        /// <summary>
        /// The _target visual studio.
        /// </summary>
        private ProjectVSVersion _targetVisualStudio;

        /// <summary>
        /// The _MVC language ID.
        /// </summary>
        private int _mvcVersionID;

        /// <summary>
        /// The _language ID.
        /// </summary>
        private int _languageID;

        /// <summary>
        /// The log4net configuration path.</summary>
        public static string log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        #endregion

        #region IWizard Implementation.

        /// <summary>
        /// Only opened projectitems to a project solution.
        /// </summary>
        /// <param name="projectItem">Accepts project item as <see cref="ProjectItem"/> object.</param>
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Customizes a project item before it is added to a project.
        /// </summary>
        /// <param name="projectItem">Accepts project item as <see cref="ProjectItem"/> object.</param>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Customizes Visual Studio immediately after it opens a project.
        /// </summary>
        /// <param name="project">Accepts project as <see cref="EnvDTE.Project"/> object.</param>
        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
            // A null project leaves the previous static value in place. RunFinished,
            // AddLicenseEntry and AddFilesInContent read wizardproject, so Visual Studio must call
            // this before RunFinished; being static, it is also shared by every wizard instance.
            if (project != null)
            {
                wizardproject = project;
            }
        }
        /// <summary>
        /// Method to Install Syncfusion NPM packages
        /// </summary>
        /// <param name="project"></param>
        /// <param name="NPMInstallerPath"></param>
        /// <param name="dte"></param>
        /// <param name="studioVersion"></param>
        /// <param name="selectedProjectType"></param>
        public void InstallSyncfusionNPM(EnvDTE.Project project,string NPMInstallerPath,EnvDTE80.DTE2 dte,string studioVersion,string selectedProjectType)
        {
            try
            {
                string npmName = string.Empty;
                string npmVersion = string.Empty;
                // An empty or null studioVersion fails in the version parsing below and ends in
                // the outer catch, which shows the generic NPM error message; the IsNullOrEmpty
                // check only guards the npmVersion computation.
                string[] assemblyVersion = studioVersion.Split('.');
                string scriptPath=string.Empty , jsonPath = string.Empty;
                if (!string.IsNullOrEmpty(studioVersion))
                {
                    npmVersion = studioVersion.Replace("." + studioVersion.Split('.')[2] + ".", ".");
                }
                // Version 16.3 and later (major 16 with a minor of at least 3, or any major above
                // 16) uses the es5 package with scripts under ej2-js-es5\scripts; older versions
                // use the ej2 package with scripts in its dist folder. AddThemesFiles applies the
                // same split to the installed build.
                if ((int.Parse(assemblyVersion[0]) == 16 && int.Parse(assemblyVersion[1]) >= 3) || (int.Parse(assemblyVersion[0]) > 16))
                {
                    npmName = "@syncfusion/ej2-js-es5";
                    scriptPath = @"ej2-js-es5\scripts\";
                }
                else
                {
                    npmName = "@syncfusion/ej2";
                    scriptPath = @"ej2\dist\";
                }
                // Beta builds get a -beta suffix, so both the pinned package.json entry and the
                // npm install argument name the prerelease, for example 19.4.38-beta.
                if (_projectWizardBase.isBetaBuild(studioVersion))
                {
                    npmVersion += "-beta";
                }
                /* Project wise checking of already installed NPM version */
                if (checkAlreadyInstalledNPM(NPMInstallerPath, npmName, npmVersion))
                {
                    // Runs only when checkAlreadyInstalledNPM reports that package.json does not
                    // already pin this exact name and version. Project types other than Angular or
                    // React then get a fresh package.json with the single Syncfusion package as a
                    // dev dependency; File.CreateText overwrites any existing file, so earlier
                    // contents are lost.
                    if (!selectedProjectType.ToLower().Contains("angular") && !selectedProjectType.ToLower().Contains("react"))
                    {
                        using (StreamWriter writer = File.CreateText(NPMInstallerPath + "\\package.json"))
                        {
                            writer.WriteLine("{");
                            writer.WriteLine("\"version\":\"1.0.0\",");
                            writer.WriteLine("\"name\":\"asp.net\",");
                            writer.WriteLine("\"private\":true,");
                            writer.WriteLine("\"devDependencies\":{");
                            writer.WriteLine("\"" + npmName + "\":\"" + npmVersion + "\"");
                            writer.WriteLine("}");
                            writer.WriteLine("}");
                        }
                        // Registers the written package.json with the project so Visual Studio
                        // lists it as a project item.
                        project.ProjectItems.AddFromFile(NPMInstallerPath + "\\package.json");

                        // npm install runs only with an internet connection. Offline,
                        // node_modules\@syncfusion is never created, so the copy branch below is
                        // skipped and only a Blazor WebAssembly App still gets its gulp setup.
                        if (ProjectWizardBase.CheckForInternetConnection())
                        {
                            System.Diagnostics.Process cmd = new System.Diagnostics.Process();
                            cmd.StartInfo.FileName = "cmd.exe";
                            string syncfusionNPM = "/c npm  install " + npmName + "@" + npmVersion;
                            cmd.StartInfo.Arguments = syncfusionNPM;
                            cmd.StartInfo.RedirectStandardError = false;
                            cmd.StartInfo.RedirectStandardOutput = false;
                            cmd.StartInfo.UseShellExecute = true;
                            cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // npm installs into the current directory, so the process working
                            // directory is switched to the project folder, which the
                            // shell-executed cmd.exe inherits. Environment.CurrentDirectory is
                            // process-wide, so Visual Studio keeps this folder as its current
                            // directory afterwards.
                            Environment.CurrentDirectory = NPMInstallerPath;
                            try
                            {
                                dte.StatusBar.Text = "Syncfusion Blazor: " + project.Name + ", Adding Syncfusion EJ2 NPM to the project...";
                                // WaitForExit blocks the wizard until npm finishes, so the copy
                                // steps below see the installed files; a failure to start the
                                // process is logged and the method carries on with whatever exists
                                // on disk.
                                cmd.Start();
                                cmd.WaitForExit();
                            }
                            catch (Exception ex)
                            {
                                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementation)), log4netConfigPath, prjName);
                            }

                        }
                        // while Using node_modules in blazor the index.html reference scripts and styles path should be wwwroot\js and wwwroot\css directory
                        if (Directory.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion")))
                        {
                            // Each target folder is created and filled only when it is missing, so
                            // a rerun keeps whatever wwwroot\js\ej2 already holds. ej2.min.js must
                            // exist in the package or File.Copy throws into the outer catch, while
                            // the interop script is copied only when the package ships it.
                            if (!Directory.Exists(Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2")))
                            {
                                Directory.CreateDirectory(Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "ej2.min.js"), Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2", "ej2.min.js"));
                                if(File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "ejs.introp.min.js")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "ejs.introp.min.js"), Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2", "ejs.introp.min.js"));
                                }
                            }
                            // The style files sit beside the scripts: for the es5 package scripts
                            // becomes styles, giving ej2-js-es5\styles\, and for the older package
                            // removing dist leaves the ej2 package root.
                            if (npmName.Contains("ej2-js-es5"))
                            {
                                scriptPath = scriptPath.Replace("scripts", "styles");
                            }
                            else
                            {
                                scriptPath = scriptPath.Replace("dist", string.Empty);
                            }
                            // The four theme sheets bootstrap, material, highcontrast and fabric
                            // are copied unconditionally, so a package lacking one of them throws
                            // into the outer catch; bootstrap4.css is copied only when present.
                            if (!Directory.Exists(Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2")))
                            {
                                Directory.CreateDirectory(Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "bootstrap.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "bootstrap.css"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "material.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "material.css"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "highcontrast.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "highcontrast.css"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "fabric.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "fabric.css"));
                                if (File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "bootstrap4.css")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", scriptPath, "bootstrap4.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "bootstrap4.css"));
                                }
                            }
                        }
                        else if(selectedProjectType.ToLower().Contains("blazor webassembly app"))
                        {
                            // Without installed node_modules, a Blazor WebAssembly App gets gulp
                            // wiring instead. The Syncfusion dependency line and every closing
                            // brace are stripped from package.json while the opening braces stay,
                            // then the dependency, gulp, shelljs and requirejs entries plus two
                            // closing braces are appended, which rebuilds a valid object with a
                            // longer devDependencies list.
                            string oldText = File.ReadAllText(NPMInstallerPath + "\\package.json");
                            File.WriteAllText(NPMInstallerPath + "\\package.json", oldText.Replace("\"" + npmName + "\":\"" + npmVersion + "\"", "").Replace("}", ""), _projectWizardBase.GetEncodingFormat(NPMInstallerPath + "\\package.json"));
                            using (StreamWriter writer = File.AppendText(NPMInstallerPath + "\\package.json"))
                            {
                                writer.WriteLine("\"" + npmName + "\":\"" + npmVersion + "\",");
                                writer.WriteLine("\"gulp\":\"4.0.2\",");
                                writer.WriteLine("\"shelljs\":\"0.8.3\",");
                                writer.WriteLine("\"requirejs\":\"2.3.6\"");
                                writer.WriteLine("}");
                                writer.WriteLine("}");
                            }
                            // The gulpfile defines a ship-files task bound to run before each
                            // build; it creates wwwroot\js\ej2 and wwwroot\css\ej2 and copies the
                            // es5 package scripts and styles into them with shelljs, so the assets
                            // are copied at build time instead of now.
                            using (StreamWriter writer = File.CreateText(NPMInstallerPath + "\\gulpfile.js"))
                            {
                                writer.WriteLine("/// <binding BeforeBuild='ship-files' />");
                                writer.WriteLine("var gulp = require('gulp');");
                                writer.WriteLine("var shelljs = require('shelljs');");
                                writer.WriteLine("gulp.task('ship-files', function (done) {");
                                writer.WriteLine("  shelljs.mkdir('-p', __dirname + '/wwwroot/js/ej2');");
                                writer.WriteLine("  shelljs.mkdir('-p', __dirname + '/wwwroot/css/ej2');");
                                writer.WriteLine("  shelljs.cp('-r', __dirname + '/node_modules/@syncfusion/ej2-js-es5/scripts/*', __dirname + '/wwwroot/js/ej2');");
                                writer.WriteLine("  shelljs.cp('-r', __dirname + '/node_modules/@syncfusion/ej2-js-es5/styles/*', __dirname + '/wwwroot/css/ej2');");
                                writer.WriteLine("done();");
                                writer.WriteLine("});");
                            }
                            project.ProjectItems.AddFromFile(NPMInstallerPath + "\\gulpfile.js");
                        }
                    }
                    else
                    {
                        /* In angular and react project need to replace the syncfusion es5 file package version only */
                        jsonPath = NPMInstallerPath + "\\package.json";
                        // Angular and React templates keep package.json either in the project root
                        // or under ClientApp; the root file wins when both exist, and with neither
                        // ReadAllText throws into the outer catch.
                        if (!File.Exists(jsonPath) && File.Exists(NPMInstallerPath + "\\ClientApp\\package.json"))
                        {
                            jsonPath = NPMInstallerPath + "\\ClientApp\\package.json";
                        }
                        string jsonContent = File.ReadAllText(jsonPath);
                        // The pattern works line by line because . does not match a newline; on
                        // the first line mentioning @syncfusion it captures the text between the
                        // last two quotes, normally the version. Every occurrence of that text in
                        // the whole file is then replaced by a caret range such as ^19.4.38, so
                        // other entries with the same text change too.
                        Match match = Regex.Match(jsonContent, @"@syncfusion.*""(.*)""");
                        if (match.Success)
                        {
                            jsonContent = jsonContent.Replace(match.Groups[1].Value, "^" + npmVersion);
                        }
                        // Written back with the encoding that GetEncodingFormat picks for the
                        // file, as the other rewrites in this class do.
                        File.WriteAllText(jsonPath, jsonContent, _projectWizardBase.GetEncodingFormat(jsonPath));
                    }
                }
            }
            catch (Exception)
            {
                // Any failure in the method, such as a missing theme sheet or package.json, shows
                // this one generic message; unlike the process start failure above, it is not
                // logged.
                _projectWizardBase.ShowMessage("An Exception has been thrown while adding Syncfusion EJ2 NPM to the project");
            }
        }
        /* Check the vs project already installed npm version or not */
        public bool checkAlreadyInstalledNPM(string NPMInstallerPath,string npmName,string npmVersion) 
        {
            // The result means an install is needed: true when package.json is absent or lacks the
            // exact "name":"version" text, false only on an exact textual match.
            bool res = true;
            if (File.Exists(NPMInstallerPath + "\\package.json")) 
            {
               // The check is textual, so an entry written with a space after the colon, or with a
               // caret range, does not count as installed and the caller proceeds to rewrite or
               // update the file.
               if(File.ReadAllText(NPMInstallerPath + "\\package.json").Contains("\"" + npmName + "\":\"" + npmVersion + "\""))
                {
                    return false;
                }
               
            }
            return res;
        }
        /// <summary>
        /// To Add Script Files.
        /// </summary>
        private void AddScriptFiles(EnvDTE.Project project, string sourceDirName, string destDirName, bool copySubDirs)
        {
            // A missing source directory throws DirectoryNotFoundException, whether from
            // GetDirectories or from the explicit check below; AddThemesFiles does not catch it,
            // so it reaches its own caller.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            // Only the destination root is created here; subfolders are created by the recursive
            // call when copySubDirs is true.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // CopyTo with overwrite false throws IOException when the destination file already
                // exists, so the destination must be empty; AddThemesFiles deletes and recreates
                // the folder right before calling this.
                file.CopyTo(temppath, false);
                project.DTE.StatusBar.Text = "Syncfusion Blazor: " + project.Name + ", Adding Syncfusion script " + file + " to the project...";
                // Each copied file is added to the project one at a time, and the status bar names
                // the file while it is added, which is the only progress shown during the copy.
                project.ProjectItems.AddFromFile(temppath);
            }

            // Recursion mirrors the source tree only when copySubDirs is true; AddThemesFiles
            // passes false, so only top-level script files are copied.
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
        /// Rebuilds the theme and script folders from the locally installed build. ASP.NET Core
        /// targets use wwwroot\css\ej2 and wwwroot\js\ej2, other platforms Content\ej2 and
        /// Scripts\ej2; both folders are wiped, then the theme sheets listed in the
        /// ProjectConfigurations XML and present in the build are copied, followed by the top-level
        /// script files. Called from AddSyncfusionEntries when the asset source is installed
        /// location.
        /// </summary>
        public void AddThemesFiles(EnvDTE.Project project, string projectpath, string buildinstalledlocation, string buildVersion, string targetPlatform )
        {
            string[] assemblyVersion = buildVersion.Split('.');
            string themeName = string.Empty,
                   projectcol = targetPlatform == TargetPlatform.ASPNETCORE.ToString() ? projectpath + "\\wwwroot\\css\\ej2\\" : projectpath + "\\Content\\ej2\\",
                   ejtspath = targetPlatform == TargetPlatform.ASPNETCORE.ToString() ? projectpath + "\\wwwroot\\js\\ej2" : projectpath + "\\Scripts\\ej2",
                   ejpath = string.Empty;
            // Same 16.3 split as InstallSyncfusionNPM: newer builds keep styles under
            // JavaScript\ej2-js-es5\styles of the installed Web (Essential JS 2) folder, older
            // builds keep them at the JavaScript\ej2 root.
            if ((int.Parse(assemblyVersion[0]) == 16 && int.Parse(assemblyVersion[1]) >= 3) || (int.Parse(assemblyVersion[0]) > 16))
            {
                ejpath = @"\Web (Essential JS 2)\JavaScript\ej2-js-es5\styles\";
            }
            else
            {
                ejpath = @"\Web (Essential JS 2)\JavaScript\ej2\";
            }
            // Deleting and recreating guarantees empty folders, which AddScriptFiles needs because
            // it refuses to overwrite existing files; any files the user put there are lost.
            if (Directory.Exists(projectcol)) { Directory.Delete(projectcol, true); }
            if (Directory.Exists(ejtspath)) { Directory.Delete(ejtspath, true); }
            Directory.CreateDirectory(projectcol);
            Directory.CreateDirectory(ejtspath);

            var finPath = string.Empty;
            // The XML lookup uses ProjectConfigurator.targetPlatform rather than the
            // targetPlatform argument that chose the folder layout above. ASP.NET Core reads the
            // ASP.NET Core resources and other platforms the ASP.NET MVC ones; a Blazor
            // sub-platform prefers ProjectConfigurations_Blazor.xml, and either name falls back to
            // the copy directly under Resources.
            var fileLoc = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles";
            if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
            {
                finPath = File.Exists(fileLoc + @"\ProjectConfigurations_Blazor.xml") ? (fileLoc + @"\ProjectConfigurations_Blazor.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations_Blazor.xml";
            }
            else
            {
                finPath = File.Exists(fileLoc + @"\ProjectConfigurations.xml") ? (fileLoc + @"\ProjectConfigurations.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations.xml";
            }
            foreach (XElement xFile in XDocument.Load(finPath).Elements("ProjectConfigurations").ToList().Elements("Themes").ToList().Descendants(XName.Get("Theme")).ToList())
            {
                // Theme names become file names: lowercased, with -theme and spaces removed, so a
                // name such as Material-Theme gives material.css and High Contrast gives
                // highcontrast.css. Themes without a matching css file in the build are skipped.
                themeName = xFile.Attribute("name").Value.ToLower().Replace("-theme", "").Replace(" ", "");

                if (System.IO.File.Exists(buildinstalledlocation + ejpath + themeName + ".css"))
                {
                    File.Copy(buildinstalledlocation + ejpath + themeName + ".css", projectcol + themeName + ".css");

                    foreach (var item in project.ProjectItems)
                    {
                        var pro = (ProjectItem)item;
                        project.ProjectItems.AddFromFile(projectcol + themeName + ".css");
                    }
                }

            }
            // Scripts sit in the sibling folder of the styles: for newer builds styles becomes
            // scripts, while older builds append dist to the ej2 root.
            if ((int.Parse(assemblyVersion[0]) == 16 && int.Parse(assemblyVersion[1]) >= 3) || (int.Parse(assemblyVersion[0]) > 16))
            {
                ejpath = ejpath.Replace("styles", "scripts");
            }
            else
            {
                ejpath += @"\dist";
            }
            // Copies only the top-level script files into the freshly emptied js folder, adding
            // each to the project.
            AddScriptFiles(project, buildinstalledlocation + ejpath, ejtspath, false);
        }
        /// <summary>
        /// To Remove Theme Files. 
        /// </summary>
        public void RemoveThemesFiles(EnvDTE.Project project, string projectpath)
        {
            // Paths mirror AddThemesFiles, but the platform comes from
            // ProjectConfigurator.targetPlatform rather than an argument.
            var projectcol = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? projectpath + "\\wwwroot\\css\\ej2\\" : projectpath + "\\Content\\ej2\\";
            var ejtspath = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? projectpath + "\\wwwroot\\js\\ej2" : projectpath + "\\Scripts\\ej2";

            //remove all files and folder directory if exist.
            foreach (var item in project.ProjectItems)
            {
                var pro = (ProjectItem)item;

                // Non-MVC projects keep assets under wwwroot\css\ej2 and wwwroot\js\ej2, MVC
                // projects under Content\ej2 and Scripts\ej2. Each ej2 folder's children are
                // removed from the project before the folder item itself; Remove only drops items
                // from the project, so the files stay on disk until the deletes below.
                if (ProjectConfigurator.targetPlatform != TargetPlatform.MVC)
                {
                    if (pro.Name == "wwwroot")
                    {
                        foreach (ProjectItem inneritem in pro.ProjectItems)
                        {
                            if (inneritem.Name == "css" || inneritem.Name == "js")
                            {                             
                                foreach (ProjectItem inneritem2 in inneritem.ProjectItems)
                                {
                                    if (inneritem2.Name == "ej2")
                                    {
                                        foreach (var invaribleitem in inneritem2.ProjectItems)
                                        {
                                            var cont = (ProjectItem)invaribleitem;
                                            cont.Remove();
                                        }
                                        inneritem2.Remove();
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (pro.Name == "Content" || pro.Name == "Scripts")
                    {                    
                        foreach (ProjectItem inneritem in pro.ProjectItems)
                        {
                            if (inneritem.Name == "ej2")
                            {                            
                                foreach (var invaribleitem in inneritem.ProjectItems)
                                {
                                    var cont = (ProjectItem)invaribleitem;
                                    cont.Remove();
                                }
                                inneritem.Remove();
                            }
                        }
                    }
                }               
            }
            //save project file after adding file into it.
            project.Save();

            // On ASP.NET Core both folders are then deleted from disk. Other platforms keep their
            // files on disk and delete only the ej2.d.ts typings from the scripts folder.
            if (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
            {
                if (Directory.Exists(projectcol))
                {
                    Directory.Delete(projectcol, true);
                }
                if (Directory.Exists(ejtspath))
                {
                    Directory.Delete(ejtspath, true);
                }
            }
            else
            {
                if (File.Exists(ejtspath + "\\ej2.d.ts"))
                {
                    File.Delete(ejtspath + "\\ej2.d.ts");
                }
            }
        }

        /// <summary>
        /// This method will be called when all the steps of project operation have been completed.
        /// </summary>
        public void RunFinished()
        {
            try
            {
                // Parsing requires a PlatFormName member with the same name as the current
                // TargetPlatform value; otherwise Enum.Parse throws and the catch below shows and
                // logs the error.
                PlatFormName platformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), ProjectConfigurator.targetPlatform.ToString());
                List<string> _packagesSeleted = new List<string>();
                // ASP.NET Core targets prefer the NuGet version chosen earlier in
                // IWizardImplementationRoot.nugetVersion; otherwise the ProductVersion of this
                // extension's own assembly is used as the package version.
                var studioVersion = (ProjectConfigurator.targetPlatform.ToString().ToLower().Contains("core") && !string.IsNullOrEmpty(IWizardImplementationRoot.nugetVersion)) ? IWizardImplementationRoot.nugetVersion : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                if (customMessage.Equals("CloseApp"))
                {
                    throw new WizardBackoutException();
                }
                else
                {
                    string ProjectPath;
                    // The project folder is everything before the last backslash of the project
                    // file path, for example ...\Demo\Demo.csproj gives ...\Demo.
                    int lastindex = wizardproject.FullName.LastIndexOf('\\');
                    ProjectPath = wizardproject.FullName.Substring(0, lastindex);
                    // Package, asset and layout entries are added on every wizard run; the sample
                    // page generation below runs only for the sample creator template. RunFinished
                    // passes a new empty package list, so for MVC the full list from Assembly.XML
                    // is installed.
                    AddSyncfusionEntries(_projectMVCVersion.ToString(), ProjectConfigurator.targetPlatform.ToString(), ProjectPath, studioVersion, false, _packagesSeleted, wizardproject, dte, _assetsFrom, ProjectConfigurator.selectedProjectType, prjName, DeskTheme, _nugetServices);

                    // templateType is compared after lowercasing, so any casing of samplecreator
                    // selects the sample path.
                    if (ProjectConfigurator.templateType.ToLower() == "samplecreator")
                    {
                        var gridString = string.Empty;
                        var pdsAddPermission = true;
                        // ctrltoUse and cProjectList are only read in the concatenations below, so
                        // overallProductList and sControlUsed end up holding the same names as the
                        // checked products.
                        List<string> ctrltoUse = new List<string>();
                        List<string> overallProductList;
                        List<string> sControlUsed;
                        FileReference _fileReference = new FileReference();
                        List<string> cProjectList = new List<string>();
                        lastindex = wizardproject.FullName.LastIndexOf('\\');
                        ProjectPath = wizardproject.FullName.Substring(0, lastindex);
                        ProductFeatures = new Dictionary<string, List<string>>();
                        // folderName is the last path segment, for example Demo.Client or Server,
                        // and decides which project of a multi-project solution receives the
                        // sample pages.
                        var folderName = ProjectPath.Split('\\')[ProjectPath.Split('\\').Length - 1];
                        // In hosted solutions the Server and Shared projects get no sample
                        // content; the client project keeps permission.
                        if (ProjectConfigurator.selectedProjectType.ToLower().Contains("hosted"))
                        {
                            if (folderName.Equals("Server") || folderName.Equals("Shared"))
                            {
                                pdsAddPermission = false;
                            }
                            else
                            {
                                pdsAddPermission = true;
                            }
                        }
                        // For a Web App with WebAssembly or Auto interactivity, content goes only
                        // to the .Client project when the location is Per page/component or
                        // Global; both authentication branches under Global reach the same result
                        // for any folder lacking .Client. Server interactivity or other locations
                        // leave the earlier value in place.
                        if (ProjectConfigurator.selectedProjectType.ToLower().Contains("syncfusion blazor web app") && !TargetProjectConfigurations.SelectedInteractivityType.Equals("Server"))
                        {
                            if (TargetProjectConfigurations.SelectedInteractivityLocation.Equals("Per page/component") && !folderName.Contains(".Client"))
                            {
                                pdsAddPermission = false;
                            }
                            else if (TargetProjectConfigurations.SelectedInteractivityLocation.Equals("Global"))
                            {
                                if ((TargetProjectConfigurations.SelectedAuthentication == "Individual Accounts") && !folderName.Contains(".Client"))
                                {
                                    pdsAddPermission = false;
                                }
                                else if ((TargetProjectConfigurations.SelectedAuthentication != "Individual Accounts") && !folderName.Contains(".Client"))
                                {
                                    pdsAddPermission = false;
                                }
                            }
                        }
                        // Without HTTPS, HSTS and HTTPS redirection are removed from Startup.cs,
                        // and also from Program.cs for a .NET 7 Blazor Server App. The HSTS
                        // removal matches only the exact template comment followed by CRLF and a
                        // 16-space indent; UseHttpsRedirection is removed wherever it appears.
                        if (!ProjectConfigurator.isHTTPS)
                        {
                            string startFilePath = Path.Combine(ProjectPath, "Startup.cs");
                            if (File.Exists(startFilePath))
                            {
                                using (StreamReader stReader = new StreamReader(startFilePath))
                                {
                                    string text = stReader.ReadToEnd();
                                    stReader.Close();
                                    text = text.Replace("// The default HSTS value is 30 days. You may want to change this for production scenarios, see https://aka.ms/aspnetcore-hsts.\r\n                app.UseHsts();", "")
                                        .Replace(@"app.UseHttpsRedirection();", "");
                                    // File.Create truncates the file before WriteAllText writes
                                    // the new text; the reader was closed first so the file is
                                    // free. The same read, close, truncate and write pattern
                                    // repeats throughout this class.
                                    File.Create(startFilePath).Close();
                                    File.WriteAllText(startFilePath, text, _projectWizardBase.GetEncodingFormat(startFilePath));
                                }
                            }
                            // Only a .NET 7 Blazor Server App gets the same HSTS and redirection
                            // removal in Program.cs; other versions rely on the Startup.cs edit
                            // above.
                            if(ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 && ProjectConfigurator.selectedProjectType.ToLower().Contains("blazor server app"))
                            {
                                string programFilePath = Path.Combine(ProjectPath, "Program.cs");
                                if (File.Exists(programFilePath))
                                {
                                    using (StreamReader stReader = new StreamReader(programFilePath))
                                    {
                                        string text = stReader.ReadToEnd();
                                        stReader.Close();
                                        text = text.Replace("// The default HSTS value is 30 days. You may want to change this for production scenarios, see https://aka.ms/aspnetcore-hsts.\r\n                app.UseHsts();", "")
                                            .Replace(@"app.UseHttpsRedirection();", "");
                                        File.Create(programFilePath).Close();
                                        File.WriteAllText(programFilePath, text, _projectWizardBase.GetEncodingFormat(programFilePath));
                                    }

                                }
                            }
                            string launch = Path.Combine(ProjectPath, "Properties", "launchSettings.json");
                            if (File.Exists(launch))
                            {
                                using (StreamReader stReader = new StreamReader(launch))
                                {
                                    string text = stReader.ReadToEnd();
                                    stReader.Close();
                                    // sslPort is forced to 0. Inside this block isHTTPS is false,
                                    // so the first applicationUrl entry and its semicolon are
                                    // removed: a value listing the https address and then the http
                                    // address keeps only the http one.
                                    Match m = Regex.Match(text, "\"sslPort\": [0-9]*");
                                    if (m.Success)
                                    {
                                        text = text.Replace(m.Value, "\"sslPort\": 0");
                                    }
                                    var match = Regex.Match(text, @"\""applicationUrl\"":\s*\""(.*?);(.*?)\""");
                                    if (match.Success)
                                    {
                                        if (!ProjectConfigurator.isHTTPS)
                                        {
                                            text = text.Replace(match.Groups[1].Value + ";", string.Empty);
                                        }
                                        else
                                        {
                                            text = text.Replace(";" + match.Groups[2].Value, string.Empty);
                                        }
                                    }
                                    File.Create(launch).Close();
                                    File.WriteAllText(launch, text, _projectWizardBase.GetEncodingFormat(launch));
                                }
                            }
                        }
                        // When permission is false, this project gets none of the sample pages,
                        // license hint, localization or nullable edits below; only the
                        // AddSyncfusionEntries work above has been applied.
                        if (pdsAddPermission)
                        {
                            // A fresh MainWindowViewModel is built to read the product tree. A
                            // product counts as selected when IsChecked is true or null, or when
                            // its name is in the static selectedControls list; unnamed entries are
                            // filtered out below.
                            MainWindowViewModel productViewModel = new MainWindowViewModel();
                            var productCollection = productViewModel.UserInterface.Cast<Product>()
                           .Where(pdt => pdt.IsChecked == true ||
                              pdt.IsChecked == null ||
                              MainWindowViewModel.selectedControls.Contains(pdt.Name));

                            List<string> overproList = productCollection.Where(pdt => pdt.Name != null).Select(pdt => pdt.Name).ToList();
                            List<Product> overproList2 = productCollection.Where(pdt => pdt.Name != null).Select(pdt => pdt).ToList();
                            overallProductList = overproList.Concat(cProjectList).ToList();


                            sControlUsed = overallProductList.Concat(ctrltoUse).ToList();

                            // Selection flows through ProjectWizardBase: checked products become a
                            // product to feature map, then a flat feature list, then the product
                            // XML filtered by platform and sub-platform, which both
                            // AddFilesInViews and AddFilesInContent consume.
                            ProductFeatures = _projectWizardBase.GetSelectedProductsAndFeatures(productCollection);
                            featureList = _projectWizardBase.GetSelectedFeatures(ProductFeatures);
                            var productNodes = _projectWizardBase.GetSelectedProductFeatures(sControlUsed, featureList, platformName, false, ProjectConfigurator.subPlatform);
                            var productDetail = _projectWizardBase.GetSelectedProductsNode(productNodes, platformName);
                            // The index page gets navigation links first; ModifyBlazorIndexPage
                            // then adjusts it for the selected products, authentication, .NET
                            // version and Web App interactivity choices.
                            AddControlsInIndex(ProjectPath, productViewModel._ProductList);
                            _projectWizardBase.ModifyBlazorIndexPage(TargetProjectConfigurations.SelectedAuthentication, productDetail, ProjectPath, ProjectConfigurator.coreVersion, true, 1, 1, false, MVCVersions, platformName, ProjectConfigurator.selectedProjectType,TargetProjectConfigurations.SelectedInteractivityLocation,TargetProjectConfigurations.SelectedInteractivityType, TargetProjectConfigurations.SelectedCoreVersion);

                            // AddFilesInViews returns project file item markup for the generated
                            // views. It is wrapped in an ItemGroup, each > is followed by a
                            // newline, and the result replaces the ProjectDynamicFileCode
                            // placeholder in the project file; with nothing generated the
                            // placeholder is replaced by an empty string.
                            gridString = gridString + _projectWizardBase.AddFilesInViews(productNodes, ProjectPath, true, 1, _fileReference, gridString, DeskTheme, productViewModel.UserInterface, 1, true, wizardproject, platformName, prjName, 1, ProjectConfigurator.coreVersion, ProjectConfigurator.subPlatform, ProjectConfigurator.selectedProjectType, TargetProjectConfigurations.SelectedInteractivityLocation, TargetProjectConfigurations.SelectedInteractivityType);
                            AddFilesInContent(productNodes, ProjectPath, true, platformName, 1, ProjectConfigurator.subPlatform, prjName,overproList2,ProjectConfigurator.selectedProjectType);
                            AddLicenseEntry(ProjectPath, ProjectConfigurator.selectedProjectType);
                            gridString = !string.IsNullOrEmpty(gridString) ? ("<ItemGroup>" + gridString + "</ItemGroup>") : string.Empty;
                            _projectWizardBase.FindAndReplace(wizardproject.FullName, _fileReference.ProjectDynamicFileCode, gridString.Replace(">", (">" + Environment.NewLine)), true);
                            // .NET Core 3.1 projects use the older package names: every .razor
                            // file under the parent of the project folder, which can include
                            // sibling projects, has Syncfusion.Blazor renamed to
                            // Syncfusion.EJ2.Blazor and every occurrence of Sf replaced by Ejs,
                            // and the DocumentEditor using gains a second using line.
                            if (ProjectConfigurator.coreVersion == ASPNETCoreVersion.NETCore31)
                            {
                                var files =
                                             from file in Directory.GetFiles(Directory.GetParent(ProjectPath).ToString(), "*.*", SearchOption.AllDirectories)
                                             where file.EndsWith(".razor")
                                             select file;

                                foreach (var file in files)
                                {
                                    using (StreamReader stReader = new StreamReader(file))
                                    {
                                        string text = stReader.ReadToEnd();
                                        stReader.Close();
                                        text = text.Replace("Syncfusion.Blazor", "Syncfusion.EJ2.Blazor")
                                            .Replace("Sf", "Ejs")
                                            .Replace("@using Syncfusion.EJ2.Blazor.DocumentEditor", "@using Syncfusion.EJ2.Blazor.DocumentEditor \r\n@using Syncfusion.EJ2.DocumentEditor.Blazor");
                                        File.Create(file).Close();
                                        File.WriteAllText(file, text, _projectWizardBase.GetEncodingFormat(file));
                                    }
                                }
                            }
                            // Localization edits run only when chosen in the configurator; false
                            // is passed as the testing-automation flag, so the full five-culture
                            // setup is written.
                            if (ProjectConfigurator.isLocalization)
                            {
                                LocalizationChanges(ProjectPath, prjName, ProjectConfigurator.selectedProjectType, TargetProjectConfigurations.SelectedCoreVersion,false);
                            }
                            // NullableChanges runs for every project that got sample content,
                            // resolving the //Nullable### markers the templates carry.
                            NullableChanges(ProjectPath);
                            if (!String.IsNullOrEmpty(mainWindowViewModel.SearchText))
                            {
                                //Clear the Search
                                mainWindowViewModel.SearchText = "";
                            }
                            // Clears the static selection of the control list so a later wizard
                            // run starts empty.
                            if (MainWindowblazor.controlList != null && MainWindowblazor.controlList.SelectedItems.Count != 0)
                            {
                                MainWindowblazor.controlList.SelectedItems.Clear();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the whole run is both shown and logged; the log goes under the
                // solution path recorded in RunStarted.
                _projectWizardBase.ShowMessage("An Exception has been thrown while adding Syncfusion resources to the project");
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementation)), log4netConfigPath, prjName);
            }
        }
        /// <summary>
        /// Method to change Nullable related changes
        /// </summary>
        /// <param name="ProjectPath"></param>
        public void NullableChanges(string ProjectPath)
        {
            // Scans .razor files and then .cs files anywhere under the parent of the project
            // folder, so sibling projects in a multi-project solution are edited as well. Every
            // file is rewritten even when it contains no marker.
            var files =
                             from file in Directory.GetFiles(Directory.GetParent(ProjectPath).ToString(), "*.*", SearchOption.AllDirectories)
                             where file.EndsWith(".razor")
                             select file;
            foreach (var file in files)
            {
                using (StreamReader stReader = new StreamReader(file))
                {
                    string text = stReader.ReadToEnd();
                    stReader.Close();
                    // The //Nullable### marker becomes nothing on .NET 5 and ? on any other
                    // version, so string//Nullable### Name turns into string Name or string? Name.
                    if(ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET50)
                    {
                        text = text.Replace("//Nullable###", string.Empty);
                    }
                    else
                    {
                        text = text.Replace("//Nullable###", "?");
                    }
                    File.Create(file).Close();
                    File.WriteAllText(file, text, _projectWizardBase.GetEncodingFormat(file));
                }
            }
            var csfiles =
                             from file in Directory.GetFiles(Directory.GetParent(ProjectPath).ToString(), "*.*", SearchOption.AllDirectories)
                             where file.EndsWith(".cs")
                             select file;
            foreach (var file in csfiles)
            {
                using (StreamReader stReader = new StreamReader(file))
                {
                    string text = stReader.ReadToEnd();
                    stReader.Close();
                    if (ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET50)
                    {
                        text = text.Replace("//Nullable###", string.Empty);
                    }
                    else
                    {
                        text = text.Replace("//Nullable###", "?");
                    }
                    File.Create(file).Close();
                    File.WriteAllText(file, text, _projectWizardBase.GetEncodingFormat(file));
                }
            }
        }
        /// <summary>
        /// Method to Implement Localization for the requested project
        /// </summary>
        public void LocalizationChanges(string projectPath, string projectName,string projectType,string coreVersion,bool isCallFromTestingAutomation)
        {
            // CodeBase is a file URI, so System.Uri turns it into a local path.
            string ResxFilesPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath + "\\Resources\\ASP.NET Core\\ResxFiles\\";
            // Each folder holds a set of files copied into the project for one project shape; the
            // branches below copy one of these sets in addition to the shared resx files.
            string WebAssemblyFilesPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath + "\\Resources\\ASP.NET Core\\WebAssemblyFiles\\";
            string ServerAppFilesPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath + "\\Resources\\ASP.NET Core\\ServerAppFiles\\";
            string WebAppServerFilesPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath + "\\Resources\\ASP.NET Core\\WebAppServerFiles\\";
            string WebAppAutoWANoneFilesPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath + "\\Resources\\ASP.NET Core\\WebAppAutoWANoneFiles\\";
            string WebAppPerPageFilesPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath + "\\Resources\\ASP.NET Core\\WebAppPerPageFiles\\";

            var csText = string.Empty;
            string prjText = string.Empty;
            // Starting MainLayout location: Web App projects use Components\Layout, a WebAssembly
            // App or PWA whose version contains 8.0 uses Layout, and everything else uses Shared.
            // The branches below may adjust this path.
            string relativePath=projectType.ToLower().Contains("web app") ? projectPath + "\\Components\\Layout\\MainLayout.razor" : (projectType.Equals("Syncfusion Blazor WebAssembly App") || projectType.Equals("Syncfusion Blazor PWA")) && coreVersion.Contains("8.0") ? projectPath + "\\Layout\\MainLayout.razor" : projectPath + "\\Shared\\MainLayout.razor";
            if (Directory.Exists(ResxFilesPath))
            {
                CopyAllFiles(new DirectoryInfo(ResxFilesPath), new DirectoryInfo(projectPath));
            }
            // Order matters: a Web App with Server interactivity first, then Global location
            // without Individual Accounts, whose layout lives in the client project so \Components
            // is dropped from the path; then any other Web App, including Global with Individual
            // Accounts, whose layout lives in the server project so .Client is dropped; then a
            // Server App; finally the WebAssembly sets.
            if (projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityType.Equals("Server") && Directory.Exists(WebAppServerFilesPath))
            {
                CopyAllFiles(new DirectoryInfo(WebAppServerFilesPath), new DirectoryInfo(projectPath));
            }
            else if (projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.Equals("Global") && !(TargetProjectConfigurations.SelectedAuthentication == "Individual Accounts") && Directory.Exists(WebAppAutoWANoneFilesPath))
            {
                CopyAllFiles(new DirectoryInfo(WebAppAutoWANoneFilesPath), new DirectoryInfo(projectPath));
                relativePath=  relativePath.Replace("\\Components", "");
            }
            else if (projectType.ToLower().Contains("web app") && Directory.Exists(WebAppPerPageFilesPath))
            {
                CopyAllFiles(new DirectoryInfo(WebAppPerPageFilesPath), new DirectoryInfo(projectPath));
                relativePath=  relativePath.Replace(".Client", "");
            }
            else if (projectType.ToLower().Contains("server app") && Directory.Exists(ServerAppFilesPath))
            {
                CopyAllFiles(new DirectoryInfo(ServerAppFilesPath), new DirectoryInfo(projectPath));
            }
            else
            {
                // WebAssembly App and PWA on 8.0 reuse the Web App auto set, every other case gets
                // the WebAssembly set. These copies have no existence check, so a missing resource
                // folder throws to the caller.
                if (projectType.Equals("Syncfusion Blazor WebAssembly App") || projectType.Equals("Syncfusion Blazor PWA"))
                {
                    if(coreVersion.Contains("8.0"))
                    {
                        CopyAllFiles(new DirectoryInfo(WebAppAutoWANoneFilesPath), new DirectoryInfo(projectPath));
                    }
                    else
                    {
                        CopyAllFiles(new DirectoryInfo(WebAssemblyFilesPath), new DirectoryInfo(projectPath));
                    }
                }
                else
                {
                    CopyAllFiles(new DirectoryInfo(WebAssemblyFilesPath), new DirectoryInfo(projectPath));
                }
            }

            // $safeprojectname$ is replaced with projectName in every .cs file under the parent
            // folder, including the files just copied.
            var files =
                             from file in Directory.GetFiles(Directory.GetParent(projectPath).ToString(), "*.*", SearchOption.AllDirectories)
                             where file.EndsWith(".cs")
                             select file;
            foreach (var file in files)
            {
                if (file.Contains(".cs"))
                {
                    using (StreamReader stReader = new StreamReader(file))
                    {
                        csText = stReader.ReadToEnd();
                        stReader.Close();
                        csText = csText.Replace("$safeprojectname$", projectName);
                        File.Create(file).Close();
                        File.WriteAllText(file, csText, _projectWizardBase.GetEncodingFormat(file));
                    }
                }
            }

            // The culture switcher is looked for under Components\Layout, then Layout, then Pages.
            // A @rendermode line matching the interactivity type is inserted after its DropDowns
            // using; the pattern is a regex, so $0 in the replacement re-inserts the matched text.
            // Auto wins over server, and anything else gets InteractiveWebAssembly.
            if (projectType.ToLower().Contains("web app"))
            {
                var usingElementToReplace = "@using Syncfusion\\.Blazor\\.DropDowns";
                var toModifyComponent = File.Exists(projectPath + @"\Components\Layout\CultureSwitcher.razor") ? (projectPath + @"\Components\Layout\CultureSwitcher.razor") : (File.Exists(projectPath + @"\Layout\CultureSwitcher.razor") ? (projectPath + @"\Layout\CultureSwitcher.razor") : projectPath + @"\Pages\CultureSwitcher.razor");
                var content = File.ReadAllText(toModifyComponent);
                if (TargetProjectConfigurations.SelectedInteractivityType.ToLower().Contains("auto"))
                {
                    content = Regex.Replace(content, usingElementToReplace, "$0\r\n@rendermode InteractiveAuto");
                }
                else if (TargetProjectConfigurations.SelectedInteractivityType.ToLower().Contains("server"))
                {
                    content = Regex.Replace(content, usingElementToReplace, "$0\r\n@rendermode InteractiveServer");
                }
                else
                {
                    content = Regex.Replace(content, usingElementToReplace, "$0\r\n@rendermode InteractiveWebAssembly");
                }
                // WriteAllText without an encoding writes UTF-8 without a byte order mark.
                File.WriteAllText(toModifyComponent, content);
            }

            //Changes in .csproj files
            var csprojfiles =
                          from file in Directory.GetFiles(Directory.GetParent(projectPath).ToString(), "*.*", SearchOption.AllDirectories)
                          where file.EndsWith(".csproj")
                          select file;
            foreach (var file in csprojfiles)
            {
                // Only project files whose name contains projectName are changed, and never for a
                // Server App or a server-interactive Web App. The first TargetFramework found,
                // checking net5.0, net6.0, net8.0 and then net7.0, gets
                // BlazorWebAssemblyLoadAllGlobalizationData set to true right after it; other
                // frameworks leave the file unchanged apart from the rewrite.
                if (Path.GetFileName(file).Contains(projectName) && !projectType.ToLower().Contains("server app"))
                {
                    if (!projectType.ToLower().Contains("web app") || !TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server"))
                    {
                        using (StreamReader stReader = new StreamReader(file))
                        {
                            prjText = stReader.ReadToEnd();
                            stReader.Close();
                            var match = Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net5\.0\s*<\s*\/TargetFramework\s*>").Success ? Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net5\.0\s*<\s*\/TargetFramework\s*>") : Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net6\.0\s*<\s*\/TargetFramework\s*>").Success ? Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net6\.0\s*<\s*\/TargetFramework\s*>") : Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net8\.0\s*<\s*\/TargetFramework\s*>").Success ? Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net8\.0\s*<\s*\/TargetFramework\s*>") : Regex.Match(prjText, @"<\s*TargetFramework\s*>\s*net7\.0\s*<\s*\/TargetFramework\s*>");
                          
                            if (match.Success)
                            {
                                prjText = prjText.Replace(match.Value, match.Value + "\r\n        <BlazorWebAssemblyLoadAllGlobalizationData>true</BlazorWebAssemblyLoadAllGlobalizationData>");
                            }
                            File.Create(file).Close();
                            File.WriteAllText(file,prjText, _projectWizardBase.GetEncodingFormat(file));
                        }
                    }
                }
            }
            //Changes in MainLayout.razor file
            var layoutText = File.ReadAllText(relativePath);
            // A layout with LoginDisplay gets a separator div and CultureSwitcher after that tag;
            // otherwise they follow the View Demos link. With neither anchor present the layout is
            // left unchanged, and a missing MainLayout file makes ReadAllText throw to the caller.
            if (layoutText.ToLower().Contains("logindisplay"))
            {
                var match = Regex.Match(layoutText, @"<LoginDisplay\s*/>");
                if (match.Success)
                {
                    var cmp = "<div style=\"padding-left:10px;width:1px;height:25px;color:#E4E4E4\">|</div>\r\n        <CultureSwitcher/>";
                    layoutText = layoutText.Replace(match.Value, match.Value + new String(' ', 8) + cmp);
                    File.WriteAllText(relativePath, layoutText, _projectWizardBase.GetEncodingFormat(relativePath));
                }
            }
            else
            {
                var match = Regex.Match(layoutText, @"<a\s*href=""http://blazor.syncfusion.com/""\s*target=""_blank"">View\s*Demos</a>");
                if (match.Success)
                {
                    var cmp = "<div style=\"padding-left:10px;width:1px;height:25px;color:#E4E4E4\">|</div>\r\n        <CultureSwitcher/>";
                    layoutText = layoutText.Replace(match.Value, match.Value + new String(' ', 8) + cmp);
                    File.WriteAllText(relativePath, layoutText, _projectWizardBase.GetEncodingFormat(relativePath));
                }
            }

            //Changes in program.cs and startup.cs
            var relativePrgPath = (projectType.ToLower().Contains("server app") && (!coreVersion.Contains("6.0") && !coreVersion.Contains("7.0") && !coreVersion.Contains("8.0"))) ? projectPath + "\\Startup.cs" : projectPath + "\\Program.cs";
            // Startup.cs is edited only for a Server App whose version string contains none of
            // 6.0, 7.0 or 8.0; every other case edits Program.cs. A missing file skips all of the
            // program edits below.
            if (File.Exists(relativePrgPath))
            {
                var content = File.ReadAllText(relativePrgPath);
                // Extra using lines go after using Syncfusion.Blazor; and depend on the type: a
                // Server App adds globalization, the Shared namespace, options and localization; a
                // non-server Web App adds globalization and JSInterop plus either the project
                // namespace (per page) or its Layout namespace; other types add the Layout
                // namespace on 8.0 WebAssembly or PWA, nothing extra on an 8.0 Web App, and the
                // Shared namespace otherwise.
                var match = Regex.Match(content, @"using\s*Syncfusion.Blazor;");
                if (match.Success)
                {
                    if (projectType.ToLower().Contains("server app"))
                    {
                        content = content.Replace(match.Value, match.Value + "\r\nusing System.Globalization;\r\nusing " + projectName + ".Shared;\r\nusing Microsoft.Extensions.Options;\r\nusing Microsoft.AspNetCore.Localization;");
                    }
                    else if (projectType.ToLower().Contains("web app") && !TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server"))
                    {
                        if (TargetProjectConfigurations.SelectedInteractivityLocation.Equals("Per page/component"))
                        {
                            var pattern = "using Syncfusion.Blazor;";
                            var replacement = "using Syncfusion.Blazor;\r\nusing System.Globalization;\r\nusing Microsoft.JSInterop;\r\nusing " + projectName + ";";
                            content = Regex.Replace(content, pattern, replacement);
                        }
                        else
                        {
                            var pattern = "using Syncfusion.Blazor;";
                            var replacement = string.Empty;
                            replacement = "using Syncfusion.Blazor;\r\nusing System.Globalization;\r\nusing Microsoft.JSInterop;\r\nusing " + projectName + ".Layout;";
                            content = Regex.Replace(content, pattern, replacement);
                        }
                    }
                    else
                    {
                        if ((projectType.Equals("Syncfusion Blazor WebAssembly App") || projectType.Equals("Syncfusion Blazor PWA")) && coreVersion.Contains("8.0"))
                        {
                            var pattern = "using Syncfusion.Blazor;";
                            var replacement = "using Syncfusion.Blazor;\r\nusing System.Globalization;\r\nusing Microsoft.JSInterop;\r\nusing " + projectName + ".Layout;";
                            content = Regex.Replace(content, pattern, replacement);
                        }
                        else if(coreVersion.Contains("8.0") &&  projectType.ToLower().Contains("web app"))
                        {
                            var pattern = "using Syncfusion.Blazor;";
                            var replacement = "using Syncfusion.Blazor;\r\nusing System.Globalization;\r\nusing Microsoft.JSInterop;";
                            content = Regex.Replace(content, pattern, replacement);
                        }
                        else
                        {
                            var pattern = "using Syncfusion.Blazor;";
                            var replacement = "using Syncfusion.Blazor;\r\nusing System.Globalization;\r\nusing Microsoft.JSInterop;\r\nusing " + projectName + ".Shared;";
                            content = Regex.Replace(content, pattern, replacement);
                        }
                    }
                }
                // The registration anchor is services.AddSyncfusionBlazor() for older versions of
                // any type containing server, and builder.Services.AddSyncfusionBlazor()
                // otherwise; all localization service code is inserted after it.
                match = (projectType.ToLower().Contains("server") && (!coreVersion.Contains("6.0") && !coreVersion.Contains("7.0") && !coreVersion.Contains("8.0"))) ? Regex.Match(content, @"services.AddSyncfusionBlazor\(\);")
                     : Regex.Match(content, @"builder.Services.AddSyncfusionBlazor\(\);");
                string replacematch = string.Empty;
                if (match.Success)
                {
                    // Server-side projects register the Syncfusion localizer and five cultures,
                    // en-US, de, fr, ar and zh. Older versions use services.Configure, newer ones
                    // declare a localizationOptions variable that UseRequestLocalization reads
                    // further down; for automation runs on older versions the list holds only
                    // en-US.
                    if (projectType.ToLower().Contains("server app") || projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server"))
                    {

                        if (!isCallFromTestingAutomation)
                        {
                            //.NET 5.0 projects
                            if ((!coreVersion.Contains("6.0") && !coreVersion.Contains("7.0") && !coreVersion.Contains("8.0")))
                            {
                                replacematch = "services.AddSingleton(typeof(ISyncfusionStringLocalizer), typeof(SyncfusionLocalizer));\r\n            services.Configure<RequestLocalizationOptions>(options =>\r\n            {\r\n                // Define the list of cultures your app will support\r\n                var supportedCultures = new List<CultureInfo>()\r\n                {\r\n                    new CultureInfo(\"en-US\"),\r\n                    new CultureInfo(\"de\"),\r\n                    new CultureInfo(\"fr\"),\r\n                    new CultureInfo(\"ar\"),\r\n                    new CultureInfo(\"zh\"),\r\n                };\r\n                    // Set the default culture\r\n                    options.DefaultRequestCulture = new RequestCulture(\"en-US\");\r\n                    options.SupportedCultures = supportedCultures;\r\n                    options.SupportedUICultures = supportedCultures;\r\n                }); ";
                            }
                            else
                            {
                                replacematch = "builder.Services.AddSingleton(typeof(ISyncfusionStringLocalizer), typeof(SyncfusionLocalizer));\r\n           var supportedCultures = new[] { \"en-US\", \"de\", \"fr\", \"ar\", \"zh\" };\r\nvar localizationOptions = new RequestLocalizationOptions()\r\n    .SetDefaultCulture(supportedCultures[0])\r\n    .AddSupportedCultures(supportedCultures)\r\n    .AddSupportedUICultures(supportedCultures); ";
                            }
                        }
                        else
                        {
                            //.NET 5.0 projects
                            if ((!coreVersion.Contains("6.0") && !coreVersion.Contains("7.0") && !coreVersion.Contains("8.0")))
                            {
                                replacematch = "services.AddSingleton(typeof(ISyncfusionStringLocalizer), typeof(SyncfusionLocalizer));\r\n            services.Configure<RequestLocalizationOptions>(options =>\r\n            {\r\n                // Define the list of cultures your app will support\r\n                var supportedCultures = new List<CultureInfo>()\r\n                {\r\n                    new CultureInfo(\"en-US\")\r\n                   \r\n                };\r\n                    // Set the default culture\r\n                    options.DefaultRequestCulture = new RequestCulture(\"en-US\");\r\n                    options.SupportedCultures = supportedCultures;\r\n                    options.SupportedUICultures = supportedCultures;\r\n                }); ";
                            }
                            else
                            {
                                replacematch = "builder.Services.AddSingleton(typeof(ISyncfusionStringLocalizer), typeof(SyncfusionLocalizer));\r\n           var supportedCultures = new[] { \"en-US\", \"de\", \"fr\", \"ar\", \"zh\" };\r\nvar localizationOptions = new RequestLocalizationOptions()\r\n    .SetDefaultCulture(supportedCultures[0])\r\n    .AddSupportedCultures(supportedCultures)\r\n    .AddSupportedUICultures(supportedCultures); ";
                            }
                        }
                    }
                    else
                    {
                        // Client-side projects register the localizer, default both thread
                        // cultures to en-US, then build the host and read the culture stored in
                        // the browser through cultureInfo.get. Automation runs omit the step that
                        // applies the returned culture.
                        if (!isCallFromTestingAutomation)
                        {
                            replacematch = "builder.Services.AddSingleton(typeof(ISyncfusionStringLocalizer), typeof(SyncfusionLocalizer));\r\n\r\n            // Set the default culture of the application\r\n            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(\"en-US\");\r\n            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(\"en-US\");\r\n\r\n                        // Get the modified culture from culture switcher\r\n                        var host = builder.Build();\r\n                        var jsInterop = host.Services.GetRequiredService<IJSRuntime>();\r\n                        var result = await jsInterop.InvokeAsync<string>(\"cultureInfo.get\");\r\n                        if (result != null)\r\n                        {\r\n                            // Set the culture from culture switcher\r\n                            var culture = new CultureInfo(result);\r\n                            CultureInfo.DefaultThreadCurrentCulture = culture;\r\n                            CultureInfo.DefaultThreadCurrentUICulture = culture;\r\n                        }";
                        }
                        else
                        {
                            replacematch = "builder.Services.AddSingleton(typeof(ISyncfusionStringLocalizer), typeof(SyncfusionLocalizer));\r\n\r\n            // Set the default culture of the application\r\n            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(\"en-US\");\r\n            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(\"en-US\");\r\n\r\n                        // Get the modified culture from culture switcher\r\n                        var host = builder.Build();\r\n                        var jsInterop = host.Services.GetRequiredService<IJSRuntime>();\r\n                        var result = await jsInterop.InvokeAsync<string>(\"cultureInfo.get\");";
                        }
                    }
                    // The block is inserted after the anchor on a new line with a 12-space indent.
                    // A server-interactive Web App also gets AddControllers, which the
                    // MapControllers call inserted below requires.
                    content = content.Replace(match.Value, match.Value + "\r\n" + new String(' ', 12) + replacematch);
                    content = projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server") ?
                        content.Replace("builder.Services.AddSyncfusionBlazor();", "builder.Services.AddSyncfusionBlazor();\r\nbuilder.Services.AddControllers();") : content;
                }
                // The first anchor found among if (env.IsDevelopment()), if
                // (!app.Environment.IsDevelopment()) and if (app.Environment.IsDevelopment())
                // receives UseRequestLocalization in front of it, only for server-side projects.
                match = Regex.Match(content, @"if\s*\(env.IsDevelopment\(\)\)").Success ? Regex.Match(content, @"if\s*\(env\.IsDevelopment\(\)\)") : Regex.Match(content, @"if\s*\(!app\.Environment\.IsDevelopment\(\)\)").Success ? Regex.Match(content, @"if\s*\(!app\.Environment\.IsDevelopment\(\)\)") : Regex.Match(content, @"if\s*\(app\.Environment\.IsDevelopment\(\)\)");
                if (match.Success)
                {
                    if (projectType.ToLower().Contains("server app") || projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server"))
                    {
                        // .NET 7, 8 and 9 pass the localizationOptions variable declared above;
                        // older versions resolve the options configured through services.Configure
                        // from the application services.
                        if(ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET90)
                        {
                            content = content.Replace(match.Value, "app.UseRequestLocalization(localizationOptions);\r\n\r\n" + match.Value);
                        }
                        else
                        {
                            content = content.Replace(match.Value, "app.UseRequestLocalization(app.ApplicationServices.GetService<IOptions<RequestLocalizationOptions>>().Value);\r\n" + new String(' ', 12) + match.Value);
                        }
                      
                    }
                }
                // .NET 7 anchors on app.MapBlazorHub, .NET 8 and 9 on app.Run (a .NET 8 Web App maps
                // no hub), and others on endpoints.MapBlazorHub. The controller mapping is inserted
                // before the anchor.
                match = ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 ? Regex.Match(content, @"app.MapBlazorHub\(\);") : ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET90 ? Regex.Match(content, @"app.Run\(\);") : Regex.Match(content, @"endpoints.MapBlazorHub\(\);");
                if (match.Success)
                {
                    // Only server-side projects get the controller mapping, placed in front of the
                    // version's anchor line.
                    if (projectType.ToLower().Contains("server app") || projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server"))
                    {
                        if(ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET90)
                        {
                            content = content.Replace(match.Value, "app.MapControllers();\r\n" + new String(' ', 12) + match.Value);
                        }
                        else
                        {
                            content = content.Replace(match.Value, "endpoints.MapControllers();\r\n" + new String(' ', 12) + match.Value);
                        }
                    }
                }
                // All program edits are written together, once, with the file's encoding.
                File.WriteAllText(relativePrgPath, content, _projectWizardBase.GetEncodingFormat(relativePrgPath));
            }
            //Changes in App.razor or index.html file
            var prjLayoutPath = (projectType.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server")) ? projectPath + "\\Components\\App.razor" : projectType.ToLower().Contains("web app") ? projectPath.Replace(".Client", "") + "\\Components\\App.razor" : projectPath + "\\wwwroot\\index.html";
            // A server-interactive Web App edits its own Components\App.razor, other Web Apps the
            // App.razor of the server project (the path without .Client), and other types
            // wwwroot\index.html; a missing file skips the step.
            var prjLayoutText = (File.Exists(prjLayoutPath)) ? File.ReadAllText(prjLayoutPath) : string.Empty;
            if (!string.IsNullOrEmpty(prjLayoutText))
            {
                // Client-side Web Apps anchor on blazor.web.js and every other case on
                // blazor.webassembly.js. The inserted script defines window.cultureInfo, which
                // keeps the culture in localStorage under BlazorCulture and is what the
                // cultureInfo.get call in Program.cs reads.
                var match = (projectType.ToLower().Contains("web app") && !TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server")) ? Regex.Match(prjLayoutText, @"<script\s*src=""_framework/blazor.web.js""></script>") : Regex.Match(prjLayoutText, @"<script\s*src=""_framework/blazor.webassembly.js""></script>");

                if (match.Success)
                {
                    var replacetext = "<script>\r\n        window.cultureInfo = {\r\n            get: () => window.localStorage['BlazorCulture'],\r\n            set: (value) => window.localStorage['BlazorCulture'] = value\r\n        };\r\n    </script>";
                    prjLayoutText = prjLayoutText.Replace(match.Value, match.Value + "\r\n" + new String(' ', 4) + replacetext);
                    File.WriteAllText(prjLayoutPath, prjLayoutText, _projectWizardBase.GetEncodingFormat(prjLayoutPath));
                }
            }
        }


        /// <summary>
        /// Copies all files and sub directories from the source to the target directory.
        /// </summary>
        static void CopyAllFiles(DirectoryInfo source, DirectoryInfo target)
        {

            // Existing files in the target are overwritten. The target directory itself must
            // already exist, since FileInfo.CopyTo does not create it.
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // CreateSubdirectory returns the existing folder when it is already there, so merging
            // into an existing tree works; the recursion then fills each subfolder the same way.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAllFiles(diSourceSubDir, nextTargetSubDir);
            }
        }

        /// <summary>
        /// Used to format navigation list.
        /// </summary>
        /// <param name="controllerName">Used to represent controller name.</param>
        /// <returns>Returns string.</returns>
        private string FormatBlazorNavigationLinks(string controllerName)
        {
            string strXML = string.Empty;
            strXML += ("\t<li class=\"list\">") + Environment.NewLine;
            try
            {
                // The href and icon class come from the name lowercased with spaces and hyphens
                // removed, so Rich Text Editor gives href richtexteditor-features and icon
                // syncfusion-blazor-icon-richtexteditor.
                strXML += (" \t<NavLink class=\"nav-link\" href=\"" + (controllerName.ToLower().Replace(" ", "").Replace("-", "")) + "-features\">") + Environment.NewLine;
                // PDF Viewer 2 reuses the pdfviewer icon class while its link still becomes
                // pdfviewer2-features.
                if (controllerName == "PDF Viewer 2")
                {
                    strXML += (" \t<span class=\"syncfusion-blazor-index-icons syncfusion-blazor-icon-pdfviewer\" aria-hidden=\"true\"></span>" + controllerName) + Environment.NewLine;
                }
                else
                {
                    strXML += (" \t<span class=\"syncfusion-blazor-index-icons syncfusion-blazor-icon-" + (controllerName.ToLower().Replace(" ", "").Replace("-", "")) + "\" aria-hidden=\"true\"></span>" + controllerName) + Environment.NewLine;
                }
                strXML += (" \t</NavLink>") + Environment.NewLine;
                strXML += (" \t</li>") + Environment.NewLine;
            }
            catch (Exception ex)
            {
                // A failure is shown in a message box and the markup built so far, at least the
                // opening li, is still returned.
                MessageBox.Show(ex.Message);
            }
            return strXML;
        }

        /// <summary>
        /// Used to add controls in the index page.
        /// </summary>
        /// <param name="projectPath">Accepts project path.</param>
        /// <param name="_ProductList">Accepts product list.</param>
        private void AddControlsInIndex(string projectPath, ObservableCollection<TopLevelProduct> _ProductList)
        {
            try
            {
                // Index.razor is read from Pages. For a Web App project not ending in .Client the
                // path becomes COMPONENTS\PAGES\Index.razor, which Windows resolves regardless of
                // case.
                string indexPath = projectPath + "\\Pages\\Index.razor";
                if(ProjectConfigurator.selectedProjectType.Contains("Syncfusion Blazor Web App") && !projectPath.EndsWith(".Client"))
                {
                    indexPath = indexPath.Replace(@"Pages\Index", @"COMPONENTS\PAGES\Index");
                  
                }
                
                if (!File.Exists(indexPath) && ProjectConfigurator.selectedProjectType.Contains("Syncfusion Blazor Web App"))
                {
                    // When that file is missing in a Web App, .Client in the path is swapped for
                    // \Components, so ...\Demo.Client\Pages\Index.razor becomes
                    // ...\Demo\Components\Pages\Index.razor.
                    indexPath = indexPath.Replace(".Client", "\\Components");
                }
                var indexCtnt = File.ReadAllText(indexPath);
                var codeText = string.Empty;
                var pList = new List<string>();

                // With no control selected, the ###ControlCode### placeholder is cleared from the page.
                if (MainWindowblazor.controlList != null && MainWindowblazor.controlList.SelectedItems.Count != 0)
                {
                    // Groups are collected first without duplicates; the loops below then follow
                    // _ProductList order, so headers and links come out in catalogue order rather
                    // than in the order the user selected them.
                    foreach (Product pdt in MainWindowblazor.controlList.SelectedItems)
                    {
                        if (!pList.Contains(pdt.ProductGroup))
                        {
                            pList.Add(pdt.ProductGroup);
                        }
                    }

                    foreach (TopLevelProduct pdct in _ProductList)
                    {
                        foreach (string str in pList)
                        {
                            if (str == pdct.Name)
                            {
                                // Each group gets an h5 header and an unordered list holding one
                                // navigation link per selected product of that group, closed after
                                // its last item.
                                codeText += " <h5 class=\"productheader\"> " + pdct.Name + "</h5>" + Environment.NewLine + "<ul class=\"ulstyle\">" + Environment.NewLine;
                                foreach (Product pdt in pdct.Items)
                                {
                                    foreach (Product pdt2 in MainWindowblazor.controlList.SelectedItems)
                                    {
                                        if (pdt2.Name == pdt.Name)
                                        {
                                            codeText += FormatBlazorNavigationLinks(pdt.Name);
                                        }
                                    }
                                }
                                codeText += Environment.NewLine + "</ul>" + Environment.NewLine;
                            }
                        }
                    }
                }
                indexCtnt = indexCtnt.Replace("###ControlCode###", codeText);
                File.WriteAllText(indexPath, indexCtnt, _projectWizardBase.GetEncodingFormat(indexPath));
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing Index.razor, is shown in a message box and the
                // page is left as it was.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// To Find version.
        /// </summary>
        /// <param name="proj">Represents project instance.</param>
        /// <returns>Returns syncfusion path.</returns>
        private string GetSyncfusionRefPath(EnvDTE.Project proj)
        {
            try
            {
                // Search order: a VSProject with references returns the first reference named like
                // syncfusion. that is not a client, shared or server entry; a VSProject without
                // references resolves the first Syncfusion PackageReference; then a Reference
                // HintPath from the project XML; then the PackageReference lookup again. Any
                // exception returns an empty string.
                var sfPath = string.Empty;
                XElement current = XElement.Load(proj.FullName);
                // MSBuild namespace of old-style project files; SDK-style files have no default
                // namespace, which the ternaries below test to pick the element names.
                XNamespace aw = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");
                // The cast yields null for projects that do not expose VSLangProj, so only the XML
                // lookups below run for them.
                VSLangProj.VSProject vsproj = proj.Object as VSLangProj.VSProject;
                if (vsproj != null)
                {
                    /* .NETFramework or .NET applications*/
                    if(vsproj.References.Count != 0)
                    {
                        foreach(VSLangProj.Reference refs in vsproj.References)
                        {
                            if (refs.Name.ToLower().Contains("syncfusion.") && !refs.Name.ToLower().Contains(@"\syncfusion") && !refs.Name.ToLower().Contains("client") && !refs.Name.ToLower().Contains("shared") && !refs.Name.ToLower().Contains("server"))
                            {
                                sfPath = refs.Path;
                                break;
                            }
                        }
                    }
                    else
                    {/* .NET core applications*/
                        if (current.Elements("ItemGroup").Elements("PackageReference") != null)
                        {
                            foreach (XElement itemGroupRoot in current.GetDefaultNamespace() == XNamespace.None ? current.Descendants("PackageReference").ToList() : current.Descendants(aw + "PackageReference").ToList())
                            {
                                var attributeName = itemGroupRoot.Attribute("Include").Value.ToString();
                                var attributeVersion = itemGroupRoot.Attribute("Version").Value.ToString();
                                if (attributeName.ToLower().Contains("syncfusion"))
                                {
                                    // The dll is looked up under the global NuGet packages folder
                                    // as id\version\lib in any target framework subfolder, and the
                                    // first file whose name contains syncfusion wins. A
                                    // PackageReference without Include or Version makes the
                                    // attribute read throw, and the method returns empty.
                                    var filesList = System.IO.Directory.EnumerateFiles(System.IO.Path.Combine(SettingsUtility.GetGlobalPackagesFolder(Settings.LoadDefaultSettings(null)), attributeName, attributeVersion, "lib"), "*.dll", SearchOption.AllDirectories).Where(s => System.IO.Path.GetFileName(s).ToLower().Contains("syncfusion"));
                                    if (filesList.Count() == 0)
                                    {
                                        // break ends the search at the first Syncfusion package
                                        // even when that package yields no dll.
                                        break;
                                    }
                                    sfPath = filesList.First();
                                    break;
                                }
                            }
                        }
                    }
                }
                /* If project reference added from nuget */
                if (current.Elements("ItemGroup").Elements("Reference") != null && string.IsNullOrEmpty(sfPath))
                {
                    foreach (XElement itemGroupRoot in current.GetDefaultNamespace() == XNamespace.None ? current.Descendants("Reference").ToList() : current.Descendants(aw + "Reference").ToList())
                    {
                        if (itemGroupRoot.Attribute("Include").Value.ToLower().Contains("syncfusion"))
                        {
                            // A Syncfusion Reference without a HintPath child ends this lookup
                            // with no result, leaving the PackageReference lookup below to try.
                            if (itemGroupRoot.Element("HintPath") == null)
                            {
                                break;
                            }
                            sfPath = itemGroupRoot.Element("HintPath").Value;
                            break;
                        }
                    }
                }

                /* If project reference added from nuget */
                if (current.Elements("ItemGroup").Elements("PackageReference") != null && string.IsNullOrEmpty(sfPath))
                {
                    foreach (XElement itemGroupRoot in current.GetDefaultNamespace() == XNamespace.None ? current.Descendants("PackageReference").ToList() : current.Descendants(aw + "PackageReference").ToList())
                    {
                        var attributeName = itemGroupRoot.Attribute("Include").Value.ToString();
                        var attributeVersion = itemGroupRoot.Attribute("Version").Value.ToString();
                        if (attributeName.ToLower().Contains("syncfusion"))
                        {
                            var filesList = System.IO.Directory.EnumerateFiles(System.IO.Path.Combine(SettingsUtility.GetGlobalPackagesFolder(Settings.LoadDefaultSettings(null)), attributeName, attributeVersion, "lib"), "*.dll", SearchOption.AllDirectories).Where(s => System.IO.Path.GetFileName(s).ToLower().Contains("syncfusion"));
                            if (filesList.Count() == 0)
                            {
                                break;
                            }
                            sfPath = filesList.First();
                            break;
                        }
                    }
                }
                return sfPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Add license entry in Program.cs file.
        /// </summary>
        /// <param name="projectPath">path of the project</param>
        /// <param name="selectedProjectType">selected project type</param>
        public void AddLicenseEntry(string projectPath, string selectedProjectType)
        {
            bool isLicenseRegistered=false;
            // The Syncfusion dll found for the project decides whether a commented RegisterLicense
            // hint is inserted into Program.cs.
            var sfPath = GetSyncfusionRefPath(wizardproject); //get syncfusion dll ref path 
            if (!string.IsNullOrEmpty(sfPath))
            {
                // A dll whose file description or product name contains LR counts as registered
                // directly.
                isLicenseRegistered = FileVersionInfo.GetVersionInfo(sfPath).FileDescription.Contains("LR") || FileVersionInfo.GetVersionInfo(sfPath).ProductName.Contains("LR") ? true : false;
            }
            else
            {
                isLicenseRegistered = false;
            }

            // Otherwise the dll is loaded into the Visual Studio process and counts when it
            // references Syncfusion.Licensing. With no dll found at all the else branch sets the
            // flag to true, so the hint is inserted in that case as well.
            if (!isLicenseRegistered && !string.IsNullOrEmpty(sfPath))
            {
                var assemblies = Assembly.LoadFile(sfPath).GetReferencedAssemblies();   //get the refrenced assembly list
                if (assemblies != null)
                {
                    foreach (var assembly in assemblies)
                    {
                        if (assembly.FullName.ToString().ToLower().Contains("syncfusion.licensing")) //check the license code
                        {
                            isLicenseRegistered = true;
                            break;
                        }
                        else
                        {
                            isLicenseRegistered = false;
                        }
                    }
                }
            }
            else
            {
                isLicenseRegistered = true;
            }
            if (isLicenseRegistered)
            {
                // A Server App or server-interactive Web App gets the two comment lines after var
                // app = builder.Build();. Nothing is inserted when a RegisterLicense call already
                // exists or the anchor is missing, but the file is rewritten either way.
                if (selectedProjectType.ToLower().Contains("syncfusion blazor server app") || (selectedProjectType.ToLower().Contains("syncfusion blazor web app") && TargetProjectConfigurations.SelectedInteractivityType.Equals("Server")))
                {
                    var prgFilePath = projectPath + "\\Program.cs";
                    if (File.Exists(prgFilePath))
                    {
                        var srcData = File.ReadAllText(prgFilePath);
                        var regCodePattern = @"Syncfusion\.Licensing\.SyncfusionLicenseProvider\.RegisterLicense\(""(.*?)""\);";
                        var match = Regex.Match(srcData, regCodePattern);
                        var pattern = @"var\s+app\s+=\s+builder\.Build\(\);";
                        Match m = Regex.Match(srcData, pattern, RegexOptions.Multiline);
                        if (match.Success == false && m.Success == true)
                        {
                            String stringToInsert = "//Register Syncfusion license https://help.syncfusion.com/common/essential-studio/licensing/how-to-generate" + System.Environment.NewLine + "//Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(\"YOUR LICENSE KEY\");";
                            srcData = srcData.Replace(m.Value, m.Value + System.Environment.NewLine + stringToInsert);
                        }
                        File.WriteAllText(prgFilePath, srcData, _projectWizardBase.GetEncodingFormat(prgFilePath));
                    }

                }
                else if (selectedProjectType.ToLower().Contains("syncfusion blazor pwa") || (selectedProjectType.ToLower().Contains("syncfusion blazor web app") || (selectedProjectType.ToLower().Contains("hosted") && projectPath.EndsWith(@"\Client")) || selectedProjectType.ToLower().Contains("syncfusion blazor webassembly app")))
                {
                    var prgFilePath = projectPath + "\\Program.cs";
                    if (File.Exists(prgFilePath))
                    {
                        var srcData = File.ReadAllText(prgFilePath);
                        var regCodePattern = @"Syncfusion\.Licensing\.SyncfusionLicenseProvider\.RegisterLicense\(""(.*?)""\);";
                        var match = Regex.Match(srcData, regCodePattern);
                        // Client-side types anchor on var builder =
                        // WebAssemblyHostBuilder.CreateDefault(args); and place the two comment
                        // lines before it; hosted solutions only qualify for the project whose
                        // path ends in \Client.
                        var pattern = @"var\s+builder\s+=\s+WebAssemblyHostBuilder\.CreateDefault\(\w+\);";
                        Match m = Regex.Match(srcData, pattern, RegexOptions.Multiline);
                        if (match.Success == false && m.Success == true)
                        {
                            String stringToInsert = "//Register Syncfusion license https://help.syncfusion.com/common/essential-studio/licensing/how-to-generate" + System.Environment.NewLine + "//Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(\"YOUR LICENSE KEY\");";
                            srcData = srcData.Replace(m.Value, stringToInsert + System.Environment.NewLine + m.Value);
                        }
                        File.WriteAllText(prgFilePath, srcData, _projectWizardBase.GetEncodingFormat(prgFilePath));
                    }

                }
            }

        }
        /// <summary>
        /// To add images, data and controller files of the selected products.
        /// </summary>
        /// <param name="projectPath">Represents project path.</param>
        public string AddFilesInContent(XElement xElement, string projectPath, bool IsCallFromSampleCreator, PlatFormName platformName, int? ProjectTemplateID, string subPlatform,string prjName,List<Product> controlList,string selectedProjectType)
        {
            try
            {
                var cshtmlText = string.Empty;
                var imagePath = string.Empty;
                var imgPath = string.Empty;
                string cdnPath = string.Empty;
                // Root of the web application templates for this platform and sub-platform; each
                // product's Image, Data and Controller folders are read from a subfolder named
                // after it.
                string templateFilePath = _projectWizardBase.GetTemplatePath((int)WizardType.WebApplication, true, platformName, ProjectTemplateID, subPlatform);

                // Each Product element is handled by its name with spaces removed, for example PDF
                // Viewer 2 becomes PDFViewer2. Its IsImage and Data attributes must exist, or the
                // attribute read throws and the method returns an empty string through the catch.
                foreach (XElement element in xElement.Elements("Product").ToList())
                {
                    var productName = element.Attribute("name").Value.Replace(" ", "");
                    var csContent = string.Empty;
                    // FileManager is processed only for project types containing server or hosted;
                    // every other product always enters this block. The script insertion further
                    // down runs for every product regardless.
                    if (!productName.Equals("FileManager") || (productName.Equals("FileManager") && (selectedProjectType.ToLower().Contains("server") || selectedProjectType.ToLower().Contains("hosted"))))
                    {
                    if (element.Attribute("IsImage").Value.ToString().Equals("True"))
                    {
                        // PDF Viewer images are skipped for a WebAssembly App and for a PWA that
                        // is not hosted.
                        if (!productName.Equals("PDFViewer") || (productName.Equals("PDFViewer") && !selectedProjectType.ToLower().Contains("syncfusion blazor webassembly app") && (!selectedProjectType.ToLower().Contains("syncfusion blazor pwa") || selectedProjectType.ToLower().Contains("hosted"))))
                        {
                            imagePath = new Uri(templateFilePath + @"\" + productName + @"\Image").LocalPath;
                            // These products copy images into wwwroot, or into the Server
                            // project's wwwroot for a FileManager in a Client folder. The hosted
                            // check is a case-sensitive Contains of lowercase text against the
                            // unlowered project type; when it matches and the name lacks .Client,
                            // the project root is used instead.
                            if (productName.Equals("RichTextEditor") || productName.Equals("Maps") || productName.Equals("Chips") || productName.Equals("Carousel") || productName.Equals("Kanban") || productName.Equals("ListView") || productName.Equals("MenuBar") || productName.Equals("Charts") || productName.Equals("RangeSelector") || productName.Equals("PivotTable") || productName.Equals("ColorPicker") || productName.Equals("FileManager"))
                            {
                                if(selectedProjectType.Contains("syncfusion blazor (asp.net core hosted)") && !prjName.Contains(".Client"))
                                {
                                    imgPath = projectPath;
                                } 
                                else
                                {
                                    imgPath = productName.Equals("FileManager") && projectPath.EndsWith("\\Client") ? projectPath.Replace("Client", "Server") + "\\wwwroot" : projectPath + "\\wwwroot";
                                }
                            }
                            else if (productName.Equals("PDFViewer") && selectedProjectType.ToLower().Contains("hosted")) {
                                // finalPath removes the last path segment, so ...\Demo\Demo.Client
                                // becomes ...\Demo\ and Server becomes a sibling folder of the
                                // client project.
                                string finalPath = projectPath.Replace(projectPath.Substring(projectPath.LastIndexOf("\\") + 1), "");
                                if (!Directory.Exists(finalPath + @"\Server\")) { Directory.CreateDirectory(finalPath + @"\Server\"); }
                                _projectWizardBase.ProcessCopy(imagePath, finalPath + @"\Server\", IsCallFromSampleCreator);
                            }
                            else
                            {
                                imgPath = projectPath;
                            }

                            // imgPath is declared outside the loop, so a product that sets no new
                            // path keeps the previous product's value, and an empty value skips
                            // the copy.
                            if (!string.IsNullOrEmpty(imgPath) && Directory.Exists(imagePath))
                            {
                                _projectWizardBase.ProcessCopy(imagePath, imgPath + "\\", IsCallFromSampleCreator);
                            }
                        }
                    }
                    // For PDF Viewer 2 on server types, the SignalR hub's maximum receive message
                    // size is raised to 102400000 bytes by adding an AddHubOptions line after
                    // AddServerSideBlazor() or after
                    // AddRazorComponents().AddInteractiveServerComponents(). The Contains checks
                    // stop a second insertion, and Program.cs is looked for under imgPath.
                    if (productName.Equals("PDFViewer2"))
                    {
                        if (selectedProjectType.ToLower().Contains("syncfusion blazor server app") || selectedProjectType.ToLower().Contains("syncfusion blazor web app server") || selectedProjectType.ToLower().Contains("syncfusion blazor web app server(page)"))
                        {
                            if (File.Exists(imgPath + "\\Program.cs"))
                            {
                                string prog = File.ReadAllText(imgPath + "\\Program.cs");
                                var matchdotNetProg = Regex.Match(prog, @"builder.Services.AddServerSideBlazor\(\);");
                                var matchdotNetProg2 = Regex.Match(prog, @"builder\.Services\.AddRazorComponents\s*\(\s*\)\s*\.\s*AddInteractiveServerComponents\s*\(\s*\);");
                                if (matchdotNetProg.Success == true && !prog.Contains("builder.Services.AddServerSideBlazor().AddHubOptions(o => { o.MaximumReceiveMessageSize = 102400000; });"))
                                {
                                    prog = prog.Replace(matchdotNetProg.Value, "builder.Services.AddServerSideBlazor();\r\nbuilder.Services.AddServerSideBlazor().AddHubOptions(o => { o.MaximumReceiveMessageSize = 102400000; });");
                                }
                                if (matchdotNetProg2.Success == true && !prog.Contains("builder.Services.AddServerSideBlazor().AddHubOptions(o => { o.MaximumReceiveMessageSize = 102400000; });"))
                                {
                                    prog = prog.Replace(matchdotNetProg2.Value, "builder.Services.AddRazorComponents().AddInteractiveServerComponents();\r\nbuilder.Services.AddServerSideBlazor().AddHubOptions(o => { o.MaximumReceiveMessageSize = 102400000; });");
                                }
                                File.WriteAllText(imgPath + "\\Program.cs", prog);
                            }
                        }                       
                    }
                    //for PDF viewer blazor hosted app manual changes in client csproj
                    if (productName.Equals("PDFViewer2") && selectedProjectType.ToLower().Contains("hosted"))
                    {

                        // The Client project file is found by the *Client.csproj pattern. Its
                        // first ProjectReference group is preceded by a SkiaSharp
                        // NativeFileReference group and WasmNativeStrip and WasmBuildNative
                        // properties, and its first PackageReference group gains
                        // SkiaSharp.Views.Blazor. No match makes the index access throw and the
                        // method return empty.
                        DirectoryInfo dirInfo = new DirectoryInfo(imgPath);
                        FileInfo[] cProjFiles = dirInfo.GetFiles("*Client.csproj");
                        string cProj = imgPath+"\\"+cProjFiles[0].Name;
                        if (File.Exists(cProj))
                        {
                            string text = File.ReadAllText(cProj);
                            Regex referenceTag = new Regex(@"<ItemGroup>\s*<ProjectReference", RegexOptions.Singleline);
                            MatchCollection referenceTagMatch = referenceTag.Matches(text);
                            var referenceTagCode = "<ItemGroup>\r\n" + new String(' ', 4) + "<NativeFileReference Include=\"$(SkiaSharpStaticLibraryPath)\\2.0.23\\*.a\" />\r\n</ItemGroup>\r\n<PropertyGroup>\r\n" + new String(' ', 4) + "<WasmNativeStrip>true</WasmNativeStrip>\r\n" + new String(' ', 4) + "<WasmBuildNative>true</WasmBuildNative>\r\n</PropertyGroup>";
                            text = text.Replace(referenceTagMatch[0].Value, referenceTagCode + "\r\n<ItemGroup>\r\n" + new String(' ', 4) + "<ProjectReference");


                            Regex PackageReferenceTag = new Regex(@"<ItemGroup>\s*<PackageReference", RegexOptions.Singleline);
                            MatchCollection packageTagMatch = PackageReferenceTag.Matches(text);
                            var packageTagCode = "<PackageReference Include=\"SkiaSharp.Views.Blazor\" Version=\"2.88.3\" />";
                            text = text.Replace(packageTagMatch[0].Value, "<ItemGroup>\r\n" + new String(' ', 4) + packageTagCode + Environment.NewLine + new String(' ', 4) + "<PackageReference");
                            File.WriteAllText(cProj, text);
                        }
                    }

                    // Data goes to the project's Data folder, or the Server project's Data for a
                    // FileManager in a Client folder. PDF Viewer 2 data goes to wwwroot\PDFViewer2
                    // instead, which is created if missing before the copy.
                    if (element.Attribute("Data").Value.ToString().Equals("True"))
                    {
                        imagePath = new Uri(templateFilePath + @"\" + productName.Replace(" ", "") + @"\Data").LocalPath;
                        imgPath = productName.Equals("FileManager") && projectPath.EndsWith("\\Client") ? projectPath.Replace("Client", "Server") + "\\Data" : projectPath + "\\Data";
                        if (productName.Equals("PDFViewer2"))
                        {
                            imgPath = imgPath.Replace("Data", "wwwroot\\PDFViewer2");
                            if (!Directory.Exists(imgPath))
                            {
                                Directory.CreateDirectory(imgPath);

                                _projectWizardBase.ProcessCopy(imagePath, imgPath + "\\", IsCallFromSampleCreator);
                            }
                            else
                            {
                                _projectWizardBase.ProcessCopy(imagePath, imgPath + "\\", IsCallFromSampleCreator);
                            }
                        }
                        // Products other than the two PDF viewers copy their data here. PDF Viewer
                        // in a hosted solution sends its Data files to Server\Controllers and
                        // fills the names in PdfViewerController.cs: $safeprojectname$ becomes the
                        // base name plus .Server and $sharedrojectname$ the base name, so
                        // Demo.Client gives Demo.Server and Demo.
                        if (Directory.Exists(imagePath) && !element.Attribute("name").Value.Equals("PDF Viewer") && !element.Attribute("name").Value.Equals("PDF Viewer 2"))
                        {
                            _projectWizardBase.ProcessCopy(imagePath, imgPath + "\\", IsCallFromSampleCreator);
                        }
                        else if (Directory.Exists(imagePath) && (element.Attribute("name").Value.Equals("PDF Viewer") && selectedProjectType.ToLower().Contains("hosted"))) {
                            string finalPath = projectPath.Replace(projectPath.Substring(projectPath.LastIndexOf("\\") + 1), "");
                            if (!Directory.Exists(finalPath + @"\Server\Controllers\")) { Directory.CreateDirectory(finalPath + @"\Server\Controllers\"); }
                            _projectWizardBase.ProcessCopy(imagePath, finalPath + @"\Server\Controllers\", IsCallFromSampleCreator);
                            if (File.Exists(finalPath + @"\Server\Controllers\PdfViewerController.cs"))
                            {
                                using (StreamReader stReader = new StreamReader(finalPath + @"\Server\Controllers\PdfViewerController.cs"))
                                {
                                    string text = stReader.ReadToEnd();
                                    stReader.Close();
                                    string  baseProjectName = prjName.Replace(".Client", "");
                                    text = text.Replace("$safeprojectname$",baseProjectName +".Server");
                                    text = text.Replace("$sharedrojectname$", baseProjectName);
                                    File.Create(finalPath + @"\Server\Controllers\PdfViewerController.cs").Close();
                                    File.WriteAllText(finalPath + @"\Server\Controllers\PdfViewerController.cs", text, _projectWizardBase.GetEncodingFormat(finalPath + @"\Server\Controllers\PdfViewerController.cs"));
                                }
                            }
                        }
                        // FileManager also copies its controller into Controllers, the Server
                        // project's when this is a Client folder, and sets its namespace from the
                        // project name with Client swapped for Server. FileManagerController.cs
                        // must exist after the copy, or the reader throws and the method returns
                        // empty.
                        if (productName.Equals("FileManager"))
                        {
                            imagePath = new Uri(templateFilePath + @"\" + productName.Replace(" ", "") + @"\Controller").LocalPath;
                            imgPath = projectPath.EndsWith("\\Client") ? projectPath.Replace("Client", "Server") +@"\Controllers": projectPath + "\\Controllers";
                            if (Directory.Exists(imagePath))
                            {
                                _projectWizardBase.ProcessCopy(imagePath, imgPath + "\\", IsCallFromSampleCreator);
                            }
                            using (StreamReader stReader = new StreamReader(imgPath + @"\FileManagerController.cs"))
                            {
                                csContent = stReader.ReadToEnd();
                                stReader.Close();
                                var serverProjectName = prjName.EndsWith(".Client") ? prjName.Replace("Client", "Server") : prjName;
                                csContent = csContent.Replace("$safeprojectname$",serverProjectName);
                                File.Create(imgPath + @"\FileManagerController.cs").Close();
                                File.WriteAllText(imgPath + @"\FileManagerController.cs", csContent, _projectWizardBase.GetEncodingFormat(imgPath + @"\FileManagerController.cs"));
                            }
                            // For server types the app gets Newtonsoft JSON controllers after
                            // AddRazorPages, UseCors after UseRouting when absent, and the default
                            // controller route before MapBlazorHub; .NET 7, 8 and 9 edit
                            // Program.cs, older versions Startup.cs.
                            if (selectedProjectType.ToLower().Contains("syncfusion blazor server app") || selectedProjectType.ToLower().Contains("syncfusion blazor web app server"))
                            {
                                if(ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET90)
                                {
                                    if (File.Exists(projectPath + "\\Program.cs"))
                                    {
                                        using (StreamReader stReader = new StreamReader(projectPath + "\\Program.cs"))
                                        {
                                            string text = stReader.ReadToEnd();
                                            stReader.Peek();
                                            // CurrentEncoding is read after ReadToEnd, when the
                                            // reader has already detected any byte order mark, and
                                            // the same encoding is used for the rewrite.
                                            Encoding encode = stReader.CurrentEncoding;
                                            stReader.Close();
                                            Match m = Regex.Match(text, @"builder.Services.AddRazorPages\(\);");
                                            if (m.Success)
                                            {
                                                text = text.Replace(m.Value, "builder.Services.AddRazorPages();\r\n            builder.Services.AddControllers().AddNewtonsoftJson(options => { options.SerializerSettings.ContractResolver = new DefaultContractResolver(); });");
                                            }
                                            Match m2 = Regex.Match(text, @"app.UseRouting\(\);");
                                            if (m2.Success && !text.Contains("app.UseCors()"))
                                            {
                                                text = text.Replace(m2.Value, "app.UseRouting();\r\n            app.UseCors();");
                                            }
                                            Match m3 = Regex.Match(text, @"app.MapBlazorHub\(\);");
                                            if (m3.Success)
                                            {
                                                text = text.Replace(m3.Value, "app.MapDefaultControllerRoute();\r\n            app.MapBlazorHub();");
                                            }
                                            // The Newtonsoft.Json.Serialization using is needed
                                            // for DefaultContractResolver in the inserted line; it
                                            // is added wherever using Syncfusion.Blazor; appears.
                                            text = text.Replace("using Syncfusion.Blazor;" , "using Syncfusion.Blazor;\n using Newtonsoft.Json.Serialization;");

                                            File.Create(projectPath + "\\Program.cs").Close();
                                            File.WriteAllText(projectPath + "\\Program.cs", text, encode);
                                        }
                                    }
                                }
                                else
                                {
                                    if (File.Exists(projectPath + "\\Startup.cs"))
                                    {
                                        using (StreamReader stReader = new StreamReader(projectPath + "\\Startup.cs"))
                                        {
                                            string text = stReader.ReadToEnd();
                                            stReader.Peek();
                                            Encoding encode = stReader.CurrentEncoding;
                                            stReader.Close();
                                            Match m = Regex.Match(text, @"services.AddRazorPages\(\);");
                                            if(m.Success)
                                            {
                                                text = text.Replace(m.Value, "services.AddRazorPages();\r\n            services.AddControllers().AddNewtonsoftJson(options => { options.SerializerSettings.ContractResolver = new DefaultContractResolver(); });");
                                            }
                                            Match m2 = Regex.Match(text , @"app.UseRouting\(\);");
                                            if (m2.Success && !text.Contains("app.UseCors()"))
                                            {
                                                text = text.Replace(m2.Value, "app.UseRouting();\r\n            app.UseCors();");
                                            }
                                            Match m3 = Regex.Match(text, @"endpoints.MapBlazorHub\(\);");
                                            if (m3.Success)
                                            {
                                                text = text.Replace(m3.Value, "endpoints.MapDefaultControllerRoute();\r\n            endpoints.MapBlazorHub();");
                                            }
                                            text = text.Replace("using Syncfusion.Blazor;", "using Syncfusion.Blazor;\n using Newtonsoft.Json.Serialization;");
                                            File.Create(projectPath + "\\Startup.cs").Close();
                                            File.WriteAllText(projectPath + "\\Startup.cs", text, encode);
                                        }
                                    }
                                }
                            }
                            else if (selectedProjectType.ToLower().Contains("hosted"))
                            {
                                // For hosted solutions projectPath is switched to the Server
                                // project to add UseCors after UseRouting; .NET 7 and 8 edit
                                // Program.cs and other versions Startup.cs. These writes pass no
                                // encoding, so they produce UTF-8 without a byte order mark.
                                projectPath = projectPath.Replace("Client", "Server");
                                if(ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80)
                                {
                                    if (File.Exists(projectPath + "\\Program.cs"))
                                    {
                                        using (StreamReader stReader = new StreamReader(projectPath + "\\Program.cs"))
                                        {
                                            string text = stReader.ReadToEnd();
                                            stReader.Close();
                                            Match m2 = Regex.Match(text, @"app.UseRouting\(\);");
                                            if (m2.Success && !text.Contains("app.UseCors()"))
                                            {
                                                text = text.Replace(m2.Value, "app.UseRouting();\r\n            app.UseCors();");
                                            }                                
                                            File.Create(projectPath + "\\Program.cs").Close();
                                            File.WriteAllText(projectPath + "\\Program.cs", text);
                                        }
                                    }
                                }
                                else
                                {
                                    if (File.Exists(projectPath + "\\Startup.cs"))
                                    {
                                        using (StreamReader stReader = new StreamReader(projectPath + "\\Startup.cs"))
                                        {
                                            string text = stReader.ReadToEnd();
                                            stReader.Close();
                                            Match m2 = Regex.Match(text, @"app.UseRouting\(\);");
                                            if (m2.Success && !text.Contains("app.UseCors()"))
                                            {
                                                text = text.Replace(m2.Value, "app.UseRouting();\r\n            app.UseCors();");
                                            }
                                            File.Create(projectPath + "\\Startup.cs").Close();
                                            File.WriteAllText(projectPath + "\\Startup.cs", text);
                                        }
                                    }
                                }
                            }
                            // Switches the path back to the Client project for the rest of this
                            // product's processing.
                            projectPath = projectPath.Replace("\\Server", "\\Client");
                        }

                        // After the data copy, every .cs file under the parent of imgPath is
                        // scanned. For PDF, Excel, PowerPoint and Word, a file named like
                        // pdfservice.cs or pdf.cs is registered as a singleton through
                        // AddFileFormatServiceEntries in Startup.cs, or in Program.cs when there
                        // is no Startup.cs.
                        var files =
                            from file in Directory.GetFiles(Directory.GetParent(imgPath).ToString(), "*.*", SearchOption.AllDirectories)
                            where file.EndsWith(".cs")
                            select file;
                        foreach (var file in files)
                        {
                            if (file.Contains(".cs"))
                            {
                                if (element.Attribute("name").Value.Equals("PDF") || element.Attribute("name").Value.Equals("Excel") || element.Attribute("name").Value.Equals("PowerPoint") || element.Attribute("name").Value.Equals("Word"))
                                {
                                    if (file.ToLower().Contains(element.Attribute("name").Value.ToLower().Replace(" ", "") + "service.cs") || file.ToLower().Contains(element.Attribute("name").Value.ToLower().Replace(" ", "") + ".cs"))
                                    {
                                        string proRelativepath = File.Exists(projectPath + "\\Startup.cs") ? (projectPath + "\\Startup.cs") : (projectPath + "\\Program.cs");
                                        AddFileFormatServiceEntries(proRelativepath, file, element);
                                        // Client-side Web Apps also register the service in the
                                        // server project's Program.cs, found by dropping .Client
                                        // from the project folder.
                                        if (ProjectConfigurator.selectedProjectType.ToLower().Contains("syncfusion blazor web app") && !TargetProjectConfigurations.SelectedInteractivityType.Equals("Server"))
                                        {
                                            var directoryName = wizardproject.FullName.Contains(".Client") ? Path.GetDirectoryName(wizardproject.FullName).Replace(".Client", "") : Path.GetDirectoryName(wizardproject.FullName);
                                            proRelativepath = directoryName + "\\Program.cs";
                                            AddFileFormatServiceEntries(proRelativepath, file, element);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A Server App with PivotTable or Charts raises the SignalR maximum receive
                    // message size after AddRazorPages; .NET 7 and 8 edit Program.cs and other
                    // versions Startup.cs.
                    if (selectedProjectType.ToLower().Contains("syncfusion blazor server app"))
                    {
                        if (productName.Equals("PivotTable") || productName.Equals("Charts"))
                        {
                            if (ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80)
                            {
                                if (File.Exists(projectPath + "\\Program.cs"))
                                {
                                    using (StreamReader stReader = new StreamReader(projectPath + "\\Program.cs"))
                                    {
                                        string text = stReader.ReadToEnd();
                                        stReader.Close();
                                        Match m = Regex.Match(text, @"builder.Services.AddRazorPages\(\);");
                                        if (m.Success)
                                        {
                                            text = text.Replace(m.Value, "builder.Services.AddRazorPages();\r\n            builder.Services.AddSignalR(e => { e.MaximumReceiveMessageSize = 102400000; });");
                                        }
                                        
                                        File.Create(projectPath + "\\Program.cs").Close();
                                        File.WriteAllText(projectPath + "\\Program.cs", text, _projectWizardBase.GetEncodingFormat(projectPath + "\\Program.cs"));
                                    }
                                }
                            }
                            else
                            {
                                if (File.Exists(projectPath + "\\Startup.cs"))
                                {
                                    using (StreamReader stReader = new StreamReader(projectPath + "\\Startup.cs"))
                                    {
                                        string text = stReader.ReadToEnd();
                                        stReader.Close();
                                        Match m = Regex.Match(text, @"services.AddRazorPages\(\);");
                                        if (m.Success)
                                        {
                                            text = text.Replace(m.Value, "services.AddRazorPages();\r\n            services.AddSignalR(e => { e.MaximumReceiveMessageSize = 102400000; });");
                                        }
                                        File.Create(projectPath + "\\Startup.cs").Close();
                                        File.WriteAllText(projectPath + "\\Startup.cs", text, _projectWizardBase.GetEncodingFormat(projectPath + "\\Startup.cs"));
                                    }
                                }
                            }
                        }
                    }
                    // Hosted PDF Viewer server setup on the sibling Server project: a CORS policy
                    // named MyPolicy allowing any origin, method and header, AddNewtonsoftJson
                    // with DefaultContractResolver, AddMemoryCache, and UseCors after UseRouting
                    // when absent. .NET 7, 8 and 9 edit Program.cs, older versions Startup.cs.
                    if (selectedProjectType.ToLower().Contains("hosted") && productName.ToLower().Replace(" ", "").Equals("pdfviewer"))
                    {
                        string finalPath = projectPath.Replace(projectPath.Substring(projectPath.LastIndexOf("\\") + 1), "");
                        if (ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET70 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET80 || ProjectConfigurator.coreVersion == ASPNETCoreVersion.NET90)
                        {
                            if (File.Exists(finalPath + "\\Server\\Program.cs"))
                            {
                                using (StreamReader stReader = new StreamReader(finalPath + "\\Server\\Program.cs"))
                                {
                                    string text = stReader.ReadToEnd();
                                    stReader.Close();
                                    Match m = Regex.Match(text, @"builder.Services.AddControllersWithViews\(\)");
                                    if (m.Success && !text.Contains("options.SerializerSettings.ContractResolver"))
                                    {
                                        text = text.Replace(m.Value, m.Value + "\r\n            builder.Services.AddCors(options =>\r\n            {\r\n                options.AddPolicy(\"MyPolicy\", builder =>\r\n                {\r\n                    builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader();\r\n                });\r\n            });");
                                    }
                                    // Both inserts attach to AddControllersWithViews(): the CORS
                                    // block first lands right after the call, then the JSON chain
                                    // is spliced between the call and that block, so the final
                                    // order is AddNewtonsoftJson, AddMemoryCache, AddCors, with
                                    // the template's own semicolon left after the CORS block.
                                    Match m2 = Regex.Match(text, @"builder.Services.AddControllersWithViews\(\)");
                                    if (m2.Success)
                                    {
                                        text = text.Replace(m2.Value, m2.Value + ".AddNewtonsoftJson(options =>\r\n            {\r\n                options.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();\r\n            });\r\n            builder.Services.AddMemoryCache();");
                                    }
                                    Match m3 = Regex.Match(text, @"app.UseRouting\(\);");
                                    if (m3.Success && !text.Contains("app.UseCors()"))
                                    {
                                        text = text.Replace(m3.Value, m3.Value + "\r\n            app.UseCors();");
                                    }
                                    File.Create(finalPath + "\\Server\\Program.cs").Close();
                                    File.WriteAllText(finalPath + "\\Server\\Program.cs", text, _projectWizardBase.GetEncodingFormat( finalPath + "\\Server\\Program.cs"));
                                }
                            }
                        }
                        else
                        {
                            if (File.Exists(finalPath + "\\Server\\Startup.cs"))
                            {
                                using (StreamReader stReader = new StreamReader(finalPath + "\\Server\\Startup.cs"))
                                {
                                    string text = stReader.ReadToEnd();
                                    stReader.Close();
                                    // Startup.cs puts the CORS block at the top of
                                    // ConfigureServices instead, and the JSON chain after
                                    // services.AddControllersWithViews().
                                    Match m = Regex.Match(text, @"public\s*void\s*ConfigureServices\(IServiceCollection\s*services\s*\)\s*{");
                                    if (m.Success && !text.Contains("options.SerializerSettings.ContractResolver"))
                                    {
                                        text = text.Replace(m.Value, m.Value + "\r\n            services.AddCors(options =>\r\n            {\r\n                options.AddPolicy(\"MyPolicy\", builder =>\r\n                {\r\n                    builder.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader();\r\n                });\r\n            });");
                                    }
                                    Match m2 = Regex.Match(text, @"services.AddControllersWithViews\(\)");
                                    if (m2.Success)
                                    {
                                        text = text.Replace(m2.Value, m2.Value + ".AddNewtonsoftJson(options =>\r\n            {\r\n                options.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();\r\n            });\r\n            services.AddMemoryCache();");
                                    }
                                    Match m3 = Regex.Match(text, @"app.UseRouting\(\);");
                                    if (m3.Success && !text.Contains("app.UseCors()"))
                                    {
                                        text = text.Replace(m3.Value, m3.Value + "\r\n            app.UseCors();");
                                    }
                                    File.Create(finalPath + "\\Server\\Startup.cs").Close();
                                    File.WriteAllText(finalPath + "\\Server\\Startup.cs", text, _projectWizardBase.GetEncodingFormat(finalPath + "\\Server\\Startup.cs"));
                                }
                            }
                        }
                    }
                    }
                    // Charts, RangeSelector, PivotTable, StockChart and WordProcessor add a script
                    // before </head> in the layout chosen by project type: index.html,
                    // _Layout.cshtml, _Host.cshtml, App.razor or the MVC layout.
                    if (productName.Equals("Charts") || productName.Equals("RangeSelector") || productName.Equals("PivotTable") || productName.Equals("StockChart") || productName.Equals("WordProcessor"))
                    {
                        var relativePath = selectedProjectType.ToLower().Contains("blazor webassembly app") || selectedProjectType.ToLower().Contains("blazor (asp.net core hosted)") || selectedProjectType.ToLower().Contains("pwa") ? (projectPath + "\\wwwroot\\index.html") : selectedProjectType.ToLower().Contains("blazor server app") && File.Exists(projectPath + "\\Pages\\_Layout.cshtml") ? (projectPath + "\\Pages\\_Layout.cshtml") : selectedProjectType.ToLower().Contains("blazor server app") && File.Exists(projectPath+ "\\Pages\\_Host.cshtml") ? (projectPath + "\\Pages\\_Host.cshtml") : selectedProjectType.ToLower().Contains("blazor web app") ? (projectPath + "\\Components\\App.razor") : (projectPath + "\\Views\\Shared\\_Layout.cshtml");
                        /* To add lodash script in PivotTable and Chart BlazorSample template */
                        if (File.Exists(relativePath))
                        {
                            var indCtnt = File.ReadAllText(relativePath);
                            // Layouts other than index.html get the local lodash script when they
                            // lack it; otherwise the CDN copy is added when missing. WordProcessor
                            // gets the document editor script instead of lodash.
                            if (!relativePath.Contains("index.html") && !indCtnt.Contains(@"<script src=""~/scripts/lodash.min.js""></script>") && !productName.Equals("WordProcessor"))
                            {
                                indCtnt = indCtnt.Replace("</head>", @"<script src=""~/scripts/lodash.min.js""></script>" + "\r\n</head>");
                            }
                            else if (!indCtnt.Contains(@"<script src=""https://cdnjs.cloudflare.com/ajax/libs/lodash.js/4.17.20/lodash.min.js""></script>") && !productName.Equals("WordProcessor"))
                            {
                                indCtnt = indCtnt.Replace("</head>", @"<script src=""https://cdnjs.cloudflare.com/ajax/libs/lodash.js/4.17.20/lodash.min.js""></script>" + "\r\n</head>");
                            }
                            if (productName.Equals("WordProcessor") && !indCtnt.Contains(@"<script src=""_content/Syncfusion.Blazor.WordProcessor/scripts/syncfusion-blazor-documenteditor.min.js"" type=""text/javascript""></script>" + "\r\n"))
                            {
                                indCtnt = indCtnt.Replace("</head>", @"<script src=""_content/Syncfusion.Blazor.WordProcessor/scripts/syncfusion-blazor-documenteditor.min.js"" type=""text/javascript""></script>" + "\r\n</head>");
                            }
                            File.WriteAllText(relativePath, indCtnt, _projectWizardBase.GetEncodingFormat(relativePath));
                        }
                    }
                }
                // After all products, $safeprojectname$ is replaced with prjName in every .cs file
                // under the parent of the last imgPath. With no products imgPath is empty,
                // Directory.GetParent throws, and the catch returns empty.
                var files1 =
                    from file in Directory.GetFiles(Directory.GetParent(imgPath).ToString(), "*.*", SearchOption.AllDirectories)
                    where file.EndsWith(".cs")
                    select file;
                foreach (var file in files1)
                {
                    if (file.Contains(".cs"))
                    {
                        using (StreamReader stReader = new StreamReader(file))
                        {
                            cshtmlText = stReader.ReadToEnd();
                            stReader.Close();
                            cshtmlText = cshtmlText.Replace("$safeprojectname$", prjName);
                            File.Create(file).Close();
                            File.WriteAllText(file, cshtmlText, _projectWizardBase.GetEncodingFormat(file));
                        }
                    }
                }
                // cdnPath is never assigned, so both the normal and the error path return an empty
                // string; callers get no information from the result.
                return cdnPath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Registers the class in file projPath as a singleton in the startup file at path, and
        /// adds using &lt;prjName&gt;.Data at its top, taking prjName from the static field. The
        /// type name is the file name without .cs, with Service appended for PowerPoint, so
        /// WordService.cs gives AddSingleton&lt;WordService&gt; and PowerPoint.cs gives
        /// AddSingleton&lt;PowerPointService&gt;. A missing startup file does nothing.
        /// </summary>
        public void AddFileFormatServiceEntries(string path, string projPath, XElement xElem)
        {
            if (File.Exists(path))
            {
                using (StreamReader stReader = new StreamReader(path))
                {
                    var content = stReader.ReadToEnd();
                    stReader.Close();
                    if (!content.Contains("using " + prjName + ".Data;"))
                    {
                        // Prepends the using line by replacing the whole content with the prefix
                        // plus itself.
                        content = content.Replace(content, "using " + prjName + ".Data;\r\n" + content);
                    }
                    // Both registration styles are tried, services. for Startup.cs and
                    // builder.Services. for Program.cs; the duplicate check looks for the name
                    // without the PowerPoint suffix, and the line is inserted after the anchor
                    // with a 12-space indent.
                    var matches = Regex.Match(content, @"services.AddSyncfusionBlazor\(\);");
                    if (matches.Success == true && !content.Contains("services.AddSingleton<" + Path.GetFileName(projPath).Replace(".cs", "") + ">();"))
                    {
                        if (xElem.Attribute("name").Value.Equals("PowerPoint"))
                        {
                            content = content.Replace(matches.Value, matches.Value + Environment.NewLine + new String(' ', 12) + "services.AddSingleton<" + Path.GetFileName(projPath).Replace(".cs", "") + "Service>();");
                        }
                        else
                        {
                            content = content.Replace(matches.Value, matches.Value + Environment.NewLine + new String(' ', 12) + "services.AddSingleton<" + Path.GetFileName(projPath).Replace(".cs", "") + ">();");
                        }
                    }

                    var matches2 = Regex.Match(content, @"builder.Services.AddSyncfusionBlazor\(\);");
                    if (matches2.Success == true && !content.Contains("builder.Services.AddSingleton<" + Path.GetFileName(projPath).Replace(".cs", "") + ">();"))
                    {
                        if (xElem.Attribute("name").Value.Equals("PowerPoint"))
                        {
                            content = content.Replace(matches2.Value, matches2.Value + Environment.NewLine + new String(' ', 12) + "builder.Services.AddSingleton<" + Path.GetFileName(projPath).Replace(".cs", "") + "Service>();");
                        }
                        else
                        {
                            content = content.Replace(matches2.Value, matches2.Value + Environment.NewLine + new String(' ', 12) + "builder.Services.AddSingleton<" + Path.GetFileName(projPath).Replace(".cs", "") + ">();");
                        }
                    }
                    // The file is rewritten even when nothing changed.
                    File.Create(path).Close();
                    File.WriteAllText(path, content, _projectWizardBase.GetEncodingFormat(path));
                }
            }
        }

        /// <summary>
        /// Adds the packages, assets and layout entries to the project.
        /// </summary>
        public void AddSyncfusionEntries(string _projectMVCVersion, string targetPlatform, string ProjectPath, string studioVersion, bool isCallfromTesting, List<string> installedMvcPackages, EnvDTE.Project wizardproject, EnvDTE80.DTE2 dte, string _assetsFrom, string selectedProjectType, string prjName, string DeskTheme, ServiceProvider _nugetServices)
        {

            // MVC targets install packages first: the version string picks MVC4 or otherwise MVC5,
            // automation runs use the testing installer, and normal runs install the platform
            // packages and then the Syncfusion ones before the Mvc package version in
            // Views\Web.config is updated.
            if (targetPlatform.Equals(TargetPlatform.MVC.ToString()))
            {
                PlatFormName platformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform);
                _mvcVersions = _projectMVCVersion == MVCProjectVersions.MVC4.ToString() ? MVCProjectVersions.MVC4 : MVCProjectVersions.MVC5;
                _projectWizardBase.GetAssemblyVersion(_mvcVersions);
                if (isCallfromTesting)
                {
                    _projectWizardBase.TestingAutomationNuGetInstall(platformName, wizardproject, studioVersion, _assetsFrom, ProjectPath, prjName, _projectMVCVersion.ToString(), dte);
                }
                else
                {
                    _projectWizardBase.NugetPackagesInstallation(platformName, wizardproject, _projectMVCVersion.ToString(), _nugetServices, false, dte);

                    SyncfusionNugetPackagesInstllation(wizardproject, _assetsFrom, _projectMVCVersion.ToString(),studioVersion, _nugetServices, dte, installedMvcPackages);
                }
                _projectWizardBase.ReplacePackageVersion(dte, "Microsoft.AspNet.Mvc", ProjectPath + "\\Views\\Web.config");
            }

            // The asset source decides theme handling. Installed location copies from the local
            // build; NPM runs InstallSyncfusionNPM except for projects whose name contains server
            // or shared. Because && binds tighter than ||, Angular and React types always run it,
            // whatever the asset source.
            if (_assetsFrom.ToLower() == "installed location")
            {
                string installPath = _projectWizardBase.GetBuildInstalledLocation((PlatFormName)Enum.Parse(typeof(PlatFormName), TargetPlatform.JavaScript.ToString()));
                AddThemesFiles(wizardproject, ProjectPath, installPath, studioVersion, targetPlatform);
            }
            else if (_assetsFrom.ToLower() == "npm" && (!prjName.ToLower().Contains("server")) && (!prjName.ToLower().Contains("shared")) || (selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react")))
            {
               InstallSyncfusionNPM(wizardproject, ProjectPath, dte, studioVersion, selectedProjectType);
            }
            // The layout then receives the theme link. The theme name is lowercased with -theme,
            // spaces and every v removed, so Bootstrap v5 becomes bootstrap5.css.
            EditCSLayoutfile(ProjectPath, _assetsFrom, DeskTheme.ToLower().Replace("-theme", "").Replace(" ", "").Replace("v", "") + ".css", studioVersion, selectedProjectType, targetPlatform);
        }

        public void LoadAssetEntries()
        {
            // Each key is added only when absent, so repeated calls from EditCSLayoutfile do not
            // throw on duplicate keys. The NPM base ~/ is an app-relative root later joined with
            // js/ej2/ and css/ej2/.
            if (!_AssetEntries.ContainsKey("CDN"))
            {
                _AssetEntries.Add("CDN", "https://cdn.syncfusion.com");
            }
            if (!_AssetEntries.ContainsKey("NPM"))
            {
                _AssetEntries.Add("NPM", "~/");
            }
        }

        /// <summary>
        /// To Install Syncfusion Nuget packages.
        /// </summary>
        public void SyncfusionNugetPackagesInstllation(EnvDTE.Project wizardproject, string selectedasset, string mvcVersion, string studioversion, ServiceProvider _nugetService, DTE2 dte, List<string> installedMVCPackages)
        {
            try
            {
                // NuGet services come from the Visual Studio component model. The package list
                // starts from Assembly.XML, keeping the Packages groups whose MVCVersion equals
                // the given version.
                IComponentModel componentModel = (IComponentModel)_nugetService.GetService(typeof(SComponentModel));
                IVsPackageInstaller nugetPackageInstaller = componentModel.GetService<IVsPackageInstaller>();
                var mvcPackagesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles\Assembly.XML";
                var flag = false;
                var extractedProducts = XDocument.Load(mvcPackagesPath).Elements("Products").ToList();
                var extractedPackages = extractedProducts.Elements("Product").Elements("Packages").ToList();
                extractedPackages = extractedPackages.Cast<XElement>().Where(packages => packages.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();
                var NPackages = new List<string>();
                var nugetService = componentModel.GetService<IVsPackageUninstaller>();
                var nugetServices = componentModel.GetService<IVsPackageInstallerServices>();
                var proceed = false;
                PlatFormName platformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), ProjectConfigurator.targetPlatform.ToString());
                var versionFullName = studioversion.Split('.');
              
                if (_projectWizardBase.isBetaBuild(studioversion))
                {
                    studioversion += "-beta";
                }
                // An empty installedMVCPackages list means every package id from those groups; a
                // non-empty list is used as given. A null list reaches the else branch, throws
                // there, and the catch shows the message.
                if (installedMVCPackages != null && installedMVCPackages.Count == 0)
                {
                    foreach (var package in extractedPackages.Descendants(XName.Get("package")))
                    {
                        NPackages.Add(package.Attribute("id").Value);
                    }
                }
                else
                {
                    foreach (var package in installedMVCPackages)
                    {
                        NPackages.Add(package);
                    }
                }
                // Only the nuget asset source adds the JSNuget packages, skipping duplicates; any
                // other source removes Syncfusion.EJ2.JavaScript from the list.
                if (selectedasset.ToLower() == "nuget")
                {
                    foreach (var package in extractedProducts.Elements("Product").Elements("JSNuget").ToList().Descendants(XName.Get("package")))
                    {
                        if (!NPackages.Contains(package.Attribute("id").Value))
                        {
                            NPackages.Add(package.Attribute("id").Value);
                        }
                    }
                }
                else
                {
                    if (NPackages.Contains("Syncfusion.EJ2.JavaScript"))
	                {
                         NPackages.Remove("Syncfusion.EJ2.JavaScript");
	                }
                }
                // flag records whether an internet connection exists; when online, packages found
                // missing locally are forgotten below because the installs can still fall back to
                // the online feeds.
                if (ProjectWizardBase.CheckForInternetConnection())
                {
                    flag = true;
                }
                // Each package is checked in the local store for this version; a missing one
                // triggers a copy of the packages from the installed build and a second check
                // before it is listed as missing.
                foreach (var packages in NPackages)
                {
                    proceed = _projectWizardBase.AssemblyNuGetExist(packages, studioversion);
                    if (!proceed)
                    {
                        var buildInstalledLocation = _projectWizardBase.GetTargetBuildInstalledLocation(studioversion, platformName);
                        if (buildInstalledLocation != null)
                        {
                            _projectWizardBase.CopySyncfusionNuGetPackages(wizardproject.Name, dte, buildInstalledLocation, false);
                            proceed = _projectWizardBase.AssemblyNuGetExist(packages, studioversion);
                        }
                        if (!proceed)
                        {
                            MissingEJ2Nugets.Add(packages);
                        }
                    }
                }
                if (flag)
                {
                    MissingEJ2Nugets.Clear();
                }
                // Offline with packages still missing, MissingMVCPackages receives the list and
                // every install below is skipped.
                if (MissingEJ2Nugets.Count != 0)
                {
                    var missingPackages = 1;
                    var mpackages = new MissingMVCPackages(MissingEJ2Nugets, missingPackages);
                } else
                {
                    // A version whose parts read 16, 2 and then 41 in the fourth position also
                    // installs Syncfusion.Licensing. versionFullName was split before any -beta
                    // suffix was added, and fewer than four parts throws.
                    if (int.Parse(versionFullName[0]) == 16 && int.Parse(versionFullName[1]) == 2 && int.Parse(versionFullName[3]) == 41)
                    {
                        if (!NPackages.Contains("Syncfusion.Licensing"))
                        {
                            NPackages.Add("Syncfusion.Licensing");
                        }
                    }
                    foreach (var packages in NPackages)
                    {
                        dte.StatusBar.Text = "Syncfusion Blazor: " + wizardproject.Name + ", Adding  " + packages + " to the project...";
                        try
                        {
                            // Each install tries the user's .nuget\packages folder as a source,
                            // then the nuget.org v3 feed, then the v2 feed; a package failing all
                            // three joins MissingEJ2Nugets, which is reported after the loop.
                            nugetPackageInstaller.InstallPackage(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + @"\.nuget\packages\", wizardproject, packages, studioversion, false);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                nugetPackageInstaller.InstallPackage("https://api.nuget.org/v3/index.json", wizardproject, packages, studioversion, false);
                            }
                            catch
                            {
                                try
                                {
                                    nugetPackageInstaller.InstallPackage("https://www.nuget.org/api/v2/", wizardproject, packages, studioversion, false);
                                }
                                catch
                                {
                                    MissingEJ2Nugets.Add(packages);
                                }
                            }
                        }
                    }
                    if (MissingEJ2Nugets.Count != 0)
                    {
                        var missingPackages = 1;
                        var mpackages = new MissingMVCPackages(MissingEJ2Nugets, missingPackages);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// To Nuget Entries in Package.Config.
        /// </summary>
        /// <param name="packages">Represents Nuget Packages.</param>
        /// <param name="version">Represents Version.</param>
        /// <param name="wizardproject">Represents Project.</param>
        private void AddEJ2Entries(List<string> packages, string version, EnvDTE.Project wizardproject)
        {
            // Appends one package element per id before </packages> in the project's
            // packages.config, all with the same version. A missing file throws to the caller, and
            // ids already listed are added again.
            int lastindex = wizardproject.FullName.LastIndexOf('\\');
            var packageLoc = wizardproject.FullName.Substring(0, lastindex) + "\\packages.config";
            var packagesConfig = File.ReadAllText(packageLoc);
            foreach (var package in packages)
            {
                packagesConfig = packagesConfig.Replace("</packages>", "  <package id=\"" + package + "\" version=\"" + version + "\" /> \n</packages>");
            }
            File.WriteAllText(packageLoc, packagesConfig, _projectWizardBase.GetEncodingFormat(packageLoc));
        }
        /// <summary>
        /// To update the CDN version references and their local fallback files.
        /// </summary>
        public void EditCdnVersionForBlazor(string targetProjectPath, string buildVersion, string targetPlatform)
        {
            string version = string.Empty;
            string[] assemblyVersion = buildVersion.Split('.');
            // Edits the first existing file among wwwroot\index.html, Pages\_Layout.cshtml and
            // Pages\_Host.cshtml; with none found indexPath is empty and nothing happens.
            string indexPath = File.Exists(targetProjectPath + "\\wwwroot\\index.html") ? targetProjectPath + "\\wwwroot\\index.html" : File.Exists(targetProjectPath + "\\Pages\\_Layout.cshtml") ? (targetProjectPath + "\\Pages\\_Layout.cshtml") : File.Exists(targetProjectPath + "\\Pages\\_Host.cshtml") ? (targetProjectPath + "\\Pages\\_Host.cshtml") : string.Empty;
            Regex scriptReg = new Regex(@"<[link|script](?:(?:.*?\r?\n*\s*)*)>");
            version = string.Concat(assemblyVersion[0], ".", assemblyVersion[1], ".", assemblyVersion[3]);
            if (File.Exists(indexPath))
            {
                var cEncoding = GetEncoding(indexPath);
                var content = File.ReadAllText(indexPath, cEncoding);
                content = content.Replace("@* Syncfusion Essential JS 2 Styles *@\n\n", string.Empty);
                // In each matched tag mentioning cdn.syncfusion.com, the first version-like number
                // of one or two digits, one digit and one or two digits, such as 19.4.38, is
                // replaced by the new version.
                foreach (Match m in scriptReg.Matches(content))
                {
                    if (m.Value.Contains("cdn.syncfusion.com"))
                    {
                        var replaceContent = m.Value.Replace(Regex.Match(m.Value, @"[\d]{1,2}\.[\d]\.[\d]{1,2}").Value, version);
                        content = content.Replace(m.Value, replaceContent);
                        // Tags with an asp-fallback attribute also refresh their local fallback
                        // file: the path is turned into a wwwroot-relative Windows path and, if
                        // that file exists, redownloaded from the ej2 folder for this version,
                        // under dist for scripts. When that download fails, the tag's own CDN
                        // address is tried instead, and a second failure propagates.
                        if (m.Value.Contains("asp-fallback-href") || m.Value.Contains("asp-fallback-src"))
                        {
                            var file1 = Regex.Match(m.Value, "asp-fallback-href=\"(.*?)\"").Groups[1].Value.Replace(@"/", @"\").Replace(@"~", "").Replace("\"", "");
                            var file2 = Regex.Match(m.Value, "asp-fallback-src=\"(.*?)\"").Groups[1].Value.Replace(@"/", @"\").Replace(@"~", "").Replace("\"", "");
                            var fileName = (string.IsNullOrEmpty(file1)) ? file2 : file1;
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                var assetname = fileName.Substring(fileName.LastIndexOf(@"\") + 1);

                                var cdnUrlPath = (fileName.Contains(".css") ? "https://cdn.syncfusion.com/ej2/" : "https://cdn.syncfusion.com/ej2/") + version + ((fileName.Contains(".css") ? "/" : "/dist/")) + assetname;

                                if (File.Exists(targetProjectPath + "\\wwwroot" + fileName))
                                {
                                    SyncfusionWebClient web = new SyncfusionWebClient();
                                    try
                                    {
                                        web.DownloadFile(cdnUrlPath, targetProjectPath + "\\wwwroot" + fileName);
                                    }
                                    catch (Exception)
                                    {
                                        cdnUrlPath = Regex.Match(m.Value, "\"https://cdn.syncfusion.com(.*)\"").Value.Replace("\"", "");
                                        if (!string.IsNullOrEmpty(cdnUrlPath))
                                        {
                                            web.DownloadFile(cdnUrlPath, targetProjectPath + "\\wwwroot" + fileName);
                                        }                                        
                                    }
                                }
                            }
                        }
                    }
                }
                // Written back with the encoding detected by GetEncoding, so an existing byte
                // order mark is kept.
                File.WriteAllText(indexPath
                    , content, cEncoding);
            }
        }
        /// <summary>
        /// Each recognised BOM yields its own encoding and no BOM yields UTF-8 without a BOM. Null is returned
        /// when the file cannot be opened.
        /// </summary>
        private Encoding GetEncoding(string fileName)
        {
            Encoding enc = null;
            try
            {
                // Opened for read and write with read sharing only, so a file another process has
                // open for writing fails to open and null is returned after logging.
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                if (file.CanSeek)
                {
                    byte[] bom = new byte[4];
                    // Reads the first four bytes; a file shorter than that leaves the remaining
                    // bytes zero.
                    file.Read(bom, 0, 4);

                    // Analyze the BOM
                    if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) // utf-8
                    {
                        enc = Encoding.UTF8;
                    }
                    else if (bom[0] == 0xff && bom[1] == 0xfe) // ucs-2le, ucs-4le, and ucs-16le
                    {
                        enc = Encoding.Unicode;
                    }
                    else if (bom[0] == 0xfe && bom[1] == 0xff) // utf-16 and ucs-2
                    {
                        enc = Encoding.BigEndianUnicode;
                    }
                    else if (bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xfe && bom[3] == 0xff) // ucs-4
                    {
                        enc = new UTF32Encoding(true, true);
                    }
                    else
                    {
                        enc = new UTF8Encoding(false);
                    }

                    // Position the file cursor back to the start of the file
                    file.Seek(0, SeekOrigin.Begin);
                }
                else
                {
                    // The file cannot be randomly accessed, so the default is used.
                    enc = Encoding.ASCII;
                }
                file.Close();
                return enc;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationWindow)), log4netConfigPath, ProjectConfig.projectName);
                return enc;
            }
        }
        /// <summary>
        /// This method is used to edit this CS Layoutfile.
        /// </summary>
        public void EditCSLayoutfile(string targetProjectPath, string selectedAsset, string selectedTheme, string buildVersion, string selectedProjectType, string targetPlatform)
        {
            // Removes every v from the theme file name; AddSyncfusionEntries already did the same,
            // so bootstrapv5.css arrives here as bootstrap5.css.
            selectedTheme = selectedTheme.Replace("v", "");
            List<string> scrviptFiles = new List<string>();
            string sfStylefile = string.Empty,
                   cdnVersion = string.Empty,
                   sfjsScriptfile = string.Empty,
                   pDFViewerDepend = string.Empty,
                   pDFViewer2Depend = string.Empty;
            // Layout target by project type: a Web App uses Components\App.razor; WebAssembly App,
            // hosted and PWA use wwwroot\index.html; a Server App uses Pages\_Layout.cshtml, else
            // Pages\_Host.cshtml; anything else the MVC Views\Shared\_Layout.cshtml. Angular and
            // React switch to their ClientApp index.html when it exists.
            string csLayoutPath = selectedProjectType.ToLower().Contains("blazor web app") ? (targetProjectPath + "\\Components\\App.razor") : (selectedProjectType.ToLower().Contains("blazor webassembly app") || selectedProjectType.ToLower().Contains("blazor (asp.net core hosted)") || selectedProjectType.ToLower().Contains("pwa")) ? targetProjectPath + "\\wwwroot\\index.html" : (selectedProjectType.ToLower().Contains("blazor server app") && File.Exists(targetProjectPath + "\\Pages\\_Layout.cshtml")) ? (targetProjectPath + "\\Pages\\_Layout.cshtml") : selectedProjectType.ToLower().Contains("blazor server app") && File.Exists(targetProjectPath + "\\Pages\\_Host.cshtml") ? (targetProjectPath + "\\Pages\\_Host.cshtml") :  (targetProjectPath + "\\Views\\Shared\\_Layout.cshtml");
            if (selectedProjectType.ToLower().Contains("angular") && File.Exists(targetProjectPath + "\\ClientApp\\src\\index.html"))
            {
                csLayoutPath = targetProjectPath + "\\ClientApp\\src\\index.html";
            }
            if (selectedProjectType.ToLower().Contains("react") && File.Exists(targetProjectPath + "\\ClientApp\\public\\index.html"))
            {
                csLayoutPath = targetProjectPath + "\\ClientApp\\public\\index.html";
            }
            // tailwindcss.css is mapped to tailwind.css.
            if (selectedTheme.ToLower().Replace(" ", "").Equals("tailwindcss.css")) { selectedTheme = "tailwind.css"; }
            if (File.Exists(csLayoutPath))
            {
                var cslayoutContent = File.ReadAllText(csLayoutPath);               
                // The Styles and Scripts marker comments are removed only when followed by two LF
                // characters, so files with CRLF line endings keep them.
                cslayoutContent = cslayoutContent.Replace("@* Syncfusion Essential JS 2 Styles *@" + "\n\n", string.Empty);
                cslayoutContent = cslayoutContent.Replace("@* Syncfusion Essential JS 2 Scripts *@" + "\n\n", string.Empty);
                if (selectedAsset.ToLower().Equals("cdn"))
                {
                    if (int.Parse(buildVersion.Split('.')[0]) >= 18)
                    {
                        cdnVersion = buildVersion.Replace("." + buildVersion.Split('.')[2] + ".", ".");
                    }
                    else
                    {
                        cdnVersion = buildVersion.Replace("." + buildVersion.Split('.')[2] + ".", ".").Replace("-beta","");
                    }
                }
                LoadAssetEntries();
                foreach (KeyValuePair<string, string> Asset in _AssetEntries)
                {
                    if (Asset.Key == selectedAsset)
                    {
                        foreach (var chkFile in _projectWizardBase.GetScriptFilesList(targetPlatform.ToString(), false, selectedProjectType))
                        {
                            if (selectedAsset.ToLower().Equals("npm"))
                            {
                                scrviptFiles.Add("<script src=\"" + Asset.Value + "js/ej2/" + chkFile + "\"></script>");
                            }
                            else
                            {
                                scrviptFiles.Add("<script src=\"" + Asset.Value + "/ej2/" + cdnVersion + "/dist/" + chkFile + "\"></script>");
                            }
                        }
                        if (selectedAsset.ToLower().Equals("npm"))
                        {
                            sfStylefile = "<link rel=\"stylesheet\" href=\"" + Asset.Value + "css/ej2/" + selectedTheme + "\" />";
                        }
                        else
                        {
                            if(int.Parse(buildVersion.Split('.')[0]) < 18)
                            {
                                sfStylefile = "<link rel=\"stylesheet\" href=\"" + Asset.Value + "/ej2/" + cdnVersion + "/" + selectedTheme + "\" />";
                            }
                            else
                            {
                                sfStylefile = "<link rel=\"stylesheet\" href=\"_content/Syncfusion.Blazor.Themes/" + selectedTheme + "\" />";
                                sfjsScriptfile = "<script src=\"_content/Syncfusion.Blazor.Core/scripts/syncfusion-blazor.min.js\" type=\"text/javascript\"></script>";
                                pDFViewerDepend = "<script src=\"_content/Syncfusion.Blazor.PDFViewer/scripts/syncfusion-blazor-pdfviewer.min.js\" type=\"text/javascript\"></script>";
                                pDFViewer2Depend = "<script src=\"_content/Syncfusion.Blazor.SfPDFViewer/scripts/syncfusion-blazor-sfpdfviewer.min.js\" type=\"text/javascript\"></script>";
                            }
                          
                        }
                        break;
                    }
                }
                // Every tag is inserted directly in front of </head>, so later inserts follow
                // earlier ones. The CDN case adds each tag only when absent and adds the PDF
                // viewer scripts only when selectedControls contains PDF Viewer or PDF Viewer 2.
                switch (selectedAsset)
                {
                    case "CDN":
                            if (!cslayoutContent.Contains(sfStylefile))
                            {
                                cslayoutContent = cslayoutContent.Replace("</head>", sfStylefile + System.Environment.NewLine + "</head>");
                            }
                            // Before version 18 these strings stay empty, and Contains of an empty
                            // string is always true, so nothing is inserted for them.
                            if (!cslayoutContent.Contains(sfjsScriptfile))
                            {
                                cslayoutContent = cslayoutContent.Replace("</head>", sfjsScriptfile + System.Environment.NewLine + "</head>");
                            }
                            if (!cslayoutContent.Contains(pDFViewerDepend) && MainWindowViewModel.selectedControls.Contains("PDF Viewer"))
                            {
                                cslayoutContent = cslayoutContent.Replace("</head>", pDFViewerDepend + System.Environment.NewLine + "</head>");
                            }
                            if (!cslayoutContent.Contains(pDFViewer2Depend) && MainWindowViewModel.selectedControls.Contains("PDF Viewer 2"))
                            {
                                cslayoutContent = cslayoutContent.Replace("</head>", pDFViewer2Depend + System.Environment.NewLine + "</head>");
                            }
                            // From version 18 the CDN script list is not added at all, since the
                            // Core package script above replaces it.
                            if (int.Parse(buildVersion.Split('.')[0]) >= 18 || scrviptFiles.Count == 0)
                          {
                              break;
                          }
                            foreach (string file in scrviptFiles)
                            {
                                if (!cslayoutContent.Contains(file))
                                {
                                    cslayoutContent = cslayoutContent.Replace("</head>", new String(' ', 4) + file + System.Environment.NewLine + "</head>");
                                }
                            }
                            break;
                        
                    // The NPM case inserts the stylesheet and scripts without checking for
                    // existing tags, so a second run adds them again.
                    case "NPM":
                        // Angular and React drop the ~ prefix from the stylesheet link, leaving
                        // /css/ej2/<theme>.
                        if (selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react"))
                        {
                            sfStylefile = sfStylefile.Replace("~", string.Empty);
                        }
                        cslayoutContent = cslayoutContent.Replace("</head>", new String(' ', 4) + sfStylefile + System.Environment.NewLine + "</head>");

                        if (scrviptFiles.Count == 0)
                        {
                            break;
                        }
                        foreach (string file in scrviptFiles)
                        {
                            cslayoutContent = cslayoutContent.Replace("</head>", new String(' ', 4) + file + System.Environment.NewLine + "</head>");
                        }
                        break;
                    // NuGet and Installed Location share one case: non-MVC layouts get link and
                    // script tags under ~/css/ej2 and ~/js/ej2, MVC layouts get Styles.Render and
                    // Scripts.Render under Content\ej2 and Scripts\ej2, the folders AddThemesFiles
                    // fills. The case labels match exact casing only.
                    case "NuGet":
                    case "Installed Location":
                        if (!targetPlatform.Equals(TargetPlatform.MVC.ToString()))
                        {
                            cslayoutContent = cslayoutContent.Replace("</head>", "<link rel=\"stylesheet\" href=\"~/css/ej2/" + selectedTheme + "\" />" + System.Environment.NewLine + "</head>");
                        }
                        else
                        {
                            cslayoutContent = cslayoutContent.Replace("</head>", "@Styles.Render(\"~/Content/ej2/" + selectedTheme + "\")" + System.Environment.NewLine + "</head>");
                        }
                        foreach (string file in _projectWizardBase.GetScriptFilesList(targetPlatform.ToString(), false, selectedProjectType))
                        {
                            if (targetPlatform.Equals(TargetPlatform.MVC.ToString()))
                            {
                                cslayoutContent = cslayoutContent.Replace("</head>", "@Scripts.Render(\"~/Scripts/ej2/" + file + "\")" + System.Environment.NewLine + "</head>");
                            }
                            else
                            {
                                cslayoutContent = cslayoutContent.Replace("</head>", "<script src=\"~/js/ej2/" + file + "\"></script>" + System.Environment.NewLine + "</head>");
                            }
                        }
                        break;
                }
                File.WriteAllText(csLayoutPath, cslayoutContent, _projectWizardBase.GetEncodingFormat(csLayoutPath));
            }
        }
        /// <summary>
        /// To find .Blazor version.
        /// </summary>
        /// <param name="xElement">Represents XElement.</param>
        private string GetVersion(XElement xElement)
        {
            var version = string.Empty;
            try
            {
                foreach (var item in xElement.Elements("Product").Where(el => (string)el.Attribute("name") == "Common").First().Element("References").Elements())
                {
                    version = item.Value.Split(',')[1].Split('=')[1];
                    break;
                }
                return version;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(_solutionPath, ex, LogManager.GetLogger(typeof(IWizardImplementation)), log4netConfigPath, prjName);
                return version;
            }
        }

        /// <summary>
        /// Gets the string value in which the last occurrence of a string is replaced by another.
        /// </summary>
        /// <param name="Source">The source string that we wish to modify.</param>
        /// <param name="Find">The string that we wish to replace in the <paramref name="Source"/> string.</param>
        /// <param name="Replace">The string with which we wish to replace the <paramref name="Find"/> string.</param>
        public static string ReplaceLastOccurrence(string Source, string Find, string Replace)
        {
            // Example: Source Demo.App.App with Find .App finds the last index 8 and returns
            // Demo.App; when Find does not occur the source is returned unchanged.
            int Index = Source.LastIndexOf(Find);
            if (Index == -1)
            {
                return Source;
            }
            else  // Remove the old text and insert the new one at Index.
            {
                return Source.Remove(Index, Find.Length).Insert(Index, Replace);
            }
        }

        /// <summary>
        /// This method will be called when the BlazorTemplateStudio project wizard begins running.
        /// </summary>
        /// <param name="automationObject">Represents AutomationObject.</param>
        /// <param name="replacementsDictionary">Represents replacementsDictionary.</param>
        /// <param name="runKind">Represents WizardRunKind.</param>
        /// <param name="customParams">Represents CustomParams.</param>
        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            try
            {
                // automationObject is the DTE; it also serves as the COM service provider that
                // NuGet installs use later, and both are kept in fields for RunFinished.
                dte = automationObject as DTE2;
                _nugetServices = new ServiceProvider(automationObject as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
                // Reading a key that Visual Studio did not supply throws KeyNotFoundException,
                // which the catch turns into the configuration error message.
                _projectPath = replacementsDictionary["$destinationdirectory$"];
                _installPath = replacementsDictionary["$installpath$"];
                int projindex = _projectPath.LastIndexOf('\\');
                string rootName = replacementsDictionary["$safeprojectname$"];
                string com = _projectPath.Substring(projindex + 1);
                if(TargetProjectConfigurations.IsHosted)
                {
                    // Hosted projects strip the last dotted segment from the safe name, so
                    // Demo.Client gives Demo; Replace removes every copy of that segment.
                    rootName = replacementsDictionary["$safeprojectname$"].Replace(replacementsDictionary["$safeprojectname$"].Substring(replacementsDictionary["$safeprojectname$"].LastIndexOf('.')), "");
                } 
                // $RootProject$ holds the solution-level name: Shared, Server or Client anywhere
                // in the path yields rootName; otherwise a path containing App loses its last .App
                // and keeps the final segment, so ...\Demo.App gives Demo; else the last folder
                // name is used.
                com = _projectPath.Contains("Shared") ? rootName : _projectPath.Contains("Server") ? rootName : _projectPath.Contains("Client") ? rootName : _projectPath.Contains("App") ? ReplaceLastOccurrence(_projectPath, ".App", string.Empty).Substring(projindex + 1) : com;
                replacementsDictionary["$RootProject$"] = com;
                var targetFramework = ProjectConfigurator.targetFramework;
                replacementsDictionary["$targetframeworkversion$"] = targetFramework;
                // Framework strings map in order: 3.0, 3.5, 4.0, 4.5, then anything matching the
                // 4.5.x regex, such as 4.5.2, to net451, and every other value to net46.
                _targetFramework = targetFramework.Equals("3.0") ? TargetFramework.net30 : targetFramework.Equals("3.5") ? TargetFramework.net35 : targetFramework.Equals("4.0") ? TargetFramework.net40 : targetFramework.Equals("4.5") ? TargetFramework.net45 : Regex.IsMatch(targetFramework, "4.5.[\\d]") ? TargetFramework.net451 : TargetFramework.net46;
                prjName = replacementsDictionary["$safeprojectname$"];
                // prjName is used as a regex pattern; the count of matches in the destination path
                // picks the package folder below, for example ...\Demo\Demo contains Demo twice.
                int prjNameCount = Regex.Matches(_projectPath, prjName).Count;
                ProductDetails = new ObservableCollection<Product>();
                ProductFeatures = new Dictionary<string, List<string>>();
                // The ## tokens in the template receive the localization note and the theme. The
                // link slug and display name both come from the lowercased, space-free theme key,
                // and unknown themes fall to Tailwind CSS.
                replacementsDictionary["##Localization##"] = TargetProjectConfigurations.isLocalization ? "<li><span>Localization support enabled</span></li>" : "";
                replacementsDictionary["##SelectedThemeUrl##"] = TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrapv4") ? "bootstrap-4" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fluent") ? "fluent" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrapv5") ? "bootstrap-5" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("material") ? "material" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fabric") ? "microsoft-office-fabric" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrap") ? "bootstrap" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("highcontrast") ? "high-contrast" : "tailwind-css";
                replacementsDictionary["##SelectedTheme##"] = TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrapv4") ? "Bootstrap v4" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fluent") ? "Fluent" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrapv5") ? "Bootstrap v5" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("material") ? "Material" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("fabric") ? "Fabric" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("bootstrap") ? "Bootstrap" : TargetProjectConfigurations.SelectedTheme.ToLower().Replace(" ", "").Equals("highcontrast") ? "High Contrast" : "Tailwind CSS";
                // customParams[0] is read as text: Rzr in it sets isRazor, and Mvc3 or Mvc4 pick
                // that MVC version, with MVC5 as the default.
                isRazor = customParams[0].ToString().Contains("Rzr") ? true : false;
                _mvcVersion = customParams[0].ToString().Contains("Mvc3") ? "MVC3" : customParams[0].ToString().Contains("Mvc4") ? "MVC4" : "MVC5";
                // An install path containing 10.0 takes the solution path from the destination
                // directory; otherwise $solutiondirectory$ is used.
                if (_installPath.Contains("10.0"))
                {
                    _solutionPath = replacementsDictionary["$destinationdirectory$"];
                }
                else
                {
                    _solutionPath = replacementsDictionary["$solutiondirectory$"];
                }
                sProject = customParams[0].ToString();
                //To Add the custom NuGet reference While create new CLICore or AspNetCore(Blazor) Project.
                if (ProjectConfigurator.targetPlatform.Equals(TargetPlatform.ASPNETCORE))
                {
                    replacementsDictionary["$NuGetEntry$"] = IWizardImplementationRoot.NuGetEntry;
                }
                //To Add the Globalization support in Project File If Enabled.
                if (ProjectConfigurator.isLocalization)
                {
                    // Localization adds the SfResources designer and resx item groups to the
                    // project file through $LocalizationChanges$; without it the token is replaced
                    // by an empty string so no token text is left in the project file.
                    replacementsDictionary["$LocalizationChanges$"] = "<ItemGroup>\r\n    <Compile Update=\"Resources\\SfResources.Designer.cs\">\r\n      <DesignTime>True</DesignTime >\r\n      <AutoGen>True</AutoGen >\r\n      <DependentUpon>SfResources.resx</DependentUpon>\r\n    </Compile>\r\n  </ItemGroup>\r\n\r\n  <ItemGroup>\r\n    <EmbeddedResource Update =\"Resources\\SfResources.resx\">\r\n       <Generator>PublicResXFileCodeGenerator</Generator>\r\n       <LastGenOutput>SfResources.Designer.cs</LastGenOutput>\r\n    </EmbeddedResource>\r\n  </ItemGroup>";
                }
                else
                {
                    replacementsDictionary["$LocalizationChanges$"] = string.Empty;
                }
                // The selection comes back as one string; CloseApp skips the rest of the
                // configuration, and ShouldAddProjectItem then cancels the wizard.
                customMessage = ProjectConfigurator.GetSelectedProducts();

                if (!customMessage.Equals("CloseApp"))
                {
                    MVCVersions = _projectWizardBase.GetMVCVersion();
                    MVCLanguages = _projectWizardBase.GetMVCLanguage();
                    ViewEngineId = (isRazor) ? 1 : 2;
                    // Selected products arrive joined by underscores, so Grid_Chart gives Grid and
                    // Chart; empty pieces are dropped.
                    products = customMessage.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    sScriptCombine = ProjectConfigurator.GetsScriptCom();
                    sStyleCombine = ProjectConfigurator.GetsStyleCom();
                    DeskTheme = ProjectConfigurator.GetDesktopTheme();
                    _projectMVCVersion = ProjectConfigurator.targetMVCVersion;
                    _targetLanguage = ProjectConfigurator.targetLanguage;
                    // MVC3 maps to 1, MVC4 to 2 and every other version to 3.
                    _mvcVersionID = _projectMVCVersion == MVCProjectVersions.MVC3 ? 1 : _projectMVCVersion == MVCProjectVersions.MVC4 ? 2 : 3;
                    _languageID = _targetLanguage == MVCProjectLanguage.CSharp ? (int)MVCProjectLanguage.CSharp : (int)MVCProjectLanguage.VisualBasic;
                    _assetsFrom = ProjectConfigurator.AssetLocation;

                    // An empty theme becomes None so the later ToLower calls on DeskTheme, here
                    // and in AddSyncfusionEntries, have a value to work on.
                    DeskTheme = string.IsNullOrEmpty(DeskTheme) ? "None" : DeskTheme;

                    // When the name repeats in the path, packages are referenced from ..\packages\
                    // and, on a 10.0 install, a doubled \Demo\Demo in the solution path collapses
                    // to \Demo; otherwise packages\ inside the project is used.
                    if (prjNameCount > 1)
                    {
                        replacementsDictionary = NugetFolderPathReplacement(replacementsDictionary, false);
                        if (_installPath.Contains("10.0"))
                        {
                            _solutionPath = _solutionPath.Replace("\\" + prjName + "\\" + prjName, "\\" + prjName);
                        }
                    }
                    else
                    {
                        replacementsDictionary = NugetFolderPathReplacement(replacementsDictionary, true);
                    }
                    // Adds the theme, combine and component tokens; it uses Dictionary.Add, so it
                    // must run only once per replacement dictionary.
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
        /// To Show the requested file will be added or not.
        /// </summary>
        public bool ShouldAddProjectItem(string filePath)
        {

            // Every item is accepted while a product selection exists; an empty or CloseApp
            // selection cancels by throwing WizardCancelledException, which Visual Studio treats
            // as a cancelled wizard.
            if (customMessage != string.Empty && !customMessage.Equals("CloseApp"))
            {
                return true;
            }
            else
            {
                throw new WizardCancelledException("Wizard Cancelled Exception thrown");
            }
        }

        /// <summary>
        /// To replace nuget folder values.
        /// </summary>
        /// <param name="cDictionary">Represents Dictionary instance.</param>
        /// <param name="isInnerPath">Represents innerpath values.</param>
        /// <returns>Returns dictionary.</returns>
        private Dictionary<string, string> NugetFolderPathReplacement(Dictionary<string, string> cDictionary, bool isInnerPath)
        {
            // Dictionary.Add throws ArgumentException if $pkgFolder$ is already present, so this
            // runs once per replacement dictionary; RunStarted calls it in exactly one branch.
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

        /// <summary>
        /// To prepare desktop master pages.
        /// </summary>
        /// <param name="cDictionary">Accepts NameValueReplacement with replacementsDictionary</param>
        /// <returns>Returns dictionary.</returns>
        private Dictionary<string, string> DesktopMasterReplacement(Dictionary<string, string> cDictionary)
        {
            // Each token is added with Add, so a second call on the same dictionary throws.
            // DeskTheme, sStyleCombine and sScriptCombine come from the static fields set just
            // before in RunStarted.
            cDictionary.Add("$DeskTheme$", DeskTheme.ToLower());
            cDictionary.Add("$sDeskStyleCombine$", sStyleCombine);
            cDictionary.Add("$sDeskScriptCombine$", sScriptCombine);

            // A template name containing Vb gets VB lambda syntax, any other name C# calls. Each
            // component token is filled only when products holds that exact name, for example
            // Grid, and otherwise with a single space or an empty string.
            if (sProject.Contains("Vb"))
            {
                cDictionary.Add("$DeskGridComponenet$", products.Contains("Grid") ? @"styleManager.Register(Function(register) register.Add(ComponentType.Grid))" : " ");
                cDictionary.Add("$DeskChartComponenet$", products.Contains("Chart") ? @"styleManager.Register(Function(register) register.Add(ComponentType.Chart))" : " ");
                cDictionary.Add("$DeskScheduleComponenet$", products.Contains("Schedule") ? @"styleManager.Register(Function(register) register.Add(ComponentType.Schedule))" : "");
                cDictionary.Add("$DeskToolsComponenet$", products.Contains("Tools") ? @"styleManager.Register(Function(register) register.Add(ComponentType.Accordion))" : "");
                cDictionary.Add("$DeskDiagramComponenet$", products.Contains("Diagram") ? _scriptReference.Desktop_VBDiagramScript : "");
                cDictionary.Add("$DeskOlapChartComponenet$", products.Contains("PivotChart") ? _scriptReference.Desktop_VBOlapChartScript : "");
                // OlapGrid and PivotGrid both enable the same grid script.
                cDictionary.Add("$DeskOlapGridComponenet$", (products.Contains("OlapGrid") || products.Contains("PivotGrid")) ? _scriptReference.Desktop_VBOlapGridScript : "");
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
                cDictionary.Add("$DeskOlapGridComponenet$", (products.Contains("OlapGrid") || products.Contains("PivotGrid")) ? _scriptReference.Desktop_CSOlapGridScript : "");
                cDictionary.Add("$DeskOlapClientComponenet$", products.Contains("PivotClient") ? _scriptReference.Desktop_CSOlapClientScript : "");
                cDictionary.Add("$DeskDashboardViewerComponenet$", products.Contains("DashboardViewer") ? _scriptReference.Desktop_CSDashboardViewerScript : "");
            }

            return cDictionary;
        }
        #endregion
    }
    #endregion
}
