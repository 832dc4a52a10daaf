using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Security;
using GeneralLib;
using GeneralLib.ImpersonateUtil;
using LogonCommonLibrary;
using LogonTableManager;

namespace EventLogsReader
{
    /// <summary>
    /// Reads the logon, logoff and logon-failure events of a domain controller's Security log that came after the last record read
    /// (kept by RecordManager) and stores them through the logon store's managers. Windows Server 2008 and later logs are read with
    /// the event log API of Vista (EventLogReader), Windows Server 2003 logs with the classic EventLog API.
    /// </summary>
    public class LogonoffReader
    {
        /// <summary>
        /// Name of the log opened on each domain controller, by both the event log API of Vista and
        /// the classic EventLog API.
        /// </summary>
        private const string SecurityLog = "Security";

        // Event ids and the positions of their fields in the event data (Windows Server 2008 and later).
        private const int Logon2008 = 4624, LogonFailure2008 = 4625, Logoff2008 = 4634, UserInitiatedLogoff2008 = 4647;

        // Windows Server 2003: logon (528, 540), logoff (538, 551) and the logon failures with the status they stand for.
        private static readonly int[] Logon2003 = { 528, 540 }, Logoff2003 = { 538, 551 };
        /// <summary>
        /// Statuses are kept in the lowercase, unpadded hex form that StatusText produces for the
        /// later logs, so failures from both log versions share one format. For example, the value
        /// 3221225581 formats as "0xc000006d". Several ids map to the same status, as 529 and 537
        /// do.
        /// </summary>
        private static readonly Dictionary<int, string> Failure2003 = new Dictionary<int, string>
        {
            { 529, "0xc000006d" }, { 530, "0xc000006f" }, { 531, "0xc0000072" }, { 532, "0xc0000193" }, { 533, "0xc0000070" },
            { 534, "0xc000015b" }, { 535, "0xc0000071" }, { 536, "0xc000015b" }, { 537, "0xc000006d" }, { 539, "0xc0000234" }
        };

        /// <summary>
        /// Returns 0 both for an empty log and for a failure; only a non-empty message tells the
        /// two apart.
        /// </summary>
        public long GetLastRecordID2008(string domainName, string dcName, out string message)
        {
            return ReadLastRecordId(ReadLastRecordId2008, domainName, dcName, out message);
        }

        public static long GetLastRecordID2003(string domainName, string dcName, out string message)
        {
            return ReadLastRecordId(ReadLastRecordId2003, domainName, dcName, out message);
        }

        public void InsertLogOnData2008(string domainName, string dcName)
        {
            InsertLogOnData(ReadEvents2008, domainName, dcName);
        }

        public void InsertLogOnData2003(string domainName, string dcName)
        {
            InsertLogOnData(ReadEvents2003, domainName, dcName);
        }

