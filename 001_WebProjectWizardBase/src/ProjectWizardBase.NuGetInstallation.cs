/*
 * Prepares wizard-created ASP.NET web projects by reading script file names and NuGet package ids
 * from XML resource files and getting those packages into the project. GetScriptFilesList picks
 * script names for a platform. NugetPackagesInstallation installs, through the Visual Studio
 * package installer, the configured packages that exist as .nupkg files in a locally installed MVC
 * packages folder, then adds Newtonsoft.Json from nuget.org. The two automation methods instead
 * write packages.config, patch the .csproj and Views/web.config, and run nuget.exe restore and
 * update as blocking child processes. EmptyFolder clears the solution's packages folder between
 * restore and update, and the four other methods catch exceptions from their work rather than
 * passing them on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TemplateWizard;
using Microsoft.VisualStudio.ComponentModelHost;
using Newtonsoft.Json.Linq;
using System.Net.Http;

#region Explicit Namespaces
using EnvDTE;
using EnvDTE80;
using VSLangProj;
using VSLangProj2;
using VSLangProj80;
using NuGet;
using NuGet.VisualStudio;
using Syncfusion.VSExtension.Logger;
using log4net;
using System.Security.Policy;

#endregion

namespace WebProjectWizardBase
{
	public partial class ProjectWizardBase
	{
		#region GetListOfFiles

		/// <summary>
		/// Returns script file names listed under Products/Product/ScriptFiles/FileName in an XML
		/// resource chosen by platform and caller. Platform checks compare lowercased text with
		/// "mvc", so "MVC" and "Mvc" match alike. On any exception the error is logged and shown,
		/// and the list built up to that point is returned, which may be empty or partial.
		/// </summary>
		public List<string> GetScriptFilesList(string platForm, bool IsCallFromSampleCreator, string selectedProjectType)
		{
			List<string> ScriptFiles = new List<string>();
			string xmlPath = string.Empty;
			try
			{
				if (IsCallFromSampleCreator)
				{
					// Sample-creator calls read from the Web\Resources folder under assemblyPath;
					// wizard calls read from the Resources folder beside the running assembly.
					xmlPath = (platForm.ToLower().Equals("mvc")) ? assemblyPath + @"\Web\Resources\SyncProductsJS.xml" : assemblyPath + @"\Web\Resources\ASPNETCoreConfiguration.xml";
				}
				else
				{
					xmlPath = (platForm.ToLower().Equals("mvc")) ? @Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles\Assembly.XML" : @Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles\ASPNETCoreConfiguration.XML";
				}
				// Each FileName element must carry a Name attribute; a missing one throws and ends
				// the loop through the catch.
				foreach (XElement file in XDocument.Load(xmlPath).Elements("Products").ToList().Elements("Product").ToList().Elements("ScriptFiles").ToList().Descendants(XName.Get("FileName")).ToList())
				{
					// Sample-creator calls keep every file, and so do MVC wizard calls. For a
					// non-MVC wizard call a file is kept only when its ProjectType attribute
					// contains selectedProjectType as a substring, so every FileName element then
					// needs that attribute.
					if (IsCallFromSampleCreator)
					{
						ScriptFiles.Add(file.Attribute("Name").Value);
					}
					else if (!platForm.ToLower().Equals("mvc") && file.Attribute("ProjectType").Value.Contains(selectedProjectType))
					{
						ScriptFiles.Add(file.Attribute("Name").Value);
					}
					else if (platForm.ToLower().Equals("mvc"))				
					{
						ScriptFiles.Add(file.Attribute("Name").Value);
					}
				}
			}
			catch (Exception ex)
			{
				SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return ScriptFiles;
		}
		#endregion

		#region NuGetPackagesInstallation

		/// <summary>
		/// Installs into wizardproject the packages that ProjectConfigurations.xml lists for
		/// mvcVersion and that exist as .nupkg files in the local MVC packages folder, then adds
		/// Newtonsoft.Json. Sample-creator calls skip status-bar updates and send failures to the
		/// error log file instead of a message box. platForm is used only to locate the
		/// configuration for sample-creator calls.
		/// </summary>
		public void NugetPackagesInstallation(PlatFormName platForm, Project wizardproject, string mvcVersion, ServiceProvider _nugetService, bool IsCallFromSampleCreator, DTE2 dte)
		{
			{
				try
				{
					string resourcePath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).ToString();
					string projectConfigPath = (IsCallFromSampleCreator) ? GetBuildInstalledLocation(platForm) + @"\Resources\ProjectConfigurations.xml" : resourcePath + @"\Resources\ASP.NET MVC\XmlFiles\ProjectConfigurations.xml";
					List<XElement> packages = XDocument.Load(projectConfigPath).Elements("ProjectConfigurations").ToList().Elements("Packages").ToList();
					// Maps the host version string: "15.0" gives VS2017, "16.0" VS2019, "17.0"
					// VS2022, and any other value falls back to VS2013.
					ProjectVSVersion VSProjectVersion = dte.Version.Equals("15.0") ? ProjectVSVersion.VS2017 : dte.Version.Equals("16.0") ? ProjectVSVersion.VS2019 : dte.Version.Equals("17.0") ? ProjectVSVersion.VS2022 : ProjectVSVersion.VS2013;
					// Keeps Packages elements whose MVCVersion equals mvcVersion exactly; an
					// element without that attribute throws.
					List<XElement> packagelits = packages.Cast<XElement>().Where(packageElement => packageElement.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();
					List<string> NugetPackageNames = new List<string>();
					foreach (XElement package in packagelits.Descendants(XName.Get("package")))
					{
						NugetPackageNames.Add(package.Attribute("id").Value);
					}
					// Obtains the NuGet installer service from the Visual Studio component model
					// through the passed service provider.
					IVsPackageInstaller installer = ((Microsoft.VisualStudio.ComponentModelHost.IComponentModel)_nugetService.GetService(typeof(Microsoft.VisualStudio.ComponentModelHost.SComponentModel))).GetService<IVsPackageInstaller>();
					FindInstalledMVCVersions findInstalledMVCVersions = new FindInstalledMVCVersions();
					// Any mvcVersion containing "MVC4" uses the MVC4 install path, which depends
					// on the Visual Studio version; every other value uses the MVC5 path.
					string installedNugetLocation = (mvcVersion.Contains("MVC4")) ? findInstalledMVCVersions.ASPMVC4InstalledPath(VSProjectVersion) : findInstalledMVCVersions.ASPMVC5InstalledPath();
					// The folder is used as is when its path already contains "packages" in any
					// letter case; otherwise a Packages subfolder is appended.
					installedNugetLocation = (installedNugetLocation.ToLower().Contains("packages")) ? installedNugetLocation: Path.Combine(installedNugetLocation, "Packages");
					string[] Packages = Directory.GetFiles(installedNugetLocation, "*.nupkg");
					Dictionary<string, List<string>> validPackages = new Dictionary<string, List<string>>();
					foreach (string item in Packages)
					{
						string filename = Path.GetFileName(item);
						// The package id is the text before the first digit with its trailing dot
						// removed: "Microsoft.AspNet.Mvc.5.2.3.nupkg" splits into
						// "Microsoft.AspNet.Mvc.", ".", ".", ".nupkg", giving
						// "Microsoft.AspNet.Mvc". An id that itself contains a digit is cut at
						// that digit.
						string[] packageName = System.Text.RegularExpressions.Regex.Split(filename, @"[^a-zA-Z\.]+");
						filename = packageName[0].ToString().Remove(packageName[0].Count() - 1, 1);
						// Splitting on runs of characters other than digits and dots leaves the
						// version as the second-to-last piece: for the same file the pieces are
						// "", ".", ".", ".5.2.3.", "", and dropping the first and last dots gives
						// "5.2.3".
						string[] versionInfo = System.Text.RegularExpressions.Regex.Split(Path.GetFileName(item), @"[^0-9\.]+");
						string version = versionInfo[versionInfo.Count() - 2].ToString().Remove(0, 1);
						if (!string.IsNullOrEmpty(version))
							version = version.Remove(version.Count() - 1, 1);
						int versionCount = 0;
						int.TryParse(version.Replace(".", ""), out versionCount);
						List<string> versions = new List<string>();
						// Groups every version found per package id, so an id with several .nupkg
						// files collects its versions in file order.
						if (validPackages.ContainsKey(filename))
						{
							validPackages[filename].Add(version);
						}
						else
						{
							versions.Add(version);
							validPackages.Add(filename, versions);
						}
					}
					foreach (KeyValuePair<string, List<string>> valid in validPackages)
					{
						// Only ids named in the configuration are installed; local files for other
						// ids are ignored, and configured ids with no local file are not
						// installed.
						if (NugetPackageNames.Contains(valid.Key))
						{
							string nugetVersion = string.Empty;
							string[] verion = null;
							// With one version, that version is used. With several, each version
							// after the first is passed to GetNugetVersion together with the one
							// before it, and the result of the last such call becomes
							// nugetVersion.
							foreach (string vers in valid.Value)
							{
								if (valid.Value.Count > 1)
								{
									string[] splitedVersion = vers.Split('.');
									if (verion != null)
									{
										nugetVersion = GetNugetVersion(splitedVersion, verion);
										verion = splitedVersion;
									}
									else
									{
										verion = splitedVersion;
									}
								}
								else
								{
									nugetVersion = vers;
								}
							}
							if (!IsCallFromSampleCreator) {
								dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Adding " + valid.Key + " to the project...";
							}
							// The local packages folder is the source; the final false is the
							// ignoreDependencies flag, so dependencies are resolved as well.
							installer.InstallPackage(installedNugetLocation, wizardproject, valid.Key, nugetVersion, false);
						}
					}
					if (!IsCallFromSampleCreator) {
						dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Adding Newtonsoft.Json to the project...";
					}
					// Newtonsoft.Json is installed from the public nuget.org feed at a fixed
					// version, whatever the configuration lists.
					installer.InstallPackage("https://api.nuget.org/v3/index.json", wizardproject, "Newtonsoft.Json", "13.0.1", false);
				}
				catch (Exception ex)
				{
					// Sample-creator runs record only the stack trace in the error log; wizard
					// runs log the full exception and tell the user.
					if (IsCallFromSampleCreator)
					{
						_errorLog.LogExceptionMessageToFile("ProjectWizardBase.cs - NugetPackagesInstallation() - " + ex.StackTrace);
					}
                    else
                    {
						SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
						MessageBox.Show("An Exception occurred while installing NuGet packages.", "Error");
					}				
				}
			}
		}

		#endregion

		#region import nuget packages for automation

		/// <summary>
		/// Builds packages.config for a test-automation project, patches its project file and
		/// Views/web.config, then runs nuget.exe restore and update on the solution. Configuration
		/// packages for mvcVersion keep their own versions, while product packages, and JSNuget
		/// packages when selectedasset is "nuget" in any case, all take studioVersion. Exceptions
		/// are only written to the console, so the steps after a failing one are skipped without
		/// notice.
		/// </summary>
		public void TestingAutomationNuGetInstall(PlatFormName platForm, Project wizardproject, string studioVersion, string selectedasset, string ProjectPath, string solutionName, string mvcVersion, DTE2 dte)
		{
			try
			{
				string resourcePath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).ToString();
				List<XElement> packages = XDocument.Load(resourcePath + @"\Resources\ASP.NET MVC\XmlFiles\ProjectConfigurations.xml").Elements("ProjectConfigurations").ToList().Elements("Packages").ToList();
				ProjectVSVersion VSProjectVersion = dte.Version.Equals("15.0") ? ProjectVSVersion.VS2017 : dte.Version.Equals("16.0") ? ProjectVSVersion.VS2019 : dte.Version.Equals("17.0") ? ProjectVSVersion.VS2022 : ProjectVSVersion.VS2013;
				// Keeps only Packages elements whose MVCVersion equals mvcVersion; the same filter
				// is applied to the product packages below.
				packages = packages.Cast<XElement>().Where(packageElement => packageElement.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();
				string resourceFolder = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).ToString();
				List<XElement> products = XDocument.Load(resourceFolder + @"\Resources\ASP.NET MVC\XmlFiles\Assembly.XML").Elements("Products").ToList();
				List<XElement> productpackages = products.Elements("Product").ToList().Elements("Packages").ToList();
				productpackages = productpackages.Cast<XElement>().Where(packageElement => packageElement.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();
				string nugetpackages = string.Empty;
				FindInstalledMVCVersions findInstalledMVCVersions = new FindInstalledMVCVersions();
				string installedNugetLocation = (mvcVersion.Contains("MVC4")) ? findInstalledMVCVersions.ASPMVC4InstalledPath(VSProjectVersion) : findInstalledMVCVersions.ASPMVC5InstalledPath();
				installedNugetLocation = (installedNugetLocation.ToLower().Contains("packages")) ? installedNugetLocation : Path.Combine(installedNugetLocation, "Packages");
				foreach (XElement package in packages.Descendants(XName.Get("package")))
				{
					// Configuration packages are copied verbatim as XML text, one per line,
					// keeping whatever attributes they carry.
					nugetpackages = nugetpackages + Environment.NewLine + package.ToString();
				}
				// When isBetaBuild reports a beta build, "-beta" is appended once, so every
				// product entry written below shares the suffixed version.
				if (isBetaBuild(studioVersion))
				{
					studioVersion += "-beta";
				}
				foreach (XElement package in productpackages.Descendants(XName.Get("package")))
				{
					// Product packages ignore any version in the resource file and take
					// studioVersion, e.g. <package id="X" version="1.0.0-beta"/> for studioVersion
					// 1.0.0 on a beta build.
					string element = "<package id=\"" + package.Attribute("id").Value + "\" version=\"" + studioVersion + "\"/>";
					nugetpackages = nugetpackages + Environment.NewLine + element;
				}
				if (selectedasset.ToLower() == "nuget")
				{
					foreach (XElement package in products.Elements("Product").ToList().Elements("JSNuget").ToList().Descendants(XName.Get("package")))
					{
						string element = "<package id=\"" + package.Attribute("id").Value + "\" version=\"" + studioVersion + "\"/>";
						nugetpackages = nugetpackages + Environment.NewLine + element;
					}
				}
				// File.CreateText replaces any existing packages.config, so the file holds only
				// the entries gathered here.
				using (StreamWriter sw = File.CreateText(ProjectPath + @"\packages.config"))
				{
					sw.WriteLine("<packages>");
					sw.WriteLine(nugetpackages);
					sw.WriteLine("</packages>");
				}

				wizardproject.ProjectItems.AddFromFile(ProjectPath + @"\packages.config");
				wizardproject.Save("");

				string text = string.Empty;
				using (StreamReader sr = new StreamReader(ProjectPath + "\\" + solutionName + ".csproj"))
				{
					// The reader is closed before the file is recreated, so the project file is no
					// longer held open when it is overwritten.
					text = sr.ReadToEnd();
					sr.Close();

					// Removes the two WebApplication targets imports only when they match this
					// exact text; any difference in spacing or attributes leaves them in place.
					text = text.Replace(@"<Import Project=""$(VSToolsPath)\WebApplications\Microsoft.WebApplication.targets"" Condition=""'$(VSToolsPath)' != ''"" />", "");
					text = text.Replace(@"<Import Project=""$(MSBuildExtensionsPath32)\Microsoft\VisualStudio\v10.0\WebApplications\Microsoft.WebApplication.targets"" Condition=""false"" />", "");

					// File.Create empties the file, and WriteAllText then writes the edited text
					// in its place.
					File.Create(ProjectPath + "\\" + solutionName + ".csproj").Close();
					File.WriteAllText(ProjectPath + "\\" + solutionName + ".csproj", text);
				}

				using (StreamReader sr = new StreamReader(ProjectPath + "\\Views\\web.config"))
				{
					text = sr.ReadToEnd();
					sr.Close();

					text = text.Replace(@"System.Web.WebPages.Razor, Version=2.0.0.0", @"System.Web.WebPages.Razor, Version=3.0.0.0");

					File.Create(ProjectPath + "\\Views\\web.config").Close();
					File.WriteAllText(ProjectPath + "\\Views\\web.config", text);
				}

				System.Diagnostics.Process proc = new System.Diagnostics.Process();
				// nuget.exe is looked for beside the entry assembly of the running process, not
				// beside this assembly.
				proc.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
				// Restores the solution, which sits in the parent of ProjectPath and is named
				// after solutionName, using the local MVC packages folder, the user's
				// .nuget\packages cache and nuget.org as sources.
				proc.StartInfo.Arguments = "restore \"" + Directory.GetParent(ProjectPath) + "\\" + solutionName + ".sln\" -source \"" + installedNugetLocation + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\;https://api.nuget.org/v3/index.json\"";
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				proc.StartInfo.Verb = "runas";
				proc.Start();
				// WaitForExit blocks until nuget.exe finishes, so the next steps run only after
				// the restore has ended.
				proc.WaitForExit();

				// Deletes every file under the solution's packages folder, leaving its subfolders
				// in place, before the update runs.
				EmptyFolder(new DirectoryInfo(Path.Combine(Directory.GetParent(ProjectPath).ToString(), "packages")));

				System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
				proc1.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
				// Updates all packages in the solution from the same sources, overwriting
				// conflicting content files without prompting.
				proc1.StartInfo.Arguments = "update \"" + Directory.GetParent(ProjectPath) + "\\" + solutionName + ".sln\" -source \"" + installedNugetLocation + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\;https://api.nuget.org/v3/index.json\" -FileConflictAction Overwrite";
				proc1.StartInfo.UseShellExecute = false;
				proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				proc1.StartInfo.Verb = "runas";
				proc1.Start();
				proc1.WaitForExit();
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
			}
		}

		/// <summary>
		/// Adds product packages to an existing packages.config of a converted MVC project,
		/// restores, updates each product package, restores again, then adds binding redirects to
		/// Web.Config. Any platForm whose name is not "MVC" does nothing. As above, exceptions
		/// reach only the console.
		/// </summary>
		public void ConversionTestingAutomationNuGetInstall(PlatFormName platForm, Project wizardproject, string studioVersion, string currentVersion,  string selectedasset, string ProjectPath, string solutionName, string mvcVersion, DTE2 dte)
		{
			try
			{
				if (platForm.ToString() == "MVC")
				{
					string resourcePath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).ToString();
					XDocument.Load(resourcePath + @"\Resources\ASP.NET MVC\XmlFiles\ProjectConfigurations.xml");
					ProjectVSVersion VSProjectVersion = dte.Version.Equals("15.0") ? ProjectVSVersion.VS2017 : dte.Version.Equals("16.0") ? ProjectVSVersion.VS2019 : dte.Version.Equals("17.0") ? ProjectVSVersion.VS2022 : ProjectVSVersion.VS2013;
					List<XElement> products =  XDocument.Load(resourcePath + @"\Resources\ASP.NET MVC\XmlFiles\Assembly.XML").Elements("Products").ToList();
					List<XElement> productpackages = products.Elements("Product").ToList().Elements("Packages").ToList();
					// Only product Packages elements matching mvcVersion contribute ids; each
					// written entry uses studioVersion, with "-beta" appended for beta builds.
					productpackages = productpackages.Cast<XElement>().Where(packages => packages.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();
					string nugetpackages = string.Empty;

					if (isBetaBuild(studioVersion))
					{
						studioVersion += "-beta";
					}

					foreach (XElement package in productpackages.Descendants(XName.Get("package")))
					{
						string element = "<package id=\"" + package.Attribute("id").Value + "\" version=\"" + studioVersion + "\"/>";
						nugetpackages = nugetpackages + Environment.NewLine + element;
					}
					if (selectedasset.ToLower() == "nuget")
					{
						foreach (XElement package in products.Elements("Product").ToList().Elements("JSNuget").ToList().Descendants(XName.Get("package")))
						{
							string element = "<package id=\"" + package.Attribute("id").Value + "\" version=\"" + studioVersion + "\"/>";
							nugetpackages = nugetpackages + Environment.NewLine + element;
						}
					}
					FindInstalledMVCVersions findInstalledMVCVersions = new FindInstalledMVCVersions();
					string installedNugetLocation = (mvcVersion.Contains("MVC4")) ? findInstalledMVCVersions.ASPMVC4InstalledPath(VSProjectVersion) : findInstalledMVCVersions.ASPMVC5InstalledPath();
					installedNugetLocation = (installedNugetLocation.ToLower().Contains("packages")) ? installedNugetLocation : Path.Combine(installedNugetLocation, "Packages");
					var buildFile = GetTargetBuildInstalledLocation(currentVersion, platForm.ToString());
					// The source list gains the NuGetPackages folder of the build found for
					// currentVersion, joined with a semicolon so nuget.exe treats them as separate
					// sources.
					installedNugetLocation = installedNugetLocation + ";" + buildFile + "\\NuGetPackages";
					// The new entries are inserted before the closing packages tag of the existing
					// packages.config, so that file must already exist; its current entries are
					// kept.
					File.WriteAllText(ProjectPath + "\\packages.config", File.ReadAllText(ProjectPath + "\\packages.config").Replace("</packages>", nugetpackages + "</packages>"));

					string text = string.Empty;
					using (StreamReader sr = new StreamReader(ProjectPath + "\\" + solutionName + ".csproj"))
					{
						text = sr.ReadToEnd();
						sr.Close();

						text = text.Replace(@"<Import Project=""$(VSToolsPath)\WebApplications\Microsoft.WebApplication.targets"" Condition=""'$(VSToolsPath)' != ''"" />", "");
						text = text.Replace(@"<Import Project=""$(MSBuildExtensionsPath32)\Microsoft\VisualStudio\v10.0\WebApplications\Microsoft.WebApplication.targets"" Condition=""false"" />", "");
						File.Create(ProjectPath + "\\" + solutionName + ".csproj").Close();
						File.WriteAllText(ProjectPath + "\\" + solutionName + ".csproj", text);
					}

					using (StreamReader sr = new StreamReader(ProjectPath + "\\Views\\web.config"))
					{
						text = sr.ReadToEnd();
						sr.Close();
						text = text.Replace(@"System.Web.WebPages.Razor, Version=2.0.0.0", @"System.Web.WebPages.Razor, Version=3.0.0.0");
						File.Create(ProjectPath + "\\Views\\web.config").Close();
						File.WriteAllText(ProjectPath + "\\Views\\web.config", text);
					}

					System.Diagnostics.Process proc = new System.Diagnostics.Process();
					proc.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
					proc.StartInfo.Arguments = "restore \"" + Directory.GetParent(ProjectPath) + "\\" + solutionName + ".sln\" -source \"" + installedNugetLocation + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\;https://api.nuget.org/v3/index.json\"";
					proc.StartInfo.UseShellExecute = false;
					proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					proc.StartInfo.Verb = "runas";
					proc.Start();
					proc.WaitForExit();

					// Clears the files under the solution's packages folder, keeping its
					// subfolders, between the first restore and the updates.
					EmptyFolder(new DirectoryInfo(Path.Combine(Directory.GetParent(ProjectPath).ToString(), "packages")));

					// Each product package is updated on its own in the project at
					// parent\solutionName\solutionName.csproj, so only these ids move to newer
					// versions.
					foreach (XElement package in productpackages.Descendants(XName.Get("package")))
					{
                        System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
                        proc1.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
						proc1.StartInfo.Arguments = "update \"" + Directory.GetParent(ProjectPath) + "\\" + solutionName + "\\" + solutionName + ".csproj\" -Id " + package.Attribute("id").Value + " -source \"" + installedNugetLocation + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\;https://api.nuget.org/v3/index.json\" -FileConflictAction Overwrite";
                        proc1.StartInfo.UseShellExecute = false;
                        proc1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        proc1.StartInfo.Verb = "runas";
                        proc1.Start();
                        proc1.WaitForExit();
                    }
					// A second restore fetches the packages that the per-package updates now
					// reference.
					System.Diagnostics.Process proc2 = new System.Diagnostics.Process();
					proc2.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
					proc2.StartInfo.Arguments = "restore \"" + Directory.GetParent(ProjectPath) + "\\" + solutionName + ".sln\" -source \"" + installedNugetLocation + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\;https://api.nuget.org/v3/index.json\"";
					proc2.StartInfo.UseShellExecute = false;
					proc2.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					proc2.StartInfo.Verb = "runas";
					proc2.Start();
					proc2.WaitForExit();

					string slnPath = Directory.GetParent(ProjectPath) + "\\" + solutionName + "\\";
					string projectName = solutionName;
					XNamespace rootNamespace = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");

					// Reads only the first ItemGroup of the project, in the MSBuild 2003
					// namespace, as the source of reference items.
					IEnumerable<XElement> itemElements = XElement.Load(Path.Combine(slnPath, projectName + ".csproj")).Element(rootNamespace + "ItemGroup").Elements();
					string packagecontent = "";
					string bindingRedirects = "";
					foreach (XElement item in itemElements)
					{
						if (item.Attribute(XName.Get("Include")).Value.Split(',').Count() >= 4)
						{
							string publicKeyToken = item.Attribute(XName.Get("Include")).Value.Split(',')[3].Split('=')[1];
							string packageName = item.Attribute(XName.Get("Include")).Value.Split(',')[0];
							string assemblyNugetVersion = item.Attribute(XName.Get("Include")).Value.Split(',')[1].Split('=')[1];
							if (packageName.ToLower().Equals("dotnetopenauth.core") || packageName.ToLower().Equals("webgrease") || packageName.ToLower().Equals("newtonsoft.json") || packageName.ToLower().Equals("syncfusion.licensing") || packageName.ToLower().Equals("microsoft.owin.security") || packageName.ToLower().Equals("microsoft.owin.security.oauth") || packageName.ToLower().Equals("microsoft.owin.security.cookies") || packageName.ToLower().Equals("microsoft.owin") || packageName.ToLower().Equals("system.web.optimization"))
							{
								bindingRedirects = bindingRedirects + Environment.NewLine + "      <dependentAssembly>" + Environment.NewLine + @"        <assemblyIdentity name=""" + packageName + @""" publicKeyToken=""" + publicKeyToken + @"""/>"
									+ Environment.NewLine + @"        <bindingRedirect oldVersion=""0.0.0.0-" + assemblyNugetVersion + @""" newVersion=""" + assemblyNugetVersion + @"""/>" + Environment.NewLine + "      </dependentAssembly>";
							}
						}
					}
					using (StreamReader sr = new StreamReader(Path.Combine(slnPath, "Web.Config")))
					{
						packagecontent = sr.ReadToEnd();
						sr.Close();
						// Redirects are inserted before every closing assemblyBinding tag, and the
						// exact handler sequence is removed where it appears.
						packagecontent = packagecontent.Replace("</assemblyBinding>", bindingRedirects + Environment.NewLine + "    </assemblyBinding>")
						.Replace(@"<remove name=""OPTIONSVerbHandler"" /><remove name=""TRACEVerbHandler"" /><add name=""ExtensionlessUrlHandler-Integrated-4.0"" path=""*."" verb=""*"" type=""System.Web.Handlers.TransferRequestHandler"" preCondition=""integratedMode,runtimeVersionv4.0"" />", "");
						// The file is deleted and recreated before writing; the reader was closed
						// above, so it no longer holds the file open.
						if (File.Exists(Path.Combine(slnPath, "Web.Config")))
						{
							File.Delete(Path.Combine(slnPath, "Web.Config"));
						}
						File.Create(Path.Combine(slnPath, "Web.Config")).Close();
						File.WriteAllText(Path.Combine(slnPath, "Web.Config"), packagecontent);
					}
				}
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
			}
		}

		/// <summary>
		/// Deletes every file in the folder and, recursively, in its subfolders, but keeps the
		/// folders themselves; a folder that does not exist is ignored. A file that cannot be
		/// deleted makes Delete throw, and this method does not catch it.
		/// </summary>
		public static void EmptyFolder(DirectoryInfo directoryInfo)
		{
			if (Directory.Exists(directoryInfo.FullName))
			{
				foreach (FileInfo file in directoryInfo.GetFiles())
				{
					file.Delete();
				}

				foreach (DirectoryInfo subfolder in directoryInfo.GetDirectories())
				{
					EmptyFolder(subfolder);
				}
			}
		}

		#endregion
	}
}
