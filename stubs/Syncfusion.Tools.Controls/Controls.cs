// Stand-in for the maker's WPF controls (ChromelessWindow, ComboBoxAdv, ButtonAdv,
// TabNavigationControl) and their shared namespace Syncfusion.Windows.Shared, which NuGet does not
// serve. Each is a thin subclass of the matching WPF control with only the members this repository uses.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>Stand-in: a window whose chrome the maker draws itself; here a plain Window.</summary>
    public class ChromelessWindow : Window
    {
    }

    /// <summary>Stand-in: a combo box that can also select several items.</summary>
    public class ComboBoxAdv : ComboBox
    {
        public static readonly DependencyProperty AllowMultiSelectProperty =
            DependencyProperty.Register(nameof(AllowMultiSelect), typeof(bool), typeof(ComboBoxAdv));

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(nameof(SelectedItems), typeof(IEnumerable), typeof(ComboBoxAdv),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool AllowMultiSelect
        {
            get { return (bool)GetValue(AllowMultiSelectProperty); }
            set { SetValue(AllowMultiSelectProperty, value); }
        }

        public IEnumerable SelectedItems
        {
            get { return (IEnumerable)GetValue(SelectedItemsProperty) ?? new object[0]; }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>With AllowMultiSelect, a picked item is added to SelectedItems, or taken from it if there; the pick is then cleared.</summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            object item = SelectedItem;
            if (AllowMultiSelect && item != null)
            {
                IList items = GetValue(SelectedItemsProperty) as IList ?? new ArrayList();
                if (items.Contains(item))
                {
                    items.Remove(item);
                }
                else
                {
                    items.Add(item);
                }

                SetCurrentValue(SelectedItemsProperty, items);
            }

            base.OnSelectionChanged(e);
            if (AllowMultiSelect && item != null)
            {
                SelectedIndex = -1;
            }
        }
    }

    /// <summary>Stand-in: the maker's button; here a plain Button.</summary>
    public class ButtonAdv : Button
    {
    }

    /// <summary>Stand-in: a tab control whose pages are moved through by the code.</summary>
    public class TabNavigationControl : TabControl
    {
    }
}

namespace Syncfusion.Windows.Shared
{
    /// <summary>Stand-in: the maker's shared-controls namespace; here it holds no type of its own.</summary>
    internal static class NamespaceMarker
    {
    }
}
