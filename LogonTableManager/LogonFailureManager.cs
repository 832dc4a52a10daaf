/*
 * Records logon failure events and returns them as report tables, working against either a
 * file-backed store or a SQL database depending on DbUtil.DatabaseInstance.Edition. On insert, the
 * raw status and substatus are turned into a status key and error text, the status, user and
 * workstation are registered through the mapping managers, and then their ids are looked up and
 * written as one row. On read, the file path loads every stored row, swaps ids for names in memory
 * and filters with a DataTable.Select expression, while the database path builds one joined SQL
 * query and appends filter clauses to it. Searches reuse these paths: the database variant adds a
 * keyword clause to the query, and the file variant scans the already filtered report table in
 * memory. Failures are reported through the out message parameter, and the return value is left as
 * false or an empty table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.IO;
using DBManager;
using LogonCommonLibrary;
using System.Runtime.CompilerServices;

namespace LogonTableManager
{
    /// <summary>
    /// Stateless static helpers only; the sole shared data they read are the static maps on
    /// LogonCommonMembers and ErrorMappingManager.StatusValue and the mapping managers' lookups.
    /// </summary>
    public class LogonFailureManager
    {
        /// <summary>
        /// The three Insert calls (status, user, workstation) run before the dictionary
        /// initializer, whose entries call the matching GetUserID, GetComputerID and
        /// GetDomainControllerID lookups. The workstation lookup uses the name InsertWorkStation
        /// hands back in workStation, not computername. Every call overwrites message, so only the
        /// last call's text is left. The method returns InsertCommon's result, or false if anything
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InsertLogonFailureDetail(string username, string userSID, string domainName, string dcName, DateTime logTime, string error, string status, string substatus, string computername, string logonType, out string message)
        {
            message = string.Empty;
            try
            {
                Dictionary<string, string> tableValues;
                string statusVal;
                string errorVal = "";
                // statusVal is the key built by GetStatusCodeText and errorVal is its text. For
                // example, with status S1 and substatus S2 both mapped, the key is S1S2. The pair
                // is registered before the row that refers to the key is written.
                statusVal = GetStatusCodeText(status, substatus, out errorVal, out message);
                ErrorMappingManager.InsertStatus(statusVal, errorVal, out message);

                string workStation = string.Empty;
                int domainId;
                // domainId is needed for both the workstation insert and the later GetComputerID
                // lookup, so it is fetched first.
                domainId = DomainAndControllerManager.GetDomainID(domainName, out message);

                UserMappingManager.InsertUser(domainName, username, userSID, out message);

                WorkStationMappingManager.InsertWorkStation(computername, dcName, domainId, out workStation, out message);

                // The row stores ids rather than names, and the readers turn them back into names.
                // userSID is trimmed here, so a null SID throws and the catch returns false.
                // LogTime is written with the invariant culture so the stored text does not depend
                // on the machine's regional settings. logonType is stored as given, and the file
                // reader later parses it as an int.
                tableValues = new Dictionary<string, string>
                {
                    {DBVariables.TableName, DBVariables.LogonFaliureTable},
                    {DBVariables.UserID, UserMappingManager.GetUserID((userSID.Trim()), username, domainName, out message).ToString()},
                    {DBVariables.ComputerID, WorkStationMappingManager.GetComputerID(workStation, domainId, out message).ToString()},
                    {DBVariables.DCID, DomainAndControllerManager.GetDomainControllerID(domainName, dcName, out message).ToString()},
                    {DBVariables.Status, statusVal},
                    {DBVariables.Error, error},
                    {DBVariables.LogTime, logTime.ToString(CultureInfo.InvariantCulture)},
                    {DBVariables.LogonType, logonType}
                };

                // The table name travels inside tableValues under DBVariables.TableName, and the
                // file name is passed separately. InsertCommon's bool becomes the result.
                bool boolStatus = DBManager.DbUtil.InsertCommon(DBVariables.LogonFailureFilename, tableValues, out message);

                return boolStatus;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            // This is reached only after an exception; message then holds the exception text.
            return false;

        }

        /// <summary>
        /// Loads every stored failure row, then builds a DataTable.Select filter string from the
        /// report filter, the domain's controllers and the date window. It adds UserName,
        /// ComputerName and DCName columns, fills them from the id-to-name maps and rewrites
        /// LogonType and Status to readable text. Only then does it run the filter, so the filter
        /// may name those added columns. The matching rows are copied into a fresh table, two
        /// columns are renamed and the id columns are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable GetLogonFailureDataFromFile(object domainName, ReportFilter reportFilter, DateTime? startTime, DateTime? endTime, object filterItem, out string message)
        {
            string strFilter = string.Empty;
            int filterIndex = 0;
            // This table receives the selected rows and is what the method returns.
            DataTable logonSuccessTable = new DataTable("LogonFailure");
            // Only the ids, which are the dictionary's values, are kept; the key side of
            // GetDcListIDToDomain is not used here.
            List<int> domainControllerIds = (DomainAndControllerManager.GetDcListIDToDomain((string)domainName, out message).Values).ToList();
            // These three maps turn stored ids into display names when the rows are decorated
            // below.
            Dictionary<int, string> users = UserMappingManager.GetAllUserWithId(out message);
            Dictionary<int, string> workstations = WorkStationMappingManager.GetAllComputerWithId(out message);
            Dictionary<int, string> domaincontrollers = DomainAndControllerManager.GetAllDomainControllerWithId(out message);
            // All rows come back unfiltered; any narrowing happens later in Select.
            DataTable logonFailure = DBManager.DbUtil.GetDataFromFile(DBVariables.LogonFailureFilename, out message);
            switch (reportFilter)
            {
                case ReportFilter.All:
                    {
                        foreach (int domControlId in domainControllerIds)
                        {
                            // Ids 4 and 7 give {DCID}='4' or {DCID}='7', with the operator added
                            // only from the second id on. An empty id list leaves strFilter empty,
                            // and Select then applies no controller condition.
                            strFilter += string.Format((filterIndex == 0 ? "{0}='{1}'" : " or {0}='{1}'"), DBVariables.DCID, domControlId);
                            filterIndex++;
                        }
                        break;
                    }
                case ReportFilter.DomainController:
                    {
                        // Under this filter, filterItem has to be an int array; any other type
                        // throws, and the catch in GetLogonFailureData returns an empty table.
                        foreach (int domControlId in (int[])filterItem)
                        {
                            strFilter += string.Format((filterIndex == 0 ? "{0}='{1}'" : " or {0}='{1}'"), DBVariables.DCID, domControlId);
                            filterIndex++;
                        }
                        break;
                    }
                case ReportFilter.User:
                    {
                        // filterItem is a semicolon-separated list, and empty entries are dropped,
                        // so "u1;;u2" yields two names. Each name is turned into the id that
                        // CheckValidUser writes out for this domain.
                        foreach (string roamingUser in filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            int userId = 0;
                            UserMappingManager.CheckValidUser(roamingUser, (string)domainName, out userId, out message);
                            // Here the separator is chosen by testing whether strFilter is still
                            // empty, rather than by using a counter.
                            strFilter += (string.IsNullOrEmpty(strFilter)) ? string.Format("{0}='{1}'", DBVariables.UserID, userId) : string.Format(" or {0}='{1}'", DBVariables.UserID, userId);
                        }
                        break;
                    }
                case ReportFilter.Workstation:
                    {
                        foreach (string computerName in filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string strName = "";
                            string strDomain = "";
                            int compUID = 0;
                            WorkStationMappingManager.CheckValidComputer(computerName, (string)domainName, out compUID, out strName, out strDomain, out message);

                            // Each name matches a row by its workstation id or by the ComputerName
                            // column, compared against both the name and the domain string that
                            // CheckValidComputer returns. ComputerName is added to the table
                            // further down, before Select runs.
                            strFilter += (string.IsNullOrEmpty(strFilter))?string.Format("{0}='{1}' or {2}='{3}' or {2}='{4}'", DBVariables.ComputerID, compUID, DBVariables.ComputerName, strName, strDomain): 
                                string.Format(" or {0}='{1}' or {2}='{3}' or {2}='{4}'", DBVariables.ComputerID, compUID, DBVariables.ComputerName, strName, strDomain) ;

                        }
                        // Once at least one name is given, rows stored with ComputerID 0 also
                        // pass. This clause is appended without parentheses, but later steps wrap
                        // the whole string before adding anything with and.
                        if ((filterItem.ToString()).Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Length > 0)
                            strFilter += " or " + DBVariables.ComputerID + " = '0'";
                        break;
                    }
            }
            // The window is applied only when both bounds are present; if only one is given, no
            // date condition is added. Start is the start day at midnight and end is the end day
            // at 23:55. For example, a start on day D and an end on day E keep rows from D 00:00
            // to E 23:55.
            if ((startTime.HasValue) && (endTime.HasValue))
            {
                // Convert(..., 'System.DateTime') parses the stored LogTime text, and #...# is the
                // date literal syntax of DataColumn expressions. Both literals are formatted with
                // the invariant culture, as on insert.
                strFilter = (string.IsNullOrEmpty(strFilter) ? "" : "(" + strFilter + ") and ") + string.Format("Convert({0}, 'System.DateTime')<=#{1}# and Convert({0}, 'System.DateTime')>=#{2}#", DBVariables.LogTime, endTime.Value.Date.AddHours(23).AddMinutes(55).ToString(CultureInfo.InvariantCulture), startTime.Value.Date.ToString(CultureInfo.InvariantCulture));
            }
            {
                // The All and DomainController filters already limit rows by controller id. The
                // User and Workstation filters also get an and-ed condition that keeps the rows to
                // this domain's controllers. filterIndex is reset because the switch above may
                // have advanced it.
                if (reportFilter != ReportFilter.All && reportFilter != ReportFilter.DomainController)
                {
                    filterIndex = 0;
                    string filter = "";
                    foreach (int domControlId in domainControllerIds)
                    {
                        filter += string.Format((filterIndex == 0 ? "{0}='{1}'" : " or {0}='{1}'"), DBVariables.DCID, domControlId);
                        filterIndex++;
                    }
                    // For example, a user filter A or B with controllers 4 and 7 becomes (A or B)
                    // and ({DCID}='4' or {DCID}='7'). A date window added earlier ends up inside
                    // the first parentheses with the user condition.
                    strFilter = (string.IsNullOrEmpty(strFilter) ? "" : "(" + strFilter + ") and ") + "(" + filter + ")";
                }
                // These columns must exist before the name fill below and before Select, because
                // the Workstation filter refers to ComputerName.
                logonFailure.Columns.Add(DBVariables.UserName);
                logonFailure.Columns.Add(DBVariables.ComputerName);
                logonFailure.Columns.Add(DBVariables.DCName);
                foreach (DataRow row in logonFailure.Rows)
                {
                    // ComputerID 0 means no workstation and gives an empty name. A nonzero id
                    // missing from workstations throws KeyNotFoundException, which ends the whole
                    // read.
                    row[DBVariables.ComputerName] = (int.Parse(row[DBVariables.ComputerID].ToString()) == 0) ? "" : workstations[int.Parse(row[DBVariables.ComputerID].ToString())];
                    // Unlike the computer and controller lookups, an unknown user id is tolerated
                    // here and gives an empty name.
                    row[DBVariables.UserName] = users.ContainsKey(int.Parse(row[DBVariables.UserID].ToString())) ? users[int.Parse(row[DBVariables.UserID].ToString())] : "";
                    // As with computers, DCID 0 gives an empty name, and an unknown nonzero id
                    // throws.
                    row[DBVariables.DCName] = (int.Parse(row[DBVariables.DCID].ToString()) == 0) ? "" : domaincontrollers[int.Parse(row[DBVariables.DCID].ToString())];
                    // The stored number is replaced with its LogOnType member name; Enum.GetName
                    // returns null for a number that has no member.
                    row[DBVariables.LogonType] = Enum.GetName(typeof(LogOnType), int.Parse(row[DBVariables.LogonType].ToString()));
                    // The stored status key is replaced with its mapped text, and "Unknown" is
                    // used when the map is null or lacks the key.
                    row[DBVariables.Status] = ((ErrorMappingManager.StatusValue != null) && ErrorMappingManager.StatusValue.ContainsKey(row[DBVariables.Status].ToString()) ? ErrorMappingManager.StatusValue[row[DBVariables.Status].ToString()] : "Unknown");
                }
                // The schema is copied after decoration, so the target has the added name columns
                // with the same types.
                foreach (DataColumn column in logonFailure.Columns)
                {
                    logonSuccessTable.Columns.Add(column.ColumnName, column.DataType);
                }
                // Select runs against the decorated rows, and ImportRow copies each match into the
                // output table.
                foreach (DataRow row in logonFailure.Select(strFilter))
                {
                    logonSuccessTable.ImportRow(row);
                }
                // These renames give the two columns the LogonTypeValue and StatusValue names that
                // the database query also selects.
                logonSuccessTable.Columns[DBVariables.LogonType].ColumnName = DBVariables.LogonTypeValue;
                logonSuccessTable.Columns[DBVariables.Status].ColumnName = DBVariables.StatusValue;
                // The id columns are dropped because the name columns added above now carry that
                // information.
                logonSuccessTable.Columns.Remove(DBVariables.UserID);
                logonSuccessTable.Columns.Remove(DBVariables.ComputerID);
                logonSuccessTable.Columns.Remove(DBVariables.DCID);
                return logonSuccessTable;
            }
        }

        /// <summary>
        /// Builds one SQL query that joins the failure table to the user, workstation, domain
        /// controller, status, logon type and domain tables, wrapped as the derived table
        /// LogonFailureData and limited to one domain name. Report filter and date clauses are
        /// appended after that where clause, so they may name any inner column, ids included, even
        /// though only seven columns are returned. The date bounds are passed to GetDatabetweenDate
        /// rather than formatted into the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable GetLogonFailureDataFromDB(object domainName, ReportFilter reportFilter, DateTime? startTime, DateTime? endTime, object filterItem, out string message)
        {
            // If execution throws, this empty table is what the caller gets back.
            DataTable result = new DataTable("LogonFailure");
            // This call sits outside the try, so its exceptions reach the catch in
            // GetLogonFailureData.
            List<int> domainControllerIds = (DomainAndControllerManager.GetDcListIDToDomain((string)domainName, out message).Values).ToList();
            // Placeholders {10} to {17} and {21} are table names, and the rest are column names.
            // {24} joins controllers to their domain. The outer select returns UserName,
            // ComputerName, DCName, LogonTypeValue, LogTime, StatusValue and Error. Inner joins
            // keep only failure rows that have a match in every mapped table. The domain name is
            // embedded as text after EscapeSqlValue doubles its quotes.
            string query = string.Format(@"select {1},{3},{5},{19},{8},{15},{20} from (select {10}.{0},{11}.{1},{10}.{2},{12}.{3},{10}.{4},{13}.{5},{17}.{19},{10}.{8},{14}.{15},{10}.{20},{21}.{22} from {10}
inner join {11} on {11}.{0} = {10}.{0}
inner join {12} on {12}.{2} = {10}.{2}
inner join {13} on {10}.{4} = {13}.{4}
inner join {14} on {10}.{9} = {14}.{16}
inner join {17} on {17}.{18} = {10}.{7}
inner join {21}  on {21}.{24} = {13}.{24}) as LogonFailureData where {22}='{23}'", DBVariables.UserID, DBVariables.UserName, DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.DCID, DBVariables.DCName, DBVariables.EventType, DBVariables.LogonType, DBVariables.LogTime, DBVariables.Status, DBVariables.LogonFaliureTable, DBVariables.UserMappingTable, DBVariables.WorkstationMappingTable, DBVariables.DomainControllerTable, DBVariables.StatusMappingTable, DBVariables.StatusValue, DBVariables.StatusId, DBVariables.LogonTypeMappingTable, DBVariables.LogonTypeId, DBVariables.LogonTypeValue, DBVariables.Error, DBVariables.DomainTable, DBVariables.DomainName, EscapeSqlValue(domainName), DBVariables.DomainID);
            try
            {
                switch (reportFilter)
                {
                    case ReportFilter.All:
                        // This produces {DCID} in (4,7) for this domain's controllers.
                        query += string.Format(" and {0} in ({1})", DBVariables.DCID, string.Join(",", domainControllerIds));
                        break;
                    case ReportFilter.DomainController:
                        {
                            int filterIndex = 0;
                            // The parenthesis opens with the first id and closes only if an id was
                            // added, so a null or empty array leaves the query unfiltered by
                            // controller.
                            if (filterItem != null)
                                foreach (int domControlId in (int[])filterItem)
                                {
                                    query += string.Format((filterIndex == 0 ? " and ({0}='{1}'" : " or {0}='{1}'"), DBVariables.DCID, domControlId);
                                    filterIndex++;
                                }
                            if (filterIndex > 0)
                                query += ")";
                            break;
                        }
                    case ReportFilter.User:
                        {
                            if (filterItem != null)
                            {
                                int filterIndex = 0;
                                // The array is sized to the number of non-empty names, and each
                                // slot holds that name's id in order. For example, "u1;u2" gives
                                // two entries and an in-list with two ids.
                                int[] validusers = new int[filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Length];
                                foreach (string userName in filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    int userId = 0;
                                    UserMappingManager.CheckValidUser(userName, (string)domainName, out userId, out message);
                                    validusers[filterIndex] = userId;
                                    filterIndex++;
                                }
                                // A filterItem made only of separators gives a zero-length array,
                                // and then no user clause is added.
                                if (validusers.Length > 0)
                                    query += string.Format(" and {0} in ({1})", DBVariables.UserID, string.Join(",", validusers));
                            }
                            break;
                        }
                    case ReportFilter.Workstation:
                        {
                            if (filterItem != null)
                            {
                                int filterIndex = 0;
                                foreach (string computerName in filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    int compId = 0;
                                    string workStationName = "";
                                    string domName = "";
                                    WorkStationMappingManager.CheckValidComputer(computerName, (string)domainName, out compId, out workStationName, out domName, out message);
                                    // The ids are integers. The workstation name and domain text
                                    // are quote-escaped because they are embedded in the SQL.
                                    query += (filterIndex == 0 ? string.Format(" and ({0}='{1}' or {2}='{3}' or {2}='{4}'", DBVariables.ComputerID, compId, DBVariables.ComputerName, EscapeSqlValue(workStationName), EscapeSqlValue(domName)) : string.Format(" or {0}='{1}' or {2}='{3}' or {2}='{4}'", DBVariables.ComputerID, compId, DBVariables.ComputerName, EscapeSqlValue(workStationName), EscapeSqlValue(domName)));
                                    filterIndex++;
                                }
                                // The closing parenthesis is added together with the ComputerID 0
                                // alternative, balancing the one opened at the first name.
                                if (filterIndex > 0)
                                    query += " or " + DBVariables.ComputerID + " = '0' )";
                            }
                            break;
                        }
                }

                // Both bounds are required; otherwise the query runs without a date condition.
                // Here the bounds are compared directly, with none of the day rounding the file
                // path applies.
                if ((startTime.HasValue) && (endTime.HasValue))
                {
                    query = query + string.Format(" and ({0}<=@EndDate and {0}>=@StartDate)", DBVariables.LogTime);
                    // GetDatabetweenDate receives the query text along with both date values for
                    // the @EndDate and @StartDate placeholders.
                    result = DBManager.DbUtil.GetDatabetweenDate(query, startTime.Value, endTime.Value, out message);
                }
                else
                {
                    result = DBManager.DbUtil.GetDataTable(query, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            // After an error this is still the empty table created above, and message carries the
            // exception text.
            return result;

        }

        /// <summary>
        /// Picks the file or the database implementation from the configured edition. Any
        /// exception, including an invalid cast of filterItem, is turned into message plus an empty
        /// "LogonFailure" table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetLogonFailureData(string domainName, ReportFilter reportFilter, DateTime? startTime, DateTime? endTime, object filterItem, out string message)
        {
            DataTable result = new DataTable("LogonFailure");
            try
            {
                if ((DBManager.DbUtil.DatabaseInstance.Edition == DBVariables.DatabaseTypeFile))
                {
                    result = GetLogonFailureDataFromFile(domainName, reportFilter, startTime, endTime, filterItem, out message);
                }
                else
                {
                    result = GetLogonFailureDataFromDB(domainName, reportFilter, startTime, endTime, filterItem, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Copies every row of the failure file, when the file exists in the config directory,
        /// through InsertCommon one row at a time. The stored ids, status key, time text and logon
        /// type number are passed through as stored, with no mapping lookups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertDataFromFile(out string message)
        {
            message = string.Empty;
            try
            {
                // When the file is absent, nothing is done and message stays empty.
                if (File.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, DBVariables.LogonFailureFilename)))
                {
                    DataTable logonFailure = DBManager.DbUtil.GetDataFromFile(DBVariables.LogonFailureFilename, out message);
                    Dictionary<string, string> tableValues;
                    foreach (DataRow logonfailure in logonFailure.Rows)
                    {
                        tableValues = new Dictionary<string, string>
                                      {
                                          {
                                              DBVariables.TableName, DBVariables.LogonFaliureTable
                                              },
                                          {
                                              DBVariables.UserID,
                                              logonfailure[DBVariables.UserID].ToString()
                                              },
                                          {
                                              DBVariables.ComputerID,
                                              logonfailure[DBVariables.ComputerID].ToString()
                                              },
                                          {
                                              DBVariables.DCID,
                                              logonfailure[DBVariables.DCID].ToString()
                                              },
                                          {
                                              DBVariables.Status,
                                              logonfailure[DBVariables.Status].ToString()
                                              },
                                          {
                                              DBVariables.Error,
                                              logonfailure[DBVariables.Error].ToString()
                                              },
                                          {
                                              DBVariables.LogTime,
                                              logonfailure[DBVariables.LogTime].ToString()
                                              },
                                          {
                                              DBVariables.LogonType,
                                              logonfailure[DBVariables.LogonType].ToString()

                                              }
                                      };
                        // The per-row result is ignored, and message is overwritten on each row.
                        // Only an exception stops the loop, and it also skips the remaining rows.
                        DBManager.DbUtil.InsertCommon(DBVariables.LogonFailureFilename, tableValues, out message);
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Starts from the same joined query as GetLogonFailureDataFromDB and adds a keyword clause
        /// built from column and condition. It then adds the same report filter and date clauses
        /// and runs the query. Errors from building the keyword clause hit the outer catch, and
        /// errors from filtering and execution hit the inner one; both leave the empty table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable SearchInLogonFailureDataFromDB(object domainName, ReportFilter reportFilter, object filterItem, DateTime? startTime, DateTime? endTime, object column, object condition, object keyword, out string message)
        {
            DataTable result = new DataTable("LogonFailure");
            List<int> domainControllerIds = (DomainAndControllerManager.GetDcListIDToDomain((string)domainName, out message).Values).ToList();
            string query = string.Format(@"select {1},{3},{5},{19},{8},{15},{20} from (select {10}.{0},{11}.{1},{10}.{2},{12}.{3},{10}.{4},{13}.{5},{17}.{19},{10}.{8},{14}.{15},{10}.{20},{21}.{22} from {10}
inner join {11} on {11}.{0} = {10}.{0}
inner join {12} on {12}.{2} = {10}.{2}
inner join {13} on {10}.{4} = {13}.{4}
inner join {14} on {10}.{9} = {14}.{16}
inner join {17} on {17}.{18} = {10}.{7}
inner join {21}  on {21}.{24} = {13}.{24}) as LogonFailureData where {22}='{23}'", DBVariables.UserID, DBVariables.UserName, DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.DCID, DBVariables.DCName, DBVariables.EventType, DBVariables.LogonType, DBVariables.LogTime, DBVariables.Status, DBVariables.LogonFaliureTable, DBVariables.UserMappingTable, DBVariables.WorkstationMappingTable, DBVariables.DomainControllerTable, DBVariables.StatusMappingTable, DBVariables.StatusValue, DBVariables.StatusId, DBVariables.LogonTypeMappingTable, DBVariables.LogonTypeId, DBVariables.LogonTypeValue, DBVariables.Error, DBVariables.DomainTable, DBVariables.DomainName, EscapeSqlValue(domainName), DBVariables.DomainID);
            try
            {
                MailContentSettings settingsObject;
                settingsObject = MailContentSettings.GetObjectFromXmlString(LogonCommonMethods.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName)), out message);
                string conditionVal = "";
                bool csSearch = false;
                // This switch maps condition to a SQL fragment with the quote-escaped keyword. For
                // example, contains with ab gives like '%ab%' escape '^', where ^ is the LIKE
                // escape character. csSearch is true only for the three positive like conditions,
                // and it selects the case-sensitive collation below. An unlisted condition leaves
                // conditionVal empty.
                switch (((string)condition).ToLower())
                {
                    case "startswith":
                        conditionVal = string.Format("like '{0}%' escape '^'", EscapeSqlValue(keyword));
                        csSearch = true;
                        break;
                    case "endswith":
                        conditionVal = string.Format("like '%{0}' escape '^'", EscapeSqlValue(keyword));
                        csSearch = true;
                        break;
                    case "contains":
                        conditionVal = string.Format("like '%{0}%' escape '^'", EscapeSqlValue(keyword));
                        csSearch = true;
                        break;
                    case "notcontains":
                        // The negative conditions keep csSearch false, so they get a
                        // case-insensitive collation, or none when searching All columns.
                        conditionVal = string.Format("not like '%{0}%' escape '^'", EscapeSqlValue(keyword));
                        csSearch = false;
                        break;
                    case "notequals":
                        conditionVal = string.Format("!= '{0}'", EscapeSqlValue(keyword));
                        csSearch = false;
                        break;
                    case "is":
                        conditionVal = string.Format("= '{0}'", EscapeSqlValue(keyword));
                        csSearch = false;
                        break;
                }
                // column chooses which result columns the fragment is applied to, compared
                // case-sensitively against the listed names.
                switch ((string)column)
                {
                    case "All":
                        // The same fragment is applied to UserName, ComputerName, DCName,
                        // StatusValue and LogonTypeValue, while LogTime is compared exactly to the
                        // time text GetLogonTime derives from the keyword. Positive conditions
                        // join the parts with or and use = for LogTime; notcontains and notequals
                        // use and with != instead. The collation is case-sensitive for
                        // like-positive conditions, case- and accent-insensitive for "is", and
                        // absent otherwise.
                        query += string.Format(" and ({0}{4} {1} {9} {2}{4} {1} {9} {3}{4} {1} {9} {5}{4} {1} {9} {6} {10} '{7}' {9} {8}{4} {1})", DBVariables.UserName, conditionVal, DBVariables.ComputerName, DBVariables.DCName, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : (((string)condition).ToLower() != "is" ? "" : " COLLATE SQL_Latin1_General_CP1_CI_AI")), DBVariables.StatusValue, DBVariables.LogTime, EscapeSqlValue(LogonReportManager.GetLogonTime((string)keyword, out message)), DBVariables.LogonTypeValue, (((string)condition).ToLower() == "notcontains" || ((string)condition).ToLower() == "notequals" ? "and" : "or"), (((string)condition).ToLower() == "notcontains" || ((string)condition).ToLower() == "notequals" ? "!=" : "="));
                        break;
                    case "UserName":
                        // For a single named column, every condition that is not like-positive
                        // uses the case- and accent-insensitive collation.
                        query += string.Format(" and ({0}{2} {1})", column, conditionVal, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : " COLLATE SQL_Latin1_General_CP1_CI_AI"));
                        break;
                    case "DCName":
                        query += string.Format(" and ( {0}{2} {1})", column, conditionVal, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : " COLLATE SQL_Latin1_General_CP1_CI_AI"));
                        break;
                    case "ComputerName":
                        query += string.Format(" and ( {0}{2} {1})", column, conditionVal, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : " COLLATE SQL_Latin1_General_CP1_CI_AI"));
                        break;
                    case "Status":
                        // Status and LogonType are searched through their mapped text columns,
                        // StatusValue and LogonTypeValue, not the stored codes.
                        query += string.Format(" and ( {0}{2} {1})", DBVariables.StatusValue, conditionVal, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : " COLLATE SQL_Latin1_General_CP1_CI_AI"));
                        break;
                    case "TimeStamp":
                        // condition is ignored here. The keyword is converted by GetLogonTime and
                        // must equal the column exactly.
                        string logonTime = LogonReportManager.GetLogonTime((string)keyword,out message);
                        query += string.Format(" and ( {0} = '{1}')", column, EscapeSqlValue(logonTime));
                        break;
                    case "LogonType":
                        query += string.Format(" and ( {0}{2} {1})", DBVariables.LogonTypeValue, conditionVal, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : " COLLATE SQL_Latin1_General_CP1_CI_AI"));
                        break;
                    default:
                        // Any other column name is bracket-quoted through QuoteSqlIdentifier
                        // instead of being inserted as is.
                        query += string.Format(" and ( {0}{2} {1})", QuoteSqlIdentifier(column), conditionVal, (csSearch ? " COLLATE SQL_Latin1_General_CP1_CS_AS" : " COLLATE SQL_Latin1_General_CP1_CI_AI"));
                        break;
                }
                // The report filter and date clauses are built the same way as in
                // GetLogonFailureDataFromDB, so the keyword clause and the filter clauses are all
                // joined with and.
                try
                {
                     switch (reportFilter)
                    {
                        case ReportFilter.All:
                            query += string.Format(" and {0} in ({1})", DBVariables.DCID, string.Join(",", domainControllerIds));
                            break;
                        case ReportFilter.DomainController:
                            {
                                int filterIndex = 0;
                                if (filterItem != null)
                                    foreach (int domControlId in (int[])filterItem)
                                    {
                                        query += string.Format((filterIndex == 0 ? " and ({0}='{1}'" : " or {0}='{1}'"), DBVariables.DCID, domControlId);
                                        filterIndex++;
                                    }
                                if (filterIndex > 0)
                                    query += ")";
                                break;
                            }
                        case ReportFilter.User:
                            {
                                if (filterItem != null)
                                {
                                    int filterIndex = 0;
                                    int[] validusers = new int[filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).Length];
                                    foreach (string userName in filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        int userId = 0;
                                        UserMappingManager.CheckValidUser(userName, (string)domainName, out userId, out message);
                                        validusers[filterIndex] = userId;
                                        filterIndex++;
                                    }
                                    query += string.Format(" and {0} in ({1})", DBVariables.UserID, string.Join(",", validusers));
                                }
                                break;
                            }
                        case ReportFilter.Workstation:
                            {
                                if (filterItem != null)
                                {

                                    int filterIndex = 0;
                                    foreach (string computerName in filterItem.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        int compId = 0;
                                        string workStationName = "";
                                        string domName = "";
                                        WorkStationMappingManager.CheckValidComputer(computerName, (string)domainName, out compId, out workStationName, out domName, out message);
                                        query += (filterIndex == 0 ? string.Format(" and ({0}='{1}' or {2}='{3}' or {2}='{4}'", DBVariables.ComputerID, compId, DBVariables.ComputerName, EscapeSqlValue(workStationName), EscapeSqlValue(domName)) : string.Format(" or {0}='{1}' or {2}='{3}' or {2}='{4}'", DBVariables.ComputerID, compId, DBVariables.ComputerName, EscapeSqlValue(workStationName), EscapeSqlValue(domName)));
                                        filterIndex++;
                                    }
                                    if (filterIndex > 0)
                                        query += " or " + DBVariables.ComputerID + " = '0' )";
                                }
                                break;
                            }
                    }

                    if ((startTime.HasValue) && (endTime.HasValue))
                    {
                        query = query + string.Format(" and ({0}<=@EndDate and {0}>=@StartDate)", DBVariables.LogTime);
                        result = DBManager.DbUtil.GetDatabetweenDate(query, startTime.Value, endTime.Value, out message);
                    }
                    else
                    {
                        result = DBManager.DbUtil.GetDataTable(query, out message);
                    }
                }
                catch (Exception ex)
                {
                    // Filtering or query errors end here, leaving result empty and message set.
                    message = ex.Message;
                }
            }
            catch (Exception ex)
            {
                // Failures while building the keyword clause, such as a null condition, end here
                // before any query runs.
                message = ex.Message;
            }



            return result;

        }

        /// <summary>
        /// In file mode, the full report is built first by GetLogonFailureData, with the report
        /// filter and dates applied, and is then scanned in memory. In database mode, everything is
        /// pushed into one SQL query. In file mode the search resets message at its start, so only
        /// the search's own message is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable SearchInLogonFailureData(string domainName, ReportFilter reportFilter, object filterItem, DateTime? startTime, DateTime? endTime, string column, string condition, string keyword, out string message)
        {
            DataTable result = new DataTable("LogonFailure");

            try
            {
                if ((DBManager.DbUtil.DatabaseInstance.Edition == DBVariables.DatabaseTypeFile))
                {
                    result = SearchInLogonFailureDataFromFile(GetLogonFailureData(domainName, reportFilter, startTime, endTime, filterItem, out message), column, condition, keyword, out message);
                }
                else
                {
                    result = SearchInLogonFailureDataFromDB(domainName, reportFilter, filterItem, startTime, endTime, column, condition, keyword, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Keeps the rows of an already built report table that match keyword under condition,
        /// either in one named column or, for "All", in any column. The output has the same columns
        /// as the input. The case-sensitivity flag comes from the mail content settings loaded for
        /// the connected domain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable SearchInLogonFailureDataFromFile(DataTable logonFailureData, string column, string condition, string keyword, out string message)
        {
            message = string.Empty;
            DataTable result = new DataTable("LogonFailure");
            foreach (DataColumn col in logonFailureData.Columns)
            {
                result.Columns.Add(col.ColumnName, col.DataType);
            }
            try
            {

                // Only CaseSensitiveSearch is read from these settings.
                MailContentSettings settingsObject = MailContentSettings.GetObjectFromXmlString(LogonCommonMethods.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName)), out message);
                // A negated condition keeps a row only when no column has the keyword.
                bool negated = condition.ToLower() == "notcontains" || condition.ToLower() == "notequals";
                foreach (DataRow row in logonFailureData.Rows)
                {
                    bool stringVal = false;
                    foreach (DataColumn col in logonFailureData.Columns)
                    {
                        // With "All", or when keyword equals the current column's name, the
                        // current column's cell is tested. Otherwise the cell of the named column
                        // is tested on every pass. A named column missing from the table throws,
                        // and the catch returns the rows imported so far.
                        string cellValue = (column.Equals("All", StringComparison.InvariantCultureIgnoreCase) || keyword.Equals(col.ColumnName)) ? row[col.ColumnName].ToString() : row[column].ToString();
                        // "contains" and "notcontains" do not use this comparison; they lower-case
                        // both strings when the search is case-insensitive.
                        StringComparison comparison = settingsObject.CaseSensitiveSearch ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
                        switch (condition.ToLower())
                        {
                            case "contains":
                                stringVal = settingsObject.CaseSensitiveSearch ? cellValue.Contains(keyword) : cellValue.ToLower().Contains(keyword.ToLower());
                                break;
                            case "endswith":
                                stringVal = cellValue.EndsWith(keyword, comparison);
                                break;
                            case "startswith":
                                stringVal = cellValue.StartsWith(keyword, comparison);
                                break;
                            case "is":
                                stringVal = cellValue.Equals(keyword, comparison);
                                break;
                            case "notcontains":
                                stringVal = settingsObject.CaseSensitiveSearch ? !cellValue.Contains(keyword) : !cellValue.ToLower().Contains(keyword.ToLower());
                                break;
                            case "notequals":
                                stringVal = !cellValue.Equals(keyword, comparison);
                                break;
                        }
                        // The column loop stops at the first decisive column. For example, with
                        // notcontains x and columns "ax" and "b", the first column gives false,
                        // which differs from negated true, so the loop breaks and the row is
                        // dropped. With contains x, the first column gives true and the row is
                        // kept.
                        if (stringVal != negated) break;
                    }
                    // An unlisted condition never sets stringVal, so no rows are kept.
                    if (stringVal) result.ImportRow(row);
                }
            }
            catch (Exception ex)
            {
                // After an exception, the rows imported before it stay in result.
                message = ex.Message;
            }
            return result;
        }

        #region Private Methods

        #region Private Method GetStatusCode
        /// <summary>
        /// This function gets the Status Code of the Status
        /// <param name="status">Status</param>
        /// <param name="substatus">Substatus</param>
        /// <param name="error">Error in String Format</param>
        /// <param name="message">message</param>
        /// <returns>Status Code as string</returns>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetStatusCodeText(object status, object substatus,out string error, out string message)
        {
            // The result is the status key stored for a row, and error is its text. If both codes
            // are mapped with equal texts, the key is status plus substatus and the text is the
            // substatus text. If their texts differ, the key is the same and the text is
            // Status-{substatus text}-{status text}. A status mapped alone gives its own key and
            // text, a substatus mapped alone gives its own, and when neither is mapped the status
            // is returned with a fixed text. A null code throws on Trim, and an empty key is
            // returned.
            string statusResult = string.Empty;
            error = message = "";
            try
            {
                if (LogonCommonMembers.StatusCode.ContainsKey(((string)status).Trim()))
                {
                    if (LogonCommonMembers.SubStatus.ContainsKey(((string)substatus).Trim()))
                    {
                        // The texts are compared ignoring case. With status S1 and substatus S2
                        // mapped to equal texts, the result is S1S2 with the substatus text.
                        if (LogonCommonMembers.StatusCode[(string)status].Equals(LogonCommonMembers.SubStatus[(string)substatus], StringComparison.InvariantCultureIgnoreCase))
                        {
                            statusResult = (string)status + (string)substatus;
                            error = LogonCommonMembers.SubStatus[(string)substatus];
                        }
                        else
                        {
                            statusResult = (string)status + (string)substatus;
                            error = string.Format("Status-{0}-{1}", LogonCommonMembers.SubStatus[(string)substatus], LogonCommonMembers.StatusCode[(string)status]);
                        }
                    }
                    else
                    {
                        statusResult = (string)status;
                        error = LogonCommonMembers.StatusCode[(string)status];
                    }
                }
                else if (LogonCommonMembers.SubStatus.ContainsKey(((string)substatus).Trim()))
                {
                    // When only the substatus is known, the status code is not part of the key.
                    statusResult = (string)substatus;
                    error = LogonCommonMembers.SubStatus[(string)substatus];
                }
                else
                {
                    statusResult = (string)status;
                    error = "Status Code Not mapped to sub status";
                }
            }
            catch (Exception ex)
            {
                // The exception text goes to message, while statusResult and error keep whatever
                // was set before the throw.
                message = ex.Message;
            }
            return statusResult;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal; for example a'b
        /// becomes a''b. Null stays null, which string.Format renders as empty.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket; for example a]b becomes
        /// [a]]b]. Null becomes [].
        /// </summary>
        private static string QuoteSqlIdentifier(object name)
        {
            return "[" + (name == null ? string.Empty : name.ToString()).Replace("]", "]]") + "]";
        }

        #endregion
    }

}
