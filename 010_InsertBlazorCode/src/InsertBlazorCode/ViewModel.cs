/*
 * Reads Resources\Products.xml beside the running assembly into TopLevelProduct groups, filling
 * each product from its child elements: nested options, data-binding combos, text boxes, combos
 * and features. The loaded XDocument is kept, so GetCode can find a product's element again by
 * name and build markup from the choices stored on the Product objects. SearchText walks the same
 * tree to hide products. Model and DbContext names are copied from
 * SyncfusionCodeGeneratorMenuCommand at construction, so they must be gathered first.
 */
using ObleMex;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace InsertBlazorCode
{
    /// <summary>
    /// DataContext of MainWindow and of the product tree: the products of Resources\Products.xml
    /// grouped under their TopLevelProduct, and the model and DbContext types of the project.
    /// </summary>
    public class ViewModel
    {
        /// <summary>
        /// Kept after construction; GetCode reads code, content and Markup from it rather than from
        /// the Product objects.
        /// </summary>
        private XDocument productData;

        public ViewModel()
        {
            // Filled before products are built, because GetProduct hands these lists to each
            // NestedProduct; assigning them later would leave nested options holding null.
            ModelTypes = SyncfusionCodeGeneratorMenuCommand.Models.Select(model => model.TypeName).ToList();
            DbContexts = SyncfusionCodeGeneratorMenuCommand.dbContexts.Select(context => context.TypeName).ToList();
            // CodeBase is a URI, so LocalPath turns it into a file path before its directory is
            // taken; Load throws if the file is absent.
            productData = XDocument.Load(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Resources", "Products.xml"));
            ProductList = new ObservableCollection<TopLevelProduct>();
            // Only direct TopLevelProduct children of the root are read; a group without a name
            // attribute gets a null Name.
            foreach (XElement group in productData.Root.Elements("TopLevelProduct"))
            {
                TopLevelProduct topLevelProduct = new TopLevelProduct() { Name = (string)group.Attribute("name") };
                foreach (XElement xe in group.Elements("Product"))
                {
                    topLevelProduct.Items.Add(GetProduct(xe, topLevelProduct.Name));
                }
                ProductList.Add(topLevelProduct);
            }
        }

        /// <summary>
        /// Builds one product; nested options come first, so the features' IsChecked rules find them.
        /// </summary>
        private Product GetProduct(XElement xe, string group)
        {
            // A missing attribute casts to null; isDataBinding is true only for the exact text
            // "true", and each absent link becomes "Add".
            Product product = new Product()
            {
                Name = (string)xe.Attribute("name"),
                ProductGroup = group,
                Source = (string)xe.Attribute("source"),
                Description = (string)xe.Attribute("description"),
                IsDataBinding = (string)xe.Attribute("isDataBinding") == "true",
                FeatureTourLink = (string)xe.Attribute("featuretourlink") ?? "Add",
                ControlDemoLink = (string)xe.Attribute("demolink") ?? "Add",
                ControlHelpLink = (string)xe.Attribute("helplink") ?? "Add",
            };
            foreach (XElement nested in xe.Elements("NestedFeature"))
            {
                product.NestedFeatures.Add(new NestedProduct()
                {
                    Name = (string)nested.Attribute("name"),
                    Control = product.Name,
                    FieldType = (string)nested.Attribute("fieldType"),
                    NestedFeature = (string)nested.Attribute("nestedFeature"),
                    IsDataBinidng = (string)nested.Attribute("isDataBinding") == "true",
                    Value = (string)nested.Attribute("value") ?? string.Empty,
                    ComboTypes = nested.Elements("ComboType").ToList(),
                    ModelTypes = ModelTypes,
                    DbContext = DbContexts,
                });
            }
            foreach (XElement binding in xe.Elements("DataBinding"))
            {
                // One combo object goes into both collections, so a selection made through either
                // is the one GetCode reads from DataBindingDataSourceComboFeatures.
                DataBindingComboFeatures combo = new DataBindingComboFeatures() { Text = (string)binding.Attribute("text"), Product = product };
                product.DataBindingComboFeatures.Add(combo);
                product.DataBindingDataSourceComboFeatures.Add(combo);
            }
            foreach (XElement textBox in xe.Elements("TextBox"))
            {
                product.UserTextBoxFeatures.Add(new TextBoxFeatures() { Text = (string)textBox.Attribute("text"), TextBoxValue = (string)textBox.Attribute("value"), Product = product });
            }
            foreach (XElement comboElement in xe.Elements("ComboFeature"))
            {
                ComboFeatures combo = new ComboFeatures() { Text = (string)comboElement.Attribute("text") };
                foreach (XElement item in comboElement.Elements("Item"))
                {
                    combo.ComboSelectedItems.Add(item.Value);
                }
                // Each ComboFeature needs at least one Item, since the first becomes the default
                // selection.
                combo.SelectedItem = combo.ComboSelectedItems[0];
                combo.IsComboMust = new Dictionary<string, bool>() { { combo.Text, (string)comboElement.Attribute("required") == "true" } };
                combo.Product = product;
                product.ComboFeatures.Add(combo);
            }
            foreach (XElement featureElement in xe.Elements("Feature"))
            {
                Feature feature = new Feature() { Text = (string)featureElement.Attribute("text"), Product = product };
                product.Feature.Add(feature);
                // Checked unless the attribute is exactly "false": a missing attribute or "False"
                // both give true. Set last, after Product is assigned and the feature is listed.
                feature.IsChecked = (string)featureElement.Attribute("checked") != "false";
            }
            return product;
        }

        /// <summary>
        /// The product's Markup with the code of its checked features in {Features} (attributes) and
        /// {Content} (child elements), and every {Name} replaced by the value chosen for that option.
        /// </summary>
        public string GetCode(Product product)
        {
            // First throws when no Product element has this name; with duplicate names across
            // groups, the first in document order is used.
            XElement xe = productData.Descendants("Product").First(element => (string)element.Attribute("name") == product.Name);
            string attributes = string.Empty, content = string.Empty;
            foreach (Feature feature in product.Feature.Where(feature => feature.IsChecked == true))
            {
                // A checked feature with no matching element, or without code or content, adds
                // nothing, since a null string concatenates as empty.
                XElement featureElement = xe.Elements("Feature").FirstOrDefault(element => (string)element.Attribute("text") == feature.Text);
                attributes += (string)featureElement?.Attribute("code");
                content += (string)featureElement?.Attribute("content");
            }
            foreach (XElement comboElement in xe.Elements("ComboFeature"))
            {
                // Each combo's code attribute is appended whatever was chosen.
                attributes += (string)comboElement.Attribute("code");
            }
            // Example: Markup "<X{Features}>{Content}</X>" with code " a='1'" and content "<Y/>"
            // gives "<X a='1'><Y/></X>".
            string code = xe.Element("Markup").Value.Replace("{Features}", attributes).Replace("{Content}", content);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (ComboFeatures combo in product.ComboFeatures)
            {
                // An option's code attribute, where there is one, is what goes into the markup.
                XElement option = xe.Descendants().FirstOrDefault(element => (element.Name == "Item" || element.Name == "ComboType") && (string)element.Parent.Attribute(element.Name == "Item" ? "text" : "name") == combo.Text && element.Value == combo.SelectedItem);
                // Items match by their parent's text, ComboType entries by their parent's name.
                // Example: selected Item "B" with code "b2" yields "b2"; without code it yields
                // "B".
                values[combo.Text] = (string)option?.Attribute("code") ?? combo.SelectedItem;
            }
            // Assignments replace earlier ones, so for a shared key later loops win: nested text
            // boxes over user text boxes over data binding over combos.
            foreach (DataBindingComboFeatures combo in product.DataBindingDataSourceComboFeatures)
            {
                values[combo.Text] = combo.SelectedItem;
            }
            foreach (TextBoxFeatures textBox in product.UserTextBoxFeatures)
            {
                values[textBox.Text] = textBox.TextBoxValue;
            }
            foreach (NestedFeatureTextBox textBox in product.NestedTextBoxFeature.Concat(product.NestedNumericTextBoxFeature))
            {
                values[textBox.Text] = textBox.Value;
            }
            foreach (KeyValuePair<string, string> value in values)
            {
                // Placeholders with no matching key stay in the output; a null value removes its
                // placeholder, as string.Replace treats null as empty.
                code = code.Replace("{" + value.Key + "}", value.Value);
            }
            return code;
        }

        public ObservableCollection<TopLevelProduct> ProductList { get; set; }

        public IEnumerable<Product> UserInterface
        {
            // Flattened anew on each read, so it follows changes to ProductList.
            get { return ProductList.SelectMany(group => group.Items); }
        }

        public Visibility MoreOptionVisibility { get; set; }

        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static string SelectedControlItem { get; set; }

        public object TreeViewSelectedItem { get; set; }

        public TreeView ControlTreeView { get; set; }

        public IEnumerable<string> DbContexts { get; set; }

        public IEnumerable<string> ModelTypes { get; set; }

        private string searchText = string.Empty;

        /// <summary>
        /// The search box text: products whose name does not contain it are hidden in the tree.
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set
            {
                searchText = value;
                foreach (Product product in UserInterface)
                {
                    // An empty search text matches every name, since IndexOf returns 0 for it; a
                    // null value makes IndexOf throw.
                    product.ItemVisibility = product.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }
}
