/*
 * Rewrites version numbers in a project's web.config assembly binding redirects, and manages the
 * npm package and the static script and style files that the client-side controls need. The
 * web.config path applies to MVC projects only. For other projects, InstallSyncfusionNPM either
 * writes a fresh package.json, runs npm, and copies the built files into wwwroot, or, for Angular
 * and React templates, patches the version in the template's package.json. In the patching case
 * the version comes from a release-version web API when the machine is online, and from the studio
 * version otherwise. removeExisistingCoreAssetEntries edits the shared _Layout.cshtml so that it
 * keeps either the CDN links or the local links, not both. Several methods set the process-wide
 * current directory before starting npm through cmd.exe.
 */
using EnvDTE;
using EnvDTE80;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using log4net;
using Newtonsoft.Json;
using VSLangProj;
using Process = System.Diagnostics.Process;

namespace WebProjectWizardBase
{
    public partial class ProjectWizardBase
    {
        //Edit web.config file method
        public void EditWebConfigFile(string configPath, VSProject vS, PlatFormName platform, string version, string mvcVersion)
        {
            // Any failure in reading, parsing or writing ends in a single message box, and the
            // file is then left as it was on disk.
            try
            {
                if (platform == PlatFormName.MVC)
                {
                    string webConfigStr = File.ReadAllText(configPath);
                    string latestPackageVersion = (version.Split('.').Length > 3) ? version : version + ".0";
                    string replaceVersion = (mvcVersion.ToLower().Contains("mvc5")) ? latestPackageVersion.Split('.')[0] + "." + latestPackageVersion.Split('.')[1] + "450." + latestPackageVersion.Split('.')[2] + "." + latestPackageVersion.Split('.')[3] : latestPackageVersion.Split('.')[0] + "." + latestPackageVersion.Split('.')[1] + "400." + latestPackageVersion.Split('.')[2] + "." + latestPackageVersion.Split('.')[3];
                    // Finds each dependentAssembly block whose assemblyIdentity name contains the
                    // vendor word. The block must hold exactly one bindingRedirect and nothing
                    // else.
                    string pattern = "<dependentAssembly>\\s*<assemblyIdentity[^>]+name=\"[^\"]*Syncfusion[^\"]*\"[^>]+>\\s*<bindingRedirect[^>]+>\\s*</dependentAssembly>";
                    MatchCollection matches = Regex.Matches(webConfigStr, pattern);
                    if (matches.Count != 0)
                    {
                        foreach (Match match3 in matches)
                        {

                            // Matches a four-part dotted version inside one block. Such a block
                            // usually holds both the old-version range and the new version.
                            string pattern2 = @"[\d]{1,2}\.[\d]{1,4}\.[\d]{1,2}(?:\.[\d]{1,2})";
                            MatchCollection syncfusion = Regex.Matches(match3.Value, pattern2);
                            // When the first version in the block starts with "0" (for example a
                            // range starting at zero), the second match is taken as the version to
                            // replace.
                            Match matchExact = (syncfusion[0].Value.StartsWith("0")) ? syncfusion[1] : syncfusion[0];
                            if (null != matchExact.Value)
                            {
                                string initialVersionFormat = matchExact.Value;
                                string[] splitInitialVersionFormat = initialVersionFormat.Split('.');
                                // The rest of the chain looks at the second part of the existing
                                // version. A 460 or 451 anywhere in it always gets replaced by
                                // replaceVersion.
                                if (splitInitialVersionFormat[1].Contains("460") || splitInitialVersionFormat[1].Contains("451"))
                                {
                                    string replacement = match3.Value.Replace(matchExact.Value, replaceVersion);
                                    // string.Replace swaps every identical copy of this block in
                                    // the file, not just the current match.
                                    webConfigStr = webConfigStr.Replace(match3.Value, replacement);
                                }
                                else if ((splitInitialVersionFormat[1].Length > 1) && (splitInitialVersionFormat[1].Length >= 3) && (splitInitialVersionFormat[1].Substring(1, 3).Contains("450")) && matchExact.Value != replaceVersion)
                                {
                                    string replacement1 = match3.Value.Replace(matchExact.Value, replaceVersion);
                                    webConfigStr = webConfigStr.Replace(match3.Value, replacement1);
                                }
                                else if ((splitInitialVersionFormat[1].Length > 1) && (splitInitialVersionFormat[1].Length >= 3) && (splitInitialVersionFormat[1].Substring(1, 3).Contains("400")))
                                {
                                    // With a "400" block and a major version above 20, blocks for
                                    // the named assemblies get the plain package version. All
                                    // other blocks get replaceVersion.
                                    if (Int32.Parse(latestPackageVersion.Split('.')[0]) > 20)
                                    {
                                        if (match3.Value.Contains("Syncfusion.EJ2") || match3.Value.Contains("Syncfusion.EJ2.PdfViewer") || match3.Value.Contains("Syncfusion.EJ2.DocumentEditor") || match3.Value.Contains("Syncfusion.EJ2.Spreadsheet"))
                                        {
                                            string replacement = match3.Value.Replace(matchExact.Value, latestPackageVersion);
                                            webConfigStr = webConfigStr.Replace(match3.Value, replacement);
                                        }
                                        else
                                        {
                                            string replacement = match3.Value.Replace(matchExact.Value, replaceVersion);
                                            webConfigStr = webConfigStr.Replace(match3.Value, replacement);
                                        }
                                    }
                                    else
                                    {
                                        string replacement = match3.Value.Replace(matchExact.Value, replaceVersion);
                                        webConfigStr = webConfigStr.Replace(match3.Value, replacement);
                                    }
                                }
                                else if(((splitInitialVersionFormat[1].Length >= 3) && 
                                    !(splitInitialVersionFormat[1].Substring(1, 3).Contains("460")) 
                                    && !(splitInitialVersionFormat[1].Substring(1, 3).Contains("451"))
                                    && !(splitInitialVersionFormat[1].Substring(1, 3).Contains("400"))
                                    && !(splitInitialVersionFormat[1].Substring(1, 3).Contains("450")))
                                    || splitInitialVersionFormat[1].Length==1)
                                {
                                    string replacement = "";
                                    if (Int32.Parse(latestPackageVersion.Split('.')[0]) > 20)
                                    {
                                        replacement = latestPackageVersion;
                                    }
                                    else
                                    {
                                        replacement = (mvcVersion.ToLower().Contains("mvc5")) ? latestPackageVersion.Split('.')[0] + "." + latestPackageVersion.Split('.')[1] + "500." + latestPackageVersion.Split('.')[2] + "." + latestPackageVersion.Split('.')[3] : latestPackageVersion.Split('.')[0] + "." + latestPackageVersion.Split('.')[1] + "400." + latestPackageVersion.Split('.')[2] + "." + latestPackageVersion.Split('.')[3];
                                    }
                                    string replacement2 = match3.Value.Replace(matchExact.Value, replacement);
                                    webConfigStr = webConfigStr.Replace(match3.Value, replacement2);
                                }
                            }
                        }
                    }
                    // The file is written back even when no block matched. Platforms other than
                    // MVC leave the file untouched.
                    File.WriteAllText(configPath, webConfigStr);
                }
            }
            catch (Exception)
            {
                // ShowMessage is a class member. The exception itself is not logged here.
                ShowMessage("An Exception has been thrown while modify the web configuration file");
            }
        }

