namespace Setup
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	internal partial class HLTabControl : TabControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			// 4904 is TCM_ADJUSTRECT. Answering 1 without calling base keeps the pages over the
			// whole control and hides the tab strip, except in the designer.
			if (m.Msg == 4904 && !DesignMode)
			{
				m.Result = new IntPtr(1);
				return;
			}
			base.WndProc(ref m);
		}

		// What the TCM_ADJUSTRECT answer above does on Windows, for Mono, which never sends that message: the pages take the
		// whole control, over the tab strip.
		public override System.Drawing.Rectangle DisplayRectangle
		{
			get { return DesignMode ? base.DisplayRectangle : ClientRectangle; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HLTabControl()
		{
			InitializeComponent();
			// Its window first: the pages it takes over may have theirs already (the wizard opened from the dashboard), and Mono
			// moves a page's window only into a parent that has one.
			CreateHandle();
		}
	}
}
