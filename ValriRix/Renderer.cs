/*
 * Paints ToolStrip item backgrounds with colors read from the shared FormBase.themeManager.
 * Selected buttons get a fill and a border, and unselected ones fall through to the menu item
 * background.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ValriRix{	
	//Renderer for the ToolStrip controls
	public class BELLARIARenderer : ToolStripRenderer{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e){
			Rectangle R = new Rectangle(Point.Empty, e.Item.Size);
			if (e.Item.Selected){
				e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor), R);
				// The border is inset so it stays inside the item: for a 40x20 item it spans x
				// 1..39 and y 0..19.
				e.Graphics.DrawRectangle(new Pen(FormBase.themeManager.MenuButtonSelectedBorderColor, 1), 1, 0, R.Width - 2, R.Height - 1);
			}else{
				// Selected is false here, so the menu item method fills with
				// MenuButtonSelectedBackColor.
				OnRenderMenuItemBackground(e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e){
			Rectangle R = new Rectangle(Point.Empty, e.Item.Size);
			if (e.Item.Selected){
				e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor), R);
				e.Graphics.DrawRectangle(new Pen(FormBase.themeManager.MenuButtonSelectedBorderColor, 1), 1, 0, R.Width - 2, R.Height - 1);
			}else{
				OnRenderMenuItemBackground(e);
				// The cast needs the item to be a ToolStripDropDownButton. When it is pressed, the
				// selected look is drawn over the base fill.
				if (((ToolStripDropDownButton)e.Item).Pressed){
					e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor), R);
					e.Graphics.DrawRectangle(new Pen(FormBase.themeManager.MenuButtonSelectedBorderColor, 1), 1, 0, R.Width - 2, R.Height - 1);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e){
			Rectangle R = new Rectangle(Point.Empty, e.Item.Size);
			if (e.Item.Selected){	
				e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.MenuItemSelectedBackColor), R);
				return;
			}
			// Unselected items use the button selection color, not a menu item color.
			e.Graphics.FillRectangle(new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor), R);
		}							
	}	
}
