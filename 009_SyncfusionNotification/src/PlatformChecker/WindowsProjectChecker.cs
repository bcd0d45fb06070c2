/*
 * Decides whether a Visual Studio project is Windows Forms: either its aggregate type GUIDs equal
 * one of two fixed values or its project file sets UseWindowsForms, and in both cases it must not
 * look like a Blazor or ASP.NET Core web project. IsBlazorProject and IsCoreProject detect those
 * web projects from names, folders and text markers on disk. IsCoreProject also overwrites both
 * instance fields on every call, so they hold the results for the last project checked.
 */
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Newtonsoft.Json;
using Syncfusion.Notification.Common;
using Syncfusion.Notification.Interfaces;
using System;
using System.Linq;
using System.Xml;
using System.IO;
using VSLangProj;
namespace Syncfusion.Notification.PlatformChecker
{
    ///<summary>
    ///Checks whether a project is a Windows Forms project.
    ///</summary>
    public class WindowsProjectChecker : IValidProject
    {
        IVsSolution vsSolution;
        private bool isSyncfusionAngularReact;
        private string coreAngularReactFileContent = string.Empty;
        ///<summary>
        ///Initializes the checker with the solution used to look up project type GUIDs.
        ///</summary>
        public WindowsProjectChecker(IVsSolution vsSolution)
        {
            this.vsSolution = vsSolution;
        }

        public bool IsValidProjectType(Project project)
        {
            string kind = GetProjectTypeGuids(project);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(project.FullName);
            bool isBlazor = this.IsBlazorProject(project);
            bool IsDotnetCore = this.IsCoreProject(project);
            var useWinforms = xmlDoc.SelectSingleNode("Project/PropertyGroup/UseWindowsForms") != null ? Convert.ToBoolean(xmlDoc.SelectSingleNode("Project/PropertyGroup/UseWindowsForms").InnerText) : false;
            // Because | binds tighter than &&, this reads as (GUID match or UseWindowsForms) and
            // not Blazor and not Core. For example, UseWindowsForms true with no web markers gives
            // true, while a matching GUID in a project holding Pages\_Host.cshtml gives false.
            return (kind.Equals("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") || kind.Equals("{F184B08F-C81C-45F6-A57F-5ABD9991F28F}")) | useWinforms && !isBlazor && !IsDotnetCore;
        }

        private bool IsBlazorProject(Project project)
        {
            var isBlazorProject = false;
            var directory = Path.GetDirectoryName(project.FullName);
            // Any one marker is enough: a name containing .Server, a Pages\_Host.cshtml file, or a
            // wwwroot\index.html file beside the project file.
            if (project.Name.Contains(".Server") || File.Exists(directory + "\\Pages\\_Host.cshtml") || File.Exists(directory + "\\wwwroot\\index.html"))
                isBlazorProject = true;
            return isBlazorProject;
        }

        private bool IsCoreProject(Project project)
        {
            var CorProjectFIle = File.ReadAllText(project.FileName);
            var directory = Path.GetDirectoryName(project.FileName);
            // Text of _ViewImports.cshtml under Views, else under Pages, else empty; it is only
            // searched for the MVC namespace below.
            var IsASPNETCOREMVCProject = File.Exists(directory + "\\Views\\_ViewImports.cshtml") ? File.ReadAllText(directory + "\\Views\\_ViewImports.cshtml") : File.Exists(directory + "\\Pages\\_ViewImports.cshtml") ? File.ReadAllText(directory + "\\Pages\\_ViewImports.cshtml") : string.Empty;
            this.coreAngularReactFileContent = File.Exists(directory + "\\ClientApp\\package.json") ? File.ReadAllText(directory + "\\ClientApp\\package.json") : File.Exists(directory + "\\CLIENTAPP\\package.json") ? File.ReadAllText(directory + "\\CLIENTAPP\\package.json") : string.Empty;
            this.isSyncfusionAngularReact = this.coreAngularReactFileContent.Contains("@syncfusion") ? true : false;
            // The project counts as ASP.NET Core when its file contains any listed package or SDK
            // name, or Microsoft.AspNetCore together with the Application Insights package, or
            // when _ViewImports holds the MVC namespace or package.json holds @syncfusion.
            var isASPNETCOREMVC = CorProjectFIle.Contains("Microsoft.AspNetCore.Mvc") || CorProjectFIle.Contains("Microsoft.AspNetCore.Server.IISIntegration") || CorProjectFIle.Contains("Microsoft.NETCore.App") || CorProjectFIle.Contains("Microsoft.NET.Sdk.Web") || (CorProjectFIle.Contains("Microsoft.AspNetCore") && CorProjectFIle.Contains("Microsoft.ApplicationInsights.AspNetCore")) || (CorProjectFIle.Contains("Microsoft.AspNetCore.All") || CorProjectFIle.Contains("Microsoft.AspNetCore.App")) || IsASPNETCOREMVCProject.Contains("Microsoft.AspNetCore.Mvc") || this.coreAngularReactFileContent.Contains("@syncfusion");
            if (isASPNETCOREMVC && !this.isSyncfusionAngularReact)
            {
                // Without a Syncfusion client app, a marker match stands only if both the Views
                // and Controllers folders exist or Pages\Shared\_Layout.cshtml does.
                if (!Directory.Exists(directory + "\\Views") || !Directory.Exists(directory + "\\Controllers"))
                    if (!File.Exists(directory + "\\Pages\\Shared\\_Layout.cshtml"))
                        isASPNETCOREMVC = false;
            }
            return isASPNETCOREMVC;
        }

        /// <summary>
        /// Uses the same rules as the WPF checker: empty on a null project, a failed lookup or an
        /// exception, and project.Kind when aggregate GUIDs are unavailable.
        /// </summary>
        private string GetProjectTypeGuids(EnvDTE.Project project)
        {
            string projectTypeGuids = string.Empty;
            try
            {
                if (project != null)
                {
                    IVsHierarchy hierarchy;
                    if (vsSolution.GetProjectOfUniqueName(project.UniqueName, out hierarchy) == 0)
                    {
                        try
                        {
                            ((IVsAggregatableProject)hierarchy).GetAggregateProjectTypeGuids(out projectTypeGuids);
                        }
                        catch
                        {
                            projectTypeGuids = project.Kind;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return projectTypeGuids;
        }
    }
}
