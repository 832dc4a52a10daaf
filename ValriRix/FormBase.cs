/*
 * Restyles every child control and non-visual component of a window from one shared, static theme
 * manager, and provides static drawing helpers for the painters. On load the form collects its
 * whole control tree depth-first with GetAllControl and passes each control to ApplyControlStyle.
 * ApplyControlStyle sets fonts and theme colours and hooks owner-draw or paint handlers such as
 * the grid, combo box, tree, navigator and splitter painters. SetComponentsStyle then themes the
 * tool tips, context menus and status strips held in the components container. Static fields hold
 * process-wide settings (theme, font mode, icon, domain and licence values) that every instance
 * reads. ShowChildDialog shows a child modally and, for a non-modal owner, dims it with a
 * temporary full-size panel while the child is open.
 */
using System;
using System.Runtime.Remoting;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using GeneralLib;
using GeneralLib.Data.DirectoryServices;
using GeneralLib.FormUtil;
using GeneralLib.Registry;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ValriRix
{
    /// <summary>
    /// Derived forms get theming without extra code because OnLoad runs the styling pass. Controls
    /// created after Load are not restyled unless they are passed to SetControlStyles(Control).
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// Holds the non-visual components a derived form's designer adds. It stays null when there
        /// are none, which SetComponentsStyle and Dispose both check before use.
        /// </summary>
        protected IContainer components;

        // 폼 출력시 컨트롤러 도메인명을 처리하기 위한 변수.
        public static BELLARIAThemeManager themeManager = new BELLARIAThemeManager(GeneralLib.Export.BELLARIAThemes.Default);
        /// <summary>
        /// These static values are shared by every form in the process; the code shown here only
        /// gives them their starting values.
        /// </summary>
        public static string CurrentDomainController = string.Empty;
        public static string CurrentDomainScope = string.Empty;
        public static string CurrentDomainName = string.Empty;
        public static GeneralLib.ScopeManagement CurrentScopeMgmt = null;
        public static string ApplicationName = null;
        /// <summary>
        /// Normal makes each new form switch to Tahoma 8.25 in its constructor and makes
        /// PaintTextBoxes draw no frames; any other mode keeps the designer font.
        /// </summary>
        public static FontMode fontMode = FontMode.Normal;
        public static bool IsTrialVersion = true;
        public static bool IsLicensed = false;

        /// <summary>
        /// When set before a form is constructed, this icon replaces the one loaded from the
        /// resources; forms already open keep theirs.
        /// </summary>
        public static Icon FormIco = null;

        private List<TextBox> textBoxes;
        private int prevRowIndex;

        /// <summary>
        /// Designer components are disposed only on the explicit Dispose path, not when this runs
        /// with disposing false.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
			{
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Sets the designer defaults. The constructor runs this first, so fontMode and FormIco can
		/// override its Arial 12 font and resource icon right after.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
            this.SuspendLayout();
			// 
			// FormBase
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(426, 423);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "FormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Some Text";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormBase_Paint);
            this.ResumeLayout(false);
        }

		public FormBase()
		{
            this.InitializeComponent();

            textBoxes = new List<TextBox>();
            // Recreates the default theme if a caller set the shared manager to null, so styling
            // started by this form has a theme to read.
            if (themeManager == null)
                themeManager = new BELLARIAThemeManager(GeneralLib.Export.BELLARIAThemes.Default);
			// Only the form's own font is set here, and child controls inherit it unless they set
			// their own. ApplyControlStyle later swaps each child's face to Arial while keeping
			// the size it has then.
			if(fontMode == FontMode.Normal)
				this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			if(FormIco != null)
				this.Icon = FormIco;

            prevRowIndex = -1;
            // Double buffering composes each paint off-screen, which reduces flicker from the
            // gradient and owner-drawn painting.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Styles the descendants of ctrlParent, not ctrlParent itself, and then this form's
        /// components; use it for controls added after Load. Each call subscribes the paint and
        /// draw handlers again, so a control styled twice runs them twice.
        /// </summary>
        public void SetControlStyles(Control ctrlParent)
        {
			List<Control> ctrList = new List<Control>();
            
			GetAllControl(ctrlParent, ctrList);

            foreach (Control control in ctrList)
            {
                ApplyControlStyle(control);
            }
            SetComponentsStyle();
        }

		/// <summary>
		/// Same pass over the whole form; OnLoad calls this once.
		/// </summary>
		public void SetControlStyles()
		{
            List<Control> ctrList = new List<Control>();

            GetAllControl(this, ctrList);

            foreach (Control control in ctrList)
            {
                ApplyControlStyle(control);
            }
            SetComponentsStyle();
        }

        /// <summary>
        /// Only ToolTip, ContextMenuStrip and StatusStrip entries are changed; any other component
        /// in the container is left as it is.
        /// </summary>
        public void SetComponentsStyle()
        {
            if (components == null)
                return;

            foreach (Component component in components.Components)
            {
                if (component is ToolTip)
                {
                    ToolTip toolTip = component as ToolTip;
                    toolTip.BackColor = themeManager.DataGridViewSelectedCellBackColor;
                    toolTip.ForeColor = themeManager.DataGridViewSelectionForeColor;
                    // Tool tips become balloons in the theme's selected-cell and selection
                    // colours.
                    toolTip.IsBalloon = true;
                }
                else if (component is ContextMenuStrip)
                {
                    (component as ContextMenuStrip).Renderer = new BELLARIARenderer();
                }
                else if (component is StatusStrip)
                {
                    (component as StatusStrip).BackColor = themeManager.LabelHeaderBackColor;
                }
            }
        }

        /// <summary>
        /// base.OnLoad raises the Load event first, so controls that Load handlers create or fill
        /// are already in the tree when the styling pass runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetControlStyles();
        }

		/// <summary>
		/// Restyles one control by its runtime type, and only the first matching branch of the
		/// else-if chain runs, so order matters. LinkLabel is tested before Label because it
		/// derives from Label. Any Panel-derived control with a Tag takes the menu branch,
		/// including TabPage, SplitterPanel, FlowLayoutPanel and TableLayoutPanel. RichTextBox is
		/// not a TextBox, so it reaches its own branch.
		/// </summary>
		public static void ApplyControlStyle(Control ctrl)
		{
            TextBox txt = ctrl as TextBox;
            BELLARIATabControl tabControl = ctrl as BELLARIATabControl;
            BindingNavigator bn = ctrl as BindingNavigator;
            TreeView tree = ctrl as TreeView;
            ComboBox cmb = ctrl as ComboBox;
            DataGridView grid = ctrl as DataGridView;			
            DataGridViewColumn column;
            SplitContainer splitPnl = ctrl as SplitContainer;
            RichTextBox txtMsg = ctrl as RichTextBox;
            Chart chart = ctrl as Chart;

            // This runs for every control before the type checks, even for those the branches
            // return from early. Size and style are kept, so a child that inherited Tahoma 8.25
            // bold becomes Arial 8.25 bold.
            ctrl.Font = new Font("Arial", ctrl.Font.Size, ctrl.Font.Style);

            if (ctrl is TextBox)
            {
                // The edit box inside a NumericUpDown is a TextBox too; its border is left to the
                // outer control.
                if (txt.Parent is NumericUpDown)
                    return;

                // None stays None; every other style, Fixed3D included, becomes FixedSingle.
                txt.BorderStyle = txt.BorderStyle == BorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle;
            }
            else if (ctrl is LinkLabel)
            {
                (ctrl as LinkLabel).LinkColor = themeManager.LabelHeaderForeColor;
                // A link with this tag gets the header colour as its background and white link
                // text, instead of header-coloured text on its own background.
                if ("OpenUrl_LinkLabel" == ctrl.Tag)
                {
                    ctrl.BackColor = themeManager.LabelHeaderForeColor;
                    (ctrl as LinkLabel).LinkColor = Color.White;
                }
            }
            else if (ctrl is Panel && ctrl.Tag != null)
            {
                // Panels with any Tag are treated as second-level menus, and every RadioButton
                // below them, however deeply nested, is themed.
                ApplySecondMenuDesign(ctrl as Panel);
            }
            else if (ctrl is Label && ctrl.Tag != null)
            {
                // Any tagged label gets the theme's selected-cell colour as its background; the
                // header tag also turns its text white.
                ctrl.BackColor = themeManager.DataGridViewSelectedCellBackColor;
                if ("LabelHeader" == ctrl.Tag)
                {
                    ctrl.BackColor = themeManager.DataGridViewSelectedCellBackColor;
                    ctrl.ForeColor = Color.White;
                }
            }
			else if (ctrl is BELLARIATabControl)
			{
                // The light and dark tab colours come from the theme, the selected tab text uses
                // the selection colour, and unselected tab text is white.
                tabControl.DisplayStyle = TabStyle.HotTrack;
                tabControl.DisplayStyleProvider.TabLightBackColor = themeManager.DataGridViewHeaderEdgeBackColor;
				tabControl.DisplayStyleProvider.TabDarkBackColor = themeManager.LabelHeaderForeColor;
				tabControl.DisplayStyleProvider.TextColorSelected = themeManager.DataGridViewSelectionForeColor;
				tabControl.DisplayStyleProvider.TextColor = Color.White;
			}
			else if (ctrl is StatusStrip)
			{
                (ctrl as StatusStrip).BackColor = themeManager.LabelHeaderBackColor;
            }
            else if (ctrl is BindingNavigator)
            {
                // The custom renderer draws the strip. The Tag then picks a solid menu colour, the
                // gradient from bn_Paint for BaseMenu, or a transparent background.
                bn.Renderer = new BELLARIARenderer();
                if (ctrl.Tag != null && "Menu" == ctrl.Tag.ToString())
                    bn.BackColor = themeManager.DataGridViewSelectedCellBackColor;
                else if (ctrl.Tag != null && "BaseMenu" == ctrl.Tag.ToString())
                    bn.Paint += new PaintEventHandler(bn_Paint);
                else
                    bn.BackColor = Color.Transparent;
            }
            else if (ctrl is TreeView)
            {
                tree.FullRowSelect = true;
                tree.ShowLines = true;
                tree.ShowPlusMinus = true;
                tree.ShowRootLines = true;
                tree.BackColor = Color.White;
                tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
                tree.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
            }
            else if (ctrl is Button)
            {
                // Buttons that carry any Tag keep their own look; only untagged ones become flat
                // theme buttons.
                if (ctrl.Tag != null)
                    return;

                (ctrl as Button).FlatStyle = FlatStyle.Flat;
                (ctrl as Button).BackColor = themeManager.ButtonBackColor;
                (ctrl as Button).ForeColor = Color.White;
            }
            else if (ctrl is ComboBox)
            {
                // OwnerDrawFixed sends every list item through cmb_DrawItem, which paints with the
                // theme's combo colours rather than the BackColor set here.
                cmb.DrawMode = DrawMode.OwnerDrawFixed;
                cmb.BackColor = StringToColor("000000");
                cmb.ForeColor = Color.White;
                cmb.FlatStyle = FlatStyle.Flat;
                cmb.DrawItem += new DrawItemEventHandler(cmb_DrawItem);
            }
			else if (ctrl is DataGridView)
			{
				grid.BackgroundColor = Color.White;
				grid.ColumnHeadersDefaultCellStyle.ForeColor = themeManager.LabelHeaderForeColor;

				grid.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 8.25F, FontStyle.Bold);

				// Column headers get a fixed height of 50 pixels, and the 5-pixel top and bottom
				// padding set at the end of this branch sits inside it.
				grid.ColumnHeadersHeight = 50;                

                grid.GridColor = StringToColor("9400D3");				
				grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                grid.DefaultCellStyle.ForeColor = StringToColor("000000");
                grid.RowsDefaultCellStyle.Font = new Font("Arial", 8.25F);
				grid.DefaultCellStyle.SelectionBackColor = themeManager.DataGridViewSelectedCellBackColor;
				grid.DefaultCellStyle.SelectionForeColor = themeManager.DataGridViewSelectionForeColor;

                // dataGridView_CellPainting takes over the header cells and frames the other
                // cells.
                grid.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView_CellPainting);

                // Only columns that exist at this moment are visited. Columns the grid generates
                // later, for example on data binding, keep their default button style.
                for (IEnumerator enumerator = grid.Columns.GetEnumerator(); enumerator.MoveNext(); )
                {
                    column = (DataGridViewColumn)enumerator.Current;
                    if (column is DataGridViewButtonColumn)
                    {
                        (column as DataGridViewButtonColumn).FlatStyle = FlatStyle.Flat;
                        (column as DataGridViewButtonColumn).DefaultCellStyle.BackColor = themeManager.ButtonBackColor;
						(column as DataGridViewButtonColumn).DefaultCellStyle.ForeColor = Color.White;
                    }
                }

                // Header padding of 10 horizontal and 5 vertical pixels keeps the bold header text
                // off the gradient's edges.
                grid.ColumnHeadersDefaultCellStyle.Padding = new Padding(10, 5, 10, 5);
            }
            else if (ctrl is SplitContainer)
            {
                splitPnl.Paint += new PaintEventHandler(splitContainer_Paint);
            }
            else if (ctrl is RichTextBox)
            {
                txtMsg.BackColor = Color.White;
                txtMsg.BorderStyle = BorderStyle.None;
                txtMsg.ReadOnly = true;
                txtMsg.Margin = new Padding(0);
                txtMsg.Cursor = Cursors.Default;
                txtMsg.AcceptsTab = false;
                if (ctrl.Tag != null && "MessageBox" == ctrl.Tag.ToString())
                    txtMsg.ForeColor = Color.DarkViolet;
                else
                    txtMsg.ForeColor = themeManager.LabelHeaderForeColor;
            }
            else if (ctrl is Chart)
            {
                if (chart.Titles.Count > 0)
                    chart.Titles[0].ForeColor = themeManager.LabelHeaderForeColor;
                // Only the first series is recoloured, and only when it is not a pie; every one of
                // its points gets the first theme chart colour. Other series, and points added
                // later, keep their colours.
                if (chart.Series.Count > 0 && chart.Series[0].ChartType != SeriesChartType.Pie)
                {
                    for (int i = 0; i < chart.Series[0].Points.Count; i++)
                    {
                        chart.Series[0].Points[i].Color = themeManager.ChartPoints[0];
                    }
                }
                // Invalidate makes the new colours appear without waiting for the next repaint.
                chart.Invalidate();
            }
        }

		/// <summary>
		/// Meant to be called from a container's Paint handler. It draws a frame in the button
		/// colour 2 pixels outside each text box below the container, and draws nothing in Normal
		/// font mode.
		/// </summary>
		public static void PaintTextBoxes(Control container, PaintEventArgs e)
		{
            List<Control> ctrList = new List<Control>();

            GetAllControl(container, ctrList);

			var pen = new Pen(themeManager.ButtonBackColor);

            foreach (Control control in ctrList)
            {
                if (control is TextBox)
                {
                    int extra = 2;
                	if(FormBase.fontMode == FontMode.Normal)
                		continue;
                    // Location is relative to the text box's own parent, so the frames fit boxes
                    // placed directly on the container. Example: a 100 x 23 box at (10, 20) gets
                    // the rectangle (8, 18, 104, 27).
                    var rect = new Rectangle(
                        control.Location.X - extra,
                        control.Location.Y - extra,
                        control.Width + (extra * 2),
                        control.Height + (extra * 2));

                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// On a SplitContainer only the splitter bar shows the container's own surface, so filling
        /// SplitterRectangle colours just the bar between the two panels.
        /// </summary>
        private static void splitContainer_Paint(object sender, PaintEventArgs e)
        {
            SplitContainer panel = sender as SplitContainer;

            e.Graphics.FillRectangle(new SolidBrush(themeManager.DataGridViewSelectedCellBackColor), panel.SplitterRectangle);
        }


        /// <summary>
        /// Paints a vertical gradient over the navigator. The first blend colour at the top fades
        /// into the theme header colour by 75% of the height, then stays solid to the bottom.
        /// InterpolationColors replaces the Red and White given to the brush constructor.
        /// </summary>
        private static void bn_Paint(object sender, object e)
        {
            Color color1;
            Color color2;
            Color color3;
            LinearGradientBrush brush;
            ColorBlend blend;

            brush = new LinearGradientBrush((sender as BindingNavigator).ClientRectangle,
                Color.Red,
                Color.White, LinearGradientMode.Vertical);
            blend = new ColorBlend();

            color1 = StringToColor("FFFFFF");
            blend.Positions = new float[3] { 0, 0.75F, 1.0F };
            color2 = themeManager.LabelHeaderBackColor;
            color3 = themeManager.LabelHeaderBackColor;
            blend.Colors = new Color[3] { color1, color2, color3 };
            brush.InterpolationColors = blend;

            (e as PaintEventArgs).Graphics.FillRectangle(brush, (sender as BindingNavigator).ClientRectangle);
        }

        private void dataGridView_MouseMove(object sender, MouseEventArgs e)
        {
            int rowIndex;
            var grid = sender as DataGridView;

            rowIndex = grid.HitTest(e.X, e.Y).RowIndex;

            if (rowIndex >= 0 && rowIndex != grid.NewRowIndex)
            {
                if (prevRowIndex != -1 && prevRowIndex != rowIndex)
                {
                    grid.Rows[prevRowIndex].DefaultCellStyle.BackColor = Color.White;
                }

                grid.Rows[rowIndex].DefaultCellStyle.BackColor = Color.WhiteSmoke;

                prevRowIndex = rowIndex;
            }
        }

        private void dataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                (sender as DataGridView).Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                (sender as DataGridView).Rows[e.RowIndex].DefaultCellStyle.BackColor = themeManager.LabelHeaderBackColor;
            }
        }

        /// <summary>
        /// RowIndex -1 covers the column-header row and the top-left corner cell. Row-header cells
        /// have RowIndex 0 or more, so they go to the else branch.
        /// </summary>
        private static void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            LinearGradientBrush brush;
            ColorBlend blend;
            Color color1, color2, color3;

            if (e.RowIndex == -1)
            {
                color1 = themeManager.LabelHeaderBackColor;
                color2 = themeManager.LabelHeaderBackColor;
                color3 = themeManager.DataGridViewHeaderEdgeBackColor;

                // Angle 90 runs the brush from top to bottom. Because the first two stops are
                // equal, the top 75% is solid header colour and the last 25% fades into the edge
                // colour; for a 50-pixel header that is 37.5 pixels solid and 12.5 fading.
                brush = new LinearGradientBrush(e.CellBounds, color1, color3, 90f, true);
                blend = new ColorBlend();
                blend.Positions = new float[3] { 0, 0.75F, 1.0F };
                blend.Colors = new Color[3] { color1, color2, color3 };
                brush.InterpolationColors = blend;

                e.Graphics.FillRectangle(brush, e.CellBounds);
                // PaintContent draws the header text and sort glyph over the gradient, and Handled
                // stops the grid from painting the cell again on top of it.
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
                e.Graphics.DrawRectangle(new Pen(StringToColor("000000"), 1f), e.CellBounds);
            }
            else
            {
                // Other cells get a 3-pixel frame. Handled stays false, so the grid still paints
                // these cells itself after this handler returns.
                e.Graphics.DrawRectangle(new Pen(StringToColor("000000"), 3f), e.CellBounds);
            }
        }

        private static void cmb_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;

            // The background follows the item's Selected state. Index is -1 when there is no item
            // to draw, and then only the background is filled.
            if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(themeManager.ComboBoxSelectionBackColor), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(themeManager.ComboBoxBackColor), e.Bounds);
            }

            if(e.Index >= 0)
            {
                // Text is drawn in white at the top-left corner of the bounds with the event's
                // font; no focus rectangle is drawn.
                e.Graphics.DrawString(cmb.GetItemText(cmb.Items[e.Index]), e.Font, 
                    new SolidBrush(Color.White), new PointF(e.Bounds.X, e.Bounds.Y));
            }
        }

        private static void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Font nodeFont;
            Color drawingColor, backColor;
            Rectangle bounds;

            // A node without its own font uses the tree's font.
            nodeFont = e.Node.NodeFont;
            if (nodeFont == null) nodeFont = e.Node.TreeView.Font;
            drawingColor = themeManager.DataGridViewSelectionForeColor;

            // Every node's text uses the theme selection fore colour. Only the selected node also
            // gets a filled background and a focus rectangle; the others draw straight onto the
            // tree's white background.
            if (e.Node.TreeView.SelectedNode == e.Node)
            {
                backColor = themeManager.DataGridViewSelectedCellBackColor;
                bounds = e.Bounds;
                e.Graphics.FillRectangle(new SolidBrush(backColor), bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, bounds, drawingColor, backColor);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, bounds, 
                    drawingColor, TextFormatFlags.Default);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, 
                    drawingColor, TextFormatFlags.Default);
            }
        }

		private void btn_MouseHover(object sender, EventArgs e)
		{
			Button btn;
            Color color1, color2, color3;
            LinearGradientBrush brush;
            ColorBlend blend;

            color1 = StringToColor("000000");
            color2 = StringToColor("000000");
            color3 = StringToColor("000000");

            btn = sender as Button;
            btn.ForeColor = Color.White;
            
			brush = new LinearGradientBrush(btn.Bounds, color1, color3, 90F, true);
			blend = new ColorBlend();
			blend.Positions = new float[3] { 0, 0.5F, 1.0F };
			blend.Colors = new Color[3] { color1, color2, color3 };
			brush.InterpolationColors = blend;
            btn.CreateGraphics();
        }

		private void btn_Paint(object sender, PaintEventArgs e)
		{
        }

        /// <summary>
        /// Fills rec as a cross of two rectangles, then fills one 2*radius square per corner, as a
        /// circle for corners set in the flags and as a square otherwise. Example: rec (0, 0, 100,
        /// 50) with radius 10 fills (0, 10, 100, 30) and (10, 0, 80, 50). Its corner boxes are 20
        /// pixels wide at x 0 or 79 and y 0 or 29, because the right and bottom ones sit
        /// innerRadius + 1 in from the edge.
        /// </summary>
        public static void DrawRoundedRectangle(Graphics g, Color color, Rectangle rec, int
            radius, RoundedCorners corners)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                int x = rec.X;
                int y = rec.Y;
                int innerRadius = radius * 2;

                Rectangle rect1 = new Rectangle(x, y + radius, rec.Width, rec.Height - innerRadius);
                Rectangle rect2 = new Rectangle(x + radius, y, rec.Width - innerRadius, rec.Height);
                g.FillRectangle(brush, rect1);
                g.FillRectangle(brush, rect2);

                if ((corners & RoundedCorners.TopLeft) == RoundedCorners.TopLeft)
                    g.FillEllipse(brush, x, y, innerRadius, innerRadius);
                else
                    g.FillRectangle(brush, x, y, innerRadius, innerRadius);

                if ((corners & RoundedCorners.TopRight) == RoundedCorners.TopRight)
                    g.FillEllipse(brush, x + rec.Width - (innerRadius + 1), y, innerRadius, innerRadius);
                else
                    g.FillRectangle(brush, x + rec.Width - (innerRadius + 1), y, innerRadius, innerRadius);

                if ((corners & RoundedCorners.BottomLeft) == RoundedCorners.BottomLeft)
                    g.FillEllipse(brush, x, y + rec.Height - (innerRadius + 1), innerRadius, innerRadius);
                else
                    g.FillRectangle(brush, x, y + rec.Height - (innerRadius + 1), innerRadius, innerRadius);

                if ((corners & RoundedCorners.BottomRight) == RoundedCorners.BottomRight)
                    g.FillEllipse(brush, x + rec.Width - (innerRadius + 1), y + rec.Height -
                        (innerRadius + 1), innerRadius, innerRadius);
                else
                    g.FillRectangle(brush, x + rec.Width - (innerRadius + 1), y + rec.Height -
                        (innerRadius + 1), innerRadius, innerRadius);
            }
        }

		public static Color StringToColor(string colorCode)
        {
            string strRed, strGreen, strBlue;
            int red = 0, green = 0, blue = 0;

            // The themes name their colours ("Orange"), the other callers give hex codes ("9400D3").
            Color namedColor = Color.FromName(colorCode);
            // FromName does not fail on an unknown name; it returns a colour whose IsKnownColor is
            // false, which sends the code on to hex parsing.
            if (namedColor.IsKnownColor)
                return namedColor;

            // The first six characters are read as red, green and blue hex pairs, so "1A2B3C"
            // gives (26, 43, 60) and any further characters are ignored. A "#" prefix or a non-hex
            // digit makes int.Parse throw FormatException, and fewer than six characters make
            // Substring throw.
            strRed = colorCode.Substring(0, 2);
            red = int.Parse(strRed, NumberStyles.AllowHexSpecifier);
            strGreen = colorCode.Substring(2, 2);
            green = int.Parse(strGreen, NumberStyles.AllowHexSpecifier);
            strBlue = colorCode.Substring(4, 2);
            blue = int.Parse(strBlue, NumberStyles.AllowHexSpecifier);
            // The three-argument FromArgb gives a fully opaque colour.
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Draws only a rounded ring borderWidth pixels thick. The outer shape is drawn in color on
        /// a bitmap cleared to Green, the inner shape in Green, and the colour key makes Green
        /// transparent when the bitmap is copied onto g. A color equal to Green would vanish as
        /// well. rec needs a positive width and height, because Bitmap rejects zero.
        /// </summary>
        public static void DrawRoundedBorder(Graphics g, 
            Color color, Rectangle rec, int radius, int borderWidth, RoundedCorners corners)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(rec.Width, rec.Height))
            {
                using (System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bitmap))
                {
                    Rectangle rect = new Rectangle(0, 0, rec.Width, rec.Height);

                    gfx.Clear(Color.Green);
                    DrawRoundedRectangle(gfx, color, rect, radius, corners);

                    // borderWidth << 1 is twice the border width. With rec 100 x 50 and
                    // borderWidth 2, the inner shape is (2, 2, 96, 46), and its radius is reduced
                    // by 2 so the two curves stay concentric.
                    rect.Height -= borderWidth << 1;
                    rect.Width -= borderWidth << 1;
                    rect.X += borderWidth;
                    rect.Y += borderWidth;
                    DrawRoundedRectangle(gfx, Color.Green, rect, radius - borderWidth, corners);

                    ImageAttributes imageAttributes1 = new ImageAttributes();
                    imageAttributes1.SetColorKey(Color.Green, Color.Green);
                    g.DrawImage(bitmap, rec, 0, 0, bitmap.Width, bitmap.Height, System.Drawing.GraphicsUnit.Pixel,
                        imageAttributes1);
                }
            }
        }

        /// <summary>
        /// Depth-first pre-order: each control is added before its children, so SetControlStyles
        /// styles parents before their descendants. The container itself is not added, and the list
        /// is only appended to, so reusing a list adds the same controls again.
        /// </summary>
        public static void GetAllControl(Control container, List<Control> list)
        {
            foreach (Control control in container.Controls)
            {
                list.Add(control);
                GetAllControl(control, list);
            }
        }

		public static Point GetLocationRelativeToForm(Control c)
		{
			// c.Location is in its parent's client coordinates. Going through screen coordinates
			// converts it into the form's client area at any nesting depth. c needs a parent and a
			// containing form, otherwise a NullReferenceException follows.
			Point r = c.FindForm().PointToClient(c.Parent.PointToScreen(c.Location));
			return r;
		}

        private void FormBase_Paint(object sender, PaintEventArgs e)
		{
        }

        /// <summary>
        /// Unlike ApplySecondMenuDesign, this visits only direct children, so radio buttons inside
        /// nested panels are left alone.
        /// </summary>
        public static void ApplyFirstMenuDesign(Panel pnl)
        {
            foreach (Control ctrl in pnl.Controls)
            {
                if (ctrl is RadioButton == false)
                    continue;

                RadioButton menu = ctrl as RadioButton;

                menu.Font = new Font("Arial", 9.5F, FontStyle.Bold);
                menu.FlatAppearance.BorderSize = 0;
                menu.BackColor = Color.Transparent;
                menu.ForeColor = themeManager.LabelHeaderForeColor;
                // Header entries are 40 pixels high in 10 pt bold, the others 35 pixels in 9.5 pt
                // bold. The flat-appearance colours mark the checked and hovered item.
                if (menu.Tag != null && "MenuHeader" == menu.Tag.ToString())
                {
                    menu.Height = 40;
                    menu.Font = new Font("Arial", 10F, FontStyle.Bold);
                }
                else
                {
                    menu.Height = 35;
                }
                menu.Padding = new Padding(5);
                menu.FlatAppearance.CheckedBackColor = themeManager.DataGridViewSelectedCellBackColor;
                menu.FlatAppearance.MouseOverBackColor = themeManager.HeaderItemHoverBackColor;
            }
        }

		private static void pnl_Paint(object sender, object e)
        {
            LinearGradientBrush brush;
            ColorBlend blend;
            Color color1, color2, color3;

            if (sender is Panel == false)
                return;
            
            brush = new LinearGradientBrush((sender as Panel).ClientRectangle,
                Color.Red,
                Color.White, LinearGradientMode.Horizontal);
            blend = new ColorBlend();

            color1 = themeManager.MainHeaderStartBackColor;
            color2 = themeManager.MainHeaderCenterBackColor;
            color3 = StringToColor("000000");
            blend.Positions = new float[3] { 0, 0.75F, 1.0F };
            blend.Colors = new Color[3] { color1, color2, color3 };
            brush.InterpolationColors = blend;

            (e as PaintEventArgs).Graphics.FillRectangle(brush, (sender as Panel).ClientRectangle);
        }

        public static void ApplySecondMenuDesign(Panel pnlSecond)
        {
            List<Control> list = new List<Control>();

            GetAllControl(pnlSecond, list);

            foreach (Control ctrl in list)
            {
                if (ctrl is RadioButton == false)
                    continue;

                RadioButton menu = ctrl as RadioButton;

                menu.FlatAppearance.BorderSize = 0;
                // Untagged items use the theme header colour; tagged ones use the fixed colour
                // parsed from the code string.
                menu.ForeColor = menu.Tag == null ? themeManager.LabelHeaderForeColor : StringToColor("000000");
                menu.Font = new Font("Arial", 9F);
                menu.BackColor = Color.Transparent;
                menu.FlatAppearance.CheckedBackColor = themeManager.DataGridViewSelectedCellBackColor;
                menu.FlatAppearance.MouseOverBackColor = themeManager.HeaderItemHoverBackColor;
            }
        }

		/// <summary>
		/// When currentForm is itself modal, the child is simply shown. Otherwise a docked panel
		/// covers the form that contains currentForm, or currentForm when nothing contains it,
		/// while the dialog is open. Any exception is swallowed, so the caller receives Cancel or
		/// the result already obtained.
		/// </summary>
		public static DialogResult ShowChildDialog(Form currentForm, Form childForm)
        {
            DialogResult result = DialogResult.Cancel;

            try
            {
                if (currentForm.Modal)
                    result = childForm.ShowDialog();
                else
                {
                    // Non-sizable children lose their border entirely; sizable ones keep it.
                    if (childForm.FormBorderStyle != FormBorderStyle.Sizable)
                    {
                        childForm.FormBorderStyle = FormBorderStyle.None;
                    }

                    BELLARIAPanel pnlTransparent = new BELLARIAPanel();

                    pnlTransparent.Margin = new Padding(0);
                    pnlTransparent.Dock = DockStyle.Fill;
                    ((currentForm.ParentForm != null ? currentForm.ParentForm : currentForm).Controls).Add(pnlTransparent);

                    // BringToFront places the panel above the form's other controls so that it
                    // covers all of them.
                    pnlTransparent.BringToFront();
                    try
                    {
                        result = childForm.ShowDialog();
                    }
                    finally
                    {
                        // The finally block removes the panel even if ShowDialog throws, and
                        // Invalidate(true) repaints the owner and all of its children once the
                        // panel is gone.
                        pnlTransparent.SendToBack();
                        ((currentForm.ParentForm != null ? currentForm.ParentForm : currentForm).Controls).Remove(pnlTransparent);
                        (currentForm.ParentForm != null ? currentForm.ParentForm : currentForm).Invalidate(true);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        public DialogResult ShowChildDialog(Form childForm)
        {
            // Instance shortcut that uses this form as the owner.
            return ShowChildDialog(this, childForm);
        }

        // Paint handler of the header labels: the theme's header colour with the text centred in white (cf. "LabelHeader").
        public static void PaintHeaderLabel(object sender, PaintEventArgs e)
        {
            Control ctrl = sender as Control;

            e.Graphics.FillRectangle(new SolidBrush(themeManager.DataGridViewSelectedCellBackColor), ctrl.ClientRectangle);
            // EndEllipsis shortens text that does not fit with an ellipsis instead of wrapping it.
            TextRenderer.DrawText(e.Graphics, ctrl.Text, ctrl.Font, ctrl.ClientRectangle, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        // Paint handler that draws a border in the theme colour around the control.
        public static void DrawBorder(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, (sender as Control).ClientRectangle, themeManager.LabelHeaderForeColor, ButtonBorderStyle.Solid);
        }

        private void childForm_Shown(object sender, EventArgs e)
        {
        }
        public static void pnlTransparent_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(Point.Empty, (sender as BELLARIAPanel).Size);
            // Black at alpha 90 of 255, about 35% opaque, lets the form beneath show through
            // dimmed.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(90, Color.Black)), rect);

            // The outline starts one pixel in from the left edge and ends at the last pixel column
            // and row.
            e.Graphics.DrawRectangle(Pens.Orange, 1, 0, rect.Width - 2, rect.Height - 1);
        }
        private static void pnlSecond_Paint(object sender, object e)
        {
            LinearGradientBrush brush;
            ColorBlend blend;
            Color color1, color2, color3;

            brush = new LinearGradientBrush((sender as Panel).ClientRectangle,
                Color.Red,
                Color.White, LinearGradientMode.Horizontal);
            blend = new ColorBlend();

            color1 = themeManager.HeaderItemSelectedBackColor;
            color2 = themeManager.SecondHeaderCenterBackColor;
            color3 = StringToColor("000000");
            blend.Positions = new float[3] { 0, 0.75F, 1.0F };
            blend.Colors = new Color[3] { color1, color2, color3 };
            brush.InterpolationColors = blend;

            (e as PaintEventArgs).Graphics.FillRectangle(brush, (sender as Panel).ClientRectangle);
        }
    }
}
