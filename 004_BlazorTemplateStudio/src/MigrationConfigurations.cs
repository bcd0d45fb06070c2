using EnvDTE;
using System.Linq;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Shared static state for migration. Every value is global and lasts for the whole process.
    /// </summary>
    public static class MigrationConfigurations
    {
        /// <summary>
        /// Hold the PlatformName 
        /// </summary>
        public static BlazorTemplateStudioBase.PlatFormName platformName;

        /// <summary>
        /// Hold the selected website DTE2 instance
        /// </summary>
        public static EnvDTE80.DTE2 websiteDte;

        /// <summary>
        /// Maintains the Flag to indicate assemblies from gac
        /// </summary>
        public static bool assembliesFromGac = false;

    }
}
