using System;
using FA.Global;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// Opens the program's connections from the config, against the database db/start.sh makes.
    /// Each test inserts its own rows under keys of its own and deletes them.
    /// </summary>
    public class Db : IDisposable
    {
        public Db()
        {
            Open();
        }

        /// <summary>Opens the connections again when a run of the program has closed them; logs admin in.</summary>
        public static void Open()
        {
            if (Public.cn == null || Public.cn.State != System.Data.ConnectionState.Open)
            {
                Public.CreateConnection();
                Public.CreatePublic();
                Public.SysID = "Britevel";
                Security.Login("admin", "admin");
            }
        }

        public static void Exec(string sql, params object[] args)
        {
            Open();
            Sql.GetTable(Public.cn, sql, args);
        }

        public void Dispose() { }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<Db> { }
}
