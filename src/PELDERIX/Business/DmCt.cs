using System.Data;
using FA.Global;

namespace PELDERIX.Business
{
    /// <summary>The settings of a voucher type: its row of dmct.</summary>
    public class DmCt
    {
        public string Ma_Ct, M_Ph, M_Ct, Tieu_De_Ct, Tieu_De_Ct2;
        public int M_Sl_Ct0, M_Ngay_Ct, So_Lien;

        public DmCt(string maCt)
        {
            Ma_Ct = maCt;
            DataTable dt = Sql.GetTable(Public.syscn, "SELECT * FROM dmct WHERE ma_ct = @p0", maCt);
            if (dt.Rows.Count == 0) return;
            DataRow r = dt.Rows[0];
            M_Ph = Public.Get_String(r["m_ph"]);
            M_Ct = Public.Get_String(r["m_ct"]);
            M_Sl_Ct0 = Public.Get_Int(r["m_sl_ct0"]);
            M_Ngay_Ct = Public.Get_Int(r["m_ngay_ct"]);
            Tieu_De_Ct = Public.Get_String(r["tieu_de_ct"]);
            Tieu_De_Ct2 = Public.Get_String(r["tieu_de_ct2"]);
            So_Lien = Public.Get_Int(r["so_lien"]);
        }

        /// <summary>Before any voucher is saved: the edits still pending on its header and lines are ended.</summary>
        public static void CheckSaveVoucher()
        {
            if (voucherlib.voucherlib.drvPh != null) voucherlib.voucherlib.drvPh.EndEdit();
            for (int i = 1; i < voucherlib.voucherlib.ListDataViews.Length; i++)
                foreach (DataRowView line in voucherlib.voucherlib.ListDataViews[i]) line.EndEdit();
        }
    }
}
