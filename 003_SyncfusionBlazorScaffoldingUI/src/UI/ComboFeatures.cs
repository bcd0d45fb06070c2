/*
 * Holds the bindable state of one combo-box style feature: its text and label, the option strings
 * it offers, the items chosen in single and multi selection, and the current single selection.
 * Every setter except Control stores the value and then calls RaisePropertyChanged with the
 * property's name, so WPF bindings refresh. Setters do not compare old and new values, so
 * assigning the same value still sends a notification.
 */
#region Namespaces
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
#endregion

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    public class ComboFeatures : INotifyPropertyChanged
    {
        /// <summary>
        /// Back-reference to a Control. Its setter raises no PropertyChanged, so bindings on
        /// Control do not refresh when it is reassigned.
        /// </summary>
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
        private string label = string.Empty;
        public string Label
        {
            get { return this.label; }
            set
            {
                this.label = value;
                this.RaisePropertyChanged("Label");

            }
        }
        /// <summary>
        /// Option strings. Replacing the whole collection notifies through Controls, while adding
        /// or removing single items is reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<String> controls = new ObservableCollection<String>();
        public ObservableCollection<String> Controls
        {
            get { return this.controls; }
            set
            {
                this.controls = value;
                this.RaisePropertyChanged("Controls");

            }
        }
        private ObservableCollection<String> comboSelectedItems = new ObservableCollection<string>();
        public ObservableCollection<String> ComboSelectedItems
        {
            get { return this.comboSelectedItems; }
            set
            {
                this.comboSelectedItems = value;
                this.RaisePropertyChanged("ComboSelectedItems");

            }
        }
        private ObservableCollection<String> multicomboSelectedItems = new ObservableCollection<string>();
        public ObservableCollection<String> MultiComboSelectedItems
        {
            get { return this.multicomboSelectedItems; }
            set
            {
                this.multicomboSelectedItems = value;
                this.RaisePropertyChanged("MultiComboSelectedItems");

            }
        }
        private string selectedItem;
        public string SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                this.selectedItem = value;
                this.RaisePropertyChanged("SelectedItem");

            }
        }
        /// <summary>
        /// Invokes subscribers synchronously with the given name and does nothing when there are
        /// none. The name is not checked against real properties, so a misspelt string refreshes no
        /// binding.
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
