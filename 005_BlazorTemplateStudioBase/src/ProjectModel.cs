/*
 * Bindable models for a control-selection wizard: a Product owns tick-box Feature items and
 * drop-down ComboFeatures, and Theme, JSControl, TopLevelProduct and ProjectList hold the other
 * lists. Every class raises PropertyChanged through its own RaisePropertyChanged, so WPF bindings
 * refresh when a notifying setter runs. Ticking a Product cascades down into its features and
 * combo selections unless TriggerSet is false. IsEnable then folds the children's state back into
 * a true, false or indeterminate value, and IsGrid keeps grid options apart. A ComboFeatures
 * selection can reach back through its Product reference to enable or disable a sibling combo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace BlazorTemplateStudioBase
{
    /// <summary>
    /// Model for products
    /// </summary>
    public class Product : INotifyPropertyChanged
    {
        public string ProductGroup { get; set; }
        /// <summary>
        /// Set to true by the constructor; when false, IsEnable turns an indeterminate result into
        /// true.
        /// </summary>
        public bool IsAddSample { get; set; }
        /// <summary>
        /// No initializer, so both start as Visibility.Visible, the enum's zero value.
        /// </summary>
        Visibility itemVisibility;
        Visibility previewVisibility;

        public Product()
        {
            IsAddSample = true;
        }
        public string Name { get; set; }

        public Visibility ItemVisibility
        {
            get { return itemVisibility; }
            set { itemVisibility = value; RaisePropertyChanged("ItemVisibility"); }
        }

        public Visibility PreviewVisibility
        {
            get { return previewVisibility; }
            set { previewVisibility = value; RaisePropertyChanged("PreviewVisibility"); }
        }

        /// <summary>
        /// A product starts unticked, while each Feature starts ticked.
        /// </summary>
        Nullable<bool> isChecked = false;
        Visibility _removeCheckbox = Visibility.Collapsed;
        Visibility _addedCheckbox = Visibility.Collapsed;

        public Visibility RemoveCheckBox
        {
            get { return _removeCheckbox; }
            set { _removeCheckbox = value; RaisePropertyChanged("RemoveCheckBox"); }
        }
        /// <summary>
        /// Unlike the two fields above it, this one has no initializer and so starts Visible.
        /// </summary>
        Visibility _addCheckbox;

        public Visibility AddCheckBox
        {
            get { return _addCheckbox; }
            set { _addCheckbox = value; RaisePropertyChanged("AddCheckBox"); }
        }
        public Visibility AddedCheckBox
        {
            get { return _addedCheckbox; }
            set { _addedCheckbox = value; RaisePropertyChanged("AddedCheckBox"); }
        }

        /// <summary>
        /// When false, the IsChecked setter only stores the value and notifies, and leaves features
        /// and combos alone. This setter raises no change notification.
        /// </summary>
        bool triggerSet = true;
        public bool TriggerSet
        {
            get { return triggerSet; }
            set { triggerSet = value; }
        }

        /// <summary>
        /// Content and FeatureTourLink both start with the text "Add".
        /// </summary>
        string _content = "Add";
        public string Content
        {
            get { return _content; }
            set { _content = value; RaisePropertyChanged("Content"); }
        }

        string _featuretour = "Add";
        public string FeatureTourLink
        {
            get { return _featuretour; }
            set { _featuretour = value; RaisePropertyChanged("FeatureTourLink"); }
        }
        ObservableCollection<Feature> feature = new ObservableCollection<Feature>();
        ObservableCollection<ComboFeatures> comboFeatures = new ObservableCollection<ComboFeatures>();
        public Nullable<bool> data = false;
        /// <summary>
        /// Tick state of a product
        /// </summary>
        public Nullable<bool> IsChecked
        {
            get { return isChecked; }
            set
            {
                // The value is stored before the cascade and announced after it, whether or not
                // the cascade runs.
                isChecked = value;
                if (TriggerSet)
                {
                    // While TriggerSet is true and this product has combos, assigning null throws
                    // at value.Value, unless the product is named TreeView, whose combos are
                    // skipped before that read.
                    foreach (var item in ComboFeatures)
                    {
                        if (this.Name == "TreeView")
                        {
                            continue;
                        }
                        else
                        {
                            // Ticking moves a combo set to "None" onto the entry at index 1;
                            // unticking moves any other selection back to index 0; all other cases
                            // keep the current selection. With items ["None","A","B"], ticking
                            // from "None" gives "A", and unticking from "B" gives "None". Ticking
                            // from "None" needs at least two entries.
                            item.SelectedItem = item.SelectedItem == "None" && value.Value ? item.ComboSelectedItems[1] : !value.Value && item.SelectedItem != "None" ? item.SelectedItem = item.ComboSelectedItems[0] : item.SelectedItem;
                        }
                    }
                    foreach (var item in this.Feature)
                    {
                        // Features flagged IsDefaultUncheckFeature keep their own state when the
                        // product is ticked or unticked.
                        if (!item.IsDefaultUncheckFeature)
                        {
                            item.IsChecked = value;
                        }
                    }
                }
                RaisePropertyChanged("IsChecked");
            }
        }
        /// <summary>
        /// UI control dependent features
        /// </summary>
        public ObservableCollection<Feature> Feature
        {
            get { return feature; }
            set
            {
                feature = value;
                RaisePropertyChanged("Feature");
                // The handler is attached only to collections assigned through this setter, not to
                // the one created by the field initializer.
                feature.CollectionChanged += feature_CollectionChanged;
            }
        }

        // collecttions of features only for combobox
        public ObservableCollection<ComboFeatures> ComboFeatures
        {
            get { return comboFeatures; }
            set
            {
                comboFeatures = value; RaisePropertyChanged("ComboFeatures"); comboFeatures.CollectionChanged += comboFeatures_CollectionChanged;
            }
        }
        void comboFeatures_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }
        void feature_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }



        /// <summary>
        /// Description of a product
        /// </summary>
        public string Description { get; set; }

        string source;
        public string Source
        {
            get { return source; }
            set { source = value; RaisePropertyChanged("Source"); }
        }
        /// <summary>
        /// Granular Control of Product
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public Nullable<bool> IsEnable(Product product)
        {
            // Works on the product passed in, not on this instance. featuresChecked becomes null
            // with no features, true if any feature is ticked, otherwise false.
            // atLeastOneUnChecked records any feature that is not exactly true.
            Nullable<bool> featuresChecked = false;
            bool atLeastOneUnChecked = false;
            Nullable<bool> comboFeaturesChecked = null;
            bool IsComboMustChecked = false;
            Nullable<bool> result = false;

            try
            {
                if (product.Feature.Count == 0)
                {
                    featuresChecked = null;
                }
                foreach (var feature in product.Feature)
                {
                    if (feature.IsChecked == true)
                    {
                        featuresChecked = true;
                    }
                    else
                    {
                        atLeastOneUnChecked = true;
                    }
                }
                if (product.ComboFeatures.Count == 0)
                {
                    comboFeaturesChecked = null;
                }
                else
                {
                    // comboFeaturesChecked is overwritten on each pass, so only the last combo's
                    // selection decides it: false for "None", true otherwise.
                    foreach (var combofeature in product.ComboFeatures)
                    {
                        comboFeaturesChecked = combofeature.SelectedItem == "None" ? false : true;

                        // An IsComboMust entry counts only when its key equals this combo's Text,
                        // its value is true and the combo is not set to "None"; the first match
                        // sets the flag and stops the inner loop.
                        foreach (var item in combofeature.IsComboMust)
                        {
                            if (combofeature.Text != item.Key.ToString())
                                continue;
                            if (item.Value.ToString() == true.ToString() && combofeature.SelectedItem != "None")
                            {
                                IsComboMustChecked = true;
                            }
                            else
                                continue;
                            break;
                        }
                    }
                }
                // A mix of ticked and unticked features gives null, the indeterminate tick.
                // Otherwise the result is true in these cases: some features ticked and the last
                // combo "None"; a required combo set while features are unticked; some features
                // ticked and no combos; or no features, or all unticked, with the last combo set.
                // Examples: features [true,false] give null; [true] with no combos gives true; no
                // features and no combos give false.
                result = ((featuresChecked == true && atLeastOneUnChecked == true) || (comboFeaturesChecked != null && comboFeaturesChecked == null)) ? null :
                    ((featuresChecked == true && comboFeaturesChecked == false) || (IsComboMustChecked && atLeastOneUnChecked == true) || (featuresChecked == true && comboFeaturesChecked == null)
                    || featuresChecked == null && comboFeaturesChecked == true || featuresChecked == false && comboFeaturesChecked == true);

                if (!product.IsAddSample && result == null)
                    result = true;
            }
            catch (Exception ex)
            {
                // Any exception shows a message box and returns whatever result held at that
                // point, false if it was never assigned.
                System.Windows.Forms.MessageBox.Show("An Exception has been thrown while Configuring the Project Configuration Wizard.", "Error");
            }
            return result;
        }

        /// <summary>
        /// Keeps "Grouping" and "Frozen Rows and Columns" from both being ticked: the feature just
        /// ticked clears the other, and batch editing always clears frozen rows. Each feature
        /// checked here must have a non-null IsChecked, since .Value is read.
        /// </summary>
        public void IsGrid(Product product, string currentFeature)
        {
            bool isBatchEditing = false;
            foreach (var combofeature in product.ComboFeatures)
            {
                // True only for a combo titled "Editing Type" with "Batch Editing" selected; the
                // loop stops there so later combos cannot reset it.
                isBatchEditing = combofeature.Text == "Editing Type" && combofeature.SelectedItem == "Batch Editing" ? true : false;

                if (isBatchEditing)
                    break;
            }

            foreach (var feature in product.Feature)
            {
                // Example: with batch editing active and currentFeature "Frozen Rows and Columns",
                // this branch still runs and unticks frozen rows rather than grouping.
                if ((currentFeature == "Grouping" || isBatchEditing) && string.Equals(feature.Text, "Frozen Rows and Columns") && feature.IsChecked.Value)
                    feature.IsChecked = false;
                else if (currentFeature == "Frozen Rows and Columns" && !isBatchEditing && string.Equals(feature.Text, "Grouping"))
                {
                    if (feature.IsChecked.Value)
                        feature.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Method of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            // Does nothing when no handler is attached; the other classes use the same pattern.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
    /// <summary>
    /// Model for Feature
    /// </summary>
    public class Feature : INotifyPropertyChanged
    {
        string text = string.Empty;
        string _dependentComboFeatures = string.Empty;
        /// <summary>
        /// Back reference to the owning product; its setter raises no notification.
        /// </summary>
        Product product;
        /// <summary>
        /// Backs IsDefaultUncheckFeature; Product.IsChecked skips features where it is true.
        /// </summary>
        bool _defaultCheckFeature = false;
        /// <summary>
        /// Reference for Product
        /// </summary>
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }
        /// <summary>
        /// Text of a feature
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; RaisePropertyChanged("Text"); }
        }
        /// <summary>
        /// dependent ComboFeatures to SubFeature
        /// </summary>
        public string DependentComboFeatures
        {
            get { return _dependentComboFeatures; }
            set { _dependentComboFeatures = value; RaisePropertyChanged("DependentComboFeatures"); }
        }
        /// <summary>
        /// default false to SubFeature
        /// </summary>
        public bool IsDefaultUncheckFeature
        {
            get { return _defaultCheckFeature; }
            set { _defaultCheckFeature = value; RaisePropertyChanged("IsDefaultUncheckFeature"); }
        }
        /// <summary>
        /// UI control names for a feature
        /// </summary>
        ObservableCollection<string> controls = new ObservableCollection<string>();
        /// <summary>
        /// UI control names for a feature
        /// </summary>
        public ObservableCollection<string> Controls
        {
            get { return controls; }
            set { controls = value; RaisePropertyChanged("Controls"); }
        }
        /// <summary>
        /// Features start ticked, so a new product with features and no combos reads as true from
        /// IsEnable.
        /// </summary>
        Nullable<bool> isChecked = true;
        /// <summary>
        /// Tick state of a feature
        /// </summary>
        public Nullable<bool> IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; RaisePropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// Method of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }


    /// <summary>
    /// Model for sudFeature
    /// </summary>
    public class ComboFeatures : INotifyPropertyChanged
    {
        string text = string.Empty;
        ObservableCollection<string> controls = new ObservableCollection<string>();
        Product product;
        string selectedItem;
        ObservableCollection<string> comboSelectedItems = new ObservableCollection<string>();
        /// <summary>
        /// Keyed by combo Text; Product.IsEnable reads only the entry whose key matches the combo's
        /// own Text.
        /// </summary>
        Dictionary<string, bool> isComboMust = new Dictionary<string, bool>();
        /// <summary>
        /// Starts false until a Stepper selection, or other code, sets it.
        /// </summary>
        bool _isEnable;
        /// <summary>
        /// Reference for Product
        /// </summary>
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }
        /// <summary>
        /// Text of a subfeature
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; RaisePropertyChanged("Text"); }
        }
        /// <summary>
        /// UI control names for a feature
        /// </summary>
        public ObservableCollection<string> Controls
        {
            get { return controls; }
            set { controls = value; RaisePropertyChanged("Controls"); }
        }
        public ObservableCollection<string> ComboSelectedItems
        {
            get { return comboSelectedItems; }
            set { comboSelectedItems = value; RaisePropertyChanged("ComboSelectedItems"); }
        }
        /// <summary>
        /// Reference for SelectedItem in ComboBox
        /// </summary>
        public string SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // The new value is stored and announced before the Stepper rule runs. Without a
                // Product reference, nothing else happens.
                selectedItem = value; RaisePropertyChanged("SelectedItem");
                if (product != null && product.Name == "Stepper")
                {
                    foreach (var comboItem in product.ComboFeatures)
                    {
                        // Looks for a combo titled "Stepper Type" anywhere in the product, then
                        // tests the value being set on this instance. "Default" enables "Label
                        // Position", "Label" or "Indicator" disables it, and any other value
                        // leaves it as it is.
                        if (comboItem.text == "Stepper Type")
                        {
                            if (value == "Default")
                            {
                                // FirstOrDefault yields null when no "Label Position" combo
                                // exists, so a Stepper product with a "Stepper Type" combo must
                                // also have one.
                                product.ComboFeatures.FirstOrDefault(
                                    item => item.Text.Equals("Label Position",
                                    StringComparison.OrdinalIgnoreCase)).IsEnable = true;
                            }
                            else if (value != "Default")
                            {
                                if (value == "Label" || value == "Indicator")
                                {
                                    product.ComboFeatures.FirstOrDefault(
                                        item => item.Text.Equals("Label Position",
                                        StringComparison.OrdinalIgnoreCase)).IsEnable = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Combo features that must be selected
        /// </summary>
        public Dictionary<string, bool> IsComboMust
        {
            get { return isComboMust; }
            set { isComboMust = value; RaisePropertyChanged("ISComboMust"); }
        }
        public bool IsEnable
        {
            get { return _isEnable; }
            set { _isEnable = value; RaisePropertyChanged("IsEnable"); }
        }
        /// <summary>
        /// Method of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
    /// <summary>
    /// Model for  Theme
    /// </summary>
    public class Theme : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the theme
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Color of the theme to be displayed in Theme selection screen
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// color to denote that the control has key focus in flyout design        
        /// </summary>
        public string InnerColor { get; set; }

        /// <summary>
        /// CSS name pattern like syncfusion.core.min.css
        /// </summary>
        public string CorePath { get; set; }

        /// <summary>
        /// Subscript of image like png,jpg
        /// </summary>
        public string DisplayImagePath { get; set; }

        /// <summary>
        /// Theme credentials for particular platform
        /// like *.mvc#themename,
        /// </summary>
        public string ThemePath { get; set; }

        /// <summary>
        /// Default theme of particular platform
        /// </summary>
        bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            // Of the Theme properties, only IsSelected raises a change notification; the others
            // are plain auto-properties.
            set { isSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Method of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }

    /// <summary>
    /// Model for JavaScript File controls
    /// </summary>
    public class JSControl : INotifyPropertyChanged
    {
        public string Name { get; set; }
        /// <summary>
        /// Starts null, the indeterminate state, until it is set.
        /// </summary>
        Nullable<bool> _isChecked = null;
        public Nullable<bool> IsChecked
        {
            get
            {
                return _isChecked;
            }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }


    /// <summary>
    /// Model for TopLevelProduct
    /// </summary>
    public class TopLevelProduct : INotifyPropertyChanged
    {
        /// <summary>
        /// Child nodes of the same type, so top-level products can form a tree.
        /// </summary>
        ObservableCollection<TopLevelProduct> toplevelProduct = new ObservableCollection<TopLevelProduct>();

        public TopLevelProduct()
        {
            // Items is created here so it is never null on a new instance, although its public
            // setter can replace it.
            Items = new ObservableCollection<Product>();
        }
        public ObservableCollection<Product> Items { get; set; }

        Product product;

        public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        public string Name { get; set; }
        Nullable<bool> _isChecked;

        public Nullable<bool> IsChecked
        {
            get
            {
                return _isChecked;
            }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }


        public ObservableCollection<TopLevelProduct> ToplevelProduct
        {
            get { return toplevelProduct; }
            set { toplevelProduct = value; RaisePropertyChanged("ToplevelProduct"); toplevelProduct.CollectionChanged += toplevelproduct_CollectionChanged; }
        }

        void toplevelproduct_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// Method of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
    /// <summary>
    /// Model for project List
    /// </summary>
    public class ProjectList : INotifyPropertyChanged
    {
        /// <summary>
        /// Child lists of the same type, so projects can nest.
        /// </summary>
        ObservableCollection<ProjectList> project = new ObservableCollection<ProjectList>();


        public string Name { get; set; }
        Nullable<bool> _isChecked;

        public Nullable<bool> IsChecked
        {
            get
            {
                return _isChecked;
            }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }


        public ObservableCollection<ProjectList> Projectlist
        {
            get { return project; }
            set { project = value; RaisePropertyChanged("Projectlist"); project.CollectionChanged += project_CollectionChanged; }
        }

        void project_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// Method of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }

}
