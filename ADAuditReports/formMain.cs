/*
 * The main window swaps a shared content panel between a reports view, a configurations view and
 * an embedded help form. Each view is created on first selection and afterwards only hidden and
 * shown again. A domain drop-down is filled from the logon client, and picking a different domain
 * needs a successful login before the connected domain and scope in the shared global variables
 * change. A background worker marshals toolbar setup back to the UI thread while a modal progress
 * form is up, and AfterConfigured reloads the domains and collapses the startup rows of the
 * layout.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValriRix;
using ADLibrary;
using GeneralLib;
using GeneralLib.Export;
using LogonCommonLibrary;
using ILogonManager;

namespace ADAuditReports
{
    public partial class formMain : FormBase
    {
        public formMain()
        {
            InitializeComponent();
            // The localized label is a format string whose first placeholder receives the
            // application name.
            Text = string.Format(Utils.GetLocalizedLabel("F0100E01"), LogonCommonVariables.ApplicationName);
        }

        private void ShowReports(object sender, EventArgs e)
        {
            // A radio's checked-change fires for the button being unchecked as well, so only the
            // newly checked one builds or shows its view.
            if (!GridModeRadio.Checked)
            {
                return;
            }
            ClearContent();
            // Reusing the existing control keeps whatever state the reports view already holds
            // instead of rebuilding it.
            if (ReportsControl != null)
            {
                ReportsControl.Show();
                return;
            }
            ReportsControl = new UCReports();
            AddToContent(ReportsControl);
            Refresh();
        }

        private void ShowConfigurations(object sender, EventArgs e)
        {
            if (!configurationsRadio.Checked)
            {
                return;
            }
            ClearContent();
            if (ConfigurationsControl != null)
            {
                ConfigurationsControl.Show();
                return;
            }
            ConfigurationsControl = new UCAllConfigurations();
            AddToContent(ConfigurationsControl);
        }

        private void ShowHelp(object sender, EventArgs e)
        {
            if (!helpRadio.Checked)
            {
                return;
            }
            ClearContent();
            if (helpForm != null)
            {
                helpForm.Show();
                return;
            }
            helpForm = new FormHelp();
            // A Form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms rejects the add otherwise.
            helpForm.TopLevel = false;
            helpForm.FormBorderStyle = FormBorderStyle.None;
            AddToContent(helpForm);
            // A new Form stays invisible after being added until Show is called, unlike the user
            // controls above.
            helpForm.Show();
        }

        private void AddToContent(Control control)
        {
            control.Dock = DockStyle.Fill;
            contentPanel.Controls.Add(control);
        }

        private void ClearContent()
        {
            // Controls are hidden rather than removed, so every view created so far stays in the
            // panel and can be shown again.
            foreach (Control control in contentPanel.Controls)
            {
                control.Hide();
            }
        }

        public void LoadDomains()
        {
            // Without a logon client the drop-down and globals are left as they were.
            if (logOnClient == null)
            {
                return;
            }
            domainButton.DropDownItems.Clear();

            string defaultContextPassed = String.Empty;
            string strLogonDomain = String.Empty;
            foreach (string LogonClientDomain in logOnClient.GetAllDomains(out defaultContextPassed))
            {
                // The match against the remembered domain ignores case; if several names match,
                // the last one wins.
                if (String.Equals(LogonCommonLibrary.GlobalVariables.ConnectedDomain, LogonClientDomain, StringComparison.InvariantCultureIgnoreCase) ||
                    LogonClientDomain.ToLower() == LogonCommonLibrary.GlobalVariables.ConnectedDomain.ToLower())
                {
                    strLogonDomain = LogonClientDomain;
                }
                domainButton.DropDownItems.Add(LogonClientDomain);
            }
            // True only when two or more domains were listed.
            LogonCommonLibrary.GlobalVariables.HasManyScopes = domainButton.DropDownItems.Count > 1;

            // An already connected domain takes precedence, and the scope is then left untouched.
            if (!String.IsNullOrEmpty(LogonCommonLibrary.GlobalVariables.ConnectedDomain))
            {
                domainButton.Text = LogonCommonLibrary.GlobalVariables.ConnectedDomain;
                return;
            }
            if (domainButton.DropDownItems.Count == 0)
                return;

            // For example, with domains "a.local" and "b.local" and no match, "a.local" is chosen.
            domainButton.Text = String.IsNullOrEmpty(strLogonDomain) ? domainButton.DropDownItems[0].Text : strLogonDomain;
            // The scope DN is derived from the chosen name before that name is stored as the
            // connected domain.
            LogonCommonLibrary.GlobalVariables.ConnectedScope = ADLibrary.ADCommonMethods.GetScopeDnFromDomain(domainButton.Text, out defaultContextPassed);
            LogonCommonLibrary.GlobalVariables.ConnectedDomain = domainButton.Text;
        }

        private void StartBackgroundLoad(object sender, EventArgs e)
        {
            progressForm = new FormProgress(Utils.GetLocalizedLabel("F0100E04"), false);
            // The worker is started before ShowDialog because ShowDialog blocks until
            // OnLoadCompleted closes the progress form.
            loadWorker.RunWorkerAsync();
            progressForm.ShowDialog();
        }

        private void OnLoadWork(object sender, DoWorkEventArgs e)
        {
            // Invoke runs the toolbar setup synchronously on the UI thread, since the worker
            // thread must not touch controls.
            Invoke(new EventHandler(InitializeToolStrip));
        }

        private void ShowLogin(object sender, EventArgs e)
        {
            loginForm = new FormLogin();
            loginForm.SetLogOnDomain(LogonCommonLibrary.GlobalVariables.ConnectedDomain);
            loginForm.Owner = this;
            loginForm.ApplicationStartingUp = false;
            this.ShowChildDialog(loginForm);
        }

        private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressForm.Close();
        }

        private void OnDomainSelected(object sender, ToolStripItemClickedEventArgs e)
        {
            // Re-selecting the current domain, in any letter case, skips the login.
            if (String.Equals(e.ClickedItem.Text, domainButton.Text, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            #region Log on Window
            loginForm = new FormLogin();
            loginForm.Owner = this;
            loginForm.SetLogOnDomain(e.ClickedItem.Text);

            // A cancelled or failed login leaves the domain, scope and view unchanged.
            if (this.ShowChildDialog(loginForm) != DialogResult.OK)
            {
                return;
            }
            #endregion

            ClassicModeRadio.Enabled = true;
            ClassicModeRadio.Checked = true;

            string defaultDomainScopeDN = string.Empty;
            string domainPath = ADLibrary.ADCommonMethods.GetScopeDnFromDomain(e.ClickedItem.Text, out defaultDomainScopeDN);
            // The chained assignment gives the form base and the globals the same scope DN.
            ValriRix.FormBase.CurrentDomainScope = LogonCommonLibrary.GlobalVariables.ConnectedScope = domainPath;
            domainButton.Text = LogonCommonLibrary.GlobalVariables.ConnectedDomain = ValriRix.FormBase.CurrentDomainName = e.ClickedItem.Text;

            ClassicModeRadio.Enabled = false;
            GridModeRadio.Checked = true;
            HeaderPanel.Invalidate();
        }

        private void OnThemeSelected(object sender, ToolStripItemClickedEventArgs e)
        {
            if (String.Equals(string.Format(Utils.GetLocalizedLabel("F0100E05"), e.ClickedItem.Text), domainButton.Text, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            // Enum.Parse throws if the clicked text is not a member name of the theme enum.
            ValriRix.FormBase.themeManager = new BELLARIAThemeManager((BELLARIAThemes)Enum.Parse(typeof(BELLARIAThemes), e.ClickedItem.Text));
            Refresh();
            HeaderPanel.Invalidate();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            ThemeDropDown.Text = string.Format("{0}", ValriRix.FormBase.themeManager.theme);
            this.DoubleBuffered = true;

            // The reports view is rethemed only if it has already been created.
            if (ReportsControl != null)
            {
                ReportsControl.SetTheme();
                ReportsControl.Update();
            }
        }

        public void AfterConfigured()
        {
            // Domains are loaded first so the header shows the connected domain once the startup
            // rows are hidden.
            LoadDomains();

            contentPanel2.Controls.Clear();
            if (startupForm != null)
            {
                startupForm.Hide();
                startupForm = null;
            }

            // Row 1 collapses to zero height and row 0 takes the full remaining space as 100
            // percent.
            mainLayout.RowStyles[1].Height = 0;
            mainLayout.RowStyles[0].SizeType = SizeType.Percent;
            mainLayout.RowStyles[0].Height = 100;

            // Row 3 of the header collapses, rows 0 and 1 get fixed heights of 35 and 5, and row 2
            // takes all remaining space.
            headerLayout.RowStyles[3].Height = 0;
            headerLayout.RowStyles[0].Height = 35;
            headerLayout.RowStyles[1].Height = 5;
            headerLayout.RowStyles[2].SizeType = SizeType.Percent;
            headerLayout.RowStyles[2].Height = 100;
        }
    }
}
