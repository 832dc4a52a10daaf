using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GeneralLib;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// The mail server settings of the connected domain (host, port, sender, account, SSL), loaded from and saved to the
    /// logon service, and copies the settings to all domains.
    /// </summary>
    public class UCMailConfiguration : FormBase
    {
        private const string MailServerSettingsFileName = "MailServerSettings.xml";

        private TextBox txtHost;
        private TextBox txtPort;
        private TextBox txtSender;
        private TextBox txtLogin;
        private TextBox txtPassword;
        private CheckBox chkSsl;
        private Button btnApplyAll;

        public UCMailConfiguration()
        {
            Text = "Mail Server Settings";
            ClientSize = new Size(420, 250);
            StartPosition = FormStartPosition.CenterParent;
            txtHost = new TextBox { Location = new Point(140, 15), Size = new Size(265, 20), Name = "txtHost" };
            txtPort = new TextBox { Location = new Point(140, 45), Size = new Size(80, 20), Name = "txtPort", Text = "25" };
            txtSender = new TextBox { Location = new Point(140, 75), Size = new Size(265, 20), Name = "txtSender" };
            txtLogin = new TextBox { Location = new Point(140, 105), Size = new Size(265, 20), Name = "txtLogin" };
            txtPassword = new TextBox { Location = new Point(140, 135), Size = new Size(265, 20), UseSystemPasswordChar = true, Name = "txtPassword" };
            chkSsl = new CheckBox { Location = new Point(140, 163), Size = new Size(200, 20), Text = "Use SSL", Name = "chkSsl" };
            Button btnSave = new Button { Location = new Point(325, 215), Size = new Size(80, 25), Text = "Save", Name = "btnSave" };
            btnApplyAll = new Button { Location = new Point(15, 215), Size = new Size(150, 25), Text = "Apply to all domains", Name = "btnApplyAll", Visible = false };
            btnSave.Click += new EventHandler(btnSave_Click);
            btnApplyAll.Click += new EventHandler(btnApplyAll_Click);
            Controls.AddRange(new Control[] {
                new Label { Location = new Point(15, 18), Size = new Size(120, 20), Text = "Mail server:" }, txtHost,
                new Label { Location = new Point(15, 48), Size = new Size(120, 20), Text = "Port:" }, txtPort,
                new Label { Location = new Point(15, 78), Size = new Size(120, 20), Text = "Sender address:" }, txtSender,
                new Label { Location = new Point(15, 108), Size = new Size(120, 20), Text = "Account:" }, txtLogin,
                new Label { Location = new Point(15, 138), Size = new Size(120, 20), Text = "Password:" }, txtPassword,
                chkSsl, btnSave, btnApplyAll });
            Load += new EventHandler(LoadMailSettings);
        }

        /// <summary>
        /// Write-only. The apply-to-all button stays hidden unless a caller sets this to true.
        /// </summary>
        public bool GlobalChanges
        {
            set { btnApplyAll.Visible = value; }
        }

        /// <summary>
        /// Each domain keeps its own settings file under a folder named after the domain, read when
        /// the path is requested.
        /// </summary>
        private static string SettingsFile
        {
            get { return Path.Combine(GlobalVariables.ConnectedDomain, MailServerSettingsFileName); }
        }

        private void LoadMailSettings(object sender, EventArgs e)
        {
            string message = string.Empty;
            string xml = formMain.logOnClient.LoadSettings(SettingsFile, out message);
            // With no stored settings, the fields keep their defaults (port 25, everything else
            // empty), and the reply message is not shown.
            if (string.IsNullOrEmpty(xml))
            {
                return;
            }
            MailServerConfiguration server = MailServerConfiguration.ConvertXmlToInstance(xml);
            txtHost.Text = server.HostName;
            txtPort.Text = server.Port.ToString();
            txtSender.Text = server.SenderId;
            txtLogin.Text = server.LoginMailId;
            txtPassword.Text = server.LoginPassword;
            chkSsl.Checked = server.EnableSSL;
        }

        private MailServerConfiguration GetFromUI()
        {
            MailServerConfiguration server = new MailServerConfiguration();
            server.HostName = txtHost.Text.Trim();
            // A port that is not a whole number, or is left empty, is saved as 0 with no warning.
            int.TryParse(txtPort.Text, out server.Port);
            server.SenderId = txtSender.Text.Trim();
            server.LoginMailId = txtLogin.Text.Trim();
            // The password is kept exactly as typed, because spaces at either end may be part of
            // it.
            server.LoginPassword = txtPassword.Text;
            server.EnableSSL = chkSsl.Checked;
            return server;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // On failure the form stays open with the typed values, so the user can correct them
            // and save again.
            if (!formMain.logOnClient.SaveSettings(GetFromUI().ConvertInstanceToXml(), SettingsFile, out message))
            {
                MessageBox.Show(message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            MessageBox.Show("The mail settings have been saved.", LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DialogResult = DialogResult.OK;
        }

        private void btnApplyAll_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // The result is not checked; the reply message is shown as information whether or not
            // the copy succeeded.
            formMain.logOnClient.CopySettingsToAllDomains(GlobalVariables.ConnectedDomain, MailServerSettingsFileName, out message);
            MessageBox.Show(message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
