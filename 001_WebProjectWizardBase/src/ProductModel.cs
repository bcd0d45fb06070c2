/*
 * View-model classes for a product picker built from check boxes and drop-downs, where each
 * Product holds Feature check boxes and ComboFeatures drop-downs and shows a three-state check
 * derived from them. Checking a product pushes its value down to every feature and adjusts every
 * drop-down. A change on a feature or a drop-down goes back up by recomputing the product through
 * IsEnable. TriggerSet is switched off around that upward step so the product setter does not
 * cascade down again. For a product named "Grid", IsGrid keeps grouping, frozen rows and batch
 * editing from being on together. Theme, JSControl, TopLevelProduct and ProjectList are simpler
 * bindable items that store their values and raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Product node whose IsChecked is true, false or null (partial), computed from its features
    /// and drop-downs whenever it has at least one feature.
    /// </summary>
    public class Product : INotifyPropertyChanged
    {
        public string ProductGroup { get; set; }
        /// <summary>
        /// When false, IsEnable turns a partial (null) result into true, so the product shows as
        /// fully checked.
        /// </summary>
        public bool IsAddSample { get; set; }
        /// <summary>
        /// Stored check value, returned by the getter only when the product has no features, or
        /// when it is "Dropdown Tree" and stored as true.
        /// </summary>
        private bool? isChecked = false;
        /// <summary>
        /// When false, the IsChecked setter only stores and notifies; Feature and ComboFeatures
        /// clear it around their upward recompute so the product does not push the value back down
        /// into them.
        /// </summary>
        bool triggerSet = true;
        public bool? data = false;
        public string Name { get; set; }
        private Visibility itemVisibility;
        public Visibility ItemVisibility
        {
            get
            {
                return itemVisibility;
            }
            set
            {
                itemVisibility = value;
                RaisePropertyChanged("ItemVisibility");
            }
        }
        /// <summary>
        /// IsAddSample starts as true, so partial states stay partial unless a caller clears it.
        /// </summary>
        public Product()
        {

            IsAddSample = true;
        }
        public bool TriggerSet
        {
            get
            {
                return triggerSet;
            }
            set
            {
                triggerSet = value;
            }
        }
        public bool? IsChecked
        {
            get
            {
                // With features present the stored value is ignored and the state is recomputed on
                // every read.
                if (Feature.Count > 0)
                {
                    // "Dropdown Tree" keeps a stored true even when its features would give a
                    // partial or false result.
                    if (Name == "Dropdown Tree" && isChecked == true)
                    {
                        return isChecked;
                    }
                    else
                    {
                        return IsEnable(this);
                    }
                }
                return isChecked;
            }
            set
            {
                // Stored first so that a product without features reads back the new value at
                // once.
                isChecked = value;
                // Null and false both count as "off" for the drop-down rules below.
                bool tmpvalue = value == true;

                // Skipped during an upward recompute from a feature or drop-down, which sets
                // TriggerSet to false beforehand.
                if (TriggerSet)
                {
                    
                    foreach (ComboFeatures comboFeature in comboFeatures)
                    {
                        // Turning on moves a drop-down still at "Select" to its second item, and
                        // turning off resets a drop-down holding a real choice to its first item;
                        // every other case keeps the current item. The first case needs at least
                        // two entries in ComboSelectedItems, and each assignment runs the
                        // ComboFeatures.SelectedItem setter, which recomputes this product.
                        comboFeature.SelectedItem = ((comboFeature.SelectedItem == "Select") && (tmpvalue)) ? comboFeature.ComboSelectedItems[1] : ((tmpvalue == false) && (comboFeature.SelectedItem != "Select")) ? comboFeature.SelectedItem = comboFeature.ComboSelectedItems[0] : comboFeature.SelectedItem;
                    }

                    foreach (Feature feature in Feature)
                    {
                        // Each feature gets the same value, null included; its setter recomputes
                        // the product with TriggerSet off and then sets TriggerSet back to true.
                        feature.IsChecked = value;
                    }
                }
                // Raised after the cascade, so bindings read the state derived from the updated
                // children.
                RaisePropertyChanged("IsChecked");
            }
        }

       
        private ObservableCollection<Feature> feature = new ObservableCollection<Feature>();

        public ObservableCollection<Feature> Feature
        {
            get
            {
                return feature;
            }
            set
            {
                feature = value;
                RaisePropertyChanged("Feature");
                // The handler is attached only to a collection assigned through this setter; the
                // one created by the field initializer gets none.
                feature.CollectionChanged += Feature_CollectionChanged;
            }
        }

        private ObservableCollection<ComboFeatures> comboFeatures = new ObservableCollection<ComboFeatures>();

        public ObservableCollection<ComboFeatures> ComboFeatures
        {
            get
            {
                return comboFeatures;
            }

            set
            {
                comboFeatures = value;
                RaisePropertyChanged("ComboFeatures");
                comboFeatures.CollectionChanged += ComboFeatures_CollectionChanged;
            }
        }

        private void ComboFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }

        private void Feature_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {


        }







        public string Description { get; set; }

        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                RaisePropertyChanged("Source");
            }
        }


        /// <summary>
        /// Returns true when the product is fully selected, false when nothing counts as selected,
        /// and null for a partial selection. Callers pass the product itself.
        /// </summary>
        public bool? IsEnable(Product product)
        {
            bool? result = false;
            // Set when any feature is not exactly true; together with a checked feature it marks
            // the partial case.
            bool hasUncheckedFeature = false;
            // Stays null when there are no drop-downs; otherwise each drop-down overwrites it, so
            // only the last one decides.
            bool? comboSelected = null;

            bool? isEnable = false;
            // Set when a drop-down marked as required in IsComboMust holds a real choice.
            bool j = false;
            try
            {

                // No features leaves result null, so drop-downs alone can still make the product
                // true.
                if (product.Feature.Count == 0)
                    result = null;
                foreach (Feature f in product.Feature)
                {
                    // A single checked feature sets result to true, and any unchecked one marks
                    // the selection as partial through hasUncheckedFeature.
                    if (f.IsChecked == true)
                        result = true;
                    else
                        hasUncheckedFeature = true;
                }


                if (product.ComboFeatures.Count == 0)
                    comboSelected = null;
                else
                 
                    foreach (ComboFeatures a in product.ComboFeatures)
                    {
                        // "Select" counts as no choice.
                        comboSelected = a.SelectedItem != "Select" ? true : false;

                        // Only the first dictionary entry is tested, since both paths leave this
                        // inner loop after one pass; it counts only when its key equals the
                        // drop-down's Text.
                        foreach (KeyValuePair<string, bool> b in a.IsComboMust)
                        {
                            if (a.Text == b.Key.ToString() && b.Value.ToString() == "True" && a.SelectedItem != "Select")
                            {
                                j = true;
                                break;
                            }
                            break;
                        }

                    }


                // Partial (null) when features are mixed, when features are on but the last combo
                // is still "Select", or when a required combo is set while some feature is
                // unchecked. Example: two features with one checked gives result true and
                // hasUncheckedFeature true, so the state is null.
                if (((result == true && hasUncheckedFeature) || (comboSelected != null && comboSelected == null))
                    || (result == true && comboSelected == false) || (j && hasUncheckedFeature))
                    isEnable = null;
                else
                    isEnable = result == true || (result == null && comboSelected == true);
                // Example: IsAddSample false with one of two features checked gives null from the
                // rule above, which becomes true here.
                if (!product.IsAddSample && isEnable == null)
                    isEnable = true;
            }
            catch (System.Exception)
            {
                // Any exception shows a Windows Forms message box, and the method returns the
                // value isEnable held at that moment, false if the throw came from the loops.
                System.Windows.Forms.MessageBox.Show("An Exception has been thrown while Configuring the Project Configuration Wizard.", "Error");
            }

            return isEnable;
        }

        /// <summary>
        /// For a "Grid" product, unchecks "Frozen Rows and Columns" when grouping or batch editing
        /// is active, and unchecks "Grouping" when frozen rows are being turned on without batch
        /// editing.
        /// </summary>
        public void IsGrid(Product product, string currentFeature)
        {
            bool flags = false;
            // flags becomes true when a drop-down titled "Editing Type" holds "Batch Editing"; the
            // break keeps it true once found.
            foreach (var combo in product.ComboFeatures)
            {
                flags = combo.Text == "Editing Type" && combo.SelectedItem == "Batch Editing" ? true : false;
                if (flags)
                    break;
            }
            foreach (var f in product.Feature)
            {
                // Example: checking "Frozen Rows and Columns" while Editing Type is "Batch
                // Editing" makes flags true, so the first clause matches that very feature and it
                // is unchecked again. The cast needs the matched feature's IsChecked to be
                // non-null.
                if (((currentFeature == "Grouping") || flags) && (f.Text == "Frozen Rows and Columns") && (bool)f.IsChecked ||
                    (currentFeature == "Frozen Rows and Columns" && !flags && f.Text == "Grouping" && (bool)f.IsChecked))
                {
                    // Goes through the Feature.IsChecked setter, so the product state is
                    // recomputed after each uncheck.
                    f.IsChecked = false;
                }
            }
        }


        /*Raise property changed triggers when we check the checkbox*/
        public void RaisePropertyChanged(string propertyname)
        {
            // Nothing is raised when no handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }



        public event PropertyChangedEventHandler PropertyChanged;

        private string source;


    }

    /// <summary>
    /// Check box under a Product; setting IsChecked enforces the grid and required drop-down rules,
    /// then recomputes the owning product.
    /// </summary>
    public class Feature : INotifyPropertyChanged
    {

        /// <summary>
        /// Back reference that must be set for any rule or upward recompute to run; without it the
        /// setter only stores and notifies.
        /// </summary>
        private Product product;

        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }


        private string text = string.Empty;

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                RaisePropertyChanged("Text");
            }
        }

        private ObservableCollection<string> controls = new ObservableCollection<string>();

        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }
            set
            {
                controls = value;
                RaisePropertyChanged("Controls");

            }
        }


        /// <summary>
        /// Features start checked.
        /// </summary>
        private bool? isChecked = true;

        public bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                if (Product != null)
                {
                    // Reads the value just stored, so IsGrid runs only when this feature is being
                    // checked, and may uncheck a conflicting feature.
                    if (product.Name == "Grid" && IsChecked == true)
                    {
                        product.IsGrid(product, Text);
                    }
                    foreach (var feature in Product.ComboFeatures)
                    {
                        foreach (KeyValuePair<string, bool> featurecombodict in feature.IsComboMust)
                        {
                            // A required drop-down still at "Select" forces this feature back to
                            // false; the break leaves only the inner loop, so the remaining
                            // drop-downs are still checked.
                            if (feature.Text == featurecombodict.Key.ToString() && featurecombodict.Value && feature.SelectedItem == "Select")
                            {
                                isChecked = false;
                                break;
                            }
                        }
                    }
                    // TriggerSet stays off while the product is recomputed so its setter does not
                    // push values back into the features and drop-downs.
                    Product.TriggerSet = false;
                    // "Dropdown Tree" is left out so that this feature change never overwrites its
                    // stored check value.
                    if (Product.Name != "Dropdown Tree")
                        Product.IsChecked = Product.IsEnable(product);
                    Product.TriggerSet = true;
                }
                // Raised after the required drop-down rule, so bindings see the corrected value.
                RaisePropertyChanged("IsChecked");
            }
        }

        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Drop-down under a Product; changing its choice can clear features that need it and then
    /// recomputes the owning product.
    /// </summary>
    public class ComboFeatures : INotifyPropertyChanged
    {
        private Product product;

        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }


        private string text = string.Empty;

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                RaisePropertyChanged("Text");
            }
        }

        private ObservableCollection<string> controls = new ObservableCollection<string>();

        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }
            set
            {
                controls = value;
                RaisePropertyChanged("Controls");
            }
        }


        /// <summary>
        /// Items of the drop-down; Product.IsChecked uses entry 0 as the reset value and entry 1 as
        /// the default choice.
        /// </summary>
        private ObservableCollection<string> comboSelectedItems = new ObservableCollection<string>();

        public ObservableCollection<string> ComboSelectedItems
        {
            get
            {
                return comboSelectedItems;
            }
            set
            {
                comboSelectedItems = value;
                RaisePropertyChanged("ComboSelectedItems");
            }
        }

        /// <summary>
        /// "Select" is the value that means no choice.
        /// </summary>
        private string selectedItem;
        public string SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                if (product != null)
                {
                    if (product.Name == "Grid")
                    {
                        // An empty feature name leaves only the batch editing rule of IsGrid
                        // active, which clears frozen rows.
                        product.IsGrid(product, string.Empty);
                    }
                    foreach (var feature in Product.Feature)
                    {
                        foreach (KeyValuePair<string, bool> featurecombodict in isComboMust)
                        {
                            // When this drop-down is required and returns to "Select", every
                            // feature is set to false; otherwise each one is reassigned its own
                            // value, which still runs the feature setter and its rules.
                            feature.IsChecked = (Text == featurecombodict.Key.ToString() && featurecombodict.Value && SelectedItem == "Select") ? false : feature.IsChecked;
                        }
                    }
                    // Same guard as in Feature.IsChecked, though here "Dropdown Tree" is
                    // recomputed as well.
                    Product.TriggerSet = false;
                    Product.IsChecked = Product.IsEnable(product);
                    Product.TriggerSet = true;
                }
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Maps drop-down text to whether a choice is required; an entry applies only when its key
        /// equals this drop-down's Text.
        /// </summary>
        private Dictionary<string, bool> isComboMust = new Dictionary<string, bool>();

        public Dictionary<string, bool> IsComboMust
        {
            get { return isComboMust; }
            set
            {
                isComboMust = value;
                RaisePropertyChanged("ISComboMust");
            }
        }

        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Represents the feature theme
    /// </summary>
    public class Theme : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the border color of theme.
        /// </summary>
        public string InnerColor { get; set; }

        /// <summary>
        /// Gets or sets the core path.
        /// </summary>
        /// <value>The core path.</value>
        public string CorePath { get; set; }

        /// <summary>
        /// Gets or sets the display image path.
        /// </summary>
        /// <value>The display image path.</value>
        public string DisplayImagePath { get; set; }

        /// <summary>
        /// Gets or sets the theme path.
        /// </summary>
        /// <value>The theme path.</value>
        public string ThemePath { get; set; }

        private bool isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected { get { return isSelected; } set { isSelected = value; RaisePropertyChanged("IsSelected"); } }

        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Represent the JS controls
    /// </summary>
    public class JSControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>

        private bool? _isChecked;
        /// <summary>
        /// Stored value only; nothing is derived from or pushed to other items.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
    
    }

    /// <summary>
    /// Group node holding Products in Items and nested groups in ToplevelProduct; its check state
    /// is stored, not derived from its children.
    /// </summary>
    public class TopLevelProduct: INotifyPropertyChanged
    {
        public TopLevelProduct()
        {
        // Items is created here while ToplevelProduct comes from its field initializer, so both
        // start empty and non-null.
        Items = new ObservableCollection<Product>();
        }

        public ObservableCollection<Product> Items { get; set; }
        
        private Product product;

        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }

        private bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        public string Name { get; set; }

        private ObservableCollection<TopLevelProduct> toplevelProduct = new ObservableCollection<TopLevelProduct>();

        public ObservableCollection<TopLevelProduct> ToplevelProduct
        {
            get
            {
                return toplevelProduct;
            }
            set
            {
                toplevelProduct = value;
                RaisePropertyChanged("ToplevelProduct");
                // The handler is attached only when a new collection is assigned through this
                // setter.
                toplevelProduct.CollectionChanged += toplevelproduct_CollectionChanged;
            }
        }

        private void toplevelproduct_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }


        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;


    }

    /// <summary>
    /// Recursive tree of project entries, each with a stored three-state check and its own child
    /// list.
    /// </summary>
    public class ProjectList : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        /// 
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value><c>true</c> if this instance is checked; otherwise, <c>false</c>.</value>

        private bool? _isChecked;
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        private ObservableCollection<ProjectList> project = new ObservableCollection<ProjectList>();

        public ObservableCollection<ProjectList> Projectlist
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
                RaisePropertyChanged("Projectlist");
                project.CollectionChanged += project_CollectionChanged;
            }
        }

        private void project_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }


        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
