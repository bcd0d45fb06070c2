using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using Xunit;

namespace Extensions.Tests
{
    // Visual Studio installs the suite from the VSIX that 002 builds on Windows with the VS SDK targets (they don't run
    // here): its manifest has to be valid against the schema the VS SDK build tools ship, and each asset has to name a
    // project of the repository or the folder the build zips the templates into. The wizards read their own version as
    // the release whose packages and assets they add.
    public class Part002VsixTests
    {
        private static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..");

        [Fact]
        public void Manifest_is_valid_and_its_assets_name_projects_and_the_template_folder()
        {
            var schemas = new XmlSchemaSet();
            schemas.Add(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VsixSchemas", "PackageManifestSchema.xsd"));
            XDocument manifest = XDocument.Load(Path.Combine(Root, "002_SyncfusionWebExtension", "source.extension.vsixmanifest"));
            manifest.Validate(schemas, (sender, e) => Assert.Fail(e.Message));

            XNamespace design = "http://schemas.microsoft.com/developer/vsx-schema-design/2011";
            string project002 = File.ReadAllText(Path.Combine(Root, "002_SyncfusionWebExtension", "SyncfusionWebExtension.csproj"));
            foreach (XElement asset in manifest.Root.Descendants(manifest.Root.Name.Namespace + "Asset"))
            {
                if ((string)asset.Attribute(design + "Source") == "Project")
                {
                    string name = asset.Attribute(design + "ProjectName").Value.Replace("%CurrentProject%", "SyncfusionWebExtension");
                    Assert.Single(Directory.GetFiles(Root, name + ".csproj", SearchOption.AllDirectories));
                }
                else
                {
                    Assert.Contains("VSIXSubPath=\"" + asset.Attribute("Path").Value + "\"", project002);
                }
            }
        }

        [Fact]
        public void Wizard_assembly_carries_the_release_of_the_shipped_configuration()
        {
            string wizard = new Uri(typeof(WebProjectTemplate.TargetPlatform).Assembly.CodeBase).LocalPath;
            XElement products = XElement.Load(Path.Combine(Path.GetDirectoryName(wizard), "Resources", "ASP.NET Core", "XmlFiles", "ASPNETCoreConfiguration.xml"));
            string release = products.Descendants("NuGet").Select(n => n.Attribute("Include").Value).First(n => n.StartsWith("Syncfusion.EJ2.AspNet.Core,")).Split('=')[1];

            FileVersionInfo version = FileVersionInfo.GetVersionInfo(wizard);
            Assert.Equal(release, version.ProductVersion);
            Assert.Equal(release, version.FileVersion);
        }
    }
}
