/*
 * Looks up guests by barcode through the service proxy, lets the operator page through every
 * match, and hands the chosen one back to the owning frmSignin window. On load, field labels and
 * layout group visibility come from the server's field list. A query cleans the barcode text,
 * clears the form, fetches the matches into mClientGuest and binds the first one. The navigation
 * handlers move mRecord and rebind through DoDataBind while keeping the button states in step.
 * Confirm and delete both cast Owner to frmSignin, so the dialog must be opened with such an
 * owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.IO;
using System.Windows.Media.Imaging;
using System.Text.RegularExpressions;

using DevExpress.Xpf;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;

using Client.SigninService;

namespace Client
{
    public partial class frmQuery : Window
    {
        /// <summary>
        /// mGuestID and mBarcode hold the identity of the bound record; an empty mBarcode means
        /// nothing is bound, which cmdOK_Click checks before confirming.
        /// </summary>
        int mGuestID;
        string mBarcode;

        /// <summary>
        /// Results of the last query and the index of the record shown; the navigation handlers
        /// guard both ends so mRecord stays within 0 to Length-1.
        /// </summary>
        ClientGuestData[] mClientGuest;
        int mRecord;

        public frmQuery()
        {
            // Starts empty so cmdOK_Click can test its length before any query has run.
            mBarcode = "";

            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DoGetFields();

            txtBarcode.Focus();
        }

        /// <summary>
        /// Field IDs 1 to 10 map by name to tbFieldN labels and lgN groups found with FindName, so
        /// each such ID needs matching named elements or the next line throws on a null. The
        /// barcode, seat and photo IDs from App are matched separately, so an ID of 10 or lower can
        /// also hit one of them.
        /// </summary>
        public void DoGetFields()
        {
            List<FieldData> listFieldData = null;

            listFieldData = App.ClientProxy.GetFields().ToList() as List<FieldData>;

            for (int i = 0; i < listFieldData.Count; i++)
            {
                if (listFieldData[i].FieldID <= 10)
                {
                    TextBlock tbField = (TextBlock)this.FindName("tbField" + listFieldData[i].FieldID.ToString());
                    tbField.Text = listFieldData[i].FieldName;

                    // Collapsed removes the whole group from layout; the else branch shows it
                    // again, so a reload follows the server's current setting.
                    if (listFieldData[i].Visible == false)
                    {
                        LayoutGroup lgField = (LayoutGroup)this.FindName("lg" + listFieldData[i].FieldID.ToString());
                        lgField.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LayoutGroup lgField = (LayoutGroup)this.FindName("lg" + listFieldData[i].FieldID.ToString());
                        lgField.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                if (listFieldData[i].FieldID == App.FIELD_BARCODE_ID)
                {
                    tbBarcode.Text = listFieldData[i].FieldName;

                    if(listFieldData[i].Visible == false)
                    {
                        lgBarcode.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        lgBarcode.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                if (listFieldData[i].FieldID == App.FIELD_SEAT_ID)
                {
                    tbSeat.Text = listFieldData[i].FieldName;

                    if (listFieldData[i].Visible == false)
                    {
                        lgSeat.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        lgSeat.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                // The photo field has no label here; only its group visibility is driven.
                if (listFieldData[i].FieldID == App.FIELD_PHOTO_ID)
                {
                    if (listFieldData[i].Visible == false)
                    {
                        lgPhoto.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        lgPhoto.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Enter runs the same path as the query button, but only for non-blank text; the query
        /// handler ignores its arguments, so null is passed.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            //검색.
            if (e.Key == Key.Return && txtBarcode.Text.Trim().Length > 0)
            {
                cmdQuery_Click(null, null);
            }
        }

        private void cmdQuery_Click(object sender, RoutedEventArgs e)
        {
            // The barcode is normalised first: the App prefix and suffix strings are removed, then
            // every run of characters other than ASCII letters and digits is dropped, so "AB-12 3"
            // becomes "AB123". Writing back to the box shows the cleaned value to the user.
            txtBarcode.Text = txtBarcode.Text.Replace(App.GUESTIMPORTPREFIV, "");
            txtBarcode.Text = txtBarcode.Text.Replace(App.GUESTIMPORTSUFFIX, "");
            txtBarcode.Text = Regex.Replace(txtBarcode.Text, @"[^0-9a-zA-Z]+", "");

            // If cleaning leaves nothing, the previous results and form stay as they were.
            if (txtBarcode.Text.Trim().Length == 0)
            {
                return;
            }

            // Clearing the identity and every field before the lookup means an empty result leaves
            // no stale guest for cmdOK_Click to confirm.
            mGuestID = 0;
            mBarcode = "";

            txtField1.Text = "";
            txtField2.Text = "";
            txtField3.Text = "";
            txtField4.Text = "";
            txtField5.Text = "";
            txtField6.Text = "";
            txtField7.Text = "";
            txtField8.Text = "";
            txtField9.Text = "";
            txtField10.Text = "";
            txtSeat.Text = "";
            tbPrompt.Text = "";
            tbPosition.Text = "";
            imgPhoto.Source = null;

            cmdFirstRecord.IsEnabled = false;
            cmdPreviousRecord.IsEnabled = false;
            cmdNextRecord.IsEnabled = false;
            cmdLastRecord.IsEnabled = false;

            // The service returns every guest for the barcode; more than one match enables paging.
            mClientGuest = App.ClientProxy.ClientGetGuest(txtBarcode.Text);

            // On no match the form stays cleared with all navigation buttons disabled.
            if (mClientGuest.Length == 0)
            {
                DXMessageBox.Show("바로 \"" + tbBarcode.Text + "\"이 \"" + txtBarcode.Text.Trim() + "\"인 참가자가 없습니다.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                
                return;
            }

            if (mClientGuest.Length > 0)
            {
                tbPrompt.Text = "참가자 데이터 " + mClientGuest.Length.ToString() + "건이 조회되었습니다.";
            }
            else
            {
                tbPrompt.Text = "";
                tbPosition.Text = "";
            }

            // Binding starts at the first match; cmdFirstRecord_Click also sets the button states.
            cmdFirstRecord_Click(null, null);
        }

        /// <summary>
        /// Same clearing as a query, plus the barcode box, then focus returns there for the next
        /// scan; the navigation buttons end up disabled, so the old results can no longer be paged.
        /// </summary>
        private void cmdReset_Click(object sender, RoutedEventArgs e)
        {
            mGuestID = 0;
            mBarcode = "";

            txtField1.Text = "";
            txtField2.Text = "";
            txtField3.Text = "";
            txtField4.Text = "";
            txtField5.Text = "";
            txtField6.Text = "";
            txtField7.Text = "";
            txtField8.Text = "";
            txtField9.Text = "";
            txtField10.Text = "";
            txtBarcode.Text = "";
            txtSeat.Text = "";
            tbPrompt.Text = "";
            tbPosition.Text = "";
            imgPhoto.Source = null;

            cmdFirstRecord.IsEnabled = false;
            cmdPreviousRecord.IsEnabled = false;
            cmdNextRecord.IsEnabled = false;
            cmdLastRecord.IsEnabled = false;

            txtBarcode.Focus();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            //참가자 확인 버튼
            if (mBarcode.Length == 0)
            {
                DXMessageBox.Show("조회된 참가자 대상이 없습니다.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                return;
            }

            // A guest the service already reports as present is refused before anything is passed
            // to the owner.
            if (App.ClientProxy.GuestPresenceExist(mGuestID))
            {
                DXMessageBox.Show("이미 참가자 인증을 받았습니다.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);

                return;
            }

            // Text fields go to the owner as they currently read, while the photo comes from
            // mClientGuest[mRecord], falling back to Images/Man.png when the record has none.
            frmSignin frm = (frmSignin)Owner;

            frm.DoSetData(mGuestID, txtField1.Text, txtField2.Text, txtField3.Text, txtField4.Text, txtField5.Text,
                    txtField6.Text, txtField7.Text, txtField8.Text, txtField9.Text, txtField10.Text,
                    mBarcode, txtSeat.Text, mClientGuest[mRecord].Photo == null ? new BitmapImage(new Uri("Images/Man.png", UriKind.Relative)) : MemToImg(mClientGuest[mRecord].Photo));
            
            this.Close();
        }

        /// <summary>
        /// After a Yes answer, removal is handed to the owner's DoDeleteGuestData and the dialog
        /// closes; No leaves everything unchanged.
        /// </summary>
        private void cmdDeleteGuestData_Click(object sender, RoutedEventArgs e)
        {
            if (DXMessageBox.Show("인증참가자 데이터 등록을 취소하시겠습니까?",
                    App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }

            frmSignin frm = (frmSignin)Owner;
            frm.DoDeleteGuestData();

            this.Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            //취소 버튼
            this.Close();
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream and decodes them between BeginInit and EndInit; the
        /// stream is set as StreamSource and not closed here.
        /// </summary>
        BitmapImage MemToImg(byte[] bitmapData)
        {
            MemoryStream memstream = new MemoryStream(bitmapData);
            BitmapImage img = new BitmapImage();

            img.BeginInit();
            img.StreamSource = memstream;
            img.EndInit();

            return img;
        }

        /// <summary>
        /// Copies record i into the identity fields, the ten text boxes and the seat box. Callers
        /// pass mRecord, and the position text reads mRecord rather than i; with more than one
        /// match it shows the place, for example the third of five as "(3/5)".
        /// </summary>
        void DoDataBind(int i)
        {
            //조회경과.
            mGuestID = mClientGuest[i].GuestID;
            mBarcode = mClientGuest[i].Barcode;

            txtField1.Text = mClientGuest[i].ExtraText1;
            txtField2.Text = mClientGuest[i].ExtraText2;
            txtField3.Text = mClientGuest[i].ExtraText3;
            txtField4.Text = mClientGuest[i].ExtraText4;
            txtField5.Text = mClientGuest[i].ExtraText5;
            txtField6.Text = mClientGuest[i].ExtraText6;
            txtField7.Text = mClientGuest[i].ExtraText7;
            txtField8.Text = mClientGuest[i].ExtraText8;
            txtField9.Text = mClientGuest[i].ExtraText9;
            txtField10.Text = mClientGuest[i].ExtraText10;
            txtSeat.Text = mClientGuest[i].Seat;

            if (mClientGuest.Length > 1)
            {
                tbPosition.Text = "○ 직원은 방명록에 기입하여 주시기 바랍니다. (" + (mRecord + 1).ToString() + "/" + mClientGuest.Length.ToString() + ")";
            }
            else
            {
                tbPosition.Text = "";
            }

            // Without a stored photo the placeholder image is shown instead.
            if (mClientGuest[i].Photo != null)
            {
                //참가자인 경우 사진 파일이 지정되어 있으면.
                imgPhoto.Source = MemToImg(mClientGuest[i].Photo);
            }
            else
            {
                imgPhoto.Source = new BitmapImage(new Uri("Images/Man.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Jumps to index 0; Next and Last are enabled only when a second record exists, otherwise
        /// they keep their state, which after a query is disabled.
        /// </summary>
        private void cmdFirstRecord_Click(object sender, RoutedEventArgs e)
        {
            this.mRecord = 0;
            this.DoDataBind(mRecord);
            
            cmdFirstRecord.IsEnabled = false;
            cmdPreviousRecord.IsEnabled = false;

            if (mClientGuest.Length > 1)
            {
                cmdNextRecord.IsEnabled = true;
                cmdLastRecord.IsEnabled = true;
            }
        }

        /// <summary>
        /// The guard at 0 keeps mRecord from going negative. First and Previous are disabled only
        /// on reaching index 0, while Next and Last are enabled because a later record now exists.
        /// </summary>
        private void cmdPreviousRecord_Click(object sender, RoutedEventArgs e)
        {
            if (this.mRecord == 0)
            {
                return;
            }

            this.mRecord--;
            this.DoDataBind(mRecord);

            if (this.mRecord == 0)
            {
                cmdFirstRecord.IsEnabled = false;
                cmdPreviousRecord.IsEnabled = false;
            }

            cmdNextRecord.IsEnabled = true;
            cmdLastRecord.IsEnabled = true;
        }

        /// <summary>
        /// The guard at the last index keeps mRecord in range; with three matches, moving from
        /// index 1 to 2 disables Next and Last.
        /// </summary>
        private void cmdNextRecord_Click(object sender, RoutedEventArgs e)
        {
            if (this.mRecord == this.mClientGuest.Length - 1)
            {
                return;
            }

            this.mRecord++;
            DoDataBind(mRecord);

            cmdFirstRecord.IsEnabled = true;
            cmdPreviousRecord.IsEnabled = true;

            if (this.mRecord == this.mClientGuest.Length - 1)
            {
                cmdNextRecord.IsEnabled = false;
                cmdLastRecord.IsEnabled = false;
            }
        }

        /// <summary>
        /// Jumps to Length-1 and sets the buttons for the end position.
        /// </summary>
        private void cmdLastRecord_Click(object sender, RoutedEventArgs e)
        {
            this.mRecord = this.mClientGuest.Length - 1;
            DoDataBind(mRecord);

            cmdFirstRecord.IsEnabled = true;
            cmdPreviousRecord.IsEnabled = true;
            cmdNextRecord.IsEnabled = false;
            cmdLastRecord.IsEnabled = false;
        }
    }
}
