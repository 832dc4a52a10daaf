using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DBManager;
using GeneralLib;
using LogonCommonLibrary;
using LogonTableManager;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>
    /// The logon store on DbUtil's XML-file edition (no database configured), through the table managers as the service calls them.
    /// Each test starts and ends with no store file in ConfigDir.
    /// </summary>
    public class LogonStoreTests : IDisposable
    {
        /// <summary>
        /// Test domain. AddDomain derives its scope from the name, so this domain's scope is the
        /// Scope below.
        /// </summary>
        const string Domain = "corp.example";
        /// <summary>
        /// AddDomain builds this from Domain: "corp.example" becomes "dc=" + "corp,dc=example",
        /// that is "dc=corp,dc=example".
        /// </summary>
        const string Scope = "dc=corp,dc=example";
        const string AliceSid = "S-1-5-21-1004336348-1177238915-682003330-1105";
        const string BobSid = "S-1-5-21-1004336348-1177238915-682003330-1106";

        /// <summary>
        /// Every file the store writes in ConfigDir, including the status mapping file. They are
        /// deleted before and after each test, so no test reads another's rows.
        /// </summary>
        static readonly string[] StoreFiles =
        {
            DBVariables.DomainFilename, DBVariables.DomainControllerFilename, DBVariables.UserMappingFilename,
            DBVariables.WorkstationFilename, DBVariables.LogonTimeFilename, DBVariables.LogonFailureFilename,
            DBVariables.RecordManagementFilename, LogonCommonVariables.StatusMappaingxml
        };

        readonly bool createdConfigDir;
        string message;

        public LogonStoreTests()
        {
            // Recorded before CreateDirectory, so Dispose removes only a directory this test made.
            createdConfigDir = !Directory.Exists(LogonCommonVariables.GetConfigDirectory);
            Directory.CreateDirectory(LogonCommonVariables.GetConfigDirectory);
            DeleteStoreFiles();
            // With no database instance, DbUtil works on the XML files, the edition these tests
            // cover.
            DbUtil.DatabaseInstance = null;
            // The search test points ConnectedDomain at a domain to make its saved settings apply.
            // Clearing it here and in Dispose keeps that out of other tests.
            GlobalVariables.ConnectedDomain = string.Empty;
        }

        public void Dispose()
        {
            DeleteStoreFiles();
            GlobalVariables.ConnectedDomain = string.Empty;
            // The directory goes only if this test created it and nothing else is left in it.
            if (createdConfigDir && !Directory.EnumerateFileSystemEntries(LogonCommonVariables.GetConfigDirectory).Any())
                Directory.Delete(LogonCommonVariables.GetConfigDirectory);
        }

        static void DeleteStoreFiles()
        {
            foreach (string file in StoreFiles)
                File.Delete(Path.Combine(LogonCommonVariables.GetConfigDirectory, file));
        }

        // As ServiceHelper.InsertDomain / LogonManager add a domain: the domain, then each of its controllers.
        static void AddDomain(string domain, params string[] dcs)
        {
            string msg;
            // The password given here must come back unchanged from GetScopeManagement, but must
            // not appear as plain text in the domain file.
            Assert.True(DomainAndControllerManager.InsertDomainDetail(domain, "dc=" + domain.Replace(".", ",dc="), @"CORP\admin", "Secret#1", out msg), msg);
            foreach (string dc in dcs)
                Assert.True(DomainAndControllerManager.InsertDomainContoller(domain, dc, !dc.StartsWith("ro"), out msg), msg);
        }

        static void Logon(string user, string sid, string dc, DateTime time, string computer, string domain = Domain)
        {
            string msg;
            Assert.True(LogonReportManager.InsertLogonDetail(user, sid, domain, dc, time, "1", "2", computer, out msg), msg);
        }

        static void Failure(string user, string sid, string dc, DateTime time, string status, string subStatus, string computer)
        {
            string msg;
            Assert.True(LogonFailureManager.InsertLogonFailureDetail(user, sid, Domain, dc, time, "Unknown user name or bad password.", status, subStatus, computer, "3", out msg), msg);
        }

        static string[] Column(DataTable table, string column)
        {
            // Cells as strings, in the table's row order. The asserts depend on that order.
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void DomainWithControllersIsAddedAndListed()
        {
            AddDomain(Domain, "dc1.corp.example", "rodc.corp.example");

            Assert.Equal(new[] { Domain }, DomainAndControllerManager.GetAllDomain(out message));
            ScopeInfo info = DomainAndControllerManager.DomainsList(out message).Single();
            Assert.Equal(new object[] { Domain, Scope, @"CORP\admin" }, new object[] { info.DomainName, info.Scope, info.UserName });
            Assert.Equal(new Dictionary<string, bool> { { "dc1.corp.example", true }, { "rodc.corp.example", false } }, info.DomainControllers);
            Assert.Equal(info.DomainControllers, DomainAndControllerManager.GetDCListToDomain(Domain, out message));
            Assert.Equal(new[] { "dc1.corp.example" }, DomainAndControllerManager.GetConfiguredDCListToDomain(Domain, out message));
            Assert.Equal(info.DomainControllers, DomainAndControllerManager.DomainAndDomainControllers(out message)[Domain]);

            ScopeManagement scope = DomainAndControllerManager.GetScopeManagement(Domain, out message);
            Assert.Equal(new object[] { Scope, @"CORP\admin", "Secret#1" }, new object[] { scope.Scope, scope.Username, scope.Password });
            Assert.Equal(new[] { "dc1.corp.example", "rodc.corp.example" }, scope.DomainControllers);
            // The password is stored in the file in a form other than the plain text.
            Assert.NotEqual("Secret#1", DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message).Rows[0][DBVariables.Password]);

            Dictionary<string, int> ids = DomainAndControllerManager.GetDcListIDToDomain(Domain, out message);
            Assert.Equal(ids["dc1.corp.example"], DomainAndControllerManager.GetDomainControllerID(Domain, "dc1.corp.example", out message));
            // Both maps hold the same controllers, one by name and one by id, so each is the
            // inverse of the other.
            Assert.Equal(ids.ToDictionary(p => p.Value, p => p.Key), DomainAndControllerManager.GetAllDomainControllerWithId(Domain, out message));
        }

        [Fact]
        public void ReconfiguringADomainKeepsItsIdAndNewRowsGetFreshIds()
        {
            AddDomain("a.example", "dc1.a.example");
            AddDomain("b.example", "dc1.b.example");
            int a = DomainAndControllerManager.GetDomainID("a.example", out message);
            // Adding a configured domain again keeps its id and merges its controllers:
            // dc1.a.example is not stored twice.
            AddDomain("a.example", "dc1.a.example", "dc2.a.example");
            AddDomain("c.example", "dc1.c.example");

            Assert.Equal(a, DomainAndControllerManager.GetDomainID("a.example", out message));
            int[] domainIds = new[] { "a.example", "b.example", "c.example" }.Select(d => DomainAndControllerManager.GetDomainID(d, out message)).ToArray();
            Assert.Equal(3, domainIds.Distinct().Count());
            // dc1.a, dc2.a, dc1.b and dc1.c make 4 controller rows across all domains.
            Assert.Equal(4, DomainAndControllerManager.GetAllDomainControllerWithId(out message).Count);
            Assert.Equal(new[] { "dc1.a.example", "dc2.a.example" }, DomainAndControllerManager.GetDCListToDomain("a.example", out message).Keys.OrderBy(k => k));
            Assert.Equal(new[] { "dc1.a.example", "dc2.a.example" }, DomainAndControllerManager.GetConfiguredDCListToDomain("a.example", out message).OrderBy(k => k));
        }

        [Fact]
        public void UserAndWorkstationAreMappedToIds()
        {
            AddDomain(Domain, "dc1.corp.example");

            Assert.True(UserMappingManager.InsertUser(Domain, "alice", AliceSid, out message), message);
            // A second insert of the same user fails, and the message says so.
            Assert.False(UserMappingManager.InsertUser(Domain, "alice", AliceSid, out message));
            Assert.Equal(Constants.MSG_USER_ALREADY_EXIST, message);
            Assert.True(UserMappingManager.InsertUser(Domain, "bob", BobSid, out message), message);
            int alice = UserMappingManager.GetUserID(AliceSid, "alice", Domain, out message);
            int bob = UserMappingManager.GetUserID(BobSid, "bob", Domain, out message);
            Assert.NotEqual(0, alice);
            Assert.NotEqual(alice, bob);
            Assert.Equal("bob", UserMappingManager.GetUserNameById(bob.ToString(), Domain, out message));
            string sid;
            Assert.True(UserMappingManager.CheckSIDExist("alice", Domain, out sid, out message));
            Assert.Equal(AliceSid, sid);
            Assert.Equal(new Dictionary<int, string> { { alice, "alice" }, { bob, "bob" } }, UserMappingManager.GetAllUserWithId(Domain, out message));

            string ws;
            Assert.True(WorkStationMappingManager.InsertWorkStation("WS01", "dc1.corp.example", 1, out ws, out message), message);
            // The same workstation name on the same controller is rejected a second time.
            Assert.False(WorkStationMappingManager.InsertWorkStation("WS01", "dc1.corp.example", 1, out ws, out message));
            // An empty workstation name is stored under the controller's name and returned through
            // ws. That is why the list below holds the controller name.
            Assert.True(WorkStationMappingManager.InsertWorkStation("", "dc1.corp.example", 1, out ws, out message), message);
            Assert.Equal("dc1.corp.example", ws);
            int ws01 = WorkStationMappingManager.GetComputerID("WS01", 1, out message);
            Assert.NotEqual(0, ws01);
            Assert.Equal(new[] { "WS01", "dc1.corp.example" }, WorkStationMappingManager.GetAllComputerWithId(Domain, out message).Values);
            Assert.Equal("WS01", WorkStationMappingManager.GetAllComputerWithId(out message)[ws01]);
        }

        [Fact]
        public void LogonEventsAreReportedAndFiltered()
        {
            AddDomain(Domain, "dc1.corp.example", "dc2.corp.example");
            AddDomain("other.example", "dc1.other.example");
            Logon("alice", AliceSid, "dc1.corp.example", new DateTime(2023, 12, 30, 9, 0, 0), "WS01");
            Logon("bob", BobSid, "dc2.corp.example", new DateTime(2024, 1, 2, 10, 30, 0), "WS02");
            Logon("alice", AliceSid, "dc2.corp.example", new DateTime(2024, 2, 1, 8, 0, 0), "WS02");
            Logon("carol", "S-1-5-21-2004336348-1177238915-682003330-1107", "dc1.other.example", new DateTime(2024, 1, 2, 11, 0, 0), "WS09", "other.example");

            // Filtered by domain: carol's logon under other.example is left out. Rows come in the
            // order they were inserted.
            DataTable all = LogonReportManager.GetLogonData(Domain, ReportFilter.All, null, null, null, out message);
            Assert.Equal(new[] { "alice", "bob", "alice" }, Column(all, DBVariables.UserName));
            Assert.Equal(new[] { "WS01", "WS02", "WS02" }, Column(all, DBVariables.ComputerName));
            Assert.Equal(new[] { "dc1.corp.example", "dc2.corp.example", "dc2.corp.example" }, Column(all, DBVariables.DCName));
            Assert.Equal(new[] { "Interactive", "Login" }, new[] { all.Rows[0][DBVariables.LogonTypeValue], all.Rows[0][DBVariables.EventType] });

            Assert.Equal(new[] { "alice", "alice" }, Column(LogonReportManager.GetLogonData(Domain, ReportFilter.User, null, null, "alice", out message), DBVariables.UserName));
            Assert.Equal(new[] { "bob", "alice" }, Column(LogonReportManager.GetLogonData(Domain, ReportFilter.Workstation, null, null, "WS02", out message), DBVariables.UserName));
            int dc2 = DomainAndControllerManager.GetDomainControllerID(Domain, "dc2.corp.example", out message);
            // The controller filter takes an array of controller ids, not names. The user and
            // workstation filters take a name.
            Assert.Equal(new[] { "bob", "alice" }, Column(LogonReportManager.GetLogonData(Domain, ReportFilter.DomainController, null, null, new[] { dc2 }, out message), DBVariables.UserName));

            // The end date has no time, yet bob's 10:30 logon on 2 January is included, so the
            // range covers the whole last day. The February logon falls outside.
            DateTime from = new DateTime(2023, 12, 30), to = new DateTime(2024, 1, 2);
            Assert.Equal(new[] { "alice", "bob" }, Column(LogonReportManager.GetLogonData(Domain, ReportFilter.All, from, to, null, out message), DBVariables.UserName));
            Assert.Equal(new[] { "alice" }, Column(LogonReportManager.GetLogonData(Domain, ReportFilter.User, from, to, "alice", out message), DBVariables.UserName));

            // The overload without a filter returns every row of the domain.
            Assert.Equal(3, LogonReportManager.GetLogonData(Domain, out message).Rows.Count);
        }

        [Fact]
        public void TheFileStoreCapsEventRowsButKeepsEveryMapping()
        {
            AddDomain(Domain, "dc1.corp.example");
            string ws;
            // 101 workstations. Each gets its own mapping row, and mappings are not capped.
            for (int i = 0; i < 101; i++)
                Assert.True(WorkStationMappingManager.InsertWorkStation("WS" + i, "dc1.corp.example", 1, out ws, out message), message);
            // 102 logons against a cap of 100. The two oldest, i = 0 and i = 1, are dropped.
            for (int i = 0; i < 102; i++)
                Logon("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 1, 1).AddMinutes(i), "WS" + (i % 101));

            Assert.Equal(101, WorkStationMappingManager.GetAllComputerWithId(Domain, out message).Count);
            // Ids start at 1 in insertion order, so WS0 gets 1.
            Assert.Equal(1, WorkStationMappingManager.GetComputerID("WS0", 1, out message));
            DataTable all = LogonReportManager.GetLogonData(Domain, ReportFilter.All, null, null, null, out message);
            Assert.Equal(100, all.Rows.Count);
            // The first kept row is i = 2, on WS2. The last is i = 101, on WS(101 % 101), which is
            // WS0.
            Assert.Equal(new[] { "WS2", "WS0" }, new[] { all.Rows[0][DBVariables.ComputerName], all.Rows[99][DBVariables.ComputerName] });
        }

        [Fact]
        public void LogonFailuresCarryTheirStatusTextAndAreFiltered()
        {
            AddDomain(Domain, "dc1.corp.example", "dc2.corp.example");
            Failure("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 3, 1, 9, 0, 0), "0xc000006d", "0xc000006a", "WS01");
            Failure("bob", BobSid, "dc2.corp.example", new DateTime(2024, 3, 5, 9, 0, 0), "0xc0000234", "0x9", "WS02");
            Failure("mallory", "S-1-0-0", "dc2.corp.example", new DateTime(2024, 3, 6, 9, 0, 0), "0xc000006d", "0xc0000064", "WS02");
            Failure("eve", "S-1-0-0", "dc2.corp.example", new DateTime(2024, 3, 6, 9, 1, 0), "0xc000006d", "0xc0000064", "WS02");

            DataTable all = LogonFailureManager.GetLogonFailureData(Domain, ReportFilter.All, null, null, null, out message);
            Assert.Equal(new[] { "alice", "bob", "mallory", "eve" }, Column(all, DBVariables.UserName));
            // The status column holds text rather than codes. Only the first two rows are checked.
            Assert.Equal(new[] { "Status-Account exists, but the password was incorrect.-This is either due to a bad username or authentication information", "User logon to account locked out by administrator" },
                Column(all, DBVariables.StatusValue).Take(2));
            Assert.Equal(new[] { "Network", "Network" }, Column(all, DBVariables.LogonTypeValue).Take(2));

            // mallory and eve share a SID, but the user filter matches by name, so only eve is
            // returned.
            Assert.Equal(new[] { "eve" }, Column(LogonFailureManager.GetLogonFailureData(Domain, ReportFilter.User, null, null, "eve", out message), DBVariables.UserName));
            Assert.Equal(new[] { "alice" }, Column(LogonFailureManager.GetLogonFailureData(Domain, ReportFilter.Workstation, null, null, "WS01", out message), DBVariables.UserName));
            int dc2 = DomainAndControllerManager.GetDomainControllerID(Domain, "dc2.corp.example", out message);
            Assert.Equal(new[] { "bob", "mallory", "eve" }, Column(LogonFailureManager.GetLogonFailureData(Domain, ReportFilter.DomainController, null, null, new[] { dc2 }, out message), DBVariables.UserName));
            Assert.Equal(new[] { "alice" }, Column(LogonFailureManager.GetLogonFailureData(Domain, ReportFilter.All, new DateTime(2024, 3, 1), new DateTime(2024, 3, 2), null, out message), DBVariables.UserName));
            // A start date with no end date.
            Assert.Equal(new[] { "bob" }, Column(LogonFailureManager.GetLogonFailureData(Domain, ReportFilter.User, new DateTime(2024, 3, 1), null, "bob", out message), DBVariables.UserName));
        }

        [Fact]
        public void EventsAreSearchedByColumnConditionAndKeyword()
        {
            AddDomain(Domain, "dc1.corp.example");
            Logon("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 1, 2, 9, 0, 0), "WS01");
            Logon("bob", BobSid, "dc1.corp.example", new DateTime(2024, 1, 2, 10, 0, 0), "LAB-PC");
            Failure("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 1, 2, 11, 0, 0), "0xc0000234", "0x0", "WS01");

            // Condition names match in any case ("startswith", "Is"). The keyword "lab" matches
            // "LAB-PC" because searching ignores case by default.
            Assert.Equal(new[] { "bob" }, Column(LogonReportManager.SearchInLogonData(Domain, ReportFilter.All, null, null, null, "ComputerName", "startswith", "lab", out message), DBVariables.UserName));
            // The column "All" matches a row when any of its columns meets the condition.
            Assert.Equal(new[] { "alice" }, Column(LogonReportManager.SearchInLogonData(Domain, ReportFilter.All, null, null, null, "All", "Is", "WS01", out message), DBVariables.UserName));
            Assert.Equal(new[] { "alice" }, Column(LogonReportManager.SearchInLogonData(Domain, ReportFilter.All, null, null, null, "UserName", "NotContains", "b", out message), DBVariables.UserName));
            Assert.Equal(new[] { "alice" }, Column(LogonFailureManager.SearchInLogonFailureData(Domain, ReportFilter.All, null, null, null, "Status", "contains", "LOCKED", out message), DBVariables.UserName));
            Assert.Empty(LogonFailureManager.SearchInLogonFailureData(Domain, ReportFilter.All, null, null, null, "UserName", "NotEquals", "alice", out message).Rows);
            // With "All" and NotContains, a row is dropped when any column contains the keyword.
            // Alice's logon and her only failure both drop out.
            Assert.Equal(new[] { "bob" }, Column(LogonReportManager.SearchInLogonData(Domain, ReportFilter.All, null, null, null, "All", "NotContains", "WS01", out message), DBVariables.UserName));
            Assert.Empty(LogonFailureManager.SearchInLogonFailureData(Domain, ReportFilter.All, null, null, null, "All", "NotContains", "WS01", out message).Rows);

            string folder = LogonCommonVariables.GetDomainConfigFolder(Domain);
            Directory.CreateDirectory(folder);
            try
            {
                // The setting is saved under the domain's config folder. The search below runs
                // with ConnectedDomain set to that domain.
                Assert.True(new MailContentSettings { CaseSensitiveSearch = true }.Save(Domain, out message), message);
                GlobalVariables.ConnectedDomain = Domain;
                // With case-sensitive search on, "lab" no longer matches "LAB-PC", while "LAB"
                // still does.
                Assert.Empty(LogonReportManager.SearchInLogonData(Domain, ReportFilter.All, null, null, null, "ComputerName", "startswith", "lab", out message).Rows);
                Assert.Single(LogonReportManager.SearchInLogonData(Domain, ReportFilter.All, null, null, null, "ComputerName", "startswith", "LAB", out message).Rows);
            }
            finally
            {
                // Removing the folder stops the saved setting from reaching other tests.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LastEventRecordIdIsKeptPerController()
        {
            AddDomain(Domain, "dc1.corp.example", "dc2.corp.example");
            bool reading;
            // A controller with no record row yet reads as 0.
            Assert.Equal(0, RecordManager.GetLastReaderRecordId(Domain, "dc1.corp.example", out reading, out message));

            Assert.True(RecordManager.UpdateRecordDetails(Domain, "dc1.corp.example", 10, 4711, DateTime.Now, true, out message), message);
            Assert.True(RecordManager.UpdateRecordDetails(Domain, "dc2.corp.example", 3, 99, DateTime.Now, false, out message), message);
            // A second update for dc1 replaces its row rather than adding one, so two rows stay
            // and dc1 reads 4800.
            Assert.True(RecordManager.UpdateRecordDetails(Domain, "dc1.corp.example", 12, 4800, DateTime.Now, true, out message), message);

            Assert.Equal(4800, RecordManager.GetLastReaderRecordId(Domain, "dc1.corp.example", out reading, out message));
            Assert.True(reading);
            Assert.Equal(99, RecordManager.GetLastReaderRecordId(Domain, "dc2.corp.example", out reading, out message));
            Assert.False(reading);
            Assert.Equal(2, RecordManager.GetManagedRecords().Rows.Count);

            // Only the reading flag changes. The last record id stays 4800.
            Assert.True(RecordManager.UpdateRecordStatus(false, Domain, "dc1.corp.example"));
            Assert.Equal(4800, RecordManager.GetLastReaderRecordId(Domain, "dc1.corp.example", out reading, out message));
            Assert.False(reading);
        }

        [Fact]
        public void SoftDeleteHidesTheDomainAndKeepsItsEvents()
        {
            AddDomain(Domain, "dc1.corp.example", "dc2.corp.example");
            Logon("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 1, 2, 9, 0, 0), "WS01");

            // With false, the delete is soft: the domain and its controller list disappear from
            // the listings, but controller ids and logon rows stay.
            Assert.True(DomainAndControllerManager.DeleteDomain(Domain, false, out message), message);

            Assert.Empty(DomainAndControllerManager.GetAllDomain(out message));
            Assert.Empty(DomainAndControllerManager.DomainsList(out message));
            Assert.Empty(DomainAndControllerManager.GetDCListToDomain(Domain, out message));
            Assert.Equal(new[] { "dc1.corp.example", "dc2.corp.example" }, DomainAndControllerManager.GetAllDomainControllerWithId(Domain, out message).Values.OrderBy(n => n));
            Assert.Single(DbUtil.GetDataFromFile(DBVariables.LogonTimeFilename, out message).Rows);

            // Adding the domain again lists only the controllers given now, and the events kept
            // from before show again.
            AddDomain(Domain, "dc1.corp.example");
            Assert.Equal(new[] { "dc1.corp.example" }, DomainAndControllerManager.DomainsList(out message).Single().DomainControllers.Keys);
            Assert.Single(LogonReportManager.GetLogonData(Domain, ReportFilter.All, null, null, null, out message).Rows);
        }

        [Fact]
        public void CompleteDeleteRemovesOnlyThatDomainsRows()
        {
            AddDomain(Domain, "dc1.corp.example");
            AddDomain("other.example", "dc1.other.example");
            // A domain with no controllers. A complete delete of it must still succeed.
            AddDomain("empty.example");
            Logon("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 1, 2, 9, 0, 0), "WS01");
            Logon("carol", "S-1-5-21-2004336348-1177238915-682003330-1107", "dc1.other.example", new DateTime(2024, 1, 2, 9, 0, 0), "WS09", "other.example");
            Failure("alice", AliceSid, "dc1.corp.example", new DateTime(2024, 1, 2, 9, 5, 0), "0xc0000234", "0x0", "WS01");
            Assert.True(RecordManager.UpdateRecordDetails(Domain, "dc1.corp.example", 1, 10, DateTime.Now, true, out message), message);
            Assert.True(RecordManager.UpdateRecordDetails("other.example", "dc1.other.example", 1, 20, DateTime.Now, true, out message), message);

            // With true, the delete is complete: the domain's users, workstations, events,
            // failures and record rows go, and the other domain's rows stay.
            Assert.True(DomainAndControllerManager.DeleteDomain("empty.example", true, out message), message);
            Assert.True(DomainAndControllerManager.DeleteDomain(Domain, true, out message), message);

            Assert.Equal(new[] { "other.example" }, DomainAndControllerManager.GetAllDomain(out message));
            Assert.Equal(new[] { "dc1.other.example" }, DomainAndControllerManager.GetAllDomainControllerWithId(out message).Values);
            Assert.Equal(new[] { "carol" }, UserMappingManager.GetAllUserWithId(out message).Values);
            Assert.Equal(new[] { "WS09" }, WorkStationMappingManager.GetAllComputerWithId(out message).Values);
            Assert.Equal(new[] { "carol" }, Column(LogonReportManager.GetLogonData("other.example", ReportFilter.All, null, null, null, out message), DBVariables.UserName));
            Assert.Single(DbUtil.GetDataFromFile(DBVariables.LogonTimeFilename, out message).Rows);
            Assert.Empty(DbUtil.GetDataFromFile(DBVariables.LogonFailureFilename, out message).Rows);
            bool reading;
            Assert.Equal(20, RecordManager.GetLastReaderRecordId("other.example", "dc1.other.example", out reading, out message));
            Assert.Single(RecordManager.GetManagedRecords().Rows);
        }

        [Fact]
        public void EditingADomainReplacesItsCollectorTimersAndDeletingItStopsThem()
        {
            // The service object is used directly, without a client channel. Its timers are kept
            // in LogonTimer.readingDcs, by domain and then controller.
            LogonService.LogonManager service = new LogonService.LogonManager();
            var dcs = new Dictionary<string, bool> { { "dc1.corp.example", true } };
            Assert.True(service.InsertDomain(Domain, Scope, "admin", "pw", dcs, out message), message);
            System.Timers.Timer first = LogonService.LogonTimer.readingDcs[Domain]["dc1.corp.example"];
            // Saving the domain again replaces the controller's timer. The old timer must be
            // disabled, or two timers would run for one controller.
            Assert.True(service.InsertDomain(Domain, Scope, "admin", "pw2", dcs, out message), message);
            System.Timers.Timer second = LogonService.LogonTimer.readingDcs[Domain]["dc1.corp.example"];
            Assert.False(first.Enabled);
            Assert.True(second.Enabled);

            // Deleting the domain stops its timers and removes its entry from readingDcs.
            Assert.True(service.DeleteDomain(Domain, false, true, out message), message);
            Assert.False(second.Enabled);
            Assert.False(LogonService.LogonTimer.readingDcs.ContainsKey(Domain));
        }
    }
}
