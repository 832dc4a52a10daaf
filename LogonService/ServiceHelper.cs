/*
 * Static helpers for a logon-event service. They create and seed the SQL database, copy default
 * configuration files into per-domain folders, keep a per-domain license cache, and register
 * domains and their domain controllers. ServiceStartup and InsertDomain both call
 * InsertLastEventID, which stores a starting event record ID for each enabled controller that has
 * none yet; ServiceStartup does this before it starts log reading. DomainsLicenseStatus is shared
 * static state written by CheckDomainLicense and RefreshDomainLicense. Most methods catch
 * exceptions and return the error text through an out message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using LogonCommonLibrary;
using EventLogsReader;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Runtime.CompilerServices;

namespace LogonService
{
    public class ServiceHelper
    {
        /// <summary>
        /// License cache keyed by domain name. Each value is a two-element array: index 0 holds the
        /// LicStatus and index 1 holds the message returned with it. A domain's entry is replaced
        /// whenever its license is checked or refreshed.
        /// </summary>
        public static Dictionary<string, object[]> DomainsLicenseStatus = new Dictionary<string, object[]>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ServiceStartup()
        {
            // InsertLastEventID runs first so that controllers without a stored record ID have one
            // before the timer starts reading logs. Any exception is swallowed, and the message
            // from InsertLastEventID is discarded.
            try
            {
                string message = string.Empty;

                InsertLastEventID(out message);
                LogonTimer.StartLogReading();
            }
            catch { }
        }


        /// <summary>
        /// Creates the database named in dbManagement, waits half a second, creates the tables,
        /// then seeds them from data files and from the LogOnType and EventType enums. The result
        /// is true once the tables exist, whatever the seeding calls report. Because every seeding
        /// call writes the same out message, the final text is whatever the last call set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateDatabase(DBManagement dbManagement, out string message)
        {
            bool status = false;
            Dictionary<string, string> fieldsList = new Dictionary<string, string>();
            try
            {
                message = string.Empty;

                // The instance is assigned before CreateSqlDatabase is called, so the database
                // utilities already target this configuration when they run.
                DBManager.DbUtil.DatabaseInstance = dbManagement;
                if (DBManager.DbUtil.CreateSqlDatabase(dbManagement.DatabaseName, out message))
                {
                    message = message + " Database created.";
                    Thread.Sleep(500);

                    if (DBManager.TableUtil.CreateTables())
                    {
                        message = message + " Tables created.";
                        status = true;

                        LogonTableManager.DomainAndControllerManager.InsertDomainDataFromFile(out message);
                        LogonTableManager.DomainAndControllerManager.InsertDomainControllerDataFromFile(out message);
                        LogonTableManager.UserMappingManager.InsertDataFromFile(out message);
                        LogonTableManager.WorkStationMappingManager.InsertDataFromFile(out message);
                        LogonTableManager.LogonReportManager.InsertDataFromFile(out message);
                        LogonTableManager.LogonFailureManager.InsertDataFromFile(out message);
                        LogonTableManager.RecordManager.InsertDataFromFile(out message);
                        LogonTableManager.ErrorMappingManager.InsertStatusDataFromFile(out message);

                        // One dictionary is reused for every row. The TableName entry stays fixed
                        // while the value and id keys are overwritten on each pass.
                        fieldsList[DBVariables.TableName] = DBVariables.LogonTypeMappingTable;

                        // Each enum member name is stored with its integer value as text. For
                        // example, a member whose underlying value is 3 produces a row with its
                        // name and "3".
                        var logonTypeColleciton = Enum.GetNames(typeof(LogOnType));
                        foreach (string logonType in logonTypeColleciton)
                        {
                            fieldsList[DBVariables.LogonTypeValue] = logonType;
                            fieldsList[DBVariables.LogonTypeId] = ((int)(LogOnType)Enum.Parse(typeof(LogOnType), logonType)).ToString();
                            DBManager.DbUtil.InsertCommon(DBVariables.LogonTypeMappingTable, fieldsList, out message);
                        }

                        // A fresh dictionary is needed here so that the logon-type keys from the
                        // loop above are not carried into the event-type rows.
                        fieldsList = new Dictionary<string, string>();
                        fieldsList[DBVariables.TableName] = DBVariables.EventTypeMappingTable;

                        var eventTypeCollection = Enum.GetNames(typeof(EventType));
                        foreach (string eventType in eventTypeCollection)
                        {
                            fieldsList[DBVariables.EventTypeId] = ((int)(EventType)Enum.Parse(typeof(EventType), eventType)).ToString();
                            fieldsList[DBVariables.EventTypeValue] = eventType;
                            DBManager.DbUtil.InsertCommon(DBVariables.EventTypeMappingTable, fieldsList, out message);
                        }
                    }
                }

                // The outcome is written back onto dbManagement and reassigned to
                // DatabaseInstance, even when creation failed. If an exception is thrown, this
                // write-back is skipped and only message is set.
                dbManagement.Message = message;
                dbManagement.Status = status;
                DBManager.DbUtil.DatabaseInstance = dbManagement;
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
            return status;
        }


        /// <summary>
        /// Runs only when the domain's configuration folder does not exist yet, so a folder that
        /// already exists is left untouched. Each of the two copy steps has its own try block, so a
        /// failure in the first step does not stop the second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoCopyDefaultSettingsToDomainFolder(string domainName, out string message)
        {
            try
            {
                message = string.Empty;
                List<string> fileList = new List<string>();

                string domainFolder = LogonCommonLibrary.LogonCommonVariables.GetDomainConfigFolder(domainName);
                string propertyFolder;
                string[] fileNameList;
                string destinationFile;

                if (!System.IO.Directory.Exists(domainFolder))
                {
                    System.IO.Directory.CreateDirectory(domainFolder);

                    // First, Copy all configuration files from the default configuration directory to Domain configuraiton directory 
                    try
                    {
                        // TopDirectoryOnly limits this step to files directly in the default
                        // directory; the property files in subfolders are handled by the second
                        // step.
                        fileNameList = System.IO.Directory.GetFiles(LogonCommonVariables.GetConfigDirectory, "*.*", System.IO.SearchOption.TopDirectoryOnly);
                        foreach (string sourceFile in fileNameList)
                        {
                            // The substring "Default" is removed from the target name, so a source
                            // file "DefaultLogon.xml" is copied as "Logon.xml". A target that
                            // already exists is skipped rather than overwritten.
                            destinationFile = System.IO.Path.Combine(domainFolder, System.IO.Path.GetFileName(sourceFile).Replace("Default", string.Empty));
                            if (!System.IO.File.Exists(destinationFile))
                                System.IO.File.Copy(sourceFile, destinationFile);
                        }
                    }
                    catch { }

                    // Second, Copy all property files from the default configuration directory to property sub folder 
                    try
                    {
                        propertyFolder = System.IO.Path.Combine(domainFolder, LogonCommonVariables.PropertyFilesDirName);
                        System.IO.Directory.CreateDirectory(propertyFolder);

                        fileNameList = System.IO.Directory.GetFiles(System.IO.Path.Combine(LogonCommonVariables.GetConfigDirectory, LogonCommonVariables.PropertyFilesDirName, LogonCommonVariables.DefaultPropertyFilesDirName), "*.*", System.IO.SearchOption.TopDirectoryOnly);
                        foreach (string sourceFile in fileNameList)
                        {
                            destinationFile = System.IO.Path.Combine(propertyFolder, System.IO.Path.GetFileName(sourceFile));
                            // With overwrite set to false, File.Copy throws if the target exists.
                            // The surrounding catch then ends the loop, and the remaining property
                            // files are not copied.
                            System.IO.File.Copy(sourceFile, destinationFile, false);
                        }
                    }
                    catch { }
                }
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
        }

        /// <summary>
        /// Recursively deletes the folder named after the domain directly under the configuration
        /// directory. On success message stays empty; on failure it holds the exception text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteDefaultSettingsFromDomainFolder(string domainName, out string message)
        {
            message = string.Empty;
            try
            {
                System.IO.Directory.Delete(System.IO.Path.Combine(LogonCommonVariables.GetConfigDirectory, domainName), true);
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
        }
        
        /// <summary>
        /// Returns the executing assembly's version. On failure it returns an empty Version (0.0)
        /// together with the error message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Version ServiceVersion(out string message)
        {
            Version status = new Version();
            try
            {
                message = "";
                status = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }
            catch (System.Exception Err)
            {
                message = Err.Message;
                status = new Version();
            }
            return status;
        }


        /// <summary>
        /// Unlike most methods here, this one has no try block, so exceptions from the license
        /// check reach the caller. The result and its message are cached under the domain name,
        /// replacing any earlier entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicStatus CheckDomainLicense(string domainName, out string message)
        {
            object[] licCollection = new object[2];
            LicStatus licStatus = LicenceUtil.IsValidTrialorLicensedVersion(domainName, out message);
            
            licCollection[0] = licStatus;            
            licCollection[1] = message;

            DomainsLicenseStatus[domainName] = licCollection;            
            return licStatus;
        }

        /// <summary>
        /// Lists the SQL Server instances found on the local machine and marks each one as local.
        /// On failure it returns the instances collected so far along with the error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<DBManagement> GetDBManagementList(out string message)
        {
            message=string.Empty;
            List<DBManagement> dbManagementList = new List<DBManagement>();
            try
            {
                List<string> instanceList = GeneralLib.DBUtil.SQLManager.GetSQLServerInstances(Environment.MachineName, out message);

                foreach (string instance in instanceList)
                {
                    DBManagement dbManagement = new DBManagement();
                    dbManagement.SqlInstance = instance;
                    dbManagement.IsLocal = true;
                    
                    // Edition is taken from the instance name. The 2008 check comes first, so a
                    // name containing both markers is labelled 2008. Names matching neither marker
                    // keep the default Edition.
                    if (instance.Contains("SQLSERVER2008"))
	                {
                        dbManagement.Edition = "2008 R2 (Express)";
	                }
                    else if (instance.Contains("SQLSERVER2012"))
                    {
                        dbManagement.Edition = "2012 (Express)";
                    }                    
                    dbManagementList.Add(dbManagement);
                }
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
            return dbManagementList;
        }

        /// <summary>
        /// Re-runs the license check, replaces the cached entry, and returns the status as a
        /// string. Exceptions are not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RefreshDomainLicense(string domainName)
        {
            string message = string.Empty;
            object[] licDetails = new object[2];

            if (DomainsLicenseStatus.ContainsKey(domainName))
                DomainsLicenseStatus.Remove(domainName);
            
            licDetails[0] = LicenceUtil.IsValidTrialorLicensedVersion(domainName, out message);
            licDetails[1] = message;
            DomainsLicenseStatus[domainName] = licDetails;

            return licDetails[0].ToString();
        }

        /// <summary>
        /// A direct pass-through to the table manager with no exception handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ScopeInfo> ConfiguredDomainList(out string message)
        {
            List<ScopeInfo> scopeInfo = LogonTableManager.DomainAndControllerManager.DomainsList(out message);
            return scopeInfo;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckDomainStatus(string domainName, out string message)
        {
            bool status = false;
            try
            {
                // The message from GetScopeManagement is overwritten by the message from the
                // status check, because both calls write the same out variable.
                status = ADLibrary.ADCommonMethods.CheckDomainStatus(LogonTableManager.DomainAndControllerManager.GetScopeManagement(domainName, out message), out message);
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }

            return status;
        }

        /// <summary>
        /// If the lookup throws, the caller gets a newly constructed ScopeManagement together with
        /// the error text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeneralLib.ScopeManagement GetScopeManagement(string domainName, out string message)
        {
            GeneralLib.ScopeManagement status = new  GeneralLib.ScopeManagement();
            try
            {
                status = LogonTableManager.DomainAndControllerManager.GetScopeManagement(domainName, out message);
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }

            return status;
        }

        /// <summary>
        /// Queries Active Directory directly rather than the database. A DirectoryContext with no
        /// credentials uses the current security context. If enumeration fails partway, the names
        /// gathered so far are returned with the error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetAllDomainController(string domainName, out string message)
        {
            List<string> domainControllerList = new List<string>();
            try
            {
                message = string.Empty;
                System.DirectoryServices.ActiveDirectory.Domain globalDomain = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(new System.DirectoryServices.ActiveDirectory.DirectoryContext(System.DirectoryServices.ActiveDirectory.DirectoryContextType.Domain, domainName));
                foreach (System.DirectoryServices.ActiveDirectory.DomainController domainController in globalDomain.DomainControllers)
                    domainControllerList.Add(domainController.Name);
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
            return domainControllerList;
        }

        /// <summary>
        /// The result reflects only the domain-detail insert; controller insert results never
        /// change it. After each controller insert, InsertLastEventID runs. Because it skips
        /// controllers that already hold a record ID, running it again leaves those values
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InsertDomain(string domainName, string scope, string userName, string password, Dictionary<string, bool> dcs, out string message)
        {
            bool status = false;
            try
            {
                status = LogonTableManager.DomainAndControllerManager.InsertDomainDetail(domainName, scope, userName, password, out message);
                foreach (KeyValuePair<string, bool> dcItem in dcs)
                {
                    if (LogonTableManager.DomainAndControllerManager.InsertDomainContoller(domainName, dcItem.Key, dcItem.Value, out message))
                        InsertLastEventID(out message);
                    InsertLastEventID(out message);
                }
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
            return status;
        }

        /// <summary>
        /// Returns the stored controllers for the domain as name-to-flag pairs. On failure it
        /// returns an empty dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, bool> GetDOmainController(string domainName, out string message)
        {
            Dictionary<string, bool> domainControllers = new Dictionary<string, bool>();
            try
            {
                message = string.Empty;
                domainControllers = LogonTableManager.DomainAndControllerManager.GetDCListToDomain(domainName, out message);
            }
            catch (Exception Err)
            {
                message = Err.Message;
            }
            return domainControllers;
        }

        /// <summary>
        /// On an exception a default DBManagement is returned, so callers always get a non-null
        /// object from this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DBManagement DBStatus(out string message)
        {
            DBManagement dbManagement;
            try
            {
                dbManagement = DBManager.DbUtil.DBStatus(out message);
            }
            catch (System.Exception Err)
            {
                message = Err.Message;
                dbManagement = new DBManagement(); 
            }

            return dbManagement;
        }

        /// <summary>
        /// Walks every stored domain and its controllers and records a starting event record ID for
        /// each enabled controller that has none yet. The first exception aborts the rest of the
        /// walk and leaves its text in message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertLastEventID(out string message)
        {
            try
            {
                bool status = false;
                long eventId;
                string osVersion;
                GeneralLib.ScopeManagement scopeInfo;
                Dictionary<string, Dictionary<string, bool>> domainControllerInformation = LogonTableManager.DomainAndControllerManager.DomainAndDomainControllers(out message);

                foreach (KeyValuePair<string, Dictionary<string, bool>> dcObject in domainControllerInformation)
                {
                    // The scope details are loaded once per domain and reused for every controller
                    // in that domain when querying its OS version.
                    scopeInfo = LogonTableManager.DomainAndControllerManager.GetScopeManagement(dcObject.Key, out message);

                    foreach (KeyValuePair<string, bool> dcList in dcObject.Value)
                    {
                        // Controllers whose flag is false are skipped entirely.
                        if (!dcList.Value) 
                            continue;

                        // A nonzero stored ID means the controller is already initialised.
                        // Skipping it keeps the existing position from being overwritten.
                        if (LogonTableManager.RecordManager.GetLastReaderRecordId(dcObject.Key, dcList.Key, out status, out message) != 0)
                            continue;

                        // The ID is reset for each controller. If the OS version matches neither
                        // branch below, 0 is stored.
                        eventId = 0;
                        osVersion = ADLibrary.ADCommonMethods.GetOsVersion(scopeInfo, dcList.Key, out message);

                        // The reader is chosen by OS version prefix. For example, "6.1" or "10.0"
                        // uses the 2008 reader, "5.2" uses the 2003 reader, and "4.0" leaves
                        // eventId at 0.
                        if (osVersion.StartsWith("6.") || osVersion.StartsWith("10"))
                            eventId = new EventLogsReader.LogonoffReader().GetLastRecordID2008(dcObject.Key, dcList.Key, out message);
                        else if (osVersion.StartsWith("5."))
                            eventId = EventLogsReader.LogonoffReader.GetLastRecordID2003(dcObject.Key, dcList.Key, out message);

                        // Stores the obtained ID as the fourth argument together with the current
                        // local time.
                        LogonTableManager.RecordManager.UpdateRecordDetails(dcObject.Key, dcList.Key, 0, eventId, DateTime.Now, false, out message);
                    }
                }
            }
            catch (System.Exception ex)
            {
                message = ex.Message;
            }
        }
    }
}
