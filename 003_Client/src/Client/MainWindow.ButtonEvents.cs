/*
 * Event handlers for a layout designer whose preview canvas holds images for six buttons (capture,
 * recapture, write color, rewrite, save and query), plus background rendering and a full session
 * reset. Each handler reads an editor control and applies the value to the matching preview image
 * at once, so the canvas always mirrors the editors. Handlers that change saved settings then set
 * IsModified, unless IgnoreChanges is set, in which case the preview is still updated but the
 * change is not flagged. Browse handlers store the chosen file as a BitmapImage in a per-button
 * property that ResetSession later clears, and the image element is sized from it.
 */
namespace Client {
    
    
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// Places the capture image on its canvas from the left and top spinners and derives
        /// opacity from a transparency percentage: 0 gives opacity 1, 25 gives 0.75, 100 gives 0.
        /// The layout handlers in this file never set IsModified.
        /// </summary>
        private void UpdateCaptureButtonLayout(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Canvas.SetLeft(imgCaptureButton, (double)sptCaptureButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgCaptureButton, (double)sptCaptureButtonTop.Value);
            imgCaptureButton.Opacity = 1d - (double)sptCaptureButtonOpacity.Value / 100d;
        }
        
        /// <summary>
        /// The style is applied before the IgnoreChanges check, so a programmatic change of the
        /// combo still updates the preview while only the modified flag is held back.
        /// </summary>
        private void OnCaptureAnimationChanged(object sender, System.Windows.RoutedEventArgs e) {
            imgCaptureButton.Style = DoParseButtonStyle(cmbAnimationCaptureButton.SelectedIndex);
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Same mapping as the capture layout: a transparency spinner value of 40 gives opacity 1 -
        /// 40/100 = 0.6.
        /// </summary>
        private void UpdateRecaptureButtonLayout(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Canvas.SetLeft(imgRecaptureButton, (double)sptRecaptureButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgRecaptureButton, (double)sptRecaptureButtonTop.Value);
            imgRecaptureButton.Opacity = 1d - (double)sptRecaptureButtonOpacity.Value / 100d;
        }
        
        /// <summary>
        /// DoParseButtonStyle turns the combo's SelectedIndex into the Style shown on the recapture
        /// preview image; the preview is updated even while IgnoreChanges is set.
        /// </summary>
        private void OnRecaptureAnimationChanged(object sender, System.Windows.RoutedEventArgs e) {
            imgRecaptureButton.Style = DoParseButtonStyle(cmbAnimationRecaptureButton.SelectedIndex);
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Reads IsChecked.Value, so the check box is expected to hold true or false; a null state
        /// would make Nullable.Value throw InvalidOperationException.
        /// </summary>
        private void OnRecaptureVisibilityChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkRecaptureButton.IsChecked.Value) {
                imgRecaptureButton.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                imgRecaptureButton.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Visibility is already applied above, so a suppressed change still shows or hides the
            // preview.
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Title, default extension and filter all come from the resource string table; the same
        /// three ids are used by every browse handler in this file.
        /// </summary>
        private void BrowseRecaptureImage(object sender, System.Windows.RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = StringLookup.ResourceStrings.GetString(21642);
            dialog.DefaultExt = StringLookup.ResourceStrings.GetString(20520);
            dialog.Filter = StringLookup.ResourceStrings.GetString(20598);
            System.Nullable<bool> result = dialog.ShowDialog();
            // Only an explicit false from ShowDialog ends the handler early; a cancelled dialog
            // leaves the current bitmap and image unchanged.
            if (result == false) {
                return;
            }
            // The chosen path becomes an absolute file Uri for BitmapImage, and the bitmap is kept
            // in RecaptureButtonBitmap so other code can read the selected image.
            RecaptureButtonBitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(dialog.FileName));
            imgRecaptureButton.Source = RecaptureButtonBitmap;
            // Width and Height are taken from PixelWidth and PixelHeight, so a 120x48 pixel file
            // is shown as 120x48 units whatever DPI the file records.
            imgRecaptureButton.Width = RecaptureButtonBitmap.PixelWidth;
            imgRecaptureButton.Height = RecaptureButtonBitmap.PixelHeight;
            // Picking a file is a direct user action, so IsModified is set without consulting
            // IgnoreChanges.
            IsModified = true;
        }
        
        /// <summary>
        /// Clearing drops both the stored bitmap and the displayed source; Width and Height keep
        /// their last values, and IsModified is set unconditionally.
        /// </summary>
        private void ClearRecaptureImage(object sender, System.Windows.RoutedEventArgs e) {
            RecaptureButtonBitmap = null;
            imgRecaptureButton.Source = null;
            IsModified = true;
        }
        
        /// <summary>
        /// Same pattern as the recapture visibility: a checked box shows the write color preview,
        /// an unchecked one collapses it, and only the modified flag depends on IgnoreChanges.
        /// </summary>
        private void OnWriteColorVisibilityChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkWriteColorButton.IsChecked.Value) {
                imgWriteColorButton.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                imgWriteColorButton.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// The selected animation index is converted to a Style for the write color preview before
        /// the IgnoreChanges check.
        /// </summary>
        private void OnWriteColorAnimationChanged(object sender, System.Windows.RoutedEventArgs e) {
            imgWriteColorButton.Style = DoParseButtonStyle(cmbAnimationWriteColorButton.SelectedIndex);
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Same dialog setup as the other browse handlers; on success the result goes to
        /// WriteColorButtonBitmap and sizes the preview to the file's pixel dimensions.
        /// </summary>
        private void BrowseWriteColorImage(object sender, System.Windows.RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = StringLookup.ResourceStrings.GetString(21642);
            dialog.DefaultExt = StringLookup.ResourceStrings.GetString(20520);
            dialog.Filter = StringLookup.ResourceStrings.GetString(20598);
            System.Nullable<bool> result = dialog.ShowDialog();
            if (result == false) {
                return;
            }
            WriteColorButtonBitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(dialog.FileName));
            imgWriteColorButton.Source = WriteColorButtonBitmap;
            imgWriteColorButton.Width = WriteColorButtonBitmap.PixelWidth;
            imgWriteColorButton.Height = WriteColorButtonBitmap.PixelHeight;
            IsModified = true;
        }
        
        /// <summary>
        /// Resets the write color bitmap and preview source and flags the settings as modified.
        /// </summary>
        private void ClearWriteColorImage(object sender, System.Windows.RoutedEventArgs e) {
            WriteColorButtonBitmap = null;
            imgWriteColorButton.Source = null;
            IsModified = true;
        }
        
        /// <summary>
        /// Transparency spinner to opacity for the write color preview: a value of 100 gives
        /// opacity 0, which makes the image invisible while it stays Visible.
        /// </summary>
        private void UpdateWriteColorButtonLayout(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Canvas.SetLeft(imgWriteColorButton, (double)sptWriteColorButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgWriteColorButton, (double)sptWriteColorButtonTop.Value);
            imgWriteColorButton.Opacity = 1d - (double)sptWriteColorButtonOpacity.Value / 100d;
        }
        
        /// <summary>
        /// Check box state drives the rewrite preview's Visibility; IsChecked must have a value.
        /// </summary>
        private void OnRewriteVisibilityChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkRewriteButton.IsChecked.Value) {
                imgRewriteButton.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                imgRewriteButton.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Loads the chosen file into RewriteButtonBitmap, shows it on the rewrite preview at its
        /// pixel size and flags the change.
        /// </summary>
        private void BrowseRewriteImage(object sender, System.Windows.RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = StringLookup.ResourceStrings.GetString(21642);
            dialog.DefaultExt = StringLookup.ResourceStrings.GetString(20520);
            dialog.Filter = StringLookup.ResourceStrings.GetString(20598);
            System.Nullable<bool> result = dialog.ShowDialog();
            if (result == false) {
                return;
            }
            RewriteButtonBitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(dialog.FileName));
            imgRewriteButton.Source = RewriteButtonBitmap;
            imgRewriteButton.Width = RewriteButtonBitmap.PixelWidth;
            imgRewriteButton.Height = RewriteButtonBitmap.PixelHeight;
            IsModified = true;
        }
        
