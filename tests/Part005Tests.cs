using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;
using BlazorTemplateStudioBase;
using Xunit;

namespace Extensions.Tests
{
    // The helpers of 005's ProjectWizardBase that the Blazor wizards (004) call: NuGet entries
    // from the product catalogue, the missing-package check, and the text edits on project files.
    public class Part005Tests
    {
        // The product catalogue in the form of BlazorTemplateConfiguration.xml.
        private const string Catalogue = @"<Products>
  <Product name='Data Grid'>
    <NuGets>
      <NuGet Include='Syncfusion.Blazor.Grid,Version=98.1.0.47' ProjectType='Blazor Server App' />
      <NuGet Include='Syncfusion.Blazor.Themes,Version=98.1.0.47' ProjectType='Blazor Server App;Blazor WebAssembly App' />
      <NuGet Include='Microsoft.EntityFrameworkCore,Version=6.0.0' ProjectType='Blazor Server App' />
    </NuGets>
  </Product>
  <Product name='Charts'>
    <NuGets>
      <NuGet Include='Syncfusion.Blazor.Charts,Version=98.1.0.47' ProjectType='Blazor WebAssembly App' />
    </NuGets>
  </Product>
</Products>";

        // ProjectWizardBase's constructor turns the assembly's CodeBase into a Uri in a way that
        // works on Windows only, so under Mono the instance is made without it; the fields keep
        // their defaults, and the helpers tested here read none of them.
        private static ProjectWizardBase NewWizardBase()
        {
            return (ProjectWizardBase)FormatterServices.GetUninitializedObject(typeof(ProjectWizardBase));
        }

        private static string Entries(Dictionary<string, string> details)
        {
            return string.Join(";", details.OrderBy(d => d.Key).Select(d => d.Key + "=" + d.Value));
        }

        // Version from the first Syncfusion entry, packages already missing left out, other
        // packages only for server templates ("Ser") with their own version, and the licensing
        // package for 16.2.x.41.
        [Theory]
        [InlineData("Data Grid", "", "", "Blazor Server App", "BSer",
            "Microsoft.EntityFrameworkCore=6.0.0;Syncfusion.Blazor.Grid=98.1.0.47;Syncfusion.Blazor.Themes=98.1.0.47")]
        [InlineData("Data Grid", "Syncfusion.Blazor.Grid", "98.2.0.1", "Blazor Server App", "BWasm",
            "Syncfusion.Blazor.Themes=98.2.0.1")]
        [InlineData("Data Grid", "Syncfusion.Blazor", "98.2.0.1", "Blazor Server App", "BSer",
            "Microsoft.EntityFrameworkCore=6.0.0;Syncfusion.Blazor.Grid=98.2.0.1;Syncfusion.Blazor.Themes=98.2.0.1")]
        [InlineData("Charts", "", "16.2.0.41", "Blazor WebAssembly App", "BWasm",
            "Syncfusion.Blazor.Charts=16.2.0.41;Syncfusion.Licensing=16.2.0.41")]
        public void GetNuGetDetails_BuildsTheEntriesOfTheSelectedProducts(string product, string missing, string version, string projectType, string template, string expected)
        {
            var missingPackages = missing.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            var details = NewWizardBase().GetNuGetDetails(XElement.Parse(Catalogue), new List<string> { product }, missingPackages,
                ASPNETCoreVersion.NET60, version, projectType, template);

            Assert.Equal(expected, Entries(details));
        }

        // The wizard hands the products over joined by "_" or already split; every product
        // counts, and only Syncfusion packages of the project type that are not in the local
        // package folders are reported.
        [Theory]
        [InlineData(new[] { "Data Grid_Charts" }, "Blazor", "Syncfusion.Blazor.Grid;Syncfusion.Blazor.Themes;Syncfusion.Blazor.Charts")]
        [InlineData(new[] { "Data Grid", "Charts" }, "Blazor", "Syncfusion.Blazor.Grid;Syncfusion.Blazor.Themes;Syncfusion.Blazor.Charts")]
        [InlineData(new[] { "Charts" }, "Blazor Server App", "")]
        public void MissingNuGet_ReportsThePackagesOfEverySelectedProduct(string[] selected, string projectType, string expected)
        {
            var missing = NewWizardBase().MissingNuGet(selected.ToList(), XElement.Parse(Catalogue), ASPNETCoreVersion.NET60, string.Empty, projectType);

            Assert.Equal(expected, string.Join(";", missing));
        }

