using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using EnvDTE80;
using EnvDTE;

namespace BlazorTemplateStudio
{
    /// <summary>
    /// Checks whether needed assemblies exist, either in the GAC or in an install folder.
    /// </summary>
    public class CommonValidations
    {
        /// <summary>
        /// Maintains the variable to identify whether the current project is Layout or Page project.
        /// </summary>
        private bool _isLayout;
        /// <summary>
        /// Created with every instance of this class, even when none of its members are used.
        /// </summary>
        BlazorTemplateStudioBase.ProjectWizardBase _projectWizardBase = new BlazorTemplateStudioBase.ProjectWizardBase();

        /// <summary>
        /// Determines whether a Syncfusion assembly exists.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="insatalledPath">The insatalled path.</param>
        /// <param name="index">The index.</param>
        /// <param name="assembly">The assembly.</param>
        /// <returns>
        /// 	<c>true</c> if [is syncfusion assembly exist] [the specified assembly name]; otherwise, <c>false</c>.
        /// </returns>
        public bool AssemblyExist(string assemblyName, string insatalledPath, int index, string assembly)
        {
            // Stays false for any index other than 0 when the file is missing.
            bool isFileExist = false;
            try
            {
                // Index 0 selects the GAC check and ignores insatalledPath. Any other index checks
                // the folder instead.
                if (index == 0)
                {
                    // Reflection-only loading reads metadata without running any code. If the
                    // assembly loads from outside the GAC, this is false.
                    isFileExist = Assembly.ReflectionOnlyLoad(assembly).GlobalAssemblyCache;
                }
                else if (File.Exists(insatalledPath + assemblyName + ".dll"))
                {
                    // The path is joined by plain concatenation, so insatalledPath must end with a
                    // separator. For example, "C:\lib\" plus "A" gives "C:\lib\A.dll".
                    isFileExist = true;
                }
            }
            catch
            {
                // A load failure or a bad path counts as not found instead of being thrown to the
                // caller.
                return false;
            }

            return isFileExist;
        }

        /// <summary>
        /// Gets the subdirectories containing only files.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        private IEnumerable<string> GetSubdirectoriesContainingOnlyFiles(string path)
        {
            // Returns only the leaf directories, at any depth. If the path does not exist,
            // Directory.GetDirectories throws.
            return from subdirectory in Directory.GetDirectories(path, "*", SearchOption.AllDirectories)
                   where Directory.GetDirectories(subdirectory).Length == 0
                   select subdirectory;
        }
    }
}
