/*
 * Represents one entry of the feature catalogue, created from a Control element with Name,
 * Description and IconPath. It also carries selection state and nested Feature and ComboFeatures
 * collections for the dialog to bind to. ItemVisibility, IsChecked, IsSelected, Feature and
 * ComboFeatures announce changes through RaisePropertyChanged. Name, IconPath, Description,
 * TriggerSet and data are plain storage with no notification.
 */
#region Namespaces
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
#endregion

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    public class Control : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public string IconPath { get; set; }
        private Visibility itemVisibility;
        public Visibility ItemVisibility
        {
            get { return this.itemVisibility; }
            set
            {
                itemVisibility = value;
                this.RaisePropertyChanged("ItemVisibility");
            }
        }
        /// <summary>
        /// Starts true; its setter raises no notification.
        /// </summary>
        private bool triggerSet = true;
        public bool TriggerSet
        {
            get { return this.triggerSet; }
            set
            {
                this.triggerSet = value;

            }
        }
        /// <summary>
        /// Nullable so a three-state check box can bind to it; it starts unchecked.
        /// </summary>
        private bool? isChecked = false;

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
        /// Independent of IsChecked: the two flags are stored and notified separately.
        /// </summary>
        private bool? isSelected = false;
        public bool? IsSelected
        {
            get { return this.isSelected; }
            set
            {

                this.isSelected = value;
                this.RaisePropertyChanged("IsSelected");

            }
        }
        private ObservableCollection<Feature> feature = new ObservableCollection<Feature>();
        public ObservableCollection<Feature> Feature
        {
            get { return this.feature; }
            set
            {
                // Bindings are notified before the CollectionChanged handler is attached to the
                // new collection. A previously assigned collection keeps any handler it already
                // had.
                this.feature = value;
                this.RaisePropertyChanged("Feature");
                this.feature.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(feature_CollectionChanged);

            }
        }
        private ObservableCollection<ComboFeatures> comboFeatures = new ObservableCollection<ComboFeatures>();
        public ObservableCollection<ComboFeatures> ComboFeatures
        {
            get { return this.comboFeatures; }
            set
            {
                this.comboFeatures = value;
                this.RaisePropertyChanged("ComboFeatures");
                // Same order as Feature: notify, then attach the handler to the newly assigned
                // collection only.
                this.comboFeatures.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(comboFeatures_CollectionChanged);
            }
        }
        public Nullable<bool> data = false;
        private void comboFeatures_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }
        private void feature_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Raises PropertyChanged synchronously with the given name; does nothing when no one has
        /// subscribed.
        /// </summary>
        public void RaisePropertyChanged(string propertyname)
        {

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        /// <summary>
        /// Occurs when any property value changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
