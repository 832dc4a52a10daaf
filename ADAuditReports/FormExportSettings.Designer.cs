namespace ADAuditReports
{
  public partial class FormExportSettings
  {
    /// <summary>
    /// The designer components.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Create the controls of the form.
    /// </summary>
    private void InitializeComponent()
    {
      this.chkCaseSenseSearch = new System.Windows.Forms.CheckBox();
      this.lblPageNumberHint = new System.Windows.Forms.Label();
      this.lblPageSizeHint = new System.Windows.Forms.Label();
      this.lblFooterHint = new System.Windows.Forms.Label();
      this.lblLogoHint = new System.Windows.Forms.Label();
      this.btnSelectLogo = new System.Windows.Forms.Button();
      this.cmbPageSize = new System.Windows.Forms.ComboBox();
      this.cmbTheme = new System.Windows.Forms.ComboBox();
      this.txtFooter = new System.Windows.Forms.TextBox();
      this.pbxLogo = new System.Windows.Forms.PictureBox();
      this.chkPageNumber = new System.Windows.Forms.CheckBox();
      this.chkFooter = new System.Windows.Forms.CheckBox();
      this.chkLogo = new System.Windows.Forms.CheckBox();
      this.lblTheme = new System.Windows.Forms.Label();
      this.lblPageSize = new System.Windows.Forms.Label();
      this.radExcel = new System.Windows.Forms.RadioButton();
      this.radCSV = new System.Windows.Forms.RadioButton();
      this.radPDF = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblSearchHead = new System.Windows.Forms.Label();
      this.lblExportHead = new System.Windows.Forms.Label();
      this.lblHead = new System.Windows.Forms.Label();
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.Button1 = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
      this.lblSave = new System.Windows.Forms.Label();
      this.bgwSave = new System.ComponentModel.BackgroundWorker();
      this.bgwGlobal = new System.ComponentModel.BackgroundWorker();
      this.bgwActualize = new System.ComponentModel.BackgroundWorker();
      ((System.ComponentModel.ISupportInitialize)this.pbxLogo).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.pnlButtons.SuspendLayout();
      this.SuspendLayout();

      // chkCaseSenseSearch
      this.chkCaseSenseSearch.AutoSize = true;
      this.chkCaseSenseSearch.Location = new System.Drawing.Point(26, 357);
      this.chkCaseSenseSearch.Name = "chkCaseSenseSearch";
      this.chkCaseSenseSearch.Size = new System.Drawing.Size(203, 17);
      this.chkCaseSenseSearch.TabIndex = 0;
      this.chkCaseSenseSearch.Text = "Case sensitive search in the reports";
      this.chkCaseSenseSearch.UseVisualStyleBackColor = true;

      // lblPageNumberHint
      this.lblPageNumberHint.AutoSize = true;
      this.lblPageNumberHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblPageNumberHint.ForeColor = System.Drawing.Color.DarkGray;
      this.lblPageNumberHint.Location = new System.Drawing.Point(151, 188);
      this.lblPageNumberHint.Name = "lblPageNumberHint";
      this.lblPageNumberHint.Size = new System.Drawing.Size(163, 13);
      this.lblPageNumberHint.TabIndex = 36;
      this.lblPageNumberHint.Text = "(numbers every exported page)";

      // lblPageSizeHint
      this.lblPageSizeHint.AutoSize = true;
      this.lblPageSizeHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblPageSizeHint.ForeColor = System.Drawing.Color.DarkGray;
      this.lblPageSizeHint.Location = new System.Drawing.Point(205, 165);
      this.lblPageSizeHint.Name = "lblPageSizeHint";
      this.lblPageSizeHint.Size = new System.Drawing.Size(163, 13);
      this.lblPageSizeHint.TabIndex = 35;
      this.lblPageSizeHint.Text = "(paper size of the exported file)";

      // lblFooterHint
      this.lblFooterHint.AutoSize = true;
      this.lblFooterHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblFooterHint.ForeColor = System.Drawing.Color.DarkGray;
      this.lblFooterHint.Location = new System.Drawing.Point(205, 77);
      this.lblFooterHint.Name = "lblFooterHint";
      this.lblFooterHint.Size = new System.Drawing.Size(163, 13);
      this.lblFooterHint.TabIndex = 34;
      this.lblFooterHint.Text = "(text at the bottom of each page)";

      // lblLogoHint
      this.lblLogoHint.AutoSize = true;
      this.lblLogoHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblLogoHint.ForeColor = System.Drawing.Color.DarkGray;
      this.lblLogoHint.Location = new System.Drawing.Point(547, 123);
      this.lblLogoHint.Name = "lblLogoHint";
      this.lblLogoHint.Size = new System.Drawing.Size(146, 13);
      this.lblLogoHint.TabIndex = 33;
      this.lblLogoHint.Text = "(logo of the exported file)";

      // btnSelectLogo
      this.btnSelectLogo.Location = new System.Drawing.Point(706, 54);
      this.btnSelectLogo.Name = "btnSelectLogo";
      this.btnSelectLogo.Size = new System.Drawing.Size(43, 23);
      this.btnSelectLogo.TabIndex = 32;
      this.btnSelectLogo.Text = "...";
      this.btnSelectLogo.UseVisualStyleBackColor = true;
      this.btnSelectLogo.Click += new System.EventHandler(this.BtnSelectLogo_Click);

      // cmbPageSize
      this.cmbPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPageSize.FormattingEnabled = true;
      this.cmbPageSize.Location = new System.Drawing.Point(122, 141);
      this.cmbPageSize.Name = "cmbPageSize";
      this.cmbPageSize.Size = new System.Drawing.Size(246, 21);
      this.cmbPageSize.TabIndex = 31;
      this.cmbPageSize.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);

      // cmbTheme
      this.cmbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbTheme.FormattingEnabled = true;
      this.cmbTheme.Location = new System.Drawing.Point(122, 96);
      this.cmbTheme.Name = "cmbTheme";
      this.cmbTheme.Size = new System.Drawing.Size(246, 21);
      this.cmbTheme.TabIndex = 30;
      this.cmbTheme.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);

      // txtFooter
      this.txtFooter.Location = new System.Drawing.Point(122, 54);
      this.txtFooter.Name = "txtFooter";
      this.txtFooter.Size = new System.Drawing.Size(246, 20);
      this.txtFooter.TabIndex = 29;
      this.txtFooter.TextChanged += new System.EventHandler(this.ControlChanged);

      // pbxLogo
      this.pbxLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pbxLogo.Location = new System.Drawing.Point(550, 54);
      this.pbxLogo.Name = "pbxLogo";
      this.pbxLogo.Size = new System.Drawing.Size(150, 65);
      this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbxLogo.TabIndex = 28;
      this.pbxLogo.TabStop = false;

      // chkPageNumber
      this.chkPageNumber.AutoSize = true;
      this.chkPageNumber.Location = new System.Drawing.Point(27, 184);
      this.chkPageNumber.Name = "chkPageNumber";
      this.chkPageNumber.Size = new System.Drawing.Size(118, 17);
      this.chkPageNumber.TabIndex = 27;
      this.chkPageNumber.Text = "Show page number";
      this.chkPageNumber.UseVisualStyleBackColor = true;

      // chkFooter
      this.chkFooter.AutoSize = true;
      this.chkFooter.Location = new System.Drawing.Point(26, 57);
      this.chkFooter.Name = "chkFooter";
      this.chkFooter.Size = new System.Drawing.Size(76, 17);
      this.chkFooter.TabIndex = 26;
      this.chkFooter.Text = "Show footer";
      this.chkFooter.UseVisualStyleBackColor = true;

      // chkLogo
      this.chkLogo.AutoSize = true;
      this.chkLogo.Location = new System.Drawing.Point(446, 57);
      this.chkLogo.Name = "chkLogo";
      this.chkLogo.Size = new System.Drawing.Size(81, 17);
      this.chkLogo.TabIndex = 25;
      this.chkLogo.Text = "Show logo";
      this.chkLogo.UseVisualStyleBackColor = true;

      // lblTheme
      this.lblTheme.AutoSize = true;
      this.lblTheme.Location = new System.Drawing.Point(43, 99);
      this.lblTheme.Name = "lblTheme";
      this.lblTheme.Size = new System.Drawing.Size(40, 13);
      this.lblTheme.TabIndex = 24;
      this.lblTheme.Text = "Theme";

      // lblPageSize
      this.lblPageSize.AutoSize = true;
      this.lblPageSize.Location = new System.Drawing.Point(43, 144);
      this.lblPageSize.Name = "lblPageSize";
      this.lblPageSize.Size = new System.Drawing.Size(53, 13);
      this.lblPageSize.TabIndex = 22;
      this.lblPageSize.Text = "Page size";

      // radExcel
      this.radExcel.Location = new System.Drawing.Point(26, 289);
      this.radExcel.Name = "radExcel";
      this.radExcel.Size = new System.Drawing.Size(185, 17);
      this.radExcel.TabIndex = 2;
      this.radExcel.TabStop = true;
      this.radExcel.Text = "Export as Excel workbook";
      this.radExcel.UseVisualStyleBackColor = true;

      // radCSV
      this.radCSV.Location = new System.Drawing.Point(26, 255);
      this.radCSV.Name = "radCSV";
      this.radCSV.Size = new System.Drawing.Size(167, 17);
      this.radCSV.TabIndex = 1;
      this.radCSV.TabStop = true;
      this.radCSV.Text = "Export as CSV file";
      this.radCSV.UseVisualStyleBackColor = true;

      // radPDF
      this.radPDF.Location = new System.Drawing.Point(26, 221);
      this.radPDF.Name = "radPDF";
      this.radPDF.Size = new System.Drawing.Size(234, 17);
      this.radPDF.TabIndex = 0;
      this.radPDF.TabStop = true;
      this.radPDF.Text = "Export as PDF document";
      this.radPDF.UseVisualStyleBackColor = true;

      // tableLayoutPanel1
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 756f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
      this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblHead, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblSave, 1, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 4;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(1057, 456);
      this.tableLayoutPanel1.TabIndex = 4;

      // panel1
      this.panel1.Controls.Add(this.lblSearchHead);
      this.panel1.Controls.Add(this.lblExportHead);
      this.panel1.Controls.Add(this.chkCaseSenseSearch);
      this.panel1.Controls.Add(this.lblLogoHint);
      this.panel1.Controls.Add(this.lblPageNumberHint);
      this.panel1.Controls.Add(this.btnSelectLogo);
      this.panel1.Controls.Add(this.pbxLogo);
      this.panel1.Controls.Add(this.chkLogo);
      this.panel1.Controls.Add(this.lblPageSizeHint);
      this.panel1.Controls.Add(this.lblFooterHint);
      this.panel1.Controls.Add(this.cmbPageSize);
      this.panel1.Controls.Add(this.radPDF);
      this.panel1.Controls.Add(this.radCSV);
      this.panel1.Controls.Add(this.radExcel);
      this.panel1.Controls.Add(this.cmbTheme);
      this.panel1.Controls.Add(this.lblPageSize);
      this.panel1.Controls.Add(this.txtFooter);
      this.panel1.Controls.Add(this.lblTheme);
      this.panel1.Controls.Add(this.chkFooter);
      this.panel1.Controls.Add(this.chkPageNumber);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(150, 40);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(756, 386);
      this.panel1.TabIndex = 0;

      // lblSearchHead
      this.lblSearchHead.AutoSize = true;
      this.lblSearchHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold);
      this.lblSearchHead.Location = new System.Drawing.Point(6, 319);
      this.lblSearchHead.Name = "lblSearchHead";
      this.lblSearchHead.Size = new System.Drawing.Size(117, 17);
      this.lblSearchHead.TabIndex = 38;
      this.lblSearchHead.Text = "Search options";

      // lblExportHead
      this.lblExportHead.AutoSize = true;
      this.lblExportHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold);
      this.lblExportHead.Location = new System.Drawing.Point(6, 17);
      this.lblExportHead.Name = "lblExportHead";
      this.lblExportHead.Size = new System.Drawing.Size(115, 17);
      this.lblExportHead.TabIndex = 37;
      this.lblExportHead.Text = "Export options";

      // lblHead
      this.lblHead.AutoSize = true;
      this.tableLayoutPanel1.SetColumnSpan(this.lblHead, 3);
      this.lblHead.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblHead.Location = new System.Drawing.Point(0, 0);
      this.lblHead.Margin = new System.Windows.Forms.Padding(0);
      this.lblHead.Name = "lblHead";
      this.lblHead.Size = new System.Drawing.Size(1057, 20);
      this.lblHead.TabIndex = 1;
      this.lblHead.Text = "Export settings";
      this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblHead.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlHead_Paint);

      // pnlButtons
      this.pnlButtons.Controls.Add(this.Button1);
      this.pnlButtons.Controls.Add(this.btnCancel);
      this.pnlButtons.Controls.Add(this.btnSave);
      this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlButtons.Location = new System.Drawing.Point(526, 426);
      this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new System.Drawing.Size(380, 30);
      this.pnlButtons.TabIndex = 2;

      // Button1
      this.Button1.Location = new System.Drawing.Point(23, 3);
      this.Button1.Name = "Button1";
      this.Button1.Size = new System.Drawing.Size(190, 23);
      this.Button1.TabIndex = 2;
      this.Button1.Text = "Apply these settings to all domains";
      this.Button1.UseVisualStyleBackColor = true;
      this.Button1.Click += new System.EventHandler(this.BtnGlobalCopy_Click);

      // btnCancel
      this.btnCancel.Location = new System.Drawing.Point(302, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.ActualzeLogo_Click);

      // btnSave
      this.btnSave.Location = new System.Drawing.Point(219, 3);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 0;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);

      // lblSave
      this.lblSave.AutoSize = true;
      this.lblSave.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblSave.ForeColor = System.Drawing.Color.DarkGoldenrod;
      this.lblSave.Location = new System.Drawing.Point(153, 20);
      this.lblSave.Name = "lblSave";
      this.lblSave.Size = new System.Drawing.Size(750, 20);
      this.lblSave.TabIndex = 3;
      this.lblSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

      // bgwSave
      this.bgwSave.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwSave_DoWork);
      this.bgwSave.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwSave_RunWorkerCompleted);

      // bgwGlobal
      this.bgwGlobal.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwGlobal_DoWork);
      this.bgwGlobal.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwGlobal_RunWorkerCompleted);

      // bgwActualize
      this.bgwActualize.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwActualize_DoWork);
      this.bgwActualize.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwActualize_RunWorkerCompleted);

      // FormExportSettings
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1057, 456);
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FormExportSettings";
      this.Text = "Export settings";
      this.Shown += new System.EventHandler(this.FormExportSettings_Shown);
      ((System.ComponentModel.ISupportInitialize)this.pbxLogo).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.pnlButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.CheckBox chkCaseSenseSearch;
    private System.Windows.Forms.Label lblPageNumberHint;
    private System.Windows.Forms.Label lblPageSizeHint;
    private System.Windows.Forms.Label lblFooterHint;
    private System.Windows.Forms.Label lblLogoHint;
    private System.Windows.Forms.Button btnSelectLogo;
    private System.Windows.Forms.ComboBox cmbPageSize;
    private System.Windows.Forms.ComboBox cmbTheme;
    private System.Windows.Forms.TextBox txtFooter;
    private System.Windows.Forms.PictureBox pbxLogo;
    private System.Windows.Forms.CheckBox chkPageNumber;
    private System.Windows.Forms.CheckBox chkFooter;
    private System.Windows.Forms.CheckBox chkLogo;
    private System.Windows.Forms.Label lblTheme;
    private System.Windows.Forms.Label lblPageSize;
    private System.Windows.Forms.RadioButton radExcel;
    private System.Windows.Forms.RadioButton radCSV;
    private System.Windows.Forms.RadioButton radPDF;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblHead;
    private System.ComponentModel.BackgroundWorker bgwSave;
    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Button Button1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.ComponentModel.BackgroundWorker bgwGlobal;
    private System.Windows.Forms.Label lblSave;
    private System.ComponentModel.BackgroundWorker bgwActualize;
    private System.Windows.Forms.Label lblSearchHead;
    private System.Windows.Forms.Label lblExportHead;
  }
}
