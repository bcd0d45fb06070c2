/*
 * Holds plain settings types for the project wizard and a registry probe for installed frameworks.
 * MVCVersion, ProjectTemplate and MVCLanguage pair a nullable ID with a description.
 * FileReference, ScriptReference and ReplaceDetails carry text snippets and find-strings to splice
 * into generated files, and ReplaceDetails.FeatureList maps a product and a feature to a feature
 * key. FindInstalledMVCVersions reads HKLM registry keys and queries vswhere to locate ASP.NET MVC
 * 4 and 5 install folders. Its registry lookups write the shared key and path fields, so each call
 * overwrites what the previous one left.
 */
using System;
using System.Collections.Generic;


namespace BlazorTemplateStudioBase
{

    #region Project Settings

    /// <summary>
    /// Contains objects based on the project settings of product
    /// </summary>
    public class ProjectObjects
    {
    }
    /// <summary>
    /// VersionID is nullable, so it stays null until a value is assigned.
    /// </summary>
    public class MVCVersion
    {
        public int? VersionID { get; set; }
        public string VersionDesc { get; set; }
    }

    public class ProjectTemplate
    {
        public int? ProjectTemplateID { get; set; }

        public string ProjectDesc { get; set; }
    }

    public class MVCLanguage
    {
        public int? LanguageID { get; set; }
        public string LanguageDesc { get; set; }
    }

    #endregion

    #region FileSettings

