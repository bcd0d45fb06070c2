using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.IO;
using EnvDTE;
using System.ComponentModel;
using log4net.Config;
using EnvDTE80;
using System.Reflection;
using WebProjectWizardBase;
using Syncfusion.VSExtension.Logger;

namespace WebProjectTemplate
{
    /// <summary>
    /// Define Global variables
    /// </summary>
    public static class TargetProjectConfigurations
    {
        /// <summary>
        /// Feature details observable collection for grid view
        /// </summary>
        public static ObservableCollection<Product> ProductFeatureDetails; //Selected product details

        /// <summary>
        /// Holds the selected Mvc version
        /// </summary>
        public static string SelectedMVCVersion = string.Empty; //Selected Mvc Version for Syncfusion.Mvc assembly and script resources

        /// <summary>
        /// Holds the selected view engine for Asp.Net Core
        /// </summary>
        public static string SelectedViewEngine = string.Empty;

        /// <summary>
        /// Holds the selected theme
        /// </summary>
        public static string SelectedTheme = string.Empty; //Selected theme for control styling

        /// <summary>
        /// Holds the selected language
        /// </summary>
        public static string SelectedLanguage = string.Empty;

        /// <summary>
        /// Holds the list of Assemblies which should be referenced from GAC
        /// </summary>
        public static string AssembliesFromGac = string.Empty;

        /// <summary>
        /// Holds the selected asset location
        /// </summary>
        public static string AssetLocationFrom = string.Empty; //Destination location of Mvc dependent resources

        /// <summary>
        /// Holds the selected authentication
        /// </summary>
        public static string SelectedAuthentication = string.Empty; //Authentication for Asp.Net template

        /// <summary>
        /// Holds the selected product list
        /// </summary>
        public static string SelectedProductList = string.Empty; //Selected products for assembly references

        /// <summary>
        ///  Holds the value for IsCompressStyleSheet
        /// </summary>
        public static bool IsCompressStyleSheet = false;

        /// <summary>
        /// Holds the Script compress option
        /// </summary>
        public static bool IsCompressScript = false;

        /// <summary>
        /// Holds the value for CreateSamples
        /// </summary>
        public static bool CreateSamples = false; //Create code sample option

        /// <summary>
        /// Holds the value for CDNLink
        /// </summary>
        public static bool CDNLink = false; //True  if we need to download the assets via CDN location

        /// <summary>
        /// Holds the value for IsBower
        /// </summary>
        public static bool IsBower = false;

        /// <summary>
        /// Holds the value for IsNPM
        /// </summary>
        public static bool IsNPM = false;

        /// <summary>
        /// Holds the value for IsConversionProject
        /// </summary>
        public static bool IsConversionProject = false;

        /// <summary>
        /// Holds the value for IsBackup
        /// </summary>
        public static bool IsBackup = false;

        /// <summary>
        /// Holds the value for IsNeedJSOlap
        /// </summary>
        public static bool IsNeedJSOlap = false;

        /// <summary>
        /// Holds the value for AssetsFrom
        /// </summary>
        public static string AssetsFrom = string.Empty;

        /// <summary>
        /// Holds the value for BackupDestinationLocation
        /// </summary>
        public static string BackupDestinationLocation = string.Empty;

        /// <summary>
        /// Holds the value for SelectedNuGetVersion
        /// </summary>
        public static string SelectedNuGetVersion = string.Empty;

        /// <summary>
        /// Holds the value for Project
        /// </summary>
        public static Project Project = null; //Target project

        /// <summary>
        /// Holds the value for Window Close message
        /// </summary>
        public static string CloseWindowMessage = string.Empty;

        /// <summary>
        /// Holds the Selected Core version
        /// </summary>
        public static string SelectedCoreVersion = string.Empty;

        /// <summary>
        /// Holds the Selected Project
        /// </summary>
        public static string SelectedProject = string.Empty;

        /// <summary>
		/// Holds the check for Web project
		/// </summary>
        public static bool IsHosted = false;
    }

