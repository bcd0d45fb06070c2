/*
 * One option of a Control: display text, related control names, and check and enable flags that
 * both start true, so a new Feature appears checked and enabled. Text, Controls, IsChecked and
 * IsEnabled notify through RaisePropertyChanged; the Control back-reference does not.
 */
#region Namespaces
using System.Collections.ObjectModel;
using System.ComponentModel;
#endregion

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    public class Feature : INotifyPropertyChanged
    {
        private Control control;
        public Control Control
        {
            get { return this.control; }
            set
            {
                this.control = value;

            }
        }
        private string text = string.Empty;
        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.RaisePropertyChanged("Text");

            }
        }
        private ObservableCollection<string> controls = new ObservableCollection<string>();
        public ObservableCollection<string> Controls
        {
            get { return this.controls; }
            set
            {
                this.controls = value;
                this.RaisePropertyChanged("Controls");

            }
        }
        /// <summary>
        /// Nullable so a three-state check box can bind to it.
        /// </summary>
        private bool? isChecked = true;

        public bool? IsChecked
        {
            get
            { return this.isChecked; }
            set
            {
                this.isChecked = value;
                this.RaisePropertyChanged("IsChecked");

            }

        }

        /// <summary>
        /// Backs IsEnabled. The field and property names differ, so the notification uses the
        /// property name IsEnabled.
        /// </summary>
        private bool? isEnable = true;

        public bool? IsEnabled
        {
            get
            { return this.isEnable; }
            set
            {
                this.isEnable = value;
                this.RaisePropertyChanged("IsEnabled");

            }

        }
        /// <summary>
        /// Synchronous notification; a no-op when there are no subscribers.
        /// </summary>
        public void RaisePropertyChanged(string propertyname)
        {

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
