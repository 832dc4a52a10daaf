/*
 * Lets the user choose between file-system storage and a database, pick a server instance, name a
 * database and create it through Form1.logonClient. On load, and when Status is clicked, UIRefresh
 * asks the client for the current database status. If a database name comes back, the fields are
 * filled and locked; if not, LoadDBInstances fills the instance list. CreateDataBase makes sure
 * the matching Windows service is running before it asks the client to create the database. The
 * two radio handlers keep the storage options exclusive and enable or disable the input panels,
 * and changesOccured records edits so that Cancel can ask before reloading.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Threading;

using GeneralLib;
using LogonCommonLibrary;
using ILogonManager;
using GeneralLib.Install;

namespace Setup
{
    public class UCDBConfiguration : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlSqlMangement;
        private System.Windows.Forms.TextBox tbDBName;
        private ValriRix.BELLARIAComboBox acmbSqlInstance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlDBDynamics;
        private System.Windows.Forms.TextBox tbSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblDBInfo;
        private System.Windows.Forms.RadioButton rbtnDataBase;
        private System.Windows.Forms.RadioButton rbtnFileSystem;
        private System.Windows.Forms.Label lblDBIn;
        /// <summary>
        /// Set to true by any instance or name change, including the ones made in code while
        /// refreshing. It is cleared only when the user confirms Cancel.
        /// </summary>
        private bool changesOccured;

        public UCDBConfiguration()
        {
            InitializeComponent();
            // Create stays disabled unless the application is licensed, although LoadDBInstances
            // and UIRefresh may switch it again later.
            btnCreate.Enabled = ValriRix.FormBase.IsLicensed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both input panels start disabled and file-system storage starts
        /// checked, so nothing can be edited until the database option is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSqlMangement = new System.Windows.Forms.Panel();
            this.rbtnDataBase = new System.Windows.Forms.RadioButton();
            this.rbtnFileSystem = new System.Windows.Forms.RadioButton();
            this.pnlDBDynamics = new System.Windows.Forms.Panel();
            this.btnStatus = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.tbSize = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tbDBName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.acmbSqlInstance = new ValriRix.BELLARIAComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDBInfo = new System.Windows.Forms.Label();
            this.lblDBIn = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlContainer.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pnlSqlMangement.SuspendLayout();
            this.pnlDBDynamics.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.tlpMain);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(662, 413);
            this.pnlContainer.TabIndex = 2;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 561F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.pnlSqlMangement, 1, 2);
            this.tlpMain.Controls.Add(this.lblStatus, 1, 3);
            this.tlpMain.Controls.Add(this.lblDBInfo, 1, 0);
            this.tlpMain.Controls.Add(this.lblDBIn, 1, 4);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 230F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpMain.Size = new System.Drawing.Size(662, 413);
            this.tlpMain.TabIndex = 6;
            // 
            // pnlSqlMangement
            // 
            this.pnlSqlMangement.Controls.Add(this.rbtnDataBase);
            this.pnlSqlMangement.Controls.Add(this.rbtnFileSystem);
            this.pnlSqlMangement.Controls.Add(this.pnlDBDynamics);
            this.pnlSqlMangement.Controls.Add(this.pnlMain);
            this.pnlSqlMangement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSqlMangement.Location = new System.Drawing.Point(53, 52);
            this.pnlSqlMangement.Name = "pnlSqlMangement";
            this.pnlSqlMangement.Size = new System.Drawing.Size(555, 224);
            this.pnlSqlMangement.TabIndex = 5;
            // 
            // rbtnDataBase
            // 
            this.rbtnDataBase.AutoSize = true;
            this.rbtnDataBase.Location = new System.Drawing.Point(315, 23);
            this.rbtnDataBase.Name = "rbtnDataBase";
            this.rbtnDataBase.Size = new System.Drawing.Size(199, 17);
            this.rbtnDataBase.TabIndex = 11;
            this.rbtnDataBase.Text = "Store data in a SQL Server database";
            this.rbtnDataBase.UseVisualStyleBackColor = true;
            this.rbtnDataBase.CheckedChanged += new System.EventHandler(this.rbtnDataBase_CheckedChanged);
            // 
            // rbtnFileSystem
            // 
            this.rbtnFileSystem.AutoSize = true;
            this.rbtnFileSystem.Checked = true;
            this.rbtnFileSystem.Location = new System.Drawing.Point(14, 23);
            this.rbtnFileSystem.Name = "rbtnFileSystem";
            this.rbtnFileSystem.Size = new System.Drawing.Size(255, 17);
            this.rbtnFileSystem.TabIndex = 10;
            this.rbtnFileSystem.TabStop = true;
            this.rbtnFileSystem.Text = "Store data in the file system";
            this.rbtnFileSystem.UseVisualStyleBackColor = true;
            this.rbtnFileSystem.CheckedChanged += new System.EventHandler(this.rbtnFileSystem_CheckedChanged);
            // 
            // pnlDBDynamics
            // 
            this.pnlDBDynamics.Controls.Add(this.btnStatus);
            this.pnlDBDynamics.Controls.Add(this.btnCreate);
            this.pnlDBDynamics.Controls.Add(this.tbSize);
            this.pnlDBDynamics.Controls.Add(this.btnCancel);
            this.pnlDBDynamics.Controls.Add(this.label4);
            this.pnlDBDynamics.Enabled = false;
            this.pnlDBDynamics.Location = new System.Drawing.Point(69, 141);
            this.pnlDBDynamics.Name = "pnlDBDynamics";
            this.pnlDBDynamics.Size = new System.Drawing.Size(422, 70);
            this.pnlDBDynamics.TabIndex = 8;
            // 
            // btnStatus
            // 
            this.btnStatus.Location = new System.Drawing.Point(134, 38);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(104, 23);
            this.btnStatus.TabIndex = 8;
            this.btnStatus.Text = "Status";
            this.btnStatus.UseVisualStyleBackColor = true;
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(244, 38);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // tbSize
            // 
            this.tbSize.Enabled = false;
            this.tbSize.Location = new System.Drawing.Point(114, 3);
            this.tbSize.Name = "tbSize";
            this.tbSize.Size = new System.Drawing.Size(286, 20);
            this.tbSize.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(325, 38);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Database Size:";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tbDBName);
            this.pnlMain.Controls.Add(this.label2);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.acmbSqlInstance);
            this.pnlMain.Enabled = false;
            this.pnlMain.Location = new System.Drawing.Point(69, 59);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(422, 85);
            this.pnlMain.TabIndex = 9;
            // 
            // tbDBName
            // 
            this.tbDBName.Location = new System.Drawing.Point(114, 47);
            this.tbDBName.Name = "tbDBName";
            this.tbDBName.Size = new System.Drawing.Size(286, 20);
            this.tbDBName.TabIndex = 3;
            this.tbDBName.TextChanged += new System.EventHandler(this.tbDBName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Database Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "SQL Server Instance";
            // 
            // acmbSqlInstance
            // 
            this.acmbSqlInstance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.acmbSqlInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.acmbSqlInstance.FormattingEnabled = true;
            this.acmbSqlInstance.Location = new System.Drawing.Point(114, 3);
            this.acmbSqlInstance.Name = "acmbSqlInstance";
            this.acmbSqlInstance.Size = new System.Drawing.Size(286, 21);
            this.acmbSqlInstance.TabIndex = 2;
            this.acmbSqlInstance.SelectedIndexChanged += new System.EventHandler(this.acmbSqlInstance_SelectedIndexChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(53, 279);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(555, 17);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDBInfo
            // 
            this.lblDBInfo.AutoSize = true;
            this.lblDBInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDBInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDBInfo.ForeColor = System.Drawing.Color.Red;
            this.lblDBInfo.Location = new System.Drawing.Point(53, 0);
            this.lblDBInfo.Name = "lblDBInfo";
            this.lblDBInfo.Size = new System.Drawing.Size(555, 49);
            this.lblDBInfo.TabIndex = 8;
            this.lblDBInfo.Text = "No SQL Server instance was found. The data will be stored in the file system.";
            this.lblDBInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDBInfo.Visible = false;
            // 
            // lblDBIn
            // 
            this.lblDBIn.AutoSize = true;
            this.lblDBIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDBIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDBIn.ForeColor = System.Drawing.Color.SlateGray;
            this.lblDBIn.Location = new System.Drawing.Point(53, 296);
            this.lblDBIn.Name = "lblDBIn";
            this.lblDBIn.Padding = new System.Windows.Forms.Padding(15, 0, 20, 0);
            this.lblDBIn.Size = new System.Drawing.Size(555, 117);
            this.lblDBIn.TabIndex = 9;
            this.lblDBIn.Text = "Select a SQL Server instance, enter a database name and click Create to create the database.";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // UCDBConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlContainer);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDBConfiguration";
            this.Size = new System.Drawing.Size(662, 413);
            this.Load += new System.EventHandler(this.UCDBConfiguration_Load);
            this.pnlContainer.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlSqlMangement.ResumeLayout(false);
            this.pnlSqlMangement.PerformLayout();
            this.pnlDBDynamics.ResumeLayout(false);
            this.pnlDBDynamics.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private void lblHeader_Paint(object sender, PaintEventArgs e)
        {
            ValriRix.FormBase.PaintHeaderLabel(sender, e);
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // CreateDataBase always sets message, on success and on failure, so the box below is
            // shown in both cases. Only a success refreshes the view, which then locks the fields.
            if (CreateDataBase(out message))
            {
                UIRefresh();
            }
            MessageBox.Show(message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Without recorded edits Cancel does nothing. After the user confirms, the flag is
            // cleared and the settings are reloaded from the client, which overwrites the edits.
            if (changesOccured)
                if (DialogResult.OK == MessageBox.Show("Are you sure you want to exit without updating the Database?", LogonCommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                {
                    changesOccured = false;
                    LoadDBSettings();
                }
        }     

        /// <summary>
        /// Hides the size field and the Create, Status and Cancel buttons, for hosts that show this
        /// control at application start.
        /// </summary>
        public void ShowOnApplicationStart()
        {
            pnlDBDynamics.Visible = false;
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            LoadDBSettings();
        }

        private void UCDBConfiguration_Load(object sender, EventArgs e)
        {
            LoadDBSettings();
        }
        private void acmbSqlInstance_SelectedIndexChanged(object sender, EventArgs e)
        {
            changesOccured = true;
        }
        private void tbDBName_TextChanged(object sender, EventArgs e)
        {
            changesOccured = true;
        }

        public  void LoadDBSettings()
        {
            UIRefresh();
        }

        /// <summary>
        /// Rebuilds the instance list from the client's management list. Each item pairs the
        /// instance name with its DBManagement object, which CreateDataBase later reads back from
        /// the selected item.
        /// </summary>
        private void LoadDBInstances()
        {
            acmbSqlInstance.Items.Clear();
            acmbSqlInstance.DisplayMember = "InstanceName";
            acmbSqlInstance.ValueMember = null;
            string message = string.Empty;
            try
            {
                // A failure while fetching or adding is caught, and the count check below then
                // decides the state from whatever items were added.
                foreach (DBManagement dbManagement in Form1.logonClient.GetDBManagementList(out message))
                {
                    acmbSqlInstance.Items.Add(new GeneralLib.FormUtil.ListItemExtender(dbManagement.SqlInstance, dbManagement));
                    // These button states are applied once per returned instance. When the list is
                    // empty they keep their earlier values.
                    btnStatus.Enabled = false;
                    btnCreate.Enabled = true;
                    btnCancel.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            // Selecting index 0 raises SelectedIndexChanged, which sets changesOccured.
            if (acmbSqlInstance.Items.Count != 0)
            {
                acmbSqlInstance.SelectedIndex = 0;
                rbtnDataBase.Enabled = true;
            }
            else
            {
                lblDBInfo.Visible = true;
                rbtnFileSystem.Checked = true;
                // With no instance found, the notice is shown, file-system storage is forced and
                // the database option and both panels are disabled.
                rbtnDataBase.Enabled = pnlDBDynamics.Enabled = pnlMain.Enabled = rbtnDataBase.Checked = false;
            }
        }

        /// <summary>
        /// Returns false and marks the empty fields, checking the instance before the name. For
        /// example, a chosen instance with a blank name clears the instance error, then flags only
        /// the name field.
        /// </summary>
        public bool UIValidation()
        {
            if (acmbSqlInstance.Text == "" && tbDBName.Text == "")
            {
                errorProvider1.SetError(tbDBName, "Database name cannot be blank");
                errorProvider1.SetError(acmbSqlInstance, "Select a valid instance from the list");
                return false;
            }
            if (acmbSqlInstance.Text == "")
            {
                errorProvider1.SetError(acmbSqlInstance, "Select a valid instance from the list");
                return false;
            }
            errorProvider1.Clear();
            if (tbDBName.Text == "")
            {
                errorProvider1.SetError(tbDBName, "This field cannot be blank");
                return false;
            }
            errorProvider1.Clear();
            return true;
        }

        /// <summary>
        /// Returns true when the database was created, and also in the file-system branch, which
        /// only sets a message. Any exception becomes the message with a false result.
        /// </summary>
        public bool CreateDataBase(out string message)
        {
            bool success = false;
            message = "";
            try
            {
                if (rbtnDataBase.Checked)
                {
                    if (tbDBName.Text != "")
                    {
                        DBManagement dbManagement = ((GeneralLib.FormUtil.ListItemExtender)acmbSqlInstance.SelectedItem).Value as DBManagement;
                        dbManagement.DatabaseName = tbDBName.Text;
                        message = string.Empty;

                        string sersvicename;
                        // The service to check depends on the selected instance's edition,
                        // compared case-insensitively; every other edition maps to the default
                        // service name.
                        if (string.Equals(dbManagement.Edition, "SQL Server Express", StringComparison.InvariantCultureIgnoreCase) == true)
                        {
                            sersvicename = "Windows Internal Database";
                        }
                        else 
                        {
                            sersvicename = "MSSQLSERVER";
                        }

                        ServiceState state = WinServiceInstallUtil.GetServiceStatus(sersvicename);
                        // A stopped service is started, followed by a one-second pause, and the
                        // status is read again. A pending start counts as usable.
                        if (state == ServiceState.STOPPED)
                        {
                            WinServiceInstallUtil.StartService(sersvicename);
                            Thread.Sleep(1000);
                        }
                        state = WinServiceInstallUtil.GetServiceStatus(sersvicename);

                        if (state == ServiceState.START_PENDING || state == ServiceState.RUNNING)
                        {
                            // The service settings file is loaded from the service's folder. If it
                            // cannot be loaded, creation is skipped, success stays false and
                            // message stays empty.
                            ServiceSetting objServ = ServiceSetting.Load(System.IO.Path.Combine(FormDemo.serviceExePath, LogonCommonVariables.SERVICE_SETTING_FILE));
                            if (objServ != null && Form1.logonClient.CreateDatabase(dbManagement, out message))
                            {
                                success = true;
                                message = "The database has been created successfully.";
                            }
                        }
                        else
                        {
                            message = "The SQL Server service is not running.";
                        }
                    }
                    else
                    {
                        message = "Database name cannot be blank";
                    }
                }
                else
                {
                    message = "This action should be performed in an Oracle Host containing the Oracle Administration tool";
                    success = true;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return success;
        }

        /// <summary>
        /// Queries the current database status. A failure in that call is swallowed and treated
        /// like "no database", which leads to loading the instance list.
        /// </summary>
        private void UIRefresh()
        {
            string message = string.Empty;
            DBManagement dbManagement = null;
            try
            {
                try
                {
                    dbManagement = Form1.logonClient.DBStatus(out message);
                }
                catch { }
                // An existing database is shown as the only instance, with its size, and the
                // fields are locked. Status remains enabled, while Create and Cancel are turned
                // off.
                if (dbManagement != null && !string.IsNullOrEmpty(dbManagement.DatabaseName))
                {
                    tbDBName.ReadOnly = true;
                    acmbSqlInstance.DisplayMember = "InstanceName";
                    acmbSqlInstance.ValueMember = null;
                    acmbSqlInstance.Items.Clear();
                    acmbSqlInstance.Items.Add(new GeneralLib.FormUtil.ListItemExtender(dbManagement.SqlInstance, dbManagement));
                    acmbSqlInstance.Text = dbManagement.SqlInstance;
                    // Only the file name without its extension is shown, so a DatabaseName of
                    // C:\Data\Logon.mdf appears as Logon.
                    tbDBName.Text = Path.GetFileNameWithoutExtension(dbManagement.DatabaseName);
                    tbSize.Text = dbManagement.Size;
                    btnStatus.Enabled = true;
                    btnCreate.Enabled = false;
                    btnCancel.Enabled = false;
                    lblDBIn.Visible = false;
                    // Checking the database option runs its handler, which enables both panels.
                    // The name box stays read-only.
                    rbtnDataBase.Checked = true;
                    rbtnFileSystem.Checked = false;
                    rbtnDataBase.Enabled = true;
                }
                else
                {
                    lblDBIn.Visible = true;
                    LoadDBInstances();
                }
            }
            catch { }
        }

        private void lblHeader_Paint_1(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Indicates whether any SQL instance is listed
        /// </summary>
        public bool HasSqlInstance
        {
            // True once the list holds an entry, either from the instance lookup or from the
            // single existing database put there by UIRefresh.
            get { return  acmbSqlInstance.Items.Count>0; }
        }

        /// <summary>
        /// Clearing the other option and disabling the panels here keeps them in step, whichever
        /// option is checked in code or by the user.
        /// </summary>
        private void rbtnFileSystem_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnFileSystem.Checked)
            {
                rbtnDataBase.Checked = false;
                pnlDBDynamics.Enabled = pnlMain.Enabled = false;
            }
        }

        /// <summary>
        /// Enables the instance, name and action panels only while this option is checked.
        /// Unchecking is left to the file-system handler.
        /// </summary>
        private void rbtnDataBase_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnDataBase.Checked)
            {
                rbtnFileSystem.Checked = false;
                pnlDBDynamics.Enabled = pnlMain.Enabled = true;
            }
        }
    }
}
