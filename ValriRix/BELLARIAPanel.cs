/*
 * Paints a translucent black fill with an orange outline as the panel's own background, then lets
 * the base panel paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValriRix
{
    public class BELLARIAPanel : Panel
    {
        public BELLARIAPanel()
        {
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(Point.Empty, Size);
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(90, Color.Black)), r);
            // The outline spans x 1 to Width-1 and y 0 to Height-1, so for a 100×40 panel it
            // covers columns 1–99 and rows 0–39.
            e.Graphics.DrawRectangle(Pens.Orange, 0 + 1, 0, r.Width - 2, r.Height - 1);

            base.OnPaint(e);
        }
    }
}
