/*
 * Keeps a mapping from status ids to status values, both in a lazily built in-memory dictionary
 * and in the status mapping table. StatusValue fills its dictionary from file rows on first use,
 * and only when the config file exists; until then it returns null. Both insert methods call
 * CheckExist first, so an id already present is skipped. InsertStatus also updates the dictionary
 * once it has been built. Exceptions in the insert methods come back as the out message rather
 * than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using DBManager;
using LogonCommonLibrary;

namespace LogonTableManager
{
///<Description>This class is to map error code with different ids</Description>
public class ErrorMappingManager
{
/// <summary>
/// Stays null until StatusValue loads it; InsertStatus adds to it only after that.
/// </summary>
private static Dictionary<string, string> _statusValue;

///<Description>Dictionary to store id and value of Status. Data is read from file once</Description>
public static Dictionary<string, string> StatusValue
{
[MethodImpl(MethodImplOptions.NoInlining)] get
{
// The null check makes the load happen once, but while the file is missing it is retried on each
// call and null is returned.
if (_statusValue == null && File.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, LogonStrings.StringTable.GetString(6262))))
{
_statusValue = new Dictionary<string, string>();

string message = string.Empty;
DataTable parameterList = DbUtil.GetDataFromFile(LogonStrings.StringTable.GetString(6300), out message);

foreach (DataRow ErrorValue in parameterList.Rows)
{
// Indexer assignment means a repeated id keeps the value of its last row instead of throwing.
_statusValue[ErrorValue[DBVariables.StatusId].ToString()] = ErrorValue[DBVariables.StatusValue].ToString();
}
}
return _statusValue;
}

}

/// <Description>Insert status data from file into the status mapping table
///</Description>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void InsertStatusDataFromFile(out string message)
{
message = string.Empty;

try
{
if (File.Exists(Path.Combine(LogonCommonVariables.GetConfigDirectory, LogonStrings.StringTable.GetString(6126))))
{
DataTable tableData;

tableData = DbUtil.GetDataFromFile(LogonStrings.StringTable.GetString(6164), out message);

foreach (DataRow row in tableData.Rows)
{
// A fresh dictionary per row, so keys from one row never carry into the next insert.
Dictionary<string, string> tableStructure = new Dictionary<string, string>();

tableStructure.Add(LogonStrings.StringTable.GetString(6202), DBVariables.StatusMappingTable);

///<Description>Check if data already exist in table, if not add data</Description>
if (!CheckExist(row[DBVariables.StatusId].ToString(), out message))
{
tableStructure.Add(DBVariables.StatusId, row[DBVariables.StatusId].ToString());
tableStructure.Add(DBVariables.StatusValue, row[DBVariables.StatusValue].ToString());

DbUtil.InsertCommon(LogonStrings.StringTable.GetString(6224), tableStructure, out message);
}
}
}
}
catch (Exception ex)
{
// Rows already inserted before the failure stay inserted; only the message reports the error.
message = (ex.Message);
}
}

/// <Description>Insert status into the status mapping table</Description>

[MethodImpl(MethodImplOptions.NoInlining)]
public static void InsertStatus(string statuscode, string status, out string message)
{
message = string.Empty;

Dictionary<string, string> cidmin;

try
{
if (!CheckExist(statuscode, out message))
{
{
cidmin = new Dictionary<string, string>();
}

cidmin.Add(LogonStrings.StringTable.GetString(6066), DBVariables.StatusMappingTable);
cidmin[DBVariables.StatusId] = statuscode;
cidmin[DBVariables.StatusValue] = status;

DbUtil.InsertCommon(LogonStrings.StringTable.GetString(6088), cidmin, out message);
// Keeps the cached mapping in step with the table without reloading the file.
if (_statusValue != null)
_statusValue[statuscode] = status;
}
}
catch (Exception ex)
{
message = (ex.Message);
}
}

/// <Description>Check if the status code already exists</Description>
/// <param name="statuscode">statuscode</param>
/// <param name="message">message</param>
/// <returns>Returns true if the status code already exists</returns>
[MethodImpl(MethodImplOptions.NoInlining)]
private static bool CheckExist(object statuscode, out string message)
{
DataTable dataTable = new DataTable();

bool isExists = false;

if ((DbUtil.DatabaseInstance.Edition != LogonStrings.StringTable.GetString(6338)))
{
// Single quotes are doubled so the code fits inside a quoted literal, e.g. a'b becomes a''b.
dataTable = DbUtil.GetDataTable(string.Format(LogonStrings.StringTable.GetString(6362), DBVariables.StatusMappingTable, DBVariables.StatusId, Convert.ToString(statuscode).Replace("'", "''")), out message);

isExists = dataTable.Rows.Count > 0;

return isExists;
}
else
{
dataTable = DbUtil.GetDataFromFile(LogonStrings.StringTable.GetString(6436), out message);
}

// The file path compares ids case-insensitively through ToLower, so AB and ab count as the same
// id.
foreach (DataRow currentResourceRow in dataTable.Rows)
{
if (currentResourceRow[DBVariables.StatusId].ToString().ToLower() == ((string)statuscode).ToLower())
{
isExists = true;
break;
}
}

return isExists;
}
}
}
