/*
 * Edits a generated web project on disk and through the Visual Studio automation model. It
 * rewrites the project file, Global.asax, _Layout.cshtml and Web.config with regex text
 * replacements, reads an XML product catalog to work out which NuGet packages and versions a
 * selection needs, and uninstalls or updates those packages through the NuGet Visual Studio
 * services or nuget.exe. Version strings in dotted "major.minor.x.y" form drive most decisions and
 * are split on '.' and parsed part by part. GetNuGetDetails and MigrationNugetPackage build
 * name-to-version dictionaries that the two uninstall methods consume, and
 * GetProductListWithFeatures_SampleCreator fills the class's shared product collections. Most
 * failures are logged through the shared logger with the solution path and project name instead of
 * being rethrown.
 */
using EnvDTE;
using EnvDTE80;
using log4net;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell;
using Microsoft.Win32;
using NuGet.Configuration;
using NuGet.VisualStudio;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;

namespace WebProjectWizardBase
{
    public partial class ProjectWizardBase
    {
        #region Custom method

        /// <summary>
        /// To Remove Unwanted Script
        /// </summary>
        /// <param name="buildVersion">Selected Build Version</param>
        /// <param name="projectPath">Project path</param>
        public void removeUnwantedScrtipt(string buildVersion, string projectPath)
        {
            // buildVersion needs at least two numeric dot-separated parts; otherwise the index or
            // Int32.Parse below throws, and nothing in this method catches it.
            string[] selectedVersion = buildVersion.Split('.');
            string projectFileText = File.ReadAllText(projectPath);
            if (Int32.Parse(selectedVersion[0]) < 16 || Int32.Parse(selectedVersion[1]) < 2)
            {
                // Without RegexOptions.Singleline the '.*' parts stay on one line, so the match is
                // one self-closing TypeScriptCompile element whose Include contains
                // Scripts\ej2\ej2.d.ts. Only the element text is removed, and its line break stays
                // in the file.
                Match tsMatch = Regex.Match(projectFileText, "<\\s*TypeScriptCompile\\s*Include\\s*=\\s*.*Scripts\\\\ej2\\\\ej2.d.ts.*\\/>");
                if (tsMatch.Success)
                {
                    projectFileText = projectFileText.Replace(tsMatch.Value, string.Empty);
                    // The project file is rewritten only when the element was found, which leaves
                    // its timestamp untouched otherwise.
                    File.WriteAllText(projectPath, projectFileText);
                }
            }
        }

        /// <summary>
        /// Does nothing when installedLocation is null. For 16.2 or later (major 16 with minor at
        /// least 2, or any major above 16) the key file's text is written into Global.asax. Older
        /// versions always have the entries removed.
        /// </summary>
        public void AddRemoveLicenseEntries(string selectedVersion, string globalFilePath, string licenseKeyFilePath, string platForm, string installedLocation)
        {
            string licensingKey = string.Empty;
            string[] selectedBuildVersion = selectedVersion.Split('.');
            if (installedLocation != null)
            {
                if ((Int32.Parse(selectedBuildVersion[0]) == 16 && Int32.Parse(selectedBuildVersion[1]) >= 2) || (Int32.Parse(selectedBuildVersion[0]) > 16))
                {
                    // If the key file exists but is empty, licensingKey stays empty, so the
                    // entries are neither added nor removed and Global.asax is left as it is.
                    if (File.Exists(licenseKeyFilePath))
                        licensingKey = File.ReadAllText(licenseKeyFilePath);
                    else
                        RemoveGlobalAsaxEntries(globalFilePath, platForm.ToString());
                    if (!string.IsNullOrEmpty(licensingKey))
                    {
                        addGlobalAsaxEntries(globalFilePath, licensingKey, platForm.ToString());
                    }
                }
                else
                {
                    RemoveGlobalAsaxEntries(globalFilePath, platForm.ToString());
                }
            }
        }
    

