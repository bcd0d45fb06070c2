/*
 * Backs the WPF migration and conversion wizard as a bindable view model. The constructor reads
 * the static MigrationConfigurations.platformName and MigrationWindow.isConversion, then fills
 * three things: installed build versions from the registry, package versions from NuGet or an
 * authenticated release-version web API, and themes from a ProjectConfigurations XML file.
 * Visibility properties switch which wizard panels appear for the platform, and setters notify
 * bindings through RaisePropertyChanged. Version lookups catch and log their own exceptions and
 * return whatever list they have built so far. Any other failure inside the constructor shows a
 * message box and leaves later properties at their defaults.
 */
using log4net;
using Microsoft.Win32;
using Newtonsoft.Json;
using NuGet;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;
using System.Net.Http;
using BlazorTemplateStudio;
using BlazorTemplateStudioBase;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// All platform-dependent values are computed once in the constructor, so a later change to
    /// MigrationConfigurations.platformName only shows up in a newly created instance.
    /// </summary>
    public class MigrationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Resource root picked by the constructor for the current platform; GetThemesList looks
        /// for its XML under the XmlFiles subfolder of this path.
        /// </summary>
        string _vXmlPath = string.Empty;
        private ObservableCollection<string> versions;
        /// <summary>
        /// Overwritten by InstalledVersion with the default value of every numeric registry subkey
        /// it visits, so it ends up holding the last one visited, whether or not that build matched
        /// the platform.
        /// </summary>
        public string BuildInstalledPath = string.Empty;
        private List<string> blazorVersions;
        /// <summary>
        /// Captured when the field is initialised; assigning PlatformName later does not change
        /// MigrationConfigurations.platformName.
        /// </summary>
        string _platformName = MigrationConfigurations.platformName.ToString();
        private static ProjectWizardBase _projectWizardBase = new ProjectWizardBase();

        #region public objects

        /// <summary>
        /// Log4net.config is expected beside the executing assembly; every SyncfusionLogger call in
        /// this class passes this path.
        /// </summary>
        public static string Log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        #endregion 

        /// <summary>
        /// The setter raises no PropertyChanged, so bindings only see a replaced collection if it
        /// is assigned before they read it.
        /// </summary>
        public ObservableCollection<string> Versions
        {
            get
            {
                return versions;
            }
            set
            {
                versions = value;
            }
        }

        public List<string> BlazorVersions
        {
            get
            {
                return blazorVersions;
            }
            set
            {
                blazorVersions = value;
            }
        }

        /// <summary>
        /// Raises PropertyChanged, so the label bound to it updates when the constructor picks the
        /// platform text.
        /// </summary>
        public string VersionText
        {
            get
            {
                return _versionText;
            }
            set
            {
                _versionText = value;
                this.RaisePropertyChanged("VersionText");
            }
        }

        ObservableCollection<Theme> _desktopThemes;

        /// <summary>
        /// Writing this field directly skips the change notification that VersionText raises.
        /// </summary>
        public string _versionText;

        /// <summary>
        /// Constructor migrationmodel
        /// </summary>
        public MigrationModel()
        {
            try
            {
                // Folder of the executing assembly; the resource paths below are built from it
                // with backslash separators.
                _installedLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The resource folder is chosen by platform: ASP.NET Core for ASPNETCORE, Blazor,
                // Angular and React; ASP.NET for ASPNET; ASP.NET MVC for
                // everything else. GetThemesList reads its XML from a subfolder of this path.
                _vXmlPath = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE || MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React ? _installedLocation + "\\Resources\\ASP.NET Core" : (MigrationConfigurations.platformName != PlatFormName.ASPNET) ? _installedLocation + "\\Resources\\ASP.NET MVC" : _installedLocation + "\\Resources\\ASP.NET";
                // ASPNETCoreVersion is shared static state, and it is emptied every time a model
                // is constructed.
                ProjectConfig.ASPNETCoreVersion.Clear();
                // Versions comes from the registry, while BlazorVersions below comes from the
                // network. Every platform other than Blazor, including MVC and ASPNETCORE, takes
                // the release-service branch, and the VersionText it sets says React for all of
                // those except Angular.
                Versions = ASPNETMVCGetVersionList(MigrationConfigurations.platformName);

                if (MigrationConfigurations.platformName == PlatFormName.Blazor)
                {
                    // The NuGet package id; in the Blazor branch BlazorPackageVersionList queries
                    // the NuGet v2 feed with it.
                    BlazorVersions = BlazorPackageVersionList("Syncfusion.EJ2.Blazor");
                    VersionText = "Syncfusion Blazor Version";
                }
                else
                {
                    // Here the argument is an API base address rather than a package id: it is
                    // used both for the token endpoint and for the release-version request.
                    BlazorVersions = BlazorPackageVersionList("http://websiteapi.example/");
                    if (MigrationConfigurations.platformName == PlatFormName.Angular)
                        VersionText = "Syncfusion Angular Version";
                    else
                        VersionText = "Syncfusion React Version";
                }

                // Theme filtering compares against TargetProjectConfigurations.SelectedProject, so
                // that value must be set before the model is constructed.
                DesktopThemes = GetThemesList(_vXmlPath);
                // Going through the property rather than the field also sets
                // MigrationConfigurations.assembliesFromGac to true as the default.
                LocationSelectedIndex = 0;
                if (MigrationWindow.isConversion)
                {
                    TitleBarName = "Syncfusion Project Conversion";
                }
                else
                {
                    TitleBarName = "Syncfusion Project Migration";
                }

                // Only the remaining desktop and MVC platforms see the ASP.NET panel. ASPNETCORE
                // instead shows the ValidationOtherPlatform panel, and Blazor, Angular and React
                // show the Blazor panel.
                ValidationASPNETCore = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE ? Visibility.Collapsed : MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React ? Visibility.Collapsed : Visibility.Visible;
                // Visible only for ASPNETCORE, so it is the complement of the ASP.NET panel on
                // that platform.
                ValidationOtherPlatform = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE ? Visibility.Visible : Visibility.Collapsed;
                ValidationBlazor = MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React ? Visibility.Visible : Visibility.Collapsed;
                // The assets-location choice appears only for Angular and React, not for Blazor.
                ValidationAssets = MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React ? Visibility.Visible : Visibility.Collapsed;
                // The theme picker depends on conversion mode, not on the platform.
                ValidationBlazorThemes = MigrationWindow.isConversion ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception exception)
            {
                // Any statement that threw leaves every later assignment undone, for example
                // themes and visibilities, which keep their field defaults.
                MessageBox.Show("An Exception has been thrown while Configuring the Project Migration Wizard.", "Error");
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, LogManager.GetLogger(typeof(MigrationModel)), Log4netConfigPath, ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Returns the themes supported by the selected project
        /// </summary>
        private ObservableCollection<Theme> GetThemesList(string xmlpath)
        {
            ObservableCollection<Theme> themeList = new ObservableCollection<Theme>();
            string themeConfigXml = string.Empty;
            if (MigrationConfigurations.platformName == PlatFormName.Blazor)
            {
                // The platform subfolder's XmlFiles copy wins; otherwise the copy directly under
                // Resources is used.
                themeConfigXml = File.Exists(xmlpath + "\\XmlFiles\\ProjectConfigurations_Blazor.xml") ? xmlpath + "\\XmlFiles\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations_Blazor.xml";
            }
            else
            {
                themeConfigXml = File.Exists(xmlpath + "\\XmlFiles\\ProjectConfigurations.xml") ? xmlpath + "\\XmlFiles\\ProjectConfigurations.xml" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations.xml";
            }
            // Throws if neither file exists; the exception propagates to the constructor's catch.
            XDocument XDoc = XDocument.Load(themeConfigXml);
            List<XElement> mainElements = XDoc.Elements("ProjectConfigurations").ToList();
            List<XElement> themesRoot = new List<XElement>();
            themesRoot = mainElements.Elements("Themes").ToList();
            // Descendants is used, so Theme elements nested at any depth under Themes are
            // included.
            List<XElement> themesElement = themesRoot.Descendants(XName.Get("Theme")).ToList();

            foreach (XElement theme in themesElement)
            {
                // The name, color and product attributes are read for every Theme, so if any is
                // missing a NullReferenceException aborts the whole list. SupportedProjectTypes
                // and innercolor are read only for themes that pass the earlier checks.
                string name = theme.Attribute(XName.Get("name")).Value.ToString();
                string imagepath = theme.Attribute(XName.Get("DisplayImage")) != null ? theme.Attribute(XName.Get("DisplayImage")).Value.ToString() : String.Empty;
                string color = theme.Attribute(XName.Get("color")).Value.ToString();
                {
                    if (theme.Attribute(XName.Get("product")).Value.ToString() == "desktopJS")
                    {
                        // For every other platform no theme is added, so the returned collection
                        // is empty.
                        if (MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React)
                        {
                            // A plain substring test: SelectedProject only needs to appear
                            // somewhere in the attribute text.
                            if (theme.Attribute(XName.Get("SupportedProjectTypes")).Value.ToString().Contains(TargetProjectConfigurations.SelectedProject))
                            {
                                string innercolor = theme.Attribute(XName.Get("innercolor")).Value.ToString();
                                themeList.Add(new Theme { Name = name, Color = color, InnerColor = innercolor, DisplayImagePath = imagepath });
                            }
                        }
                    }
                }
            }
            return themeList;
        }

        private int _selectedIndex;

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                _selectedIndex = value;
            }
        }

        /// <summary>
        /// To get object or Platform name
        /// </summary>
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

        private int _locationSelectedIndex;

        /// <summary>
        /// Select files location Nuget or GAC
        /// </summary>
        public int LocationSelectedIndex
        {
            get
            {
                return _locationSelectedIndex;
            }
            set
            {
                _locationSelectedIndex = value;
                // Index 0 selects the GAC option; any other index, including negative ones, sets
                // the flag to false.
                MigrationConfigurations.assembliesFromGac = _locationSelectedIndex == 0 ? true : false;
            }
        }

        private int _assetsLocationSelectedIndex;

        /// <summary>
        /// Select files location Nuget or Manual
        /// </summary>
        public int AssetsLocationSelectedIndex
        {
            get
            {
                return _assetsLocationSelectedIndex;
            }
            set
            {
                _assetsLocationSelectedIndex = value;
                // Only notifies; unlike LocationSelectedIndex it writes no shared configuration
                // flag.
                this.RaisePropertyChanged("AssetsLocationSelectedIndex");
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
                this.RaisePropertyChanged("DesktopThemes");
            }
        }

        private Visibility _validationASPNETCore;

        public Visibility ValidationASPNETCore
        {
            get
            {
                return _validationASPNETCore;
            }
            set
            {
                _validationASPNETCore = value;
                this.RaisePropertyChanged("ValidationASPNETCore");
            }
        }

        /// <summary>
        /// To get visibility of ASP.NET Blazor
        /// </summary>
        private Visibility _validationBlazor;
        public Visibility ValidationBlazor
        {
            get
            {
                return _validationBlazor;
            }
            set
            {
                _validationBlazor = value;
                this.RaisePropertyChanged("ValidationBlazor");
            }
        }

        /// <summary>
        /// To get visibility of the themes
        /// </summary>
        private Visibility _validationBlazorThemes;
        public Visibility ValidationBlazorThemes
        {
            get
            {
                return _validationBlazorThemes;
            }
            set
            {
                _validationBlazorThemes = value;
                this.RaisePropertyChanged("ValidationBlazor");
            }
        }

        /// <summary>
        /// To get title of the wizard
        /// </summary>
        private string _titleBarName;
        public string TitleBarName
        {
            get
            {
                return _titleBarName;
            }
            set
            {
                _titleBarName = value;
                this.RaisePropertyChanged("ValidationOtherPlatform");
            }
        }

        /// <summary>
        /// To get visibility of platform other than ASPNET
        /// </summary>
        private Visibility _validationOtherPlatform = Visibility.Collapsed;
        public Visibility ValidationOtherPlatform
        {
            get
            {
                return _validationOtherPlatform;
            }
            set
            {
                _validationOtherPlatform = value;
                this.RaisePropertyChanged("ValidationOtherPlatform");
            }
        }

        /// <summary>
        /// To get visibility of the assets location
        /// </summary>
        private Visibility _validationAssets = Visibility.Collapsed;

        public Visibility ValidationAssets
        {
            get
            {
                return _validationAssets;
            }
            set
            {
                _validationAssets = value;
                this.RaisePropertyChanged("ValidationOtherPlatform");
            }
        }

        #region Access Token
        /// <summary>
        /// Get AuthToken from the token api uri
        /// </summary>
        public static Token GetAccessToken(string apiBaseUrl, string clientId, string clientSecret)
        {
            // OAuth client-credentials request: the form-encoded grant_type, client_id and
            // client_secret are POSTed to apiBaseUrl + "token", so the base must end with a slash.
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post,
                    apiBaseUrl + "token");
                List<KeyValuePair<string, string>> contents = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("grant_type", "client_credentials"),
                    new KeyValuePair<string, string>("client_id", clientId),
                    new KeyValuePair<string, string>("client_secret", clientSecret)
                };
                request.Content = new FormUrlEncodedContent(contents);
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                // Blocks on .Result, so the calling thread waits for the full round trip.
                HttpResponseMessage response = client.SendAsync(request).Result;
                string content = response.Content.ReadAsStringAsync().Result;

                return JsonConvert.DeserializeObject<Token>(content);
            }
            catch (Exception)
            {
                // Any failure, including a network error or JSON that will not parse, yields null,
                // so callers must handle a null token.
                return null;
            }
        }
        #endregion
        #region Syncfusion version number Listing on UI
        // Version list from the installed builds
        internal ObservableCollection<string> ASPNETMVCGetVersionList(PlatFormName platform)
        {
            List<string> versionList = new List<string>();
            List<string> _versionList2016 = new List<string>();
            ObservableCollection<string> verList = new ObservableCollection<string>();
            try
            {
                // Returns the model's shared Versionid list; the loop below copies it rather than
                // changing it.
                versionList = InstalledVersion(platform);

                // In the XAML designer nothing is copied, so the designer shows an empty version
                // list.
                if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    foreach (string version in versionList)
                    {
                        // Duplicates are dropped while the first-seen order is kept.
                        if (!verList.Contains(version))
                        {
                            verList.Add(version);
                        }
                    }
                }
                // Registry enumeration order is reversed, so the subkey visited last is shown
                // first.
                verList = new System.Collections.ObjectModel.ObservableCollection<string>(verList.Reverse());
                return verList;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationModel)), Log4netConfigPath, ProjectConfig.projectName);
                return verList;
            }
        }

        /// <summary>
        /// Return Blazor version using nuget
        /// </summary>
        List<string> BlazorPackageVersionList(string packageName)
        {
            List<string> verList = new List<string>();
            try
            {
                // With no connection the method returns an empty list and makes no request.
                if (ProjectWizardBase.CheckForInternetConnection())
                {
                    if (MigrationConfigurations.platformName == PlatFormName.Blazor)
                    {
                            IPackageRepository remoteRepo = PackageRepositoryFactory.Default.CreateRepository("https://packages.nuget.org/api/v2");
                            List<SemanticVersion> allListedVersionsOfThisPackage = remoteRepo.FindPackagesById(packageName).Select(p => p.Version).ToList();
                            // Walking backwards reverses the order the feed returned the packages
                            // in.
                            for (int i = allListedVersionsOfThisPackage.Count - 1; i >= 0; i--)
                            {
                                // Only the "beta" prerelease tag is kept as a suffix; any other
                                // special version is listed as its bare numeric version.
                                if (allListedVersionsOfThisPackage[i].SpecialVersion.Equals("beta"))
                                {
                                    verList.Add(allListedVersionsOfThisPackage[i].Version.ToString() + "-beta");
                                }
                                else
                                {
                                    verList.Add(allListedVersionsOfThisPackage[i].Version.ToString());
                                }
                            }

                    }
                    else
                    {
                        HttpWebRequest tagHelperApiRequest = (HttpWebRequest)WebRequest.Create(packageName + "release-version/get/studio");
                        Token tokenDetails = GetAccessToken(packageName, "<client-id>", "<client-secret>");
                        // A null token from GetAccessToken throws here; the catch below logs it
                        // and returns the still-empty list.
                        tagHelperApiRequest.Headers.Add("Authorization", "Bearer " + tokenDetails.AccessToken);
                        tagHelperApiRequest.ContentType = "application/json";
                        var webResponse = (HttpWebResponse)tagHelperApiRequest.GetResponse();
                        var sr = new StreamReader(webResponse.GetResponseStream());
                        string result = sr.ReadToEnd();
                        string lines = result;
                        MatchCollection reg = Regex.Matches(lines.ToString(), "[\\d]{1,2}\\.[\\d]\\.[\\d]\\.[\\d]{1,2}(?:(?:.*?\r?\n*\\s*)*)\"");
                        foreach (Match matches in reg)
                        {
                            if ((Convert.ToInt32(matches.Value.Split('.')[0]) == 16 && Convert.ToInt32(matches.Value.Split('.')[1]) > 2) ||
                                Convert.ToInt32(matches.Value.Split('.')[0]) > 16)
                            {
                                verList.Add(matches.Value.Replace("\"", string.Empty).Replace(" - Beta", "-beta").Replace("." + matches.Value.Split('.')[2] + ".", "."));
                            }
                        }
                    }
                }
                return verList;
            }
            catch (Exception ex)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationModel)), Log4netConfigPath, ProjectConfig.projectName);
                return verList;
            }
        }

        /// <summary>
        /// Instance-level accumulator: repeated InstalledVersion calls on one model add to it and
        /// never clear it.
        /// </summary>
        public List<string> Versionid = new List<string>();

        /// <summary>
        /// Returns Installed versions listing from Registry for selecting version to migration
        /// </summary>
        /// <param name="platform">Aspnetcore OR aspnet mvc Or desktop</param>
        /// <returns>list of installed versions</returns>
        public List<string> InstalledVersion(PlatFormName platform)
        {
            PlatFormName platformInstalled = PlatFormName.UnsupportedPlatform;
            // Only MVC and ASPNETCORE can ever set platformInstalled, so any other platform
            // yields only ids already present in Versionid.
            string id = string.Empty;
            // Read from HKLM; a missing key leaves the list unchanged. The keys opened here are
            // kept in public fields.
            Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions");
            if (Key != null)
            {
                foreach (string subKeyName in Key.GetSubKeyNames())
                {
                    // Subkey names starting with a letter are skipped; every other name is treated
                    // as a version id.
                    if (!Regex.IsMatch(subKeyName, "^[a-zA-Z]"))
                    {
                        VersionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\" + subKeyName);
                        BuildInstalledPath = VersionKey.GetValue("") as string;
                        id = subKeyName;
                        // A build counts only if it has the EJ2 value matching the requested
                        // platform, either the MVC value or the Core value.
                        if (((VersionKey.GetValue("ASP.NET MVC - EJ2") != null) && platform == PlatFormName.MVC) || ((VersionKey.GetValue("ASP.NET CORE - EJ2") != null) && platform == PlatFormName.ASPNETCORE))
                        {
                            platformInstalled = (platform == PlatFormName.ASPNETCORE) ? PlatFormName.ASPNETCORE : platform == PlatFormName.MVC ? PlatFormName.MVC : PlatFormName.UnsupportedPlatform;
                        }
                        if (platformInstalled == platform && !Versionid.Contains(id) && !id.Contains("16.1"))
                        {
                            Versionid.Add(id);
                        }
                    }
                    // Reset on every subkey so one build's match cannot carry over to the next
                    // one.
                    platformInstalled = PlatFormName.UnsupportedPlatform;
                }
            }
            // Returns the Versionid field itself, so callers share and can change the model's
            // list.
            return Versionid;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying to a local first means a handler removed between the null check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private string _installedLocation;

        public RegistryKey Key, VersionKey;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Calls to this method are removed from builds without the DEBUG symbol; it only looks up
        /// the property descriptor by name.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            var myType = TypeDescriptor.GetProperties(this)[propertyName];
        }

    }

    /// <summary>
    /// Shape of the token endpoint's JSON response; the attributes map its snake_case fields onto
    /// these properties.
    /// </summary>
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
    }
}
