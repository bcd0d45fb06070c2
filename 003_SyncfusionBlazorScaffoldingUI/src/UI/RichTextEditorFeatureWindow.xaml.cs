/*
 * Builds the Rich Text Editor feature picker from the Rich Text Editor entries in
 * Resources\Features.xml, then turns the user's choices into header and bottom text for code
 * generation. On load, plain feature names become checkboxes and names of the form group-item
 * become single-selection combo boxes. Choosing Markdown in the Editor Type combo unchecks and
 * hides three features until another type is picked. AddFeatures then walks the checked features
 * and chosen combo items, finds their XML nodes again and joins each node's Header and Bottom text
 * into the static headerValue and bottomValue. RichTextEditorScaffolder reads those statics and
 * selectedEditorType, so AddFeatures has to run before its Parameters call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Xml;
using System.IO;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
/// <summary>
/// Interaction logic for RichTextEditorFeatureWindow.xaml
/// </summary>
public partial class RichTextEditorFeatureWindow : UserControl
    {
        
        /// <summary>
        /// These collections are static, so every instance of the window shares them; the Loaded
        /// handler clears the ones it fills before rebuilding them.
        /// </summary>
        private static List<string> featureNameList = new List<string>();
        private static ObservableCollection<Feature> featureList = new ObservableCollection<Feature>();
        /// <summary>
        /// Holds the features taken out of featureList while Markdown is the editor type, so they
        /// can be put back when another type is chosen.
        /// </summary>
        private static ObservableCollection<Feature> tempFeatureList = new ObservableCollection<Feature>();
        private static ObservableCollection<ComboFeatures> singleComboBoxFeaturesList = new ObservableCollection<ComboFeatures>();
        private static ObservableCollection<ComboFeatures> multipleComboBoxFeaturesList = new ObservableCollection<ComboFeatures>();

        /// <summary>
        /// The first dictionary maps each combo group name to a comma-joined list of its item
        /// names. The second maps the same key to the SelectionType of the group's first node.
        /// </summary>
        private static Dictionary<string, string> comboBoxFeaturesDetails = new Dictionary<string, string>();
        private static Dictionary<string, string> comboBoxFeatureSelectionDetails = new Dictionary<string, string>();

        /// <summary>
        /// Holds the last item chosen in the Editor Type combo and stays null until that combo
        /// changes.
        /// </summary>
        public static string selectedEditorType;

        public static string Namespace;
        private Feature pasteCleanUp;
        XmlDocument docXml = new XmlDocument();
        string assemblyPath = new Uri(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();
        ProjectChecker projectChecker = new ProjectChecker();

        /// <summary>
        /// Hold the joined Header and Bottom text of every selected feature, and are reset to empty
        /// at the start of each AddFeatures call.
        /// </summary>
        public static string headerValue;
        public static string bottomValue;
        #region constructor
        public RichTextEditorFeatureWindow()
        {
        InitializeComponent();
        }
        /// <summary>
        /// Rebuilds headerValue and bottomValue from the current choices. Each checked feature uses
        /// the first node whose Name equals its text. Each Single combo with a selection uses the
        /// first node named group-item with SelectionType Single. Together, list order and XML node
        /// order decide the order of the joined text.
        /// </summary>
        public void AddFeatures()
        {
            docXml.Load(assemblyPath + "\\Resources\\Features.xml");
            headerValue = string.Empty;
            bottomValue = string.Empty;
            foreach (Feature feature in featureList)
            {
                if (feature.IsChecked == true)
                {
                    string featureName = feature.Text;
                    foreach (XmlNode node in docXml.SelectNodes(
                "Controls/Control[@Name= 'Rich Text Editor']/Features/Feature"))
                    {
                        if (node.Attributes["Name"].Value == featureName)
                        {
                            GetGridFeatureValue(node);
                            break;
                        }
                    }
                } 
            }

            foreach (ComboFeatures comboFeature in singleComboBoxFeaturesList)
            {
                var selectedItem = comboFeature.SelectedItem;
                if (selectedItem != null)
                {
                    foreach (XmlNode node in docXml.SelectNodes(
                    "Controls/Control[@Name='Rich Text Editor']/Features/Feature"))
                    {
                        // Combo items match the full "group-item" name exactly.
                        if (node.Attributes["Name"].Value == comboFeature.Text + "-" + selectedItem && node.Attributes["SelectionType"].Value == "Single")
                        {
                            GetGridFeatureValue(node);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends a node's Header and Bottom children to the static values, joining Header parts
        /// with a space and Bottom parts with a newline, with no separator when either side is
        /// empty. Other child names are ignored. Example: header "A", then a node with header "B",
        /// gives "A B"; a later node with an empty header leaves "A B" unchanged.
        /// </summary>
        private void GetGridFeatureValue(XmlNode xmlNode)
        {
            foreach (XmlNode childnode in xmlNode.ChildNodes)
            {
                
                    switch (childnode.Name)
                    {

                        case "Header":
                            if (headerValue != string.Empty && childnode.InnerText != string.Empty)
                            {
                                headerValue = headerValue + " " + childnode.InnerText;
                            }
                            else
                                headerValue += childnode.InnerText;
                            break;

                        case "Bottom":
                            if (bottomValue != string.Empty && childnode.InnerText != string.Empty)
                            {
                                bottomValue = bottomValue + "\n" + childnode.InnerText;
                            }
                            else
                                bottomValue += childnode.InnerText;
                            break;

                    }
            }
        }
        #endregion
        /// <summary>
        /// Disables the shared Add button only for the PDF Viewer control in a Hosted project and
        /// enables it otherwise, then rebuilds every feature list from the XML.
        /// </summary>
        private void RictTextEditorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (SyncfusionViewModel.SelectedControlItem.Equals("PDF Viewer") && projectChecker.SelectedProject(SyncfusionCodeGenerator._anotherContext.ActiveProject).Equals("Hosted"))
            {
                SyncfusionViewModel.IsAddButtonEnable = false;
            }
            else
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
            featureNameList.Clear();
        featureList.Clear();
        tempFeatureList.Clear();
        singleComboBoxFeaturesList.Clear();
        comboBoxFeaturesDetails.Clear();
        comboBoxFeatureSelectionDetails.Clear();
        //Add node values

            docXml.Load(assemblyPath + "\\Resources\\Features.xml");

        foreach (XmlNode featureNode in docXml.SelectNodes(
                "Controls/Control[@Name='Rich Text Editor']/Features/Feature"))
        {
            string feature = featureNode.Attributes["Name"].Value;


            // A name without '-' is a plain checkbox feature; any other name belongs to a combo
            // group.
            if (!feature.Contains('-'))
            {
                Feature value = new Feature();
                value.Text = feature;
                value.IsChecked = false;

                featureList.Add(value);
            }
            else
            {
                    string selectionType = featureNode.Attributes["SelectionType"].Value;
                // Splits at the last '-', so "Editor Type-Markdown" yields key "Editor Type" and
                // item "Markdown". Only the first node of a group sets the group's selection type;
                // later nodes only append items.
                string featureKey = feature.Substring(0, feature.LastIndexOf('-'));
                string featureValue = feature.Substring(feature.LastIndexOf('-') + 1);

                if (!comboBoxFeaturesDetails.ContainsKey(featureKey))
                {
                    comboBoxFeaturesDetails.Add(featureKey, featureValue);
                    comboBoxFeatureSelectionDetails.Add(featureKey, selectionType);
                }
                else
                {
                    comboBoxFeaturesDetails[featureKey] = comboBoxFeaturesDetails[featureKey] + "," + featureValue;
                }
            }
        }

            if (comboBoxFeaturesDetails != null)
            {
                foreach (KeyValuePair<string, string> item in comboBoxFeaturesDetails)
                {
                    ComboFeatures features = new ComboFeatures();
                    features.Text = item.Key;
                    // Each group becomes one ComboFeatures with its items in XML order, and only
                    // groups whose selection type is Single are added to the displayed list.
                    foreach (var value in item.Value.Split(','))
                    {
                        features.ComboSelectedItems.Add(value);
                    }
                    foreach (KeyValuePair<string, string> item2 in comboBoxFeatureSelectionDetails)
                    {
                        if (item2.Key == item.Key && item2.Value == "Single")
                        {
                            singleComboBoxFeaturesList.Add(features);
                        }
                    }
                }
            }

            // ItemsSource is set only when there is something to show; because these are
            // ObservableCollections, later additions and removals show up in the bound lists.
            if (featureList != null && featureList.Count != 0)
        {
            featureListShow.ItemsSource = featureList;
        }
        if(singleComboBoxFeaturesList != null && singleComboBoxFeaturesList.Count != 0)
        {
            singleComboBoxFeaturesListShow.ItemsSource = singleComboBoxFeaturesList;
        }
       
    }
        /// <summary>
        /// Handles a change in a combo. The sender counts as the Editor Type combo only when its
        /// ItemsSource is that group's ComboSelectedItems collection itself, compared by reference.
        /// </summary>
        private void EditorType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            foreach (var item in singleComboBoxFeaturesList)
            {
                if (((System.Windows.Controls.ComboBox)sender).ItemsSource == (item.ComboSelectedItems) && item.Text == "Editor Type")
                {
                    selectedEditorType = item.SelectedItem;
                }
            }
            // With Markdown chosen, Paste Cleanup, IFrame and Inline are unchecked and stashed in
            // tempFeatureList. They are then removed from featureList below, so AddFeatures cannot
            // emit them.
            if (selectedEditorType.Equals("Markdown"))
            {
                foreach (var item in featureList)
                {
                    if (item.Text.Equals("Paste Cleanup") || item.Text.Equals("IFrame")|| item.Text.Equals("Inline"))
                    {
                        pasteCleanUp= item;
                        item.IsChecked = false;
                        tempFeatureList.Add(item);
                    }
                }
                
            }
            else if (!selectedEditorType.Equals("Markdown"))
            {
                // Any other type puts the stashed features back at the end of featureList,
                // skipping any still present, and then empties the stash.
                foreach (var item in tempFeatureList)
                {
                    if (!featureList.Contains(item))
                    {

                        featureList.Add(item);
                    }
                }
                tempFeatureList.Clear();

            }

            
            // The stash is non-empty here only in the Markdown case, because the other branch has
            // just cleared it.
            if (tempFeatureList.Count!=0)
            {
                foreach (var item in tempFeatureList)
                {
                    featureList.Remove(item);
                }
            }

            
        }

    }
}