        /// <summary>
        /// Remove delete previously existing layout file, existing css path and js path.
        /// </summary>
        /// <param name="selectedAsset">Selected asset</param>
        /// <param name="projectPath">Project full path</param>
        /// <param name="selectedComboVersion">Selected build version</param>
        public string RemoveExistingAssetEntries(string selectedAsset, string projectPath, string selectedComboVersion)
        {
            // The layout location is fixed under the project folder; File.ReadAllText throws when
            // the project has no Views\Shared\_Layout.cshtml.
            string layoutPath = projectPath + "\\Views\\Shared\\_Layout.cshtml";
            string layoutText = File.ReadAllText(layoutPath);
            string product = string.Empty;
            string version = string.Empty;
            // A selected asset containing "cdn" in any case removes the local bundle render lines
            // and retargets the CDN link's version folder. Any other asset removes the CDN link
            // and script tags instead. The captured product name is returned in both cases and is
            // empty when nothing matched.
            if (selectedAsset.ToLower().Contains("cdn"))
            {
                // Group 1 is the path after ~/Content/ej2/, so
                // @Styles.Render("~/Content/ej2/material.css") yields the product "material.css".
                Match styleMatch = Regex.Match(layoutText, "@Styles.Render[(]\"~/Content/ej2/(.*?)\"[)]");
                if (styleMatch.Success)
                {
                    // The line is removed together with a trailing "\r\n". In a layout that uses
                    // bare "\n" endings the combined text is not found, so the line stays.
                    layoutText = layoutText.Replace(styleMatch.Value + "\r\n", string.Empty);
                    product = styleMatch.Groups[1].ToString();
                }

                Match scriptMatch = Regex.Match(layoutText, "@Scripts.Render[(]\"~/Scripts/ej2/(.*?)\"[)]");
                if (scriptMatch.Success)
                {
                    layoutText = layoutText.Replace(scriptMatch.Value + "\r\n", string.Empty);
                }

                // Group 1 is the lazy text between ej2/ and the next '/', which is the version
                // folder of the stylesheet URL.
                Match buildMatch = Regex.Match(layoutText, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)/.*?\"\\s*/>");
                if (buildMatch.Success)
                {
                    version = selectedComboVersion.Replace("." + selectedComboVersion.Split('.')[2] + ".", ".");
                    if (isBetaBuild(selectedComboVersion))
                        version = version + "-beta";
                    // String.Replace swaps every occurrence of the old folder text anywhere in the
                    // layout, not only inside the matched link, so script URLs with the same
                    // folder are retargeted too.
                    layoutText = layoutText.Replace(buildMatch.Groups[1].Value, version);
                }
                // The layout is written back even when none of the three patterns matched.
                File.WriteAllText(layoutPath, layoutText);
                return product;
            }
            else
            {
                Match existingCSSMatch = Regex.Match(layoutText, "<link.*\"https://cdn.syncfusion.com/ej2/.*/(.*?)\"\\s*/>");
                if (existingCSSMatch.Success)
                {
                    layoutText = layoutText.Replace(existingCSSMatch.Value + "\r\n", string.Empty);
                    product = existingCSSMatch.Groups[1].ToString();
                }
                else
                {
                    // This fallback handles a URL with no further '/' after ej2/; group 1 is then
                    // everything after ej2/.
                    Match ej1CSSMatch = Regex.Match(layoutText, "<link.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*/>");
                    if (ej1CSSMatch.Success)
                    {
                        layoutText = layoutText.Replace(ej1CSSMatch.Value + "\r\n", string.Empty);
                        product = ej1CSSMatch.Groups[1].ToString();
                    }
                }

                // Matches a script element with an empty body whose src is under the CDN ej2 path.
                // Only this text plus "\r\n" is removed.
                Match existingJSMatch = Regex.Match(layoutText, "<script.*\"https://cdn.syncfusion.com/ej2/(.*?)\"\\s*>\\s*</script>");
                if (existingJSMatch.Success)
                {
                    layoutText = layoutText.Replace(existingJSMatch.Value + "\r\n", string.Empty);
                }
                File.WriteAllText(layoutPath, layoutText);
                return product;
            }
        }


