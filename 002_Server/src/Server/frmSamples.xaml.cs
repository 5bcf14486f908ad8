/*
 * A WPF window that offers three sample projects and a "show at startup" checkbox. On load it
 * shows or collapses lcIM depending on the license, and it sets the checkbox from a string
 * setting. Each sample button builds a path under the shared public Documents folder. If that file
 * exists, the button hands it to the owning main window and closes; otherwise it shows a warning.
 * On closing, the checkbox state is written back to the setting and saved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.IO;
using System.Diagnostics;

namespace Server
{
	public partial class frmSamples : Window
	{
		public frmSamples()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The setting is stored as the string "True" or "False", not as a bool. A null IsChecked
		/// (indeterminate) counts as unchecked and saves "False".
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
                if (chkStartUp.IsChecked == true ) {
                    Properties.Settings.Default.ShowSamples = "True";
                } else {
                    Properties.Settings.Default.ShowSamples = "False";
                }
                Properties.Settings.Default.Save();
		}

		/// <summary>
		/// lcIM shows only for the FullLicenseNoPrint license. The setting match is exact and
		/// case-sensitive, so any value other than "True" leaves the box unchecked.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
                if (App.License() == App.eLicense.FullLicenseNoPrint)
                {
                    lcIM.Visibility = Visibility.Visible;
                }
                else
                {
                    lcIM.Visibility = Visibility.Collapsed;
                }
                if (Properties.Settings.Default.ShowSamples == "True")
                {
                    chkStartUp.IsChecked = true;
                }
                else
                {
                    chkStartUp.IsChecked = false;
                }
		}

        private void cmdSample1_Click(object sender, RoutedEventArgs e)
        {
            string fullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            // A backslash is added only when the folder path lacks one, so the relative sample
            // path joins correctly, e.g. C:\Users\Public\Documents becomes
            // C:\Users\Public\Documents\ before the sample path is appended.
            if (fullPath.Substring(fullPath.Length - 1) != @"\")
            {
                fullPath += @"\";
            }

            fullPath += @"MagicLabel Live\Samples\Product Label\Full Label\Example 1.mgd";
            // The Owner cast requires that this window was opened with a MainWindow as its owner.
            // The window closes only after the project has been handed over.
            if (System.IO.File.Exists(fullPath))
            {
                ((MainWindow)Owner).DoOpenProject(fullPath);
                this.Close();
            }
            else
            {
                // When the file is missing, the window stays open and the message shows the exact
                // path that was checked.
                MessageBox.Show("Sample project not found!\r\nPlease check folder: " + fullPath, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// This follows the same steps as the first sample, with a different relative path.
        /// </summary>
        private void cmdSample2_Click(object sender, RoutedEventArgs e)
        {
            string fullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            if (fullPath.Substring(fullPath.Length - 1) != @"\")
            {
                fullPath += @"\";
            }

            fullPath += @"MagicLabel Live\Samples\Mail Merge\VISIO Sample 7162\VISIO 7162 Template.mgd";
            if (System.IO.File.Exists(fullPath))
            {
                ((MainWindow)Owner).DoOpenProject(fullPath);
                this.Close();
            }
            else
            {
                MessageBox.Show("Sample project not found!\r\nPlease check folder: " + fullPath, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void cmdSample3_Click(object sender, RoutedEventArgs e)
        {
            string fullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            if (fullPath.Substring(fullPath.Length - 1) != @"\")
            {
                fullPath += @"\";
            }

            fullPath += @"MagicLabel Live\Samples\Event Badge\Event Project.mgd";
            if (System.IO.File.Exists(fullPath))
            {
                ((MainWindow)Owner).DoOpenProject(fullPath);
                this.Close();
            }
            else
            {
                MessageBox.Show("Sample project not found!\r\nPlease check folder: " + fullPath, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Process.Start opens the link's absolute URI, and marking the event handled stops further
        /// processing of the navigation request.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
	}
}
