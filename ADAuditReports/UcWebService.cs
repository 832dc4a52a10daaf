// Stand-in for the vendor's online licence service (a licensing host these machines lack): it makes no request and always
// refuses, pointing the user at the registration of a licence file.
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    public class UcWebService : FormBase
    {
        /// <summary>
        /// Enter or OK closes with DialogResult.OK. Closing the window instead gives Cancel.
        /// </summary>
        public UcWebService(int mode)
        {
            Text = LogonCommonVariables.ApplicationName;
            ClientSize = new Size(400, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Label lblMessage = new Label { Location = new Point(12, 12), Size = new Size(376, 55), Name = "lblMessage" };
            lblMessage.Text = "The online licence service is not available. Register a licence file under Licence Info.";
            Button btnOk = new Button { Location = new Point(303, 75), Size = new Size(85, 25), Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(lblMessage);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
