/*
 * Reads a comma-separated text file into a DataTable whose columns come from the first line, and
 * writes a DataTable back out as comma-separated text. Reading splits records that contain a quote
 * character by character, so commas inside quotes stay in the field. Writing quotes any value that
 * holds a comma, quote or line break and doubles its inner quotes. The two methods share no state.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Linq;

namespace WelleTor
{
    public class CSVUtil
    {
        public static DataTable GetDatatableFromCSV(string FileName)
        {
            DataTable dataTable = new DataTable("myNewTable");
            try
            {
                // The whole file is read into memory at once, decoded with the system's default
                // encoding.
                string[] records = System.IO.File.ReadAllLines(FileName, Encoding.Default);
                if (records.Length == 0)
                {
                    return dataTable;
                }
                // The header is split on every comma with no quote handling. A duplicate column
                // name makes Columns.Add throw, which ends the read through the catch below.
                string[] columns = records[0].Split(',');
                foreach(string cols in columns)
                {
                    DataColumn datacolumn = new DataColumn(cols.Trim());
                    datacolumn.AllowDBNull = true;
                    dataTable.Columns.Add(datacolumn);
                }

                for (int r = 1; r < records.Length; r++)
                {
                    string dataRecord = records[r];
                    if (string.IsNullOrWhiteSpace(dataRecord))
                    {
                        continue;
                    }

                    DataRow row = dataTable.NewRow();

                    // Only records that contain a quote take this character-by-character path; all
                    // others use a plain split.
                    if (dataRecord.Contains('"'))
                    {
                        bool startquote = false;

                        bool endquote = false;

                        char[] chars = dataRecord.ToCharArray();

                        string column = string.Empty;

                        var cols = new System.Collections.Generic.List<string>();

                        for (int i = 0; i < chars.Length; i++)
                        {
                            char c = chars[i];

                            if (c == '"')
                            {
                                // A closing quote adds the field at once and sets endquote, so the
                                // comma right after it is skipped instead of adding an empty
                                // field.
                                if (startquote)
                                {
                                    startquote = false;
                                    cols.Add(column.Trim());
                                    column = string.Empty;
                                    endquote = true;
                                }
                                else
                                {
                                    startquote = true;
                                    endquote = false;
                                }
                            }

                            else if (c == ',')
                            {
                                if (startquote)
                                {
                                    column = column + c;
                                }
                                else if (endquote)
                                {
                                    endquote = false;
                                }
                                else
                                {
                                    cols.Add(column.Trim());
                                    column = string.Empty;
                                }
                            }
                            else
                            {
                                column = column + c;
                            }
                        }
                        // The last unquoted field has no comma after it, so it is added only when
                        // exactly one column is still missing. With two columns, "a,b",c leaves
                        // cols as [a,b] with count 1, so c is appended. A record ending in a
                        // quoted field already has a full count and adds nothing.
                        if (cols.Count == dataTable.Columns.Count - 1)
                        {
                            cols.Add(column.Trim());
                        }

                        // Fewer values than columns leave the rest as DBNull; more values throw,
                        // which ends the read.
                        row.ItemArray = cols.ToArray();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(dataRecord))
                        {
                            // Unlike header names and quoted-path fields, these values are not
                            // trimmed.
                            row.ItemArray = dataRecord.Split(',');
                        }
                    }

                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                // Any exception stops reading, and the rows added so far are still returned.
                Console.WriteLine(e.Message.ToString());
            }
            return dataTable;
        }

        public static void CreateCsvFile(string filePath, System.Data.DataTable dataTable)
        {
            // Passing false overwrites any existing file.
            using (System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(filePath, false))
            {
                StringBuilder dataRow = new StringBuilder();
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (dataRow.Length > 0)
                        dataRow.Append(",");
                    // Column names are written without the quoting applied to values below.
                    dataRow.Append(column.ColumnName.Replace("\"{0}\"", string.Empty));
                }
                dataRow.AppendLine();

                foreach (DataRow row in dataTable.Rows)
                {
                    object objLine;
                    string fieldValue;

                    var linese = new System.Collections.Generic.List<string>();
                    object[] rowValues = row.ItemArray;

                    for (int j = 0; j < rowValues.Length; j++)
                    {
                        objLine = rowValues[j];

                        // A DBNull value becomes an empty string here.
                        string text = objLine.ToString();
                        // For example, say "hi" is written as "say ""hi""".
                        if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                            fieldValue = string.Format("\"{0}\"", text.Replace("\"", "\"\""));
                        else
                            fieldValue = text;

                        linese.Add(fieldValue);
                    }

                    string joinStringValues = string.Join(",", linese.ToArray());
                    dataRow.Append(joinStringValues);

                    dataRow.AppendLine();
                }

                // WriteLine after the final AppendLine leaves a blank last line, which the reader
                // skips as whitespace.
                fileWriter.WriteLine(dataRow.ToString());
                fileWriter.Close();
            }
        }
    }
}
