// Stand-in for DevExpress WPF core (DevExpress.Xpf.Core; not served on NuGet here): the message box is the WPF one;
// themes are not drawn, the theme name is only kept.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }
    }

    public static class ThemeManager
    {
        public static string ApplicationThemeName { get; set; }

        public static void SetThemeName(DependencyObject element, string themeName)
        {
        }
    }
}
