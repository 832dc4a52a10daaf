using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using WelleTor;
using Xunit;

namespace LogonSuite.Tests
{
    public class WelleTorTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own directory, so parallel tests never share output files,
        /// and Dispose removes it with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "WelleTorTests." + Guid.NewGuid().ToString("N"));

        public WelleTorTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private ExportParameter Parameter(FileType type, string file)
        {
            DataTable table = new DataTable();
            table.Columns.Add("User Name");
            table.Columns.Add("Logon Time");
            table.Rows.Add("alice", "2024-01-02 08:00");
            // The comma inside the value checks that the CSV writer and reader keep it as one
            // field.
            table.Rows.Add("smith, bob", "2024-01-02 09:30");
            return new ExportParameter
            {
                ReportTitle = "Logon Report", ReportScope = "example.local", Description = "Last day", FooterText = "AD Logon Suite",
                Theme = ExportTheme.Blue.ToString(), tableDataSource = table, FileType = type, FileName = Path.Combine(dir, file)
            };
        }

        [Fact]
        public void CsvExportReadsBack()
        {
            ExportParameter parameter = Parameter(FileType.CSV, "logons.csv");
            string message;
            // The export's own message becomes the assertion text when the export fails.
            Assert.True(new ExportLib(parameter).Export(out message), message);

            DataTable read = CSVUtil.GetDatatableFromCSV(parameter.FileName);
            Assert.Equal(2, read.Columns.Count);
            Assert.Equal(new object[] { "alice", "2024-01-02 08:00" }, read.Rows[0].ItemArray);
            Assert.Equal(new object[] { "smith, bob", "2024-01-02 09:30" }, read.Rows[1].ItemArray);
        }

        [Fact]
        public void HtmlExportHasTitleThemeAndRows()
        {
            ExportParameter parameter = Parameter(FileType.HTML, "logons.html");
            string message;
            Assert.True(new ExportLib(parameter).Export(out message), message);

            string html = File.ReadAllText(parameter.FileName);
            Assert.Contains("<title>Logon Report</title>", html);
            Assert.Contains(HTMLUtil.TableBlueStyle, html);
            Assert.Contains("<td>smith, bob</td>", html);
        }

        // The report formats go through the generated RDL and the rendering extension each file extension names.
        [Theory]
        [InlineData(FileType.PDF, "logons.pdf")]
        [InlineData(FileType.XLS, "logons.xls")]
        [InlineData(FileType.XLSX, "logons.xlsx")]
        [InlineData(FileType.DOC, "logons.doc")]
        public void ReportExportRendersRows(FileType type, string file)
        {
            ExportParameter parameter = Parameter(type, file);
            // Only the report formats are given a page size; the CSV and HTML tests leave it
            // unset.
            parameter.PageSize = "A4";
            string message;
            Assert.True(new ExportLib(parameter).Export(out message), message);

            Assert.Contains("smith, bob", File.ReadAllText(parameter.FileName));
        }

        [Fact]
        public void ExportFailureIsReported()
        {
            // The "missing" subdirectory is never created, so writing the file fails and Export
            // must return false with a message.
            ExportParameter parameter = Parameter(FileType.PDF, Path.Combine("missing", "logons.pdf"));
            string message;
            Assert.False(new ExportLib(parameter).Export(out message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void ReportViewerShowsGeneratedReport()
        {
            using (FormReportViewer form = new FormReportViewer(Parameter(FileType.PDF, "logons.pdf")))
            {
                form.Show();
                Application.DoEvents();
                // A single DoEvents must be enough for the viewer to reach Completed.
                Assert.Equal(RenderState.Completed, form.RenderingState);
            }
        }
    }
}
