using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GeneralLib.Install;
using LogonCommonLibrary;
using Setup;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>The setup program's configuration wizard (Form1) and its domain pages, run in the tests' folder as Setup.exe's.</summary>
    public class SetupWizardTests
    {
        private static readonly string exeDir = LogonCommonVariables.GetExeDirectory;

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Sets Text directly, which raises TextChanged but no key events.
        /// </summary>
        private static void Type(object owner, string textBox, string text)
        {
            Field<TextBox>(owner, textBox).Text = text;
        }

        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        // Acts on the dialog that the next call opens modally, once it shows.
        private static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Created but hidden forms are skipped.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                // Disposed before acting so act runs only once. If no form ever matches, the timer
                // keeps ticking.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        // The wizard as the splash shows it when no service is installed (no service control manager under Mono).
        private static Form1 ShowWizard()
        {
            var wizard = new Form1();
            wizard.LoadServiceDetails();
            wizard.Show();
            return wizard;
        }

        // Form1's WCF client of the service (internal), which its pages use.
        private static ILogonManager.ILogonClient LogonClient
        {
            // logonClient is static, so whatever is set here is shared by every Form1 and page
            // until it is set back to null.
            get { return (ILogonManager.ILogonClient)typeof(Form1).GetField("logonClient", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
            set { typeof(Form1).GetField("logonClient", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value); }
        }

        private static MissingConfiguration Step(Form1 wizard)
        {
            return Field<MissingConfiguration>(wizard, "missedconfig");
        }

        [Fact]
        public void WizardInstallsTheServiceThenSavesTheDomainThroughItThenShowsTheDatabasePage()
        {
            // Setup's layout: the service's programs in Service/ (a fresh store), the console's folder Windows/.
            Directory.CreateDirectory(Path.Combine(FormDemo.serviceExePath, "ConfigDir"));
            Directory.CreateDirectory(FormDemo.windowsExePath);
            foreach (string file in Directory.GetFiles(exeDir))
                File.Copy(file, Path.Combine(FormDemo.serviceExePath, Path.GetFileName(file)));
            foreach (string file in Directory.GetFiles(Path.Combine(exeDir, "ConfigDir"), "Default*"))
                File.Copy(file, Path.Combine(FormDemo.serviceExePath, "ConfigDir", Path.GetFileName(file)));
            Form1 wizard = ShowWizard();
            try
            {
                TabControl pages = Field<TabControl>(wizard, "InstallTabs");
                Assert.Equal(MissingConfiguration.Port, Step(wizard));
                Assert.Equal(pages.ClientRectangle, pages.TabPages[0].Bounds);   // the tab strip is hidden
                // The port the wizard proposed, which the service settings must match after Next.
                int port = int.Parse(Field<TextBox>(wizard, "tbServiceport").Text);

                // Service page: Next installs the service on the free port, here in its console mode, and goes to the scope page.
                Field<Button>(wizard, "btnNext").PerformClick();
                Assert.Equal(MissingConfiguration.Scoop, Step(wizard));
                Assert.Equal(1, pages.SelectedIndex);
                Assert.Equal(ServiceState.Running, ServiceHelper.GetServiceState(LogonCommonVariables.ServiceName));
                foreach (string folder in new[] { FormDemo.serviceExePath, FormDemo.windowsExePath })
                {
                    ServiceSetting setting = ServiceSetting.Load(Path.Combine(folder, LogonCommonVariables.SERVICE_SETTING_FILE));
                    Assert.Equal(port, setting.TcpPort);
                    Assert.Equal("localhost", setting.Host);
                }

                // Scope page: the first Next checks the domain through the service on the picked controller; that needs AD,
                // which Mono lacks, so the wizard stays on the page with the reason.
                formNewDomain domain = Field<formNewDomain>(wizard, "formNewDomain1");
                Type(domain, "tbDomain", "example.local");
                Type(domain, "tbUser", "admin");
                Type(domain, "tbPassword", "secret");
                Field<CheckedListBox>(domain, "clbDCs").Items.Add("dc1.example.local", true);
                Field<Button>(wizard, "btnNext").PerformClick();
                Assert.Equal(MissingConfiguration.Scoop, Step(wizard));
                Assert.Equal(new NotImplementedException().Message, Field<Label>(wizard, "lblMainInfo").Text);

                // Past the check (as it leaves the page on a domain), Next saves the domain through the service: the database page.
                wizard.GetType().GetField("_scopeStep", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, 1);
                Field<Button>(wizard, "btnNext").PerformClick();
                Assert.Equal(MissingConfiguration.Database, Step(wizard));
                Assert.Equal(2, pages.SelectedIndex);
                string message;
                // Single() fails unless exactly one domain was saved.
                ScopeInfo saved = LogonClient.ConfiguredDomainList(out message).Single();
                Assert.Equal("example.local", saved.DomainName);
                Assert.True(saved.DomainControllers["dc1.example.local"]);
                // No SQL Server here: the file store stays, and there is nothing to save.
                Assert.False(Field<Button>(wizard, "btnNext").Visible);
            }
            finally
            {
                // The wizard's service runs as a process kept in ServiceHelper's static
                // consoleServices. It is killed here so it neither outlives the test nor keeps its
                // files open.
                var services = (System.Collections.Generic.Dictionary<string, Process>)typeof(ServiceHelper)
                    .GetField("consoleServices", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Process service;
                if (services.TryGetValue(LogonCommonVariables.ServiceName, out service) && !service.HasExited)
                {
                    service.Kill();
                    service.WaitForExit();
                }
                wizard.Dispose();
                Directory.Delete(FormDemo.serviceExePath, true);
                Directory.Delete(FormDemo.windowsExePath, true);
                File.Delete(Path.Combine(exeDir, "Mode.xml"));   // the installed wizard's deployment mode
            }
        }

        [Fact]
        public void WizardRefusesAPortInUseAndAMissingPort()
        {
            // The port is held for the whole test, so it is certainly in use when the wizard
            // checks it.
            var held = new TcpListener(IPAddress.Any, 0);
            held.Start();
            int used = ((IPEndPoint)held.LocalEndpoint).Port;
            Form1 wizard = ShowWizard();
            try
            {
                Label info = Field<Label>(wizard, "lblInfo");
                Field<RadioButton>(wizard, "rbManul").Checked = true;
                Type(wizard, "tbServiceport", used.ToString());

                Field<Button>(wizard, "btnNext").PerformClick();
                Assert.StartsWith(string.Format("Port {0} is already in use.", used), info.Text);
                Assert.Equal(MissingConfiguration.Port, Step(wizard));
                Assert.False(Directory.Exists(FormDemo.serviceExePath));   // nothing installed, no settings written

                // Cleared first so the wait below sees the new message, not the one from Next.
                info.Text = string.Empty;
                Field<Button>(wizard, "btnPortavailability").PerformClick();
                // The availability check answers asynchronously, so the message loop is pumped
                // until it writes.
                PumpUntil(() => info.Text.Length != 0);
                Assert.StartsWith(string.Format("Port {0} is already in use.", used), info.Text);

                Type(wizard, "tbServiceport", string.Empty);
                Field<Button>(wizard, "btnNext").PerformClick();
                Assert.Equal("Enter the port number of the service.", info.Text);

                info.Text = string.Empty;
                // A value with a letter in it gets the same message as an empty box.
                Type(wizard, "tbServiceport", "88o4");
                Field<Button>(wizard, "btnNext").PerformClick();
                Assert.Equal("Enter the port number of the service.", info.Text);
            }
            finally
            {
                held.Stop();
                wizard.Dispose();
            }
        }

        [Fact]
        public void DomainsPageAddsEditsListsAndChecksDomainsThroughTheService()
        {
            using (var host = new LogonServiceHost())
            {
                // formDomains and its dialogs reach the service through Form1's static client. It
                // is reset to null in finally so no later test uses this host's client after the
                // host is disposed.
                LogonClient = host.Client();
                var owner = new Form();
                // A Form must have TopLevel false before it can be added to another control.
                var domains = new formDomains { TopLevel = false, Dock = DockStyle.Fill };
                owner.Controls.Add(domains);
                try
                {
                    owner.Show();
                    domains.Show();   // lists the service's domains: none yet
                    DataGridView grid = Field<DataGridView>(domains, "dgvDomains");
                    Assert.Equal(0, grid.Rows.Count);

                    // New Domain: a formNewDomain in a dialog, saved through the service.
                    WhenShown(f => f.Name == "NEWDOMAIN", dialog =>
                    {
                        formNewDomain form = dialog.Controls.OfType<formNewDomain>().Single();
                        Type(form, "tbDomain", "example.local");
                        Type(form, "tbUser", "admin");
                        Type(form, "tbPassword", "secret");
                        Field<Button>(form, "btnSave").PerformClick();
                    });
                    // The click blocks in the modal dialog. The handler registered above fills the
                    // dialog in and saves it, so the grid is updated when this returns.
                    Field<Button>(domains, "btnNewDomain").PerformClick();
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal("example.local", grid.Rows[0].Cells[1].Value);
                    Assert.Equal("admin", grid.Rows[0].Cells[2].Value);
                    // Saving a domain creates a folder named after it under the service's
                    // ConfigDir.
                    Assert.True(File.Exists(Path.Combine(host.ConfigDir, "example.local", "MailContentsSettings.xml")));

                    // Edit: the domain's settings from the service, saved back.
                    string shown = null;
                    WhenShown(f => f is FormNewScopeManagement, dialog =>
                    {
                        formNewDomain form = dialog.Controls.OfType<formNewDomain>().Single();
                        shown = Field<TextBox>(form, "tbDomain").Text + " " + Field<TextBox>(form, "tbUser").Text;
                        Type(form, "tbUser", "auditor");
                        Field<Button>(form, "btnSave").PerformClick();
                    });
                    // Cell clicks are sent straight to the handler. Column 0 opens the edit
                    // dialog, and column 5 runs the status check, which writes to column 6.
                    typeof(formDomains).GetMethod("dgvDomains_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(domains, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
                    Assert.Equal("example.local admin", shown);
                    Assert.Equal("auditor", grid.Rows[0].Cells[2].Value);
                    string message;
                    // The scope is built from the domain name: "example.local" gives
                    // "dc=example,dc=local".
                    Assert.Equal("dc=example,dc=local", host.Client().GetScopeManagement("example.local", out message).Scope);

                    // Check Status: the service finds no controller of the domain to connect to.
                    typeof(formDomains).GetMethod("dgvDomains_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(domains, new object[] { grid, new DataGridViewCellEventArgs(5, 0) });
                    Assert.Equal("Server not available.", grid.Rows[0].Cells[6].Value);
                }
                finally
                {
                    owner.Dispose();
                    LogonClient = null;
                }
            }
        }
    }
}
