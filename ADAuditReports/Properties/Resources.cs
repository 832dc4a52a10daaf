namespace ADAuditReports.Properties
{
    /// <summary>The texts of the export settings page (FormExportSettings).</summary>
    internal static class Resources
    {
        /// <summary>
        /// An OpenFileDialog filter: a description and its patterns, split by '|'.
        /// </summary>
        internal const string SelectLogo = "Image files (*.bmp;*.gif;*.jpg;*.png)|*.bmp;*.gif;*.jpg;*.png";
        internal const string Donate = "Do you want to apply the export settings to all the domains?";
        internal const string WaitApplay = "Applying the settings to all the domains...";
        internal const string Hang = "Please wait...";
    }
}
