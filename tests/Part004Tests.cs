using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Extensions.Tests
{
    // 004's wizards and dialogs hold WPF types and don't load under Mono (their jobs are followed
    // through the code). What can be checked here is that the data files they read ship beside
    // the assembly and join up: the root template starts the root wizard with the tokens its
    // RunStarted reads, and each project type of the configuration has its project template,
    // which starts the per-project wizard and carries the $NuGetEntry$ token it fills.
    public class Part004Tests
    {
        private static readonly XNamespace Vs = "http://schemas.microsoft.com/developer/vstemplate/2005";
        private static readonly Assembly Studio = typeof(BlazorTemplateStudio.TargetPlatform).Assembly;

        private static string Beside(params string[] parts)
        {
            return Path.Combine(new[] { Path.GetDirectoryName(new System.Uri(Studio.CodeBase).LocalPath) }.Concat(parts).ToArray());
        }

        private static string WizardOf(XElement vstemplate)
        {
            string name = vstemplate.Element(Vs + "WizardExtension").Element(Vs + "FullClassName").Value;
            Assert.NotNull(Studio.GetType(name, false));
            return name;
        }

        [Fact]
        public void Shipped_templates_and_configuration_join_the_root_and_project_wizards()
        {
            XElement root = XElement.Load(Directory.GetFiles(Beside("ProjectTemplates", "CSharp", "Syncfusion Blazor Template Studio"), "*.vstemplate").Single());
            Assert.Equal("BlazorTemplateStudio.IWizardImplementationRoot", WizardOf(root));
            var parameters = root.Descendants(Vs + "CustomParameter").ToDictionary(p => p.Attribute("Name").Value, p => p.Attribute("Value").Value);
            Assert.Equal("ASPNETCORE", parameters["$TargetPlatform$"]);
            Assert.Equal("Blazor", parameters["$SubPlatform$"]);
            Assert.True(parameters.ContainsKey("$TemplateLanguage$") && parameters.ContainsKey("$TemplateType$"));

            XElement config = XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "ProjectConfigurations_Blazor.xml"));
            // The root wizard asks the same NuGet v2 feed as the other configurations; the conversion
            // window finds a theme for each kind of Blazor project it tells apart.
            Assert.Equal(XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "ProjectConfigurations.xml")).Element("NuGetFeedLink").Value, config.Element("NuGetFeedLink").Value);
            foreach (string kind in new[] { "Syncfusion Blazor Server App", "Syncfusion Blazor WebAssembly App", "Syncfusion Blazor (ASP.NET Core hosted)" })
            {
                Assert.Contains(config.Descendants("Theme"), theme => theme.Attribute("SupportedProjectTypes").Value.Contains(kind));
            }
            XElement catalogue = XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "BlazorTemplateConfiguration.xml"));
            foreach (XElement type in config.Element("ProjectTypes").Elements("ProjectType"))
            {
                Assert.Contains(catalogue.Descendants("NuGet"), n => n.Attribute("ProjectType").Value.Contains(type.Attribute("Name").Value));
                foreach (string version in type.Attribute("SupportedCoreVersion").Value.Split(','))
                {
                    // The root wizard's TargetProjectTemplate names a template <TemplateName><NETxx>.
                    foreach (string template in type.Attribute("TemplateName").Value.Split(','))
                    {
                        string folder = Beside("ProjectTemplates", "CSharp", template + "NET" + version.Replace(".NET ", "").Replace(".", ""));
                        XElement vstemplate = XElement.Load(Directory.GetFiles(folder, "*.vstemplate").Single());
                        Assert.Equal("BlazorTemplateStudio.IWizardImplementation", WizardOf(vstemplate));
                        string project = vstemplate.Descendants(Vs + "Project").Single().Attribute("File").Value;
                        Assert.Contains("$NuGetEntry$", File.ReadAllText(Path.Combine(folder, project)));
                    }
                }
            }
        }

        // The sample pages of the per-project wizard: the catalogue's root and Tile list are what
        // GetSelectedProductFeatures/GetSelectedProductsNode read, each product's T4 page template
        // routes the menu link that 005 writes for it, and the project template's
        // menu and index page hold the markers the links go in.
        [Fact]
        public void Shipped_samples_join_their_page_templates_and_menu()
        {
            var wizardBase = (BlazorTemplateStudioBase.ProjectWizardBase)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BlazorTemplateStudioBase.ProjectWizardBase));
            XElement samples = XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "BlazorSamples.xml"));
            Assert.Equal("SampleSetting", samples.Name.LocalName);
            Assert.Equal(samples.Elements("Product").Count(), samples.Element("Tile").Elements("TileProduct").Count());
            foreach (XElement product in samples.Elements("Product"))
            {
                string name = product.Attribute("name").Value;
                string page = File.ReadAllText(Beside("Resources", "ASP.NET Core", "TemplateFiles", "Blazor", name, "Razor", name + "Features.tt"));
                string link = wizardBase.FormatBlazorActionLinks(name, name + "Features", name, BlazorTemplateStudioBase.ASPNETCoreVersion.NET80);
                Assert.Contains("@page \"/" + Regex.Match(link, "href=\"([^\"]*)\"").Groups[1].Value + "\"", page);
                Assert.All(product.Elements("Category"), c => Assert.NotNull(c.Attribute("displayname")));
            }
            Assert.Contains("@*IndexCode*@", File.ReadAllText(Beside("ProjectTemplates", "CSharp", "ServerNET80", "Components", "Layout", "NavMenu.razor")));
            Assert.Contains("###ControlCode###", File.ReadAllText(Beside("ProjectTemplates", "CSharp", "ServerNET80", "Components", "Pages", "Index.razor")));
        }

        // Localization for the shipped Web App with server interactivity: LocalizationChanges (the
        // wizard holds WPF types) copies these files, shipped as data and not compiled in, and finds
        // its anchors in ServerNET80; the HTTPS edit reads its launch profiles.
        [Fact]
        public void Shipped_localization_files_and_template_anchors_join()
        {
            Assert.True(File.Exists(Beside("Resources", "ASP.NET Core", "ResxFiles", "Resources", "SfResources.resx")));
            Assert.Contains("@using Syncfusion.Blazor.DropDowns", File.ReadAllText(Beside("Resources", "ASP.NET Core", "WebAppServerFiles", "Components", "Layout", "CultureSwitcher.razor")));
            Assert.DoesNotContain(Studio.GetManifestResourceNames(), name => name.Contains("SfResources"));
            string template = Beside("ProjectTemplates", "CSharp", "ServerNET80");
            Assert.Matches(@"<a\s*href=""http://blazor.syncfusion.com/""\s*target=""_blank"">View\s*Demos</a>", File.ReadAllText(Path.Combine(template, "Components", "Layout", "MainLayout.razor")));
            Assert.Matches(@"if\s*\(!app\.Environment\.IsDevelopment\(\)\)(.|\n)*app.Run\(\);", File.ReadAllText(Path.Combine(template, "Program.cs")));
            Assert.Matches(@"""applicationUrl"":\s*""https://[^;""]*;http://", File.ReadAllText(Path.Combine(template, "Properties", "launchSettings.json")));
        }

        // The migrations rename outdated packages through the shipped configurations (005's
        // GetNuGetName, as MigrationWindow calls it for ASP.NET Core and for MVC).
        [Theory]
        [InlineData("ASP.NET Core", "ASPNETCoreConfiguration.xml", "Syncfusion.EJ2", "", "Syncfusion.EJ2.AspNet.Core")]
        [InlineData("ASP.NET MVC", "Assembly.XML", "Syncfusion.EJ2.MVC", "MVC5", "Syncfusion.EJ2.AspNet.Mvc5")]
        public void Shipped_configurations_rename_outdated_packages(string platform, string file, string package, string mvcVersion, string expected)
        {
            var wizardBase = (BlazorTemplateStudioBase.ProjectWizardBase)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BlazorTemplateStudioBase.ProjectWizardBase));
            var names = wizardBase.GetNuGetName(new System.Collections.Generic.List<string> { package }, "24.1.41", Beside("Resources", platform, "XmlFiles", file), mvcVersion);
            Assert.Equal(new[] { expected }, names);
        }
    }
}