        /// <summary>
        /// Get NuGet details
        /// </summary>
        /// <param name="xElement"> XML element attribute</param>
        /// <param name="selectedControls"> selected controls</param>
        /// <returns></returns>
        public Dictionary<string, string> GetNuGetDetails(XElement xElement, List<string> selectedControls, List<string> _missingPackages, ASPNETCoreVersion aspnetCoreVersion, string nugetVersion, string selectedProjectType)
        {
            // Builds a package-name-to-version map for the selected products from each Product's
            // NuGets/NuGet catalog entries. Packages listed in _missingPackages are first removed
            // from the catalog and then also kept out of the result.
            Dictionary<string, string> nugetDetails = new Dictionary<string, string>();
            string nugetName = string.Empty;
            try
            {
                foreach (string productName in selectedControls)
                {
                    // First() throws when no Product has this name, and a Product without a name
                    // attribute throws too. The catch below then returns whatever was collected
                    // for earlier products.
                    XElement xElement1 = (from el in xElement.Elements("Product") where el.Attribute("name").Value.Trim() == productName select el).First();
                    if (xElement1.Element("NuGets") != null)
                    {
                        XElement xEl = xElement1.Element("NuGets");
                        // Every missing package is compared against every NuGet entry, so the cost
                        // is the number of missing packages times the number of entries.
                        foreach (string package in _missingPackages)
                        {

                            foreach (XElement xElss in xEl.Descendants("NuGet").ToList())
                            {

                                if (xElss.Attribute("Include")?.Value.Split(',')[0] == package)
                                {
                                    // This removes the element from the caller's XML tree, so
                                    // later calls with the same xElement no longer see these
                                    // packages. The match is on the exact package name at the
                                    // start of the Include attribute.
                                    xElss.Remove();

                                }


                            }
                        }


                        // This is read after the removal loop, so the removed entries are no
                        // longer seen here.
                        List<XElement> nugetXmlElement = xEl.Descendants("NuGet").ToList();
                        if (nugetXmlElement.Count != 0)
                        {
                            foreach (XElement xEle in nugetXmlElement)
                            {
                                // to get nuget details for Selected project type.
                                if (xEle.Attribute("ProjectType").Value.Contains(selectedProjectType))
                                {
                                    nugetName = xEle.Attribute("Include").Value.Split(',')[0];
                                    // Only a request for ASP.NET Core 3.0 swaps these three
                                    // package names for their alternative names.
                                    if (aspnetCoreVersion == ASPNETCoreVersion.ASPNETCore30)
                                    {
                                        if (nugetName.Equals("Syncfusion.Blazor"))
                                        {
                                            nugetName = "Syncfusion.EJ2.Blazor";
                                        }
                                        else if (nugetName.Equals("Syncfusion.Blazor.PdfViewerServer.Windows"))
                                        {
                                            nugetName = "Syncfusion.EJ2.Blazor.PdfViewerServer.Windows";
                                        }
                                        else if (nugetName.Equals("Syncfusion.Blazor.WordProcessor"))
                                        {
                                            nugetName = "Syncfusion.EJ2.WordEditor.Blazor";
                                        }
                                    }
                                    // nugetVersion is a parameter that gets reassigned. Once it is
                                    // filled from the first matching entry, that value is reused
                                    // for every later entry and product instead of each entry's
                                    // own version.
                                    if (string.IsNullOrEmpty(nugetVersion))
                                    {
                                        nugetVersion = xEle.Attribute("Include").Value.Split('=')[1];
                                    }
                                    if (nugetName.ToLower().Contains(".netstandard"))
                                    {
                                        int version = Convert.ToInt32(nugetVersion.Split('.')[0].ToString() + (nugetVersion.Split('.')[1]).ElementAt(0).ToString() + nugetVersion.Split('.')[2].ToString() + nugetVersion.Split('.')[3].ToString());
                                        // Only an ASP.NET Core 2.0 request above 153026 becomes
                                        // ASPNETCore21 (2.x). Every other case, including 2.0 at or below
                                        // the threshold, is treated as ASPNETCore30 for the name
                                        // and version lookups.
                                        aspnetCoreVersion = aspnetCoreVersion == ASPNETCoreVersion.ASPNETCore20 && version > 153026
                                                           ? ASPNETCoreVersion.ASPNETCore21 : ASPNETCoreVersion.ASPNETCore30;
                                        // Both aspnetCoreVersion and nugetVersion are overwritten
                                        // here and carry over to later entries. After the first
                                        // .netstandard entry the version is no longer
                                        // ASPNETCore20, so later .netstandard entries always
                                        // resolve as ASPNETCore30.
                                        nugetVersion = GetNuGetVersion(nugetVersion, aspnetCoreVersion);
                                        nugetName = GetNuGetPackageName(nugetName, aspnetCoreVersion);
                                    }
                                    // The first version recorded for a name wins, and names that
                                    // are missing packages are kept out even after renaming.
                                    if (!nugetDetails.ContainsKey(nugetName) && !_missingPackages.Contains(nugetName))
                                    {
                                        nugetDetails.Add(nugetName, nugetVersion);
                                    }
                                }
                            }
                        }
                    }
                    // The "-beta" suffix is stripped before parsing, and index 3 needs a four-part
                    // version. The check runs once per product, even for products without NuGets.
                    string[] stringVer = nugetVersion.Replace("-beta", string.Empty).Split('.');
                    // Only a 16.2.x.41 version adds a licensing package entry at that same
                    // version, and the ContainsKey test prevents a second add on later products.
                    if (nugetVersion != null && stringVer.Count() != 0 && Int32.Parse(stringVer[0]) == 16 && Int32.Parse(stringVer[1]) == 2 && Int32.Parse(stringVer[3]) == 41 && !nugetDetails.ContainsKey("Syncfusion.Licensing"))
                    {
                        nugetDetails.Add("Syncfusion.Licensing", nugetVersion);
                    }
                    
                }
                return nugetDetails; // return package name and version
            }
            catch (Exception ex)
            {
                // Any failure ends the whole product loop; the partially filled dictionary is
                // still returned after the error is logged.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);

                return nugetDetails;
            }
        }

       
        /// <summary>
        /// This method will return with group and collection of Building block controls.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public ObservableCollection<Product> GetProductListWithFeatures_SampleCreator(XDocument doc)
        {
            // For each TopLevelProduct element, scans every Product element in the whole document
            // and keeps those whose ProductName equals the top-level name. The cost is therefore
            // top-level count times product count.
            try
            {
                // Results are appended to the shared ProductList, temporaryProductList and
                // ProductListFeatures collections and never cleared here, so a second call adds
                // duplicates.
                foreach (XElement xElement in doc.Descendants(XName.Get("TopLevelProduct")))
                {
                    TopLevelProduct topLevelProduct = new TopLevelProduct()
                    {
                        Name = (xElement.Attribute(XName.Get("name")) != null) ? xElement.Attribute(XName.Get("name")).Value.ToString() : string.Empty, 
                    };
                    topLevelProduct.ToplevelProduct = new ObservableCollection<TopLevelProduct>();
                    foreach (XElement xelement in doc.Descendants(XName.Get("Product")))
                    {
                        // Both the top-level name and the product's ProductName are required. A
                        // missing one throws, and the catch below stops the whole walk, leaving
                        // partly filled shared lists.
                        if (xElement.Attribute(XName.Get("name").ToString()).Value == xelement.Attribute(XName.Get("ProductName").ToString()).Value)
                        {
                            Product product = new Product()
                            {
                                ProductGroup = (xelement.Attribute(XName.Get("ProductName")) != null) ? xelement.Attribute(XName.Get("ProductName")).Value.ToString() : string.Empty,
                                Name = (xelement.Attribute(XName.Get("name")) != null) ? xelement.Attribute(XName.Get("name")).Value.ToString() : string.Empty,
                                Source = (xelement.Attribute(XName.Get("source")) != null) ? xelement.Attribute(XName.Get("source")).Value.ToString() : string.Empty

                            };
                            // Products named "Common" are never listed.
                            if (xelement.Attribute(XName.Get("name")) == null || !xelement.Attribute(XName.Get("name")).Value.ToString().Equals("Common"))
                            {
                                // Product names containing '-' are also excluded from the tree.
                                if (!xelement.Attribute(XName.Get("name")).Value.ToString().Contains("-"))
                                {
                                    // Each listed product is added twice, as a child node wrapping
                                    // the product in ToplevelProduct and directly in Items.
                                    TopLevelProduct topLevelProductChild = new TopLevelProduct();
                                    topLevelProductChild.Name = xelement.Attribute(XName.Get("ProductName").ToString()).Value;
                                    topLevelProductChild.Product = product;
                                    topLevelProduct.ToplevelProduct.Add(topLevelProductChild);
                                    // The three edition branches differ only in how a feature is
                                    // marked as a combo: "User Interface" uses Category elements,
                                    // "Reporting" and every other edition use fixed name lists.
                                    // Each branch then adds the product to ProductListFeatures and
                                    // to Items.
                                    if (xelement.Attribute(XName.Get("edition")) != null && xelement.Attribute(XName.Get("edition")).Value.ToString().Equals("User Interface"))
                                    {
                                        if (xelement.Attribute(XName.Get("feature")) != null)
                                        {
                                            string str = xelement.Attribute(XName.Get("feature")).Value.ToString();
                                            product.Feature = new ObservableCollection<Feature>();
                                            // Each ';'-separated feature is compared against every
                                            // Category child. A Feature is added once per matching
                                            // Category, so two Categories with the same feature
                                            // give two entries.
                                            foreach (string fearureStr in str.Split(';'))
                                            {
                                                foreach (XElement feature in xelement.Elements("Category").ToList())
                                                {
                                                    // Every Category needs IsCombo and FeatureCommon
                                                    // attributes, and also a feature attribute when it
                                                    // is not a matching combo; a missing one throws and
                                                    // is caught at the end.
                                                    if (feature.Attribute(XName.Get("IsCombo")).Value.ToString() == "True" && feature.Attribute(XName.Get("FeatureCommon")).Value.ToString() == fearureStr)
                                                    {
                                                        ComboProducts(xelement, fearureStr, product);
                                                    }
                                                    else if (feature.Attribute(XName.Get("feature")).Value.ToString() == fearureStr)
                                                    {

                                                        Feature feat1 = new Feature();
                                                        feat1.Text = fearureStr;
                                                        feat1.Product = product;
                                                        if (xelement.Attribute(XName.Get("controls")) != null)
                                                        {
                                                            // Control entries keep what remains after the
                                                            // feature name and "[]" are removed. For feature
                                                            // "Paging", the entry "Grid[Paging]" becomes
                                                            // "Grid[]" and then "Grid". Contains is a substring
                                                            // test, so longer feature names that contain this
                                                            // one also match.
                                                            foreach (string featName in xelement.Attribute(XName.Get("controls")).Value.Split(';'))
                                                            {
                                                                if (featName.Contains(fearureStr))
                                                                {
                                                                    string name = featName.Replace(fearureStr, "");
                                                                    feat1.Controls.Add(name.Replace("[]", ""));
                                                                }
                                                            }
                                                        }
                                                        product.Feature.Add(feat1);
                                                    }
                                                }


                                            }
                                        }
                                        if (xelement.Attribute(XName.Get("description")) != null)
                                        {
                                            product.Description = xelement.Attribute(XName.Get("description")).Value.ToString();
                                        }
                                        ProductListFeatures.Add(product);
                                        topLevelProduct.Items.Add(product);
                                    }
                                    else if (xelement.Attribute(XName.Get("edition")) != null && xelement.Attribute(XName.Get("edition")).Value.ToString().Equals("Reporting"))
                                    {
                                        if (xelement.Attribute(XName.Get("feature")) != null)
                                        {
                                            string str = xelement.Attribute(XName.Get("feature")).Value.ToString();
                                            product.Feature = new ObservableCollection<Feature>();
                                            var items = str.Split(';');
                                            foreach (string comboControls in items)
                                            {
                                                // In the Reporting branch, these four names go to
                                                // ComboProducts and every other name becomes a plain
                                                // Feature, without consulting Category elements.
                                                if (comboControls == "Drawing Text" || comboControls == "XlsIO Features" || comboControls == "Tablix" || comboControls == "DocIO Features")
                                                {
                                                    ComboProducts(xelement, comboControls, product);
                                                }
                                                else
                                                {
                                                    Feature feat1 = new Feature();
                                                    feat1.Text = comboControls;
                                                    feat1.IsChecked = false;
                                                    feat1.Product = product;
                                                    if (xelement.Attribute(XName.Get("controls")) != null)
                                                    {
                                                        var data = xelement.Attribute(XName.Get("controls")).Value.ToString().Split(';');
                                                        foreach (string featName in data)
                                                        {
                                                            if (featName.Contains(comboControls))
                                                            {
                                                                string name = featName.Replace(comboControls, "");
                                                                feat1.Controls.Add(name.Replace("[]", ""));
                                                            }
                                                        }
                                                    }
                                                    product.Feature.Add(feat1);
                                                }
                                            }
                                        }

                                        if (xelement.Attribute(XName.Get("description")) != null)
                                        {
                                            product.Description = xelement.Attribute(XName.Get("description")).Value.ToString();
                                        }
                                        ProductListFeatures.Add(product);
                                        topLevelProduct.Items.Add(product);
                                    }
                                    else
                                    {
                                        if (xelement.Attribute(XName.Get("feature")) != null)
                                        {
                                            string str = xelement.Attribute(XName.Get("feature")).Value.ToString();
                                            product.Feature = new ObservableCollection<Feature>();
                                            var items = str.Split(';');
                                            foreach (string comboControl in items)
                                            {
                                                // Editions other than User Interface and Reporting
                                                // use this different set of four combo names.
                                                if (comboControl == "Chart Types" || comboControl == "Drill Types" || comboControl == "Action Mode" || comboControl == "Gauge Types")
                                                {
                                                    ComboProducts(xelement, comboControl, product);
                                                }
                                                else
                                                {
                                                    Feature feat = new Feature();
                                                    feat.Text = comboControl;
                                                    feat.IsChecked = false;
                                                    feat.Product = product;
                                                    if (xelement.Attribute(XName.Get("controls")) != null)
                                                    {
                                                        foreach (string featName in xelement.Attribute(XName.Get("controls")).Value.ToString().Split(';'))
                                                        {
                                                            if (featName.Contains(comboControl))
                                                            {
                                                                string name = featName.Replace(comboControl, "");
                                                                feat.Controls.Add(name.Replace("[]", ""));
                                                            }
                                                        }
                                                    }
                                                    product.Feature.Add(feat);
                                                }
                                            }
                                        }
                                        if (xelement.Attribute(XName.Get("description")) != null)
                                        {
                                            product.Description = xelement.Attribute(XName.Get("description")).Value.ToString();
                                        }
                                        ProductListFeatures.Add(product);
                                        topLevelProduct.Items.Add(product);
                                    }
                                }
                            }

                        }
                    }
                    // Every top-level product is added, even one with no matching children.
                    ProductList.Add(topLevelProduct);
                    temporaryProductList.Add(topLevelProduct);
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);

            }
            // Returns the shared ProductListFeatures collection, also after an exception, so the
            // caller sees everything gathered so far.
            return ProductListFeatures;
        }

