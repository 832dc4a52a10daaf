using System.Drawing;
using System.Windows.Forms;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// The home page of the main window: the domain the console is connected to and the user logged on.
    /// </summary>
    public class UCHome : UserControl
    {
        public UCHome()
        {
            Label lblWelcome = new Label { Location = new Point(40, 30), AutoSize = true, Name = "lblWelcome", Font = new Font("Microsoft Sans Serif", 14F) };
            // The text is built once, at construction; a later change of domain or user does not
            // update it.
            lblWelcome.Text = string.Format("Connected to {0} as {1}.", GlobalVariables.ConnectedDomain, GlobalVariables.UserName);
            Controls.Add(lblWelcome);
        }
    }
}
