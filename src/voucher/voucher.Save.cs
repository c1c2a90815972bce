/*
 * Validates the current voucher before it is written, then saves it through the shared voucherlib
 * state. The checks read the header row drvPh and the detail view ListDataViews[1], and compare
 * them with quantities queried through Sql.SQLExecuteScalar. Every check runs only when the header
 * status is non-zero, and which ones apply depends on ma_gd. A failing check either returns false
 * after an alert, or rewrites the status to "1" or "2" in the header row and in both the txtStatus
 * and cboAction controls, and may flag detail lines through app_yn_i. After the checks,
 * DmCt.CheckSaveVoucher runs, boVoucher.SaveData writes dsVoucher, and the mode becomes 'U' when
 * rows were affected.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using PELDERIX.Business;
using FA.Form.Control;
using FA.Global;
using solib;
using voucherlib;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
#endregion

namespace voucher
{
    public partial class voucher :FAForm
    {

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal in the concatenated queries below. Null
        /// becomes the empty string, and each single quote is doubled, so a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Luu du lieu
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Selecting a cell in each detail grid moves the focus off any cell still being
            // edited, so its value is committed to the data view before the checks read it.
            // An error in one grid is ignored and the next grid is still selected.
            for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
            {
                try
                {
                    voucherlib.voucherlib.ListGridDetails[i].Select(1, 1);
                }
                catch
                {
                }
            }

            #region Kiểm tra phiếu yêu cầu xuất để sản xuất

            // h counts lines whose pending quantity exactly matches the required quantity.
            // chk_pdDXNVl drops to 0 when a line lacks its source link, and chk_gd drops to 0 for
            // ma_gd 4. Both flags start at 1, so with an empty detail they stay 1.
            var h = 0;
            var ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            var status = Public.Get_Int(voucherlib.voucherlib.drvPh["status"]);
            var chk_pdDXNVl = 1;
            var chk_gd = 1;

            // A status of 0 skips every check in this region and goes straight to saving.
            if (status != 0)
            {
                if (Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 1)
                {
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        string stt_rec_pd1 = Public.Get_String(dr["stt_rec_pd1"]);
                        string ma_vt = Public.Get_String(dr["ma_vt"]);

                        // This Compute counts rows of the whole detail table for the current
                        // voucher that have a non-empty stt_rec_pd1. It does not depend on dr, so
                        // either every line is queried or none is.
                        if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("count(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' AND stt_rec_pd1 <> ''")) > 0)
                        {
                            // Lấy số lượng chưa thực hiện 
                            decimal sluongtt = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "select sum(so_luong) from ctdxnvl where ma_vt = '" + SqlText(ma_vt) + "' and stt_rec_pd1 = '" + SqlText(stt_rec_pd1) + "' and exists (select 1 from phdxnvl where ctdxnvl.stt_rec = phdxnvl.stt_rec and phdxnvl.status = 0)"));
                            // Lấy số lượng cần được thực hiện
                            decimal sluongxhd = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "select sum(so_luong) from ct87 where ma_vt = '" + SqlText(ma_vt) + "' and stt_rec = '" + SqlText(stt_rec_pd1) + "'"));

                            // The line counts only when the two sums are exactly equal. For
                            // example, 50 pending against 50 required increments h, while 40
                            // against 50 does not.
                            if (sluongtt == sluongxhd)
                            {
                                h = h + 1;
                            }
                        }
                    }

                    // The loop finishes before this test, so a single alert covers every matching
                    // line.
                    if (h > 0)
                    {
                        Msg.Alert("Tồn tại mã đã phát sinh phiếu YC xuất NVL");
                        return false;
                    }
                }
                else if (Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 2 && Public.Get_String((((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh).Value) == "")
                {
                    Msg.Alert("Khách hàng không được để trống !");
                    return false;

                }

                if (ma_gd == 1)
                {
                    // ma_gd 1 also needs ma_phan_xuong on the header.
                    if (Public.Get_String(voucherlib.voucherlib.drvPh["ma_phan_xuong"]) == "")
                    {
                        Msg.Alert("Yêu cầu nhập mã phân xưởng cho giao dịch 1");
                        return false;
                    }
                }

                if (ma_gd == 1)
                {
                    // When any line of a ma_gd 1 voucher carries an stt_rec_pd1b link, the header
                    // needs a non-zero user_duyet. Status 0 never reaches this point, so only
                    // status 1 passes without that approval.
                    if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("count(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' AND stt_rec_pd1b <> ''")) > 0)
                    {
                        if (Public.Get_Int(voucherlib.voucherlib.drvPh["user_duyet"]) == 0 && status != 0 && status != 1)
                        {
                            Msg.Alert("Yêu cầu xuất vượt LSX cần phải duyệt !");
                            return false;
                        }
                    }
                }

                // The flag ends at 0 as soon as one line has an empty link column, and the break
                // stops the scan. ma_gd 8 checks stt_rec_rew and every other code checks
                // stt_rec_pd1. The flag stays 1 only when all lines are linked.
                if (ma_gd != 8)
                {
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        if (Public.Get_String(dr["stt_rec_pd1"]) == "")
                        {
                            chk_pdDXNVl = 0;
                            break;
                        }
                        else
                            chk_pdDXNVl = 1;
                    }
                }
                else
                {
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        if (Public.Get_String(dr["stt_rec_rew"]) == "")
                        {
                            chk_pdDXNVl = 0;
                            break;
                        }
                        else
                            chk_pdDXNVl = 1;
                    }
                }

                if (ma_gd == 4)
                    chk_gd = 0;
                

                //-----------------------------------------------
                //giao dịch trả nguyen vat lieu thì cho chỉnh sửa số lượng cho mã phát sinh phiếu DXNVL
                int xuat_bo_sung = Public.Get_Int(voucherlib.voucherlib.drvPh["xuat_bo_sung"]);
                // ma_phan_xuong is replaced by the parent ma_bp_me from dmbp when one exists. mctt
                // keeps the header's own ma_bp, and the quota lookups below choose between the
                // two.
                string ma_phan_xuong = Public.Get_String(voucherlib.voucherlib.drvPh["ma_phan_xuong"]);
                string mctt = Public.Get_String(voucherlib.voucherlib.drvPh["ma_bp"]);
                string ma_phan_xuongngoai = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "select ma_bp_me from dmbp where ma_bp = '" + SqlText(ma_phan_xuong) + "'"));
                if (ma_phan_xuongngoai != string.Empty)
                    ma_phan_xuong = ma_phan_xuongngoai;
                int nam = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]).Year;
                string ngay = Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]);
                // Finds the week (period_type 'W') whose start and end enclose ngay_ct. It then
                // reads that week's start and end for the year of ngay_ct, and these bound the
                // weekly sums below.
                int tuan = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "select period_no from date where period_type = 'W' and period_start <= '" + ngay + "' and period_end >= '" + ngay + "'"));
                string dautuan = Public.Convert_to_en_US(Sql.SQLExecuteScalar(Public.cn, "select period_start from date where period_type = 'W' and  nam = " + nam + " and period_no = " + tuan));
                string cuoituan = Public.Convert_to_en_US(Sql.SQLExecuteScalar(Public.cn, "select period_end from date where period_type = 'W' and nam = " + nam + " and  period_no = " + tuan));
                // Builds the weekly quota column name with a two-digit week number. Week 7 gives
                // tuan_07 and week 23 gives tuan_23.
                string cottuan = "tuan_";
                if (tuan < 10)
                {
                    cottuan += "0";
                }
                cottuan += tuan;
                // The weekly quota pass runs when the voucher is a supplementary issue, has any
                // unlinked line, or has ma_gd 4. Codes 10 to 12 are excluded because they get
                // their own checks below.
                if ((xuat_bo_sung == 1 || chk_pdDXNVl == 0 || chk_gd == 0) && ma_gd != 10 && ma_gd != 11 && ma_gd != 12)
                {
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        string ma_vt = Public.Get_String(dr["ma_vt"]);

                        // Adds this line's quantity to the unlinked quantity for the same item
                        // requested in the same week by other vouchers. Those vouchers must have
                        // the same ma_bp and a header status other than '0'. For example, 30 here
                        // plus 70 elsewhere gives 100.
                        decimal sl_ton = Public.Get_Decimal(dr["so_luong"]) + Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "select sum(so_luong) from ctdxnvl where stt_rec_pd1 = '' and stt_rec != '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' and ma_vt = '" + SqlText(ma_vt) + "' and ngay_ct between '" + dautuan + "' and '" + cuoituan + "' and stt_rec in(select stt_rec from phdxnvl where status != '0' and ma_bp = '" + SqlText(mctt) + "')"));
                        // Both queries sum the same week column of dmdmvtphu1 for the item and
                        // year. sql4 filters by the header department mctt, and sql2 by the
                        // resolved, possibly parent, workshop.
                        string sql4 = "select sum(" + cottuan + ") from dmdmvtphu1 where ma_phan_xuong = '" + SqlText(mctt) + "' and ma_vt = '" + SqlText(ma_vt) + "' and nam = " + nam + "";
                        string sql2 = "select sum(" + cottuan + ") from dmdmvtphu1 where ma_phan_xuong = '" + SqlText(ma_phan_xuong) + "' and ma_vt = '" + SqlText(ma_vt) + "' and nam = " + nam + "";
                        decimal soluongvatphu_x = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql4));
                        decimal soluongvatphu = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql2));
                        decimal soluongnhap = 0;
                        // The quota comes from mctt only when the resolved workshop is "06";
                        // otherwise it comes from the resolved workshop.
                        if (ma_phan_xuong == "06")
                        {
                            soluongnhap = soluongvatphu_x;
                        }
                        else
                        {
                            soluongnhap = soluongvatphu;
                        }
                        // With a positive quota, exceeding it sets status "1" and stops the loop,
                        // while staying within it sets "2" and flags the line. For example, a
                        // quota of 80 against 100 gives "1", and a quota of 120 gives "2". A quota
                        // of zero or less also sets "1" and stops. Lines are processed in order,
                        // so a later line can still downgrade an earlier "2".
                        if (soluongnhap > 0)
                        {
                            if (sl_ton > soluongnhap && soluongnhap > 0)
                            {
                                if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                                {
                                    voucherlib.voucherlib.drvPh.BeginEdit();
                                    // The chained assignment puts the same string into cboAction,
                                    // txtStatus and the header row, which keeps the form and the
                                    // data in step.
                                    voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                    voucherlib.voucherlib.drvPh.EndEdit();
                                    break;
                                }
                            }
                            else
                            {
                                if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                                {
                                    voucherlib.voucherlib.drvPh.BeginEdit();

                                    voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "2";

                                    voucherlib.voucherlib.drvPh.EndEdit();
                                    dr["app_yn_i"] = 1;
                                }
                            }
                        }
                        else
                        {
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                break;
                            }
                        }
                    }
                }

                // Kiểm tra âm kho khi thay đổi nếu được phép
                int cbindex = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedIndex;

                // The stock check runs only when df.allow_xuat_am is 1, and never for ma_gd 10 to
                // 12.
                if (df.allow_xuat_am == 1 && cbindex != 0 && ma_gd != 10 && ma_gd != 11 && ma_gd != 12)
                {
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        var ma_vt = Public.Get_String(dr["ma_vt"]);
                        var dvt = Public.Get_String(dr["dvt"]);

                        // Items whose dmvt.vt_ton_kho is 0 are not checked against stock.
                        if (Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, "select vt_ton_kho from dmvt where ma_vt = '" + SqlText(ma_vt) + "'")) == 0) continue;

                        var soluong = Public.Get_Decimal(dr["so_luong"]);
                        var ma_kho = Public.Get_String(dr["ma_kho"]);

                        // Replaces the line's own quantity with the total of all of this voucher's
                        // lines for the same item and warehouse. Split lines are therefore checked
                        // together: 40 plus 30 is compared as 70.
                        soluong = Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[1].Compute("sum(so_luong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' AND ma_vt = '" + ma_vt + "' AND ma_kho = '" + ma_kho + "'"));

                        // getiemstock receives the voucher date, warehouse, item, unit and voucher
                        // id. Its result is stored in ton13 before the comparison, so the line
                        // shows the stock figure even when the save is refused.
                        var sql = "select getiemstock('" + Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]) + "', '" + SqlText(ma_kho) + "', '" + SqlText(ma_vt) + "', '" + SqlText(dvt) + "', '" + SqlText(voucherlib.voucherlib.curVoucherID) + "');";
                        var ton = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql));

                        dr["ton13"] = ton;
                        if (soluong > ton)
                        {
                            Msg.Alert(String.Format("Không cho phép YC xuất âm kho mã hàng '{0}'!",
                                ma_vt, ton.ToString(Options.Str("FORMAT_SL"))));
                            return false;
                        }
                    }
                }

                
                // ma_gd 10, 11 and 12 are checked line by line against the cycle that contains
                // ngay_ct. Each failing check sets status "1", clears app_yn on the header and
                // app_yn_i on the line, and breaks out of the loop.
                if (ma_gd == 10  || ma_gd == 11 || ma_gd == 12)
                {
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        var ma_vt = Public.Get_String(dr["ma_vt"]);
                        decimal soluong = Public.Get_Decimal(dr["so_luong"]);
                        string sql_ph = "select nhom_sp from dmvt where ma_vt = '" + SqlText(ma_vt) + "'";
                        string nhom_sp = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, sql_ph));

                        string nx = Public.Convert_to_en_US(Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]));
                        DateTime ngay_ctx = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);                        
                        string ma_kh2 = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
                        var thang1 = ngay_ctx.Month;
                        var nam1 = ngay_ctx.Year;
                        // Gets the cycle boundaries for the voucher's month and year from database
                        // functions. tz1, dem2 and tz3 all count within these dates.
                        string ngaydau = Public.Convert_to_en_US(Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "select getstartdateofcycle('" + thang1 + "', '" + nam1 + "')")));
                        string ngaycuoi = Public.Convert_to_en_US(Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "select getenddateofcycle('" + thang1 + "', '" + nam1 + "')")));
                        string sql_ph1 = "select 1 from ct96 a left join ph96 b on a.stt_rec = b.stt_rec where a.ma_vt = '" + SqlText(ma_vt) + "' and b.ngay_ct between '" + ngaydau + "' and '" + ngaycuoi + "' ";
                        // "select 1" gives 1 when a matching row exists and 0 otherwise, so tz1
                        // and tz3 are existence flags; dem2 counts the vouchers of this code and customer
                        // that requested the item in the cycle.
                        int tz1 = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql_ph1));

                        string sql_ph2 = "select count(distinct a.stt_rec) from ctdxnvl a left join phdxnvl b on a.stt_rec = b.stt_rec where a.ma_vt = '" + SqlText(ma_vt) + "' and b.ma_gd = '" + ma_gd + "' and b.ma_kh = '" + SqlText(ma_kh2) + "' and b.ngay_ct between '" + ngaydau + "' and '" + ngaycuoi + "' ";
                        int dem2 = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql_ph2));

                        // The three dmdmtest1 lookups use the same filter: workshop mctt, the
                        // item's product group, the customer, and a validity range that includes
                        // ngay_bd and ngay_kt. Each reads a different limit column:
                        // so_luong_test_do, so_luong_test_moi and so_luong_test_sx.
                        string sql3 = "select so_luong_test_do from dmdmtest1 where ma_phan_xuong = '" + SqlText(mctt) + "' and nhom_sp = '" + SqlText(nhom_sp) + "' and ma_kh = '" + SqlText(ma_kh2) + "' and (ngay_bd < '" + nx + "' or ngay_bd = '" + nx + "') and (ngay_kt > '" + nx + "' or ngay_kt = '" + nx + "')";
                        decimal tientatdo = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql3));

                        string sql4 = "select so_luong_test_moi from dmdmtest1 where ma_phan_xuong = '" + SqlText(mctt) + "' and nhom_sp = '" + SqlText(nhom_sp) + "' and ma_kh = '" + SqlText(ma_kh2) + "' and (ngay_bd < '" + nx + "' or ngay_bd = '" + nx + "') and (ngay_kt > '" + nx + "' or ngay_kt = '" + nx + "')";
                        decimal tientatnm = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql4));

                        // tz3 works like tz1, but looks for the item in ct87sp lines whose ph87
                        // header falls within the cycle. Only ma_gd 12 uses it.
                        string sql_ph3 = "select 1 from ct87sp a left join ph87 b on a.stt_rec = b.stt_rec where a.ma_vt = '" + SqlText(ma_vt) + "' and b.ngay_ct between '" + ngaydau + "' and '" + ngaycuoi + "' ";
                        int tz3 = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, sql_ph3));
                        string sql5 = "select so_luong_test_sx from dmdmtest1 where ma_phan_xuong = '" + SqlText(mctt) + "' and nhom_sp = '" + SqlText(nhom_sp) + "' and ma_kh = '" + SqlText(ma_kh2) + "' and (ngay_bd < '" + nx + "' or ngay_bd = '" + nx + "') and (ngay_kt > '" + nx + "' or ngay_kt = '" + nx + "')";
                        decimal tientatxx = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql5));
                        

                        // With no DO for the item in the cycle, ma_gd 10 warns, sets status "1"
                        // and the loop stops.
                        if (tz1 == 0 && ma_gd == 10)
                        {
                            Msg.Alert(string.Format("Mã {0} chưa đươc làm DO !", ma_vt));
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                voucherlib.voucherlib.drvPh["app_yn"] = 0;
                                dr["app_yn_i"] = 0;
                                break;
                            }                            

                        }
                        
                        // More than two counted vouchers always forces status "1" and stops the
                        // loop. The code-specific alert appears only for ma_gd 11 or 12 when the
                        // count is exactly 3.
                        if (dem2 > 2)
                        {
                            if (ma_gd == 10 && dem2 == 2)
                                Msg.Alert(string.Format("Mã {0} đã được làm xuất Test DO 2 lần trong một tháng ! Cần phải duyệt", ma_vt));
                            if (ma_gd == 11 && dem2 == 3)
                                Msg.Alert(string.Format("Mã {0} đã được làm xuất Test mới 3 lần trong một tháng ! Cần phải duyệt", ma_vt));
                            if (ma_gd == 12 && dem2 == 3)
                                Msg.Alert(string.Format("Mã {0} đã được làm xuất Test SX 3 lần trong một tháng ! Cần phải duyệt", ma_vt));

                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                voucherlib.voucherlib.drvPh["app_yn"] = 0;
                                dr["app_yn_i"] = 0;
                                break;
                            }

                        }

                        // The quantity is compared with the limit for its code. For example, a
                        // limit of 5 against a quantity of 6 sets status "1".
                        if (soluong > tientatdo && ma_gd == 10)
                        {
                            Msg.Alert(string.Format("Mã {0} khai báo vượt định mức Test DO {1} ! Vui lòng khai báo lại", ma_vt, tientatdo));
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                voucherlib.voucherlib.drvPh["app_yn"] = 0;
                                dr["app_yn_i"] = 0;
                                break;
                            }
                        }
                        if (soluong > tientatnm && ma_gd == 11)
                        {
                            Msg.Alert(string.Format("Mã {0} khai báo vượt định mức Test mới {1} ! Vui lòng khai báo lại", ma_vt, tientatnm));
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                voucherlib.voucherlib.drvPh["app_yn"] = 0;
                                dr["app_yn_i"] = 0;
                                break;
                            }
                        }

                        if (tz3 == 0 && ma_gd == 12)
                        {
                            Msg.Alert(string.Format("Mã {0} chưa đươc làm lệnh sản xuất !", ma_vt));
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                voucherlib.voucherlib.drvPh["app_yn"] = 0;
                                dr["app_yn_i"] = 0;
                                break;
                            }

                        }

                        // This else pairs only with the ma_gd 12 quantity test. Every line that
                        // reaches it without an earlier break, including ma_gd 10 and 11 lines
                        // that passed, sets status "2" and app_yn_i to 1.
                        if (soluong > tientatxx && ma_gd == 12)
                        {
                            Msg.Alert(string.Format("Mã {0} khai báo vượt định mức Test sản xuất{1} ! Vui lòng khai báo lại", ma_vt, tientatxx));
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                voucherlib.voucherlib.drvPh["app_yn"] = 0;
                                dr["app_yn_i"] = 0;
                                break;
                            }
                        }
                        else
                        {
                            if (Public.Get_Int(voucherlib.voucherlib.drvPh["status"]) != 0)
                            {
                                voucherlib.voucherlib.drvPh.BeginEdit();
                                voucherlib.voucherlib.drvPh["status"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "2";
                                voucherlib.voucherlib.drvPh.EndEdit();
                                dr["app_yn_i"] = 1;
                            }
                        }
                        
                        

                    }                

                }
                // Kiểm tra xuất quá số dư so với LSX
                if (ma_gd == 9)
                {
                    // For ma_gd 9, each line linked through stt_rec_pd1b and ln_pd1b is checked
                    // against the quantity on that ct87 line.
                    foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
                    {
                        var ma_vt = Public.Get_String(dr["ma_vt"]);
                        var sl = Public.Get_Decimal(dr["so_luong"]);
                        var sl87 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "select so_luong from ct87 where stt_rec = '" + SqlText(Public.Get_String(dr["stt_rec_pd1b"])) + "' and ln = " + Public.Get_Int(dr["ln_pd1b"])));
                        // Adds this line's quantity to what other vouchers already request against
                        // the same ct87 line. This voucher's stored rows are excluded so they are
                        // not counted twice.
                        var slxuat = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "select sum(so_luong) from ctdxnvl where stt_rec != '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' and stt_rec_pd1b = '" + SqlText(Public.Get_String(dr["stt_rec_pd1b"])) + "' and ln_pd1b = " + Public.Get_Int(dr["ln_pd1b"]))) + sl;
                        // The limit is sl87 divided by 100, rounded to M_ROUND_SL. For example,
                        // sl87 of 2000 gives 20, so 15 requested elsewhere plus 6 here (21) is
                        // refused. Lines with an empty stt_rec_pd1b are never refused here.
                        if (slxuat > FA.Global.Math.Round(sl87 / 100, Public.M_ROUND_SL) && Public.Get_String(dr["stt_rec_pd1b"]) != string.Empty)
                        {
                            Msg.Alert(string.Format("Mã {0} lấy vượt định mức Lệnh sản xuất: {1} ! Vui lòng khai báo lại", ma_vt, sl87.ToString(Public.FORMAT_SL)));
                            return false;

                        }

                    }
                }
            }
            
            #endregion


            // This runs after the custom checks whatever the status, and its result is not used by
            // Save.
            DmCt.CheckSaveVoucher();

            // The processing notice stays on screen during SaveData and is cleared once the save
            // finishes.
            voucherlib.voucherlib.SetNotify(Options.Str("m_process"));
            voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
            // The form switches to update mode only when SaveData reports affected rows. Otherwise
            // the mode is left as it was, but true is still returned.
            if (voucherlib.voucherlib.boVoucher.AffectedRecords > 0)
            {
                voucherlib.voucherlib.M_MODE = 'U';
            }

            voucherlib.voucherlib.SetNotify("");
            // True is returned whenever no check refused the save, even when the status was
            // rewritten to "1" above. In that case the voucher is saved with that status.
            return true;
        }
    }
}
