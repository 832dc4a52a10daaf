namespace ValriRix.KISI_AD_Edit.Resources
{
    /// <summary>Values the attribute controls hand on for their properties.</summary>
    public static class DependencyPropertyValues
    {
        /// <summary>The value of a text attribute left empty: the marker of a value not set (cf. UCImage).</summary>
        public const string DefaultSIDText = "<not set>";
    }
}
