namespace ValriRix
{
    /// <summary>How the properties window that hosts the attribute controls shows its objects.</summary>
    public enum PropertyWindowMode
    {
        /// <summary>
        /// The only value the enum defines.
        /// </summary>
        SingleObjectView
    }
}
