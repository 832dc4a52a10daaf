/*
 * Windows Forms main-window logic for the report tool, kept in one part of the partial form class.
 * ShowHomePage swaps the content area to one cached UCHome control, but only in classic mode.
 * InitializeToolStrip sets the window title, fills the theme drop-down from the BELLARIAThemes
 * enum, and puts a bold user link label on the binding navigator. Most of the remaining internal
 * static helpers take untyped object arguments, cast them to a concrete WinForms type, and set one
 * property, add one item or attach one handler. A wrong argument type throws InvalidCastException,
 * and a null target throws NullReferenceException on member access.
 */
using WelleTor;
using GeneralLib;
using ValriRix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ILogonManager;
using LogonCommonLibrary;

namespace ADAuditReports
{
    public partial class formMain : FormBase
    {
        /// <summary>
        /// Event handler that does nothing unless classic mode is selected. Otherwise it clears the
        /// content area and brings the home control to the front.
        /// </summary>
        private void ShowHomePage(object sender, EventArgs e)
        {
            if (!ClassicModeRadio.Checked)
            {
                return;
            }
            ClearContent();
            // The home control is created and added only once and then kept in the field. Later
            // calls just bring the same instance forward instead of building a new UCHome each
            // time.
            if (homeControl != null)
            {
                homeControl.BringToFront();
            }
            else
            {
                homeControl = new UCHome();
                AddToContent(homeControl);
                homeControl.BringToFront();
            }
        }

        /// <summary>
        /// Builds the caption, the theme menu and the user link. The link is hosted on
        /// bindingNavigator, and its text is then set again through a lookup by item name. If that
        /// name matches no hosted item, the lookup yields null and the chained cast throws
        /// NullReferenceException.
        /// </summary>
        private void InitializeToolStrip(object sender, EventArgs e)
        {
            LinkLabel llSupport;
            ToolStripControlHost host;
            string[] values;
            string themeName;

            // The resource format string receives the application name and the executing
            // assembly's version as its format arguments.
            this.Text = string.Format(ResourceLookup.StringTable.GetString(46814), LogonCommonVariables.ApplicationName, Assembly.GetExecutingAssembly().GetName().Version);
            // Clearing first means a repeated call does not append duplicate theme entries.
            ThemeDropDown.DropDownItems.Clear();
            // Each theme item is added using only the enum member's name, in the order
            // Enum.GetNames returns. For an enum with three members, the drop-down gets three text
            // items.
            values = Enum.GetNames(typeof(GeneralLib.Export.BELLARIAThemes));
            int ii = 0;
            while (ii < values.Length)
            {
                themeName = values[ii];
                ThemeDropDown.DropDownItems.Add(themeName);
                ii++;
            }
            llSupport = new LinkLabel();
            llSupport.Name = ResourceLookup.StringTable.GetString(46874);
            llSupport.Margin = new Padding(0);
            llSupport.Padding = new Padding(0);
            llSupport.TextAlign = ContentAlignment.TopCenter;
            llSupport.Font = new Font(llSupport.Font, FontStyle.Bold);
            // The displayed text is a resource prefix followed directly by the current user name,
            // with no separator added here.
            llSupport.Text = ResourceLookup.StringTable.GetString(46894) + GlobalVariables.UserName;
            // Clicking the label, not just its link area, runs ShowLogin.
            llSupport.Click += new EventHandler(ShowLogin);
            // The host wraps the label so it can sit in a ToolStrip. The second argument becomes
            // the host item's name, which is what the later name lookup relies on.
            host = new ToolStripControlHost(llSupport, ResourceLookup.StringTable.GetString(46932));
            llSupport.AutoSize = true;
            bindingNavigator.Items.Add(host);
            // Copies the application name onto the FormBase static so the base class sees the same
            // value.
            FormBase.ApplicationName = LogonCommonVariables.ApplicationName;
            ((bindingNavigator.Items[ResourceLookup.StringTable.GetString(46952)] as ToolStripControlHost).Control as LinkLabel).Text = ResourceLookup.StringTable.GetString(46972) + GlobalVariables.UserName;
        }

        /// <summary>
        /// Sets Global Variables
        /// </summary>
        static formMain()
        {
            // The static constructor runs once, before the first instance or static member of
            // formMain is used. Both static client references therefore start out null.
            logOnClient = null;
            serviceClient = null;
        }

