/*
 * Models one tickable feature of a product, and its IsChecked setter keeps the product's option
 * lists in step with the tick. Ticking looks up each nested definition in product.NestedFeatures
 * whose Control is the product's name and whose semicolon-separated NestedFeature list holds this
 * feature's Text. For each one it builds a date picker, text box, numeric box, combo, checkbox or
 * multi-select entry, chosen by FieldType, and adds it to the matching product collections after
 * their duplicate checks. Setting false or null walks the same definitions, removes the matching
 * entries, and then pulses Product.TriggerSet. A required combo still showing "Select" turns a
 * tick into the removal path. While Product is null the value is only stored.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

#endregion

namespace ObleMex
{
    /// <summary>
    /// Each instance is one checkbox feature of its Product. Many Feature instances share that
    /// Product and add to or remove from its collections. The nested CheckBox branch below creates
    /// Feature instances of its own.
    /// </summary>
    public class Feature : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Starts as true through the initializer, so a new Feature reads as ticked without the
        /// setter's side effects having run. The setter treats null like false.
        /// </summary>
        bool? isChecked = true;

        /// <summary>
        /// Matched against each semicolon-separated entry of a definition's NestedFeature to decide
        /// which nested entries belong to this feature. The setter reads this field directly.
        /// </summary>
        string text = string.Empty;

        string mandatoryFieldtext = string.Empty;

        /// <summary>
        /// The owning product. The IsChecked setter does all its work through it, and while it is
        /// null the setter only stores the value.
        /// </summary>
        Product product;

        /// <summary>
        /// Starts as an empty collection, so Controls is non-null until a caller assigns null.
        /// </summary>
        ObservableCollection<string> controls = new ObservableCollection<string>();

        bool _defaultCheckFeature;

        bool isMandatory;

        #endregion

        #region Property

        /// <summary>
        /// Get or set the parent product element.
        /// </summary>
        public Product Product
        {
            get { return product; }
            // Assigning Product raises no notification and runs none of the IsChecked logic, so a
            // value set on IsChecked before Product is never processed against the product.
            set { product = value; }
        }

        /// <summary>
        /// Get or set the feature text.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                // Changing Text later leaves alone any nested entries already added under the old
                // text. Entries are matched to the text only when IsChecked is next set.
                text = value;
                RaisePropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Get or set default uncheck feature.
        /// </summary>
        public bool IsDefaultUncheckFeature
        {
            get { return _defaultCheckFeature; }
            // Stored and announced only. The IsChecked logic does not read it.
            set { _defaultCheckFeature = value; RaisePropertyChanged(nameof(IsDefaultUncheckFeature)); }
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
        /// Get or set the Mandatory field text.
        /// </summary>
        public string MandatoryFieldText
        {
            get { return mandatoryFieldtext; }
            set { mandatoryFieldtext = value; RaisePropertyChanged(nameof(MandatoryFieldText)); }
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
            // Replacing the collection swaps the reference and announces Controls. Anything
            // watching the old collection's own change events keeps watching the old instance.
            set { controls = value; RaisePropertyChanged(nameof(Controls)); }
        }

        /// <summary>
        /// Get or set the IsChecked boolean value for feature control.
        /// </summary>
        public bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                // The new value is stored first, so the DataGrid call and the required-combo check
                // below see it, and that check can overwrite it.
                isChecked = value;
                // With no Product the value is kept but nothing else runs, including the
                // notification at the end. The nested CheckBox branch relies on this by setting
                // IsChecked before Product.
                if (Product != null)
                {
                    // For a product named exactly "DataGrid", IsGrid runs only when ticking, and
                    // before the mandatory-combo check. It runs even if that check then resets the
                    // box to false.
                    if (product.Name == "DataGrid")
                    {
                        if (IsChecked == true)
                        {
                            product.IsGrid(product, Text);
                        }
                    }

                    // Any combo marked as required in IsComboMust that still shows "Select" forces
                    // the stored value back to false. The branch below tests the stored value, so
                    // a box reset this way adds no sub-options.
                    foreach (ComboFeatures item in this.Product.ComboFeatures)
                    {
                        // IsComboMust pairs a combo text with a required flag. Only pairs whose
                        // key equals this combo's Text are consulted.
                        foreach (KeyValuePair<string, bool> key in item.IsComboMust)
                        {
                            if (item.Text == key.Key.ToString())
                            {
                                // bool.ToString yields "True" or "False", so the string test is
                                // the same as key.Value being true. "Select" is compared exactly,
                                // letter case included.
                                if (key.Value.ToString() == "True" && item.SelectedItem == "Select")
                                {
                                    isChecked = false;
                                    // The break leaves only the inner pair loop. The outer loop
                                    // goes on over the remaining combos, which can only set false
                                    // again.
                                    break;
                                }
                            }
                        }
                    }

                    // Tests the stored field, not the assigned value, so a tick vetoed above goes
                    // to the removal branch instead, just as false and null do.
                    if (isChecked == true)
                    {
                        // Declared once per setter call and filled only by the Data Source scan in
                        // the data-bound ComboBox branch. When no such combo exists it stays
                        // empty, and so never equals "LocalData".
                        string nestedfeaturecombovalue = string.Empty;
                        // All definitions are processed in order, so one parent feature can own
                        // many nested entries of different field types.
                        foreach (NestedProduct nestedproduct in product.NestedFeatures)
                        {
                            // Only definitions whose Control equals the product's name, compared
                            // exactly, apply to this product.
                            if (product.Name == nestedproduct.Control)
                            {
                                // NestedFeature lists parent feature texts separated by ';'. For
                                // example, "Paging;Sorting" makes the definition apply when Text
                                // is "Paging" or "Sorting". There is no break after a match, so a
                                // text listed twice is handled twice and the duplicate checks
                                // decide what is added.
                                foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                {
                                    if (text == item1)
                                    {
                                        // Both flags are reset for each matching entry.
                                        // valueExists is reused for several duplicate checks and
                                        // set back to false between them.
                                        bool valueExists = false;
                                        // Stays true unless the combo branch finds a RemoteData
                                        // source while building a Data Context entry.
                                        bool isremoteDatacheck = true;
                                        if (nestedproduct.FieldType == "DatePicker")
                                        {
                                            NestedFeatureDatePicker nfdp = new NestedFeatureDatePicker();
                                            if (nestedproduct.IsMandatory)
                                            {
                                                // A mandatory definition gets IsMandatory and an
                                                // asterisk marker. Otherwise both keep their
                                                // defaults, false and empty, and the same pattern
                                                // repeats in every branch below.
                                                nfdp.IsMandatory = true;
                                                nfdp.MandatoryFieldText = "*";
                                            }

                                            nfdp.Text = nestedproduct.Name;
                                            // Takes the text before the first space in the current
                                            // local time's default string. Under cultures that
                                            // print date then time, that is the date alone.
                                            // SelectedDate is not set here and keeps its own
                                            // initializer.
                                            nfdp.Value = DateTime.Now.ToString().Split(' ')[0];
                                            nfdp.Product = product;

                                            if (!product.NestedFeatureDatePicker.Contains(nfdp))
                                            {
                                                product.NestedFeatureDatePicker.Add(nfdp);
                                            }
                                        }
                                        else if (nestedproduct.FieldType == "TextBox")
                                        {
                                            if (nestedproduct.IsDataBinidng)
                                            {
                                                // A data-bound text box becomes one TextBoxFeatures
                                                // instance. It copies the definition's label, link,
                                                // visibility and data source fields.
                                                TextBoxFeatures tbxf = new TextBoxFeatures();
                                                if (nestedproduct.IsMandatory)
                                                {
                                                    tbxf.IsMandatory = true;
                                                    tbxf.MandatoryFieldText = "*";
                                                }

                                                tbxf.LabelContent = nestedproduct.LabelContent;
                                                tbxf.NavigateUrl = nestedproduct.NavigateUrl;
                                                tbxf.LabelVisibility = nestedproduct.LabelVisibility;
                                                tbxf.TooltipButtonVisibility = nestedproduct.TooltipButtonVisibility;
                                                tbxf.Text = nestedproduct.Name;
                                                tbxf.Product = product;
                                                tbxf.DataSource = nestedproduct.DataSource;
                                                // The one instance is checked against two lists
                                                // independently by Text. It is added to each list
                                                // that lacks that Text, so both lists can hold the
                                                // same object.
                                                foreach (TextBoxFeatures feature in product.DataBindingDataSourceTextBoxFeatures)
                                                {
                                                    if (feature.Text == tbxf.Text)
                                                    {
                                                        valueExists = true;
                                                    }
                                                }
                                                if (!valueExists)
                                                {
                                                    product.DataBindingDataSourceTextBoxFeatures.Add(tbxf);
                                                }

                                                // Cleared so the second list's check is not swayed
                                                // by the result of the first.
                                                valueExists = false;
                                                foreach (TextBoxFeatures feature in product.DataBindingTextBoxFeatures)
                                                {
                                                    if (feature.Text == tbxf.Text)
                                                    {
                                                        valueExists = true;
                                                    }
                                                }
                                                if (!valueExists)
                                                {
                                                    product.DataBindingTextBoxFeatures.Add(tbxf);
                                                }
                                            }
                                            else
                                            {
                                                // Without data binding only name, product and
                                                // mandatory marker are set. Label and link fields
                                                // keep NestedFeatureTextBox's defaults: a collapsed
                                                // label and empty text.
                                                NestedFeatureTextBox nftbx = new NestedFeatureTextBox();
                                                if (nestedproduct.IsMandatory)
                                                {
                                                    nftbx.IsMandatory = true;
                                                    nftbx.MandatoryFieldText = "*";
                                                }

                                                nftbx.Text = nestedproduct.Name;
                                                nftbx.Product = product;

                                                if (!product.NestedTextBoxFeature.Contains(nftbx))
                                                {
                                                    product.NestedTextBoxFeature.Add(nftbx);
                                                }
                                            }
                                        }
                                        else if (nestedproduct.FieldType == "NumericTextBox")
                                        {
                                            if (nestedproduct.IsDataBinidng)
                                            {
                                                // Built exactly like the data-bound TextBox case but
                                                // filed in the numeric lists.
                                                TextBoxFeatures tbxf = new TextBoxFeatures();
                                                if (nestedproduct.IsMandatory)
                                                {
                                                    tbxf.IsMandatory = true;
                                                    tbxf.MandatoryFieldText = "*";
                                                }

                                                tbxf.LabelContent = nestedproduct.LabelContent;
                                                tbxf.NavigateUrl = nestedproduct.NavigateUrl;
                                                tbxf.LabelVisibility = nestedproduct.LabelVisibility;
                                                tbxf.TooltipButtonVisibility = nestedproduct.TooltipButtonVisibility;
                                                tbxf.Text = nestedproduct.Name;
                                                tbxf.Product = product;
                                                tbxf.DataSource = nestedproduct.DataSource;

                                                // Only the first numeric list is checked. The entry
                                                // then joins both numeric lists together or neither,
                                                // which is what lets removal take it out of both.
                                                if (!product.DataBindingNumericTextBoxFeatures.Contains(tbxf))
                                                {
                                                    product.DataBindingNumericTextBoxFeatures.Add(tbxf);
                                                    product.DataBindingDataSourceNumericTextBoxFeatures.Add(tbxf);
                                                }
                                            }
                                            else
                                            {
                                                // Non-bound numeric boxes use the same
                                                // NestedFeatureTextBox type as plain text boxes and
                                                // differ only in the list they join.
                                                NestedFeatureTextBox nftbx = new NestedFeatureTextBox();
                                                if (nestedproduct.IsMandatory)
                                                {
                                                    nftbx.IsMandatory = true;
                                                    nftbx.MandatoryFieldText = "*";
                                                }

                                                nftbx.Text = nestedproduct.Name;
                                                nftbx.Product = product;

                                                if (!product.NestedNumericTextBoxFeature.Contains(nftbx))
                                                {
                                                    product.NestedNumericTextBoxFeature.Add(nftbx);
                                                }
                                            }
                                        }
                                        else if (nestedproduct.FieldType == "ComboBox")
                                        {
                                            if (nestedproduct.IsDataBinidng)
                                            {
                                                // Data-bound combos are built as
                                                // DataBindingComboFeatures. Their items come from
                                                // the definition's Value list and, for some names,
                                                // from extra model or context lists.
                                                DataBindingComboFeatures dbcf = new DataBindingComboFeatures();
                                                if (nestedproduct.IsMandatory)
                                                {
                                                    dbcf.IsMandatory = true;
                                                    dbcf.MandatoryFieldText = "*";
                                                }

                                                dbcf.DataSource = nestedproduct.DataSource;
                                                // A null DataType is stored as an empty string, so
                                                // consumers of the combo never see null here.
                                                if (nestedproduct.DataType != null)
                                                {
                                                    dbcf.DataType = nestedproduct.DataType;
                                                }
                                                else
                                                {
                                                    dbcf.DataType = string.Empty;
                                                }

                                                // Value is split on commas, so "A,B" gives items A
                                                // and B with A selected. An empty Value gives one
                                                // empty piece, which marks the combo
                                                // IsModelPropertyCombo with no items added. Split
                                                // never returns an empty array, so index 0 always
                                                // exists.
                                                string[] values = nestedproduct.Value.Split(',');
                                                if (string.IsNullOrEmpty(values[0]))
                                                {
                                                    dbcf.IsModelPropertyCombo = true;
                                                }
                                                else
                                                {
                                                    foreach (string comboValue in values)
                                                    {
                                                        // Each piece is added as is, spaces included, so "A,
                                                        // B" gives a second item " B".
                                                        dbcf.ComboSelectedItems.Add(comboValue);
                                                    }
                                                    // values[0] is the first item just added, so the
                                                    // selection is always one of the combo's own items.
                                                    dbcf.SelectedItem = values[0].ToString();
                                                }

                                                // For these three names, ModelTypes are appended
                                                // after any Value items and IsModelPropertyCombo is
                                                // forced false. This overrides the empty-Value case
                                                // above.
                                                if (nestedproduct.Name == "Model Class" || nestedproduct.Name == "TValue" || nestedproduct.Name == "TItem")
                                                {
                                                    foreach (string modelType in nestedproduct.ModelTypes)
                                                    {
                                                        dbcf.ComboSelectedItems.Add(modelType);
                                                    }

                                                    dbcf.IsModelPropertyCombo = false;
                                                }

                                                // Data Context is handled the same way with the
                                                // DbContext list.
                                                if (nestedproduct.Name == "Data Context")
                                                {
                                                    foreach (string dbContext in nestedproduct.DbContext)
                                                    {
                                                        dbcf.ComboSelectedItems.Add(dbContext);
                                                    }

                                                    dbcf.IsModelPropertyCombo = false;
                                                }

                                                dbcf.Text = nestedproduct.Name;
                                                dbcf.Product = product;

                                                // This duplicate check covers the data-source list
                                                // only. The main combo list is checked separately
                                                // further down.
                                                foreach (DataBindingComboFeatures feature in product.DataBindingDataSourceComboFeatures)
                                                {
                                                    if (feature.Text == dbcf.Text)
                                                    {
                                                        valueExists = true;
                                                    }
                                                }

                                                // One pass records the Data Source combo's selection
                                                // and detects the RemoteData case. If several
                                                // entries are named Data Source, the last one seen
                                                // wins, unless the RemoteData test stops the scan
                                                // first.
                                                foreach (DataBindingComboFeatures item2 in product.DataBindingComboFeatures)
                                                {
                                                    if (item2.Text == "Data Source")
                                                    {
                                                        nestedfeaturecombovalue = item2.SelectedItem;
                                                    }
                                                    if (item2.Text == "Data Source" && item2.SelectedItem == "RemoteData" && nestedproduct.Name == "Data Context")
                                                    {
                                                        // A RemoteData source keeps a Data Context entry out
                                                        // of the data-source list, but the entry can still
                                                        // join DataBindingComboFeatures below.
                                                        isremoteDatacheck = false;
                                                        break;
                                                    }
                                                }

                                                // By De Morgan, this skips both adds only when the
                                                // entry is "Has Child Mapping" and the recorded Data
                                                // Source selection is "LocalData". Any other name,
                                                // or any other or missing selection, proceeds.
                                                if (!nestedproduct.Name.Equals("Has Child Mapping") || !nestedfeaturecombovalue.Equals("LocalData"))
                                                {
                                                    if (!valueExists && isremoteDatacheck)
                                                    {
                                                        product.DataBindingDataSourceComboFeatures.Add(dbcf);
                                                    }
                                                    // Reset so the main-list check starts fresh.
                                                    valueExists = false;
                                                    foreach (DataBindingComboFeatures feature in product.DataBindingComboFeatures)
                                                    {
                                                        if (feature.Text == dbcf.Text)
                                                        {
                                                            valueExists = true;
                                                        }
                                                    }
                                                    if (!valueExists)
                                                    {
                                                        product.DataBindingComboFeatures.Add(dbcf);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without data binding, the combo's items are the
                                                // text values of the ComboTypes elements, in the
                                                // order they are enumerated. The first one becomes
                                                // the selection.
                                                ComboFeatures cbxf = new ComboFeatures();
                                                foreach (XElement comboType in nestedproduct.ComboTypes)
                                                {
                                                    cbxf.ComboSelectedItems.Add(comboType.Value);
                                                }

                                                cbxf.SelectedItem = cbxf.ComboSelectedItems[0];
                                                cbxf.Text = nestedproduct.Name;
                                                cbxf.Product = product;
                                                // Duplicates are looked up in ComboFeatures, the list
                                                // the new combo is added to.
                                                foreach (ComboFeatures feature in product.ComboFeatures)
                                                {
                                                    if (feature.Text == cbxf.Text)
                                                    {
                                                        valueExists = true;
                                                    }
                                                }
                                                if (!valueExists)
                                                {
                                                    product.ComboFeatures.Add(cbxf);
                                                }
                                            }
                                        }
                                        else if (nestedproduct.FieldType == "CheckBox")
                                        {
                                            // A nested checkbox becomes another Feature. IsChecked
                                            // is set while its Product is still null, so that
                                            // setter only stores false and fires nothing.
                                            // Assigning Product first would run the removal branch
                                            // for the new feature's Text.
                                            Feature checkboxui = new Feature();
                                            checkboxui.Text = nestedproduct.Name;
                                            checkboxui.IsChecked = false;
                                            checkboxui.Product = product;

                                            // Matched by Text across all of the product's
                                            // features, including this one and other nested
                                            // checkboxes.
                                            foreach (Feature feature in product.Feature)
                                            {
                                                if (feature.Text == checkboxui.Text)
                                                {
                                                    valueExists = true;
                                                }
                                            }
                                            if (!valueExists)
                                            {
                                                product.Feature.Add(checkboxui);
                                            }
                                        }
                                        else if (nestedproduct.FieldType == "MultiSelctionComboBox")
                                        {
                                            // Multi-select entries are
                                            // DataBindingMultiselctComboFeatures. Unlike the combo
                                            // branch, this runs whether or not IsDataBinidng is
                                            // set.
                                            DataBindingMultiselctComboFeatures dbcf = new DataBindingMultiselctComboFeatures();
                                            if (nestedproduct.IsMandatory)
                                            {
                                                dbcf.IsMandatory = true;
                                                dbcf.MandatoryFieldText = "*";
                                            }

                                            dbcf.Text = nestedproduct.Name;
                                            dbcf.Product = product;
                                            dbcf.DataSource = nestedproduct.DataSource;
                                            // For names other than Data Context and Model Class,
                                            // the Value list seeds the selected items. Empty
                                            // pieces are skipped, so "A,,B" gives A and B, and an
                                            // empty Value gives none.
                                            if (nestedproduct.Name != "Data Context" && nestedproduct.Name != "Model Class")
                                            {
                                                foreach (string selectedValue in nestedproduct.Value.Split(','))
                                                {
                                                    if (!string.IsNullOrEmpty(selectedValue))
                                                    {
                                                        dbcf.MultipleComboSelectedItems.Add(selectedValue);
                                                    }
                                                }
                                            }

                                            foreach (DataBindingMultiselctComboFeatures feature in product.DataBindingDataSourceMultiselectComboFeatures)
                                            {
                                                if (feature.Text == dbcf.Text)
                                                {
                                                    valueExists = true;
                                                }
                                            }
                                            // The entry joins the data-source list only when its
                                            // DataSource contains "localdata" in any letter case,
                                            // because ToLower is applied first. The main list
                                            // below takes it regardless.
                                            if (!valueExists && nestedproduct.DataSource.ToLower().Contains("localdata"))
                                            {
                                                product.DataBindingDataSourceMultiselectComboFeatures.Add(dbcf);
                                            }

                                            valueExists = false;
                                            foreach (DataBindingMultiselctComboFeatures feature in product.DataBindingMultiselectComboFeatures)
                                            {
                                                if (feature.Text == dbcf.Text)
                                                {
                                                    valueExists = true;
                                                }
                                            }
                                            if (!valueExists)
                                            {
                                                product.DataBindingMultiselectComboFeatures.Add(dbcf);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    else
                    {
                        // Removal mirrors the add branch. For each definition of this product that
                        // lists this feature's Text, the entry named after the definition is
                        // looked up by Text and removed.
                        foreach (NestedProduct nestedproduct in product.NestedFeatures)
                        {
                            // The counter is never read, so the body repeats the same lookup and
                            // removal NestedFeatures.Count times per definition. With a single
                            // matching entry, the later passes have no match left.
                            for (int i = 0; i < product.NestedFeatures.Count; i++)
                            {
                                if (nestedproduct.FieldType == "DatePicker")
                                {
                                    if (product.Name == nestedproduct.Control)
                                    {
                                        foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                        {
                                            if (text == item1)
                                            {
                                                // Starts as a fresh placeholder. When no entry
                                                // carries the definition's name, Remove gets this
                                                // object, which is not in the list, so nothing
                                                // changes.
                                                NestedFeatureDatePicker feature = new NestedFeatureDatePicker();
                                                foreach (NestedFeatureDatePicker feature1 in product.NestedFeatureDatePicker)
                                                {
                                                    if (feature1.Text == nestedproduct.Name)
                                                    {
                                                        feature = feature1;
                                                        break;
                                                    }
                                                }
                                                // Unlike the other field types there is no break
                                                // after removal, so the remaining split entries are
                                                // still checked.
                                                product.NestedFeatureDatePicker.Remove(feature);
                                            }
                                        }
                                    }
                                }
                                else if (nestedproduct.FieldType == "TextBox")
                                {
                                    if (product.Name == nestedproduct.Control)
                                    {
                                        foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                        {
                                            if (text == item1)
                                            {
                                                if (nestedproduct.IsDataBinidng)
                                                {
                                                    // The lookup runs over the data-source list only.
                                                    // The object found there is the one both lists are
                                                    // asked to remove, matching the add branch, which
                                                    // can put one instance in both.
                                                    TextBoxFeatures featureds = new TextBoxFeatures();
                                                    // The entry is removed from both lists that
                                                    // ticking added it to.
                                                    foreach (var featured in product.DataBindingDataSourceTextBoxFeatures)
                                                    {
                                                        if (featured.Text == nestedproduct.Name)
                                                        {
                                                            featureds = featured;
                                                            break;
                                                        }
                                                    }
                                                    product.DataBindingDataSourceTextBoxFeatures.Remove(featureds);
                                                    product.DataBindingTextBoxFeatures.Remove(featureds);
                                                    // The break ends the split-entry loop once one
                                                    // matching entry has been handled. The branches
                                                    // below do the same.
                                                    break;
                                                }
                                                else
                                                {
                                                    NestedFeatureTextBox featured = new NestedFeatureTextBox();
                                                    foreach (NestedFeatureTextBox item2 in product.NestedTextBoxFeature)
                                                    {
                                                        if (item2.Text == nestedproduct.Name)
                                                        {
                                                            featured = item2;
                                                            break;
                                                        }
                                                    }
                                                    product.NestedTextBoxFeature.Remove(featured);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (nestedproduct.FieldType == "NumericTextBox")
                                {
                                    if (product.Name == nestedproduct.Control)
                                    {
                                        foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                        {
                                            if (text == item1)
                                            {
                                                if (nestedproduct.IsDataBinidng)
                                                {
                                                    // Numeric entries are looked up in
                                                    // DataBindingNumericTextBoxFeatures and removed from
                                                    // both numeric lists, which the add branch fills
                                                    // together.
                                                    TextBoxFeatures featured = new TextBoxFeatures();
                                                    foreach (TextBoxFeatures features in product.DataBindingNumericTextBoxFeatures)
                                                    {
                                                        if (features.Text == nestedproduct.Name)
                                                        {
                                                            featured = features;
                                                            break;
                                                        }
                                                    }
                                                    product.DataBindingNumericTextBoxFeatures.Remove(featured);
                                                    product.DataBindingDataSourceNumericTextBoxFeatures.Remove(featured);
                                                    break;
                                                }
                                                else
                                                {
                                                    NestedFeatureTextBox feature = new NestedFeatureTextBox();
                                                    foreach (NestedFeatureTextBox features in product.NestedNumericTextBoxFeature)
                                                    {
                                                        if (features.Text == nestedproduct.Name)
                                                        {
                                                            feature = features;
                                                            break;
                                                        }
                                                    }
                                                    product.NestedNumericTextBoxFeature.Remove(feature);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (nestedproduct.FieldType == "ComboBox")
                                {
                                    if (product.Name == nestedproduct.Control)
                                    {
                                        foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                        {
                                            if (text == item1)
                                            {
                                                if (nestedproduct.IsDataBinidng)
                                                {
                                                    // Looked up in the data-source combo list, and the
                                                    // object found is removed from that list and from
                                                    // the main combo list.
                                                    DataBindingComboFeatures dataBindingComboFeatures = new DataBindingComboFeatures();
                                                    foreach (DataBindingComboFeatures features in product.DataBindingDataSourceComboFeatures)
                                                    {
                                                        if (features.Text == nestedproduct.Name)
                                                        {
                                                            dataBindingComboFeatures = features;
                                                            break;
                                                        }
                                                    }
                                                    product.DataBindingDataSourceComboFeatures.Remove(dataBindingComboFeatures);
                                                    product.DataBindingComboFeatures.Remove(dataBindingComboFeatures);
                                                    break;
                                                }
                                                else
                                                {
                                                    // Plain combos live only in ComboFeatures, so one
                                                    // removal is enough.
                                                    ComboFeatures comboToRemove = new ComboFeatures();
                                                    foreach (ComboFeatures combo in product.ComboFeatures)
                                                    {
                                                        if (combo.Text == nestedproduct.Name)
                                                        {
                                                            comboToRemove = combo;
                                                            break;
                                                        }
                                                    }
                                                    product.ComboFeatures.Remove(comboToRemove);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (nestedproduct.FieldType == "CheckBox")
                                {
                                    if (product.Name == nestedproduct.Control)
                                    {
                                        foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                        {
                                            if (text == item1)
                                            {
                                                // Removing the nested checkbox does not run its own
                                                // IsChecked setter, so entries it added while ticked
                                                // stay in the product's lists.
                                                Feature featureToRemove = new Feature();
                                                foreach (Feature feature in product.Feature)
                                                {
                                                    if (feature.Text == nestedproduct.Name)
                                                    {
                                                        featureToRemove = feature;
                                                        break;
                                                    }
                                                }
                                                product.Feature.Remove(featureToRemove);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (product.Name.Equals("DataGrid") || product.Name.Equals("TreeGrid"))
                                {
                                    if (nestedproduct.FieldType == "MultiSelctionComboBox" && product.Name == nestedproduct.Control)
                                    {
                                        foreach (string item1 in nestedproduct.NestedFeature.Split(';'))
                                        {
                                            if (text == item1)
                                            {
                                                // Only data-bound multi-select entries are removed.
                                                // The else branch just stops the scan.
                                                if (nestedproduct.IsDataBinidng)
                                                {
                                                    DataBindingMultiselctComboFeatures dataBindingComboFeatures = new DataBindingMultiselctComboFeatures();
                                                    // Looked up in the main multi-select list, and the
                                                    // object found is removed from both multi-select
                                                    // lists.
                                                    foreach (DataBindingMultiselctComboFeatures feature in product.DataBindingMultiselectComboFeatures)
                                                    {
                                                        if (feature.Text == nestedproduct.Name)
                                                        {
                                                            dataBindingComboFeatures = feature;
                                                            break;
                                                        }
                                                    }
                                                    product.DataBindingDataSourceMultiselectComboFeatures.Remove(dataBindingComboFeatures);
                                                    product.DataBindingMultiselectComboFeatures.Remove(dataBindingComboFeatures);
                                                    break;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Assigning false then true leaves TriggerSet true and makes the last
                        // assignment a change from false, whatever its earlier value. It happens
                        // only on the removal path, after every definition has been processed.
                        this.Product.TriggerSet = false;
                        this.Product.TriggerSet = true;
                    }

                    // Raised inside the Product check, after all list updates. It reports the
                    // stored value, which differs from the one assigned when a required combo
                    // vetoed a tick.
                    RaisePropertyChanged(nameof(IsChecked));
                }
            }
        }
        #endregion

        #region Property Change Callback

        /// <summary>
        /// Raised through RaisePropertyChanged by each notifying setter. Product's setter does not
        /// raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Get or value property change callback
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            // Does nothing when no handler is attached. Otherwise the property name is passed on
            // unchanged with this instance as sender.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion

    }
}
