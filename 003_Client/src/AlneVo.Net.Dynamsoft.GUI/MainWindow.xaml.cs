using System.Windows;
using System.Windows.Input;

namespace Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public static RoutedCommand StartCmd = new RoutedCommand();
        public static RoutedCommand SaveCmd = new RoutedCommand();
    }
}
