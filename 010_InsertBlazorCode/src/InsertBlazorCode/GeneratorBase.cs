/*
 * Provides WPF command and view-model plumbing for the extension's dialogs, static configuration
 * shared for the target project, a web client that accepts compressed responses, and Roslyn-based
 * inspection of types in the current Visual Studio project. ModelProperty builds a
 * CSharpCompilation from the project's build output folder, its referenced DLLs and every .cs file
 * under the project folder. It then walks the referenced assemblies' namespaces to find a type by
 * its dotted name and lists that type's properties. GetEntitySet runs two such lookups to pick the
 * context property whose generic argument matches a model type. ViewModelBase registers core
 * services into a static provider, retrying on each construction until one setup succeeds, and
 * offers a close command that raises CloseRequest with a nullable dialog result.
 */
using EnvDTE;
using InsertBlazorCode;
using log4net;
using Microsoft.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ObleMex;


using System.Windows.Forms;
using InsertBlazorCode.Views;
using System.Windows;
using Microsoft.VisualStudio.Shell.Interop;
using System.Linq.Expressions;
using System.Diagnostics;
using NuGet;
using EnvDTE80;
using System.Windows.Forms.VisualStyles;



#region CODEGENERATOR
namespace InsertBlazorCode
{
    /// <summary>
    /// Provide information about the MyVirtualizingstackpanel.
    /// </summary>
    public class MyVirtualizingStackPanel : System.Windows.Controls.VirtualizingStackPanel
    {
        #region Public method BringIntoView(int index)
        /// <summary>
        /// Exposes the panel's protected BringIndexIntoView, so callers can scroll to an item by
        /// index even when virtualization has not yet created a container for it.
        /// </summary>
        public void BringIntoView(int index)
        {
            this.BringIndexIntoView(index);
        }
        #endregion
    }

    /// <summary>
	/// Provide information about the button CommandBinding.
	/// </summary>
	/// <remarks>
	/// This class is inherited <see cref="System.Windows.Input.ICommand"/> for creating <see cref="System.Windows.Input.ICommand"/> commands.
	/// </remarks>
    public class ButtonCommandBinding : System.Windows.Input.ICommand
    {
        #region Private variables

        /// <summary>
        /// Runs on every Execute; the command parameter is ignored.
        /// </summary>
        private readonly Action handler;
        /// <summary>
        /// Starts false, so the command reports that it cannot execute until IsEnabled is set to
        /// true.
        /// </summary>
        private bool isEnabled;
        #endregion

        /// <summary>
        /// Initializes instance of the <see cref="ButtonCommandBinding"/>.
        /// </summary>
        public ButtonCommandBinding(Action handler)
        {
            this.handler = handler;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets a boolean value that indicates whether to enable or disable.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                // Only a real change raises CanExecuteChanged, so setting the same value twice
                // notifies bound controls once.
                if (value != this.isEnabled)
                {
                    this.isEnabled = value;
                    if (this.CanExecuteChanged != null)
                        this.CanExecuteChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region ICommand Members

        #region Public Methods
        /// <summary>
        ///  Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return this.IsEnabled;
        }

        public event EventHandler CanExecuteChanged;
        #endregion

        #region Execute Method
        /// <summary>
        ///  Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            handler();
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Provide information about the relay CommandBinding.
    /// </summary>
    /// <remarks>
    /// This class is inherited <see cref="System.Windows.Input.ICommand"/> for creating <see cref="System.Windows.Input.ICommand"/> commands.
    /// </remarks>
    public class RelayCommand : System.Windows.Input.ICommand
    {
        #region Fields

        /// <summary>
        /// Null means the command can always execute; it also decides whether CanExecuteChanged
        /// subscribes to CommandManager.
        /// </summary>
        private readonly Func<bool> _canExecute;
        /// <summary>
        /// Only one of the two actions is set, depending on which constructor ran; Execute calls
        /// whichever is non-null.
        /// </summary>
        private readonly Action _execute;
        private readonly Action<object> _execute1;
        #endregion
        #region Constructors

        /// <summary>
        /// Chains to the two-argument constructor with no predicate, so this command is always
        /// enabled.
        /// </summary>
        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this._execute = execute;
            this._canExecute = canExecute;
        }

        public RelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this._execute1 = execute;
            this._canExecute = canExecute;
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// Subscribers are forwarded to CommandManager.RequerySuggested only when a predicate
        /// exists, so WPF re-queries CanExecute on input events; without a predicate the answer
        /// never changes and nothing is registered.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (this._canExecute != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (this._canExecute != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested -= value;
                }
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // A missing predicate counts as always executable.
            return this._canExecute == null || this._canExecute();
        }

