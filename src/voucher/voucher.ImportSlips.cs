/*
 * Pulls detail lines from earlier documents into the open voucher's second detail table
 * (ListDataTables[1]), with one variant for each source: REW, PXA, PND and PXB. Each public
 * RetrieveItemsFromX method checks the edit mode and the header's ma_gd, loads settings into the
 * static Processlib.ProcessData, and calls GetDataFromPrevious. When that leaves dsImp non-null,
 * the method copies the header and detail views into the form fields dvImp and dvImp1 and calls
 * its private ImportItemsX partner. Each import method deletes the current detail rows, adds new
 * rows from the ticked source lines with ascending ln numbers, and ends with UpdateTotal. The
 * ProcessData settings are shared static state, so a setting one method does not assign keeps the
 * last caller's value; for example, RetrieveItemsFromREW never sets DfMa_kh.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using System.Data.OleDb;
using Npgsql;
using System.Drawing.Drawing2D;

namespace voucher
{
    public partial class voucher : FAForm
    {
        #region Retrieve_Items_From

        #region "Retrieve_Items_From_REW" 
        /// <summary>
        /// Lay chi tiet thanh pham
        /// </summary>
        public void RetrieveItemsFromREW()
        {
            // Only modes 'A' and 'E' allow importing; in any other mode the method returns without
            // a message.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            // The REW import is offered only for transaction 8 on the header row drvPh; any other
            // code shows an alert naming that code and stops before anything is changed.
            if (ma_gd != 8)
            {
                FA.Global.Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n" +
                                                            " Bạn phải chọn giao dịch 8");
                return;
            }

            // Both default dates are taken from the voucher's own ngay_ct.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "REWTranDXV";
            Processlib.ProcessData.Gridid = "mfctpd1";
            Processlib.ProcessData.MultiSelect = false;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            // FormFilter is set to true and then to false, so it is false when GetDataFromPrevious
            // runs. The date, number, unit and workshop conditions come instead from the
            // frmDataFilter dialog built below.
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = false;
            Processlib.ProcessData.FormFilter = false;
            frmDataFilter formDataFilter = new frmDataFilter();
            // The caption depends on M_LAN: "V" gives the Vietnamese text, and any other value
            // gives English.
            formDataFilter.Text = FA.Global.Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter options";
            // ngay_ct_loc and ngay_ct_loc2 are form fields, and both are set to the header date
            // before the dialog opens.
            ngay_ct_loc = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ngay_ct_loc2 = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            formDataFilter.StartPosition = FormStartPosition.CenterParent;
            // The warehouse box, its label and its lookup button are hidden, so this dialog offers
            // no warehouse condition.
            formDataFilter.txtMa_kho.Visible = false; //false
            formDataFilter.faLabel3.Visible = false; //false
            formDataFilter.btnMa_kho.Visible = false; //false
            // Any result other than OK disposes the dialog and returns, so the existing detail
            // rows stay untouched because ImportItemsREW is never reached.
            if (formDataFilter.ShowDialog() != DialogResult.OK)
            {
                formDataFilter.Dispose();
                return;
            }

            // filter always starts as "1=1" so each optional clause can be appended as " and ...".
            // mafilter stays "1=1" and is passed on as the detail condition.
            string filter = "1=1";
            string mafilter = "1=1";
            // A date bound is added only when the box holds something other than GetEmptyDate(),
            // and the date is formatted through Convert_to_en_US before it is quoted. With both
            // boxes filled the filter reads "1=1 and ngay_ct >='…' and ngay_ct <='…'".
            if (FA.Global.Public.Get_DateTime(formDataFilter.txtNgay_Ct1.Value) != FA.Global.Public.GetEmptyDate())
                filter += string.Format(" and ngay_ct >='{0}'",
                                        FA.Global.Public.Convert_to_en_US(
                                            FA.Global.Public.Get_DateTime(formDataFilter.txtNgay_Ct1.Value)));
            if (FA.Global.Public.Get_DateTime(formDataFilter.txtNgay_Ct2.Value) != FA.Global.Public.GetEmptyDate())
                filter += string.Format(" and ngay_ct <='{0}'",
                                        FA.Global.Public.Convert_to_en_US(
                                            FA.Global.Public.Get_DateTime(formDataFilter.txtNgay_Ct2.Value)));
            // The voucher number and the unit code match as substrings through LIKE '%…%'. Single
            // quotes are doubled so the value stays inside the literal, so AB'1 becomes like
            // '%AB''1%'. An empty box adds no clause.
            if (string.Compare(FA.Global.Public.Get_String(formDataFilter.txtSo_ct.Value), string.Empty) != 0)
                filter += string.Format(" and so_ct like '%{0}%'", FA.Global.Public.Get_String(formDataFilter.txtSo_ct.Value).Replace("'", "''"));
            if (string.Compare(FA.Global.Public.Get_String(formDataFilter.txtMa_dvcs.Value), string.Empty) != 0)
                filter += string.Format(" and ma_dvcs like '%{0}%'", FA.Global.Public.Get_String(formDataFilter.txtMa_dvcs.Value).Replace("'", "''"));

            // The header condition adds status IN ('2','3'), ma_gd = 2 and an INLIST test of
            // ma_phan_xuong against the workshop box, with its quotes doubled. The detail select
            // requests the aliases ma_kho_vt, ma_version_vt, ma_vv_ct and ten_vv_ct, which are
            // exactly the columns ImportItemsREW reads from dvImp1. Renaming one of these aliases
            // here needs the same change there.
            Processlib.ProcessData.GetDataFromPrevious(1, "phrew", "ctrew", filter + " AND status IN ('2','3') AND ma_gd = 2 AND INLIST(ma_phan_xuong, '" + FA.Global.Public.Get_String(formDataFilter.txtMa_phan_xuong.Value).Replace("'", "''") + "')", mafilter + " AND 1=1", "sl_duyet", "phdxnvl", "ctdxnvl", "status <> '0'", "1=1", "so_luong", "Stt_rec_rew", "ln_rew", "so_ct_rew", "b.ten_bp as ten_phan_xuong", "LEFT JOIN dmbp b ON a.ma_phan_xuong = b.ma_bp", "b.ma_kho as ma_kho_vt, b.ma_version as ma_version_vt, b.ma_vv as ma_vv_ct, c.ten_vv as ten_vv_ct", "LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt LEFT JOIN dmvv c ON b.ma_vv = c.ma_vv");
            formDataFilter.Dispose();



            // A null dsImp leaves the detail table unchanged. Otherwise the views are stored in
            // the dvImp and dvImp1 fields, because ImportItemsREW takes no parameters and reads
            // them from there.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsREW();
            }
        }

        /// <summary>
        /// Replaces the voucher's detail lines with the REW lines the user ticked. Header rows in
        /// dvImp and detail rows in dvImp1 are linked by stt_rec, and a row counts as chosen when
        /// its tag is non-zero. Each chosen detail row with a non-zero so_luong becomes a new row
        /// that points back to its source through stt_rec_rew, ln_rew and so_ct_rew.
        /// </summary>
        private void ImportItemsREW()
        {
            //Xoa tat ca cac dong cu
            try
            {
                // Every row currently shown in the detail view is deleted before filling, so the
                // import replaces the existing lines instead of appending to them.
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv.Delete();
                }
            }
            catch (Exception ex)
            {
                // A failure while deleting is only shown in an alert, and the import then
                // continues with whatever rows remain.
                FA.Global.Msg.Alert(ex.Message, "Has an error!");
            }

            // Clears any filter left on the header view, so every returned header row is visited.
            dvImp.RowFilter = "1=1";

            //Fill cac dong moi
            int so_ln = Int16.MinValue;
            // so_ln starts at Int16.MinValue (-32768) and numbers the new rows' ln. For each
            // selected header, while the detail view is not empty, it restarts at MAX(ln) over the
            // current voucher's rows plus 8. For example, the first row gets -32768 and so_ln
            // moves to -32512; at the next header MAX(ln) is -32768, so numbering resumes at
            // -32760.
            for (int i = 0; i < dvImp.Count; i++)
            {
                // A header whose tag is 0 is skipped together with all of its detail rows.
                if (FA.Global.Public.Get_Int(dvImp[i]["tag"]) == 0)//Neu khong duoc chon
                    continue;

                string stt_rec = FA.Global.Public.Get_String(dvImp[i]["stt_rec"]);
                string so_ct = FA.Global.Public.Get_String(dvImp[i]["so_ct"]);
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    so_ln = FA.Global.Public.Get_Int(
                        voucherlib.voucherlib.ListDataTables[1].Compute(
                            "MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;


                // The filter narrows dvImp1 to this header's lines. It stays set on dvImp1 after
                // the method ends, pointing at the last header processed.
                dvImp1.RowFilter = "stt_rec = '" + stt_rec + "'";

                for (int j = 0; j < dvImp1.Count; j++)
                {
                    // An unticked detail row is skipped and takes no ln number.
                    if (FA.Global.Public.Get_Int(dvImp1[j]["tag"]) == 0)//Neu khong duoc chon
                        continue;

                    #region Gan gia tri
                    // NewRow only takes the table's schema; the row joins the table at Rows.Add
                    // below, so a zero-quantity row is simply dropped.
                    DataRow drN = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    // Each new row is keyed to curVoucherID, the same key that the MAX(ln)
                    // computation above filters on.
                    drN["stt_rec"] = voucherlib.voucherlib.curVoucherID; //phieu xuat chuyen phan xuong tp
                    drN["ln"] = so_ln;
                    drN["stt_rec_rew"] = dvImp1[j]["stt_rec"];
                    drN["ln_rew"] = dvImp1[j]["ln"];
                    drN["so_ct_rew"] = dvImp1[j]["so_ct"];

                    // The item code is written to both ma_vt and ma_vt1.
                    string ma_vt = FA.Global.Public.Get_String(dvImp1[j]["ma_vt"]);
                    drN["ma_vt"] = ma_vt;
                    drN["ten_vt"] = dvImp1[j]["ten_vt"];
                    drN["ma_vt1"] = ma_vt;
                    drN["dvt"] = dvImp1[j]["dvt"];
                    drN["ma_version"] = dvImp1[j]["ma_version_vt"];

                    // The warehouse comes from the item master (alias ma_kho_vt from dmvt), not
                    // from the source line. ton13 is then taken from solib.Stock.Get_Ton13 for
                    // that warehouse and item.
                    string ma_kho = FA.Global.Public.Get_String(dvImp1[j]["ma_kho_vt"]);
                    drN["ma_kho"] = ma_kho;
                    drN["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);

                    // The case code comes from the item master's ma_vv, and its name comes from
                    // the dmvv join.
                    string ma_vv = FA.Global.Public.Get_String(dvImp1[j]["ma_vv_ct"]);
                    drN["ma_vv"] = ma_vv;
                    drN["ten_vv"] = FA.Global.Public.Get_String(dvImp1[j]["ten_vv_ct"]);
                    // The source quantity is copied unchanged into so_luong, so_luong_rew and
                    // sl_xuat_kho.
                    decimal so_luong = FA.Global.Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    drN["so_luong"] = so_luong;
                    drN["so_luong_rew"] = so_luong;
                    drN["sl_xuat_kho"] = so_luong;

                    // When the form's cboAction selection is 2, each imported row gets app_yn_i =
                    // 1; otherwise that column keeps the table's default.
                    if (FA.Global.Public.Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2)
                        drN["app_yn_i"] = 1;

                    // Only rows with a non-zero quantity are added, and only then does ln advance,
                    // by 256 in this import.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(drN);
                        so_ln += 256;
                    }
                    #endregion
                }
            }
            // Totals are recomputed after the loops, including when no row was added.
            UpdateTotal();
        }
        #endregion
        #region "Retrieve_Items_From_PXA" 
        /// <summary>
        /// Lay chi tiet thanh pham
        /// </summary>
        public void RetrieveItemsFromPXA()
        {
            // The same mode guard as the REW import: anything other than 'A' or 'E' returns
            // silently.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            // The PXA import applies only to transaction 4.
            if (ma_gd != 4)
            {
                FA.Global.Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n");
                return;
            }

            // Unlike the REW import, no dialog is built here. FormFilter stays true, the customer
            // field is visible with the header's ma_kh as its default, and multi-select is on.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "IRTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23DXV";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            // The sources are ph84/ct84 headers with status IN ('1','2') and ma_gd = 2, and
            // phdxnvl/ctdxnvl receive the condition status <> '0' AND ma_gd = 4. The detail select
            // joins ct84 again on stt_rec and ln to bring in the pd1 references, so_luong_pd1,
            // ma_vv, ma_kho, po_khsx and dau_tuan, under the aliases that ImportItemsPXA reads.
            Processlib.ProcessData.GetDataFromPrevious(1, "ph84", "ct84", "status IN ('1','2') AND ma_gd = 2", " 1 = 1", "so_luong", "phdxnvl", "ctdxnvl", "status <> '0' AND ma_gd = 4", "1=1", "so_luong", "stt_rec_pxa", "ln_pxa", "so_ct_pxa", "b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "b.stt_rec_pd1 as stt_rec_pd1, b.ln_pd1 as ln_pd1, b.so_ct_pd1 as so_ct_pd1, b.so_luong_pd1 as so_luong_pd1, b.ma_vv as ma_vv_ct, b.ma_kho as ma_kho_ct, c.ma_version as ma_version_vt, d.ten_vv as ten_vv_ct, b.po_khsx, b.dau_tuan ", "LEFT JOIN ct84 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN dmvv d ON b.ma_vv = d.ma_vv");

            // ImportItemsPXA runs only when dsImp is non-null, and it reads the views from the
            // fields set here.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsPXA();
            }
        }

        /// <summary>
        /// Follows the same delete-then-fill procedure as ImportItemsREW. Rows link back through
        /// stt_rec_pxa, ln_pxa and so_ct_pxa, the pd1 references, po_khsx and dau_tuan are carried
        /// over, and ln steps by 2.
        /// </summary>
        private void ImportItemsPXA()
        {
            //Xoa tat ca cac dong cu
            try
            {
                // Existing detail rows are deleted first, and any error is alerted without
                // stopping the import.
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv.Delete();
                }
            }
            catch (Exception ex)
            {
                FA.Global.Msg.Alert(ex.Message, "Has an error!");
            }

            dvImp.RowFilter = "1=1";

            //Fill cac dong moi
            int so_ln = Int16.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (FA.Global.Public.Get_Int(dvImp[i]["tag"]) == 0)//Neu khong duoc chon
                    continue;

                string stt_rec = FA.Global.Public.Get_String(dvImp[i]["stt_rec"]);
                string so_ct = FA.Global.Public.Get_String(dvImp[i]["so_ct"]);
                // Numbering works as in the REW import but with a step of 2. Two rows get -32768
                // and -32766, and the next header then starts at -32766 + 8 = -32758.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    so_ln = FA.Global.Public.Get_Int(
                        voucherlib.voucherlib.ListDataTables[1].Compute(
                            "MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;


                dvImp1.RowFilter = "stt_rec = '" + stt_rec + "'";

                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (FA.Global.Public.Get_Int(dvImp1[j]["tag"]) == 0)//Neu khong duoc chon
                        continue;

                    #region Gan gia tri
                    DataRow drN = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    drN["stt_rec"] = voucherlib.voucherlib.curVoucherID; //phieu xuat chuyen phan xuong tp
                    drN["ln"] = so_ln;
                    drN["stt_rec_pxa"] = dvImp1[j]["stt_rec"];
                    drN["ln_pxa"] = dvImp1[j]["ln"];
                    drN["so_ct_pxa"] = dvImp1[j]["so_ct"];
                    // po_khsx, dau_tuan and the pd1 references come from the ct84 join requested
                    // in RetrieveItemsFromPXA.
                    drN["po_khsx"] = dvImp1[j]["po_khsx"];
                    drN["dau_tuan"] = dvImp1[j]["dau_tuan"];
                    drN["stt_rec_pd1"] = dvImp1[j]["stt_rec_pd1"];
                    drN["ln_pd1"] = dvImp1[j]["ln_pd1"];
                    drN["so_ct_pd1"] = dvImp1[j]["so_ct_pd1"];
                    // The source's so_luong_pd1 fills both sl_pd1_0 here and so_luong_pd1 further
                    // down.
                    drN["sl_pd1_0"] = dvImp1[j]["so_luong_pd1"];
                    string ma_vt = FA.Global.Public.Get_String(dvImp1[j]["ma_vt"]);
                    drN["ma_vt"] = ma_vt;
                    drN["ten_vt"] = dvImp1[j]["ten_vt"];
                    drN["ma_vt1"] = ma_vt;
                    drN["dvt"] = dvImp1[j]["dvt"];
                    drN["ma_version"] = dvImp1[j]["ma_version_vt"];

                    // Here the warehouse is the source line's own ma_kho (alias ma_kho_ct), not
                    // the item master's as in the REW import.
                    string ma_kho = FA.Global.Public.Get_String(dvImp1[j]["ma_kho_ct"]);
                    drN["ma_kho"] = ma_kho;
                    drN["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);

                    string ma_vv = FA.Global.Public.Get_String(dvImp1[j]["ma_vv_ct"]);
                    drN["ma_vv"] = ma_vv;
                    drN["ten_vv"] = FA.Global.Public.Get_String(dvImp1[j]["ten_vv_ct"]);
                    // The quantity goes to so_luong and sl_xuat_kho; this import sets no
                    // so_luong_rew.
                    decimal so_luong = FA.Global.Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    drN["so_luong"] = so_luong;
                    drN["sl_xuat_kho"] = so_luong;
                    drN["so_luong_pd1"] = dvImp1[j]["so_luong_pd1"];


                    if (FA.Global.Public.Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2)
                        drN["app_yn_i"] = 1;

                    // A row is added only when its quantity is non-zero, and ln then advances by
                    // 2.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(drN);
                        so_ln += 2;
                    }
                    #endregion
                }
            }
            // Totals are recomputed once all ticked lines are processed.
            UpdateTotal();
        }
        #endregion
        #region "Retrieve_Items_From_PND" 
        /// <summary>
        /// Lay chi tiet thanh pham
        /// </summary>
        public void RetrieveItemsFromPND()
        {
            // The same mode guard as the other imports.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            // The PND import applies only to transaction 5.
            if (ma_gd != 5)
            {
                FA.Global.Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n");
                return;
            }

            // This method uses the same SysID and Gridid as the PXA import; only the source tables
            // and conditions below differ.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "IRTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23DXV";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            // The header's unit code, with its quotes doubled, limits the ph74 headers to the
            // voucher's own unit.
            string ma_dvcs = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]).Replace("'", "''");
            // The sources are ph74/ct74 headers with status IN ('1','2'), the same unit and ma_gd
            // = 10, and the target condition is ma_gd = 5. The ct74 join supplies the pd1
            // references, ma_vv and ma_kho, but not so_luong_pd1, po_khsx or dau_tuan, so
            // ImportItemsPND does not read those.
            Processlib.ProcessData.GetDataFromPrevious(1, "ph74", "ct74", "status IN ('1','2') AND ma_dvcs  = '" + ma_dvcs + "' AND  ma_gd = 10", " 1 = 1", "so_luong", "phdxnvl", "ctdxnvl", "status <> '0' AND ma_gd = 5", "1=1", "so_luong", "stt_rec_pnd", "ln_pnd", "so_ct_pnd", "b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "b.stt_rec_pd1 as stt_rec_pd1, b.ln_pd1 as ln_pd1, b.so_ct_pd1 as so_ct_pd1, b.ma_vv as ma_vv_ct, b.ma_kho as ma_kho_ct, c.ma_version as ma_version_vt, d.ten_vv as ten_vv_ct", "LEFT JOIN ct74 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN dmvv d ON b.ma_vv = d.ma_vv");

            // The import runs only when dsImp is non-null.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsPND();
            }
        }

        /// <summary>
        /// Follows the same delete-then-fill procedure, linking rows through stt_rec_pnd, ln_pnd
        /// and so_ct_pnd. It differs in that each selected header also overwrites the voucher's
        /// customer, and only so_luong receives the quantity.
        /// </summary>
        private void ImportItemsPND()
        {
            //Xoa tat ca cac dong cu
            try
            {
                // The current detail rows are deleted first, and any error is only alerted.
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv.Delete();
                }
            }
            catch (Exception ex)
            {
                FA.Global.Msg.Alert(ex.Message, "Has an error!");
            }

            dvImp.RowFilter = "1=1";

            //Fill cac dong moi
            int so_ln = Int16.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (FA.Global.Public.Get_Int(dvImp[i]["tag"]) == 0)//Neu khong duoc chon
                    continue;

                string stt_rec = FA.Global.Public.Get_String(dvImp[i]["stt_rec"]);
                string so_ct = FA.Global.Public.Get_String(dvImp[i]["so_ct"]);
                // The customer code and name of each selected header are read here and written
                // below.
                string ma_kh = FA.Global.Public.Get_String(dvImp[i]["ma_kh"]);
                string ten_kh = FA.Global.Public.Get_String(dvImp[i]["ten_kh"]);
                // Each chained assignment sets the form's text box and then stores the same value
                // in the header row drvPh. When several headers are selected, the last one
                // processed wins.
                voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_kh.Value = ma_kh;
                voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtTen_kh.Value = ten_kh;
                // The ln numbering is the same as in the PXA import: start at -32768, step by 2,
                // and restart at MAX(ln) + 8 for each header.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    so_ln = FA.Global.Public.Get_Int(
                        voucherlib.voucherlib.ListDataTables[1].Compute(
                            "MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;


                dvImp1.RowFilter = "stt_rec = '" + stt_rec + "'";

                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (FA.Global.Public.Get_Int(dvImp1[j]["tag"]) == 0)//Neu khong duoc chon
                        continue;

                    #region Gan gia tri
                    DataRow drN = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    drN["stt_rec"] = voucherlib.voucherlib.curVoucherID; //phieu xuat chuyen phan xuong tp
                    drN["ln"] = so_ln;
                    // Back-references to the PND line and to its pd1 line, both taken from the
                    // ct74 join.
                    drN["stt_rec_pnd"] = dvImp1[j]["stt_rec"];
                    drN["ln_pnd"] = dvImp1[j]["ln"];
                    drN["so_ct_pnd"] = dvImp1[j]["so_ct"];
                    drN["stt_rec_pd1"] = dvImp1[j]["stt_rec_pd1"];
                    drN["ln_pd1"] = dvImp1[j]["ln_pd1"];
                    drN["so_ct_pd1"] = dvImp1[j]["so_ct_pd1"];
                    //chi tiet
                    string ma_vt = FA.Global.Public.Get_String(dvImp1[j]["ma_vt"]);
                    drN["ma_vt"] = ma_vt;
                    drN["ten_vt"] = dvImp1[j]["ten_vt"];
                    drN["ma_vt1"] = ma_vt;
                    drN["dvt"] = dvImp1[j]["dvt"];
                    drN["ma_version"] = dvImp1[j]["ma_version_vt"];

                    // The warehouse is the source line's ma_kho_ct, and ton13 is computed for it.
                    string ma_kho = FA.Global.Public.Get_String(dvImp1[j]["ma_kho_ct"]);
                    drN["ma_kho"] = ma_kho;
                    drN["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);

                    string ma_vv = FA.Global.Public.Get_String(dvImp1[j]["ma_vv_ct"]);
                    drN["ma_vv"] = ma_vv;
                    drN["ten_vv"] = FA.Global.Public.Get_String(dvImp1[j]["ten_vv_ct"]);
                    // Only so_luong receives the quantity; sl_xuat_kho is not set in this import.
                    decimal so_luong = FA.Global.Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    drN["so_luong"] = so_luong;

                    if (FA.Global.Public.Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2)
                        drN["app_yn_i"] = 1;

                    // Zero-quantity rows are dropped, and ln advances by 2 only for added rows.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(drN);
                        so_ln += 2;
                    }
                    #endregion
                }
            }
            // Totals are recomputed after the import.
            UpdateTotal();
        }
        #endregion
        #region "Retrieve_Items_From_PXB" 
        /// <summary>
        /// Lay chi tiet thanh pham
        /// </summary>
        public void RetrieveItemsFromPXB()
        {
            // The same mode guard as the other imports.
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E')
                return;

            int ma_gd = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            // The PXB import also applies to transaction 4, so both the PXA and PXB imports accept
            // the same header code.
            if (ma_gd != 4)
            {
                FA.Global.Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này! \n");
                return;
            }

            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "IRTranPXA";
            Processlib.ProcessData.Gridid = "ctqtqc23DXV";
            Processlib.ProcessData.MultiSelect = true;
            Processlib.ProcessData.AutoSelectCt = true;
            Processlib.ProcessData.DfDFrom = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = FA.Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfMa_kh = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = true;
            // The header's unit code, with its quotes doubled, restricts the ph85 headers.
            string ma_dvcs = FA.Global.Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]).Replace("'", "''");
            // The sources are ph85/ct85 headers with status <> '0' and the same unit. The detail
            // condition stt_rec_pd1 <> '' AND stt_rec_pxb2 = '' keeps only lines that carry a pd1
            // reference and have an empty stt_rec_pxb2, and the target condition is ma_gd = 4.
            Processlib.ProcessData.GetDataFromPrevious(1, "ph85", "ct85", "status <> '0' AND ma_dvcs  = '" + ma_dvcs + "'", " stt_rec_pd1 <> '' AND stt_rec_pxb2 = ''", "so_luong", "phdxnvl", "ctdxnvl", "status <> '0' AND ma_gd = 4", "1=1", "so_luong", "stt_rec_pxb", "ln_pxb", "so_ct_pxb", "b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "b.stt_rec_pd1 as stt_rec_pd1, b.ln_pd1 as ln_pd1, b.so_ct_pd1 as so_ct_pd1, b.ma_vv as ma_vv_ct, b.ma_kho as ma_kho_ct, c.ma_version as ma_version_vt, d.ten_vv as ten_vv_ct", "LEFT JOIN ct85 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN dmvv d ON b.ma_vv = d.ma_vv");

            // The import runs only when dsImp is non-null.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsPXB();
            }
        }

        /// <summary>
        /// Follows the same delete-then-fill procedure, linking rows through stt_rec_pxb, ln_pxb
        /// and so_ct_pxb. The pd1 quantities are not taken from the source but are looked up in
        /// ct87 and ct87sp for each row.
        /// </summary>
        private void ImportItemsPXB()
        {
            //Xoa tat ca cac dong cu
            try
            {
                // The current detail rows are deleted first, and any error is only alerted.
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv.Delete();
                }
            }
            catch (Exception ex)
            {
                FA.Global.Msg.Alert(ex.Message, "Has an error!");
            }

            dvImp.RowFilter = "1=1";

            //Fill cac dong moi
            int so_ln = Int16.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (FA.Global.Public.Get_Int(dvImp[i]["tag"]) == 0)//Neu khong duoc chon
                    continue;

                string stt_rec = FA.Global.Public.Get_String(dvImp[i]["stt_rec"]);
                string so_ct = FA.Global.Public.Get_String(dvImp[i]["so_ct"]);
                // The ln numbering is the same as in the PXA import: start at -32768, step by 2,
                // and restart at MAX(ln) + 8 for each header.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    so_ln = FA.Global.Public.Get_Int(
                        voucherlib.voucherlib.ListDataTables[1].Compute(
                            "MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;


                dvImp1.RowFilter = "stt_rec = '" + stt_rec + "'";

                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (FA.Global.Public.Get_Int(dvImp1[j]["tag"]) == 0)//Neu khong duoc chon
                        continue;

                    #region Gan gia tri
                    DataRow drN = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    drN["stt_rec"] = voucherlib.voucherlib.curVoucherID; //phieu xuat chuyen phan xuong tp
                    drN["ln"] = so_ln;
                    drN["stt_rec_pxb"] = dvImp1[j]["stt_rec"];
                    drN["ln_pxb"] = dvImp1[j]["ln"];
                    drN["so_ct_pxb"] = dvImp1[j]["so_ct"];
                    drN["stt_rec_pd1"] = dvImp1[j]["stt_rec_pd1"];
                    drN["ln_pd1"] = dvImp1[j]["ln_pd1"];
                    drN["so_ct_pd1"] = dvImp1[j]["so_ct_pd1"];
                    //chi tiet
                    string stt_rec_pd1 = FA.Global.Public.Get_String(dvImp1[j]["stt_rec_pd1"]).Replace("'", "''");
                    // Looks up the ct87 line that matches the source's pd1 reference by stt_rec
                    // (quotes doubled) and by ln (inserted as is). The lookup runs for every
                    // ticked detail row, including rows later dropped for zero quantity.
                    DataRow drTmp = FA.Global.Sql.GetRow(FA.Global.Public.cn, "ct87", "stt_rec = '"+stt_rec_pd1+"' AND ln = "+dvImp1[j]["ln_pd1"]+"");
                    // When a ct87 line is found, sl_pd1_0 takes its so_luong. so_luong_pd1 takes
                    // so_luong from the ct87sp row with the same stt_rec and an ln equal to that
                    // line's ln_item. With no match, both columns keep their defaults.
                    if (drTmp != null)
                    {
                        drN["sl_pd1_0"] = FA.Global.Public.Get_Decimal(drTmp["so_luong"]);
                        drN["so_luong_pd1"] = FA.Global.Public.Get_Decimal(FA.Global.Sql.GetValue(FA.Global.Public.cn, "ct87sp", "so_luong", "stt_rec = '" + stt_rec_pd1 + "' AND ln = " + drTmp["ln_item"] + ""));
                    }
                    string ma_vt = FA.Global.Public.Get_String(dvImp1[j]["ma_vt"]);
                    drN["ma_vt"] = ma_vt;
                    drN["ten_vt"] = dvImp1[j]["ten_vt"];
                    drN["ma_vt1"] = ma_vt;
                    drN["dvt"] = dvImp1[j]["dvt"];
                    drN["ma_version"] = dvImp1[j]["ma_version_vt"];

                    // The warehouse comes from the source line's ma_kho_ct, as in the PXA import.
                    string ma_kho = FA.Global.Public.Get_String(dvImp1[j]["ma_kho_ct"]);
                    drN["ma_kho"] = ma_kho;
                    drN["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);

                    string ma_vv = FA.Global.Public.Get_String(dvImp1[j]["ma_vv_ct"]);
                    drN["ma_vv"] = ma_vv;
                    drN["ten_vv"] = FA.Global.Public.Get_String(dvImp1[j]["ten_vv_ct"]);
                    // The quantity goes to so_luong and sl_xuat_kho.
                    decimal so_luong = FA.Global.Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    drN["so_luong"] = so_luong;
                    drN["sl_xuat_kho"] = so_luong;


                    if (FA.Global.Public.Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2)
                        drN["app_yn_i"] = 1;

                    // Zero-quantity rows are dropped, and ln advances by 2 only for added rows.
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(drN);
                        so_ln += 2;
                    }
                    #endregion
                }
            }
            // Totals are recomputed after the import.
            UpdateTotal();
        }
        #endregion
        
        #endregion
    }
}
