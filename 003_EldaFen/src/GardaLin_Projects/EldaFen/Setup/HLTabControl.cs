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
			if (m.Msg == 4904 && !DesignMode)
			{
				m.Result = new IntPtr(1);
				return;
			}
			base.WndProc(ref m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HLTabControl()
		{
			InitializeComponent();
		}
	}
}
