/*
 * Code-behind for the Tree Grid feature panel. Choosing a data source type reads Features.xml from
 * the assembly's Resources folder. The entries for that type are split into plain checkbox
 * features, whose names have no '-', and combo groups named "group-option" with a SelectionType of
 * Single or Multiple. Addfeatures walks the user's choices, finds each matching XML node, and
 * passes it to GetGridFeatureValue. That method merges header markup, bottom code, script
 * functions and editing text into public static strings, which TreeGridScaffolder.Parameters later
 * reads. Nearly all state is static, so it outlives any single window and is reset only by
 * SelectDataSourceTypes and Addfeatures.
 */
namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml;
    using EnvDTE;
    using Microsoft.AspNet.Scaffolding;
    using Syncfusion.Blazor.Scaffolding;
    using Syncfusion.Blazor.Scaffolding.PropertyClass;
    using Syncfusion.Windows.Tools.Controls;

    #endregion

    /// <summary>
    /// TreeGridFeatureWindow class.
    /// </summary>
    public partial class TreeGridFeatureWindow : UserControl
    {
        /// <summary>
        /// Single Feature Checkbox List.
        /// </summary>
        private static List<string> FeatureNameList = new List<string>();

        /// <summary>
        /// Counts the Single groups built from the XML for the current type; Editing_Changed
        /// compares the list length with it to tell whether the extra primary-key combo has been
        /// appended yet.
        /// </summary>
        private static int SingleComboboxCount = 0;

        /// <summary>
        /// Grid Features Property List.
        /// </summary>
        private static ObservableCollection<Feature> featureList = new ObservableCollection<Feature>();

        /// <summary>
        /// Single ComboBox Property List.
        /// </summary>
        private static ObservableCollection<ComboFeatures> singleComboBoxFeaturesList = new ObservableCollection<ComboFeatures>();

        /// <summary>
        /// Multi ComboBox Property List.
        /// </summary>
        private static ObservableCollection<ComboFeatures> multipleComboBoxFeaturesList = new ObservableCollection<ComboFeatures>();

        /// <summary>
        /// Single/Multiple ComboBox Detail Dictionary.
        /// </summary>
        private static Dictionary<string, string> comboBoxFeaturesDetails = new Dictionary<string, string>();

        /// <summary>
        /// Selection Type (Single/Multiple) Detail Dictionary.
        /// </summary>
        private static Dictionary<string, string> comboBoxFeatureSelectionDetails = new Dictionary<string, string>();

        /// <summary>
        /// Selected Grid Features.
        /// </summary>
        public static List<string> selectedFeatureList = new List<string>();

        /// <summary>
        /// Contains selected Multiple Combo Box Features.
        /// </summary>
        private static List<string> multipleComboSelected = new List<string>();

        /// <summary>
        /// Reloaded from disk on every data source change and every Addfeatures call, so edits to
        /// the file take effect without restarting.
        /// </summary>
        private XmlDocument docXml = new XmlDocument();

        /// <summary>
        /// Stores the selected data source type.
        /// </summary>
        public static string selectedType;

        /// <summary>
        /// Holds the using directives for the generated page: empty for Local Data, a fixed block
        /// for Remote Data.
        /// </summary>
        public static string Namespace;

        /// <summary>
        /// The column picked in the "Set Primary Key" combo, or empty when none was picked.
        /// </summary>
        public static string selectedPrimaryKey;

        /// <summary>
        /// Header markup merged from the selected features' Header nodes; the scaffolder passes it
        /// on as HeaderReplacement.
        /// </summary>
        public static string headerValue;

        /// <summary>
        /// Code merged from Bottom nodes, with "ProjectData" replaced by the model's full type
        /// name.
        /// </summary>
        public static string bottomValue;

        /// <summary>
        /// scriptCode variable stores the editor values entered.
        /// EJ2Namespace variable stores the namespace of grid items.
        /// Editing variable stores the editing script entered.
        /// </summary>
        public static string scriptCode = string.Empty;

        /// <summary>
        /// Text of the last BeforeHeader node processed; each later node overwrites it.
        /// </summary>
        public static string Editing;

        /// <summary>
        /// Editing Item List.
        /// </summary>
        private ObservableCollection<ComboFeatures> editingList = new ObservableCollection<ComboFeatures>();

        /// <summary>
        /// Local path of the running assembly's folder, used to locate Resources\Features.xml.
        /// </summary>
        private string assemblyPath = new Uri(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();

        /// <summary>
        /// Built when the window is constructed from SyncfusionCodeGenerator._anotherContext, so
        /// that context must already be set by then.
        /// </summary>
        private ModelProperty modelProperty = new ModelProperty(SyncfusionCodeGenerator._anotherContext);

        /// <summary>
        /// TreeGridFeatureWindow.
        /// </summary>
        public TreeGridFeatureWindow()
        {
            this.InitializeComponent();
            // Starts on the first data source entry so that a type is selected from the outset.
            this.dataSource.SelectedIndex = 0;
        }

        /// <summary>
        /// Select Data source type.
        /// </summary>
        private void SelectDataSourceTypes(object sender, SelectionChangedEventArgs e)
        {
            // Clears every static feature collection so that the lists reflect only the newly
            // chosen type; the collections are cleared rather than replaced, so bound controls see
            // them emptied.
            SyncfusionViewModel.IsAddButtonEnable = true;
            SingleComboboxCount = 0;
            FeatureNameList.Clear();
            multipleComboSelected.Clear();
            featureList.Clear();
            singleComboBoxFeaturesList.Clear();
            multipleComboBoxFeaturesList.Clear();
            comboBoxFeaturesDetails.Clear();
            comboBoxFeatureSelectionDetails.Clear();
            selectedPrimaryKey = string.Empty;
            // The selected text becomes the Features name in the XPath below and is mirrored to
            // MainWindow.selectedType.
            selectedType = this.dataSource.SelectedValue.ToString();
            MainWindow.selectedType = this.dataSource.SelectedValue.ToString();

            this.docXml.Load(this.assemblyPath + "\\Resources\\Features.xml");

            // Selects the Feature elements under the Tree Grid control's Features node whose Name
            // equals the selected type.
            foreach (XmlNode xmlFeatureNode in this.docXml.SelectNodes("Controls/Control[@Name='Tree Grid']/Features[@Name='" + selectedType + "']/Feature"))
            {
                string featureName = xmlFeatureNode.Attributes["Name"].Value;

                // Names without a '-' become checkbox features.
                if (!featureName.Contains('-'))
                {
                    Feature feature = new Feature();
                    feature.Text = featureName;
                    feature.IsChecked = false;
                    featureList.Add(feature);
                }
                else
                {
                    // Dashed names split at the last '-': for example "A-B-C" gives group "A-B"
                    // and option "C".
                    string selectionType = xmlFeatureNode.Attributes["SelectionType"].Value;
                    string name = featureName.Substring(0, featureName.LastIndexOf('-'));
                    string subName = featureName.Substring(featureName.LastIndexOf('-') + 1);

                    // Only the first entry of a group records its SelectionType; later entries
                    // only add options.
                    if (!comboBoxFeaturesDetails.ContainsKey(name))
                    {
                        comboBoxFeaturesDetails.Add(name, subName);
                        comboBoxFeatureSelectionDetails.Add(name, selectionType);
                    }
                    else
                    {
                        // Each further option is appended with a comma, so options "X" then "Y"
                        // give "X,Y".
                        comboBoxFeaturesDetails[name] = comboBoxFeaturesDetails[name] + "," + subName;
                    }
                }
            }

            if (comboBoxFeaturesDetails != null)
            {
                // Fill ComboBox with Multiple Items
                foreach (KeyValuePair<string, string> comboBoxFeatures in comboBoxFeaturesDetails)
                {
                    ComboFeatures comboFeatures = new ComboFeatures();
                    comboFeatures.Text = comboBoxFeatures.Key;

                    // Splits the comma list back into items, so an option text that itself
                    // contains a comma would become two items.
                    foreach (string comboFeature in comboBoxFeatures.Value.Split(','))
                    {
                        comboFeatures.ComboSelectedItems.Add(comboFeature);
                    }

                    // Places each group in exactly one list: "Single" goes to the single list, and
                    // any other value goes to the multiple list.
                    foreach (KeyValuePair<string, string> selectionDetail in comboBoxFeatureSelectionDetails)
                    {
                        if (selectionDetail.Key == comboBoxFeatures.Key)
                        {
                            if (selectionDetail.Value == "Single")
                            {
                                // Counts only groups from the XML; the primary-key combo added
                                // later by Editing_Changed is not counted.
                                SingleComboboxCount++;
                                singleComboBoxFeaturesList.Add(comboFeatures);
                            }
                            else
                            {
                                multipleComboBoxFeaturesList.Add(comboFeatures);
                            }
                        }
                    }
                }
            }

            // ItemsSource is assigned only for non-empty lists; because the collections are
            // reused, a control bound earlier still shows the same, now cleared, collection.
            if (featureList != null && featureList.Count != 0)
            {
                this.featureListShow.ItemsSource = featureList;
            }

            if (singleComboBoxFeaturesList != null && singleComboBoxFeaturesList.Count != 0)
            {
                this.singleComboBoxFeaturesListShow.ItemsSource = singleComboBoxFeaturesList;
            }

            if (multipleComboBoxFeaturesList != null && multipleComboBoxFeaturesList.Count != 0)
            {
                this.multipleComboBoxFeaturesListShow.ItemsSource = multipleComboBoxFeaturesList;
            }
        }

        /// <summary>
        /// Load Grid Features.
        /// </summary>
        public void Addfeatures()
        {
            Namespace = string.Empty;
            // An empty type falls back to "Local Data"; a null type is not equal to the empty
            // string and stays null.
            if (selectedType == string.Empty)
            {
                selectedType = "Local Data";
            }

            if (selectedType == "Remote Data")
            {
                Namespace = "using System.Collections;\r\nusing System.Collections.Generic;\r\nusing Syncfusion.Blazor;\r\nusing Newtonsoft.Json;";
            }

            this.docXml.Load(this.assemblyPath + "\\Resources\\Features.xml");
            // Resets every output string so each call rebuilds them from the current choices
            // alone.
            selectedFeatureList.Clear();
            selectedPrimaryKey = string.Empty;
            Editing = string.Empty;
            headerValue = string.Empty;
            bottomValue = string.Empty;
            scriptCode = string.Empty;
            // For each checked box, the first Feature node with the same Name supplies values; the
            // name is added to selectedFeatureList even when no node matched.
            foreach (Feature itemFeature in featureList)
            {
                if (itemFeature.IsChecked == true)
                {
                    string name = itemFeature.Text;
                    foreach (XmlNode xmlFeatureNode in this.docXml.SelectNodes("Controls/Control[@Name= 'Tree Grid']/Features[@Name='" + selectedType + "']/Feature"))
                    {
                        if (xmlFeatureNode.Attributes["Name"].Value == name)
                        {
                            GetGridFeatureValue(xmlFeatureNode);
                            break;
                        }
                    }

                    selectedFeatureList.Add(name);
                }
            }

            foreach (ComboFeatures itemComboBox in singleComboBoxFeaturesList)
            {
                // The primary-key combo contributes no XML values; it only sets selectedPrimaryKey
                // and is then skipped.
                if (itemComboBox.Text == "Set Primary Key")
                {
                    if (itemComboBox.SelectedItem != null)
                    {
                        selectedPrimaryKey = itemComboBox.SelectedItem;
                    }

                    continue;
                }

                string selectedOptionText = itemComboBox.SelectedItem;
                if (selectedOptionText != null)
                {
                    foreach (XmlNode xmlFeatureNode in this.docXml.SelectNodes("Controls/Control[@Name='Tree Grid']/Features[@Name='" + selectedType + "']/Feature"))
                    {
                        // Matches the full "group-option" name plus SelectionType.
                        if (xmlFeatureNode.Attributes["Name"].Value == itemComboBox.Text + "-" + selectedOptionText && xmlFeatureNode.Attributes["SelectionType"].Value == "Single")
                        {
                            GetGridFeatureValue(xmlFeatureNode);
                            // The rename happens after the lookup, so the XML match used "Excel"
                            // and only the selectedFeatureList entry becomes "FilterExcel".
                            if (selectedOptionText == "Excel")
                            {
                                selectedOptionText = "FilterExcel";
                            }

                            break;
                        }
                    }

                    // Added even when no XML node matched the choice.
                    selectedFeatureList.Add(selectedOptionText);
                }
            }

            foreach (string multipleComboSelectedValues in multipleComboSelected)
            {
                foreach (XmlNode xmlFeatureNode in this.docXml.SelectNodes("Controls/Control[@Name='Tree Grid']/Features[@Name='" + selectedType + "']/Feature"))
                {
                    // Uses the first Multiple node, in document order, whose name contains the
                    // selected text, rather than requiring an exact "group-option" match.
                    if (xmlFeatureNode.Attributes["Name"].Value.Contains(multipleComboSelectedValues) && xmlFeatureNode.Attributes["SelectionType"].Value == "Multiple")
                    {
                        GetGridFeatureValue(xmlFeatureNode);
                        break;
                    }
                }

                selectedFeatureList.Add(multipleComboSelectedValues);
            }

            // Clearing here means multi-select choices count only once; a later call uses them
            // again only after the combo selection changes.
            multipleComboSelected.Clear();
        }

        /// <summary>
        /// Get Grid Features XML Nodes.
        /// </summary>
        private void GetGridFeatureValue(XmlNode xmlNode)
        {
            // Dispatches each child element of the feature node by its name; elements other than
            // the four handled here are ignored.
            foreach (XmlNode feature in xmlNode.ChildNodes)
            {
                switch (feature.Name)
                {
                    case "Header":

                        // When headerValue already has a Toolbar="@{...}" attribute, the new
                        // feature's toolbar items are merged into it instead of adding a second
                        // attribute.
                        Regex regex = new Regex("Toolbar=\"@(.*)\"");
                        Regex exportRegex = new Regex("Allow(.*)Export\\s*=\\s*\"true\"");
                        string topToolbar = string.Empty;
                        Match headerMatch = regex.Match(headerValue);
                        if (headerMatch.Success)
                        {
                            // Takes the text between the first "{" and first "}"; for
                            // Toolbar="@{A1}" this gives "A1".
                            topToolbar = headerMatch.ToString().Substring(headerMatch.ToString().IndexOf("{") + 1, headerMatch.ToString().IndexOf("}") - headerMatch.Value.IndexOf("{") - 1);
                        }

                        Match featureMatch = regex.Match(feature.InnerText);
                        Match exportMatch = exportRegex.Match(feature.InnerText);

                        if (topToolbar != string.Empty && (featureMatch.Success || exportMatch.Success))
                        {
                            if (featureMatch.Success)
                            {
                                Match baseMatch = Regex.Match(featureMatch.Value, "{.*}");

                                if (baseMatch.Success)
                                {
                                    // Merges into the existing toolbar: a feature Toolbar="@{B2}"
                                    // turns "A1" into "A1,B2". String.Replace changes every
                                    // occurrence of the extracted text in headerValue.
                                    headerValue = headerValue.Replace(topToolbar, topToolbar + "," + baseMatch.Value.Replace("{", string.Empty).Replace("}", string.Empty));
                                }
                            }

                            // Export attributes such as AllowExcelExport="true" are appended once,
                            // only when a toolbar already exists.
                            if (exportMatch.Success && !headerValue.Contains(exportMatch.Value))
                            {
                                headerValue = headerValue + " " + exportMatch.Value;
                            }
                        }
                        else if (headerValue != string.Empty && feature.InnerText != string.Empty)
                        {
                            // Without a toolbar to merge into, non-empty text is appended after a
                            // space, unless headerValue already contains it.
                            if (!headerValue.Contains(feature.InnerText))
                            {
                                headerValue = headerValue + " " + feature.InnerText;
                            }
                        }
                        else
                        {
                            // Reached when headerValue or the node text is empty, so the first
                            // fragment is added without a leading space.
                            headerValue += feature.InnerText;
                        }

                        break;
                    case "Bottom":
                        if (bottomValue != string.Empty && feature.InnerText != string.Empty)
                        {
                            // Replaces "ProjectData" with the model's namespace and short name;
                            // namespace "App.Data" and type "Item" give "App.Data.Item". Fragments
                            // already present are skipped, and new ones are joined by a space and
                            // a line break.
                            if (!bottomValue.Contains(feature.InnerText.Replace("ProjectData", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Namespace.FullName + "." + SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.ShortTypeName.ToString())))
                            {
                                bottomValue = bottomValue + " \r\n" + feature.InnerText.Replace("ProjectData", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Namespace.FullName + "." + SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.ShortTypeName.ToString());
                            }
                        }
                        else
                        {
                            bottomValue += feature.InnerText.Replace("ProjectData", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Namespace.FullName + "." + SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.ShortTypeName.ToString());
                        }

                        break;
                    case "Function":
                        // Functions with an empty Name attribute are skipped.
                        if (feature.Attributes["Name"].Value != string.Empty)
                        {
                            if (scriptCode == string.Empty)
                            {
                                // The first function is wrapped as its Name, then braces around a
                                // body indented two spaces; literal "\r\n" sequences in the XML
                                // text become real line breaks.
                                scriptCode = feature.Attributes["Name"].Value + "\r\n{\r\n" + new string(' ', 2) + feature.InnerText + "\r\n}";
                                scriptCode = scriptCode.Replace("\\r\\n", "\r\n");
                            }
                            else
                            {
                                // Later functions escape only the parentheses in Name and look for
                                // it followed by "{": "void F()" becomes the pattern void
                                // F\(\)\s*{.
                                Regex Function = new Regex(feature.Attributes["Name"].Value.Replace("(", "\\(").Replace(")", "\\)") + "\\s*{");
                                foreach (Match match in Function.Matches(scriptCode))
                                {
                                    // The body is inserted right after each matching opening
                                    // brace; when scriptCode has no function with that name yet,
                                    // this text is not added.
                                    scriptCode = scriptCode.Replace(match.Value, match.Value + "\r\n" + feature.InnerText);
                                    scriptCode = scriptCode.Replace("\\r\\n", "\r\n");
                                }
                            }
                        }

                        break;
                    case "BeforeHeader":
                        Editing = feature.InnerText;
                        break;
                }
            }
        }

        /// <summary>
        /// TreeGridFeatureWindow_Loaded method used to load.
        /// </summary>
        private void TreeGridFeatureWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // For projects whose name contains ".Server", the Local Data option is hidden and the
            // second entry is selected.
            if (SyncfusionCodeGenerator._anotherContext.ActiveProject.Name.Contains(".Server"))
            {
                foreach (ComboBoxItem data in this.dataSource.Items)
                {
                    if (data.Content.Equals("Local Data"))
                    {
                        data.Visibility = Visibility.Collapsed;
                        this.dataSource.SelectedIndex = 1;
                    }
                }
            }

            // When the model differs from the saved one, the primary-key combo is refilled with
            // the current model's property names in a new collection.
            if (MainWindow.saveModel != MainWindow.selectedModel)
            {
                foreach (var item in singleComboBoxFeaturesList)
                {
                    if (item.Text == "Set Primary Key")
                    {
                        item.ComboSelectedItems = new ObservableCollection<string>(modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties.Select(name => name.Name));
                    }
                }
            }

            if (SyncfusionViewModel.SelectedControlItem.Contains("Tree Grid"))
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
        }

        /// <summary>
        /// ComboBox SelectionChanged event used to get ComboBox settings.
        /// </summary>
        private void ComboBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the list from the sender's current selection on every change, but only once
            // a model type is selected.
            if (SyncfusionCodeGenerator._anotherViewModel.SelectedModelType != null)
            {
                multipleComboSelected.Clear();
                foreach (object multipleItemSelected in ((ComboBoxAdv)sender).SelectedItems)
                {
                    multipleComboSelected.Add(multipleItemSelected.ToString());
                }
            }
        }

        private void Editing_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Finds the combo that raised the event by comparing its ItemsSource reference with
            // each group's ComboSelectedItems.
            editingList.Clear();
            if (SyncfusionCodeGenerator._anotherViewModel.SelectedModelType != null)
            {
                // Equal counts mean the primary-key combo has not been appended yet; choosing an
                // option in "Editing" appends one required ("*") "Set Primary Key" combo and
                // disables Add until a key is chosen.
                if (singleComboBoxFeaturesList.Count == SingleComboboxCount)
                {
                    foreach (ComboFeatures item in singleComboBoxFeaturesList)
                    {
                        if (((ComboBox)sender).ItemsSource == item.ComboSelectedItems)
                        {
                            if (item.Text == "Editing")
                            {
                                SyncfusionViewModel.IsAddButtonEnable = false;
                                ComboFeatures comboFeatures = new ComboFeatures();
                                comboFeatures.ComboSelectedItems = new ObservableCollection<string>(modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties.Select(name => name.Name));
                                comboFeatures.Text = "Set Primary Key";
                                comboFeatures.Label = "*";
                                editingList.Add(comboFeatures);
                            }
                        }
                    }

                    if (editingList.Count != 0)
                    {
                        foreach (ComboFeatures comboFeatures in editingList)
                        {
                            singleComboBoxFeaturesList.Add(comboFeatures);
                        }
                    }
                }
                else
                {
                    // Once the primary-key combo exists, any selection in it re-enables the Add
                    // button.
                    foreach (ComboFeatures item in singleComboBoxFeaturesList)
                    {
                        if (((ComboBox)sender).ItemsSource == item.ComboSelectedItems)
                        {
                            if (item.Text == "Set Primary Key")
                            {
                                SyncfusionViewModel.IsAddButtonEnable = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetService used to scaffold Service.
        ///</summary>
        private TService GetService<TService>() 
            where TService : class
        {
            // Same service lookup as the scaffolder's, but based on
            // SyncfusionCodeGenerator._anotherContext.
            return (TService)SyncfusionCodeGenerator._anotherContext.ServiceProvider.GetService(typeof(TService));
        }

        /// <summary>
        /// GetReflectionType used to get reflectiontype.
        ///</summary>
        private Type GetReflectionType(string typeName)
        {
            return this.GetService<IReflectedTypesService>().GetType(SyncfusionCodeGenerator._anotherContext.ActiveProject, typeName);
        }

        /// <summary>
        /// GetDataAnnotations used to get property type.
        ///</summary>
        private ObservableCollection<string> GetDataAnnotations(CodeType modelType)
        {
            // Returns the names of public properties whose getter is not virtual; when modelType
            // is null, it returns an empty collection.
            ObservableCollection<string> details = new ObservableCollection<string>();
            if (modelType != null)
            {
                Type codeType = this.GetReflectionType(modelType.FullName);
                foreach (PropertyInfo property in codeType.GetProperties())
                {
                    if (!property.GetGetMethod().IsVirtual)
                    {
                        details.Add(property.Name);
                    }
                }
            }

            return details;
        }
    }
}
