/*
 * Treats a project as MAUI when its folder has a Platforms directory or its project file sets
 * UseMaui. The file is loaded both as XML and as text. A TargetFramework of exactly net5.0
 * overrides the result to false.
 */
namespace Syncfusion.Notification.PlatformChecker
{
    using EnvDTE;
    using Syncfusion.Notification.Interfaces;
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml;

    /// <summary>
    /// MAUI Project checker
    /// </summary>
    public class MauiProjectChecker : IValidProject
    {
        /// <summary>
        /// To validate and ensure whether project is valid or not.
        /// </summary>
        /// <param name="project">Value for the project selected.</param>
        /// <returns>true, if its valid project - otherwise false.</returns>
        public bool IsValidProjectType(Project project)
        {
            bool isValidProject = false;
            bool frameworkFlag = false;
            XmlDocument rsXml = new XmlDocument();
            string folderPath = Path.GetDirectoryName(project.FullName);
            string stuff = File.ReadAllText(project.FullName);
            rsXml.Load(project.FullName);
            // The path is relative to the document root, and the first matching node wins. Its
            // text must parse as a boolean, such as "true", or Convert.ToBoolean throws.
            bool useMaui = rsXml.SelectSingleNode("Project/PropertyGroup/UseMaui") != null ? Convert.ToBoolean(rsXml.SelectSingleNode("Project/PropertyGroup/UseMaui").InnerText) : false;

            if (Directory.Exists(folderPath + @"\Platforms") | useMaui)
            {
                isValidProject = true;
            }

            // Only the first single TargetFramework element is compared. "net5.0-windows" is not
            // equal to "net5.0", and a TargetFrameworks element does not match the pattern, so
            // neither causes the override.
            Match frameworkVersion = Regex.Match(stuff, "<TargetFramework>(.*?)</TargetFramework>");
            if (frameworkVersion.Success && frameworkVersion.Groups[1].Value == "net5.0")
            {
                frameworkFlag = true;
            }
            if (frameworkFlag)
            {
                isValidProject = false;
            }

            return isValidProject;
        }
    }
}
