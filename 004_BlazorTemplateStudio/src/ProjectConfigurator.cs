/*
 * Keeps the project-generation choices as public static fields, one process-wide set that any code
 * may read or overwrite with no checks on the values. Strings start empty and bools false, except
 * _isProceed, and the enum fields hold their default value until assigned, as when MainWindow's
 * conversion constructor sets targetPlatform. The four getters return four string fields
 * unchanged.
 */
using BlazorTemplateStudioBase;

namespace BlazorTemplateStudio
{
    public static class ProjectConfigurator
    {
        public static string selectedProducts = string.Empty;
        public static string deskTheme = string.Empty;
        public static string sScriptCombine = string.Empty;
        public static string sStyleCombine = string.Empty;
        public static bool includeSamples = false;
        public static bool assembliesFromGac = false;
        public static string AssemblyLocation = string.Empty;
        public static string AssetLocation = string.Empty;
        public static ASPNETCoreVersion coreVersion;
        public static ProjectFrameworkVersions targerFrameworkVersion;
        public static MVCProjectVersions targetMVCVersion;
        public static ProjectVSVersion targetVisualStudioVersion;
        public static MVCProjectLanguage targetLanguage;
        public static TargetPlatform targetPlatform;
        public static string targetFramework = string.Empty;
        public static string targetVisualStudio = string.Empty;
        public static string targetvspath = string.Empty;
        /// <summary>
        /// Starts true, the only flag here that does.
        /// </summary>
        public static bool _isProceed = true;
        public static string selectedProjectType = string.Empty;
        public static string subPlatform = string.Empty;
        public static string templateType = string.Empty;
        public static bool isHTTPS = false;
        public static bool isLocalization = false;
        /// <summary>
        /// The field is public too, so this getter and direct access always give the same value.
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
