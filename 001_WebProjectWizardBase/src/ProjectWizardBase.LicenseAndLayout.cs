/*
 * Finds the path of a Syncfusion assembly referenced by a Visual Studio project and uses it to
 * decide whether to insert a placeholder license-registration call into the project's startup or
 * client entry file. It also rewrites the project's layout, host, index or global stylesheet so
 * its theme and script references point at the chosen asset source. GetSyncfusionRefPath feeds
 * AddLicenseEntry, and EditCSLayoutfile calls LoadAssetEntries to seed the asset-source map before
 * it builds any tags. Every edit reads the whole target file as text, changes it with regex
 * matches and plain string replacement, and writes it back. Existing ej2 tags are stripped before
 * new ones are inserted.
 */
using NuGet.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
namespace WebProjectWizardBase
{
	public partial class ProjectWizardBase
	{
		/// <summary>
		/// Looks for one Syncfusion assembly path in four stages: the DTE project's reference list,
		/// package entries (only when that list is empty), Reference elements with a HintPath, then
		/// package entries again. Each later stage runs only while the result is still empty. Any
		/// exception returns an empty string. Examples are a package entry without an Include or
		/// Version attribute, or a package folder that does not exist under the global packages
		/// folder.
		/// </summary>
		private string GetSyncfusionRefPath(global::EnvDTE.Project proj)
		{
			try
			{
				string result = string.Empty;
				XElement xelement = XElement.Load(proj.FullName);
				// The 2003 MSBuild namespace is used only when the project file declares a default
				// namespace. Files without one are queried by bare element names.
				XNamespace rootNameSpace = XNamespace.Get("http://schemas.microsoft.com/developer/msbuild/2003");
				global::VSLangProj.VSProject vsproject = proj.Object as global::VSLangProj.VSProject;
				if (vsproject != null)
				{
					if (vsproject.References.Count != 0)
					{
						foreach (object obj in vsproject.References)
						{
							VSLangProj.Reference efReference = (VSLangProj.Reference)obj;
							// Takes the first reference whose lower-cased name contains
							// "syncfusion." and skips the licensing assembly and any name
							// containing client, shared or server. The result is therefore a
							// component assembly rather than the licensing one.
							if (efReference.Name.ToLower().Contains("syncfusion.") && !efReference.Name.ToLower().Contains("syncfusion.licensing") && !efReference.Name.ToLower().Contains("\\syncfusion") && !efReference.Name.ToLower().Contains("client") && !efReference.Name.ToLower().Contains("shared") && !efReference.Name.ToLower().Contains("server"))
							{
								result = efReference.Path;
								break;
							}
						}
					}
					else
					{
						XElement xelement2 = XElement.Load(proj.FullName);
						if (xelement.Elements("ItemGroup").Elements("PackageReference") != null)
						{
							// Reached only when the DTE project reports zero references, which is
							// how package-based projects are handled in this first pass.
							foreach (XElement xelement3 in ((xelement.GetDefaultNamespace() != XNamespace.None) ? xelement.Descendants(rootNameSpace + "PackageReference").ToList<XElement>() : xelement.Descendants("PackageReference").ToList<XElement>()))
							{
								string namepsace = xelement3.Attribute("Include").Value.ToString();
								string version = xelement3.Attribute("Version").Value.ToString();
								if (namepsace.ToLower().Contains("syncfusion"))
								{
									// For the first package id containing "syncfusion", the folder
									// is <global packages folder>\<Include>\<Version>\lib. It is
									// searched recursively for DLLs whose file name contains
									// "syncfusion", and the first one found is taken.
									IEnumerable<string> enumerable = from s in Directory.EnumerateFiles(Path.Combine(SettingsUtility.GetGlobalPackagesFolder(Settings.LoadDefaultSettings(null)), namepsace, version, "lib"), "*.dll", SearchOption.AllDirectories)
																	 where Path.GetFileName(s).ToLower().Contains("syncfusion")
																	 select s;
									if (enumerable.Count<string>() == 0)
									{
										// The loop stops at the first Syncfusion package even when
										// it holds no matching DLL, so the later stages must
										// supply the path.
										break;
									}
									result = enumerable.First<string>();
									break;
								}
							}
						}
					}
				}
				// Runs for every project shape, including those handled above, but only while no
				// path has been found yet.
				if (xelement.Elements("ItemGroup").Elements("Reference") != null && string.IsNullOrEmpty(result))
				{
					using (IEnumerator<XElement> enumerator2 = ((xelement.GetDefaultNamespace() != XNamespace.None) ? xelement.Descendants(rootNameSpace + "Reference").ToList<XElement>() : xelement.Descendants("Reference").ToList<XElement>()).GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							XElement item = enumerator2.Current;
							if (item.Attribute("Include").Value.ToLower().Contains("syncfusion"))
							{
								// Only the first Reference whose Include contains "syncfusion" is
								// considered. If it has no HintPath child, this stage ends with no
								// result.
								if (item.Element("HintPath") == null)
								{
									break;
								}
								result = item.Element("HintPath").Value;
								break;
							}
						}
					}
				}
				// Repeats the package scan so that a project whose DTE reference list was
				// non-empty but had no matching name still gets a package-based lookup.
				if (xelement.Elements("ItemGroup").Elements("PackageReference") != null && string.IsNullOrEmpty(result))
				{
					foreach (XElement xelement4 in ((xelement.GetDefaultNamespace() != XNamespace.None) ? xelement.Descendants(rootNameSpace + "PackageReference").ToList<XElement>() : xelement.Descendants("PackageReference").ToList<XElement>()))
					{
						string namepsace2 = xelement4.Attribute("Include").Value.ToString();
						string version2 = xelement4.Attribute("Version").Value.ToString();
						if (namepsace2.ToLower().Contains("syncfusion"))
						{
							IEnumerable<string> enumerable2 = from s in Directory.EnumerateFiles(Path.Combine(SettingsUtility.GetGlobalPackagesFolder(Settings.LoadDefaultSettings(null)), namepsace2, version2, "lib"), "*.dll", SearchOption.AllDirectories)
															  where Path.GetFileName(s).ToLower().Contains("syncfusion")
															  select s;
							if (enumerable2.Count<string>() == 0)
							{
								break;
							}
							result = enumerable2.First<string>();
							break;
						}
					}
				}
				return result;
			}
			catch
			{
			}
			return string.Empty;
		}