        //Uninstall Syncfusion EJ2 Method
        public void UninstallSyncfusionNPM(Project project , string NPMInstallerPath, DTE2 dte, string buildVersion)
        {
            try
            {
                var installVersion = buildVersion.Split('.');
                string packageName = string.Empty;
                if ((Int32.Parse(installVersion[0]) == 16 && Int32.Parse(installVersion[1]) >= 3) || Int32.Parse(installVersion[0]) > 16)
                {
                    packageName = "@syncfusion/ej2-js-es5";
                }
                else
                {
                    packageName = "@syncfusion/ej2";
                }
                // Nothing is uninstalled when package.json is missing or the connectivity check
                // fails.
                if (File.Exists(NPMInstallerPath + "\\package.json") && CheckForInternetConnection())
                {
                    Process process = new Process();
                    process.StartInfo.FileName = "cmd.exe";
                    // cmd /c runs the npm command and then closes. --save-dev also removes the
                    // entry from devDependencies in package.json.
                    string args = "/c npm uninstall " + packageName + " --save-dev";
                    process.StartInfo.Arguments = args;
                    process.StartInfo.RedirectStandardError = false;
                    process.StartInfo.RedirectStandardOutput = false;
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // This changes the current directory for the whole Visual Studio process, and
                    // it stays changed after the method returns. npm runs against the package.json
                    // found there.
                    Environment.CurrentDirectory = NPMInstallerPath;
                    try
                    {
                        dte.StatusBar.Text = "Syncfusion: " + project.Name + ", Uninstalling Syncfusion EJ2 NPM ...";
                        process.Start();
                        // Blocks the calling thread until npm exits. Failures to start are
                        // swallowed by the inner catch, so only parse errors reach the message
                        // box.
                        process.WaitForExit();
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception)
            {
                ShowMessage("An Exception has been thrown while adding Syncfusion EJ2 NPM to the project");
            }
        }

        /// <summary>
        /// Deletes the es5 package line from the package.json in ProjectPath, if the file exists.
        /// The file is rewritten only when an entry was found.
        /// </summary>
        public void removeNpmEntry(string ProjectPath)
        {
            string packagePath = ProjectPath + "\\package.json";
            if(File.Exists(packagePath))
            {
                string packageContent = File.ReadAllText(packagePath);
                // Only the es5 entry is removed, and the text is replaced wholesale. One comma
                // next to the entry is removed with it.
                Match es5Entry = Regex.Match(packageContent, ",\\s*\"@syncfusion/ej2-js-es5\":\\s*\"[^\"]*\"|\"@syncfusion/ej2-js-es5\":\\s*\"[^\"]*\"\\s*,|\"@syncfusion/ej2-js-es5\":\\s*\"[^\"]*\"");
                if (es5Entry.Success)
                {
                    // Replace removes every copy of the matched text, including any comma captured
                    // with it.
                    packageContent = packageContent.Replace(es5Entry.Value, string.Empty);
                    File.WriteAllText(packagePath, packageContent);
                }
            }
        }

        /// <summary>
        /// Returns false only when package.json already holds the exact text "name":"version" with
        /// no spaces around the colon. It returns true when the file is missing, when the entry is
        /// absent, and when the entry is formatted differently. Callers treat true as meaning
        /// "install needed".
        /// </summary>
        public bool checkAlreadyInstalledNPM(string NPMInstallerPath, string npmName, string npmVersion)
        {
            if(File.Exists(NPMInstallerPath+"\\package.json"))
            {
                string currentPackageContent = File.ReadAllText(NPMInstallerPath + "\\package.json");
                if(currentPackageContent.Contains("\"" + npmName + "\":\"" + npmVersion + "\""))
                {
                    return false;
                }
            }
            return true;
        }

        //Adding Syncfusion EJ2 Method
        public void InstallSyncfusionNPM(Project project, string NPMInstallerPath, DTE2 dte, string studioVersion, string selectedProjectType, bool isCallingFromTestAutomation, ASPNETCoreVersion coreVersion)
        {
            try
            {
                string packageName = string.Empty;
                string EJVersion = string.Empty;
                var installStudioVersion = studioVersion.Split('.');
                string getNpmVersion = string.Empty;
                string actualVersion = string.Empty;
                string version = string.Empty;
                List<string> finalVersion = new List<string>();
                if (!string.IsNullOrEmpty(studioVersion))
                {
                    if (installStudioVersion.Length > 3)
                    {
                        EJVersion = studioVersion.Replace("." + studioVersion.Split('.')[2] + ".", ".");
                    }
                    else
                    {
                        EJVersion = studioVersion;
                    }
                }
                // Same 16.3 threshold as in uninstall. getNpmVersion holds the folder inside
                // node_modules/@syncfusion where the built scripts live for the chosen package.
                if ((Int32.Parse(installStudioVersion[0]) == 16 && Int32.Parse(installStudioVersion[1]) >= 3) || Int32.Parse(installStudioVersion[0]) > 16)
                {
                    packageName = "@syncfusion/ej2-js-es5";
                    getNpmVersion = "ej2-js-es5\\scripts\\";
                }
                else
                {
                    packageName = "@syncfusion/ej2";
                    getNpmVersion = @"ej2\dist\";
                }
                // isBetaBuild is a class member. Beta builds get "-beta", giving for example
                // "20.1.47-beta", both in package.json and in the npm argument.
                if (isBetaBuild(studioVersion))
                {
                    EJVersion += "-beta";
                }

                // All the work below is skipped when package.json already names this package and
                // version.
                if(checkAlreadyInstalledNPM(NPMInstallerPath, packageName, EJVersion))
                {
                    // Templates other than Angular and React get a package.json overwritten from
                    // scratch, holding only this package as a devDependency.
                    if (!selectedProjectType.ToLower().Contains("angular") && !selectedProjectType.ToLower().Contains("react"))
                    {
                        using (StreamWriter file = File.CreateText(NPMInstallerPath + "\\package.json"))
                        {
                            file.WriteLine("{");
                            file.WriteLine("\"version\":\"1.0.0\",");
                            file.WriteLine("\"name\":\"asp.net\",");
                            file.WriteLine("\"private\":true,");
                            file.WriteLine("\"devDependencies\":{");
                            file.WriteLine("\"" + packageName + "\":\"" + EJVersion + "\"");
                            file.WriteLine("}");
                            file.WriteLine("}");
                        }
                        if(!isCallingFromTestAutomation)
                        {
                            // Registering the file with the DTE project is skipped under test
                            // automation, where no real project is loaded.
                            project.ProjectItems.AddFromFile(NPMInstallerPath + "\\package.json");
                        }
                        // npm runs only with a connection and when the version text is limited to
                        // word characters, dots and hyphens. This keeps the text passed to cmd.exe
                        // to those characters.
                        if (CheckForInternetConnection() && Regex.IsMatch(EJVersion, @"^[\w.\-]+$"))
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = "cmd.exe";
                            string args = "/c npm  install " + packageName + "@" + EJVersion;
                            process.StartInfo.Arguments = args;
                            process.StartInfo.RedirectStandardError = false;
                            process.StartInfo.RedirectStandardOutput = false;
                            process.StartInfo.UseShellExecute = true;
                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // As in uninstall, this changes the process-wide current directory so
                            // that npm installs into this folder's node_modules.
                            Environment.CurrentDirectory = NPMInstallerPath;
                            try
                            {
                                dte.StatusBar.Text = "Syncfusion: " + project.Name + ", Adding Syncfusion EJ2 NPM to the project...";
                                process.Start();
                                process.WaitForExit();
                            }
                            catch (Exception e)
                            {
                                // A failed npm start is logged with log4net, using
                                // log4netConfigPath from the class, and setup then continues.
                                SyncfusionLogger.Logger(project.FullName, e, LogManager.GetLogger(typeof(ProjectWizardBase)), log4netConfigPath, project.Name);
                            }
                        }

                        // Assets are copied only when npm produced node_modules/@syncfusion.
                        // Path.Combine accepts the relative folder held in getNpmVersion, even
                        // though it ends with a backslash.
                        if (Directory.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion")))
                        {
                            // Scripts are copied only when wwwroot/js/ej2 does not exist yet, so
                            // an existing folder is never refreshed. ej2.min.js is required, and
                            // the interop script is copied only when present.
                            if (!Directory.Exists(Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2")))
                            {
                                Directory.CreateDirectory(Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "ej2.min.js"), Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2", "ej2.min.js"));
                                if (File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "ejs.introp.min.js")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "ejs.introp.min.js"), Path.Combine(NPMInstallerPath, "wwwroot", "js", "ej2", "ejs.introp.min.js"));
                                }
                            }
                            // Switches the source folder to the styles: "ej2-js-es5\scripts\"
                            // becomes "ej2-js-es5\styles\", and "ej2\dist\" becomes "ej2\\". The
                            // older package keeps its themes at its root.
                            if (packageName.Contains("ej2-js-es5"))
                            {
                                getNpmVersion = getNpmVersion.Replace("scripts", "styles");
                            }
                            else
                            {
                                getNpmVersion = getNpmVersion.Replace("dist", string.Empty);
                            }
                            // The four base themes must exist or File.Copy throws, which ends in
                            // the generic message. The newer themes are copied only if present.
                            if (!Directory.Exists(Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2")))
                            {
                                Directory.CreateDirectory(Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "bootstrap.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "bootstrap.css"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "material.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "material.css"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "highcontrast.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "highcontrast.css"));
                                File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "fabric.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "fabric.css"));
                                if (File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "bootstrap4.css")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "bootstrap4.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "bootstrap4.css"));
                                }
                                if (File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "tailwind.css")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "tailwind.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "tailwind.css"));
                                }
                                if (File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "fluent.css")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "fluent.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "fluent.css"));
                                }
                                if (File.Exists(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "bootstrap5.css")))
                                {
                                    File.Copy(Path.Combine(NPMInstallerPath, "node_modules", "@syncfusion", getNpmVersion, "bootstrap5.css"), Path.Combine(NPMInstallerPath, "wwwroot", "css", "ej2", "bootstrap5.css"));
                                }
                            }
                        }
                        else if (selectedProjectType.ToLower().Contains("blazor webassembly app"))
                        {
                            string packageContent = File.ReadAllText(NPMInstallerPath + "\\package.json");
                            // Removes the package entry and every closing brace. This leaves the
                            // devDependencies object open, so the lines appended below can add
                            // entries and close both objects.
                            File.WriteAllText(NPMInstallerPath + "\\package.json", packageContent.Replace("\"" + packageName + "\":\"" + EJVersion + "\"", "")
                                .Replace("}", ""));
                            using (StreamWriter file = File.AppendText(NPMInstallerPath + "\\package.json"))
                            {
                                file.WriteLine("\"" + packageName + "\":\"" + EJVersion + "\",");
                                file.WriteLine("\"gulp\":\"4.0.2\",");
                                file.WriteLine("\"shelljs\":\"0.8.3\",");
                                file.WriteLine("\"requirejs\":\"2.3.6\"");
                                file.WriteLine("}");
                                file.WriteLine("}");
                            }
                            // The generated gulpfile binds its ship-files task to BeforeBuild. The
                            // task copies all es5 scripts and styles into wwwroot, using the es5
                            // paths whatever packageName was chosen.
                            using (StreamWriter file = File.CreateText(NPMInstallerPath + "\\gulpfile.js"))
                            {
                                file.WriteLine("/// <binding BeforeBuild='ship-files' />");
                                file.WriteLine("var gulp = require('gulp');");
                                file.WriteLine("var shelljs = require('shelljs');");
                                file.WriteLine("gulp.task('ship-files', function (done) {");
                                file.WriteLine("  shelljs.mkdir('-p', __dirname + '/wwwroot/js/ej2');");
                                file.WriteLine("  shelljs.mkdir('-p', __dirname + '/wwwroot/css/ej2');");
                                file.WriteLine("  shelljs.cp('-r', __dirname + '/node_modules/@syncfusion/ej2-js-es5/scripts/*', __dirname + '/wwwroot/js/ej2');");
                                file.WriteLine("  shelljs.cp('-r', __dirname + '/node_modules/@syncfusion/ej2-js-es5/styles/*', __dirname + '/wwwroot/css/ej2');");
                                file.WriteLine("done();");
                                file.WriteLine("});");
                            }
                            project.ProjectItems.AddFromFile(NPMInstallerPath + "\\gulpfile.js");
                        }

                    }
                    else
                    {
                        // Angular and React templates keep package.json either in the project root
                        // or in ClientApp. The root file wins when both exist.
                        string packagePath = NPMInstallerPath + "\\package.json";
                        if(!File.Exists(packagePath) && File.Exists(NPMInstallerPath+ "\\ClientApp\\package.json"))
                        {
                            packagePath = NPMInstallerPath + "\\ClientApp\\package.json";
                        }
                        string packageValue = File.ReadAllText(packagePath);
                        // Only the first line naming a vendor package is matched. The greedy
                        // pattern captures the text between the last pair of quotes on that line,
                        // for example ^20.1.47 from "@syncfusion/ej2-angular-grids": "^20.1.47".
                        Match match = Regex.Match(packageValue, "@syncfusion.*\"(.*)\"");
                        if (match.Success && CheckForInternetConnection())
                        {
                            string apiBaseUrl = "https://websiteapi.vendor.example/";

                            var request1 = (HttpWebRequest)WebRequest.Create(apiBaseUrl + "release-version/get/studio");
                            // A client-credentials token is requested before the release-version
                            // call and sent as a Bearer header. GetAccessToken returns null on
                            // failure, and the exception that follows here is caught by the outer
                            // catch.
                            Token token = GetAccessToken(apiBaseUrl, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET");
                            request1.Headers.Add("Authorization", "Bearer " + token.AccessToken);
                            request1.ContentType = "application/json";
                            var response1 = (HttpWebResponse)request1.GetResponse();
                            string content = new StreamReader(response1.GetResponseStream()).ReadToEnd();
                            // Matches version numbers in the response with a one-digit second
                            // part. The lazy tail extends each match to the next quote, which is
                            // stripped below.
                            string pattern1 = "[\\d]{1,2}\\.[\\d]\\.[\\d]{1,2}(?:\\.[\\d]{1,2})?(?:(?:.*?\\r?\\n*\\s*)*)\"";
                            MatchCollection matches = Regex.Matches(content, pattern1);
                            foreach (Match match1 in matches)
                            {
                                // Keeps only versions from 16.3 onward. Each kept version has its
                                // quotes removed and " - Beta" turned into "-beta". For four-part
                                // versions the third part is dropped, as was done for EJVersion.
                                if (((Convert.ToInt32(match1.Value.Split('.')[0]) == 16 && Convert.ToInt32(match1.Value.Split('.')[1]) > 2) || (Convert.ToInt32(match1.Value.Split('.')[0]) > 16)))
                                {
                                    if(match1.Value.Split('.').Length>3)
                                    {
                                        finalVersion.Add(match1.Value.Replace("\"", String.Empty).Replace(" - Beta", "-beta").Replace("." + match1.Value.Split('.')[2] + ".", "."));
                                    }
                                    else
                                    {
                                        finalVersion.Add(match1.Value.Replace("\"", String.Empty).Replace(" - Beta", "-beta"));
                                    }
                                }
                            }
                            // The first kept version in response order is used. An empty list
                            // throws, which ends in the generic message.
                            actualVersion = finalVersion[0];
                            // The ASP.NET Core 5.0 Angular template carries a "$Version$" token in
                            // place of a version number. Every other case replaces the captured
                            // version text.
                            if(coreVersion.ToString()== "ASPNETCore50" && selectedProjectType== "Syncfusion Angular")
                            {
                                packageValue = packageValue.Replace("$Version$", actualVersion);
                            }
                            else
                            {
                                // Replace changes every occurrence of the captured version text in
                                // the file. Other packages pinned to the same text therefore move
                                // to the new caret version too.
                                packageValue = (selectedProjectType == "Syncfusion Angular") ? packageValue.Replace(match.Groups[1].Value, "^" + actualVersion) : packageValue.Replace(match.Groups[1].Value, "^" + actualVersion);
                            }
                        }
                        else if(match.Success)
                        {
                            if(coreVersion.ToString()=="ASPNETCore50" && selectedProjectType == "Syncfusion Angular")
                            {
                                packageValue = packageValue.Replace("$Version$", EJVersion);
                            }
                            else
                            {
                                packageValue = (selectedProjectType == "Syncfusion Angular") ? packageValue.Replace(match.Groups[1].Value, "^" + EJVersion) : packageValue.Replace(match.Groups[1].Value, "^" + EJVersion);
                            }
                        }
                        File.WriteAllText(packagePath, packageValue);
                    }
                }
            }
            catch (Exception)
            {
                ShowMessage("An Exception has been thrown while adding Syncfusion EJ2 NPM to the project");
            }
        }

        /// <summary>
        /// Posts a form-encoded client-credentials grant to apiBaseUrl + "token" and deserializes
        /// the JSON reply into Token. It blocks on .Result, and any exception yields null instead
        /// of being thrown.
        /// </summary>
        public static Token GetAccessToken(string apiBaseUrl, string clientId, string clientSecret)
        {
            try
            {
                var tokenEndPoint = "token";
                var request = new HttpRequestMessage(HttpMethod.Post, apiBaseUrl + tokenEndPoint);

                var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("grant_type", "client_credentials"),
                        new KeyValuePair<string, string>("client_id", clientId),
                        new KeyValuePair<string, string>("client_secret", clientSecret),
                    };

                request.Content = new FormUrlEncodedContent(keyValues);

                var client = new HttpClient();

                // Waits synchronously for the HTTP response, so the calling thread is blocked for
                // the whole request.
                var result = client.SendAsync(request).Result;
                return JsonConvert.DeserializeObject<Token>(result.Content.ReadAsStringAsync().Result);

            }
            catch (Exception)
            {
                return null;
            }

          
        }

