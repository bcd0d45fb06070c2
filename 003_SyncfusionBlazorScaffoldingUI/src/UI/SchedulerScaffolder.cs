/*
 * Collects everything the Scheduler template needs. It takes the selected model and DbContext from
 * the view model, the names and mapped field names from SelectModelWindow, and the features,
 * views, data source and header and bottom text from ScheduleFeatureWindow's static fields. The
 * constructor either resolves the entity set name for the model, throwing
 * InvalidOperationException when none is found, or sorts the model's properties by type into
 * static string, int, bool and DateTime lists. Those lists are cleared on each construction, while
 * entitySetName keeps its last resolved value when checkModel is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNet.Scaffolding;
using Microsoft.AspNet.Scaffolding.EntityFramework;
using Syncfusion.Blazor.Scaffolding;
using Syncfusion.Blazor.Scaffolding.PropertyClass;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    public class SchedulerScaffolder
    {
        public static bool isCheck = false;
        public SyncfusionViewModel viewModel { get; set; }

        public CodeGenerationContext Context { get; set; }

        public static List<string> stringProperties = new List<string>();
        public static List<string> intProperties = new List<string>();
        public static List<string> boolProperties = new List<string>();
        public static List<string> dateTimeProperties = new List<string>();
        public static string entitySetName = string.Empty;


        public Dictionary<string, object> Parameters()
        {
            // A dot is empty when its text is empty and "." otherwise. Every "Home" in the header
            // text becomes the controller name, so "Home.Index" with controller "EventsController"
            // becomes "EventsController.Index".
            string headerDot = ".";
            string bottomDot = ".";
            string headerReplacement = ScheduleFeatureWindow.headerValue;

            string bottomReplacement = ScheduleFeatureWindow.bottomValue;
            string controllerName = SelectModelWindow.controllerName;
            headerReplacement = headerReplacement.Replace("Home", controllerName);

            if (headerReplacement == string.Empty)
            {
                headerDot = string.Empty;
            }
            if (bottomReplacement == string.Empty)
            {
                bottomDot = string.Empty;
            }
            // ParamClass removes every "Controller" from the controller name and appends "Params",
            // so "EventsController" becomes "EventsParams".
            return new Dictionary<string, object>()
            {
                { "ModelType", viewModel.SelectedModelType.CodeType},
                { "DbContext", viewModel.SelectedDbContextType.CodeType},
                { "MethodName", SelectModelWindow.viewName},
                { "ControllerName", SelectModelWindow.controllerName},
                { "ParamClass", SelectModelWindow.controllerName.Replace("Controller", string.Empty) + "Params"},
                { "NameSpace", Context.ActiveProject.GetDefaultNamespace()},
                { "SelectedFeatureList", ScheduleFeatureWindow.selectedFeatureList},
                { "SelectedViews", ScheduleFeatureWindow.selectedViews },
                { "SelectedDataSource", ScheduleFeatureWindow.selectedDataSourceType},
                { "headerDot", headerDot},
                { "bottomDot", bottomDot},
                { "EntityName", entitySetName},
                { "HeaderReplacement", headerReplacement},
                { "BottomReplacement", bottomReplacement},
                { "Id", SelectModelWindow.selectedId},
                { "Subject", SelectModelWindow.selectedSubject},
                { "StartTime", SelectModelWindow.selectedStartTime},
                { "EndTime", SelectModelWindow.selectedEndTime},
                { "IsAllDay", SelectModelWindow.selectedIsAllDay},
                { "StartTimezone", SelectModelWindow.selectedStartTimezone},
                { "EndTimezone", SelectModelWindow.selectedEndTimezone},
                { "RecurrenceID", SelectModelWindow.selectedRecurrenceID},
                { "RecurrenceRule", SelectModelWindow.selectedRecurrenceRule},
                { "RecurrenceException", SelectModelWindow.selectedRecurrenceException},
                { "Location", SelectModelWindow.selectedLocation},
                { "Description", SelectModelWindow.selectedDescription},
            };
        }
        /// <param name="viewModel">
        /// The view model from the front end.
        /// </param>

        public SchedulerScaffolder(CodeGenerationContext Context, SyncfusionViewModel viewModel, bool checkModel)
        {
            // The static lists are emptied first so that properties from an earlier model do not
            // remain.
            stringProperties.Clear();
            intProperties.Clear();
            boolProperties.Clear();
            dateTimeProperties.Clear();
            this.Context = Context;
            this.viewModel = viewModel;

            ModelProperty modelProperty = new ModelProperty(this.Context);
            try
            {
                isCheck = false;
                // A construction either resolves the entity set or loads and buckets the
                // properties, never both.
                if (checkModel)
                {
                    entitySetName = modelProperty.GetEntitySet(this.viewModel.SelectedDbContextType, this.viewModel.SelectedModelType);
                    if (entitySetName == null)
                        throw new InvalidOperationException();
                }

                else
                {
                    var modelProperties = modelProperty.GetProperties(viewModel.SelectedModelType.TypeName).Properties;
                    LoadModelMappingFields(modelProperties);
                }
            }
            catch (InvalidOperationException e)
            {

                // Callers receive a new InvalidOperationException carrying only the message of the
                // caught one.
                throw new InvalidOperationException(e.Message.ToString());
            }
        }
        /// <summary>
        /// Puts each property name into at most one list, testing in the order string, int, bool,
        /// DateTime. Properties of any other type are dropped, and a null sequence leaves all lists
        /// unchanged.
        /// </summary>
        protected void LoadModelMappingFields(IEnumerable<PropertyAttribute> modelProperties)
        {
            string propertyName = string.Empty;
            if (modelProperties != null)
            {
                foreach (PropertyAttribute property in modelProperties.ToList())
                {
                    propertyName = property.Name;

                    // Non-nullable types match on their simple name. A nullable type counts when
                    // its string form contains "int", "bool" or "DateTime" and its name equals
                    // typeof(int?).Name, which is "Nullable`1", or is a substring of it; these
                    // Contains checks are case-sensitive.
                    if (Equals(property.Type.Name, typeof(string).Name))
                    {
                        stringProperties.Add(propertyName);
                    }
                    else if (Equals(property.Type.Name, typeof(int).Name) || (property.Type.ToString().Contains(("int")) && (Equals(property.Type.Name, typeof(int?).Name) || typeof(int?).Name.Contains(property.Type.Name))))
                    {
                        intProperties.Add(propertyName);
                    }
                    else if (Equals(property.Type.Name, typeof(bool).Name) || (property.Type.ToString().Contains(("bool")) && (Equals(property.Type.Name, typeof(bool?).Name) || typeof(bool?).Name.Contains(property.Type.Name))))
                    {
                        boolProperties.Add(propertyName);
                    }
                    else if (Equals(property.Type.Name, typeof(DateTime).Name) || (property.Type.ToString().Contains(("DateTime")) && (Equals(property.Type.Name, typeof(DateTime?).Name) || typeof(DateTime?).Name.Contains(property.Type.Name))))
                    {
                        dateTimeProperties.Add(propertyName);
                    }
                }
            }
        }
    }
}
