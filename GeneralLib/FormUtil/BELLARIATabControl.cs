using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GeneralLib.FormUtil.TabStyleProviders;

namespace GeneralLib.FormUtil
{
    public enum TabStyle
    {
        Default,
        None,
        Angled,
        HotTrack
    }

    /// <summary>A TabControl whose tab headers are drawn in the colours of its style provider.</summary>
    public class BELLARIATabControl : TabControl
    {
        private TabStyle _Style;
        private TabStyleProvider _StyleProvider;

        public BELLARIATabControl()
        {
            // Owner drawing makes the control call OnDrawItem, so the provider's colours and
            // border are used; without it the tabs are drawn in the system style and the provider
            // is ignored.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            _StyleProvider = new TabStyleNoneProvider(this);
        }

        public TabStyle DisplayStyle
        {
            get { return _Style; }
            set
            {
                _Style = value;
                // Only Angled gets the angled provider; Default, None and HotTrack all get the
                // none provider. A new provider replaces the old one, so colours set on the
                // previous provider are lost.
                TabStyleProvider provider = value == TabStyle.Angled ? new TabStyleAngledProvider(this) : new TabStyleNoneProvider(this);
                provider.HotTrack = value == TabStyle.HotTrack;
                _StyleProvider = provider;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabStyleProvider DisplayStyleProvider
        {
            get { return _StyleProvider; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = e.Index == SelectedIndex;
            // The back colours have no initial value (Color.Empty), so the brush falls back to
            // SystemColors.Control until a colour is set.
            Color back = selected ? _StyleProvider.TabDarkBackColor : _StyleProvider.TabLightBackColor;
            // Disabled wins over selected.
            Color text = !Enabled ? _StyleProvider.TextColorDisabled : selected ? _StyleProvider.TextColorSelected : _StyleProvider.TextColor;
            using (GraphicsPath path = new GraphicsPath())
            using (Brush brush = new SolidBrush(back.IsEmpty ? SystemColors.Control : back))
            {
                _StyleProvider.AddTabBorder(path, e.Bounds);
                // A provider that adds no lines gets a plain rectangle fill.
                if (path.PointCount > 0)
                    e.Graphics.FillPath(brush, path);
                else
                    e.Graphics.FillRectangle(brush, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>The look of the tabs of a BELLARIATabControl; each style has a provider that shapes the tab border.</summary>
    [ToolboxItem(false)]
    public abstract class TabStyleProvider : Component
    {
        protected BELLARIATabControl _TabControl;
        /// <summary>
        /// Angled raises this to 10.
        /// </summary>
        protected int _Radius = 1;

        protected TabStyleProvider(BELLARIATabControl tabControl)
        {
            _TabControl = tabControl;
        }

        public abstract void AddTabBorder(GraphicsPath path, Rectangle tabBounds);

        public Color BorderColor { get; set; }
        public Color BorderColorHot { get; set; }
        public Color BorderColorSelected { get; set; }
        public Color CloserColor { get; set; }
        public bool FocusTrack { get; set; }
        public bool HotTrack { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public float Opacity { get; set; } = 1F;
        public int Overlap { get; set; }
        public Point Padding { get; set; }
        public bool ShowTabCloser { get; set; }
        public Color TextColor { get; set; } = SystemColors.ControlText;
        public Color TextColorDisabled { get; set; } = SystemColors.ControlDark;
        public Color TextColorSelected { get; set; } = SystemColors.ControlText;
        public Color TabLightBackColor { get; set; }
        public Color TabDarkBackColor { get; set; }

        public int Radius
        {
            get { return _Radius; }
            set { _Radius = value; }
        }
    }
}
