/*
 * Hosts the editors for one passport layout record. It loads the record's name, size and photo
 * placement into those editors by id, and writes them back to the same record. It turns editor
 * value changes into a bubbling DataChanged event. It also draws a placeholder image where the
 * photo will go.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client
{
	/// <summary>
	/// Interaction logic for ucPassport.xaml
	/// </summary>
	public partial class ucPassport : UserControl
	{
		#region RoutedEvent Entities

		/// <summary>
		/// Bubble routing lets any ancestor element handle edits without subscribing to this
		/// control directly.
		/// </summary>
		public static readonly RoutedEvent DataChangedEvent = EventManager.RegisterRoutedEvent(
			"DataChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPassport));

		public event RoutedEventHandler DataChanged
		{
			add { AddHandler(DataChangedEvent, value); }
			remove { RemoveHandler(DataChangedEvent, value); }
		}

		#endregion

		public ucPassport()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Matches the DevExpress EditValueChanged signature, ignores the incoming arguments and
		/// raises DataChanged from this control instead.
		/// </summary>
		private void RaiseStyleChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			RoutedEventArgs newEventArgs = new RoutedEventArgs(ucPassport.DataChangedEvent);
			RaiseEvent(newEventArgs);
		}

		/// <summary>
		/// If no record is read for the id, the editors keep their current values; the reader is
		/// closed either way.
		/// </summary>
		public void DoGetPassport(int PassportID)
		{
			PassportData.PassportRecord passport = new PassportData.PassportRecord();
			passport.OpenReaderFor(PassportID);

			if (passport.ReadRecord())
			{
				this.txtPassportName.Text = passport.PassportName;
				this.sptWidth.Value = (decimal)passport.PassportWidth;
				this.sptHeight.Value = (decimal)passport.PassportHeight;
				this.chkPhoto.IsChecked = passport.UsePhoto;
				this.sptPhotoWidth.Value = (decimal)passport.PhotoWidth;
				this.sptPhotoHeight.Value = (decimal)passport.PhotoHeight;
				this.sptPhotoLeft.Value = (decimal)passport.PhotoLeft;
				this.sptPhotoTop.Value = (decimal)passport.PhotoTop;
			}

			passport.CloseReader();
			passport = null;
		}

		/// <summary>
		/// Only updates a record that already exists; when ReadRecord fails, nothing is saved.
		/// </summary>
		public void DoSavePassport(int templateID)
		{
			PassportData.PassportRecord passport = new PassportData.PassportRecord();
			passport.OpenReaderFor(templateID);

			if (passport.ReadRecord())
			{
				passport.PassportName = this.txtPassportName.Text;
				passport.PassportWidth = (double)this.sptWidth.Value;
				passport.PassportHeight = (double)this.sptHeight.Value;
				passport.UsePhoto = this.chkPhoto.IsChecked.Value;
				passport.PhotoWidth = (double)this.sptPhotoWidth.Value;
				passport.PhotoHeight = (double)this.sptPhotoHeight.Value;
				passport.PhotoLeft = (double)this.sptPhotoLeft.Value;
				passport.PhotoTop = (double)this.sptPhotoTop.Value;

				passport.SaveToDatabase();
			}

			passport.CloseReader();
			passport = null;
		}

		/// <summary>
		/// Returns an empty visual when the photo box is unchecked. Otherwise each millimetre value
		/// (plus its offset) is divided by App.MMperPixel: left 10 with offset 5 and MMperPixel 0.5
		/// gives x = 30.
		/// </summary>
		public System.Windows.Media.DrawingVisual DoDrawPhoto(double dblOffsetX = 0.0, double dblOffsetY = 0.0)
		{
			System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
			if (this.chkPhoto.IsChecked.Value)
			{
				using (System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
				{
					drawingContext.DrawImage(new System.Windows.Media.Imaging.BitmapImage(new System.Uri("/Resources/Shapes/Circle.png", System.UriKind.Relative)), new System.Windows.Rect(((double)this.sptPhotoLeft.Value + dblOffsetX) / App.MMperPixel, ((double)this.sptPhotoTop.Value + dblOffsetY) / App.MMperPixel, (double)this.sptPhotoWidth.Value / App.MMperPixel, (double)this.sptPhotoHeight.Value / App.MMperPixel));
				}
			}

			return drawingVisual;
		}
	}
}
