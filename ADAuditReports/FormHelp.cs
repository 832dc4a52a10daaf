using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// The help page of the main window: what each part of the console does.
    /// </summary>
    public class FormHelp : FormBase
    {
        /// <summary>
        /// One read-only-free rich text box fills the form with a paragraph per console area.
        /// </summary>
        public FormHelp()
        {
            Text = "Help";
            RichTextBox txtHelp = new RichTextBox { Dock = DockStyle.Fill, Name = "txtHelp", Font = new Font("Microsoft Sans Serif", 10F) };
            // Paragraphs are joined with a blank line between them, and the application name comes
            // from LogonCommonVariables.
            txtHelp.Text = string.Join("\n\n", new string[] {
                LogonCommonVariables.ApplicationName + " reports the logons, logoffs and failed logons that the logon service collects from the domain controllers.",
                "Reports: choose a report on the left (logons or logon failures, for all, a user, a domain controller or a workstation), then a date range. Filter the rows with a column, a condition and a value; export them or mail them.",
                "Configurations: the domains whose logons are collected, the report settings, the database, the mail server, the export settings and the audit policy (GPO) status.",
                "Licence Info: the licences registered for the domains, and the registration of a licence file.",
                "The domain chooser at the top right switches the connected domain (log on to it first); the theme chooser changes the colours." });
            Controls.Add(txtHelp);
        }
    }
}
