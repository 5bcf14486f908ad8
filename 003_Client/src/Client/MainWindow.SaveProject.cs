/*
 * Saves the editor's project state from the window's controls. ConfirmSave asks whether unsaved
 * changes should be kept and hands the actual save to SaveProjectClick, treating a still-set
 * IsModified afterwards as a failed save. WriteVersionRecord stores a version string, and
 * SaveSettings copies each settings control into one booth settings record. SaveButtons replaces
 * the stored button rows with six freshly built ones, one per on-screen button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Core;

using ComboBoxEdit = DevExpress.Xpf.Editors.ComboBoxEdit;

namespace Client
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Returns No straight away when IsModified is false, so callers can go ahead without a
        /// prompt; otherwise the result is the user's choice, adjusted by the outcome of the save.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MessageBoxResult ConfirmSave()
        {
            var result = MessageBoxResult.No;
            if (IsModified)
            {
                // The prompt text comes from the resource string table and offers Yes, No and
                // Cancel.
                result = MessageBox.Show(StringLookup.ResourceStrings.GetString(13942), App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    // Runs the normal save handler with null sender and arguments. If IsModified
                    // is still true afterwards, the save did not complete, so Yes is turned into
                    // Cancel and the caller stops instead of losing the changes.
                    SaveProjectClick(null, null);
                    if (IsModified)
                    {
                        result = MessageBoxResult.Cancel;
                    }
                }
                // Choosing No discards the changes, so clearing the flag keeps later checks from
                // asking again.
                if (result == MessageBoxResult.No)
                {
                    IsModified = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes a new version record; the config reader is opened first and closed in the finally
        /// block, even when Save throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteVersionRecord()
        {
            Persistence.VersionRecord version = new Persistence.VersionRecord();
            version.OpenConfigReader();
            try
            {
                version.NewRecord = true;
                // The stored version text is taken from the resource string table, not from the
                // project itself.
                version.Version = StringLookup.ResourceStrings.GetString(13972);
                version.Save();
            }
            finally
            {
                version.CloseReader();
            }
            version = null;
        }

        /// <summary>
        /// Builds one settings record from the current control values and saves it with a single
        /// SaveRecord call at the end, so nothing is written if any read or parse before that
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveSettings()
        {
            PhotoBooth.BoothSettings settings = new PhotoBooth.BoothSettings();
            // With no project file path set, the record is flagged as new; once a project file
            // exists, the existing record is saved instead.
            if (App.ProjectFile.Length == 0)
            {
                settings.NewRecord = true;
            }
            else
            {
                settings.NewRecord = false;
            }
            // Password, save folder, photo rotation, theme selection and seat guide are written as
            // fixed blank or off values, whatever the window shows.
            settings.Password = "";
            settings.SaveFolder = "";
            settings.BackPicture = BackgroundBitmap;
            settings.BackColor = BackColor.Color.ToString();
            // Each check box must hold true or false here, because reading Value on a null
            // nullable bool throws InvalidOperationException.
            settings.FullScreen = chkFullScreen.IsChecked.Value;
            // Spin edit values are cast to int, which drops the fraction toward zero, so 120.9 is
            // stored as 120.
            settings.WindowLeft = (int)sptWindowLeft.Value;
            settings.WindowTop = (int)sptWindowTop.Value;
            settings.WindowWidth = (int)sptWindowWidth.Value;
            settings.WindowHeight = (int)sptWindowHeight.Value;
            settings.WebcamEnabled = chkWebcamEnabled.IsChecked.Value;
            settings.WebcamIndex = cmbCamera.SelectedIndex;
            int width = 0;
            int height = 0;
            // The selected text is split on 'x', so "1280x720" gives width 1280 and height 720.
            // With no selection the size stays 0 by 0 and the index stored below is -1.
            if (cmbResolution.SelectedIndex >= 0)
            {
                string resolution = cmbResolution.EditValue.ToString();
                string[] parts = resolution.Split('x');
                width = int.Parse(parts[0]);
                height = int.Parse(parts[1]);
            }
            settings.ResolutionWidth = width;
            settings.ResolutionHeight = height;
            settings.ResolutionIndex = cmbResolution.SelectedIndex;
            settings.PhotoLeft = (int)sptWebcamLeft.Value;
            settings.PhotoTop = (int)sptWebcamTop.Value;
            settings.PhotoWidth = (int)sptWebcamWidth.Value;
            settings.PhotoHeight = (int)sptWebcamHeight.Value;
            settings.PhotoAngle = (double)sptWebcamAngle.Value;
            settings.PhotoOpacity = (double)sptWebcamOpacity.Value;
            settings.PhotoRotationEnabled = false;
            settings.PhotoRotationMaxAngle = 0;
            settings.PhotoMaskEnabled = chkPhotoMaskEnabled.IsChecked.Value;
            settings.PhotoMaskPicture = PhotoMaskBitmap;
            settings.FrameEnabled = chkFrameEnabled.IsChecked.Value;
            settings.FramePicture = PhotoFrameBitmap;
            settings.FrameOpacity = (double)sptFrameOpacity.Value;
            settings.TimeEnabled = chkTimeEnabled.IsChecked.Value;
            settings.TimeFormat = cmbTimeFormat.Text;
            settings.TimeColor = TimeColor.Color.ToString();
            settings.TimeFontName = cmbTimeFontName.Text;
            // The font size text must parse as a number under the current culture; any other text
            // makes double.Parse throw FormatException and aborts the whole save.
            settings.TimeFontSize = double.Parse(cmbTimeFontSize.Text);
            settings.TimeFontBold = chkTimeFontBold.IsChecked.Value;
            settings.TimeFontItalic = chkTimeFontItalic.IsChecked.Value;
            settings.TimeLeft = (int)sptTimeLeft.Value;
            settings.TimeTop = (int)sptTimeTop.Value;
            settings.TimeAngle = (double)sptTimeAngle.Value;
            settings.SelectThemeEnabled = false;
            settings.ThemeFile = "";
            settings.VideoEnabled = chkVideoEnabled.IsChecked.Value;
            // The video file stored is whatever CurrentFileName holds when the save runs.
            settings.VideoFile = CurrentFileName;
            settings.VideoLeft = (int)sptVideoLeft.Value;
            settings.VideoTop = (int)sptVideoTop.Value;
            settings.VideoWidth = (int)sptVideoWidth.Value;
            settings.VideoHeight = (int)sptVideoHeight.Value;
            settings.VideoAngle = (double)sptVideoAngle.Value;
            settings.VideoOpacity = (double)sptVideoOpacity.Value;
            settings.VideoMaskEnabled = chkVideoMaskEnabled.IsChecked.Value;
            settings.VideoMaskPicture = VideoMaskBitmap;
            settings.WriteEnabled = chkWriteEnabled.IsChecked.Value;
            settings.WriteWidth = (int)sptWriteWidth.Value;
            settings.WriteHeight = (int)sptWriteHeight.Value;
            settings.StylusTip = cmbStylusTip.SelectedIndex;
            // Colors are stored as their ToString text, a hex string such as "#FFFF0000" for
            // opaque red.
            settings.WriteColor1 = WriteColor1.Color.ToString();
            settings.WriteColor2 = WriteColor2.Color.ToString();
            settings.WriteColor3 = WriteColor3.Color.ToString();
            settings.WriteColor4 = WriteColor4.Color.ToString();
            settings.WriteColor5 = WriteColor5.Color.ToString();
            settings.WriteColor6 = WriteColor6.Color.ToString();
            settings.WriteColor7 = WriteColor7.Color.ToString();
            settings.WriteColor8 = WriteColor8.Color.ToString();
            settings.DefaultWriteColorIndex = cmbDefaultWriteColorIndex.SelectedIndex;
            settings.SeatGuideEnabled = false;
            settings.PhotoJpegQuality = (int)sptJpegQualityPhoto.Value;
            settings.WindowJpegQuality = (int)sptJpegQualityWindow.Value;
            settings.PhotoFileRequired = chkPhotoFileRequired.IsChecked.Value;
            settings.WindowFileRequired = chkWindowFileRequired.IsChecked.Value;
            settings.InkFileRequired = chkInkFileRequired.IsChecked.Value;
            // The two input options are stored as one number: 0 when the query option is checked,
            // 1 otherwise.
            settings.InputMode = optQueryInput.IsChecked.Value ? 0 : 1;
            settings.SaveSuccessfullMessage = chkSaveSuccessfullMessage.IsChecked.Value;
            settings.PassportPhotoEnabled = chkPassportPhotoEnabled.IsChecked.Value;
            settings.SaveRecord();
            settings = null;
        }

        /// <summary>
        /// Replaces the whole stored button set: DeleteAll runs first, then six rows are inserted
        /// with NewRecord set. Without the delete, saving twice would leave duplicate rows for the
        /// same button IDs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveButtons()
        {
            Storage.ButtonRecord button = new Storage.ButtonRecord();
            button.DeleteAll();
            button = null;
            // Each button uses a new record object, so no field carries over from the previous
            // button.
            button = new Storage.ButtonRecord();
            button.NewRecord = true;
            // The row is keyed by the App button ID; its picture, visibility, position, opacity
            // and animation come from that button's own group of controls.
            button.ButtonID = App.CaptureButtonID;
            button.Picture = CaptureButtonBitmap;
            button.Visible = chkCaptureButton.IsChecked.Value;
            button.Left = (int)sptCaptureButtonLeft.Value;
            button.Top = (int)sptCaptureButtonTop.Value;
            button.Opacity = (double)sptCaptureButtonOpacity.Value;
            // The animation style is passed as the selected combo index, -1 when nothing is
            // selected.
            button.SetAnimationStyle(cmbAnimationCaptureButton.SelectedIndex);
            button.SaveRecord();
            button = null;
            button = new Storage.ButtonRecord();
            button.NewRecord = true;
            // Recapture button row, filled the same way as the capture button from its own
            // controls.
            button.ButtonID = App.RecaptureButtonID;
            button.Picture = RecaptureButtonBitmap;
            button.Visible = chkRecaptureButton.IsChecked.Value;
            button.Left = (int)sptRecaptureButtonLeft.Value;
            button.Top = (int)sptRecaptureButtonTop.Value;
            button.Opacity = (double)sptRecaptureButtonOpacity.Value;
            button.SetAnimationStyle(cmbAnimationRecaptureButton.SelectedIndex);
            button.SaveRecord();
            button = null;
            button = new Storage.ButtonRecord();
            button.NewRecord = true;
            // Write color button row, filled the same way from its own controls.
            button.ButtonID = App.WriteColorButtonID;
            button.Picture = WriteColorButtonBitmap;
            button.Visible = chkWriteColorButton.IsChecked.Value;
            button.Left = (int)sptWriteColorButtonLeft.Value;
            button.Top = (int)sptWriteColorButtonTop.Value;
            button.Opacity = (double)sptWriteColorButtonOpacity.Value;
            button.SetAnimationStyle(cmbAnimationWriteColorButton.SelectedIndex);
            button.SaveRecord();
            button = null;
            button = new Storage.ButtonRecord();
            button.NewRecord = true;
            // Rewrite button row, filled the same way from its own controls.
            button.ButtonID = App.RewriteButtonID;
            button.Picture = RewriteButtonBitmap;
            button.Visible = chkRewriteButton.IsChecked.Value;
            button.Left = (int)sptRewriteButtonLeft.Value;
            button.Top = (int)sptRewriteButtonTop.Value;
            button.Opacity = (double)sptRewriteButtonOpacity.Value;
            button.SetAnimationStyle(cmbAnimationRewriteButton.SelectedIndex);
            button.SaveRecord();
            button = null;
            button = new Storage.ButtonRecord();
            button.NewRecord = true;
            // Save button row, filled the same way from its own controls.
            button.ButtonID = App.SaveButtonID;
            button.Picture = SaveButtonBitmap;
            button.Visible = chkSaveButton.IsChecked.Value;
            button.Left = (int)sptSaveButtonLeft.Value;
            button.Top = (int)sptSaveButtonTop.Value;
            button.Opacity = (double)sptSaveButtonOpacity.Value;
            button.SetAnimationStyle(cmbAnimationSaveButton.SelectedIndex);
            button.SaveRecord();
            button = null;
            button = new Storage.ButtonRecord();
            button.NewRecord = true;
            // Query button row; it is the last of the six rows inserted after DeleteAll.
            button.ButtonID = App.QueryButtonID;
            button.Picture = QueryButtonBitmap;
            button.Visible = chkQueryButton.IsChecked.Value;
            button.Left = (int)sptQueryButtonLeft.Value;
            button.Top = (int)sptQueryButtonTop.Value;
            button.Opacity = (double)sptQueryButtonOpacity.Value;
            button.SetAnimationStyle(cmbAnimationQueryButton.SelectedIndex);
            button.SaveRecord();
            button = null;
        }
    }
}
