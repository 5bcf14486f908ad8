using System.ComponentModel;
using System.Linq;
using System.Windows;
using SigninService;

namespace Server
{
	/// <summary>
	/// The guest list: loaded from and saved to the service; batch barcodes, photo import and export.
	/// </summary>
	public partial class frmGuests : Window
	{
		public static BindingList<ServerGuestData> GuestList = new BindingList<ServerGuestData>();

		public bool mblnDataChanged = false;

		// the batch that frmBarcodeGenerate describes: "XXX" in the number stands for From..To with the wildcard length in digits
		public string mstrBatchGenerateNumber = "";
		public int mintBachGenerateFrom = 0;
		public int mintBachGenerateTo = 0;
		public int mintBachGenerateWildcardLength = 0;

		public frmGuests()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			GuestList = new BindingList<ServerGuestData>(App.WCFService.ServerGetGuests());
			gridData.ItemsSource = GuestList;

			// the columns of the guest fields carry the names the project gives them
			foreach (FieldData fd in App.WCFService.GetFields())
			{
				string strFieldName = fd.FieldID <= 10 ? "Field" + fd.FieldID : (fd.FieldID == 101 ? "Barcode" : (fd.FieldID == 102 ? "Seat" : ""));
				foreach (var column in gridData.Columns.Where(c => c.FieldName == strFieldName))
				{
					column.Header = fd.FieldName;
				}
			}
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			gridData.ItemsSource = null;
		}

		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			gridData.RefreshData(); // commits the cell still in edit
			App.WCFService.SaveGuests(GuestList.ToList());
			Close();
		}

		private void cmdCancel_Click(object sender, RoutedEventArgs e)
		{
			if (mblnDataChanged && MessageBox.Show("Save the changes of the guest list?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				gridData.RefreshData();
				App.WCFService.SaveGuests(GuestList.ToList());
			}
			Close();
		}

		private void cmdGenerate_Click(object sender, RoutedEventArgs e)
		{
			frmBarcodeGenerate frm = new frmBarcodeGenerate();
			frm.Owner = this;
			if (frm.ShowDialog() != true)
			{
				return;
			}

			int intPos = mstrBatchGenerateNumber.IndexOf("XXX");
			if (intPos < 0)
			{
				return;
			}
			string strPreceding = mstrBatchGenerateNumber.Substring(0, intPos);
			string strFollowing = mstrBatchGenerateNumber.Substring(intPos + 3);
			string strFormat = new string('0', mintBachGenerateWildcardLength);

			int intGuestID = GuestList.Count == 0 ? 0 : GuestList.Max(g => g.GuestID);
			for (int i = mintBachGenerateFrom; i <= mintBachGenerateTo; i++)
			{
				GuestList.Add(new ServerGuestData
				{
					GuestID = ++intGuestID, Barcode = strPreceding + i.ToString(strFormat) + strFollowing, Seat = "",
					Field1 = "", Field2 = "", Field3 = "", Field4 = "", Field5 = "", Field6 = "", Field7 = "", Field8 = "", Field9 = "", Field10 = "",
					PhotoFile = ""
				});
			}
			gridData.RefreshData();
			mblnDataChanged = true;
		}

		private void cmdDelete_Click(object sender, RoutedEventArgs e)
		{
			int i = gridData.GetRowListIndex(tvData.FocusedRowHandle);
			if (i < 0 || i >= GuestList.Count)
			{
				MessageBox.Show("Select a guest to delete from grid.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			if (MessageBox.Show("Are you sure to delete the selected guest?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				GuestList.RemoveAt(i);
				gridData.RefreshData();
				mblnDataChanged = true;
			}
		}

		private void cmdImportPhoto_Click(object sender, RoutedEventArgs e)
		{
			new frmImportPhoto { Owner = this }.ShowDialog();
		}

		private void cmdExportPhoto_Click(object sender, RoutedEventArgs e)
		{
			new frmExportPhoto { Owner = this }.ShowDialog();
		}
	}
}
