using System;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using NuGet;
using VSLangProj;
using WebProjectWizardBase;
using EnvDTE;
using System.IO;

namespace WebProjectTemplate
{
    /// <summary>
    /// Holds the common pointers and fields used for a Project Template.
    /// </summary>
    public class CommonObjects
    {
        #region web.config Constants

        /// <summary>
        /// These are attribute fragments matched as exact text inside web.config, so spacing and
        /// quoting must stay byte-for-byte identical to the template.
        /// </summary>
        public const string webConfigFileTargetFramework45 = "targetFramework=\"4.5\"";

        public const string webConfigFileTargetFramework451 = "targetFramework=\"4.5.1\"";

        public const string webConfigFileTargetFramework46 = "targetFramework=\"4.6\"";

        /// <summary>
        /// This entry attaches NORTHWND.MDF from App_Data through the LocalDb v11.0 instance; the
        /// VS15 variants below differ only in the instance name.
        /// </summary>
        public const string webconfigGridConnectionStringCommon = "<add name=\"NORTHWNDConnectionString\" connectionString=\"Data Source=(LocalDb)\\v11.0;AttachDbFilename=|DataDirectory|\\NORTHWND.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";

        /// <summary>
        /// The "Kanbon" spelling appears in both the connection name and the MDF file name, and it
        /// must match the database file shipped with the template.
        /// </summary>
        public const string webconfigKanbanConnectionStringCommon = "<add name=\"NORTHWNDKanbonConnectionString\" connectionString=\"Data Source=(LocalDb)\\v11.0;AttachDbFilename=|DataDirectory|\\NORTHWND_Kanbon.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";

        /// <summary>
        /// This variant targets the MSSQLLocalDB instance name instead of v11.0; the name and file
        /// stay the same, so either entry can replace the other.
        /// </summary>
        public const string webconfigGridConnectionStringVS15 = "<add name=\"NORTHWNDConnectionString\" connectionString=\"Data Source=(LocalDb)\\MSSQLLocalDB;AttachDbFilename=|DataDirectory|\\NORTHWND.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";

        public const string webconfigKanbanConnectionStringVS15 = "<add name=\"NORTHWNDKanbonConnectionString\" connectionString=\"Data Source=(LocalDb)\\MSSQLLocalDB;AttachDbFilename=|DataDirectory|\\NORTHWND_Kanbon.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";
        #endregion

        #region Sample Browser

        /// <summary>
        /// The essential studio key
        /// </summary>
        public const string essentialStudioPath = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions";
        /// <summary>
        /// Sample browser launcher paths are relative and use backslashes; they are appended to an
        /// install location rather than used alone.
        /// </summary>
        public const string sampleBrowserPathASPNETMVC = @"Infrastructure\StartSampleBrowser\ASPNET MVC\StartSampleBrowserWPF.exe";
        public const string sampleBrowserPathASPMVCClassic = @"Infrastructure\StartSampleBrowser\ASPNET MVC (Classic)\StartSampleBrowserWindows.exe";
        public const string sampleBrowserPathASPNET = @"Infrastructure\StartSampleBrowser\ASPNET\StartSampleBrowserASP.exe";
        public const string sampleBrowserPathASPNETCore = @"Infrastructure\StartSampleBrowser\ASPNETCORE\StartSampleBrowserASPNETCORE.exe";
        /// <summary>
        /// These platform names double as registry value names under each installed version key, so
        /// they must match the installer's spelling exactly, including "ASP.NET CORE".
        /// </summary>
        public const string mvcPlatform = "ASP.NET MVC";
        public const string mvcClassicPlatform = "ASP.NET MVC (Classic)";
        public const string aspNetPlatform = "ASP.NET";
        public const string aspNetCorePlatform = "ASP.NET CORE";






