using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Forms;
using ADAuditReports;
using ILogonManager;
using LogonCommonLibrary;
using ValriRix;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>
    /// The start of the console (formMain.FirstLoad) against a logon service started by the test. FirstLoad reads the service
    /// settings beside the running exe (Application.StartupPath, here the xunit runner's folder): the tests put theirs there
    /// and put back what was there before.
    /// </summary>
    public class ADAuditReportsStartTests : IDisposable
    {
        private readonly string settingsFile = Path.Combine(Application.StartupPath, LogonCommonVariables.SERVICE_SETTING_FILE);
        private readonly string savedSettings;
        private readonly List<Form> dialogs = new List<Form>();
        private EventHandler answer;

        public ADAuditReportsStartTests()
        {
            // Null means there was no settings file before, so Dispose deletes the one the test
            // wrote instead of restoring it.
            savedSettings = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
            // formMain and GlobalVariables hold static state that outlives the form, so each test
            // starts without a connection, domain or user.
            GlobalVariables.ConnectedDomain = GlobalVariables.ConnectedScope = GlobalVariables.UserName = string.Empty;
            formMain.logOnClient = null;
            formMain.serviceClient = null;
        }

        public void Dispose()
        {
            // An idle handler left hooked would keep answering dialogs in whatever test runs next
            // on this thread.
            Application.Idle -= answer;
            if (savedSettings == null)
                File.Delete(settingsFile);
            else
                File.WriteAllText(settingsFile, savedSettings);
            // Abort rather than Close, because Close throws on a channel that has faulted.
            if (formMain.logOnClient != null)
                ((ICommunicationObject)formMain.logOnClient).Abort();
            formMain.logOnClient = null;
            formMain.serviceClient = null;
            GlobalVariables.ConnectedDomain = GlobalVariables.ConnectedScope = GlobalVariables.UserName = string.Empty;
            // Static licence state that the log on's licence check can change; reset so the next
            // test starts unlicensed and in trial.
            FormBase.IsLicensed = false;
            FormBase.IsTrialVersion = true;
        }

        private void WriteConsoleSettings(int port)
        {
            new ServiceSetting { Host = "localhost", TcpPort = port }.Save(settingsFile);
        }

        /// <summary>Answers each dialog FirstLoad opens, once it is up, with the given action.</summary>
        private void AnswerDialogs(Action<Form> action)
        {
            // Application.Idle also fires in the loop of a modal dialog, so a dialog gets answered
            // while FirstLoad is blocked showing it. The action runs on every idle for as long as
            // the form stays open, and dialogs records each form only once.
            answer = delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is formMain || !form.Visible)
                        continue;
                    if (!dialogs.Contains(form))
                        dialogs.Add(form);
                    action(form);
                }
            };
            Application.Idle += answer;
        }

        /// <summary>
        /// Port 0 lets the OS pick a free loopback port; stopping the listener leaves nothing
        /// listening there, so a connect to it is refused.
        /// </summary>
        private static int ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void FirstLoadConnectsLoadsTheDomainsAndLogsTheAdministratorOn()
        {
            using (LogonServiceHost host = new LogonServiceHost())
            {
                // A domain of this machine whose account is the user running the console: FirstLoad logs that user on.
                string domain = Environment.UserDomainName.ToLower() + ".test";
                string message;
                ILogonClient client = host.Client();
                // The account is the user running the test, which FirstLoad expects to find to log
                // that user on.
                Assert.True(client.InsertDomain(domain, "dc=test", Environment.UserName, "secret",
                    new Dictionary<string, bool> { { "dc1." + domain, true } }, out message), message);
                ((ICommunicationObject)client).Close();
                WriteConsoleSettings(host.Port);
                // Cancel every dialog; the only one expected is the trial notice (checked below).
                AnswerDialogs(form => form.DialogResult = DialogResult.Cancel);

                using (formMain main = new formMain())
                {
                    main.FirstLoad();

                    Assert.Equal(LogonCommonVariables.ProductVersion, formMain.logOnClient.ServiceVersion(out message));
                    BindingNavigator statusBar = (BindingNavigator)main.Controls.Find("bnStatusBar", true).Single();
                    ToolStripDropDownButton domains = (ToolStripDropDownButton)statusBar.Items["ddbDomains"];
                    Assert.Equal(new[] { domain }, domains.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    Assert.Equal(domain, domains.Text);
                    Assert.Equal(domain, GlobalVariables.ConnectedDomain);
                    Assert.Equal(Environment.UserName, GlobalVariables.UserName);

                    // Logged on: the start page is gone, and the licence check ran (a new service is in its trial).
                    Assert.Empty(main.Controls.Find("pnlStartForm", true).Single().Controls);
                    Assert.Equal("Trial", statusBar.Items["lblLicStatus"].Text);
                    Assert.True(FormBase.IsTrialVersion);
                    Assert.IsType<FormTrialInfo>(dialogs.Single());
                }
            }
        }

        [Fact]
        public void UnreachableServiceAsksForItsAddressUntilItAnswers()
        {
            using (LogonServiceHost host = new LogonServiceHost())
            {
                int closedPort = ClosedPort();
                WriteConsoleSettings(closedPort);
                List<string> messages = new List<string>();
                // Each idle records the connector's message. The first click retries the closed
                // port, so the second message is its refusal; the second click goes to the host's
                // port. Later idles only record.
                AnswerDialogs(form =>
                {
                    FormServiceConnector connector = form as FormServiceConnector;
                    if (connector == null)
                        return;
                    TextBox port = (TextBox)connector.Controls["txtPort"];
                    messages.Add(connector.Controls["lblMessage"].Text);
                    if (messages.Count == 2)
                        port.Text = host.Port.ToString();
                    if (messages.Count <= 2)
                        ((Button)connector.Controls["btnConnect"]).PerformClick();
                });

                using (formMain main = new formMain())
                {
                    main.FirstLoad();

                    // Asked with the console's message, refused the address that does not answer, took the one that does.
                    Assert.IsType<FormServiceConnector>(dialogs.Single());
                    Assert.Equal(ResourceLookup.StringTable.GetString(45824), messages[0]);
                    Assert.StartsWith("The logon service does not answer at localhost:" + closedPort, messages[1]);
                    // The address that answered is written back to the settings file.
                    Assert.Equal(host.Port, ServiceSetting.Load(settingsFile).TcpPort);
                    string message;
                    Assert.Equal(LogonCommonVariables.ProductVersion, formMain.logOnClient.ServiceVersion(out message));

                    // The new service has no domain yet: the start page asks for one.
                    FormStartup startup = (FormStartup)main.Controls.Find("pnlStartForm", true).Single().Controls.Cast<Control>().Single();
                    Assert.Equal(MissingConfiguration.LogonSettingsNotConfigured, startup.startup);

                    // Add Domain: the domain is added and given its settings folder from the defaults.
                    Application.Idle -= answer;
                    AnswerDialogs(form =>
                    {
                        // A form already answered OK is skipped, since idle fires again before it
                        // closes.
                        if (!(form is formNewDomain) || form.DialogResult == DialogResult.OK)
                            return;
                        form.Controls["txtDomain"].Text = "welcome.test";
                        form.Controls["txtUserName"].Text = "admin";
                        ((Button)form.Controls["btnOk"]).PerformClick();
                    });
                    main.Show();
                    ((Button)startup.Controls["btnAction"]).PerformClick();
                    Assert.Equal(MissingConfiguration.MissingLogonCredentials, startup.startup);
                    // Adding the domain on the service also creates its settings folder.
                    Assert.True(Directory.Exists(Path.Combine(host.ConfigDir, "welcome.test")));
                }
            }
        }
    }
}
