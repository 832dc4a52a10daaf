/*
 * Keeps one bookkeeping record per domain controller in the record-management table, holding the
 * last event ID read, a record count, the last read time and a read-status flag. The update and
 * read methods first turn a domain and controller name into a numeric controller ID through
 * DomainAndControllerManager. They then build a column-to-value dictionary whose TableName entry
 * names the target table for DbUtil's generic insert and update commands. When the database
 * edition equals DatabaseVariables.DatabaseSQL, existing records are read from the management file
 * instead of by a table query. InsertDataFromFile copies that file's rows into the table through
 * the same insert path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LogonCommonLibrary;
using System.IO;
using DBManager;
using ADLibrary;
using System.Runtime.CompilerServices;
namespace LogonTableManager
{
    public class RecordManager
    {
        /// <summary>
        /// Sets only the read-status flag on the controller's row. It never inserts, so a
        /// controller without a row still has none afterwards. The update is keyed on the DCID
        /// column with the looked-up ID, and status is stored as its string form, "True" or
        /// "False".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateRecordStatus(bool status, string domainName, string domainController)
        {
            DataTable _dataTable;
            string _message=null;
            int _domainControllerID=0;
            Dictionary<string, string> _setValue;

            // Each nested while (true) body runs once and ends in break, so the steps run in
            // straight order.
            while (true)
            {
                _dataTable = GetManagedRecords();

                while (true)
                {
                    _domainControllerID = DomainAndControllerManager.GetDomainControllerID(domainName, domainController, out _message);
                    _dataTable.Select(string.Format("{0}={1}", DBVariables.DCID, _domainControllerID));

                    while (true)
                    {
                        _setValue = new Dictionary<string, string>();
                        _setValue[DBVariables.TableName] = DBVariables.RecordManagementTable;
                        while (true)
                        {
                            _setValue[DBVariables.EventReadStatus] = status.ToString();
                            break;
                        }
                        break;
                    }

                    break;
                }

                break;
            }
            return DbUtil.UpdateCommon(QueryCollections.QueryCollectionDictionary[QueryCollections.UpdateCommonCommand], _setValue, DBVariables.DCID, _domainControllerID.ToString(), out _message);
        }
        /// <summary>
        /// Writes the full record for one controller, inserting when no row for its ID exists and
        /// updating otherwise, and returns DbUtil's success flag. The message from the ID lookup is
        /// overwritten by the insert or update call's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateRecordDetails(string domainName, string domainController, int numberOfRecord, long lastEvent, DateTime logTime, bool status, out string message)
        {
            DataTable _dataTable;
            int _domainControllerID;
            Dictionary<string, string> _setValue;
            bool _isInsert = true;

            while (true)
            {
                _dataTable = GetManagedRecords();

                while (true)
                {
                    _domainControllerID = DomainAndControllerManager.GetDomainControllerID(domainName, domainController, out message);

                    while (true)
                    {
                        _setValue = new Dictionary<string, string>();
                        break;
                    }

                    // An empty table skips the lookup and leaves _isInsert true, so a controller's
                    // first record is always inserted.
                    if (_dataTable.Rows.Count > 0)
                    {
                        while (true)
                        {
                            // The filter text is the DCID column name, an equals sign and the ID,
                            // so an ID of 7 gives the column name followed by =7. A match means
                            // the controller already has a row, and the write becomes an update.
                            DataRow[] _result = _dataTable.Select(string.Format("{0}={1}", DBVariables.DCID, _domainControllerID));

                            _isInsert = _result == null || _result.Length <= 0;
                            break;
                        }
                    }

                    while (true)
                    {
                        _setValue[DBVariables.TableName] = DBVariables.RecordManagementTable;
                        break;
                    }

                    while (true)
                    {
                        _setValue[DBVariables.EventReadStatus] = status.ToString();
                        break;
                    }

                    while (true)
                    {
                        // Values are stored as strings, so a lastEvent of 48211 becomes "48211".
                        _setValue[DBVariables.LastEventId] = lastEvent.ToString();
                        break;
                    }

                    while (true)
                    {
                        _setValue[DBVariables.RecordCount] = numberOfRecord.ToString();
                        break;
                    }

                    while (true)
                    {
                        // DateTime.ToString() uses the current culture's default format.
                        _setValue[DBVariables.LastReadTime] = logTime.ToString();
                        break;
                    }

                    while (true)
                    {
                        // The ID is also written as a column so an insert creates the row under
                        // it; an update passes the same ID as its key value.
                        _setValue[DBVariables.DCID] = _domainControllerID.ToString();
                        break;
                    }

                    break;
                }

                break;
            }

            if (_isInsert)
            {
                return DbUtil.InsertCommon(QueryCollections.QueryCollectionDictionary[QueryCollections.InsertCommonCommand], _setValue, out message);
            }
            else
            {
                return DbUtil.UpdateCommon(QueryCollections.QueryCollectionDictionary[QueryCollections.UpdateCommonCommand], _setValue, DBVariables.DCID, _domainControllerID.ToString(), out message);
            }                    
        }
        /// <summary>
        /// Returns every stored record. When the edition equals DatabaseSQL they come from the
        /// management file; otherwise they come from the GetValuesFromTableCommand template filled
        /// with the record-management table name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetManagedRecords()
        {
            DataTable _result = new DataTable();
            string _message;
            while (true)
            {
                if (DbUtil.DatabaseInstance.Edition == DatabaseVariables.DatabaseSQL)
                {
                    _result = DbUtil.GetDataFromFile(DBVariables.ManagementDirectoryFilePath, out _message);
                    break;
                }

                while (true)
                {
                    _result = DbUtil.GetDataTable(string.Format(QueryCollections.QueryCollectionDictionary[QueryCollections.GetValuesFromTableCommand], DBVariables.RecordManagementTable), out _message);
                    break;
                }
                break;
            }
            return _result;
        }
        /// <summary>
        /// Returns the last event ID read for a controller and reports its read-status flag through
        /// status. When no row matches, it returns 0 and status is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetLastReaderRecordId(string domain, string domainController, out bool status, out string message)
        {
            long _value = 0;


            status = false;
            try
            {
                #region Get DC ID

                int _dcId = DomainAndControllerManager.GetDomainControllerID(domain, domainController, out message);

                #endregion

                #region Retrive Data and View Data

                DataTable _resulTable = new DataTable();

                if (DbUtil.DatabaseInstance.Edition == DatabaseVariables.DatabaseSQL)
                {
                    _resulTable = DbUtil.GetDataFromFile(DBVariables.ManagementDirectoryFilePath, out message);

                    if (_resulTable.Rows.Count > 0)
                    {
                        try
                        {
                            // The first matching row supplies both the last event ID and the
                            // status.
                            DataRow[] _selectedDCRecord = _resulTable.Select(string.Format("{0}={1}", DBVariables.DCID, _dcId));

                            while (true)
                            {
                                if (_selectedDCRecord != null && _selectedDCRecord.Length > 0)
                                {
                                    _value = long.Parse(_selectedDCRecord[0][DBVariables.LastEventId].ToString());
                                    status = Convert.ToBoolean(_selectedDCRecord[0][DBVariables.EventReadStatus].ToString());
                                }
                                break;
                            }
                        }
                        catch
                        {
                            // If either the long or the Boolean fails to parse, the value drops to
                            // 0 without message being set. status stays false in both cases,
                            // because it is assigned only after both conversions.
                            _value = 0;
                        }

                    }
                }
                else
                {
                    // The template receives the last-event column, the table, the DCID column and
                    // the ID, in that order.
                    string _sql = string.Format(QueryCollections.QueryCollectionDictionary[QueryCollections.SelectLastReadRecordIdCommand],
                        DBVariables.LastEventId, DBVariables.RecordManagementTable, DBVariables.DCID, _dcId);

                    _resulTable = DbUtil.GetDataTable(_sql, out message);

                    // A null or empty LastEventId cell keeps the defaults of 0 and false.
                    if (_resulTable.Rows.Count > 0 && !String.IsNullOrEmpty(_resulTable.Rows[0][DBVariables.LastEventId].ToString()))
                    {
                        _value = long.Parse(_resulTable.Rows[0][DBVariables.LastEventId].ToString());
                        // Status is true when the cell's text equals "True" in any letter case, so
                        // "true" and "TRUE" both count.
                        status = _resulTable.Rows[0][DBVariables.EventReadStatus].ToString() == "True" || _resulTable.Rows[0][DBVariables.EventReadStatus].ToString().Equals("True", StringComparison.InvariantCultureIgnoreCase);

                    }
                }
                #endregion
            }
            catch (Exception _e)
            {
                // Any other exception, such as one from the ID lookup or from a column the result
                // lacks, puts its text in message. The method then returns whatever value had been
                // set before the failure.
                message = _e.Message;
            }

            return _value;
        }
        /// <summary>
        /// Copies each row of the management file into the record-management table as a new row.
        /// Nothing happens when the file is absent from the config directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertDataFromFile(out string message)
        {
            message = string.Empty;

            try
            {
                if (File.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, DBVariables.ManagementDirectoryFilePath)))
                {
                    DataTable _resulTable = DbUtil.GetDataFromFile(DBVariables.ManagementDirectoryFilePath, out message);
                    foreach (DataRow _row in _resulTable.Rows)
                    {
                        #region Update Record Management Details

                        Dictionary<string, string> _setValue = new Dictionary<string, string>();
                        // EventReadStatus is not copied, so the inserted rows take no read flag
                        // from the file.
                        _setValue[DBVariables.TableName] = DBVariables.RecordManagementTable;
                        _setValue[DBVariables.LastEventId] = _row[DBVariables.LastEventId].ToString();
                        _setValue[DBVariables.RecordCount] = _row[DBVariables.RecordCount].ToString();
                        _setValue[DBVariables.LastReadTime] = _row[DBVariables.LastReadTime].ToString();
                        while (true)
                        {
                            _setValue[DBVariables.DCID] = _row[DBVariables.DCID].ToString();
                            break;
                        }

                        // Each insert overwrites message and its return value is not checked, so
                        // after the loop message holds only the last insert's text. An exception
                        // stops the loop after the earlier rows' inserts have already been issued.
                        DbUtil.InsertCommon(QueryCollections.QueryCollectionDictionary[QueryCollections.InsertCommonCommand], _setValue, out message);
                        #endregion
                    }
                }
            }
            catch (Exception _e)
            {
                message = _e.Message;
            }
        }
    }
}
