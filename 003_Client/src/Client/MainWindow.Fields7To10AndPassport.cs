/*
 * Event handlers for one editor window: for fields 7 to 10 they show or hide each field and its
 * header and copy the style editors' values onto the canvas controls. Most handlers then set the
 * shared IsModified flag unless IgnoreChanges is set, so programmatic updates and modal dialogs
 * can change controls without marking the project as edited. Closing the window asks ConfirmSave
 * and can cancel the close. The passport handlers read up to two records, fit the photo frame to
 * the camera resolution and webcam area, and draw it flipped, centred and rotated over the webcam.
 * LoadOptions copies saved settings into App.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Media;

namespace Client
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Shows or hides only header 7, then marks the project modified. Hidden, unlike Collapsed,
        /// keeps the element's space in layout. The cast on IsChecked expects the check box to hold
        /// true or false, not null.
        /// </summary>
        private void OnHeader7Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkHeader7.IsChecked)
            {
                tbHeader7.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader7.Visibility = Visibility.Hidden;
            }

            // Visibility is updated before this guard, so loading and dialog updates still refresh
            // the canvas without marking the project modified.
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        /// <summary>
        /// Copies every style editor for field 7 and its header onto txtField7 and tbHeader7. Each
        /// value is read again on every call, so the order of the steps does not matter.
        /// </summary>
        private void ApplyField7Style(object sender, RoutedEventArgs e)
        {
            //Field 7
            txtField7.Width = (int)sptFieldWidth7.Value;
            // Width and height are cast to int, so any fraction in the spinner value is dropped
            // before it is assigned.
            txtField7.Height = (int)sptFieldHeight7.Value;

            Canvas.SetLeft(txtField7, (double)sptFieldLeft7.Value);
            Canvas.SetTop(txtField7, (double)sptFieldTop7.Value);

            // Border colour, thickness and corner radius go into window resources under per-field
            // keys rather than onto the text box. Anything that looks them up by key gets the new
            // values.
            this.Resources["Field7BorderColor"] = FieldBorderColor7.Color;
            this.Resources["Field7BorderThickness"] = new Thickness((double)sptFieldBorderThickness7.Value);
            this.Resources["Field7CornerRadius"] = new CornerRadius((double)sptFieldCornerRadius7.Value);
            // The spinner is a transparency percentage: 0 gives opacity 1 (opaque), 25 gives 0.75,
            // and 100 makes the field invisible.
            txtField7.Opacity = 1 - (double)sptFieldOpacity7.Value / 100;
            txtField7.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor7.Color);
            txtField7.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName7.Text);
            // Double.Parse uses the current culture and throws on text that is not a number, for
            // example an empty font size box.
            txtField7.FontSize = Double.Parse(cmbFieldFontSize7.Text);

            txtField7.FontWeight = (bool)chkFieldFontBold7.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            txtField7.FontStyle = (bool)chkFieldFontItalic7.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            //Header 7
            Canvas.SetLeft(tbHeader7, (double)sptHeaderLeft7.Value);
            Canvas.SetTop(tbHeader7, (double)sptHeaderTop7.Value);

            tbHeader7.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor7.Color);
            tbHeader7.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName7.Text);
            tbHeader7.FontSize = Double.Parse(cmbHeaderFontSize7.Text);

            tbHeader7.FontWeight = (bool)chkHeaderFontBold7.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            tbHeader7.FontStyle = (bool)chkHeaderFontItalic7.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            // The header text comes from the txtHeader7 editor, so the canvas label matches what
            // was typed.
            tbHeader7.Text = txtHeader7.Text;
        }

        /// <summary>
        /// Field 8's check box controls both controls. When it is off, the field and its header are
        /// hidden. When it is on, the header follows chkHeader8.
        /// </summary>
        private void OnField8Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkField8.IsChecked)
            {
                txtField8.Visibility = Visibility.Visible;

                if ((bool)chkHeader8.IsChecked)
                {
                    tbHeader8.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader8.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                txtField8.Visibility = Visibility.Hidden;
                tbHeader8.Visibility = Visibility.Hidden;
            }

            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        /// <summary>
        /// Does not read chkField8, so checking the header shows tbHeader8 even while field 8
        /// itself is off, until OnField8Toggled runs again.
        /// </summary>
        private void OnHeader8Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkHeader8.IsChecked)
            {
                tbHeader8.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader8.Visibility = Visibility.Hidden;
            }

            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        /// <summary>
        /// Same steps as ApplyField7Style, reading the editors whose names end in 8 and writing
        /// txtField8, tbHeader8 and the Field8 resource keys.
        /// </summary>
        private void ApplyField8Style(object sender, RoutedEventArgs e)
        {
            //Field 8
            txtField8.Width = (int)sptFieldWidth8.Value;
            txtField8.Height = (int)sptFieldHeight8.Value;

            Canvas.SetLeft(txtField8, (double)sptFieldLeft8.Value);
            Canvas.SetTop(txtField8, (double)sptFieldTop8.Value);

            this.Resources["Field8BorderColor"] = FieldBorderColor8.Color;
            this.Resources["Field8BorderThickness"] = new Thickness((double)sptFieldBorderThickness8.Value);
            this.Resources["Field8CornerRadius"] = new CornerRadius((double)sptFieldCornerRadius8.Value);
            // Opacity is 1 minus the spinner value divided by 100, so a value of 40 gives 0.6.
            txtField8.Opacity = 1 - (double)sptFieldOpacity8.Value / 100;
            txtField8.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor8.Color);
            txtField8.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName8.Text);
            txtField8.FontSize = Double.Parse(cmbFieldFontSize8.Text);

            txtField8.FontWeight = (bool)chkFieldFontBold8.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            txtField8.FontStyle = (bool)chkFieldFontItalic8.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            //Header 8
            Canvas.SetLeft(tbHeader8, (double)sptHeaderLeft8.Value);
            Canvas.SetTop(tbHeader8, (double)sptHeaderTop8.Value);

            tbHeader8.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor8.Color);
            tbHeader8.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName8.Text);
            tbHeader8.FontSize = Double.Parse(cmbHeaderFontSize8.Text);

            tbHeader8.FontWeight = (bool)chkHeaderFontBold8.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            tbHeader8.FontStyle = (bool)chkHeaderFontItalic8.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            tbHeader8.Text = txtHeader8.Text;
        }

        /// <summary>
        /// Same rule as field 8: the header can be visible only while chkField9 is checked.
        /// </summary>
        private void OnField9Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkField9.IsChecked)
            {
                txtField9.Visibility = Visibility.Visible;

                if ((bool)chkHeader9.IsChecked)
                {
                    tbHeader9.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader9.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                txtField9.Visibility = Visibility.Hidden;
                tbHeader9.Visibility = Visibility.Hidden;
            }

            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnHeader9Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkHeader9.IsChecked)
            {
                tbHeader9.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader9.Visibility = Visibility.Hidden;
            }

            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        /// <summary>
        /// Applies size, position, border resources, opacity and fonts for field 9 and its header
        /// in the same order as the other fields.
        /// </summary>
        private void ApplyField9Style(object sender, RoutedEventArgs e)
        {
            //Field 9
            txtField9.Width = (int)sptFieldWidth9.Value;
            txtField9.Height = (int)sptFieldHeight9.Value;

            Canvas.SetLeft(txtField9, (double)sptFieldLeft9.Value);
            Canvas.SetTop(txtField9, (double)sptFieldTop9.Value);

            this.Resources["Field9BorderColor"] = FieldBorderColor9.Color;
            this.Resources["Field9BorderThickness"] = new Thickness((double)sptFieldBorderThickness9.Value);
            this.Resources["Field9CornerRadius"] = new CornerRadius((double)sptFieldCornerRadius9.Value);
            txtField9.Opacity = 1 - (double)sptFieldOpacity9.Value / 100;
            txtField9.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor9.Color);
            txtField9.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName9.Text);
            txtField9.FontSize = Double.Parse(cmbFieldFontSize9.Text);

            txtField9.FontWeight = (bool)chkFieldFontBold9.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            txtField9.FontStyle = (bool)chkFieldFontItalic9.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            //Header 9
            Canvas.SetLeft(tbHeader9, (double)sptHeaderLeft9.Value);
            Canvas.SetTop(tbHeader9, (double)sptHeaderTop9.Value);

            tbHeader9.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor9.Color);
            tbHeader9.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName9.Text);
            tbHeader9.FontSize = Double.Parse(cmbHeaderFontSize9.Text);

            tbHeader9.FontWeight = (bool)chkHeaderFontBold9.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            tbHeader9.FontStyle = (bool)chkHeaderFontItalic9.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            tbHeader9.Text = txtHeader9.Text;
        }

        /// <summary>
        /// Turning field 10 off hides both the field and its header. Turning it on brings the
        /// header back only if chkHeader10 is checked.
        /// </summary>
        private void OnField10Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkField10.IsChecked)
            {
                txtField10.Visibility = Visibility.Visible;

                if ((bool)chkHeader10.IsChecked)
                {
                    tbHeader10.Visibility = Visibility.Visible;
                }
                else
                {
                    tbHeader10.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                txtField10.Visibility = Visibility.Hidden;
                tbHeader10.Visibility = Visibility.Hidden;
            }

            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnHeader10Toggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if ((bool)chkHeader10.IsChecked)
            {
                tbHeader10.Visibility = Visibility.Visible;
            }
            else
            {
                tbHeader10.Visibility = Visibility.Hidden;
            }

            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        /// <summary>
        /// Field 10 uses the same steps, with resource keys Field10BorderColor,
        /// Field10BorderThickness and Field10CornerRadius.
        /// </summary>
        private void ApplyField10Style(object sender, RoutedEventArgs e)
        {
            //Field 10
            txtField10.Width = (int)sptFieldWidth10.Value;
            txtField10.Height = (int)sptFieldHeight10.Value;

            Canvas.SetLeft(txtField10, (double)sptFieldLeft10.Value);
            Canvas.SetTop(txtField10, (double)sptFieldTop10.Value);

            this.Resources["Field10BorderColor"] = FieldBorderColor10.Color;
            this.Resources["Field10BorderThickness"] = new Thickness((double)sptFieldBorderThickness10.Value);
            this.Resources["Field10CornerRadius"] = new CornerRadius((double)sptFieldCornerRadius10.Value);
            txtField10.Opacity = 1 - (double)sptFieldOpacity10.Value / 100;
            txtField10.Foreground = new System.Windows.Media.SolidColorBrush(FieldForeColor10.Color);
            txtField10.FontFamily = new System.Windows.Media.FontFamily(cmbFieldFontName10.Text);
            txtField10.FontSize = Double.Parse(cmbFieldFontSize10.Text);

            txtField10.FontWeight = (bool)chkFieldFontBold10.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            txtField10.FontStyle = (bool)chkFieldFontItalic10.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            //Header 10
            Canvas.SetLeft(tbHeader10, (double)sptHeaderLeft10.Value);
            Canvas.SetTop(tbHeader10, (double)sptHeaderTop10.Value);

            tbHeader10.Foreground = new System.Windows.Media.SolidColorBrush(HeaderColor10.Color);
            tbHeader10.FontFamily = new System.Windows.Media.FontFamily(cmbHeaderFontName10.Text);
            tbHeader10.FontSize = Double.Parse(cmbHeaderFontSize10.Text);

            tbHeader10.FontWeight = (bool)chkHeaderFontBold10.IsChecked ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
            tbHeader10.FontStyle = (bool)chkHeaderFontItalic10.IsChecked ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;

            tbHeader10.Text = txtHeader10.Text;
        }

        /// <summary>
        /// Waits about msecs milliseconds while keeping the window responsive. Each pass invokes an
        /// empty delegate at Background priority, so the dispatcher runs queued work of higher
        /// priority, such as input and rendering, before the call returns. The loop keeps the CPU
        /// busy until the end time, and with msecs of 0 or less it does not loop at all.
        /// </summary>
        private void PauseWithDispatcher(long msecs)
        {
            DateTime start_time = DateTime.Now;
            DateTime end_time = start_time.AddMilliseconds(msecs);

            // DateTime.Now is read on every pass, so a change to the system clock can shorten or
            // lengthen the wait.
            while (DateTime.Now < end_time)
            {
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {
                    return null;
                }), null);
            }
        }

        /// <summary>
        /// Marks the project modified only when groupProperity is visible once the event fires;
        /// hiding the group changes nothing.
        /// </summary>
        private void OnPropertyGroupShown(object sender, RoutedEventArgs e)
        {
            if (groupProperity.Visibility == Visibility.Visible)
            {
                if (IgnoreChanges)
                {
                    return;
                }

                IsModified = true;
            }
        }

        /// <summary>
        /// This handler and the five below are identical: each sets IsModified unless IgnoreChanges
        /// is set. They differ only in the event signature they are wired to.
        /// </summary>
        private void OnEditorValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnLayoutRoutedChanged(object sender, RoutedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnOptionRoutedChanged(object sender, RoutedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnEditorChangeMarked(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnEditorValueEdited(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }

        private void OnEditorSettingChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            IsModified = true;
        }
        
        /// <summary>
        /// Closing goes ahead unless ConfirmSave returns Cancel. Any other result, including a
        /// choice not to save, calls ResetSession before the window closes.
        /// </summary>
        private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ConfirmSave() == MessageBoxResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                ResetSession();
            }
        }
        
        /// <summary>
        /// The samples window is owned but modeless: Show returns at once, and an owned window is
        /// minimized and closed together with this one.
        /// </summary>
        private void OpenSamplesWindow(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            frmSamples frm = new frmSamples();

            frm.Owner = this;
            frm.Show();
        }

        /// <summary>
        /// Needs a loaded project: an empty App.ProjectFile shows a message and returns before any
        /// state changes.
        /// </summary>
        private void OpenPassportDialog(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            if (App.ProjectFile.Length == 0)
            {
                System.Windows.MessageBox.Show("No project file loaded.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // IgnoreChanges stays true until the modal dialog closes, so change events raised
            // meanwhile leave IsModified alone. It is cleared before re-rendering so later edits
            // count again.
            IgnoreChanges = true;

            frmPassport frm = new frmPassport();

            frm.Owner = this;
            frm.ShowDialog();
            IgnoreChanges = false;
            // Redraws the passport frame, which may depend on the records the dialog worked with.
            RenderPassportPhoto();
        }

        /// <summary>
        /// Draws the passport photo frame over the webcam area. It returns early, leaving the image
        /// as it was, if the feature is off or the webcam reports a frame rate of 0.
        /// </summary>
        private void RenderPassportPhoto()
        {
            if (!(chkPassportPhotoEnabled.IsChecked ?? false))
            {
                return;
            }

            if (webcam.Framerate == 0)
            {
                return;
            }

            bool success = false;

            double passportWidth = 0;
            double passportHeight = 0;
            double width = 0;
            double height = 0;

            // The resolution must look like "1280x720": trimmed, split on 'x', and both parts
            // parsed as int. Any other form makes int.Parse throw or the index fail.
            string[] res = cmbResolution.Text.Trim().Split('x');

            width = int.Parse(res[0]);
            height = int.Parse(res[1]);

            PassportData.PassportRecord record = new PassportData.PassportRecord();

            // Record 1 is tried first. Record 2 is opened only if record 1 does not use a photo.
            // Each reader is closed before the next one opens.
            record.OpenReaderFor(1);
            record.ReadRecord();

            if (record.UsePhoto)
            {
                success = true;
                passportWidth = record.PhotoWidth;
                passportHeight = record.PhotoHeight;
            }

            record.CloseReader();

            if (!success)
            {
                record = new PassportData.PassportRecord();
                record.OpenReaderFor(2);
                record.ReadRecord();

                if (record.UsePhoto)
                {
                    success = true;
                    passportWidth = record.PhotoWidth;
                    passportHeight = record.PhotoHeight;
                }

                record.CloseReader();
            }

            // With neither record using a photo, the frame is hidden and nothing is drawn.
            if (!success)
            {
                imgPassportPhoto.Visibility = Visibility.Hidden;

                return;
            }

            // Both sides are divided by the same App.MMperPixel, so their ratio is kept. For
            // example 35 by 45 with a factor of 0.5 becomes 70 by 90.
            passportWidth = passportWidth / App.MMperPixel;
            passportHeight = passportHeight / App.MMperPixel;

            // Fits the photo's shape inside the camera resolution. With 70 by 90 at 1280x720,
            // ratio 1.286 is larger than srcRatio 0.5625, so the height becomes 720 and the width
            // 720 / 1.286 = 560.
            double ratio = passportHeight / passportWidth;
            double srcRatio = height / width;

            if (ratio > srcRatio)
            {
                passportHeight = height;
                passportWidth = passportHeight / ratio;
            }
            else
            {
                passportWidth = width;
                passportHeight = passportWidth * ratio;
            }

            // Scales from camera pixels to the webcam control's size. On a 640 by 360 control, 560
            // by 720 becomes 280 by 360.
            imgPassportPhoto.Width = passportWidth * webcam.Width / width;
            imgPassportPhoto.Height = passportHeight * webcam.Height / height;

            double photoRatio = imgPassportPhoto.Height / imgPassportPhoto.Width;

            // Fits again inside the control at the same photoRatio. With 360/280 = 1.286 above
            // 360/640, the height is clamped to 360 and the width to 280.
            if (photoRatio > (webcam.Height / webcam.Width))
            {
                imgPassportPhoto.Height = webcam.Height;
                imgPassportPhoto.Width = imgPassportPhoto.Height / photoRatio;
            }
            else
            {
                imgPassportPhoto.Width = webcam.Width;
                imgPassportPhoto.Height = imgPassportPhoto.Width * photoRatio;
            }

            //Mark face position
            System.Windows.Media.DrawingVisual dv = new System.Windows.Media.DrawingVisual();
            // The frame is drawn in the camera-resolution size (560 by 720 in the example), not
            // the image size. The DrawingImage then carries that geometry.
            System.Windows.Media.DrawingContext dc = dv.RenderOpen();

            // ConvertFromString throws if a saved colour setting is not a valid colour string. The
            // finally block still closes the drawing context so dv is left complete.
            try
            {
                System.Windows.Media.SolidColorBrush lineBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(Properties.Settings.Default.PassportFrameBorderColor));
                System.Windows.Media.SolidColorBrush greenBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(Properties.Settings.Default.PassportCenterMarkColor));
                System.Windows.Media.Pen pen = new System.Windows.Media.Pen(lineBrush, 5);

                // Dash lengths count in pen thicknesses, so with a pen 5 wide, {3, 3} gives dashes
                // and gaps 15 units long.
                pen.DashStyle = new System.Windows.Media.DashStyle(new double[] { 3, 3 }, 0);

                System.Windows.Media.Pen pen2 = new System.Windows.Media.Pen(lineBrush, 5);
                System.Windows.Point center = new System.Windows.Point(passportWidth / 2, passportHeight / 2);
                double size = 0;

                // The cross arm length is one eighth of the shorter side. For 560 by 720 it is 70,
                // so each line spans 140 units through the centre.
                if (passportWidth < passportHeight)
                {
                    size = passportWidth / 8;
                }
                else
                {
                    size = passportHeight / 8;
                }

                dc.DrawRectangle(null, pen, new System.Windows.Rect(0, 0, passportWidth, passportHeight));
                dc.DrawLine(pen2, new System.Windows.Point(center.X - size, center.Y), new System.Windows.Point(center.X + size, center.Y));
                dc.DrawLine(pen2, new System.Windows.Point(center.X, center.Y - size), new System.Windows.Point(center.X, center.Y + size));
            }
            finally
            {
                dc.Close();
            }

            // Freezing the finished drawing makes it unchangeable before it becomes the image
            // source.
            dv.Drawing.Freeze();
            imgPassportPhoto.Source = new System.Windows.Media.DrawingImage(dv.Drawing);

            // The old transform is cleared so the new group is built from scratch, not added to
            // the previous rotation.
            imgPassportPhoto.RenderTransform = null;

            TransformGroup transformGroup = new TransformGroup();

            // The children apply in order: flip, then move, then rotate. The flip maps y to -y.
            // The vertical move adds the image height to undo that, then half the spare height to
            // centre it. With a 280 by 360 image in a 640 by 360 area, the offset is (180, 360).
            transformGroup.Children.Add(new ScaleTransform(1, -1));
            transformGroup.Children.Add(new TranslateTransform((webcam.Width - imgPassportPhoto.Width) / 2, imgPassportPhoto.Height + (webcam.Height - imgPassportPhoto.Height) / 2));
            // The rotation comes last, with no centre given, so it turns around the coordinate
            // origin by the webcam angle in degrees.
            transformGroup.Children.Add(new RotateTransform((double)sptWebcamAngle.Value));

            imgPassportPhoto.RenderTransform = transformGroup;
            imgPassportPhoto.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// When IgnoreChanges is set this does nothing at all, not even hiding or redrawing the
        /// frame.
        /// </summary>
        private void OnPassportPhotoToggled(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IgnoreChanges)
            {
                return;
            }

            if (chkPassportPhotoEnabled.IsChecked ?? false)
            {
                RenderPassportPhoto();
            }
            else
            {
                imgPassportPhoto.Visibility = Visibility.Hidden;
            }

            IsModified = true;
        }

        /// <summary>
        /// Options are reloaded only after the modal dialog closes, so the settings it saved reach
        /// App in the same step.
        /// </summary>
        private void OpenOptionsDialog(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            frmOptions frm = new frmOptions();

            frm.Owner = this;
            frm.ShowDialog();
            LoadOptions();
        }
        
        /// <summary>
        /// Only the exact, case-sensitive text "false" turns the context menu off. An empty value
        /// or "False" leaves it on.
        /// </summary>
        private void LoadOptions()
        {
            string enableContextMenu = Properties.Settings.Default.EnableContextMenu;

            if (enableContextMenu != "false")
            {
                App.EnableContextMenu = true;
            }
            else
            {
                App.EnableContextMenu = false;
            }

            // The passport offsets are copied straight from settings with no check or conversion
            // here.
            App.PassportOffsetX = Properties.Settings.Default.PassportOffsetX;
            App.PassportOffsetY = Properties.Settings.Default.PassportOffsetY;
        }
    }
}
