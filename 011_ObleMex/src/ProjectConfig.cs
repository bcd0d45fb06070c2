/*
 * Holds static, process-wide settings: a DTE2 automation object, project-type flags, version
 * strings, and solution path, project name and log4net config text.
 */
using EnvDTE80;
using System.Collections.Generic;

namespace ObleMex
{
    public class ProjectConfig
    {
        public static DTE2 dte;
        public static bool isMvc6;
        public static bool isASPNETCore;
        public static bool isBlazor;
        public static bool isAngular;
        public static bool isReact;
        public static bool isFromConversion;
        /// <summary>
        /// Starts empty rather than null, so callers can add entries at once.
        /// </summary>
        public static List<string> ASPNETCoreVersion = new List<string>();
        public static string solutionPath;
        public static string projectName;
        public static string log4NetConfig;
    }
}
