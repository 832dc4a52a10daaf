/*
 * Central store for the logon product's fixed names: service and executable names, XML settings
 * file names, and registry or setting value names. Most of them are compile-time constants. The
 * rest are read-only strings filled in once by the static constructor. Path properties build
 * absolute locations from these names, starting at the directory of the running assembly and going
 * into a config subfolder. A lazily built lookup pairs each report type with its filter codes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace LogonCommonLibrary
{
    /// <summary>
    /// Every member is static, so the class is used only through its type name and is never
    /// instantiated.
    /// </summary>
    public class LogonCommonVariables
    {
        public const string WindowsServiceName = "BELLARIALogonService";
        public const string WindowsServiceDisplayName = "GardaLin Logon Service";

        /// <summary>
        /// The default-instance and named-instance database service names are both kept so callers
        /// can look for either one.
        /// </summary>
        public const string WindowsSQLServiceName = "MSSQLSERVER";
        public const string WindowsSQLExpressServiceName = "MSSQL$SQLEXPRESS";
        public const string WindowsSQLServiceDisplayName = "SQL Server (MSSQLSERVER)";


        public const string WindowsServiceExecutable = "GardaLinLogonService.exe";
        public const string WindowsDemoServiceExecutable = "DemoLogonService.exe";

		/// <summary>
		/// This is a different name from SearchSettingsFileName, which is
		/// "SearchSettingsXmlFile.xml". GetSearchSettingsFilePath uses that other one, not this
		/// constant.
		/// </summary>
		public const string SearchSettingsXmlFileName = "SearchSettings.xml";

		public const string WindowsExename = "GardaLinADLogonReporterConsole.exe";

        public const string CommonSettingsXmlFileName = "CommonSettings.xml";
        public const string ServiceSettingsXmlFileName = "ServiceSettings.xml";
        public const string TimerSettingsXmlFileName = "TimerSettings.xml";
        public const string MailConfigurationXmlFileName = "MailConfiguration.xml";
        public const string DatabaseSettingsFileName = "DatabaseSettings.xml";
        public const string AutoCompletionFileName = "AutoCompletionContent.xml";
        public const string RoleSettingsFileName = "RoleSettings.xml";
        public const string HomeStatisticsXmlFile = "HomeStatistics.xml";
        public const string GardaLinAuditReportInstaller = "GardaLin Logon Reporter Installer";
        public const string InstallationSettingsXml = "Entrydata.xml";
        public const string InstallaterModeSettingsXml = "InstallerMode.xml";

        public const string InstallerExeName = "GardaLinADLogonReportingManager.exe";

        public const string Logonxml = "Logonoff.xml";
        public const string Domainxml = "Domain.xml";
        public const string DomainControllerxml = "DController.xml";
        public const string RecordManagementxml = "Recordmanagement.xml";
        public const string LogonFailurexml = "logonfailure.xml";
        public const string UserMappingxml = "UserMapping.xml";
        public const string WorkStationMappaingxml = "WorkStationMapping.xml";
        public const string LogonTypeMappaingxml = "LogonType.xml";
        public const string StatusMappaingxml = "StatusMapping.xml";
        public const string EventTypeMappaingxml = "EventType.xml";

        /// <summary>
        /// The constants below reuse earlier ones, so ServiceConfigPath, ComputerMappingFile,
        /// ServiceName and DisplayName follow their source values. Const values are copied into
        /// calling assemblies at build time, so those assemblies must be rebuilt when a value here
        /// changes.
        /// </summary>
        public const string SERVICE_SETTING_FILE = "ServiceSetting.xml";
        public const string ServiceConfigPath = SERVICE_SETTING_FILE;
        public const string DatabaseConfigFileName = "DBSettings.xml";
        public const string ComputerMappingFile = WorkStationMappaingxml;
        public const string LOGON_VERSION_KEY_WOW = "LogonVersionKey";
        public const string ServiceName = WindowsServiceName;
        public const string DisplayName = WindowsServiceDisplayName;
        public const string InstallDateVariable = "InstallDate";
        public const string VersionVariable = "Version";
        public const string ServiceInstallPathVariable = "Path";
        public const int DefaultTcpPort = 8880;
        /// <summary>
        /// Read from the assembly's version when the type initializes, before the static
        /// constructor body runs, and then kept for the process lifetime.
        /// </summary>
        public static readonly string ProductVersion = typeof(LogonCommonVariables).Assembly.GetName().Version.ToString();
        /// <summary>
        /// A single blank 16x16 bitmap created once and shared by every caller, not one image per
        /// use.
        /// </summary>
        public static readonly System.Drawing.Image Refresh = new System.Drawing.Bitmap(16, 16);

        public const string BELLARIASpliter = "$EQS";
        public const string DefaultMailAttr = "<<mail>>";

		/// <summary>
		/// These read-only fields get their values only in the static constructor, which is the one
		/// place they can be assigned.
		/// </summary>
		public static readonly string CompanyName;
		public static readonly string ApplicationName;
		public static readonly string ProductName;
        public static readonly string InstalledDate;
        public static readonly string Theme;

        /// <summary>
        /// Cache for GetExeDirectory. It starts as an empty string, which the getter treats the
        /// same as null, so the first read triggers the lookup.
        /// </summary>
        private static string exeDirectory;
        public static readonly string DisplaySettingsFileName;
        public static readonly string ConfigDirName;
        public static readonly string DomainSettingsFileName;
        public static readonly string MailServerConfigurationFileName;
        public static readonly string SearchSettingsFileName;
        public static readonly string ExportSettingsFileName;
        public static readonly string MailContentSettingsFileName;
        public static readonly string DefaultMailContentSettingsFileName;
        public static readonly string MacroActionsFileName;
        public static readonly string MacroMgmtFileName;
        public static readonly string ADObjectsCreateTemplateDirName;
        public static readonly string PropertyFilesDirName;
        public static readonly string DefaultADObjectsCreateTemplateDirName;
        public static readonly string DefaultPropertyFilesDirName;
        public static readonly string LicensesXmlFileName;

        /// <summary>
        /// Holds the report table built on first access by GetReportItem. It stays null until then.
        /// </summary>
        private static Dictionary<KeyValuePair<ReportType, string>, Dictionary<ReportFilter, string>> reportItem;

        public static string GetExeDirectory
        {
            get
            {
                // Only this value is cached. Each path property below calls Path.Combine again on
                // every read.
                if (string.IsNullOrEmpty(exeDirectory)) {
                    exeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return exeDirectory;
            }
        }

        /// <summary>
        /// Config-folder files resolve under GetConfigDirectory. If the assembly sits in C:\App,
        /// this returns C:\App\ConfigDir\DisplaySettings.xml.
        /// </summary>
        public static string GetDisplaySettingsFilePath
        {
            get { return Path.Combine(GetConfigDirectory, DisplaySettingsFileName); }
        }
        public static string GetConfigDirectory
        {
            get { return Path.Combine(GetExeDirectory, ConfigDirName); }
        }
        public static string GetDomainSettingsFilePath
        {
            get { return Path.Combine(GetConfigDirectory, DomainSettingsFileName); }
        }
        public static string GetMailServerConfigurationFilePath
        {
            get { return Path.Combine(GetConfigDirectory, MailServerConfigurationFileName); }
        }
        public static string GetSearchSettingsFilePath
        {
            get { return Path.Combine(GetConfigDirectory, SearchSettingsFileName); }
        }
        public static string GetMailContentFilePath
        {
            get { return Path.Combine(GetConfigDirectory, MailContentSettingsFileName); }
        }
        public static string GetDefaultMailContentFilePath
        {
            get { return Path.Combine(GetConfigDirectory, DefaultMailContentSettingsFileName); }
        }
        public static string GetMacroActionsFilePath
        {
            get { return Path.Combine(GetConfigDirectory, MacroActionsFileName); }
        }
        public static string GetMacroManagementFilePath
        {
            get { return Path.Combine(GetConfigDirectory, MacroMgmtFileName); }
        }
        public static string GetADObjectsCreateTemplateDirectory
        {
            get { return Path.Combine(GetConfigDirectory, ADObjectsCreateTemplateDirName); }
        }
        public static string GetPropertyFilesDirectory
        {
            get { return Path.Combine(GetConfigDirectory, PropertyFilesDirName); }
        }
        /// <summary>
        /// Nests two levels below the config folder. With the assembly in C:\App, this gives
        /// C:\App\ConfigDir\Templates\DefaultTemplates.
        /// </summary>
        public static string GetDefaultADObjectsCreateTemplateDirectory
        {
            get { return Path.Combine(GetADObjectsCreateTemplateDirectory, DefaultADObjectsCreateTemplateDirName); }
        }
        /// <summary>
        /// With the assembly in C:\App, this gives
        /// C:\App\ConfigDir\PropertySettings\DefaultPropertySettings.
        /// </summary>
        public static string GetDefaultPropertyFilesDirectory
        {
            get { return Path.Combine(GetPropertyFilesDirectory, DefaultPropertyFilesDirName); }
        }
        /// <summary>
        /// Path.Combine throws ArgumentNullException for a null domainName. If domainName is a
        /// rooted path, Path.Combine drops the config directory and returns domainName unchanged.
        /// </summary>
        public static string GetDomainConfigFolder(string domainName)
        {
            return Path.Combine(GetConfigDirectory, domainName);
        }
        /// <summary>
        /// The license file sits next to the executable, not inside the config folder like the
        /// other settings files.
        /// </summary>
        public static string GetLicenseFilePath
        {
            get { return Path.Combine(GetExeDirectory, LicensesXmlFileName); }
        }

        /// <summary>
        /// Returns the same mutable dictionary on every call, so any change a caller makes is seen
        /// by all later callers.
        /// </summary>
        public static Dictionary<KeyValuePair<ReportType, string>, Dictionary<ReportFilter, string>> GetReportItem
        {
            get
            {                         
                // The table is built only on the first read. After that the cached instance is
                // returned unchanged.
                if (reportItem == null)
                {
                    reportItem = new Dictionary<KeyValuePair<ReportType, string>, Dictionary<ReportFilter, string>>();
                    // Each inner dictionary maps the four ReportFilter values All, User,
                    // DomainController and Workstation to a string code for the report it belongs
                    // to.
                    var systemEvent = new Dictionary<ReportFilter, string>();
                    systemEvent[ReportFilter.All] = "0";
                    systemEvent[ReportFilter.User] = "1";
                    systemEvent[ReportFilter.DomainController] = "31";
                    systemEvent[ReportFilter.Workstation] = "61";

                    // The outer key is a KeyValuePair, and its default equality compares both
                    // parts. A lookup must supply both the ReportType and the exact suffix string,
                    // so ReportType.Logon with a different suffix finds nothing.
                    reportItem[new KeyValuePair<ReportType, string>(ReportType.Logon, "_LogOn_Report")] =
                    systemEvent;

                    var advanceAuditPolicyChanges = new Dictionary<ReportFilter, string>();
                    // Here All and User share the same code, while in the logon table above every
                    // filter has its own code.
                    advanceAuditPolicyChanges[ReportFilter.All] = "4113";
                    advanceAuditPolicyChanges[ReportFilter.User] = "4113";
                    advanceAuditPolicyChanges[ReportFilter.DomainController] = "5038";
                    advanceAuditPolicyChanges[ReportFilter.Workstation] = "5058";

                    // After this assignment the table holds exactly two entries, one for Logon and
                    // one for LogonFailure.
                    reportItem[new KeyValuePair<ReportType, string>(ReportType.LogonFailure, "_Logon_Failure_Report")] =
                        advanceAuditPolicyChanges;

                }
                return reportItem;
            }
        }

		/// <summary>
		/// The runtime runs this once, before any static member is first used. So every path getter
		/// sees the file and folder names already set.
		/// </summary>
		static LogonCommonVariables()
		{
            CompanyName = "GardaLin";
			ApplicationName = "AD Object Monitor";
            ProductName = "GardaLin ADObjectMonitor";
            InstalledDate = "InstalledDate";
            Theme = "Theme";
            // Resetting to empty makes GetExeDirectory resolve the real directory on its first
            // call instead of here.
            exeDirectory = string.Empty;
            DisplaySettingsFileName = "DisplaySettings.xml";
            ConfigDirName = "ConfigDir";
            DomainSettingsFileName = "DomainSettings.xml";
            MailServerConfigurationFileName = "GardaLinADObjectMonitorMailSettings.xml";
            SearchSettingsFileName = "SearchSettingsXmlFile.xml";
            ExportSettingsFileName = "ExportSettingsXmlFile.xml";
            MailContentSettingsFileName = "MailContentsSettings.xml";
            DefaultMailContentSettingsFileName = "DefaultMailContentsSettings.xml";
            MacroActionsFileName = "MacroActions.xml";
            MacroMgmtFileName = "MacroManagement.xml";
            ADObjectsCreateTemplateDirName = "Templates";
            PropertyFilesDirName = "PropertySettings";
            DefaultADObjectsCreateTemplateDirName = "DefaultTemplates";
            DefaultPropertyFilesDirName = "DefaultPropertySettings";
            LicensesXmlFileName = "Licenses.xml";

            // Leaves the report table unbuilt so that GetReportItem fills it on demand.
            reportItem = null;
           
        }
	}
}
