/*
 * Builds the data behind a notification dialog that offers a product update. On construction it
 * loads an XML resource embedded in a sibling assembly, picks the Product element whose Name
 * matches the platform set on SyncfusionNotificationProvider, and fills bindable text properties
 * from its attributes with the latest version filled in. Commands wired in the constructor back
 * the dialog's buttons: install closes the dialog, shows a progress window and hands the
 * download-and-launch work to AsynchronousCall, while the other commands close the dialog or open
 * web pages. Any failure in the install path closes the progress window, resets the provider's
 * notification count and shows its failure window. The provider's static fields must be set before
 * this view model is created, because the constructor reads them.
 */
namespace Syncfusion.Notification.ViewModel
{
    using Newtonsoft.Json;
    using Syncfusion.Notification.Commands;
    using Syncfusion.Notification.Common;
    using Syncfusion.Notification.View;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// This represents the view model for the notification dialog. 
    /// </summary>
    public class NotificationViewModel : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Whole parsed details document; the constructor only reads Products/Product elements from
        /// it.
        /// </summary>
        private XDocument xDocument;
        /// <summary>
        /// Product entry matching PlatformName, chosen once in the constructor; every dialog text
        /// and the download URL come from its attributes.
        /// </summary>
        private XElement productElement;
        private string productDetailsXmlPath = (new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase))).ToString() + "/Syncfusion.VSExtension.Notification.dll";
        /// <summary>
        /// One progress window per view model, shown by InstallButtonClick and closed by the
        /// completion, error or catch paths.
        /// </summary>
        public SyncfusionProgressBar progressBar = new SyncfusionProgressBar();
        private string _platformName = string.Empty;
        private string _fileUrl = string.Empty;
        private string _fileName = string.Empty;
        /// <summary>
        /// Initial theme before any binding changes it; setting Theme raises PropertyChanged so
        /// bound styles update.
        /// </summary>
        private string _theme = "Dark";
        private List<XElement> products = new List<XElement>();
        private string _description = string.Empty;
        private string _nugetNescription = string.Empty;
        private string _licenseFirstMessage = string.Empty;
        private string _licenseSecondMessage = string.Empty;
        private string _licenseHelpTopic = string.Empty;
        private string _progressBarDescription = string.Empty;
        private string _version = string.Empty;
        private string _releasenotes = string.Empty;
        /// <summary>
        /// Left at the enum default, which is Visible, so the notification content shows until
        /// changed.
        /// </summary>
        private Visibility _notificationContentVisibility;
        /// <summary>
        /// Starts Collapsed; the progress area is hidden until a caller sets it.
        /// </summary>
        private Visibility _progressBarVisibility = Visibility.Collapsed;
        private string selectedPlatform = string.Empty;
        #endregion

        #region public Properties
        /// <summary>
        /// Gets or sets PlatformName.
        /// </summary>
        public string PlatformName
        {
            // No change notification is raised, so this is expected to be set before the view
            // binds, as the constructor does.
            get { return _platformName; }
            set { _platformName = value; }
        }

        /// <summary>
        /// Gets or sets Theme.
        /// </summary>
        public string Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                this.NotifyPropertyChanged("Theme");
            }
        }

        /// <summary>
        /// Gets or sets FileUrl.
        /// </summary>
        public string FileUrl
        {
            // Holds the download address with {version} already replaced; like FileName it raises
            // no change notification.
            get { return _fileUrl; }
            set { _fileUrl = value; }
        }

        /// <summary>
        /// Gets or sets FileName.
        /// </summary>
        public string FileName
        {
            // Used unaltered as the local file name under the AppData Syncfusion folder in
            // LaunchInstaller.
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Gets or sets Description.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets Nuget Description.
        /// </summary>
        public string NuGetDescription
        {
            get { return _nugetNescription; }
            set
            {
                _nugetNescription = value;
                this.NotifyPropertyChanged("NuGetDescription");
            }
        }

        /// <summary>
        /// Gets or sets License first message.
        /// </summary>
        public string LicenseFirstMessage
        {
            get { return _licenseFirstMessage; }
            set
            {
                _licenseFirstMessage = value;
                this.NotifyPropertyChanged("LicenseFirstMessage");
            }
        }

        /// <summary>
        /// Gets or sets License second message.
        /// </summary>
        public string LicenseSecondMessage
        {
            get { return _licenseSecondMessage; }
            set
            {
                _licenseSecondMessage = value;
                this.NotifyPropertyChanged("LicenseSecondMessage");
            }
        }

        /// <summary>
        /// Gets or sets License Help Topic.
        /// </summary>
        public string LicenseHelpTopic
        {
            get { return _licenseHelpTopic; }
            set
            {
                _licenseHelpTopic = value;
                this.NotifyPropertyChanged("LicenseHelpTopic");
            }
        }

        /// <summary>
        /// Gets or sets ProgressBar.
        /// </summary>
        public string ProgressBarDescription
        {
            get { return _progressBarDescription; }
            set
            {
                _progressBarDescription = value;
                this.NotifyPropertyChanged("ProgressBarDescription");
            }
        }

        /// <summary>
        /// Gets or sets Version.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                this.NotifyPropertyChanged("Version");
            }
        }

        /// <summary>
        /// Gets or sets ReleaseNotes.
        /// </summary>
        public string ReleaseNotes
        {
            get { return _releasenotes; }
            set
            {
                _releasenotes = value;
                this.NotifyPropertyChanged("ReleaseNotes");
            }
        }

        /// <summary>
        /// Gets or sets NotificationContentVisibility.
        /// </summary>
        public Visibility NotificationContentVisibility
        {
            get { return _notificationContentVisibility; }
            set
            {
                _notificationContentVisibility = value;
                this.NotifyPropertyChanged("NotificationContentVisibility");
            }
        }

        /// <summary>
        /// Gets or sets ProgressBarVisibility.
        /// </summary>
        public Visibility ProgressBarVisibility
        {
            get { return _progressBarVisibility; }
            set
            {
                _progressBarVisibility = value;
                this.NotifyPropertyChanged("ProgressBarVisibility");
            }
        }

        /// <summary>
        /// Gets or sets NotificationCommand.
        /// </summary>
        public ICommand NotificationCommand { get; set; }

        /// <summary>
        /// Gets or sets NotificationCancelCommand.
        /// </summary>
        public ICommand NotificationCancelCommand { get; set; }

        /// <summary>
        /// Gets or sets NavigateReleaseNotesUrl.
        /// </summary>
        public ICommand NavigateReleaseNotesUrl { get; set; }

        /// <summary>
        /// Gets or sets NavigateSyncfusionSupport.
        /// </summary>
        public ICommand NavigateSyncfusionSupport { get; set; }

        /// <summary>
        /// Gets or sets NavigateLicenseHelpLink.
        /// </summary>
        public ICommand NavigateLicenseHelpLink { get; set; }

        /// <summary>
        /// Gets or sets SelectedPlatform.
        /// </summary>
        public string SelectedPlatform
        {
            // Plain storage with no notification; nothing in this class reads it.
            get { return this.selectedPlatform; }
            set { this.selectedPlatform = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes the instance of the <see cref="NotificationViewModel"/> class.
        /// </summary>
        public NotificationViewModel()
        {
            // Every command's CanExecute returns true, so buttons are always enabled; the three
            // link commands reuse CanExecuteInstallClick for that.
            this.NotificationCommand = new NotificationCommand(this.InstallButtonClick, this.CanExecuteInstallClick);
            this.NotificationCancelCommand = new NotificationCommand(this.CancelButtonClick, this.CanExecuteCancelClick);
            this.NavigateReleaseNotesUrl = new NotificationCommand(this.NavigateReleaseNotes, this.CanExecuteInstallClick);
            this.NavigateLicenseHelpLink = new NotificationCommand(this.NavigateToLicenseHelpLink, this.CanExecuteInstallClick);
            this.NavigateSyncfusionSupport = new NotificationCommand(this.NavigateSyncfusionSupportLink, this.CanExecuteInstallClick);
            // If the embedded resource is missing this returns null and the next line throws, so
            // construction requires the resource to exist.
            this.xDocument = this.ReadNotificationDetailsFile();
            // Product elements are taken from a root element named Products; a document with
            // another root yields an empty list.
            this.products = this.xDocument.Elements("Products").Elements("Product").ToList();
            // PlatformName and Version must be assigned before the lookups below, which use both.
            PlatformName = SyncfusionNotificationProvider.platformName;
            this.Version = SyncfusionNotificationProvider.latestVersion;
            // Matches Name case-insensitively by lowercasing both sides and takes the first hit;
            // with no match the empty list's index 0 throws, and a Product without a Name
            // attribute throws while filtering.
            this.productElement = (from e in this.products where e.Attribute("Name").Value.ToLower().Equals(PlatformName.ToLower()) select e).ToList()[0];
            this.ReleaseNotes = this.productElement.Attribute("ReleaseNotes").Value.Replace("{version}", this.Version).Replace("{threedigitversion}", this.Version.Replace(".0.", "."));
            this.Description = this.productElement.Attribute("Description").Value;
            this.NuGetDescription = this.productElement.Attribute("NuGetDescription").Value;
            // Only {version} is replaced here; FileName on the next line gets no substitution.
            this.FileUrl = this.productElement.Attribute("FileUrl").Value.Replace("{version}", this.Version);
            this.FileName = this.productElement.Attribute("FileName").Value;
            // The license texts come from the provider's static fields, not from the XML.
            this.LicenseFirstMessage = SyncfusionNotificationProvider.licenseFirstMessage;
            this.LicenseHelpTopic = SyncfusionNotificationProvider.licenseHelpTopic;
            this.LicenseSecondMessage = SyncfusionNotificationProvider.licenseSecondMessage;
        }
        #endregion

        #region Event declaration
        /// <summary>
        /// PropertyChanged Event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notified when the property is changed.
        /// </summary>
        /// <param name="propertyName">Property Name.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so the change is simply not reported.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region ICommand implementation
        /// <summary>
        /// Check whether the Install button is enabled or not.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        /// <returns>Returns true or false.</returns>
        public bool CanExecuteInstallClick(object parameter)
        {
            // Always true; the install and the three link commands are never disabled.
            return true;
        }

        /// <summary>
        /// Executes when the install button is clicked.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        public void InstallButtonClick(object parameter)
        {
            // The command parameter is expected to be the dialog itself; it is closed before the
            // progress window appears, and a non-Window parameter leaves the dialog open but still
            // starts the install.
            if (parameter != null && parameter is Window)
            {
                (parameter as Window).Close();
            }
        
            // The first delegate performs the download and launch, the third closes the progress
            // bar, and the fourth, which receives an exception, shows the failure window; the
            // second slot is passed null.
            AsynchronousCall commonAsynchronous = new AsynchronousCall(
               () =>
               {
                   this.LaunchInstaller();
               },
               null,
               () =>
               {
                   this.ProcessCompleted();
               },
               (ex) =>
               {
                   this.AsynchronousError();
               });
            // Owning the progress window by the application's main window keeps it tied to that
            // window; position comes from the provider's static coordinates.
            this.progressBar.Owner = Application.Current.MainWindow;
            this.progressBar.Top = SyncfusionNotificationProvider.progressBarTop;
            this.progressBar.Left = SyncfusionNotificationProvider.progressBarLeft;
            // Show is non-modal, so control continues straight on to start the asynchronous work.
            this.progressBar.Show();
            // Execute receives this view model and runs the delegates defined above.
            commonAsynchronous.Execute(this);
        }

        /// <summary>
        /// Launch Syncfusion installer.
        /// </summary>
        public void LaunchInstaller()
        {
            try
            {
                // Ensures %AppData%\Syncfusion exists before the download writes into it.
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syncfusion")))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syncfusion"));
                }

                // Target path is %AppData%\Syncfusion\FileName; an existing file with that name is
                // overwritten by DownloadFile.
                var fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syncfusion", this.FileName);

                using (WebClient webClient = new WebClient())
                {
                    // Blocking download of the whole file; FileUrl must be an absolute URI or the
                    // Uri constructor throws, which the catch below handles.
                    webClient.DownloadFile(new Uri(this.FileUrl), fileName);
                }

                // Starts the downloaded file through the shell and returns at once without waiting
                // for the installer to finish.
                Process.Start(fileName);
            }
            catch (Exception)
            {
                // Any exception from creating the folder, downloading or starting the file lands
                // here and is not rethrown; the UI work is marshalled through the application
                // dispatcher because windows can only be touched on their own thread.
                Application.Current.Dispatcher.Invoke(() =>
                 {
                     this.progressBar.Close();
                     // Resetting the provider's counter to zero before showing the failure window.
                     SyncfusionNotificationProvider.notificationCount = 0;
                     SyncfusionNotificationProvider window = new SyncfusionNotificationProvider();
                     window.FailureMessageWindow();
                 });
            }
        }

        /// <summary>
        /// Process completed.
        /// </summary>
        public void ProcessCompleted()
        {
            // Called when the asynchronous work ends; it closes the window directly, without going
            // through the dispatcher.
            this.progressBar.Close();
        }

        /// <summary>
        /// Run when an error occured.
        /// </summary>
        public void AsynchronousError()
        {
            // Same recovery as the catch in LaunchInstaller: close progress, reset the counter and
            // show the failure window, all on the dispatcher thread.
            Application.Current.Dispatcher.Invoke(() =>
              {
                  this.progressBar.Close();
                  SyncfusionNotificationProvider.notificationCount = 0;
                  SyncfusionNotificationProvider window = new SyncfusionNotificationProvider();
                  window.FailureMessageWindow();
              });
        }

        /// <summary>
        /// Check whether the Cancel button is enabled or not.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        /// <returns>Returns true or false.</returns>
        public bool CanExecuteCancelClick(object parameter)
        {
            // Always true, so Cancel is never disabled.
            return true;
        }

        /// <summary>
        /// Cancel button click event handler.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        public void CancelButtonClick(object parameter)
        {
            // Cancel only closes the dialog passed as the parameter; nothing else is changed or
            // cleaned up.
            if (parameter != null && parameter is Window)
            {
                (parameter as Window).Close();
            }
        }

        /// <summary>
        /// Navigate release notes event handler.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        public void NavigateReleaseNotes(object parameter)
        {
            try
            {
                // Opens the release notes URL through the shell's default handler.
                Process.Start(this.ReleaseNotes);
            }
            catch
            {
                // If the shell start throws, the same URL is passed to iexplore.exe as a fallback;
                // an exception from the fallback itself reaches the command's caller.
                Process.Start("iexplore.exe", this.ReleaseNotes);
            }
        }

        /// <summary>
        /// Navigate to license help link event handler.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        public void NavigateToLicenseHelpLink(object parameter)
        {
            try
            {
                // Same shell-then-iexplore.exe fallback as the release notes link, using
                // LicenseHelpTopic from the provider.
                Process.Start(this.LicenseHelpTopic);
            }
            catch
            {
                Process.Start("iexplore.exe", this.LicenseHelpTopic);
            }
        }

        /// <summary>
        /// Navigate to syncfusion support link event handler.
        /// </summary>
        /// <param name="parameter">Object handler.</param>
        public void NavigateSyncfusionSupportLink(object parameter)
        {
            try
            {
                // Fixed support address, opened through the shell with the same iexplore.exe
                // fallback.
                Process.Start("https://support.vendor.example/");
            }
            catch
            {
                Process.Start("iexplore.exe", "https://support.vendor.example/");
            }
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Read Notification details file.
        /// </summary>
        /// <returns>Returns notification details file content as XDocument.</returns>
        public XDocument ReadNotificationDetailsFile()
        {
            // Loads the sibling notification assembly from the URI path built in the field
            // initializer; a missing file throws out of the constructor.
            Assembly assembly = Assembly.LoadFrom(this.productDetailsXmlPath);
            XDocument notificationXDocument = null;

            // The resource name must match the embedded name exactly; if it does not, the stream
            // is null and the method returns null.
            using (Stream stream = assembly.GetManifestResourceStream(@"Syncfusion.VSExtension.Notification.Resources.NotificationDetials.xml"))
            {
                if (stream != null)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    // A null resolver stops the loader from fetching any external DTD or entity
                    // the XML refers to.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(stream);
                    // Re-parses the loaded XML as an XDocument so the constructor can query it
                    // with LINQ to XML.
                    notificationXDocument = XDocument.Parse(xmlDocument.OuterXml);
                    stream.Close();
                }
            }

            // Null when the resource was not found, otherwise the parsed document.
            return notificationXDocument;
        }
        #endregion
    }
}
