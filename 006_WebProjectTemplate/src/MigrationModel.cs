/*
 * Backs the project migration and conversion wizard window. Before a model is built, callers set
 * the target platform and project in the static MigrationConfigurations; the constructor reads
 * them to fetch package version lists from NuGet feeds or a token-protected release service, fill
 * the asset-source and theme lists, and set the window text and per-platform Visibility flags.
 * Bound properties report changes through RaisePropertyChanged so a WPF view can follow them. The
 * BackupLocation and LocationSelectedIndex setters write back into MigrationConfigurations, which
 * is how the chosen options reach code outside the model. InstalledVersion separately scans the
 * registry for installed builds.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;
using WebProjectWizardBase;
using EnvDTE;
using System.Collections.ObjectModel;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

using Newtonsoft.Json;
using NuGet;
using Syncfusion.VSExtension.Logger;
using log4net;

using MigrationWindow = BlazorTemplateStudio.MigrationWindow;
using RelayCommand = BlazorTemplateStudioBase.RelayCommand;
namespace WebProjectTemplate
{
    /// <summary>
    /// Static state shared between the wizard's caller and MigrationModel; platformName and Project
    /// must be assigned before a MigrationModel is constructed.
    /// </summary>
    public static class MigrationConfigurations
    {
        /// <summary>
        /// Read by MigrationModel's field initializers and constructor to choose resource folders,
        /// feeds, titles and visibility flags.
        /// </summary>
        public static PlatFormName platformName;
        public static EnvDTE80.DTE2 websiteDte;
        /// <summary>
        /// Written by MigrationModel.LocationSelectedIndex: true when index 0 is selected, false
        /// for any other index.
        /// </summary>
        public static bool assembliesFromGac = false;
        /// <summary>
        /// Mirrors MigrationModel.BackupLocation; each assignment to that property copies the value
        /// here.
        /// </summary>
        public static string BackupLocation = string.Empty;
        public static bool IsBackup = false;
        /// <summary>
        /// The constructor dereferences Project.DTE.Solution, so a null Project sends construction
        /// into its catch block.
        /// </summary>
        public static EnvDTE.Project Project = null;
    }
    /// <summary>
    /// View model for the wizard; the constructor does all setup, including network and file
    /// access, and reports any failure in a message box instead of throwing.
    /// </summary>
    public class MigrationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One static instance shared by every MigrationModel.
        /// </summary>
        private static ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        /// <summary>
        /// Accumulates registry build versions across calls to InstalledVersion; entries are never
        /// removed, only added when absent.
        /// </summary>
        public List<string> Versionid = new List<string>();
        /// <summary>
        /// Resource folder for the current platform, chosen in the constructor and passed to
        /// GetThemesList.
        /// </summary>
        string _vXmlPath = string.Empty;
        List<string> versions;
        List<string> blazorVersions;
        List<string> coreassets;
        List<string> assetsFromMvc;
        public string BuildInstalledPath = string.Empty;
        ObservableCollection<Theme> _desktopThemes;
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the platform as it
        /// stands when the model is created.
        /// </summary>
        string _platformName = MigrationConfigurations.platformName.ToString();
        public string _versionText;
        private string _installedLocation;
        string selectedValue = string.Empty;
        public string templateVersion;
        Visibility _validationASPNETCore;
        Visibility _validationBlazor;
        Visibility _validationBlazorThemes;
        string _titleBarName;
        string checkBoxcontent = string.Empty;
        Visibility _validationOtherPlatform = Visibility.Collapsed;
        Visibility _validationAssets = Visibility.Collapsed;
        /// <summary>
        /// RegistryKey object to get the value from registry path.
        /// </summary>
        public RegistryKey Key;

        /// <summary>
        /// RegistryKey object to set the Value for the input path
        /// </summary>
        public RegistryKey VersionKey;
        /// <summary>
        /// Backing field for BackupLocation; its setter also updates
        /// MigrationConfigurations.BackupLocation.
        /// </summary>
        string _backupLocation = string.Empty;
        public MigrationModel()
        {

            // Any exception below stops setup at that point; properties not yet assigned keep
            // their defaults and the user sees an error box.
            try
            {
                // Both asset lists are created before the platform branches add to them and before
                // SelectedValue can be set.
                CoreAssets = new List<string>();
                AssetsFromMVC = new List<string>();
               
                // TemplateVersion is the product version of the executing assembly, and
                // _installedLocation is that assembly's folder.
                TemplateVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
                _installedLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // Core, Blazor, Angular and React share the "ASP.NET Core" resources. Every
                // platform except ASPNET uses "ASP.NET MVC", and ASPNET uses "ASP.NET".
                _vXmlPath = (MigrationConfigurations.platformName == PlatFormName.ASPNETCORE || MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular ||
                                    MigrationConfigurations.platformName == PlatFormName.React) ? _installedLocation + "\\Resources\\ASP.NET Core" : (MigrationConfigurations.platformName != PlatFormName.ASPNET) ? _installedLocation + "\\Resources\\ASP.NET MVC" : _installedLocation + "\\Resources\\ASP.NET";
                // Empties the shared ASPNETCoreVersion list in ProjectConfig each time a model is
                // created.
                WebProjectWizardBase.ProjectConfig.ASPNETCoreVersion.Clear();
                // Two GetDirectoryName calls step from the solution file up past its folder:
                // C:\src\App\App.sln gives C:\src. The setter also copies the path into
                // MigrationConfigurations.
                BackupLocation = Path.GetDirectoryName(Path.GetDirectoryName(MigrationConfigurations.Project.DTE.Solution.FullName));
                if (!Directory.Exists(BackupLocation))
                {
                    Directory.CreateDirectory(BackupLocation);
                }
                // For every platform other than ASPNETCORE and MVC this first fetches the
                // Blazor WordProcessor versions. Blazor reuses that result below. For the
                // remaining platforms the else-if branch replaces it, but only when online.
                Versions = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE
                    ? NuGetPackageVersionList(MigrationConfigurations.platformName, "Syncfusion.EJ2.AspNet.Core")
                    : MigrationConfigurations.platformName == PlatFormName.MVC
                        ? NuGetPackageVersionList(MigrationConfigurations.platformName, "Syncfusion.EJ2.JavaScript")
                        : NuGetPackageVersionList(MigrationConfigurations.platformName, "Syncfusion.Blazor.WordProcessor");
                // Only ASPNETCORE and MVC get asset-source choices here; SelectedValue may later
                // add an "Installed Location" entry to either list.
                if (MigrationConfigurations.platformName == PlatFormName.ASPNETCORE)
                {
                    this.CoreAssets.Add("CDN");
                    this.CoreAssets.Add("NPM");
                }
                else if (MigrationConfigurations.platformName == PlatFormName.MVC)
                {
                    this.AssetsFromMVC.Add("CDN");
                    this.AssetsFromMVC.Add("NuGet");
                }
                if (MigrationConfigurations.platformName == PlatFormName.Blazor) 
                {
                    // These locals shadow the versions and blazorVersions fields, so the fields
                    // are changed only through the Versions assignment.
                    List<string> blazorVersions = new List<string>();
                    List<string> versions = new List<string>();
                    // Offline, both locals stay empty and Versions becomes an empty list,
                    // replacing the result of the first fetch.
                    if (ProjectWizardBase.CheckForInternetConnection())
                    {
                        versions = Versions.Count == 0 ? NuGetPackageVersionList(MigrationConfigurations.platformName, "Syncfusion.Blazor.WordProcessor") : Versions;
                        blazorVersions = NuGetPackageVersionList(MigrationConfigurations.platformName, "Syncfusion.EJ2.Blazor");
                    }
                    versions.AddRange(blazorVersions);
                    // Distinct keeps the first occurrence of each string, so WordProcessor
                    // versions keep their order and only EJ2 Blazor versions not already present
                    // are appended.
                    versions = versions.Distinct().ToList();
                    Versions = versions;
                    VersionText = "Syncfusion Blazor Version";
                }
                else if (MigrationConfigurations.platformName != PlatFormName.ASPNETCORE && MigrationConfigurations.platformName != PlatFormName.MVC)
                {
                    if (ProjectWizardBase.CheckForInternetConnection())
                    {
                        // For these platforms NuGetPackageVersionList takes its release-service
                        // branch and replaces packageName itself, so this argument only steers it
                        // away from the NuGet branch.
                        Versions = NuGetPackageVersionList(MigrationConfigurations.platformName, "http://releases.example/");
                    }
                    // Any platform reaching this branch other than Angular gets the React label.
                    VersionText = MigrationConfigurations.platformName == PlatFormName.Angular ? "Syncfusion Angular Version" : "Syncfusion React Version";

                }
                // Setting index 0 through the property also sets
                // MigrationConfigurations.assembliesFromGac to true.
                LocationSelectedIndex = 0;
                // The static isConversion flag on MigrationWindow picks conversion or migration
                // wording; themes are loaded only for conversion.
                if (MigrationWindow.isConversion)
                {
                    DesktopThemes = GetThemesList(_vXmlPath);
                    TitleBarName = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE
                                     ? "Project Conversion - ASP.NET Core (Essential JS2)"
                                        : MigrationConfigurations.platformName == PlatFormName.MVC
                                     ? "Project Conversion - ASP.NET MVC (Essential JS2)"
                                     : MigrationConfigurations.platformName == PlatFormName.Blazor
                                     ? "Project Conversion - Blazor"
                                     : MigrationConfigurations.platformName == PlatFormName.Angular
                                     ? "Project Conversion - Angular"
                                     : "Project Conversion - React";
                    CheckboxContent = "Enable a backup before converting";
                }
                else
                {
                    TitleBarName = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE
                                      ? "Project Migration - ASP.NET Core (Essential JS2)"
                                        : MigrationConfigurations.platformName == PlatFormName.MVC
                                     ? "Project Migration - ASP.NET MVC (Essential JS2)"
                                     : MigrationConfigurations.platformName == PlatFormName.Blazor
                                     ? "Project Migration - Blazor"
                                     : MigrationConfigurations.platformName == PlatFormName.Angular
                                     ? "Project Migration - Angular"
                                     : "Project Migration - React";
                    CheckboxContent = "Enable a backup before migrating";
                }
                // Visible only for platforms outside the ASP.NET Core, Blazor, Angular and React
                // group, such as MVC and ASPNET.
                ValidationASPNETCore = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE || MigrationConfigurations.platformName == PlatFormName.Blazor
                                    || MigrationConfigurations.platformName == PlatFormName.Angular || MigrationConfigurations.platformName == PlatFormName.React ? Visibility.Collapsed : Visibility.Visible;
                // ValidationOtherPlatform is visible only for ASPNETCORE, ValidationBlazor for
                // Blazor, Angular and React, and ValidationAssets for Angular and React.
                ValidationOtherPlatform = MigrationConfigurations.platformName == PlatFormName.ASPNETCORE ? Visibility.Visible : Visibility.Collapsed;
                ValidationBlazor = MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular
                                    || MigrationConfigurations.platformName == PlatFormName.React ? Visibility.Visible : Visibility.Collapsed;
                ValidationAssets = MigrationConfigurations.platformName == PlatFormName.Angular ||
                                    MigrationConfigurations.platformName == PlatFormName.React ? Visibility.Visible : Visibility.Collapsed;
                ValidationBlazorThemes = MigrationWindow.isConversion ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // Construction still completes, so the window opens with whatever values were set
                // before the failure.
                MessageBox.Show("An Exception has been thrown while Configuring the Project Migration Wizard.", "Error");
                // Writes the exception to the log using the log4net config file located by
                // Log4netConfigPath.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, LogManager.GetLogger(typeof(MigrationModel)), Log4netConfigPath, ProjectConfig.projectName);
            }
        }
        /// <summary>
        /// Returns version strings for the package, or an empty or partial list when any step
        /// fails, since every exception is caught and the list built so far is returned.
        /// </summary>
        public List<string> NuGetPackageVersionList(PlatFormName platformName, string packageName)
        {
            List<string> nugetversion = new List<string>();
            try
            {
                // Blazor, ASPNETCORE and MVC read from NuGet feeds; every other platform reads
                // from the release service in the else branch.
                if (platformName == PlatFormName.Blazor || platformName == PlatFormName.ASPNETCORE || platformName == PlatFormName.MVC)
                {
                    IPackageRepository repo = null;
                    // The custom feed address comes from the first NuGetFeedLink element in the
                    // bundled ProjectConfigurations_Blazor.xml; a missing file or element throws
                    // and yields an empty list.
                    string source2link = XDocument.Load(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Resources\ASP.NET Core\XmlFiles\ProjectConfigurations_Blazor.xml").Elements("ProjectConfigurations").ToList().Elements("NuGetFeedLink")
                                    .FirstOrDefault().Value;
                    // Package ids containing the Blazor prefix, compared in lower case, use the
                    // configured feed; all others use the public NuGet v2 feed.
                    if (packageName.ToLower().Contains("syncfusion.blazor"))
                    {
                        repo = PackageRepositoryFactory.Default.CreateRepository(source2link);
                    }
                    else
                    {
                        repo = PackageRepositoryFactory.Default.CreateRepository("https://packages.nuget.org/api/v2");
                    }
                    var allVersions = repo.FindPackagesById(packageName).Select(p => p.Version).ToList();
                    // Walks the results backwards, so the returned list is in the reverse of the
                    // repository's order.
                    for (int i = allVersions.Count-1; i >=0 ; i--)
                    {
                        nugetversion.Add(allVersions[i].ToString());
                    }
                }
                else
                {
                    // The packageName argument is replaced here, so callers' values do not affect
                    // this branch.
                    packageName = "https://releases.example/";
                    var httpWebRequest = (HttpWebRequest)WebRequest.Create(packageName + "release-version/get/studio");
                    string ApiBaseUrl = packageName;
                    string clientId = "YOUR_CLIENT_ID";
                    string clientSecret = "YOUR_CLIENT_SECRET";
                    // A null token from GetAccessToken makes the next line throw, which ends in
                    // the catch and returns an empty list.
                    Token tokenResponse = GetAccessToken(ApiBaseUrl, clientId, clientSecret);
                    httpWebRequest.Headers.Add("Authorization", "Bearer " + tokenResponse.AccessToken);
                    httpWebRequest.ContentType = "application/json";
                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    var stringcontent = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                    // Matches a version such as 17.2.34 followed by any text up to the next double
                    // quote, so each match ends with a quote.
                    Regex expression = new Regex(@"[\d]{1,2}\.[\d]\.[\d]{1,2}(?:(?:.*?\r?\n*\s*)*)""");
                    var value = expression.Matches(stringcontent);
                    foreach (Match data in value)
                    {
                        // Keeps only versions above 16.2: 16.3.x passes because the major part is
                        // 16 and the minor part is over 2, 17.0.x passes on the major part, and
                        // 16.2.x is dropped. A non-numeric part makes Convert throw and ends the
                        // loop through the catch.
                        if ((Convert.ToInt32(data.Value.Split('.')[0]) == 16 && Convert.ToInt32(data.Value.Split('.')[1]) > 2) || Convert.ToInt32(data.Value.Split('.')[0]) > 16)
                            nugetversion.Add(data.Value.Replace("\"", string.Empty).Replace(" - Beta", "-beta").Replace("." + data.Value.Split('.')[2] + ".", "."));
                    }
                }
                return nugetversion;
            }
            catch (Exception ex)
            {
                return nugetversion;
            }
        }
        /// <summary>
        /// Requests a bearer token with the OAuth client-credentials grant and returns the
        /// deserialized response, or null on any exception.
        /// </summary>
        public static Token GetAccessToken(string apiBaseUrl, string clientId, string clientSecret)
        {
            try
            {
                // The token endpoint is the base address with "token" appended, so apiBaseUrl must
                // end with a slash.
                var tokenRequest = new HttpRequestMessage(HttpMethod.Post, apiBaseUrl + "token");
                var collection = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("grant_type", "client_credentials"),
                    new KeyValuePair<string, string>("client_id", clientId),
                    new KeyValuePair<string, string>("client_secret", clientSecret)
                };
                tokenRequest.Content = new FormUrlEncodedContent(collection);
                var client = new System.Net.Http.HttpClient();
                // Blocks on the async send and read through Result, so the calling thread waits
                // for the response.
                var httpResponse = client.SendAsync(tokenRequest);
                var content = httpResponse.Result.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<Token>(content);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Selecting a version adds or removes the "Installed Location" asset choice depending on
        /// whether ProjectWizardBase reports that build as installed.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                return selectedValue;
            }
            set
            {
                selectedValue = value;
                if (WebProjectWizardBase.ProjectWizardBase.isEJ2buldInstalled(selectedValue))
                {
                    // When the ASP.NET Core flag is set and CoreAssets lacks the entry it goes
                    // there; otherwise it is added to AssetsFromMVC if absent, so neither list
                    // holds it twice.
                    if (WebProjectWizardBase.ProjectConfig.isASPNETCore && !CoreAssets.Contains("Installed Location"))
                    {
                        CoreAssets.Add("Installed Location");
                    }
                    else if (!AssetsFromMVC.Contains("Installed Location"))
                    {
                        AssetsFromMVC.Add("Installed Location");
                    }
                }
                else if (WebProjectWizardBase.ProjectConfig.isASPNETCore && CoreAssets.Contains("Installed Location"))
                {
                    CoreAssets.Remove("Installed Location");
                }
                else if (AssetsFromMVC.Contains("Installed Location"))
                {
                    AssetsFromMVC.Remove("Installed Location");
                }
                RaisePropertyChanged("SelectedValue");
            }
        }
        /// <summary>
        /// Replacing the whole list raises a change notice; adding to the existing list does not.
        /// </summary>
        public List<string> Versions
        {
            get
            {
                return versions;
            }
            set
            {
                versions = value;
                RaisePropertyChanged("Versions");
            }
        }
        public List<string> CoreAssets
        {
            get
            {
                return coreassets;
            }
            set
            {
                coreassets = value;
                RaisePropertyChanged("CoreAssets");
            }
        }
        public List<string> AssetsFromMVC
        {
            get
            {
                return assetsFromMvc;
            }
            set
            {
                assetsFromMvc = value;
                RaisePropertyChanged("AssetsFromMVC");
            }
        }
        /// <summary>
        /// Unlike most properties here, setting BlazorVersions raises no change notice.
        /// </summary>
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
        public string VersionText
        {
            get
            {
                return _versionText;
            }
            set
            {
                _versionText = value;
                RaisePropertyChanged("VersionText");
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
            }
        }

        /// <summary>
        /// Created lazily on first read and reused afterwards; BrowseButtonCommandCanExecute always
        /// allows it to run.
        /// </summary>
        private RelayCommand _browseButtonCommand;
        public ICommand BrowseButtonCommand
        {
            get
            {
                if (_browseButtonCommand == null)
                {
                    _browseButtonCommand = new RelayCommand(BrowseLocation,
                        this.BrowseButtonCommandCanExecute);
                }
                return _browseButtonCommand;
            }
        }
        private bool BrowseButtonCommandCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Opens a folder picker starting at the current backup folder; the dialog's result isn't
        /// checked, and only an empty selected path leaves BackupLocation untouched.
        /// </summary>
        private void BrowseLocation()
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = BackupLocation;
            folderBrowserDialog.ShowDialog();
            if (folderBrowserDialog.SelectedPath != null && folderBrowserDialog.SelectedPath != "")
            {
                BackupLocation = folderBrowserDialog.SelectedPath;
            }
        }
        /// <summary>
        /// Starts as the text of MigrationConfigurations.platformName; setting it changes only this
        /// copy and raises no notice.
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
        int _locationSelectedIndex;
        public int LocationSelectedIndex
        {
            get
            {
                return _locationSelectedIndex;
            }

            set
            {
                _locationSelectedIndex = value;
                // Index 0 maps to true and every other index to false.
                MigrationConfigurations.assembliesFromGac = _locationSelectedIndex == 0 ? true : false;
            }
        }
        int _assetsLocationSelectedIndex;
        public int AssetsLocationSelectedIndex
        {
            get
            {
                return _assetsLocationSelectedIndex;
            }

            set
            {
                _assetsLocationSelectedIndex = value;
                RaisePropertyChanged("AssetsLocationSelectedIndex");
            }
        }
        /// <summary>
        /// Gets a list of desktop themes required for ComboBox ItemSource
        /// </summary>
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
        public Visibility ValidationBlazor
        {
            get
            {
                return _validationBlazor;
            }
            set
            {
                _validationBlazor = value;
                RaisePropertyChanged("ValidationBlazor");
            }
        }
        public Visibility ValidationBlazorThemes
        {
            get
            {
                return _validationBlazorThemes;
            }
            set
            {
                _validationBlazorThemes = value;
                RaisePropertyChanged("ValidationBlazor");
            }
        }
        public string TemplateVersion
        {
            get
            {
                return templateVersion;
            }
            set
            {
                templateVersion = value;
            }
        }
        public string TitleBarName
        {
            get
            {
                return _titleBarName;
            }
            set
            {
                _titleBarName = value;
                RaisePropertyChanged("ValidationOtherPlatform");
            }
        }
        public string CheckboxContent
        {
            get
            {
                return checkBoxcontent;
            }
            set
            {
                checkBoxcontent = value;
                RaisePropertyChanged("CheckboxContent");
            }
        }
        public Visibility ValidationOtherPlatform
        {
            get
            {
                return _validationOtherPlatform;
            }
            set
            {
                _validationOtherPlatform = value;
                RaisePropertyChanged("ValidationOtherPlatform");
            }
        }
        public Visibility ValidationAssets
        {
            get
            {
                return _validationAssets;
            }
            set
            {
                _validationAssets = value;
                RaisePropertyChanged("ValidationOtherPlatform");
            }
        }
        /// <summary>
        /// Each assignment updates the shared MigrationConfigurations.BackupLocation as well as
        /// notifying the view.
        /// </summary>
        public string BackupLocation
        {
            get
            {
                return _backupLocation;
            }
            set
            {
                _backupLocation = value;
                MigrationConfigurations.BackupLocation = _backupLocation;
                RaisePropertyChanged("BackupLocation");
            }
        }

        /// <summary>
        /// Collect the themes details from XML
        /// and stores it in observable collection
        /// </summary>
        /// <param name="xmlPath">xml Path</param>
        /// <returns></returns>
        ObservableCollection<Theme> GetThemesList(string xmlPath)
        {
            ObservableCollection<Theme> themes = new ObservableCollection<Theme>();
            string xmlLocation = string.Empty;
            if (MigrationConfigurations.platformName == PlatFormName.Blazor)
            {
                xmlLocation = File.Exists(xmlPath + "\\XmlFiles\\ProjectConfigurations_Blazor.xml") ? xmlPath + "\\XmlFiles\\ProjectConfigurations_Blazor.xml" : Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations_Blazor.xml";
            }
            else
            {
                xmlLocation = File.Exists(xmlPath + "\\XmlFiles\\ProjectConfigurations.xml") ? xmlPath + "\\XmlFiles\\ProjectConfigurations.xml" : Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Resources\\ProjectConfigurations.xml";
            }

            // Only Theme elements under the root ProjectConfigurations/Themes elements are read; a
            // missing file propagates to the constructor's catch.
            var parents = XDocument.Load(xmlLocation).Elements("ProjectConfigurations").ToList().Elements("Themes").ToList();

            foreach (var element in parents.Descendants(XName.Get("Theme")))
            {
                // name, color and product are read without null checks, so a Theme lacking one
                // throws; DisplayImage is optional and defaults to an empty string.
                var name = element.Attribute(XName.Get("name")).Value.ToString();
                var displayimage = element.Attribute(XName.Get("DisplayImage"))==null?String.Empty:element.Attribute(XName.Get("DisplayImage")).Value.ToString();
                var color = element.Attribute(XName.Get("color")).Value.ToString();
                // Only "desktopJS" themes for the five listed platforms are kept, and only when
                // SupportedProjectTypes contains the selected project type as a substring.
                if (element.Attribute(XName.Get("product")).Value.ToString() == ("desktopJS"))
                {
                    if (MigrationConfigurations.platformName == PlatFormName.ASPNETCORE || MigrationConfigurations.platformName == PlatFormName.MVC ||
                        MigrationConfigurations.platformName == PlatFormName.Blazor || MigrationConfigurations.platformName == PlatFormName.Angular || 
                        MigrationConfigurations.platformName == PlatFormName.React)
                    {
                        if (element.Attribute(XName.Get("SupportedProjectTypes")).Value.ToString().Contains(TargetProjectConfigurations.SelectedProject))
                        {
                            // innercolor is read only for themes that pass the filters, so only
                            // those must carry it.
                            var innerColor = element.Attribute(XName.Get("innercolor")).Value.ToString();
                            themes.Add(new Theme { Name = name, Color = color, InnerColor = innerColor, DisplayImagePath = displayimage });
                        }
                    }
                }
            }
            return themes;
        }
        #region Gets the ASP.NET, ASP.NET MVC, ASP.NET Core versions list
        /// <summary>
        /// It gets the installed versions of ASP.NET MVC, ASP.NET CORE, ASP.NET
        /// </summary>
        /// <param name="platform">Platform</param>
        /// <returns></returns>
        public List<string> InstalledVersion(PlatFormName platform)
        {
            var matchedPlatform = PlatFormName.UnsupportedPlatform;
            string version = string.Empty;
            // Returns Versionid unchanged when the InstalledVersions key is absent.
            Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions");
            if (Key != null)
            {
                foreach (string subKeyName in Key.GetSubKeyNames())
                {
                    //  Need to check whether the subkey having proper value
                    if (!Regex.IsMatch(subKeyName, @"^[a-zA-Z]"))
                    {
                        // BuildInstalledPath takes each scanned subkey's default value, so after
                        // the loop it holds the last subkey's path whether or not that subkey
                        // matched.
                        VersionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\" + subKeyName);
                        BuildInstalledPath = VersionKey.GetValue("") as string;
                        version = subKeyName;
                        // Only MVC and ASPNETCORE can match; for any other platform
                        // matchedPlatform stays UnsupportedPlatform and nothing is added.
                        if ((VersionKey.GetValue("ASP.NET MVC - EJ2") != null && platform == PlatFormName.MVC)
                            || (VersionKey.GetValue("ASP.NET CORE - EJ2") != null && platform == PlatFormName.ASPNETCORE))
                            matchedPlatform = platform == PlatFormName.ASPNETCORE ? PlatFormName.ASPNETCORE : platform == PlatFormName.MVC ? PlatFormName.MVC : PlatFormName.UnsupportedPlatform;
                        // Skips duplicates and any name containing "16.1", such as 16.1.0.24.
                        if (matchedPlatform == platform && !Versionid.Contains(version) && !version.Contains("16.1"))
                            Versionid.Add(version);
                    }
                    // Reset for each subkey so a match never carries over to the next one.
                    matchedPlatform = PlatFormName.UnsupportedPlatform;
                }
            }
            return Versionid;
        }
#endregion
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the handler to a local means the null check and the call use the same delegate
        /// even if a subscriber detaches in between.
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
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Calls to this method are removed from builds that don't define DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object. 
            if (TypeDescriptor.GetProperties(this)[propertyName] == null) { }
        }
        #region LogError
        /// <summary>
        /// Log4net.config beside the executing assembly; passed to the logger in the constructor's
        /// catch.
        /// </summary>
        public static string Log4netConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log4net.config");

        #endregion
    }
    #region Json Token
    /// <summary>
    /// JSON shape of the token response; the attributes map the snake_case names, such as
    /// access_token, onto these properties.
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
    #endregion
}
