/*
 * Handles the report control's filter choices, report loading, export and header text. Checked
 * filter items are copied into pendingState and itemNames. InitializeReportView resets the bottom
 * toolbar and starts dataWorker behind a modal progress dialog. OnExportClicked loads the export
 * settings for the connected domain, fills them with the table from BuildExportTable and the
 * current title, asks for a file path and passes the parameter to exportWorker2.
 * BuildReportSubtitle and BuildFilterSummary build text from the date range button and the filter
 * tag list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GeneralLib;
using LogonCommonLibrary;
using WelleTor;
using ValriRix;


namespace ADAuditReports
{
    public partial class UCReports : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterListChanged(object sender, EventArgs e)
        {
            // Both arrays are sized from the checked count and rebuilt on every change, so with
            // nothing checked they become empty arrays.
            int[] values = new int[(sender as CheckedListBox).CheckedItems.Count];
            itemNames = new string[(sender as CheckedListBox).CheckedItems.Count];
            var index = 0;
            foreach (GeneralLib.FormUtil.ListItemExtender item in (sender as CheckedListBox).CheckedItems)
            {
                // Each checked item must be a ListItemExtender whose Value holds an int, or the
                // cast throws.
                values[index] = (int)item.Value;
                itemNames[index] = item.Text;
                index++;
            }
            // The selection is only stored here; nothing in this method reruns the report.
            pendingState = values;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeReportView(object sender, EventArgs e)
        {
            actionButton.Text = "Filter";
            bottomSearchTextBox.Text = "";//needed for all reports
            bottomFormatButton.Text = "All";
            // The Tag here is the plain string "All". BuildFilterSummary enumerates the Tag only
            // when the button text is "Filters", so this value is never iterated.
            bottomFormatButton.Tag = "All";
            bottomSortButton.Text = "Contains";
            progressForm = new FormProgress("Loading Report ...", false);
            // The worker is started before ShowDialog because ShowDialog blocks until the progress
            // dialog is closed.
            dataWorker.RunWorkerAsync();
            progressForm.ShowDialog(ParentForm);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReportDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's caption becomes the match mode shown on the button, replacing the
            // default "Contains".
            bottomSortButton.Text = e.ClickedItem.Text;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Returning here means no settings are read and no dialog is shown.
            if (reportGrid.Rows.Count <= 0)//no data
            {
                return;
            }

            string message = string.Empty;
            // The item's Tag is parsed case-insensitively, so "pdf" maps to FileType.PDF. A Tag
            // that matches no member makes Enum.Parse throw.
            FileType ft = (FileType)Enum.Parse(typeof(FileType), e.ClickedItem.Tag.ToString(), true);
            DataTable dt = BuildExportTable();

            // The same message variable receives both out values, so only the second call's
            // message remains.
            ExportParameter exportParameter = LogonCommonLibrary.MailContentSettings.GetObjectFromXmlString(formMain.logOnClient.LoadSettings(Path.Combine(LogonCommonLibrary.GlobalVariables.ConnectedDomain, LogonCommonLibrary.LogonCommonVariables.MailContentSettingsFileName), out message), out message).ExportParameter;

            exportParameter.tableDataSource = dt;
            exportParameter.FileType = ft;
            // The key depends on the report type: Logon uses "_LogOn_Report" and any other type
            // uses the failure key. The result is then indexed by reportFilter.
            exportParameter.ReportTitle = LogonCommonLibrary.LogonCommonVariables.GetReportItem[new KeyValuePair<ReportType, string>(reportType, reportType == ReportType.Logon ? "_LogOn_Report" : "_Logon_Failure_Report")][reportFilter];
            exportParameter.ReportScope = LogonCommonLibrary.GlobalVariables.ConnectedScope;
            exportParameter.Description = statusLabel.Text;

            bottomOptionsButton.DropDown.Close();

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = statusLabel.Text;

            switch (ft)
            {
                case FileType.PDF:
                    saveDialog.Filter = "PDF Files (*.pdf)|*.pdf";
                    break;
                case FileType.XLS:
                case FileType.CSV:
                case FileType.XLSX:
                    saveDialog.Filter = ft == FileType.CSV ? "CSV Files (*.csv)|*.csv" : ft == FileType.XLS ? "Excel Files (*.xls)|*.xls" : "Excel Files (*.xlsx)|*.xlsx";
                    break;
                case FileType.HTML:
                    saveDialog.Filter = "HTML Files (*.html)|*.html";
                    break;
            }

            // If the user cancels, the export stops here and no worker is started.
            if (DialogResult.OK != saveDialog.ShowDialog())
                return;

            exportParameter.FileName = saveDialog.FileName;
            progressForm = new FormProgress("Exporting Report ...", false);
            exportWorker2.RunWorkerAsync(exportParameter);
            progressForm.ShowDialog(ParentForm);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildReportSubtitle()
        {
            string resultString = LogonCommonLibrary.LogonCommonVariables.GetReportItem[new KeyValuePair<ReportType, string>(reportType, reportType == ReportType.Logon ? "Logon Report Title" : "Change Report Title")][reportFilter];
            string rangeText = dateRangeButton.Text;
            // The "Date Range" caption means custom dates are used. Any other caption is appended
            // as is, giving "Title - caption".
            if (rangeText == "Date Range")
            {
                DateTime? EndDate = null;
                DateTime? StartDate = GetStartDate(out EndDate);
                // A null date contributes an empty string to the concatenation, so the result
                // reads " To: " with nothing after it.
                resultString = string.Concat(new object[5] { resultString, " From: ", StartDate, " To: ", EndDate });
            }
            else
            {
                resultString += " - " + dateRangeButton.Text;
            }
            return resultString;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildFilterSummary()
        {
            string summary = "";
            if (bottomFormatButton.Text == "Filters")
            {
                foreach (string value in (IEnumerable)bottomFormatButton.Tag)
                {
                    // Only tag entries that contain "Filter" are listed. For example, "Name
                    // Filter" and "Host Filter" with the search text "abc" give "Name Filter: abc,
                    // Host Filter: abc".
                    if (!value.Contains("Filter"))
                        continue;

                    string previous = summary;
                    string[] parts = new string[5];
                    parts[0] = previous;
                    parts[1] = string.IsNullOrEmpty(summary) ? "" : ", ";
                    parts[2] = value;
                    parts[3] = ": ";
                    parts[4] = bottomSearchTextBox.Text;
                    summary = string.Concat(parts);
                }
            }
            // Returns an empty string unless the format button reads "Filters".
            return summary;
        }
    }
}
