/*
 * Defines the settings holders, project-file templates, folder and registry paths, code snippets
 * and find/replace strings that the project wizard works with, plus FindInstalledMVCVersions,
 * which finds installed ASP.NET MVC assemblies through the Windows registry and the vswhere tool.
 * Most types only hold strings, flags or ID/description pairs and have no behavior.
 * ReplaceDetails.FeatureList turns a product and feature pair into a single feature name.
 * FindInstalledMVCVersions keeps the last opened registry key and the last read path in instance
 * fields that its methods share, so each lookup overwrites what the previous one left there.
 */
using System;
using System.Collections.Generic;


namespace WebProjectWizardBase
{

    #region Project Settings

    /// <summary>
    /// Contains objects based on the project settings of product
    /// </summary>
    public class ProjectObjects
    {
        public List<string> DesktopProducts { get; set; }
        public List<string> FeatureList { get; set; }
        public string DesktopTheme { get; set; }
        /// <summary>
        /// Separate flags for compressing styles and scripts.
        /// </summary>
        public bool IsEnableCompressStyle { get; set; }
        public bool IsEnableCompressScript { get; set; }
        public string Product { get; set; }
        /// <summary>
        /// Holds an MVCProjectVersions value, which is a different type from the MVCVersion class
        /// declared below.
        /// </summary>
        public MVCProjectVersions MVCVersion { get; set; }
        public string CommonConfigPath { get; set; }
        public string RazorConfigPath { get; set; }
        public string ProjectPath { get; set; }
        public bool IsRazor { get; set; }
    }
    /// <summary>
    /// ID/description pair for an MVC version. The nullable ID lets an entry exist before an ID is
    /// assigned. The classes that follow use the same shape for templates, Core project types, Core
    /// versions, asset locations, languages, view engines, Visual Studio versions and framework
    /// versions.
    /// </summary>
    public class MVCVersion
    {
        public int? VersionID { get; set; }
        public string VersionDesc { get; set; }
    }

    public class ProjectTemplate
    {
        public int? ProjectTemplateID { get; set; }

        public string ProjectDesc { get; set; }
    }

    public class ASPNETCoreProjectTypes
    {
        public int? ASPNETCoreProjectTypeID { get; set; }

        public string ASPNETCoreProjectTypeDesc { get; set; }
    }

    public class ASPNETCoreVersions
    {
        public int? ASPNETCoreVersionID { get; set; }

        public string ASPNETCoreVersionDesc { get; set; }
    }

    public class ASPNETCoreAssetsFromLocations
    {
        public int? ASPNETCoreAssetsFromLocationsID { get; set; }

        public string ASPNETCoreAssetsFromLocationsDesc { get; set; }
    }

    public class MVCLanguage
    {
        public int? LanguageID { get; set; }
        public string LanguageDesc { get; set; }
    }

    public class ViewEngine
    {
        public int? ViewEngineID { get; set; }
        public string ViewEngineDesc { get; set; }
    }

    public class VisualStudioVersion
    {
        public int? VersionID { get; set; }
        public string VersionDesc { get; set; }
    }

    public class FrameworkVersions
    {
        public int? VersionID { get; set; }
        public string VersionDesc { get; set; }
    }

    #endregion

    #region FileSettings

