using System;

namespace ValriRix
{
    /// <summary>Normal: FormBase sets Tahoma 8.25 and draws no text box borders; Windows: the form's own font stays and text boxes get a border.</summary>
    public enum FontMode
    {
        Normal,
        Windows
    }

    /// <summary>The corners FormBase.DrawRoundedRectangle / DrawRoundedBorder round.</summary>
    [Flags]
    public enum RoundedCorners
    {
        /// <summary>
        /// Powers of two so corners combine with |; TopLeft | BottomRight is 9.
        /// </summary>
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8
    }
}