        public void Execute(object parameter)
        {
            if (this._execute != null)
            {
                this._execute();
            }
            if (this._execute1 != null)
            {
                this._execute1(parameter);
            }
        }
        #endregion
    }

    /// <summary>
    /// Static fields hold the selections and the target project shared between the extension's
    /// windows; any code in the assembly can read or overwrite them, and values persist until
    /// something resets them.
    /// </summary>
    internal static class TargetProjectConfigurations
    {
        public static System.Collections.ObjectModel.ObservableCollection<ObleMex.Product> ProductFeatureDetails = null;
        public static string SelectedProductList = string.Empty;
        public static bool CreateSamples = false;
        public static ASPNETCoreVersion coreVersion = default(ASPNETCoreVersion);
        public static Project Project = null;
        public static string CloseWindowMessage = string.Empty;
        public static string SelectedProject = string.Empty;
        public static IVsOutputWindow outputWindow = null;
        public static bool IsHosted = false;
        public static string subPlatform = string.Empty;

    }

    /// <summary>
    /// Provide information about the SyncfusionWebClient decomopress.
    /// </summary>
    /// <remarks>
    /// This class is inherited to the <see cref="System.Net.WebClient"/> class for decompressing the web client.
    /// </remarks>
    internal class SyncfusionWebClient : WebClient
    {
        /// <summary>
        /// Makes HttpWebRequest advertise gzip and deflate and unpack such responses itself, so
        /// downloaded content arrives already decompressed.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address) as HttpWebRequest;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            return request;
        }
    }

    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every view model: once a construction has set up the container and registered
        /// the services, later instances skip that step.
        /// </summary>
        public static bool IsInitialized = false;

        public ViewModelBase()
        {

        }

        IIOCProvider iocProvider;
        /// <summary>
        /// Static registry filled by FetchCoreServiceTypes and read by Resolve for all view model
        /// instances.
        /// </summary>
        static ServiceProvider ServiceProvider = new ServiceProvider();

        public ViewModelBase(IIOCProvider iocProvider)
        {
            this.iocProvider = iocProvider;
            // If an earlier setup threw, IsInitialized is still false and this instance tries
            // again.
            if (!IsInitialized)
            {
                iocProvider.SetupContainer();
                FetchCoreServiceTypes();
            }
            // The close command needs the command parameter, so the Action<object> constructor is
            // used, with CanExecute as the predicate.
            _closeActivePopUpCommand = new RelayCommand(OnCloseActivePopUp, CanExecute);
        }

        RelayCommand _closeActivePopUpCommand;
        public RelayCommand CloseActivePopUpCommand { get { return _closeActivePopUpCommand; } }

        public virtual bool CanExecute()
        {
            return true;
        }

        public event EventHandler<CloseRequestEventArgs> CloseRequest;

        private static Action<IUIVisualizerService> setupVisualizer;
        public static Action<IUIVisualizerService> SetupVisualizer
        {
            get { return setupVisualizer; }
            set { setupVisualizer = value; }
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {

        }

        /// <summary>
        /// Returns what was registered for T in the shared provider; this code adds only the
        /// message box and UI visualizer services.
        /// </summary>
        protected T Resolve<T>()
        {
            return ServiceProvider.Resolve<T>();
        }

        private void FetchCoreServiceTypes()
        {
            try
            {
                // Becomes true only after both services are added and the visualizer hook has run;
                // any exception leaves it false, so the next construction retries.
                IsInitialized = false;
                var MessageBoxService = iocProvider.GetTypeFromContainer<IMessageBoxService>();
                ServiceProvider.Add(typeof(IMessageBoxService), MessageBoxService);

                var UIVisualizerService = iocProvider.GetTypeFromContainer<IUIVisualizerService>();
                ServiceProvider.Add(typeof(IUIVisualizerService), UIVisualizerService);
                // Optional static hook for configuring the visualizer service once it exists; it
                // must be assigned before setup succeeds, or it is never called.
                if (SetupVisualizer != null)
                    SetupVisualizer(UIVisualizerService);

                IsInitialized = true;
            }
            catch (Exception )
            {
            }
        }

        #region CloseRequest
        public void OnCloseActivePopUp(object param)
        {
            // A boxed bool passes straight through. Otherwise the text form is parsed: "False"
            // gives false, while null, "yes" or any other unparsable value closes with true.
            if (param is bool?)
                RaiseCloseRequest((bool?)param);
            else
            {
                bool iPropertyValue = true;
                if (bool.TryParse(param?.ToString(), out iPropertyValue))
                    RaiseCloseRequest(iPropertyValue);
                else
                    RaiseCloseRequest(true);
            }
        }

        public virtual void RaiseCloseRequest()
        {
            // Copying the delegate first keeps a subscriber removed between the check and the call
            // from nulling the local; handler exceptions are discarded, so raising a close never
            // throws into the caller.
            EventHandler<CloseRequestEventArgs> handler = CloseRequest;

            if (handler != null)
            {
                try { handler(this, new CloseRequestEventArgs(null)); }
                catch (Exception ) { }
            }
        }

        public virtual void RaiseCloseRequest(bool? dialogResult)
        {
            EventHandler<CloseRequestEventArgs> handler = CloseRequest;

            if (handler != null)
            {
                try { handler(this, new CloseRequestEventArgs(dialogResult)); }
                catch (Exception ) { }
            }
        }
        #endregion

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Calls to this method are compiled only into DEBUG builds.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG"), System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            System.ComponentModel.PropertyDescriptor prop = System.ComponentModel.TypeDescriptor.GetProperties(this)[propertyName];
        }
    }

    public class UICompletedEventArgs : System.EventArgs
    {
        public object State { get; set; }

        public bool? Result { get; set; }
    }

    public class CloseRequestEventArgs : System.EventArgs
    {
        public bool? Result { get; private set; }

        /// <summary>
        /// Internal constructor, so only this assembly creates close-request arguments.
        /// </summary>
        internal CloseRequestEventArgs(bool? result)
        {
            Result = result;
        }
    }
}
#endregion