        /// <summary>
        /// Clears the rewrite bitmap and its preview source; the element keeps its last size.
        /// </summary>
        private void ClearRewriteImage(object sender, System.Windows.RoutedEventArgs e) {
            RewriteButtonBitmap = null;
            imgRewriteButton.Source = null;
            IsModified = true;
        }
        
        /// <summary>
        /// Canvas position comes straight from the left and top spinners, and opacity is 1 minus
        /// the transparency percentage divided by 100.
        /// </summary>
        private void UpdateRewriteButtonLayout(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Canvas.SetLeft(imgRewriteButton, (double)sptRewriteButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgRewriteButton, (double)sptRewriteButtonTop.Value);
            imgRewriteButton.Opacity = 1d - (double)sptRewriteButtonOpacity.Value / 100d;
        }
        
        /// <summary>
        /// Applies the style for the chosen rewrite animation index, then flags the change unless
        /// IgnoreChanges is set.
        /// </summary>
        private void OnRewriteAnimationChanged(object sender, System.Windows.RoutedEventArgs e) {
            imgRewriteButton.Style = DoParseButtonStyle(cmbAnimationRewriteButton.SelectedIndex);
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Shows or collapses the save preview from the check box, then flags the change unless
        /// IgnoreChanges is set.
        /// </summary>
        private void OnSaveVisibilityChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkSaveButton.IsChecked.Value) {
                imgSaveButton.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                imgSaveButton.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Loads the chosen file into SaveButtonBitmap and sizes the save preview to its pixel
        /// dimensions; a cancelled dialog changes nothing.
        /// </summary>
        private void BrowseSaveImage(object sender, System.Windows.RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = StringLookup.ResourceStrings.GetString(21642);
            dialog.DefaultExt = StringLookup.ResourceStrings.GetString(20520);
            dialog.Filter = StringLookup.ResourceStrings.GetString(20598);
            System.Nullable<bool> result = dialog.ShowDialog();
            if (result == false) {
                return;
            }
            SaveButtonBitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(dialog.FileName));
            imgSaveButton.Source = SaveButtonBitmap;
            imgSaveButton.Width = SaveButtonBitmap.PixelWidth;
            imgSaveButton.Height = SaveButtonBitmap.PixelHeight;
            IsModified = true;
        }
        
