using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.TextTemplating;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Text template host for the T4 engine: include files, assemblies and paths are looked for
    /// beside the template file, and the output extension the template sets is kept.
    /// </summary>
    public class CustomCmdLineHost : ITextTemplatingEngineHost
    {
        /// <summary>Full path of the template being processed.</summary>
        public string TemplateFileValue;

        private string fileExtensionValue = ".txt";

        public string TemplateFile
        {
            get { return TemplateFileValue; }
        }

        /// <summary>The extension set by the template's output directive, with its dot.</summary>
        public string FileExtension
        {
            get { return fileExtensionValue; }
        }

        public IList<string> StandardAssemblyReferences
        {
            get { return new[] { typeof(Uri).Assembly.Location }; }
        }

        public IList<string> StandardImports
        {
            get { return new[] { "System" }; }
        }

        public bool LoadIncludeText(string requestFileName, out string content, out string location)
        {
            location = ResolvePath(requestFileName);
            content = File.Exists(location) ? File.ReadAllText(location) : String.Empty;
            return File.Exists(location);
        }

        public object GetHostOption(string optionName)
        {
            return optionName == "CacheAssemblies" ? (object)true : null;
        }

        public string ResolveAssemblyReference(string assemblyReference)
        {
            string candidate = ResolvePath(assemblyReference);
            return File.Exists(candidate) ? candidate : assemblyReference;
        }

        public Type ResolveDirectiveProcessor(string processorName)
        {
            throw new Exception("Directive Processor not found: " + processorName);
        }

        public string ResolvePath(string path)
        {
            if (Path.IsPathRooted(path) || String.IsNullOrEmpty(TemplateFileValue))
            {
                return path;
            }
            return Path.Combine(Path.GetDirectoryName(TemplateFileValue), path);
        }

        public string ResolveParameterValue(string directiveId, string processorName, string parameterName)
        {
            return String.Empty;
        }

        public void SetFileExtension(string extension)
        {
            fileExtensionValue = extension;
        }

        public void SetOutputEncoding(Encoding encoding, bool fromOutputDirective)
        {
            // The caller writes the output itself, with its own encoding.
        }

        public void LogErrors(CompilerErrorCollection errors)
        {
            foreach (CompilerError error in errors)
            {
                Trace.TraceError(error.ToString());
            }
        }

        /// <summary>Null: the template runs in the current application domain.</summary>
        public AppDomain ProvideTemplatingAppDomain(string content)
        {
            return null;
        }
    }
}
