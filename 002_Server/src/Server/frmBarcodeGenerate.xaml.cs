/*
 * Collects a template number, a from/to range and a wildcard width, and shows a live preview of
 * the first and last numbers the template would produce. On OK, the values are copied onto the
 * owning guests window for it to read after the dialog closes.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using System.Windows.Controls;

namespace Server
{
	/// <summary>
	/// Interaction logic for frmBarcodeGenerate.xaml
	/// </summary>
	public partial class frmBarcodeGenerate : Window
	{
		public frmBarcodeGenerate()
		{
			InitializeComponent();

			txtPrompt.Text = "X : Jane Sample\t\tY : John Example";
		}



		/// <summary>
		/// The Owner must be a frmGuests, or the cast fails.
		/// </summary>
		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			frmGuests oGuests = (frmGuests)this.Owner;


			oGuests.mstrBatchGenerateNumber = txtNumber.Text;

			oGuests.mintBachGenerateFrom = (int)sptFrom.Value;
			oGuests.mintBachGenerateTo = (int)sptTo.Value;
			oGuests.mintBachGenerateWildcardLength = (int)sptWildcardLength.Value;
		

			this.DialogResult = true;
			this.Close();
		}


		private void cmdCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}



		/// <summary>
		/// The first "XXX" in the template is replaced by the zero-padded counter. For example, "AB
		/// XXX-1" with width 4 and From 7 gives "AB 0007-1".
		/// </summary>
		private void Preview()
		{
			txtPreview.Text = "";


			// find position of X in preview
			int intPosX = txtNumber.Text.IndexOf("XXX");

			if (intPosX < 0) {
				txtPreview.Text = "Please use X or XX to outline the position of the Wildcard number.";
				return;
			}


			// build generated number
			string strPreceding = txtNumber.Text.Substring(0, intPosX);
			string strFollowing = txtNumber.Text.Substring(intPosX + 3);

			// A custom format of N zeros pads the value to N digits, so width 3 turns 5 into
			// "005".
			string strGeneratedConvert = new string('0', (int)sptWildcardLength.Value);


			string strGenerated = strPreceding + sptFrom.Value.ToString(strGeneratedConvert) + strFollowing;

			txtPreview.Text = strGenerated;


			// if generating a batch, show to number also
			string strGeneratedTo = "";

			// When From and To are equal, only one number is shown.
			if (sptFrom.Value != sptTo.Value)
			{
				txtPreview.Text += " through ";

				strGeneratedTo = strPreceding + sptTo.Value.ToString(strGeneratedConvert) + strFollowing;
				txtPreview.Text += strGeneratedTo;
			}
		}



		private void sptFrom_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			Preview();
		}


		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			Preview();
		}
	}
}
