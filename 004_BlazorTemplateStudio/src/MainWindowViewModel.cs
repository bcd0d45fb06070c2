/*
 * Runs a WPF project wizard window. The constructor reads a ProjectConfigurations XML file next to
 * the assembly and keeps only the themes, MVC and .NET versions, authentications, interactivity
 * options, project types and asset locations that suit what is installed and which Visual Studio
 * is targeted. Bound setters then react to user choices: setting TargetCoreVersion runs the
 * SelectedProjectType setter, which reads the XML again and rebuilds assets, themes,
 * authentications and PWA options. Next and Create copy the choices into the static
 * TargetProjectConfigurations. Create then closes the window with the selected product list, or
 * runs the conversion when an existing project is being converted. Much of the state is static and
 * shared with MainWindowblazor and ProjectConfigurator, so the order of setter calls matters.
 */
namespace BlazorTemplateStudio
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Linq;
    using System.Windows.Threading;
    using BlazorTemplateStudioBase;
    using System.Windows.Input;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Xml.XPath;
    using Syncfusion.VSExtension.Logger;
    using log4net;
    #endregion

    #region MainWindowViewModel
    /// <summary>
    /// Represents MainWindowViewModel.
    /// </summary>
    /// <remarks>MainWindowViewModel.</remarks>
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Private Variables

        /// <summary>
        /// The _desktop themes.
        /// </summary>
        private ObservableCollection<Theme> _desktopThemes;

        /// <summary>
        /// The interactivity list
        /// </summary>
        private ObservableCollection<string> interactivityTypes;

        /// <summary>
        /// The interactivity location
        /// </summary>
        private ObservableCollection<string> interactivityLocations;

        /// <summary>
        /// Gets or sets the mvc versions.
        /// </summary>
        private ObservableCollection<string> _mvcVersions;

        /// <summary>
        /// The _selected language.
        /// </summary>
        private ObservableCollection<string> _selectedLanguage;

        /// <summary>
        /// The _view engine.
        /// </summary>
        private ObservableCollection<string> _viewEngine;

        /// <summary>
        /// The _assembliesadded location.
        /// </summary>
        private ObservableCollection<string> _assembliesaddedLocation;

        /// <summary>
        /// The _assetadded location.
        /// </summary>
        private ObservableCollection<string> _assetaddedLocation;

        /// <summary>
        /// The _product details.
        /// </summary>
        private ObservableCollection<Product> _productDetails;

        /// <summary>
        /// Gets or sets the _products.
        /// </summary>
        /// <value>
        /// The _product details.
        /// </value>
        private ObservableCollection<Product> _products;

        /// <summary>
        /// The _olap products.
        /// </summary>
        private ObservableCollection<TopLevelProduct> _olapProducts;

        /// <summary>
        /// The _product selected features.
        /// </summary>
        private ObservableCollection<string> _productSelectedFeatures;

        /// <summary>
        /// The _js control names.
        /// </summary>
        private ObservableCollection<JSControl> _jsControlNames;

        /// <summary>
        /// The _product list.
        /// </summary>
        private ObservableCollection<TopLevelProduct> _productList;

        /// <summary>
        /// The _toplevel product details.
        /// </summary>
        private ObservableCollection<TopLevelProduct> _toplevelProductDetails;

        /// <summary>
        /// The _temp product list.
        /// </summary>
        private ObservableCollection<TopLevelProduct> _tempProductList;

        /// <summary>
        /// The tempcontrols list.
        /// </summary>
        private ObservableCollection<Product> tempcontrolsList;

        /// <summary>
        /// The _themes list.
        /// </summary>
        private ObservableCollection<string> _themesList;

        /// <summary>
        /// The projecttypes
        /// </summary>
        private ObservableCollection<string> _projecttypes;

        /// <summary>
        /// The _platform name.
        /// </summary>
        private string _platformName;

        /// <summary>
        /// The selected theme img path
        /// </summary>
        private string selectedThemeImgPath;

        /// <summary>
        /// The _temp xml data
        /// </summary>
        public static string _tempXMLData;

        /// <summary>
        /// The installedSDKVersion
        /// </summary>
        public static string installedSDKVersion;

        /// <summary>
        /// The _tool version
        /// </summary>
        private string _toolVersion;

        /// <summary>
        /// The list of .Net core  versions
        /// </summary>
        private ObservableCollection<string> _coreVersions;

        /// <summary>
        /// The list of supported .Net core  versions
        /// </summary>
        private ObservableCollection<string> _supportedVersions;

        /// <summary>
        /// The list of authentications
        /// </summary>
        private ObservableCollection<string> authentications;

        /// <summary>
        /// hold the search key
        /// </summary>
        public static string searchText;

        /// <summary>
        /// The selected index of the product tab
        /// </summary>
        private int _tabSelectedIndex;

        /// <summary>
        /// The current selected product
        /// </summary>
        private Product _productSelectedValue;

        /// <summary>
        /// Name of the create button.
        /// </summary>
        private string _createButtonName;

        /// <summary>
        /// Content of the validation.
        /// </summary>
        private string _validationContent;

        /// <summary>
        /// Content of the validation.
        /// </summary>
        private string _globalValidationContent;

        /// <summary>
        /// Specifies mvc3 installed or not
        /// </summary>
        private bool _isMVC3Installed;

        /// <summary>
        /// Specifies mvc4 installed or not
        /// </summary>
        private bool _isMVC4Installed;

        /// <summary>
        /// Specifies mvc5 installed or not.
        /// </summary>
        private bool _isMVC5Installed;

        /// <summary>
        /// Specifies mvc6 installed or not
        /// </summary>
        private bool _isMVC6Installed;

        /// <summary>
        /// Specifies validation should be break or not
        /// </summary>
        private bool _isBreak;

        /// <summary>
        /// The foreground color
        /// </summary>
        private System.Windows.Media.Brush _foregroundcolor_FeatureSelection;

        /// <summary>
        /// The foreground color
        /// </summary>
        private System.Windows.Media.Brush _foregroundcolor_ProjectPreference;

        /// <summary>
        /// Select All control check box is checked or not
        /// </summary>
        private bool _selectAllIsChecked;

        /// <summary>
        /// The resources path
        /// </summary>
        private string resourcesPath;

        /// <summary>
        /// The assets added location list
        /// </summary>
        private List<string> _assetsaddedLocation;

        /// <summary>
        /// The next button visibility
        /// </summary>
        private Visibility _nextButtonVisibility;

        /// <summary>
        /// The conversion items visibility
        /// </summary>
        private Visibility _conversionItemsVisibility;

        /// <summary>
        /// The feature view visibility
        /// </summary>
        private Visibility _isFeatureView;

        /// <summary>
        /// The project configuration view visibility
        /// </summary>
        private Visibility _projectConfiguration;

        /// <summary>
        /// The assemblies from visibility
        /// </summary>
        private Visibility _assembliesFromVisibility;

        /// <summary>
        /// The compress items visibility
        /// </summary>
        private Visibility _compressItemsVisibility;

        /// <summary>
        /// The tree view visibility
        /// </summary>
        private Visibility _isTreeview;

        /// <summary>
        /// The search visibility
        /// </summary>
        private Visibility _isSearchVisibility;

        /// <summary>
        /// The next button command
        /// </summary>
        private RelayCommand _nextButtonCommand;

        /// <summary>
        /// The back button command
        /// </summary>
        private RelayCommand _backButtonCommand;

        /// <summary>
        /// The create button command
        /// </summary>
        private RelayCommand _createButtonCommand;

        /// <summary>
        /// The help button command
        /// </summary>
        private RelayCommand _helpButtonCommand;

        /// <summary>
        /// The home page button command
        /// </summary>
        private RelayCommand _syncfusionButtonCommand;

        /// <summary>
        /// The close main window command
        /// </summary>
        private RelayCommand _closeMainWindowCommand;

        /// <summary>
        /// The support button command
        /// </summary>
        private RelayCommand _supportButtonCommand;

        /// <summary>
        /// The suggest feature button command
        /// </summary>
        private RelayCommand _suggestFeatureButtonCommand;

        /// <summary>
        /// The what's new button command
        /// </summary>
        private RelayCommand _whatNewButtonCommand;

        /// <summary>
        /// The online demos command
        /// </summary>
        private RelayCommand _onlineDemosCommand;

        /// <summary>
        /// The Blazor documentation command
        /// </summary>
        private RelayCommand _blazorCommand;

        /// <summary>
        /// The CDN checked command
        /// </summary>
        private ICommand _CDNChecked;

        /// <summary>
        /// The template version
        /// </summary>
        public string templateVersion;

        /// <summary>
        /// The clear search command
        /// </summary>
        public RelayCommand _clearSearch;

        /// <summary>
        /// The select all option command
        /// </summary>
        private ICommand _selectAllOptionIsChecked;

        /// <summary>
        /// The CDN value
        /// </summary>
        public static bool CDNvalue;

        /// <summary>
        /// The global value
        /// </summary>
        public static bool Globalvalue;

        /// <summary>
        /// The bower value
        /// </summary>
        public static bool BowerValue;

        /// <summary>
        /// The items control
        /// </summary>
        private ItemsControl control;

        /// <summary>
        /// The content presenter element
        /// </summary>
        private ContentPresenter Element;

        /// <summary>
        /// Specifies HTTPS is configured or not
        /// </summary>
        private bool _isHTTPS;

        /// <summary>
        /// Specifies localization is configured or not
        /// </summary>
        private bool _isLocalization;

        /// <summary>
        /// Specifies PWA is configured or not
        /// </summary>
        private bool _isPWA;

        /// <summary>
        /// The text block list
        /// </summary>
        private ObservableCollection<TextBlock> _textBlockList;

        /// <summary>
        /// Specifies hosted is configured or not
        /// </summary>
        private bool _isHosted;

        /// <summary>
        /// The assets from visibility
        /// </summary>
        private Visibility _assetsFromVisibility;

        /// <summary>
        /// The selected project index
        /// </summary>
        private int _selectedprojectIndex;

        /// <summary>
        /// The selected project type
        /// </summary>
        private string _selectedProjectType;

        /// <summary>
        /// The selected project name text
        /// </summary>
        private string _selectedProjectNameText;

        /// <summary>
        /// The project type description
        /// </summary>
        private string _projectTypeDescription;

        /// <summary>
        /// The selected project image path
        /// </summary>
        private string _selectedProjectImgPath;

        /// <summary>
        /// The project type check
        /// </summary>
        private bool _ProjectTypeCheck;

        /// <summary>
        /// The CDN checked value
        /// </summary>
        public bool _CDNCheckedValue;

        /// <summary>
        /// The selected index
        /// </summary>
        private int _selectedIndex;

        /// <summary>
        /// The project types list
        /// </summary>
        private ObservableCollection<ProjectTypesDetails> _projecttypesList;

        /// <summary>
        /// The target theme selected index
        /// </summary>
        private int _targetThemeSelectedIndex;

        /// <summary>
        /// Specifies samples are needed or not
        /// </summary>
        private bool _isNeedSamples;

        /// <summary>
        /// The feature checked command
        /// </summary>
        private ICommand _featureChecked;

        /// <summary>
        /// The resource remove button type
        /// </summary>
        private MessageBoxButtonType resourceRemove;

        /// <summary>
        /// The user interface products
        /// </summary>
        private ObservableCollection<Product> _userInterface;
        #endregion

        #region Public Variables

        /// <summary>
        /// The pending mvc6 controls.
        /// </summary>
        private List<string> pendingMvc6Controls = new List<string>();

        /// <summary>
        /// The selected project.
        /// </summary>
        public string selectedProject = string.Empty;

        /// <summary>
        /// Private variable _listBoxHeight
        /// </summary>
        private int _listBoxHeight = 160;

        /// <summary>
        /// The _window header text.
        /// </summary>
        private string _windowHeaderText = "Project Configuration Wizard";

        /// <summary>
        /// The _classicname
        /// </summary>
        private string _classicName = " (Web)";

        /// <summary>
        /// The _targetproject type
        /// </summary>
        private string _taregtProjectType = ".NET Core";

        /// <summary>
        /// The _core version
        /// </summary>
        private string _coreVersion = "1.0";

        /// <summary>
        /// The _supported version
        /// </summary>
        private string _supportedVersion = "1.0";

        /// <summary>
        /// The active authentication
        /// </summary>
        private string _authentication = "None";

        /// <summary>
        /// The interactivity type
        /// </summary>
        private string _interactivityType = "None";

        /// <summary>
        /// The interactivity location
        /// </summary>
        private string _interactivityLocation = "None";

        /// <summary>
        /// The _assets location
        /// </summary>
        private string _assetsLocation = "NPM";

        /// <summary>
        /// The _is need JS olap
        /// </summary>
        private bool _isNeedJSOlap = true;

        /// <summary>
        /// The _can enable
        /// </summary>
        private bool _canEnable = true;

        /// <summary>
        /// The _pwa
        /// </summary>
        private Visibility _pwaVisibility = Visibility.Collapsed;
        /// <summary>
        /// The _pwa
        /// </summary>
        private Visibility _pwaSidebarVisibility = Visibility.Collapsed;
        /// <summary>
        /// The _back button visibility
        /// </summary>
        private Visibility _backButtonVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _create button visibility
        /// </summary>
        private Visibility _createButtonVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _core visibility
        /// </summary>
        private Visibility _coreVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _mvc visibility
        /// </summary>
        private Visibility _mvcVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _information item visibility
        /// </summary>
        private Visibility _infoItemVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _mvc information item visibility
        /// </summary>
        private Visibility _mvcInfoItemVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _information item global visibility
        /// </summary>
        private Visibility _infoItemGlobalVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _validation ASP.NET Core
        /// </summary>
        private Visibility _validationASPNETCore = Visibility.Collapsed;

        /// <summary>
        /// The cdn link visibility
        /// </summary>
        private Visibility _cdnLinkVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _sepreator visiblity
        /// </summary>
        private Visibility _sepreatorVisiblity = Visibility.Collapsed;

        /// <summary>
        /// The sample creator visibility
        /// </summary>
        private Visibility _sampleCreatorVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _is invalid search
        /// </summary>
        private Visibility _isInvalidSearch = Visibility.Hidden;

        /// <summary>
        /// The _is visible clear search
        /// </summary>
        private Visibility _isVisibleClearSearch = Visibility.Collapsed;

        /// <summary>
        /// The is dot net core20 installed
        /// </summary>
        private bool _isDotNetCore20Installed = ProjectWizardBase.IsDotNetCore20Installed();

        /// <summary>
        /// The is net core21 installed
        /// </summary>
        private bool _isDotNetCore21Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("2.1");

        /// <summary>
        /// The is net core22 installed
        /// </summary>
        private bool _isDotNetCore22Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("2.2");
		
        /// <summary>
        /// The is net core30 installed
        /// </summary>
        private bool _isDotNetCore30Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("3.0");

        /// <summary>
        /// The is net core31 installed
        /// </summary>
        private bool _isDotNetCore31Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("3.1");


        /// <summary>
        /// The is net core 5.0 installed
        /// </summary>
        private bool _isDotNetCore50Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("5.0");

        /// <summary>
        /// The is net core60 installed.
        /// </summary>
        private bool _isDotNetCore60Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("6.0");

        /// <summary>
        /// The is net core70 installed.
        /// </summary>
        private bool _isDotNetCore70Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("7.0");

        /// <summary>
        /// The is net 80 installed.
        /// </summary>
        private bool _isDotNetCore80Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("8.0");

        /// <summary>
        /// Resource file  path
        /// </summary>
        private string resourcepath = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles";

        /// <summary>
        /// Syncfusion Blazor Template base class object
        /// </summary>
        private ProjectWizardBase _projectWizardBase = new ProjectWizardBase();

        /// <summary>
        /// The Selected Theme Name
        /// </summary>
        public string SelectedThemeName = "Fluent";

        /// <summary>
        /// Mobile desktop themes List
        /// </summary>
        public List<string> DesktopmobileThemes = new List<string>();

        /// <summary>
        /// The _host visibility
        /// </summary>
        private Visibility _isHostedVisibility = Visibility.Collapsed;

        /// <summary>
        /// The _enable global value
        /// </summary>
        public bool _enableGlobalValue = true;

        /// <summary>
        /// The _taregt mvc version
        /// </summary>
        private string _taregtMVCVersion = "MVC3";

        /// <summary>
        /// The _target view engine
        /// </summary>
        private string _targetViewEngine = "Razor";

        /// <summary>
        /// The _target language
        /// </summary>
        private string _targetLanguage = ProjectConfigurator.targetLanguage == MVCProjectLanguage.CSharp ? "Visual C#" : "Visual Basic";

        /// <summary>
        /// The _assemblies location
        /// </summary>
        private string _assembliesLocation = "Added From GAC";

        /// <summary>
        /// The _asset location
        /// </summary>
        private string _assetLocation = "Bower";

        /// <summary>
        /// The _is compress CSS
        /// </summary>
        private bool _isCompressStyleSheet = true;

        /// <summary>
        /// The _is compress script
        /// </summary>
        private bool _isCompressScript = true;

        /// <summary>
        /// Decides whether to proceed further or not.
        /// </summary>
        private bool proceed = true;

        /// <summary>
        /// Product collection
        /// </summary>
        public ObservableCollection<Product> TempUserInterface = new ObservableCollection<Product>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindowViewModel" /> class.
        /// </summary>
        /// <remarks>MainWindowViewModel Constructor.</remarks>
        public MainWindowViewModel()
        {
            // Every setup step runs inside this try. A failure while reading the XML or probing
            // the machine is logged and shown as one fixed message, and the view model stays
            // partly filled instead of throwing to the window that creates it.
            try
            {
                // All bound collections are created before anything reads them. Later setters,
                // such as SelectedProjectType and the interactivity setters, read Authentications,
                // ThemesList and ProjectTypeList during this same constructor and expect these
                // lists to exist.
                this.TextBlockList = new ObservableCollection<TextBlock>();
                this.TempUserInterface = new ObservableCollection<Product>();
                _desktopThemes = new ObservableCollection<Theme>();
                _mvcVersions = new ObservableCollection<string>();
                _viewEngine = new ObservableCollection<string>();
                _selectedLanguage = new ObservableCollection<string>();
                _assembliesaddedLocation = new ObservableCollection<string>();
                _assetsaddedLocation = new List<string>();
                _assetaddedLocation = new ObservableCollection<string>();
                _productDetails = new ObservableCollection<Product>();
                _projecttypes = new ObservableCollection<string>();
                _productList = new ObservableCollection<TopLevelProduct>();
                CoreVersions = new ObservableCollection<string>();
                SupportedVersions = new ObservableCollection<string>();
                Authentications = new ObservableCollection<string>();
                UserInterface = new ObservableCollection<Product>();
                InteractivityTypes = new ObservableCollection<string>();
                InteractivityLocations = new ObservableCollection<string>();
                _olapProducts = new ObservableCollection<TopLevelProduct>();
                _jsControlNames = new ObservableCollection<JSControl>();
                _themesList = new ObservableCollection<string>();
                // ClearSearch wraps ClearSearchTextBox, which empties the search text and brings
                // back the search icon in place of the clear button.
                ClearSearch = new ButtonCommandBinding(ClearSearchTextBox);
                ProjectTypeList = new ObservableCollection<ProjectTypesDetails>();
                // cs and ms stay empty. They become the ComboFeatures and Feature lists of the
                // placeholder ProductSelectedValue built once the XML has been read.
                ObservableCollection<ComboFeatures> cs = new ObservableCollection<ComboFeatures>();
                ObservableCollection<Feature> ms = new ObservableCollection<Feature>();
                _productSelectedFeatures = new ObservableCollection<string>();
                _products = new ObservableCollection<Product>();
                // Blue marks the active step header and black the inactive one. The wizard opens
                // on the project preference step, and NextButtonClicked and BackButtonClicked swap
                // the two brushes.
                this.ForegroundColor_ProjectPreference = new SolidColorBrush(Color.FromRgb(28, 120, 255));
                this.ForegroundColor_FeatureSelection = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                string productMultiSelectedText = string.Empty;
                string multiSelectedToopLevelView = string.Empty;
                this.ClearSearch.IsEnabled = true;
                // The same button reads Convert when an existing project is being converted and
                // Create when a new one is being made.
                _createButtonName = TargetProjectConfigurations.IsConversionProject ? "Convert" : "Create";

                // The wizard opens on tab 1 when ProjectConfig.isMvc6 is true and on tab 0
                // otherwise.
                _tabSelectedIndex = ProjectConfig.isMvc6 == true ? 1 : 0;
                // PlatformName is compared as text further down this constructor, so these two
                // strings decide whether the MVC or the Core loading branch runs.
                this.PlatformName = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? "ASP.NET Core" : "ASP.NET MVC";
                _compressItemsVisibility = Visibility.Collapsed;
                // ToolVersion shows the product version of the running assembly after the word
                // 'Version '. TemplateVersion, set a few lines below, holds the bare version
                // string.
                this._toolVersion = "Version " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                _projectConfiguration = Visibility.Visible;
                _infoItemVisibility = Visibility.Collapsed;
                _validationASPNETCore = Visibility.Collapsed;
                _cdnLinkVisibility = Visibility.Visible;
                MVCVisibility = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ? Visibility.Visible : Visibility.Collapsed;
                CoreVisibility = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Visibility.Visible : Visibility.Collapsed;
                TemplateVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                // Runs the dotnet CLI in a hidden process and blocks until it exits. The result
                // goes into a static field that the SelectedProjectType setter parses to choose
                // the PWA options.
                installedSDKVersion = this.GetInstalledSDKVersion();
                // isResetControlList is static. It is set true here for each new window and set
                // false again by CloseMainWindow.
                isResetControlList = true;

                // Converting an existing Core project shows the ASP.NET Core validation note and
                // hides both the assemblies-source choice and the CDN link.
                if (TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    this._validationASPNETCore = Visibility.Visible;
                    this._assembliesFromVisibility = Visibility.Collapsed;
                    this._cdnLinkVisibility = Visibility.Collapsed;
                }

                // A new MVC project shows the sample creator area and the Next button, shows where
                // assemblies come from, and drops the ' (Web)' suffix from the displayed name.
                if (!TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                {
                    this._sampleCreatorVisibility = Visibility.Visible;
                    this._nextButtonVisibility = Visibility.Visible;
                    this._projectConfiguration = Visibility.Visible;
                    this._assembliesFromVisibility = Visibility.Visible;
                    this._classicName = string.Empty;
                }

                this._isFeatureView = Visibility.Visible;
                this._projectConfiguration = Visibility.Visible;
                // Only MVC needs the installed MVC versions. Core relies instead on the SDK flags
                // probed in the field initializers before this constructor runs.
                if (this.PlatformName == "ASP.NET MVC")
                {
                    FindInstalledMVCVersions mvcExtVersion = new FindInstalledMVCVersions();
                    // MVC4 counts as installed when a non-empty install path is found for the
                    // targeted Visual Studio version.
                    _isMVC4Installed = !string.IsNullOrEmpty(mvcExtVersion.ASPMVC4InstalledPath(ProjectConfigurator.targetVisualStudioVersion));
                    // MVC5 counts as installed either with VS2013 plus a non-empty MVC5 path, or
                    // whenever VS2015 is present.
                    _isMVC5Installed = (mvcExtVersion.IsVS2013Installed() && !string.IsNullOrEmpty(mvcExtVersion.ASPMVC5InstalledPath())) || mvcExtVersion.IsVS2015Installed();

                    if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2017)
                    {
                        // When MVC5 is still false, a Visual Studio in the version range
                        // [15.0,16.0) is asked for; a value that is already true is kept. The next
                        // two branches do the same for the [16.0,17.0) and [17.0,18.0) ranges.
                        _isMVC5Installed = !_isMVC5Installed ? mvcExtVersion.IsVS2017AndHigherInstalled("[15.0,16.0)") ? true : false : true;
                    }
                    else if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2019)
                    {
                        _isMVC5Installed = !_isMVC5Installed ? mvcExtVersion.IsVS2017AndHigherInstalled("[16.0,17.0)") ? true : false : true;
                    }
					
					 else if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2022)
                    {
                        _isMVC5Installed = !_isMVC5Installed ? mvcExtVersion.IsVS2017AndHigherInstalled("[17.0,18.0)") ? true : false : true;
                    }
                    
                    // _isMVC6Installed simply follows whether VS2015 is present.
                    _isMVC6Installed = mvcExtVersion.IsVS2015Installed();
                }

                // A conversion hides every creation step and the Next and Back buttons and shows
                // only the Create button, labelled Convert. The window thus has a single step, and
                // the CDN choice is taken from the project being converted.
                if (TargetProjectConfigurations.IsConversionProject)
                {
                    this.CDNCheckedValue = TargetProjectConfigurations.CDNLink;
                    this.ConversionItemsVisibility = Visibility.Collapsed;
                    this.MVCVisibility = Visibility.Collapsed;
                    this.CoreVisibility = Visibility.Collapsed;
                    this.NextButtonVisibility = Visibility.Collapsed;
                    this.BackButtonVisibility = Visibility.Collapsed;
                    this.SampleCreatorVisibility = Visibility.Collapsed;
                    this.CompressItemsVisibility = Visibility.Collapsed;
                    this.ProjectConfigurationView = Visibility.Collapsed;
                    this.CreateButtonVisibility = Visibility.Visible;
                    // The ' (Web)' suffix is kept only for MVC conversions; Core conversions clear
                    // it.
                    _classicName = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ? _classicName : string.Empty;
                    // Example: a Core conversion gets the header ' Project Conversion - ASP.NET
                    // Core', with its leading space.
                    this.WindowHeaderText = " Project Conversion - " + this.PlatformName;
                }
                else
                {
                    // A new project opens on the first step, with Next visible and Create hidden
                    // until NextButtonClicked swaps them.
                    this.ProjectConfigurationView = Visibility.Visible;
                    this.ConversionItemsVisibility = Visibility.Visible;
                    this.SampleCreatorVisibility = Visibility.Visible;
                    this.CreateButtonVisibility = Visibility.Collapsed;
                    this.NextButtonVisibility = Visibility.Visible;
                    // The header text depends on subPlatform and templateType, both compared in
                    // lower case. blazor without samplecreator gives the configuration wizard
                    // title, and blazor with samplecreator gives the template studio title. Any
                    // other sub-platform gives PlatformName followed by ' project configuration
                    // wizard'. ToLower is called on both values, so neither may be null here.
                    this.WindowHeaderText = ProjectConfigurator.subPlatform.ToLower().Equals("blazor") && !ProjectConfigurator.templateType.ToLower().Equals("samplecreator") ? "Syncfusion Blazor project configuration wizard" :  ProjectConfigurator.subPlatform.ToLower().Equals("blazor") && ProjectConfigurator.templateType.ToLower().Equals("samplecreator") ? "Syncfusion Blazor Template Studio" : this.PlatformName + " project configuration wizard";
                }

                // In the XAML designer nothing is read from disk. The else branch below fills six
                // placeholder products instead.
                if (!(DesignerProperties.GetIsInDesignMode(new DependencyObject())))
                {

                    string sourcePath = string.Empty;
                    // The Blazor file is looked for first in the platform XmlFiles folder and then
                    // in the shared Resources folder. Other sub-platforms use
                    // ProjectConfigurations.xml in the same two places. The SelectedProjectType
                    // and TargetCoreVersion setters repeat this same lookup.
                    if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                        sourcePath = File.Exists(this.resourcepath + "\\ProjectConfigurations_Blazor.xml") ? this.resourcepath + "\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations_Blazor.xml";     
                    else
                        sourcePath = File.Exists(this.resourcepath + "\\ProjectConfigurations.xml") ? this.resourcepath + "\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations.xml";

                    // Every list below is read from children of the ProjectConfigurations root. A
                    // missing section gives an empty element list, and so an empty choice in the
                    // window.
                    List<XElement> elements = XDocument.Load(sourcePath).Elements("ProjectConfigurations").ToList();
                    List<XElement> mvcVersions = elements.Elements("MVCVersions").ToList();
                    List<XElement> themes = elements.Elements("Themes").ToList();
                    List<XElement> coreVersions = elements.Elements("CoreVersions").ToList();
                    List<XElement> authentications= elements.Elements("Authentications").ToList();
                    List<XElement> viewEngines = elements.Elements("ViewEngines").ToList();
                    List<XElement> languages = elements.Elements("Languages").ToList();
                    List<XElement> assetsLocation = elements.Elements("AssetLocations").ToList();
                    List<XElement> projectTypes = elements.Elements("ProjectTypes").ToList();
                    List<XElement> interactivityTypes = elements.Elements("InteractivityTypes").ToList();
                    List<XElement> interactivityLocations = elements.Elements("InteractivityLocations").ToList();

                    // A placeholder product with an empty name and description is selected first.
                    // ProductDetails is still empty at this point, so its setter only stores the
                    // value and raises the change.
                    this.ProductSelectedValue = new Product { Name = productMultiSelectedText, IsChecked = false, Description = multiSelectedToopLevelView, ComboFeatures = cs, Feature = ms };
                    // DesktopmobileThemes receives the name of every Theme element, with no
                    // filtering by product or platform.
                    var themeList = elements.Elements("Themes").ToList();
                    foreach (XElement Theme in themeList.Descendants(XName.Get("Theme")))
                    {
                        var ThemeName = Theme.Attribute(XName.Get("name")).Value.ToString();
                        DesktopmobileThemes.Add(ThemeName);
                    }

                    // DesktopThemes and ThemesList receive only themes whose product attribute is
                    // desktopJS. For MVC every such theme qualifies; for Core, only those whose
                    // SupportedProjectTypes text contains
                    // TargetProjectConfigurations.SelectedProject.
                    foreach (XElement Theme in themes.Descendants(XName.Get("Theme")))//Themes theme name,image and Color Description intialization
                    {
                        var ThemeName = Theme.Attribute(XName.Get("name")).Value.ToString();
                        // DisplayImage is optional and becomes empty when absent. name, color and
                        // product must be present on every Theme element, or reading Value throws
                        // and the whole setup ends in the catch below.
                        var DisplayImage = Theme.Attribute(XName.Get("DisplayImage")) != null ? Theme.Attribute(XName.Get("DisplayImage")).Value.ToString() : string.Empty;
                        var ThemeColor = Theme.Attribute(XName.Get("color")).Value.ToString();
                        var ThemeProduct = Theme.Attribute(XName.Get("product")).Value.ToString();

                        if (ThemeProduct == "desktopJS" && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                        {
                            // innercolor is read only for the themes that are kept, so a skipped
                            // theme may lack it without harm in this constructor.
                            var ThemeInnerColor = Theme.Attribute(XName.Get("innercolor")).Value.ToString();


                            DesktopThemes.Add(new Theme
                            {
                                Name = ThemeName,
                                Color = ThemeColor,
                                InnerColor = ThemeInnerColor,
                                DisplayImagePath = DisplayImage
                            });
                            ThemesList.Add(ThemeName);
                        }
                        else if (ThemeProduct == "desktopJS" && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE && Theme.Attribute(XName.Get("SupportedProjectTypes")).Value.ToString().Contains(TargetProjectConfigurations.SelectedProject))
                        {
                            var ThemeInnerColor = Theme.Attribute(XName.Get("innercolor")).Value.ToString();
                            DesktopThemes.Add(new Theme
                            {
                                Name = ThemeName,
                                Color = ThemeColor,
                                InnerColor = ThemeInnerColor,
                                DisplayImagePath = DisplayImage
                            });
                            ThemesList.Add(ThemeName);
                        }

                    }

                    // ThemesList is rebuilt in alphabetical order while DesktopThemes keeps the
                    // XML order, so the same index can point at different themes in the two lists.
                    ThemesList = new ObservableCollection<string>(from h in ThemesList orderby h select h);

                    if (this.PlatformName == "ASP.NET MVC")
                    {
                        // Only a new MVC project picks an MVC version; a conversion keeps the
                        // project's own.
                        if (!TargetProjectConfigurations.IsConversionProject)
                        {
                            foreach (XElement MVCVersion in mvcVersions.Descendants(XName.Get("MVCVersion")))
                            {
                                // MVC5 entries are offered only when MVC5 is installed and the
                                // target framework is not .NET 3.5, and MVC4 entries only when
                                // MVC4 is installed. Matching uses Contains, so any entry text
                                // that includes MVC5 or MVC4 counts.
                                if ((_isMVC5Installed && MVCVersion.Value.Contains("MVC5") && ProjectConfigurator.targerFrameworkVersion != ProjectFrameworkVersions.Net35) || (_isMVC4Installed && MVCVersion.Value.Contains("MVC4")))
                                {
                                    this.MVCVersions.Add(MVCVersion.Value);
                                }
                            }
                            // The list is reversed so that the last matching entry in the XML
                            // becomes the default choice at index 0.
                            this.MVCVersions = new ObservableCollection<string>(this.MVCVersions.Reverse<string>());
                            if (this.MVCVersions.Count > 0)
                            {
                                this.TargetMVCVersion = this.MVCVersions[0];
                            }
                            else
                            {
                                // With no usable MVC version, the wizard warns, sets
                                // ProjectConfigurator._isProceed to false and sets _isBreak.
                                // _isBreak skips the view engine, language, asset and sample
                                // loading below.
                                string mvcVersionType = string.Empty;
                                mvcVersionType = "Mvc4/Mvc5";
                                MessageBox.Show("Unable to create a Syncfusion project as " + mvcVersionType + " is not installed on your machine.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                                ProjectConfigurator._isProceed = false;
                                this._isBreak = true;
                            }
                        }
                    }

                    // Core versions, authentications, interactivity options and project types are
                    // loaded only for new Core projects.
                    if (this.PlatformName == "ASP.NET Core" && !TargetProjectConfigurations.IsConversionProject)
                    {

                        foreach (var CoreVersion in coreVersions.Descendants(XName.Get("CoreVersion")))
                        {
                            // Visual Studio versions other than 2019 and 2022 take every listed
                            // version, then drop each one whose SDK was not found.
                            if (ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2019 && ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2022)
                            {
                                if (!CoreVersions.Contains(CoreVersion.Value))
                                    CoreVersions.Add(CoreVersion.Value);
                                // The version number is taken by stripping '.NET Core ' or '.NET '
                                // from the entry. For example, '.NET Core 3.1' gives '3.1', which
                                // is dropped when the 3.1 SDK was not found.
                                if ((CoreVersion.Value.Replace(".NET Core ", "").Equals("2.0") && !_isDotNetCore20Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("2.1") && !_isDotNetCore21Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("2.2") && !_isDotNetCore22Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("3.0") && !_isDotNetCore30Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("3.1") && !_isDotNetCore31Installed) || (CoreVersion.Value.Replace(".NET ", "").Equals("5.0") && !_isDotNetCore50Installed))
                                {
                                    CoreVersions.Remove(CoreVersion.Value);
                                }
                                // For the 3.1, 3.0, 2.2 and 5.0 entries, the entry is dropped
                                // again whenever the list also holds one of the bare strings
                                // '5.0', '3.1', '3.0' or '2.2'.
                                if (CoreVersion.Value.Replace(".NET Core ", "").Equals("3.1") || CoreVersion.Value.Replace(".NET Core ", "").Equals("3.0") || CoreVersion.Value.Replace(".NET Core ", "").Equals("2.2") || CoreVersion.Value.Replace(".NET ", "").Equals("5.0"))
                                {
                                    if (CoreVersions.Contains("5.0"))
                                        CoreVersions.Remove(CoreVersion.Value);
                                    if (CoreVersions.Contains("3.1"))
                                        CoreVersions.Remove(CoreVersion.Value);
                                    if (CoreVersions.Contains("3.0"))
                                        CoreVersions.Remove(CoreVersion.Value);
                                    if (CoreVersions.Contains("2.2"))
                                        CoreVersions.Remove(CoreVersion.Value);
                                }
                            }
                            else
                            {
                                // With VS2019 or VS2022, entries containing 6.0, 7.0 or 8.0 are
                                // added only for VS2022; every other entry is added for both.
                                if (!CoreVersions.Contains(CoreVersion.Value))
                                {
                                    if (CoreVersion.Value.Contains("6.0") || CoreVersion.Value.Contains("7.0") || CoreVersion.Value.Contains("8.0"))
                                    {
                                        if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2022)
                                            CoreVersions.Add(CoreVersion.Value);
                                    }
                                    else
                                        CoreVersions.Add(CoreVersion.Value);
                                }

                                // The same SDK test is extended to 6.0, 7.0 and 8.0 here. For
                                // example, '.NET 8.0' is removed when the 8.0 SDK was not found,
                                // and '.NET Core 2.1' when 2.1 is missing.
                                if ((CoreVersion.Value.Replace(".NET Core ", "").Equals("2.0") && !_isDotNetCore20Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("2.1") && !_isDotNetCore21Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("2.2") && !_isDotNetCore22Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("3.0") && !_isDotNetCore30Installed) || (CoreVersion.Value.Replace(".NET Core ", "").Equals("3.1") && !_isDotNetCore31Installed) || (CoreVersion.Value.Replace(".NET ", "").Equals("5.0") && !_isDotNetCore50Installed) || (CoreVersion.Value.Replace(".NET ", "").Equals("6.0") && !_isDotNetCore60Installed) || (CoreVersion.Value.Replace(".NET ", "").Equals("7.0") && !_isDotNetCore70Installed) || (CoreVersion.Value.Replace(".NET ", "").Equals("8.0") && !_isDotNetCore80Installed))
                                {

                                    if (CoreVersions.Contains(CoreVersion.Value))
                                        CoreVersions.Remove(CoreVersion.Value);
                                }
                            }

                        }

                        // SupportedVersions is a separate copy of the filtered list, so later
                        // changes to CoreVersions do not reach it.
                        SupportedVersions = new ObservableCollection<string>(CoreVersions);

                        // Authentications, interactivity types and interactivity locations keep
                        // the XML order and skip duplicate text.
                        foreach (var Authentication in authentications.Descendants(XName.Get("Authentication")))
                        {
                            if (!Authentications.Contains(Authentication.Value))
                                Authentications.Add(Authentication.Value);
                        }
                        foreach (var InteractivityType in interactivityTypes.Descendants(XName.Get("InteractivityType")))
                        {
                            if (!InteractivityTypes.Contains(InteractivityType.Value))
                                InteractivityTypes.Add(InteractivityType.Value);
                        }
                        foreach (var location in interactivityLocations.Descendants(XName.Get("InteractivityLocation")))
                        {
                            if (!InteractivityLocations.Contains(location.Value))
                                InteractivityLocations.Add(location.Value);
                        }
                        // Each list's first entry becomes the default choice. The interactivity
                        // type setter reads the current location, and the location setter reads
                        // the type. The type is therefore set while the location still holds its
                        // initial 'None', so the type setter removes nothing at this point.
                        if (this.Authentications.Count > 0)
                            this.selectedAuthentication = Authentications[0];

                        if (this.InteractivityTypes.Count > 0)
                            this.selectedInteractivitytype = InteractivityTypes[0];

                        // Setting the location last lets its setter settle 'Individual Accounts'
                        // for the final pair of choices: 'Global' with a non-Server type removes
                        // it, and any other pair puts it back.
                        if (this.InteractivityLocations.Count > 0)
                            this.selectedInteractivityLocation = InteractivityLocations[0];

                        // Each ProjectType element must carry the Name, Icon, Content, Details,
                        // SupportedCoreVersion and SupportedVSVersion attributes, or reading Value
                        // throws.
                        foreach (var projectType in projectTypes.Descendants(XName.Get("ProjectType")))
                        {
                            ProjectTypesDetails _projctTypeDetail = new ProjectTypesDetails();
                            _projctTypeDetail.ProjectTypeName = projectType.Attribute("Name").Value;
                            // The Icon attribute is a path relative to the assembly folder, turned
                            // into URI text by GetFullPath.
                            _projctTypeDetail.SelectionImgPath = GetFullPath(projectType.Attribute("Icon").Value);
                            _projctTypeDetail.ProjectTypeDescription = projectType.Attribute("Content").Value;
                            _projctTypeDetail.ProjectDetails = projectType.Attribute("Details").Value;
                            _projctTypeDetail.ProjectTypeChecked = false;
                            // SupportedCoreVersion is a comma-separated list; for example, '.NET
                            // 7.0,.NET 8.0' gives the two parts '.NET 7.0' and '.NET 8.0'.
                            string[] supportedVersions = projectType.Attribute("SupportedCoreVersion").Value.Split(',');
                            // A project type is listed when all of these hold: some offered core
                            // version contains one of its parts once '.NET ' is stripped, its
                            // SupportedVSVersion text contains the targeted Visual Studio enum
                            // name, it is not listed yet, and its lower-case name contains none of
                            // hosted, pwa, web app server, web app wa or (page). Example: part
                            // '.NET 8.0' becomes '8.0', which '.NET 8.0' contains.
                            if (CoreVersions.Any(version => supportedVersions.Any(part => version.Contains(part.Replace(".NET ", "")))) && (projectType.Attribute("SupportedVSVersion").Value).Contains(ProjectConfigurator.targetVisualStudioVersion.ToString()) && !ProjectTypeList.Any(i => i.ProjectTypeName == projectType.Attribute("Name").Value) && !projectType.Attribute("Name").Value.ToLower().Contains("hosted") && !projectType.Attribute("Name").Value.ToLower().Contains("pwa") && !projectType.Attribute("Name").Value.ToLower().Contains("web app server") && !projectType.Attribute("Name").Value.ToLower().Contains("web app wa") && !projectType.Attribute("Name").Value.ToLower().Contains("(page)"))
                            {
                                ProjectTypesListValues.Add(_projctTypeDetail.ProjectTypeName);
                                ProjectTypeList.Add(_projctTypeDetail);
                            }
                        }
                        // Set once the project types are listed, so that the TargetCoreVersion setter
                        // also selects the project type at SelectedProjectIndex (the first by
                        // default), which the window reads when it opens.
                        if (this.CoreVersions.Count > 0)
                            this.TargetCoreVersion = this.CoreVersions[0];
                    }
                    // _isBreak is set only when an MVC project finds no usable MVC version.
                    if (!this._isBreak)
                    {
                        // View engines skip duplicate text, and a new MVC project does not offer
                        // ASPX.
                        foreach (XElement ViewEngine in viewEngines.Descendants(XName.Get("ViewEngine")))
                        {
                            if (!ViewEngineList.Contains(ViewEngine.Value))
                                this.ViewEngineList.Add(ViewEngine.Value);
                        }
                        if ((ProjectConfigurator.targetPlatform == TargetPlatform.MVC) && (TargetProjectConfigurations.IsConversionProject == false))
                            this.ViewEngineList.Remove("ASPX");

                        // Languages are added exactly as listed, without skipping duplicates.
                        foreach (XElement Language in languages.Descendants(XName.Get("Language")))
                        {
                            this.SelectedLanguageList.Add(Language.Value);
                        }

                        // An asset location whose name contains 'Installed Location' is offered
                        // only if the build matching this assembly's product version is installed.
                        foreach (XElement AssetLocation in assetsLocation.Descendants(XName.Get("AssetLocation")))
                        {
                            bool installed = true;
                            if (AssetLocation.Attribute("Name").Value.Contains("Installed Location"))
                            {
                                installed = ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);
                            }
                            if ((ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE) && !TargetProjectConfigurations.IsConversionProject)
                            {
                                // For a new Core project, a location is added only when
                                // SelectedProjectType is set and appears in the location's
                                // SupportedProjectTypes text. SelectedProjectType was already set
                                // by the TargetCoreVersion assignment above, whose setter also
                                // fills this list, so the Contains test keeps each name once.
                                if (installed && SelectedProjectType != null && AssetLocation.Attribute("SupportedProjectTypes").Value.Contains(SelectedProjectType) && !this.AssetAddedLocation.Contains(AssetLocation.Attribute("Name").Value))
                                    this.AssetAddedLocation.Add(AssetLocation.Attribute("Name").Value);
                            }
                            else if (installed && !this.AssetAddedLocation.Contains(AssetLocation.Attribute("Name").Value))
                            {
                                this.AssetAddedLocation.Add(AssetLocation.Attribute("Name").Value);
                            }

                        }
                        // The first offered location becomes the default AssetsLocation.
                        if (_assetaddedLocation.Count > 0)
                        {
                            this.AssetsLocation = _assetaddedLocation[0];
                        }

                        // Only the sample creator template shows the four numbered steps and loads
                        // the control catalogue.
                        if (ProjectConfigurator.templateType.ToLower().Equals("samplecreator"))
                        {

                            // The step labels travel in the TextBlock Name property and are shown
                            // in the order they are added.
                            TextBlock textNode = new TextBlock();
                            textNode.Name = "1. Project Type";
                            this.TextBlockList.Add(textNode);

                            TextBlock textNode1 = new TextBlock();
                            textNode1.Name = "2. Controls";
                            this.TextBlockList.Add(textNode1);

                            TextBlock textNode2 = new TextBlock();
                            textNode2.Name = "3. Features";
                            this.TextBlockList.Add(textNode2);

                            TextBlock textNode3 = new TextBlock();
                            textNode3.Name = "4. Configuration";
                            this.TextBlockList.Add(textNode3);

                            //// load samples from XML
                            var xmlDocument1 = XDocument.Load(this.resourcepath + "\\BlazorSamples.xml");
                            // Every product in the catalogue starts unchecked, with 'Add' as its
                            // button text.
                            UserInterface = _projectWizardBase.GetProductListWithFeatures_SampleCreator(xmlDocument1);
                            foreach (Product product in UserInterface)
                            {
                                product.IsChecked = false;
                                product.Content = "Add";
                            }

                            // The wizard base keeps the product lists it built while parsing the
                            // catalogue; they are copied here for binding.
                            this.TempProductList = _projectWizardBase.temporaryProductList;
                            this._ProductList = _projectWizardBase.ProductList;
                            // When MainWindowblazor.controlList is already set, its selected items
                            // are carried over. Each product matched by name is checked again and
                            // added to Products once.
                            if (MainWindowblazor.controlList != null)
                            {
                                foreach (var item in UserInterface)
                                {

                                    foreach (var selectedItem in MainWindowblazor.controlList.SelectedItems)
                                    {
                                        if (((Product)selectedItem).Name.Equals(item.Name))
                                        {
                                            item.IsChecked = true;
                                            if (_products.Contains(item))
                                                break;
                                            _products.Add(item);
                                            break;
                                        }
                                    }

                                }

                                // Next, each feature and combo feature of the carried-over
                                // products takes the state of the same-named entry in the selected
                                // item.
                                foreach (var p1 in UserInterface)
                                {
                                    foreach (Product p2 in MainWindowblazor.controlList.SelectedItems)
                                    {
                                        if (p2.Name == p1.Name)
                                        {
                                            // For each feature f1, the inner loop sets it false on
                                            // every entry that does not settle it and breaks only
                                            // on a same-text entry that is checked. f1 thus ends
                                            // true exactly when such an entry exists, and stays
                                            // unchanged only when the selected item has no
                                            // features.
                                            foreach (Feature f1 in p1.Feature)
                                            {
                                                foreach (Feature f2 in p2.Feature)
                                                {
                                                    if (f1.Text == f2.Text)
                                                    {
                                                        if (f2.IsChecked == true)
                                                        {
                                                            f1.IsChecked = f2.IsChecked;
                                                            break;
                                                        }
                                                    }

                                                    f1.IsChecked = false;
                                                }
                                            }

                                            // Combo features copy the selected value and the
                                            // enabled state from the first entry with the same
                                            // text.
                                            foreach (ComboFeatures cf1 in p1.ComboFeatures)
                                            {
                                                foreach (ComboFeatures cf2 in p2.ComboFeatures)
                                                {
                                                    if (cf1.Text == cf2.Text)
                                                    {
                                                        cf1.SelectedItem = cf2.SelectedItem;
                                                        cf1.IsEnable = cf2.IsEnable;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Design mode shows six placeholder products, named 'UI Item 0' to 'UI Item
                    // 5'.
                    for (int i = 0; i < 6; i++)
                    {
                        this.ProductDetails.Add(new Product() { Name = "UI Item " + i.ToString() });
                    }
                }

                // Every ProductDetails entry takes IsAddSample from _isNeedSamples.
                foreach (var item in this._productDetails)
                {
                    if (_isNeedSamples)
                        item.IsAddSample = true;
                    else
                        item.IsAddSample = false;
                }
            }
            catch (Exception exception)
            {
                // The error is logged with the solution path, the log4net configuration and the
                // project name, and then one fixed message is shown to the user.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                this._projectWizardBase.ShowMessage("An Exception has been thrown while Configuring the Project Configuration Wizard.");
            }
        }

        /// <summary>
        /// help button enable
        /// </summary>
        /// <returns>enable the HelpButtonCommand execution</returns>
        private bool HelpButtonCommandCanExecute()
        {
            // Always true. The support, suggest-feature, documentation, what's-new and
            // online-demos commands reuse this same check.
            return true;
        }

        /// <summary>
        /// SyncfusionButtonCommand button enable
        /// </summary>
        /// <returns>enable the SyncfusionButtonCommand execution</returns>
        private bool SyncfusionButtonCommandCanExecute()
        {
            // Always true, so the home page link command is always enabled.
            return true;
        }

        /// <summary>
        /// check whether the feature selected or not
        /// </summary>
        /// <param name="parameter">select whether checked or not</param>
        private void IsFeatureChecked(object parameter)
        {
            // strFeatureName stays empty when the parameter is not a CheckBox, and that empty name
            // is still passed to the wizard base at the end.
            string strFeatureName = string.Empty;
            if (parameter != null && parameter is System.Windows.Controls.CheckBox)
            {
                System.Windows.Controls.CheckBox chk = (System.Windows.Controls.CheckBox)parameter;
                // The check box's DataContext is taken as a Feature whose Product is set; that
                // product's name picks which UserInterface product to update.
                Feature f = chk.DataContext as Feature;
                // The feature is matched by the check box's displayed text, so every feature with
                // that text on the product takes the new state.
                strFeatureName = (chk).Content.ToString();
                foreach (Product p in this.UserInterface)
                {
                    if (f.Product.Name == p.Name)
                    {
                        foreach (Feature f1 in p.Feature)
                        {
                            if (f1.Text == strFeatureName)
                                f1.IsChecked = chk.IsChecked;
                        }
                    }
                }
            }

            // The wizard base receives the feature name and the whole UserInterface list to apply
            // its own handling of the change.
            this._projectWizardBase.IsFeatureChecked(strFeatureName, this.UserInterface);
        }

        /// <summary>
        /// check whether control is selected in view
        /// </summary>
        /// <returns>enable the IsFeatureChecked execution</returns>
        private bool CanCheckFeature()
        {
            // Always true, so this command never disables the feature check boxes.
            return true;
        }

        /// <summary>
        /// create button enable
        /// </summary>
        /// <returns>enable the CreateButtonCommandCanExecute execution</returns>
        private bool CreateButtonCommandCanExecute()
        {
            // _canselect starts true and each branch only assigns true, so the method returns
            // true.
            bool _canselect = true;

            if (this.ProductDetails != null)
            {
                this.ProductDetails.Cast<Product>().Where(pdt => pdt.IsChecked == true || pdt.IsChecked == null);
                if (TargetProjectConfigurations.IsConversionProject)
                {
                    _canselect = true;
                }
            }

            return _canselect;
        }

        /// <summary>
        /// next button enable
        /// </summary>
        /// <returns>enable the NextButtonCommandCanExecute execution</returns>
        private bool NextButtonCommandCanExecute()
        {
            
            // Always true. NextButtonClicked itself does nothing while tab 1 is already showing.
            return true;
        }

        /// <summary>
        /// Buttons the command can execute.
        /// </summary>
        /// <returns>button command returns true</returns>
        private bool ButtonCommandCanExecute()
        {
            // Always true; the CDN check box command uses this check.
            return true;
        }

        /// <summary>
        /// back button enable
        /// </summary>
        /// <returns>enable the BackButtonCommandCanExecute execution</returns>
        private bool BackButtonCommandCanExecute()
        {
            // Always true. BackButtonClicked itself does nothing while tab 0 is showing.
            return true;
        }

        /// <summary>
        /// close button enable
        /// </summary>
        /// <returns>enable the CloseButtonCommandCanExecute execution</returns>
        private bool CloseButtonCommandCanExecute()
        {
            // Always true, so the close command is always available.
            return true;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Gets the feature checked.
        /// </summary>
        public ICommand FeatureChecked
        {
            get
            {
                // The RelayCommand is created on first read and cached, so every binding gets the
                // same instance. The other command properties below follow this same pattern.
                if (this._featureChecked == null)
                {
                    this._featureChecked = new RelayCommand(this.IsFeatureChecked, this.CanCheckFeature);
                }

                return this._featureChecked;
            }
        }

        /// <summary>
        /// close the window
        /// </summary>
        private void CloseMainWindow()
        {
            try
            {
                // The static isResetControlList is cleared before the window closes; the
                // constructor sets it true again for the next window.
                isResetControlList = false;
                // Only the first open window carrying one of the three wizard window names is
                // closed, and the search stops there; other windows are left open.
                foreach (Window win in Application.Current.Windows)
                {
                    if (win.Name == "SyncfusionMVCWeb" || win.Name == "SyncfusionCoreWeb" || win.Name == "SyncfusionBlazorWeb")
                    {
                        win.Close();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                // Failures are logged and shown as the raw exception message.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// close button clicked in xaml.cs
        /// </summary>
        private void CloseButtonClicked()
        {
            try
            {
                // CloseMainWindow catches and reports its own errors, so this outer handler only
                // sees exceptions raised outside that method.
                this.CloseMainWindow();
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// get full path for resource
        /// </summary>
        /// <param name="localPath">local file path</param>
        /// <returns>full file path</returns>
        private static string GetFullPath(string localPath)
        {
            // No separator is added between the assembly directory and localPath, so localPath
            // must begin with one. The directory comes from CodeBase, which is URI text, and the
            // joined text is parsed as a Uri and returned as a string.
            localPath = new System.Uri(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + localPath).ToString();
            return localPath;
        }

        /// <summary>
        /// show user guide documentation
        /// </summary>
        private void HelpButtonClicked()
        {
            // The documentation page is chosen by platform, conversion and template type. Core
            // conversions, the Core sample creator and other Core templates each have their own
            // page; MVC has one page for conversion and one for templates.
            string url = string.Empty;

            if (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                url = TargetProjectConfigurations.IsConversionProject ? "https://help.vendor.example/extension/aspnetcore-essentialjs2-extension/project-conversion" : ProjectConfigurator.templateType.ToLower().Equals("samplecreator") ? "https://blazor.vendor.example/documentation/visual-studio-integration/visual-studio-extensions/template-studio/" :  "https://ej2.vendor.example/aspnetcore/documentation/getting-started/project-template/";
            else
                url = TargetProjectConfigurations.IsConversionProject ? "https://help.vendor.example/extension/aspnetmvc-essentialjs2-extension/project-conversion" : "https://help.vendor.example/extension/aspnetmvc-essentialjs2-extension/project-templates";
            try
            {
                Process.Start(url); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                // If the default browser cannot be started, the error is logged and the page is
                // opened with iexplore.exe instead; an error in that second call is not caught.
                // The other link handlers below use the same fallback.
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// show user guide documentation
        /// </summary>
        private void BlazorButtonClicked()
        {
            string url = string.Empty;

                // The template studio documentation page opens regardless of platform or mode.
                url = "https://ej2.vendor.example/blazor/documentation/visual-studio-integration/visual-studio-extensions/template-studio/";
            try
            {
                Process.Start(url); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// show Syncfusion Official documentation
        /// </summary>
        private void SyncfusionButtonClicked()
        {
            string url = string.Empty;

            // Opens the product home page in the default browser.
            url = "https://www.vendor.example/";

            try
            {
                Process.Start(url); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// online demo of Blazor
        /// </summary>
        private void OnlineDemosButtonClicked()
        {
            string onlinedemos = string.Empty;
            // Opens the online demos site.
            onlinedemos = "https://blazor.vendor.example/";
            try
            {
                Process.Start(onlinedemos); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", onlinedemos);
            }
        }

        /// <summary>
        /// online support for Blazor product
        /// </summary>
        private void SupportButtonClicked()
        {
            string supportURL = string.Empty;
            // Opens the page for raising a new support incident.
            supportURL = "https://www.vendor.example/support/directtrac/incidents/newincident";
            try
            {
                Process.Start(supportURL); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", supportURL);
            }
        }

        /// <summary>
        /// suggest features of blazor product
        /// </summary>
        private void SuggestFeatureButtonClicked()
        {
            string suggestFeature = string.Empty;
            // Opens the feature feedback page for the components.
            suggestFeature = "https://www.vendor.example/feedback/blazor-components";
            try
            {
                Process.Start(suggestFeature); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", suggestFeature);
            }
        }

        /// <summary>
        /// new features of blazor product
        /// </summary>
        private void WhatNewButtonClicked()
        {
            string whatNew = string.Empty;

            // Opens the what's-new page for the components.
            whatNew = "https://www.vendor.example/products/whatsnew/blazor-components";
            try
            {
                Process.Start(whatNew); ////opens the url in the default browser
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", whatNew);
            }
        }

        /// <summary>
        /// Gets the immediate window owner.
        /// </summary>
        /// <returns>immediate window owner</returns>
        private object GetImmediateWindowOwner()
        {
            // Returns the last entry of the main window's OwnedWindows; when there are none, the
            // main window itself is returned.
            int ownedWindowCount = Application.Current.MainWindow.OwnedWindows.Count;
            if (ownedWindowCount > 0)
                return Application.Current.MainWindow.OwnedWindows[ownedWindowCount - 1];
            return Application.Current.MainWindow;
        }

        /// <summary>
        /// create the sample Blazor
        /// </summary>
        public void CreateButtonClicked()
        {


            // selectedControls is static. It is emptied before each attempt and, on success, is
            // shared with ProjectWizardBase.selectedControls.
            selectedControls = new List<string>();
            bool isAllFeatures = false;
            string emptyControls = string.Empty;
            try
            {
                // For a new project, every product in Products needs at least one chosen feature
                // before the window closes. Names that fail the test are gathered in
                // emptyControls, each with a leading comma.
                if (!TargetProjectConfigurations.IsConversionProject)
                {
                    if ((ProjectConfigurator.targetPlatform == TargetPlatform.MVC) || (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE))
                    {
                        //// sample selection and controls
                        foreach (Product p in this.Products)
                        {
                            isAllFeatures = false;
                            foreach (Feature f in p.Feature)
                            {
                                // A product passes when any of its Feature entries is checked.
                                // Calendar, DatePicker, DateRangePicker, 'DateTime Picker' and
                                // TimePicker pass as soon as they have at least one Feature entry.
                                if (f.IsChecked == true || p.Name == "Calendar" || p.Name == "DatePicker" || p.Name == "DateRangePicker" || p.Name == "DateTime Picker" || p.Name == "TimePicker")
                                {
                                    isAllFeatures = true;
                                    break;
                                }
                            }

                            if (!isAllFeatures)
                            {
                                foreach (ComboFeatures c in p.ComboFeatures)
                                {
                                    // Otherwise, any combo feature set to something other than
                                    // 'None' passes the product, and TreeView passes if it has any
                                    // combo feature at all.
                                    if (c.SelectedItem != "None" || p.Name == "TreeView")
                                    {
                                        isAllFeatures = true;
                                        break;
                                    }
                                }
                            }

                            if (!isAllFeatures)
                            {
                                // Example: when Grid and Chart both fail, emptyControls becomes
                                // ',Grid,Chart'.
                                emptyControls += "," + p.Name;                           
                            }
                        }

                        // emptyControls stays empty only when every product passed, or when no
                        // product was chosen (the Core dialog offers none), which gives "Common".
                        if (string.IsNullOrEmpty(emptyControls))
                        {
                            // GetSelectedProducts writes the underscore-joined names into
                            // TargetProjectConfigurations.SelectedProductList, and 'Common' is
                            // appended when it is missing.
                            this.GetSelectedProducts();
                            if (string.IsNullOrEmpty(TargetProjectConfigurations.SelectedProductList) || !(TargetProjectConfigurations.SelectedProductList.Contains("Common")))
                            {
                                TargetProjectConfigurations.SelectedProductList += "Common";
                            }

                            // Choices are saved and the window closed before the list is split.
                            // Example: with only Grid checked, the list reads 'Grid_Common' and
                            // splits into Grid and Common.
                            this.SaveProjectConfigurations();
                            this.CloseMainWindow();
                            selectedControls = ProjectWizardBase.selectedControls = TargetProjectConfigurations.SelectedProductList.Split('_').ToList();
                            XDocument xmlDocument = new XDocument();
                            this.resourcesPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles\\";
                            // The template configuration XML is kept as text in the static
                            // _tempXMLData, which outlives this window.
                            _tempXMLData = XDocument.Load(resourcesPath + "BlazorTemplateConfiguration.xml").ToString();
                            // Clearing SearchText runs SearchProducts with an empty filter, which
                            // puts every remembered product back into UserInterface.
                            SearchText = "";
                            return;
                        }
                        else
                        {
                            // The project type and the feature view's selected index are read
                            // before the dialog is built and written back afterwards.
                            string selectedProject = SelectedProjectType;

                            int index = MainWindowblazor.featureSelectionView.SelectedIndex;

                            FeatureView messageBox = new FeatureView();

                            MainWindowblazor.featureSelectionView.SelectedIndex = index;

                            messageBox.headerText.Content = "Syncfusion Blazor Template Studio";

                            messageBox.btnCancel.Content = "OK";

                            List<string> notSelectedControls = new List<string>();
                            // The leading comma is removed before splitting. Example: ',Grid'
                            // gives a single name, and the message names Grid alone.
                            notSelectedControls = emptyControls.Remove(0, 1).Split(',').ToList<string>();
                            emptyControls = string.Empty;
                            if (notSelectedControls.Count == 1)
                                messageBox.Description.Text = "You haven't selected any features under " + notSelectedControls[0] + ". You should select at least one feature in every control.";
                            else if (notSelectedControls.Count == 2)
                            {
                                // With two names, ' and Grid and Chart' loses its first five
                                // characters and reads 'Grid and Chart'.
                                foreach (string control in notSelectedControls)
                                {
                                    emptyControls = emptyControls + " and " + control;
                                }
                                messageBox.Description.Text = "You haven't selected any features under " + emptyControls.Remove(0, 5) + ". You should select at least one feature in every control.";
                            }
                            else if (notSelectedControls.Count >= 3)
                            {
                                // With three or more names, all but the last are joined with
                                // commas and the last with ' and '. Example: ',A,B and C' loses
                                // its first comma to read 'A,B and C'.
                                for (int i = 0; i < notSelectedControls.Count; i++)
                                {
                                    if (i != notSelectedControls.Count - 1)
                                        emptyControls = emptyControls + "," + notSelectedControls[i];
                                    else
                                        emptyControls = emptyControls + " and " + notSelectedControls[i];
                                }
                                messageBox.Description.Text = "You haven't selected any features under " + emptyControls.Remove(0, 1) + ". You should select at least one feature in every control.";
                            }
                            // The dialog is modal and owned by the main window. The wizard stays
                            // open afterwards so the missing features can be picked.
                            messageBox.Owner = Application.Current.MainWindow;
                            this.SelectedProjectType = selectedProject;
                            messageBox.ShowDialog();
                            return;
                        }
                    }
                }

                // A conversion saves its choices, loads the template configuration and asks the
                // backup question before converting anything.
                if (TargetProjectConfigurations.IsConversionProject)
                {
                    if ((ProjectConfigurator.targetPlatform == TargetPlatform.MVC) || (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE))
                    {
                        // The project type for a conversion comes from
                        // TargetProjectConfigurations.SelectedProject, not from the list on
                        // screen.
                        ProjectConfigurator.selectedProjectType = TargetProjectConfigurations.SelectedProject;
                        this.SaveProjectConfigurations();
                        XDocument xmlDocument = new XDocument();
                        this.resourcesPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles\\";
                        _tempXMLData = XDocument.Load(resourcesPath + "BlazorTemplateConfiguration.xml").ToString();
                        System.IO.Path.GetDirectoryName(TargetProjectConfigurations.Project.FullName);

                        // CustomMessageBox is built for the backup question, and the button chosen
                        // in it is passed on to the conversion.
                        CustomMessageBox window = new CustomMessageBox(MessageType.Backup);
                        MessageBoxButtonType result = window.selectedButton;
                        // The conversion runs only when the dialog allows it and proceed is still
                        // true.
                        if ((window.IsProceed) && (proceed))
                        {
                            this.CloseMainWindow();
                            if ((ProjectConfigurator.targetPlatform == TargetPlatform.MVC) || (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE))
                                selectedControls.Add("Common");
                            // CommonObjects carries the saved theme, the compression choices and
                            // the project kind into the conversion.
                            CommonObjects commonObjects = new CommonObjects();
                            commonObjects.DesktopTheme = TargetProjectConfigurations.SelectedTheme;
                            commonObjects.IsCompressScript = TargetProjectConfigurations.IsCompressScript;
                            commonObjects.IsCompressStyle = TargetProjectConfigurations.IsCompressStyleSheet;
                            commonObjects.SelectedLanguage = TargetProjectConfigurations.Project.Kind;
                            commonObjects.IsDesktop = true;

                            WizardImplementation wizardImplementation = new WizardImplementation(TargetProjectConfigurations.Project, ProjectConfigurator.targetPlatform);

                            wizardImplementation.ConvertToSyncfusionMVC(selectedControls, commonObjects, ProjectConfigurator.targetPlatform, result, this.SelectedThemeName, resourceRemove);
                            // After the conversion, the shared settings are reset, including
                            // IsConversionProject, so the next wizard starts as a new project.
                            TargetProjectConfigurations.Project = null;
                            TargetProjectConfigurations.SelectedTheme = string.Empty;
                            TargetProjectConfigurations.IsCompressScript = false;
                            TargetProjectConfigurations.IsCompressStyleSheet = false;
                            TargetProjectConfigurations.IsConversionProject = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                // Any failure, including one raised during the conversion, is logged and shown as
                // its message.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// back button clicked
        /// </summary>
        private void BackButtonClicked()
        {
            try
            {
                // Going back acts only from the feature tab. It returns to tab 0, restores the
                // header colours, and shows Next while hiding Create and Back.
                if (TabSelectedIndex != 0)
                {
                    this.TabSelectedIndex = 0;
                    this.ForegroundColor_FeatureSelection = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    this.ForegroundColor_ProjectPreference = new SolidColorBrush(Color.FromRgb(28, 120, 255));
                    this.NextButtonVisibility = Visibility.Visible;
                    this.CreateButtonVisibility = Visibility.Collapsed;
                    this.BackButtonVisibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// next button clicked
        /// </summary>
        private void NextButtonClicked()
        {
            try
            {
                // Moving forward saves the current choices first, so the feature step and Create
                // read up-to-date values from TargetProjectConfigurations. Create and Back then
                // replace Next.
                if (TabSelectedIndex != 1)
                {
                    this.TabSelectedIndex = 1;
                    this.SaveProjectConfigurations();
                    this.ForegroundColor_FeatureSelection = new SolidColorBrush(Color.FromRgb(28, 120, 255));
                    this.ForegroundColor_ProjectPreference = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    NextButtonVisibility = Visibility.Collapsed;
                    CreateButtonVisibility = Visibility.Visible;
                    BackButtonVisibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }        

        /// <summary>
        /// save the product configurations
        /// </summary>
        private void SaveProjectConfigurations()
        {
            // Copies every choice into the static TargetProjectConfigurations, which the create
            // and convert steps read.
            TargetProjectConfigurations.SelectedMVCVersion = this.TargetMVCVersion;
            // '.NET Core 3.1' is saved as '3.1', while '.NET 8.0' has no '.NET Core ' prefix and
            // is saved unchanged.
            TargetProjectConfigurations.SelectedCoreVersion = this.TargetCoreVersion.Replace(".NET Core ", "");
            // A trailing label is cut off; for example, 'Windows Authentication' would be saved as
            // 'Windows'. The next two lines do the same with their own labels.
            TargetProjectConfigurations.SelectedAuthentication = this.selectedAuthentication.Replace(" Authentication", "");
            TargetProjectConfigurations.SelectedInteractivityType = this.selectedInteractivitytype.Replace(" InteractivityType", "");
            TargetProjectConfigurations.SelectedInteractivityLocation = this.selectedInteractivityLocation.Replace(" InteractivityLocation", "");
            TargetProjectConfigurations.SelectedViewEngine = this.TargetViewEngine;
            // The theme name is read from DesktopThemes at the selected index, so that index must
            // be valid for DesktopThemes rather than for the sorted ThemesList.
            TargetProjectConfigurations.SelectedTheme = this.DesktopThemes[this._targetThemeSelectedIndex].Name;
            TargetProjectConfigurations.SelectedLanguage = this.TargetLanguage;
            TargetProjectConfigurations.IsCompressStyleSheet = this.IsCompressStyleSheet;
            TargetProjectConfigurations.IsCompressScript = this.IsCompressScript;
            TargetProjectConfigurations.IsNeedJSOlap = this.IsNeedJSOlap;
            TargetProjectConfigurations.AssetsFrom = this.AssetsLocation;
            TargetProjectConfigurations.IsHosted = IsHosted;
            TargetProjectConfigurations.IsPWA = IsPWA;
            TargetProjectConfigurations.isHTTPS = IsHTTPS;
            TargetProjectConfigurations.isLocalization = IsLocalization;
            // With no project types, an empty name is saved; otherwise SelectedProjectIndex must
            // lie inside the list.
            TargetProjectConfigurations.SelectedProject = this.ProjectTypeList.Count != 0 ? ProjectTypeList[SelectedProjectIndex].ProjectTypeName : string.Empty;
        }

        /// <summary>
        /// Gets the selected products.
        /// </summary>
        private void GetSelectedProducts()
        {
            TargetProjectConfigurations.ProductFeatureDetails = new ObservableCollection<Product>();
            // The configuration now refers to this view model's own ProductDetails collection, so
            // later changes to it are seen there too.
            TargetProjectConfigurations.ProductFeatureDetails = this.ProductDetails;
            bool _allComboNone = false;
            // The product list is rebuilt from empty on each call.
            TargetProjectConfigurations.SelectedProductList = string.Empty;
            foreach (Product pdt in this.Products)
            {
                foreach (ComboFeatures cs in pdt.ComboFeatures)
                {
                    // _allComboNone is set when a combo feature holds anything other than 'none'
                    // in any letter case, or, for TreeView, when it has any combo feature.
                    if (cs.SelectedItem.ToLower() != "none" || pdt.Name == "TreeView")
                    {
                        _allComboNone = true;
                        break;
                    }
                }

                // A product is left out only when its IsChecked holds the value false and
                // _allComboNone is false. A checked or indeterminate (null) product is always
                // added as its name plus '_'. Example: Grid checked and Chart unchecked, with
                // every combo feature 'None', give 'Grid_'.
                TargetProjectConfigurations.SelectedProductList += (!(!pdt.IsChecked.HasValue | _allComboNone) && pdt.IsChecked.Value == false ? string.Empty : pdt.Name + "_");
            }
        }

        /// <summary>
        /// Gets or Sets the product details
        /// </summary>
        public ObservableCollection<Product> UserInterface
        {
            get
            {
                return this._userInterface;
            }

            set
            {
                // Assigning a new collection raises no change notice, so a view bound to the old
                // collection keeps showing it.
                this._userInterface = value;
            }
        }
        #endregion                   

        
        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is copied first so that a subscriber removed between the check and the
            // call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }




        /// <summary>
        /// to call the property changed
        /// </summary>
        /// <param name="propertyName">name of the changed property</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Every bound setter passes its own name as text, and the view matches that text
            // against its binding paths.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Looks up the named property of this instance in debug builds.
        /// </summary>
        /// <param name="propertyName">name of the property</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Calls disappear from non-DEBUG builds. In DEBUG, the name is looked up among this
            // instance's properties and the result is discarded.
            _ = TypeDescriptor.GetProperties(this)[propertyName];
        }
        #endregion

        #region Property change events to notify the property changed

        #region Search Button

        /// <summary>
        /// clear search.
        /// </summary>
        private void ClearSearchTextBox()
        {
            // Hides the clear button and shows the search icon. Setting SearchText to empty then
            // re-filters, so every product shows again.
            this.IsVisibleClearSearch = Visibility.Collapsed;
            this.SearchVisibility = Visibility.Visible;
            SearchText = string.Empty;
        }

        /// <summary>
        /// Created in the constructor around ClearSearchTextBox and enabled there.
        /// </summary>
        public ButtonCommandBinding ClearSearch { get; set; }

        /// <summary>
        /// Shared by all instances: the product names chosen by the last Create, split from the
        /// underscore-joined list.
        /// </summary>
        public static List<string> selectedControls = new List<string>();

        /// <summary>
        /// Shared position of the selected project type. The SelectedProjectType setter writes it,
        /// reads ProjectTypeList at it, and copies it to MainWindowblazor.control.
        /// </summary>
        public static int index = 0;

        /// <summary>
        /// Static flag, set true by the constructor and false by CloseMainWindow.
        /// </summary>
        public static bool isResetControlList = true;

        /// <summary>
        /// Search Visibility
        /// </summary>
        public Visibility IsInvalidSearch
        {
            get
            {
                return this._isInvalidSearch;
            }

            set
            {
                this._isInvalidSearch = value;
                // Visible shows the no-matches message; SearchProducts and the SearchText setter
                // set it.
                this.RaisePropertyChanged("IsInvalidSearch");
            }
        }

        /// <summary>
        /// Gets the close main window command.
        /// </summary>
        /// <value>
        /// The close main window command.
        /// </value>
        public ICommand CloseMainWindowCommand
        {
            get
            {
               if (this._closeMainWindowCommand == null)
                {
                    this._closeMainWindowCommand = new RelayCommand(this.CloseButtonClicked, this.CloseButtonCommandCanExecute);
                }

                return this._closeMainWindowCommand;
            }
        }
        /// <summary>
        /// Opens the documentation page that suits the current platform and mode.
        /// </summary>
        public ICommand HelpButtonCommand
        {
            get
            {
                if (this._helpButtonCommand == null)
                {
                    this._helpButtonCommand = new RelayCommand(this.HelpButtonClicked, this.HelpButtonCommandCanExecute);
                }

                return this._helpButtonCommand;
            }
        }
        /// <summary>
        /// Opens the product home page.
        /// </summary>
        public ICommand SyncfusionButtonCommand
        {
            get
            {
                if (this._syncfusionButtonCommand == null)
                {
                    this._syncfusionButtonCommand = new RelayCommand(this.SyncfusionButtonClicked, this.SyncfusionButtonCommandCanExecute);
                }

                return this._syncfusionButtonCommand;
            }
        }

        /// <summary>
        /// The version entries offered for the Core target after SDK filtering; the setter raises
        /// no change notice.
        /// </summary>
        public ObservableCollection<string> CoreVersions
        {
            get
            {
                return this._coreVersions;
            }

            set
            {
                this._coreVersions = value;
            }
        }

        /// <summary>
        /// A copy of CoreVersions taken once, after filtering in the constructor.
        /// </summary>
        public ObservableCollection<string> SupportedVersions
        {
            get
            {
                return this._supportedVersions;
            }

            set
            {
                this._supportedVersions = value;
            }
        }

        /// <summary>
        /// Edited in place by the project type and interactivity setters, so bound lists follow
        /// collection notices rather than property notices.
        /// </summary>
        public ObservableCollection<string> Authentications
        {
            get
            {
                return this.authentications;
            }

            set
            {
                this.authentications = value;
            }
        }

        /// <summary>
        /// Filled once from the XML; its setter raises no change notice.
        /// </summary>
        public ObservableCollection<string> InteractivityTypes
        {
            get
            {
                return this.interactivityTypes;
            }

            set
            {
                this.interactivityTypes = value;
            }
        }
        /// <summary>
        /// Filled once from the XML. Choosing 'Global' here works together with the chosen type
        /// through the Individual Accounts rule.
        /// </summary>
        public ObservableCollection<string> InteractivityLocations
        {
            get
            {
                return this.interactivityLocations;
            }

            set
            {
                this.interactivityLocations = value;
            }
        }
        #region KB

        /// <summary>
        /// Gets the SupportButton Command
        /// </summary>
        /// <value>
        /// The support button command.
        /// </value>
        public ICommand SupportButtonCommand
        {
            get
            {
                if (this._supportButtonCommand == null)
                {
                    // Shares the always-true check used by the help button.
                    this._supportButtonCommand = new RelayCommand(this.SupportButtonClicked, this.HelpButtonCommandCanExecute);
                }

                return this._supportButtonCommand;
            }
        }

        /// <summary>
        /// SuggestFeature CommandBinding
        /// </summary>
        public ICommand SuggestFeatureButtonCommand
        {
            get
            {
                if (this._suggestFeatureButtonCommand == null)
                {
                    this._suggestFeatureButtonCommand = new RelayCommand(this.SuggestFeatureButtonClicked, this.HelpButtonCommandCanExecute);
                }

                return this._suggestFeatureButtonCommand;
            }
        }

        /// <summary>
        /// Blazor CommandBinding
        /// </summary>
        public ICommand BlazorButtonCommand
        {
            get
            {
                if (this._blazorCommand == null)
                {
                    this._blazorCommand = new RelayCommand(this.BlazorButtonClicked, this.HelpButtonCommandCanExecute);
                }

                return this._blazorCommand;
            }
        }

        /// <summary>
        /// Gets or sets the Product Version
        /// </summary>
        public string TemplateVersion
        {
            get
            {
                return this.templateVersion;
            }

            set
            {
                this.templateVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the _whatNewButtonCommand Command
        /// </summary>
        public ICommand WhatNewButtonCommand
        {
            get
            {
                if (this._whatNewButtonCommand == null)
                {
                    this._whatNewButtonCommand = new RelayCommand(this.WhatNewButtonClicked, this.HelpButtonCommandCanExecute);
                }

                return this._whatNewButtonCommand;
            }
        }

        /// <summary>
        /// Gets or sets the OnlineDemo Command
        /// </summary>
        public ICommand OnlineDemosCommand
        {
            get
            {
                if (this._onlineDemosCommand == null)
                {
                    this._onlineDemosCommand = new RelayCommand(this.OnlineDemosButtonClicked, this.HelpButtonCommandCanExecute);
                }

                return this._onlineDemosCommand;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the _createButtonCommand command.
        /// </summary>
        /// <value>
        /// The _createButtonCommand command.
        /// </value>
        public ICommand CreateButtonCommand
        {
            get
            {
                if (this._createButtonCommand == null)
                {
                    // Create is enabled through CanEnableCreateButton.
                    this._createButtonCommand = new RelayCommand(this.CreateButtonClicked, this.CanEnableCreateButton);
                }

                return this._createButtonCommand;
            }
        }

        /// <summary>
        /// Determines whether this instance [can enable create button].
        /// </summary>
        /// <returns>enable the Createbutton</returns>
        public bool CanEnableCreateButton()
        {
            // Conversions are always allowed. For a new project, Create is blocked when Core 2.0
            // is chosen without its SDK or, for any other core version, when MVC4 is chosen
            // without MVC4 installed.
            bool r = true;
            if (!TargetProjectConfigurations.IsConversionProject)
            {
                // Example: '.NET Core 2.0' becomes '2.0', and the result then depends only on
                // _isDotNetCore20Installed; the MVC test is not reached.
                if (this.TargetCoreVersion.Replace(".NET Core ", "") == "2.0")
                {
                    if (_isDotNetCore20Installed == false)
                        r = false;
                }
                else if (_taregtMVCVersion == "MVC4" && !_isMVC4Installed)
                    r = false;
            }
            return r;
        }
        /// <summary>
        /// Gets or sets the _backButtonCommand command.
        /// </summary>
        /// <value>
        /// The _backButtonCommand command.
        /// </value>
        public ICommand BackButtonCommand
        {
            get
            {
                if (this._backButtonCommand == null)
                {
                    this._backButtonCommand = new RelayCommand(this.BackButtonClicked, this.BackButtonCommandCanExecute);
                }

                return this._backButtonCommand;
            }
        }

        /// <summary>
        /// Gets or sets the _nextButtonCommand command.
        /// </summary>
        /// <value>
        /// The _nextButtonCommand command.
        /// </value>
        public ICommand NextButtonCommand
        {
            get
            {
                if (this._nextButtonCommand == null)
                {
                    this._nextButtonCommand = new RelayCommand(this.NextButtonClicked, this.NextButtonCommandCanExecute);
                }

                return this._nextButtonCommand;
            }
        }



        /// <summary>
        /// Gets or sets the CDNChecked command.
        /// </summary>
        /// <value>
        /// The CDNChecked command.
        /// </value>
        public ICommand CDNChecked
        {
            get
            {
                if (this._CDNChecked == null)
                {
                    // The CDN check box command copies the current CDN value into the static
                    // CDNvalue.
                    this._CDNChecked = new RelayCommand(this.CDNCheckedClicked, this.ButtonCommandCanExecute);
                }

                return this._CDNChecked;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether HTTPS is configured
        /// </summary>
        public bool IsHTTPS
        {
            get
            {
                return this._isHTTPS;
            }

            set
            {
                this._isHTTPS = value;
                this.RaisePropertyChanged("IsHTTPS");
            }
        }

        /// <summary>
        /// Saved as TargetProjectConfigurations.isLocalization by SaveProjectConfigurations.
        /// </summary>
        public bool IsLocalization
        {
            get
            {
                return this._isLocalization;
            }

            set
            {
                this._isLocalization = value;
                this.RaisePropertyChanged("IsLocalization");
            }
        }
        /// <summary>
        /// Saved as TargetProjectConfigurations.IsPWA. Whether the PWA box shows and can be used is
        /// decided in the SelectedProjectType and TargetCoreVersion setters.
        /// </summary>
        public bool IsPWA
        {
            get
            {
                return this._isPWA;
            }

            set
            {
                this._isPWA = value;
                this.RaisePropertyChanged("IsPWA");
            }
        }

        /// <summary>
        /// Holds the sample creator step labels in each TextBlock's Name; the setter raises no
        /// change notice.
        /// </summary>
        public ObservableCollection<TextBlock> TextBlockList
        {
            get
            {
                return this._textBlockList;
            }

            set
            {
                this._textBlockList = value;
            }
        }

        /// <summary>
        /// Provide user to search the Required Feature
        /// </summary>
        /// <param name="filteredText">the Search Text</param>
        private void SearchProducts(string filteredText)
        {
            try
            {
               // selectedProducts is a snapshot of the full list, so UserInterface can be cleared
               // and refilled from it.
               ObservableCollection<Product> selectedProducts = new ObservableCollection<Product>();
                // TempUserInterface keeps every product seen so far. When it has entries,
                // UserInterface is first restored from it, so a new filter starts from the full
                // list rather than from the last result.
                if (TempUserInterface != null && TempUserInterface.Count != 0)
                {
                    UserInterface.Clear();
                    foreach (Product product in TempUserInterface)
                    {
                        if (!UserInterface.Contains(product))
                        {
                            UserInterface.Add(product);
                        }
                    }
                }

                // Leading and trailing spaces are ignored; for example, ' Gri ' filters by 'Gri'.
                filteredText = filteredText.Trim();
                // The first call, while TempUserInterface is still empty, copies the current
                // products into it so that later calls can restore them.
                foreach (Product p in UserInterface)
                {
                    selectedProducts.Add(p);
                    if (!TempUserInterface.Contains(p))
                    {
                        TempUserInterface.Add(p);
                    }
                }

                UserInterface.Clear();
                foreach (Product pdt in selectedProducts)
                {
                    // Matching is a case-insensitive substring test on the name: 'gri' keeps
                    // 'Grid'.
                    if (pdt.Name.ToLower().Contains(filteredText.ToLower()))
                    {
                        if (!UserInterface.Contains(pdt))
                        {
                            UserInterface.Add(pdt);
                        }
                    }


                    // Every product in the snapshot that is checked or indeterminate is added to
                    // the control list's selection, whether or not it passed the filter.
                    if (pdt.IsChecked == true || pdt.IsChecked == null)
                    {
                        MainWindowblazor.controlList.SelectedItems.Add(pdt);
                    }
                }

                // When nothing matches, the invalid-search message shows and the tree hides; any
                // match does the reverse.
                if (UserInterface.Count == 0)
                {
                    this.IsInvalidSearch = Visibility.Visible;
                    this.IsTreeview = Visibility.Hidden;
                }
                else
                {
                    this.IsInvalidSearch = Visibility.Hidden;
                    this.IsTreeview = Visibility.Visible;
                }

                // An empty filter puts back every remembered product and selects each checked one
                // that is not selected yet.
                if (filteredText == string.Empty)
                {
                    foreach (Product product in TempUserInterface)
                    {
                        if (!UserInterface.Contains(product))
                        {
                            UserInterface.Add(product);
                        }

                        if (product.IsChecked == true && !MainWindowblazor.controlList.SelectedItems.Contains(product))
                        {
                            MainWindowblazor.controlList.SelectedItems.Add(product);
                        }
                    }
                }

                 
            }
            catch(Exception exception)
            {
                // Errors here are shown with the Windows Forms message box and are not logged.
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Gets or sets the SearchText
        /// </summary>
        public string SearchText
        {
            get
            {
                return searchText;
            }

            set
            {
                // searchText is static, so every instance shares the filter text. Products are
                // filtered before the visibility flags below are set.
                searchText = value;
                this.SearchProducts(searchText);

                //// search case1: no characters
                if (string.IsNullOrEmpty(searchText))
                {
                    // Empty text shows the product tree and the search icon and hides the clear
                    // button and the invalid-search note. Any other text shows the clear button in
                    // place of the icon.
                    this.IsInvalidSearch = Visibility.Hidden;
                    this.IsTreeview = Visibility.Visible;
                    this.IsVisibleClearSearch = Visibility.Collapsed;
                    this.SearchVisibility= Visibility.Visible;
                }
                else
                {
                    this.IsVisibleClearSearch = Visibility.Visible;
                    this.SearchVisibility = Visibility.Collapsed;
                }

                this.RaisePropertyChanged("SearchText");
            }
        }
        /// <summary>
        /// Gets or sets Classic Name
        /// </summary>
        public string ClassicName
        {
            get
            {
                return this._classicName;
            }

            set
            {
                // Raises no change notice; the constructor writes the field directly.
                this._classicName = value;
            }
        }

        /// <summary>
        /// Gets or sets the assemblies from visibility
        /// </summary>
        public Visibility AssembliesFromVisibility
        {
            get
            {
                return this._assembliesFromVisibility;
            }

            set
            {
                this._assembliesFromVisibility = value;
                this.RaisePropertyChanged("AssembliesFromVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the hosted option visibility
        /// </summary>
        public Visibility IsHostedVisibility
        {
            get
            {
                return this._isHostedVisibility;
            }

            set
            {
                this._isHostedVisibility = value;
                this.RaisePropertyChanged("IsHostedVisibility");
            }
        }
        /// <summary>
        /// Checkbox value of the Host
        /// </summary>
        public bool IsHosted
        {
            get
            {
                return this._isHosted;
            }

            set
            {
                this._isHosted = value;
                this.RaisePropertyChanged("IsHosted");
            }
        }

        /// <summary>
        /// Gets or sets the assets added location.
        /// </summary>
        /// <value>
        /// The assets added location.
        /// </value>
        public List<string> AssetsAddedLocation
        {
            get
            {
                return this._assetsaddedLocation;
            }

            set
            {
                this._assetsaddedLocation = value;
                this.RaisePropertyChanged("AssetsAddedLocation");
            }
        }

        /// <summary>
        /// Gets or sets the assets from visibility
        /// </summary>
        public Visibility AssetsFromVisibility
        {
            get
            {
                return this._assetsFromVisibility;
            }

            set
            {
                this._assetsFromVisibility = value;
                this.RaisePropertyChanged("AssetsFromVisibility");
            }
        }
        /// <summary>
        /// Raises no change notice. SaveProjectConfigurations and TargetCoreVersion read
        /// ProjectTypeList at this index, and TargetCoreVersion treats -1 as no selection.
        /// </summary>
        public int SelectedProjectIndex
        {
            get
            {
                return _selectedprojectIndex;
            }
            set
            {
                _selectedprojectIndex = value;
            }
        }
        /// <summary>
        /// Gets or sets the Selected Project Type
        /// </summary>
        public string SelectedProjectType
        {
            get
            {
                return this._selectedProjectType;
            }

            set
            {
                // The chosen project type drives most Core options. Asset locations, themes, the
                // checked type, hosted and PWA visibility and the authentication choices are all
                // rebuilt here.
                this._selectedProjectType = value;
                // A null value, or the text a ProjectTypesDetails gives through its default
                // ToString, is not a usable name and falls through to the else-if branch below.
                if (_selectedProjectType != null && !_selectedProjectType.ToLower().Equals("blazortemplatestudio.projecttypesdetails"))
                {
                    // The configuration XML is found and read again on each change, using the same
                    // folders and fallback as the constructor.
                    string resourcepath = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles";
                    string sourcepath = string.Empty;
                    if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                        sourcepath = File.Exists(resourcepath + "\\ProjectConfigurations_Blazor.xml") ? resourcepath + "\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations_Blazor.xml";
                    else
                        sourcepath = File.Exists(resourcepath + "\\ProjectConfigurations.xml") ? resourcepath + "\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations.xml";

                    List<XElement> elements = XDocument.Load(sourcepath).Elements("ProjectConfigurations").ToList();
                    List<XElement> list = elements.Elements("AssetLocations").ToList();
                    List<XElement> themeslist = elements.Elements("Themes").ToList();

                    // Asset locations already offered are removed when their SupportedProjectTypes
                    // text lacks the new type. Missing ones are added when supported and, for
                    // 'Installed Location' entries, installed.
                    foreach (XElement AssetLocation in list.Descendants(XName.Get("AssetLocation")))
                    {
                        bool installed = true;

                        if (AssetLocation.Attribute("Name").Value.Contains("Installed Location"))
                        {
                            installed = ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);
                        }

                        if (this.AssetAddedLocation.Contains(AssetLocation.Attribute("Name").Value) == true)
                        {
                            if (!AssetLocation.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType))
                            {
                                this.AssetAddedLocation.Remove(AssetLocation.Attribute("Name").Value);
                            }
                        }
                        else
                        {
                            if (installed && !this.AssetAddedLocation.Contains(AssetLocation.Attribute("Name").Value) && AssetLocation.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType))
                            {
                                this.AssetAddedLocation.Add(AssetLocation.Attribute("Name").Value);
                            }
                        }
                    }

                    if (this.AssetAddedLocation.Count > 0)
                    {
                        // The current asset location is kept if it is still offered; otherwise the
                        // first offered one is chosen. Example: NPM stays when listed, and
                        // otherwise the list's first entry is taken.
                        this.AssetsLocation = this.AssetAddedLocation.Contains(this.AssetsLocation) ? this.AssetsLocation : this.AssetAddedLocation[0];
                    }

                    // The theme name is remembered before the lists are cleared, so the same theme
                    // can be reselected when the new type supports it.
                    var currentThemeName = this.SelectedThemeName;
                    // Both lists are cleared first, so the remove branch runs only when a name
                    // repeats in the XML. Otherwise, a theme is added when its
                    // SupportedProjectTypes text contains the type. The product attribute is not
                    // checked here, and every Theme must carry innercolor.
                    this.ThemesList.Clear();
                    this.DesktopThemes.Clear();
                    foreach (XElement Theme in themeslist.Descendants(XName.Get("Theme")))
                    {
                        var ThemeName = Theme.Attribute(XName.Get("name")).Value.ToString();
                        var DisplayImage = Theme.Attribute(XName.Get("DisplayImage")) != null ? Theme.Attribute(XName.Get("DisplayImage")).Value.ToString() : string.Empty;
                        var ThemeColor = Theme.Attribute(XName.Get("color")).Value.ToString();
                        var ThemeProduct = Theme.Attribute(XName.Get("product")).Value.ToString();
                        var ThemeInnerColor = Theme.Attribute(XName.Get("innercolor")).Value.ToString();
                        if (this.ThemesList.Contains(Theme.Attribute("name").Value) == true)
                        {
                            if (!Theme.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType))
                            {
                                this.ThemesList.Remove(Theme.Attribute("name").Value);
                                this.DesktopThemes.Remove(this.DesktopThemes.Where(i => i.Name == Theme.Attribute("name").Value).Single());
                            }
                        }
                        else
                        {
                            if (!this.ThemesList.Contains(Theme.Attribute("name").Value) && Theme.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType))
                            {
                                this.ThemesList.Add(Theme.Attribute("name").Value);
                                this.DesktopThemes.Add(new Theme
                                {
                                    Name = ThemeName,
                                    Color = ThemeColor,
                                    InnerColor = ThemeInnerColor,
                                    DisplayImagePath = DisplayImage
                                });
                            }
                        }
                    }
                    // Once the window's project type control exists, the index of the matching
                    // entry is stored in both SelectedProjectIndex and the static index, and that
                    // entry is checked. Entries before it are unchecked, and the index is reset to
                    // 0 for each of them.
                    foreach (var pt in ProjectTypeList)
                    {
                        if (_selectedProjectType.Equals(pt.ProjectTypeName))
                        {
                            if(MainWindowblazor.control != null)
                            { 
                            SelectedProjectIndex = index = ProjectTypeList.IndexOf(pt);
                            pt.ProjectTypeChecked = true;
                            }
                            break;
                        }
                        else
                        {
                            if (MainWindowblazor.control != null)
                            {
                                SelectedProjectIndex = index =0;
                                pt.ProjectTypeChecked = false;
                            }
                        }
                    }
                    foreach (Theme theme in DesktopThemes)
                    {
                        if (currentThemeName.Equals(theme.Name))
                        {
                            TargetThemeSelectedIndex = DesktopThemes.IndexOf(theme);
                            break;
                        }
                        else
                        {
                            TargetThemeSelectedIndex = 0;
                        }
                    }
                    // Asset location choices hide for Blazor types, and the hosted option shows
                    // only for WebAssembly types.
                    AssetsFromVisibility = _selectedProjectType.ToLower().Contains("blazor") ? Visibility.Collapsed : Visibility.Visible;
                    this.IsHostedVisibility = _selectedProjectType.ToLower().Contains("webassembly")  ? Visibility.Visible : Visibility.Collapsed;
                    // With more than one type listed, the stored name is replaced by the name at
                    // SelectedProjectIndex, which also updates SelectedProjectNameText.
                    if (ProjectTypeList.Count > 1)
                       _selectedProjectType = SelectedProjectNameText = ProjectTypeList[SelectedProjectIndex].ProjectTypeName;
                }
                else if (SelectedProjectIndex == -1 || SelectedProjectIndex == 0 || _selectedProjectType.ToLower().Equals("blazortemplatestudio.projecttypesdetails"))
                {
                    // Without a usable name, the type at the static index is used, except when
                    // exactly one type is listed and index is 1.
                    if (this.ProjectTypeList.Count >= 1)
                    {
                        if (this.ProjectTypeList.Count != 1 || index != 1)
                            _selectedProjectType = SelectedProjectNameText = ProjectTypeList[index].ProjectTypeName;
                    }
                }

                if (!string.IsNullOrEmpty(_selectedProjectType))
                {
                    // Authentication choices follow the type. WebAssembly drops Windows and offers
                    // Microsoft Identity Platform and Individual Accounts. A Blazor Web App drops
                    // Windows and Microsoft Identity Platform. Any other type offers all three.
                    // Removing an entry that is absent changes nothing.
                    if (_selectedProjectType.ToLower().Contains("webassembly"))
                    {
                        _ = Authentications.Remove("Windows");
                        if (!Authentications.Contains("Microsoft Identity Platform"))
                            Authentications.Add("Microsoft Identity Platform");
                        if (!Authentications.Contains("Individual Accounts"))
                            Authentications.Add("Individual Accounts");
                    }
                    else if (_selectedProjectType.ToLower().Contains("blazor web app"))
                    {
                        _ = Authentications.Remove("Windows");
                        _ = Authentications.Remove("Microsoft Identity Platform");
                    }
                    else
                    {
                        if (!Authentications.Contains("Windows"))
                            Authentications.Add("Windows");
                        if (!Authentications.Contains("Microsoft Identity Platform"))
                            Authentications.Add("Microsoft Identity Platform");
                        if (!Authentications.Contains("Individual Accounts"))
                            Authentications.Add("Individual Accounts");
                    }
                }

                this.RaisePropertyChanged("SelectedProjectType");
                // PWA options are settled in this order. They hide for the Blazor server app type.
                // For the WebAssembly app or a web app on '.NET 8.0', hosting hides and PWA shows
                // only for WebAssembly. Otherwise they show and are enabled when the SDK is recent
                // enough, or show disabled; for targets containing '3.0', neither of those last
                // two branches runs.
                if (SelectedProjectNameText.ToLower().Equals("syncfusion blazor server app"))
                {
                    this.PwaVisibility = Visibility.Collapsed;
                    this.PwaSidebarVisibility = Visibility.Collapsed;
                }
                else if ((SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app") || SelectedProjectNameText.ToLower().Contains("syncfusion blazor web app")) && TargetCoreVersion == ".NET 8.0")
                {
                    IsHostedVisibility = Visibility.Collapsed;
                    if (SelectedProjectNameText.ToLower().Equals("syncfusion blazor webassembly app"))
                    {
                        PwaSidebarVisibility = Visibility.Visible;
                        PwaVisibility = Visibility.Visible;
                    }
                    else
                    {
                        PwaSidebarVisibility = Visibility.Collapsed;
                        PwaVisibility = Visibility.Collapsed;
                    }
                }
                else if (int.Parse(installedSDKVersion.Split('-')[0].Replace(".","")) >= 31102 && !SelectedProjectNameText.ToLower().Equals("syncfusion blazor server app") && !TargetCoreVersion.Contains("3.0"))
                {
                    // This branch acts only once MainWindowblazor.pwaCheckBox exists; before that,
                    // nothing changes.
                    if (MainWindowblazor.pwaCheckBox != null)
                    {
                        this.PwaVisibility = Visibility.Visible;
                        this.PwaSidebarVisibility = Visibility.Visible;
                        MainWindowblazor.pwaCheckBox.IsEnabled = true;
                        MainWindowblazor.configPWACheckBox.IsEnabled = true;
                    }
                }
                else if (!TargetCoreVersion.Contains("3.0"))
                {
                    PwaVisibility = Visibility.Visible;
                    this.PwaSidebarVisibility = Visibility.Visible;
                    // These check boxes are used without a null test, so this branch expects the
                    // window to have already created them.
                    MainWindowblazor.pwaCheckBox.IsEnabled = false;
                    MainWindowblazor.configPWACheckBox.IsEnabled = false;

                }
                // The window's project type control and the name text are brought in line with the
                // static index.
                if (MainWindowblazor.control != null)
                {
                    MainWindowblazor.control.SelectedIndex = index;
                }
                if (ProjectTypeList.Count != 0)
                {
                    SelectedProjectNameText = ProjectTypeList[index].ProjectTypeName;
                }
                // The entry whose name equals the stored type is marked checked, and every other
                // entry is cleared.
                foreach (ProjectTypesDetails pt in this.ProjectTypeList)
                {
                    if (_selectedProjectType.Equals(pt.ProjectTypeName))
                    {
                        pt.ProjectTypeChecked = true;
                    }
                    if (!_selectedProjectType.Equals(pt.ProjectTypeName))
                    {
                        pt.ProjectTypeChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Selected project name
        /// </summary>
        public string SelectedProjectNameText
        {
            get
            {
                // An empty name falls back to the first listed type, so reading it needs a
                // non-empty ProjectTypeList.
                if (string.IsNullOrEmpty(this._selectedProjectNameText))
                {
                    this._selectedProjectNameText = ProjectTypeList[0].ProjectTypeName;
                }

                return this._selectedProjectNameText;
            }

            set
            {
                this._selectedProjectNameText = value;
                this.RaisePropertyChanged("SelectedProjectNameText");
            }
        }

        /// <summary>
        /// Add description for projectType
        /// </summary>
        public string ProjectTypeDescription
        {
            get
            {
                return this._projectTypeDescription;
            }

            set
            {
                this._projectTypeDescription = value;
                this.RaisePropertyChanged("ProjectTypeDescription");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedProjectIamge
        /// </summary>
        public string SelectedProjectImgPath
        {
            get
            {
                // The image path falls back the same way, to the first type's selection image.
                if (string.IsNullOrEmpty(this._selectedProjectImgPath))
                {
                    this._selectedProjectImgPath = ProjectTypeList[0].SelectionImgPath;
                }

                return this._selectedProjectImgPath;
            }

            set
            {
                this._selectedProjectImgPath = value;
                this.RaisePropertyChanged("SelectedProjectImgPath");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedProjectIsChecked
        /// </summary>
        public bool SelectedProjectTypeCheck
        {
            get
            {
                // The getter reports the first type's checked state and overwrites the field with
                // it, so a value set here is replaced on the next read.
                this._ProjectTypeCheck = ProjectTypeList[0].ProjectTypeChecked;
                return this._ProjectTypeCheck;
            }

            set
            {
                this._ProjectTypeCheck = value;
                this.RaisePropertyChanged("SelectedProjectTypeCheck");
            }
        }

        /// <summary>
        /// Gets or sets the assets location.
        /// </summary>
        /// <value>
        /// The assets location.
        /// </value>
        public string AssetsLocation
        {
            get
            {
                return this._assetsLocation;
            }

            set
            {
                // Setting AssetsLocation does not touch the CDN flag; only the AssetLocation
                // property does.
                this._assetsLocation = value;
                this.RaisePropertyChanged("AssetsLocation");
            }
        }

        /// <summary>
        /// Gets or sets the CDN checked value.
        /// </summary>
        /// <value>
        /// The CDN checked value.
        /// </value>
        public bool CDNCheckedValue
        {
            get
            {
                // Reading the value also copies it into TargetProjectConfigurations.CDNLink and
                // the static CDNvalue, so any read keeps the shared settings in step.
                TargetProjectConfigurations.CDNLink = this._CDNCheckedValue;
                MainWindowViewModel.CDNvalue = this._CDNCheckedValue;
                return this._CDNCheckedValue;
            }

            set
            {
                this._CDNCheckedValue = value;
                // Global options are enabled exactly when CDN is off, and turning CDN off also
                // hides the global information item.
                this.EnableGlobalValue = !this.CDNCheckedValue;
                if (this.EnableGlobalValue)
                    this.InfoItemGlobalVisibility = Visibility.Collapsed;
                this.RaisePropertyChanged("CDNCheckedValue");
            }
        }

        /// <summary>
        /// Gets or sets the _enable global value.
        /// </summary>
        /// <value>
        /// The _enable global value.
        /// </value>
        public bool EnableGlobalValue
        {
            get
            {
                return this._enableGlobalValue;
            }

            set
            {
                this._enableGlobalValue = value;
                this.RaisePropertyChanged("EnableGlobalValue");
            }
        }

        /// <summary>
        /// cdn checked clicked
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void CDNCheckedClicked(object parameter)
        {
            // Reading CDNCheckedValue already updates the static value; it is then assigned again
            // here.
            MainWindowViewModel.CDNvalue = this.CDNCheckedValue;
        }

        /// <summary>
        /// Gets or sets the product type lists
        /// </summary>
        public ObservableCollection<string> ProjectTypesListValues
        {
            get
            {
                return this._projecttypes;
            }

            set
            {
                this._projecttypes = value;
                this.RaisePropertyChanged("ProjectTypesListValues");
            }
        }

        /// <summary>
        /// Gets or sets the themes list.
        /// </summary>
        /// <value>
        /// The themes list.
        /// </value>
        public ObservableCollection<string> ThemesList
        {
            get
            {
                return this._themesList;
            }

            set
            {
                this._themesList = value;
                this.RaisePropertyChanged("ThemesList");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether JS olap is needed
        /// </summary>
        public bool IsNeedJSOlap
        {
            get
            {
                return this._isNeedJSOlap;
            }

            set
            {
                this._isNeedJSOlap = value;
                this.RaisePropertyChanged("IsNeedJSOlap");
            }
        }

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        /// <value>
        /// The selected index.
        /// </value>
        public int SelectedIndex
        {
            get
            {
                return this._selectedIndex;
            }

            set
            {
                this._selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Gets or sets the temp product list.
        /// </summary>
        /// <value>
        /// The temp product list.
        /// </value>
        public ObservableCollection<TopLevelProduct> TempProductList
        {
            get
            {
                return this._tempProductList;
            }

            set
            {
                this._tempProductList = value;
            }
        }

        /// <summary>
        /// Gets or sets the product list.
        /// </summary>
        /// <value>
        /// The product list.
        /// </value>
        public ObservableCollection<TopLevelProduct> _ProductList
        {
            get
            {
                return this._productList;
            }

            set
            {
                this._productList = value;
            }
        }

        /// <summary>
        /// Brush for the feature selection step header; blue while that step is active.
        /// </summary>
        public Brush ForegroundColor_FeatureSelection
        {
            get
            {
                return this._foregroundcolor_FeatureSelection;
            }

            set
            {
                this._foregroundcolor_FeatureSelection = value;
                this.RaisePropertyChanged("ForegroundColor_FeatureSelection");
            }
        }

        /// <summary>
        /// Brush for the project preference step header; blue while that step is active.
        /// </summary>
        public Brush ForegroundColor_ProjectPreference
        {
            get
            {
                return this._foregroundcolor_ProjectPreference;
            }

            set
            {
                this._foregroundcolor_ProjectPreference = value;
                this.RaisePropertyChanged("ForegroundColor_ProjectPreference");
            }
        }

        /// <summary>
        /// Shown for new projects and hidden for conversions by the constructor.
        /// </summary>
        public Visibility SampleCreatorVisibility
        {
            get
            {
                return this._sampleCreatorVisibility;
            }

            set
            {
                this._sampleCreatorVisibility = value;
                this.RaisePropertyChanged("SampleCreatorVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the name of the platform.
        /// </summary>
        /// <value>
        /// The name of the platform.
        /// </value>
        public string PlatformName
        {
            get
            {
                return this._platformName;
            }

            set
            {
                this._platformName = value;
            }
        }

        /// <summary>
        /// Gets or sets the core items visibility
        /// </summary>
        public Visibility CoreVisibility
        {
            get
            {
                return this._coreVisibility;
            }

            set
            {
                this._coreVisibility = value;
                this.RaisePropertyChanged("CoreVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the MVC items visibility
        /// </summary>
        public Visibility MVCVisibility
        {
            get
            {
                return this._mvcVisibility;
            }

            set
            {
                this._mvcVisibility = value;
                this.RaisePropertyChanged("MVCVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the information item visibility.
        /// </summary>
        /// <value>
        /// The information item visibility.
        /// </value>
        public Visibility MVCInfoItemVisibility
        {
            get
            {
                return this._mvcInfoItemVisibility;
            }

            set
            {
                this._mvcInfoItemVisibility = value;
                this.RaisePropertyChanged("MVCInfoItemVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the information item visibility.
        /// </summary>
        /// <value>
        /// The information item visibility.
        /// </value>
        public Visibility InfoItemVisibility
        {
            get
            {
                return this._infoItemVisibility;
            }

            set
            {
                this._infoItemVisibility = value;
                this.RaisePropertyChanged("InfoItemVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the validation ASP.NET Core.
        /// </summary>
        /// <value>
        /// The validation ASP.NET Core.
        /// </value>
        public Visibility ValidationASPNETCore
        {
            get
            {
                return this._validationASPNETCore;
            }

            set
            {
                this._validationASPNETCore = value;
                this.RaisePropertyChanged("ValidationASPNETCore");
            }
        }

        /// <summary>
        /// Hidden for Core conversions by the constructor.
        /// </summary>
        public Visibility CDNLinkVisibility
        {
            get
            {
                return this._cdnLinkVisibility;
            }

            set
            {
                this._cdnLinkVisibility = value;
                this.RaisePropertyChanged("CDNLinkVisibility");
            }
        }

        /// <summary>
        /// Starts collapsed; nothing in this class changes it.
        /// </summary>
        public Visibility SepreatorVisiblity
        {
            get
            {
                return this._sepreatorVisiblity;
            }

            set
            {
                this._sepreatorVisiblity = value;
                this.RaisePropertyChanged("SepreatorVisiblity");
            }
        }

        /// <summary>
        /// Gets or sets the information item global visibility.
        /// </summary>
        /// <value>
        /// The information item global visibility.
        /// </value>
        public Visibility InfoItemGlobalVisibility
        {
            get
            {
                return this._infoItemGlobalVisibility;
            }

            set
            {
                this._infoItemGlobalVisibility = value;
                this.RaisePropertyChanged("InfoItemGlobalVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the JS control names.
        /// </summary>
        /// <value>
        /// The JS control names.
        /// </value>
        public ObservableCollection<JSControl> JSControlNames
        {
            get
            {
                return this._jsControlNames;
            }

            set
            {
                this._jsControlNames = value;
                this.RaisePropertyChanged("JSControlNames");
            }
        }

        /// <summary>
        /// Gets or sets the feature view visibility
        /// </summary>
        public Visibility IsFeatureView
        {
            get
            {
                return this._isFeatureView;
            }

            set
            {
                this._isFeatureView = value;
                this.RaisePropertyChanged("IsFeatureView");
            }
        }

        /// <summary>
        /// Gets or sets the project configuration view visibility
        /// </summary>
        public Visibility ProjectConfigurationView
        {
            get
            {
                return this._projectConfiguration;
            }

            set
            {
                this._projectConfiguration = value;
                this.RaisePropertyChanged("ProjectConfigurationView");
            }
        }

        /// <summary>
        /// Gets or sets the window header text.
        /// </summary>
        /// <value>
        /// The window header text.
        /// </value>
        public string WindowHeaderText
        {
            get
            {
                return this._windowHeaderText;
            }

            set
            {
                this._windowHeaderText = value;
            }
        }

        /// <summary>
        /// Gets or sets the SelectAll IsChecked
        /// </summary>
        public bool SelectAllIsChecked
        {
            get
            {
                return this._selectAllIsChecked;
            }

            set
            {
                this._selectAllIsChecked = value;
                this.RaisePropertyChanged("SelectAllIsChecked");
            }
        }

        /// <summary>
        /// Gets or sets the product details
        /// </summary>
        public ObservableCollection<Product> ProductDetails
        {
            get
            {
                return this._productDetails;
            }

            set
            {
                this._productDetails = value;
                this.RaisePropertyChanged("ProductDetails");
            }
        }

        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value>
        /// The products.
        /// </value>
        public ObservableCollection<Product> Products
        {
            get
            {
                return this._products;
            }

            set
            {
                this._products = value;
                this.RaisePropertyChanged("Products");
            }
        }

        /// <summary>
        /// Gets or sets the product selected features.
        /// </summary>
        /// <value>
        /// The product selected features.
        /// </value>
        public ObservableCollection<string> ProductSelectedFeatures
        {
            get
            {
                return this._productSelectedFeatures;
            }

            set
            {
                this._productSelectedFeatures = value;
                this.RaisePropertyChanged("ProductSelectedFeatures");
            }
        }

        /// <summary>
        /// Gets or sets the product selected value.
        /// </summary>
        /// <value>
        /// The product selected value.
        /// </value>
        public Product ProductSelectedValue
        {
            get
            {
                return this._productSelectedValue;
            }

            set
            {
                // When the new value's name matches a ProductDetails entry,
                // ProductSelectedFeatures is refilled with that product's combo feature texts
                // followed by its feature texts. With no match, the list stays as it was.
                this._productSelectedValue = value;
                if (this._productSelectedValue != null)
                {
                    foreach(Product pdt in ProductDetails)
                    {
                        if (pdt.Name.Equals(_productSelectedValue.Name))
                        {
                            this.ProductSelectedFeatures.Clear();
                            // Null entries are skipped in both lists.
                            var test = pdt.ComboFeatures.Cast<ComboFeatures>().Where(cmb => cmb != null).Select(cmb => cmb.Text).ToList();
                            var featureNames = pdt.Feature.Cast<Feature>().Where(chk => chk != null).Select(chk => chk.Text).ToList();
                            foreach (string item in test)
                            {
                                this.ProductSelectedFeatures.Add(item);
                            }

                            foreach (string item in featureNames)
                            {
                                this.ProductSelectedFeatures.Add(item);
                            }
                        }
                    }
                }

                this.RaisePropertyChanged("ProductSelectedValue");
            }
        }

        /// <summary>
        /// Gets or sets the tree view visibility
        /// </summary>
        public Visibility IsTreeview
        {
            get
            {
                return this._isTreeview;
            }

            set
            {
                this._isTreeview = value;
                this.RaisePropertyChanged("IsTreeview");
            }
        }

        /// <summary>
        /// Gets or sets the tempcontrols list.
        /// </summary>
        /// <value>
        /// The tempcontrols list.
        /// </value>
        public ObservableCollection<Product> TempControlsList
        {
            get
            {
                return this.tempcontrolsList;
            }

            set
            {
                this.tempcontrolsList = value;
                this.RaisePropertyChanged("TempControlsList");
            }
        }

        /// <summary>
        /// Reloads the controls list from the samples file.
        /// </summary>
        private void ControlsListReferesh()
        {
            try
            {
                // The list is cleared and replaced by a freshly parsed catalogue. Every product in
                // it is unchecked and labelled 'Add', and any of them found in Products is removed
                // from Products.
                this.UserInterface.Clear();
                //// load samples from XML
                var xmlDocument1 = XDocument.Load(this.resourcepath + "\\BlazorSamples.xml");
                this.UserInterface = _projectWizardBase.GetProductListWithFeatures_SampleCreator(xmlDocument1);
                foreach (Product product in this.UserInterface)
                {
                    product.IsChecked = false;
                    product.Content = "Add";
                    if (this.Products.Contains(product))
                    {
                        Products.Remove(product);
                    }
                }
            }
            catch (Exception exception)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible clear search.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is visible clear search; otherwise, <c>false</c>.
        /// </value>
        public Visibility IsVisibleClearSearch
        {
            get
            {
                return this._isVisibleClearSearch;
            }

            set
            {
                this._isVisibleClearSearch = value;
                this.RaisePropertyChanged("IsVisibleClearSearch");
            }
        }

        /// <summary>
        /// Gets or sets a Search Visibility.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is Invisible Search; otherwise, <c>false</c>.
        /// </value>
        public Visibility SearchVisibility
        {
            get
            {
                return this._isSearchVisibility;
            }

            set
            {
                this._isSearchVisibility = value;
                this.RaisePropertyChanged("SearchVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the conversion items visibility
        /// </summary>
        public Visibility ConversionItemsVisibility
        {
            get
            {
                return this._conversionItemsVisibility;
            }

            set
            {
                this._conversionItemsVisibility = value;
                this.RaisePropertyChanged("NextButtonVisibility");
            }
        }
        /// <summary>
        /// Gets or sets the next button visibility.
        /// </summary>
        /// <value>
        /// The next button visibility.
        /// </value>
        public Visibility NextButtonVisibility
        {
            get
            {
                return this._nextButtonVisibility;
            }

            set
            {
                this._nextButtonVisibility = value;
                this.RaisePropertyChanged("NextButtonVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the create button visibility.
        /// </summary>
        /// <value>
        /// The create button visibility.
        /// </value>
        public Visibility CreateButtonVisibility
        {
            get
            {
                return this._createButtonVisibility;
            }

            set
            {
                this._createButtonVisibility = value;
                this.RaisePropertyChanged("CreateButtonVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the back button visibility.
        /// </summary>
        /// <value>
        /// The back button visibility.
        /// </value>
        public Visibility BackButtonVisibility
        {
            get
            {
                return this._backButtonVisibility;
            }

            set
            {
                this._backButtonVisibility = value;
                this.RaisePropertyChanged("BackButtonVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the pwa visibility.
        /// </summary>
        /// <value>
        /// The PWA visibility.
        /// </value>
        public Visibility PwaVisibility
        {
            get
            {
                return this._pwaVisibility;
            }

            set
            {
                this._pwaVisibility = value;
                this.RaisePropertyChanged("PwaVisibility");
            }
        }
        /// <summary>
        /// Sidebar copy of the PWA option; every place in this class that changes PwaVisibility
        /// changes this one too.
        /// </summary>
        public Visibility PwaSidebarVisibility
        {
            get
            {
                return this._pwaSidebarVisibility;
            }

            set
            {
                this._pwaSidebarVisibility = value;
                this.RaisePropertyChanged("PwaSidebarVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the compress scripts and  CSS visibility.
        /// </summary>
        /// <value>
        /// The compress scripts and  CSS visibility.
        /// </value>
        public Visibility CompressItemsVisibility
        {
            get
            {
                return this._compressItemsVisibility;
            }

            set
            {
                this._compressItemsVisibility = value;
                this.RaisePropertyChanged("CompressItemsVisibility");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MainWindowViewModel"/> is enable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enable; otherwise, <c>false</c>.
        /// </value>
        public bool CanEnable
        {
            get
            {
                return this._canEnable;
            }

            set
            {
                this._canEnable = value;
                this.RaisePropertyChanged("CanEnable");
            }
        }

        /// <summary>
        /// Gets or sets the assembliesadded location.
        /// </summary>
        /// <value>
        /// The assembliesadded location.
        /// </value>
        public ObservableCollection<string> AssembliesAddedLocation
        {
            get
            {
                return this._assembliesaddedLocation;
            }

            set
            {
                this._assembliesaddedLocation = value;
                this.RaisePropertyChanged("AssembliesAddedLocation");
            }
        }

        /// <summary>
        /// Gets or sets the assetadded location.
        /// </summary>
        /// <value>
        /// The assetadded location.
        /// </value>
        public ObservableCollection<string> AssetAddedLocation
        {
            get
            {
                return this._assetaddedLocation;
            }

            set
            {
                this._assetaddedLocation = value;
                this.RaisePropertyChanged("AssetAddedLocation");
            }
        }
        /// <summary>
        /// Gets or sets the selected language list.
        /// </summary>
        /// <value>
        /// The selected language list.
        /// </value>
        public ObservableCollection<string> SelectedLanguageList
        {
            get
            {
                return this._selectedLanguage;
            }

            set
            {
                this._selectedLanguage = value;
                this.RaisePropertyChanged("SelectedLanguageList");
            }
        }

        /// <summary>
        /// Gets or sets the project type list.
        /// </summary>
        /// <value>
        /// The project type list.
        /// </value>
        public ObservableCollection<ProjectTypesDetails> ProjectTypeList
        {
            get
            {
                return this._projecttypesList;
            }

            set
            {
                this._projecttypesList = value;
                this.RaisePropertyChanged("ProjectTypeList");
            }
        }

        /// <summary>
        /// Gets or sets the view engine list.
        /// </summary>
        /// <value>
        /// The view engine list.
        /// </value>
        public ObservableCollection<string> ViewEngineList
        {
            get
            {
                return this._viewEngine;
            }

            set
            {
                this._viewEngine = value;
                this.RaisePropertyChanged("ViewEngineList");
            }
        }

        /// <summary>
        /// Gets or sets the tab selected index in MainWindow.
        /// </summary>
        /// <value>
        /// The tab selected index.
        /// </value>
        public int TabSelectedIndex
        {
            get
            {
                return this._tabSelectedIndex;
            }

            set
            {
                this._tabSelectedIndex = value;
                this.RaisePropertyChanged("TabSelectedIndex");
            }
        }

        /// <summary>
        /// Gets or sets the mvc versions.
        /// </summary>
        /// <value>
        /// The mvc versions.
        /// </value>
        public ObservableCollection<string> MVCVersions
        {
            get
            {
                return this._mvcVersions;
            }

            set
            {
                this._mvcVersions = value;
            }
        }

        /// <summary>
        /// Gets or sets the desktop theme list.
        /// </summary>
        public ObservableCollection<Theme> DesktopThemes
        {
            get
            {
                return this._desktopThemes;
            }

            set
            {
                this._desktopThemes = value;
                RaisePropertyChanged("DesktopThemes");
            }
        }

        /// <summary>
        /// Gets or sets the name of the create button.
        /// </summary>
        /// <value>
        /// The name of the create button.
        /// </value>
        public string CreateButtonName
        {
            get
            {
                return this._createButtonName;
            }

            set
            {
                this._createButtonName = value;
                this.RaisePropertyChanged("CreateButtonName");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to compress script
        /// </summary>
        public bool IsCompressScript
        {
            get
            {
                return this._isCompressScript;
            }

            set
            {
                this._isCompressScript = value;
                this.RaisePropertyChanged("IsCompressScript");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to compress style sheet
        /// </summary>
        public bool IsCompressStyleSheet
        {
            get
            {
                return this._isCompressStyleSheet;
            }

            set
            {
                this._isCompressStyleSheet = value;
                this.RaisePropertyChanged("IsCompressStyleSheet");
            }
        }

        /// <summary>
        /// Gets or sets the height of the ListBox.
        /// </summary>
        /// <value>
        /// The height of the ListBox.
        /// </value>
        public int ListBoxHeight
        {
            get
            {
                return this._listBoxHeight;
            }

            set
            {
                this._listBoxHeight = value;
                this.RaisePropertyChanged("ListBoxHeight");
            }
        }

        /// <summary>
        /// Gets or sets the asset location.
        /// </summary>
        /// <value>
        /// The asset location.
        /// </value>
        public string AssetLocation
        {
            get
            {
                // Reading this while it holds 'Bower' on Core turns the CDN flag off, so a plain
                // read can change state.
                if (this._assetLocation == "Bower" && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    this.CDNCheckedValue = false;
                }

                return this._assetLocation;
            }

            set
            {
                this._assetLocation = value;
                // 'CDN' turns the CDN flag on; 'Bower' and any other value turn it off.
                if (this._assetLocation == "CDN")
                {
                    this.CDNCheckedValue = true;
                }
                else if (this._assetLocation == "Bower")
                {
                    this.CDNCheckedValue = false;
                }
                else
                {
                    this.CDNCheckedValue = false;
                }

                this.RaisePropertyChanged("AssetLocation");
            }
        }

        /// <summary>
        /// Gets or sets the validation content.
        /// </summary>
        /// <value>
        /// The validation content.
        /// </value>
        public string ValidationContent
        {
            get
            {
                return this._validationContent;
            }

            set
            {
                this._validationContent = value;
                this.RaisePropertyChanged("ValidationContent");
            }
        }

        /// <summary>
        /// Gets or sets the validation content.
        /// </summary>
        /// <value>
        /// The validation content.
        /// </value>
        public string GlobalValidationContent
        {
            get
            {
                return this._globalValidationContent;
            }

            set
            {
                this._globalValidationContent = value;
                this.RaisePropertyChanged("GlobalValidationContent");
            }
        }

        /// <summary>
        /// Gets or sets the target language.
        /// </summary>
        public string TargetLanguage
        {
            get
            {
                return this._targetLanguage;
            }

            set
            {
                this._targetLanguage = value;
                // Also updates the shared ProjectConfigurator.targetLanguage: text containing
                // 'Visual Basic' selects Visual Basic, and anything else selects C#.
                ProjectConfigurator.targetLanguage = this._targetLanguage.Contains("Visual Basic") ?  MVCProjectLanguage.VisualBasic :  MVCProjectLanguage.CSharp;
                this.RaisePropertyChanged("TargetLanguage");
            }
        }

        /// <summary>
        /// Gets or sets the tool version.
        /// </summary>
        /// <value>
        /// The tool version.
        /// </value>
        public string ToolVersion
        {
            get
            {
                return this._toolVersion;
            }

            set
            {
                this._toolVersion = value;
                this.RaisePropertyChanged("ToolVersion");
            }
        }

        /// <summary>
        /// Selecting a theme by its index in DesktopThemes copies the theme's name into
        /// SelectedThemeName and builds SelectedThemeImgPath; a negative index only raises the
        /// change.
        /// </summary>
        public int TargetThemeSelectedIndex
        {
            get
            {
                return this._targetThemeSelectedIndex;
            }

            set
            {
                this._targetThemeSelectedIndex = value;
                if (this._targetThemeSelectedIndex >= 0)
                {
                    foreach (Theme item in this.DesktopThemes)
                    {
                        if (this.DesktopThemes.IndexOf(item) == this._targetThemeSelectedIndex)
                        {
                            // Only the matching theme is touched.
                            item.IsSelected = true;
                            this.SelectedThemeName = item.Name;
                            // DisplayImagePath is appended without a separator, so it must begin
                            // with one.
                            this.SelectedThemeImgPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + item.DisplayImagePath;

                        }
                    }
                }

                this.RaisePropertyChanged("TargetThemeSelectedIndex");
            }
        }

        /// <summary>
        /// Gets or sets the target view engine.
        /// </summary>
        /// <value>
        /// The target view engine.
        /// </value>
        public string TargetViewEngine
        {
            get
            {
                return this._targetViewEngine;
            }

            set
            {
                this._targetViewEngine = value;
                this.RaisePropertyChanged("TargetViewEngine");
            }
        }
        /// <summary>
        /// Gets the installed sdk version.
        /// </summary>
        /// <returns>the installed sdk version</returns>
        public string GetInstalledSDKVersion()
        {
            string output;
            Process process = new Process();
            // Runs 'dotnet --version' through cmd.exe with no window and captures standard output.
            process.StartInfo = new ProcessStartInfo("cmd.exe");
            process.StartInfo.Arguments = "/C dotnet --version";
            process.StartInfo.RedirectStandardError = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.EnableRaisingEvents = true;
            process.Start();
            // Waits for the process to exit before reading its output, so the constructor blocks
            // until the CLI returns.
            process.WaitForExit();
            var exitCode = process.ExitCode;
            output = process.StandardOutput.ReadToEnd();
            // Line breaks are removed; for example, '8.0.100' followed by CRLF becomes '8.0.100'.
            output = output.Replace("\r\n", string.Empty);
            return output;
        }
        /// <summary>
        /// Gets or sets the target core version.
        /// </summary>
        /// <value>
        /// The target core version.
        /// </value>
        public string TargetCoreVersion
        {
            get
            {
                // The getter returns _supportedVersion; the _coreVersion field is not used by this
                // property.
                return this._supportedVersion;
            }

            set
            {
                this._supportedVersion = value;
                // A null choice is stored as '1.0', which matches none of the version checks
                // below.
                if (this._supportedVersion == null)
                    this._supportedVersion = "1.0";
                // The 2.0 warning appears only when 2.0 is chosen without its SDK. Any other
                // version hides it, while 2.0 with the SDK leaves it as it was.
                if (this._supportedVersion.Replace(".NET Core ", "") == "2.0")
                {
                    if (_isDotNetCore20Installed == false)
                    {
                        this.InfoItemVisibility = Visibility.Visible;
                        this.ValidationContent = "Unable to create Syncfusion ASP.NET Core 2.0 application since ASP.NET Core 2.0 is not installed on your machine.";
                    }
                }
                else
                {
                    this.InfoItemVisibility = Visibility.Collapsed;
                }

                // Any version text containing '3.0' hides both PWA options.
                if (this._supportedVersion.Contains("3.0")) 
                {
                    this.PwaVisibility = Visibility.Collapsed;
                    this.PwaSidebarVisibility = Visibility.Collapsed;
                }


                string resourcepath = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET MVC\\XmlFiles";
                string sourcepath = string.Empty;
                if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                    sourcepath = File.Exists(resourcepath + "\\ProjectConfigurations_Blazor.xml") ? resourcepath + "\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations_Blazor.xml";
                else
                    sourcepath = File.Exists(resourcepath + "\\ProjectConfigurations.xml") ? resourcepath + "\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations.xml";
                XDocument.Load(sourcepath);
                // selectedProject takes the name at SelectedProjectIndex, or empty text when there
                // is no list or the index is -1.
                this.selectedProject = this.ProjectTypeList.Count != 0 ? (this.SelectedProjectIndex != -1 ? this.ProjectTypeList[this.SelectedProjectIndex].ProjectTypeName : string.Empty) : string.Empty;
                if (ProjectTypeList.Count != 0)
                {
                    // Setting SelectedProjectType runs its whole setter, which rebuilds assets,
                    // themes, authentications and PWA options for the new version. With index -1,
                    // the first type is used.
                    this.SelectedProjectType = this.SelectedProjectIndex != -1 ? this.ProjectTypeList[this.SelectedProjectIndex].ProjectTypeName : this.ProjectTypeList[0].ProjectTypeName;
                }
                // Types up to the selected one are marked: earlier ones are cleared and the match
                // is checked, while later ones are left as they were.
                foreach (ProjectTypesDetails pt in this._projecttypesList)
                {
                    if (this.SelectedProjectType.Equals(pt.ProjectTypeName))
                    {
                        pt.ProjectTypeChecked = true;
                        break;
                    }
                    else
                    {
                        pt.ProjectTypeChecked = false;
                    }
                }
                this.RaisePropertyChanged("TargetCoreVersion");
            }
        }

        /// <summary>
        /// Gets or sets the selected authentication
        /// </summary>
        public string selectedAuthentication
        {
            get
            {
                return this._authentication;
            }

            set
            {
                // SaveProjectConfigurations strips a trailing ' Authentication' from this value
                // when saving.
                this._authentication = value;
                this.RaisePropertyChanged("selectedAuthentication");

            }
        }
        /// <summary>
        /// Choosing 'Server' makes sure Individual Accounts is offered, and any other type removes
        /// it while the location is 'Global'.
        /// </summary>
        public string selectedInteractivitytype
        {
            get
            {


                return this._interactivityType;
            }

            set
            {
                // Example: with the location at 'Global', any type other than 'Server' removes
                // 'Individual Accounts', and choosing 'Server' adds it back at the end of the
                // list.
                if (value.Equals("Server"))
                {
                    if (!Authentications.Contains("Individual Accounts"))
                        Authentications.Add("Individual Accounts");
                }
                else if(!value.Equals("Server") && selectedInteractivityLocation.Equals("Global"))
                {
                    Authentications.Remove("Individual Accounts");
                }
                this._interactivityType = value;
                this.RaisePropertyChanged("selectedInteractivitytype");

            }
        }
        /// <summary>
        /// The location rule mirrors the type rule: 'Global' with a non-Server type removes
        /// Individual Accounts, and every other pair adds it when it is missing.
        /// </summary>
        public string selectedInteractivityLocation
        {
            get
            {


                return this._interactivityLocation;
            }

            set
            {
                if(value.Equals("Global") && !selectedInteractivitytype.Equals("Server"))
                {
                    Authentications.Remove("Individual Accounts");
                }
                else if(!Authentications.Contains("Individual Accounts"))
                    Authentications.Add("Individual Accounts");

                this._interactivityLocation = value;
                this.RaisePropertyChanged("selectedInteractivityLocation");

            }
        }

        /// <summary>
        /// Finds the first descendant along the first-child path that is of the given type
        /// </summary>
        /// <param name="child">child window</param>
        /// <param name="typeAncestor">ancestor type</param>
        /// <returns>returns visual</returns>
        internal static Visual FindChild(Visual child, Type typeAncestor)
        {
            // Only child index 0 is followed at each level, so the search walks one path straight
            // down, never visits siblings, and does not test the starting visual itself.
            DependencyObject current = VisualTreeHelper.GetChild(child, 0);
            while (current != null && !(typeAncestor.IsInstanceOfType(current)))
            {
                current = VisualTreeHelper.GetChild(current, 0);
            }

            // The match is returned as a Visual; a match that is not a Visual gives null.
            return current as Visual;
        }

        /// <summary>
        /// Gets or sets the selected theme image path.
        /// </summary>
        /// <value>
        /// The selected theme image path.
        /// </value>
        public string SelectedThemeImgPath
        {
            get
            {
                if (string.IsNullOrEmpty(this.selectedThemeImgPath))
                {
                    // An empty path falls back to the first DesktopThemes entry, so reading it
                    // needs at least one theme.
                    this.selectedThemeImgPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + this.DesktopThemes[0].DisplayImagePath;
                }

                return this.selectedThemeImgPath;
            }

            set
            {
                this.selectedThemeImgPath = value;
                this.RaisePropertyChanged("SelectedThemeImgPath");
            }
        }

        /// <summary>
        /// Gets or sets the target mvc version.
        /// </summary>
        /// <value>
        /// The target mvc version.
        /// </value>
        public string TargetMVCVersion
        {
            get
            {
                return this._taregtMVCVersion;
            }

            set
            {
                // Saved as SelectedMVCVersion, and checked against MVC4 by CanEnableCreateButton.
                this._taregtMVCVersion = value;
                this.RaisePropertyChanged("TargetMVCVersion");
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
