using System.Windows;

namespace Syncfusion.Notification.View
{
    /// <summary>
    /// Shown over the IDE while the installer downloads; placed and closed by its callers.
    /// </summary>
    public partial class SyncfusionProgressBar : Window
    {
        public SyncfusionProgressBar()
        {
            this.InitializeComponent();
        }
    }
}
