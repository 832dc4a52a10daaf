using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValriRix
{
    /// <summary>A small wait window shown while a background job of the console or the setup program runs.</summary>
    public class FormProgress : Form
    {
        private readonly Label lblText;

        public FormProgress(string text, bool showInTaskbar)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // No close button on the title bar; the caller closes the window.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = showInTaskbar;
            ClientSize = new Size(380, 70);
            lblText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = text };
            Controls.Add(lblText);
            // Marquee style shows activity only, never a percentage.
            Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Height = 18, Style = ProgressBarStyle.Marquee });
        }

        public void SetText(string text)
        {
            // Background jobs call this from their own thread, and the label may only be changed
            // on the UI thread, so the call is sent there.
            if (lblText.InvokeRequired)
                lblText.Invoke(new Action<string>(SetText), text);
            else
                lblText.Text = text;
        }

        public string SetProgressText
        {
            set { SetText(value); }
        }
    }
}