        /// <summary>
        /// Clears the save bitmap and preview source and marks the settings modified.
        /// </summary>
        private void ClearSaveImage(object sender, System.Windows.RoutedEventArgs e) {
            SaveButtonBitmap = null;
            imgSaveButton.Source = null;
            IsModified = true;
        }
        
        /// <summary>
        /// Same position and transparency-to-opacity mapping as the other layout handlers, for the
        /// save preview.
        /// </summary>
        private void UpdateSaveButtonLayout(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Canvas.SetLeft(imgSaveButton, (double)sptSaveButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgSaveButton, (double)sptSaveButtonTop.Value);
            imgSaveButton.Opacity = 1d - (double)sptSaveButtonOpacity.Value / 100d;
        }
        
        /// <summary>
        /// Applies the style for the chosen save animation index, then flags the change unless
        /// IgnoreChanges is set.
        /// </summary>
        private void OnSaveAnimationChanged(object sender, System.Windows.RoutedEventArgs e) {
            imgSaveButton.Style = DoParseButtonStyle(cmbAnimationSaveButton.SelectedIndex);
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Shows or collapses the query preview from the check box, then flags the change unless
        /// IgnoreChanges is set.
        /// </summary>
        private void OnQueryVisibilityChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e) {
            if (chkQueryButton.IsChecked.Value) {
                imgQueryButton.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                imgQueryButton.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Loads the chosen file into QueryButtonBitmap and sizes the query preview to its pixel
        /// dimensions.
        /// </summary>
        private void BrowseQueryImage(object sender, System.Windows.RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = StringLookup.ResourceStrings.GetString(21642);
            dialog.DefaultExt = StringLookup.ResourceStrings.GetString(20520);
            dialog.Filter = StringLookup.ResourceStrings.GetString(20598);
            System.Nullable<bool> result = dialog.ShowDialog();
            if (result == false) {
                return;
            }
            QueryButtonBitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(dialog.FileName));
            imgQueryButton.Source = QueryButtonBitmap;
            imgQueryButton.Width = QueryButtonBitmap.PixelWidth;
            imgQueryButton.Height = QueryButtonBitmap.PixelHeight;
            IsModified = true;
        }
        
        /// <summary>
        /// Clears the query bitmap and preview source and marks the settings modified.
        /// </summary>
        private void ClearQueryImage(object sender, System.Windows.RoutedEventArgs e) {
            QueryButtonBitmap = null;
            imgQueryButton.Source = null;
            IsModified = true;
        }
        
        /// <summary>
        /// Same position and transparency-to-opacity mapping, for the query preview.
        /// </summary>
        private void UpdateQueryButtonLayout(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.Canvas.SetLeft(imgQueryButton, (double)sptQueryButtonLeft.Value);
            System.Windows.Controls.Canvas.SetTop(imgQueryButton, (double)sptQueryButtonTop.Value);
            imgQueryButton.Opacity = 1d - (double)sptQueryButtonOpacity.Value / 100d;
        }
        
        /// <summary>
        /// Applies the style for the chosen query animation index, then flags the change unless
        /// IgnoreChanges is set.
        /// </summary>
        private void OnQueryAnimationChanged(object sender, System.Windows.RoutedEventArgs e) {
            imgQueryButton.Style = DoParseButtonStyle(cmbAnimationQueryButton.SelectedIndex);
            if (IgnoreChanges) {
                return;
            }
            IsModified = true;
        }
        
        /// <summary>
        /// Builds a frozen DrawingImage of BackgroundBitmap stretched to cvBack's Width and Height
        /// and shows it in imgBack; cvBack needs explicit sizes, since an unset Width or Height is
        /// NaN.
        /// </summary>
        private void RenderBackground() {
            System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
            using (System.Windows.Media.DrawingContext context = drawingVisual.RenderOpen()) {
                context.DrawImage(BackgroundBitmap, new System.Windows.Rect(0, 0, cvBack.Width, cvBack.Height));
                // The transparent rectangle gives the drawing bounds that start at the origin and
                // cover the whole canvas, so the resulting DrawingImage takes the canvas size
                // whatever the bitmap contributes.
                context.DrawRectangle(System.Windows.Media.Brushes.Transparent, null, new System.Windows.Rect(0.0, 0.0, cvBack.Width, cvBack.Height));
            }
            System.Windows.Media.RectangleGeometry rectGeometry = new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(0, 0, cvBack.Width, cvBack.Height));
            // Clipping to the canvas rectangle keeps any drawing outside it from enlarging the
            // bounds.
            drawingVisual.Drawing.ClipGeometry = rectGeometry;
            // Freezing makes the drawing immutable, so WPF can share it without tracking changes.
            drawingVisual.Drawing.Freeze();
            imgBack.Source = new System.Windows.Media.DrawingImage(drawingVisual.Drawing);
        }
        
