/*
 * Lists the configured domains in a grid and lets the user add a domain, edit one, or test its
 * connection. On load, a background worker fills the grid through LoadDomains while a modal
 * progress form waits, and the worker's completed handler closes that form. A click in the Edit
 * link column opens an edit dialog. A click in the Check Status column stores the row in _rowIndex
 * and runs a second worker, which writes its result into the Message column. Both workers close
 * the shared _formprogress, so each caller creates a new one before starting its worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogonCommonLibrary;
using ADLibrary;
using GeneralLib;
using ValriRix;

namespace Setup
{
	public class formDomains : ValriRix.FormBase
    {
        // Private Members
        private bool _loadFrombgw;
        /// <summary>
        /// Progress dialog shown modally while a worker runs; whichever worker completes closes the
        /// instance stored here at that moment.
        /// </summary>
        private FormProgress _formprogress;
        /// <summary>
        /// Row that bgwConnectionTest_DoWork writes to; stays -1 until a Check Status click sets
        /// it.
        /// </summary>
        private int _rowIndex;

        // Constructors.
        public formDomains()
        {
            InitializeComponent();
            _rowIndex = -1;
        }
        
        // Private Methods
        private void lblHeader_Paint(object sender, PaintEventArgs e)
        {
            PaintHeaderLabel(sender, e);
        }

        private void btnNewDomain_Click(object sender, EventArgs e)
        {
            formNewDomain frmnewdomain;
            Form dlg;

            frmnewdomain = new formNewDomain();
            frmnewdomain.ShowInfo = false;

            // Borderless host form that wraps the formNewDomain control, which fills it; the grid
            // is rebuilt only when the dialog returns OK.
            dlg = new ValriRix.FormBase();

            dlg.Name = "NEWDOMAIN";
            dlg.Size = frmnewdomain.Size;
            dlg.FormBorderStyle = FormBorderStyle.None;

            frmnewdomain.Dock = DockStyle.Fill;
            dlg.Height = 450;
            dlg.Controls.Add(frmnewdomain);
            frmnewdomain.Show();

            dlg.ShowInTaskbar = false;

            if (ShowChildDialog(this, dlg) == DialogResult.OK)
            {
                LoadDomains();
                _loadFrombgw = false;
            }
        }
        private void formDomains_Load(object sender, EventArgs e)
        {
            _formprogress = new FormProgress("Loading Manage Domains form......", false);
            // The worker is started before ShowDialog because ShowDialog blocks this handler until
            // RunWorkerCompleted closes the progress form.
            bgwLoad.RunWorkerAsync();

            _formprogress.ShowDialog();
        }
        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            _loadFrombgw = true;
            LoadDomains();
        }
        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _formprogress.Close();
        }

        /// <summary>
        /// Rebuilds the grid with seven cells per domain: the "Edit" link, domain, user, every
        /// controller name, the enabled controllers, and empty status and message cells. It can run
        /// on the worker or the UI thread, because every grid change goes through Invoke.
        /// </summary>
        public void LoadDomains()
        {
            if (this.InvokeRequired)
                this.Invoke(new EventHandler(delegate { dgvDomains.Rows.Clear(); }));
            else
                dgvDomains.Rows.Clear();

            string strerr=string.Empty;
            string configured_DCs;

            foreach (ScopeInfo scopeInfo in Form1.logonClient.ConfiguredDomainList(out strerr))
            {
                configured_DCs = string.Empty;

                // Collects only the controllers flagged true; for example {dc1:true, dc2:false,
                // dc3:true} gives "dc1, dc3", while column 3 shows "dc1, dc2, dc3".
                foreach (KeyValuePair<string, bool> kvp in scopeInfo.DomainControllers)
                {
                    if (kvp.Value)
                        configured_DCs = string.IsNullOrEmpty(configured_DCs) ? kvp.Key : string.Concat(configured_DCs, ", ", kvp.Key);
                }

                this.Invoke(new EventHandler(delegate { dgvDomains.Rows.Add(new object[] { "Edit", scopeInfo.DomainName, scopeInfo.UserName, string.Join(", ", scopeInfo.DomainControllers.Keys), configured_DCs, "", "" }); }));

                // Runs once per domain, after that domain's row has been added.
                Form1.logonClient.DoCopyDefaultSettingsToDomainFolder(scopeInfo.DomainName, out strerr);
            }
        }
        /// <summary>
        /// On the worker thread InvokeRequired is true, so the status check itself runs on the UI
        /// thread. It writes "OK" or the returned message into column 6 of row _rowIndex.
        /// e.Argument is the domain name passed in by the cell click.
        /// </summary>
        private void bgwConnectionTest_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
                this.Invoke(new EventHandler(delegate
                {
                    string msg = string.Empty;

                    if (Form1.logonClient.CheckDomainStatus(e.Argument.ToString(), out msg))
                        dgvDomains.Rows[_rowIndex].Cells[6].Value = "OK";
                    else
                        dgvDomains.Rows[_rowIndex].Cells[6].Value = msg;
                }));
        }
        private void bgwConnectionTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _formprogress.Close();
        }

        /// <summary>
        /// Wired to CellContentClick; the header row has index -1. Column 1 holds the domain name,
        /// column 0 is the Edit link, and column 5 is the Check Status button.
        /// </summary>
        private void dgvDomains_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            string strerr = string.Empty;
            string scope_dn = dgvDomains.Rows[e.RowIndex].Cells[1].Value.ToString();

            ADCommonMethods.GetScopeDnFromDomain(scope_dn, out strerr);

            if (e.ColumnIndex == 0)
            {
                FormNewScopeManagement frmnewdomain;

                frmnewdomain = new FormNewScopeManagement(string.Format("Edit {0} Domain...", scope_dn));
                frmnewdomain.SetToUI(Form1.logonClient.GetScopeManagement(scope_dn, out strerr));
                frmnewdomain.ShowInTaskbar = false;

                // The result is read from the dialog's DialogResult after it closes, not from the
                // return value.
                ShowChildDialog(this.ParentForm, frmnewdomain);

                if (frmnewdomain.DialogResult == DialogResult.OK)
                {
                    LoadDomains();
                    _loadFrombgw = false;
                }
            }
            else if (e.ColumnIndex == 5)
            {
                // Must be set before the worker starts, since its DoWork reads this index.
                _rowIndex = e.RowIndex;

                _formprogress = new FormProgress(string.Format("Checking Domain status...", scope_dn), false);
                bgwConnectionTest.RunWorkerAsync(scope_dn);
                _formprogress.ShowDialog();
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.DataGridView dgvDomains;
        private System.Windows.Forms.Button btnNewDomain;
        private System.ComponentModel.BackgroundWorker bgwLoad;
        private System.ComponentModel.BackgroundWorker bgwConnectionTest;
        private System.Windows.Forms.DataGridViewLinkColumn colEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDomain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalDC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConfiguredDC;
        private System.Windows.Forms.DataGridViewButtonColumn colCheckStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order added here fixes the indexes the click and status handlers depend on (0
        /// Edit, 1 Domain, 5 Check Status, 6 Message).
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle totalDcCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle configuredDcCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.dgvDomains = new System.Windows.Forms.DataGridView();
            this.colEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalDC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConfiguredDC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheckStatus = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnNewDomain = new System.Windows.Forms.Button();
            this.bgwLoad = new System.ComponentModel.BackgroundWorker();
            this.bgwConnectionTest = new System.ComponentModel.BackgroundWorker();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDomains)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.lblHeader, 0, 0);
            this.tlpMain.Controls.Add(this.dgvDomains, 0, 2);
            this.tlpMain.Controls.Add(this.btnNewDomain, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(1099, 401);
            this.tlpMain.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1099, 1);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Manage Domains";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Visible = false;
            this.lblHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.lblHeader_Paint);
            // 
            // dgvDomains
            // 
            this.dgvDomains.AllowUserToAddRows = false;
            this.dgvDomains.AllowUserToDeleteRows = false;
            this.dgvDomains.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDomains.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvDomains.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDomains.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEdit,
            this.colDomain,
            this.colUser,
            this.colTotalDC,
            this.colConfiguredDC,
            this.colCheckStatus,
            this.colMessage});
            this.dgvDomains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDomains.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvDomains.Location = new System.Drawing.Point(3, 33);
            this.dgvDomains.Name = "dgvDomains";
            this.dgvDomains.RowHeadersVisible = false;
            this.dgvDomains.Size = new System.Drawing.Size(1093, 365);
            this.dgvDomains.TabIndex = 2;
            this.dgvDomains.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDomains_CellClick);
            // 
            // colEdit
            // 
            this.colEdit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEdit.HeaderText = "";
            this.colEdit.Name = "colEdit";
            this.colEdit.Width = 50;
            // 
            // colDomain
            // 
            this.colDomain.HeaderText = "Domain";
            this.colDomain.Name = "colDomain";
            this.colDomain.Width = 89;
            // 
            // colUser
            // 
            this.colUser.HeaderText = "User Name";
            this.colUser.Name = "colUser";
            this.colUser.Width = 77;
            // 
            // colTotalDC
            // 
            totalDcCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colTotalDC.DefaultCellStyle = totalDcCellStyle;
            this.colTotalDC.HeaderText = "Domain Controllers";
            this.colTotalDC.Name = "colTotalDC";
            this.colTotalDC.Width = 125;
            // 
            // colConfiguredDC
            // 
            configuredDcCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colConfiguredDC.DefaultCellStyle = configuredDcCellStyle;
            this.colConfiguredDC.HeaderText = "Configured Domain Controllers";
            this.colConfiguredDC.Name = "colConfiguredDC";
            this.colConfiguredDC.Width = 161;
            // 
            // colCheckStatus
            // 
            this.colCheckStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colCheckStatus.HeaderText = "Check Status";
            this.colCheckStatus.Name = "colCheckStatus";
            // 
            // colMessage
            // 
            this.colMessage.HeaderText = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.Width = 75;
            // 
            // btnNewDomain
            // 
            this.btnNewDomain.Location = new System.Drawing.Point(3, 3);
            this.btnNewDomain.Name = "btnNewDomain";
            this.btnNewDomain.Size = new System.Drawing.Size(115, 23);
            this.btnNewDomain.TabIndex = 3;
            this.btnNewDomain.Text = "New Domain";
            this.btnNewDomain.UseVisualStyleBackColor = true;
            this.btnNewDomain.Click += new System.EventHandler(this.btnNewDomain_Click);
            // 
            // bgwLoad
            // 
            this.bgwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoad_DoWork);
            this.bgwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoad_RunWorkerCompleted);
            // 
            // bgwConnectionTest
            // 
            this.bgwConnectionTest.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwConnectionTest_DoWork);
            this.bgwConnectionTest.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwConnectionTest_RunWorkerCompleted);
            // 
            // formDomains
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1099, 401);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "formDomains";
            this.Text = "Manage Domains";
            this.Load += new System.EventHandler(this.formDomains_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDomains)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
