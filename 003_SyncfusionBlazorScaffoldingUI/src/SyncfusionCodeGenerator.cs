namespace Syncfusion.Blazor.Scaffolding.UI
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using EnvDTE;
    using Microsoft.AspNet.Scaffolding;
    using Syncfusion.Blazor.Scaffolding.UI.UI;

    /// <summary>
    /// The scaffolder: shows the wizard (UI/MainWindow), then renders the chosen control's page and,
    /// for a control bound to a model, its service or controller from the scaffolder's Parameters().
    /// </summary>
    public class SyncfusionCodeGenerator : CodeGenerator
    {
        /// <summary>The context of the running scaffolding, read by the windows and scaffolders.</summary>
        public static CodeGenerationContext _anotherContext;

        /// <summary>The wizard's view model, shared by the windows and scaffolders.</summary>
        public static SyncfusionViewModel _anotherViewModel;

        /// <summary>The packages the project holds (id, version).</summary>
        public static Dictionary<string, string> existingNuGetPackageList = new Dictionary<string, string>();

        /// <summary>The packages the selected control needs (id, version).</summary>
        public static Dictionary<string, string> nugetPackageEntriesList = new Dictionary<string, string>();

        /// <summary>The individual package each control's page uses.</summary>
        private static readonly Dictionary<string, string> ControlPackages = new Dictionary<string, string>
        {
            { "DataGrid", "Syncfusion.Blazor.Grid" },
            { "Tree Grid", "Syncfusion.Blazor.TreeGrid" },
            { "Charts", "Syncfusion.Blazor.Charts" },
            { "Diagram", "Syncfusion.Blazor.Diagram" },
            { "Scheduler", "Syncfusion.Blazor.Schedule" },
            { "Rich Text Editor", "Syncfusion.Blazor.RichTextEditor" },
            { "Document Editor", "Syncfusion.Blazor.WordProcessor" },
            { "PDF Viewer", "Syncfusion.Blazor.PdfViewer" },
            { "PDF Viewer 2", "Syncfusion.Blazor.SfPdfViewer" },
        };

        public SyncfusionCodeGenerator(CodeGenerationContext context, CodeGeneratorInformation information)
            : base(context, information)
        {
            _anotherContext = context;
        }

        /// <summary>
        /// Shows the wizard; true when it was closed by Add and neither the overwrite question nor the
        /// package notice stopped it.
        /// </summary>
        public override bool ShowUIAndValidate()
        {
            CustomMessageBox.IsProceed = true;
            // The data source type that the Add button's name check reads is chosen anew in each run.
            MainWindow.selectedType = string.Empty;
            _anotherViewModel = new SyncfusionViewModel(this.Context);
            MainWindow window = new MainWindow(_anotherViewModel, this.Context);
            return window.ShowDialog() == true && CustomMessageBox.IsProceed;
        }

        /// <summary>
        /// Renders the files of the control chosen in the wizard.
        /// </summary>
        public override void GenerateCode()
        {
            string control = SyncfusionViewModel.SelectedControlItem;
            Dictionary<string, object> parameters;
            switch (control)
            {
                case "DataGrid":
                    parameters = new GridScaffolder(this.Context, _anotherViewModel).Parameters();
                    break;
                case "Tree Grid":
                    parameters = new TreeGridScaffolder(this.Context, _anotherViewModel, true).Parameters();
                    break;
                case "Charts":
                    parameters = new ChartScaffolder(this.Context, _anotherViewModel).Parameters();
                    break;
                case "Diagram":
                    parameters = new DiagramScaffolder(this.Context, _anotherViewModel, true).Parameters();
                    break;
                case "Scheduler":
                    parameters = new SchedulerScaffolder(this.Context, _anotherViewModel, true).Parameters();
                    break;
                case "Rich Text Editor":
                    parameters = new RichTextEditorScaffolder(this.Context).Parameters();
                    break;
                default:
                    // Document Editor and the PDF viewers have no model and no feature step.
                    parameters = new Dictionary<string, object>
                    {
                        { "MethodName", SelectModelWindow.viewName },
                        { "NameSpace", this.Context.ActiveProject.GetDefaultNamespace() },
                        { "ServiceUrl", SelectModelWindow.serviceUrlText },
                        { "SelectedControl", control },
                    };
                    break;
            }
            this.AddFiles(control, SelectModelWindow.viewName, SelectModelWindow.controllerName, parameters);
        }

        /// <summary>
        /// Adds Pages/{view}.razor from the control's template and, for a control bound to a model,
        /// Controllers/{controller}Controller.cs for remote data or Data/{controller}Service.cs, the
        /// files that the wizard's Add checks for name collisions. Remote data is read from the same
        /// parameter the page template reads (FeatureType or SelectedDataSource).
        /// </summary>
        public void AddFiles(string control, string viewName, string controllerName, Dictionary<string, object> parameters)
        {
            bool remoteData = parameters.Any(p => (p.Key == "FeatureType" || p.Key == "SelectedDataSource") && "Remote Data".Equals(p.Value));
            var actions = (ICodeGeneratorActionsService)this.Context.ServiceProvider.GetService(typeof(ICodeGeneratorActionsService));
            string templates = Path.Combine(Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Templates");
            actions.AddFileFromTemplate(this.Context.ActiveProject, Path.Combine("Pages", viewName + ".razor"), Path.Combine(templates, control.Replace(" ", string.Empty).Replace("PDFViewer2", "PDFViewer") + ".t4"), parameters, false);
            if (parameters.ContainsKey("ModelType"))
            {
                string kind = remoteData ? "Controller" : "Service";
                actions.AddFileFromTemplate(this.Context.ActiveProject, Path.Combine(remoteData ? "Controllers" : "Data", controllerName + kind + ".cs"), Path.Combine(templates, kind + ".t4"), parameters, false);
            }
        }

        /// <summary>
        /// The PackageReference entries of the project file (id, version).
        /// </summary>
        public Dictionary<string, string> GetExistingNuGetPackageDetails(Project project)
        {
            var packages = new Dictionary<string, string>();
            foreach (XElement reference in XDocument.Load(project.FullName).Descendants().Where(e => e.Name.LocalName == "PackageReference" && e.Attribute("Include") != null))
            {
                packages[reference.Attribute("Include").Value] = (string)reference.Attribute("Version") ?? string.Empty;
            }
            return packages;
        }

        /// <summary>
        /// The individual package the control needs (id; the caller reads no version).
        /// </summary>
        public Dictionary<string, string> NugetPackageDetails(string controlName, Project project)
        {
            var packages = new Dictionary<string, string>();
            if (ControlPackages.ContainsKey(controlName))
            {
                packages.Add(ControlPackages[controlName], string.Empty);
            }
            return packages;
        }
    }
}
