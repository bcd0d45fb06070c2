/*
 * Shows a WPF tree of product groups and their products, and fills two child views,
 * FeatureDescriptionView and FeatureView1, with the selected product. The constructor loads the
 * first entry of the view model's UserInterface list into both views. LayoutUpdated then selects
 * the first generated child in the tree, which runs through treeviewProduct_SelectedItemChanged.
 * That handler checks each product whose name matches the selection and unchecks the rest, passes
 * the tree and its selection to the tree's ViewModel, refills the combo lists and shows or hides
 * view sections. treeviewProduct_Loaded separately checks the product named DataGrid and shows the
 * first product of the first group.
 */
using Microsoft.VisualStudio.PlatformUI;
using ObleMex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace InsertBlazorCode.Views
{
    /// <summary>
    /// Interaction logic for ControlandFeature.xaml
    /// </summary>
    public partial class ControlandFeature : UserControl
    {
        public ControlandFeature()
        {
            this.InitializeComponent();
            // The view model is already built here, because field initializers run before the
            // constructor body.
            this.DataContext = _refWizardVM;

            var result = _refWizardVM.UserInterface.Select(product => product).Count();
            // ElementAt(0) throws on an empty UserInterface sequence, so the view model must
            // supply at least one entry.
            var resultSingle = _refWizardVM.UserInterface.Select(product => product).ElementAt(0);
            // LayoutUpdated fires on every layout pass, and item containers may not exist yet
            // while the constructor runs, so the handler keeps trying until it has selected an
            // item and then detaches itself.
            this.treeviewProduct.LayoutUpdated += TreeviewProduct_LayoutUpdated;
            this.FeatureDescriptionView.DataContext = resultSingle;
            FeatureView1.DataContext = resultSingle;
            this.FeatureDescriptionView.txtName.Text = resultSingle.Name;
            // The icon URI is built by appending the product's Source to the component prefix, so
            // a Source of /Images/x.png gives /BeldeLix;component/Images/x.png.
            this.FeatureDescriptionView.controlIcon.Source = new BitmapImage(new Uri("/BeldeLix;component" + resultSingle.Source, UriKind.Relative));
            this.FeatureDescriptionView.txtDescription.Text = resultSingle.Description;
            // Only a description longer than 220 characters shows the view-details link: 300
            // characters gives Visible, while 150 or 50 both end in Collapsed, since each inner
            // branch collapses.
            _refWizardVM.MoreOptionVisibility = this.FeatureDescriptionView.txtDescription.Text.Length > 220 ? System.Windows.Visibility.Visible : this.FeatureDescriptionView.txtDescription.Text.Length < 108 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Collapsed;
            this.FeatureDescriptionView.viewdetails.Visibility = _refWizardVM.MoreOptionVisibility;
            this.FeatureView1.Padding = new Thickness(10);
        }

        ViewModel _refWizardVM = new ViewModel();
        private ObleMex.Product _selectedControl;

        /// <summary>
        /// Takes the first top-level item whose container exists, selects the first of its children
        /// that also has a container, and then unsubscribes. If none of those children is ready,
        /// the outer loop still stops, and the next layout pass retries.
        /// </summary>
        private void TreeviewProduct_LayoutUpdated(object sender, EventArgs e)
        {
            foreach (var item in this.treeviewProduct.Items)
            {
                TreeViewItem container = this.treeviewProduct.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (container != null)
                {
                    foreach (var item1 in container.Items)
                    {
                        TreeViewItem itemContainer = container.ItemContainerGenerator.ContainerFromItem(item1) as TreeViewItem;
                        if (item1 != null && itemContainer != null)
                        {
                            // Setting IsSelected raises the tree's SelectedItemChanged, so both
                            // child views are refreshed through that handler.
                            itemContainer.IsSelected = true;
                            this.treeviewProduct.LayoutUpdated -= TreeviewProduct_LayoutUpdated;
                            break;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Refreshes both child views for the newly selected product; a null value, a group node or
        /// a non-Product value changes nothing.
        /// </summary>
        private void treeviewProduct_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeView root = sender as TreeView;
            if (e.NewValue == null)
            {
                return;
            }
            else if (e.NewValue.ToString().Contains("TopLevelProduct"))
            {
                // Group nodes, recognised by a string form containing TopLevelProduct, are marked
                // handled so the event goes no further and the shown product stays the same.
                e.Handled = true;
                return;
            }
            FeatureView feature = FeatureView1;
            FeatureDescriptionView featureDescription = FeatureDescriptionView;

            ObleMex.Product product = e.NewValue as ObleMex.Product;
            string selectedItemName = string.Empty;
            if (product == null)
            {
                return;
            }
            // The selected name goes into a static member of ViewModel, while the tree and its
            // selection go onto the tree's own ViewModel DataContext.
            ViewModel.SelectedControlItem = product.Name;
            (root.DataContext as ViewModel).TreeViewSelectedItem = root.SelectedItem;
            (root.DataContext as ViewModel).ControlTreeView = root;
            // Names are compared across every group, so with unique names exactly one product
            // stays checked; equal names in two groups would both be checked.
            foreach (TopLevelProduct subitem in this.treeviewProduct.Items.SourceCollection)
            {
                foreach (Product item in subitem.Items)
                {
                    if (item.Name == ViewModel.SelectedControlItem)
                    {
                        item.IsChecked = true;
                    }
                    else
                    {
                        item.IsChecked = false;
                    }
                }
            }
            if (product != null)
            {
                foreach (TopLevelProduct subitem in this.treeviewProduct.Items.SourceCollection)
                {
                    // The product is looked up again, first by group name and then by its own
                    // name, and the views receive that matched instance from the tree's
                    // collection.
                    if (product.ProductGroup == subitem.Name)
                    {
                        var count = subitem.Items.Count;
                        foreach (Product item in subitem.Items)
                        {
                            if (product.Name == item.Name)
                            {
                                // Both views get the item as DataContext, and the description
                                // panel's text fields and icon are also set directly.
                                this.FeatureDescriptionView.DataContext = item;
                                feature.DataContext = item;
                                featureDescription.txtName.Text = item.Name;
                                featureDescription.controlIcon.Source = new BitmapImage(new Uri("/BeldeLix;component" + item.Source, UriKind.Relative));
                                featureDescription.txtDescription.Text = item.Description;
                                // The same 220-character rule as in the constructor applies: only
                                // longer descriptions show the view-details link.
                                _refWizardVM.MoreOptionVisibility = featureDescription.txtDescription.Text.Length > 220 ? System.Windows.Visibility.Visible : featureDescription.txtDescription.Text.Length < 108 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Collapsed;
                                featureDescription.viewdetails.Visibility = _refWizardVM.MoreOptionVisibility;
                                feature.Padding = new Thickness(10);
                                // selectedItemName is still empty, and Contains with an empty
                                // string is true for any non-null string, so every combo whose
                                // DataSource is not null passes this test.
                                foreach (DataBindingComboFeatures tagcombo in item.DataBindingDataSourceComboFeatures)
                                {
                                    if (tagcombo.DataSource.Contains(selectedItemName))
                                    {
                                        // A Data Context combo is filled from DbContexts, and a
                                        // Model Class, TValue or TItem combo from ModelTypes. Each
                                        // refill replaces ComboSelectedItems with a new collection
                                        // built from a list copy.
                                        if (tagcombo.Text == "Data Context" || tagcombo.Text == "Model Class" || tagcombo.Text.Contains("TValue") || tagcombo.Text.Contains("TItem"))
                                        {
                                            List<string> list = new List<string>();
                                            if (tagcombo.Text == "Data Context")
                                            {
                                                list = (root.DataContext as ViewModel).DbContexts.ToList();
                                            }
                                            else
                                            {
                                                list = (root.DataContext as ViewModel).ModelTypes.ToList();
                                            }
                                            tagcombo.ComboSelectedItems = new ObservableCollection<string>(list);
                                        }
                                    }
                                }
                                // Closes any input-box popup that is open while its label is
                                // visible, so popups left from an earlier selection do not stay on
                                // screen.
                                foreach (var inputBox in item.UserTextBoxFeatures)
                                {
                                    if (inputBox.LabelVisibility == System.Windows.Visibility.Visible && inputBox.IsOpen)
                                    {
                                        inputBox.IsOpen = false;
                                    }
                                }
                                // All three sections are first made visible, because an earlier
                                // product may have collapsed them. Each is then collapsed only if
                                // this product has nothing for it; for example, no Feature and no
                                // ComboFeatures entries hide the Feature section. Afterwards the
                                // scroll viewer returns to the top.
                                feature.DataBinding.Visibility = System.Windows.Visibility.Visible;
                                feature.Requirement.Visibility = System.Windows.Visibility.Visible;
                                feature.Feature.Visibility = System.Windows.Visibility.Visible;
                                if (!item.IsDataBinding)
                                {
                                    feature.DataBinding.Visibility = System.Windows.Visibility.Collapsed;
                                }
                                if (item.Feature.Count == 0 && item.ComboFeatures.Count == 0)
                                {
                                    feature.Feature.Visibility = System.Windows.Visibility.Collapsed;
                                }
                                if (item.UserFeature.Count == 0 && item.UserComboFeatures.Count == 0 && item.UserTextBoxFeatures.Count == 0 && item.UserNumericTextBoxFeatures.Count == 0 && item.UserFeatureDatePicker.Count == 0)
                                {
                                    feature.Requirement.Visibility = System.Windows.Visibility.Collapsed;
                                }
                                (this.FindName("ControlandFeatureScrollViewer") as System.Windows.Controls.ScrollViewer).ScrollToTop();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the tree's starting state on load: only the product named DataGrid is checked,
        /// every group's products are flattened in order, and the first of them is shown, which is
        /// the first product of the first group.
        /// </summary>
        private void treeviewProduct_Loaded(object sender, RoutedEventArgs e)
        {
            FeatureView feature = FeatureView1;
            FeatureDescriptionView featureDescription = FeatureDescriptionView;
            TreeView treeview = sender as TreeView;
            ObservableCollection<Product> lstItem = new ObservableCollection<Product>();
            ObservableCollection<TopLevelProduct> lstProducts = new ObservableCollection<TopLevelProduct>();
            // The cast assumes the top level holds only TopLevelProduct entries; any other item
            // type throws InvalidCastException.
            foreach (TopLevelProduct item in (IEnumerable)treeview.Items)
            {
                lstProducts.Add(item);
            }
            foreach (TopLevelProduct subitem in this.treeviewProduct.Items.SourceCollection)
            {
                foreach (Product item in subitem.Items)
                {
                    if (item.Name == "DataGrid")
                    {
                        item.IsChecked = true;
                    }
                    else
                    {
                        item.IsChecked = false;
                    }
                }
            }
            foreach (var item in lstProducts)
            {
                foreach (var data in item.Items)
                {
                    lstItem.Add(data);
                }
            }
            // Indexing at 0 throws if no group holds any products.
            Product product = lstItem[0];
            (treeview.DataContext as ViewModel).TreeViewSelectedItem = lstItem[0];
            (treeview.DataContext as ViewModel).ControlTreeView = treeview;
            FeatureDescriptionView.DataContext = product;
            feature.DataContext = product;
            featureDescription.txtName.Text = product.Name;
            featureDescription.txtDescription.Text = product.Description;
            feature.Padding = new Thickness(10);
            // Here the DataBinding and Requirement sections are alternatives and the Feature
            // section is left as it is: a data-binding product shows only DataBinding, and any
            // other product shows only Requirement.
            if (!product.IsDataBinding)
            {
                feature.DataBinding.Visibility = System.Windows.Visibility.Collapsed;
                feature.Requirement.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                feature.DataBinding.Visibility = System.Windows.Visibility.Visible;
                feature.Requirement.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
