namespace ADAuditReports
{
    public partial class UCReports : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCReports));
			this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.filterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.reportGrid = new System.Windows.Forms.DataGridView();
			this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.reportColumnThree = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.domainColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.reportColumnFive = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lastLogonColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.countLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.toolbarLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.filterNavigator = new System.Windows.Forms.BindingNavigator(this.components);
			this.topLabel = new System.Windows.Forms.ToolStripLabel();
			this.exportButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.searchBox = new System.Windows.Forms.ToolStripTextBox();
			this.searchButton = new System.Windows.Forms.ToolStripButton();
			this.topSeparatorOne = new System.Windows.Forms.ToolStripSeparator();
			this.pageLabel = new System.Windows.Forms.ToolStripLabel();
			this.dateRangeButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.topFirstItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topExportExcelItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topPrintItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topEmailItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topSaveItem = new System.Windows.Forms.ToolStripMenuItem();
			this.topSeparatorTwo = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
			this.bottomOptionsButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.bottomItemOne = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomItemTwo = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomItemThree = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomItemFour = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomItemFive = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.bottomLabel = new System.Windows.Forms.ToolStripLabel();
			this.bottomFormatButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.bottomSortButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.bottomSortAscItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomSortDescItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomGroupItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomFilterItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomColumnsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomResetItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomSearchTextBox = new System.Windows.Forms.ToolStripTextBox();
			this.actionButton = new System.Windows.Forms.ToolStripButton();
			this.bottomCancelButton = new System.Windows.Forms.ToolStripButton();
			this.dataWorker = new System.ComponentModel.BackgroundWorker();
			this.exportWorker = new System.ComponentModel.BackgroundWorker();
			this.emailWorker = new System.ComponentModel.BackgroundWorker();
			this.loadWorker = new System.ComponentModel.BackgroundWorker();
			this.exportWorker2 = new System.ComponentModel.BackgroundWorker();
			this.mainLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.filterLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.reportGrid)).BeginInit();
			this.toolbarLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.filterNavigator)).BeginInit();
			this.filterNavigator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).BeginInit();
			this.bindingNavigator.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainLayoutPanel
			// 
			this.mainLayoutPanel.ColumnCount = 1;
			this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainLayoutPanel.Controls.Add(this.splitContainer, 0, 0);
			this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.mainLayoutPanel.Name = ResourceLookup.StringTable.GetString(27006);
			this.mainLayoutPanel.RowCount = 1;
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.mainLayoutPanel.Size = new System.Drawing.Size(1179, 431);
			this.mainLayoutPanel.TabIndex = 0;
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer.Name = ResourceLookup.StringTable.GetString(27024);
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.AutoScroll = true;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.filterLayoutPanel);
			this.splitContainer.Size = new System.Drawing.Size(1179, 431);
			this.splitContainer.SplitterDistance = 201;
			this.splitContainer.TabIndex = 1;
			// 
			// filterLayoutPanel
			// 
			this.filterLayoutPanel.ColumnCount = 1;
			this.filterLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.filterLayoutPanel.Controls.Add(this.reportGrid, 0, 2);
			this.filterLayoutPanel.Controls.Add(this.countLabel, 0, 3);
			this.filterLayoutPanel.Controls.Add(this.statusLabel, 0, 0);
			this.filterLayoutPanel.Controls.Add(this.toolbarLayoutPanel, 0, 1);
			this.filterLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filterLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.filterLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.filterLayoutPanel.Name = ResourceLookup.StringTable.GetString(27040);
			this.filterLayoutPanel.RowCount = 4;
			this.filterLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.filterLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.filterLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.filterLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.filterLayoutPanel.Size = new System.Drawing.Size(974, 431);
			this.filterLayoutPanel.TabIndex = 1;
			// 
			// reportGrid
			// 
			this.reportGrid.AllowUserToAddRows = false;
			this.reportGrid.AllowUserToDeleteRows = false;
			this.reportGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.reportGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.reportGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(27080), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.reportGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.reportGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.reportGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.dateColumn,
            this.reportColumnThree,
            this.domainColumn,
            this.reportColumnFive,
            this.descriptionColumn,
            this.lastLogonColumn});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(27124), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.reportGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.reportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.reportGrid.Location = new System.Drawing.Point(0, 70);
			this.reportGrid.Margin = new System.Windows.Forms.Padding(0);
			this.reportGrid.Name = ResourceLookup.StringTable.GetString(27168);
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(27192), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.reportGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.reportGrid.RowHeadersVisible = false;
			this.reportGrid.Size = new System.Drawing.Size(974, 341);
			this.reportGrid.TabIndex = 0;
			// 
			// nameColumn
			// 
			this.nameColumn.DataPropertyName = ResourceLookup.StringTable.GetString(27236);
			this.nameColumn.HeaderText = ResourceLookup.StringTable.GetString(27254);
			this.nameColumn.Name = ResourceLookup.StringTable.GetString(27286);
			// 
			// dateColumn
			// 
			this.dateColumn.DataPropertyName = ResourceLookup.StringTable.GetString(27308);
			this.dateColumn.HeaderText = ResourceLookup.StringTable.GetString(27328);
			this.dateColumn.Name = ResourceLookup.StringTable.GetString(27358);
			// 
			// reportColumnThree
			// 
			this.reportColumnThree.DataPropertyName = ResourceLookup.StringTable.GetString(27378);
			this.reportColumnThree.HeaderText = ResourceLookup.StringTable.GetString(27406);
			this.reportColumnThree.Name = ResourceLookup.StringTable.GetString(27440);
			// 
			// domainColumn
			// 
			this.domainColumn.DataPropertyName = ResourceLookup.StringTable.GetString(27468);
			this.domainColumn.HeaderText = ResourceLookup.StringTable.GetString(27500);
			this.domainColumn.Name = ResourceLookup.StringTable.GetString(27530);
			// 
			// reportColumnFive
			// 
			this.reportColumnFive.DataPropertyName = ResourceLookup.StringTable.GetString(27552);
			this.reportColumnFive.HeaderText = ResourceLookup.StringTable.GetString(27568);
			this.reportColumnFive.Name = ResourceLookup.StringTable.GetString(27610);
			this.reportColumnFive.ToolTipText = ResourceLookup.StringTable.GetString(27626);
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.DataPropertyName = ResourceLookup.StringTable.GetString(27738);
			this.descriptionColumn.HeaderText = ResourceLookup.StringTable.GetString(27764);
			this.descriptionColumn.Name = ResourceLookup.StringTable.GetString(27794);
			// 
			// lastLogonColumn
			// 
			this.lastLogonColumn.DataPropertyName = ResourceLookup.StringTable.GetString(27810);
			this.lastLogonColumn.HeaderText = ResourceLookup.StringTable.GetString(27824);
			this.lastLogonColumn.Name = ResourceLookup.StringTable.GetString(27838);
			// 
			// countLabel
			// 
			this.countLabel.AutoSize = true;
			this.countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.countLabel.ForeColor = CountLabelForeColor();
			this.countLabel.Location = new System.Drawing.Point(0, 411);
			this.countLabel.Margin = new System.Windows.Forms.Padding(0);
			this.countLabel.Name = ResourceLookup.StringTable.GetString(27852);
			this.countLabel.Size = new System.Drawing.Size(974, 20);
			this.countLabel.TabIndex = 2;
			this.countLabel.Text = ResourceLookup.StringTable.GetString(27884);
			this.countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusLabel.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(27904), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusLabel.Location = new System.Drawing.Point(0, 0);
			this.statusLabel.Margin = new System.Windows.Forms.Padding(0);
			this.statusLabel.Name = ResourceLookup.StringTable.GetString(27948);
			this.statusLabel.Size = new System.Drawing.Size(974, 20);
			this.statusLabel.TabIndex = 2;
			this.statusLabel.Text = ResourceLookup.StringTable.GetString(27980);
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// toolbarLayoutPanel
			// 
			this.toolbarLayoutPanel.ColumnCount = 3;
			this.toolbarLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.toolbarLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.toolbarLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 461F));
			this.toolbarLayoutPanel.Controls.Add(this.filterNavigator, 0, 0);
			this.toolbarLayoutPanel.Controls.Add(this.bindingNavigator, 2, 0);
			this.toolbarLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolbarLayoutPanel.Location = new System.Drawing.Point(0, 20);
			this.toolbarLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.toolbarLayoutPanel.Name = ResourceLookup.StringTable.GetString(28004);
			this.toolbarLayoutPanel.RowCount = 1;
			this.toolbarLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.toolbarLayoutPanel.Size = new System.Drawing.Size(974, 50);
			this.toolbarLayoutPanel.TabIndex = 3;
			// 
			// filterNavigator
			// 
			this.filterNavigator.AddNewItem = null;
			this.filterNavigator.CountItem = null;
			this.filterNavigator.DeleteItem = null;
			this.filterNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filterNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topLabel,
            this.exportButton,
            this.searchBox,
            this.searchButton,
            this.topSeparatorOne,
            this.pageLabel,
            this.dateRangeButton,
            this.topSeparatorTwo});
			this.filterNavigator.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.filterNavigator.Location = new System.Drawing.Point(0, 0);
			this.filterNavigator.MoveFirstItem = null;
			this.filterNavigator.MoveLastItem = null;
			this.filterNavigator.MoveNextItem = null;
			this.filterNavigator.MovePreviousItem = null;
			this.filterNavigator.Name = ResourceLookup.StringTable.GetString(28026);
			this.filterNavigator.PositionItem = null;
			this.filterNavigator.Size = new System.Drawing.Size(468, 50);
			this.filterNavigator.TabIndex = 1;
			this.filterNavigator.Text = ResourceLookup.StringTable.GetString(28060);
			// 
			// topLabel
			// 
			this.topLabel.Name = ResourceLookup.StringTable.GetString(28098);
			this.topLabel.Size = new System.Drawing.Size(29, 13);
			this.topLabel.Text = ResourceLookup.StringTable.GetString(28128);
			this.topLabel.Visible = false;
			// 
			// exportButton
			// 
			this.exportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.exportButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceLookup.StringTable.GetString(28140))));
			this.exportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.exportButton.Name = ResourceLookup.StringTable.GetString(28174);
			this.exportButton.Size = new System.Drawing.Size(71, 17);
			this.exportButton.Text = ResourceLookup.StringTable.GetString(28196);
			this.exportButton.Visible = false;
			this.exportButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnExportItemClicked);
			// 
			// searchBox
			// 
			this.searchBox.AutoSize = false; // Mono sizes a self-sizing tool strip text box to no width
			this.searchBox.Name = ResourceLookup.StringTable.GetString(28220);
			this.searchBox.Size = new System.Drawing.Size(300, 21);
			this.searchBox.ToolTipText = ResourceLookup.StringTable.GetString(28240);
			this.searchBox.Visible = false;
			// 
			// searchButton
			// 
			this.searchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.searchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.searchButton.Name = ResourceLookup.StringTable.GetString(28322);
			this.searchButton.Size = new System.Drawing.Size(23, 17);
			this.searchButton.Text = ResourceLookup.StringTable.GetString(28356);
			this.searchButton.Visible = false;
			this.searchButton.Click += new System.EventHandler(this.OnSelectObjectsClick);
			// 
			// topSeparatorOne
			// 
			this.topSeparatorOne.Name = ResourceLookup.StringTable.GetString(28366);
			this.topSeparatorOne.Size = new System.Drawing.Size(6, 23);
			// 
			// pageLabel
			// 
			this.pageLabel.Name = ResourceLookup.StringTable.GetString(28408);
			this.pageLabel.Size = new System.Drawing.Size(55, 13);
			this.pageLabel.Text = ResourceLookup.StringTable.GetString(28442);
			// 
			// dateRangeButton
			// 
			this.dateRangeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.dateRangeButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topFirstItem,
            this.topExportExcelItem,
            this.topPrintItem,
            this.topEmailItem,
            this.topSaveItem});
			this.dateRangeButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceLookup.StringTable.GetString(28466))));
			this.dateRangeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.dateRangeButton.Name = ResourceLookup.StringTable.GetString(28504);
			this.dateRangeButton.Size = new System.Drawing.Size(75, 17);
			this.dateRangeButton.Text = ResourceLookup.StringTable.GetString(28530);
			this.dateRangeButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnDateRangeMenuClicked);
			// 
			// topFirstItem
			// 
			this.topFirstItem.Name = ResourceLookup.StringTable.GetString(28556);
			this.topFirstItem.Size = new System.Drawing.Size(129, 22);
			this.topFirstItem.Text = ResourceLookup.StringTable.GetString(28596);
			// 
			// topExportExcelItem
			// 
			this.topExportExcelItem.Name = ResourceLookup.StringTable.GetString(28606);
			this.topExportExcelItem.Size = new System.Drawing.Size(129, 22);
			this.topExportExcelItem.Text = ResourceLookup.StringTable.GetString(28646);
			// 
			// topPrintItem
			// 
			this.topPrintItem.Name = ResourceLookup.StringTable.GetString(28660);
			this.topPrintItem.Size = new System.Drawing.Size(129, 22);
			this.topPrintItem.Text = ResourceLookup.StringTable.GetString(28700);
			// 
			// topEmailItem
			// 
			this.topEmailItem.Name = ResourceLookup.StringTable.GetString(28722);
			this.topEmailItem.Size = new System.Drawing.Size(129, 22);
			this.topEmailItem.Text = ResourceLookup.StringTable.GetString(28762);
			// 
			// topSaveItem
			// 
			this.topSaveItem.Name = ResourceLookup.StringTable.GetString(28788);
			this.topSaveItem.Size = new System.Drawing.Size(129, 22);
			this.topSaveItem.Text = ResourceLookup.StringTable.GetString(28828);
			// 
			// topSeparatorTwo
			// 
			this.topSeparatorTwo.Name = ResourceLookup.StringTable.GetString(28844);
			this.topSeparatorTwo.Size = new System.Drawing.Size(6, 23);
			// 
			// bindingNavigator
			// 
			this.bindingNavigator.AddNewItem = null;
			this.bindingNavigator.CountItem = null;
			this.bindingNavigator.DeleteItem = null;
			this.bindingNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bottomOptionsButton,
            this.bottomSeparator,
            this.bottomLabel,
            this.bottomFormatButton,
            this.bottomSortButton,
            this.bottomSearchTextBox,
            this.actionButton,
            this.bottomCancelButton});
			this.bindingNavigator.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.bindingNavigator.Location = new System.Drawing.Point(513, 0);
			this.bindingNavigator.MoveFirstItem = null;
			this.bindingNavigator.MoveLastItem = null;
			this.bindingNavigator.MoveNextItem = null;
			this.bindingNavigator.MovePreviousItem = null;
			this.bindingNavigator.Name = ResourceLookup.StringTable.GetString(28886);
			this.bindingNavigator.PositionItem = null;
			this.bindingNavigator.Size = new System.Drawing.Size(461, 50);
			this.bindingNavigator.TabIndex = 2;
			this.bindingNavigator.Text = ResourceLookup.StringTable.GetString(28906);
			// 
			// bottomOptionsButton
			// 
			this.bottomOptionsButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bottomOptionsButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bottomItemOne,
            this.bottomItemTwo,
            this.bottomItemThree,
            this.bottomItemFour,
            this.bottomItemFive});
			this.bottomOptionsButton.Image = OptionsButtonImage();
			this.bottomOptionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bottomOptionsButton.Name = ResourceLookup.StringTable.GetString(28944);
			this.bottomOptionsButton.Size = new System.Drawing.Size(74, 20);
			this.bottomOptionsButton.Text = ResourceLookup.StringTable.GetString(28966);
			this.bottomOptionsButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnExportClicked);
			// 
			// bottomItemOne
			// 
			this.bottomItemOne.Name = ResourceLookup.StringTable.GetString(28984);
			this.bottomItemOne.Size = new System.Drawing.Size(106, 22);
			this.bottomItemOne.Tag = ResourceLookup.StringTable.GetString(29028);
			this.bottomItemOne.Text = ResourceLookup.StringTable.GetString(29038);
			// 
			// bottomItemTwo
			// 
			this.bottomItemTwo.Name = ResourceLookup.StringTable.GetString(29048);
			this.bottomItemTwo.Size = new System.Drawing.Size(106, 22);
			this.bottomItemTwo.Tag = ResourceLookup.StringTable.GetString(29094);
			this.bottomItemTwo.Text = ResourceLookup.StringTable.GetString(29106);
			// 
			// bottomItemThree
			// 
			this.bottomItemThree.Name = ResourceLookup.StringTable.GetString(29118);
			this.bottomItemThree.Size = new System.Drawing.Size(106, 22);
			this.bottomItemThree.Tag = ResourceLookup.StringTable.GetString(29166);
			this.bottomItemThree.Text = ResourceLookup.StringTable.GetString(29176);
			// 
			// bottomItemFour
			// 
			this.bottomItemFour.Name = ResourceLookup.StringTable.GetString(29190);
			this.bottomItemFour.Size = new System.Drawing.Size(106, 22);
			this.bottomItemFour.Tag = ResourceLookup.StringTable.GetString(29234);
			this.bottomItemFour.Text = ResourceLookup.StringTable.GetString(29244);
			// 
			// bottomItemFive
			// 
			this.bottomItemFive.Name = ResourceLookup.StringTable.GetString(29254);
			this.bottomItemFive.Size = new System.Drawing.Size(106, 22);
			this.bottomItemFive.Tag = ResourceLookup.StringTable.GetString(29300);
			this.bottomItemFive.Text = ResourceLookup.StringTable.GetString(29310);
			// 
			// bottomSeparator
			// 
			this.bottomSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bottomSeparator.Name = ResourceLookup.StringTable.GetString(29322);
			this.bottomSeparator.Size = new System.Drawing.Size(6, 23);
			// 
			// bottomLabel
			// 
			this.bottomLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bottomLabel.Name = ResourceLookup.StringTable.GetString(29364);
			this.bottomLabel.Size = new System.Drawing.Size(40, 13);
			this.bottomLabel.Text = ResourceLookup.StringTable.GetString(29398);
			// 
			// bottomFormatButton
			// 
			this.bottomFormatButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bottomFormatButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bottomFormatButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceLookup.StringTable.GetString(29414))));
			this.bottomFormatButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bottomFormatButton.Name = ResourceLookup.StringTable.GetString(29450);
			this.bottomFormatButton.Size = new System.Drawing.Size(31, 17);
			this.bottomFormatButton.Tag = ResourceLookup.StringTable.GetString(29474);
			this.bottomFormatButton.Text = ResourceLookup.StringTable.GetString(29484);
			this.bottomFormatButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnMenuItemClicked);
			// 
			// bottomSortButton
			// 
			this.bottomSortButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bottomSortButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bottomSortButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bottomSortAscItem,
            this.bottomSortDescItem,
            this.bottomGroupItem,
            this.bottomFilterItem,
            this.bottomColumnsItem,
            this.bottomResetItem});
			this.bottomSortButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceLookup.StringTable.GetString(29494))));
			this.bottomSortButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bottomSortButton.Name = ResourceLookup.StringTable.GetString(29532);
			this.bottomSortButton.Size = new System.Drawing.Size(62, 17);
			this.bottomSortButton.Text = ResourceLookup.StringTable.GetString(29558);
			this.bottomSortButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnReportDropDownItemClicked);
			// 
			// bottomSortAscItem
			// 
			this.bottomSortAscItem.Name = ResourceLookup.StringTable.GetString(29578);
			this.bottomSortAscItem.Size = new System.Drawing.Size(129, 22);
			this.bottomSortAscItem.Text = ResourceLookup.StringTable.GetString(29618);
			// 
			// bottomSortDescItem
			// 
			this.bottomSortDescItem.Name = ResourceLookup.StringTable.GetString(29642);
			this.bottomSortDescItem.Size = new System.Drawing.Size(129, 22);
			this.bottomSortDescItem.Text = ResourceLookup.StringTable.GetString(29682);
			// 
			// bottomGroupItem
			// 
			this.bottomGroupItem.Name = ResourceLookup.StringTable.GetString(29702);
			this.bottomGroupItem.Size = new System.Drawing.Size(129, 22);
			this.bottomGroupItem.Text = ResourceLookup.StringTable.GetString(29742);
			// 
			// bottomFilterItem
			// 
			this.bottomFilterItem.Name = ResourceLookup.StringTable.GetString(29762);
			this.bottomFilterItem.Size = new System.Drawing.Size(129, 22);
			this.bottomFilterItem.Text = ResourceLookup.StringTable.GetString(29802);
			// 
			// bottomColumnsItem
			// 
			this.bottomColumnsItem.Name = ResourceLookup.StringTable.GetString(29828);
			this.bottomColumnsItem.Size = new System.Drawing.Size(129, 22);
			this.bottomColumnsItem.Text = ResourceLookup.StringTable.GetString(29870);
			// 
			// bottomResetItem
			// 
			this.bottomResetItem.Name = ResourceLookup.StringTable.GetString(29878);
			this.bottomResetItem.Size = new System.Drawing.Size(129, 22);
			this.bottomResetItem.Text = ResourceLookup.StringTable.GetString(29920);
			// 
			// bottomSearchTextBox
			// 
			this.bottomSearchTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bottomSearchTextBox.AutoSize = false; // Mono sizes a self-sizing tool strip text box to no width
			this.bottomSearchTextBox.Name = ResourceLookup.StringTable.GetString(29942);
			this.bottomSearchTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.bottomSearchTextBox.Size = new System.Drawing.Size(80, 21);
			// 
			// actionButton
			// 
			this.actionButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.actionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.actionButton.Image = ActionButtonImage();
			this.actionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.actionButton.Name = ResourceLookup.StringTable.GetString(29962);
			this.actionButton.Size = new System.Drawing.Size(23, 20);
			this.actionButton.Text = ResourceLookup.StringTable.GetString(29984);
			this.actionButton.Click += new System.EventHandler(this.RunLoadWithProgress);
			// 
			// bottomCancelButton
			// 
			this.bottomCancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bottomCancelButton.Image = CancelButtonImage();
			this.bottomCancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bottomCancelButton.Name = ResourceLookup.StringTable.GetString(30000);
			this.bottomCancelButton.Size = new System.Drawing.Size(23, 20);
			this.bottomCancelButton.Text = ResourceLookup.StringTable.GetString(30032);
			this.bottomCancelButton.Click += new System.EventHandler(this.InitializeReportView);
			// 
			// dataWorker
			// 
			this.dataWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunReportWork2);
			this.dataWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnReportWorkCompleted2);
			// 
			// exportWorker
			// 
			this.exportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunExportWork);
			this.exportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnExportCompleted);
			// 
			// emailWorker
			// 
			this.emailWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunEmailWork);
			this.emailWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSendCompleted);
			// 
			// loadWorker
			// 
			this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadDataInBackground);
			this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadCompleted);
			// 
			// exportWorker2
			// 
			this.exportWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunReportWork);
			this.exportWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnReportWorkCompleted);
			// 
			// UCReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutPanel);
			this.Name = ResourceLookup.StringTable.GetString(30068);
			this.Size = new System.Drawing.Size(1179, 431);
			this.Load += new System.EventHandler(this.OnLoadStarted);
			this.mainLayoutPanel.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.filterLayoutPanel.ResumeLayout(false);
			this.filterLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.reportGrid)).EndInit();
			this.toolbarLayoutPanel.ResumeLayout(false);
			this.toolbarLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.filterNavigator)).EndInit();
			this.filterNavigator.ResumeLayout(false);
			this.filterNavigator.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator)).EndInit();
			this.bindingNavigator.ResumeLayout(false);
			this.bindingNavigator.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel toolbarLayoutPanel;
        private System.Windows.Forms.ToolStripMenuItem topFirstItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn reportColumnFive;
	}
}
