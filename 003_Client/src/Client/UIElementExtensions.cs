using System.Windows;
using System.Windows.Controls;

namespace Client
{
    /// <summary>
    /// Short forms for the elements placed on the kiosk canvas.
    /// </summary>
    internal static class UIElementExtensions
    {
        public static void SetVisible(this UIElement element, bool visible)
        {
            element.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        public static void SetLeft(this UIElement element, double left)
        {
            Canvas.SetLeft(element, left);
        }

        public static void SetTop(this UIElement element, double top)
        {
            Canvas.SetTop(element, top);
        }
    }
}
