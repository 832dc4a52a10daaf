/*
 * Holds the database's table and column names as static strings, plus a list of CREATE TABLE
 * statements built from those names. The static constructor assigns every name first and only then
 * formats the statements, so each statement uses the final names and not the empty initial values.
 * Each statement uses IF NOT EXISTS, so running the list against a database that already has a
 * table leaves that table unchanged.
 */
using System;
using System.Collections.Generic;

namespace LogonCommonLibrary
{
    public partial class DBVariables
    {
        #region"File & Server Information"
        /// <summary>
        /// Starts empty and the static constructor does not set it.
        /// </summary>
        public static string DBFileName="";
        /// <summary>
        /// Unlike the other fields it has no initializer and the static constructor does not set
        /// it, so it is null until assigned.
        /// </summary>
        public static string serverName;
        #endregion

        #region "Table"
        /// <summary>
        /// Each table and column field starts as an empty string and gets its real name in the
        /// static constructor. A static constructor runs before any static member is first used, so
        /// readers never see the empty value.
        /// </summary>
        public static string LogonoffTable="";
        public static string LogonFaliureTable="";
        public static string DomainTable="";
        public static string DomainControllerTable="";
        public static string RecordManagementTable="";
        public static string UserMappingTable = "";
        public static string WorkstationMappingTable = "";
        public static string LogonTypeMappingTable = "";
        public static string EventTypeMappingTable = "";
        public static string StatusMappingTable = "";

        /// <summary>
        /// Column names shared by the logon, failure and record-management tables.
        /// </summary>
        public static string LogTime="";
        public static string LogonType="";
        public static string EventType="";
        public static string LastEventId="";
        public static string LastReadTime="";
        public static string RecordCount="";
        public static string EventReadStatus="";

        /// <summary>
        /// Columns of the domain and domain-controller tables; Status also appears in the failure
        /// table.
        /// </summary>
        public static string DomainID="";
        public static string DomainName="";
        public static string Scope="";
        public static string Password="";
        public static string Admins="";
        public static string DCID="";
        public static string DCName="";
        public static string LogRead = "";
        public static string Status="";
        public static string Error="";

        public static string UserID="";
        public static string UserName="";
        public static string UserSID = "";

        public static string ComputerID="";
        public static string ComputerName="";

        public static string LogonTypeId = "";
        public static string LogonTypeValue = "";

        public static string EventTypeId = "";
        public static string EventTypeValue = "";

        public static string StatusId = "";
        public static string StatusValue = "";
        #endregion

        #region"Table Queries"
        /// <summary>
        /// The static constructor fills this with ten statements. In that order, each table named
        /// in a REFERENCES clause is created before the tables that point at it.
        /// </summary>
        public static List<string> tableCreationQueries;
        #endregion

        public DBVariables()
        {
        }

        static DBVariables()
        {
            #region "Table Initialization"
            // Every statement below is formatted from these fields, so changing a name here
            // renames that table in every statement.
            LogonoffTable = "tblLogonoff";
            LogonFaliureTable = "tblLogonFaliure";
            DomainTable = "tblDomain";
            DomainControllerTable = "tblDomainController";
            RecordManagementTable = "tblRecordManagement";
            UserMappingTable = "tblUserMapping";
            WorkstationMappingTable = "tblWorkstationMapping";
            LogonTypeMappingTable = "tblLogonTypeMapping";
            EventTypeMappingTable = "tblEventTypeMapping";
            StatusMappingTable = "tblStatusMapping";
            #endregion

            #region "Column Information"

            LogTime = "LogTime";
            LogonType = "LogonType";
            EventType = "EventType";
            LastEventId = "LastEventId";
            LastReadTime = "LastReadTime";
            RecordCount = "RecordCount";
            EventReadStatus = "EventReadStatus";

            DomainID = "DomainID";
            DomainName = "DomainName";
            Scope = "Scope";
            Password = "Password";
            Admins = "Admins";
            DCID = "DCID";
            DCName = "DCName";
            LogRead = "LogRead";
            Status = "Status";
            Error = "Error";

            UserID = "UserID";
            UserName = "UserName";
            UserSID = "UserSID";

            ComputerID = "ComputerID";
            ComputerName = "ComputerName";

            LogonTypeId = "LogonTypeId";
            // The value columns of the three mapping tables reuse the names of the LogonType,
            // EventType and Status columns; for example, LogonTypeValue formats to the column
            // LogonType in tblLogonTypeMapping.
            LogonTypeValue = "LogonType";

            EventTypeId = "EventTypeId";
            EventTypeValue = "EventType";

            StatusId = "StatusId";
            StatusValue = "Status";
            #endregion
            #region "Table creation Queries"
            // The statements are built here, after all names are set; moving this block above the
            // assignments would format empty names into them.
            tableCreationQueries = new List<string>();

            // Domain table: DomainID is an auto-incrementing integer key and DomainName must be
            // present and unique. Status is stored as an integer here.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( {1} Integer Not Null Primary Key AutoIncrement, " +
                       "{2} Text Unique Not Null ," +
                       "{3} Text,\n" +
                       "{4} Text,\n" +
                       "{5} Text,\n" +
                       "{6} Text,\n" +
                       "{7} Integer)\n",
                       DomainTable, DomainID, DomainName, Scope, UserName, Password, Admins, Status));

