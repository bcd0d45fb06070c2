using System.Windows.Controls;

namespace InsertBlazorCode.Views
{
    /// <summary>
    /// Interaction logic for FeatureView.xaml: the DataBinding, Requirement and Feature sections of
    /// the selected product (its DataContext), which ControlandFeature shows and hides.
    /// </summary>
    public partial class FeatureView : UserControl
    {
        public FeatureView()
        {
            this.InitializeComponent();
        }
    }
}
