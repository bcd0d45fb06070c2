/*
 * Supports the project wizard's NuGet handling for ASP.NET Core projects. It builds
 * PackageReference lines for a project file, copies the packages shipped with an installed build
 * into the user's NuGet cache, and works out which packages still have to be added. MissingNuGet
 * reads product entries from a configuration XML. For .NET Standard packages it rewrites the
 * version with GetNuGetVersion and the name with GetNuGetPackageName, according to an ASP.NET Core
 * version such as the one GetASPNETCoreVersion reads from a project file. GetNuGetName maps
 * installed package names through the configuration's UnsupportedNuGet table. Most failures are
 * logged through the shared logger with the solution path and project name from ProjectConfig, and
 * are then shown to the user or turned into an empty or null result.
 */
using EnvDTE80;
using Syncfusion.VSExtension.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;

namespace WebProjectWizardBase
{
    /// <summary>
    /// ASP.NET Core package entries, missing packages, and NuGet names and versions.
    /// </summary>
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// Builds the PackageReference entries for the given NuGet packages.
        /// </summary>
        /// <returns>NuGet Package names with version</returns>
        public string AddASPNETCorePackageEntries(EnvDTE.Project project, DTE2 dte, Dictionary<string, string> nugetDetails, string projectName, string targetPlatform, string targetCoreVersion)
        {
            // The result is one string with each entry indented four spaces and entries separated
            // by Environment.NewLine, with no leading or trailing newline. Packages A 1.0 and B
            // 2.0 give four spaces, <PackageReference Include="A" Version="1.0" />, a newline,
            // four spaces and the same element for B. An empty dictionary gives an empty string.
            // Any failure, such as a key or value that makes the XML unparsable, is logged, shown
            // in a message box and returns null.
            try
            {
                var nugetEntryString = string.Empty;
                XElement coreXElement;
                foreach (KeyValuePair<string, string> nuget in nugetDetails)
                {
                    // The status bar is written once per package, so dte must be set whenever
                    // nugetDetails has entries.
                    dte.StatusBar.Text = "Syncfusion: " + projectName + ", Adding" + nuget.Key + " to the project";
                    if (targetPlatform == "Blazor" && targetCoreVersion == "ASPNETCore30")
                    {
                        // For Blazor on ASPNETCore30 the fixed version here replaces the version
                        // given in the dictionary.
                        coreXElement = XElement.Parse("<PackageReference Include=" + '"' + nuget.Key + '"' + " Version=" + '"' + "17.3.0.18-beta" + '"' + "/>");
                    }
                    else
                    {
                        coreXElement = XElement.Parse("<PackageReference Include=" + '"' + nuget.Key + '"' + " Version=" + '"' + nuget.Value + '"' + "/>");
                    }
                    // The empty check keeps a newline from being placed before the first entry.
                    if (string.IsNullOrEmpty(nugetEntryString))
                    {
                        nugetEntryString = nugetEntryString + new string(' ', 4) + coreXElement.ToString();
                    }
                    else
                    {
                        nugetEntryString = nugetEntryString + Environment.NewLine + new string(' ', 4) + coreXElement.ToString();
                    }
                }
                return nugetEntryString;
            }
            catch (Exception exception)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Shows the custom dialog modally. The OK type gets only the OK button, and any other type
        /// gets Yes and No. Errors are only logged, so a dialog that cannot be shown makes the
        /// method return without any message.
        /// </summary>
        private void ShowMessageBox(string headerText, string message, MessageBoxButtonType buttonType, bool isGacError = false)
        {
            try
            {
                CustomHyberMessageBox customHyberMessageBox = new CustomHyberMessageBox();
                customHyberMessageBox.headerText.Content = headerText;
                customHyberMessageBox.messageText.Text = message;
                if (buttonType == MessageBoxButtonType.OK)
                {
                    customHyberMessageBox.btnOK.Focus();
                    customHyberMessageBox.btnOK.Visibility = Visibility.Visible;
                    customHyberMessageBox.btnNo.Visibility = customHyberMessageBox.btnYes.Visibility = Visibility.Hidden;
                }
                else
                {
                    customHyberMessageBox.btnYes.Focus();
                    customHyberMessageBox.btnNo.Visibility = customHyberMessageBox.btnYes.Visibility = Visibility.Visible;
                    customHyberMessageBox.btnOK.Visibility = Visibility.Hidden;
                }
                // The dialog is owned by the application's main window, and ShowDialog blocks
                // until the user closes it.
                customHyberMessageBox.Owner = System.Windows.Application.Current.MainWindow;
                customHyberMessageBox.ShowDialog();
            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
            }
        }

        /// <summary>
        /// Copies the NuGet packages of an installed build into the user's NuGet cache (xcopy).
        /// </summary>
        public void CopySyncfusionNuGetPackages(string projectName = "", DTE2 dte = null, string InstalledLocation = "", bool FromSampleCreator = false)
        {
            try
            {
                // InstalledLocation is joined by plain concatenation, so it must end with a path
                // separator. If the NuGetPackages folder does not exist, the method does nothing.
                string syncfusionNuGetPackagesPath = InstalledLocation + "NuGetPackages\\";
                if (Directory.Exists(syncfusionNuGetPackagesPath))
                {
                    // The status bar is touched only outside the sample creator, so dte may be
                    // null when FromSampleCreator is true.
                    if (!FromSampleCreator)
                    {
                        dte.StatusBar.Text = "Syncfusion: " + projectName + ", Copying Syncfusion NuGet packages to cache location.";
                    }

                    System.Diagnostics.Process xCopyProcess = new System.Diagnostics.Process();
                    xCopyProcess.StartInfo.FileName = "xcopy";
                    string userprofilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\";
                    // The arguments come out as the quoted source pattern NuGetPackages\* followed
                    // by the quoted profile .nuget\packages\ folder, then /s /i /y. With these
                    // switches xcopy copies subfolders, treats the destination as a folder and
                    // overwrites files already in the cache without prompting.
                    xCopyProcess.StartInfo.Arguments = "" + '"' + syncfusionNuGetPackagesPath + "*" + '"' + " " + "" + '"' + userprofilePath + "" + '"' + " /s /i /y";
                    xCopyProcess.StartInfo.CreateNoWindow = true;
                    xCopyProcess.StartInfo.UseShellExecute = true;
                    xCopyProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    try
                    {
                        xCopyProcess.Start();
                        // WaitForExit blocks until xcopy finishes, so the copy is complete before
                        // the method returns. The exit code is not checked, so only a failure to
                        // start reaches the catch.
                        xCopyProcess.WaitForExit();
                    }
                    catch (Exception e)
                    {
                        // When xcopy cannot be started, the sample creator writes the stack trace
                        // to its error log file. Otherwise the error goes to the shared logger and
                        // the stack trace is shown in a message box.
                        if (FromSampleCreator == true)
                            _errorLog.LogExceptionMessageToFile("ProjectWizardBase.cs" + " - " + "CopySyncfusionNuGetPackages()" + " - " + e.StackTrace);
                        else
                        {
                            SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                            System.Windows.Forms.MessageBox.Show(e.StackTrace);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, exception, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }

        public static bool CheckForInternetConnection()
        {
            try
            {
                // Any failure or a non-200 status counts as no connection. The request times out
                // after five seconds.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://www.google.com");
                request.Timeout = 5000;
                request.Credentials = CredentialCache.DefaultNetworkCredentials;
                return ((HttpWebResponse)request.GetResponse()).StatusCode == HttpStatusCode.OK;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the exception message to the testing exception log under test automation, otherwise shows it in a message box
        /// </summary>
        public void HandleException(string exceptionMessage)
        {
            // Under test automation nothing is shown. Each message is appended to
            // TestingException.txt in a TestingException folder under assemblyPath, and the folder
            // is created on first use.
            if (IsCallFromTestingAutomation)
            {
                StreamWriter sw = null;
                string testingExceptionFilePath = assemblyPath + "\\TestingException";
                try
                {
                    if (!Directory.Exists(testingExceptionFilePath))
                        Directory.CreateDirectory(testingExceptionFilePath);
                    sw = File.AppendText(testingExceptionFilePath + "\\TestingException.txt");
                    // Each entry is stamped with DateTime.Now in the general G format. The two
                    // appended newlines plus WriteLine's own leave blank lines between entries.
                    var message = String.Format("{0:G}: {1}.", DateTime.Now, exceptionMessage) + Environment.NewLine + Environment.NewLine;
                    sw.WriteLine(message);
                }
                finally
                {
                    sw.Close();
                }
            }
            else
                System.Windows.Forms.MessageBox.Show(exceptionMessage);
        }

        /// <summary>
        /// Builds one ComboFeatures for featurename from every Category whose FeatureCommon
        /// attribute equals it, taking the text of each Types/Type element as a choice. Every
        /// Category needs a FeatureCommon attribute, and a matching one needs at least one Type, or
        /// the call throws. The combo is added to the product even when no Category matches, and
        /// then it has no items.
        /// </summary>
        private void ComboProducts(XElement product, string featurename, Product _product)
        {
            ComboFeatures combo = new ComboFeatures();
            List<XElement> comboTypes;

            foreach (XElement category in product.Elements("Category").ToList())
            {
                if (category.Attribute(XName.Get("FeatureCommon")).Value.ToString() == featurename)
                {
                    comboTypes = category.Elements("Types").ToList().Elements("Type").ToList();
                    foreach (XElement value in comboTypes)
                    {
                        combo.ComboSelectedItems.Add((string)value);
                    }
                    // The first Type is preselected. If several categories match, their items
                    // accumulate and SelectedItem ends as the first Type of the last match.
                    combo.SelectedItem = comboTypes[0].Value.ToString();
                    // IsComboMust is recorded only when the attribute is present, keyed by the
                    // feature name and parsed with bool.Parse.
                    if (category.Attribute(XName.Get("IsComboMust")) != null)
                        combo.IsComboMust.Add(featurename, bool.Parse(category.Attribute(XName.Get("IsComboMust")).Value));
                }
            }
            combo.Text = featurename;
            combo.Product = _product;
            _product.ComboFeatures.Add(combo);
        }

        /// <summary>
        /// Returns NuGets which are not there in PacakgeReferenceList
        /// </summary>
        public List<string> MissingNuGet(List<string> selectedControls, XElement element, ASPNETCoreVersion aspnetCoreVersion, string nugetVersion, string selecteProjectType)
        {
            // Walks each named product's NuGets entries for the selected project type. A package
            // name is collected, once, when AssemblyNuGetExist returns false for it.
            var NugetPackageList = new List<string>();
            // Only the first entry of selectedControls is read. It holds product names separated
            // by underscores.
            foreach (string productName in selectedControls[0].Split('_').ToList())
            {
                // The name attribute is trimmed before comparison, and only the first matching
                // Product is used.
                var products = from el in element.Elements("Product")
                               where el.Attribute("name").Value.Trim() == productName
                               select el;
                if (products.Any())
                {
                    var nugetReference = products.First().Element("NuGets");
                    if (nugetReference != null)
                    {
                        foreach (XElement el in nugetReference.Elements())
                        {
                            // ProjectType is matched by substring, so an entry whose ProjectType
                            // text contains the selected type applies to it.
                            if (el.Attribute("ProjectType").Value.Contains(selecteProjectType))
                            {
                                // Include holds the package name before its first comma. Its
                                // version is read from the text after the first '='.
                                string NugetName = el.Attribute("Include").Value.Split(',').ElementAt(0);
                                if (NugetName.Contains("Syncfusion"))
                                {
                                    // A non-empty nugetVersion, whether from the caller or set by
                                    // an earlier entry, is kept. It is read from Include only
                                    // while it is empty.
                                    nugetVersion = nugetVersion != string.Empty ? nugetVersion : el.Attribute("Include").Value.Split('=').ElementAt(1);
                                    if (NugetName.ToLower().Contains(".netstandard"))
                                    {
                                        var nugetVer = Convert.ToInt32(nugetVersion.Split('.')[0].ToString() + nugetVersion.Split('.')[1].ElementAt(0).ToString() + nugetVersion.Split('.')[2].ToString() + nugetVersion.Split('.')[3].ToString());
                                        aspnetCoreVersion = aspnetCoreVersion == ASPNETCoreVersion.ASPNETCore20 && nugetVer > 153026 ? ASPNETCoreVersion.ASPNETCore21 : ASPNETCoreVersion.ASPNETCore20;
                                        nugetVersion = GetNuGetVersion(nugetVersion, aspnetCoreVersion);
                                        NugetName = GetNuGetPackageName(NugetName, aspnetCoreVersion);
                                    }
                                    if (!AssemblyNuGetExist(NugetName, nugetVersion) && !NugetPackageList.Contains(NugetName))
                                    {
                                        NugetPackageList.Add(NugetName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return NugetPackageList;
        }

        /// <summary>
        /// Puts the .NET Standard marker ("200" for ASP.NET Core 2.0, else "140") after the first
        /// digit of the minor part, e.g. 15.4.0.20 becomes 15.4200.0.20.
        /// </summary>
        public string GetNuGetVersion(string nugetVersion, ASPNETCoreVersion aspnetCoreVersion)
        {
            try
            {
                string coreVersion = aspnetCoreVersion == ASPNETCoreVersion.ASPNETCore20 ? "200" : "140";
                return nugetVersion.Split('.')[0].ToString() + "." + nugetVersion.Split('.')[1].ElementAt(0).ToString() + coreVersion + "." + nugetVersion.Split('.')[2].ToString() + "." + nugetVersion.Split('.')[3].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// For example, a name ending NetStandard14 with ASPNETCore20 becomes NetStandard20, and a
        /// name ending NetStandard20 with any other version becomes NetStandard14. A name with
        /// neither marker comes back unchanged, and a null name is caught and returns an empty
        /// string.
        /// </summary>
        public string GetNuGetPackageName(string nugetPackageName, ASPNETCoreVersion aspnetCoreVersion)
        {
            try
            {
                string coreVersion = aspnetCoreVersion == ASPNETCoreVersion.ASPNETCore20 ? "20" : "14";
                // Replaces every "20" in the name, or every "14" if there is no "20", with the
                // target marker.
                return nugetPackageName.Contains("20") ? nugetPackageName.Replace("20", coreVersion) : nugetPackageName.Replace("14", coreVersion);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the ASP.NET Core version from a project file's Microsoft package references;
        /// None for project.json files.
        /// </summary>
        public ASPNETCoreVersion GetASPNETCoreVersion(string filePath)
        {
            try
            {
                // A missing or unreadable file ends in the catch and returns None.
                String fileContent = File.ReadAllText(filePath);
                ASPNETCoreVersion versionNumber = ASPNETCoreVersion.None;

                // Any extension containing .json skips the scan, so the result stays None.
                if (!Path.GetExtension(filePath).ToLower().Contains(".json"))
                {
                    // Splitting a match on quotes puts the package id in part 0 and the version in
                    // part 2. The first Microsoft.AspNetCore.All reference, or an AspNetCore
                    // reference with 2.0.0, ends the scan as ASPNETCore20. Any other match sets
                    // ASPNETCore11.
                    Regex coreVersionChecker = new Regex("Microsoft(.*?)Version(.*?)/");
                    foreach (Match match in coreVersionChecker.Matches(fileContent))
                    {
                        // A reference to Microsoft.AspNetCore.Mvc with Version 1.1.0 matches up to
                        // the closing slash. Splitting that match on quotes gives
                        // Microsoft.AspNetCore.Mvc, Version=, 1.1.0 and a final slash part, so it
                        // sets ASPNETCore11 unless a later match gives ASPNETCore20. A match with
                        // fewer than three parts throws and returns None, and a file with no match
                        // stays None.
                        var packageName = match.Value.Split('"')[0].ToString();
                        var packageVersion = match.Value.Split('"')[2].ToString();
                        if (packageName.ToLower().Contains("microsoft.aspnetcore.all") || (packageName.ToLower().Contains("microsoft.aspnetcore") && packageVersion.Contains("2.0.0")))
                        {
                            versionNumber = ASPNETCoreVersion.ASPNETCore20;
                            break;
                        }
                        else
                        {
                            versionNumber = ASPNETCoreVersion.ASPNETCore11;
                        }
                    }
                }
                return versionNumber;
            }
            catch (Exception)
            {
                return ASPNETCoreVersion.None;
            }
        }

        /// <summary>
        /// Maps installed package names to the names the selected version uses, from the
        /// UnSupportedNuGets table of the configuration XML.
        /// </summary>
        public List<string> GetNuGetName(List<string> InstalledNuGetPackages, string selectedVersion, string xmlpath, string mvcVersion)
        {
            List<string> updatedNuGetLIst = new List<string>();
            string updatedPackageName = string.Empty;
            try
            {
                // Loading stores the parsed configuration in the class's xElement field, replacing
                // what it held.
                xElement = XElement.Load(xmlpath);
                var unsupportedProducts = xElement.Elements("Product").Elements("UnSupportedNuGets").ToList();

                string filterNuGet = string.Empty;
                int versionQuery = Convert.ToInt32(Regex.Replace(selectedVersion.Replace("600", ""), "[^0-9a-zA-Z]+", "").Substring(0, 3));
                foreach (string packageName in InstalledNuGetPackages)
                {
                    foreach (var product in unsupportedProducts.Elements("UnsupportedNuGet").ToList())
                    {
                        string oldPackageName = product.Attribute("OldPackageName").Value;
                        string newPackageName = product.Attribute("NewPackageName").Value;
                        int supportUpto = Convert.ToInt32(product.Attribute("Supportupto").Value.Substring(0, 3));

                        // A trailing 4 or 5 is stripped before comparison, except for names
                        // containing syncfusion.ej2. So Foo.AspNet.Mvc5 is compared as
                        // Foo.AspNet.Mvc.
                        if (packageName.EndsWith("5") || packageName.EndsWith("4"))
                        {
                            if (!packageName.ToLower().Contains("syncfusion.ej2"))
                            {
                                filterNuGet = packageName.Remove(packageName.Length - 1, 1);
                            }
                            else
                            {
                                filterNuGet = packageName;
                            }
                        }
                        else
                        {
                            filterNuGet = packageName;
                        }
                        // Below 164, an installed package matching either the old or the new name
                        // maps back to the old name.
                        if (versionQuery < 164)
                        {
                            if (filterNuGet.ToLower().Equals(oldPackageName.ToLower()) || filterNuGet.ToLower().Equals(newPackageName.ToLower()))
                            {
                                updatedPackageName = oldPackageName;
                                break;
                            }
                        }

                        // Otherwise the old name maps to the new one. A new name ending in
                        // aspnet.mvc gets a 5 or 4 appended when mvcVersion ends in that digit.
                        if (filterNuGet.ToLower().Equals(oldPackageName.ToLower()))
                        {
                            if (newPackageName.ToLower().EndsWith("aspnet.mvc"))
                            {
                                if (mvcVersion.EndsWith("5"))
                                {
                                    newPackageName = newPackageName + "5";
                                }
                                else if (mvcVersion.EndsWith("4"))
                                {
                                    newPackageName = newPackageName + "4";
                                }
                            }
                            updatedPackageName = newPackageName;
                            break;
                        }
                        else
                        {
                            // Without a match, the installed name is kept as given, with its
                            // suffix. The loop goes on, so only a later matching entry replaces
                            // it.
                            updatedPackageName = packageName;
                        }
                    }
                    // Duplicates are dropped, so two installed names mapping to the same package
                    // give one entry.
                    if (!updatedNuGetLIst.Contains(updatedPackageName))
                        updatedNuGetLIst.Add(updatedPackageName);
                }

            }
            catch (Exception e)
            {
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, e, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                System.Windows.Forms.MessageBox.Show("Exception has been occurred while get the NuGet Name");
            }
            return updatedNuGetLIst;
        }

        /// <summary>
        /// Picks the higher of two dotted version strings split into parts, comparing part by part
        /// as integers up to the shorter length.
        /// </summary>
        private string GetNugetVersion(string[] actualList, string[] tempList)
        {
            string nugetVersion = string.Empty;
            // Parts are compared as integers, so 10 ranks above 9. A part that is not a number
            // throws.
            int minCount = actualList.Count() > tempList.Count() ? tempList.Count() : actualList.Count();

            // The first differing part decides: for 17.2.0 and 17.10.1 the second parts 2 and 10
            // differ, so the second array wins. While parts are equal, the result is the longer
            // array, or actualList when the lengths match, so 1.2 and 1.2.3 give 1.2.3. An empty
            // array means the loop never runs and the result is empty.
            for (int i = 0; i < minCount; i++)
            {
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
    }
}
