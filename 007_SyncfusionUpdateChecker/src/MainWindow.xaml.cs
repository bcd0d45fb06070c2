/*
 * Finds which product versions are installed and compares them with the latest release reported by
 * an update web service. The constructor starts a BackgroundWorker. Its DoWork reads the
 * InstalledVersions registry key into installedBuildVersions and queries the service once.
 * RunWorkerCompleted then calls collectValues on the UI thread. That method picks an installed
 * version, queries the service again with it, and sets the window's text and visibility. Results
 * pass between these steps through UpdaterResult's static properties, not return values.
 * Exceptions caught in the helpers are appended to a dated log file under the local application
 * data Temp folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace Syncfusion.Update.Checker
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Bound through DataContext = this. Replacing the collection raises no change
        /// notification, so change its items instead of swapping the instance after the window has
        /// rendered.
        /// </summary>
        public ObservableCollection<URLS> BuildNameList
        {
            get { return _buildNameList; }
            set { _buildNameList = value; }
        }
        private UpdaterResult callJson = new UpdaterResult();
        /// <summary>
        /// Text form of the installed version chosen by collectValues. It stays empty when no
        /// version was found, which hides the current-version grid and divider.
        /// CurrentRelease_Click also uses it to build its release notes link.
        /// </summary>
        private string _machineBuildVersion = string.Empty;
        
        /// <summary>
        /// Run checkupdates in async
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// The collectValues loop overwrites this. When no platform is installed the loop never
        /// runs and the flag keeps true, so the update branch also tests
        /// installedBuildVersions.Count == 0.
        /// </summary>
        private bool _isLatestBuildInstalled = true;
        /// <summary>
        /// Registry value names that getInstalledVersion looks up under each version subkey. A name
        /// becomes a key of the returned dictionary only if at least one subkey matches it.
        /// </summary>
        private List<string> _buildList = new List<string> { "ASP.NET CORE - EJ2", "ASP.NET MVC - EJ2", "JavaScript - EJ2", "Xamarin", "WPF", "Windows", "Universal Windows", "ASP.NET", "ASP.NET MVC", "ASP.NET CORE", ".NET MAUI", "Blazor" };
        /// <summary>
        /// Platform names with product page links, exposed through BuildNameList for display. The
        /// version check does not read them.
        /// </summary>
        private ObservableCollection<URLS> _buildNameList = new ObservableCollection<URLS>()
                                                            {
                                                            new URLS { Platform = "Essential Studio for Blazor", URL = "https://www.syncfusion.com/blazor-components?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for ASP.NET Core", URL = "https://www.syncfusion.com/aspnet-core-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for ASP.NET MVC", URL = "https://www.syncfusion.com/aspnet-mvc-ui-controls?utm_source=extension&utm_medium=listing" },                                                       
                                                            new URLS { Platform = "Essential Studio for .NET MAUI", URL = "https://www.syncfusion.com/maui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for Xamarin", URL = "https://www.syncfusion.com/xamarin-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for WinForms", URL = "https://www.syncfusion.com/winforms-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for WPF", URL = "https://www.syncfusion.com/wpf-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for UWP", URL = "https://www.syncfusion.com/uwp-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for JavaScript", URL = "https://www.syncfusion.com/javascript-ui-controls?utm_source=extension&utm_medium=listing" },
															new URLS { Platform = "Essential Studio for Angular", URL = "https://www.syncfusion.com/angular-ui-components?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for React", URL = "https://www.syncfusion.com/react-ui-components?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for Vue", URL = "https://www.syncfusion.com/vue-ui-components?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for PHP", URL = "https://www.syncfusion.com/jquery/php-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            new URLS { Platform = "Essential Studio for JSP", URL = "https://www.syncfusion.com/jquery/jsp-ui-controls?utm_source=extension&utm_medium=listing" },
                                                            };

        /// <summary>
        /// Gets/sets the installedversion details  of all the installed product
        /// </summary>
        Dictionary<string, List<string>> installedBuildVersions = new Dictionary<string, List<string>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            // App.xaml's StartupUri shows this window; the busy indicator stays up until the
            // completed handler runs on the UI thread.
            InitializeComponent();
            // GetFullPath resolves against the executing assembly's folder, so the image must sit
            // in a Resources folder next to the program.
            synclogo.Source = new BitmapImage(new Uri(GetFullPath("\\Resources\\synclogo.png")));
            // Both handlers are attached before RunWorkerAsync, so the worker cannot finish before
            // its completion handler is registered.
            this.worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            this.worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            this.syncBusy.IsBusy = true;
            this.worker.RunWorkerAsync();
            // DataContext is set before the window is shown so the BuildNameList binding resolves
            // when the window first renders.
            this.DataContext = this;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Used to convert the relative path to full path.
        /// </summary>
        /// <param name="localPath"></param>
        /// <returns></returns>
        private static string GetFullPath(string localPath)
        {
            // CodeBase is a file URI. Its directory part with localPath appended is parsed back
            // into a Uri, so the result is an absolute URI string that BitmapImage accepts rather
            // than a plain path.
            localPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + localPath).ToString();
            return localPath;
        }

        /// <summary>
        /// Runs on the UI thread, which collectValues needs because it updates controls. e.Error is
        /// not inspected, so collectValues runs even if DoWork threw.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.collectValues();
            // Cleared after collectValues returns, including when it logged an exception
            // internally, so the busy indicator always goes away.
            this.syncBusy.IsBusy = false;
        }

        /// <summary>
        /// Load in Async
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Assigned on the worker thread and read by collectValues only after the worker
            // completes.
            this.installedBuildVersions = this.getInstalledVersion();
            string productversion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

            // The call's effect is through UpdaterResult's static properties: it fills
            // LatestVersion before collectValues runs. If the request fails, LatestVersion stays
            // null, and new Version(null) in collectValues throws into its catch, so no version
            // text is shown.
            CheckForUpdates("xamarin", "20.4.0.48");
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the link target straight to Process.Start.
            Process.Start(e.Uri.ToString());
        }

        /// <summary>
        /// Collect the response JSON and Installed version and perform actions
        /// </summary>
        private void collectValues()
        {
            try
            {
                // A 0.0 version marks that nothing has been picked yet; the assignment after the
                // loop checks for it.
                var machineVersion = new Version();
                // Throws if LatestVersion is null or not a version string. The whole UI update
                // then drops to the catch.
                var updateVersion = new Version(UpdaterResult.LatestVersion);
                
                foreach (KeyValuePair<string, List<string>> item in this.installedBuildVersions)
                {
                    if (item.Key != null && item.Value[0] != null)
                    {
                        TextBlock itemText = new TextBlock();
                        itemText.FontSize = 12;
                        itemText.Name = item.Key.Replace(".",string.Empty).Replace(" ","").Replace("-","");
                        itemText.Text = item.Key + " : " + item.Value[0];
                        Version itemVersion = new Version(item.Value[0]);
                        if (itemVersion >= updateVersion)
                        {
                            this._isLatestBuildInstalled = true;
                            machineVersion = itemVersion;
                            break;
                        }
                        else
                        {
                            // Keeps the highest version seen, so with no up-to-date platform the
                            // window shows the newest installed one.
                            if (itemVersion > machineVersion)
                                machineVersion = itemVersion;
                            this._isLatestBuildInstalled = false;

                        }
                    }
                }
                // When nothing was picked, the sentinel leaves the field as it was, which is empty
                // on the first run.
                this._machineBuildVersion = machineVersion.Equals(new Version(0, 0)) ? _machineBuildVersion : machineVersion.ToString();
                this.versioninfo.Visibility = Visibility.Visible;
                this.txtUpdateVersion.Text = "Update Version:   " + UpdaterResult.LatestVersion;
                // DateTime.Parse uses the current culture; the date is then shown as full month
                // name, day and year.
                if (!string.IsNullOrEmpty(UpdaterResult.ReleaseDate))
                    this.txtUpdateReleaedOn.Text = "Released On:        " + DateTime.Parse(UpdaterResult.ReleaseDate).Date.ToString("MMMM dd, yyyy");

                // Must come after the update-version text is set, because this call overwrites the
                // same static properties. It supplies InstalledReleaseDate for the chosen version.
                // If it fails, the properties keep the values from the first query.
                CheckForUpdates("xamarin", this._machineBuildVersion);

                this.txtCurrentVersion.Text = "Current Version:   " + this._machineBuildVersion;
                if (!string.IsNullOrEmpty(UpdaterResult.InstalledReleaseDate))
                    this.txtCurrentRelease.Text = "Released On:        " + DateTime.Parse(UpdaterResult.InstalledReleaseDate).Date.ToString("MMMM dd, yyyy");
                else
                    this.txtCurrentRelease.Text = "Released On:        " + "No Information";

                this.windowtitle.Visibility = Visibility.Visible;
                // The download view is shown when no platform reached the latest version, or when
                // nothing is installed at all.
                if (!this._isLatestBuildInstalled || installedBuildVersions.Count == 0)
                {
                    updateContent.Text = "Update available for download.";
                    btnDownload.Visibility = Visibility.Visible;
                    this.gridUpdate.Visibility = Visibility.Visible;
                    // With no installed version there is nothing to compare, so the divider and
                    // the current-version grid are hidden.
                    this.gridDivider.Visibility = string.IsNullOrEmpty(_machineBuildVersion) ? Visibility.Collapsed : Visibility.Visible;
                    this.productTitle.Visibility = Visibility.Visible;
                    this.stackBuildDownload.Visibility = Visibility.Visible;
                    this.btnOk.Visibility = Visibility.Collapsed;
                    this.btnCancel.Visibility = Visibility.Visible;
                    this.gridCurrentVersion.Visibility = string.IsNullOrEmpty(_machineBuildVersion) ? Visibility.Collapsed : Visibility.Visible;
                }
                else
                {
                    // Up-to-date view: the download parts are hidden and only the OK button
                    // remains.
                    updateContent.Text = "Essential Studio is up to date.";
                    this.gridUpdate.Visibility = Visibility.Collapsed;
                    this.gridDivider.Visibility = Visibility.Collapsed;
                    this.productTitle.Visibility = Visibility.Collapsed;
                    this.stackBuildDownload.Visibility = Visibility.Collapsed;
                    this.btnCancel.Visibility = Visibility.Collapsed;                  
                    this.btnOk.Visibility = Visibility.Visible;                  
                }
            }
            
            catch (Exception ex)
            {
                // One log file per day, appended to, so repeated failures on the same day collect
                // in one file.
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionCheckUpdates_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Gets or sets Installed version of all the essential studio products  will be returned
        /// </summary>
        /// <returns>Installed version of all the essential studio products</returns>
        private Dictionary<string, List<string>> getInstalledVersion()
        {
            // Returned on every path. It is empty when the registry key is missing, and may be
            // partly filled when an exception stops the scan midway.
            Dictionary<string, List<string>> returndata = new Dictionary<string, List<string>>();
            try
            {
                Microsoft.Win32.RegistryKey key;
                // The presence of the ProgramFiles(x86) variable selects the Wow6432Node view of
                // the registry.
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions");
                else
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions");

                if (key != null)
                {
                    // For each platform name, every version subkey is checked. GetSubKeyNames is
                    // evaluated once per platform, so reassigning key inside the inner loop does
                    // not disturb that loop.
                    foreach (string build in this._buildList)
                    {
                        string chkversion = string.Empty;
                        string projectName = string.Empty;
                        var versions = new List<string>();
                        
                        foreach (var subkey in key.GetSubKeyNames())
                        {
                            // Reset for each subkey. It marks a match found by the rules used for
                            // the lower version numbers.
                            bool isLt152 = false;
                            // Only subkeys shaped like version numbers, with digit groups
                            // separated by single characters, are examined; other subkey names are
                            // skipped.
                            if (Regex.Match(subkey, @"\d{1,2}.\d{1,2}.\d{1,2}.\d{1,2}").Success || Regex.Match(subkey, @"\d{1,2}.\d{1,2}.\d{1,2}").Success)
                            {
                                int version = int.Parse(subkey.Replace(".", "").Replace(" ", "").Substring(0,3));
                                // key now points at the version subkey. It is reset to the parent
                                // after the platform's loop.
                                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + subkey);
                                else
                                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\" + subkey);

                                if (key != null)
                                {   
                                    // At 162 and above, a match is a non-empty value named after
                                    // the platform. Below that, a match is the "Essential Studio"
                                    // value containing the platform name case-insensitively, or
                                    // failing that any value named after the platform.
                                    if (version >= 162)
                                    {
                                        chkversion = key.GetValue(build) as string;
                                    }
                                    else
                                    {
                                        projectName = key.GetValue(@"Essential Studio") as string;
                                        if (projectName != null && projectName.ToLower().Contains(build.ToLower()))
                                            isLt152 = true;
                                        else if (!isLt152)
                                        {
                                            projectName = key.GetValue(build) as string;
                                            if (projectName != null)
                                                isLt152 = true;
                                        }
                                    }                                    
                                    // The Contains check keeps a subkey from being listed twice
                                    // for the same platform.
                                    if ((!string.IsNullOrEmpty(chkversion) | isLt152) && !versions.Contains(subkey))
                                        versions.Add(subkey);
                                }
                            }
                        }

                        if (versions.Count != 0)
                        {
                            // Reversed so Value[0], which collectValues reads, is the last subkey
                            // added.
                            versions.Reverse();
                            returndata.Add(build, versions);
                        }
                        // Restores key to the InstalledVersions parent so the next platform
                        // enumerates version subkeys again rather than the children of the last
                        // version subkey.
                        if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions");
                        else
                            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions");
                    }
                }

                return returndata;
            }
            catch (Exception ex)
            {
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionCheckUpdates_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
                // Returns whatever platforms were added before the exception.
                return returndata;
            }
        }

        /// <summary>
        /// Checks for the incoming version is latest version or NOT
        /// </summary>
        /// <param name="platform">The platform name.</param>
        /// <param name="currentVersion">The installed version.</param>
        /// <returns>Latest version or NOT</returns>
        static UpdaterResult CheckForUpdates(string platform, string currentVersion)
        {
            string result = String.Empty;
            UpdaterResult res = new UpdaterResult();
            try
            {

                // Maps lowercase display names to the service's path segments. Matching is
                // case-sensitive, and any other name passes unchanged; for example "xamarin" stays
                // "xamarin".
                switch (platform)
                {

                    case ("asp.net mvc - ej2"):
                        platform = "aspnetmvc-js2";
                        break;
                    case ("asp.net core - ej2"):
                        platform = "aspnetcore-js2";
                        break;
                    case "javascript - ej2":
                        platform = "essential-js2";
                        break;
                    case "windows":
                        platform = "windowsforms";
                        break;
                    case "universal windows":
                        platform = "universalwindows";
                        break;
                    case "asp.net":
                        platform = "aspnet";
                        break;
                    case "asp.net mvc":
                        platform = "aspnetmvc";
                        break;
                    case "asp.net core":
                        platform = "aspnetcore";
                        break;
                }

                // The platform and version become the last two path segments of the request, so an
                // empty version leaves the path ending in a slash.
                HttpWebRequest httpWebrequest = (HttpWebRequest)WebRequest.Create("https://install.syncfusion.com/checkforupdates/v2/" + platform + "/" + currentVersion);
                // HttpWebRequest throws a WebException for error status codes. The catch then
                // leaves res empty and the static properties unchanged.
                HttpWebResponse response = (HttpWebResponse)httpWebrequest.GetResponse();

                if (!string.IsNullOrEmpty(response.ToString()))
                {
                    StreamReader streamReader = new StreamReader(response.GetResponseStream());
                    result = streamReader.ReadToEnd();
                    // The body is parsed here and then reparsed by the UpdaterResult constructor,
                    // which stores the fields in static properties.
                    var obj = Newtonsoft.Json.Linq.JObject.Parse(result);
                    res = new UpdaterResult(obj.ToString());
                }
            }
            catch (Exception ex)
            {
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionCheckUpdates_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
            }

            // The returned instance carries no data of its own; callers read UpdaterResult's
            // static properties instead.
            return res;
        }

        /// <summary>
        /// On update yes click, this event is fired
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void BtnDownload_Click(object sender, RoutedEventArgs e)
        {
           // Opens the downloads page. The window stays open.
           Process.Start(new ProcessStartInfo("https://www.syncfusion.com/account/downloads?utm_source=extension&utm_medium=listing"));
        }

        /// <summary>
        /// On cancel click, this event is fired.
        /// </summary>
        /// <param name="sender">The Sender</param>
        /// <param name="e">The EventArgs</param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// On update version release notes, this event is fired
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void LatestRelease_Click(object sender, RoutedEventArgs e)
        {
            // Read at click time, so it holds the value most recently set by a service query,
            // which is the second query in collectValues.
            string relVersion = UpdaterResult.LatestVersion;
            string releaseNotes = "https://help.syncfusion.com/common/essential-studio/release-notes/v" + relVersion +"?utm_source=extension&utm_medium=listing";
            try
            {
                Process.Start(releaseNotes);
            }
            catch (Exception ex)
            {
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionCheckUpdates_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
                // If launching the link directly throws, the same link is passed to iexplore.exe
                // instead.
                Process.Start("iexplore.exe", releaseNotes);
            }
        }

        /// <summary>
        /// On current version release notes, this event is fired
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void CurrentRelease_Click(object sender, RoutedEventArgs e)
        {               
            // When no installed version was found, _machineBuildVersion is empty and the link ends
            // in a bare "v" before the query string.
            string releaseNotes = "https://help.syncfusion.com/common/essential-studio/release-notes/v" + this._machineBuildVersion + "?utm_source=extension&utm_medium=listing"; 
            try
            {
                Process.Start(releaseNotes);
            }
            catch (Exception ex)
            {
                File.AppendAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\SyncfusionCheckUpdates_Error_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", ex.Message + Environment.NewLine + ex.StackTrace);
                Process.Start("iexplore.exe", releaseNotes);
            }
        }
    }
}
