namespace ADLibrary
{
    /// <summary>
    /// Holds shared constant names; changing a value changes where data is recorded.
    /// </summary>
    public static class ADConstants
    {
        /// <summary>The HKEY_CLASSES_ROOT key under which the service records its installation (trial start) and version.</summary>
        public const string KEY_BROWSERHELPEROBJECT_WOW = "ADALS";
    }
}
