namespace GeneralLib.DesktopControls
{
    /// <summary>Messages the desktop consoles share.</summary>
    public static class CommonMsg
    {
        /// <summary>
        /// These are constants, so callers in other assemblies keep the old text until they are
        /// rebuilt.
        /// </summary>
        public const string TrialMaxReportRowMessageBox = "The trial version exports the first rows of a report only. Register a licence to export all the rows.";
        public const string waiting = "Please wait...";
    }
}
