/*
 * Edits the search settings for three object types (users, organizational units and containers),
 * one sub-control per tab, and stores them through formMain.logOnClient as XML under the connected
 * domain's settings file name. On load, a background worker marshals LoadSettings onto the UI
 * thread while a progress form is shown, and each sub-control is filled from its entry in
 * searchPars. Apply collects the three sub-controls into a new SearchSetting and saves it only
 * when a sub-control's ChangesOccure flag is set. Reset saves first, then copies the stored file
 * to all domains off the UI thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using ValriRix;
using GeneralLib.DesktopControls;
using GeneralLib;
using GeneralLib.FormUtil;

using System.Windows.Forms.VisualStyles;
using LogonCommonLibrary;


namespace ADAuditReports
{
    public partial class UCMainSearchSettings : FormBase
    {
        /// <summary>
        /// Progress form shared by the load and reset flows; each worker's RunWorkerCompleted
        /// closes whichever instance was assigned last.
        /// </summary>
        FormProgress fp;

        public bool ChangesOccure = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Panel panelTabs;
        private System.ComponentModel.BackgroundWorker workerDefault;
        private System.ComponentModel.BackgroundWorker workerReset;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button btnResetDefault;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private GeneralLib.FormUtil.BELLARIATabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageUser;
        private UCSubSearchSettings ucUserSettings;
        private System.Windows.Forms.TabPage tabPageOrganizationalUnit;
        private UCSubSearchSettings ucOrganizationalUnitSettings;
        private System.Windows.Forms.TabPage tabPageContainer;
        private UCSubSearchSettings ucContainerSettings;

        public UCMainSearchSettings()
		{
			ChangesOccure = false;

            SetControlStyles(this);

			ValriRix.FormBase.fontMode = ValriRix.FontMode.Windows;

			InitializeComponent();

            // Apply and Reset stay disabled when the product is unlicensed, so neither save path
            // can be reached from the buttons.
            btnApply.Enabled = ValriRix.FormBase.IsLicensed;

            btnResetDefault.Enabled = ValriRix.FormBase.IsLicensed;

			// Tags each sub-control with the ObjectType it edits, matching the searchPars keys
			// used when loading and saving.
			ucUserSettings._objectType = ObjectType.User;
			ucOrganizationalUnitSettings._objectType = ObjectType.OrganizationalUnit;
			ucContainerSettings._objectType = ObjectType.Container;
		}


		/// <summary>
		/// Write-only: it only shows or hides the Reset button and stores nothing.
		/// </summary>
		public bool GlobalChanges
		{
			set
			{
                btnResetDefault.Visible = value;
			}
		}

		private void App_Click(object sender, EventArgs e)
		{
            if (SaveSettings())
			{
				MessageBox.Show(
                    ResourceLookup.StringTable.GetString(14842), 
                    LogonCommonVariables.ApplicationName, 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk );

				// Clears the dirty flags on all three tabs, so Cancel then has nothing to discard.
				ucUserSettings.ChangesOccure = ucOrganizationalUnitSettings.ChangesOccure = ucContainerSettings.ChangesOccure = false;
			}
		}

        private void Tab_Print(object sender, PaintEventArgs e)
		{
            ValriRix.FormBase.PaintHeaderLabel(sender, e);
		}


		private void workerDefault_DoWork(object sender, DoWorkEventArgs e)
		{
            // DoWork runs on a pool thread, but LoadSettings touches controls, so the whole load
            // is marshalled back to the UI thread with Invoke.
            this.Invoke( new EventHandler(LoadSettings_Invoke));
		}

		private void workerDefault_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
            fp.Close();
		}

		private void UCMainSearchSettings_Load(object sender, EventArgs e)
		{
			// The worker is started before the progress form is shown, and its completion handler
			// closes that form.
			fp = new FormProgress( ResourceLookup.StringTable.GetString(14904), false);
            workerDefault.RunWorkerAsync();
            ValriRix.FormBase.ShowChildDialog( this, fp );
		}

		private void btnResetDefault_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == MessageBox.Show(
                ResourceLookup.StringTable.GetString(14954),
                LogonCommonVariables.ApplicationName,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                GetSearchSettingToSave();
                fp = new FormProgress(ResourceLookup.StringTable.GetString(15064), false);
                workerReset.RunWorkerAsync();
                fp.ShowDialog();
            }
		}


		/// <summary>
		/// Save and local UI reads go through Invoke, while the cross-domain copy runs on the
		/// worker thread.
		/// </summary>
		private void workerReset_DoWork(object sender, DoWorkEventArgs e)
		{
            SearchSetting setting = null;

            this.Invoke(new EventHandler(delegate { setting = GetSearchSettingToSave(); SaveSettings(); }));

            string message = string.Empty;

            // Copies the settings file from the connected domain to every domain; the result text
            // comes back in message.
            formMain.logOnClient.CopySettingsToAllDomains(LogonCommonLibrary.GlobalVariables.ConnectedDomain, LogonCommonVariables.SearchSettingsFileName, out message );

            // The result is shown through Invoke because a MessageBox from a worker thread would
            // not be owned by the UI thread.
            this.Invoke(new EventHandler(delegate { MessageBox.Show( message, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk ); }));
		}

		private void workerReset_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
            fp.Close();
		}

        private void LoadSettings_Invoke(object sender, EventArgs e)
        {
            LoadSettings();
        }

		/// <summary>
		/// Does nothing when there is no logOnClient, leaving the sub-controls as they are.
		/// </summary>
		private void LoadSettings()
		{
			SearchSetting setting = null;

			string message = "";

            if ( formMain.logOnClient != null )
            {
                message = string.Empty;

                // When CurrentDomainScope is null the first part is empty, and Path.Combine then
                // yields the bare file name, for example just the settings file name with no
                // domain folder.
                setting = SearchSetting.GetInstanceFromXmlString(
                    formMain.logOnClient.LoadSettings(
                        System.IO.Path.Combine( FormBase.CurrentDomainScope == null ? string.Empty : LogonCommonLibrary.GlobalVariables.ConnectedDomain, LogonCommonVariables.SearchSettingsFileName )
                        , out message ));

                // Each tab receives the entry for its own ObjectType from the loaded settings.
                ucUserSettings.SetToUI(setting.searchPars[ObjectType.User]);
                ucOrganizationalUnitSettings.SetToUI(setting.searchPars[ObjectType.OrganizationalUnit]);
                ucContainerSettings.SetToUI(setting.searchPars[ObjectType.Container]);

                ucUserSettings.Show(); ucOrganizationalUnitSettings.Show(); ucContainerSettings.Show();
            }
        }

        /// <summary>
        /// Builds a fresh SearchSetting from the current state of the three tabs without saving it.
        /// </summary>
        private SearchSetting GetSearchSettingToSave()
		{
            SearchSetting result = new SearchSetting();
           
            result.searchPars[ObjectType.OrganizationalUnit] = ucOrganizationalUnitSettings.GetFromUI();
            result.searchPars[ObjectType.User] = ucUserSettings.GetFromUI();
            result.searchPars[ObjectType.Container] = ucContainerSettings.GetFromUI();				

            return result;
		}

		/// <summary>
		/// Returns false both when nothing changed and when the save fails, so callers can't tell
		/// the two apart.
		/// </summary>
		private bool SaveSettings()
		{
			bool result = false;

            // Saves only if at least one tab is marked as changed.
            if ( ucUserSettings.ChangesOccure || ucOrganizationalUnitSettings.ChangesOccure || ucContainerSettings.ChangesOccure )
            {
			    string message = string.Empty;   
  
			    SearchSetting setting = new SearchSetting();

                setting.searchPars[ObjectType.OrganizationalUnit] = ucOrganizationalUnitSettings.GetFromUI();
                setting.searchPars[ObjectType.User] = ucUserSettings.GetFromUI();
                setting.searchPars[ObjectType.Container] = ucContainerSettings.GetFromUI();

                // Serializes the settings to XML and writes it to ConnectedDomain combined with
                // the file name; a null domain gives just the file name.
                result = 
                    formMain.logOnClient.SaveSettings( 
                    setting.GetXmlStringFromInstance(), Path.Combine( LogonCommonLibrary.GlobalVariables.ConnectedDomain == null ? string.Empty : LogonCommonLibrary.GlobalVariables.ConnectedDomain, LogonCommonVariables.SearchSettingsFileName ), out message );

                // Dirty flags are cleared only on a successful save, so a failed save leaves them
                // set and the edits can be applied again.
                if ( result )
                {
                    ucUserSettings.ChangesOccure = ucOrganizationalUnitSettings.ChangesOccure = ucContainerSettings.ChangesOccure = false;
                }
            }

            return result;
		}

        private void UCReportsControlBase_SizeChanged(object sender, EventArgs e)
        {
            // Centres the content panel with integer halves: a 816x595 client and a 810x528 panel
            // give (408-405, 297-264) = (3, 33).
            tableLayoutPanelContent.Location = new Point(this.ClientSize.Width / 2 - tableLayoutPanelContent.Size.Width / 2, this.ClientSize.Height / 2 - tableLayoutPanelContent.Size.Height / 2);
            // Anchoring to Top alone keeps the panel from stretching after it has been centred.
            tableLayoutPanelContent.Anchor = AnchorStyles.Top;
        }

        /// <summary>
        /// Nothing happens unless a tab is marked as changed; on Yes, the stored settings are
        /// reloaded over the edits.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
			if (ucUserSettings.ChangesOccure || ucOrganizationalUnitSettings.ChangesOccure || ucContainerSettings.ChangesOccure)
            {
                if (DialogResult.Yes == MessageBox.Show(
                        ResourceLookup.StringTable.GetString(15170), 
                        LogonCommonVariables.ApplicationName, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ))
                {
                    LoadSettings();

                    ucUserSettings.ChangesOccure = ucOrganizationalUnitSettings.ChangesOccure = ucContainerSettings.ChangesOccure = false;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base form cleans up.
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
        /// All control names and captions come from the resource string table rather than literals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.workerDefault = new System.ComponentModel.BackgroundWorker();
            this.workerReset = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.tabControlSettings = new GeneralLib.FormUtil.BELLARIATabControl();
            this.tabPageUser = new System.Windows.Forms.TabPage();
            this.ucUserSettings = new UCSubSearchSettings();
            this.tabPageOrganizationalUnit = new System.Windows.Forms.TabPage();
            this.ucOrganizationalUnitSettings = new UCSubSearchSettings();
            this.tabPageContainer = new System.Windows.Forms.TabPage();
            this.ucContainerSettings = new UCSubSearchSettings();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnResetDefault = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelContent.SuspendLayout();
            this.panelTabs.SuspendLayout();
            this.tabControlSettings.SuspendLayout();
            this.tabPageUser.SuspendLayout();
            this.tabPageOrganizationalUnit.SuspendLayout();
            this.tabPageContainer.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // workerDefault
            // 
            this.workerDefault.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerDefault_DoWork);
            this.workerDefault.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerDefault_RunWorkerCompleted);
            // 
            // workerReset
            // 
            this.workerReset.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerReset_DoWork);
            this.workerReset.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerReset_RunWorkerCompleted);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.labelHeader, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelContent, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = ResourceLookup.StringTable.GetString(15404);
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(816, 595);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHeader.Font = new System.Drawing.Font(ResourceLookup.StringTable.GetString(15426), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.labelHeader.Name = ResourceLookup.StringTable.GetString(15470);
            this.labelHeader.Size = new System.Drawing.Size(816, 20);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = ResourceLookup.StringTable.GetString(15486);
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.Tab_Print);
            // 
            // tableLayoutPanelContent
            // 
            this.tableLayoutPanelContent.ColumnCount = 1;
            this.tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.Controls.Add(this.panelTabs, 0, 0);
            this.tableLayoutPanelContent.Controls.Add(this.panelButtons, 0, 1);
            this.tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelContent.Location = new System.Drawing.Point(3, 64);
            this.tableLayoutPanelContent.Name = ResourceLookup.StringTable.GetString(15520);
            this.tableLayoutPanelContent.RowCount = 2;
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelContent.Size = new System.Drawing.Size(810, 528);
            this.tableLayoutPanelContent.TabIndex = 3;
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.tabControlSettings);
            this.panelTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabs.Location = new System.Drawing.Point(0, 0);
            this.panelTabs.Margin = new System.Windows.Forms.Padding(0);
            this.panelTabs.Name = ResourceLookup.StringTable.GetString(15558);
            this.panelTabs.Size = new System.Drawing.Size(810, 485);
            this.panelTabs.TabIndex = 1;
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPageUser);
            this.tabControlSettings.Controls.Add(this.tabPageOrganizationalUnit);
            this.tabControlSettings.Controls.Add(this.tabPageContainer);
            this.tabControlSettings.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabControlSettings.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tabControlSettings.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(132, 130, 132);
            this.tabControlSettings.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tabControlSettings.DisplayStyleProvider.FocusTrack = true;
            this.tabControlSettings.DisplayStyleProvider.HotTrack = true;
            this.tabControlSettings.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabControlSettings.DisplayStyleProvider.Opacity = 1F;
            this.tabControlSettings.DisplayStyleProvider.Overlap = 0;
            this.tabControlSettings.DisplayStyleProvider.Padding = new System.Drawing.Point(6, 3);
            this.tabControlSettings.DisplayStyleProvider.Radius = 2;
            this.tabControlSettings.DisplayStyleProvider.ShowTabCloser = false;
            this.tabControlSettings.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tabControlSettings.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tabControlSettings.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.HotTrack = true;
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Name = ResourceLookup.StringTable.GetString(15574);
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(810, 485);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageUser
            // 
            this.tabPageUser.BackColor = System.Drawing.Color.White;
            this.tabPageUser.Controls.Add(this.ucUserSettings);
            this.tabPageUser.Location = new System.Drawing.Point(4, 23);
            this.tabPageUser.Name = ResourceLookup.StringTable.GetString(15616);
            this.tabPageUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUser.Size = new System.Drawing.Size(802, 458);
            this.tabPageUser.TabIndex = 0;
            this.tabPageUser.Text = ResourceLookup.StringTable.GetString(15638);
            // 
            // ucUserSettings
            // 
            this.ucUserSettings.AutoSize = true;
            this.ucUserSettings.BackColor = System.Drawing.Color.Transparent;
            this.ucUserSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucUserSettings.Location = new System.Drawing.Point(3, 3);
            this.ucUserSettings.Name = ResourceLookup.StringTable.GetString(15650);
            this.ucUserSettings.Size = new System.Drawing.Size(796, 452);
            this.ucUserSettings.TabIndex = 0;
            // 
            // tabPageOrganizationalUnit
            // 
            this.tabPageOrganizationalUnit.BackColor = System.Drawing.Color.White;
            this.tabPageOrganizationalUnit.Controls.Add(this.ucOrganizationalUnitSettings);
            this.tabPageOrganizationalUnit.Location = new System.Drawing.Point(4, 23);
            this.tabPageOrganizationalUnit.Name = ResourceLookup.StringTable.GetString(15680);
            this.tabPageOrganizationalUnit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOrganizationalUnit.Size = new System.Drawing.Size(802, 458);
            this.tabPageOrganizationalUnit.TabIndex = 1;
            this.tabPageOrganizationalUnit.Text = ResourceLookup.StringTable.GetString(15704);
            // 
            // ucOrganizationalUnitSettings
            // 
            this.ucOrganizationalUnitSettings.AutoSize = true;
            this.ucOrganizationalUnitSettings.BackColor = System.Drawing.Color.Transparent;
            this.ucOrganizationalUnitSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOrganizationalUnitSettings.Location = new System.Drawing.Point(3, 3);
            this.ucOrganizationalUnitSettings.Name = ResourceLookup.StringTable.GetString(15718);
            this.ucOrganizationalUnitSettings.Size = new System.Drawing.Size(796, 452);
            this.ucOrganizationalUnitSettings.TabIndex = 0;
            // 
            // tabPageContainer
            // 
            this.tabPageContainer.BackColor = System.Drawing.Color.White;
            this.tabPageContainer.Controls.Add(this.ucContainerSettings);
            this.tabPageContainer.Location = new System.Drawing.Point(4, 23);
            this.tabPageContainer.Name = ResourceLookup.StringTable.GetString(15750);
            this.tabPageContainer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageContainer.Size = new System.Drawing.Size(802, 458);
            this.tabPageContainer.TabIndex = 2;
            this.tabPageContainer.Text = ResourceLookup.StringTable.GetString(15774);
            // 
            // ucContainerSettings
            // 
            this.ucContainerSettings.AutoSize = true;
            this.ucContainerSettings.BackColor = System.Drawing.Color.Transparent;
            this.ucContainerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucContainerSettings.Location = new System.Drawing.Point(3, 3);
            this.ucContainerSettings.Name = ResourceLookup.StringTable.GetString(15794);
            this.ucContainerSettings.Size = new System.Drawing.Size(796, 452);
            this.ucContainerSettings.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnResetDefault);
            this.panelButtons.Controls.Add(this.btnApply);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(3, 488);
            this.panelButtons.Name = ResourceLookup.StringTable.GetString(15830);
            this.panelButtons.Size = new System.Drawing.Size(804, 37);
            this.panelButtons.TabIndex = 2;
            // 
            // btnResetDefault
            // 
            this.btnResetDefault.Location = new System.Drawing.Point(416, 8);
            this.btnResetDefault.Name = ResourceLookup.StringTable.GetString(15846);
            this.btnResetDefault.Size = new System.Drawing.Size(220, 23);
            this.btnResetDefault.TabIndex = 2;
            this.btnResetDefault.Text = ResourceLookup.StringTable.GetString(15880);
            this.btnResetDefault.UseVisualStyleBackColor = true;
            this.btnResetDefault.Click += new System.EventHandler(this.btnResetDefault_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(642, 8);
            this.btnApply.Name = ResourceLookup.StringTable.GetString(15956);
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = ResourceLookup.StringTable.GetString(15974);
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.App_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(723, 8);
            this.btnCancel.Name = ResourceLookup.StringTable.GetString(15986);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = ResourceLookup.StringTable.GetString(16008);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // UCMainSearchSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 595);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = ResourceLookup.StringTable.GetString(16024);
            this.Load += new System.EventHandler(this.UCMainSearchSettings_Load);
            this.SizeChanged += new System.EventHandler(this.UCReportsControlBase_SizeChanged);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelContent.ResumeLayout(false);
            this.panelTabs.ResumeLayout(false);
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageUser.ResumeLayout(false);
            this.tabPageUser.PerformLayout();
            this.tabPageOrganizationalUnit.ResumeLayout(false);
            this.tabPageOrganizationalUnit.PerformLayout();
            this.tabPageContainer.ResumeLayout(false);
            this.tabPageContainer.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

	}

}
