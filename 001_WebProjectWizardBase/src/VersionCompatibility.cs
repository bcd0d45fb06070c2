/*
 * Checks whether the installed .NET SDK suits a chosen component version and a target framework,
 * returning null when they fit and a message when they do not. The SDK version comes from running
 * "dotnet --version". Version strings become integers by dropping "-beta" and the dots before any
 * comparison. Framework rules are tested first, then an XML table maps the chosen version to a
 * required SDK, which is compared with the installed one.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Xml;
using System.Reflection;
using System.IO;

namespace WebProjectWizardBase
{
    public class VersionCompatibility
    {
        /// <summary>
        /// Runs "dotnet --version" through cmd.exe without a window, waits for it to finish and
        /// returns its output without line breaks; standard error is not captured.
        /// </summary>
        public string GetInstalledSDKVersion()
        {
            Process process = new Process();            
            process.StartInfo = new ProcessStartInfo("cmd.exe");            
            process.StartInfo.Arguments = "/C dotnet --version";           
            process.StartInfo.RedirectStandardError = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;            
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.EnableRaisingEvents = true;
            process.Start();
            process.WaitForExit();
            int exitCode = process.ExitCode;            
            // Output is read only after the process has exited.
            return process.StandardOutput.ReadToEnd().Replace("\r\n", string.Empty);
        }

        /// <summary>
        /// Returns null when the chosen version, the target framework and the installed SDK fit
        /// together, or when no SDK requirement can be found; otherwise returns the message to
        /// show.
        /// </summary>
        public string VersionCompatibilityValidation(string selectedVersion, string projectTargetFrmeawork)
        {
            string sdkversion = string.Empty;
            string sdkversioncomparison = string.Empty;            
            string SDKVersion, SupportFrom, SupportTo;
            string sdk = GetInstalledSDKVersion();

            int selVersion = 0;
            int fromVersion = 0;

            string file_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\ASP.NET Core\\XmlFiles\\BlazorSDKConfigurations.xml";
            if(!string.IsNullOrEmpty(file_path))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file_path);
                // Holds every NETCoreSDK element in the file; it is replaced below only for
                // frameworks "5.0", "3.1" and "3.0", so any other framework searches all of them.
                XmlNodeList list = doc.GetElementsByTagName("NETCoreSDK");

                selVersion = int.Parse(selectedVersion.Replace("-beta", string.Empty).Replace(".", string.Empty));
                // Rejects a chosen version below the lowest one allowed for .NET 5.0 or 3.1, or at
                // or above the threshold that rules out 3.0, before the table is read.
                if ((projectTargetFrmeawork == "5.0" && selVersion < 182044) || (projectTargetFrmeawork == "3.1" && selVersion < 173019) || (projectTargetFrmeawork == "3.0" && selVersion >= 173019))
                {
                    if (projectTargetFrmeawork == "5.0" && selVersion < 182044)
                    {
                        return "Syncfusion Blazor version " + selectedVersion + " is not supported by .NET 5.0";
                    }
                    else if (projectTargetFrmeawork == "3.1" && selVersion < 173019)
                    {
                        return "Syncfusion Blazor version " + selectedVersion + " is not supported by .NET Core 3.1.";
                    }
                    else if (projectTargetFrmeawork == "3.0" && selVersion >= 173019)
                    {
                        return "The .NET SDK Core version 3.0 is not supported by Syncfusion Blazor version " + selectedVersion + ". Upgrade to .NET Core version.";
                    }
                }
                if (projectTargetFrmeawork == "5.0")
                {
                    list = doc.SelectNodes("//NETSDK/NET50SDK/NETCoreSDK");
                }
                else if (projectTargetFrmeawork == "3.1")
                {
                    list = doc.SelectNodes("//NETSDK/NET31SDK/NETCoreSDK");
                }
                else if (projectTargetFrmeawork == "3.0")
                {
                    list = doc.SelectNodes("//NETSDK/NET30SDK/NETCoreSDK");
                }               
                // The first node whose range contains the chosen version wins; "Latest" in
                // SupportTo leaves the range open at the top.
                foreach (XmlNode node in list)
                {
                    SDKVersion = node.Attributes["SDKVersion"].Value;
                    SupportFrom = node.Attributes["SupportFrom"].Value;
                    SupportTo = node.Attributes["SupportTo"].Value;

                    fromVersion = int.Parse(SupportFrom.Replace("-beta", string.Empty).Replace(".", string.Empty));
                    int toVersion = 0;
                    if (SupportTo == "Latest")
                    {
                        if(selVersion >= fromVersion)
                        {
                            sdkversion = SDKVersion;
                            break;
                        }
                        continue;
                    }

                    toVersion = int.Parse(SupportTo.Replace("-beta", string.Empty).Replace(".", string.Empty));

                    if (selVersion >= fromVersion && selVersion <= toVersion)
                    {
                        sdkversion = SDKVersion;
                        break;
                    }
                }

                // An exact match passes. When no node matched, sdkversion stays empty and the
                // checks below are skipped, so the method also returns null.
                if(sdk == sdkversion)
                {
                    return null;
                }

                if (!string.IsNullOrEmpty(sdk) && !string.IsNullOrEmpty(sdkversion))
                {
                    // Preview and rc versions cannot be parsed whole, so only the part before the
                    // first '-' is compared, with extra rules for previews.
                    if (sdk.ToLower().Contains("preview") || sdkversion.ToLower().Contains("preview") || sdk.ToLower().Contains("rc") || sdkversion.ToLower().Contains("rc"))
                    {
                        //compare only versions
                        //an rc SDK such as 2.1.300-rc1-008673 must not count as greater than 2.1.300
                        if (int.Parse(sdk.Split('-')[0].Replace(".",string.Empty)) < int.Parse(sdkversion.Split('-')[0].Replace(".", string.Empty)) && (sdk.Contains("rc") || sdkversion.Contains("rc")))
                        {
                            return "The .NET SDK Core version " + sdk + " is not supported by Syncfusion Blazor v" + selectedVersion + ". Upgrade to the .NET Core version.";
                        }

                        if (sdk.ToLower().Contains("preview") && sdkversion.ToLower().Contains("preview"))
                        {
                            // Both previews: rejected when the base is lower, or when the bases
                            // are equal and the number after the 'w' of "preview" is lower, with
                            // its dots removed.
                            if((int.Parse(sdk.Split('-')[0].Replace(".", string.Empty)) < int.Parse(sdkversion.Split('-')[0].Replace(".", string.Empty))) || ((int.Parse(sdk.Split('-')[0].Replace(".", string.Empty)) == int.Parse(sdkversion.Split('-')[0].Replace(".", string.Empty))) && (int.Parse(sdk.Split('w')[1].Replace(".", string.Empty)) < int.Parse(sdkversion.Split('w')[1].Replace(".", string.Empty)))))
                            {
                                return "The .NET SDK Core version " + sdk + " is not supported by Syncfusion Blazor v" + selectedVersion + ". Upgrade to the .NET Core version.";
                            }
                        }
                        else if(sdk.ToLower().Contains("preview"))
                        {
                            // Only the installed SDK is a preview: rejected when its base is lower
                            // than or equal to the required one, so a preview counts as older than
                            // its release.
                            if (int.Parse(sdk.Split('-')[0].Replace(".", string.Empty)) <= int.Parse(sdkversion.Split('-')[0].Replace(".", string.Empty)))
                            {
                                return "The .NET SDK Core version " + sdk + " is not supported by Syncfusion Blazor v" + selectedVersion + ". Upgrade to .NET Core version.";
                            }
                        }
                        else if (sdkversion.ToLower().Contains("preview"))
                        {
                            // Only the required SDK is a preview: a release with the same base
                            // passes, and only a lower base is rejected.
                            if (int.Parse(sdk.Split('-')[0].Replace(".", string.Empty)) < int.Parse(sdkversion.Split('-')[0].Replace(".", string.Empty)))
                            {
                                return "The .NET SDK Core version " + sdk + " is not supported by Syncfusion Blazor v" + selectedVersion + ". Upgrade to .NET Core version.";
                            }
                        }
                    }
                    else
                    {
                        // Plain releases: for example, 2.1.300 becomes 21300, and it is rejected
                        // when below the required value.
                        if (int.Parse(sdk.Replace(".", string.Empty)) < int.Parse(sdkversion.Replace(".", string.Empty)))
                        {
                            return "The .NET SDK Core version " + sdk + " is not supported by Syncfusion Blazor v" + selectedVersion + ". Upgrade to .NET Core version.";
                        }
                    }
                }                
            }
            return null;
        }
    }

}