    /// <summary>
    /// Class For Holding Templates:
    /// </summary>
    public class ProjectTypesDetails : System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields
        private string _projecttypeName;
        private string _selectionImgPath;
        private int _selectedIndex;
        private string _projectTypeDescription;
        /// <summary>
        /// Holds the property for Project Type Name
        /// </summary>
        public string ProjectTypeName
        {
            get { return _projecttypeName; }
            // The string passed must match the property name exactly, or bindings to it won't
            // refresh.
            set { _projecttypeName = value; NotifyPropertyChanged("ProjectTypeName"); }
        }
        /// <summary>
        /// Holds the property for Selected Index
        /// </summary>
        public int SelectedIndex
        {
            // Unlike the other properties, this one raises no change notification, so bound views
            // won't update when it is set.
            set { _selectedIndex = value; }
            get { return _selectedIndex; }
        }
        /// <summary>
        /// Holds the property for Selection Image Path
        /// </summary>
        public string SelectionImgPath
        {
            get { return _selectionImgPath; }
            set { _selectionImgPath = value; NotifyPropertyChanged("SelectionImgPath"); }
        }

        /// <summary>
        /// Holds the property for Project Type Description
        /// </summary>
        public string ProjectTypeDescription
        {
            get { return _projectTypeDescription; }
            set { _projectTypeDescription = value; NotifyPropertyChanged("ProjectTypeDescription"); }
        }

        #endregion

        #region Public Event


        /// <summary> 
        /// PropertyChanged event for data binding 
        /// </summary> 

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private Methods        

        /// <summary>
        /// Invokes the Property changed event
        /// </summary>
        /// <param name="info">Holds the property</param>
        private void NotifyPropertyChanged(String info)
        {
            // Without a subscriber the event is null and invoking it would throw. The check and
            // the call read the field separately, so a handler removed between them on another
            // thread could still cause a throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds the CommonValidations
    /// </summary>
    public class CommonValidations
    {
        #region Private Variables

        /// <summary>
        /// Holds the ProjectWizardBase
        /// </summary>
        private ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        /// <summary>
        /// Checks whether the selected project ia Layout or not
        /// </summary>
        bool _isLayout = false;

        #endregion

        #region Methods

        /// <summary>
        /// Holds the function for Assembly Exist
        /// </summary>
        /// <param name="assemblyName">Holds the AssemblyName</param>
        /// <param name="insatalledPath">Holds the Installed path</param>
        /// <param name="index">Holds the Index</param>
        /// <param name="assembly">Holds the assembly full name</param>
        /// <returns></returns>
        public bool AssemblyExist(string assemblyName, string insatalledPath, int index, string assembly)
        {
            // Stays false unless a check below succeeds, so a missing file or a GAC lookup that
            // finds nothing both report false.
            bool Result = false;
            try
            {
                // Index 0 selects the GAC check by full assembly name, and any other index checks
                // for a file under the install path. The name and path parameters are ignored when
                // index is 0, and the full name is ignored otherwise.
                if (index == 0)
                {
                    // ReflectionOnlyLoad reads metadata without running code from the assembly.
                    // The result is true only when it resolved from the GAC; a copy found
                    // elsewhere returns false.
                    Result = Assembly.ReflectionOnlyLoad(assembly).GlobalAssemblyCache;
                }
                else if (File.Exists(insatalledPath + assemblyName + ".dll"))
                {
                    Result = true;
                }
            }
            catch
            {
                return false;
            }
            return Result;
        }

        /// <summary>
        /// Holds the function for GetSubdirectoriesContainingOnlyFiles
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private IEnumerable<string> GetSubdirectoriesContainingOnlyFiles(string path)
        {
            // Returns only leaf folders at any depth. With A\B and A\C\D, the result is B and D
            // but not C. An unreadable folder throws, because nothing here catches it.
            return Directory.GetDirectories(path, "*", SearchOption.AllDirectories)
                            .Where(subdirectory => Directory.GetDirectories(subdirectory).Length == 0);
        }
        #endregion
    }
}
