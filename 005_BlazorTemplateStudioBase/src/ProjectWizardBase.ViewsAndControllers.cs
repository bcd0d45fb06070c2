/*
 * Generates the Blazor page and controller files for every product element in the configuration
 * XML, then patches the surrounding project files to match the selected features, theme and
 * project type. AddFilesInViews loops over the products in order: it builds a T4 template path,
 * copies the generated page into the Pages folder, fills its feature list and theme, and rewrites
 * Startup.cs, Program.cs and layout files for PDF, Diagram and hosted cases. AddFilesInControllers
 * follows the same template, copy and replace steps for controller files. In sample-creator mode
 * both methods collect file-reference snippets and return them. In wizard mode they add each file
 * to the EnvDTE project instead. GetLineNumber and ChangeBackgroundColor are helpers that
 * AddFilesInViews calls.
 */
using EnvDTE;
using log4net;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        #region Methods

        //To add Feature files or actions in Views
        public string AddFilesInViews(XElement xElement, string projectPath, bool IsRazor, int MVCLanguageID, FileReference _fileReference, string _fileReferenceCode, string SelectedTheme, ObservableCollection<Product> UserInterface, int ViewEngineID, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID, ASPNETCoreVersion coreVersion, string subPlatform, string selectedProjectType, string interactiveLocation, string interactiveType)
        {
            // An exception from any product stops the whole loop. The catch below logs it and
            // returns an empty string, so any references gathered before the failure are lost.
            try
            {
                // Each Product element is one control. Its name, ViewFile, ThemsEnable and
                // HighContrastChanges attributes are read with .Value, so a missing attribute
                // throws and ends up in the catch.
                var controller_features = xElement.Elements("Product").ToList();
                var templatePath = string.Empty;
                var viewOptionsPath = string.Empty;
                var ViewFolder = projectPath + @"\Pages";
                // The template root is computed once, and each iteration starts again from it at
                // the templatePath reset below.
                var controllerTemplatepath = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID, subPlatform);
                string _fileReferenceWeb = string.Empty, razorFile = string.Empty, html5Code = string.Empty, innerCode = string.Empty;
                ReplaceDetails _replaceDetails = new ReplaceDetails();
                string category = string.Empty;
                string razorViewFile = string.Empty;
                // These two flags are shared by all products. Once a product sets one, it stays
                // set, and the steps after the loop act on the combined result.
                bool appSupportAuthentication = false;
                bool dataBinding = false;
                foreach (var controllers in controller_features)
                {
                    // Spaces and hyphens are stripped so the name can be used as a folder and file
                    // stem, e.g. "Date-Time Picker" becomes "DateTimePicker".
                    category = controllers.Attribute("name").Value.Replace(" ", "").Replace("-", "");
                    razorViewFile = controllers.Attribute("ViewFile").Value.ToString();
                    // The folder is reset to projectPath\Pages on every iteration because the Web
                    // App branch below rewrites it, e.g. "C:\App\Pages" becomes
                    // "C:\App\COMPONENTS\PAGES".
                    ViewFolder = projectPath + @"\Pages";
                    if (selectedProjectType.Contains("Syncfusion Blazor Web App") && !projectPath.Contains(".Client"))
                    {
                        ViewFolder = ViewFolder.Replace("Pages", @"COMPONENTS\PAGES");
                    }
                    Directory.CreateDirectory(ViewFolder);
                    var features = controllers.Elements("Category").ToList();
                    var codeText = string.Empty;
                    // templatePath must be reset here because the next two lines append to it.
                    templatePath = controllerTemplatepath;
                    // The Razor branch uses the stripped name and the Aspx branch uses the raw
                    // name. For "Grid" with IsRazor set, the path becomes
                    // root\Grid\Razor\GridFeatures.tt once the next line appends the file name.
                    templatePath = IsRazor ? templatePath + @"\" + controllers.Attribute("name").Value.Replace(" ", "").Replace("-", "") + @"\Razor" : templatePath + @"\" + controllers.Attribute("name").Value.ToString() + @"\Aspx";
                    templatePath = templatePath + @"\" + category + "Features.tt";
                    // The generated temporary file is needed until FeatureCodeReplacementInViews
                    // has used it. It is deleted only after that call.
                    viewOptionsPath = GenerateT4Template(templatePath, category + "Features");
                    ProcessCopy(viewOptionsPath, ViewFolder + @"\", IsCallFromSampleCreator);
                    if (IsCallFromSampleCreator)
                    {
                        // For Blazor or ASP.NET the reference path is just "GridFeatures". For
                        // other platforms it is nested under the category folder:
                        // "Grid\GridFeatures".
                        razorFile = !platformName.Equals(PlatFormName.ASPNET) && !subPlatform.Equals("Blazor") ? category + @"\" + category + "Features" : category + "Features";
                        // The extension is chosen by language and sub-platform. C# Blazor gives
                        // ".razor", C# without Blazor gives ".cshtml", any other language gives
                        // ".vbhtml", and non-Razor gives ".aspx". Example: C# Blazor Grid gives
                        // "GridFeatures.razor".
                        razorFile += IsRazor ? (MVCLanguageID == (int)MVCProjectLanguage.CSharp && !subPlatform.Equals("Blazor")) ? ".cshtml" : (MVCLanguageID == (int)MVCProjectLanguage.CSharp && subPlatform.Equals("Blazor")) ? ".razor" : ".vbhtml" : ".aspx";
                        if (!platformName.Equals(PlatFormName.ASPNET) && !subPlatform.Equals("Blazor"))
                        {
                            _fileReferenceWeb = _fileReference.ViewFile.Replace("$FileName$", razorFile).Replace('`', '"');
                            // Backticks in the reference template become double quotes. The
                            // snippet is appended only when the accumulated text does not already
                            // contain it, so repeated products add no duplicate reference.
                            _fileReferenceCode += !_fileReferenceCode.Contains(_fileReferenceWeb) ? _fileReferenceWeb : "";
                        }
                        else if (!platformName.Equals(PlatFormName.ASPNET) && subPlatform.Equals("Blazor"))
                        {
                            _fileReferenceWeb = _fileReference.BlazorViewFile.Replace("$FileName$", razorFile).Replace('`', '"');
                            _fileReferenceCode += !_fileReferenceCode.Contains(_fileReferenceWeb) ? _fileReferenceWeb : "";
                        }
                        else
                        {
                            // The ASP.NET reference template has two placeholders. $FileName1$
                            // takes the category here, and $FileName$ takes the file name on the
                            // next line.
                            _fileReferenceWeb = _fileReference.ASPViewFile.Replace("$FileName1$", category).Replace('`', '"');
                            html5Code = _fileReferenceWeb.Replace("$FileName$", razorFile).Replace('`', '"');
                            _fileReferenceCode += !_fileReferenceCode.Contains(html5Code) ? html5Code : "";
                        }
                    }

                    // From here on, the page being edited is always
                    // ViewFolder\<category>Features.razor, whatever extension was used for the
                    // reference snippet.
                    innerCode = ViewFolder + @"\" + category + "Features.razor";

                    if (!IsCallFromSampleCreator)
                    {
                        // In wizard mode the page is added to the project first. The project-name
                        // placeholder is then replaced with the project's actual name.
                        wizardproject.ProjectItems.AddFromFile(innerCode);
                        FindAndReplace(innerCode, _replaceDetails.projectNameFindString, wizardproject.Name);
                    }
                    //Fill the productElements with the checked features and features which are contained in reference combofeatures in selectescontrols
                    Product productElement = (from _product in UserInterface.Cast<Product>()
                                                  where (_product.IsChecked == true || _product.IsChecked == null || selectedControls.Contains(_product.Name))
                                                  && _product.Name.Replace(" ", "").Replace("-", "").Equals(category)
                                                  select _product).First();

                    // Both queries are deferred, so they are enumerated again on every Contains
                    // call in the feature loop below.
                    IEnumerable<string> feature = from _feature in productElement.Feature.Cast<Feature>()
                                                  where _feature.IsChecked == true
                                                  select _feature.Text;

                    IEnumerable<string> comboFeature = from _feature in productElement.ComboFeatures.Cast<ComboFeatures>()
                                                       where _feature.IsEnable
                                                       select _feature.Text;

                    #region Update Control features in comments

                    // Only features that are checked, or that are enabled combo features, produce
                    // a list item. Unselected entries in the XML are skipped.
                    foreach (XElement feat in features)
                    {
                        string featureName = feat.Attribute("FeatureCommon").Value.ToString();
                        if (feature.Contains(featureName) || comboFeature.Contains(featureName))
                        {
                            if (feat.Attribute("IsCombo").Value.ToString() == "True")
                            {
                                // A combo feature also shows its selected value, e.g. `<li
                                // class="list"> Data Binding - Remote Data</li>`. Each item ends
                                // with a newline and six spaces so the next item lines up.
                                codeText = codeText + "<li class=\"list\"> " + featureName + " - " + GetSelectedItem(featureName, category, UserInterface) + "</li>" + Environment.NewLine + new string(' ', 6);
                            }
                            else
                            {
                                codeText = codeText + "<li class=\"list\"> " + featureName + "</li>" + Environment.NewLine + new string(' ', 6);
                            }
                            string dataBindingStr = GetSelectedItem(featureName, category, UserInterface);
                            // The comparison is case-insensitive and checks both the feature name
                            // and its selected value. Either "remote data" or "url adaptor" sets
                            // the shared dataBinding flag used for Startup.cs and Program.cs after
                            // the loop.
                            if (dataBindingStr.ToLower().Equals("remote data") || featureName.ToLower().Equals("remote data") || dataBindingStr.ToLower().Equals("url adaptor") || featureName.ToLower().Equals("url adaptor"))
                            {
                                dataBinding = true;
                            }

                        }
                    }

                    if (controllers.Attribute("ThemsEnable").Value.ToString() == "True")
                    {
                        // The theme line is added last and has no indentation suffix, so it closes
                        // the list.
                        codeText = codeText + "<li class=\"list\"> Theme - " + SelectedTheme + "</li>" + Environment.NewLine;
                    }

                    // Namespaces are updated before the feature list is inserted. The list then
                    // replaces FindString in the same file.
                    updateNameSpace(innerCode, ProjectName, interactiveLocation, interactiveType, selectedProjectType, category, coreVersion.ToString());

                    FindAndReplace(innerCode, _replaceDetails.FindString, codeText);
                    #endregion

                    // This call still needs viewOptionsPath, which is why the File.Delete of that
                    // temporary file comes after it.
                    FeatureCodeReplacementInViews(features, controllers, category, codeText, feature, razorViewFile, innerCode, viewOptionsPath, UserInterface, MVCLanguageID, ViewEngineID);

                    RemoveUnwantedFindStrings(innerCode, true, platformName, IsCallFromSampleCreator, subPlatform);
                    FormatAndEncodeFile(innerCode);
                    File.Delete(viewOptionsPath);
                    var highContrastChanges = controllers.Attribute("HighContrastChanges").Value;
                    var checkContents = string.Empty;

                    // There are three outcomes for the #color# placeholders. High contrast with
                    // HighContrastChanges applies the full dark styling. High contrast for Dialog
                    // only sets the text color. Every other case strips the placeholders.
                    if (SelectedTheme.ToLower().Replace(" ", "").Equals("highcontrast") && highContrastChanges.ToLower().Equals("true"))
                    {
                        if (selectedControls.Contains("Color Picker"))
                        {
                            string content = File.ReadAllText(projectPath + @"\Shared\MainLayout.razor");
                            var match = Regex.Match(content, @"<div\s*class\s*=\s*""content\s*px-4\s*");
                            // The Contains check stops a second product from appending "
                            // highcontrast" again. For example, `<div class="content px-4` becomes
                            // `<div class="content px-4 highcontrast` only once.
                            if (match.Success && !content.Contains(match.Value + " highcontrast"))
                            {
                                content = content.Replace(match.Value, match.Value + " highcontrast");
                                File.WriteAllText(projectPath + @"\Shared\MainLayout.razor", content, GetEncodingFormat(projectPath + @"\Shared\MainLayout.razor"));
                            }
                        }
                        ChangeBackgroundColor(innerCode);
                    }
                    else if (SelectedTheme.ToLower().Replace(" ", "").Equals("highcontrast") && controllers.Attribute("name").Value.Equals("Dialog"))
                    {
                        checkContents = File.ReadAllText(innerCode);
                        checkContents = checkContents.Replace("#color#", "color:#ffffff");
                        File.WriteAllText(innerCode, checkContents, GetEncodingFormat(innerCode));
                    }
                    else
                    {
                        checkContents = File.ReadAllText(innerCode);
                        // The whole style="#color#" attribute is removed first. This keeps an
                        // empty style attribute from being left behind when the placeholder is
                        // stripped on its own.
                        string stylePattern = @"\s*style\s*=\s*""\s*#color#\s*""";
                        var match = Regex.Match(checkContents, stylePattern);
                        if (match.Success)
                        {
                            checkContents = checkContents.Replace(match.Value, "");
                        }
                        // "; #color#" is removed before the bare "#color#" so that no dangling
                        // separator remains inside a longer style value.
                        checkContents = checkContents.Replace("; #color#", "").Replace("#color#", "");
                        checkContents = checkContents.Replace("//DiagramHighContrastStyle###", "");
                        checkContents = checkContents.Replace("#baccolor#", "");
                        File.WriteAllText(innerCode, checkContents, GetEncodingFormat(innerCode));
                    }

                    using (StreamReader streamReader = new StreamReader(innerCode))
                    {
                        // The file is read in full here and rewritten at the end of this block
                        // with the theme applied.
                        var content = streamReader.ReadToEnd();
                        streamReader.Close();

                        // ThemeSupport is optional and defaults to "false". ThemeValue is read
                        // only when support is on, so it must exist in that case.
                        string themeEnable = (controllers.Attribute("ThemeSupport") != null) ? controllers.Attribute("ThemeSupport").Value.ToString() : "false";
                        string location = (themeEnable.ToLower() == "true") ? controllers.Attribute("ThemeValue").Value.ToString() : string.Empty;

                        // This reassigns the SelectedTheme parameter, so the later products in the
                        // loop also see "Tailwind".
                        if (SelectedTheme.ToLower().Replace(" ", "").Equals("tailwindcss")) SelectedTheme = "Tailwind"; // Need to apply tailwind css because of case sensitive
                        if (themeEnable.ToLower() == "true")
                        {
                            // Example: ThemeValue "X" and theme "Bootstrap v5". Spaces are removed
                            // to give "Bootstrapv5", every lowercase "v" is removed to give
                            // "Bootstrap5", and the result is Theme="X.Bootstrap5".
                            content = content.Replace("//Theme###", "Theme=\"" + location + "." + SelectedTheme.Replace("-theme", "").Replace(" ", "").Replace("v", "") + "\"");
                        }

                        File.Create(innerCode).Close();
                        File.WriteAllText(innerCode, content, GetEncodingFormat(innerCode));
                    }
                    if (controllers.Attribute("name").Value.Equals("PDF") || controllers.Attribute("name").Value.Equals("PowerPoint")
                        || controllers.Attribute("name").Value.Equals("Excel") || controllers.Attribute("name").Value.Equals("Word"))
                    {
                        // If any document-processing product is present, this flag is set and the
                        // inline-script removal on the layout page after the loop is skipped.
                        appSupportAuthentication = true;
                    }
                    // Because of operator precedence, this reads as ((PDF Viewer or Diagram) and a
                    // "server app" type), or (a version name containing "80" and a "web app
                    // server" type).
                    if ((controllers.Attribute("name").Value.Equals("PDF Viewer") || controllers.Attribute("name").Value.Equals("Diagram")) && selectedProjectType.ToLower().Contains("server app") || (coreVersion.ToString().Contains("80") && selectedProjectType.ToLower().Contains("web app server")))
                    {
                        // Startup.cs is used when present. Otherwise Program.cs is used for NET60
                        // when it exists, or for NET80. Otherwise the content is empty and the
                        // block below is skipped.
                        string StartupContent = File.Exists(projectPath + @"\Startup.cs") ? File.ReadAllText(projectPath + @"\Startup.cs") : File.Exists(projectPath + @"\Program.cs") && coreVersion == ASPNETCoreVersion.NET60 ? File.ReadAllText(projectPath + @"\Program.cs") : coreVersion == ASPNETCoreVersion.NET80 ? File.ReadAllText(projectPath + @"\Program.cs") : string.Empty;
                        string pdfViewerServerContent = string.Empty;
                        // Diagram Control
                        if (!string.IsNullOrEmpty(StartupContent))
                        {
                            string pattern = @"services.AddServerSideBlazor\(\)";
                            Match match = Regex.Match(StartupContent, pattern);
                            // Two patterns are needed. The first matches the Startup-style
                            // `services.` call, because the regex is case-sensitive and does not
                            // match `Services`. The MaximumReceiveMessageSize check keeps the hub
                            // options from being inserted twice.
                            if (match.Success && !StartupContent.Contains("o.MaximumReceiveMessageSize"))
                            {
                                StartupContent = StartupContent.Replace(match.Value, match.Value + ".AddHubOptions(o=>" + Environment.NewLine + new string(' ', 12) + "{" + Environment.NewLine + new string(' ', 16) + "o.MaximumReceiveMessageSize=102400000;" + Environment.NewLine + new string(' ', 12) + "})");
                            }

                            string pattern2 = @"builder.Services.AddServerSideBlazor\(\)";
                            Match pattern2Match = Regex.Match(StartupContent, pattern2);

                            // After the first insertion the marker text is present, so this check
                            // prevents a second AddHubOptions when both patterns match the same
                            // file.
                            if (pattern2Match.Success && !StartupContent.Contains("o.MaximumReceiveMessageSize"))
                            {
                                StartupContent = StartupContent.Replace(pattern2Match.Value, pattern2Match.Value + ".AddHubOptions(o=>" + Environment.NewLine + new string(' ', 12) + "{" + Environment.NewLine + new string(' ', 16) + "o.MaximumReceiveMessageSize=102400000;" + Environment.NewLine + new string(' ', 12) + "})");
                            }
                            //writing above statement in statup.cs of respective file if controls include diagram
                            if (File.Exists(projectPath + @"\Startup.cs") && coreVersion != ASPNETCoreVersion.NET60)
                            {
                                File.WriteAllText(projectPath + @"\Startup.cs", StartupContent, GetEncodingFormat(projectPath + @"\Startup.cs"));
                            }
                            else if (coreVersion == ASPNETCoreVersion.NET60)
                            {
                                File.WriteAllText(projectPath + @"\Program.cs", StartupContent, GetEncodingFormat(projectPath + @"\Program.cs"));
                            }

                            //PDFViewer to PDFViewerServer
                            pdfViewerServerContent = File.ReadAllText(innerCode);
                            // Pages for "PDF Viewer 2" keep the plain SfPdfViewer name. Other
                            // pages are switched to the server component name.
                            if (pdfViewerServerContent.Contains("SfPdfViewer") && !(pdfViewerServerContent.Contains("PDF Viewer 2")))
                            {
                                pdfViewerServerContent = pdfViewerServerContent.Replace("SfPdfViewer", "SfPdfViewerServer");
                            }

                            // For hosted, remove webAPI serviceURl
                            var pattern3 = @"ServiceUrl=""https://ej2services.syncfusion.com/production/web-services/api/pdfviewer""";

                            // The fixed web-service URL attribute is removed entirely, leaving the
                            // server component without a ServiceUrl.
                            Match pattern3Match = Regex.Match(pdfViewerServerContent, pattern3);
                            if (pattern3Match.Success)
                            {
                                pdfViewerServerContent = pdfViewerServerContent.Replace(pattern3Match.Value, "");
                            }
                            //For Hosted changes in blazor
                            var pattern4 = @"using\s*Syncfusion.Blazor.PdfViewer";

                            Match pattern4Match = Regex.Match(pdfViewerServerContent, pattern4);
                            if (pattern4Match.Success)
                            {
                                pdfViewerServerContent = pdfViewerServerContent.Replace(pattern4Match.Value, "using Syncfusion.Blazor.PdfViewerServer");
                            }
                            if (pdfViewerServerContent.Contains("PDF Viewer 2"))
                            {
                                // For "PDF Viewer 2" the using line that the previous renames may
                                // have produced is removed again.
                                pdfViewerServerContent = pdfViewerServerContent.Replace("@using Syncfusion.Blazor.SfPdfViewerServer", "");
                            }
                            File.WriteAllText(innerCode, pdfViewerServerContent, GetEncodingFormat(innerCode));
                        }
                    }
                    else if (controllers.Attribute("name").Value.Equals("PDF Viewer") && selectedProjectType.ToLower().Contains("hosted"))
                    {
                        // For hosted projects, the ServiceUrl is pointed at the local "/PdfViewer"
                        // route instead of being removed, and the DocumentPath binding is replaced
                        // with a fixed file name.
                        var content = File.ReadAllText(innerCode);

                        // For hosted, remove webAPI serviceURl
                        var pattern3 = @"ServiceUrl=""https://ej2services.syncfusion.com/production/web-services/api/pdfviewer""";

                        Match pattern3Match = Regex.Match(content, pattern3);
                        if (pattern3Match.Success)
                        {
                            content = content.Replace(pattern3Match.Value, "ServiceUrl = \"/PdfViewer\"");
                        }
                        // For hosted, add document path in pdfviewer
                        var pattern4 = @"DocumentPath=""@DocumentPath""";
                        Match pattern4Match = Regex.Match(content, pattern4);
                        if (pattern4Match.Success)
                        {
                            content = content.Replace(pattern4Match.Value, "DocumentPath=\"Blazor_Succinctly.pdf\"");
                        }
                        // For hosted,remove .cs file content when add folder,instead of adding helper  file in main project
                        var pattern5 = @"\@code{\s*(.*)\s*}";
                        // Whitespace around the body may include line breaks, but ".*" does not
                        // cross them. So this only removes a @code block whose contents fit on one
                        // line.
                        Match pattern5Match = Regex.Match(content, pattern5);
                        if (pattern5Match.Success)
                        {
                            content = content.Replace(pattern5Match.Value, "");
                        }

                        File.WriteAllText(innerCode, content, GetEncodingFormat(innerCode));
                    }
                    // For a WebAssembly host, AddMemoryCache is inserted right after the `var
                    // builder = WebAssemblyHostBuilder.CreateDefault(...)` line. This happens only
                    // when "PDF Viewer 2" is among the selected controls.
                    if (controllers.Attribute("name").Value.Equals("PDF Viewer 2") && !selectedProjectType.ToLower().Contains("server app"))
                    {

                        var content = File.ReadAllText(projectPath + @"\Program.cs");
                        var pattern = @"var\s+builder\s+=\s+WebAssemblyHostBuilder\.CreateDefault\(\w+\);";
                        var match = Regex.Match(content, pattern, RegexOptions.Multiline);

                        if (selectedControls.Contains("PDF Viewer 2") && match.Success)
                        {
                            string ServerStartContent = "builder.Services.AddMemoryCache();";
                            content = content.Replace(match.Value, match.Value + Environment.NewLine + ServerStartContent);
                            File.WriteAllText(projectPath + @"\Program.cs", content);


                        }
                    }

                    if (coreVersion.ToString().Contains("80"))
                    {
                        // This applies to any product whose name contains "PDF Viewer", so both
                        // "PDF Viewer" and "PDF Viewer 2" qualify.
                        if (controllers.Attribute("name").Value.Contains("PDF Viewer") || controllers.Attribute("name").Value.Contains("PDF Viewer"))
                        {
                            var builderContent = File.ReadAllText(projectPath + @"\Program.cs");
                            // For a Server web app, AddMemoryCache is added directly under
                            // AddSyncfusionBlazor in this project's Program.cs, unless it is
                            // already there.
                            if (selectedProjectType.Contains("Syncfusion Blazor Web App Server") && !builderContent.Contains("builder.Services.AddMemoryCache();"))
                            {
                                builderContent = builderContent.Replace("builder.Services.AddSyncfusionBlazor();", "builder.Services.AddSyncfusionBlazor();" + "\n" + "builder.Services.AddMemoryCache();");
                                File.WriteAllText(projectPath + @"\Program.cs", builderContent);
                            }
                            else
                            {
                                // The server project folder is derived from the project file path
                                // by dropping ".Client". For example,
                                // C:\Src\App.Client\App.Client.csproj gives C:\Src\App.
                                var clientFolder = wizardproject.FullName.Contains(".Client") ? Path.GetDirectoryName(wizardproject.FullName).Replace(".Client", "") : Path.GetDirectoryName(wizardproject.FullName);
                                clientFolder = wizardproject.FullName.Contains(".Client") ? Path.GetDirectoryName(wizardproject.FullName).Replace(".Client", "") : Path.GetDirectoryName(wizardproject.FullName);
                                var clientContent = File.ReadAllText(clientFolder + @"\Program.cs");
                                string findString = "using Syncfusion.Blazor;";

                                if (!clientContent.Contains(findString) || !clientContent.Contains("builder.Services.AddSyncfusionBlazor();"))
                                {
                                    ProjectWizardBase projWizardBase = new ProjectWizardBase();
                                    // AddSyncfusionBlazor is registered right after the
                                    // WebApplication builder line, but only if it is not already
                                    // present.
                                    clientContent = clientContent.Contains("builder.Services.AddSyncfusionBlazor();") ? clientContent : clientContent.Replace("var builder = WebApplication.CreateBuilder(args);", "var builder = WebApplication.CreateBuilder(args);" + "\n" + "builder.Services.AddSyncfusionBlazor();");
                                    if (!clientContent.Contains(findString))
                                    {
                                        // The final match of the using pattern is chosen, and the
                                        // Syncfusion.Blazor using is inserted after it. If nothing
                                        // matches, the index is -1 and the exception goes to the
                                        // outer catch.
                                        string firstUsingStatement = Regex.Matches(clientContent, @"using\s*.*;")[Regex.Matches(clientContent, @"using\s*.*;").Count - 1].Value;
                                        string addStatement = firstUsingStatement + Environment.NewLine + findString;
                                        int lineNumber = projWizardBase.GetLineNumber(clientFolder + @"\Program.cs", firstUsingStatement);
                                        clientContent = clientContent.Replace(firstUsingStatement, addStatement);
                                    }
                                }
                                if (selectedControls.Contains("PDF Viewer 2"))
                                {
                                    if (!clientContent.Contains("builder.Services.AddMemoryCache();"))
                                    {
                                        clientContent = clientContent.Replace("builder.Services.AddSyncfusionBlazor();", "builder.Services.AddSyncfusionBlazor();" + "\n" + "builder.Services.AddMemoryCache();");

                                    }
                                }
                                // The server Program.cs is written back even when nothing was
                                // changed.
                                File.WriteAllText(clientFolder + @"\Program.cs", clientContent);
                            }
                            // builderContent is re-read from the projectPath Program.cs here. If
                            // an earlier branch already added AddMemoryCache there, this check skips
                            // adding it again.
                            if (selectedControls.Contains("PDF Viewer 2"))
                            {
                                builderContent = File.ReadAllText(projectPath + @"\Program.cs");
                                if (!builderContent.Contains("builder.Services.AddMemoryCache();"))
                                {
                                    builderContent = builderContent.Replace("builder.Services.AddSyncfusionBlazor();", "builder.Services.AddSyncfusionBlazor();" + "\n" + "builder.Services.AddMemoryCache();");
                                    File.WriteAllText(projectPath + @"\Program.cs", builderContent);
                                }
                            }
                        }
                    }

                    if (selectedProjectType.ToLower().Contains("hosted") && File.Exists(projectPath + @"\Program.cs"))
                    {
                        var content = File.ReadAllText(projectPath + @"\Program.cs");
                        // For PDF Viewer the authentication placeholder is replaced with a named
                        // "public" HttpClient registration. The MS-authentication variant also
                        // adds a transient registration. Other products simply remove both
                        // placeholders.
                        if ((controllers.Attribute("name").Value.Equals("PDF Viewer")))
                        {
                            if (content.Contains("###PdfviewerIndividualAuthentication###"))
                            {
                                content = content.Replace("###PdfviewerIndividualAuthentication###", "builder.Services.AddHttpClient(\"public\", client => client.BaseAddress = new Uri(builder.HostEnvironment.BaseAddress));" + "\n" + "builder.Services.AddScoped(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient(\"public\"));");
                            }
                            else if (content.Contains("###PdfviewerMSAuthentication###"))
                            {
                                content = content.Replace("###PdfviewerMSAuthentication###", "builder.Services.AddHttpClient(\"public\", client => client.BaseAddress = new Uri(builder.HostEnvironment.BaseAddress));" + "\n" + "builder.Services.AddScoped(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient(\"public\"));" + "\n" + "builder.Services.AddTransient(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient(\"public\"));");
                            }
                        }
                        else
                        {
                            content = content.Replace("###PdfviewerIndividualAuthentication###", string.Empty).Replace("###PdfviewerMSAuthentication###", string.Empty);
                        }
                        File.WriteAllText(projectPath + @"\Program.cs", content, GetEncodingFormat(projectPath + @"\Program.cs"));
                    }
                }
                // Runs once after all products. The contract replacement is used only when some
                // product selected remote data or a URL adaptor. Otherwise the replacement variant
                // depends on NETCore21 or later.
                if (File.Exists(projectPath + @"\Startup.cs"))
                {
                    var content = File.ReadAllText(projectPath + @"\Startup.cs");

                    if ((!string.IsNullOrEmpty(content) && content.Contains(_fileReference.startupFileFindString)) & (dataBinding))
                    {
                        content = content.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringContract);
                    }
                    else
                    {
                        content = coreVersion == ASPNETCoreVersion.NETCore21 ? content.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringNonContract21) : content.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringNonContract22);
                    }
                    File.WriteAllText(projectPath + @"\Startup.cs", content, GetEncodingFormat(projectPath + @"\Startup.cs"));
                }

                // On NET60 Blazor Server apps the same data-binding replacement is applied to
                // Program.cs. When dataBinding is false, the file is written back unchanged.
                if (File.Exists(projectPath + @"\Program.cs") && coreVersion == ASPNETCoreVersion.NET60 && selectedProjectType.ToLower().Contains("blazor server app"))
                {
                    var content = File.ReadAllText(projectPath + @"\Program.cs");

                    if ((!string.IsNullOrEmpty(content) && content.Contains(_fileReference.startupFileFindString)) & (dataBinding))
                    {
                        content = content.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringContract60);
                    }
                    File.WriteAllText(projectPath + @"\Program.cs", content, GetEncodingFormat(projectPath + @"\Program.cs"));
                }

                if (!appSupportAuthentication)
                {
                    // The layout file is the first match in this order: _Layout.cshtml,
                    // _Host.cshtml, Components\App.razor for a server-interactive web app,
                    // Components\App.razor under the path with ".Client" removed for other web
                    // apps, and finally wwwroot\index.html.
                    var layoutPage = File.Exists(projectPath + @"\Pages\_Layout.cshtml") ? projectPath + @"\Pages\_Layout.cshtml" : File.Exists(projectPath + @"\Pages\_Host.cshtml") ? projectPath + @"\Pages\_Host.cshtml" : (selectedProjectType.ToLower().Contains("web app") && interactiveType.ToLower().Equals("server")) ? projectPath + @"\Components\App.razor" : selectedProjectType.ToLower().Contains("web app") ? (projectPath.Replace(".Client", "") + @"\Components\App.razor") : projectPath + @"\wwwroot\index.html";
                    if (File.Exists(layoutPage))
                    {
                        var content = File.ReadAllText(layoutPage);
                        // The lazy match finds the first inline text/javascript block. Replace
                        // then removes every identical copy of that block.
                        var pattern = @"<script type=""text/javascript"">(.|\n)*?</script>";
                        var match = Regex.Match(content, pattern);
                        if (match.Success)
                        {
                            content = content.Replace(match.Value, "");
                        }
                        File.WriteAllText(layoutPage, content, GetEncodingFormat(layoutPage));
                    }
                }
                // This holds the value of the _fileReferenceCode argument plus whatever references
                // this call added. In wizard mode nothing is added.
                return _fileReferenceCode;
            }
            catch (Exception ex)
            {
                //handling for sample creator project
                if (IsCallFromSampleCreator)
                {
                    // Sample-creator runs log only the stack trace to a file. Wizard runs use the
                    // log4net-based logger and show a message to the user.
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInViews() - " + ex.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(this.assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    this.ShowMessage("Exception occurred while adding View files in project.");
                }
                return string.Empty;
            }
        }

        //Getting the line number of file
        public int GetLineNumber(string filePath, string searchString)
        {

            // lines stays null when the file is missing, which the loop condition handles by
            // running zero times.
            string[] lines = null;

            if (File.Exists(filePath))
            {
                lines = File.ReadAllLines(filePath);
            }

            // Returns the zero-based index of the first line whose trimmed text contains
            // searchString. For example, a match on the third line returns 2. A missing file or no
            // match also returns 0, which is the same value as a match on the first line.
            for (int i = 0; lines != null && i < lines.Length; i++)
            {
                if (lines[i].ToString().Trim().Contains(searchString))
                {
                    return i;
                }
            }

            return 0;
        }

        //To set the background color in razor file
        public void ChangeBackgroundColor(string razorFile)
        {
            // The ControlRegion div gets an inline black background. The regex match keeps its
            // trailing whitespace, so the style attribute is appended after that space. The
            // placeholders then get their high-contrast values.
            var razorFileContent = File.ReadAllText(razorFile);
            var match = Regex.Match(razorFileContent, @"<div\s*id\s*=\s*""\s*ControlRegion\s*""\s*");
            if (match.Success)
            {
                razorFileContent = razorFileContent.Replace(match.Value, match.Value + "style=\"background-color:black\"");
            }
            razorFileContent = razorFileContent.Replace("#baccolor#", "background-color:black;");
            razorFileContent = razorFileContent.Replace("#color#", "color:#ffffff");
            // The Diagram placeholder becomes a CSS rule that keeps the selected accordion panel
            // content white against the black region.
            razorFileContent = razorFileContent.Replace("//DiagramHighContrastStyle###", ".e-accordion .e-acrdn-item.e-select .e-acrdn-panel .e-acrdn-content { \r\n background-color:white; \r\n}");
            File.WriteAllText(razorFile, razorFileContent, GetEncodingFormat(razorFile));
        }

        //To add Feature files in Controller
        public string AddFilesInControllers(XElement xElement, string projectPath,
            int MVCLanguageID, FileReference _fileReference,  ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID, string subPlatform)
        {

            // Failures are handled the same way as in AddFilesInViews: they are logged, and the
            // method returns an empty string.
            try
            {
                var controller_features = xElement.Elements("Product").ToList();
                var templatePath = string.Empty;
                var controllerTemplatepath = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID, subPlatform);
                string controllerName = string.Empty;
                string _fileReferenceWeb = string.Empty, _fileReferenceWeb1 = string.Empty, controllerFileName = string.Empty, categoryName = string.Empty, _fileReferenceCode = string.Empty;
                ReplaceDetails _replaceDetails = new ReplaceDetails();

                foreach (var controllers in controller_features)
                {

                    categoryName = controllers.Attribute("name").Value.ToString();


                    if (!platformName.Equals(PlatFormName.ASPNET))
                    {
                        // Non-ASP.NET controllers go to projectPath\Controllers\. ASP.NET pages go
                        // to a folder named after the product, nested under ProjectName for the
                        // WebSite template.
                        controllerFileName = projectPath + @"\Controllers" + @"\";
                    }
                    else
                    {
                        controllerFileName = ((ASPProjectTemplate)ProjectTemplateID).Equals(ASPProjectTemplate.WebSite) ? projectPath + "\\" + ProjectName + "\\" + categoryName + "\\" : projectPath + "\\" + categoryName + "\\";
                    }
                    var features = controllers.Elements("Category").ToList();
                    templatePath = controllerTemplatepath;

                    if (!platformName.Equals(PlatFormName.ASPNET))
                    {
                        // Example for "Grid": the template is
                        // root\Grid\Controller\GridController.tt and the output base name is
                        // "GridController". ASP.NET uses GridFeatures.aspx.tt and
                        // "GridFeatures.aspx".
                        templatePath = templatePath + @"\" + controllers.Attribute("name").Value.ToString() + @"\Controller\" + controllers.Attribute("name").Value.ToString() + @"Controller.tt";
                        controllerName = controllers.Attribute("name").Value.ToString() + "Controller";
                    }
                    else
                    {
                        templatePath = templatePath + @"\" + controllers.Attribute("name").Value.ToString() + @"\Controller\" + controllers.Attribute("name").Value.ToString() + "Features.aspx.tt";
                        controllerName = controllers.Attribute("name").Value.ToString() + "Features.aspx";
                        // Backticks become quotes, and both placeholders are filled. $FileName$ is
                        // left for the file name, which is set after the extension is added.
                        _fileReferenceWeb = _fileReference.ASPControllerFile.Replace("$FileName2$", categoryName).Replace('`', '"').Replace("$FileName1$", controllerName).Replace('`', '"');
                    }

                    string contollerTemPath = GenerateT4Template(templatePath, controllerName);
                    ProcessCopy(contollerTemPath, controllerFileName, IsCallFromSampleCreator);

                    // The language extension is added only after template generation, giving
                    // "GridController.cs" or "GridFeatures.aspx.vb".
                    controllerName += MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cs" : ".vb";
                    if (IsCallFromSampleCreator)
                    {
                        _fileReferenceWeb1 = (!platformName.Equals(PlatFormName.ASPNET)) ? _fileReference.ControllerFile.Replace("$FileName$", controllerName).Replace('`', '"') : _fileReferenceWeb.Replace("$FileName$", controllerName).Replace('`', '"');
                        // As in the views method, a reference is appended only if it is not
                        // already in the accumulated text.
                        _fileReferenceCode += !_fileReferenceCode.Contains(_fileReferenceWeb1) ? _fileReferenceWeb1 : "";
                    }
                    else
                    {

                        wizardproject.ProjectItems.AddFromFile(controllerFileName + controllerName);
                    }

                    // The temporary template output is passed in here, so it can only be deleted
                    // afterwards.
                    FeatureCodeReplacementInControllers(features, controllers, categoryName, controllerFileName, controllerName, contollerTemPath, UserInterface, MVCLanguageID);

                    if (!IsCallFromSampleCreator)
                    {
                        // Only wizard runs replace the project-name placeholder. Sample-creator
                        // output keeps it.
                        FindAndReplace(controllerFileName + controllerName, _replaceDetails.projectNameFindString, wizardproject.Name);
                    }
                    File.Delete(contollerTemPath);
                    // Placeholder cleanup and formatting run last, after all feature code has been
                    // inserted.
                    RemoveUnwantedFindStrings(controllerFileName + controllerName, false, platformName, IsCallFromSampleCreator, subPlatform);
                    FormatAndEncodeFile(controllerFileName + controllerName);
                }

                return _fileReferenceCode;

            }
            catch (Exception ex)
            {

                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInControllers() - " + ex.StackTrace);
                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(this.assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    this.ShowMessage("An Exception has been occurred while adding Controller files in project.");
                }
                return string.Empty;
            }
        }
        #endregion    

    }
}
