namespace Syncfusion.Notification.PlatformChecker
{
    using EnvDTE;
    using Microsoft.VisualStudio.Shell.Interop;
    using System;
    using Syncfusion.Notification.Interfaces;

    /// <summary>
    /// This represents the ASP.NET MVC Project checker.
    /// </summary>
    public class ASPNETMVCProjectChecker : IValidProject
    {
        #region Private members
        /// <summary>
        /// Represents the solution
        /// </summary>
        private IVsSolution vsSolution;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="ASPNETMVCProjectChecker"/>
        /// </summary>
        /// <param name="vsSolution">Value for the Visual studio solution</param>
        public ASPNETMVCProjectChecker(IVsSolution vsSolution)
        {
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
            // This is empty when the lookup fails, and then every Equals test below is false.
            string projectType = this.GetProjectTypeGuids(project);
            // This is null when the project's automation object is not a VSProject. It is only
            // dereferenced when the type string is exactly the bare C# GUID.
            VSLangProj.VSProject prj = project.Object as VSLangProj.VSProject;

            // Each test compares the whole semicolon-separated list exactly, including order and
            // letter case. A list that carries one extra GUID matches none of them.
            if (projectType.Equals(ProjectGuid.ProjectGuidList._MVCprojectTypeGuid)
                || projectType.Equals(ProjectGuid.ProjectGuidList.ASP_NET_MVC4_CSharp)
                || projectType.Equals(ProjectGuid.ProjectGuidList.ASP_NET_CSharp)
                || projectType.Equals(ProjectGuid.ProjectGuidList.ASPNET5_VS17)
                || (projectType.Equals(ProjectGuid.ProjectGuidList.CSharpLanguage) && prj.References.Find("System.Web.Mvc") != null))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the project guid type
        /// </summary>
        /// <param name="project">Value for the project</param>
        /// <returns>Return project type</returns>
        private string GetProjectTypeGuids(Project project)
        {
            string projectTypeGuids = String.Empty;
            try
            {
                if (project != null)
                {
                    IVsHierarchy hierarchy = null;
                    // Zero is S_OK; on any other result the type string stays empty.
                    int result = this.vsSolution.GetProjectOfUniqueName(project.UniqueName, out hierarchy);
                    if (result == 0)
                    {
                        try
                        {
                            // The cast throws when the hierarchy does not support aggregation. The
                            // fallback, project.Kind, is a single GUID rather than a list.
                            IVsAggregatableProject aggregatableProject = (IVsAggregatableProject)hierarchy;
                            aggregatableProject.GetAggregateProjectTypeGuids(out projectTypeGuids);
                        }
                        catch
                        {
                            // Any other failure is swallowed, so the caller gets an empty string,
                            // never an exception.
                            projectTypeGuids = project.Kind;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return projectTypeGuids;
        }
        #endregion
    }
}
