using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WelleTor
{
    public partial class FormReportViewer : Form
    {
        public RequestedAction ReqAction;
        public string ExportFileName;
        
        private bool initialized = false;
        private MemoryStream m_rdl = null;

        Dictionary<string, RenderingExtension> renderingExts;

        private ExportParameter exportParameter;
        public RenderState renderState = RenderState.NotStarted;
        public BELLARIAExporter exporter = null;
        
        public FormReportViewer(ExportParameter exportParameter)
        {
            InitializeComponent();

            this.exportParameter = exportParameter;

            renderingExts = new Dictionary<string, RenderingExtension>();

            ReqAction = RequestedAction.None;

            ExportFileName = string.Empty;
        }

        /// <summary>
        /// Column names are used as they stand, without the stripping that ExportLib applies.
        /// </summary>
        private List<string> GetAvailableFields()
        {
            List<string> list = new List<string>();

            foreach (DataColumn dc in exportParameter.tableDataSource.Columns)
                list.Add(dc.ColumnName);

            return list;
        }

        private MemoryStream GenerateRdl(List<string> allFields)
        {
            MemoryStream rdl = new MemoryStream();

            RdlGenerator gen = new RdlGenerator();
            gen.AllFields = allFields;

            gen.SelectedFields = allFields;
            gen.exportParameter = exportParameter;

            gen.WriteXml(rdl);

            rdl.Position = 0;

            return rdl;
        }

        private void DumpRdl(MemoryStream rdl)
        {
        }

        internal void LoadReportViewerWithDataSource()
        {
            List<string> allFields = GetAvailableFields();

            if (m_rdl != null)
            {
                m_rdl.Dispose();
            }

            m_rdl = GenerateRdl(allFields);
            DumpRdl(m_rdl);

            ShowReport();
        }

        private void ShowReport()
        {
            // Reset drops the earlier definition and data sources, so reloading does not add a
            // second "Table" source.
            reportViewer1.Reset();

            reportViewer1.LocalReport.LoadReportDefinition(m_rdl);
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Table", exportParameter.tableDataSource));
            reportViewer1.RefreshReport();
        }

        // render extension
        internal void LoadRenderingExtensions()
        {
            // Excel, HTML and MHTML renderers are keyed by the file extension that Export looks
            // up.
            foreach (RenderingExtension e in reportViewer1.LocalReport.ListRenderingExtensions())
            {
                string s = e.Name.ToLower();

                if (s == "excel")
                {
                    renderingExts["xls"] = e;
                }
                else if (s == "htmlfile")
                {
                    renderingExts["html"] = e;
                }
                else if (s == "mhtmlfile")
                {
                    renderingExts["mht"] = e;
                }
            }
        }

        public RenderState RenderingState
        {
            get
            {
                return renderState;
            }
        }

        /// <summary>
        /// The extension of fileName selects the renderer, and only xls, html and mht are mapped.
        /// Other extensions do nothing. ExportDialog opens a save dialog prefilled with fileName.
        /// </summary>
        public bool Export(string fileName, out string message)
        {
            bool ret = false;
            message = string.Empty;

            try
            {
                string ext = Path.GetExtension(fileName).ToLower().Trim(new char[] { '.' });
                if (renderingExts.ContainsKey(ext))
                {
                    reportViewer1.ExportDialog(renderingExts[ext], string.Empty, fileName);
                    message = "File not saved";
                }
            }
            catch (Exception exc)
            {
                message = exc.Message;
                MessageBox.Show(message, "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ret;
        }

        /// <summary>
        /// The report is loaded first, and its rendering extensions are read from that report.
        /// </summary>
        private void FormReportViewer_Load(object sender, EventArgs e)
        {
            LoadReportViewerWithDataSource();

            LoadRenderingExtensions();
        }

        private void FormReportViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The viewer is disposed when the form closes.
            reportViewer1.Dispose();
        }

        private void reportViewer1_RenderingBegin(object sender, CancelEventArgs e)
        {
        }

        private void reportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            renderState = RenderState.Completed;
        }

        private void FormReportViewer_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Status changes arrive many times. Only the first one that reports CanExport marks
        /// rendering as complete and starts the timer; later ones are ignored.
        /// </summary>
        private void reportViewer1_StatusChanged(object sender, EventArgs e)
        {
            if (renderState != RenderState.Completed)
            {
                renderState = (reportViewer1.CurrentStatus.CanExport == true ? RenderState.Completed : RenderState.NotStarted);

                if (renderState == RenderState.Completed)
                {
                    timer1.Enabled = true;
                }
            }
        }

        public void Print()
        {
            reportViewer1.PrintDialog();
        }

        /// <summary>
        /// Runs the requested action once after rendering. The timer is disabled first so the
        /// action does not repeat.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            if (ReqAction == RequestedAction.Export)
            {
                string message;
                // Export to a file
                Export(ExportFileName, out message);
                this.Close();
                return;
            }

            if (ReqAction == RequestedAction.Print)
            {
                reportViewer1.PrintDialog();
                this.Close();
            }
            else if (ReqAction == RequestedAction.PrintPreview)
            {
                // Print preview keeps the form open, maximized and on the taskbar. Export and
                // Print close it.
                reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);

                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Maximized;
            }
        }
    }
}
