namespace WebProjectWizardBase
{
    /// <summary>
    /// Constants used by the wizard when it works with Visual Studio windows.
    /// </summary>
    public static class ProjectWizardConstants
    {
        public const string Log4netConfig = "Log4net.config";

        public const string ActiveWindow = "An exception has been occurred while activating the window.";

        public const string Error = "Error";

        public static class VSProjectKind
        {
            public const string vsProjectKindSolutionItems = EnvDTE.Constants.vsProjectKindSolutionItems;
        }

        public static class VSObjectKind
        {
            public const string vsViewKindTextView = EnvDTE.Constants.vsViewKindTextView;
        }
    }
}
