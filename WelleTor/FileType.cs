namespace WelleTor
{
    /// <summary>
    /// Export file formats; the console parses them, ignoring case, from its export menu tags.
    /// </summary>
    public enum FileType
    {
        PDF,
        XLS,
        XLSX,
        /// <summary>
        /// CSV and HTML are written directly, without the report viewer.
        /// </summary>
        CSV,
        HTML,
        /// <summary>
        /// DOC is rendered as Word OpenXML in ExportLib.
        /// </summary>
        DOC
    }

    /// <summary>
    /// Export themes offered in the export settings; the names are those the HTML export styles.
    /// </summary>
    public enum ExportTheme
    {
        Blue,
        Red,
        Gray,
        Green
    }
}
