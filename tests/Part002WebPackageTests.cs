/*
 * These tests check the package's project-kind checks and its command table. For the kind checks,
 * a project folder with marker files is written to a fresh temporary folder. A SyncfusionPackage
 * is then made without running its constructor, and its private _project is pointed at an
 * EnvDTE.Project from HostFake.Of that reports the written App.csproj. The command-table test
 * reads the repository's .vsct file and matches each Button's GUID set and id, by symbol name,
 * against the static fields of GuidList and PkgCmdIDList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Syncfusion.Web.Extension;
using Xunit;

namespace Extensions.Tests
{
    public class Part002WebPackageTests
    {
        /// <summary>
        /// Each project XML differs in one point that the rows pair against. Core80 and Core31
        /// differ only in TargetFramework, so the Angular rows turn from true to false with the
        /// same index.html. Blazor80 adds a Syncfusion.Blazor.Grid reference. Mvc80 has no
        /// TargetFramework but references Microsoft.AspNetCore.Mvc.
        /// </summary>
        private const string Core80 = "<Project Sdk=\"Microsoft.NET.Sdk.Web\"><PropertyGroup><TargetFramework>net8.0</TargetFramework></PropertyGroup></Project>";
        private const string Core31 = "<Project Sdk=\"Microsoft.NET.Sdk.Web\"><PropertyGroup><TargetFramework>netcoreapp3.1</TargetFramework></PropertyGroup></Project>";
        private const string Blazor80 = "<Project Sdk=\"Microsoft.NET.Sdk.Web\"><PropertyGroup><TargetFramework>net8.0</TargetFramework></PropertyGroup><ItemGroup><PackageReference Include=\"Syncfusion.Blazor.Grid\" Version=\"24.2.4\" /></ItemGroup></Project>";
        private const string Mvc80 = "<Project Sdk=\"Microsoft.NET.Sdk.Web\"><ItemGroup><PackageReference Include=\"Microsoft.AspNetCore.Mvc\" /></ItemGroup></Project>";

        /// <summary>The package with the active project pointed at a project file the test writes in a folder with the given files.</summary>
        private static SyncfusionPackage PackageFor(string projectFile, params string[] files)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call, and so each theory
            // row, gets its own folder and no files are shared.
            string folder = Path.Combine(Path.GetTempPath(), "part002-" + Guid.NewGuid().ToString("N"));
            foreach (string file in files)
            {
                string path = Path.Combine(folder, file);
                // File.WriteAllText doesn't create folders, so the parent of a nested name such as
                // ClientApp/src/index.html is made first.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Files are written empty, so the rows differ only in which paths exist.
                File.WriteAllText(path, string.Empty);
            }
            // This is needed for rows with no files (new string[0]), where the loop never creates
            // the folder; otherwise it already exists and the call does nothing.
            Directory.CreateDirectory(folder);
            string fullName = Path.Combine(folder, "App.csproj");
            File.WriteAllText(fullName, projectFile);

            // Made without its constructor: its ProjectWizardBase field turns the assembly's CodeBase into a Uri in a way that works on Windows only.
            var package = (SyncfusionPackage)FormatterServices.GetUninitializedObject(typeof(SyncfusionPackage));
            var project = HostFake.Of<EnvDTE.Project>(new Dictionary<string, object> { { "get_FullName", fullName }, { "get_Name", "App" } });
            // Because the constructor is skipped, _project is set by reflection; if the field were
            // renamed, GetField would return null and the SetValue call would throw.
            typeof(SyncfusionPackage).GetField("_project", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(package, project);
            return package;
        }

        // The project kinds that decide which commands the menus show.
        [Theory]
        [InlineData("Blazor", Blazor80, new string[0], true)]
        [InlineData("Blazor", Core80, new string[0], false)]
        [InlineData("Angular", Core80, new[] { "ClientApp/src/index.html" }, true)]
        [InlineData("Angular", Core31, new[] { "ClientApp/src/index.html" }, false)]
        [InlineData("React", Core80, new[] { "ClientApp/public/index.html" }, true)]
        [InlineData("React", Core80, new[] { "ClientApp/src/index.html" }, false)]
        [InlineData("Core", Mvc80, new[] { "Views/Home/Index.cshtml", "Controllers/HomeController.cs" }, true)]
        [InlineData("Core", Mvc80, new[] { "Views/Home/Index.cshtml" }, false)]
        [InlineData("Core", Core80, new[] { "Pages/_ViewImports.cshtml" }, false)]
        public void ProjectKindChecks_FollowTheProjectFileAndItsMarkerFiles(string kind, string projectFile, string[] files, bool expected)
        {
            SyncfusionPackage package = PackageFor(projectFile, files);

            // Any kind other than Blazor, Angular or React goes to IsASPNETCoreEntryPresent. So
            // the Core rows show that Views/Home/Index.cshtml alone gives false and that adding
            // Controllers/HomeController.cs gives true.
            bool actual = kind == "Blazor" ? package.IsBlazorProject() : kind == "Angular" ? package.IsAngularProject() : kind == "React" ? package.IsReactProject() : package.IsASPNETCoreEntryPresent();

            Assert.Equal(expected, actual);
        }
    
        // Package load: the command table holds each command the package registers, under the same GUID and id.
        [Fact]
        public void CommandTable_HoldsTheCommandsUnderTheGuidsAndIdsTheCodeNames()
        {
            // Three levels up from the test output folder is the repository root, where 002's
            // project keeps its .vsct.
            string vsct = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "002_SyncfusionWebExtension", "SyncfusionWebExtension.vsct");
            XNamespace ns = "http://schemas.microsoft.com/VisualStudio/2005-10-18/CommandTable";
            XElement table = XElement.Load(vsct);
            // Both types are looked up by name; a rename makes GetType return null and the later
            // GetField calls throw.
            Type guidList = typeof(SyncfusionPackage).Assembly.GetType("Syncfusion.Web.Extension.GuidList");
            Type commandIds = typeof(SyncfusionPackage).Assembly.GetType("Syncfusion.Web.Extension.PkgCmdIDList");
            int buttons = 0;

            foreach (XElement button in table.Descendants(ns + "Button"))
            {
                // These attributes hold symbol names, not values; the values live in the
                // GuidSymbol and IDSymbol elements found next.
                string setName = (string)button.Attribute("guid"), idName = (string)button.Attribute("id");
                // Single throws if no symbol, or more than one, has that name, so a dangling or
                // duplicated set name fails the test.
                XElement set = table.Descendants(ns + "GuidSymbol").Single(symbol => (string)symbol.Attribute("name") == setName);
                XElement id = set.Elements(ns + "IDSymbol").Single(symbol => (string)symbol.Attribute("name") == idName);
                Assert.Equal((Guid)guidList.GetField(setName).GetValue(null), new Guid((string)set.Attribute("value")));
                // The unboxing cast needs the field to be exactly uint. Base-16 conversion accepts
                // a 0x prefix, so "0x0100" becomes 256.
                Assert.Equal((uint)commandIds.GetField(idName).GetValue(null), Convert.ToUInt32((string)id.Attribute("value"), 16));
                buttons++;
            }

            // The count pins the number of buttons, so adding or removing a command fails here
            // until this number is changed.
            Assert.Equal(19, buttons);
        }
    }
}
