/*
 * Holds wizard choices in static fields shared across the process: the target versions, language
 * and platform, plus product, theme, script and style combination strings and the asset and
 * assembly locations. Because they are static, any caller can write them, and later readers see
 * the last value written. The strings start empty, includeSamples and assembliesFromGac start
 * false, and _isProceed starts true.
 */
using EnvDTE;
using EnvDTE90;
using Microsoft.VisualStudio.Shell.Interop;
using System.Net.Http;
using System.Windows;
using VSLangProj;
using VSLangProj2;
using System.Xml.Schema;
using Window = System.Windows.Window;
using Newtonsoft.Json.Linq;
using NuGet;
namespace WebProjectTemplate
{
    public static class ProjectConfigurator
    {
        public static WebProjectWizardBase.ASPNETCoreVersion coreVersion;

        public static WebProjectWizardBase.ProjectFrameworkVersions targerFrameworkVersion;
        public static WebProjectWizardBase.MVCProjectVersions targetMVCVersion;

        public static WebProjectWizardBase.ProjectVSVersion targetVisualStudioVersion;

        public static WebProjectWizardBase.MVCProjectLanguage targetLanguage;

        /// <summary>
        /// The MainWindow conversion constructor assigns this from the platform name, mapping
        /// ASPNETCORE to ASPNETCORE and any other name to MVC.
        /// </summary>
        public static TargetPlatform targetPlatform;

        public static string selectedProducts = string.Empty;
        public static string deskTheme = string.Empty;
        public static string sScriptCombine = string.Empty;
        public static string sStyleCombine = string.Empty;
        public static bool includeSamples = false;
        public static bool assembliesFromGac = false;
        public static string AssemblyLocation = string.Empty;
        public static string AssetLocation = string.Empty;

        public static string targetFramework = string.Empty;
        public static string targetVisualStudio = string.Empty;
        public static string targetvspath = string.Empty;

        public static bool _isProceed = true;
        public static string selectedProjectType = string.Empty;
        public static string subPlatform = string.Empty;
        /// <summary>
        /// Returns the current field value unchanged, which is an empty string until something
        /// assigns it; the other getters below behave the same way.
        /// </summary>
        public static string GetSelectedProducts()
        {
            return selectedProducts;
        }
        public static string GetDesktopTheme()
        {
            return deskTheme;
        }
        public static string GetsScriptCom()
        {
            return sScriptCombine;
        }

        public static string GetsStyleCom()
        {
            return sStyleCombine;
        }
    }
}
