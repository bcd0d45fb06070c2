using System.Collections.Generic;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// List the available target platforms
    /// </summary>
    public enum TargetPlatform
    {
        /// <summary>
        /// None is the last member, not the default. The default value 0 is MVC.
        /// </summary>
        MVC,
        ASPNETCORE,
        Blazor,
        Angular,
        React,
        JavaScript,
        None
    }
}
