using System;
using System.Diagnostics;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Resources;
using Syncfusion.VSExtension.Logger;
using WebProjectWizardBase;
using System.Text.RegularExpressions;
using System.Net;
using log4net;
using System.Net.Http;
using NuGet;
using Newtonsoft.Json;

using MigrationWindow = BlazorTemplateStudio.MigrationWindow;
using RelayCommand = BlazorTemplateStudioBase.RelayCommand;
namespace WebProjectTemplate
{
    /// <summary>
    /// Notifies bindings through RaisePropertyChanged, and every notifying setter passes its own
    /// property name as a string literal, so renaming a property means editing that literal as well
    /// or the view stops refreshing.
    /// </summary>
    class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Fields

        ObservableCollection<Theme> _desktopThemes;
        ObservableCollection<string> _mvcVersions;
        ObservableCollection<string> _selectedLanguage;
        ObservableCollection<string> _viewEngine;
        ObservableCollection<string> _assembliesaddedLocation;
        ObservableCollection<string> _assetaddedLocation;
        ObservableCollection<string> authentications;
        ObservableCollection<Product> _productDetails;
        ObservableCollection<TopLevelProduct> _olapProducts;
        ObservableCollection<string> _productSelectedFeatures;
        ObservableCollection<JSControl> _jsControlNames;
        /// <summary>
        /// _productList is what GetSelectedProducts reads when Create is clicked;
        /// ControlsListReferesh refills it from _tempProductList and recomputes each top-level
        /// check state.
        /// </summary>
        ObservableCollection<TopLevelProduct> _productList;
        ObservableCollection<TopLevelProduct> _toplevelProductDetails;
        ObservableCollection<TopLevelProduct> _tempProductList;
        ObservableCollection<Product> tempcontrolsList;
        ObservableCollection<string> _themesList;
        ObservableCollection<string> _coreVersions;

        /// <summary>
        /// Static so it outlives the window: CreateButtonClicked stores the full text of
        /// ASPNETCoreConfiguration.xml here in both the creation and the conversion path.
        /// </summary>
        public static string _tempXMLData;
        /// <summary>
        /// Name of the current theme, kept in step by the TargetThemeSelectedIndex setter; the
        /// SelectedProjectType setter reads it to restore the same theme after it rebuilds
        /// DesktopThemes.
        /// </summary>
        public string SelectedThemeName = "Fluent";
        /// <summary>
        /// Every theme name found in the Themes section, without any product or project-type
        /// filter; filled once by the constructor.
        /// </summary>
        public List<string> DesktopmobileThemes = new List<string>();
        private Visibility _isHostedVisibility = Visibility.Collapsed;
        private string _taregtMVCVersion = "MVC3";
        private string _targetViewEngine = "Razor";
        /// <summary>
        /// Initial index into DesktopThemes. SaveProjectConfigurations indexes DesktopThemes with
        /// this field directly, so it must point at an existing theme by the time Next or Create is
        /// clicked.
        /// </summary>
        private int _targetThemeSelectedIndex = 4;
        List<string> pendingMvc6Controls = new List<string>();
        /// <summary>
        /// Seeded from the static ProjectConfigurator.targetLanguage when the instance is created;
        /// the TargetLanguage setter writes the choice back to that static.
        /// </summary>
        string _targetLanguage = ProjectConfigurator.targetLanguage == MVCProjectLanguage.CSharp ? "Visual C#" : "Visual Basic";
        string _assembliesLocation = "Added From GAC";
        string _assetLocation = "Bower";
        string _authentication = "None";
        string _backupDestinationLocation;
        /// <summary>
        /// Background brush of the backup path box; CanEnableCreateButton switches it between White
        /// for an existing folder and Pink for a missing one.
        /// </summary>
        Brush _pathErrorColor = new BrushConverter().ConvertFromString("White") as Brush;
        string _pathError = string.Empty;
        string _toolVersion;
        List<string> _nuGetVersions;
        string searchText;
        /// <summary>
        /// Label suffix that the constructor clears for a new MVC project and for a conversion on
        /// ASP.NET Core; it only keeps this value for an MVC conversion.
        /// </summary>
        string _classicName = " (Web)";
        string _taregtProjectType = ".NET Core";
        /// <summary>
        /// Holds this value until the constructor assigns TargetCoreVersion through the property,
        /// which is what triggers the project-type rebuild; writing the field directly would skip
        /// that cascade.
        /// </summary>
        string _coreVersion = "1.0";
        string _assetsLocation = "NPM";
        bool _isNeedJSOlap = true;
        private string _createButtonName;
        bool _isCompressStyleSheet = true;
        bool _isCompressScript = true;
        private int _tabSelectedIndex;
        private Product _productSelectedValue;
        int _listBoxHeight = 160;
        string _windowHeaderText = "Project Configuration Wizard";
        private string _validationContent;
        private string _globalValidationContent;
        bool _isMVC3Installed;
        bool _isMVC4Installed;
        bool _isMVC5Installed;
        bool _isMVC6Installed;
        /// <summary>
        /// Set by the TargetCoreVersion setter to the project type name at SelectedProjectIndex
        /// just before the list is cleared, or to empty when the list was empty.
        /// </summary>
        public string selectedProject = string.Empty;
        /// <summary>
        /// Set when no MVC version can be offered; it makes the constructor skip filling view
        /// engines, languages and asset locations.
        /// </summary>
        private bool _isBreak;
        bool _canEnable = true;
        /// <summary>
        /// Gates the conversion run in CreateButtonClicked; nothing in this class assigns it after
        /// this initializer.
        /// </summary>
        bool proceed = true;
        private Brush _foregroundcolor_FeatureSelection;
        private Brush _foregroundcolor_ProjectPreference;
        bool _selectAllIsChecked;
        string resourcesPath;
        private List<string> _assetsaddedLocation;
        private Visibility _nextButtonVisibility;
        private Visibility _createButtonVisibility = Visibility.Collapsed;
        private Visibility _backButtonVisibility = Visibility.Collapsed;
        private Visibility _compressItemsVisibility;
        private Visibility _conversionItemsVisibility;
        private Visibility _isFeatureView;
        private Visibility _projectConfiguration;
        private Visibility _assembliesFromVisibility;
        private Visibility _coreVisibility = Visibility.Collapsed;
        private Visibility _mvcVisibility = Visibility.Collapsed;
        private Visibility _infoItemVisibility = Visibility.Collapsed;
        private Visibility _mvcInfoItemVisibility = Visibility.Collapsed;
        private Visibility _infoItemGlobalVisibility = Visibility.Collapsed;
        private Visibility _validationASPNETCore = Visibility.Collapsed;
        private Visibility _cdnLinkVisibility = Visibility.Collapsed;
        private Visibility _isTreeview;
        private Visibility _sampleCreatorVisibility = Visibility.Collapsed;

        /// <summary>
        /// This instance is used only to show the failure message from the constructor's catch; the
        /// other ProjectWizardBase helpers here are called statically.
        /// </summary>
        ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        RelayCommand _nextButtonCommand;
        RelayCommand _browseButtonCommand;
        RelayCommand _backButtonCommand;
        RelayCommand _createButtonCommand;
        RelayCommand _helpButtonCommand;
        RelayCommand _closeMainWindowCommand;
        private RelayCommand _supportButtonCommand;
        private RelayCommand _suggestFeatureButtonCommand;
        private RelayCommand _whatNewButtonCommand;
        private ICommand _CDNChecked;
        public RelayCommand _clearSearch;
        private ICommand _selectAllOptionIsChecked;
        /// <summary>
        /// Static mirror of the CDN checkbox, refreshed on every read of CDNCheckedValue and by
        /// CDNCheckedClicked, so other code can read it without a reference to this view model.
        /// </summary>
        public static bool CDNvalue;
        public static bool Globalvalue;
        public static bool BowerValue;
        private ItemsControl control;
        private ContentPresenter Element;
        private bool _isNeedSamples;
        private MessageBoxButtonType resourceRemove;

        private Visibility _isVisibleClearSearch = Visibility.Collapsed;

        public ICommand CloseMainWindowCommand
        {
            get
            {
                // Each command is built once on first read, so the binding always gets the same
                // instance; the can-execute delegates used here return true in every case.
                if (_closeMainWindowCommand == null)
                {
                    _closeMainWindowCommand = new RelayCommand(CloseButtonClicked, CloseButtonCommandCanExecute);
                }
                return _closeMainWindowCommand;
            }
        }

        public ICommand BrowseButtonCommand
        {
            get
            {
                if (_browseButtonCommand == null)
                {
                    _browseButtonCommand = new RelayCommand(BrowseLocation, BrowseButtonCommandCanExecute);
                }
                return _browseButtonCommand;
            }
        }

        public ICommand HelpButtonCommand
        {
            get
            {
                if (_helpButtonCommand == null)
                {
                    _helpButtonCommand = new RelayCommand(HelpButtonClicked, HelpButtonCommandCanExecute);
                }
                return _helpButtonCommand;
            }
        }

        public ObservableCollection<string> CoreVersions
        {
            get
            {
                return _coreVersions;
            }
            set
            {
                _coreVersions = value;
            }
        }
        public List<string> NuGetVersions
        {
            get
            {
                return _nuGetVersions;
            }
            set
            {
                _nuGetVersions = value;
            }
        }

        public ICommand SupportButtonCommand
        {
            get
            {
                if (_supportButtonCommand == null)
                {
                    // Support, Suggest Feature and What's New reuse HelpButtonCommandCanExecute,
                    // so all three buttons stay enabled at all times.
                    _supportButtonCommand = new RelayCommand(SupportButtonClicked, HelpButtonCommandCanExecute);
                }
                return _supportButtonCommand;
            }
        }

        public ICommand SuggestFeatureButtonCommand
        {
            get
            {
                if (_suggestFeatureButtonCommand == null)
                {
                    _suggestFeatureButtonCommand = new RelayCommand(SuggestFeatureButtonClicked, HelpButtonCommandCanExecute);
                }
                return _suggestFeatureButtonCommand;
            }
        }

        public ICommand WhatNewButtonCommand
        {
            get
            {
                if (_whatNewButtonCommand == null)
                {
                    _whatNewButtonCommand = new RelayCommand(WhatNewButtonClicked, HelpButtonCommandCanExecute);
                }
                return _whatNewButtonCommand;
            }
        }

        public ICommand CreateButtonCommand
        {
            get
            {
                if (_createButtonCommand == null)
                {
                    // Unlike the other commands, this one has a real can-execute check, and that
                    // check also updates PathError and PathErrorColor whenever WPF asks whether
                    // Create is enabled.
                    _createButtonCommand = new RelayCommand(CreateButtonClicked, CanEnableCreateButton);
                }
                return _createButtonCommand;
            }
        }

