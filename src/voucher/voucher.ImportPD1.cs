/*
 * Imports material lines from earlier documents into the voucher's detail grid.
 * RetrieveItemsFromPD1B and RetrieveItemsFromPD1C check the voucher mode and the header's ma_gd,
 * turn the frmDataFilter dialog's entries into two WHERE strings, and let
 * ProcessData.GetDataFromPrevious pick source documents from ph87/ct87. They then pass the
 * resulting dvImp and dvImp1 views to ImportItemsPD1B or ImportItemsPD1C. Each import method, like
 * ImportItemsPD1, deletes the rows shown in ListDataViews[1], walks the tagged header rows in
 * dvImp and their tagged lines in dvImp1, adds new rows to ListDataTables[1], and ends with
 * UpdateTotal. ImportItemsPD1 also nets each line against workshop stock from get_ton_px, while
 * ImportItemsPD1C divides quantities by 100 and may use the workshop's warehouse instead. The
 * methods share the static voucherlib state (drvPh, curVoucherID, frmVoucher) and the dvImp/dvImp1
 * fields, so a retrieve call must set those views before its import method runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;

using voucherlib;
using solib;

using FA.Global;
using FA.Form.Control;
using Npgsql;
using Processlib;
using C1.Win.C1Input;
using static FA.Global.Public;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region Userdefine functions
        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' SQL literal, and turns null
        /// into an empty string. For example, O'Hara becomes O''Hara. The text values spliced into
        /// the database queries below go through it; dates go through Convert_to_en_US instead.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the detail grid from the selected source lines and reduces each line's quantity
        /// by the stock the workshop still holds for that material. Stock is fetched once per
        /// material for each selected document and then used up line by line in dvImp1 order, so
        /// earlier lines of the same material claim it first.
        /// </summary>
        private void ImportItemsPD1()
        {
            // Clears the current detail lines through the grid view. Any exception raised while
            // deleting is shown with Msg.Alert, and the import still goes on.
            try
            {
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    row.Delete();
                }
            }
            catch (Exception em)
            {
                Msg.Alert(em.Message, "Has an error!");
            }
            // Drops any filter on the header view so the loop sees every source document, tagged
            // or not.
            dvImp.RowFilter = "1=1";
            // ln starts at Int16.MinValue (-32768) and is replaced only when the grid already
            // holds rows. Each added row moves it up by 2.
            int ln = Int16.MinValue, i, j;
            string stt_recI;
            string so_ctI;
            DataTable dtVt;
            int nam, thang;
            string ma_dvcs;
            string ma_phan_xuong;
            decimal ton_phan_xuong;
            string dvt2 = "";
            string ma_vt;
            string ma_kho;
            DataRow newRow;
            string ma_vv_ct;
            string queryTon;
            decimal so_luong_pd1_0;
            decimal sl_pd1_con_lai;

            decimal so_luong, sl_ton_px;

            // One pass per source header. Only rows whose tag is nonzero count as selected.
            for (i = 0; i < dvImp.Count; i++)
            {
                if (Get_Int(dvImp[i]["tag"]) == 0) continue;

                stt_recI = Get_String(dvImp[i]["stt_rec"]);
                so_ctI = Get_String(dvImp[i]["so_ct"]);

                // Once rows exist, numbering for this document continues at the highest ln of the
                // current voucher plus 8. For example, a maximum of 14 gives 22, so each
                // document's lines start after a gap.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0) ln = Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8; //add newrow

                // Restricts the line view to the current source document. dvImp1 keeps the sort
                // order set by the caller.
                dvImp1.RowFilter = "stt_rec = '" + stt_recI + "'";

                // Builds a table of the document's distinct materials, keyed by ma_vt, with a
                // column that holds the remaining workshop stock for each.
                dtVt = dvImp1.ToTable(true, "ma_vt");
                dtVt.PrimaryKey = new DataColumn[] { dtVt.Columns["ma_vt"] };

                dtVt.Columns.Add("sl_ton_px", typeof(decimal));
                dtVt.Columns.Add("sl_ton_px_lk", typeof(decimal));

                // Year, month, ma_dvcs and ma_phan_xuong all come from the current voucher header,
                // so every material is looked up for the same period and workshop.
                nam = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]).Year;
                thang = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]).Month;
                ma_dvcs = Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
                ma_phan_xuong = Get_String(voucherlib.voucherlib.drvPh["ma_phan_xuong"]);

                foreach (DataRow dr in dtVt.Rows)
                {
                    ma_vt = Get_String(dr["ma_vt"]);
                    // Calls the database function get_ton_px with year, month, material, ma_dvcs
                    // and workshop, and stores its single value as the starting stock of that
                    // material.
                    queryTon = "select * from  get_ton_px(" + nam + ", " + thang + ", '" + EscapeSqlLiteral(ma_vt) + "', '" + EscapeSqlLiteral(ma_dvcs) + "', '" + EscapeSqlLiteral(ma_phan_xuong) + "'); ";
                    ton_phan_xuong = Get_Decimal(Sql.SQLExecuteScalar(FA.Global.Public.cn, queryTon));
                    dr["sl_ton_px"] = ton_phan_xuong;
                }

                // Filterable view over the per-material stock table. Writing through it updates
                // dtVt, so the reduced balance carries over to the next line of the same material.
                DataView dvVt = new DataView(dtVt);

                for (j = 0; j < dvImp1.Count; j++)
                {
                    // Unselected lines are skipped and use up no ln number.
                    if (Get_Int(dvImp1[j]["tag"]) == 0) continue;

                    // Links the new line to its source: stt_rec_pd1, ln_pd1 and so_ct_pd1 come
                    // from the source line, ln_pd12 from its ln_item, and sl_pd1_0 from
                    // sl_nhap_qt.
                    newRow = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    newRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    newRow["ln"] = ln;
                    newRow["stt_rec_pd1"] = dvImp1[j]["stt_rec"];
                    newRow["ln_pd1"] = dvImp1[j]["ln"];
                    newRow["so_ct_pd1"] = dvImp1[j]["so_ct"];
                    newRow["ln_pd12"] = dvImp1[j]["ln_item"];
                    newRow["sl_pd1_0"] = dvImp1[j]["sl_nhap_qt"];

                    ma_vt = Get_String(dvImp1[j]["ma_vt"]);
                    newRow["ma_vt"] = ma_vt;
                    newRow["ten_vt"] = dvImp1[j]["ten_vt"];
                    newRow["ma_vt1"] = ma_vt;
                    // dvt2 keeps the unit so it can be passed to Get_Stock_13 below.
                    newRow["dvt"] = dvt2 = Get_String(dvImp1[j]["dvt"]);
                    newRow["ma_version"] = dvImp1[j]["ma_version_vt"];

                    // The warehouse is taken from the line's ma_kho_vt column. ton13 is whatever
                    // Get_Stock_13 returns for that warehouse, material and unit.
                    ma_kho = Get_String(dvImp1[j]["ma_kho_vt"]);
                    newRow["ma_kho"] = ma_kho;
                    newRow["ton13"] = Get_Stock_13(ma_kho, ma_vt, dvt2);

                    ma_vv_ct = Get_String(dvImp1[j]["ma_vv_ct"]);
                    // Reads so_luong from the ct87sp line that matches the source document's
                    // stt_rec, its ln_item (as ln) and ma_vt_item, and keeps it as so_luong_pd1_0.
                    queryTon = "SELECT so_luong FROM ct87sp WHERE stt_rec = '" + EscapeSqlLiteral(Get_String(dvImp1[j]["stt_rec"]))
                        + "' AND ln = " + Get_Int(dvImp1[j]["ln_item"])
                        + " AND ma_vt = '" + EscapeSqlLiteral(Get_String(dvImp1[j]["ma_vt_item"])) + "'";
                    so_luong_pd1_0 = Get_Decimal(Sql.SQLExecuteScalar(FA.Global.Public.cn, queryTon));
                    so_luong = Get_Decimal(dvImp1[j]["so_luong"]);

                    newRow["ma_vv"] = ma_vv_ct;
                    newRow["ten_vv"] = Get_String(dvImp1[j]["ten_vv_ct"]);

                    // Starts with no workshop stock and with the remaining quantity equal to the
                    // line's full quantity. The filter then finds this material's stock row if the
                    // lookup table holds one.
                    sl_ton_px = 0;
                    sl_pd1_con_lai = so_luong;
                    dvVt.RowFilter = "ma_vt = '" + ma_vt + "'";
                    if (dvVt.Count == 1)
                    {
                        sl_ton_px = Get_Decimal(dvVt[0]["sl_ton_px"]);
                    }

                    // When the action combo's selected value is 2, the line is marked with
                    // app_yn_i = 1.
                    if (Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2) newRow["app_yn_i"] = 1;
                    // The zero test uses the line's original quantity. A line fully covered by
                    // workshop stock is still added, with so_luong 0, while a line of zero
                    // quantity adds nothing and leaves ln unchanged.
                    if (so_luong != 0)
                    {
                        // The issued quantity is what workshop stock does not cover, floored at 0.
                        // Stock 30 with a line quantity of 50 gives so_luong 20, and stock 80 with
                        // 50 gives 0.
                        so_luong -= sl_ton_px;
                        if (so_luong < 0)
                        {
                            so_luong = 0;
                        }
                        newRow["sl_ton_px"] = sl_ton_px;
                        newRow["sl_pd1_con_lai"] = sl_pd1_con_lai;
                        newRow["so_luong"] = so_luong;
                        newRow["sl_xuat_kho"] = so_luong;
                        newRow["so_luong_pd1"] = so_luong_pd1_0;
                        // Uses up stock: the balance drops by the line's full quantity, floored at
                        // 0, and is saved to the material row and to sl_ton_px_lk. With stock 80
                        // and a first line of 50, 30 remains, so a second line of 40 for the same
                        // material gets so_luong 10 and leaves 0.
                        if (dvVt.Count == 1)
                        {
                            sl_ton_px -= sl_pd1_con_lai;
                            if (sl_ton_px < 0)
                            {
                                sl_ton_px = 0;
                            }
                            dvVt[0]["sl_ton_px"] = sl_ton_px;
                            newRow["sl_ton_px_lk"] = sl_ton_px;
                        }


                        // Clears the material filter so dvVt shows every material again.
                        dvVt.RowFilter = "1 = 1";

                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(newRow);
                        // Consecutive rows are 2 apart in ln.
                        ln += 2;
                    }
                }
            }

            // Recomputes the voucher totals once every line has been added.
            UpdateTotal();
        }

        /// <summary>
        /// Shows the filter dialog, fetches the still-open ct87 lines of the chosen documents and
        /// imports them with ImportItemsPD1B. It runs only when M_MODE is 'A' or 'E' and the
        /// header's ma_gd is 1; any other ma_gd produces an alert.
        /// </summary>
        public void RetrieveItemsFromPD1B()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            int ma_gd = Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd != 1)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này!");
                return;
            }

            // Sets ProcessData options before selection. FormFilter is assigned twice and ends as
            // false.
            ProcessData.List2Browse = true;
            ProcessData.SysID = "Britevel";
            ProcessData.Gridid = "mfctpd1";
            ProcessData.MultiSelect = false;
            ProcessData.AutoSelectCt = true;
            // DfDFrom and DfDTo both take the voucher date.
            ProcessData.DfDFrom = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ProcessData.DfDTo = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ProcessData.FormFilter = true;
            ProcessData.Ma_Kh_Visible = false;
            ProcessData.FormFilter = false;

            frmDataFilter formDataFilter = new frmDataFilter();
            formDataFilter.Text = FA.Global.Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter options";
            // ngay_ct_loc and ngay_ct_loc2 are set to the voucher date before the dialog is shown.
            ngay_ct_loc = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ngay_ct_loc2 = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            formDataFilter.StartPosition = FormStartPosition.CenterParent;
            // Cancelling disposes the dialog and leaves the grid untouched.
            if (formDataFilter.ShowDialog() != DialogResult.OK) { formDataFilter.Dispose(); return; }

            // cWhere1 feeds the first condition and cWhere2 the second, which refers to the line
            // alias a. Both start as 1=1 so that each optional clause can be appended with and.
            string cWhere1 = "1=1";
            string cWhere2 = "1=1";

            // A date bound is added only when the box differs from Public.GetEmptyDate(). Dates
            // are written through Convert_to_en_US.
            if (Get_DateTime(formDataFilter.txtNgay_Ct1.Value) != Public.GetEmptyDate())
            {
                cWhere1 = cWhere1 + String.Format(" and ngay_ct >='{0}'", Convert_to_en_US(Get_DateTime(formDataFilter.txtNgay_Ct1.Value)));
            }
            if (Get_DateTime(formDataFilter.txtNgay_Ct2.Value) != Public.GetEmptyDate())
            {
                cWhere1 = cWhere1 + String.Format(" and ngay_ct <='{0}'", Convert_to_en_US(Get_DateTime(formDataFilter.txtNgay_Ct2.Value)));
            }
            // so_ct matches anywhere in the number (like '%x%'), while ma_phan_xuong and ma_dvcs
            // match by prefix; for example, PX1 becomes like 'PX1%'.
            if (String.Compare(Get_String(formDataFilter.txtSo_ct.Value), String.Empty) != 0)
            {
                cWhere1 = cWhere1 + String.Format(" and so_ct like '%{0}%'", EscapeSqlLiteral(Get_String(formDataFilter.txtSo_ct.Value)));
            }
            if (Get_String(formDataFilter.txtMa_phan_xuong.Value) != String.Empty)
            {
                cWhere1 = cWhere1 + string.Format(" and ma_phan_xuong like '{0}%'", EscapeSqlLiteral(Get_String(formDataFilter.txtMa_phan_xuong.Value)));
            }
            if (Get_String(formDataFilter.txtMa_dvcs.Value) != String.Empty)
            {
                cWhere1 = cWhere1 + string.Format(" and ma_dvcs like '{0}%'", EscapeSqlLiteral(Get_String(formDataFilter.txtMa_dvcs.Value)));
            }
            // The warehouse filter keeps lines whose material's dmvt ma_kho passes INLIST against
            // the typed text.
            if (Get_String(formDataFilter.txtMa_kho.Value) != String.Empty)
            {
                cWhere2 = cWhere2 + string.Format(" AND EXISTS (SELECT 1 FROM dmvt WHERE a.ma_vt = ma_vt AND INLIST(ma_kho, '{0}'))", EscapeSqlLiteral(Get_String(formDataFilter.txtMa_kho.Value)));
            }
            // All dialog values have been read, so the dialog is disposed before the query runs.
            formDataFilter.Dispose();
            // The first condition also requires status 3, 4 or 5 and ma_gd 1. The second requires
            // a ct87sp row with the same stt_rec and ln_item and close_yn = 0. The extra select
            // list, built through left joins to ct87, dmvt and dmvv, adds ma_vv_ct, ln_item,
            // ma_vt_item, ma_kho_vt, ma_version_vt and ten_vv_ct, which the import method reads.
            ProcessData.GetDataFromPrevious(1, "ph87", "ct87",
                // DK1: filter tat ca chung tu co the dua vao
                cWhere1 + " AND status IN ('3','4','5') AND ma_gd = 1"
                // DK2: filter de chi lay du lieu chua xuat kho (du tt)
                , cWhere2 + " AND 1=1 " +
                 " AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec = ct87sp.stt_rec AND a.ln_item = ct87sp.ln AND ct87sp.close_yn = 0)",

                "so_luong",
                "phdxnvl"
                , "ctdxnvl"
                , "status <> '0'"
                , "1=1"
                , "so_luong"
                , "stt_rec_pd1b", "ln_pd1b", "so_ct_pd1b", ""
                , ""
                , "b.ma_vv as ma_vv_ct, b.ln_item as ln_item, b.ma_vt_item as ma_vt_item, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, d.ten_vv as ten_vv_ct"
                , "LEFT JOIN ct87 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln AND a.ln_item = b.ln_item LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN dmvv d ON b.ma_vv = d.ma_vv"
                , "", "", "ln_item", "ln_pd12b as ln_item", "ln_item");

            // The import runs only when ProcessData.dsImp is set. The line view is sorted by
            // stt_rec, ln_item, ln, so rows are added in that order.
            if (ProcessData.dsImp != null)
            {
                dvImp = ProcessData.dvImp;
                dvImp1 = ProcessData.dvImp1;
                dvImp1.Sort = "stt_rec, ln_item, ln";
                ImportItemsPD1B();
            }
        }

        /// <summary>
        /// Follows the same flow and source conditions as RetrieveItemsFromPD1B, but is allowed
        /// only when the header's ma_gd is 9 and finishes with ImportItemsPD1C.
        /// </summary>
        public void RetrieveItemsFromPD1C()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            int ma_gd = Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd != 9)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này!");
                return;
            }

            ProcessData.List2Browse = true;
            ProcessData.SysID = "Britevel";
            ProcessData.Gridid = "mfctpd1";
            ProcessData.MultiSelect = false;
            ProcessData.AutoSelectCt = true;
            ProcessData.DfDFrom = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ProcessData.DfDTo = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ProcessData.FormFilter = true;
            ProcessData.Ma_Kh_Visible = false;
            ProcessData.FormFilter = false;

            frmDataFilter formDataFilter = new frmDataFilter();
            formDataFilter.Text = FA.Global.Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter options";
            ngay_ct_loc = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ngay_ct_loc2 = Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            formDataFilter.StartPosition = FormStartPosition.CenterParent;
            // Cancelling returns without touching the grid.
            if (formDataFilter.ShowDialog() != DialogResult.OK) return;

            string cWhere1 = "1=1";
            string cWhere2 = "1=1";

            if (Get_DateTime(formDataFilter.txtNgay_Ct1.Value) != Public.GetEmptyDate())
            {
                cWhere1 = cWhere1 + String.Format(" and ngay_ct >='{0}'", Convert_to_en_US(Get_DateTime(formDataFilter.txtNgay_Ct1.Value)));
            }
            if (Get_DateTime(formDataFilter.txtNgay_Ct2.Value) != Public.GetEmptyDate())
            {
                cWhere1 = cWhere1 + String.Format(" and ngay_ct <='{0}'", Convert_to_en_US(Get_DateTime(formDataFilter.txtNgay_Ct2.Value)));
            }
            if (String.Compare(Get_String(formDataFilter.txtSo_ct.Value), String.Empty) != 0)
            {
                cWhere1 = cWhere1 + String.Format(" and so_ct like '%{0}%'", EscapeSqlLiteral(Get_String(formDataFilter.txtSo_ct.Value)));
            }
            if (Get_String(formDataFilter.txtMa_phan_xuong.Value) != String.Empty)
            {
                cWhere1 = cWhere1 + string.Format(" and ma_phan_xuong like '{0}%'", EscapeSqlLiteral(Get_String(formDataFilter.txtMa_phan_xuong.Value)));
            }
            if (Get_String(formDataFilter.txtMa_dvcs.Value) != String.Empty)
            {
                cWhere1 = cWhere1 + string.Format(" and ma_dvcs like '{0}%'", EscapeSqlLiteral(Get_String(formDataFilter.txtMa_dvcs.Value)));
            }
            if (Get_String(formDataFilter.txtMa_kho.Value) != String.Empty)
            {
                cWhere2 = cWhere2 + string.Format(" AND EXISTS (SELECT 1 FROM dmvt WHERE a.ma_vt = ma_vt AND INLIST(ma_kho, '{0}'))", EscapeSqlLiteral(Get_String(formDataFilter.txtMa_kho.Value)));
            }
            // Uses the same conditions, select list and joins as RetrieveItemsFromPD1B, ending
            // with two empty strings instead of the ln_item arguments.
            ProcessData.GetDataFromPrevious(1, "ph87", "ct87",
                // DK1: filter tat ca chung tu co the dua vao
                cWhere1 + " AND status IN ('3','4','5') AND ma_gd = 1"
                // DK2: filter de chi lay du lieu chua xuat kho (du tt)
                , cWhere2 + " AND 1=1 " +
                 " AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec = ct87sp.stt_rec AND a.ln_item = ct87sp.ln AND ct87sp.close_yn = 0)",

                "so_luong",
                "phdxnvl"
                , "ctdxnvl"
                , "status <> '0'"
                , "1=1"
                , "so_luong"
                , "stt_rec_pd1b", "ln_pd1b", "so_ct_pd1b", ""
                , ""
                , "b.ma_vv as ma_vv_ct, b.ln_item as ln_item, b.ma_vt_item as ma_vt_item, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, d.ten_vv as ten_vv_ct"
                , "LEFT JOIN ct87 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln AND a.ln_item = b.ln_item LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN dmvv d ON b.ma_vv = d.ma_vv"
                , "", "");

            // As in RetrieveItemsFromPD1B, the views are taken over and sorted by stt_rec,
            // ln_item, ln before importing.
            if (ProcessData.dsImp != null)
            {
                dvImp = ProcessData.dvImp;
                dvImp1 = ProcessData.dvImp1;
                dvImp1.Sort = "stt_rec, ln_item, ln";
                ImportItemsPD1C();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the selected lines and copies each line's quantity unchanged into
        /// so_luong and sl_xuat_kho, with no workshop stock netting.
        /// </summary>
        private void ImportItemsPD1B()
        {
            try
            {
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    row.Delete();
                }
            }
            catch (Exception em)
            {
                Msg.Alert(em.Message, "Has an error!");
            }
            dvImp.RowFilter = "1=1";
            int ln = Int16.MinValue, i, j;
            string stt_recI;
            string so_ctI;
            DataRow newRow;
            string ma_vv_ct;
            string ma_vt;
            string queryTon;
            decimal so_luong_pd1;
            decimal so_luong;
            string ma_kho;

            for (i = 0; i < dvImp.Count; i++)
            {
                if (Get_Int(dvImp[i]["tag"]) == 0) continue;

                stt_recI = Get_String(dvImp[i]["stt_rec"]);
                so_ctI = Get_String(dvImp[i]["so_ct"]);

                // For each selected document the header is marked xuat_bo_sung = 1 and given
                // status "1". The chained assignment sets cboAction, then txtStatus, then the
                // header field to "1".
                voucherlib.voucherlib.drvPh["xuat_bo_sung"] = 1;
                voucherlib.voucherlib.drvPh["status"] = (((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1");

                // Numbering follows the same rule as ImportItemsPD1: the highest ln plus 8, or
                // Int16.MinValue for an empty grid.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0) ln = Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8; //add newrow
                dvImp1.RowFilter = "stt_rec = '" + stt_recI + "'";

                for (j = 0; j < dvImp1.Count; j++)
                {
                    if (Get_Int(dvImp1[j]["tag"]) == 0) continue;

                    newRow = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    newRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    newRow["ln"] = ln;
                    // Source links go to the pd1b columns: stt_rec_pd1b, ln_pd1b and so_ct_pd1b,
                    // plus ln_pd12b from ln_item.
                    newRow["stt_rec_pd1b"] = dvImp1[j]["stt_rec"];
                    newRow["ln_pd1b"] = dvImp1[j]["ln"];
                    newRow["so_ct_pd1b"] = dvImp1[j]["so_ct"];
                    newRow["ln_pd12b"] = dvImp1[j]["ln_item"];
                    newRow["sl_pd1_0"] = dvImp1[j]["sl_nhap_qt"];

                    ma_vt = Get_String(dvImp1[j]["ma_vt"]);
                    newRow["ma_vt"] = ma_vt;
                    newRow["ten_vt"] = dvImp1[j]["ten_vt"];
                    newRow["ma_vt1"] = ma_vt;
                    newRow["dvt"] = dvImp1[j]["dvt"];
                    newRow["ma_version"] = dvImp1[j]["ma_version_vt"];

                    ma_kho = Get_String(dvImp1[j]["ma_kho_vt"]);
                    newRow["ma_kho"] = ma_kho;
                    // ton13 is taken from solib.Stock.Get_Ton13 for this warehouse and material.
                    newRow["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);

                    ma_vv_ct = Get_String(dvImp1[j]["ma_vv_ct"]);
                    // so_luong_pd1 is the quantity on the matching ct87sp line, found by stt_rec,
                    // ln_item and ma_vt_item.
                    queryTon = "SELECT so_luong FROM ct87sp WHERE stt_rec = '" + EscapeSqlLiteral(Get_String(dvImp1[j]["stt_rec"]))
                        + "' AND ln = " + Get_Int(dvImp1[j]["ln_item"])
                        + " AND ma_vt = '" + EscapeSqlLiteral(Get_String(dvImp1[j]["ma_vt_item"])) + "'";
                    so_luong_pd1 = Get_Decimal(Sql.SQLExecuteScalar(FA.Global.Public.cn, queryTon));
                    so_luong = Get_Decimal(dvImp1[j]["so_luong"]);

                    newRow["ma_vv"] = ma_vv_ct;
                    newRow["ten_vv"] = Get_String(dvImp1[j]["ten_vv_ct"]);
                    newRow["so_luong"] = so_luong;
                    newRow["sl_xuat_kho"] = so_luong;
                    newRow["so_luong_pd1"] = so_luong_pd1;

                    if (Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2) newRow["app_yn_i"] = 1;
                    // Only lines with a nonzero quantity are added, each 2 ln past the previous
                    // one.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(newRow);
                        ln += 2;
                    }
                }
            }

            UpdateTotal();

        }

        /// <summary>
        /// Works like ImportItemsPD1B, but uses the workshop's warehouse when one is found, fills
        /// both the pd1 and pd1b link columns, and divides quantities by 100.
        /// </summary>
        private void ImportItemsPD1C()
        {
            try
            {
                foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                {
                    row.Delete();
                }
            }
            catch (Exception em)
            {
                Msg.Alert(em.Message, "Has an error!");
            }
            dvImp.RowFilter = "1=1";
            int ln = Int16.MinValue, i, j;
            string stt_recI;
            string so_ctI;
            DataRow newRow;
            string ma_vv_ct;
            string ma_vt;
            string queryTon;
            decimal so_luong_pd1;
            decimal so_luong;
            string ma_kho;
            string ma_phan_xuong, ma_dvcs, ma_kho_px;

            for (i = 0; i < dvImp.Count; i++)
            {
                if (Get_Int(dvImp[i]["tag"]) == 0) continue;

                ma_phan_xuong = Get_String(voucherlib.voucherlib.drvPh["ma_phan_xuong"]);
                ma_dvcs = Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
                // Finds the warehouse of the header's workshop from the dmbp row whose ma_bp
                // equals ma_phan_xuong within the same ma_dvcs. It is looked up again for each
                // selected document.
                ma_kho_px = Get_String(Sql.SQLExecuteScalar(FA.Global.Public.cn, "select ma_kho from dmbp where ma_bp = '" + EscapeSqlLiteral(ma_phan_xuong) + "' and ma_dvcs = '" + EscapeSqlLiteral(ma_dvcs) + "'"));

                stt_recI = Get_String(dvImp[i]["stt_rec"]);
                so_ctI = Get_String(dvImp[i]["so_ct"]);

                voucherlib.voucherlib.drvPh["xuat_bo_sung"] = 1;
                voucherlib.voucherlib.drvPh["status"] = (((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = "1");

                if (voucherlib.voucherlib.ListDataViews[1].Count != 0) ln = Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8; //add newrow
                dvImp1.RowFilter = "stt_rec = '" + stt_recI + "'";

                for (j = 0; j < dvImp1.Count; j++)
                {
                    if (Get_Int(dvImp1[j]["tag"]) == 0) continue;

                    newRow = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    newRow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    newRow["ln"] = ln;
                    // The source line is recorded in both the pd1b and pd1 link columns, and
                    // ln_pd12 takes ln_item.
                    newRow["stt_rec_pd1b"] = dvImp1[j]["stt_rec"];
                    newRow["ln_pd1b"] = dvImp1[j]["ln"];
                    newRow["so_ct_pd1b"] = dvImp1[j]["so_ct"];
                    newRow["ln_pd12"] = dvImp1[j]["ln_item"];
                    newRow["stt_rec_pd1"] = dvImp1[j]["stt_rec"];
                    newRow["ln_pd1"] = dvImp1[j]["ln"];
                    newRow["so_ct_pd1"] = dvImp1[j]["so_ct"];
                    newRow["sl_pd1_0"] = dvImp1[j]["sl_nhap_qt"];

                    ma_vt = Get_String(dvImp1[j]["ma_vt"]);
                    newRow["ma_vt"] = ma_vt;
                    newRow["ten_vt"] = dvImp1[j]["ten_vt"];
                    newRow["ma_vt1"] = ma_vt;
                    newRow["dvt"] = dvImp1[j]["dvt"];
                    newRow["ma_version"] = dvImp1[j]["ma_version_vt"];

                    ma_kho = Get_String(dvImp1[j]["ma_kho_vt"]);
                    // A non-empty workshop warehouse overrides the material's own ma_kho_vt on
                    // every line.
                    if (ma_kho_px != string.Empty)
                    {
                        ma_kho = ma_kho_px;
                    }
                    newRow["ma_kho"] = ma_kho;
                    newRow["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);

                    ma_vv_ct = Get_String(dvImp1[j]["ma_vv_ct"]);
                    queryTon = "SELECT so_luong FROM ct87sp WHERE stt_rec = '" + EscapeSqlLiteral(Get_String(dvImp1[j]["stt_rec"]))
                        + "' AND ln = " + Get_Int(dvImp1[j]["ln_item"])
                        + " AND ma_vt = '" + EscapeSqlLiteral(Get_String(dvImp1[j]["ma_vt_item"])) + "'";
                    so_luong_pd1 = Get_Decimal(Sql.SQLExecuteScalar(FA.Global.Public.cn, queryTon));
                    // Both quantities are divided by 100 and rounded to M_ROUND_SL decimals; for
                    // example, 250 becomes 2.5 before rounding.
                    so_luong_pd1 = FA.Global.Math.Round(so_luong_pd1 / 100, FA.Global.Public.M_ROUND_SL);
                    so_luong = Get_Decimal(dvImp1[j]["so_luong"]);
                    so_luong = FA.Global.Math.Round(so_luong / 100, FA.Global.Public.M_ROUND_SL);

                    newRow["ma_vv"] = ma_vv_ct;
                    newRow["ten_vv"] = Get_String(dvImp1[j]["ten_vv_ct"]);
                    newRow["so_luong"] = so_luong;
                    newRow["sl_xuat_kho"] = so_luong;
                    newRow["so_luong_pd1"] = so_luong_pd1;

                    if (Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2) newRow["app_yn_i"] = 1;
                    // The zero test runs after scaling, so a line whose quantity rounds to 0 is
                    // not added.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(newRow);
                        ln += 2;
                    }
                }
            }

            UpdateTotal();

        }
        #endregion
    }
}
