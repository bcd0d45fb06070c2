/*
 * Drives the Scheduler feature picker. The data source type chosen in a combo selects a Scheduler
 * Features group in Resources\Features.xml, whose nodes become feature checkboxes or, for nodes
 * named with Views, one checkbox per view type. AddFeatures records the checked views and features
 * and walks their XML nodes. It joins Header and Bottom text with dots and builds a script block
 * from Function nodes. The results live in static fields read by SchedulerScaffolder, so the type
 * selection and AddFeatures must happen before its Parameters call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Reflection;
using System.IO;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.AspNet.Scaffolding;
using System.Text.RegularExpressions;
using Microsoft.AspNet.Scaffolding.EntityFramework;
using Syncfusion.Blazor.Scaffolding;
using Syncfusion.Blazor.Scaffolding.PropertyClass;

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    /// <summary>
    /// Interaction logic for ScheduleFeatureWindow.xaml
    /// </summary>
    public partial class ScheduleFeatureWindow : UserControl
    {
        /// <summary>
        /// The views panel stays hidden until a data source group has view types; selecting index 0
        /// makes the first data source type the default.
        /// </summary>
        public ScheduleFeatureWindow()
        {
            InitializeComponent();
            views.Visibility = Visibility.Collapsed;
            dataSourceschedule.SelectedIndex = 0;
        }

        /// <summary>
        /// These fields are static, so the lists and results are shared by all instances and
        /// outlive the window.
        /// </summary>
        public static ObservableCollection<Feature> featureList = new ObservableCollection<Feature>();
        public static ObservableCollection<Feature> viewsFeatureList = new ObservableCollection<Feature>();
        XmlDocument docXml = new XmlDocument();
        public static string scriptCode = string.Empty;
        public static string selectedDataSourceType;
        public static List<string> selectedFeatureList = new List<string>();
        public static List<string> selectedViews = new List<string>();

        string assemblyPath = new Uri(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.ToString();

        public static string headerValue;
        public static string bottomValue;
        /// <summary>
        /// Resets the static results and records the checked views. For every checked feature, it
        /// merges all nodes with that Name in the selected data source group, not just the first,
        /// and adds the name to selectedFeatureList.
        /// </summary>
        public void AddFeatures()
        {
            docXml.Load(assemblyPath + "\\Resources\\Features.xml");
            selectedFeatureList.Clear();
            selectedViews.Clear();

            headerValue = string.Empty;
            bottomValue = string.Empty;
            scriptCode = string.Empty;

            foreach (Feature views in viewsFeatureList)
            {
                if (views.IsChecked == true)
                {
                    selectedViews.Add(views.Text);
                }
            }
  
            // A checked Views entry is appended on every call, so the Views node's Header, Bottom
            // and Function content is always merged and "Views" is listed among the selected
            // features.
            Feature item = new Feature();
            item.Text = "Views";
            item.IsChecked = true;
            featureList.Add(item);         

            foreach (Feature item2 in featureList)
            {
                if (item2.IsChecked == true)
                {
                    string featureName = item2.Text;
                    foreach (XmlNode node in docXml.SelectNodes(
                    "Controls/Control[@Name='Scheduler']/Features[@Name='"+ selectedDataSourceType + "']/Feature"))
                    {
                        if (node.Attributes["Name"].Value == featureName)
                        {
                            GetScheduleFeatureValue(node);
                        }
                    }
                    selectedFeatureList.Add(featureName);     
                }       
            }
        }

        /// <summary>
        /// Rebuilds both lists whenever the data source type changes. The type also goes to
        /// MainWindow.selectedType and into the XPath, and a value with no matching Features Name
        /// leaves both lists empty.
        /// </summary>
        private void SelectTypes(object sender, SelectionChangedEventArgs e)
        {
            featureList.Clear();
            viewsFeatureList.Clear();
            selectedDataSourceType = dataSourceschedule.SelectedValue.ToString();
            MainWindow.selectedType = selectedDataSourceType;
            docXml.Load(assemblyPath + "\\Resources\\Features.xml");
            //Add node values

            foreach (XmlNode featureNode in docXml.SelectNodes(
                    "Controls/Control[@Name='Scheduler']/Features[@Name='" + selectedDataSourceType + "']/Feature"))
            {
                string featureNodeName = featureNode.Attributes["Name"].Value;
               
                // The check uses Contains, not equality: any node whose name includes "Views" is
                // split on commas into view checkboxes instead of becoming a feature.
                if (featureNodeName.Contains("Views"))
                {
                    foreach (var viewType in featureNode.Attributes["ViewType"].Value.Split(','))
                    {
                        Feature valueV = new Feature();
                        valueV.Text = viewType;
                        valueV.IsChecked = false;
                        viewsFeatureList.Add(valueV);
                    }
                }
                else
                {
                    Feature value = new Feature();
                    value.Text = featureNodeName;
                    value.IsChecked = false;
                    featureList.Add(value);
                }
            }

            if (featureList != null && featureList.Count != 0)
            {
                featureListShow.ItemsSource = featureList;
            }
            // Once shown, the views panel is not collapsed again here, even if a later type has no
            // view types.
            if (viewsFeatureList != null && viewsFeatureList.Count != 0)
            {
                views.Visibility = Visibility.Visible;
                ViewsListShow.ItemsSource = viewsFeatureList;
            }
        }

        /// <summary>
        /// Merges one node's children into the static results. Header and Bottom texts are joined
        /// with ".", with no dot when either side is empty, and children other than Header, Bottom
        /// and Function are ignored.
        /// </summary>
        private void GetScheduleFeatureValue(XmlNode xmlNode)
        {
            foreach (XmlNode childnode in xmlNode.ChildNodes)
            {
                switch (childnode.Name)
                {

                    case "Header":
                        if (headerValue != string.Empty && childnode.InnerText != string.Empty)
                        {
                            headerValue = headerValue + "." + childnode.InnerText;
                        }
                        else
                            headerValue += childnode.InnerText;
                        break;

                    case "Bottom":
                        if (bottomValue != string.Empty && childnode.InnerText != string.Empty)
                        {
                            bottomValue = bottomValue + "." + childnode.InnerText;                          
                        }
                        else
                            bottomValue += childnode.InnerText;
                        break;

                    default:
                        break;

                    // The first Function node creates the whole script block; later ones insert
                    // their body right after the opening brace of the function with the same Name,
                    // so later bodies come before earlier ones. Example: "f()" with body "a", then
                    // "f()" with body "b", gives a function body of b followed by a. A name with
                    // no existing function adds nothing.
                    case "Function":
                        if (childnode.Attributes["Name"].Value != "")
                        {                          
                           
                            if (scriptCode == string.Empty)
                            {
                                scriptCode = "<script>\r\n" + "function " + childnode.Attributes["Name"].Value + "\r\n{\r\n" + childnode.InnerText + "\r\n}\r\n</script>";
                            }
                            else
                            {
                                // Parentheses are escaped so a name like "f()" matches literally;
                                // the pattern allows line breaks and spaces before the brace.
                                Regex reg = new Regex("function\\s*" + childnode.Attributes["Name"].Value.Replace("(", "\\(").Replace(")", "\\)")
                                    + @"[\r\n]*\s*{");
                                foreach (Match match in reg.Matches(scriptCode))
                                {
                                    scriptCode = scriptCode.Replace(match.ToString(), match.ToString() + "\r\n" + childnode.InnerText);
                                }
                            }
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Enables the Add button when at least one view is checked and disables it otherwise;
        /// checked features outside the views list do not count.
        /// </summary>
        private void Features_Checked(object sender, RoutedEventArgs e)
        {
            bool isChecked = false;
            foreach (var itemV in viewsFeatureList)
            {
                if(itemV.IsChecked == true)
                {
                    isChecked = true;                   
                    break;
                }
            }
            if(isChecked)
            {
                SyncfusionViewModel.IsAddButtonEnable = true;
            }
            else
                SyncfusionViewModel.IsAddButtonEnable = false;
        }

    }
}
