/*
 * Shows a loading window whose prompt text callers can set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace Server
{
    /// <summary>
    /// Interaction logic for frmLoadingIndicator.xaml
    /// </summary>
    public partial class frmLoadingIndicator : Window
    {
        public frmLoadingIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the text shown in the prompt block.
        /// </summary>
        public void SetPrompt(string strText)
        {
            tbPrompt.Text = strText;
        }
    }
}