        /// <summary>
        /// For a new project it disables Create when the chosen Core version needs an SDK or MVC
        /// version that is missing. For a conversion it checks the backup folder and shows the
        /// result in the path label as a side effect, so the label tracks the typed path each time
        /// WPF re-queries the command.
        /// </summary>
        public bool CanEnableCreateButton()
        {
            bool _canExecute = true;
            if (TargetProjectConfigurations.IsConversionProject == false)
            {
                // Normalizes the display text to a bare number: ".NET Core 2.0" becomes "2.0" and
                // ".NET 6.0" becomes "6.0". The ".NET Core " replacement must run first, or ".NET
                // " would turn ".NET Core 2.0" into "Core 2.0".
                if(TargetCoreVersion.Replace(".NET Core ", "").Replace(".NET ", "") == "2.0")
                {
                    if (!_isDotNetCore20Installed)
                        _canExecute = false;
                }
                else if (_taregtMVCVersion == "MVC4" && _isMVC4Installed != true)
                {
                    // The MVC check is reached only when the Core version is not "2.0"; for an
                    // ASP.NET Core project TargetMVCVersion keeps its default, so this branch only
                    // matters when MVC4 is selected.
                    _canExecute = false;
                }
            }
            else
            {
               
                // The folder is checked only when backup is switched on and the path is non-empty;
                // with backup off, Create stays enabled and the label keeps whatever it last
                // showed.
                if (TargetProjectConfigurations.IsBackup == true && !string.IsNullOrEmpty(TargetProjectConfigurations.BackupDestinationLocation) && !string.IsNullOrEmpty(Path.GetFullPath(TargetProjectConfigurations.BackupDestinationLocation).Trim()))
                {
                    // Path.GetFullPath resolves a relative entry against the process's current
                    // directory before Directory.Exists tests it, so "backup" is checked as a
                    // folder under that directory.
                    if (Directory.Exists(Path.GetFullPath(TargetProjectConfigurations.BackupDestinationLocation).Trim()))
                    {
                        PathErrorColor = new BrushConverter().ConvertFromString("White") as Brush;
                        PathError = "Backup Location";
                        _canExecute = true;
                    }
                    else
                    {
                        PathErrorColor = new BrushConverter().ConvertFromString("Pink") as Brush;
                        PathError = "Invalid Backup Location";
                        _canExecute = false;
                    }

                }
            }
            return _canExecute;
        }
        public string PathError
        {
            get
            {
                return _pathError;
            }
            set
            {
                _pathError = value;
                RaisePropertyChanged("PathError");
            }
        }

        public Brush PathErrorColor
        {
            get
            {
                return _pathErrorColor;
            }
            set
            {
                _pathErrorColor = value;
                RaisePropertyChanged("PathErrorColor");
            }
        }

        public ICommand BackButtonCommand
        {
            get
            {
                if (_backButtonCommand == null)
                {
                    _backButtonCommand = new RelayCommand(BackButtonClicked, BackButtonCommandCanExecute);
                }
                return _backButtonCommand;
            }
        }

        public ICommand NextButtonCommand
        {
            get
            {
                if (_nextButtonCommand == null)
                {
                    _nextButtonCommand = new RelayCommand(NextButtonClicked, NextButtonCommandCanExecute);
                }
                return _nextButtonCommand;
            }
        }


        public ICommand CDNChecked
        {
            get
            {
                if (_CDNChecked == null)
                {
                    _CDNChecked = new RelayCommand(CDNCheckedClicked, ButtonCommandCanExecute);
                }
                return _CDNChecked;
            }
        }

        public string BackupDestinationLocation
        {
            get
            {
                return _backupDestinationLocation;
            }
            set
            {
                _backupDestinationLocation = value;
                // Writes through to the static TargetProjectConfigurations at once, so the
                // constructor's default folder and every browse result are stored even if
                // SaveProjectConfigurations never runs.
                TargetProjectConfigurations.BackupDestinationLocation = _backupDestinationLocation;
                RaisePropertyChanged("BackupDestinationLocation");
            }
        }

        public bool IsBackup
        {
            get
            {
                // Has no backing field; the checkbox reads and writes
                // TargetProjectConfigurations.IsBackup directly, which CanEnableCreateButton also
                // reads.
                return TargetProjectConfigurations.IsBackup;
            }
            set
            {
                TargetProjectConfigurations.IsBackup = value;
                RaisePropertyChanged("IsBackup");
            }
        }

