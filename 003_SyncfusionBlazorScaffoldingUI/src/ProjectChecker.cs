namespace Syncfusion.Blazor.Scaffolding.UI
{
    using System.IO;
    using EnvDTE;

    /// <summary>
    /// Tells which kind of Blazor project the scaffolder was started on, from its project file.
    /// </summary>
    public class ProjectChecker
    {
        /// <summary>
        /// "Hosted" for the server or client of a hosted WebAssembly app, "WebAssembly" for a
        /// standalone WebAssembly app, otherwise "ServerSide".
        /// </summary>
        public string SelectedProject(Project project)
        {
            string projectFile = File.ReadAllText(project.FullName);
            if (projectFile.Contains("Microsoft.AspNetCore.Components.WebAssembly.Server") || projectFile.Contains(".Shared.csproj"))
            {
                return "Hosted";
            }
            if (projectFile.Contains("Microsoft.NET.Sdk.BlazorWebAssembly"))
            {
                return "WebAssembly";
            }
            return "ServerSide";
        }
    }
}
