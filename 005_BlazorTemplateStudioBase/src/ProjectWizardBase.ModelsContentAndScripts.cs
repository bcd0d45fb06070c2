/*
 * Copies per-product template resources (designer files, models, images, App_Data files and
 * scripts) into a newly generated web project. Each AddFilesIn* method walks the Product elements
 * of the given configuration XML and branches on platform and project template. In wizard mode,
 * files are copied and added to the open DTE project. In sample creator mode, each method returns
 * concatenated project-file fragments built from FileReference templates. The path helpers at the
 * end find template and image folders either beside assemblyPath or in the installed build
 * location, which is read from the registry using the executing assembly's product version. Every
 * public method catches its own exceptions, logs them through the mode-specific logger and returns
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.ComponentModelHost;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Syncfusion.VSExtension.Logger;
using VSLangProj;

namespace BlazorTemplateStudioBase
{
    public partial class ProjectWizardBase
    {
        /// <summary>
        /// This method generates the designer file of each product and adds it to the product folder.
        /// </summary>
        public string AddFilesInDesigners(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference, ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName, string ProjectName, int ProjectTemplateID, string subPlatform)
        {
            // All products are handled inside one try block, so a failure on any product abandons
            // the remaining ones and the caller receives an empty string instead of the fragments
            // gathered so far.
            try
            {
                // Only direct Product children of the passed element are processed; each must
                // carry a name attribute, otherwise the Value access throws and control falls into
                // the catch.
                List<XElement> Product = xElement.Elements("Product").ToList();
                string aspxSrcPath = string.Empty;
                string aspxDestPath = string.Empty;
                string controllerPath = string.Empty;
                string productname = string.Empty;
                // Reference is the template root; each product's designer template is looked up
                // beneath it in a "<name>\Design\" folder.
                string Reference = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID, subPlatform);
                string FileName2 = string.Empty;
                string ControllerFile = string.Empty;
                string ControllerFilePath = string.Empty;
                string AspxFile = string.Empty;
                string AspxFilePath = string.Empty;
                string VendorScriptFilePath = string.Empty;
                string VendorreplaceString = string.Empty;
                string GlobalControllerPath = string.Empty;
                string ProductName = string.Empty;
                string list = string.Empty;
                // ReplaceDetails supplies projectNameFindString, the placeholder that is later
                // swapped for the real project name in the copied designer file.
                ReplaceDetails _ReplaceDetails = new ReplaceDetails();


                List<XElement> categories = xElement.Elements("Product").ToList().Elements("Category").ToList();
                List<XElement> AspPages = new List<XElement>();
                List<XElement> ScriptFiles = new List<XElement>();
                List<XElement> ScriptWrapperPath = new List<XElement>();

                foreach (XElement EachProduct in Product)
                {
                    // The product name drives the output folder, the controller fragment and the
                    // designer file name built below.
                    ProductName = EachProduct.Attribute("name").Value.ToString();
                    // For example, projectPath "C:\App" with product "Grid" gives "C:\App\Grid\",
                    // the folder the generated designer file is copied into.
                    controllerPath = projectPath + "\\" + ProductName + "\\";
                    // ASPControllerFile is a template fragment: $FileName2$ becomes the product
                    // name and backticks become double quotes, so the template can hold quotes
                    // without escaping; $FileName1$ and $FileName$ are filled further down the
                    // loop.
                    ControllerFile = _fileReference.ASPControllerFile.Replace("$FileName2$", ProductName).Replace('`', '"');
                    List<XElement> ProductFeatures = EachProduct.Elements("Category").ToList();
                    List<XElement> ProductScripts = new List<XElement>();
                    List<XElement> ScriptNameSpace = new List<XElement>();
                    List<XElement> SctiptModuleName = new List<XElement>();

                    aspxSrcPath = Reference;

                    // For product "Grid" this yields
                    // "<Reference>\Grid\Design\GridFeatures.aspx.designer.tt", the T4 template
                    // that produces the designer code.
                    AspxFilePath = aspxSrcPath + "\\" + EachProduct.Attribute("name").Value.ToString() + "\\Design\\" + EachProduct.Attribute("name").Value.ToString() + "Features.aspx.designer.tt";
                    FileName2 = EachProduct.Attribute("name").Value.ToString() + "Features.aspx";
                    // $FileName1$ is filled before ".designer" is appended, so the fragment refers
                    // to the page "GridFeatures.aspx" while the designer file name continues as
                    // "GridFeatures.aspx.designer".
                    ControllerFile = ControllerFile.Replace("$FileName1$", FileName2).Replace('`', '"');
                    FileName2 = FileName2 + ".designer";
                    // GenerateT4Template renders the template under the given name and returns the
                    // generated file's path; that file is copied into the product folder and then
                    // deleted once processing of this product is done.
                    aspxDestPath = GenerateT4Template(AspxFilePath, FileName2);

                    ProcessCopy(aspxDestPath, controllerPath, IsCallFromSampleCreator);
                    // The language ID picks the extension: C# gives
                    // "GridFeatures.aspx.designer.cs", any other ID gives ".vb". This full name is
                    // used for every later step on the copied file.
                    FileName2 = FileName2 + (MVCLanguageID == (int)MVCProjectLanguage.CSharp ? ".cs" : ".vb");

                    // Sample creator mode adds no project items; it only collects fragments in
                    // list, which becomes the return value.
                    if (IsCallFromSampleCreator)
                    {
                        string sam = ControllerFile.Replace("$FileName$", FileName2).Replace('`', '"');
                        // A fragment already contained in list is not appended again, so repeated
                        // products do not produce duplicate entries.
                        list += !list.Contains(sam) ? sam : "";
                    }
                    else
                    {
                        // In wizard mode the copied designer file is added to the open DTE project
                        // straight away.
                        wizardproject.ProjectItems.AddFromFile(controllerPath + FileName2);

                    }

                    // Feature-specific code chosen in UserInterface is substituted into the copied
                    // designer file; this happens while the file still holds its template markers,
                    // before unwanted find strings are removed below.
                    FeatureCodeReplacementInControllers(ProductFeatures, EachProduct, ProductName, controllerPath, FileName2, aspxDestPath, UserInterface, MVCLanguageID);
                    if (!IsCallFromSampleCreator)
                    {
                        // The project-name placeholder is replaced only in wizard mode, where a
                        // real DTE project supplies the name; sample creator output keeps the
                        // placeholder.
                        FindAndReplace(controllerPath + FileName2, _ReplaceDetails.projectNameFindString, wizardproject.Name);
                    }
                    // The generated T4 output is deleted after it has been copied and used by the
                    // feature replacement above.
                    File.Delete(aspxDestPath);
                    RemoveUnwantedFindStrings(controllerPath + FileName2, false, platformName, IsCallFromSampleCreator, subPlatform);
                    // A final formatting and encoding pass runs last, after all text replacements
                    // on the file are complete.
                    FormatAndEncodeFile(controllerPath + FileName2);
                }
                // In wizard mode this is always empty, because list is only filled on the sample
                // creator path.
                return list;
            }
            catch (Exception ex)
            {
                // Sample creator failures are written to the error log file with the stack trace
                // only; wizard failures go to the shared logger and the message is shown in a
                // message box.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInDesigners() - " + ex.StackTrace);

                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    MessageBox.Show(ex.Message);

                }
                return string.Empty;
            }
        }

        /// <summary>
        /// This method is used to check whether the given assembly is avalible in the Global assembly cache
        /// </summary>
        public bool AssemblyExist(string assemblyname)
        {
            // The default of false covers both a load failure and an assembly that loads but does
            // not come from the global assembly cache.
            bool localAssembly = false;
            try
            {
                // ReflectionOnlyLoad resolves the display name without running any of the
                // assembly's code, and GlobalAssemblyCache reports whether it was loaded from the
                // GAC; any exception, such as for an unknown name, results in false.
                localAssembly = Assembly.ReflectionOnlyLoad(assemblyname).GlobalAssemblyCache;

            }
            catch
            {
                localAssembly = false;
            }
            return localAssembly;
        }

        /// <summary>
        /// Shows an OK-only dialog with an error icon and the fixed caption "Error"; most
        /// AddFilesIn* methods use it for wizard-mode failures.
        /// </summary>
        public void ShowMessage(string message)
        {
            const string caption = "Error";
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Error;
            MessageBox.Show(message, caption, buttons, (MessageBoxIcon)icon);
        }

        /// <summary>
        /// This method is used to check whether the given package version is available in the local NuGet package folders
        /// </summary>
        public bool AssemblyNuGetExist(string assemblyname, string assemblyVersion)
        {
            // Looks for a folder named "<name>\<version>" in two package caches under the user
            // profile. For example, "Foo" and "1.0.0" checks
            // "%USERPROFILE%\.dnx\packages\Foo\1.0.0" and then
            // "%USERPROFILE%\.nuget\packages\Foo\1.0.0"; either one existing is enough.
            return Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.dnx\\packages\\" + assemblyname + "\\" + assemblyVersion) || Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\.nuget\\packages\\" + assemblyname + "\\" + assemblyVersion);
        }

        /// <summary>
        /// This method add model files in Models folder.
        /// </summary>
        public string AddFilesInModels(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference, ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName, int? ProjectTemplateID, string subPlatform)
        {
            // As in the designer method, one failing product aborts the remaining products and the
            // method returns an empty string.
            try
            {
                List<XElement> Product = xElement.Elements("Product").ToList();
                List<XElement> categories = xElement.Elements("Product").ToList().Elements("Category").ToList();
                string modelSource = string.Empty;
                string modelPath = string.Empty;
                string projectname = string.Empty;
                // Template root under which each model-bearing product keeps its files in a
                // "<name>\Models" folder.
                string Reference = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName, ProjectTemplateID, subPlatform);
                string FileName2 = string.Empty;
                string ModelFile = string.Empty;
                string ModelFilePath = string.Empty;
                string aspxDestPath = string.Empty;
                string list = string.Empty;
                // The vendor script file is loaded as XML before any product is handled, so a
                // missing or malformed file throws at once and no model is copied.
                string VendorScriptFilePath = GetFilePath(platformName, IsCallFromSampleCreator, subPlatform);
                XElement xelementFiles = XElement.Load(VendorScriptFilePath);
                ReplaceDetails _ReplaceDetails = new ReplaceDetails();
                List<XElement> categoriess = Product.Elements("Category").ToList();
                List<XElement> products = xElement.Elements("Product").ToList();
                // Every product's model files are copied into the project's single Models folder.
                modelPath = projectPath + "\\Models\\";
                foreach (XElement ep in products)
                {
                    // Only Grid, Kanban and SpellCheck carry model files. "Grid" must match
                    // exactly, while kanban and spellcheck are compared lowercased and so match in
                    // any casing.
                    if (ep.Attribute("name").Value.ToString() == "Grid" || ep.Attribute("name").Value.ToString().ToLower() == "kanban" || ep.Attribute("name").Value.ToString().ToLower() == "spellcheck")
                    {
                        string info = ep.Attribute("name").Value.ToString();
                        List<XElement> eachFeatures = ep.Elements("Category").ToList();
                        // For example, Reference "C:\T" with Kanban gives "C:\T\Kanban\Models".
                        modelSource = Reference + "\\" + info + "\\Models";
                        if (IsCallFromSampleCreator)
                        {
                            string s = string.Empty;
                            if (platformName == PlatFormName.MVC)
                            {
                                // Uri.LocalPath converts the path to a plain local file-system
                                // path, so a template root given in file URI form also works here.
                                string srcModels = new Uri(modelSource).LocalPath;
                                string[] files = Directory.GetFiles(srcModels);
                                string dtemplatePath;

                                // Every file in the product's Models folder is copied; none is
                                // filtered by the selected features.
                                foreach (var file in files)
                                {
                                    ProcessCopy(file, modelPath, IsCallFromSampleCreator);
                                }

                                // The switch picks the MSBuild items the project file needs for
                                // the copied models; its labels are lowercase because the name is
                                // lowercased before matching.
                                switch (ep.Attribute("name").Value.ToString().ToLower())
                                {
                                    case "grid":
                                        // The language is taken from the source path: a path
                                        // containing "CSharp" gets the .cs items and any other
                                        // path gets the .vb items.
                                        if (srcModels.Contains("CSharp"))
                                        {
                                            dtemplatePath = "<Compile Include=\"Models\\Northwind.designergrid.cs\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwind.dbml</DependentUpon></Compile>";
                                        }
                                        else
                                        {
                                            dtemplatePath = "<Compile Include=\"Models\\Northwind.designergrid.vb\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwind.dbml</DependentUpon></Compile>";
                                        }
                                        s = dtemplatePath;
                                        break;
                                    case "kanban":
                                        if (srcModels.Contains("CSharp"))
                                        {
                                            // The C# Kanban set includes the designer code, a data
                                            // context class, the .dbml file with its LINQ to SQL
                                            // generator and the layout file; DependentUpon nests
                                            // the generated files under the .dbml in Solution
                                            // Explorer.
                                            dtemplatePath = "<Compile Include=\"Models\\Northwind.designer.cs\"> " +
                                                "<AutoGen>True</AutoGen> " +
                                                "<DesignTime>True</DesignTime> " +
                                                "<DependentUpon>Northwind.dbml</DependentUpon> " +
                                                "</Compile> " +
                                                "<Compile Include=\"Models\\NorthwindDataContextKanban.cs\" /> " +
                                                "<Content Include=\"Models\\Northwind.dbml\"> " +
                                                "<Generator>MSLinqToSQLGenerator</Generator> " +
                                                "<LastGenOutput>Northwind.designer.cs</LastGenOutput> " +
                                                "<SubType>Designer</SubType> " +
                                                "</Content> " +
                                                "<None Include=\"Models\\Northwind.dbml.layout\"> " +
                                                "<DependentUpon>Northwind.dbml</DependentUpon> " +
                                                "</None>";
                                        }
                                        else
                                        {
                                            // The VB Kanban set includes a code file and a
                                            // kanban-specific designer file, both dependent on the
                                            // .dbml, alongside the .dbml with its generator and
                                            // its layout file.
                                            dtemplatePath = "<Compile Include=\"Models\\Northwind.vb\">" +
                            "<DependentUpon>Northwind.dbml</DependentUpon>" +
                            "</Compile>" +
                            "<None Include=\"Models\\Northwind.dbml.layout\">" +
                            "<DependentUpon>Northwind.dbml</DependentUpon>" +
                            "</None>" +
                            "<Content Include=\"Models\\Northwind.dbml\">" +
                            "<Generator>MSLinqToSQLGenerator</Generator>" +
                            "<LastGenOutput>Northwind.designer.vb</LastGenOutput>" +
                            "<SubType>Designer</SubType>" +
                            "</Content>" +
                            "<Compile Include=\"Models\\Northwind.designerkanban.vb\">" +
                            "<AutoGen>True</AutoGen>" +
                            "<DesignTime>True</DesignTime>" +
                            "<DependentUpon>Northwind.dbml</DependentUpon> " +
                            "</Compile>";
                                        }
                                        s = dtemplatePath;
                                        break;
                                    case "spellcheck":
                                        if (srcModels.Contains("CSharp"))
                                        {
                                            dtemplatePath = "<Compile Include=\"Models\\SpellModel.cs\"></Compile>";
                                        }
                                        else
                                        {
                                            dtemplatePath = "<Compile Include=\"Models\\SpellModel.vb\"></Compile>";
                                        }
                                        s = dtemplatePath;
                                        break;
                                    // Any other name leaves s empty; an empty string is always
                                    // found by Contains, so list stays unchanged.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Non-MVC platforms take a single entry from the ModelsFile
                                // template, with $FileName$ filled from FileName2 and backticks
                                // turned into quotes.
                                s = _fileReference.ModelsFile.Replace("$FileName$", FileName2).Replace('`', '"');

                            }
                            // Duplicate fragments are skipped, so a product listed twice
                            // contributes its items only once.
                            list += !list.Contains(s) ? s : "";
                        }
                        else
                        {
                            // For MVC wizard projects, each file is copied, its project-name
                            // placeholder is replaced, and then it is added to the DTE project.
                            // The replacement happens before AddFromFile, so the project sees the
                            // final content.
                            if (platformName == PlatFormName.MVC)
                            {
                                string[] files = Directory.GetFiles(modelSource);
                                foreach (var file in files)
                                {
                                    ProcessCopy(file, modelPath, IsCallFromSampleCreator);
                                    FindAndReplace(modelPath + Path.GetFileName(file), _ReplaceDetails.projectNameFindString, wizardproject.Name);
                                    wizardproject.ProjectItems.AddFromFile(modelPath + Path.GetFileName(file));
                                }

                            }
                            else
                            {
                                // Non-MVC wizard projects add one model file named by FileName2
                                // and replace the project-name placeholder after it has been
                                // added.
                                wizardproject.ProjectItems.AddFromFile(modelPath + FileName2);
                                FindAndReplace(modelPath + FileName2, _ReplaceDetails.projectNameFindString, wizardproject.Name);
                            }
                        }

                        // When the product's "Editing Type" selection is anything but "None", the
                        // Grid model receives editing-specific code substitutions.
                        if (GetSelectedItem("Editing Type", info, UserInterface) != "None")
                        {
                            if (info == "Grid")
                            {
                                // MVC is excluded here because its model files were copied as they
                                // stand above.
                                if (platformName != PlatFormName.MVC)
                                {
                                    List<XElement> element = new List<XElement>();
                                    // Every category across all products is scanned; if several
                                    // have the feature "Editing Type", the last one found provides
                                    // the replacements.
                                    foreach (XElement ep1 in categories)
                                    {
                                        if (ep1.Attribute("feature").Value.ToString() == "Editing Type")
                                        {
                                            element = ep1.Elements("Models").ToList().Elements("FindAndReplace").ToList();
                                        }
                                    }
                                    foreach (XElement ep2 in element)
                                    {
                                        // Only replacements whose language attribute equals the
                                        // numeric language ID are applied, so C# and VB each get
                                        // their own code.
                                        if (ep2.Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                        {
                                            string s1 = ep2.Element("ReplaceString").Value;
                                            FindAndReplace(modelPath + FileName2, ep2.Attribute("FindString").Value.ToString(), s1);
                                        }
                                    }
                                    // Blank and whitespace-only lines are removed by reading the
                                    // non-empty lines, deleting the file and writing those lines
                                    // back under the same name.
                                    string[] lines2 = File.ReadAllLines(modelPath + FileName2).Where(s => s.Trim() != string.Empty).ToArray();
                                    File.Delete(modelPath + FileName2);
                                    File.WriteAllLines(modelPath + FileName2, lines2);
                                    File.Delete(aspxDestPath);
                                }
                            }
                        }
                    }
                }
                // list holds the sample creator fragments; wizard mode returns an empty string.
                return list;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInModels() - " + ex.StackTrace);

                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("An Exception occurred while adding Model files in project.");

                }
                return string.Empty;
            }
        }

        /// <summary>
        /// This method copies the image resources of each product into the project.
        /// </summary>
        public string AddFilesInContent(XElement xElement, string projectPath, FileReference _fileReference, bool IsCallFromSampleCreator, Project wizardproject, ObservableCollection<Product> UserInterface, PlatFormName platformName, string ProjectName, int? ProjectTemplateID)
        {
            // A failure on any product stops image copying for the rest and returns an empty
            // string.
            try
            {

                string ExtraPath = string.Empty;
                string ImagePath = string.Empty;
                string destPath2 = projectPath + "\\Content\\SyncfusionImages";

                string ImageSource = string.Empty;
                string ImageDestPath = string.Empty;

                string FileName2 = string.Empty;
                string VendorScriptFilePath = string.Empty;
                FileName2 = string.Empty;
                string VendorreplaceString = string.Empty;
                string list = string.Empty;

                // Base images folder; each product's images are expected in a subfolder named
                // after the product.
                string imagetobeadded = GetImagePath(platformName, IsCallFromSampleCreator);
                List<XElement> products = xElement.Elements("Product").ToList();
                foreach (XElement ep in products)
                {
                    string productname = ep.Attribute("name").Value;
                    // Only products whose IsImage attribute is exactly "True" copy images; a
                    // product without that attribute throws and ends in the catch.
                    if (ep.Attribute("IsImage").Value.ToString().Equals("True"))
                    {
                        // For example, a base of "...\Images\" and product "Grid" give
                        // "...\Images\Grid" as a local path.
                        ImageSource = new Uri(imagetobeadded + productname).LocalPath;
                        // The destination is chosen in order. An ASP.NET Web Application and MVC
                        // use App_Data under the project. An ASP.NET Web Site adds a folder named
                        // after the project. ASP.NET Core and all other cases use wwwroot\scripts.
                        // The null checks come first so the cast to ASPProjectTemplate only runs
                        // when an ID was given.
                        if (ProjectTemplateID != null && platformName != PlatFormName.ASPNETCORE && ASPProjectTemplate.WebApplication.Equals((ASPProjectTemplate)ProjectTemplateID.Value))
                        {
                            ImageDestPath = projectPath + "\\App_Data\\" + productname;
                        }
                        else if (platformName.Equals(PlatFormName.MVC))
                        {
                            ImageDestPath = projectPath + "\\App_Data\\" + productname;
                        }
                        else if (ProjectTemplateID != null && platformName != PlatFormName.ASPNETCORE && ASPProjectTemplate.WebSite.Equals((ASPProjectTemplate)ProjectTemplateID.Value))
                        {
                            ImageDestPath = projectPath + "\\" + ProjectName + "\\App_Data\\" + productname;
                        }
                        else
                        {
                            ImageDestPath = projectPath + "\\wwwroot\\scripts\\" + productname;
                        }
                        ImagePath = ImageDestPath;
                        // The destination folder is created only when the source folder exists and
                        // the destination does not yet exist.
                        if (Directory.Exists(ImageSource) && !Directory.Exists(ImagePath))
                        {
                            Directory.CreateDirectory(ImagePath);
                        }
                        // These products keep their images under Scripts instead of App_Data.
                        // Replace only changes paths that contain "App_Data", so wwwroot
                        // destinations pass through unchanged.
                        if (ep.Attribute("name").Value.ToString().Equals("DocumentEditor") ||
                            ep.Attribute("name").Value.ToString().Equals("Calendar") ||
                            ep.Attribute("name").Value.ToString().Equals("DatePicker") ||
                            ep.Attribute("name").Value.ToString().Equals("TimePicker") ||
                            ep.Attribute("name").Value.ToString().Equals("DateTimePicker") ||
                            ep.Attribute("name").Value.ToString().Equals("DateRangePicker") ||
                            ep.Attribute("name").Value.ToString().Equals("NumericTextBox") ||
                            ep.Attribute("name").Value.ToString().Equals("Tooltip"))
                        {
                            ImagePath = ImagePath.Replace("App_Data", "Scripts");
                        }
                        else if (ep.Attribute("name").Value.ToString().Equals("Autocomplete") ||
                            ep.Attribute("name").Value.ToString().Equals("Chip"))
                        {
                            // Autocomplete and Chip images go under Content instead of App_Data,
                            // with the product folder name kept.
                            ImagePath = ImagePath.Replace("App_Data", "Content");
                        }
                        else if (ep.Attribute("name").Value.ToString().Equals("FileManager"))
                        {
                            // FileManager's folder is both moved and renamed, so
                            // "...\App_Data\FileManager" becomes "...\Content\file-manager".
                            ImagePath = ImagePath.Replace("App_Data\\FileManager", "Content\\file-manager");
                        }
                        ProcessCopy(ImageSource, ImagePath + "\\", IsCallFromSampleCreator);
                    }
                }
                // list is never filled in this method, so an empty string is returned in both
                // modes.
                return list;
            }

            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInContent() - " + ex.StackTrace);

                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("An Exception has been occurred while adding content files in project.");

                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the root folder of image and data resources. It points to the installed build for
        /// MVC in wizard mode, and to the folder beside assemblyPath in every other case.
        /// </summary>
        internal string GetImagePath(PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            // The relative part depends on the platform; for example, ASP.NET Core gives
            // "Utilities\Sample Creator\Web\Templates\ASP.NET CORE\Images\", and anything that is
            // neither Core nor ASP.NET falls to the MVC folder.
            string action = "Utilities\\Sample Creator\\Web\\" +
                (platformName == PlatFormName.ASPNETCORE ? "Templates\\ASP.NET CORE\\" :
                (platformName == PlatFormName.ASPNET ? "Templates\\ASP.NET\\" : "Templates\\ASP.NET MVC\\")) + "Images\\";

            // The installed location and the relative part are joined by plain concatenation, with
            // no separator added between them.
            string path = GetBuildInstalledLocation(platformName) + action;
            if ((platformName).Equals(PlatFormName.MVC))
            {
                // For MVC, the sample creator reads images beside the assembly, while the wizard
                // reads them from the installed build.
                return (IsCallFromSampleCreator) ? assemblyPath + "\\Web\\Templates\\ASP.NET MVC\\Images\\" : path;
            }
            else
            {
                // Every non-MVC platform uses the ASP.NETCORE images folder beside the assembly in
                // both modes.
                return assemblyPath + "\\Web\\Templates\\ASP.NETCORE\\Images\\";
            }

        }

        /// <summary>
        /// This method add sdf file in app data folder.
        /// </summary>
        public string AddFilesInAppData(XElement xElement, string projectPath, ObservableCollection<Product> UserInterface, FileReference _fileReference, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID)
        {
            // A failure on any product stops the remaining App_Data copies and returns an empty
            // string.
            try
            {
                string srcPath = string.Empty;
                string imagepath;
                string appDataDestPath = string.Empty;
                string categories = string.Empty;
                string categories1 = string.Empty;
                List<XElement> featureList = xElement.Elements("Product").ToList();
                // ASP.NET Web Site projects keep App_Data inside a folder named after the project;
                // other ASP.NET templates and every other platform use "<projectPath>\App_Data\".
                // For ASP.NET, ProjectTemplateID must have a value here.
                if (platformName.Equals(PlatFormName.ASPNET))
                {
                    appDataDestPath = ASPProjectTemplate.WebSite.Equals((ASPProjectTemplate)ProjectTemplateID.Value) ? projectPath + "\\" + (ProjectName) + "\\" + "App_Data\\" : projectPath + "\\App_Data\\";
                }
                else
                {
                    appDataDestPath = projectPath + "\\App_Data\\";
                }

                // The images root from GetImagePath is also the source root for every App_Data
                // resource copied below.
                string destImagePath = GetImagePath(platformName, IsCallFromSampleCreator);

                foreach (var item in featureList)
                {
                    // Each product is tested by separate if blocks rather than else-if, so one
                    // name can match several blocks. Contains matches substrings, so both
                    // PivotClient and PivotGrid copy the same ReportsTable.sdf.
                    if (item.Attribute("name").Value.Contains("PivotClient") || item.Attribute("name").Value.Contains("PivotGrid"))
                    {
                        imagepath = destImagePath + "App_Data\\PivotClient\\ReportsTable.sdf";
                        srcPath = new Uri(imagepath).LocalPath;
                        ProcessCopy(srcPath, appDataDestPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            // The AppDataFile template is filled with the file name, and the
                            // duplicate check means ReportsTable.sdf is listed once even when both
                            // pivot products are selected.
                            categories = _fileReference.AppDataFile.Replace("$FileName$", "ReportsTable.sdf").Replace('`', '"');
                            categories1 += !categories1.Contains(categories) ? categories : "";
                        }
                        else
                        {
                            wizardproject.ProjectItems.AddFromFile(appDataDestPath + "ReportsTable.sdf");
                        }
                    }
                    // Grid copies every file of its own images subfolder, but only for MVC and
                    // ASP.NET; other platforms get nothing from this block.
                    if (item.Attribute("name").Value.Equals("Grid"))
                    {
                        if (platformName == PlatFormName.MVC || platformName == PlatFormName.ASPNET)
                        {
                            imagepath = destImagePath + item.Attribute("name").Value + "\\";
                            srcPath = new Uri(imagepath).LocalPath;
                            string[] file = Directory.GetFiles(srcPath);

                            foreach (string files in file)
                            {
                                ProcessCopy(files, appDataDestPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    categories = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(files)).Replace('`', '"');
                                    categories1 += !categories1.Contains(categories) ? categories : "";
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(appDataDestPath + Path.GetFileName(files));
                                }
                            }
                        }
                    }

                    // Diagram qualifies on MVC or ASP.NET, and Kanban only on MVC; because
                    // Contains is used, any product name holding either word matches. Files come
                    // from "App_Data\<name>\" under the images root.
                    if ((item.Attribute("name").Value.Contains("Diagram") && (platformName == PlatFormName.MVC || platformName == PlatFormName.ASPNET)) || (item.Attribute("name").Value.Contains("Kanban") && platformName == PlatFormName.MVC))
                    {
                        imagepath = destImagePath + "App_Data\\" + item.Attribute("name").Value + "\\";
                        srcPath = new Uri(imagepath).LocalPath;
                        string[] file = Directory.GetFiles(srcPath);
                        foreach (string files in file)
                        {
                            ProcessCopy(files, appDataDestPath, IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                categories = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(files)).Replace('`', '"');
                                categories1 += !categories1.Contains(categories) ? categories : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(appDataDestPath + Path.GetFileName(files));
                            }
                        }
                    }

                    if (item.Attribute("name").Value.Contains("ReportViewer"))
                    {
                        if (platformName == PlatFormName.MVC || platformName == PlatFormName.ASPNET)
                        {
                            // ReportViewer gets a single report definition file, copied and
                            // registered by its fixed name.
                            imagepath = destImagePath + "App_Data\\GroupingAggregate.rdlc";

                            srcPath = new Uri(imagepath).LocalPath;

                            ProcessCopy(srcPath, appDataDestPath, IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                categories = _fileReference.AppDataFile.Replace("$FileName$", "GroupingAggregate.rdlc").Replace('`', '"');
                                categories1 += !categories1.Contains(categories) ? categories : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(appDataDestPath + "GroupingAggregate.rdlc");
                            }
                        }
                    }

                    if (item.Attribute("name").Value.Equals("Maps"))
                    {
                        if (platformName == PlatFormName.MVC || platformName == PlatFormName.ASPNET)
                        {
                            // Maps copies every file from the shared "App_Data\Maps\" source
                            // folder.
                            imagepath = destImagePath + "App_Data\\Maps\\";

                            srcPath = new Uri(imagepath).LocalPath;
                            string[] file = Directory.GetFiles(srcPath);

                            foreach (string files in file)
                            {
                                ProcessCopy(files, appDataDestPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    categories = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(files)).Replace('`', '"');
                                    categories1 += !categories1.Contains(categories) ? categories : "";
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(appDataDestPath + Path.GetFileName(files));
                                }
                            }
                        }
                    }

                    // These four products copy the whole of a source folder named after the
                    // product, except PdfViewer, which reads from "App_Data\PdfViewer\". Only
                    // ASP.NET and MVC take part.
                    if (item.Attribute("name").Value.Equals("PredictiveAnalytics") || item.Attribute("name").Value.Equals("Presentation") || item.Attribute("name").Value.Equals("PdfViewer") || item.Attribute("name").Value.Equals("SpellCheck"))
                    {
                        if (platformName.Equals(PlatFormName.ASPNET) || platformName.Equals(PlatFormName.MVC))
                        {
                            var productName = item.Attribute("name").Value;
                            if (productName == "PdfViewer")
                            {
                                imagepath = destImagePath + "App_Data\\PdfViewer\\";
                            }
                            else
                            {
                                imagepath = destImagePath + productName + "\\";
                            }
                            srcPath = new Uri(imagepath).LocalPath;
                            string[] file = Directory.GetFiles(srcPath);
                            foreach (string files in file)
                            {
                                ProcessCopy(files, appDataDestPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    categories = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(files)).Replace('`', '"');
                                    categories1 += !categories1.Contains(categories) ? categories : "";
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(appDataDestPath + Path.GetFileName(files));
                                }
                            }
                        }
                    }
                }

                // categories1 holds the sample creator fragments and stays empty in wizard mode.
                return categories1;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInAppData() - " + ex.StackTrace);

                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("Exception occurred while adding App Data resources in project.");

                }
                return string.Empty;
            }
        }

        /// <summary>
        ///  This method returns the script file entries needed by the selected products.
        /// </summary>
        public string AddFilesInScript(XElement xElement, string projectPath, List<string> featureList, bool IsCallFromSampleCreator, FileReference _fileReference, Project wizardproject, PlatFormName platformName, string ProjectName, int? ProjectTemplateID, ProjectVSVersion _targetVisualStudio)
        {
            // Any failure logs the error and returns an empty string.
            try
            {
                string imageSourcePath = string.Empty;
                string imageDestPath = string.Empty;
                string projectname = string.Empty;
                string destPath2 = projectPath + "\\Scripts";
                string imagepath1 = string.Empty;
                string scriptPath = string.Empty;
                string src = string.Empty;

                List<XElement> products = xElement.Elements("Product").ToList();
                destPath2 = projectPath + "\\Scripts\\";

                foreach (XElement ep in products)
                {
                    // Only products whose name contains "DigitalGauge" contribute, and only in
                    // sample creator mode, where the excanvas.min.js script entry is emitted once.
                    // In wizard mode nothing is added and the result is empty.
                    if (ep.Attribute("name").Value.ToString().Contains("DigitalGauge"))
                    {
                        if (IsCallFromSampleCreator)
                        {
                            string s = _fileReference.ScriptFile.Replace("$FileName$", "excanvas.min.js").Replace('`', '"');
                            src += !src.Contains(s) ? s : "";
                        }
                    }
                }
                return src;
            }
            catch (Exception ex)
            {
                
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInScripts() - " + ex.StackTrace);

                }
                else
                {
                    SyncfusionLogger.Logger(ProjectConfig.solutionPath, ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                    ShowMessage("An Exception has been occurred while adding Script files in project.");

                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Looks up the given version's key in the 32-bit registry view of HKLM and reports true if
        /// it has a "JavaScript - EJ2" value. A missing key makes OpenSubKey return null, so the
        /// GetValue call throws and the catch returns false.
        /// </summary>
        public static bool isEJ2buldInstalled(string js2Version)
        {
            bool isIinstalled = false;

            try
            {
                Microsoft.Win32.RegistryKey wow6432Reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Syncfusion\\Essential Suite\\InstalledVersions\\" + js2Version);
                string wow6432Value = "JavaScript - EJ2";
                if (wow6432Reg.GetValue(wow6432Value) != null)
                {
                    isIinstalled = true;
                }


            }
            catch (Exception)
            {

                return false;
            }

            return isIinstalled;
        }
        public string GetBuildInstalledLocation(PlatFormName platForm)
        {
            try
            {
                // The version comes from the ProductVersion of the executing assembly's file, so
                // the lookup targets the build matching this assembly's own version.
                string FileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

                return GetTargetBuildInstalledLocation(FileVersion, platForm);
            }
            catch (Exception Ex)
            {
                // On failure, the error is logged and passed to HandleException, and an empty
                // string is returned; callers such as GetImagePath then build a path with an empty
                // prefix.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, Ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                HandleException("An Exception has been occurred while getting the installed build location.");
                return string.Empty;
            }
        }

        public string GetTargetBuildInstalledLocation(string selectedversion, PlatFormName platForm)
        {
            try
            {
                string jsbuildInstalledLocation = string.Empty;
                string[] selectedversionStr = selectedversion.Split('.');

                Microsoft.Win32.RegistryKey RegKey;

                // For 64 bit system
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                {
                    // ProgramFiles(x86) is only defined on 64-bit Windows, where 32-bit installers
                    // register under Wow6432Node, so its presence picks that registry view.
                    RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Syncfusion\\Essential Suite\\InstalledVersions\\" + selectedversion);
                }
                else
                {
                    // For 32 bit system
                    RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Syncfusion\\Essential Suite\\InstalledVersions\\" + selectedversion);
                }

                // Versions from 16.2 onward keep per-platform install paths as named values:
                // "16.1.x" fails this test, while "16.2.x" and "17.0.x" pass. The null-conditional
                // calls give null when the key is missing, and platforms not listed, such as
                // ASPNET, keep the empty string.
                if ((int.Parse(selectedversionStr[0]) == 16 && int.Parse(selectedversionStr[1]) >= 2) || (int.Parse(selectedversionStr[0]) > 16))
                {
                    if (platForm.Equals(PlatFormName.MVC))
                    {
                        jsbuildInstalledLocation = (string)RegKey?.GetValue("ASP.NET MVC - EJ2");
                    }
                    else if (platForm.Equals(PlatFormName.ASPNETCORE))
                    {
                        jsbuildInstalledLocation = (string)RegKey?.GetValue("ASP.NET CORE - EJ2");
                    }
                    else if (platForm.Equals(PlatFormName.JavaScript))
                    {
                        jsbuildInstalledLocation = (string)RegKey?.GetValue("JavaScript - EJ2");
                    }
                    else if (platForm.Equals(PlatFormName.Blazor))
                    {
                        jsbuildInstalledLocation = (string)RegKey?.GetValue("Blazor");
                    }
                }
                else
                {
                    // Older versions keep the install location in the key's default, unnamed
                    // value; "as string" gives null when that value is not a string.
                    jsbuildInstalledLocation = RegKey.GetValue("") as string;
                }
                // The result can be a folder path, an empty string or null, depending on which
                // value was found.
                return jsbuildInstalledLocation;
            }
            catch (Exception Ex)
            {
                // Failures, including a version string with fewer than two parts, are logged and
                // passed to HandleException, and an empty string is returned.
                SyncfusionLogger.Logger(ProjectConfig.solutionPath, Ex, log4net.LogManager.GetLogger(typeof(ProjectWizardBase)), Path.Combine(assemblyPath, "Log4net.config"), ProjectConfig.projectName);
                HandleException("An Exception has been occurred while getting the installed build location.");
                return string.Empty;
            }
        }
    }

}
