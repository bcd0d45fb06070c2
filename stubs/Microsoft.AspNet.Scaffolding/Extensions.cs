// Stand-in for the extension methods of Visual Studio's scaffolding framework
// (Microsoft.AspNet.Scaffolding and .EntityFramework), which NuGet does not serve.
// They do their work over the host's EnvDTE objects.
using System.Collections.Generic;
using System.Linq;
using EnvDTE;

namespace Microsoft.AspNet.Scaffolding
{
    public static class ProjectExtensions
    {
        /// <summary>The project's default namespace, from its DefaultNamespace property.</summary>
        public static string GetDefaultNamespace(this Project project)
        {
            return project.Properties.Item("DefaultNamespace").Value as string;
        }

        /// <summary>The paths of the assemblies the project references.</summary>
        public static IEnumerable<string> GetAssemblyReferences(this Project project, bool includeProjectReferences)
        {
            var vsProject = project.Object as VSLangProj.VSProject;
            if (vsProject == null)
            {
                return Enumerable.Empty<string>();
            }
            return vsProject.References.Cast<VSLangProj.Reference>()
                .Where(reference => includeProjectReferences || reference.SourceProject == null)
                .Select(reference => reference.Path)
                .Where(path => !string.IsNullOrEmpty(path))
                .ToList();
        }
    }

    public static class CodeTypeExtensions
    {
        /// <summary>True when the type or one of its base types has the given full name.</summary>
        public static bool IsDerivedType(this CodeType codeType, string baseTypeFullName)
        {
            if (codeType == null)
            {
                return false;
            }
            if (codeType.FullName == baseTypeFullName)
            {
                return true;
            }
            foreach (CodeElement baseElement in codeType.Bases)
            {
                if (baseElement is CodeType baseType && IsDerivedType(baseType, baseTypeFullName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

namespace Microsoft.AspNet.Scaffolding.EntityFramework
{
    using Microsoft.AspNet.Scaffolding;

    public static class CodeTypeExtensions
    {
        /// <summary>True for the public, non-abstract classes that can be an entity (not a DbContext).</summary>
        public static bool IsValidWebProjectEntityType(this CodeType codeType)
        {
            return codeType is CodeClass codeClass
                && codeClass.Access == vsCMAccess.vsCMAccessPublic
                && !codeClass.IsAbstract
                && !IsValidDbContextType(codeType);
        }

        /// <summary>True for the classes derived from Entity Framework's DbContext.</summary>
        public static bool IsValidDbContextType(this CodeType codeType)
        {
            return codeType is CodeClass && codeType.IsDerivedType("System.Data.Entity.DbContext");
        }
    }
}
