/*
 * Checks that each WPF pack URI the code names is a resource of the assembly it names. The fixed
 * URIs and the product icon paths built from Products.xml are each split into an assembly name and
 * a resource path. That assembly is loaded, and the path is looked up among the keys of its
 * "<name>.g.resources" stream.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using Xunit;

namespace Extensions.Tests
{
    public class PackUriTests
    {
        [Fact]
        public void EveryPackUriTheCodeNames_IsAResourceOfTheAssemblyItNames()
        {
            string[] uris =
            {
                "/EJ2ProjectWizardBase;component/Resources/Success_icon.png",
                "/Syncfusion.Blazor.Scaffolding.UI;component/Resources/WindowStyle.xaml",
                "/Syncfusion.BlazorTemplateStudio.WizardFramework;component/Resources/WindowStyle.xaml",
                "/Syncfusion.BlazorTemplateStudio.WizardFramework;component/Resources/Successful.png",
                "/Syncfusion.Update.Checker;component/src/MainWindow.xaml",
                "/Syncfusion.VSExtension.Notification;component/Resources/BlackBell_icon.png",
                "/Syncfusion.VSExtension.Notification;component/Resources/WhiteBell_icon.png",
                "/BeldeLix;component/Resources/WindowStyle.xaml",
            };
            // 010's product icons: "/BeldeLix;component" + each product's source in the shipped Products.xml.
            XDocument products = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Products.xml"));
            foreach (string uri in uris.Concat(products.Descendants("Product").Select(product => "/BeldeLix;component" + (string)product.Attribute("source"))))
            {
                // "/A;component/Resources/x.png" becomes ["A", "Resources/x.png"]; a URI without
                // ";component/" leaves one part, so reading parts[1] throws.
                string[] parts = uri.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
                Assembly assembly = Assembly.Load(parts[0]);
                // Keys in a .g.resources stream are lowercase, so the path is lowercased before
                // the lookup.
                string name = parts[1].ToLowerInvariant();
                using (ResourceReader reader = new ResourceReader(assembly.GetManifestResourceStream(parts[0] + ".g.resources")))
                {
                    // XAML is stored compiled as BAML, so "Resources/WindowStyle.xaml" is looked
                    // for as "resources/windowstyle.baml".
                    Assert.Contains(name.EndsWith(".xaml") ? Path.ChangeExtension(name, ".baml") : name, reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
                }
            }
        }
    }
}
