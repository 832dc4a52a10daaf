/*
 * Records logon and logoff events and builds report tables from them, reading either a local data
 * file or a SQL database depending on DbUtil.DatabaseInstance.Edition. Inserts turn user, computer
 * and domain controller names into numeric IDs through the mapping managers before storing a row.
 * Reads do the reverse: the file path looks IDs up in dictionaries and filters rows in memory with
 * DataTable.Select expressions, while the database path builds one SQL string with joins and hands
 * it to DbUtil. GetLogonData and SearchInLogonData are the dispatching entry points. Most failures
 * are reported through the out message string rather than thrown, and since every helper assigns
 * that out parameter, only the last call's message survives.
 */
using DBManager;
using LogonCommonLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LogonTableManager
{
    /// <summary>
    /// Static helpers only; the class keeps no state, so every call reloads the mapping
    /// dictionaries, files and settings it needs.
    /// </summary>
    public class LogonReportManager
    {
        #region Methods

        /// <summary>
        /// Registers the user and workstation in their mapping tables, then stores one event row
        /// keyed by their IDs. InsertUser and InsertWorkStation run before GetUserID and
        /// GetComputerID so that those lookups can find entries that were only just added. The
        /// return value is the result of InsertCommon, and message reflects only that final insert.
        /// </summary>
        public static bool InsertLogonDetail(string username, string userSID, string domainName, string dcName, DateTime logTime, string eventType, string logType, string computername, out string message)
        {
            // The domain ID is needed both to register the workstation and to resolve its ID
            // afterwards.
            int domainId = DomainAndControllerManager.GetDomainID(domainName, out message);
            UserMappingManager.InsertUser(domainName, username, userSID, out message);
            string computerID = string.Empty;
            // InsertWorkStation hands back the computer key as a string, which GetComputerID then
            // resolves to the numeric ID stored in the row.
            WorkStationMappingManager.InsertWorkStation(computername, dcName, domainId, out computerID, out message);

            // Keys are column names and values are their text forms. The extra TableName entry
            // names LogonoffTable alongside the column values.
            Dictionary<string, string> commomData = new Dictionary<string, string>();
            commomData[DBVariables.TableName] = DBVariables.LogonoffTable;
            commomData[DBVariables.UserID] = UserMappingManager.GetUserID(userSID.Trim(), username, domainName, out message).ToString();
            commomData[DBVariables.ComputerID] = WorkStationMappingManager.GetComputerID(computerID, domainId, out message).ToString();
            commomData[DBVariables.DCID] = DomainAndControllerManager.GetDomainControllerID(domainName, dcName, out message).ToString();
            // The logon type is trimmed before storing, while the event type is stored exactly as
            // passed.
            commomData[DBVariables.LogonType] = logType.Trim();
            commomData[DBVariables.EventType] = eventType;
            // Invariant culture keeps the stored text in month/day/year order with a 24-hour
            // clock, whatever the machine's locale.
            commomData[DBVariables.LogTime] = logTime.ToString(CultureInfo.InvariantCulture);
            return DbUtil.InsertCommon(DBVariables.UserLogonoffTable, commomData, out message);
        }

        /// <summary>
        /// Returns every logon row for the domain's controllers with names in place of IDs. On an
        /// exception it returns whatever table had been assigned so far, which may be the empty
        /// "LogonData" table, and puts the exception text in message.
        /// </summary>
        public static DataTable GetLogonData(string domain, out string message)
        {
            DataTable logon = new DataTable("LogonData");
            try
            {
                // Get dc id list
                List<int> dcIdList = DomainAndControllerManager.GetDcListIDToDomain(domain, out message).Values.ToList();

                //Prepare where condition using dc ids
                string where = string.Empty;
                // i only marks the first term, so that every later term is prefixed with " Or ".
                int i = 0;
                if (DbUtil.DatabaseInstance.Edition == DBVariables.DatabaseTypeFile)
                {
                    // With controller IDs 4 and 9 this builds "DCID=4 Or DCID=9", using the DCID
                    // column name. If the domain has no controllers, the filter stays empty and
                    // Select("") returns every row.
                    foreach (int id in dcIdList)
                    {
                        where += string.Format(i == 0 ? "{0}={1}" : " Or {0}={1}", DBVariables.DCID, id);
                        ++i;
                    }
                    // The whole file table is loaded here; the controller filter is applied
                    // afterwards by Select.
                    logon = DbUtil.GetDataFromFile(DBVariables.LogonTimeFilename, out message);

                    // Copies the file schema and adds three name columns, which start as DBNull on
                    // imported rows until the loop below fills them.
                    DataTable logonDataTable = new DataTable("User");

                    foreach (DataColumn c in logon.Columns)
                    {
                        logonDataTable.Columns.Add(c.ColumnName, c.DataType);
                    }
                    logonDataTable.Columns.Add(DBVariables.UserName);
                    logonDataTable.Columns.Add(DBVariables.ComputerName);
                    logonDataTable.Columns.Add(DBVariables.DCName);

                    foreach (DataRow row in logon.Select(where))
                    {
                        logonDataTable.ImportRow(row);
                    }

                    Dictionary<int, string> userDictionary = UserMappingManager.GetAllUserWithId(out message);
                    Dictionary<int, string> computerDictionary = WorkStationMappingManager.GetAllComputerWithId(out message);
                    Dictionary<int, string> domainControllerDictionary = DomainAndControllerManager.GetAllDomainControllerWithId(out message);

                    // Controller and computer IDs of 0 become empty names. The user ID has no such
                    // guard, so every user ID in the file must be in userDictionary; otherwise the
                    // lookup throws and the catch below returns the earlier table.
                    foreach (DataRow drUser in logonDataTable.Rows)
                    {
                        drUser[DBVariables.DCName] = Convert.ToInt32(drUser[DBVariables.DCID].ToString()) == 0 ? "" : domainControllerDictionary[Convert.ToInt32(drUser[DBVariables.DCID].ToString())];
                        drUser[DBVariables.ComputerName] = Convert.ToInt32(drUser[DBVariables.ComputerID].ToString()) == 0 ? "" : computerDictionary[Convert.ToInt32(drUser[DBVariables.ComputerID].ToString())];
                        drUser[DBVariables.UserName] = userDictionary[Convert.ToInt32(drUser[DBVariables.UserID].ToString())];
                    }
                    // The ID columns are dropped so the caller sees only names.
                    logonDataTable.Columns.Remove(DBVariables.UserID);
                    logonDataTable.Columns.Remove(DBVariables.ComputerID);
                    logonDataTable.Columns.Remove(DBVariables.DCID);

                    return logonDataTable;
                }
                // Inner joins keep only rows whose user, computer and controller IDs all have a
                // mapping row. The IN list is the domain's controller IDs joined with commas, for
                // example "In (4,9)".
                string query = string.Format(@"SELECT {10}.{1},{11}.{3},{12}.{5},{9}.{6},{9}.{7},{9}.{8} FROM {9}
                inner join {10} on {10}.{0} = {9}.{0}
                inner join {11} on {11}.{2} = {9}.{2}
                inner join {12} on {12}.{4} = {9}.{4}
                where {9}.{4} In ({13})", DBVariables.UserID, DBVariables.UserName, DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.DCID, DBVariables.DCName, DBVariables.EventType, DBVariables.LogonType, DBVariables.LogTime, DBVariables.LogonoffTable, DBVariables.UserMappingTable, DBVariables.WorkstationMappingTable, DBVariables.DomainControllerTable, string.Join(",", dcIdList));

                logon = DbUtil.GetDataTable(query, out message);
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return logon;
        }

        /// <summary>
        /// Builds a DataTable.Select filter from the report filter, the optional date range and a
        /// controller restriction. It resolves names on every row of the file table before
        /// filtering, so the filter can test UserName and ComputerName. It has no try/catch, so
        /// exceptions reach the calling dispatcher, which catches them. The result has LogonType
        /// renamed to LogonTypeValue and all three ID columns removed.
        /// </summary>
        public static DataTable GetLogonDataFromFile(string domainName, ReportFilter reportFilter, DateTime? startTime, DateTime? endTime, Object filterItem, out string message)
        {
            DomainAndControllerManager.GetDomainID(domainName, out message);
            List<int> dcIdList = DomainAndControllerManager.GetDcListIDToDomain(domainName, out message).Values.ToList();

            string where = string.Empty;
            int i = 0;
            // DT2 receives the filtered copy and is the table that gets returned.
            DataTable DT2 = new DataTable("User");
            Dictionary<int, string> userDictionary = UserMappingManager.GetAllUserWithId(out message);
            Dictionary<int, string> computerDictionary = WorkStationMappingManager.GetAllComputerWithId(out message);
            Dictionary<int, string> domainControllerDictionary = DomainAndControllerManager.GetAllDomainControllerWithId(out message);
            DataTable logon;
            logon = DbUtil.GetDataFromFile(DBVariables.LogonTimeFilename, out message);
            // Each case appends terms to the same where string. The date range and, for User and
            // Workstation, the controller restriction are added after the switch.
            switch (reportFilter)
            {
                case ReportFilter.All:
                    {
                        // All restricts to the domain's controllers with the same "DCID=a Or
                        // DCID=b" chain as the unfiltered report.
                        foreach (int id in dcIdList)
                        {
                            where += string.Format(i == 0 ? "{0}={1}" : " Or {0}={1}", DBVariables.DCID, id);
                            ++i;
                        }
                    }
                    break;
                case ReportFilter.DomainController:
                    {
                        // filterItem must be an int[] of controller IDs, or the cast throws. When
                        // it is null the filter stays empty, and the check after the switch skips
                        // this case, so no controller restriction applies at all.
                        if (filterItem != null)
                        {
                            foreach (int id in (int[])filterItem)
                            {
                                where += string.Format(i == 0 ? "{0}={1}" : " Or {0}={1}", DBVariables.DCID, id);
                                ++i;
                            }
                        }
                    }
                    break;
                case ReportFilter.User:
                    {
                        // filterItem is a semicolon-separated account list such as "acct1;;acct2",
                        // with empty entries dropped. Each account adds "UserID=<id> OR
                        // UserName='<account>'", so a row matches by resolved ID or by the literal
                        // name. A null filterItem throws at ToString.
                        int userId = 0;
                        char[] spliter = { ';' };
                        foreach (string account in filterItem.ToString().Split(spliter,
                                   StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Only the userId out value is used; the method's return value is not
                            // examined.
                            UserMappingManager.CheckValidUser(account, domainName, out userId, out message);
                            where += string.IsNullOrEmpty(where)
                                         ? string.Format("{0}={1} OR {2}='{3}'",
                                                         DBVariables.UserID, userId, DBVariables.UserName, EscapeSqlValue(account))
                                         : string.Format(" OR {0}={1} OR {2}='{3}'",
                                                         DBVariables.UserID, userId, DBVariables.UserName, EscapeSqlValue(account));
                        }
                    }
                    break;
                case ReportFilter.Workstation:
                    {
                        // Each computer adds its resolved ID and the two name forms that
                        // CheckValidComputer returns, and a row matches on any of them.
                        char[] spliter = { ';' };
                        foreach (string computer in filterItem.ToString().Split(spliter,
                                       StringSplitOptions.RemoveEmptyEntries))
                        {
                            int computerId = 0;
                            string domainUserName = "";
                            string domainAlias = "";
                            WorkStationMappingManager.CheckValidComputer(computer, domainName, out computerId,
                                                                         out domainUserName, out domainAlias,
                                                                         out message);
                            where += string.IsNullOrEmpty(where)
                                         ? string.Format("{0}={1} OR {2}='{3}' OR {2}='{4}'",
                                                         DBVariables.ComputerID, computerId, DBVariables.ComputerName,
                                                         EscapeSqlValue(domainUserName), EscapeSqlValue(domainAlias))
                                         : string.Format(" OR {0}={1} OR {2}='{3}' OR {2}='{4}'",
                                                         DBVariables.ComputerID, computerId, DBVariables.ComputerName,
                                                         EscapeSqlValue(domainUserName), EscapeSqlValue(domainAlias));
                        }
                        // When at least one computer was given, rows with an empty ComputerName
                        // are also kept.
                        if (filterItem.ToString().Split(spliter,StringSplitOptions.RemoveEmptyEntries).Length > 0)
                        {
                            where += string.Format("OR {0}=''", DBVariables.ComputerName);
                        }
                    }
                    break;
            }

            // The range applies only when both bounds are set; a single bound is ignored. The
            // existing terms are wrapped in parentheses so their ORs do not absorb the AND.
            // Convert parses the stored text as a date, and #...# is the DataTable expression date
            // literal. The start is midnight of the start date and the end is 23:55 of the end
            // date, so events in the last minutes of that day fall outside the range.
            if (startTime != null && endTime != null)
            {
                where = string.IsNullOrEmpty(where) ? "" : "(" + where + ") AND ";
                where += string.Format("Convert({0}, 'System.DateTime')<=#{1}# AND Convert({0}, 'System.DateTime')>=#{2}#", DBVariables.LogTime, endTime.Value.Date.AddHours(23).AddMinutes(55).ToString(CultureInfo.InvariantCulture), startTime.Value.Date.ToString(CultureInfo.InvariantCulture));
            }
            // User and Workstation filters do not limit controllers by themselves, so the domain's
            // controller chain is ANDed on here.
            if (reportFilter != ReportFilter.All && reportFilter != ReportFilter.DomainController)
            {

                i = 0;
                string whereU = "";
                foreach (int id in dcIdList)
                {
                    whereU += string.Format(i == 0 ? "{0}={1}" : " Or {0}={1}", DBVariables.DCID, id);
                    ++i;
                }
                where = string.IsNullOrEmpty(where) ? "" : "(" + where + ") AND ";
                where += "(" + whereU + ")";
            }

            // The name columns are added to the loaded table itself, because the rows must carry
            // names before Select runs.
            logon.Columns.Add(DBVariables.UserName);
            logon.Columns.Add(DBVariables.ComputerName);
            logon.Columns.Add(DBVariables.DCName);

            // Unknown user IDs become an empty name. Computer and controller IDs are guarded only
            // against 0, so any other unmapped ID throws from the dictionary lookup.
            foreach (DataRow drUser in logon.Rows)
            {
                drUser[DBVariables.ComputerName] = int.Parse(drUser[DBVariables.ComputerID].ToString()) == 0 ? "" : computerDictionary[int.Parse(drUser[DBVariables.ComputerID].ToString())];
                drUser[DBVariables.UserName] = userDictionary.ContainsKey(int.Parse(drUser[DBVariables.UserID].ToString())) ? userDictionary[int.Parse(drUser[DBVariables.UserID].ToString())] : "";
                drUser[DBVariables.DCName] = int.Parse(drUser[DBVariables.DCID].ToString()) == 0 ? "" : domainControllerDictionary[int.Parse(drUser[DBVariables.DCID].ToString())];
                // Numeric codes are replaced by enum member names through Enum.GetName, which
                // gives null for a code with no member. An empty or missing value defaults to
                // LogOnType.Unknown for the logon type and EventType.Login for the event type.
                drUser[DBVariables.LogonType] = drUser[DBVariables.LogonType] != null && !string.IsNullOrEmpty(drUser[DBVariables.LogonType].ToString()) ? Enum.GetName(typeof(LogOnType), int.Parse(drUser[DBVariables.LogonType].ToString())) : LogOnType.Unknown.ToString();
                drUser[DBVariables.EventType] = drUser[DBVariables.EventType] != null && !string.IsNullOrEmpty(drUser[DBVariables.EventType].ToString()) ? Enum.GetName(typeof(EventType), int.Parse(drUser[DBVariables.EventType].ToString())) : EventType.Login.ToString();
            }

            // Copies the schema, including the added name columns, so that ImportRow can match
            // every column by name.
            foreach (DataColumn c in logon.Columns)
            {
                DT2.Columns.Add(c.ColumnName, c.DataType);
            }

            foreach (DataRow row in logon.Select(where))
            {
                DT2.ImportRow(row);
            }

            // The logon type column is renamed before the ID columns are dropped, so the file
            // result exposes it as LogonTypeValue.
            DT2.Columns[DBVariables.LogonType].ColumnName = DBVariables.LogonTypeValue;
            DT2.Columns.Remove(DBVariables.UserID);
            DT2.Columns.Remove(DBVariables.ComputerID);
            DT2.Columns.Remove(DBVariables.DCID);

            return DT2;
        }

        /// <summary>
        /// The inner query joins event rows to the user, workstation, controller, logon type
        /// mapping, event type mapping and domain tables, and keeps only logon type IDs 2, 3, 5 and
        /// 7. The outer WHERE limits rows to the named domain. Each filter is then appended with a
        /// leading " and ", relying on that outer WHERE already being present.
        /// </summary>
        public static DataTable GetLogonDataFromDB(string domainName, ReportFilter reportFilter, DateTime? startTime, DateTime? endTime, Object filterItem, out string message)
        {
            DataTable logon = new DataTable("User");
            // Get dc id list
            List<int> dcIdList = DomainAndControllerManager.GetDcListIDToDomain(domainName, out message).Values.ToList();
            // The domain name is placed in a quoted literal after doubling its single quotes; the
            // table and column names come from DBVariables.
            string query = string.Format(@"SELECT {1},{3},{5},{6},{7},{8} FROM (SELECT {9}.{0},{10}.{1},{9}.{2},{11}.{3},{9}.{4},{12}.{5},{20}.{22},{13}.{15},{9}.{8},{16}.{17}
                  FROM {9} inner join {10} on {10}.{0} = {9}.{0}
                  inner join {11} on {11}.{2} = {9}.{2}
                  inner join {12} on {12}.{4} = {9}.{4}
                  inner join {13} on {13}.{14} = {9}.{7}
                  inner join {20} on {20}.{21} = {9}.{6}
                  inner join {16} on {16}.{19} = {12}.{19}
                  where {13}.{14} In(2,3,5,7)) AS LogonData
                  where {17} = '{18}'", DBVariables.UserID, DBVariables.UserName, DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.DCID, DBVariables.DCName, DBVariables.EventType, DBVariables.LogonType, DBVariables.LogTime, DBVariables.LogonoffTable, DBVariables.UserMappingTable, DBVariables.WorkstationMappingTable, DBVariables.DomainControllerTable, DBVariables.LogonTypeMappingTable, DBVariables.LogonTypeId, DBVariables.LogonTypeValue, DBVariables.DomainTable, DBVariables.DomainName, EscapeSqlValue(domainName), DBVariables.DomainID, DBVariables.EventTypeMappingTable, DBVariables.EventTypeId, DBVariables.EventTypeValue);
            try
            {
                switch (reportFilter)
                {
                    case ReportFilter.All:
                        {
                            // Restricts rows to the domain's controller IDs, for example " and
                            // DCID In (4,9)".
                            query += string.Format("  and {0} In ({1})", DBVariables.DCID, string.Join(",", dcIdList));
                        }
                        break;
                    case ReportFilter.DomainController:
                        {
                            if (filterItem != null)
                            {
                                // filterItem must be an int[] of controller IDs; when it is null
                                // no controller restriction is added.
                                query += string.Format("  and {0} In ({1}) ", DBVariables.DCID, string.Join(",", (int[])filterItem));
                            }
                        }
                        break;
                    case ReportFilter.User:
                        {
                            // The parenthesis opens on the first account and closes after the
                            // loop. Trace for "acct1;acct2" with IDs 5 and 8: " and(UserID=5 OR
                            // UserName='acct1' OR UserID=8 OR UserName='acct2' OR UserName = '')".
                            if (filterItem != null)
                            {
                                char[] spliter = { ';' };
                                int flag = 0;
                                foreach (string account in filterItem.ToString().Split(spliter,
                                                                                     StringSplitOptions.
                                                                                         RemoveEmptyEntries))
                                {
                                    int userId = 0;
                                    UserMappingManager.CheckValidUser(account, domainName, out userId, out message);
                                    query +=
                                        flag == 0
                                            ? string.Format(" and({0}={1} OR {2}='{3}'",
                                                            DBVariables.UserID, userId, DBVariables.UserName, EscapeSqlValue(account))
                                            : string.Format(" OR {0}={1} OR {2}='{3}'",
                                                            DBVariables.UserID, userId, DBVariables.UserName, EscapeSqlValue(account));
                                    ++flag;
                                }
                                // The closing term also keeps rows whose UserName is empty, and it
                                // is only added when a clause was opened.
                                if (flag > 0)
                                {
                                    query += string.Format(" OR {0} = '')", DBVariables.UserName);
                                }
                            }
                        }
                        break;
                    case ReportFilter.Workstation:
                        {
                            // Only the resolved IDs are used here, not the name forms. The array
                            // is sized from the same split as the loop, so count never goes past
                            // its end.
                            if (filterItem != null)
                            {
                                char[] spliter = { ';' };
                                int count = 0;
                                int[] computers = new int[filterItem.ToString().Split(spliter, StringSplitOptions.RemoveEmptyEntries).Length];
                                foreach (string computer in filterItem.ToString().Split(spliter, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    int computerId = 0;
                                    string domainUserName = "";
                                    string domainAlias = "";
                                    WorkStationMappingManager.CheckValidComputer(computer, domainName, out computerId,
                                                                                 out domainUserName, out domainAlias,
                                                                                 out message);

                                    computers[count] = computerId;
                                    ++count;
                                }
                                // Length is greater than 0 exactly when the list had at least one
                                // non-empty entry.
                                if (computers.Length > 0)
                                {
                                    query += string.Format("  and {0} In ({1})", DBVariables.ComputerID, string.Join(",", computers));

                                }
                            }
                        }
                        break;
                }
                // The bounds travel as @StartDate and @EndDate parameters through
                // GetDatabetweenDate rather than being spliced into the text, and they are used
                // exactly as given, with no end-of-day adjustment.
                if (startTime != null && endTime != null)
                {
                    query += string.Format(" and {0} >= @StartDate and {0} <= @EndDate", DBVariables.LogTime);
                    logon = DbUtil.GetDatabetweenDate(query, startTime.Value, endTime.Value, out message);
                }
                else
                {
                    logon = DbUtil.GetDataTable(query, out message);
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return logon;
        }

        /// <summary>
        /// Chooses the file or database implementation from the edition. Exceptions from either
        /// path land in message, and the empty "User" table is returned if none was assigned.
        /// </summary>
        public static DataTable GetLogonData(string domainName, ReportFilter reportFilter, DateTime? startTime, DateTime? endTime, Object filterItem, out string message)
        {
            DataTable logon = new DataTable("User");
            try
            {
                if (DbUtil.DatabaseInstance.Edition == DBVariables.DatabaseTypeFile)
                {
                    logon = GetLogonDataFromFile(domainName, reportFilter, startTime, endTime, filterItem, out message);
                }
                else
                {
                    logon = GetLogonDataFromDB(domainName, reportFilter, startTime, endTime, filterItem, out message);
                }


            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return logon;
        }

        /// <summary>
        /// Copies every row of the logon file into the database table, using the IDs stored in the
        /// file without remapping them. If the file is absent nothing happens and message stays
        /// empty. A failing insert does not stop the loop, and only the last insert's message
        /// survives. An exception ends the copy part way, and rows already inserted stay in the
        /// database.
        /// </summary>
        public static void InsertDataFromFile(out string message)
        {
            message = string.Empty;
            try
            {
                if (File.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, DBVariables.LogonTimeFilename)))
                {
                    DataTable DT = DbUtil.GetDataFromFile(DBVariables.LogonTimeFilename, out message);
                    foreach (DataRow dr in DT.Rows)
                    {
                        // Uses the same keys as InsertLogonDetail, with each value taken from the
                        // file row through ToString.
                        Dictionary<string, string> keyValueData = new Dictionary<string, string>
                                                                  {
                                                                      {
                                                                          DBVariables.TableName,
                                                                          DBVariables.LogonoffTable
                                                                      },
                                                                      {
                                                                          DBVariables.UserID,
                                                                          dr[DBVariables.UserID].ToString()
                                                                      },
                                                                      {
                                                                          DBVariables.ComputerID,
                                                                          dr[DBVariables.ComputerID].ToString()
                                                                      },
                                                                      {
                                                                          DBVariables.DCID,
                                                                          dr[DBVariables.DCID].ToString()
                                                                      },
                                                                      {
                                                                          DBVariables.LogonType,
                                                                          dr[DBVariables.LogonType].ToString()
                                                                      },
                                                                      {
                                                                          DBVariables.EventType,
                                                                          dr[DBVariables.EventType].ToString()
                                                                      },
                                                                      {
                                                                          DBVariables.LogTime,
                                                                          dr[DBVariables.LogTime].ToString()
                                                                      },
                                                                  };
                        // The insert result is not checked; the loop carries on with the next row.
                        DbUtil.InsertCommon(DBVariables.UserLogonoffTable, keyValueData, out message);

                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// In the file edition, the report is first built with the same filters and then searched
        /// in memory; the search overwrites any message from the report step. The database edition
        /// builds one query that holds both the search and the filters.
        /// </summary>
        public static DataTable SearchInLogonData(string domainName, ReportFilter reportFilter, Object filterItem, DateTime? startTime, DateTime? endTime, string column, string condition, string keyword, out string message)
        {
            DataTable logon = new DataTable("User");
            try
            {
                if (DbUtil.DatabaseInstance.Edition == DBVariables.DatabaseTypeFile)
                {
                    logon = SearchInLogonDataFromFile(GetLogonDataFromFile(domainName, reportFilter, startTime, endTime, filterItem, out message), column, condition, keyword, out message);
                }
                else
                {
                    logon = SearchInLogonDataFromDB(domainName, reportFilter, filterItem, startTime, endTime, column, condition, keyword, out message);
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return logon;
        }

        /// <summary>
        /// Keeps the rows of logonData that match keyword under condition, copying them into a
        /// table with the same schema. Case sensitivity comes from the mail content settings, read
        /// once per call. An unrecognised condition leaves isMatch false on every row, so the
        /// result is empty. On an exception the rows imported so far are returned, with the error
        /// in message.
        /// </summary>
        public static DataTable SearchInLogonDataFromFile(DataTable logonData, string column, string condition, string keyword, out string message)
        {
            DataTable logonDataTable = new DataTable("User");
            try
            {
                foreach (DataColumn c in logonData.Columns)
                {
                    logonDataTable.Columns.Add(c.ColumnName, c.DataType);
                }

                MailContentSettings mailContentSettings = MailContentSettings.GetObjectFromXmlString(LogonCommonMethods.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName)), out message);
                // A negated condition keeps a row only when no column has the keyword.
                bool negated = condition.ToLower() == "notcontains" || condition.ToLower() == "notequals";
                // For a positive condition, the first column that matches ends the scan and keeps
                // the row. For a negated condition, the scan ends at the first column that fails,
                // so a row is kept only if every scanned column passes. For example, notcontains
                // "x" over the cells "ab" and "xy": "ab" passes, "xy" fails and breaks, and the
                // row is dropped.
                foreach (DataRow dr in logonData.Rows)
                {
                    bool isMatch = false;
                    foreach (DataColumn col in logonData.Columns)
                    {
                        // This branch tests the current column. The else branch always tests the
                        // one column named by column, so with a specific column every iteration
                        // evaluates the same cell, and a column name that is not in the table
                        // throws.
                        if (column.Equals("All", StringComparison.InvariantCultureIgnoreCase) || keyword.Equals(col.ColumnName))
                        {
                            switch (condition.ToLower())
                            {
                                case "contains":
                                    {
                                        if (!mailContentSettings.CaseSensitiveSearch)
                                        {
                                            // Case-insensitive contains lowercases both sides with
                                            // the current culture. The other tests use invariant
                                            // comparisons and ignore case unless
                                            // CaseSensitiveSearch is set.
                                            isMatch = dr[col.ColumnName].ToString().ToLower().Contains(keyword.ToLower());
                                        }
                                        else
                                        {
                                            isMatch = dr[col.ColumnName].ToString().Contains(keyword);
                                        }
                                    }
                                    break;
                                case "endswith":
                                    isMatch = dr[col.ColumnName].ToString().EndsWith(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case "startswith":
                                    isMatch = dr[col.ColumnName].ToString().StartsWith(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case "is":
                                    isMatch = dr[col.ColumnName].ToString().Equals(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case "notcontains":
                                    {
                                        if (!mailContentSettings.CaseSensitiveSearch)
                                        {
                                            isMatch = !dr[col.ColumnName].ToString().ToLower().Contains(keyword.ToLower());
                                        }
                                        else
                                        {
                                            isMatch = !dr[col.ColumnName].ToString().Contains(keyword);
                                        }
                                    }
                                    break;
                                case "notequals":
                                    isMatch = !dr[col.ColumnName].ToString().Equals(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                            }
                        }
                        else
                        {
                            // Same six tests as above, but applied to the single column named by
                            // the caller.
                            switch (condition.ToLower())
                            {
                                case "contains":
                                    {
                                        if (!mailContentSettings.CaseSensitiveSearch)
                                        {
                                            isMatch = dr[column].ToString().ToLower().Contains(keyword.ToLower());
                                        }
                                        else
                                        {
                                            isMatch = dr[column].ToString().Contains(keyword);
                                        }
                                    }
                                    break;
                                case "endswith":
                                    isMatch = dr[column].ToString().EndsWith(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case "startswith":
                                    isMatch = dr[column].ToString().StartsWith(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case "is":
                                    isMatch = dr[column].ToString().Equals(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                                case "notcontains":
                                    {
                                        if (!mailContentSettings.CaseSensitiveSearch)
                                        {
                                            isMatch = !dr[column].ToString().ToLower().Contains(keyword.ToLower());
                                        }
                                        else
                                        {
                                            isMatch = !dr[column].ToString().Contains(keyword);
                                        }
                                    }
                                    break;
                                case "notequals":
                                    isMatch = !dr[column].ToString().Equals(keyword, mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                                    break;
                            }
                        }
                        // A break happens on the first match for positive conditions and on the
                        // first failure for negated ones; otherwise the column scan goes on.
                        if (isMatch != negated)
                            break;
                    }
                    // isMatch holds the result of the last column tested, which is the one that
                    // decided whether the row is kept.
                    if (isMatch)
                        logonDataTable.ImportRow(dr);
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return logonDataTable;
        }

        /// <summary>
        /// Starts from the same domain-limited base query as GetLogonDataFromDB. It then appends
        /// the keyword clause, then the report filter, then the optional date parameters. Single
        /// quotes in the keyword are doubled, but a % or _ in it keeps its LIKE meaning.
        /// </summary>
        public static DataTable SearchInLogonDataFromDB(string domainName, ReportFilter reportFilter, Object filterItem, DateTime? startTime, DateTime? endTime, string column, string condition, string keyword, out string message)
        {
            DataTable logon = new DataTable("User");

            // Get dc id list
            List<int> dcIdList = DomainAndControllerManager.GetDcListIDToDomain(domainName, out message).Values.ToList();

            string query = string.Format(@"SELECT {1},{3},{5},{6},{7},{8} FROM (SELECT {9}.{0},{10}.{1},{9}.{2},{11}.{3},{9}.{4},{12}.{5},{20}.{22},{13}.{15},{9}.{8},{16}.{17}
                FROM {9} inner join {10} on {10}.{0} = {9}.{0}
                inner join {11} on {11}.{2} = {9}.{2}
                inner join {12} on {12}.{4} = {9}.{4}
                inner join {13} on {13}.{14} = {9}.{7}
                inner join {20} on {20}.{21} = {9}.{6}
                inner join {16} on {16}.{19} = {12}.{19}
                where {13}.{14} In(2,3,5,7)) AS LogonData
                where {17} = '{18}'", DBVariables.UserID, DBVariables.UserName, DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.DCID, DBVariables.DCName, DBVariables.EventType, DBVariables.LogonType, DBVariables.LogTime, DBVariables.LogonoffTable, DBVariables.UserMappingTable, DBVariables.WorkstationMappingTable, DBVariables.DomainControllerTable, DBVariables.LogonTypeMappingTable, DBVariables.LogonTypeId, DBVariables.LogonTypeValue, DBVariables.DomainTable, DBVariables.DomainName, EscapeSqlValue(domainName), DBVariables.DomainID, DBVariables.EventTypeMappingTable, DBVariables.EventTypeId, DBVariables.EventTypeValue);
            try
            {
                // biswhere is true for the three LIKE-based positive conditions and decides below
                // whether NULL columns are excluded or included.
                string searchCondition = "";
                bool biswhere = false;
                switch (condition.ToLower())
                {
                    case "contains":
                        // For example, keyword "ab" gives "like '%ab%'"; endswith gives "like
                        // '%ab'" and startswith gives "like 'ab%'".
                        searchCondition = string.Format("like '%{0}%'", EscapeSqlValue(keyword));
                        biswhere = true;
                        break;
                    case "endswith":
                        searchCondition = string.Format("like '%{0}'", EscapeSqlValue(keyword));
                        biswhere = true;
                        break;
                    case "startswith":
                        searchCondition = string.Format("like '{0}%'", EscapeSqlValue(keyword));
                        biswhere = true;
                        break;
                    case "is":
                        searchCondition = string.Format("= '{0}'", EscapeSqlValue(keyword));
                        biswhere = false;
                        break;
                    case "notcontains":
                        searchCondition = string.Format("not like '%{0}%'", EscapeSqlValue(keyword));
                        biswhere = false;
                        break;
                    case "notequals":
                        searchCondition = string.Format("<> '{0}'", EscapeSqlValue(keyword));
                        biswhere = false;
                        break;
                }
                // column chooses which result columns the condition is applied to; an unrecognised
                // condition leaves searchCondition empty.
                switch (column)
                {
                    case "All":
                        // Applies the condition to UserName, ComputerName, DCName and
                        // LogonTypeValue with OR, and also compares LogTime with the keyword
                        // parsed as a date. With "is" and "ab" this gives " and (UserName = 'ab'
                        // OR ComputerName = 'ab' OR DCName = 'ab' OR LogonTypeValue = 'ab' OR
                        // LogTime = '')", since a keyword that is not a date yields an empty
                        // string. notcontains also admits rows with a null ComputerName.
                        query += string.Format(" and ({0} {1} OR {2} {1} OR {3} {1} OR {5} {1}{4} OR {7} {6} '{8}')",
                                               DBVariables.UserName, searchCondition, DBVariables.ComputerName, DBVariables.DCName,
                                               biswhere ? "" : condition.ToLower() != "notcontains" ? "" : " OR ComputerName is null",
                                               DBVariables.LogonTypeValue,
                                               condition.ToLower() == "notcontains" || condition.ToLower() == "notequals" ? "<>" : "=",
                                               DBVariables.LogTime, GetLogonTime(keyword, out message));
                        break;
                    case "UserName":
                        // LIKE conditions add "AND NOT col is null" and the others add "OR col is
                        // null", so NULLs match exact and negated tests. For example, startswith
                        // "ab" gives " and (UserName like 'ab%' AND NOT UserName is null)".
                        query += string.Format(" and ({0} {1} {2} {0} is null)", column, searchCondition, biswhere ? "AND NOT" : "OR");
                        break;
                    case "ComputerName":
                        query += string.Format(" and ({0} {1} {2} {0} is null)", column, searchCondition, biswhere ? "AND NOT" : "OR");
                        break;
                    case "DCName":
                        query += string.Format(" and ({0} {1} {2} {0} is null)", column, searchCondition, biswhere ? "AND NOT" : "OR");
                        break;
                    case "LogonType":
                        // A LogonType search is applied to the LogonTypeValue text column from the
                        // mapping table.
                        query += string.Format(" and ({0} {1} {2} {0} is null)", DBVariables.LogonTypeValue, searchCondition, biswhere ? "AND NOT" : "OR");
                        break;
                    // The keyword is parsed as a date and compared for exact equality in invariant
                    // format; the chosen condition is not used here.
                    case "LogTime":
                        {
                            string date = GetLogonTime(keyword, out message);
                            query += string.Format(" and {0} = '{1}'", column, date);
                        }
                        break;
                    default:
                        // Any other column name is bracket-quoted, so it is taken as one
                        // identifier.
                        query += string.Format(" and ({0} {1} {2} {0} is null)", QuoteSqlIdentifier(column), searchCondition, biswhere ? "AND NOT" : "OR");
                        break;
                }

                switch (reportFilter)
                {
                    case ReportFilter.All:
                        {
                            query += string.Format("  and {0} In ({1})", DBVariables.DCID, string.Join(",", dcIdList));
                        }
                        break;
                    case ReportFilter.DomainController:
                        {
                            if (filterItem != null)
                            {
                                query += string.Format("  and {0} In ({1}) ", DBVariables.DCID, string.Join(",", (int[])filterItem));
                            }
                        }
                        break;
                    case ReportFilter.User:
                        {
                            // Matches by resolved user ID only, and also keeps rows whose UserID
                            // is null or empty. For IDs 5 and 8 this gives " and (UserID In (5,8)
                            // OR UserID is null OR UserID = '')".
                            if (filterItem != null)
                            {
                                char[] spliter = { ';' };
                                int count = 0;
                                int[] users = new int[filterItem.ToString().Split(spliter, StringSplitOptions.RemoveEmptyEntries).Length];
                                foreach (string user in filterItem.ToString().Split(spliter, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    int userId = 0;
                                    UserMappingManager.CheckValidUser(user, domainName, out userId, out message);
                                    users[count] = userId;
                                    ++count;
                                }
                                if (users.Length > 0)
                                {
                                    query += string.Format(" and ({0} In ({1}) OR {0} is null OR {0} = '')",
                                                           DBVariables.UserID, string.Join(",", users));
                                }
                            }
                        }
                        break;
                    case ReportFilter.Workstation:
                        {
                            // Each computer matches by ID or by either name form. The parenthesis
                            // opens with the first computer and is closed below only if one was
                            // added.
                            if (filterItem != null)
                            {
                                char[] spliter = { ';' };
                                int count = 0;
                                foreach (string computer in filterItem.ToString().Split(spliter, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    int computerId = 0;
                                    string domainUserName = "";
                                    string domainAlias = "";
                                    WorkStationMappingManager.CheckValidComputer(computer, domainName, out computerId,
                                                                                 out domainUserName, out domainAlias,
                                                                                 out message);
                                    query +=
                                        count == 0
                                            ? string.Format(" and ({0}={1} OR {2}='{3}' OR {2}='{4}'",
                                                            DBVariables.ComputerID, computerId, DBVariables.ComputerName,
                                                            EscapeSqlValue(domainUserName), EscapeSqlValue(domainAlias))
                                            : string.Format(" OR {0}={1} OR {2}='{3}' OR {2}='{4}'",
                                                            DBVariables.ComputerID, computerId, DBVariables.ComputerName,
                                                            EscapeSqlValue(domainUserName), EscapeSqlValue(domainAlias));
                                    ++count;
                                }
                                if (count > 0)
                                {
                                    query += ")";
                                }
                            }
                        }
                        break;
                }
                // As in GetLogonDataFromDB, the range is applied only when both bounds are present
                // and is passed as parameters.
                if (startTime != null && endTime != null)
                {
                    query += string.Format(" and {0} >= @StartDate and {0} <= @EndDate", DBVariables.LogTime);
                    logon = DbUtil.GetDatabetweenDate(query, startTime.Value, endTime.Value, out message);
                }
                else
                {
                    logon = DbUtil.GetDataTable(query, out message);
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return logon;
        }

        /// <summary>
        /// Returns, as text, the numeric code of the first LogOnType name that satisfies the
        /// condition against the keyword. Names are checked in Enum.GetNames order, which is sorted
        /// by value. The result is empty when no name satisfies the condition or the condition is
        /// not recognised. The settings file is read on every call to decide case sensitivity.
        /// </summary>
        private static string GetLogonType(object condition, object keyword, out string message)
        {
            string searchKeyword = "";
            bool isMatch = false;
            string[] logontypeArray = Enum.GetNames(typeof(LogOnType));
            MailContentSettings mailContentSettings = MailContentSettings.GetObjectFromXmlString(LogonCommonMethods.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName)), out message);
            switch (condition.ToString().ToLower())
            {
                case "contains":
                    {
                        if (!mailContentSettings.CaseSensitiveSearch)
                        {
                            foreach (string data in logontypeArray)
                            {
                                // "== true ? true : isMatch" keeps isMatch true once it is set,
                                // though the loop already breaks at the first match.
                                isMatch = data.ToString().ToLower().Contains(keyword.ToString().ToLower()) == true ? true : isMatch;
                                if (isMatch)
                                {
                                    searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (string data in logontypeArray)
                            {
                                isMatch = data.ToString().Contains(keyword.ToString()) == true ? true : isMatch;
                                if (isMatch)
                                {
                                    searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case "endswith":
                    {
                        foreach (string data in logontypeArray)
                        {
                            isMatch = data.EndsWith(keyword.ToString(), mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase) == true ? true : isMatch;
                            if (isMatch)
                            {
                                searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                break;
                            }
                        }
                    }
                    break;
                case "startswith":
                    {
                        foreach (string data in logontypeArray)
                        {
                            isMatch = data.StartsWith(keyword.ToString(), mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase) == true ? true : isMatch;
                            if (isMatch)
                            {
                                searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                break;
                            }
                        }
                    }
                    break;
                case "is":
                    {
                        foreach (string data in logontypeArray)
                        {
                            isMatch = data.Equals(keyword.ToString(), mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase) == true ? true : isMatch;
                            if (isMatch)
                            {
                                searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                break;
                            }
                        }
                    }
                    break;
                case "notcontains":
                    {
                        foreach (string data in logontypeArray)
                        {
                            // For notcontains and notequals, the first name that does not contain
                            // or equal the keyword is the one whose code is returned.
                            isMatch = !mailContentSettings.CaseSensitiveSearch
                                          ? !data.ToLower().Contains(keyword.ToString().ToLower())
                                          : !data.Contains(keyword.ToString());
                            if (isMatch)
                            {
                                searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                break;
                            }
                        }
                    }
                    break;
                case "notequals":
                    {
                        foreach (string data in logontypeArray)
                        {
                            isMatch = !data.Equals(keyword.ToString(), mailContentSettings.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);
                            if (isMatch)
                            {
                                searchKeyword = ((int)Enum.Parse(typeof(LogOnType), data)).ToString();
                                break;
                            }
                        }
                    }
                    break;
            }
            return searchKeyword;
        }

        /// <summary>
        /// Parses keyword with the current culture and returns it in invariant format, or an empty
        /// string if parsing fails, with the error in message. On success message is empty. A null
        /// keyword also ends up as an empty string, because its exception is caught.
        /// </summary>
        public static string GetLogonTime(string keyword, out string message)
        {
            string strDateString = string.Empty;
            message = strDateString;
            try
            {
                DateTime date = DateTime.Parse(keyword);
                strDateString = date.ToString(CultureInfo.InvariantCulture);
            }
            
            catch (Exception e)
            {
                message = e.Message;
            }
            return strDateString;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example it's
        /// becomes it''s. Null stays null, and string.Format renders it as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string QuoteSqlIdentifier(string name)
        {
            // Wraps the name in brackets and doubles any ], so "a]b" becomes "[a]]b]"; a null name
            // gives "[]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        #endregion Methods
    }
}
