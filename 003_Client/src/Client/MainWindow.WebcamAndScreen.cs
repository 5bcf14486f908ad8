/*
 * Event handlers that configure a preview canvas: a webcam feed with an optional photo frame and
 * mask, a background image and colour, a clock label, a video player with its own mask, and an
 * image for the capture button. Each handler reads the current editor values (spin editors, check
 * boxes, combo boxes) and applies them straight to the preview elements. Loaded bitmaps are held
 * in fields such as PhotoMaskBitmap, PhotoFrameBitmap and VideoMaskBitmap so that later layout or
 * toggle changes can rebuild the brushes from them. Most handlers make their visual change first
 * and then set IsModified only when IgnoreChanges is false, while the browse and clear handlers
 * set IsModified unconditionally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

using System.Data.SQLite;
using Microsoft.Win32;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MessageBox = System.Windows.MessageBox;
using Color = System.Windows.Media.Color;
using DataFormat = System.Windows.DataFormat;

namespace Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Webcam setup
        /// <summary>
        /// Switches the capture resolution by replacing the webcam device. The combo value is
        /// expected as "WIDTHxHEIGHT": "640x480" splits on 'x' into 640 and 480. A value with no
        /// 'x' leaves a single element, so reading parts[1] throws.
        /// </summary>
        private void OnResolutionChanged(object sender, EditValueChangedEventArgs e)
        {
            if(IgnoreChanges)
                return;
            if(cmbResolution.EditValue == null)
                return;
            if(cmbResolution.EditValue.ToString().Length < 0)
                return;

            // Resolution changes within one second of LastCaptureTime are dropped. For example, a
            // change 400 ms after a capture returns here and leaves the device untouched.
            TimeSpan elapsed = DateTime.Now - LastCaptureTime;
            if(elapsed.TotalMilliseconds < 1000)
                return;

            int width = 0;
            int height = 0;
            string resolution = cmbResolution.EditValue.ToString();
            string[] parts;
            parts = resolution.Split(new Char[] { 'x' });
            width = Int32.Parse(parts[0]);
            height = Int32.Parse(parts[1]);
            // The old device is stopped and disposed before a new one is built. The resolution and
            // moniker are set on the new instance. When no device exists, no new one is created,
            // but the passport photo is still re-rendered.
            if (webcam.Device != null)
            {
                webcam.Device.Stop();
                webcam.Device.Dispose();
                webcam.Device = new WebcamCap.CapDevice("");
                webcam.Device.SetResolution(width, height);
                webcam.Device.MonikerString = cmbCamera.EditValue.ToString();
            }

            RenderPassportPhoto();
            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        /// <summary>
        /// Shows or hides the webcam preview. Turning it on also ensures a camera is selected,
        /// brings back the frame overlay if frames are enabled, and reapplies layout.
        /// </summary>
        private void OnWebcamEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            bool? isChecked = chkWebcamEnabled.IsChecked;
            if(isChecked.Value)
            {
                webcam.Visibility = Visibility.Visible;
                // Picks the first camera only when the list has an entry and nothing is selected
                // yet, so an existing choice is kept.
                if(cmbCamera.GetDisplayValue(0) != null && cmbCamera.SelectedIndex < 0)
                    cmbCamera.SelectedIndex = 0;

                if(chkFrameEnabled.IsChecked.Value)
                {
                    imgPhotoFrame.Source = PhotoFrameBitmap;
                    imgPhotoFrame.Visibility = Visibility.Visible;
                    // Null arguments are passed because ApplyFrameOpacity and ApplyWebcamLayout
                    // ignore sender and event args.
                    ApplyFrameOpacity(null, null);
                }

                ApplyWebcamLayout(null, null);
            }
            else
            {
                webcam.Visibility = Visibility.Hidden;
                // Disabling the webcam also hides the frame, whatever chkFrameEnabled says.
                imgPhotoFrame.Visibility = Visibility.Hidden;
            }

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        /// <summary>
        /// Copies position, size, opacity and angle from the spin editors onto the webcam element,
        /// then rebuilds its transform and re-renders the passport photo.
        /// </summary>
        private void ApplyWebcamLayout(object sender, RoutedEventArgs e)
        {
            webcam.SetLeft((double)sptWebcamLeft.Value);
            webcam.SetTop((double)sptWebcamTop.Value);
            webcam.Width = (double)sptWebcamWidth.Value;
            webcam.Height = (double)sptWebcamHeight.Value;
            // The spin value is a transparency percentage: 25 gives an opacity of 1.0 - 0.25 =
            // 0.75, and 0 keeps it fully opaque.
            webcam.Opacity = 1.0 - (double)sptWebcamOpacity.Value / 100.0;
            ApplyWebcamTransform();
            RenderPassportPhoto();
        }
        private void ApplyWebcamTransform()
        {
            // The old transform is cleared and a fresh group is built, so repeated calls never
            // stack transforms.
            webcam.RenderTransform = null;
            TransformGroup transforms = new TransformGroup();
            // Mirrors the feed vertically. The translate by Height moves it back into its box:
            // with Height 480, a point at y=0 maps to -0 and then 480, and y=480 maps to -480 and
            // then 0. The rotation is applied last, about the element's top-left corner.
            transforms.Children.Add(new ScaleTransform(1, -1));
            transforms.Children.Add(new TranslateTransform(0, webcam.Height));
            transforms.Children.Add(new RotateTransform((double)sptWebcamAngle.Value));
            webcam.RenderTransform = transforms;
            transforms = null;
            // The frame gets the same rotation but no vertical flip.
            imgPhotoFrame.RenderTransform = new RotateTransform((double)sptWebcamAngle.Value);

            // Rebuilding the webcam mask here follows the passport-photo check box: the mask is
            // reapplied only when that box is unchecked.
            if(!chkPassportPhotoEnabled.IsChecked.Value)
                ApplyMaskToWebcam();
        }
        /// <summary>
        /// Applies or removes the photo mask on the webcam and the frame. Applying needs both the
        /// check box and a loaded mask bitmap. Removing clears both masks at once.
        /// </summary>
        private void OnPhotoMaskEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            bool? isChecked = chkPhotoMaskEnabled.IsChecked;
            if(isChecked.Value && PhotoMaskBitmap != null)
            {
                ApplyMaskToWebcam();
                if (chkFrameEnabled.IsChecked.Value)
                    ApplyMaskToFrame();
            }
            else
            {
                webcam.OpacityMask = null;
                imgPhotoFrame.OpacityMask = null;
            }

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void BrowseMaskImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = @"Select altering photo mask";
            dialog.DefaultExt = ".png";
            dialog.Filter = "png files (*.png)|*.png";
            if(dialog.ShowDialog() == false)
                return;

            // ApplyMaskToWebcam checks the enable box itself, but ApplyMaskToFrame only checks for
            // a bitmap. So the frame receives the new mask here whatever the check boxes say.
            PhotoMaskBitmap = new BitmapImage(new Uri(dialog.FileName));
            ApplyMaskToWebcam();
            ApplyMaskToFrame();

            IsModified = true;
        }
        /// <summary>
        /// Builds the webcam opacity mask from PhotoMaskBitmap. It does nothing unless the mask is
        /// enabled and a bitmap is loaded.
        /// </summary>
        private void ApplyMaskToWebcam()
        {
            if(!chkPhotoMaskEnabled.IsChecked.Value || PhotoMaskBitmap == null)
                return;
            
            // The mask lives in the element's local space, so the webcam's ScaleTransform(1, -1)
            // flips it too. Pre-flipping the bitmap here cancels that out, and the mask shows
            // upright over the mirrored feed.
            var trans = new ScaleTransform(1.0, -1.0);
            TransformedBitmap tb = new TransformedBitmap();
            tb.BeginInit();
            tb.Source = PhotoMaskBitmap;
            tb.Transform = trans;
            tb.EndInit();
            // Stretch.Fill stretches the mask to the element's full size, ignoring aspect ratio.
            var ptb = new ImageBrush(tb) { Stretch = Stretch.Fill };
            webcam.OpacityMask = ptb;
        }
        private void BrowseBackgroundImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = @"Select background";
            dialog.DefaultExt = ".jpg";
            dialog.Filter = "All Support files (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
            if(dialog.ShowDialog() == false)
                return;

            // The image is decoded once for the size check, and a fresh BitmapImage is created for
            // BackgroundBitmap after it passes.
            BitmapImage image = new BitmapImage(new Uri(dialog.FileName));
            // Either dimension over the limit rejects the file: 4000x2000 fails on width, and
            // 3840x2160 is accepted.
            if(image.PixelWidth > 3840 || image.PixelHeight > 2160)
            {
                MessageBox.Show(@"This app only supports to load the image which its resource width should be smaller than 3840 pixels and its height is smaller than 2160 pixels!  
The photo you imported is " + image.PixelWidth.ToString() + @"x" + image.PixelHeight.ToString() + @".", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            BackgroundBitmap = new BitmapImage(new Uri(dialog.FileName));
            RenderBackground();
            IsModified = true;
        }
        private void ClearBackgroundImage(object sender, RoutedEventArgs e)
        {
            // The image source is cleared directly; RenderBackground is not called here.
            BackgroundBitmap = null;
            imgBack.Source = null;
            IsModified = true;
        }
        /// <summary>
        /// Resizes the background canvas to the window size from the editors and re-renders the
        /// background to fit. It does not touch IsModified.
        /// </summary>
        private void OnWindowSizeChanged(object sender, RoutedEventArgs e)
        {
            cvBack.Width = (double)sptWindowWidth.Value;
            cvBack.Height = (double)sptWindowHeight.Value;
            RenderBackground();
        }
        private void OnFullScreenChanged(object sender, EditValueChangedEventArgs e)
        {
            // In full-screen mode the position and size editors are locked, at 0,0 and the primary
            // monitor's pixel size as reported by Windows Forms.
            if(chkFullScreen.IsChecked.Value)
            {
                sptWindowLeft.IsEnabled = false;
                sptWindowTop.IsEnabled = false;
                sptWindowWidth.IsEnabled = false;
                sptWindowHeight.IsEnabled = false;

                sptWindowLeft.EditValue = 0;
                sptWindowTop.EditValue = 0;
                sptWindowWidth.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                sptWindowHeight.EditValue = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            }
            else
            {
                // Unchecking only unlocks the editors; the full-screen values stay until the user
                // edits them.
                sptWindowLeft.IsEnabled = true;
                sptWindowTop.IsEnabled = true;
                sptWindowWidth.IsEnabled = true;
                sptWindowHeight.IsEnabled = true;
            }

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void ApplyBackColor(object sender, RoutedEventArgs e)
        {
            cvBack.Background = new System.Windows.Media.SolidColorBrush(BackColor.Color);
            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void OnTimeEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            // The timer runs only while the clock label is shown, and is stopped when the label is
            // hidden.
            if(chkTimeEnabled.IsChecked.Value)
            {
                StatusTimer.Start();
                lblTime.Visibility = Visibility.Visible;
            }
            else
            {
                lblTime.Visibility = Visibility.Hidden;
                StatusTimer.Stop();
            }

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void ApplyTimeColor(object sender, RoutedEventArgs e)
        {
            lblTime.Foreground = new System.Windows.Media.SolidColorBrush(TimeColor.Color);
            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void OnTimeFontNameChanged(object sender, EditValueChangedEventArgs e)
        {
            // With no font selected (index -1) the label keeps its current font.
            if(cmbTimeFontName.SelectedIndex < 0)
                return;

            lblTime.FontFamily = new System.Windows.Media.FontFamily(cmbTimeFontName.SelectedItem.ToString());
            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void OnTimeFontSizeChanged(object sender, EditValueChangedEventArgs e)
        {
            // The text is parsed with the current culture; text that is not a number makes
            // double.Parse throw.
            lblTime.FontSize = double.Parse(cmbTimeFontSize.Text);
            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void OnTimeFontBoldChanged(object sender, EditValueChangedEventArgs e)
        {
            if(chkTimeFontBold.IsChecked.Value)
                lblTime.FontWeight = System.Windows.FontWeights.Bold;
            else
                lblTime.FontWeight = System.Windows.FontWeights.Normal;

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void OnTimeFontItalicChanged(object sender, EditValueChangedEventArgs e)
        {
            if(chkTimeFontItalic.IsChecked.Value)
                lblTime.FontStyle = System.Windows.FontStyles.Italic;
            else
                lblTime.FontStyle = System.Windows.FontStyles.Normal;

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        /// <summary>
        /// Validation rule for numeric editors: any value of at least 1 passes. For example "0.5"
        /// and "0" fail the range test, and "abc" fails because Parse throws and the catch marks it
        /// invalid.
        /// </summary>
        private void ValidatePositiveNumber(object sender, ValidationEventArgs e)
        {
            string text = e.Value.ToString();
            try
            {
                double number = double.Parse(text);
                if(number < 1)
                {
                    e.IsValid = false;
                    e.ErrorContent = @"Error";
                }
            }
            catch
            {
                e.IsValid = false;
                e.ErrorContent = @"Error";
            }
        }
        /// <summary>
        /// Places and rotates the clock label. The rotation is about the label's top-left corner.
        /// It does not set IsModified.
        /// </summary>
        private void ApplyTimeLayout(object sender, RoutedEventArgs e)
        {
            lblTime.SetLeft((double)sptTimeLeft.Value);
            lblTime.SetTop((double)sptTimeTop.Value);
            lblTime.RenderTransform = new RotateTransform((double)sptTimeAngle.Value);
        }
        /// <summary>
        /// Refreshes the clock text from the local time, using cmbTimeFormat as a DateTime format
        /// string. For example, "HH:mm:ss" at 2:05:09 PM gives "14:05:09", and an invalid format
        /// string makes ToString throw.
        /// </summary>
        private void UpdateTimeLabel(object sender, System.EventArgs e)
        {
            if (StatusTimer == null)
                return;

            lblTime.Text = System.DateTime.Now.ToString(cmbTimeFormat.Text);
        }
        private void BrowseFrameImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = @"Select Photo Frame";
            dialog.DefaultExt = ".png";
            dialog.Filter = "png files (*.png)|*.png";
            if(dialog.ShowDialog() == false)
                return;

            // The frame mask is applied whenever a mask bitmap exists, without checking the mask
            // check box.
            PhotoFrameBitmap = new BitmapImage(new Uri(dialog.FileName));
            imgPhotoFrame.Source = PhotoFrameBitmap;
            ApplyMaskToFrame();
            IsModified = true;
        }
        private void ClearFrameImage(object sender, RoutedEventArgs e)
        {
            PhotoFrameBitmap = null;
            imgPhotoFrame.Source = null;
            IsModified = true;
        }
        /// <summary>
        /// Shows or hides the frame. When it is shown, the mask is reapplied only if masking is
        /// enabled and a mask is loaded.
        /// </summary>
        private void OnFrameEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            bool? isChecked = chkFrameEnabled.IsChecked;
            if(isChecked.Value)
            {
                imgPhotoFrame.Visibility = Visibility.Visible;
                if(chkPhotoMaskEnabled.IsChecked.Value && PhotoMaskBitmap != null)
                    ApplyMaskToFrame();
            }
            else
                imgPhotoFrame.Visibility = Visibility.Hidden;

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void ApplyFrameOpacity(object sender, RoutedEventArgs e)
        {
            // Same transparency-percentage convention as the webcam: 40 gives an opacity of 0.6.
            imgPhotoFrame.Opacity = 1 - (double)sptFrameOpacity.Value / 100;
        }
        /// <summary>
        /// Unlike the webcam mask, the frame mask is not flipped, because the frame is only
        /// rotated. Callers decide whether masking is enabled; this only checks for a bitmap.
        /// </summary>
        private void ApplyMaskToFrame()
        {
            if(PhotoMaskBitmap == null)
                return;

            var ptb = new ImageBrush(PhotoMaskBitmap) { Stretch = Stretch.Fill };
            imgPhotoFrame.OpacityMask = ptb;
        }
        private void ClearPhotoMask(object sender, RoutedEventArgs e)
        {
            PhotoMaskBitmap = null;
            webcam.OpacityMask = null;
            imgPhotoFrame.OpacityMask = null;
            IsModified = true;
        }
        /// <summary>
        /// Showing the player resumes playback only when a source is loaded. Hiding it stops and
        /// closes the media first.
        /// </summary>
        private void OnVideoEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            if(chkVideoEnabled.IsChecked.Value)
            {
                videoPlayer.Visibility = Visibility.Visible;
                if(videoPlayer.Source != null)
                    videoPlayer.Play();
            }
            else
            {
                if(videoPlayer != null)
                {
                    videoPlayer.Stop();
                    videoPlayer.Close();
                }

                videoPlayer.Visibility = Visibility.Hidden;
            }

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void BrowseVideo(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = @"Select Video";
            dialog.DefaultExt = ".mpeg";
            dialog.Filter = "All Supported files (*.mpeg;*.mpg;*.avi;*.wmv;*.mp4)|*.mpeg;*.mpg;*.avi;*.wmv;*.mp4";
            if(dialog.ShowDialog() == false)
                return;

            // The chosen path is kept in CurrentFileName and playback starts at once. The player
            // is made visible even if the video check box is off.
            CurrentFileName = dialog.FileName;
            videoPlayer.Source = new Uri(CurrentFileName);
            videoPlayer.Play();
            videoPlayer.Visibility = Visibility.Visible;
            // Reapplies or removes the video mask according to its check box. That call also sets
            // IsModified unless IgnoreChanges is set.
            OnVideoMaskEnabledChanged(null, null);
            IsModified = true;
        }
        private void ClearVideo(object sender, RoutedEventArgs e)
        {
            // Resets the stored path to empty, then stops, closes and detaches the media before
            // hiding the player.
            CurrentFileName = "";
            if(videoPlayer != null)
            {
                videoPlayer.Stop();
                videoPlayer.Close();
                videoPlayer.Source = null;
            }

            videoPlayer.Visibility = Visibility.Hidden;
            IsModified = true;
        }
        /// <summary>
        /// Places, sizes, fades and rotates the player from the editors. Opacity uses the same
        /// transparency percentage as the webcam.
        /// </summary>
        private void ApplyVideoLayout(object sender, RoutedEventArgs e)
        {
            Canvas.SetLeft(videoPlayer, (double)sptVideoLeft.Value);
            Canvas.SetTop(videoPlayer, (double)sptVideoTop.Value);
            videoPlayer.Width = (double)sptVideoWidth.Value;
            videoPlayer.Height = (double)sptVideoHeight.Value;
            videoPlayer.Opacity = 1 - (double)sptVideoOpacity.Value / 100;
            videoPlayer.RenderTransform = new RotateTransform((double)sptVideoAngle.Value);
        }
        /// <summary>
        /// Builds a stretched mask brush from VideoMaskBitmap; it is a no-op when no bitmap is
        /// loaded. The enable check is left to the callers.
        /// </summary>
        private void ApplyVideoMask()
        {
            if(VideoMaskBitmap == null)
                return;

            var ptb = new ImageBrush(VideoMaskBitmap) { Stretch = Stretch.Fill };
            videoPlayer.OpacityMask = ptb;
        }
        private void RestartVideo(object sender, RoutedEventArgs e)
        {
            // Seeks back to the start by setting Position to zero; it does not call Play.
            videoPlayer.Position = new TimeSpan(0, 0, 0);
        }
        private void OnVideoMaskEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            if(chkVideoMaskEnabled.IsChecked.Value)
                ApplyVideoMask();
            else
                videoPlayer.OpacityMask = null;

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        private void BrowseVideoMask(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = @"Select video mask";
            dialog.DefaultExt = ".png";
            dialog.Filter = "png files (*.png)|*.png";
            if(dialog.ShowDialog() == false)
                return;

            // The new mask is applied immediately, without checking chkVideoMaskEnabled.
            VideoMaskBitmap = new BitmapImage(new Uri(dialog.FileName));
            ApplyVideoMask();
            IsModified = true;
        }
        private void ClearVideoMask(object sender, RoutedEventArgs e)
        {
            VideoMaskBitmap = null;
            videoPlayer.OpacityMask = null;
            IsModified = true;
        }
        /// <summary>
        /// Maps a style index to one of seven button styles in resources, for indexes 0 to 6. Any
        /// other index returns null. FindResource throws if the matching key is not found.
        /// </summary>
        public Style DoParseButtonStyle(int intStyleIndex)
        {
            Style style = null;

            switch(intStyleIndex)
            {
                case 0:
                    style = (Style)this.FindResource("iServerButtonStyle0");
                    break;
                case 1:
                    style = (Style)this.FindResource("iServerButtonStyle1");
                    break;
                case 2:
                    style = (Style)this.FindResource("iServerButtonStyle2");
                    break;
                case 3:
                    style = (Style)this.FindResource("iServerButtonStyle3");
                    break;
                case 4:
                    style = (Style)this.FindResource("iServerButtonStyle4");
                    break;
                case 5:
                    style = (Style)this.FindResource("iServerButtonStyle5");
                    break;
                case 6:
                    style = (Style)this.FindResource("iServerButtonStyle6");
                    break;
            }

            return style;
        }

        private void BrowseCaptureButtonImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = @"Select Avatar Picture";
            dialog.DefaultExt = ".png";
            dialog.Filter = "All support files(*.jpg; *.jpeg; *.png; *.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
            if(dialog.ShowDialog() == false)
                return;

            CaptureButtonBitmap = new BitmapImage(new Uri(dialog.FileName));
            imgCaptureButton.Source = CaptureButtonBitmap;
            // The button is sized to the image's pixel dimensions: a 120x60 image makes it 120
            // wide and 60 high.
            imgCaptureButton.Width = CaptureButtonBitmap.PixelWidth;
            imgCaptureButton.Height = CaptureButtonBitmap.PixelHeight;
            IsModified = true;
        }
        private void ClearCaptureButtonImage(object sender, RoutedEventArgs e)
        {
            CaptureButtonBitmap = null;
            imgCaptureButton.Source = null;
            IsModified = true;
        }
        /// <summary>
        /// Toggles only the visibility of the capture button image; the loaded bitmap is kept.
        /// </summary>
        private void OnCaptureButtonEnabledChanged(object sender, EditValueChangedEventArgs e)
        {
            if(chkCaptureButton.IsChecked.Value)
                imgCaptureButton.Visibility = Visibility.Visible;
            else
                imgCaptureButton.Visibility = Visibility.Hidden;

            if(IgnoreChanges)
                return;
            IsModified = true;
        }
        #endregion
    }
}
