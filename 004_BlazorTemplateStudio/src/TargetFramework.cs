using System.Collections.Generic;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// List the available target frameworks
    /// </summary>
    public enum TargetFramework
    {
        /// <summary>
        /// Member names follow the target framework moniker style.
        /// </summary>
        net30,
        net35,
        net40,
        net45,
        net451,
        net46
    }
}