namespace InsertBlazorCode.PropertyClass
{
    /// <summary>
    /// Inspects types of an EnvDTE project through Roslyn; each GetProperties call rebuilds the
    /// compilation from disk, so results reflect the project's last build output and its current
    /// source files.
    /// </summary>
    public class ModelProperty
    {
        protected Compilation Compilation { get; set; }

        public EnvDTE.Project project { get; set; }

        public ModelProperty(EnvDTE.Project context)
        {
            project = context;
        }

        public PropertyType GetProperties(string TypeName)
        {
            try
            {
                List<string> modelProperty = new List<string>();
                bool? IsPrimitiveType = null;
                Compilation = GetCompilation();
                // Example: "Shop.Models.Order.Line" walks namespaces Shop and Models; when Order
                // is not a namespace the walk stops there, Order is looked up as a type and Line
                // as a type nested in it.
                string[] parts = TypeName.Split(new char[] { '.' });
                PropertyType propertyType = null;
                List<PropertyAttribute> propertyAttributes = new List<PropertyAttribute>();
                INamedTypeSymbol className = null;
                // Every referenced assembly is searched, and a later assembly with a match
                // replaces an earlier one, so the last hit wins.
                foreach (var asm in Compilation.SourceModule.ReferencedAssemblySymbols)
                {
                    INamespaceSymbol space = asm.Modules.FirstOrDefault().GlobalNamespace;

                    int i = 0;
                    // Stops at the last segment or at the first segment that is not a child
                    // namespace; i then indexes the segment to look up as a type.
                    for (; i < parts.Length - 1; ++i)
                    {
                        var namespaceMember = space.GetNamespaceMembers().FirstOrDefault(x => x.Name.Equals(parts[i]));
                        if (null == namespaceMember)
                            break;
                        space = namespaceMember;
                    }

                    var type = space.GetTypeMembers().FirstOrDefault(x => x.Name.Equals(parts[i]));
                    if (null != type)
                    {
                        for (++i; i < parts.Length; ++i)
                        {
                            // A missing nested type makes type null, and it stays null through the
                            // remaining segments.
                            type = type != null ? type.GetTypeMembers().FirstOrDefault(x => x.Name.Equals(parts[i])) : null;
                        }
                        className = type;
                    }
                }
                if (className != null)
                {
                    propertyType = new PropertyType()
                    {
                        Name = className.Name,
                        FullName = TypeName,
                        Type = className,
                        Attributes = new string[] { },
                        IsGenericType = className.IsGenericType,
                    };
                    // Type.GetType finds only types loadable in the extension's own process; for
                    // the project's own types it returns null, and IsPrimitiveType then falls back
                    // to false.
                    Type type = Type.GetType(TypeName);
                    IsPrimitiveType = type == null ? (bool?)null : IsPrimitiveDataType(type);
                    propertyType.IsPrimitiveType = IsPrimitiveType.GetValueOrDefault();
                    propertyType.TypeArguments = className.TypeArguments;
                    // Only properties declared on the type itself are listed, private ones
                    // included; inherited properties are not part of GetMembers.
                    foreach (IPropertySymbol s in className.GetMembers().OfType<IPropertySymbol>())
                    {
                        INamedTypeSymbol IProperty = s.Type as INamedTypeSymbol;
                        // TypeArguments and TypeParameters become default, uninitialized arrays
                        // when the property type is not a named type, such as an array.
                        PropertyAttribute propertyAttribute = new PropertyAttribute()
                        {
                            Name = s.Name,
                            Type = s.Type,
                            IsPublic = s.DeclaredAccessibility == Accessibility.Public,
                            IsReadonly = s.IsReadOnly,
                            IsArrayType = s.Type is IArrayTypeSymbol ? true : false,
                            IsGenericType = IProperty?.IsGenericType ?? false,
                            Attributes = s.GetAttributes(),
                            TypeArguments = IProperty?.TypeArguments ?? default(System.Collections.Immutable.ImmutableArray<ITypeSymbol>),
                            TypeParameters = IProperty?.TypeParameters ?? default(System.Collections.Immutable.ImmutableArray<ITypeParameterSymbol>)
                        };
                        propertyAttributes.Add(propertyAttribute);
                    }
                    propertyType.Properties = propertyAttributes.AsEnumerable();
                }

                return propertyType;
            }
            catch (Exception)
            {
                // Any failure, such as an unreadable project file or output folder, yields null
                // instead of an exception.
                return null;
            }
        }
        public static IEnumerable<string> GetAssemblyReferences(global::EnvDTE.Project project)
        {
            // The extension comparison is case-sensitive, so only paths ending exactly in
            // lowercase ".dll" are kept.
            return Microsoft.AspNet.Scaffolding.ProjectExtensions.GetAssemblyReferences(project, true).Where((x) => { return System.IO.Path.GetExtension(x) == ".dll"; });
        }

