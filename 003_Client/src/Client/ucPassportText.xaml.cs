/*
 * Keeps an ordered, editable list of text items for a passport, shown in a grid and edited through
 * one shared set of editor controls. Buttons add, copy, delete, reorder or overwrite rows using
 * the editor values, and focusing a row copies its values back into the editors. DoGetPassportText
 * fills the list from PassportTextRecord, and DoSavePassportText replaces the stored rows with the
 * list. DoDrawText renders every item into a DrawingVisual. Each change made through a button
 * raises the bubbling DataChanged event so a containing element can react.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace Client
{
    /// <summary>
    /// Interaction logic for ucPassportText.xaml
    /// </summary>
    public partial class ucPassportText : UserControl
    {
        /// <summary>
        /// Registered once in the static constructor; it bubbles, so any ancestor element can
        /// handle DataChanged from this control.
        /// </summary>
        public static RoutedEvent DataChangedEvent;
        /// <summary>
        /// Backing store for gridText; a list index is used directly as the grid's focused row
        /// handle throughout, so the grid must show rows in list order.
        /// </summary>
        private BindingList<PassportTextData> _list = new BindingList<PassportTextData>();
        public static RoutedCommand AddCmd = new RoutedCommand();
        public static RoutedCommand MoveUpCmd = new RoutedCommand();
        public static RoutedCommand MoveDownCmd = new RoutedCommand();
        public static RoutedCommand DeleteCmd = new RoutedCommand();
        public static RoutedCommand ApplyCmd = new RoutedCommand();
        public static RoutedCommand CopyCmd = new RoutedCommand();

        static ucPassportText()
        {
            // Runs once per type, so every instance shares the same routed event identity.
            DataChangedEvent = EventManager.RegisterRoutedEvent("DataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPassportText));
        }

        public event System.Windows.RoutedEventHandler DataChanged
        {
            add { this.AddHandler(DataChangedEvent, value); }
            remove { this.RemoveHandler(DataChangedEvent, value); }
        }

        public ucPassportText()
        {
            InitializeComponent();

            gridText.ItemsSource = _list;
        }
 
        /// <summary>
        /// The arguments are ignored, which is why the button handlers can call this with nulls.
        /// </summary>
        void OnDataChanged(object sender, EditValueChangedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs();
            args.RoutedEvent = ucPassportText.DataChangedEvent;
            this.RaiseEvent(args); 
        }

        private void Add_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Caps the list at 100 rows; Apply_CanExecute checks the same limit.
            e.CanExecute = (_list.Count < 100);
        }

        private void Delete_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Needs a handle above zero, so the first row cannot be deleted through this command.
            e.CanExecute = tvText.FocusedRowHandle > 0;
        }

        private void MoveDown_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only when the focused row is not the last one, e.g. with 3 rows only handles
            // 0 and 1 qualify.
            e.CanExecute = (tvText.FocusedRowHandle >= 0 && tvText.FocusedRowHandle < _list.Count - 1);
        }

        private void Enabled_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (tvText.FocusedRowHandle >= 0);
        }

        private void Copy_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (tvText.FocusedRowHandle >= 0);
        }

        private void Apply_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (tvText.FocusedRowHandle >= 0 && _list.Count < 100);
        }

        private void npSizeEdit_Validate(object sender, ValidationEventArgs e)
        {
            // Font sizes below 1 or text that cannot be parsed fail, e.g. "0.5" and "abc" are both
            // rejected while "12" passes; double.Parse uses the current culture.
            string strText = Convert.ToString(e.Value);

            try
            {
                double dbl = double.Parse(strText);
                if (dbl < 1)
                {
                    e.IsValid = false;
                    e.ErrorContent = Strings.ERROR_FONTSIZE_SIZE;
                }
            }
            catch
            {
                e.IsValid = false;
                e.ErrorContent = Strings.ERROR_FONTSIZE_SIZE;
            }
        }

        private void txtEdit_Validate(object sender, ValidationEventArgs e)
        {
            // Null and empty text fail; text made only of spaces still passes because only the
            // length is checked.
            if (e.Value == null)
            {
                e.IsValid = false;
                e.ErrorContent = Strings.ERROR_TEXT_EMPTY;
                return;
            }

            string strText = e.Value.ToString();
    
            if (strText.Length == 0)
            {
                e.IsValid = false;
                e.ErrorContent = Strings.ERROR_TEXT_EMPTY;
            }
        }

        /// <summary>
        /// Replaces everything stored for passportID: the old rows are deleted before any insert,
        /// so an exception partway leaves only the rows saved so far.
        /// </summary>
        public void DoSavePassportText(int passportID)
        {
            PassportTextRecord db = new PassportTextRecord();

            // delete old data first
            db.DeleteData(passportID);

            for (int i = 0; i < _list.Count; i ++)

            {
                db = new PassportTextRecord();

                db.NewRecord = true;
                db.PassportID = passportID;
                // The stored TextID comes from the list position, not the in-memory TextID, so
                // saved rows are numbered 1..n in display order.
                db.TextID = i + 1;

                db.Text =_list[i].Text;
                db.FontName = _list[i].FontName ;
                db.FontSize =_list[i].FontSize ;
                db.FontBold = _list[i].FontBold;
                db.FontItalic =_list[i].FontItalic  ;
                db.Color = _list[i].Color;
                db.Left =_list[i].Left ; 
                db.Top =_list[i].Top;
                db.Direction =_list[i].Direction ;
                db.Angle = _list[i].Angle;

                db.Save();
            }

            db = null;
        }

        public void DoGetPassportText(int passportID)
        {
            // Clearing first means a failed or empty read leaves the grid empty rather than
            // showing another passport's rows.
            _list.Clear();

            PassportTextRecord db = new PassportTextRecord();
            db.GetData(passportID);

            while (db.Read())
            {
                // DirectionText is derived here because the record holds only the numeric
                // Direction: index 0 gets one label and any other value gets the other.
                _list.Add(new PassportTextData()
                {
                    TextID = db.TextID,
                    Text = db.Text,
                    FontName = db.FontName,
                    FontSize = db.FontSize,
                    FontItalic = db.FontItalic,
                    FontBold = db.FontBold,
                    Color = db.Color,
                    Left = db.Left,
                    Top = db.Top,
                    Direction = db.Direction,
                    Angle = db.Angle,
                    DirectionText = (db.Direction == 0) ? "横打" : "竖打"
                }); ;

}
            // The reader is closed after the loop; an exception inside the loop skips this call.
            db.CloseReader();

            gridText.RefreshData();
        }

        /// <summary>
        /// Renumbers TextID as position + 1 after a delete or swap, e.g. deleting the middle of
        /// rows 1,2,3 leaves 1,2.
        /// </summary>
        private void UpdateTextID()
        {
            for(int i=0;i < _list.Count;i ++)
            {
                _list[i].TextID = i+1;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Only empty text is refused here; the other editor values are read directly, so an
            // unparsable font size throws from double.Parse.
            if (txtContent.Text.Length == 0)
            {
                MessageBox.Show(Strings.ERROR_TEXT_EMPTY, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                txtContent.Focus();
                return;
            }
            _list.Add(new PassportTextData() { 
                TextID = _list.Count + 1, 
                Text = txtContent.Text,
                FontName = cmbFontName.Text,
                FontSize = double.Parse(cmbFontSize.EditValue.ToString()),
                FontItalic = chkItalic.IsChecked.Value,
                FontBold = chkBold.IsChecked.Value,
                Color = pupColor.Color.ToString(),
                Left = (double)sptLeft.Value,
                Top = (double)sptTop.Value,
                Direction = cmbDirection.SelectedIndex,
                Angle = (double)sptAngle.Value,
                DirectionText = cmbDirection.Text
            });
            gridText.RefreshData();

            // Moves focus to the newly appended row.
            tvText.FocusedRowHandle = _list.Count-1;

            OnDataChanged(null, null);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (tvText.FocusedRowHandle < 0)
            {
                MessageBox.Show(Strings.SELECT_NONE, App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

          
            if (MessageBox.Show(Strings.CONFIRM_DELETE, App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The focused handle doubles as the list index, so removing at it removes the
                // selected item.
                _list.RemoveAt(tvText.FocusedRowHandle);
                UpdateTextID();

                gridText.RefreshData();

                OnDataChanged(null, null);
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            int nRow = tvText.FocusedRowHandle;
            if (nRow< 0)
            {
                MessageBox.Show(Strings.SELECT_NONE, App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (nRow == 0)
            {
                MessageBox.Show(Strings.SELECT_UP_NONE, App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Swaps the focused item with the one above it, e.g. nRow 2 exchanges indices 1 and 2,
            // then TextIDs are renumbered to match the new order.
            PassportTextData data = new PassportTextData();
            data = _list[nRow - 1];
            _list[nRow - 1] = _list[nRow];
            _list[nRow] = data;

            UpdateTextID();
            gridText.RefreshData();

            OnDataChanged(null, null);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            int nRow = tvText.FocusedRowHandle;
            if (nRow < 0)
            {
                MessageBox.Show(Strings.SELECT_NONE, App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The last row has nothing below it to swap with, so the user is told and nothing
            // changes.
            if (nRow == _list.Count - 1)
            {
                MessageBox.Show(Strings.SELECT_DOWN_NONE, App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            PassportTextData data = new PassportTextData();
            // Mirror of btnUp_Click: swaps the focused item with the next one, e.g. nRow 0
            // exchanges indices 0 and 1.
            data = _list[nRow + 1];
            _list[nRow + 1] = _list[nRow];
            _list[nRow] = data;

            UpdateTextID();
            gridText.RefreshData();

            OnDataChanged(null, null);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // No range check here; Copy_CanExecute only enables the command when a row is focused,
            // so nRow is expected to be a valid index.
            int nRow = tvText.FocusedRowHandle;

            // Appends a field-by-field duplicate of the focused row at the end of the list rather
            // than inserting it next to the original.
            _list.Add(new PassportTextData()
            {
                TextID = _list.Count + 1,
                Text = _list[nRow].Text,
                FontName = _list[nRow].FontName,
                FontSize = _list[nRow].FontSize,
                FontItalic = _list[nRow].FontItalic,
                FontBold = _list[nRow].FontBold,
                Color = _list[nRow].Color,
                Left = _list[nRow].Left,
                Top = _list[nRow].Top,
                Direction = _list[nRow].Direction,
                Angle =_list[nRow].Angle,
                DirectionText = _list[nRow].DirectionText
            });
            gridText.RefreshData();

            OnDataChanged(null, null);
        }

        /// <summary>
        /// Overwrites every field of the focused row with the editor values; the caller relies on
        /// Apply_CanExecute for a valid nRow.
        /// </summary>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            int nRow = tvText.FocusedRowHandle;
            _list[nRow].Text = txtContent.Text;
            _list[nRow].FontName = cmbFontName.Text;
            _list[nRow].FontSize = double.Parse(cmbFontSize.EditValue.ToString());
            _list[nRow].Color = pupColor.Color.ToString();
            _list[nRow].Direction = cmbDirection.SelectedIndex;
            // Unlike btnAdd_Click, which copies the combo text, the label is picked from the
            // selected index, giving the same labels as DoGetPassportText.
            _list[nRow].DirectionText = (cmbDirection.SelectedIndex == 0) ? "横打" : "竖打";

            _list[nRow].Angle = (double)sptAngle.Value;
            _list[nRow].FontBold = chkBold.IsChecked.Value;
            _list[nRow].FontItalic = chkItalic.IsChecked.Value;
            _list[nRow].Left = (double)sptLeft.Value;
            _list[nRow].Top = (double)sptTop.Value;

            gridText.RefreshData();
            OnDataChanged(null, null);
        }

        private void tvText_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            int nRow = tvText.FocusedRowHandle;

            // The bounds check skips the no-focus handle and any handle outside the list.
            if (nRow >= 0 && nRow < _list.Count)
            {
                txtContent.Text = _list[nRow].Text;
                cmbFontName.EditValue = _list[nRow].FontName;
                cmbFontSize.EditValue = _list[nRow].FontSize.ToString();
                // Color is stored as Color.ToString() text such as "#FF000000", which
                // ColorConverter parses back into the same Color.
                pupColor.Color = (Color)ColorConverter.ConvertFromString(_list[nRow].Color);
                cmbDirection.SelectedIndex = _list[nRow].Direction;
                sptAngle.Value = (decimal)_list[nRow].Angle;
                chkBold.IsChecked = _list[nRow].FontBold;
                chkItalic.IsChecked = _list[nRow].FontItalic;
                sptLeft.Value = (decimal)_list[nRow].Left;
                sptTop.Value = (decimal)_list[nRow].Top;
            }
        }

        public DrawingVisual DoDrawText(double dblOffsetX=0, double dblOffsetY = 0)
        {
            DrawingVisual drawingVisual = new DrawingVisual();

            using (DrawingContext dc = drawingVisual.RenderOpen())
            {
                // Draws from the last item to the first so earlier rows are painted later and
                // appear on top where items overlap.
                for (int i = _list.Count - 1; i >= 0; i--)
                {
                    string strText = _list[i].Text;
                    if (_list[i].Direction == 1)
                    {
                        // Items with Direction 1 are converted with App.DoVerticalText before
                        // formatting; any other value draws the text unchanged.
                        strText = App.DoVerticalText(strText);
                    }

                    FormattedText formattedText = new FormattedText(
                        strText, System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                    FlowDirection.LeftToRight,
                    new Typeface(_list[i].FontName ),
                    32,
                    new SolidColorBrush((Color)ColorConverter.ConvertFromString(_list[i].Color)));

                    // The 32 passed to the constructor is replaced here across the whole text by
                    // the item's own size.
                    formattedText.SetFontSize(_list[i].FontSize);

                    if (_list[i].FontBold)
                        formattedText.SetFontWeight(FontWeights.Bold);
                    if (_list[i].FontItalic)
                        formattedText.SetFontStyle(FontStyles.Italic);

                    // Rotates about the same point the text is drawn at, so the text turns around
                    // its own origin; e.g. Left 10, offset 0 and App.MMperPixel 0.25 give x = 40.
                    RotateTransform rt = new RotateTransform(_list[i].Angle, (_list[i].Left + dblOffsetX) / App.MMperPixel, (_list[i].Top + dblOffsetY) / App.MMperPixel);
                    dc.PushTransform(rt);

                    dc.DrawText(formattedText, new Point((_list[i].Left + dblOffsetX) / App.MMperPixel, (_list[i].Top + dblOffsetY)/ App.MMperPixel));

                    // Pops the rotation so it applies only to this item and does not add up across
                    // the loop.
                    dc.Pop();
                }
            }

            return drawingVisual;
        }

   
 
    }
}
