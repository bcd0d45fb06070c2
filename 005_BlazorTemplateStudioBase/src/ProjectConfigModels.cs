namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Project TemplateTypes Supported by Wizard
    /// </summary>
    public enum ASPProjectTemplate
    {
        /// <summary>
        /// Numbering starts at 1 in most of these enums, so 0 is not a named member and marks an
        /// unset value.
        /// </summary>
        WebSite = 1,
        WebApplication,
        None
    }

    /// <summary>
    /// Kind of project the wizard creates; 004 passes it where GetTemplatePath takes the language ID
    /// (1, C#).
    /// </summary>
    public enum WizardType
    {
        WebApplication = 1
    }

    /// <summary>
    /// Project Types supported by wizard
    /// </summary>
    public enum ProjectType
    {
        Desktop = 1,
        Mobile,
        Hybrid
    }
    /// <summary>
    /// Project .NET Framework Versions
    /// </summary>
    public enum ProjectFrameworkVersions
    {
        Net40 = 1,
        Net45,
        Net451,
        Net46,
        /// <summary>
        /// Members are not in release order, so comparing values numerically does not order
        /// framework versions.
        /// </summary>
        Net35,
        Net452,
       Net461,
       Net462,
       Net47,
       Net471,
       Net472
    }
    /// <summary>
    /// Project ASP.NET Core Framework Versions
    /// </summary>
    public enum ASPNETCoreVersion
    {
        NETCore10 = 1,
        NETCore11,
        NETCore20,
        NETCore21,
        NETCore22,
        NETCore30,
        NETCore31,
        NET50,
        NET60,
        /// <summary>
        /// None sits between NET60 and NET70, so a numeric comparison treats None as newer than
        /// .NET 6.
        /// </summary>
        None,
		NET70,
        NET80,
        NET90
    }
    /// <summary>
    /// Project ASP.NET Core Framework Types
    /// </summary>
    public enum ASPNETCoreProjectType
    {
        Core = 1,
        Framework,
        None
    }
    /// <summary>
    /// Project ASP.NET Core Assets From Location
    /// </summary>
    public enum ASPNETCoreAssetsFromLocation
    {
        NPM = 1,
        CDN,
        InstalledLocation,
        NuGet
    }
    /// <summary>
    /// Project VS Versions
    /// </summary>
    public enum ProjectVSVersion
    {
        VS2010 = 1,
        VS2012,
        VS2013,
        VS2015,
        VS2017,
        VS2019,
        VS2022
    }

    /// <summary>
    /// Message Box button type
    /// </summary>
    public enum MessageBoxButtonType
    {
        Yes,
        No,
        OK,
        YesNo
    }
    public enum MessageBoxType
    {
        ConfirmationDialog,
        InformationDialog,
        AlertDialog
    }

    /// <summary>
    /// Project Themes Supported by Desktop Wizard
    /// </summary>
    public enum DesktopProjectThemes
    {
        Office2007Blue = 1,
        Office2007Black,
        Office2007Silver,
        Vista,
        Midnight,
        Sandune,
        VS2010,
        Almond,
        Blend,
        Blueberry,
        Marble,
        Monochrome,
        Olive,
        Turquoise
    }

    /// <summary>
    /// Project Themes Supported by Mobile Wizard
    /// </summary>
    public enum MobileProjectThemes
    {
        /// <summary>
        /// This one starts at 0, unlike the other theme enum.
        /// </summary>
        BlueLight = 0,
        DarkNight,
        Spinach,
        MetroBlue
    }


    /// <summary>
    /// MVC Project Languages
    /// </summary>
    public enum MVCProjectLanguage
    {
        CSharp = 1,
        VisualBasic
    }

    /// <summary>
    /// MVC Project View Engines
    /// </summary>
    public enum MVCProjectViewEngine
    {
        Razor = 1,
        ASPX
    }

    /// <summary>
    /// MVC Project versions
    /// </summary>
    public enum MVCProjectVersions
    {
        /// <summary>
        /// Starts at 0, unlike the platform and language enums.
        /// </summary>
        MVC3,
        MVC4,
        MVC5,
        MVC6
    }

    /// <summary>
    /// MVC6 Suffix
    /// </summary>
    public enum Mvc6Suffix
    {
        /// <summary>
        /// Numbering follows declaration, not release order.
        /// </summary>
        rc1 = 1,
        beta5,
        rc2,
        preview2
    }

    /// <summary>
    /// Mention about the Platform
    /// </summary>
    public enum PlatFormName
    {
        /// <summary>
        /// Starts at 0, so default(PlatFormName) is MVC.
        /// </summary>
        MVC,
        ASPNET,
        ASPNETCORE,
        Blazor,
        Angular,
        React,
        MVCMOBILE,
        WEBSITE,
        JavaScript,
        UnsupportedPlatform
    }
    /// <summary>
    /// Bower Actions for Project
    /// </summary>
    public enum BowerAction
    {
        Install,
        Uninstall
    }
}