        // PackageReference lines for the project file; Blazor on ASP.NET Core 3.0 takes the
        // fixed preview version.
        [Theory]
        [InlineData("Blazor", "NET60", "98.1.0.47")]
        [InlineData("Blazor", "ASPNETCore30", "17.3.0.18-beta")]
        public void AddASPNETCorePackageEntries_WritesOnePackageReferenceAPackage(string platform, string coreVersion, string expectedVersion)
        {
            var dte = new FakeDte();
            var nugets = new Dictionary<string, string> { { "Syncfusion.Blazor.Grid", "98.1.0.47" }, { "Syncfusion.Blazor.Themes", "98.1.0.47" } };

            string entries = NewWizardBase().AddASPNETCorePackageEntries(null, dte.Proxy, nugets, "App1", platform, coreVersion);

            Assert.Equal("    <PackageReference Include=\"Syncfusion.Blazor.Grid\" Version=\"" + expectedVersion + "\" />" + Environment.NewLine
                + "    <PackageReference Include=\"Syncfusion.Blazor.Themes\" Version=\"" + expectedVersion + "\" />", entries);
            Assert.Equal("Syncfusion: App1, AddingSyncfusion.Blazor.Themes to the project", dte.StatusText);
        }

        // packages.config and project-file forms: Syncfusion packages not yet at the version.
        [Theory]
        [InlineData("packages.config", "<packages>\n  <package id=\"Syncfusion.EJ2.MVC5\" version=\"98.1.0.1\" targetFramework=\"net45\" />\n  <package id=\"Syncfusion.Licensing\" version=\"98.2.0.2\" />\n  <package id=\"jQuery\" version=\"3.4.1\" />\n</packages>")]
        [InlineData("App1.csproj", "<Project>\n  <ItemGroup>\n    <PackageReference Include=\"Syncfusion.EJ2.AspNet.Core\" Version=\"98.1.0.1\" />\n    <PackageReference Include=\"Syncfusion.Licensing\" Version=\"98.2.0.2\" />\n  </ItemGroup>\n</Project>")]
        public void MigrationNugetPackage_ListsTheSyncfusionPackagesToMove(string fileName, string content)
        {
            string file = Path.Combine(TestFolder.New(), fileName);
            File.WriteAllText(file, content);

            var packages = NewWizardBase().MigrationNugetPackage(file, "98.2.0.2");

            Assert.Equal(fileName == "packages.config" ? "Syncfusion.EJ2.MVC5=98.2.0.2" : "Syncfusion.EJ2.AspNet.Core=98.2.0.2", Entries(packages));
        }

        [Fact]
        public void AddHelperAndScriptsEntries_AddsTheScriptTagAndTagHelperOnce()
        {
            string project = TestFolder.New();
            string layout = TestFolder.WriteProjectFile(project, "Views\\Shared\\_Layout.cshtml", "<html>\n<body>\n</body>\n</html>");
            string imports = TestFolder.WriteProjectFile(project, "Views\\_ViewImports.cshtml", "@using App1");
            var wizardBase = NewWizardBase();

            wizardBase.addHelperandScriptsEntries(project);
            wizardBase.addHelperandScriptsEntries(project);

            Assert.Equal("<html>\n<body>\n<ejs-scripts></ejs-scripts>" + Environment.NewLine + "</body>\n</html>", File.ReadAllText(layout));
            Assert.Equal("@using App1" + Environment.NewLine + "@addTagHelper *, Syncfusion.EJ2", File.ReadAllText(imports));
        }

        [Fact]
        public void AddNameSpace_RegistersTheAssemblyAndNamespaceAndTheScriptManager()
        {
            string project = TestFolder.New();
            string config = TestFolder.WriteProjectFile(project, "Views\\Web.config",
                "<configuration><system.web><compilation><assemblies /></compilation></system.web><system.web.webPages.razor><pages><namespaces /></pages></system.web.webPages.razor></configuration>");
            string layout = TestFolder.WriteProjectFile(project, "Views\\Shared\\_Layout.cshtml", "<body>\n</body>");

            NewWizardBase().AddNameSpace(project);

            XElement web = XElement.Load(config);
            Assert.Equal("Syncfusion.EJ2, Culture=neutral", (string)web.Element("system.web").Element("compilation").Element("assemblies").Element("add").Attribute("assembly"));
            Assert.Equal("Syncfusion.EJ2", (string)web.Element("system.web.webPages.razor").Element("pages").Element("namespaces").Element("add").Attribute("namespace"));
            Assert.Equal("<body>\n@Html.EJS().ScriptManager()" + Environment.NewLine + "</body>", File.ReadAllText(layout));
        }

