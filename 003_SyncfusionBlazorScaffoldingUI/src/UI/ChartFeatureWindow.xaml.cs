/*
 * Builds the chart options page of the scaffolding wizard from the Charts entries in
 * Resources\Features.xml, and fills the X and Y axis combo boxes with the property names that
 * ChartScaffolder collected for the selected model. UserControl_Loaded fills the axes and calls
 * SelectTypes, which splits the XML features into checkbox features and single-choice combo groups
 * held in static lists. AddFeature must run after the user has made choices: it reads those lists
 * and builds the static headerValue, bottomValue and marker strings. ChartScaffolder.Parameters
 * then reads those strings, together with xValue and yValue, as template parameters. All of this
 * state is static, so every instance shares it.
 */
namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml;

    /// <summary>
    /// Interaction logic for ChartFeatureWindow.xaml
    /// </summary>
    public partial class ChartFeatureWindow : UserControl
    {
        #region Declaration
        /// <summary>
        /// Contains the property of header.
        /// </summary>
        public static string headerValue = string.Empty;

        /// <summary>
        /// Contains the property of bottom.
        /// </summary>
        public static string bottomValue = string.Empty;

        /// <summary>
        /// Contains the property of XAxisValue.
        /// </summary>
        public static string xValue = string.Empty;

        /// <summary>
        /// Contains the property of YAxisValue.
        /// </summary>
        public static string yValue = string.Empty;

        /// <summary>
        /// Contains the property of marker.
        /// </summary>
        public static string marker = string.Empty;

        /// <summary>
        /// Contains the property of selectedSeriesType.
        /// </summary>
        public static string selectedSeriesType;

        /// <summary>
        /// Contains the property of selectedType.
        /// </summary>
        public static string selectedType;

        /// <summary>
        /// Contains the object of DocXml.
        /// </summary>
        private XmlDocument docXml = new XmlDocument();

        /// <summary>
        /// Contains the object of featureNameList.
        /// </summary>
        private static List<string> featureNameList = new List<string>();

        /// <summary>
        /// Contains the object of featureList.
        /// </summary>
        private static List<Feature> featureList = new List<Feature>();

        /// <summary>
        /// Contains the object of singleComboBoxFeaturesList.
        /// </summary>
        private static List<ComboFeatures> singleComboBoxFeaturesList = new List<ComboFeatures>();

        /// <summary>
        /// Contains the object of comboBoxFeaturesDetails.
        /// </summary>
        private static Dictionary<string, string> comboBoxFeaturesDetails = new Dictionary<string, string>();

        /// <summary>
        /// Contains the object of comboBoxFeatureSelectionDetails.
        /// </summary>
        private static Dictionary<string, string> comboBoxFeatureSelectionDetails = new Dictionary<string, string>();

        /// <summary>
        /// Contains the property of assemblyPath.
        /// </summary>
        private static string assemblyPath = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the instance of ChartFeatureWindow.
        /// </summary>
        public ChartFeatureWindow()
        {
            this.InitializeComponent();
            // The Add button stays disabled until both axes have a selection, which
            // AddButtonEnableForChart checks on each axis change.
            SyncfusionViewModel.IsAddButtonEnable = false;
        }

        /// <summary>
        /// Xaxis selection changed in Combo Box.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">SelectionChangedEventArgs e.</param>
        private void Xaxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection that is not a string becomes null here, and AddButtonEnableForChart then
            // disables Add again.
            xValue = xaxis.SelectedItem as string;
            this.AddButtonEnableForChart();
        }

        /// <summary>
        /// Yaxis selection changed in Combo Box.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">SelectionChangedEventArgs e.</param>
        private void Yaxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            yValue = yaxis.SelectedItem as string;
            this.AddButtonEnableForChart();
        }

        /// <summary>
        /// Get grid feature from xmlNode.
        /// </summary>
        /// <param name="xmlNode">XmlNode xmlNode.</param>
        private void GetGridFeatureValue(XmlNode xmlNode)
        {
            // Appends rather than assigns, so each call adds to what earlier calls built;
            // AddFeature clears both strings before its first call.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Header":
                        headerValue += node.InnerText;
                        break;
                    case "Bottom":
                        if (node.InnerText != string.Empty)
                        {
                            // Each non-empty Bottom is followed by CRLF and eight spaces, so the
                            // next fragment starts indented; bottoms "A" and "B" give "A\r\n
                            // B\r\n        ".
                            bottomValue += node.InnerText + "\r\n" + new string(' ', 8);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Enables Add button for chart.
        /// </summary>
        private void AddButtonEnableForChart()
        {
            // Both axes need a non-null selection whose text is not empty before Add is enabled.
            if (this.yaxis.SelectedItem != null && !string.IsNullOrEmpty(this.yaxis.SelectedItem.ToString()) && this.xaxis.SelectedItem != null && !string.IsNullOrEmpty(this.xaxis.SelectedItem.ToString()))
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
            else
            {
                SyncfusionViewModel.IsAddButtonEnable = false;
            }
        }

        /// <summary>
        /// Types of selection.
        /// </summary>
        private void SelectTypes()
        {
            // These collections are static and survive between loads; without clearing, a second
            // load would list features twice and append each combo value again.
            featureNameList.Clear();
            featureList.Clear();
            singleComboBoxFeaturesList.Clear();
            comboBoxFeaturesDetails.Clear();
            comboBoxFeatureSelectionDetails.Clear();

            // CodeBase is a URI, so assemblyPath goes through Uri.LocalPath to get a file path
            // before Features.xml is looked up beside the assembly.
            this.docXml.Load(assemblyPath + @"\Resources\Features.xml");
            foreach (XmlNode node in this.docXml.SelectNodes("Controls/Control[@Name='Charts']/Features/Feature"))
            {
                string featureName = node.Attributes["Name"].Value;
                // A hyphen in the name marks a combo-box group: the text before the last hyphen
                // names the group and the rest names one choice, so "A-B-C" gives group "A-B" and
                // choice "C". Names without a hyphen become checkbox features.
                if (featureName.Contains('-'))
                {
                    string featureSelectionType = node.Attributes["SelectionType"].Value;
                    string comboBoxText = featureName.Substring(0, featureName.LastIndexOf('-'));
                    string comboBoxSelectedItem = featureName.Substring(featureName.LastIndexOf('-') + 1);
                    // Only the first node of a group sets its SelectionType; later nodes of the
                    // same group only add choices.
                    if (!comboBoxFeaturesDetails.ContainsKey(comboBoxText))
                    {
                        comboBoxFeaturesDetails.Add(comboBoxText, comboBoxSelectedItem);
                        comboBoxFeatureSelectionDetails.Add(comboBoxText, featureSelectionType);
                    }
                    else
                    {
                        // Choices are joined with commas and split again below, so a choice name
                        // that contains a comma would turn into two choices.
                        comboBoxFeaturesDetails[comboBoxText] = comboBoxFeaturesDetails[comboBoxText] + "," + comboBoxSelectedItem;
                    }
                }
                else
                {
                    Feature feature = new Feature();
                    feature.Text = featureName;
                    feature.IsChecked = false;
                    featureList.Add(feature);
                }
            }

            if (comboBoxFeaturesDetails != null)
            {
                foreach (var item in comboBoxFeaturesDetails)
                {
                    ComboFeatures comboFeature = new ComboFeatures();
                    comboFeature.Text = item.Key;
                    string[] selectedItems = item.Value.Split(',');
                    foreach (string stringItem in selectedItems)
                    {
                        comboFeature.ComboSelectedItems.Add(stringItem);
                    }

                    // Only groups whose SelectionType is exactly "Single" are shown; groups of any
                    // other type are built but never added to a list.
                    foreach (var itemSelecyion in comboBoxFeatureSelectionDetails)
                    {
                        if (itemSelecyion.Key == item.Key)
                        {
                            if (itemSelecyion.Value == "Single")
                            {
                                singleComboBoxFeaturesList.Add(comboFeature);
                            }
                        }
                    }
                }
            }

            if (featureList != null && featureList.Count != 0)
            {
                this.featureListShow.ItemsSource = featureList;
            }

            if (singleComboBoxFeaturesList != null && singleComboBoxFeaturesList.Count != 0)
            {
                this.singleComboBoxFeaturesListShow.ItemsSource = singleComboBoxFeaturesList;
                // The first group starts on its first choice, so AddFeature has a value for it
                // even if the user changes nothing.
                singleComboBoxFeaturesList.ElementAt(0).SelectedItem = singleComboBoxFeaturesList.ElementAt(0).ComboSelectedItems.ElementAt(0);
            }
        }

        /// <summary>
        /// Invoked when user control loaded.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">RoutedEventArgs e.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // If the model changed since the last save, the axis lists are cleared so they are
            // refilled from the new model's properties.
            if (MainWindow.saveModel != MainWindow.selectedModel)
            {
                this.yaxis.Items.Clear();
                this.xaxis.Items.Clear();
            }

            // Filling and SelectTypes run only when both axis lists are empty, so reloading with
            // the same model keeps the earlier items and feature choices.
            if (this.xaxis.Items.Count == 0 && this.yaxis.Items.Count == 0)
            {
                // Both axes offer the same names, taken from ChartScaffolder's constructor, which
                // reads the selected model type's properties.
                foreach (string prop in ChartScaffolder.propertyList)
                {
                    this.xaxis.Items.Add(prop);
                    this.yaxis.Items.Add(prop);
                }

                this.SelectTypes();
                // Entering a Chart control disables Add first, and the next check enables it again
                // only if both axes already have a selection.
                if (SyncfusionViewModel.SelectedControlItem.Contains("Chart"))
                {
                    SyncfusionViewModel.IsAddButtonEnable = false;
                }

                if (this.xaxis.SelectedItem != null && this.yaxis.SelectedItem != null)
                {
                    SyncfusionViewModel.IsAddButtonEnable = true;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Add the feature.
        /// </summary>
        public void AddFeature()
        {
            // GetGridFeatureValue appends to these strings, so they are reset here; otherwise each
            // call to AddFeature would repeat the earlier output.
            headerValue = string.Empty;
            bottomValue = string.Empty;
            marker = string.Empty;

            // The XML is read again on each call, and the nodes are matched by name against the
            // choices made in the lists built by SelectTypes.
            this.docXml.Load(assemblyPath + @"\Resources\Features.xml");
            foreach (var feature in featureList)
            {
                if (feature.IsChecked == true)
                {
                    string checkedFeature = feature.Text;
                    // Either Tooltip or Crosshair turns on the same marker string, so checking
                    // both still gives one marker.
                    if (checkedFeature == "Tooltip" || checkedFeature == "Crosshair")
                    {
                        marker = "<ChartMarker Visible=\"true\"></ChartMarker>";
                    }

                    // Every Feature node whose Name equals the checked text is appended, so two
                    // nodes with the same name would both add their Header and Bottom.
                    foreach (XmlNode node in this.docXml.SelectNodes("Controls/Control[@Name='Charts']/Features/Feature"))
                    {
                        if (node.Attributes["Name"].Value == checkedFeature)
                        {
                            this.GetGridFeatureValue(node);
                        }
                    }
                }
            }

            foreach (var comboFeature in singleComboBoxFeaturesList)
            {
                string selectedItem = comboFeature.SelectedItem;
                // A group with no selected choice adds nothing to the output.
                if (selectedItem != null)
                {
                    foreach (XmlNode node in this.docXml.SelectNodes("Controls/Control[@Name='Charts']/Features/Feature"))
                    {
                        // Combo items match the full "group-item" name exactly.
                        if (node.Attributes["Name"].Value == comboFeature.Text + "-" + selectedItem)
                        {
                            // Combo output is appended after all checkbox output, in the order the
                            // groups appear in singleComboBoxFeaturesList.
                            this.GetGridFeatureValue(node);
                        }
                    }
                }
            }
        }
    }
    #endregion
}
