/*
 * Holds bindable view-model objects for a feature-selection screen: plain and data-bound combo
 * settings, themes, script controls, and nested product and project lists. Each class implements
 * INotifyPropertyChanged through its own RaisePropertyChanged helper, and most setters store the
 * value first and then notify, while a few store without notifying. Most of the logic is in the
 * ComboFeatures.SelectedItem setter. When a combo attached to a Product changes, it adjusts
 * Stepper enablement, calls the DataGrid hook, and clears checked features when a must-choose
 * combo is left at "Select". It then adds or removes the Product's nested fields by its
 * "comboText.option" rules, toggles Product.TriggerSet, and only then raises SelectedItem.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;

namespace ObleMex
{
    /// <summary>
    /// Contain the Multiselection combo features, its properties.
    /// </summary>
    public class DataBindingComboFeatures : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Intitalize new instance for DataBindingComboFeatures class.
        /// </summary>
        public DataBindingComboFeatures()
        {
        }
        #endregion

        #region fields

        /// <summary>
        /// Starts as an empty string, not null. ComboFeatures.SelectedItem compares Text against a
        /// nested product's Name before adding a data-bound combo, so this value keeps the same
        /// combo from being added twice to a product list.
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// Kept non-null by the builder in ComboFeatures.SelectedItem, which writes an empty string
        /// when the nested product has no data type. A new instance also starts empty.
        /// </summary>
        private string dataType = string.Empty;
        /// <summary>
        /// The nested-field builder sets this to "*" only in the same step that sets IsMandatory to
        /// true, so for objects it creates the marker and the flag always agree. Otherwise the
        /// value stays empty.
        /// </summary>
        private string mandatoryFieldtext = string.Empty;
        /// <summary>
        /// Back-reference to the owning Product, assigned by the builder after the other values.
        /// Its property setter raises no notification.
        /// </summary>
        private Product product;
        /// <summary>
        /// Copied from the nested product's DataSource when the builder creates this object.
        /// Nothing in this class reads or changes it.
        /// </summary>
        private string datasource = string.Empty;
        private string adaptorTypes = string.Empty;
        /// <summary>
        /// Created eagerly, so Controls returns an empty collection rather than null until a caller
        /// assigns something else.
        /// </summary>
        private ObservableCollection<string> controls = new ObservableCollection<string>();
        /// <summary>
        /// The builder fills this with every comma-separated part of the nested product's Value,
        /// empty parts included. A Value of "a,,b" gives the three items "a", "", "b", in that
        /// order.
        /// </summary>
        private ObservableCollection<string> comboSelectedItems = new ObservableCollection<string>();
        /// <summary>
        /// Set to true by the builder when the first comma-separated part of Value is empty. For
        /// example, Value ",Id" or an empty Value both give an empty first part, because splitting
        /// an empty string yields one empty element.
        /// </summary>
        private bool _isModelPropertyCombo;
        /// <summary>
        /// The builder sets this to the first part of Value, the same part that decides
        /// IsModelPropertyCombo.
        /// </summary>
        private string selectedItem;
        /// <summary>
        /// Set together with MandatoryFieldText by the builder. A new instance starts false.
        /// </summary>
        private bool isMandatory;

        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the Product.
        /// </summary>
        public Product Product
        {
            get { return product; }
            // Stores without raising PropertyChanged, so a binding on Product is not told when the
            // owner is replaced.
            set
            {
                product = value;
            }
        }

        /// <summary>
        /// Gets or sets the text of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // The field is written before the event is raised, so a handler that reads Text
                // back gets the new value.
                RaisePropertyChanged("Text");
            }
        }

        /// <summary>
        /// Gets or sets the Data Type of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
                // Notifies under the exact name "DataType". A listener that filters by property
                // name relies on this string matching the property.
                RaisePropertyChanged("DataType");
            }
        }

        /// <summary>
        /// Gets or sets the MandatoryField Text of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public string MandatoryFieldText
        {
            get
            {
                return mandatoryFieldtext;
            }

            set
            {
                mandatoryFieldtext = value;
                // Only the property's own notification is raised; IsMandatory is not re-raised
                // here, so setting the text alone leaves the flag unchanged.
                RaisePropertyChanged("MandatoryFieldText");
            }
        }

        /// <summary>
        /// Gets or sets the Datasource of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public string DataSource
        {
            get
            {
                return datasource;
            }

            set
            {
                datasource = value;
                // DataSource notifies on every assignment, including when the same string is
                // assigned again, because the setter does not compare old and new values.
                RaisePropertyChanged("DataSource");
            }
        }

        /// <summary>
        /// Gets or sets the Adaptor Types of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public string AdaptorTypes
        {
            get
            {
                return adaptorTypes;
            }

            set
            {
                adaptorTypes = value;
                // Like the other setters in this class, this stores and notifies with no
                // validation, so null or any string is accepted.
                RaisePropertyChanged("AdaptorTypes");
            }
        }

        /// <summary>
        /// Gets or sets the Controls of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }

            set
            {
                controls = value;
                // Notifies only when the whole collection is replaced. Adding or removing items is
                // reported by the ObservableCollection's own CollectionChanged event, not by this
                // PropertyChanged.
                RaisePropertyChanged("Controls");
            }
        }

        /// <summary>
        /// Gets or sets the value of the IsModelPropertyCombo of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public bool IsModelPropertyCombo
        {
            get
            {
                return _isModelPropertyCombo;
            }
            set
            {
                _isModelPropertyCombo = value;
                // The builder raises this during construction, before the object is added to any
                // product list, so only handlers attached by then would see it.
                RaisePropertyChanged("IsModelPropertyCombo");
            }
        }

        /// <summary>
        /// Gets or sets the Combo Selected Items of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public ObservableCollection<string> ComboSelectedItems
        {
            get
            {
                return comboSelectedItems;
            }

            set
            {
                comboSelectedItems = value;
                // Replacing the collection notifies. The builder does not replace it; it adds
                // items to the instance created by the field initializer.
                RaisePropertyChanged("ComboSelectedItems");
            }
        }
        /// <summary>
        /// Gets or sets the SelectedItem of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public string SelectedItem
        {
            get { return selectedItem; }
            // Unlike the other setters in this class, this one stores the value without raising
            // PropertyChanged, so listeners see a new value only when they read it again.
            set
            {
                selectedItem = value;

            }
        }

        /// <summary>
        /// Gets or sets the value of the IsMandatoryField of the Data Binding MultiSelection Combo Features.
        /// </summary>
        public bool IsMandatory
        {
            get { return isMandatory; }
            set
            {
                isMandatory = value;
                // Raised after the field is written. MandatoryFieldText is not changed here, so
                // callers set both when they want the marker shown with the flag.
                RaisePropertyChanged("IsMandatory");
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Raising Property change while changing the value.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            // Checks that at least one handler is attached before invoking. Invoking the event
            // with no subscribers would otherwise throw a NullReferenceException.
            if (this.PropertyChanged != null)
            {
                // Passes this object as sender and the given string as the property name. The name
                // must match the property exactly for a name-filtering listener to react.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Events while property values changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// Contain the combo features, its properties.
    /// </summary>
    public class ComboFeatures : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Initialize new instance for ComboFeatures class.
        /// </summary>
        public ComboFeatures()
        {
        }

        #endregion

        #region field
        /// <summary>
        /// Identifies the combo. The Stepper rule looks for "Label Position" and "Stepper Type",
        /// IsComboMust keys are compared with it, and nested rules match it against the text before
        /// the dot.
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// Starts true. In this code, only the Stepper rule in SelectedItem sets it to false, and
        /// only for a combo whose Text is "Label Position".
        /// </summary>
        private bool _isEnable = true;
        /// <summary>
        /// Not set anywhere in this class. The builder sets it only on the other nested field
        /// types, not on plain combos.
        /// </summary>
        private string mandatoryFieldtext = string.Empty;
        /// <summary>
        /// When this is null, SelectedItem only stores the value and notifies. Every cross-object
        /// update in that setter requires a Product.
        /// </summary>
        private Product product;
        private bool isMandatory;
        /// <summary>
        /// Created eagerly, so Controls is never null unless a caller assigns null.
        /// </summary>
        private ObservableCollection<string> controls = new ObservableCollection<string>();
        /// <summary>
        /// For a plain nested combo, the builder fills this from the Value of each ComboTypes
        /// entry, in enumeration order.
        /// </summary>
        private ObservableCollection<string> comboSelectedItems = new ObservableCollection<string>();
        /// <summary>
        /// Maps a combo Text to a flag. An entry set to true whose key equals this combo's Text
        /// makes the "Select" choice uncheck every feature of the product.
        /// </summary>
        private Dictionary<string, bool> isComboMust = new Dictionary<string, bool>();
        /// <summary>
        /// Other ComboFeatures instances read this field directly in the Stepper rule, bypassing
        /// the property getter.
        /// </summary>
        private string selectedItem;

        #endregion

        #region Properties
        /// <summary>
        /// Gets or Sets the Product.
        /// </summary>
        public Product Product
        {
            get { return product; }
            // Stores without notifying. Because SelectedItem does nothing to the product while
            // this is null, assign Product before the first selection whose side effects are
            // wanted.
            set
            {
                product = value;
            }
        }

        /// <summary>
        /// Gets or Sets the text of the ComboFeatures.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // Text is compared exactly in most places in SelectedItem, so its value must match
                // rule keys character for character; only the "Stepper Type" lookup ignores case.
                RaisePropertyChanged("Text");
            }
        }

        /// <summary>
        /// Gets or Sets the value of the IsEnabled of the ComboFeatures.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnable;
            }
            set
            {
                _isEnable = value;
                // The Stepper rule writes this through the property, so listeners on another
                // combo's IsEnabled are notified when it changes.
                RaisePropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Gets or Sets the value of the IsMandatoryField of the ComboFeatures.
        /// </summary>
        public bool IsMandatory
        {
            get { return isMandatory; }
            set
            {
                isMandatory = value;
                // Plain combos created by the builder never set this, so they keep the default
                // false.
                RaisePropertyChanged("IsMandatory");
            }
        }

        /// <summary>
        /// Gets or Sets the MandatoryField of the ComboFeatures.
        /// </summary>
        public string MandatoryFieldText
        {
            get
            {
                return mandatoryFieldtext;
            }

            set
            {
                mandatoryFieldtext = value;
                // Notifies under "MandatoryFieldText" only; IsMandatory is set separately.
                RaisePropertyChanged("MandatoryFieldText");
            }
        }

        /// <summary>
        /// Gets or Sets the controls of the ComboFeatures.
        /// </summary>
        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }

            set
            {
                controls = value;
                // Notifies only when the whole collection is replaced; item changes are reported
                // by the collection itself.
                RaisePropertyChanged("Controls");
            }
        }

        /// <summary>
        /// Gets or Sets the comboSelectedItems  of the ComboFeatures.
        /// </summary>
        public ObservableCollection<string> ComboSelectedItems
        {
            get
            {
                return comboSelectedItems;
            }

            set
            {
                comboSelectedItems = value;
                // The builder adds options to the existing collection instead of replacing it, so
                // this notification is not raised during construction.
                RaisePropertyChanged("ComboSelectedItems");
            }
        }

        /// <summary>
        /// Gets or Sets the SelectItem of the ComboFeatures.
        /// </summary>
        public string SelectedItem
        {
            get { return selectedItem; }
            // Beyond storing the value, this setter reshapes the attached Product: enablement,
            // checked features and nested fields. The order of the steps below matters, because
            // later checks read the value stored first.
            set
            {
                // Stored first because the rest of the setter reads selectedItem rather than
                // value. That includes the Stepper rule when this combo is itself "Stepper Type".
                selectedItem = value;

                //Enable the Label Position of the Stepper while choosing the Default Type.
                if (product != null)
                {
                    // Runs only for a Stepper product with more than two combos. For each "Label
                    // Position" combo, it enables the combo when Stepper Type is "Default" and
                    // disables it for "Label" or "Indicator"; any other value leaves IsEnabled as
                    // it was.
                    if (product.Name == "Stepper" && product.ComboFeatures.Count > 2)
                    {
                        foreach (var item in product.ComboFeatures)
                        {
                            // Compared with ==, so this match is case-sensitive, unlike the
                            // Stepper Type lookup on the next line.
                            if (item.text == "Label Position")
                            {
                                // FirstOrDefault picks the first combo whose Text equals "Stepper
                                // Type", ignoring case. When this setter runs on that combo, its
                                // selectedItem is already the new value.
                                var stepertype = product.ComboFeatures.FirstOrDefault(combo => combo.Text.Equals("Stepper Type", StringComparison.OrdinalIgnoreCase));
                                if (stepertype.selectedItem == "Default")
                                {
                                    item.IsEnabled = true;
                                }
                                else if (stepertype.selectedItem != "Default")
                                {
                                    // Only these two values act in this branch. A Stepper Type of
                                    // "Custom", for example, leaves Label Position's enablement
                                    // unchanged.
                                    if (stepertype.selectedItem == "Label" || stepertype.selectedItem == "Indicator")
                                    {
                                        item.IsEnabled = false;
                                    }
                                }
                            }
                        }
                    }

                    // For a DataGrid product, the product's IsGrid is called with the product
                    // itself and an empty string on every selection change, before the feature and
                    // nested-rule updates run.
                    if (product.Name == "DataGrid")
                    {
                        product.IsGrid(product, string.Empty);
                    }

                    // Features form the outer loop, so when the must-choose condition holds, the
                    // reset reaches every feature of the product, not only one tied to the key.
                    foreach (Feature feature in product.Feature)
                    {
                        foreach (KeyValuePair<string, bool> isMust in this.isComboMust)
                        {
                            // Unchecks the feature when this combo's Text equals a key whose flag
                            // is true and the selection is "Select"; otherwise IsChecked is
                            // reassigned its own value. With IsComboMust {"Theme": true}, Text
                            // "Theme" and selection "Select", all features become unchecked.
                            feature.IsChecked = this.Text == isMust.Key.ToString() && isMust.Value && this.SelectedItem == "Select" ? false : feature.IsChecked;
                        }
                    }

                    // Each NestedProduct keeps rules in NestedFeature as semicolon-separated
                    // "comboText.option" pairs, such as "Mode.Basic;Mode.Full". A rule naming this
                    // combo adds the nested field when its option equals the new selection, and
                    // otherwise goes to the removal path.
                    foreach (NestedProduct nestedProduct in product.NestedFeatures)
                    {
                        foreach (string nestedFeature in nestedProduct.NestedFeature.Split(';'))
                        {
                            // Entries without a dot are skipped: "Mode" splits into one part and
                            // "Mode.Basic" into two. Only the first two parts are used, so "a.b.c"
                            // is read as combo "a" with option "b".
                            if (nestedFeature.Split('.').Count() > 1)
                            {
                                // Exact, case-sensitive match of this combo's Text against the
                                // part before the first dot. Rules for other combos are ignored
                                // here.
                                if (this.Text == nestedFeature.Split('.')[0])
                                {
                                    // The new selection must equal the option exactly; "basic"
                                    // does not match "Basic". A mismatch leads to the removal
                                    // branch further down.
                                    if (selectedItem == nestedFeature.Split('.')[1])
                                    {
                                        // Starts false for each matching rule, and the checks
                                        // below only ever set it to true. The paths that run two
                                        // checks reset it in between, so the second check is not
                                        // affected by the first.
                                        bool isExist = false;
                                        // The nested field type picks which Product collection
                                        // receives the new object. The handled types are
                                        // DatePicker, TextBox, NumericTextBox, ComboBox,
                                        // MultiSelctionComboBox and CheckBox.
                                        if (nestedProduct.FieldType == "DatePicker")
                                        {
                                            bool isItemExists = false;
                                            NestedFeatureDatePicker nestedFeatureDatePicker = new NestedFeatureDatePicker();
                                            // A mandatory nested field gets IsMandatory plus the
                                            // "*" marker. Other fields keep the defaults of the
                                            // newly created object.
                                            if (nestedProduct.IsMandatory)
                                            {
                                                nestedFeatureDatePicker.IsMandatory = true;
                                                nestedFeatureDatePicker.MandatoryFieldText = "*";
                                            }

                                            nestedFeatureDatePicker.Text = nestedProduct.Name;
                                            nestedFeatureDatePicker.Product = product;
                                            // Keeps the text before the first space of the current
                                            // local date-time string. For cultures that write the
                                            // date first and separate it from the time with a
                                            // space, that is the date part.
                                            nestedFeatureDatePicker.Value = DateTime.Now.ToString().Split(' ')[0];
                                            // Linear search by Text. Breaking on the first match
                                            // keeps isItemExists true; resetting it on each
                                            // non-matching item leaves it false when nothing
                                            // matches, including when the collection is empty.
                                            foreach (var item in product.NestedFeatureDatePicker)
                                            {
                                                if (item.Text == nestedFeatureDatePicker.Text)
                                                {
                                                    isItemExists = true;
                                                    break;
                                                }

                                                isItemExists = false;
                                            }

                                            // Adds at most one date picker per name, so choosing
                                            // the same option again does not create a duplicate.
                                            if (!isItemExists)
                                            {
                                                product.NestedFeatureDatePicker.Add(nestedFeatureDatePicker);
                                            }
                                        }
                                        else if (nestedProduct.FieldType == "TextBox")
                                        {
                                            // IsDataBinidng picks the target collections.
                                            // Data-bound text fields go to
                                            // DataBindingTextBoxFeatures, and the rest go to
                                            // NestedTextBoxFeature.
                                            if (nestedProduct.IsDataBinidng)
                                            {
                                                bool isItemExists = false;
                                                TextBoxFeatures nestedTextBoxFeature = new TextBoxFeatures();
                                                if (nestedProduct.IsMandatory)
                                                {
                                                    nestedTextBoxFeature.IsMandatory = true;
                                                    nestedTextBoxFeature.MandatoryFieldText = "*";
                                                }

                                                // Only the data-bound variant copies label content,
                                                // label visibility, tooltip button visibility and
                                                // data source from the nested product.
                                                nestedTextBoxFeature.LabelContent = nestedProduct.LabelContent;
                                                nestedTextBoxFeature.LabelVisibility = nestedProduct.LabelVisibility;
                                                nestedTextBoxFeature.TooltipButtonVisibility = nestedProduct.TooltipButtonVisibility;
                                                nestedTextBoxFeature.Text = nestedProduct.Name;
                                                nestedTextBoxFeature.Product = product;
                                                nestedTextBoxFeature.DataSource = nestedProduct.DataSource;
                                                foreach (var item in product.DataBindingTextBoxFeatures)
                                                {
                                                    if (item.Text == nestedTextBoxFeature.Text)
                                                    {
                                                        isItemExists = true;
                                                        break;
                                                    }

                                                    isItemExists = false;
                                                }

                                                if (!isItemExists)
                                                {
                                                    product.DataBindingTextBoxFeatures.Add(nestedTextBoxFeature);
                                                }

                                                // A second, independent duplicate check against the
                                                // data-source list. It has no break, so it scans
                                                // every item, but the outcome is the same: true if
                                                // any item has the name.
                                                foreach (var item in product.DataBindingDataSourceTextBoxFeatures)
                                                {
                                                    if (item.Text == nestedTextBoxFeature.Text)
                                                    {
                                                        isExist = true;
                                                    }
                                                }

                                                // Adds the same object to the data-source list only
                                                // when DataSource contains "localdata" in any letter
                                                // case, because ToLower is applied first.
                                                // "LocalData.json" qualifies; "remote" does not.
                                                if (!isExist && nestedProduct.DataSource.ToLower().Contains("localdata"))
                                                {
                                                    // Both lists then hold one shared instance. The
                                                    // removal path can therefore take it out of both
                                                    // lists with a single reference.
                                                    product.DataBindingDataSourceTextBoxFeatures.Add(nestedTextBoxFeature);
                                                }
                                            }
                                            else
                                            {
                                                bool isItemExists = false;
                                                // The non-data-bound variant carries only name,
                                                // product and the mandatory marker. It has no label
                                                // or data-source values.
                                                NestedFeatureTextBox nestedTextBoxFeature = new NestedFeatureTextBox();
                                                if (nestedProduct.IsMandatory)
                                                {
                                                    nestedTextBoxFeature.IsMandatory = true;
                                                    nestedTextBoxFeature.MandatoryFieldText = "*";
                                                }

                                                nestedTextBoxFeature.Text = nestedProduct.Name;
                                                nestedTextBoxFeature.Product = product;

                                                // Same break-and-reset search as the date picker
                                                // path, so the flag is true only if some existing
                                                // item has the same Text.
                                                foreach (var item in product.NestedTextBoxFeature)
                                                {
                                                    if (item.Text == nestedTextBoxFeature.Text)
                                                    {
                                                        isItemExists = true;
                                                        break;
                                                    }

                                                    isItemExists = false;
                                                }

                                                if (!isItemExists)
                                                {
                                                    product.NestedTextBoxFeature.Add(nestedTextBoxFeature);
                                                }
                                            }
                                        }
                                        else if (nestedProduct.FieldType == "NumericTextBox")
                                        {
                                            // Mirrors the TextBox path but targets the numeric
                                            // collections. The data-bound numeric path has no
                                            // data-source list.
                                            if (nestedProduct.IsDataBinidng)
                                            {
                                                bool isItemExists = false;
                                                TextBoxFeatures nestedTextBoxFeature = new TextBoxFeatures();
                                                if (nestedProduct.IsMandatory)
                                                {
                                                    nestedTextBoxFeature.IsMandatory = true;
                                                    nestedTextBoxFeature.MandatoryFieldText = "*";
                                                }

                                                nestedTextBoxFeature.LabelContent = nestedProduct.LabelContent;
                                                nestedTextBoxFeature.LabelVisibility = nestedProduct.LabelVisibility;
                                                nestedTextBoxFeature.TooltipButtonVisibility = nestedProduct.TooltipButtonVisibility;
                                                nestedTextBoxFeature.Text = nestedProduct.Name;
                                                nestedTextBoxFeature.Product = product;
                                                nestedTextBoxFeature.DataSource = nestedProduct.DataSource;
                                                // Duplicate check by Text before adding. Selecting
                                                // the same option twice leaves a single numeric
                                                // field.
                                                foreach (var item in product.DataBindingNumericTextBoxFeatures)
                                                {
                                                    if (item.Text == nestedTextBoxFeature.Text)
                                                    {
                                                        isItemExists = true;
                                                        break;
                                                    }

                                                    isItemExists = false;
                                                }

                                                if (!isItemExists)
                                                {
                                                    product.DataBindingNumericTextBoxFeatures.Add(nestedTextBoxFeature);
                                                }
                                            }
                                            else
                                            {
                                                bool isItemExists = false;
                                                // Built like the plain nested text field, but stored
                                                // in NestedNumericTextBoxFeature, which the numeric
                                                // removal branch searches.
                                                NestedFeatureTextBox nestedTextBoxFeature = new NestedFeatureTextBox();
                                                if (nestedProduct.IsMandatory)
                                                {
                                                    nestedTextBoxFeature.IsMandatory = true;
                                                    nestedTextBoxFeature.MandatoryFieldText = "*";
                                                }

                                                nestedTextBoxFeature.Text = nestedProduct.Name;
                                                nestedTextBoxFeature.Product = product;

                                                foreach (var item in product.NestedNumericTextBoxFeature)
                                                {
                                                    if (item.Text == nestedTextBoxFeature.Text)
                                                    {
                                                        isItemExists = true;
                                                        break;
                                                    }

                                                    isItemExists = false;
                                                }

                                                if (!isItemExists)
                                                {
                                                    product.NestedNumericTextBoxFeature.Add(nestedTextBoxFeature);
                                                }
                                            }
                                        }
                                        else if (nestedProduct.FieldType == "ComboBox")
                                        {
                                            // Data-bound combos go into two lists,
                                            // DataBindingDataSourceComboFeatures and
                                            // DataBindingComboFeatures. Plain combos go into
                                            // UserComboFeatures.
                                            if (nestedProduct.IsDataBinidng)
                                            {
                                                DataBindingComboFeatures nestedComboFeature = new DataBindingComboFeatures();
                                                if (nestedProduct.IsMandatory)
                                                {
                                                    nestedComboFeature.IsMandatory = true;
                                                    nestedComboFeature.MandatoryFieldText = "*";
                                                }

                                                nestedComboFeature.DataSource = nestedProduct.DataSource;
                                                // A null DataType is replaced with an empty string,
                                                // so a combo built here never carries null in
                                                // DataType.
                                                if (nestedProduct.DataType != null)
                                                {
                                                    nestedComboFeature.DataType = nestedProduct.DataType;
                                                }
                                                else
                                                {
                                                    nestedComboFeature.DataType = string.Empty;
                                                }

                                                // Value is split on commas. Every part, empty ones
                                                // included, becomes an option, and the first part
                                                // becomes the initial selection.
                                                var modelproperty = nestedProduct.Value.Split(',');
                                                // An empty first part marks a model-property combo.
                                                // Value ",Name,Age" gives options "", "Name", "Age",
                                                // the selection "" and IsModelPropertyCombo true.
                                                if (string.IsNullOrEmpty(modelproperty[0]))
                                                {
                                                    nestedComboFeature.IsModelPropertyCombo = true;
                                                }

                                                foreach (var item in modelproperty)
                                                {
                                                    nestedComboFeature.ComboSelectedItems.Add(item);
                                                }

                                                // This setter raises no notification, and the object
                                                // is not yet in any product list at this point.
                                                nestedComboFeature.SelectedItem = modelproperty[0].ToString();
                                                nestedComboFeature.Text = nestedProduct.Name;
                                                nestedComboFeature.Product = product;
                                                // Unlike the text and multi-selection paths, the
                                                // data-source list here takes the combo regardless
                                                // of what DataSource contains.
                                                foreach (var item in product.DataBindingDataSourceComboFeatures)
                                                {
                                                    if (item.Text == nestedComboFeature.Text)
                                                    {
                                                        isExist = true;
                                                    }
                                                }

                                                if (!isExist)
                                                {
                                                    product.DataBindingDataSourceComboFeatures.Add(nestedComboFeature);
                                                }

                                                // Reset between the two checks. Without it, a combo
                                                // already in the data-source list would never be
                                                // added to DataBindingComboFeatures.
                                                isExist = false;
                                                foreach (var item in product.DataBindingComboFeatures)
                                                {
                                                    if (item.Text == nestedComboFeature.Text)
                                                    {
                                                        isExist = true;
                                                    }
                                                }

                                                if (!isExist)
                                                {
                                                    product.DataBindingComboFeatures.Add(nestedComboFeature);
                                                }
                                            }
                                            else
                                            {
                                                // Plain combos take their options from the
                                                // ComboTypes values. They get no mandatory marker,
                                                // data source or initial selection.
                                                ComboFeatures nestedComboFeature = new ComboFeatures();
                                                foreach (var item in nestedProduct.ComboTypes)
                                                {
                                                    nestedComboFeature.ComboSelectedItems.Add(item.Value);
                                                }

                                                nestedComboFeature.Text = nestedProduct.Name;
                                                nestedComboFeature.Product = product;
                                                // No break here, but any match sets isExist to true,
                                                // so a combo with the same Text blocks the add.
                                                foreach (var item in product.UserComboFeatures)
                                                {
                                                    if (item.Text == nestedComboFeature.Text)
                                                    {
                                                        isExist = true;
                                                    }
                                                }

                                                if (!isExist)
                                                {
                                                    product.UserComboFeatures.Add(nestedComboFeature);
                                                }
                                            }
                                        }
                                        else if (nestedProduct.FieldType == "MultiSelctionComboBox")
                                        {
                                            // Only the data-bound variant is handled. A
                                            // non-data-bound multi-selection rule adds nothing to
                                            // the product.
                                            if (nestedProduct.IsDataBinidng)
                                            {
                                                DataBindingMultiselctComboFeatures nestedMultiselctComboFeature = new DataBindingMultiselctComboFeatures();
                                                if (nestedProduct.IsMandatory)
                                                {
                                                    nestedMultiselctComboFeature.IsMandatory = true;
                                                    nestedMultiselctComboFeature.MandatoryFieldText = "*";
                                                }

                                                nestedMultiselctComboFeature.DataSource = nestedProduct.DataSource;
                                                nestedMultiselctComboFeature.Text = nestedProduct.Name;
                                                nestedMultiselctComboFeature.Product = product;
                                                // Preselected values are read from Value only for
                                                // names other than "Data Context" and "Model Class",
                                                // and empty parts are dropped. Value "A,,B" gives
                                                // "A" and "B".
                                                if (nestedProduct.Name != "Data Context" && nestedProduct.Name != "Model Class")
                                                {
                                                    foreach (var item in nestedProduct.Value.Split(','))
                                                    {
                                                        if (!string.IsNullOrEmpty(item))
                                                        {
                                                            nestedMultiselctComboFeature.MultipleComboSelectedItems.Add(item);
                                                        }
                                                    }
                                                }

                                                foreach (var item in product.DataBindingDataSourceMultiselectComboFeatures)
                                                {
                                                    if (item.Text == nestedMultiselctComboFeature.Text)
                                                    {
                                                        isExist = true;
                                                    }
                                                }

                                                // As in the text path, the data-source list takes
                                                // the item only when DataSource contains "localdata"
                                                // in any letter case.
                                                if (!isExist && nestedProduct.DataSource.ToLower().Contains("localdata"))
                                                {
                                                    product.DataBindingDataSourceMultiselectComboFeatures.Add(nestedMultiselctComboFeature);
                                                }

                                                // Reset so that the check against
                                                // DataBindingMultiselectComboFeatures starts clean.
                                                // An item already in the data-source list can still
                                                // be added here.
                                                isExist = false;
                                                foreach (var item in product.DataBindingMultiselectComboFeatures)
                                                {
                                                    if (item.Text == nestedMultiselctComboFeature.Text)
                                                    {
                                                        isExist = true;
                                                    }
                                                }

                                                if (!isExist)
                                                {
                                                    product.DataBindingMultiselectComboFeatures.Add(nestedMultiselctComboFeature);
                                                }
                                            }
                                        }
                                        else if (nestedProduct.FieldType == "CheckBox")
                                        {
                                            // A CheckBox rule adds an unchecked Feature named
                                            // after the nested product, unless a feature with that
                                            // Text already exists.
                                            Feature feature = new Feature();
                                            feature.Text = nestedProduct.Name;
                                            feature.IsChecked = false;

                                            foreach (var item in product.Feature)
                                            {
                                                if (item.Text == feature.Text)
                                                {
                                                    isExist = true;
                                                }
                                            }

                                            if (!isExist)
                                            {
                                                product.Feature.Add(feature);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Removal path, reached when a rule names this combo with
                                        // a different option. The body never uses i; each branch
                                        // ends the loop with break once its removal condition
                                        // holds, and otherwise repeats the same test up to
                                        // NestedFeatures.Count times.
                                        for (int i = 0; i < product.NestedFeatures.Count; i++)
                                        {
                                            if (nestedProduct.FieldType == "DatePicker")
                                            {
                                                // itemExist becomes false if any rule of this nested
                                                // product has the new selection as its option. A
                                                // field linked to several options therefore stays
                                                // while any of them is chosen: for
                                                // "Mode.Basic;Mode.Full" and selection "Full",
                                                // nothing is removed.
                                                bool itemExist = true;
                                                foreach (var isequal in nestedProduct.NestedFeature.Split(';'))
                                                {
                                                    // Only the option part is examined, so an equal
                                                    // option listed under another combo name also keeps
                                                    // the field.
                                                    if (isequal.Split('.').Count() > 1)
                                                    {
                                                        if (isequal.Split('.')[1] == selectedItem)
                                                        {
                                                            itemExist = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            itemExist = true;
                                                        }
                                                    }
                                                }

                                                // Also requires the nested product's Control to
                                                // equal the product Name, and the selection to
                                                // differ from the text after the first dot of the
                                                // whole rule string. For "Mode.Basic;Mode.Full",
                                                // that text is "Basic;Mode".
                                                if (itemExist && product.Name == nestedProduct.Control && selectedItem != nestedProduct.NestedFeature.Split('.')[1])
                                                {
                                                    // Stays null if no date picker has this name.
                                                    // Collection.Remove then finds nothing and returns
                                                    // false, leaving the collection unchanged.
                                                    NestedFeatureDatePicker nestedDatePicker = null;
                                                    foreach (var item in product.NestedFeatureDatePicker)
                                                    {
                                                        if (item.Text == nestedProduct.Name)
                                                        {
                                                            nestedDatePicker = item;
                                                            break;
                                                        }
                                                    }

                                                    product.NestedFeatureDatePicker.Remove(nestedDatePicker);
                                                    break;
                                                }
                                            }
                                            else if (nestedProduct.FieldType == "TextBox")
                                            {
                                                // Same keep-if-any-option-matches test as the date
                                                // picker branch, applied to text fields.
                                                bool itemExist = true;
                                                foreach (var isequal in nestedProduct.NestedFeature.Split(';'))
                                                {
                                                    if (isequal.Split('.').Count() > 1)
                                                    {
                                                        if (isequal.Split('.')[1] == selectedItem)
                                                        {
                                                            itemExist = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            itemExist = true;
                                                        }
                                                    }
                                                }

                                                if (itemExist && product.Name == nestedProduct.Control && selectedItem != nestedProduct.NestedFeature.Split('.')[1])
                                                {
                                                    // Data-bound text fields are removed from both the
                                                    // data-bound list and the data-source list, matching
                                                    // where the add path may have put the same instance.
                                                    if (nestedProduct.IsDataBinidng)
                                                    {
                                                        TextBoxFeatures nestedTextBox = null;
                                                        foreach (var item in product.DataBindingTextBoxFeatures)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedTextBox = item;
                                                                break;
                                                            }
                                                        }

                                                        // Looked up by Text in DataBindingTextBoxFeatures
                                                        // only. The same reference is then removed from the
                                                        // data-source list too; if that list does not hold
                                                        // it, Remove returns false.
                                                        product.DataBindingTextBoxFeatures.Remove(nestedTextBox);
                                                        product.DataBindingDataSourceTextBoxFeatures.Remove(nestedTextBox);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // Plain text fields live only in
                                                        // NestedTextBoxFeature, so one removal covers them.
                                                        NestedFeatureTextBox nestedTextBox = null;

                                                        foreach (var item in product.NestedTextBoxFeature)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedTextBox = item;
                                                                break;
                                                            }
                                                        }

                                                        product.NestedTextBoxFeature.Remove(nestedTextBox);
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (nestedProduct.FieldType == "NumericTextBox")
                                            {
                                                // Same option test as the other removal branches,
                                                // applied to numeric fields.
                                                bool itemExist = true;
                                                foreach (var isequal in nestedProduct.NestedFeature.Split(';'))
                                                {
                                                    if (isequal.Split('.').Count() > 1)
                                                    {
                                                        if (isequal.Split('.')[1] == selectedItem)
                                                        {
                                                            itemExist = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            itemExist = true;
                                                        }
                                                    }
                                                }

                                                if (itemExist && product.Name == nestedProduct.Control && selectedItem != nestedProduct.NestedFeature.Split('.')[1])
                                                {
                                                    if (nestedProduct.IsDataBinidng)
                                                    {
                                                        TextBoxFeatures nestedTextBox = null;
                                                        foreach (var item in product.DataBindingNumericTextBoxFeatures)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedTextBox = item;
                                                                break;
                                                            }
                                                        }

                                                        // Data-bound numeric fields were added only to
                                                        // DataBindingNumericTextBoxFeatures, so there is one
                                                        // removal here.
                                                        product.DataBindingNumericTextBoxFeatures.Remove(nestedTextBox);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        NestedFeatureTextBox nestedTextBox = null;
                                                        foreach (var item in product.NestedNumericTextBoxFeature)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedTextBox = item;
                                                                break;
                                                            }
                                                        }

                                                        // If no plain numeric field has this name,
                                                        // nestedTextBox is null and Remove simply returns
                                                        // false.
                                                        product.NestedNumericTextBoxFeature.Remove(nestedTextBox);
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (nestedProduct.FieldType == "ComboBox")
                                            {
                                                // Option test for combos. A combo linked to another
                                                // option that is currently selected is kept.
                                                bool itemExist = true;
                                                foreach (var isequal in nestedProduct.NestedFeature.Split(';'))
                                                {
                                                    if (isequal.Split('.').Count() > 1)
                                                    {
                                                        if (isequal.Split('.')[1] == selectedItem)
                                                        {
                                                            itemExist = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            itemExist = true;
                                                        }
                                                    }
                                                }

                                                if (itemExist && product.Name == nestedProduct.Control && selectedItem != nestedProduct.NestedFeature.Split('.')[1])
                                                {
                                                    if (nestedProduct.IsDataBinidng)
                                                    {
                                                        // Searched in the data-source list. Because the add
                                                        // path puts one instance into both lists, the same
                                                        // reference is then removed from
                                                        // DataBindingComboFeatures.
                                                        DataBindingComboFeatures nestedComboBox = null;
                                                        foreach (var item in product.DataBindingDataSourceComboFeatures)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedComboBox = item;
                                                                break;
                                                            }
                                                        }

                                                        product.DataBindingDataSourceComboFeatures.Remove(nestedComboBox);
                                                        product.DataBindingComboFeatures.Remove(nestedComboBox);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        ComboFeatures nestedComboBox = null;
                                                        foreach (var item in product.UserComboFeatures)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedComboBox = item;
                                                                break;
                                                            }
                                                        }

                                                        // When no plain combo has the name, nestedComboBox
                                                        // is null and Contains fails, so the loop ends
                                                        // without calling Remove.
                                                        if (!product.UserComboFeatures.Contains(nestedComboBox))
                                                        {
                                                            break;
                                                        }

                                                        product.UserComboFeatures.Remove(nestedComboBox);
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (nestedProduct.FieldType == "MultiSelctionComboBox")
                                            {
                                                // Option test for multi-selection combos, identical
                                                // in shape to the branches above.
                                                bool itemExist = true;
                                                foreach (var isequal in nestedProduct.NestedFeature.Split(';'))
                                                {
                                                    if (isequal.Split('.').Count() > 1)
                                                    {
                                                        if (isequal.Split('.')[1] == selectedItem)
                                                        {
                                                            itemExist = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            itemExist = true;
                                                        }
                                                    }
                                                }

                                                if (itemExist && product.Name == nestedProduct.Control && selectedItem != nestedProduct.NestedFeature.Split('.')[1])
                                                {
                                                    if (nestedProduct.IsDataBinidng)
                                                    {
                                                        // Found in DataBindingMultiselectComboFeatures. It
                                                        // may be missing from the data-source list when its
                                                        // DataSource lacked "localdata"; Remove then returns
                                                        // false there.
                                                        DataBindingMultiselctComboFeatures nestedComboBox = null;
                                                        foreach (var item in product.DataBindingMultiselectComboFeatures)
                                                        {
                                                            if (item.Text == nestedProduct.Name)
                                                            {
                                                                nestedComboBox = item;
                                                                break;
                                                            }
                                                        }

                                                        product.DataBindingDataSourceMultiselectComboFeatures.Remove(nestedComboBox);
                                                        product.DataBindingMultiselectComboFeatures.Remove(nestedComboBox);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // Non-data-bound multi-selection fields are never
                                                        // added by the add path, so there is nothing to
                                                        // remove and the loop just ends.
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (nestedProduct.FieldType == "CheckBox")
                                            {
                                                // Option test for check-box features, using the same
                                                // rule string as the add path.
                                                bool itemExist = true;
                                                foreach (var isequal in nestedProduct.NestedFeature.Split(';'))
                                                {
                                                    if (isequal.Split('.').Count() > 1)
                                                    {
                                                        if (isequal.Split('.')[1] == selectedItem)
                                                        {
                                                            itemExist = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            itemExist = true;
                                                        }
                                                    }
                                                }

                                                if (itemExist && product.Name == nestedProduct.Control && selectedItem != nestedProduct.NestedFeature.Split('.')[1])
                                                {
                                                    // Looks for the first Feature whose Text equals the
                                                    // nested product's name, the same name the add path
                                                    // gives the Feature.
                                                    Feature featurenested = null;
                                                    foreach (var item in product.Feature)
                                                    {
                                                        if (item.Text == nestedProduct.Name)
                                                        {
                                                            featurenested = item;
                                                            break;
                                                        }
                                                    }

                                                    // With no matching feature, featurenested is null,
                                                    // Contains is false and the loop ends without a
                                                    // removal.
                                                    if (!product.Feature.Contains(featurenested))
                                                    {
                                                        break;
                                                    }

                                                    product.Feature.Remove(featurenested);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Setting TriggerSet to false and then true means the property always ends
                    // true and passes through a change after every selection made with a product,
                    // whatever its previous value.
                    product.TriggerSet = false;
                    product.TriggerSet = true;
                }

                // Raised last, after all product collections are updated, so a SelectedItem
                // handler sees the finished state. It is raised even when product is null.
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Gets or Sets the Built-in content IsComboMust(true or false)
        /// </summary>
        public Dictionary<string, bool> IsComboMust
        {
            get { return isComboMust; }
            set
            {
                // Replacing the dictionary notifies, but adding entries to the existing dictionary
                // does not, since Dictionary has no change events. SelectedItem reads whatever
                // dictionary is current at the time it runs.
                isComboMust = value;
                RaisePropertyChanged("IsComboMust");
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Raising Property change while changing the value.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                // Sender is this combo. Handlers that react by looking up other combos in the
                // product see state already changed by the SelectedItem setter.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Events while property values changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// Contain the theme file and the properties.
    /// </summary>
    public class Theme : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the Name of the theme.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the outer color of the theme.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the inner  color of the theme.
        /// </summary>
        public string InnerColor { get; set; }

        /// <summary>
        /// Gets or sets the CoreFile of the theme.
        /// </summary>
        public string CorePath { get; set; }

        /// <summary>
        /// Gets or sets the ImagePath of the theme.
        /// </summary>
        public string DisplayImagePath { get; set; }

        /// <summary>
        /// Gets or sets the ThemePath of the theme.
        /// </summary>
        public string ThemePath { get; set; }

        /// <summary>
        /// Gets or sets the IsSelected of the theme.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Gets or sets the theme is selected(by default, theme is not selected)
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Only IsSelected notifies in Theme. Name, colors and paths are plain
                // auto-properties, so later changes to them are not announced to bindings.
                isSelected = value;
                RaisePropertyChanged("IsSelected");
            }

        }

        #region Property Changed

        /// <summary>
        /// Raising Property change while changing the value.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                // Same pattern as the other classes: skip when there are no subscribers, otherwise
                // raise with this theme as sender.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Events while property values changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// Contain the JScontrol's features and properties.
    /// </summary>
    public class JSControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the Name of the JSControls.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so the checked state can be true, false or null, and it starts as null.
        /// </summary>
        private bool? _isChecked;
        /// <summary>
        /// Gets or sets the IsChecked of the JSControl.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                // Notifies on every assignment, including a null assignment or a repeat of the
                // current value.
                RaisePropertyChanged("IsChecked");
            }
        }

        #region Method

        /// <summary>
        /// Raising Property change while changing the value.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                // Raised synchronously on the caller's thread, so handlers run before the setter
                // returns.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Events while property values changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// Contain the project list and its properties.
    /// </summary>
    public class TopLevelProduct : INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Initializing new instance for Toplevelproduct class.
        /// </summary>
        public TopLevelProduct()
        {
            // Items is created here, so a new instance never has a null Items unless a caller
            // assigns one.
            Items = new ObservableCollection<Product>();
        }
        #endregion

        #region Field
        /// <summary>
        /// The child collection created by the initializer gets no CollectionChanged subscription.
        /// That subscription is made only in the ToplevelProduct setter.
        /// </summary>
        private ObservableCollection<TopLevelProduct> toplevelProduct = new ObservableCollection<TopLevelProduct>();
        /// <summary>
        /// Back-reference stored without notification, like the Product properties of the feature
        /// classes.
        /// </summary>
        private Product product;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Items.
        /// </summary>
        public ObservableCollection<Product> Items { get; set; }

        /// <summary>
        /// Gets or sets the Product of the Toplevelproduct.
        /// </summary>
        public Product Product
        {
            get { return product; }
            set
            {
                product = value;
            }
        }

        /// <summary>
        /// Gets or sets the Name of the Toplevelproduct.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so the checked state may be true, false or null, and it starts null.
        /// </summary>
        private bool? _isChecked;

        /// <summary>
        /// Gets or sets the IsChecked of the Toplevelproduct.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Notifies after storing, so a handler reading IsChecked gets the new value.
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Gets or sets the ToplevelProduct.
        /// </summary>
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
                // Each assignment subscribes the handler to the new collection after notifying,
                // and the previous collection keeps any earlier subscription. Assigning null
                // throws at this line, because the null collection's event cannot be subscribed
                // to.
                toplevelProduct.CollectionChanged += this.toplevelproduct_CollectionChanged;
            }
        }

        /// <summary>
        /// The handler body is empty, so changes to the child collection trigger no action in this
        /// class.
        /// </summary>
        private void toplevelproduct_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        #endregion
        #region Method

        /// <summary>
        /// Raising Property change while changing the value.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Events while property values changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }

    /// <summary>
    /// Contain the project list and its properties.
    /// </summary>
    public class ProjectList : INotifyPropertyChanged
    {
        /// <summary>
        /// The initial list has no CollectionChanged subscription. The handler is attached only
        /// when Projectlist is assigned through its setter.
        /// </summary>
        private ObservableCollection<ProjectList> project = new ObservableCollection<ProjectList>();
        #region Properties
        /// <summary>
        /// Gets or sets the Name of the ProjectList.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nullable checked state that starts null, like the other tree-node classes here.
        /// </summary>
        private bool? _isChecked;

        /// <summary>
        /// Gets or sets the IsChecked of the ProjectList.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                // Notifies on every assignment without comparing with the previous value.
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Gets or sets the Projectlist.
        /// </summary>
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
                // Subscribes after raising Projectlist, and each new list gets its own
                // subscription. A null assignment throws at this line.
                project.CollectionChanged += this.project_CollectionChanged;
            }
        }

        /// <summary>
        /// Empty handler, so adding or removing child projects causes no further updates here.
        /// </summary>
        private void project_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }
        #endregion

        #region Method

        /// <summary>
        /// Raising Property change while changing the value.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                // Sender is this project node, so one handler attached to several nodes can tell
                // them apart.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Events while property values changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }

    /// <summary>
    /// Contain information about ASP.NET core version.
    /// </summary>
    public enum ASPNETCoreVersion
    {
        /// <summary>
        /// Represents ASP.NET Core 1.0
        /// </summary>
        ASPNETCore10 = 1,

        /// <summary>
        /// Represents ASP.NET Core 1.1 
        /// </summary>
        ASPNETCore11 = 2,

        /// <summary>
        /// Represents ASP.NET Core 2.0
        /// </summary>
        ASPNETCore20 = 3,

        /// <summary>
        /// Represents ASP.NET Core 2.1
        /// </summary>
        ASPNETCore21 = 4,

        /// <summary>
        /// Represents ASP.NET Core 2.2
        /// </summary>
        ASPNETCore22 = 5,

        /// <summary>
        /// Represents ASP.NET Core 3.0
        /// </summary>
        ASPNETCore30 = 6,

        /// <summary>
        /// Represents ASP.NET Core 3.1
        /// </summary>
        ASPNETCore31 = 7,

        /// <summary>
        /// Represents no specific ASP.NET core version (for example: ASP.NET MVC 5)
        /// </summary>
        None = 8
    }
    
    /// <summary>
    /// Contains information about missing messages
    /// </summary>
    public enum MissingMessageType
    {
        /// <summary>
        /// Represents the Missing Nuget packages message(When opening the Form).
        /// </summary>
        MissingNuGet = 1,

        /// <summary>
        /// Represents the Missing script message(When clicking the OK button of the from).
        /// </summary>
        MissingScript,
        
        /// <summary>
        /// Represents the License message (When selected component is using asp.net MVC5).
        /// </summary>
        LicenseMessage,

        /// <summary>
        /// Represents the Nuget Conflict Message
        /// </summary>
        NuGetConflict
    }


}