        /// <summary>
        /// Every exception becomes a 0 result with its text in message, so callers never see a
        /// throw from the readers.
        /// </summary>
        private static long ReadLastRecordId(Func<string, string, long> read, string domainName, string dcName, out string message)
        {
            message = string.Empty;
            try
            {
                return read(domainName, dcName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// On failure the reading flag is cleared but UpdateRecordDetails is never reached. The
        /// stored last record id stays as it was, and the next run queries again from that same
        /// point.
        /// </summary>
        private static void InsertLogOnData(Action<string, string> read, string domainName, string dcName)
        {
            try
            {
                read(domainName, dcName);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}/{1}: {2}", domainName, dcName, ex.Message);
                RecordManager.UpdateRecordStatus(false, domainName, dcName);
            }
        }

        private static EventLogSession OpenSession(string domainName, string dcName)
        {
            string message;
            ScopeManagement scope = DomainAndControllerManager.GetScopeManagement(domainName, out message);
            if (scope == null || string.IsNullOrEmpty(scope.Username))
                return new EventLogSession(dcName);
            // The first part is taken as the domain and the second as the user; any further parts
            // are ignored.
            string[] account = scope.Username.Split('\\');
            SecureString password = new SecureString();
            foreach (char c in scope.Password ?? string.Empty)
                password.AppendChar(c);
            return account.Length > 1
                ? new EventLogSession(dcName, account[0], account[1], password, SessionAuthentication.Default)
                : new EventLogSession(dcName, domainName, account[0], password, SessionAuthentication.Default);
        }

        private static long ReadLastRecordId2008(string domainName, string dcName)
        {
            // ReverseDirection makes the first record read the newest one, so its RecordId is the
            // highest in the log. An empty log makes ReadEvent return null, which gives 0.
            using (EventLogSession session = OpenSession(domainName, dcName))
            using (EventLogReader reader = new EventLogReader(new EventLogQuery(SecurityLog, PathType.LogName) { Session = session, ReverseDirection = true }))
            using (EventRecord record = reader.ReadEvent())
            {
                return record == null ? 0 : record.RecordId ?? 0;
            }
        }

        private static void ReadEvents2008(string domainName, string dcName)
        {
            string message;
            bool reading;
            long lastRecordId = RecordManager.GetLastReaderRecordId(domainName, dcName, out reading, out message);
            int count = 0;
            // The reading flag is set before the log is touched; the success path below and the
            // failure path in InsertLogOnData both pass false afterwards.
            RecordManager.UpdateRecordStatus(true, domainName, dcName);
            // The filter runs on the domain controller, so only the four event ids newer than the
            // stored id come back. With a stored id of 1500 the condition is EventRecordID>1500,
            // and record 1500 is not read again.
            string query = string.Format("*[System[(EventID={0} or EventID={1} or EventID={2} or EventID={3}) and EventRecordID>{4}]]",
                Logon2008, LogonFailure2008, Logoff2008, UserInitiatedLogoff2008, lastRecordId);
            using (EventLogSession session = OpenSession(domainName, dcName))
            using (EventLogReader reader = new EventLogReader(new EventLogQuery(SecurityLog, PathType.LogName, query) { Session = session }))
            {
                // ReadEvent returns null once the query is exhausted; each record is disposed as
                // soon as it is stored.
                for (EventRecord record = reader.ReadEvent(); record != null; record = reader.ReadEvent())
                {
                    using (record)
                    {
                        Store2008(domainName, dcName, record);
                        // Max keeps the id from going down; a record without a RecordId counts as
                        // 0 and leaves it unchanged.
                        lastRecordId = Math.Max(lastRecordId, record.RecordId ?? 0);
                        count++;
                    }
                }
            }
            // Count and the new highest id are written once, after the whole batch; an exception
            // before this point leaves both as they were.
            RecordManager.UpdateRecordDetails(domainName, dcName, count, lastRecordId, DateTime.Now, false, out message);
        }

        private static void Store2008(string domainName, string dcName, EventRecord record)
        {
            string message;
            IList<EventProperty> data = record.Properties;
            // A record without a creation time is stamped with the local time of reading.
            DateTime time = record.TimeCreated ?? DateTime.Now;
            switch (record.Id)
            {
                // For 4624, index 5 is the target account name, 4 its SID, 8 the logon type, 11
                // the workstation name and 18 the source network address.
                case Logon2008:
                    // Account names ending in "$" are computer accounts; only user logons and
                    // logoffs are stored.
                    if (!IsComputerAccount(Text(data, 5)))
                        LogonReportManager.InsertLogonDetail(Text(data, 5), Text(data, 4), domainName, dcName, time,
                            ((int)EventType.Login).ToString(), Text(data, 8), Workstation(Text(data, 11), Text(data, 18)), out message);
                    break;
                case Logoff2008:
                // 4647 has no logon type field, so these logoffs are recorded as interactive; 4634
                // keeps its logon type at index 4.
                case UserInitiatedLogoff2008:
                    if (!IsComputerAccount(Text(data, 1)))
                        LogonReportManager.InsertLogonDetail(Text(data, 1), Text(data, 0), domainName, dcName, time,
                            ((int)EventType.Logoff).ToString(), record.Id == Logoff2008 ? Text(data, 4) : ((int)LogOnType.Interactive).ToString(), string.Empty, out message);
                    break;
                // For 4625, index 7 is the status, 9 the sub-status, 8 the failure reason, 10 the
                // logon type, 13 the workstation and 19 the source address. Failures are stored
                // for computer accounts too.
                case LogonFailure2008:
                    LogonFailureManager.InsertLogonFailureDetail(Text(data, 5), Text(data, 4), domainName, dcName, time, Text(data, 8),
                        StatusText(data, 7), StatusText(data, 9), Workstation(Text(data, 13), Text(data, 19)), Text(data, 10), out message);
                    break;
            }
        }

        private static long ReadLastRecordId2003(string domainName, string dcName)
        {
            // ImpersonateAccount may return null. A using statement over null skips Dispose, and
            // the log is then read under the service's own account.
            using (ImpersonateAccount(domainName))
            using (EventLog log = new EventLog(SecurityLog, dcName))
            {
                int entries = log.Entries.Count;
                // Entries are indexed from 0, so the newest entry sits at Count - 1; its Index is
                // the record number compared against the stored id.
                return entries == 0 ? 0 : log.Entries[entries - 1].Index;
            }
        }

        private static void ReadEvents2003(string domainName, string dcName)
        {
            string message;
            bool reading;
            long lastRecordId = RecordManager.GetLastReaderRecordId(domainName, dcName, out reading, out message);
            int count = 0;
            RecordManager.UpdateRecordStatus(true, domainName, dcName);
            using (ImpersonateAccount(domainName))
            using (EventLog log = new EventLog(SecurityLog, dcName))
            {
                // The classic API has no server-side filter, so the whole log is enumerated and
                // older entries are skipped here.
                foreach (EventLogEntry entry in log.Entries)
                {
                    if (entry.Index <= lastRecordId)
                        continue;
                    Store2003(domainName, dcName, entry);
                    // Assigned rather than maxed, which relies on Entries being enumerated in
                    // ascending Index order.
                    lastRecordId = entry.Index;
                    count++;
                }
            }
            RecordManager.UpdateRecordDetails(domainName, dcName, count, lastRecordId, DateTime.Now, false, out message);
        }

        private static void Store2003(string domainName, string dcName, EventLogEntry entry)
        {
            string message;
            string[] data = entry.ReplacementStrings;
            // Only the low 16 bits of InstanceId hold the event id. For example, 0x40000210 &
            // 0xFFFF is 0x210, which is 528.
            int id = (int)(entry.InstanceId & 0xFFFF);
            // An entry without replacement strings gives an empty name, which is not taken for a
            // computer account.
            string user = data.Length > 0 ? data[0] : string.Empty;
            // Unlike the later logs, computer accounts are dropped here before the failure check
            // as well.
            if (IsComputerAccount(user))
                return;
            // For 528 and 540, index 3 is the logon type and 6 the workstation. For 538, index 3
            // is the logon type; 551 has none and is recorded as interactive. For failures, the
            // entry's message stands in for the reason, the mapped status fills the status field,
            // and indexes 5 and 2 give the workstation and logon type. Any other id is ignored.
            if (Array.IndexOf(Logon2003, id) >= 0)
                LogonReportManager.InsertLogonDetail(user, string.Empty, domainName, dcName, entry.TimeGenerated,
                    ((int)EventType.Login).ToString(), Item(data, 3), Item(data, 6), out message);
            else if (Array.IndexOf(Logoff2003, id) >= 0)
                LogonReportManager.InsertLogonDetail(user, string.Empty, domainName, dcName, entry.TimeGenerated,
                    ((int)EventType.Logoff).ToString(), id == 538 ? Item(data, 3) : ((int)LogOnType.Interactive).ToString(), string.Empty, out message);
            else if (Failure2003.ContainsKey(id))
                LogonFailureManager.InsertLogonFailureDetail(user, string.Empty, domainName, dcName, entry.TimeGenerated, entry.Message,
                    Failure2003[id], string.Empty, Item(data, 5), Item(data, 2), out message);
        }

        /// <summary>Reads the classic event log of a domain controller under the domain's configured account.</summary>
        private static IDisposable ImpersonateAccount(string domainName)
        {
            string message;
            ScopeManagement scope = DomainAndControllerManager.GetScopeManagement(domainName, out message);
            // No configured user means no impersonation; the caller then reads with the service's
            // own account.
            if (scope == null || string.IsNullOrEmpty(scope.Username))
                return null;
            string[] account = scope.Username.Split('\\');
            return account.Length > 1
                ? new ImpersonateUserRights(account[0], account[1], scope.Password)
                : new ImpersonateUserRights(domainName, account[0], scope.Password);
        }

        private static bool IsComputerAccount(string accountName)
        {
            return accountName.EndsWith("$");
        }

        private static string Workstation(string name, string ipAddress)
        {
            // The log writes "-" for an unknown value. An empty or "-" name falls back to the
            // address, and when the address is "-" too the result is empty.
            return string.IsNullOrEmpty(name) || name == "-" ? (ipAddress == "-" ? string.Empty : ipAddress) : name;
        }

        private static string Text(IList<EventProperty> data, int index)
        {
            // Missing positions and null values both give an empty string, so a shorter event
            // layout never throws here.
            return index < data.Count && data[index].Value != null ? data[index].Value.ToString() : string.Empty;
        }

        private static string StatusText(IList<EventProperty> data, int index)
        {
            // Lowercase hex without padding: 3221225581 gives "0xc000006d" and 0 gives "0x0".
            return index < data.Count && data[index].Value != null ? string.Format("0x{0:x}", Convert.ToUInt32(data[index].Value)) : string.Empty;
        }

        private static string Item(string[] data, int index)
        {
            return index < data.Length ? data[index] : string.Empty;
        }
    }
}
