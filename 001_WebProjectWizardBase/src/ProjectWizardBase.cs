/*
 * Acts as a WPF-bindable view model and helper set for Visual Studio project wizards that add
 * Syncfusion Essential JS 2 assets. The constructor creates the product collections and may switch
 * on a testing flag from an optional AppConfigure.xml. Message-box state properties raise
 * PropertyChanged so a bound dialog can refresh. GetProductListWithFeatures parses a product XML
 * document into Product and Feature objects and appends them to the shared ProductListFeatures
 * collection. Other methods remove EJ2 theme and script assets, install Syncfusion NuGet packages
 * from local folders or online feeds, and rewrite MVC reference paths and versions inside a
 * project file.
 */
namespace WebProjectWizardBase
{
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.ComponentModelHost;
    using Microsoft.VisualStudio.Shell;
    using NuGet.VisualStudio;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Xml;
    using System.Xml.Linq;
    using Path = System.IO.Path;
    using Syncfusion.VSExtension.Logger;
    using EnvDTE80;
    using EnvDTE;
    using log4net;


    public partial class ProjectWizardBase : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Backing list for AllFiles; the property hands out this same list instance rather than a
        /// copy.
        /// </summary>
        List<FileInfo> _files = new List<FileInfo>();
        List<DirectoryInfo> _folders = new List<DirectoryInfo>();
        ErrorLog _errorLog = new ErrorLog();
        List<String> _missingScripts = new List<string>();
        private String EditorWindow = String.Empty;
        public ObservableCollection<Product> _productListFeatures;
        public ObservableCollection<TopLevelProduct> _productList;
        public ObservableCollection<TopLevelProduct> _temporaryProductList;
        /// <summary>
        /// Folder of the executing assembly, taken from its CodeBase file URI and converted to a
        /// local path. The constructor looks for Web\Resources\AppConfigure.xml under it, and
        /// GetProductListWithFeatures builds its logger config path from it.
        /// </summary>
        public String assemblyPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();
        public String baseVersion = String.Empty;
        public String mvcVersion = String.Empty;
        public String mvcDefaultVersion = "300";
        public string baseDefaultVersion = "400";
        public string baseClassicVersion = "450";
        public string jqueryFileName = String.Empty;
        List<XElement> packageList = new List<XElement>();
        List<XElement> versionList = new List<XElement>();
        List<string> ScriptsList = new List<string>();
        List<string> InstalledLocationEJ2Nugets = new List<string>();
        /// <summary>
        /// Log4net.config beside the assembly, found through Location rather than CodeBase. The
        /// catch blocks of GetFrameworkversion and GetProjectData pass it to the logger.
        /// </summary>
        public string log4netConfigPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Log4net.config");
        private FindInstalledMVCVersions installedVersions = new FindInstalledMVCVersions();
        private string selectedComboVersion;
        public XElement xElement;
        public string bowerJsonFilePath;
        public string bowerJsonFileContents;
        public string bowerVersion;

        #endregion

        #region Public Properties

        public List<FileInfo> AllFiles
        {
            get { return _files; }
            set { _files = value; }
        }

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
        /// Backing field for MessageBoxHeaderText. Each message-box property below raises
        /// PropertyChanged under its own name, so a bound dialog picks up the new text or button
        /// visibility.
        /// </summary>
        string _messageBoxHeaderText;
        /// <summary>
        /// Stays false unless the constructor finds AppConfigure.xml and reads true from its
        /// IsTestingAutomation node.
        /// </summary>
        public bool IsCallFromTestingAutomation = false;
        /// <summary>
        /// The setter raises PropertyChanged even when the value is unchanged, so bindings refresh
        /// on every assignment.
        /// </summary>
        public bool IsVisibleMessageBoxYesNoButton
        {
            get { return _isVisibleMessageBoxYesNoButton; }
            set
            {
                _isVisibleMessageBoxYesNoButton = value;
                RaisePropertyChanged("IsVisibleMessageBoxYesNoButton");
            }
        }

