/*
 * Helpers for the project wizard. GetNuGetVersion fills a package's major version into a version
 * template taken from an XML list. IsExpressInstalled scans the registry for a SQL Server Express
 * instance. GetNugetVersion picks the higher of two split version strings. Failures in
 * GetNuGetVersion are logged through log4net and shown in a message box, and the template is
 * returned unchanged. selectedControls is a static list shared by every instance.
 */
using EnvDTE;
using EnvDTE80;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows;
using System.Xml.Linq;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Base for the project wizards
    /// </summary>
    public partial class ProjectWizardBase
    {
        #region NuGet versions
        /// <summary>
        /// Get the Version for Nuget Name
        /// </summary>
        /// <param name="NuGetName">nuget name</param>
        /// <param name="versionList">version list</param>
        /// <param name="version">version</param>
        /// <returns>returns nuget version</returns>
        public string GetNuGetVersion(string NuGetName, List<XElement> versionList, string version)
        {
            try
            {
                string nugetVersion = version;

                // Elements("Version") gathers the Version children of every element in
                // versionList. The first one whose Name appears in the lowercased package name
                // wins.
                foreach (var packageName in versionList.Elements("Version").ToList())
                {
                    // A missing Name or version attribute makes .Value throw, which lands in the
                    // catch below.
                    var Name = packageName.Attribute("Name").Value;
                    var MayorVersion = packageName.Attribute("version").Value;

                    // Only the package name is lowercased, so a Name with capital letters never
                    // matches.
                    if (NuGetName.ToLower().Contains(Name))
                    {
                        // Every "600" in the template is replaced; for example, "600.1.45" with
                        // major version "24" becomes "24.1.45".
                        nugetVersion = version.Replace("600", MayorVersion);
                        break;
                    }
                }

                return nugetVersion;
            }
            catch (Exception ex)
            {
                Syncfusion.VSExtension.Logger.SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"),ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show("Exception has been occurred while get the NuGet Version");
            }
            return version;
        }
        /// <summary>
        /// To check the sql express database is installed or not
        /// </summary>
        /// <returns>return true if its installed otherwise return false</returns>
        public bool IsExpressInstalled()
        {
            // Opened read-only; returns false when the key is absent or has no subkeys.
            using (Microsoft.Win32.RegistryKey instanceKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server\", false))
            {
                if (instanceKey != null)
                {
                    var instanceNames = instanceKey.GetSubKeyNames();

                    if (instanceNames.Length > 0)
                    {
                        foreach (var instanceName in instanceNames)
                        {
                            // Only subkeys starting with "MSSQL." are treated as instances, and
                            // their Setup\Edition value must equal "Express Edition" exactly.
                            if (instanceName.StartsWith("MSSQL."))
                            {
                                using (Microsoft.Win32.RegistryKey instanceKeyValue = instanceKey.OpenSubKey(instanceName.ToString() + "\\Setup\\", false))
                                {
                                    if ((string)instanceKeyValue.GetValue("Edition") == "Express Edition")
                                        return true;
                                }
                            }
                        }
                    }
                    else
                        return false;
                }
            }
            return false;
        }

        private string GetNugetVersion(string[] actualList, string[] tempList)
        {
            string nugetVersion = string.Empty;
            // Only the segments both arrays share are compared.
            int minCount = actualList.Count() > tempList.Count() ? tempList.Count() : actualList.Count();

            for (int i = 0; i < minCount; i++)
            {
                // The first differing segment decides the result: the array with the larger number
                // there is joined back with dots. For example, ["2","0"] against ["1","9"] gives
                // "2.0". A segment that is not a number makes Convert.ToInt32 throw.
                if (Convert.ToInt32(actualList[i]) != Convert.ToInt32(tempList[i]))
                {
                    if (Convert.ToInt32(actualList[i]) > Convert.ToInt32(tempList[i]))
                    {
                        nugetVersion = string.Join(".", actualList);
                        break;
                    }
                    else
                    {
                        nugetVersion = string.Join(".", tempList);
                        break;
                    }
                }
                else if (i < minCount)
                    nugetVersion = minCount < tempList.Count() ? string.Join(".", tempList) : string.Join(".", actualList);
            }

            return nugetVersion;
        }
        /// <summary>
        /// Static and public, so one list is shared by all wizard instances for the life of the
        /// process.
        /// </summary>
        public static List<string> selectedControls = new List<string>();
        #endregion
    }
}
