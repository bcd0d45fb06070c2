/*
 * Generates view, controller, designer and model files for a web project from an XML list of
 * Product elements and the user's feature choices in UserInterface. The view, controller and
 * designer methods share one sequence for each product: expand a T4 template with
 * GenerateT4Template, copy the result into the target folder with ProcessCopy, fill placeholders
 * from the checked features, strip leftover placeholders, reformat, then delete the temporary
 * generated file. When IsCallFromSampleCreator is false, the files are added to the live EnvDTE
 * project and the project-name placeholder is replaced. When it is true, project-file reference
 * snippets are built from FileReference templates and returned to the caller. AddFilesInViews also
 * rewrites Startup.cs once all products are done, and every method logs any exception and returns
 * an empty string.
 */
using EnvDTE;
using log4net;
using Microsoft.CSharp;
using Microsoft.VisualStudio.TemplateWizard;
using Microsoft.Win32;
using NuGet;
using Syncfusion.VSExtension.Logger;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using Window = System.Windows.Window;

namespace WebProjectWizardBase
{
    public partial class ProjectWizardBase
    {
        #region  ASPNET CORE
        #region Common Methods for ASP.NET CORE Projects

        /// <summary>
        /// Appends one reference snippet per product to the incoming _fileReferenceCode and returns
        /// the result, skipping snippets already present. Example: category "Grid" on a non-ASPNET
        /// platform with Razor C# gives "Grid\GridFeatures.cshtml", which replaces $FileName$ in
        /// ViewFile after backticks become double quotes. The method also builds the view's feature
        /// list and theme handling, and it picks the Startup.cs data setup from whether any
        /// remote-data or URL-adaptor option was chosen.
        /// </summary>
        public string AddFilesInViews(XElement xElement, string projectPath, bool IsRazor, int MVCLanguageID, FileReference _fileReference, string _fileReferenceCode,
            string SelectedTheme, ObservableCollection<Product> UserInterface, int ViewEngineID, bool IsCallFromSampleCreator, EnvDTE.Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID, ASPNETCoreVersion coreVersion)
        {
            try
            {
                // Each Product element is handled on its own pass of the loop below, so one
                // generated view exists per product.
                var elementProduct = xElement.Elements("Product").ToList();

                string viewGenPath = string.Empty;
                string viewGenFileName = string.Empty;
                string featurePath = string.Empty;
                // Resolved once and reused as the root under which every product's .tt template is
                // found.
                string templatePath = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID);
                string viewName = string.Empty;
                string ASP_FileReferenceCode = string.Empty;
                string ASP_FileReferenceCodeTemp = string.Empty;
                string addfilespath = string.Empty;
                // Supplies the placeholder strings (FindString and projectNameFindString) that are
                // searched for in the copied view.
                ReplaceDetails replaceDetails = new ReplaceDetails();
                List<XElement> rangeValues = new List<XElement>();
                string category = string.Empty;
                string product_viewFile = string.Empty;
                // Shared across all products: once any product selects remote data or a URL
                // adaptor, it stays true and decides the Startup.cs replacement after the loop.
                bool isChanged = false;
                foreach (XElement xProduct in elementProduct)
                {
                    // The product name keeps its spaces here. A missing name or ViewFile attribute
                    // makes .Value throw, which lands in the catch and returns an empty string.
                    category = xProduct.Attribute("name").Value.ToString();
                    product_viewFile = xProduct.Attribute("ViewFile").Value.ToString();
                    // Non-ASPNET views go under Views with spaces removed, so "Tree Grid" goes to
                    // Views\TreeGrid. ASPNET pages go in a folder named by the category as
                    // written, inside a ProjectName subfolder when the template is WebSite.
                    if (!platformName.Equals(PlatFormName.ASPNET))
                        featurePath = projectPath + "\\Views\\" + category.Replace(" ", "");
                    else
                        featurePath = ((ASPProjectTemplate)ProjectTemplateID).Equals(ASPProjectTemplate.WebSite) ? projectPath + "\\" + ProjectName + "\\" + category :
                                                                                                             projectPath + "\\" + category;

                    // Folder names may not carry "3DChart", so "3D Chart" (already "3DChart" after
                    // spaces are removed) becomes "ThreeDimensionalChart".
                    featurePath = featurePath.Contains("3DChart") ? featurePath.Replace("3DChart", "ThreeDimensionalChart") : featurePath;
                    // CreateDirectory does nothing if the folder already exists, so running twice
                    // or reusing a category does not fail here.
                    Directory.CreateDirectory(featurePath);
                    List<XElement> elementCategory = xProduct.Elements("Category").ToList();
                    List<XElement> comboBoxelementCategory = new List<XElement>();
                    string razor_category = string.Empty;
                    List<XElement> elementCategoryTemp = new List<XElement>();
                    viewGenPath = templatePath;
                    // Template path example: product "Grid" with Razor gives
                    // templatePath\Grid\Razor, and without Razor gives templatePath\Grid\Aspx.
                    viewGenPath = IsRazor ? viewGenPath + "\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "\\Razor" : viewGenPath + "\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "\\Aspx";
                    // "3D Chart" is mapped to
                    // templatePath\ThreeDimensionalChart\...\ThreeDimensionalChartFeatures.tt.
                    // Every other category uses <category without spaces>Features.tt, for example
                    // GridFeatures.tt.
                    viewGenPath = category.Contains("3D Chart") ? viewGenPath.Replace("3DChart", "ThreeDimensionalChart") + "\\ThreeDimensionalChartFeatures.tt" : viewGenPath + "\\" + category.Replace(" ", "") + "Features.tt";
                    // The returned path is a temporary generated file. It is read again by
                    // FeatureCodeReplacementInViews and only deleted after that call.
                    viewGenFileName = category.Contains("3D Chart") ? GenerateT4Template(viewGenPath, "ThreeDimensionalChartFeatures") : GenerateT4Template(viewGenPath, category.Replace(" ", "") + "Features");
                    // The trailing backslash makes featurePath a target folder. The file's full
                    // path is built further down.
                    ProcessCopy(viewGenFileName, featurePath + "\\", IsCallFromSampleCreator);

                    // The sample creator path does not touch the DTE project. It only collects
                    // reference snippets for the caller to write into a project file.
                    if (IsCallFromSampleCreator)
                    {
                        // Non-ASPNET references include the folder, for example
                        // "Grid\GridFeatures". ASPNET references use just "GridFeatures" because
                        // the folder goes into $FileName1$ below.
                        ASP_FileReferenceCodeTemp = !platformName.Equals(PlatFormName.ASPNET) ? category.Replace(" ", "") + "\\" + category.Replace(" ", "") + "Features"
                                                                                  : category.Replace(" ", "") + "Features";

                        ASP_FileReferenceCodeTemp = ASP_FileReferenceCodeTemp.Contains("3DChart") ? ASP_FileReferenceCodeTemp.Replace("3DChart", "ThreeDimensionalChart") : ASP_FileReferenceCodeTemp;
                        // Extension rule: Razor with C# gives .cshtml, Razor with any other
                        // language gives .vbhtml, and non-Razor gives .aspx.
                        ASP_FileReferenceCodeTemp = ASP_FileReferenceCodeTemp + (IsRazor ? (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cshtml" : ".vbhtml") : ".aspx");

                        if (!platformName.Equals(PlatFormName.ASPNET))
                        {
                            ASP_FileReferenceCode = _fileReference.ViewFile.Replace("$FileName$", ASP_FileReferenceCodeTemp).Replace('`', '"');
                            // The Contains check stops duplicate snippets when several products
                            // produce the same reference text.
                            _fileReferenceCode += (!_fileReferenceCode.Contains(ASP_FileReferenceCode) ? ASP_FileReferenceCode : "");
                        }
                        else
                        {
                            // The ASPNET template has two placeholders: $FileName1$ receives the
                            // category folder name as written (spaces kept), and $FileName$
                            // receives the file name built above.
                            ASP_FileReferenceCode = _fileReference.ASPViewFile.Replace("$FileName1$", category).Replace('`', '"');
                            addfilespath = ASP_FileReferenceCode.Replace("$FileName$", ASP_FileReferenceCodeTemp).Replace('`', '"');
                            _fileReferenceCode += (!_fileReferenceCode.Contains(addfilespath) ? addfilespath : "");
                        }
                    }

                    // Every branch drops spaces from the product name. The file names here must
                    // match what ProcessCopy wrote.
                    if (IsRazor && MVCLanguageID == (int)MVCProjectLanguage.CSharp)
                        featurePath = featurePath + "\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "Features.cshtml";
                    else if (IsRazor && MVCLanguageID != (int)MVCProjectLanguage.CSharp)
                        featurePath = featurePath + "\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "Features.vbhtml";
                    else
                        featurePath = featurePath + "\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "Features.aspx";

                    // featurePath now names the copied view file itself, not its folder, and every
                    // later step edits this file in place.
                    featurePath = featurePath.Contains("3DChart") ? featurePath.Replace("3DChart", "ThreeDimensionalChart") : featurePath;

                    if (!IsCallFromSampleCreator)
                    {
                        // The file is registered with the project before its contents are edited.
                        // Later edits change the file on disk under the same path.
                        wizardproject.ProjectItems.AddFromFile(featurePath);
                        FindAndReplace(featurePath, replaceDetails.projectNameFindString, wizardproject.Name);
                    }
                    // Only a product that is checked or partly checked (IsChecked null) with a
                    // matching name is used. If none matches, First throws and the catch returns
                    // an empty string.
                    Product product = UserInterface.Cast<Product>().Where(_product => (_product.IsChecked == true || _product.IsChecked == null) && _product.Name.Equals(category)).First();
                    // Feature and ComboFeature are deferred LINQ queries, so every Contains call
                    // below re-runs them over the current selections. A combo counts as chosen
                    // when its SelectedItem is anything other than "Select".
                    var Feature = product.Feature.Cast<Feature>().Where(_feature => _feature.IsChecked == true).Select(_feature => _feature.Text);
                    var ComboFeature = product.ComboFeatures.Cast<ComboFeatures>().Where(_feature => _feature.SelectedItem != "Select").Select(_feature => _feature.Text);
                    foreach (XElement xCategory in elementCategory)
                    {
                        // Categories are matched to user choices by the text of FeatureCommon, so
                        // that text must equal the Feature or ComboFeatures Text exactly.
                        var componentName = xCategory.Attribute("FeatureCommon").Value.ToString();
                        if (Feature.Contains(componentName) || ComboFeature.Contains(componentName))
                        {
                            // Combo entries show the chosen value too. For example, "Editing Type"
                            // set to "Normal" gives "<li> Editing Type - Normal</li>", while a
                            // checkbox feature shows only its name.
                            if (xCategory.Attribute("IsCombo").Value.ToString() == "True")
                            {
                                razor_category = razor_category + "<li> " + componentName + " - " + GetSelectedItem(componentName, category, UserInterface) + "</li>" + Environment.NewLine;
                            }
                            else
                            {
                                razor_category = razor_category + "<li> " + componentName + "</li>" + Environment.NewLine;
                            }

                            var selectedItem = GetSelectedItem(componentName, category, UserInterface);
                            // Compared case-insensitively against both the combo's chosen value
                            // and the feature name, so either kind of selection switches
                            // Startup.cs to the remote-data setup.
                            if ((selectedItem.ToLower().Equals("remote data")) || (componentName.ToLower().Equals("remote data")) || (selectedItem.ToLower().Equals("url adaptor")) || (componentName.ToLower().Equals("url adaptor")))
                                isChanged = true;
                        }
                    }
                    // Exact-case "True" is required. Any other value leaves the theme out of the
                    // list.
                    if (xProduct.Attribute("ThemsEnable").Value.ToString() == "True")
                        razor_category = razor_category + "<li> Theme - " + SelectedTheme + "</li>" + Environment.NewLine;

                    // The collected <li> lines replace the FindString placeholder. With no
                    // matching features this is an empty string, so the placeholder is simply
                    // removed.
                    FindAndReplace(featurePath, replaceDetails.FindString, razor_category);

                    // Feature code is inserted before leftover placeholders are stripped, so
                    // markers this step still needs are not removed first.
                    FeatureCodeReplacementInViews(elementCategory, xProduct, category, razor_category, Feature, product_viewFile, featurePath, viewGenFileName, UserInterface, MVCLanguageID, ViewEngineID);
                    RemoveUnwantedFindStrings(featurePath, true, platformName, IsCallFromSampleCreator);

                    FormatAndEncodeFile(featurePath);

                    // Deleted only after FeatureCodeReplacementInViews has used it as a source.
                    File.Delete(viewGenFileName);
                    string changeHighContrast=string.Empty;
                    string razorText = string.Empty;
                    // Unlike the other attributes, HighContrastChanges is optional and checked for
                    // null, so a missing attribute means no background change.
                    if (xProduct.Attribute("HighContrastChanges") != null)
                    {
                        changeHighContrast = xProduct.Attribute("HighContrastChanges").Value;
                    }
                    // Theme matching here ignores case and spaces, so "High Contrast" and
                    // "highcontrast" both qualify.
                    if (IsCallFromSampleCreator && SelectedTheme.ToLower().Replace(" ", "").Equals("highcontrast") && changeHighContrast.ToLower().Equals("true"))
                        ChangeBackgroundColor(featurePath, category, SelectedTheme);

                    if (IsCallFromSampleCreator && SelectedTheme.ToLower().Replace(" ", "").Equals("highcontrast"))
                    {
                        // For these categories the marker comments are replaced with white-text or
                        // black-background styling. The continue then skips the marker removal
                        // further down for this product.
                        if (category == "Chips" || category == "InplaceEditor" || category == "AppBar" || category == "DashboardLayout" || category=="Rating" || category=="Maps")
                        {
                            razorText = File.ReadAllText(featurePath);
                            razorText = razorText.Replace("<!--textcolor###-->", "style =\"color:White\"").
                                                  Replace("//InPlaceEditor###", "color:white\"").
                                                  Replace("//AppBar###", "color:white").
                                                  Replace("//DashBoard###", ".e-panel \n{ \n color: white; \n}").
                                                  Replace("//Rating###", ".e-rating-label \n{ \ncolor: white; \n}").
                                                  Replace("//MapBackground###", "Background = \"#000000\"");
                            
                            File.WriteAllText(featurePath, razorText);
                            continue;
                        }
                    }
                    
                    // This comparison is exact and case-sensitive against "HighContrast". With any
                    // other theme text, all the marker comments are removed, and the half-empty
                    // `style=">` left by the text-color marker collapses to ">".
                    if (IsCallFromSampleCreator && SelectedTheme != "HighContrast")
                    {
                        razorText = File.ReadAllText(featurePath);
                        razorText = razorText.Replace("<!--textcolor###-->", string.Empty).Replace("//InPlaceEditor###",string.Empty).Replace("//AppBar###",string.Empty).Replace("//DashBoard###",string.Empty).
                                              Replace("//Rating###",string.Empty).Replace("style=\">", ">").Replace("//MapBackground###",string.Empty);
                        File.WriteAllText(featurePath, razorText);
                    }
                }
                // Startup.cs is read once, after all products, so isChanged reflects every
                // product. If the file does not exist, the content stays empty and nothing is
                // written.
                string startupContent = File.Exists(projectPath + "\\Startup.cs") ? File.ReadAllText(projectPath + "\\Startup.cs") : string.Empty;
                // The contract setup is used only when the placeholder exists and some product
                // chose remote data or a URL adaptor. For example, Grid with "Remote Data"
                // selected takes this branch.
                if (!string.IsNullOrEmpty(startupContent) && startupContent.Contains(_fileReference.startupFileFindString) && isChanged)
                {
                    startupContent = startupContent.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringContract);
                }
                else
                {
                    // ASPNETCore21 gets its own replacement. Every other core version gets the 2.2
                    // replacement.
                    if (coreVersion == ASPNETCoreVersion.ASPNETCore21)
                        startupContent = startupContent.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringNonContract21);
                    else
                        startupContent = startupContent.Replace(_fileReference.startupFileFindString, _fileReference.startupFileReplaceStringNonContract22);
                }
                // The empty check prevents creating a blank Startup.cs in projects that do not
                // have one.
                if (!string.IsNullOrEmpty(startupContent))
                {
                    File.WriteAllText(projectPath + "\\Startup.cs", startupContent);
                }
                return _fileReferenceCode;
            }
            catch (Exception ex)
            {
                // The sample creator logs the stack trace to its error file. The wizard logs
                // through log4net with the Log4net.config next to the assembly and shows an error
                // box. In both cases an empty string is returned instead of any partial
                // references.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInViews() - " + ex.StackTrace);
                }
                else
                {
                    ILog loggerInWizard;
                    loggerInWizard = LogManager.GetLogger(typeof(ProjectWizardBase));
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, loggerInWizard, Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);

