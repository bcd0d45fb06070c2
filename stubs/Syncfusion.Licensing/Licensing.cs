// Stand-in for the maker's licence provider (not served by NuGet). No licence server can be
// reached here, so it always refuses: it keeps the key that was registered and reports, for any
// platform and version, that no valid licence stands behind it. The callers' checks stay in force.
namespace Syncfusion.Licensing
{
    /// <summary>Stand-in: the platforms a licence is asked for.</summary>
    public enum Platform
    {
        None,
        WPF,
        MAUI,
        UWP,
        Xamarin,
        Blazor,
        ASPNET,
        ASPNETCore,
        ASPNETMVC,
        WindowsForms
    }

    /// <summary>Stand-in: registers the application's licence key.</summary>
    public static class SyncfusionLicenseProvider
    {
        internal static string RegisteredKey { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            RegisteredKey = licenseKey;
        }
    }

    /// <summary>Stand-in: tells the licence type of the registered key; never a valid one.</summary>
    public static class FusionLicenseProvider
    {
        public static string GetLicenseType(Platform platform, string version, bool notify)
        {
            return string.IsNullOrEmpty(SyncfusionLicenseProvider.RegisteredKey)
                ? "No license key registered for " + platform + " " + version
                : "License key not validated for " + platform + " " + version + ": no license server";
        }
    }
}
