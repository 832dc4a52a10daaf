/*
 * Shows and manages the application's database configuration. On load and on "Check DB Status",
 * dbWorker runs DBStatus, which asks formMain.logOnClient for the current database. If a database
 * is set, DBStatus shows its instance, name and size and hides Create; if none is set,
 * GetSQLInstList fills the instance combo instead. Create runs createDBWorker, which reads the
 * selection on the UI thread, calls CreateDatabase, and on success flags the parent form and reads
 * the status again. Both workers share the progress field: each click assigns a new form, and the
 * completion handler closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;
using GeneralLib.FormUtil;
using System.ComponentModel;
using System.IO;

namespace ADAuditReports
{
    /// <summary>
    /// DB Connfiguration User Control
    /// </summary>

    public class UCDBConfiguration : UserControl
    {
        private IContainer components = null;
        private Panel pnlMain;
        private TableLayoutPanel tlpMain;
        private Panel pnlConfig;
        private TextBox txtDBName;
        /// <summary>
        /// Each item is a ListItemExtender keyed by the instance name and carrying its
        /// DBManagement, which both CreateDataBase methods read back from SelectedItem.
        /// </summary>
        private BELLARIAComboBox cmbSqlInstance;
        private Label lblSqlInstance;
        private Label lblDBName;
        private Panel pnlContent;
        private TextBox txtSize;
        private Label lblDBSize;
        private Button btCreate;
        private Button btSave;
        private Button btCheckDB;
        /// <summary>
        /// Red label in table row 3 that shows exceptions from DBStatus; GetSQLInstList clears it.
        /// </summary>
        private Label lbError;
        private Panel pnlSpacer;
        private ErrorProvider ef;
        private Label lblHeader;
        /// <summary>
        /// Despite its name, this is the general status label in table row 1, used for creation
        /// results and the "no instance" notice; the size itself goes to txtSize.
        /// </summary>
        private Label lbSize;
        /// <summary>
        /// Shared by load and "Check DB Status"; BackgroundWorker throws InvalidOperationException
        /// if RunWorkerAsync is called while it is still busy.
        /// </summary>
        private BackgroundWorker dbWorker;
        private BackgroundWorker createDBWorker;

        /// <summary>
        /// Set by the txtDBName TextChanged and cmbSqlInstance SelectedIndexChanged handlers, which
        /// also fire when the code itself fills these controls.
        /// </summary>
        private bool dataChnaged = false;
        /// <summary>
        /// Replaced on each start and closed by the matching RunWorkerCompleted handler, so only
        /// one operation's progress form is tracked at a time.
        /// </summary>
        FormProgress progress = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public UCDBConfiguration()
        {
            InitializeComponent();
            // Needs btCreate from InitializeComponent; GetSQLInstList later enables the button
            // again whenever it lists an instance.
            btCreate.Enabled = FormBase.IsLicensed;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Painting the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void pnlLogo_Paint(object sender, PaintEventArgs ev)
        {
            FormBase.PaintHeaderLabel(sender, ev);
        }
        /// <summary>
        /// Painting the header label
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void lblHeader_Paint(object sender, PaintEventArgs ev)
        {
            FormBase.PaintHeaderLabel(sender, ev);
        }
        /// <summary>
        /// Loading the control reads the database status.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCDBConfiguration_Load(object sender, EventArgs e)
        {
            // The worker starts before the dialog is shown; SqlInst_RunWorkerCompleted closes the
            // dialog when DBStatus returns.
            progress = new FormProgress("Loading database instance... Please Wait...", false);
            dbWorker.RunWorkerAsync();
            FormBase.ShowChildDialog(ParentForm, progress);
        }
        /// <summary>
        /// Click on check database.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCheckDB_Click(object sender, EventArgs e)
        {
            progress = new FormProgress("Checking DB status... Please Wait... (Atleast a maximum to 90 seconds)", false);
            dbWorker.RunWorkerAsync();
            FormBase.ShowChildDialog(ParentForm, progress);
        }
        /// <summary>
        /// Click on save: after confirmation the changes are dropped and the database status is read again.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void btSave_Click(object sender, EventArgs e)
        {
            // Without an edit or selection since the last reset, the button does nothing.
            if (!dataChnaged)
                return;
            if (DialogResult.OK != MessageBox.Show("Are you sure you want to delete existing database and create new one with default settings?",
                LogonCommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                return;
            dataChnaged = false;
            // Runs on the UI thread here, so the service call blocks the control, and DBStatus's
            // Invoke calls run inline.
            DBStatus();
        }
        /// <summary>
        /// To read SQL Instance list and fill the combo.
        /// </summary>
        private void GetSQLInstList()
        {
            string message = string.Empty;

            // Runs on the dbWorker thread, so every control access goes through Invoke; message is
            // still empty here, so this clears any earlier error.
            Invoke((EventHandler)delegate
            {
                cmbSqlInstance.Items.Clear();
                cmbSqlInstance.DisplayMember = "Key";
                cmbSqlInstance.ValueMember = null;
                lbError.Text = message;
            });

            try
            {
                // Each instance is added with its own Invoke call; if the list is empty, the
                // buttons keep their current state.
                foreach (DBManagement instance in formMain.logOnClient.GetDBManagementList(out message))
                {
                    Invoke((EventHandler)delegate
                    {
                        cmbSqlInstance.Items.Add(new ListItemExtender(instance.SqlInstance, instance));

                        btCheckDB.Enabled = false;
                        btCheckDB.Visible = false;

                        btCreate.Enabled = true;
                        btSave.Enabled = true;
                        // btCreate and btCheckDB overlap at the same row of pnlContent, so this
                        // puts Create on top.
                        btCreate.BringToFront();
                    });
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            // Runs after the loop and after any exception, so selection or the empty notice always
            // follows a listing attempt.
            Invoke((EventHandler)SQLInstList_Loaded);
        }
        /// <summary>
        /// Selects the first SQL instance or reports that none was found.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SQLInstList_Loaded(object sender, EventArgs e)
        {
            if (cmbSqlInstance.Items.Count != 0)
            {
                // Selecting index 0 fires SelectedIndexChanged and so sets dataChnaged.
                cmbSqlInstance.SelectedIndex = 0;
            }
            else
            {
                lbSize.Text = "No SQL instance found.";
            }
        }
        /// <summary>
        /// Showing the Provided database configuration on application start.
        /// </summary>
        public void ShowOnApplicationStart()
        {
            // Collapses the 20-pixel header row and hides the size field and buttons, leaving only
            // the instance and name inputs.
            tlpMain.RowStyles[0].Height = 0;
            pnlContent.Visible = false;
        }


        #region AttributeFuncations


        /// <summary>
        /// Checks that the entered values are valid or not.
        /// </summary>
        /// <returns></returns>
        public bool UIValidation()
        {
            bool retVal;

            // Example: both empty sets two errors; with only the instance empty, an error already
            // on txtDBName stays, because this branch does not clear the provider.
            if (cmbSqlInstance.Text == "" && txtDBName.Text == "")
            {
                ef.SetError(txtDBName, "Database name cannot be empty");
                ef.SetError(cmbSqlInstance, "SQL Instance cannot be empty.");
                retVal = false;
            }
            else if (cmbSqlInstance.Text == "")
            {
                ef.SetError(cmbSqlInstance, "SQL Instance cannot be empty.");
                retVal = false;
            }
            else if (txtDBName.Text == "")
            {
                ef.Clear();
                ef.SetError(txtDBName, "Database name cannot be empty");
                retVal = false;
            }
            else
            {

                ef.Clear();

                retVal = true;
            }

            return retVal;
        }
        /// <summary>
        /// Creates the database.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CreateDataBase(out string message)
        {
            bool retValue = false;

            try
            {
                // Reads controls directly, so it must be called on the UI thread; with no
                // selection the cast yields null and the resulting exception becomes the message.
                DBManagement mgmt = (cmbSqlInstance.SelectedItem as ListItemExtender).Value as DBManagement;

                // Writes the name into the DBManagement held by the combo item itself, so the item
                // keeps this name afterwards.
                mgmt.DatabaseName = txtDBName.Text;

                retValue = formMain.logOnClient.CreateDatabase(mgmt, out message);
            }
            catch (Exception e)
            {
                message = e.Message;
                lbSize.Text = e.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Reads the Databse status.
        /// </summary>
        private void DBStatus()
        {
            string message = string.Empty;
            try
            {
                // Called from dbWorker, and on the UI thread from btSave_Click and
                // DataBase_Created.
                DBManagement instance = formMain.logOnClient.DBStatus(out message);

                // A null result or a blank DatabaseName means nothing is configured yet, so the
                // instance list is loaded instead.
                if (instance == null || string.IsNullOrEmpty(instance.DatabaseName))
                {
                    GetSQLInstList();
                    return;
                }

                Invoke((EventHandler)delegate
                {
                    txtDBName.ReadOnly = true;

                    // The combo is reduced to the single configured instance, so the user cannot
                    // pick another one while a database exists.
                    cmbSqlInstance.DisplayMember = "Key";
                    cmbSqlInstance.ValueMember = null;
                    cmbSqlInstance.Items.Clear();
                    cmbSqlInstance.Items.Add(new ListItemExtender(instance.SqlInstance, instance));
                    cmbSqlInstance.Text = instance.SqlInstance;

                    // DatabaseName may be a file path; for example "D:\Data\Audit.mdf" shows as
                    // "Audit".
                    txtDBName.Text = Path.GetFileNameWithoutExtension(instance.DatabaseName);
                    txtSize.Text = instance.Size;

                    // Swaps the buttons: Check is shown and Create is hidden, which is the reverse
                    // of GetSQLInstList.
                    btCheckDB.Enabled = true;
                    btCheckDB.Visible = true;

                    btCreate.Enabled = false;
                    btCreate.Visible = false;

                    btSave.Enabled = false;
                });
            }
            catch (Exception e)
            {
                Invoke((EventHandler)delegate
                {
                    lbError.Text = e.Message;
                });
            }
        }
        #endregion

        #region GridEvents

        private void btCreate_Click(object sender, EventArgs e)
        {

            progress = new FormProgress("Creating Database and required objects... Please Wait...", false);
            // createDBWorker_RunWorkerCompleted closes this dialog whether or not creation
            // succeeded.
            createDBWorker.RunWorkerAsync();
            FormBase.ShowChildDialog(ParentForm, progress);
        }




        private void cmbCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Wired to cmbSqlInstance.SelectedIndexChanged.
            dataChnaged = true;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Wired to txtDBName.TextChanged.
            dataChnaged = true;
        }

        #endregion

        #region BackgoundWorkers
        private void createDBWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Calls the parameterless overload, which marshals its own UI access.
            CreateDataBase();
        }

        
        private void createDBWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progress.Close();
        }

        private void SqlInst_DoWork(object sender, DoWorkEventArgs e)
        {
            // Either shows the configured database or falls back to listing instances.
            DBStatus();
        }

        private void SqlInst_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progress.Close();
        }

        #endregion

        #region Methods
        void CreateDataBase()
        {
            string message = string.Empty;
            try
            {
                DBManagement mgmt = null;
                // Invoke is synchronous, so mgmt is assigned before the service call below; an
                // exception inside the delegate, such as no selected item, comes back through
                // Invoke to the catch.
                Invoke((EventHandler)delegate
                {
                    mgmt = (cmbSqlInstance.SelectedItem as ListItemExtender).Value as DBManagement;
                    mgmt.DatabaseName = txtDBName.Text;
                });

                // Runs on the worker thread so the UI stays responsive during creation.
                bool retValue = formMain.logOnClient.CreateDatabase(mgmt, out message);

                if (retValue)
                {
                    // Success continues on the UI thread; failure only shows the service's message
                    // in lbSize.
                    Invoke((EventHandler)DataBase_Created);
                }
                else
                {
                    Invoke((EventHandler)delegate
                    {
                        lbSize.Text = message;
                    });
                }
            }
            catch (Exception ex)
            {
                Invoke((EventHandler)delegate
                {
                    lbSize.Text = ex.Message;
                });
            }
        }

        /// <summary>
        /// Updates the main form and the status after the database was created.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataBase_Created(object sender, EventArgs e)
        {
            (ParentForm as formMain).SetDBStatus = true;
            // Runs synchronously on the UI thread and switches the view to the newly created
            // database.
            DBStatus();
            // Set after DBStatus, which does not touch lbSize, so the success text remains
            // visible.
            lbSize.Text = "Database created successfully.";
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out a three-column table with a fixed 485-pixel middle column and rows for the
        /// header (20), status label (50), configuration panel (184), error label (17) and
        /// remaining space. It also wires the text, selection, click, paint, load and worker events
        /// used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.cmbSqlInstance = new ValriRix.BELLARIAComboBox();
            this.lblSqlInstance = new System.Windows.Forms.Label();
            this.lblDBName = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btCheckDB = new System.Windows.Forms.Button();
            this.btCreate = new System.Windows.Forms.Button();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.btSave = new System.Windows.Forms.Button();
            this.lblDBSize = new System.Windows.Forms.Label();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.lbError = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lbSize = new System.Windows.Forms.Label();
            this.ef = new System.Windows.Forms.ErrorProvider(this.components);
            this.dbWorker = new System.ComponentModel.BackgroundWorker();
            this.createDBWorker = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ef)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tlpMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(844, 297);
            this.pnlMain.TabIndex = 2;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 485F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.pnlConfig, 1, 2);
            this.tlpMain.Controls.Add(this.lbError, 1, 3);
            this.tlpMain.Controls.Add(this.lblHeader, 0, 0);
            this.tlpMain.Controls.Add(this.lbSize, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 184F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(844, 297);
            this.tlpMain.TabIndex = 6;
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.txtDBName);
            this.pnlConfig.Controls.Add(this.cmbSqlInstance);
            this.pnlConfig.Controls.Add(this.lblSqlInstance);
            this.pnlConfig.Controls.Add(this.lblDBName);
            this.pnlConfig.Controls.Add(this.pnlContent);
            this.pnlConfig.Controls.Add(this.pnlSpacer);
            this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfig.Location = new System.Drawing.Point(182, 73);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(479, 178);
            this.pnlConfig.TabIndex = 5;
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(153, 55);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(286, 20);
            this.txtDBName.TabIndex = 3;
            this.txtDBName.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // cmbSqlInstance
            // 
            this.cmbSqlInstance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSqlInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSqlInstance.FormattingEnabled = true;
            this.cmbSqlInstance.Location = new System.Drawing.Point(153, 11);
            this.cmbSqlInstance.Name = "cmbSqlInstance";
            this.cmbSqlInstance.Size = new System.Drawing.Size(286, 21);
            this.cmbSqlInstance.TabIndex = 2;
            this.cmbSqlInstance.SelectedIndexChanged += new System.EventHandler(this.cmbCustomer_SelectedIndexChanged);
            // 
            // lblSqlInstance
            // 
            this.lblSqlInstance.AutoSize = true;
            this.lblSqlInstance.Location = new System.Drawing.Point(47, 14);
            this.lblSqlInstance.Name = "lblSqlInstance";
            this.lblSqlInstance.Size = new System.Drawing.Size(100, 13);
            this.lblSqlInstance.TabIndex = 0;
            this.lblSqlInstance.Text = "SQL Instance";
            // 
            // lblDBName
            // 
            this.lblDBName.AutoSize = true;
            this.lblDBName.Location = new System.Drawing.Point(47, 58);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(84, 13);
            this.lblDBName.TabIndex = 1;
            this.lblDBName.Text = "Database Name";
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.btCheckDB);
            this.pnlContent.Controls.Add(this.btCreate);
            this.pnlContent.Controls.Add(this.txtSize);
            this.pnlContent.Controls.Add(this.btSave);
            this.pnlContent.Controls.Add(this.lblDBSize);
            this.pnlContent.Location = new System.Drawing.Point(39, 88);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(422, 70);
            this.pnlContent.TabIndex = 8;
            // 
            // btCheckDB
            // 
            this.btCheckDB.Location = new System.Drawing.Point(215, 38);
            this.btCheckDB.Name = "btCheckDB";
            this.btCheckDB.Size = new System.Drawing.Size(104, 23);
            this.btCheckDB.TabIndex = 8;
            this.btCheckDB.Text = "Check DB Status";
            this.btCheckDB.UseVisualStyleBackColor = true;
            this.btCheckDB.Click += new System.EventHandler(this.btCheckDB_Click);
            // 
            // btCreate
            // 
            this.btCreate.Location = new System.Drawing.Point(244, 38);
            this.btCreate.Name = "btCreate";
            this.btCreate.Size = new System.Drawing.Size(75, 23);
            this.btCreate.TabIndex = 1;
            this.btCreate.Text = "Create";
            this.btCreate.UseVisualStyleBackColor = true;
            this.btCreate.Click += new System.EventHandler(this.btCreate_Click);
            // 
            // txtSize
            // 
            this.txtSize.Enabled = false;
            this.txtSize.Location = new System.Drawing.Point(114, 3);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(286, 20);
            this.txtSize.TabIndex = 7;
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(325, 38);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 0;
            this.btSave.Text = "Reset";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // lblDBSize
            // 
            this.lblDBSize.AutoSize = true;
            this.lblDBSize.Location = new System.Drawing.Point(8, 6);
            this.lblDBSize.Name = "lblDBSize";
            this.lblDBSize.Size = new System.Drawing.Size(77, 13);
            this.lblDBSize.TabIndex = 6;
            this.lblDBSize.Text = "Database Size";
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.Location = new System.Drawing.Point(39, 3);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(422, 85);
            this.pnlSpacer.TabIndex = 9;
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(182, 254);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(479, 17);
            this.lbError.TabIndex = 7;
            this.lbError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblHeader, 3);
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(844, 20);
            this.lblHeader.TabIndex = 8;
            this.lblHeader.Text = "Database Configuration";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.lblHeader_Paint);
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSize.ForeColor = System.Drawing.Color.SandyBrown;
            this.lbSize.Location = new System.Drawing.Point(182, 20);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(479, 50);
            this.lbSize.TabIndex = 9;
            this.lbSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ef
            // 
            this.ef.ContainerControl = this;
            // 
            // dbWorker
            // 
            this.dbWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SqlInst_DoWork);
            this.dbWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SqlInst_RunWorkerCompleted);
            // 
            // createDBWorker
            // 
            this.createDBWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.createDBWorker_DoWork);
            this.createDBWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.createDBWorker_RunWorkerCompleted);
            // 
            // UCDBConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDBConfiguration";
            this.Size = new System.Drawing.Size(844, 297);
            this.Load += new System.EventHandler(this.UCDBConfiguration_Load);
            this.pnlMain.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlConfig.ResumeLayout(false);
            this.pnlConfig.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ef)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
