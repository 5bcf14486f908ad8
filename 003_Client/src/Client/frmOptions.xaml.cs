/*
 * Options dialog that copies the context-menu flag and passport offsets from App into its controls
 * on load. OK writes the control values to the application settings and saves them, and Cancel
 * closes without writing anything.
 */
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using Client.Properties;
using Client;
using DevExpress.Xpf.Bars;

namespace Client
{
    /// <summary>
    /// Interaction logic for frmOptions.xaml
    /// </summary>
    public partial class frmOptions : Window
    {
        public frmOptions()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            chkRightButtonMenu.IsChecked = App.EnableContextMenu;
            sptPassportOffsetX.EditValue = App.PassportOffsetX;
            sptPassportOffsetY.EditValue = App.PassportOffsetY;
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            // The setting is stored as the text "true" or "false", not as a bool.
            if (chkRightButtonMenu.IsChecked.Value)
            {
                Settings.Default.EnableContextMenu = "true";
            }
            else
            {
                Settings.Default.EnableContextMenu = "false";
            }
            Settings.Default.PassportOffsetX = (double)sptPassportOffsetX.Value;
            Settings.Default.PassportOffsetY = (double)sptPassportOffsetY.Value;
            // Save persists the settings; without it the changes last only for this run.
            Settings.Default.Save();
            Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
