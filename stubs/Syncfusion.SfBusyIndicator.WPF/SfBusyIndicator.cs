// Stand-in for the maker's busy indicator (not served by NuGet): a content control that shows
// an indeterminate progress bar while IsBusy is true.
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Controls.Notification
{
    public class SfBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(SfBusyIndicator),
                new PropertyMetadata(false, (d, e) => ((SfBusyIndicator)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        public SfBusyIndicator()
        {
            Content = new ProgressBar { IsIndeterminate = true, Height = 4 };
            Visibility = Visibility.Collapsed;
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }
}
