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
            if (Public.cn == null)
            {
                Public.CreateConnetion();
                Public.CreatePublic();
                Public.SysID = "Britevel";
            }
        }

        public static void Exec(string sql, params object[] args)
        {
            Sql.GetTable(Public.cn, sql, args);
        }

        public void Dispose() { }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<Db> { }
}