		/// <summary>
		/// Inserts a placeholder license-registration call into the generated project's entry file,
		/// with the file and the anchor chosen by platform and project type. The check for an
		/// existing registration also matches the placeholder this method inserts. A file that
		/// already contains either one is therefore written back unchanged.
		/// </summary>
		public void AddLicenseEntry(global::EnvDTE.Project _project, string projectPath, string selProjType, ASPNETCoreVersion coreVersion, string platform)
		{
			bool isAdded = false;
			string syncfusionrefpath = this.GetSyncfusionRefPath(_project);
			if (!string.IsNullOrEmpty(syncfusionrefpath))
			{
				FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(syncfusionrefpath);
				// A file description or product name containing "LR" marks the assembly as needing
				// registration without loading it.
				isAdded = ((myFileVersionInfo.FileDescription.Contains("LR") || myFileVersionInfo.ProductName.Contains("LR")) ? true : false);
			}
			else
			{
				isAdded = false;
			}
			// Otherwise the assembly is loaded and its references are scanned, and the flag ends
			// true exactly when one of them names the licensing assembly. When no path was found
			// this branch is skipped and the else sets the flag to true, so the snippet is still
			// inserted.
			if (!isAdded && !string.IsNullOrEmpty(syncfusionrefpath))
			{
				Assembly currentAsassembly = Assembly.LoadFile(syncfusionrefpath);
				AssemblyName[] referencedAssemblies = currentAsassembly.GetReferencedAssemblies();
				if (referencedAssemblies != null)
				{
					AssemblyName[] array = referencedAssemblies;
					for (int i = 0; i < array.Length; i++)
					{
						if (array[i].FullName.ToString().ToLower().Contains("syncfusion.licensing"))
						{
							isAdded = true;
							break;
						}
						isAdded = false;
					}
				}
			}
			else
			{
				isAdded = true;
			}
			if (platform.Contains("ASPNETCORE"))
			{
				// Only the web-app branch depends on the flag. The Angular/React branch below runs
				// whenever the project type matches.
				if (isAdded && (selProjType.ToLower().Contains("syncfusion web app") || selProjType.ToLower().Contains("syncfusion web app(model-view - controller)")))
				{
					// ASP.NET Core 5.0 projects get the call in Startup.cs, and every other core
					// version gets it in Program.cs.
					string fileName = (coreVersion.Equals(ASPNETCoreVersion.ASPNETCore50) ? (projectPath + "\\Startup.cs") : (projectPath + "\\Program.cs"));
					if (File.Exists(fileName))
					{
						string fileContent = File.ReadAllText(fileName);
						string licensePattern = "Syncfusion\\.Licensing\\.SyncfusionLicenseProvider\\.RegisterLicense\\(\"(.*?)\"\\);";
						Match licenseMatch = Regex.Match(fileContent, licensePattern);
						// The anchor is the env.IsDevelopment() check in Startup.cs, or the
						// WebApplication builder line in Program.cs, which must start a line
						// because Multiline makes ^ match at line starts.
						string startupPattern = (fileName.Contains("Startup.cs") ? "if\\s*\\(\\s*env\\.IsDevelopment\\(\\)\\s*\\)" : "^var builder = WebApplication\\.CreateBuilder\\(.*\\);");
						Match startupMatchPattern = Regex.Match(fileContent, startupPattern, RegexOptions.Multiline);
						if (!licenseMatch.Success && startupMatchPattern.Success)
						{
							string license = "//Register Syncfusion license https://help.syncfusion.com/common/essential-studio/licensing/how-to-generate" + Environment.NewLine + (fileName.Contains("Program.cs") ? string.Empty : new string(' ', 12)) + "//Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(\"YOUR LICENSE KEY\");";
							// In Program.cs the snippet goes after the builder line with no
							// indentation. In Startup.cs it goes before the anchor, indented 12
							// spaces to match a method body. In both cases the registration line
							// is inserted as a comment with a placeholder key.
							fileContent = fileContent.Replace(startupMatchPattern.Value, fileName.Contains("Program.cs") ? (startupMatchPattern.Value + Environment.NewLine + license) : (license + Environment.NewLine + new string(' ', 12) + startupMatchPattern.Value));
						}
						// The file is rewritten even when nothing changed, and the method returns
						// without reaching the MVC branch.
						File.WriteAllText(fileName, fileContent);
						return;
					}
				}
				else if (selProjType.ToLower().Contains("angular") || selProjType.ToLower().Contains("react"))
				{
					// Angular projects are edited in ClientApp\src\Main.ts and React projects in
					// ClientApp\src\index.js. If the file is missing, nothing is written.
					string targetFilePath = (selProjType.ToLower().Contains("angular") ? (projectPath + "\\ClientApp\\src\\Main.ts") : (selProjType.ToLower().Contains("react") ? (projectPath + "\\ClientApp\\src\\index.js") : ""));
					if (!(targetFilePath != "") || !File.Exists(targetFilePath))
					{
						return;
					}
					string fileContent2 = File.ReadAllText(targetFilePath);
					string licensePattern2 = "registerLicense\\('(.+?)'\\);";
					Match licenseMatch2 = Regex.Match(fileContent2, licensePattern2);
					// The anchor is the exported getBaseUrl function in Main.ts or the baseUrl
					// constant in index.js, each required to start a line.
					string envPattern = (targetFilePath.Contains("Main.ts") ? "^export\\s+function\\s+getBaseUrl\\(\\)" : "^const\\s+baseUrl\\s*=\\s*document\\.getElementsByTagName\\('base'\\)\\[0\\]\\.getAttribute\\('href'\\);");
					Match envMatch = Regex.Match(fileContent2, envPattern, RegexOptions.Multiline);
					if (!licenseMatch2.Success && envMatch.Success)
					{
						// Replacing the whole content with a prefix plus itself puts the
						// registerLicense import at the very top of the file.
						fileContent2 = fileContent2.Replace(fileContent2, "import { registerLicense } from '@syncfusion/ej2-base';" + Environment.NewLine + fileContent2);
						string license2 = "//Register Syncfusion license https://help.syncfusion.com/common/essential-studio/licensing/how-to-generate" + Environment.NewLine + "registerLicense('YOUR LICENSE KEY');";
						// Unlike the C# snippets, the registerLicense call is inserted live rather
						// than commented out. It is followed by a blank line before the anchor.
						fileContent2 = fileContent2.Replace(envMatch.Value, license2 + Environment.NewLine + Environment.NewLine + envMatch.Value);
					}
					File.WriteAllText(targetFilePath, fileContent2);
					return;
				}
			}
			else if (isAdded && platform.Contains("MVC"))
			{
				// MVC projects get the commented snippet in Global.asax.cs, placed before
				// AreaRegistration.RegisterAllAreas() with 12-space indentation. The file is
				// written back whether or not it changed.
				string fileName2 = projectPath + "\\Global.asax.cs";
				if (File.Exists(fileName2))
				{
					string fileContent3 = File.ReadAllText(fileName2);
					string licensePattern3 = "Syncfusion\\.Licensing\\.SyncfusionLicenseProvider\\.RegisterLicense\\(\"(.*?)\"\\);";
					Match licenseMatch3 = Regex.Match(fileContent3, licensePattern3);
					string registerAreaPattern = "\\bAreaRegistration\\.RegisterAllAreas\\(\\);";
					Match registerAreaMatch = Regex.Match(fileContent3, registerAreaPattern, RegexOptions.Multiline);
					if (!licenseMatch3.Success && registerAreaMatch.Success)
					{
						string license3 = "//Register Syncfusion license https://help.syncfusion.com/common/essential-studio/licensing/how-to-generate" + Environment.NewLine + new string(' ', 12) + "//Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(\"YOUR LICENSE KEY\");";
						fileContent3 = fileContent3.Replace(registerAreaMatch.Value, license3 + Environment.NewLine + new string(' ', 12) + registerAreaMatch.Value);
					}
					File.WriteAllText(fileName2, fileContent3);
				}
			}
		}

