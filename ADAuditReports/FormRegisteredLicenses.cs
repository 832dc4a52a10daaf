using System;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;

namespace ADAuditReports
{
    /// <summary>
    /// The licence page of the main window: the licences registered on the logon service, and the registration of a
    /// licence file (FormLicense).
    /// </summary>
    public class FormRegisteredLicenses : FormBase
    {
        private DataGridView dgvLicenses;

        public FormRegisteredLicenses()
        {
            Text = "Licence Info";
            dgvLicenses = new DataGridView { Dock = DockStyle.Fill, Name = "dgvLicenses", ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Button btnRegister = new Button { Dock = DockStyle.Top, Height = 30, Text = "Register a Licence", Name = "btnRegister" };
            btnRegister.Click += new EventHandler(btnRegister_Click);
            Controls.Add(dgvLicenses);
            Controls.Add(btnRegister);
            // The licences are read on each Load of the page, and again after a licence has been
            // registered.
            Load += new EventHandler(LoadLicenses);
        }

        private void LoadLicenses(object sender, EventArgs e)
        {
            string message = string.Empty;
            dgvLicenses.DataSource = formMain.logOnClient.GetLicInfo(out message);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Shown with its own border: the licence form has no other way to be closed when a licence is refused.
            if (DialogResult.OK != new FormLicense().ShowDialog(ParentForm))
            {
                return;
            }
            // Only after an OK is the grid reloaded and formMain asked to check the licence state
            // again.
            LoadLicenses(sender, e);
            (ParentForm as formMain).CheckLicense();
        }
    }
}
