namespace Syncfusion.Notification.PlatformChecker
{
    using EnvDTE;
    using Microsoft.VisualStudio.Shell.Interop;
    using System;
    using Syncfusion.Notification.Interfaces;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This represents the UWP Project checker.
    /// </summary>
    public class UWPProjectChecker : IValidProject
    {
        #region Public methods
        /// <summary>
        /// Validates the project type
        /// </summary>
        /// <param name="project">Value for the project selected</param>
        /// <returns>true - if its valid project - otherwise false</returns>
        public bool IsValidProjectType(Project project)
        {
            bool isValidProject = false;
            // The GUID has no braces and is matched as a substring anywhere in the project file.
            isValidProject = File.ReadAllText(project.FullName).Contains(ProjectGuid.ProjectGuidList.uwpProjectTypeGuid) ? true : false;
            if (isValidProject)
            {
                // Projects that pull in Xamarin.Forms as a package or an assembly reference are
                // excluded.
                Regex regex = new Regex("<(PackageReference|Reference)\\s+Include\\s*=\\s*\"\\s*Xamarin.Forms\\s*");
                Match match = regex.Match(File.ReadAllText(project.FullName));
                // A failed Match has empty text, so Contains is false and the project stays valid.
                if (match != null && match.ToString().Contains("Xamarin.Forms"))
                {
                    isValidProject = false;
                }
            }

            return isValidProject;
        }
        #endregion
    }
}
