/*
 * Decides whether a project uses Xamarin.Forms by scanning the project file text for a Reference
 * or PackageReference whose Include starts with Xamarin.Forms. When that fails, it scans each
 * .props file that the project imports by relative path.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using Syncfusion.Notification.Interfaces;
using EnvDTE;
using Newtonsoft.Json;
namespace Syncfusion.Notification.PlatformChecker
{
    ///<summary>
    ///Checks whether a project references Xamarin.Forms.
    ///</summary>
    public class XamarinProjectChecker : IValidProject
    {

        public bool IsValidProjectType(Project project)
        {
            var isValidProject = false;
            // A project counts as PCL when that GUID text appears anywhere in its file.
            var isPCLProject = File.ReadAllText(project.FullName).Contains("A5A43C5B-DE2A-4C0C-9213-0A381AF9435A") ? true : false;
            // The pattern has no end anchor, and its dot matches any character, so
            // Include="Xamarin.Forms.Maps" also matches on its prefix; the Contains checks below
            // then require the literal name Xamarin.Forms.
            Regex xamarinFormsReferenceRegex = new Regex("<(PackageReference|Reference)\\s+Include\\s*=\\s*\"\\s*Xamarin.Forms\\s*");
            var matchResult = xamarinFormsReferenceRegex.Match(File.ReadAllText(project.FullName));

            if (isPCLProject && matchResult.Success) 
            {
                if (matchResult.Value.Contains("Xamarin.Forms") || !new Regex("<None\\s+Include\\s*=\\s*\"project.json\\s*\"").Match(File.ReadAllText(project.FullName)).Equals("{}"))
                {
                    isValidProject = true;
                }
            }
            if (matchResult.Success && matchResult.Value.Contains("Xamarin.Forms"))
            {
                isValidProject = true;
            }
            if(!isValidProject)
            {
                Regex regex = new Regex("<Import\\s*Project\\s*=\\s*\"\\s*(.*)\\.props\\s*\"\\s*\\/>");
                var matchResults = regex.Matches(File.ReadAllText(project.FullName));
                foreach (Match matchres in matchResults)
                {
                    // Each import path is taken relative to the project directory, and imports
                    // whose .props file does not exist there are skipped; the first file with a
                    // matching reference ends the scan.
                    if (matchres.Groups.Count > 1 && File.Exists(Path.GetDirectoryName(project.FullName) + "\\" + matchres.Groups[1].Value + ".props"))
                    {
                        var content = File.ReadAllText(Path.GetDirectoryName(project.FullName) + "\\" + matchres.Groups[1].Value + ".props");
                        if (xamarinFormsReferenceRegex.Match(content).Success)
                        {
                            isValidProject = true;
                            break; ;
                        }
                    }
                }
            }
            return isValidProject;
        }
    }
}
