/*
 * Copies guests' photo files into a chosen folder and names each copy after one of the guest's
 * fields, with an extension taken from the image's actual format. When the window loads, it
 * fetches the field list from the service and fills the combo box and the parallel FieldIDList.
 * Changing the field or clicking an option rebuilds a preview of the file names. The OK button
 * applies the same filter and naming, skips names already used, copies each file and reports the
 * count.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Drawing.Imaging;
using System.Drawing;
using SigninService;
namespace Server
{
	/// <summary>
	/// frmExportPhoto.xaml 的互動邏輯
	/// </summary>
	public partial class frmExportPhoto : Window
	{
		/// <summary>
		/// Kept parallel to cmbField's items. Combo index i maps to FieldIDList[i] because
		/// LoadFieldAction adds to both together, which is what lets cmbField.SelectedIndex index
		/// this list.
		/// </summary>
		private List<int> FieldIDList = new List<int>();
		public frmExportPhoto()
		{
			InitializeComponent();
		}

		#region  ----- (private void cmdOK_Click) ----------
		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			if(txtFolder.Text.Length == 0)
			{
				MessageBox.Show("請選擇資料夾", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				cmdFolder.Focus();
				return;
			}

			int count = 0;
			string fieldvalue = "";
			// Names are compared case-insensitively, so "Ann.jpg" and "ann.JPG" count as the same
			// file name.
			HashSet<string> exported = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			// The wait cursor is cleared on both the error path and the normal path.
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				foreach(var guest in frmGuests.GuestList)
				{
					if(guest.PhotoFile.Length > 0)
					{
						if(!optAll.IsChecked.Value)
						{
							// Example: with "signed" checked, a guest whose Status is null is
							// skipped; with "unsigned" checked, only guests with a null Status
							// pass.
							bool include = (optSigned.IsChecked.Value && guest.Status != null) || (optUnsigned.IsChecked.Value && guest.Status == null);
							if(!include)
								continue;
						}

						// IDs 1 to 10 map to Field1 to Field10, 101 to Barcode and 102 to Seat.
						switch(FieldIDList[cmbField.SelectedIndex])
						{
							case 1:  fieldvalue = guest.Field1; break;
							case 2:  fieldvalue = guest.Field2; break;
							case 3:  fieldvalue = guest.Field3; break;
							case 4:  fieldvalue = guest.Field4; break;
							case 5:  fieldvalue = guest.Field5; break;
							case 6:  fieldvalue = guest.Field6; break;
							case 7:  fieldvalue = guest.Field7; break;
							case 8:  fieldvalue = guest.Field8; break;
							case 9:  fieldvalue = guest.Field9; break;
							case 10: fieldvalue = guest.Field10; break;
							case 101: fieldvalue = guest.Barcode;break;
							case 102: fieldvalue = guest.Seat;break;
						}
						// If nothing is left after the characters are removed, no file is written
						// for this guest.
						fieldvalue = App.DoRemoveNotAllowCharacters(fieldvalue);
						if(fieldvalue.Length > 0)
						{
							// The extension comes from the decoded image, not the source file
							// name, so a PNG stored as "x.jpg" is exported as ".png".
							string sext = GetImageExt(guest.PhotoFile);
							fieldvalue += sext;
							// a second guest with the same file name would overwrite the first one's photo
							if(!exported.Add(fieldvalue))
								continue;

							// Overwrite is true, so an existing file of that name in the folder is
							// replaced. Any exception ends the whole loop, and files already
							// copied stay in place.
							File.Copy(guest.PhotoFile, Path.Combine(txtFolder.Text, fieldvalue), true);
							count++;
						}
					}
				}
			}
			catch(Exception ex)
			{
				Mouse.OverrideCursor = null;
				MessageBox.Show("匯出照片失敗!\r\n\r\n" + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			Mouse.OverrideCursor = null;

			// A count of zero means no guest yielded a usable, unused name, so the window stays
			// open.
			if(count > 0)
			{
				MessageBox.Show("匯出照片 : " + count.ToString() + "張 成功!", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				Close();
			}
			else
				MessageBox.Show("沒有符合條件的資料!", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
		}
		#endregion

		#region  ----- (private string GetImageExt) ----------
		/// <summary>
		/// Decodes the file with System.Drawing to read RawFormat. Formats other than JPEG, BMP,
		/// GIF and PNG fall back to ".jpg". A file that cannot be decoded makes FromFile throw.
		/// </summary>
		private string GetImageExt(string sFile)
		{
			string sExt = ".jpg";
			// Disposing the image releases the file handle that Image.FromFile holds, before the
			// file is copied.
			using(System.Drawing.Image img = System.Drawing.Image.FromFile(sFile))
			{
				if(ImageFormat.Jpeg.Equals(img.RawFormat)) { sExt = ".jpg"; }
				else if(ImageFormat.Bmp.Equals(img.RawFormat)) { sExt = ".bmp"; }
				else if(ImageFormat.Gif.Equals(img.RawFormat)) { sExt = ".gif"; }
				else if(ImageFormat.Png.Equals(img.RawFormat)) { sExt = ".png"; }
			}

			return sExt;
		}
		#endregion

		#region  ----- (private void cmdCancel_Click) ----------
		private void cmdCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		#endregion

		#region  ----- (private void cmdFolder_Click) ----------
		private void cmdFolder_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();
			fd.Description = "選擇要輸出資料夾";
			if (fd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				return;

			string sPath = fd.SelectedPath;
			// Ensures the folder path ends in a backslash.
			if (sPath.Substring(sPath.Length-1) != "\\")
				sPath = sPath + "\\";

			txtFolder.Text = sPath;
		}
		#endregion

		private delegate void MethodInvoker();
		#region  ----- (private void LoadField) ----------
		private void LoadField()
		{
			MethodInvoker sMethod = LoadFieldAction;
			// Runs LoadFieldAction on the UI dispatcher at Background priority and waits for it to
			// finish.
			this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, sMethod);
		}
		#endregion

		#region  ----- (private void LoadFieldAction) ----------
		private void LoadFieldAction()
		{
			List<FieldData> lstField = App.WCFService.GetFields();

			cmbField.Items.Clear();
			// Both lists are cleared together to keep indexes aligned.
			FieldIDList.Clear();

			for(int i=0; i<lstField.Count; i++)
			{
				// The photo field is not offered as a name source.
				if(lstField[i].FieldID != App.FIELD_PHOTO_ID)
				{
					cmbField.Items.Add(lstField[i].FieldName);
					FieldIDList.Add(lstField[i].FieldID);
				}
			}

			if(cmbField.Items.Count > 0)
				cmbField.SelectedIndex = 0;
		}
		#endregion

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			LoadField();
		}

		/// <summary>
		/// Uses the same filter and naming as cmdOK_Click but copies nothing and does not drop
		/// duplicates, so the total can exceed the number actually exported. A guest with an empty
		/// name gets a blank line.
		/// </summary>
		private void cmbField_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			txtPreview.Text = "檔名\t\t明細";
			string fieldvalue = "";
			int count = 0;
			foreach(var guest in frmGuests.GuestList)
			{
				if(guest.PhotoFile.Length > 0)
				{
					if(!optAll.IsChecked.Value)
					{
						bool include = (optSigned.IsChecked.Value && guest.Status != null) || (optUnsigned.IsChecked.Value && guest.Status == null);
						if(!include)
							continue;
					}

					switch(FieldIDList[cmbField.SelectedIndex])
					{
						case 1:  fieldvalue = guest.Field1; break;
						case 2:  fieldvalue = guest.Field2; break;
						case 3:  fieldvalue = guest.Field3; break;
						case 4:  fieldvalue = guest.Field4; break;
						case 5:  fieldvalue = guest.Field5; break;
						case 6:  fieldvalue = guest.Field6; break;
						case 7:  fieldvalue = guest.Field7; break;
						case 8:  fieldvalue = guest.Field8; break;
						case 9:  fieldvalue = guest.Field9; break;
						case 10: fieldvalue = guest.Field10; break;
						case 101:fieldvalue = guest.Barcode;break;
						case 102:fieldvalue = guest.Seat;break;
					}

					fieldvalue = App.DoRemoveNotAllowCharacters(fieldvalue);
					if(fieldvalue.Length > 0)
					{
						// Each previewed guest's photo is opened to detect its format.
						string sext = GetImageExt(guest.PhotoFile);
						txtPreview.Text += fieldvalue + sext + "\r\n";
						count++;
					}
					else
						txtPreview.Text += "\r\n";
				}
			}

			txtPreview.Text += "總計筆數 : " + count.ToString();
		}

		private void optAll_Click(object sender, RoutedEventArgs e)
		{
			// Reuses the preview handler, which reads no arguments, so nulls are passed.
			cmbField_EditValueChanged(null, null);
		}
	}
}
