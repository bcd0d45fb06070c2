/*
 * Themes a trial notification window from the main window's background colour. The constructor
 * reads that colour before building the XAML. After building it, the constructor finds the bell
 * image and the OK button, then applies a dark or a light Fluent skin with matching brushes and
 * icon. Only the light case adds a border thickness and the primary OK style. Escape hides the
 * window.
 */
using Syncfusion.SfSkinManager;
using Syncfusion.Themes.FluentDark.WPF;
using Syncfusion.Themes.FluentLight.WPF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace Syncfusion.Notification.View
{
    using SfSkinManager = global::Syncfusion.SfSkinManager.SfSkinManager;
	/// <summary>
	/// Interaction logic for TrailNotificationWindow.xaml
	/// </summary>
	public partial class TrailNotificationWindow : Window
	{
		public TrailNotificationWindow()
		{
			// To get the value of the background color.
			string Colortheme = Application.Current.MainWindow.Background is SolidColorBrush solidBrush
			? solidBrush.Color.ToString()
			: null;
			// The named grids used by FindName below exist only after this call.
			this.InitializeComponent();
			this.DataContext = new ViewModel.NotificationViewModel();
			Image bellIconName = bellIconGrid.FindName("bellIconImage") as Image;
			Button OkButton = OkButtonGrid.FindName("OkButton") as Button;
			// A case-sensitive exact match against two values; anything else gets the light theme.
			if (Colortheme == "#FF1F1F1F" || Colortheme == "#FF2D2D30")
			{
				FluentDarkThemeSettings FluentSettings = new FluentDarkThemeSettings();
				// The name used to register the settings is the one SetTheme applies.
				SfSkinManager.RegisterThemeSettings("FluentDark", FluentSettings);
				SfSkinManager.SetTheme(this, new Theme("FluentDark"));
				this.Background = new SolidColorBrush(
					(Color)ColorConverter.ConvertFromString("#1f1f1f"));
				this.BorderBrush = new SolidColorBrush(
					(Color)ColorConverter.ConvertFromString("#666666"));
				// The pack URI pulls the black bell image from the named assembly's resources.
				bellIconName.Source = new BitmapImage(new Uri("pack://application:,,,/Syncfusion.VSExtension.Notification;component/Resources/BlackBell_icon.png"));
			}
			else
			{
				FluentLightThemeSettings FluentSettings = new FluentLightThemeSettings();
				SfSkinManager.RegisterThemeSettings("FluentLight", FluentSettings);
				SfSkinManager.SetTheme(this, new Theme("FluentLight"));
				this.Background = new SolidColorBrush(
					(Color)ColorConverter.ConvertFromString("#fbfbfb"));
				this.BorderBrush = new SolidColorBrush(
					(Color)ColorConverter.ConvertFromString("#006CBE"));
				// The dark branch sets no thickness, so the thickness declared in XAML stays in
				// effect there.
				this.BorderThickness = new Thickness(1.2);
				bellIconName.Source = new BitmapImage(new Uri("pack://application:,,,/Syncfusion.VSExtension.Notification;component/Resources/WhiteBell_icon.png"));
				OkButton.Style = (Style)this.FindResource("WPFPrimaryButtonStyle");
			}
		}
		 private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Hiding leaves the window open to being shown again.
            if (e.Key == Key.Escape)
                Hide();
        }
	}
}