    public class FileReference
    {
        /// <summary>
        /// Marker text for a project file. The templates below are single item lines for that file,
        /// with $FileName$, $FileName1$ and $FileName2$ as placeholders for names.
        /// </summary>
        public string ProjectDynamicFileCode = @"<!-- $IncludeDynamicFiles$ -->";
        /// <summary>
        /// Templates quote attribute values with backticks instead of double quotes. Code that
        /// writes them out as XML has to turn the backticks into quotes first, because XML does not
        /// accept backticks as quotes.
        /// </summary>
        public string CommonFile = "    <Content Include=`$FileName$`/>";
        public string CommonCompileFile = "    <Compile Include=`$FileName$`/>";
        /// <summary>
        /// Verbatim strings use one backslash per separator, while regular strings such as
        /// ASPViewFile double it. Both forms produce the same single backslash in the text.
        /// </summary>
        public string ViewFile = @"    <Content Include=`Views\$FileName$`/>";
        public string ASPViewFile = "    <Content Include=`$FileName1$\\$FileName$`/>";
        public string ControllerFile = @"    <Compile Include=`Controllers\$FileName$`/>";
        /// <summary>
        /// Pairs a code file in the $FileName2$ folder with the $FileName1$ file it depends on,
        /// which makes Visual Studio show it nested under that file.
        /// </summary>
        public string ASPControllerFile = @"    <Compile Include=`$FileName2$\$FileName$`><DependentUpon>$FileName1$</DependentUpon></Compile>";
        public string ModelsFile = @"    <Compile Include=`Models\$FileName$`/>";
        public string ContentFile = @"    <Content Include=`Content\SyncfusionImages\$FileName$`/>";
        public string ASPContentFile = "   <Content Include=`Content\\images\\$FileName$`/>";
        public string ScriptFile = @"    <Content Include=`Scripts\$FileName$`/>";
        public string AppDataFile = @"    <None Include=`App_Data\$FileName$`/>";
        public string AppGlobalResourceFile = "   <None Include=`App_GlobalResources\\$FileName$`/>";
        public string RibbonContentFile = @"    <Content Include=`Content\ej\Ribbon\Images\$FileName$`/>";
        /// <summary>
        /// Token to look for in a startup file. The three strings after it are alternative texts
        /// for its place: one sets the default JSON contract resolver, and the other two configure
        /// cookie consent and set the MVC compatibility version.
        /// </summary>
        public string startupFileFindString = "###ContractResolver###";
        public string startupFileReplaceStringContract = @"services.AddMvc().AddJsonOptions(options =>
    {
        options.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();
    });";
        public string startupFileReplaceStringNonContract21 = @"services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => true;
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });


            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_1);";
        /// <summary>
        /// Same as the 2.1 text except for the CompatibilityVersion value.
        /// </summary>
        public string startupFileReplaceStringNonContract22 = @"services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => true;
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });


            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_2);";
    }

    public class ProjectPathReference
    {
        /// <summary>
        /// Registry subkey path. The other two constants are folder paths relative to an install
        /// location.
        /// </summary>
        public const string StudioLocation = "SOFTWARE\\Syncfusion\\Essential Suite\\InstalledVersions";
        public const string MvcSamplePath = "Utilities\\Sample Creator\\Web";

        public const string MvcXmlPath = "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files";
        public const string ConversionXmlPath = "Utilities\\Extensions\\Project Conversion\\Xml Files";

        /// <summary>
        /// Relative template folders start with a backslash, so they can be appended directly to a
        /// base directory that has no trailing separator. Each field points to the MVC, Visual
        /// Studio and framework folder its name spells out; for example, DesktopMVC545VS13CSRazor
        /// points to MVC5VS13NET45\CSRAZOR.
        /// </summary>
        public string DesktopMVC4VS10CS = @"\Projects\ASPNETMVC\MVC4VS10\CS";
        public string DesktopMVC4VS10CSRazor = @"\Projects\ASPNETMVC\MVC4VS10\CSRAZOR";
        public string DesktopMVC4VS12CS = @"\Projects\ASPNETMVC\MVC4VS12\CS";
        public string DesktopMVC4VS12CSRazor = @"\Projects\ASPNETMVC\MVC4VS12\CSRAZOR";
        public string DesktopMVC4VS13CSRazor = @"\Projects\ASPNETMVC\MVC4VS13\CSRAZOR";
        public string DesktopMVC4VS15CSRazor = @"\Projects\ASPNETMVC\MVC4VS15\CSRAZOR";
        public string DesktopMVC4VS17CSRazor = @"\Projects\ASPNETMVC\MVC4VS17\CSRAZOR";
        public string DesktopMVC4VS19CSRazor = @"\Projects\ASPNETMVC\MVC4VS19\CSRAZOR";

        public string DesktopMVC4VS22CSRazor = @"\Projects\ASPNETMVC\MVC4VS22\CSRAZOR";
        public string DesktopMVC545VS13CSRazor = @"\Projects\ASPNETMVC\MVC5VS13NET45\CSRAZOR";
        public string DesktopMVC5451VS13CSRazor = @"\Projects\ASPNETMVC\MVC5VS13NET451\CSRAZOR";
        public string DesktopMVC545VS12CSRazor = @"\Projects\ASPNETMVC\MVC5VS12NET\CSRAZOR";
        public string DesktopMVC4VS12Net40CS = @"\Projects\ASPNETMVC\MVC4VS12NET40\CS";
        public string DesktopMVC4VS12Net40CSRazor = @"\Projects\ASPNETMVC\MVC4VS12NET40\CSRAZOR";


        public string DesktopMVC5VS15CSRazor = @"\Projects\ASPNETMVC\MVC5VS15\CSRAZOR";

        public string DesktopMVC5VS17CSRazor = @"\Projects\ASPNETMVC\MVC5VS17\CSRAZOR";

        public string DesktopMVC5VS19CSRazor = @"\Projects\ASPNETMVC\MVC5VS19\CSRAZOR";

        public string DesktopMVC5VS22CSRazor = @"\Projects\ASPNETMVC\MVC5VS22\CSRAZOR";

        #region ASPNETCore Project Location

        /// <summary>
        /// Core template folders are split into a NetCore tree and a FrameWork tree. The NetCore
        /// entries run from VS15 up to VS22 with 8.0, and the FrameWork entries for VS17 stop at
        /// 2.0.
        /// </summary>
        public string DesktopASPNETCoreVS15Core = "\\NetCore\\VS15NetCore";

        public string DesktopASPNETCoreVS15FW = "\\FrameWork\\VS15NetFramework";

        public string DesktopASPNETCoreVS17Core10 = "\\NetCore\\VS17NetCore10";

        public string DesktopASPNETCoreVS17Core11 = "\\NetCore\\VS17NetCore11";

        public string DesktopASPNETCoreVS17Core20 = "\\NetCore\\VS17NetCore20";

        public string DesktopASPNETCoreVS17Core21 = "\\NetCore\\VS17NetCore21";

        public string DesktopASPNETCoreVS19Core10 = "\\NetCore\\VS19NetCore10";

        public string DesktopASPNETCoreVS19Core11 = "\\NetCore\\VS19NetCore11";

        public string DesktopASPNETCoreVS19Core20 = "\\NetCore\\VS19NetCore20";

        public string DesktopASPNETCoreVS19Core21 = "\\NetCore\\VS19NetCore21";

        public string DesktopASPNETCoreVS19Core22 = "\\NetCore\\VS19NetCore22";
        public string DesktopASPNETCoreVS19Core30 = "\\NetCore\\VS19NetCore30";

        public string DesktopASPNETCoreVS19Core31 = "\\NetCore\\VS19NetCore31";

        public string DesktopASPNETCoreVS22Core31 = "\\NetCore\\VS22NetCore31";

        public string DesktopASPNETCoreVS22Core50 = "\\NetCore\\VS22NetCore50";

        public string DesktopASPNETCoreVS22Core60 = "\\NetCore\\VS22NetCore60";

        public string DesktopASPNETCoreVS22Core70 = "\\NetCore\\VS22NetCore70";

        public string DesktopASPNETCoreVS22Core80 = "\\NetCore\\VS22NetCore80";
        public string DesktopASPNETCoreVS17FW10 = "\\FrameWork\\VS17NetFramework10";

        public string DesktopASPNETCoreVS17FW11 = "\\FrameWork\\VS17NetFramework11";

        public string DesktopASPNETCoreVS17FW20 = "\\FrameWork\\VS17NetFramework20";
        #endregion

    }

    public class ScriptReference
    {

        #region VB Desktop Script Reference

        /// <summary>
        /// Each script field is a snippet in its target language. The VB forms wrap each component
        /// in styleManager.Register with a lambda, and the CS forms call component.Add once per
        /// line. Multi-line verbatim strings keep their leading spaces, which become the
        /// indentation of every line after the first.
        /// </summary>
        public string Desktop_VBGridScript = @" styleManager.Register(Function(register) register.Add(ComponentType.Grid))";

        public string Desktop_VBScheduleScript = @" styleManager.Register(Function(register) register.Add(ComponentType.Schedule))
          styleManager.Register(Function(register) register.Add(ComponentType.NumericTextBox))
          styleManager.Register(Function(register) register.Add(ComponentType.Dialog))
          styleManager.Register(Function(register) register.Add(ComponentType.GenericDropDown))
          styleManager.Register(Function(register) register.Add(ComponentType.DatePicker))";

        public string Desktop_VBToolsScript = @" styleManager.Register(Function(register) register.Add(ComponentType.Ribbon))
          styleManager.Register(Function(register) register.Add(ComponentType.RichTextEditor))
          styleManager.Register(Function(register) register.Add(ComponentType.Accordion))
          styleManager.Register(Function(register) register.Add(ComponentType.Rotator))";

        public string Desktop_VBDiagramScript = @" styleManager.Register(Function(register) register.Add(ComponentType.Diagram))
        styleManager.Register(Function(register) register.Add(ComponentType.SymbolPalette))";


        /// <summary>
        /// The OLAP chart and OLAP client snippets also choose a skin with Theme, unlike the other
        /// components.
        /// </summary>
        public string Desktop_VBOlapChartScript = @"styleManager.Register(Function(register) register.Add(ComponentType.OlapChart).Theme(Syncfusion.Mvc.Shared.Skins.Office2007Blue))";

        public string Desktop_VBOlapGridScript = @"styleManager.Register(Function(register) register.Add(ComponentType.OlapGrid))";

        public string Desktop_VBOlapClientScript = @"styleManager.Register(Function(register) register.Add(ComponentType.OlapClient).Theme(Syncfusion.Mvc.Shared.Skins.Metro))";
        #endregion
        #region CS Desktop Script Reference
        public string Desktop_CSGridScript = @"component.Add(ComponentType.Grid);";

        public string Desktop_CSScheduleScript = @"component.Add(ComponentType.Schedule);
                 component.Add(ComponentType.NumericTextBox);
                 component.Add(ComponentType.Dialog);
                 component.Add(ComponentType.GenericDropDown);
                 component.Add(ComponentType.DatePicker);";

        public string Desktop_CSChartScript = @"component.Add(ComponentType.Chart);";

        public string Desktop_CSToolsScript = @"component.Add(ComponentType.RichTextEditor);
                 component.Add(ComponentType.Ribbon);
                 component.Add(ComponentType.Accordion);
                 component.Add(ComponentType.Rotator);";

        public string Desktop_CSDiagramScript = @"component.Add(ComponentType.Diagram);
                 component.Add(ComponentType.SymbolPalette);";

        public string Desktop_CSOlapChartScript = @"component.Add(ComponentType.OlapChart).Theme(Syncfusion.Mvc.Shared.Skins.Office2007Blue);";

        public string Desktop_CSOlapGridScript = @"component.Add(ComponentType.OlapGrid);";

        public string Desktop_CSOlapClientScript = @"component.Add(ComponentType.OlapClient).Theme(Syncfusion.Mvc.Shared.Skins.Metro);";

        #endregion

        #region Mobile Script Reference

        /// <summary>
        /// Mobile snippets use MobComponentType and set RenderMode.Normal on each entry.
        /// </summary>
        public string Mobile_CSToolsScript = @" stylesheets.Add(MobComponentType.Shared).RenderMode(RenderMode.Normal);";

        public string Mobile_CSGridScript = @" stylesheets.Add(MobComponentType.Grid).RenderMode(RenderMode.Normal);";

        public string Mobile_VBToolsScript = @" styleManager.Register(Function(register) register.Add(MobComponentType.Shared).RenderMode(RenderMode.Normal))";

        public string Mobile_VBGridScript = @" styleManager.Register(Function(register) register.Add(MobComponentType.Grid).RenderMode(RenderMode.Normal))";

        /// <summary>
        /// The dashboard viewer snippets sit in the mobile region but follow the desktop VB and CS
        /// forms.
        /// </summary>
        public string Desktop_VBDashboardViewerScript = @"styleManager.Register(Function(register) register.Add(ComponentType.DashboardViewer))";

        public string Desktop_CSDashboardViewerScript = @"component.Add(ComponentType.DashboardViewer);";

        #endregion


    }

    public class RegistryPath
    {
        /// <summary>
        /// Field names use the release year, while each key holds the internal version number. So
        /// VisualStudio12 reads key 11.0 and VisualStudio15 reads 14.0, and the Express entries
        /// follow the same mapping under VWDExpress.
        /// </summary>
        public string VisualStudio10 = @"SOFTWARE\Microsoft\VisualStudio\10.0";
        public string VisualStudio12 = @"SOFTWARE\Microsoft\VisualStudio\11.0";
        public string VisualStudio13 = @"SOFTWARE\Microsoft\VisualStudio\12.0";
        public string VisualStudio15 = @"SOFTWARE\Microsoft\VisualStudio\14.0";
        public string VisualStudioExpress10 = @"SOFTWARE\Microsoft\VWDExpress\10.0";
        public string VisualStudioExpress12 = @"SOFTWARE\Microsoft\VWDExpress\11.0";
        public string VisualStudioExpress13 = @"SOFTWARE\Microsoft\VWDExpress\12.0";
        public string VisualStudioExpress15 = @"SOFTWARE\Microsoft\VWDExpress\14.0";
    }

    public class MessageBoxObjects {

        /// <summary>
        /// A normal height and a taller height for the GAC error case, which shows GACErrorMessage.
        /// </summary>
        public int NormalMessageBoxHeight = 140;

        public int GACErrorMessageBoxHeight = 300;

        public string GACErrorMessage = "";

        /// <summary>
        /// Captions and messages are constants, so callers read them through the type name rather
        /// than an instance.
        /// </summary>
        public const string packageRestoreError = "NuGet Package Restore Error";

        public const string alert = "Alert!";

        public const string notInstalledVS2010 = "Visual Studio 2010 is not installed on your machine. Please install and try again.";

        public const string notInstalledVS2012 = "Visual Studio 2012 is not installed on your machine. Please install and try again.";

        public const string notInstalledVS2013 = "Visual Studio 2013 is not installed on your machine. Please install and try again.";

        public const string notInstalledVS2015 = "Visual Studio 2015 is not installed on your machine. Please install and try again.";

        public const string notInstalledVS2017 = "Visual Studio 2017 is not installed on your machine. Please install and try again.";

        public const string notInstalledVS2019 = "Visual Studio 2019 is not installed on your machine. Please install and try again.";

        public const string notInstalledVS2022 = "Visual Studio 2022 is not installed on your machine. Please install and try again.";
    }
    public class ReplaceDetails
    {
        #region Const Projects Details

        /// <summary>
        /// Marker comments that mark the start and end of a control snippet region in a generated
        /// file.
        /// </summary>
        public const string ControlSnippetStart = "<!--ControlSnippetStart###-->";

        public const string ControlSnippetEnd = "<!--ControlSnippetEnd###-->";

        /// <summary>
        /// Default route values in C# and VB syntax. Each find string pairs with the replace string
        /// below it, which sends the default route to the Layout controller's ControlsInLayout
        /// action instead of Home/Index.
        /// </summary>
        public const string csFindString = "{ controller = \"Home\", action = \"Index\", id = UrlParameter.Optional }";

        public const string vbFindString = "{.controller = \"Home\", .action = \"Index\", .id = UrlParameter.Optional}";

        public const string csReplaceString = "{ controller = \"Layout\", action = \"ControlsInLayout\", id = UrlParameter.Optional }";

        public const string vbReplaceString = "{.controller = \"Layout\", .action = \"ControlsInLayout\", .id = UrlParameter.Optional}";

        /// <summary>
        /// Each constant is a whole TargetFrameworkVersion element, so a replace swaps the full tag
        /// instead of a bare version number that could match elsewhere.
        /// </summary>
        public const string framework45 = "<TargetFrameworkVersion>v4.5</TargetFrameworkVersion>";

        public const string framework451 = "<TargetFrameworkVersion>v4.5.1</TargetFrameworkVersion>";

        public const string framework46 = "<TargetFrameworkVersion>v4.6</TargetFrameworkVersion>";

        public const string framework452 = "<TargetFrameworkVersion>v4.5.2</TargetFrameworkVersion>";

        public const string framework461 = "<TargetFrameworkVersion>v4.6.1</TargetFrameworkVersion>";

        public const string framework462 = "<TargetFrameworkVersion>v4.6.2</TargetFrameworkVersion>";

        public const string framework47 = "<TargetFrameworkVersion>v4.7</TargetFrameworkVersion>";

        public const string framework471 = "<TargetFrameworkVersion>v4.7.1</TargetFrameworkVersion>";

        public const string framework472 = "<TargetFrameworkVersion>v4.7.2</TargetFrameworkVersion>";

        public const string vsVersion12 = "# Visual Studio 2012";

        public const string vsVersion13 = "# Visual Studio 2013";

        /// <summary>
        /// SDK-style TargetFramework monikers; for example, net462 targets .NET Framework 4.6.2.
        /// </summary>
        public const string framework452ASPNETCoreVS17 = "<TargetFramework>net452</TargetFramework>";

        public const string framework451ASPNETCoreVS17 = "<TargetFramework>net451</TargetFramework>";

        public const string framework46ASPNETCoreVS17 = "<TargetFramework>net46</TargetFramework>";

        public const string framework461ASPNETCoreVS17 = "<TargetFramework>net461</TargetFramework>";

        public const string framework462ASPNETCoreVS17 = "<TargetFramework>net462</TargetFramework>";

        /// <summary>
        /// targetFramework attribute fragments as they appear in web.config.
        /// </summary>
        public const string webConfigFileTargetFramework40 = "targetFramework=\"4.0\"";

        public const string webConfigFileTargetFramework45 = "targetFramework=\"4.5\"";

        public const string webConfigFileTargetFramework451 = "targetFramework=\"4.5.1\"";

        public const string webConfigFileTargetFramework46 = "targetFramework=\"4.6\"";

        public const string webConfigFileTargetFramework47 = "targetFramework=\"4.7\"";

        public const string webConfigFileTargetFramework471 = "targetFramework=\"4.7.1\"";

        public const string webConfigFileTargetFramework472 = "targetFramework=\"4.7.2\"";

        /// <summary>
        /// The replacement adds a left float to the main div.
        /// </summary>
        public const string layoutSiteMasterFindString = "<div id=\"main\">";

        public const string layoutSiteMasterReplaceString = "<div id=\"main\" style=\"float:left\">";

        /// <summary>
        /// Replacing the closing appSettings tag inserts a setting just before it that turns
        /// Browser Link off, and keeps the tag itself.
        /// </summary>
        public const string VS2013KeyFileFindString = "</appSettings>";

        public const string VS2013KeyFileReplaceString = "<add key=\"vs:EnableBrowserLink\" value=\"false\" /></appSettings>";

        /// <summary>
        /// The two connection strings are the same except for the LocalDB instance name: v11.0 for
        /// the common case and MSSQLLocalDB for VS15.
        /// </summary>
        public const string GridConnectionStringCommon = "<add name=\"NORTHWNDConnectionString\" connectionString=\"Data Source=(LocalDb)\\v11.0;AttachDbFilename=|DataDirectory|\\NORTHWND.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";

        public const string GridConnectionStringVS15 = "<add name=\"NORTHWNDConnectionString\" connectionString=\"Data Source=(LocalDb)\\MSSQLLocalDB;AttachDbFilename=|DataDirectory|\\NORTHWND.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";

        /// <summary>
        /// Two script tags joined by a newline, which load rgbcolor.js and canvg.js through
        /// Url.Content.
        /// </summary>
        public const string OlapClientScriptString = "<script src=\"@Url.Content(\"~/Scripts/rgbcolor.js\")\"></script> \n <script src=\"@Url.Content(\"~/Scripts/canvg.js\")\"></script>";

        #endregion

        /// <summary>
        /// Returns productname + feature when both appear in the fixed lists below; otherwise it
        /// returns the feature unchanged. For example, Chart with Tooltip gives ChartTooltip, while
        /// Grid with Tooltip, or Chart with Paging, gives just the feature. Comparisons are exact
        /// and case-sensitive, and a null feature comes back as null.
        /// </summary>
        public string FeatureList(string productname, string feature)
        {
            string replaceFeatureValue = feature;
            if (productname == "Schedule" || productname == "HTML5Gauge" || productname == "Diagram" || productname == "PivotChart" || productname == "OlapGrid" || productname == "PivotClient" || productname == "HTML5Chart"
                || productname == "Chart" || productname == "Gauge" || productname == "DocIO" || productname == "PdfViewer" || productname == "DashboardViewer" || productname == "ReportViewer")
            {
                if (feature == "Exporting" || feature == "Editing" || feature == "Context Menu" || feature == "Printing" || feature == "Localization" || feature == "Gauge Types" || feature == "Chart Types" || feature == "Tooltip" || feature =="Getting Started")
                {
                    replaceFeatureValue = productname + feature;
                    return replaceFeatureValue;
                }
            }
            return replaceFeatureValue;
        }

        public string FindString = "<!--featureList###-->";

        /// <summary>
        /// $safeprojectname$ is the Visual Studio template parameter for the project name.
        /// </summary>
        public string projectNameFindString = "$safeprojectname$";

        public string HeaderName = "Sample Creator";

        /// <summary>
        /// Body text shown under HeaderName. The MVC and Core texts differ only in the product
        /// names in their first sentence.
        /// </summary>
        public string Content = @"Sample Creator automatically builds an ASP.NET MVC application from the Syncfusion ASP.NET MVC controls and features you have selected by adding the following:
          
          1. The necessary reference assemblies.
          2. The required handlers for Web.Config. 
          3. The code needed for the View, Controller, and Model files.";

        public string ASPCoreContent = @"Sample Creator automatically builds an ASP.NET Core application from the Syncfusion ASP.NET Core controls and features you have selected by adding the following:
          
          1. The necessary reference assemblies.
          2. The required handlers for Web.Config. 
          3. The code needed for the View, Controller, and Model files.";
    };
    public class FindInstalledMVCVersions
    {

        #region Declarations

        /// <summary>
        /// Last registry key opened by any method of this class; each lookup overwrites it. The
        /// NuGet branch of the MVC 5 lookup uses its own local key instead.
        /// </summary>
        private Microsoft.Win32.RegistryKey key;

        #endregion

        #region Private Global Variables

        /// <summary>
        /// Last InstallPath or InstallDir value read, shared between methods in the same way as
        /// key.
        /// </summary>
        private string path = string.Empty;

        #endregion

        #region ASP.NET MVC 3 Path

        /// <summary>
        /// Reads InstallPath from the MVC 3 root key. When that value is missing, it reads from the
        /// subkey named for VS2010 or VS2012. Returns an empty string when the root key does not
        /// exist.
        /// </summary>
        public string ASPMVC3InstalledPath(ProjectVSVersion vsVersion)
        {
            string version = string.Empty;
            string installPath = string.Empty;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 3");
            if (vsVersion == ProjectVSVersion.VS2010)
            {
                version = "Visual Studio 2010";
            }
            if (vsVersion == ProjectVSVersion.VS2012)
            {
                version = "Visual Studio 2012";
            }
            if (key != null)
            {
                // A root-level InstallPath is used first; the version subkey is opened only when
                // that value is missing.
                path = (string)key.GetValue("InstallPath");
                if (path == null)
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 3\" + version);
                    path = key != null ? (string)key.GetValue("InstallPath") : null;
                }
                // Removes the year folder from the path; for example, with VS2010, C:\X\Visual
                // Studio 2010\Y becomes C:\X\Y. A path that is still null gives an empty string.
                installPath = path != null ? path.Replace(version + "\\", string.Empty) : string.Empty;
            }
            return installPath;
        }
        #endregion

        #region ASP.NET MVC 4 Path

        /// <summary>
        /// Finds the MVC 4 install folder. For VS2013 and VS2015 it uses the root InstallPath, or
        /// else the year subkey's value with the year folder removed. For a version whose name
        /// contains 2017 it uses the Runtime subkey, then the VS2013 or VS2015 subkey. A missing
        /// root key returns empty immediately.
        /// </summary>
        public string ASPMVC4InstalledPath(ProjectVSVersion vsVersion)
        {
            string version = string.Empty;
            string installPath = string.Empty;
            string subkey = string.Empty;
            // Subkey names exist only for VS2015 and VS2013; every other version, including those
            // whose name contains 2017, gets an empty name.
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4");
            switch (vsVersion)
            {
                case ProjectVSVersion.VS2015:
                    subkey = "Visual Studio 2015";
                    break;
                case ProjectVSVersion.VS2013:
                    subkey = "Visual Studio 2013";
                    break;
                default:
                    subkey = string.Empty;
                    break;
            }
            version = subkey;
            if (key != null)
            {
                path = (string)key.GetValue("InstallPath");
                installPath = !string.IsNullOrEmpty(path) ? path : string.Empty;
                // Only VS2013 and VS2015 have a subkey name, so only they use this fallback.
                // Replace removes the year folder, so X\Visual Studio 2013\Y becomes X\Y.
                if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(version))
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\" + version);
                    path = key != null ? (string)key.GetValue("InstallPath") : null;
                    installPath = !string.IsNullOrEmpty(path) ? path.Replace(version + "\\", string.Empty) : string.Empty;
                }
                else if (vsVersion.ToString().Contains("2017"))
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Runtime");
                    path = key != null ? (string)key.GetValue("InstallPath") : null;
                    installPath = !string.IsNullOrEmpty(path) ? path : string.Empty;
                }

                // Last fallback for 2017 versions. The VS2013 subkey is preferred over VS2015, and
                // checking the path for 2015 decides which year folder name to remove.
                if (string.IsNullOrEmpty(installPath) && vsVersion.ToString().Contains("2017"))
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Visual Studio 2013");
                    if (key == null)
                    {
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Visual Studio 2015");
                    }
                    path = key != null ? (string)key.GetValue("InstallPath") : null;

                    if (path != null && path.Contains("2015"))
                    {
                        installPath = !string.IsNullOrEmpty(path) ? path.Replace("Visual Studio 2015\\", string.Empty) : string.Empty;
                    }
                    else
                    {
                        installPath = !string.IsNullOrEmpty(path) ? path.Replace("Visual Studio 2013\\", string.Empty) : string.Empty;
                    }

                }
                // Any candidate that does not exist on disk, including an empty one, becomes an
                // empty string.
                if(!System.IO.Directory.Exists(installPath))
                {
                    installPath = "";
                }
            
            }
            return installPath;
        }
        #endregion

        #region ASP.NET MVC 5 Path

        /// <summary>
        /// Finds the MVC 5 location. If VS2013 or VS2015 is installed, it reads the ASP.NET Web
        /// Stack 5 key, then its VS2013 or VS2015 subkey. Otherwise, if vswhere reports a 2017,
        /// 2019 or 2022 install, it reads a WebForms value from the NuGet repository key. Returns
        /// empty when nothing is found.
        /// </summary>
        public string ASPMVC5InstalledPath()
        {
            string installPath = string.Empty;
            if (IsVS2013Installed() || IsVS2015Installed())
            {
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5");
                if (key != null)
                {
                    path = (string)key.GetValue("InstallPath");
                    if (path == null)
                    {
                        // The VS2015 subkey is used only when the VS2013 subkey does not exist.
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2013") != null ? Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2013") :
                            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2015");
                        path = key != null ? (string)key.GetValue("InstallPath") : null;
                    }
                    // ToLower on both sides makes the year-folder match case-insensitive, so the
                    // returned path is all lower case; for example, C:\Web\Visual Studio 2013\Lib
                    // gives c:\web\lib. A path with neither year folder gives an empty string.
                    installPath = path != null && path.ToLower().Contains("visual studio 2013\\") ? path.ToLower().Replace("visual studio 2013\\", string.Empty) :
                        path != null && path.ToLower().Contains("visual studio 2015\\") ? path.ToLower().Replace("visual studio 2015\\", string.Empty) :
                        string.Empty;
                }
            }
            else if (IsVS2017AndHigherInstalled("[15.0,16.0)") || IsVS2017AndHigherInstalled("[16.0,17.0)") || IsVS2017AndHigherInstalled("[17.0,18.0)"))
            {
                // A set ProgramFiles(x86) variable indicates 64-bit Windows, where the 32-bit
                // NuGet settings are stored under Wow6432Node.
                string subkey = Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null && Environment.GetEnvironmentVariable("ProgramFiles(x86)") != string.Empty ?
                "Software\\Wow6432Node\\NuGet\\Repository" : "Software\\NuGet\\Repository";
                // This local key hides the field, so this branch leaves the shared key unchanged.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey);
                // Value names are tried in the order VS15, VS16, VS17, and the first one present
                // is used, whichever Visual Studio range matched above.
                object webFormsPath = key != null ? key.GetValue("WebFormsVS15") : null;
                if (webFormsPath == null && key != null)
                {
                    webFormsPath = key.GetValue("WebFormsVS16");
                }
                if (webFormsPath == null && key != null)
                {
                    webFormsPath = key.GetValue("WebFormsVS17");
                }
                installPath = webFormsPath != null ? webFormsPath.ToString() : string.Empty;
            }

            return installPath;
        }
        #endregion

        #region VS VersionCheck

        /// <summary>
        /// True only when the 12.0 key exists and devenv.exe is in its InstallDir folder; a key
        /// whose folder has no executable gives false.
        /// </summary>
        public bool IsVS2013Installed()
        {
            bool is2013Installed = false;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\12.0");
            if (key != null)
            {
                path = (string)key.GetValue("InstallDir");
                if (System.IO.File.Exists(string.Format("{0}\\devenv.exe", path)))
                {
                    is2013Installed = true;
                }
            }
            return is2013Installed;
        }

        /// <summary>
        /// Same check as IsVS2013Installed, against the 14.0 key.
        /// </summary>
        public bool IsVS2015Installed()
        {
            bool is2015Installed = false;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\14.0");
            if (key != null)
            {
                path = (string)key.GetValue("InstallDir");
                if (System.IO.File.Exists(string.Format("{0}\\devenv.exe", path)))
                {
                    is2015Installed = true;
                }
            }
            return is2015Installed;
        }


        /// <summary>
        /// vsVersionRange uses vswhere range syntax; for example, [15.0,16.0) matches 15.x but not
        /// 16.0. Returns true when vswhere reports a path and Common7\IDE\devenv.exe exists under
        /// it.
        /// </summary>
        public bool IsVS2017AndHigherInstalled(string vsVersionRange)
        {
            string vs2017AndHigherPath = GetVS2017AndHigherInstallationPath(vsVersionRange);
            if (!vs2017AndHigherPath.Equals(string.Empty))
            {
                return System.IO.File.Exists(System.IO.Path.Combine(vs2017AndHigherPath, "Common7\\IDE\\devenv.exe")) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Function to find the installed VS 2017  path using vs where exe (https://github.com/Microsoft/vswhere)
        /// </summary>
        /// <returns></returns>
        public string GetVS2017AndHigherInstallationPath(string versionRange)
        {
            // Runs vswhere from the x86 Program Files installer folder, or from the regular
            // Program Files folder if it is not there. It asks only for the installationPath of
            // instances within versionRange, prereleases included.
            string vs2017Path = string.Empty;
            try
            {
                string vswherePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86) + "\\Microsoft Visual Studio\\Installer\\vswhere.exe";
                if (!System.IO.File.Exists(vswherePath))
                {
                    vswherePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\Microsoft Visual Studio\\Installer\\vswhere.exe";
                }

                // If vswhere is in neither folder, the method returns an empty string.
                if (System.IO.File.Exists(vswherePath))
                {
                    System.Diagnostics.Process vswhere = new System.Diagnostics.Process()
                    {
                        StartInfo = new System.Diagnostics.ProcessStartInfo()
                        {
                            FileName = vswherePath,
                            Arguments = "-version " + versionRange + " -prerelease -property installationPath",
                            UseShellExecute = false,
                            RedirectStandardOutput = true,
                            CreateNoWindow = true
                        }
                    };
                    vswhere.Start();
                    // Reads every output line and keeps the last one, so when several installs
                    // match, the one vswhere lists last is returned. No output leaves the empty
                    // string.
                    while (!vswhere.StandardOutput.EndOfStream)
                    {
                        vs2017Path = vswhere.StandardOutput.ReadLine();
                    }
                }
                return vs2017Path;
            }
            catch (Exception)
            {
                // Any exception, such as vswhere failing to start, gives an empty path, which
                // IsVS2017AndHigherInstalled treats as not installed.
                return string.Empty;
            }

        }

        #endregion
    };
    #endregion

}
