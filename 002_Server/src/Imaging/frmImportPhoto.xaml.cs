/*
 * Matches image files in a chosen folder to guest rows by comparing each file's name, without its
 * extension, to the value of a chosen guest field. LoadPageData fills the field combo and
 * lstFields side by side, so a combo index maps to a field ID. Choosing a folder runs
 * txtFolder_TextChanged, which writes a preview of the matches into txtPreview and changes
 * nothing. cmdOK_Click repeats the same matching and stores each matched file's path on its guest.
 * Both passes open each matched image only to check its size against 2160 by 3840.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using SigninService;

namespace Server
{
    /// <summary>
    /// Interaction logic for frmImportPhoto.xaml
    /// </summary>
    public partial class frmImportPhoto : Window
    {
        
        /// <summary>
        /// Field IDs in the same order as cmbField's items: entry k is the ID of the field shown at
        /// combo index k. The photo field is left out of both.
        /// </summary>
        List<int> lstFields = new List<int>();

        public frmImportPhoto()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadData();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            // If the folder does not exist, focus moves to the browse button and nothing is
            // imported.
            if (!Directory.Exists(this.txtFolder.Text))
            {
                cmdFolder.Focus();
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            string strValue = "";
            int nCount = 0;

            int nNoOfRows = frmGuests.GuestList.Count;
            DirectoryInfo di = new DirectoryInfo(txtFolder.Text);
            // Only top-level files are read, sorted by full path so they are always handled in the
            // same order; the extension filter below drops everything but jpg, png and bmp.
            FileInfo[] files = di.GetFiles("*.*", SearchOption.TopDirectoryOnly).OrderBy(x => x.FullName).ToArray();
            foreach (FileInfo file in files)
            {
                // The extension is lower-cased before the check, so "A.JPG" qualifies.
                string strExt = Path.GetExtension(file.FullName).ToLower();
                if (strExt == ".jpg" || strExt == ".png" || strExt == ".bmp")
                {
                    string strFile = file.Name;
                    // Strips the extension to get the match key, e.g. "1042.jpg" gives "1042".
                    string strName = strFile.Substring(0, strFile.Length - strExt.Length);
                    // Guests are scanned in list order and every matched branch breaks out of this
                    // loop, so a file goes to at most one guest. Several files can still match one
                    // guest, and the later one in path order overwrites the earlier.
                    for (int i = 0; i < nNoOfRows; i++)
                    {
                        // Turns the combo selection into a field ID: 1 to 10 select Field1 to
                        // Field10, 101 the barcode and 102 the seat.
                        int nField = this.lstFields[cmbField.SelectedIndex];
                        switch (nField)
                        {
                            case 1:
                                strValue = frmGuests.GuestList[i].Field1;
                                break;
                            case 2:
                                strValue = frmGuests.GuestList[i].Field2;
                                break;
                            case 3:
                                strValue = frmGuests.GuestList[i].Field3;
                                break;
                            case 4:
                                strValue = frmGuests.GuestList[i].Field4;
                                break;
                            case 5:
                                strValue = frmGuests.GuestList[i].Field5;
                                break;
                            case 6:
                                strValue = frmGuests.GuestList[i].Field6;
                                break;
                            case 7:
                                strValue = frmGuests.GuestList[i].Field7;
                                break;
                            case 8:
                                strValue = frmGuests.GuestList[i].Field8;
                                break;
                            case 9:
                                strValue = frmGuests.GuestList[i].Field9;
                                break;
                            case 10:
                                strValue = frmGuests.GuestList[i].Field10;
                                break;
                            case 101:
                                strValue = frmGuests.GuestList[i].Barcode;
                                break;
                            case 102:
                                strValue = frmGuests.GuestList[i].Seat;
                                break;
                        }
                        // The guest value is trimmed and both sides are lower-cased, so a value of
                        // " ABC " matches "abc.png". The file name itself is not trimmed.
                        if (strValue.Trim().ToLower() == strName.ToLower())
                        {
                            System.Drawing.Image bmpPic = null;
                            try
                            {
                                // The image is loaded only to read its dimensions. If it cannot be
                                // opened, the break skips this file without a message.
                                bmpPic = System.Drawing.Image.FromFile(file.FullName);
                            }
                            catch
                            {
                                break;
                            }

                            // Width may be at most 2160 and height at most 3840. A 2200 by 1000
                            // image is rejected with a warning, and the file is skipped.
                            if (bmpPic.Width > 2160 || bmpPic.Height > 3840)
                            {
                                MessageBox.Show("Photo is too large to be imported in Dravinia Server as indicated below:\n\nFile Name: " + file.FullName +
                                                "\nImage Width: " + bmpPic.Width + " (max allowed is 2160)\nImage Height: " + bmpPic.Height + " (max allowed is 3840)", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                                // Disposing the image releases the file before moving on.
                                bmpPic.Dispose();
                                break;
                            }
                            bmpPic.Dispose();

                            // Only the path is stored; Photo gets a placeholder image from the
                            // application's resources, not the file's contents.
                            frmGuests.GuestList[i].PhotoFile = file.FullName;
                            frmGuests.GuestList[i].Photo = new BitmapImage(new Uri("/Images/NoPhoto2.png", UriKind.Relative));
                            nCount++;
                            break;
                        }
                    }
                }
            }

            Mouse.OverrideCursor = null;
            // The owner grid is refreshed and flagged as changed only when at least one photo was
            // assigned. The cast expects the owner to be a frmGuests window.
            if (nCount > 0)
            {
                frmGuests guests = (frmGuests)this.Owner;
                guests.gridData.RefreshData();
                guests.mblnDataChanged = true;
            }
            this.Close();
        }

        
        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void cmdFolder_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbdStorage = new System.Windows.Forms.FolderBrowserDialog();
            fbdStorage.Description = "Select Folder Location where Photos are stored";
            // Cancelling the dialog leaves the current folder unchanged.
            if (fbdStorage.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            string strNew = fbdStorage.SelectedPath;
            // Appends a trailing backslash, so "C:\Photos" becomes "C:\Photos\". A root such as
            // "C:\" already ends with one and is left as is.
            if (strNew.Substring(strNew.Length - 1) != "\\")
            {
                strNew = strNew + "\\";
            }

            txtFolder.Text = strNew;
            // Runs the preview at once with null arguments; the handler does not read them.
            this.txtFolder_TextChanged(null, null);
        }

        /// <summary>
        /// Dry run of cmdOK_Click's matching with the same loops. It adds one line per matched file
        /// to txtPreview, then a count, and changes no guest. Unlike the OK pass, an unreadable
        /// file is reported in a message box.
        /// </summary>
        private void txtFolder_TextChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!Directory.Exists(this.txtFolder.Text))
            {
                return;
            }

            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // Cleared first, so each run's listing replaces the previous one.
            txtPreview.Text = "";
            
            string strValue = "";
            int nCount = 0;

            int nNoOfRows = frmGuests.GuestList.Count;
            DirectoryInfo di = new DirectoryInfo(txtFolder.Text);
            FileInfo[] files = di.GetFiles("*.*", SearchOption.TopDirectoryOnly).OrderBy(x => x.FullName).ToArray();
            foreach (FileInfo file in files)
            {
                string strExt = Path.GetExtension(file.FullName).ToLower();
                if (strExt == ".jpg" || strExt == ".png" || strExt == ".bmp")
                {
                    string strFile = file.Name;
                    string strName = strFile.Substring(0, strFile.Length - strExt.Length);
                    for (int i = 0; i < nNoOfRows; i++)
                    {
                        int nField = this.lstFields[cmbField.SelectedIndex];
                        switch (nField)
                        {
                            case 1:
                                strValue = frmGuests.GuestList[i].Field1;
                                break;
                            case 2:
                                strValue = frmGuests.GuestList[i].Field2;
                                break;
                            case 3:
                                strValue = frmGuests.GuestList[i].Field3;
                                break;
                            case 4:
                                strValue = frmGuests.GuestList[i].Field4;
                                break;
                            case 5:
                                strValue = frmGuests.GuestList[i].Field5;
                                break;
                            case 6:
                                strValue = frmGuests.GuestList[i].Field6;
                                break;
                            case 7:
                                strValue = frmGuests.GuestList[i].Field7;
                                break;
                            case 8:
                                strValue = frmGuests.GuestList[i].Field8;
                                break;
                            case 9:
                                strValue = frmGuests.GuestList[i].Field9;
                                break;
                            case 10:
                                strValue = frmGuests.GuestList[i].Field10;
                                break;
                            case 101:
                                strValue = frmGuests.GuestList[i].Barcode;
                                break;
                            case 102:
                                strValue = frmGuests.GuestList[i].Seat;
                                break;
                        }
                        if (strValue.Trim().ToLower() == strName.ToLower())
                        {
                            System.Drawing.Image bmpPic = null;
                            try
                            {
                                bmpPic = System.Drawing.Image.FromFile(file.FullName);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to open the image file: " + file.FullName + ".  The following excpetion occurred: " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                break;
                            }

                            if (bmpPic.Width > 2160 || bmpPic.Height > 3840)
                            {
                                // Oversized matches are listed with their size but not counted.
                                txtPreview.Text = txtPreview.Text + strFile + ": Photo is too large to be imported in Dravinia Server (Width: " + bmpPic.Width + ", " +
                                                  "Height: " + bmpPic.Height + ")\n";
                                bmpPic.Dispose();
                                break;
                            }
                            bmpPic.Dispose();

                            this.txtPreview.Text = this.txtPreview.Text + strFile + " - Photo will be imported\n";
                            nCount++;
                            break;
                        }
                    }
                }
            }

            // The count includes only files that passed the size check.
            this.txtPreview.Text = this.txtPreview.Text + "\nNumber of photos to be imported: " + nCount.ToString();
            Mouse.OverrideCursor = null;
        }

        delegate void InvokeDelegate();
        /// <summary>
        /// Queues LoadPageData on this window's dispatcher at Background priority.
        /// Dispatcher.Invoke waits until it has run, so the combo fills after higher-priority work
        /// such as layout and rendering.
        /// </summary>
        void LoadData()
        {
            InvokeDelegate dlg = new InvokeDelegate(LoadPageData);
            this.Dispatcher.Invoke(DispatcherPriority.Background, dlg);
        }

        void LoadPageData()
        {
            // This local list hides the field of the same name; this.lstFields below is the ID
            // list that matches the combo.
            List<FieldData> lstFields = App.WCFService.GetFields();

            this.cmbField.Items.Clear();
            this.lstFields.Clear();
            for (int i = 0; i < lstFields.Count; i++)
            {
                // The photo field is left out of the choices.
                if (lstFields[i].FieldID != App.FIELD_PHOTO_ID)
                {
                    this.cmbField.Items.Add(lstFields[i].FieldName);
                    this.lstFields.Add(lstFields[i].FieldID);
                }
            }

            // Preselecting the first field gives lstFields[cmbField.SelectedIndex] a valid index
            // when matching runs.
            if (this.cmbField.Items.Count > 0)
            {
                this.cmbField.SelectedIndex = 0;
            }
        }
    }
}
