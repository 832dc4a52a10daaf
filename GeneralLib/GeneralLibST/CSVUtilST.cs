namespace GeneralLib.GeneralLibST
{
    /// <summary>Settings of CSVUtil.</summary>
    public static class CSVUtilST
    {
        public const string GetDatatableFromCSVTableName = "CSVTable";
        /// <summary>
        /// A mutable static field, so a change applies to the whole process.
        /// </summary>
        public static bool CreateCsvFileEnabled = true;
    }
}
