using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using WebProjectWizardBase;
using Xunit;

namespace Extensions.Tests
{
    // ProjectWizardBase's static file helpers, and the instance helpers that the MVC migration
    // (MigrateProject) runs on the project's files: the layout, licence, reference and web.config edits.
    public class Part001Tests
    {
        // ProjectWizardBase's constructor turns the assembly's CodeBase into a Uri in a way that
        // works on Windows only, so under Mono the instance is made without it; the fields keep
        // their defaults, and the helpers tested here read none of them.
        private static ProjectWizardBase NewWizardBase()
        {
            return (ProjectWizardBase)FormatterServices.GetUninitializedObject(typeof(ProjectWizardBase));
        }

        // VersionCompatibility reads its SDK table beside the assembly: the section of each target
        // framework it checks holds NETCoreSDK entries with the SDK and the range of versions.
        [Fact]
        public void VersionCompatibility_SdkTableShipsBesideTheAssembly()
        {
            XElement table = XElement.Load(Path.Combine(Path.GetDirectoryName(typeof(VersionCompatibility).Assembly.Location), "Resources", "ASP.NET Core", "XmlFiles", "BlazorSDKConfigurations.xml"));

            Assert.Equal("NETSDK", table.Name.LocalName);
            foreach (string section in new[] { "NET30SDK", "NET31SDK", "NET50SDK" })
                Assert.Contains(table.Element(section).Elements("NETCoreSDK"), n => n.Attribute("SDKVersion") != null && n.Attribute("SupportFrom") != null && n.Attribute("SupportTo") != null);
        }

        // The route edit of RouteConfigFileChanges, and a file without the text.
        [Theory]
        [InlineData("routes.MapRoute(defaults: new { controller = \"Home\", action = \"Index\" });", true, "routes.MapRoute(defaults: new { controller = \"Layout\", action = \"Index\" });")]
        [InlineData("routes.MapRoute(defaults: new { controller = \"About\" });", false, "routes.MapRoute(defaults: new { controller = \"About\" });")]
        public void FindAndReplace_RewritesTheFileOnlyWhenTheTextIsThere(string content, bool expected, string after)
        {
            string file = Path.Combine(TestFolder.New(), "RouteConfig.cs");
            File.WriteAllText(file, content);

            bool replaced = ProjectWizardBase.FindAndReplace(file, "controller = \"Home\"", "controller = \"Layout\"");

            Assert.Equal(expected, replaced);
            Assert.Equal(after, File.ReadAllText(file));
        }

        [Fact]
        public void EmptyFolder_DeletesTheFilesOfEveryLevelAndKeepsTheFolders()
        {
            string packages = Path.Combine(TestFolder.New(), "packages");
            string nested = Path.Combine(packages, "Syncfusion.EJ2.MVC5", "lib");
            Directory.CreateDirectory(nested);
            File.WriteAllText(Path.Combine(packages, "repositories.config"), "<repositories />");
            File.WriteAllText(Path.Combine(nested, "Syncfusion.EJ2.dll"), "x");

            ProjectWizardBase.EmptyFolder(new DirectoryInfo(packages));
            ProjectWizardBase.EmptyFolder(new DirectoryInfo(Path.Combine(packages, "missing")));

            Assert.Empty(Directory.GetFiles(packages, "*", SearchOption.AllDirectories));
            Assert.True(Directory.Exists(nested));
        }

