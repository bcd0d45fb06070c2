/*
 * Lets the user choose a diagram layout, tick features read from Resources\Features.xml beside the
 * executing assembly, and pick three string properties of the model. Choosing a layout refills the
 * shared featureList from that layout's Feature nodes. AddFeatures then walks the ticked features
 * and joins the Header and Bottom child text of each into headerValue and bottomValue. On load,
 * the control builds a DiagramScaffolder so that its stringProperties fill the Id, parent Id and
 * Content combo boxes. All results are kept in static fields, so DiagramScaffolder.Parameters sees
 * them only after AddFeatures and the combo box selections have run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Syncfusion.Blazor.Scaffolding.PropertyClass;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// Interaction logic for DiagramFeatureWindow.xaml
    /// </summary>
    public partial class DiagramFeatureWindow : UserControl
    {
        /// <summary>
        /// Reloaded from disk on every SelectTypes and AddFeatures call, so each call reads the
        /// file as it is at that moment.
        /// </summary>
        XmlDocument xmlDocument = new XmlDocument();

        public static string selectedLayoutType;

        /// <summary>
        /// Header texts of the ticked features joined by spaces; it stays empty when none has
        /// Header text, and DiagramScaffolder then clears headerDot.
        /// </summary>
        public static string headerValue;

        public static string bottomValue;

        /// <summary>
        /// Static, so it is shared by every instance; it is bound as the list's ItemsSource, and
        /// AddFeatures reads IsChecked from it.
        /// </summary>
        public static ObservableCollection<Feature> featureList = new ObservableCollection<Feature>();

        public static List<string> selectedFeatureList = new List<string>();

        /// <summary>
        /// Folder of the executing assembly, with the CodeBase URI turned into a local path;
        /// Features.xml is resolved against it.
        /// </summary>
        string assemblyPath = (new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath).ToString();

        /// <summary>
        /// Stores the value of Id
        /// </summary>
        public static string selectedId;

        /// <summary>
        /// Stores the value of parent Id
        /// </summary>
        public static string selectedParentId;

        /// <summary>
        /// Stores the value of Content
        /// </summary>
        public static string selectedContent;

        /// <summary>
        /// Constructor of Diagram Feature Window
        /// </summary>
        public DiagramFeatureWindow()
        {
            InitializeComponent();
            // Selects the first layout entry up front, because SelectTypes calls
            // layout.SelectedValue.ToString(), which needs a selection to exist.
            this.layout.SelectedIndex = 0;
        }

        private void SelectTypes(object sender, SelectionChangedEventArgs e)
        {
            // Removes the previous layout's features, so their ticks are lost whenever the layout
            // changes.
            featureList.Clear();
            selectedLayoutType = String.Empty;
            selectedLayoutType = layout.SelectedValue.ToString();

            xmlDocument.Load(assemblyPath + "\\Resources\\Features.xml");
            // For a layout value 'A', this query selects
            // Controls/Control[@Name='Diagram']/Features[@Name='A']/Feature, one node per feature
            // in document order.
            foreach (XmlNode node in xmlDocument.SelectNodes("Controls/Control[@Name='Diagram']/Features[@Name='" + selectedLayoutType + "']/Feature"))
            {
                // Every matched Feature needs a Name attribute; without one, this line throws a
                // NullReferenceException.
                string nodeName = node.Attributes["Name"].Value;
                Feature feature = new Feature();
                feature.Text = nodeName;
                feature.IsChecked = false;
                featureList.Add(feature);
                // Skipped when the layout has no Feature nodes, but featureList is the same
                // cleared instance, so any list already bound to it shows empty.
                if (featureList != null && featureList.Count != 0)
                {
                    this.featureListShow.ItemsSource = featureList;
                }
            }
        }
        /// <summary>
        /// Adding features in the Diagram Layout
        /// </summary>
        public void AddFeatures()
        {
            xmlDocument.Load(assemblyPath + "\\Resources\\Features.xml");
            // Resets all three outputs, so calling AddFeatures again does not add to the text from
            // an earlier call.
            selectedFeatureList.Clear();
            headerValue = String.Empty;
            bottomValue = String.Empty;
            foreach (Feature feature in featureList)
            {
                if (feature.IsChecked == true)
                {
                    string temp = feature.Text;
                    // Finds the XML node whose name matches the ticked feature and reads its
                    // Header and Bottom children; break stops at the first match.
                    foreach (XmlNode node in xmlDocument.SelectNodes("Controls/Control[@Name= 'Diagram']/Features[@Name='" + selectedLayoutType + "']/Feature"))
                    {
                        if (node.Attributes["Name"].Value == temp)
                        {
                            GetDiagramFeatureName(node);
                            break;
                        }
                    }
                    // The name is recorded even when no XML node matched it.
                    selectedFeatureList.Add(temp);
                }
            }
        }

        /// <summary>
        /// Get Diagram feature Name
        /// </summary>
        /// <param name="xmlNode">
        /// XmlNode
        /// </param>
        private void GetDiagramFeatureName(XmlNode xmlNode)
        {
            // Header and Bottom children are appended in document order, and children with any
            // other name are ignored.
            foreach (XmlNode currentChild in xmlNode.ChildNodes)
            {
                switch (currentChild.Name)
                {
                    case "Header":
                       // For example, headerValue "a" plus a Header "b" gives "a b"; when
                       // headerValue is still empty, the text is appended with no leading space,
                       // and empty text adds nothing.
                       if (headerValue != String.Empty && currentChild.InnerText != String.Empty)
                                        {
                                            headerValue = headerValue + " " + currentChild.InnerText;
                                            break;
                                        }
                       else { headerValue += currentChild.InnerText; break; }
                    case "Bottom":
                        if (bottomValue != String.Empty && currentChild.InnerText != String.Empty)
                                        {
                                            // Bottom texts are separated by a space and CRLF, so
                                            // each one starts on its own line.
                                            bottomValue = bottomValue + " \r\n" + currentChild.InnerText;
                                           
                                            break;
                                        }
                        else { bottomValue += currentChild.InnerText; break; }
                }
            }
        }

        /// <summary>
        /// Bind in Id, parentId and Content combo box
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// RoutedEventArgumnet
        /// </param>
        private void DiagramFeatureWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Created only for the side effect of its constructor, which refills the static
            // stringProperties with the selected model's string property names; false skips the
            // entity set check.
            new DiagramScaffolder(SyncfusionCodeGenerator._anotherContext, SyncfusionCodeGenerator._anotherViewModel, false);
           
            foreach (var property in DiagramScaffolder.stringProperties)
            {
                // The Contains checks stop repeated Loaded events from adding duplicates; nothing
                // is ever removed here, so names from an earlier model remain.
                if (!this.id.Items.Contains(property))
                {
                    this.id.Items.Add(property);
                }
                if (!this.Parentid.Items.Contains(property))
                {
                    this.Parentid.Items.Add(property);
                }
                if (!this.Content.Items.Contains(property))
                {
                    this.Content.Items.Add(property);
                }
            }
            // For Diagram, Add starts out disabled until AddButtonEnableForDiagram finds all three
            // combo boxes filled.
            if (SyncfusionViewModel.SelectedControlItem.Contains("Diagram"))
            {
                SyncfusionViewModel.IsAddButtonEnable = false;
            }
        }

        /// <summary>
        /// Id combo box selection changed event
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// SelectionChangedEventArgs
        /// </param>
        private void Id_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedId = id.SelectedItem as string;
            AddButtonEnableForDiagram();
        }

        /// <summary>
        /// Parent Id combo box selection changed event
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// SelectionChangedEventArgs
        /// </param>
        private void ParentId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedParentId = Parentid.SelectedItem as string;
            AddButtonEnableForDiagram();
        }


        /// <summary>
        /// Content combo box selection changed event
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// SelectionChangedEventArgs
        /// </param>
        private void Content_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedContent = Content.SelectedItem as string;
            AddButtonEnableForDiagram();
        }

        /// <summary>
        /// Add Button Enable for Diagram
        /// </summary>
        private void AddButtonEnableForDiagram()
        {
            // Enables Add only when Id, parent Id and Content all hold a non-empty selection; each
            // selection change runs this check again.
            if (id.SelectedItem != null && !string.IsNullOrEmpty(id.SelectedItem.ToString()) && Parentid.SelectedItem != null && !string.IsNullOrEmpty(Parentid.SelectedItem.ToString()) && Content.SelectedItem != null && !string.IsNullOrEmpty(Content.SelectedItem.ToString()))
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
                return;
            }
            SyncfusionViewModel.IsAddButtonEnable = false;

        }
    }
}