            // Placeholder {3} is used for both the column and the referenced column, which yields
            // DomainID Integer Not Null REFERENCES tblDomain(DomainID), so each controller row
            // names its domain by the same column.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                       "{1} Integer Not Null Primary Key AutoIncrement, " +
                       "{2} Text Unique,\n" +
                       "{3} Integer Not Null REFERENCES {4}({3}),\n" +
                       "{5} Text ,\n" +
                       "{6} Integer )\n",
                       DomainControllerTable, DCID, DCName, DomainID, DomainTable, LogRead, Status));

            // Keys users by an auto-incrementing UserID and makes UserSID unique, so a non-null
            // SID appears in at most one row; every user row must name a domain.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                       "{1} Integer Not Null Primary Key AutoIncrement, " +
                       "{2} Text Unique,\n" +
                       "{3} Text," +
                       "{4} Integer Not Null REFERENCES {5}({4}))\n",
                       UserMappingTable, UserID, UserSID, UserName, DomainID, DomainTable));

            // ComputerName is not unique, so the same name can appear in several rows.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                       "{1} Integer Not Null Primary Key AutoIncrement, " +
                       "{2} Text,\n" +
                       "{3} Integer Not Null REFERENCES {4}({3}))\n",
                       WorkstationMappingTable, ComputerID, ComputerName, DomainID, DomainTable));

            // The placeholders are used out of order: {7}, {5} and {6} are LogTime, LogonType and
            // EventType, so the columns come out as UserID, DCID, LogTime, LogonType, EventType,
            // ComputerID. There is no primary key, and ComputerID is the only reference column
            // that may be null.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                        "{1} Integer Not Null REFERENCES {8}({1}),\n" +
                        "{2} Integer Not Null REFERENCES {3}({2}),\n" +
                        "{7} DateTime,\n" +
                        "{5} Integer,\n" +
                        "{6} Integer,\n" +
                        "{4} Integer REFERENCES {9}({4}))\n",
                        LogonoffTable, UserID, DCID, DomainControllerTable, ComputerID, LogonType, EventType, LogTime, UserMappingTable, WorkstationMappingTable));

            // Follows the logon table's pattern, with a text Status and an Error column. With
            // {6}=LogTime, {7}=LogonType, {5}=Status, {4}=ComputerID and {10}=Error, the columns
            // are UserID, DCID, LogTime, LogonType, Status, ComputerID, Error.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                       "{1} Integer Not Null REFERENCES {8}({1}),\n" +
                       "{2} Integer Not Null REFERENCES {3}({2}),\n" +
                       "{6} DateTime,\n" +
                       "{7} Integer,\n" +
                       "{5} Text,\n" +
                       "{4} Integer REFERENCES {9}({4}),\n" +
                       "{10} Text)\n",
                       LogonFaliureTable, UserID, DCID, DomainControllerTable, ComputerID, Status, LogTime, LogonType, UserMappingTable, WorkstationMappingTable, Error));

            // DCID is Not Null and Unique, so this table holds at most one row per domain
            // controller, with that controller's last event id, read time, count and read status.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                        "{1} Integer,\n" +
                        "{2} DateTime,\n" +
                        "{3} Integer,\n" +
                        "{4} Integer Not Null Unique REFERENCES {5}({4}),\n" +
                        "{6} Text)\n",
                        RecordManagementTable, LastEventId, LastReadTime, RecordCount, DCID, DomainControllerTable, EventReadStatus));

            // The logon-type and event-type tables take their integer keys as supplied, with no
            // AutoIncrement.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
                       "{1} Integer Not Null Primary Key, " +
                       "{2} Text ) ",
                       LogonTypeMappingTable, LogonTypeId, LogonTypeValue));

            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} ( " +
            "{1} Integer Not Null Primary Key, " +
            "{2} Text )",
            EventTypeMappingTable, EventTypeId, EventTypeValue));

            // Status keys are text, matching the text Status column of the failure table.
            tableCreationQueries.Add(string.Format("Create Table IF NOT EXISTS {0} (" +
           "{1} Text Not Null Primary Key, " +
           "{2} Text )",
           StatusMappingTable, StatusId, StatusValue));
            #endregion
        }

    }
}
