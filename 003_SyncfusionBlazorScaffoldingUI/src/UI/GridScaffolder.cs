namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using Microsoft.AspNet.Scaffolding;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.Runtime.CompilerServices;
    using Syncfusion.Blazor.Scaffolding.PropertyClass;
    using System.Data;

    ///<summary>
    ///Generate Scaffolding Grid template.
    ///</summary>
    #region Grid Scaffolding File Manager
    public class GridScaffolder
    {
        /// <summary>
        /// Set when the scaffolder fails to read the model.
        /// </summary>
        public static bool isCheck = false;

        /// <summary>
        /// Separator placed before the header replacement.
        /// </summary>
        public static string headerDot;

        /// <summary>
        /// Property names.
        /// </summary>
        public static List<string> propertyList = new List<string>();

        /// <summary>
        /// View name.
        /// </summary>
        public static string viewName;

        /// <summary>
        /// Separator placed before the bottom replacement.
        /// </summary>
        public static string bottomDot;

        /// <summary>
        /// Property type name.
        /// </summary>
        private string propertyType = string.Empty;

        /// <summary>
        /// Entity set name.
        /// </summary>
        private string entitySetName = string.Empty;

        /// <summary>
        /// Model property structure.
        /// </summary>
        private ModelProperty modelProperty;

        /// <summary>
        /// Dictionary property type.
        /// </summary>
        private Dictionary<string, string> propertyTypeDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Project exists or not.
        /// </summary>
        private ProjectChecker projectChecker = new ProjectChecker();

        /// <summary>
        /// Gets or sets Context.
        /// </summary>
        public CodeGenerationContext Context { get; set; }

        /// <summary>
        /// Gets or sets ViewModel.
        /// </summary>
        public SyncfusionViewModel viewModel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridScaffolder"/> class.
        /// </summary>
        /// <param name="Context">The context parameter.</param>
        /// <param name="ViewModel">The ViewModel parameter.</param>
        public GridScaffolder(CodeGenerationContext Context, SyncfusionViewModel ViewModel)
        {
            this.Context = Context;
            this.viewModel = ViewModel;
            try
            {
                // Reads the entity set and every model property once, so the template gets one
                // type per property name.
                this.modelProperty = new ModelProperty(Context);
                this.entitySetName = this.modelProperty.GetEntitySet(this.viewModel.SelectedDbContextType, this.viewModel.SelectedModelType);
                foreach (var e in modelProperty.GetProperties(viewModel.SelectedModelType.TypeName).Properties)
                {
                    // Numbers are matched on the C# keyword (nullable or not); the other types by
                    // substring of the type's text, so order decides ties.
                    if (new[] { "int", "long", "short", "float", "double", "decimal" }.Contains(e.Type.ToString().TrimEnd('?')))
                    {
                        propertyType = "Number";
                    }

                    else if (e.Type.ToString().Contains("string"))
                    {
                        propertyType = "String";
                    }

                    else if (e.Type.ToString().Contains("bool"))
                    {
                        propertyType = "Boolean";
                    }

                    else if (e.Type.ToString().Contains("DateTime"))
                    {
                        propertyType = "DateTime";
                    }

                    else if (e.Type.ToString().Contains("Date"))
                    {
                        propertyType = "Date";
                    }

                    else
                    {
                        propertyType = string.Empty;
                    }

                    // Add throws on a repeated property name, which lands in the catch below and
                    // aborts construction.
                    this.propertyTypeDictionary.Add(e.Name, propertyType);
                }
            }
            catch (Exception exc)
            {
                // The static flag stays set for later instances, since nothing here resets it to
                // false.
                isCheck = true;
                // Only the message is kept; the original exception type and stack trace are not
                // passed on.
                throw new InvalidOperationException(exc.Message.ToString());
            }
        }

        /// <summary>
        /// Function Call all parameters and returns the dictionary.
        /// </summary>
        /// <returns>Dictionary.</returns>
        public Dictionary<string, object> Parameters()
        {
            // The separators default to a dot and are cleared only when the matching replacement
            // text is empty, so an empty header or bottom value leaves no stray dot in the page.
            headerDot = ".";
            bottomDot = ".";
            // A null header or bottom value is not equal to the empty string, so it keeps the dot.
            if (GridFeatureWindow.headerValue == string.Empty)
            {
                headerDot = string.Empty;
            }
            if (GridFeatureWindow.bottomValue == string.Empty)
            {
                bottomDot = string.Empty;
            }

            // Keys are the names the page template reads, so renaming one breaks the template
            // lookup.
            return new Dictionary<string, object>
            {
                { "ModelType", this.viewModel.SelectedModelType.CodeType },
                { "DbContext", this.viewModel.SelectedDbContextType.CodeType },
                { "MethodName", SelectModelWindow.viewName },
                { "ControllerName", SelectModelWindow.controllerName },
                { "NameSpace", this.Context.ActiveProject.GetDefaultNamespace() }, // Namespace of the active project.
                { "Properties", modelProperty.GetProperties(this.viewModel.SelectedModelType.TypeName).Properties.Select(e => e.Name).ToList() },
                { "PropertyTypes", this.propertyTypeDictionary },
                { "dbContextPropertyList", this.entitySetName },
                { "SelectedProject", projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject) },
                { "SelectedFeatureList", GridFeatureWindow.selectedFeatureList },
                { "SelectedIdentiesList", GridFeatureWindow.selectedIdentityColumn },
                { "headerDot", headerDot }, // Separator before the header replacement.
                { "bottomDot", bottomDot }, // Separator before the bottom replacement.
                { "selectedPrimaryKey", GridFeatureWindow.selectedPrimaryKey },
                { "selectedPrimaryKeyType", GridFeatureWindow.selectedPrimaryKeyType },
                { "EJ2Namespace", GridFeatureWindow.Namespace },
                { "BeforeHeader", GridFeatureWindow.Editing.Replace("Home", SelectModelWindow.controllerName) },
                { "ScriptCode", GridFeatureWindow.scriptCode },
                { "FeatureType", GridFeatureWindow.selectedType },
                { "HeaderReplacement", GridFeatureWindow.headerValue },
                { "BottomReplacement", GridFeatureWindow.bottomValue },
                { "CheckBoxValue", GridFeatureWindow.checkboxValue },
            };
        }
    }

    #endregion
}
