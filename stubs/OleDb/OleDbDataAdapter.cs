// Stand-in for System.Data.OleDb.OleDbDataAdapter (Mono 6.8 has no OLE DB). Fill hands the read of
// the sheet of SelectCommand, in the workbook of its connection (.xls or .xlsx), on to the served
// package ExcelDataReader 3.6.0: the first row gives the column names, as the ACE provider's
// default HDR=Yes does; each further row is a row of table "Table".
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Adds the sheet as table "Table"; the number of rows read. An unknown sheet
        /// throws, as the provider does.</summary>
        public int Fill(DataSet dataSet)
        {
            string sheet = SelectCommand.SheetName;
            using (FileStream stream = File.Open(SelectCommand.Connection.DataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (!string.Equals(reader.Name, sheet, StringComparison.OrdinalIgnoreCase))
                    if (!reader.NextResult()) throw new InvalidOperationException("The workbook has no sheet '" + sheet + "'.");

                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i) ?? DBNull.Value;
                    rows.Add(values);
                }

                DataTable table = dataSet.Tables.Add("Table");
                int width = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
                for (int c = 0; c < width; c++)
                {
                    string name = c < rows[0].Length ? Convert.ToString(rows[0][c], CultureInfo.InvariantCulture).Trim() : "";
                    if (name == "") name = "F" + (c + 1);
                    string unique = name;
                    for (int n = 1; table.Columns.Contains(unique); n++) unique = name + n;
                    table.Columns.Add(unique, TypeOf(rows.Skip(1).Select(r => c < r.Length ? r[c] : DBNull.Value)));
                }
                foreach (object[] r in rows.Skip(1))
                {
                    DataRow row = table.NewRow();
                    for (int c = 0; c < r.Length; c++)
                        row[c] = table.Columns[c].DataType == typeof(string) && r[c] != DBNull.Value ? Convert.ToString(r[c], CultureInfo.InvariantCulture) : r[c];
                    table.Rows.Add(row);
                }
                return table.Rows.Count;
            }
        }

        /// <summary>A column's type: that of its values when they share one, else text.</summary>
        private static Type TypeOf(IEnumerable<object> values)
        {
            Type[] types = values.Where(v => v != DBNull.Value).Select(v => v.GetType()).Distinct().ToArray();
            return types.Length == 1 ? types[0] : typeof(string);
        }
    }
}
