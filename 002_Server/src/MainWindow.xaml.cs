using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using SigninService;

namespace Server
{
	/// <summary>
	/// The main window: opens the project through the service, hosts the show scene designer, edits the project
	/// settings, lists the sign-in records and opens the other windows.
	/// </summary>
	public partial class MainWindow : Window
	{
		private string mstrProjectFile = "";
		private bool mblnSceneChanged = false;
		private frmShow mfrmShow = null;
		private List<ServerPresenceData> mlstPresences = new List<ServerPresenceData>();
		private DispatcherTimer mtmrPresences = new DispatcherTimer();

		public MainWindow()
		{
			InitializeComponent();

			// new sign-ins come from the kiosks: look for them now and then
			mtmrPresences.Interval = TimeSpan.FromSeconds(5);
			mtmrPresences.Tick += delegate
			{
				try
				{
					DoGetPresences();
				}
				catch (CommunicationException)
				{
					// the service has stopped
					mtmrPresences.Stop();
				}
			};
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (Properties.Settings.Default.ShowSamples == "True")
			{
				mnuSamples_Click(null, null);
			}
		}

		private void Window_Closing(object sender, CancelEventArgs e)
		{
			DoQuerySave();
			if (mfrmShow != null)
			{
				mfrmShow.Closed -= frmShow_Closed;
				mfrmShow.Close();
			}
		}

