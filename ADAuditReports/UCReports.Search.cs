/*
 * Builds the search part of the report control and runs the search. GenerateSearchOptions is an
 * event handler. It puts a refresh button and a from/to date range on filterNavigator, keeping
 * every item in toolItems as well. It then fills the left split panel with one bold header per
 * report type and one toggle-style radio button per filter. urlSearch_Click combines the control's
 * reportType, reportFilter and pendingState fields with the date range and the bottom-bar inputs.
 * It calls the domain-controller search or the general search on logOnClient and binds the
 * resulting table to reportGrid with a row count.
 */
using ValriRix;
using LogonCommonLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ADAuditReports
{
    public partial class UCReports : UserControl
    {
        private void GenerateSearchOptions(object sender, EventArgs e)
        {
            ToolStripSeparator sep = new System.Windows.Forms.ToolStripSeparator();

            // Refresher

            ToolStripButton urlSearchButton = new System.Windows.Forms.ToolStripButton(SentenceList.GetHashValueByKey(33072));
            urlSearchButton.Font = new System.Drawing.Font(urlSearchButton.Font.FontFamily, urlSearchButton.Font.Size, System.Drawing.FontStyle.Bold);
            urlSearchButton.Image = LogonCommonVariables.Refresh;
            urlSearchButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Clicking refresh runs OnSendStarted, not urlSearch_Click.
            urlSearchButton.Click += new EventHandler(OnSendStarted);
            urlSearchButton.Name = SentenceList.GetHashValueByKey(33084);
            // Takes the value FormBase.IsLicensed has when this handler runs.
            urlSearchButton.Enabled = FormBase.IsLicensed;

            // Date Time picker

            DateTimePicker fromDateTimePicker = new DateTimePicker();
            fromDateTimePicker.Format = DateTimePickerFormat.Custom;
            fromDateTimePicker.Width = 100;
            // The default range starts two days back. If the picker is built on the 10th at 09:30,
            // "from" shows the 8th at 09:30. The "to" picker keeps the DateTimePicker default,
            // which is the time it was created.
            fromDateTimePicker.Value = DateTime.Now.AddDays(-2);

            ToolStripLabel fromLabel = new System.Windows.Forms.ToolStripLabel(SentenceList.GetHashValueByKey(33102));
            // Every item goes into toolItems as well as onto filterNavigator, so toolItems holds
            // the same filter items.
            this.toolItems.Add(fromLabel);
            filterNavigator.Items.Add(fromLabel);

            // ToolStripControlHost wraps an ordinary control so it can sit in a ToolStrip. The
            // second argument is the item's name.
            ToolStripControlHost fromHost = new ToolStripControlHost(fromDateTimePicker, SentenceList.GetHashValueByKey(33114));
            filterNavigator.Items.Add(fromHost);
            toolItems.Add(fromHost);
            this.toolItems.Add(sep);
            filterNavigator.Items.Add(sep);

            ToolStripLabel toLabel = new System.Windows.Forms.ToolStripLabel(SentenceList.GetHashValueByKey(33132));
            filterNavigator.Items.Add(toLabel);
            this.toolItems.Add(toLabel);

            DateTimePicker toDateTimePicker = new DateTimePicker();
            toDateTimePicker.Format = DateTimePickerFormat.Custom;
            toDateTimePicker.Width = 100;

            ToolStripControlHost toHost = new ToolStripControlHost(toDateTimePicker, SentenceList.GetHashValueByKey(33140));
            filterNavigator.Items.Add(toHost);
            toolItems.Add(toHost);
            filterNavigator.Items.Add(sep);
            this.toolItems.Add(sep);

            this.filterNavigator.Items.Add(urlSearchButton);

            // Both calls run only after every label, host, separator and the refresh button are in
            // place.
            BuildToolbar();
            SetToolStripItemsEnabled(false);

            // Control panel

            TableLayoutPanel reportPanel = new TableLayoutPanel();
            reportPanel.AutoSize = true;
            reportPanel.Margin = new System.Windows.Forms.Padding(0);
            reportPanel.ColumnCount = 1;
            reportPanel.Dock = System.Windows.Forms.DockStyle.Top;
            reportPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            splitContainer.Panel1.Controls.Add(reportPanel);
            // WinForms docks sibling controls by z-order, so this changes where the panel lands
            // among other top-docked controls in Panel1.
            reportPanel.BringToFront();

            // One counter gives each control its own row. With two report types holding 3 and 2
            // filters, the rows are header 0, filters 1 to 3, header 4 and filters 5 to 6.
            int rowTracker = 0;

            // Fill Report items

            foreach(KeyValuePair<KeyValuePair<ReportType, string>, Dictionary<ReportFilter, string>> lstReportItem in LogonCommonVariables.GetReportItem)
            {
                Label lblMessage = new Label();
                lblMessage.Margin = new System.Windows.Forms.Padding(0);
                lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
                lblMessage.Font = new System.Drawing.Font(lblMessage.Font, System.Drawing.FontStyle.Bold);
                lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblMessage.Text = lstReportItem.Key.Value;
                lblMessage.Paint += new PaintEventHandler(ForwardPaint);
                // The header keeps its ReportType in Tag.
                lblMessage.Tag = lstReportItem.Key.Key;
                reportPanel.Controls.Add(lblMessage, 0, rowTracker);
                // Row styles are added in the same order as the controls, so each 20-pixel style
                // matches its header row.
                reportPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                rowTracker++;

                foreach (KeyValuePair<ReportFilter, string> item in lstReportItem.Value)
                {
                    // Radio Prop and style

                    RadioButton rd = new RadioButton();

                    rd.FlatAppearance.BorderSize = 0;
                    rd.FlatStyle = FlatStyle.Flat;
                    rd.Appearance = Appearance.Button;
                    rd.Margin = new System.Windows.Forms.Padding(0);
                    rd.Dock = System.Windows.Forms.DockStyle.Fill;
                    // All these buttons share reportPanel, so WinForms keeps only one checked
                    // across every report type. Each new choice raises CheckedChanged on the old
                    // button and then on the new one.
                    rd.CheckedChanged += new EventHandler(OnReportOptionChanged);
                    // With Appearance.Button, the checked state appears only as this back colour.
                    rd.FlatAppearance.CheckedBackColor = FormBase.themeManager.SelectedBackColor;
                    rd.FlatAppearance.MouseOverBackColor = FormBase.themeManager.HoverBackColor;

                    rd.Text = item.Value;
                    // The Tag joins the report type, a separator string and the filter as text, so
                    // a single button names both.
                    rd.Tag = lstReportItem.Key.Key + SentenceList.GetHashValueByKey(33154) + item.Key;
                    rd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                    reportPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    reportPanel.Controls.Add(rd, 0, rowTracker);
                    rowTracker++;
                }
            }
        }

        private void urlSearch_Click(object sender, EventArgs e)
        {
            string returnData = string.Empty;

            DataTable dataContainer = new DataTable();

            // Searches only when actionButton shows the expected caption and the text box is not
            // empty.
            if (actionButton.Text == SentenceList.GetHashValueByKey(33166) && bottomSearchTextBox.Text != "")
            {
                // Also skips text that is only whitespace.
                if (!string.IsNullOrWhiteSpace(bottomSearchTextBox.Text))
                {
                    DateTime? toDate = null;
                    // GetStartDate returns the start of the range and gives back the end through
                    // toDate.
                    DateTime? fromDate = GetStartDate(out toDate);

                    // Domain-controller filtering takes pendingState as an array, while every
                    // other filter takes it as a string.
                    if (this.reportFilter != ReportFilter.DomainController)
                    {
                        dataContainer = formMain.logOnClient.SearchData(GlobalVariables.ConnectedDomain,
                            this.reportType, this.reportFilter, this.pendingState.ToString(), fromDate,
                            toDate, bottomFormatButton.Tag.ToString(), bottomSortButton.Text,
                            bottomSearchTextBox.Text, out returnData);
                    }
                    else
                    {
                        // pendingState must hold an int[] here, or the cast throws.
                        // bottomFormatButton.Tag must be non-null in both branches.
                        dataContainer = formMain.logOnClient.SearchDataForDC(GlobalVariables.ConnectedDomain,
                            this.reportType, this.reportFilter, (int[])this.pendingState, fromDate,
                            toDate, bottomFormatButton.Tag.ToString(), bottomSortButton.Text,
                            bottomSearchTextBox.Text, out returnData);
                    }

                    reportGrid.DataSource = dataContainer;
                    // A table of 15 rows shows the caption text followed by 15.
                    countLabel.Text = SentenceList.GetHashValueByKey(33182) + dataContainer.Rows.Count;
                }
            }
        }
    }
}
