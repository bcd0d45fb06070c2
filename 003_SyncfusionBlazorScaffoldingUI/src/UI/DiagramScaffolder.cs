/*
 * Gathers the inputs for generating diagram code. The constructor reads the selected model's
 * properties through ModelProperty and keeps the names of string-typed ones in the static
 * stringProperties. When asked, it also checks that the selected DbContext has an entity set for
 * the model, and turns a failure into an InvalidOperationException. Parameters builds the template
 * dictionary from the view model, SelectModelWindow and the static selections stored by
 * DiagramFeatureWindow, so those choices have to be made before it is called.
 */
using Microsoft.AspNet.Scaffolding;
using Microsoft.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Blazor.Scaffolding.PropertyClass;


namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// DiagramScaffolder
    /// </summary>
    public class DiagramScaffolder
    {
        private ModelProperty modelProperty;

        private SyncfusionViewModel viewModel { get; set; }

        private CodeGenerationContext Context { get; set; }

        /// <summary>
        /// Stores the properties of model
        /// </summary>
        public List<string> propertyList = new List<string>();

        /// <summary>
        /// Store EntitySetName
        /// </summary>
        private string entitySetName = string.Empty;

        private ProjectChecker projectChecker = new ProjectChecker();

        /// <summary>
        /// Stores the String Property
        /// </summary>
        public static List<string> stringProperties = new List<string>();

        /// <param name="Context">
        /// CodeGenerationContext
        /// </param>
        /// <param name="viewModel">
        /// SyncfusionViewModel
        /// </param>
        /// <param name="isCheckModel">
        /// IsCheckModel
        /// </param>
        public DiagramScaffolder(CodeGenerationContext Context, SyncfusionViewModel viewModel, bool isCheckModel)
        {
            // Cleared on each construction, so the list holds only the most recently selected
            // model's names; DiagramFeatureWindow reads it directly.
            stringProperties.Clear();
            this.Context = Context;
            this.viewModel = viewModel;
            this.modelProperty = new ModelProperty(this.Context);
            if (modelProperty != null)
            {
                foreach (PropertyAttribute item in this.modelProperty.GetProperties(viewModel.SelectedModelType.TypeName).Properties.ToList())
                {
                    string propertyName = item.Name;
                    // Matches on the short type name, which for string is "String"; properties of
                    // any other type are left out.
                    if (Equals(item.Type.Name, typeof(string).Name))
                    {
                        stringProperties.Add(propertyName);
                    }
                }
            }

            if (isCheckModel)
            {
                try
                {
                    // A null entity set is turned into an exception, so both a null result and a
                    // failed lookup end up in the catch below.
                    this.entitySetName = this.modelProperty.GetEntitySet(this.viewModel.SelectedDbContextType, this.viewModel.SelectedModelType);
                    if (this.entitySetName == null)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception ex)
                {
                    // isCorrectModel is set to true only on this failure path, and only the
                    // message is carried into the new exception.
                    isCorrectModel = true;
                    throw new InvalidOperationException(ex.Message.ToString());
                }
            }
        }

        public static bool isCorrectModel;

        public static string headerDot; 

        public static string bottomDot;

        /// <summary>
        /// Parameters
        /// </summary>
        /// <returns>
        /// Returns Dictionary values
        /// </returns>
        public Dictionary<string, object> Parameters()
        {
            // Both dots default to "." and are cleared when the matching replacement text is
            // empty; for example, headerValue "" gives headerDot "", so the template gets no
            // separator.
            headerDot = ".";
            bottomDot = ".";
            if (DiagramFeatureWindow.headerValue == string.Empty)
            {
                headerDot = string.Empty;
            }
            if (DiagramFeatureWindow.bottomValue == string.Empty)
            {
                bottomDot = string.Empty;
            }

            // EntitySetName is still the empty string when the constructor ran with isCheckModel
            // false.
            return new Dictionary<string, object>()
            {
                { "ModelType",this.viewModel.SelectedModelType.CodeType},
                { "DbContext" ,this.viewModel.SelectedDbContextType.CodeType},
                { "ViewName" ,SelectModelWindow.viewName},
                { "ControllerName" ,SelectModelWindow.controllerName},
                { "EntitySetName" ,this.entitySetName},
                { "selectedId" ,DiagramFeatureWindow.selectedId},
                { "selectedParentId" ,DiagramFeatureWindow.selectedParentId},
                { "selectedContent" ,DiagramFeatureWindow.selectedContent},
                { "headerDot",headerDot},
                { "bottomDot",bottomDot},
                { "NameSpace", this.Context.ActiveProject.GetDefaultNamespace()},
                { "selectedLayoutType" , DiagramFeatureWindow.selectedLayoutType},
                { "HeaderReplacement",DiagramFeatureWindow.headerValue },
                { "BottomReplacement",DiagramFeatureWindow.bottomValue },
                { "SelectedProject", this.projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject)},
            };
        }


        /// <summary>
        /// Stores the Properties of the class
        /// </summary>
        /// <returns>
        /// Returns the List of properties
        /// </returns>
        public List<string> GetComboBoxList()
        {
            // With no model selected, this returns the previous propertyList, which starts out
            // empty.
            if (this.viewModel.SelectedModelType != null)
            {
                this.propertyList = this.modelProperty.GetProperties(viewModel.SelectedModelType.TypeName).Properties.Select(e => e.Name).ToList();
            }
            return propertyList;
        }
    }
}