        bool _isVisibleMessageBoxHyberButton;
        public bool IsVisibleMessageBoxHyberButton
        {
            get { return _isVisibleMessageBoxHyberButton; }
            set
            {
                _isVisibleMessageBoxHyberButton = value;
                RaisePropertyChanged("IsVisibleMessageBoxHyberButton");
            }
        }
        bool _isVisibleMessageBoxYesNoButton, _isVisibleMessageBoxOKButton;
        public bool IsVisibleMessageBoxOKButton
        {
            get { return _isVisibleMessageBoxOKButton; }
            set
            {
                _isVisibleMessageBoxOKButton = value;
                RaisePropertyChanged("IsVisibleMessageBoxOKButton");
            }
        }
        string _messageBoxText;


        public String MessageBoxHeaderText
        {
            get { return _messageBoxHeaderText; }
            set
            {
                _messageBoxHeaderText = value;
                RaisePropertyChanged("MessageBoxHeaderText");
            }
        }

        public String MessageBoxText
        {
            get { return _messageBoxText; }
            set
            {
                _messageBoxText = value;
                RaisePropertyChanged("MessageBoxText");
            }
        }

        /// <summary>
        /// Sends the notification through the virtual OnPropertyChanged so a subclass can intercept
        /// it. The name passed must match the property name exactly, or bindings will not update.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Calls to this method are compiled out of non-DEBUG builds. In debug builds it asserts
        /// that a property with the given name exists on the runtime type, according to
        /// TypeDescriptor.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            Debug.Assert(TypeDescriptor.GetProperties(this)[propertyName] != null, "Bound property '" + propertyName + "' not found on " + this.GetType().Name);
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The field target places NonSerialized on the event's generated delegate field, so
        /// subscribers are not serialized together with this object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the handler to a local first means a subscriber that unsubscribes between
            // the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region ProjectWizardBase

        /// <summary>
        /// Creates the three collections before anything binds to them. AppConfigure.xml is
        /// optional. If it exists, it must contain an AppConfigure/IsTestingAutomation node whose
        /// text Convert.ToBoolean accepts, such as "True". Otherwise the constructor throws.
        /// </summary>
        public ProjectWizardBase()
        {
            ProductListFeatures = new ObservableCollection<Product>();
            ProductList = new ObservableCollection<TopLevelProduct>();

            temporaryProductList = new ObservableCollection<TopLevelProduct>();
            if (File.Exists(assemblyPath + "\\Web\\Resources\\AppConfigure.xml"))
            {
                XmlDocument xmldoc = new XmlDocument();
                string xmlText = File.ReadAllText(assemblyPath + "\\Web\\Resources\\AppConfigure.xml");
                xmldoc.LoadXml(xmlText);
                IsCallFromTestingAutomation = Convert.ToBoolean(xmldoc.SelectSingleNode("AppConfigure/IsTestingAutomation").InnerText);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Builds a new collection on every call, with MVC5 (ID 2) listed before MVC4 (ID 1).
        /// UpdateReferences compares against the same "MVC5" and "MVC4" description strings.
        /// </summary>
        public ObservableCollection<MVCVersion> GetMVCVersion()
        {
            ObservableCollection<MVCVersion> listobject = new ObservableCollection<MVCVersion>()
            {
                new MVCVersion(){VersionID = 2,VersionDesc = "MVC5"},
                new MVCVersion(){VersionID = 1,VersionDesc = "MVC4"}
            };

            return listobject;
        }

        /// <summary>
        /// Returns a new two-item list each time: WebSite with ID 1 and WebApplication with ID 2.
        /// </summary>
        public ObservableCollection<ProjectTemplate> GetProjectTemplate()
        {
            ObservableCollection<ProjectTemplate> ProjectTemplatelist = new ObservableCollection<ProjectTemplate>()
            {
                new ProjectTemplate(){ProjectTemplateID = 1,ProjectDesc = "WebSite"},
                new ProjectTemplate(){ProjectTemplateID = 2,ProjectDesc = "WebApplication"}
            };

            return ProjectTemplatelist;
        }

        /// <summary>
        /// Returns a new list each time: C# with ID 1 and VB with ID 2.
        /// </summary>
        public ObservableCollection<MVCLanguage> GetMVCLanguage()
        {
            ObservableCollection<MVCLanguage> listobject = new ObservableCollection<MVCLanguage>()
            {
                new MVCLanguage(){LanguageID = 1,LanguageDesc = "C#"},
                new MVCLanguage(){LanguageID = 2,LanguageDesc = "VB"}
            };

            return listobject;
        }

        /// <summary>
        /// Reads the TargetFrameworkVersion text from an MSBuild project file. If the element
        /// appears more than once, the last match wins. If it is absent, or lives outside the 2003
        /// MSBuild namespace, the result is an empty string. A load or parse failure is logged and
        /// also returns an empty string.
        /// </summary>
        public String GetFrameworkversion(String projectFilePath)
        {
            String version = String.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(projectFilePath);
                XElement.Load(projectFilePath);
                XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                // XPath 1.0 cannot match elements in a default namespace without a prefix, so "x"
                // is mapped to the MSBuild namespace and used in the query.
                manager.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");
                foreach (XmlNode FrameworkNode in doc.SelectNodes("//x:TargetFrameworkVersion", manager))
                {
                    version = FrameworkNode.InnerText.ToString();
                }

            }
            catch (Exception excp)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, excp, LogManager.GetLogger(typeof(ProjectWizardBase)), log4netConfigPath, ProjectConfig.projectName);
            }

