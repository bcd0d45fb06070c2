// Stand-in for the async-package registration helpers (Microsoft.VisualStudio.AsyncPackageHelpers)
// that part 002's package names; NuGet does not serve them. The two attributes write the package's
// registration for the host's pkgdef; IsAsyncPackageSupported asks the host for its async service provider.
using System;
using System.Globalization;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.AsyncPackageHelpers
{
    [Flags]
    public enum PackageAutoLoadFlags
    {
        None = 0x0,
        BackgroundLoad = 0x2
    }

    /// <summary>Loads the package when the given UI context becomes active.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class ProvideAutoLoadAttribute : RegistrationAttribute
    {
        public ProvideAutoLoadAttribute(string cmdUiContextGuid, PackageAutoLoadFlags flags = PackageAutoLoadFlags.None)
        {
            LoadGuid = new Guid(cmdUiContextGuid);
            Flags = flags;
        }

        public Guid LoadGuid { get; private set; }

        public PackageAutoLoadFlags Flags { get; private set; }

        private string RegKeyName
        {
            get { return string.Format(CultureInfo.InvariantCulture, "AutoLoadPackages\\{0}", LoadGuid.ToString("B")); }
        }

        public override void Register(RegistrationContext context)
        {
            using (Key key = context.CreateKey(RegKeyName))
            {
                key.SetValue(context.ComponentType.GUID.ToString("B"), (int)Flags);
            }
        }

        public override void Unregister(RegistrationContext context)
        {
            context.RemoveValue(RegKeyName, context.ComponentType.GUID.ToString("B"));
        }
    }

    /// <summary>Registers the package, marking whether the host may load it in the background.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class AsyncPackageRegistrationAttribute : RegistrationAttribute
    {
        public bool UseManagedResourcesOnly { get; set; }

        public bool AllowsBackgroundLoading { get; set; }

        private static string RegKeyName(RegistrationContext context)
        {
            return string.Format(CultureInfo.InvariantCulture, "Packages\\{0}", context.ComponentType.GUID.ToString("B"));
        }

        public override void Register(RegistrationContext context)
        {
            Type type = context.ComponentType;
            using (Key key = context.CreateKey(RegKeyName(context)))
            {
                key.SetValue(string.Empty, type.FullName);
                key.SetValue("InprocServer32", context.InprocServerPath);
                key.SetValue("Class", type.FullName);
                key.SetValue("CodeBase", context.CodeBase);
                if (UseManagedResourcesOnly)
                {
                    key.SetValue("UseManagedResourcesOnly", 1);
                }
                if (AllowsBackgroundLoading)
                {
                    key.SetValue("AllowsBackgroundLoad", 1);
                }
            }
        }

        public override void Unregister(RegistrationContext context)
        {
            context.RemoveKey(RegKeyName(context));
        }
    }

    public static class ExtensionMethods
    {
        /// <summary>True when the host offers the async service provider that async loading needs.</summary>
        public static bool IsAsyncPackageSupported(this IServiceProvider serviceProvider)
        {
            return serviceProvider.GetService(typeof(SAsyncServiceProvider)) is Microsoft.VisualStudio.Shell.Interop.COMAsyncServiceProvider.IAsyncServiceProvider;
        }
    }
}
