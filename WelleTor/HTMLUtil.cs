/*
 * Builds a standalone HTML report from an ExportParameter's DataTable and writes it to disk.
 * CreateHTMLFile wraps the markup from GetHtmlTableStrFromDataTable in a page whose style block
 * GetStyleContent picks by theme name. The header embeds the logo as a base64 PNG from ImageData.
 * The static availableImage flag links these steps: ImageData sets it, and the logo's display
 * expression reads it, which works because array initializer elements are evaluated left to right.
 * The theme styles are built once, in the static constructor, from a single template.
 */
namespace WelleTor
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Text;

    public class HTMLUtil
    {
        /// <summary>
        /// Template with four slots: body background, body border colour, header background and
        /// header text colour; the doubled braces escape the CSS braces for string.Format.
        /// </summary>
        public static string UnformatterStyleString;
        public static string TableGrayStyle;
        public static string TableBlueStyle;
        public static string TableRedStyle;
        public static string TableGreenStyle;
        /// <summary>
        /// Written by ImageData on every call; false after a failed load, which hides the logo.
        /// </summary>
        private static bool availableImage = true;

        /// <summary>
        /// Matching is exact and case-sensitive, so "blue", null or any other value returns an
        /// empty string and the page gets no style block.
        /// </summary>
        public static string GetStyleContent(string theme)
        {
            string str = "";
            if (theme == "Blue")
            {
                return TableBlueStyle;
            }
            if (theme == "Red")
            {
                return TableRedStyle;
            }
            if (theme == "Gray")
            {
                return TableGrayStyle;
            }
            if (theme == "Green")
            {
                return TableGreenStyle;
            }
            return str;
        }

        public static void CreateHTMLFile(ExportParameter exportParameter)
        {
            // The trailing </div></div> closes the outer div and the WF_BODY div that
            // GetHtmlTableStrFromDataTable leaves open.
            string str = string.Format("<html><head><title>{0}</title>{1}</head><body>{2}</div></div></body></html>", WebUtility.HtmlEncode(exportParameter.ReportTitle), GetStyleContent(exportParameter.Theme), GetHtmlTableStrFromDataTable(exportParameter));
            // This constructor overwrites any existing file at FileName rather than appending.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(exportParameter.FileName))
            {
                writer.WriteLine(str);
                writer.Close();
            }
        }

        public static string GetHtmlTableStrFromDataTable(ExportParameter exportParameter)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // For scope, record count and description, a null or empty value is passed through
            // unchanged, so its row renders as an empty cell with no label; a value of "5" for
            // RecordCount gives "RecordCount: 5".
            builder.Append(string.Format("<div fancylayout=false pagewidth=10.0in><link  href=https://styles.example/css/wf4.css type=text/css rel=stylesheet><div class=WF_HEADER><img style='display:{1}' src='{0}' /><DIV class=WF_HEADERTITLE>{2}</DIV><table style='font-size:8pt' width='100%'><tr><td>{3}</td></tr><tr><td>{4}</td></tr><tr><td>{5}</td></tr><tr><td>{6}</td></tr></table></div><div class=WF_BODY><DIV class=WF_SECTIONTITLE>0.0.0</DIV>", new object[]
            {
                "data:image/png;base64," + ImageData(exportParameter),
                (!string.IsNullOrEmpty(exportParameter.ImageName) && availableImage && exportParameter.needLogo) ? "block" : "none",
                WebUtility.HtmlEncode(exportParameter.ReportTitle),
                "LOAD TIME: " + DateTime.Now,
                string.IsNullOrEmpty(exportParameter.ReportScope) ? exportParameter.ReportScope : "Report Scope: " + WebUtility.HtmlEncode(exportParameter.ReportScope),
                string.IsNullOrEmpty(exportParameter.RecordCount) ? exportParameter.RecordCount : "RecordCount: " + WebUtility.HtmlEncode(exportParameter.RecordCount),
                string.IsNullOrEmpty(exportParameter.Description) ? exportParameter.Description : "Description: " + WebUtility.HtmlEncode(exportParameter.Description)
            }));
            builder.Append("<TABLE cellspacing=0 cellpadding=2 border=0><tr style='background-color: rgb(241, 241, 241); height: 25px;'>");
            // One header cell per column, in column order, with the name HTML-encoded.
            foreach (DataColumn column in exportParameter.tableDataSource.Columns)
            {
                builder.AppendFormat("<th style='font-family: Arial; padding: 0 0 0 0; margin: 0 0 0 0; font-size: small; vertical-align: middle;' label='columnName'>{0}</th>", WebUtility.HtmlEncode(column.ColumnName));
            }
            builder.Append("</tr>");
            object[] itemArray;
            int index;
            foreach (DataRow row in exportParameter.tableDataSource.Rows)
            {
                index = 0;
                builder.Append("<tr>");
                itemArray = row.ItemArray;
                // Convert.ToString turns DBNull into an empty string, so null fields become blank
                // cells.
                while (index < itemArray.Length)
                {
                    builder.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(Convert.ToString(itemArray[index])));
                    index++;
                }
                builder.Append("</tr>");
            }
            builder.Append("</table>");
            return builder.ToString();
        }

        /// <summary>
        /// Loads the file at ImageName, re-encodes it as PNG and returns base64 text. Any failure,
        /// such as a missing file or an empty name, is caught and returns an empty string, leaving
        /// a bare data URI that the display style then hides.
        /// </summary>
        private static string ImageData(object exportParameter)
        {
            try
            {
                // Reset on every call so that an earlier failure does not hide a logo that loads
                // now.
                availableImage = true;
                using (Image image = Image.FromFile(((ExportParameter)exportParameter).ImageName))
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        image.Save(stream, ImageFormat.Png);
                        return Convert.ToBase64String(stream.ToArray());
                    }
                }
            }
            catch
            {
                availableImage = false;
            }
            return string.Empty;
        }

        /// <summary>
        /// Every theme uses the same body background and differs only in border, header background
        /// and header text; Gray, for example, gets a #808080 border and header with #f1f1f1 text.
        /// </summary>
        static HTMLUtil()
        {
            UnformatterStyleString = "<STYLE>.WF_BODY  {{BACKGROUND-COLOR: {0}; border: 1px solid {1}; border-top: none; margin: 0px; PADDING-BOTTOM: 10px; PADDING-LEFT: 20px; PADDING-RIGHT: 20px; PADDING-TOP: 5px}} .WF_HEADER {{FONT: bold 14px verdana; BACKGROUND: {2}; COLOR: {3}; CURSOR: default; PADDING-BOTTOM: 10px; OVERFLOW: hidden;height: auto;}}</STYLE>";
            TableGrayStyle = string.Format(UnformatterStyleString, new object[] { "rgb(204, 218, 232)", "#808080", "#808080", "#f1f1f1" });
            TableBlueStyle = string.Format(UnformatterStyleString, new object[] { "rgb(204, 218, 232)", "#005C8AFF", "#005C8AFF", "rgb(42, 92, 144)" });
            TableRedStyle = string.Format(UnformatterStyleString, new object[] { "rgb(204, 218, 232)", "#b52f2d", "#b52f2d", "#f1f1f1" });
            TableGreenStyle = string.Format(UnformatterStyleString, new object[] { "rgb(204, 218, 232)", "#66CC33FF", "#66CC33FF", "#f1f1f1" });
            availableImage = true;
        }
    }
}
