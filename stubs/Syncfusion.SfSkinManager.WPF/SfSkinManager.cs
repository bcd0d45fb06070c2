// Stand-in for the maker's skin manager and its FluentDark/FluentLight theme settings (not served
// by NuGet). Theme settings are registered by name; setting a theme on an element puts the
// theme's primary button style (key "WPFPrimaryButtonStyle") into the element's resources.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syncfusion.SfSkinManager
{
    /// <summary>Stand-in: what a theme settings object gives, its primary colour.</summary>
    public interface IThemeSetting
    {
        Brush PrimaryBackground { get; set; }
    }

    /// <summary>Stand-in: names a theme.</summary>
    public class Theme
    {
        public Theme(string themeName)
        {
            ThemeName = themeName;
        }

        public string ThemeName { get; set; }
    }

    /// <summary>Stand-in: applies a registered theme to an element.</summary>
    public static class SfSkinManager
    {
        private static readonly Dictionary<string, IThemeSetting> settings = new Dictionary<string, IThemeSetting>();

        public static void RegisterThemeSettings(string themeName, IThemeSetting themeSetting)
        {
            settings[themeName] = themeSetting;
        }

        public static void SetTheme(DependencyObject obj, Theme theme)
        {
            IThemeSetting setting;
            if (obj is FrameworkElement element && settings.TryGetValue(theme.ThemeName, out setting))
            {
                var primary = new Style(typeof(Button));
                primary.Setters.Add(new Setter(Control.BackgroundProperty, setting.PrimaryBackground));
                primary.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.White));
                element.Resources["WPFPrimaryButtonStyle"] = primary;
            }
        }
    }
}

namespace Syncfusion.Themes.FluentDark.WPF
{
    /// <summary>Stand-in: settings of the FluentDark theme.</summary>
    public class FluentDarkThemeSettings : Syncfusion.SfSkinManager.IThemeSetting
    {
        public Brush PrimaryBackground { get; set; } = new SolidColorBrush(Color.FromRgb(0x00, 0x78, 0xD4));
    }
}

namespace Syncfusion.Themes.FluentLight.WPF
{
    /// <summary>Stand-in: settings of the FluentLight theme.</summary>
    public class FluentLightThemeSettings : Syncfusion.SfSkinManager.IThemeSetting
    {
        public Brush PrimaryBackground { get; set; } = new SolidColorBrush(Color.FromRgb(0x00, 0x6C, 0xBE));
    }
}
