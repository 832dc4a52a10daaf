/*
 * Renders a DataTable as a themed HTML table and writes it to disk as a standalone page.
 * CreateHTMLFile picks a CSS string from GetStyleContent and builds the table markup with
 * GetHtmlTableStrFromDataTable. It then places the encoded title, the CSS and the table into the
 * page template. The title, column names and cell values are HTML-encoded before they are
 * inserted.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System.Web;
using System.Data;

namespace GeneralLib.Export
{
    /// <summary>
    /// Each colour style fills the shared CSS template, whose doubled braces are literal braces for
    /// string.Format. Its four slots are header background, hover row, even rows and border colour.
    /// </summary>
    public class HTMLUtil
    {
        /// <summary>
        /// 无修饰的CSS样式
        /// </summary>
        public static string UnformatterStyleString = @"* {{margin:0px;padding:0px;}}
table {{border-collapse:collapse;margin:10px auto;}}
table caption {{font-size:20px;font-weight:bold;background-color:#85C1E9;border:1px solid #aa9265;padding:5px;}}
table th {{font-weight:bold;background-color:{0};}}
table td,table th {{border:1px solid {3};text-align:center;padding:2px 10px;}}
tr:nth-child(1n+2):hover {{background-color:{1};}}
tr:nth-child(2n+0) {{background-color:{2};}}";

        /// <summary>
        /// 灰色的CSS样式
        /// </summary>
        public static string TableGrayStyle = string.Format(UnformatterStyleString, "#B3B3B3", "#E5E5E5", "#F7F7F7", "#CCCCCC");
        /// <summary>
        /// 蓝色的CSS样式
        /// </summary>
        public static string TableBlueStyle = string.Format(UnformatterStyleString, "#4BACC6", "#B6DDE8", "#DBEEF3", "#92CDDC");
        /// <summary>
        /// 红色的CSS样式
        /// </summary>
        public static string TableRedStyle = string.Format(UnformatterStyleString, "#D04B4B", "#FAC090", "#FDE9D9", "#FAC090");
        /// <summary>
        /// 绿色的CSS样式
        /// </summary>
        public static string TableGreenStyle = string.Format(UnformatterStyleString, "#9BBB59", "#D7E4BD", "#EAF1DD", "#C3D69B");

        /// <summary>
        /// 获取CSS主题内容
        /// </summary>
        /// <param name="theme">css主题</param>
        public static string GetStyleContent(BELLARIAThemes theme)
        {
            // A theme other than the four handled cases falls through and yields an empty string,
            // so the page gets no table CSS.
            string styleStr = string.Empty;
            switch (theme)
            {
                case BELLARIAThemes.Blue:
                    styleStr = TableBlueStyle;
                    break;
                case BELLARIAThemes.Green:
                    styleStr = TableGreenStyle;
                    break;
                case BELLARIAThemes.Red:
                    styleStr = TableRedStyle;
                    break;
                case BELLARIAThemes.Gray:
                    styleStr = TableGrayStyle;
                    break;
            }
            return styleStr;
        }

        /// <summary>
        /// 创建HTML文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="title">标题</param>
        /// <param name="theme">主题</param>
        /// <param name="data">输出数据DataTable</param>
        public static void CreateHTMLFile(string filePath,string title,BELLARIAThemes theme,DataTable data)
        {
            string htmlContent = string.Empty;
            StreamWriter stream = null;
            try
            {
                string styleContent = GetStyleContent(theme);
                // The encoded title, the CSS and the table markup go into the template's slots 0,
                // 1 and 2 in that order.
                htmlContent = string.Format(Properties.Resources.HtmlContentTemplate, WebUtility.HtmlEncode(title), styleContent, GetHtmlTableStrFromDataTable(data));
                // The StreamWriter replaces any existing file at filePath. Nothing is written if
                // building the content throws first.
                stream = new StreamWriter(filePath);
                stream.WriteLine(htmlContent);
            }
            finally
            {
                // There is no catch, so exceptions reach the caller. The writer is closed only if
                // it was created, which flushes the page to disk.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }
            
        }

        /// <summary>
        /// 从DataTable中获取Html表格字符串
        /// </summary>
        /// <param name="data">DataTable</param>
        public static string GetHtmlTableStrFromDataTable(DataTable data)
        {
            StringBuilder html = new StringBuilder();
            html.Append(Properties.Resources.HtmlTableBegin);
            // One header cell is added per column, in column order.
            foreach (DataColumn column in data.Columns)
            {
                //表头
                html.AppendFormat(Properties.Resources.HtmlTableCaption, WebUtility.HtmlEncode(column.ColumnName));
            }
            html.Append(Properties.Resources.HtmlTableHeaderEnd);
            
            foreach(DataRow row in data.Rows)
            {
                // ItemArray holds one value per column, so each row has as many cells as the
                // header.
                object[] itemValues = row.ItemArray;
                html.Append(Properties.Resources.HtmlTableTrBegin);
                for (int i = 0; i < itemValues.Length; i++)
                {
                    object val = itemValues[i];
                    // Convert.ToString turns DBNull into an empty cell. A value such as "a<b" is
                    // written as "a&lt;b".
                    html.AppendFormat(Properties.Resources.HtmlTableTdValue, WebUtility.HtmlEncode(Convert.ToString(val)));
                }
                html.Append(Properties.Resources.HtmlTableTrEnd);
            }
            html.Append(Properties.Resources.HtmlTableEnd);
            return html.ToString();
        }
    }


}
