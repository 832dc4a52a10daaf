/*
 * A Windows Forms user control that reports whether the connected domain's logon audit policies
 * are configured. Loading the control or clicking the Settings link calls LoadGpoStatus, which
 * starts bwPolicyFetch and shows a progress dialog while the worker queries formMain.logOnClient.
 * The worker hands the returned status texts to the UI thread through Invoke, and the completion
 * handler closes that dialog and shows any exception. The Logon Event link opens a separate window
 * that browses a local HTML page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{ 

    /// <summary>
    /// This class defines the content of the GPO Settings control.
    /// </summary>
    public class UCGpoSettings : UserControl
    {
        #region Private fields ----------------------------------------------------------------------------
        /// <summary>
        /// Set anew by each LoadGpoStatus call and closed by bwPolicyFetch_RunWorkerCompleted, so
        /// it always refers to the most recently started fetch.
        /// </summary>
        private FormProgress _uiProgress = null;//Prompt to user of the time taken to Intialize the audit policies
        #endregion

        #region Constructor -------------------------------------------------------------------------------
        /// <summary>
        /// Defines the constructor for this class
        /// </summary>
        public UCGpoSettings()
        {
            InitializeComponent();
        }
        #endregion

        #region Component initialization ------------------------------------------------------------------

        //Defines the control on the user control window
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tlpMain;
        private Label lblHeader;
        private Panel pnlGPOStatus;
        private LinkLabel lnkLogonEvents;
        private LinkLabel lnkAudit;
        private Label lblGPOStatus;
        private Label lblAuditPolicy;
        private System.ComponentModel.BackgroundWorker bwPolicyFetch;
        private Label lblGPOError;

        /// <summary>
        /// Releases the resources used by the control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table centres a fixed 436-pixel column between two 50% columns. Its rows hold the
        /// 20-pixel header, the 50-pixel error label and the status panel, which fills the
        /// remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlGPOStatus = new System.Windows.Forms.Panel();
            this.lnkAudit = new System.Windows.Forms.LinkLabel();
            this.lnkLogonEvents = new System.Windows.Forms.LinkLabel();
            this.lblLogonSuccessStatus = new System.Windows.Forms.Label();
            this.lblLogonFailureStatus = new System.Windows.Forms.Label();
            this.lblLogonFailure = new System.Windows.Forms.Label();
            this.lblLogonSuccess = new System.Windows.Forms.Label();
            this.lblGPOStatus = new System.Windows.Forms.Label();
            this.lblAuditPolicy = new System.Windows.Forms.Label();
            this.lblGPOError = new System.Windows.Forms.Label();
            this.bwPolicyFetch = new System.ComponentModel.BackgroundWorker();
            this.tlpMain.SuspendLayout();
            this.pnlGPOStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 436F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.lblHeader, 0, 0);
            this.tlpMain.Controls.Add(this.pnlGPOStatus, 1, 2);
            this.tlpMain.Controls.Add(this.lblGPOError, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(854, 376);
            this.tlpMain.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblHeader, 3);
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(854, 20);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "©AD Audit";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Paint += new System.Windows.Forms.PaintEventHandler(lblHeader_Paint);
            // 
            // pnlGPOStatus
            // 
            this.pnlGPOStatus.Controls.Add(this.lnkAudit);
            this.pnlGPOStatus.Controls.Add(this.lnkLogonEvents);
            this.pnlGPOStatus.Controls.Add(this.lblLogonSuccessStatus);
            this.pnlGPOStatus.Controls.Add(this.lblLogonFailureStatus);
            this.pnlGPOStatus.Controls.Add(this.lblLogonFailure);
            this.pnlGPOStatus.Controls.Add(this.lblLogonSuccess);
            this.pnlGPOStatus.Controls.Add(this.lblGPOStatus);
            this.pnlGPOStatus.Controls.Add(this.lblAuditPolicy);
            this.pnlGPOStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGPOStatus.Location = new System.Drawing.Point(212, 73);
            this.pnlGPOStatus.Name = "pnlGPOStatus";
            this.pnlGPOStatus.Size = new System.Drawing.Size(430, 300);
            this.pnlGPOStatus.TabIndex = 1;
            // 
            // lnkAudit
            // 
            this.lnkAudit.AutoSize = true;
            this.lnkAudit.Location = new System.Drawing.Point(367, 20);
            this.lnkAudit.Name = "lnkAudit";
            this.lnkAudit.Size = new System.Drawing.Size(44, 13);
            this.lnkAudit.TabIndex = 7;
            this.lnkAudit.TabStop = true;
            this.lnkAudit.Text = "Settings";
            this.lnkAudit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAudit_LinkClicked);
            // 
            // lnkLogonEvents
            // 
            this.lnkLogonEvents.AutoSize = true;
            this.lnkLogonEvents.Location = new System.Drawing.Point(144, 20);
            this.lnkLogonEvents.Name = "lnkLogonEvents";
            this.lnkLogonEvents.Size = new System.Drawing.Size(200, 13);
            this.lnkLogonEvents.TabIndex = 6;
            this.lnkLogonEvents.TabStop = true;
            this.lnkLogonEvents.Text = "Logon Event";
            this.lnkLogonEvents.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLogonEvents_LinkClicked);
            // 
            // lblLogonSuccessStatus
            // 
            this.lblLogonSuccessStatus.AutoSize = true;
            this.lblLogonSuccessStatus.Location = new System.Drawing.Point(176, 120);
            this.lblLogonSuccessStatus.Name = "lblLogonSuccessStatus";
            this.lblLogonSuccessStatus.Size = new System.Drawing.Size(62, 13);
            this.lblLogonSuccessStatus.TabIndex = 5;
            this.lblLogonSuccessStatus.Text = "Not Verified";
            // 
            // lblLogonFailureStatus
            // 
            this.lblLogonFailureStatus.AutoSize = true;
            this.lblLogonFailureStatus.Location = new System.Drawing.Point(176, 166);
            this.lblLogonFailureStatus.Name = "lblLogonFailureStatus";
            this.lblLogonFailureStatus.Size = new System.Drawing.Size(62, 13);
            this.lblLogonFailureStatus.TabIndex = 4;
            this.lblLogonFailureStatus.Text = "Not Verified";
            // 
            // lblLogonFailure
            // 
            this.lblLogonFailure.AutoSize = true;
            this.lblLogonFailure.Location = new System.Drawing.Point(20, 166);
            this.lblLogonFailure.Name = "lblLogonFailure";
            this.lblLogonFailure.Size = new System.Drawing.Size(93, 13);
            this.lblLogonFailure.TabIndex = 3;
            this.lblLogonFailure.Text = "Logon Event Failure";
            // 
            // lblLogonSuccess
            // 
            this.lblLogonSuccess.AutoSize = true;
            this.lblLogonSuccess.Location = new System.Drawing.Point(20, 120);
            this.lblLogonSuccess.Name = "lblLogonSuccess";
            this.lblLogonSuccess.Size = new System.Drawing.Size(95, 13);
            this.lblLogonSuccess.TabIndex = 2;
            this.lblLogonSuccess.Text = "Logon Event (Sucess)";
            // 
            // lblGPOStatus
            // 
            this.lblGPOStatus.AutoSize = true;
            this.lblGPOStatus.Location = new System.Drawing.Point(176, 74);
            this.lblGPOStatus.Name = "lblGPOStatus";
            this.lblGPOStatus.Size = new System.Drawing.Size(62, 13);
            this.lblGPOStatus.TabIndex = 1;
            this.lblGPOStatus.Text = "Not Verified";
            // 
            // lblAuditPolicy
            // 
            this.lblAuditPolicy.AutoSize = true;
            this.lblAuditPolicy.Location = new System.Drawing.Point(20, 74);
            this.lblAuditPolicy.Name = "lblAuditPolicy";
            this.lblAuditPolicy.Size = new System.Drawing.Size(137, 13);
            this.lblAuditPolicy.TabIndex = 0;
            this.lblAuditPolicy.Text = "Audit Policy";
            // 
            // lblGPOError
            // 
            this.lblGPOError.AutoSize = true;
            this.lblGPOError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGPOError.ForeColor = System.Drawing.Color.Red;
            this.lblGPOError.Location = new System.Drawing.Point(212, 20);
            this.lblGPOError.Name = "lblGPOError";
            this.lblGPOError.Size = new System.Drawing.Size(430, 50);
            this.lblGPOError.TabIndex = 2;
            this.lblGPOError.Text = "GPOError";
            this.lblGPOError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bwPolicyFetch
            // 
            this.bwPolicyFetch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPolicyFetch_DoWork);
            this.bwPolicyFetch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPolicyFetch_RunWorkerCompleted);
            // 
            // UCGpoSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "UCGpoSettings";
            this.Size = new System.Drawing.Size(854, 376);
            this.Load += new System.EventHandler(this.UCGpoSettings_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlGPOStatus.ResumeLayout(false);
            this.pnlGPOStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Declared here but created in InitializeComponent, which must run before any handler
        /// touches them.
        /// </summary>
        private Label lblLogonSuccess;
        private Label lblLogonSuccessStatus;
        private Label lblLogonFailure;
        private Label lblLogonFailureStatus;
        #endregion

        #region Control events -----------------------------------------------------------------------------


        /// <summary>
        /// Handles the Paint event of the Heading label
        /// </summary>
        private void lblHeader_Paint(object sender, PaintEventArgs e)
        {
            // Header drawing is delegated to FormBase so it matches the other headers drawn there.
            FormBase.PaintHeaderLabel(sender, e);
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkAudit LinkLabel
        /// </summary>
        private void lnkAudit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadGpoStatus();
        }

        /// <summary>
        /// Handles the Load event of the user control
        /// </summary>
        private void UCGpoSettings_Load(object sender, EventArgs e)
        {
            LoadGpoStatus();
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkLogonEvents LinkLabel and launches the Audit policy page
        /// </summary>
        private void lnkLogonEvents_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Create a new form to host the browser control
            Form frmBrowser = new Form();
            // Borrows the hosting form's icon, so this requires the control to be placed on a
            // form.
            frmBrowser.Icon = this.ParentForm.Icon;
            WebBrowser wbAuditPolicy = new WebBrowser();
            string executablePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            //Local path of the audit policy page
            string moduleURL = Path.Combine(executablePath, "ADAudit Plus UI/ADDWebAccess/adauditplus/App/AuditPolicySettings.html");
            // The page path is built from the executable's folder, so the page is looked up
            // relative to where the application runs.
            wbAuditPolicy.Url = new Uri("file:///" + moduleURL);
            wbAuditPolicy.Dock = DockStyle.Fill;
            frmBrowser.Text = "Audit Policy Settings";
            frmBrowser.WindowState = FormWindowState.Maximized;
            frmBrowser.Controls.Add(wbAuditPolicy);
            // Shown modelessly, so each click opens another independent window.
            frmBrowser.Show();
        }
        #endregion

        #region Verify GPO configured in domain --------------------------------------------------------------

        /// <summary>
        /// Starts fetching the GPO status and shows the progress dialog meanwhile
        /// </summary>
        private void LoadGpoStatus()
        {
            _uiProgress = new FormProgress("Verifying the audit policy settings...", false);
            // The worker is started before the dialog is shown so the fetch runs while the dialog
            // is up. RunWorkerAsync throws InvalidOperationException if a previous fetch is still
            // busy.
            bwPolicyFetch.RunWorkerAsync();
            FormBase.ShowChildDialog(this.ParentForm, _uiProgress);
        }

        /// <summary>
        /// Handles the DoWork event of the bwPolicyFetch BackgroundWorker
        /// </summary>
        private void bwPolicyFetch_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<LogonAuditPolicy, string> result = new Dictionary<LogonAuditPolicy, string>();
            string message = string.Empty;
            // Runs on the worker thread; message is filled through the out parameter and is shown
            // only when no entries come back.
            result = formMain.logOnClient.GPOConfigurationStatus(GlobalVariables.ConnectedDomain, out message);
            if (result.Count > 0)
            {
                // DoWork runs off the UI thread, so label changes are marshalled through the
                // synchronous Invoke.
                this.Invoke(new EventHandler(delegate(object s, EventArgs args)
                {
                    // Each status label falls back to its own fixed text when its policy key is
                    // absent from the result.
                    this.lblGPOStatus.Text = result.ContainsKey(LogonAuditPolicy.ACCOUNT_LOGON) ? result[LogonAuditPolicy.ACCOUNT_LOGON] : "($env:SystemRoot)\\System32\\GroupPolicy\\DataStore\\sysvol ";
                    this.lblLogonSuccessStatus.Text = result.ContainsKey(LogonAuditPolicy.LOGON) ? result[LogonAuditPolicy.LOGON] : "this property value will appear";
                    this.lblLogonFailureStatus.Text = result.ContainsKey(LogonAuditPolicy.KERBEROS) ? result[LogonAuditPolicy.KERBEROS] : "verify this property path";
                    // The error label is shown when fewer than three policies were returned or any
                    // value is empty. For example, two entries show it, and three non-empty
                    // entries hide it. Its text is not changed here.
                    this.lblGPOError.Visible = result.Count < 3 || result.ContainsValue("") ? true : false;
                }));
            }
            else
            {
                // With an empty result only the error text is replaced; its visibility is left as
                // it was.
                this.Invoke(new EventHandler(delegate(object s, EventArgs args)
                {
                    this.lblGPOError.Text = message;
                }));
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the bwPolicyFetch BackgroundWorker
        /// </summary>
        private void bwPolicyFetch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once DoWork ends, whether it succeeded or threw. An exception
            // from DoWork arrives in e.Error and is shown in place of the status error text.
            _uiProgress.Close();
            if (e.Error != null)
            {
                this.lblGPOError.Text = e.Error.Message;
                this.lblGPOError.Visible = true;
            }
        }
        #endregion


    }
}
