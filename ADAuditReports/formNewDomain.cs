using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// Adds a domain to the logon service: its name, the account that reads its domain controllers, and the domain
    /// controllers whose logons are collected.
    /// </summary>
    public class formNewDomain : FormBase
    {
        protected TextBox txtDomain;
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected CheckedListBox clbControllers;

        /// <summary>
        /// The layout is built in code. Escape closes the form with Cancel, while OK has no
        /// DialogResult, so the form stays open until btnOk_Click succeeds.
        /// </summary>
        public formNewDomain()
        {
            Text = "New Domain";
            ClientSize = new Size(400, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            txtDomain = new TextBox { Location = new Point(130, 15), Size = new Size(255, 20), Name = "txtDomain" };
            txtUserName = new TextBox { Location = new Point(130, 45), Size = new Size(255, 20), Name = "txtUserName" };
            txtPassword = new TextBox { Location = new Point(130, 75), Size = new Size(255, 20), UseSystemPasswordChar = true, Name = "txtPassword" };
            Button btnFind = new Button { Location = new Point(285, 103), Size = new Size(100, 25), Text = "Find DCs", Name = "btnFind" };
            clbControllers = new CheckedListBox { Location = new Point(12, 135), Size = new Size(373, 150), CheckOnClick = true, Name = "clbControllers" };
            Button btnOk = new Button { Location = new Point(219, 295), Size = new Size(80, 25), Text = "OK", Name = "btnOk" };
            Button btnCancel = new Button { Location = new Point(305, 295), Size = new Size(80, 25), Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnFind.Click += new EventHandler(btnFind_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 18), Size = new Size(115, 20), Text = "Domain:" }, txtDomain,
                new Label { Location = new Point(12, 48), Size = new Size(115, 20), Text = "User name:" }, txtUserName,
                new Label { Location = new Point(12, 78), Size = new Size(115, 20), Text = "Password:" }, txtPassword,
                new Label { Location = new Point(12, 108), Size = new Size(260, 20), Text = "Domain controllers:" }, btnFind,
                clbControllers, btnOk, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            clbControllers.Items.Clear();
            // Every controller found is listed already checked. The domain name is trimmed first.
            foreach (string controller in formMain.logOnClient.GetAllDomainController(txtDomain.Text.Trim(), out message))
            {
                clbControllers.Items.Add(controller, true);
            }
            // The service message is shown only when no controller was found.
            if (clbControllers.Items.Count == 0 && !string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            string domain = txtDomain.Text.Trim();
            Dictionary<string, bool> controllers = new Dictionary<string, bool>();
            // All listed controllers are sent with their checked flag. A repeated name keeps the
            // last flag.
            for (int i = 0; i < clbControllers.Items.Count; i++)
            {
                controllers[clbControllers.Items[i].ToString()] = clbControllers.GetItemChecked(i);
            }
            // message is overwritten by the InsertDomain call below.
            string scope = ADLibrary.ADCommonMethods.GetScopeDnFromDomain(domain, out message);
            // User name and password are sent untrimmed, exactly as typed.
            if (!formMain.logOnClient.InsertDomain(domain, scope, txtUserName.Text, txtPassword.Text, controllers, out message))
            {
                MessageBox.Show(message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The result of copying the default settings does not affect closing: the dialog
            // always ends with OK once the domain is inserted.
            formMain.logOnClient.DoCopyDefaultSettingsToDomainFolder(domain, out message);
            DialogResult = DialogResult.OK;
        }
    }
}
