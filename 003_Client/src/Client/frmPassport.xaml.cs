/*
 * Manages a list of passport records: at load it draws the two rulers and fills the navigation
 * group from the database, and the toolbar handlers add, copy, delete, save and print. Selecting
 * an item rebuilds three document panels in dgMain at fixed positions (0 data, 1 text, 2
 * pictures), and the preview, save and print code fetches each user control by that position.
 * Every DataChanged event from a panel redraws the preview and sets m_Changed. That flag enables
 * the Save command and makes AskChangeSave prompt before the selection changes or the window
 * closes. m_PassportID holds the ID of the passport whose panels are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;

using DevExpress.Xpf;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;

using PassportData;

namespace Client
{
    public partial class frmPassport : Window
    {
        /// <summary>
        /// Routed commands whose availability is decided by the matching CanExecute handlers below.
        /// </summary>
        public static RoutedCommand AddCmd = new RoutedCommand();
        public static RoutedCommand SaveCmd = new RoutedCommand();
        public static RoutedCommand DeleteCmd = new RoutedCommand();
        public static RoutedCommand CopyCmd = new RoutedCommand();
        public static RoutedCommand PrintCmd = new RoutedCommand();
        /// <summary>
        /// Set when a list item is selected; save and the DataChanged handlers read it instead of
        /// the current selection.
        /// </summary>
        private int m_PassportID;
        /// <summary>
        /// Raised by any panel's DataChanged and cleared only by a save or by answering No to the
        /// save prompt.
        /// </summary>
        private Boolean m_Changed = false;

        public frmPassport()
        {
            this.InitializeComponent();
        }

        public void AddCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Caps the list at 100 passports: with 99 items Add is enabled, with 100 it is not.
            e.CanExecute = navGroupPassport.Items.Count < 100;
        }

        public void DeleteCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = navGroupPassport.SelectedItemIndex >= 0;
        }

        public void SaveCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = m_Changed;
        }

        public void CopyCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copying adds an item, so it needs both a selection and room under the same 100-item
            // cap as Add.
            e.CanExecute = navGroupPassport.SelectedItemIndex >= 0 && navGroupPassport.Items.Count < 100;
        }

        public void PrintCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = navGroupPassport.SelectedItemIndex >= 0;
        }

        private void frmPassport_Loaded(Object o, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            GenerateRulerH();
            GenerateRulerV();
            FillPassports();

            Mouse.OverrideCursor = null;
        }

        private void bClose_ItemClick(Object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Draws a horizontal ruler into imgChiH. The loop counts one unit at a time up to ten
        /// times the image width and places each tick at the count divided by App.MMperPixel.
        /// </summary>
        private void GenerateRulerH()
        {
            double fOffset = 3;
            double fPosition = 14;
            double fWidth = 20;
            double fLength = imgChiH.Width * 10;
            Pen penBlackHair = new Pen(Brushes.Black, 1);
            DrawingVisual vsRuler = new DrawingVisual();
            using (DrawingContext dcRuler = vsRuler.RenderOpen())
            {
                // White background spanning the whole loop length and the 20-unit ruler height, so
                // ticks past the image width are still drawn on white.
                dcRuler.DrawRectangle(Brushes.White, new Pen(Brushes.White, 1),
                                        new Rect(new Point(0, 0), new Point(fLength, fWidth)));
                for (double i = 0; i < fLength; i++)
                {
                    // Short ticks at multiples of 5 that are not multiples of 10, e.g. 5, 15, 25,
                    // running from y 14 to the bottom edge at 20.
                    if (i % 5 == 0 && i % 10 != 0)
                    {
                        dcRuler.DrawLine(penBlackHair, new Point(i / App.MMperPixel, fPosition), new Point(i / App.MMperPixel, fWidth));
                    }

                    // Long ticks at multiples of 10, including 0, run from y 3 to 20 and get a
                    // number label; i = 20 draws a tick at 20 / MMperPixel and the text "20".
                    if (i % 10 == 0)
                    {
                        dcRuler.DrawLine(penBlackHair, new Point(i / App.MMperPixel, fOffset), new Point(i / App.MMperPixel, fWidth));
                        FormattedText ftText = new FormattedText(i.ToString(), System.Globalization.CultureInfo.GetCultureInfo("de-de"), FlowDirection.LeftToRight, new Typeface("Arial"), 9, Brushes.Black);
                        // The label starts one unit to the right of its tick so it does not
                        // overlap the line.
                        dcRuler.DrawText(ftText, new Point((i + 1) / App.MMperPixel, fOffset));
                    }
                }
            }

            // The finished drawing is frozen before it is wrapped in a DrawingImage and assigned
            // to the image.
            vsRuler.Drawing.Freeze();
            DrawingImage diRuler = new DrawingImage(vsRuler.Drawing);
            imgChiH.Source = diRuler;
        }

        /// <summary>
        /// Same ruler as GenerateRulerH with the axes swapped. It uses imgChiV's height and draws
        /// ticks as horizontal lines.
        /// </summary>
        private void GenerateRulerV()
        {
            double fOffset = 3;
            double fPosition = 14;
            double fWidth = 20;
            double fLength = imgChiV.Height * 10;
            Pen penBlackHair = new Pen(Brushes.Black, 1);
            DrawingVisual vsRuler = new DrawingVisual();
            using (DrawingContext dcRuler = vsRuler.RenderOpen())
            {
                dcRuler.DrawRectangle(Brushes.White, new Pen(Brushes.White, 1),
                                        new Rect(new Point(0, 0), new Point(fWidth, fLength)));
                for (double i = 0; i < fLength; i++)
                {
                    if (i % 5 == 0 && i % 10 != 0)
                    {
                        dcRuler.DrawLine(penBlackHair, new Point(fPosition, i / App.MMperPixel), new Point(fWidth, i / App.MMperPixel));
                    }

                    if (i % 10 == 0)
                    {
                        dcRuler.DrawLine(penBlackHair, new Point(fOffset, i / App.MMperPixel), new Point(fWidth, i / App.MMperPixel));
                        // Labels are passed through TransformToEuroRotate so their digits stack
                        // vertically and fit the 20-unit ruler width.
                        FormattedText ftText = new FormattedText(TransformToEuroRotate(i.ToString()), System.Globalization.CultureInfo.GetCultureInfo("de-de"), FlowDirection.LeftToRight, new Typeface("Arial"), 9, Brushes.Black);
                        dcRuler.DrawText(ftText, new Point(fOffset, (i + 1) / App.MMperPixel));
                    }
                }
            }

            vsRuler.Drawing.Freeze();
            DrawingImage diRuler = new DrawingImage(vsRuler.Drawing);
            imgChiV.Source = diRuler;
        }

        /// <summary>
        /// Puts every character on its own line: "120" becomes "1\n2\n0\n", with a trailing
        /// newline. An empty string returns empty.
        /// </summary>
        private String TransformToEuroRotate(String sValue)
        {
            String rValue = String.Empty;

            for (int i = 0; i < sValue.Length; i++)
            {
                rValue += sValue.Substring(i, 1) + "\n";
            }

            return rValue;
        }

        /// <summary>
        /// Reads all passport records and adds one item per record. The item's Tag holds the
        /// integer ID, which the select, delete and copy handlers cast back. Items are appended and
        /// the list is not cleared first.
        /// </summary>
        private void FillPassports()
        {
            PassportRecord sp = new PassportRecord();
            sp.OpenReader();
            while (sp.ReadRecord())
            {
                NavBarItem newPassport = new NavBarItem();
                newPassport.Content = sp.PassportName;
                newPassport.Tag = sp.PassportID;
                newPassport.ImageSource = new BitmapImage(new Uri("Properties/icon_passport.png", UriKind.Relative));
                navGroupPassport.Items.Add(newPassport);
            }
            sp.CloseReader();

            sp = null;
        }

        /// <summary>
        /// The new ID is the current maximum plus one, e.g. a maximum of 7 gives 8. The record is
        /// saved with a default name and an 86 by 54 size before the list item is created.
        /// </summary>
        private void bPassportNew_ItemClick(Object sender, ItemClickEventArgs e)
        {
            int max = 0;

            PassportRecord sp = new PassportRecord();
            max = sp.GetMax();
            sp.CloseReader();

            max++;

            sp.NewRecord = true;
            sp.PassportID = max;
            sp.PassportName = "Neuer Passport";
            sp.PassportWidth = 86;
            sp.PassportHeight = 54;
            sp.SaveToDatabase();

            sp = null;

            NavBarItem newPassport = new NavBarItem();
            // The item text matches the name saved above, so the list and the database agree
            // without a reload.
            newPassport.Content = "Neuer Passport";
            newPassport.Tag = max;
            newPassport.ImageSource = new BitmapImage(new Uri("Properties/icon_passport.png", UriKind.Relative));
            navGroupPassport.Items.Add(newPassport);
        }

        /// <summary>
        /// Clears and reloads the panels for the newly selected item. The toolbar stays disabled
        /// while dgMain is empty so no command can run against missing panels.
        /// </summary>
        private void navGroupPassport_ItemSelected(Object sender, NavBarItemSelectedEventArgs e)
        {
            this.toolBar.IsEnabled = false;
            int iTotalGroups = dgMain.Items.Count;
            // Removing from the last index down keeps the remaining indexes valid. Nulling Content
            // detaches each user control from its panel before the panel is removed.
            for (int i = iTotalGroups - 1; i >= 0; i--)
            {
                DocumentPanel dp = (DocumentPanel) dgMain.Items[i];
                dp.Content = null;
                dgMain.Items.RemoveAt(i);
            }

            // The preview stays hidden until GetPassport's call to DrawPreview shows it again.
            // With no selection (index -1), nothing is loaded and the preview remains hidden.
            panPreview.Visibility = Visibility.Collapsed;

            if (navGroupPassport.SelectedItemIndex >= 0)
            {
                m_PassportID = (int)navGroupPassport.SelectedItem.Tag;
                GetPassport(m_PassportID);
            }

            this.toolBar.IsEnabled = true;
        }

        /// <summary>
        /// Runs before the selection moves, so a Yes answer still saves the old passport from the
        /// old panels under the old m_PassportID.
        /// </summary>
        private void nGroupPassport_ItemSelecting(Object sender, NavBarItemSelectingEventArgs e)
        {
            AskChangeSave();
        }

        /// <summary>
        /// Creates the three locked document panels in the fixed order data, text, pictures. Every
        /// index-based lookup in this class depends on that order, so it must not change.
        /// </summary>
        private void GetPassport(int passportID)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            DocumentPanel dp = new DocumentPanel();
            dgMain.Items.Add(dp);
            dp.ShowCloseButton = false;
            dp.Caption = "Passport Daten";
            dp.AllowFloat = false;
            dp.AllowMove = false;
            dp.AllowDrag = false;
            dp.AllowHide = false;
            dp.AllowContextMenu = false;
            dp.AllowClose = false;
            dp.CaptionImage = new BitmapImage(new Uri(@"/Properties/icon_passport_data.png", UriKind.Relative));

            DocumentPanel dp2 = new DocumentPanel();
            dgMain.Items.Add(dp2);
            dp2.ShowCloseButton = false;
            dp2.Caption = "Text im Passport";
            dp2.AllowFloat = false;
            dp2.AllowMove = false;
            dp2.AllowDrag = false;
            dp2.AllowHide = false;
            dp2.AllowContextMenu = false;
            dp2.AllowClose = false;
            dp2.CaptionImage = new BitmapImage(new Uri(@"/Properties/icon_passport_text.png", UriKind.Relative));

            DocumentPanel dp3 = new DocumentPanel();
            dgMain.Items.Add(dp3);
            dp3.ShowCloseButton = false;
            dp3.Caption = "Bilder im Passport";
            dp3.AllowFloat = false;
            dp3.AllowMove = false;
            dp3.AllowDrag = false;
            dp3.AllowHide = false;
            dp3.AllowContextMenu = false;
            dp3.AllowClose = false;
            dp3.CaptionImage = new BitmapImage(new Uri(@"/Properties/icon_passport_picture.png", UriKind.Relative));

            ucPassport uPassport = new ucPassport();
            dp.Content = uPassport;
            uPassport.DoGetPassport(passportID);
            // The first panel's caption is replaced by the passport name once the data is loaded.
            dp.Caption = uPassport.txtPassportName.Text;
            // The preview canvas is sized from the loaded width and height values divided by
            // App.MMperPixel.
            cvPreview.Width = (double)uPassport.sptWidth.Value / App.MMperPixel;
            cvPreview.Height = (double)uPassport.sptHeight.Value / App.MMperPixel;

            ucPassportText uPassportText = new ucPassportText();
            dp2.Content = uPassportText;
            uPassportText.DoGetPassportText(passportID);

            ucPassportPicture uPassportPicture = new ucPassportPicture();
            dp3.Content = uPassportPicture;
            uPassportPicture.DoGetPassportPicture(passportID);

            // The handlers are attached only after loading and the first preview, so the initial
            // load does not set m_Changed.
            DrawPreview(passportID);

            uPassport.DataChanged += new RoutedEventHandler(uPassport_DataChanged);
            uPassportText.DataChanged += new RoutedEventHandler(uPassportText_DataChanged);
            uPassportPicture.DataChanged += new RoutedEventHandler(uPassportPicture_DataChanged);

            Mouse.OverrideCursor = null;
        }

        private void uPassport_DataChanged(Object o, RoutedEventArgs e)
        {
            // A data change can alter the width or height, so the canvas is resized before the
            // preview is redrawn.
            ucPassport uPassport = (ucPassport)((DocumentPanel)dgMain.Items.ElementAt(0)).Control;
            cvPreview.Width = (double)uPassport.sptWidth.Value / App.MMperPixel;
            cvPreview.Height = (double)uPassport.sptHeight.Value / App.MMperPixel;
            DrawPreview(m_PassportID);
            m_Changed = true;
        }

        private void uPassportText_DataChanged(Object o, RoutedEventArgs e)
        {
            DrawPreview(m_PassportID);
            m_Changed = true;
        }

        private void uPassportPicture_DataChanged(Object o, RoutedEventArgs e)
        {
            DrawPreview(m_PassportID);
            m_Changed = true;
        }

        /// <summary>
        /// Builds the preview as a DrawingGroup. Later children paint over earlier ones, so the
        /// order is white background, pictures, photo, then text on top.
        /// </summary>
        private void DrawPreview(int passportID)
        {
            DrawingVisual vsBackGround = new DrawingVisual();
            DrawingVisual vsPhoto = new DrawingVisual();
            DrawingVisual vsText = new DrawingVisual();
            DrawingVisual vsPicture = new DrawingVisual();

            // The background fills the canvas size set in GetPassport or uPassport_DataChanged, so
            // the canvas must be sized before this runs.
            using (DrawingContext dcBackGround = vsBackGround.RenderOpen())
            {
                dcBackGround.DrawRectangle(Brushes.White, new Pen(),
                                            new Rect(0, 0, cvPreview.Width, cvPreview.Height));
            }

            ucPassport uPassport = (ucPassport)((DocumentPanel)dgMain.Items.ElementAt(0)).Control;
            vsPhoto = uPassport.DoDrawPhoto(0, 0);
            
            ucPassportPicture uPassportPicture = (ucPassportPicture)((DocumentPanel)dgMain.Items.ElementAt(2)).Control;
            vsPicture = uPassportPicture.DoDrawPicture(0, 0);

            ucPassportText uPassportText = (ucPassportText)((DocumentPanel)dgMain.Items.ElementAt(1)).Control;
            vsText = uPassportText.DoDrawText(0, 0);

            DrawingGroup dg = new DrawingGroup();
            vsBackGround.Drawing.Freeze();
            dg.Children.Add(vsBackGround.Drawing);

            // A panel with nothing to draw leaves Drawing null, and that layer is skipped instead
            // of added.
            if (vsPicture.Drawing != null)
            {
                vsPicture.Drawing.Freeze();
                dg.Children.Add(vsPicture.Drawing);
            }

            if (vsPhoto.Drawing != null)
            {                
                vsPhoto.Drawing.Freeze();
                dg.Children.Add(vsPhoto.Drawing);
            }

            if (vsText.Drawing != null)
            {                
                vsText.Drawing.Freeze();
                dg.Children.Add(vsText.Drawing);
            }

            DrawingImage diLead = new DrawingImage(dg);
            imgPreview.Source = diLead;
            panPreview.Visibility = Visibility.Visible;
            bScaleSlider.IsEnabled = true;
        }

        /// <summary>
        /// Does nothing when nothing changed. Yes saves through the same handler as the toolbar
        /// button, with null arguments, and that handler clears m_Changed. No discards the flag, so
        /// the edits are not saved and the prompt does not appear again.
        /// </summary>
        private void AskChangeSave()
        {
            if (m_Changed)
            {
                if (MessageBox.Show("Wollen Sie den aktuellen Passport speichern?", App.Title,
                                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    bPassportSave_ItemClick(null, null);
                }
                else
                {
                    m_Changed = false;
                }
            }
        }

        /// <summary>
        /// Each panel saves its part under m_PassportID, which is still the passport that was shown
        /// even while the selection is changing.
        /// </summary>
        private void bPassportSave_ItemClick(Object sender, ItemClickEventArgs e)
        {
            int passportID = m_PassportID;

            ucPassport uPassport = (ucPassport)((DocumentPanel)dgMain.Items.ElementAt(0)).Control;
            uPassport.DoSavePassport(passportID);
            dgMain.Items.ElementAt(0).Caption = uPassport.txtPassportName.Text;

            ucPassportText uPassportText = (ucPassportText)((DocumentPanel)dgMain.Items.ElementAt(1)).Control;
            uPassportText.DoSavePassportText(passportID);

            ucPassportPicture uPassportPicture = (ucPassportPicture)((DocumentPanel)dgMain.Items.ElementAt(2)).Control;
            uPassportPicture.DoSavePassportPicture(passportID);

            // With an item selected, its text is updated and the preview redrawn. Without one, the
            // list is filled from the database again.
            if (navGroupPassport.SelectedItem != null)
            {
                navGroupPassport.SelectedItem.Content = uPassport.txtPassportName.Text;
                DrawPreview(passportID);
            }
            else
            {
                FillPassports();
            }

            m_Changed = false;
        }

        private void bPassportDelete_ItemClick(Object sender, ItemClickEventArgs e)
        {
            // After confirmation the record is deleted by the selected item's Tag and the item is
            // removed. The first remaining item is then selected, if there is one.
            if (MessageBox.Show("Wollen Sie das Passport löschen?", App.Title,
                                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                PassportRecord sp = new PassportRecord();
                int iPassport = (int)navGroupPassport.SelectedItem.Tag;
                sp.DeletePassport(iPassport);
                sp = null;
                navGroupPassport.Items.Remove(navGroupPassport.SelectedItem);
                if (navGroupPassport.Items.Count > 0)
                {
                    navGroupPassport.SelectedItemIndex = 0;
                }
            }
        }

        /// <summary>
        /// Prints the passport without the white background. Pictures and text are drawn at
        /// App.PassportOffsetX and PassportOffsetY, while the photo stays at 0, 0.
        /// </summary>
        private void bPassportPrint_ItemClick(Object sender, ItemClickEventArgs e)
        {
            DrawingVisual vsPhoto;
            DrawingVisual vsText;
            DrawingVisual vsVisual = new DrawingVisual();
            DrawingVisual vsPicture;


            ucPassport uPassport = (ucPassport)((DocumentPanel)dgMain.Items.ElementAt(0)).Control;
            vsPhoto = uPassport.DoDrawPhoto(0, 0);

            ucPassportPicture uPassportPicture = (ucPassportPicture)((DocumentPanel)dgMain.Items.ElementAt(2)).Control;
            vsPicture = uPassportPicture.DoDrawPicture(App.PassportOffsetX, App.PassportOffsetY);

            ucPassportText uPassportText = (ucPassportText)((DocumentPanel)dgMain.Items.ElementAt(1)).Control;
            vsText = uPassportText.DoDrawText(App.PassportOffsetX, App.PassportOffsetY);

            DrawingGroup dg = new DrawingGroup();

            if (vsPicture.Drawing != null)
            {
                vsPicture.Drawing.Freeze();
                dg.Children.Add(vsPicture.Drawing);
            }

            if (vsPhoto.Drawing != null)
            {                
                vsPhoto.Drawing.Freeze();
                dg.Children.Add(vsPhoto.Drawing);
            }

            if (vsText.Drawing != null)
            {
                vsText.Drawing.Freeze();
                dg.Children.Add(vsText.Drawing);                
            }

            // PrintVisual takes a Visual, so the group is rendered into a DrawingVisual first.
            using (DrawingContext dc = vsVisual.RenderOpen())
            {
                dc.DrawDrawing(dg);
            }

            // The dialog is never shown, so printing goes to its default queue. With no queue a
            // warning is shown and nothing is printed.
            PrintDialog pdPrintDialog = new PrintDialog();
            if (pdPrintDialog.PrintQueue == null)
            {
                MessageBox.Show("Kein Drucker gefunden.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // A print failure is shown as a warning message and is not rethrown.
            try
            {
                pdPrintDialog.PrintVisual(vsVisual, App.Title);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Only prompts to save. The close goes ahead whatever the answer, since e.Cancel is not
        /// set.
        /// </summary>
        private void frmPassport_Closing(Object o, System.ComponentModel.CancelEventArgs e)
        {
            AskChangeSave();
        }

        /// <summary>
        /// Copies the selected passport under a new ID (maximum plus one): first the main record,
        /// then, if the new record can be read back, each text row and each picture row with
        /// PassportID changed to the new ID. Finally a list item for the copy is added.
        /// </summary>
        private void bPassportCopy_ItemClick(Object o, ItemClickEventArgs e)
        {
            int iPassportID = (int)navGroupPassport.SelectedItem.Tag;
            int iNewPasportID = 0;

            PassportRecord sInput = new PassportRecord();
            PassportRecord sOutput = null;

            sInput.OpenReaderFor(iPassportID);
            if (sInput.ReadRecord())
            {
                iNewPasportID = sInput.GetMax() + 1;

                sOutput = new PassportRecord();
                sOutput.NewRecord = true;
                sOutput.PassportID = iNewPasportID;
                // The " (2)" suffix is four characters, so a 96-character name becomes 100. Names
                // of 97 or more characters are copied unchanged, which keeps the copy at no more
                // than 100 characters.
                if (sInput.PassportName.Length < 97)
                {
                    sOutput.PassportName = sInput.PassportName + " (2)";
                }
                else
                {
                    sOutput.PassportName = sInput.PassportName;
                }
                sOutput.PassportWidth = sInput.PassportWidth;
                sOutput.PassportHeight = sInput.PassportHeight;
                sOutput.SaveToDatabase();
            }

            sInput.CloseReader();
            // Text and picture rows are copied only if the new main record can be read back under
            // its ID.
            sOutput.OpenReaderFor(iNewPasportID);
            if (sOutput.ReadRecord())
            {
                PassportTextRecord sPsInput = new PassportTextRecord();
                PassportTextRecord sPsOutput = null;

                sPsInput.GetData(iPassportID);
                while (sPsInput.Read())
                {
                    sPsOutput = new PassportTextRecord();
                    sPsOutput.NewRecord = true;
                    sPsOutput.PassportID = iNewPasportID;
                    sPsOutput.Angle = sPsInput.Angle;
                    sPsOutput.Color = sPsInput.Color;
                    sPsOutput.Text = sPsInput.Text;
                    sPsOutput.Direction = sPsInput.Direction;
                    sPsOutput.FontBold = sPsInput.FontBold;
                    sPsOutput.FontItalic = sPsInput.FontItalic;
                    sPsOutput.FontName = sPsInput.FontName;
                    sPsOutput.FontSize = sPsInput.FontSize;
                    sPsOutput.Left = sPsInput.Left;
                    // Every other field is copied as is, including TextID; only PassportID and
                    // NewRecord differ from the source row.
                    sPsOutput.TextID = sPsInput.TextID;
                    sPsOutput.Top = sPsInput.Top;
                    sPsOutput.Save();
                    sPsOutput = null;
                }
                sPsInput.CloseReader();

                PictureStorage.PictureRecord sPpInput = new PictureStorage.PictureRecord();
                PictureStorage.PictureRecord sPpOutput = null;
                sPpInput.LoadById(iPassportID);
                while (sPpInput.ReadPassportPictureList())
                {
                    sPpOutput = new PictureStorage.PictureRecord();
                    sPpOutput.NewRecord = true;
                    sPpOutput.PassportID = iNewPasportID;
                    sPpOutput.Left = sPpInput.Left;
                    sPpOutput.Top = sPpInput.Top;
                    sPpOutput.Width = sPpInput.Width;
                    sPpOutput.Height = sPpInput.Height;
                    sPpOutput.PictureName = sPpInput.PictureName;
                    sPpOutput.Picture = sPpInput.Picture;
                    // The picture data, its name, position, size and PictureID are all taken from
                    // the source row.
                    sPpOutput.PictureID = sPpInput.PictureID;
                    sPpOutput.Save();
                    sPpOutput = null;
                }
                sPpInput.CloseReader();
            }
            sOutput.CloseReader();

            NavBarItem newPassport = new NavBarItem();
            // The item shows the name and ID taken from the copied record, so it matches what was
            // saved.
            newPassport.Content = sOutput.PassportName;
            newPassport.Tag = sOutput.PassportID;
            newPassport.ImageSource = new BitmapImage(new Uri("Properties/icon_passport.png", UriKind.Relative));
            navGroupPassport.Items.Add(newPassport);
        }
    }
}
