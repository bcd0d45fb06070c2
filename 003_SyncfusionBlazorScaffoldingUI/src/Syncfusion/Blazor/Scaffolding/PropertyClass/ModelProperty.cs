/*
 * Reads a project's model and DbContext types for scaffolding and makes sure the context declares
 * a DbSet for the model. GetEntitySet drives the main path. AddEntityMetada finds the context's
 * source file through the Visual Studio automation model (GetDbContext, GetAllCodeTypes,
 * GetProjectItems) and adds a DbSet property by editing the text, and then the solution is cleaned
 * and rebuilt. GetProperties then builds a new Roslyn compilation from the project's sources and
 * the assemblies in its output folder, resolves each type by its dotted name, and returns its
 * properties as PropertyType and PropertyAttribute objects. The Compilation property is rebuilt on
 * every GetProperties call, so each lookup sees the output folder as it is at that moment.
 */
using EnvDTE;
using Microsoft.AspNet.Scaffolding;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Syncfusion.Blazor.Scaffolding.UI;
using Syncfusion.Blazor.Scaffolding.UI.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Syncfusion.Blazor.Scaffolding.PropertyClass
{
    /// <summary>
    /// Retrieves information about the model class's properties, such as name, whether it's a generic type, etc.
    /// </summary>
    public class ModelProperty
    {
        /// <summary>
        ///  The project compilation.
        /// </summary>
        protected Compilation Compilation { get; set; }

        /// <summary>
        ///  The Code generation context.
        /// </summary>
        public CodeGenerationContext Context { get; set; }

        /// <summary>
        ///  Initializes a new instance of the <see cref="ModelProperty"/> class with the context.
        /// </summary>
        /// <param name="context">The code generation context.</param>
        public ModelProperty(CodeGenerationContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Retrieves information about the model class's properties, such as name, whether it's a generic type, etc.
        /// </summary>
        /// <param name="TypeName">It refers to the type name of the model class. </param>
        /// <returns>A PropertyType that contains the resulting property information.</returns>
        public PropertyType GetProperties(string TypeName)
        {
            List<string> typeNames = new List<string>();
            bool? isPrimitiveType = null;
            // A new compilation is made per call, so a lookup made after a build sees the freshly
            // written output assembly.
            this.Compilation = this.GetCompilation();
            var split = TypeName.Split('.');

            INamedTypeSymbol outPut = null;
            PropertyType classType = null;
            List<PropertyAttribute> attributeChanges = new List<PropertyAttribute>();
            // Only referenced assemblies are searched, not the compilation's own source module, so
            // project types are found through the project's built output file that GetCompilation
            // adds as a reference. If several assemblies contain a match, the last one checked is
            // kept in outPut.
            foreach (var assemblySymbol in this.Compilation.SourceModule.ReferencedAssemblySymbols)
            {
                // Each assembly is searched through its first module only.
                var globalNameSpaceSymbol = assemblySymbol.Modules.FirstOrDefault().GlobalNamespace;
                int i = 0;
                // Walks the namespace chain for every segment except the last. It stops early at
                // the first segment that is not a namespace. For "A.B.Outer.Inner", A and B match,
                // Outer is not a namespace, and i is left at 2.
                for (i = 0; i < split.Length - 1; i++)
                {
                    var nameSpaceSymbol = globalNameSpaceSymbol.GetNamespaceMembers().FirstOrDefault(x => x.Name.Equals(split[i]));
                    if (nameSpaceSymbol == null)
                    {
                        break;
                    }

                    globalNameSpaceSymbol = nameSpaceSymbol;
                }

                // split[i] is the first segment that names a type. In the example above this is
                // Outer. If every namespace segment matched, i is split.Length - 1 and this is the
                // last segment.
                var outer = globalNameSpaceSymbol.GetTypeMembers().FirstOrDefault(x => x.Name.Equals(split[i]));
                if (outer != null)
                {
                    // The remaining segments are resolved as nested types. In the example, Inner
                    // is looked up inside Outer. A miss yields null, and the ?. operator carries
                    // that null through the rest of the loop.
                    for (++i; i < split.Length; i++)
                    {
                        outer = outer?.GetTypeMembers().FirstOrDefault(x => x.Name.Equals(split[i]));
                    }

                    outPut = outer;
                }
            }

            if (outPut != null)
            {
                classType = new PropertyType
                {
                    Name = outPut.Name,
                    FullName = TypeName,
                    Type = outPut,
                    Attributes = new string[] { },
                    IsGenericType = outPut.IsGenericType,
                };

                // Type.GetType only resolves types the running process can load. Project types
                // usually give null, so IsPrimitiveType falls back to false.
                Type type = Type.GetType(TypeName);
                if (type != null)
                {
                    isPrimitiveType = this.IsPrimitiveDataType(type);
                }

                classType.IsPrimitiveType = isPrimitiveType ?? false;
                classType.TypeArguments = outPut.TypeArguments.AsEnumerable();
                // GetMembers returns only the members declared on this type, so inherited
                // properties are not listed.
                foreach (IPropertySymbol property in outPut.GetMembers().OfType<IPropertySymbol>())
                {
                    var namedTypeSymbol = property.Type as INamedTypeSymbol;
                    attributeChanges.Add(new PropertyAttribute()
                    {
                        Name = property.Name,
                        Type = property.Type,
                        IsPublic = property.DeclaredAccessibility == Accessibility.Public,
                        IsReadonly = property.IsReadOnly,
                        IsArrayType = property.Type is IArrayTypeSymbol,
                        IsGenericType = namedTypeSymbol != null && namedTypeSymbol.IsGenericType,
                        Attributes = property.GetAttributes().AsEnumerable(),
                        TypeArguments = namedTypeSymbol?.TypeArguments ?? default,
                        TypeParameters = namedTypeSymbol?.TypeParameters ?? default,
                    });
                }

                classType.Properties = attributeChanges.AsEnumerable();
            }

            return classType;
        }

        /// <summary>
        /// Gets the assembly reference.
        /// </summary>
        /// <param name="project">It refers to the project.</param>
        /// <returns>The paths of the referenced .dll assemblies.</returns>
        public static IEnumerable<string> GetAssemblyReferences(Project project)
        {
            // Keeps only references whose path ends in ".dll", compared exactly as written.
            return project.GetAssemblyReferences(true).Where(x => Path.GetExtension(x) == ".dll");
        }

        /// <summary>
        /// Gets the datatype is primitive or not.
        /// </summary>
        /// <param name="t">It refers to type. </param>
        /// <returns>bool. </returns>
        public bool IsPrimitiveDataType(Type t)
        {
            // Arrays are tested recursively on their element type. For example, int[][] counts as
            // primitive because int is a value type, while string[] counts as primitive because of
            // the string check.
            return t.IsPrimitive || t.IsValueType || t == typeof(string) || (t.IsArray && this.IsPrimitiveDataType(t.GetElementType()));
        }

        private Compilation GetCompilation()
        {
            var assemblyReferenceNames = GetAssemblyReferences(this.Context.ActiveProject);
            // The project file is the first *.csproj in the project folder. If none exists,
            // FirstOrDefault gives null and XDocument.Load throws.
            var project = XDocument.Load(Directory.EnumerateFiles(Path.GetDirectoryName(this.Context.ActiveProject.FullName), "*.csproj").FirstOrDefault());
            var element = project.Root.Descendants().FirstOrDefault(x => x.Name.LocalName == "RootNamespace");
            if (element != null)
            {
                var assemblyName = element.Value;
            }

            // Reference names are matched by file name only. The set starts with the project's own
            // output file name and the Entity Framework Core assembly. For example, FullPath
            // "Proj\", OutputPath "bin\Debug\" and OutputFileName "App.dll" give "App.dll".
            HashSet<string> refNames = new HashSet<string>()
            {
                Path.GetFileName(Path.Combine(Path.Combine(this.Context.ActiveProject.Properties.Item("FullPath").Value.ToString(), this.Context.ActiveProject.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString()), this.Context.ActiveProject.Properties.Item("OutputFileName").Value.ToString())),
                "Microsoft.EntityFrameworkCore.dll"
            };
            if (assemblyReferenceNames != null)
            {
                var assemblyAllReferences = assemblyReferenceNames.Select(x => Path.GetFileName(x));
                refNames.UnionWith(assemblyAllReferences);
            }

            // Metadata references come only from files in the output folder, for example
            // "Proj\bin\Debug", whose names are in refNames. A referenced DLL that was not copied
            // there is left out of the compilation.
            var assemblyReferenceFiles = Directory.EnumerateFiles(Path.GetDirectoryName(Path.Combine(Path.Combine(this.Context.ActiveProject.Properties.Item("FullPath").Value.ToString(), this.Context.ActiveProject.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString()), this.Context.ActiveProject.Properties.Item("OutputFileName").Value.ToString())), "*.*").Where(a => refNames.Contains(Path.GetFileName(a))).Select(a => MetadataReference.CreateFromFile(a));
            var filesReference = new List<SyntaxTree>();
            // Every .cs file under the project folder, including subfolders, is parsed as a
            // separate syntax tree without any preprocessor symbols.
            var files = Directory.EnumerateFiles(Path.GetDirectoryName(this.Context.ActiveProject.FullName), "*.cs", SearchOption.AllDirectories);

            foreach (string file in files)
            {
                filesReference.Add(CSharpSyntaxTree.ParseText(File.ReadAllText(file)));
            }

            return CSharpCompilation.Create("C").AddReferences(assemblyReferenceFiles).AddSyntaxTrees(filesReference);
        }

        /// <summary>
        /// Gets the dbcontext property name for the given model object.
        /// </summary>
        /// <param name="dbContextTypeName">The dbcontext class.</param>
        /// <param name="dbModelTypeName">The model class.</param>
        /// <returns>A string.</returns>
        public string GetEntitySet(SyncfusionModelType dbContextTypeName, SyncfusionModelType dbModelTypeName)
        {
            // The DbSet is written into the context source before the build, so the rebuilt
            // assembly, and therefore GetProperties, already contains the new property.
            this.AddEntityMetada(dbContextTypeName, dbModelTypeName);
            var dTE = (EnvDTE.DTE)SyncfusionCodeGenerator._anotherContext.ServiceProvider.GetService(typeof(EnvDTE.DTE));
            // Clean and Build are both passed true, so each waits for completion before the
            // compiled output is read back.
            dTE.Solution.SolutionBuild.Clean(true);
            dTE.Solution.SolutionBuild.Build(true);
            // This returns null if the context or model type is not found; there is then no
            // entity set.
            PropertyType classobject = this.GetProperties(dbContextTypeName.TypeName);

            PropertyType type = this.GetProperties(dbModelTypeName.TypeName);
            if (classobject == null || type == null)
            {
                return null;
            }

            // The name stays empty for a generic model type, so only a property whose first type
            // argument is literally nameless could match it.
            string modelTypeName = string.Empty;

            if (type.Type is IArrayTypeSymbol)
            {
                modelTypeName = (type.Type as IArrayTypeSymbol).ElementType.Name + "[]";
            }

            if (!(type.Type as INamedTypeSymbol).IsGenericType)
            {
                modelTypeName = type.Type.Name;
            }

            // Picks the first public generic property whose first type argument has the model's
            // simple name. For example, DbSet<Order> matches model "Order".
            var property = classobject.Properties.FirstOrDefault(x => x.IsPublic && x.IsGenericType && x.TypeArguments.FirstOrDefault().Name == modelTypeName);

            if (property != null)
            {
                return property.Name;
            }
            else
            {
                // With no match, the context's first listed property is returned instead. This
                // requires the context to declare at least one property.
                return classobject.Properties.FirstOrDefault().Name;
            }
        }

        /// <summary>
        /// Gets the full path of the file that holds the given dbContext class.
        /// </summary>
        /// <param name="dbContextTypeName">It refers to the DBContext type name.</param>
        /// <returns>A string that refers to the full path of the dbContext.</returns>
        public string GetDbContext(string dbContextTypeName)
        {
            var dTE = (EnvDTE.DTE)SyncfusionCodeGenerator._anotherContext.ServiceProvider.GetService(typeof(EnvDTE.DTE));

            var activeProject = SyncfusionCodeGenerator._anotherContext.ActiveProject;

            string dbContextPath = string.Empty;

            var i = SyncfusionCodeGenerator._anotherContext.ServiceProvider.GetService(typeof(ICodeTypeService)) as ICodeTypeService;
            // Searches the solution's top-level projects and stops at the first one that yields a
            // path. If nothing is found, it returns an empty string.
            foreach (EnvDTE.Project proj in dTE.Solution.Projects)
            {
                // Projects of this kind are not searched themselves. Each of their items that
                // wraps a sub-project is searched instead.
                if (proj.Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                {
                    foreach (var item in proj.ProjectItems)
                    {
                        var itemProject = ((EnvDTE.ProjectItem)item).SubProject;
                        // Projects named "Miscellaneous Files" are skipped here and in the other
                        // branch.
                        if (itemProject != null && itemProject.Name != "Miscellaneous Files")
                        {
                            dbContextPath = this.GetAllCodeTypes(itemProject, ".cs", dbContextTypeName);
                            if (!string.IsNullOrEmpty(dbContextPath))
                            {
                                break;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(dbContextPath))
                    {
                        break;
                    }
                }
                else if (proj.Name != "Miscellaneous Files")
                {
                    dbContextPath = this.GetAllCodeTypes(proj, ".cs", dbContextTypeName);
                    if (string.IsNullOrEmpty(dbContextPath))
                    {
                        continue;
                    }

                    break;
                }
            }

            return dbContextPath;
        }

        /// <summary>
        /// Gets the file path of the given dbContext class among the project's code types.
        /// </summary>
        /// <param name="project">It refers to project.</param>
        /// <param name="extension">It refers to the file extension.</param>
        /// <param name="dbContextTypeName">It refers to the DBContext type name.</param>
        /// <returns>A string that contains the file path.</returns>
        private string GetAllCodeTypes(EnvDTE.Project project, string extension, string dbContextTypeName)
        {
            var dependencies = new Dictionary<CodeType, string>();
            // The extension comparison is exact, so ".cs" does not match ".CS".
            var _projectItems = this.GetProjectItems(project.ProjectItems).Where(v => Path.GetExtension(v.Name) == extension);
            string dbContextName = string.Empty;
            // The scan does not stop at a match, so if several files hold a matching type, the
            // path of the last one is returned.
            foreach (ProjectItem item in _projectItems)
            {
                try
                {
                    var codeModel = item.FileCodeModel;
                    if (codeModel != null)
                    {
                        // Only top-level classes and the direct members of top-level namespaces
                        // are inspected. Types nested deeper are not reached.
                        foreach (CodeElement member in codeModel.CodeElements)
                        {
                            if (member is CodeNamespace)
                            {
                                foreach (CodeElement codeElement in (member as CodeNamespace).Members)
                                {
                                    if (codeElement is CodeType codeType)
                                    {
                                        // A type qualifies when it derives from
                                        // Microsoft.EntityFrameworkCore.DbContext and its full
                                        // name equals the requested name exactly.
                                        if (this.IsValidCodeType(codeType) && codeType.IsDerivedType("Microsoft.EntityFrameworkCore.DbContext"))
                                        {
                                            if (dbContextTypeName == codeType.FullName)
                                            {
                                                dbContextName = item.Properties.Item("FullPath").Value.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                            else if (member is CodeModel || member is CodeClass)
                            {
                                var codeType = member as CodeType;
                                if (this.IsValidCodeType(codeType) && codeType.IsDerivedType("Microsoft.EntityFrameworkCore.DbContext"))
                                {
                                    if (dbContextTypeName == codeType.FullName)
                                    {
                                        dbContextName = item.Properties.Item("FullPath").Value.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return dbContextName;
        }

        /// <summary>
        /// Flattens the item tree depth-first, adding each item before its descendants. When an
        /// item wraps a sub-project, recursion continues into that sub-project's items.
        /// </summary>
        private IEnumerable<ProjectItem> GetProjectItems(ProjectItems projectItems)
        {
            List<ProjectItem> result = new List<ProjectItem>();
            foreach (ProjectItem item in projectItems)
            {
                result.Add(item);
                if (item.SubProject == null)
                {
                    foreach (ProjectItem subItem in this.GetProjectItems(item.ProjectItems))
                    {
                        result.Add(subItem);
                    }
                }
                else
                {
                    foreach (ProjectItem subItem in this.GetProjectItems(item.SubProject.ProjectItems))
                    {
                        result.Add(subItem);
                    }
                }
            }

            return result;
        }

        private bool IsValidCodeType(CodeType codeType)
        {
            if (codeType == null)
            {
                return false;
            }

            // Types whose containing namespace has the short name "AspNetCore" are rejected.
            if (codeType.Namespace != null && codeType.Namespace.Name == "AspNetCore")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Add the metadata for entity framework in the dbContext class.
        /// </summary>
        /// <param name="dbContext">The dbContext.</param>
        /// <param name="modelClass">The ModelClass.</param>
        public void AddEntityMetada(SyncfusionModelType dbContext, SyncfusionModelType modelClass)
        {
            // The path must be found. An empty result makes File.ReadAllText throw before the file
            // is changed.
            string dbContextPath = this.GetDbContext(dbContext.TypeName);
            string text = File.ReadAllText(dbContextPath);
            // Finds the context's class header: the short type name, a colon, a base list that
            // mentions DbContext, and the opening brace.
            var checkConstructor = Regex.Matches(text, @"public\s*.*\s*class\s*.*\s*" + dbContext.ShortTypeName + @"\s*:\s*.*\s*DbContext\s*.*\s*{");
            // Detects an existing public DbSet of the model's short name that is followed by a
            // braced block. If one is found, no second property is added.
            var alreadyAddedEntity = Regex.Match(text, @"public\s*.*\s*DbSet\<(.*\W)?" + modelClass.ShortTypeName + @"\s*\>(.|\n)*?\{(.|\n)*?}");
            if (!alreadyAddedEntity.Success && checkConstructor.Count != 0)
            {
                foreach (Match item in checkConstructor)
                {
                    // Only matches whose text equals the last match's text trigger an insert.
                    // Replace then inserts after every occurrence of that header text.
                    if (item.Value.Equals(checkConstructor[checkConstructor.Count - 1].Value))
                    {
                        // For model Shop.Models.Order, this adds "public
                        // DbSet<Shop.Models.Order>Order{get; set;}" on a new line directly after
                        // the class's opening brace.
                        text = text.Replace(item.Value, item.Value + Environment.NewLine + "\r\t\tpublic DbSet<" + modelClass.TypeName + ">" + modelClass.ShortTypeName + "{get; set;}");
                    }
                }
            }

            // The file is always rewritten, even when nothing was inserted.
            File.WriteAllText(dbContextPath, text);
        }
    }
}
