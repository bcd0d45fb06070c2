using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using WebProjectTemplate;
using Xunit;

namespace Extensions.Tests
{
    // 006's jobs are followed through the code: its windows and view models are WPF types, the root
    // wizard holds MainWindow fields (PresentationFramework doesn't load under Mono), and the
    // per-project and conversion wizards build 001's ProjectWizardBase in their static
    // initialisers, which can't be constructed under Mono (see Part001Tests). What is checked
    // here is that the data files their jobs read ship beside the assembly and join up.
    public class Part006Tests
    {
        private static readonly XNamespace Vs = "http://schemas.microsoft.com/developer/vstemplate/2005";
        private static readonly Assembly Wizard = typeof(TargetPlatform).Assembly;

        private static string Beside(params string[] parts)
        {
            return Path.Combine(new[] { Path.GetDirectoryName(new Uri(Wizard.CodeBase).LocalPath) }.Concat(parts).ToArray());
        }

        private static XElement Template(string folder, string wizardClass)
        {
            XElement vstemplate = XElement.Load(Directory.GetFiles(Beside("ProjectTemplates", "CSharp", folder), "*.vstemplate").Single());
            string name = vstemplate.Element(Vs + "WizardExtension").Element(Vs + "FullClassName").Value;
            Assert.Equal(wizardClass, name);
            Assert.NotNull(Wizard.GetType(name, false));
            return vstemplate;
        }

        // Job 1 and 2 data: each root template starts the root wizard on the platform its RunStarted
        // maps, and the project template that AddfromTemplate picks for each configured project type
        // (Core: <TemplateName>Cr<version>, MVC: EJ2Mvc<4|5>45CsRzr) ships and starts the
        // per-project wizard; the Core one carries the $NuGetEntry$ token.
        [Fact]
        public void Shipped_templates_and_configurations_join_the_root_and_project_wizards()
        {
            foreach (var root in new[] { Tuple.Create("Syncfusion ASP.NET Core Web Application", TargetPlatform.ASPNETCORE), Tuple.Create("Syncfusion EJ2 MVC Application", TargetPlatform.MVC) })
            {
                XElement vstemplate = Template(root.Item1, "WebProjectTemplate.IWizardImplementationRoot");
                var parameters = vstemplate.Descendants(Vs + "CustomParameter").ToDictionary(p => p.Attribute("Name").Value, p => p.Attribute("Value").Value);
                Assert.Equal(root.Item2.ToString(), parameters["$TargetPlatform$"]);
                Assert.Equal("CSharp", parameters["$TemplateLanguage$"]);
            }

            XElement core = XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "ProjectConfigurations.xml"));
            Assert.NotEmpty(core.Element("NuGetFeedLink").Value);
            XElement coreProducts = XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "ASPNETCoreConfiguration.xml"));
            foreach (XElement type in core.Element("ProjectTypes").Elements("ProjectType"))
            {
                Assert.Contains(coreProducts.Descendants("NuGet"), n => n.Attribute("ProjectType").Value.Contains(type.Attribute("Name").Value));
                foreach (string template in type.Attribute("TemplateName").Value.Split(','))
                {
                    string folder = (template.ToLower() == "web" ? "" : template) + "Cr" + type.Attribute("SupportedCoreVersion").Value.Replace(".", "");
                    XElement vstemplate = Template(folder, "WebProjectTemplate.IWizardImplementation");
                    string project = vstemplate.Descendants(Vs + "Project").Single().Attribute("File").Value;
                    Assert.Contains("$NuGetEntry$", File.ReadAllText(Beside("ProjectTemplates", "CSharp", folder, project)));
                }
            }

            XElement mvc = XElement.Load(Beside("Resources", "ASP.NET MVC", "XmlFiles", "ProjectConfigurations.xml"));
            XElement assemblies = XElement.Load(Beside("Resources", "ASP.NET MVC", "XmlFiles", "Assembly.XML"));
            foreach (string version in mvc.Element("MVCVersions").Elements("MVCVersion").Select(v => v.Value))
            {
                Template("EJ2Mvc" + version.Replace("MVC", "") + "45CsRzr", "WebProjectTemplate.IWizardImplementation");
                Assert.Contains(mvc.Elements("Packages"), p => p.Attribute("MVCVersion").Value == version);
                Assert.Contains(assemblies.Descendants("Packages"), p => p.Attribute("MVCVersion").Value == version);
            }
            // MainWindowViewModel starts on theme index 4 and saves the theme at that index.
            Assert.True(mvc.Element("Themes").Elements("Theme").Count() > 4 && core.Element("Themes").Elements("Theme").Count() > 4);
        }

        // The per-project wizard writes the licence hint of a new ASP.NET Core project (001's
        // AddLicenseEntry, on an instance made without its Windows-only constructor) for the project
        // type the shipped configuration offers, into the Program.cs of the shipped template.
        [Fact]
        public void Licence_entry_is_written_for_the_shipped_Core_project_type()
        {
            string type = XElement.Load(Beside("Resources", "ASP.NET Core", "XmlFiles", "ProjectConfigurations.xml")).Element("ProjectTypes").Element("ProjectType").Attribute("Name").Value;
            string project = TestFolder.New();
            string program = TestFolder.WriteProjectFile(project, "Program.cs", File.ReadAllText(Beside("ProjectTemplates", "CSharp", "Cr80", "Program.cs")));
            var wizardBase = (WebProjectWizardBase.ProjectWizardBase)FormatterServices.GetUninitializedObject(typeof(WebProjectWizardBase.ProjectWizardBase));

            wizardBase.AddLicenseEntry(null, project, type, WebProjectWizardBase.ASPNETCoreVersion.ASPNETCore80, TargetPlatform.ASPNETCORE.ToString());

            Assert.Contains("RegisterLicense(\"YOUR LICENSE KEY\");", File.ReadAllText(program));
        }
    }
}
