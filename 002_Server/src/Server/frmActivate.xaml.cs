using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;

using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Printing;
using System.Xml;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


namespace Server
{
	/// <summary>
	/// Interaction logic for frmActivate.xaml
	/// </summary>
	public partial class frmActivate : Window
	{
		public frmActivate()
		{
			InitializeComponent();

			DevExpress.Xpf.Core.ThemeManager.SetThemeName(this, App.Theme);
		}



		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			if (txtActivationCode.Text.Length < 5)
			{
				System.Windows.MessageBox.Show("Please enter a valid activation code.", App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}


			Activate();


			this.DialogResult = true;
			this.Close();
		}


		private void cmdCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}



		private void Activate()
		{
			string strActivationNumber = txtActivationCode.Text.Trim();


			string strLocalTicket = DateTime.Now.Ticks.ToString();


			string fsStringURL = "Action=NviActivate&ac=" + strActivationNumber + "&ticket=" + strLocalTicket;
						

			WebRequest request = WebRequest.Create("http://activation.example/cms/NviActivate.aspx?b=" + fsStringURL);
			// If required by the server, set the credentials.
			request.Proxy = null;
			request.Credentials = CredentialCache.DefaultCredentials;

			// Get the response.
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

			// Get the stream containing content returned by the server.
			Stream dataStream = response.GetResponseStream();
			// Open the stream using a StreamReader for easy access.
			StreamReader reader = new StreamReader(dataStream);
			// Read the content.
			string responseFromServer = reader.ReadToEnd();


			// Clean up the streams and the response.
			reader.Close();
			dataStream.Close();
			response.Close();
						

			string strLicenceKey = "";
						

			int intStart = responseFromServer.LastIndexOf("ewqe[");
			int intEnd = responseFromServer.LastIndexOf("]");
			if (intEnd > intStart)
			{
				strLicenceKey = responseFromServer.Substring(intStart + 9, intEnd - intStart - 9);
			}
			
			
			if (strLicenceKey.Length > 4)
			{
				WriteLicenceFile(strLicenceKey);
			}
		}


		private void ConfirmActivation(string strComputerID)
		{
			string strActivationCodeAndID = txtActivationCode.Text.Trim() + "&c=" + strComputerID;


			string strLocalTicket = DateTime.Now.Ticks.ToString();


			string fsStringURL = "Action=NviActivate&ac=" + strActivationCodeAndID + "&ticket=" + strLocalTicket;


			WebRequest request = WebRequest.Create("http://activation.example/cms/NviActivate.aspx?b=" + fsStringURL);
			// If required by the server, set the credentials.
			request.Proxy = null;
			request.Credentials = CredentialCache.DefaultCredentials;

			// Get the response.
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

			// Get the stream containing content returned by the server.
			Stream dataStream = response.GetResponseStream();
			// Open the stream using a StreamReader for easy access.
			StreamReader reader = new StreamReader(dataStream);
			// Read the content.
			string responseFromServer = reader.ReadToEnd();

			// Clean up the streams and the response.
			reader.Close();
			dataStream.Close();
			response.Close();
		}


		private void WriteLicenceFile(string strLicenceKey)
		{
			// create folder, if needed
			string strFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			if (strFolder.Substring(strFolder.Length - 1) != "\\") {
				strFolder += "\\";
			}
			strFolder += "ALRALIN";

			Directory.CreateDirectory(strFolder);


			// delete file
			string strFile = strFolder + "\\NVI.ini";

			System.IO.FileInfo file = new System.IO.FileInfo(strFile);

			if (file.Exists) {
				try {
					file.Delete();
				} 
				catch (Exception ex) {
					System.Windows.MessageBox.Show("Cannot delete flag file. The current file may be in use?" + System.Environment.NewLine + System.Environment.NewLine + strFile + System.Environment.NewLine + System.Environment.NewLine + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					return;
				}
			}

			file = null;


			// build activation string
			string strActivationCode = Server.License.Status.GetActivationCode(true, true, false, false);
			strActivationCode = App.EncryptString(strActivationCode);

			string strDateTimeActivated = string.Format("{0:g}", DateTime.Now);
			strDateTimeActivated = App.EncryptString(strDateTimeActivated);


			System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(strFile, null);
			writer.Formatting = System.Xml.Formatting.Indented;


			// Write out the XML declaration with the version "1.0" and the standalone attribute.
			writer.WriteStartDocument(false);


			// After that, write a comment to the file.
			writer.WriteComment("Software Name = Nvi NAILS, Company Name = ALRALIN Software");

			writer.WriteStartElement("Root");

			writer.WriteElementString("Version", null, "1.0");

			
			writer.WriteStartElement("Item");

			writer.WriteStartElement("Data");
			writer.WriteElementString("Name", "Licence Key");

			writer.WriteElementString("Value", null, strLicenceKey);
			writer.WriteEndElement();


			writer.WriteStartElement("Data");
			writer.WriteElementString("Name", "Activation Code");
			writer.WriteElementString("Value", null, strActivationCode);
			writer.WriteEndElement();


			writer.WriteStartElement("Data");
			writer.WriteElementString("Name", "Date Activated");
			writer.WriteElementString("Value", null, strDateTimeActivated);
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Flush();


			writer.WriteEndElement();
			writer.Flush();


			writer.Close();


			// notify CMS of activation
			ConfirmActivation(strLicenceKey);

			return;
		}
	}
}
