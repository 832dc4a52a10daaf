/*
 * Tab style provider that adds no border shape to a tab's path and sets focus tracking on for its
 * control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GeneralLib.FormUtil.TabStyleProviders
{
    [ToolboxItem(false)]
    public class TabStyleNoneProvider : TabStyleProvider
    {
        public TabStyleNoneProvider(BELLARIATabControl tabControl)
            : base(tabControl)
        {
            this.FocusTrack = true;
        }

        /// <summary>
        /// Leaves the path unchanged, so no tab gets an outline.
        /// </summary>
        public override void AddTabBorder(GraphicsPath path, Rectangle tabBounds)
        {
            // no-op
        }
    }
}
