/*
 * Converts the first project of the open solution, through the Visual Studio automation object,
 * into an ASP.NET MVC project that uses the selected component products. The public entry method
 * runs the steps in a fixed order. It stores the root Web.config path and the Razor flag,
 * references each product's assemblies, and merges their config entries. It then adds a theme app
 * setting, adds a master or layout file from embedded resources when one is missing, and injects
 * script-manager and style-manager markup into that page. The fields configPath, sViewConfig and
 * the static isRazor carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using VSLangProj;
using EnvDTE;
using EnvDTE80;
using BlazorTemplateStudio;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using BlazorTemplateStudioBase;


namespace MVCProjectTemplate
{
    /// <summary>
    /// Maintains unique GUID necessary for ASP.NET MVC 2 projects 
    /// </summary>
    /// <remarks>For more details, see http://msdn.microsoft.com/en-us/asp/ff357661.aspx </remarks>
    public class ProjectGUIDCollection
    {
        /// <summary>
        /// ASP.NET MVC 2 project GUID - C#
        /// </summary>
        public const string ASP_NET_MVC2_CSharp = "{F85E285D-A4E0-4152-9332-AB1D724D3325};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";
        /// <summary>
        /// ASP.NET MVC 2 project GUID - VB.Net
        /// </summary>
        public const string ASP_NET_MVC2_VB = "{F85E285D-A4E0-4152-9332-AB1D724D3325};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// ASP.NET MVC 3 project GUID - C#
        /// </summary>
        public const string ASP_NET_MVC3_CSharp = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";
        /// <summary>
        /// ASP.NET MVC 3 project GUID - VB.Net
        /// </summary>
        public const string ASP_NET_MVC3_VB = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";

        /// <summary>
        /// The GUID for a C# project.
        /// </summary>
        public const string CSharpLanguage = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";  
    }

    public class WizardImplementation
    {
        public static string customMessage;
        /// <summary>
        /// Full path of the root Web.config. The entry method sets it before AddAssembly and
        /// KeyValuePairReference read it, so those calls must come after it.
        /// </summary>
        private string configPath;
        /// <summary>
        /// Full path of Views\Web.config, filled in by FindRazorWebConfig. It keeps its previous
        /// value, null at first, when no such file is found.
        /// </summary>
        private string sViewConfig;
        public static IEnumerable<string> pSelect;
        /// <summary>
        /// Product catalogue read by AddAssembly. It is a relative path, so it is resolved against
        /// the process's current directory.
        /// </summary>
        private string sXmlPath = "SyncProducts.xml";
        public ProjectWizardBase projectWizardBase = new ProjectWizardBase();
        /// <summary>
        /// Automation root used for every solution lookup. Most calls here work on
        /// Projects.Item(1), the first project in the solution.
        /// </summary>
        private DTE2 _dte;
        public static string sScriptCombine;
        public static string sStyleCombine;
        public static string DeskTheme;
        public static string MobTheme;
        /// <summary>
        /// Static, so all instances share it. The entry method sets it, and AddAssembly and
        /// writeContentinMasterPage read it, which makes the order of calls in the entry method
        /// matter.
        /// </summary>
        public static bool isRazor = false;
        public WizardImplementation(DTE2 dte)
        {
            _dte = dte;
        }

               
        /// <summary>
        /// The order is config path, Razor flag, assemblies, appSettings, master file, then page
        /// markup. Any exception stops the remaining steps and is shown in a message box instead of
        /// being thrown to the caller. For desktop projects the master or layout file is added to
        /// Views\Shared only when no item of that name exists in the solution, choosing the C#
        /// Razor, VB Razor or ASPX file.
        /// </summary>
        public void ConvertToSyncfusionMVC(List<string> products, CommonObjects commonObjects)
        {
            try
            {               
                // FindProjectItem searches the whole solution by name, and the FullPath property
                // gives the file's location on disk.
                ProjectItem webConfigpath = _dte.Solution.FindProjectItem("Web.config");
                configPath = ((string)webConfigpath.Properties.Item("FullPath").Value).ToString();
                // This must be set before AddAndRegisterAssemblies, because AddAssembly reads the
                // static flag to decide whether Views\Web.config is also updated.
                isRazor = IsRazorProject(commonObjects);              
                AddAndRegisterAssemblies(products, commonObjects);
                KeyValuePairReference(commonObjects, configPath);
                if (commonObjects.IsDesktop)
                {
                    if (isRazor)
                    {
                        if (commonObjects.SelectedLanguage == ProjectGUIDCollection.CSharpLanguage)
                        {
                            // The file is skipped when it already exists, so running the wizard
                            // again does not add a second copy.
                            if (_dte.Solution.FindProjectItem(commonObjects.CSharpRazorDesktopMaster) == null)
                            {
                                AddEmbeddedFiles("Views\\Shared", commonObjects.CSharpRazorDesktopMaster);
                            }
                        }
                        else
                        {
                            if (_dte.Solution.FindProjectItem(commonObjects.VBRazorDesktopMaster) == null)
                            {
                                AddEmbeddedFiles("Views\\Shared", commonObjects.VBRazorDesktopMaster);
                            }
                        }
                    }
                    else
                    {
                        if (_dte.Solution.FindProjectItem(commonObjects.ASPXDesktopMaster) == null)
                        {
                            AddEmbeddedFiles("Views\\Shared", commonObjects.ASPXDesktopMaster);
                        }
                    }                    
                }               
                // This runs for desktop and non-desktop projects alike; UpdateMasterPage picks
                // which page to edit.
                UpdateMasterPage(commonObjects, products);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when either Razor layout name is found anywhere in the solution. Only
        /// presence is checked, not the selected language. The local variable shadows the static
        /// field, and the caller stores the result.
        /// </summary>
        internal bool IsRazorProject(CommonObjects commonObjects)
        {
            bool isRazor = false;
            if ((_dte.Solution.FindProjectItem(commonObjects.CSharpRazorDesktopMaster) != null) || _dte.Solution.FindProjectItem(commonObjects.VBRazorDesktopMaster) != null)
            {
                isRazor = true;
            }
            return isRazor;
        }     
     

        /// <summary>
        /// For desktop projects "Common" is added first, then each non-empty product name in list
        /// order. Every name must match a Product entry in the catalogue, or AddAssembly throws.
        /// </summary>
        internal void AddAndRegisterAssemblies(List<string> products, CommonObjects commonObjects)
        {
            if (commonObjects.IsDesktop == true)
            {
                AddAssembly("Common");
            }
            foreach (var prod in products)
            {
                if (prod != string.Empty)
                {
                    AddAssembly(prod);
                }
            }
        }

        /// <summary>
        /// This method is for referencing assemblies and adding assemblies, namespaces and handlers in web.config
        /// </summary>
               
        private void AddAssembly(string prod)
        {
            // The first project is cast to VSProject to reach its References collection.
            VSProject vsProj = (VSProject)_dte.Solution.Projects.Item(1).Object;
            // First() throws InvalidOperationException when no Product element has a matching name
            // attribute, for example a product "Grid" with no <Product name="Grid">.
            XElement xmlElement = XElement.Load(sXmlPath).Elements("Product").Where(el => (string)el.Attribute("name") == prod).First();
            XElement xmlAssmblies = xmlElement.Element("assemblies");
            XElement xmlNamespaces = xmlElement.Element("namespaces");
            XElement xmlHandlers = xmlElement.Element("httpHandlers");
            XElement xmlModules = xmlElement.Element("handlers");

            // The References element is optional. When present, the text of each child element is
            // added as a project reference.
            if (xmlElement.Element("References") != null)
            {
                foreach (XElement data in xmlElement.Element("References").Elements())
                {
                    vsProj.References.Add(data.Value);
                }
            }
            XElement xmlWebConfig = XElement.Load(configPath);           
            // Razor views read their namespaces from the razor pages section of Views\Web.config.
            // Namespaces are therefore merged there as well as into the root config, and that file
            // is saved at once.
            if (isRazor)
            {
                FindRazorWebConfig();
                XElement xmlViewWebConfig = XElement.Load(sViewConfig);
                XElement xmlRazorNamespace = xmlViewWebConfig.Element("system.web.webPages.razor").Element("pages").Element("namespaces");
                Addhandlers(xmlRazorNamespace, xmlNamespaces, "namespace");
                xmlViewWebConfig.Save(sViewConfig);
            }
            //Updation of File Locating for System.Web
            XElement xmlWebAssmblies = xmlWebConfig.Element("system.web").Element("compilation").Element("assemblies");
            XElement xmlwebNamespaces = xmlWebConfig.Element("system.web").Element("pages").Element("namespaces");
            XElement xmlwebHandlers = xmlWebConfig.Element("system.web").Element("httpHandlers");
            XElement xmlwebModules = xmlWebConfig.Element("system.webServer").Element("handlers");

            //Add _httpHandlers elements
            if (xmlwebHandlers == null)
            {
                // The section is created when absent so that Addhandlers has somewhere to put
                // entries; Addhandlers ignores a null destination.
                xmlWebConfig.Element("system.web").Add(new XElement("httpHandlers"));
                xmlwebHandlers = xmlWebConfig.Element("system.web").Element("httpHandlers");
            }
            //Add Modules        
            if (xmlwebModules == null)
            {
                // Same as above for the handlers section under system.webServer.
                xmlWebConfig.Element("system.webServer").Add(new XElement("handlers"));
                xmlwebModules = xmlWebConfig.Element("system.webServer").Element("handlers");
            }          
            // Duplicates are detected by a different attribute in each section: assembly,
            // namespace, and type for both handler sections.
            Addhandlers(xmlWebAssmblies, xmlAssmblies, "assembly");
            Addhandlers(xmlwebNamespaces, xmlNamespaces, "namespace");           
            Addhandlers(xmlwebHandlers, xmlHandlers, "type");           
            Addhandlers(xmlwebModules, xmlModules, "type");
            // The root file is saved once, after all four merges. An exception before this point
            // leaves it unchanged on disk, though project references and Views\Web.config may
            // already have been written.
            xmlWebConfig.Save(configPath);        
        }

        /// <summary>
        /// Merges source children into the destination. Each child goes to the top unless a
        /// destination child already has the same value for attr. A null source or destination does
        /// nothing, and a source child without attr is always added. Because each child is added
        /// with AddFirst, new entries end up in reverse source order: sources A, B merged into [C]
        /// give [B, A, C].
        /// </summary>
        private void Addhandlers(XElement destElement, XElement srcElement, string attr)
        {
            if (srcElement != null)
            {
                srcElement.Elements().ToList().ForEach(x =>
                {
                    if (destElement != null && destElement.Elements() != null)
                    {
                        bool isExist = false;
                        // The check runs against the current destination children, including those
                        // added earlier in this loop, so a value repeated in the source is added
                        // only once.
                        destElement.Elements().ToList().ForEach(p =>
                        {
                            if (p != null && p.Attribute(attr) != null && x != null && x.Attribute(attr) != null && p.Attribute(attr).Value == x.Attribute(attr).Value)
                            {
                                isExist = true;
                            }
                        });

                        if (!isExist)
                        {
                            destElement.AddFirst(x);                          
                        }
                    }
                });
            }
        }

        /// <summary>
        /// To find Web.config present in Views folder
        /// </summary>
        private void FindRazorWebConfig()
        {
            // Only the top-level Views folder of the first project is searched for its Web.config.
            foreach (ProjectItem item in _dte.Solution.Projects.Item(1).ProjectItems)
            {
                if (item.Name == "Views")
                {
                    foreach (ProjectItem viewitem in item.ProjectItems)
                    {
                        if (viewitem.Name == "Web.config")
                        {
                            sViewConfig = ((string)viewitem.Properties.Item("FullPath").Value).ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is for adding the SyncfusionTheme key value pair in web.config
        /// </summary>
             
        internal void KeyValuePairReference(CommonObjects commonObjects, string webConfigPath)
        {
            // A missing appSettings is created under the root and saved at once. This matters
            // because InsertKeyValuePair reloads the file from disk with XmlDocument and would not
            // see an unsaved element.
            XElement xmlWebConfig = XElement.Load(webConfigPath);
            if (xmlWebConfig.Element("appSettings") == null)
            {
                xmlWebConfig.Add(new XElement("appSettings"));
                XElement xmlElement = xmlWebConfig.Element("appSettings");
                xmlWebConfig.Save(webConfigPath);
            }
            // A null or empty theme leaves the config without the theme setting.
            if (!string.IsNullOrEmpty(commonObjects.DesktopTheme))
            {
                InsertKeyValuePair("SyncfusionTheme", commonObjects.DesktopTheme, webConfigPath);
            }
        }
     
        /// <summary>
        /// To add key value elements in web.config
        /// </summary>
        private void InsertKeyValuePair(string key, string value, string configPath)
        {
            // Works on a fresh load of the file; "//appSettings" selects the first appSettings
            // element anywhere in the document.
            XmlDocument doc = new XmlDocument();
            doc.Load(configPath);
            XmlNode parent = doc.SelectSingleNode("//appSettings");
            XmlNode newNode = doc.CreateElement("add");
            XmlAttribute xmlattributeKey = doc.CreateAttribute("key");
            XmlAttribute xmlattributeValue = doc.CreateAttribute("value");
            // The test is a plain text search of the whole file for the theme key literal. Once
            // that text appears anywhere, no new add element is appended. The document is saved in
            // either case.
            if (!File.ReadAllText(configPath).Contains("SyncfusionTheme"))
            {
                xmlattributeKey.Value = key;
                xmlattributeValue.Value = value;
                newNode.Attributes.Append(xmlattributeKey);
                newNode.Attributes.Append(xmlattributeValue);
                parent.AppendChild(newNode);
            }
            doc.Save(configPath);
        }        
        
        /// <summary>
        /// To add Master files and XML in the project
        /// </summary>
        internal void AddEmbeddedFiles(string targetFolder, string sourceFileName)
        {
            // Every manifest resource whose name contains sourceFileName is processed. A name that
            // is a substring of several resource names therefore copies each of them.
            var assembly = this.GetType().Assembly;
            foreach (string resourceName in assembly.GetManifestResourceNames())
            {

                if (resourceName.Contains(sourceFileName))
                {
                    // Each resource is written into its own newly created temporary directory,
                    // under the name returned by ExtractFileName.
                    string destFile = GetTemporaryDirectory() + "\\" + ExtractFileName(resourceName);
                    StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resourceName));
                    File.AppendAllText(destFile, reader.ReadToEnd());
                    //Get the target folder for adding files.
                    ProjectItem selectedItem = null;
                    Project project = _dte.Solution.Projects.Item(1);
                   
                    // Walks the folder path one segment at a time: "Views\\Shared" first gets
                    // Views from the project root, then Shared inside Views.
                    foreach (string subFolder in targetFolder.Split('\\'))
                    {
                        selectedItem = GetProjectItem(project, selectedItem, subFolder);
                    }
                    //Find file in root folder
                    string fromLocation = selectedItem.get_FileNames((short)0) + ExtractFileName(resourceName);
                    // This project-relative path, for example "Views\\Shared\\Site.Master", is
                    // what IsFileExistInProject searches for in the project file.
                    string toLocation = targetFolder + "\\" + ExtractFileName(resourceName);
                    // When the project file does not mention the file, any copy already on disk in
                    // the folder is deleted. AddFromFileCopy then copies the temporary file into
                    // the folder and adds it to the project.
                    if (!IsFileExistInProject(toLocation))
                    {
                        if (File.Exists(fromLocation))
                        {
                            File.Delete(fromLocation);
                        }
                        selectedItem.ProjectItems.AddFromFileCopy(destFile);
                    }
                    // The temporary file is removed whether or not it was added.
                    File.Delete(destFile);
                }
            }
        }

        /// <summary>
        /// Path.GetRandomFileName gives a new name on each call, so each call returns a fresh,
        /// empty directory.
        /// </summary>
        internal string GetTemporaryDirectory()
        {
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        /// <summary>
        /// A plain substring test on the project file's text. The path counts as present if it
        /// appears anywhere in that file.
        /// </summary>
        internal bool IsFileExistInProject(string filePath)
        {
            string projPath = _dte.Solution.Projects.Item(1).FullName;
            return File.ReadAllText(projPath).Contains(filePath);
        }


        /// <summary>
        /// Retrieve file name from the given path
        /// </summary>
        internal string ExtractFileName(string resourcepath)
        {
            // Returns the text after the last underscore, skipping the underscore and the one
            // character after it. For "Pkg.Res_xSite.Master" the last '_' is at 7, so the result
            // starts at 9 and is "Site.Master". The file name itself must therefore contain no
            // underscore. With no underscore at all, the start is 1 and only the first character
            // is dropped.
            return resourcepath.Substring(resourcepath.LastIndexOf('_') + 2, resourcepath.Length - (resourcepath.LastIndexOf('_') + 2));
        }
        
        /// <summary>
        /// A null parent item means the lookup starts at the project root.
        /// </summary>
        internal ProjectItem GetProjectItem(Project project, ProjectItem pitem, string folderName)
        {
            if (pitem == null)
            {
                return project.ProjectItems.Item(folderName);
            }
            else
            {
                return pitem.ProjectItems.Item(folderName);
            }
        }

        #region UpdateMasterPage
        /// <summary>
        /// Precedence is the ASPX master first, then the C# Razor layout only when C# is selected,
        /// then the VB Razor layout for either language. If none is found, masterPage stays null
        /// and writeContentinMasterPage throws on its first property access; the entry method's
        /// catch shows that error.
        /// </summary>
        private void UpdateMasterPage(CommonObjects commonObjects, List<string> products)
        {
            bool isCS = false;
            // Only an exact, case-sensitive match with CSharpLanguage counts as C#. Any other
            // value is treated as VB.
            if(commonObjects.SelectedLanguage == ProjectGUIDCollection.CSharpLanguage)
            {
                isCS = true;
            }
            else
            {
                isCS = false;
            }

            ProjectItem masterPage = null;
            if ((_dte.Solution.FindProjectItem(commonObjects.ASPXDesktopMaster) != null))
            {
                masterPage = _dte.Solution.FindProjectItem(commonObjects.ASPXDesktopMaster);
            }
            else if (isCS && (_dte.Solution.FindProjectItem(commonObjects.CSharpRazorDesktopMaster) != null))
            {
                masterPage = _dte.Solution.FindProjectItem(commonObjects.CSharpRazorDesktopMaster);
            }
            else if (_dte.Solution.FindProjectItem(commonObjects.VBRazorDesktopMaster) != null)
            {
                masterPage = _dte.Solution.FindProjectItem(commonObjects.VBRazorDesktopMaster);
            }
            writeContentinMasterPage(masterPage, isCS, commonObjects, products);            
        }

        /// <summary>
        /// Reads the page and inserts the script manager before &lt;/body&gt; and the style manager
        /// after the opening head tag, unless their markers are already present. It then adds
        /// component style entries and writes the result back using the encoding GetEncodingFormat
        /// returns for the path.
        /// </summary>
        private void writeContentinMasterPage(ProjectItem masterPage, bool isCS, CommonObjects commonObjects, List<string> products)
        {
            string masterpagePath = ((string)masterPage.Properties.Item("FullPath").Value).ToString();
            StreamReader reader = new StreamReader(masterpagePath);
            string orginalValue = reader.ReadToEnd().ToString();
            reader.Close();       
            string updatedMaster = string.Empty;

            //script manager
            var body = "</body>";
            // IndexOf returns -1 when the page has no "</body>". Insert then throws
            // ArgumentOutOfRangeException if a script manager still has to be added.
            int index = orginalValue.IndexOf(body);
            var sm = GetScriptManager(isRazor, isCS, commonObjects);
            var scriptmanager = "Syncfusion().ScriptManager()";
            // The marker text detects an existing script manager, so repeated runs do not insert a
            // second one.
            if (!orginalValue.Contains(scriptmanager))
            {
                updatedMaster = orginalValue.Insert(index, sm);
            }
            else
            {
                updatedMaster = orginalValue;
            }

            //style manager
            Regex regex = new Regex(@"<\s*head.*?>");
            // The first match is the opening head tag, and length becomes the index just past its
            // '>'. For example, "<html><head>" gives 6 + 6 = 12. With no match, length stays 0 and
            // the style manager goes at the very start of the file.
            MatchCollection matches = regex.Matches(updatedMaster);
            int length = 0;
            if (matches.Count > 0)
            {
                length = updatedMaster.IndexOf(matches[0].ToString());
                length += matches[0].ToString().Length;
            }

            var stylemanager = GetStyleManager(isRazor, isCS, commonObjects);
            #region Adding component parameters
            var styleManager = "Syncfusion().StyleManager()";

            // With no style manager on the page, the component entries are inserted into the
            // template before its Site.css entry, and the whole block is then inserted after the
            // head tag. For C# with products {"Grid","Tools"}, the result reads
            // s.Add(ComponentType.Grid); s.Add(ComponentType.Accordion);
            // s.Add("~/Content/Site.css").
            if (!updatedMaster.Contains(styleManager))
            {              
                foreach (var prod in products)
                {
                    // Only these four products map to a style component. Tools maps to Accordion
                    // and the others use their own names; all other products are ignored here.
                    if (prod.Equals("Tools") || prod.Equals("Grid") || prod.Equals("Chart") || prod.Equals("Gauge"))
                    {
                        string compnentType;
                        if (prod.Equals("Tools"))
                        {
                            compnentType = "Accordion";
                        }
                        else
                        {
                            compnentType = prod;
                        }

                        if (!updatedMaster.Contains("ComponentType." + compnentType))
                        {
                            // The result is -1 when the template lacks the Site.css entry, and
                            // Insert then throws.
                            int id = stylemanager.IndexOf("s.Add(\"~/Content/Site.css\")");
                            string parameter = null;
                            // The VB form has no trailing semicolon; C# ends each call with "; ".
                            if (commonObjects.SelectedLanguage != ProjectGUIDCollection.CSharpLanguage)
                            {
                                parameter = "s.Add(ComponentType." + compnentType + ") ";
                            }
                            else
                            {
                                parameter = "s.Add(ComponentType." + compnentType + "); ";
                            }
                            stylemanager = stylemanager.Insert(id, parameter);
                        }
                    }
                }
                updatedMaster = updatedMaster.Insert(length, stylemanager);
            }
            else
            {
                // When a style manager already exists, each missing entry is inserted directly
                // into the page, before the first Site.css add call found anywhere in it.
                foreach (var prod in products)
                {
                    if (prod.Equals("Tools") || prod.Equals("Grid") || prod.Equals("Chart") || prod.Equals("Gauge"))
                    {
                        string compnentType;
                        if (prod.Equals("Tools"))
                        {
                            compnentType = "Accordion";
                        }
                        else
                        {
                            compnentType = prod;
                        }

                        if (!updatedMaster.Contains("ComponentType." + compnentType))
                        {
                            // The result is -1 when the page has no such call, and Insert then
                            // throws.
                            int id = updatedMaster.IndexOf("s.Add(\"~/Content/Site.css\")");
                            string parameter = null;
                            if (commonObjects.SelectedLanguage != ProjectGUIDCollection.CSharpLanguage)
                            {
                                parameter = "s.Add(ComponentType." + compnentType + ") ";
                            }
                            else
                            {
                                parameter = "s.Add(ComponentType." + compnentType + "); ";
                            }
                            updatedMaster = updatedMaster.Insert(id, parameter);
                        }
                    }
                }
            }
            #endregion

            File.WriteAllText(masterpagePath, updatedMaster, projectWizardBase.GetEncodingFormat(masterpagePath));
        }           

        /// <summary>
        /// Chooses one of four templates by language and Razor. When script compression is on,
        /// every "false" in the template becomes "true", so any other "false" text in a template
        /// would change as well.
        /// </summary>
        private string GetScriptManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string scriptManager = string.Empty;
            if (isCS)
            {
                if (isRazor)
                {
                    scriptManager = commonObjects.IsCompressScript == true ? commonObjects.CSharpRazorScriptMangerScript.Replace("false", "true") : commonObjects.CSharpRazorScriptMangerScript;
                }
                else
                {
                    scriptManager = commonObjects.IsCompressScript == true ? commonObjects.CSharpASPXScriptMangerScript.Replace("false", "true") : commonObjects.CSharpASPXScriptMangerScript;
                }
            }
            else
            {
                if (isRazor)
                {
                    scriptManager = commonObjects.IsCompressScript == true ? commonObjects.VBRazorcriptManagerScript.Replace("false", "true") : commonObjects.VBRazorcriptManagerScript;
                }
                else
                {
                    scriptManager = commonObjects.IsCompressScript == true ? commonObjects.VBASPXScriptManagerScript.Replace("false", "true") : commonObjects.VBASPXScriptManagerScript;
                }
            }
            return scriptManager;
        }

        /// <summary>
        /// Follows the same selection as GetScriptManager, but uses the style templates and the
        /// IsCompressStyle flag.
        /// </summary>
        private string GetStyleManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string scriptManager = string.Empty;
            if (isCS)
            {
                if (isRazor)
                {
                    scriptManager = commonObjects.IsCompressStyle == true ? commonObjects.CSharpRazorStyleManagerScript.Replace("false", "true") : commonObjects.CSharpRazorStyleManagerScript;
                }
                else
                {
                    scriptManager = commonObjects.IsCompressStyle == true ? commonObjects.CSharpASPXStyleManagerScript.Replace("false", "true") : commonObjects.CSharpASPXStyleManagerScript;
                }
            }
            else
            {
                if (isRazor)
                {
                    scriptManager = commonObjects.IsCompressStyle == true ? commonObjects.VBRazorStyleManagerScript.Replace("false", "true") : commonObjects.VBRazorStyleManagerScript;
                }
                else
                {
                    scriptManager = commonObjects.IsCompressStyle == true ? commonObjects.VBASPXStyleManagerScript.Replace("false", "true") : commonObjects.VBASPXStyleManagerScript;
                }
            }
            return scriptManager;
        }
        #endregion

    }
}
