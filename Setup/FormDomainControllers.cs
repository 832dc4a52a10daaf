using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;

namespace Setup
{
    /// <summary>Picks the domain controllers of the local domain whose logon events the service collects.</summary>
    public class FormDomainControllers : FormBase
    {
        /// <summary>
        /// These are read only in the constructor, so set both before creating the form. An empty
        /// list gives an empty box.
        /// </summary>
        public static List<string> DCs = new List<string>();
        public static string DomainName = string.Empty;

        private readonly CheckedListBox clbDCs;

        public FormDomainControllers()
        {
            Label lblHeader = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter,
                Text = string.Format("Domain controllers of {0}", DomainName) };
            lblHeader.Paint += new PaintEventHandler(PaintHeaderLabel);
            clbDCs = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (string dc in DCs)
                clbDCs.Items.Add(dc, true);

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 6), Size = new Size(75, 23) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(241, 6), Size = new Size(75, 23) };
            Panel pnlFooter = new Panel { Dock = DockStyle.Bottom, Height = 35 };
            pnlFooter.Controls.AddRange(new Control[] { btnOK, btnCancel });

            // The list is added first on purpose. WinForms docks the last-added control first, so
            // the footer and header take their edges before the list fills the rest.
            Controls.Add(clbDCs);
            Controls.Add(lblHeader);
            Controls.Add(pnlFooter);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(330, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "Domain Controllers";
        }

        /// <summary>Each domain controller, and whether it is checked.</summary>
        public Dictionary<string, bool> GetConfiguredDcs
        {
            get
            {
                Dictionary<string, bool> dcs = new Dictionary<string, bool>();
                for (int i = 0; i < clbDCs.Items.Count; i++)
                    dcs[clbDCs.Items[i].ToString()] = clbDCs.GetItemChecked(i);
                return dcs;
            }
        }
    }
}
