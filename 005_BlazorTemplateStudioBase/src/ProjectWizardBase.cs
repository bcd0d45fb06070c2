/*
 * Builds the data behind a template wizard. It parses an XML product catalog into Product and
 * TopLevelProduct collections with their Feature lists, and turns the selected controls into a map
 * of NuGet package names to versions. It also exposes message-box text and button flags as
 * properties that raise PropertyChanged. The constructor must run before the parsers, because it
 * creates the three collections they append to and never clear; it also reads a testing flag from
 * an XML file next to the assembly. GetNuGetDetails edits the caller's XElement in place by
 * removing packages listed as missing. The remaining helpers are fixed lookup lists,
 * byte-order-mark encoding detection and a registry check for a beta release.
 */
using Syncfusion.VSExtension.Logger;
using log4net;
using Microsoft.Win32;
using NuGet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using ErrorLog = WebProjectWizardBase.ErrorLog;

namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        #region fields

        #region private fields

        /// <summary>
        /// Backing store for ProductListFeatures. Both catalog parsers append every accepted
        /// Product here and return this same instance, so results from several calls accumulate in
        /// one collection.
        /// </summary>
        private ObservableCollection<Product> _productListFeatures;

        /// <summary>
        /// Backing store for ProductList, which receives one TopLevelProduct per TopLevelProduct
        /// element read by GetProductListWithFeatures_SampleCreator.
        /// </summary>
        private ObservableCollection<TopLevelProduct> _productList;

        /// <summary>
        /// Backing store for temporaryProductList. It receives the very same TopLevelProduct
        /// objects as ProductList, so an edit to a group is seen through both lists, while adding
        /// or removing items changes only the list it is done on.
        /// </summary>
        private ObservableCollection<TopLevelProduct> _temporaryProductList;

        /// <summary>
        /// Written through MessageBoxHeaderText so that bound views are notified; assigning this
        /// field directly raises no PropertyChanged.
        /// </summary>
        private string _messageBoxHeaderText;

        private string _messageBoxText;

        /// <summary>
        /// Like the other message-box fields, these flags are meant to be changed through their
        /// properties, which raise PropertyChanged after storing the value.
        /// </summary>
        private bool _isVisibleMessageBoxYesNoButton;

        private bool _isVisibleMessageBoxHyberButton;

        private bool _isVisibleMessageBoxOKButton;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to AllFiles right away; the
        /// AllFiles setter can replace it with any list, null included.
        /// </summary>
        private List<FileInfo> _files = new List<FileInfo>();

        private List<DirectoryInfo> _folders = new List<DirectoryInfo>();

        private ErrorLog _errorLog = new ErrorLog();

        private List<string> _missingScripts = new List<string>();

        #endregion

        #region Public fields

        /// <summary>
        /// Set by the constructor from the IsTestingAutomation node of AppConfigure.xml; it keeps
        /// its default of false when that file does not exist.
        /// </summary>
        public bool IsCallFromTestingAutomation;

        /// <summary>
        /// Assemble path for accessing the resource files in the existing application
        /// </summary>
        public string assemblyPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();

        public string baseVersion = string.Empty;

        public string mvcVersion = string.Empty;

        public string mvcDefaultVersion = "300";

        public string baseDefaultVersion = "400";

        public string baseClassicVersion = "450";

        public string jqueryFileName = string.Empty;

        public XElement xElement;

        public string bowerJsonFilePath;

        public string bowerJsonFileContents;

        public string bowerVersion;

        #endregion

        List<XElement> packageList = new List<XElement>();
        List<XElement> versionList = new List<XElement>();

        List<string> ScriptsList = new List<string>();

        List<string> InstalledLocationEJ2Nugets = new List<string>();

        FindInstalledMVCVersions installedVersions = new FindInstalledMVCVersions();

        #endregion fields

        #region Constructor

        /// <summary>
        /// Wizard base constructor for product list and features collection
        /// </summary>
        public ProjectWizardBase()
        {

            // The three collections are created before anything else because the parsers call Add
            // on them with no null test; replacing them later through the setters discards
            // everything gathered so far.
            ProductListFeatures = new ObservableCollection<Product>();
            ProductList = new ObservableCollection<TopLevelProduct>();
            temporaryProductList = new ObservableCollection<TopLevelProduct>();

            // The configuration file is optional. Its path is joined with backslashes onto
            // assemblyPath, which is a local folder path because it comes from Uri.LocalPath.
            if (File.Exists(assemblyPath + "\\Web\\Resources\\AppConfigure.xml"))
            {
                XmlDocument document = new XmlDocument();
                var Content = File.ReadAllText(assemblyPath + "\\Web\\Resources\\AppConfigure.xml");
                document.LoadXml(Content);
                // Convert.ToBoolean accepts "True" or "False" in any letter case. Any other text
                // throws FormatException, and nothing here catches it, so construction fails with
                // that exception.
                IsCallFromTestingAutomation = Convert.ToBoolean(document.SelectSingleNode("AppConfigure/IsTestingAutomation").InnerText);
            }
        }

        #endregion Constructor

        /// <summary>
        /// Exposes the accumulated flat product list. The setter only swaps the reference and
        /// raises no PropertyChanged, so a view bound to the old collection keeps showing it.
        /// </summary>
        public ObservableCollection<Product> ProductListFeatures
        {
            get
            {
                return _productListFeatures;
            }
            set
            {
                _productListFeatures = value;
            }
        }

        /// <summary>
        /// One TopLevelProduct per catalog group, filled by the sample-creator parser. Like
        /// ProductListFeatures, it is appended to on each parse and never cleared here.
        /// </summary>
        public ObservableCollection<TopLevelProduct> ProductList
        {
            get
            {
                return _productList;
            }
            set
            {
                _productList = value;
            }
        }

        /// <summary>
        /// Receives the same groups as ProductList, in the same order, from the sample-creator
        /// parser. Both lists share the group objects, not copies.
        /// </summary>
        public ObservableCollection<TopLevelProduct> temporaryProductList
        {
            get
            {
                return _temporaryProductList;
            }
            set
            {
                _temporaryProductList = value;
            }
        }

        /// <summary>
        /// The setter stores the value first and then raises PropertyChanged, so a handler that
        /// reads the property sees the new value. The string passed must match the property name
        /// exactly, or bindings will not refresh.
        /// </summary>
        public bool IsVisibleMessageBoxYesNoButton
        {
            get
            {
                return _isVisibleMessageBoxYesNoButton;
            }

            set
            {
                _isVisibleMessageBoxYesNoButton = value;
                RaisePropertyChanged("IsVisibleMessageBoxYesNoButton");
            }
        }
        /// <summary>
        /// Same pattern as the other flags: store, then notify under this property's exact name.
        /// </summary>
        public bool IsVisibleMessageBoxHyberButton
        {
            get
            {
                return _isVisibleMessageBoxHyberButton;
            }

            set
            {
                _isVisibleMessageBoxHyberButton = value;
                RaisePropertyChanged("IsVisibleMessageBoxHyberButton");
            }
        }
        /// <summary>
        /// Same store-then-notify pattern. Setting the same value again still raises the event,
        /// because no equality check is made.
        /// </summary>
        public bool IsVisibleMessageBoxOKButton
        {
            get
            {
                return _isVisibleMessageBoxOKButton;
            }

            set
            {
                _isVisibleMessageBoxOKButton = value;
                RaisePropertyChanged("IsVisibleMessageBoxOKButton");
            }
        }

        /// <summary>
        /// Header text for the message box; every assignment raises PropertyChanged, even when the
        /// text is unchanged.
        /// </summary>
        public string MessageBoxHeaderText
        {
            get
            {
                return _messageBoxHeaderText;
            }

            set
            {
                _messageBoxHeaderText = value;
                RaisePropertyChanged("MessageBoxHeaderText");
            }
        }

        /// <summary>
        /// Body text for the message box, using the same store-then-notify order as the header.
        /// </summary>
        public string MessageBoxText
        {
            get
            {
                return _messageBoxText;
            }

            set
            {
                _messageBoxText = value;
                RaisePropertyChanged("MessageBoxText");
            }
        }

        /// <summary>
        /// Wraps the name in PropertyChangedEventArgs and sends it through the virtual
        /// OnPropertyChanged, so a derived class can intercept every notification from these
        /// setters by overriding that one method.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Conditional("DEBUG") makes calls to this method disappear unless the DEBUG symbol is
        /// defined. DebuggerStepThrough makes the debugger step over its body.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this)[propertyName];
        }

        /// <summary>
        /// The field: target puts NonSerialized on the event's backing delegate field, so
        /// subscribers are not carried along when an instance is serialized by a formatter that
        /// honours the attribute.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate into a local before the null test keeps the check and the call on
        /// the same value, even if the last subscriber is removed on another thread in between.
        /// With no subscribers, nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Hands out the live _files list, not a copy, so changes made through the returned list
        /// change this object's state.
        /// </summary>
        public List<FileInfo> AllFiles
        {
            get
            {
                return _files;
            }
            set
            {
                _files = value;
            }
        }

        /// <summary>
        /// Returns encoding reader
        /// </summary>
        public Encoding GetEncodingFormat(string fileName)
        {
            Encoding encoding;
            // Passing true turns on byte-order-mark detection. The reader only inspects the mark
            // after it has read some data, which is why Peek must come before CurrentEncoding is
            // read.
            using (StreamReader sr = new StreamReader(fileName, true))
            {
                sr.Peek(); // you need this!
                // After the peek, this is the encoding implied by a found mark, such as UTF-8 or
                // UTF-16. A file without a mark, or an empty file, reports the reader's default
                // UTF-8.
                encoding = sr.CurrentEncoding;
                sr.Close();
            }
            // Only the Encoding object leaves the method; the using block has already closed the
            // file. A missing file throws from the StreamReader constructor, and that exception
            // goes to the caller.
            return encoding;
        }

        /// <summary>
        /// Returns version collection of MVC
        /// </summary>
        public ObservableCollection<MVCVersion> GetMVCVersion()
        {
            // A new collection is built on every call, so callers may change it freely. MVC5 with
            // ID 2 is listed before MVC4 with ID 1, so list position and VersionID do not line up.
            ObservableCollection<MVCVersion> mvcVersion = new ObservableCollection<MVCVersion>(){
                    new MVCVersion(){VersionID=2,VersionDesc="MVC5"},
                    new MVCVersion(){VersionID=1,VersionDesc="MVC4"}
                };

            return mvcVersion;
        }

        /// <summary>
        /// Returns Project collection
        /// </summary>
        public ObservableCollection<ProjectTemplate> GetProjectTemplate()
        {
            // A new collection on every call, with fixed IDs 1 and 2; anything that stores the
            // chosen ProjectTemplateID depends on these numbers staying the same.
            ObservableCollection<ProjectTemplate> projectType = new ObservableCollection<ProjectTemplate>()
             {
                 new ProjectTemplate(){ProjectTemplateID=1,ProjectDesc="WebSite"},
                new ProjectTemplate(){ProjectTemplateID=2,ProjectDesc="WebApplication"}
             };
            return projectType;
        }

        /// <summary>
        /// Returns language collection
        /// </summary>
        public ObservableCollection<MVCLanguage> GetMVCLanguage()
        {
            // A new collection on every call, with C# as ID 1 and VB as ID 2.
            ObservableCollection<MVCLanguage> languageCollection = new ObservableCollection<MVCLanguage>()
             {
                 new MVCLanguage(){ LanguageID=1,LanguageDesc="C#"},
                 new MVCLanguage(){ LanguageID=2,LanguageDesc="VB"}
             };
            return languageCollection;
        }

        /// <summary>
        /// Returns product and feature collections
        /// </summary>
        public ObservableCollection<Product> GetProductListWithFeatures(XDocument doc)
        {
            // The whole walk sits inside one try block. The first exception is logged and ends the
            // walk, but products already added stay in ProductListFeatures and are returned.
            try
            {
                // Descendants finds Product elements at any depth, in document order, so how the
                // catalog nests them does not change which ones are read.
                foreach (XElement xe in doc.Descendants(XName.Get("Product")))
                {
                    // Name and Source fall back to empty strings when their attribute is missing.
                    // Source is turned into a URI string under the assembly folder by GetFullPath.
                    Product prd = new Product()
                    {
                        Name = xe.Attribute(XName.Get("name")) != null ? xe.Attribute(XName.Get("name")).Value.ToString() : string.Empty,
                        Source = xe.Attribute(XName.Get("source")) != null ? GetFullPath(xe.Attribute(XName.Get("source")).Value.ToString()) : string.Empty,
                    };

                    // A product named exactly "Common" (case-sensitive) is skipped: the Product
                    // built above is dropped without being added.
                    if (xe.Attribute(XName.Get("name")) == null || !xe.Attribute(XName.Get("name")).Value.ToString().Equals("Common"))
                    {
                        // Names containing a hyphen are also skipped here.
                        // GetProductListWithFeatures_SampleCreator has no such test, so the two
                        // parsers can return different sets for the same catalog.
                        if (!xe.Attribute(XName.Get("name")).Value.ToString().Contains("-"))
                        {
                            // The edition attribute chooses one of three branches. "User
                            // Interface" matches features against Category children; "Reporting",
                            // and every other edition including a missing one, use fixed lists of
                            // combo feature names.
                            if (xe.Attribute(XName.Get("edition")) != null && xe.Attribute(XName.Get("edition")).Value.ToString().Equals("User Interface"))
                            {

                                if (xe.Attribute(XName.Get("feature")) != null)
                                {
                                    // The feature attribute is a semicolon-separated list, and
                                    // each part is handled in the order written.
                                    string[] prdfeature = xe.Attribute(XName.Get("feature")).Value.ToString().Split(';');

                                    prd.Feature = new ObservableCollection<Feature>();
                                    foreach (string featurePart in prdfeature)
                                    {
                                        // Every Category child is tested for each part. A category
                                        // with IsCombo equal to "True" (exact case) and a matching
                                        // FeatureCommon sends the part to ComboProducts.
                                        // Otherwise, a category whose feature attribute equals the
                                        // part yields a Feature, so two matching categories add
                                        // two Features with the same text.
                                        foreach (XElement xeleCommon in xe.Elements("Category").ToList())
                                        {
                                            if (xeleCommon.Attribute(XName.Get("IsCombo")).Value.ToString() == "True" && xeleCommon.Attribute(XName.Get("FeatureCommon")).Value.ToString() == featurePart)
                                            {
                                                ComboProducts(xe, featurePart, prd);
                                            }
                                            else if (xeleCommon.Attribute(XName.Get("feature")).Value.ToString() == featurePart)
                                            {
                                                Feature feat = new Feature();
                                                feat.Text = featurePart;
                                                feat.Product = prd;
                                                // Controls are semicolon-separated entries. Each
                                                // entry containing the feature text has that text
                                                // removed and then "[]" removed; for example, entry
                                                // "Grid[Paging]" with feature "Paging" becomes
                                                // "Grid[]" and then "Grid".
                                                if (xe.Attribute(XName.Get("controls")) != null)
                                                {
                                                    string[] controls = xe.Attribute(XName.Get("controls")).Value.Split(';');
                                                    if (controls.Count() > 0)
                                                    {
                                                        foreach (string control in controls)
                                                        {
                                                            // The test is a plain substring match, so the
                                                            // feature text found inside a longer word also picks
                                                            // up that entry: feature "Edit" with entry
                                                            // "Grid[Editing]" gives "Grid[ing]".
                                                            if (control.Contains(featurePart))
                                                            {
                                                                string controlSubstring = control.Replace(featurePart, "");
                                                                feat.Controls.Add(controlSubstring.Replace("[]", ""));
                                                            }
                                                        }
                                                    }
                                                }
                                                prd.Feature.Add(feat);
                                            }

                                        }
                                    }
                                }
                                // Description is optional and is only assigned when the attribute
                                // is present.
                                if (xe.Attribute(XName.Get("description")) != null)
                                {
                                    prd.Description = xe.Attribute(XName.Get("description")).Value.ToString();
                                }

                                // The product is added even when it has no feature attribute; in
                                // that case Feature keeps whatever value Product starts with.
                                ProductListFeatures.Add(prd);

                            }
                            else if (xe.Attribute(XName.Get("edition")) != null && xe.Attribute(XName.Get("edition")).Value.ToString().Equals("Reporting"))
                            {
                                // The Reporting branch does not look at Category children, so each
                                // part yields at most one Feature.
                                if (xe.Attribute(XName.Get("feature")) != null)
                                {
                                    string[] prdfeature = xe.Attribute(XName.Get("feature")).Value.ToString().Split(';');
                                    prd.Feature = new ObservableCollection<Feature>();
                                    foreach (string featurePart in prdfeature)
                                    {
                                        // These four part names go to ComboProducts together with
                                        // the element and the product. Every other part becomes a
                                        // plain Feature, unchecked, whose controls are extracted
                                        // exactly as in the User Interface branch.
                                        switch (featurePart)
                                        {
                                            case "Drawing Text":
                                            case "XlsIO Features":
                                            case "Tablix":
                                            case "DocIO Features":
                                                {
                                                    ComboProducts(xe, featurePart, prd);
                                                    break;
                                                }
                                            default:
                                                {
                                                    Feature reportingFeature = new Feature();
                                                    reportingFeature.Text = featurePart;
                                                    // Features in this branch start unchecked
                                                    // explicitly, while the User Interface branch leaves
                                                    // IsChecked at Feature's own initial value.
                                                    reportingFeature.IsChecked = false;
                                                    reportingFeature.Product = prd;
                                                    if (xe.Attribute(XName.Get("controls")) != null)
                                                    {
                                                        string[] controls = xe.Attribute(XName.Get("controls")).Value.ToString().Split(';');
                                                        if (controls.Count() > 0)
                                                        {
                                                            foreach (string control in controls)
                                                            {
                                                                if (control.Contains(featurePart))
                                                                {
                                                                    string controlSubstring = control.Replace(featurePart, "");
                                                                    reportingFeature.Controls.Add(controlSubstring.Replace("[]", ""));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    prd.Feature.Add(reportingFeature);
                                                    break;
                                                }

                                        }

                                    }

                                }
                                if (xe.Attribute(XName.Get("description")) != null)
                                {
                                    prd.Description = xe.Attribute(XName.Get("description")).Value.ToString();
                                }

                                // Added after its features are filled, so the Product is complete
                                // by the time it enters the shared list.
                                ProductListFeatures.Add(prd);

                            }
                            else
                            {
                                // Editions other than the two above, and products with no edition
                                // attribute, land here. The structure matches the Reporting
                                // branch, but with a different set of four combo part names.
                                if (xe.Attribute(XName.Get("feature")) != null)
                                {
                                    string[] prdfeature = xe.Attribute(XName.Get("feature")).Value.ToString().Split(';');
                                    prd.Feature = new ObservableCollection<Feature>();
                                    foreach (string featurePart in prdfeature)
                                    {
                                        // Only these four exact, case-sensitive part names take
                                        // the ComboProducts path; every other part becomes a plain
                                        // unchecked Feature.
                                        switch (featurePart)
                                        {
                                            case "Chart Types":
                                            case "Drill Types":
                                            case "Action Mode":
                                            case "Gauge Types":
                                                {
                                                    ComboProducts(xe, featurePart, prd);
                                                    break;
                                                }
                                            default:
                                                {
                                                    Feature customFeature = new Feature();
                                                    customFeature.Text = featurePart;
                                                    customFeature.IsChecked = false;
                                                    customFeature.Product = prd;
                                                    if (xe.Attribute(XName.Get("controls")) != null)
                                                    {
                                                        string[] controls = xe.Attribute(XName.Get("controls")).Value.ToString().Split(';');
                                                        if (controls.Count() > 0)
                                                        {
                                                            foreach (string control in controls)
                                                            {
                                                                if (control.Contains(featurePart))
                                                                {
                                                                    string controlSubstring = control.Replace(featurePart, "");
                                                                    customFeature.Controls.Add(controlSubstring.Replace("[]", ""));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    prd.Feature.Add(customFeature);
                                                    break;
                                                }

                                        }
                                    }
                                }
                                if (xe.Attribute(XName.Get("description")) != null)
                                {
                                    prd.Description = xe.Attribute(XName.Get("description")).Value.ToString();
                                }
                                // As in the other branches, the product is added whether or not it
                                // had any features.
                                ProductListFeatures.Add(prd);
                            }

                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                // The error is logged with the solution path and project name from ProjectConfig
                // and the log4net settings file next to the assembly; no exception reaches the
                // caller.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
            // Returns the shared instance collection, not a new list, so it also holds products
            // from earlier calls of either parser.
            return ProductListFeatures;
        }


        /// <summary>
        /// Returns the NuGet package details for the selected products
        /// </summary>
        public Dictionary<string, string> GetNuGetDetails(XElement xElement, List<string> selectedControls, List<string> _missingPackages,
                                                            ASPNETCoreVersion aspnetCoreVersion, string nugetVersion, string selectedProjectType, string dynamicTemplateName)
        {
            // Keys are package names and values are versions. The dictionary is local to this call
            // and is returned even after a failure, holding whatever was added before the
            // exception.
            Dictionary<string, string> ProductNuGetDetails = new Dictionary<string, string>();
            string addedNugetPackage = string.Empty;
            try
            {
                // Runs once per selected control. nugetVersion and aspnetCoreVersion are
                // parameters reassigned inside the loop, so values set while handling one product
                // carry over to the later ones.
                foreach (string product in selectedControls)
                {
                    // Both names are compared with every space removed, and the catalog side is
                    // also trimmed, so "Data Grid" matches "DataGrid". Only the first matching
                    // element is used.
                    var products = xElement.Elements("Product").Where(el => el.Attribute("name").Value.Trim().Replace(" ", "") == product.Replace(" ", ""));

                    if (!products.IsEmpty())
                    {
                        XElement xeleProduct = products.First();
                        if (xeleProduct.Element("NuGets") != null)
                        {
                            XElement xeleNuGets = xeleProduct.Element("NuGets");

                            // Removes matches from the passed-in XElement, so the change lasts for
                            // later callers that use the same tree. The match is on the exact
                            // package name at the start of the Include attribute.
                            foreach (string package in _missingPackages)
                            {
                                // ToList takes a snapshot first, because Remove detaches elements
                                // from the live tree while the loop is still running.
                                foreach (var missingPackage in xeleNuGets.Descendants("NuGet").ToList())
                                {
                                    // The null-conditional read means an element without an
                                    // Include attribute gives null, never equals a package name,
                                    // and stays in place.
                                    if (missingPackage.Attribute("Include")?.Value.Split(',')[0] == package)
                                    {
                                       missingPackage.Remove();
                                    }
                                }
                            }
                            // Read again after the removals, so only the packages that survived
                            // are considered below.
                            List<XElement> nugetPackages = xeleNuGets.Descendants("NuGet").ToList();
                            if (nugetPackages.Count != 0)
                            {
                                foreach (XElement nugetpackage in nugetPackages)
                                {
                                    // The flag is false only for the one PDF viewer server package
                                    // named here when the selected project type is exactly the PWA
                                    // type string; that package is then skipped.
                                    bool IsSyncfusionPackage = nugetpackage.Attribute("Include").Value.Split(',')[0].Equals("Syncfusion.Blazor.PdfViewerServer.Windows") && selectedProjectType.Equals("Syncfusion Blazor PWA") ? false : true;
                                    // The ProjectType attribute needs to contain the selected type
                                    // only as a substring. The single & evaluates both operands,
                                    // and both must be true.
                                    if (nugetpackage.Attribute("ProjectType").Value.Contains(selectedProjectType) & IsSyncfusionPackage)
                                    {
                                        // The package name is the Include text before the first
                                        // comma. Names containing the vendor prefix always pass;
                                        // any other package passes only when dynamicTemplateName
                                        // contains "Ser", which also matches longer names
                                        // containing those letters.
                                        if ((nugetpackage.Attribute("Include").Value.Split(',')[0].Contains("Syncfusion")) || (!nugetpackage.Attribute("Include").Value.Split(',')[0].Contains("Syncfusion") && dynamicTemplateName.Contains("Ser")))
                                        {

                                            addedNugetPackage = nugetpackage.Attribute("Include").Value.Split(',')[0];
                                            // For NETCore30 three specific package names are
                                            // replaced by the alternate names shown; every other
                                            // name is kept as is.
                                            if (aspnetCoreVersion == ASPNETCoreVersion.NETCore30)
                                            {
                                                addedNugetPackage = addedNugetPackage.Equals("Syncfusion.Blazor") ? "Syncfusion.EJ2.Blazor" : addedNugetPackage.Equals("Syncfusion.Blazor.PdfViewerServer.Windows") ?
                                                    "Syncfusion.EJ2.Blazor.PdfViewerServer.Windows" : addedNugetPackage.Equals("Syncfusion.Blazor.WordProcessor") ?
                                                    "Syncfusion.EJ2.WordEditor.Blazor" : addedNugetPackage;
                                            }
                                            if (string.IsNullOrEmpty(nugetVersion) && nugetpackage.Attribute("Include").Value.Split(',')[0].Contains("Syncfusion"))
                                            {
                                                nugetVersion = nugetpackage.Attribute("Include").Value.Split('=')[1];
                                            }
                                            if (addedNugetPackage.ToLower().Contains(".netstandard"))
                                            {
                                                int nugetPackageVersion = Convert.ToInt32(nugetVersion.Split('.')[0].ToString() + nugetVersion.Split('.')[1].ElementAt(0).ToString() + nugetVersion.Split('.')[2].ToString() + nugetVersion.Split('.')[3].ToString());
                                                // The number only chooses between two targets:
                                                // NETCore21 when the current value is NETCore20 and
                                                // the number exceeds 153026, and NETCore20 in every
                                                // other case, including when the current value was
                                                // something else. The result stays in
                                                // aspnetCoreVersion for the rest of the call.
                                                aspnetCoreVersion = aspnetCoreVersion == ASPNETCoreVersion.NETCore20 && nugetPackageVersion > 153026 ? ASPNETCoreVersion.NETCore21 : ASPNETCoreVersion.NETCore20;
                                                // The version and the package name are both
                                                // recomputed for the chosen target, and the
                                                // rewritten name is what gets used as the key below.
                                                nugetVersion = GetNuGetVersion(nugetVersion, aspnetCoreVersion);
                                                addedNugetPackage = GetNuGetPackageName(addedNugetPackage, aspnetCoreVersion);
                                            }

                                            // Each name goes in once, and the first version seen
                                            // for it wins. Names listed as missing are kept out
                                            // here too, which also catches a missing name produced
                                            // by the renaming above.
                                            if (!ProductNuGetDetails.ContainsKey(addedNugetPackage) && !_missingPackages.Contains(addedNugetPackage))
                                            {
                                                // Packages outside the vendor prefix keep their own
                                                // version from their Include text rather than the
                                                // shared nugetVersion.
                                                if (!nugetpackage.Attribute("Include").Value.Split(',')[0].Contains("Syncfusion"))
                                                {
                                                    ProductNuGetDetails.Add(addedNugetPackage, nugetpackage.Attribute("Include").Value.Split('=')[1]);
                                                }
                                                else if (!dynamicTemplateName.Contains("BHSer") && !dynamicTemplateName.Contains("BHPWASer"))
                                                {
                                                    // Vendor packages get the shared nugetVersion, but
                                                    // when the template name contains "BHSer" or
                                                    // "BHPWASer" they are left out of the map
                                                    // altogether.
                                                    ProductNuGetDetails.Add(addedNugetPackage, nugetVersion);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // Runs after every selected control, even one that matched no product. "-beta"
                    // is stripped before the version is split on dots.
                    var versions = nugetVersion?.Replace("-beta", string.Empty).Split('.');
                    if (nugetVersion != null && versions.Count() != 0 && (int.Parse(versions[0]) == 16
                        && int.Parse(versions[1]) == 2 && int.Parse(versions[3]) == 41 && !ProductNuGetDetails.ContainsKey("Syncfusion.Licensing")))
                        ProductNuGetDetails.Add("Syncfusion.Licensing", nugetVersion);
                }
                // On success the map holds every qualifying package from all selected controls, in
                // the order they were first added.
                return ProductNuGetDetails;
            }
            catch (System.Exception ex)
            {
                // Logged like the parser errors; the partly filled dictionary is returned instead
                // of rethrowing, so callers cannot tell a failure from a short result.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                return ProductNuGetDetails;
            }
        }

        /// <summary>
        /// Appends localPath to the assembly's directory name with no separator, so the catalog's
        /// source value has to begin with one. The result is the Uri's string form, unlike
        /// assemblyPath, which is converted with LocalPath.
        /// </summary>
        private static string GetFullPath(string localPath)
        {
            localPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + localPath).ToString();
            return localPath;
        }

        /// <summary>
        /// Returns product version and  feature collection
        /// </summary>
        public ObservableCollection<Product> GetProductListWithFeatures_SampleCreator(XDocument doc)
        {
            // An exception inside a group stops the walk before that group reaches ProductList or
            // temporaryProductList, yet its products already added to ProductListFeatures remain
            // there.
            try
            {
                // Each TopLevelProduct element in the catalog becomes one group object.
                foreach (XElement xe in doc.Descendants(XName.Get("TopLevelProduct")))
                {
                    TopLevelProduct topLevelProduct = new TopLevelProduct()
                    {
                        Name = xe.Attribute(XName.Get("name")) != null ? xe.Attribute(XName.Get("name")).Value.ToString() : string.Empty,

                    };
                    // ToplevelProduct gets one wrapper entry for each matching product that is not
                    // "Common", whatever its edition.
                    topLevelProduct.ToplevelProduct = new ObservableCollection<TopLevelProduct>();

                    // Every Product in the whole document is scanned for each group, so a product
                    // is placed by its ProductName attribute rather than by nesting. A product is
                    // only placed in a group when the names match, and the work grows with groups
                    // times products.
                    foreach (XElement product in doc.Descendants(XName.Get("Product")))
                    {
                        // XName.Get("name").ToString() is simply "name". Group name and
                        // ProductName must be equal with case respected.
                        if (xe.Attribute(XName.Get("name").ToString()).Value == product.Attribute(XName.Get("ProductName").ToString()).Value)
                        {
                            // ProductGroup records the group name on the product itself, in
                            // addition to Name and Source as read by the other parser.
                            Product prd = new Product()
                            {
                                ProductGroup = product.Attribute(XName.Get("ProductName")) != null ? product.Attribute(XName.Get("ProductName")).Value.ToString() : string.Empty,
                                Name = product.Attribute(XName.Get("name")) != null ? product.Attribute(XName.Get("name")).Value.ToString() : string.Empty,
                                Source = product.Attribute(XName.Get("source")) != null ? GetFullPath(product.Attribute(XName.Get("source")).Value.ToString()) : string.Empty,
                            };


                            // Unlike GetProductListWithFeatures, hyphenated names are not filtered
                            // here; only "Common" is skipped.
                            if (product.Attribute(XName.Get("name")) == null || !product.Attribute(XName.Get("name")).Value.ToString().Equals("Common"))
                            {
                                // The wrapper takes the group name as its Name and points at the
                                // same Product object that is added to Items below.
                                TopLevelProduct toplevelProducts = new TopLevelProduct();

                                toplevelProducts.Name = product.Attribute(XName.Get("ProductName").ToString()).Value;
                                toplevelProducts.Product = prd;

                                topLevelProduct.ToplevelProduct.Add(toplevelProducts);
                                // From here the three edition branches follow
                                // GetProductListWithFeatures. In addition, each one reads preview,
                                // feature tour and, for User Interface, per-category extra
                                // settings.
                                if (product.Attribute(XName.Get("edition")) != null && product.Attribute(XName.Get("edition")).Value.ToString().Equals("User Interface"))
                                {
                                    if (product.Attribute(XName.Get("feature")) != null)
                                    {
                                        string[] prdfeature = product.Attribute(XName.Get("feature")).Value.ToString().Split(';');

                                        prd.Feature = new ObservableCollection<Feature>();
                                        foreach (string featurePart in prdfeature)
                                        {
                                            foreach (XElement xeleCommon in product.Elements("Category").ToList())
                                            {
                                                if (xeleCommon.Attribute(XName.Get("IsCombo")).Value.ToString() == "True" && xeleCommon.Attribute(XName.Get("FeatureCommon")).Value.ToString() == featurePart)
                                                {
                                                    ComboProducts(product, featurePart, prd);
                                                }
                                                else if (xeleCommon.Attribute(XName.Get("feature")).Value.ToString() == featurePart)
                                                {
                                                    Feature feat = new Feature();
                                                    feat.Text = featurePart;
                                                    feat.Product = prd;

                                                    if (product.Attribute(XName.Get("controls")) != null)
                                                    {
                                                        string[] controls = product.Attribute(XName.Get("controls")).Value.Split(';');
                                                        if (controls.Count() > 0)
                                                        {
                                                            foreach (string control in controls)
                                                            {
                                                                if (control.Contains(featurePart))
                                                                {
                                                                    string controlSubstring = control.Replace(featurePart, "");

                                                                    feat.Controls.Add(controlSubstring.Replace("[]", ""));
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The dependent combo feature list is copied as the
                                                    // raw attribute string, without splitting.
                                                    if (xeleCommon.Attribute(XName.Get("dependentcombofeatures")) != null)
                                                    {
                                                        feat.DependentComboFeatures = xeleCommon.Attribute(XName.Get("dependentcombofeatures")).Value;
                                                    }

                                                    // IsDefaultUncheck is compared with lowercase "true"
                                                    // exactly, while IsCombo above is compared with
                                                    // "True", so the catalog must use each spelling as
                                                    // the code expects.
                                                    if (xeleCommon.Attribute(XName.Get("IsDefaultUncheck")) != null && xeleCommon.Attribute(XName.Get("IsDefaultUncheck")).Value == "true")
                                                    {
                                                        feat.IsDefaultUncheckFeature = true;
                                                        feat.IsChecked = false;
                                                    }
                                                    prd.Feature.Add(feat);
                                                }

                                            }
                                        }
                                    }
                                    if (product.Attribute(XName.Get("description")) != null)
                                    {
                                        prd.Description = product.Attribute(XName.Get("description")).Value.ToString();
                                    }
                                    if (product.Attribute(XName.Get("IsPreview")) != null)
                                    {
                                        // IsPreview is compared ignoring case. Any other value
                                        // collapses the preview, and a missing attribute leaves
                                        // PreviewVisibility at Product's initial value.
                                        prd.PreviewVisibility = product.Attribute(XName.Get("IsPreview")).Value.ToLower().ToString() == "true" ? Visibility.Visible : Visibility.Collapsed;
                                    }
                                    // The feature tour link is stored as written, with no check
                                    // that it is a valid address.
                                    if (product.Attribute(XName.Get("featuretourlink")) != null)
                                    {
                                        prd.FeatureTourLink = product.Attribute(XName.Get("featuretourlink")).Value.ToString();
                                    }
                                    // The same Product object goes into the flat list and into the
                                    // group's Items, so a change made through one is seen through
                                    // the other.
                                    ProductListFeatures.Add(prd);
                                    topLevelProduct.Items.Add(prd);
                                }
                                else if (product.Attribute(XName.Get("edition")) != null && product.Attribute(XName.Get("edition")).Value.ToString().Equals("Reporting"))
                                {
                                    // The Reporting branch uses the fixed four combo names and no
                                    // Category matching, plus the same extra attributes as above.
                                    if (product.Attribute(XName.Get("feature")) != null)
                                    {
                                        string[] prdfeature = product.Attribute(XName.Get("feature")).Value.ToString().Split(';');
                                        prd.Feature = new ObservableCollection<Feature>();
                                        foreach (string featurePart in prdfeature)
                                        {
                                            switch (featurePart)
                                            {
                                                case "Drawing Text":
                                                case "XlsIO Features":
                                                case "Tablix":
                                                case "DocIO Features":
                                                    {
                                                        ComboProducts(product, featurePart, prd);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        Feature reportingFeature = new Feature();
                                                        reportingFeature.Text = featurePart;
                                                        // Reporting features start unchecked.
                                                        reportingFeature.IsChecked = false;
                                                        reportingFeature.Product = prd;
                                                        if (product.Attribute(XName.Get("controls")) != null)
                                                        {
                                                            string[] controls = product.Attribute(XName.Get("controls")).Value.ToString().Split(';');
                                                            if (controls.Count() > 0)
                                                            {
                                                                foreach (string control in controls)
                                                                {
                                                                    if (control.Contains(featurePart))
                                                                    {
                                                                        string controlSubstring = control.Replace(featurePart, "");
                                                                        reportingFeature.Controls.Add(controlSubstring.Replace("[]", ""));
                                                                    }
                                                                }
                                                            }
                                                        }


                                                        prd.Feature.Add(reportingFeature);
                                                        break;
                                                    }

                                            }
                                        }
                                    }
                                    if (product.Attribute(XName.Get("description")) != null)
                                    {
                                        prd.Description = product.Attribute(XName.Get("description")).Value.ToString();
                                    }
                                    if (product.Attribute(XName.Get("IsPreview")) != null)
                                    {
                                        prd.PreviewVisibility = product.Attribute(XName.Get("IsPreview")).Value.ToLower().ToString() == "true" ? Visibility.Visible : Visibility.Collapsed;
                                    }
                                    if (product.Attribute(XName.Get("featuretourlink")) != null)
                                    {
                                        prd.FeatureTourLink = product.Attribute(XName.Get("featuretourlink")).Value.ToString();
                                    }
                                    // Added to both the flat list and the group, as in the User
                                    // Interface branch.
                                    ProductListFeatures.Add(prd);
                                    topLevelProduct.Items.Add(prd);
                                }
                                else
                                {
                                    // Editions other than the two above, and products without an
                                    // edition, come here with the chart/gauge combo names.
                                    if (product.Attribute(XName.Get("feature")) != null)
                                    {
                                        string[] prdfeature = product.Attribute(XName.Get("feature")).Value.ToString().Split(';');

                                        prd.Feature = new ObservableCollection<Feature>();
                                        foreach (string featurePart in prdfeature)
                                        {
                                            switch (featurePart)
                                            {
                                                case "Chart Types":
                                                case "Drill Types":
                                                case "Action Mode":
                                                case "Gauge Types":
                                                    {
                                                        ComboProducts(product, featurePart, prd);
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        Feature customFeature = new Feature();
                                                        customFeature.Text = featurePart;
                                                        // Features start unchecked here as well.
                                                        customFeature.IsChecked = false;
                                                        customFeature.Product = prd;
                                                        if (product.Attribute(XName.Get("controls")) != null)
                                                        {
                                                            string[] controls = product.Attribute(XName.Get("controls")).Value.ToString().Split(';');
                                                            if (controls.Count() > 0)
                                                            {
                                                                foreach (string control in controls)
                                                                {
                                                                    if (control.Contains(featurePart))
                                                                    {
                                                                        string controlSubstring = control.Replace(featurePart, "");
                                                                        customFeature.Controls.Add(controlSubstring.Replace("[]", ""));
                                                                    }
                                                                }
                                                            }

                                                        }

                                                        prd.Feature.Add(customFeature);

                                                        break;
                                                    }

                                            }
                                        }
                                    }
                                    if (product.Attribute(XName.Get("description")) != null)
                                    {
                                        prd.Description = product.Attribute(XName.Get("description")).Value.ToString();
                                    }
                                    if (product.Attribute(XName.Get("IsPreview")) != null)
                                    {
                                        prd.PreviewVisibility = product.Attribute(XName.Get("IsPreview")).Value.ToLower().ToString() == "true" ? Visibility.Visible : Visibility.Collapsed;
                                    }
                                    if (product.Attribute(XName.Get("featuretourlink")) != null)
                                    {
                                        prd.FeatureTourLink = product.Attribute(XName.Get("featuretourlink")).Value.ToString();
                                    }
                                    // Added to both the flat list and the group, even when no
                                    // features were read.
                                    ProductListFeatures.Add(prd);
                                    topLevelProduct.Items.Add(prd);
                                }

                            }
                        }

                    }
                    // The same group instance is added to both lists, so the two lists stay in
                    // step only for edits made to the groups themselves.
                    ProductList.Add(topLevelProduct);
                    temporaryProductList.Add(topLevelProduct);
                }
            }
            catch (System.Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
            // Returns the shared flat collection; the grouped results are reached through
            // ProductList.
            return ProductListFeatures;
        }

        /// <summary>
        /// Determine the beta build
        /// </summary>
        public bool isBetaBuild(string buildVersion)
        {
            // The result stays false unless a registry value marks this build as a beta.
            var isBeta = false;
            RegistryKey check;
            // ProgramFiles(x86) is only defined on 64-bit Windows, so there the 32-bit view of the
            // key under Wow6432Node is read directly by path.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
            {
                check = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + buildVersion);
            }
            else
            {
                check = Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\" + buildVersion);
            }

            // A build with no key under InstalledVersions counts as not beta.
            if (check != null)
            {
                var result = check.GetValue("ReleaseType");
                // A ReleaseType value containing "beta" in any letter case means beta; a missing
                // value or any other text leaves the result false.
                if (result != null && result.ToString().ToLower().Contains("beta"))
                {
                    isBeta = true;
                }
            }

            return isBeta;

        }
    }
}
