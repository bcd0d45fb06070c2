using System.Collections.Generic;
using EnvDTE80;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Holds Project Config and Logging settings for Project Wizard.
    /// </summary>
    public class ProjectConfig
    {
        #region Public Objects

        /// <summary>
        /// Gets and sets the instance of dte.
        /// </summary>
        public static DTE2 dte;

        /// <summary>
        /// defines it is .NET Core or not.
        /// </summary>
        public static bool isMvc6;

        /// <summary>
        /// Defines it is ASPNET Core application or not.
        /// </summary>
        public static bool isASPNETCore;

        /// <summary>
        /// Holds whether it is from conversion extension
        /// </summary>
        public static bool isFromConversion;

        /// <summary>
        /// Gets and sets the instance of solution path.
        /// </summary>
        public static string solutionPath;

        /// <summary>
        /// Gets and sets the instance of project name.
        /// </summary>
        public static string projectName;

        /// <summary>
        /// Gets and sets log4 Config.
        /// </summary>
        public static string log4NetConfig;

        /// <summary>
        /// Holds the products selected in the wizard.
        /// </summary>
        public static string selectedProducts = string.Empty;

        /// <summary>
        /// Getting the list of ASPNET Core version.
        /// </summary>
        public static List<string> ASPNETCoreVersion = new List<string>();
        #endregion
    }
}
