/*
 * Lists the configured domains in a grid and lets the user add, edit, delete, status-check and
 * manage roles for each one. Slow work runs on three BackgroundWorkers while a modal FormProgress
 * is open, and each worker's completed handler closes that dialog. LoadDomains sends every grid
 * change through Invoke, so it can run either on a worker or on the UI thread. Delete and check
 * store the clicked row in rowSelected, and their workers read the domain name back from column 2
 * of that row. After an add, edit or delete, both this grid and the parent formMain's domain list
 * are reloaded.
 */
namespace ADAuditReports
{
    using ValriRix;
    using LogonCommonLibrary;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class formDomains : FormBase
    {
        private IContainer components = null;
        private TableLayoutPanel tlPanelForm;
        private Label lbDomainTitle;
        private DataGridView dgViewNetwork;
        private Button btDelete;
        private BackgroundWorker bwList;
        private BackgroundWorker bwCheckDomain;
        private BackgroundWorker bwDelete;
        private DataGridViewLinkColumn ColumnAdd;
        private DataGridViewLinkColumn ColEdit;
        private DataGridViewTextBoxColumn ColNetGUID;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColAccess;
        private DataGridViewTextBoxColumn ColAdmins;
        private DataGridViewTextBoxColumn ColTasks;
        private DataGridViewLinkColumn ColDefault;
        private DataGridViewLinkColumn ColDelete;
        private DataGridViewTextBoxColumn ColServers;
        /// <summary>
        /// Each operation replaces this with a new dialog, starts its worker, then calls
        /// ShowDialog. The worker's RunWorkerCompleted handler closes whichever dialog is stored
        /// here at that moment.
        /// </summary>
        private FormProgress formProgress = null;
        /// <summary>
        /// Stays -1 until a Delete or Check link is clicked. bwDelete and bwCheckDomain use it to
        /// find the row they act on.
        /// </summary>
        private int rowSelected = -1;

        public formDomains()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (true == disposing)
            {
                if (null != components)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The click handler depends on column positions, not header text: 0 Delete, 1 Edit, 2
        /// domain name, 7 Roles, 8 Check Status, 9 Status. Field names such as ColumnAdd and
        /// ColDelete do not match their headers, so go by the index.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.tlPanelForm = new TableLayoutPanel();
            this.lbDomainTitle = new Label();
            this.dgViewNetwork = new DataGridView();
            this.ColumnAdd = new DataGridViewLinkColumn();
            this.ColEdit = new DataGridViewLinkColumn();
            this.ColNetGUID = new DataGridViewTextBoxColumn();
            this.ColName = new DataGridViewTextBoxColumn();
            this.ColAccess = new DataGridViewTextBoxColumn();
            this.ColAdmins = new DataGridViewTextBoxColumn();
            this.ColTasks = new DataGridViewTextBoxColumn();
            this.ColDefault = new DataGridViewLinkColumn();
            this.ColDelete = new DataGridViewLinkColumn();
            this.ColServers = new DataGridViewTextBoxColumn();
            this.btDelete = new Button();
            this.bwList = new BackgroundWorker();
            this.bwCheckDomain = new BackgroundWorker();
            this.bwDelete = new BackgroundWorker();
            this.tlPanelForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewNetwork)).BeginInit();
            this.SuspendLayout();
            this.tlPanelForm.ColumnCount = 1;
            this.tlPanelForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tlPanelForm.Controls.Add(this.lbDomainTitle, 0, 0);
            this.tlPanelForm.Controls.Add(this.dgViewNetwork, 0, 2);
            this.tlPanelForm.Controls.Add(this.btDelete, 0, 1);
            this.tlPanelForm.Dock = DockStyle.Fill;
            this.tlPanelForm.Location = new Point(0, 0);
            this.tlPanelForm.Margin = new Padding(0);
            this.tlPanelForm.Name = "tlPanelForm";
            this.tlPanelForm.RowCount = 3;
            this.tlPanelForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlPanelForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tlPanelForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlPanelForm.Size = new Size(1099, 401);
            this.tlPanelForm.TabIndex = 1;
            this.lbDomainTitle.AutoSize = true;
            this.lbDomainTitle.Dock = DockStyle.Fill;
            this.lbDomainTitle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.lbDomainTitle.Location = new Point(0, 0);
            this.lbDomainTitle.Margin = new Padding(0);
            this.lbDomainTitle.Name = "lbDomainTitle";
            this.lbDomainTitle.Size = new Size(1099, 20);
            this.lbDomainTitle.TabIndex = 1;
            this.lbDomainTitle.Text = "New Domains";
            this.lbDomainTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbDomainTitle.Paint += new PaintEventHandler(this.CommonShowFormFlag_Paint);
            this.dgViewNetwork.AllowUserToAddRows = false;
            this.dgViewNetwork.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgViewNetwork.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgViewNetwork.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgViewNetwork.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnAdd,
            this.ColEdit,
            this.ColNetGUID,
            this.ColName,
            this.ColAccess,
            this.ColAdmins,
            this.ColTasks,
            this.ColDefault,
            this.ColDelete,
            this.ColServers});
            this.dgViewNetwork.Dock = DockStyle.Fill;
            this.dgViewNetwork.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgViewNetwork.Location = new Point(3, 53);
            this.dgViewNetwork.Name = "dgViewNetwork";
            this.dgViewNetwork.RowHeadersVisible = false;
            this.dgViewNetwork.Size = new Size(1093, 345);
            this.dgViewNetwork.TabIndex = 2;
            this.dgViewNetwork.CellContentClick += new DataGridViewCellEventHandler(this.dgViewNetwork_CellContentClick);
            this.ColumnAdd.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColumnAdd.HeaderText = "Delete";
            this.ColumnAdd.Name = "ColDomainAdd";
            this.ColumnAdd.Width = 50;
            this.ColEdit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColEdit.HeaderText = "Edit";
            this.ColEdit.Name = "ColDomainEdit";
            this.ColEdit.Width = 50;
            this.ColNetGUID.HeaderText = "Domain";
            this.ColNetGUID.Name = "ColDomainGUID";
            this.ColName.HeaderText = "User Name";
            this.ColName.Name = "ColDomainName";
            this.ColAccess.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ColAccess.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColAccess.HeaderText = "Domain Controllers";
            this.ColAccess.Name = "ColDomainAccess";
            this.ColAccess.Width = 125;
            this.ColAdmins.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.ColAdmins.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColAdmins.HeaderText = "Configured DCs";
            this.ColAdmins.Name = "ColDomainAdmins";
            this.ColAdmins.Width = 113;
            this.ColTasks.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.ColTasks.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColTasks.HeaderText = "Admins";
            this.ColTasks.Name = "ColDomainTasks";
            this.ColTasks.Resizable = DataGridViewTriState.True;
            this.ColTasks.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ColTasks.Width = 47;
            this.ColDefault.HeaderText = "Roles";
            this.ColDefault.Name = "ColDomainDefault";
            this.ColDelete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColDelete.HeaderText = "Check Status";
            this.ColDelete.Name = "ColDomainDelete";
            this.ColDelete.Resizable = DataGridViewTriState.True;
            this.ColServers.HeaderText = "Status";
            this.ColServers.Name = "ColDomainServers";
            this.btDelete.Location = new Point(3, 23);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new Size(115, 23);
            this.btDelete.TabIndex = 3;
            this.btDelete.Text = "New Domain";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new EventHandler(this.btNewDomain_Click);
            this.bwList.DoWork += new DoWorkEventHandler(this.bwList_DoWork);
            this.bwList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwList_RunWorkerCompleted);
            this.bwCheckDomain.DoWork += new DoWorkEventHandler(this.bwCheckDomain_DoWork);
            this.bwCheckDomain.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwCheckDomain_RunWorkerCompleted);
            this.bwDelete.DoWork += new DoWorkEventHandler(this.bwDelete_DoWork);
            this.bwDelete.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwDelete_RunWorkerCompleted);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1099, 401);
            this.Controls.Add(this.tlPanelForm);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "formDomains";
            this.Text = "New Domains";
            this.Load += new EventHandler(this.formNewMultipleDomains_Load);
            this.tlPanelForm.ResumeLayout(false);
            this.tlPanelForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewNetwork)).EndInit();
            this.ResumeLayout(false);
        }

        private void CommonShowFormFlag_Paint(object sender, PaintEventArgs e)
        {
            // The header label is drawn by the shared FormBase routine.
            FormBase.PaintHeaderLabel(sender, e);
        }

        /// <summary>
        /// Both lists are reloaded only when the new-domain dialog returns OK.
        /// </summary>
        private void btNewDomain_Click(object sender, EventArgs e)
        {
            formNewDomain formNewDomain = new formNewDomain();

            if (DialogResult.OK != ShowChildDialog(this, formNewDomain))
            {
                return;
            }

            this.LoadDomains();
            (this.ParentForm as formMain).LoadDomains();
        }

        /// <summary>
        /// ShowDialog blocks until bwList_RunWorkerCompleted closes the progress dialog.
        /// </summary>
        private void formNewMultipleDomains_Load(object sender, EventArgs e)
        {
            this.formProgress = new FormProgress(Resources.ProcessingDomainsText, false);
            this.bwList.RunWorkerAsync();
            this.formProgress.ShowDialog();
        }

        private void bwList_DoWork(object sender, DoWorkEventArgs e)
        {
            this.LoadDomains();
        }

        /// <summary>
        /// The progress dialog is closed first, and then any exception thrown by LoadDomains is
        /// reported.
        /// </summary>
        private void bwList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.formProgress.Close();

            if (null != e.Error)
            {
                MessageBox.Show(
                        e.Error.Message,
                        LogonCommonLibrary.LogonCommonVariables.ApplicationName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears the grid, then fetches the configured scopes from logOnClient and adds one row
        /// per scope. It then copies default settings into that domain's folder. The out message
        /// from both client calls is not checked.
        /// </summary>
        public void LoadDomains()
        {
            this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
            {
                this.dgViewNetwork.Rows.Clear();
            }));

            string message = string.Empty;
            List<ScopeInfo> connectedScopesInConfigList = formMain.logOnClient.ConfiguredDomainList(out message);

            foreach (ScopeInfo scopeInfo in connectedScopesInConfigList)
            {
                string configDcs = string.Empty;
                // Builds configDcs from only the controllers whose flag is true. For example,
                // {dc1:true, dc2:false, dc3:true} gives dc1, separator, dc3. Column 4 still lists
                // all three keys.
                foreach (KeyValuePair<string, bool> dc in scopeInfo.DomainControllers)
                {
                    if (!dc.Value)
                    {
                        continue;
                    }

                    configDcs = (string.IsNullOrEmpty(configDcs) ? dc.Key : configDcs + Resources.MGMT_DC_SEPARATOR + dc.Key);
                }

                this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                {
                    // Values are given in grid column order 0 to 9. A null Admins list becomes an
                    // empty string, and Status stays empty until a check runs.
                    this.dgViewNetwork.Rows.Add(new object[]
                    {
                        Resources.LinkTextDelete,
                        Resources.LinkTextEdit,
                        scopeInfo.DomainName,
                        scopeInfo.UserName,
                        string.Join(Resources.MGMT_DC_SEPARATOR, scopeInfo.DomainControllers.Keys),
                        configDcs,
                        string.Join(Resources.MGMT_ADMIN_SEPARATOR, scopeInfo.Admins ?? new List<string>()),
                        Resources.LinkTextRoles,
                        Resources.LinkTextCheck,
                        string.Empty
                    });
                }));

                formMain.logOnClient.DoCopyDefaultSettingsToDomainFolder(scopeInfo.DomainName, out message);
            }
        }

        /// <summary>
        /// Clicks on the header row (RowIndex -1) are ignored. Every other column reads the domain
        /// name from column 2 before branching on the column index.
        /// </summary>
        private void dgViewNetwork_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (-1 == e.RowIndex)
            {
                return;
            }

            string message = string.Empty;
            string domain = this.dgViewNetwork.Rows[e.RowIndex].Cells[2].Value.ToString();

            // Delete
            if (0 == e.ColumnIndex)
            {
                // Deleting the domain whose scope DN equals the connected scope, compared ignoring
                // case, is refused before the confirmation dialog appears.
                if (true == string.Equals(ADLibrary.ADCommonMethods.GetScopeDnFromDomain(domain, out message), LogonCommonLibrary.GlobalVariables.ConnectedScope, StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show(
                            Resources.MGMT_CONNECTED_DOMAIN_DELETE_ERR,
                            LogonCommonLibrary.LogonCommonVariables.ApplicationName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    return;
                }

                FormDialogBox formDialog = new FormDialogBox(
                    Resources.DlgDeleteDomain,
                    LogonCommonLibrary.LogonCommonVariables.ApplicationName);

                if (DialogResult.Yes != formDialog.ShowDialog())
                {
                    return;
                }

                this.rowSelected = e.RowIndex;
                this.formProgress = new FormProgress(Resources.ProcessingText, false);
                // The dialog's two choices are sent as strings, in the order complete-delete then
                // delete-records. bwDelete_DoWork parses them back with bool.Parse at those same
                // indexes.
                this.bwDelete.RunWorkerAsync(new string[] { formDialog.IsCompleteDelete.ToString(), formDialog.DeleteRecords.ToString() });
                this.formProgress.ShowDialog();

                return;
            }

            // Edit
            if (1 == e.ColumnIndex)
            {
                message = string.Empty;

                FormNewScopeManagement formNewScopeManagement = new FormNewScopeManagement(
                    string.Format(Resources.MGMT_NET_EDIT_TITLE, domain));
                // The editor is filled with the domain's current scope settings before it is
                // shown.
                formNewScopeManagement.SetToUI(formMain.logOnClient.GetScopeManagement(domain, out message));
                formNewScopeManagement.ShowInTaskbar = false;

                ShowChildDialog(this.ParentForm, formNewScopeManagement);

                // The editor's own DialogResult is checked, not the return value of
                // ShowChildDialog.
                if (DialogResult.OK != formNewScopeManagement.DialogResult)
                {
                    return;
                }

                this.LoadDomains();
                (this.ParentForm as formMain).LoadDomains();

                return;
            }

            // Roles
            if (7 == e.ColumnIndex)
            {
                UCRolemanagement ucRolemanagement = new UCRolemanagement();
                ucRolemanagement.DomainName = domain;
                // The Admins cell is split on the same separator used to join it in LoadDomains.
                // An empty cell yields a list holding one empty string.
                ucRolemanagement.PopulateUsers(this.dgViewNetwork.Rows[e.RowIndex].Cells[this.ColTasks.Name].Value.ToString().Split(new string[] { Resources.MGMT_ADMIN_SEPARATOR }, StringSplitOptions.None).ToList());

                if (DialogResult.OK != ShowChildDialog(this.ParentForm, ucRolemanagement))
                {
                    return;
                }

                // Reuses bwList, so the grid is rebuilt and bwList_RunWorkerCompleted closes this
                // progress dialog.
                this.formProgress = new FormProgress(Resources.ProcessingRolesText, false);
                this.bwList.RunWorkerAsync();
                this.formProgress.ShowDialog();

                return;
            }

            // Check
            if (8 == e.ColumnIndex)
            {
                this.rowSelected = e.RowIndex;
                this.formProgress = new FormProgress(string.Format(Resources.ProcessingDomainDataText, domain), false);
                this.bwCheckDomain.RunWorkerAsync();
                this.formProgress.ShowDialog();
            }
        }

        /// <summary>
        /// Reads the domain on the UI thread and runs CheckDomainStatus on the worker. It then
        /// writes either the returned message or the OK text into Status column 9 of rowSelected.
        /// </summary>
        private void bwCheckDomain_DoWork(object sender, DoWorkEventArgs e)
        {
            string domain = string.Empty;
            string message = string.Empty;
            bool retval = false;

            // Invoke blocks until the delegate finishes, so domain is set before CheckDomainStatus
            // runs.
            this.Invoke(new EventHandler(delegate(object a, EventArgs f)
            {
                domain = this.dgViewNetwork.Rows[this.rowSelected].Cells[2].Value.ToString();
            }));

            retval = formMain.logOnClient.CheckDomainStatus(domain, out message);

            this.Invoke(new EventHandler(delegate(object a, EventArgs f)
            {
                if (!retval)
                {
                    this.dgViewNetwork.Rows[this.rowSelected].Cells[9].Value = message;
                    return;
                }

                this.dgViewNetwork.Rows[this.rowSelected].Cells[9].Value = Resources.MGMT_DOMAIN_STATUS_OK;
            }));
        }

        private void bwCheckDomain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.formProgress.Close();
        }

        /// <summary>
        /// Runs DeleteDomain for the row in rowSelected, shows the outcome on the UI thread, then
        /// reloads the grid.
        /// </summary>
        private void bwDelete_DoWork(object sender, DoWorkEventArgs e)
        {
            string domainName = string.Empty;
            bool isComplete = false;
            bool deleteRecord = false;

            this.Invoke(new EventHandler(delegate(object a, EventArgs f)
            {
                // The array holds two strings in the order bwDelete was started with: index 0 is
                // the complete-delete flag and index 1 is the delete-records flag.
                isComplete = bool.Parse((e.Argument as string[])[0].ToString());
                deleteRecord = bool.Parse((e.Argument as string[])[1].ToString());
            }));

            this.Invoke(new EventHandler(delegate(object a, EventArgs f)
            {
                domainName = this.dgViewNetwork.Rows[this.rowSelected].Cells[2].Value.ToString();
            }));
            string message = string.Empty;
            // The blocking client call runs here on the worker thread.
            bool retval = formMain.logOnClient.DeleteDomain(domainName, isComplete, deleteRecord, out message);

            this.Invoke(new EventHandler(delegate(object a, EventArgs f)
            {
                if (!retval)
                {
                    MessageBox.Show(
                            message,
                            LogonCommonLibrary.LogonCommonVariables.ApplicationName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    // This return only leaves the delegate, so LoadDomains below still runs
                    // whether or not the delete succeeded.
                    return;
                }

                (this.ParentForm as formMain).LoadDomains();

                MessageBox.Show(
                            string.Format(Resources.MGMT_DOMAIN_DELETE_MSG, domainName),
                            LogonCommonLibrary.LogonCommonVariables.ApplicationName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
            }));

            // The grid is rebuilt from the server list, so a deleted domain disappears only if the
            // client no longer returns it.
            this.LoadDomains();
        }

        /// <summary>
        /// Closes the progress dialog shown by the Delete branch of the click handler.
        /// </summary>
        private void bwDelete_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.formProgress.Close();
        }
    }
}
