/*
 * WPF user control that edits an ordered list of up to ten passport pictures, each with a bitmap,
 * file name and placement (width, height, left, top). Browsing loads a bitmap into the preview.
 * Add, apply, copy, delete and move then edit the BindingList shown in the grid, and each edit
 * raises the bubbling DataChanged event. DoGetPassportPicture fills the list from PictureStorage
 * for one passport, and DoSavePassportPicture deletes and rewrites that passport's records in list
 * order. DoDrawPicture renders the list into a DrawingVisual. The preview bitmap field and the
 * editor controls are the state shared between the browse, focus, add and apply handlers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Microsoft.Win32;

using DevExpress.Xpf.Editors;

namespace Client
{
    #region "ucPassportPicture class"
    /// <summary>
    /// Interaction logic for ucPassportPicture.xaml
    /// </summary>
    public partial class ucPassportPicture : UserControl
    {
        #region "Events"
        /// <summary>
        /// Bubbling routed event, so any ancestor element can react to edits without holding a
        /// reference to this control; OnDataChanged is the only place that raises it.
        /// </summary>
        public static readonly RoutedEvent DataChangedEvent = EventManager.RegisterRoutedEvent("DataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPassportPicture));

        public event RoutedEventHandler DataChanged
        {
            add { AddHandler(DataChangedEvent, value); }
            remove { RemoveHandler(DataChangedEvent, value); }
        }
        #endregion
        #region "Data member"
        /// <summary>
        /// Rows shown in the grid; list order is the saved order, and PictureID is kept equal to
        /// position plus one by ReArrangePictureID and by appending with Count + 1.
        /// </summary>
        private BindingList<PassportPictureData> m_dtPicture = new BindingList<PassportPictureData>();
        #endregion
        #region "Static routed commands"
        /// <summary>
        /// Static, so every instance shares these commands; each is paired by name with a
        /// CanExecute handler and an action handler below.
        /// </summary>
        public static RoutedCommand AddCmd = new RoutedCommand();
        public static RoutedCommand MoveUpCmd = new RoutedCommand();
        public static RoutedCommand MoveDownCmd = new RoutedCommand();
        public static RoutedCommand DeleteCmd = new RoutedCommand();
        public static RoutedCommand ApplyCmd = new RoutedCommand();
        public static RoutedCommand CopyCmd = new RoutedCommand();
        #endregion
        #region "Private property"
        /// <summary>
        /// Bitmap shown in the preview, set by browsing or by focusing a row and copied into a row
        /// by AddPicture or ApplyPicture; after a row is focused, this field and that row hold the
        /// same BitmapImage instance.
        /// </summary>
        private BitmapImage m_bmpPicture;
        #endregion
        #region "Constructor"
        public ucPassportPicture()
        {
            InitializeComponent();
            // The grid reads this list directly, so later edits go to m_dtPicture and are followed
            // by RefreshData.
            this.gridPicture.ItemsSource = m_dtPicture;
        }
        #endregion
        #region "Command"
        public void AddCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Caps the list at ten rows; CopyCanExecute applies the same cap.
            e.CanExecute = (m_dtPicture.Count < 10);
        }

        private void MoveUpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // FocusedRowHandle is negative when no row is focused, and row 0 has nothing above it.
            e.CanExecute = (this.tvPicture.FocusedRowHandle > 0);
        }

        private void MoveDownCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // With three rows, handles 0 and 1 enable the command and handle 2, the last row, does
            // not.
            e.CanExecute = (this.tvPicture.FocusedRowHandle >= 0 &&
                            this.tvPicture.FocusedRowHandle < (m_dtPicture.Count - 1));
        }

        private void DeleteCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.tvPicture.FocusedRowHandle >= 0);
        }

        private void ApplyCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.tvPicture.FocusedRowHandle >= 0);
        }
        
        private void CopyCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (this.tvPicture.FocusedRowHandle >= 0 &&
                            m_dtPicture.Count < 10);
        }
        #endregion
        #region "Method"
        /// <summary>
        /// Both arguments are ignored, so the edit handlers call this with nulls; RaiseEvent sets
        /// this control as the event source.
        /// </summary>
        private void OnDataChanged(object sender, EditValueChangedEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();

            eventArgs.RoutedEvent = DataChangedEvent;

            this.RaiseEvent(eventArgs);
        }

        public void DoSavePassportPicture(int passportID)
        {
            // This first record object is used only to delete every stored picture of the
            // passport, so saving replaces the set rather than merging with it.
            PictureStorage.PictureRecord mdlPassportPicture = new PictureStorage.PictureRecord();
            mdlPassportPicture.DeletePassportPicture(passportID);
            // Each row is saved as a new record with PictureID set from its index, so three rows
            // are stored as IDs 1, 2 and 3 regardless of the in-memory IDs.
            for (int i = 0; i < m_dtPicture.Count; i++)
            {
                mdlPassportPicture = new PictureStorage.PictureRecord();
                mdlPassportPicture.NewRecord = true;
                mdlPassportPicture.PassportID = passportID;
                mdlPassportPicture.PictureID = i + 1;
                mdlPassportPicture.Picture = m_dtPicture[i].Picture;
                mdlPassportPicture.PictureName = m_dtPicture[i].PictureFileName;
                mdlPassportPicture.Width = m_dtPicture[i].Width;
                mdlPassportPicture.Height = m_dtPicture[i].Height;
                mdlPassportPicture.Left = m_dtPicture[i].Left;
                mdlPassportPicture.Top = m_dtPicture[i].Top;
                mdlPassportPicture.Save();
            }
            mdlPassportPicture = null;
        }

        public void DoGetPassportPicture(int passportID)
        {
            // Cleared first so loading a passport replaces the current rows instead of appending
            // to them.
            m_dtPicture.Clear();
            PictureStorage.PictureRecord mdlPassportPicture = new PictureStorage.PictureRecord();
            mdlPassportPicture.LoadById(passportID);
            // Each true result exposes the next stored row through the record's properties; the
            // loop ends when it returns false and the reader is closed afterwards.
            while (mdlPassportPicture.ReadPassportPictureList())
            {
                m_dtPicture.Add(new PassportPictureData
                {
                    PictureID = mdlPassportPicture.PictureID,
                    Picture = mdlPassportPicture.Picture,
                    PictureFileName = mdlPassportPicture.PictureName,
                    Width = mdlPassportPicture.Width,
                    Height = mdlPassportPicture.Height,
                    Left = mdlPassportPicture.Left,
                    Top = mdlPassportPicture.Top,
                });
            }
            mdlPassportPicture.CloseReader();
            this.gridPicture.RefreshData();
        }

        private void BrowsePassportPicture(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofdPicture = new OpenFileDialog();
            ofdPicture.Title = "Open Passport Picture";
            ofdPicture.DefaultExt = ".bmp";
            ofdPicture.Filter = "(Bitmap) files (*.bmp)|*.bmp";
            // Cancelling the dialog leaves the preview and file name unchanged.
            if (ofdPicture.ShowDialog() == false) { return; }

            // This decode is used only to check the pixel size against 3840 x 2160; the image is
            // loaded again below for the preview.
            BitmapImage bmpPicture = new BitmapImage(new Uri(ofdPicture.FileName));
            if (bmpPicture.PixelWidth > 3840 || bmpPicture.PixelHeight > 2160)
            {
                MessageBox.Show("Picture width is " + bmpPicture.PixelWidth + " pixel, height is " + bmpPicture.PixelHeight + " pixel. Please choose picture which is smaller than 5x3 cm. (Width x Height)",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // SafeFileName holds the name without its folder, and that name is what AddPicture and
            // ApplyPicture store as PictureFileName.
            this.txtPassportPicture.Text = ofdPicture.SafeFileName;
            this.m_bmpPicture = new BitmapImage(new Uri(ofdPicture.FileName));
            this.imgPassportPicture.Source = this.m_bmpPicture;
        }

        private void FocusedRowChanged(object sender, DevExpress.Xpf.Grid.FocusedRowChangedEventArgs e)
        {
            int intIndex = this.tvPicture.FocusedRowHandle;
            // Skips the negative handle seen when nothing is focused and any handle past the end
            // of the list.
            if (intIndex >= 0 && intIndex < m_dtPicture.Count)
            {
                this.txtPassportPicture.Text = m_dtPicture[intIndex].PictureFileName;
                this.m_bmpPicture = m_dtPicture[intIndex].Picture;
                this.imgPassportPicture.Source = this.m_bmpPicture;
                // The spin editors hold decimal values while the rows store double, hence the
                // casts in both directions.
                this.sptWidth.Value = (decimal)m_dtPicture[intIndex].Width;
                this.sptHeight.Value = (decimal)m_dtPicture[intIndex].Height;
                this.sptLeft.Value = (decimal)m_dtPicture[intIndex].Left;
                this.sptTop.Value = (decimal)m_dtPicture[intIndex].Top;
            }
        }

        private void AddPicture(object sender, RoutedEventArgs e)
        {
            // An empty name means nothing has been browsed or focused yet. Once a row has been
            // focused the text is filled, so adding then reuses that row's bitmap with the current
            // editor values.
            if (this.txtPassportPicture.Text.Length == 0)
            {
                MessageBox.Show("Picture path is not set. Please click 'Browse' to open picture.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.cmdBrowsePassportPicture.Focus();
                return;
            }

            // Count is read before Add, so with three rows the new row gets PictureID 4, its
            // position plus one.
            m_dtPicture.Add(new PassportPictureData
            {
                PictureID = m_dtPicture.Count + 1,
                PictureFileName = this.txtPassportPicture.Text,
                Picture = this.m_bmpPicture,
                Width = (double)this.sptWidth.Value,
                Height = (double)this.sptHeight.Value,
                Left = (double)this.sptLeft.Value, 
                Top = (double)this.sptTop.Value
            });
            this.gridPicture.RefreshData();
            // Focusing the new last row makes FocusedRowChanged load its values back into the
            // editors.
            this.tvPicture.FocusedRowHandle = m_dtPicture.Count - 1;

            this.OnDataChanged(null, null);
        }

        private void DeletePicture(object sender, RoutedEventArgs e)
        {
            int intIndex = this.tvPicture.FocusedRowHandle;
            if (intIndex < 0)
            {
                MessageBox.Show("Please select picture item.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (MessageBox.Show("Are you sure you want to delete ?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // RemoveAt shifts later rows up, and renumbering keeps IDs contiguous: deleting
                // the second of four rows turns 1, 3, 4 into 1, 2, 3.
                m_dtPicture.RemoveAt(intIndex);
                ReArrangePictureID();
                this.gridPicture.RefreshData();
                
                OnDataChanged(null, null);
            }
        }

        private void MoveUpPicture(object sender, RoutedEventArgs e)
        {
            int intIndex = this.tvPicture.FocusedRowHandle;
            if (intIndex < 0)
            {
                MessageBox.Show("Please select picture item.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (intIndex == 0) 
            {
                MessageBox.Show("The first item cannot be moved up.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return; 
            }

            // Swaps the focused row with the one above through a temporary, then renumbers so IDs
            // follow the new order.
            PassportPictureData pictemp = new PassportPictureData();
            pictemp = m_dtPicture[intIndex - 1];
            m_dtPicture[intIndex - 1] = m_dtPicture[intIndex];
            m_dtPicture[intIndex] = pictemp;
            ReArrangePictureID();
            this.gridPicture.RefreshData();

            OnDataChanged(null, null);
        }

        private void MoveDownPicture(object sender, RoutedEventArgs e)
        {
            int intIndex = this.tvPicture.FocusedRowHandle;
            if (intIndex < 0)
            {
                MessageBox.Show("Please select picture item.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (intIndex == m_dtPicture.Count - 1)
            {
                MessageBox.Show("The last item cannot be moved down.",
                    App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Same swap as MoveUpPicture but with the row below; the last-row check above keeps
            // intIndex + 1 inside the list.
            PassportPictureData pictemp = new PassportPictureData();
            pictemp = m_dtPicture[intIndex + 1];
            m_dtPicture[intIndex + 1] = m_dtPicture[intIndex];
            m_dtPicture[intIndex] = pictemp;
            ReArrangePictureID();
            this.gridPicture.RefreshData();

            OnDataChanged(null, null);
        }

        private void CopyPicture(object sender, RoutedEventArgs e)
        {
            // The index is used as is; CopyCanExecute enables the command only when it is zero or
            // more and fewer than ten rows exist.
            int intIndex = this.tvPicture.FocusedRowHandle;

            // The copy is appended at the end with ID Count + 1 and refers to the same BitmapImage
            // instance as its source row.
            m_dtPicture.Add(new PassportPictureData
            {
                PictureID = m_dtPicture.Count + 1,
                Picture = m_dtPicture[intIndex].Picture,
                PictureFileName = m_dtPicture[intIndex].PictureFileName,
                Width = m_dtPicture[intIndex].Width,
                Height = m_dtPicture[intIndex].Height,
                Left = m_dtPicture[intIndex].Left,
                Top = m_dtPicture[intIndex].Top
            });
            this.gridPicture.RefreshData();

            OnDataChanged(null, null);
        }

        private void ApplyPicture(object sender, RoutedEventArgs e)
        {
            // Overwrites the focused row in place with the preview bitmap, file name and editor
            // values; its PictureID and position stay the same.
            int intIndex = this.tvPicture.FocusedRowHandle;

            m_dtPicture[intIndex].Picture = this.m_bmpPicture;
            m_dtPicture[intIndex].PictureFileName = this.txtPassportPicture.Text;
            m_dtPicture[intIndex].Width = (double)this.sptWidth.Value;
            m_dtPicture[intIndex].Height = (double)this.sptHeight.Value;
            m_dtPicture[intIndex].Left = (double)this.sptLeft.Value;
            m_dtPicture[intIndex].Top = (double)this.sptTop.Value;
            this.gridPicture.RefreshData();

            OnDataChanged(null, null);
        }

        /// <summary>
        /// Restores the rule that each PictureID equals its position plus one after rows have been
        /// removed or swapped.
        /// </summary>
        private void ReArrangePictureID()
        {
            for (int i = 0; i < m_dtPicture.Count; i++)
            {
                m_dtPicture[i].PictureID = i + 1;
            }
        }

        /// <summary>
        /// Offsets are added to Left and Top before dividing by App.MMperPixel, so they share the
        /// rows' units; with Left 10, offset 5 and MMperPixel 0.25 the image starts at x = 60.
        /// </summary>
        public DrawingVisual DoDrawPicture(double dblOffsetX = 0, double dblOffsetY = 0)
        {
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                // Draws from the last row to the first, so row 0 is drawn last and appears on top
                // wherever pictures overlap.
                for (int i = m_dtPicture.Count - 1; i >= 0; i--)
                {
                    dc.DrawImage(m_dtPicture[i].Picture, new Rect((m_dtPicture[i].Left + dblOffsetX) / App.MMperPixel, (m_dtPicture[i].Top + dblOffsetY) / App.MMperPixel, m_dtPicture[i].Width / App.MMperPixel, m_dtPicture[i].Height / App.MMperPixel));
                }
            }
            return visual;
        }
        #endregion
    }
    #endregion
    #region "PassportPictureData class"
    /// <summary>
    /// Row model shared by the grid and by the storage load and save; its plain properties raise no
    /// change notifications, which is why edits are followed by RefreshData.
    /// </summary>
    public class PassportPictureData
    {
        public int PictureID { get; set; }
        public string PictureFileName { get; set; }
        public BitmapImage Picture { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
    }
    #endregion
}
