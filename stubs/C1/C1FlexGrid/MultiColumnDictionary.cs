// Stand-in for the ComponentOne MultiColumnDictionary (no package registry serves ComponentOne).
// Built on System.Collections.Hashtable: maps each key of a DataTable to the text of the listed
// columns of its row, for Column.DataMap. Keys are compared by their text, so a cell holding the
// int 1 finds the key stored as the short 1.
using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace C1.Win.C1FlexGrid
{
    public class MultiColumnDictionary : Hashtable
    {
        /// <param name="displayColumn">kept for the callers' signature; every listed column is shown, joined by " - ".</param>
        public MultiColumnDictionary(DataTable table, string keyColumn, string[] columns, int displayColumn)
        {
            foreach (DataRow row in table.Rows)
            {
                string[] parts = new string[columns.Length];
                for (int i = 0; i < columns.Length; i++)
                    parts[i] = Convert.ToString(row[columns[i]], CultureInfo.CurrentCulture);
                this[row[keyColumn]] = string.Join(" - ", parts);
            }
        }

        private static object KeyText(object key)
        {
            return Convert.ToString(key, CultureInfo.InvariantCulture);
        }

        public override object this[object key]
        {
            get { return base[KeyText(key)]; }
            set { base[KeyText(key)] = value; }
        }
    }
}
