using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FA.Global;
using Npgsql;

namespace PELDERIX.Data
{
    /// <summary>
    /// Reads one table, with the columns of the tables joined to it by SetDataRelation, and writes
    /// the changes of one table by its primary key. Errors are reported in Exception, never thrown.
    /// </summary>
    public abstract class DataTier
    {
        protected string TableName;
        protected string SelectText;
        private readonly List<string> joins = new List<string>();
        private readonly List<string> joinedColumns = new List<string>();
        private readonly List<string> joinedAliases = new List<string>();

        public string Where = "";
        public string Order = "";
        public string Group = "";
        public int First = -1;
        public Exception Exception;
        public int AffectedRecords;

        protected DataTier(string tableName)
        {
            TableName = tableName;
        }

        /// <summary>Builds SelectText, the query ReadData runs.</summary>
        protected abstract void ConstructDataAdapter();

        /// <summary>
        /// Joins table (or a derived "(select ...) alias", whose own alias is used) as joinAlias on
        /// its key fields = the foreign key fields of mainTable, and selects its fields under the
        /// given aliases. extraWhere limits the joined table's rows.
        /// </summary>
        public void SetDataRelation(string fields, string aliases, string joinAlias, string key, string table, string fk, string mainTable,
            string extraWhere = null, object reserved = null, bool reserved2 = false)
        {
            string source = table.Trim();
            if (source.StartsWith("("))
                joinAlias = source.Substring(source.LastIndexOf(')') + 1).Trim();
            else
                source = string.IsNullOrEmpty(extraWhere) ? source : "(SELECT * FROM " + source + " WHERE " + extraWhere + ")";
            if (!source.StartsWith("(") || source.EndsWith(")")) source += " " + joinAlias;
            string[] keys = Split(key), fks = Split(fk);
            string on = string.Join(" AND ", keys.Select((k, i) => joinAlias + "." + k + " = " + mainTable + "." + fks[i]));
            joins.Add(" LEFT JOIN " + source + " ON " + on);
            string[] f = Split(fields), a = Split(aliases);
            for (int i = 0; i < f.Length; i++)
            {
                joinedColumns.Add(joinAlias + "." + f[i] + " AS " + a[i]);
                joinedAliases.Add(a[i].ToLower());
            }
        }

        private static string[] Split(string list)
        {
            return list.Split(',').Select(s => s.Trim()).Where(s => s != "").ToArray();
        }

        /// <summary>The table's own columns in the database.</summary>
        protected List<string> TableColumns()
        {
            DataTable dt = Sql.GetTable(Public.cn, "SELECT column_name::text FROM information_schema.columns WHERE table_schema = current_schema() AND table_name = lower(@p0) ORDER BY ordinal_position", TableName);
            return dt.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
        }

        /// <summary>The select of the table's columns (those replaced by a joined alias left out) and the joined ones.</summary>
        protected string BuildSelect()
        {
            IEnumerable<string> own = TableColumns().Where(c => !joinedAliases.Contains(c)).Select(c => TableName + "." + c);
            string sql = "SELECT " + string.Join(", ", own.Concat(joinedColumns)) + " FROM " + TableName + string.Concat(joins);
            sql = "SELECT * FROM (" + sql + ") " + TableName;
            if (!string.IsNullOrWhiteSpace(Where)) sql += " WHERE " + Where;
            if (!string.IsNullOrWhiteSpace(Group)) sql += " GROUP BY " + Group;
            if (!string.IsNullOrWhiteSpace(Order)) sql += " ORDER BY " + Order;
            if (First >= 0) sql += " LIMIT " + First;
            return sql;
        }

        /// <summary>The rows of the table, in a DataTable named after it.</summary>
        public DataTable ReadData()
        {
            DataTable dt = new DataTable(TableName);
            try
            {
                Exception = null;
                ConstructDataAdapter();
                using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(SelectText, Public.cn))
                    AffectedRecords = da.Fill(dt);
            }
            catch (Exception e)
            {
                Exception = e;
                AffectedRecords = 0;
            }
            return dt;
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of changes to the table, only the table's own
        /// columns, changed and deleted rows found by their original primary key values.
        /// </summary>
        public void SaveData(DataTable changes)
        {
            Exception = null;
            AffectedRecords = 0;
            NpgsqlTransaction tr = null;
            try
            {
                List<string> own = TableColumns().Where(c => changes.Columns.Contains(c)).ToList();
                List<string> key = Sql.GetTable(Public.cn, "SELECT a.attname::text FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey) WHERE i.indrelid = lower(@p0)::regclass AND i.indisprimary", TableName)
                    .Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
                tr = Public.cn.BeginTransaction();
                int n = 0;
                foreach (DataRow row in changes.Rows)
                {
                    NpgsqlCommand cmd = new NpgsqlCommand("", Public.cn, tr);
                    Func<string, DataRowVersion, string> param = (c, v) =>
                    {
                        if (row[c, v] == DBNull.Value) return "DEFAULT";   // a column left unset takes the table's default
                        string name = "p" + cmd.Parameters.Count;
                        cmd.Parameters.AddWithValue(name, row[c, v]);
                        return "@" + name;
                    };
                    if (row.RowState == DataRowState.Added)
                        cmd.CommandText = "INSERT INTO " + TableName + " (" + string.Join(", ", own) + ") VALUES (" + string.Join(", ", own.Select(c => param(c, DataRowVersion.Current))) + ")";
                    else if (row.RowState == DataRowState.Modified)
                    {
                        string set = string.Join(", ", own.Select(c => c + " = " + param(c, DataRowVersion.Current)));
                        cmd.CommandText = "UPDATE " + TableName + " SET " + set + " WHERE " + string.Join(" AND ", key.Select(c => c + " = " + param(c, DataRowVersion.Original)));
                    }
                    else if (row.RowState == DataRowState.Deleted)
                        cmd.CommandText = "DELETE FROM " + TableName + " WHERE " + string.Join(" AND ", key.Select(c => c + " = " + param(c, DataRowVersion.Original)));
                    else
                        continue;
                    n += cmd.ExecuteNonQuery();
                }
                tr.Commit();
                AffectedRecords = n;
            }
            catch (Exception e)
            {
                if (tr != null && !tr.IsCompleted) tr.Rollback();
                Exception = e;
                AffectedRecords = 0;
            }
        }
    }

    /// <summary>A data tier over one table of the database.</summary>
    public class Table : DataTier
    {
        public Table(string tableName) : base(tableName) { }

        protected override void ConstructDataAdapter()
        {
            SelectText = BuildSelect();
        }
    }
}
