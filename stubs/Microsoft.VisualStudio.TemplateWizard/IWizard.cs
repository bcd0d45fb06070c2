// Stand-in for Visual Studio's template wizard interface (Microsoft.VisualStudio.TemplateWizardInterface),
// which NuGet does not serve. Visual Studio, the host, creates the wizard named in a .vstemplate's
// <WizardExtension> and calls these members; nothing here runs a template itself.
using System;
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
    public enum WizardRunKind
    {
        AsNewItem = 1,
        AsNewProject = 2,
        AsMultipleProject = 3
    }

    public interface IWizard
    {
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);
        void ProjectFinishedGenerating(Project project);
        void ProjectItemFinishedGenerating(ProjectItem projectItem);
        bool ShouldAddProjectItem(string filePath);
        void BeforeOpeningFile(ProjectItem projectItem);
        void RunFinished();
    }

    /// <summary>Thrown by a wizard to undo the template and go back to the New Project dialog.</summary>
    public class WizardBackoutException : Exception
    {
        public WizardBackoutException() { }
        public WizardBackoutException(string message) : base(message) { }
    }

    /// <summary>Thrown by a wizard to undo the template and close the New Project dialog.</summary>
    public class WizardCancelledException : Exception
    {
        public WizardCancelledException() { }
        public WizardCancelledException(string message) : base(message) { }
    }
}
