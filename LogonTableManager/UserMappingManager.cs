/*
 * Stores and looks up user-to-domain mappings (user name, SID, domain id, user id) in one table,
 * using either a SQL database or a file-based store depending on DbUtil.DatabaseInstance.Edition.
 * Every public method branches on that edition: the SQL path formats a query string and calls
 * GetDataTable, while the file path loads the whole mapping file with GetDataFromFile and filters
 * it with DataTable.Select. Domain names become numeric ids through
 * DomainAndControllerManager.GetDomainID, and a SID that fails CheckSID is resolved from Active
 * Directory by user name. Every value built into a query or filter goes through EscapeSqlValue,
 * and errors usually come back through the out message rather than as exceptions.
 */
using System;
using System.Data;
using LogonCommonLibrary;
using DBManager;
using GeneralLib;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using ADLibrary;

namespace LogonTableManager
{
    public class UserMappingManager
    {
        /// <summary>
        /// fxn to insert new user or insert new domain in an existing user
        /// </summary>
        /// <param name="domainName">Active Directory</param>
        /// <param name="username">Test/TestUser</param>
        /// <param name="userSid">S-1-5-21-2330682761-3548193616-3054983345-1008</param>
        public static bool InsertUser(string domainName, string username, string userSid, out string message)
        {
            // The out message is overwritten by each helper call in turn, so the caller sees only
            // the message from the last step that ran.
            int domainId;
            ScopeManagement scopeManagement;
            Dictionary<string, string> data;

            domainId = DomainAndControllerManager.GetDomainID(domainName, out message);

            // If the given SID fails CheckSID, the SID is looked up in Active Directory by user
            // name within the domain's scope, replacing the caller's value.
            if (!LogonCommonMembers.CheckSID(userSid, out message))
            {
                scopeManagement = DomainAndControllerManager.GetScopeManagement(domainName, out message);
                userSid = ADCommonMethods.GetSid(scopeManagement, username, out message);
            }

            // A SID that is null or empty skips the duplicate check entirely; a match is counted
            // only within the same domain, so one SID can be stored once per domain.
            if (!string.IsNullOrEmpty(userSid) && CheckSIDExist(userSid.Trim(), domainId, out message))
            {
                message = Constants.MSG_USER_ALREADY_EXIST;
                return false;
            }

            data = new Dictionary<string, string>();

            // The file store assigns no id itself, so the next UserID is derived from the rows
            // already in the file; the SQL path leaves UserID out of the dictionary.
            if (DBManager.DbUtil.DatabaseInstance.Edition == Constants.DB_Excel)
                data[DBVariables.UserID] = DomainAndControllerManager.IdentityForFileSystem(DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message), DBVariables.UserID, out message);

            // The TableName entry travels with the column values, so InsertCommon receives the
            // target table inside the same dictionary.
            data[DBVariables.TableName] = DBVariables.UserMappingTable;
            data[DBVariables.UserName] = username.Trim();
            data[DBVariables.UserSID] = userSid.Trim();
            data[DBVariables.DomainID] = domainId.ToString();

            return DBManager.DbUtil.InsertCommon(Constants.DB_UserMapping, data, out message);
        }

