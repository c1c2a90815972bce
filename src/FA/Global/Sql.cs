using System.Data;
using Npgsql;

namespace FA.Global
{
    /// <summary>Runs SQL text on a connection.</summary>
    public static class Sql
    {
        private static NpgsqlCommand Command(NpgsqlConnection cn, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
            for (int i = 0; args != null && i < args.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? System.DBNull.Value);
            return cmd;
        }

        public static int SQLExecute(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = Command(cn, sql, null)) return cmd.ExecuteNonQuery();
        }

        public static object SQLExecuteScalar(NpgsqlConnection cn, string sql)
        {
            using (NpgsqlCommand cmd = Command(cn, sql, null)) return cmd.ExecuteScalar();
        }

        /// <summary>The first field of sql, its values bound as @p0, @p1, ...</summary>
        public static object SQLExecuteScalarWith(NpgsqlConnection cn, string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(cn, sql, args)) return cmd.ExecuteScalar();
        }

        /// <summary>Fills the table tableName of ds with the rows of sql (replacing its rows).</summary>
        public static void SQLRetrieve(NpgsqlConnection cn, string sql, string tableName, ref DataSet ds)
        {
            if (ds == null) ds = new DataSet();
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(cn, sql, null)))
            {
                if (ds.Tables.Contains(tableName)) ds.Tables[tableName].Clear();
                da.Fill(ds, tableName);
            }
        }

        /// <summary>The rows of sql, its values bound as @p0, @p1, ...</summary>
        public static DataTable GetTable(NpgsqlConnection cn, string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(cn, sql, args))) da.Fill(dt);
            return dt;
        }

        /// <summary>The first row of table under the condition, or null when there is none.</summary>
        public static DataRow GetRow(NpgsqlConnection cn, string table, string where)
        {
            DataTable dt = GetTable(cn, "SELECT * FROM " + table + " WHERE " + where + " LIMIT 1");
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>The field of the first row of table under the condition, or null when there is none.</summary>
        public static object GetValue(NpgsqlConnection cn, string table, string field, string where)
        {
            using (NpgsqlCommand cmd = Command(cn, "SELECT " + field + " FROM " + table + " WHERE " + where + " LIMIT 1", null))
                return cmd.ExecuteScalar();
        }
    }
}