        /// <summary>
        /// Throws InvalidCastException when the target does not implement IDisposable.
        /// </summary>
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        /// <summary>
        /// Reaches the protected Dispose(bool) overload, which is visible here because the helper
        /// is inside formMain itself.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing)
        {
            ((formMain)form).Dispose(disposing);
        }

        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Puts a component into initialization mode through ISupportInitialize. Any object not
        /// implementing that interface fails the cast.
        /// </summary>
        internal static void BeginInitialize(object target)
        {
            ((ISupportInitialize)target).BeginInit();
        }

        /// <summary>
        /// Does the same work as SuspendControlLayout. Both cast to Control and suspend layout
        /// logic.
        /// </summary>
        internal static void SuspendContainerLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// A negative count makes TableLayoutPanel throw ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetColumnCount(object panel, int count)
        {
            ((TableLayoutPanel)panel).ColumnCount = count;
        }

        /// <summary>
        /// Returns the style collection as object so that AddColumnStyle can cast it back before
        /// adding to it.
        /// </summary>
        internal static object GetColumnStyles(object panel)
        {
            return ((TableLayoutPanel)panel).ColumnStyles;
        }

        internal static int AddColumnStyle(object styles, object style)
        {
            // Returns the zero-based index at which the style was added.
            return ((TableLayoutColumnStyleCollection)styles).Add((ColumnStyle)style);
        }

        internal static object GetPanelControls(object panel)
        {
            return ((TableLayoutPanel)panel).Controls;
        }

        /// <summary>
        /// Places the control in the given column and row cell of the panel's layout.
        /// </summary>
        internal static void AddControlToCell(object controls, object control, int column, int row)
        {
            ((TableLayoutControlCollection)controls).Add((Control)control, column, row);
        }

        internal static void SetDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        internal static void SetLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static void SetMargin(object control, Padding margin)
        {
            ((Control)control).Margin = margin;
        }

        /// <summary>
        /// A null name is passed through unchanged, since casting null to string succeeds.
        /// </summary>
        internal static void SetName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetRowCount(object panel, int count)
        {
            ((TableLayoutPanel)panel).RowCount = count;
        }

        internal static object GetRowStyles(object panel)
        {
            return ((TableLayoutPanel)panel).RowStyles;
        }

        /// <summary>
        /// Returns the index of the added row style, mirroring AddColumnStyle.
        /// </summary>
        internal static int AddRowStyle(object styles, object style)
        {
            return ((TableLayoutRowStyleCollection)styles).Add((RowStyle)style);
        }

        internal static void SetSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static void SetTabIndex(object control, int index)
        {
            ((Control)control).TabIndex = index;
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adds the control as a child of the collection's owner.
        /// </summary>
        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        internal static void SetTag(object control, object tag)
        {
            ((Control)control).Tag = tag;
        }

        /// <summary>
        /// Needs a RadioButton. A CheckBox, though it also has Appearance, fails the cast.
        /// </summary>
        internal static void SetAppearance(object radio, Appearance appearance)
        {
            ((RadioButton)radio).Appearance = appearance;
        }

        internal static void SetFlatStyle(object button, FlatStyle style)
        {
            ((ButtonBase)button).FlatStyle = style;
        }

        internal static void SetFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void SetText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetButtonTextAlign(object button, ContentAlignment alignment)
        {
            ((ButtonBase)button).TextAlign = alignment;
        }

        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// Each call adds another subscription, so registering the same handler twice makes it run
        /// twice per change.
        /// </summary>
        internal static void AddCheckedChangedHandler(object radio, object handler)
        {
            ((RadioButton)radio).CheckedChanged += (EventHandler)handler;
        }

        /// <summary>
        /// Returns a fixed colour meant to be passed to SetForeColor or SetItemForeColor.
        /// </summary>
        internal static Color RedColor()
        {
            return Color.Red;
        }

        internal static void SetForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetLinkArea(object link, LinkArea area)
        {
            ((LinkLabel)link).LinkArea = area;
        }

        /// <summary>
        /// Casts to LinkLabel even though TabStop exists on every Control, so other control types
        /// throw here.
        /// </summary>
        internal static void SetTabStop(object link, bool value)
        {
            ((LinkLabel)link).TabStop = value;
        }

        /// <summary>
        /// Casting to Label also accepts a LinkLabel, because LinkLabel derives from Label.
        /// </summary>
        internal static void SetLabelTextAlign(object label, ContentAlignment alignment)
        {
            ((Label)label).TextAlign = alignment;
        }

        internal static void SetUseCompatibleTextRendering(object link, bool value)
        {
            ((LinkLabel)link).UseCompatibleTextRendering = value;
        }

        internal static void AddLinkClickedHandler(object link, object handler)
        {
            ((LinkLabel)link).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        /// <summary>
        /// These navigator setters hand ToolStrip items to the BindingNavigator, which then uses
        /// them for its add, count, delete and move actions.
        /// </summary>
        internal static void SetAddNewItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).AddNewItem = (ToolStripItem)item;
        }