    /// <summary>
    /// Returns true only when the installed-versions registry key for buildVersion exists and its
    /// ReleaseType value contains "beta" in any case. A missing key or value gives false.
    /// </summary>
    public bool isBetaBuild(string buildVersion)
        {
            bool isBeta = false;
            RegistryKey registry;
            // A ProgramFiles(x86) environment variable indicates a 64-bit Windows, where 32-bit
            // registrations sit under Wow6432Node.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                registry = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + buildVersion);
            else
                registry = Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\" + buildVersion);
            if (registry != null)
            {
                object releaseObj = registry.GetValue("ReleaseType");
                if (releaseObj != null && releaseObj.ToString().ToLower().Contains("beta"))
                {
                    isBeta = true;
                }
            }
            return isBeta;
        }


        /// <summary>
        /// To UnInstall NuGet For EJ2
        /// </summary>
        /// <param name="platForm">Selected platform</param>
        /// <param name="wizardproject"></param>
        public void UnInstallNuGetForEJ2(string platForm, Project wizardproject, ServiceProvider _nugetService, DTE2 dte, Dictionary<string, string> nugetDetails)
        {
            try
            {
                // The NuGet uninstaller and installer-status services are taken from the Visual
                // Studio component model through the given service provider.
                IComponentModel componentModel = (IComponentModel)_nugetService.GetService(typeof(SComponentModel));
                IVsPackageUninstaller uninstaller = componentModel.GetService<IVsPackageUninstaller>();
                IVsPackageInstallerServices installerServices = componentModel.GetService<IVsPackageInstallerServices>();
                foreach (KeyValuePair<string, string> nuget in nugetDetails)
                {
                    try
                    {
                        string nuGetName = nuget.Key;
                        // Waits one second before each package, so the loop takes at least as many
                        // seconds as there are packages.
                        System.Threading.Thread.Sleep(1000);
                        // The project file is read again on each pass because earlier uninstalls
                        // change it. A package whose name merely appears in that text is also
                        // uninstalled, even when the installer services do not report it.
                        string text = File.ReadAllText(wizardproject.FullName);
                        if (installerServices.IsPackageInstalled(wizardproject, nuGetName) || text.Contains(nuGetName))
                        {
                            dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Removing " + nuGetName + " from the project...";
                            if (platForm == PlatFormName.MVC.ToString())
                            {
                                // The third argument controls dependency removal: MVC projects
                                // keep dependencies, and all other platforms remove them.
                                uninstaller.UninstallPackage(wizardproject, nuGetName, false);
                                if (nuGetName.Equals("Syncfusion.EJ2.JavaScript"))
                                {
                                    // After the JavaScript package is removed, its Scripts\ej2
                                    // folder under the project is deleted recursively.
                                    if (Directory.Exists(wizardproject.Properties.Item("FullPath").Value?.ToString() + "\\Scripts\\ej2"))
                                        Directory.Delete(wizardproject.Properties.Item("FullPath").Value?.ToString() + "\\Scripts\\ej2", true);
                                }
                            }
                            else
                            {
                                uninstaller.UninstallPackage(wizardproject, nuGetName, true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing package is logged and the loop moves on to the next one.
                        SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    }
                }

                // Uninstall syncfusion nugets from packages.config for MVC platform.
                if (platForm == PlatFormName.MVC.ToString())
                {
                    // This second pass uninstalls any package still reported as installed, such as
                    // one a dependency kept in place, and ignores its errors silently.
                    foreach (KeyValuePair<string, string> nuget in nugetDetails)
                    {
                        try
                        {
                            string nuGetName = nuget.Key;
                            if (installerServices.IsPackageInstalled(wizardproject, nuGetName))
                            {
                                uninstaller.UninstallPackage(wizardproject, nuGetName, false);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The per-package catches mean only failures in getting the services or iterating
                // the dictionary reach this handler. A "package restore failed" message
                // additionally shows a dialog.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);

                if (ex.Message.ToLower().Contains("package restore failed"))
                {
                    ShowMessageBox("NuGet Package Restore Error", "The uninstallation of Syncfusion NuGet packages failed as the packages are not available in NuGet cache location. Please refer to the following Knowledge Base to resolve this issue.", MessageBoxButtonType.OK, false);
                }
            }
        }

        // To uninstall nugets in test automation scenario.
        public void TestAutomationUnInstallNuGetForEJ2(PlatFormName platForm, Project wizardproject, ServiceProvider _nugetService, DTE2 dte, Dictionary<string, string> nugetDetails, string mvcPackagesLocation, string version)
        {
            // Acts only on MVC projects. For each package named in the packages.config next to the
            // project, runs nuget.exe update to the given version, then rewrites the Web.config
            // binding redirects once.
            try
            {
                foreach (KeyValuePair<string, string> nuget in nugetDetails)
                {
                    try
                    {
                        string nuGetName = nuget.Key;
                        System.Threading.Thread.Sleep(1000);
                        // A missing packages.config throws for each package, and each throw is
                        // logged by the per-package catch.
                        if (File.ReadAllText(Directory.GetParent(wizardproject.FullName)?.ToString() + "/packages.config").Contains(nuGetName) && platForm == PlatFormName.MVC)
                        {
                            string targetLocation = GetTargetBuildInstalledLocation(version, platForm.ToString());
                            // The target build's NuGetPackages folder is appended on every
                            // matching package, so after n packages the source list carries that
                            // folder n times.
                            mvcPackagesLocation = mvcPackagesLocation + ";" + targetLocation + "\\NuGetPackages";
                            if (nuGetName.Equals("Syncfusion.EJ2.JavaScript"))
                            {
                                if (Directory.Exists(wizardproject.Properties.Item("FullPath").Value?.ToString() + "\\Scripts\\ej2"))
                                    Directory.Delete(wizardproject.Properties.Item("FullPath").Value?.ToString() + "\\Scripts\\ej2", true);
                            }
                            // Blocks until the nuget.exe run for this package finishes.
                            updatePackage(nuGetName, mvcPackagesLocation, wizardproject, version);
                        }
                    }
                    catch (Exception ex)
                    {
                        SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    }
                }
                // Runs after all packages, even when none were updated.
                updateBindingRedirect(version, Directory.GetParent(wizardproject.FullName).ToString());
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                if (ex.Message.ToLower().Contains("package restore failed"))
                {
                    ShowMessageBox("NuGet Package Restore Error", "The uninstallation of Syncfusion NuGet packages failed as the packages are not available in NuGet cache location. Please refer to the following Knowledge Base to resolve this issue.", MessageBoxButtonType.OK, false);
                }
            }

        }

        // Update binding redirect in web.config
        public void updateBindingRedirect(string version, string projectPath)
        {
            // Reads Web.Config from the project folder; every binding redirect for the package
            // prefix is rewritten from the new version number.
            string webConfigFilePath = projectPath + "/Web.Config";
            string webconfigData = File.ReadAllText(webConfigFilePath);
            // Group 2 captures the newVersion value. The '\s*' between the two elements lets the
            // match cross the line break, while '.*' stays within one line.
            string webConfigRegex = "<assemblyIdentity name=\"Syncfusion.*\\s*<bindingRedirect oldVersion=\"(.*?)\"\\s* newVersion=\"(.*?)\"";
            MatchCollection webConfigVersionMatch = Regex.Matches(webconfigData, webConfigRegex);
            for (int p = 0; p < webConfigVersionMatch.Count; p++)
            {
                var oldvers = webConfigVersionMatch[p].Groups[2].Value;
                string[] currentVerNums = version.Split('.');
                string orgVerLast = oldvers.Split('.')[1].Substring(1, oldvers.Split('.')[1].Length - 1);
                string verLast = currentVerNums[1] + orgVerLast;
                string modifiedVer = currentVerNums[0] + "." + verLast + "." + currentVerNums[2] + "." + currentVerNums[3];
                // Replace swaps every occurrence of the old value in the whole file, including
                // matching text inside oldVersion ranges. The file is written once per match.
                webconfigData = webconfigData.Replace(oldvers, modifiedVer);
                File.WriteAllText(webConfigFilePath, webconfigData);
            }
        }

        // call nuget.exe with update command for updating nuget version.
        public void updatePackage(string nuGetName, string mvcPackagesLocation, Project project, string version)
        {
           
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            string projectPath = project.FullName;
            // nuget.exe is expected in the folder of the process's entry assembly.
            process.StartInfo = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "nuget.exe"));
            // Quotes are stripped from the package name and version but not from the source list.
            // The sources are the given locations, the user's global package folder and nuget.org,
            // and conflicting files are overwritten.
            process.StartInfo.Arguments = "update" + " \"" + projectPath + "\""
            + " -Id" + " \"" + nuGetName?.Replace("\"", string.Empty) + "\"" + " -Version" + " \"" + version?.Replace("\"", string.Empty) + "\"" + " -source" + " \"" + mvcPackagesLocation + ";" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\;https://api.nuget.org/v3/index.json\"" + " -FileConflictAction Overwrite";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.Verb = "runas";
            process.Start();
            // The exit code is not checked, so a failed update is not reported to the caller.
            process.WaitForExit();
        }

            /// <summary>
            /// To Migration Nuget Package
            /// </summary>
            /// <param name="jsonPath">Json file path</param>
            /// <param name="version">Previous installed NuGet version</param>
            public Dictionary<string, string> MigrationNugetPackage(string jsonPath, string version)
        {
            // Returns each package whose recorded version differs from the given one, mapped to
            // that given version. Extensions containing neither .json nor .config are parsed as
            // PackageReference project text, and the others as packages.config elements.
            string jsonData = File.ReadAllText(jsonPath);
            string packageName = string.Empty;
            string previousNuGetVersion = string.Empty;
            Dictionary<string, string> nugetDetails = new Dictionary<string, string>();
            if (!Path.GetExtension(jsonPath).ToLower().Contains(".json") && !Path.GetExtension(jsonPath).ToLower().Contains(".config"))
            {
                ASPNETCoreVersion targetFramework = GetASPNETCoreVersion(jsonPath);
                Regex expression = new Regex(@"Syncfusion(.*?)Version(.*?)/");
                MatchCollection packageMatch = expression.Matches(jsonData);
                int currentVersion = Convert.ToInt32(Regex.Replace(version.Replace("-beta", string.Empty).Replace("600",""), "[^0-9a-zA-Z]+", ""));
                foreach (Match searchMatch in packageMatch)
                {
                    packageName = searchMatch.Value.Split('"')[0].ToString();
                    previousNuGetVersion = searchMatch.Value.Split('"')[2].ToString();
                    // The first occurrence of a name wins, and packages already at the given
                    // version are left out.
                    if (!nugetDetails.ContainsKey(packageName.ToString()) && previousNuGetVersion != version)
                    {
                        nugetDetails.Add(packageName, version);
                    }
                }
            }
            else
            {
                Regex expression = new Regex(@"<\s*[P|p]ackage\s*[I|i]d\s*=\s*""[S|s]yncfusion.*[V|v]ersion\s*=\s*"".*?""\s*/>");
                MatchCollection packageMatch = expression.Matches(jsonData);
                int currentVersion = Convert.ToInt32(Regex.Replace(version.Replace("-beta", string.Empty).Replace("600", ""), "[^0-9a-zA-Z]+", ""));
                foreach (Match searchMatch in packageMatch)
                {
                    packageName = searchMatch.Value.Split('"')[1].ToString();
                    previousNuGetVersion = searchMatch.Value.Split('"')[3].ToString();
                    if (!nugetDetails.ContainsKey(packageName.ToString()) && previousNuGetVersion != version)
                    {
                        nugetDetails.Add(packageName, version);
                    }
                }
            }
            return nugetDetails;
        }

        /// <summary>
        /// To reload project
        /// </summary>
        /// <param name="project">Wizard project details</param>
        /// <param name="dte">Visual studio window</param>
        /// <param name="platform">platform name</param>
        public void ReloadProject(Project project, DTE2 dte, PlatFormName platform, bool isCallingFromTestAutomation)
        {
            try
            {
                // The project is saved before the explorer refresh below.
                project.Save(""); // save the project
                string projectPath = Path.GetDirectoryName(project.FullName);
                // activate the solution explorer
                if (dte.ActiveWindow.Caption != "Solution Explorer")
                    dte.Windows.Item(EnvDTE.Constants.vsext_wk_SProjectWindow).Activate();

                // The refresh is skipped for ASP.NET Core and Blazor projects, projects with a
                // project.json, and test-automation runs.
                if (!File.Exists(projectPath + "\\project.json") && platform != PlatFormName.ASPNETCORE && platform != PlatFormName.Blazor && !isCallingFromTestAutomation)
                {
                    dte.ExecuteCommand("View.Refresh"); // refresh the project explorer.
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                ShowMessage("An Exception has been occurred while reloading the Project.");
            }
        }
        /// <summary>
        /// Builds the template archive name from the MVC version, platform, framework and language.
        /// Any version other than MVC4 maps to Mvc5. For example, MVC5 on MVCMOBILE with C# on a
        /// framework other than Net40 gives "SyncMobileMvc5CsRzr.zip".
        /// </summary>
        public string TargetProjectTemplate(MVCProjectVersions projectMVCVersion, MVCProjectViewEngine projectViewEngine, ProjectFrameworkVersions targetFramework, MVCProjectLanguage projectLanguage, PlatFormName platform)
        {
                string mvcStarterAppName = projectMVCVersion.ToString() == "MVC4" ? "Mvc4" : "Mvc5";
                 string projectName = platform == PlatFormName.MVCMOBILE ? "SyncMobile" + mvcStarterAppName : "Sync" + mvcStarterAppName;
                // Net40 with Visual Basic gives "VBRzr40.zip" with capital "VB", while the
                // non-Net40 Visual Basic name is "VbRzr.zip".
                string viewEngineLang = (targetFramework == ProjectFrameworkVersions.Net40 && projectLanguage == MVCProjectLanguage.CSharp) ? "CsRzr40.zip" :
                                        (targetFramework == ProjectFrameworkVersions.Net40 && projectLanguage == MVCProjectLanguage.VisualBasic) ? "VBRzr40.zip" :
                                        ((projectLanguage == MVCProjectLanguage.CSharp) && (targetFramework != ProjectFrameworkVersions.Net40)) ? "CsRzr.zip" : "VbRzr.zip";
                return projectName + viewEngineLang;
        }


        /// <summary>
        /// Collects the captions of open windows that resolve to a solution item through
        /// FindProjectItem, excluding a window titled "properties" in any case.
        /// </summary>
        public ObservableCollection<string> GetActiveWindowCollection(Project project)
        {
            try
            {
                EnvDTE.Windows viewcollection = project.DTE.ActiveWindow.Collection;
                ObservableCollection<string> oviewcollection = new ObservableCollection<string>();

                foreach (EnvDTE.Window view in viewcollection)
                {
                    string fileName = view.Caption;
                    if (project.DTE.Solution.FindProjectItem(fileName) != null && !fileName.ToLower().Equals("properties"))
                        oviewcollection.Add(fileName);
                }

                return oviewcollection;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show("Exception occurred while getting active windows collection.", "Error");
                // On failure the user sees a dialog and the caller receives null rather than an
                // empty collection.
                return null;
            }
        }

        /// <summary>
        /// Removes every HintPath element whose content contains one of the given assembly paths,
        /// and writes the project file only when at least one was removed. Read failures happen
        /// before the try and propagate to the caller.
        /// </summary>
        public void RemoveHintPath(string projectFilePath, List<string> assembliesList)
        {
            string text = File.ReadAllText(projectFilePath);
            int count = 0;
            foreach (String path in assembliesList)
            {
                // Each path is inserted into the pattern as regex text, so a '.' in a name matches
                // any character. The whole element is replaced with nothing, leaving its
                // surrounding whitespace and Reference element.
                Regex r = new Regex("<HintPath>([\r\n]|(.*?" + path + ")(.*?))*</HintPath>");
                System.Text.RegularExpressions.MatchCollection matches = r.Matches(text);
                // Each pass works on the text already changed by earlier paths, and count totals
                // the matches across all of them.
                text = r.Replace(text, "");
                count = count + matches.Count;
            }

            try
            {
                if (count > 0)
                {
                    File.WriteAllText(projectFilePath, text);
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
