/*
 * Drives a Visual Studio project-template wizard. It shows a configuration dialog, stores the
 * user's choices in shared static settings, and then builds one or more projects into the solution
 * from packaged templates. RunStarted reads the template replacement values, fills
 * ProjectConfigurator and ProjectConfig, shows one of three dialogs and keeps the returned
 * selection in _customMessageRoot. ShouldAddProjectItem and RunFinished read that same field, so
 * RunStarted has to run first. RunFinished passes the stored choices to AddfromTemplate, which
 * picks template zip names through TargetProjectTemplate, resolves a package version from the
 * NuGet feed and adds each project with Solution2.AddFromTemplate; for Individual Accounts it then
 * runs Entity Framework commands through a hidden cmd.exe. Errors are logged, while
 * WizardBackoutException and WizardCancelledException are passed back to Visual Studio.
 */
using BlazorTemplateStudioBase;
using EnvDTE;
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TemplateWizard;
using NuGet;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using VSLangProj;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Instance fields keep one wizard run's state between the RunStarted, ShouldAddProjectItem and
    /// RunFinished calls. The public static fields are shared with other wizard classes and keep
    /// their values from one run to the next unless something resets them, as RunFinished does for
    /// the selection and the platform.
    /// </summary>
    public class IWizardImplementationRoot : IWizard
    {
        /// <summary>
        /// Destination path.
        /// </summary>
        private string _destinationPath = string.Empty;

        /// <summary>
        /// Filled from the $specifiedsolutionname$ replacement value in RunStarted.
        /// </summary>
        private string specifiedSolutionName = string.Empty;

        /// <summary>
        /// Visual Studio version.
        /// </summary>
        private string _vsinstallpath = string.Empty;

        /// <summary>
        /// Holds the WizardExtension block cut from a vstemplate during an automated run, so the
        /// same run can put it back after the closing TemplateContent tag once the project has been
        /// added. It stays empty until the first match and keeps its last value when a later
        /// template has no such block.
        /// </summary>
        private string vstemplateValue = string.Empty;

        /// <summary>
        /// It Hold missing nuget packages.
        /// </summary>
        private List<string> _missingPackages = new List<string>();

        /// <summary>
        /// Hold custom message root.
        /// </summary>
        private string _customMessageRoot = string.Empty;

        /// <summary>
        /// Project wizard helper.
        /// </summary>
        public ProjectWizardBase _ProjectWizardBase = new ProjectWizardBase();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWizardImplementationRoot" /> class.
        /// </summary>
        public IWizardImplementationRoot()
        {
        }
        /// <summary>
        /// The automation object taken from RunStarted's automationObject argument. It stays null
        /// until RunStarted has run; RunFinished uses it for the status bar text and passes it on
        /// to AddfromTemplate.
        /// </summary>
        EnvDTE80.DTE2 dte;

        /// <summary>
        /// The dialog's core version text as chosen in RunStarted, which RunStarted turns into
        /// _projectCoreVersion by substring matching.
        /// </summary>
        public static string targetCoreVersion;
        /// <summary>
        /// Package reference markup returned by AddASPNETCorePackageEntries. Automated runs write
        /// it into the template project files in place of $NuGetEntry$ and take it out again after
        /// the project has been added.
        /// </summary>
        public static string NuGetEntry;
        /// <summary>
        /// Theme name taken from the dialog in RunStarted and copied to
        /// ProjectConfigurator.deskTheme; updateBlazorCDN uses a theme name both as the source css
        /// file name under the samples styles folder and as the local css file name.
        /// </summary>
        public static string DeskTheme;
        public static string MobTheme;
        /// <summary>
        /// Holds "true" or "false" only: Convert.ToString on a bool gives "True" or "False", and
        /// RunStarted lowers the text before copying it to ProjectConfigurator. The same holds for
        /// sStyleCombine.
        /// </summary>
        public static string sScriptCombine;
        public static string sStyleCombine;
        /// <summary>
        /// Main wizard form object.
        /// </summary>
        private MainWindow _wizardForm;
        /// <summary>
        /// The core dialog, given a new MainWindowViewModel as DataContext in RunStarted, used for
        /// core templates whose template type is not "samplecreator".
        /// </summary>
        private MainWindowCore _wizardCore;
        /// <summary>
        /// Dialog shown instead when the template's $TemplateType$ value is "samplecreator", in any
        /// letter case.
        /// </summary>
        private MainWindowblazor mainWindowblazor;

        /// <summary>
        /// Target .Net framework.
        /// </summary>
        private ProjectFrameworkVersions _targetFramework;

        /// <summary>
        /// Target language.
        /// </summary>
        private MVCProjectLanguage _projectLanguage;

        /// <summary>
        /// Target MVC Version
        /// </summary>
        private MVCProjectVersions _projectMVCVersion;

        /// <summary>
        /// Target view engine
        /// </summary>
        private MVCProjectViewEngine _projectViewEngine;

        /// <summary>
        /// Target Visual Studio Version
        /// </summary>
        private ProjectVSVersion _targetVisualStudio;

        /// <summary>
        /// Log4Net config path
        /// </summary>
        public static string log4netConfigPath;

        /// <summary>
        /// Project workspace name.
        /// </summary>
        public static string _projectName = string.Empty;

        /// <summary>
        /// Solution path to the userdata xml file to start serialize and deserialize process.
        /// </summary>
        public static string _solutionPath = string.Empty;

        /// <summary>
        /// Parsed BlazorTemplateConfiguration.xml, loaded again at the start of every
        /// AddfromTemplate call and passed to MissingNuGet and GetNuGetDetails.
        /// </summary>
        XElement xElement;

        public enum CoreType { NETCore10, NETCore11 };
        /// <summary>
        /// Represents the errorProjects inside the IWizardImplementationRoot class.
        /// </summary>
        public static string errorProjects = string.Empty;

        /// <summary>
        /// int _count - Represents the missing packages count.
        /// </summary>
        private int _count;

        /// <summary>
        /// Represents the bool variable Ismissingpackage flag.
        /// </summary>
        public static bool _isMissingPackagesProceed = true;

        /// <summary>
        /// Holds the NuGet package names and versions to add.
        /// </summary>
        public static Dictionary<string, string> nugetdetail = new Dictionary<string, string>();

        /// <summary>
        /// Set in RunStarted from targetCoreVersion. RunFinished passes its enum name, for example
        /// "NET80", to AddfromTemplate as both the core version and the target core version, and
        /// AddfromTemplate turns that name back into the enum with Enum.Parse.
        /// </summary>
        public static ASPNETCoreVersion _projectCoreVersion;

        /// <summary>
        /// Represents the bool variable isCallFromTestingAutomation flag.
        /// </summary>
        public static bool isCallFromTestingAutomation = false;

        /// <summary>
        /// Represents nugetVersion.
        /// </summary>
        public static string nugetVersion = string.Empty;

        /// <summary>
        /// Method to before opening the file.
        /// </summary>
        /// <param name="projectItem">ProjectItem parameter</param>
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Gets ProjectFinished Generating.
        /// </summary>
        /// <param name="project">Project type parameter</param>
        public void ProjectFinishedGenerating(Project project)
        {
        }

        /// <summary>
        /// Gets ProjectItem Finished Generating.
        /// </summary>
        /// <param name="projectItem">ProjectItem parameter</param>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Return the project template zip file.
        /// </summary>
        /// <param name="templateName">Project template name.</param>
        /// <param name="targetPlatform">Project target platform.</param>
        /// <param name="projectMVCVersion">Project target version.</param>
        /// <param name="projectCoreVersion">Project core target Version</param>
        /// <param name="authenticationType">authenticationType details.</param>
        /// <returns>Return project template zip file name.</returns>
        public string TargetProjectTemplate(string templateName, string targetPlatform, string projectMVCVersion, string projectCoreVersion, string authenticationType)
        {
            // toUpper holds the version infix chosen below, such as "Cr31" or "NET80", and is not
            // an upper-cased copy of anything.
            string zipFileName = string.Empty, toUpper = string.Empty,layerZipFileName = string.Empty;
            // Builds the zip name from the platform, the core version and the authentication type.
            // Any exception is logged, and the name built up to that point, possibly still empty,
            // is returned instead of the exception.
            try
            {
                // Exact, case-sensitive comparison with the enum name, so every platform name
                // other than "MVC" goes to the core branch. For MVC the template name and core
                // version are ignored, and any MVC version other than MVC4 gets the MVC5 zip.
                if (targetPlatform.Equals(TargetPlatform.MVC.ToString()))
                {
                    if (projectMVCVersion == MVCProjectVersions.MVC4.ToString())
                    {
                        zipFileName = "EJ2Mvc445CsRzr.zip";
                    }
                    else
                    {
                        zipFileName = "EJ2Mvc545CsRzr.zip";
                    }
                }
                else
                {
                    // Maps the core version enum name to the zip infix. Any value not listed,
                    // including an unknown one, falls through to "NET80". Example: "NETCore31"
                    // with template "Server" gives "ServerCr31.zip".
                    toUpper = projectCoreVersion.Equals(ASPNETCoreVersion.NETCore10.ToString()) ? "Cr10"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NETCore11.ToString()) ? "Cr11"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NETCore20.ToString()) ? "Cr20"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NETCore21.ToString()) ? "Cr21"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NETCore22.ToString()) ? "Cr22"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NETCore30.ToString()) ? "Cr30"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NETCore31.ToString()) ? "Cr31"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NET50.ToString()) ? "NET50"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NET60.ToString()) ? "NET60"
                        : projectCoreVersion.Equals(ASPNETCoreVersion.NET70.ToString()) ? "NET70"
                        : "NET80";

                    // Only a template named "web", in any letter case, drops the template name
                    // from the zip. Examples: "Web" with NET60 gives "NET60.zip", and "Client"
                    // with NET60 gives "ClientNET60.zip".
                    zipFileName = (templateName.ToLower() == "web") ? toUpper + ".zip" : templateName + toUpper + ".zip";
                }
               
                // The authentication tag goes just before the extension. Example:
                // "ServerNET80.zip" with "Individual Accounts" becomes "ServerNET80Ind.zip", and
                // with "Microsoft Identity Platform" it becomes "ServerNET80MS.zip". Any other
                // value except "None", null included, adds "Win". MVC names get the tag too.
                if (authenticationType != "None")
                {
                    string name=string.Empty;
                    if (authenticationType == "Individual Accounts")
                    {
                        name = "Ind";
                    }
                    else if(authenticationType== "Microsoft Identity Platform")
                    {
                        name = "MS";
                    }
                    else
                    {
                        name = "Win";
                    }
                    // Replace removes every ".zip" in the name, not only the last one, before the
                    // tag and a single extension are appended.
                    zipFileName = zipFileName.Replace(".zip", "")+ name + ".zip";
                }
                return zipFileName;
            }
            catch (Exception exception)
            {
                // Gets log4Net error message file path.
                SyncfusionLogger.Logger(_solutionPath, exception, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
                return zipFileName;
            }
        }

        /// <summary>
        /// Runs whenever project is finished success fully added from template.
        /// </summary>
        public void RunFinished()
        {
            // Runs after Visual Studio has processed the template. The selection that RunStarted
            // left in _customMessageRoot decides whether to back out, cancel or build. A build
            // goes through AddfromTemplate, then the optional database migration and license
            // message, and ends by clearing the shared selection and platform.
            try
            {
                // Converts the platform by enum name, so TargetPlatform and PlatFormName must
                // share member names. A name with no PlatFormName counterpart throws, ends in the
                // general catch and is only logged, so Visual Studio sees no failure.
                PlatFormName targetPlatformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), ProjectConfigurator.targetPlatform.ToString());
                // Resets the shared proceed flag so the next run's RunStarted shows its dialog
                // again; RunStarted records "Exit" whenever this flag is false.
                ProjectConfigurator._isProceed = true;
                if (_customMessageRoot.Equals("CloseApp") || string.IsNullOrEmpty(_customMessageRoot))
                {
                    // WizardBackoutException and WizardCancelledException, thrown here or further
                    // down, leave RunFinished through the rethrows below.
                    throw new WizardBackoutException();
                }
                else if (_customMessageRoot.Equals("Exit"))
                {
                    throw new WizardCancelledException();
                }
                // Passes false for automation; empty strings for the source path, studio version,
                // assets, theme, screenshot name and localization; and a null service provider.
                // This makes AddfromTemplate take its interactive paths. With localization empty
                // there, only ProjectConfigurator.isLocalization can add the DropDowns package.
                AddfromTemplate(ProjectConfigurator.targetPlatform.ToString(), false, ProjectConfigurator.selectedProjectType.ToString(), _projectMVCVersion.ToString(), _projectCoreVersion.ToString(), _projectName, _destinationPath, dte, MainWindowViewModel.selectedControls, IWizardImplementation.wizardproject, string.Empty, string.Empty, string.Empty, string.Empty, null, _projectCoreVersion.ToString(), ProjectConfigurator.subPlatform, TargetProjectConfigurations.IsHosted, string.Empty, string.Empty, TargetProjectConfigurations.SelectedAuthentication);
                // Views the project stored in IWizardImplementation.wizardproject through the
                // VSLangProj interface, from which the migration step reads the project file path.
                VSProject vSProject = IWizardImplementation.wizardproject.Object as VSProject;
                // Migration runs only for Individual Accounts and only for the listed project type
                // names. These are compared exactly and case-sensitively, so for example the PWA
                // type without hosting is not in the list and skips it.
                if (TargetProjectConfigurations.SelectedAuthentication== "Individual Accounts")
                {
                    if(ProjectConfigurator.selectedProjectType == "Syncfusion Blazor (ASP.NET Core hosted)" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor PWAHosted" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Server App" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Web App" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Web App(page)" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Web App Server" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Web App Server(page)" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Web App WA" || ProjectConfigurator.selectedProjectType == "Syncfusion Blazor Web App WA(page)")
                    {
                        // Passes the folder holding the project file, not the file path itself.
                        ApplyMigrationAuthentication(Directory.GetParent(vSProject.Project.FullName.ToString()).ToString());
                    }
                }
               // The license message is considered only for project types whose lowercase name
               // contains none of "blazor", "angular" or "react". IsLicenseBuild is evaluated
               // last, so its file search under the build install folder runs only for those
               // types.
               if ((! ProjectConfigurator.selectedProjectType.ToLower().Contains("blazor")) && (! ProjectConfigurator.selectedProjectType.ToLower().Contains("angular")) && (! ProjectConfigurator.selectedProjectType.ToLower().Contains("react")) && IsLicenseBuild(targetPlatformName))
                {
                    // The message box is only constructed here, and the reference is not kept.
                    LicenseMessageBox LicenseWindow = new LicenseMessageBox(MissingMessageType.LicenseMessage);
                }
                // Removes the destination folder only when it exists and holds no files directly.
                // Directory.Delete without the recursive flag throws IOException if subfolders
                // remain; that exception lands in the general catch, which skips the resets and
                // the status text below.
                if (Directory.Exists(_destinationPath) && Directory.GetFiles(_destinationPath).Count() == 0)
                {
                    Directory.Delete(_destinationPath);
                }
                // Clears the shared selection and platform so the next run starts without this
                // run's values; the cancel catch below does the same.
                TargetProjectConfigurations.SelectedProductList = string.Empty;
                ProjectConfigurator.targetPlatform = TargetPlatform.None;
                if (isCallFromTestingAutomation)
                {
                    // Automated runs also report success on the console, in addition to the status
                    // bar text set below.
                    Console.WriteLine("Syncfusion: " + _projectName + ", Syncfusion project has been created successfully." + Environment.NewLine);
                }
                // A close message of "Close" ends in a cancel, which the catch below passes on,
                // instead of the success text on the status bar.
                if (TargetProjectConfigurations.CloseWindowMessage != "Close")
                {
                    dte.StatusBar.Text = "Syncfusion Blazor: " + _projectName + ", Syncfusion project has been created successfully.";
                }
                else
                {
                    throw new WizardCancelledException();
                }
            }
            catch (WizardBackoutException)
            {
                // A backout is passed on unchanged, without the resets that the cancel path
                // carries out.
                throw;
            }
            catch (WizardCancelledException)
            {
                // Clears the shared selection before Visual Studio sees the cancellation, whether
                // it came from the stored "Exit" or from a "Close" message.
                TargetProjectConfigurations.SelectedProductList = string.Empty;
                ProjectConfigurator.targetPlatform = TargetPlatform.None;
                throw;
            }
            catch (Exception exception)
            {
                // Gets log4Net error message file path.
                SyncfusionLogger.Logger(_solutionPath, exception, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
            }
        }

        /// <summary>
        /// Applies the database migrations of a generated project by running the EF tool install or
        /// update and then "dotnet ef database update" in its folder. Both calls block until their
        /// command exits, and neither throws on a non-zero exit code.
        /// </summary>
        public void ApplyMigrationAuthentication(string projectDirectory)
        {
            // When the last folder name is exactly "Shared", the commands run in the Server folder
            // instead. Example: "C:\src\App\Shared" becomes "C:\src\App\Server". Replace changes
            // every "\Shared" in the path, so an earlier folder of that name is changed in the
            // result as well.
            if ((projectDirectory.Split('\\'))[projectDirectory.Split('\\').Length - 1] == "Shared")
            {
                projectDirectory = projectDirectory.Replace("\\Shared", "\\Server");
            }
            // The tool install or update has to run before the database update so that
            // "dotnet ef" exists. A command that ends with a non-zero exit code is logged, and the
            // database update still runs after a failed tool step.
            DotnetCommandProcess(projectDirectory, "dotnet tool update --global dotnet-ef --version 8.*");
            DotnetCommandProcess(projectDirectory, "dotnet ef database update");
        }


        /// <summary>
        /// Runs one command line through cmd.exe /C in the given folder with no window, blocks
        /// until it exits, and logs a non-zero exit code instead of throwing. Output and errors are
        /// not redirected or captured. If the process cannot be started, Process.Start throws to
        /// the caller.
        /// </summary>
        public void DotnetCommandProcess(string projectLocation, string arguments)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // Path.Combine with a single element returns "cmd.exe" unchanged, and Windows finds it
            // through its normal executable search.
            p.StartInfo = new ProcessStartInfo(Path.Combine(new string[1] { "cmd.exe" }));
            p.StartInfo.Arguments = " /C " + arguments;
            p.StartInfo.RedirectStandardError = false;
            p.StartInfo.RedirectStandardOutput = false;
            // CreateNoWindow takes effect only when UseShellExecute is false.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.WorkingDirectory = projectLocation;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            // WaitForExit has no timeout, so a command that never ends keeps the wizard thread
            // waiting.
            p.WaitForExit();
            if (p.ExitCode != 0)
            {
                SyncfusionLogger.Logger(_solutionPath, new Exception("Command \"" + arguments + "\" exited with code " + p.ExitCode), LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
            }
        }

        /// <summary> 
        /// To check whether license key integrated while installing Syncfusion Build.
        /// </summary>
        /// <returns>Return the license version status.</returns>
        /// <param name="platForm">Platform type parameter.</param>
        public bool IsLicenseBuild(PlatFormName platForm)
        {
            // Searches every folder below the build's NuGetPackages folder for the licensing
            // assembly. Directory.GetFiles throws if that folder does not exist; IsLicenseBuild
            // does not catch this, so the exception reaches RunFinished's handler, which logs it.
            string[] dllFiles = Directory.GetFiles(_ProjectWizardBase.GetBuildInstalledLocation(platForm) + "\\NuGetPackages\\", "Syncfusion.Licensing.dll", SearchOption.AllDirectories);
            foreach (string file in dllFiles)
            {
                // The first copy whose file description contains "LR" makes the build count as
                // licensed. No match, or no copy at all, returns false.
                if (File.Exists(file) && FileVersionInfo.GetVersionInfo(file).FileDescription.Contains("LR"))
                {
                    return true;
                }
            }
            return false;
        }
       
        /// <summary>
        /// Adds template from proper template.
        /// </summary>
        /// <param name="selectedProjectType">Project type parameter.</param>
        /// <param name="_projectMVCVersion">MVC version parameter.</param>
        /// <param name="_projectName">Project name parameter.</param>
        /// <param name="_destinationPath">Destination path parameter.</param>
        /// <param name="dte">DTE type parameter.</param>
        /// <param name="selectedControls">SelectedControls parameter.</param>
        /// <param name="wizardproject">WizardProject Type parameter.</param>
        /// <param name="sourcePath">SourcePath parameter.</param>
        /// <param name="studioVersion">StudioVersion parameter.</param>
        /// <param name="_assetsFrom">AssetFrom parameter.</param>
        /// <param name="DeskTheme">DeskTheme parameter.</param>
        /// <param name="_nugetServices">NuGetService parameter.</param>
        /// <param name="targetCoreVersion">Core version parameter.</param>
        /// <param name="iscallFromTestingAutomation">iscalledFromTestingAutomation parameter.</param>
        /// <param name="subPlatform">SubPlatform parameter.</param>
        /// <param name="authenticationType">authenticationType parameter.</param>
        [STAThread()]
        public void AddfromTemplate(string targetPlatform, bool iscallFromTestingAutomation, string selectedProjectType,
            string _projectMVCVersion, string _projectCoreVersion, string _projectName, string _destinationPath, DTE2 dte,
            List<string> selectedControls, EnvDTE.Project wizardproject, string sourcePath, string studioVersion,
            string _assetsFrom, string DeskTheme, ServiceProvider _nugetServices, string targetCoreVersion,
            string subPlatform, bool IsHosted, string screenShotName,string localization,string authenticationType)
        {
            // Parameters such as _projectName, _destinationPath, dte, DeskTheme,
            // _projectCoreVersion and targetCoreVersion share names with fields and hide them, so
            // the body works on the arguments. _projectLanguage, _missingPackages and _count are
            // not parameters and refer to the fields; the language field is set by RunStarted.
            try
            {
                // Stores the sub-platform in the shared configurator first, because the
                // configuration file choice and AddASPNETCorePackageEntries below read it from
                // there.
                ProjectConfigurator.subPlatform = subPlatform;
                PlatFormName targetPlatformName = (PlatFormName)Enum.Parse(typeof(PlatFormName), targetPlatform);
                string projTemplatesPath = string.Empty;
                string strReplace = string.Empty;
                IWizardImplementation _wizardImpl = new IWizardImplementation();
                // The log4net config is expected next to the executing assembly. CodeBase is a
                // file URI, so it is turned back into a local path.
                log4netConfigPath = Path.Combine(new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config");
                string absoluteAppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles\\";
                // Loaded for both platform branches. A missing or malformed file throws before any
                // project work and is logged by the outer catch.
                xElement = XElement.Load(absoluteAppPath + "BlazorTemplateConfiguration.xml");
                // Exact comparison with the enum name. Core projects may add several projects
                // listed in a configuration file; MVC and every other platform add a single
                // template.
                if (targetPlatform.Equals(TargetPlatform.ASPNETCORE.ToString()))
                {
                    if (!iscallFromTestingAutomation)
                    {
                        // Finds the packages the selection needs that are not present locally. If
                        // there are any and a build install folder is found, the packages are
                        // copied from it and the list is computed again. If some are still missing
                        // but an internet connection exists, the list is cleared, so the prompt
                        // below appears only when packages are missing and the machine is offline.
                        _missingPackages = _ProjectWizardBase.MissingNuGet(MainWindowViewModel.selectedControls, xElement, ProjectConfigurator.coreVersion, string.Empty,ProjectConfigurator.selectedProjectType);
                        if (_missingPackages.Count != 0)
                        {
                            string buildInstalledLocation = _ProjectWizardBase.GetBuildInstalledLocation(targetPlatformName);
                            // A null install location skips the copy and leaves the first list for
                            // the internet check below.
                            if (buildInstalledLocation != null)
                            {
                                _ProjectWizardBase.CopySyncfusionNuGetPackages(_projectName, dte, buildInstalledLocation, false);
                                _missingPackages.Clear();
                                _missingPackages = _ProjectWizardBase.MissingNuGet(MainWindowViewModel.selectedControls, xElement, ProjectConfigurator.coreVersion, string.Empty, ProjectConfigurator.selectedProjectType);
                            }

                            if ((_missingPackages.Count != 0) && (ProjectWizardBase.CheckForInternetConnection()))
                            {
                                _missingPackages.Clear();
                            }
                        }
                        _count = _missingPackages.Count;
                        _isMissingPackagesProceed = true;

                        if (_count != 0)
                        {
                            int _messageBoxType = 1;
                            // The window receives the remaining package names, and its IsProceed
                            // result is read right after construction.
                            MissingPackages missingpackagesChild = new MissingPackages(_missingPackages, _messageBoxType);
                            // This flag is static and is reset for every interactive run. A
                            // declined prompt affects only the current run, and automated runs
                            // reuse the last value.
                            _isMissingPackagesProceed = missingpackagesChild.IsProceed;
                        }
                    }
                    if (_isMissingPackagesProceed)
                    {
                        // Marks the run as creating, so RunFinished shows the success text unless
                        // something sets the message to "Close" afterwards.
                        TargetProjectConfigurations.CloseWindowMessage = "Create";
                        // Inside this branch the platform is always ASPNETCORE, so the ASP.NET
                        // Core XmlFiles folder is chosen.
                        string projectPath = targetPlatform == TargetPlatform.ASPNETCORE.ToString() ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles";
                        string xmlFilePath = string.Empty;


                        // Blazor sub-platforms, compared without regard to case, read
                        // ProjectConfigurations_Blazor.xml and others read
                        // ProjectConfigurations.xml. Each falls back to the copy directly under
                        // Resources when the XmlFiles copy is absent.
                        if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                        {
                            xmlFilePath = File.Exists(projectPath + "\\ProjectConfigurations_Blazor.xml") ? projectPath + "\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations_Blazor.xml";
                        }
                        else
                        {
                            xmlFilePath = File.Exists(projectPath + "\\ProjectConfigurations.xml") ? projectPath + "\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations.xml";

                        }
                        // Expects ProjectConfigurations as the root element. The feed URL is the
                        // value of its first NuGetFeedLink child, and a missing child throws,
                        // which the outer catch logs. Project types are looked up under its
                        // ProjectTypes children.
                        List<XElement> projectCategory = XDocument.Load(xmlFilePath).Elements("ProjectConfigurations").ToList();
                        string latestNuGetUrl = projectCategory.Elements("NuGetFeedLink").FirstOrDefault().Value;
                        List<XElement> xProjectCategory = projectCategory.Elements("ProjectTypes").ToList();
                        // Blocks the calling thread for 15 seconds before the solution is touched.
                        System.Threading.Thread.Sleep(15000);
                        Solution2 sol = dte.Solution as Solution2;
                        // Automated runs create the solution themselves: in the destination folder
                        // for hosted projects, otherwise in its parent folder. Interactive runs
                        // work on the solution Visual Studio already has open.
                        if (iscallFromTestingAutomation)
                        {
                            if (IsHosted)
                            {
                                sol.Create(_destinationPath, _projectName);
                            }
                            else
                            {
                                sol.Create(Directory.GetParent(_destinationPath).ToString(), _projectName);
                            }
                        }
                            // Each ProjectType whose Name attribute equals the selected type,
                            // ignoring case, is processed. Its TemplateName attribute lists
                            // template names separated by commas, and each name becomes one
                            // project; for example "Server,Client,Shared" leads to three
                            // AddFromTemplate calls.
                            foreach (XElement value in xProjectCategory.Descendants(XName.Get("ProjectType")))
                        {
                            if (selectedProjectType.ToLower().Equals(value.Attribute("Name").Value.ToLower()))
                            {
                                string[] templateFileName = value.Attribute("TemplateName").Value.Split(',');

                                // The version is looked up only when online. Offline, nugetVersion
                                // keeps the static value from an earlier call, which is empty in a
                                // fresh process.
                                if (ProjectWizardBase.CheckForInternetConnection())
                                {
                                    // Opens the feed named in the configuration file through the
                                    // NuGet package repository API.
                                    IPackageRepository repositoryEssential = PackageRepositoryFactory.Default.CreateRepository(latestNuGetUrl);
                                    // Blazor projects targeting NETCore30 use a fixed version.
                                    // Other Blazor projects take the latest
                                    // Syncfusion.Blazor.WordProcessor version for every package,
                                    // and non-Blazor projects take the latest
                                    // Syncfusion.EJ2.AspNet.Core version.
                                    if (selectedProjectType.ToLower().Contains("blazor") && targetCoreVersion=="NETCore30")
                                    {
                                        nugetVersion = "17.3.0.18-beta";
                                    }
                                    else
                                    {
                                        // Takes the highest version returned for the package id.
                                        // An id with no versions leads to an exception, which the
                                        // outer catch logs.
                                        nugetVersion = selectedProjectType.ToLower().Contains("blazor")?repositoryEssential.FindPackagesById("Syncfusion.Blazor.WordProcessor").Max(p => p.Version).ToString(): repositoryEssential.FindPackagesById("Syncfusion.EJ2.AspNet.Core").Max(p => p.Version).ToString();
                                       
                                    }
                                }
                                if (iscallFromTestingAutomation)
                                {
                                    nugetVersion = nugetVersion.Equals(studioVersion) ? nugetVersion : studioVersion;
                                    if (_ProjectWizardBase.isBetaBuild(nugetVersion))
                                    {
                                        nugetVersion += "-beta";
                                    }
                                }
                                foreach (string templateFile in templateFileName)
                                {
                                    string fileData = string.Empty;
                                    string targetFrameworkVersion = string.Empty;
                                    // Only a name at this point. Interactive runs resolve it to an
                                    // installed template path; automated runs use it as a folder
                                    // name under the source path.
                                    string templateZipFilename = TargetProjectTemplate(templateFile, targetPlatform,_projectMVCVersion, _projectCoreVersion,authenticationType);
                                    // To add the vstemplate from Custom template.
                                    //---------------------------------------------
                                    if (!iscallFromTestingAutomation)
                                    {
                                        // GetProjectTemplate resolves the zip name to the
                                        // installed template path within the Web category of the
                                        // project language.
                                        string templateFilter = "Web\\" + _projectLanguage.ToString(); // "Web\\CSharp";
                                        projTemplatesPath = sol.GetProjectTemplate(templateZipFilename, templateFilter);
                                    }
                                    string projectNameWithExtension,suffix;
                                    // Picks the project name from parts of the zip name, checked
                                    // in this order: "Shar" gives Name.Shared, "App" gives
                                    // Name.App, "Ser" gives Name.Server except for the server app
                                    // and all web app types, "Cli" gives Name.Client, and anything
                                    // else gives the bare name. Example: "ClientNET80.zip" gives
                                    // "MyApp.Client", while "ServerNET80.zip" for the server app
                                    // type gives "MyApp".
                                    projectNameWithExtension = templateZipFilename.Contains("Shar") ? _projectName + ".Shared" : templateZipFilename.Contains("App") ? _projectName + ".App" : templateZipFilename.Contains("Ser")  && selectedProjectType.ToLower()!= "syncfusion blazor server app" && !selectedProjectType.ToLower().Contains("syncfusion blazor web app")? _projectName + ".Server" : templateZipFilename.Contains("Cli") ? _projectName + ".Client" : _projectName;
                                    suffix = string.Empty;
                                    // Hosted runs take the text from the last dot on, such as
                                    // ".Server"; non-hosted runs keep the suffix empty.
                                    if (IsHosted)
                                    {
                                        suffix = projectNameWithExtension.Substring(projectNameWithExtension.LastIndexOf('.'));
                                    }
                                    // Chooses the project folder. Shared, Server and Client
                                    // projects go into a subfolder named after the suffix:
                                    // destination "C:\src\MyApp" with "MyApp.Server" gives
                                    // "C:\src\MyApp\Server". Core versions whose name contains
                                    // "80" go into destination\Name unless the type contains
                                    // "Syncfusion Blazor Web App Server"; everything else goes
                                    // into the destination's parent folder plus the name.
                                    if (suffix.Contains("Shared") || suffix.Contains("Server") || suffix.Contains("Client"))
                                    {
                                        targetFrameworkVersion = Path.Combine(_destinationPath.ToString(), projectNameWithExtension.Replace(_projectName+ ".", string.Empty));
                                    }
                                    else if(_projectCoreVersion.Contains("80") && !selectedProjectType.Contains("Syncfusion Blazor Web App Server"))
                                    {
                                        targetFrameworkVersion = Path.Combine(_destinationPath.ToString(), projectNameWithExtension);
                                    }
                                    else
                                    {
                                        targetFrameworkVersion = Path.Combine(Directory.GetParent(_destinationPath).ToString(), projectNameWithExtension);
                                    }
                                    
                                    // Shared projects get no package entries. Every other project
                                    // gets the package set for its template zip, and the DropDowns
                                    // package at nugetVersion is added when localization is on and
                                    // the set lacks it.
                                    if (!templateZipFilename.Contains("Shar"))
                                    {
                                        nugetdetail = _ProjectWizardBase.GetNuGetDetails(xElement, selectedControls, _missingPackages, (ASPNETCoreVersion)Enum.Parse(typeof(ASPNETCoreVersion), _projectCoreVersion), nugetVersion, selectedProjectType, templateZipFilename);
                                        if (ProjectConfigurator.isLocalization || !string.IsNullOrEmpty(localization))
                                        {
                                            if (!nugetdetail.ContainsKey("Syncfusion.Blazor.DropDowns"))
                                            {
                                                nugetdetail.Add("Syncfusion.Blazor.DropDowns", nugetVersion);
                                            }
                                        }
                                        // Builds the package reference text and keeps it in the
                                        // static NuGetEntry, which automated runs write into the
                                        // template project files.
                                        NuGetEntry = _ProjectWizardBase.AddASPNETCorePackageEntries(wizardproject, dte, nugetdetail, _projectName, ProjectConfigurator.subPlatform, _projectCoreVersion);
                                    }
                                    
                                    if (iscallFromTestingAutomation)
                                    {
                                        string result = string.Empty;
                                        // Automated runs use the first .vstemplate found below
                                        // sourcePath\ProjectTemplates\CSharp\<zip name without
                                        // .zip>. If none exists, indexing the empty list throws
                                        // and the outer catch logs it.
                                        projTemplatesPath = Directory.GetFiles(Path.Combine(sourcePath, "ProjectTemplates", "CSharp", templateZipFilename.Replace(".zip", "")), "*.vstemplate", SearchOption.AllDirectories).ToList()[0].ToString();
                                        //To remove the Wizard Extension tag in the vstemplate file
                                        using (StreamReader r = new StreamReader(projTemplatesPath))
                                        {
                                            result = r.ReadToEnd();
                                            r.Close();
                                            // Singleline lets the pattern span lines, and the
                                            // greedy .* reaches from the first opening tag to the
                                            // last closing one. Without the block, adding the
                                            // template loads no wizard extension. The removed text
                                            // is kept in vstemplateValue and written back after
                                            // the project has been added.
                                            Match match = Regex.Match(result, "<WizardExtension>(.*)</WizardExtension>", RegexOptions.Singleline);
                                            if (match.Success)
                                            {
                                                result = result.Replace(match.Value, "");
                                                vstemplateValue = match.Value;
                                                File.Create(projTemplatesPath).Close();
                                                File.WriteAllText(projTemplatesPath, result);
                                            }
                                        }
                                        // Takes the last folder name of the project path; for
                                        // paths containing Shared, Server, Client or App, the text
                                        // at that position is read after ReplaceLastOccurrence has
                                        // removed the matching dotted suffix.
                                        int separatorPosition = targetFrameworkVersion.LastIndexOf('\\');
                                        suffix = targetFrameworkVersion.Substring(separatorPosition + 1);
                                        suffix = targetFrameworkVersion.Contains("Shared") ? IWizardImplementation.ReplaceLastOccurrence(targetFrameworkVersion, ".Shared", string.Empty).Substring(separatorPosition + 1) :
                                            targetFrameworkVersion.Contains("Server") ? IWizardImplementation.ReplaceLastOccurrence(targetFrameworkVersion, ".Server", string.Empty).Substring(separatorPosition + 1) :
                                            targetFrameworkVersion.Contains("Client") ? IWizardImplementation.ReplaceLastOccurrence(targetFrameworkVersion, ".Client", string.Empty).Substring(separatorPosition + 1) : targetFrameworkVersion.Contains("App") ? IWizardImplementation.ReplaceLastOccurrence(targetFrameworkVersion, ".App", string.Empty).Substring(separatorPosition + 1) : suffix;
                                        /* Replacing the Nuget values in csproj */
                                        foreach (string filename in Directory.GetFiles(Directory.GetParent(projTemplatesPath).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".csproj")))
                                        {
                                            if (filename.Contains(".csproj"))
                                            {
                                                using (StreamReader r = new StreamReader(filename))
                                                {
                                                    strReplace = r.ReadToEnd();
                                                    r.Close();
                                                    // MSBuild items that tie SfResources.resx to its
                                                    // generated designer class. They replace
                                                    // $LocalizationChanges$ only when the localization
                                                    // argument is non-empty, unlike the DropDowns
                                                    // package, which ProjectConfigurator.isLocalization
                                                    // can also trigger.
                                                    string localizationContent = @"<ItemGroup>
                                                            <Compile Update=""Resources\SfResources.Designer.cs"">
                                                              <DesignTime>True</DesignTime >
                                                              <AutoGen>True</AutoGen >
                                                              <DependentUpon>SfResources.resx</DependentUpon>
                                                            </Compile>
                                                          </ItemGroup>

                                                          <ItemGroup>
                                                            <EmbeddedResource Update =""Resources\SfResources.resx"">
                                                               <Generator>PublicResXFileCodeGenerator</Generator>
                                                               <LastGenOutput>SfResources.Designer.cs</LastGenOutput>
                                                            </EmbeddedResource>
                                                          </ItemGroup>";
                                                    // Every .csproj below the template folder gets the
                                                    // package entries in place of $NuGetEntry$. The
                                                    // template file is overwritten on disk, and the
                                                    // steps after AddFromTemplate put the placeholder
                                                    // back.
                                                    strReplace = strReplace.Replace("$NuGetEntry$", NuGetEntry);
                                                    if (!string.IsNullOrEmpty(localization))
                                                    {
                                                        strReplace = strReplace.Replace("$LocalizationChanges$", localizationContent);
                                                    }
                                                    else
                                                    {
                                                        strReplace = strReplace.Replace("$LocalizationChanges$", string.Empty);
                                                    }
                                                    File.Create(filename).Close();
                                                    File.WriteAllText(filename, strReplace);
                                                }
                                            }
                                        }
                                    }

                                    try
                                    {
                                        // Waits five seconds, then adds the project into the
                                        // folder chosen above. Passing false for Exclusive keeps
                                        // the open solution instead of closing it first.
                                        System.Threading.Thread.Sleep(5000);

                                        sol.AddFromTemplate(projTemplatesPath, targetFrameworkVersion, projectNameWithExtension, false);
                                    }
                                    catch (Exception e)
                                    {
                                        // Only the busy message, compared as exact English text,
                                        // leads to one retry after ten seconds. Any other
                                        // exception is logged, and the loop goes on to the next
                                        // template.
                                        if (e.Message.Equals("The message filter indicated that the application is busy"))
                                        {
                                            System.Threading.Thread.Sleep(10000);
                                            sol.AddFromTemplate(projTemplatesPath, targetFrameworkVersion, projectNameWithExtension, false);
                                        }
                                        else
                                        {
                                            SyncfusionLogger.Logger(_solutionPath, e, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
                                        }
                                    }

                                    // Automated runs now restore the template files, fetch the
                                    // added project, add the extra entries and replace
                                    // $RootProject$ in the generated files.
                                    if (iscallFromTestingAutomation)
                                    {
                                        try
                                        {
                                            System.Threading.Thread.Sleep(10000);
                                            /* Replacing the Nuget values in csproj */
                                            foreach (string filename in Directory.GetFiles(Directory.GetParent(projTemplatesPath).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".csproj")))
                                            {
                                                if (filename.Contains(".csproj"))
                                                {
                                                    using (StreamReader r = new StreamReader(filename))
                                                    {
                                                        strReplace = r.ReadToEnd();
                                                        r.Close();
                                                        // If the placeholder was not written back, the
                                                        // inserted package text is removed and a new
                                                        // ItemGroup holding $NuGetEntry$ is put before
                                                        // </Project>. Empty ItemGroups left behind, in
                                                        // either line-ending form, are then deleted.
                                                        if (!strReplace.Contains("$NuGetEntry$"))
                                                        {
                                                            strReplace = strReplace.Replace(NuGetEntry, "").Replace("</Project>", "<ItemGroup>\n$NuGetEntry$\n</ItemGroup>\n</Project>").Replace("<ItemGroup>\r\n  \r\n</ItemGroup>", "").Replace("<ItemGroup>\n\n</ItemGroup>", "");
                                                        }
                                                        File.Create(filename).Close();
                                                        File.WriteAllText(filename, strReplace);
                                                    }
                                                }
                                            }
                                            /* Replacting the Wizard values in vstemplate */
                                            string strVSTemplate = string.Empty;
                                            // Puts the saved WizardExtension block back after
                                            // </TemplateContent> in the template's vstemplate,
                                            // which here has a fixed file name.
                                            projTemplatesPath = Path.Combine(new string[] { sourcePath, "ProjectTemplates", "CSharp", templateZipFilename.Replace(".zip", ""), "Syncfusion Blazor Template Studio.vstemplate" });
                                            using (StreamReader r = new StreamReader(projTemplatesPath))
                                            {
                                                strVSTemplate = r.ReadToEnd();
                                                r.Close();
                                                strVSTemplate = strVSTemplate.Replace("</TemplateContent>", "</TemplateContent>" + "\n" + vstemplateValue);
                                                File.Create(projTemplatesPath).Close();
                                                File.WriteAllText(projTemplatesPath, strVSTemplate);
                                            }
                                            // Takes the first entry of the active solution
                                            // projects as the project for AddSyncfusionEntries.
                                            wizardproject = (EnvDTE.Project)((Array)sol.Parent.ActiveSolutionProjects).GetValue(0);
                                        }
                                        catch (Exception e)
                                        {
                                            // The busy case retries only this project lookup, not
                                            // the file restoration. Any other exception here is
                                            // dropped without logging, and the steps below go on.
                                            if (e.Message.Equals("The message filter indicated that the application is busy"))
                                            {
                                                System.Threading.Thread.Sleep(10000);
                                                wizardproject = (EnvDTE.Project)((Array)sol.Parent.ActiveSolutionProjects).GetValue(0);
                                            }
                                        }

                                        _wizardImpl.AddSyncfusionEntries(_projectMVCVersion.ToString(), targetPlatform, targetFrameworkVersion, studioVersion, iscallFromTestingAutomation, null, wizardproject, dte, _assetsFrom, selectedProjectType, projectNameWithExtension, DeskTheme, _nugetServices);
                                        /* Replacting the Project Name values in all files */
                                        foreach (string filename in Directory.GetFiles(Directory.GetParent(targetFrameworkVersion).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".cs") || file.EndsWith(".razor") || file.EndsWith(".html") || file.EndsWith(".cshtml") || file.EndsWith(".csproj")))
                                        {
                                            using (StreamReader r = new StreamReader(filename))
                                            {
                                                strReplace = r.ReadToEnd();
                                                r.Close();
                                                if (strReplace.Contains("$RootProject$"))
                                                {
                                                    strReplace = strReplace.Replace("$RootProject$", _projectName);
                                                    File.Create(filename).Close();
                                                    File.WriteAllText(filename, strReplace);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (iscallFromTestingAutomation)
                        {
                            try
                            {
                                // Automated runs save everything and close Visual Studio after a
                                // ten-second wait, retrying once on the busy message.
                                System.Threading.Thread.Sleep(10000);
                                dte.ExecuteCommand("File.SaveAll", "");
                                dte.Quit();
                            }
                            catch (Exception e)
                            {
                                if (e.Message.Equals("The message filter indicated that the application is busy"))
                                {
                                    System.Threading.Thread.Sleep(10000);
                                    dte.ExecuteCommand("File.SaveAll", "");
                                    dte.Quit();
                                }
                            }
                        }
                    }
                    else
                    {
                        // This backout is passed on by the method's own catch below, so it
                        // reaches the rethrow in RunFinished.
                        throw new WizardBackoutException();
                    }
                }
            else
                {
                    // MVC and every other non-core platform add a single project named after the
                    // solution from one template.
                    Solution2 sol = dte.Solution as Solution2;
                    if (iscallFromTestingAutomation)
                    {
                        sol.Create(Directory.GetParent(_destinationPath).ToString(), _projectName);
                    }
                    // The template name is empty; for MVC it is ignored, and only the MVC version
                    // and the authentication type shape the zip name.
                    string templateZipFilename = TargetProjectTemplate(string.Empty, targetPlatform, _projectMVCVersion.ToString(), _projectCoreVersion.ToString(),authenticationType);
                    if (!iscallFromTestingAutomation)
                    {
                        // Unlike the core branch, the filter is only the language name, without
                        // the Web category.
                        string templateFilter = _projectLanguage.ToString();
                        projTemplatesPath = sol.GetProjectTemplate(templateZipFilename, templateFilter);
                    }
                    else
                    {
                        string vstemplateContent = string.Empty;
                        // Uses a vstemplate with a fixed file name. The removed WizardExtension
                        // block is neither kept nor restored in this branch.
                        projTemplatesPath = Path.Combine(new string[] { sourcePath, "ProjectTemplates", "CSharp", templateZipFilename.Replace(".zip", ""), "Syncfusion EJ2 MVC Application.vstemplate" });
                        //To remove the Wizard Extension tag in the vstemplate file
                        using (StreamReader r = new StreamReader(projTemplatesPath))
                        {
                            vstemplateContent = r.ReadToEnd();
                            r.Close();
                            Match match = Regex.Match(vstemplateContent, "<WizardExtension>(.*)</WizardExtension>", RegexOptions.Singleline);
                            if (match.Success)
                            {
                                vstemplateContent = vstemplateContent.Replace(match.Value, "");
                                File.Create(projTemplatesPath).Close();
                                File.WriteAllText(projTemplatesPath, vstemplateContent);
                            }
                        }
                    }

                    try
                    {
                        // After adding the project, every .cshtml file under the destination's
                        // parent has lowercase "viewbag" replaced with "ViewBag". Replace is
                        // case-sensitive, so other spellings stay as they are. Any exception other
                        // than the busy message is dropped without logging.
                        System.Threading.Thread.Sleep(10000);
                        sol.AddFromTemplate(projTemplatesPath, _destinationPath, _projectName, false);
                        var cshtmlFiles = Directory.GetFiles(Directory.GetParent(_destinationPath).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".cshtml"));
                        string cshtmlContent = string.Empty;
                        foreach (string filename in cshtmlFiles)
                        {
                            if (filename.Contains(".cshtml"))
                            {
                                using (StreamReader r = new StreamReader(filename))
                                {
                                    cshtmlContent = r.ReadToEnd();
                                    r.Close();
                                    cshtmlContent = cshtmlContent.Replace("viewbag", "ViewBag");
                                    File.Create(filename).Close();
                                    File.WriteAllText(filename, cshtmlContent);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The retry repeats the add and the .cshtml rewrite once after ten
                        // seconds.
                        if (e.Message.Equals("The message filter indicated that the application is busy"))
                        {
                            System.Threading.Thread.Sleep(10000);
                            sol.AddFromTemplate(projTemplatesPath, _destinationPath, _projectName, false);
                            var cshtmlFiles = Directory.GetFiles(Directory.GetParent(_destinationPath).ToString(), "*.*", SearchOption.AllDirectories).Where(file => file.EndsWith(".cshtml"));
                            string cshtmlContent = string.Empty;
                            foreach (string filename in cshtmlFiles)
                            {
                                if (filename.Contains(".cshtml"))
                                {
                                    using (StreamReader r = new StreamReader(filename))
                                    {
                                        cshtmlContent = r.ReadToEnd();
                                        r.Close();
                                        cshtmlContent = cshtmlContent.Replace("viewbag", "ViewBag");
                                        File.Create(filename).Close();
                                        File.WriteAllText(filename, cshtmlContent);
                                    }
                                }
                            }
                        }
                    }


                    // The automated MVC run saves, adds the extra entries, saves the project,
                    // writes assembly binding redirects into Web.Config and then closes Visual
                    // Studio.
                    if (iscallFromTestingAutomation)
                    {
                        wizardproject = (EnvDTE.Project)((Array)sol.Parent.ActiveSolutionProjects).GetValue(0);
                        dte.ExecuteCommand("File.SaveAll", "");
                        _wizardImpl.AddSyncfusionEntries(_projectMVCVersion.ToString(), targetPlatform, _destinationPath, studioVersion, iscallFromTestingAutomation, null, wizardproject, dte, _assetsFrom, selectedProjectType, _projectName, DeskTheme, _nugetServices);
                        wizardproject.Save("");
                        /* To ignore the below warnings 
                      Provided assembly reference is duplicate: For more information see :
                      Provided assembly reference is invalid: For more information see :
                      Provided Assembly name is not in correct format:. For more information see : */
                        XNamespace xNamespace = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");
                        // Reads the children of the project file's first ItemGroup in the MSBuild
                        // 2003 namespace, which is where the references are expected.
                        var references = XElement.Load(Path.Combine(_destinationPath, _projectName + ".csproj")).Element(xNamespace + "ItemGroup").Elements();
                        string content = string.Empty;
                        string assemblyVersion = string.Empty;
                        foreach (XElement node in references)
                        {
                            if (node.Attribute(XName.Get("Include")).Value.Split(',').Count() >= 4)
                            {
                                string publicKeyToken = node.Attribute(XName.Get("Include")).Value.Split(',')[3].Split('=')[1];
                                string dllName = node.Attribute(XName.Get("Include")).Value.Split(',')[0];
                                string version = node.Attribute(XName.Get("Include")).Value.Split(',')[1].Split('=')[1];
                                if (dllName.ToLower().Equals("dotnetopenauth.core") || dllName.ToLower().Equals("webgrease") || dllName.ToLower().Equals("newtonsoft.json") || dllName.ToLower().Equals("syncfusion.licensing") || dllName.ToLower().Equals("microsoft.owin.security") || dllName.ToLower().Equals("microsoft.owin.security.oauth") || dllName.ToLower().Equals("microsoft.owin.security.cookies") || dllName.ToLower().Equals("microsoft.owin") || dllName.ToLower().Equals("system.web.optimization"))
                                {
                                    assemblyVersion = assemblyVersion + Environment.NewLine + "      <dependentAssembly>" + Environment.NewLine + "        <assemblyIdentity name=\"" + dllName + "\" publicKeyToken=\"" + publicKeyToken + "\"/>" + Environment.NewLine + "        <bindingRedirect oldVersion=\"0.0.0.0-" + version + "\" newVersion=\"" + version + "\"/>" + Environment.NewLine + "      </dependentAssembly>";
                                }
                            }

                        }
                        using (StreamReader r = new StreamReader(Path.Combine(_destinationPath, "Web.Config")))
                        {
                            content = r.ReadToEnd();
                            r.Close();
                            // The redirects go before every </assemblyBinding> in Web.Config. One
                            // handler markup string is removed only when its spacing matches
                            // character for character.
                            content = content.Replace("</assemblyBinding>", assemblyVersion + Environment.NewLine + "    </assemblyBinding>").Replace("<remove name=\"OPTIONSVerbHandler\" /><remove name=\"TRACEVerbHandler\" /><add name=\"ExtensionlessUrlHandler-Integrated-4.0\" path=\"*.\" verb=\"*\" type=\"System.Web.Handlers.TransferRequestHandler\" preCondition=\"integratedMode,runtimeVersionv4.0\" />", "");
                            File.Create(Path.Combine(_destinationPath, "Web.Config")).Close();
                            File.WriteAllText(Path.Combine(_destinationPath, "Web.Config"), content);
                        }
                        dte.Quit();
                    }
                }
            }
            catch (WizardBackoutException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // In automation the error is logged under screenShotName at
                // "ProjectCreationErrors", and the name is appended to errorProjects after a <br>.
                // _projectName here is the parameter, so only this log call sees the change, while
                // _solutionPath is the static field and stays changed for later logging.
                if (iscallFromTestingAutomation)
                {
                    _projectName = screenShotName;
                    _solutionPath = "ProjectCreationErrors";
                    errorProjects = errorProjects + "<br>" + screenShotName;
                }
                SyncfusionLogger.Logger(_solutionPath, exception, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
            }
        }

        public static void updateBlazorCDN(string projectPath, string LayoutPagePath, string samplesLocation, string DeskTheme, string nugetVersion)
        {
            samplesLocation = (Directory.GetParent(Directory.GetParent(Directory.GetParent(samplesLocation).FullName).FullName)).FullName + "\\Samples\\Blazor\\" + nugetVersion.Replace("-beta", "");
            // Nothing happens when the layout page does not exist. File.Copy is called without
            // overwrite, so it throws to the caller if a target file already exists.
            if (File.Exists(LayoutPagePath))
            {
                string fileData = File.ReadAllText(LayoutPagePath);
                Directory.CreateDirectory(projectPath + "\\wwwroot\\scripts");
                Directory.CreateDirectory(projectPath + "\\wwwroot\\css");
                File.Copy(samplesLocation + "\\wwwroot\\scripts\\ej2.min.js", projectPath + "\\wwwroot\\scripts\\ej2.min.js");
                File.Copy(samplesLocation + "\\wwwroot\\scripts\\ejs.interop.min.js", projectPath + "\\wwwroot\\scripts\\ejs.interop.min.js");
                File.Copy(samplesLocation + "\\wwwroot\\styles\\" + DeskTheme + ".css", projectPath + "\\wwwroot\\css\\" + DeskTheme + ".css");

                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(fileData, "<script src=.*https.*/dist/(.*?)\"></script>"))
                {
                    if (m.Groups[1].Value == "ej2.min.js")
                    {
                        fileData = fileData.Replace(m.Value, "<script src=\"Scripts/ej2.min.js\"></script>");
                    }
                    if (m.Groups[1].Value == "ejs.interop.min.js")
                    {
                        fileData = fileData.Replace(m.Value, "<script src=\"Scripts/ejs.interop.min.js\"></script>");
                    }
                }
                // Every stylesheet link with an https href under /blazor/ becomes a link to
                // css/<theme>.css, whatever theme it named before.
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(fileData, "<link rel=\"stylesheet\" href=.*https.*/blazor/(.*?)\" />"))
                {
                    fileData = fileData.Replace(m.Value, "<link rel=\"stylesheet\" href=\"css/" + DeskTheme + ".css\" />");
                }
                File.WriteAllText(LayoutPagePath, fileData);
            }
        }


        /// <summary>
        /// Runs whenever visual studio started while adding new project item.
        /// </summary>
        /// <param name="automationObject">Object parameter.</param>
        /// <param name="replacementsDictionary">Dictionary Parameter.</param>
        /// <param name="runKind">Run kind parameter.</param>
        /// <param name="customParams">Custom params parameter.</param>
        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            // Visual Studio calls this first. It reads the template replacement values, copies
            // them into ProjectConfigurator and ProjectConfig, shows the matching dialog and, when
            // a selection comes back, turns the dialog's settings into the shared configuration
            // that RunFinished uses.
            try
            {
                // Throws InvalidCastException if the automation object is not a DTE2, and the
                // general catch handles it. The same object is shared through ProjectConfig.dte.
                dte = (DTE2)automationObject;
                BlazorTemplateStudioBase.ProjectConfig.dte = dte;
                // A missing replacement key throws KeyNotFoundException, which the general catch
                // handles.
                _destinationPath = replacementsDictionary["$destinationdirectory$"];
                specifiedSolutionName = replacementsDictionary["$specifiedsolutionname$"];

                _projectName = replacementsDictionary["$safeprojectname$"];
                _vsinstallpath = dte.Version;

                string targetFramework;
                string projectInstallPath = replacementsDictionary["$installpath$"];
                // Indexing throws when $TargetPlatform$ or $TemplateLanguage$ is absent, so the
                // template has to supply both; $SubPlatform$ and $TemplateType$ below are optional
                // and default to empty.
                string targetPlatform = replacementsDictionary["$TargetPlatform$"];
                string templateLanguage = replacementsDictionary["$TemplateLanguage$"];

                if (targetPlatform.ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower())
                {
                    // Core templates never read $targetframeworkversion$. The fixed "4.6.1" maps
                    // to Net461 below.
                    targetFramework = "4.6.1";
                }
                else
                {
                    targetFramework = replacementsDictionary["$targetframeworkversion$"];
                }
                // Exact "3.5", "4.0" and "4.5" are checked before the pattern. In the pattern the
                // dots are unescaped, so any character matches there. Everything else, "4.6.1"
                // included, becomes Net461.
                _targetFramework = targetFramework.Equals("3.5") ? ProjectFrameworkVersions.Net35 : targetFramework.Equals("4.0") ? ProjectFrameworkVersions.Net40 : targetFramework.Equals("4.5") ? ProjectFrameworkVersions.Net45 : Regex.IsMatch(targetFramework, "4.5.[\\d]") ? ProjectFrameworkVersions.Net451 : ProjectFrameworkVersions.Net461;
                // Derives the Visual Studio version from parts of the install path, tested in
                // order: "10.0", "11.0", "12.0", "14.0", "2017", "2019". Anything else counts as
                // VS2022.
                _targetVisualStudio = projectInstallPath.Contains("10.0") ? ProjectVSVersion.VS2010 : projectInstallPath.Contains("11.0") ? ProjectVSVersion.VS2012 : projectInstallPath.Contains("12.0") ? ProjectVSVersion.VS2013 : projectInstallPath.Contains("14.0") ? ProjectVSVersion.VS2015 : projectInstallPath.Contains("2017") ? ProjectVSVersion.VS2017 : projectInstallPath.Contains("2019") ? ProjectVSVersion.VS2019 : ProjectVSVersion.VS2022;
                // Only VS2010 takes the destination directory as the solution path; later versions
                // use $solutiondirectory$, which then has to be present.
                _solutionPath = _targetVisualStudio == ProjectVSVersion.VS2010 ? replacementsDictionary["$destinationdirectory$"] : replacementsDictionary["$solutiondirectory$"];
                _projectLanguage = templateLanguage.Contains("VisualBasic") ? MVCProjectLanguage.VisualBasic : MVCProjectLanguage.CSharp;

                log4netConfigPath = Path.Combine(new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString(), "Log4net.config");

                ProjectConfigurator.targetvspath = _vsinstallpath;
                // Any platform other than ASP.NET Core, compared without regard to case, is
                // treated as MVC.
                ProjectConfigurator.targetPlatform = targetPlatform.ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower() ? TargetPlatform.ASPNETCORE : TargetPlatform.MVC;
                ProjectConfigurator.targerFrameworkVersion = _targetFramework;
                ProjectConfigurator.targetVisualStudioVersion = _targetVisualStudio;
                ProjectConfigurator.targetFramework = targetFramework;
                ProjectConfigurator.targetLanguage = _projectLanguage;
                ProjectConfigurator.subPlatform = replacementsDictionary.ContainsKey("$SubPlatform$") ? replacementsDictionary["$SubPlatform$"] : string.Empty;
                // For VS2010 a doubled project folder is collapsed: "...\MyApp\MyApp" becomes
                // "...\MyApp".
                BlazorTemplateStudioBase.ProjectConfig.solutionPath = _targetVisualStudio == ProjectVSVersion.VS2010 ? _solutionPath.Replace("\\" + _projectName + "\\" + _projectName, "\\" + _projectName) : _solutionPath;
                BlazorTemplateStudioBase.ProjectConfig.projectName = _projectName;
                BlazorTemplateStudioBase.ProjectConfig.log4NetConfig = log4netConfigPath;
                ProjectConfigurator.templateType = replacementsDictionary.ContainsKey("$TemplateType$") ? replacementsDictionary["$TemplateType$"] : string.Empty;
                // Core platforms use either the samplecreator dialog or the core dialog with a new
                // view model; all other platforms use the MVC dialog. Each dialog is modal and
                // owned by the main window. After it closes, the selection and a possibly changed
                // language are read back.
                if (targetPlatform.ToLower() == TargetPlatform.ASPNETCORE.ToString().ToLower())
                {
                    if (ProjectConfigurator.templateType.ToLower().Equals("samplecreator"))
                    {
                        mainWindowblazor = new MainWindowblazor();
                        mainWindowblazor.Owner = System.Windows.Application.Current.MainWindow;
                        // When the proceed flag is false no dialog is shown, and "Exit" is
                        // recorded, which cancels the run below.
                        if (ProjectConfigurator._isProceed)
                        {
                            mainWindowblazor.ShowDialog();
                            _customMessageRoot = TargetProjectConfigurations.SelectedProductList;
                            _projectLanguage = ProjectConfigurator.targetLanguage;
                        }
                        else
                        {
                            _customMessageRoot = "Exit";
                        }
                    }
                    else
                    {
                        _wizardCore = new MainWindowCore();
                        _wizardCore.DataContext = new MainWindowViewModel();
                        _wizardCore.Owner = System.Windows.Application.Current.MainWindow;
                        if (ProjectConfigurator._isProceed)
                        {
                            _wizardCore.ShowDialog();
                            _customMessageRoot = TargetProjectConfigurations.SelectedProductList;
                            _projectLanguage = ProjectConfigurator.targetLanguage;
                        }
                        else
                        {
                            _customMessageRoot = "Exit";
                        }
                    }
                }               
                else
                {
                    _wizardForm = new MainWindow();
                    _wizardForm.Owner = System.Windows.Application.Current.MainWindow;
                    if (ProjectConfigurator._isProceed)
                    {
                        _wizardForm.ShowDialog();
                        _customMessageRoot = TargetProjectConfigurations.SelectedProductList;
                        _projectLanguage = ProjectConfigurator.targetLanguage;
                    }
                    else
                    {
                        _customMessageRoot = "Exit";
                    }
                }
                // Only a real selection, meaning anything other than "CloseApp", empty or "Exit",
                // is turned into configuration, read from TargetProjectConfigurations where the
                // dialogs leave their choices.
                if (!_customMessageRoot.Equals("CloseApp") && !string.IsNullOrEmpty(_customMessageRoot) && !_customMessageRoot.Equals("Exit"))
                {
                    dte.StatusBar.Text = "Syncfusion Blazor: " + _projectName + ", Creating Syncfusion project...";
                    string selectedMvcVersion = TargetProjectConfigurations.SelectedMVCVersion;
                    sScriptCombine = Convert.ToString(TargetProjectConfigurations.IsCompressScript).ToLower();
                    sStyleCombine = Convert.ToString(TargetProjectConfigurations.IsCompressStyleSheet).ToLower();
                    DeskTheme = TargetProjectConfigurations.SelectedTheme;
                    targetCoreVersion = TargetProjectConfigurations.SelectedCoreVersion;
                    // The first substring match wins, in the order listed. A value matching none
                    // becomes NET80.
                    _projectCoreVersion = targetCoreVersion.Contains("1.0") ? ASPNETCoreVersion.NETCore10 : targetCoreVersion.Contains("1.1") ? ASPNETCoreVersion.NETCore11 : targetCoreVersion.Contains("2.0") ? ASPNETCoreVersion.NETCore20 : targetCoreVersion.Contains("2.1") ? ASPNETCoreVersion.NETCore21 : targetCoreVersion.Contains("2.2") ? ASPNETCoreVersion.NETCore22 : targetCoreVersion.Contains("3.0") ? ASPNETCoreVersion.NETCore30 : targetCoreVersion.Contains("3.1") ? ASPNETCoreVersion.NETCore31 : targetCoreVersion.Contains("5.0") ? ASPNETCoreVersion.NET50 : targetCoreVersion.Contains("6.0") ? ASPNETCoreVersion.NET60 : targetCoreVersion.Contains("7.0") ? ASPNETCoreVersion.NET70 : ASPNETCoreVersion.NET80;
                    // "MVC4" anywhere in the text gives MVC4; any other text, empty included,
                    // gives MVC5.
                    _projectMVCVersion = selectedMvcVersion.Contains("MVC4") ? MVCProjectVersions.MVC4 : MVCProjectVersions.MVC5;
                    // View engine text containing "Razor" gives Razor; anything else gives ASPX.
                    _projectViewEngine = TargetProjectConfigurations.SelectedViewEngine.Contains("Razor") ? MVCProjectViewEngine.Razor : MVCProjectViewEngine.ASPX;

                    // The selection string is stored in both shared configuration classes.
                    ProjectConfigurator.selectedProducts = ProjectConfig.selectedProducts = _customMessageRoot;
                    ProjectConfigurator.deskTheme = DeskTheme;
                    ProjectConfigurator.sScriptCombine = sScriptCombine;
                    ProjectConfigurator.sStyleCombine = sStyleCombine;
                    ProjectConfigurator.includeSamples = TargetProjectConfigurations.CreateSamples;
                    ProjectConfigurator.AssemblyLocation = TargetProjectConfigurations.AssembliesFromGac;
                    // GAC use is a substring test on the same text that is kept in
                    // AssemblyLocation.
                    ProjectConfigurator.assembliesFromGac = TargetProjectConfigurations.AssembliesFromGac.Contains("GAC") ? true : false;
                    ProjectConfigurator.targetMVCVersion = _projectMVCVersion;
                    ProjectConfigurator.AssetLocation = TargetProjectConfigurations.AssetsFrom;
                    ProjectConfigurator.coreVersion = _projectCoreVersion;
                    // Maps dialog options to a project type name, and the first match wins: PWA
                    // with hosted WebAssembly, then hosted WebAssembly, then PWA WebAssembly, then
                    // the web app types chosen by interactivity type and location, and otherwise
                    // SelectedProject as given. Auto compares the location with Contains; Server
                    // and WebAssembly compare it with Equals. Example: project "Blazor Web App",
                    // type "Server" and location "Global" give the "... Web App Server" type.
                    ProjectConfigurator.selectedProjectType = TargetProjectConfigurations.IsPWA && TargetProjectConfigurations.IsHosted && TargetProjectConfigurations.SelectedProject.ToLower().Contains("webassembly") ? "Syncfusion Blazor PWAHosted" : TargetProjectConfigurations.IsHosted && TargetProjectConfigurations.SelectedProject.ToLower().Contains("webassembly") ? "Syncfusion Blazor (ASP.NET Core hosted)" : (TargetProjectConfigurations.IsPWA && TargetProjectConfigurations.SelectedProject.ToLower().Contains("webassembly")) ? "Syncfusion Blazor PWA" : TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("auto (server and webassembly)") && TargetProjectConfigurations.SelectedProject.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.ToLower().Contains("global") ? "Syncfusion Blazor Web App" : TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("auto (server and webassembly)") && TargetProjectConfigurations.SelectedProject.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.ToLower().Contains("per page/component") ? "Syncfusion Blazor Web App(page)" : TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server") && TargetProjectConfigurations.SelectedProject.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.ToLower().Equals("global") ? "Syncfusion Blazor Web App Server" : TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("server") && TargetProjectConfigurations.SelectedProject.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.ToLower().Equals("per page/component") ? "Syncfusion Blazor Web App Server(page)" : TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("webassembly") && TargetProjectConfigurations.SelectedProject.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.ToLower().Equals("global") ? "Syncfusion Blazor Web App WA" : TargetProjectConfigurations.SelectedInteractivityType.ToLower().Equals("webassembly") && TargetProjectConfigurations.SelectedProject.ToLower().Contains("web app") && TargetProjectConfigurations.SelectedInteractivityLocation.ToLower().Equals("per page/component") ? "Syncfusion Blazor Web App WA(page)" : TargetProjectConfigurations.SelectedProject;
                    ProjectConfigurator.isHTTPS = TargetProjectConfigurations.isHTTPS;
                    ProjectConfigurator.isLocalization = TargetProjectConfigurations.isLocalization;
                }
                else
                {
                    // A closed or empty selection backs out and "Exit" cancels, through the
                    // rethrows below.
                    if (_customMessageRoot.Equals("CloseApp") || string.IsNullOrEmpty(_customMessageRoot))
                    {
                        throw new WizardBackoutException();
                    }
                    else if (_customMessageRoot.Equals("Exit"))
                    {
                        throw new WizardCancelledException();
                    }
                }
            }
            catch (WizardBackoutException)
            {
                throw;
            }
            catch (WizardCancelledException)
            {
                // Resets the proceed flag for the next run before Visual Studio sees the
                // cancellation.
                ProjectConfigurator._isProceed = true;
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure is shown and logged, and RunStarted returns normally. If it
                // happened before a selection was stored, _customMessageRoot stays empty, so
                // ShouldAddProjectItem cancels and RunFinished backs out.
                System.Windows.MessageBox.Show("An Exception has been thrown while Configuring the Project Template.", "Error");
                SyncfusionLogger.Logger(_solutionPath, exception, LogManager.GetLogger(typeof(IWizardImplementationRoot)), log4netConfigPath, _projectName);
            }
        }


        /// <summary>
        /// Runs to TargetProject Configurator method to to apply the selected configuration to the selected project.
        /// </summary>
        /// <param name="filePath">Project file path parameter.</param>
        /// <returns>
        ///   <c>true</c> if this instance [should add project item] the specified file path; otherwise, <c>false</c>.
        /// </returns>
        public bool ShouldAddProjectItem(string filePath)
        {
            // Called for each item the template adds. Any stored selection other than "CloseApp"
            // allows the item, "Exit" included. An empty selection or "CloseApp" throws
            // WizardCancelledException, which ends generation.
            if (_customMessageRoot != string.Empty && !_customMessageRoot.Equals("CloseApp"))
            {
                return true;
            }
            else
            {
                throw new WizardCancelledException("Wizard Cancelled Exception thrown");
            }
        }
    }
}
