/*
 * Holds the settings for exporting a DataTable as a report: title and description text, footer,
 * page-number and logo flags, output file name and type, and page size. Page width and height
 * can't be set directly and change only through the PageSize setter.
 */
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace WelleTor
{
    public class ExportParameter
    {
        public string ReportTitle;  //报表标题
        public string ReportScope;
        public string Description;
        public string Theme;
        public string ImageName;
        public bool needFooter;
        public bool needPageNumber;
        public bool needLogo;
        public DataTable tableDataSource;
        public string FooterText;
        public string FileName;
        public FileType FileType;

        private string pagesize;
        private string pagewidth;
        private string pageheight;

        public ExportParameter()
        {
            Theme = @"Theme";
            needFooter = true;
            needPageNumber = true;
            tableDataSource = new DataTable();
            FooterText = "示例报表系统";
            // Fields are set directly, so the printer lookup in PageSize doesn't run for these
            // defaults.
            pagesize = "A4";
            pagewidth = "7.4in";
            pageheight = "12.7in";
        }
        public string RecordCount
        {
            get
            {
                return tableDataSource.Rows.Count.ToString();
            }
        }
        public string PageSize
        {
            get
            {
                return pagesize;
            }
            set
            {
                pagesize = value;
                // The name must match a paper name exactly. The first match wins. With no match,
                // the new name is stored but width and height keep their old values.
                foreach (PaperSize ps in new PrinterSettings().PaperSizes)
                {
                    if (ps.PaperName == pagesize)
                    {
                        // Sizes are in hundredths of an inch, so a Width of 827 becomes "8.27in".
                        // The invariant culture keeps the decimal point a dot.
                        pagewidth = (ps.Width / 100.0).ToString(System.Globalization.CultureInfo.InvariantCulture) + "in";
                        pageheight = (ps.Height / 100.0).ToString(System.Globalization.CultureInfo.InvariantCulture) + "in";
                        break;
                    }
                }
            }
        }
        public string PageWidth
        {
            get
            {
                return pagewidth;
            }
        }
        public string PageHeight
        {
            get
            {
                return pageheight;
            }
        }
    }
}
