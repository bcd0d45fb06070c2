/*
 * Decides whether a Visual Studio project is WPF from two signals: the aggregate project type
 * GUIDs from the solution, matched against two fixed GUID pairs, and a UseWPF property read from
 * the project file's XML. GetProjectTypeGuids supplies the first signal and returns an empty
 * string when it fails, which leaves the decision to UseWPF alone.
 */
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Newtonsoft.Json;
using Syncfusion.Notification.Common;
using Syncfusion.Notification.Interfaces;
using System;
using System.Xml;
namespace Syncfusion.Notification.PlatformChecker
{
    ///<summary>
    ///Checks whether a project is a WPF project.
    ///</summary>
    public class WPFProjectChecker : IValidProject
    {
        IVsSolution vsSolution;


        ///<summary>
        ///Initializes the checker with the solution used to look up project type GUIDs.
        ///</summary>
        public WPFProjectChecker(IVsSolution vsSolution)
        {
            this.vsSolution = vsSolution;
        }
        public bool IsValidProjectType(Project project)
        {
            string kind = GetProjectTypeGuids(project);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(project.FullName);
            // The XPath has no namespace prefix, so it only finds UseWPF when the Project element
            // carries no XML namespace; a missing node means false, and text other than true or
            // false makes Convert.ToBoolean throw.
            var useWPF = xmlDoc.SelectSingleNode("Project/PropertyGroup/UseWPF") != null ? Convert.ToBoolean(xmlDoc.SelectSingleNode("Project/PropertyGroup/UseWPF").InnerText) : false;
            return (kind.Equals("{60dc8134-eba5-43b8-bcc9-bb4bc16c2548};{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") || kind.Equals("{60dc8134-eba5-43b8-bcc9-bb4bc16c2548};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}")) || useWPF;
        }

        /// <summary>
        /// Returns empty when the project is null, the solution lookup returns non-zero, or
        /// anything throws; project.Kind is used when the hierarchy cannot report aggregate GUIDs.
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
