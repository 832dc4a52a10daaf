using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WelleTor
{
    /// <summary>
    /// Writes tableDataSource to FileName in the chosen FileType. PDF, XLS, XLSX and DOC go through
    /// a generated report definition; HTML and CSV go through their helpers.
    /// </summary>
    public class ExportLib
    {
        ReportViewer reportViewer1;
        MemoryStream m_rdl;
        Dictionary<string, RenderingExtension> renderingExts;

        // Input data structure
        private ExportParameter exportParameter;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="exportParameter"></param>
        public ExportLib(ExportParameter exportParameter)
        {
            renderingExts = new Dictionary<string, RenderingExtension>();

            // Set the properties
            this.exportParameter = exportParameter;

            // Create a report viewer for PDF, Excel output
            reportViewer1 = new ReportViewer();

            // Remove special characters from table data
            foreach (DataColumn col in exportParameter.tableDataSource.Columns)
            {
                // This renames the columns of the caller's own table. For example, "Actual Cost $"
                // becomes "Cost". Two names that reduce to the same text throw here.
                col.ColumnName = FormatColumns(col.ColumnName);
            }
        }

        /// <summary>
        /// Return the available fields name
        /// </summary>
        /// <returns></returns>
        private List<string> GetAvailableFields()
        {
            List<string> allFields = new List<string>();
            foreach (DataColumn col in exportParameter.tableDataSource.Columns)
            {
                allFields.Add(FormatColumns(col.ColumnName));
            }
            return allFields;
        }

        /// <summary>
        /// Format the available data
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static string FormatColumns(string col)
        {
            string retVal = string.Empty;
            retVal = col
            .Replace("Actual", string.Empty)
            .Replace(" ", string.Empty)
            .Replace("$", string.Empty)
            .Replace("%", string.Empty);
            return retVal;
        }

        private MemoryStream GenerateRdl(List<string> allFields)
        {
            // Generate the RDL
            MemoryStream rdl = new MemoryStream();
            RdlGenerator RdlGenerator = new RdlGenerator();
            RdlGenerator.AllFields = allFields;
            RdlGenerator.SelectedFields = allFields;
            RdlGenerator.exportParameter = exportParameter;
            RdlGenerator.WriteXml(rdl);
            // Rewind so LoadReportDefinition reads the definition from its first byte.
            rdl.Position = 0;

            return rdl;
        }

        private void DumpRdl(MemoryStream rdl)
        {
        }

        /// <summary>
        /// Load the Report Viewer with a data source
        /// </summary>
        internal void LoadReportViewerWithDataSource()
        {
            List<string> allFields = GetAvailableFields();

            // The previous definition stream is released before a new one replaces it.
            if (m_rdl != null)
                m_rdl.Dispose();

            m_rdl = GenerateRdl(allFields);

            DumpRdl(m_rdl);

            ShowReport();
        }

        /// <summary>
        /// Show the report into the Report Viewer
        /// </summary>
        private void ShowReport()
        {
            // Reset clears the previous definition and data sources, so "Table" is added only once
            // per load.
            reportViewer1.Reset();

            // Add the RDL as the report definition
            reportViewer1.LocalReport.LoadReportDefinition(m_rdl);

            // Add the datasource
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Table", exportParameter.tableDataSource));

            // Refresh the report
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Load the supported rendering extensions
        /// </summary>
        internal void LoadRenderingExtensions()
        {
            // Load available rendering extensions
            RenderingExtension[] allExtensions = reportViewer1.LocalReport.ListRenderingExtensions();
            for (int i = 0; i < allExtensions.Length; i++)
            {
                RenderingExtension ext = allExtensions[i];
                // The renderer is chosen by the file name's extension, not by FileType.
                string lowerExtName = ext.Name.ToLower();
                if (lowerExtName == "pdf")
                    renderingExts[lowerExtName] = ext;
                else if (lowerExtName == "excelopenxml")
                    renderingExts["xls"] = renderingExts["xlsx"] = ext;
                else if (lowerExtName == "wordopenxml")
                    renderingExts["doc"] = ext;
            }
        }

        /// <summary>
        /// Export all the data
        /// </summary>
        /// <param name="message">if return FALSE, output a message</param>
        /// <returns>Returns FALSE if any error occured</returns>
        public bool Export(out string message)
        {
            // The result is false either on an exception, with message set, or when no renderer
            // matches the extension, with message left empty.
            bool retVal = false;

            message = string.Empty;

            try
            {
                string ext;
                DataTable dt;
                FileType fileType = exportParameter.FileType;

                switch (fileType)
                {
                    case FileType.HTML:
                        // Call the html exchange here
                        HTMLUtil.CreateHTMLFile(exportParameter);
                        retVal = true;
                        break;

                    case FileType.PDF:
                    case FileType.XLS:
                    case FileType.XLSX:
                    case FileType.DOC:
                        
                        // Load the Report Viewer with the data
                        LoadReportViewerWithDataSource();

                        // Load the rendering extensions
                        LoadRenderingExtensions();

                        // Get the file extension
                        ext = Path.GetExtension(exportParameter.FileName).ToLower().Trim('.');

                        // When the extension has no renderer, nothing is written.
                        if (renderingExts.ContainsKey(ext))
                        {
                            Microsoft.Reporting.WinForms.Warning[] warningMessages = null;
                            string[] streams = null;
                            string mimeType;
                            string encoding;
                            string extension;
                            byte[] bytes = reportViewer1.LocalReport.Render(
                                    renderingExts[ext].Name, null, out mimeType, out encoding, out extension, out streams, out warningMessages);

                            // FileMode.Create overwrites any existing file.
                            FileStream fs = new FileStream(exportParameter.FileName, FileMode.Create);
                            fs.Write(bytes, 0, bytes.Length);
                            fs.Close();

                            // The viewer is disposed only on this path. HTML, CSV and unmatched
                            // extensions leave it alive.
                            reportViewer1.Dispose();
                            retVal = true;
                        }

                        break;
                    case FileType.CSV:
                        // Call the csv exchange here
                        dt = exportParameter.tableDataSource;
                        CSVUtil.CreateCsvFile(exportParameter.FileName, dt);
                        retVal = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return retVal;
        }

        private void FormReportViewer_Load(object sender, EventArgs e)
        {
            
        }
    }
}
