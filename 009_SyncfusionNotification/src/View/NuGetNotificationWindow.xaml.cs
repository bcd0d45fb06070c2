/*
 * Prepares a NuGet notification window whose theme mirrors the main window's background. After
 * InitializeComponent it locates the bell image and the OK button by name. It then applies either
 * the dark set (Fluent dark skin, dark brushes, black bell) or the light set (Fluent light skin,
 * light brushes, a 1.2 border, white bell, and the primary button style on OK). Pressing Escape
 * hides the window.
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
    /// Interaction logic for NuGetNotificationWindow.xaml
    /// </summary>
    public partial class NuGetNotificationWindow : Window
	{
		public NuGetNotificationWindow()
		{
            // To get the value of the background color.
            string Colortheme = Application.Current.MainWindow.Background is SolidColorBrush solidBrush
            ? solidBrush.Color.ToString()
            : null;
            this.InitializeComponent();
            // A fresh view model per window, so state in it is not shared between windows.
            this.DataContext = new ViewModel.NotificationViewModel();
			Image bellIconName = bellIconGrid.FindName("bellIconImage") as Image;
			Button OkButton = OkButtonGrid.FindName("OkButton") as Button;
			// Only these two exact strings count as dark; every other value, null included, goes
			// to the else branch.
			if (Colortheme == "#FF1F1F1F" || Colortheme == "#FF2D2D30")
			{
				FluentDarkThemeSettings FluentSettings = new FluentDarkThemeSettings();
				SfSkinManager.RegisterThemeSettings("FluentDark", FluentSettings);
				// SetTheme uses the settings just registered under "FluentDark".
				SfSkinManager.SetTheme(this, new Theme("FluentDark"));
				this.Background = new SolidColorBrush(
					(Color)ColorConverter.ConvertFromString("#1f1f1f"));
				// Setting the brushes locally overrides the ones the skin would provide.
				this.BorderBrush = new SolidColorBrush(
					(Color)ColorConverter.ConvertFromString("#666666"));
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
				this.BorderThickness = new Thickness(1.2);
				bellIconName.Source = new BitmapImage(new Uri("pack://application:,,,/Syncfusion.VSExtension.Notification;component/Resources/WhiteBell_icon.png"));
				// Only the light theme restyles OK. The lookup throws if WPFPrimaryButtonStyle
				// cannot be found in the window's or application's resources.
				OkButton.Style = (Style)this.FindResource("WPFPrimaryButtonStyle");
			}

		}

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape hides rather than closes, so the window object survives.
            if (e.Key == Key.Escape)
                Hide();
        }
    }
}