        public bool IsPrimitiveDataType(Type t)
        {
            // Example: int, DateTime and string count as primitive; string[] recurses on string
            // and counts too; List<int> does not, being a reference type that is not an array.
            return t.IsPrimitive || t.IsValueType || (t == typeof(string)) || (t.IsArray && IsPrimitiveDataType(t.GetElementType()));
        }

        private Compilation GetCompilation()
        {
            var refAssemblies = GetAssemblyReferences(project);
            // Loads the first .csproj found in the project folder and looks for its RootNamespace
            // element.
            var rootNamespace = XDocument.Load(System.IO.Directory.EnumerateFiles(Path.GetDirectoryName(project.FullName), "*.csproj").FirstOrDefault())
            .Root.Descendants()
            .FirstOrDefault(y => y.Name.LocalName == "RootNamespace");
            if (rootNamespace != null)
            {
                var projectNamespace = rootNamespace.Value;
            }
            // File names to match in the output folder: the project's own built assembly, the
            // EntityFrameworkCore assembly, and below that every referenced DLL's file name.
            var refNames = new HashSet<string>() {
                 Path.GetFileName(Path.Combine(Path.Combine(project.Properties.Item("FullPath").Value.ToString(),project.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString()), project.Properties.Item("OutputFileName").Value.ToString())),
                 "Microsoft.EntityFrameworkCore.dll"  };
            if (refAssemblies != null)
            {
                var assemblyRef = refAssemblies.Select(x => Path.GetFileName(x));
                refNames.UnionWith(assemblyRef);
            }
            // Only files in the output directory whose names are in refNames become metadata
            // references; matching is by file name, so a reference not copied there is left out.
            var refPaths = Directory.EnumerateFiles(Path.GetDirectoryName(Path.Combine(Path.Combine(project.Properties.Item("FullPath").Value.ToString(),project.ConfigurationManager.ActiveConfiguration.Properties.Item("OutputPath").Value.ToString()), project.Properties.Item("OutputFileName").Value.ToString())), "*.*").
                Where(a => refNames.Contains(Path.GetFileName(a))).
                Select(a => MetadataReference.CreateFromFile(a));
            var sourcePaths = new List<SyntaxTree>();
            // Every .cs file under the project folder, subfolders included, is parsed into a
            // syntax tree.
            foreach (var file in System.IO.Directory.EnumerateFiles(Path.GetDirectoryName(project.FullName), "*.cs", SearchOption.AllDirectories))
            {
                sourcePaths.Add(Microsoft.CodeAnalysis.CSharp.CSharpSyntaxTree.ParseText(System.IO.File.ReadAllText(file)));
            }
            // The compilation's name is arbitrary; here it is used only to look up symbols.
            return Microsoft.CodeAnalysis.CSharp.CSharpCompilation.Create("C").AddReferences(refPaths).AddSyntaxTrees(sourcePaths);
        }

