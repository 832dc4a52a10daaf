using System.Drawing;
using System.Windows.Forms;
using ValriRix;

namespace Setup
{
    /// <summary>A question with a check box to answer it (FormInstaller: "delete the database?"); OK goes on.</summary>
    public class FormDialogBox : FormBase
    {
        private readonly CheckBox cbAnswer;

        /// <summary>
        /// The message is the check box's own text, so ticking it is the answer. AutoSize widens
        /// the box to fit the message, but the client width stays 330.
        /// </summary>
        public FormDialogBox(string message, string caption)
        {
            cbAnswer = new CheckBox { Text = message, Location = new Point(15, 20), AutoSize = true };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 60), Size = new Size(75, 23) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(241, 60), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { cbAnswer, btnOK, btnCancel });
            // Enter closes the dialog as OK and Esc closes it as Cancel, through DialogResult.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(330, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = caption;
        }

        /// <summary>The answer the user checked.</summary>
        public bool ShowDialogBox()
        {
            return cbAnswer.Checked;
        }
    }
}
