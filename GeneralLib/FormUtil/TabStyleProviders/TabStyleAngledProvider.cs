/*
 * Draws angled tab outlines for the tab control. For each tab it appends three lines to the shared
 * path: a slanted side, the flat outer edge, and the other slanted side. The tab alignment decides
 * which edges slant, and _Radius sets how far the slant runs.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace GeneralLib.FormUtil.TabStyleProviders
{
    [ToolboxItem(false)]
    public class TabStyleAngledProvider : TabStyleProvider
    {
        public TabStyleAngledProvider(BELLARIATabControl tabControl)
            : base(tabControl)
        {
            // Sets the slant width in pixels that AddTabBorder uses for every tab.
            _Radius = 10;
        }

        /// <summary>
        /// Each case walks the tab edge clockwise on screen; GraphicsPath joins consecutive lines
        /// with connecting segments, so the ±2 offsets yield small cut corners between the slant
        /// and the flat edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddTabBorder(System.Drawing.Drawing2D.GraphicsPath path, Rectangle tabBounds)
        {
            TabAlignment e = TabStyleAngledProvider.GetTabAlignment(_TabControl);
            switch (e)
            {
                case TabAlignment.Top:
                    // Example with X=0, Y=0, width 100, height 20: lines (0,20)-(8,2),
                    // (10,0)-(90,0), (92,2)-(100,20).
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.X, tabBounds.Bottom, tabBounds.X + _Radius - 2, tabBounds.Y + 2);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.X + _Radius, tabBounds.Y, tabBounds.Right - _Radius, tabBounds.Y);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.Right - _Radius + 2, tabBounds.Y + 2, tabBounds.Right, tabBounds.Bottom);
                    break;
                case TabAlignment.Bottom:
                    // Mirror of the top case, running right to left along the bottom edge.
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.Right, tabBounds.Y, tabBounds.Right - _Radius + 2, tabBounds.Bottom - 2);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.Right - _Radius, tabBounds.Bottom, tabBounds.X + _Radius, tabBounds.Bottom);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.X + _Radius - 2, tabBounds.Bottom - 2, tabBounds.X, tabBounds.Y);
                    break;
                case TabAlignment.Left:
                    // Slants lie along the left edge, running bottom to top, so _Radius is applied
                    // to Y instead of X.
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.Right, tabBounds.Bottom, tabBounds.X + 2, tabBounds.Bottom - _Radius + 2);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.X, tabBounds.Bottom - _Radius, tabBounds.X, tabBounds.Y + _Radius);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.X + 2, tabBounds.Y + _Radius - 2, tabBounds.Right, tabBounds.Y);
                    break;
                case TabAlignment.Right:
                    // Runs top to bottom down the right edge.
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.X, tabBounds.Y, tabBounds.Right - 2, tabBounds.Y + _Radius - 2);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.Right, tabBounds.Y + _Radius, tabBounds.Right, tabBounds.Bottom - _Radius);
                    TabStyleAngledProvider.AddPathLine(path, tabBounds.Right - 2, tabBounds.Bottom - _Radius + 2, tabBounds.X, tabBounds.Bottom);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TabAlignment GetTabAlignment(object tabControl)
        {
            return ((BELLARIATabControl)tabControl).Alignment;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPathLine(object path, int x1, int y1, int x2, int y2)
        {
            ((GraphicsPath)path).AddLine(x1, y1, x2, y2);
        }
    }
}
