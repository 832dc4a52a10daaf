using System;
using System.Drawing;
using System.Windows.Forms;
using ValriRix;
using LogonCommonLibrary;

namespace ADAuditReports
{
    /// <summary>
    /// The start page of the main window while the console can't be used yet: no domain is configured on the logon service,
    /// or the user has to log on to a configured domain.
    /// </summary>
    public class FormStartup : FormBase
    {
        private MissingConfiguration missing;
        private Label lblMessage;
        private Button btnAction;

        public FormStartup()
        {
            FormBorderStyle = FormBorderStyle.None;
            lblMessage = new Label { Location = new Point(40, 30), Size = new Size(700, 60), Font = new Font("Microsoft Sans Serif", 10F) };
            btnAction = new Button { Location = new Point(40, 100), Size = new Size(160, 30), Name = "btnAction" };
            btnAction.Click += new EventHandler(btnAction_Click);
            Controls.Add(lblMessage);
            Controls.Add(btnAction);
        }

        /// <summary>
        /// The setter also sets the label and the button. Any value other than
        /// LogonSettingsNotConfigured shows the log-on state.
        /// </summary>
        public MissingConfiguration startup
        {
            get { return missing; }
            set
            {
                missing = value;
                if (missing == MissingConfiguration.LogonSettingsNotConfigured)
                {
                    lblMessage.Text = "No domain is configured on the logon service yet. Add the domain whose logons are to be collected.";
                    btnAction.Text = "Add Domain";
                }
                else
                {
                    lblMessage.Text = "Log on with an administrator account of the domain to use the console.";
                    btnAction.Text = "Log On";
                }
            }
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            formMain main = ParentForm as formMain;
            if (missing == MissingConfiguration.LogonSettingsNotConfigured)
            {
                // After a domain has been added, the main window reloads its domains and the page
                // moves to the log-on state.
                if (DialogResult.OK != ShowChildDialog(main, new formNewDomain()))
                {
                    return;
                }
                main.LoadDomains();
                // Set through the property, not the field, so that the texts change too.
                startup = MissingConfiguration.MissingLogonCredentials;
                return;
            }

            // The log-on form is owned by the main window and starts with the connected domain.
            FormLogin login = new FormLogin();
            login.Owner = main;
            login.ApplicationStartingUp = true;
            login.SetLogOnDomain(GlobalVariables.ConnectedDomain);
            ShowChildDialog(main, login);
        }
    }
}
