using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Linq;
using System.Windows;
using System.Linq;
using Syncfusion.VSExtension.Logger;
using log4net;
using Microsoft.VisualStudio.TemplateWizard;
using System.Text.RegularExpressions;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Project wizard base class
    /// </summary>
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// Returns a selected Product features
        /// </summary>
        /// <param name="productList">Selected Product List</param>
        /// <param name="featureList">Selected Feature List</param>
        /// <param name="platformName"> selected platform</param>
        /// <param name="IsCallFromSampleCreator"></param>
        /// <returns></returns>
        public XElement GetSelectedProductFeatures(List<string> productList, List<string> featureList, PlatFormName platformName, bool IsCallFromSampleCreator, string subPlatform)
        {
            //return products from selected platform
            XElement elements = XElement.Load(GetFilePath(platformName, IsCallFromSampleCreator, subPlatform));

            // The load above sits outside the try, so a missing or malformed catalog file reaches
            // the caller as an exception instead of being logged.
            try
            {
                //get child nodes for selected productList
                List<XElement> _products = elements.Elements("Product").ToList();
                //get tilenodes which are assigned with their specific product index
                List<XElement> _tileProducts = elements.Element("Tile").Elements("TileProduct").ToList();

                List<string> editedProductList = new List<string>();
                //To get the same product list which user selected without space and hyphen
                editedProductList = productList
                    .Select(prod => prod)
                    .ToList();
                editedProductList = editedProductList
                    .Select(prod => prod.Replace(" ", "").Replace("-", ""))
                    .ToList();

                //loop through products and keep those in the edited product list
                for (int index = 0; index < _products.Count; ++index)
                {
                    // Both sides drop spaces and hyphens before comparing, so a selection of "Data
                    // Grid" matches a catalog name of "DataGrid" or "Data-Grid". Any other
                    // difference in spelling or case removes the product.
                    if (!editedProductList.Contains(_products[index].Attribute("name").Value.Replace(" ", "").Replace("-", "")))
                    {
                        _products[index].Remove();
                        // Product and TileProduct entries are paired by position, so the Tile list
                        // must hold at least as many entries as there are Product elements, or
                        // this indexing throws and the catch below returns a partly filtered tree.
                        // Removing from the XML leaves both cached lists untouched, so the index
                        // keeps pointing at the same pair.
                        _tileProducts[index].Remove();
                        continue;
                    }

                    List<XElement> _cate = _products[index].Elements("Category").ToList();
                    for (int ind = 0; ind < _cate.Count; ++ind)
                    {
                        // Feature names are compared exactly, with no space or hyphen stripping,
                        // so the catalog's "feature" attribute must match the selected feature
                        // text as given. A Category without that attribute throws and stops the
                        // filtering.
                        if (!featureList.Contains(_cate[ind].Attribute("feature").Value.ToString()))
                        {
                            _cate[ind].Remove();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, @"Log4net.config"), ProjectConfig.projectName);
            }
            // Errors are logged rather than raised, so callers get the catalog as filtered up to
            // the failing node and cannot tell it from a complete result.
            return elements;
        }

        /// <summary>
        /// Store the selected product list into another xml file, which is used as xml file to replace the codes
        /// </summary>
        /// <param name="xElement">Control feature xml</param>
        /// <returns>Selected product list xml</returns>
        public List<XElement> GetSelectedProductsNode(XElement xElement, PlatFormName platformName)
        {
            //to store selected controls xml in temp folder
            string temporaryPath = System.IO.Path.GetTempPath() + "SyncSamples";
            if (!Directory.Exists(temporaryPath))
            {
                Directory.CreateDirectory(temporaryPath);
            }
            // Any platform other than ASPNET and ASPMVC shares the ASP.NET Core file name.
            temporaryPath = temporaryPath + ((platformName == PlatFormName.ASPNET) ? "\\ASPNETSamples.xml" : ((platformName == PlatFormName.MVC) ? "\\ASPMVCSamples.xml" : "\\ASPNETCoreSamples.xml"));
            File.WriteAllText(temporaryPath, xElement.ToString());

            // The tree is written out and loaded again so the caller gets Product nodes from a
            // separate document, not nodes still attached to the passed-in tree. The root must be
            // named "SampleSetting", or Element returns null and Elements throws.
            List<XElement> selectedProducts = XDocument.Load(temporaryPath).Element("SampleSetting").Elements("Product").ToList();
            // The delete only runs after a successful load, so a load failure leaves the file in
            // the temp folder. The next call overwrites it.
            File.Delete(temporaryPath);// Delete the control feature xml, after loads at selected products 
            return selectedProducts;
        }

        /// <summary>
        /// Common method to replace view code based on feature level
        /// </summary>
        /// <param name="xcatEle">Product xcategory element</param>
        /// <param name="xEle">Product element</param>
        /// <param name="category">Syncfusion products in aspmvc platform</param>
        /// <param name="FeatureString">Combined String of Feature Present</param>
        /// <param name="features">Common Feature List</param>
        /// <param name="viewFile">File that contains the "FindString"</param>
        /// <param name="desfilepath">destination file path</param>
        /// <param name="tempPath">To get temporary path.</param>
        /// <param name="UserInterface">User UI observable collection</param>
        /// <param name="MVCLanguageID">MVCLanguage ID</param>
        /// <param name="ViewEngineID">ViewEngine ID</param>
        public void FeatureCodeReplacementInViews(List<XElement> xcatEle, XElement xEle, string category, string FeatureString, IEnumerable<string> features, string viewFile, string desfilepath,
             string tempPath, ObservableCollection<Product> UserInterface, int MVCLanguageID, int ViewEngineID)
        {
            try
            {
                List<XElement> _viewList = new List<XElement>();
                List<XElement> findandrData = new List<XElement>();
                //loop through Xcategory element
                foreach (var procat in xcatEle)
                {
                    _viewList.Clear();
                    //check whether features of xml and the selected features are same
                    if (features.Contains(procat.Attribute("FeatureCommon").Value.ToString()) && procat.Attribute("IsCombo").Value.ToString() == "False")
                    {
                        _viewList.Add(procat);
                    }
                    // This list is reset on each iteration, so each non-combo category applies
                    // only its own rules, once.
                    var selectedFeatures = _viewList.ToList().Elements("View").ToList().Elements("FindAndReplace").ToList();
                    // The second test never fails once the name attribute exists, so this block
                    // runs for every category. A missing name attribute throws instead.
                    if (FeatureString != null || xEle.Attribute("name").Value.ToString() != null)
                    {
                        //loop Xml element
                        if (procat.Attribute("IsCombo").Value.ToString() == "True" && procat.Attribute("controller").Value.Replace(" ", "").Replace("-", "") == category.Replace(" ", "").Replace("-", ""))
                        {
                            string value = GetSelectedItem(procat.Attribute("FeatureCommon").Value.ToString(), category, UserInterface);
                            if (procat.Attribute("feature").Value.ToString() == procat.Attribute("feature").Value.ToString() && procat.Attribute("controller").Value.Replace(" ", "").Replace("-", "") == category.Replace(" ", "").Replace("-", ""))
                            {
                                // Only combo categories whose controller matches the category are
                                // handled here. For those, the Type of each rule has to equal the
                                // item picked in the matching combo box, and an empty pick matches
                                // only rules with an empty Type.
                                findandrData = procat.Elements("View").ToList().Elements("FindAndReplace").ToList();
                            }

                            foreach (var data in findandrData)
                            {
                                // With "Different", rules also have to match the view engine. For
                                // any other value only the language is checked.
                                if (viewFile == "Different")
                                {
                                    if (data.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && data.Attribute("ViewEngine").Value.ToString() == ViewEngineID.ToString() && value == data.Attribute("Type").Value.ToString())
                                    {
                                        string replaceData = data.Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, data.Attribute("FindString").Value.ToString(), replaceData);
                                    }
                                }
                                else
                                {
                                    if (data.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && value == data.Attribute("Type").Value.ToString())
                                    {
                                        string replaceData = data.Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, data.Attribute("FindString").Value.ToString(), replaceData);
                                    }
                                }

                            }
                            // A combo category skips the non-combo pass for this iteration.
                            continue;
                        }

                        for (int ind = 0; ind < selectedFeatures.Count; ++ind)
                        {
                            if (viewFile == "Different")
                            {
                                if (selectedFeatures[ind].Attribute("language").Value.ToString() == MVCLanguageID.ToString() && selectedFeatures[ind].Attribute("ViewEngine").Value.ToString() == ViewEngineID.ToString())
                                {
                                    string replaceData = selectedFeatures[ind].Element("ReplaceString").Value;
                                    FindAndReplace(desfilepath, selectedFeatures[ind].Attribute("FindString").Value.ToString(), replaceData);
                                }
                            }
                            else
                            {
                                if (selectedFeatures[ind].Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                {
                                    string replaceData = selectedFeatures[ind].Element("ReplaceString").Value;
                                    FindAndReplace(desfilepath, selectedFeatures[ind].Attribute("FindString").Value.ToString(), replaceData);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, @"Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FeatureCodeReplacementInViews() - " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Common method for feature replacement in controller
        /// </summary>
        /// <param name="xcatEle">To get selected product feature</param>
        /// <param name="xElem">To get the xml element</param>
        /// <param name="productName">Product name</param>
        /// <param name="filePath">To temporary file path</param>
        /// <param name="fileName">Controller file name</param>
        /// <param name="tempPath">To get temporary path.</param>
        /// <param name="UserInterface">User UI observable collection</param>
        /// <param name="MVCLanguageID">MVCLanguage ID</param>
        public void FeatureCodeReplacementInControllers(List<XElement> xcatEle, XElement xElem, string productName, string filePath, string fileName,
            string tempPath, ObservableCollection<Product> UserInterface, int MVCLanguageID)
        {
            try
            {
                List<XElement> _controllerList = new List<XElement>();
                List<XElement> _allElements = new List<XElement>();
                List<XElement> selectedFeatures = new List<XElement>();

                foreach (var procat in xcatEle)
                {
                    _controllerList.Clear();
                    //check whether features of xml and the selected features are same.
                    if (procat.Attribute("IsCombo").Value.ToString() == "False")
                    {
                        _controllerList.Add(procat);
                    }

                    // This list is reset the same way as in the view method, so each non-combo
                    // category runs only its own rules.
                    _allElements = _controllerList.ToList().Elements("Controller").ToList().Elements("FindAndReplace").ToList();

                    if (xElem.Attribute("name").Value.ToString() != null)
                    {
                        // Unlike the view method, the controller name is compared exactly, with no
                        // space or hyphen stripping.
                        if (procat.Attribute("IsCombo").Value.ToString() == "True" && procat.Attribute("controller").Value.ToString() == productName)
                        {
                            string value = GetSelectedItem(procat.Attribute("FeatureCommon").Value.ToString(), productName, UserInterface);
                            if (procat.Attribute("feature").Value.ToString() == procat.Attribute("feature").Value.ToString() && procat.Attribute("controller").Value.ToString() == productName)
                            {
                                selectedFeatures = procat.Elements("Controller").ToList().Elements("FindAndReplace").ToList();
                            }

                            foreach (var data in selectedFeatures)
                            {
                                // SelectedItem
                                if (data.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && value == data.Attribute("Type").Value.ToString())
                                {
                                    string replaceData = data.Element("ReplaceString").Value;
                                    // The path is joined by plain concatenation, so filePath has
                                    // to end with a separator.
                                    FindAndReplace(filePath + fileName, data.Attribute("FindString").Value.ToString(), replaceData);
                                }
                            }
                            continue;
                        }

                        for (int ind = 0; ind < _allElements.Count; ++ind)
                        {
                            if (_allElements[ind].Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                            {
                                string replaceData = _allElements[ind].Element("ReplaceString").Value;
                                FindAndReplace(filePath + fileName, _allElements[ind].Attribute("FindString").Value.ToString(), replaceData);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, @"Log4net.config"), ProjectConfig.projectName);
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FeatureCodeReplacementInControllers() - " + ex.StackTrace);
            }
        }
        /// <summary>
        /// To Get Selected Items
        /// </summary>
        /// <param name="Featurename">To get the Xml Feature Element</param>
        /// <param name="Productname">Product name</param>
        /// <param name="UserInterface">User UI observable collection</param>
        public string GetSelectedItem(string Featurename, string Productname, ObservableCollection<Product> UserInterface)
        {
            string value = "";
            // Products with no checked state, or whose name is in selectedControls, count as
            // selected along with checked ones.
            IEnumerable<Product> ProdtList = UserInterface.Cast<Product>().Where(pdt => pdt.IsChecked == true || !pdt.IsChecked.HasValue || selectedControls.Contains(pdt.Name));

            //Loop to Check Selected products from usr interface
            foreach (Product prod in ProdtList)
            {
                //To get the Combo Boxes
                IEnumerable<ComboFeatures> _comboFeatures = prod.ComboFeatures.Cast<ComboFeatures>().Where(fe => fe.IsEnable == true);
                if (prod.Name.Replace(" ", "").Replace("-", "") == Productname.Replace(" ", "").Replace("-", ""))
                {
                    //Check the combo repective feature is selected or not
                    foreach (var combo in _comboFeatures)
                    {
                        if (combo.Text == Featurename)
                        {
                            // If several enabled combos share the feature text, the last one wins.
                            // The method returns "" when nothing matches.
                            value = combo.SelectedItem;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Update namespace of the blazor server side and web assembly sidde sample
        /// </summary>
        /// <param name="file">Name of the sample file</param>
        /// <param name="prjName">Project name</param>
        /// <param name="interactiveLocation">Location of the render mode</param>
        /// <param name="interactiveType">Type of the rendermode</param>
        /// <param name="selectedProjectType">Blazor project template type</param>
        public void updateNameSpace(string file, string prjName, string interactiveLocation, string interactiveType, string selectedProjectType, string category, string coreversion)
        {
            string data = File.ReadAllText(file);
            data = data.Replace("$safeprojectname$", prjName);
            // This matches every @page directive in the file, and each one gets the directive
            // inserted after it.
            string regexPattern = "@page \"([^\"]*)\"";
            if (selectedProjectType.ToLower().Contains("blazor web app"))
            {
                if (interactiveType.ToLower().Contains("auto"))
                {
                    // Mode checks run in this order, so a type containing both "auto" and "server"
                    // gets InteractiveAuto. Anything matching neither falls back to WebAssembly.
                    data = Regex.Replace(data, regexPattern, "@page \"$1\"\n@rendermode InteractiveAuto");
                }
                else if (interactiveType.ToLower().Contains("server"))
                {
                    data = Regex.Replace(data, regexPattern, "@page \"$1\"\n@rendermode InteractiveServer");
                }
                else
                {
                    data = Regex.Replace(data, regexPattern, "@page \"$1\"\n@rendermode InteractiveWebAssembly");
                }
            }
            // This runs after the render mode insert, so for a web app the using line ends up
            // between @page and @rendermode. Any coreversion containing "80" qualifies.
            if (category.Equals("QueryBuilder") && coreversion.Contains("80"))
            {
                string pageName = "@using " + prjName + ".Pages";
                data = Regex.Replace(data, regexPattern, "@page \"$1\"\n" + pageName);
            }
            // The file is written back in the encoding it was detected with, so its original
            // encoding is kept.
            File.WriteAllText(file, data, GetEncodingFormat(file));
        }
    }
}
