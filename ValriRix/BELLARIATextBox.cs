/*
 * A text box that draws its own text using theme colors from FormBase.themeManager and switches
 * between two looks. The look is chosen on every paint by FormsHelpers.UseAlternateStyle. Click,
 * double-click and focus changes call Invalidate after the base handler so the custom drawing is
 * redone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValriRix
{
    public class BELLARIATextBox : TextBox
    {
        private readonly Font fontStyle;

        public BELLARIATextBox()
        {
            // With UserPaint set, the control's own OnPaint does the drawing.
            SetStyle(ControlStyles.UserPaint, true);
            ForeColor = FormBase.themeManager.LabelHeaderForeColor;
            // Built once and used only by the alternate style, at 12 points in the FormsHelpers
            // font.
            fontStyle = new Font(new FormsHelpers().FontName, 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Invalidate();
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Invalidate();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }
        private void BELLARIATextBox_GotFocus(object sender, EventArgs e)
        {
            Invalidate();
        }
        private void BELLARIATextBox_TextChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // A new FormsHelpers is created on each paint, so the style can change between
            // repaints.
            if (new FormsHelpers().UseAlternateStyle())
            {
                // Width and height are cut by 2 so the border's right and bottom edges sit one
                // pixel inside the client area.
                Rectangle r = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(FormBase.themeManager.LabelHeaderForeColor)), r);

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                // ForeColor is set back to the theme color on each alternate-style paint,
                // overriding earlier changes.
                ForeColor = FormBase.themeManager.LabelHeaderForeColor;
                TextRenderer.DrawText(e.Graphics, Text, fontStyle, new Point(0, 0), FormBase.themeManager.LabelHeaderForeColor);
            }
            else
            {
                // The default style draws the control's own Font and ForeColor, starting at the
                // top-left corner.
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, 0), ForeColor);
            }
            base.OnPaint(e);
        }
    }
}
