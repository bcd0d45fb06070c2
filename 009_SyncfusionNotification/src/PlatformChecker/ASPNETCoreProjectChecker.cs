/*
 * Decides whether a project is ASP.NET Core by reading its project file, a _ViewImports.cshtml and
 * ClientApp/package.json from disk, then searching them for marker strings. A project that matches
 * any marker is accepted. Unless package.json mentions @syncfusion, it must also have both Views
 * and Controllers folders or a Pages/Shared/_Layout.cshtml. Both fields are overwritten on every
 * call.
 */
namespace Syncfusion.Notification.PlatformChecker
{
    using EnvDTE;
    using Microsoft.VisualStudio.Shell.Interop;
    using Syncfusion.Notification.Interfaces;
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// This represents the ASP.NET coreProject checker.
    /// </summary>
    public class ASPNETCoreProjectChecker : IValidProject
    {
        /// <summary>
        /// Value to indicate whether the project needs notification or not
        /// </summary>
        private bool isSyncfusionAngularReact;

        /// <summary>
        /// Content of the client app package file.
        /// </summary>
        private string coreAngularReactFileContent = string.Empty;

        /// <summary>
        /// Validates the project type
        /// </summary>
        /// <param name="project">Value for the project selected</param>
        /// <returns>true - if its valid project - otherwise false</returns>
        public bool IsValidProjectType(Project project)
        {
            // File.ReadAllText throws if the project file is missing, and that exception reaches
            // the caller.
            string fileContent = File.ReadAllText(project.FileName);
            string directoryPath = Path.GetDirectoryName(project.FileName);
            // Views is tried before Pages. When neither file exists the content is empty, so the
            // later Contains test on it is false.
            string viewImportsFileContent = File.Exists(directoryPath + @"\Views\_ViewImports.cshtml") ? File.ReadAllText(directoryPath + @"\Views\_ViewImports.cshtml")
                : File.Exists(directoryPath + @"\Pages\_ViewImports.cshtml") ? File.ReadAllText(directoryPath + @"\Pages\_ViewImports.cshtml") : string.Empty;
            // The CLIENTAPP path is read only when ClientApp/package.json does not exist.
            this.coreAngularReactFileContent = File.Exists(directoryPath + "\\ClientApp\\package.json") ? File.ReadAllText(directoryPath + "\\ClientApp\\package.json")
                : File.Exists(directoryPath + "\\CLIENTAPP\\package.json") ? File.ReadAllText(directoryPath + "\\CLIENTAPP\\package.json") : string.Empty;

            this.isSyncfusionAngularReact = this.coreAngularReactFileContent.Contains("@syncfusion") ? true : false;

            // Contains is an ordinal, case-sensitive substring test. For example, a file with
            // Sdk="Microsoft.NET.Sdk.Web" passes. A bare "Microsoft.AspNetCore" counts only
            // together with the ApplicationInsights package.
            bool isValidProject = fileContent.Contains("Microsoft.AspNetCore.Mvc") || fileContent.Contains("Microsoft.AspNetCore.Server.IISIntegration") ||
                fileContent.Contains("Microsoft.NETCore.App") || fileContent.Contains("Microsoft.NET.Sdk.Web") ||
                (fileContent.Contains("Microsoft.AspNetCore") && fileContent.Contains("Microsoft.ApplicationInsights.AspNetCore")) ||
                fileContent.Contains("Microsoft.AspNetCore.All") || fileContent.Contains("Microsoft.AspNetCore.App") ||
                viewImportsFileContent.Contains("Microsoft.AspNetCore.Mvc") ||
                this.coreAngularReactFileContent.Contains("@syncfusion");

            // Projects whose package.json mentions @syncfusion skip the folder check and keep
            // their result.
            if (isValidProject && !isSyncfusionAngularReact)
            {
                // For example, a Razor Pages project without Views stays valid if
                // Pages/Shared/_Layout.cshtml exists. A project with Controllers but no Views and
                // no layout becomes invalid.
                if (!Directory.Exists(directoryPath + @"\Views") || !Directory.Exists(directoryPath + @"\Controllers"))
                {
                    if (!File.Exists(directoryPath + @"\Pages\Shared\_Layout.cshtml"))
                    {
                        isValidProject = false;
                    }
                }
            }

            return isValidProject;
        }
    }
}
