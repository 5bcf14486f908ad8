/*
 * Resets the main window to a fresh, unsaved project. It clears the project path and title, drops
 * the loaded image bitmaps, and stops the status timer. It then writes default values into each
 * settings group: webcam, frame and mask, writing, background, video, six on-screen buttons, ten
 * input fields with their headers, time display, JPEG quality and save options. After each group's
 * values are set, it calls that group's handler methods directly so the preview picks up the new
 * values. Those handlers receive a null sender and null event arguments, so they must not rely on
 * either. Within every group the values are written first and the handler is called last, because
 * each handler reads the controls it applies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Client
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// プロジェクト設定を初期化する
        /// </summary>
        private void ResetControls()
        {
            // Clears the stored project path and restores the base title from App.Title, so a
            // later save cannot target the previously opened project file.
            App.ProjectFile = "";
            this.Title = App.Title;

            // Resets the zoom slider to 1 and hides the time label; the time settings further down
            // are reset separately through ApplyTimeLayout.
            bScaleSlider.EditValue = 1;
            lblTime.Visibility = System.Windows.Visibility.Hidden;

            // Only the references to the loaded images are dropped here; nothing is disposed. The
            // on-screen Image sources and opacity masks built from them are cleared separately
            // below, group by group.
            BackgroundBitmap = null;
            PhotoFrameBitmap = null;
            PhotoMaskBitmap = null;
            VideoMaskBitmap = null;
            CaptureButtonBitmap = null;
            QueryButtonBitmap = null;
            RecaptureButtonBitmap = null;
            RewriteButtonBitmap = null;
            SaveButtonBitmap = null;
            WriteColorButtonBitmap = null;

            // Clears the current file name alongside the project path, so no earlier file name
            // carries into the new project.
            CurrentFileName = "";

            // The timer is only stopped when it exists, so this reset can also run before
            // StatusTimer has been created.
            if (StatusTimer != null) {
                StatusTimer.Stop();
            }

            // Webcam defaults: enabled, at the origin, 640 by 480, no rotation, and the opacity
            // spinner at 0. ApplyWebcamLayout must run after all six values are written because it
            // reads them from the spinners.
            chkWebcamEnabled.IsChecked = true;
            sptWebcamLeft.EditValue = 0;
            sptWebcamTop.EditValue = 0;
            sptWebcamWidth.EditValue = 640;
            sptWebcamHeight.EditValue = 480;
            sptWebcamAngle.EditValue = 0;
            sptWebcamOpacity.EditValue = 0;
            ApplyWebcamLayout(null, null);

            // Turns the frame and photo mask off and also removes the frame image and the webcam
            // mask directly, so the preview drops them immediately. ApplyFrameOpacity then applies
            // the zeroed opacity spinner.
            chkFrameEnabled.IsChecked = false;
            imgPhotoFrame.Source = null;
            chkPhotoMaskEnabled.IsChecked = false;
            webcam.OpacityMask = null;
            sptFrameOpacity.EditValue = 0;
            ApplyFrameOpacity(null, null);

            // Writing defaults: enabled, first stylus tip entry, and a 20 by 10 tip size.
            chkWriteEnabled.IsChecked = true;
            cmbStylusTip.SelectedIndex = 0;
            sptWriteWidth.EditValue = 20;
            sptWriteHeight.EditValue = 10;
            // Fills the eight palette swatches in order. Swatches 5 and 7 use #AARRGGBB strings
            // with alpha 0x80 (128 of 255, about 50%), which gives half-transparent red and
            // half-transparent blue. The other swatches are opaque named colors.
            WriteColor1.Color = Colors.Black;
            WriteColor2.Color = Colors.White;
            WriteColor3.Color = Colors.Red;
            WriteColor4.Color = Colors.Orange;
            // ConvertFromString returns object, so the cast to Color is needed; the literal is
            // fixed, so the conversion always yields a Color here.
            WriteColor5.Color = (Color)(ColorConverter.ConvertFromString("#80FF0000"));
            WriteColor6.Color = Colors.Blue;
            WriteColor7.Color = (Color)(ColorConverter.ConvertFromString("#800000FF"));
            WriteColor8.Color = Colors.Purple;
            // Index 0 picks the first entry of the default-color combo box; the reset does not tie
            // this explicitly to WriteColor1.
            cmbDefaultWriteColorIndex.SelectedIndex = 0;

            // The background color #00FFFFFF has alpha 0, so it is fully transparent white. With
            // the background image cleared and full screen checked, OnWindowSizeChanged is then
            // called by hand to recompute the layout from these values rather than waiting for a
            // real resize.
            chkFullScreen.IsChecked = true;
            BackColor.Color = (Color)(ColorConverter.ConvertFromString("#00FFFFFF"));
            imgBack.Source = null;
            OnWindowSizeChanged(null, null);

            // Video defaults mirror the webcam ones (origin, 640 by 480, angle 0, opacity spinner
            // 0), but video starts disabled. ApplyVideoLayout is called after all values are set.
            chkVideoEnabled.IsChecked = false;
            sptVideoLeft.EditValue = 0;
            sptVideoTop.EditValue = 0;
            sptVideoWidth.EditValue = 640;
            sptVideoHeight.EditValue = 480;
            sptVideoAngle.EditValue = 0;
            sptVideoOpacity.EditValue = 0;
            ApplyVideoLayout(null, null);

            // Turns the video mask off and removes the mask object from the player itself, so the
            // preview matches the cleared VideoMaskBitmap.
            chkVideoMaskEnabled.IsChecked = false;
            videoPlayer.OpacityMask = null;

            // The six buttons share a row at top 660 and are 160 apart horizontally: capture 10,
            // recapture 170, write color 330, rewrite 490, save 650, query 810. Each button is
            // enabled, uses animation entry 0 and opacity spinner 0, then gets its visibility
            // handler followed by its layout update.
            chkCaptureButton.IsChecked = true;
            cmbAnimationCaptureButton.SelectedIndex = 0;
            sptCaptureButtonLeft.EditValue = 10;
            sptCaptureButtonTop.EditValue = 660;
            sptCaptureButtonOpacity.EditValue = 0;
            // For this button the visibility step goes through OnCaptureButtonEnabledChanged; the
            // other buttons use their On…VisibilityChanged handlers in the same position.
            OnCaptureButtonEnabledChanged(null, null);
            UpdateCaptureButtonLayout(null, null);

            chkRecaptureButton.IsChecked = true;
            cmbAnimationRecaptureButton.SelectedIndex = 0;
            sptRecaptureButtonLeft.EditValue = 170;
            sptRecaptureButtonTop.EditValue = 660;
            sptRecaptureButtonOpacity.EditValue = 0;
            OnRecaptureVisibilityChanged(null, null);
            UpdateRecaptureButtonLayout(null, null);

            chkWriteColorButton.IsChecked = true;
            cmbAnimationWriteColorButton.SelectedIndex = 0;
            sptWriteColorButtonLeft.EditValue = 330;
            sptWriteColorButtonTop.EditValue = 660;
            sptWriteColorButtonOpacity.EditValue = 0;
            OnWriteColorVisibilityChanged(null, null);
            UpdateWriteColorButtonLayout(null, null);

            chkRewriteButton.IsChecked = true;
            cmbAnimationRewriteButton.SelectedIndex = 0;
            sptRewriteButtonLeft.EditValue = 490;
            sptRewriteButtonTop.EditValue = 660;
            sptRewriteButtonOpacity.EditValue = 0;
            OnRewriteVisibilityChanged(null, null);
            UpdateRewriteButtonLayout(null, null);

            chkSaveButton.IsChecked = true;
            cmbAnimationSaveButton.SelectedIndex = 0;
            sptSaveButtonLeft.EditValue = 650;
            sptSaveButtonTop.EditValue = 660;
            sptSaveButtonOpacity.EditValue = 0;
            OnSaveVisibilityChanged(null, null);
            UpdateSaveButtonLayout(null, null);

            chkQueryButton.IsChecked = true;
            cmbAnimationQueryButton.SelectedIndex = 0;
            sptQueryButtonLeft.EditValue = 810;
            sptQueryButtonTop.EditValue = 660;
            sptQueryButtonOpacity.EditValue = 0;
            OnQueryVisibilityChanged(null, null);
            UpdateQueryButtonLayout(null, null);

            // Each of the ten field groups uses the same pattern. The field is off, at left 760,
            // 200 by 40, with a dark blue border 3 thick, and the header is on with the text "ラベル"
            // at left 700. The field top is 10 + 50 × (n − 1) and its header sits 5 lower; for
            // example field 4 has top 160 and header top 165, and field 10 has 460 and 465.
            chkField1.IsChecked = false;
            chkFieldNotNull1.IsChecked = false;
            sptFieldLeft1.EditValue = 760;
            sptFieldTop1.EditValue = 10;
            sptFieldWidth1.EditValue = 200;
            sptFieldHeight1.EditValue = 40;
            FieldBorderColor1.Color = Colors.DarkBlue;
            sptFieldBorderThickness1.EditValue = 3;
            sptFieldCornerRadius1.EditValue = 0;
            sptFieldOpacity1.EditValue = 0;
            FieldForeColor1.Color = Colors.Black;
            // Every field, header and the time display get this same font name string, at size 24
            // for fields and headers and 12 for the time.
            cmbFieldFontName1.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize1.EditValue = 24;
            chkFieldFontBold1.IsChecked = false;
            chkFieldFontItalic1.IsChecked = false;

            // The header is enabled even though its field is disabled. Whether it is shown is
            // decided by the toggle handler called after both parts are set.
            chkHeader1.IsChecked = true;
            txtHeader1.Text = "ラベル";
            sptHeaderLeft1.EditValue = 700;
            sptHeaderTop1.EditValue = 15;
            HeaderColor1.Color = Colors.DarkBlue;
            cmbHeaderFontName1.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize1.EditValue = 24;
            chkHeaderFontBold1.IsChecked = false;
            chkHeaderFontItalic1.IsChecked = false;

            // The visibility toggle runs before the style apply, and both run only after all the
            // field and header values for this group have been written.
            ToggleField1Visibility(null, null);
            ApplyField1Style(null, null);

            chkField2.IsChecked = false;
            chkFieldNotNull2.IsChecked = false;
            sptFieldLeft2.EditValue = 760;
            sptFieldTop2.EditValue = 60;
            sptFieldWidth2.EditValue = 200;
            sptFieldHeight2.EditValue = 40;
            FieldBorderColor2.Color = Colors.DarkBlue;
            sptFieldBorderThickness2.EditValue = 3;
            sptFieldCornerRadius2.EditValue = 0;
            sptFieldOpacity2.EditValue = 0;
            FieldForeColor2.Color = Colors.Black;
            cmbFieldFontName2.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize2.EditValue = 24;
            chkFieldFontBold2.IsChecked = false;
            chkFieldFontItalic2.IsChecked = false;

            chkHeader2.IsChecked = true;
            txtHeader2.Text = "ラベル";
            sptHeaderLeft2.EditValue = 700;
            sptHeaderTop2.EditValue = 65;
            HeaderColor2.Color = Colors.DarkBlue;
            cmbHeaderFontName2.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize2.EditValue = 24;
            chkHeaderFontBold2.IsChecked = false;
            chkHeaderFontItalic2.IsChecked = false;

            ToggleField2Visibility(null, null);
            ApplyField2Style(null, null);

            chkField3.IsChecked = false;
            chkFieldNotNull3.IsChecked = false;
            sptFieldLeft3.EditValue = 760;
            sptFieldTop3.EditValue = 110;
            sptFieldWidth3.EditValue = 200;
            sptFieldHeight3.EditValue = 40;
            FieldBorderColor3.Color = Colors.DarkBlue;
            sptFieldBorderThickness3.EditValue = 3;
            sptFieldCornerRadius3.EditValue = 0;
            sptFieldOpacity3.EditValue = 0;
            FieldForeColor3.Color = Colors.Black;
            cmbFieldFontName3.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize3.EditValue = 24;
            chkFieldFontBold3.IsChecked = false;
            chkFieldFontItalic3.IsChecked = false;

            chkHeader3.IsChecked = true;
            txtHeader3.Text = "ラベル";
            sptHeaderLeft3.EditValue = 700;
            sptHeaderTop3.EditValue = 115;
            HeaderColor3.Color = Colors.DarkBlue;
            cmbHeaderFontName3.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize3.EditValue = 24;
            chkHeaderFontBold3.IsChecked = false;
            chkHeaderFontItalic3.IsChecked = false;

            ToggleField3Visibility(null, null);
            ApplyField3Style(null, null);

            chkField4.IsChecked = false;
            chkFieldNotNull4.IsChecked = false;
            sptFieldLeft4.EditValue = 760;
            sptFieldTop4.EditValue = 160;
            sptFieldWidth4.EditValue = 200;
            sptFieldHeight4.EditValue = 40;
            FieldBorderColor4.Color = Colors.DarkBlue;
            sptFieldBorderThickness4.EditValue = 3;
            sptFieldCornerRadius4.EditValue = 0;
            sptFieldOpacity4.EditValue = 0;
            FieldForeColor4.Color = Colors.Black;
            cmbFieldFontName4.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize4.EditValue = 24;
            chkFieldFontBold4.IsChecked = false;
            chkFieldFontItalic4.IsChecked = false;

            chkHeader4.IsChecked = true;
            txtHeader4.Text = "ラベル";
            sptHeaderLeft4.EditValue = 700;
            sptHeaderTop4.EditValue = 165;
            HeaderColor4.Color = Colors.DarkBlue;
            cmbHeaderFontName4.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize4.EditValue = 24;
            chkHeaderFontBold4.IsChecked = false;
            chkHeaderFontItalic4.IsChecked = false;

            ToggleField4Visibility(null, null);
            ApplyField4Style(null, null);

            chkField5.IsChecked = false;
            chkFieldNotNull5.IsChecked = false;
            sptFieldLeft5.EditValue = 760;
            sptFieldTop5.EditValue = 210;
            sptFieldWidth5.EditValue = 200;
            sptFieldHeight5.EditValue = 40;
            FieldBorderColor5.Color = Colors.DarkBlue;
            sptFieldBorderThickness5.EditValue = 3;
            sptFieldCornerRadius5.EditValue = 0;
            sptFieldOpacity5.EditValue = 0;
            FieldForeColor5.Color = Colors.Black;
            cmbFieldFontName5.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize5.EditValue = 24;
            chkFieldFontBold5.IsChecked = false;
            chkFieldFontItalic5.IsChecked = false;

            chkHeader5.IsChecked = true;
            txtHeader5.Text = "ラベル";
            sptHeaderLeft5.EditValue = 700;
            sptHeaderTop5.EditValue = 215;
            HeaderColor5.Color = Colors.DarkBlue;
            cmbHeaderFontName5.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize5.EditValue = 24;
            chkHeaderFontBold5.IsChecked = false;
            chkHeaderFontItalic5.IsChecked = false;

            ToggleField5Visibility(null, null);
            ApplyField5Style(null, null);

            chkField6.IsChecked = false;
            chkFieldNotNull6.IsChecked = false;
            sptFieldLeft6.EditValue = 760;
            sptFieldTop6.EditValue = 260;
            sptFieldWidth6.EditValue = 200;
            sptFieldHeight6.EditValue = 40;
            FieldBorderColor6.Color = Colors.DarkBlue;
            sptFieldBorderThickness6.EditValue = 3;
            sptFieldCornerRadius6.EditValue = 0;
            sptFieldOpacity6.EditValue = 0;
            FieldForeColor6.Color = Colors.Black;
            cmbFieldFontName6.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize6.EditValue = 24;
            chkFieldFontBold6.IsChecked = false;
            chkFieldFontItalic6.IsChecked = false;

            chkHeader6.IsChecked = true;
            txtHeader6.Text = "ラベル";
            sptHeaderLeft6.EditValue = 700;
            sptHeaderTop6.EditValue = 265;
            HeaderColor6.Color = Colors.DarkBlue;
            cmbHeaderFontName6.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize6.EditValue = 24;
            chkHeaderFontBold6.IsChecked = false;
            chkHeaderFontItalic6.IsChecked = false;

            ToggleField6Visibility(null, null);
            ApplyField6Style(null, null);

            chkField7.IsChecked = false;
            chkFieldNotNull7.IsChecked = false;
            sptFieldLeft7.EditValue = 760;
            sptFieldTop7.EditValue = 310;
            sptFieldWidth7.EditValue = 200;
            sptFieldHeight7.EditValue = 40;
            FieldBorderColor7.Color = Colors.DarkBlue;
            sptFieldBorderThickness7.EditValue = 3;
            sptFieldCornerRadius7.EditValue = 0;
            sptFieldOpacity7.EditValue = 0;
            FieldForeColor7.Color = Colors.Black;
            cmbFieldFontName7.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize7.EditValue = 24;
            chkFieldFontBold7.IsChecked = false;
            chkFieldFontItalic7.IsChecked = false;

            chkHeader7.IsChecked = true;
            txtHeader7.Text = "ラベル";
            sptHeaderLeft7.EditValue = 700;
            sptHeaderTop7.EditValue = 315;
            HeaderColor7.Color = Colors.DarkBlue;
            cmbHeaderFontName7.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize7.EditValue = 24;
            chkHeaderFontBold7.IsChecked = false;
            chkHeaderFontItalic7.IsChecked = false;

            ToggleField7Visibility(null, null);
            ApplyField7Style(null, null);

            chkField8.IsChecked = false;
            chkFieldNotNull8.IsChecked = false;
            sptFieldLeft8.EditValue = 760;
            sptFieldTop8.EditValue = 360;
            sptFieldWidth8.EditValue = 200;
            sptFieldHeight8.EditValue = 40;
            FieldBorderColor8.Color = Colors.DarkBlue;
            sptFieldBorderThickness8.EditValue = 3;
            sptFieldCornerRadius8.EditValue = 0;
            sptFieldOpacity8.EditValue = 0;
            FieldForeColor8.Color = Colors.Black;
            cmbFieldFontName8.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize8.EditValue = 24;
            chkFieldFontBold8.IsChecked = false;
            chkFieldFontItalic8.IsChecked = false;

            chkHeader8.IsChecked = true;
            txtHeader8.Text = "ラベル";
            sptHeaderLeft8.EditValue = 700;
            sptHeaderTop8.EditValue = 365;
            HeaderColor8.Color = Colors.DarkBlue;
            cmbHeaderFontName8.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize8.EditValue = 24;
            chkHeaderFontBold8.IsChecked = false;
            chkHeaderFontItalic8.IsChecked = false;

            // Fields 8 to 10 use On…Toggled handlers in place of Toggle…Visibility, but they are
            // called at the same point with the same null arguments as fields 1 to 7.
            OnField8Toggled(null, null);
            ApplyField8Style(null, null);

            chkField9.IsChecked = false;
            chkFieldNotNull9.IsChecked = false;
            sptFieldLeft9.EditValue = 760;
            sptFieldTop9.EditValue = 410;
            sptFieldWidth9.EditValue = 200;
            sptFieldHeight9.EditValue = 40;
            FieldBorderColor9.Color = Colors.DarkBlue;
            sptFieldBorderThickness9.EditValue = 3;
            sptFieldCornerRadius9.EditValue = 0;
            sptFieldOpacity9.EditValue = 0;
            FieldForeColor9.Color = Colors.Black;
            cmbFieldFontName9.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize9.EditValue = 24;
            chkFieldFontBold9.IsChecked = false;
            chkFieldFontItalic9.IsChecked = false;

            chkHeader9.IsChecked = true;
            txtHeader9.Text = "ラベル";
            sptHeaderLeft9.EditValue = 700;
            sptHeaderTop9.EditValue = 415;
            HeaderColor9.Color = Colors.DarkBlue;
            cmbHeaderFontName9.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize9.EditValue = 24;
            chkHeaderFontBold9.IsChecked = false;
            chkHeaderFontItalic9.IsChecked = false;

            OnField9Toggled(null, null);
            ApplyField9Style(null, null);

            chkField10.IsChecked = false;
            chkFieldNotNull10.IsChecked = false;
            sptFieldLeft10.EditValue = 760;
            sptFieldTop10.EditValue = 460;
            sptFieldWidth10.EditValue = 200;
            sptFieldHeight10.EditValue = 40;
            FieldBorderColor10.Color = Colors.DarkBlue;
            sptFieldBorderThickness10.EditValue = 3;
            sptFieldCornerRadius10.EditValue = 0;
            sptFieldOpacity10.EditValue = 0;
            FieldForeColor10.Color = Colors.Black;
            cmbFieldFontName10.EditValue = "ＭＳ ゴシック";
            cmbFieldFontSize10.EditValue = 24;
            chkFieldFontBold10.IsChecked = false;
            chkFieldFontItalic10.IsChecked = false;

            chkHeader10.IsChecked = true;
            txtHeader10.Text = "ラベル";
            sptHeaderLeft10.EditValue = 700;
            sptHeaderTop10.EditValue = 465;
            HeaderColor10.Color = Colors.DarkBlue;
            cmbHeaderFontName10.EditValue = "ＭＳ ゴシック";
            cmbHeaderFontSize10.EditValue = 24;
            chkHeaderFontBold10.IsChecked = false;
            chkHeaderFontItalic10.IsChecked = false;

            OnField10Toggled(null, null);
            ApplyField10Style(null, null);

            // Time display defaults: off, first format entry, black, size 12, not bold or italic,
            // at the origin with no rotation. ApplyTimeLayout then pushes these values to the time
            // display.
            chkTimeEnabled.IsChecked = false;
            cmbTimeFormat.SelectedIndex = 0;
            TimeColor.Color = Colors.Black;
            cmbTimeFontName.EditValue = "ＭＳ ゴシック";
            cmbTimeFontSize.EditValue = 12;
            chkTimeFontBold.IsChecked = false;
            chkTimeFontItalic.IsChecked = false;
            sptTimeLeft.EditValue = 0;
            sptTimeTop.EditValue = 0;
            sptTimeAngle.EditValue = 0;
            ApplyTimeLayout(null, null);

            // Both JPEG quality spinners are set to 100, the top of the usual 1 to 100 JPEG
            // quality scale.
            sptJpegQualityPhoto.EditValue = 100;
            sptJpegQualityWindow.EditValue = 100;

            // All three output-file requirement boxes start checked. Checking optFreeInput lets
            // WPF clear the other radio buttons in its group, so no explicit unchecking is needed.
            chkPhotoFileRequired.IsChecked = true;
            chkWindowFileRequired.IsChecked = true;
            chkInkFileRequired.IsChecked = true;
            optFreeInput.IsChecked = true;
            // The success message after saving starts turned off.
            chkSaveSuccessfullMessage.IsChecked = false;
            
            // Passport photo mode is unchecked last; unlike most groups above, no handler is
            // called after it in this method.
            chkPassportPhotoEnabled.IsChecked = false;
        }
    }
}
