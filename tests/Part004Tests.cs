using System.IO;
using System.Linq;
using System.Reflection;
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
            Assert.NotEmpty(config.Element("NuGetFeedLink").Value);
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
    }
}