        // The old asset tags go and the selected asset's theme and scripts are set before </head>:
        // CDN and NuGet bundles in an MVC layout, and the package's _content assets for Blazor 18+.
        // The script names come from the product XML shipped beside the assemblies (ej2.min.js).
        [Theory]
        [InlineData("CDN", "ASP.NET MVC", "MVC", "Views\\Shared\\_Layout.cshtml",
            "<head>\r\n    @Styles.Render(\"~/Content/ej2/material.css\")\r\n    <title>App</title>\r\n    </head>",
            "<head>\r\n    \n    <title>App</title>\r\n    <link rel=\"stylesheet\" href=\"https://cdn.syncfusion.com/ej2/19.1.54/material.css\" />\r\n    <script src=\"https://cdn.syncfusion.com/ej2/19.1.54/dist/ej2.min.js\"></script>\r\n</head>")]
        [InlineData("NuGet", "ASP.NET MVC", "MVC", "Views\\Shared\\_Layout.cshtml",
            "<head>\r\n    <link href=\"https://cdn.syncfusion.com/ej2/18.4.30/material.css\" rel=\"stylesheet\" />\r\n    <script src=\"https://cdn.syncfusion.com/ej2/18.4.30/dist/ej2.min.js\"></script>\r\n    </head>",
            "<head>\r\n@Styles.Render(\"~/Content/ej2/material.css\")\r\n@Scripts.Render(\"~/Scripts/ej2/ej2.min.js\")\r\n</head>")]
        [InlineData("CDN", "Blazor Server App", "Blazor", "Pages\\_Host.cshtml",
            "<head>\r\n    <link href=\"_content/Syncfusion.Blazor/styles/bootstrap4.css\" rel=\"stylesheet\" />\r\n</head>",
            "<head>\r\n    <link rel=\"stylesheet\" href=\" _content/Syncfusion.Blazor/styles/material.css\" />\r\n    <script src=\"_content/Syncfusion.Blazor.Core/scripts/syncfusion-blazor.min.js\" type=\"text/javascript\"></script>\r\n</head>")]
        public void EditCSLayoutfile_SwapsTheAssetReferencesOfTheLayout(string asset, string projectType, string platform, string page, string before, string after)
        {
            string project = TestFolder.New();
            string layout = TestFolder.WriteProjectFile(project, page, before);

            NewWizardBase().EditCSLayoutfile(project, asset, "material.css", "19.1.0.54", projectType, platform, false, new Dictionary<string, string>());

            Assert.Equal(after, File.ReadAllText(layout));
        }

        // With a key file the registration and its using are added, or an older one takes the new
        // key; without the key file, or before 16.2, the registration and the using are removed.
        [Theory]
        [InlineData("19.1.0.54", "KEY1",
            "using System;\nclass MvcApplication\n{\n    void Application_Start()\n    {\n        RegisterAllAreas();\n    }\n}",
            "using System;\nusing Syncfusion.Licensing;\nclass MvcApplication\n{\n    void Application_Start()\n    {\nSyncfusionLicenseProvider.RegisterLicense(\"KEY1\");\n        RegisterAllAreas();\n    }\n}")]
        [InlineData("19.1.0.54", "KEY1",
            "using System;\nusing Syncfusion.Licensing;\n    void Application_Start()\n    {\n        SyncfusionLicenseProvider.RegisterLicense(\"OLD\");\n        RegisterAllAreas();",
            "using System;\nusing Syncfusion.Licensing;\n    void Application_Start()\n    {\n        SyncfusionLicenseProvider.RegisterLicense(\"KEY1\");\nRegisterAllAreas();")]
        [InlineData("19.1.0.54", null,
            "using System;\nusing Syncfusion.Licensing;\n    {\n        SyncfusionLicenseProvider.RegisterLicense(\"OLD\");\n        RegisterAllAreas();",
            "using System;\n    {\n        RegisterAllAreas();")]
        [InlineData("16.1.0.24", "KEY1",
            "using System;\nusing Syncfusion.Licensing;\n    {\n        Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense(\"OLD\");\n        RegisterAllAreas();",
            "using System;\n    {\n        RegisterAllAreas();")]
        public void AddRemoveLicenseEntries_WritesTheRegistrationOfTheKeyFile(string version, string key, string before, string after)
        {
            string project = TestFolder.New();
            string global = TestFolder.WriteProjectFile(project, "Global.asax.cs", before);
            string keyFile = Path.Combine(project, "SyncfusionLicense.txt");
            if (key != null)
                File.WriteAllText(keyFile, key);

            NewWizardBase().AddRemoveLicenseEntries(version, global, keyFile, PlatFormName.MVC.ToString(), project);

            Assert.Equal(after, File.ReadAllText(global));
        }

