using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ObleMex
{
    /// <summary>
    /// A multi-select combo sub-option. Its "Columns" entry for a data grid also controls whether
    /// the sibling "Read Only Columns" combo is shown.
    /// </summary>
    public class DataBindingMultiselctComboFeatures : INotifyPropertyChanged
    {
        #region Variables

        string text = string.Empty;

        string mandatoryFieldtext = string.Empty;

        string datasource = string.Empty;

        string adaptorTypes = string.Empty;

        bool isMandatory;

        Product product;

        ObservableCollection<string> controls = new ObservableCollection<string>();

        /// <summary>
        /// This holds the choices offered, filled from the comma-separated nested Value, with empty
        /// entries dropped.
        /// </summary>
        ObservableCollection<string> multipleComboSelectedItems = new ObservableCollection<string>();

        /// <summary>
        /// This holds the current selection. It is never null, because the setter ignores null.
        /// </summary>
        ObservableCollection<string> multiComboSelectedItem = new ObservableCollection<string>();
        Visibility multiComboVisibility;
        #endregion

        #region Property

        /// <summary>
        /// Get or set the parent product.
        /// </summary>
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// Get or set the feature text.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; RaisePropertyChanged(nameof(Text)); }
        }

        /// <summary>
        /// Get or set the Mandatory field text.
        /// </summary>
        public string MandatoryFieldText
        {
            get { return mandatoryFieldtext; }
            set { mandatoryFieldtext = value; RaisePropertyChanged(nameof(MandatoryFieldText)); }
        }

        /// <summary>
        /// Get or set the datasource value.
        /// </summary>
        public string DataSource
        {
            get { return datasource; }
            set { datasource = value; RaisePropertyChanged(nameof(DataSource)); }
        }

        /// <summary>
        /// Get or set the adaptor types value.
        /// </summary>
        public string AdaptorTypes
        {
            get { return adaptorTypes; }
            set { adaptorTypes = value; RaisePropertyChanged(nameof(AdaptorTypes)); }
        }

        /// <summary>
        /// Get or set the features associated with the feature
        /// </summary>
        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }
            set { controls = value; RaisePropertyChanged(nameof(Controls)); }
        }

        /// <summary>
        /// Get or set the MultipleComboSelectedItems value for feature control.
        /// </summary>
        public ObservableCollection<string> MultipleComboSelectedItems
        {
            get
            {
                return multipleComboSelectedItems;
            }
            set { multipleComboSelectedItems = value; RaisePropertyChanged(nameof(MultipleComboSelectedItems)); }
        }

        /// <summary>
        /// Get or set the MultiComboSelectedItem value for feature control.
        /// </summary>
        public ObservableCollection<string> MultiComboSelectedItem
        {
            get
            {
                // Reading "Columns" on a data grid has a side effect. It collapses every
                // "readonlycolumns" sibling while nothing is selected and shows them once
                // something is. Names are compared with spaces removed and case ignored, so "Data
                // Grid" also matches. Product must be set before this getter runs.
                if (Text == "Columns" && this.Product.Name.Replace(" ", "").ToLower() == "datagrid")
                {
                    if (multiComboSelectedItem.Count == 0)
                    {
                        foreach (var item in this.Product.DataBindingMultiselectComboFeatures)
                        {
                            if (item.Text.Replace(" ", "").ToLower() == "readonlycolumns")
                            {
                                item.MultiComboVisibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in this.Product.DataBindingMultiselectComboFeatures)
                        {
                            if (item.Text.Replace(" ", "").ToLower() == "readonlycolumns")
                            {
                                item.MultiComboVisibility = Visibility.Visible;
                            }
                        }
                    }
                }


                return multiComboSelectedItem;
            }
            set
            {
                // A null assignment keeps the current collection but still raises the change
                // event, so bindings re-read it and the visibility check above runs again.
                if (value!=null)
                {
                    multiComboSelectedItem = value;
                }
                RaisePropertyChanged(nameof(MultiComboSelectedItem));
            }
        }

        /// <summary>
        /// Get or set the mandatory feature.
        /// </summary>
        public bool IsMandatory
        {
            get { return isMandatory; }
            set { isMandatory = value; RaisePropertyChanged(nameof(IsMandatory)); }
        }

        /// <summary>
        /// Get or set the MultiCombo visibility.
        /// </summary>
        public Visibility MultiComboVisibility
        {
            // The default value, Visibility.Visible, is enum value 0, so the combo is shown until
            // the "Columns" getter collapses it.
            get { return multiComboVisibility; }
            set { multiComboVisibility = value; RaisePropertyChanged(nameof(MultiComboVisibility)); }
        }

        #endregion

        #region Property Change Callback

        /// <summary>
        /// Property Changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Get or value property change callback
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion
    }
}
