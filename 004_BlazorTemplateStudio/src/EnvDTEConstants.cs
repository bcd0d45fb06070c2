namespace BlazorTemplateStudio
{
   /// <summary>
   /// EnvDTEConstants.
   /// </summary>
    abstract class EnvDTEConstants
    {
        /// <summary>
        /// Gets window to display solution explorer.
        /// </summary>
        public const string vsWindowKindSolutionExplorer = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}";
    }
}
