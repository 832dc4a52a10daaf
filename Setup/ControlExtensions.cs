using System;
using System.Windows.Forms;

namespace Setup
{
    /// <summary>Setters of the wizard's controls that may be called from its background workers.</summary>
    internal static class ControlExtensions
    {
        public static void SetText(this Control control, string text)
        {
            Run(control, () => control.Text = text);
        }

        public static void SetEnabled(this Control control, bool enabled)
        {
            Run(control, () => control.Enabled = enabled);
        }

        public static void SetChecked(this RadioButton control, bool check)
        {
            Run(control, () => control.Checked = check);
        }

        /// <summary>
        /// Invoke blocks the worker until the UI thread has run the action. Before the control's
        /// handle exists, InvokeRequired is false and the action runs on the calling thread.
        /// </summary>
        private static void Run(Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
