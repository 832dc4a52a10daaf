/*
 * A WinForms control that shows audit reports in a grid with two themed binding navigators.
 * Choosing a report option, loading and sending each build a new progress form in the shared
 * progressForm field, start a background worker and show the form. The worker's DoWork hands its
 * real work back to the UI thread through Invoke, and a completion handler closes whichever form
 * the field holds at that point. The text of the date-range drop-down controls whether the
 * toolItems entries are enabled, and GetStartDate turns that text into start and end dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GeneralLib;
using ADLibrary;
using LogonCommonLibrary;
using WelleTor;
using ValriRix;
using ResourceLookup;

namespace ADAuditReports
{
    public partial class UCReports : UserControl
    {
        //---Constructor
        public UCReports()
        {
            // toolItems is created before InitializeComponent, and SetToolStripItemsEnabled walks
            // it on every date-range click.
            toolItems = new List<ToolStripItem>();

            InitializeComponent();
            BELLARIARenderer renderer = new BELLARIARenderer();
            BindingNavigator[] bindNavArray = { filterNavigator, bindingNavigator };
            //Make graphics of BindingNavigator same as the desktop controls standard
            foreach (BindingNavigator bindNav in bindNavArray)
                bindNav.Renderer = renderer;
            // With auto-generation off, only the designer's columns appear, and the next two lines
            // bind two of them to DBVariables field names.
            reportGrid.AutoGenerateColumns = false;
            domainColumn.DataPropertyName = DBVariables.LogonTypeValue;
            descriptionColumn.DataPropertyName = DBVariables.StatusValue;

            //disable certain functions according to license
            bottomOptionsButton.Visible = splitContainer.Panel2.Visible = FormBase.IsLicensed;
        }
        //---End Constructor

        private void ForwardPaint(object sender, PaintEventArgs e)
        {
            FormBase.DrawBorder(sender, e);
        }

        private void OnReportOptionChanged(object sender, EventArgs e)
        {
            // Only the button that has become checked goes on, so switching between two buttons
            // that share this handler runs the report once.
            if (!(sender as RadioButton).Checked)
                return;
            statusLabel.Text = (sender as RadioButton).Text;
            // The Tag holds the type and the filter joined by a separator from the string table:
            // for a Tag "X<sep>Y", options[0] "X" is parsed as a ReportType and options[1] "Y" as
            // a ReportFilter. Enum.Parse throws if either part is not a member name.
            string[] options = (sender as RadioButton).Tag.ToString().Split(new string[] { StringTable.GetString(30090) }, StringSplitOptions.None);
            reportFilter = (ReportFilter)Enum.Parse(typeof(ReportFilter), options[1]);
            reportType = (ReportType)Enum.Parse(typeof(ReportType), options[0]);
            progressForm = new FormProgress(StringTable.GetString(30102), false);
            emailWorker.RunWorkerAsync();
            FormBase.ShowChildDialog(ParentForm, progressForm);
        }

        private void RunReportWork2(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a pool thread, and Invoke blocks it until PopulateReportGrid has
            // finished on the thread that owns the grid.
            Invoke(new EventHandler(PopulateReportGrid));
        }

        private void OnReportWorkCompleted2(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes the form in the shared field, which a later start may already have replaced.
            progressForm.Close();
        }

        private void OnLoadStarted(object sender, EventArgs e)
        {
            // The splitter strip is painted in the theme color from here on.
            splitContainer.Paint += new PaintEventHandler(PaintSplitterBackground);
            progressForm = new FormProgress(StringTable.GetString(30152), false);
            exportWorker.RunWorkerAsync();
            FormBase.ShowChildDialog(ParentForm, progressForm);
        }

        private void RunExportWork(object sender, DoWorkEventArgs e)
        {
            // Under Mono a control's Invoke runs on the calling thread until its Load is over (Mono only then takes the
            // thread that made it as its own), and the report list made there was never painted: go through the form.
            ParentForm.Invoke(new EventHandler(GenerateSearchOptions));
        }

        private void OnDateRangeMenuClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only the item whose text matches string 30202 enables the toolItems entries, and any
            // other item disables them. The button then takes the item's text, which GetStartDate
            // compares against.
            if (e.ClickedItem.Text == StringTable.GetString(30202))
                SetToolStripItemsEnabled(true);
            else
                SetToolStripItemsEnabled(false);
            dateRangeButton.Text = e.ClickedItem.Text;
        }

        private void OnSendStarted(object sender, EventArgs e)
        {
            progressForm = new FormProgress(StringTable.GetString(30218), false);
            dataWorker.RunWorkerAsync();
            FormBase.ShowChildDialog(ParentForm, progressForm);
        }

        private void OnExportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressForm.Close();
        }

        private void SetToolStripItemsEnabled(bool enabled)
        {
            foreach (ToolStripItem item in toolItems)
                item.Enabled = enabled;
        }

        private void PaintSplitterBackground(object sender, PaintEventArgs e)
        {
            // Only the splitter rectangle is filled, leaving the panels to paint themselves.
            e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.BackgroundColor), (sender as SplitContainer).SplitterRectangle);
        }

        private void OnExportItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The button shows the text and image of the last item clicked.
            exportButton.Text = e.ClickedItem.Text;
            exportButton.Image = e.ClickedItem.Image;
        }

        private void RunEmailWork(object sender, DoWorkEventArgs e)
        {
            // The request is built on the worker thread, with an empty message and the range from
            // GetStartDate, which fills endDate through its out parameter.
            ReportRequest request = new ReportRequest();
            request.Owner = this;
            request.message = string.Empty;
            request.endDate = null;
            request.startDate = GetStartDate(out request.endDate);
            // HandleRunClick runs on the UI thread, and the worker waits until it returns.
            Invoke(new EventHandler(request.HandleRunClick));
        }

        private void ConfigureColumns()
        {
            // Non-logon reports show the description and last-logon columns under one set of
            // headers. Logon reports use a second set of five headers and hide those two columns.
            if (reportType != ReportType.Logon)
            {
                descriptionColumn.Visible = lastLogonColumn.Visible = true;
                nameColumn.HeaderText = StringTable.GetString(30436);
                dateColumn.HeaderText = StringTable.GetString(30466);
                reportColumnThree.HeaderText = StringTable.GetString(30494);
                domainColumn.HeaderText = StringTable.GetString(30526);
                reportColumnFive.HeaderText = StringTable.GetString(30554);
                descriptionColumn.HeaderText = StringTable.GetString(30582);
            }
            else
            {
                nameColumn.HeaderText = StringTable.GetString(30268);
                dateColumn.HeaderText = StringTable.GetString(30300);
                reportColumnThree.HeaderText = StringTable.GetString(30330);
                domainColumn.HeaderText = StringTable.GetString(30364);
                reportColumnFive.HeaderText = StringTable.GetString(30394);
                descriptionColumn.Visible = lastLogonColumn.Visible = false;
            }
        }

        private void ApplyTheme(object sender, EventArgs e)
        {
            (sender as ToolStripDropDownButton).DropDown.BackColor = FormBase.themeManager.MenuBackColor;
        }

        private void OnSendCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressForm.Close();
        }

        /// <summary>
        /// endDate is null only for string 30612 and otherwise defaults to now. One branch then
        /// picks the start date. For example, at 10:00 the -29 branch starts at 10:00 twenty-nine
        /// days back, the -6 branch six days back and the -2 branch two days back. If no text
        /// matches, startDate stays null.
        /// </summary>
        private DateTime? GetStartDate(out DateTime? endDate)
        {
            DateTime? startDate = null;
            if (dateRangeButton.Text == StringTable.GetString(30612))
                endDate = null;
            else
                endDate = DateTime.Now;

            if (dateRangeButton.Text == StringTable.GetString(30622))
            {
                // The pickers are found in filterNavigator by key. If an item is missing or is not
                // a picker host, a cast yields null and the member access throws. Both pickers
                // override the default endDate.
                startDate = ((filterNavigator.Items[StringTable.GetString(30638)] as ToolStripControlHost).Control as DateTimePicker).Value;
                endDate = ((filterNavigator.Items[StringTable.GetString(30656)] as ToolStripControlHost).Control as DateTimePicker).Value;
            }
            else if (dateRangeButton.Text == StringTable.GetString(30670))
            {
                startDate = DateTime.Now.AddDays(-29d);
            }
            else if (dateRangeButton.Text == StringTable.GetString(30698))
            {
                startDate = DateTime.Now.AddDays(-2d);
            }
            else if (dateRangeButton.Text == StringTable.GetString(30724))
            {
                startDate = DateTime.Now.AddDays(-6d);
            }
            else if (dateRangeButton.Text == StringTable.GetString(30750))
            {
                // Start and end come from separate DateTime.Now calls, so the end falls a moment
                // after the start.
                startDate = DateTime.Now;
            }
            else if (dateRangeButton.Text == StringTable.GetString(30764))
            {
                // Start and end are both the same time of day one day back.
                startDate = DateTime.Now.AddDays(-1d);
                endDate = DateTime.Now.AddDays(-1d);
            }
            return startDate;
        }
    }
}
