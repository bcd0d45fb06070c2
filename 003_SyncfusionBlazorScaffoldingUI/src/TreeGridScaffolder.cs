/*
 * Builds the dictionary of values that a code template uses to generate a Tree Grid page for the
 * selected model and DbContext. The constructor first clears the shared static type lists. When
 * checkModel is true, it maps each model property to a column type and resolves the entity set
 * name; otherwise it sorts the property names into per-type static lists. Parameters() then
 * combines this instance's state with static selections held by SelectModelWindow and
 * TreeGridFeatureWindow, so those windows must have stored their choices before it is called. A
 * failed model check sets the static isCorrectModel flag and rethrows.
 */
namespace Syncfusion.Blazor.Scaffolding.UI
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EnvDTE;
    using Microsoft.AspNet.Scaffolding;
    using Microsoft.CodeAnalysis;
    using Syncfusion.Blazor.Scaffolding;
    using Syncfusion.Blazor.Scaffolding.PropertyClass;
    using Syncfusion.Blazor.Scaffolding.UI.UI;

    #endregion

    /// <summary>
    /// TreeGrid scaffolder class. Defines the TreeGridScaffolder creation using parameters.
    /// </summary>
    internal class TreeGridScaffolder
    {
        /// <summary>
        /// Supplies the service provider and active project used by GetService, GetReflectionType
        /// and Parameters.
        /// </summary>
        public CodeGenerationContext Context { get; set; }

        /// <summary>
        /// Identifying the selected values to viewmodel.
        /// </summary>
        public SyncfusionViewModel viewModel { get; set; }

        /// <summary>
        /// The Model Correct flag.
        /// </summary>
        public static bool isCorrectModel;

        /// <summary>
        /// Set by Parameters to "." or, when TreeGridFeatureWindow.headerValue is empty, to an
        /// empty string, and passed to the template under "headerDot".
        /// </summary>
        public static string headerDot;

        /// <summary>
        /// Same rule as headerDot, driven by TreeGridFeatureWindow.bottomValue and passed as
        /// "bottomDot".
        /// </summary>
        public static string bottomDot;

        /// <summary>
        /// List of string to store property.
        /// </summary>
        public static List<string> propertyList = new List<string>();

        /// <summary>
        /// Filled only by LoadModelMappingFields on the non-check path and cleared by every
        /// constructor; being static, it is shared by all instances.
        /// </summary>
        public static List<string> stringProperties = new List<string>();

        public static List<string> dateTimeProperties = new List<string>();

        public static List<string> intProperties = new List<string>();

        public static List<string> boolProperties = new List<string>();

        public static int propertyCount;

        /// <summary>
        /// Resolved only on the check path and stays empty otherwise; the template receives it as
        /// "dbContextPropertyList".
        /// </summary>
        private string entitySetName = string.Empty;

        private string propertyType = string.Empty;

        /// <summary>
        /// Maps each property name to "Number", "String", "Boolean", "DateTime", "Date" or an empty
        /// string, and is filled only when checkModel is true.
        /// </summary>
        private Dictionary<string, string> propertyTypeDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Created in both constructor branches, because Parameters reads the model properties
        /// through it again.
        /// </summary>
        private ModelProperty modelProperty;

        private ProjectChecker projectChecker = new ProjectChecker();

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridScaffolder" /> class.
        /// </summary>
        public TreeGridScaffolder(CodeGenerationContext Context, SyncfusionViewModel ViewModel, bool checkModel)
        {
            // The static type lists are reset here, so a new scaffold starts from the new model.
            stringProperties.Clear();
            dateTimeProperties.Clear();
            intProperties.Clear();
            boolProperties.Clear();
            this.Context = Context;
            this.viewModel = ViewModel;
            try
            {
                // Reset before each check, so the flag is true only after this construction has
                // failed.
                isCorrectModel = false;

                if (checkModel)
                {
                    this.modelProperty = new ModelProperty(this.Context);
                    this.entitySetName = this.modelProperty.GetEntitySet(this.viewModel.SelectedDbContextType, this.viewModel.SelectedModelType);
                    foreach (PropertyAttribute property in this.modelProperty.GetProperties(this.viewModel.SelectedModelType.TypeName).Properties)
                    {
                        // CheckboxData column property type Assigning
                        if (new[] { "int", "long", "short", "float", "double", "decimal" }.Contains(((ISymbol)property.Type).ToString().TrimEnd('?')))
                        {
                            // The trailing '?' is trimmed first, so nullable numbers map too:
                            // "double?" becomes "double" and yields Number.
                            this.propertyType = "Number";
                        }
                        else if (((ISymbol)property.Type).ToString().Contains("string"))
                        {
                            this.propertyType = "String";
                        }
                        else if (((ISymbol)property.Type).ToString().Contains("bool"))
                        {
                            this.propertyType = "Boolean";
                        }
                        else if (((ISymbol)property.Type).ToString().Contains("DateTime"))
                        {
                            this.propertyType = "DateTime";
                        }
                        else if (((ISymbol)property.Type).ToString().Contains("Date"))
                        {
                            // Reached only by type text that contains "Date" but not "DateTime";
                            // the DateTime test must stay first, because every "DateTime" text
                            // also contains "Date".
                            this.propertyType = "Date";
                        }
                        else
                        {
                            // Any other type gets an empty type string, and the template receives
                            // that empty value for the column.
                            this.propertyType = string.Empty;
                        }

                        // Dictionary.Add throws ArgumentException on a repeated name, and the
                        // catch below does not handle that exception type.
                        this.propertyTypeDictionary.Add(property.Name, this.propertyType);
                    }

                    // This check runs after the loop, so property types are collected even when no
                    // entity set is found; the exception thrown here is caught below.
                    if (this.entitySetName == null)
                    {
                        throw new System.InvalidOperationException();
                    }
                }
                else
                {
                    // The non-check path skips the entity set lookup, so entitySetName and
                    // propertyTypeDictionary stay empty.
                    this.modelProperty = new ModelProperty(this.Context);
                    IEnumerable<PropertyAttribute> modelProperties = this.modelProperty.GetProperties(this.viewModel.SelectedModelType.TypeName).Properties;
                    this.LoadModelMappingFields(modelProperties);
                }
            }
            catch (System.InvalidOperationException e)
            {
                // Lets callers see that the model was rejected; the new exception keeps only the
                // message text.
                isCorrectModel = true;
                throw new System.InvalidOperationException(e.Message.ToString());
            }
        }

        /// <summary>
        /// Sorts the model properties into the lists of their types.
        /// </summary>
        protected void LoadModelMappingFields(IEnumerable<PropertyAttribute> modelProperties)
        {
            string name = string.Empty;
            // A null sequence leaves all four lists empty.
            if (modelProperties != null)
            {
                // The tests are separate ifs rather than else-ifs, so one property joins every
                // list whose test its type matches.
                foreach (PropertyAttribute prop in modelProperties.ToList())
                {
                    name = prop.Name;
                    if (Object.Equals(((ISymbol)prop.Type).Name, typeof(string).Name))
                    {
                        stringProperties.Add(name);
                    }

                    // The Contains("int") test also catches nullable forms such as "int?" and any
                    // other type text that contains "int".
                    if (Object.Equals(((ISymbol)prop.Type).Name, typeof(int).Name) || Object.Equals(((ISymbol)prop.Type).Name, typeof(int?).Name) || ((ISymbol)prop.Type).ToString().Contains("int"))
                    {
                        intProperties.Add(name);
                    }

                    if (Object.Equals(((ISymbol)prop.Type).Name, typeof(bool).Name) || Object.Equals(((ISymbol)prop.Type).Name, typeof(bool?).Name) || ((ISymbol)prop.Type).ToString().Contains("bool"))
                    {
                        boolProperties.Add(name);
                    }

                    if (Object.Equals(((ISymbol)prop.Type).Name, typeof(DateTime).Name) || Object.Equals(prop.Type, typeof(DateTime?).Name) || ((ISymbol)prop.Type).ToString().Contains("System.DateTime"))
                    {
                        dateTimeProperties.Add(name);
                    }
                }
            }
        }

        /// <summary>
        /// GetService used to scaffold Service.
        ///</summary>
        private TService GetService<TService>()
            where TService : class
        {
            // Uses the standard IServiceProvider lookup; when the provider has no such service,
            // this returns null.
            return (TService)this.Context.ServiceProvider.GetService(typeof(TService));
        }

        /// <summary>
        /// GetReflectionType used to get reflectiontype.
        ///</summary>
        private Type GetReflectionType(string typeName)
        {
            // Asks the scaffolding IReflectedTypesService to load the named type from the active
            // project.
            return this.GetService<IReflectedTypesService>().GetType(this.Context.ActiveProject, typeName);
        }

        /// <summary>
        /// Parameters creatation, which are used in template.
        /// </summary>
        public Dictionary<string, object> Parameters()
        {
            // Both dots start as "." and are cleared only when the matching text equals the empty
            // string; a header value that is still null leaves headerDot as ".".
            headerDot = ".";
            bottomDot = ".";
            if (TreeGridFeatureWindow.headerValue == string.Empty)
            {
                headerDot = string.Empty;
            }

            if (TreeGridFeatureWindow.bottomValue == string.Empty)
            {
                bottomDot = string.Empty;
            }

            // Most entries are static fields of the two windows, so they carry whatever was
            // selected there last; "Properties" re-reads the model, and "SelectedProject" uses
            // SyncfusionCodeGenerator._anotherContext rather than this.Context.
            Dictionary<string, object> model = new Dictionary<string, object>
            {
                { "ModelType", this.viewModel.SelectedModelType.CodeType },
                { "DbContext", this.viewModel.SelectedDbContextType.CodeType },
                { "MethodName", SelectModelWindow.viewName },
                { "ControllerName", SelectModelWindow.controllerName },
                { "NameSpace", this.Context.ActiveProject.GetDefaultNamespace() },
                { "Properties", this.modelProperty.GetProperties(this.viewModel.SelectedModelType.TypeName).Properties.Select(e => e.Name).ToList() },
                { "PropertyTypes", this.propertyTypeDictionary },
                { "dbContextPropertyList", this.entitySetName },
                { "SelectedIdMapping", SelectModelWindow.selectedIdMapping },
                { "SelectedParentIdMapping", SelectModelWindow.selectedParentIdMapping },
                { "SelectedHasChildMapping", SelectModelWindow.selectedHasChildMapping },
                { "SelectedFeatureList", TreeGridFeatureWindow.selectedFeatureList },
                { "headerDot", headerDot },
                { "bottomDot", bottomDot },
                { "SelectedProject", projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject) },
                { "selectedPrimaryKey", TreeGridFeatureWindow.selectedPrimaryKey },
                { "EJ2Namespace", TreeGridFeatureWindow.Namespace },
                { "ScriptCode", TreeGridFeatureWindow.scriptCode },
                { "FeatureType", TreeGridFeatureWindow.selectedType },
                { "HeaderReplacement", TreeGridFeatureWindow.headerValue },
                { "BottomReplacement", TreeGridFeatureWindow.bottomValue },
            };
            return model;
        }
    }
}
