using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using ADAuditReports;
using ILogonManager;
using LogonCommonLibrary;
using ValriRix;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>
    /// The console's configuration screens (Configurations tab) and licence page, driven as a user drives them, against a logon
    /// service of their own: the main window is shown after the log on as FirstLoad shows it (formMain.logOnClient, the
    /// connected domain, AfterLogin with the trial's licence check, AfterConfigured), the tabs are clicked, and each dialog
    /// and message box is answered when it is up.
    /// </summary>
    public class ConfigurationScreenTests : IClassFixture<LogonServiceHost>, IDisposable
    {
        private readonly LogonServiceHost host;
        private readonly ILogonClient client;
        private readonly List<string> messages = new List<string>();
        private readonly List<Form> answered = new List<Form>();
        /// <summary>
        /// A WinForms timer ticks on this thread's message loop, including the modal loops of
        /// ShowDialog and message boxes, so dialogs get answered while the test is blocked in one.
        /// </summary>
        private readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// By default no dialog is answered; a test's answer returns true once it has handled a
        /// form.
        /// </summary>
        private Func<Form, bool> answer = form => false;
        private bool answeringNow;
        private formMain main;

        /// <summary>
        /// The host is shared by every test in this class, so domains added by one test stay for
        /// the others; each test uses domain names of its own.
        /// </summary>
        public ConfigurationScreenTests(LogonServiceHost host)
        {
            this.host = host;
            client = host.Client();
            answering.Tick += AnswerDialogs;
            answering.Start();
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs against a disposed form.
            answering.Dispose();
            if (main != null)
                main.Dispose();
            // Both the test's channel and the console's are aborted, since Close throws on a
            // faulted channel.
            foreach (ILogonClient channel in new[] { client, formMain.logOnClient })
                if (channel != null)
                    ((ICommunicationObject)channel).Abort();
            formMain.logOnClient = null;
            GlobalVariables.ConnectedDomain = GlobalVariables.ConnectedScope = GlobalVariables.UserName = string.Empty;
            GlobalVariables.HasManyScopes = false;
            FormBase.IsLicensed = false;
        }

        /// <summary>
        /// Every 50 ms, in whichever loop the test's thread runs: message boxes are answered with their first button (OK, Yes)
        /// and their texts kept; other dialogs by the test's answer.
        /// </summary>
        private void AnswerDialogs(object sender, EventArgs e)
        {
            // An answer can open a nested modal loop in which the timer ticks again; this flag
            // keeps that tick from running over the same forms. While it is set, dialogs opened by
            // the answer itself are not answered.
            if (answeringNow)
                return;
            answeringNow = true;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // A form with a private msgbox_text field is treated as a message box, and its
                // text is read from that field.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // Answered forms can stay visible for a few ticks; they must not be answered
                // twice.
                if (!form.Visible || answered.Contains(form))
                    continue;
                if (text != null)
                {
                    answered.Add(form);
                    messages.Add((string)text.GetValue(form));
                    form.Controls.OfType<Button>().First().PerformClick();
                }
                else if (form is FormTrialInfo)
                    form.DialogResult = DialogResult.Cancel;
                else if (answer(form))
                    answered.Add(form);
            }
            answeringNow = false;
        }

        private static void WaitFor(Func<bool> done)
        {
            // At most 3000 rounds of 10 ms, about 30 s plus the pumping time. DoEvents lets the
            // timer and queued UI work run; a condition never met fails the assert.
            for (int i = 0; i < 3000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private string AddDomain(string name)
        {
            string message;
            // The base DN is built from the name, e.g. "search2.test" gives "dc=search2,dc=test",
            // the form the copy status messages use.
            Assert.True(client.InsertDomain(name, "dc=" + name.Replace(".", ",dc="), "admin", "secret",
                new Dictionary<string, bool> { { "dc1." + name, true } }, out message), message);
            return name;
        }

        /// <summary>The console logged on to the domain, on its Configurations tab at the given sub tab.</summary>
        private T Open<T>(string domain, string tab) where T : Control
        {
            // The same steps FirstLoad takes after a log on, without a log on dialog.
            formMain.logOnClient = host.Client();
            GlobalVariables.UserName = "admin";
            main = new formMain();
            main.SetConnectedDomain = domain;
            main.UIRefresh();
            main.AfterLogin(true);
            main.AfterConfigured();
            main.Show();
            Click<RadioButton>(main, "rbtnConfig");
            Click<RadioButton>(Screen<UCAllConfigurations>(), tab);
            WaitFor(() => Screen<T>() != null);
            return Screen<T>();
        }

        /// <summary>Opens the configurations again (as after a new log on) at the tab.</summary>
        private T Reopen<T>(string tab) where T : Control
        {
            main.UIRefresh();
            // Leaving for Reports and coming back brings up the configuration screen again with
            // the saved settings.
            Click<RadioButton>(main, "rbtnReports");
            Click<RadioButton>(main, "rbtnConfig");
            Click<RadioButton>(Screen<UCAllConfigurations>(), tab);
            WaitFor(() => Screen<T>() != null);
            return Screen<T>();
        }

        private T Screen<T>() where T : Control
        {
            // Screens left hidden from an earlier visit are skipped.
            return All(main).OfType<T>().FirstOrDefault(c => c.Visible);
        }

        /// <summary>
        /// Depth first, each control before its children.
        /// </summary>
        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return All(root).OfType<T>().First(c => c.Name == name);
        }

        private static void Click<T>(Control root, string name) where T : Control
        {
            Control control = Find<T>(root, name);
            // Setting Checked raises CheckedChanged as a user's click would.
            if (control is RadioButton)
                ((RadioButton)control).Checked = true;
            else
                ((Button)control).PerformClick();
            Application.DoEvents();
        }

        private static void ClickCell(DataGridView grid, string domain, int column)
        {
            // The domain name is in column 2; Single fails when the domain is missing or listed
            // twice.
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == domain).Index;
            // CellContentClick is raised through the protected method, as a click on the cell's
            // content would raise it.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
            Application.DoEvents();
        }

        private static string[] Column(DataGridView grid, int column)
        {
            // Convert.ToString gives an empty string for a null cell.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        [Fact]
        public void DomainsAreListedAddedEditedCheckedAndDeletedButNotTheConnectedOne()
        {
            string connected = AddDomain("connected.test");
            formDomains domains = Open<formDomains>(connected, "rdbDomains");
            DataGridView grid = Find<DataGridView>(domains, "dgViewNetwork");
            WaitFor(() => Column(grid, 2).Contains(connected));
            Assert.Equal(new[] { "Delete", "Edit", "Domain", "User Name", "Domain Controllers", "Configured DCs", "Admins", "Roles", "Check Status", "Status" },
                grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

            // New Domain: the domain controllers can't be listed here (no AD): the domain is added without any.
            answer = form =>
            {
                if (form.GetType() != typeof(formNewDomain))
                    return false;
                Find<TextBox>(form, "txtDomain").Text = "added.test";
                Find<TextBox>(form, "txtUserName").Text = "operator";
                Find<TextBox>(form, "txtPassword").Text = "pw";
                Find<Button>(form, "btnOk").PerformClick();
                return true;
            };
            // The button named btDelete is the one labelled New Domain, as the next line checks.
            Click<Button>(domains, "btDelete");
            Assert.Equal("New Domain", Find<Button>(domains, "btDelete").Text);
            Assert.Contains("added.test", Column(grid, 2));
            // Columns 0 and 1 show Delete and Edit in every row; ClickCell uses them to delete and
            // edit.
            Assert.Equal(new[] { "Delete", "Edit" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(2).Select(c => c.Value));

            // Edit: the account of the domain, saved on the service and shown in the list.
            answer = form =>
            {
                FormNewScopeManagement edit = form as FormNewScopeManagement;
                if (edit == null)
                    return false;
                Assert.Equal("connected.test", Find<TextBox>(edit, "txtDomain").Text);
                Assert.Equal("admin", Find<TextBox>(edit, "txtUserName").Text);
                Find<TextBox>(edit, "txtUserName").Text = "admin2";
                Find<Button>(edit, "btnOk").PerformClick();
                return true;
            };
            // Column 1 is Edit; 7 is Roles, 8 Check Status, 9 Status, 6 Admins and 3 User Name.
            ClickCell(grid, connected, 1);
            Assert.Equal("admin2", client.GetScopeManagement(connected, out _).Username);
            Assert.Contains("admin2", Column(grid, 3));

            // Roles: the administrators of the row's domain, not of the connected one.
            answer = form =>
            {
                if (!(form is UCRolemanagement))
                    return false;
                Find<TextBox>(form, "txtUser").Text = "alice";
                form.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                return true;
            };
            ClickCell(grid, "added.test", 7);
            Assert.Equal(new[] { "alice" }, client.ConfiguredDomainList(out _).Single(d => d.DomainName == "added.test").Admins);
            Assert.Empty(client.ConfiguredDomainList(out _).Single(d => d.DomainName == connected).Admins);
            WaitFor(() => Column(grid, 6).Contains("alice"));

            // Check Status: the service's answer (no AD here) in the row's status.
            string expected;
            // The text the service gives for this domain is what the grid should show.
            client.CheckDomainStatus("added.test", out expected);
            ClickCell(grid, "added.test", 8);
            Assert.NotEmpty(expected);
            WaitFor(() => Column(grid, 9).Contains(expected));

            // Delete: refused for the connected domain; the other one goes with its settings folder.
            ClickCell(grid, connected, 0);
            // The message box is answered by its first button; the connected domain stays in the
            // list (checked at the end).
            Assert.Equal("The console is connected to this domain: it can't be deleted.", messages.Last());
            answer = form =>
            {
                if (!(form is FormDialogBox))
                    return false;
                // The complete delete also removes the domain's settings folder, checked below.
                Find<CheckBox>(form, "chkCompleteDelete").Checked = true;
                form.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick();
                return true;
            };
            Assert.True(Directory.Exists(Path.Combine(host.ConfigDir, "added.test")));
            ClickCell(grid, "added.test", 0);
            WaitFor(() => !Column(grid, 2).Contains("added.test"));
            Assert.Equal("The domain added.test has been deleted.", messages.Last());
            Assert.DoesNotContain("added.test", client.ConfiguredDomainList(out _).Select(d => d.DomainName));
            Assert.False(Directory.Exists(Path.Combine(host.ConfigDir, "added.test")));
            Assert.Contains(connected, Column(grid, 2));
        }

        private string DomainFile(string domain, string file)
        {
            return Path.Combine(host.ConfigDir, domain, file);
        }

        [Fact]
        public void ReportSettingsAreLoadedAppliedCancelledAndAppliedToAllDomains()
        {
            string domain = AddDomain("search.test"), other = AddDomain("search2.test");
            UCMainSearchSettings settings = Open<UCMainSearchSettings>(domain, "rdbReportSettings");
            CheckBox needAnd = Find<CheckBox>(Find<UCSubSearchSettings>(settings, "ucUserSetting"), "chkNeedAnd");
            DataGridView properties = Find<DataGridView>(Find<UCSubSearchSettings>(settings, "ucUserSetting"), "dgvProperties");
            // Empty rows (a null value reads as "") are dropped before comparing.
            Assert.Equal(new[] { "name", "samaccountname", "distinguishedname" }, Column(properties, 0).Where(p => p.Length > 0));
            Assert.False(needAnd.Checked);

            needAnd.Checked = true;
            Click<Button>(settings, "btnSave");
            Assert.Equal("The settings have been saved.", messages.Last());
            string saved = File.ReadAllText(DomainFile(domain, LogonCommonVariables.SearchSettingsFileName));
            Assert.Contains("isNeedAnd=\"true\" objType=\"User\"", saved);

            needAnd.Checked = false;
            Click<Button>(settings, "btnCancel");
            // Cancel brings back what was last saved, which is the checked box.
            Assert.True(needAnd.Checked);

            // Shown when the service has more than one domain: saves, then copies the file to the other domains.
            Assert.True(Find<Button>(settings, "btnResetDefault").Visible);
            properties.Rows[0].Cells[1].Value = "Full Name";
            Click<Button>(settings, "btnResetDefault");
            // The copy reports each other domain by its base DN.
            WaitFor(() => messages.Any(m => m.Contains("Copy Status For dc=search2,dc=test : Success")));
            Assert.Equal(File.ReadAllText(DomainFile(domain, LogonCommonVariables.SearchSettingsFileName)),
                File.ReadAllText(DomainFile(other, LogonCommonVariables.SearchSettingsFileName)));

            properties = Find<DataGridView>(Find<UCSubSearchSettings>(Reopen<UCMainSearchSettings>("rdbReportSettings"), "ucUserSetting"), "dgvProperties");
            Assert.Equal("Full Name", properties.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void DatabaseSettingsShowTheStoreWithoutSqlServer()
        {
            string message;
            // The service stores its data in files; there is no SQL Server here.
            Assert.Equal("FileSystem", client.DBStatus(out message).Edition);
            UCDBConfiguration database = Open<UCDBConfiguration>(AddDomain("store.test"), "rdbDBSettings");

            // The file store has no database: the screen offers the SQL Server instances to create one in; there are none.
            WaitFor(() => Find<Label>(database, "lbSize").Text == "No SQL instance found.");
            Assert.Empty(Find<ComboBox>(database, "cmbSqlInstance").Items);
            Assert.Equal(string.Empty, Find<TextBox>(database, "txtDBName").Text);
        }

        [Fact]
        public void MailSettingsAreSavedWhereTheReportsReadThemAndGoToAllDomains()
        {
            string domain = AddDomain("mail.test"), other = AddDomain("mail2.test");
            UCMailConfiguration mail = Open<UCMailConfiguration>(domain, "rdbMails");
            Find<TextBox>(mail, "txtHost").Text = "127.0.0.1";
            Find<TextBox>(mail, "txtPort").Text = "2525";
            Find<TextBox>(mail, "txtSender").Text = "console@mail.test";

            Click<Button>(mail, "btnSave");
            Assert.Equal("The mail settings have been saved.", messages.Last());
            // The file the report screen's Send Report reads (UCReports.OnSendDropDownOpening).
            string message;
            // The path is relative to the service's configuration folder: the domain's folder,
            // then the file.
            Assert.Contains("console@mail.test", client.LoadSettings(Path.Combine(domain, "MailServerSettings.xml"), out message));

            mail = Reopen<UCMailConfiguration>("rdbMails");
            Assert.Equal("127.0.0.1", Find<TextBox>(mail, "txtHost").Text);
            Assert.Equal("2525", Find<TextBox>(mail, "txtPort").Text);
            Assert.Equal("console@mail.test", Find<TextBox>(mail, "txtSender").Text);
            Click<Button>(mail, "btnApplyAll");
            Assert.Equal(File.ReadAllText(DomainFile(domain, "MailServerSettings.xml")), File.ReadAllText(DomainFile(other, "MailServerSettings.xml")));
        }

        /// <summary>Answers an open file dialog (Mono's dialog form) with the file.</summary>
        private static bool ChooseFile(Form form, string file)
        {
            // The file dialog form keeps the FileDialog in a private owner field; any other form
            // gives false and stays unanswered.
            FieldInfo owner = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            FileDialog dialog = owner == null ? null : owner.GetValue(form) as FileDialog;
            if (dialog == null)
                return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            return true;
        }

        private MailContentSettings ExportSettings(string domain)
        {
            string message;
            return MailContentSettings.GetObjectFromXmlString(client.LoadSettings(Path.Combine(domain, LogonCommonVariables.MailContentSettingsFileName), out message), out message);
        }

        [Fact]
        public void ExportSettingsAreLoadedSavedWithALogoAndAppliedToAllDomains()
        {
            string domain = AddDomain("export.test"), other = AddDomain("export2.test");
            // A unique name so runs that overlap don't share the file.
            string logo = Path.Combine(Path.GetTempPath(), "logo" + Guid.NewGuid().ToString("N") + ".png");
            new System.Drawing.Bitmap(8, 8).Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                FormExportSettings export = Open<FormExportSettings>(domain, "rdbExportSettings");
                WaitFor(() => Find<TextBox>(export, "txtFooter").Text == "Logon Audit Report");
                ComboBox pageSize = Find<ComboBox>(export, "cmbPageSize");
                Assert.Equal("A4", pageSize.Text);
                string otherSize = pageSize.Items.Cast<string>().First(s => s != "A4");

                // The theme and the page size alone are changes to save.
                Find<ComboBox>(export, "cmbTheme").SelectedItem = "Red";
                pageSize.SelectedItem = otherSize;
                Click<Button>(export, "btnSave");
                Assert.Equal("The settings have been saved.", messages.Last());
                Assert.Equal("Red", ExportSettings(domain).ExportParameter.Theme);
                Assert.Equal(otherSize, ExportSettings(domain).ExportParameter.PageSize);

                Find<TextBox>(export, "txtFooter").Text = "Branch office";
                Find<RadioButton>(export, "radCSV").Checked = true;
                Find<CheckBox>(export, "chkLogo").Checked = true;
                Click<Button>(export, "btnSave");
                Assert.Equal(GeneralLib.ExportOptions.Csv, ExportSettings(domain).ExportOption);

                // The logo is chosen once the saved settings show it; it is copied beside the console.
                export = Reopen<FormExportSettings>("rdbExportSettings");
                WaitFor(() => Find<TextBox>(export, "txtFooter").Text == "Branch office");
                Assert.True(Find<Button>(export, "btnSelectLogo").Enabled);
                answer = form => ChooseFile(form, logo);
                Click<Button>(export, "btnSelectLogo");
                Click<Button>(export, "btnSave");
                Assert.Equal(Path.GetFileName(logo), ExportSettings(domain).ExportParameter.ImageName);
                // The logo is copied by its file name alone into the current folder; finally
                // deletes that copy too.
                Assert.True(File.Exists(Path.GetFileName(logo)));

                export = Reopen<FormExportSettings>("rdbExportSettings");
                WaitFor(() => Find<TextBox>(export, "txtFooter").Text == "Branch office");
                Assert.Equal("Red", Find<ComboBox>(export, "cmbTheme").Text);
                Assert.Equal(otherSize, Find<ComboBox>(export, "cmbPageSize").Text);
                Assert.True(Find<RadioButton>(export, "radCSV").Checked);
                Assert.Equal(Path.GetFileName(logo), Find<PictureBox>(export, "pbxLogo").ImageLocation);

                // The button named Button1 applies the settings to all domains, as the copy status
                // shows.
                Click<Button>(export, "Button1");
                WaitFor(() => messages.Last().Contains("Copy Status For dc=export2,dc=test : Success"));
                Assert.Equal("Branch office", ExportSettings(other).ExportParameter.FooterText);
            }
            finally
            {
                File.Delete(logo);
                File.Delete(Path.GetFileName(logo));
            }
        }

        [Fact]
        public void GpoSettingsShowTheAuditPolicyStatusTheServiceReads()
        {
            string domain = AddDomain("gpo.test"), expected;
            // An empty status with the reason in the out message.
            Assert.Empty(client.GPOConfigurationStatus(domain, out expected));
            Assert.NotEmpty(expected);

            // No WMI here: the service can't read the policy and says why; the policies stay unverified.
            UCGpoSettings gpo = Open<UCGpoSettings>(domain, "rdbGPOSettings");
            WaitFor(() => Find<Label>(gpo, "lblGPOError").Text == expected);
            Assert.Equal("Not Verified", Find<Label>(gpo, "lblGPOStatus").Text);
            Assert.Equal("Not Verified", Find<Label>(gpo, "lblLogonSuccessStatus").Text);
        }

        [Fact]
        public void LicencesAreListedAndAnInvalidLicenceFileIsRefused()
        {
            string domain = AddDomain("licence.test");
            string file = Path.Combine(Path.GetTempPath(), "licence" + Guid.NewGuid().ToString("N") + ".xml");
            // Well-formed XML whose key is not a valid licence, so the service refuses it.
            File.WriteAllText(file, "<License><LicenseKey>not a licence key</LicenseKey></License>");
            try
            {
                // The Domains tab only serves to log on; the licence page is opened next.
                Open<UCAllConfigurations>(domain, "rdbDomains");
                Click<RadioButton>(main, "rbtnRegdLicenses");
                WaitFor(() => Screen<FormRegisteredLicenses>() != null);
                FormRegisteredLicenses licences = Screen<FormRegisteredLicenses>();
                DataGridView grid = Find<DataGridView>(licences, "dgvLicenses");
                Assert.Contains(domain, Column(grid, 0));

                // Locate the file: the service checks it; Register stays off for a licence it refuses.
                bool located = false;
                string refusal = null;
                bool registerEnabled = true;
                answer = form =>
                {
                    FormLicense licence = form as FormLicense;
                    if (licence == null)
                        return ChooseFile(form, file);
                    Label message = Find<Label>(licence, "lblLicenseMessage");
                    if (!located)
                    {
                        located = true;
                        // Posted, so the click runs after this tick has cleared answeringNow and
                        // the file dialog it opens can be answered.
                        licence.BeginInvoke(new MethodInvoker(Find<Button>(licence, "btnLocate").PerformClick));
                        return false;
                    }
                    // Wait until Locate is enabled again and a message other than string 5644 is
                    // shown.
                    if (!Find<Button>(licence, "btnLocate").Enabled || message.Text == ResourceLookup.StringTable.GetString(5644) || message.Text.Length == 0)
                        return false;
                    refusal = message.Text;
                    registerEnabled = Find<Button>(licence, "btnRegister").Enabled;
                    licence.DialogResult = DialogResult.Cancel;
                    return true;
                };
                Click<Button>(licences, "btnRegister");
                Assert.Equal("The licence is out of its period of validity: its end date has passed.", refusal);
                Assert.False(registerEnabled);
                // A refused licence leaves no licences file on the service.
                Assert.False(File.Exists(Path.Combine(host.Folder, LogonCommonVariables.LicensesXmlFileName)));
                Assert.Contains(domain, Column(grid, 0));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