        #endregion
        /// <summary>
        /// Gets or sets a value indicating the DesktopTheme to be used for the web componenst.
        /// </summary>
        public string DesktopTheme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the MobileTheme to be used for the web componenst.
        /// </summary>
        internal string MobileTheme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Desktop theme is selected or not.
        /// </summary>
        internal bool IsDesktop { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Mobile theme is selected or not.
        /// </summary>
        internal bool IsMobile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether compress style is selected or not.
        /// </summary>
        internal bool IsCompressStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether compress script is selected or not.
        /// </summary>
        internal bool IsCompressScript { get; set; }

        /// <summary>
        /// Gets or sets a value indicating language selected (Visual Language)
        /// </summary>
        internal string SelectedLanguage { get; set; }



        #region Precompiled assemblies install location


        /// <summary>
        /// Get Install Location for Base Assemblies.
        /// </summary>
        public string GetBaseAssembliesInstallLocation(string version, TargetFramework frameworkVersion, WebProjectWizardBase.MVCProjectVersions mvcVersion, TargetPlatform platForm)
        {
            // This initial value is always overwritten by one of the branches below.
            string filepath = string.Empty; 
            version = version.Contains("11.4") ? "11.4.0.26" : System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
            string essentialPath = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions";
            // The key is read from HKEY_LOCAL_MACHINE under InstalledVersions, one subkey per
            // installed build number.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(essentialPath + "\\" + version);
            if (regKey == null)
            {
                return null;
            }
            string[] splitted = version.Split('.');
            if (((int.Parse(splitted[0]) == 16 && int.Parse(splitted[1]) >= 2) || int.Parse(splitted[0]) > 16))
            {
                if (platForm == TargetPlatform.ASPNETCORE)
                {
                    // ASP.NET Core projects read the value named "ASP.NET CORE"; every other
                    // platform reads the "ASP.NET MVC" value.
                    filepath = regKey.GetValue(aspNetCorePlatform) as string;
                }
                else
                {
                    // get MVC location from registry
                    filepath = regKey.GetValue(mvcPlatform) as string;
                }
            }
            else
            {
                //get asp.net location from registry
                filepath = regKey.GetValue("") as string;
            }
            // The "as string" cast yields null when the value is absent or not a string, so
            // callers can receive null as well as a path.
            return filepath;
        }

        /// <summary>
        /// Get Install Location for MVC & Web Assemblies.
        /// </summary>
        public string GetMVCAssembliesInstallLocation(string version, MVCProjectVersions mvc)
        {
            // This initial value is always overwritten by one of the branches below.
            string filepath = string.Empty;
             version = version.Contains("11.4") ? "11.4.0.26\\" : System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();
            string essentialPath = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions";
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(essentialPath + "\\" + version);
            if (regKey == null)
            {
                return null;
            }
            // The same 16.2 rule decides the folder layout below. The version needs at least two
            // numeric parts for int.Parse to succeed.
            string[] splitted = version.Split('.');
            if (((int.Parse(splitted[0]) == 16 && int.Parse(splitted[1]) >= 2) || int.Parse(splitted[0]) > 16))
            {
                // get MVC location from registry
                filepath = regKey.GetValue(mvcPlatform) as string;
                // From 16.2 onward the version folder is omitted, for example <MVC
                // root>precompiledassemblies\MVC\<mvc name>\.
                filepath += "precompiledassemblies\\MVC\\" + mvc.ToString() + "\\";
            }
            else
            {
                //get asp.net location from registry
                filepath = regKey.GetValue("") as string;
                filepath += "precompiledassemblies\\" + version + "\\MVC\\" + mvc.ToString() + "\\";
            }
            return filepath;
        }

        #endregion

        #region Script String fields

        /// <summary>
        ///  Initialize the stylemanager script in the Javascript Combinescript fo C# for ASPX language
        /// </summary>
        internal string CSharpASPXStyleManagerScript = "\r\n<%=Html.Syncfusion().StyleManager().Combine(false).Minify(false).Register(s => {  s.Add(\"~/Content/Site.css\");})%>\r\n";

        /// <summary>
        /// Initialize the stylemanager script in the Javascript Combinescript fo C# for Razor language
        /// </summary>
        internal string CSharpRazorStyleManagerScript = "\r\n@(Html.Syncfusion().StyleManager().Combine(false).Minify(false).Register(s => {  s.Add(\"~/Content/Site.css\");}))\r\n";

        /// <summary>
        /// Initialize the scriptmanager script in the Javascript Combinescript fo C# for ASPX language.
        /// </summary>
        internal string CSharpASPXScriptMangerScript = "<%=Html.Syncfusion().ScriptManager().Combine(false).Minify(false)%>\r\n";

        /// <summary>
        /// Initialize the scriptmanager script in the Javascript Combinescript fo C# for Razor language.
        /// </summary>
        internal string CSharpRazorScriptMangerScript = "@{Html.Syncfusion().ScriptManager().Combine(false).Minify(false).Render();}\r\n";

        /// <summary>
        /// Initialize the stylemanager script in the Javascript Combinescript for VB.Net with ASPX language.
        /// </summary>
        internal string VBASPXStyleManagerScript = "\r\n<% Dim styleManager = Html.Syncfusion.StyleManager \r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\")) \r\nstyleManager.Render() \r\nstyleManager.Minify = false \r\nstyleManager.Combine = false %>\r\n";

        /// <summary>
        ///  Initialize the stylemanager script in the Javascript Combinescript for VB.Net with vbhtml language.
        /// </summary>
        internal string VBRazorStyleManagerScript = "\r\n@code\r\n Dim styleManager = Html.Syncfusion.StyleManager \r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\")) \r\nstyleManager.Render() \r\nstyleManager.Minify = false \r\nstyleManager.Combine = false \r\nEnd Code\r\n";

        /// <summary>
        ///  Initialize the scriptmanager script in the Javascript Combinescript for VB.Net with ASPX language.
        /// </summary>
        internal string VBASPXScriptManagerScript = "<%= Html.Syncfusion().ScriptManager().Combine(false).Minify(false) %>\r\n";

        /// <summary>
        /// Initialize the scriptmanager script in the Javascript Combinescript for VB.Net with vbhtml language.
        /// </summary>
        internal string VBRazorcriptManagerScript = "@code\r\nHtml.Syncfusion().ScriptManager().Combine(false).Minify(false).Render() \r\nEnd Code\r\n";


        #endregion

        #region File Path

        /// <summary>
        ///  Initialize the microsoft ajax.
        /// </summary>
        internal string AspxJSAjax = "\r\n<script src=|<%: Url.Content(|~/Scripts/MicrosoftAjax.js|) %>| type=|text/javascript|></script>\r\n";

        /// <summary>
        ///  Initialize the microsoft Mvc ajax..
        /// </summary>
        internal string AspxJSMVCAjax = "\r\n<script src=|<%: Url.Content(|~/Scripts/MicrosoftMvcAjax.js|) %>| type=|text/javascript|></script>\r\n";

        /// <summary>
        ///  Initialize the Razor microsoft ajax.
        /// </summary>
        internal string RazorJSAjax = "\r\n<script src=|@Url.Content(|~/Scripts/MicrosoftAjax.js|)| type=|text/javascript|></script>\r\n";

        /// <summary>
        /// Initialize the Razor microsoft Mvc ajax.
        /// </summary>
        internal string RazorJSMVCAjax = "\r\n<script src=|@Url.Content(|~/Scripts/MicrosoftMvcAjax.js|)| type=|text/javascript|></script>\r\n";

        /// <summary>
        /// Initialize the desktop master layout for the aspx file type.
        /// </summary>
        internal string ASPXDesktopMaster = "Site.Master";

        /// <summary>
        /// Initialize the desktop master layout for the cshtml file type.
        /// </summary>
        internal string CSharpRazorDesktopMaster = "_Layout.cshtml";

        /// <summary>
        /// Initialize the desktop master layout for the vbhtml file type.
        /// </summary>
        internal string VBRazorDesktopMaster = "_Layout.vbhtml";

        /// <summary>
        /// Initialize the reference file of the Desktop master aspx template in (to,from) order.
        /// </summary>
        internal string CSSAspxContentScript = "<link href=|../../Content/Site.css| rel=|stylesheet| type=|text/css| />";

        /// <summary>
        /// Initialize the reference file of the Desktop master cshtml/vbhtml template in (to,from) order.
        /// </summary>
        internal string CSSRazorContentScript = "<link href=|@Url.Content(|~/Content/Site.css|)| rel=|stylesheet| type=|text/css| />";

        #endregion

        #region Compress Script/Style

        /// <summary>
        ///  Global variable for script manager min & combine = true
        /// </summary>
        internal string ScriptCompressTrue = "Syncfusion().ScriptManager().Combine(true).Minify(true)";

        /// <summary>
        ///  Global variable for script manager min & combine = false
        /// </summary>
        internal string ScriptCompressFalse = "Syncfusion().ScriptManager().Combine(false).Minify(false)";

        /// <summary>
        ///  Global variable for Style manager min & combine = true
        /// </summary>
        internal string CSharpStyleCompressTrue = "Syncfusion().StyleManager().Combine(true).Minify(true)";

        /// <summary>
        ///  Global variable for Style manager min & combine = false
        /// </summary>
        internal string CSharpStyleCompressFalse = "Syncfusion().StyleManager().Combine(false).Minify(false)";

        /// <summary>
        /// Global variable for VB.NET style manager min = true
        /// </summary>
        internal string VBStyleMinifyTrue = "styleManager.Minify = true";

        /// <summary>
        /// Global variable for VB.NET style manager min = false
        /// </summary>
        internal string VBStyleMinifyFalse = "styleManager.Minify = false";

        /// <summary>
        /// Global variable for VB.NET style manager combine = true
        /// </summary>
        internal string VBStyleCombineTrue = "styleManager.Combine = true";

        /// <summary>
        /// Global variable for VB.NET style manager combine = false
        /// </summary>
        internal string VBStyleCombineFalse = "styleManager.Combine = false";

        #endregion

        #region Base assembly version

        /// <summary>
        /// Get the version of the dlls that are being updated to the project.
        /// </summary>
        internal string baseAssemblyVersion = "1300";

        /// <summary>
        /// Replace the below string in MVC 5 web.config file for integrated mode configuration.
        /// </summary>
        internal string MVC5WebVConfigWebServerString = "<system.webServer>";

        /// <summary>
        /// Replace the below string in MVC 5 web.config file for integrated mode configuration.
        /// </summary>
        internal string MVC5WebConfigWebServerFindString = "</system.web>";

        /// <summary>
        /// Replace the below string in MVC 5 web.config file for integrated mode configuration.
        /// </summary>
        internal string MVC5WebConfigWebServerReplaceString = "</system.web>\r\n<system.webServer>\r\n<validation validateIntegratedModeConfiguration=\"false\" />\r\n<modules></modules>\r\n<handlers></handlers>\r\n</system.webServer>";

        /// <summary>
        /// Replace the below string in MVC 5 web.config for Target Framework 4.5.1 | 4.6 configuration.
        /// </summary>
        internal string MVC5WebConfigFindString451 = "<compilation debug=\"true\" targetFramework=\"4.5.1\" />";

        /// <summary>
        /// Replace the below string in MVC 5 web.config for Target Framework 4.5 configuration.
        /// </summary>
        internal string MVC5WebConfigFindString45 = "<compilation debug=\"true\" targetFramework=\"4.5\" />";

        #endregion
    }

