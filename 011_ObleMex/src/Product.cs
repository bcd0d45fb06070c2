/*
 * Holds one selectable product with its check state, links and many observable collections of
 * feature options, grouped by input kind (check box, combo, multi-select combo, text box, numeric
 * text box, date picker, nested entries) and by source (plain, user, data binding, data-binding
 * data source). Most setters store the value and then raise PropertyChanged with the property's
 * name; collection setters also subscribe a CollectionChanged handler afterwards. IsEnable reduces
 * a product's check-box features and combo selections to true, false or null, and IsGrid unchecks
 * feature check boxes that conflict with the current choice. Both methods work on the Product
 * passed in, not on this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Syncfusion.VSExtension.Logger;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ObleMex
{
    public class Product : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// IsAddSample starts true, which keeps IsEnable from turning a null result into true for a
        /// freshly built Product.
        /// </summary>
        public Product()
        {
            this.IsAddSample = true;
        }
        #endregion
        #region Properties

        public bool? data = false;

        /// <summary>
        /// Name and ProductGroup are auto-properties, so assigning them raises no PropertyChanged.
        /// </summary>
        public string Name { get; set; }

        public string ProductGroup { get; set; }

        /// <summary>
        /// Has no initializer, so it defaults to zero, Visibility.Visible, until assigned.
        /// </summary>
        Visibility itemVisibility;
        public Visibility ItemVisibility
        {
            get
            {
                return this.itemVisibility;
            }
            set
            {
                itemVisibility = value;
                RaisePropertyChanged("ItemVisibility");
            }
        }
        /// <summary>
        /// Starts false rather than null; IsChecked accepts null as a third state and raises a
        /// notification on every set.
        /// </summary>
        private bool? isChecked = false;
        /// <summary>
        /// Starts true; its setter raises no notification.
        /// </summary>
        private bool triggerSet = true;
        public bool TriggerSet
        {
            get { return triggerSet; }
            set { triggerSet = value; }
        }

        /// <summary>
        /// A plain reference with no notification; assigning it does not set the NestedProduct's
        /// own Product property to this instance.
        /// </summary>
        private NestedProduct nestedProduct;
        public NestedProduct NestedProduct
        {
            get { return nestedProduct; }
            set { nestedProduct = value; }
        }

        public bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Read by IsEnable on the product passed in: when it is false, a null result there becomes
        /// true.
        /// </summary>
        public bool IsAddSample { get; set; }

        private string _featuretour = "Add";

        /// <summary>
        /// It shows the url link for feature Tour.
        /// </summary>
        public string FeatureTourLink
        {
            get { return _featuretour; }
            // Each link property starts as "Add" and raises a notification whenever it is set.
            set { _featuretour = value; RaisePropertyChanged("FeatureTourLink"); }
        }

        /// <summary>
        /// It shows the url link for control demo.
        /// </summary>
        private string _controlDemoLink = "Add";
        public string ControlDemoLink
        {
            get { return _controlDemoLink; }
            set { _controlDemoLink = value; RaisePropertyChanged("ControlDemoLink"); }
        }

        /// <summary>
        /// It shows the url link for control help link.
        /// </summary>
        private string _controlHelpLink = "Add";
        public string ControlHelpLink
        {
            get { return _controlHelpLink; }
            set { _controlHelpLink = value; RaisePropertyChanged("ControlHelpLink"); }
        }
        /// <summary>
        /// The initial collection is created by the field initializer, which bypasses the setter,
        /// so no handler is attached to it; only collections assigned through the setter get
        /// feature_CollectionChanged.
        /// </summary>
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
                // The subscription follows the notification, so assigning null raises
                // PropertyChanged first and then throws NullReferenceException here; Feature,
                // UserFeature and DataBindingCheckBoxFeatures attach this same handler.
                feature.CollectionChanged += feature_CollectionChanged;
            }
        }

        private ObservableCollection<Feature> userfeature = new ObservableCollection<Feature>();
        public ObservableCollection<Feature> UserFeature
        {
            get
            {
                return userfeature;
            }
            set
            {
                userfeature = value;
                RaisePropertyChanged("UserFeature");
                userfeature.CollectionChanged += feature_CollectionChanged;
            }
        }

        private ObservableCollection<Feature> dataBindingCheckBoxFeatures = new ObservableCollection<Feature>();
        public ObservableCollection<Feature> DataBindingCheckBoxFeatures
        {
            get
            {
                return dataBindingCheckBoxFeatures;
            }
            set
            {
                dataBindingCheckBoxFeatures = value;
                RaisePropertyChanged("DataBindingCheckBoxFeatures");
                dataBindingCheckBoxFeatures.CollectionChanged += feature_CollectionChanged;
            }
        }

        /// <summary>
        /// IsEnable and IsGrid read this collection's items, through their Text, SelectedItem and
        /// IsComboMust, on the product passed to them.
        /// </summary>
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
                // ComboFeatures and UserComboFeatures both attach comboFeatures_CollectionChanged.
                comboFeatures.CollectionChanged += comboFeatures_CollectionChanged;
            }
        }

        public ObservableCollection<ComboFeatures> UserComboFeatures
        {
            get
            {
                return usercomboFeatures;
            }
            set
            {
                usercomboFeatures = value;
                RaisePropertyChanged("UserComboFeatures");
                usercomboFeatures.CollectionChanged += comboFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<ComboFeatures> usercomboFeatures = new ObservableCollection<ComboFeatures>();

        private ObservableCollection<DataBindingComboFeatures> dataBindingComboFeatures = new ObservableCollection<DataBindingComboFeatures>();
        public ObservableCollection<DataBindingComboFeatures> DataBindingComboFeatures
        {
            get
            {
                return dataBindingComboFeatures;
            }
            set
            {
                dataBindingComboFeatures = value;
                RaisePropertyChanged("DataBindingComboFeatures");
                // Both data-binding combo collections attach the same
                // dataBindingComboFeatures_CollectionChanged handler.
                dataBindingComboFeatures.CollectionChanged += dataBindingComboFeatures_CollectionChanged;
            }
        }

        public ObservableCollection<DataBindingComboFeatures> DataBindingDataSourceComboFeatures
        {
            get
            {
                return dataBindingDataSourceComboFeatures;
            }
            set
            {
                dataBindingDataSourceComboFeatures = value;
                RaisePropertyChanged("DataBindingDataSourceComboFeatures");
                dataBindingDataSourceComboFeatures.CollectionChanged += dataBindingComboFeatures_CollectionChanged;
            }
        }
        private ObservableCollection<DataBindingComboFeatures> dataBindingDataSourceComboFeatures = new ObservableCollection<DataBindingComboFeatures>();

        private ObservableCollection<TextBoxFeatures> usertextBoxFeatures = new ObservableCollection<TextBoxFeatures>();
        public ObservableCollection<TextBoxFeatures> UserTextBoxFeatures
        {
            get
            {
                return usertextBoxFeatures;
            }
            set
            {
                usertextBoxFeatures = value;
                RaisePropertyChanged("UserTextBoxFeatures");
                usertextBoxFeatures.CollectionChanged += usertextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<NestedFeatureDatePicker> nestedDatepickerFeature = new ObservableCollection<NestedFeatureDatePicker>();
        public ObservableCollection<NestedFeatureDatePicker> NestedFeatureDatePicker
        {
            get
            {
                return nestedDatepickerFeature;
            }
            set
            {
                nestedDatepickerFeature = value;
                RaisePropertyChanged("NestedFeatureDatePicker");
                usertextBoxFeatures.CollectionChanged += nestedFeatureDatePicker_CollectionChanged;
            }
        }

        private ObservableCollection<NestedFeatureDatePicker> userFeatureDatepicker = new ObservableCollection<NestedFeatureDatePicker>();
        public ObservableCollection<NestedFeatureDatePicker> UserFeatureDatePicker
        {
            get
            {
                return userFeatureDatepicker;
            }
            set
            {
                userFeatureDatepicker = value;
                RaisePropertyChanged("UserFeatureDatePicker");
                userFeatureDatepicker.CollectionChanged += nestedFeatureDatePicker_CollectionChanged;
            }
        }
        /// <summary>
        /// collection for nested text-box Feature property
        /// </summary>
        private ObservableCollection<NestedFeatureTextBox> nestedTextBoxFeature = new ObservableCollection<NestedFeatureTextBox>();

        ///<summary>
        /// Assigns the provided NestedFeatureTextBox collection to the textBox feature
        /// </summary>	
        public ObservableCollection<NestedFeatureTextBox> NestedTextBoxFeature
        {
            get
            {
                return nestedTextBoxFeature;
            }
            set
            {
                nestedTextBoxFeature = value;
                RaisePropertyChanged("NestedTextBoxFeature");
                usertextBoxFeatures.CollectionChanged += nestedFeatureTextBox_CollectionChanged;
            }
        }
        private ObservableCollection<NestedFeatureTextBox> nestedNumericTextBoxFeature = new ObservableCollection<NestedFeatureTextBox>();
        public ObservableCollection<NestedFeatureTextBox> NestedNumericTextBoxFeature
        {
            get
            {
                return nestedNumericTextBoxFeature;
            }
            set
            {
                nestedNumericTextBoxFeature = value;
                RaisePropertyChanged("NestedNumericTextBoxFeature");
                usertextBoxFeatures.CollectionChanged += nestedNumericTextBoxFeature_CollectionChanged;
            }
        }
        private ObservableCollection<TextBoxFeatures> numericTextBoxFeatures = new ObservableCollection<TextBoxFeatures>();
        public ObservableCollection<TextBoxFeatures> NumericTextBoxFeatures
        {
            get
            {
                return numericTextBoxFeatures;
            }
            set
            {
                numericTextBoxFeatures = value;
                RaisePropertyChanged("NumericTextBoxFeatures");
                // NumericTextBoxFeatures, UserNumericTextBoxFeatures and both data-binding numeric
                // collections all attach numericTextBoxFeatures_CollectionChanged.
                numericTextBoxFeatures.CollectionChanged += numericTextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<TextBoxFeatures> userNumericTextBoxFeatures = new ObservableCollection<TextBoxFeatures>();
        public ObservableCollection<TextBoxFeatures> UserNumericTextBoxFeatures
        {
            get
            {
                return userNumericTextBoxFeatures;
            }
            set
            {
                userNumericTextBoxFeatures = value;
                RaisePropertyChanged("UserNumericTextBoxFeatures");
                userNumericTextBoxFeatures.CollectionChanged += numericTextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<TextBoxFeatures> dataBindingnumericTextBoxFeatures = new ObservableCollection<TextBoxFeatures>();
        public ObservableCollection<TextBoxFeatures> DataBindingNumericTextBoxFeatures
        {
            get
            {
                return dataBindingnumericTextBoxFeatures;
            }
            set
            {
                dataBindingnumericTextBoxFeatures = value;
                RaisePropertyChanged("DataBindingNumericTextBoxFeatures");
                dataBindingnumericTextBoxFeatures.CollectionChanged += numericTextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<TextBoxFeatures> dataBindingDataSourcenumericTextBoxFeatures = new ObservableCollection<TextBoxFeatures>();
        public ObservableCollection<TextBoxFeatures> DataBindingDataSourceNumericTextBoxFeatures
        {
            get
            {
                return dataBindingDataSourcenumericTextBoxFeatures;
            }
            set
            {
                dataBindingDataSourcenumericTextBoxFeatures = value;
                RaisePropertyChanged("DataBindingDataSourceNumericTextBoxFeatures");
                dataBindingDataSourcenumericTextBoxFeatures.CollectionChanged += numericTextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<TextBoxFeatures> databindingtextBoxFeatures = new ObservableCollection<TextBoxFeatures>();

        /// <summary>
        /// collection for text-box Feature property
        /// </summary>
        public ObservableCollection<TextBoxFeatures> DataBindingTextBoxFeatures
        {
            get
            {
                return databindingtextBoxFeatures;
            }
            set
            {
                databindingtextBoxFeatures = value;
                RaisePropertyChanged("DataBindingTextBoxFeatures");
                // The data-source text-box collection and NestedFeatures attach this same handler
                // as well.
                databindingtextBoxFeatures.CollectionChanged += databindingtextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<TextBoxFeatures> databindingDataSourcetextBoxFeatures = new ObservableCollection<TextBoxFeatures>();

        /// <summary>
        /// collection for text-box Feature property
        /// </summary>
        public ObservableCollection<TextBoxFeatures> DataBindingDataSourceTextBoxFeatures
        {
            get
            {
                return databindingDataSourcetextBoxFeatures;
            }
            set
            {
                databindingDataSourcetextBoxFeatures = value;
                RaisePropertyChanged("DataBindingDataSourceTextBoxFeatures");
                databindingDataSourcetextBoxFeatures.CollectionChanged += databindingtextBoxFeatures_CollectionChanged;
            }
        }
        /// <summary>
        /// collection for nested Feature property
        /// </summary>
        private ObservableCollection<NestedProduct> nestedFeatures = new ObservableCollection<NestedProduct>();

        /// <summary>
        /// Assigns the provided NestedProduct collection to the Nested Features
        /// </summary>
        public ObservableCollection<NestedProduct> NestedFeatures
        {
            get
            {
                return nestedFeatures;
            }
            set
            {
                nestedFeatures = value;
                RaisePropertyChanged("NestedFeatures");
                nestedFeatures.CollectionChanged += databindingtextBoxFeatures_CollectionChanged;
            }
        }

        private ObservableCollection<DataBindingMultiselctComboFeatures> multiselectComboFeatures = new ObservableCollection<DataBindingMultiselctComboFeatures>();
        public ObservableCollection<DataBindingMultiselctComboFeatures> MultiselectComboFeatures
        {
            get
            {
                return multiselectComboFeatures;
            }
            set
            {
                multiselectComboFeatures = value;
                RaisePropertyChanged("MultiselectComboFeatures");
                multiselectComboFeatures.CollectionChanged += MultiselectComboFeatures_CollectionChanged;
            }
        }

        private void MultiselectComboFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private ObservableCollection<DataBindingMultiselctComboFeatures> dataBindingMultiselectComboFeatures = new ObservableCollection<DataBindingMultiselctComboFeatures>();
        public ObservableCollection<DataBindingMultiselctComboFeatures> DataBindingMultiselectComboFeatures
        {
            get
            {
                return dataBindingMultiselectComboFeatures;
            }
            set
            {
                dataBindingMultiselectComboFeatures = value;
                RaisePropertyChanged("DataBindingMultiselectComboFeatures");
                // The two data-binding multi-select collections share this handler, separate from
                // the one MultiselectComboFeatures uses.
                dataBindingMultiselectComboFeatures.CollectionChanged += dataBindingMultiselectComboFeatures_CollectionChanged;
            }
        }


        public ObservableCollection<DataBindingMultiselctComboFeatures> DataBindingDataSourceMultiselectComboFeatures
        {
            get
            {
                return dataBindingDataSourceMultiselectComboFeatures;
            }
            set
            {
                dataBindingDataSourceMultiselectComboFeatures = value;
                RaisePropertyChanged("DataBindingDataSourceMultiselectComboFeatures");
                dataBindingDataSourceMultiselectComboFeatures.CollectionChanged += dataBindingMultiselectComboFeatures_CollectionChanged;
            }
        }
        private ObservableCollection<DataBindingMultiselctComboFeatures> dataBindingDataSourceMultiselectComboFeatures = new ObservableCollection<DataBindingMultiselctComboFeatures>();

        private void dataBindingComboFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void dataBindingMultiselectComboFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void usertextBoxFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void nestedFeatureDatePicker_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void nestedFeatureTextBox_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void nestedNumericTextBoxFeature_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void databindingtextBoxFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void nestedFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private void numericTextBoxFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Collection that stores data binding data.
        /// </summary>
        private ObservableCollection<string> dataBinding = new ObservableCollection<string>();
        public ObservableCollection<string> DataBinding
        {
            get
            {
                return dataBinding;
            }
            set
            {
                dataBinding = value;
                RaisePropertyChanged("DataBinding");
                // Same order as the other collection setters: notify first, then subscribe, so a
                // null value throws after listeners were told.
                dataBinding.CollectionChanged += dataBinding_CollectionChanged;
            }
        }
        /// <summary>
        /// Backed by isDataBinding, declared further down and starting false; its setter does not
        /// touch the DataBinding collection.
        /// </summary>
        public bool IsDataBinding
        {
            get
            {
                return isDataBinding;
            }
            set
            {

                isDataBinding = value;
                RaisePropertyChanged("IsDataBinding");
            }
        }

        /// <summary>
        /// Event that triggers when data binding data changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataBinding_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Event that triggers when Feature collection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboFeatures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        private bool isDataBinding = false;

        /// <summary>
        /// Event that triggers when Feature  changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void feature_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Description raises no notification when set, unlike Source below.
        /// </summary>
        private string description;

        /// <summary>
        /// Description of the control.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string source;
        /// <summary>
        /// Provide the source value from the wizard.
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; RaisePropertyChanged("Source"); }
        }

        /// <summary>
        /// Checks model,dbContext and feature properties values.
        /// </summary>
        /// <param name="product">Product</param>
        /// <returns></returns>
        public bool? IsEnable(Product product)
        {
            // isEnable becomes true once any feature in Feature is checked, is null when Feature
            // is empty, and otherwise stays false; isEnable and result use null as a third state
            // alongside true and false.
            bool? isEnable = false;
            // isChildEnabled turns true when any feature is unchecked, whether false or null;
            // expected describes only the last combo, because each pass of the combo loop
            // overwrites it, and is null when there are no combos.
            bool? isChildEnabled = false, expected = false;
            // Becomes true once a combo whose first IsComboMust entry is keyed by its own Text and
            // holds true has a selection other than "Select".
            bool? IsComboMust = false;
            bool? result = false;
            try
            {
                // With no features the loop below does not run, so this null survives into the
                // final decision.
                if (product.Feature.Count == 0)
                {
                    isEnable = null;
                }
                foreach (Feature feature in product.Feature)
                {
                    var featureCheck = feature.IsChecked;
                    const bool checkVal = true;
                    // A null IsChecked does not equal true, so an unset check box counts as
                    // unchecked along with a false one.
                    if (featureCheck == checkVal)
                    {
                        isEnable = true;
                    }
                    else
                    {
                        isChildEnabled = true;
                    }
                }


                if (product.ComboFeatures.Count == 0)
                {
                    expected = null;
                }
                else
                {
                    // The loop has no early exit, so for combos selected "Batch Editing" then
                    // "Select", expected ends false.
                    foreach (ComboFeatures comboFeature in product.ComboFeatures)
                    {
                        expected = comboFeature.SelectedItem != "Select" ? true : false;
                        // Only the first dictionary entry is examined, since both paths below
                        // break after it; a combo whose first key differs from its Text never sets
                        // IsComboMust, even when a later entry matches.
                        foreach (KeyValuePair<string, bool> isMust in comboFeature.IsComboMust)
                        {
                            if (comboFeature.Text != isMust.Key.ToString())
                            {
                                break;
                            }
                            var featureCheck = isMust.Value;
                            // bool.ToString returns "True" for true, so this tests that the
                            // entry's value is true.
                            if (featureCheck.ToString() == "True" && comboFeature.SelectedItem != "Select")
                            {
                                IsComboMust = true;
                            }
                            break;
                        }
                    }
                }
                var checkVal1 = isEnable;
                const bool checkVal2 = true;

                // Both flags true means the features mix checked and unchecked ones; with one
                // checked and one unchecked feature, result goes straight to null.
                if (!(checkVal1 == checkVal2 && isChildEnabled == true))
                {
                    // Every checked feature with the last combo still on "Select" gives null.
                    if (isEnable == true && expected == false)
                    {
                        result = null;
                    }
                    else if (IsComboMust == true && isChildEnabled == true)
                    {
                        // Reached only when no feature is checked and at least one is unchecked,
                        // since isChildEnabled needs a non-empty Feature; a selected mandatory
                        // combo then yields null.
                        result = null;
                    }
                    else
                    {
                        // Examples: no features and the last combo selected gives false || true,
                        // so true; one unchecked feature and no combos gives false; no features
                        // and no combos also gives false, because a null isEnable needs expected
                        // to be true.
                        result = isEnable == true || (!isEnable.HasValue && expected == true);
                    }
                }
                else
                {
                    result = null;
                }
                // For a product with IsAddSample false every null outcome becomes true, so the
                // method returns only true or false for it.
                if (product.IsAddSample == false && result == null)
                {
                    result = true;
                }
            }
            catch (Exception)
            {
                // Any exception in the body, such as a null product or a null item in its
                // collections, shows this box and returns result as it stood, which is false
                // unless the failure came after it was assigned.
                System.Windows.Forms.MessageBox.Show("An Exception has been thrown while Configuring the Project Configuration Wizard.", "Error");
                return result;
            }
            return result;
        }

        /// <summary>
        /// To avoid the comboFeatures with optimize render mode towards grid control feature.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="currentFeature"></param>
        public void IsGrid(Product product, string currentFeature)
        {
            // True when some combo's Text is "Editing Type" and its selection is "Batch Editing";
            // stays false when there are no combos.
            bool testResult = false;
            foreach (ComboFeatures combofeature in product.ComboFeatures)
            {
                int featureCheck;
                if (combofeature.Text == "Editing Type" && combofeature.SelectedItem == "Batch Editing")
                {
                    featureCheck = 1;
                }
                else
                {
                    featureCheck = 0;
                }
                testResult = featureCheck != 0;
                // Stopping at the first match keeps a later non-matching combo from resetting
                // testResult to false.
                if (testResult != false)
                {
                    break;
                }
            }

            foreach (Feature feature in product.Feature)
            {
                // Unchecks "Frozen Rows and Columns" when Grouping is current or batch editing is
                // selected; IsChecked must hold a value here because .Value throws on null once
                // the Text matches. Example: with batch editing selected and currentFeature
                // "Frozen Rows and Columns", this branch still fires and unchecks that feature
                // itself.
                if ((currentFeature == "Grouping" || testResult == true) && (feature.Text == "Frozen Rows and Columns" && feature.IsChecked.Value))
                {
                    feature.IsChecked = false;
                }
                else if (currentFeature == "Frozen Rows and Columns" && testResult == false && feature.Text == "Grouping")
                {
                    // Reached only for the Grouping feature when "Frozen Rows and Columns" is
                    // current and batch editing is not selected, so the feature just chosen wins
                    // over Grouping; IsChecked must be non-null here too.
                    if (feature.IsChecked.Value)
                    {
                        feature.IsChecked = false;
                    }
                }
            }
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Handlers receive this Product as the sender and the property name in the event
        /// arguments.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        /// <summary>
        /// Raises a change notification indicating that a property value has changed.
        /// </summary>
        /// <param name="propertyname">Property name</param>
        public void RaisePropertyChanged(string propertyname)
        {
            // With no handler attached the event is null and nothing is raised; being public, it
            // lets callers announce any name, so each string must match its property's spelling
            // exactly.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion
    }
}