        internal static void SetCountItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).CountItem = (ToolStripItem)item;
        }

        internal static void SetDeleteItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).DeleteItem = (ToolStripItem)item;
        }

        internal static void SetGripMargin(object strip, Padding margin)
        {
            ((ToolStrip)strip).GripMargin = margin;
        }

        internal static void SetImageScalingSize(object strip, Size size)
        {
            ((ToolStrip)strip).ImageScalingSize = size;
        }

        internal static object GetItems(object strip)
        {
            return ((ToolStrip)strip).Items;
        }

        /// <summary>
        /// The cast accepts arrays of derived item types too, such as ToolStripButton[], through
        /// array covariance.
        /// </summary>
        internal static void AddItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        internal static void SetLayoutStyle(object strip, ToolStripLayoutStyle style)
        {
            ((ToolStrip)strip).LayoutStyle = style;
        }

        /// <summary>
        /// The four move setters must each get a different item for first, last, next and previous
        /// navigation to work independently.
        /// </summary>
        internal static void SetMoveFirstItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MoveFirstItem = (ToolStripItem)item;
        }

        internal static void SetMoveLastItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MoveLastItem = (ToolStripItem)item;
        }

        internal static void SetMoveNextItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MoveNextItem = (ToolStripItem)item;
        }

        internal static void SetMovePreviousItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).MovePreviousItem = (ToolStripItem)item;
        }

        internal static void SetPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        internal static void SetPositionItem(object navigator, object item)
        {
            ((BindingNavigator)navigator).PositionItem = (ToolStripItem)item;
        }

        /// <summary>
        /// The item name set here is what lookups by name on a ToolStripItemCollection match
        /// against.
        /// </summary>
        internal static void SetItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void SetItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        internal static void SetItemMargin(object item, Padding margin)
        {
            ((ToolStripItem)item).Margin = margin;
        }

        internal static void SetItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static void SetItemTextAlign(object item, ContentAlignment alignment)
        {
            ((ToolStripItem)item).TextAlign = alignment;
        }

        internal static void SetItemFont(object item, object font)
        {
            ((ToolStripItem)item).Font = (Font)font;
        }

        internal static Color PeruColor()
        {
            return Color.Peru;
        }

        internal static void SetItemForeColor(object item, Color color)
        {
            ((ToolStripItem)item).ForeColor = color;
        }

        internal static void SetItemAutoSize(object item, bool value)
        {
            ((ToolStripItem)item).AutoSize = value;
        }

        internal static void SetDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        internal static object GetResourceObject(object resources, object name)
        {
            // ResourceManager.GetObject returns null for an unknown name, and SetImage then
            // accepts that null without error.
            return ((ResourceManager)resources).GetObject((string)name);
        }

        internal static void SetImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static Color MagentaColor()
        {
            return Color.Magenta;
        }

        /// <summary>
        /// Pixels of this colour in the item's image are drawn as transparent. This pairs with
        /// MagentaColor.
        /// </summary>
        internal static void SetImageTransparentColor(object item, Color color)
        {
            ((ToolStripItem)item).ImageTransparentColor = color;
        }

        /// <summary>
        /// Fires when any child item of the drop-down is clicked, not when the parent item itself
        /// is clicked.
        /// </summary>
        internal static void AddDropDownItemClickedHandler(object item, object handler)
        {
            ((ToolStripDropDownItem)item).DropDownItemClicked += (ToolStripItemClickedEventHandler)handler;
        }

        internal static void SetAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        /// <summary>
        /// A span below 1 makes TableLayoutPanel throw ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetCellColumnSpan(object panel, object control, int span)
        {
            ((TableLayoutPanel)panel).SetColumnSpan((Control)control, span);
        }

        /// <summary>
        /// Unlike the fixed colours above, this returns the system theme's control text colour.
        /// </summary>
        internal static Color ControlTextColor()
        {
            return SystemColors.ControlText;
        }

        /// <summary>
        /// The handler runs on a thread-pool thread once RunWorkerAsync is called, so it must not
        /// touch controls directly.
        /// </summary>
        internal static void AddDoWorkHandler(object worker, object handler)
        {
            ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        }
    }
}
