/*
 * Stores and reads the domain and domain-controller configuration that the logon tables are keyed
 * on. Every call chooses between two paths: SQL queries through DbUtil.GetDataTable, or, when the
 * database edition is SQLITE, whole-table loads from XML files through DbUtil.GetDataFromFile
 * filtered in memory with DataTable.Select. Many methods first turn a domain name into its numeric
 * ID with GetDomainID and treat 0 as not configured. Domain rows hold a user name, an encrypted
 * password, a scope, a comma list of admin user IDs and a Status flag; controller rows hold a
 * domain ID, a name, a log-read flag and a Status. Removal is either a Status change or a cascade
 * of row deletes, and on the file path new IDs come from IdentityForFileSystem as one above the
 * current maximum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using ADLibrary;
using DBManager;
using GeneralLib;
using LogonCommonLibrary;
namespace LogonTableManager
{
    /// <summary>
    /// All members are static and keep no state between calls; each call rereads the database or
    /// the XML file, so results reflect whatever the last write left there.
    /// </summary>
    public class DomainAndControllerManager
    {
        /// <summary>
        /// Inserts the domain detail.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static bool InsertDomainDetail(string domainName, string scope, string username, string password, out string message)
        {
            // The domain ID is looked up before the dictionary is filled; a nonzero ID turns this
            // call into an update of the existing row, so saving the same name twice does not add
            // a second row.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            int domainid = GetDomainID(domainName, out message);
            dictionary[DBVariables.TableName] = DBVariables.DomainTable;
            dictionary[DBVariables.DomainName] = domainName;
            dictionary[DBVariables.Scope] = scope;
            // Admins is set to empty on both insert and update, so re-saving an existing domain
            // clears its admin list until UpdateAdmins runs again.
            dictionary[DBVariables.Admins] = "";
            dictionary[DBVariables.UserName] = username;
            // Status is forced to ACTIVE, so re-saving a domain that DeleteDomain only marked
            // inactive brings it back under its old ID.
            dictionary[DBVariables.Status] = LogonCommonLibrary.Status.ACTIVE;
            // Only the encrypted form of the password is stored; GetScopeManagement reverses it
            // with GetDecryptedPasswordString when credentials are needed.
            dictionary[DBVariables.Password] = GeneralLib.PasswordUtil.PasswordUtils.GetEncryptPasswordString(password);
            if (domainid != 0)
            {
                // The update passes the whole dictionary, so name, scope, user name, password,
                // admins and status of the existing row are all rewritten.
                return DbUtil.UpdateCommon(DBVariables.DomainFilename, dictionary, DBVariables.DomainID, domainid.ToString(), out message);
            }
            // The file store gets its DomainID set explicitly as one above the highest ID already
            // in the domain file; the other path adds no DomainID to the dictionary.
            if (DbUtil.DatabaseInstance.Edition == DBManager.Common.SQLITE)
            {
                dictionary[DBVariables.DomainID] = IdentityForFileSystem(DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message), DBVariables.DomainID, out message);
            }
            return DbUtil.InsertCommon(DBVariables.DomainFilename, dictionary, out message);
        }

        /// <summary>
        /// Updates the admins.
        /// </summary>
        /// <param name="admins">The admins.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static bool UpdateAdmins(string domainName, List<string> admins, out string message)
        {
           
            try
            {
                // The scope with stored credentials is read before the loop because
                // ADCommonMethods.GetSid needs it to resolve each admin name to a SID.
                int domainid = GetDomainID(domainName, out message);
                List<int> userIdllist = new List<int>();
                ScopeManagement scope = GetScopeManagement(domainName, out message);
                string sid = "";
                // Each admin name becomes a user-mapping ID, and a mapping row is created the
                // first time a name is seen; a name that still resolves to 0 after that is left
                // out rather than failing the call.
                foreach (string admin in admins)
                {
                    sid = ADCommonMethods.GetSid(scope, admin, out message);
                    int userId = UserMappingManager.GetUserID(sid, admin, domainName, out message);
                    if (userId == 0)
                    {
                        // The insert result is not checked; the second GetUserID lookup alone
                        // decides whether the admin is kept.
                        UserMappingManager.InsertUser(domainName, admin, sid, out message);
                        userId = UserMappingManager.GetUserID(sid, admin, domainName, out message);
                    }
                    if (userId != 0)
                    {
                        userIdllist.Add(userId);
                    }
                }

                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary[DBVariables.TableName] = DBVariables.DomainTable;
                // IDs are stored as a comma list, e.g. users 12 and 40 give "12,40"; GetAdmins and
                // DomainsList split this back and map each ID to a name.
                dictionary[DBVariables.Admins] = string.Join(",", userIdllist);
                // An unknown domain (ID 0) skips the update and falls through to return false,
                // with message holding whatever the last lookup set.
                if (domainid != 0)
                {
                    return DbUtil.UpdateCommon(DBVariables.DomainFilename, dictionary, DBVariables.DomainID, domainid.ToString(), out message);
                }
            }
            catch (Exception e)
            {
                // An exception from any lookup ends the loop, and the method returns false with
                // the exception text.
                message = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Gets the domain ID.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static int GetDomainID(string domainName, out string message)
        {
            // 0 is the not-found value callers test for, and it is also what is returned whenever
            // the lookup throws.
            int domainID = 0;
            DataRow[] dataRow;
            try
            {
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // The name is quoted through SqlEscape; when no row matches, Rows[0] throws
                    // IndexOutOfRangeException, which the catch turns into a message and a 0
                    // result.
                    dataTable = DbUtil.GetDataTable(string.Format("select {0} from {1} where {2}='{3}'",DBVariables.DomainID,DBVariables.DomainTable,DBVariables.DomainName,SqlEscape(domainName)), out message);
                    domainID = int.Parse(dataTable.Rows[0][DBVariables.DomainID].ToString());
                }
                else
                {
                    // The file path loads the whole domain file and filters in memory; an empty
                    // match array makes dataRow[0] throw, giving the same 0 result.
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                    dataRow = dataTable.Select(string.Format("{0}='{1}'", DBVariables.DomainName, domainName));
                    domainID = int.Parse(dataRow[0][DBVariables.DomainID].ToString());
                }
                // When the table holds more than one row, a warning message is set, but the ID
                // taken from the first row is still returned.
                if (dataTable.Rows.Count > 1)
                {
                    message = "No unique configured domain";
                }
            }
            catch (Exception e)
            {
                // Lookup errors do not propagate; callers see only the message and a 0 ID.
                message = e.Message;
            }
            return domainID;
        }

        /// <summary>
        /// Gets all domain.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static List<string> GetAllDomain(out string message)
        {
            List<string> domainNameList = new List<string>();
            DataTable dataTable = new DataTable();
            if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
            {
                // Rows whose Status is 0 are left out of the list.
                dataTable = DbUtil.GetDataTable(string.Format("SELECT {0} from {1} where {2}!=0", DBVariables.DomainName,DBVariables.DomainTable,DBVariables.Status), out message);
            }
            else
            {
                // The file path reuses GetAllDomainWithId, which applies the same Status filter in
                // memory, and keeps only the names.
                return new List<string>(GetAllDomainWithId(out message).Values);
            }
            // This method has no try block, so an exception raised while reading the rows reaches
            // the caller.
            foreach (DataRow row in dataTable.Rows)
            {
                domainNameList.Add(row[DBVariables.DomainName].ToString());
            }
            return domainNameList;

        }

        /// <summary>
        /// Deletes the domain.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static bool DeleteDomain(string domainName, bool deleteRecords, out string message)
        {
            // result stays false unless the chosen branch completes; in the non-deleting branch it
            // holds the outcome of the last update made.
            bool result = false;
            try
            {
                int domainId = GetDomainID(domainName, out message);
                // With deleteRecords false, rows are only marked inactive and their logon history
                // is kept; with true, the domain, its controllers and the logon rows tied to them
                // are removed.
                if (!deleteRecords)
                {
                    Dictionary<string, string> attributeList = new Dictionary<string, string>();
                    attributeList[DBVariables.TableName] = DBVariables.DomainTable;
                    attributeList[DBVariables.Status] = Status.INACTIVE;
                    // The domain row is marked inactive first; GetDcListIDToDomain below still
                    // finds the domain because GetDomainID matches on name regardless of Status.
                    result = DbUtil.UpdateCommon(DBVariables.DomainFilename, attributeList, DBVariables.DomainID, domainId.ToString(), out message);
                    // Only controllers whose Status is 1 are returned, and each is marked inactive
                    // in turn; the same dictionary is reused with its table name switched to the
                    // controller table.
                    foreach (int dcID in GetDcListIDToDomain(domainName, out message).Values)
                    {
                        attributeList[DBVariables.TableName] = DBVariables.DomainControllerTable;
                        attributeList[DBVariables.Status] = Status.INACTIVE;
                        result = DbUtil.UpdateCommon(DBVariables.DomainControllerFilename, attributeList, DBVariables.DCID, dcID.ToString(), out message);

                    }

                }
                else if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // The filter starts from "0=1", which matches nothing, so with no controllers
                    // the deletes below remove no logon rows. Each ID adds an " or " equality,
                    // e.g. IDs 3 and 7 give "0=1 or DCID=3 or DCID=7", with the column named by
                    // DBVariables.DCID.
                    string dcList = "0=1";
                    int tempIndex = 1;
                    foreach (int dcID in GetDcListIDToDomain(domainName, out message).Values)
                    {
                        // tempIndex stays 1, so every term takes the " or " form that the "0=1"
                        // seed makes valid.
                        dcList += string.Format(tempIndex == 0 ? "{0}={1}" : " or {0}={1}", DBVariables.DCID, dcID);
                        tempIndex = 1;
                    }
                    // Logon, failure and record rows go before the user, workstation and
                    // controller rows they refer to, and the domain row goes last; only that final
                    // delete sets result.
                    DbUtil.DeleteRows(string.Format("delete from {0} where {1}", DBVariables.LogonoffTable, dcList), out message);
                    DbUtil.DeleteRows(string.Format("delete from {0} where {1}", DBVariables.LogonFaliureTable, dcList), out message);
                    DbUtil.DeleteRows(string.Format("delete from {0} where {1}", DBVariables.RecordManagementTable, dcList), out message);

                    // These deletes match by domain ID, so they also remove controllers that were
                    // already inactive and therefore absent from the DCID list above.
                    DbUtil.DeleteRows(string.Format("delete from {0} where {1}={2}", DBVariables.UserMappingTable, DBVariables.DomainID, domainId), out message);
                    DbUtil.DeleteRows(string.Format("delete from {0} where {1}={2}", DBVariables.WorkstationMappingTable, DBVariables.DomainID, domainId), out message);
                    DbUtil.DeleteRows(string.Format("delete from {0} where {1}={2}", DBVariables.DomainControllerTable, DBVariables.DomainID, domainId), out message);
                    result = DbUtil.DeleteRows(string.Format("delete from {0} where {1}={2}", DBVariables.DomainTable, DBVariables.DomainID, domainId), out message);
                }
                else
                {
                    // The file path builds the same "0=1 or ..." filter and applies it with
                    // DataTable.Select to each logon file, which is then rewritten in the config
                    // directory.
                    string dcList = "0=1";
                    int tempIndex = 1;
                    foreach (int dcID in GetDcListIDToDomain(domainName, out message).Values)
                    {
                        dcList += string.Format(tempIndex == 0 ? "{0}={1}" : " or {0}={1}", DBVariables.DCID, dcID);
                        tempIndex = 1;
                    }
                    // DeleteRowsAndSave catches its own exceptions, so an error in one file does
                    // not stop the remaining steps.
                    DataTable dataFileTable = DbUtil.GetDataFromFile(DBVariables.LogonTimeFilename, out message);
                    DeleteRowsAndSave(dataFileTable, dcList, DBVariables.LogonTimeFilename);

                    dataFileTable = DbUtil.GetDataFromFile(DBVariables.LogonFailureFilename, out message);
                    DeleteRowsAndSave(dataFileTable, dcList, DBVariables.LogonFailureFilename);

                    dataFileTable = DbUtil.GetDataFromFile(DBVariables.LogDateFilename, out message);
                    DeleteRowsAndSave(dataFileTable, dcList, DBVariables.LogDateFilename);

                    dataFileTable = DbUtil.GetDataFromFile(DBVariables.UserMappingFilename, out message);
                    DeleteRowsAndSave(dataFileTable, string.Format("{0}={1}", DBVariables.DomainID, domainId), DBVariables.UserMappingFilename);

                    dataFileTable = DbUtil.GetDataFromFile(DBVariables.WorkstationFilename, out message);
                    DeleteRowsAndSave(dataFileTable, string.Format("{0}={1}", DBVariables.DomainID, domainId), DBVariables.WorkstationFilename);

                    // The domain row is removed directly, so a missing row makes Select(...)[0]
                    // throw; the catch then reports it, and result stays false.
                    var dataTable = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                    var row = dataTable.Select(string.Format("{0}={1}", DBVariables.DomainID, domainId))[0];
                    dataTable.Rows.Remove(row);
                    dataTable.WriteXml(System.IO.Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, DBVariables.DomainFilename));


                    // The controller file is cleaned last; dcList was built beforehand, so
                    // removing controllers here does not change the logon-file filters.
                    dataFileTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                    DeleteRowsAndSave(dataFileTable, string.Format("{0}={1}", DBVariables.DomainID, domainId), DBVariables.DomainControllerFilename);

                    // result becomes true once every step above has run without an exception
                    // reaching this method.
                    result = true;
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Gets all domain with id.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static Dictionary<int, string> GetAllDomainWithId(out string message)
        {
            Dictionary<int, string> domainList = new Dictionary<int, string>();
            try
            {
                DataTable dataTable = new DataTable();
                // Both paths load every domain row, and the Status filter is applied in memory
                // below.
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    dataTable = DbUtil.GetDataTable(string.Format("Select * from {0}", DBVariables.DomainTable), out message);
                }
                else
                {
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                }
                // DataTable.Select evaluates "Status <> 0", so rows with Status 0 are dropped.
                // Keys are parsed DomainIDs; a non-numeric ID throws, and the entries collected up
                // to that row are returned.
                DataRow[] dataRow = dataTable.Select(string.Format("{0} <> 0", DBVariables.Status));
                foreach (DataRow row in dataRow)
                {
                    domainList[int.Parse(row[DBVariables.DomainID].ToString())] = row[DBVariables.DomainName].ToString();
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return domainList;
        }

        /// <summary>
        /// Copies every row of the XML domain file into the domain table through
        /// DbUtil.InsertCommon, and does nothing when the file does not exist.
        /// </summary>
        public static void InsertDomainDataFromFile(out string message)
        {
            message = string.Empty;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                if (File.Exists(System.IO.Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, DBVariables.DomainFilename)))
                {
                    DataTable table1 = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                    foreach (DataRow row in table1.Rows)
                    {
                        // A fresh dictionary per row keeps the values of one domain from carrying
                        // into the next insert.
                        dictionary = new Dictionary<string, string>();
                        dictionary[DBVariables.TableName] = DBVariables.DomainTable;
                        dictionary[DBVariables.DomainName] = row[DBVariables.DomainName].ToString();
                        dictionary[DBVariables.Scope] = row[DBVariables.Scope].ToString();
                        dictionary[DBVariables.UserName] = row[DBVariables.UserName].ToString();
                        // The password is copied exactly as read, without passing through
                        // GetEncryptPasswordString again.
                        dictionary[DBVariables.Password] = row[DBVariables.Password].ToString();
                        dictionary[DBVariables.Admins] = row[DBVariables.Admins].ToString();
                        // Status is forced to ACTIVE, so domains that were inactive in the file
                        // come across as active; no DomainID is passed to the insert.
                        dictionary[DBVariables.Status] = Status.ACTIVE;
                        // Each insert overwrites message, so only the last row's message survives.
                        DbUtil.InsertCommon(DBVariables.DomainTable, dictionary, out message);
                    }
                }
            }
            catch (Exception e)
            {

                message = e.Message;
            }
        }

        /// <summary>
        /// Gets the admins.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static List<string> GetAdmins(string domainName, out string message)
        {
            List<string> adminList = new List<string>();
            try
            {
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // The domain is matched by name with no Status filter, so the admins of an
                    // inactive domain are still returned.
                    dataTable = DbUtil.GetDataTable(string.Format("select * from {0} where {1}='{2}'", DBVariables.DomainTable, DBVariables.DomainName, SqlEscape(domainName)), out message);
                    if (dataTable.Rows.Count > 0)
                    {
                        // Empty entries are kept, so an empty Admins value yields one empty ID
                        // that is still passed to GetUserNameById; DomainsList uses
                        // RemoveEmptyEntries instead.
                        string[] admins = dataTable.Rows[0][DBVariables.Admins].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                        foreach (string userID in admins)
                        {
                            // Each stored user ID is turned back into a name in list order, and
                            // each lookup overwrites message.
                            adminList.Add(UserMappingManager.GetUserNameById(userID, domainName, out message));
                        }
                    }
                }
                else
                {
                    DataRow[] row;
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                    // The file path matches the name with DataTable.Select and returns an empty
                    // list when no row matches.
                    row = dataTable.Select(string.Format("{0}='{1}'", DBVariables.DomainName, domainName));
                    if (row.Length > 0)
                    {
                        string[] admins = row[0][DBVariables.Admins].ToString().Split(new string[] { "," }, StringSplitOptions.None);
                        foreach (string userID in admins)
                        {
                            adminList.Add(UserMappingManager.GetUserNameById(userID, domainName, out message));
                        }
                    }
                }

            }

            catch (Exception e)
            {

                message = e.Message;
            }
            return adminList;
        }
        /// <summary>
        /// Removes every row matching a DataTable.Select filter from an already loaded file table
        /// and writes the table back to the named file in the config directory; the object
        /// parameters are cast back to DataTable and string.
        /// </summary>
        private static void DeleteRowsAndSave(object dt, object query, object filename)
        {
            try
            {
                // An empty table is neither filtered nor rewritten.
                if (((DataTable)dt).Rows.Count > 0)
                {
                    // Matches are collected into an array before anything is removed, so removing
                    // rows does not disturb the set being walked.
                    DataRow[] dRows = ((DataTable)dt).Select((string)query);

                    for (int i = 0; i < (dRows.Length); i++)
                    {
                        ((DataTable)dt).Rows.Remove(dRows[i]);
                    }
                    ((DataTable)dt).WriteXml(System.IO.Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, (string)filename));
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Inserts the domain contoller.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="dcName">Name of the dc.</param>
        /// <param name="read">if set to <c>true</c> [read].</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static bool InsertDomainContoller(string domainName, string dcName, bool read, out string message)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary[DBVariables.TableName] = DBVariables.DomainControllerTable;
            // The domain ID is resolved by name and stored as text.
            dictionary[DBVariables.DomainID] = GetDomainID(domainName, out message).ToString();
            dictionary[DBVariables.DCName] = dcName;
            // LogRead is written as StatusText.Enabled or StatusText.Disabled; the readers below
            // also accept a literal "true" in any case.
            dictionary[DBVariables.LogRead] = (read ? StatusText.Enabled : StatusText.Disabled);
            // Status is forced to ACTIVE, so re-adding a controller that DeleteDomain marked
            // inactive reactivates the existing row instead of adding another.
            dictionary[DBVariables.Status] = Status.ACTIVE;
            int existid;
            // DCExists matches on domain ID and controller name with no Status filter, and
            // supplies the existing DCID for the update.
            if (!DCExists(domainName, dcName, out existid, out message))
            {
                if (DbUtil.DatabaseInstance.Edition == DBManager.Common.SQLITE)
                {

                    // On the file path the new DCID is one above the highest DCID in the
                    // controller file, e.g. IDs 1, 2 and 5 give 6.
                    dictionary[DBVariables.DCID] = IdentityForFileSystem(DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message), DBVariables.DCID, out message);
                }
               
                return DbUtil.InsertCommon(DBVariables.DomainControllerFilename, dictionary, out message);
            }
            else
            {
                return DbUtil.UpdateCommon(DBVariables.DomainControllerFilename, dictionary, DBVariables.DCID, existid.ToString(), out message);
            }

        }

        /// <summary>
        /// Gets the domain controller ID.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="domainController">The domain controller.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static int GetDomainControllerID(string domainName, string domainController, out string message)
        {
            int dcID = 0;
            message = string.Empty;
            
                try
                {
                    // An unknown domain returns 0 at once, with a message that names it.
                    int domainID = GetDomainID(domainName, out message);
                    if (domainID == 0)
                    {
                        message = string.Format("No domain found with the {0} for this logged in user", domainName);
                        return dcID;
                    }
                    DataTable dataTable = new DataTable();
                    DataRow[] row;
                    if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                    {
                        // Only active controllers (Status 1) match; with no match, Rows[0] throws,
                        // and the catch turns that into a message and a 0 result.
                        dataTable = DbUtil.GetDataTable(string.Format("Select {0} from {1} where {2}='{3}' and {4}={5} and {6} = 1"
                            , DBVariables.DCID
                            , DBVariables.DomainControllerTable
                            , DBVariables.DCName
                            , SqlEscape(domainController)
                            , DBVariables.DomainID
                            , domainID,
                            DBVariables.Status), out message);
                        dcID = int.Parse(dataTable.Rows[0][DBVariables.DCID].ToString());
                    }
                    else
                    {
                        dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                        // The file path applies the same domain, name and Status 1 filter in
                        // memory and returns 0 without a message when nothing matches.
                        row = dataTable.Select(string.Format("{0}={1} and {2}='{3}' and {4}=1", DBVariables.DomainID, domainID, DBVariables.DCName, domainController, DBVariables.Status));
                
                        if (row.Length>0)
                        {
                            dcID = int.Parse(row[0][DBVariables.DCID].ToString());
                        }
                    }
                }
                catch (Exception e)
                {
                    message = e.Message;
                }
            return dcID;
        }

       
        /// <summary>
        /// Gets the DC list to domain.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static Dictionary<string, bool> GetDCListToDomain(string domainName, out string message)
        {
            message = string.Empty;
            Dictionary<string, bool> dcList = new Dictionary<string, bool>();
            int domainid = GetDomainID(domainName, out message);
            // An unknown domain gives an empty dictionary and a "Domain not configured" message.
            if (domainid != 0)
            {
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // Only Status 1 controllers are read, and each controller name maps to whether
                    // its logs are read.
                    dataTable = DbUtil.GetDataTable(string.Format("select * from {0} where {1}={2} and {3}=1", DBVariables.DomainControllerTable, DBVariables.DomainID, domainid, DBVariables.Status), out message);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // The flag is true for a LogRead of "true" in any case ("True" lowered
                        // matches true.ToString().ToLower()) or for StatusText.Enabled, and false
                        // for any other value. A repeated name keeps the last row's value.
                        dcList[row[DBVariables.DCName].ToString()] = row[DBVariables.LogRead].ToString().ToLower() == true.ToString().ToLower() || row[DBVariables.LogRead].ToString() == StatusText.Enabled;
                    }
                }
                else
                {
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                    DataRow[] dataRow = dataTable.Select(string.Format("{0}={1} and {2}=1", DBVariables.DomainID, domainid, DBVariables.Status));
                    foreach (DataRow row in dataRow)
                    {
                        dcList[row[DBVariables.DCName].ToString()] = row[DBVariables.LogRead].ToString().ToLower() == true.ToString().ToLower() || row[DBVariables.LogRead].ToString() == StatusText.Enabled;
                    }

                }
            }
            else
            {
                message = string.Format("Domain not configured {0}", domainName);
            }

            return dcList;
        }

        /// <summary>
        /// Gets the dc list ID to domain.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static Dictionary<string, int> GetDcListIDToDomain(string domainName, out string message)
        {
            message = string.Empty;
            Dictionary<string, int> dcList = new Dictionary<string, int>();
            // This method has no try block, so an exception raised while reading rows or parsing a
            // DCID reaches the caller.
            int domainid = GetDomainID(domainName, out message);
            if (domainid != 0)
            {
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // This uses the same Status 1 filter as GetDCListToDomain, but each name maps
                    // to its parsed DCID; DeleteDomain uses these IDs to find the rows to mark or
                    // remove.
                    dataTable = DbUtil.GetDataTable(string.Format("select * from {0} where {1}={2} and {3}=1", DBVariables.DomainControllerTable, DBVariables.DomainID, domainid, DBVariables.Status), out message);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        dcList[row[DBVariables.DCName].ToString()] = int.Parse(row[DBVariables.DCID].ToString());
                    }
                }
                else
                {
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                    DataRow[] dataRow = dataTable.Select(string.Format("{0}={1} and {2}=1", DBVariables.DomainID, domainid, DBVariables.Status));
                    foreach (DataRow row in dataRow)
                    {
                        dcList[row[DBVariables.DCName].ToString()] = int.Parse(row[DBVariables.DCID].ToString());
                    }

                }
            }
            else
            {
                message = string.Format("Domain not configured {0}", domainName);
            }
            return dcList;
        }

        /// <summary>
        /// Gets all domain controller with id.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static Dictionary<int, string> GetAllDomainControllerWithId(out string message)
        {
            Dictionary<int, string> dcList = new Dictionary<int, string>();
            try
            {
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // The database query keeps only Status 1 controllers, while the file path
                    // loads every controller row with no Status filter.
                    dataTable = DbUtil.GetDataTable(string.Format("Select * from {0} where {1}=1", DBVariables.DomainControllerTable, DBVariables.Status), out message);
                }
                else
                {
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                }
                foreach (DataRow row in dataTable.Rows)
                {
                    // Keys are parsed DCIDs; a parse failure is caught, and the entries gathered
                    // up to that row are returned.
                    dcList[int.Parse(row[DBVariables.DCID].ToString())] = row[DBVariables.DCName].ToString();
                }
            }
            catch (Exception e)
            {

                message = e.Message;
            }
            return dcList;
        }

        /// <summary>
        /// Gets all domain controller with id.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static Dictionary<int, string> GetAllDomainControllerWithId(string domainName, out string message)
        {
            Dictionary<int, string> dcList = new Dictionary<int, string>();
            try
            {
                // No Status filter is applied on either path, so the domain's inactive controllers
                // are included.
                int domainID = GetDomainID(domainName, out message);
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // An unknown domain resolves to 0, so the query then looks for controllers
                    // with DomainID 0.
                    dataTable = DbUtil.GetDataTable(string.Format("Select * from {0} where {1} = {2}", DBVariables.DomainControllerTable, DBVariables.DomainID, domainID), out message);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        dcList[int.Parse(row[DBVariables.DCID].ToString())] = row[DBVariables.DCName].ToString();
                    }
                }
                else
                {
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // The stored DomainID is trimmed before parsing, so surrounding whitespace
                        // still matches; a non-numeric value throws and ends the scan.
                        if (domainID == int.Parse((row[DBVariables.DomainID].ToString()).Trim()))
                        {
                            dcList[int.Parse(row[DBVariables.DCID].ToString())] = row[DBVariables.DCName].ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {

                message = e.Message;
            }
            return dcList;
        }

        /// <summary>
        /// Copies every row of the XML controller file into the controller table, and does nothing
        /// when the file does not exist.
        /// </summary>
        public static void InsertDomainControllerDataFromFile(out string message)
        {
            message = string.Empty;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                if (File.Exists(System.IO.Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, DBVariables.DomainControllerFilename)))
                {
                    DataTable dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        dictionary = new Dictionary<string, string>();
                        dictionary[DBVariables.TableName] = DBVariables.DomainControllerTable;
                        // DomainID and LogRead are copied as read; no DCID is passed, and Status
                        // is forced to ACTIVE.
                        dictionary[DBVariables.DomainID] = dataRow[DBVariables.DomainID].ToString();
                        dictionary[DBVariables.DCName] = dataRow[DBVariables.DCName].ToString();
                        dictionary[DBVariables.LogRead] = dataRow[DBVariables.LogRead].ToString();
                        dictionary[DBVariables.Status] = Status.ACTIVE;
                        DbUtil.InsertCommon(DBVariables.DomainControllerTable, dictionary, out message);
                    }
                }
            }
            catch (Exception e)
            {

                message = e.Message;
            }
        }

        /// <summary>
        /// Gets the configured DC list to domain.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static List<string> GetConfiguredDCListToDomain(string domainName, out string message)
        {
            message = string.Empty;
            List<string> result = new List<string>();
            int domainid = GetDomainID(domainName, out message);
            if (domainid != 0)
            {
                DataTable dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {
                    // No Status filter is used, so inactive controllers with log reading enabled
                    // are also returned.
                    dataTable = DbUtil.GetDataTable(string.Format("Select * from {0} where {1}={2}", DBVariables.DomainControllerTable, DBVariables.DomainID, domainid), out message);
                }
                else
                {
                    // The file path loads every controller; the DomainID test in the loop is what
                    // limits the result to this domain.
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                }
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Only an exact StatusText.Enabled counts here, so a stored "true" is not
                    // matched. DomainID is trimmed before the text comparison, e.g. " 4" matches
                    // domain 4.
                    if (dataRow[DBVariables.LogRead].ToString() == StatusText.Enabled && dataRow[DBVariables.DomainID].ToString().Trim() == domainid.ToString())
                    {
                        result.Add(dataRow[DBVariables.DCName].ToString());
                    }

                }
            }
            else
            {
                message = string.Format("Domain not configured with '{0}'", domainName);
            }
            return result;
        }

        /// <summary>
        /// DCs the exists.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="dcName">Name of the dc.</param>
        /// <param name="existid">The existid.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private static bool DCExists(object domainName, object dcName, out int existid, out string message)
        {
            bool found = false;
            DataTable dataTable;
            DataRow[] row;
            message = string.Empty;
            existid = 0;
            try
            {
                // The object arguments are cast here; an unknown domain returns false with existid
                // 0 and a message.
                int domainid = GetDomainID((string)domainName, out message);
                if (domainid == 0)
                {
                    message = string.Format("Domain not configured '{0}'", domainName);
                    return found;
                }
                dataTable = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
                {

                    // Names are matched without a Status filter, so an inactive controller is
                    // still found, and the DCID is taken from the first matching row.
                    dataTable = DbUtil.GetDataTable(string.Format("Select {0} from {1} where {2} = '{3}' and {4} = {5} ", DBVariables.DCID, DBVariables.DomainControllerTable, DBVariables.DCName, SqlEscape(dcName), DBVariables.DomainID, domainid), out message);
                    if (dataTable.Rows.Count > 0)
                    {
                        found = true;
                        existid = int.Parse(dataTable.Rows[0][DBVariables.DCID].ToString());
                    }
                }
                else
                {
                    dataTable = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                    // The file path applies the same domain and name match with DataTable.Select
                    // on the loaded controller file.
                    row = dataTable.Select(string.Format("{0} = {1} and {2} = '{3}'", DBVariables.DomainID, domainid, DBVariables.DCName, dcName));
                    if (row.Length > 0)
                    {
                        found = true;
                        existid = int.Parse(row[0][DBVariables.DCID].ToString());
                    }
                }
            }
            catch (Exception e)
            {

                // An exception is reported through message, and found and existid keep whatever
                // was set before it.
                message = e.Message;
            }

            return found;
        }
        /// <summary>
        /// Domains the and domain controllers.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, bool>> DomainAndDomainControllers(out string message)
        {
            // Builds a map from domain name to a map of controller name and log-read flag,
            // covering domains and controllers whose Status is not 0.
            Dictionary<string, Dictionary<string, bool>> mainlist = new Dictionary<string, Dictionary<string, bool>>();
            DataTable dataTableDomain = new DataTable();
            DataTable dataTableDComain = new DataTable();
            if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
            {
                // Each table is read with one query, and the two are joined in memory with one
                // DataTable.Select per domain.
                dataTableDomain = DbUtil.GetDataTable(String.Format("Select * from {0} where {1} != {2}", DBVariables.DomainTable, DBVariables.Status, 0), out message);
                dataTableDComain = DbUtil.GetDataTable(String.Format("Select * from {0} where {1} != {2}", DBVariables.DomainControllerTable, DBVariables.Status, 0), out message);
                foreach (DataRow domaindataRow in dataTableDomain.Rows)
                {
                    Dictionary<string, bool> dclist = new Dictionary<string, bool>();
                    foreach (DataRow dcrow in dataTableDComain.Select(String.Format("{0}='{1}'", DBVariables.DomainID, domaindataRow[DBVariables.DomainID])))
                    {
                        dclist[dcrow[DBVariables.DCName].ToString()] = dcrow[DBVariables.LogRead].ToString().ToLower() == true.ToString().ToLower() || dcrow[DBVariables.LogRead].ToString() == StatusText.Enabled;
                    }
                    mainlist[domaindataRow[DBVariables.DomainName].ToString()] = dclist;
                }
            }
            else
            {

                dataTableDomain = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                dataTableDComain = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
                foreach (DataRow domaindataRow in dataTableDomain.Rows)
                {
                    // The file path skips domains whose Status text equals Status.INACTIVE and
                    // filters controllers on Status <> 0 through Select.
                    if (domaindataRow[DBVariables.Status].ToString() == Status.INACTIVE)
                        continue;
                    Dictionary<string, bool> dclist = new Dictionary<string, bool>();
                    foreach (DataRow dcrow in dataTableDComain.Select(string.Format("{0} = {1} and {2} <> {3}", DBVariables.DomainID, domaindataRow[DBVariables.DomainID], DBVariables.Status, 0)))
                    {
                        dclist[dcrow[DBVariables.DCName].ToString()] = dcrow[DBVariables.LogRead].ToString().ToLower() == true.ToString().ToLower() || dcrow[DBVariables.LogRead].ToString() == StatusText.Enabled;
                    }
                    mainlist[domaindataRow[DBVariables.DomainName].ToString()] = dclist;
                }


            }
            // When no domain is configured, the scope from ADCommonMethods.GetLocalScopeManagement
            // is returned instead, with every one of its controllers flagged for log reading.
            if (mainlist.Count == 0)
            {
                Dictionary<string, bool> dclist = new Dictionary<string, bool>();
                ScopeManagement scopeManagement = ADCommonMethods.GetLocalScopeManagement();
                foreach (string dc in scopeManagement.DomainControllers)
                {
                    dclist[dc] = true;
                }
                mainlist[scopeManagement.DomainName] = dclist;
            }

            return mainlist;
        }
        /// <summary>
        /// Gets the scope management.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static GeneralLib.ScopeManagement GetScopeManagement(string domainName, out string message)
        {
            // An empty ScopeManagement is returned when no domain row matches the name.
            ScopeManagement scopeManagement = new ScopeManagement();
            DataTable dataTableDomain = new DataTable();
            DataTable dataTablDC = new DataTable();
            if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
            {
                // Every domain and controller row is read with no Status filter, so the
                // credentials of inactive domains are still available.
                dataTableDomain = DbUtil.GetDataTable(string.Format("Select * from {0}", DBVariables.DomainTable), out message);
                dataTablDC = DbUtil.GetDataTable(string.Format("Select * from {0}", DBVariables.DomainControllerTable), out message);
            }
            else
            {
                dataTableDomain = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                dataTablDC = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
            }
            foreach (DataRow datarow in dataTableDomain.Rows)
            {
                // Names match case-insensitively through ToLower; if two rows match, the later
                // row's fields win and the controllers of both are added.
                if (datarow[DBVariables.DomainName].ToString().ToLower() == domainName.ToLower())
                {
                    scopeManagement.Username = datarow[DBVariables.UserName].ToString();
                    // The stored encrypted password is decrypted here, so the returned scope
                    // carries usable credentials, as UpdateAdmins needs for GetSid.
                    scopeManagement.Password = GeneralLib.PasswordUtil.PasswordUtils.GetDecryptedPasswordString(datarow[DBVariables.Password].ToString());
                    // DomainName is set from the argument, which keeps the caller's casing rather
                    // than the stored one.
                    scopeManagement.DomainName = domainName;
                    scopeManagement.Scope = datarow[DBVariables.Scope].ToString();
                    foreach (DataRow dataRow in dataTablDC.Rows)
                    {
                        // Controllers are linked by comparing DomainID text, with no trimming and
                        // no Status check.
                        if (datarow[DBVariables.DomainID].ToString() == dataRow[DBVariables.DomainID].ToString())
                        {
                            scopeManagement.DomainControllers.Add(dataRow[DBVariables.DCName].ToString());
                        }
                    }
                }
            }
            return scopeManagement;
        }

        /// <summary>
        /// Domainses the list.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static List<ScopeInfo> DomainsList(out string message)
        {
            List<ScopeInfo> listOfDom = new List<ScopeInfo>();
            DataTable dataTableDomain = new DataTable();
            DataTable dataTablDC = new DataTable();
            // The database path drops Status 0 rows in the queries; the file path loads everything
            // and relies on the checks in the loop.
            if (DbUtil.DatabaseInstance.Edition != DBManager.Common.SQLITE)
            {
                dataTableDomain = DbUtil.GetDataTable(string.Format("select * from {0} where {1} != 0", DBVariables.DomainTable, DBVariables.Status), out message);
                dataTablDC = DbUtil.GetDataTable(string.Format("select * from {0} where {1} != 0", DBVariables.DomainControllerTable, DBVariables.Status), out message);
            }
            else
            {
                dataTableDomain = DbUtil.GetDataFromFile(DBVariables.DomainFilename, out message);
                dataTablDC = DbUtil.GetDataFromFile(DBVariables.DomainControllerFilename, out message);
            }


            // The try covers only the row loop, so an exception raised while loading the tables is
            // not caught here.
            try
            {
                foreach (DataRow datarow in dataTableDomain.Rows)
                {
                    // Rows whose Status text equals Status.INACTIVE are skipped.
                    if (datarow[DBVariables.Status].ToString() == Status.INACTIVE)
                        continue;
                    ScopeInfo scopeInfo = new ScopeInfo();
                    scopeInfo.DomainName = datarow[DBVariables.DomainName].ToString();
                    scopeInfo.Scope = datarow[DBVariables.Scope].ToString();
                    // The password is not copied into ScopeInfo; only name, scope, user name,
                    // admins and controllers are filled.
                    scopeInfo.UserName = datarow[DBVariables.UserName].ToString();
                    scopeInfo.Admins = new List<string>();
                    // RemoveEmptyEntries makes an empty Admins value give an empty list, and
                    // "12,,40" gives two lookups.
                    string[] admins = datarow[DBVariables.Admins].ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string userID in admins)
                    {
                        scopeInfo.Admins.Add(UserMappingManager.GetUserNameById(userID, scopeInfo.DomainName, out message));
                    }
                    Dictionary<string, bool> dcs = new Dictionary<string, bool>();
                    foreach (DataRow dcrow in dataTablDC.Rows)
                    {
                        // Controllers are joined by DomainID text and must not be INACTIVE; the
                        // flag follows the same "true"-or-Enabled rule as GetDCListToDomain.
                        if (dcrow[DBVariables.DomainID].ToString() == datarow[DBVariables.DomainID].ToString() && dcrow[DBVariables.Status].ToString() != Status.INACTIVE)
                        {
                            dcs[dcrow[DBVariables.DCName].ToString()] = dcrow[DBVariables.LogRead].ToString().ToLower() == true.ToString().ToLower() || dcrow[DBVariables.LogRead].ToString() == StatusText.Enabled;
                        }
                    }
                    scopeInfo.DomainControllers = dcs;
                    listOfDom.Add(scopeInfo);
                }
            }
            catch (Exception e)
            {

                // An exception stops the scan, and the domains built so far are returned.
                message = e.Message;
            }
            return listOfDom;
        }

        /// <summary>
        /// Computes the next ID for a file-backed table as one above the largest value in
        /// identityColumn, returned as text ready for the row dictionary.
        /// </summary>
        public static string IdentityForFileSystem(DataTable fileData, string identityColumn, out string message)
        {
            // An empty table gives "1".
            string identity = 1.ToString();
            int maxidentity;
            message = string.Empty;
            try
            {
                if (fileData.Rows.Count > 0)
                {
                    maxidentity = 0;
                    // Every row is parsed, e.g. IDs 1, 4 and 2 give a maximum of 4 and a result of
                    // "5".
                    foreach (DataRow row in fileData.Rows)
                        maxidentity = Math.Max(maxidentity, int.Parse(row[identityColumn].ToString()));
                    identity = (maxidentity + 1).ToString();
                }
            }
            catch (Exception e)
            {

                // A non-numeric ID throws before identity is changed, so the result falls back to
                // "1" with the error in message.
                message = e.Message;
            }

            return identity;

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
