using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ADAuditReports;
using ILogonManager;
using LogonCommonLibrary;
using LogonTableManager;
using ValriRix;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>
    /// The console's report screen (UCReports on formMain's Reports tab) against the logon service, logged on as FirstLoad
    /// leaves it; the events are stored as the service's collector stores them. The screen's dialogs (message boxes, the
    /// save dialog, the mail settings) are answered once they are up.
    /// </summary>
    public class ReportScreenTests : IClassFixture<SharedLogonServiceHost>, IDisposable
    {
        /// <summary>
        /// Each test gets its own domain name, because the service host is shared by the whole
        /// class.
        /// </summary>
        private readonly string Domain = "screen" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".local";
        /// <summary>
        /// Export folder, deleted in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        private readonly ILogonClient client;
        private readonly formMain main;
        private readonly UCReports reports;
        private readonly List<string> messages = new List<string>();
        private readonly EventHandler answer;
        /// <summary>
        /// Handles any dialog that is neither a message box nor the save dialog. It does nothing
        /// unless a test sets it.
        /// </summary>
        private Action<Form> answerForm = delegate { };
        /// <summary>
        /// The path typed into the save dialog. Set by Export before the click.
        /// </summary>
        private string saveAs;

        public ReportScreenTests(SharedLogonServiceHost host)
        {
            // Only the rows inserted below are in the store.
            DeleteStore();
            Directory.CreateDirectory(folder);
            string message;
            client = host.Client();
            Assert.True(client.InsertDomain(Domain, "dc=screen,dc=local", "admin", "pw",
                new Dictionary<string, bool> { { "dc1." + Domain, true }, { "dc2." + Domain, true } }, out message), message);
            // The export test loads the mail content settings file from this domain's folder.
            client.DoCopyDefaultSettingsToDomainFolder(Domain, out message);
            DateTime now = DateTime.Now;
            LogonReportManager.InsertLogonDetail("alice", "S-1-5-21-1-2-3-1105", Domain, "dc1." + Domain, now.AddHours(-1), "1", "2", "WS01", out message);
            // Yesterday at noon: a range ends at 23:55 of its last day.
            LogonReportManager.InsertLogonDetail("bob", "S-1-5-21-1-2-3-1106", Domain, "dc2." + Domain, DateTime.Today.AddHours(-12), "1", "10", "LAB-PC", out message);
            // Twenty days back, so only the "All" range shows carol.
            LogonReportManager.InsertLogonDetail("carol", "S-1-5-21-1-2-3-1107", Domain, "dc1." + Domain, now.AddDays(-20), "1", "3", "WS02", out message);
            // Failures: bob at dc2 two hours ago and eve at dc1 a day ago. With dc1 unchecked, the
            // controller report shows bob alone.
            LogonFailureManager.InsertLogonFailureDetail("bob", "S-1-5-21-1-2-3-1106", Domain, "dc2." + Domain, now.AddHours(-2), "Bad password", "0xc000006d", "0xc000006a", "LAB-PC", "3", out message);
            LogonFailureManager.InsertLogonFailureDetail("eve", "S-1-5-21-1-2-3-1109", Domain, "dc1." + Domain, now.AddDays(-1), "Unknown user", "0xc000006d", "0xc0000064", "WS01", "2", out message);

            // Runs whenever the message loop is idle, including while a dialog is modal, and
            // answers whatever is open.
            answer = delegate
            {
                // A copy, because closing a form changes Application.OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is formMain || !form.Visible || form is FormProgress)
                        continue;
                    // A form with a private msgbox_text field is taken as a message box. Its text
                    // is recorded and it is closed with OK.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The save dialog is recognised by its editable file-name combo box.
                    Control fileName = form.Controls.Cast<Control>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (fileName != null)
                    {
                        fileName.Text = saveAs;
                        form.AcceptButton.PerformClick();
                    }
                    else
                        answerForm(form);
                }
            };
            // Attached before formMain is shown, so dialogs raised while the screen loads are
            // answered too.
            Application.Idle += answer;

            // As FirstLoad leaves the console on this new install, a trial: the service's channel, the connected domain, the
            // licence state formMain.CheckLicense sets for LicStatus.Trial.
            formMain.logOnClient = client;
            GlobalVariables.ConnectedDomain = Domain;
            FormBase.IsLicensed = true;
            FormBase.IsTrialVersion = true;
            // Built after the static client, domain and licence state are set above.
            main = new formMain();
            main.Show();
            reports = (UCReports)main.Controls.Find("UCReports", true).Single();
        }

        public void Dispose()
        {
            // Application.Idle is static, so the handler would otherwise outlive this test.
            Application.Idle -= answer;
            main.Dispose();
            string message;
            client.DeleteDomain(Domain, true, true, out message);
            ((System.ServiceModel.ICommunicationObject)client).Abort();
            formMain.logOnClient = null;
            GlobalVariables.ConnectedDomain = string.Empty;
            FormBase.IsLicensed = false;
            FormBase.IsTrialVersion = true;
            DeleteStore();
            if (Directory.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, Domain)))
                Directory.Delete(Path.Combine(LogonCommonVariables.GetConfigDirectory, Domain), true);
            Directory.Delete(folder, true);
        }

        private static void DeleteStore()
        {
            foreach (string file in new[] { DBVariables.DomainFilename, DBVariables.DomainControllerFilename, DBVariables.UserMappingFilename,
                DBVariables.WorkstationFilename, DBVariables.LogonTimeFilename, DBVariables.LogonFailureFilename, DBVariables.RecordManagementFilename })
                File.Delete(Path.Combine(LogonCommonVariables.GetConfigDirectory, file));
        }

        /// <summary>
        /// Single throws when the name is missing or appears twice.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return (T)reports.Controls.Find(name, true).Single();
        }

        private ToolStripItem Item(string toolStrip, string name)
        {
            return Find<ToolStrip>(toolStrip).Items[name];
        }

        private static ToolStripItem MenuItem(ToolStripItem button, string text)
        {
            return ((ToolStripDropDownItem)button).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>Chooses a report of the list, as its button is clicked.</summary>
        private void Run(ReportType type, ReportFilter filter)
        {
            // Tags read like "Logon$EQSAll", made from the enum names. The report list is the
            // first control in scMain's left panel.
            Find<SplitContainer>("scMain").Panel1.Controls[0].Controls.OfType<RadioButton>()
                .Single(r => (string)r.Tag == type + "$EQS" + filter).Checked = true;
        }

        private void DateRange(string text)
        {
            MenuItem(Item("bnFilterOptions", "ddbDuration"), text).PerformClick();
        }

        private void Refresh()
        {
            Item("bnFilterOptions", "Refresh").PerformClick();
        }

        private DataGridView Grid
        {
            get { return Find<DataGridView>("dgvReports"); }
        }

        private string[] Column(string header)
        {
            DataGridViewColumn column = Grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == header);
            // Values are sorted, so the asserts do not depend on grid order. An empty cell reads
            // as "".
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column.Index].Value)).OrderBy(v => v).ToArray();
        }

        private string[] Headers
        {
            // Hidden columns are left out.
            get { return Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray(); }
        }

        private void Search(string column, string condition, string keyword)
        {
            // Column and operator are picked by menu text, the keyword is typed, and then the
            // search runs.
            MenuItem(Item("bnSearch", "ddbColumns"), column).PerformClick();
            MenuItem(Item("bnSearch", "ddbOperator"), condition).PerformClick();
            Item("bnSearch", "txtValue").Text = keyword;
            Item("bnSearch", "btnSearch").PerformClick();
        }

        private string Export(string format, string fileName)
        {
            // The click shows the save dialog. The Idle handler answers it with saveAs, so saveAs
            // must be set before the click.
            saveAs = Path.Combine(folder, fileName);
            MenuItem(Item("bnSearch", "ddbExport"), format).PerformClick();
            return File.ReadAllText(saveAs);
        }

        [Fact]
        public void ThemeMenuRecoloursTheReportList()
        {
            BindingNavigator statusBar = (BindingNavigator)main.Controls.Find("bnStatusBar", true).Single();
            RadioButton report = Find<SplitContainer>("scMain").Panel1.Controls[0].Controls.OfType<RadioButton>().First();
            try
            {
                MenuItem(statusBar.Items["ddbTheme"], "Green").PerformClick();
                // The theme's selected-button colour must reach the report list's checked radio
                // buttons.
                Assert.Equal(new BELLARIAThemeManager(GeneralLib.Export.BELLARIAThemes.Green).ButtonSelectedColor, report.FlatAppearance.CheckedBackColor);
            }
            finally
            {
                // themeManager is static. The default theme is restored for the tests that follow.
                FormBase.themeManager = new BELLARIAThemeManager(GeneralLib.Export.BELLARIAThemes.Default);
            }
        }

        [Fact]
        public void ReportsRunWithTheirFilterAndDateRange()
        {
            Run(ReportType.Logon, ReportFilter.All);
            // The report list belongs to the window's thread (Mono paints no control made on another thread).
            Assert.False(Find<SplitContainer>("scMain").Panel1.Controls[0].InvokeRequired);
            Assert.Equal(new[] { "Time Generated", "Logon Account", "Source Computer", "Type of Logon", "Authenticated by DC" }, Headers);
            // carol's logon, 20 days old, is outside the default range.
            Assert.Equal(new[] { "alice", "bob" }, Column("Logon Account"));
            Assert.Equal(new[] { "Interactive", "RemoteInteractive" }, Column("Type of Logon"));
            DateRange("All");
            Refresh();
            Assert.Equal(new[] { "alice", "bob", "carol" }, Column("Logon Account"));
            Assert.Equal("For all the users in All", Find<Label>("lblReportTitle").Text);

            // The object picker searches the domain through the service (no AD here: nothing found); the name is typed.
            int[] found = null;
            // found stays null if the picker never opens, so the assert tells a dialog with no
            // results from no dialog.
            answerForm = form =>
            {
                form.Controls["btnSearch"].Select();
                ((Button)form.Controls["btnSearch"]).PerformClick();
                found = new[] { ((DataGridView)form.Controls["dgvResults"]).Rows.Count };
                form.DialogResult = DialogResult.Cancel;
            };
            Run(ReportType.Logon, ReportFilter.User);
            Item("bnFilterOptions", "btnSelectObject").PerformClick();
            Assert.Equal(new[] { 0 }, found);
            // With no picker result, the user name is typed.
            Item("bnFilterOptions", "txtItems").Text = "bob";
            DateRange("Yesterday");
            Refresh();
            Assert.Equal(new[] { "bob" }, Column("Logon Account"));

            Run(ReportType.LogonFailure, ReportFilter.DomainController);
            CheckedListBox controllers = (CheckedListBox)((ToolStripControlHost)((ToolStripDropDownItem)Item("bnFilterOptions", "ddbDCList")).DropDownItems[0]).Control;
            int dc1 = controllers.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "dc1." + Domain);
            // dc1 is unchecked, so the report covers dc2 only.
            controllers.SetItemChecked(dc1, false);
            controllers.SelectedIndex = dc1;
            // The custom range covers both failures. Only the controller filter leaves out eve's.
            DateRange("Custom");
            ((DateTimePicker)((ToolStripControlHost)Item("bnFilterOptions", "dtpFrom")).Control).Value = DateTime.Now.AddDays(-3);
            ((DateTimePicker)((ToolStripControlHost)Item("bnFilterOptions", "dtpTo")).Control).Value = DateTime.Now;
            Refresh();
            // The failure report has its own column set.
            Assert.Equal(new[] { "Date and Time", "Account Name", "Logon Computer", "Logon Method", "Logon Server", "Failure Cause", "Error" }, Headers);
            Assert.Equal(new[] { "bob" }, Column("Account Name"));
            Assert.Equal(new[] { "Network" }, Column("Logon Method"));
            Assert.Contains("password", Column("Failure Cause").Single());
            Assert.StartsWith("For the domain controllers dc2." + Domain, Find<Label>("lblReportTitle").Text);
        }

        [Fact]
        public void SearchNarrowsTheReportAndCancelResetsIt()
        {
            Run(ReportType.Logon, ReportFilter.All);
            DateRange("All");
            Refresh();
            Search("Source Computer", "StartsWith", "lab");
            Assert.Equal(new[] { "bob" }, Column("Logon Account"));
            // Each search runs on the whole report, not on the previous search's rows.
            Search("Logon Account", "NotEquals", "bob");
            Assert.Equal(new[] { "alice", "carol" }, Column("Logon Account"));
            Search("Time Generated", "Contains", DateTime.Now.AddDays(-20).Year.ToString());
            Assert.Equal(3, Grid.Rows.Count);

            Item("bnSearch", "btnResetSearch").PerformClick();
            Assert.Equal(new[] { "alice", "bob", "carol" }, Column("Logon Account"));
            // Reset also puts the search bar back to All, Contains and an empty keyword.
            Assert.Equal(new[] { "All", "Contains", "" }, new[] { "ddbColumns", "ddbOperator", "txtValue" }.Select(i => Item("bnSearch", i).Text));

            Run(ReportType.LogonFailure, ReportFilter.All);
            // "Is" ignores case, so "EVE" matches "eve".
            Search("Account Name", "Is", "EVE");
            Assert.Equal(new[] { "eve" }, Column("Account Name"));
            Search("All", "Contains", "lab");
            Assert.Equal(new[] { "bob" }, Column("Account Name"));
            Search("Logon Computer", "NotContains", "lab");
            Assert.Equal(new[] { "eve" }, Column("Account Name"));
        }

        [Fact]
        public void ExportWritesEachFormatWithTheExportSettings()
        {
            // The export settings as the Export Settings screen saves them for the domain.
            string message;
            // A path relative to the settings root: the domain's folder and then the file name.
            // Read and written through the service.
            string settingsFile = Path.Combine(Domain, LogonCommonVariables.MailContentSettingsFileName);
            MailContentSettings settings = MailContentSettings.GetObjectFromXmlString(client.LoadSettings(settingsFile, out message), out message);
            settings.ExportParameter.Theme = "Green";
            settings.ExportParameter.FooterText = "Audit team";
            Assert.True(client.SaveSettings(settings.GetXmlStringFromObject(), settingsFile, out message), message);

            Run(ReportType.Logon, ReportFilter.All);
            DateRange("All");
            Refresh();
            string csv = Export("CSV", "report.csv");
            // The CSV header uses the column headers with spaces removed: "Time Generated" becomes
            // "TimeGenerated".
            Assert.StartsWith("TimeGenerated,LogonAccount,SourceComputer,TypeofLogon,AuthenticatedbyDC", csv);
            // A trial exports two rows.
            Assert.Equal(2, new[] { "alice", "bob", "carol" }.Count(csv.Contains));
            // The trial row cap is announced by a message box.
            Assert.Contains(GeneralLib.DesktopControls.CommonMsg.TrialMaxReportRowMessageBox, messages);
            string html = Export("HTML", "report.html");
            Assert.Contains("<title>" + LogonCommonVariables.GetReportItem.Single(r => r.Key.Key == ReportType.Logon).Value[ReportFilter.All] + "</title>", html);
            // The Green theme from the saved export settings shows in the HTML.
            Assert.Contains("#66CC33FF", html);
            Assert.Contains("alice", html);
            foreach (string[] format in new[] { new[] { "PDF", "pdf" }, new[] { "Excel", "xls" }, new[] { "Word", "doc" } })
                Assert.Contains("alice", Export(format[0], "report." + format[1]));
            // Each of the five exports ends with this message.
            Assert.Equal(5, messages.Count(m => m == "The report has been exported."));
        }

        /// <summary>A one-mail SMTP server on a free local port: Mail holds what the client sent after DATA.</summary>
        private sealed class SmtpSink
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, which Port then reports.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Thread thread;
            public string Mail;

            public SmtpSink()
            {
                listener.Start();
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            /// <summary>
            /// Serves one connection, then stops the listener. Every command gets 250. After DATA,
            /// lines are kept up to the lone ".".
            /// </summary>
            private void Serve()
            {
                using (TcpClient connection = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(connection.GetStream()))
                using (StreamWriter writer = new StreamWriter(connection.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 sink");
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            StringBuilder mail = new StringBuilder();
                            for (string data = reader.ReadLine(); data != "."; data = reader.ReadLine())
                                mail.AppendLine(data);
                            Mail = mail.ToString();
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
                listener.Stop();
            }

            public string Received()
            {
                // Waits up to 10 s for the session to end. Mail is null if nothing arrived.
                thread.Join(10000);
                return Mail;
            }
        }

        [Fact]
        public void SendReportOffersTheMailSettingsThenMailsTheReport()
        {
            Run(ReportType.Logon, ReportFilter.All);
            DateRange("All");
            Refresh();
            // Found by its text.
            ToolStripDropDownButton send = (ToolStripDropDownButton)Find<ToolStrip>("bnSearch").Items.Cast<ToolStripItem>().Single(i => i.Text == "SendReport");

            // No mail server yet: the screen offers the mail settings (closed here unsaved) and stays closed.
            List<Form> offered = new List<Form>();
            // With no mail server saved, opening the drop-down must show the mail settings instead
            // of the send panel.
            answerForm = form =>
            {
                offered.Add(form);
                form.DialogResult = DialogResult.Cancel;
            };
            send.ShowDropDown();
            Assert.IsType<UCMailConfiguration>(offered.Single());
            Assert.False(send.DropDown.Visible);

            // The mail server as the mail settings save it for the domain: the report goes out as an attachment.
            SmtpSink sink = new SmtpSink();
            string message;
            // The mail server is the local sink. It is saved under the domain's folder as the mail
            // settings would save it.
            GeneralLib.MailServerConfiguration server = new GeneralLib.MailServerConfiguration { HostName = "localhost", Port = sink.Port, SenderId = "console@screen.local" };
            Assert.True(client.SaveSettings(server.ConvertInstanceToXml(), Path.Combine(Domain, "MailServerSettings.xml"), out message), message);
            send.ShowDropDown();
            // The send panel is hosted in the drop-down's first item.
            FormSendReport panel = (FormSendReport)((ToolStripControlHost)send.DropDownItems[0]).Control;
            panel.Controls["txtTo"].Text = "auditor@screen.local";
            ((Button)panel.Controls["btnSend"]).PerformClick();

            // The last message box confirms the send.
            Assert.Equal("Message Sent Successfully", messages.Last());
            send.HideDropDown();
            // Returns after the client's QUIT ends the session.
            string mail = sink.Received();
            Assert.Contains("Subject: For all the users in All", mail);
            Assert.Contains("auditor@screen.local", mail);
            string[] lines = mail.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            // The base64 body starts two lines after the filename line and runs until the next
            // blank line.
            int start = Array.FindIndex(lines, l => l.Contains("filename=LogonReport.csv")) + 2;
            string attachment = Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(lines.Skip(start).TakeWhile(l => l != ""))));
            Assert.Contains("alice", attachment);
        }
    }
}
