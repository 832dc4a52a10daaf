/*
 * Converts between CSV files and DataTables. GetDatatableFromCSV turns the first line into column
 * names and each later non-blank line into a row, and it uses a character-by-character parser only
 * for lines that contain a double quote. CreateCsvFile writes a table back out with a header line
 * and one line per row. It quotes fields that contain commas or quotes, and it writes nothing
 * unless the CSVUtilST flag is enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ST = GeneralLib.GeneralLibST;

namespace GeneralLib.Export {
    public class CSVUtil {

        public static DataTable GetDatatableFromCSV(string FileName) {
            DataTable dataTable = new DataTable(ST.CSVUtilST.GetDatatableFromCSVTableName);
            try {
                string[] lines = File.ReadAllLines(FileName);
                if (lines.Length != 0) {
                    // Header names are split on every comma with no quote handling, so the number
                    // of columns fixes how many values a row may hold.
                    string[] columns = lines[0].Split(new char[] { ',' });
                    for (int i = 0; i < columns.Length; i++) {
                        dataTable.Columns.Add(columns[i].Trim());
                    }
                    for (int i = 1; i < lines.Length; i++) {
                        // Blank or whitespace-only lines are skipped and add no empty rows.
                        if (string.IsNullOrWhiteSpace(lines[i])) continue;
                        DataRow dataRow = dataTable.NewRow();

                        if (lines[i].Contains('"')) {
                            List<string> lstString = new List<string>();
                            bool inValue = false;
                            bool isNext = false;
                            string val = string.Empty;
                            char[] c = lines[i].ToCharArray();
                            for (int j = 0; j < c.Length; j++) {
                                char currentChar = c[j];
                                if (currentChar == '"') {
                                    // Inside a quoted value, a doubled quote becomes one literal
                                    // quote and the second quote is skipped.
                                    if (inValue && j + 1 < c.Length && c[j + 1] == '"') {
                                        val = val + currentChar;
                                        j++;
                                    }
                                    else if (inValue == false) {
                                        inValue = true;
                                        isNext = false;
                                    }
                                    else {
                                        // A closing quote ends the field, and isNext makes the
                                        // comma that follows it separate fields without adding a
                                        // second, empty value.
                                        inValue = false;
                                        lstString.Add(val.Trim());
                                        val = string.Empty;
                                        isNext = true;
                                    }
                                }
                                else if (currentChar == ',') {
                                    if (inValue) {
                                        val = val + currentChar;
                                    }
                                    else if (isNext == false) {
                                        lstString.Add(val.Trim());
                                        val = string.Empty;
                                    }
                                    else isNext = false;
                                }
                                else val = val + currentChar;
                            }
                            // Text after the last separator is added only when exactly one value
                            // is still missing, e.g. "a,\"b\",c" with three columns gives a, b and
                            // c.
                            if (lstString.Count == dataTable.Columns.Count - 1) {
                                lstString.Add(val.Trim());
                            }
                            // If the parser yields more values than there are columns, ItemArray
                            // throws; if it yields fewer, the remaining columns keep their
                            // defaults.
                            dataRow.ItemArray = (lstString.ToArray());
                        }
                        else {
                            // Lines without quotes are split on every comma, and the values are
                            // not trimmed.
                            dataRow.ItemArray = lines[i].Split(new char[] { ',' });

                        }
                        dataTable.Rows.Add(dataRow);
                    }
                }

            }
            catch (Exception ex) {
                // The message is logged and the original exception is rethrown, so callers still
                // see the failure.
                Console.WriteLine(ex.Message);
                throw;
            }
            return dataTable;

        }

        public static void CreateCsvFile(string filePath, DataTable dataTable) {
            if (ST.CSVUtilST.CreateCsvFileEnabled) {
                using (StreamWriter sw = new StreamWriter(filePath, false)) { //Provides a TextWriter for writing characters to a stream 
                    StringBuilder sb = new StringBuilder();
                    foreach (DataColumn column in dataTable.Columns) {
                        if (sb.Length > 0) sb.Append(",");
                        // Commas are removed from column names so the header line keeps its column
                        // count.
                        sb.Append(column.ColumnName.Replace(",", string.Empty));//Column補 
                    }
                    sb.AppendLine();
                    foreach (DataRow row in dataTable.Rows) {
                        List<string> x = new List<string>();
                        foreach (var field in row.ItemArray) //Datatable中每個值補上逗號 
                        {
                            string csv = field.ToString();
                            // Values containing a comma or quote are wrapped in quotes, with each
                            // inner quote doubled, e.g. a"b becomes "a""b".
                            if (csv.Contains(",") || csv.Contains("\"")) {
                                csv = string.Format("\"{0}\"", field.ToString().Replace("\"", "\"\""));
                            }
                            // Embedded newlines become spaces so each row stays on one line.
                            if (csv.Contains(Environment.NewLine)) csv = csv.Replace(Environment.NewLine, " ");
                            x.Add(csv);
                        }
                        sb.Append(string.Join(",", x.ToArray()));
                        //換行 
                        sb.Append(Environment.NewLine);
                    }
                    // WriteLine adds one more line break after the final row's newline.
                    sw.WriteLine(sb.ToString());
                    sw.Close();
                }
            }
        }

    }

}