        public string GetEntitySet(string dbContextTypeName, string dbModelTypeName)
        {
            var DBContextProperty = GetProperties(dbContextTypeName);
            var DBModelProperty = GetProperties(dbModelTypeName);
            // GetProperties returns null when a type isn't found or the project can't be read
            // (for example before its first build); there is then no entity set.
            if (DBContextProperty == null || DBModelProperty == null)
            {
                return null;
            }
            var modelTypeName = string.Empty;
            // Array model types become "Element[]" and non-generic named types keep their plain
            // name; a generic named type leaves the name empty.
            if (DBModelProperty.Type is IArrayTypeSymbol)
                modelTypeName = (DBModelProperty.Type as IArrayTypeSymbol).ElementType.Name + "[]";

            if ((DBModelProperty.Type as INamedTypeSymbol).IsGenericType == false)
                modelTypeName = DBModelProperty.Type.Name;

            // Example: a context with a public DbSet<Order> Orders and model type Order yields
            // "Orders", the first public generic property whose first type argument is named
            // Order.
            var contextProperty = DBContextProperty.Properties.FirstOrDefault(x => x.IsPublic && x.IsGenericType && x.TypeArguments.FirstOrDefault().Name == modelTypeName);
            if (contextProperty != null)
            {
                return contextProperty.Name;
            }
            // With no match, the name of the first property declared on the context is returned
            // instead.
            return DBContextProperty.Properties.FirstOrDefault().Name;
        }

    }
    /// <summary>
    /// Result of GetProperties: the resolved symbol plus one PropertyAttribute for each declared
    /// property.
    /// </summary>
    public class PropertyType
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public Microsoft.CodeAnalysis.ITypeSymbol Type { get; set; }
        public string[] Attributes { get; set; }
        public bool IsGenericType { get; set; }
        public bool IsPrimitiveType { get; set; }

        public IEnumerable<ITypeSymbol> TypeArguments { get; set; }
        public IEnumerable<PropertyAttribute> Properties { get; set; }

    }


    /// <summary>
    /// Describes one property of a type resolved by GetProperties, taken from its Roslyn property
    /// symbol.
    /// </summary>
    public class PropertyAttribute
    {
        public string Name { get; set; }

        public ITypeSymbol Type { get; set; }
        public bool IsPublic { get; set; }
        public bool IsReadonly { get; set; }
        public bool IsArrayType { get; set; }

        public bool IsNullableType { get; set; }



        public bool IsGenericType { get; set; }
        public bool IsPrimitiveType { get; set; }

        public IEnumerable<AttributeData> Attributes { get; set; }
        public IEnumerable<ITypeSymbol> TypeArguments { get; set; }
        public IEnumerable<ITypeParameterSymbol> TypeParameters { get; set; }
    }
}
