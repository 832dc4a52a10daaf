using System;
using LogonCommonLibrary;

namespace DBManager
{
    /// <summary>The editions of the logon store that the table managers test.</summary>
    public static class Common
    {
        /// <summary>The file-based edition (XML files under ConfigDir), DbUtil's default while no database is configured.</summary>
        public const string SQLITE = DBConstant.FileSystemEdition;
    }

    /// <summary>Creates the tables of the logon store in the configured SQL Server database.</summary>
    public static class TableUtil
    {
        /// <summary>Runs the schema of DBVariables.tableCreationQueries, written for SQLite, in SQL Server's dialect.</summary>
        public static bool CreateTables()
        {
            // The result is true only when every query succeeds.
            bool created = true;
            // Every query still runs after an earlier one fails.
            foreach (string query in DBVariables.tableCreationQueries)
            {
                // SQL Server has no CREATE TABLE IF NOT EXISTS, so a table that already exists
                // fails its query. The replacements are case-sensitive and also change "Text"
                // inside names. 450 nvarchar characters take 900 bytes.
                string sql = query.Replace("IF NOT EXISTS ", string.Empty)
                    .Replace("AutoIncrement", "IDENTITY(1,1)")
                    .Replace("Text", "nvarchar(450)");
                created &= DbUtil.ExecuteCustomQuery(sql);
            }
            return created;
        }
    }
}
