/*
 * Shapes a dialog's look from the application's main window: the constructor reads that window's
 * background colour and picks either the Fluent dark or the Fluent light skin, then applies
 * matching brushes. Closing differs by path. The yes button closes the window for good. Escape and
 * the close button set IsProceed to false and only hide the window, so the same instance can be
 * shown again. Dragging with the left mouse button moves the window.
 */
using Syncfusion.SfSkinManager;
using Syncfusion.Themes.FluentDark.WPF;
using Syncfusion.Themes.FluentLight.WPF;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Syncfusion.Notification.View
{
    using SfSkinManager = global::Syncfusion.SfSkinManager.SfSkinManager;
    /// <summary>
    /// Interaction logic for FailureMessageBox.xaml
    /// </summary>
    public partial class FailureMessageBox : Window
    {
        /// <summary>
        /// Public result flag. A bool field starts as false, and the handlers here only ever assign
        /// false to it.
        /// </summary>
        public bool IsProceed;

        public FailureMessageBox()
        {
            // To get the value of the background color.
            string Colortheme = Application.Current.MainWindow.Background is SolidColorBrush solidBrush
            ? solidBrush.Color.ToString()
            : null;
            // InitializeComponent must run before the FindName lookup, because it builds the XAML
            // tree and assigns the OkButtonGrid field.
            InitializeComponent();
            // Each dialog gets its own view-model instance, and the XAML bindings resolve against
            // it.
            this.DataContext = new ViewModel.NotificationViewModel();
            Button btnYes = OkButtonGrid.FindName("btnYes") as Button;
            // This is an exact, case-sensitive string match. Only these two values select the dark
            // skin; any other colour, or null, falls to the light branch.
            if (Colortheme == "#FF1F1F1F" || Colortheme == "#FF2D2D30")
            {
                FluentDarkThemeSettings FluentSettings = new FluentDarkThemeSettings();
                // The settings are registered under the theme name before SetTheme applies that
                // same name to this window.
                SfSkinManager.RegisterThemeSettings("FluentDark", FluentSettings);
                SfSkinManager.SetTheme(this, new Theme("FluentDark"));
                // Brushes set locally here take precedence over the values the theme style
                // supplies.
                this.Background = new SolidColorBrush(
                    (Color)ColorConverter.ConvertFromString("#1f1f1f"));
                this.BorderBrush = new SolidColorBrush(
                    (Color)ColorConverter.ConvertFromString("#666666"));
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
                // Only the light branch sets a border thickness and restyles the yes button. The
                // dark branch keeps the XAML values for both.
                this.BorderThickness = new Thickness(1.2);
                btnYes.Style = (Style)this.FindResource("WPFPrimaryButtonStyle");
            }
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Close, unlike Hide in the other handlers, ends this window instance, and calling
            // Show on it afterwards throws. IsProceed is left unchanged here.
            this.Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.IsProceed = false;
                this.Hide();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, which is why this check comes first.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }

        }

        private void Closebutton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is cleared before hiding, so code reading it after the window disappears
            // sees false.
            this.IsProceed = false;
            this.Hide();
        }
    }
}