        // Syncfusion references move to the lib folder and the version digits of the project's MVC
        // version (MVC4: net40/x400, MVC5: net45/x450); others, and those already right, stay.
        [Theory]
        [InlineData("MVC4", "Syncfusion.EJ2.Mvc5, Version=19.1450.0.45", @"packages\Syncfusion.EJ2.MVC5.19.1.0.45\lib\net45\Syncfusion.EJ2.dll",
            "Syncfusion.EJ2.Mvc5, Version=19.1400.0.45", @"packages\Syncfusion.EJ2.MVC5.19.1.0.45\lib\net40\Syncfusion.EJ2.dll")]
        [InlineData("MVC5", "Syncfusion.EJ2.Mvc4, Version=19.1400.0.54", @"packages\Syncfusion.EJ2.MVC4.19.1.0.54\lib\net40\Syncfusion.EJ2.dll",
            "Syncfusion.EJ2.Mvc4, Version=19.1450.0.54", @"packages\Syncfusion.EJ2.MVC4.19.1.0.54\lib\net45\Syncfusion.EJ2.dll")]
        [InlineData("MVC5", "Syncfusion.EJ2.Mvc5, Version=19.1450.0.54", @"packages\Syncfusion.EJ2.MVC5.19.1.0.54\lib\net45\Syncfusion.EJ2.dll",
            "Syncfusion.EJ2.Mvc5, Version=19.1450.0.54", @"packages\Syncfusion.EJ2.MVC5.19.1.0.54\lib\net45\Syncfusion.EJ2.dll")]
        public void UpdateReferences_PointsSyncfusionReferencesAtTheMvcVersion(string mvcVersion, string include, string hintPath, string newInclude, string newHintPath)
        {
            string other = @"packages\Newtonsoft.Json.12.0.3\lib\net45\Newtonsoft.Json.dll";
            XNamespace ns = "http://schemas.microsoft.com/developer/msbuild/2003";
            string projectFile = Path.Combine(TestFolder.New(), "App.csproj");
            new XDocument(new XElement(ns + "Project", new XElement(ns + "ItemGroup",
                new XElement(ns + "Reference", new XAttribute("Include", include), new XElement(ns + "HintPath", hintPath)),
                new XElement(ns + "Reference", new XAttribute("Include", "Newtonsoft.Json, Version=12.0.0.0"), new XElement(ns + "HintPath", other))))).Save(projectFile);

            NewWizardBase().UpdateReferences(projectFile, null, PlatFormName.MVC, mvcVersion);

            var references = XDocument.Load(projectFile).Descendants(ns + "Reference").Select(r => r.Attribute("Include").Value + "|" + r.Element(ns + "HintPath").Value);
            Assert.Equal(new[] { newInclude + "|" + newHintPath, "Newtonsoft.Json, Version=12.0.0.0|" + other }, references);
        }

        // Each Syncfusion binding redirect is moved to the selected build in the form its old version
        // had (x450/x460/x451 → MVC form, x400 → plain for EJ2 from v21), other assemblies stay.
        [Theory]
        [InlineData("MVC5", "19.1.0.54", "Syncfusion.EJ2.Mvc5", "18.4450.0.30", "19.1450.0.54")]
        [InlineData("MVC4", "19.1.0.54", "Syncfusion.EJ2.Mvc4", "18.4460.0.30", "19.1400.0.54")]
        [InlineData("MVC5", "21.1.35", "Syncfusion.EJ2", "20.4400.0.38", "21.1.35.0")]
        [InlineData("MVC5", "21.1.35", "Syncfusion.Compression.Base", "20.4400.0.38", "21.1450.35.0")]
        [InlineData("MVC5", "21.1.35", "Syncfusion.Licensing", "20.4.0.38", "21.1.35.0")]
        public void EditWebConfigFile_RedirectsSyncfusionAssembliesToTheBuild(string mvcVersion, string version, string assembly, string oldVersion, string newVersion)
        {
            const string Block = "<dependentAssembly>\r\n        <assemblyIdentity name=\"{0}\" publicKeyToken=\"3d67ed1f87d44c89\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-{1}\" newVersion=\"{1}\" />\r\n      </dependentAssembly>";
            const string Config = "<configuration><runtime><assemblyBinding>\r\n      {0}\r\n      {1}\r\n</assemblyBinding></runtime></configuration>";
            string newtonsoft = string.Format(Block, "Newtonsoft.Json", "12.0.0.0").Replace("3d67ed1f87d44c89", "30ad4fe6b2a6aeed");
            string config = Path.Combine(TestFolder.New(), "Web.config");
            File.WriteAllText(config, string.Format(Config, string.Format(Block, assembly, oldVersion), newtonsoft));

            NewWizardBase().EditWebConfigFile(config, null, PlatFormName.MVC, version, mvcVersion);

            Assert.Equal(string.Format(Config, string.Format(Block, assembly, newVersion), newtonsoft), File.ReadAllText(config));
        }

