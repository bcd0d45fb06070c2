/*
 * Drives the scaffolding dialog. The constructor loads a Features.xml catalogue from a Resources
 * folder beside the executing assembly and turns each Control element into a Control item in
 * ControlList, while properties backed by RaisePropertyChanged expose visibility, header text, tab
 * index and colour to WPF bindings. Lazily created RelayCommands open help and support links
 * through the shell. ModelTypes and DbContexts search the code model of the active project and the
 * projects it references, caching the scan in _allTypes so later reads reuse it. Several fields
 * are static, so the selection and button-enable flags are shared by every instance.
 */
#region Namespaces
using System;
using Microsoft.AspNet.Scaffolding;
using EnvDTE;
using Microsoft.AspNet.Scaffolding.EntityFramework;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using EnvDTE80;
using System.Linq;
using System.Windows.Media;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using Microsoft.VisualStudio.Shell;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Diagnostics;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using Image = System.Windows.Controls.Image;
using System.Windows.Input;
#endregion

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    public class SyncfusionViewModel : INotifyPropertyChanged
    {        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncfusionViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public SyncfusionViewModel(CodeGenerationContext context)
        {
            ControlList = new ObservableCollection<Control>();
            Context = context;
            _tabSelectedIndex = 0;
            // assemblyPath is a field initializer, so it is already set when the constructor body
            // runs. A missing or malformed Features.xml makes XDocument.Load throw out of the
            // constructor, since only the parsing step below catches exceptions.
            XDocument featureData = XDocument.Load(this.assemblyPath + "\\Resources\\" + "Features.xml");
            // Also fills ControlListFeatures, so after construction ControlList and
            // ControlListFeatures refer to the same collection.
            ControlList = GetProductListWithFeatures_SampleCreator(featureData);
        }

        /// <summary>
        /// Path.GetDirectoryName drops the file name from the assembly's CodeBase URI, and
        /// Uri.LocalPath turns the rest into a local directory path, which the constructor joins
        /// with Resources\Features.xml.
        /// </summary>
        private string assemblyPath = new System.Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();
        #endregion

        #region Global Variable
        /// <summary>
        /// Static: the selected control name is shared by every instance and lives as long as the
        /// loaded type. It is exposed through SelectedControlItem.
        /// </summary>
        private static string _selectedControlItem = string.Empty;
        private Visibility _nextButtonVisibility = Visibility.Collapsed;
        private Visibility _modelClassTooltipVisibility = Visibility.Collapsed;
        private Visibility _modelMappingVisibility = Visibility.Collapsed;
        private Visibility _backButtonVisibility = Visibility.Collapsed;
        private Visibility _addButtonVisibility = Visibility.Collapsed;
        private Visibility _hierarchyRelationMappingVisibility = Visibility.Collapsed;
        private string _windowHeaderText = "Syncfusion UI Scaffolder";
        /// <summary>
        /// Static flags without change notification. IsNextButtonEnable and IsAddButtonEnable read
        /// and write them directly, so the values are shared state read on demand, not pushed to
        /// bindings.
        /// </summary>
        private static bool isSelectButtonEnable = false;
        private static bool isAddButtonEnable = false;
        private static bool isNextButtonEnable = false;

        /// <summary>
        /// Static list shared by all instances. Changes to its contents are announced only through
        /// the collection's own events.
        /// </summary>
        public static ObservableCollection<string> ComboBoxItemsList = new ObservableCollection<string>();
        /// <summary>
        /// Parsed once per instance from a hex colour string by BrushConverter, then replaceable
        /// through InvalidColor.
        /// </summary>
        private Brush _invalidColor = (Brush)new BrushConverter().ConvertFromString("#C4CED7");
        #endregion

        #region Properties

        public ObservableCollection<Control> ControlList { get; set; }
        /// <summary>
        /// Public field written directly by the constructor, which raises no notification. Writes
        /// through TabSelectedIndex do notify.
        /// </summary>
        public int _tabSelectedIndex;
        private Visibility _selectButtonVisibility;
        private Visibility _datasourceItemsVisibility;
        public Brush InvalidColor
        {
            get { return _invalidColor; }
            set
            {
                _invalidColor = value;
                this.RaisePropertyChanged("InvalidColor");
            }
        }

        public Visibility DatasourceItemsVisibility
        {
            get { return _datasourceItemsVisibility;  }
            set
            {
                _datasourceItemsVisibility = value;
                this.RaisePropertyChanged("DatasourceItemsVisibility");
            }
        }

        public string WindowHeaderText
        {
            get { return _windowHeaderText; }
            set
            {
                _windowHeaderText = value;
                this.RaisePropertyChanged("WindowHeaderText");
            }
        }

        /// <summary>
        /// Rebuilt by GetProductListWithFeatures_SampleCreator on each call and returned from it.
        /// </summary>
        public ObservableCollection<Control> ControlListFeatures { get; set; }

        public int TabSelectedIndex
        {
            get { return _tabSelectedIndex; }
            set
            {
                _tabSelectedIndex = value;
                this.RaisePropertyChanged("TabSelectedIndex");
            }
        }

        public Visibility ModelClassTooltipVisibility
        {
            get { return _modelClassTooltipVisibility; }
            set
            {
                _modelClassTooltipVisibility = value;
                this.RaisePropertyChanged("ModelClassTooltipVisibility");
            }
        }
        /// <summary>
        /// Plain auto-properties. Assigning them raises no PropertyChanged, so a bound view does
        /// not see later changes.
        /// </summary>
        public Visibility ModelMappingVisibility { get; set; }
        public Visibility HierarchyRelationMappingVisibility { get; set; }
        #endregion

        /// <summary>
        /// Static, so a value set here is visible to every instance.
        /// </summary>
        public static string SelectedControlItem
        {
            get { return _selectedControlItem; }
            set { _selectedControlItem = value; }
        }

        #region Commands

        private RelayCommand _nextButtonCommand;
        private RelayCommand _backButtonCommand;
        private RelayCommand _selectButtonCommand;
        private RelayCommand _addButtonCommand;
        private RelayCommand _cancelButtonCommand;
        private RelayCommand _helpButtonCommand;
        private RelayCommand _supportButtonCommand;
        private RelayCommand _suggestFeatureButtonCommand;
        private RelayCommand _whatNewButtonCommand;
        private RelayCommand _onlineDemosCommand;
        private RelayCommand _serviceUrlButtonCommand;

        /// <summary>
        /// Help Button Command.
        /// </summary>
        public ICommand HelpButtonCommand
        {
            get
            {
                // Created on the first read and reused afterwards. Every help-style command shares
                // HelpButtonCommandCanExecute as its predicate.
                if (this._helpButtonCommand == null)
                {
                    this._helpButtonCommand = new RelayCommand(HelpButtonClicked, HelpButtonCommandCanExecute);
                }

                return this._helpButtonCommand;
            }
        }

        /// <summary>
        /// Support Button Command.
        /// </summary>
        public ICommand SupportButtonCommand
        {
            get
            {

                if (this._supportButtonCommand == null)
                {
                    this._supportButtonCommand = new RelayCommand(SupportButtonClicked, HelpButtonCommandCanExecute);
                }

                return this._supportButtonCommand;
            }
        }

        /// <summary>
        /// Suggest Feature Button Command.
        /// </summary>
        public ICommand SuggestFeatureButtonCommand
        {
            get
            {

                if (this._suggestFeatureButtonCommand == null)
                {
                    this._suggestFeatureButtonCommand = new RelayCommand(SuggestFeatureButtonClicked, HelpButtonCommandCanExecute);
                }

                return this._suggestFeatureButtonCommand;
            }
        }

        /// <summary>
        /// What New Button Command.
        /// </summary>
        public ICommand WhatNewButtonCommand
        {
            get
            {

                if (this._whatNewButtonCommand == null)
                {
                    this._whatNewButtonCommand = new RelayCommand(WhatNewButtonClicked, HelpButtonCommandCanExecute);
                }

                return this._whatNewButtonCommand;
            }
        }

        /// <summary>
        /// Online Demos Button Command.
        /// </summary>
        public ICommand OnlineDemosCommand
        {
            get
            {

                if (this._onlineDemosCommand == null)
                {
                    this._onlineDemosCommand = new RelayCommand(OnlineDemoButtonClicked, HelpButtonCommandCanExecute);
                }

                return this._onlineDemosCommand;
            }
        }

        /// <summary>
        /// Service Url Button Command.
        /// </summary>
        public ICommand ServiceUrlButtonCommand
        {
            get
            {

                if (this._serviceUrlButtonCommand == null)
                {
                    this._serviceUrlButtonCommand = new RelayCommand(ServiceUrlButtonClicked, HelpButtonCommandCanExecute);
                }

                return this._serviceUrlButtonCommand;
            }
        }

        /// <summary>
        /// Defines whether the help button can execute command
        /// </summary>
        /// <returns></returns>
        private bool HelpButtonCommandCanExecute()
        {
            // Always true, so these buttons are never disabled by their commands. Because a
            // predicate is supplied, CanExecuteChanged subscriptions still go to
            // CommandManager.RequerySuggested.
            return true;
        }

        /// <summary>
        /// Help Button click.
        /// </summary>
        private void HelpButtonClicked()
        {
            string link = string.Empty;
            link = "https://docs.vendor.example/documentation/visual-studio-integration/visual-studio-extensions/scaffolding/";
            // Process.Start with a link asks the shell to open it in its default handler. If that
            // throws, the link is passed as an argument to iexplore.exe. An exception from that
            // second start is not caught and leaves the handler.
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }
        }

        /// <summary>
        /// Support Button click.
        /// </summary>
        private void SupportButtonClicked()
        {
            string link = string.Empty;
            link = "https://www.vendor.example/support/incidents/newincident";
            // Same two-step open as HelpButtonClicked: shell first, then iexplore.exe when the
            // shell start throws.
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }
        }

        /// <summary>
        /// Suggest Feature click.
        /// </summary>
        private void SuggestFeatureButtonClicked()
        {
            string link = string.Empty;
            link = "https://www.vendor.example/feedback";
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }
        }

        /// <summary>
        /// What New Button click.
        /// </summary>
        private void WhatNewButtonClicked()
        {
            string link = string.Empty;
            link = "https://www.vendor.example/products/whatsnew";
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }
        }

        /// <summary>
        /// Online Demo Button click.
        /// </summary>
        private void OnlineDemoButtonClicked()
        {
            string link = string.Empty;
            link = "https://demos.vendor.example/";
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }
        }

        /// <summary>
        /// Service Url Button click.
        /// </summary>
        private void ServiceUrlButtonClicked()
        {
            string link = string.Empty;
            link = "https://www.vendor.example/kb/10346/how-to-create-pdf-viewer-web-service-application-in-asp-net-core";
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }
        }

        #endregion

        /// <summary>
        /// Static pass-through to isNextButtonEnable; no PropertyChanged is raised.
        /// </summary>
        public static bool IsNextButtonEnable
        {

            get { return isNextButtonEnable; }
            set { isNextButtonEnable = value; }
        }

        public static bool IsAddButtonEnable
        {

            get { return isAddButtonEnable; }
            set { isAddButtonEnable = value; }
        }

        #region Get all items of selected product  
        /// <summary>
        /// Builds ControlListFeatures from every Control element at any depth in doc. It reads
        /// Name, using an empty string when the attribute is absent, plus optional Description and
        /// IconPath. A control named scheduler in any letter case is dropped unless ProjectChecker
        /// reports the active project of SyncfusionCodeGenerator._anotherContext as ServerSide. Any
        /// exception is shown in a message box and the list built so far is returned, so a failure
        /// part way keeps the earlier controls.
        /// </summary>
        public ObservableCollection<Control> GetProductListWithFeatures_SampleCreator(XDocument doc)
        {

            try
            {
                this.ControlListFeatures = new ObservableCollection<Control>();
                foreach (XElement e in doc.Descendants(XName.Get("Control")))
                {
                    // Name defaults to string.Empty, so the ToLower call below never sees null.
                    Control cc = new Control() { Name = e.Attribute(XName.Get("Name")) != null ? e.Attribute(XName.Get("Name")).Value.ToString() : string.Empty };
                    if (e.Attribute(XName.Get("Description")) != null)
                    {
                        cc.Description = e.Attribute(XName.Get("Description")).Value.ToString();
                    }
                    if (e.Attribute(XName.Get("IconPath")) != null)
                    {
                        cc.IconPath = e.Attribute(XName.Get("IconPath")).Value.ToString();
                    }
                    this.ControlListFeatures.Add(cc);
                    // Each control is added first and removed afterwards if it is excluded. The
                    // ProjectChecker query runs again for every element.
                    var projectChecker = new ProjectChecker();
                    // Example: Name="Scheduler" lowercases to scheduler and is removed when
                    // SelectedProject returns any value other than ServerSide. Every other name is
                    // kept whatever the project type.
                    if (projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject) != "ServerSide" && cc.Name.ToLower().Equals("scheduler"))
                    {
                        this.ControlListFeatures.Remove(cc);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return this.ControlListFeatures;
        }
        #endregion
        
        #region Inherited class derived
        /// <summary>
        /// Entity candidates: the cached AllTypes filtered by IsValidWebProjectEntityType. Where is
        /// deferred, so the filter runs again on each enumeration.
        /// </summary>
        public IEnumerable<SyncfusionModelType> ModelTypes
        {
            get {
                return AllTypes.Where(m => m.CodeType.IsValidWebProjectEntityType()); 
            }
        }

        /// <summary>
        /// Accepts both types that pass IsValidDbContextType and types derived from
        /// Microsoft.EntityFrameworkCore.DbContext.
        /// </summary>
        public IEnumerable<SyncfusionModelType> DbContexts
        {
            get
            {
                return AllTypes.Where(m => m.CodeType.IsValidDbContextType() || IsValidDbContextCoreType(m.CodeType));
            }
        }



        /// <summary>
        /// Returns project.Name first, then one name per ProjectReference element matched in the
        /// project file text. Each Include path is split on backslashes, the last segment is kept
        /// and .csproj is removed. For example, Include="..\Data\Data.csproj" gives Data. Duplicate
        /// references produce duplicate names.
        /// </summary>
        public List<string> GetDependencyProjects(string projectFileContent, Project project)
        {
            List<string> projectNames = new List<string>();
            projectNames.Add(project.Name);
            // '.' does not cross line breaks, and the pattern needs /> right after optional
            // whitespace, so only self-closing elements on a single line match. References written
            // with child elements are not collected.
            MatchCollection results = Regex.Matches(projectFileContent, "<ProjectReference\\s*Include=\"(.*)\"\\s*/>");
            foreach (Match match in results)
            {
                projectNames.Add((match.Groups[1].Value.Split('\\'))[(match.Groups[1].Value.Split('\\')).Length - 1].Replace(".csproj", string.Empty));
            }
            return projectNames;
        }
        /// <summary>
        /// Scans once per instance: the first read fills _allTypes, and later reads return it. Code
        /// added to the solution after that first read is not seen.
        /// </summary>
        private IEnumerable<SyncfusionModelType> AllTypes
        {
            get
            {
                DTE dte = (DTE)Context.ServiceProvider.GetService(typeof(DTE));
                if(_allTypes == null)
                {
                    List<SyncfusionModelType> modeltypes = new List<SyncfusionModelType>();
                    Project activeProject = Context.ActiveProject;
                    ICodeTypeService codeTypeService = (ICodeTypeService)Context.ServiceProvider.GetService(typeof(ICodeTypeService));
                    // Reads the active project's file from disk to learn which projects it
                    // references. Only those projects and the active project itself are scanned
                    // below.
                    var fileContent = File.ReadAllText(activeProject.FullName);
                    List<string> projectNames = GetDependencyProjects(fileContent, activeProject);
                    foreach (Project project in ((_Solution)dte.Solution).Projects)
                    {
                        // Projects of this kind are not scanned directly. Instead, the SubProject
                        // of each of their items is checked one level down.
                        if (project.Kind != "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                        {
                            // Skips the Miscellaneous Files pseudo-project, projects without a
                            // file path and projects outside projectNames.
                            if (project.Name != "Miscellaneous Files" && !string.IsNullOrEmpty(project.FullName) && projectNames.Contains(project.Name))
                            {
                                IEnumerable<CodeType> value = GetAllCodeTypes(project, ".cs");
                                // Sorting happens per project, so the combined list is grouped by
                                // project and ordered by DisplayName only within each group.
                                modeltypes.AddRange(value.Select(codeType => new SyncfusionModelType(codeType)).ToList().OrderBy(o => o.DisplayName).ToList());
                            }
                        }
                        else
                        {
                            foreach (ProjectItem item in project.ProjectItems)
                            {
                                Project subProject = item.SubProject;
                                if (subProject != null && subProject.Name != "Miscellaneous Files" && !string.IsNullOrEmpty(subProject.FullName) && projectNames.Contains(subProject.Name))
                                {
                                    IEnumerable<CodeType> value = GetAllCodeTypes(subProject, ".cs");
                                    modeltypes.AddRange(value.Select(codeType => new SyncfusionModelType(codeType)).ToList().OrderBy(o => o.DisplayName).ToList());
                                }
                            }
                        }
                    }
                    _allTypes = modeltypes;
                }
                
                return _allTypes;
            }
        }

        /// <summary>
        /// Collects distinct types, compared by FullName, from every item whose file extension
        /// equals extension. The == comparison is ordinal, so .CS does not match .cs. Types come
        /// from the direct members of top-level namespaces and from top-level classes; nested
        /// namespaces are not descended into. A failure while reading one item's code model skips
        /// only the rest of that item.
        /// </summary>
        private IEnumerable<CodeType> GetAllCodeTypes(Project project, string extension)
        {
            List<CodeType> allTypes = new List<CodeType>();
            foreach (var item in GetProjectItems(project.ProjectItems).Where(v => Path.GetExtension(v.Name) == extension))
            {
                try
                {
                    FileCodeModel model = item.FileCodeModel;
                    if (model != null)
                    {
                        foreach (CodeElement codeElement in model.CodeElements)
                        {
                            if (codeElement is CodeNamespace)
                            {
                                foreach (var member in (codeElement as CodeNamespace).Members)
                                {
                                    {
                                        CodeType type = member as CodeType;
                                        // Keeps the first type seen with a given FullName and
                                        // ignores later ones. The linear FirstOrDefault search
                                        // makes this quadratic in the number of types.
                                        if (IsValidCodeType(type) && allTypes.FirstOrDefault(t => t.FullName == type.FullName) == null)
                                        {
                                            allTypes.Add(type);
                                        }
                                    }
                                }
                            }
                            else if (codeElement is CodeModel || codeElement is CodeClass)
                            {
                                {
                                    CodeType type = codeElement as CodeType;
                                    if (IsValidCodeType(type) && allTypes.FirstOrDefault(t => t.FullName == type.FullName) == null)
                                    {
                                        allTypes.Add(type);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return allTypes.AsEnumerable();
        }

        /// <summary>
        /// Returns false for null, which covers namespace members that are not CodeTypes, and for
        /// types whose Namespace has the name AspNetCore. Every other type passes.
        /// </summary>
        private bool IsValidCodeType(CodeType codeType)
        {
            bool isValidCodeType = true;
            if (codeType == null)
            {
                isValidCodeType = false;
            }
            else if (codeType.Namespace != null && codeType.Namespace.Name == "AspNetCore")
            {
                isValidCodeType = false;
            }
            return isValidCodeType;
        }

        /// <summary>
        /// Flattens a ProjectItems tree depth first, listing each item before its descendants. An
        /// item with a SubProject contributes that project's items instead of its own children.
        /// </summary>
        private IEnumerable<ProjectItem> GetProjectItems(ProjectItems projectItems)
        {
            var allItems = new List<ProjectItem>();
            foreach (ProjectItem item in projectItems)
            {
                allItems.Add(item);
                if (item.SubProject != null)
                {
                    foreach (ProjectItem item1 in GetProjectItems(item.SubProject.ProjectItems))
                    {
                        allItems.Add(item1);
                    }
                }
                else
                {
                    foreach (ProjectItem item1 in GetProjectItems(item.ProjectItems))
                    {
                        allItems.Add(item1);
                    }
                }
            }
            return allItems;
        }
        #endregion

        #region Global Variables for ModelClass & DatabindingPage
        public SyncfusionModelType SelectedModelType { get; set; }
        public SyncfusionModelType SelectedDbContextType { get; set; }
        public CodeGenerationContext Context { get; private set; }
        /// <summary>
        /// Checks ancestry by full type name through IsDerivedType.
        /// </summary>
        public static bool IsValidDbContextCoreType(EnvDTE.CodeType codeType)
        {
            return codeType.IsDerivedType("Microsoft.EntityFrameworkCore.DbContext");
        }
        /// <summary>
        /// Null until AllTypes first runs, and never reset afterwards.
        /// </summary>
        private IEnumerable<SyncfusionModelType> _allTypes;
        /// <summary>
        /// Static names shared across all instances.
        /// </summary>
        public static string viewName;
        public static string controllerName;

        #endregion

        #region INotifyPropertyChanged Method Implementation

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so an unsubscribe between the null check and the
        /// call cannot lead to invoking a null handler.
        /// </summary>
        protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// If the Specified PropertyName is present then PropertyChanged is fired.
        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Verifies the name of the property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>     
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {

            }
        }
        #endregion

    }
}
