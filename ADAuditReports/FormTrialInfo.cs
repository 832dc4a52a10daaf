using System;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// Tells the user that the console runs without a valid licence: Yes buys one, No asks the vendor's licence service,
    /// Cancel goes on.
    /// </summary>
    public class FormTrialInfo : FormBase
    {
        /// <summary>
        /// The status is shown by its enum name, with the message on the next line. Esc or closing
        /// the window gives Cancel, the same as Continue.
        /// </summary>
        public FormTrialInfo(LicStatus status, string message)
        {
            Text = LogonCommonVariables.ApplicationName;
            ClientSize = new Size(440, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Label lblStatus = new Label { Location = new Point(12, 12), Size = new Size(416, 85), Name = "lblStatus" };
            lblStatus.Text = string.Format("Licence status: {0}.{1}{2}", status, Environment.NewLine, message);
            Button btnBuy = new Button { Location = new Point(162, 112), Size = new Size(85, 25), Text = "Buy Now", DialogResult = DialogResult.Yes };
            Button btnRequest = new Button { Location = new Point(253, 112), Size = new Size(85, 25), Text = "Get Licence", DialogResult = DialogResult.No };
            Button btnContinue = new Button { Location = new Point(344, 112), Size = new Size(85, 25), Text = "Continue", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblStatus, btnBuy, btnRequest, btnContinue });
            CancelButton = btnContinue;
        }
    }
}
