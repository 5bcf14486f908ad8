using System.Windows;
using Storage;

namespace Client
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private void LoadButtons()
        {
            var record = new ButtonRecord();
            record.QueryRecord(App.CaptureButtonID);
            if (record.ReadRecord())
            {
                chkCaptureButton.IsChecked = record.Visible;
                CaptureButtonBitmap = record.Picture;
                imgCaptureButton.Source = record.Picture;
                if (record.Picture != null)
                {
                    imgCaptureButton.Width = record.Picture.PixelWidth;
                    imgCaptureButton.Height = record.Picture.PixelHeight;
                }

                sptCaptureButtonLeft.EditValue = record.Left;
                sptCaptureButtonTop.EditValue = record.Top;
                sptCaptureButtonOpacity.EditValue = record.Opacity;
                cmbAnimationCaptureButton.SelectedIndex = record.GetAnimationStyle();
            }

            record.CloseReader();
            record = null;
            record = new ButtonRecord();
            record.QueryRecord(App.RecaptureButtonID);
            if (record.ReadRecord())
            {
                chkRecaptureButton.IsChecked = record.Visible;
                RecaptureButtonBitmap = record.Picture;
                imgRecaptureButton.Source = record.Picture;
                if (record.Picture != null)
                {
                    imgRecaptureButton.Width = record.Picture.PixelWidth;
                    imgRecaptureButton.Height = record.Picture.PixelHeight;
                }

                sptRecaptureButtonLeft.EditValue = record.Left;
                sptRecaptureButtonTop.EditValue = record.Top;
                sptRecaptureButtonOpacity.EditValue = record.Opacity;
                cmbAnimationRecaptureButton.SelectedIndex = record.GetAnimationStyle();
            }

            record.CloseReader();
            record = null;
            record = new ButtonRecord();
            record.QueryRecord(App.WriteColorButtonID);
            if (record.ReadRecord())
            {
                chkWriteColorButton.IsChecked = record.Visible;
                WriteColorButtonBitmap = record.Picture;
                imgWriteColorButton.Source = record.Picture;
                if (record.Picture != null)
                {
                    imgWriteColorButton.Width = record.Picture.PixelWidth;
                    imgWriteColorButton.Height = record.Picture.PixelHeight;
                }

                sptWriteColorButtonLeft.EditValue = record.Left;
                sptWriteColorButtonTop.EditValue = record.Top;
                sptWriteColorButtonOpacity.EditValue = record.Opacity;
                cmbAnimationWriteColorButton.SelectedIndex = record.GetAnimationStyle();
            }

            record.CloseReader();
            record = null;
            record = new ButtonRecord();
            record.QueryRecord(App.RewriteButtonID);
            if (record.ReadRecord())
            {
                chkRewriteButton.IsChecked = record.Visible;
                RewriteButtonBitmap = record.Picture;
                imgRewriteButton.Source = record.Picture;
                if (record.Picture != null)
                {
                    imgRewriteButton.Width = record.Picture.PixelWidth;
                    imgRewriteButton.Height = record.Picture.PixelHeight;
                }

                sptRewriteButtonLeft.EditValue = record.Left;
                sptRewriteButtonTop.EditValue = record.Top;
                sptRewriteButtonOpacity.EditValue = record.Opacity;
                cmbAnimationRewriteButton.SelectedIndex = record.GetAnimationStyle();
            }

            record.CloseReader();
            record = null;
            record = new ButtonRecord();
            record.QueryRecord(App.SaveButtonID);
            if (record.ReadRecord())
            {
                chkSaveButton.IsChecked = record.Visible;
                SaveButtonBitmap = record.Picture;
                imgSaveButton.Source = record.Picture;
                if (record.Picture != null)
                {
                    imgSaveButton.Width = record.Picture.PixelWidth;
                    imgSaveButton.Height = record.Picture.PixelHeight;
                }

                sptSaveButtonLeft.EditValue = record.Left;
                sptSaveButtonTop.EditValue = record.Top;
                sptSaveButtonOpacity.EditValue = record.Opacity;
                cmbAnimationSaveButton.SelectedIndex = record.GetAnimationStyle();
            }

            record.CloseReader();
            record = null;
            record = new ButtonRecord();
            record.QueryRecord(App.QueryButtonID);
            if (record.ReadRecord())
            {
                chkQueryButton.IsChecked = record.Visible;
                QueryButtonBitmap = record.Picture;
                imgQueryButton.Source = record.Picture;
                if (record.Picture != null)
                {
                    imgQueryButton.Width = record.Picture.PixelWidth;
                    imgQueryButton.Height = record.Picture.PixelHeight;
                }

                sptQueryButtonLeft.EditValue = record.Left;
                sptQueryButtonTop.EditValue = record.Top;
                sptQueryButtonOpacity.EditValue = record.Opacity;
                cmbAnimationQueryButton.SelectedIndex = record.GetAnimationStyle();
            }

            record.CloseReader();
            record = null;

            UpdateCaptureButtonLayout(null, null);
            UpdateRecaptureButtonLayout(null, null);
            UpdateWriteColorButtonLayout(null, null);
            UpdateRewriteButtonLayout(null, null);
            UpdateSaveButtonLayout(null, null);
            UpdateQueryButtonLayout(null, null);
        }
    }
}
