using System;
using System.Collections.Generic;
using System.ServiceProcess;
using LogonCommonLibrary;
using LogonTableManager;
using GeneralLib;
using System.Data;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace LogonService
{
    /*
     * Class name : LogonManager
     * Description : This class implements all the methods declared in ILogonManager
     *               which is configured into interface Duplex end point bnding.
     *               So the client communicates with this end point through the methods declared in ILogonManager
     */ 
    public class LogonManager : ILogonManager.ILogonClient
    {
        /*
         * Function name : InsertDomain
         * Description : This function is to configure an active directory domain,by invoking the method
         *               InsertDomainDetail() in DomainAndControllerManager from LogonTableManager.
         * Parameters : domainName -Name of the domain that is need to configure
         *              scope - Scope is represented as the domain Distinguished Name Eg:(dc=dotnet,dc=com)
         *              userName - The user name of an account with administrative credentials of the domain
         *              password - The password of the domain admin user name
         *              dcs - List of domain controller within the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool -This returns true when a domain is configured successfully otherwise false 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertDomain(string domainName, string scope, string userName, string password, Dictionary<string, bool> dcs, out string message)
        {
            // Stays false whenever the license limit stops the insert; message then states the
            // limit and the count.
            bool result = false;
            try
            {
                // The limit is checked only when a license file exists; a domain without a license
                // entry is accepted with no limit.
                string licenseInfo = GetLicenseInfo(out message);
                bool retVal = true;
                if (!string.IsNullOrEmpty(licenseInfo))
                {
                    XElement x = XElement.Parse(licenseInfo);
                    Licenses l = Licenses.GetLicensesFromXml(x);
                    LicenseInfo licenseInf = l.RegdLicenses.Find(delegate (LicenseInfo license)
                    {
                        if (license.DomainName.Equals(domainName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    });

                    if (licenseInf != null)
                    {
                        // Counts every entry of dcs whether its flag is true or false, so it
                        // equals dcs.Count.
                        int dcCount = dcs.Select(license => license.Value).Count();
                        // Equal counts pass: a license for 3 allows exactly 3 domain controllers.
                        if (licenseInf.NoOfLics >= dcCount)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                            message = string.Format("This domain can have maximum of {0} Domain Controllers but you have {1} Domain Controller",
                                licenseInf.NoOfLics, dcCount);
                        }
                    }
                    else
                    {
                        retVal = true;
                    }
                }

                if (retVal)
                {
                    // The domain row goes in first, the controllers after it, and the timer starts
                    // only after both.
                    result = DomainAndControllerManager.InsertDomainDetail(domainName, scope, userName, password, out message);
                    if (result)
                    {
                        // Each call in this loop overwrites message, so on return it holds only
                        // the text of the last call. result stays true even when a controller
                        // insert reports a problem.
                        foreach (KeyValuePair<string, bool> dc in dcs)
                        {
                            DomainAndControllerManager.InsertDomainContoller(domainName, dc.Key, dc.Value, out message);
                            ServiceHelper.InsertLastEventID(out message);
                        }
                        // Reading starts for the domain only once it is stored.
                        LogonTimer.StartTimer(domainName, out message);
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return result;
        }

        /*
         * Function name : ConfiguredDomainList
         * Description : This function gets all the configured domain list.
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<ScopeInfo> -This returns list of configured domain details 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ScopeInfo> ConfiguredDomainList(out string message)
        {
            List<ScopeInfo> configuredDomainList = DomainAndControllerManager.DomainsList(out message);
            return configuredDomainList;
        }

        /*
         * Function name : GetAllDomainController
         * Description : This function gets all the domain controller within domain.
         * Parameters : domianName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<string> -This returns list of domain controller name list
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAllDomainController(string domainName, out string message)
        {
            List<string> lstDomainControllers = new List<string>();
            try
            {
                message = string.Empty;
                // Located with the credentials of the service's process, not the domain's
                // configured account. If enumeration fails part way, the controllers found so far
                // are returned along with the error text.
                Domain domain = Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, domainName));
                foreach (DomainController dc in domain.DomainControllers)
                {
                    lstDomainControllers.Add(dc.Name);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return lstDomainControllers;
        }

        /*
         * Function name : GetAllDomains
         * Description : This function gives the list of forest domains.
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<string> -This returns forest domain names 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAllDomains(out string message)
        {
            List<string> forestDomains = new List<string>();
            try
            {
                forestDomains = DomainAndControllerManager.GetAllDomain(out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return forestDomains;
        }


        /*
         * Function name : GetScopeManagement
         * Description : This function retrieves ScopeManagement of the given domain.
         * Parameters : dmainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : ScopeManagement - Return the scope management of the given domain
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScopeManagement GetScopeManagement(string domainName, out string message)
        {
            ScopeManagement scopeManagement = new ScopeManagement();
            message = string.Empty;
            try
            {
                // A null from the manager is returned as is; only an exception gives an empty
                // ScopeManagement.
                scopeManagement = DomainAndControllerManager.GetScopeManagement(domainName, out  message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                scopeManagement = new ScopeManagement();
            }
            return scopeManagement;
        }

        /*
         * Function name : DoCopyDefaultSettingsToDomainFolder
         * Description : This function copys the setting file from default location to the given domain folder.
         * Parameters : domainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : None 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoCopyDefaultSettingsToDomainFolder(string domainName, out string message)
        {
            try
            {
                ServiceHelper.DoCopyDefaultSettingsToDomainFolder(domainName, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /*
         * Function name : DeleteDomain
         * Description : This function delete the configured domain and all its records stored in DB.
         * Parameters : domainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - Return true if the domain is deleted successfully otherwise false 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteDomain(string domainName, bool completeDelete, bool deleteRecords, out string message)
        {
            bool retVal = false;
            try
            {
                // The timer is stopped before the records go, so no scheduled read writes into a
                // domain being deleted.
                LogonTimer.StopTimer(domainName, out message);
                retVal = DomainAndControllerManager.DeleteDomain(domainName, deleteRecords, out message);
                // The settings folder is removed whether or not the database delete succeeded;
                // message then holds the text of this last call.
                if (completeDelete)
                {
                    ServiceHelper.DeleteDefaultSettingsFromDomainFolder(domainName, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return retVal;
        }

        /*
         * Function name : CheckDomainStatus
         * Description : This function is to check whether the given domain is reachable.
         * Parameters : domainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - Return true if the dmain is reachable otherwise false.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckDomainStatus(string domainName, out string message)
        {
            bool retVal = false;
            try
            {
                // The message from GetScopeManagement is overwritten by the status check's own.
                retVal = ADLibrary.ADCommonMethods.CheckDomainStatus(DomainAndControllerManager.GetScopeManagement(domainName, out message), out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }


        /*
         * Function name : CheckIsCurrentDomain
         * Description : This function checks whether the given domain is the same as the domain that the user is currently logged on.
         * Parameters : domainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - Return true if the given domain is the same as current user domain otherwise false.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckIsCurrentDomain(string domainName, out string message)
        {
            bool retVal = false;
            message = string.Empty;
            try
            {
                retVal = ADLibrary.ADCommonMethods.CheckIsCurrentDomain(domainName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }

        /*
         * Function name : CheckScopeStatus
         * Description : This function is to check whether the given scope domain is reachable
                        and also it gets the list of domain controllers within the scope/domain if the scope is reachable.
         * Parameters : scopeMgmt - ScopeManagement of the given domain
         *              dclist - List of out domain controllers
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - Return true if the scope is reachable otherwise false.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckScopeStatus(ScopeManagement scopeMgmt, out List<string> dclist, out string message)
        {
            bool retVal = false;
            dclist = new List<string>();
            try
            {
                // dclist stays empty when the domain cannot be reached.
                if (ADLibrary.ADCommonMethods.CheckDomainStatus(scopeMgmt, out message))
                {
                    retVal = true;
                    dclist = ADLibrary.ADCommonMethods.GetDomainDcs(scopeMgmt, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }


        /*
         * Function name : LoadSchemaAttributes
         * Description : This function gets the list of all schema attributes configured for the given domain.
         * Parameters : domainName - name of the domain
         *              type - object type for which attributes are needed Eg:User/Computer/OU/Container
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<string> - list of the schema attributes.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> LoadSchemaAttributes(string domainName, GeneralLib.DesktopControls.ObjectType type, out string message)
        {
            try
            {
                return ADLibrary.ADCommonMethods.LoadSchemaAttributes(DomainAndControllerManager.GetScopeManagement(domainName, out message), type, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return new List<string>();
            }
        }


        /*
         * Function name : CopySettingsToAllDomains
         * Description : This function copies the given settings file to all the configured domains.
         * Parameters : domainName - name of the domain
         *              fileName - name of the file to be copied
         *              result - Out parameter, When any error occurs this contains the error message.
         * Return Type : None - 
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopySettingsToAllDomains(string domainName, string fileName, out string result)
        {
            string message = string.Empty;
            result = string.Empty;
            try
            {
                foreach (ScopeInfo scope in DomainAndControllerManager.DomainsList(out message))
                {
                    try
                    {
                        // The source domain is skipped; names are compared ordinally and with
                        // case.
                        if (scope.DomainName != domainName)
                        {
                            // Overwrites an existing file in each target folder. Each copy has its
                            // own try, so one failure does not stop the rest.
                            System.IO.File.Copy(System.IO.Path.Combine(LogonCommonVariables.GetConfigDirectory, domainName, fileName), System.IO.Path.Combine(LogonCommonVariables.GetConfigDirectory, scope.DomainName, fileName), true);
                            message = "Success";
                        }
                    }
                    catch (Exception ex)
                    {
                        message = string.Format("Failed to copy to domain due to error {0}", ex.Message);
                    }
                    // One line per configured domain, labelled with its scope.
                    result = string.Concat(result, string.Format("Copy Status For {0} : {1}", scope.Scope, message), Environment.NewLine);
                }
            }
            catch
            { }
        }


        /*
         * Function name : LoadSettings
         * Description : This function gets the content of the given setting file name.
         * Parameters : fileName - name of the file that contains the global settings for the service
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : string - Return the file content in string form 
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LoadSettings(string fileName, out string message)
        {
            string retVal;
            message = string.Empty;

            try
            {
                retVal =  LogonCommonLibrary.LogonCommonMethods.LoadSettings(fileName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = string.Empty;
            }
            return retVal;
        }

        /*
         * Function name : SaveSettings
         * Description : This function is to save the result settings in to the registry,when we are doing this operation
         *               through the client its forwarded to the service, from service this method is used to save it in 
         *               the respective registry keys.   
         * Parameters : settingString - result settings saved as a xml string
         *              fileName - name of the file that contains the global settings for the service
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - Return true on Success,false on failure.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveSettings(string settingString,string fileName, out string message)
        {
            try
            {
                message = string.Empty;

                return LogonCommonLibrary.LogonCommonMethods.SaveSettings(settingString,fileName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }


        /*
         * Function name : ServiceVersion
         * Description : This functin retrieves the current service version. 
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : string - Return the service current version.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ServiceVersion(out string message)
        {
            try
            {
                return  ServiceHelper.ServiceVersion(out message).ToString();
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return string.Empty;
            }
        }


        /*
         * Function name : GetLocalScopeManagement
         * Description : This function retrieves scopemanagement of the local system.
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : ScopeManagement - Scopemanagement of the local system. 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScopeManagement GetLocalScopeManagement(out string message)
        {
            ScopeManagement scope = new ScopeManagement();
            try
            {
                message = string.Empty;
                // On a machine outside a domain, an empty ScopeManagement is returned with no
                // message.
                if (ADLibrary.ADCommonMethods.CheckIsCurrentDomain())
                {
                    scope = ADLibrary.ADCommonMethods.GetLocalScopeManagement();
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                scope = new ScopeManagement();
            }
            return scope;
        }

        /*
         * Function name : AllSettingsConfigured
         * Description : This function checks whether all the settings are configured properly be the user
                         which is needed for service to function.
         * Parameters : missingConfig -  this return the missing configuration
         * Return Type : bool - Return true on Success,false on failure.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AllSettingsConfigured(out MissingConfiguration missingConfig, out string message)
        {
            bool retVal = true;
            missingConfig = MissingConfiguration.None;

            try
            {
                message = string.Empty;
                if ((DomainAndControllerManager.DomainsList(out message)).Count == 0)
                {
                    retVal = false;
                    missingConfig = MissingConfiguration.LogonSettingsNotConfigured;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return retVal;
        }


        /*
         * Function name : DataBaseConfigured
         * Description : This function checks whether database is configured properly which is needed for the service.
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - Return true on Success,false on failure.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DataBaseConfigured(out string message)
        {
            bool retVal = true;
            DBManagement dbManagement;

            try
            {
                message = string.Empty;
                // Counts as configured only when the stored settings give a database name; a read
                // or parse error also gives false.
                if (string.IsNullOrEmpty((dbManagement = DBManagement.GetInstanceFromXmlString(LogonCommonLibrary.LogonCommonMethods.LoadSettings(LogonCommonVariables.DatabaseConfigFileName))).DatabaseName))
                    retVal = false;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }

            return retVal;
        }


        /*
         * Function name : IsValidTrialorLicensedVersion
         * Description : This function checks for the license status for the given domain.
         * Parameters : domainName - name of the domain
         *              licMessage - Out parameter, When any error occurs this contains the license error message.
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : LicStatus - status of the license
                             NoLic = 0,
                             UnLicensed = 1,
                             TrialValid = 2,
                             TrialExpired = 3
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicStatus IsValidTrialorLicensedVersion(string domainName, out string licMessage, out string message)
        {
            LicStatus retVal;
            message = licMessage = string.Empty;
            try
            {
                retVal = ServiceHelper.CheckDomainLicense(domainName, out licMessage);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                // Any exception reports Expired rather than a failure status.
                retVal = LicStatus.Expired;
            }
            return retVal;
        }

        /*
         * Function name : GetDOmainController
         * Description : This function retrieves the configured domain controllers of the given domain.
         * Parameters : domainName - name of the domain
                        message - Out parameter,When any error occurs this contains the error message.
         * Return Type : Dictionary<string, bool> - list of configured domain controllers.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, bool> GetDOmainController(string domainName, out string message)
        {
            Dictionary<string, bool> dctDomainControllers = new Dictionary<string, bool>();
            try
            {
                message = string.Empty;
                dctDomainControllers = DomainAndControllerManager.GetDCListToDomain(domainName, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return dctDomainControllers;
        }

        /*
         * Function name : GetLogonReport
         * Description : This functin retrieves the processes logon records.
         * Parameters : domainName - name of the domain
                        message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - the logon records.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetLogonReport(string domainName, out string message)
        {
            DataTable logonReport = new DataTable("LogonReport");

            try
            {
                message = string.Empty;
                logonReport = LogonTableManager.LogonReportManager.GetLogonData(domainName, out message);

                // Numeric codes are replaced by enum names in place. An unparsable code throws,
                // leaving earlier rows converted and the error in message.
                foreach (DataRow row in logonReport.Rows)
                {
                    row[LogonCommonLibrary.DBVariables.LogonType] = Enum.GetName(typeof(LogonCommonLibrary.LogOnType), int.Parse(row[LogonCommonLibrary.DBVariables.LogonType].ToString()));
                    row[LogonCommonLibrary.DBVariables.EventType] = Enum.GetName(typeof(LogonCommonLibrary.EventType), int.Parse(row[LogonCommonLibrary.DBVariables.EventType].ToString()));
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return logonReport;
        }

        /*
         * Function name : DBStatus
         * Description : This function gets the db instance stored in the common library.
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DBManagement - DB instance 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DBManagement DBStatus(out string message)
        {
            DBManagement db;
            try
            {
                message = string.Empty;
                db = DBManager.DbUtil.DBStatus(out  message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                db = new DBManagement();
            }
            return db;
        }

        /*
         * Function name : GetUsersToReportFilter
         * Description : This function is to load all the users available and is seen in the Report client filter.
         * Parameters : domain - name of the domain for which the filter list is needed.
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : Dictionary<int, string> - users list available in the logon records for the given domain. 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, string> GetUsersToReportFilter(string domain, out string message)
        {
            Dictionary<int, string> users;
            try
            {
                users = LogonTableManager.UserMappingManager.GetAllUserWithId(domain, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                users = new Dictionary<int, string>();
            }
            return users;
        }

        /*
         * Function name : GetWorkstationsToReportFilter
         * Description : This function is to load all the workstations in the corresponding domain, and is seen in 
                         the Report client filter.
         * Parameters : domain - name of the domain for which the filter list is needed.
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : Dictionary<int, string> - workstations list available in the logon records for the given domain. 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, string> GetWorkstationsToReportFilter(string domain, out string message)
        {
            Dictionary<int, string> workstations;
            try
            {
                workstations = LogonTableManager.WorkStationMappingManager.GetAllComputerWithId(domain, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                workstations = new Dictionary<int, string>();
            }
            return workstations;
        }

        /*
         * Function name : GetDomainControllerToReportFilter
         * Description : This function is to load all the domain controllers in the corresponding domain, and is seen in 
                         the Report client filter.
         * Parameters : domain - name of the domain for which the filter list is needed.
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : Dictionary<int, string> - domain controllers list for the given domain. 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, string> GetDomainControllerToReportFilter(string domain, out string message)
        {
            Dictionary<int, string> dctDomainControllers;
            try
            {
                dctDomainControllers = LogonTableManager.DomainAndControllerManager.GetAllDomainControllerWithId(domain, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                dctDomainControllers = new Dictionary<int, string>();
            }
            return dctDomainControllers;
        }
        
        /*
         * Function name : GetReportData
         * Description : This function gets the report data result for the condition specified.
         * Parameters : reportType - Report type of the record required.
         *              reportFilter -  Report filter type 
         *              filterItem - The value for which the data is need to be filtered Eg: User/Workstation/etc
         *              startTime - start range of the date interval
         *              endTime - end range of the date interval
         *              domainName - domain name of the domain for which the data to be read.
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - data result based on the condition specified. 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetReportData(LogonCommonLibrary.ReportType reportType, LogonCommonLibrary.ReportFilter reportFilter, object filterItem, DateTime? startTime, DateTime? endTime, string domainName, out string message)
        {
            DataTable report = new DataTable("Result");
            try
            {
                message = string.Empty;
                // Any report type other than Logon reads the failure data.
                if (reportType == LogonCommonLibrary.ReportType.Logon)
                {
                    report = LogonTableManager.LogonReportManager.GetLogonData(domainName, reportFilter, startTime, endTime, filterItem, out message);
                }
                else
                {
                    report = LogonTableManager.LogonFailureManager.GetLogonFailureData(domainName, reportFilter, startTime, endTime, filterItem, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return report;
        }

        /*
         * Function name : GetDCBasedReportData
         * Description : This function gets the report data result for the filter on Domain controller basis specified.
         * Parameters : reportType - Report type of the record required.
         *              filterItem - The value for which the data is need to be filtered Eg: User/Workstation/etc
         *              startTime - start range of the date interval
         *              endTime - end range of the date interval
         *              domainName - domain name of the domain for which the data to be read.
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - data result based on the condition specified. 
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDCBasedReportData(LogonCommonLibrary.ReportType reportType, int[] filterItem, DateTime? startTime, DateTime? endTime, string domainName, out string message)
        {
            DataTable report = new DataTable("Result");
            try
            {
                message = string.Empty;
                if (reportType == LogonCommonLibrary.ReportType.Logon)
                {
                    // The filter is fixed to domain controllers; filterItem holds their ids.
                    report = LogonTableManager.LogonReportManager.GetLogonData(domainName, LogonCommonLibrary.ReportFilter.DomainController, startTime, endTime, filterItem, out message);
                }
                else
                {
                    report = LogonTableManager.LogonFailureManager.GetLogonFailureData(domainName, LogonCommonLibrary.ReportFilter.DomainController, startTime, endTime, filterItem, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return report;
        }

        /*
         * Function name : GetADobjProperties
         * Description : This function retrieves object(group/user/computer) properties.
         * Parameters : scope - scope to get the object from eg: dc=example,dc=com.
         *              objecType - which type of object to retrieve, Group/User/Computer
         *              keyWord - search keyword
         *              domainName - domain name
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - result containing object data
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetADobjProperties(string scope, GeneralLib.DesktopControls.ObjectType objectType, string keyword, string domainName, out string message)
        {
            DataTable adObjTable;

            try
            {
                message = string.Empty;
                // The message from GetScopeManagement is kept, since the directory call returns
                // none of its own.
                adObjTable = ADLibrary.ADCommonMethods.GetADobjProperties(scope, objectType, keyword, DomainAndControllerManager.GetScopeManagement(domainName, out message));
            }
            catch (Exception ex)
            {
                message = ex.Message;
                adObjTable = new DataTable("ADObjectsProperties");
            }

            return adObjTable;
        }

        /*
         * Function name : GetOUAndContainerObjPropertiesFromDN
         * Description : This function retrieves Organisational unit and container details from the distinguished name.
         * Parameters : distinguishedName - Distinguished name of the object
         *              domainName - domain name
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<string> -list containing object details
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetOUAndContainerObjPropertiesFromDN(string distinguishedName, string domainName, out string message)
        {
            try
            {
                message = string.Empty;
                // The message from GetScopeManagement is kept, since the directory call returns
                // none of its own.
                return ADLibrary.ADCommonMethods.GetOUAndContainerObjPropertiesFromDN(distinguishedName, DomainAndControllerManager.GetScopeManagement(domainName, out message));
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return new List<string>();
            }

        }


        /*
         * Function name : GetDBManagementList
         * Description : This function retrieves the DB server name list based on the database type configured.
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<DBManagement> - list of server names
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DBManagement> GetDBManagementList(out string message)
        {
            message = string.Empty;
            List<DBManagement> lstDbManagement = new List<DBManagement>();
            try
            {
                lstDbManagement=ServiceHelper.GetDBManagementList(out message);
            }
            catch(Exception ex)
            {
                message = ex.Message;
            }
            return lstDbManagement;

        }


        /*
         * Function name : CreateDatabase
         * Description : This function is to create a database based on the dbmanagement type sent to it.
         * Parameters : dbManagement - the type of database to be created
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : True - if database created will return true, otherwise false.
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateDatabase(DBManagement dbManagement, out string message)
        {
            bool result = false;
            try
            {
                // The database is created, its settings saved, and only then reloaded into DbUtil
                // so later calls use it. result is true once creation succeeds, whatever the two
                // later calls report.
                if (ServiceHelper.CreateDatabase(dbManagement, out message))
                {
                    SaveSettings(dbManagement.GetXmlStringFromInstance(), LogonCommonVariables.DatabaseConfigFileName, out message);
                    RefreshDBManagement(out message);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return result;
        }

        /*
         * Function name : GPOConfigurationStatus
         * Description : This function retrives Audit policy settings when it is received from Desktop client
         * Parameters : domainName - domain name
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : Dictionary<LogonAuditPolicy, string> - Audit policy settings of the domain
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<LogonAuditPolicy, string> GPOConfigurationStatus(string domainName, out string message)
        {
            Dictionary<LogonAuditPolicy, string> auditPolicy = new Dictionary<LogonAuditPolicy, string>();
            try
            {
                ScopeManagement scopeManagement = DomainAndControllerManager.GetScopeManagement(domainName, out  message);
                auditPolicy = ADLibrary.ADCommonMethods.GetAuditPolicyStatus(scopeManagement, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return auditPolicy;
        }


        /*
         * Function name : DcList
         * Description : This function retrives the domain controller list within the specified domain
         * Parameters : domainName - domain name
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<string> - list of domain controllers
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> DcList(string domainName, out string message)
        {
            List<string> domainControllers = new List<string>();
            try
            {
                message = "";
                // Only the domain name is set, so the lookup runs without the configured account.
                domainControllers = ADLibrary.ADCommonMethods.GetDomainDcs(new ScopeManagement { DomainName = domainName }, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return domainControllers;
        }


        /*
         * Function name : GetDomains
         * Description : This function retrieves the forest domain list
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : List<string> - list of forest domains
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetDomains(out string message)
        {
            List<string> forestDomains = new List<string>();
            try
            {
                message = "";
                forestDomains = ADLibrary.ADCommonMethods.GetDomains(out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return forestDomains;
        }



        /*
         * Function name : GetLicenseInfo
         * Description : This function retrieves the license info
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : string - license info
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLicenseInfo(out string message)
        {
            string licInfo;
            try
            {
                message = string.Empty;
                string licenseInfoFilePath = LogonCommonLibrary.LogonCommonVariables.GetLicenseFilePath;

                if (System.IO.File.Exists(licenseInfoFilePath))
                {
                    licInfo = XElement.Load(licenseInfoFilePath).ToString();

                    if (!string.IsNullOrEmpty(licInfo))
                    {
                        // Errors in this block are swallowed; licInfo then keeps the XML as loaded
                        // from the file.
                        try
                        {
                            XElement x = XElement.Parse(licInfo);
                            Licenses lics = Licenses.GetLicensesFromXml(x);

                            // Each license gets its status recomputed and its key rebuilt from its
                            // fields. Only the returned text changes, not the file.
                            foreach (LicenseInfo licDetail in lics.RegdLicenses)
                            {
                                message = string.Empty;
                                licDetail.LicStatus = LicenceUtil.IsValidTrialorLicensedVersion(licDetail.DomainName, out message).ToString();
                                lics.RegdLicenses[lics.RegdLicenses.IndexOf(licDetail)].LicKey = GeneralLib.PasswordUtil.PasswordUtils.GetEncryptPasswordString(licDetail.ConvertClassObjToLicKeyXml().ToString());
                            }
                            licInfo = lics.GetXmlFromInstance().ToString();
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    licInfo = string.Empty;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                licInfo = string.Empty;
            }
            return licInfo;
        }

        /*
         * Function name : GetLicInfo
         * Description : This function retrieves the license info
         * Parameters : message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - license details in table format
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetLicInfo(out string message)
        {
            DataTable lics = new DataTable("LicInfo");

            try
            {
                lics.Columns.Add("DomainName");
                lics.Columns.Add("NoOfLics");
                lics.Columns.Add("NoOfDomainControllersConfigured");
                lics.Columns.Add("NoOfClients");
                lics.Columns.Add("LicStatus");

                message = string.Empty;

                // Every configured domain is listed with the same NoLic status.
                foreach (ScopeInfo scope in LogonTableManager.DomainAndControllerManager.DomainsList(out message))
                {
                    lics.Rows.Add(scope.DomainName, "unlimited", "unlimited", scope.DomainControllers.Count, LicStatus.NoLic.ToString());
                }

            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return lics;


        }

        /*
         * Function name : SaveLicence
         * Description : This function is to save the purchaded license
         * Parameters : licDomain - card domain name
                        licenseInfo - licence info
                        message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - result true/ false
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveLicence(string licDomain, string licenseInfo, out string message)
        {
            bool ret = false;

            try
            {
                message = string.Empty;

                // An empty licenseInfo returns false with an empty message.
                if (!string.IsNullOrEmpty(licenseInfo))
                {
                    try
                    {
                        XElement x = XElement.Parse(licenseInfo);

                        Licenses licenses = Licenses.GetLicensesFromXml(x);
                        LicenseInfo licInfo = licenses.RegdLicenses.Find(delegate (LicenseInfo license)
                        {
                            if (license.DomainName.Equals(licDomain, StringComparison.InvariantCultureIgnoreCase))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        });

                        // Counted from the controllers configured for the domain, not from those
                        // found in the directory. If the XML holds no license for licDomain,
                        // licInfo is null and the resulting exception's text comes back in
                        // message.
                        int count = (LogonTableManager.DomainAndControllerManager.GetConfiguredDCListToDomain(licDomain, out message)).Count;

                        if (licInfo.NoOfLics >= count)
                        {
                            string licenseInfoFilePath = LogonCommonLibrary.LogonCommonVariables.GetLicenseFilePath;
                            // The whole posted XML replaces the license file, entries for other
                            // domains included.
                            x.Save(licenseInfoFilePath);
                            ret = true;
                        }
                        else
                        {
                            message = string.Format("This domain can have maximum of {0} Domain Controllers but you have configured {1} Domain Controller ",
                                    licInfo.NoOfLics, count);
                        }
                    }
                    catch (Exception ex)
                    {
                        message = ex.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return ret;
        }

        /*
         * Function name : IsValidLicense
         * Description : This function to check for the validity of license
         * Parameters : licenceInfo - License information
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : LicStatus - status of the license
                             NoLic = 0,
                             UnLicensed = 1,
                             TrialValid = 2,
                             TrialExpired = 3
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicStatus IsValidLicense(string licenceInfo, out string message)
        {
            LicStatus licenseStatus;
            message = string.Empty;
            try
            {
                // A parse failure reports Expired with an empty message.
                licenseStatus = LicenceUtil.IsValidLicense(LicenseInfo.ConvertXmlToClass(licenceInfo), out message);
            }
            catch
            {
                licenseStatus = LicStatus.Expired;
            }
            return licenseStatus;
        }

        /*
         * Function name : RefreshDomainLicense
         * Description : This function refreshes the domain license information
         * Parameters : domainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : string - refreshed license info
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RefreshDomainLicense(string domainName, out string message)
        {
            string retVal;
            try
            {
                message = string.Empty;
                retVal = ServiceHelper.RefreshDomainLicense(domainName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = string.Empty;
            }
            return retVal;
        }

        /*
         * Function name : SaveRoleSettings
         * Description : This function is to role settings in xml string format
         * Parameters : roleManagement - role settings in xml string format
                        message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - result. true or false
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveRoleSettings(string roleManagement, string domainName, out string message)
        {
            try
            {
                RoleManagement mgmt = RoleManagement.GetInstanceFromXmlString(roleManagement);
                ScopeManagement scopeMgmt = DomainAndControllerManager.GetScopeManagement(domainName, out message);
                // Users are stored as object GUIDs, which stay the same when an object is renamed
                // or moved, while a DN does not. LoadRoleSettings turns them back into DNs.
                mgmt.Users = ADLibrary.ADCommonMethods.GetObjectGuidFromDn(mgmt.Users, scopeMgmt).Values.ToList();
                // The path is relative, with the domain name as its folder.
                return LogonCommonLibrary.LogonCommonMethods.SaveSettings(mgmt.GetXmlStringFromInstance(), System.IO.Path.Combine(domainName, LogonCommonVariables.RoleSettingsFileName));
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /*
         * Function name : LoadRoleSettings
         * Description : This function is to load role settings saved 
         * Parameters : domainName - name of the domain
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : string - contains the role settings in xml string format
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LoadRoleSettings(string domainName, out string message)
        {
            string roleString = string.Empty;
            message = string.Empty;

            try
            {
                roleString = LogonCommonLibrary.LogonCommonMethods.LoadSettings(System.IO.Path.Combine(domainName, LogonCommonVariables.RoleSettingsFileName));
                // An empty stored string means no roles were saved.
                if (roleString != "")
                {
                    RoleManagement roleManagement = RoleManagement.GetInstanceFromXmlString(roleString);
                    ScopeManagement scopeMgmt = DomainAndControllerManager.GetScopeManagement(domainName, out message);
                    roleManagement.Users = ADLibrary.ADCommonMethods.GetDNFromObjectGuid(roleManagement.Users, scopeMgmt).Values.ToList();
                    return roleManagement.GetXmlStringFromInstance();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                // After a failure the stored text is returned as read, with users still as GUIDs.
                return roleString;
            }
        }


        /*
         * Function name : AddAdmins
         * Description : This function is to update domain admins
         * Parameters : domainName - name of the domain
         *              admins - admins list
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - result. true or false
         */ 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddAdmins(string domainName, List<string> admins, out string message)
        {
            bool result = false;
            try
            {
                result = DomainAndControllerManager.UpdateAdmins(domainName, admins, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return result;

        }


        /*
         * Function name : AdminLogin
         * Description : This function is to login to the application based on the credentials provided
         * Parameters : userName - of the user
         *              password - of the user
         *              domainName - to which the user name and password to be validated
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : bool - result. true or false
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AdminLogin(string userName, string password, string domainName, out string message)
        {
            bool login = false;
            message = string.Empty;
            try
            {
                ScopeManagement scopeMgt = DomainAndControllerManager.GetScopeManagement(domainName, out message);

                // When the domain cannot be reached, false is returned with the status check's
                // message.
                if (ADLibrary.ADCommonMethods.CheckDomainStatus(scopeMgt, out message))
                {
                    string userDn = ADLibrary.ADCommonMethods.GetUserDn(userName, scopeMgt, out message);
                    List<string> lstDomainAdmin = new List<string>();

                    // Each stored admin name is resolved to a DN so it can be compared with the
                    // user's DN.
                    foreach (string admin in DomainAndControllerManager.GetAdmins(domainName, out message))
                    {
                        lstDomainAdmin.Add(ADLibrary.ADCommonMethods.GetUserDn(admin, scopeMgt, out message));
                    }
                    if (userDn != null)
                    {
                        // There are three ways in: a stored admin, a member reported by
                        // GetDomainAdmins, or the account the domain is configured with. Only then
                        // is the password checked.
                        if (lstDomainAdmin.Contains(userDn) || ADLibrary.ADCommonMethods.GetDomainAdmins(scopeMgt, out message).Keys.Contains(userDn) || scopeMgt.Username.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            login = ADLibrary.ADCommonMethods.CheckUserLogin(userName, password, scopeMgt, out message);
                        }
                        else
                        {
                            message = "User Is not a administrator of the Domain";
                        }
                    }
                    else
                    {
                        message = "User not found in active directory";
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return login;
        }

        /*
         * Function name : RefreshDBManagement
         * Description : This function refreshes the DB Management based on the DB type configured
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : None
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshDBManagement(out string message)
        {
            DBManagement db;
            string strDb;
            try
            {
                message = "";
                strDb = LogonCommonLibrary.LogonCommonMethods.LoadSettings(LogonCommonVariables.DatabaseConfigFileName);
                if (string.IsNullOrEmpty(strDb))
                {
                    // An empty settings file clears the instance to null.
                    db = null;
                }
                else
                {
                    db = LogonCommonLibrary.DBManagement.GetInstanceFromXmlString(strDb);
                }
                DBManager.DbUtil.DatabaseInstance = db;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
        }

        /*Function name : UserExistInAdmins
         * Description : This function checks for user exist in the domain admin
         * Parameters : userName - user name to be verified
         *              domainName - to be verified
         *              message - Out parameter,When any error occurs this contains the error message.         
         * Return Type : bool - result. true or false
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UserExistInAdmins(string userName, string domainName, out string message)
        {
            bool retVal = false;

            try
            {

                // The domain of exactly that name first, so that no child domain whose name contains it is taken instead.
                foreach (string domain in DomainAndControllerManager.GetAllDomain(out message).OrderBy(d => !d.Equals(domainName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    if (domainName.Equals(domain, StringComparison.InvariantCultureIgnoreCase))
                    {
                        domainName = domain;
                        break;
                    }

                    // A partial match keeps looking, so the last domain whose name contains the
                    // given one wins. For example, "corp" with "corp.local" and then
                    // "eu.corp.local" gives "eu.corp.local".
                    if (domain.ToLower().Contains(domainName.ToLower()))
                    {
                        domainName = domain;
                    }
                }

                ScopeManagement scopeMgt = DomainAndControllerManager.GetScopeManagement(domainName, out message);
                // Case-insensitive: stored admin names and the configured account are tried first,
                // then the values returned by GetDomainAdmins.
                if (DomainAndControllerManager.GetAdmins(domainName, out  message).ConvertAll(delegate(string s) { return s.ToLower(); }).Contains(userName.ToLower()) || scopeMgt.Username.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                {
                    retVal = true;
                }
                else
                {
                    retVal = ADLibrary.ADCommonMethods.GetDomainAdmins(scopeMgt, out message).Values.ToList().ConvertAll(delegate(string s) { return s.ToLower(); }).Contains(userName.ToLower());
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }

            return retVal;
        }


        /*
         * Function name : SearchData
         * Description : This function is to search for the report data based on the criteria specified
         * Parameters : domainName - name of the domain
         *              reportType - type of report Eg:logon success/logon failure
         *              reportFilter - filter type of the report Eg: User/Workstation...
         *              reportItem - the value for which the report is needed
         *              startDate - start range of the date
         *              endDate - end range of the date
         *              column - the column data to be searched Eg:User name/workstation name
         *              condution - the condition applicable for filtering result
         *              searchkey - keyword to be searched
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - result of search
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchData(string domainName, ReportType reportType, ReportFilter reportFilter, string reportItem, DateTime? startDate, DateTime? endDate, string column, string condition, string searchkey, out string message)
        {
            DataTable report = new DataTable("Result");
            try
            {
                message = string.Empty;
                // Any report type other than Logon searches the failure data.
                if (reportType == LogonCommonLibrary.ReportType.Logon)
                {
                    report = LogonTableManager.LogonReportManager.SearchInLogonData(domainName, reportFilter, reportItem, startDate, endDate, column, condition, searchkey, out message);
                }
                else
                {
                    report = LogonTableManager.LogonFailureManager.SearchInLogonFailureData(domainName, reportFilter, reportItem, startDate, endDate, column, condition, searchkey, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return report;
        }


        /*
         * Function name : SearchDataForDC
         * Description : This function is to search for the report data based on the criteria specified on DC basis.
         * Parameters : domainName - name of the domain
         *              reportType - type of report Eg:logon success/logon failure
         *              reportFilter - filter type of the report Eg: User/Workstation...
         *              reportItem - the value for which the report is needed
         *              startDate - start range of the date
         *              endDate - end range of the date
         *              column - the column data to be searched Eg:User name/workstation name
         *              condution - the condition applicable for filtering result
         *              searchkey - keyword to be searched
         *              message - Out parameter,When any error occurs this contains the error message.
         * Return Type : DataTable - result of search
         */ 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchDataForDC(string domainName, ReportType reportType, ReportFilter reportFilter, int[] reportItem, DateTime? startDate, DateTime? endDate, string column, string condition, string searchkey, out string message)
        {
            DataTable report = new DataTable("Result");
            try
            {
                message = string.Empty;
                // Same dispatch as SearchData, with domain controller ids as the report item.
                if (reportType == LogonCommonLibrary.ReportType.Logon)
                {
                    report = LogonTableManager.LogonReportManager.SearchInLogonData(domainName, reportFilter, reportItem, startDate, endDate, column, condition, searchkey, out message);
                }
                else
                {
                    report = LogonTableManager.LogonFailureManager.SearchInLogonFailureData(domainName, reportFilter, reportItem, startDate, endDate, column, condition, searchkey, out message);
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            return report;
        }

    }
}
