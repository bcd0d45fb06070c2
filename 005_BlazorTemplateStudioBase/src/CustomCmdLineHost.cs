using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.TextTemplating;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Text template host for GenerateT4Template: the engine reads the template's includes,
    /// assemblies and output directive through it, relative to the template file.
    /// </summary>
    public class CustomCmdLineHost : ITextTemplatingEngineHost
    {
        /// <summary>
        /// Full path of the template being processed.
        /// </summary>
        public string TemplateFileValue;

        private string _fileExtension = ".txt";

        /// <summary>
        /// Extension set by the template's output directive, read after processing.
        /// </summary>
        public string FileExtension => _fileExtension;

        public string TemplateFile => TemplateFileValue;

        public IList<string> StandardAssemblyReferences => new[] { typeof(Uri).Assembly.Location };

        public IList<string> StandardImports => new[] { "System" };

        public bool LoadIncludeText(string requestFileName, out string content, out string location)
        {
            content = string.Empty;
            location = ResolvePath(requestFileName);
            if (File.Exists(location))
            {
                content = File.ReadAllText(location);
                return true;
            }
            return false;
        }

        public object GetHostOption(string optionName)
        {
            return optionName == "CacheAssemblies" ? (object)true : null;
        }

        public string ResolveAssemblyReference(string assemblyReference)
        {
            if (File.Exists(assemblyReference))
            {
                return assemblyReference;
            }
            string candidate = ResolvePath(assemblyReference);
            return File.Exists(candidate) ? candidate : assemblyReference;
        }

        public Type ResolveDirectiveProcessor(string processorName)
        {
            throw new Exception("Directive Processor not found");
        }

        public string ResolvePath(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }
            if (File.Exists(fileName) || string.IsNullOrEmpty(TemplateFile))
            {
                return fileName;
            }
            return Path.Combine(Path.GetDirectoryName(TemplateFile), fileName);
        }

        public string ResolveParameterValue(string directiveId, string processorName, string parameterName)
        {
            return string.Empty;
        }

        public void SetFileExtension(string extension)
        {
            _fileExtension = extension;
        }

        /// <summary>
        /// GenerateT4Template writes the output itself and reads neither the encoding nor the
        /// errors: a failed template shows in the engine's result.
        /// </summary>
        public void SetOutputEncoding(Encoding encoding, bool fromOutputDirective)
        {
        }

        public void LogErrors(CompilerErrorCollection errors)
        {
        }

        public AppDomain ProvideTemplatingAppDomain(string content)
        {
            return AppDomain.CurrentDomain;
        }
    }
}