        /// <summary>
        /// Function to check whether given userSid exist in user mapping or not.
        /// </summary>
        /// <param name="userSID">User SID</param>
        /// <param name="domainid">Domain id</param>
        /// <param name="message">out message</param>       
        /// <returns>true if SID exist else false.</returns>
        public static bool CheckSIDExist(string userSID, int domainid, out string message)
        {
            // A false result means either no match or a failure; after an exception, message holds
            // the exception text, so callers must check it to tell the two apart.
            DataTable data = new DataTable();
            bool state = false;

            message = string.Empty;

            try
            {
                if (DBManager.DbUtil.DatabaseInstance.Edition != Constants.DB_Excel)
                {
                    // The SID is matched together with the domain id, so the same SID under
                    // another domain does not count as existing.
                    data = DBManager.DbUtil.GetDataTable(string.Format(Constants.QRY_CHECK_USER_SID, DBVariables.UserMappingTable, DBVariables.UserSID, EscapeSqlValue(userSID), DBVariables.DomainID, domainid), out message);

                    state = data.Rows.Count > 0;
                }
                else
                {
                    data = DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message);
                    // Select is only run when the file has rows; an empty file leaves state false.
                    if (data.Rows.Count > 0)
                         state = data.Select(string.Format(Constants.FILTER_BY_USERID_AND_DOMAINID, DBVariables.UserSID, EscapeSqlValue(userSID),DBVariables.DomainID, domainid)).Length > 0;
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return state;
        }
        
        /// <summary>
        /// Function to get the id.
        /// </summary>
        public static int GetUserID(string userSid, string username, string domainName, out  string message)
        {
            ScopeManagement scopeManagement;
            DataTable data;
            int domainId;
            DataRow[] rows;
            // Zero is returned when nothing matches or an exception occurs, and CheckValidUser
            // relies on a positive id meaning a valid user.
            int id = 0;

            try
            {
                // As in InsertUser, an invalid SID is replaced by the one Active Directory returns
                // for the user name before the lookup.
                if (!LogonCommonMembers.CheckSID(userSid, out message))
                {
                    scopeManagement = DomainAndControllerManager.GetScopeManagement(domainName, out message);                   
                    userSid = ADCommonMethods.GetSid(scopeManagement, username, out message);
                }

                data = new DataTable();
                domainId = DomainAndControllerManager.GetDomainID(domainName, out message);

                if (DBManager.DbUtil.DatabaseInstance.Edition != Constants.DB_Excel)
                {
                    // A row must match the SID, the domain id and the user name together; only the
                    // first matching row's UserID is used.
                    data = DBManager.DbUtil.GetDataTable(string.Format(Constants.QRY_SELECT_USER_ID, DBVariables.UserMappingTable, DBVariables.UserSID, EscapeSqlValue(userSid), DBVariables.DomainID, domainId, DBVariables.UserName, EscapeSqlValue(username)), out message);

                    if (data.Rows.Count > 0)
                        id = int.Parse(data.Rows[0][DBVariables.UserID].ToString());

                }
                else
                {
                    data = DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message);

                    if (data.Rows.Count > 0)
                    {
                        // The file filter is given its arguments in the same order as the SQL
                        // query: SID, domain id, then user name.
                        rows = data.Select(string.Format(Constants.QRY_SELECT_GROUP_ID_FROM_FILE, DBVariables.UserSID, EscapeSqlValue(userSid), DBVariables.DomainID, domainId, DBVariables.UserName, EscapeSqlValue(username)));

                        if (rows.Length > 0)
                            id = int.Parse(rows[0][DBVariables.UserID].ToString());
                    }   

                }
            }
            catch (Exception e)
            { 
                message = e.Message;
            }

            return id;
        }

        /// <summary>
        /// Function to Check the SID exist in database or not.
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="domainName">Domain name</param>
        /// <param name="userSID">User SID</param>
        /// <param name="message">out message</param>               
        /// <returns>true if exist otherwise false.</returns>
        public static bool CheckSIDExist(string userName, string domainName, out string userSID, out string message)
        {
            // Unlike the other lookups, this overload has no try/catch, so exceptions from
            // GetDomainID or the data layer reach the caller.
            DataTable data;
            int domainId;
            DataRow[] rows;
            
            bool found = false;

            domainId = DomainAndControllerManager.GetDomainID(domainName, out message);
            // userSID stays empty whenever no row matches, including when the file store has no
            // rows.
            userSID = string.Empty;
            
            if (DBManager.DbUtil.DatabaseInstance.Edition != Constants.DB_Excel)
            {
                // The search key here is the user name and domain id, not the SID; the SID of the
                // first matching row is returned through userSID.
                data = DBManager.DbUtil.GetDataTable(string.Format(Constants.QRY_SELECT_USER_SID, DBVariables.UserMappingTable, DBVariables.UserName, EscapeSqlValue(userName), DBVariables.DomainID, domainId), out message);
                found = data.Rows.Count > 0;

                if (found)
                    userSID = data.Rows[0][DBVariables.UserSID].ToString();
            }
            else
            {
                data = DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message);

                if (data.Rows.Count > 0)
                {
                    rows = data.Select(string.Format(Constants.FILTER_BY_TABLEID_AND_TABLENAME, DBVariables.DomainID, domainId, DBVariables.UserName, EscapeSqlValue(userName)));
                    found = rows.Length > 0;

                    if (found)
                        userSID = rows[0][DBVariables.UserSID].ToString();
                }
            }

