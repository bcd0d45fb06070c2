/*
 * Holds one project type's display data: name, details, image path, description and checked state.
 * Each setter stores its value and then raises PropertyChanged with that property's name, so views
 * bound to this object can refresh.
 */
using System.ComponentModel;

namespace BlazorTemplateStudio
{
    public class ProjectTypesDetails : INotifyPropertyChanged
    {

        #region Global

        /// <summary>
        /// Stays null until a handler subscribes, for example a WPF binding.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private string _projecttypeName;
        private string _selectionImgPath;
        private string _projectDetails;
        private string _projectTypeDescription;
        private bool _projectTypeChecked;

        #endregion

        #region Properties

        public string ProjectTypeName
        {
            get { return _projecttypeName; }
            set
            {
                // Setters store the value before notifying, so handlers that read the property see
                // the new value. There is no equality check, so assigning an unchanged value still
                // raises the event.
                _projecttypeName = value;
                NotifyPropertyChanged("ProjectTypeName");
            }
        }
        public string ProjectDetails
        {
            get { return _projectDetails; }
            set
            {
                _projectDetails = value;
                NotifyPropertyChanged("ProjectDetails");
            }
        }
        public string SelectionImgPath
        {
            get { return _selectionImgPath; }
            set
            {
                _selectionImgPath = value;
                NotifyPropertyChanged("SelectionImgPath");
            }
        }

        public string ProjectTypeDescription
        {
            get { return _projectTypeDescription; }
            set
            {
               _projectTypeDescription = value;
                NotifyPropertyChanged("ProjectTypeDescription");
            }
        }
        public bool ProjectTypeChecked
        {
            get { return _projectTypeChecked; }
            set
            {
                _projectTypeChecked = value;
                NotifyPropertyChanged("ProjectTypeChecked");
            }
        }

        #endregion

        // This method is called by the Set accessor of each property.
        private void NotifyPropertyChanged(string info)
        {
            // Skips raising the event when no handler is subscribed; invoking a null delegate
            // would throw.
            if (PropertyChanged != null)
            {
                // The name string must match the property's name exactly, for example
                // "ProjectTypeChecked", for bindings to pick up the change.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
