using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;

namespace Setup
{
    public partial class Form1 : FormBase
    {
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.lblHeader = new Label();
            this.pnlContainer = new Panel();
            this.lblInfo = new Label();
            this.pnlInstall = new Panel();
            this.btnPortavailability = new Button();
            this.rbDefualt = new RadioButton();
            this.tbServiceport = new TextBox();
            this.lblIntallPortInfo = new Label();
            this.rbManul = new RadioButton();
            this.btnStop = new Button();
            this.btnStart = new Button();
            this.tbStatus = new TextBox();
            this.tbDisplayName = new TextBox();
            this.tbServiceName = new TextBox();
            this.lblStatus = new Label();
            this.lblDisplayName = new Label();
            this.pnlAfterInstall = new Panel();
            this.btnInstalledPortAvailability = new Button();
            this.lblInstalledPortInfo = new Label();
            this.tbPort = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label3 = new Label();
            this.lblServiceName = new Label();
            this.label1 = new Label();
            this.pnlFooter = new Panel();
            this.btnCancel = new Button();
            this.btnReStart = new Button();
            this.lblSliter = new Label();
            this.lblServiceInfo = new Label();
            this.bgwRestart = new BackgroundWorker();
            this.bgwPortAvailability = new BackgroundWorker();
            this.tcContainer = new GeneralLib.FormUtil.BELLARIATabControl();
            this.tpServiceControl = new TabPage();
            this.tpScopeConfig = new TabPage();
            this.tbDBConfig = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pnlLastFooter = new Panel();
            this.btMainCancel = new Button();
            this.btnNext = new Button();
            this.pnlHeader = new Panel();
            this.rbScope = new RadioButton();
            this.rbDatabase = new RadioButton();
            this.rbService = new RadioButton();
            this.lblMainInfo = new Label();
            this.bgwDbInst = new BackgroundWorker();
            this.bgwScope = new BackgroundWorker();
            this.bgwLoad = new BackgroundWorker();
            this.formNewDomain1 = new formNewDomain();
            this.ucdbConfiguration1 = new UCDBConfiguration();
            this.lnkReportConsole = new LinkLabel();
            this.tlpMain.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.pnlInstall.SuspendLayout();
            this.pnlAfterInstall.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.tcContainer.SuspendLayout();
            this.tpServiceControl.SuspendLayout();
            this.tpScopeConfig.SuspendLayout();
            this.tbDBConfig.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLastFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();

            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 442f));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tlpMain.Controls.Add(this.lblHeader, 1, 0);
            this.tlpMain.Controls.Add(this.pnlContainer, 1, 1);
            this.tlpMain.Controls.Add(this.pnlFooter, 1, 3);
            this.tlpMain.Controls.Add(this.lblSliter, 1, 2);
            this.tlpMain.Controls.Add(this.lblServiceInfo, 1, 4);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(3, 3);
            this.tlpMain.Margin = new Padding(0);
            this.tlpMain.Name = ResourceStrings.StringLookup.GetString(22016);
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 304f));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 127f));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
            this.tlpMain.Size = new Size(645, 466);
            this.tlpMain.TabIndex = 0;

            this.lblHeader.AutoSize = true;
            this.lblHeader.Dock = DockStyle.Fill;
            this.lblHeader.Location = new Point(101, 0);
            this.lblHeader.Margin = new Padding(0);
            this.lblHeader.Name = ResourceStrings.StringLookup.GetString(22034);
            this.lblHeader.Size = new Size(442, 1);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = ResourceStrings.StringLookup.GetString(22056);
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHeader.Visible = false;
            this.lblHeader.Paint += new PaintEventHandler(this.lblHeader_Paint);

            this.pnlContainer.Controls.Add(this.lblInfo);
            this.pnlContainer.Controls.Add(this.pnlInstall);
            this.pnlContainer.Controls.Add(this.btnStop);
            this.pnlContainer.Controls.Add(this.btnStart);
            this.pnlContainer.Controls.Add(this.tbStatus);
            this.pnlContainer.Controls.Add(this.tbDisplayName);
            this.pnlContainer.Controls.Add(this.tbServiceName);
            this.pnlContainer.Controls.Add(this.lblStatus);
            this.pnlContainer.Controls.Add(this.lblDisplayName);
            this.pnlContainer.Controls.Add(this.pnlAfterInstall);
            this.pnlContainer.Controls.Add(this.label5);
            this.pnlContainer.Controls.Add(this.label3);
            this.pnlContainer.Controls.Add(this.lblServiceName);
            this.pnlContainer.Controls.Add(this.label1);
            this.pnlContainer.Dock = DockStyle.Fill;
            this.pnlContainer.Location = new Point(104, 3);
            this.pnlContainer.Name = ResourceStrings.StringLookup.GetString(22096);
            this.pnlContainer.Size = new Size(436, 298);
            this.pnlContainer.TabIndex = 1;

            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.BackColor = GetInfoBackColor();
            this.lblInfo.Location = new Point(4, 3);
            this.lblInfo.Name = ResourceStrings.StringLookup.GetString(22124);
            this.lblInfo.Size = new Size(429, 33);
            this.lblInfo.TabIndex = 0;

            this.pnlInstall.Controls.Add(this.btnPortavailability);
            this.pnlInstall.Controls.Add(this.rbDefualt);
            this.pnlInstall.Controls.Add(this.tbServiceport);
            this.pnlInstall.Controls.Add(this.lblIntallPortInfo);
            this.pnlInstall.Controls.Add(this.rbManul);
            this.pnlInstall.Location = new Point(15, 179);
            this.pnlInstall.Name = ResourceStrings.StringLookup.GetString(22142);
            this.pnlInstall.Size = new Size(396, 116);
            this.pnlInstall.TabIndex = 12;

            this.btnPortavailability.Enabled = false;
            this.btnPortavailability.Location = new Point(271, 60);
            this.btnPortavailability.Name = ResourceStrings.StringLookup.GetString(22166);
            this.btnPortavailability.Size = new Size(118, 23);
            this.btnPortavailability.TabIndex = 12;
            this.btnPortavailability.Text = ResourceStrings.StringLookup.GetString(22208);
            this.btnPortavailability.UseVisualStyleBackColor = true;
            this.btnPortavailability.Click += new System.EventHandler(this.btnPortavailability_Click);

            this.rbDefualt.AutoSize = true;
            this.rbDefualt.Checked = true;
            this.rbDefualt.Location = new Point(13, 19);
            this.rbDefualt.Name = ResourceStrings.StringLookup.GetString(22248);
            this.rbDefualt.Size = new Size(100, 17);
            this.rbDefualt.TabIndex = 7;
            this.rbDefualt.TabStop = true;
            this.rbDefualt.Text = ResourceStrings.StringLookup.GetString(22270);
            this.rbDefualt.UseVisualStyleBackColor = true;
            this.rbDefualt.CheckedChanged += new System.EventHandler(this.rbDefualt_CheckedChanged);

            this.tbServiceport.Enabled = false;
            this.tbServiceport.Location = new Point(138, 62);
            this.tbServiceport.Name = ResourceStrings.StringLookup.GetString(22306);
            this.tbServiceport.Size = new Size(127, 20);
            this.tbServiceport.TabIndex = 11;
            this.tbServiceport.KeyPress += new KeyPressEventHandler(this.tbPort_KeyPress);

            this.lblIntallPortInfo.AutoSize = true;
            this.lblIntallPortInfo.Location = new Point(135, 93);
            this.lblIntallPortInfo.Name = ResourceStrings.StringLookup.GetString(22336);
            this.lblIntallPortInfo.Size = new Size(35, 13);
            this.lblIntallPortInfo.TabIndex = 6;
            this.lblIntallPortInfo.Text = ResourceStrings.StringLookup.GetString(22374);

            this.rbManul.AutoSize = true;
            this.rbManul.Location = new Point(13, 63);
            this.rbManul.Name = ResourceStrings.StringLookup.GetString(22390);
            this.rbManul.Size = new Size(108, 17);
            this.rbManul.TabIndex = 8;
            this.rbManul.Text = ResourceStrings.StringLookup.GetString(22408);
            this.rbManul.UseVisualStyleBackColor = true;
            this.rbManul.CheckedChanged += new System.EventHandler(this.rbManul_CheckedChanged);

            this.btnStop.Enabled = false;
            this.btnStop.Location = new Point(302, 140);
            this.btnStop.Name = ResourceStrings.StringLookup.GetString(22448);
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.TabIndex = 21;
            this.btnStop.Text = ResourceStrings.StringLookup.GetString(22466);
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

            this.btnStart.Enabled = false;
            this.btnStart.Location = new Point(220, 140);
            this.btnStart.Name = ResourceStrings.StringLookup.GetString(22478);
            this.btnStart.Size = new Size(75, 23);
            this.btnStart.TabIndex = 20;
            this.btnStart.Text = ResourceStrings.StringLookup.GetString(22498);
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);

            this.tbStatus.BorderStyle = BorderStyle.None;
            this.tbStatus.Enabled = false;
            this.tbStatus.Location = new Point(133, 142);
            this.tbStatus.Name = ResourceStrings.StringLookup.GetString(22512);
            this.tbStatus.Size = new Size(271, 13);
            this.tbStatus.TabIndex = 19;
            this.tbStatus.Visible = false;

            this.tbDisplayName.BorderStyle = BorderStyle.None;
            this.tbDisplayName.Enabled = false;
            this.tbDisplayName.Location = new Point(133, 88);
            this.tbDisplayName.Name = ResourceStrings.StringLookup.GetString(22532);
            this.tbDisplayName.Size = new Size(271, 13);
            this.tbDisplayName.TabIndex = 18;
            this.tbDisplayName.Visible = false;

            this.tbServiceName.BorderStyle = BorderStyle.None;
            this.tbServiceName.Enabled = false;
            this.tbServiceName.Location = new Point(133, 39);
            this.tbServiceName.Name = ResourceStrings.StringLookup.GetString(22562);
            this.tbServiceName.Size = new Size(271, 13);
            this.tbServiceName.TabIndex = 13;
            this.tbServiceName.Visible = false;

            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new Font(ResourceStrings.StringLookup.GetString(22592), 8.25f, FontStyle.Bold);
            this.lblStatus.Location = new Point(130, 145);
            this.lblStatus.Name = ResourceStrings.StringLookup.GetString(22636);
            this.lblStatus.Size = new Size(48, 13);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = ResourceStrings.StringLookup.GetString(22658);

            this.lblDisplayName.Location = new Point(130, 91);
            this.lblDisplayName.Name = ResourceStrings.StringLookup.GetString(22676);
            this.lblDisplayName.Size = new Size(291, 13);
            this.lblDisplayName.TabIndex = 15;
            this.lblDisplayName.Text = ResourceStrings.StringLookup.GetString(22708);

            this.pnlAfterInstall.Controls.Add(this.btnInstalledPortAvailability);
            this.pnlAfterInstall.Controls.Add(this.lblInstalledPortInfo);
            this.pnlAfterInstall.Controls.Add(this.tbPort);
            this.pnlAfterInstall.Controls.Add(this.label6);
            this.pnlAfterInstall.Location = new Point(22, 188);
            this.pnlAfterInstall.Name = ResourceStrings.StringLookup.GetString(22770);
            this.pnlAfterInstall.Size = new Size(386, 69);
            this.pnlAfterInstall.TabIndex = 13;
            this.pnlAfterInstall.Visible = false;

            this.btnInstalledPortAvailability.Location = new Point(264, 7);
            this.btnInstalledPortAvailability.Name = ResourceStrings.StringLookup.GetString(22804);
            this.btnInstalledPortAvailability.Size = new Size(118, 23);
            this.btnInstalledPortAvailability.TabIndex = 13;
            this.btnInstalledPortAvailability.Text = ResourceStrings.StringLookup.GetString(22864);
            this.btnInstalledPortAvailability.UseVisualStyleBackColor = true;
            this.btnInstalledPortAvailability.Click += new System.EventHandler(this.btnInstalledPortAvailability_Click);

            this.lblInstalledPortInfo.AutoSize = true;
            this.lblInstalledPortInfo.Location = new Point(108, 46);
            this.lblInstalledPortInfo.Name = ResourceStrings.StringLookup.GetString(22904);
            this.lblInstalledPortInfo.Size = new Size(35, 13);
            this.lblInstalledPortInfo.TabIndex = 7;
            this.lblInstalledPortInfo.Text = ResourceStrings.StringLookup.GetString(22948);

            this.tbPort.Location = new Point(111, 9);
            this.tbPort.Name = ResourceStrings.StringLookup.GetString(22964);
            this.tbPort.Size = new Size(147, 20);
            this.tbPort.TabIndex = 6;
            this.tbPort.TextChanged += new System.EventHandler(this.tbPort_TextChanged);
            this.tbPort.KeyPress += new KeyPressEventHandler(this.tbPort_KeyPress);

            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 12);
            this.label6.Name = ResourceStrings.StringLookup.GetString(22980);
            this.label6.Size = new Size(26, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = ResourceStrings.StringLookup.GetString(22996);

            this.label5.AutoSize = true;
            this.label5.Location = new Point(28, 145);
            this.label5.Name = ResourceStrings.StringLookup.GetString(23008);
            this.label5.Size = new Size(37, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = ResourceStrings.StringLookup.GetString(23024);

            this.label3.AutoSize = true;
            this.label3.Location = new Point(28, 91);
            this.label3.Name = ResourceStrings.StringLookup.GetString(23040);
            this.label3.Size = new Size(70, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = ResourceStrings.StringLookup.GetString(23056);

            this.lblServiceName.Location = new Point(130, 42);
            this.lblServiceName.Name = ResourceStrings.StringLookup.GetString(23084);
            this.lblServiceName.Size = new Size(291, 13);
            this.lblServiceName.TabIndex = 1;
            this.lblServiceName.Text = ResourceStrings.StringLookup.GetString(23116);

            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 42);
            this.label1.Name = ResourceStrings.StringLookup.GetString(23162);
            this.label1.Size = new Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = ResourceStrings.StringLookup.GetString(23178);

            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnReStart);
            this.pnlFooter.Location = new Point(104, 307);
            this.pnlFooter.Name = ResourceStrings.StringLookup.GetString(23206);
            this.pnlFooter.Size = new Size(436, 110);
            this.pnlFooter.TabIndex = 2;

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(325, 3);
            this.btnCancel.Name = ResourceStrings.StringLookup.GetString(23228);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = ResourceStrings.StringLookup.GetString(23250);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.btnReStart.Location = new Point(244, 3);
            this.btnReStart.Name = ResourceStrings.StringLookup.GetString(23266);
            this.btnReStart.Size = new Size(75, 23);
            this.btnReStart.TabIndex = 9;
            this.btnReStart.Text = ResourceStrings.StringLookup.GetString(23290);
            this.btnReStart.UseVisualStyleBackColor = true;
            this.btnReStart.Click += new System.EventHandler(this.btnReStart_Click);

            this.lblSliter.AutoSize = true;
            this.lblSliter.Dock = DockStyle.Fill;
            this.lblSliter.Location = new Point(101, 304);
            this.lblSliter.Margin = new Padding(0);
            this.lblSliter.Name = ResourceStrings.StringLookup.GetString(23308);
            this.lblSliter.Size = new Size(442, 1);
            this.lblSliter.TabIndex = 3;
            this.lblSliter.Text = ResourceStrings.StringLookup.GetString(23330);
            this.lblSliter.Visible = false;

            this.lblServiceInfo.AutoSize = true;
            this.lblServiceInfo.Dock = DockStyle.Fill;
            this.lblServiceInfo.Font = new Font(ResourceStrings.StringLookup.GetString(23336), 8.25f, FontStyle.Italic);
            this.lblServiceInfo.ForeColor = GetServiceInfoForeColor();
            this.lblServiceInfo.Location = new Point(104, 431);
            this.lblServiceInfo.Name = ResourceStrings.StringLookup.GetString(23380);
            this.lblServiceInfo.Size = new Size(436, 35);
            this.lblServiceInfo.TabIndex = 11;
            this.lblServiceInfo.Text = ResourceStrings.StringLookup.GetString(23412);
            this.lblServiceInfo.TextAlign = ContentAlignment.MiddleLeft;

            this.bgwRestart.DoWork += new DoWorkEventHandler(this.bgwRestart_DoWork);
            this.bgwRestart.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwRestart_RunWorkerCompleted);

            this.bgwPortAvailability.DoWork += new DoWorkEventHandler(this.bgwPortAvailability_DoWork);
            this.bgwPortAvailability.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwPortAvailability_RunWorkerCompleted);

            this.tcContainer.Controls.Add(this.tpServiceControl);
            this.tcContainer.Controls.Add(this.tpScopeConfig);
            this.tcContainer.Controls.Add(this.tbDBConfig);
            this.tcContainer.DisplayStyleProvider.BorderColor = GetTabBorderColor();
            this.tcContainer.DisplayStyleProvider.BorderColorHot = GetTabBorderColor();
            this.tcContainer.DisplayStyleProvider.BorderColorSelected = Color.FromArgb(132, 130, 132);
            this.tcContainer.DisplayStyleProvider.CloserColor = GetTabCloserColor();
            this.tcContainer.DisplayStyleProvider.FocusTrack = true;
            this.tcContainer.DisplayStyleProvider.HotTrack = true;
            this.tcContainer.DisplayStyleProvider.ImageAlign = ContentAlignment.MiddleLeft;
            this.tcContainer.DisplayStyleProvider.Opacity = 1f;
            this.tcContainer.DisplayStyleProvider.Overlap = 0;
            this.tcContainer.DisplayStyleProvider.Padding = new Point(6, 3);
            this.tcContainer.DisplayStyleProvider.Radius = 2;
            this.tcContainer.DisplayStyleProvider.ShowTabCloser = false;
            this.tcContainer.DisplayStyleProvider.TextColor = GetTabTextColor();
            this.tcContainer.DisplayStyleProvider.TextColorDisabled = GetTabBorderColor();
            this.tcContainer.DisplayStyleProvider.TextColorSelected = GetTabTextColor();
            this.tcContainer.Dock = DockStyle.Fill;
            this.tcContainer.HotTrack = true;
            this.tcContainer.Location = new Point(3, 23);
            this.tcContainer.Name = ResourceStrings.StringLookup.GetString(23532);
            this.tcContainer.SelectedIndex = 0;
            this.tcContainer.Size = new Size(659, 499);
            this.tcContainer.TabIndex = 1;

            this.tpServiceControl.BackColor = GetTabPageBackColor();
            this.tpServiceControl.Controls.Add(this.tlpMain);
            this.tpServiceControl.Location = new Point(4, 23);
            this.tpServiceControl.Name = ResourceStrings.StringLookup.GetString(23558);
            this.tpServiceControl.Padding = new Padding(3);
            this.tpServiceControl.Size = new Size(651, 472);
            this.tpServiceControl.TabIndex = 0;
            this.tpServiceControl.Text = ResourceStrings.StringLookup.GetString(23594);

            this.tpScopeConfig.BackColor = GetTabPageBackColor();
            this.tpScopeConfig.Controls.Add(this.formNewDomain1);
            this.tpScopeConfig.Location = new Point(4, 23);
            this.tpScopeConfig.Name = ResourceStrings.StringLookup.GetString(23642);
            this.tpScopeConfig.Padding = new Padding(3);
            this.tpScopeConfig.Size = new Size(651, 472);
            this.tpScopeConfig.TabIndex = 2;
            this.tpScopeConfig.Text = ResourceStrings.StringLookup.GetString(23672);

            this.tbDBConfig.BackColor = GetTabPageBackColor();
            this.tbDBConfig.Controls.Add(this.ucdbConfiguration1);
            this.tbDBConfig.Location = new Point(4, 23);
            this.tbDBConfig.Name = ResourceStrings.StringLookup.GetString(23714);
            this.tbDBConfig.Padding = new Padding(3);
            this.tbDBConfig.Size = new Size(651, 472);
            this.tbDBConfig.TabIndex = 1;
            this.tbDBConfig.Text = ResourceStrings.StringLookup.GetString(23738);

            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.lnkReportConsole, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tcContainer, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.pnlLastFooter, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.pnlHeader, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMainInfo, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = ResourceStrings.StringLookup.GetString(23786);
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel1.Size = new Size(665, 555);
            this.tableLayoutPanel1.TabIndex = 2;

            this.pnlLastFooter.Controls.Add(this.btMainCancel);
            this.pnlLastFooter.Controls.Add(this.btnNext);
            this.pnlLastFooter.Dock = DockStyle.Right;
            this.pnlLastFooter.Location = new Point(413, 528);
            this.pnlLastFooter.Name = ResourceStrings.StringLookup.GetString(23824);
            this.pnlLastFooter.Size = new Size(249, 24);
            this.pnlLastFooter.TabIndex = 2;

            this.btMainCancel.Dock = DockStyle.Right;
            this.btMainCancel.Location = new Point(99, 0);
            this.btMainCancel.Name = ResourceStrings.StringLookup.GetString(23854);
            this.btMainCancel.Size = new Size(75, 24);
            this.btMainCancel.TabIndex = 1;
            this.btMainCancel.Text = ResourceStrings.StringLookup.GetString(23882);
            this.btMainCancel.UseVisualStyleBackColor = true;
            this.btMainCancel.Click += new System.EventHandler(this.btMainCancel_Click);

            this.btnNext.Dock = DockStyle.Right;
            this.btnNext.Location = new Point(174, 0);
            this.btnNext.Name = ResourceStrings.StringLookup.GetString(23896);
            this.btnNext.Size = new Size(75, 24);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = ResourceStrings.StringLookup.GetString(23914);
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);

            this.pnlHeader.Controls.Add(this.rbScope);
            this.pnlHeader.Controls.Add(this.rbDatabase);
            this.pnlHeader.Controls.Add(this.rbService);
            this.pnlHeader.Dock = DockStyle.Fill;
            this.pnlHeader.Location = new Point(0, 20);
            this.pnlHeader.Margin = new Padding(0);
            this.pnlHeader.Name = ResourceStrings.StringLookup.GetString(23926);
            this.pnlHeader.Size = new Size(665, 1);
            this.pnlHeader.TabIndex = 3;
            this.pnlHeader.Visible = false;

            this.rbScope.Appearance = Appearance.Button;
            this.rbScope.BackColor = GetModeButtonBackColor();
            this.rbScope.Enabled = false;
            this.rbScope.FlatStyle = FlatStyle.Flat;
            this.rbScope.Location = new Point(130, 0);
            this.rbScope.Name = ResourceStrings.StringLookup.GetString(23948);
            this.rbScope.Size = new Size(132, 30);
            this.rbScope.TabIndex = 2;
            this.rbScope.TabStop = true;
            this.rbScope.Text = ResourceStrings.StringLookup.GetString(23966);
            this.rbScope.TextAlign = ContentAlignment.MiddleCenter;
            this.rbScope.UseVisualStyleBackColor = false;

            this.rbDatabase.Appearance = Appearance.Button;
            this.rbDatabase.BackColor = GetModeButtonBackColor();
            this.rbDatabase.Enabled = false;
            this.rbDatabase.FlatStyle = FlatStyle.Flat;
            this.rbDatabase.Location = new Point(260, 0);
            this.rbDatabase.Name = ResourceStrings.StringLookup.GetString(24008);
            this.rbDatabase.Size = new Size(185, 30);
            this.rbDatabase.TabIndex = 1;
            this.rbDatabase.TabStop = true;
            this.rbDatabase.Text = ResourceStrings.StringLookup.GetString(24032);
            this.rbDatabase.TextAlign = ContentAlignment.MiddleCenter;
            this.rbDatabase.UseVisualStyleBackColor = false;

            this.rbService.Appearance = Appearance.Button;
            this.rbService.BackColor = GetModeButtonBackColor();
            this.rbService.Enabled = false;
            this.rbService.FlatStyle = FlatStyle.Flat;
            this.rbService.Location = new Point(2, 0);
            this.rbService.Name = ResourceStrings.StringLookup.GetString(24080);
            this.rbService.Size = new Size(132, 30);
            this.rbService.TabIndex = 0;
            this.rbService.TabStop = true;
            this.rbService.Text = ResourceStrings.StringLookup.GetString(24102);
            this.rbService.TextAlign = ContentAlignment.MiddleCenter;
            this.rbService.UseVisualStyleBackColor = false;

            this.lblMainInfo.AutoSize = true;
            this.lblMainInfo.Dock = DockStyle.Fill;
            this.lblMainInfo.Font = new Font(ResourceStrings.StringLookup.GetString(24148), 9f, FontStyle.Bold);
            this.lblMainInfo.ForeColor = GetMainInfoForeColor();
            this.lblMainInfo.Location = new Point(3, 20);
            this.lblMainInfo.Name = ResourceStrings.StringLookup.GetString(24192);
            this.lblMainInfo.Size = new Size(659, 1);
            this.lblMainInfo.TabIndex = 4;
            this.lblMainInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMainInfo.Visible = false;

            this.bgwDbInst.DoWork += new DoWorkEventHandler(this.bgwDbInst_DoWork);
            this.bgwDbInst.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDbInst_RunWorkerCompleted);

            this.bgwScope.DoWork += new DoWorkEventHandler(this.bgwScope_DoWork);
            this.bgwScope.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwScope_RunWorkerCompleted);

            this.bgwLoad.DoWork += new DoWorkEventHandler(this.bgwLoad_DoWork);
            this.bgwLoad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwLoad_RunWorkerCompleted);

            this.formNewDomain1.Location = new Point(-4, 3);
            this.formNewDomain1.Name = ResourceStrings.StringLookup.GetString(24218);
            this.formNewDomain1.Size = new Size(545, 288);
            this.formNewDomain1.TabIndex = 0;

            this.ucdbConfiguration1.AutoSize = true;
            this.ucdbConfiguration1.Dock = DockStyle.Fill;
            this.ucdbConfiguration1.Font = new Font(ResourceStrings.StringLookup.GetString(24250), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.ucdbConfiguration1.Location = new Point(3, 3);
            this.ucdbConfiguration1.Margin = new Padding(0);
            this.ucdbConfiguration1.Name = ResourceStrings.StringLookup.GetString(24294);
            this.ucdbConfiguration1.Size = new Size(645, 466);
            this.ucdbConfiguration1.TabIndex = 0;

            this.lnkReportConsole.AutoSize = true;
            this.lnkReportConsole.Dock = DockStyle.Right;
            this.lnkReportConsole.Font = new Font(ResourceStrings.StringLookup.GetString(24334), 9f, FontStyle.Bold);
            this.lnkReportConsole.Location = new Point(473, 0);
            this.lnkReportConsole.Name = ResourceStrings.StringLookup.GetString(24378);
            this.lnkReportConsole.Size = new Size(189, 20);
            this.lnkReportConsole.TabIndex = 23;
            this.lnkReportConsole.TabStop = true;
            this.lnkReportConsole.Text = ResourceStrings.StringLookup.GetString(24414);
            this.lnkReportConsole.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkReportConsole_LinkClicked);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(665, 555);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings.StringLookup.GetString(24474);
            this.Text = ResourceStrings.StringLookup.GetString(24488);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.pnlInstall.ResumeLayout(false);
            this.pnlInstall.PerformLayout();
            this.pnlAfterInstall.ResumeLayout(false);
            this.pnlAfterInstall.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.tcContainer.ResumeLayout(false);
            this.tpServiceControl.ResumeLayout(false);
            this.tpScopeConfig.ResumeLayout(false);
            this.tbDBConfig.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlLastFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
