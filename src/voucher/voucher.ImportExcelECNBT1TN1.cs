/*
 * Fills the voucher's detail lines (ListDataTables[1], seen through ListDataViews[1]) from one of
 * four sources: an Excel sheet, an ECN selection, or BT1 or TN1 documents picked in a browse
 * window. Each public entry point runs only when M_MODE is 'A' or 'E'. Each import first deletes
 * the current detail lines, then builds new rows stamped with curVoucherID and an ln sequence
 * starting at Int16.MinValue, and ends with UpdateTotal. The BT1 and TN1 paths work in two steps:
 * a filter form reads the data and opens a non-modal frmList, and its Select menu or toolbar
 * handler later copies the ticked lines. These steps share the static frmList members and the
 * dsImp, dvImp, dvImp1, gridLookUp1 and formMain fields.
 */
using System;
using System.Data;
using System.Windows.Forms;

using FA.Global;
using PELDERIX.Business;
using FA.Form;
namespace voucher
{
using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1Input;
    using C1.Win.C1List;
    using FA;
    using FA.Global;
    using PELDERIX.Data;
    using PELDERIX.Business;

    /// <summary>
    /// Summary description for britevel.
    /// </summary>
    public partial class voucher : FA.Form.Control.FAForm
    {
        /// <summary>
        /// Replaces the detail lines with rows read from an Excel sheet. It reads FileName and
        /// SheetName after frmOpenExcel closes, and does nothing further when _OK is 0.
        /// </summary>
        public void RetrieveItemsFromExcel()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            frmOpenExcel formOpenExcel = new frmOpenExcel();
            formOpenExcel.StartPosition = FormStartPosition.CenterParent;
            formOpenExcel.ShowDialog();

            if (_OK == 0) return;

            // So sánh dữ liệu sau đó đưa vào lưới
            // Cấu trúc sheet như sau:
            //    col1     col2     col3       col4         col5     col6               col7
            // |ma_vt  |   dvt  |  ma_kho |   so_luong  |   ma_vv | bien_phap_xu_ly | ghi_chu
            DataTable dt = PELDERIX.Business.Excel.Import(FileName, SheetName);
            // Import returns null when the sheet cannot be read; the import stops here, before
            // the lines are touched, so they stay as they were.
            if (dt == null)
            {
                return;
            }
            // Columns are renamed by position, so the sheet's column order must match the layout
            // above. A sheet with fewer than seven columns throws here, before the try block
            // below, so the exception goes to the caller.
            dt.Columns[0].ColumnName = "ma_vt";
            dt.Columns[1].ColumnName = "dvt";
            dt.Columns[2].ColumnName = "ma_kho";
            dt.Columns[3].ColumnName = "so_luong";
            dt.Columns[4].ColumnName = "ma_vv";
            dt.Columns[5].ColumnName = "bien_phap_xu_ly";
            dt.Columns[6].ColumnName = "ghi_chu";
            DataView dv = new DataView(dt);

            // Deleting the existing lines first makes the import replace the lines rather than add
            // to them. Any error from the deletes is swallowed and the import carries on.
            try
            {
                foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv1.Delete();
                }
            }
            catch { }

            string ma_vt = "", ten_vt = "";
            decimal he_so = 1;
            string dvt = "";
            // ln starts at -32768 and each Excel row adds 8, so the rows get -32768, -32760,
            // -32752, and so on.
            int lnNew = Int16.MinValue;// Dòng hiện hành

            try
            {
                //Duyệt theo form nhập phần excel. Tìm các dòng(record) hợp lệ(ma_vt, ...)
                //đưa ra ngoài view. Sau đó đưa vào lưới ra màn hình.
                dv.RowFilter = "ma_vt <> ''";
                foreach (DataRowView drv in dv)
                {
                    ma_vt = Public.Get_String(drv["ma_vt"]);//field 0 excel
                    // A value that Get_String turns into an empty string is skipped as well, even
                    // if the row filter let it through.
                    if (ma_vt.Equals("")) continue;
                    ten_vt = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "ten_vt", "ma_vt = '" + ma_vt.Trim().Replace("'", "''") + "'"));
                    dvt = Public.Get_String(drv["dvt"]);
                    // Lấy hệ số quy đổi
                    he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '" + dvt.Replace("'", "''") + "'"));

