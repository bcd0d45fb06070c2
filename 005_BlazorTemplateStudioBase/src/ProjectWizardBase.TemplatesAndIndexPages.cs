/*
 * Edits the files of a newly generated web project. It replaces placeholder tokens in text files,
 * renders text templates into a temp folder, picks template and sample-XML locations by platform,
 * and builds sample-link markup that it puts into index or navigation pages. FindAndReplace is the
 * shared step: the other editing methods build a string and pass a file, a token and that string
 * to it, so a file without the token is left as it was. The index-page builders walk product
 * elements whose Category children may hold SampleNode children, and they call one link formatter
 * per link. Most public methods catch every exception and log it, so a failure leaves the target
 * file partly or wholly unedited and does not stop the caller.
 */
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio.TextTemplating;
using Newtonsoft.Json.Linq;
using NuGet.VisualStudio;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using CustomCmdLineHost = WebProjectWizardBase.CustomCmdLineHost;
namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// Writes the version of the named package, taken from the solution's packages.config, into
        /// the $PackageVersion$ token of viewConfigPath. It writes through the non-BOM branch of
        /// FindAndReplace. If packages.config cannot be found or loaded, the exception is logged
        /// and the view config keeps its token.
        /// </summary>
        public void ReplacePackageVersion(DTE2 dte, string package, string viewConfigPath)
        {
            try
            {
                XDocument doc = XDocument.Load(dte.Solution.FindProjectItem("packages.config").Properties.Item("FullPath").Value.ToString());

                foreach (XElement product in doc.Descendants("package"))
                {
                    // The id attribute is checked before it is read, so package elements without
                    // an id are skipped. The match is an exact, case-sensitive comparison.
                    if (product.Attribute("id") != null && product.Attribute("id").Value.Equals(package))
                    {
                        string version = product.Attribute("version").Value;
                        // Versions 3.0.x or 4.0.x collapse to "3.0.0" or "4.0.0"; any other
                        // version, such as 13.0.1, is written unchanged.
                        version = Regex.IsMatch(version, "^3\\.0\\.[\\d]")? "3.0.0" : Regex.IsMatch(version, "^4\\.0\\.[\\d]") ? "4.0.0" : version;
                        FindAndReplace(viewConfigPath, "$PackageVersion$", version, false);
                        // Only the first matching package counts; a duplicate entry for the same
                        // id further down is ignored.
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
        /// Reads the whole file, replaces every occurrence of findString, and writes the file back
        /// only when at least one occurrence was found. It returns true when the file was rewritten
        /// and false when it was left untouched. An empty findString passes the Contains check, but
        /// string.Replace then throws ArgumentException. This method does not catch that exception,
        /// so it reaches the caller's handler.
        /// </summary>
        public bool FindAndReplace(string file, string findString, string replaceString, bool encode = true)
        {
            string content = string.Empty;

            using (StreamReader sr = new StreamReader(file))
            {
                // Read the stream
                content = sr.ReadToEnd();
            }

            // Skipping the write when the token is absent keeps the file's existing bytes and
            // encoding. This lets callers apply several tokens in a row without each one rewriting
            // the file.
            if (content.Contains(findString))
            {
                content = content.Replace(findString, replaceString);

                // With encode true, the writer uses UTF-8 with a byte-order mark and throws on
                // invalid characters (UTF8Encoding(true, true)). With encode false, the plain
                // StreamWriter writes UTF-8 without a byte-order mark.
                if (encode)
                {
                    using (StreamWriter sw = new StreamWriter(file, false, new UTF8Encoding(true, true)))
                    {
                        sw.Write(content);
                    }

                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(file))
                    {
                        sw.Write(content);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the text-template engine over the file at templatePath and saves the output in a
        /// SyncSamples folder under the user's temp directory. It returns the full path of the
        /// written file, or an empty string if any step throws.
        /// </summary>
        public string GenerateT4Template(string templatePath, string filename)
        {
            try
            {
                string tempFilePath;
                CustomCmdLineHost host = new CustomCmdLineHost();

                Microsoft.VisualStudio.TextTemplating.Engine engine = new Microsoft.VisualStudio.TextTemplating.Engine();
                // The Uri constructor accepts an absolute path or a file URI and LocalPath turns
                // either into a plain path. A relative path makes the constructor throw, and the
                // catch below then returns an empty string.
                string templateFileName = new Uri(templatePath).LocalPath;
                host.TemplateFileValue = templateFileName;
                String template = File.ReadAllText(templateFileName);
                string transformed = engine.ProcessTemplate(template, host);
                // FileExtension is read only after ProcessTemplate has run. For example, filename
                // "Grid" with extension ".razor" becomes "Grid.razor".
                string fileName = filename + host.FileExtension;

                // GetTempPath ends with a directory separator, so the concatenation gives a folder
                // directly under temp, such as ...\Temp\SyncSamples.
                tempFilePath = Path.GetTempPath() + "SyncSamples";
                if (!Directory.Exists(tempFilePath))
                {
                    Directory.CreateDirectory(tempFilePath);
                }
                tempFilePath = "" + tempFilePath + "\\" + fileName + "";
                // When the engine reports the "ErrorGeneratingOutput" marker, the raw template
                // text is written instead, with its leading template and output directives
                // removed. The removal only matches that exact header text, including its spacing
                // and CRLF line breaks; a header written any other way stays in the output.
                if (transformed.Equals("ErrorGeneratingOutput"))
                {
                    transformed = template.Replace("<#@ template language=\"C#\" #> \r\n<#@ output extension=\".razor\" #>\r\n\r\n", "");
                }
                // WriteAllText overwrites any earlier output with the same name in the shared temp
                // folder.
                File.WriteAllText(tempFilePath, transformed);
                return tempFilePath;
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - GenerateT4Template() - " + e.StackTrace);
                return string.Empty;
            }
        }
        /// <summary>
        /// Builds the template folder from the platform, the language and the caller. Calls from
        /// the sample creator resolve under assemblyPath, and other calls resolve under
        /// GetBuildInstalledLocation(platformName) plus a relative folder. Any language id other
        /// than the C# one selects the VB folder. For example, a sample-creator call for a platform
        /// that is neither ASPNET nor MVC, with subPlatform "Blazor", returns
        /// assemblyPath\Resources\ASP.NET Core\TemplateFiles\Blazor, whatever the language.
        /// </summary>
        public string GetTemplatePath(int MVCLanguageID, bool IsCallFromSampleCreator, PlatFormName platformName, int? ProjectTemplateID, string subPlatform)
        {
            string templatePath = string.Empty;

            if (IsCallFromSampleCreator)
            {
                if (platformName == PlatFormName.ASPNET)
                {
                    // ProjectTemplateID must have a value on this path; reading .Value on a null
                    // id throws InvalidOperationException, and this method does not catch it.
                    if (((ASPProjectTemplate)ProjectTemplateID.Value).Equals(ASPProjectTemplate.WebApplication))
                    {
                        templatePath = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? assemblyPath + "\\Templates\\ASP.NET\\WebApplication\\CSharp" : assemblyPath + "\\Templates\\ASP.NET\\WebApplication\\VB";
                    }
                    else
                    {
                        templatePath = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? assemblyPath + "\\Templates\\ASP.NET\\WebSite\\CSharp" : assemblyPath + "\\Templates\\ASP.NET\\WebSite\\VB";
                    }
                }
                else if (platformName == PlatFormName.MVC)
                {
                    templatePath = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? assemblyPath + "\\Web\\Templates\\ASP.NET MVC\\CSharp" : assemblyPath + "\\Templates\\ASP.NET MVC\\VB";
                }
                else
                {
                    // subPlatform must not be null here, and the comparison with "Blazor" is
                    // case-sensitive.
                    if (subPlatform.Equals("Blazor"))
                    {
                        // Call the Templates for Blazor
                        templatePath = assemblyPath + "\\Resources\\ASP.NET Core\\TemplateFiles\\Blazor";
                    }
                    else
                    {
                        templatePath = assemblyPath + "\\Web\\Templates\\ASP.NETCORE\\CSharp";
                    }
                }
            }
            else
            {
                // Outside the sample creator, MVC maps to the MVC folder and ASPNET with the
                // WebApplication template maps to the WebApplication folder. Every other
                // combination maps to the WebSite folder. Because of the && short-circuit,
                // ProjectTemplateID.Value is read only when the platform is ASPNET.
                string sampleTemplatePath = platformName == PlatFormName.MVC ? "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET MVC\\" : platformName.Equals(PlatFormName.ASPNET) && ((ASPProjectTemplate)ProjectTemplateID.Value).Equals(ASPProjectTemplate.WebApplication) ? "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET\\WebApplication\\" : "Utilities\\Sample Creator\\Web\\Templates\\ASP.NET\\WebSite\\";

                templatePath = MVCLanguageID == (int)MVCProjectLanguage.CSharp ? GetBuildInstalledLocation(platformName) + sampleTemplatePath + "CSharp" : GetBuildInstalledLocation(platformName) + sampleTemplatePath + "VB";
            }

            return templatePath;
        }
        /// <summary>
        /// Drops every empty or whitespace-only line from the file and writes it back as UTF-8 with
        /// a byte-order mark, with line breaks written as Environment.NewLine. Errors are only
        /// written to the error log; they are not sent to the shared logger.
        /// </summary>
        public void FormatAndEncodeFile(string desFilePath)
        {
            try
            {
                string[] sourceNonWhiteSpaceLines =
                      File.ReadAllLines(desFilePath).Where(s => s.Trim() != string.Empty).ToArray();

                File.Delete(desFilePath);
                System.IO.File.WriteAllLines(desFilePath, sourceNonWhiteSpaceLines, Encoding.UTF8);
            }
            catch (Exception e)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FormatAndEncodeFile() - " + e.StackTrace);
            }
        }

        /// <summary>
        /// Picks the sample-description XML for a platform: the platform sets the file name, and
        /// the platform and subPlatform set the folder. Sample-creator calls override that folder.
        /// subPlatform is compared with the enum member name "Blazor". For example, ASPNETCORE with
        /// subPlatform "Blazor" outside the sample creator gives assemblyPath\Resources\ASP.NET
        /// Core\XmlFiles\BlazorSamples.xml. ASPNETCORE with any other subPlatform gives
        /// ASPNETCoreSamples.xml under Resources\ASP.NET\XmlFiles.
        /// </summary>
        internal string GetFilePath(PlatFormName platformName, bool IsCallFromSampleCreator, string subPlatform)
        {
            string XMLFileName = platformName == PlatFormName.ASPNET ? "\\ASPNETSamples.xml" : platformName == PlatFormName.MVC ? "\\ASPMVCSamples.xml" : subPlatform == PlatFormName.Blazor.ToString() ? "\\BlazorSamples.xml" : "\\ASPNETCoreSamples.xml";
            string basePath = platformName == PlatFormName.MVC ? assemblyPath + "\\Resources\\ASP.NET MVC\\XmlFiles" : subPlatform == PlatFormName.Blazor.ToString() ? assemblyPath + "\\Resources\\ASP.NET Core\\XmlFiles" : assemblyPath + "\\Resources\\ASP.NET\\XmlFiles";

            if (IsCallFromSampleCreator && subPlatform == PlatFormName.Blazor.ToString())
            {
                return assemblyPath + "\\Resources\\ASP.NET Core\\XmlFiles" + XMLFileName;
            }
            else if (IsCallFromSampleCreator && subPlatform != PlatFormName.Blazor.ToString())
            {
                return assemblyPath + "\\Web\\Resources" + XMLFileName;
            }
            else
            {
                return basePath + XMLFileName;
            }
        }

        /// <summary>
        /// Strips leftover placeholder tokens from a generated file. Every FindString declared
        /// under View (or Controller) FindAndReplace entries in the sample XML is removed when it
        /// contains '#'; strings without '#' are left in the file. Each removal is a separate read
        /// and rewrite through FindAndReplace with a byte-order mark.
        /// </summary>
        public void RemoveUnwantedFindStrings(string desFilePath, bool IsViewFile, PlatFormName platformName, bool IsCallFromSampleCreator, string subPlatform)
        {
            try
            {
                // The loaded root must have Product children whose direct Category children hold
                // the View or Controller entries; deeper or differently named elements are not
                // searched.
                List<XElement> categories = XElement.Load(GetFilePath(platformName, IsCallFromSampleCreator, subPlatform)).Elements("Product").ToList().Elements("Category").ToList();
                if (IsViewFile)
                {
                    foreach (XElement category in categories)
                    {
                        foreach (XElement replaceNode in category.Elements("View").ToList().Elements("FindAndReplace").ToList())
                        {
                            // A FindAndReplace entry without a FindString attribute throws at this
                            // point. The catch below then stops the loop, and tokens that come
                            // later in the XML stay in the file.
                            if (replaceNode.Attribute("FindString").Value.ToString().Contains("#"))
                            {
                                FindAndReplace(desFilePath, replaceNode.Attribute("FindString").Value.ToString(), "");
                            }
                        }
                    }
                    // View files also lose the control-snippet start and end markers after the
                    // per-category tokens are removed.
                    FindAndReplace(desFilePath, "<!--ControlSnippetStart###-->", string.Empty);
                    FindAndReplace(desFilePath, "<!--ControlSnippetEnd###-->", string.Empty);
                }
                else
                {
                    foreach (XElement category in categories)
                    {
                        foreach (XElement replaceNode in category.Elements("Controller").ToList().Elements("FindAndReplace").ToList())
                        {
                            if (replaceNode.Attribute("FindString").Value.ToString().Contains("#"))
                            {
                                FindAndReplace(desFilePath, replaceNode.Attribute("FindString").Value.ToString(), string.Empty);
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
        /// <summary>
        /// Points the default MVC route at Layout/ControlsInLayout instead of Home/Index. It edits
        /// Global.asax when MVCVersionID is 0 and App_Start\RouteConfig for any other version, with
        /// .cs or .vb chosen by language. For example, version 2 with C# edits
        /// projectFilePath\App_Start\RouteConfig.cs.
        /// </summary>
        public void RouteConfigFileChanges(string projectFilePath, int MVCVersionID, int MVCLanguageID)
        {
            try
            {
                string FilePath = string.Empty;
                FilePath = MVCVersionID == 0 ? projectFilePath + "\\Global.asax" : projectFilePath + "\\App_Start\\RouteConfig";
                FilePath += MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cs" : ".vb";
                // The route text must match the generated file exactly, spacing included, for the
                // C# or VB form; otherwise FindAndReplace leaves the route unchanged.
                if (MVCLanguageID == (int)MVCProjectLanguage.CSharp)
                    FindAndReplace(FilePath, "{ controller = \"Home\", action = \"Index\", id = UrlParameter.Optional }", "{ controller = \"Layout\", action = \"ControlsInLayout\", id = UrlParameter.Optional }");
                else
                    FindAndReplace(FilePath, "{.controller = \"Home\", .action = \"Index\", .id = UrlParameter.Optional}", "{.controller = \"Layout\", .action = \"ControlsInLayout\", .id = UrlParameter.Optional}");

                // Blank-line removal and re-encoding run whether or not the route text was found.
                FormatAndEncodeFile(FilePath);
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - RouteConfigFileChanges() - " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds an HTML table of sample links and puts it in place of the
        /// &lt;!--SamplesToBeReplaced--&gt; token in Views\Home\Index. The extension is .cshtml for
        /// Razor with C#, .vbhtml for Razor with any other language, and .aspx otherwise. A layout
        /// combination yields one Layout link. Otherwise every product contributes its SampleNode
        /// links followed by one product-level link.
        /// </summary>
        public void ModifyIndexPage(List<XElement> productsNode, string projPath, bool IsRazor, int MVCLanguageID, int MVCVersionID, bool IsLayoutCombination, ObservableCollection<MVCVersion> MVCVersions, PlatFormName platform)
        {
            try
            {
                List<XElement> records = productsNode;
                string extn = IsRazor ? (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cshtml" : ".vbhtml") : ".aspx";
                string indexPage = projPath + "\\Views\\Home\\Index" + extn;
                string findString = "<!--SamplesToBeReplaced-->";
                // Every platform other than ASPNETCORE gets the MVC wording in the description
                // text.
                string platFormName = platform == PlatFormName.ASPNETCORE ? "ASP.NET Core" : "ASP.NET MVC";
                string replaceString = "<table class=\"tabstyle\" style=\"margin-top:20px\"><tr><td style=\"padding:25px\">" + System.Environment.NewLine;
                replaceString += "<div class=\"desc\">" + System.Environment.NewLine + "<p>Thank you for using Syncfusion " + platFormName + " Wizard. We have modified the default " + platFormName + " internet application project template based on Syncfusion controls and settings. " + System.Environment.NewLine + "The following are the samples links:" + System.Environment.NewLine + "</p>" + System.Environment.NewLine + "</div>" + System.Environment.NewLine;
                replaceString += "<div class=\"sf-samples\">" + System.Environment.NewLine;
                replaceString += "\t<ul class=\"ulstyle\">" + System.Environment.NewLine;

                string actionName, controllerName, displayName;
                if (IsLayoutCombination)
                {
                    replaceString += FormatActionLinks("LayoutCombinations", "ControlsInLayout", "Layout", MVCLanguageID, IsRazor);
                }
                else
                {
                    // For a product named "Grid" whose categories have no SampleNode children,
                    // this loop adds one link with text "Grid", action "GridFeatures" and
                    // controller "Grid". If a category has SampleNode children, one link per node
                    // is added first.
                    foreach (XElement sections in records)
                    {
                        foreach (XElement categories in sections.Elements("Category").ToList())
                        {
                            List<XElement> sampleNodes = categories.Elements("SampleNode").ToList();
                            if (sampleNodes.Count > 0)
                            {
                                foreach (var sampleNode in sampleNodes)
                                {
                                    actionName = sampleNode.Attribute("action").Value;
                                    controllerName = sampleNode.Attribute("controller").Value;
                                    displayName = sampleNode.Attribute("displayname").Value;
                                    replaceString += FormatActionLinks(displayName, actionName, controllerName, MVCLanguageID, IsRazor);
                                }
                                // A category without SampleNode children must still have action,
                                // controller and displayname attributes. A missing one throws, and
                                // the catch then abandons the whole page edit.
                                continue;
                            }

                            actionName = categories.Attribute("action").Value;
                            controllerName = categories.Attribute("controller").Value;
                            displayName = categories.Attribute("displayname").Value;

                        }
                        replaceString += FormatActionLinks(sections.Attribute("name").Value.ToString(), sections.Attribute("name").Value.ToString() + "Features", sections.Attribute("name").Value.ToString(), MVCLanguageID, IsRazor);
                    }
                }
                replaceString += "\t \t</ul>" + System.Environment.NewLine;
                replaceString += "\t</div>" + System.Environment.NewLine;
                replaceString += "\t\t\t</td>" + System.Environment.NewLine +
                         "\t\t</tr>" + System.Environment.NewLine +
                          "\t</table>";
                // The VersionID of the entry described as "MVC4" decides the trailing div: a
                // matching MVCVersionID gets "clear-fix" and anything else gets "clear". When
                // MVCVersions is null the id has no value, so "clear" is used.
                int? mvcVersionID = MVCVersions != null ? MVCVersions.Where(p => p.VersionDesc == "MVC4").Select(x => x.VersionID).FirstOrDefault() : default(int?);

                if (mvcVersionID.HasValue && mvcVersionID.Value == MVCVersionID)
                {
                    replaceString += System.Environment.NewLine + "<div class=\"clear-fix\"> </div>";
                }
                else
                    replaceString += System.Environment.NewLine + "<div class=\"clear\"> </div>";
                FindAndReplace(indexPage, findString, replaceString);
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Fills the @*IndexCode*@ token in a Blazor NavMenu.razor with one NavLink per sample and
        /// per product. The file location depends on the project type, the project path and the
        /// framework version. Unlike the other index builders, it has no layout-combination branch
        /// and no leading description text.
        /// </summary>
        public void ModifyBlazorIndexPage(string authentication, List<XElement> productsNode, string projPath, ASPNETCoreVersion coreVersion, bool IsRazor, int MVCLanguageID, int MVCVersionID, bool IsLayoutCombination, ObservableCollection<MVCVersion> MVCVersions, PlatFormName platform, string selectedProjectType, string interactiveLocation, string interactiveType, string coreversion)
        {
            try
            {
                List<XElement> records = productsNode;
                string extn = ".razor";
                // A Web App project type without ".Client" in projPath uses
                // projPath\COMPONENTS\Layout. A Web App path containing ".Client", the WebAssembly
                // App type, and the PWA type with a version containing "8.0" use projPath\Layout.
                // Every other case uses projPath\Shared.
                string indexPage = selectedProjectType.Contains("Syncfusion Blazor Web App") && !(projPath.Contains(".Client")) ? projPath + "\\COMPONENTS\\Layout\\NavMenu" + extn : selectedProjectType.Contains("Syncfusion Blazor Web App") && projPath.Contains(".Client") ? projPath + "\\Layout\\NavMenu" + extn : selectedProjectType.Equals("Syncfusion Blazor WebAssembly App") ? projPath + "\\Layout\\NavMenu" + extn : selectedProjectType.Equals("Syncfusion Blazor PWA") && coreversion.Contains("8.0") ? projPath + "\\Layout\\NavMenu" + extn : projPath + "\\Shared\\NavMenu" + extn;

                // If a Web App NavMenu is not found, ".Client" in the path is replaced by a
                // Components folder. For example, C:\src\App.Client\Layout\NavMenu.razor becomes
                // C:\src\App\Components\Layout\NavMenu.razor. A path without ".Client" does not
                // change, and FindAndReplace then fails on the missing file, which is logged.
                if (!File.Exists(indexPage) && selectedProjectType.Contains("Syncfusion Blazor Web App"))
                {
                    indexPage = indexPage.Replace(".Client", "\\Components");
                }
                string findString = "@*IndexCode*@";
                string replaceString = "";
                string actionName, controllerName, displayName;
                foreach (XElement sections in records)
                {
                    foreach (XElement categories in sections.Elements("Category").ToList())
                    {
                        List<XElement> sampleNodes = categories.Elements("SampleNode").ToList();
                        if (sampleNodes.Count > 0)
                        {
                            foreach (var sampleNode in sampleNodes)
                            {
                                actionName = sampleNode.Attribute("action").Value;
                                controllerName = sampleNode.Attribute("controller").Value;
                                displayName = sampleNode.Attribute("displayname").Value;
                                replaceString += FormatBlazorActionLinks(displayName, actionName, controllerName, coreVersion);
                            }
                            continue;
                        }

                        actionName = categories.Attribute("action").Value;
                        controllerName = categories.Attribute("controller").Value;
                        displayName = categories.Attribute("displayname").Value;
                    }
                    // Spaces and hyphens are removed from the product name for the action and
                    // controller, but not for the shown text. For example, "Rich Text-Editor"
                    // becomes controller "RichTextEditor", whose link href is
                    // "richtexteditor-features".
                    replaceString += FormatBlazorActionLinks(sections.Attribute("name").Value, sections.Attribute("name").Value.Replace(" ", "").Replace("-", "") + "Features", sections.Attribute("name").Value.Replace(" ", "").Replace("-", ""), coreVersion);
                    // For these Web App settings, every li tag built so far becomes a div. Because
                    // "li>" also matches "</li>", closing tags change too. The replace runs once
                    // per product over the whole string, and already converted parts are
                    // unaffected.
                    if (selectedProjectType.Contains("Syncfusion Blazor Web App") && (authentication == "Individual Accounts" || interactiveLocation.Equals("Per page/component") || interactiveType.Equals("Auto (Server and WebAssembly)")))
                    {
                        replaceString = replaceString.Replace("<li", "<div").Replace("li>", "div>");
                    }
                }

                FindAndReplace(indexPage, findString, replaceString);
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }

        }
        /// <summary>
        /// Works like ModifyIndexPage but targets Default.cshtml, .vbhtml or .aspx. For the WebSite
        /// template the page sits under a ProjectName subfolder
        /// (projPath\ProjectName\Default.aspx); for other templates it sits directly in projPath.
        /// Links come from FormatASPActionLinks and are wrapped in a jumbotron div instead of a
        /// list.
        /// </summary>
        public void ModifyASPIndexPage(List<XElement> productsNode, string projPath, bool IsRazor, int MVCLanguageID, int ProjectTemplateID, bool IsLayoutCombination, ObservableCollection<ProjectTemplate> Projecttemplates, string ProjectName)
        {
            try
            {
                string indexPage = string.Empty;
                List<XElement> records = productsNode;
                string extn = IsRazor ? (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cshtml" : ".vbhtml") : ".aspx";
                indexPage = ((ASPProjectTemplate)ProjectTemplateID).Equals(ASPProjectTemplate.WebSite) ? projPath + "\\" + ProjectName + "\\Default" + extn : projPath + "\\Default" + extn;
                string findString = "<!--SamplesToBeReplaced-->";
                string replaceString = "<table class=\"container\"><tr><td style=\"padding:25px;background-color:#eee\">" + System.Environment.NewLine;
                replaceString += "<div class=\"desc\">" + System.Environment.NewLine + "<p>Thank you for using Syncfusion ASP.NET Wizard. We have modified the default ASP.NET internet application project template based on Syncfusion controls and settings. " + System.Environment.NewLine + "The following are the samples links:" + System.Environment.NewLine + "</p>" + System.Environment.NewLine + "</div>" + System.Environment.NewLine;

                replaceString += "<div class=\"col jumbotron\" style=\"font-size:15px;padding:10px\">" + System.Environment.NewLine;
                string actionName, controllerName, displayName;


                if (IsLayoutCombination)
                {
                    replaceString += FormatASPActionLinks("LayoutCombinations", "ControlsInLayout", "Layout", MVCLanguageID, IsRazor);
                }
                else
                {
                    foreach (XElement sections in records)
                    {
                        foreach (XElement categories in sections.Elements("Category").ToList())
                        {
                            List<XElement> sampleNodes = categories.Elements("SampleNode").ToList();
                            if (sampleNodes.Count > 0)
                            {
                                foreach (var sampleNode in sampleNodes)
                                {
                                    actionName = sampleNode.Attribute("action").Value;
                                    controllerName = sampleNode.Attribute("controller").Value;
                                    displayName = sampleNode.Attribute("displayname").Value;
                                    replaceString += FormatASPActionLinks(displayName, actionName, controllerName, MVCLanguageID, IsRazor);
                                }
                                continue;
                            }

                            actionName = categories.Attribute("action").Value;
                            controllerName = categories.Attribute("controller").Value;
                            displayName = categories.Attribute("displayname").Value;

                        }
                        replaceString += FormatASPActionLinks(sections.Attribute("name").Value.ToString(), sections.Attribute("name").Value.ToString() + "Features", sections.Attribute("name").Value.ToString(), MVCLanguageID, IsRazor);
                    }
                }
                replaceString += "\t</div>" + System.Environment.NewLine;
                replaceString += "\t\t\t</td>" + System.Environment.NewLine +
                         "\t\t</tr>" + System.Environment.NewLine +
                          "\t</table>";

                // Projecttemplates is used without a null check, so a null list throws and is
                // logged with no edit made. The template described as "WebApplication" gets the
                // "clear-fix" div.
                int? projectTemplateID = Projecttemplates.Where(p => p.ProjectDesc == "WebApplication").Select(x => x.ProjectTemplateID).FirstOrDefault();

                if (projectTemplateID.HasValue && projectTemplateID.Value == ProjectTemplateID)
                {
                    replaceString += System.Environment.NewLine + "<div class=\"clear-fix\"> </div>";
                }
                else
                    replaceString += System.Environment.NewLine + "<div class=\"clear\"> </div>";

                FindAndReplace(indexPage, findString, replaceString);
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }
        /// <summary>
        /// Wraps one link in a col-md-3 div and an li element. For example, ("Grid",
        /// "GridFeatures", "Grid") gives an anchor to ~/Grid/GridFeatures.aspx that shows "Grid".
        /// </summary>
        public string FormatASPActionLinks(string displayName, string actionName, string controllerName, int MVCLanguageID, bool IsRazor)
        {
            string actionLink = string.Empty;
            actionLink += "\t<div class=\"col-md-3\">" + System.Environment.NewLine;
            actionLink += "\t<li>" + System.Environment.NewLine;
            // The anchor is the same on a Razor page. The link target is
            // ~/displayName/actionName.aspx and the text shown is controllerName.
            actionLink += " \t<a runat=\"server\" href=\"~/" + displayName + "/" + actionName + ".aspx\" style=\"text-decoration:none\">" + controllerName + "</a> " + System.Environment.NewLine;
            actionLink += "\t</li>" + System.Environment.NewLine;
            actionLink += "\t</div>" + System.Environment.NewLine;
            return actionLink;
        }

        public string FormatActionLinks(string displayName, string actionName, string controllerName, int MVCLanguageID, bool IsRazor)
        {
            string displayPrefix = IsRazor ? "@" : "=";
            string actionLink = string.Empty;
            actionLink += "\t<li class=\"list\">" + System.Environment.NewLine;
            actionLink += "\t<div class=\"column\">" + System.Environment.NewLine;
            try
            {
                if (MVCLanguageID.Equals((int)MVCProjectLanguage.CSharp))
                {
                    actionLink += " \t" + (IsRazor ? "" : "<% ") + displayPrefix + "Html.ActionLink(\"" + displayName + "\",\"" + actionName + "\",\"" + controllerName + "\",null, new { Style = \"text-decoration:none;color:#616161;\"})" + (IsRazor ? "" : "%> ") + System.Environment.NewLine;
                }
                else
                {
                    // VB views need Nothing and an anonymous type written with New With and a Key
                    // property, in place of C#'s null and new { }.
                    actionLink += " \t" + (IsRazor ? "" : "<% ") + displayPrefix + "Html.ActionLink(\"" + displayName + "\",\"" + actionName + "\",\"" + controllerName + "\",Nothing, New With {Key .Style = \"text-decoration:none;color:#616161;\"})" + (IsRazor ? "" : "%> ") + System.Environment.NewLine;
                }
                actionLink += "\t</div>" + System.Environment.NewLine;
                actionLink += "\t</li>" + System.Environment.NewLine;
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
            return actionLink;
        }

        /// <summary>
        /// Emits one NavLink list item. The href is the lowercased controller name plus
        /// "-features". The icon class is the lowercased controller name with spaces and hyphens
        /// removed. The text span is the display name, with an extra 5px left margin only for
        /// ASPNETCoreVersion.NET60.
        /// </summary>
        public string FormatBlazorActionLinks(string displayName, string actionName, string controllerName, ASPNETCoreVersion coreVersion)
        {
            string actionLink = string.Empty;
            actionLink += "\t<li class=\"nav-item px-3\">" + System.Environment.NewLine;
            if (controllerName == "FloatingActionButton" || controllerName == "MultiSelectDropdown")
            {
                // Only the opening li line exists at this point, so this swap changes just its
                // padding class, from px-3 to px-2, for these two controllers.
                actionLink = actionLink.Replace("px-3", "px-2");
            }
            try
            {

                actionLink += " \t<NavLink class=\"nav-link\" href=\"" + controllerName.ToLower() + "-features\">" + System.Environment.NewLine;
                // The PDFViewer2 controller uses the pdfviewer icon class instead of one derived
                // from its own name, which would end in "pdfviewer2".
                if (controllerName == "PDFViewer2")
                {
                    if (coreVersion == ASPNETCoreVersion.NET60)
                    {
                        actionLink += " \t<span class=\"syncfusion-blazor-icons syncfusion-blazor-icon-pdfviewer\" aria-hidden=\"true\"></span><span class=\"displayText\" style=\"margin-left:5px\">" + displayName + "</span>" + System.Environment.NewLine;
                    }
                    else
                    {
                        actionLink += " \t<span class=\"syncfusion-blazor-icons syncfusion-blazor-icon-pdfviewer\" aria-hidden=\"true\"></span><span class=\"displayText\">" + displayName + "</span>" + System.Environment.NewLine;
                    }
                }
                else
                {
                    if (coreVersion == ASPNETCoreVersion.NET60)
                    {
                        actionLink += " \t<span class=\"syncfusion-blazor-icons syncfusion-blazor-icon-" + controllerName.ToLower().Replace(" ", "").Replace("-", "") + "\" aria-hidden=\"true\"></span><span class=\"displayText\" style=\"margin-left:5px\">" + displayName + "</span>" + System.Environment.NewLine;
                    }
                    else
                    {
                        actionLink += " \t<span class=\"syncfusion-blazor-icons syncfusion-blazor-icon-" + controllerName.ToLower().Replace(" ", "").Replace("-", "") + "\" aria-hidden=\"true\"></span><span class=\"displayText\">" + displayName + "</span>" + System.Environment.NewLine;
                    }
                }
                actionLink += " \t</NavLink>" + System.Environment.NewLine;
                actionLink += " \t</li>" + System.Environment.NewLine;
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
            return actionLink;
        }
    }
}
