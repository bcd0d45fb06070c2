/*
 * Handles the buttons of a product description panel: three of them open one of the product's web
 * links in a browser, and one opens a modal details window. Each handler reads the ObleMex.Product
 * from the clicked button's DataContext.
 */
using ObleMex;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace InsertBlazorCode.Views
{
    /// <summary>
    /// Interaction logic for FeatureDescriptionView.xaml
    /// </summary>
    public partial class FeatureDescriptionView : UserControl
    {
        public FeatureDescriptionView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Appends fixed tracking query parameters to the product's FeatureTourLink and opens the
        /// result through Process.Start. If that throws any exception, the same URL is passed to
        /// iexplore.exe instead.
        /// </summary>
        private void Features_Click(object sender, RoutedEventArgs e)
        {
            Button hyperlink = sender as Button;
            ObleMex.Product ctx = hyperlink.DataContext as ObleMex.Product;
            string link = string.Empty;
            link = ctx.FeatureTourLink + "?utm_medium=listing&utm_source=vs_extensions&utm_campaign=blazor-extension";
            try
            {
                Process.Start(link);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start("iexplore.exe", link);
            }

        }

        /// <summary>
        /// Follows the same pattern as Features_Click, using ControlDemoLink.
        /// </summary>
        private void DemoLink_Click(object sender, RoutedEventArgs e)
        {
            Button hyperlink = sender as Button;
            ObleMex.Product ctx = hyperlink.DataContext as ObleMex.Product;
            string link = string.Empty;
            link = ctx.ControlDemoLink + "?utm_medium=listing&utm_source=vs_extensions&utm_campaign=blazor-extension";
            try
            {
                Process.Start(link);
            }
            catch (Exception)
            {
                Process.Start("iexplore.exe", link);
            }

        }

        /// <summary>
        /// Follows the same pattern as Features_Click, using ControlHelpLink.
        /// </summary>
        private void ControlHelpLink_Click(object sender, RoutedEventArgs e)
        {
            Button hyperlink = sender as Button;
            ObleMex.Product ctx = hyperlink.DataContext as ObleMex.Product;
            string link = string.Empty;
            link = ctx.ControlHelpLink + "?utm_medium=listing&utm_source=vs_extensions&utm_campaign=blazor-extension";
            try
            {
                Process.Start(link);
            }
            catch (Exception)
            {
                Process.Start("iexplore.exe", link);
            }
        }
        /// <summary>
        /// Opens a ViewDetails window showing the product's name and full description, with a Close
        /// button. The window is owned by the application's main window, and ShowDialog blocks
        /// until it closes.
        /// </summary>
        private void ViewDetailsButton_Click(object sender, RoutedEventArgs e)
        {
            var context = ((Button)sender).DataContext as ObleMex.Product;
            ViewDetails details = new ViewDetails() { Description = { Text = context.Description }, headerText = { Content = context.Name }, btnCancel = { Content = "Close" }, Owner = Application.Current.MainWindow };
            details.ShowDialog();
        }
    }
}