		#region project
		private void mnuNewProject_Click(object sender, RoutedEventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt = ".ssp";
			dlg.Filter = "SuperSignin Project (*.ssp)|*.ssp";
			if (dlg.ShowDialog() != true)
			{
				return;
			}
			DoCloseProject();
			if (!App.WCFService.CreateProjectFile(dlg.FileName))
			{
				MessageBox.Show("Cannot create the project file " + dlg.FileName, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			DoOpenProject(dlg.FileName);
		}

		private void mnuOpenProject_Click(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.DefaultExt = ".ssp";
			dlg.Filter = "SuperSignin Project (*.ssp)|*.ssp|All Files (*.*)|*.*";
			if (dlg.ShowDialog() == true)
			{
				DoOpenProject(dlg.FileName);
			}
		}

		private void mnuCloseProject_Click(object sender, RoutedEventArgs e)
		{
			DoCloseProject();
		}

		private void mnuExit_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		public void DoOpenProject(string strFile)
		{
			DoCloseProject();

			frmLoadingIndicator frmLoading = new frmLoadingIndicator();
			frmLoading.Owner = this;
			frmLoading.SetPrompt("Opening " + strFile + " ...");
			frmLoading.Show();
			ucShowScene.DoEvents();

			if (!App.WCFService.OpenProjectFile(strFile))
			{
				frmLoading.Close();
				MessageBox.Show("Cannot open the project file " + strFile, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			mstrProjectFile = strFile;

			// the service saves the sign-in pictures under the project's path without extension (its SaveFolder)
			App.OutputFolder = Path.ChangeExtension(strFile, null) + "\\";
			foreach (string strFolder in new string[] { "Ink", "Picture", "EllipsePictureMaterial", "IMG2DEMO", "IMG2DEMONET", "IMG3DEMO" })
			{
				Directory.CreateDirectory(App.OutputFolder + strFolder);
			}

			this.Title = App.Title + " - " + strFile;
			mnuProject.IsEnabled = true;
			grdMain.IsEnabled = true;

			DoLoadSettings();
			uShowScene.DoGetShowScenes();
			DoGetPresences();
			mtmrPresences.Start();

			frmLoading.Close();
		}

		private void DoCloseProject()
		{
			if (mstrProjectFile.Length == 0)
			{
				return;
			}
			DoQuerySave();
			if (mfrmShow != null)
			{
				mfrmShow.Close();
			}
			mtmrPresences.Stop();
			uShowScene.DoClearShowScenes();
			App.WCFService.CloseProjectFile();

			mstrProjectFile = "";
			mlstPresences = new List<ServerPresenceData>();
			gridPresence.ItemsSource = null;
			uImageViewer.Visibility = Visibility.Collapsed;
			mnuProject.IsEnabled = false;
			grdMain.IsEnabled = false;
			bScaleSlider.IsEnabled = false;
			this.Title = App.Title;
		}
		#endregion

		#region project settings
		private void DoLoadSettings()
		{
			ProjectData pd = App.WCFService.GetProject();
			if (pd == null)
			{
				return;
			}
			txtPassword.Text = pd.Password;
			sptTcpPort.Value = pd.TcpPort;
			sptShowWindowLeft.Value = pd.ShowWindowLeft;
			sptShowWindowTop.Value = pd.ShowWindowTop;
			sptShowWindowWidth.Value = pd.ShowWindowWidth;
			sptShowWindowHeight.Value = pd.ShowWindowHeight;
			sptPrintTopPhoto.Value = (decimal)pd.PrintTopPhoto;
			sptPrintBottomPhoto.Value = (decimal)pd.PrintBottomPhoto;
			sptPrintLeftPhoto.Value = (decimal)pd.PrintLeftPhoto;
			sptPrintRightPhoto.Value = (decimal)pd.PrintRightPhoto;
			sptPrintTopWindow.Value = (decimal)pd.PrintTopWindow;
			sptPrintBottomWindow.Value = (decimal)pd.PrintBottomWindow;
			sptPrintLeftWindow.Value = (decimal)pd.PrintLeftWindow;
			sptPrintRightWindow.Value = (decimal)pd.PrintRightWindow;
			sptPrintTopInk.Value = (decimal)pd.PrintTopInk;
			sptPrintBottomInk.Value = (decimal)pd.PrintBottomInk;
			sptPrintLeftInk.Value = (decimal)pd.PrintLeftInk;
			sptPrintRightInk.Value = (decimal)pd.PrintRightInk;

			// the show scenes are designed on a canvas of the show window's size
			if (pd.ShowWindowWidth > 0 && pd.ShowWindowHeight > 0)
			{
				uShowScene.DoApplyCanvasSize(pd.ShowWindowWidth, pd.ShowWindowHeight);
			}
		}

		private void cmdSaveSettings_Click(object sender, RoutedEventArgs e)
		{
			ProjectData pd = new ProjectData();
			pd.Password = txtPassword.Text;
			pd.TcpPort = (int)sptTcpPort.Value;
			pd.ShowWindowLeft = (int)sptShowWindowLeft.Value;
			pd.ShowWindowTop = (int)sptShowWindowTop.Value;
			pd.ShowWindowWidth = (int)sptShowWindowWidth.Value;
			pd.ShowWindowHeight = (int)sptShowWindowHeight.Value;
			pd.PrintTopPhoto = (double)sptPrintTopPhoto.Value;
			pd.PrintBottomPhoto = (double)sptPrintBottomPhoto.Value;
			pd.PrintLeftPhoto = (double)sptPrintLeftPhoto.Value;
			pd.PrintRightPhoto = (double)sptPrintRightPhoto.Value;
			pd.PrintTopWindow = (double)sptPrintTopWindow.Value;
			pd.PrintBottomWindow = (double)sptPrintBottomWindow.Value;
			pd.PrintLeftWindow = (double)sptPrintLeftWindow.Value;
			pd.PrintRightWindow = (double)sptPrintRightWindow.Value;
			pd.PrintTopInk = (double)sptPrintTopInk.Value;
			pd.PrintBottomInk = (double)sptPrintBottomInk.Value;
			pd.PrintLeftInk = (double)sptPrintLeftInk.Value;
			pd.PrintRightInk = (double)sptPrintRightInk.Value;
			App.WCFService.SaveProject(pd);
			DoLoadSettings();
		}
		#endregion

		#region windows
		private void mnuUsers_Click(object sender, RoutedEventArgs e)
		{
			new frmUsers { Owner = this }.ShowDialog();
		}

		private void mnuFields_Click(object sender, RoutedEventArgs e)
		{
			new frmFields { Owner = this }.ShowDialog();
		}

		private void mnuGuests_Click(object sender, RoutedEventArgs e)
		{
			new frmGuests { Owner = this }.ShowDialog();
		}

		private void mnuSamples_Click(object sender, RoutedEventArgs e)
		{
			new frmSamples { Owner = this }.ShowDialog();
		}

		private void mnuActivate_Click(object sender, RoutedEventArgs e)
		{
			new frmActivate { Owner = this }.ShowDialog();
		}
		#endregion

		#region show scenes
		private void uShowScene_DataChanged(object sender, RoutedEventArgs e)
		{
			mblnSceneChanged = true;
		}

		public void DoQuerySave()
		{
			if (!mblnSceneChanged)
			{
				return;
			}
			mblnSceneChanged = false;
			if (MessageBox.Show("Save the changes of the current show scene?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				uShowScene.DoSaveShowScene();
			}
		}

		private void mnuAddShowScene_Click(object sender, RoutedEventArgs e)
		{
			uShowScene.DoAddShowScene();
		}

		private void mnuRenameShowScene_Click(object sender, RoutedEventArgs e)
		{
			uShowScene.DoRenameShowScene();
		}

		private void mnuDeleteShowScene_Click(object sender, RoutedEventArgs e)
		{
			object objScene = uShowScene.navGroupScene.SelectedItem;
			uShowScene.DoDeleteShowScene();
			if (uShowScene.navGroupScene.SelectedItem != objScene)
			{
				mblnSceneChanged = false;
			}
		}

		private void mnuSaveShowScene_Click(object sender, RoutedEventArgs e)
		{
			uShowScene.DoSaveShowScene();
			mblnSceneChanged = false;
		}

		private void mnuStartShow_Click(object sender, RoutedEventArgs e)
		{
			if (uShowScene.navGroupScene.SelectedItem == null)
			{
				MessageBox.Show("No Show Scene found", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			DoQuerySave();
			int intSceneID = int.Parse(uShowScene.navGroupScene.SelectedItem.Tag.ToString());
			if (intSceneID == 0)
			{
				MessageBox.Show("Please save the show scene first.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			if (mfrmShow != null)
			{
				mfrmShow.DoGetShowScene(intSceneID);
				mfrmShow.Activate();
				return;
			}
			mfrmShow = new frmShow();
			// the show's timers are made on Loaded
			mfrmShow.Loaded += delegate { mfrmShow.DoGetShowScene(intSceneID); };
			mfrmShow.Closed += frmShow_Closed;
			// the show opens, maximised, on the screen that holds the project's show window place
			ProjectData pd = App.WCFService.GetProject();
			if (pd != null)
			{
				mfrmShow.WindowStartupLocation = WindowStartupLocation.Manual;
				mfrmShow.Left = pd.ShowWindowLeft;
				mfrmShow.Top = pd.ShowWindowTop;
			}
			mfrmShow.Show();
		}

		private void frmShow_Closed(object sender, EventArgs e)
		{
			mfrmShow = null;
			// the designer's preview waits while the show window is open
			uShowScene.DoStartAnimation();
		}

		public bool IsShowWindowOpen()
		{
			return mfrmShow != null;
		}
		#endregion

		#region sign-in records
		private void DoGetPresences()
		{
			List<ServerPresenceData> lstPresences = App.WCFService.GetPresences();
			if (lstPresences.Select(p => p.PresenceID).SequenceEqual(mlstPresences.Select(p => p.PresenceID)))
			{
				return;
			}
			foreach (ServerPresenceData p in lstPresences.Where(n => !mlstPresences.Any(o => o.PresenceID == n.PresenceID)))
			{
				DoHandImages(p, true);
			}
			// the record in view stays in view
			int i = gridPresence.GetRowListIndex(tvPresence.FocusedRowHandle);
			int intPresenceID = i >= 0 && i < mlstPresences.Count ? mlstPresences[i].PresenceID : 0;
			mlstPresences = lstPresences;
			gridPresence.ItemsSource = mlstPresences;
			int intFocused = mlstPresences.FindIndex(p => p.PresenceID == intPresenceID);
			if (intFocused >= 0)
			{
				tvPresence.FocusedRowHandle = intFocused;
			}
		}

		// hands the ink and photo of a new or deleted sign-in to the show window
		private void DoHandImages(ServerPresenceData p, bool blnAdd)
		{
			if (mfrmShow == null)
			{
				return;
			}
			if (p.InkFile.Length > 0)
			{
				if (blnAdd) mfrmShow.DoAddImageFile(p.InkFile, PictureType.Ink);
				else mfrmShow.DoDeleteImageFile(p.InkFile, PictureType.Ink);
			}
			if (p.PhotoFile.Length > 0)
			{
				if (blnAdd) mfrmShow.DoAddImageFile(p.PhotoFile, PictureType.Picture);
				else mfrmShow.DoDeleteImageFile(p.PhotoFile, PictureType.Picture);
			}
		}

		private void cmdRefreshPresences_Click(object sender, RoutedEventArgs e)
		{
			DoGetPresences();
		}

		private void cmdDeletePresence_Click(object sender, RoutedEventArgs e)
		{
			int i = gridPresence.GetRowListIndex(tvPresence.FocusedRowHandle);
			if (i < 0 || i >= mlstPresences.Count)
			{
				MessageBox.Show("Select a sign-in record to delete.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}
			if (MessageBox.Show("Are you sure to delete the selected sign-in record?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
			{
				return;
			}
			DoHandImages(mlstPresences[i], false);
			App.WCFService.DeletePresence(mlstPresences[i].PresenceID);
			uImageViewer.Visibility = Visibility.Collapsed;
			DoGetPresences();
		}

		private void cmdDeleteAllPresence_Click(object sender, RoutedEventArgs e)
		{
			if (MessageBox.Show("Are you sure to delete all sign-in records?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
			{
				return;
			}
			foreach (ServerPresenceData p in mlstPresences)
			{
				DoHandImages(p, false);
			}
			App.WCFService.DeleteAllPresence();
			uImageViewer.Visibility = Visibility.Collapsed;
			DoGetPresences();
		}

		private void gridPresence_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
		{
			DoViewPresence();
		}

		private void optView_Click(object sender, RoutedEventArgs e)
		{
			DoViewPresence();
		}

		// shows the focused sign-in record with its photo, window or ink picture
		private void DoViewPresence()
		{
			int i = gridPresence.GetRowListIndex(tvPresence.FocusedRowHandle);
			if (i < 0 || i >= mlstPresences.Count)
			{
				return;
			}
			ServerPresenceData p = mlstPresences[i];

			// Field1-10, Barcode (101) and Seat (102), each with its field name
			string[] astrFields = { p.CustomField1, p.CustomField2, p.CustomField3, p.CustomField4, p.CustomField5, p.CustomField6,
				p.CustomField7, p.CustomField8, p.CustomField9, p.CustomField10, p.Barcode, p.Seat };
			foreach (FieldData fd in App.WCFService.GetFields())
			{
				int intIndex = fd.FieldID <= 10 ? fd.FieldID - 1 : fd.FieldID - 91;
				if (intIndex >= 0 && intIndex < astrFields.Length)
				{
					astrFields[intIndex] = fd.FieldName + ": " + astrFields[intIndex];
				}
			}
			uImageViewer.LoadData(p.PresenceID, p.UserName, p.ClientTime, p.ServerTime, astrFields.ToList());

			uImageViewer.ViewType = optViewWindow.IsChecked == true ? 1 : (optViewInk.IsChecked == true ? 2 : 0);
			uImageViewer.LoadImage(uImageViewer.ViewType == 1 ? p.WindowFile : (uImageViewer.ViewType == 2 ? p.InkFile : p.PhotoFile));
			uImageViewer.Visibility = Visibility.Visible;
		}

		private void uImageViewer_OnClose(object sender, RoutedEventArgs e)
		{
			uImageViewer.Visibility = Visibility.Collapsed;
		}
		#endregion
	}
}
