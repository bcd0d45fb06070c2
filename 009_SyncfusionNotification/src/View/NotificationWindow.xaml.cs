/*
 * Gives a notification window a look that follows the application's main window. The constructor
 * samples that window's background. For two listed colour values it applies the Fluent dark skin,
 * dark brushes and the black bell icon. Otherwise it applies the Fluent light skin, light brushes,
 * a thicker border, the white bell icon and the primary style on the install button. The only
 * interaction handled in code is Escape.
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
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow : Window
    {
        public NotificationWindow()
        {
            // To get the value of the background color.
            string Colortheme = Application.Current.MainWindow.Background is SolidColorBrush solidBrush
            ? solidBrush.Color.ToString()
            : null;
            // This must come before the FindName calls, since it creates the bellIconGrid and
            // ButtonsGrid fields they use.
            this.InitializeComponent();
            this.DataContext = new ViewModel.NotificationViewModel();
            Image bellIconName = bellIconGrid.FindName("bellIconImage") as Image;
            Button InstallButton = ButtonsGrid.FindName("InstallButton") as Button;
            // Both compared strings are in Color.ToString's uppercase "#AARRGGBB" form, and a
            // differently formatted value would never match.
            if (Colortheme == "#FF1F1F1F" || Colortheme == "#FF2D2D30")
            {
                FluentDarkThemeSettings FluentSettings = new FluentDarkThemeSettings();
                // The theme name registered here must match the name passed to SetTheme on the
                // next line.
                SfSkinManager.RegisterThemeSettings("FluentDark", FluentSettings);
                SfSkinManager.SetTheme(this, new Theme("FluentDark"));
                this.Background = new SolidColorBrush(
                    (Color)ColorConverter.ConvertFromString("#1f1f1f"));
                this.BorderBrush = new SolidColorBrush(
                    (Color)ColorConverter.ConvertFromString("#666666"));
                // The pack URI loads the image from the resources of the assembly named in it.
                // Here the dark theme gets the BlackBell image.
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
                // Only the light theme sets a border thickness; the dark branch keeps whatever the
                // XAML declares.
                this.BorderThickness = new Thickness(1.2);
                bellIconName.Source = new BitmapImage(new Uri("pack://application:,,,/Syncfusion.VSExtension.Notification;component/Resources/WhiteBell_icon.png"));
                // FindResource looks in this window's resources and then up through the
                // application's resources, and throws if the key is absent.
                InstallButton.Style = (Style)this.FindResource("WPFPrimaryButtonStyle");
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Hide, not Close, keeps the instance usable, so it can be shown again.
            if (e.Key == Key.Escape)
                Hide();
        }
    }
}
