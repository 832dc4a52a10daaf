// The string pool of the console (control names, fonts, file names, keys, captions and messages). Its call sites read it
// by id through ResourceLookup.StringTable, SentenceList and Utils.
using System.Collections.Generic;

namespace ResourceLookup
{
    /// <summary>
    /// Read-only lookup from a numeric id to a fixed English text. The table is built once, on
    /// first use of the class, and is never changed afterwards.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Ids are Dictionary keys, so each may appear only once. A repeated id makes this
        /// initializer throw while the class is being initialised, and every later use of
        /// StringTable then fails with TypeInitializationException. Texts, by contrast, repeat
        /// freely: several ids hold "Microsoft Sans Serif", "Custom" or "\\ServiceSetting.xml".
        /// Each call site reads its own id, so editing one entry leaves its twins unchanged. Ids
        /// are sparse, so a new entry needs an id that no other entry uses. Entries with {n}
        /// placeholders are composite format strings whose callers pass arguments by position, so a
        /// placeholder's index must survive any change of wording. In "For {2} from {0:d} to
        /// {1:d}", for example, the third argument is printed first, and the first two are printed
        /// as short dates in the current culture.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 4896, "Microsoft Sans Serif" }, { 4940, "lblLicenseMessage" }, { 4978, "Domain Name" }, { 5004, "tbDomain" },
            { 5024, "label2" }, { 5040, "Select the licence file to load" }, { 5106, "btnLocate" }, { 5128, "..." },
            { 5138, "btnRegister" }, { 5164, "Register Licence" }, { 5200, "label3" },
            { 5216, "Number of licences granted by the licence:" }, { 5304, "tbValidTo" }, { 5326, "label5" },
            { 5342, "Valid From" }, { 5366, "label6" }, { 5382, "Valid Until" }, { 5408, "FormLicense" },
            { 5434, "Locate a licence file and register its licence." }, { 5532, "{0} {1} - Register Licence" },
            { 5588, "Licence file (*.xml)|*.xml" }, { 5644, "Checking the licence file, please wait ..." },
            { 5732, "A licence is already registered for the domain {0}. Do you want to replace it?" },
            { 5892, "The licence has been registered. Restart the console to apply it." },
            { 14842, "The settings have been saved." }, { 14904, "Loading the settings..." },
            { 14954, "Do you want to apply the settings to all the domains?" },
            { 15064, "Copying the settings to all domains, please wait..." },
            { 15170, "The changes were not saved. Discard them and load the saved settings again?" },
            { 15404, "tlpLayout" },
            { 15426, "Microsoft Sans Serif" }, { 15470, "header" }, { 15486, "Report Settings" },
            { 15520, "tableLayoutPanel1" }, { 15558, "panel1" }, { 15574, "bellariaTabControl1" }, { 15616, "tabPgUser" },
            { 15638, "User" }, { 15650, "ucUserSetting" }, { 15680, "tabPageOUs" }, { 15704, "OU(s)" },
            { 15718, "ucOUnitSetting" }, { 15750, "tabPageCNs" }, { 15774, "Cont.(s)" }, { 15794, "ucContainSetting" },
            { 15830, "panel2" }, { 15846, "btnResetDefault" }, { 15880, "Apply these settings to every domain" },
            { 15956, "btnSave" }, { 15974, "Save" }, { 15986, "btnCancel" }, { 16008, "Cancel" },
            { 16024, "UCMainSearchSettings" }, { 27006, "tlpMain" }, { 27024, "scMain" }, { 27040, "tlpReportContainer" },
            { 27080, "Microsoft Sans Serif" }, { 27124, "Microsoft Sans Serif" }, { 27168, "dgvReports" },
            { 27192, "Microsoft Sans Serif" }, { 27236, "LogTime" }, { 27254, "Time Generated" }, { 27286, "LogonTime" },
            { 27308, "UserName" }, { 27328, "Logon Account" }, { 27358, "UserName" }, { 27378, "ComputerName" },
            { 27406, "Source Computer" }, { 27440, "ComputerName" }, { 27468, "LogonTypeValue" }, { 27500, "Type of Logon" },
            { 27530, "LogonType" }, { 27552, "DCName" }, { 27568, "Authenticated by DC" }, { 27610, "DCName" },
            { 27626, "The domain controller that authenticated this account." }, { 27738, "StatusValue" },
            { 27764, "Failure Cause" }, { 27794, "Status" }, { 27810, "Error" }, { 27824, "Error" }, { 27838, "Error" },
            { 27852, "lblRecordCount" }, { 27884, "Total: 0" }, { 27904, "Microsoft Sans Serif" }, { 27948, "lblReportTitle" },
            { 27980, "Logon Data" }, { 28004, "tlpFilter" }, { 28026, "bnFilterOptions" }, { 28060, "bindingNavigator1" },
            { 28098, "lblFilterName" }, { 28128, "User" }, { 28140, "ddbDCList.Image" }, { 28174, "ddbDCList" },
            { 28196, "Select DCs" }, { 28220, "txtItems" }, { 28240, "Names to report on, separated by a ';'." },
            { 28322, "btnSelectObject" }, { 28356, "..." }, { 28366, "toolStripSeparator1" }, { 28408, "toolStripLabel1" },
            { 28442, "Date Range" }, { 28466, "ddbDuration.Image" }, { 28504, "ddbDuration" }, { 28530, "Last 7 Days" },
            { 28556, "toolStripMenuItem1" }, { 28596, "All" }, { 28606, "toolStripMenuItem2" }, { 28646, "Today" },
            { 28660, "toolStripMenuItem3" }, { 28700, "Yesterday" }, { 28722, "toolStripMenuItem4" }, { 28762, "Last 7 Days" },
            { 28788, "toolStripMenuItem5" }, { 28828, "Custom" }, { 28844, "toolStripSeparator2" }, { 28886, "bnSearch" },
            { 28906, "bindingNavigator2" }, { 28944, "ddbExport" }, { 28966, "Save As" }, { 28984, "toolStripMenuItemPdf" },
            { 29028, "PDF" }, { 29038, "PDF" }, { 29048, "toolStripMenuItemHtml" }, { 29094, "HTML" }, { 29106, "HTML" },
            { 29118, "toolStripMenuItemExcel" }, { 29166, "XLS" }, { 29176, "Excel" }, { 29190, "toolStripMenuItemCsv" },
            { 29234, "CSV" }, { 29244, "CSV" }, { 29254, "toolStripMenuItemWord" }, { 29300, "DOC" }, { 29310, "Word" },
            { 29322, "toolStripSeparator3" }, { 29364, "toolStripLabel2" }, { 29398, "Search" }, { 29414, "ddbColumns.Image" },
            { 29450, "ddbColumns" }, { 29474, "All" }, { 29484, "All" }, { 29494, "ddbOperator.Image" },
            { 29532, "ddbOperator" }, { 29558, "Contains" }, { 29578, "toolStripMenuItem6" }, { 29618, "StartsWith" },
            { 29642, "toolStripMenuItem7" }, { 29682, "EndsWith" }, { 29702, "toolStripMenuItem8" }, { 29742, "Contains" },
            { 29762, "toolStripMenuItem9" }, { 29802, "NotContains" }, { 29828, "toolStripMenuItem10" }, { 29870, "Is" },
            { 29878, "toolStripMenuItem11" }, { 29920, "NotEquals" }, { 29942, "txtValue" }, { 29962, "btnSearch" },
            { 29984, "Filter" }, { 30000, "btnResetSearch" }, { 30032, "Clear the search" }, { 30068, "UCReports" },
            { 30090, "$EQS" }, { 30102, "Preparing the report..." }, { 30152, "Loading the reports ..." }, { 30202, "Custom" },
            { 30218, "Refreshing the data ..." }, { 30268, "Time Generated" }, { 30300, "Logon Account" },
            { 30330, "Source Computer" }, { 30364, "Type of Logon" }, { 30394, "Authenticated by DC" },
            { 30436, "Date and Time" }, { 30466, "Account Name" }, { 30494, "Logon Computer" }, { 30526, "Logon Method" },
            { 30554, "Logon Server" }, { 30582, "Failure Cause" }, { 30612, "All" }, { 30622, "Custom" }, { 30638, "dtpFrom" },
            { 30656, "dtpTo" }, { 30670, "Last 30 Days" }, { 30698, "Last 3 Days" }, { 30724, "Last 7 Days" },
            { 30750, "Today" }, { 30764, "Yesterday" }, { 32342, "all the users" }, { 32372, "all the accounts" },
            { 32408, "Custom" }, { 32424, "For {2} from {0:d} to {1:d}" }, { 32482, "For {1} in {0}" }, { 32514, "," },
            { 32520, "all DCs" }, { 32538, "Custom" }, { 32554, "For the domain controllers {2}, {0:d} - {1:d}" },
            { 32648, "For the domain controllers: {1}" }, { 32714, "any user" }, { 32734, "Custom" },
            { 32750, "For user(s) {2}, {0:d} to {1:d}" }, { 32816, "For the users {1}" }, { 32854, "any computer" },
            { 32882, "Custom" }, { 32898, "For computer {2}, {0:d} - {1:d}" }, { 32964, "For computers {1}" },
            { 33002, "Records in report: {0}." }, { 33052, "All" }, { 33062, "All" }, { 33072, "Show" }, { 33084, "Refresh" },
            { 33102, "From" }, { 33114, "dtpFrom" }, { 33132, "To" }, { 33140, "dtpTo" }, { 33154, "$EQS" },
            { 33166, "Filter" }, { 33182, "Total: " }, { 43166, "tlpBase" }, { 43184, "pnlHeader" },
            { 43206, "Microsoft Sans Serif" }, { 43250, "rbtnHome" }, { 43270, "0" }, { 43276, "Welcome" },
            { 43294, "lnkConfigInfo" },
            { 43324, "The logon data has no database yet. Create one under Configurations, in Database Settings.  Audit policies of the domain controllers are not set - click for help." },
            { 43652, "Microsoft Sans Serif" }, { 43696, "rbtnHelp" }, { 43716, "4" }, { 43722, "Help" },
            { 43734, "Microsoft Sans Serif" }, { 43778, "rbtnRegdLicenses" }, { 43814, "3" }, { 43820, "Licence Info" },
            { 43848, "pnlNav" }, { 43864, "bnStatusBar" }, { 43890, "0" }, { 43896, "bindingNavigator1" },
            { 43934, "toolStripSeparator1" }, { 43976, "toolStripLabel1" }, { 44010, "Product Licence:" }, { 44046, "Tahoma" },
            { 44062, "lblLicStatus" }, { 44090, "Trial" }, { 44104, "toolStripSeparator2" }, { 44146, "toolStripLabel2" },
            { 44180, "Domain : " }, { 44202, "ddbDomains.Image" }, { 44238, "ddbDomains" }, { 44262, "toolStripSeparator3" },
            { 44304, "ddbTheme.Image" }, { 44336, "ddbTheme" }, { 44356, "Colour Themes" }, { 44386, "toolStripSeparator4" },
            { 44428, "Microsoft Sans Serif" }, { 44472, "rbtnConfig" }, { 44496, "2" }, { 44502, "Configurations" },
            { 44534, "Microsoft Sans Serif" }, { 44578, "rbtnReports" }, { 44604, "1" }, { 44610, "Reports" },
            { 44628, "lblBar" }, { 44644, "0" }, { 44650, "pnlContainer" }, { 44678, "tlpStartPage" },
            { 44706, "pnlStartForm" }, { 44734, "Microsoft Sans Serif" }, { 44778, "lblHeader" },
            { 44800, "Welcome to Logon Reporting" }, { 44856, "lblSep" }, { 44872, "0" }, { 44878, "tlpMainForm" },
            { 44904, "tableLayoutPanel1" }, { 44942, "pnlButtons" }, { 44966, "formMain" }, { 44986, "AD Logon Reporter" },
            { 45584, "\\ServiceSetting.xml" }, { 45626, "Console" }, { 45644, "Path" }, { 45656, "\\ServiceSetting.xml" },
            { 45698, "\\ServiceSetting.xml" }, { 45740, "\\ServiceSetting.xml" }, { 45782, "\\ServiceSetting.xml" },
            { 45824, "The logon service does not respond. Check its host, port." }, { 45942, "\\ServiceSetting.xml" },
            { 45984, "The version of the logon service is different from this console version." },
            { 46132, "The logon service is not fully configured: the database or the logon credentials are missing. Complete it with the setup program first." },
            { 46406, "\\ServiceSetting.xml" },
            { 46448, "The console cannot connect to the logon service. Check that it runs, and its address." },
            { 46622, "disabled" }, { 46648, "disabled" }, // what 001 GetAuditPolicyStatus writes for a policy that audits nothing
            { 46674, "\\ADLogonReporterUserGuide" }, { 46728, "{0}.html" },
            { 46748, "Audit Policy and Database Setup" }, { 46814, "{0} Reporting Console - v{1}" }, { 46874, "tsmiUser" },
            { 46894, "Logged on user : " }, { 46932, "tsmiUser" }, { 46952, "tsmiUser" }, { 46972, "Logged on user : " },
            { 48388, "DCs:" }, { 48400, "Select DCs" }, { 48424, "clbDCs" }, { 48440, "Users:" }, { 48456, "Computers:" },
            { 48480, "Records in the list: {0}" }, { 48532, "All" }, { 48542, "All" },
            { 48552, "The report has been exported." },
        };

        /// <summary>
        /// Returns the text for id. There is no fallback: an id that is not in the table throws
        /// KeyNotFoundException, so an entry must be added here before any caller uses a new id.
        /// </summary>
        public static string GetString(int id)
        {
            return strings[id];
        }

    }
}