                    ShowMessage("Exception occurred while adding View files in project.");
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Adds a black background to the ControlRegion div for high-contrast samples. The regex
        /// allows whitespace around '=' and inside the quotes. String.Replace inserts the style
        /// after every occurrence of the matched text, and the file is rewritten even when nothing
        /// matched.
        /// </summary>
        public void ChangeBackgroundColor(string razorFile,string category,string selectedTheme)
        {
            string razorText = File.ReadAllText(razorFile);
            
            // The trailing \s* is part of the match, so the style attribute is inserted after any
            // whitespace that follows the id, for example `<div id="ControlRegion"
            // style="background-color:black"`.
            var match = Regex.Match(razorText, "<div\\s*id\\s*=\\s*\"\\s*ControlRegion\\s*\"\\s*");
            if (match.Success)
            { 
                razorText = razorText.Replace(match.Value, match.Value + " style=\"background-color:black\"");
            }
            File.WriteAllText(razorFile, razorText);
        }

        /// <summary>
        /// Generates one controller (non-ASPNET) or one code-behind page (ASPNET) per product and
        /// returns only the reference snippets built in this call. ASP_ClassReferenceCode starts
        /// empty here, unlike the views method, which extends a string passed in.
        /// </summary>
        public string AddFilesInControllers(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference,
           ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, EnvDTE.Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID)
        {
            try
            {
                var elementProduct = xElement.Elements("Product").ToList();

                string dllGenPath = string.Empty;
                string dllGenFileName = string.Empty;
                string controllerPath = string.Empty;
                string templatePath = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID);
                string controllerName = string.Empty;

                string ASP_FileReferenceCode = string.Empty;
                string ASP_FileReferenceCodeTemp = string.Empty;

                string ASP_ClassReferenceCode = string.Empty;
                string ASP_ClassReferenceCodeTemp = string.Empty;

                string addfilesPath = string.Empty;
                ReplaceDetails replaceDetails = new ReplaceDetails();

                var rangeElement = xElement.Elements("Product").Elements("Category").ToList();
                List<XElement> rangeValues = new List<XElement>();
                string category = string.Empty;
                foreach (XElement xProduct in elementProduct)
                {

                    category = xProduct.Attribute("name").Value.ToString();
                    // Non-ASPNET controllers all share the Controllers folder. ASPNET code-behind
                    // goes next to its page in the category folder, under ProjectName for WebSite
                    // templates.
                    if (!platformName.Equals(PlatFormName.ASPNET))
                        controllerPath = projectPath + "\\Controllers\\";
                    else
                        controllerPath = ((ASPProjectTemplate)ProjectTemplateID).Equals(ASPProjectTemplate.WebSite) ? projectPath + "\\" + ProjectName + "\\" + category + "\\" :
                                                                                                                   projectPath + "\\" + category + "\\";


                    List<XElement> elementCategory = xProduct.Elements("Category").ToList();
                    List<XElement> comboBoxelementCategory = new List<XElement>();
                    List<XElement> elementCategoryTemp = new List<XElement>();
                    dllGenPath = templatePath;

                    if (!platformName.Equals(PlatFormName.ASPNET))
                    {
                        // Example for "Tree Grid": template
                        // templatePath\TreeGrid\Controller\TreeGridController.tt and output name
                        // TreeGridController.
                        dllGenPath = dllGenPath + "\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "\\Controller\\" + xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "Controller.tt";
                        controllerName = xProduct.Attribute("name").Value.ToString().Replace(" ", "") + "Controller";
                    }
                    else
                    {
                        // ASPNET keeps spaces in the name, so "Grid" uses
                        // templatePath\Grid\Controller\GridFeatures.aspx.tt and the output name
                        // GridFeatures.aspx.
                        dllGenPath = dllGenPath + "\\" + xProduct.Attribute("name").Value.ToString() + "\\Controller\\" + xProduct.Attribute("name").Value.ToString() + "Features.aspx.tt";
                        controllerName = xProduct.Attribute("name").Value.ToString() + "Features.aspx";
                        // $FileName2$ receives the category folder and $FileName1$ the page name,
                        // leaving $FileName$ to be filled in once the language extension is known.
                        ASP_FileReferenceCode = _fileReference.ASPControllerFile.Replace("$FileName2$", category).Replace('`', '"').Replace("$FileName1$", controllerName).Replace('`', '"');
                    }
                    // The ThreeDimensionalChart renaming is applied to both the template path and
                    // the output name so they stay consistent.
                    dllGenPath = dllGenPath.Contains("3DChart") ? dllGenPath.Replace("3DChart", "ThreeDimensionalChart") : dllGenPath;
                    controllerName = controllerName.Contains("3DChart") ? controllerName.Replace("3DChart", "ThreeDimensionalChart") : controllerName;
                    dllGenFileName = GenerateT4Template(dllGenPath, controllerName);
                    ProcessCopy(dllGenFileName, controllerPath, IsCallFromSampleCreator);
                    // From here on, the controller is addressed with its language extension, for
                    // example Controllers\GridController.cs or Grid\GridFeatures.aspx.vb.
                    controllerName += (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cs" : ".vb");
                    if (IsCallFromSampleCreator)
                    {
                        ASP_ClassReferenceCodeTemp = !platformName.Equals(PlatFormName.ASPNET) ? _fileReference.ControllerFile.Replace("$FileName$", controllerName).Replace('`', '"') : ASP_FileReferenceCode.Replace("$FileName$", controllerName).Replace('`', '"');
                        // The Contains check skips snippets already added by an earlier product.
                        ASP_ClassReferenceCode += (!ASP_ClassReferenceCode.Contains(ASP_ClassReferenceCodeTemp) ? ASP_ClassReferenceCodeTemp : "");
                    }
                    else
                    {
                        wizardproject.ProjectItems.AddFromFile(controllerPath + controllerName);
                    }
                    // Feature code is inserted after the file is added to the project, which works
                    // because the project item refers to the same path on disk.
                    FeatureCodeReplacementInControllers(elementCategory, xProduct, category, controllerPath, controllerName, dllGenFileName, UserInterface, MVCLanguageID);
                    if (!IsCallFromSampleCreator)
                    {
                        FindAndReplace(controllerPath + controllerName, replaceDetails.projectNameFindString, wizardproject.Name);
                    }
                    // The temporary template output is deleted only after
                    // FeatureCodeReplacementInControllers has read it.
                    File.Delete(dllGenFileName);
                    RemoveUnwantedFindStrings(controllerPath + controllerName, false, platformName, IsCallFromSampleCreator);
                    FormatAndEncodeFile(controllerPath + controllerName);
                }
                return ASP_ClassReferenceCode;
            }
            catch (Exception ex)
            {
                // Same handling as in the views method: log only for the sample creator, or log
                // and show an error box in the wizard. Either way the result is empty.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInControllers() - " + ex.StackTrace);
                }
                else
                {
                    ILog loggerInWizard;
                    loggerInWizard = LogManager.GetLogger(typeof(ProjectWizardBase));
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, loggerInWizard, Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("An Exception has been occurred while adding Controller files in project.");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Generates the .designer companion file for each product's page. It always writes to
        /// projectPath\category\, whatever the platform or template, so it fits page-based
        /// projects. Example: "Grid" uses templatePath\Grid\Design\GridFeatures.aspx.designer.tt
        /// and produces Grid\GridFeatures.aspx.designer.cs or .vb.
        /// </summary>
        public string AddFilesInDesigners(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference,
           ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, EnvDTE.Project wizardproject, PlatFormName platformName, string ProjectName, int ProjectTemplateID)
        {
            try
            {
                var elementProduct = xElement.Elements("Product").ToList();

                string dllGenPath = string.Empty;
                string dllGenFileName = string.Empty;
                string controllerPath = string.Empty;
                string templatePath = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID);
                string controllerName = string.Empty;

                string ASP_FileReferenceCode = string.Empty;
                string ASP_FileReferenceCodeTemp = string.Empty;

                string ASP_ClassReferenceCode = string.Empty;
                string ASP_ClassReferenceCodeTemp = string.Empty;

                string addfilesPath = string.Empty;
                ReplaceDetails replaceDetails = new ReplaceDetails();

                var rangeElement = xElement.Elements("Product").Elements("Category").ToList();
                List<XElement> rangeValues = new List<XElement>();
                string category = string.Empty;
                foreach (XElement xProduct in elementProduct)
                {
                    category = xProduct.Attribute("name").Value.ToString();
                    controllerPath = projectPath + "\\" + category + "\\";
                    // The template is copied fresh from _fileReference for each product, so
                    // earlier substitutions do not carry over between products.
                    ASP_FileReferenceCode = _fileReference.ASPControllerFile.Replace("$FileName2$", category).Replace('`', '"');
                    List<XElement> elementCategory = xProduct.Elements("Category").ToList();
                    List<XElement> comboBoxelementCategory = new List<XElement>();
                    List<XElement> elementCategoryTemp = new List<XElement>();
                    dllGenPath = templatePath;

                    dllGenPath = dllGenPath + "\\" + xProduct.Attribute("name").Value.ToString() + "\\Design\\" + xProduct.Attribute("name").Value.ToString() + "Features.aspx.designer.tt";
                    controllerName = xProduct.Attribute("name").Value.ToString() + "Features.aspx";
                    // $FileName1$ receives the page name (GridFeatures.aspx) before ".designer" is
                    // added, so the snippet names the page the designer file belongs to.
                    ASP_FileReferenceCode = ASP_FileReferenceCode.Replace("$FileName1$", controllerName).Replace('`', '"'); ;

                    controllerName = controllerName + ".designer";
                    dllGenFileName = GenerateT4Template(dllGenPath, controllerName);
                    ProcessCopy(dllGenFileName, controllerPath, IsCallFromSampleCreator);
                    controllerName += (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cs" : ".vb");
                    if (IsCallFromSampleCreator)
                    {
                        string designerControllerFile = ASP_FileReferenceCode.Replace("$FileName$", controllerName).Replace('`', '"');
                        ASP_ClassReferenceCode += (!ASP_ClassReferenceCode.Contains(designerControllerFile) ? designerControllerFile : "");
                    }
                    else
                    {
                        wizardproject.ProjectItems.AddFromFile(controllerPath + controllerName);
                    }
                    // Uses the controller feature replacement on the designer file, with the same
                    // category and selection rules.
                    FeatureCodeReplacementInControllers(elementCategory, xProduct, category, controllerPath, controllerName, dllGenFileName, UserInterface, MVCLanguageID);
                    if (!IsCallFromSampleCreator)
                    {
                        FindAndReplace(controllerPath + controllerName, replaceDetails.projectNameFindString, wizardproject.Name);
                    }
                    File.Delete(dllGenFileName);
                    RemoveUnwantedFindStrings(controllerPath + controllerName, false, platformName, IsCallFromSampleCreator);
                    FormatAndEncodeFile(controllerPath + controllerName);
                }
                return ASP_ClassReferenceCode;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInDesigners() - " + ex.StackTrace);
                }
                else
                {
                    ILog loggerInWizard;
                    loggerInWizard = LogManager.GetLogger(typeof(ProjectWizardBase));
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, loggerInWizard, Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);

                    // Unlike the other methods, the wizard path shows the raw exception message
                    // instead of a fixed text.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true only when the named assembly resolves and was loaded from the global
        /// assembly cache. Any failure to load, such as an unknown or badly formed name, gives
        /// false. ReflectionOnlyLoad leaves the assembly loaded in the current domain's
        /// reflection-only context.
        /// </summary>
        public bool AssemblyExist(string assemblyname)
        {
            bool exist = false;
            try
            {
                exist = System.Reflection.Assembly.ReflectionOnlyLoad(assemblyname).GlobalAssemblyCache;
            }
            catch
            {
                exist = false;
            }
            return exist;
        }

        /// <summary>
        /// Shows a modal error box with an OK button, blocking until the user closes it.
        /// </summary>
        public void ShowMessage(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }



        /// <summary>
        /// Checks only whether the folder &lt;user
        /// profile&gt;\.dnx\packages\&lt;name&gt;\&lt;version&gt; or &lt;user
        /// profile&gt;\.nuget\packages\&lt;name&gt;\&lt;version&gt; exists. It does not look inside
        /// the folder, and name and version must match the folder names exactly as the file system
        /// compares them.
        /// </summary>
        public bool AssemblyNuGetExist(string assemblyname, string assemblyVersion)
        {
            return Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.dnx\\packages\\" + assemblyname + "\\" + assemblyVersion) ||
                Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\" + assemblyname + "\\" + assemblyVersion);
        }



        /// <summary>
        /// Copies model files for the products that need data models and returns the accumulated
        /// project-file snippets for the sample creator. All models go into projectPath\Models\,
        /// shared by every product.
        /// </summary>
        public string AddFilesInModels(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference,
           ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, EnvDTE.Project wizardproject, PlatFormName platformName, int? ProjectTemplateID)
        {
            try
            {
                string modelGenFileName = string.Empty;
                string modelPath = string.Empty;
                string generateModelFilePath = string.Empty;
                string templatePath = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID);
                string modelName = string.Empty;
                string fileList = string.Empty;
                string ASPFileReferenceCode = string.Empty;
                ReplaceDetails replaceDetails = new ReplaceDetails();
                string convertFilePath = GetFilePath(platformName, IsCallFromSampleCreator);
                XElement convertFileXElement = XElement.Load(convertFilePath);
                var rangeElement = xElement.Elements("Product").Elements("Category").ToList();
                List<XElement> elementProduct = xElement.Elements("Product").ToList();
                modelPath = projectPath + "\\Models\\";
                foreach (XElement xProduct in elementProduct)
                {
                    // "Grid" must match exactly, while "kanban" and "spellcheck" are compared
                    // after lowercasing. Every other product gets no model files.
                    if (xProduct.Attribute("name").Value.ToString() == "Grid" || xProduct.Attribute("name").Value.ToString().ToLower() == "kanban" || xProduct.Attribute("name").Value.ToString().ToLower() == "spellcheck")
                    {
                        string category = xProduct.Attribute("name").Value.ToString();
                        var xProductCategories = elementProduct.Elements("Category").ToList();

                        // Model sources come from templatePath\<category>\Models, using the
                        // category name as written.
                        generateModelFilePath = templatePath + "\\" + category + "\\Models";

                        if (IsCallFromSampleCreator)
                        {
                            var tempFileList = string.Empty;
                            if (platformName == PlatFormName.ASPNETCORE)
                            {
                                // Converts templatePath, which may be given as a URI, into a local
                                // file system path before listing it.
                                string directoryPath = new Uri(generateModelFilePath).LocalPath;
                                string[] files = Directory.GetFiles(directoryPath);

                                // Every file in the Models template folder is copied, not just the
                                // ones named in the snippets below.
                                foreach (string file in files)
                                {
                                    ProcessCopy(file, modelPath, IsCallFromSampleCreator);
                                }

                                // Project-file entries are fixed per product. The language is
                                // chosen by whether "CSharp" appears in the source folder path,
                                // with VB entries used otherwise.
                                switch (xProduct.Attribute("name").Value.ToString().ToLower())
                                {
                                    case "grid":
                                        tempFileList = "<Compile Include=\"Models\\Northwind.designergrid.cs\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwind.dbml</DependentUpon></Compile>";
                                        if (!directoryPath.Contains("CSharp"))
                                        {
                                            tempFileList = "<Compile Include=\"Models\\Northwind.designergrid.vb\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwind.dbml</DependentUpon></Compile>";
                                        }
                                        break;
                                    case "kanban":
                                        tempFileList = "<Compile Include=\"Models\\Northwind.vb\"><DependentUpon>Northwind.dbml</DependentUpon></Compile><None Include=\"Models\\Northwind.dbml.layout\"><DependentUpon>Northwind.dbml</DependentUpon></None><Content Include=\"Models\\Northwind.dbml\"><Generator>MSLinqToSQLGenerator</Generator><LastGenOutput>Northwind.designer.vb</LastGenOutput><SubType>Designer</SubType></Content><Compile Include=\"Models\\Northwind.designerkanban.vb\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwind.dbml</DependentUpon> </Compile>";
                                        if (directoryPath.Contains("CSharp"))
                                        {
                                            tempFileList = "<Compile Include=\"Models\\Northwind.designer.cs\"> <AutoGen>True</AutoGen> <DesignTime>True</DesignTime> <DependentUpon>Northwind.dbml</DependentUpon> </Compile> <Compile Include=\"Models\\NorthwindDataContextKanban.cs\" /> <Content Include=\"Models\\Northwind.dbml\"> <Generator>MSLinqToSQLGenerator</Generator> <LastGenOutput>Northwind.designer.cs</LastGenOutput> <SubType>Designer</SubType> </Content> <None Include=\"Models\\Northwind.dbml.layout\"> <DependentUpon>Northwind.dbml</DependentUpon> </None>";
                                        }
                                        break;
                                    case "spellcheck":
                                        tempFileList = "<Compile Include=\"Models\\SpellModel.cs\"></Compile>";
                                        if (!directoryPath.Contains("CSharp"))
                                        {
                                            tempFileList = "<Compile Include=\"Models\\SpellModel.vb\"></Compile>";
                                        }
                                        break;
                                }
                                // fileList accumulates across products, and the Contains check
                                // keeps an entry from being added twice.
                                fileList += (!fileList.Contains(tempFileList) ? tempFileList : "");
                            }
                            else
                            {
                                tempFileList = _fileReference.ModelsFile.Replace("$FileName$", modelGenFileName).Replace('`', '"');
                                fileList += (!fileList.Contains(tempFileList) ? tempFileList : "");
                            }
                        }
                        else
                        {
                            // In the wizard, each copied model gets its project-name placeholder
                            // replaced before it is added to the project.
                            if (platformName == PlatFormName.ASPNETCORE)
                            {
                                string[] files = Directory.GetFiles(generateModelFilePath);

                                foreach (string file in files)
                                {
                                    ProcessCopy(file, modelPath, IsCallFromSampleCreator);
                                    FindAndReplace(modelPath + Path.GetFileName(file), replaceDetails.projectNameFindString, wizardproject.Name);
                                    wizardproject.ProjectItems.AddFromFile(modelPath + Path.GetFileName(file));
                                }
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(modelPath + modelGenFileName);
                                FindAndReplace(modelPath + modelGenFileName, replaceDetails.projectNameFindString, wizardproject.Name);
                            }
                        }
                        // Editing-type rewrites apply only when an editing type other than
                        // "Select" is chosen for this product.
                        if (GetSelectedItem("Editing Type", category, UserInterface) != "Select")
                        {
                            // This rewrite applies only to Grid on non-core platforms, where the
                            // model is a single generated file.
                            if (category == "Grid" && platformName != PlatFormName.ASPNETCORE)
                            {
                                List<XElement> findeAndReplace = new List<XElement>();
                                // findeAndReplace is reassigned on each match, so if several
                                // categories use "Editing Type", the last one's FindAndReplace
                                // rules win.
                                foreach (XElement feature in rangeElement)
                                {
                                    if (feature.Attribute("feature").Value.ToString() == "Editing Type")
                                    {
                                        findeAndReplace = feature.Elements("Models").Elements("FindAndReplace").ToList();
                                    }
                                }

                                foreach (XElement findandrep in findeAndReplace)
                                {
                                    // A rule applies only when its language attribute equals
                                    // MVCLanguageID written as a decimal string.
                                    if (findandrep.Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                    {
                                        string replaceString = findandrep.Element("ReplaceString").Value;
                                        FindAndReplace(modelPath + modelGenFileName, findandrep.Attribute("FindString").Value.ToString(), replaceString);
                                    }
                                }
                                // ToArray finishes reading the file before it is deleted. The
                                // rewritten file has the blank lines left by the replacements
                                // removed.
                                var bindingEditFile = File.ReadAllLines(modelPath + modelGenFileName).Where(s => s.Trim() != string.Empty).ToArray();
                                File.Delete(modelPath + modelGenFileName);
                                File.WriteAllLines(modelPath + modelGenFileName, bindingEditFile);
                                File.Delete(modelName);
                            }
                        }
                    }
                }
                return fileList;
            }
            catch (Exception ex)
            {
                // Same error handling as the other generators: log, show a message in the wizard
                // only, and return an empty list of snippets.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInModels() - " + ex.StackTrace);
                }
                else
                {
                    ILog loggerInWizard;
                    loggerInWizard = LogManager.GetLogger(typeof(ProjectWizardBase));
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, loggerInWizard, Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);

                    ShowMessage("An Exception occurred while adding Model files in project.");
                }
                return string.Empty;
            }
            #endregion
            #endregion
        }
    }
}
