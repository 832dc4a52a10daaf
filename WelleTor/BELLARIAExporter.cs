/*
 * Wraps a FormReportViewer so callers can export, print-preview or print tabular data, taken
 * either from a supplied ExportParameter or copied as formatted text from a DataGridView into a
 * DataTable. Each public action first records the requested action (and, for export, the file
 * name) on the form. If the form's renderState is not Completed, the action shows the form;
 * otherwise it acts on the already rendered viewer. Dispose closes and disposes the form, so the
 * exporter cannot be used afterwards.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;


namespace WelleTor
{
    public class BELLARIAExporter
    {     
        public FormReportViewer FormControl;
        private ExportParameter exportParameter;
        /// <summary>
        /// True after the ExportParameter constructor; after the grid constructor only when a grid
        /// was given.
        /// </summary>
        private bool initialized;
        private MemoryStream m_rdl;
        private Dictionary<string, RenderingExtension> renderingExts;
        private bool reportViewerLoaded;
        public bool IsInitialized
        {
            get { return initialized; }
        }
        #region constructor selections
        public BELLARIAExporter(ExportParameter exportParameter)
        {           
            renderingExts = new Dictionary<string, RenderingExtension>();
            this.exportParameter = exportParameter;            
            initialized = true;
            FormControl = new FormReportViewer(exportParameter);                   
        }

        /// <param name="startColIndex">columns with an index below startColIndex are not exported</param>
        public BELLARIAExporter(DataGridView dataGridView, int startColIndex)
        {
            renderingExts = new Dictionary<string, RenderingExtension>();
            if (dataGridView != null)
            {
                initialized = true;
                exportParameter = new ExportParameter();
                exportParameter.tableDataSource = new DataTable();
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    // Columns and cells are skipped by the same index test, so each row array
                    // lines up with the DataTable columns. For example, with startColIndex 2 and
                    // five grid columns, the table gets columns 2 to 4 and each row adds three
                    // strings.
                    if (col.Index < startColIndex)//skip header hidden columns
                        continue;//skip the header columns.

                    exportParameter.tableDataSource.Columns.Add(col.Name);
                }

                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    List<string> arrayList = new List<string>();
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.ColumnIndex < startColIndex)//skip header hidden columns
                            continue;//skip the header columns.

                        // Stores the displayed text rather than the raw value, so every exported
                        // column holds strings.
                        arrayList.Add(cell.FormattedValue.ToString());
                    }
                    exportParameter.tableDataSource.Rows.Add(arrayList.ToArray());
                }
            }

            FormControl = new FormReportViewer(exportParameter);
        }
        #endregion

        void startform()
        {
            FormControl.Show();
        }

        //Generate reports results:
        /// <summary>
        /// file name must be correct
        /// </summary>
        public bool ExportDataSource(string fileName, out string message)
        {       
            bool result = false;
            message = string.Empty;
            FormControl.ExportFileName = fileName;
            FormControl.ReqAction = RequestedAction.Export;
            if (FormControl.renderState != RenderState.Completed)
            {
                startform();
            }
            // Export runs whether or not the form had to be shown first, and its message is passed
            // straight back to the caller.
            result = FormControl.Export(fileName, out message);
            return result;
        }

        public void Dispose()
        {
            FormControl.Close();
            FormControl.Dispose();
        }

        public void PrintPreview()
        {
            FormControl.ReqAction = RequestedAction.PrintPreview;
            if (FormControl.renderState != RenderState.Completed)
            {
                startform();
            }
            else
            {
                // The report is already rendered, so the existing viewer is switched to print
                // layout and maximized instead of being shown again.
                FormControl.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
                FormControl.ShowInTaskbar = true;
                FormControl.WindowState = FormWindowState.Maximized;
            }
        }

        public void Print()
        {
            FormControl.ReqAction = RequestedAction.Print;
            if (FormControl.renderState != RenderState.Completed)
            {
                startform();
            }
            else
            {
                // Prints straight from the completed render without showing the form.
                FormControl.Print();
            }
        }
    }
}
