namespace ADAuditReports
{
    partial class formMain : ValriRix.FormBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.headerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.ClassicModeRadio = new System.Windows.Forms.RadioButton();
            this.StatusLink = new System.Windows.Forms.LinkLabel();
            this.helpRadio = new System.Windows.Forms.RadioButton();
            this.ReportModeRadio = new System.Windows.Forms.RadioButton();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.bindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.navSeparatorOne = new System.Windows.Forms.ToolStripSeparator();
            this.positionLabel = new System.Windows.Forms.ToolStripLabel();
            this.StatusLabel = new System.Windows.Forms.ToolStripLabel();
            this.navSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
            this.totalLabel = new System.Windows.Forms.ToolStripLabel();
            this.domainButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ThemeDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolbarSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.configurationsRadio = new System.Windows.Forms.RadioButton();
            this.GridModeRadio = new System.Windows.Forms.RadioButton();
            this.statusLabel = new System.Windows.Forms.Label();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.settingsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.contentPanel2 = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.loadWorker = new System.ComponentModel.BackgroundWorker();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.helpTips = new System.Windows.Forms.ToolTip(this.components);
            this.exportWorker = new System.ComponentModel.BackgroundWorker();
            this.headerLayout.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
            this.bindingNavigator.SuspendLayout();
            this.settingsLayout.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.buttonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerLayout
            // 
            this.headerLayout.ColumnCount = 1;
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.Controls.Add(this.HeaderPanel, 0, 0);
            this.headerLayout.Controls.Add(this.statusLabel, 0, 1);
            this.headerLayout.Controls.Add(this.contentPanel, 0, 2);
            this.headerLayout.Controls.Add(this.settingsLayout, 0, 3);
            this.headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLayout.Margin = new System.Windows.Forms.Padding(0);
            this.headerLayout.Name = ResourceLookup.StringTable.GetString(43166);
            this.headerLayout.RowCount = 4;
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.Size = new System.Drawing.Size(1338, 472);
            this.headerLayout.TabIndex = 0;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.ClassicModeRadio);
            this.HeaderPanel.Controls.Add(this.StatusLink);
            this.HeaderPanel.Controls.Add(this.helpRadio);
            this.HeaderPanel.Controls.Add(this.ReportModeRadio);
            this.HeaderPanel.Controls.Add(this.headerPanel);
            this.HeaderPanel.Controls.Add(this.configurationsRadio);
            this.HeaderPanel.Controls.Add(this.GridModeRadio);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(0);
            this.HeaderPanel.Name = ResourceLookup.StringTable.GetString(43184);
            this.HeaderPanel.Size = new System.Drawing.Size(1338, 1);
            this.HeaderPanel.TabIndex = 0;
            this.HeaderPanel.Tag = "";
            // 
            // ClassicModeRadio
            // 
            this.ClassicModeRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.ClassicModeRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ClassicModeRadio.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(43206), 8.25F, System.Drawing.FontStyle.Bold);
            this.ClassicModeRadio.Location = new System.Drawing.Point(8, -5);
            this.ClassicModeRadio.Name = ResourceLookup.StringTable.GetString(43250);
            this.ClassicModeRadio.Size = new System.Drawing.Size(94, 39);
            this.ClassicModeRadio.TabIndex = 0;
            this.ClassicModeRadio.Tag = ResourceLookup.StringTable.GetString(43270);
            this.ClassicModeRadio.Text = ResourceLookup.StringTable.GetString(43276);
            this.ClassicModeRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClassicModeRadio.UseVisualStyleBackColor = true;
            this.ClassicModeRadio.CheckedChanged += new System.EventHandler(this.ShowHomePage);
            // 
            // StatusLink
            // 
            this.StatusLink.ForeColor = System.Drawing.Color.Red;
            this.StatusLink.LinkArea = new System.Windows.Forms.LinkArea(90, 72);
            this.StatusLink.Location = new System.Drawing.Point(420, -1);
            this.StatusLink.Name = ResourceLookup.StringTable.GetString(43294);
            this.StatusLink.Size = new System.Drawing.Size(442, 31);
            this.StatusLink.TabIndex = 5;
            this.StatusLink.TabStop = true;
            this.StatusLink.Text = ResourceLookup.StringTable.GetString(43324);
            this.StatusLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusLink.UseCompatibleTextRendering = true;
            this.StatusLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHelpLinkClicked);
            // 
            // helpRadio
            // 
            this.helpRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.helpRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.helpRadio.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(43652), 8.25F, System.Drawing.FontStyle.Bold);
            this.helpRadio.Location = new System.Drawing.Point(357, -4);
            this.helpRadio.Name = ResourceLookup.StringTable.GetString(43696);
            this.helpRadio.Size = new System.Drawing.Size(59, 38);
            this.helpRadio.TabIndex = 4;
            this.helpRadio.Tag = ResourceLookup.StringTable.GetString(43716);
            this.helpRadio.Text = ResourceLookup.StringTable.GetString(43722);
            this.helpRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.helpRadio.UseVisualStyleBackColor = true;
            this.helpRadio.CheckedChanged += new System.EventHandler(this.ShowHelp);
            // 
            // ReportModeRadio
            // 
            this.ReportModeRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.ReportModeRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReportModeRadio.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(43734), 8.25F, System.Drawing.FontStyle.Bold);
            this.ReportModeRadio.Location = new System.Drawing.Point(242, -3);
            this.ReportModeRadio.Name = ResourceLookup.StringTable.GetString(43778);
            this.ReportModeRadio.Size = new System.Drawing.Size(109, 38);
            this.ReportModeRadio.TabIndex = 3;
            this.ReportModeRadio.Tag = ResourceLookup.StringTable.GetString(43814);
            this.ReportModeRadio.Text = ResourceLookup.StringTable.GetString(43820);
            this.ReportModeRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ReportModeRadio.UseVisualStyleBackColor = true;
            this.ReportModeRadio.CheckedChanged += new System.EventHandler(this.ShowRegisteredLicenses);
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.bindingNavigator);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.headerPanel.Location = new System.Drawing.Point(895, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerPanel.Name = ResourceLookup.StringTable.GetString(43848);
            this.headerPanel.Size = new System.Drawing.Size(443, 1);
            this.headerPanel.TabIndex = 2;
            // 
            // bindingNavigator
            // 
            this.bindingNavigator.AddNewItem = null;
            this.bindingNavigator.CountItem = null;
            this.bindingNavigator.DeleteItem = null;
            this.bindingNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bindingNavigator.GripMargin = new System.Windows.Forms.Padding(0);
            this.bindingNavigator.ImageScalingSize = new System.Drawing.Size(5, 5);
            this.bindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.navSeparatorOne,
            this.positionLabel,
            this.StatusLabel,
            this.navSeparatorTwo,
            this.totalLabel,
            this.domainButton,
            this.menuSeparator,
            this.ThemeDropDown,
            this.toolbarSeparator});
            this.bindingNavigator.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.bindingNavigator.Location = new System.Drawing.Point(0, 0);
            this.bindingNavigator.MoveFirstItem = null;
            this.bindingNavigator.MoveLastItem = null;
            this.bindingNavigator.MoveNextItem = null;
            this.bindingNavigator.MovePreviousItem = null;
            this.bindingNavigator.Name = ResourceLookup.StringTable.GetString(43864);
            this.bindingNavigator.Padding = new System.Windows.Forms.Padding(0, 0, 1, 5);
            this.bindingNavigator.PositionItem = null;
            this.bindingNavigator.Size = new System.Drawing.Size(443, 1);
            this.bindingNavigator.TabIndex = 0;
            this.bindingNavigator.Tag = ResourceLookup.StringTable.GetString(43890);
            this.bindingNavigator.Text = ResourceLookup.StringTable.GetString(43896);
            // 
            // navSeparatorOne
            // 
            this.navSeparatorOne.Name = ResourceLookup.StringTable.GetString(43934);
            this.navSeparatorOne.Size = new System.Drawing.Size(6, 23);
            // 
            // positionLabel
            // 
            this.positionLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.positionLabel.Name = ResourceLookup.StringTable.GetString(43976);
            this.positionLabel.Size = new System.Drawing.Size(83, 13);
            this.positionLabel.Text = ResourceLookup.StringTable.GetString(44010);
            this.positionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(44046), 8.25F, System.Drawing.FontStyle.Bold);
            this.StatusLabel.ForeColor = System.Drawing.Color.Peru;
            this.StatusLabel.Name = ResourceLookup.StringTable.GetString(44062);
            this.StatusLabel.Size = new System.Drawing.Size(34, 13);
            this.StatusLabel.Text = ResourceLookup.StringTable.GetString(44090);
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // navSeparatorTwo
            // 
            this.navSeparatorTwo.AutoSize = false;
            this.navSeparatorTwo.Name = ResourceLookup.StringTable.GetString(44104);
            this.navSeparatorTwo.Size = new System.Drawing.Size(6, 20);
            // 
            // totalLabel
            // 
            this.totalLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.totalLabel.Name = ResourceLookup.StringTable.GetString(44146);
            this.totalLabel.Size = new System.Drawing.Size(52, 13);
            this.totalLabel.Text = ResourceLookup.StringTable.GetString(44180);
            this.totalLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // domainButton
            // 
            this.domainButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.domainButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceLookup.StringTable.GetString(44202))));
            this.domainButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.domainButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.domainButton.Name = ResourceLookup.StringTable.GetString(44238);
            this.domainButton.Size = new System.Drawing.Size(13, 4);
            this.domainButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.domainButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnDomainSelected);
            // 
            // menuSeparator
            // 
            this.menuSeparator.AutoSize = false;
            this.menuSeparator.Name = ResourceLookup.StringTable.GetString(44262);
            this.menuSeparator.Size = new System.Drawing.Size(6, 20);
            // 
            // ThemeDropDown
            // 
            this.ThemeDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ThemeDropDown.Image = ((System.Drawing.Image)(resources.GetObject(ResourceLookup.StringTable.GetString(44304))));
            this.ThemeDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ThemeDropDown.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.ThemeDropDown.Name = ResourceLookup.StringTable.GetString(44336);
            this.ThemeDropDown.Size = new System.Drawing.Size(91, 17);
            this.ThemeDropDown.Text = ResourceLookup.StringTable.GetString(44356);
            this.ThemeDropDown.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnThemeSelected);
            // 
            // toolbarSeparator
            // 
            this.toolbarSeparator.AutoSize = false;
            this.toolbarSeparator.Name = ResourceLookup.StringTable.GetString(44386);
            this.toolbarSeparator.Size = new System.Drawing.Size(6, 20);
            // 
            // configurationsRadio
            // 
            this.configurationsRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.configurationsRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.configurationsRadio.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(44428), 8.25F, System.Drawing.FontStyle.Bold);
            this.configurationsRadio.Location = new System.Drawing.Point(107, -3);
            this.configurationsRadio.Name = ResourceLookup.StringTable.GetString(44472);
            this.configurationsRadio.Size = new System.Drawing.Size(129, 38);
            this.configurationsRadio.TabIndex = 1;
            this.configurationsRadio.Tag = ResourceLookup.StringTable.GetString(44496);
            this.configurationsRadio.Text = ResourceLookup.StringTable.GetString(44502);
            this.configurationsRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.configurationsRadio.UseVisualStyleBackColor = true;
            this.configurationsRadio.CheckedChanged += new System.EventHandler(this.ShowConfigurations);
            // 
            // GridModeRadio
            // 
            this.GridModeRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.GridModeRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GridModeRadio.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(44534), 8.25F, System.Drawing.FontStyle.Bold);
            this.GridModeRadio.Location = new System.Drawing.Point(7, -3);
            this.GridModeRadio.Name = ResourceLookup.StringTable.GetString(44578);
            this.GridModeRadio.Size = new System.Drawing.Size(94, 39);
            this.GridModeRadio.TabIndex = 1;
            this.GridModeRadio.Tag = ResourceLookup.StringTable.GetString(44604);
            this.GridModeRadio.Text = ResourceLookup.StringTable.GetString(44610);
            this.GridModeRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GridModeRadio.UseVisualStyleBackColor = true;
            this.GridModeRadio.CheckedChanged += new System.EventHandler(this.ShowReports);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Location = new System.Drawing.Point(0, 0);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(0);
            this.statusLabel.Name = ResourceLookup.StringTable.GetString(44628);
            this.statusLabel.Size = new System.Drawing.Size(1338, 1);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Tag = ResourceLookup.StringTable.GetString(44644);
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel.Name = ResourceLookup.StringTable.GetString(44650);
            this.contentPanel.Size = new System.Drawing.Size(1338, 1);
            this.contentPanel.TabIndex = 2;
            // 
            // settingsLayout
            // 
            this.settingsLayout.ColumnCount = 3;
            this.settingsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.settingsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1096F));
            this.settingsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.settingsLayout.Controls.Add(this.contentPanel2, 1, 3);
            this.settingsLayout.Controls.Add(this.titleLabel, 0, 0);
            this.settingsLayout.Controls.Add(this.dateLabel, 0, 1);
            this.settingsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsLayout.Location = new System.Drawing.Point(0, 0);
            this.settingsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.settingsLayout.Name = ResourceLookup.StringTable.GetString(44678);
            this.settingsLayout.RowCount = 4;
            this.settingsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.settingsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.settingsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.settingsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsLayout.Size = new System.Drawing.Size(1338, 472);
            this.settingsLayout.TabIndex = 3;
            // 
            // contentPanel2
            // 
            this.contentPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel2.Location = new System.Drawing.Point(121, 87);
            this.contentPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentPanel2.Name = ResourceLookup.StringTable.GetString(44706);
            this.contentPanel2.Size = new System.Drawing.Size(1096, 385);
            this.contentPanel2.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.settingsLayout.SetColumnSpan(this.titleLabel, 3);
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(44734), 18F);
            this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.titleLabel.Location = new System.Drawing.Point(3, 0);
            this.titleLabel.Name = ResourceLookup.StringTable.GetString(44778);
            this.titleLabel.Padding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.titleLabel.Size = new System.Drawing.Size(1332, 62);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = ResourceLookup.StringTable.GetString(44800);
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.settingsLayout.SetColumnSpan(this.dateLabel, 3);
            this.dateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateLabel.Location = new System.Drawing.Point(0, 62);
            this.dateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.dateLabel.Name = ResourceLookup.StringTable.GetString(44856);
            this.dateLabel.Size = new System.Drawing.Size(1338, 5);
            this.dateLabel.TabIndex = 2;
            this.dateLabel.Tag = ResourceLookup.StringTable.GetString(44872);
            // 
            // loadWorker
            // 
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnLoadWork);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadCompleted);
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.headerLayout, 0, 0);
            this.mainLayout.Controls.Add(this.buttonLayout, 0, 1);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.mainLayout.Name = ResourceLookup.StringTable.GetString(44878);
            this.mainLayout.RowCount = 2;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.mainLayout.Size = new System.Drawing.Size(1338, 472);
            this.mainLayout.TabIndex = 1;
            // 
            // buttonLayout
            // 
            this.buttonLayout.ColumnCount = 3;
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 578F));
            this.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.buttonLayout.Controls.Add(this.footerPanel, 0, 4);
            this.buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLayout.Location = new System.Drawing.Point(0, 472);
            this.buttonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLayout.Name = ResourceLookup.StringTable.GetString(44904);
            this.buttonLayout.RowCount = 1;
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.buttonLayout.Size = new System.Drawing.Size(1338, 1);
            this.buttonLayout.TabIndex = 1;
            // 
            // footerPanel
            // 
            this.footerPanel.Location = new System.Drawing.Point(0, -19);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.footerPanel.Name = ResourceLookup.StringTable.GetString(44942);
            this.footerPanel.Size = new System.Drawing.Size(352, 1);
            this.footerPanel.TabIndex = 0;
            // 
            // exportWorker
            // 
            this.exportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DownloadInBackground);
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1338, 472);
            this.Controls.Add(this.mainLayout);
            this.MinimumSize = new System.Drawing.Size(1346, 499);
            this.Name = ResourceLookup.StringTable.GetString(44966);
            this.Text = ResourceLookup.StringTable.GetString(44986);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.StartBackgroundLoad);
            this.Shown += new System.EventHandler(this.InitializeAppearance);
            this.headerLayout.ResumeLayout(false);
            this.headerLayout.PerformLayout();
            this.HeaderPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
            this.bindingNavigator.ResumeLayout(false);
            this.bindingNavigator.PerformLayout();
            this.settingsLayout.ResumeLayout(false);
            this.settingsLayout.PerformLayout();
            this.mainLayout.ResumeLayout(false);
            this.buttonLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
