/*
 * Fills the about dialog's version and license labels when it is built, and closes the dialog when
 * its image is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            string s = string.Empty;
            InitializeComponent();
            s = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            s = s.Substring(0, s.Length - 2);
            lblVersion.Content = "Version " + s;

            // Any other license value leaves the label untouched.
            if (App.License() == LicenseType.Trial)
            {
                lblLicense.Content = "License to: UNLICENSED (The Python Licence)";
            }

            if (App.License() == LicenseType.Licensed)
            {
                lblLicense.Content = "License to: Example Licensee";
            }
        }

        private void imgAbout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
