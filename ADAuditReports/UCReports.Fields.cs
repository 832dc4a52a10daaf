/*
 * Holds the state of a Windows Forms report user control: its child controls (a split container, a
 * data grid, six text-box column fields, two table layouts, two binding navigators with tool strip
 * buttons, menu items and search boxes, and two labels), five background workers, and plain fields
 * for a report type, filter, progress and send forms, pending state, page index and item names.
 * Only Dispose has a body here; it releases the components container and then hands off to the
 * base control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

using GeneralLib;
using ADLibrary;
using LogonCommonLibrary;
using ValriRix;


namespace ADAuditReports
{
    public partial class UCReports: UserControl
    {
        private IContainer components;
        private SplitContainer splitContainer;
        private DataGridView reportGrid;
        private BackgroundWorker dataWorker;
        private TableLayoutPanel filterLayoutPanel;
        private BindingNavigator filterNavigator;
        private ToolStripLabel topLabel;
        private ToolStripDropDownButton exportButton;
        private ToolStripSeparator topSeparatorOne;
        private ToolStripLabel pageLabel;
        private ToolStripDropDownButton dateRangeButton;
        private ToolStripMenuItem topExportItem;
        private ToolStripMenuItem topExportExcelItem;
        private ToolStripMenuItem topPrintItem;
        private ToolStripMenuItem topEmailItem;
        private ToolStripMenuItem topSaveItem;
        private ToolStripSeparator topSeparatorTwo;
        private Label statusLabel;
        private Label countLabel;
        private BackgroundWorker exportWorker;
        private BackgroundWorker emailWorker;
        private ToolStripTextBox searchBox;
        private ToolStripButton searchButton;
        private BackgroundWorker loadWorker;
        private BindingNavigator bindingNavigator;
        private ToolStripDropDownButton bottomOptionsButton;
        private ToolStripMenuItem bottomItemOne;
        private ToolStripMenuItem bottomItemTwo;
        private ToolStripMenuItem bottomItemThree;
        private ToolStripMenuItem bottomItemFour;
        private ToolStripMenuItem bottomItemFive;
        private ToolStripSeparator bottomSeparator;
        private ToolStripLabel bottomLabel;
        private ToolStripDropDownButton bottomFormatButton;
        private ToolStripDropDownButton bottomSortButton;
        private ToolStripMenuItem bottomSortAscItem;
        private ToolStripMenuItem bottomSortDescItem;
        private ToolStripMenuItem bottomGroupItem;
        private ToolStripMenuItem bottomFilterItem;
        private ToolStripMenuItem bottomColumnsItem;
        private ToolStripMenuItem bottomResetItem;
        private ToolStripTextBox bottomSearchTextBox;
        private ToolStripButton actionButton;
        private ToolStripButton bottomCancelButton;
        private BackgroundWorker exportWorker2;
        private TableLayoutPanel gridLayoutPanel;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn dateColumn;
        private DataGridViewTextBoxColumn reportColumnThree;
        private DataGridViewTextBoxColumn domainColumn;
        private DataGridViewTextBoxColumn descriptionColumn;
        private DataGridViewTextBoxColumn lastLogonColumn;

        /// <summary>
        /// Starts as null, so any code that reads this list before it is assigned must allow for
        /// null rather than an empty list.
        /// </summary>
        List<ToolStripItem> toolItems = null;
        FormProgress progressForm;
        ReportType reportType;
        ReportFilter reportFilter;
        FormSendReport sendReportForm;
        object pendingState;

        /// <summary>
        /// As an int field this starts at 0 until it is assigned.
        /// </summary>
        int pageIndex;
        string[] itemNames;

    #region Variables and delegates
    #endregion

    #region Internal subroutines and functions

        #region Load

        #endregion Load

        #region Requerys

        #endregion Requerys

        #region ToolStrip event handlers

        #endregion ToolStrip event handlers

        /// <summary>
        /// When disposing is true the call comes from Dispose(), so owned managed objects are
        /// released; from a finalizer it is false and only the base class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container may never have been created, so it is disposed only when present;
            // disposing it also disposes each component added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both cases and after the container is released, so the control's own handle
            // and base resources are freed either way.
            base.Dispose(disposing);
        }
    #endregion
    }
}
