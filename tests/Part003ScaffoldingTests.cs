/*
 * Exercises the Blazor scaffolding code against a real temporary folder, with the host's project,
 * code-model and service objects replaced by HostFake instances that answer by accessor name from
 * dictionaries or lambdas. WriteProject writes a project file and a model class, compiles the
 * model with Roslyn into the output path the fake project reports, and records every path the
 * generator adds to the project. The tests read the generated pages, services and controllers back
 * from disk. They also check that a DbSet line is inserted into a context file only when needed,
 * and check project-kind and package detection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using Microsoft.AspNet.Scaffolding;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Syncfusion.Blazor.Scaffolding.PropertyClass;
using Syncfusion.Blazor.Scaffolding.UI;
using Syncfusion.Blazor.Scaffolding.UI.UI;
using Xunit;

namespace Extensions.Tests
{
    public class Part003ScaffoldingTests
    {
        /// <summary>
        /// The Property fake answers only its Value getter, returning the wrapped value.
        /// </summary>
        private static Property Value(object value) => HostFake.Of<Property>(new Dictionary<string, object> { { "get_Value", value } });

        /// <summary>
        /// Every call looks up its first argument in values and returns the result wrapped as a
        /// Property, so a name missing from the dictionary throws KeyNotFoundException.
        /// </summary>
        private static Properties PropertiesOf(Dictionary<string, object> values) => HostFake.Of<Properties>((name, args) => Value(values[(string)args[0]]));

        /// <summary>
        /// FullName is the namespace, a dot and the name, so Order in Shop.Models gives
        /// Shop.Models.Order, the name the model reader is asked for below.
        /// </summary>
        private static CodeType CodeTypeOf(string name, string nameSpace) => HostFake.Of<CodeType>(new Dictionary<string, object>
        {
            { "get_Name", name }, { "get_FullName", nameSpace + "." + name },
            { "get_Namespace", HostFake.Of<CodeNamespace>(new Dictionary<string, object> { { "get_FullName", nameSpace } }) },
        });

        /// <summary>A project folder with Shop.csproj and Models/Order.cs, built into bin/Debug/Shop.dll as Visual Studio would.</summary>
        private static (Project project, List<string> added) WriteProject(string projectFile)
        {
            // A fresh GUID folder per call keeps tests from sharing files. The folders are left in
            // the temp directory.
            string folder = Path.Combine(Path.GetTempPath(), "scaffold-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Models"));
            Directory.CreateDirectory(Path.Combine(folder, "bin", "Debug"));
            string source = "namespace Shop.Models { public class Order { public int Id { get; set; } public string Customer { get; set; } public decimal Freight { get; set; } } }";
            File.WriteAllText(Path.Combine(folder, "Models", "Order.cs"), source);
            File.WriteAllText(Path.Combine(folder, "Shop.csproj"), projectFile);
            // The model is compiled against the core library only. The DLL is written to FullPath
            // plus the configuration's OutputPath plus OutputFileName, the location the fake
            // project reports.
            CSharpCompilation.Create("Shop", new[] { CSharpSyntaxTree.ParseText(source) }, new[] { MetadataReference.CreateFromFile(typeof(object).Assembly.Location) },
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary)).Emit(Path.Combine(folder, "bin", "Debug", "Shop.dll"));
            var added = new List<string>();
            // Each call on the project's items records its first argument, the path handed to the
            // project, and returns null. So added lists the files in the order the generator adds
            // them.
            var items = HostFake.Of<ProjectItems>((name, args) => { added.Add((string)args[0]); return null; });
            var configuration = HostFake.Of<Configuration>(new Dictionary<string, object> { { "get_Properties", PropertiesOf(new Dictionary<string, object> { { "OutputPath", Path.Combine("bin", "Debug") } }) } });
            var project = HostFake.Of<Project>(new Dictionary<string, object>
            {
                { "get_FullName", Path.Combine(folder, "Shop.csproj") },
                { "get_Name", "Shop" },
                { "get_ProjectItems", items },
                { "get_Properties", PropertiesOf(new Dictionary<string, object> { { "FullPath", folder + Path.DirectorySeparatorChar }, { "OutputFileName", "Shop.dll" }, { "DefaultNamespace", "Shop" } }) },
                { "get_ConfigurationManager", HostFake.Of<ConfigurationManager>(new Dictionary<string, object> { { "get_ActiveConfiguration", configuration } }) },
            });
            return (project, added);
        }

        private static CodeGenerationContext ContextFor(Project project)
        {
            var actions = new CodeGeneratorActionsService();
            // The provider returns the actions service only when asked for
            // ICodeGeneratorActionsService, and null for every other service type.
            return new CodeGenerationContext(project, HostFake.Of<IServiceProvider>((name, args) => (Type)args[0] == typeof(ICodeGeneratorActionsService) ? actions : null));
        }

        [Fact]
        public void Grid_PageAndServiceAreGeneratedForTheModelsProperties()
        {
            var (project, added) = WriteProject("<Project Sdk=\"Microsoft.NET.Sdk.Web\"></Project>");
            var context = ContextFor(project);
            var generator = (SyncfusionCodeGenerator)new BeldeLixFactory().CreateInstance(context);

            // The model's properties as the scaffolders read them, from the project's build output.
            List<string> properties = new ModelProperty(context).GetProperties("Shop.Models.Order").Properties.Select(p => p.Name).ToList();
            // HeaderReplacement is written into the SfGrid tag, and selectedPrimaryKey marks the
            // Id column as the primary key, as the page assertions show.
            var parameters = new Dictionary<string, object>
            {
                { "ModelType", CodeTypeOf("Order", "Shop.Models") }, { "DbContext", CodeTypeOf("ShopContext", "Shop.Data") },
                { "MethodName", "Orders" }, { "ControllerName", "Order" }, { "NameSpace", project.GetDefaultNamespace() },
                { "Properties", properties }, { "dbContextPropertyList", "Orders" }, { "FeatureType", "Local Data" },
                { "HeaderReplacement", "AllowPaging=\"true\"" }, { "BottomReplacement", string.Empty }, { "selectedPrimaryKey", "Id" },
                { "SelectedIdentiesList", new List<string>() }, { "BeforeHeader", string.Empty }, { "ScriptCode", string.Empty }, { "CheckBoxValue", string.Empty },
            };
            generator.AddFiles("DataGrid", "Orders", "Order", parameters);

            string folder = Path.GetDirectoryName(project.FullName);
            string page = File.ReadAllText(Path.Combine(folder, "Pages", "Orders.razor"));
            Assert.Contains("<SfGrid @ref=\"Grid\" TValue=\"Order\" DataSource=\"@Data\" AllowPaging=\"true\">", page);
            Assert.Contains("<GridColumn Field=\"Id\" IsPrimaryKey=\"true\"></GridColumn>", page);
            Assert.Contains("<GridColumn Field=\"Freight\"></GridColumn>", page);
            Assert.Contains("return this.context.Orders.ToListAsync();", File.ReadAllText(Path.Combine(folder, "Data", "OrderService.cs")));
            // Assert.Equal also fixes the order, so the page must be added before the service.
            Assert.Equal(new[] { Path.Combine(folder, "Pages", "Orders.razor"), Path.Combine(folder, "Data", "OrderService.cs") }, added);
        }

        [Theory]
        [InlineData("DataGrid", "FeatureType")]
        [InlineData("Scheduler", "SelectedDataSource")]
        public void RemoteData_PageCallsTheControllerThatIsGenerated(string control, string dataSourceKey)
        {
            var (project, added) = WriteProject("<Project Sdk=\"Microsoft.NET.Sdk.Web\"></Project>");
            var generator = (SyncfusionCodeGenerator)new BeldeLixFactory().CreateInstance(ContextFor(project));
            var parameters = new Dictionary<string, object>
            {
                { "ModelType", CodeTypeOf("Order", "Shop.Models") }, { "DbContext", CodeTypeOf("ShopContext", "Shop.Data") },
                { "MethodName", "Orders" }, { "ControllerName", "Order" }, { "NameSpace", "Shop" }, { "EntityName", "Orders" }, { "Id", "Id" },
                { "Properties", new List<string> { "Id" } }, { "SelectedViews", new List<string> { "Week" } }, { dataSourceKey, "Remote Data" },
            };
            generator.AddFiles(control, "Orders", "Order", parameters);

            string folder = Path.GetDirectoryName(project.FullName);
            // The data manager URL is api/ followed by ControllerName, so the page calls the
            // controller that is written alongside it.
            Assert.Contains("<SfDataManager Url=\"api/Order\"", File.ReadAllText(Path.Combine(folder, "Pages", "Orders.razor")));
            Assert.Contains("public class OrderController : ControllerBase", File.ReadAllText(Path.Combine(folder, "Controllers", "OrderController.cs")));
            Assert.Equal(new[] { Path.Combine(folder, "Pages", "Orders.razor"), Path.Combine(folder, "Controllers", "OrderController.cs") }, added);
        }

        // The context gets a set for the model unless it has one already; a set for another model
        // whose name ends in the model's name doesn't count.
        [Theory]
        [InlineData("public virtual DbSet<SalesOrder> SalesOrders { get; set; }", true)]
        [InlineData("public DbSet<Shop.Models.Order> Orders {get;set;}", false)]
        public void AddEntityMetada_AddsTheSetOnlyWhenTheModelHasNone(string set, bool added)
        {
            string file = Path.Combine(Path.GetTempPath(), "context-" + Guid.NewGuid().ToString("N") + ".cs");
            // The context class is written with the set from the inline data, so the test starts
            // from a file holding either another model's set or the model's own.
            File.WriteAllText(file, "namespace Shop.Data\n{\n    public class ShopContext : DbContext\n    {\n        " + set + "\n    }\n}\n");
            CodeType dbContext = HostFake.Of<CodeType>(new Dictionary<string, object>
            {
                { "get_Name", "ShopContext" }, { "get_FullName", "Shop.Data.ShopContext" },
                { "get_Bases", HostFake.Of<CodeElements>((name, args) => new object[] { CodeTypeOf("DbContext", "Microsoft.EntityFrameworkCore") }.GetEnumerator()) },
            });
            // The fakes form a chain: the DTE's solution yields one project, whose only item
            // ShopContext.cs holds a namespace with the context type. The item's FullPath points
            // at the temporary file.
            var space = HostFake.Of<CodeNamespace>(new Dictionary<string, object> { { "get_Members", HostFake.Of<CodeElements>((name, args) => new object[] { dbContext }.GetEnumerator()) } });
            var item = HostFake.Of<ProjectItem>(new Dictionary<string, object>
            {
                { "get_Name", "ShopContext.cs" }, { "get_ProjectItems", HostFake.Of<ProjectItems>((name, args) => new object[0].GetEnumerator()) },
                { "get_FileCodeModel", HostFake.Of<FileCodeModel>(new Dictionary<string, object> { { "get_CodeElements", HostFake.Of<CodeElements>((name, args) => new object[] { space }.GetEnumerator()) } }) },
                { "get_Properties", PropertiesOf(new Dictionary<string, object> { { "FullPath", file } }) },
            });
            var project = HostFake.Of<Project>(new Dictionary<string, object> { { "get_Name", "Shop" }, { "get_Kind", "" }, { "get_ProjectItems", HostFake.Of<ProjectItems>((name, args) => new object[] { item }.GetEnumerator()) } });
            var dte = HostFake.Of<DTE>(new Dictionary<string, object> { { "get_Solution", HostFake.Of<Solution>(new Dictionary<string, object> { { "get_Projects", HostFake.Of<Projects>((name, args) => new object[] { project }.GetEnumerator()) } }) } });
            // The static _anotherContext is assigned here, so this state is visible to any other
            // code reading it in the same test run.
            SyncfusionCodeGenerator._anotherContext = new CodeGenerationContext(project, HostFake.Of<IServiceProvider>((name, args) => (Type)args[0] == typeof(DTE) ? dte : null));

            new ModelProperty(SyncfusionCodeGenerator._anotherContext).AddEntityMetada(new SyncfusionModelType(dbContext), new SyncfusionModelType(CodeTypeOf("Order", "Shop.Models")));

            // The inserted line has no spaces around the property name, so the assertion matches
            // that exact text. It is expected only in the SalesOrder case.
            Assert.Equal(added, File.ReadAllText(file).Contains("public DbSet<Shop.Models.Order>Order{get; set;}"));
        }

        /// <summary>
        /// A WebAssembly.Server package reference, or a BlazorWebAssembly project that references
        /// another project, counts as Hosted. The BlazorWebAssembly SDK alone gives WebAssembly,
        /// and the Web SDK alone gives ServerSide.
        /// </summary>
        [Theory]
        [InlineData("<Project Sdk=\"Microsoft.NET.Sdk.Web\"><ItemGroup><PackageReference Include=\"Microsoft.AspNetCore.Components.WebAssembly.Server\" Version=\"7.0.0\" /></ItemGroup></Project>", "Hosted")]
        [InlineData("<Project Sdk=\"Microsoft.NET.Sdk.BlazorWebAssembly\"><ItemGroup><ProjectReference Include=\"..\\Shared\\Shop.Shared.csproj\" /></ItemGroup></Project>", "Hosted")]
        [InlineData("<Project Sdk=\"Microsoft.NET.Sdk.BlazorWebAssembly\"></Project>", "WebAssembly")]
        [InlineData("<Project Sdk=\"Microsoft.NET.Sdk.Web\"></Project>", "ServerSide")]
        public void ProjectChecker_TellsTheKindOfBlazorProject(string projectFile, string kind)
        {
            Assert.Equal(kind, new ProjectChecker().SelectedProject(WriteProject(projectFile).project));
        }

        [Fact]
        public void PackageCheck_FindsTheCombinedPackageAndTheControlsOwn()
        {
            var (project, _) = WriteProject("<Project Sdk=\"Microsoft.NET.Sdk.Web\"><ItemGroup><PackageReference Include=\"Syncfusion.Blazor\" Version=\"24.1.41\" /></ItemGroup></Project>");
            // The generator is built directly with the factory's _info rather than through
            // CreateInstance.
            var generator = new SyncfusionCodeGenerator(ContextFor(project), BeldeLixFactory._info);

            Assert.Contains(generator.GetExistingNuGetPackageDetails(project), r => r.Key == "Syncfusion.Blazor");
            // The DataGrid control's own package is expected to be the first one reported for that
            // control.
            Assert.Equal("Syncfusion.Blazor.Grid", generator.NugetPackageDetails("DataGrid", project).FirstOrDefault().Key);
        }
    }
}
