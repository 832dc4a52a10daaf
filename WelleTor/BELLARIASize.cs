namespace WelleTor
{
    /// <summary>
    /// How a text is laid out in the generated report: a free textbox, a header, or a tablix cell.
    /// </summary>
    public enum TextMode
    {
        Textbox,
        Table,
        HeaderTextbox,
        TablixHeaderRowCell,
        TablixRowCell
    }

    /// <summary>
    /// Sizes, positions, fonts and colours of the generated report (RDL sizes carry their unit).
    /// </summary>
    static class BELLARIASize
    {
        /// <summary>
        /// Text is placed inside this width; for example, the page number at 5.5in leaves 1.5in to
        /// the right edge.
        /// </summary>
        public const string stdReportWidth = "7in";

        // Tops of the title and of the text lines below it
        public const string stdTitleMargin = "0in";
        /// <summary>
        /// Set to the title height (0.4in), so the first line starts right under the title.
        /// </summary>
        public const string stdSmallLayerMargin = "0.4in";
        /// <summary>
        /// Equals 0.4in + 0.25in, one text line below the first line.
        /// </summary>
        public const string stdBigLayerMargin = "0.65in";

        // Heights of the title and of a text line
        public const string stdFontSizeTitle = "0.4in";
        public const string stdFontSizeLayerText = "0.25in";

        public const string fntFamily = "Segoe UI";
        public const string fntSizeTitle = "14pt";
        public const string fntSizeLayerText = "9pt";
        public const string fntSizeFooter = "8pt";
        public const string fntWeightTitle = "Bold";
        public const string fntWeightLayerText = "Normal";

        public const string strThemeFontColor = "Black";
        public const string strThemeFontColor_Blue = "MidnightBlue";
        public const string strThemeFontColor_Yellow = "DarkGoldenrod";
        public const string strThemeFontColor_Silver = "DimGray";

        // The logo: its name in the report's embedded images
        public const string imgLogoname = "logo_img";
        public const string stdImageLeft = "0in";
        public const string stdImageTop = "0in";
        public const string stdImageHeight = "1in";
        public const string stdImageWidth = "1.4in";

        public const string stdNameCategory = "txt";

        // Page footer: the footer text on the left, the page number on the right
        public const string strFooterHeight = "0.25in";
        public const string strFooterLeft = "0in";
        public const string strFooterTop = "0.1in";
        public const string strFooterPageLeft = "5.5in";
        /// <summary>
        /// The leading "=" makes this an RDL expression. It evaluates to text such as "Page 3 of
        /// 10".
        /// </summary>
        public const string strPageSpecify = "=\"Page \" & Globals!PageNumber & \" of \" & Globals!TotalPages";
    }
}
