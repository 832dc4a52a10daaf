/*
 * Draws a combo box by hand. OnPaint paints the closed box, its border and a drop-down arrow, and
 * DrawItem paints each list row. In editable styles, the first paint adds a borderless TextBox
 * child, and its text is kept in step with the combo's Text in both directions. In DropDownList
 * style, the control fills two rounded gradient shapes and draws Text itself. The border, text and
 * arrow colors come from the shared FormBase.themeManager.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ValriRix
{
    public partial class BELLARIAComboBox : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// These are the two ends of the horizontal gradient used in DropDownList painting. The
        /// constructor sets both to white, so the fill comes out solid.
        /// </summary>
        private Color gradientTop;
        private Color gradientBottom;
        /// <summary>
        /// Each corner arc is 2 * cornerRadius pixels across, so a radius of 1 gives 2x2 arcs and
        /// nearly square corners.
        /// </summary>
        private int cornerRadius;
        /// <summary>
        /// This font is applied only to the child TextBox. Its family name is read as UTF-8 from a
        /// byte array in the constructor.
        /// </summary>
        private Font fontStyle;
        /// <summary>
        /// This stays null until OnPaint first runs in an editable style.
        /// </summary>
        private TextBox tb;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BELLARIAComboBox()
        {
            gradientTop = Color.White;
            gradientBottom = Color.White;
            cornerRadius = 1;
            InitializeControl(this);
            // UserPaint lets OnPaint draw the control body.
            this.SetStyle(ControlStyles.UserPaint, true);
            fontStyle = new Font(
System.Text.Encoding.UTF8.GetString(new byte[] { 40, 207, 16,224, 7, 44, 57, 213, 101, 
            246, 97, 74, 81,225, 80, 65, 118, 89, 50 }),
        10.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
            // OwnerDrawFixed gives every row the same height and raises DrawItem once per row.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(this.CustomComboBox_DrawItem);
            // Any change to Text repaints the control, so the drawn text or the TextBox catches
            // up.
            this.TextChanged += new System.EventHandler(BELLARIAComboBox_TextChanged);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void BELLARIAComboBox_TextChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CustomComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox combo = sender as ComboBox;

            // Selected rows get an orange fill and all other rows a white fill.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.Orange), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.White), e.Bounds);
            }

            // Index is -1 when there is no item to draw, so only the background is painted.
            if (e.Index >= 0)
            {
                e.Graphics.DrawString(combo.GetItemText(combo.Items[e.Index]), e.Font,
                new SolidBrush(System.Drawing.Color.Blue), new System.Drawing.Point(e.Bounds.X, e.Bounds.Y));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs paintEvent)
        {
            System.Drawing.Graphics g = paintEvent.Graphics;
            System.Drawing.Rectangle cRect;
            System.Drawing.SolidBrush arrowBrush;

            System.Drawing.Rectangle rectangle;
            System.Drawing.Drawing2D.GraphicsPath roundedRectangle;

            System.Drawing.Brush gradientBrush;
            int widthRemoveFromArrow;
            int arrowPosY;
            System.Drawing.Point point1, point2, point3;

            // The rectangle is shrunk by 2 because DrawRectangle covers Width + 1 pixels, so the
            // border stays inside the client area.
            cRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2);

            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                // An empty Controls collection is taken to mean the TextBox does not exist yet.
                if (this.Controls.Count == 0)
                {
                    this.tb = new TextBox();
                    this.tb.BorderStyle = BorderStyle.None;
                    this.tb.Font = fontStyle;
                    this.tb.Width = cRect.Width - 15;
                    this.tb.Location = cRect.Location;
                    // Typing sets Text, which raises TextChanged and triggers a repaint. The
                    // comparison below then finds the texts equal, so the text is not copied back
                    // again.
                    this.tb.TextChanged += (s, e) => this.Text = this.tb.Text;
                    this.Controls.Add(this.tb);
                }
                if (tb.Text != this.Text)
                    tb.Text = this.Text;
                this.tb.BringToFront();
            }
            else
            {
                arrowBrush = new System.Drawing.SolidBrush(this.BackColor);
                g.FillRectangle(arrowBrush, ClientRectangle);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                rectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                // The first fill has margin 0 and covers the whole shape. The second has margin 2
                // and lies 2 pixels inside it, using the same colors.
                roundedRectangle = RoundedRectangle(rectangle, cornerRadius, 0);
                gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, gradientTop, gradientBottom, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                g.FillPath(gradientBrush, roundedRectangle);

                rectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                roundedRectangle = RoundedRectangle(rectangle, cornerRadius, 2);
                gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, gradientTop, gradientBottom, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                g.FillPath(gradientBrush, roundedRectangle);

                g.DrawString(this.Text, this.Font, new System.Drawing.SolidBrush(FormBase.themeManager.LabelHeaderForeColor), new System.Drawing.Point(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 3));
            }

            // The border and the arrow are drawn in both styles.
            g.DrawRectangle(new System.Drawing.Pen(new System.Drawing.SolidBrush(FormBase.themeManager.LabelHeaderForeColor)), cRect);

            // The arrow is a downward triangle whose top edge sits at a quarter of the height and
            // whose tip sits at three quarters. For example, with Height 24 the top edge is at
            // y=6, running from Width-26 to Width-6, and the tip is at (Width-16, 18).
            widthRemoveFromArrow = (int)(this.Height * .5f);
            arrowPosY = (int)(this.Height * .25);

            point1 = new System.Drawing.Point(this.ClientRectangle.X + this.Width - 26, arrowPosY);
            point2 = new System.Drawing.Point(this.ClientRectangle.X + this.Width - 6, arrowPosY);
            point3 = new System.Drawing.Point((this.ClientRectangle.X - 16) + this.Width, widthRemoveFromArrow + arrowPosY);

            g.FillPolygon(new System.Drawing.SolidBrush(FormBase.themeManager.ButtonBackColor), new Point[] { point1, point2, point3 });
        }

        /// <summary>
        /// The path joins four 90-degree corner arcs clockwise, starting at the top-left at 180
        /// degrees, and CloseFigure links them with straight edges. Margin moves every arc inward.
        /// For example, a 100x24 rectangle with radius 1 and margin 2 puts the top-left arc box at
        /// (2,2) and the top-right one at x = 100 - 2 - 2 = 96.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Drawing.Drawing2D.GraphicsPath RoundedRectangle(System.Drawing.Rectangle rectangle, int cornerRadius, int margin)
        {
            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();

            gPath.AddArc(rectangle.X + margin, rectangle.Y + margin, cornerRadius * 2, cornerRadius * 2, 180, 90);
            gPath.AddArc(rectangle.X + rectangle.Width - margin - cornerRadius * 2, rectangle.Y + margin, cornerRadius * 2, cornerRadius * 2, 270, 90);
            gPath.AddArc(rectangle.X + rectangle.Width - margin - cornerRadius * 2, rectangle.Y + rectangle.Height - margin - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            gPath.AddArc(rectangle.X + margin, rectangle.Y + rectangle.Height - margin - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            gPath.CloseFigure();

            return gPath;
        }
    }
}
