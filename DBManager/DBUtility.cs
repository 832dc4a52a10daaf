/*
 * Provides the program's single route to stored data: a SQL Server database reached with Windows
 * integrated security or, when no database configuration is found, XML files in the config
 * directory (the "FileSystem" edition). The DatabaseInstance property lazily builds the settings
 * object from the configuration file, and GetDBConnection and GetServerConnection turn its
 * SqlInstance and DatabaseName into connections kept in static fields. Query and write methods
 * take dbLock, fetch the shared connection and run either caller-supplied SQL or statements built
 * by GetDBInsertQuery and GetDBUpdateQuery from a column-to-value dictionary whose
 * DBVariables.TableName entry names the table. InsertCommon and UpdateCommon choose between SQL
 * and the XML-file methods by Edition. Most methods catch exceptions and report them through an
 * out message or a false or -1 result instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using LogonCommonLibrary;
using System.Xml.Linq;
using System.IO;

namespace DBManager
{
    public class DbUtil
    {
        /// <summary>
        /// Shared connection reused by GetDBConnection for as long as it is not Closed, whatever
        /// catalog it points to. GetServerConnection also replaces it with a catalog-less server
        /// connection; the callers of that method dispose it, which leaves it Closed so the next
        /// GetDBConnection opens a fresh catalog connection.
        /// </summary>
        private static SqlConnection sqlConn = new SqlConnection();
        /// <summary>
        /// Each locked method stores the result of GetDBConnection here before using it, so after
        /// such a call it is the same object as sqlConn.
        /// </summary>
        public static SqlConnection sqlConnection = new SqlConnection();
        /// <summary>
        /// Backing field for DatabaseInstance; null means the settings will be loaded again from
        /// the configuration file on the next read.
        /// </summary>
        private static DBManagement dbManagement = null;
        /// <summary>
        /// Serializes every use of the shared connection by the query and write methods, since they
        /// all run commands on the one static connection.
        /// </summary>
        private static readonly object dbLock = new object();

        /// <summary>
        /// Runs any caller-supplied query and loads all rows into a table named "LogonReport". On
        /// failure the message holds the exception text and the table comes back empty or holding
        /// only the rows loaded so far.
        /// </summary>
        public static DataTable GetDataTable(string query, out string message)
        {
            DataTable dt = new DataTable("LogonReport");
            try
            {
                message = string.Empty;
                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    SqlCommand cmd = new SqlCommand(query, sqlConnection);
                    using (var da = cmd.ExecuteReader())
                    {
                        dt.Load(da);
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return dt;
        }

        /// <summary>
        /// Builds an INSERT from the dictionary, taking the table from the TableName entry and
        /// treating every other entry as a column. Example: {TableName:"User", Name:"O'Neil",
        /// Age:"5"} gives INSERT INTO [User] ([Name], [Age]) VALUES ('O''Neil', '5'); SELECT
        /// SCOPE_IDENTITY(); columns follow the dictionary's enumeration order, every value becomes
        /// a string literal and a null value becomes ''.
        /// </summary>
        public static string GetDBInsertQuery(Dictionary<string, string> retVal)
        {
            var template = "INSERT INTO {0} ({1}) VALUES ({2}); SELECT SCOPE_IDENTITY();";
            var table = string.Empty;
            var colList = new List<string>();
            var valList = new List<string>();

            foreach (var item in retVal)
            {
                switch (item.Key)
                {
                    case DBVariables.TableName:
                        table = item.Value;
                        // continue moves on to the next dictionary entry, so the table entry never
                        // becomes a column.
                        continue;
                    default:
                        {
                            colList.Add(QuoteIdentifier(item.Key));
                            valList.Add(string.Format("'{0}'", (item.Value ?? string.Empty).Replace("'", "''")));
                        }
                        break;
                }
            }

            // With no TableName entry the table stays empty and is quoted as []. The trailing
            // SELECT SCOPE_IDENTITY() is what InsertAndReturnIdentity reads back; ExecuteNonQuery
            // callers ignore it.
            template = string.Format(template, QuoteIdentifier(table), string.Join(", ", colList.ToArray()), string.Join(", ", valList.ToArray()));

            return template;
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket inside it, e.g. "a]b" becomes
        /// "[a]]b]"; null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.Concat("[", (name ?? string.Empty).Replace("]", "]]"), "]");
        }

        /// <summary>
        /// Builds an UPDATE whose SET list comes from every non-table entry and whose WHERE matches
        /// one column to a value as a string literal. Example: {TableName:"User", Name:"Ann"},
        /// "Id", "7" gives UPDATE [User] SET [Name]='Ann' WHERE [Id]='7'; assignments are joined
        /// with a comma and no space.
        /// </summary>
        public static string GetDBUpdateQuery(Dictionary<string, string> retVal, string columnName, string specificVal)
        {
            string template = "UPDATE {0} SET {1} WHERE {2}='{3}'";

            var list = new List<string>();
            var table = string.Empty;

            foreach (var item in retVal)
            {
                switch (item.Key)
                {
                    case DBVariables.TableName:
                        table = item.Value;
                        continue;
                    default:
                        {
                            list.Add(string.Format("{0}='{1}'", QuoteIdentifier(item.Key), (item.Value ?? string.Empty).Replace("'", "''")));
                        }
                        break;
                }
            }

            template = string.Format(template, QuoteIdentifier(table), string.Join(",", list.ToArray()), QuoteIdentifier(columnName), (specificVal ?? string.Empty).Replace("'", "''"));

            return template;
        }

        /// <summary>
        /// Returns the database settings with Size set from the sp_database_firewall_policy stored
        /// procedure for the configured database. Any exception leaves the message set and still
        /// returns whatever DatabaseInstance holds.
        /// </summary>
        public static DBManagement DBStatus(out string message)
        {
            try
            {
                message = string.Empty;
                var val = string.Empty;
                // The getter loads settings itself when empty, so this branch runs only when that
                // load produced null; it retries the load once.
                if (DatabaseInstance == null)
                {
                    var dbConfiguration = LogonCommonMethods.LoadSettings(LogonCommonVariables.DatabaseConfigFileName);
                    if (!string.IsNullOrEmpty(dbConfiguration))
                    {
                        DatabaseInstance = DBManagement.GetInstanceFromXmlString(dbConfiguration);
                    }
                }

                // The FileSystem edition and a missing database name skip the server query
                // entirely, leaving Size untouched.
                if (DatabaseInstance != null && !string.IsNullOrEmpty(DatabaseInstance.DatabaseName) && DatabaseInstance.Edition != "FileSystem")
                {
                    lock (dbLock)
                    {
                        sqlConnection = GetDBConnection();
                        // Scans the returned rows for the first one whose database_name equals the
                        // configured name exactly (case-sensitive) and takes its firewall_policy.
                        // When no row matches, Size is set to an empty string.
                        using (var cmd = new SqlCommand("sp_database_firewall_policy", sqlConnection))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            using (var reader = cmd.ExecuteReader())
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        if (DatabaseInstance.DatabaseName.Equals(reader["database_name"].ToString()))
                                        {
                                            val = reader["firewall_policy"].ToString();
                                            reader.Close();
                                            break;
                                        }
                                    }
                                }
                                DatabaseInstance.Size = val;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return DatabaseInstance;
        }

        /// <summary>
        /// Writes the XML string to fileName as given; Path.Combine with one element returns it
        /// unchanged, so a relative name resolves against the process working directory. Empty
        /// input, XML that fails to parse or a failed write all return false.
        /// </summary>
        public static bool SaveSettings(string settingStr, string fileName)
        {
            var retVal = false;
            if (string.IsNullOrEmpty(settingStr))
            {
                return retVal;
            }
            try
            {
                var finalPath = Path.Combine(new string[] { fileName });

                var xele = XElement.Parse(settingStr);
                xele.Save(finalPath);
                retVal = true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Lazily loaded settings. Empty configuration text yields a fresh instance marked as the
        /// "FileSystem" edition, which routes InsertCommon and UpdateCommon to the XML files;
        /// otherwise the instance is parsed from the configuration. Assigning null forces a reload
        /// on the next read.
        /// </summary>
        public static DBManagement DatabaseInstance
        {
            get
            {
                if (dbManagement == null)
                {
                    var dbConfiguration = LogonCommonMethods.LoadSettings(LogonCommonVariables.DatabaseConfigFileName);
                    if (string.IsNullOrEmpty(dbConfiguration))
                    {
                        dbManagement = new DBManagement();
                        dbManagement.Edition = "FileSystem";
                    }
                    else
                    {
                        dbManagement = DBManagement.GetInstanceFromXmlString(dbConfiguration);
                    }
                }
                return dbManagement;
            }
            set
            {
                dbManagement = value;
            }
        }

        /// <summary>
        /// Issues CREATE DATABASE on a server-level connection, with the name bracket-quoted and
        /// closing brackets doubled. Only SqlException is turned into false plus a message; other
        /// exceptions propagate. The connection, which is also the shared sqlConn object, is
        /// disposed in every case.
        /// </summary>
        public static bool CreateSqlDatabase(string dbName, out string message)
        {
            bool dbExists = false;
            SqlConnection tmpConn = GetServerConnection();
            try
            {
                using (SqlCommand cmd = tmpConn.CreateCommand())
                {
                    cmd.CommandText = string.Format("CREATE DATABASE [{0}]", (dbName ?? string.Empty).Replace("]", "]]"));
                    cmd.ExecuteNonQuery();
                    message = String.Empty;
                    dbExists = true;
                }
            }
            catch (SqlException ex)
            {
                dbExists = false;
                message = ex.Message;
            }
            finally
            {
                if (tmpConn != null)
                {
                    tmpConn.Dispose();
                }
            }
            return dbExists;
        }

        public static bool CreateSqlCompactDatabase(string filePath, out string message)
        {
            var retVal = true;
            try
            {
                string connStr = string.Format("data source={0}", filePath);
                message = "Create database successful!";
            }
            catch (SqlException ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Forces the configured database into single-user mode with ROLLBACK IMMEDIATE so other
        /// sessions are cut off, then switches this connection to master so it does not hold the
        /// target open, and drops it. Every error is swallowed and the connection disposed.
        /// </summary>
        public static void DeleteDataBase()
        {
            var tmpConn = GetServerConnection();
            try
            {
                var sqlQry = string.Concat("ALTER DATABASE ", QuoteIdentifier(DatabaseInstance.DatabaseName), " SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
                using (var cmd = new SqlCommand(sqlQry, tmpConn))
                {
                    cmd.ExecuteNonQuery();
                }

                sqlQry = string.Concat("DROP DATABASE ", QuoteIdentifier(DatabaseInstance.DatabaseName));
                tmpConn.ChangeDatabase("master");
                using (var cmd = new SqlCommand(sqlQry, tmpConn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception) { }
            finally
            {
                if (tmpConn != null)
                {
                    tmpConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens a connection to the server with no initial catalog. A trailing \SQLEXPRESS
        /// instance part (any case) is stripped and written back into DatabaseInstance.SqlInstance,
        /// e.g. "PC01\SQLEXPRESS" becomes "PC01", so later catalog connections also use the bare
        /// host. On failure the error goes to the console and the returned object may be unopened
        /// or the earlier sqlConn.
        /// </summary>
        public static SqlConnection GetServerConnection()
        {
            try
            {
                var list = DatabaseInstance.SqlInstance.Split(new[] { @"\" }, StringSplitOptions.None);
                if (list.Length > 1 && list[1].Equals("SQLEXPRESS", StringComparison.InvariantCultureIgnoreCase))
                {
                    DatabaseInstance.SqlInstance = list[0];
                }

                sqlConn = new SqlConnection(String.Format(@"Data Source={0};Integrated Security=True;", DatabaseInstance.SqlInstance));
                sqlConn.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return sqlConn;
        }

        /// <summary>
        /// Returns the shared connection, opening a new one to the configured server and database
        /// only when it is null or Closed. Open, Broken or Connecting connections are returned as
        /// they are. Errors are swallowed, so callers may get an unopened connection and fail when
        /// they execute, which their own catch handles.
        /// </summary>
        public static SqlConnection GetDBConnection()
        {
            try
            {
                if (DatabaseInstance == null)
                {
                    DatabaseInstance = DBManagement.GetInstanceFromXmlString(LogonCommonMethods.LoadSettings(LogonCommonVariables.DatabaseConfigFileName));
                }
                if (sqlConn == null || sqlConn.State == ConnectionState.Closed)
                {
                    sqlConn = new SqlConnection(String.Format(@"Data Source={0};Initial Catalog={1};Integrated Security=True;", DatabaseInstance.SqlInstance, DatabaseInstance.DatabaseName));
                    sqlConn.Open();
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlConn;
        }

        /// <summary>
        /// Only checks that the file exists; a null or empty path gives false.
        /// </summary>
        public static bool CheckSqlCeDataBaseExist(string dbFilePath)
        {
            var exist = false;

            if (File.Exists(dbFilePath))
            {
                exist = true;
            }

            return exist;
        }

        /// <summary>
        /// Runs any statement as a non-query; true means it finished without an exception, not that
        /// any rows changed.
        /// </summary>
        public static bool ExecuteCustomQuery(string query)
        {
            var retVal = false;
            try
            {
                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    var cmd = new SqlCommand(query, sqlConnection);
                    cmd.ExecuteNonQuery();
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// In the FileSystem edition the row is appended to fileName through InsertFileSystem,
        /// whose message is kept on failure; otherwise fileName is not used and the dictionary is
        /// inserted through GetDBInsertQuery.
        /// </summary>
        public static bool InsertCommon(string fileName, Dictionary<string, string> tableData, out string message)
        {
            message = string.Empty;
            var retVal = false;
            try
            {
                if (DatabaseInstance.Edition == "FileSystem")
                {
                    if (InsertFileSystem(fileName, tableData, out message))
                    {
                        message = "Inserted successfully!";
                        return true;
                    }
                    return false;
                }

                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    var cmd = new SqlCommand(GetDBInsertQuery(tableData), sqlConnection);
                    cmd.ExecuteNonQuery();
                }
                message = "Inserted successfully!";
                retVal = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Always uses SQL, whatever the edition. The INSERT returns no result set, so
        /// ExecuteScalar yields the SCOPE_IDENTITY value, which SQL Server returns as a decimal;
        /// DBNull, for a table without an identity, is not null and passes through the ??
        /// unchanged. Failure returns a boxed -1.
        /// </summary>
        public static object InsertAndReturnIdentity(string fileNmae, Dictionary<string, string> tableData, out string message)
        {
            var retVal = (object)-1;
            try
            {
                message = string.Empty;
                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    var cmd = new SqlCommand(GetDBInsertQuery(tableData), sqlConnection);
                    retVal = (cmd.ExecuteScalar() ?? 0);
                }
                message = "Inserted successfully!";
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = -1;
            }
            return retVal;
        }

        /// <summary>
        /// Mirrors InsertCommon: the FileSystem edition goes through UpdateFileSystem, otherwise an
        /// UPDATE matching columnname to specifedval is run on the database.
        /// </summary>
        public static bool UpdateCommon(string fileName, Dictionary<string, string> dictn, string columnname, string specifedval, out string message)
        {
            message = string.Empty;
            var retVal = false;
            try
            {
                if (DatabaseInstance.Edition == "FileSystem")
                {
                    if (UpdateFileSystem(fileName, dictn, columnname, specifedval, out message))
                    {
                        message = "Updated successfully!";
                        return true;
                    }
                    return false;
                }

                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    var cmd = new SqlCommand(GetDBUpdateQuery(dictn, columnname, specifedval), sqlConnection);
                    cmd.ExecuteNonQuery();
                }
                message = "Updated successfully!";
                retVal = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }

        public static DataTable GetDatabetweenDate(string query, DateTime startDate, DateTime endDate, out string message)
        {
            DataTable dt = new DataTable("LogonReport");
            try
            {
                message = string.Empty;
                startDate = startDate.Date;
                startDate = startDate.AddMinutes(1);

                endDate = endDate.Date;
                endDate = endDate.AddHours(23);
                endDate = endDate.AddMinutes(59);

                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    var cmd = new SqlCommand(query, sqlConnection);
                    var param = new SqlParameter("@StartDate", startDate);
                    cmd.Parameters.Add(param);
                    param = new SqlParameter("@EndDate", endDate);
                    cmd.Parameters.Add(param);
                    using (var da = cmd.ExecuteReader())
                    {
                        dt.Load(da);
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return dt;
        }

        public static DataTable GetDataByDate(string query, DateTime startDate)
        {
            DataTable dt = null;
            lock (dbLock)
            {
                dt = new DataTable("LogonReport");
                sqlConnection = GetDBConnection();
                var cmd = new SqlCommand(query, sqlConnection);
                var param = new SqlParameter("@InDate", startDate);
                cmd.Parameters.Add(param);
                using (var da = cmd.ExecuteReader())
                {
                    dt.Load(da);
                }
            }
            return dt;
        }

        /// <summary>
        /// Runs any caller-supplied statement as a non-query; true only means no exception was
        /// raised.
        /// </summary>
        public static bool DeleteRows(string query, out string message)
        {
            var retVal = false;
            try
            {
                message = string.Empty;
                lock (dbLock)
                {
                    sqlConnection = GetDBConnection();
                    var command = new SqlCommand(query, sqlConnection);
                    command.ExecuteNonQuery();
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The incoming connection argument is replaced by a new connection to a fixed server. When
        /// sys.databases has no matching row, ExecuteScalar returns null, the int cast throws and
        /// the catch reports false.
        /// </summary>
        private static bool CheckDatabaseExists(object tmpConn, object databaseName)
        {
            bool databaseExists;
            try
            {
                tmpConn = new SqlConnection(String.Format(@"Data Source=dbhost.example\SQLEXPRESS;Integrated Security=True;"));
                string sqlCreateDBQuery = String.Format("SELECT database_id FROM sys.databases WHERE Name = '{0}'", Convert.ToString(databaseName).Replace("'", "''"));
                using (SqlCommand sqlCmd = new SqlCommand(sqlCreateDBQuery, (SqlConnection)tmpConn))
                {
                    ((SqlConnection)tmpConn).Open();
                    int databaseID = (int)sqlCmd.ExecuteScalar();
                    databaseExists = databaseID > 0;
                }
            }
            catch (Exception)
            {
                databaseExists = false;
            }
            return databaseExists;
        }

        /// <summary>
        /// Appends one row element to the XML file. The switch only decides the root element name
        /// used when the file has no content yet; unknown table names keep "DocumentElement". A
        /// missing TableName entry throws KeyNotFoundException, which the catch turns into false.
        /// </summary>
        public static bool InsertFileSystem(string fileName, Dictionary<string, string> dataval, out string message)
        {

            var table = "DocumentElement";

            try
            {
                switch (dataval[DBVariables.TableName])
                {
                    case "Logon":
                        table = "Logon";
                        break;
                    case "Result":
                        table = "Result";
                        break;
                    case "User":
                        table = "User";
                        break;
                    case "Screen":
                        table = "Screen";
                        break;
                    case "Student":
                        table = "Student";
                        break;
                    case "Mark":
                        table = "Mark";
                        break;
                    case "Profile":
                        table = "Profile";
                        break;
                    case "Settings":
                        table = "Settings";
                        break;
                    case "Division":
                        table = "Division";
                        break;
                    case "LogonLog":
                        table = "LogonLog";
                        break;
                }

                message = string.Empty;

                // If reading fails, the result is an empty table, so no trimming happens and the
                // message keeps the read error.
                var dt = GetDataFromFile(fileName, out message);

                // For the two log tables the file is capped at 100 rows: when it holds more, the
                // first rows in file order are removed so that 99 remain, leaving room for the new
                // one. Example: 105 rows gives 105 - 100 + 1 = 6 removed. The trimmed table is
                // rewritten before LoadSettings reads the file again.
                if (dt.Rows.Count > 100 && (dataval[DBVariables.TableName] == DBVariables.LogonoffTable || dataval[DBVariables.TableName] == DBVariables.LogonFaliureTable))
                {
                    var rowsToDelete = dt.Rows.Count - 100 + 1;
                    var rows = dt.AsEnumerable().Take(rowsToDelete).ToArray();
                    foreach (var dr in rows)
                    {
                        dt.Rows.Remove(dr);
                    }
                    dt.WriteXml(Path.Combine(LogonCommonVariables.GetConfigDirectory, fileName));
                }

                XElement xele = null;
                var xmlStr = LogonCommonMethods.LoadSettings(fileName);
                if (!string.IsNullOrEmpty(xmlStr))
                {
                    xele = XElement.Parse(xmlStr);
                }

                // The row element takes the raw table value as its name and gets one child element
                // per column; a name that is not a valid XML name throws and ends in false.
                var ele = new XElement(dataval[DBVariables.TableName]);

                foreach (var item in dataval)
                {
                    if (item.Key != DBVariables.TableName)
                    {
                        ele.Add(new XElement(item.Key, item.Value));
                    }
                }
                if (xele == null)
                {
                    xele = new XElement(table);
                    xele.Add(ele);
                }
                else
                {
                    xele.Add(ele);
                }

                // The result is whatever LogonCommonMethods.SaveSettings reports for writing the
                // whole document back.
                return LogonCommonMethods.SaveSettings(xele.ToString(), fileName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Replaces a row in the XML file by removing the first row where updateKey equals
        /// updateValue and appending a merged row at the end. Example: row {Id:7, Name:Ann, Age:5},
        /// dataval {TableName:User, Name:Bob}, key Id, value 7 gives a new User element with Name
        /// Bob, Id 7 and Age 5. With no match, only the supplied fields are appended as a new row.
        /// </summary>
        public static bool UpdateFileSystem(string fileName, Dictionary<string, string> dataval, string updateKey, string updateValue, out string message)
        {
            var newDataVal = new Dictionary<string, string>(dataval);
            try
            {
                var dt = GetDataFromFile(fileName, out message);

                if (dt.Rows.Count > 0)
                {
                    // The filter is built from the raw strings, so a quote in updateValue makes
                    // the expression invalid and the method returns false through the catch.
                    var updateRows = dt.Select(string.Format("{0}='{1}'", updateKey, updateValue));

                    if (updateRows.Length > 0)
                    {
                        foreach (DataColumn c in dt.Columns)
                        {
                            if (!dataval.ContainsKey(c.ColumnName))
                            {
                                // Columns the caller did not supply keep the old row's values, so
                                // an update never blanks unspecified fields.
                                newDataVal[c.ColumnName] = updateRows[0][c.ColumnName].ToString();
                            }
                            else
                            {
                                newDataVal[c.ColumnName] = dataval[c.ColumnName];
                            }
                        }
                        dt.Rows.Remove(updateRows[0]);
                    }

                    // The file is rewritten whenever it has rows, even when nothing matched, which
                    // leaves its content unchanged.
                    dt.WriteXml(Path.Combine(LogonCommonVariables.GetConfigDirectory, fileName));
                }

                var table = string.Empty;
                message = string.Empty;
                // A missing TableName entry throws KeyNotFoundException here and the method
                // returns false.
                switch (dataval[DBVariables.TableName].ToLower())
                {
                    case "logon":
                        table = "Logon";
                        break;
                    case "result":
                        table = "Result";
                        break;
                    case "user":
                        table = "User";
                        break;
                    case "screen":
                        table = "Screen";
                        break;
                    case "student":
                        table = "Student";
                        break;
                }

                // The file must hold valid XML at this point; empty or null content makes Parse
                // throw, which ends in false.
                var xele = XElement.Parse(LogonCommonMethods.LoadSettings(fileName));

                var xmlName = dataval[DBVariables.TableName];
                var ele = new XElement(xmlName);

                foreach (var item in newDataVal)
                {
                    if (item.Key != DBVariables.TableName)
                    {
                        ele.Add(new XElement(item.Key, item.Value));
                    }
                }
                if (xele == null)
                {
                    xele = new XElement(table);
                    xele.Add(ele);
                }
                else
                {
                    xele.Add(ele);
                }

                return LogonCommonMethods.SaveSettings(xele.ToString(), fileName);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the XML file from the config directory into a DataSet with invariant culture and
        /// returns its first table. A missing file or one that yields no tables sets the message
        /// and returns an empty table named "LogonReport".
        /// </summary>
        public static DataTable GetDataFromFile(string fileName, out string message)
        {
            DataTable dt = new DataTable("LogonReport");
            try
            {
                message = string.Empty;
                var ds = new DataSet { Locale = System.Globalization.CultureInfo.InvariantCulture };
                ds.ReadXml(Path.Combine(LogonCommonVariables.GetConfigDirectory, fileName));
                dt = ds.Tables[0];
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return dt;
        }
    }
}
