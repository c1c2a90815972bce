using System.Data;
using FA.Global;

namespace solib
{
    /// <summary>The defaults of a voucher type in a unit (table dmctdf); zeros and "" when it has none.</summary>
    public class VoucherDefault
    {
        public int allow_xuat_am;
        public string ds_kho13 = "";
        public int st_recalc;

        public VoucherDefault(string maDvcs, string maCt)
        {
            DataTable dt = Sql.GetTable(Public.cn, "SELECT * FROM dmctdf WHERE ma_dvcs = @p0 AND ma_ct = @p1", maDvcs, maCt);
            if (dt.Rows.Count == 0) return;
            allow_xuat_am = Public.Get_Int(dt.Rows[0]["allow_xuat_am"]);
            ds_kho13 = Public.Get_String(dt.Rows[0]["ds_kho13"]);
            st_recalc = Public.Get_Int(dt.Rows[0]["st_recalc"]);
        }
    }

    public static class Stock
    {
        /// <summary>Stock on hand of an item in a warehouse, or in the warehouses of a comma list, from the
        /// stock ledger ct00; the ledger is always read as it is now, so recalc changes nothing.</summary>
        public static decimal Get_Ton13(string maKho, string maVt, bool recalc = false)
        {
            return Public.Get_Decimal(Sql.SQLExecuteScalarWith(Public.cn,
                "SELECT coalesce(sum(so_luong_nhap - so_luong_xuat), 0) FROM ct00 WHERE inlist(ma_kho, @p0) AND ma_vt = @p1", maKho ?? "", maVt ?? ""));
        }
    }
}