    /// <summary>
    /// Each constant is a ProjectTypeGuids list separated by semicolons. Flavor GUIDs come first
    /// and the language project GUID comes last, so the order is significant when matching or
    /// writing project files. MVC 5 and plain ASP.NET share the same list.
    /// </summary>
    public class ProjectGUIDCollection
    {
        #region GUID Constants

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET MVC 3 CSharp
        /// </summary>
        public const string ASP_NET_MVC3_CSharp = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET MVC 3 Visual Basic
        /// </summary>
        public const string ASP_NET_MVC3_VB = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET MVC 4 CSharp
        /// </summary>
        public const string ASP_NET_MVC4_CSharp = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET MVC 4 Visual Basic
        /// </summary>
        public const string ASP_NET_MVC4_VB = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET MVC 5 CSharp
        /// </summary>
        public const string ASP_NET_MVC5_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET MVC 5 Visual Basic
        /// </summary>
        public const string ASP_NET_MVC5_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for CSharp Language
        /// </summary>
        public const string CSharpLanguage = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET  CSharp
        /// </summary>
        public const string ASP_NET_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASP.NET  Visual Basic
        /// </summary>
        public const string ASP_NET_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASPNET Core(Visual Studio 2015)
        /// </summary>
        public const string ASPNET5_VS15 = "{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASPNET Core(Visual Studio 2017)
        /// </summary>
        public const string ASPNET5_VS17 = "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}";

        /// <summary>
        /// ProjectTypeGUIDs GUID for ASPNET Core(Visual Studio 2017 Latest versions)
        /// </summary>
        public const string ASPNET5_VS17Latest = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
        #endregion
    }
}
