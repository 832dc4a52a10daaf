/*
 * Builds the report view's mail-sending toolbar button, produces the table that button sends, runs
 * report loading behind a progress dialog, and opens an object picker for choosing users or
 * computers. BuildToolbar hosts a FormSendReport inside a drop-down and hands it BuildExportTable
 * as its data callback. Opening that drop-down first requires saved mail server settings.
 * RunLoadWithProgress starts loadWorker and shows a modal progress form, which OnLoadCompleted
 * closes. OnSelectObjectsClick sets static domain scope on FormBase, and the picker's search and
 * expand callbacks read it back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using GeneralLib;
using GeneralLib.DesktopControls;
using LogonCommonLibrary;
using System.Security;

namespace ADAuditReports
{
    public partial class UCReports : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Copies the grid into a new DataTable, named by the visible columns' header texts in
        /// column-collection order. Which rows go in depends on the export option in the saved mail
        /// content settings.
        /// </summary>
        private DataTable BuildExportTable()
        {
            DataTable tblReport = new DataTable();
            foreach (DataGridViewColumn c in reportGrid.Columns)
            {
                if (!c.Visible)
                    continue;
                // Header text becomes the column name, so two visible columns with the same header
                // make DataTable.Columns.Add throw.
                tblReport.Columns.Add(c.HeaderText);
            }

            string message;
            // Settings are reloaded on every call, so a changed export option applies to the next
            // send.
            MailContentSettings mymail = MailContentSettings.GetObjectFromXmlString(
                formMain.logOnClient.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName), out message), out message);
            foreach (DataGridViewRow r in reportGrid.Rows)
            {
                // The cap is checked before a row is added, so a trial run exports at most two
                // rows. With five qualifying rows, rows one and two are added, and the third
                // iteration shows the message once and stops. Rows skipped by the switch never
                // reach the cap.
                if (FormBase.IsTrialVersion && tblReport.Rows.Count >= 2)
                {
                    MessageBox.Show(GeneralLib.DesktopControls.CommonMsg.TrialMaxReportRowMessageBox, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
                bool write = false;
                // ExportSearchObjects keeps only selected rows, ExportVisibleColumn keeps rows
                // whose Visible flag is set, and any other option keeps every row.
                switch (mymail.ExportOption)
                {
                    case ExportOptions.ExportSearchObjects:
                        write = r.Selected;
                        break;
                    case ExportOptions.ExportVisibleColumn:
                        write = r.Visible;
                        break;
                    default:
                        write = true;
                        break;
                }
                if (write)
                {
                    List<string> l = new List<string>();
                    foreach (DataGridViewCell c in r.Cells)
                    {
                        if (!c.Visible)
                            continue;
                        // Null cells become empty strings. Values are taken in the same
                        // visible-column order as the table's columns, so each value lands under
                        // its header.
                        l.Add(c.Value == null ? string.Empty : c.Value.ToString());
                    }
                    tblReport.Rows.Add(l.ToArray());
                }
            }
            return tblReport;
        }

        /// <summary>
        /// progressForm is shared with OnLoadCompleted, which closes it. ShowDialog blocks this
        /// handler until then.
        /// </summary>
        private void RunLoadWithProgress(object sender, EventArgs e)
        {
            progressForm = new FormProgress(GeneralLib.DesktopControls.CommonMsg.waiting, false);
            loadWorker.RunWorkerAsync();
            progressForm.ShowDialog(this);
        }

        /// <summary>
        /// The cast needs the control to already sit on a formMain, so this must run after the
        /// control is parented. sendReportForm is kept for the opening handler.
        /// </summary>
        private void BuildToolbar()
        {
            ToolStripControlHost sndctrl = null;
            ToolStripDropDownButton btnSend = new ToolStripDropDownButton("SendReport");
            btnSend.DropDown.Opening += new CancelEventHandler(OnSendDropDownOpening);
            btnSend.Visible = false;
            sendReportForm = new FormSendReport();
            sendReportForm.Dock = DockStyle.Fill;
            (this.FindForm() as formMain).RegisterSendReportControl(sendReportForm);
            btnSend.DropDownItems.Clear();
            // Hosting the form in a ToolStripControlHost makes the whole send form the drop-down's
            // content.
            sndctrl = new ToolStripControlHost(sendReportForm);
            btnSend.DropDownItems.Add(sndctrl);
            btnSend.Visible = true;
            this.bindingNavigator.Items.Add(btnSend);
            // The send form calls back at send time, so it always gets the grid as it is then.
            sendReportForm.DelGetReportData = new FormSendReport.GetReportData(BuildExportTable);
            // Users without a license see the button but cannot open it.
            btnSend.Enabled = ValriRix.FormBase.IsLicensed;
        }

        /// <summary>
        /// An empty or missing MailServerSettings.xml counts as unconfigured. The user may
        /// configure mail now, and only an OK result lets the drop-down open.
        /// </summary>
        private void OnSendDropDownOpening(object sender, CancelEventArgs e)
        {
            bool mailConfigured = false;
            string message = string.Empty;
            string mailSettings = formMain.logOnClient.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, "MailServerSettings.xml"), out message);
            if (!string.IsNullOrEmpty(mailSettings))
            {
                mailConfigured = true;
            }
            else if (DialogResult.OK == MessageBox.Show("Mail settings are not configured. Do you want to configure them now?", LogonCommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
            {
                UCMailConfiguration mailConfiguration = new UCMailConfiguration();
                mailConfiguration.Text = "Mail Server Settings";
                mailConfiguration.ShowInTaskbar = false;
                if (DialogResult.OK == mailConfiguration.ShowDialog())
                    mailConfigured = true;
            }
            if (!mailConfigured)
            {
                // Cancelling the opening event keeps the drop-down closed.
                e.Cancel = true;
                return;
            }
            (sender as ToolStripDropDownMenu).BackColor = ValriRix.FormBase.themeManager.MenuBGColor;
            // The status label text is passed as both the first and third report details.
            sendReportForm.SetReportDetails(statusLabel.Text, GlobalVariables.ConnectedDomain, statusLabel.Text);
        }

        /// <summary>
        /// Only RadioButtons directly inside the first control of Panel1 get themed colours. Any
        /// exception, such as Panel1 being empty, is swallowed, so theming is silently skipped.
        /// </summary>
        public void SetTheme()
        {
            try
            {
                foreach (Control control in splitContainer.Panel1.Controls[0].Controls)
                {
                    if (!(control is RadioButton))
                        continue;
                    RadioButton radio = control as RadioButton;
                    radio.FlatAppearance.CheckedBackColor = ValriRix.FormBase.themeManager.ButtonSelectedColor;
                    radio.FlatAppearance.MouseOverBackColor = ValriRix.FormBase.themeManager.ButtonHoverColor;
                }
            }
            catch
            {
            }
        }

        private void LoadDataInBackground(object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread. Invoke runs the search synchronously on the UI
            // thread, so the worker, and then OnLoadCompleted, waits for it to finish.
            this.Invoke(new EventHandler(urlSearch_Click));
        }

        private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressForm.Close();
        }

        private void OnMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The format button takes the clicked item's text, image and Tag, so the chosen option
            // travels in the button's Tag.
            bottomFormatButton.Text = e.ClickedItem.Text;
            bottomFormatButton.Tag = e.ClickedItem.Tag;
            bottomFormatButton.Image = e.ClickedItem.Image;
        }

        private void OnSelectObjectsClick(object sender, EventArgs e)
        {
            ValriRix.FormObjectPicker findForm;
            GeneralLib.DesktopControls.ObjectType[] objType;
            string selectDomain;
            // These static values are read later by FetchAdObjects and OnTreeNodeExpand while the
            // picker is open.
            ValriRix.FormBase.CurrentDomainScope = ADLibrary.ADCommonMethods.GetScopeDnFromDomain(GlobalVariables.ConnectedDomain, out selectDomain);
            ValriRix.FormBase.CurrentDomainName = GlobalVariables.ConnectedDomain;
            // The user filter sets "1" and any other filter sets "0", matching the object type
            // chosen below.
            if (reportFilter == ReportFilter.User)
            {
                ValriRix.FormObjectPicker.SelectColumn = "1";
            }
            else
            {
                ValriRix.FormObjectPicker.SelectColumn = "0";
            }
            objType = new ObjectType[] { reportFilter == ReportFilter.User ? ObjectType.User : ObjectType.Computer };
            findForm = new FormObjectPicker(objType, true);
            findForm.Text = "Select Objects";
            findForm.Icon = this.FindForm().Icon;
            findForm.searchAdObjects = new SearchADObjects(FetchAdObjects);
            findForm.Scope_Expand = new ExpandEventHandler(OnTreeNodeExpand);
            findForm.GetSelectedObjects = false;
            if (DialogResult.OK != findForm.ShowDialog(this.FindForm())) return;
            // Picked objects are joined with semicolons, so A and B become "A;B". Cancelling
            // leaves the search box unchanged.
            searchBox.Text = string.Join(";", findForm.SelectedObjects);
        }

        private DataTable FetchAdObjects(string selectObject, string searchQuery, ObjectType objType)
        {
            string message = string.Empty;
            DataTable resultDataTable;
            // With no client, an empty table named "DataTable" is returned, so the picker shows no
            // results rather than getting null.
            if (formMain.logOnClient == null)
                resultDataTable = new DataTable("DataTable");
            else
                resultDataTable = formMain.logOnClient.GetADobjProperties(selectObject, objType, searchQuery, ValriRix.FormBase.CurrentDomainName, out message);
            return resultDataTable;
        }

        private void OnTreeNodeExpand(object sender, TreeViewCancelEventArgs e)
        {
            string selectdomain = string.Empty;
            if (formMain.logOnClient != null)
            {
                // Children are rebuilt from the node's Tag on each expansion. Each child gets a
                // blank placeholder so it shows an expand glyph and triggers this handler again.
                // With no client, the node is left as it was.
                e.Node.Nodes.Clear();
                foreach (string item in formMain.logOnClient.GetOUAndContainerObjPropertiesFromDN((string)e.Node.Tag, ValriRix.FormBase.CurrentDomainName, out selectdomain))
                {
                    e.Node.Nodes.Add(item).Nodes.Add("");
                }
            }
        }
    }
}
