using System;
using System.IO;
using WebProjectWizardBase;
using Xunit;

namespace Extensions.Tests
{
    // ProjectWizardBase's instance helpers (layout, web.config, reference, licence entry edits)
    // are not tested here: its constructor turns the assembly's CodeBase into a Uri in a way that
    // works on Windows only, so no instance can be made under Mono. Its static file helpers run.
    public class Part001Tests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "part001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The route edit of RouteConfigFileChanges, and a file without the text.
        [Theory]
        [InlineData("routes.MapRoute(defaults: new { controller = \"Home\", action = \"Index\" });", true, "routes.MapRoute(defaults: new { controller = \"Layout\", action = \"Index\" });")]
        [InlineData("routes.MapRoute(defaults: new { controller = \"About\" });", false, "routes.MapRoute(defaults: new { controller = \"About\" });")]
        public void FindAndReplace_RewritesTheFileOnlyWhenTheTextIsThere(string content, bool expected, string after)
        {
            string file = Path.Combine(NewFolder(), "RouteConfig.cs");
            File.WriteAllText(file, content);

            bool replaced = ProjectWizardBase.FindAndReplace(file, "controller = \"Home\"", "controller = \"Layout\"");

            Assert.Equal(expected, replaced);
            Assert.Equal(after, File.ReadAllText(file));
        }

        [Fact]
        public void EmptyFolder_DeletesTheFilesOfEveryLevelAndKeepsTheFolders()
        {
            string packages = Path.Combine(NewFolder(), "packages");
            string nested = Path.Combine(packages, "Syncfusion.EJ2.MVC5", "lib");
            Directory.CreateDirectory(nested);
            File.WriteAllText(Path.Combine(packages, "repositories.config"), "<repositories />");
            File.WriteAllText(Path.Combine(nested, "Syncfusion.EJ2.dll"), "x");

            ProjectWizardBase.EmptyFolder(new DirectoryInfo(packages));
            ProjectWizardBase.EmptyFolder(new DirectoryInfo(Path.Combine(packages, "missing")));

            Assert.Empty(Directory.GetFiles(packages, "*", SearchOption.AllDirectories));
            Assert.True(Directory.Exists(nested));
        }
    }
}
