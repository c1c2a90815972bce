// Stand-in for System.Data.OleDb.OleDbCommand (Mono 6.8 has no OLE DB). It only carries the text
// "Select * FROM [sheet]" and the connection; OleDbDataAdapter reads the sheet it names through
// ExcelDataReader 3.6.0.
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        /// <summary>The sheet of "Select * FROM [name]": "]]" read as "]", the trailing "$" of a
        /// sheet (as OLE DB lists sheets, e.g. "Sheet1$") left off.</summary>
        public string SheetName
        {
            get
            {
                Match m = Regex.Match(CommandText ?? "", @"\bFROM\s*\[((?:[^\]]|\]\])*)\]", RegexOptions.IgnoreCase);
                if (!m.Success) throw new InvalidOperationException("Only \"Select * FROM [sheet]\" is read: " + CommandText);
                string sheet = m.Groups[1].Value.Replace("]]", "]");
                return sheet.EndsWith("$") ? sheet.Substring(0, sheet.Length - 1) : sheet;
            }
        }
    }
}
