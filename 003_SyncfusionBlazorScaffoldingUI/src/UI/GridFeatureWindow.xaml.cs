/*
 * Builds the grid feature picker for scaffolding and turns the user's picks into markup and code
 * fragments. SelectTypes reads the Feature nodes for the chosen data source from Features.xml.
 * Names without a hyphen become check-box features, and hyphenated "group-option" names become
 * single or multiple selection combo entries. Editing_Changed appends primary key and identity
 * column rows built from the selected model's properties. Addfeatures walks every pick, sends each
 * matching XML node to GetGridFeatureValue to merge its fragments into static strings, and records
 * the names in selectedFeatureList. SelectTypes must run first, because Addfeatures reads the
 * lists it fills.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Text.RegularExpressions;
using Syncfusion.Blazor.Scaffolding;
using Syncfusion.Blazor.Scaffolding.PropertyClass;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// Interaction logic for GridFeatureWindow.xaml
    /// </summary>
    public partial class GridFeatureWindow : UserControl
    {
        public GridFeatureWindow()
        {
            this.InitializeComponent();
            // InitializeComponent must run first so the named dataSource combo exists before the
            // first data source is selected.
            dataSource.SelectedIndex = 0;
        }
         #region Global variables
        /// <summary>
        /// All of this state is static, so it outlives the control and every instance of the window
        /// shares it.
        /// </summary>
        public static List<string> featureNameList = new List<string>();
        /// <summary>
        /// Plain check-box features, one per XML Feature name that has no hyphen.
        /// </summary>
        public static ObservableCollection<Feature> featureList = new ObservableCollection<Feature>();
        public static ObservableCollection<ComboFeatures> dataSourceList = new ObservableCollection<ComboFeatures>();
        public static ObservableCollection<ComboFeatures> singleComboBoxFeaturesList = new ObservableCollection<ComboFeatures>();
        public static ObservableCollection<ComboFeatures> multipleComboBoxFeaturesList = new ObservableCollection<ComboFeatures>();
        /// <summary>
        /// Maps a combo group name to its options joined by commas, e.g. nodes "A-x" and "A-y" give
        /// "A" -&gt; "x,y".
        /// </summary>
        public static Dictionary<string, string> comboBoxFeaturesDetails = new Dictionary<string, string>();
        /// <summary>
        /// Maps a combo group name to the SelectionType of the first node seen for that group.
        /// </summary>
        public static Dictionary<string, string> comboBoxFeatureSelectionDetails = new Dictionary<string, string>();
        public static string selectedType ;
        public static List<string> selectedFeatureList = new List<string>();
        public static List<string> multipleComboSelected = new List<string>();
        public static List<string> selectedIdentityColumn = new List<string>();
        /// <summary>
        /// Holds the check-box column markup when "CheckBox Selection" is checked, otherwise empty.
        /// </summary>
        public static string checkboxValue = string.Empty;
        /// <summary>
        /// Built up by the Function case of GetGridFeatureValue as one signature followed by a
        /// braced body.
        /// </summary>
        public static string scriptCode = string.Empty;
        private XmlDocument docXml = new XmlDocument();
        private ObservableCollection<ComboFeatures> list = new ObservableCollection<ComboFeatures>();
        private ObservableCollection<ComboFeatures> multiSelectionlist = new ObservableCollection<ComboFeatures>();
        /// <summary>
        /// Directory of the executing assembly, turned from a CodeBase URI into a local path;
        /// Features.xml is read relative to it.
        /// </summary>
        private string assemblyPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();
        private ModelProperty modelProperty = new ModelProperty(SyncfusionCodeGenerator._anotherContext);
        public static string Namespace ;
        public static string selectedPrimaryKey ;
        public static string selectedPrimaryKeyType ;
        public static string headerValue ;
        public static string bottomValue ;
        public static string Editing;
        /// <summary>
        /// Number of single combo entries right after SelectTypes; Editing_Changed compares against
        /// it to tell whether the primary key row was already added.
        /// </summary>
        private int selectedFeatureListCount;
        #endregion global variables

        #region events
        /// <summary>
        /// function to display features based on datasource user selection 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectTypes(object sender, SelectionChangedEventArgs e)
        {
            // Every collection that one data source filled is emptied first, so switching type
            // never mixes features from two groups.
            SyncfusionViewModel.IsAddButtonEnable = true;
            featureNameList.Clear();
            featureList.Clear();
            singleComboBoxFeaturesList.Clear();
            multipleComboBoxFeaturesList.Clear();
            comboBoxFeaturesDetails.Clear();
            comboBoxFeatureSelectionDetails.Clear();
            selectedPrimaryKey=string.Empty;
            selectedPrimaryKeyType=string.Empty;
            // The value is stored both here and on MainWindow, so both hold the same data source
            // type.
            selectedType = dataSource.SelectedValue.ToString();
            MainWindow.selectedType = dataSource.SelectedValue.ToString();
            // The XML is reloaded on each change rather than cached.
            docXml.Load(assemblyPath+ "\\Resources\\Features.xml");
            // The XPath picks the Feature children of the Features group whose Name equals the
            // selected type, under the DataGrid control.
            foreach (XmlNode node in docXml.SelectNodes("Controls/Control[@Name='DataGrid']/Features[@Name='" + selectedType + "']/Feature"))
            {
                string nodevalue = node.Attributes["Name"].Value;
                // A name with no hyphen is a stand-alone check-box feature, shown unchecked.
                if (!nodevalue.Contains('-'))
                {
                    Feature feature = new Feature();
                    feature.Text = nodevalue;
                    feature.IsChecked = false;
                    featureList.Add(feature);
                }
                else
                {
                    string selectionType=node.Attributes["SelectionType"].Value;
                    // The split is on the last hyphen, so "A-B-c" gives group "A-B" and option
                    // "c".
                    string hyphenKeyName = nodevalue.Substring(0, nodevalue.LastIndexOf('-'));
                    string hyphenKeyValue = nodevalue.Substring(nodevalue.LastIndexOf('-') + 1);
                    // Only the first node of a group adds a selection type; later nodes just
                    // append their option, so the first node's SelectionType decides the group.
                    if (!comboBoxFeaturesDetails.ContainsKey(hyphenKeyName))
                    {                        
                        comboBoxFeaturesDetails.Add(hyphenKeyName, hyphenKeyValue);
                        comboBoxFeatureSelectionDetails.Add(hyphenKeyName, selectionType);
                    }
                    else
                        comboBoxFeaturesDetails[hyphenKeyName] = comboBoxFeaturesDetails[hyphenKeyName] + "," + hyphenKeyValue;
                }
            }

            // Each group becomes one ComboFeatures entry with its options in XML order; any
            // selection type other than "Single" sends it to the multiple list.
            if (comboBoxFeaturesDetails != null)
            {
                foreach (var feature in comboBoxFeaturesDetails)
                {
                    // Create a combo feature object
                    ComboFeatures comboFeature = new ComboFeatures();
                    comboFeature.Text = feature.Key;
                    // Process the selected items and add them to the combo selected items
                    foreach (var val in feature.Value.Split(','))
                    {
                        comboFeature.ComboSelectedItems.Add(val);
                    }
                    // Iterate through the selection details
                    foreach (var selection in comboBoxFeatureSelectionDetails)
                    {
                        // Check if the key in the selection details matches the key in the feature dictionary
                        if (selection.Key == feature.Key)
                        {
                            // Check if the selection type is "Single" or "Multiple"
                            if (selection.Value == "Single")
                            {
                                // Add the feature to the single selection list
                                singleComboBoxFeaturesList.Add(comboFeature);
                            }
                            else
                            {
                                // Add the feature to the multiple selection list
                                multipleComboBoxFeaturesList.Add(comboFeature);
                            }
                        }
                    }
                }

             }

            // The same static collections are reused across calls, so a list bound earlier still
            // shows empty once cleared, even when no new assignment happens.
            if (featureList != null && featureList.Count != 0)
            {
                featureListShow.ItemsSource = featureList;
            }
            if (singleComboBoxFeaturesList != null && singleComboBoxFeaturesList.Count != 0)
            {
                singleComboBoxFeaturesListShow.ItemsSource = singleComboBoxFeaturesList;
            }
            if (multipleComboBoxFeaturesList != null && multipleComboBoxFeaturesList.Count != 0)
            {
                multipleComboBoxFeaturesListShow.ItemsSource = multipleComboBoxFeaturesList;
            }
            // This baseline is taken before Editing_Changed can append the primary key row.
            selectedFeatureListCount = singleComboBoxFeaturesList.Count();
        }

        /// <summary>
        /// Fetch control properties based on selected checkbox values/Combo box
        /// </summary>
        public void Addfeatures()
        {
            Namespace = string.Empty;
            // Only an empty string defaults to "Local Data"; a null selectedType is left as it is.
            if (selectedType == string.Empty)
            {
                selectedType = "Local Data";
            }
            if (selectedType == "Remote Data")
            {
                // Remote data output needs these extra using directives, which are passed on
                // through Namespace.
                Namespace = "using System.Collections;\r\nusing System.Collections.Generic;\r\nusing Syncfusion.Blazor;\r\nusing Newtonsoft.Json;";
            }
            docXml.Load(assemblyPath + "\\Resources\\Features.xml");
            // Every output string is reset, so each call rebuilds all fragments from the current
            // selections alone.
            selectedFeatureList.Clear();
            checkboxValue = string.Empty;
            selectedPrimaryKeyType = string.Empty;
            selectedPrimaryKey = string.Empty;
            Editing = string.Empty;
            headerValue = string.Empty;
            bottomValue = string.Empty;
            scriptCode = string.Empty;

            // Checked features from the check box list
            foreach (Feature feature in featureList)
            {
                if (feature.IsChecked == true)
                {
                    string featureName = feature.Text;
                    if (featureName == "CheckBox Selection")
                    {
                        // Adds a 50 pixel wide check-box column to the grid markup.
                        checkboxValue = "<GridColumn Type=\"ColumnType.CheckBox\" Width=\"50\"></GridColumn>";
                    }

                    // Finds the first Feature node whose Name exactly matches the checked text and
                    // merges its fragments; the name is still recorded when no node matches.
                    foreach (XmlNode node in docXml.SelectNodes("Controls/Control[@Name= 'DataGrid']/Features[@Name='" + selectedType + "']/Feature"))
                    {
                        if (node.Attributes["Name"].Value == featureName)
                        {
                            GetGridFeatureValue(node);
                            break;
                        }
                    }
                    selectedFeatureList.Add(featureName);
                }
            }
            foreach (ComboFeatures data in singleComboBoxFeaturesList)
            {
                // The primary key row has no XML node; it only captures the chosen property and
                // its type.
                if (data.Text == "Set Primary Key")
                {
                    if (data.SelectedItem != null)
                    {
                        selectedPrimaryKey = data.SelectedItem;
                        foreach (var property in modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties)
                        {
                            if (property.Name == selectedPrimaryKey)
                            {
                                // The type text is simplified by removing braces, angle brackets,
                                // "System." and "Nullable", e.g. "{System.Nullable<System.Int32>}"
                                // becomes "Int32". If several properties match the name, the last
                                // one wins.
                                selectedPrimaryKeyType = property.Type.ToString().Replace("{", "").Replace("}", "").Replace("<", "").Replace(">", "").Replace("System.", "").Replace("Nullable", "");
                            }
                        }
                    }

                }
                else
                {
                    string featureName = data.SelectedItem;
                    if (featureName != null)
                    {
                        // The node must be named "group-option" with SelectionType "Single", e.g.
                        // group "A" with option "x" matches node "A-x".
                        foreach (XmlNode node in docXml.SelectNodes("Controls/Control[@Name='DataGrid']/Features[@Name='" + selectedType + "']/Feature"))
                        {
                            // selection type of the features in combobox  
                            if (node.Attributes["Name"].Value == data.Text + "-" + featureName && node.Attributes["SelectionType"].Value == "Single")
                            {
                                GetGridFeatureValue(node);
                                // The rename affects only the name recorded in
                                // selectedFeatureList; the fragments were already merged from the
                                // "-Excel" node.
                                if (featureName == "Excel")
                                {
                                    featureName = "FilterExcel";
                                }
                                break;
                            }
                        }
                        selectedFeatureList.Add(featureName);
                    }
                }
            }

            // Both lists are rebuilt from the combos' MultiComboSelectedItems, which replaces
            // anything ComboBoxAdv_SelectionChanged put there.
            multipleComboSelected.Clear();
            selectedIdentityColumn.Clear();
            foreach (ComboFeatures data in multipleComboBoxFeaturesList)
            {
               
                // Identity columns are property names, not features, so they are kept apart and
                // never looked up in the XML.
                if (data.Text == "Set Identity Columns")
                {
                    foreach (string obj in data.MultiComboSelectedItems)
                    {
                        selectedIdentityColumn.Add(obj.ToString());
                    }
                }
                else
                {
                    foreach (string obj in data.MultiComboSelectedItems)
                    {
                        multipleComboSelected.Add(obj.ToString());
                    }
                }
                
            }
            // Matching is by substring, so the first Multiple node whose name contains the option
            // text supplies the fragments.
            foreach (string data in multipleComboSelected)
            {
                // fetch values of the selected Multiple Combo box items from the featurer XMl file
                foreach (XmlNode node in docXml.SelectNodes("Controls/Control[@Name='DataGrid']/Features[@Name='" + selectedType + "']/Feature"))
                {
                            
                    // selection type of the features in combobox  
                    if (node.Attributes["Name"].Value.Contains(data) && node.Attributes["SelectionType"].Value == "Multiple")
                    {
                        GetGridFeatureValue(node);
                        // break if xmlNode reaches the Multiple Combo features (eg: Editing) 
                        break;
                    }
                }
                // add all the multiple feature combo box slected items in to selectedFeatureList
                selectedFeatureList.Add(data);
            }
            // Cleared again, so after the call the list holds nothing until the combos change
            // again.
            multipleComboSelected.Clear();
        }
        #endregion events

        /// <summary>
        /// Fetch XML values based on selected field and store the result in the header, bottom and script values
        /// </summary>
        /// <param name="xmlNode"></param>
        private void GetGridFeatureValue(XmlNode xmlNode)
        {
            // Children are handled by element name; any name other than the four cases is ignored.
            // Each call adds to the strings that earlier calls built.
            foreach (XmlNode featureChild in xmlNode.ChildNodes)
            {
                switch (featureChild.Name)
                {
                    case "Header":
                        // Matches a Toolbar="@..." attribute; the existing header is searched
                        // first to find the item list between its first "{" and first "}".
                        var toolbarPattern = new Regex("Toolbar=\"@(.*)\"");
                        var exporttoolbarPattern = new Regex("Allow(.*)Export\\s*=\\s*\"true\"");
                        var ID = string.Empty;
                        var match = toolbarPattern.Match(headerValue);
                        if (match.Success)
                        {
                            // For a header holding Toolbar="@(new List<string>() { "Add" })", ID
                            // becomes the text between the braces, here ` "Add" `.
                            ID = match.ToString().Substring(match.ToString().IndexOf("{") + 1, match.ToString().IndexOf("}") - match.Value.IndexOf("{") - 1);
                        }
                        var toolbarmatch = toolbarPattern.Match(featureChild.InnerText);
                        var exporttoolbarmatch = exporttoolbarPattern.Match(featureChild.InnerText);
                        // The merge path runs only when the header already has a toolbar and the
                        // new text brings a toolbar or an export flag; any other part of that new
                        // text is not appended.
                        if (ID != string.Empty && (toolbarmatch.Success || exporttoolbarmatch.Success))
                        {
                            if (toolbarmatch.Success)
                            {
                                var braces = Regex.Match(toolbarmatch.Value, "{.*}");
                                if (braces.Success)
                                {
                                    // Appends the new toolbar items after the existing ones, so
                                    // both features share one Toolbar attribute instead of adding
                                    // a second.
                                    headerValue = headerValue.Replace(ID, ID + "," + braces.Value.Replace("{", string.Empty).Replace("}", string.Empty)); ;
                                }
                            }
                            // An Allow...Export="true" flag is appended once, separated by a
                            // space.
                            if (exporttoolbarmatch.Success && !headerValue.Contains(exporttoolbarmatch.Value))
                            {
                                headerValue = headerValue + " " + exporttoolbarmatch.Value;
                            }
                        }
                        else if (headerValue != string.Empty && featureChild.InnerText != string.Empty)
                        {
                            // Fragments are joined by a space and skipped when already contained,
                            // so selecting features that share an attribute does not duplicate it.
                            if (!headerValue.Contains(featureChild.InnerText))
                                headerValue = headerValue + " " + featureChild.InnerText;
                        }
                        else
                            headerValue += featureChild.InnerText;
                        break;
                    case "Bottom":
                        // For local data, once the header holds "Edit", a custom adaptor data
                        // manager is added once. This depends on the Header child having been
                        // handled before this Bottom child.
                        if (selectedType == "Local Data" && headerValue.Contains("Edit") && !bottomValue.Contains("CustomAdaptor"))
                        {
                            bottomValue += "\r\n<SfDataManager AdaptorInstance=\"@typeof(CustomAdaptor)\" Adaptor=\"Adaptors.CustomAdaptor\"></SfDataManager>";
                        }
                        if (bottomValue != string.Empty && featureChild.InnerText != string.Empty)
                        {
                            // The "#ModalName###" placeholder becomes the selected model's class
                            // name; fragments join with a line break and are skipped when already
                            // present.
                            if (!bottomValue.Contains(featureChild.InnerText.Replace("#ModalName###", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Name)))
                                bottomValue = bottomValue + "\r\n" + featureChild.InnerText.Replace("#ModalName###", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Name);
                        }
                        else
                            bottomValue += featureChild.InnerText.Replace("#ModalName###", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Name);
                        break;
                    case "Function":
                        // The Name attribute holds a function signature; an empty name means the
                        // body is ignored.
                        if (featureChild.Attributes["Name"].Value != "")
                        {
                            if (scriptCode == string.Empty)
                            {
                                // The first function becomes the signature plus a braced body
                                // indented two spaces; literal "\r\n" escape text from the XML is
                                // then turned into real line breaks.
                                scriptCode = featureChild.Attributes["Name"].Value + "\r\n{\r\n" + new String(' ', 2) + featureChild.InnerText + "\r\n}";
                                scriptCode = scriptCode.Replace("\\r\\n", "\r\n");
                            }
                            else
                            {
                                // Later bodies go right after each opening brace whose signature
                                // matches this name, with parentheses escaped; a Function whose
                                // Name matches no signature already present adds nothing.
                                var patt = new Regex(featureChild.Attributes["Name"].Value.Replace("(", "\\(").Replace(")", "\\)") + "\\s*{");
                                foreach(Match matchedString in patt.Matches(scriptCode))
                                {
                                    scriptCode = scriptCode.Replace(matchedString.Value, matchedString.Value + "\r\n" + featureChild.InnerText);
                                    scriptCode = scriptCode.Replace("\\r\\n", "\r\n");
                                }
                            }
                        }
                        break;
                    case "BeforeHeader":
                        // Overwritten on each call, so the last BeforeHeader handled wins; the
                        // model name placeholder is replaced as in Bottom.
                        Editing = featureChild.InnerText.Replace("#ModalName###", SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.CodeType.Name);
                        break;
                }
            }
        }

        #region events

        /// <summary>
        /// - If the active project is a server project, hide Local Data and select Remote Data
        /// - Close the open scaffolding window when requested and refresh the primary key items when the model changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
            // Projects whose name contains ".Server" hide the "Local Data" item and switch the
            // combo to the second item.
            if (SyncfusionCodeGenerator._anotherContext.ActiveProject.Name.Contains(".Server"))
            {
                foreach (ComboBoxItem comboBoxItem in dataSource.Items)
                {
                    if (comboBoxItem.Content.Equals("Local Data"))
                    {
                        comboBoxItem.Visibility = Visibility.Collapsed;
                        dataSource.SelectedIndex = 1;
                    }
                }
            }

            if (GridScaffolder.isCheck)
            {
                // The flag is cleared first so the named window is closed once, and the loop stops
                // at the first window with that name.
                GridScaffolder.isCheck = false;
                foreach (Window w in Application.Current.Windows)
                {
                    if (w.Name == "SyncfusionEJ2Scaffolding")
                    {
                        w.Close();
                        break;
                    }
                }
            }

            // When the model changed, the primary key and identity column choices are refilled
            // from the new model's properties.
            if (MainWindow.saveModel != MainWindow.selectedModel)
            {
                // Assigning new collections replaces the options with the new model's property
                // names without rebuilding the rows.
                foreach (ComboFeatures data in singleComboBoxFeaturesList)
                {
                    if (data.Text == "Set Primary Key")
                    {
                        data.ComboSelectedItems = new ObservableCollection<string>(modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties.Select(name => name.Name).ToList());
                    }
                }
                foreach (ComboFeatures data in multipleComboBoxFeaturesList)
                {
                    if (data.Text == "Set Identity Columns")
                    {
                        data.ComboSelectedItems = new ObservableCollection<string>(modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties.Select(name => name.Name).ToList());
                    }
                }
            }


            // Selecting a grid control turns the Add button back on when the control loads.
            if(SyncfusionViewModel.SelectedControlItem.Contains("Grid"))
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
        }

        /// <summary>
        /// Function to insert all the multiSelected combobox items into multipleComboSelected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the list from the sender's current selection; the sender must be a
            // ComboBoxAdv for the cast to succeed.
            if (SyncfusionCodeGenerator._anotherViewModel.SelectedModelType != null)
            {
                multipleComboSelected.Clear();
                foreach (var item in ((Syncfusion.Windows.Tools.Controls.ComboBoxAdv)sender).SelectedItems)
                {
                    multipleComboSelected.Add(item.ToString());
                }
            }
        }
        /// <summary>
        /// Display the primary key and identity column combo boxes if the Editing combo is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Editing_Changed(object sender, SelectionChangedEventArgs e)
        {
            // These two scratch lists hold the rows to append, since adding to an
            // ObservableCollection while a foreach enumerates it throws.
            list.Clear();
            multiSelectionlist.Clear();
            if (SyncfusionCodeGenerator._anotherViewModel.SelectedModelType != null)
            {
                // An unchanged count means the primary key row is not yet present, so the rows are
                // added at most once per data source selection.
                if (singleComboBoxFeaturesList.Count == selectedFeatureListCount)
                {

                   
                    // If the Editing feature is selected, add the set primary key text in to singleComboBoxFeaturesList
                    // and the set identity columns text in to multipleComboBoxFeaturesList
                    foreach (ComboFeatures data in singleComboBoxFeaturesList)
                    {
                        // The Editing combo is identified by comparing the sender's ItemsSource
                        // reference with the entry's option collection.
                        if (sender is ComboBox comobox && comobox.ItemsSource == data.ComboSelectedItems && data.Text == "Editing")
                        {
                            // Add stays disabled until a primary key is picked, as the else branch
                            // below shows.
                            SyncfusionViewModel.IsAddButtonEnable = false;

                            ComboFeatures feature = new ComboFeatures();
                            feature.ComboSelectedItems = new ObservableCollection<string>(modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties.Select(name => name.Name).ToList());
                            feature.Text = "Set Primary Key";
                            // "*" is the row's Label, shown on both added rows.
                            feature.Label = "*";
                            list.Add(feature);
                            ComboFeatures multiFeatures = new ComboFeatures();
                            multiFeatures.ComboSelectedItems = new ObservableCollection<string>(modelProperty.GetProperties(SyncfusionCodeGenerator._anotherViewModel.SelectedModelType.TypeName).Properties.Select(name => name.Name).ToList());
                            multiFeatures.Text = "Set Identity Columns";
                            multiFeatures.Label = "*";
                            multiSelectionlist.Add(multiFeatures);

                        }
                    }
                    if (list.Count != 0)
                    {
                        foreach (var data in list)
                        {
                            singleComboBoxFeaturesList.Add(data);
                        }
                    }
                    if (multiSelectionlist.Count != 0)
                    {
                        foreach (var data in multiSelectionlist)
                        {
                            multipleComboBoxFeaturesList.Add(data);
                        }
                    }
                }
                else
                {
                    // Once the rows exist, choosing from the primary key combo re-enables Add;
                    // changing Editing again neither removes nor re-adds the rows.
                    foreach (ComboFeatures data in singleComboBoxFeaturesList)
                    {
                        if (sender is ComboBox comobox && comobox.ItemsSource == data.ComboSelectedItems && data.Text == "Set Primary Key")
                        {
                             SyncfusionViewModel.IsAddButtonEnable = true;
                        }
                    }
                }
                
            }
        }
        #endregion events
    }
                       
}
