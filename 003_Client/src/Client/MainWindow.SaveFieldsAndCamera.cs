/*
 * Saves the ten on-screen field designs and handles the window's load and close, the creation of
 * the project tables and the webcam setup. SaveFieldLayouts calls DeleteAll, then reads the editor
 * controls of slots 1 to 10 into one new FieldRecord per slot and saves each one. On load, two
 * timers are built, and then either a project is opened, with capture started when a server
 * address is set, or a samples window may be shown. Choosing a camera restarts the device, fills
 * the resolution list and starts a 100 ms poll. When the webcam reports a frame rate, the poll
 * stops and the view is set up. PreviewTimer, whenever it runs, fires once after two seconds and
 * rebuilds the device at the chosen resolution.
 */
using Client.Properties;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.NavBar;
using FieldSettings;
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlTypes;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Client
{
    public partial class MainWindow : Window
    {
        #region DesignLayout

        /// <summary>
        /// Writes the current design of all ten field slots as records. Each slot is read from its
        /// own set of controls whose names end in the slot number (chkField1, sptFieldLeft1,
        /// txtHeader1 and so on) and is keyed by the matching App.FieldIDn. A new slot needs its
        /// own block here, with the same property list.
        /// </summary>
        private void SaveFieldLayouts()
        {
            double fontSize; // a font size box that holds no number keeps the size its field or header shows
            // A throwaway record is created only to call DeleteAll, which runs before any slot is
            // saved, so the new records go in after it.
            FieldRecord field = new FieldRecord();
            field.DeleteAll();
            field = null;

            // Slot 1. NewRecord is set on every block, so Save is called on a record marked new
            // rather than one loaded from storage.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID1; // INT
            // IsChecked is a nullable bool, and .Value throws InvalidOperationException if a check
            // box is ever left in the indeterminate (null) state, so these boxes must stay
            // two-state.
            field.FieldEnabled = chkField1.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull1.IsChecked.Value; // BOOLEAN
            // Spinner values are cast to int, which truncates toward zero: a left position of 12.7
            // is stored as 12, and -3.9 as -3.
            field.FieldLeft = (int)sptFieldLeft1.Value; // INT
            field.FieldTop = (int)sptFieldTop1.Value; // INT
            field.FieldWidth = (int)sptFieldWidth1.Value; // INT
            field.FieldHeight = (int)sptFieldHeight1.Value; // INT
            // The colour is stored as the text that the WPF Color's ToString produces, not as
            // separate channel numbers.
            field.BorderColor = FieldBorderColor1.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness1.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius1.Value; // INT
            // Opacity is the one geometry value kept as a double, so fractional settings such as
            // 0.35 keep their precision instead of being cut to 0.
            field.FieldOpacity = (double)sptFieldOpacity1.Value; // REAL
            // Every slot stores the same empty string here. No control is read for the back
            // colour.
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor1.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName1.Text; // TEXT
            // TryParse uses the current culture. For example, "12.5" typed in the box is stored as
            // 12.5, while "" or "large" fails and stores the size the text box is showing now.
            field.FieldFontSize = double.TryParse(cmbFieldFontSize1.Text, out fontSize) ? fontSize : txtField1.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold1.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic1.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader1.IsChecked.Value; // BOOLEAN
            // The header text is saved exactly as typed, including an empty string when the header
            // box is blank.
            field.HeaderText = txtHeader1.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft1.Value; // INT
            field.HeaderTop = (int)sptHeaderTop1.Value; // INT
            field.HeaderColor = HeaderColor1.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName1.Text; // TEXT
            // This uses the same fallback as the field font, but the fallback comes from the
            // header TextBlock tbHeader1, not from the field box.
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize1.Text, out fontSize) ? fontSize : tbHeader1.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold1.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic1.IsChecked.Value; // BOOLEAN
            // Saving right after the properties are set, and then nulling the variable, means each
            // slot gets a fresh object. No values are carried over from the previous slot.
            field.Save();
            field = null;

            // Slot 2 repeats the slot 1 mapping with the controls ending in 2 and App.FieldID2.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID2; // INT
            field.FieldEnabled = chkField2.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull2.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft2.Value; // INT
            field.FieldTop = (int)sptFieldTop2.Value; // INT
            field.FieldWidth = (int)sptFieldWidth2.Value; // INT
            field.FieldHeight = (int)sptFieldHeight2.Value; // INT
            field.BorderColor = FieldBorderColor2.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness2.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius2.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity2.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor2.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName2.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize2.Text, out fontSize) ? fontSize : txtField2.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold2.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic2.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader2.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader2.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft2.Value; // INT
            field.HeaderTop = (int)sptHeaderTop2.Value; // INT
            field.HeaderColor = HeaderColor2.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName2.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize2.Text, out fontSize) ? fontSize : tbHeader2.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold2.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic2.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 3 uses the same mapping with the controls ending in 3 and App.FieldID3.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID3; // INT
            field.FieldEnabled = chkField3.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull3.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft3.Value; // INT
            field.FieldTop = (int)sptFieldTop3.Value; // INT
            field.FieldWidth = (int)sptFieldWidth3.Value; // INT
            field.FieldHeight = (int)sptFieldHeight3.Value; // INT
            field.BorderColor = FieldBorderColor3.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness3.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius3.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity3.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor3.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName3.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize3.Text, out fontSize) ? fontSize : txtField3.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold3.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic3.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader3.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader3.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft3.Value; // INT
            field.HeaderTop = (int)sptHeaderTop3.Value; // INT
            field.HeaderColor = HeaderColor3.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName3.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize3.Text, out fontSize) ? fontSize : tbHeader3.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold3.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic3.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 4 uses the same mapping with the controls ending in 4 and App.FieldID4.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID4; // INT
            field.FieldEnabled = chkField4.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull4.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft4.Value; // INT
            field.FieldTop = (int)sptFieldTop4.Value; // INT
            field.FieldWidth = (int)sptFieldWidth4.Value; // INT
            field.FieldHeight = (int)sptFieldHeight4.Value; // INT
            field.BorderColor = FieldBorderColor4.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness4.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius4.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity4.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor4.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName4.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize4.Text, out fontSize) ? fontSize : txtField4.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold4.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic4.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader4.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader4.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft4.Value; // INT
            field.HeaderTop = (int)sptHeaderTop4.Value; // INT
            field.HeaderColor = HeaderColor4.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName4.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize4.Text, out fontSize) ? fontSize : tbHeader4.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold4.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic4.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 5 uses the same mapping with the controls ending in 5 and App.FieldID5.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID5; // INT
            field.FieldEnabled = chkField5.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull5.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft5.Value; // INT
            field.FieldTop = (int)sptFieldTop5.Value; // INT
            field.FieldWidth = (int)sptFieldWidth5.Value; // INT
            field.FieldHeight = (int)sptFieldHeight5.Value; // INT
            field.BorderColor = FieldBorderColor5.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness5.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius5.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity5.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor5.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName5.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize5.Text, out fontSize) ? fontSize : txtField5.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold5.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic5.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader5.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader5.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft5.Value; // INT
            field.HeaderTop = (int)sptHeaderTop5.Value; // INT
            field.HeaderColor = HeaderColor5.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName5.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize5.Text, out fontSize) ? fontSize : tbHeader5.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold5.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic5.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 6 uses the same mapping with the controls ending in 6 and App.FieldID6.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID6; // INT
            field.FieldEnabled = chkField6.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull6.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft6.Value; // INT
            field.FieldTop = (int)sptFieldTop6.Value; // INT
            field.FieldWidth = (int)sptFieldWidth6.Value; // INT
            field.FieldHeight = (int)sptFieldHeight6.Value; // INT
            field.BorderColor = FieldBorderColor6.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness6.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius6.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity6.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor6.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName6.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize6.Text, out fontSize) ? fontSize : txtField6.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold6.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic6.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader6.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader6.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft6.Value; // INT
            field.HeaderTop = (int)sptHeaderTop6.Value; // INT
            field.HeaderColor = HeaderColor6.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName6.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize6.Text, out fontSize) ? fontSize : tbHeader6.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold6.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic6.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 7 uses the same mapping with the controls ending in 7 and App.FieldID7.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID7; // INT
            field.FieldEnabled = chkField7.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull7.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft7.Value; // INT
            field.FieldTop = (int)sptFieldTop7.Value; // INT
            field.FieldWidth = (int)sptFieldWidth7.Value; // INT
            field.FieldHeight = (int)sptFieldHeight7.Value; // INT
            field.BorderColor = FieldBorderColor7.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness7.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius7.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity7.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor7.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName7.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize7.Text, out fontSize) ? fontSize : txtField7.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold7.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic7.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader7.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader7.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft7.Value; // INT
            field.HeaderTop = (int)sptHeaderTop7.Value; // INT
            field.HeaderColor = HeaderColor7.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName7.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize7.Text, out fontSize) ? fontSize : tbHeader7.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold7.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic7.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 8 uses the same mapping with the controls ending in 8 and App.FieldID8.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID8; // INT
            field.FieldEnabled = chkField8.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull8.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft8.Value; // INT
            field.FieldTop = (int)sptFieldTop8.Value; // INT
            field.FieldWidth = (int)sptFieldWidth8.Value; // INT
            field.FieldHeight = (int)sptFieldHeight8.Value; // INT
            field.BorderColor = FieldBorderColor8.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness8.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius8.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity8.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor8.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName8.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize8.Text, out fontSize) ? fontSize : txtField8.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold8.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic8.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader8.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader8.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft8.Value; // INT
            field.HeaderTop = (int)sptHeaderTop8.Value; // INT
            field.HeaderColor = HeaderColor8.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName8.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize8.Text, out fontSize) ? fontSize : tbHeader8.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold8.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic8.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 9 uses the same mapping with the controls ending in 9 and App.FieldID9.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID9; // INT
            field.FieldEnabled = chkField9.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull9.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft9.Value; // INT
            field.FieldTop = (int)sptFieldTop9.Value; // INT
            field.FieldWidth = (int)sptFieldWidth9.Value; // INT
            field.FieldHeight = (int)sptFieldHeight9.Value; // INT
            field.BorderColor = FieldBorderColor9.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness9.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius9.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity9.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor9.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName9.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize9.Text, out fontSize) ? fontSize : txtField9.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold9.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic9.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader9.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader9.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft9.Value; // INT
            field.HeaderTop = (int)sptHeaderTop9.Value; // INT
            field.HeaderColor = HeaderColor9.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName9.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize9.Text, out fontSize) ? fontSize : tbHeader9.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold9.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic9.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;

            // Slot 10 is the last block, with the controls ending in 10 and App.FieldID10. Its
            // font fallbacks read txtField10 and tbHeader10.
            field = new FieldRecord();
            field.NewRecord = true;
            field.FieldID = App.FieldID10; // INT
            field.FieldEnabled = chkField10.IsChecked.Value; // BOOLEAN
            field.FieldNotNull = chkFieldNotNull10.IsChecked.Value; // BOOLEAN
            field.FieldLeft = (int)sptFieldLeft10.Value; // INT
            field.FieldTop = (int)sptFieldTop10.Value; // INT
            field.FieldWidth = (int)sptFieldWidth10.Value; // INT
            field.FieldHeight = (int)sptFieldHeight10.Value; // INT
            field.BorderColor = FieldBorderColor10.Color.ToString(); // TEXT                
            field.BorderThickness = (int)sptFieldBorderThickness10.Value; // INT
            field.CornerRadius = (int)sptFieldCornerRadius10.Value; // INT
            field.FieldOpacity = (double)sptFieldOpacity10.Value; // REAL
            field.FieldBackColor = ""; // TEXT
            field.FieldForeColor = FieldForeColor10.Color.ToString(); // TEXT
            field.FieldFontName = cmbFieldFontName10.Text; // TEXT
            field.FieldFontSize = double.TryParse(cmbFieldFontSize10.Text, out fontSize) ? fontSize : txtField10.FontSize; // REAL
            field.FieldFontBold = chkFieldFontBold10.IsChecked.Value; // BOOLEAN
            field.FieldFontItalic = chkFieldFontItalic10.IsChecked.Value; // BOOLEAN
            field.HeaderVisible = chkHeader10.IsChecked.Value; // BOOLEAN
            field.HeaderText = txtHeader10.Text; // TEXT
            field.HeaderLeft = (int)sptHeaderLeft10.Value; // INT
            field.HeaderTop = (int)sptHeaderTop10.Value; // INT
            field.HeaderColor = HeaderColor10.Color.ToString(); // TEXT
            field.HeaderFontName = cmbHeaderFontName10.Text; // TEXT
            field.HeaderFontSize = double.TryParse(cmbHeaderFontSize10.Text, out fontSize) ? fontSize : tbHeader10.FontSize; // REAL
            field.HeaderFontBold = chkHeaderFontBold10.IsChecked.Value; // BOOLEAN
            field.HeaderFontItalic = chkHeaderFontItalic10.IsChecked.Value; // BOOLEAN
            field.Save();
            field = null;
        }

        #endregion

        #region UserEvents

        /// <summary>
        /// Runs once the window has loaded, so the named controls exist. It builds both timers
        /// without starting them and then picks between opening a project and showing samples.
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The dock layout manager is made visible at this point, after the window has finished
            // loading.
            dockLayoutManager.Visibility = Visibility.Visible;

            // Both timers are bound to this window's Dispatcher, so their Tick handlers run on the
            // UI thread and can touch controls directly.
            StatusTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            // The status timer ticks every 300 ms into UpdateTimeLabel once it is started
            // somewhere else.
            StatusTimer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            StatusTimer.Tick += new EventHandler(UpdateTimeLabel);

            PreviewTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            // This is 2000 ms, but OnResolutionTimerTick stops the timer on its first tick. Each
            // start therefore gives a single delayed rebuild two seconds later, not a repeating
            // one.
            PreviewTimer.Interval = new TimeSpan(0, 0, 0, 0, 2000);
            PreviewTimer.Tick += new EventHandler(OnResolutionTimerTick);

            // A project path must be longer than four characters to be opened. A four-character
            // name such as "a.db" is treated the same as no project.
            if (App.ProjectFile.Length > 4)
            {
                DoOpenProject(App.ProjectFile);
                if (App.ServerIP.Length > 0)
                {
                    // Capture starts with null sender and arguments, so StartCaptureClick must not
                    // depend on either. It runs only after the project has been opened on the line
                    // above.
                    StartCaptureClick(null, null);
                }
            }
            else
            {
                // The setting is compared as an exact string, so "yes" or "YES" does not show the
                // samples window.
                if (Client.Properties.Settings.Default.ShowSamples == "Yes")
                {
                    frmSamples frm = new frmSamples();
                    {
                        // Setting Owner before Show keeps the samples window above this one and
                        // closes it with this window. Show returns at once, so loading does not
                        // wait on it.
                        frm.Owner = this;
                        frm.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Closes the shared project connection only when it is open, so a window closed before any
        /// project was opened does not touch a closed or unopened connection.
        /// </summary>
        private void OnWindowClosed(object sender, RoutedEventArgs e)
        {
            if (App.ConnectionProject.State == ConnectionState.Open) App.ConnectionProject.Close();
        }

        #endregion        

        #region FormFunctions

        /// <summary>
        /// Runs seven SQL statements against App.ConnectionProject, which must already be open.
        /// Each statement is fetched by number from StringLookup.ResourceStrings. The statements
        /// run in order, and an exception from any one stops the rest from running.
        /// </summary>
        private void CreateDatabaseTables()
        {
            string strSql;

            strSql = StringLookup.ResourceStrings.GetString(13982);
            // The first four statements each get a new SQLiteCommand on the same connection.
            var cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();

            strSql = StringLookup.ResourceStrings.GetString(18346);
            cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();

            strSql = StringLookup.ResourceStrings.GetString(18476);
            cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();

            strSql = StringLookup.ResourceStrings.GetString(18840);
            cmd = new SQLiteCommand(App.ConnectionProject);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();

            // From here on, the fourth command object is reused: only CommandText changes before
            // each of the last three executions.
            strSql = StringLookup.ResourceStrings.GetString(586);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();

            strSql = StringLookup.ResourceStrings.GetString(1132);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();

            strSql = StringLookup.ResourceStrings.GetString(1790);
            cmd.CommandText = strSql;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Handles a camera choice. It returns early when the combo is cleared. Otherwise it points
        /// the webcam at the chosen device, lists its resolutions, and starts a 100 ms poll that
        /// finishes setup once frames arrive.
        /// </summary>
        private void OnCameraChanged(object sender, EditValueChangedEventArgs e)
        {
            if (cmbCamera.EditValue == null) return;

            // Capture the Video
            if (webcam.Device == null)
            {
                // Without an existing device, one is created with an empty moniker. The real
                // moniker is assigned a few lines below, after the frame rate is reset.
                webcam.Device = new WebcamCap.CapDevice("");
            }
            else
            {
                // An existing device is only stopped here, not disposed, and is then reused with
                // the new moniker.
                webcam.Device.Stop();
            }
            // The frame rate is reset to 0 because OnFramerateTimerTick waits for it to become
            // positive. Without this, a rate left over from the previous camera would end the poll
            // before the new one delivers frames.
            webcam.Framerate = 0;

            webcam.Device.MonikerString = cmbCamera.EditValue.ToString();

            // The capture clock is restarted from the moment the camera was switched.
            LastCaptureTime = DateTime.Now;

            cmbResolution.Items.Clear();

            // Each resolution is listed as "XxY", which is the form OnResolutionTimerTick splits
            // on 'x' and parses back into two integers. A 640 by 480 entry appears as "640x480".
            var dr = webcam.Device.DeviceResolutions();
            int uIndex = 0;
            for (int a = 0; a < dr.Length; a++)
            {
                cmbResolution.Items.Add(dr[a].X.ToString() + "x" + dr[a].Y.ToString());
                // Prefers 640x480 when the device offers it and otherwise falls back to the first
                // entry. For example, with 320x240, 640x480 and 1280x720 listed, uIndex ends as 1.
                // If the size appeared twice, the later index would win.
                if (dr[a].X == 640.00f && dr[a].Y == 480.00f)
                {
                    uIndex = a;
                }
            }
            cmbResolution.SelectedIndex = uIndex;

            // Any poll from an earlier camera change is stopped before the new timer is made, so
            // only one poll at a time calls OnFramerateTimerTick.
            if (CaptureTimer != null) CaptureTimer.Stop();
            CaptureTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            CaptureTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            CaptureTimer.Tick += new EventHandler(OnFramerateTimerTick);
            // Polls every 100 ms. OnFramerateTimerTick stops and clears this timer once the webcam
            // reports a frame rate above zero.
            CaptureTimer.Start();

            RenderPassportPhoto();
            // IgnoreChanges lets code that sets the camera programmatically avoid marking the
            // project modified. Only a user-driven change sets IsModified.
            if (!IgnoreChanges) IsModified = true;
        }


        #endregion        

        #region Timers

        /// <summary>
        /// One-shot handler behind PreviewTimer. It stops the timer at once, then replaces the
        /// webcam device with a new one set to the resolution chosen in cmbResolution.
        /// </summary>
        private void OnResolutionTimerTick(object sender, EventArgs e)
        {
            // The null check lets a tick that arrives before PreviewTimer has been created do
            // nothing.
            if (PreviewTimer == null) return;
            PreviewTimer.Stop();

            string strResolution = "";
            int x = 0, y = 0;

            // When no resolution is selected, the handler ends here with the timer already stopped
            // and the current device untouched.
            if (cmbResolution.EditValue != null)
            {
                strResolution = cmbResolution.EditValue.ToString();
                // For example, "1280x720" splits into "1280" and "720", giving x = 1280 and y =
                // 720. Int32.Parse throws if either part is not a plain integer.
                var tmp = strResolution.Split('x');
                x = Int32.Parse(tmp[0]);
                y = Int32.Parse(tmp[1]);

                if (webcam.Device != null)
                {
                    // The old device is stopped and disposed before a new one is assigned, so two
                    // devices never hold the camera at once.
                    webcam.Device.Stop();
                    webcam.Device.Dispose();
                }

                webcam.Device = new WebcamCap.CapDevice("");

                // The resolution is set on the fresh device before its moniker is assigned. The
                // camera itself is read again from cmbCamera, so that combo must also have a value
                // here.
                webcam.Device.SetResolution(x, y);
                webcam.Device.MonikerString = cmbCamera.EditValue.ToString();
            }
        }

        /// <summary>
        /// Poll handler behind CaptureTimer. It does nothing until the webcam reports a frame rate
        /// above zero, then finishes camera setup once and retires the timer.
        /// </summary>
        private void OnFramerateTimerTick(object sender, EventArgs e)
        {
            // After the setup below sets CaptureTimer to null, any tick still queued returns here
            // instead of repeating the setup.
            if (CaptureTimer == null) return;

            if (webcam.Framerate > 0)
            {
                // The timer is stopped first so that a slow setup cannot overlap with a second
                // pass.
                CaptureTimer.Stop();
                ApplyWebcamTransform();
                // IgnoreChanges is raised only for the OnResolutionChanged call. It is the same
                // flag OnCameraChanged checks before setting IsModified, and it is lowered again
                // right after the call.
                IgnoreChanges = true;
                OnResolutionChanged(null, null);
                IgnoreChanges = false;

                // The webcam control is shown only after frames are flowing and the transform and
                // resolution have been applied.
                webcam.Visibility = Visibility.Visible;
                CaptureTimer = null;
                // The photo is rendered again here as well as in OnCameraChanged, so the view
                // reflects the camera once it is delivering frames.
                RenderPassportPhoto();
            }
        }

        #endregion        
    }
}
