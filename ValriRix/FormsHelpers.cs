namespace ValriRix
{
    /// <summary>The font and style of the BELLARIA controls, as FormBase sets them.</summary>
    public class FormsHelpers
    {
        public string FontName
        {
            // Fixed name; it does not follow the font mode.
            get { return "Arial"; }
        }

        /// <summary>The controls draw their own border and text when the forms do not keep the Normal font mode (cf. FormBase.PaintTextBoxes).</summary>
        public bool UseAlternateStyle()
        {
            return FormBase.fontMode != FontMode.Normal;
        }
    }
}
