namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNet.Scaffolding;
    using Syncfusion.Blazor.Scaffolding.PropertyClass;

    /// <summary>
    /// Contains the class ChartScaffolder.
    /// </summary>
    internal class ChartScaffolder
    {
        #region Declaration

        /// <summary>
        /// Contains the propertyList.
        /// </summary>
        public static List<string> propertyList = new List<string>();

        /// <summary>
        /// Contains the entitySetName.
        /// </summary>
        public static string entitySetName = string.Empty;

        /// <summary>
        /// Contains the projectChecker.
        /// </summary>
        private ProjectChecker projectChecker = new ProjectChecker();
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartScaffolder"/> class.
        /// </summary>
        /// <param name="Context">Contains CodeGenerationContext.</param>
        /// <param name="viewModel">Contains the SyncfusionViewModel.</param>
        public ChartScaffolder(CodeGenerationContext Context, SyncfusionViewModel viewModel)
        {
            this.Context = Context;
            this.viewModel = viewModel;
            // propertyList is static. ChartFeatureWindow fills both axis lists from it when it
            // loads, so this constructor must run before that control is shown.
            propertyList.Clear();

            /* Mutiple context */
            ModelProperty modelProperty = new ModelProperty(SyncfusionCodeGenerator._anotherContext);
            // Properties are read through SyncfusionCodeGenerator._anotherContext, not the Context
            // argument, and only their names are kept. Throws if no model type is selected.
            propertyList = modelProperty.GetProperties(viewModel.SelectedModelType.TypeName).Properties.Select(e =>
            {
                return e.Name;
            }).ToList();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or Sets the getActionContext.
        /// </summary>
        public CodeGenerationContext Context { get; set; }

        /// <summary>
        /// Gets or Sets the SyncfusionViewModel.
        /// </summary>
        public SyncfusionViewModel viewModel { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Defines the method Parameters.
        /// </summary>
        /// <returns>Returns Parameters.</returns>
        public Dictionary<string, object> Parameters()
        {
            // Reads statics set by ChartFeatureWindow, so both axis choices and AddFeature must
            // come first; otherwise stale or empty values reach the template. "SeriesType" carries
            // the Header text and "FeatureValue" the Bottom text. NameSpace and ProjectNamespace
            // get the same value.
            return new Dictionary<string, object>
            {
                { "SeriesType", ChartFeatureWindow.headerValue },
                { "FeatureValue", ChartFeatureWindow.bottomValue },
                { "XValue", ChartFeatureWindow.xValue },
                { "YValue", ChartFeatureWindow.yValue },
                { "ControllerName", SelectModelWindow.controllerName },
                { "ViewName", SelectModelWindow.viewName },
                { "ModelType", this.viewModel.SelectedModelType.CodeType },
                { "NameSpace", ProjectExtensions.GetDefaultNamespace(this.Context.ActiveProject) },
                { "Marker", ChartFeatureWindow.marker },
                { "EntitySetName", MainWindow.entityName },
                { "DbContextType", this.viewModel.SelectedDbContextType.CodeType },
                { "ProjectNamespace", ProjectExtensions.GetDefaultNamespace(this.Context.ActiveProject) },
                { "SelectedProject", this.projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject) }
            };
        }
        #endregion
    }
}
