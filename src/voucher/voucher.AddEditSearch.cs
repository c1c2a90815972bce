/*
 * Binds the voucher form and its two detail grids to the shared data views held in
 * voucherlib.voucherlib, then reacts to grid clicks and edit-mode switches. View 0 feeds the
 * header text boxes, view 1 the detail grid and view 2 the product grid. Selecting a detail row
 * filters view 2 down to that row's products, and a substitute-item button copies item data into
 * view 1. The rights check sets which controls can be edited, and Edit refuses vouchers that three
 * checks flag. All state lives in static voucherlib members, so each method acts on whatever
 * voucher is current there.
 */
using System;
using System.Windows.Forms;
using System.Data;
using voucherlib;
using Npgsql;
using C1.Win.C1FlexGrid;
using FA.Global;
using FA.Form.Control;
using solib;

namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Binds every control whose name starts with "txt" to the header view, then binds each
        /// detail grid to its view before applying the column layout stored for the current voucher
        /// type (Ma_Ct) under the keys "ctdxnvl" and "ctdxnvl2".
        /// </summary>
        public void SetDBindings()
        {
            FA.Form.DBindings.Set("txt", voucherlib.voucherlib.frmVoucher, voucherlib.voucherlib.ListDataViews[0]);

            //Detail grid
            voucherlib.voucherlib.ListGridDetails[0].SetDataBinding(voucherlib.voucherlib.ListDataViews[1], null, false);
            voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ctdxnvl", voucherlib.voucherlib.ListGridDetails[0]);

            //Detail product
            voucherlib.voucherlib.ListGridDetails[1].SetDataBinding(voucherlib.voucherlib.ListDataViews[2], null, false);
            voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ctdxnvl2", voucherlib.voucherlib.ListGridDetails[1]);

        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, turning O'Neil
        /// into O''Neil; null comes back as null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Handles a button click inside a detail grid cell by reading the clicked row's fields
        /// first and then dispatching on the lower-cased column name, so the name match ignores
        /// case; only the "thay_the_vt" column has an action.
        /// </summary>
        private void GridCtTT_CellButtonClick(object sender, RowColEventArgs e)
        {
            #region
            FAGrid gr = sender as FAGrid;
            DataRowView dr = (DataRowView)gr.Rows[e.Row].DataSource;
            int ln = Public.Get_Int(dr["ln"]);
            int ln_item = Public.Get_Int(dr["ln_item"]);
            string ma_vt = Public.Get_String(dr["ma_vt"]);
            string ten_vt = Public.Get_String(dr["ten_vt"]);
            decimal so_luong = Public.Get_Decimal(dr["so_luong"]);
            decimal ton13 = Public.Get_Decimal(dr["ton13"]);
            #endregion

            string col2 = gr.Cols[e.Col].Name.ToLower();
            switch (col2)
            {
                case "thay_the_vt":
                    {
                        DialogResult d = MessageBox.Show("Bạn có muốn sử dụng vật tư thay thế không ?", "Thông báo", MessageBoxButtons.YesNo);
                        if (d == DialogResult.Yes)
                        {
                            #region
                            // Narrows the detail view to this voucher's rows whose ln equals the
                            // clicked row's ln_item. The earlier filter is put back afterwards.
                            string filter = voucherlib.voucherlib.ListDataViews[1].RowFilter;
                            // ln_item is compared as a quoted literal, so a value of 3 yields ln =
                            // '3'.
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' AND ln = '" + ln_item + "'";
                            foreach (DataRowView row in voucherlib.voucherlib.ListDataViews[1])
                            {
                                // Each matching row gets the clicked row's item code, name,
                                // quantity and stock, with the quantity also written to
                                // sl_xuat_kho so the issued amount follows the substitute.
                                row.BeginEdit();
                                row["ma_vt"] = ma_vt;
                                row["ten_vt"] = ten_vt;
                                row["so_luong"] = so_luong;
                                row["sl_xuat_kho"] = so_luong;
                                row["ton13"] = ton13;
                                // Unit and warehouse come from the dmvt item catalogue; if the
                                // item is not found there, these fields keep their earlier values.
                                DataRow drvt = Sql.GetRow(Public.cn, "dmvt", string.Format("ma_vt = '{0}'", SqlQuote(ma_vt)));
                                if (drvt != null)
                                {
                                    row["dvt"] = Public.Get_String(drvt["dvt"]);
                                    row["ma_kho"] = Public.Get_String(drvt["ma_kho"]);
                                    // The conversion factor is looked up in dmqddvt by item and
                                    // the catalogue unit together.
                                    row["he_so"] = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", string.Format("ma_vt = '{0}' AND dvt = '{1}'", SqlQuote(ma_vt), SqlQuote(Public.Get_String(drvt["dvt"])))));
                                }
                                row.EndEdit();
                            }
                            // Restoring the saved filter puts the grid back to the rows it showed
                            // before the substitution.
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = filter;
                            #endregion  
                        }
                        // Totals are recomputed whether or not the user confirmed the
                        // substitution.
                        UpdateTotal();
                    }
                    break;
            }
        }
        /// <summary>
        /// Keeps the product grid in step with the detail grid: view 2 shows only the current
        /// voucher's products whose ln_item matches the selected detail row's ln.
        /// </summary>
        private void GridCt_Click(object sender, EventArgs e)
        {
            #region
            if (voucherlib.voucherlib.ListGridDetails[0].RowSel > 0)
            {
                int ln = Public.Get_Int(voucherlib.voucherlib.ListGridDetails[0].Rows[voucherlib.voucherlib.ListGridDetails[0].RowSel]["ln"]);
                voucherlib.voucherlib.ListDataViews[2].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' AND ln_item = " + ln;
            }
            else
            {
                // With no detail row selected, the always-false filter "1=0" empties the product
                // grid rather than leaving another row's products in view.
                voucherlib.voucherlib.ListDataViews[2].RowFilter = "1=0";
            }
            #endregion
        }
        /// <summary>
        /// Rescales component quantities in the detail view for one ph87 record when its quantity
        /// changes to so_luong_pd1.
        /// </summary>
        private void UpdateAmountComponent(decimal so_luong_pd1, string stt_rec_pd1)
        {
            #region
            // lay so luong pd1
            string sql = "Select so_luong from ph87 where stt_rec = '" + SqlQuote(stt_rec_pd1) + "'";
            decimal m_so_luong_2 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, sql));
            // Without a header quantity there is nothing to rescale by, so the rows are left as
            // they are.
            if (m_so_luong_2 == 0) return;

            // Update so_luong
            decimal so_luong, so_luong0;
            // Only rows that pass view 1's current RowFilter are visited, and among those only the
            // ones whose stt_rec_pd1 text equals the argument are changed.
            foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
            {
                if (dr["stt_rec_pd1"].ToString() == stt_rec_pd1)
                {
                    so_luong = Public.Get_Decimal(dr["so_luong"]);
                    so_luong0 = Public.Get_Decimal(dr["sl_pd1_0"]);
                    dr.BeginEdit();
                    // Rescales the stored base component quantity by the ratio of the new quantity
                    // to the one saved on the ph87 header. Example: sl_pd1_0 = 40, header so_luong
                    // = 200, new so_luong_pd1 = 50 gives 40 * 50 / 200 = 10.
                    dr["so_luong"] = so_luong = so_luong0 * so_luong_pd1 / m_so_luong_2;
                    // The new header quantity is stored on each row next to its rescaled component
                    // quantity.
                    dr["so_luong_pd1"] = so_luong_pd1;
                    dr.EndEdit();
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates the search dialog on first use and caches it in voucherlib, so later calls reuse
        /// the same instance with its settings; ShowDialog blocks until the user closes it.
        /// </summary>
        public void Search()
        {
            if (voucherlib.voucherlib.frmSearch == null)
            {
                search frmSearch = new search();
                frmSearch.Text = FA.Global.SysMessage.Str("122");
                voucherlib.voucherlib.frmSearch = frmSearch;
                voucherlib.voucherlib.frmSearch.StartPosition = FormStartPosition.CenterParent;
                voucherlib.voucherlib.frmSearch.MaximizeBox = false;
                voucherlib.voucherlib.frmSearch.MinimizeBox = false;
            }

            voucherlib.voucherlib.frmSearch.ShowDialog();
        }

        #region vFCRate
        public void vFCRate()
        {
        }
        #endregion
        /// <summary>
        /// Records each lookup box's current value as its old value for the transaction code,
        /// employee, department and customer fields on the shared voucher form.
        /// </summary>
        public void vTextRefresh()
        {
            #region
            ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_Gd.OldValue = ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_Gd.Value;
            ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_nv.OldValue = ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_nv.Value;
            ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_bp.OldValue = ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_bp.Value;
            ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_kh.OldValue = ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_kh.Value;
            #endregion
        }
        #region vCaptionRefresh
        /// <summary>
        /// Switches the header controls and all detail grids between editable and locked, depending
        /// on whether the user has the "edit" right.
        /// </summary>
        public void vCaptionRefresh()
        {
            #region

            if (!voucherlib.voucherlib.CheckRights("edit"))
            {
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_Gd.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtDien_giai.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_nv.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtSo_Ct.ReadOnly = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtNgay_Lct.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtNgay_Ct.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).cboAction.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_bp.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtLoai_ecn.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_kh.Enabled = false;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtma_phan_xuong.Enabled = false;
                // Without the edit right, every detail grid refuses adding, editing and deleting
                // rows.
                for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
                {
                    voucherlib.voucherlib.ListGridDetails[i].AllowAddNew = false;
                    voucherlib.voucherlib.ListGridDetails[i].AllowEditing = false;
                    voucherlib.voucherlib.ListGridDetails[i].AllowDelete = false;
                }
            }
            else
            {
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_Gd.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtDien_giai.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_nv.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtSo_Ct.ReadOnly = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtNgay_Lct.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtNgay_Ct.Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).cboAction.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_bp.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtLoai_ecn.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtMa_kh.Enabled = true;
                ((voucher)(voucherlib.voucherlib.frmVoucher)).txtma_phan_xuong.Enabled = true;

                // With the edit right, every detail grid allows adding, editing and deleting rows
                // again.
                for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
                {
                    voucherlib.voucherlib.ListGridDetails[i].AllowAddNew = true;
                    voucherlib.voucherlib.ListGridDetails[i].AllowEditing = true;
                    voucherlib.voucherlib.ListGridDetails[i].AllowDelete = true;
                }
            }
            // Both steps run in either branch, so the ecn_yn combo on the product grid is
            // initialised whatever the rights.
            Ma_Gd_Refresh();
            initgridcombo(voucherlib.voucherlib.ListGridDetails[1], "ecn_yn");
            #endregion
        }
        #endregion
        #region EDFC
        public void EDFC()
        {
            #region
            if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0) return;
            #endregion
        }
        #endregion

        #region AddNew
        /// <summary>
        /// Prepares a new voucher by building the defaults object from the header's unit code and
        /// the voucher type.
        /// </summary>
        public void AddNew()
        {
            #region
            df = new VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);
            // The chained assignment sets loai_ecn to 1 on both the header row and its text box in
            // one statement.
            voucherlib.voucherlib.drvPh["loai_ecn"] = ((voucher)(voucherlib.voucherlib.frmVoucher)).txtLoai_ecn.Value = 1;
            #endregion
        }
        #endregion

        #region Edit
        /// <summary>
        /// Builds the defaults object, then runs three checks in a fixed order; the first one that
        /// returns true shows its alert and returns false, which blocks editing.
        /// </summary>
        public bool Edit()
        {
            #region
            df = new VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);
            if (KiemTraPXA())
            {
                string m_msg1 = "Phiếu đã xuất kho!";
                string m_msg2 = "This command: Have aready assembler.\n Please check again!";
                string m_msg3;
                // The Vietnamese text is used when M_LAN is "V"; any other language code gets the
                // English text, which is the same for all three checks.
                m_msg3 = (Public.M_LAN == "V" ? m_msg1 : m_msg2);
                FA.Global.Msg.Alert(m_msg3);
                return false;
            }
            else
                if (KiemTraPXB())
                {
                    string m_msg1 = "Phiếu đã xuất điều chuyển!";
                    string m_msg2 = "This command: Have aready assembler.\n Please check again!";
                    string m_msg3;
                    m_msg3 = (Public.M_LAN == "V" ? m_msg1 : m_msg2);
                    FA.Global.Msg.Alert(m_msg3);
                    return false;
                }
                else
                    if (KiemTraHKG())
                    {
                        string m_msg1 = "Phiếu đã có yêu cầu hạ khổ!";
                        string m_msg2 = "This command: Have aready assembler.\n Please check again!";
                        string m_msg3;
                        m_msg3 = (Public.M_LAN == "V" ? m_msg1 : m_msg2);
                        FA.Global.Msg.Alert(m_msg3);
                        return false;
                    }
            // Reached only when none of the three checks returned true, which allows editing.
            return true;
            #endregion
        }
        #endregion
    }
}
