/*
 * Tests the project checks of SyncfusionCodeGeneratorMenuCommand and the entity lookup of
 * ModelProperty, with project XML passed as strings and Visual Studio automation objects faked
 * through HostFake. IsNET50Project and IsNET80Project each get project text with a single
 * TargetFramework; IsNET80Project also reads a Program.cs written to a fresh folder. GetEntitySet
 * gets a Project fake whose properties resolve from a dictionary of paths for a folder that has no
 * build output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using InsertBlazorCode;
using Xunit;

namespace Extensions.Tests
{
    public class Part010Tests
    {
        // The command's checks need no package: they run on an instance made without its constructor.
        private static SyncfusionCodeGeneratorMenuCommand Command()
        {
            return (SyncfusionCodeGeneratorMenuCommand)FormatterServices.GetUninitializedObject(typeof(SyncfusionCodeGeneratorMenuCommand));
        }

        [Theory]
        [InlineData("net5.0", true)]
        [InlineData("netcoreapp3.1", true)]
        [InlineData("netstandard2.1", true)]
        [InlineData("net8.0", false)]
        public void IsNET50Project_HidesTheCommandForTheOlderTargets(string framework, bool older)
        {
            // netcoreapp3.1, netstandard2.1 and net5.0 count as older targets; net8.0 does not.
            Assert.Equal(older, Command().IsNET50Project("<Project><PropertyGroup><TargetFramework>" + framework + "</TargetFramework></PropertyGroup></Project>"));
        }

        [Theory]
        [InlineData("net8.0", "builder.Services.AddRazorComponents();", true)]
        [InlineData("net8.0", "builder.Services.AddRazorComponents().AddInteractiveWebAssemblyComponents();", false)]
        [InlineData("net7.0", "builder.Services.AddRazorComponents();", false)]
        public void IsNET80Project_ReadsTheProjectsProgramFile(string framework, string program, bool shown)
        {
            string folder = TestFolder.New();
            string programFile = Path.Combine(folder, "Program.cs");
            File.WriteAllText(programFile, program);

            // Only net8.0 with plain AddRazorComponents returns true; adding
            // AddInteractiveWebAssemblyComponents or targeting net7.0 gives false.
            Assert.Equal(shown, Command().IsNET80Project(programFile, "<Project><PropertyGroup><TargetFramework>" + framework + "</TargetFramework></PropertyGroup></Project>"));
        }

        [Fact]
        public void GetDependencyProjects_ListsTheProjectAndItsReferencedProjects()
        {
            // The dictionary maps member names to return values, so this Project answers get_Name
            // and nothing else.
            var project = HostFake.Of<EnvDTE.Project>(new Dictionary<string, object> { { "get_Name", "Shop.Client" } });
            string projectFile = "<Project><ItemGroup><ProjectReference Include=\"..\\Shop.Shared\\Shop.Shared.csproj\" /></ItemGroup></Project>";

            // The project's own name comes first, then each reference named by its file name
            // without extension, e.g. "..\\Shop.Shared\\Shop.Shared.csproj" gives "Shop.Shared".
            Assert.Equal(new[] { "Shop.Client", "Shop.Shared" }, Command().GetDependencyProjects(projectFile, project));
        }

        [Fact]
        public void GetEntitySet_FindsNoSetBeforeTheProjectIsBuilt()
        {
            string folder = TestFolder.New();
            File.WriteAllText(Path.Combine(folder, "Shop.csproj"), "<Project Sdk=\"Microsoft.NET.Sdk.Web\"></Project>");
            // FullPath ends with a separator like a folder path; there is no Shop.dll under
            // bin/Debug.
            var values = new Dictionary<string, object> { { "FullPath", folder + Path.DirectorySeparatorChar }, { "OutputPath", Path.Combine("bin", "Debug") }, { "OutputFileName", "Shop.dll" } };
            // The first argument of a call is the key into values, so asking Properties for
            // "FullPath" yields a Property whose Value is the folder; a name not in values throws
            // KeyNotFoundException.
            var properties = HostFake.Of<EnvDTE.Properties>((name, args) => HostFake.Of<EnvDTE.Property>(new Dictionary<string, object> { { "get_Value", values[(string)args[0]] } }));
            var configuration = HostFake.Of<EnvDTE.Configuration>(new Dictionary<string, object> { { "get_Properties", properties } });
            var project = HostFake.Of<EnvDTE.Project>(new Dictionary<string, object>
            {
                { "get_FullName", Path.Combine(folder, "Shop.csproj") },
                { "get_Properties", properties },
                { "get_ConfigurationManager", HostFake.Of<EnvDTE.ConfigurationManager>(new Dictionary<string, object> { { "get_ActiveConfiguration", configuration } }) },
            });

            // With no built Shop.dll at the configured output path, the lookup finds no entity set
            // and returns null.
            Assert.Null(new InsertBlazorCode.PropertyClass.ModelProperty(project).GetEntitySet("Shop.Data.ShopContext", "Shop.Models.Order"));
        }
    }
}
