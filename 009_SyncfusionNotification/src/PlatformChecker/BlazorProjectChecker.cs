namespace Syncfusion.Notification.PlatformChecker
{
    using EnvDTE;
    using Syncfusion.Notification.Interfaces;
    using System;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This represents the Blazor Project checker.
    /// </summary>
    public class BlazorProjectChecker : IValidProject
    {
        /// <summary>
        /// To validate and ensure whether project is valid or not.
        /// </summary>
        /// <param name="project">Value for the project selected</param>
        /// <returns>true - if its valid project - otherwise false</returns>
        public bool IsValidProjectType(Project project)
        {
            bool validProject = false;
            bool isNet5Project = false;
            string directoryName = Path.GetDirectoryName(project.FullName);
            string csprojFileContent = File.ReadAllText(project.FullName);

            // Any one marker is enough: ".Server" in the name, a Pages\_Host.cshtml, or a
            // wwwroot\index.html.
            if (project.Name.Contains(".Server") || File.Exists(directoryName + @"\Pages\_Host.cshtml") || File.Exists(directoryName + @"\wwwroot\index.html"))
            {
                validProject = true;
            }

            // Only the first singular TargetFramework element is read. A project that uses
            // TargetFrameworks never matches here.
            Match frameworkVersion = Regex.Match(csprojFileContent, "<TargetFramework>(.*?)</TargetFramework>");
            if (frameworkVersion.Success && frameworkVersion.Groups[1].Value == "net5.0")
            {
                isNet5Project = true;
            }
            // A net5.0 target rejects the project even when a marker matched.
            if (isNet5Project)
            {
                validProject = false;
            }

            return validProject;
        }
    }
}
