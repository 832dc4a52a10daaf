namespace GeneralLib.Properties
{
    /// <summary>The HTML templates of the HTML export (HTMLUtil).</summary>
    internal static class Resources
    {
        /// <summary>{0} title, {1} CSS, {2} the table.</summary>
        internal const string HtmlContentTemplate = "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\" />\r\n<title>{0}</title>\r\n<style type=\"text/css\">\r\n{1}\r\n</style>\r\n</head>\r\n<body>\r\n{2}\r\n</body>\r\n</html>";
        /// <summary>
        /// These pieces are joined in order: HtmlTableBegin, one HtmlTableCaption per column,
        /// HtmlTableHeaderEnd, then per row HtmlTableTrBegin, the HtmlTableTdValue cells and
        /// HtmlTableTrEnd, and last HtmlTableEnd.
        /// </summary>
        internal const string HtmlTableBegin = "<table>\r\n<tr>";
        /// <summary>{0} a column name.</summary>
        internal const string HtmlTableCaption = "<th>{0}</th>";
        internal const string HtmlTableHeaderEnd = "</tr>\r\n";
        internal const string HtmlTableTrBegin = "<tr>";
        /// <summary>{0} a cell value.</summary>
        internal const string HtmlTableTdValue = "<td>{0}</td>";
        internal const string HtmlTableTrEnd = "</tr>\r\n";
        internal const string HtmlTableEnd = "</table>";
    }
}
