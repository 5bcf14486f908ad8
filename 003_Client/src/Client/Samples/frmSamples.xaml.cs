/*
 * Lets the user pick one of three sample projects in the roaming application-data folder and
 * passes the chosen file to the owning main window to open, then closes the dialog. It also keeps
 * the startup checkbox in step with the ShowSamples setting: Window_Loaded reads the setting, and
 * Window_Closing writes and saves it on every close, including one triggered by opening a sample.
 * If a sample file is missing, a warning is shown and the dialog stays open.
 */
using DevExpress.Xpf.Editors;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
namespace Client {
    /// <summary>
    /// Interaction logic for frmSamples.xaml
    /// </summary>
    public partial class frmSamples : Window {
        public frmSamples() {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// Stores the choice as the text "Yes" or "No"; IsChecked.Value needs the box to hold true
        /// or false rather than null.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e) {
            if (chkStartUp.IsChecked.Value) {
                Properties.Settings.Default.ShowSamples = "Yes";
            } else {
                Properties.Settings.Default.ShowSamples = "No";
            }
            Properties.Settings.Default.Save();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Any value other than exactly "Yes", including an unset one, leaves the box
            // unchecked.
            if (Properties.Settings.Default.ShowSamples == "Yes") {
                chkStartUp.IsChecked = true;
            } else {
                chkStartUp.IsChecked = false;
            }
        }

        /// <summary>
        /// Adds a trailing backslash to the folder if it lacks one before appending the file name,
        /// so "...\Roaming" yields "...\Roaming\Sample1.abc".
        /// </summary>
        private void cmdSample1_Click(object sender, RoutedEventArgs e) {
            string zPath;
            string zFile;

            zPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (zPath.Substring(zPath.Length - 1) != @"\") {
                zPath = zPath + @"\";
            }
            zFile = zPath + "Sample1.abc";
            if (File.Exists(zFile)) {
                // The cast relies on the dialog's owner being the MainWindow.
                MainWindow zMain = (MainWindow)this.Owner;
                zMain.DoOpenProject(zFile);
                // Closing here also runs Window_Closing, which saves the checkbox state.
                this.Close();
            } else {
                // The two carriage returns put the missing path below the message.
                MessageBox.Show("Sample could not be found.\r\r" + zFile, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same steps as cmdSample1_Click, with Cactus.abc.
        /// </summary>
        private void cmdSample2_Click(object sender, RoutedEventArgs e) {
            string zPath;
            string zFile;

            zPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (zPath.Substring(zPath.Length - 1) != @"\") {
                zPath = zPath + @"\";
            }
            zFile = zPath + "Cactus.abc";
            if (File.Exists(zFile)) {
                MainWindow zMain = (MainWindow)this.Owner;
                zMain.DoOpenProject(zFile);
                this.Close();
            } else {
                MessageBox.Show("Sample could not be found.\r\r" + zFile, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same steps, with Squarewave.abc.
        /// </summary>
        private void cmdSample3_Click(object sender, RoutedEventArgs e) {
            string zPath;
            string zFile;

            zPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (zPath.Substring(zPath.Length - 1) != @"\") {
                zPath = zPath + @"\";
            }
            zFile = zPath + "Squarewave.abc";
            if (File.Exists(zFile)) {
                MainWindow zMain = (MainWindow)this.Owner;
                zMain.DoOpenProject(zFile);
                this.Close();
            } else {
                MessageBox.Show("Sample could not be found.\r\r" + zFile, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            // Passes the link's absolute URI to Process.Start so it opens outside this window;
            // setting Handled stops further routing of the event.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
