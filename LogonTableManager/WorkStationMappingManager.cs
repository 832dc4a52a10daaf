using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ADLibrary;
using DBManager;
using GeneralLib;
using LogonCommonLibrary;

namespace LogonTableManager
{
    public class WorkStationMappingManager
    {
        /// <summary>
        /// Method to insert Computer Detail and return hostname if needed
        /// </summary>
        /// <param name="computerName"></param>
        /// <param name="dcName"> host name to be updated into dctable column in log file, will be updated as same as hostname</param>
        /// <param name="domainid"></param>
        /// <param name="wsName"> Execptional case : in case of multiple ip, wsname is the name which is to be populated as computer name</param>
        /// <param name="message"></param>
        /// <returns> boolean </returns>
        public static bool InsertWorkStation(string computerName, string dcName, int domainid, out string wsName, out string message)
        {
            string hostname;
            // A blank name, or one equal to dcName, means the event came from the DC itself, so
            // dcName is used. Otherwise the name is treated as an IP and resolved. The comparison
            // with dcName is case-sensitive.
            if (string.IsNullOrEmpty(computerName.Trim()) || computerName.Equals(dcName))//ip address is that of dc
                hostname = dcName;
            else
                hostname = ADLibrary.ADCommonMethods.GetComputerNameFromIP(computerName, out message);

            // The resolved host name, not the given address, is returned in wsName and used as the
            // key. This way a computer with several IPs maps to one row.
            wsName = computerName = hostname; // this is for exceptional case where one computer has multiple ips
            if (CheckWorkstationExist(computerName.Trim(), domainid, out message) == false)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                //computer id must be populated. There is no identity in database since standard version
                if (DbUtil.DatabaseInstance.Edition == DBConstant.StandardEdition)  //in case of sql compact, it is file based not database
                    dic[DBVariables.ComputerID] = DomainAndControllerManager.IdentityForFileSystem(DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message), DBVariables.ComputerID, out message);
                dic[DBVariables.TableName] = DBVariables.WorkstationMappingTable;
                dic[DBVariables.ComputerName] = computerName;
                dic[DBVariables.DomainID] = domainid.ToString();
                return DbUtil.InsertCommon(LogonCommonVariables.ComputerMappingFile, dic, out message);
            }
            else
            {
                // An existing computer returns false with ComputerNameExists, so false alone does
                // not mean a store error.
                message = MessageVariables.ComputerNameExists;
                return false;
            }
        }


        /// <summary>
        /// Checks if workstation is existed in workstation mapping table or not
        /// </summary>
        /// <param name="computerName"></param>
        /// <param name="domainid"></param>
        /// <param name="message"> out variable holds the database error</param>
        /// <returns></returns>
        public static bool CheckWorkstationExist(string computerName, int domainid, out string message)
        {
            DataTable dt;
            bool flag;
            DataRow[] rows;
            if (DbUtil.DatabaseInstance.Edition != DBConstant.StandardEdition)
            {
                // The name is quoted and has its quotes doubled by EscapeQuotes. domainid is an
                // int and goes in unquoted.
                dt = DbUtil.GetDataTable(string.Format("SELECT * FROM {0} WHERE {1} = '{2}' AND {3} = {4}",
                    DBVariables.WorkstationMappingTable, DBVariables.ComputerName, EscapeQuotes(computerName), DBVariables.DomainID, domainid), out message);
                flag = false;
                if (dt.Rows.Count > 0)
                    flag = true;
            }
            else
            {
                dt = DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message);
                flag = false;
                if (dt.Rows.Count > 0)
                {
                    rows = dt.Select(string.Format("{0} = '{1}' AND {2} = {3}", DBVariables.ComputerName, EscapeQuotes(computerName), DBVariables.DomainID, domainid));
                    flag = rows.Length > 0;
                }
            }

            return flag;
        }

        /// <summary>
        /// method to return computer id
        /// </summary>
        /// <param name="computerName"></param>
        /// <param name="domainid"></param>
        /// <param name="message"></param>
        /// <returns>int as computerid</returns>
        public static int GetComputerID(string computerName, int domainid, out string message)
        {
            DataTable dt;
            int computerid;
            DataRow[] rows;
            string workstationid;
            if (DbUtil.DatabaseInstance.Edition == DBConstant.StandardEdition)
            {
                dt = DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message);
                computerid = 0;
                if (dt.Rows.Count > 0)
                {
                    rows = dt.Select(string.Format("{0} = '{1}' AND {2} = {3}", DBVariables.ComputerName, EscapeQuotes(computerName), DBVariables.DomainID, domainid));
                    if (rows.Length > 0)
                        workstationid = rows[0][DBVariables.ComputerID].ToString();
                    else
                        workstationid = "0";
                    // With no matching row the id is "0", so 0 means "not found". An empty file
                    // also gives 0.
                    computerid = int.Parse(workstationid);
                }
            }
            else
            {
                dt = DbUtil.GetDataTable(string.Format("SELECT * FROM {0} WHERE {1} = '{2}' AND {3} = {4}",
                DBVariables.WorkstationMappingTable, DBVariables.ComputerName, EscapeQuotes(computerName), DBVariables.DomainID, domainid), out message);
                if (dt.Rows.Count > 0)
                    workstationid = dt.Rows[0][DBVariables.ComputerID].ToString();
                else
                    workstationid = "0";
                computerid = int.Parse(workstationid);
            }
            return computerid;
        }
        /// <summary>
        /// method to return computer id with hostname
        /// </summary>
        /// <param name="computerName"></param>
        /// <param name="hostName"></param>
        /// <param name="domainid"></param>
        /// <param name="message"></param>
        /// <returns>int as computerid</returns>
        public static int GetComputerID(string computerName, string hostName, int domainid, out string message)
        {
            DataTable dt;
            int computerid;
            DataRow[] rows;
            string workstationid;
            if (DbUtil.DatabaseInstance.Edition == DBConstant.StandardEdition)
            {
                dt = DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message);
                // Unlike the two-argument overload, this also requires HostName to match, so the
                // same name with another host gives 0.
                rows = dt.Select(string.Format("{0} = '{1}' AND {2} = {3} AND {4} = '{5}'", DBVariables.ComputerName, EscapeQuotes(computerName), DBVariables.DomainID, domainid, DBVariables.HostName, EscapeQuotes(hostName)));
                if (rows.Length > 0)
                    workstationid = rows[0][DBVariables.ComputerID].ToString();
                else
                    workstationid = "0";
                computerid = int.Parse(workstationid);
            }
            else
            {
                dt = DbUtil.GetDataTable(string.Format("SELECT * FROM {0} WHERE {1} = '{2}' AND {3} = {4} AND {5} = '{6}'",
                DBVariables.WorkstationMappingTable, DBVariables.ComputerName, EscapeQuotes(computerName), DBVariables.DomainID, domainid, DBVariables.HostName, EscapeQuotes(hostName)), out message);
                if (dt.Rows.Count > 0)
                    workstationid = dt.Rows[0][DBVariables.ComputerID].ToString();
                else
                    workstationid = "0";
                computerid = int.Parse(workstationid);
            }
            return computerid;
        }

        /// <summary>
        /// method to retrieve all computerid and computer name
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static Dictionary<int, string> GetAllComputerWithId(out string message)
        {
            Dictionary<int, string> computerList = new Dictionary<int, string>();
            try
            {
                DataTable dt = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBConstant.StandardEdition)
                {
                    //table doesnt have domainname. Skipped the filter and just load everything as workstation is per computer
                    dt = DbUtil.GetDataTable(string.Format("SELECT {0},{1} FROM {2}", DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.WorkstationMappingTable), out message);
                }
                else
                {
                    dt = DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message);
                }
                // Both branches fill the dictionary keyed by ComputerID. A repeated id keeps the
                // last name, and a non-numeric id stops the loop, returning the partial list with
                // the exception text.
                foreach (DataRow r in dt.Rows)
                {
                    computerList[int.Parse(r[DBVariables.ComputerID].ToString())] = r[DBVariables.ComputerName].ToString();
                }

            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return computerList;
        }

        /// <summary>
        /// method to retrieve all computerid and computer name
        /// </summary>
        /// <param name="domainName"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static Dictionary<int, string> GetAllComputerWithId(string domainName, out string message)
        {
            Dictionary<int, string> computerList = new Dictionary<int, string>();
            try
            {
                int domainId = DomainAndControllerManager.GetDomainID(domainName, out message);
                DataTable dt = new DataTable();
                if (DbUtil.DatabaseInstance.Edition != DBConstant.StandardEdition)
                {
                    dt = DbUtil.GetDataTable(string.Format("SELECT {0},{1} FROM {2} WHERE {3}={4}", DBVariables.ComputerID, DBVariables.ComputerName, DBVariables.WorkstationMappingTable, DBVariables.DomainID, domainId), out message);
                    foreach (DataRow r in dt.Rows)
                    {
                        computerList[int.Parse(r[DBVariables.ComputerID].ToString())] = r[DBVariables.ComputerName].ToString();
                    }
                }
                else
                {
                    dt = DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message);
                    if (dt.Rows.Count > 0)
                    {
                        // DomainID is numeric, so the value is not quoted in the filter.
                        DataRow[] rows = dt.Select(string.Format("{0}={1}", DBVariables.DomainID, domainId));
                        foreach (DataRow r in rows)
                        {
                            computerList[int.Parse(r[DBVariables.ComputerID].ToString())] = r[DBVariables.ComputerName].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return computerList;
        }
        /// <summary>
        /// method to check if event log is generated by logon computer or not
        /// </summary>
        /// <param name="computerName">IP address</param>
        /// <param name="domainName">name of domain to which computer belongs</param>
        /// <param name="computerId">returns computerId as int</param>
        /// <param name="hostname">returns hostname of computer (if no hostname then ip address itself) </param>
        /// <param name="cn">returns ADCN of computer </param>
        /// <param name="message">error message</param>
        /// <returns></returns>
        public static bool CheckValidComputer(string computerName, string domainName, out int computerId, out string hostname, out string cn, out string message)
        {
            bool flag = false;
            hostname = message = cn = string.Empty;
            computerId = 0;
            try
            {
                ScopeManagement scope = DomainAndControllerManager.GetScopeManagement(domainName, out message);
                // computerName is replaced by the name AD resolves. hostname and cn come from the
                // same call and feed the three-part lookup below.
                computerName = ADCommonMethods.GetComputerName(scope, computerName, out hostname, out cn, out message);
                int domainid = DomainAndControllerManager.GetDomainID(domainName, out message);
                computerId = GetComputerID(computerName, hostname, domainid, out message);
                // flag is true whenever no exception was thrown, even if computerId is 0 because
                // no row matched. Callers must check computerId as well.
                flag = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// method to retrieve data from file and insert into database
        /// </summary>
        /// <param name="message"></param>
        public static void InsertDataFromFile(out string message)
        {
            message = string.Empty;
            try
            {
                if (File.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, LogonCommonVariables.ComputerMappingFile)))
                {
                    DataTable dt = DbUtil.GetDataFromFile(LogonCommonVariables.ComputerMappingFile, out message);
                    Dictionary<string, string> dic;
                    foreach (DataRow dr in dt.Rows)
                    {
                        dic = new Dictionary<string, string>();
                        dic[DBVariables.TableName] = DBVariables.WorkstationMappingTable;
                        dic[DBVariables.ComputerName] = dr[DBVariables.ComputerName].ToString();
                        dic[DBVariables.DomainID] = dr[DBVariables.DomainID].ToString();
                        // ComputerID is not copied from the file. message holds only the last
                        // insert's result, so an earlier failure is overwritten by a later
                        // success.
                        DbUtil.InsertCommon(LogonCommonVariables.ComputerMappingFile, dic, out message);
                    }                    
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /// <summary>
        /// Doubles single quotes: "o'b" becomes "o''b". null stays null, and string.Format writes
        /// it as an empty string inside the quotes.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
