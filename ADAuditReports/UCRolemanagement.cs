using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// The administrators allowed to use the console for a domain: add or remove them, then save them on the logon service.
    /// </summary>
    public class UCRolemanagement : FormBase
    {
        private ListBox lstUsers;
        private TextBox txtUser;

        public string DomainName { get; set; }

        /// <summary>
        /// Holds the list of administrator names. OK saves them, and Cancel or Esc closes without
        /// saving.
        /// </summary>
        public UCRolemanagement()
        {
            Text = "Administrators";
            ClientSize = new Size(360, 280);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            lstUsers = new ListBox { Location = new Point(12, 12), Size = new Size(250, 200), Name = "lstUsers" };
            txtUser = new TextBox { Location = new Point(12, 220), Size = new Size(250, 20), Name = "txtUser" };
            Button btnAdd = new Button { Location = new Point(270, 218), Size = new Size(80, 25), Text = "Add" };
            Button btnRemove = new Button { Location = new Point(270, 12), Size = new Size(80, 25), Text = "Remove" };
            Button btnOk = new Button { Location = new Point(184, 250), Size = new Size(80, 25), Text = "OK" };
            Button btnCancel = new Button { Location = new Point(270, 250), Size = new Size(80, 25), Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnAdd.Click += delegate
            {
                // Adds the trimmed text only if it is non-empty and not already in the list. The
                // match is exact and case-sensitive. The box is cleared either way.
                if (txtUser.Text.Trim().Length > 0 && !lstUsers.Items.Contains(txtUser.Text.Trim()))
                    lstUsers.Items.Add(txtUser.Text.Trim());
                txtUser.Clear();
            };
            btnRemove.Click += delegate
            {
                if (lstUsers.SelectedItem != null)
                    lstUsers.Items.Remove(lstUsers.SelectedItem);
            };
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.AddRange(new Control[] { lstUsers, txtUser, btnAdd, btnRemove, btnOk, btnCancel });
            CancelButton = btnCancel;
        }

        public void PopulateUsers(List<string> users)
        {
            // Blank names are dropped and the rest trimmed. Duplicates in the input are kept.
            lstUsers.Items.Clear();
            foreach (string user in users.Where(u => u.Trim().Length > 0))
                lstUsers.Items.Add(user.Trim());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // Sends the whole list in list order. On failure the message shows and the dialog
            // stays open; only success sets DialogResult, which closes it.
            if (!formMain.logOnClient.AddAdmins(DomainName, lstUsers.Items.Cast<string>().ToList(), out message))
            {
                MessageBox.Show(message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
