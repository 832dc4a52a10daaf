// The string table of Setup, read by id from Form1 (designer names, fonts and texts; the deploy-mode file names) and
// Setup.Properties.Resources (the image names). An entry's length is (next id - id - 4) / 2.
using System.Collections.Generic;

namespace ResourceStrings
{
    /// <summary>
    /// Maps the fixed ids to their texts. For example, 21154 gives "Domain.xml", and (21178 - 21154
    /// - 4) / 2 = 10 characters.
    /// </summary>
    internal static class StringLookup
    {
        /// <summary>
        /// Shared by ids 22592, 23336, 24148, 24250 and 24334. Its 20 characters match (22636 -
        /// 22592 - 4) / 2.
        /// </summary>
        private const string Font = "Microsoft Sans Serif";
        // The folder of the service's XML file store (DBUtility: <exe>/ConfigDir); the table gives it 14 characters.
        private const string DataDir = "ConfigDir";

        /// <summary>
        /// Each id must be unique, because a repeated key makes the initializer throw on first use
        /// of the class. The same text may sit under many ids, as DataDir and the XML file names
        /// do.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 21098, "deployment" }, { 21122, DataDir }, { 21154, "Domain.xml" }, { 21178, DataDir }, { 21210, "Domain.xml" },
            { 21234, DataDir }, { 21266, "DController.xml" }, { 21300, DataDir }, { 21332, "DController.xml" }, { 21366, DataDir },
            { 21398, "Domain.xml" }, { 21422, DataDir }, { 21454, "Domain.xml" }, { 21478, DataDir }, { 21510, "DController.xml" },
            { 21544, DataDir }, { 21576, "logonfailure.xml" }, { 21612, DataDir }, { 21644, "Logonoff.xml" }, { 21672, DataDir },
            { 21704, "UserMapping.xml" }, { 21738, DataDir }, { 21770, "WorkStationMapping.xml" }, { 21818, DataDir },
            { 21850, "Recordmanagement.xml" },

            { 22016, "tlpMain" }, { 22034, "lblHeader" }, { 22056, "Service Management" }, { 22096, "pnlContainer" },
            { 22124, "lblInfo" }, { 22142, "pnlInstall" }, { 22166, "btnPortavailability" }, { 22208, "Check Availability" },
            { 22248, "rbDefualt" }, { 22270, "Use default port" }, { 22306, "tbServiceport" }, { 22336, "lblIntallPortInfo" },
            { 22374, "label7" }, { 22390, "rbManul" }, { 22408, "Manual port number" }, { 22448, "btnStop" }, { 22466, "Stop" },
            { 22478, "btnStart" }, { 22498, "Start" }, { 22512, "tbStatus" }, { 22532, "tbDisplayName" }, { 22562, "tbServiceName" },
            { 22592, Font }, { 22636, "lblStatus" }, { 22658, "Unknown" }, { 22676, "lblDisplayName" },
            { 22708, "Service display name unknown." }, { 22770, "pnlAfterInstall" }, { 22804, "btnInstalledPortAvailability" },
            { 22864, "Check Availability" }, { 22904, "lblInstalledPortInfo" }, { 22948, "label8" }, { 22964, "tbPort" },
            { 22980, "label6" }, { 22996, "Port" }, { 23008, "label5" }, { 23024, "Status" }, { 23040, "label3" },
            { 23056, "Display Name" }, { 23084, "lblServiceName" }, { 23116, "Service name unknown." }, { 23162, "label1" },
            { 23178, "Service Name" }, { 23206, "pnlFooter" }, { 23228, "btnCancel" }, { 23250, "Cancel" }, { 23266, "btnReStart" },
            { 23290, "Restart" }, { 23308, "lblSliter" }, { 23330, " " }, { 23336, Font }, { 23380, "lblServiceInfo" },
            { 23412, "Installing the service can take some minutes, please wait." }, { 23532, "tcContainer" },
            { 23558, "tpServiceControl" }, { 23594, "Logon Service Settings" }, { 23642, "tpScopeConfig" },
            { 23672, "Scope Configuration" }, { 23714, "tbDBConfig" }, { 23738, "Database Configuration" },
            { 23786, "tableLayoutPanel1" }, { 23824, "pnlLastFooter" }, { 23854, "btMainCancel" }, { 23882, "Close" },
            { 23896, "btnNext" }, { 23914, "Next" }, { 23926, "pnlHeader" }, { 23948, "rbScope" }, { 23966, "Scope Configuration" },
            { 24008, "rbDatabase" }, { 24032, "Database Configuration" }, { 24080, "rbService" }, { 24102, "Service Configuration" },
            { 24148, Font }, { 24192, "lblMainInfo" }, { 24218, "formNewDomain1" }, { 24250, Font }, { 24294, "ucdbConfiguration1" },
            { 24334, Font }, { 24378, "lnkReportConsole" }, { 24414, "Launch the Reporting Console" }, { 24474, "Form1" },
            { 24488, "Logon Reporting Manager Configuration" },

            { 30290, "alrstartup" }, { 30314, "apm_logo" }, { 30334, "apmstartup" }, { 30358, "edit" }, { 30370, "gina" },
            { 30382, "help" }, { 30394, "infomation" }, { 30418, "service" }, { 30436, "wait" }, { 30448, "warning" },
            { 30466, "webcomponent" }
        };

        /// <summary>
        /// An id that is not in the table throws KeyNotFoundException. There is no fallback text.
        /// </summary>
        public static string GetString(int id)
        {
            return strings[id];
        }

    }
}
