/*
 * Fills the report view. PopulateReportGrid sets up the columns, refreshes the status line through
 * UpdateStatus, and fetches a DataTable from formMain.logOnClient for the current report type,
 * filter, dates and pendingState. It then rebuilds the format drop-down from the visible columns
 * and binds the table. RunReportWork and OnReportWorkCompleted are background-work handlers: one
 * hands an export to the UI thread, the other closes progressForm. pendingState is shared state:
 * an int[] under the domain controller filter, and the search text under the user and workstation
 * filters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ResourceLookup;
using LogonCommonLibrary;

namespace ADAuditReports
{

    public partial class UCReports : UserControl
    {
        /// <summary>
        /// Builds the statusLabel text from a date part and a filter detail; a filter outside these
        /// four cases leaves the label unchanged.
        /// </summary>
        void UpdateStatus()
        {
            DateTime? endDate = null;

            switch (reportFilter)
            {
                case ReportFilter.All:
                    string allDetail = reportType == ReportType.UserPasswordHistory ? StringTable.GetString(32372) : StringTable.GetString(32342);
                    // The button text itself is the date part unless it equals that table string,
                    // in which case GetStartDate supplies both dates. Arguments are evaluated left
                    // to right, so the out call fills endDate before endDate.Value is read.
                    statusLabel.Text = dateRangeButton.Text != StringTable.GetString(32408)
                        ? string.Format(StringTable.GetString(32482), dateRangeButton.Text, allDetail)
                        : string.Format(StringTable.GetString(32424), GetStartDate(out endDate).Value, endDate.Value, allDetail);
                    break;

                case ReportFilter.DomainController:
                    // pendingState must hold an int[] here. When its length differs from
                    // pageIndex, itemNames are joined with a table separator; when they are equal,
                    // one fixed table string stands in for the names.
                    string controllers = (this.pendingState as int[]).Length != this.pageIndex
                        ? string.Join(StringTable.GetString(32514), this.itemNames)
                        : StringTable.GetString(32520);
                    statusLabel.Text = dateRangeButton.Text != StringTable.GetString(32538)
                        ? string.Format(StringTable.GetString(32648), dateRangeButton.Text, controllers)
                        : string.Format(StringTable.GetString(32554), GetStartDate(out endDate).Value, endDate.Value, controllers);
                    break;

                case ReportFilter.User:
                    // An empty search box shows a fixed table string instead of a blank name.
                    string userName = searchBox.Text == string.Empty ? StringTable.GetString(32714) : searchBox.Text;
                    statusLabel.Text = dateRangeButton.Text != StringTable.GetString(32734)
                        ? string.Format(StringTable.GetString(32816), dateRangeButton.Text, userName)
                        : string.Format(StringTable.GetString(32750), GetStartDate(out endDate).Value, endDate.Value, userName);
                    break;

                case ReportFilter.Workstation:
                    string computerName = searchBox.Text == string.Empty ? StringTable.GetString(32854) : searchBox.Text;
                    statusLabel.Text = dateRangeButton.Text != StringTable.GetString(32882)
                        ? string.Format(StringTable.GetString(32964), dateRangeButton.Text, computerName)
                        : string.Format(StringTable.GetString(32898), GetStartDate(out endDate).Value, endDate.Value, computerName);
                    break;
            }

        }

        private void RunReportWork(object sender, DoWorkEventArgs e)
        {
            ExportWorker worker = new ExportWorker();
            worker.Arguments = e;
            // Control.Invoke runs RunExport on the UI thread and blocks this worker thread until
            // it returns, so the export has ended before the work counts as complete.
            this.Invoke(new EventHandler(worker.RunExport));
        }

        private void OnReportWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised after DoWork ends, including when it throws, so the
            // progress form is closed in either case.
            progressForm.Close();
        }

        private void PopulateReportGrid(object sender, EventArgs e)
        {
            ConfigureColumns();
            UpdateStatus();

            // Unbinds the previous rows so the grid holds no stale data while the new query runs.
            this.reportGrid.DataSource = null;

            string message = string.Empty;
            DateTime? endDate = null;
            DateTime? startDate = GetStartDate(out endDate);

            DataTable table;

            switch (reportFilter)
            {
                case ReportFilter.User:
                case ReportFilter.Workstation:
                    // For these two filters the search text becomes the query argument, replacing
                    // whatever pendingState held before.
                    this.pendingState = searchBox.Text;
                    break;
            }

            // Domain controller reports use a separate call, which requires pendingState to be an
            // int[].
            if (reportFilter == ReportFilter.DomainController)
            {
                table = formMain.logOnClient.GetDCBasedReportData(
                    this.reportType,
                    (int[])this.pendingState,
                    startDate,
                    endDate,
                    GlobalVariables.ConnectedDomain, out message);
            }
            else
            {
                table = formMain.logOnClient.GetReportData(
                    this.reportType,
                    this.reportFilter,
                    this.pendingState,
                    startDate,
                    endDate,
                    GlobalVariables.ConnectedDomain,
                    out message);
            }

            this.countLabel.Text = string.Format(StringTable.GetString(33002), table.Rows.Count);

            bottomFormatButton.DropDownItems.Clear();
            // The fixed first entry comes before one entry per visible column. Each column entry's
            // tag holds the column's DataPropertyName, the field it binds to.
            bottomFormatButton.DropDownItems.Add(StringTable.GetString(33052)).Tag = StringTable.GetString(33062);

            foreach (DataGridViewColumn column in this.reportGrid.Columns)
            {
                if (column.Visible)
                {
                    this.bottomFormatButton.DropDownItems.Add(column.HeaderText).Tag = column.DataPropertyName;
                }
            }

            // The table is bound last, after the count and the drop-down have been filled from the
            // columns set up by ConfigureColumns.
            this.reportGrid.DataSource = table;

        }
    }
}
