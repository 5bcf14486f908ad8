using System;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.RichEdit;
using SigninService;

namespace Server
{
	/// <summary>
	/// The Server admin program: connects to the SigninService and opens the main window.
	/// </summary>
	public partial class App : Application
	{
		public enum eLicense
		{
			Trial,
			FullLicense,
			FullLicenseNoPrint
		}

		public static string Title = "SuperSignin Server";
		public static string Theme = "Office2010Blue";
		public const int FIELD_PHOTO_ID = 103;

		// the project's picture root (the service's SaveFolder: the project file's path without extension), ending with "\"
		public static string OutputFolder = "";

		// duplex proxy; its address and binding are the endpoint "NetTcpBinding_ISigninService" of App.config
		public static ISigninService WCFService;

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			PrintingLocalizer.Active = new CustomDXPrintingLocalizer();
			GridControlLocalizer.Active = new CustomDXGridLocalizer();
			EditorLocalizer.Active = new CustomDXEditorLocalizer();
			DXMessageBoxLocalizer.Active = new CustomDXMessageBoxLocalizer();
			XpfRichEditLocalizer.Active = new CustomDXRichEditLocalizer();
			ThemeManager.ApplicationThemeName = Theme;

			DuplexChannelFactory<ISigninService> factory = new DuplexChannelFactory<ISigninService>(new InstanceContext(new SigninServiceCallback()), "NetTcpBinding_ISigninService");
			WCFService = factory.CreateChannel();
			try
			{
				WCFService.SubscribeToServiceStopEvent();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Cannot connect to the SigninService at " + factory.Endpoint.Address + ".\n\n" + ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
				Shutdown();
				return;
			}

			new MainWindow().Show();
		}

		private void Application_Exit(object sender, ExitEventArgs e)
		{
			try
			{
				WCFService.UnsubscribeFromServiceStopEvent();
			}
			catch (Exception)
			{
			}
		}

		public static eLicense License()
		{
			return WCFService.IsServerLicensed() ? eLicense.FullLicense : eLicense.Trial;
		}

		// loads an image file without keeping it locked
		public static BitmapImage LoadImage(string strFile)
		{
			return new BitmapFileLoader(strFile).LoadBitmapFile();
		}

		public static string DoRemoveNotAllowCharacters(string strText)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				strText = strText.Replace(c.ToString(), "");
			}
			return strText;
		}

		// the inverse of LicenseStore.DecodeText: each character as three digits of its code times 3
		public static string EncryptString(string strText)
		{
			string strResult = "";
			foreach (char c in strText)
			{
				strResult += ((int)c * 3).ToString("000");
			}
			return strResult;
		}
	}
}