    public class FileReference
    {
        /// <summary>
        /// Marker text to search for in a project file. The item snippets that follow quote
        /// attribute values with backticks instead of double quotes and carry $FileName$-style
        /// tokens.
        /// </summary>
        public string ProjectDynamicFileCode = @"<!-- $IncludeDynamicFiles$ -->";
        public string ViewFile = @"    <Content Include=`Views\$FileName$`/>";
        public string BlazorViewFile = @"    <Content Include=`Pages\$FileName$`/>";
        /// <summary>
        /// A regular, non-verbatim string, so \\ yields one backslash and the line matches the
        /// verbatim snippets. $FileName1$ sits where the others have a fixed folder name.
        /// </summary>
        public string ASPViewFile = "    <Content Include=`$FileName1$\\$FileName$`/>";
        public string ControllerFile = @"    <Compile Include=`Controllers\$FileName$`/>";
        /// <summary>
        /// A Compile item nested under another file through DependentUpon. $FileName2$ takes the
        /// folder position and $FileName1$ goes inside DependentUpon.
        /// </summary>
        public string ASPControllerFile = @"    <Compile Include=`$FileName2$\$FileName$`><DependentUpon>$FileName1$</DependentUpon></Compile>";
        public string ModelsFile = @"    <Compile Include=`Models\$FileName$`/>";
        public string ScriptFile = @"    <Content Include=`Scripts\$FileName$`/>";
        public string AppDataFile = @"    <None Include=`App_Data\$FileName$`/>";
        /// <summary>
        /// Placeholder text in the Startup template; it is swapped for one of the
        /// service-registration blocks below.
        /// </summary>
        public string startupFileFindString = "###ContractResolver###";
        /// <summary>
        /// Registration in the services.AddMvc style that keeps Newtonsoft.Json's
        /// DefaultContractResolver, so serialized property names keep their declared casing instead
        /// of camelCase.
        /// </summary>
        public string startupFileReplaceStringContract = @"services.AddMvc().AddJsonOptions(options =>
    {
        options.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();
    });";
        /// <summary>
        /// The same contract resolver for the .NET 6 Program.cs, which registers services on
        /// builder.Services.
        /// </summary>
        public string startupFileReplaceStringContract60 = @"builder.Services.AddControllers().AddNewtonsoftJson(options =>
    {
        options.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();
    });";
        /// <summary>
        /// Cookie-policy and MVC registration without the contract resolver, pinned to
        /// compatibility version 2.1. The next string differs only in pinning version 2.2.
        /// </summary>
        public string startupFileReplaceStringNonContract21 = @"services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => true;
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });


            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_1);";
        public string startupFileReplaceStringNonContract22 = @"services.Configure<CookiePolicyOptions>(options =>
            {
                // This lambda determines whether user consent for non-essential cookies is needed for a given request.
                options.CheckConsentNeeded = context => true;
                options.MinimumSameSitePolicy = SameSiteMode.None;
            });


            services.AddMvc().SetCompatibilityVersion(CompatibilityVersion.Version_2_2);";
    }

    public class ScriptReference
    {

        #region VB Desktop Script Reference

        /// <summary>
        /// VB registration snippets. The diagram registers two component types, Diagram and
        /// SymbolPalette, as its C# counterpart below does.
        /// </summary>
        public string Desktop_VBDiagramScript = @" styleManager.Register(Function(register) register.Add(ComponentType.Diagram))
        styleManager.Register(Function(register) register.Add(ComponentType.SymbolPalette))";

        /// <summary>
        /// OlapChart and OlapClient carry explicit themes (Office2007Blue and Metro); the other
        /// registrations name none.
        /// </summary>
        public string Desktop_VBOlapChartScript = @"styleManager.Register(Function(register) register.Add(ComponentType.OlapChart).Theme(Syncfusion.Mvc.Shared.Skins.Office2007Blue))";

        public string Desktop_VBOlapGridScript = @"styleManager.Register(Function(register) register.Add(ComponentType.OlapGrid))";

        public string Desktop_VBOlapClientScript = @"styleManager.Register(Function(register) register.Add(ComponentType.OlapClient).Theme(Syncfusion.Mvc.Shared.Skins.Metro))";

        public string Desktop_VBDashboardViewerScript = @"styleManager.Register(Function(register) register.Add(ComponentType.DashboardViewer))";

        #endregion
        #region CS Desktop Script Reference
        /// <summary>
        /// C# form of the same registrations; each statement ends in a semicolon so it can be
        /// inserted into a C# block.
        /// </summary>
        public string Desktop_CSDiagramScript = @"component.Add(ComponentType.Diagram);
                 component.Add(ComponentType.SymbolPalette);";

        public string Desktop_CSOlapChartScript = @"component.Add(ComponentType.OlapChart).Theme(Syncfusion.Mvc.Shared.Skins.Office2007Blue);";

        public string Desktop_CSOlapGridScript = @"component.Add(ComponentType.OlapGrid);";

        public string Desktop_CSOlapClientScript = @"component.Add(ComponentType.OlapClient).Theme(Syncfusion.Mvc.Shared.Skins.Metro);";

        public string Desktop_CSDashboardViewerScript = @"component.Add(ComponentType.DashboardViewer);";

        #endregion
    }

    public class ReplaceDetails
    {
        /// <summary>
        /// Prefixes the feature with the product name only when both appear in the lists below.
        /// FeatureList("Chart", "Tooltip") returns "ChartTooltip", while FeatureList("Grid",
        /// "Tooltip") and FeatureList("Chart", "Paging") return the feature unchanged. Comparisons
        /// are exact and case-sensitive, and a null feature comes back as null.
        /// </summary>
        public string FeatureList(string productname, string feature)
        {
            string replaceFeatureValue = feature;
            if (productname == "Schedule" || productname == "HTML5Gauge" || productname == "Diagram" || productname == "PivotChart" || productname == "OlapGrid" || productname == "PivotClient" || productname == "HTML5Chart"
                || productname == "Chart" || productname == "Gauge" || productname == "DocIO" || productname == "PdfViewer" || productname == "DashboardViewer" || productname == "ReportViewer")
            {
                if (feature == "Exporting" || feature == "Editing" || feature == "Context Menu" || feature == "Printing" || feature == "Localization" || feature == "Gauge Types" || feature == "Chart Types" || feature == "Tooltip" || feature =="Getting Started")
                {
                    replaceFeatureValue = productname + feature;
                    return replaceFeatureValue;
                }
            }
            return replaceFeatureValue;
        }

        public string FindString = "<!--featureList###-->";

        /// <summary>
        /// Matches the $safeprojectname$ token that Visual Studio templates use for the project
        /// name.
        /// </summary>
        public string projectNameFindString = "$safeprojectname$";
    };
    public class FindInstalledMVCVersions
    {

        #region Declarations

        /// <summary>
        /// Shared registry handle that the registry lookups reassign on each call, so its value
        /// after a call depends on the last key tried.
        /// </summary>
        private Microsoft.Win32.RegistryKey key;

        #endregion

        #region Private Global Variables

        /// <summary>
        /// The last InstallPath or InstallDir value read; it is also reassigned by the registry
        /// lookups.
        /// </summary>
        private string path = string.Empty;

        #endregion

        #region ASP.NET MVC 4 Path

        /// <summary>
        /// Starts from the base MVC 4 key. If that key has no InstallPath and the version maps to a
        /// known subkey, it reads the subkey and strips the subkey's folder name. Values whose
        /// names contain 2017 go to the Runtime subkey, then fall back to the 2013 and 2015
        /// subkeys. A result that names no existing folder becomes empty.
        /// </summary>
        public string ASPMVC4InstalledPath(ProjectVSVersion vsVersion)
        {
            string version = string.Empty;
            string installPath = string.Empty;
            string subkey = string.Empty;
            // When the base key is missing, the method returns empty without trying any subkey.
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4");
            switch (vsVersion)
            {
                case ProjectVSVersion.VS2015:
                    subkey = "Visual Studio 2015";
                    break;
                case ProjectVSVersion.VS2013:
                    subkey = "Visual Studio 2013";
                    break;
                default:
                    subkey = string.Empty;
                    break;
            }
            version = subkey;
            if (key != null)
            {
                path = (string)key.GetValue("InstallPath");
                installPath = !string.IsNullOrEmpty(path) ? path : string.Empty;
                if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(version))
                {
                    // For VS2013, a path such as "A\Visual Studio 2013\B" becomes "A\B" after the
                    // Replace below.
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\" + version);
                    path = key != null ? (string)key.GetValue("InstallPath") : null;
                    installPath = !string.IsNullOrEmpty(path) ? path.Replace(version + "\\", string.Empty) : string.Empty;
                }
                else if (vsVersion.ToString().Contains("2017"))
                {
                    // Reached for every 2017 value, even when the base key had a path, because
                    // version is empty for it. The Runtime subkey's path then replaces the earlier
                    // result.
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Runtime");
                    path = key != null ? (string)key.GetValue("InstallPath") : null;
                    installPath = !string.IsNullOrEmpty(path) ? path : string.Empty;
                }

                // Last fallback for 2017: try the 2013 subkey, then 2015, and strip that subkey's
                // folder name. For example, "A\Visual Studio 2015\B" yields "A\B".
                if (string.IsNullOrEmpty(installPath) && vsVersion.ToString().Contains("2017"))
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Visual Studio 2013");
                    if (key == null)
                    {
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Visual Studio 2015");
                    }
                    path = key != null ? (string)key.GetValue("InstallPath") : null;

                    if (path != null && path.Contains("2015"))
                    {
                        installPath = !string.IsNullOrEmpty(path) ? path.Replace("Visual Studio 2015\\", string.Empty) : string.Empty;
                    }
                    else
                    {
                        installPath = !string.IsNullOrEmpty(path) ? path.Replace("Visual Studio 2013\\", string.Empty) : string.Empty;
                    }

                }
                // Any result that is not an existing directory, including the empty string, ends
                // as empty. Callers therefore get either an existing folder or "".
                if(!System.IO.Directory.Exists(installPath))
                {
                    installPath = "";
                }
            
            }
            return installPath;
        }
        #endregion

        #region ASP.NET MVC 5 Path

        /// <summary>
        /// Uses the registry route when VS 2013 or 2015 is installed. Otherwise it asks vswhere for
        /// any 15.x, 16.x or 17.x install and reads a NuGet repository value instead. Returns empty
        /// when nothing is found.
        /// </summary>
        public string ASPMVC5InstalledPath()
        {
            string installPath = string.Empty;
            if (IsVS2013Installed() || IsVS2015Installed())
            {
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5");
                if (key != null)
                {
                    path = (string)key.GetValue("InstallPath");
                    // With no top-level InstallPath, the 2013 subkey is tried before 2015.
                    if (path == null)
                    {
                        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2013") != null ? Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2013") :
                            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2015");
                        path = key != null ? (string)key.GetValue("InstallPath") : null;
                    }
                    // The whole path is lowercased before the subkey folder is removed, so
                    // "C:\X\Visual Studio 2013\Y" comes back as "c:\x\y". A path containing
                    // neither folder name yields empty.
                    installPath = path != null && path.ToLower().Contains("visual studio 2013\\") ? path.ToLower().Replace("visual studio 2013\\", string.Empty) :
                        path != null && path.ToLower().Contains("visual studio 2015\\") ? path.ToLower().Replace("visual studio 2015\\", string.Empty) :
                        string.Empty;
                }
            }
            else if (IsVS2017AndHigherInstalled("[15.0,16.0)") || IsVS2017AndHigherInstalled("[16.0,17.0)") || IsVS2017AndHigherInstalled("[17.0,18.0)"))
            {
                // On 64-bit Windows, where ProgramFiles(x86) is set, the 32-bit registry view is
                // read through Wow6432Node.
                string subkey = Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null && Environment.GetEnvironmentVariable("ProgramFiles(x86)") != string.Empty ?
                "Software\\Wow6432Node\\NuGet\\Repository" : "Software\\NuGet\\Repository";
                // This local key shadows the shared field, so this branch leaves the field
                // unchanged.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey);
                // Value names are tried in the order WebFormsVS15, WebFormsVS16, WebFormsVS17, and
                // the first one present wins.
                object webFormsPath = key != null ? key.GetValue("WebFormsVS15") : null;
                if (webFormsPath == null && key != null)
                {
                    webFormsPath = key.GetValue("WebFormsVS16");
                }
                if (webFormsPath == null && key != null)
                {
                    webFormsPath = key.GetValue("WebFormsVS17");
                }
                installPath = webFormsPath != null ? webFormsPath.ToString() : string.Empty;
            }

            return installPath;
        }
        #endregion

        #region VS VersionCheck

        /// <summary>
        /// True only when the 12.0 key exists and devenv.exe is in its InstallDir. A missing
        /// InstallDir formats the checked path as just "\devenv.exe".
        /// </summary>
        public bool IsVS2013Installed()
        {
            bool is2013Installed = false;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\12.0");
            if (key != null)
            {
                path = (string)key.GetValue("InstallDir");
                if (System.IO.File.Exists(string.Format("{0}\\devenv.exe", path)))
                {
                    is2013Installed = true;
                }
            }
            return is2013Installed;
        }

        /// <summary>
        /// Same check as for 2013, made against the 14.0 key.
        /// </summary>
        public bool IsVS2015Installed()
        {
            bool is2015Installed = false;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\14.0");
            if (key != null)
            {
                path = (string)key.GetValue("InstallDir");
                if (System.IO.File.Exists(string.Format("{0}\\devenv.exe", path)))
                {
                    is2015Installed = true;
                }
            }
            return is2015Installed;
        }


        /// <summary>
        /// vsVersionRange uses vswhere's interval form, for example "[16.0,17.0)" for 16.0
        /// inclusive to 17.0 exclusive. The install counts only if Common7\IDE\devenv.exe exists
        /// under the returned path.
        /// </summary>
        public bool IsVS2017AndHigherInstalled(string vsVersionRange)
        {
            string vs2017AndHigherPath = GetVS2017AndHigherInstallationPath(vsVersionRange);
            if (!vs2017AndHigherPath.Equals(string.Empty))
            {
                return System.IO.File.Exists(System.IO.Path.Combine(vs2017AndHigherPath, "Common7\\IDE\\devenv.exe")) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Function to find the installed VS 2017  path using vs where exe (https://github.com/Microsoft/vswhere)
        /// </summary>
        /// <returns></returns>
        public string GetVS2017AndHigherInstallationPath(string versionRange)
        {
            string vs2017Path = string.Empty;
            try
            {
                // vswhere is looked for under Program Files (x86) first, then Program Files. With
                // neither present, the result is empty.
                string vswherePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86) + "\\Microsoft Visual Studio\\Installer\\vswhere.exe";
                if (!System.IO.File.Exists(vswherePath))
                {
                    vswherePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\Microsoft Visual Studio\\Installer\\vswhere.exe";
                }

                if (System.IO.File.Exists(vswherePath))
                {
                    // -prerelease includes preview installs, and -property installationPath prints
                    // only each match's folder, one per line.
                    System.Diagnostics.Process vswhere = new System.Diagnostics.Process()
                    {
                        StartInfo = new System.Diagnostics.ProcessStartInfo()
                        {
                            FileName = vswherePath,
                            Arguments = "-version " + versionRange + " -prerelease -property installationPath",
                            UseShellExecute = false,
                            RedirectStandardOutput = true,
                            CreateNoWindow = true
                        }
                    };
                    vswhere.Start();
                    // Each line overwrites the previous one, so when several installs match, the
                    // last printed path is returned.
                    while (!vswhere.StandardOutput.EndOfStream)
                    {
                        vs2017Path = vswhere.StandardOutput.ReadLine();
                    }
                }
                return vs2017Path;
            }
            catch (Exception)
            {
                // Any failure, such as the process not starting, gives the empty string, which
                // IsVS2017AndHigherInstalled treats as not installed.
                return string.Empty;
            }

        }

        #endregion
    };
    #endregion

}
