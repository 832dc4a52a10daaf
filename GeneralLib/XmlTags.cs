namespace GeneralLib
{
    /// <summary>Root element names of GeneralLib's settings files.</summary>
    public static class XmlTags
    {
        public const string MailServerTag = "MailServer";
    }

    /// <summary>
    /// Kept apart from XmlTags; Root names the domain settings root element.
    /// </summary>
    public static class BM_XmlVariable
    {
        public const string Root = "DomainSettings";
    }
}