                    // Thêm hệ số quy đổi, nếu không có thì mặc định là 1
                    DataRow row0 = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    row0["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    row0["ma_vt"] = ma_vt;
                    row0["ten_vt"] = ten_vt;
                    row0["dvt"] = Public.Get_String(drv["dvt"]);
                    row0["ma_kho"] = Public.Get_String(drv["ma_kho"]);
                    row0["so_luong"] = Public.Get_Decimal(drv["so_luong"]);
                    // A he_so of 0 is stored as 1, so a ma_vt/dvt pair with no usable factor is
                    // converted 1:1.
                    row0["he_so"] = (he_so == 0) ? 1 : he_so;
                    row0["ma_vv"] = Public.Get_String(drv["ma_vv"]);
                    row0["bien_phap_xu_ly"] = Public.Get_String(drv["bien_phap_xu_ly"]);
                    row0["ghi_chu"] = Public.Get_String(drv["ghi_chu"]);
                    // ton13 is looked up per row from the sheet's ma_kho and ma_vt. This costs one
                    // stock call per line, added to the two Sql.GetValue lookups above.
                    row0["ton13"] = solib.Stock.Get_Ton13(Public.Get_String(drv["ma_kho"]), ma_vt, true);
                    row0["ln"] = lnNew;

                    voucherlib.voucherlib.ListDataTables[1].Rows.Add(row0);
                    lnNew += 8;
                    // Nếu là xuất không theo bom, thì không lọc, nếu là xuất có theo bom thì mới lọc
                    if (Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 3)
                    {
                        // CreateBom1 gets the row after it has been added to the table. It runs
                        // only when the header's ma_gd is 3 and is called once per Excel row.
                        CreateBom1(ma_vt, row0); // Tìm kiếm BOM, thêm dòng
                    }

                }
                UpdateTotal();
            }
            catch (Exception)
            {
                MessageBox.Show("Import không thành công, kiểm tra lại dữ liệu!");
            }
        }

        /// <summary>
        /// Imports ECN lines into the voucher. It is allowed only in mode A or E and only when the
        /// header's ma_gd is 3; any other ma_gd shows an alert.
        /// </summary>
        public void RetrieveItemsFromECN()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            // Lấy dữ liệu từ position khác
            int ma_gd_ecn = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd_ecn != 3)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd_ecn + ", không có chức năng này!");
                return;
            }

            // 0. Xác định các giá trị search
            // 1. Key lọc modul khác <-->   2. Key lọc modul lay tu position
            Processlib.ProcessData.List2Browse = false; Processlib.ProcessData.SysID = "BritevelECN"; Processlib.ProcessData.FormFilter = false;
            // 3. Hình thức lọc (filter control)
            frmDataFilterECN frm = new frmDataFilterECN();
            frm.Text = Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter options";
            // Both ngay_ct_loc fields start at the voucher date, and the filter form starts from
            // the voucher's own ma_phan_xuong.
            ngay_ct_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ngay_ct_loc2 = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            frm.txtMa_phan_xuong.Value = (voucherlib.voucherlib.frmVoucher as voucher).txtma_phan_xuong.Value;

            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            // Nothing is queried when the filter form closes with _check at 0.
            if (frm._check == 0) return;

            // 4. Hiển thị danh mục cần lọc
            string phSql, ctSql;
            // phSql calls the set-returning function ECNTranDXV with the filter's dvcs, date,
            // phan_xuong and kho. Quotes in the text values are doubled, and the date is formatted
            // by Convert_to_en_US.
            phSql = "SELECT * FROM ECNTranDXV('" + Public.Get_String(frm.txtMa_dvcs.Value).Replace("'", "''") + "','" + Public.Convert_to_en_US(frm.txtNgay_Ct1.Value) + "','" + Public.Get_String(frm.txtMa_phan_xuong.Value).Replace("'", "''") + "','" + Public.Get_String(frm.txtMa_kho.Value).Replace("'", "''") + "')";
            // Because of "where 1 = 0", ctSql returns no rows. It only gives the column shape,
            // using PostgreSQL casts for the typed empty columns.
            ctSql = "SELECT 0 as tag, ''::character varying as stt_rec, ''::character varying as so_ct, " +
                "a.ma_vt as ma_vt, ''::character varying as ten_vt, 0::ud_float as ton13, 0::ud_float as so_luong " +
                            "from dmecn1 a where 1 = 0";
            // The results come back through the ProcessData static members. A null dsImp means
            // nothing was picked, and the current lines are left as they are.
            Processlib.ProcessData.GetDataFromPrevious(1, "dmecn", "dmecn1", "1=1", "1=1", "sl_duyet", "phdxnvl", "ctdxnvl", "status <> '0'", "1=1", "so_luong", "stt_rec_pd1", "ln_pd1", "so_ct_pd1", "b.ten_kh as ten_kh", "", "", "", phSql, ctSql);
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                ImportItemsECN();
            }
        }

        /// <summary>
        /// Copies the ticked rows of dvImp into the detail table. Errors from deleting the old
        /// lines are shown, but the import still goes on.
        /// </summary>
        private void ImportItemsECN()
        {
            try
            {
                foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv1.Delete();
                }
            }
            catch (Exception ex) { Msg.Alert(ex.Message, "Has an error!"); }

            // The filter "1=1" shows every row, so tag alone decides what is copied.
            dvImp.RowFilter = "1=1";
            int lnNew = Int16.MinValue;// Dòng hiện hành
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (Public.Get_Int(dvImp[i]["tag"]) == 0) continue;

                // Once the view has lines, ln is recomputed as MAX(ln) over this voucher's rows
                // plus 8. For example, a first line at -32768 makes the next one -32760.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    lnNew = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
                DataRow row0 = voucherlib.voucherlib.ListDataTables[1].NewRow();
                row0["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                row0["ln"] = lnNew;
                string ma_vt = Public.Get_String(dvImp[i]["ma_vt"]);
                row0["ma_vt"] = ma_vt;
                row0["ten_vt"] = dvImp[i]["ten_vt"];
                row0["ma_vt1"] = ma_vt;
                row0["dvt"] = dvImp[i]["dvt"];
                row0["ma_version"] = dvImp[i]["ma_version"];
                string ma_kho = Public.Get_String(dvImp[i]["ma_kho"]);
                row0["ma_kho"] = ma_kho;
                row0["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);
                string ma_vv = Public.Get_String(dvImp[i]["ma_vv"]);
                row0["ma_vv"] = ma_vv;
                row0["ten_vv"] = Public.Get_String(dvImp[i]["ten_vv"]);
                decimal so_luong = Public.Get_Decimal(dvImp[i]["so_luong"]);
                row0["so_luong"] = so_luong;
                // sl_xuat_kho starts equal to so_luong.
                row0["sl_xuat_kho"] = so_luong;

                // app_yn_i is set to 1 only when the voucher form's cboAction value is 2.
                // Otherwise the new row keeps the column default.
                if (Public.Get_Int((voucherlib.voucherlib.frmVoucher as voucher).cboAction.SelectedValue) == 2)
                    row0["app_yn_i"] = 1;
                // A row with a zero so_luong is built but never added, so it is not shown in the
                // grid and does not advance lnNew.
                if (so_luong != 0)
                {
                    voucherlib.voucherlib.ListDataTables[1].Rows.Add(row0);
                    lnNew += 2;// Dong component
                }
            }
            UpdateTotal();
        }

        /// <summary>
        /// Opens the BT1 selection window. It is allowed only in mode A or E and when the header's
        /// ma_gd is 13; otherwise message M05 is shown.
        /// </summary>
        public void GetDataFromBT1()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd != 13)
            {
                Msg.Alert(FA.Global.Message.Str("M05"));
                return;
            }
            // 0. Xác định các giá trị search
            // 1. Key lọc modul khác <-->   2. Key lọc modul lay tu position
            // 3. Hình thức lọc (filter control)
            frmDataFilterBT1 frm = new frmDataFilterBT1();
            frm.Text = FA.Global.Message.Str("911");
            ngay_ct_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);

            frm.StartPosition = FormStartPosition.CenterParent;
            // Only the OK result goes on. Any other close of the filter form does nothing.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Cmmctbt1 f = new Cmmctbt1();

                // Thêm các điều kiện tra cứu
                if (Public.Get_DateTime(frm.txtNgay_Ct1.Value) != Public.GetEmptyDate())
                {
                    f.ngay_ct1 = Public.Convert_to_en_US(frm.txtNgay_Ct1.Value);
                }
                if (Public.Get_DateTime(frm.txtNgay_Ct2.Value) != Public.GetEmptyDate())
                {
                    f.ngay_ct2 = Public.Convert_to_en_US(frm.txtNgay_Ct2.Value);
                }
                if (Public.Get_String(frm.txtMa_tb.Value) != Public.GetEmptyString())
                {
                    f.ma_tb = Public.Get_String(frm.txtMa_tb.Value);
                }
                if (Public.Get_String(frm.txtMa_dvcs.Value) != Public.GetEmptyString())
                {
                    f.ma_dvcs = Public.Get_String(frm.txtMa_dvcs.Value);
                }
                // Public.SysID is switched to "BT1TranDXV" around ReadData and the list setup.
                // Show does not wait for the list to close, so SysID is restored while the list
                // window is still open.
                SysID_old = Public.SysID;
                Public.SysID = "BT1TranDXV";
                dsImp = f.ReadData();
                formMain = new frmList();
                formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
                formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
                // The menu and toolbar hooks are static frmList members and are assigned before
                // formMain is shown. Until they are replaced, any later frmList uses the BT1
                // handlers.
                frmList.menuEventHandler = new EventHandler(Main_mnuItems_Click_BT1);
                frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick_BT1);
                formMain.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
                formMain.MenuItemsShortCuts = "121,0,131187";
                formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
                formMain.SetSecurity = false;
                frmList.boObject = f;
                frmList.FormList = formMain;
                frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyupBT1);
                frmList.FormList.grdLookUp.MouseClick += new MouseEventHandler(grdMouseClickBT1);
                frmList.FormList.Load += new EventHandler(FormImport_BT1_Load);
                formMain.Show();

                Public.SysID = SysID_old;
            }
        }

        /// <summary>
        /// Runs from the Select command of the BT1 list. It copies each ticked document's ticked
        /// lines with a nonzero so_luong. It relies on dvImp1 having been built by
        /// FormImport_BT1_Load.
        /// </summary>
        public void ImportItemBT1()
        {
            try
            {
                foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv1.Delete();
                }
            }
            catch { }

            // dvImp is frmList.dv itself, so this filter also hides unticked headers in the list
            // window.
            dvImp = frmList.dv;
            dvImp.RowFilter = "tag = 1";

            int lnNew = Int16.MinValue;// Dòng hiện hành
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (Public.Get_Int(dvImp[i]["tag"]) == 0) continue;
                string pstt_rec = Public.Get_String(dvImp[i]["stt_rec"]);
                string pso_ct = Public.Get_String(dvImp[i]["so_ct"]);

                // Each new source document starts 256 above the current MAX(ln), and its lines
                // then step by 4. For example, a first document with lines -32768, -32764 and
                // -32760 makes the next one start at -32504.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    lnNew = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;

                // dvImp1 stays filtered to the last imported document after the loop ends.
                dvImp1.RowFilter = "stt_rec = '" + pstt_rec + "'";
                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0) continue;

                    DataRow row0 = voucherlib.voucherlib.ListDataTables[1].NewRow();

                    row0["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    row0["ln"] = lnNew;

                    // These columns record the source document and line each new row came from.
                    row0["stt_rec_bt1"] = pstt_rec;
                    row0["so_ct_bt1"] = pso_ct;
                    row0["ln_bt1"] = dvImp1[j]["ln"];
                    row0["ma_bang_ct_bt1"] = dvImp1[j]["ma_bang_ct"];

                    string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
                    string dvt = Public.Get_String(dvImp1[j]["dvt"]);
                    row0["ma_vt"] = ma_vt;
                    row0["ten_vt"] = dvImp1[j]["ten_vt"];
                    row0["dvt"] = dvt;
                    decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    row0["so_luong"] = so_luong;

                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(row0);
                        lnNew += 4;
                    }
                }
            }
            UpdateTotal();
        }

        /// <summary>
        /// Lays out the BT1 list as two grids: the headers on top and the detail lines of the
        /// current header below. It also builds dvImp1 from dsImp, which the import step later
        /// uses.
        /// </summary>
        public void FormImport_BT1_Load(object sender, EventArgs e)
        {
            frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);

            frmList.FormList.grdLookUp.Dock = DockStyle.None;
            frmList.FormList.grdLookUp.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            frmList.FormList.grdLookUp.Location = new Point(0, 25);
            // With a form height of 700, the top grid is 2*600/3 = 400 high. The bottom grid then
            // starts at y = 425 and is 600/3 - 50 = 150 high.
            frmList.FormList.grdLookUp.Size = new Size(frmList.FormList.Size.Width - 8, 2 * (frmList.FormList.Size.Height - 100) / 3);
            frmList.FormList.grdLookUp.AllowEditing = true;
            // The loop starts at column 1, so column 0 is left as it is. Only the TAG column stays
            // editable in the header grid.
            for (int i = 1; i < frmList.FormList.grdLookUp.Cols.Count; i++)
            {
                if (!Strings.InList("TAG", frmList.FormList.grdLookUp.Cols[i].Name.ToUpper())) frmList.FormList.grdLookUp.Cols[i].AllowEditing = false;
            }

            gridLookUp1 = new FA.Form.Control.FAGrid();
            gridLookUp1.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height + 25);
            gridLookUp1.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100) / 3 - 50);
            gridLookUp1.AutoResize = false;

            frmList.FormList.Controls.Add(gridLookUp1);

            dtImp1 = dsImp.Tables["Ctbtbd"];
            dvImp1 = new DataView(dtImp1);
            dvImp1.Sort = "ma_vt";
            
            gridLookUp1.SetDataBinding(dvImp1, null);
            gridLookUp1.SetGridDefine("BT1TranDXV");
            gridLookUp1.AllowEditing = true;
            
            // The loop stops before the last two columns, so those columns and TAG stay editable
            // under the grid-wide AllowEditing set above.
            for (int i = 1; i < gridLookUp1.Cols.Count - 2; i++)
            {
                if (string.Compare(gridLookUp1.Cols[i].Name.ToUpper(), "TAG") != 0) gridLookUp1.Cols[i].AllowEditing = false;
            }
            // The handler is attached before Position is set to 0, so moving to the first row also
            // raises cm_PositionChanged.
            frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
            if (frmList.FormList.cm.Count > 0) frmList.FormList.cm.Position = 0;
            frmList.FormList.grdLookUp.Select(0, 0);
            // Fill dữ liệu từ bảng chứng từ trước sang dvImp1
            if (frmList.drv != null) dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
        }

        /// <summary>
        /// Ctrl+A ticks every document and all its lines, Ctrl+U unticks them, and Space without
        /// Ctrl applies the current row's tag to its shown lines. Both grids are refreshed after
        /// any key.
        /// </summary>
        private static void grdKeyupBT1(object sender, KeyEventArgs e)
        {
            if (e.Control & e.KeyCode == Keys.A)
            {
                SelectRowsBT1(1);
            }
            if (!e.Control & e.KeyCode == Keys.Space)
            {
                SelectRowBT1();
            }
            if (e.Control & e.KeyCode == Keys.U)
            {
                SelectRowsBT1(0);
            }
            frmList.FormList.grdLookUp.Refresh();
            gridLookUp1.Refresh();
        }

        /// <summary>
        /// Menu item 0 imports and closes the list. Item 1 is the "-" entry and does nothing, and
        /// item 2 closes whichever form is active.
        /// </summary>
        private void Main_mnuItems_Click_BT1(object sender, EventArgs e)
        {
            MenuItem item1 = sender as MenuItem;

            switch (item1.Index)
            {
                case 0: //Select
                    ImportItemBT1();
                    formMain.Close();
                    break;
                case 1: //Thu hep
                    break;
                case 2: //Close
                    Form.ActiveForm.Close();
                    break;
            }
        }

        /// <summary>
        /// The toolbar is dispatched on ImageIndex rather than on the button's position, and it
        /// uses the same actions as the menu.
        /// </summary>
        private void Main_tbFile_ButtonClick_BT1(object sender, ToolBarButtonClickEventArgs e)
        {
            ToolBarButton item1 = e.Button;

            switch (item1.ImageIndex)
            {
                case 0: //Select
                    ImportItemBT1();
                    formMain.Close();
                    break;
                case 1: //list
                    break;
                case 2: //Close
                    Form.ActiveForm.Close();
                    break;
            }
        }

        /// <summary>
        /// Only a single click in the column whose trimmed, upper-cased name is TAG passes the tag
        /// on to the detail lines.
        /// </summary>
        private static void grdMouseClickBT1(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 & Strings.Trim(frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper()) == "TAG")
            {
                SelectRowBT1();
            }
            frmList.FormList.grdLookUp.Refresh();
            gridLookUp1.Refresh();
        }

        /// <summary>
        /// Sets tag to lType on every header row in frmList.dv and on all detail lines of each of
        /// those documents. The detail pass goes through the overload that restores dvImp1's filter
        /// afterwards.
        /// </summary>
        private static void SelectRowsBT1(int lType)
        {
            frmList.drv.BeginEdit();

            for (int j = frmList.dv.Count - 1, i = 0; i <= j; i++)
            {
                frmList.dv[i]["tag"] = lType;
                string pstt_rec = Public.Get_String(frmList.dv[i]["stt_rec"]);
                // Each call refilters dvImp1 to one document and then puts its filter back.
                SelectRowsCtBT1(pstt_rec, lType);
            }
            frmList.drv.EndEdit();
        }

        /// <summary>
        /// Reads the current header's tag, writes 0 or 1 back to it, and gives every line that
        /// dvImp1 now shows the same value. Only a tag of 0 counts as unticked.
        /// </summary>
        private static void SelectRowBT1()
        {
            frmList.drv.BeginEdit();
            if (Public.Get_Int(frmList.drv["tag"]) == 0)
            {
                frmList.drv["tag"] = 0;
                SelectRowsCtBT1(0);
            }
            else
            {
                frmList.drv["tag"] = 1;
                SelectRowsCtBT1(1);
            }
            frmList.drv.EndEdit();
        }

        /// <summary>
        /// Works on whatever dvImp1's filter currently shows, which is normally the lines of the
        /// current header set by the Load handler.
        /// </summary>
        public static void SelectRowsCtBT1(int lType)
        {
            for (int j = dvImp1.Count - 1, i = 0; i <= j; i++)
            {
                dvImp1[i]["tag"] = lType;
            }
        }

        /// <summary>
        /// Tag is not part of the filter, so changing it does not remove rows from the view during
        /// the loop. Restoring the saved filter afterwards keeps the bottom grid on the document it
        /// showed before.
        /// </summary>
        public static void SelectRowsCtBT1(string pstt_rec, int lType)
        {
            string filter = dvImp1.RowFilter;
            dvImp1.RowFilter = "stt_rec = '" + pstt_rec + "'";
            for (int j = dvImp1.Count - 1, i = 0; i <= j; i++)
            {
                dvImp1[i]["tag"] = lType;
            }
            dvImp1.RowFilter = filter;
        }

        /// <summary>
        /// The TN1 version of GetDataFromBT1. It requires ma_gd 14, shows message M06 otherwise,
        /// and uses SysID "TN1TranDXV".
        /// </summary>
        public void GetDataFromTN1()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;

            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd != 14)
            {
                Msg.Alert(FA.Global.Message.Str("M06"));
                return;
            }
            // 0. Xác định các giá trị search
            // 1. Key lọc modul khác <-->   2. Key lọc modul lay tu position
            // 3. Hình thức lọc (filter control)
            frmDataFilterTN1 frm = new frmDataFilterTN1();
            frm.Text = FA.Global.Message.Str("911");
            ngay_ct_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);

            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Cmmcttn1 f = new Cmmcttn1();

                // Thêm các điều kiện tra cứu
                if (Public.Get_DateTime(frm.txtNgay_Ct1.Value) != Public.GetEmptyDate())
                {
                    f.ngay_ct1 = Public.Convert_to_en_US(frm.txtNgay_Ct1.Value);
                }
                if (Public.Get_DateTime(frm.txtNgay_Ct2.Value) != Public.GetEmptyDate())
                {
                    f.ngay_ct2 = Public.Convert_to_en_US(frm.txtNgay_Ct2.Value);
                }
                if (Public.Get_String(frm.txtMa_tb.Value) != Public.GetEmptyString())
                {
                    f.ma_tb = Public.Get_String(frm.txtMa_tb.Value);
                }
                if (Public.Get_String(frm.txtMa_dvcs.Value) != Public.GetEmptyString())
                {
                    f.ma_dvcs = Public.Get_String(frm.txtMa_dvcs.Value);
                }
                // Unlike the other criteria, ma_phan_xuong is always passed, even when it is
                // empty.
                f.ma_phan_xuong = Public.Get_String(frm.txtMa_phan_xuong.Value);
                SysID_old = Public.SysID;
                Public.SysID = "TN1TranDXV";
                dsImp = f.ReadData();
                formMain = new frmList();
                formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
                formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
                frmList.menuEventHandler = new EventHandler(Main_mnuItems_Click_TN1);
                frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(Main_tbFile_ButtonClick_TN1);
                formMain.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
                formMain.MenuItemsShortCuts = "121,0,131187";
                formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
                formMain.SetSecurity = false;
                frmList.boObject = f;
                frmList.FormList = formMain;
                frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyupTN1);
                frmList.FormList.grdLookUp.MouseClick += new MouseEventHandler(grdMouseClickTN1);
                frmList.FormList.Load += new EventHandler(FormImport_TN1_Load);
                formMain.Show();

                Public.SysID = SysID_old;
            }
        }

        /// <summary>
        /// Same steps and ln numbering as ImportItemBT1, including the +256 per document and +4 per
        /// line. The back-links go to the tn1 columns, and there is no ma_bang_ct. It uses dvImp1
        /// as it stands when Select is chosen.
        /// </summary>
        public void ImportItemTN1()
        {
            try
            {
                foreach (DataRowView drv1 in voucherlib.voucherlib.ListDataViews[1])
                {
                    drv1.Delete();
                }
            }
            catch { }

            dvImp = frmList.dv;
            dvImp.RowFilter = "tag = 1";

            int lnNew = Int16.MinValue;// Dòng hiện hành
            for (int i = 0; i < dvImp.Count; i++)
            {
                if (Public.Get_Int(dvImp[i]["tag"]) == 0) continue;
                string pstt_rec = Public.Get_String(dvImp[i]["stt_rec"]);
                string pso_ct = Public.Get_String(dvImp[i]["so_ct"]);

                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    lnNew = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;

                // Only ticked lines of this document with a nonzero so_luong are added. The filter
                // is left on the last document afterwards.
                dvImp1.RowFilter = "stt_rec = '" + pstt_rec + "'";
                for (int j = 0; j < dvImp1.Count; j++)
                {
                    if (Public.Get_Int(dvImp1[j]["tag"]) == 0) continue;

                    DataRow row0 = voucherlib.voucherlib.ListDataTables[1].NewRow();

                    row0["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    row0["ln"] = lnNew;

                    row0["stt_rec_tn1"] = pstt_rec;
                    row0["so_ct_tn1"] = pso_ct;
                    row0["ln_tn1"] = dvImp1[j]["ln"];

                    string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
                    string dvt = Public.Get_String(dvImp1[j]["dvt"]);
                    row0["ma_vt"] = ma_vt;
                    row0["ten_vt"] = dvImp1[j]["ten_vt"];
                    row0["dvt"] = dvt;
                    decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    row0["so_luong"] = so_luong;
                    
                    if (so_luong != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(row0);
                        lnNew += 4;
                    }
                }
            }
            UpdateTotal();
        }

    }
}
