/*
 * Shows a configuration screen with a strip of button-styled radio buttons above one content
 * panel, where each button stands for one settings page. When a button becomes checked, its
 * handler hides every page in the content panel. It then creates and embeds the matching page on
 * first use, or shows the cached one again. The six page fields and the content panel's Controls
 * collection are the shared state. Load checks the Domains button, so that page is the one shown
 * first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    public class UCAllConfigurations : UserControl
    {
        /// <summary>
        /// Each page stays null until its button is first checked and is then reused, so a page
        /// keeps its entered state when the user switches away and back.
        /// </summary>
        formDomains frmDomains = null;
        UCMainSearchSettings frmReportFilter = null;
        UCDBConfiguration frmDBSerever = null;
        UCMailConfiguration frmMails = null;
        FormExportSettings frmExportSettings = null;
        UCGpoSettings frmGPOSettings = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpWholePanel;
        private System.Windows.Forms.Panel pnlSecondMenu;
        private System.Windows.Forms.RadioButton rdbReportSettings;
        private System.Windows.Forms.RadioButton rdbDomains;
        private System.Windows.Forms.Label lblNoteStatus;
        private System.Windows.Forms.Panel pnSecondMenu;
        private System.Windows.Forms.RadioButton rdbDBSettings;
        private System.Windows.Forms.RadioButton rdbExportSettings;
        private System.Windows.Forms.RadioButton rdbMails;
        private System.Windows.Forms.RadioButton rdbGPOSettings;

        public UCAllConfigurations()
        {
            InitializeComponent();
            // Hands the button strip to the shared theme helper, which styles it as a menu bar.
            CreatePanelButtonLikeGradientThemeLooking(pnlSecondMenu);

            // The 5-pixel label row is only a colored divider between the menu strip and the
            // content area.
            lblNoteStatus.BackColor = FormBase.themeManager.DataGridViewSelectedCellBackColor;
        }

        private void rdbDomains_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked, so this guard makes only the newly selected button act.
            if (rdbDomains.Checked)
            {
                HideAllPanels();

                if (frmDomains == null)
                {
                    frmDomains = new formDomains();
                    // Embedding a Form inside another control requires TopLevel to be false, or
                    // WinForms throws when it is added to the Controls collection.
                    frmDomains.TopLevel = false;
                    frmDomains.FormBorderStyle = FormBorderStyle.None;
                    EmbedControlInPanel(frmDomains);
                }
                else
                {
                    frmDomains.Show();
                }
            }        
        }

        private void rdbReportSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbReportSettings.Checked)
            {
                HideAllPanels();

                if (frmReportFilter == null)
                {
                    frmReportFilter = new UCMainSearchSettings();
                    frmReportFilter.TopLevel = false;
                    frmReportFilter.FormBorderStyle = FormBorderStyle.None;
                    // The scope flag is copied only when the page is created, so a later change to
                    // HasManyScopes does not reach a page that is already cached.
                    frmReportFilter.GlobalChanges = GlobalVariables.HasManyScopes;
                    EmbedControlInPanel(frmReportFilter);
                }
                else
                {
                    frmReportFilter.Show();
                }
            }
        }
       

        private void rdbDBSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbDBSettings.Checked)
            {
                HideAllPanels();

                if (frmDBSerever == null)
                {
                    frmDBSerever = new UCDBConfiguration();
                    EmbedControlInPanel(frmDBSerever);
                }
                else
                {
                    frmDBSerever.Show();
                }
            }
        }

        private void rdbMails_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbMails.Checked)
            {
                HideAllPanels();

                if (frmMails == null)
                {
                    frmMails = new UCMailConfiguration();
                    frmMails.TopLevel = false;
                    frmMails.FormBorderStyle = FormBorderStyle.None;
                    frmMails.GlobalChanges = GlobalVariables.HasManyScopes;
                    EmbedControlInPanel(frmMails);
                }
                else
                {
                    frmMails.Show();
                }
            }
        }

        private void rdbExportSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbExportSettings.Checked)
            {
                HideAllPanels();

                if (frmExportSettings == null)
                {
                    frmExportSettings = new FormExportSettings();
                    frmExportSettings.TopLevel = false;
                    frmExportSettings.FormBorderStyle = FormBorderStyle.None;
                    frmExportSettings.GlobalChanges = GlobalVariables.HasManyScopes;
                    EmbedControlInPanel(frmExportSettings);
                }
                else
                {
                    frmExportSettings.Show();
                }
            }
        }

        private void rdbGPO_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbGPOSettings.Checked)
            {
                HideAllPanels();

                if (frmGPOSettings == null)
                {
                    frmGPOSettings = new UCGpoSettings();
                    EmbedControlInPanel(frmGPOSettings);
                }
                else
                {
                    frmGPOSettings.Show();
                }
            }
        }

        private void EmbedControlInPanel(Control objControl)
        {
            // Filling the content panel lets the page resize with the screen, and the zero margin
            // removes any gap around it.
            objControl.Dock = DockStyle.Fill;
            objControl.Margin = new Padding(0);
            pnSecondMenu.Controls.Add(objControl);
            // Forms start hidden, so an embedded Form must be shown explicitly after it is added.
            objControl.Show();
        }

        private void HideAllPanels()
        {
            // Pages are only hidden, never removed, so at most one of them is visible once the
            // caller shows or embeds the selected page.
            foreach (Control objControl in pnSecondMenu.Controls)
            {
                objControl.Hide();
            }
        }

        private void CreatePanelButtonLikeGradientThemeLooking(System.Windows.Forms.Panel pnlSecondMenu)
        {
            FormBase.ApplySecondMenuDesign(pnlSecondMenu);
        }

        private void UCAllConfigurations_Load(object sender, EventArgs e)
        {
            // Setting Checked here raises rdbDomains_CheckedChanged, which builds and shows the
            // Domains page on first load.
            rdbDomains.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The embedded pages are children in the Controls tree, so base.Dispose releases them
            // along with the rest of the UI.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has three rows: a fixed 30-pixel row for the buttons, a 5-pixel divider row,
        /// and the remaining height for pnSecondMenu. The buttons use absolute positions in their
        /// panel, and each one's CheckedChanged is wired to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpWholePanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSecondMenu = new System.Windows.Forms.Panel();
            this.rdbGPOSettings = new System.Windows.Forms.RadioButton();
            this.rdbExportSettings = new System.Windows.Forms.RadioButton();
            this.rdbMails = new System.Windows.Forms.RadioButton();
            this.rdbDBSettings = new System.Windows.Forms.RadioButton();
            this.rdbReportSettings = new System.Windows.Forms.RadioButton();
            this.rdbDomains = new System.Windows.Forms.RadioButton();
            this.lblNoteStatus = new System.Windows.Forms.Label();
            this.pnSecondMenu = new System.Windows.Forms.Panel();
            this.tlpWholePanel.SuspendLayout();
            this.pnlSecondMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpWholePanel
            // 
            this.tlpWholePanel.ColumnCount = 1;
            this.tlpWholePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWholePanel.Controls.Add(this.pnlSecondMenu, 0, 0);
            this.tlpWholePanel.Controls.Add(this.lblNoteStatus, 0, 1);
            this.tlpWholePanel.Controls.Add(this.pnSecondMenu, 0, 2);
            this.tlpWholePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpWholePanel.Location = new System.Drawing.Point(0, 0);
            this.tlpWholePanel.Name = "tlpWholePanel";
            this.tlpWholePanel.RowCount = 3;
            this.tlpWholePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpWholePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpWholePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWholePanel.Size = new System.Drawing.Size(978, 443);
            this.tlpWholePanel.TabIndex = 1;
            // 
            // pnlSecondMenu
            // 
            this.pnlSecondMenu.Controls.Add(this.rdbGPOSettings);
            this.pnlSecondMenu.Controls.Add(this.rdbExportSettings);
            this.pnlSecondMenu.Controls.Add(this.rdbMails);
            this.pnlSecondMenu.Controls.Add(this.rdbDBSettings);
            this.pnlSecondMenu.Controls.Add(this.rdbReportSettings);
            this.pnlSecondMenu.Controls.Add(this.rdbDomains);
            this.pnlSecondMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecondMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlSecondMenu.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSecondMenu.Name = "pnlSecondMenu";
            this.pnlSecondMenu.Size = new System.Drawing.Size(978, 30);
            this.pnlSecondMenu.TabIndex = 0;
            // 
            // rdbGPOSettings
            // 
            this.rdbGPOSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbGPOSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbGPOSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rdbGPOSettings.Location = new System.Drawing.Point(626, 0);
            this.rdbGPOSettings.Margin = new System.Windows.Forms.Padding(0);
            this.rdbGPOSettings.Name = "rdbGPOSettings";
            this.rdbGPOSettings.Size = new System.Drawing.Size(107, 30);
            this.rdbGPOSettings.TabIndex = 5;
            this.rdbGPOSettings.Tag = "";
            this.rdbGPOSettings.Text = "GPO Settings";
            this.rdbGPOSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbGPOSettings.UseVisualStyleBackColor = true;
            this.rdbGPOSettings.CheckedChanged += new System.EventHandler(this.rdbGPO_CheckedChanged);
            // 
            // rdbExportSettings
            // 
            this.rdbExportSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbExportSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbExportSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rdbExportSettings.Location = new System.Drawing.Point(366, 0);
            this.rdbExportSettings.Margin = new System.Windows.Forms.Padding(0);
            this.rdbExportSettings.Name = "rdbExportSettings";
            this.rdbExportSettings.Size = new System.Drawing.Size(120, 30);
            this.rdbExportSettings.TabIndex = 4;
            this.rdbExportSettings.Tag = "";
            this.rdbExportSettings.Text = "Export Settings";
            this.rdbExportSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbExportSettings.UseVisualStyleBackColor = true;
            this.rdbExportSettings.CheckedChanged += new System.EventHandler(this.rdbExportSettings_CheckedChanged);
            // 
            // rdbMails
            // 
            this.rdbMails.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbMails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rdbMails.Location = new System.Drawing.Point(239, 0);
            this.rdbMails.Margin = new System.Windows.Forms.Padding(0);
            this.rdbMails.Name = "rdbMails";
            this.rdbMails.Size = new System.Drawing.Size(120, 30);
            this.rdbMails.TabIndex = 3;
            this.rdbMails.Tag = "";
            this.rdbMails.Text = "Mail Settings";
            this.rdbMails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbMails.UseVisualStyleBackColor = true;
            this.rdbMails.CheckedChanged += new System.EventHandler(this.rdbMails_CheckedChanged);
            // 
            // rdbDBSettings
            // 
            this.rdbDBSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbDBSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbDBSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rdbDBSettings.Location = new System.Drawing.Point(493, 0);
            this.rdbDBSettings.Margin = new System.Windows.Forms.Padding(0);
            this.rdbDBSettings.Name = "rdbDBSettings";
            this.rdbDBSettings.Size = new System.Drawing.Size(124, 30);
            this.rdbDBSettings.TabIndex = 2;
            this.rdbDBSettings.Tag = "";
            this.rdbDBSettings.Text = "Database Settings";
            this.rdbDBSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbDBSettings.UseVisualStyleBackColor = true;
            this.rdbDBSettings.CheckedChanged += new System.EventHandler(this.rdbDBSettings_CheckedChanged);
            // 
            // rdbReportSettings
            // 
            this.rdbReportSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbReportSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbReportSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rdbReportSettings.Location = new System.Drawing.Point(119, 0);
            this.rdbReportSettings.Margin = new System.Windows.Forms.Padding(0);
            this.rdbReportSettings.Name = "rdbReportSettings";
            this.rdbReportSettings.Size = new System.Drawing.Size(112, 30);
            this.rdbReportSettings.TabIndex = 1;
            this.rdbReportSettings.Tag = "";
            this.rdbReportSettings.Text = "Report Settings";
            this.rdbReportSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbReportSettings.UseVisualStyleBackColor = true;
            this.rdbReportSettings.CheckedChanged += new System.EventHandler(this.rdbReportSettings_CheckedChanged);
            // 
            // rdbDomains
            // 
            this.rdbDomains.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdbDomains.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbDomains.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.rdbDomains.Location = new System.Drawing.Point(0, 0);
            this.rdbDomains.Margin = new System.Windows.Forms.Padding(0);
            this.rdbDomains.Name = "rdbDomains";
            this.rdbDomains.Size = new System.Drawing.Size(110, 30);
            this.rdbDomains.TabIndex = 0;
            this.rdbDomains.Tag = "";
            this.rdbDomains.Text = "Domains";
            this.rdbDomains.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdbDomains.UseVisualStyleBackColor = true;
            this.rdbDomains.CheckedChanged += new System.EventHandler(this.rdbDomains_CheckedChanged);
            // 
            // lblNoteStatus
            // 
            this.lblNoteStatus.AutoSize = true;
            this.lblNoteStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoteStatus.Location = new System.Drawing.Point(0, 30);
            this.lblNoteStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblNoteStatus.Name = "lblNoteStatus";
            this.lblNoteStatus.Size = new System.Drawing.Size(978, 5);
            this.lblNoteStatus.TabIndex = 1;
            // 
            // pnSecondMenu
            // 
            this.pnSecondMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnSecondMenu.Location = new System.Drawing.Point(0, 35);
            this.pnSecondMenu.Margin = new System.Windows.Forms.Padding(0);
            this.pnSecondMenu.Name = "pnSecondMenu";
            this.pnSecondMenu.Size = new System.Drawing.Size(978, 408);
            this.pnSecondMenu.TabIndex = 2;
            // 
            // UCAllConfigurations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpWholePanel);
            this.Name = "UCAllConfigurations";
            this.Size = new System.Drawing.Size(978, 443);
            this.Load += new System.EventHandler(this.UCAllConfigurations_Load);
            this.tlpWholePanel.ResumeLayout(false);
            this.tlpWholePanel.PerformLayout();
            this.pnlSecondMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
