using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ILogonManager;
using LogonCommonLibrary;
using LogonTableManager;
using Xunit;

namespace LogonSuite.Tests
{
    /// <summary>The reports as the console asks the service for them; the events are stored as the service's collector stores them.</summary>
    public class LogonServiceReportTests : IClassFixture<SharedLogonServiceHost>
    {
        /// <summary>
        /// A unique domain per instance keeps each test's rows apart in the shared store.
        /// </summary>
        private readonly string Domain = "reports" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".local";
        private readonly ILogonClient client;

        public LogonServiceReportTests(SharedLogonServiceHost host)
        {
            client = host.Client();
            // These are the service's store files too, since the shared host runs in this folder.
            // Removing them drops rows left by earlier runs.
            foreach (string file in new[] { DBVariables.DomainFilename, DBVariables.DomainControllerFilename, DBVariables.UserMappingFilename,
                DBVariables.WorkstationFilename, DBVariables.LogonTimeFilename, DBVariables.LogonFailureFilename, DBVariables.RecordManagementFilename })
                File.Delete(Path.Combine(LogonCommonVariables.GetConfigDirectory, file));
        }

        private static string[] Users(DataTable table)
        {
            // Sorting makes the checks independent of the order in which the service returns rows.
            return table.Rows.Cast<DataRow>().Select(r => r[DBVariables.UserName].ToString()).OrderBy(u => u).ToArray();
        }

        [Fact]
        public void ReportsFilterListsAndSearchesAreServed()
        {
            string message;
            var dcs = new Dictionary<string, bool> { { "dc1." + Domain, true }, { "dc2." + Domain, true } };
            Assert.True(client.InsertDomain(Domain, "dc=reports,dc=local", "admin", "pw", dcs, out message), message);
            try
            {
                DateTime day = new DateTime(2026, 11, 2, 9, 0, 0);
                // The rows are written straight into the store, with no collector involved.
                Assert.True(LogonReportManager.InsertLogonDetail("alice", "S-1-5-21-1-2-3-1105", Domain, "dc1." + Domain, day, "1", "2", "WS01", out message), message);
                // Bob's logon is three days after Alice's, so only Alice falls within the one-day
                // range below.
                Assert.True(LogonReportManager.InsertLogonDetail("bob", "S-1-5-21-1-2-3-1106", Domain, "dc2." + Domain, day.AddDays(3), "1", "10", "LAB-PC", out message), message);
                Assert.True(LogonFailureManager.InsertLogonFailureDetail("bob", "S-1-5-21-1-2-3-1106", Domain, "dc2." + Domain, day, "Bad password", "0xc000006d", "0xc000006a", "LAB-PC", "3", out message), message);

                Dictionary<int, string> controllers = client.GetDomainControllerToReportFilter(Domain, out message);
                Assert.Equal(new[] { "dc1." + Domain, "dc2." + Domain }, controllers.Values.OrderBy(v => v).ToArray());
                Assert.Equal(2, client.GetUsersToReportFilter(Domain, out message).Count);
                Assert.Equal(2, client.GetWorkstationsToReportFilter(Domain, out message).Count);
                // Controllers are addressed by the numeric key the service assigned them.
                int[] dc2 = { controllers.Single(c => c.Value == "dc2." + Domain).Key };

                Assert.Equal(new[] { "alice", "bob" }, Users(client.GetReportData(ReportType.Logon, ReportFilter.All, null, null, null, Domain, out message)));
                Assert.Equal(new[] { "alice" }, Users(client.GetReportData(ReportType.Logon, ReportFilter.All, null, day.Date, day.Date.AddDays(1), Domain, out message)));
                Assert.Equal(new[] { "bob" }, Users(client.GetReportData(ReportType.Logon, ReportFilter.User, "bob", null, null, Domain, out message)));
                // Only Bob's failure was recorded on dc2.
                Assert.Equal(new[] { "bob" }, Users(client.GetDCBasedReportData(ReportType.LogonFailure, dc2, null, null, Domain, out message)));
                Assert.Equal(new[] { "bob" }, Users(client.GetReportData(ReportType.LogonFailure, ReportFilter.Workstation, "LAB-PC", null, null, Domain, out message)));

                // "lab" matches "LAB-PC", so this search ignores case.
                Assert.Equal(new[] { "bob" }, Users(client.SearchData(Domain, ReportType.Logon, ReportFilter.All, null, null, null, "ComputerName", "startswith", "lab", out message)));
                Assert.Equal(new[] { "bob" }, Users(client.SearchDataForDC(Domain, ReportType.LogonFailure, ReportFilter.DomainController, dc2, null, null, "All", "contains", "lab", out message)));
            }
            finally
            {
                // This runs even after a failed assertion, so the shared store does not keep the
                // domain.
                client.DeleteDomain(Domain, true, true, out message);
            }
        }
    }
}
