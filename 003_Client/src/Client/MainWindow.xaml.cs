/*
 * Main editor window of a photo booth designer that keeps its projects as SQLite files. The New,
 * Open and Save handlers move a project between the shared App.ConnectionProject and the property
 * controls: DoOpenProject fills the controls through LoadSettingsToUi, and Save writes them back,
 * creating the database on the first save. IsModified and App.ProjectFile hold the editing state
 * and drive the command CanExecute handlers and the ConfirmSave prompts. StartCaptureClick shuts
 * down the live preview, shows the capture window modally with the stored window layout, and then
 * restarts the preview.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using PhotoBooth;

namespace Client
{
    public partial class MainWindow : System.Windows.Window
    {

        public MainWindow()
        {
            // Both fields are set before InitializeComponent, so they already hold values when the
            // controls start raising events. CurrentFileName starts empty and later holds the
            // video path that DoOpenProject and StartCaptureClick play.
            LastCaptureTime = DateTime.Now;
            CurrentFileName = ""; 
            // Switches the UI thread to Turkish culture before any control exists. Number and date
            // formatting in the editors then follows that culture, and the localizers below are
            // assigned before the controls are created.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
            DevExpress.Xpf.Editors.EditorLocalizer.Active = new CustomDXEditorLocalizer();
            DevExpress.Utils.Localization.XtraLocalizer<DevExpress.Xpf.Core.DXMessageBoxStringId>.Active = new CustomDXMessageBoxLocalizer();
            this.InitializeComponent();
            // The theme is applied after InitializeComponent, so the controls it restyles already
            // exist.
            DevExpress.Xpf.Core.ThemeManager.ApplicationThemeName = "Office2010Blue";
            webcam.LicenseCode = "YOUR_WEBCAM_LICENSE_CODE";
            // Options load last because they are written into controls that InitializeComponent
            // has just created.
            LoadOptions();
        }

        private void CanExecuteWhenModified(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Commands bound to this handler, such as Save, are enabled only while there are
            // unsaved changes.
            e.CanExecute = IsModified;
        }

        private void CanExecuteWhenProjectOpen(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // A project counts as open once App.ProjectFile holds a non-empty path. An empty path
            // means nothing has been saved or opened yet.
            e.CanExecute = App.ProjectFile.Length > 0;
        }

        private void NewProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Cancel at the save prompt leaves the current project untouched. Any other answer
            // carries on and overwrites the controls with defaults.
            if (ConfirmSave() == MessageBoxResult.Cancel)
                return;
            this.groupProperity.Visibility = Visibility.Visible;
            this.bScaleSlider.IsEnabled = true;
            // A new project defaults to a full-screen booth at the primary monitor's resolution.
            // OnWindowSizeChanged is then run by hand so the canvas follows the new size.
            sptWindowWidth.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
            sptWindowHeight.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            this.chkFullScreen.IsChecked = true;
            OnWindowSizeChanged(null, null);
            chkWebcamEnabled.IsChecked = true;
            ResetControls();
            // Each of the six booth buttons gets its default image from the application resources.
            // The Image control is sized to the bitmap's pixel dimensions, so a 200x80 pixel image
            // gives a 200x80 control.
            CaptureButtonBitmap = new BitmapImage(new Uri("pack://application:,,,/img/buttons/button_capture_on.png"));
            imgCaptureButton.Source = CaptureButtonBitmap;
            imgCaptureButton.Width = CaptureButtonBitmap.PixelWidth;
            imgCaptureButton.Height = CaptureButtonBitmap.PixelHeight;
            RecaptureButtonBitmap = new BitmapImage(new Uri("pack://application:,,,/img/buttons/button_recapture_on.png"));
            imgRecaptureButton.Source = RecaptureButtonBitmap;
            imgRecaptureButton.Width = RecaptureButtonBitmap.PixelWidth;
            imgRecaptureButton.Height = RecaptureButtonBitmap.PixelHeight;
            WriteColorButtonBitmap = new BitmapImage(new Uri("pack://application:,,,/img/buttons/button_writecolor_on.png"));
            imgWriteColorButton.Source = WriteColorButtonBitmap;
            imgWriteColorButton.Width = WriteColorButtonBitmap.PixelWidth;
            imgWriteColorButton.Height = WriteColorButtonBitmap.PixelHeight;
            RewriteButtonBitmap = new BitmapImage(new Uri("pack://application:,,,/img/buttons/button_rewrite_on.png"));
            imgRewriteButton.Source = RewriteButtonBitmap;
            imgRewriteButton.Width = RewriteButtonBitmap.PixelWidth;
            imgRewriteButton.Height = RewriteButtonBitmap.PixelHeight;
            SaveButtonBitmap = new BitmapImage(new Uri("pack://application:,,,/img/buttons/button_save_on.png"));
            imgSaveButton.Source = SaveButtonBitmap;
            imgSaveButton.Width = SaveButtonBitmap.PixelWidth;
            imgSaveButton.Height = SaveButtonBitmap.PixelHeight;
            QueryButtonBitmap = new BitmapImage(new Uri("pack://application:,,,/img/buttons/button_query_on.png"));
            imgQueryButton.Source = QueryButtonBitmap;
            imgQueryButton.Width = QueryButtonBitmap.PixelWidth;
            imgQueryButton.Height = QueryButtonBitmap.PixelHeight;
        }

        private void OpenProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // The save prompt comes first, so a cancel there never shows the file dialog.
            if (ConfirmSave() == MessageBoxResult.Cancel)
                return;
            String strFile = "";
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = "Proje Açın";
            dlg.DefaultExt = ".ppr";
            dlg.Filter = "Photo Processor Projeleri (.ppr)|*.ppr";
            if (dlg.ShowDialog() == false)
                return;
            strFile = dlg.FileName;
            // DoOpenProject checks the file and prompts to save again itself, because it is public
            // and can be called without this dialog.
            DoOpenProject(strFile);
        }

        private void SaveProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            string strFile = "";
            // With no project file yet, Save behaves as Save As: it picks a path, releases the
            // current connection and removes any existing file so that a fresh database is built.
            if (App.ProjectFile.Length == 0)
            {
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.DefaultExt = ".ppr";
                dlg.Filter = "Photo Processor Projeleri (.ppr)|*.ppr";
                dlg.AddExtension = true;
                dlg.ValidateNames = true;
                dlg.FileName = "project.ppr";
                dlg.OverwritePrompt = true;
                dlg.Title = "Proje için dosya seçin";
                if (dlg.ShowDialog() == false)
                    return;
                strFile = dlg.FileName;
                // Errors while closing the old connection are swallowed so they cannot block
                // creating the new file.
                try
                {
                    if (App.ConnectionProject.State == ConnectionState.Open)
                    {
                        App.ConnectionProject.Close();
                    }
                }
                catch
                {
                }
                FileInfo fInfo = new FileInfo(strFile);
                // SQLite would open an existing file as it stands, with its old tables. The file
                // is therefore deleted, which OverwritePrompt has already let the user confirm. If
                // the delete fails, the save stops with a message.
                if (fInfo.Exists)
                {
                    try
                    {
                        fInfo.Delete();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(strFile + " dosyası silinemedi! Nedeni: " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
            }
            try
            {
                // Only a first save creates the schema and the default passport templates. Later
                // saves write into the already open project connection.
                if (App.ProjectFile.Length == 0)
                {
                    App.ConnectionProject = new SQLiteConnection("Data Source = " + strFile);
                    App.ConnectionProject.Open();
                    CreateDatabaseTables();
                    App.DoCreate2PassportTempaltes();
                }
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;    //show wait cursor
                // Version, settings, buttons and field layouts are written in this order, after
                // the wait cursor is shown.
                WriteVersionRecord();
                SaveSettings();
                SaveButtons();
                SaveFieldLayouts();
                // App.ProjectFile is set only after every write succeeds. A failed first save
                // leaves it empty, so the next Save asks for a path again.
                if (App.ProjectFile.Length == 0)
                {
                    App.ProjectFile = strFile;
                }
                System.Windows.Input.Mouse.OverrideCursor = null;   //show default cursor
            }
            catch (Exception ex)
            {
                // The cursor is restored on the error path as well, otherwise it would stay as the
                // wait cursor after the message box.
                System.Windows.Input.Mouse.OverrideCursor = null;   //show default cursor
                System.Windows.MessageBox.Show("Prjoje yazılırken hata! Nedeni: " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The title and the cleared IsModified flag are reached only when the save succeeded.
            this.Title = App.Title + " - " + App.ProjectFile + " [Photo Processor]";
            IsModified = false;
        }

        private void OpenHelpClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Opens the help page in the system's default handler for the address.
            System.Diagnostics.Process.Start("http://www.product.example");
        }

        private void AboutClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            AboutWindow frm = new AboutWindow();
            frm.Owner = this;
            frm.ShowDialog();
        }

        private void ExitClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Closing goes through the window's normal close path rather than ending the process
            // directly.
            this.Close();
        }

        private void StartCaptureClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            //confirm save
            if (ConfirmSave() == MessageBoxResult.Cancel)
                return;
            //close webcam
            if (webcam.Device != null)
            {
                // The webcam device is stopped, disposed and cleared before the capture window
                // opens, which releases the camera while that window runs. The video and the clock
                // timer are stopped for the same span.
                webcam.Device.Stop();
                webcam.Device.Dispose();
                webcam.Device = null;
            }
            //close player
            if (this.videoPlayer.Source != null)
            {
                this.videoPlayer.Stop();
                this.videoPlayer.Close();
            }
            //stop timer
            if (StatusTimer != null)
            {
                StatusTimer.Stop();
            }
            // The background image and the clock label are cleared while the capture window is
            // shown. RenderBackground and the timer restart below bring them back.
            this.imgBack.Source = null;
            this.lblTime.Visibility = Visibility.Hidden;
            // The capture window's position and size come from the stored project settings, not
            // from the editor's controls, so unsaved edits do not affect this run.
            BoothSettings settings = new BoothSettings();            
            settings.OpenReader();
            settings.LoadRecord();                        
            frmSignin frm = new frmSignin();            
            frm.Owner = this;
            // Full screen places the window at the origin with the primary monitor's pixel size.
            // Otherwise the stored window rectangle is used, and the canvas always matches the
            // window.
            if (settings.FullScreen)
            {
                frm.Left = 0;
                frm.Top = 0;
                frm.Width = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                frm.Height = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
                frm.cvBack.Width = frm.Width;
                frm.cvBack.Height = frm.Height;
            }
            else
            {
                frm.Left = settings.WindowLeft;
                frm.Top = settings.WindowTop;
                frm.Width = settings.WindowWidth;
                frm.Height = settings.WindowHeight;
                frm.cvBack.Width = settings.WindowWidth;
                frm.cvBack.Height = settings.WindowHeight;
            }            
            frm.Topmost = true;
            // The settings reader is closed before the modal dialog, so it is not held open while
            // capture runs.
            settings.CloseReader();
            settings = null;
            // ShowDialog blocks until the capture window closes. Everything after it restores the
            // editor preview.
            frm.ShowDialog();
            frm = null;
            RenderBackground();
            // The video resumes only when video is enabled, a source is set and the file at
            // CurrentFileName still exists.
            if (chkVideoEnabled.IsChecked == true)
            {
                if (this.videoPlayer.Source != null)
                {
                    if (File.Exists(CurrentFileName))
                    {
                        this.videoPlayer.Play();
                    }
                }
            }
            if (chkTimeEnabled.IsChecked == true)
            {
                //time label
                StatusTimer.Start();
                lblTime.Visibility = Visibility.Visible;
            }
            // The webcam preview restarts through PreviewTimer after the device was released
            // above.
            if (chkWebcamEnabled.IsChecked.Value)
            {
                PreviewTimer.Start();
            }
        }

        private void OpenFolderClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Builds the path of help\Default.htm in the folder of the running assembly. Any
            // failure to launch it is ignored without a message.
            string strFile = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            strFile += "\\help\\Default.htm";
            try
            {
                System.Diagnostics.Process.Start(strFile);
            }
            catch
            {
            }
        }

        private void OpenWebsiteClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Opens the web address in the system's default handler.
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        public void DoOpenProject(string strFile)
        {
            // A read-only project is refused before anything else, because opening it would
            // replace the current session with a file that the later saves could not write.
            System.IO.FileAttributes attr = System.IO.File.GetAttributes(strFile);
            if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
            {
                System.Windows.MessageBox.Show("Bu dosya (" + strFile + ") sadece okunabilir olarak ayarlandığı için açamadım!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // After a confirmed save, the session is reset and the old connection closed. From
            // this point the previous project is no longer loaded, even if the new one fails to
            // open.
            if (ConfirmSave() == MessageBoxResult.Cancel)
                return;
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;    //show wait cursor
            ResetSession();
            try
            {
                if (App.ConnectionProject.State == ConnectionState.Open)
                {
                    App.ConnectionProject.Close();
                }
            }
            catch
            {
            }           
            // IgnoreChanges stays true while the controls are filled from the file and is cleared
            // in finally. This happens whether the load succeeds or throws.
            IgnoreChanges = true;
            try
            {                
                // The new connection must be open before DoAlterTables and the loaders run, since
                // they follow it. The scale slider is reset to 1 so the layout loads at its true
                // size.
                App.ConnectionProject = new SQLiteConnection("Data Source = " + strFile);
                App.ConnectionProject.Open();
                this.bScaleSlider.EditValue = "1";
                //alter tables
                App.DoAlterTables();
                //set properties
                LoadSettingsToUi();
                LoadButtons();
                LoadFieldLayouts();
                RenderBackground();
                //webcam
                if (chkWebcamEnabled.IsChecked == true)
                {
                    ApplyWebcamLayout(null,null);
                    // The frame is shown only when the frame is enabled. The photo mask goes on
                    // the frame only when the mask is enabled and a mask bitmap was loaded.
                    // Otherwise OpacityMask is set to null, so a mask from a previous project does
                    // not stay on.
                    if (chkFrameEnabled.IsChecked == true)
                    {
                        imgPhotoFrame.Source = PhotoFrameBitmap;
                        imgPhotoFrame.Visibility = Visibility.Visible;
                        ApplyFrameOpacity(null, null);
                        if (chkPhotoMaskEnabled.IsChecked == true && PhotoMaskBitmap != null)
                        {
                            ApplyMaskToFrame();
                        }
                        else
                        {
                            imgPhotoFrame.OpacityMask = null;
                        }
                    }
                    else
                    {
                        imgPhotoFrame.Visibility = Visibility.Hidden;
                    }
                    // The webcam gets the same mask test as the frame, and is cleared in the same
                    // way when the test fails.
                    if (chkPhotoMaskEnabled.IsChecked == true && PhotoMaskBitmap != null)
                    {
                        ApplyMaskToWebcam();
                    }
                    else
                    {
                        webcam.OpacityMask = null;
                    }
                }
                // The passport photo is hidden and emptied when either passport photos or the
                // webcam is off, since it depends on both.
                if (!chkPassportPhotoEnabled.IsChecked.Value || !chkWebcamEnabled.IsChecked.Value)
                {
                    imgPassportPhoto.Visibility = Visibility.Hidden;
                    imgPassportPhoto.Source = null;                    
                }                
                if (chkVideoEnabled.IsChecked == true)
                {
                    videoPlayer.Visibility = Visibility.Visible;
                    // CurrentFileName was set from the project's temp video path in
                    // LoadSettingsToUi. The player starts before the layout and the optional mask
                    // are applied.
                    videoPlayer.Source = new Uri(CurrentFileName);
                    videoPlayer.Play();
                    ApplyVideoLayout(null,null);
                    if (chkVideoMaskEnabled.IsChecked == true)
                    {
                        ApplyVideoMask();
                    }
                }
                if (chkTimeEnabled.IsChecked == true)
                {
                    // The clock label takes the stored font only when a font name is present.
                    // Otherwise it keeps its current font, and the layout is applied either way.
                    if (this.cmbTimeFontName.EditValue != null)
                    {
                        this.lblTime.FontFamily = new FontFamily(this.cmbTimeFontName.EditValue.ToString());
                    }
                    ApplyTimeLayout(null,null);
                }
                this.groupProperity.Visibility = Visibility.Visible;
                this.bScaleSlider.IsEnabled = true;
                // App.ProjectFile and the title change only after everything has loaded. A failure
                // leaves them as they were, even though the connection now points at the new file.
                App.ProjectFile = strFile;
                this.Title = App.Title + " - " + strFile + " [Photo Processor]";
                if (chkWebcamEnabled.IsChecked.Value)
                {
                    PreviewTimer.Start();
                }
                else
                {
                    // With the webcam disabled, the preview is hidden and any running device is
                    // stopped, disposed and cleared so that the camera is released.
                    webcam.Visibility = Visibility.Hidden;
                    if (webcam.Device != null)
                    {
                        webcam.Device.Stop();
                        webcam.Device.Dispose();
                        webcam.Device = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors are reported in a message box and swallowed. The finally block still
                // restores the cursor and IgnoreChanges.
                System.Windows.MessageBox.Show("Proje yüklenirken hata!\nNedeni: " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;   //show default cursor
                IgnoreChanges = false;
            }
        }

        private void LoadSettingsToUi()
        {
            // Reads the single settings record and copies every stored value into its control. The
            // reader is closed in finally even when a conversion throws, and the exception then
            // reaches DoOpenProject's handler.
            BoothSettings settings = new BoothSettings();
            settings.OpenReader();
            try
            {
                settings.LoadRecord();

                // The design canvas takes the stored window size so that the layout matches the
                // booth window.
                this.cvBack.Width = settings.WindowWidth;
                this.cvBack.Height = settings.WindowHeight;
                this.chkWebcamEnabled.IsChecked = settings.WebcamEnabled;
                if (settings.WebcamEnabled)
                {
                    // The stored camera index is applied only if that many capture devices are
                    // present. With two devices a stored index of 2 fails the test, and the
                    // previous selection stays. A disabled webcam clears the selection to -1.
                    if (settings.WebcamIndex < WebcamCap.CapDevice.DeviceMonikers.Length)
                    {
                        this.cmbCamera.SelectedIndex = settings.WebcamIndex;
                    }
                }
                else
                {
                    this.cmbCamera.SelectedIndex = -1;
                }
                this.sptWebcamLeft.EditValue = settings.PhotoLeft;
                this.sptWebcamTop.EditValue = settings.PhotoTop;
                this.sptWebcamWidth.EditValue = settings.PhotoWidth;
                this.sptWebcamHeight.EditValue = settings.PhotoHeight;
                this.sptWebcamAngle.EditValue = settings.PhotoAngle;
                this.sptWebcamOpacity.EditValue = settings.PhotoOpacity;
                // The resolution index has the same guard: if it is out of range, the current
                // selection is kept.
                if (settings.ResolutionIndex < this.cmbResolution.Items.Count)
                {
                    this.cmbResolution.SelectedIndex = settings.ResolutionIndex;
                }            
                this.chkFrameEnabled.IsChecked = settings.FrameEnabled;            
                // The frame and mask bitmaps go into fields, not controls. DoOpenProject applies
                // them after this method returns.
                PhotoFrameBitmap = settings.FramePicture;
                this.sptFrameOpacity.EditValue = settings.FrameOpacity;
                this.chkPhotoMaskEnabled.IsChecked = settings.PhotoMaskEnabled;            
                PhotoMaskBitmap = settings.PhotoMaskPicture;
                this.sptWindowLeft.EditValue = settings.WindowLeft;
                this.sptWindowTop.EditValue = settings.WindowTop;
                this.sptWindowWidth.EditValue = settings.WindowWidth;
                this.sptWindowHeight.EditValue = settings.WindowHeight;
                this.chkFullScreen.IsChecked = settings.FullScreen;
                // OnFullScreenChanged runs only when full screen is on, and OnWindowSizeChanged
                // always runs after it. The handlers are called by hand because they are wired to
                // control events.
                if (this.chkFullScreen.IsChecked.Value)
                {
                    OnFullScreenChanged(null, null);
                }
                this.OnWindowSizeChanged(null, null);
                // Colours are stored as strings. ColorConverter.ConvertFromString throws on text
                // it cannot parse, which aborts the rest of this load.
                this.BackColor.Color = (Color)ColorConverter.ConvertFromString(settings.BackColor);
                BackgroundBitmap = settings.BackPicture;
                this.chkVideoEnabled.IsChecked = settings.VideoEnabled;
                this.sptVideoLeft.EditValue = settings.VideoLeft;
                this.sptVideoTop.EditValue = settings.VideoTop;
                this.sptVideoWidth.EditValue = settings.VideoWidth;
                this.sptVideoHeight.EditValue = settings.VideoHeight;
                this.sptVideoAngle.EditValue = settings.VideoAngle;
                this.sptVideoOpacity.EditValue = settings.VideoOpacity;
                // CurrentFileName receives the video path that the video player plays in
                // DoOpenProject and StartCaptureClick.
                CurrentFileName = settings.GetTempVideoPath();
                this.chkVideoMaskEnabled.IsChecked = settings.VideoMaskEnabled;
                VideoMaskBitmap = settings.VideoMaskPicture;
                this.chkTimeEnabled.IsChecked = settings.TimeEnabled;
                this.cmbTimeFormat.EditValue = settings.TimeFormat;
                this.sptTimeLeft.EditValue = settings.TimeLeft;
                this.sptTimeTop.EditValue = settings.TimeTop;
                this.sptTimeAngle.EditValue = settings.TimeAngle;
                this.cmbTimeFontName.EditValue = settings.TimeFontName;
                this.cmbTimeFontSize.EditValue = settings.TimeFontSize;
                this.chkTimeFontBold.IsChecked = settings.TimeFontBold;
                this.chkTimeFontItalic.IsChecked = settings.TimeFontItalic;
                this.TimeColor.Color = (Color)ColorConverter.ConvertFromString(settings.TimeColor);
                this.chkWriteEnabled.IsChecked = settings.WriteEnabled;
                // The stylus tip and the default write colour are stored as list indexes and
                // applied without a range check.
                this.cmbStylusTip.SelectedIndex = settings.StylusTip;
                this.sptWriteWidth.EditValue = settings.WriteWidth;
                this.sptWriteHeight.EditValue = settings.WriteHeight;
                this.WriteColor1.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor1);
                this.WriteColor2.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor2);
                this.WriteColor3.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor3);
                this.WriteColor4.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor4);
                this.WriteColor5.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor5);
                this.WriteColor6.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor6);
                this.WriteColor7.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor7);
                this.WriteColor8.Color = (Color)ColorConverter.ConvertFromString(settings.WriteColor8);
                this.cmbDefaultWriteColorIndex.SelectedIndex = settings.DefaultWriteColorIndex;            
                this.sptJpegQualityPhoto.EditValue = settings.PhotoJpegQuality;
                this.sptJpegQualityWindow.EditValue = settings.WindowJpegQuality;            
                this.chkPhotoFileRequired.IsChecked = settings.PhotoFileRequired;
                this.chkWindowFileRequired.IsChecked = settings.WindowFileRequired;
                this.chkInkFileRequired.IsChecked = settings.InkFileRequired;
                // Input mode 0 selects query input. Any other value leaves that option unchecked.
                this.optQueryInput.IsChecked = (settings.InputMode == 0 ? true : false);
                this.chkSaveSuccessfullMessage.IsChecked = settings.SaveSuccessfullMessage; 
                this.chkPassportPhotoEnabled.IsChecked = settings.PassportPhotoEnabled;
            }
            finally
            {
                // Closing here releases the settings reader on both the success path and the error
                // path.
                settings.CloseReader();
            }
        }
    }
}