namespace ADAuditReports
{
    /// <summary>The strings of the report screen's search options, from the console's string pool.</summary>
    public static class SentenceList
    {
        /// <summary>
        /// Forwards to StringTable.GetString with the same ids, so the same repeated texts and the
        /// same KeyNotFoundException on a missing key apply here.
        /// </summary>
        public static string GetHashValueByKey(int key)
        {
            return ResourceLookup.StringTable.GetString(key);
        }
    }

    /// <summary>The labels of the main window by their label code.</summary>
    public static class Utils
    {
        /// <summary>
        /// Codes are compared with the default case-sensitive ordinal comparer, so "f0100e01" finds
        /// nothing. "F0100E01" maps to a bare "{0}", which as a format string gives back only its
        /// first argument: String.Format("{0}", "Domains") yields "Domains".
        /// </summary>
        private static readonly Dictionary<string, string> labels = new Dictionary<string, string>
        {
            { "F0100E01", "{0}" },
            { "F0100E04", "Loading the console..." },
            { "F0100E05", "Theme: {0}" },
        };

        /// <summary>
        /// An unknown code throws KeyNotFoundException and a null code throws
        /// ArgumentNullException; the code itself is never returned in their place.
        /// </summary>
        public static string GetLocalizedLabel(string code)
        {
            return labels[code];
        }
    }
}
