using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ADLibrary;
using GeneralLib;

namespace Setup
{
    /// <summary>
    /// A domain to configure in the service: name, credentials and a controller to connect to (picked from the domain's
    /// controllers), checked through the service, which lists the domain's controllers; the checked controllers are saved
    /// with the domain. The wizard's scope page drives it with its Next
    /// button (ShowInfo); in a dialog its own buttons do.
    /// </summary>
    public class formNewDomain : UserControl
    {
        /// <summary>
        /// This holds the scope from SetToUI or from the last successful check. When it is empty,
        /// SaveDomain derives the scope from the domain name.
        /// </summary>
        private string _scope = string.Empty;

        private Label lblHeader;
        private Label lblInfo;
        private TextBox tbDomain;
        private TextBox tbUser;
        private TextBox tbPassword;
        private CheckedListBox clbDCs;
        private FlowLayoutPanel pnlButtons;
        private Button btnCheck;
        private Button btnSave;
        private Button btnCancel;
        private Button btnFindDCs;

        public formNewDomain()
        {
            InitializeComponent();
            // The default is wizard mode, with the hint shown and the button row hidden.
            ShowInfo = true;
        }

        public bool ShowInfo
        {
            get { return lblInfo.Visible; }
            // The hint and the button row are never visible together.
            set { lblInfo.Visible = value; pnlButtons.Visible = !value; }
        }

        public bool ShowHeader
        {
            get { return lblHeader.Visible; }
            set { lblHeader.Visible = value; }
        }

        public void SetToUI(ScopeManagement scope)
        {
            tbDomain.Text = scope.DomainName;
            tbUser.Text = scope.Username;
            tbPassword.Text = scope.Password;
            _scope = scope.Scope;
            clbDCs.Items.Clear();
            foreach (string dc in scope.DomainControllers)
                clbDCs.Items.Add(dc, true);
        }

        public bool CheckScopeStatus(out string message)
        {
            try
            {
                ScopeManagement scope = new ScopeManagement();
                scope.DomainName = tbDomain.Text.Trim();
                scope.Username = tbUser.Text;
                scope.Password = tbPassword.Text;
                scope.Scope = ADCommonMethods.GetScopeDnFromDomain(scope.DomainName, out message);
                // All listed controllers are sent, whether checked or not.
                foreach (object dc in clbDCs.Items)
                    scope.DomainControllers.Add(dc.ToString());

                List<string> dcs;
                // On failure the list and _scope are left unchanged.
                if (!Form1.logonClient.CheckScopeStatus(scope, out dcs, out message))
                    return false;

                _scope = scope.Scope;
                clbDCs.Items.Clear();
                // The list is replaced with the controllers the service returned, all checked, so
                // earlier unchecks are dropped.
                foreach (string dc in dcs)
                    clbDCs.Items.Add(dc, true);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions become a false result plus their message, so the button handlers and
                // the wizard get a message instead of an exception.
                message = ex.Message;
                return false;
            }
        }

        public bool SaveDomain(out string message)
        {
            try
            {
                // Indexer assignment means a repeated item text keeps the last checked state
                // instead of throwing, as Add would.
                Dictionary<string, bool> dcs = new Dictionary<string, bool>();
                for (int i = 0; i < clbDCs.Items.Count; i++)
                    dcs[clbDCs.Items[i].ToString()] = clbDCs.GetItemChecked(i);

                // The domain is trimmed the same way as in CheckScopeStatus.
                string scope = string.IsNullOrEmpty(_scope) ? ADCommonMethods.GetScopeDnFromDomain(tbDomain.Text.Trim(), out message) : _scope;
                return Form1.logonClient.InsertDomain(tbDomain.Text.Trim(), scope, tbUser.Text, tbPassword.Text, dcs, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        private void btnFindDCs_Click(object sender, EventArgs e)
        {
            FormDcPicker picker = new FormDcPicker("Domain Controllers", tbDomain.Text.Trim());
            // Nothing is added on cancel, or if the picked controller is already listed.
            if (ValriRix.FormBase.ShowChildDialog(ParentForm, picker) == DialogResult.OK && !clbDCs.Items.Contains(picker.SelectedDC))
                clbDCs.Items.Add(picker.SelectedDC, true);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            string message;
            // The result is not used. The label shows whatever message came back and hides when it
            // is empty.
            CheckScopeStatus(out message);
            lblInfo.Text = message;
            lblInfo.Visible = !string.IsNullOrEmpty(message);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message;
            if (SaveDomain(out message))
                ParentForm.DialogResult = DialogResult.OK;
            else
                MessageBox.Show(message, LogonCommonLibrary.LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            lblHeader = new Label { Text = "New Domain", Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleCenter };
            lblHeader.Paint += new PaintEventHandler(ValriRix.FormBase.PaintHeaderLabel);
            lblInfo = new Label { Text = "Enter the domain and an account of it, find a domain controller to connect to, then click Next to check the domain and list its domain controllers.", Location = new Point(10, 28), Size = new Size(520, 30) };
            tbDomain = new TextBox { Location = new Point(130, 62), Size = new Size(260, 20) };
            tbUser = new TextBox { Location = new Point(130, 88), Size = new Size(260, 20) };
            tbPassword = new TextBox { Location = new Point(130, 114), Size = new Size(260, 20), UseSystemPasswordChar = true };
            clbDCs = new CheckedListBox { Location = new Point(130, 140), Size = new Size(260, 80), CheckOnClick = true };
            btnCheck = new Button { Text = "Check", Size = new Size(75, 23) };
            btnSave = new Button { Text = "Save", Size = new Size(75, 23) };
            btnCancel = new Button { Text = "Cancel", Size = new Size(75, 23) };
            btnFindDCs = new Button { Text = "Find", Location = new Point(396, 139), Size = new Size(75, 23) };
            btnFindDCs.Click += new EventHandler(btnFindDCs_Click);
            btnCheck.Click += new EventHandler(btnCheck_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            pnlButtons = new FlowLayoutPanel { Location = new Point(130, 228), Size = new Size(260, 30) };
            pnlButtons.Controls.AddRange(new Control[] { btnCheck, btnSave, btnCancel });

            Controls.Add(new Label { Text = "Domain", Location = new Point(10, 65), AutoSize = true });
            Controls.Add(new Label { Text = "User Name", Location = new Point(10, 91), AutoSize = true });
            Controls.Add(new Label { Text = "Password", Location = new Point(10, 117), AutoSize = true });
            Controls.Add(new Label { Text = "Domain Controllers", Location = new Point(10, 143), AutoSize = true });
            Controls.AddRange(new Control[] { lblHeader, lblInfo, tbDomain, tbUser, tbPassword, clbDCs, btnFindDCs, pnlButtons });
            Name = "formNewDomain";
            Size = new Size(545, 288);
        }
    }

    /// <summary>Edits a configured domain (formDomains' Edit link): the domain's settings in a formNewDomain.</summary>
    public class FormNewScopeManagement : ValriRix.FormBase
    {
        private readonly formNewDomain newDomain;

        public FormNewScopeManagement(string title)
        {
            // Setting ShowInfo to false makes the Save and Cancel buttons available in this
            // dialog.
            newDomain = new formNewDomain { Dock = DockStyle.Fill, ShowInfo = false };
            Controls.Add(newDomain);
            ClientSize = new Size(545, 300);
            Text = title;
        }

        public void SetToUI(ScopeManagement scope)
        {
            newDomain.SetToUI(scope);
        }
    }
}