        //Remove Syncfusion EJ2 Method exisisting Entry
        public string removeExisistingCoreAssetEntries(string projectPath, string selectedAsset, string cmbversionselectedItem)
        {
            string path = string.Empty;
            string assetName = string.Empty;
            string content = string.Empty;
            // Uses the MVC layout under Views/Shared when it exists, and falls back to the Razor
            // Pages layout. If neither exists, nothing is changed and an empty string is returned.
            path = (File.Exists(projectPath + "\\Views\\Shared\\_Layout.cshtml")) ? projectPath + "\\Views\\Shared\\_Layout.cshtml" : projectPath + "\\Pages\\Shared\\_Layout.cshtml";
            if (File.Exists(path))
            {
                content = File.ReadAllText(path);
                //To remove the Stylesheet Local import
                if (selectedAsset.ToLower().Contains("cdn"))
                {
                    Match match3 = Regex.Match(content, "<link\\s*.*~/css/ej2/(.*?)\"\\s*/>");
                    if (match3.Success)
                    {
                        // Each removal matches the tag followed by "\r\n". A tag ending a file
                        // with other line endings is left in place.
                        content = content.Replace(match3.Value + "\r\n", string.Empty);
                        assetName = match3.Groups[1].ToString();
                    }
                    //To remove the ScriptSheet Local import
                    Match match4 = Regex.Match(content, "<script\\s*.*~/js/ej2/(.*?)\"\\s*>\\s*</script>");
                    if (match4.Success)
                    {
                        content = content.Replace(match4.Value + "\r\n", string.Empty);
                    }
                    //To edit the CDN link
                    Match match5 = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)/.*?\"\\s*/>");
                    if (match5.Success)
                    {
                        string cmbversionselectedItems = cmbversionselectedItem.ToString().Replace("." + cmbversionselectedItem.ToString().Split('.')[2] + ".", ".");
                        if (isBetaBuild(selectedComboVersion))
                        {
                            cmbversionselectedItems += "-beta";
                        }
                        // Replaces every occurrence of the old CDN version text in the layout, so
                        // both the style and the script CDN URLs are moved.
                        content = content.Replace(match5.Groups[1].Value, cmbversionselectedItems);
                    }

                    // The layout is written back even when none of the patterns matched.
                    File.WriteAllText(path, content);
                    return assetName;
                }
                else
                {
                    // For local assets, the greedy path captures the last URL segment, for example
                    // "material.css" from a CDN URL ending in "/20.1.47/material.css". When the
                    // URL has no further slash, the second pattern takes everything after "ej2/".
                    Match match6 = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/.*/(.*?)\"\\s*/>");
                    if (match6.Success)
                    {
                        content = content.Replace(match6.Value + "\r\n", string.Empty);
                        assetName = match6.Groups[1].ToString();
                    }
                    else
                    {
                        Match match7 = Regex.Match(content, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>");
                        if (match7.Success)
                        {
                            content = content.Replace(match7.Value + "\r\n", string.Empty);
                            assetName = match7.Groups[1].ToString();
                        }
                    }
                    // The CDN script tag is removed as well. Local links are not added here, and
                    // the returned name is the caller's only result.
                    Match match8 = Regex.Match(content, "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>");
                    if (match8.Success)
                    {
                        content = content.Replace(match8.Value + "\r\n", string.Empty);
                    }
                    File.WriteAllText(path, content);
                }
            }
            // An empty string means no matching stylesheet was found, or the layout file did not
            // exist.
            return assetName;
        }
    }
}