            return found;
        }
        
        /// <summary>
        /// Fxn to get complete data of usermapping.
        /// </summary>
        public static Dictionary<int,string> GetAllUserWithId(out string message)
        {
            // Rows with the same UserID overwrite one another, so the last row read wins; after an
            // exception, the entries added so far are still returned.
            Dictionary<int, string> result = new Dictionary<int, string>();
            message = string.Empty;
            try
            {
                if (DBManager.DbUtil.DatabaseInstance.Edition != Constants.DB_Excel)
                {
                    // Every row in the mapping table is read regardless of domain, so user ids
                    // from all domains share one dictionary.
                    foreach (DataRow row in DBManager.DbUtil.GetDataTable(string.Format(Constants.QRY_SELECT_ALL, DBVariables.UserMappingTable), out message).Rows)
                        result[int.Parse(row[DBVariables.UserID].ToString())] = row[DBVariables.UserName].ToString();
                }
                else
                {
                    foreach (DataRow row in DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message).Rows)
                        result[int.Parse (row[DBVariables.UserID].ToString())] = row[DBVariables.UserName].ToString();
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Fxn to get complete data of usermapping for a domain.
        /// </summary>
        public static Dictionary<int, string> GetAllUserWithId(string domainName, out string message)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            message = string.Empty;
            DataRow[] rows;
            int domainId;

            try
            {
                domainId = DomainAndControllerManager.GetDomainID(domainName, out message);
                if (DBManager.DbUtil.DatabaseInstance.Edition != Constants.DB_Excel)
                {
                    // Only rows whose DomainID equals the resolved domain id are returned; an
                    // unknown domain yields whatever id GetDomainID gives for it.
                    foreach (DataRow row in DBManager.DbUtil.GetDataTable(string.Format(Constants.QRY_SELECT_BYID, DBVariables.UserMappingTable, DBVariables.DomainID, domainId), out message).Rows)
                        result[int.Parse(row[DBVariables.UserID].ToString())] = row[DBVariables.UserName].ToString();
                }
                else
                {
                    DataTable tempDtEx = DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message);

                    if ( tempDtEx.Rows.Count > 0)
                    {
                        // The whole file is loaded and filtered in memory by domain id, so cost
                        // grows with the size of the mapping file, not of the domain.
                        rows = tempDtEx.Select (string.Format(Constants.FILTER_STRING, DBVariables.DomainID, domainId));
                        foreach (DataRow row in rows)
                        {
                            result[int.Parse(row[DBVariables.UserID].ToString())] = row[DBVariables.UserName].ToString();
                        }
                    }                    
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Function to validate the user in the domain and get its id.
        /// </summary>
        public static bool CheckValidUser(string userName, string domainName, out int userId, out string message)
        {
            bool result = false;
            string userSid;

            message = string.Empty;
            userId = 0;

            try
            {
                // The SID is always fetched from Active Directory here, so a user missing from the
                // directory reaches GetUserID with whatever GetSid returned, and the name-based
                // resolution there runs only if that SID fails CheckSID.
                ScopeManagement ScopeManagement = DomainAndControllerManager.GetScopeManagement(domainName, out message);
                userSid = ADCommonMethods.GetSid(ScopeManagement, userName, out message);
                userId = GetUserID(userSid, userName, domainName, out message);
                // A user counts as valid only if a stored mapping matches the SID, user name and
                // domain, giving a positive id.
                result = userId > 0;
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Fxn to read the user mapping file and insert its rows into database.
        /// </summary>
        /// <param name="message">message if any error occurs</param>
        public static void InsertDataFromFile( out string message)
        {
            message = string.Empty;

            try
            {
                // Nothing is read or inserted unless the mapping file exists in the configuration
                // directory; in that case message stays empty.
                if (File.Exists(Path.Combine(LogonCommonLibrary.LogonCommonVariables.GetConfigDirectory, Constants.USER_MAPPING_XL)))
                {
                    DataTable userMapping;
                    Dictionary<string, string> tableColumns;
                    string rowMessage;

                    userMapping = DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message);
                    // Each row's name, SID and domain id are copied but its UserID is not, so ids
                    // for inserted rows are left to InsertCommon and the store.
                    foreach (DataRow row in userMapping.Rows)
                    {
                        tableColumns = new Dictionary<string, string>();

                        tableColumns[DBVariables.TableName] = DBVariables.UserMappingTable;
                        tableColumns[DBVariables.UserName] = row[DBVariables.UserName].ToString();
                        tableColumns[DBVariables.UserSID] = row[DBVariables.UserSID].ToString();
                        tableColumns[DBVariables.DomainID] = row[DBVariables.DomainID].ToString();

                        // A failed row does not stop the loop; message keeps the text from the
                        // last failing row, or the text from GetDataFromFile if every row
                        // succeeds.
                        if (!DBManager.DbUtil.InsertCommon(Constants.DB_UserMapping, tableColumns, out rowMessage))
                            message = rowMessage;
                    }
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }
        }

        /// <summary>
        /// Function to get the user name as per Id.
        /// </summary>
        public static string GetUserNameById (object userId, string domainName, out string message)
        {
            DataTable data;
            DataRow[] rows;
            // The empty string is returned when no row matches or when an exception occurs.
            string userName = "";
            int domainId;

            try
            {
                domainId = DomainAndControllerManager.GetDomainID(domainName, out message);

                if (DBManager.DbUtil.DatabaseInstance.Edition != Constants.DB_Excel)
                {
                    // userId is an object so callers may pass an int or a string; only a string
                    // gets its quotes doubled, and other values are formatted as they are.
                    data = DBManager.DbUtil.GetDataTable(string.Format(Constants.QRY_SELECT_USER_BY_ID, DBVariables.UserMappingTable, DBVariables.DomainID, domainId, DBVariables.UserID, EscapeSqlValue(userId)), out message);

                    if (data.Rows.Count > 0)
                        userName = data.Rows[0][DBVariables.UserName].ToString();
                }
                else
                {
                    data = DBManager.DbUtil.GetDataFromFile(Constants.DB_UserMapping, out message);
                    // Select on a table with no rows returns an empty array, so this branch needs
                    // no row-count check.
                    rows = data.Select(string.Format(Constants.FILTER_BY_USERID, DBVariables.DomainID, domainId, DBVariables.UserID, EscapeSqlValue(userId)));
                    if (rows.Length > 0)
                        userName = rows[0][DBVariables.UserName].ToString();
                }
            }
            catch (Exception e)
            {
                message = e.Message;
            }

            return userName;
        }

        /// <summary>
        /// Doubling single quotes keeps a value inside a quoted literal for both SQL and
        /// DataTable.Select expressions, for example O'Neil becomes O''Neil. Non-string values,
        /// including null, are returned unchanged, and string.Format then writes null as an empty
        /// string.
        /// </summary>
        private static object EscapeSqlValue(object value)
        {
            string text = value as string;
            return text == null ? value : text.Replace("'", "''");
        }
    }
}
