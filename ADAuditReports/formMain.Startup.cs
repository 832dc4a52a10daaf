/*
 * Runs the main form's startup sequence and its post-login setup. FirstLoad looks for service
 * settings in the startup folder, then under the registered install path, and builds the service
 * and logon clients from them. When the service can't be reached, it shows a connector dialog,
 * where cancelling exits the application. It then checks the service version and configuration,
 * loads domains, and either logs the current Windows user straight in or embeds a startup form in
 * contentPanel2. Finally it starts the export worker. AfterLogin tidies the login layout and sets
 * the status link from the policy and database state, and the help link opens the help file in a
 * browser window.
 */
using ValriRix;
using LogonCommonLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GlobalVariables = LogonCommonLibrary.GlobalVariables;
using ILogonManager;
using System.ComponentModel.Design;
using System.Reflection;
using GeneralLib.RegUtil;

namespace ADAuditReports
{
    public partial class formMain : FormBase
    {
        public void FirstLoad()
        {
            // The settings file is read from the application's startup folder first; a null result
            // sends control into the registry-based fallback below.
            LogonCommonLibrary.ServiceSetting objSetting = (LogonCommonLibrary.ServiceSetting)ReadServiceSetting(string.Concat(Application.StartupPath, ResourceLookup.StringTable.GetString(45584)));

            if (objSetting == null)
            {
                try
                {
                    string strInstallPath = string.Empty;

                    // The fallback reads the application's registered details and takes the
                    // install path from them. If the expected file exists there, it reads the
                    // settings and copies a file into the startup folder. Any exception is
                    // swallowed and leaves objSetting null, which leads to the connector-dialog
                    // branch further down.
                    Dictionary<string, string> registeredDetails = GeneralLib.RegUtil.RegUtils.GetRegisteredDetails(LogonCommonLibrary.LogonCommonVariables.ApplicationName, ResourceLookup.StringTable.GetString(45626));

                    if (registeredDetails.Count > 0)
                    {
                        strInstallPath = registeredDetails[ResourceLookup.StringTable.GetString(45644)];

                        if (File.Exists(string.Concat(strInstallPath, ResourceLookup.StringTable.GetString(45656))))
                        {
                            objSetting = (LogonCommonLibrary.ServiceSetting)ReadServiceSetting(string.Concat(strInstallPath, ResourceLookup.StringTable.GetString(45698)));
                            File.Copy(string.Concat(strInstallPath, ResourceLookup.StringTable.GetString(45740)), string.Concat(Application.StartupPath, ResourceLookup.StringTable.GetString(45782)));
                        }
                    }
                }
                catch
                {
                }
            }

            string strError = string.Empty;

            if (objSetting != null)
            {
                // The client is built from the settings' Host and TcpPort. The error text returned
                // through strError is not examined here.
                serviceClient = new ILogonManager.ServiceClient(objSetting.Host, objSetting.TcpPort.ToString());

                logOnClient = serviceClient.GetLogonClient(out strError);

                // If the service does not answer, anything but OK from the connector dialog exits
                // the application. After OK, the settings are read again from the startup folder
                // and both clients are rebuilt from them.
                if (!IsServiceConnected(serviceClient))
                {
                    FormServiceConnector objFormConnector = new FormServiceConnector();
                    objFormConnector.SetMessage(ResourceLookup.StringTable.GetString(45824));
                    objFormConnector.MaximizeBox = objFormConnector.MinimizeBox = false;
                    if (DialogResult.OK != objFormConnector.ShowDialog())
                    {
                        Application.Exit();
                        return;
                    }

                    objSetting = (LogonCommonLibrary.ServiceSetting)ReadServiceSetting(string.Concat(Application.StartupPath, ResourceLookup.StringTable.GetString(45942)));
                    serviceClient = new ILogonManager.ServiceClient(objSetting.Host, objSetting.TcpPort.ToString());
                    logOnClient = serviceClient.GetLogonClient(out strError);
                }

                // This starting value is overwritten by the out parameter of AllSettingsConfigured
                // below.
                MissingConfiguration mcfg = LogonCommonLibrary.MissingConfiguration.DBServerFailure;

                string RequiredVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                if (logOnClient.ServiceVersion(out strError) != RequiredVersion)
                {
                    MessageBox.Show(ResourceLookup.StringTable.GetString(45984), LogonCommonLibrary.LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // Only LogonSettingsNotConfigured embeds FormStartup; any other missing
                // configuration just shows a message. TopLevel must be false before a Form can be
                // added to another control's Controls collection.
                if (!logOnClient.AllSettingsConfigured(out mcfg, out strError))
                {
                    if (mcfg == LogonCommonLibrary.MissingConfiguration.LogonSettingsNotConfigured)
                    {
                        startupForm = new FormStartup();
                        startupForm.startup = mcfg;
                        startupForm.TopLevel = false;
                        startupForm.Dock = DockStyle.Fill;
                        contentPanel2.Controls.Add(startupForm);
                        startupForm.Show();
                    }
                    else
                    {
                        MessageBox.Show(ResourceLookup.StringTable.GetString(46132), LogonCommonLibrary.LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // No settings were found in either place, so the connector dialog opens without a
                // custom message.
                FormServiceConnector objFormConnector = new FormServiceConnector();
                objFormConnector.MaximizeBox = objFormConnector.MinimizeBox = false;
                if (DialogResult.OK != objFormConnector.ShowDialog())
                {
                    Application.Exit();
                    return;
                }

                objSetting = (LogonCommonLibrary.ServiceSetting)ReadServiceSetting(string.Concat(Application.StartupPath, ResourceLookup.StringTable.GetString(46406)));
                serviceClient = new ILogonManager.ServiceClient(objSetting.Host, objSetting.TcpPort.ToString());
                logOnClient = serviceClient.GetLogonClient(out strError);
            }

            if (serviceClient != null)
            {
                if (IsServiceConnected(serviceClient))
                {
                    // LoadDomains runs before domainButton.Text is compared with the user's domain
                    // below.
                    LoadDomains();

                    if (logOnClient.ConfiguredDomainList(out strError).Count > 0)
                    {
                        // Both conditions must hold. First, the user's domain must equal the
                        // button text ignoring case, or be its uppercase prefix: user domain
                        // "CORP" with button text "corp.local" passes through StartsWith on
                        // "CORP.LOCAL". Second, the service must confirm that the uppercased user
                        // name is in that domain's admins.
                        bool isDomainAdmin = (string.Equals(Environment.UserDomainName, domainButton.Text, StringComparison.InvariantCultureIgnoreCase)
                            || domainButton.Text.ToUpper().StartsWith(Environment.UserDomainName.ToUpper()))
                            && logOnClient.UserExistInAdmins(Environment.UserName.ToUpper(), domainButton.Text, out strError);

                        if (isDomainAdmin)
                        {
                            // The user name and connected domain are set before UIRefresh and
                            // AfterLogin run.
                            LogonCommonLibrary.GlobalVariables.UserName = Environment.UserName;
                            SetConnectedDomain = domainButton.Text;
                            UIRefresh();
                            AfterLogin(true);
                            AfterConfigured();
                        }
                        else
                        {
                            // A user who is not confirmed as a domain admin gets the startup form
                            // with MissingLogonCredentials instead of being logged in.
                            startupForm = new FormStartup();
                            startupForm.startup = LogonCommonLibrary.MissingConfiguration.MissingLogonCredentials;
                            startupForm.TopLevel = false;
                            startupForm.Dock = DockStyle.Fill;
                            contentPanel2.Controls.Add(startupForm);
                            startupForm.Show();
                        }
                    }
                }
                else
                {
                    // On OK, FirstLoad starts over from the beginning and this call returns at
                    // once, so this frame does not reach RunWorkerAsync.
                    FormServiceConnector objFormConnector = new FormServiceConnector();
                    objFormConnector.SetMessage(ResourceLookup.StringTable.GetString(46448));
                    objFormConnector.MaximizeBox = objFormConnector.MinimizeBox = false;
                    if (DialogResult.OK != objFormConnector.ShowDialog())
                    {
                        Application.Exit();
                    }
                    else
                    {
                        FirstLoad();
                        return;
                    }
                }
            }

            exportWorker.RunWorkerAsync();
        }
        /// <summary>
        /// The first block runs only while loginForm exists. It copies the connected domain and
        /// scope, resizes the header rows, disposes the login form and shows the logged-on user.
        /// The policy and database checks that follow run on every call.
        /// </summary>
        public void AfterLogin(bool login)
        {
            if (loginForm != null)
            {
                domainButton.Text = GlobalVariables.ConnectedDomain;

                FormBase.CurrentDomainScope = GlobalVariables.ConnectedScope;

                headerLayout.ColumnStyles[0].Width = 120f;
                headerLayout.RowStyles[0].Height = 35f;
                headerLayout.RowStyles[1].Height = 5f;
                headerLayout.RowStyles[2].Height = 100f;

                loginForm.Dispose();
                loginForm = null;

                ((LinkLabel)(bindingNavigator.Items["tsmiUser"] as System.Windows.Forms.ToolStripControlHost).Control).Text = string.Format("Logged on: {0}", GlobalVariables.UserName);
            }

            string error = string.Empty;

            // The status link is hidden only when at least three policies are reported, none has
            // the value looked up from 46622, and the database is configured.
            Dictionary<LogonCommonLibrary.LogonAuditPolicy, string> configStatus = logOnClient.GPOConfigurationStatus(GlobalVariables.ConnectedDomain, out error);

            bool success = logOnClient.DataBaseConfigured(out error);

            if (configStatus.Count >= 3 && !configStatus.ContainsValue(ResourceLookup.StringTable.GetString(46622)) && success)
            {
                StatusLink.Visible = false;
            }
            else
            {
                StatusLink.Visible = true;

                // With the database configured but the policies incomplete, text longer than 92
                // characters keeps only what follows its first 92; a 150-character text becomes
                // its last 58. The link area is then set to start at 0 with length 72.
                if (success)
                {
                    if (StatusLink.Text.Length > 92)
                    {
                        StatusLink.Text = StatusLink.Text.Substring(92);
                    }
                    StatusLink.LinkArea = new LinkArea(0, 72);
                }
                else
                {
                    // With the database not configured but the policy status complete, the text is
                    // cut back to its first 92 characters.
                    if (configStatus.Count >= 3 && !configStatus.ContainsValue(ResourceLookup.StringTable.GetString(46648)))
                    {
                        StatusLink.Text = StatusLink.Text.Substring(0, 92);
                    }
                }
            }

            // CheckLicense runs whatever the status-link outcome.
            CheckLicense();
        }
        /// <summary>
        /// Opens a non-modal 1000×600 window that reuses this form's icon and holds a WebBrowser
        /// filling it. The browser's URL comes from formatting a resource template with the path of
        /// the help file in the executable's folder.
        /// </summary>
        private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(1000, 600);
            form.Icon = this.Icon;

            WebBrowser ctl = new System.Windows.Forms.WebBrowser();

            string strFolder = Path.GetDirectoryName(Application.ExecutablePath);
            string strHelpFile = string.Concat(strFolder, ResourceLookup.StringTable.GetString(46674));

            ctl.Url = new Uri(string.Format(ResourceLookup.StringTable.GetString(46728), strHelpFile));
            ctl.Dock = System.Windows.Forms.DockStyle.Fill;

            form.Text = ResourceLookup.StringTable.GetString(46748);
            form.WindowState = System.Windows.Forms.FormWindowState.Normal;

            form.Controls.Add(ctl);
            form.Show();
        }
    }
}
