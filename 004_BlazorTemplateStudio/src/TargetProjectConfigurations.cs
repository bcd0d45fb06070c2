using BlazorTemplateStudioBase;
using EnvDTE;
using System.Collections.ObjectModel;
using System.Linq;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// This class maintain the configurations required to create the Syncfusion Project Templates.
    /// </summary>
    internal static class TargetProjectConfigurations
    {
        /// <summary>
        /// Maintain the list of Syncfusion beta products
        /// </summary>
        public static ObservableCollection<Product> ProductFeatureDetails;

        /// <summary>
        /// Maintain selected MVC version info.
        /// </summary>
        public static string SelectedMVCVersion = string.Empty;

        /// <summary>
        /// Maintain selected view engine info.
        /// </summary>
        public static string SelectedViewEngine = string.Empty;

        /// <summary>
        /// Maintain selected theme info.
        /// </summary>
        public static string SelectedTheme = string.Empty;

        /// <summary>
        /// Maintain selected language info.
        /// </summary>
        public static string SelectedLanguage = string.Empty;

        /// <summary>
        /// Maintain the selected asset from GAC or installation folder flag
        /// </summary>       
        public static string AssembliesFromGac = string.Empty;

        /// <summary>
        /// Maintain the assets location 
        /// </summary>
        public static string AssetLocationFrom = string.Empty;

        /// <summary>
        /// Holds the selected products as a single string rather than a list.
        /// </summary>
        public static string SelectedProductList = string.Empty;

        /// <summary>
        /// Maintains the flag to indicate whether to use minified stylesheet or not.
        /// </summary>
        public static bool IsCompressStyleSheet = false;

        /// <summary>
        /// Maintains the flag to indicate whether to use minified script or not.
        /// </summary>
        public static bool IsCompressScript = false;

        /// <summary>
        /// Maintains the variable that flag the availability of Sample Page.
        /// </summary>
        public static bool CreateSamples = false;

        /// <summary>
        /// Maintains the variable that flag the CDNLink availability of Script and stylesheet.
        /// </summary>
        public static bool CDNLink = false;

        /// <summary>
        /// Maintains the variable to bower installation flag.
        /// </summary>
        public static bool IsBower = false;

        /// <summary>
        /// Maintains the variable to Npm installation flag.
        /// </summary>
        public static bool IsNPM = false;

        /// <summary>
        /// Maintains the flag to identify that the current project going to be converted from Razor View website or .NET website.
        /// </summary>
        public static bool IsConversionProject = false;

        /// <summary>
        /// Maintains the flag to identify that the current project required Data visualization JS script 
        /// </summary>
        public static bool IsNeedJSOlap = false;

        /// <summary>
        /// Maintains the current streaming assets location.
        /// </summary>
        public static string AssetsFrom = string.Empty;

        /// <summary>
        /// Maintains the current project.
        /// </summary>
        public static EnvDTE.Project Project = null;

        /// <summary>
        /// Maintains the message related to closing the window.
        /// </summary>
        public static string CloseWindowMessage = string.Empty;

        /// <summary>
        /// Selected target framework version, kept as text. Empty until the user picks one.
        /// </summary>
        public static string SelectedCoreVersion = string.Empty;

        /// <summary>
        /// Chosen authentication type. Empty means nothing has been selected yet.
        /// </summary>
        public static string SelectedAuthentication = string.Empty;
        /// <summary>
        /// Interactivity type and location are stored separately, so the wizard has to set both.
        /// </summary>
        public static string SelectedInteractivityType = string.Empty;

        public static string SelectedInteractivityLocation = string.Empty;

        /// <summary>
        /// Name of the chosen project type. Empty until a project type is selected.
        /// </summary>
        public static string SelectedProject = string.Empty;

        /// <summary>
        /// All of these flags default to false. A run that never sets them produces a project
        /// without hosting, PWA, HTTPS or localization.
        /// </summary>
        public static bool IsHosted = false;

        public static bool IsPWA = false;

        /// <summary>
        /// Unlike the other members, these two are lower-case, so lookups by name must match that
        /// casing.
        /// </summary>
        public static bool isHTTPS = false;

        public static bool isLocalization = false;
    }
}
