using System.Collections.Generic;

namespace LogonCommonLibrary
{
    /// <summary>
    /// Names of the logon store: the key of a row's dictionary that names its table (DbUtil reads it for the SQL table and the XML
    /// row element), the edition of the XML-file store, and the file each table is kept in by that edition (under ConfigDir).
    /// </summary>
    public partial class DBVariables
    {
        /// <summary>
        /// This key shares the row's dictionary with the column values, so no column may be named
        /// tableName.
        /// </summary>
        public const string TableName = "tableName";
        public const string DatabaseTypeFile = DBConstant.FileSystemEdition;

        public const string DomainFilename = LogonCommonVariables.Domainxml;
        public const string DomainControllerFilename = LogonCommonVariables.DomainControllerxml;
        public const string UserMappingFilename = LogonCommonVariables.UserMappingxml;
        public const string WorkstationFilename = LogonCommonVariables.WorkStationMappaingxml;
        /// <summary>
        /// LogonTimeFilename and UserLogonoffTable name the same file, so rows written under either
        /// name go into one file.
        /// </summary>
        public const string LogonTimeFilename = LogonCommonVariables.Logonxml;
        public const string UserLogonoffTable = LogonCommonVariables.Logonxml;
        public const string LogonFailureFilename = LogonCommonVariables.LogonFailurexml;
        /// <summary>
        /// These three name the same file. Changing the constant in LogonCommonVariables moves all
        /// three together.
        /// </summary>
        public const string RecordManagementFilename = LogonCommonVariables.RecordManagementxml;
        public const string ManagementDirectoryFilePath = LogonCommonVariables.RecordManagementxml;
        public const string LogDateFilename = LogonCommonVariables.RecordManagementxml;
        public const string HostName = "HostName";
    }

    public static class DBConstant
    {
        /// <summary>The edition of the XML-file store (DbUtil's default while no database is configured).</summary>
        public const string FileSystemEdition = "FileSystem";
        /// <summary>
        /// StandardEdition equals FileSystemEdition, so a check against either one selects the
        /// XML-file store.
        /// </summary>
        public const string StandardEdition = FileSystemEdition;
    }

    public static class DatabaseVariables
    {
        public const string DatabaseSQL = DBConstant.FileSystemEdition;
    }

    /// <summary>Status column values of the domain and domain controller rows.</summary>
    public static class Status
    {
        /// <summary>
        /// These values are the strings "1" and "0", so compare them as text, not as numbers.
        /// </summary>
        public const string ACTIVE = "1";
        public const string INACTIVE = "0";
    }

    /// <summary>LogRead column values of the domain controller rows.</summary>
    public static class StatusText
    {
        public const string Enabled = "Enabled";
        public const string Disabled = "Disabled";
    }

    public static class MessageVariables
    {
        public const string ComputerNameExists = "The computer is already mapped.";
    }

    /// <summary>The commands of the record management table: for the file store, the file it is kept in.</summary>
    public static class QueryCollections
    {
        public const string InsertCommonCommand = "InsertCommonCommand";
        public const string UpdateCommonCommand = "UpdateCommonCommand";
        public const string GetValuesFromTableCommand = "GetValuesFromTableCommand";
        public const string SelectLastReadRecordIdCommand = "SelectLastReadRecordIdCommand";

        /// <summary>
        /// Insert and update map to the file of the record management table. The two selects are
        /// format strings whose {n} slots take table and column names.
        /// </summary>
        public static readonly Dictionary<string, string> QueryCollectionDictionary = new Dictionary<string, string>
        {
            { InsertCommonCommand, DBVariables.RecordManagementFilename },
            { UpdateCommonCommand, DBVariables.RecordManagementFilename },
            { GetValuesFromTableCommand, "select * from {0}" },
            { SelectLastReadRecordIdCommand, "select {0}, EventReadStatus from {1} where {2}={3}" },
        };
    }

    public static partial class Constants
    {
        public const string DB_Excel = DBConstant.FileSystemEdition;
        public const string DB_UserMapping = DBVariables.UserMappingFilename;
        public const string USER_MAPPING_XL = DBVariables.UserMappingFilename;
        public const string MSG_USER_ALREADY_EXIST = "The user is already mapped.";
        /// <summary>
        /// Quoted slots take text values and unquoted slots take numbers. The caller passes the
        /// text without its quotes.
        /// </summary>
        public const string QRY_CHECK_USER_SID = "select * from {0} where {1}='{2}' and {3}={4}";
        /// <summary>
        /// The slots are used out of order. For example, string.Format(QRY_SELECT_USER_ID, "T",
        /// "Sid", "S-1-5-21-1-2-3-500", "DomainId", 3, "Name", "x") gives "select * from T where
        /// (Sid='S-1-5-21-1-2-3-500' or Name='x') and DomainId=3".
        /// </summary>
        public const string QRY_SELECT_USER_ID = "select * from {0} where ({1}='{2}' or {5}='{6}') and {3}={4}";
        public const string QRY_SELECT_USER_SID = "select * from {0} where {1}='{2}' and {3}={4}";
        public const string QRY_SELECT_ALL = "select * from {0}";
        public const string QRY_SELECT_BYID = "select * from {0} where {1}={2}";
        public const string QRY_SELECT_USER_BY_ID = "select * from {0} where {1}={2} and {3}={4}";
        public const string FILTER_BY_USERID_AND_DOMAINID = "{0}='{1}' and {2}={3}";
        /// <summary>
        /// This uses the same out-of-order slots as QRY_SELECT_USER_ID, but holds only the
        /// condition, with no select around it.
        /// </summary>
        public const string QRY_SELECT_GROUP_ID_FROM_FILE = "({0}='{1}' or {4}='{5}') and {2}={3}";
        public const string FILTER_BY_TABLEID_AND_TABLENAME = "{0}={1} and {2}='{3}'";
        public const string FILTER_STRING = "{0}={1}";
        public const string FILTER_BY_USERID = "{0}={1} and {2}={3}";
    }
}