        /// <summary>
        /// Returns a null project connection at once, in which case none of the UI state below is
        /// reset.
        /// </summary>
        private void ResetSession() {
            if (App.ConnectionProject == null) {
                return;
            }
            // The command text comes from the resource table and runs only on an open connection;
            // any exception it throws is swallowed, so the connection is still closed and the
            // reset continues.
            if (App.ConnectionProject.State == System.Data.ConnectionState.Open) {
                using (System.Data.SQLite.SQLiteCommand command = App.ConnectionProject.CreateCommand()) {
                    try {
                        command.CommandText = StringLookup.ResourceStrings.GetString(21662);
                        command.ExecuteNonQuery();
                    }
                    catch {
                    }
                }
                App.ConnectionProject.Close();
            }
            // From here the window returns to its empty state: no project file or title suffix,
            // property group hidden, scale back to 1 and every stored bitmap released.
            App.ProjectFile = "";
            this.Title = App.Title;
            this.groupProperity.Visibility = System.Windows.Visibility.Hidden;
            bScaleSlider.EditValue = 1;
            lblTime.Visibility = System.Windows.Visibility.Collapsed;
            this.BackgroundBitmap = null;
            this.PhotoFrameBitmap = null;
            this.PhotoMaskBitmap = null;
            this.VideoMaskBitmap = null;
            this.CaptureButtonBitmap = null;
            this.QueryButtonBitmap = null;
            this.RecaptureButtonBitmap = null;
            this.RewriteButtonBitmap = null;
            this.SaveButtonBitmap = null;
            this.WriteColorButtonBitmap = null;
            CurrentFileName = "";
            imgPassportPhoto.Source = null;
            imgPassportPhoto.Visibility = System.Windows.Visibility.Collapsed;
            // Playback is stopped and closed before Source is cleared, and only when a source is
            // set, so the player releases its media first.
            if (videoPlayer.Source != null) {
                videoPlayer.Stop();
                videoPlayer.Close();
                videoPlayer.Source = null;
            }
            // StatusTimer may not exist yet, so it is stopped only when present.
            if (StatusTimer != null) {
                StatusTimer.Stop();
            }
        }
    }
}