            return version;
        }

        /// <summary>
        /// Saves the project, reads its framework version and builds a product label. The label is
        /// left empty for Blazor. For every platform except ASP.NET Core, Blazor, Angular and
        /// React, it also looks up Web.config through the solution and reads that item's FullPath
        /// property. If Web.config is not found, the resulting exception is logged. The values stay
        /// in locals; nothing is returned.
        /// </summary>
        public void GetProjectData(Project Project, PlatFormName PlatformName)
        {
            try
            {
                PlatFormName platName = PlatformName;
                String ProductName = String.Empty;
                Project wizardproject = Project;
                // An empty file name saves the project under its current file, so
                // GetFrameworkversion then reads the file on disk with the in-memory changes
                // included.
                Project.Save("");
                String name = GetFrameworkversion(wizardproject.FullName);
                if (platName != PlatFormName.Blazor)
                    ProductName = "Syncfusion Essential JS 2: " + wizardproject.Name + ", ";

                String name1 = (platName == PlatFormName.ASPNETCORE || platName == PlatFormName.Blazor || platName == PlatFormName.Angular || platName == PlatFormName.React) ? String.Empty : (String)((_Solution)wizardproject.DTE.Solution).FindProjectItem("Web.config").Properties.Item("FullPath").Value;
                String name2 = String.Empty;

            }
            catch (Exception excp)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, excp, LogManager.GetLogger(typeof(ProjectWizardBase)), log4netConfigPath, ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// get the products and features while finish
        /// </summary>
        public ObservableCollection<Product> GetProductListWithFeatures(XDocument doc)
        {
            // Walks every Product element. It skips products with no name, the one named "Common",
            // and any whose name contains "-". The edition attribute selects one of three
            // branches: "User Interface", "Reporting", or anything else. Results are appended to
            // ProductListFeatures without clearing it, so a second call adds duplicates. An
            // exception stops the walk, is logged, and leaves the products added so far in place.
            try
            {
                foreach (var products in doc.Descendants(XName.Get("Product")))
                {
                    // Name and Source become empty strings when their attributes are missing.
                    // Later checks still read the raw name attribute.
                    Product product = new Product() { Name = products.Attribute(XName.Get("name")) != null ? products.Attribute(XName.Get("name")).Value.ToString() : string.Empty, Source = products.Attribute(XName.Get("source")) != null ? products.Attribute(XName.Get("source")).Value.ToString() : string.Empty };
                    if (products.Attribute(XName.Get("name")) != null && !products.Attribute(XName.Get("name")).Value.ToString().Equals("Common"))
                        if (!products.Attribute(XName.Get("name")).Value.ToString().Contains("-"))
                        {
                            // In this branch, the product's Category child elements decide whether
                            // a feature becomes a combo. Each Category must carry IsCombo and
                            // FeatureCommon attributes, and also feature when IsCombo is not
                            // "True". A missing one throws, and the catch below ends the whole
                            // walk.
                            if (products.Attribute(XName.Get("edition")) != null && products.Attribute(XName.Get("edition")).Value.ToString().Equals("User Interface"))
                            {
                                if (products.Attribute(XName.Get("feature")) != null)
                                {
                                    String strFeature = products.Attribute(XName.Get("feature")).Value.ToString();
                                    product.Feature = new ObservableCollection<Feature>();
                                    foreach (var features in strFeature.Split(';'))
                                    {
                                        // Every semicolon-separated feature is checked against
                                        // every Category. A feature matching two categories
                                        // therefore yields two Feature entries or two
                                        // ComboProducts calls.
                                        foreach (var categoryNode in products.Elements("Category").ToList())
                                        {
                                            // ComboProducts receives the product and the feature
                                            // text and is left to add whatever the combo needs. No
                                            // Feature object is created here for that case.
                                            if (categoryNode.Attribute(XName.Get("IsCombo")).Value.ToString() == "True" && categoryNode.Attribute(XName.Get("FeatureCommon")).Value.ToString() == features)
                                            {
                                                ComboProducts(products, features, product);
                                            }
                                            else if (categoryNode.Attribute(XName.Get("feature")).Value.ToString() == features)
                                            {
                                                Feature feature = new Feature();
                                                feature.Text = features;
                                                feature.Product = product;
                                                if (products.Attribute(XName.Get("controls")) != null)
                                                {
                                                    String dependentControls = products.Attribute(XName.Get("controls")).Value;
                                                    // The controls attribute holds ";"-separated
                                                    // entries. Any entry containing the feature text has
                                                    // that text removed and then "[]" removed. Example:
                                                    // the entry "Gauge[CircularGauge]" with feature
                                                    // "CircularGauge" becomes "Gauge[]" and then
                                                    // "Gauge". Contains is a substring test, so a
                                                    // feature "Chart" also matches entries containing
                                                    // "Charts".
                                                    foreach (var dependentControlList in dependentControls.Split(';'))
                                                    {
                                                        if (dependentControlList.Contains(features))
                                                        {
                                                            var controlName = dependentControlList.Replace(features, "");
                                                            feature.Controls.Add(controlName.Replace("[]", ""));
                                                        }
                                                    }
                                                }
                                                product.Feature.Add(feature);
                                            }
                                        }
                                    }
                                }
                                // Description is optional and is set only when the attribute
                                // exists.
                                if (products.Attribute(XName.Get("description")) != null)
                                {
                                    product.Description = products.Attribute(XName.Get("description")).Value.ToString();
                                }
                                // The product is added even without a feature attribute. In that
                                // case its Feature collection is not assigned here.
                                ProductListFeatures.Add(product);
                            }
                            else if (products.Attribute(XName.Get("edition")) != null && products.Attribute(XName.Get("edition")).Value.ToString().Equals("Reporting"))
                            {
                                // The Reporting branch picks combos from a fixed list of four
                                // feature names rather than from Category elements.
                                if (products.Attribute(XName.Get("feature")) != null)
                                {
                                    String strFeature = products.Attribute(XName.Get("feature")).Value.ToString();
                                    product.Feature = new ObservableCollection<Feature>();

                                    foreach (var features in strFeature.Split(';'))
                                    {
                                        // Only these exact strings go to ComboProducts. Every
                                        // other feature becomes a plain Feature.
                                        if (features == "Drawing Text" || features == "XlsIO Features" || features == "Tablix" || features == "DocIO Features")
                                        {
                                            ComboProducts(products, features, product);
                                        }
                                        else
                                        {
                                            Feature feature = new Feature();
                                            feature.Text = features;
                                            // Unlike the User Interface branch, this branch sets
                                            // IsChecked to false explicitly.
                                            feature.IsChecked = false;
                                            feature.Product = product;
                                            if (products.Attribute(XName.Get("controls")) != null)
                                            {
                                                String dependentControls = products.Attribute(XName.Get("controls")).Value.ToString();
                                                foreach (var dependentControlList in dependentControls.Split(';'))
                                                {
                                                    if (dependentControlList.Contains(features))
                                                    {
                                                        var controlName = dependentControlList.Replace(features, "");
                                                        feature.Controls.Add(controlName.Replace("[]", ""));
                                                    }
                                                }
                                            }
                                            product.Feature.Add(feature);
                                        }
                                    }
                                }
                                if (products.Attribute(XName.Get("description")) != null)
                                {
                                    product.Description = products.Attribute(XName.Get("description")).Value.ToString();
                                }
                                ProductListFeatures.Add(product);
                            }
                            else
                            {
                                // All other editions use the same plain-feature handling. Their
                                // combo feature names are Chart Types, Drill Types, Action Mode
                                // and Gauge Types.
                                if (products.Attribute(XName.Get("feature")) != null)
                                {
                                    String strFeature = products.Attribute(XName.Get("feature")).Value.ToString();
                                    product.Feature = new ObservableCollection<Feature>();

                                    foreach (var features in strFeature.Split(';'))
                                    {
                                        // Exact, case-sensitive matches against these four names
                                        // decide the combo path.
                                        if (features == "Chart Types" || features == "Drill Types" || features == "Action Mode" || features == "Gauge Types")
                                        {
                                            ComboProducts(products, features, product);
                                        }
                                        else
                                        {
                                            Feature feature = new Feature();
                                            feature.Text = features;
                                            feature.IsChecked = false;
                                            feature.Product = product;
                                            if (products.Attribute(XName.Get("controls")) != null)
                                            {
                                                String dependentControls = products.Attribute(XName.Get("controls")).Value.ToString();
                                                foreach (var dependentControlList in dependentControls.Split(';'))
                                                {
                                                    if (dependentControlList.Contains(features))
                                                    {
                                                        var controlName = dependentControlList.Replace(features, "");
                                                        feature.Controls.Add(controlName.Replace("[]", ""));
                                                    }
                                                }
                                            }
                                            product.Feature.Add(feature);
                                        }
                                    }
                                }

                                if (products.Attribute(XName.Get("description")) != null)
                                {
                                    product.Description = products.Attribute(XName.Get("description")).Value.ToString();
                                }

                                // Every non-skipped product of this edition is appended, whether
                                // or not it had features.
                                ProductListFeatures.Add(product);
                            }
                        }
                }
            }
            catch (Exception excp)
            {
                // The config path here is built from assemblyPath, not from log4netConfigPath. The
                // two can differ when CodeBase and Location point to different folders.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, excp, LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }

            // Returns the shared collection itself, not a copy.
            return ProductListFeatures;
        }

        /// <summary>
        /// For MVC, removes any ej2 folder under the project's Content and Scripts items: child
        /// items first, then the folder item. It then saves the project. For ASP.NET Core, it
        /// deletes wwwroot\css\ej2 and wwwroot\js\ej2 from disk. For every other platform, it
        /// deletes only Scripts\ej2\ej2.d.ts. The platForm string is compared with the enum member
        /// names.
        /// </summary>
        public void RemoveThemesFiles(Project project, string projectpath, string platForm)
        {
            string foldername = string.Empty;
            // rootTheme is used only in the ASP.NET Core branch. rootPath names the ej2 script
            // folder for both branches.
            string rootTheme = platForm == PlatFormName.ASPNETCORE.ToString() ? projectpath + "\\wwwroot\\css\\ej2\\" : projectpath + "\\Content\\ej2\\";
            string rootPath = platForm == PlatFormName.ASPNETCORE.ToString() ? projectpath + "\\wwwroot\\js\\ej2" : projectpath + "\\Scripts\\ej2";

            foreach (ProjectItem item in project.ProjectItems)
            {
                if (platForm == PlatFormName.MVC.ToString())
                {
                    if (item.Name == "Content" || item.Name == "Scripts")
                    {
                        foreach (ProjectItem itemChild in item.ProjectItems)
                        {
                            if (itemChild.Name == "ej2")
                            {
                                foreach (ProjectItem itemChild1 in itemChild.ProjectItems)
                                {
                                    // Children are removed before their parent folder item.
                                    itemChild1.Remove();
                                }
                                itemChild.Remove();
                            }
                        }
                    }
                }
            }
            // Saving before the disk cleanup writes the item removals to the project file.
            project.Save("");

            if (platForm == PlatFormName.ASPNETCORE.ToString())
            {
                if (Directory.Exists(rootTheme))
                {
                    // The recursive flag deletes the folder's contents. Without it, a non-empty
                    // folder would throw.
                    Directory.Delete(rootTheme, true);
                }
                if (Directory.Exists(rootPath))
                {
                    Directory.Delete(rootPath, true);
                }
            }
            else
            {
                if (File.Exists(rootPath + "\\ej2.d.ts"))
                    File.Delete(rootPath + "\\ej2.d.ts");
            }
        }

        /// <summary>
        /// Reads the package map from Resources\ASP.NET MVC\XmlFiles\Assembly.XML and keeps the
        /// Packages elements whose MVCVersion equals mvcVersion. It then builds the package list
        /// and checks that each package is available locally, copying it from the build's install
        /// location if needed. Missing packages are reported through MissingMVCPackages, unless an
        /// internet connection exists. Otherwise each package is installed through
        /// IVsPackageInstaller with online fallbacks. Any failure outside the per-package try only
        /// shows the exception message.
        /// </summary>
        public void SyncfusionNugetPackagesInstllation(Project wizardproject, string selectedasset, string mvcVersion, string studioversion, ServiceProvider _nugetService, DTE2 dte, List<string> installedMVCPackages, PlatFormName platForm)
        {
            try
            {
                List<String> errorElements = new List<String>();
                // The NuGet installer services come from the Visual Studio MEF component model,
                // which is obtained through SComponentModel.
                IComponentModel componentModel = (IComponentModel)_nugetService.GetService(typeof(SComponentModel));
                IVsPackageInstaller manager = componentModel.GetService<IVsPackageInstaller>();

                string xmlString = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles\\Assembly.XML";
                var versionElements = XDocument.Load(xmlString).Elements("Products").ToList();
                var versions = versionElements.Elements("Product").Elements("Packages").ToList();

                // Every Packages element must have an MVCVersion attribute. A missing one throws,
                // and the outer catch shows the message.
                versions = (from packages in versions.Cast<XElement>()
                            where packages.Attribute("MVCVersion").Value.Equals(mvcVersion)
                            select packages).ToList();

                List<string> packageList = new List<string>();
                componentModel.GetService<IVsPackageUninstaller>();
                componentModel.GetService<IVsPackageInstallerServices>();
                var fields = new List<string>();
                bool installed = false;
                // Parsing the enum's own name gives back the same PlatFormName value. Its string
                // form is what GetTargetBuildInstalledLocation receives.
                var platform = (PlatFormName)Enum.Parse(typeof(PlatFormName), platForm.ToString());
                var version = studioversion.Split(new char[] { '.' });

                // When isBetaBuild reports true, "-beta" is appended. The later existence checks
                // and installs then use that prerelease version string.
                if (isBetaBuild(studioversion))
                {
                    studioversion = studioversion + "-beta";
                }
                // An empty caller list means "use every package id from the XML". A non-empty list
                // replaces the XML ids entirely. A null list falls to the else branch, whose loop
                // throws into the outer message box.
                if (installedMVCPackages != null && installedMVCPackages.Count == 0)
                {
                    foreach (var getting in versions.Descendants(XName.Get("package")))
                    {
                        packageList.Add(getting.Attribute("id").Value);
                    }
                }
                else
                {
                    foreach (var item in installedMVCPackages)
                    {
                        packageList.Add(item);
                    }
                }


                // The asset name is compared case-insensitively. "nuget" adds the JSNuget package
                // ids. Any other asset drops Syncfusion.EJ2.JavaScript if present.
                if (selectedasset.ToLower() == "nuget")
                {
                    foreach (var getting in versionElements.Elements("Product").Elements("JSNuget").ToList().Descendants(XName.Get("package")))
                    {
                        // The Contains check keeps each id in the list only once.
                        if (!packageList.Contains(getting.Attribute("id").Value))
                        {
                            packageList.Add(getting.Attribute("id").Value);
                        }
                    }
                }
                else if (packageList.Contains("Syncfusion.EJ2.JavaScript"))
                {
                    packageList.Remove("Syncfusion.EJ2.JavaScript");
                }

                bool internetConnection = false;
                // Connectivity is checked once, before the loop, and the result applies to all
                // packages.
                if (CheckForInternetConnection())
                {
                    internetConnection = true;
                }

                foreach (string feature in packageList)
                {
                    // The check uses studioversion, including any "-beta" suffix.
                    installed = AssemblyNuGetExist(feature, studioversion);

                    if (!installed)
                    {
                        var installedLocation = GetTargetBuildInstalledLocation(studioversion, platform.ToString());
                        if (installedLocation != null)
                        {
                            // Copies the packages from the build's install location into the
                            // solution, then checks again. A package still missing goes to
                            // errorElements.
                            CopySyncfusionNuGetPackages(wizardproject.Name, dte, installedLocation, false);
                            installed = AssemblyNuGetExist(feature, studioversion);
                        }
                        if (!installed)
                        {
                            errorElements.Add(feature);
                        }
                    }
                }
                // With a connection, local gaps are not reported, because the install loop below
                // can fall back to the nuget.org feeds.
                if (internetConnection)
                {
                    errorElements.Clear();
                }
                if (errorElements.Count != 0)
                {
                    int mvcMissingRefrence = 1;
                    new MissingMVCPackages(errorElements, mvcMissingRefrence);
                }
                else
                {
                    if (int.Parse(version[0]) == 16 && int.Parse(version[1]) == 2 && int.Parse(version[3]) == 41)
                    {
                        if (!packageList.Contains("Syncfusion.Licensing"))
                        {
                            packageList.Add("Syncfusion.Licensing");
                        }
                    }

                    foreach (string PackageName in packageList)
                    {
                        // The status bar shows which package is being added, one package at a
                        // time.
                        dte.StatusBar.Text = "Syncfusion: " + wizardproject.Name + ", Adding  " + PackageName + " to the project...";
                        try
                        {
                            // The install location is looked up again for each package.
                            string installedLocation = GetTargetBuildInstalledLocation(studioversion, platform.ToString());
                            if (!string.IsNullOrEmpty(installedLocation))
                            {
                                // The source is the NuGetPackages folder under the install
                                // location when it exists. Otherwise it is
                                // %USERPROFILE%\.nuget\packages\<id>\<version>. Passing false for
                                // ignoreDependencies also installs the package's dependencies.
                                string packagesLocation = installedLocation + "\\NuGetPackages";
                                if (Directory.Exists(packagesLocation))
                                {
                                    manager.InstallPackage(packagesLocation, wizardproject, PackageName, studioversion, false);
                                }
                                else
                                {
                                    string userProfilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                                    manager.InstallPackage(userProfilePath + "\\.nuget\\packages\\" + PackageName + "\\" + studioversion, wizardproject, PackageName, studioversion, false);
                                }
                            }
                            else
                            {
                                string userProfilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                                manager.InstallPackage(userProfilePath + "\\.nuget\\packages\\" + PackageName + "\\" + studioversion, wizardproject, PackageName, studioversion, false);
                            }
                        }
                        catch (Exception)
                        {
                            // If the local install throws, the NuGet v3 feed is tried, then the v2
                            // feed. A package is recorded as failed only after all three sources
                            // fail.
                            try
                            {
                                manager.InstallPackage("https://api.nuget.org/v3/index.json", wizardproject, PackageName, studioversion, false);
                            }
                            catch
                            {
                                try
                                {
                                    manager.InstallPackage("https://www.nuget.org/api/v2/", wizardproject, PackageName, studioversion, false);
                                }
                                catch
                                {
                                    errorElements.Add(PackageName);
                                }
                            }
                        }
                    }
                    // Packages that failed every source are reported together after the loop.
                    if (errorElements.Count != 0)
                    {
                        int misref = 1;
                        new MissingMVCPackages(errorElements, misref);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message is shown. No logging happens on this path.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Update the references in project file.
        /// </summary>
        /// <param name="projName">project file path</param>
        /// <param name="wizardproject">project</param>
        public void UpdateReferences(string projName, Project wizardproject, PlatFormName platForm, string mvcProjectVersion)
        {
            // Edits only the first ItemGroup that contains a Reference, and only for MVC. Each
            // Reference whose Include contains "Syncfusion" gets its HintPath framework folder
            // moved to net45 for MVC5 or net40 for MVC4. The second part of its Include version is
            // updated to match. The file is saved even when nothing changed. An exception shows a
            // generic message instead.
            try
            {
                XDocument doc = XDocument.Load(projName);

                // Comparing LocalName ignores the MSBuild namespace. References in any later
                // ItemGroup are left untouched.
                XElement itemGroup = doc.Descendants().FirstOrDefault(d => d.Name.LocalName == "ItemGroup" && d.Descendants().Any(e => e.Name.LocalName == "Reference"));
                if (itemGroup != null)
                {
                    if (platForm == PlatFormName.MVC)
                    {
                        foreach (XElement reference in itemGroup.Descendants().Where(d => d.Name.LocalName == "Reference" && (d.Attribute("Include")?.Value.Contains("Syncfusion") ?? false)))
                        {
                            // A Syncfusion reference without a HintPath leaves this null. The next
                            // line then throws, which ends the update through the catch.
                            var hintPath = reference.Descendants().FirstOrDefault(d => d.Name.LocalName == "HintPath")?.Value;
                            // Find the index of "net" to start extracting value
                            int startIndex = hintPath.IndexOf("net") + 3;
                            // The first "net" in the path is used. Example:
                            // "..\lib\net40\Syncfusion.EJ2.dll" gives "40". An earlier folder name
                            // containing "net" would be picked instead.
                            string extractedValue = hintPath.Substring(startIndex, 2);

                            // Example: MVC5 with "40" gives "45", and MVC4 with "45" gives "40". A
                            // version already matching, or any other MVC value, gives an empty
                            // string, and the reference is skipped.
                            string netversion = mvcProjectVersion == "MVC5" && extractedValue != "45" ? "45" : mvcProjectVersion == "MVC4" && extractedValue != "40" ? "40" : string.Empty;
                            if (!string.IsNullOrEmpty(netversion))
                            {
                                // Update the netversion
                                string updatedValue = hintPath.Replace("net" + extractedValue, "net" + netversion);
                                reference.Descendants().FirstOrDefault(d => d.Name.LocalName == "HintPath").SetValue(updatedValue);

                                // Update the version format in the include attribute
                                string includeValue = reference.Attribute("Include").Value;
                                // The pattern matches versions shaped like "18.4400.0.34". Its
                                // second part is always exactly four digits, so the Substring
                                // calls below stay in range.
                                string pattern = @"\d{1,2}\.\d{4}\.\d{1,2}\.\d{1,2}";
                                var match = Regex.Match(includeValue, pattern);

                                if (match.Success)
                                {
                                    string oldFormat = match.Value;
                                    // Split and update the version parts
                                    string[] parts = oldFormat.Split('.');
                                    // Example: "4400" with netversion "45" becomes "4" + "45" +
                                    // "0" = "4450". A second part that already contains "45" is
                                    // left alone.
                                    if (parts.Length == 4 && !parts[1].Contains(netversion))
                                    {
                                        // Update the second part
                                        parts[1] = parts[1].Substring(0, 1) + netversion + parts[1].Substring(3);
                                        string newFormat = string.Join(".", parts);

                                        // Replace in the original string
                                        includeValue = Regex.Replace(includeValue, oldFormat, newFormat);
                                        // The rewritten Include string replaces the attribute
                                        // value, so the version and the HintPath now name the same
                                        // framework.
                                        reference.Attribute("Include").SetValue(includeValue);
                                    }
                                }
                            }
                        }
                    }
                }
                // Saving here writes the file back even when no reference needed changes.
                doc.Save(projName);
            }
            catch (Exception)
            {
                // The exception details are dropped. Only the fixed text reaches ShowMessage.
                ShowMessage("An Exception has been thrown while Update the references in project file");
            }
        }

        #endregion
    }
}
