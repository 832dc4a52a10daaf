using System.Drawing;
using System.Windows.Forms;
using ValriRix;

namespace ADAuditReports
{
    /// <summary>
    /// Asks to confirm the deletion of a domain, with what goes with it: the whole domain, and its logon records.
    /// </summary>
    public class FormDialogBox : FormBase
    {
        private CheckBox chkCompleteDelete;
        private CheckBox chkDeleteRecords;

        /// <summary>
        /// The caller reads the two check boxes after the dialog closes. Both start unchecked and
        /// are independent of each other.
        /// </summary>
        public FormDialogBox(string message, string caption)
        {
            Text = caption;
            ClientSize = new Size(380, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Label lblMessage = new Label { Location = new Point(12, 12), Size = new Size(356, 35), Text = message };
            chkCompleteDelete = new CheckBox { Location = new Point(12, 50), Size = new Size(356, 20), Text = "Delete the domain completely", Name = "chkCompleteDelete" };
            chkDeleteRecords = new CheckBox { Location = new Point(12, 75), Size = new Size(356, 20), Text = "Delete its logon records", Name = "chkDeleteRecords" };
            // Setting DialogResult makes each button close the dialog with that result.
            Button btnYes = new Button { Location = new Point(202, 105), Size = new Size(80, 25), Text = "Yes", DialogResult = DialogResult.Yes };
            Button btnNo = new Button { Location = new Point(288, 105), Size = new Size(80, 25), Text = "No", DialogResult = DialogResult.No };
            Controls.AddRange(new Control[] { lblMessage, chkCompleteDelete, chkDeleteRecords, btnYes, btnNo });
            // Pressing Esc counts as No.
            CancelButton = btnNo;
        }

        /// <summary>
        /// Meaningful only once the user has answered, and it does not depend on which button was
        /// pressed.
        /// </summary>
        public bool IsCompleteDelete
        {
            get { return chkCompleteDelete.Checked; }
        }

        public bool DeleteRecords
        {
            get { return chkDeleteRecords.Checked; }
        }
    }
}
