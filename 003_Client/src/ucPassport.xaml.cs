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

		private void RaiseStyleChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
		{
			RoutedEventArgs newEventArgs = new RoutedEventArgs(ucPassport.DataChangedEvent);
			RaiseEvent(newEventArgs);
		}

		public void DoGetPassport(int PassportID)
		{
			PassportData.PassportRecord ut = new PassportData.PassportRecord();
			ut.OpenReaderFor(PassportID);

			if (ut.ReadRecord())
			{
				this.txtPassportName.Text = ut.PassportName;
				this.sptWidth.Value = (decimal)ut.PassportWidth;
				this.sptHeight.Value = (decimal)ut.PassportHeight;
				this.chkPhoto.IsChecked = ut.UsePhoto;
				this.sptPhotoWidth.Value = (decimal)ut.PhotoWidth;
				this.sptPhotoHeight.Value = (decimal)ut.PhotoHeight;
				this.sptPhotoLeft.Value = (decimal)ut.PhotoLeft;
				this.sptPhotoTop.Value = (decimal)ut.PhotoTop;
			}

			ut.CloseReader();
			ut = null;
		}

		public void DoSavePassport(int templateID)
		{
			PassportData.PassportRecord ut = new PassportData.PassportRecord();
			ut.OpenReaderFor(templateID);

			if (ut.ReadRecord())
			{
				ut.PassportName = this.txtPassportName.Text;
				ut.PassportWidth = (double)this.sptWidth.Value;
				ut.PassportHeight = (double)this.sptHeight.Value;
				ut.UsePhoto = this.chkPhoto.IsChecked.Value;
				ut.PhotoWidth = (double)this.sptPhotoWidth.Value;
				ut.PhotoHeight = (double)this.sptPhotoHeight.Value;
				ut.PhotoLeft = (double)this.sptPhotoLeft.Value;
				ut.PhotoTop = (double)this.sptPhotoTop.Value;

				ut.SaveToDatabase();
			}

			ut.CloseReader();
			ut = null;
		}

		public System.Windows.Media.DrawingVisual DoDrawPhoto(double dblOffsetX = 0.0, double dblOffsetY = 0.0)
		{
			System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
			if (this.chkPhoto.IsChecked.Value)
			{
				using (System.Windows.Media.DrawingContext drawingContext1 = drawingVisual.RenderOpen())
				{
					drawingContext1.DrawImage(new System.Windows.Media.Imaging.BitmapImage(new System.Uri("/Resources/Shapes/Circle.png", System.UriKind.Relative)), new System.Windows.Rect(((double)this.sptPhotoLeft.Value + dblOffsetX) / App.MMperPixel, ((double)this.sptPhotoTop.Value + dblOffsetY) / App.MMperPixel, (double)this.sptPhotoWidth.Value / App.MMperPixel, (double)this.sptPhotoHeight.Value / App.MMperPixel));
				}
			}

			return drawingVisual;
		}
	}
}
