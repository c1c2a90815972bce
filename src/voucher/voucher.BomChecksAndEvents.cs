/*
 * Builds and maintains the component lines in ListDataViews[2] and ListDataTables[2] for the
 * current voucher, and handles several field and combo events on the voucher form. CreateBom
 * replaces a product line's components with those of an active dmbom4 structure. Validate_So_luong
 * rescales those components when the product quantity changes. Every query is built by string
 * concatenation, with values passed through SqlText. The handlers read shared state from
 * voucherlib.voucherlib (drvPh, curVoucherID, M_MODE, FinishedLoad) and skip their work in some
 * modes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using Global = FA.Global;

namespace voucher
{
	public partial class voucher : FA.Form.Control.FAForm
	{

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal;
        /// Convert.ToString turns null or DBNull into an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// True when some ct84 line points back to the current voucher through stt_rec_dxv and its
        /// ph84 header has a status other than '0'. The left join leaves status NULL for a missing
        /// header, so such lines fail the filter.
        /// </summary>
        private bool KiemTraPXA()
        {
            string _sql = "SELECT 1 FROM ct84 a left join ph84 b on a.stt_rec = b.stt_rec WHERE a.stt_rec_dxv = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' and b.status <> '0' LIMIT 1";
            return FA.Global.Public.Get_Bool(FA.Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, _sql));
        }
        /// <summary>
        /// Same test as KiemTraPXA, run against cthkg and phhkg.
        /// </summary>
        private bool KiemTraHKG()
        {
            string _sql = "SELECT 1 FROM cthkg a left join phhkg b on a.stt_rec = b.stt_rec WHERE a.stt_rec_dxv = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' and b.status <> '0' LIMIT 1";
            return FA.Global.Public.Get_Bool(FA.Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, _sql));
        }
        /// <summary>
        /// Same test as KiemTraPXA, run against ct85 and ph85.
        /// </summary>
        private bool KiemTraPXB()
        {
            string _sql = "SELECT 1 FROM ct85 a left join ph85 b on a.stt_rec = b.stt_rec WHERE a.stt_rec_dxv = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "' and b.status <> '0' LIMIT 1";
            return FA.Global.Public.Get_Bool(FA.Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, _sql));
        }

        #region Xử lý các mã cấu trúc

        /// <summary>
        /// Replaces the components of product line drv with the active (status '1') rows of
        /// structure _ma_cau_truc. Old rows are matched by ln_item equal to drv's ln. New rows get
        /// ln values 8 apart. Nothing happens when the code is empty.
        /// </summary>
        private void CreateBom(string _ma_cau_truc, DataRow drv)
        {
            decimal _so_luong_pd1 = Global.Public.Get_Decimal(drv["so_luong_pd1"]);
            DateTime _ngay_ct = Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            if (_ma_cau_truc != string.Empty)
            {
                PELDERIX.Data.DataTier dmbom4 = new PELDERIX.Data.Table("dmbom4");
                dmbom4.Where = string.Format("status = '1' and ma_cau_truc = '{0}'", SqlText(_ma_cau_truc));
                dmbom4.Order = " ma_cau_truc, ma_vt_item";
                DataTable dt4 = dmbom4.ReadData();
                // Xóa cấu trúc trc đó ở mã sp đó
                try
                {
                    // Deleting while iterating the view can throw once the view shrinks; the error
                    // is shown and no new components are added next to the old ones.
                    foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[2])
                        if (Global.Public.Get_String(drv["ln"]) == Global.Public.Get_String(drv1["ln_item"]))
                            drv1.Delete();
                }
                catch (Exception ex) { Global.Msg.Alert(ex.Message); return; }

                // When the component view is empty, numbering starts at Int16.MinValue (-32768),
                // giving -32768, -32760 and so on.
                int ln = Int16.MinValue;
                if (voucherlib.voucherlib.ListDataViews[2].Count != 0)
                    ln = Global.Public.Get_Int(voucherlib.voucherlib.ListDataTables[2].Compute("MAX(ln)", "stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "'")) + 8;
                if (dt4 != null && dt4.Rows.Count > 0)
                {
                    foreach (DataRow row4 in dt4.Rows)
                    {
                        DataRow newrow = voucherlib.voucherlib.ListDataTables[2].NewRow();
                        newrow["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                        newrow["ln"] = ln;

                        string ma_vt = Global.Public.Get_String(row4["ma_vt"]);
                        string ma_sp = Global.Public.Get_String(drv["ma_vt"]);
                        string ma_vt1 = Global.Public.Get_String(row4["ma_vt_item"]);
                        string dvt = Global.Public.Get_String(row4["dvt"]);
                        decimal he_so = Global.Public.Get_Decimal(row4["he_so"]);
                        decimal so_luong = Global.Public.Get_Decimal(row4["so_luong"]);
                        decimal so_luong_hao_hut = Global.Public.Get_Decimal(row4["so_luong_hao_hut"]);
                        decimal sl_sp = Global.Public.Get_Decimal(row4["sl_sp"]);
                        newrow.BeginEdit();
                        newrow["ma_vt"] = ma_vt;
                        newrow["ma_vt1"] = ma_vt1;
                        newrow["ma_vv"] = _ma_cau_truc;
                        // ten_vt and ma_version are filled only when dmvt has a row for ma_vt. The
                        // names ten_vt1 and ten_vv are always written, even when their lookups
                        // find nothing.
                        DataRow rowmavt = Global.Sql.GetRow(FA.Global.Public.cn, "dmvt", "ma_vt = '" + SqlText(ma_vt) + "'");
                        string ten_vt1 = Global.Public.Get_String(Global.Sql.GetValue(FA.Global.Public.cn, "dmvt", "ten_vt", "ma_vt = '" + SqlText(ma_vt1) + "'"));
                        string ten_vv = Global.Public.Get_String(Global.Sql.GetValue(FA.Global.Public.cn, "dmvv", "ten_vv", "ma_vv = '" + SqlText(_ma_cau_truc) + "'"));
                        if (rowmavt != null)
                        {
                            newrow["ten_vt"] = Global.Public.Get_String(rowmavt["ten_vt"]);
                            newrow["ma_version"] = Global.Public.Get_String(rowmavt["ma_version"]);
                        }
                        newrow["ten_vt1"] = ten_vt1;
                        newrow["ten_vv"] = ten_vv;
                        newrow["dvt"] = dvt;
                        newrow["he_so"] = he_so;
                        // ln_item ties the component to the product line's ln. The deletion step
                        // above and the filter in Validate_So_luong both match on it.
                        newrow["ln_item"] = drv["ln"];

                        //tính so luong
                        decimal _sl_vt = 0;
                        if (sl_sp != 0)
                        {
                            // Scales the structure's quantity plus its loss allowance by the
                            // product quantity. With so_luong_pd1 100, so_luong 2,
                            // so_luong_hao_hut 0.5 and sl_sp 10, the result is 100 × 2.5 / 10 =
                            // 25. A zero sl_sp leaves the quantity at 0.
                            _sl_vt = ((_so_luong_pd1 * (so_luong + so_luong_hao_hut)) / sl_sp);
                        }
                        newrow["so_luong"] = _sl_vt;
                        // Joins the codes of warehouses with ng_yn = 0 into one comma-separated
                        // string, which Get_Ton13 takes together with the component code.
                        string sql = "select string_agg(ma_kho,',') from dmkho where ng_yn = 0";
                        string _ma_kho = Global.Public.Get_String(Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, sql));
                        newrow["ton13"] = solib.Stock.Get_Ton13(_ma_kho, ma_vt);
                        newrow.EndEdit();
                        voucherlib.voucherlib.ListDataTables[2].Rows.Add(newrow);
                        ln += 8;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the new product quantity to the grid row, then recomputes each component linked
        /// to that line by ln_item and ma_vt_item. It works from dmbom and dmbom1 for the structure
        /// valid on the voucher date, calls UpdateTotal, and returns the quantity unchanged.
        /// </summary>
        private decimal Validate_So_luong(DataRowView _curGridRow, string _ma_sp, decimal _so_luong)
        {
            _curGridRow["so_luong"] = _so_luong;
            int _ln = Global.Public.Get_Int(_curGridRow["ln"]);
            voucherlib.voucherlib.ListDataViews[2].RowFilter = "stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "'" + " AND ln_item = " + _ln + " AND ma_vt_item = '" + SqlText(_ma_sp) + "'";
            foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[2])
            {
                drv.BeginEdit();
                string _sql = "";
                // Picks a structure code for the product whose ngay_hl1..ngay_hl2 range contains
                // the voucher date.
                string _sql1 = "SELECT ma_cau_truc FROM dmbom WHERE ma_sp = '" + SqlText(_ma_sp) + "' AND ('" + Global.Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]) + "'::date between ngay_hl1 AND ngay_hl2) limit 1";
                string _ma_cau_truc = Global.Public.Get_String(FA.Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, _sql1));
                _sql1 = "SELECT (so_luong) from dmbom1 WHERE ma_cau_truc = '" + SqlText(_ma_cau_truc) + "' and ma_vt = '" + SqlText(Global.Public.Get_String(drv["ma_vt"])) + "'";
                _sql = "SELECT sl_sp FROM dmbom WHERE ma_cau_truc = '" + SqlText(_ma_cau_truc) + "' AND ma_sp = '" + SqlText(_ma_sp) + "' AND ('" + Global.Public.Convert_to_en_US(voucherlib.voucherlib.drvPh["ngay_ct"]) + "'::date between ngay_hl1 AND ngay_hl2) limit 1";
                decimal _dm_sl = Global.Public.Get_Decimal(FA.Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, _sql1));
                decimal _dm_slsp = Global.Public.Get_Decimal(FA.Global.Sql.SQLExecuteScalar(FA.Global.Public.cn, _sql));
                // With _so_luong 10, _dm_sl 3 and _dm_slsp 2, the component gets 10 × 3 / 2 = 15.
                // When _dm_slsp is 0, it gets 10 × 3 = 30.
                drv["so_luong"] = _so_luong * (_dm_slsp != 0 ? _dm_sl / _dm_slsp : _dm_sl);
                drv.EndEdit();
            }
            UpdateTotal();
            voucherlib.voucherlib.ListDataViews[2].RowFilter = "stt_rec = '" + SqlText(voucherlib.voucherlib.curVoucherID) + "'";
            return _so_luong;
        }
        #endregion
        #region Sự kiện FORM

        private void tabpagePh_page0_Click(object sender, EventArgs e)
        {

        }
        private void txtma_phan_xuong_Validated(object sender, EventArgs e)
        {
            // Does nothing until the form has finished loading.
            if (!voucherlib.voucherlib.FinishedLoad) return;
            string ma_phan_xuong = FA.Global.Public.Get_String(txtma_phan_xuong.Value);
            string ma_phan_xuong_old = FA.Global.Public.Get_String(txtma_phan_xuong.OldValue);
            int ma_gd = Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            // A lookup runs only when the workshop code changed or is empty.
            if (string.Compare(ma_phan_xuong, ma_phan_xuong_old) != 0 || ma_phan_xuong == string.Empty)
            {
                // Transaction types 10, 11 and 12 limit the dmbp lookup to ma_bp = '06'; other
                // types limit it to bp_me_yn = 1.
                if (ma_gd == 10 || ma_gd == 11 || ma_gd == 12)
                {
                    FA.Form.LookUpLib _LookUpLib = new FA.Form.LookUpLib(ma_phan_xuong, true, true, "ma_bp = '06'", "dmbp");
                    if (_LookUpLib.drvReturn != null)
                    {
                        ma_phan_xuong = FA.Global.Public.Get_String(_LookUpLib.drvReturn["ma_bp"]);
                        string _ten_phan_xuong = FA.Global.Public.Get_String(_LookUpLib.drvReturn["ten_bp"]);
                        // The chained assignment sets the text box Value first and then stores the
                        // same code in the header row. If the lookup returns nothing, both keep
                        // their earlier values.
                        voucherlib.voucherlib.drvPh["ma_phan_xuong"] = (((voucher)voucherlib.voucherlib.frmVoucher).txtma_phan_xuong).Value = ma_phan_xuong;
                        ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_phan_xuong.Value = _ten_phan_xuong;
                    }
                }
                else
                {
                    FA.Form.LookUpLib _LookUpLib = new FA.Form.LookUpLib(ma_phan_xuong, true, true, "bp_me_yn = 1", "dmbp");
                    if (_LookUpLib.drvReturn != null)
                    {
                        ma_phan_xuong = FA.Global.Public.Get_String(_LookUpLib.drvReturn["ma_bp"]);
                        string _ten_phan_xuong = FA.Global.Public.Get_String(_LookUpLib.drvReturn["ten_bp"]);
                        voucherlib.voucherlib.drvPh["ma_phan_xuong"] = (((voucher)voucherlib.voucherlib.frmVoucher).txtma_phan_xuong).Value = ma_phan_xuong;
                        ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_phan_xuong.Value = _ten_phan_xuong;
                    }
                }
            }
        }


        /// <summary>
        /// Attaches a two-row map (ids 0 and 1, each with a display name) to the given grid column.
        /// The grid stores the id and shows the name.
        /// </summary>
        private static void initgridcombo(FA.Form.Control.FAGrid grid, string column)
        {
            DataTable dtEcn = new DataTable("ecn");
            dtEcn.Columns.Add("id", typeof(System.Int16));
            dtEcn.Columns.Add("name", typeof(System.String));
            dtEcn.Rows.Add(new object[] { "0", "Hủy" });
            dtEcn.Rows.Add(new object[] { "1", "Tận dụng" });

            // map the column with the DataTable
            grid.Cols[column].DataMap = new C1.Win.C1FlexGrid.MultiColumnDictionary(dtEcn, "id", new string[] { "name" }, 0);
        }
        private void txtEcn_yn_Validated(object sender, EventArgs e)
        {
            // Skipped in mode 'U'.
            if (voucherlib.voucherlib.M_MODE == 'U') return;
            int _ecn_yn = Global.Public.Get_Int(txtEcn_yn.Value);
            int _ecn_yn_old = Global.Public.Get_Int(txtEcn_yn.OldValue);
            // When the flag changed, copies the header's ecn_yn (not the text box value) onto
            // every row visible in the component view.
            if (_ecn_yn != _ecn_yn_old)
            {
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[2])
                {
                    drv["ecn_yn"] = Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ecn_yn"]);
                }
            }
        }

        #endregion

        private void cboAction_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignores combo changes in mode 'U'.
            if (voucherlib.voucherlib.M_MODE == 'U')
                return;
            SelectAction();
        }
        /// <summary>
        /// Only in mode 'A', locks the app_yn_i column of the first detail grid. Index 2 sets
        /// app_yn_i to 1 on every row of ListDataViews[1], index 1 sets it to 0, and any other
        /// index leaves the values unchanged. Any exception is swallowed.
        /// </summary>
        private void SelectAction()
        {
            int _action = ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedIndex;
            if (voucherlib.voucherlib.M_MODE == 'A')
            {
                try
                {
                    voucherlib.voucherlib.ListGridDetails[0].Cols["app_yn_i"].AllowEditing = false;
                    if (_action == 2)
                    {
                        foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                        {
                            drv["app_yn_i"] = 1;
                        }
                    }
                    else if (_action == 1)
                    {
                        foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                        {
                            drv["app_yn_i"] = 0;
                        }
                    }
                }
                catch { }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

	}
}
