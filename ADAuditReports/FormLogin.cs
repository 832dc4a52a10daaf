using System;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// Logs an administrator of a configured domain on to the console through the logon service.
    /// </summary>
    public class FormLogin : FormBase
    {
        private TextBox txtDomain;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Label lblMessage;

        /// <summary>Set when the log on comes from the start page: the start page goes once the user is logged on.</summary>
        public bool ApplicationStartingUp;

        public FormLogin()
        {
            Text = "Log On";
            ClientSize = new Size(360, 175);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            // Read-only, so the domain comes only from SetLogOnDomain.
            txtDomain = new TextBox { Location = new Point(110, 15), Size = new Size(235, 20), ReadOnly = true, Name = "txtDomain" };
            txtUserName = new TextBox { Location = new Point(110, 45), Size = new Size(235, 20), Name = "txtUserName" };
            txtPassword = new TextBox { Location = new Point(110, 75), Size = new Size(235, 20), UseSystemPasswordChar = true, Name = "txtPassword" };
            lblMessage = new Label { Location = new Point(12, 105), Size = new Size(333, 30), ForeColor = Color.Red };
            Button btnOk = new Button { Location = new Point(179, 140), Size = new Size(80, 25), Text = "Log On", Name = "btnLogOn" };
            Button btnCancel = new Button { Location = new Point(265, 140), Size = new Size(80, 25), Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 18), Size = new Size(95, 20), Text = "Domain:" }, txtDomain,
                new Label { Location = new Point(12, 48), Size = new Size(95, 20), Text = "User name:" }, txtUserName,
                new Label { Location = new Point(12, 78), Size = new Size(95, 20), Text = "Password:" }, txtPassword,
                lblMessage, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public void SetLogOnDomain(string domainName)
        {
            txtDomain.Text = domainName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // A missing client counts as a failed log on, and an empty service message falls back
            // to a generic text.
            if (formMain.logOnClient == null || !formMain.logOnClient.AdminLogin(txtUserName.Text, txtPassword.Text, txtDomain.Text, out message))
            {
                lblMessage.Text = string.IsNullOrEmpty(message) ? "The log on failed." : message;
                return;
            }

            // The dialog closes only after this handler returns, so the main form updates below
            // run while it is still open.
            DialogResult = DialogResult.OK;
            GlobalVariables.UserName = txtUserName.Text;
            // Owner must be the formMain; any other owner leaves main null.
            formMain main = Owner as formMain;
            main.SetConnectedDomain = txtDomain.Text;
            main.UIRefresh();
            main.AfterLogin(true);
            // Only the start-page log on continues into AfterConfigured.
            if (ApplicationStartingUp)
            {
                main.AfterConfigured();
            }
        }
    }
}
