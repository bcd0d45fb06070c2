// Stand-in for Visual Studio's scaffolding host (Microsoft.AspNet.Scaffolding), which NuGet does not
// serve: the context handed to a scaffolder, the code generator and its factory, and the services a
// scaffolder asks the host for. Only the members the scaffolder calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EnvDTE;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Mono.TextTemplating;

namespace Microsoft.AspNet.Scaffolding
{
    /// <summary>What the host hands a scaffolder: the project it was started on and the host's services.</summary>
    public class CodeGenerationContext
    {
        public CodeGenerationContext(Project activeProject, IServiceProvider serviceProvider)
        {
            ActiveProject = activeProject;
            ServiceProvider = serviceProvider;
        }

        public Project ActiveProject { get; }

        public IServiceProvider ServiceProvider { get; }
    }

    /// <summary>How a scaffolder is listed in "Add New Scaffolded Item".</summary>
    public class CodeGeneratorInformation
    {
        public CodeGeneratorInformation(string displayName, string description, string author, Version version, string id)
        {
            DisplayName = displayName;
            Description = description;
            Author = author;
            Version = version;
            Id = id;
        }

        public string DisplayName { get; }

        public string Description { get; }

        public string Author { get; }

        public Version Version { get; }

        public string Id { get; }
    }

    /// <summary>A scaffolder: the host shows its UI, and when that returns true, asks it to generate.</summary>
    public abstract class CodeGenerator
    {
        protected CodeGenerator(CodeGenerationContext context, CodeGeneratorInformation information)
        {
            Context = context;
            Information = information;
        }

        public CodeGenerationContext Context { get; }

        public CodeGeneratorInformation Information { get; }

        public abstract bool ShowUIAndValidate();

        public abstract void GenerateCode();
    }

    /// <summary>Exported through MEF; the host lists its Information and asks it for a generator.</summary>
    public abstract class CodeGeneratorFactory
    {
        protected CodeGeneratorFactory(CodeGeneratorInformation information)
        {
            Information = information;
        }

        public CodeGeneratorInformation Information { get; }

        public abstract CodeGenerator CreateInstance(CodeGenerationContext context);
    }

    /// <summary>Service key of the host's code-type lookup.</summary>
    public interface ICodeTypeService
    {
    }

    /// <summary>The host's lookup of a project's types by name.</summary>
    public interface IReflectedTypesService
    {
        Type GetType(Project project, string typeName);
    }

    /// <summary>The host's file actions.</summary>
    public interface ICodeGeneratorActionsService
    {
        void AddFileFromTemplate(Project project, string outputPath, string templatePath, IDictionary<string, object> templateParameters, bool skipIfExists);
    }

    /// <summary>
    /// Renders a T4 template with the parameters (its &lt;#@ parameter #&gt; directives read them) and adds the
    /// result to the project at outputPath, relative to the project folder.
    /// </summary>
    public class CodeGeneratorActionsService : ICodeGeneratorActionsService
    {
        public void AddFileFromTemplate(Project project, string outputPath, string templatePath, IDictionary<string, object> templateParameters, bool skipIfExists)
        {
            string fullPath = Path.Combine(Path.GetDirectoryName(project.FullName), outputPath);
            if (skipIfExists && File.Exists(fullPath))
            {
                return;
            }
            var generator = new TemplateGenerator();
            if (!generator.PreprocessTemplate(templatePath, "GeneratedTemplate", "Scaffolding", File.ReadAllText(templatePath),
                out string language, out string[] references, out string code))
            {
                throw new InvalidOperationException(string.Join(Environment.NewLine, generator.Errors.Cast<object>()));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.WriteAllText(fullPath, Transform(code, references, templateParameters));
            project.ProjectItems.AddFromFile(fullPath);
        }

        /// <summary>Compiles the preprocessed template class in memory, hands it the parameters and runs it.</summary>
        private static string Transform(string code, IEnumerable<string> references, IDictionary<string, object> parameters)
        {
            var assemblies = new HashSet<string> { typeof(object).Assembly.Location, typeof(Uri).Assembly.Location, typeof(Enumerable).Assembly.Location, typeof(Project).Assembly.Location };
            assemblies.UnionWith(parameters.Values.Where(v => v != null).Select(v => v.GetType().Assembly.Location));
            assemblies.UnionWith(references.Where(File.Exists));
            var compilation = CSharpCompilation.Create("Template" + Guid.NewGuid().ToString("N"), new[] { CSharpSyntaxTree.ParseText(code) },
                assemblies.Select(a => MetadataReference.CreateFromFile(a)), new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            using (var stream = new MemoryStream())
            {
                var result = compilation.Emit(stream);
                if (!result.Success)
                {
                    throw new InvalidOperationException(string.Join(Environment.NewLine, result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error)));
                }
                Type type = Assembly.Load(stream.ToArray()).GetType("Scaffolding.GeneratedTemplate");
                object template = Activator.CreateInstance(type);
                // A parameter without a value is left out, as if not passed.
                type.GetProperty("Session").SetValue(template, parameters.Where(p => p.Value != null).ToDictionary(p => p.Key, p => p.Value));
                type.GetMethod("Initialize").Invoke(template, null);
                string text = (string)type.GetMethod("TransformText").Invoke(template, null);
                var errors = (System.CodeDom.Compiler.CompilerErrorCollection)type.GetProperty("Errors", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(template);
                if (errors.HasErrors)
                {
                    throw new InvalidOperationException(string.Join(Environment.NewLine, errors.Cast<object>()));
                }
                return text;
            }
        }
    }
}