        // The Core migration drops the es5 package from package.json with one comma beside it, so
        // npm can still read the file, wherever the entry stands.
        [Theory]
        [InlineData("{\r\n  \"devDependencies\": {\r\n    \"@syncfusion/ej2-js-es5\": \"^18.1.48\",\r\n    \"gulp\": \"^4.0.2\"\r\n  }\r\n}", "{\r\n  \"devDependencies\": {\r\n    \r\n    \"gulp\": \"^4.0.2\"\r\n  }\r\n}")]
        [InlineData("{\r\n  \"devDependencies\": {\r\n    \"del\": \"^5.1.0\",\r\n    \"@syncfusion/ej2-js-es5\": \"^18.1.48\",\r\n    \"gulp\": \"^4.0.2\"\r\n  }\r\n}", "{\r\n  \"devDependencies\": {\r\n    \"del\": \"^5.1.0\",\r\n    \"gulp\": \"^4.0.2\"\r\n  }\r\n}")]
        [InlineData("{\r\n  \"devDependencies\": {\r\n    \"gulp\": \"^4.0.2\",\r\n    \"@syncfusion/ej2-js-es5\": \"^18.1.48\"\r\n  }\r\n}", "{\r\n  \"devDependencies\": {\r\n    \"gulp\": \"^4.0.2\"\r\n  }\r\n}")]
        public void RemoveNpmEntry_RemovesTheEs5EntryWithItsComma(string before, string after)
        {
            string project = TestFolder.New();
            string packageJson = TestFolder.WriteProjectFile(project, "package.json", before);

            NewWizardBase().removeNpmEntry(project);

            Assert.Equal(after, File.ReadAllText(packageJson));
        }

        // Each selected feature's find-and-replace runs once, even where its replacement keeps
        // the marker that the next feature's replacement looks for.
        [Fact]
        public void FeatureCodeReplacementInViews_AppliesEachFeaturesReplacementOnce()
        {
            string view = Path.Combine(TestFolder.New(), "GridFeatures.cshtml");
            File.WriteAllText(view, "<!--featureCode-->");
            var categories = new List<XElement>
            {
                XElement.Parse("<Category FeatureCommon='Paging' IsCombo='False'><View><FindAndReplace language='1' FindString='&lt;!--featureCode--&gt;'><ReplaceString>AllowPaging &lt;!--featureCode--&gt;</ReplaceString></FindAndReplace></View></Category>"),
                XElement.Parse("<Category FeatureCommon='Sorting' IsCombo='False'><View><FindAndReplace language='1' FindString='&lt;!--featureCode--&gt;'><ReplaceString>AllowSorting &lt;!--featureCode--&gt;</ReplaceString></FindAndReplace></View></Category>")
            };

            NewWizardBase().FeatureCodeReplacementInViews(categories, new XElement("Product", new XAttribute("name", "Grid")), "Grid", string.Empty, new[] { "Paging", "Sorting" }, "Same", view, string.Empty, null, 1, 1);

            Assert.Equal("AllowPaging AllowSorting <!--featureCode-->", File.ReadAllText(view));
        }

        // The ASP.NET index page of a Razor project gets each product's sample link as an anchor.
        [Fact]
        public void ModifyASPIndexPage_LinksEachProductWithAnAnchorOnARazorPage()
        {
            string folder = TestFolder.New();
            string page = TestFolder.WriteProjectFile(folder, "Default.cshtml", "<!--SamplesToBeReplaced-->");
            var products = new List<XElement> { XElement.Parse("<Product name='Grid'><Category action='Paging' controller='Grid' displayname='Paging' /></Product>") };
            var templates = new ObservableCollection<ProjectTemplate> { new ProjectTemplate { ProjectTemplateID = (int)ASPProjectTemplate.WebApplication, ProjectDesc = "WebApplication" } };

            NewWizardBase().ModifyASPIndexPage(products, folder, true, 1, (int)ASPProjectTemplate.WebApplication, false, templates, "Shop");

            Assert.Contains("<a runat=\"server\" href=\"~/Grid/GridFeatures.aspx\" style=\"text-decoration:none\">Grid</a> ", File.ReadAllText(page));
        }
    }
}
