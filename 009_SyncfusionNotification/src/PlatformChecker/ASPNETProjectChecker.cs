/*
 * Recognises a classic ASP.NET Web Forms project. The aggregate project-type GUID string, fetched
 * through the solution service given to the constructor, must equal the C# or VB ASP.NET
 * combination exactly. The project folder must also contain Site.Master and a Scripts\WebForms
 * directory. The GUID lookup falls back to project.Kind when the hierarchy cannot give aggregate
 * GUIDs, and to an empty string on other failures.
 */
namespace Syncfusion.Notification.PlatformChecker
{
    using EnvDTE;
    using VSLangProj;
    using Microsoft.VisualStudio.Shell.Interop;
    using System;
    using Syncfusion.Notification.Interfaces;
    using System.IO;

    /// <summary>
    /// This represents the ASP.NET Project checker.
    /// </summary>
    public class ASPNETProjectChecker : IValidProject
    {
        #region Private members
        /// <summary>
        /// Represents the solution
        /// </summary>
        private IVsSolution vsSolution;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="ASPNETProjectChecker"/>
        /// </summary>
        /// <param name="vsSolution">Value for the Visual studio solution</param>
        public ASPNETProjectChecker(IVsSolution vsSolution)
        {
            // If this is null, the lookup throws inside GetProjectTypeGuids and is caught there,
            // so the result is empty and the check fails.
            this.vsSolution = vsSolution;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Validates the project type
        /// </summary>
        /// <param name="project">Value for the project selected</param>
        /// <returns>true - if its valid project - otherwise false</returns>
        public bool IsValidProjectType(Project project)
        {
            // The result is a semicolon-separated GUID list. Equals is ordinal and case-sensitive,
            // so order and casing must match the constant exactly.
            string projectType = this.GetProjectTypeGuids(project);
            object prj = project.Object;
            string dir = Path.GetDirectoryName(project.FullName);
            string stuff = File.ReadAllText(project.FullName);


            // ASP_NET_CSharp has the same value as ASP_NET_MVC5_CSharp, so such MVC projects also
            // pass here and are told apart only by the file checks below.
            if (projectType.Equals(ProjectGuid.ProjectGuidList.ASP_NET_VB)
                || projectType.Equals(ProjectGuid.ProjectGuidList.ASP_NET_CSharp))
            {
                // Both the master page and the scripts folder are required; either alone returns
                // false.
                if (File.Exists(dir + @"\Site.Master") && Directory.Exists(dir + @"\Scripts\WebForms"))
                {
                    return true;
                }
            }

            return false;
        }

        private string GetProjectTypeGuids(Project project)
        {
            string projectTypeGuids = String.Empty;
            try
            {
                if (project != null)
                {
                    IVsHierarchy hierarchy = null;
                    // A result of 0 (S_OK) is the only case in which the returned hierarchy is
                    // used.
                    int result = this.vsSolution.GetProjectOfUniqueName(project.UniqueName, out hierarchy);
                    if (result == 0)
                    {
                        try
                        {
                            // If the cast or the GUID call throws, the catch below takes
                            // project.Kind instead.
                            IVsAggregatableProject aggregatableProject = (IVsAggregatableProject)hierarchy;
                            aggregatableProject.GetAggregateProjectTypeGuids(out projectTypeGuids);
                        }
                        catch
                        {
                            projectTypeGuids = project.Kind;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Empty when the project is null, the lookup fails or any exception occurs; empty
            // matches neither constant.
            return projectTypeGuids;
        }
        #endregion
    }
}
