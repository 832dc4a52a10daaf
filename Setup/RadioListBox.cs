using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Setup
{
    /// <summary>A single-choice list box whose items are drawn as radio buttons.</summary>
    public class RadioListBox : ListBox
    {
        public RadioListBox()
        {
            // Fixed owner-draw gives every row the same height, so OnDrawItem can place the glyph
            // and text from e.Bounds alone.
            DrawMode = DrawMode.OwnerDrawFixed;
            SelectionMode = SelectionMode.One;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when an empty list is painted, and Items[-1] would throw.
            if (e.Index < 0)
                return;
            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            // The glyph is centred as 13 px high; in a 17 px row it starts 2 px down. The text
            // starts 18 px in, to the right of it.
            RadioButtonRenderer.DrawRadioButton(e.Graphics, new Point(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 13) / 2),
                selected ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal);
            TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), Font,
                new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width - 18, e.Bounds.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
