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
            LastCaptureTime = DateTime.Now;
            CurrentFileName = ""; 
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr-TR");
            DevExpress.Xpf.Editors.EditorLocalizer.Active = new CustomDXEditorLocalizer();
            DevExpress.Utils.Localization.XtraLocalizer<DevExpress.Xpf.Core.DXMessageBoxStringId>.Active = new CustomDXMessageBoxLocalizer();
            this.InitializeComponent();
            DevExpress.Xpf.Core.ThemeManager.ApplicationThemeName = "Office2010Blue";
            webcam.LicenseCode = "YOUR_WEBCAM_LICENSE_CODE";
            LoadOptions();
        }

        private void CanExecuteWhenModified(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsModified;
        }

        private void CanExecuteWhenProjectOpen(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ProjectFile.Length > 0;
        }

        private void NewProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if (ConfirmSave() == MessageBoxResult.Cancel)
                return;
            this.groupProperity.Visibility = Visibility.Visible;
            this.bScaleSlider.IsEnabled = true;
            sptWindowWidth.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
            sptWindowHeight.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            this.chkFullScreen.IsChecked = true;
            OnWindowSizeChanged(null, null);
            chkWebcamEnabled.IsChecked = true;
            ResetControls();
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
            DoOpenProject(strFile);
        }

        private void SaveProjectClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            string strFile = "";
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
                if (App.ProjectFile.Length == 0)
                {
                    App.ConnectionProject = new SQLiteConnection("Data Source = " + strFile);
                    App.ConnectionProject.Open();
                    CreateDatabaseTables();
                    App.DoCreate2PassportTempaltes();
                }
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;    //show wait cursor
                WriteVersionRecord();
                SaveSettings();
                SaveButtons();
                SaveFieldLayouts();
                if (App.ProjectFile.Length == 0)
                {
                    App.ProjectFile = strFile;
                }
                System.Windows.Input.Mouse.OverrideCursor = null;   //show default cursor
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Prjoje yazılırken hata! Nedeni: " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            this.Title = App.Title + " - " + App.ProjectFile + " [Photo Processor]";
            IsModified = false;
        }

        private void OpenHelpClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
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
            this.imgBack.Source = null;
            this.lblTime.Visibility = Visibility.Hidden;
            BoothSettings pReport = new BoothSettings();            
            pReport.OpenReader();
            pReport.LoadRecord();                        
            frmSignin frm = new frmSignin();            
            frm.Owner = this;
            if (pReport.FullScreen)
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
                frm.Left = pReport.WindowLeft;
                frm.Top = pReport.WindowTop;
                frm.Width = pReport.WindowWidth;
                frm.Height = pReport.WindowHeight;
                frm.cvBack.Width = pReport.WindowWidth;
                frm.cvBack.Height = pReport.WindowHeight;
            }            
            frm.Topmost = true;
            pReport.CloseReader();
            pReport = null;
            frm.ShowDialog();
            frm = null;
            RenderBackground();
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
            if (chkWebcamEnabled.IsChecked.Value)
            {
                PreviewTimer.Start();
            }
        }

        private void OpenFolderClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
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
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        public void DoOpenProject(string strFile)
        {
            System.IO.FileAttributes attr = System.IO.File.GetAttributes(strFile);
            if ((attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
            {
                System.Windows.MessageBox.Show("Bu dosya (" + strFile + ") sadece okunabilir olarak ayarlandığı için açamadım!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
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
            IgnoreChanges = true;
            try
            {                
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
                    if (chkPhotoMaskEnabled.IsChecked == true && PhotoMaskBitmap != null)
                    {
                        ApplyMaskToWebcam();
                    }
                    else
                    {
                        webcam.OpacityMask = null;
                    }
                }
                if (!chkPassportPhotoEnabled.IsChecked.Value || !chkWebcamEnabled.IsChecked.Value)
                {
                    imgPassportPhoto.Visibility = Visibility.Hidden;
                    imgPassportPhoto.Source = null;                    
                }                
                if (chkVideoEnabled.IsChecked == true)
                {
                    videoPlayer.Visibility = Visibility.Visible;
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
                    if (this.cmbTimeFontName.EditValue != null)
                    {
                        this.lblTime.FontFamily = new FontFamily(this.cmbTimeFontName.EditValue.ToString());
                    }
                    ApplyTimeLayout(null,null);
                }
                this.groupProperity.Visibility = Visibility.Visible;
                this.bScaleSlider.IsEnabled = true;
                App.ProjectFile = strFile;
                this.Title = App.Title + " - " + strFile + " [Photo Processor]";
                if (chkWebcamEnabled.IsChecked.Value)
                {
                    PreviewTimer.Start();
                }
                else
                {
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
            BoothSettings pReport = new BoothSettings();
            pReport.OpenReader();
            pReport.LoadRecord();

            this.cvBack.Width = pReport.WindowWidth;
            this.cvBack.Height = pReport.WindowHeight;
            this.chkWebcamEnabled.IsChecked = pReport.WebcamEnabled;
            if (pReport.WebcamEnabled)
            {
                if (pReport.WebcamIndex < WebcamCap.CapDevice.DeviceMonikers.Length)
                {
                    this.cmbCamera.SelectedIndex = pReport.WebcamIndex;
                }
            }
            else
            {
                this.cmbCamera.SelectedIndex = -1;
            }
            this.sptWebcamLeft.EditValue = pReport.PhotoLeft;
            this.sptWebcamTop.EditValue = pReport.PhotoTop;
            this.sptWebcamWidth.EditValue = pReport.PhotoWidth;
            this.sptWebcamHeight.EditValue = pReport.PhotoHeight;
            this.sptWebcamAngle.EditValue = pReport.PhotoAngle;
            this.sptWebcamOpacity.EditValue = pReport.PhotoOpacity;
            if (pReport.ResolutionIndex < this.cmbResolution.Items.Count)
            {
                this.cmbResolution.SelectedIndex = pReport.ResolutionIndex;
            }            
            this.chkFrameEnabled.IsChecked = pReport.FrameEnabled;            
            PhotoFrameBitmap = pReport.FramePicture;
            this.sptFrameOpacity.EditValue = pReport.FrameOpacity;
            this.chkPhotoMaskEnabled.IsChecked = pReport.PhotoMaskEnabled;            
            PhotoMaskBitmap = pReport.PhotoMaskPicture;
            this.sptWindowLeft.EditValue = pReport.WindowLeft;
            this.sptWindowTop.EditValue = pReport.WindowTop;
            this.sptWindowWidth.EditValue = pReport.WindowWidth;
            this.sptWindowHeight.EditValue = pReport.WindowHeight;
            this.chkFullScreen.IsChecked = pReport.FullScreen;
            if (this.chkFullScreen.IsChecked.Value)
            {
                OnFullScreenChanged(null, null);
            }
            this.OnWindowSizeChanged(null, null);
            this.BackColor.Color = (Color)ColorConverter.ConvertFromString(pReport.BackColor);
            BackgroundBitmap = pReport.BackPicture;
            this.chkVideoEnabled.IsChecked = pReport.VideoEnabled;
            this.sptVideoLeft.EditValue = pReport.VideoLeft;
            this.sptVideoTop.EditValue = pReport.VideoTop;
            this.sptVideoWidth.EditValue = pReport.VideoWidth;
            this.sptVideoHeight.EditValue = pReport.VideoHeight;
            this.sptVideoAngle.EditValue = pReport.VideoAngle;
            this.sptVideoOpacity.EditValue = pReport.VideoOpacity;
            CurrentFileName = pReport.GetTempVideoPath();
            this.chkVideoMaskEnabled.IsChecked = pReport.VideoMaskEnabled;
            VideoMaskBitmap = pReport.VideoMaskPicture;
            this.chkTimeEnabled.IsChecked = pReport.TimeEnabled;
            this.cmbTimeFormat.EditValue = pReport.TimeFormat;
            this.sptTimeLeft.EditValue = pReport.TimeLeft;
            this.sptTimeTop.EditValue = pReport.TimeTop;
            this.sptTimeAngle.EditValue = pReport.TimeAngle;
            this.cmbTimeFontName.EditValue = pReport.TimeFontName;
            this.cmbTimeFontSize.EditValue = pReport.TimeFontSize;
            this.chkTimeFontBold.IsChecked = pReport.TimeFontBold;
            this.chkTimeFontItalic.IsChecked = pReport.TimeFontItalic;
            this.TimeColor.Color = (Color)ColorConverter.ConvertFromString(pReport.TimeColor);
            this.chkWriteEnabled.IsChecked = pReport.WriteEnabled;
            this.cmbStylusTip.SelectedIndex = pReport.StylusTip;
            this.sptWriteWidth.EditValue = pReport.WriteWidth;
            this.sptWriteHeight.EditValue = pReport.WriteHeight;
            this.WriteColor1.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor1);
            this.WriteColor2.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor2);
            this.WriteColor3.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor3);
            this.WriteColor4.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor4);
            this.WriteColor5.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor5);
            this.WriteColor6.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor6);
            this.WriteColor7.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor7);
            this.WriteColor8.Color = (Color)ColorConverter.ConvertFromString(pReport.WriteColor8);
            this.cmbDefaultWriteColorIndex.SelectedIndex = pReport.DefaultWriteColorIndex;            
            this.sptJpegQualityPhoto.EditValue = pReport.PhotoJpegQuality;
            this.sptJpegQualityWindow.EditValue = pReport.WindowJpegQuality;            
            this.chkPhotoFileRequired.IsChecked = pReport.PhotoFileRequired;
            this.chkWindowFileRequired.IsChecked = pReport.WindowFileRequired;
            this.chkInkFileRequired.IsChecked = pReport.InkFileRequired;
            this.optQueryInput.IsChecked = (pReport.InputMode == 0 ? true : false);
            this.chkSaveSuccessfullMessage.IsChecked = pReport.SaveSuccessfullMessage; 
            this.chkPassportPhotoEnabled.IsChecked = pReport.PassportPhotoEnabled;
            pReport.CloseReader();
        }
    }
}
