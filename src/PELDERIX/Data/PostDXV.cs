/*
 * Runs the database function postdxv for the current voucher ID; Post is static, so callers need
 * no instance or table name.
 */
using System;

namespace PELDERIX.Data
{
    public class PostDXV : PELDERIX.Data.DataTier
    {
        // Constructor
        public PostDXV(String tablename) : base(tablename) { }

        protected override void ConstructDataAdapter() { }

        //static method
        public static void Post()
        {
            // A null ID becomes an empty string, and each single quote is doubled so the ID stays
            // inside the SQL string literal; for example, a'b becomes a''b.
            string voucherId = (voucherlib.voucherlib.curVoucherID ?? "").Replace("'", "''");
            FA.Global.Sql.SQLExecute(FA.Global.Public.cn, $"SELECT postdxv('{voucherId}')");
        }
    }
}
