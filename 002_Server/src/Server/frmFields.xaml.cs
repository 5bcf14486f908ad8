/*
 * Edits the field definitions, each with a name and a visibility flag, in a grid bound to a
 * BindingList loaded from the service. The textbox and checkbox mirror the focused row, and
 * "apply" writes them back into it. OK sends the whole list to SaveFields; Cancel just closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.Grid;
using System.ComponentModel;
using SigninService;
namespace Server
{
	/// <summary>
	/// frmFields.xaml 的互動邏輯
	/// </summary>
	public partial class frmFields : Window
	{
		/// <summary>
		/// Static, so it is shared by every instance. LoadDataAction replaces it with a fresh list
		/// on each load, which discards edits left over from a cancelled window.
		/// </summary>
		private static BindingList<FieldData> FieldList = new BindingList<FieldData>();
		public frmFields()
		{
			InitializeComponent();
		}

		#region  ---------- (private void cmdOK_Click) ----------
		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			// All fields are sent, edited or not.
			List<FieldData> lstField= FieldList.ToList();
			App.WCFService.SaveFields(lstField);
			Close();
		}
		#endregion

		#region  ---------- (private void cmdCancel_Click) ----------
		private void cmdCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
		#endregion

		private delegate void MethodInvoker();
		#region  ---------- (private void LoadData) ----------
		private void LoadData()
		{
			MethodInvoker sMethod = LoadDataAction;
			gridData.ShowLoadingPanel = true;
			// The call is synchronous, so FieldList already holds the new list when Window_Loaded
			// binds it afterwards. Binding before this call would attach the grid to the old list.
			this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, sMethod);
		}
		#endregion

		#region  ---------- (private void LoadDataAction) ----------
		private void LoadDataAction()
		{
			FieldList = new BindingList<FieldData>(App.WCFService.GetFields());
			gridData.ShowLoadingPanel = false;
		}
		#endregion

		#region  ---------- (private void Window_Loaded) ----------
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			LoadData();
			gridData.ItemsSource = FieldList;
		}
		#endregion

		#region  ---------- (private void Window_Unloaded) ----------
		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			// Unbinds the shared static list from this window's grid.
			gridData.ItemsSource = null;
		}
		#endregion

		#region  ---------- (private void tvData_FocusedRowChanged) ----------
		private void tvData_FocusedRowChanged(object sender, CurrentItemChangedEventArgs e)
		{
			// Converts the row handle to a list index, which can differ from the visible row
			// order. A negative or out-of-range result leaves the editors unchanged.
			int index = gridData.GetRowListIndex(tvData.FocusedRowHandle);

			if(index >= 0 && index < FieldList.Count)
			{
				txtFieldName.Text = FieldList[index].FieldName;
				chkVisible.IsChecked = FieldList[index].Visible;
			}
		}
		#endregion

		#region  ----- (private void cmdApplyField_Click) ----------
		private void cmdApplyField_Click(object sender, RoutedEventArgs e)
		{
			// An empty name is rejected before the list is touched.
			if(txtFieldName.Text.Length == 0)
			{
				MessageBox.Show("欄位名稱不可空白!", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				txtFieldName.Focus();
				return;
			}

			int index = gridData.GetRowListIndex(tvData.FocusedRowHandle);
			if(index < 0 || index >= FieldList.Count)
				return;
			FieldList[index].FieldName = txtFieldName.Text;
			FieldList[index].Visible = chkVisible.IsChecked.Value;
			// Redraws the grid so the changed name and visibility show.
			gridData.RefreshData();
		}
		#endregion
	}
}
