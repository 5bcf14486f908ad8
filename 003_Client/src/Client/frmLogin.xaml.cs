using System;
using System.ServiceModel;
using System.Windows;
using Client.Properties;

namespace Client
{
    /// <summary>
    /// Asks frmSignin's server, user and password when none was given: connects and logs in as frmSignin does, then
    /// sets App.ClientProxy and App.UserName. The server and user are kept in the settings for the next time.
    /// </summary>
    public partial class frmLogin : Window
    {
        public frmLogin()
        {
            InitializeComponent();
            txtServer.Text = Settings.Default.ServerURL;
            txtUserName.Text = Settings.Default.UserName;
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            string server = txtServer.Text.Trim();
            if (server.Length == 0)
            {
                txtServer.Focus();
                return;
            }
            if (server.Contains(":") == false)
            {
                server += ":8000";
            }
            // a new callback context each try: an aborted try closes its own (the callback is frmSignin, the owner)
            App.ClientContext = new InstanceContext(Owner);
            SigninService.SigninServiceClient proxy = new SigninService.SigninServiceClient(App.ClientContext, "NetTcpBinding_ISigninService");
            proxy.Endpoint.Address = new EndpointAddress("net.tcp://" + server + "/SigninService");
            string result;
            try
            {
                proxy.Open();
                result = proxy.Login(txtUserName.Text, txtPassword.Password);
            }
            catch (Exception ex)
            {
                proxy.Abort();
                MessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (result != null)
            {
                proxy.Abort();
                DevExpress.Xpf.Core.DXMessageBox.Show(result, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            App.ClientProxy = proxy;
            App.UserName = txtUserName.Text;
            App.Password = txtPassword.Password;
            Settings.Default.ServerURL = txtServer.Text.Trim();
            Settings.Default.UserName = txtUserName.Text;
            Settings.Default.Save();
            Close();
        }
    }
}