		/// <summary>
		/// Edits nothing when the chosen page does not exist. Tags are inserted only when
		/// selectedAsset is exactly "CDN", "NPM", "NuGet" or "Installed Location". Any other value
		/// only removes the two comment markers before the page is rewritten.
		/// </summary>
		public void EditCSLayoutfile(string targetProjectPath, string selectedAsset, string selectedTheme, string buildVersion, string selectedProjectType, string targetPlatform, bool isConversion, IDictionary<string, string> assetEntries)
		{
			List<string> pages = new List<string>();
			string reference = string.Empty;
			string assetEntryVersion = string.Empty;
			string js = string.Empty;
			// Theme file names are compacted by removing spaces and shortening "v4"/"v5", so
			// "bootstrap v5.css" becomes "bootstrap5.css".
			selectedTheme = selectedTheme.Replace(" ", "").Replace("v4","4").Replace("v5","5");
			// Chooses the page. Blazor WebAssembly or hosted projects use wwwroot\index.html.
			// Blazor Server uses Pages\_Layout.cshtml if it exists, else Pages\_Host.cshtml. An
			// exact "syncfusion web app" uses Pages\Shared\_Layout.cshtml if it exists, else
			// Pages\_Layout.cshtml. Anything else tries Views\Shared\_Layout.cshtml, then
			// Components\App.razor, and falls back to Pages\Shared\_Layout.cshtml.
			string layoutPage = (selectedProjectType.ToLower().Contains("blazor webassembly app") || selectedProjectType.ToLower().Contains("blazor (asp.net core hosted)")) ? (targetProjectPath + "\\wwwroot\\index.html") : ((selectedProjectType.ToLower().Contains("blazor server app") && File.Exists(targetProjectPath + "\\Pages\\_Layout.cshtml")) ? (targetProjectPath + "\\Pages\\_Layout.cshtml") : (selectedProjectType.ToLower().Contains("blazor server app") ? (targetProjectPath + "\\Pages\\_Host.cshtml") : ((selectedProjectType.ToLower().Equals("syncfusion web app") && File.Exists(targetProjectPath + "\\Pages\\Shared\\_Layout.cshtml")) ? (targetProjectPath + "\\Pages\\Shared\\_Layout.cshtml") : (selectedProjectType.ToLower().Equals("syncfusion web app") ? (targetProjectPath + "\\Pages\\_Layout.cshtml") : (File.Exists(targetProjectPath + "\\Views\\Shared\\_Layout.cshtml") ? (targetProjectPath + "\\Views\\Shared\\_Layout.cshtml") : (File.Exists(targetProjectPath + "\\Components\\App.razor") ? (targetProjectPath + "\\Components\\App.razor") : (targetProjectPath + "\\Pages\\Shared\\_Layout.cshtml")))))));
			string[] versionValues = buildVersion.Split('.');
			// For Angular and React, an existing global stylesheet overrides the page choice. The
			// theme then arrives through a CSS import placeholder, and the </head> insertions
			// below find nothing to replace.
			if (selectedProjectType.ToLower().Contains("angular") && File.Exists(targetProjectPath + "\\ClientApp\\src\\styles.css"))
			{
				layoutPage = targetProjectPath + "\\ClientApp\\src\\styles.css";
			}
			if (selectedProjectType.ToLower().Contains("react") && File.Exists(targetProjectPath + "\\ClientApp\\src\\custom.css"))
			{
				layoutPage = targetProjectPath + "\\ClientApp\\src\\custom.css";
			}
			if (selectedTheme.ToLower().Replace(" ", "").Equals("tailwindcss.css"))
			{
				selectedTheme = "tailwind.css";
			}
			if (File.Exists(layoutPage))
			{
				string layoutHTML = File.ReadAllText(layoutPage);
				// Each marker is removed only when it is followed by exactly two LF characters.
				layoutHTML = layoutHTML.Replace("@* Syncfusion Essential JS 2 Styles *@\n\n", string.Empty);
				layoutHTML = layoutHTML.Replace("@* Syncfusion Essential JS 2 Scripts *@\n\n", string.Empty);
				if (selectedAsset.ToLower().Equals("cdn"))
				{
					if (selectedProjectType.ToLower().Contains("blazor") && int.Parse(buildVersion.Split('.')[0]) < 18)
					{
						assetEntryVersion = buildVersion.Replace("." + buildVersion.Split('.')[2] + ".", ".").Replace("-beta", "");
					}
					else if (versionValues.Length > 3)
                    {
						assetEntryVersion = buildVersion.Replace("." + buildVersion.Split('.')[2] + ".", ".");
					}
					else
					{
						assetEntryVersion = buildVersion;
					}
					// For non-Blazor beta builds, "-beta" is appended after the trimming, so
					// "20.1.47" becomes "20.1.47-beta".
					if (isBetaBuild(buildVersion) && !selectedProjectType.ToLower().Contains("blazor"))
					{
						assetEntryVersion += "-beta";
					}
				}
				// The caller's map is modified in place so that CDN and NPM have base paths.
				this.LoadAssetEntries(assetEntries);
				foreach (KeyValuePair<string, string> assetEntry in assetEntries)
				{
					// Only the entry whose key equals selectedAsset exactly (case-sensitive)
					// produces tags. Script tags and the stylesheet reference are built from its
					// value.
					if (!(assetEntry.Key != selectedAsset))
					{
						using(List<string>.Enumerator enumerator2 = this.GetScriptFilesList(targetPlatform.ToString(), false, selectedProjectType).GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								string script = enumerator2.Current;
								// NPM scripts become base + "js/ej2/" + name, so the default "~/"
								// gives "~/js/ej2/<name>". CDN scripts become base + "/ej2/" +
								// version + "/dist/" + name, for example "<cdn
								// base>/ej2/20.1.47/dist/<name>".
								if (selectedAsset.ToLower().Equals("npm"))
								{
									pages.Add(string.Concat(new string[]
									{
										"<script src=\"",
										assetEntry.Value,
										"js/ej2/",
										script,
										"\"></script>"
									}));
								}
								else
								{
									pages.Add(string.Concat(new string[]
									{
										"<script src=\"",
										assetEntry.Value,
										"/ej2/",
										assetEntryVersion,
										"/dist/",
										script,
										"\"></script>"
									}));
								}
							}
						}
						// Builds the stylesheet reference. NPM Angular/React get a CSS @import
						// from node_modules, and other NPM projects get a link under css/ej2.
						// Blazor 18 and later uses the Blazor package's static content path plus a
						// single core script held in js. CDN Angular/React get @import url, and
						// all others get a versioned link.
						if (selectedAsset.ToLower().Equals("npm"))
						{
							if (selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react"))
							{
								reference = "@import '../node_modules/@syncfusion/ej2-js-es5/styles/" + selectedTheme + "';";
							}
							else
							{
								reference = "<link rel=\"stylesheet\" href=\"" + assetEntry.Value + "css/ej2/" + selectedTheme + "\" />";
							}
						}
						else if (int.Parse(buildVersion.Split('.')[0]) >= 18 && selectedProjectType.ToLower().Contains("blazor"))
						{
							reference = "<link rel=\"stylesheet\" href=\" _content/Syncfusion.Blazor/styles/" + selectedTheme + "\" />";
							js = "<script src=\"_content/Syncfusion.Blazor.Core/scripts/syncfusion-blazor.min.js\" type=\"text/javascript\"></script>";
						}
						else if (selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react"))
						{
							reference = "@import url('" + assetEntry.Value + "/ej2/" + assetEntryVersion + "/" + selectedTheme + "');";
						}
						else
						{
							reference = "<link rel=\"stylesheet\" href=\"" + assetEntry.Value + "/ej2/" + assetEntryVersion + "/" + selectedTheme + "\" />";
						}
					}
				}
				// The case labels are case-sensitive, unlike the lower-cased comparisons above.
				switch(selectedAsset)
				{
				case "CDN":
				{
					// Each matched tag is deleted only together with a following CRLF, and for the
					// first three patterns also a preceding LF. A tag that is not on its own
					// CRLF-terminated line stays.
					MatchCollection styles = Regex.Matches(layoutHTML, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</link>");
					if (styles.Count != 0)
					{
						foreach (Match cdnLink in styles)
						{
							layoutHTML = layoutHTML.Replace("\n" + cdnLink.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles2 = Regex.Matches(layoutHTML, "<link.*ej2.*></link>");
					if (styles2.Count != 0)
					{
						foreach (Match cdnLink2 in styles2)
						{
							layoutHTML = layoutHTML.Replace("\n" + cdnLink2.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles3 = Regex.Matches(layoutHTML, "<link.*ej2.*/>");
					if (styles3.Count != 0)
					{
						foreach (Match cdnLink3 in styles3)
						{
							layoutHTML = layoutHTML.Replace("\n" + cdnLink3.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles4 = Regex.Matches(layoutHTML, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>");
					if (styles4.Count != 0)
					{
						foreach (Match cdnLink4 in styles4)
						{
							layoutHTML = layoutHTML.Replace(cdnLink4.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles5 = Regex.Matches(layoutHTML, "<link.*Syncfusion.Blazor.*/>");
					if (styles5.Count != 0)
					{
						foreach (Match cdnLink5 in styles5)
						{
							layoutHTML = layoutHTML.Replace(cdnLink5.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles6 = Regex.Matches(layoutHTML, "<link.*Syncfusion.Blazor.*></link>");
					if (styles6.Count != 0)
					{
						foreach (Match cdnLink6 in styles6)
						{
							layoutHTML = layoutHTML.Replace(cdnLink6.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection scripts = Regex.Matches(layoutHTML, "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>");
					if (scripts.Count != 0)
					{
						foreach (Match cdnScript in scripts)
						{
							layoutHTML = layoutHTML.Replace(cdnScript.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection scripts2 = Regex.Matches(layoutHTML, "<script.*ej2.*></script>");
					if (scripts2.Count != 0)
					{
						foreach (Match cdnScript2 in scripts2)
						{
							layoutHTML = layoutHTML.Replace(cdnScript2.Value + "\r\n", string.Empty);
						}
					}
					// Strips 12, 8 or 4 spaces in front of </head>, checking the widest first, so
					// "        </head>" (8 spaces) becomes "</head>".
					layoutHTML = (layoutHTML.Contains(new string(' ', 12) + "</head>") ? layoutHTML.Replace(new string(' ', 12) + "</head>", "</head>") : (layoutHTML.Contains(new string(' ', 8) + "</head>") ? layoutHTML.Replace(new string(' ', 8) + "</head>", "</head>") : layoutHTML.Replace(new string(' ', 4) + "</head>", "</head>")));
					// If 4 spaces still precede </head>, the new line sits after them. Otherwise 4
					// spaces are added. Either way the inserted line is indented 4 spaces and
					// </head> ends up at column 0, so later inserts keep the same layout.
					layoutHTML = (layoutHTML.Contains(new string(' ', 4) + "</head>") ? layoutHTML.Replace("</head>", reference + "\r\n</head>") : layoutHTML.Replace("</head>", new string(' ', 4) + reference + "\r\n</head>"));
					// When js is empty (Blazor before 18), Contains("") is true and nothing is
					// added. For later Blazor the core script is added only once.
					if (selectedProjectType.ToLower().Contains("blazor") && !layoutHTML.Contains(js))
					{
						layoutHTML = (layoutHTML.Contains(new string(' ', 4) + "</head>") ? layoutHTML.Replace("</head>", js + "\r\n</head>") : layoutHTML.Replace("</head>", new string(' ', 4) + js + "\r\n</head>"));
					}
					else if (selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react"))
					{
						layoutHTML = layoutHTML.Replace("$indexPageThemes$", reference);
					}
					// Per-file scripts are added for non-Blazor projects and for Blazor before 18.
					// Later Blazor builds rely on the single core script instead.
					if (((int.Parse(buildVersion.Split('.')[0]) < 18 && selectedProjectType.ToLower().Contains("blazor")) || !selectedProjectType.ToLower().Contains("blazor")) && pages.Count != 0)
					{
						using (List<string>.Enumerator enumerator11 = pages.GetEnumerator())
						{
							while (enumerator11.MoveNext())
							{
								string script2 = enumerator11.Current;
								layoutHTML = (layoutHTML.Contains(new string(' ', 4) + "</head>") ? layoutHTML.Replace("</head>", script2 + "\r\n</head>") : layoutHTML.Replace("</head>", new string(' ', 4) + script2 + "\r\n</head>"));
							}
						}
					}
					// Bundle render lines mentioning ej2 are removed from the match start up to
					// the line feed. Newly inserted tags are not Render calls, so they survive
					// this step.
					string styles_Pattern = "@Styles.Render.*";
					string scripts_Pattern = "@Scripts.Render.*";
					MatchCollection cdn_styles = Regex.Matches(layoutHTML, styles_Pattern);
					MatchCollection cdn_scripts = Regex.Matches(layoutHTML, scripts_Pattern);
					if (cdn_scripts.Count > 0)
					{
						foreach (Match cdnScript3 in cdn_scripts)
						{
							if (cdnScript3.Value.ToString().ToLower().Contains("ej2"))
							{
								layoutHTML = layoutHTML.Replace(cdnScript3.Value.ToString(), string.Empty);
							}
						}
					}
					if (cdn_styles.Count > 0)
					{
						foreach (Match cdnStyles in cdn_styles)
						{
							if (cdnStyles.Value.ToString().ToLower().Contains("ej2"))
							{
								layoutHTML = layoutHTML.Replace(cdnStyles.Value.ToString(), string.Empty);
							}
						}
					}
					break;
				}
				// Runs the same removals as the CDN case, then puts the reference in the
				// Angular/React placeholder or before </head>, followed by the script tags.
				case "NPM":
				{
					MatchCollection npmStyleLinks = Regex.Matches(layoutHTML, "<link.*ej2.*></link>");
					if (npmStyleLinks.Count != 0)
					{
						foreach (Match npmStyleLink in npmStyleLinks)
						{
							layoutHTML = layoutHTML.Replace(npmStyleLink.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles7 = Regex.Matches(layoutHTML, "<link.*ej2.*/>");
					if (styles7.Count != 0)
					{
						foreach (Match npmLink in styles7)
						{
							layoutHTML = layoutHTML.Replace(npmLink.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection styles8 = Regex.Matches(layoutHTML, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</link>");
					if (styles8.Count != 0)
					{
						foreach (Match npmLink2 in styles8)
						{
							layoutHTML = layoutHTML.Replace(npmLink2.Value + "\r\n", string.Empty);
						}
					}
					string styles_Pattern2 = "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>";
					MatchCollection styles9 = Regex.Matches(layoutHTML, styles_Pattern2);
					if (styles9.Count != 0)
					{
						foreach (Match npmLink3 in styles9)
						{
							layoutHTML = layoutHTML.Replace(npmLink3.Value + "\r\n", string.Empty);
						}
					}
					string scripts_Pattern2 = "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>";
					MatchCollection scripts3 = Regex.Matches(layoutHTML, scripts_Pattern2);
					if (scripts3.Count != 0)
					{
						foreach (Match npmScript in scripts3)
						{
							layoutHTML = layoutHTML.Replace(npmScript.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection npmScriptTags = Regex.Matches(layoutHTML, "<script.*ej2.*></script>");
					if (npmScriptTags.Count != 0)
					{
						foreach (Match npmScriptTag in npmScriptTags)
						{
							layoutHTML = layoutHTML.Replace(npmScriptTag.Value + "\r\n", string.Empty);
						}
					}
					string styles_Pattern3 = "@Styles.Render.*";
					string scripts_Pattern3 = "@Scripts.Render.*";
					MatchCollection npm_styles = Regex.Matches(layoutHTML, styles_Pattern3);
					MatchCollection npm_scripts = Regex.Matches(layoutHTML, scripts_Pattern3);
					if (npm_scripts.Count > 0)
					{
						foreach (Match npmScript2 in npm_scripts)
						{
							if (npmScript2.Value.ToString().ToLower().Contains("ej2"))
							{
								layoutHTML = layoutHTML.Replace(npmScript2.Value.ToString(), string.Empty);
							}
						}
					}
					if (npm_styles.Count > 0)
					{
						foreach (Match npmStyles in npm_styles)
						{
							if (npmStyles.Value.ToString().ToLower().Contains("ej2"))
							{
								layoutHTML = layoutHTML.Replace(npmStyles.Value.ToString(), string.Empty);
							}
						}
					}
					layoutHTML = (layoutHTML.Contains(new string(' ', 12) + "</head>") ? layoutHTML.Replace(new string(' ', 12) + "</head>", "</head>") : (layoutHTML.Contains(new string(' ', 8) + "</head>") ? layoutHTML.Replace(new string(' ', 8) + "</head>", "</head>") : layoutHTML.Replace(new string(' ', 4) + "</head>", "</head>")));
					if (selectedProjectType.ToLower().Contains("angular") || selectedProjectType.ToLower().Contains("react"))
					{
						layoutHTML = layoutHTML.Replace("$indexPageThemes$", reference);
					}
					else
					{
						layoutHTML = (layoutHTML.Contains(new string(' ', 4) + "</head>") ? layoutHTML.Replace("</head>", reference + "\r\n</head>") : layoutHTML.Replace("</head>", new string(' ', 4) + reference + "\r\n</head>"));
					}
					if (pages.Count != 0)
					{
						using (List<string>.Enumerator enumerator23 = pages.GetEnumerator())
						{
							while (enumerator23.MoveNext())
							{
								string script3 = enumerator23.Current;
								layoutHTML = (layoutHTML.Contains(new string(' ', 4) + "</head>") ? layoutHTML.Replace("</head>", script3 + "\r\n</head>") : layoutHTML.Replace("</head>", new string(' ', 4) + script3 + "\r\n</head>"));
							}
						}
					}
					break;
				}
				// Assets served from the project itself. MVC gets bundle Render calls under
				// ~/Content/ej2 and ~/Scripts/ej2, and other platforms get tags under ~/css/ej2
				// and ~/js/ej2. These are placed directly before </head> without indentation.
				case "NuGet":
				case "Installed Location":
				{
					MatchCollection nugetStyleLinks = Regex.Matches(layoutHTML, "<link.*ej2.*></link>");
					if (nugetStyleLinks.Count != 0)
					{
						foreach (Match nugetStyleLink in nugetStyleLinks)
						{
							layoutHTML = layoutHTML.Replace(nugetStyleLink.Value + "\r\n", string.Empty);
						}
					}
					MatchCollection scripts4 = Regex.Matches(layoutHTML, "<script.*ej2.*></script>");
					if (scripts4.Count != 0)
					{
						foreach (Match nugetScript in scripts4)
						{
							layoutHTML = layoutHTML.Replace(nugetScript.Value + "\r\n", string.Empty);
						}
					}
					string styles_Pattern4 = "<link.*ej2.*/>";
					MatchCollection styles10 = Regex.Matches(layoutHTML, styles_Pattern4);
					if (styles10.Count != 0)
					{
						foreach (Match nugetLink in styles10)
						{
							layoutHTML = layoutHTML.Replace(nugetLink.Value + "\r\n", string.Empty);
						}
					}
					string styles_Pattern5 = "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</link>";
					MatchCollection styles11 = Regex.Matches(layoutHTML, styles_Pattern5);
					if (styles11.Count != 0)
					{
						foreach (Match nugetLink2 in styles11)
						{
							layoutHTML = layoutHTML.Replace(nugetLink2.Value + "\r\n", string.Empty);
						}
					}
					string styles_Pattern6 = "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>";
					MatchCollection styles12 = Regex.Matches(layoutHTML, styles_Pattern6);
					if (styles12.Count != 0)
					{
						foreach (Match nugetLink3 in styles12)
						{
							layoutHTML = layoutHTML.Replace(nugetLink3.Value + "\r\n", string.Empty);
						}
					}
					string scripts_Pattern3 = "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>";
					MatchCollection scripts5 = Regex.Matches(layoutHTML, scripts_Pattern3);
					if (scripts5.Count != 0)
					{
						foreach (Match nugetScript2 in scripts5)
						{
							layoutHTML = layoutHTML.Replace(nugetScript2.Value + "\r\n", string.Empty);
						}
					}
					string cdn_styles_Pattern = "@Styles.Render.*";
					string cdn_scripts_Pattern = "@Scripts.Render.*";
					MatchCollection cdn_styles2 = Regex.Matches(layoutHTML, cdn_styles_Pattern);
					MatchCollection cdn_scripts2 = Regex.Matches(layoutHTML, cdn_scripts_Pattern);
					if (cdn_scripts2.Count > 0)
					{
						foreach (Match cdnScript4 in cdn_scripts2)
						{
							if (cdnScript4.Value.ToString().ToLower().Contains("ej2"))
							{
								layoutHTML = layoutHTML.Replace(cdnScript4.Value.ToString(), string.Empty);
							}
						}
					}
					if (cdn_styles2.Count > 0)
					{
						foreach (Match cdnStyles2 in cdn_styles2)
						{
							if (cdnStyles2.Value.ToString().ToLower().Contains("ej2"))
							{
								layoutHTML = layoutHTML.Replace(cdnStyles2.Value.ToString(), string.Empty);
							}
						}
					}
					layoutHTML = (layoutHTML.Contains(new string(' ', 12) + "</head>") ? layoutHTML.Replace(new string(' ', 12) + "</head>", "</head>") : (layoutHTML.Contains(new string(' ', 8) + "</head>") ? layoutHTML.Replace(new string(' ', 8) + "</head>", "</head>") : layoutHTML.Replace(new string(' ', 4) + "</head>", "</head>")));
					layoutHTML = (targetPlatform.Equals(PlatFormName.MVC.ToString()) ? layoutHTML.Replace("</head>", "@Styles.Render(\"~/Content/ej2/" + selectedTheme + "\")\r\n</head>") : layoutHTML.Replace("</head>", "<link rel=\"stylesheet\" href=\"~/css/ej2/" + selectedTheme + "\" />\r\n</head>"));
					using (List<string>.Enumerator enumerator31 = this.GetScriptFilesList(targetPlatform.ToString(), false, selectedProjectType).GetEnumerator())
					{
						while (enumerator31.MoveNext())
						{
							string styles13 = enumerator31.Current;
							layoutHTML = (targetPlatform.Equals(PlatFormName.MVC.ToString()) ? layoutHTML.Replace("</head>", "@Scripts.Render(\"~/Scripts/ej2/" + styles13 + "\")\r\n</head>") : layoutHTML.Replace("</head>", "<script src=\"~/js/ej2/" + styles13 + "\"></script>\r\n</head>"));
						}
					}
					break;
				}
				}
				Thread.Sleep(500);
				File.WriteAllText(layoutPage, layoutHTML);
			}
		}

		/// <summary>
		/// Adds both defaults only when neither key is present. A map holding just one of them is
		/// left as is, so the other asset type finds no entry and builds no tags. The NPM base "~/"
		/// is app-relative, which is why NPM tags come out as "~/js/ej2/..." and "~/css/ej2/...".
		/// </summary>
		public void LoadAssetEntries(IDictionary<string, string> _AssetEntries)
		{
			if (!_AssetEntries.ContainsKey("CDN") && !_AssetEntries.ContainsKey("NPM"))
			{
				_AssetEntries.Add("CDN", "https://cdn.syncfusion.com");
				_AssetEntries.Add("NPM", "~/");
			}
		}
	}

}