        /// <summary>
        /// Returns false when the name contains any character the OS forbids in file names or any
        /// of the listed punctuation marks. For example, "My$App" fails on '$' and "MyApp" passes.
        /// </summary>
        private bool IsValidProjectName(string fileName)
        {
            char[] invalids = Path.GetInvalidFileNameChars();
            char[] invalids2 = new char[] { '$', '%', '!', '@', '#', '^', '&', '(', ')', '+', '=', '`', '~', '{', '}', '[', ']', ';', ','};
            char[] invalidChars = (from o in Path.GetInvalidFileNameChars()
                            select o).ToArray().Concat(invalids2).ToArray();
            if (fileName.IndexOfAny(invalidChars) > -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises no change notification, so the view only sees a value assigned before it first
        /// reads the property; the constructor is where it is changed.
        /// </summary>
        public string ClassicName
        {
            get
            {
                return _classicName;
            }
            set
            {
                _classicName = value;
            }
        }

        public Visibility AssembliesFromVisibility
        {
            get
            {
                return _assembliesFromVisibility;
            }
            set
            {
                _assembliesFromVisibility = value;
                RaisePropertyChanged("AssembliesFromVisibility");
            }
        }


        public Visibility IsHostedVisibility
        {
            get
            {
                return _isHostedVisibility;
            }
            set
            {
                _isHostedVisibility = value;
                this.RaisePropertyChanged("IsHostedVisibility");
            }
        }

        private bool _isHosted;
        /// <summary>
        /// Reaches TargetProjectConfigurations only through SaveProjectConfigurations; its checkbox
        /// is visible only when the SelectedProjectType setter finds "webassembly" in the type
        /// name.
        /// </summary>
        public bool IsHosted
        {
            get
            {
                return _isHosted;
            }
            set
            {
                _isHosted = value;
                RaisePropertyChanged("IsHosted");
            }
        }

        public List<string> AssetsAddedLocation
        {
            get
            {
                return _assetsaddedLocation;
            }
            set
            {
                _assetsaddedLocation = value;
                RaisePropertyChanged("AssetsAddedLocation");
            }
        }

        private Visibility _assetsFromVisibility;
        public Visibility AssetsFromVisibility
        {
            get
            {
                return _assetsFromVisibility;
            }
            set
            {
                _assetsFromVisibility = value;
                RaisePropertyChanged("AssetsFromVisibility");
            }
        }

        int _selectedprojectIndex;
        /// <summary>
        /// Raises no notification and is not range-checked here. TargetCoreVersion and
        /// SaveProjectConfigurations index ProjectTypeList with it, and only the TargetCoreVersion
        /// setter treats -1 as "use the first entry".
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

        string _selectedProjectType;
        public string SelectedProjectType
        {
            get
            {
                return _selectedProjectType;
            }
            set
            {
                _selectedProjectType = value;
                // Rebuilding runs only for a real type name; null and, in any letter case, the
                // full type name of ProjectTypesDetails are let through unchanged apart from the
                // notification at the end.
                if (_selectedProjectType != null && _selectedProjectType.ToLower().Equals("webprojecttemplate.projecttypesdetails") == false)
                {
                    // The XML is chosen the same way in the constructor and in the
                    // TargetCoreVersion setter: the Core or MVC XmlFiles folder,
                    // ProjectConfigurations_Blazor.xml for the Blazor sub-platform, and a file
                    // directly under Resources when the folder copy is missing. The three places
                    // must stay in step.
                    string xmlfile = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles";
                    string projectConfigurationPath = string.Empty;
                    if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                    {
                        projectConfigurationPath = File.Exists(xmlfile + "\\ProjectConfigurations_Blazor.xml") ? (xmlfile + "\\ProjectConfigurations_Blazor.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations_Blazor.xml";
                    }
                    else
                    {
                        projectConfigurationPath = File.Exists(xmlfile + "\\ProjectConfigurations.xml") ? (xmlfile + "\\ProjectConfigurations.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations.xml";
                    }
                    var projectConfigurations = (from o in XDocument.Load(projectConfigurationPath).Elements("ProjectConfigurations")
                                                 select o).ToList();

                    var assetLocations = (from o in projectConfigurations.Elements("AssetLocations")
                                          select o).ToList();

                    var themeCollections = (from o in projectConfigurations.Elements("Themes")
                                            select o).ToList();
                    // Reconciles the asset list in place rather than rebuilding it. An entry is
                    // removed when its SupportedProjectTypes text no longer contains the type, and
                    // added when it does and is missing. The test is a substring match, so a type
                    // named "Blazor" also matches an attribute that only lists "Blazor
                    // WebAssembly".
                    foreach (XElement AssetLocation in assetLocations.Descendants(XName.Get("AssetLocation")))
                    {
                        bool assetInstalledPath = true;
                        // The "Installed Location" entry may only be added when isEJ2buldInstalled
                        // confirms a local build for this assembly's product version.
                        if (AssetLocation.Attribute("Name").Value.Contains("Installed Location"))
                        {
                            assetInstalledPath = ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString());
                        }
                        if (AssetAddedLocation.Contains(AssetLocation.Attribute("Name").Value) && AssetLocation.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType) == false)
                        {
                            AssetAddedLocation.Remove(AssetLocation.Attribute("Name").Value);
                        }
                        else if (assetInstalledPath == true && AssetAddedLocation.Contains(AssetLocation.Attribute("Name").Value) == false && AssetLocation.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType))
                        {
                            AssetAddedLocation.Add(AssetLocation.Attribute("Name").Value);
                        }
                    }

                    // Removes "Installed Location" even when it was already in the list, because
                    // the loop above only gates additions on the installed check, not entries
                    // already present.
                    if (ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString()) == false)
                    {
                        AssetAddedLocation.Remove("Installed Location");
                    }

                    // Keeps the user's current asset choice when the new list still offers it,
                    // otherwise falls back to the first entry; an empty list leaves AssetsLocation
                    // unchanged.
                    if (AssetAddedLocation.Count > 0)
                    {
                        AssetsLocation = AssetAddedLocation.Contains(AssetsLocation) ? AssetsLocation : AssetAddedLocation[0];
                    }

                    // The theme name is saved before the lists are cleared, because the index
                    // assignments below run the TargetThemeSelectedIndex setter, and that setter
                    // overwrites SelectedThemeName.
                    string tempSelectedTheme = SelectedThemeName;
                    // Both theme lists are cleared and refilled in XML order with only the themes
                    // whose SupportedProjectTypes text contains the selected type.
                    ThemesList.Clear();
                    DesktopThemes.Clear();
                  
                    foreach (XElement theme in themeCollections.Descendants(XName.Get("Theme")))
                    {
                        // The name, color, product and innercolor attributes must exist on every
                        // Theme element, or .Value throws; DisplayImage is optional and becomes an
                        // empty path when it is absent.
                        string themeName = theme.Attribute(XName.Get("name")).Value.ToString();
                        string themeDisplayImage = theme.Attribute(XName.Get("DisplayImage")) != null ? theme.Attribute(XName.Get("DisplayImage")).Value.ToString() : string.Empty;
                        string themeColor = theme.Attribute(XName.Get("color")).Value.ToString();
                        string productName = theme.Attribute(XName.Get("product")).Value.ToString();
                        string themeInnerColor = theme.Attribute(XName.Get("innercolor")).Value.ToString();
                        if (ThemesList.Contains(theme.Attribute("name").Value) && theme.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType) == false)
                        {
                            ThemesList.Remove(theme.Attribute("name").Value);
                            DesktopThemes.Remove(DesktopThemes.Where(i => i.Name == theme.Attribute("name").Value).Single());
                        }
                        else if (ThemesList.Contains(theme.Attribute("name").Value) == false && theme.Attribute("SupportedProjectTypes").Value.Contains(_selectedProjectType))
                        {
                            ThemesList.Add(theme.Attribute("name").Value);
                            DesktopThemes.Add(new Theme()
                            {
                                Name = themeName,
                                Color = themeColor,
                                InnerColor = themeInnerColor,
                                DisplayImagePath = themeDisplayImage
                            });
                        }
                    }
                    // Restores the saved theme by position. For example, with the saved name at
                    // position 2, entries 0 and 1 set the index to 0, then entry 2 sets it to 2
                    // and the loop stops. A name that is no longer offered ends at 0, and an empty
                    // list leaves the index unchanged.
                    foreach (Theme dTheme in DesktopThemes)
                    {
                        if (tempSelectedTheme.Equals(dTheme.Name))
                        {
                            TargetThemeSelectedIndex = DesktopThemes.IndexOf(dTheme);
                            break;
                        }
                        else
                        {
                            TargetThemeSelectedIndex = 0;
                        }
                    }

                    // The asset-source picker is hidden for any type whose name contains "blazor",
                    // and the hosted option is shown only for types containing "webassembly", both
                    // compared in lower case.
                    AssetsFromVisibility = _selectedProjectType.ToLower().Contains("blazor") ? Visibility.Collapsed : Visibility.Visible;
                    IsHostedVisibility = _selectedProjectType.ToLower().Contains("webassembly") ? Visibility.Visible : Visibility.Collapsed;
                }

                #region only for VS2017
                // Under Visual Studio 2017 the Angular and React.js types lose the three
                // account-based options. Other types get all three back, using "Individual User
                // Accounts" as the marker for whether the trio is present.
                if (!string.IsNullOrEmpty(_selectedProjectType) && _selectedProjectType.ToLower().Equals("webprojecttemplate.projecttypesdetails") == false && ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2017)
                {
                    if (_selectedProjectType == "Syncfusion Angular" || _selectedProjectType == "Syncfusion React.js")
                    {
                        Authentications.Remove("Individual User Accounts");
                        Authentications.Remove("Work Or School Accounts");
                        Authentications.Remove("Windows Authentication");
                    }
                    else
                    {
                        if (!Authentications.Contains("Individual User Accounts"))
                        {
                            Authentications.Add("Individual User Accounts");
                            Authentications.Add("Work Or School Accounts");
                            Authentications.Add("Windows Authentication");
                        }
                    }
                }
                #endregion

                #region other than VS2017
                // For other Visual Studio versions, the Angular and React.js types lose
                // "Individual Accounts" while a Core 2.x version is selected; every other case
                // puts it back. A re-added entry goes to the end, so the list order can drift from
                // the XML order.
                if (!string.IsNullOrEmpty(_selectedProjectType) && _selectedProjectType.ToLower().Equals("webprojecttemplate.projecttypesdetails") == false && ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2017)
                {
                    if (_selectedProjectType == "Syncfusion Angular" || _selectedProjectType == "Syncfusion React.js")
                    {
                        if(TargetCoreVersion.Contains(".NET Core 2.2") || TargetCoreVersion.Contains(".NET Core 2.1") || TargetCoreVersion.Contains(".NET Core 2.0"))
                        {
                            Authentications.Remove("Individual Accounts");
                        }
                        else
                        {
                            if (!Authentications.Contains("Individual Accounts"))
                            {
                                Authentications.Add("Individual Accounts");
                            }
                        }
                    }
                    else
                    {
                        if (!Authentications.Contains("Individual Accounts"))
                        {
                            Authentications.Add("Individual Accounts");
                        }
                    }
                }

                // "Windows" marks whether the pair is present: if it is missing, both entries are
                // appended, and for the Angular and React.js types both are removed.
                if (!string.IsNullOrEmpty(_selectedProjectType) && _selectedProjectType.ToLower().Equals("webprojecttemplate.projecttypesdetails") == false && ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2017)
                {
                    if (_selectedProjectType == "Syncfusion Angular" || _selectedProjectType == "Syncfusion React.js")
                    {
                        Authentications.Remove("Microsoft Identity Platform");
                        Authentications.Remove("Windows");
                    }
                    else
                    {
                        if (!Authentications.Contains("Windows"))
                        {
                            Authentications.Add("Microsoft Identity Platform");
                            Authentications.Add("Windows");
                        }
                    }
                }
                #endregion

                // Raised only after all dependent lists are reconciled, so listeners see assets,
                // themes and authentications that already match the new type.
                RaisePropertyChanged("SelectedProjectType");
            }
        }

        string _selectedProjectNameText;
        public string SelectedProjectNameText
        {
            get
            {
                // Falls back to the first project type on first read; ProjectTypeList must then
                // hold at least one entry, or the indexer throws.
                if (string.IsNullOrEmpty(_selectedProjectNameText))
                    _selectedProjectNameText = ProjectTypeList[0].ProjectTypeName;
                return _selectedProjectNameText;
            }
            set
            {
                _selectedProjectNameText = value;
                RaisePropertyChanged("SelectedProjectNameText");
            }
        }

        string _projectTypeDescription;
        public string ProjectTypeDescription
        {
            get
            {
                return _projectTypeDescription;
            }
            set
            {
                _projectTypeDescription = value;
                RaisePropertyChanged("ProjectTypeDescription");
            }
        }



        string _selectedProjectImgPath;
        public string SelectedProjectImgPath
        {
            get
            {
                // Same lazy default as SelectedProjectNameText: the first project type's icon
                // path, which needs a non-empty ProjectTypeList.
                if (string.IsNullOrEmpty(_selectedProjectImgPath))
                    _selectedProjectImgPath = ProjectTypeList[0].SelectionImgPath;
                return _selectedProjectImgPath;
            }
            set
            {
                _selectedProjectImgPath = value;
                RaisePropertyChanged("SelectedProjectImgPath");
            }
        }


        public string AssetsLocation
        {
            get
            {
                return _assetsLocation;
            }
            set
            {
                _assetsLocation = value;
                RaisePropertyChanged("AssetsLocation");
            }
        }

        public bool _CDNCheckedValue;
        public bool CDNCheckedValue
        {
            get
            {
                // Reading the property has side effects: each read copies the value into
                // TargetProjectConfigurations.CDNLink and the static CDNvalue, so whatever reads
                // it keeps both in step.
                TargetProjectConfigurations.CDNLink = _CDNCheckedValue;
                CDNvalue = _CDNCheckedValue;
                return _CDNCheckedValue;
            }
            set
            {
                _CDNCheckedValue = value;
                // Going through the getter here also refreshes CDNLink and CDNvalue. Turning CDN
                // off enables the global option and hides its info text; turning it on only
                // disables the global option.
                EnableGlobalValue = !CDNCheckedValue;
                if (EnableGlobalValue)
                {
                    InfoItemGlobalVisibility = Visibility.Collapsed;
                }
                RaisePropertyChanged("CDNCheckedValue");
            }
        }

        public bool _enableGlobalValue = true;
        public bool EnableGlobalValue
        {
            get
            {
                return _enableGlobalValue;
            }
            set
            {
                _enableGlobalValue = value;
                RaisePropertyChanged("EnableGlobalValue");
            }
        }

        /// <summary>
        /// The property read refreshes TargetProjectConfigurations.CDNLink as well as the static
        /// copy assigned here.
        /// </summary>
        void CDNCheckedClicked(object parameter)
        {
            CDNvalue = CDNCheckedValue;
        }

        public ObservableCollection<string> ThemesList
        {
            get
            {
                return _themesList;
            }
            set
            {
                _themesList = value;
                RaisePropertyChanged("ThemesList");
            }
        }

        public bool IsNeedJSOlap
        {
            get
            {
                return _isNeedJSOlap;
            }
            set
            {
                _isNeedJSOlap = value;
                RaisePropertyChanged("IsNeedJSOlap");
            }
        }
        int _selectedIndex;
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
            }
        }

        ObservableCollection<ProjectTypesDetails> _projecttypesList;
        public ObservableCollection<TopLevelProduct> TempProductList
        {
            get
            {
                return _tempProductList;
            }
            set
            {
                _tempProductList = value;
            }
        }

        /// <summary>
        /// Returns the same collection the constructor creates; ControlsListReferesh clears and
        /// refills it in place, so anything holding the instance sees the new contents without a
        /// property notification.
        /// </summary>
        public ObservableCollection<TopLevelProduct> _ProductList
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

        public Brush ForegroundColor_FeatureSelection
        {
            get
            {
                return _foregroundcolor_FeatureSelection;
            }
            set
            {
                _foregroundcolor_FeatureSelection = value;
                RaisePropertyChanged("ForegroundColor_FeatureSelection");
            }
        }

        public Brush ForegroundColor_ProjectPreference
        {
            get
            {
                return _foregroundcolor_ProjectPreference;
            }
            set
            {
                _foregroundcolor_ProjectPreference = value;
                RaisePropertyChanged("ForegroundColor_ProjectPreference");
            }
        }

        public Visibility SampleCreatorVisibility
        {
            get
            {
                return _sampleCreatorVisibility;
            }
            set
            {
                _sampleCreatorVisibility = value;
                RaisePropertyChanged("SampleCreatorVisibility");
            }
        }

        string _platformName;
        public string PlatformName
        {
            get
            {
                return _platformName;
            }
            set
            {
                _platformName = value;
            }
        }

        public Visibility CoreVisibility
        {
            get
            {
                return _coreVisibility;
            }
            set
            {
                _coreVisibility = value;
                RaisePropertyChanged("CoreVisibility");
            }
        }

        public Visibility MVCVisibility
        {
            get
            {
                return _mvcVisibility;
            }
            set
            {
                _mvcVisibility = value;
                RaisePropertyChanged("MVCVisibility");
            }
        }

        public Visibility MVCInfoItemVisibility
        {
            get
            {
                return _mvcInfoItemVisibility;
            }
            set
            {
                _mvcInfoItemVisibility = value;
                RaisePropertyChanged("MVCInfoItemVisibility");
            }

        }

        public Visibility InfoItemVisibility
        {
            get
            {
                return _infoItemVisibility;
            }
            set
            {
                _infoItemVisibility = value;
                RaisePropertyChanged("InfoItemVisibility");
            }

        }

        public Visibility ValidationASPNETCore
        {
            get
            {
                return _validationASPNETCore;
            }
            set
            {
                _validationASPNETCore = value;
                RaisePropertyChanged("ValidationASPNETCore");
            }

        }
        public Visibility CDNLinkVisibility
        {
            get
            {
                return _cdnLinkVisibility;
            }
            set
            {
                _cdnLinkVisibility = value;
                RaisePropertyChanged("CDNLinkVisibility");
            }

        }

        public Visibility InfoItemGlobalVisibility
        {
            get
            {
                return _infoItemGlobalVisibility;
            }
            set
            {
                _infoItemGlobalVisibility = value;
                RaisePropertyChanged("InfoItemGlobalVisibility");
            }

        }

        public ObservableCollection<JSControl> JSControlNames
        {
            get
            {
                return _jsControlNames;
            }
            set
            {
                _jsControlNames = value;
                RaisePropertyChanged("JSControlNames");
            }
        }

        public Visibility IsFeatureView
        {
            get
            {
                return _isFeatureView;
            }
            set
            {
                _isFeatureView = value;
                RaisePropertyChanged("IsFeatureView");
            }
        }

        public Visibility ProjectConfigurationView
        {
            get
            {
                return _projectConfiguration;
            }
            set
            {
                _projectConfiguration = value;
                RaisePropertyChanged("ProjectConfigurationView");
            }
        }

        public string WindowHeaderText
        {
            get
            {
                return _windowHeaderText;
            }
            set
            {
                _windowHeaderText = value;
            }
        }

        public bool SelectAllIsChecked
        {
            get
            {
                return _selectAllIsChecked;
            }
            set
            {
                _selectAllIsChecked = value;
                RaisePropertyChanged("SelectAllIsChecked");
            }
        }

        public ObservableCollection<Product> ProductDetails
        {
            get
            {
                return _productDetails;
            }
            set
            {
                _productDetails = value;
                RaisePropertyChanged("ProductDetails");
            }
        }

        public ObservableCollection<string> ProductSelectedFeatures
        {
            get
            {
                return _productSelectedFeatures;
            }
            set
            {
                _productSelectedFeatures = value;
                RaisePropertyChanged("ProductSelectedFeatures");
            }
        }

        public Product ProductSelectedValue
        {
            get
            {
                return _productSelectedValue;
            }
            set
            {
                _productSelectedValue = value;
                // A null value leaves ProductSelectedFeatures untouched. Otherwise each product in
                // ProductDetails with the same Name clears the list and refills it, so with
                // duplicate names the last match wins.
                if (_productSelectedValue != null)
                {
                    foreach (var item in ProductDetails)
                    {
                        if (item.Name.Equals(_productSelectedValue.Name))
                        {
                            ProductSelectedFeatures.Clear();
                            // Combo feature texts are added before checkbox feature texts, and
                            // null entries in either collection are skipped.
                            var featurevalue = (from cmb in item.ComboFeatures.Cast<ComboFeatures>()
                                                where cmb != null
                                                select cmb.Text).ToList();
                            var chkFeaturevalue = (from chk in item.Feature.Cast<Feature>()
                                                   where chk != null
                                                   select chk.Text).ToList();
                            foreach (string feature in featurevalue)
                            {
                                ProductSelectedFeatures.Add(feature);
                            }

                            foreach (string chkfeature in chkFeaturevalue)
                            {
                                ProductSelectedFeatures.Add(chkfeature);
                            }
                        }
                    }
                }
                RaisePropertyChanged("ProductSelectedValue");
            }
        }

        public Visibility IsTreeview
        {
            get
            {
                return _isTreeview;
            }
            set
            {
                _isTreeview = value;
                RaisePropertyChanged("IsTreeview");
            }
        }

        public ObservableCollection<Product> TempControlsList
        {
            get
            {
                return tempcontrolsList;
            }
            set
            {
                tempcontrolsList = value;
                RaisePropertyChanged("TempControlsList");
            }
        }



        /// <summary>
        /// Rebuilds the top-level list from TempProductList and derives each parent's check state
        /// from its children. In a conversion a parent is checked when at least one child is.
        /// Otherwise it is three-state: 5 children with 2 checked gives null (indeterminate), 5 of
        /// 5 gives true, and 0 gives false.
        /// </summary>
        private void ControlsListReferesh()
        {
            try
            {

                _ProductList.Clear();
                foreach (TopLevelProduct tem in TempProductList)
                {
                    _ProductList.Add(tem);
                }
                int total = 0;
                int checkedCount = 0;
                foreach (TopLevelProduct TLP in _ProductList)
                {
                    // Both counts are recomputed for each top-level product; a product with no
                    // items has 0 checked and ends up false in either mode.
                    total = TLP.Items.Count;
                    checkedCount = TLP.Items.Where(p => p.IsChecked == true).Select(userInterface => userInterface).Count();
                    if (TargetProjectConfigurations.IsConversionProject == true)
                    {
                        TLP.IsChecked = checkedCount >= 1;
                    }
                    else
                    {
                        if (checkedCount == 0)
                            TLP.IsChecked = false;
                        else if (checkedCount == total)
                            TLP.IsChecked = true;
                        else
                            TLP.IsChecked = null; //indeterminate 
                    }
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }


        public Visibility IsVisibleClearSearch
        {
            get
            {
                return _isVisibleClearSearch;
            }
            set
            {
                _isVisibleClearSearch = value;
                RaisePropertyChanged("IsVisibleClearSearch");
            }
        }

        public Visibility ConversionItemsVisibility
        {
            get
            {
                return _conversionItemsVisibility;
            }
            set
            {
                _conversionItemsVisibility = value;
                RaisePropertyChanged("NextButtonVisibility");
            }
        }

        public Visibility NextButtonVisibility
        {
            get
            {
                return _nextButtonVisibility;
            }
            set
            {
                _nextButtonVisibility = value;
                RaisePropertyChanged("NextButtonVisibility");
            }
        }

        public Visibility CreateButtonVisibility
        {
            get
            {
                return _createButtonVisibility;
            }
            set
            {
                _createButtonVisibility = value;
                RaisePropertyChanged("CreateButtonVisibility");
            }
        }

        public Visibility BackButtonVisibility
        {
            get
            {
                return _backButtonVisibility;
            }
            set
            {
                _backButtonVisibility = value;
                RaisePropertyChanged("BackButtonVisibility");
            }
        }

        public Visibility CompressItemsVisibility
        {
            get
            {
                return _compressItemsVisibility;
            }
            set
            {
                _compressItemsVisibility = value;
                RaisePropertyChanged("CompressItemsVisibility");
            }
        }

        public bool CanEnable
        {
            get
            {
                return _canEnable;
            }
            set
            {
                _canEnable = value;
                RaisePropertyChanged("CanEnable");
            }
        }

        public ObservableCollection<string> AssembliesAddedLocation
        {
            get
            {
                return _assembliesaddedLocation;
            }
            set
            {
                _assembliesaddedLocation = value;
                RaisePropertyChanged("AssembliesAddedLocation");
            }
        }

        public ObservableCollection<string> AssetAddedLocation
        {
            get
            {
                return _assetaddedLocation;
            }
            set
            {
                _assetaddedLocation = value;
                RaisePropertyChanged("AssetAddedLocation");
            }
        }

        public ObservableCollection<string> Authentications
        {
            get
            {
                return authentications;
            }
            set
            {
                authentications = value;
                RaisePropertyChanged("Authentications");
            }
        }

        public ObservableCollection<string> SelectedLanguageList
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                _selectedLanguage = value;
                RaisePropertyChanged("SelectedLanguageList");
            }
        }

        public ObservableCollection<ProjectTypesDetails> ProjectTypeList
        {
            get
            {
                return _projecttypesList;
            }
            set
            {
                _projecttypesList = value;
                RaisePropertyChanged("ProjectTypeList");
            }
        }

        public ObservableCollection<string> ViewEngineList
        {
            get
            {
                return _viewEngine;
            }
            set
            {
                _viewEngine = value;
                RaisePropertyChanged("ViewEngineList");
            }
        }

        /// <summary>
        /// Back sets this to 0 and Next sets it to 1; the constructor starts at 1 when
        /// ProjectConfig.isMvc6 is set.
        /// </summary>
        public int TabSelectedIndex
        {
            get
            {
                return _tabSelectedIndex;
            }
            set
            {
                _tabSelectedIndex = value;
                RaisePropertyChanged("TabSelectedIndex");
            }
        }

        /// <summary>
        /// Raises no notification; the constructor replaces the instance with a reversed copy, so a
        /// binding must read the property after that replacement to see the offered versions.
        /// </summary>
        public ObservableCollection<string> MVCVersions
        {
            get
            {
                return _mvcVersions;
            }
            set
            {
                _mvcVersions = value;
            }
        }

        public ObservableCollection<Theme> DesktopThemes
        {
            get
            {
                return _desktopThemes;
            }
            set
            {
                _desktopThemes = value;
                RaisePropertyChanged("DesktopThemes");
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so each SDK probe has already been
        /// evaluated once, per instance, when the constructor starts filtering Core versions.
        /// </summary>
        private bool _isDotNetCore20Installed = ProjectWizardBase.IsDotNetCore20Installed();
        private bool _isDotNetCore21Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("2.1");
        private bool _isDotNetCore22Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("2.2");
        private bool _isDotNetCore30Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("3.0");
        private bool _isDotNetCore31Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("3.1");
        private bool _isDotNetCore50Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("5.0");
        private bool _isDotNetCore60Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("6.0");
        private bool _isDotNetCore70Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("7.0");
        private bool _isDotNetCore80Installed = ProjectWizardBase.IsDotNetCoreSdkInstalled("8.0");

        public string CreateButtonName
        {
            get
            {
                return _createButtonName;
            }
            set
            {
                _createButtonName = value;
                RaisePropertyChanged("CreateButtonName");
            }
        }

        public bool IsCompressScript
        {
            get
            {
                return _isCompressScript;
            }
            set
            {
                _isCompressScript = value;
                RaisePropertyChanged("IsCompressScript");
            }
        }

        public bool IsCompressStyleSheet
        {
            get
            {
                return _isCompressStyleSheet;
            }
            set
            {
                _isCompressStyleSheet = value;
                RaisePropertyChanged("IsCompressStyleSheet");
            }
        }

        public int ListBoxHeight
        {
            get
            {
                return _listBoxHeight;
            }
            set
            {
                _listBoxHeight = value;
                RaisePropertyChanged("ListBoxHeight");
            }
        }

        public string AssetLocation
        {
            get
            {
                // Reading the property while "Bower" is selected on ASP.NET Core also switches the
                // CDN option off, through the CDNCheckedValue setter.
                if (_assetLocation == "Bower" && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    CDNCheckedValue = false;
                }
                return _assetLocation;
            }
            set
            {
                _assetLocation = value;

                // Only the exact value "CDN" turns the CDN option on; "Bower" and any other
                // location turn it off.
                if (_assetLocation == "CDN")
                {
                    CDNCheckedValue = true;
                }
                else if (_assetLocation == "Bower")
                {
                    CDNCheckedValue = false;
                }
                else
                {
                    CDNCheckedValue = false;
                }

                RaisePropertyChanged("AssetLocation");
            }
        }

        /// <summary>
        /// Raises no notification. It starts as "None", the constructor sets it to the first
        /// authentication for a new Core project, and SaveProjectConfigurations strips a trailing "
        /// Authentication" from it.
        /// </summary>
        public string selectedAuthentication
        {
            get
            {
                return _authentication;
            }
            set
            {

                _authentication = value;
            }
        }

        public string ValidationContent
        {
            get
            {
                return _validationContent;
            }
            set
            {
                _validationContent = value;
                RaisePropertyChanged("ValidationContent");
            }
        }

        public string GlobalValidationContent
        {
            get
            {
                return _globalValidationContent;
            }
            set
            {
                _globalValidationContent = value;
                RaisePropertyChanged("GlobalValidationContent");
            }
        }

        public string TargetLanguage
        {
            get
            {
                return _targetLanguage;
            }
            set
            {
                _targetLanguage = value;
                // Any value containing "Visual Basic" selects the Visual Basic language; every
                // other value, including one that differs only in spelling, selects C#.
                ProjectConfigurator.targetLanguage = _targetLanguage.Contains("Visual Basic") ? MVCProjectLanguage.VisualBasic : MVCProjectLanguage.CSharp;
                RaisePropertyChanged("TargetLanguage");
            }
        }

        public string ToolVersion
        {
            get
            {
                return _toolVersion;
            }
            set
            {
                _toolVersion = value;
                RaisePropertyChanged("ToolVersion");
            }
        }

        public int TargetThemeSelectedIndex
        {
            get
            {
                return _targetThemeSelectedIndex;
            }
            set
            {
                _targetThemeSelectedIndex = value;
                // A negative index, such as -1 when nothing is selected, skips the update. An
                // index past the end matches no theme, so the field changes but the name and image
                // stay as they were.
                if (_targetThemeSelectedIndex >= 0)
                {
                    foreach (Theme themeName in DesktopThemes)
                    {
                        if (DesktopThemes.IndexOf(themeName) == _targetThemeSelectedIndex)
                        {
                            themeName.IsSelected = true;
                            SelectedThemeName = themeName.Name;
                            // The display image path from the XML is appended directly to the
                            // assembly folder, so it has to begin with a path separator to form a
                            // valid file path.
                            SelectedThemeImgPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + themeName.DisplayImagePath;
                        }
                    }
                }
                RaisePropertyChanged("TargetThemeSelectedIndex");

            }
        }

        public string TargetViewEngine
        {
            get
            {
                return _targetViewEngine;
            }
            set
            {
                _targetViewEngine = value;
                RaisePropertyChanged("TargetViewEngine");
            }
        }
        /// <summary>
        /// To show the selected ASP.NET present home page theme image in Projectconfiguration wizard started window.
        /// </summary>
        string selectedThemeImgPath;
        public string SelectedThemeImgPath
        {
            get
            {
                // Defaults to the first theme's image on first read, so DesktopThemes must not be
                // empty by then.
                if (string.IsNullOrEmpty(selectedThemeImgPath))
                {
                    selectedThemeImgPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + DesktopThemes[0].DisplayImagePath;
                }
                return selectedThemeImgPath;
            }
            set
            {
                selectedThemeImgPath = value;
                RaisePropertyChanged("SelectedThemeImgPath");
            }
        }



        public string TargetCoreVersion
        {
            get
            {
                return _coreVersion;
            }
            set
            {
                _coreVersion = value;
                // Shows the 2.0 warning when that SDK is missing and hides the info for any other
                // version; choosing 2.0 with the SDK installed leaves the visibility as it was.
                if (_coreVersion.Replace(".NET Core ", "").Replace(".NET ", "") == "2.0")
                {
                    if (!_isDotNetCore20Installed)
                    {
                        InfoItemVisibility = Visibility.Visible;
                        ValidationContent = "Unable to create Syncfusion .NET Core 2.0 application since .NET Core 2.0 is not installed on your machine.";
                    }
                }
                else
                {
                    InfoItemVisibility = Visibility.Collapsed;
                }

                // Uses the same XML selection as the constructor and the SelectedProjectType
                // setter, so a change to the file layout must be made in all three places.
                string xmlfile = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles";
                string projectConfigurationPath = string.Empty;
                if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                {
                    projectConfigurationPath = File.Exists(xmlfile + "\\ProjectConfigurations_Blazor.xml") ? (xmlfile + "\\ProjectConfigurations_Blazor.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations_Blazor.xml";
                }
                else
                {
                    projectConfigurationPath = File.Exists(xmlfile + "\\ProjectConfigurations.xml") ? (xmlfile + "\\ProjectConfigurations.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations.xml";
                }
                XDocument mainDoc = XDocument.Load(projectConfigurationPath);
                // The previous selection's name is captured before the list is cleared; at
                // construction the list is still empty, so it becomes an empty string.
                selectedProject = ProjectTypeList.Count != 0 ? ProjectTypeList[SelectedProjectIndex].ProjectTypeName : string.Empty;
                ProjectTypeList.Clear();
                foreach (XElement projectType in (from o in (from o in (from o in mainDoc.Elements("ProjectConfigurations").ToList()
                                                                        select o).Elements("ProjectTypes").ToList()
                                                         select o)
                                                  select o).Descendants(XName.Get("ProjectType")))
                {
                    ProjectTypesDetails projectTypeDetails = new ProjectTypesDetails();
                    projectTypeDetails.ProjectTypeName = projectType.Attribute("Name").Value;
                    projectTypeDetails.SelectionImgPath = GetFullPath(projectType.Attribute("Icon").Value);
                    projectTypeDetails.ProjectTypeDescription = projectType.Attribute("Content").Value;
                    // A type is offered when its SupportedCoreVersion text contains the bare
                    // version, its SupportedVSVersion text contains the Visual Studio enum name,
                    // its name does not contain "hosted" in any case, and it is not already
                    // listed. For example, version "6.0" on VS2022 needs both "6.0" and "VS2022"
                    // in those attributes.
                    if (!projectType.Attribute("SupportedCoreVersion").Value.Contains(_coreVersion.Replace(".NET Core ", "").Replace(".NET ", "")) && ProjectTypeList.Any(i => i.ProjectTypeName == projectType.Attribute("Name").Value))
                        ProjectTypeList.Remove(ProjectTypeList.Where(i => i.ProjectTypeName == projectType.Attribute("Name").Value).Single());
                    else if (projectType.Attribute("SupportedCoreVersion").Value.Contains(_coreVersion.Replace(".NET Core ", "").Replace(".NET ", "")) && projectType.Attribute("SupportedVSVersion").Value.Contains(ProjectConfigurator.targetVisualStudioVersion.ToString()) && !ProjectTypeList.Any(i => i.ProjectTypeName == projectType.Attribute("Name").Value) && projectType.Attribute("Name").Value.ToLower().Contains("hosted") == false)
                        ProjectTypeList.Add(projectTypeDetails);
                }

                // The new type is chosen by the old numeric index, not by name, so after filtering
                // the same position may hold a different type; -1 picks the first. The index must
                // be within the rebuilt list, and this assignment starts the assets, themes and
                // authentications cascade.
                SelectedProjectType = SelectedProjectIndex != -1 ? ProjectTypeList[SelectedProjectIndex].ProjectTypeName : ProjectTypeList[0].ProjectTypeName;
                RaisePropertyChanged("TargetCoreVersion");

            }
        }

        /// <summary>
        /// Walks down the first visual child of each element until one of the given type is found
        /// </summary>
        /// <param name="child"></param>
        /// <param name="typeAncestor"></param>
        /// <returns></returns>
        internal static System.Windows.Media.Visual FindChild(System.Windows.Media.Visual child, System.Type typeAncestor)
        {
            // Each step takes child index 0 only, so siblings are never searched.
            // VisualTreeHelper.GetChild throws when an element has no child at that index, so the
            // chain must reach an element of the wanted type.
            DependencyObject obj = VisualTreeHelper.GetChild(child, 0);

            while (obj != null && typeAncestor.IsInstanceOfType(obj) == false)
                obj = VisualTreeHelper.GetChild(obj, 0);

            return obj as System.Windows.Media.Visual;
        }


        public string TargetMVCVersion
        {
            get
            {
                return _taregtMVCVersion;
            }
            set
            {
                _taregtMVCVersion = value;
                RaisePropertyChanged("TargetMVCVersion");
            }
        }

        #endregion

        /// <summary>
        /// Fills every list before the window binds, and any exception is logged and reported as
        /// one generic message, leaving whatever was already built in place.
        /// </summary>
        public MainWindowViewModel()
        {
            try
            {
                // All collections are created before any logic runs, because the TargetCoreVersion
                // and SelectedProjectType setters called later read and modify them.
                DesktopThemes = new ObservableCollection<Theme>();
                MVCVersions = new ObservableCollection<string>();
                ViewEngineList = new ObservableCollection<string>();
                SelectedLanguageList = new ObservableCollection<string>();
                AssembliesAddedLocation = new ObservableCollection<string>();
                AssetsAddedLocation = new List<string>();
                Authentications = new ObservableCollection<string>();
                AssetAddedLocation = new ObservableCollection<string>();
                ProductDetails = new ObservableCollection<Product>();
                _ProductList = new ObservableCollection<TopLevelProduct>();
                CoreVersions = new ObservableCollection<string>();
                NuGetVersions = new List<string>();
                _olapProducts = new ObservableCollection<TopLevelProduct>();
                JSControlNames = new ObservableCollection<JSControl>();
                ThemesList = new ObservableCollection<string>();
                ProjectTypeList = new ObservableCollection<ProjectTypesDetails>();
                ProductSelectedFeatures = new ObservableCollection<string>();
                // Empty feature collections for the placeholder product assigned to
                // ProductSelectedValue further down.
                ObservableCollection<ComboFeatures> comboInner = new ObservableCollection<ComboFeatures>();
                ObservableCollection<Feature> chkInner = new ObservableCollection<Feature>();

                // The two step brushes start with the first step highlighted; Next and Back swap
                // them so the active step stands out.
                ForegroundColor_ProjectPreference = new SolidColorBrush(Color.FromRgb(28, 120, 255));

                ForegroundColor_FeatureSelection = new SolidColorBrush(Colors.Black);

                string productName = string.Empty;
                string productDescription = string.Empty;
                // Fixes the action button's label at construction time from the static conversion
                // flag.
                _createButtonName = TargetProjectConfigurations.IsConversionProject ? "Convert" : "Create";
                _tabSelectedIndex = ProjectConfig.isMvc6 ? 1 : 0;
                PlatformName = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? "ASP.NET Core" : "ASP.NET MVC";
                _compressItemsVisibility = Visibility.Collapsed;
                ToolVersion = "Version " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
                ProjectConfigurationView = Visibility.Visible;
                InfoItemVisibility = Visibility.Collapsed;
                ValidationASPNETCore = Visibility.Collapsed;
                CDNLinkVisibility = Visibility.Visible;
                MVCVisibility = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ? Visibility.Visible : Visibility.Collapsed;
                CoreVisibility = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Visibility.Visible : Visibility.Collapsed;
                // The default backup folder is the user profile's source\repos, created when
                // missing. It is assigned through the property, so TargetProjectConfigurations
                // gets it too.
                BackupDestinationLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "source", "repos");
                if (!Directory.Exists(BackupDestinationLocation))
                {
                    Directory.CreateDirectory(BackupDestinationLocation);
                }

                // A conversion on ASP.NET Core shows the Core validation notice and hides the
                // assembly-source and CDN options.
                if (TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                {
                    ValidationASPNETCore = Visibility.Visible;
                    AssembliesFromVisibility = Visibility.Collapsed;
                    CDNLinkVisibility = Visibility.Collapsed;
                }


                // A new MVC project shows the step navigation, the sample creator and the
                // assembly-source option, and drops the label suffix.
                if (TargetProjectConfigurations.IsConversionProject == false && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                {
                    SampleCreatorVisibility = Visibility.Visible;
                    NextButtonVisibility = Visibility.Visible;
                    ProjectConfigurationView = Visibility.Visible;
                    AssembliesFromVisibility = Visibility.Visible;
                    ClassicName = string.Empty;
                }

                _isFeatureView = Visibility.Visible;
                _projectConfiguration = Visibility.Visible;
                if (PlatformName == "ASP.NET MVC")
                {
                    FindInstalledMVCVersions find = new FindInstalledMVCVersions();
                    // MVC4 counts as installed when the finder returns a non-empty install path
                    // for the target Visual Studio version.
                    _isMVC4Installed = !string.IsNullOrEmpty(find.ASPMVC4InstalledPath(ProjectConfigurator.targetVisualStudioVersion));
                    // MVC5 counts as installed with VS2013 plus an MVC5 path, or with VS2015
                    // present; the branches below only add cases and never unset it.
                    _isMVC5Installed = (find.IsVS2013Installed() && !string.IsNullOrEmpty(find.ASPMVC5InstalledPath())) || find.IsVS2015Installed();
                    // For VS2017, VS2019 and VS2022 targets, MVC5 is also accepted when an
                    // instance in the matching version-range string is found.
                    if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2017)
                    {
                        _isMVC5Installed = (!_isMVC5Installed ? (find.IsVS2017AndHigherInstalled("[15.0,16.0)") ? true : false) : true);
                    }
                    else if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2019)
                    {
                        _isMVC5Installed = (!_isMVC5Installed ? (find.IsVS2017AndHigherInstalled("[16.0,17.0)") ? true : false) : true);
                    }
                    else if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2022)
                    {
                        _isMVC5Installed = (!_isMVC5Installed ? (find.IsVS2017AndHigherInstalled("[17.0,18.0)") ? true : false) : true);
                    }
                    // The MVC6 flag depends only on VS2015 being present.
                    _isMVC6Installed = find.IsVS2015Installed();
                }


                #region Conversion - Protoype

                // Conversion mode hides every step panel and navigation button except Create, and
                // takes the CDN setting already stored in TargetProjectConfigurations.
                if (TargetProjectConfigurations.IsConversionProject)
                {
                    CDNCheckedValue = TargetProjectConfigurations.CDNLink;
                    ConversionItemsVisibility = Visibility.Collapsed;
                    MVCVisibility = Visibility.Collapsed;
                    CoreVisibility = Visibility.Collapsed;
                    NextButtonVisibility = Visibility.Collapsed;
                    BackButtonVisibility = Visibility.Collapsed;
                    SampleCreatorVisibility = Visibility.Collapsed;
                    CompressItemsVisibility = Visibility.Collapsed;
                    ProjectConfigurationView = Visibility.Collapsed;
                    CreateButtonVisibility = Visibility.Visible;
                    // Keeps the suffix only for an MVC conversion; a Core conversion clears it.
                    ClassicName = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ? ClassicName : string.Empty;
                    WindowHeaderText = " Project Conversion - " + PlatformName;

                    // Package versions are fetched only when an internet connection is detected;
                    // otherwise NuGetVersions stays the empty list created above.
                    if (ProjectWizardBase.CheckForInternetConnection())
                    {
                        if (PlatformName.ToLower() == "asp.net core")
                        {

                            // All three calls pass PlatFormName.ASPNETCORE, so
                            // NuGetPackageVersionList always takes its repository branch; each
                            // platform asks for its own package id.
                            NuGetVersions = NuGetPackageVersionList(PlatFormName.ASPNETCORE, "Syncfusion.EJ2.AspNet.Core");
                        }
                        else if (PlatformName.ToLower() == "asp.net mvc")
                        {
                            NuGetVersions = NuGetPackageVersionList(PlatFormName.ASPNETCORE, "Syncfusion.EJ2.JavaScript");
                        }
                        else
                        {
                            NuGetVersions = NuGetPackageVersionList(PlatFormName.ASPNETCORE, "Syncfusion.Blazor");
                        }
                    }
                }
                else
                {
                    // Creation mode shows the step panels and the Create button and builds a
                    // header from the sub-platform or platform name.
                    ProjectConfigurationView = Visibility.Visible;
                    ConversionItemsVisibility = Visibility.Visible;
                    SampleCreatorVisibility = Visibility.Visible;
                    CreateButtonVisibility = Visibility.Visible;
                    WindowHeaderText = ProjectConfigurator.subPlatform.ToLower().Equals("blazor") ? "Syncfusion Blazor project configuration wizard" : PlatformName + " project configuration wizard";
                }
                #endregion

                // In the XAML designer no XML is read; six placeholder products are shown instead.
                if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    string xmlfile = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET MVC\XmlFiles";
                    string projectConfigurationPath = string.Empty;
                    if (!string.IsNullOrEmpty(ProjectConfigurator.subPlatform) && ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                    {
                        projectConfigurationPath = File.Exists(xmlfile + "\\ProjectConfigurations_Blazor.xml") ? (xmlfile + "\\ProjectConfigurations_Blazor.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations_Blazor.xml";
                    }
                    else
                    {
                        projectConfigurationPath = File.Exists(xmlfile + "\\ProjectConfigurations.xml") ? (xmlfile + "\\ProjectConfigurations.xml") : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ProjectConfigurations.xml";
                    }
                    var projectConfigurations = (from o in XDocument.Load(projectConfigurationPath).Elements("ProjectConfigurations")
                                                 select o).ToList();
                    var mvcVersions = (from o in projectConfigurations.Elements("MVCVersions")
                                       select o).ToList();
                    var themeCollections = (from o in projectConfigurations.Elements("Themes")
                                            select o).ToList();

                    var coreVersions = (from o in projectConfigurations.Elements("CoreVersions")
                                        select o).ToList();
                    var authenticationsList = (from o in projectConfigurations.Elements("Authentications")
                                               select o).ToList();
                    var authenticationsListold = (from o in projectConfigurations.Elements("AuthenticationsOld")
                                                  select o).ToList();

                    var viewEngines = (from o in projectConfigurations.Elements("ViewEngines")
                                       select o).ToList();

                    var selectedLanguage = (from o in projectConfigurations.Elements("Languages")
                                            select o).ToList();

                    var assetLocations = (from o in projectConfigurations.Elements("AssetLocations")
                                          select o).ToList();

                    var projectTypes = (from o in projectConfigurations.Elements("ProjectTypes")
                                        select o).ToList();

                    // A placeholder product with an empty name. Its setter finds no match in the
                    // still-empty ProductDetails, so ProductSelectedFeatures stays empty.
                    ProductSelectedValue = new Product()
                    {
                        Name = productName,
                        IsChecked = false,
                        Description = productDescription,
                        ComboFeatures = comboInner,
                        Feature = chkInner
                    };


                    // Collects every theme name, of every product, without the filtering applied
                    // below.
                    foreach (XElement theme in (from o in (from o in projectConfigurations.Elements("Themes").ToList()
                                                           select o)
                                                select o).Descendants(XName.Get("Theme")))
                    {
                        string themeName = theme.Attribute(XName.Get("name")).Value.ToString();
                        DesktopmobileThemes.Add(themeName);
                    }


                    foreach (XElement theme in (from o in themeCollections
                                                select o).Descendants(XName.Get("Theme")))
                    {
                        string themeName = theme.Attribute(XName.Get("name")).Value.ToString();
                        string themeDisplayImage = theme.Attribute(XName.Get("DisplayImage")) != null ? theme.Attribute(XName.Get("DisplayImage")).Value.ToString() : string.Empty;
                        string themeColor = theme.Attribute(XName.Get("color")).Value.ToString();
                        string productName1 = theme.Attribute(XName.Get("product")).Value.ToString();
                        // Only "desktopJS" themes are used. MVC takes all of them, while Core
                        // keeps those whose SupportedProjectTypes text contains the project name
                        // stored in TargetProjectConfigurations.SelectedProject.
                        if (productName1 == "desktopJS" && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                        {
                            string themeInnerColor = theme.Attribute(XName.Get("innercolor")).Value.ToString();
                            DesktopThemes.Add(new Theme()
                            {
                                Name = themeName,
                                Color = themeColor,
                                InnerColor = themeInnerColor,
                                DisplayImagePath = themeDisplayImage
                            });
                            ThemesList.Add(themeName);
                        }
                        else if (productName1 == "desktopJS" && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                        {
                            if (theme.Attribute(XName.Get("SupportedProjectTypes")).Value.ToString().Contains(TargetProjectConfigurations.SelectedProject))
                            {
                                string themeInnerColor = theme.Attribute(XName.Get("innercolor")).Value.ToString();
                                DesktopThemes.Add(new Theme()
                                {
                                    Name = themeName,
                                    Color = themeColor,
                                    InnerColor = themeInnerColor,
                                    DisplayImagePath = themeDisplayImage
                                });
                                ThemesList.Add(themeName);
                            }
                        }
                    }

                    // ThemesList is replaced by a sorted copy while DesktopThemes keeps XML order,
                    // so an index into one does not point at the same theme in the other.
                    ThemesList = new ObservableCollection<string>(ThemesList.OrderBy(h => h));

                    if (PlatformName == "ASP.NET MVC" && TargetProjectConfigurations.IsConversionProject == false)
                    {
                        foreach (XElement mvcVersion in mvcVersions.Descendants(XName.Get("MVCVersion")))
                        {
                            // && binds tighter than ||, so this reads as (MVC5 installed, MVC5
                            // entry and framework not Net40) or (MVC4 installed and MVC4 entry).
                            if (_isMVC5Installed == true && mvcVersion.Value.Contains("MVC5") && ProjectConfigurator.targerFrameworkVersion != ProjectFrameworkVersions.Net40 || _isMVC4Installed == true && mvcVersion.Value.Contains("MVC4"))
                            {
                                MVCVersions.Add(mvcVersion.Value);
                            }
                        }
                        // Reversing puts the last XML entry first, and that first entry becomes
                        // the default MVC version below.
                        MVCVersions = new ObservableCollection<string>(MVCVersions.Reverse());

                        if (MVCVersions.Count > 0)
                        {
                            TargetMVCVersion = MVCVersions[0];
                        }
                        else
                        {
                            // With no MVC version available, the warning is shown, the static
                            // ProjectConfigurator._isProceed is cleared, and _isBreak makes the
                            // rest of the list filling stop.
                            string warningMsg = string.Empty;
                            warningMsg = "Mvc4/Mvc5";
                            MessageBox.Show("Unable to create a Syncfusion project as " + warningMsg + " is not installed on your machine.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                            ProjectConfigurator._isProceed = false;
                            _isBreak = true;
                        }
                    }

                    if (PlatformName == "ASP.NET Core" && TargetProjectConfigurations.IsConversionProject == false)
                    {

                        foreach (XElement coreVersion in coreVersions.Descendants(XName.Get("CoreVersion")))
                        {
                            // Targets other than VS2019 and VS2022 take this path: each version is
                            // added, then dropped again if its SDK probe for 2.0 to 3.1 failed.
                            if (ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2019 && ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2022)
                            {
                                //VS2017 Conditional handled here 
                                if (!CoreVersions.Contains(coreVersion.Value))
                                {
                                    CoreVersions.Add(coreVersion.Value);
                                }
                                if ((coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.0") && !_isDotNetCore20Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.1") && !_isDotNetCore21Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.2") && !_isDotNetCore22Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("3.0") && !_isDotNetCore30Installed) || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("3.1") && !_isDotNetCore31Installed))
                                {
                                    if (CoreVersions.Contains(coreVersion.Value))
                                    {
                                        CoreVersions.Remove(coreVersion.Value);

                                    }
                                }
                                // For a version normalizing to 2.2, 3.0, 3.1, 5.0, 6.0 or 7.0, the
                                // current entry is removed whenever the list holds any of the six
                                // display strings checked, which includes the entry itself when it
                                // was just added under that exact text. Versions outside this set,
                                // such as 2.0 and 2.1, stay when their SDK check passed.
                                if (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("7.0")
                                    || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("6.0")
                                    || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("5.0")
                                    || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("3.1")
                                    || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("3.0")
                                    || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.2"))
                                {
                                    if (CoreVersions.Contains(".NET Core 3.1"))
                                        CoreVersions.Remove(coreVersion.Value);
                                    if (CoreVersions.Contains(".NET Core 3.0"))
                                        CoreVersions.Remove(coreVersion.Value);
                                    if (CoreVersions.Contains(".NET Core 2.2"))
                                        CoreVersions.Remove(coreVersion.Value);
                                    if (CoreVersions.Contains(".NET 5.0"))
                                        CoreVersions.Remove(coreVersion.Value);
                                    if (CoreVersions.Contains(".NET 6.0"))
                                        CoreVersions.Remove(coreVersion.Value);
                                    if (CoreVersions.Contains(".NET 7.0"))
                                        CoreVersions.Remove(coreVersion.Value);
                                }
                            }
                            else
                            {
                                #region VS2019
                                // On VS2019 and VS2022, versions 6.0, 7.0 and 8.0 are offered only
                                // for VS2022, and every other version is added unconditionally;
                                // the SDK check below then removes any version from 2.0 to 8.0
                                // that is not installed.
                                if (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("6.0") || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("7.0") || coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("8.0"))
                                {
                                    if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2022 && !CoreVersions.Contains(coreVersion.Value))
                                    {
                                        CoreVersions.Add(coreVersion.Value);
                                    }

                                }
                                else
                                {
                                    if (!CoreVersions.Contains(coreVersion.Value))
                                    {
                                        CoreVersions.Add(coreVersion.Value);
                                    }
                                }
                                if ((coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.0") && !_isDotNetCore20Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.1") && !_isDotNetCore21Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("2.2") && !_isDotNetCore22Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("3.0") && !_isDotNetCore30Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("3.1") && !_isDotNetCore31Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("5.0") && !_isDotNetCore50Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("6.0") && !_isDotNetCore60Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("7.0") && !_isDotNetCore70Installed)
                                    || (coreVersion.Value.Replace(".NET Core ", "").Replace(".NET ", "").Equals("8.0") && !_isDotNetCore80Installed))
                                {
                                    if (CoreVersions.Contains(coreVersion.Value))
                                    {
                                        CoreVersions.Remove(coreVersion.Value);

                                    }
                                }
                                #endregion
                            }
                        }

                        // Authentications come from the Authentications section for every target
                        // except VS2017, which reads AuthenticationsOld; duplicates are skipped.
                        if (ProjectConfigurator.targetVisualStudioVersion != ProjectVSVersion.VS2017)
                        {
                            foreach (XElement authentication in authenticationsList.Descendants(XName.Get("Authentication")))
                            {
                                if (!Authentications.Contains(authentication.Value))
                                {
                                    Authentications.Add(authentication.Value);
                                }
                            }
                        }

                        if (ProjectConfigurator.targetVisualStudioVersion == ProjectVSVersion.VS2017)
                        {
                            foreach (XElement authentication in authenticationsListold.Descendants(XName.Get("Authentication")))
                            {
                                if (!Authentications.Contains(authentication.Value))
                                {
                                    Authentications.Add(authentication.Value);
                                }
                            }
                        }

                        // This assignment runs the setter, which rebuilds ProjectTypeList and
                        // selects index 0, since SelectedProjectIndex is still 0. If no type
                        // passes the filter, the indexer throws and the constructor's catch
                        // reports it.
                        if (CoreVersions.Count > 0)
                        {
                            TargetCoreVersion = CoreVersions[0];
                        }
                        if (Authentications.Count > 0)
                        {
                            selectedAuthentication = Authentications[0];
                        }
                        // A second pass with the same filter; it only adds types the setter's
                        // rebuild has not listed yet.
                        foreach (XElement projectType in projectTypes.Descendants(XName.Get("ProjectType")))
                        {
                            ProjectTypesDetails projectTypeDetails = new ProjectTypesDetails();
                            projectTypeDetails.ProjectTypeName = projectType.Attribute("Name").Value;
                            projectTypeDetails.SelectionImgPath = GetFullPath(projectType.Attribute("Icon").Value);
                            projectTypeDetails.ProjectTypeDescription = projectType.Attribute("Content").Value;
                            if (projectType.Attribute("SupportedCoreVersion").Value.Contains(TargetCoreVersion.Replace(".NET Core ", "").Replace(".NET ", "")) && projectType.Attribute("SupportedVSVersion").Value.Contains(ProjectConfigurator.targetVisualStudioVersion.ToString()) && !ProjectTypeList.Any(i => i.ProjectTypeName == projectType.Attribute("Name").Value) && projectType.Attribute("Name").Value.ToLower().Contains("hosted") == false)
                                ProjectTypeList.Add(projectTypeDetails);
                        }
                    }

                    // Skipped when no MVC version was found; view engines, languages and asset
                    // locations then stay empty.
                    if (!_isBreak)
                    {
                        foreach (XElement viewEngine in viewEngines.Descendants(XName.Get("ViewEngine")))
                        {
                            if (!ViewEngineList.Contains(viewEngine.Value))
                            {
                                ViewEngineList.Add(viewEngine.Value);
                            }
                        }

                        // A new MVC project does not offer the ASPX view engine; a conversion
                        // keeps it.
                        if (ProjectConfigurator.targetPlatform == TargetPlatform.MVC && TargetProjectConfigurations.IsConversionProject == false)
                        {
                            ViewEngineList.Remove("ASPX");
                        }

                        // Languages are appended in XML order without a duplicate check.
                        foreach (XElement language in selectedLanguage.Descendants(XName.Get("Language")))
                        {
                            SelectedLanguageList.Add(language.Value);
                        }

                        foreach (XElement assetLocation in assetLocations.Descendants(XName.Get("AssetLocation")))
                        {
                            bool assetInstalledPath = true;
                            if (assetLocation.Attribute("Name").Value.Contains("Installed Location"))
                            {
                                assetInstalledPath = ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion.ToString());
                            }
                            // A new Core project keeps only locations whose SupportedProjectTypes
                            // text contains the type chosen through TargetCoreVersion; every other
                            // mode takes all locations whose install check passes.
                            if (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE && TargetProjectConfigurations.IsConversionProject == false)
                            {
                                if (assetInstalledPath == true && assetLocation.Attribute("SupportedProjectTypes").Value.Contains(SelectedProjectType) && !AssetAddedLocation.Contains(assetLocation.Attribute("Name").Value))
                                {
                                    AssetAddedLocation.Add(assetLocation.Attribute("Name").Value);
                                }
                            }
                            else if (assetInstalledPath == true && !AssetAddedLocation.Contains(assetLocation.Attribute("Name").Value))
                            {
                                AssetAddedLocation.Add(assetLocation.Attribute("Name").Value);
                            }
                        }
                        // After the loop, "Installed Location" is dropped when no local build is
                        // found.
                        if (ProjectWizardBase.isEJ2buldInstalled(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) == false)
                        {
                            AssetAddedLocation.Remove("Installed Location");
                        }
                        // The first offered location becomes the default asset source.
                        if (AssetAddedLocation.Count > 0)
                        {
                            AssetsLocation = AssetAddedLocation[0];
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        ProductDetails.Add(
                        new Product()
                        {
                            Name = "UI Item " + i
                        });
                    }
                }

                // _isNeedSamples is never assigned in this class, so each product gets IsAddSample
                // false here.
                foreach (var item in _productDetails)
                {
                    item.IsAddSample = _isNeedSamples ? true : false;
                }



            }
            catch (Exception e)
            {
                // Logs through the shared logger with the solution path and a log4net logger, then
                // shows one generic message in place of the exception text.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                _projectWizardBase.ShowMessage("An Exception has been thrown while Configuring the Project Configuration Wizard.");
            }
        }
        private bool HelpButtonCommandCanExecute()
        {
            return true;
        }

        private bool BrowseButtonCommandCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Returns true in every branch; CreateButtonCommand uses CanEnableCreateButton instead.
        /// </summary>
        private bool CreateButtonCommandCanExecute()
        {
            bool _canExecute = true;
            if (ProductDetails != null)
            {
                var isSelected = from product in (from pdt in (from pdt in ProductDetails.Cast<Product>()
                                                               where pdt.IsChecked == true || pdt.IsChecked == null
                                                               select pdt)
                                                  select pdt)
                                 select product;
                if (TargetProjectConfigurations.IsConversionProject == true)
                {
                    _canExecute = true;
                }
            }

            return _canExecute;
        }
        private bool NextButtonCommandCanExecute()
        {
            return true;
        }
        private bool ButtonCommandCanExecute()
        {
            return true;
        }
        private bool BackButtonCommandCanExecute()
        {
            return true;
        }
        private bool CloseButtonCommandCanExecute()
        {
            return true;
        }
        private bool CanCheckFeature()
        {
            return true;
        }
        private void CloseMainWindow()
        {
            try
            {
                foreach (Window window in Application.Current.Windows)
                {
                    // Closes the first open window whose Name is one of the two wizard names, then
                    // stops looking.
                    if (window.Name == "SyncfusionMVCWeb" || window.Name == "SyncfusionCoreWeb")
                    {
                        window.Close();
                        break;
                    }
                }
            }

            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }

        private void CloseButtonClicked()
        {
            try
            {
                CloseMainWindow();

            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Appends the XML icon path to the folder of the assembly's CodeBase and normalizes the
        /// result through Uri into a string used as an image source. The relative path must start
        /// with a separator, since it is joined by plain concatenation.
        /// </summary>
        private static string GetFullPath(string localPath)
        {
            localPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + localPath).ToString();
            return localPath;
        }

        public List<string> NuGetPackageVersionList(PlatFormName platformName, string packageName)
        {

            List<string> versionList = new List<string>();
            try
            {

                // Blazor, ASP.NET Core and UWP read package versions from a NuGet repository; any
                // other platform asks a web API for release versions.
                if (platformName == PlatFormName.Blazor || platformName == PlatFormName.ASPNETCORE || platformName == PlatFormName.UWP)
                {
                    //Loads the local NuGet server
                    var projectConfigurations = (from o in XDocument.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                        + @"\Resources\ASP.NET Core\XmlFiles\ProjectConfigurations_Blazor.xml").Elements("ProjectConfigurations")
                                                 select o).ToList();

                    // The feed address always comes from the Core Blazor XML; FirstOrDefault
                    // returns null when the element is missing, and .Value then throws into the
                    // catch below.
                    var nugetFeedLink = (from o in projectConfigurations.Elements("NuGetFeedLink")
                                         select o).FirstOrDefault();

                    string localNugetServer = nugetFeedLink.Value;

                    IPackageRepository repo;

                    // Only a package id containing "syncfusion.blazor" in lower case uses that
                    // feed; every other id goes to the public NuGet v2 endpoint.
                    if(packageName.ToLower().Contains("syncfusion.blazor"))
                        repo = NuGet.PackageRepositoryFactory.Default.CreateRepository(localNugetServer);
                    else
                        repo = NuGet.PackageRepositoryFactory.Default.CreateRepository("https://packages.nuget.org/api/v2");

                    //Loads the packages in the server
                    List<SemanticVersion> versions = PackageRepositoryExtensions.FindPackagesById(repo, packageName).Select(p => p.Version).ToList();
                    // Walks the versions from last to first; a special version of exactly "beta"
                    // keeps a "-beta" suffix, and any other special version is listed without a
                    // suffix.
                    for (int i = versions.Count - 1; i >= 0; i--)
                    {
                        if (versions[i].SpecialVersion.Equals("beta"))
                        {
                            versionList.Add(versions[i].Version.ToString() + "-beta");
                        }
                        else
                        {
                            versionList.Add(versions[i].Version.ToString());
                        }
                    }


                }
                else
                {
                    // The packageName parameter is reused to hold the API base URL, and the
                    // release list is requested with a bearer token from GetAccessToken.
                    packageName = "https://websiteapi.syncfusion.com/";
                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(packageName + "release-version/get/studio");
                    // If GetAccessToken returns null, reading AccessToken on the next line throws,
                    // and the catch returns the list collected so far, which is empty here.
                    var accessToken = GetAccessToken(packageName, "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET");
                    request.Headers.Add("Authorization", "Bearer " + accessToken.AccessToken);
                    request.ContentType = "application/json";
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    string fullString = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    // Each match is a four-part version followed lazily by text up to a double
                    // quote, so any label between the version and the quote is kept in the match.
                    foreach (Match match in Regex.Matches(fullString, @"[\d]{1,2}\.[\d]\.[\d]\.[\d]{1,2}(?:(?:.*?\r?\n*\s*)*)" + '"'))
                    {
                        if (Convert.ToInt32(match.Value.Split('.')[0]) == 16)
                        {
                            if (Convert.ToInt32(match.Value.Split('.')[1]) > 2)
                            {
                                versionList.Add(match.Value.Replace("\"", string.Empty).Replace(" - Beta", "-beta").Replace("." + match.Value.Split('.')[2] + ".", "."));
                            }
                        }
                        else if (Convert.ToInt32(match.Value.Split('.')[0]) > 16)
                        {
                            versionList.Add(match.Value.Replace("\"", string.Empty).Replace(" - Beta", "-beta").Replace("." + match.Value.Split('.')[2] + ".", "."));
                        }
                    }

                }

                // Ordered descending as plain strings, compared character by character rather than
                // as numbers; for example "18.2.44" comes before "18.1.42".
                versionList = versionList != null && versionList.Count > 0 ? versionList.OrderByDescending(version => version).ToList() : versionList;
                return versionList;
            }
            catch (Exception) 
            {
                // On any failure the caller gets whatever was gathered before the error, unsorted,
                // and never an exception.
                return versionList;
            }
        }
        /// <summary>
        /// Posts a client-credentials form with grant_type, client_id and client_secret to the base
        /// URL plus "token" and maps the JSON reply onto Token. It blocks the calling thread on
        /// .Result and returns null on any exception.
        /// </summary>
        public static Token GetAccessToken(string apiBaseUrl, string clientId, string clientSecret)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, apiBaseUrl + "token");
                var collection = new List<KeyValuePair<string, string>>();
                collection.Add(new KeyValuePair<string, string>("grant_type", "client_credentials"));
                collection.Add(new KeyValuePair<string, string>("client_id", clientId));
                collection.Add(new KeyValuePair<string, string>("client_secret", clientSecret));
                request.Content = new FormUrlEncodedContent(collection);
                var client = new System.Net.Http.HttpClient();
                var response = client.SendAsync(request).Result;
                var responseContent = response.Content.ReadAsStringAsync().Result;
                var token = JsonConvert.DeserializeObject<Token>(responseContent);
                return token;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void BrowseLocation()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = BackupDestinationLocation;
            dialog.ShowDialog();
            // ShowDialog's result is not checked; on cancel SelectedPath keeps the seeded value,
            // so the assignment just stores the same path again through the property.
            if (dialog.SelectedPath != null && dialog.SelectedPath != "")
            {
                BackupDestinationLocation = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Picks the documentation page by platform, Blazor sub-platform and conversion mode, then
        /// opens it with the default handler.
        /// </summary>
        private void HelpButtonClicked()
        {
            string url = string.Empty;
            if (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
            {
                if (ProjectConfigurator.subPlatform.ToLower().Equals("blazor"))
                {
                    url = TargetProjectConfigurations.IsConversionProject ? @"https://blazor.syncfusion.com/documentation/visual-studio-integration/visual-studio-extensions/convert-project/"
                        : @"https://blazor.syncfusion.com/documentation/visual-studio-integration/visual-studio-extensions/create-project/";
                }
                else
                {
                    url = TargetProjectConfigurations.IsConversionProject ? @"https://ej2.syncfusion.com/aspnetcore/documentation/visual-studio-integration/convert-project"
                        : @"https://ej2.syncfusion.com/aspnetcore/documentation/visual-studio-integration/create-project";
                }
            }
            else
            {
                url = TargetProjectConfigurations.IsConversionProject ? @"https://ej2.syncfusion.com/aspnetmvc/documentation/visual-studio-integration/convert-project"
                    : @"https://ej2.syncfusion.com/aspnetmvc/documentation/visual-studio-integration/create-project";
            }

            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);

                // If the shell launch fails, the error is logged and the URL is passed to the
                // browser executable named in the call.
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// Same launch-with-fallback pattern as HelpButtonClicked, for the support page.
        /// </summary>
        private void SupportButtonClicked()
        {
            string url = string.Empty;

            url = @"https://www.syncfusion.com/support/directtrac/incidents/newincident";
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// Same launch-with-fallback pattern, for the feedback page.
        /// </summary>
        private void SuggestFeatureButtonClicked()
        {
            string url = string.Empty;

            url = @"https://www.syncfusion.com/feedback";
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// Same launch-with-fallback pattern, for the release-notes page.
        /// </summary>
        private void WhatNewButtonClicked()
        {
            string url = string.Empty;

            url = @"https://www.syncfusion.com/products/whatsnew";
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                Process.Start("iexplore.exe", url);
            }
        }

        /// <summary>
        /// Returns the most recently added window owned by the main window, or the main window
        /// itself when it owns none; with two owned windows it returns OwnedWindows[1].
        /// </summary>
        private object GetImmediateWindowOwner()
        {
            int t = Application.Current.MainWindow.OwnedWindows.Count;
            if (t <= 0)
            {
                return Application.Current.MainWindow;
            }
            return Application.Current.MainWindow.OwnedWindows[t - 1];
        }

        /// <summary>
        /// Static so other code can read it after the window closes; each Create click replaces it
        /// with a new list.
        /// </summary>
        public static List<string> selectedControls = new List<string>();

        public void CreateButtonClicked()
        {
            selectedControls = new List<string>();
            try
            {
                // A new project records its choices and returns, so the conversion block below
                // never runs for it.
                if (TargetProjectConfigurations.IsConversionProject == false)
                {
                    if ((ProjectConfigurator.targetPlatform == TargetPlatform.MVC || ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE))
                    {
                        GetSelectedProducts();
                        // With nothing checked, the product list becomes "Common".
                        if (string.IsNullOrEmpty(TargetProjectConfigurations.SelectedProductList))
                        {
                            TargetProjectConfigurations.SelectedProductList += "Common";
                        }

                        // Saves before closing so TargetProjectConfigurations holds the final
                        // choices when the window goes away.
                        SaveProjectConfigurations();
                        CloseMainWindow();
                        // The whole underscore-joined string goes in as one entry, for example
                        // "Grid_Chart_".
                        selectedControls.Add(TargetProjectConfigurations.SelectedProductList);
                        XDocument document = new XDocument();
                        resourcesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles\";
                        // The Core XmlFiles configuration text is stored even when the target
                        // platform is MVC.
                        _tempXMLData = XDocument.Load(resourcesPath + "ASPNETCoreConfiguration.xml").ToString();
                        return;
                    }
                }
                if (TargetProjectConfigurations.IsConversionProject == true)
                {
                    if ((ProjectConfigurator.targetPlatform == TargetPlatform.MVC || ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE))
                    {
                        // The type recorded in TargetProjectConfigurations is copied to
                        // ProjectConfigurator before saving, and the conversion call below reads
                        // it there.
                        ProjectConfigurator.selectedProjectType = TargetProjectConfigurations.SelectedProject;
                        SaveProjectConfigurations();
                        XDocument document = new XDocument();
                        resourcesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles\";
                        _tempXMLData = XDocument.Load(resourcesPath + "ASPNETCoreConfiguration.xml").ToString();
                        string projectPath = Path.GetDirectoryName(TargetProjectConfigurations.Project.FullName);
                        // TargetProjectConfigurations.Project must be set by this point, because
                        // its FullName is read above and it is passed to WizardImplementation.
                        if (proceed)
                        {
                            CloseMainWindow();
                            List<string> obj = new List<string>();
                            if (ProjectConfigurator.targetPlatform == TargetPlatform.MVC || ProjectConfigurator.targetPlatform == TargetPlatform.ASPNETCORE)
                            {
                                selectedControls.Add("Common");
                            }
                            CommonObjects commonObjects = new CommonObjects();
                            commonObjects.DesktopTheme = TargetProjectConfigurations.SelectedTheme;
                            commonObjects.IsCompressScript = TargetProjectConfigurations.IsCompressScript;
                            commonObjects.IsCompressStyle = TargetProjectConfigurations.IsCompressStyleSheet;
                            commonObjects.SelectedLanguage = TargetProjectConfigurations.Project.Kind;
                            commonObjects.IsDesktop = true;

                            WizardImplementation maindoc = new WizardImplementation(TargetProjectConfigurations.Project, ProjectConfigurator.targetPlatform, false);

                            // Runs the conversion with the platform, sub-platform, Core version
                            // and selected type from ProjectConfigurator; resourceRemove is never
                            // assigned in this class, so its default enum value is passed.
                            maindoc.ConvertToSyncfusionMVC(ProjectConfigurator.targetPlatform, resourceRemove, "", ProjectConfigurator.selectedProjectType, ProjectConfigurator.subPlatform, ProjectConfigurator.coreVersion, MigrationWindow.isConversion, false);

                            // Clears the stored conversion state after the run, so the next time
                            // the wizard opens it starts in creation mode with no project or theme
                            // left over.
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
                MessageBox.Show(ex.Message);
            }
        }

        private void BackButtonClicked()
        {
            try
            {
                // Goes back to the first step: the step brushes swap back, Next is shown, and
                // Create and Back are hidden.
                if (TabSelectedIndex != 0)
                {
                    TabSelectedIndex = 0;
                    ForegroundColor_FeatureSelection = new SolidColorBrush(Colors.Black);
                    ForegroundColor_ProjectPreference = new SolidColorBrush(Color.FromRgb(28, 120, 255));

                    NextButtonVisibility = Visibility.Visible;
                    CreateButtonVisibility = Visibility.Collapsed;
                    BackButtonVisibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MainWindowViewModel)), ProjectConfig.log4NetConfig, ProjectConfig.projectName);
                MessageBox.Show(ex.Message);
            }
        }

        private void NextButtonClicked()
        {
            try
            {
                if (TabSelectedIndex != 1)
                {
                    TabSelectedIndex = 1;
                    // Saves the first step's choices before showing the second step, so
                    // TargetProjectConfigurations is current even if Create is never clicked.
                    SaveProjectConfigurations();
                    ForegroundColor_FeatureSelection = new SolidColorBrush(Color.FromRgb(28, 120, 255));
                    ForegroundColor_ProjectPreference = new SolidColorBrush(Colors.Black);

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

        private void SaveProjectConfigurations()
        {
            TargetProjectConfigurations.SelectedMVCVersion = TargetMVCVersion;
            // Stored as the bare number, for example ".NET Core 3.1" becomes "3.1".
            TargetProjectConfigurations.SelectedCoreVersion = TargetCoreVersion.Replace(".NET Core ", "").Replace(".NET ", "");
            // "Windows Authentication" is stored as "Windows"; a value without that suffix is
            // stored unchanged.
            TargetProjectConfigurations.SelectedAuthentication = selectedAuthentication.Replace(" Authentication", "");
            TargetProjectConfigurations.SelectedViewEngine = TargetViewEngine;
            // Indexes DesktopThemes with the raw field, so the theme index must be in range here
            // or this throws.
            TargetProjectConfigurations.SelectedTheme = DesktopThemes[_targetThemeSelectedIndex].Name;
            TargetProjectConfigurations.SelectedLanguage = TargetLanguage;
            TargetProjectConfigurations.IsCompressStyleSheet = IsCompressStyleSheet;
            TargetProjectConfigurations.IsCompressScript = IsCompressScript;
            TargetProjectConfigurations.IsNeedJSOlap = IsNeedJSOlap;
            TargetProjectConfigurations.AssetsFrom = AssetsLocation;
            TargetProjectConfigurations.IsHosted = IsHosted;
            // Takes the name at SelectedProjectIndex, which must be a valid index when the list is
            // not empty; an empty list stores an empty string.
            TargetProjectConfigurations.SelectedProject = ProjectTypeList.Count != 0 ? ProjectTypeList[SelectedProjectIndex].ProjectTypeName : string.Empty;
        }

        private void GetSelectedProducts()
        {
            TargetProjectConfigurations.ProductFeatureDetails = new ObservableCollection<Product>();
            // Shares the ProductDetails collection instance itself, so later edits to
            // ProductDetails are visible through ProductFeatureDetails.
            TargetProjectConfigurations.ProductFeatureDetails = ProductDetails;
            TargetProjectConfigurations.SelectedProductList = string.Empty;
            foreach (TopLevelProduct tem in _ProductList)
            {
                foreach (Product selectedProduct in tem.Items)
                {
                    // IsChecked != false includes indeterminate (null) as well as checked: items A
                    // true, B false and C null produce "A_C_".
                    TargetProjectConfigurations.SelectedProductList += ((selectedProduct.IsChecked != false) ? selectedProduct.Name + "_" : string.Empty);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; it is virtual so a derived class
        /// can intercept notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Calls are compiled away in builds without DEBUG defined; the method only looks the
        /// property up by name through TypeDescriptor.
        /// </summary>
        [Conditional("DEBUG"), DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            var propertyDescriptor = TypeDescriptor.GetProperties(this)[propertyName];
        }
    }
}
