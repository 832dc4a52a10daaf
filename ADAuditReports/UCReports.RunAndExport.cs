/*
 * Sets up the report view for the current filter, loads the report rows, and runs exports.
 * HandleRunClick resets the export drop-down and the grid, rebuilds the filter controls for the
 * filter, and stores the filter's value in Owner.pendingState. It then passes that value to the
 * report query, builds the format menu from the visible columns, and binds the result to the grid.
 * ExportWorker hands its stored argument to the export library and reports the outcome in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using LogonCommonLibrary;
using GeneralLib;

namespace ADAuditReports
{
    public partial class UCReports : UserControl
    {
        private sealed partial class ReportRequest
        {
            /// <summary>
            /// Set up the filter controls for the current report filter and fill the grid with the report data
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public void HandleRunClick(object sender, EventArgs e)
            {
                // Clearing the drop-down and detaching the grid first means a new run never keeps
                // the previous run's filter list, and ConfigureColumns works on an unbound grid.
                Owner.exportButton.DropDownItems.Clear();
                Owner.reportGrid.DataSource = null;
                Owner.ConfigureColumns();

                switch (Owner.reportFilter)
                {
                    case ReportFilter.DomainController:
                        Owner.exportButton.Visible = Owner.topLabel.Visible = true;
                        Owner.searchButton.Visible = Owner.searchBox.Visible = false;
                        Owner.topLabel.Text = ResourceLookup.StringTable.GetString(48388);
                        Owner.exportButton.Text = ResourceLookup.StringTable.GetString(48400);

                        // Every controller is added checked, so the first query covers all
                        // controllers in the domain.
                        CheckedListBox checkList = new CheckedListBox();
                        checkList.Name = ResourceLookup.StringTable.GetString(48424);
                        // pageIndex is reused here as a running index, so that itemNames and
                        // controllerIds are filled in the same order as the check list. For
                        // example, three controllers give indexes 0, 1 and 2, and pageIndex ends
                        // at 3.
                        Owner.pageIndex = 0;

                        Dictionary<int, string> domainControllers = formMain.logOnClient.GetDomainControllerToReportFilter(GlobalVariables.ConnectedDomain, out message);
                        Owner.itemNames = new string[domainControllers.Count];
                        int[] controllerIds = new int[domainControllers.Count];

                        foreach (KeyValuePair<int, string> pair in domainControllers)
                        {
                            checkList.Items.Add(new GeneralLib.FormUtil.ListItemExtender(pair.Value, pair.Key), true);
                            controllerIds[Owner.pageIndex] = pair.Key;
                            Owner.itemNames[Owner.pageIndex] = pair.Value;
                            Owner.pageIndex++;
                        }

                        // Holding an int[] here is what allows the int[] cast in the
                        // controller-based query below.
                        Owner.pendingState = controllerIds;

                        // After the check changes (Mono raises Click before it, Windows after it).
                        checkList.SelectedIndexChanged += new EventHandler(Owner.OnFilterListChanged);
                        ToolStripControlHost host = new ToolStripControlHost(checkList);
                        Owner.exportButton.DropDownItems.Add(host);
                        Owner.exportButton.DropDownOpening += new EventHandler(Owner.ApplyTheme);
                        break;
                    case ReportFilter.Workstation:
                        Owner.searchButton.Visible = Owner.searchBox.Visible = Owner.topLabel.Visible = true;
                        Owner.topLabel.Text = ResourceLookup.StringTable.GetString(48456);
                        Owner.exportButton.Visible = false;
                        // Workstation and user reports start from an empty search, so the first
                        // query runs with an empty string as its filter value.
                        Owner.pendingState = Owner.searchBox.Text = "";
                        break;
                    case ReportFilter.User:
                        Owner.searchButton.Visible = Owner.searchBox.Visible = Owner.topLabel.Visible = true;
                        Owner.topLabel.Text = ResourceLookup.StringTable.GetString(48440);
                        Owner.exportButton.Visible = false;
                        Owner.pendingState = Owner.searchBox.Text = "";
                        break;
                    // With no filter to choose, every filter control is hidden.
                    case ReportFilter.All:
                    case ReportFilter.None:
                        Owner.pendingState = Owner.searchBox.Text = "";
                        Owner.searchButton.Visible = Owner.searchBox.Visible = Owner.exportButton.Visible = Owner.topLabel.Visible = false;
                        break;
                }

                DataTable dataTable;
                // Only the domain controller filter uses the controller-based query. Every other
                // filter passes pendingState unchanged to GetReportData.
                if (Owner.reportFilter != ReportFilter.DomainController)
                    dataTable = formMain.logOnClient.GetReportData(Owner.reportType, Owner.reportFilter, Owner.pendingState, startDate, endDate, GlobalVariables.ConnectedDomain, out message);
                else
                    dataTable = formMain.logOnClient.GetDCBasedReportData(Owner.reportType, (int[])Owner.pendingState, startDate, endDate, GlobalVariables.ConnectedDomain, out message);

                // The count shows the rows returned for this run.
                Owner.countLabel.Text = string.Format(ResourceLookup.StringTable.GetString(48480), dataTable.Rows.Count);

                // The menu is rebuilt on each run. Its first entry is a fixed resource string, and
                // one entry follows for each visible column.
                Owner.bottomFormatButton.DropDownItems.Clear();
                Owner.bottomFormatButton.DropDownItems.Add(ResourceLookup.StringTable.GetString(48532)).Tag = ResourceLookup.StringTable.GetString(48542);

                // Each column entry carries the column's DataPropertyName in its Tag, so a
                // selection can be matched to its data field and not only to its header text.
                foreach (DataGridViewColumn dgvColumn in Owner.reportGrid.Columns)
                    if (dgvColumn.Visible == true)
                        Owner.bottomFormatButton.DropDownItems.Add(dgvColumn.HeaderText).Tag = dgvColumn.DataPropertyName;

                // The data is bound only after the menu is built, so the menu follows the columns
                // set by ConfigureColumns.
                Owner.reportGrid.DataSource = dataTable;

                // A None report fills the grid's width. Every other report sizes its columns to
                // the displayed cells.
                if (Owner.reportType == ReportType.None)
                    Owner.reportGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                else
                    Owner.reportGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            }
        }

        /// <summary>
        /// Runs one export from the argument stored in Arguments and shows the result in a message
        /// box. Arguments must be set before RunExport is called. Its Argument is read with an 'as'
        /// cast to WelleTor.ExportParameter, so any other type arrives as null.
        /// </summary>
        private sealed class ExportWorker
        {
            public DoWorkEventArgs Arguments;

            /// <summary>
            /// Export the filtered or listed results
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            public void RunExport(object sender, EventArgs e)
            {
                WelleTor.ExportParameter expPara = Arguments.Argument as WelleTor.ExportParameter;

                WelleTor.ExportLib expClient = new WelleTor.ExportLib(expPara);

                string strReturn = string.Empty;
                // Export returns false on failure and gives its message through strReturn. That
                // message is shown with the Hand icon, while success shows a fixed resource string
                // with the Asterisk icon.
                if (expClient.Export(out strReturn) == false)
                    MessageBox.Show(strReturn, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    MessageBox.Show(ResourceLookup.StringTable.GetString(48552), LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
