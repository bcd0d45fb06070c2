using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using BlazorTemplateStudio;
using BlazorTemplateStudioBase;
using System.Security;
using System.Security.AccessControl;
using log4net;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// This class provides the Common objects
    /// </summary>
    public class CommonObjects
    {
        #region Base Assemblies/Package location constant



        /// <summary>
        /// The ej web config file target framework45
        /// </summary>
        public const string webConfigFileTargetFramework45 = "targetFramework=\"4.5\"";

        /// <summary>
        /// The ej web config file target framework
        /// </summary>
        public const string webConfigFileTargetFramework451 = "targetFramework=\"4.5.1\"";

        /// <summary>
        /// The ej web config file targetframework4.6
        /// </summary>
        public const string webConfigFileTargetFramework46 = "targetFramework=\"4.6\"";

        /// <summary>
        /// The webconfig grid connection string common
        /// </summary>
        public const string webconfigGridConnectionStringCommon = @"<add name=""NORTHWNDConnectionString"" connectionString=""Data Source=(LocalDb)\v11.0;AttachDbFilename=|DataDirectory|\NORTHWND.MDF;Integrated Security=True"" providerName=""System.Data.SqlClient"" />";

        /// <summary>
        /// The webconfig kanban connection string common
        /// </summary>
        public const string webconfigKanbanConnectionStringCommon = @"<add name=""NORTHWNDKanbonConnectionString"" connectionString=""Data Source=(LocalDb)\v11.0;AttachDbFilename=|DataDirectory|\NORTHWND_Kanbon.MDF;Integrated Security=True"" providerName=""System.Data.SqlClient"" />";

        /// <summary>
        /// The webconfig grid connection string vs15
        /// </summary>
        public const string webconfigGridConnectionStringVS15 = @"<add name=""NORTHWNDConnectionString"" connectionString=""Data Source=(LocalDb)\MSSQLLocalDB;AttachDbFilename=|DataDirectory|\NORTHWND.MDF;Integrated Security=True"" providerName=""System.Data.SqlClient"" />";

        /// <summary>
        /// The webconfig kanban connection string vs15
        /// </summary>
        public const string webconfigKanbanConnectionStringVS15 = @"<add name=""NORTHWNDKanbonConnectionString"" connectionString=""Data Source=(LocalDb)\MSSQLLocalDB;AttachDbFilename=|DataDirectory|\NORTHWND_Kanbon.MDF;Integrated Security=True"" providerName=""System.Data.SqlClient"" />";

        /// <summary>
        /// The essential studio installation REGISTRY path
        /// </summary>
        public const string essentialStudioPath = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions";

        /// <summary>
        /// The composite sample browser path asp net mvc
        /// </summary>
        public const string sampleBrowserPathASPNETMVC = @"Infrastructure\StartSampleBrowser\ASPNET MVC\StartSampleBrowserWPF.exe";

        /// <summary>
        /// The composite sample browser path asp MVC classic
        /// </summary>
        public const string sampleBrowserPathASPMVCClassic = @"Infrastructure\StartSampleBrowser\ASPNET MVC (Classic)\StartSampleBrowserWindows.exe";

        /// <summary>
        /// The composite sample browser path asp nt
        /// </summary>
        public const string sampleBrowserPathASPNET = @"Infrastructure\StartSampleBrowser\ASPNET\StartSampleBrowserASP.exe";

        /// <summary>
        /// The sample browser path asp nt
        /// </summary>
        public const string sampleBrowserPathASPNETCore = @"Infrastructure\StartSampleBrowser\ASPNETCORE\StartSampleBrowserASPNETCORE.exe";

        /// <summary>
        /// The mvc platform
        /// </summary>
        public const string mvcPlatform = "ASP.NET MVC";

        /// <summary>
        /// The mvc classic platform
        /// </summary>
        public const string mvcClassicPlatform = "ASP.NET MVC (Classic)";

        /// <summary>
        /// The asp net platform
        /// </summary>
        public const string aspNetPlatform = "ASP.NET";

        /// <summary>
        /// The asp net core platform
        /// </summary>
        public const string aspNetCorePlatform = "ASP.NET CORE";

        #endregion

        #region GetAssemblies path
        #region AssemblyConstants

        /// <summary>
        /// Gets or sets the theme name for desktop samples.
        /// </summary>
        /// <value>
        /// The desktop theme.
        /// </value>
        internal string DesktopTheme { get; set; }

        /// <summary>
        /// Gets or sets the theme name for mobile samples.
        /// </summary>
        /// <value>
        /// The mobile theme.
        /// </value>
        internal string MobileTheme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is desktop.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is desktop; otherwise, <c>false</c>.
        /// </value>
        internal bool IsDesktop { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is mobile.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mobile; otherwise, <c>false</c>.
        /// </value>
        internal bool IsMobile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is CompressStyle.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is Compressing Styles; otherwise, <c>false</c>.
        /// </value>
        internal bool IsCompressStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is CompressScript.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is Compressing Scripts; otherwise, <c>false</c>.
        /// </value>
        internal bool IsCompressScript { get; set; }

        /// <summary>
        /// Gets or sets the selected language.
        /// </summary>
        /// <value>
        /// The selected language.
        /// </value>
        internal string SelectedLanguage { get; set; }

        #endregion AssemblyConstants

        #region BaseAssembliesLocation
        /// <summary>
        /// Gets the base assemblies install location.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        public string GetBaseAssembliesInstallLocation(string version, TargetFramework frameworkVersion,BlazorTemplateStudioBase.MVCProjectVersions mvcVersion, TargetPlatform platForm)
        {
            // The incoming version matters only when it contains "11.4". Any other value is
            // replaced by this assembly's product version before the lookup.
            string installLocation = string.Empty;
            // When using pre-release via Nuget, the import location should be pointed to 11.4.0.26 only
            version = version.Contains("11.4") ? "11.4.0.26" : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            // If the new version is selected, the import location should be pointed to latest version only
            string productVersionRegistryKey = essentialStudioPath;
            // This opens HKLM\SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\<version>, for
            // example ...\InstalledVersions\16.2.0.41.
            RegistryKey productVersionKey = Registry.LocalMachine.OpenSubKey(productVersionRegistryKey + @"\" + version);
            if (productVersionKey == null)
            {
                return installLocation;
            }
            // The major part, and the minor part when the major is 16, must parse as integers, or
            // int.Parse throws.
            string[] splittedVersion = version.Split('.');
            if ((int.Parse(splittedVersion[0]) == 16 && int.Parse(splittedVersion[1]) >= 2) || (int.Parse(splittedVersion[0]) > 16))
            {
                // ASP.NET Core reads the "ASP.NET CORE" value. Every other platform reads the
                // "ASP.NET MVC" value.
                if (platForm == TargetPlatform.ASPNETCORE)
                {
                    installLocation = productVersionKey.GetValue(aspNetCorePlatform) as string;
                }
                else
                {
                    installLocation = productVersionKey.GetValue(mvcPlatform) as string;
                }
            }
            else
            {
                // An empty name reads the key's default, unnamed value.
                installLocation = productVersionKey.GetValue("") as string;
            }
            // This is null when the chosen value is absent or not a string.
            return installLocation;
        }

        /// <summary>
        /// Gets the MVC assemblies install location.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        public string GetMVCAssembliesInstallLocation(string version,MVCProjectVersions mvc)
        {
            // In this method the 11.4 substitution keeps a trailing backslash, so that text
            // becomes part of both the registry key name and the folder path below.
            string installLocation = string.Empty;
            // When using pre-release via Nuget, the import location should be pointed to 11.4.0.26 only
            version = version.Contains("11.4") ? "11.4.0.26\\" : FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            // If the new version is selected, the import location should be pointed to latest version only
            string productVersionRegistryKey = essentialStudioPath;
            RegistryKey productVersionKey = Registry.LocalMachine.OpenSubKey(productVersionRegistryKey + @"\" + version);
            if (productVersionKey == null)
            {
                return installLocation;
            }
            string[] splittedVersion = version.Split('.');
            // This uses the same 16.2 cut-off as GetBaseAssembliesInstallLocation.
            if ((int.Parse(splittedVersion[0]) == 16 && int.Parse(splittedVersion[1]) >= 2) || (int.Parse(splittedVersion[0]) > 16))
            {
                installLocation = productVersionKey.GetValue(mvcPlatform) as string;
                // Both arms build the same string, so MVC3 gets the same layout as the other
                // versions. The registry value must end with a separator, because the path is
                // joined by plain concatenation. For example, "C:\Ess\" with MVC5 gives
                // "C:\Ess\precompiledassemblies\MVC\MVC5\".
                installLocation = mvc == MVCProjectVersions.MVC3 ? installLocation + @"precompiledassemblies\MVC\" + mvc.ToString() + @"\" : installLocation + @"precompiledassemblies\MVC\" + mvc.ToString() + @"\";
            }
            else
            {
                installLocation = productVersionKey.GetValue("") as string;
                installLocation = mvc == MVCProjectVersions.MVC3 ? installLocation + @"precompiledassemblies\" + version + @"\MVC\" + mvc.ToString() + @"\" : installLocation + @"precompiledassemblies\" + version + @"\MVC\" + mvc.ToString() + @"\";
            }
            return installLocation;
        }
        #endregion BaseAssembliesLocation
        #endregion GetAssemblies path

        #region Addremove reference

        /// <summary>
        /// The c sharp aspx style manager script
        /// </summary>
        internal string CSharpASPXStyleManagerScript = "\r\n<%=Html.Syncfusion().StyleManager().Combine(false).Minify(false).Register(s => {  s.Add(\"~/Content/Site.css\");})%>\r\n";

        /// <summary>
        /// The c sharp razor style manager script
        /// </summary>
        internal string CSharpRazorStyleManagerScript = "\r\n@(Html.Syncfusion().StyleManager().Combine(false).Minify(false).Register(s => {  s.Add(\"~/Content/Site.css\");}))\r\n";

        /// <summary>
        /// The c sharp aspx script manger script
        /// </summary>
        internal string CSharpASPXScriptMangerScript = "<%=Html.Syncfusion().ScriptManager().Combine(false).Minify(false)%>\r\n";

        /// <summary>
        /// The c sharp razor script manger script
        /// </summary>
        internal string CSharpRazorScriptMangerScript = "@{Html.Syncfusion().ScriptManager().Combine(false).Minify(false).Render();}\r\n";

        /// <summary>
        /// The vb aspx style manager script
        /// </summary>
        internal string VBASPXStyleManagerScript = "\r\n<% Dim styleManager = Html.Syncfusion.StyleManager \r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\")) \r\nstyleManager.Render() \r\nstyleManager.Minify = false \r\nstyleManager.Combine = false %>\r\n";

        /// <summary>
        /// The vb razor style manager script
        /// </summary>
        internal string VBRazorStyleManagerScript = "\r\n@code\r\n Dim styleManager = Html.Syncfusion.StyleManager \r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\")) \r\nstyleManager.Render() \r\nstyleManager.Minify = false \r\nstyleManager.Combine = false \r\nEnd Code\r\n";

        /// <summary>
        /// The vb aspx script manager script
        /// </summary>
        internal string VBASPXScriptManagerScript = "<%= Html.Syncfusion().ScriptManager().Combine(false).Minify(false) %>\r\n";

        /// <summary>
        /// The vb razor script manager script
        /// </summary>
        internal string VBRazorcriptManagerScript = "@code\r\nHtml.Syncfusion().ScriptManager().Combine(false).Minify(false).Render() \r\nEnd Code\r\n";

        /// <summary>
        /// The aspx JS ajax
        /// </summary>
        internal string AspxJSAjax = "\r\n<script src=|<%: Url.Content(|~/Scripts/MicrosoftAjax.js|) %>| type=|text/javascript|></script>\r\n";

        /// <summary>
        /// The aspx JS MVC ajax
        /// </summary>
        internal string AspxJSMVCAjax = "\r\n<script src=|<%: Url.Content(|~/Scripts/MicrosoftMvcAjax.js|) %>| type=|text/javascript|></script>\r\n";

        /// <summary>
        /// The razor JS ajax
        /// </summary>
        internal string RazorJSAjax = "\r\n<script src=|@Url.Content(|~/Scripts/MicrosoftAjax.js|)| type=|text/javascript|></script>\r\n";

        /// <summary>
        /// The razor JS MVC ajax
        /// </summary>
        internal string RazorJSMVCAjax = "\r\n<script src=|@Url.Content(|~/Scripts/MicrosoftMvcAjax.js|)| type=|text/javascript|></script>\r\n";

        /// <summary>
        /// The aspx desktop master
        /// </summary>
        internal string ASPXDesktopMaster = "Site.Master";

        /// <summary>
        /// The c sharp razor desktop master
        /// </summary>
        internal string CSharpRazorDesktopMaster = "_Layout.cshtml";

        /// <summary>
        /// The vb razor desktop master
        /// </summary>
        internal string VBRazorDesktopMaster = "_Layout.vbhtml";

        /// <summary>
        /// The CSS aspx content script
        /// </summary>
        internal string CSSAspxContentScript = "<link href=|../../Content/Site.css| rel=|stylesheet| type=|text/css| />";

        /// <summary>
        /// The CSS razor content script
        /// </summary>
        internal string CSSRazorContentScript = "<link href=|@Url.Content(|~/Content/Site.css|)| rel=|stylesheet| type=|text/css| />";

        /// <summary>
        /// The script compress true
        /// </summary>
        internal string ScriptCompressTrue = "Syncfusion().ScriptManager().Combine(true).Minify(true)";

        /// <summary>
        /// The script compress false
        /// </summary>
        internal string ScriptCompressFalse = "Syncfusion().ScriptManager().Combine(false).Minify(false)";

        /// <summary>
        /// The C sharp style compress true
        /// </summary>
        internal string CSharpStyleCompressTrue = "Syncfusion().StyleManager().Combine(true).Minify(true)";

        /// <summary>
        /// The style combine false
        /// </summary>
        internal string CSharpStyleCompressFalse = "Syncfusion().StyleManager().Combine(false).Minify(false)";

        /// <summary>
        /// The vb style minify true
        /// </summary>
        internal string VBStyleMinifyTrue = "styleManager.Minify = true";

        /// <summary>
        /// The vb style minify false
        /// </summary>
        internal string VBStyleMinifyFalse = "styleManager.Minify = false";

        /// <summary>
        /// The vb style combine true
        /// </summary>
        internal string VBStyleCombineTrue = "styleManager.Combine = true";

        /// <summary>
        /// The vb style combine false
        /// </summary>
        internal string VBStyleCombineFalse = "styleManager.Combine = false";

        /// <summary>
        /// The base assembly version
        /// </summary>
        internal string baseAssemblyVersion = "1300";

        /// <summary>
        /// The mvc5 WEB config web server string
        /// </summary>
        internal string MVC5WebVConfigWebServerString = "<system.webServer>";

        /// <summary>
        /// The mvc5 WEB config web server find string
        /// </summary>
        internal string MVC5WebConfigWebServerFindString = "</system.web>";

        /// <summary>
        /// The mvc5 WEB config web server replace string
        /// </summary>
        internal string MVC5WebConfigWebServerReplaceString = "</system.web>\r\n<system.webServer>\r\n<validation validateIntegratedModeConfiguration=\"false\" />\r\n<modules></modules>\r\n<handlers></handlers>\r\n</system.webServer>";

        /// <summary>
        /// The mvc5 WEB config find string451
        /// </summary>
        internal string MVC5WebConfigFindString451 = "<compilation debug=\"true\" targetFramework=\"4.5.1\" />";

        /// <summary>
        /// The mvc5 WEB config find string45
        /// </summary>
        internal string MVC5WebConfigFindString45 = "<compilation debug=\"true\" targetFramework=\"4.5\" />";
        #endregion Addremove reference
    }


}
