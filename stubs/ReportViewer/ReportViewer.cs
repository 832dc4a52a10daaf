// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control), which no package registry serves.
// Only the members WelleTor calls. It does not lay a report out: LocalReport.Render returns the rows of the data sources
// that the report definition's data sets name, as plain text (one tab-separated line per row), whatever the format asked.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum PageCountMode { Estimate, Actual }

    public enum DisplayMode { Normal, PrintLayout }

    public class Warning { }

    public class RenderingCompleteEventArgs : EventArgs { }

    public class RenderingExtension
    {
        internal RenderingExtension(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportViewerStatus
    {
        public bool CanExport { get; internal set; }
    }

    public class LocalReport
    {
        private static readonly string[] extensions = { "Excel", "EXCELOPENXML", "IMAGE", "PDF", "WORD", "WORDOPENXML" };
        private XDocument definition;

        public LocalReport() { DataSources = new ReportDataSourceCollection(); }

        public ReportDataSourceCollection DataSources { get; private set; }

        public void LoadReportDefinition(Stream report) { definition = XDocument.Load(report); }

        public RenderingExtension[] ListRenderingExtensions()
        {
            return extensions.Select(name => new RenderingExtension(name)).ToArray();
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (!extensions.Contains(format, StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException("Specified argument was out of the range of valid values: " + format, "format");
            mimeType = "text/plain";
            encoding = "utf-8";
            // These are fixed as text/plain and txt here, whereas the real LocalReport returns the
            // MIME type and extension of the chosen format, such as application/pdf and pdf.
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(RenderText());
        }

        internal string RenderText()
        {
            if (definition == null)
                throw new InvalidOperationException("The report definition for report '' has not been specified.");
            XNamespace ns = definition.Root.Name.Namespace;
            StringBuilder text = new StringBuilder();
            foreach (XElement dataSet in definition.Descendants(ns + "DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = DataSources.FirstOrDefault(s => s.Name == name);
                if (source == null)
                    throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
                string[] fields = dataSet.Descendants(ns + "DataField").Select(f => f.Value).ToArray();
                text.AppendLine(string.Join("\t", fields));
                foreach (DataRow row in ((DataTable)source.Value).Rows)
                    text.AppendLine(string.Join("\t", fields.Select(f => Convert.ToString(row[f]))));
            }
            return text.ToString();
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

        public ReportViewer()
        {
            Controls.Add(view);
            Reset();
        }

        public event EventHandler<EventArgs> StatusChanged;

        public LocalReport LocalReport { get; private set; }
        public ReportViewerStatus CurrentStatus { get; private set; }
        public PageCountMode PageCountMode { get; set; }
        public DisplayMode DisplayMode { get; private set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowExportButton { get; set; }

        public void Reset()
        {
            LocalReport = new LocalReport();
            CurrentStatus = new ReportViewerStatus();
            view.Text = string.Empty;
        }

        // Shows the rendered rows, or the processing error as the real viewer does, then reports the new status.
        public void RefreshReport()
        {
            try
            {
                view.Text = LocalReport.RenderText();
                CurrentStatus.CanExport = true;
            }
            catch (Exception e)
            {
                view.Text = e.Message;
                CurrentStatus.CanExport = false;
            }
            if (StatusChanged != null)
                StatusChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only stores the mode; the real control switches to a print-layout preview, while this
        /// stub's text box shows the same text either way.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode) { DisplayMode = mode; }

        public DialogResult ExportDialog(RenderingExtension format, string deviceInfo, string fileName)
        {
            string mimeType, encoding, extension;
            string[] streams;
            Warning[] warnings;
            // Writes the file straight away, shows no save dialog and always returns OK, unlike
            // the real ExportDialog, which asks the user where to save and can be cancelled.
            File.WriteAllBytes(fileName, LocalReport.Render(format.Name, deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings));
            return DialogResult.OK;
        }

        // Prints the shown text on one page of the printer chosen in the print dialog.
        public DialogResult PrintDialog()
        {
            using (PrintDocument document = new PrintDocument())
            using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog { Document = document })
            {
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    document.PrintPage += (sender, e) => e.Graphics.DrawString(view.Text, Font, Brushes.Black, e.MarginBounds);
                    document.Print();
                }
                return result;
            }
        }
    }
}
