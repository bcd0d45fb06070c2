/*
 * Generates and patches files of a newly created web project from an XML sample catalog.
 * GetSelectedProductFeatures loads the catalog and prunes it to the chosen products and features,
 * and GetSelectedProductsNode turns the pruned tree into a list of Product elements. The
 * index-page methods walk that list to build a block of sample links that replaces a marker
 * comment in the home or default page. The two FeatureCodeReplacement methods apply catalog-driven
 * find-and-replace edits to view and controller files, using GetSelectedItem to read dropdown
 * choices from the product selection list. The file-editing methods catch and log their own
 * exceptions, so a failure in one step does not stop the caller.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
namespace WebProjectWizardBase
{
    /// <summary>
    /// Implements the wizard functionalities.
    /// </summary>
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// Points the default route at Layout/ControlsInLayout. For MVC3 the route is in
        /// Global.asax, and otherwise it is in App_Start/RouteConfig, with an extension for C# or
        /// VB.
        /// </summary>
        public void RouteConfigFileChanges(string projectFilePath, int MVCVersionID, int MVCLanguageID)
        {
            try
            {
                string filepath = string.Empty;
                // Example: MVC3 with C# gives projectFilePath\Global.asax.cs, while any other
                // version with VB gives projectFilePath\App_Start\RouteConfig.vb.
                filepath = (MVCVersionID == (int)MVCProjectVersions.MVC3) ? projectFilePath + "\\Global.asax" : projectFilePath + "\\App_Start\\RouteConfig";
                filepath += (MVCLanguageID == (int)MVCProjectLanguage.CSharp) ? ".cs" : ".vb";
                if (MVCLanguageID == (int)MVCProjectLanguage.CSharp)
                {
                    // The search text must equal the template's route defaults character for
                    // character, spacing included, for the replacement to take effect.
                    FindAndReplace(filepath, "{ controller = \"Home\", action = \"Index\", id = UrlParameter.Optional }", "{ controller = \"Layout\", action = \"ControlsInLayout\", id = UrlParameter.Optional }");
                }
                else
                {
                    // VB anonymous types use .member initializers and no inner spaces before the
                    // closing brace, so VB needs its own search and replacement strings.
                    FindAndReplace(filepath, "{.controller = \"Home\", .action = \"Index\", .id = UrlParameter.Optional}", "{.controller = \"Layout\", .action = \"ControlsInLayout\", .id = UrlParameter.Optional}");
                }

                // Runs only after the route edit, so it works on the file that already holds the
                // new defaults.
                FormatAndEncodeFile(filepath);
            }
            catch (Exception e)
            {
                // Failures go both to the shared logger and, with the stack trace, to the error
                // log file; the exception is not rethrown.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - RouteConfigFileChanges() - " + e.StackTrace);
            }
        }

        /// <summary>
        /// Builds an HTML table of sample links and swaps it in for the
        /// &lt;!--SamplesToBeReplaced--&gt; marker in Views\Home\Index. The extension is .cshtml or
        /// .vbhtml for Razor, chosen by language, and .aspx otherwise. productsNode is the Product
        /// list from GetSelectedProductsNode. MVCVersions decides which clear div closes the block.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        public void ModifyIndexPage(List<XElement> productsNode, string projPath, bool IsRazor, int MVCLanguageID, int MVCVersionID, bool IsLayoutCombination, ObservableCollection<MVCVersion> MVCVersions, PlatFormName platform)
        {
            try
            {
                List<XElement> Sproducts = productsNode;
                string actionString = IsRazor ? (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cshtml" : ".vbhtml") : ".aspx";
                string indexPath = projPath + "\\Views\\Home\\Index" + actionString;
                string findString = "<!--SamplesToBeReplaced-->";

                // ASPNETCORE selects the Core wording in the thank-you text; every other platform
                // value reads as ASP.NET MVC.
                string frameworkName = platform == PlatFormName.ASPNETCORE ? "ASP.NET Core" : "ASP.NET MVC";
                string replaceString = "<table class=\"tabstyle\" style=\"margin-top:20px\"><tr><td style=\"padding:25px\">" + Environment.NewLine;
                replaceString += "<div class=\"desc\">" + Environment.NewLine + "<p>Thank you for using Syncfusion " + frameworkName + " Wizard. We have modified the default " + frameworkName + " internet application project template based on Syncfusion controls and settings. " + Environment.NewLine + "The following are the samples links:" + Environment.NewLine + "</p>" + Environment.NewLine + "</div>" + Environment.NewLine;
                replaceString += "<div class=\"sf-samples\" style=\"white-space:nowrap;\">" + Environment.NewLine;
                replaceString += "\t<ul class=\"ulstyle\">" + Environment.NewLine;
                string actName;
                string conName;
                string DispName;
                // A layout combination emits a single link to Layout/ControlsInLayout in place of
                // all per-product links. This is the same target that RouteConfigFileChanges makes
                // the default route.
                if (IsLayoutCombination)
                {
                    replaceString += this.FormatActionLinks("LayoutCombinations", "ControlsInLayout", "Layout", MVCLanguageID, IsRazor);
                }
                else
                {
                    foreach (var item in Sproducts)
                    {
                        // Each SampleNode under a category yields one link. Spaces are stripped
                        // from action and controller but kept in the display text. A category with
                        // no SampleNode adds no link.
                        foreach (var xcatEle in item.Elements("Category").ToList())
                        {
                            var xproductEle = xcatEle.Elements("SampleNode").ToList();
                            if (xproductEle.Count > 0)
                            {
                                foreach (XElement element in xproductEle)
                                {
                                    actName = element.Attribute("action").Value.Replace(" ", "");
                                    conName = element.Attribute("controller").Value.Replace(" ", "");
                                    DispName = element.Attribute("displayname").Value;
                                    replaceString += this.FormatActionLinks(DispName, actName, conName, MVCLanguageID, IsRazor);
                                }
                            }
                            else
                            {
                                actName = xcatEle.Attribute("action").Value.Replace(" ", "");
                                conName = xcatEle.Attribute("controller").Value.Replace(" ", "");
                                DispName = xcatEle.Attribute("displayname").Value;
                            }
                        }
                        // After its categories, each product gets one features link. Example: name
                        // "Date Picker" gives text "Date Picker", action "DatePickerFeatures" and
                        // controller "DatePicker".
                        replaceString += this.FormatActionLinks(item.Attribute("name").Value.ToString(), item.Attribute("name").Value.ToString().Replace(" ", "") + "Features", item.Attribute("name").Value.ToString().Replace(" ", ""), MVCLanguageID, IsRazor);
                    }
                }
                replaceString += "\t \t</ul>" + Environment.NewLine;
                replaceString += "\t</div>" + Environment.NewLine;
                replaceString += "\t\t\t</td>" + Environment.NewLine + "\t\t</tr>" + Environment.NewLine + "\t</table>";
                // Version stays null when MVCVersions is null, and that selects the plain clear
                // div.
                int? Version = null;
                if (MVCVersions != null)
                {
                    Version = MVCVersions.Where(p => p.VersionDesc == "MVC4").Select(x => x.VersionID).FirstOrDefault();
                }
                // The project's version ID is compared with the ID listed for MVC4. A match closes
                // the block with clear-fix, and anything else with clear.
                if (Version.HasValue && Version.Value == MVCVersionID)
                {
                    replaceString += Environment.NewLine + "<div class=\"clear-fix\"> </div>";
                }
                else
                {
                    replaceString += Environment.NewLine + "<div class=\"clear\"> </div>";
                }
                FindAndReplace(indexPath, findString, replaceString);
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Web Forms counterpart of ModifyIndexPage: it writes the same kind of link block over the
        /// marker in the Default page. Links come from FormatASPActionLinks, names keep their
        /// spaces, and ProjectTemplateID picks both the page location and the closing div.
        /// </summary>
        public void ModifyASPIndexPage(List<XElement> productsNode, string projPath, bool IsRazor, int MVCLanguageID, int ProjectTemplateID, bool IsLayoutCombination, ObservableCollection<ProjectTemplate> Projecttemplates, string ProjectName)
        {
            try
            {
                string indexPath = string.Empty;
                List<XElement> Sproducts = productsNode;
                string actionString = IsRazor ? (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cshtml" : ".vbhtml") : ".aspx";
                // A WebSite template nests the page one folder down, as
                // projPath\ProjectName\Default plus the extension. Other templates use
                // projPath\Default directly.
                indexPath = ((ASPProjectTemplate)ProjectTemplateID).Equals(ASPProjectTemplate.WebSite)?projPath + "\\" + ProjectName + "\\Default" + actionString:projPath + "\\Default" + actionString;
                string findString = "<!--SamplesToBeReplaced-->";

                string replaceString = "<table class=\"container\"><tr><td style=\"padding:25px;background-color:#eee\">" + Environment.NewLine;
                replaceString += "<div class=\"desc\">" + Environment.NewLine + "<p>Thank you for using Syncfusion ASP.NET Wizard. We have modified the default ASP.NET internet application project template based on Syncfusion controls and settings. " + Environment.NewLine + "The following are the samples links:" + Environment.NewLine + "</p>" + Environment.NewLine + "</div>" + Environment.NewLine;
                replaceString += "<div class=\"col jumbotron\" style=\"font-size:15px;padding:10px\">" + Environment.NewLine;
                string actName, conName, DispName;
                if (IsLayoutCombination)
                {
                    replaceString += this.FormatASPActionLinks("LayoutCombinations", "ControlsInLayout", "Layout", MVCLanguageID, IsRazor);
                }
                else
                {
                    foreach (var item in Sproducts)
                    {
                        foreach (var xcatEle in item.Elements("Category").ToList())
                        {
                            var xproductEle = xcatEle.Elements("SampleNode").ToList();
                            if (xproductEle.Count > 0)
                            {
                                foreach (XElement element in xproductEle)
                                {
                                    actName = element.Attribute("action").Value;
                                    conName = element.Attribute("controller").Value;
                                    DispName = element.Attribute("displayname").Value;
                                    replaceString += this.FormatASPActionLinks(DispName, actName, conName, MVCLanguageID, IsRazor);
                                }
                            }
                            else
                            {
                                actName = xcatEle.Attribute("action").Value;
                                conName = xcatEle.Attribute("controller").Value;
                                DispName = xcatEle.Attribute("displayname").Value;
                            }
                        }
                        // Unlike the MVC page, spaces are kept. Example: "Date Picker" gives href
                        // ~/Date Picker/Date PickerFeatures.aspx with link text "Date Picker".
                        replaceString += this.FormatASPActionLinks(item.Attribute("name").Value.ToString(), item.Attribute("name").Value.ToString() + "Features", item.Attribute("name").Value.ToString(), MVCLanguageID, IsRazor);
                    }
                }
                replaceString += "\t</div>" + Environment.NewLine;
                replaceString += "\t\t\t</td>" + Environment.NewLine + "\t\t</tr>" + Environment.NewLine + "\t</table>";

                // Projecttemplates is queried with no null check, so a null collection ends in the
                // catch block before the marker is replaced. The ID of the WebApplication entry
                // selects clear-fix.
                int? AspProjectID = Projecttemplates.Where(p => p.ProjectDesc == "WebApplication").Select(x => x.ProjectTemplateID).FirstOrDefault();
                if (AspProjectID.HasValue && AspProjectID.Value == ProjectTemplateID)
                {
                    replaceString += Environment.NewLine + "<div class=\"clear-fix\"> </div>";
                }
                else
                {
                    replaceString += Environment.NewLine + "<div class=\"clear\"> </div>";
                }
                FindAndReplace(indexPath, findString, replaceString);
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// displayName and actionName build the URL path ~/display/action.aspx, and controllerName
        /// is the visible link text. The anchor is the same on a Razor page.
        /// </summary>
        public string FormatASPActionLinks(string displayName, string actionName, string controllerName, int MVCLanguageID, bool IsRazor)
        {
            string result = string.Empty;
            result += "\t<div class=\"col-md-3\">" + Environment.NewLine;
            result += "\t<li>" + Environment.NewLine;
            // Example: displayName "Grid", actionName "GridFeatures" and controllerName "Grid"
            // give href "~/Grid/GridFeatures.aspx" with the text "Grid".
            result += " \t<a runat=\"server\" href=\"~/" + displayName + "/" + actionName + ".aspx\" style=\"text-decoration:none\">" + controllerName + "</a> " + Environment.NewLine;
            result += "\t</li>" + Environment.NewLine;
            result += "\t</div>" + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// Returns one &lt;li&gt; holding an Html.ActionLink call in the page's own syntax. Example
        /// for C# ASPX: &lt;%=Html.ActionLink("Grid","GridFeatures","Grid",null, new { ... })%&gt;.
        /// Razor drops the &lt;% %&gt; wrapper and prefixes the call with @.
        /// </summary>
        public string FormatActionLinks(string displayName, string actionName, string controllerName, int MVCLanguageID, bool IsRazor)
        {
            var ob = IsRazor ? "@" : "=";
            string link = string.Empty;
            link += "\t<li class=\"list\">" + Environment.NewLine;
            link += "\t<div class=\"column\">" + Environment.NewLine;
            // Stripping spaces from "3D Chart" would give controller "3DChart", and a class name
            // cannot begin with a digit in C# or VB. The link therefore targets
            // ThreeDimensionalChart/ThreeDimensionalChartFeatures.
            if (displayName.Equals("3D Chart"))
            {
                actionName = "ThreeDimensionalChartFeatures";
                controllerName = "ThreeDimensionalChart";
            }
            try
            {
                if (MVCLanguageID.Equals((int)MVCProjectLanguage.CSharp))
                {
                    // C# passes the style through an anonymous object, new { Style = ... }, with
                    // null route values.
                    link += " \t" + (!IsRazor ? "<% " : "") + ob + "Html.ActionLink(\"" + displayName + "\",\"" + actionName + "\",\"" + controllerName + "\",null, new { Style = \"text-decoration:none;color:#616161;\"})" + (!IsRazor ? "%> " : "") + Environment.NewLine;
                }
                else
                {
                    // VB needs Nothing and the New With {Key .Style = ...} anonymous-type form to
                    // produce the same call.
                    link += " \t" + (!IsRazor ? "<% " : "") + ob + "Html.ActionLink(\"" + displayName + "\",\"" + actionName + "\",\"" + controllerName + "\",Nothing, New With {Key .Style = \"text-decoration:none;color:#616161;\"})" + (!IsRazor ? "%> " : "") + Environment.NewLine;
                }
                link += "\t</div>" + Environment.NewLine;
                link += "\t</li>" + Environment.NewLine;
            }
            catch (Exception e)
            {
                // On failure the partly built string is still returned, so the page receives
                // whatever was appended before the error.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
            return link;
        }

        /// <summary>
        /// Loads the full sample catalog for the platform and prunes it in place to the chosen
        /// products and features, then returns the root. XElement.Load runs outside the try block,
        /// so a load failure escapes to the caller. Errors during pruning are logged and the partly
        /// pruned tree is returned.
        /// </summary>
        public XElement GetSelectedProductFeatures(List<string> productList, List<string> featureList, PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            XElement xconfig = XElement.Load((GetFilePath(platformName, IsCallFromSampleCreator)));
            try
            {
                var products = xconfig.Elements("Product").ToList();
                var tileProducts = xconfig.Element("Tile").Elements("TileProduct").ToList();

                List<string> pdtList = new List<string>();
                // Normalizes chosen names to the catalog's spelling with spaces removed. Example:
                // "PDF Viewer" becomes "Pdf Viewer", then "PdfViewer", which matches a catalog
                // name "Pdf Viewer" once its spaces are stripped.
                pdtList = productList.Select(prod => prod.Replace("PDF", "Pdf")).ToList();
                pdtList = pdtList.Select(prod => prod.Replace(" ", "")).ToList();//Remove space for CHART to Chart
                // products and tileProducts are snapshots taken with ToList, so Remove detaches
                // nodes from the tree without shifting these indexes. Tile entries are removed by
                // the same index i, which requires TileProduct to follow Product order one to one.
                for (int i = 0; i < products.Count; i++)
                {
                    if (!pdtList.Contains(products[i].Attribute("name").Value.ToString().Replace(" ", "")))
                    {
                        products[i].Remove();
                        tileProducts[i].Remove();
                    }
                    else
                    {
                        var xcat = products[i].Elements("Category").ToList();
                        for (int j = 0; j < xcat.Count; j++)
                        {
                            // A kept product keeps only the categories whose feature attribute
                            // appears in featureList, compared exactly and case-sensitively.
                            if (!featureList.Contains(xcat[j].Attribute("feature").Value.ToString()))
                            {
                                xcat[j].Remove();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
            return xconfig;
        }

        /// <summary>
        /// Writes the pruned tree to a temp file in the user's temp folder, reloads it and returns
        /// the Product elements under the SampleSetting root. The returned elements belong to the
        /// reloaded document, so later edits to them do not touch xElement. A root other than
        /// SampleSetting makes Element return null and throws, and nothing here catches that.
        /// </summary>
        public List<XElement> GetSelectedProductsNode(XElement xElement, PlatFormName platformName)
        {
            var tempPath = Path.GetTempPath() + "SyncSamples";
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            // ASPNET and MVC have their own file names; any other platform, Core included, uses
            // ASPNETCoreSamples.xml.
            tempPath += platformName == PlatFormName.ASPNET ? "\\ASPNETSamples.xml" : (platformName == PlatFormName.MVC) ? "\\ASPMVCSamples.xml" : "\\ASPNETCoreSamples.xml";
            File.WriteAllText(tempPath, xElement.ToString());
            var productList = XDocument.Load(tempPath).Element("SampleSetting").Elements("Product").ToList();
            // The file is deleted once loaded, and the in-memory elements stay usable.
            File.Delete(tempPath);
            return productList;
        }

        /// <summary>
        /// Applies catalog-driven edits to the view file at desfilepath. A combo element whose
        /// controller equals category applies only the FindAndReplace entries whose Type matches
        /// the user's dropdown choice. A plain element applies its entries only when its
        /// FeatureCommon is in features. Entries must also match MVCLanguageID.
        /// </summary>
        public void FeatureCodeReplacementInViews(List<XElement> xcatEle, XElement xEle, string category, string FeatureString, IEnumerable<string> features, string viewFile, string desfilepath, string tempPath, ObservableCollection<Product> UserInterface, int MVCLanguageID, int ViewEngineID)
        {
            try
            {
                List<XElement> xFeatureCodePath = new List<XElement>();
                List<XElement> xFeatureElements = new List<XElement>();
                foreach (var element1 in xcatEle)
                {
                    xFeatureCodePath.Clear();
                    // A plain element whose FeatureCommon is not selected leaves this list empty,
                    // so nothing is applied for it.
                    if (features.Contains(element1.Attribute("FeatureCommon").Value.ToString()) && element1.Attribute("IsCombo").Value.ToString() == "False")
                    {
                        xFeatureCodePath.Add(element1);
                    }
                    // This is rebuilt on each pass from the current non-combo element only, so
                    // the else branch below applies each replacement once.
                    var xproductEle = xFeatureCodePath.ToList().Elements("View").ToList().Elements("FindAndReplace").ToList();
                    if (FeatureString != null || xEle.Attribute("name").Value.ToString() != null)
                    {
                        if (element1.Attribute("IsCombo").Value.ToString() == "True" && element1.Attribute("controller").Value.ToString() == category)
                        {
                            // With no choice made this is an empty string, which then matches only
                            // entries whose Type is empty.
                            string selecteditem = GetSelectedItem(element1.Attribute("FeatureCommon").Value.ToString(), category, UserInterface);
                            if (element1.Attribute("feature").Value.ToString() == element1.Attribute("feature").Value.ToString() && element1.Attribute("controller").Value.ToString() == category)
                            {
                                xFeatureElements = element1.Elements("View").ToList().Elements("FindAndReplace").ToList();
                            }
                            foreach (XElement comboele in xFeatureElements)
                            {
                                // When viewFile is "Different", ViewEngine must also equal
                                // ViewEngineID. Any other value matches on language alone.
                                if (viewFile == "Different")
                                {
                                    if (comboele.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && comboele.Attribute("ViewEngine").Value.ToString() == ViewEngineID.ToString() && selecteditem == comboele.Attribute("Type").Value.ToString())
                                    {
                                        string Replace = comboele.Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, comboele.Attribute("FindString").Value.ToString(), Replace);
                                    }
                                }
                                else if (comboele.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && selecteditem == comboele.Attribute("Type").Value.ToString())
                                {
                                    string Replace = comboele.Element("ReplaceString").Value;
                                    FindAndReplace(desfilepath, comboele.Attribute("FindString").Value.ToString(), Replace);
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // Entries run in document order, so each replacement sees the file as
                            // the previous one left it.
                            for (int i = 0; i < xproductEle.Count; i++)
                            {
                                if (viewFile == "Different")
                                {
                                    if (xproductEle[i].Attribute("language").Value.ToString() == MVCLanguageID.ToString() && xproductEle[i].Attribute("ViewEngine").Value.ToString() == ViewEngineID.ToString())
                                    {
                                        string Replace = xproductEle[i].Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, xproductEle[i].Attribute("FindString").Value.ToString(), Replace);
                                    }
                                }
                                else if (xproductEle[i].Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                {
                                    string Replace = xproductEle[i].Element("ReplaceString").Value;
                                    FindAndReplace(desfilepath, xproductEle[i].Attribute("FindString").Value.ToString(), Replace);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logged to both the shared logger and the error log file; replacements made
                // before the failure stay in the file.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FeatureCodeReplacementInViews() - " + e.StackTrace);
            }
        }

        /// <summary>
        /// Controller-file twin of FeatureCodeReplacementInViews, using Controller/FindAndReplace
        /// entries. Plain elements are applied whatever the feature selection, and there is no
        /// view-engine check. filePath is joined to fileName by plain concatenation, so it must end
        /// with a separator.
        /// </summary>
        public void FeatureCodeReplacementInControllers(List<XElement> xcatEle, XElement xElem, string productName, string filePath, string fileName, string tempPath, ObservableCollection<Product> UserInterface, int MVCLanguageID)
        {
            try
            {
                List<XElement> xFeatureCodePath = new List<XElement>();
                List<XElement> xComboElement = new List<XElement>();
                List<XElement> xComboFeatureElements = new List<XElement>();
                foreach (var element1 in xcatEle)
                {
                    xFeatureCodePath.Clear();
                    if (element1.Attribute("IsCombo").Value.ToString() == "False")
                    {
                        xFeatureCodePath.Add(element1);
                    }
                    // Gathered from the current non-combo element only, so the else branch below
                    // applies each replacement once.
                    xComboElement = xFeatureCodePath.ToList().Elements("Controller").ToList().Elements("FindAndReplace").ToList();
                    if (xElem.Attribute("name").Value.ToString() != null)
                    {
                        // Combo elements for this product apply only the entries whose Type equals
                        // the dropdown value GetSelectedItem returns.
                        if (element1.Attribute("IsCombo").Value.ToString() == "True" && element1.Attribute("controller").Value.ToString() == productName)
                        {
                            string selecteditem = GetSelectedItem(element1.Attribute("FeatureCommon").Value.ToString(), productName, UserInterface);
                            if (element1.Attribute("feature").Value.ToString() == element1.Attribute("feature").Value.ToString() && element1.Attribute("controller").Value.ToString() == productName)
                            {
                                xComboFeatureElements = element1.Elements("Controller").ToList().Elements("FindAndReplace").ToList();
                            }
                            foreach (XElement Combocomboele in xComboFeatureElements)
                            {
                                if (Combocomboele.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && selecteditem == Combocomboele.Attribute("Type").Value.ToString())
                                {
                                    string Replace = Combocomboele.Element("ReplaceString").Value;
                                    FindAndReplace(filePath + fileName, Combocomboele.Attribute("FindString").Value.ToString(), Replace);
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // Each plain element's entries for the current language are applied in
                            // document order.
                            for (int i = 0; i < xComboElement.Count; i++)
                            {
                                if (xComboElement[i].Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                {
                                    string Replace = xComboElement[i].Element("ReplaceString").Value;
                                    FindAndReplace(filePath + fileName, xComboElement[i].Attribute("FindString").Value.ToString(), Replace);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FeatureCodeReplacementInControllers() - " + e.StackTrace);
            }
        }

        /// <summary>
        /// Looks up the dropdown value chosen for Featurename under the product named Productname.
        /// Products that are checked or partly checked (IsChecked null) are searched, and features
        /// still showing "Select" are ignored. If several features match, the last one wins; with
        /// no match the result is an empty string.
        /// </summary>
        public string GetSelectedItem(string Featurename, string Productname, ObservableCollection<Product> UserInterface)
        {
            string selectedItem = "";
            IEnumerable<Product> selectedproduct = (UserInterface.Cast<Product>().Where(pdt => pdt.IsChecked == true || pdt.IsChecked == null));
            foreach (var item in selectedproduct)
            {
                var selctedvalue = item.ComboFeatures.Cast<ComboFeatures>().Where(fe => fe.SelectedItem != "Select");
                if (item.Name == Productname)
                {
                    foreach (var fe in selctedvalue)
                    {
                        if (fe.Text == Featurename)
                        {
                            selectedItem = fe.SelectedItem;
                        }
                    }
                }
            }
            return selectedItem;
        }
    }
}
