using System;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;
using ILogonManager;

namespace ADAuditReports
{
    /// <summary>
    /// Asks where the logon service runs (host and port) when the console can't reach it, checks that it answers there and
    /// keeps the address in the service settings beside the console.
    /// </summary>
    public class FormServiceConnector : FormBase
    {
        private Label lblMessage;
        private TextBox txtHost;
        private TextBox txtPort;
        private Button btnConnect;
        private Button btnExit;

        public FormServiceConnector()
        {
            Text = LogonCommonVariables.ApplicationName;
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;

            lblMessage = new Label { Location = new Point(12, 10), Size = new Size(396, 50), Name = "lblMessage", Text = "Enter the address of the logon service." };
            Label lblHost = new Label { Location = new Point(12, 70), Size = new Size(80, 20), Text = "Host:" };
            txtHost = new TextBox { Location = new Point(100, 68), Size = new Size(308, 20), Name = "txtHost" };
            Label lblPort = new Label { Location = new Point(12, 100), Size = new Size(80, 20), Text = "Port:" };
            txtPort = new TextBox { Location = new Point(100, 98), Size = new Size(80, 20), Name = "txtPort" };
            btnConnect = new Button { Location = new Point(232, 135), Size = new Size(85, 25), Text = "Connect", Name = "btnConnect" };
            btnExit = new Button { Location = new Point(323, 135), Size = new Size(85, 25), Text = "Exit", DialogResult = DialogResult.Cancel };
            btnConnect.Click += new EventHandler(btnConnect_Click);
            Controls.AddRange(new Control[] { lblMessage, lblHost, txtHost, lblPort, txtPort, btnConnect, btnExit });
            AcceptButton = btnConnect;
            CancelButton = btnExit;

            // Without a settings file, the fields start at localhost and the default TCP port.
            ServiceSetting setting = ServiceSetting.Load(SettingsFile) ?? new ServiceSetting { Host = "localhost", TcpPort = LogonCommonVariables.DefaultTcpPort };
            txtHost.Text = setting.Host;
            txtPort.Text = setting.TcpPort.ToString();
        }

        /// <summary>
        /// The settings file lies beside the console's executable.
        /// </summary>
        private static string SettingsFile
        {
            get { return Path.Combine(Application.StartupPath, LogonCommonVariables.SERVICE_SETTING_FILE); }
        }

        public void SetMessage(string message)
        {
            lblMessage.Text = message;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            int port;
            // The host needs non-blank text, and the port must parse as an integer. The host is
            // trimmed wherever it is used.
            if (string.IsNullOrWhiteSpace(txtHost.Text) || !int.TryParse(txtPort.Text, out port))
            {
                SetMessage("Enter the host name and the port number of the logon service.");
                return;
            }

            string message = string.Empty;
            string error = null;
            // A null client means no channel could be made, and message holds the reason.
            ILogonClient client = new ServiceClient(txtHost.Text.Trim(), port.ToString()).GetLogonClient(out message);
            if (client == null)
            {
                error = message;
            }
            else
            {
                try
                {
                    // The version call is a round trip that proves the service answers. Its result
                    // is not kept, and any exception, including one from Close, counts as no
                    // answer.
                    client.ServiceVersion(out message);
                    ((ICommunicationObject)client).Close();
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
            }
            if (error != null)
            {
                SetMessage(string.Format("The logon service does not answer at {0}:{1}. {2}", txtHost.Text.Trim(), port, error));
                return;
            }

            // The existing file is loaded again so that its other values are kept. Only the host
            // and the port are replaced.
            ServiceSetting setting = ServiceSetting.Load(SettingsFile) ?? new ServiceSetting();
            setting.Host = txtHost.Text.Trim();
            setting.TcpPort = port;
            setting.Save(SettingsFile);
            // Setting DialogResult closes the modal dialog with OK. This happens only after the
            // address was saved.
            DialogResult = DialogResult.OK;
        }
    }
}
