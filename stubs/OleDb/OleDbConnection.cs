// Stand-in for System.Data.OleDb.OleDbConnection (Mono 6.8 throws "OleDb is not implemented" and
// its finalizer then ends the process). It only keeps the workbook named by "Data Source=" of the
// connection string; OleDbDataAdapter hands the sheet read on to ExcelDataReader 3.6.0.
using System.Data.Common;
using System.IO;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>The workbook file: the "Data Source" of the connection string.</summary>
        public string DataSource
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
                return builder.TryGetValue("Data Source", out object file) ? Convert.ToString(file).Trim() : "";
            }
        }

        /// <summary>Fails, as the provider does, when the workbook is not there.</summary>
        public void Open()
        {
            if (!File.Exists(DataSource)) throw new FileNotFoundException("The workbook is not there.", DataSource);
        }

        public void Close()
        {
        }
    }
}
