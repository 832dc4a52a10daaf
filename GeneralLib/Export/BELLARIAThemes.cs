namespace GeneralLib.Export
{
    /// <summary>The colour themes of the forms and of the HTML export.</summary>
    public enum BELLARIAThemes
    {
        /// <summary>
        /// Member order fixes the numeric values, so reordering changes the meaning of any theme
        /// stored as a number.
        /// </summary>
        Default,
        Gray,
        Green,
        Blue,
        Red
    }
}
