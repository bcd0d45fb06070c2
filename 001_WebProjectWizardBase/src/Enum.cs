namespace WebProjectWizardBase
{
    /// <summary>
    /// Defines the middleware runtime that has to be added for ASP.NET core projects.  
    /// </summary>
    public enum ASPNETCoreProjectType
    {
        /// <summary>
        /// These values are explicit and start at 1. Keep them stable if they are stored or
        /// compared as numbers.
        /// </summary>
        Core = 1,
        Framework = 2,
        None = 3
    }

    /// <summary>
    /// Defines the target ASP.NET MVC 6 project template.  
    /// </summary>
    public enum ASPProjectTemplate
    {
        WebSite = 1,
        WebApplication = 2,
        None = 3,
    }

    /// <summary>
    /// Defines the bower package action.  
    /// </summary>
    public enum BowerAction
    {
        Install,
        Uninstall
    }

    /// <summary>
    /// Defines the supported message dialog action. 
    /// </summary>
    public enum MessageBoxButtonType
    {
        /// <summary>
        /// These values are implicit and start at 0. Yes is 0, so it is the default value of an
        /// unset field.
        /// </summary>
        Yes,
        No,
        OK,
        YesNo
    }

    /// <summary>
    /// Defines the supported message dialog type. 
    /// </summary>
    public enum MessageBoxType
    {
        ConfirmationDialog,
        InformationDialog,
        AlertDialog
    }

    /// <summary>
    /// Defines the missing assembly messages type to be shown.  
    /// </summary>
    public enum MissingMessageType
    {
        /// <summary>
        /// MissingPackages compares against the literals 1 and 2, so these two values must not
        /// change.
        /// </summary>
        MissingNuGet = 1,
        MissingScript = 2,
        LicenseMessage = 3,
        NuGetConflict = 4
    }

    /// <summary>
    /// Defines the supported desktop theme names.  
    /// </summary>
    public enum DesktopProjectThemes
    {
        Office2007Blue = 1, Office2007Black = 2, Office2007Silver = 3, Vista = 4, Midnight = 5, Sandune = 6, VS2010 = 7, Almond = 8, Blend = 9,
        Blueberry = 10, Marble = 11, Monochrome = 12, Olive = 13, Turquoise = 14
    }

    /// <summary>
    /// Defines mobile project page theme colors.
    /// </summary>
    public enum MobileProjectThemes
    {
        BlueLight, DarkNight, Spinach, MetroBlue
    }

    /// <summary>
    /// Defines the platform supported by the wizard.   
    /// </summary>
    public enum PlatFormName
    {
        /// <summary>
        /// Names are compared as strings via ToString. Renaming a member silently breaks the match.
        /// </summary>
        MVC, ASPNET, ASPNETCORE, Blazor, Angular, React, MVCMOBILE, WEBSITE, JavaScript, UnsupportedPlatform, UWP
    }

    /// <summary>
    /// Defines the supported .NET framework types.  
    /// </summary>
    public enum ProjectFrameworkVersions
    {
        /// <summary>
        /// Numbers follow no version order (Net35 is 5). Compare members by identity, not by
        /// numeric order.
        /// </summary>
        Net40 = 1, Net45 = 2, Net451 = 3, Net46 = 4, Net35 = 5, Net452 = 6, Net461 = 7, Net462 = 8, Net47 = 9, Net471 = 10, Net472 = 11
    }

    /// <summary>
    /// Defines the supported project types.  
    /// </summary>
    public enum ProjectType
    {
        Desktop = 1, Mobile = 2, Hybrid = 3
    }

    /// <summary>
    /// Defines the Visual Studio version used.  
    /// </summary>
    public enum ProjectVSVersion
    {
        /// <summary>
        /// Values rise with each release, so numeric comparison follows release order.
        /// </summary>
        VS2010 = 1,
        VS2012 = 2,
        VS2013 = 3,
        VS2015 = 4,
        VS2017 = 5,
        VS2019 = 6,
        VS2022 = 7
    }

    /// <summary>
    /// Defines the ASP.NET MVC project language. 
    /// </summary>
    public enum MVCProjectLanguage
    {
        CSharp = 1, VisualBasic = 2
    }

    /// <summary>
    /// Defines MVC version used.  
    /// </summary>
    public enum MVCProjectVersions
    {
        MVC3, MVC4, MVC5, MVC6
    }

    /// <summary>
    /// Defines the ASP.NET MVC view engine.  
    /// </summary>
    public enum MVCProjectViewEngine
    {
        Razor = 1,
        ASPX = 2
    }

    /// <summary>
    /// Defines the ASP.NET Core version.  
    /// </summary>
    public enum ASPNETCoreVersion
    {
        ASPNETCore10 = 1,
        ASPNETCore11 = 2,
        ASPNETCore20 = 3,
        ASPNETCore21 = 4,
        ASPNETCore22 = 5,
        ASPNETCore30 = 6,
        ASPNETCore31 = 7,
        ASPNETCore50 = 8,
        ASPNETCore60 = 9,
        /// <summary>
        /// None sits between releases at 10, and later versions continue at 11. Numeric order is
        /// therefore not release order past ASPNETCore60, and None must be excluded before any
        /// range test.
        /// </summary>
        None = 10,
        ASPNETCore70 = 11,
        ASPNETCore80 = 12
    }

    /// <summary>
    /// Defines the MVC6 version suffix.   
    /// </summary>
    public enum Mvc6Suffix
    {
        rc1 = 1,
        beta5 = 2,
        rc2 = 3,
        preview2 = 4
    }

    /// <summary>
    /// Defines ASP.NET Core project assets load from different location.  
    /// </summary>
    public enum ASPNETCoreAssetsFromLocation
    {
        NPM = 1,
        CDN = 2,
        InstalledLocation = 3,
        NuGet = 4
    }
}