        // The licence registration call: added once, its key replaced on a second run, and
        // removed again with its namespace import.
        [Theory]
        [InlineData("Startup.cs", "ASPNETCORE", "using System;\npublic class Startup\n{\n    public Startup(IConfiguration configuration)\n    {\n    }\n}")]
        [InlineData("Global.asax.cs", "MVC", "using System;\npublic class MvcApplication\n{\n    protected void Application_Start()\n    {\n    }\n}")]
        [InlineData("Global.asax.vb", "MVC", "Imports System\nPublic Class MvcApplication\n    Sub Application_Start()\n    End Sub\nEnd Class")]
        public void GlobalAsaxEntries_AddReplaceAndRemoveTheLicenceRegistration(string fileName, string platform, string content)
        {
            string file = Path.Combine(TestFolder.New(), fileName);
            File.WriteAllText(file, content);
            var wizardBase = NewWizardBase();

            wizardBase.addGlobalAsaxEntries(file, "first-key", platform);
            wizardBase.addGlobalAsaxEntries(file, "second-key", platform);
            string added = File.ReadAllText(file);
            wizardBase.RemoveGlobalAsaxEntries(file, platform);
            string removed = File.ReadAllText(file);

            Assert.Single(added.Split(new[] { "RegisterLicense(" }, StringSplitOptions.None).Skip(1));
            Assert.Contains("SyncfusionLicenseProvider.RegisterLicense(\"second-key\")", added);
            Assert.Contains("Syncfusion.Licensing", added);
            Assert.DoesNotContain("RegisterLicense", removed);
            Assert.DoesNotContain("Syncfusion.Licensing", removed);
        }

        // Each selected category's find-and-replace runs once, even where its replacement keeps
        // its own marker.
        [Fact]
        public void FeatureCodeReplacementInViews_AppliesEachCategorysReplacementOnce()
        {
            string view = Path.Combine(TestFolder.New(), "GridFeatures.razor");
            File.WriteAllText(view, "<!--A--><!--B-->");
            var categories = new List<XElement>
            {
                XElement.Parse("<Category FeatureCommon='Paging' IsCombo='False'><View><FindAndReplace language='1' FindString='&lt;!--A--&gt;'><ReplaceString>x&lt;!--A--&gt;</ReplaceString></FindAndReplace></View></Category>"),
                XElement.Parse("<Category FeatureCommon='Sorting' IsCombo='False'><View><FindAndReplace language='1' FindString='&lt;!--B--&gt;'><ReplaceString>y&lt;!--B--&gt;</ReplaceString></FindAndReplace></View></Category>")
            };

            NewWizardBase().FeatureCodeReplacementInViews(categories, new XElement("Product", new XAttribute("name", "Data Grid")), "Data Grid", string.Empty, new[] { "Paging", "Sorting" }, "Same", view, string.Empty, null, 1, 1);

            Assert.Equal("x<!--A-->y<!--B-->", File.ReadAllText(view));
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

        // The attribute fragments left by the layout rewrite are mended and blank lines dropped.
        [Theory]
        [InlineData("<script src=\"@Url.Content(\" ~/Scripts/ej2.min.js)\"=\"\"></script>\n\n   \n<body>", "<script src=\"@Url.Content(\"~/Scripts/ej2.min.js)\"></script>\n<body>")]
        [InlineData("<link class=\"e theme-\"=\"\" />", "<link class=\"etheme-\" />")]
        public void ReplaceLayoutFileContent_MendsAttributesAndDropsBlankLines(string content, string expected)
        {
            string file = Path.Combine(TestFolder.New(), "_Layout.cshtml");
            File.WriteAllText(file, content);

            NewWizardBase().ReplaceLayoutFileContent(file);

            Assert.Equal(expected, File.ReadAllText(file));
        }

        // A stand-in for Visual Studio's DTE2 that keeps what is written to its status bar.
        private class FakeDte : RealProxy
        {
            public string StatusText;

            private readonly FakeDte _owner;

            public FakeDte() : this(typeof(EnvDTE80.DTE2), null) { }

            private FakeDte(Type type, FakeDte owner) : base(type) { _owner = owner ?? this; }

            public EnvDTE80.DTE2 Proxy => (EnvDTE80.DTE2)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                if (call.MethodName == "get_StatusBar")
                    result = new FakeDte(typeof(EnvDTE.StatusBar), _owner).GetTransparentProxy();
                else if (call.MethodName == "set_Text")
                    _owner.StatusText = (string)call.InArgs[0];
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
