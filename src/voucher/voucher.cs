/*
 * Builds a voucher form whose detail lines can be pulled from earlier production documents, and
 * hosts two detail grids shared through voucherlib. voucher_Load places those grids on the tab
 * pages, binds them and wires their events. In the list-form path, RetrieveItemsFromLSX_Old opens
 * a list of headers and FormImport_Load_Old adds a second grid below it for their details. The
 * user tags headers and picks Select from the menu or toolbar, and ImportItemLSX_Old then copies
 * the tagged headers' detail rows into ListDataTables[1]. The other path, RetrieveItemsFromPD1,
 * builds filter strings, fetches through Processlib.ProcessData and hands the resulting views to
 * ImportItemsPD1. The static fields dsImp, dvImp and dvImp1 carry the fetched data between these
 * steps.
 */
using System;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using PELDERIX.Business;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using voucherlib;

namespace voucher
{
    ///<summary>
    ///Summary description for voucher.
    ///</summary>
    public partial class voucher : FAForm
    {
        /// <summary>
        /// Static, so the list form's handlers and the import methods share one copy across all
        /// instances. It is set when the list form loads and read during the import.
        /// </summary>
        public static DataSet dsImp = null;
        public static DataTable dtImp = null;
        public static DataTable dtImp1 = null;
        /// <summary>
        /// Views over the fetched data: dvImp lists the headers and dvImp1 the detail rows.
        /// dvImp1's RowFilter is changed again and again to show only the detail rows of one
        /// header.
        /// </summary>
        public static DataView dvImp = null;
        public static DataView dvImp1 = null;
        public static DataRowView drvImp;
        /// <summary>
        /// Second grid that FormImport_Load_Old adds below the header grid on the list form to show
        /// the detail rows of the selected header.
        /// </summary>
        public static FAGrid gridLookUp1;
        public static frmList formMain;

        /// <summary>
        /// Date range read from the filter dialog in the list-form path, and default dates taken
        /// from the voucher's ngay_ct in RetrieveItemsFromPD1.
        /// </summary>
        public static DateTime ngay_dh_loc, ngay_dh_loc2;
        public static DateTime ngay_ct_loc, ngay_ct_loc2;
        public static string FileName = "";
        public static string SheetName = "";
        public static solib.VoucherDefault df;

        public static String SysID_old;

        public VoucherGridItemsValid itemsValid = new VoucherGridItemsValid();

        private FATabControl tabCt;
        private TabPage tabPageCt;
        private FAGroupBox grpGrid;
        private FATabControl tabPh;
        private TabPage tabpagePh_page0;
        private FALabel faLabel8;
        private FATextBox txtDien_giai;
        private FATextBoxPadL txtSo_Ct;
        private FALabel faLabel1;
        private FALabel faLabel3;
        private FADateTime txtNgay_Ct;
        private FALabel faLabel5;
        private FACombo txtStatus;
        private FALabel faLabel6;
        private FACombo cboAction;
        private FADateTime txtNgay_Lct;
        private FALabel txtTen_nv;
        public FATextBox txtMa_nv;
        private FALabel faLabel17;
        private FALabel lblDvcd;
        public FATextBox txtMa_dvcs;
        private FATextBox txtMa_dvcs2;
        private FALabel faLabel21;
        private FANumericHeSo txtT_so_luong;
        private FALabel faLabel4;
        private FALabel faLabel2;
        private FALabel txtTen_bp;
        public FATextBox txtMa_bp;
        private FALabel lblLoai_ECN1;
        private FALabel lblLoai_ECN;
        private FATextBox txtLoai_ecn;
        public FANumeric txtMa_Gd;
        private FALabel txtTen_gd;
        private FALabel faLabel11;
        private FALabel lblMa_kh;
        private FALabel txtTen_kh;
        public FATextBox txtMa_kh;
        private TabPage tabPageTTVT;
        private FALabel faLabel7;
        public FATextBox txtma_phan_xuong;
        private FALabel txtTen_phan_xuong;
        private TabPage tabCt1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent is skipped whenever MainApp.IsInitComponent is set, which leaves the
        /// designer controls unbuilt.
        /// </summary>
        public voucher()
        {
            if (!MainApp.IsInitComponent)
            {
                InitializeComponent();
            }
        }

        private FATextBox txtEcn_yn;
        private FALabel faLabel12;
        private FALabel faLabel9;

        /// <summary>
        /// The shared detail grids must be placed and wired here before FinishedLoad is set.
        /// Setting that flag last marks the form as fully built only after bindings, events and the
        /// menu exist.
        /// </summary>
        private void voucher_Load(object sender, System.EventArgs e)
        {
            voucherlib.voucherlib.frmVoucher_Init_Status(this.txtStatus);
            voucherlib.voucherlib.frmVoucher_Init_Actions(this.cboAction);
            voucherlib.voucherlib.frmVoucher_InitDateVoucher(this.txtNgay_Lct, this.txtNgay_Ct);

            voucherlib.voucherlib.ListGridDetails[0].Name = "grdCtDkList";
            // The grid takes the bounds of grpGrid and is anchored on all four sides, so it covers
            // the group box and resizes with the tab. BringToFront keeps it above the group box.
            this.tabPageCt.Controls.Add(voucherlib.voucherlib.ListGridDetails[0]);
            voucherlib.voucherlib.ListGridDetails[0].Top = this.grpGrid.Top;
            voucherlib.voucherlib.ListGridDetails[0].Left = this.grpGrid.Left;
            voucherlib.voucherlib.ListGridDetails[0].Height = this.grpGrid.Height;
            voucherlib.voucherlib.ListGridDetails[0].Width = this.grpGrid.Width;
            voucherlib.voucherlib.ListGridDetails[0].Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            voucherlib.voucherlib.ListGridDetails[0].BringToFront();

            voucherlib.voucherlib.ListGridDetails[1].Name = "grdCt1";
            this.tabCt1.Controls.Add(voucherlib.voucherlib.ListGridDetails[1]);
            voucherlib.voucherlib.ListGridDetails[1].Top = this.grpGrid.Top;
            voucherlib.voucherlib.ListGridDetails[1].Left = this.grpGrid.Left;
            voucherlib.voucherlib.ListGridDetails[1].Height = this.grpGrid.Height;
            voucherlib.voucherlib.ListGridDetails[1].Width = this.grpGrid.Width;
            voucherlib.voucherlib.ListGridDetails[1].Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            voucherlib.voucherlib.ListGridDetails[1].BringToFront();

            // Bindings are set first. Calling the position handler with null arguments then fills
            // the form from the current header record without an actual position change.
            voucherlib.voucherlib.SetDBindings();
            voucherlib.voucherlib.cmPh_PositionChanged(null, null);

            voucherlib.voucherlib.ListGridDetails[0].AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_BeforeEdit);
            voucherlib.voucherlib.ListGridDetails[0].AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_AfterEdit);
            voucherlib.voucherlib.ListGridDetails[0].AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_AfterDeleteRow);
            voucherlib.voucherlib.ListGridDetails[0].Click += new EventHandler(this.GridCt_Click);
            voucherlib.voucherlib.ListGridDetails[0].BeforeDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt_BeforeDeleteRow);

            voucherlib.voucherlib.ListGridDetails[1].AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt1_AfterEdit);
            voucherlib.voucherlib.ListGridDetails[1].BeforeAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.GridCt1_BeforeAddRow);

            // The menu is built from voucherlib.frmVoucher and the current Public.SysID rather
            // than from this instance.
            FA.Form.MenuLib M_MenuLib = new FA.Form.MenuLib(voucherlib.voucherlib.frmVoucher, Public.SysID);
            M_MenuLib.AddMenuToForm();

            // tabCt1 is taken out of tabCt, so grdCt1 lives on a page that is not shown in the tab
            // control.
            this.tabCt.TabPages.Remove(tabCt1);
            // Each page is selected in turn and then index 0 is restored. WinForms creates a tab
            // page's child controls only when the page is first shown, so this builds every page
            // during load.
            foreach (TabPage pg in this.tabPh.TabPages)
            {
                this.tabPh.SelectedTab = pg;
            }
            this.tabPh.SelectedIndex = 0;
            foreach (TabPage pg in this.tabCt.TabPages)
            {
                this.tabCt.SelectedTab = pg;
            }

            this.tabCt.SelectedIndex = 0;

            voucherlib.voucherlib.FinishedLoad = true;
        }

        /// <summary>
        /// Works only in add ('A') or edit ('E') mode, and only if the filter dialog returns OK.
        /// The list form it opens calls back into FormImport_Load_Old, Main_mnuItems_Click and
        /// Main_tbFile_ButtonClick.
        /// </summary>
        public void RetrieveItemsFromLSX_Old()
        {
            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            frmDataFilter formDataFilter = new frmDataFilter();
            formDataFilter.Text = FA.Global.Message.Str("925");
            formDataFilter.StartPosition = FormStartPosition.CenterParent;
            if (formDataFilter.ShowDialog() != DialogResult.OK) return;

            so_ct_loc = Public.Get_String(formDataFilter.txtSo_ct.Value);
            ngay_dh_loc = Public.Get_DateTime(formDataFilter.txtNgay_Ct1.Value);
            ngay_dh_loc2 = Public.Get_DateTime(formDataFilter.txtNgay_Ct2.Value);


            // The business object carries the order number and the date range to frmList, which
            // uses it to load the header list.
            Mfctpd1 objLSXProduction = new Mfctpd1();

            objLSXProduction.So_lenh_sx = so_ct_loc;
            objLSXProduction.Ngay_ct1 = ngay_dh_loc;
            objLSXProduction.Ngay_ct2 = ngay_dh_loc2;

            formMain = new frmList();
            formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
            formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
            // The menu and toolbar handlers are static fields on frmList, so they are set before
            // the form is shown and apply to whichever list form raises them.
            frmList.menuEventHandler = new System.EventHandler(this.Main_mnuItems_Click);
            frmList.toolbarButtonClickEventHandler = new System.Windows.Forms.ToolBarButtonClickEventHandler(this.Main_tbFile_ButtonClick);
            // The menu texts depend on the language: "V" gives Vietnamese, anything else English.
            // The three entries match the three shortcut codes and the three pictures below, with
            // "-" as a separator.
            formMain.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
            formMain.MenuItemsShortCuts = "121,0,131187";
            formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
            formMain.SetSecurity = false;
            frmList.boObject = objLSXProduction;
            frmList.FormList = formMain;
            // The Load handler is attached before Show so that FormImport_Load_Old runs while the
            // list form first opens, after frmList.ds has been filled.
            FA.Form.frmList.FormList.Load += new System.EventHandler(this.FormImport_Load_Old);
            formMain.Show();
        }

        /// <summary>
        /// Rearranges the list form into two stacked grids: the header grid on top and gridLookUp1
        /// with the detail rows below. The header grid's position drives the detail filter.
        /// </summary>
        public void FormImport_Load_Old(object sender, System.EventArgs e)
        {
            dsImp = frmList.ds;
            frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
            frmList.FormList.grdLookUp.Dock = DockStyle.None;
            frmList.FormList.grdLookUp.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            frmList.FormList.grdLookUp.Location = new Point(0, 25);
            // Each grid gets the form width minus 8 and half of the height minus 100. For example,
            // an 800×600 form gives 792×250 grids, with the upper grid at y 25 and the lower one
            // at y 275.
            frmList.FormList.grdLookUp.Size = new Size((frmList.FormList.Size.Width - 8),
                (frmList.FormList.Size.Height - 100)/2);
            frmList.FormList.grdLookUp.AllowEditing = true;
            // Columns from index 2 onward become read-only, so only the first two columns of the
            // header grid, the tag among them, stay editable.
            for (int i = 2; i < frmList.FormList.grdLookUp.Cols.Count; i++)
            {
                frmList.FormList.grdLookUp.Cols[i].AllowEditing = false;
            }
            frmList.FormList.grdLookUp.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridLookUp_AfterEdit);           


            gridLookUp1 = new FAGrid();
            gridLookUp1.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height + 25);
            gridLookUp1.Size = frmList.FormList.grdLookUp.Size;
            gridLookUp1.AutoResize = false;
            frmList.FormList.Controls.Add(gridLookUp1);
            // The detail rows come from the "mfctpd1" table in frmList's dataset. Line definition
            // "mfctpd1" sets the columns of the lower grid.
            dtImp1 = dsImp.Tables["mfctpd1"];
            dvImp1 = new DataView(dtImp1);
            gridLookUp1.SetDataBinding(dvImp1, null);
            gridLookUp1.SetGridDefine("mfctpd1");
            gridLookUp1.AllowEditing = true;

            // Columns from index 2 up to Count-3 become read-only except SL_DUYET, so the approved
            // quantity and the last two columns stay editable.
            for (int i = 2; i < gridLookUp1.Cols.Count - 2; i++)
            {
                if (String.Compare(gridLookUp1.Cols[i].Name.ToUpper(), "SL_DUYET") != 0)
                    gridLookUp1.Cols[i].AllowEditing = false;
            }
            // Each move of the header grid's currency manager refilters the detail grid through
            // cm_PositionChanged. Setting the position to 0 may not raise the event if the
            // position is already 0, so the filter is also applied directly at the end.
            frmList.FormList.cm.PositionChanged += new System.EventHandler(cm_PositionChanged);
            if (frmList.FormList.cm.Count > 0) frmList.FormList.cm.Position = 0;

            frmList.FormList.grdLookUp.Select(0, 0);
            
            if (frmList.drv != null)
                dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"])+ "'";
        }

        /// <summary>
        /// Throws away every current detail row, then adds one row for each nonzero detail of each
        /// tagged header. The totals are recomputed at the end. Errors other than those from the
        /// clearing loop reach the menu or toolbar handler, which shows them.
        /// </summary>
        public void ImportItemLSX_Old()
        {
            try
            {
                // Any exception from the clearing loop is ignored and the import goes on.
                foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
                    drv.Delete();
            }
            catch
            {
            }

            dvImp = frmList.dv;

            // Only headers whose tag is 1 are imported.
            dvImp.RowFilter = "tag = 1";
            // Line numbers start at Int16.MinValue (−32768) and step by 256. With no rows present,
            // the first added row gets −32768 and the next −32512.
            int ln = Int16.MinValue;
            for (int i = 0; i < dvImp.Count; i++)
            {
                string stt_rec = Public.Get_String(dvImp[i]["stt_rec"]);
                // Once the detail view has rows, each new header restarts numbering at the table's
                // MAX(ln) for the current voucher plus 256. If that maximum is 100, the next
                // header's first row gets 356.
                if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
                    ln = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;

                // Narrows dvImp1 to the details of this header only. This leaves the shared view
                // filtered to the last imported header.
                dvImp1.RowFilter = " stt_rec = '" + stt_rec + "'";

                for (int j = 0; j < dvImp1.Count; j++)
                {

                    DataRow drTmp_Ct = voucherlib.voucherlib.ListDataTables[1].NewRow();
                    drTmp_Ct["stt_rec"] = voucherlib.voucherlib.curVoucherID;
                    drTmp_Ct["ln"] = ln;
                    drTmp_Ct["stt_rec_pd1"] = dvImp1[j]["stt_rec"];
                    drTmp_Ct["so_ct_pd1"] = dvImp1[j]["so_ct"];
                    drTmp_Ct["sl_pd1_0"] = dvImp1[j]["so_luong"];
                    string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
                    drTmp_Ct["ma_vt"] = ma_vt;
                    drTmp_Ct["ten_vt"] = dvImp1[j]["ten_vt"];
                    drTmp_Ct["dvt"] = dvImp1[j]["dvt"];
                    string ma_kho = Public.Get_String(dvImp1[j]["ma_kho"]);
                    drTmp_Ct["ma_kho"] = dvImp1[j]["ma_kho"];
                    // The stock balance is looked up per item and warehouse through
                    // solib.Stock.Get_Ton13.
                    drTmp_Ct["ton13"] = solib.Stock.Get_Ton13(ma_kho, ma_vt, true);
                    // Three separate scalar queries read ma_vv, so_luong and ma_lo from the ph87
                    // row of the source record, with single quotes doubled in the key. The value
                    // read into tong is not used further in this method.
                    string str = "SELECT ma_vv FROM ph87 WHERE stt_rec = '" + Public.Get_String(dvImp1[j]["stt_rec"]).Replace("'", "''") + "'";
                    string ma_vv = Public.Get_String(FA.Global.Sql.SQLExecuteScalar(Public.cn, str));
                    str = "SELECT so_luong FROM ph87 WHERE stt_rec = '" + Public.Get_String(dvImp1[j]["stt_rec"]).Replace("'", "''") + "'";
                    decimal tong = Public.Get_Decimal(FA.Global.Sql.SQLExecuteScalar(Public.cn, str));

                    drTmp_Ct["ma_vv"] = ma_vv;
                    decimal sl_pd_1 = Public.Get_Decimal(dvImp1[j]["so_luong"]);
                    drTmp_Ct["so_luong"] = sl_pd_1;
                    drTmp_Ct["so_luong_pd1"] = Public.Get_Decimal(dvImp1[j]["so_luong_sx"]);

                    str = "SELECT ma_lo FROM ph87 WHERE stt_rec = '" + Public.Get_String(dvImp1[j]["stt_rec"]).Replace("'", "''") + "'";
                    drTmp_Ct["ma_lo"] = Public.Get_String(FA.Global.Sql.SQLExecuteScalar(Public.cn, str));
                    
                    // Rows with zero quantity are built but never added, and ln only advances for
                    // added rows, so skipped rows leave no gaps in the numbering.
                    if (sl_pd_1 != 0)
                    {
                        voucherlib.voucherlib.ListDataTables[1].Rows.Add(drTmp_Ct);
                        ln = ln + 256;
                    }
                }
            }
            UpdateTotal();
        }

        /// <summary>
        /// Reacts to edits in the header grid of the list form. Any exception while handling the
        /// edit is ignored.
        /// </summary>
        private void gridLookUp_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                FAGrid grdTmp = (FAGrid)sender;
                DataRowView drv = (DataRowView)grdTmp.Rows[e.Row].DataSource;
                int tag = Public.Get_Int(drv["tag"]);
                string stt_rec = Public.Get_String(drv["stt_rec"]);
                switch (grdTmp.Cols[e.Col].Name.ToLower())
                {
                    #region case col tag
                    case "tag":
                        // Writes the tag back in normalized form: 1 stays 1, and any other value,
                        // including empty, becomes 0. After that the detail grid is filtered to
                        // the edited header.
                        if (tag == 1)
                        {

                            drv["tag"] = 1;

                        }
                        else
                            drv["tag"] = 0;
                        dvImp1.RowFilter = "stt_rec = '" + stt_rec + "'";
                        break;
                    #endregion
                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the lower grid in step with the header grid by filtering dvImp1 to the stt_rec of
        /// frmList.drv. Nothing changes when no row is current.
        /// </summary>
        private static void cm_PositionChanged(object sender, System.EventArgs e)
        {
            if (frmList.drv != null)
                dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
        }

        #region Process Event where choose Data Following

        /// <summary>
        /// Acts on the index of the clicked menu item. Index 1 is the "-" separator and does
        /// nothing.
        /// </summary>
        private void Main_mnuItems_Click(object sender, System.EventArgs e)
        {
            MenuItem mnuTmp = sender as MenuItem;
            switch (mnuTmp.Index)
            {
                // Index 0 selects: import, then close the active form. If the import throws, its
                // error is shown and only the list form is closed.
                case 0:
                    try
                    {
                        ImportItemLSX_Old();
                        // ActiveForm is closed rather than formMain, so this closes whichever form
                        // has focus at that moment.
                        System.Windows.Forms.Form.ActiveForm.Close();
                    }
                    catch (Exception ex)
                    {
                        Msg.Alert(ex.Message);
                        formMain.Close();
                    }

                    break;
                case 1:
                    break;
                case 2:
                    System.Windows.Forms.Form.ActiveForm.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the action by the button's image index, matching the menu order: 0 for the Save
        /// picture, 1 for print, 2 for close. Index 0 runs the import the same way the menu does.
        /// </summary>
        private void Main_tbFile_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            ToolBarButton tbButTmp = e.Button;
            switch (tbButTmp.ImageIndex)
            {
                case 0:
                    try
                    {
                        ImportItemLSX_Old();
                        System.Windows.Forms.Form.ActiveForm.Close();
                    }
                    catch (Exception ex)
                    {
                        Msg.Alert(ex.Message);
                        formMain.Close();
                    }

                    break;
                case 1:
                    break;
                case 2:
                    System.Windows.Forms.Form.ActiveForm.Close();
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// A Space press without Ctrl toggles the tag of the current row. The grid is redrawn after
        /// every key release, whether the row changed or not.
        /// </summary>
        private static void grdKeyup(object sender, KeyEventArgs e)
        {

            if (!e.Control & e.KeyCode == Keys.Space)
            {
                SelectRow();
            }

            frmList.FormList.grdLookUp.Refresh();
        }

        /// <summary>
        /// Writes lType into the tag of every row visible in frmList.dv, so 1 selects all of them
        /// and 0 clears all of them.
        /// </summary>
        private static void SelectRows(int lType)
        {
            for (int i = 0, last = frmList.dv.Count - 1; i <= last; i++)
            {
                frmList.dv[i]["tag"] = lType;
            }
        }

        /// <summary>
        /// Toggles the tag of frmList.drv: 1 becomes 0, and any other value, including empty,
        /// becomes 1.
        /// </summary>
        private static void SelectRow()
        {
            if (Public.Get_Int(frmList.drv["tag"]) == 1)
            {
                frmList.drv["tag"] = 0;
            }
            else
            {
                frmList.drv["tag"] = 1;
            }
        }

        /// <summary>
        /// The position is synced first so that frmList.drv points at the clicked row before a
        /// single click in the TAG column toggles it.
        /// </summary>
        private static void grdMouseClick(object sender, MouseEventArgs e)
        {
            frmList.FormList.cm_PositionChanged(null, null);
            if ((e.Clicks == 1) & (frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper().Trim() == "TAG"))
            {
                SelectRow();
            }

            frmList.FormList.grdLookUp.Refresh();
        }

        /// <summary>
        /// Works only in add or edit mode, only for transaction codes 1 and 6, and only when the
        /// voucher has a workshop code. Each of the last two checks shows a message and stops when
        /// it fails.
        /// </summary>
        public void RetrieveItemsFromPD1()
        {


            if (voucherlib.voucherlib.M_MODE != 'A' && voucherlib.voucherlib.M_MODE != 'E') return;
            int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
            if (ma_gd != 1 && ma_gd != 6)
            {
                Msg.Alert("Mã giao dịch:" + ma_gd + ", không có chức năng này!");
                return;
            }     
            if (Public.Get_String(voucherlib.voucherlib.drvPh["ma_phan_xuong"]) == "") {
                Msg.Alert("Xin vui lòng nhập mã phân xưởng");
                return;
            }
            // These static settings configure the next GetDataFromPrevious call. FormFilter is set
            // twice, and the later value, false, is the one in effect.
            Processlib.ProcessData.List2Browse = true;
            Processlib.ProcessData.SysID = "Britevel";
            Processlib.ProcessData.Gridid = "mfctpd1";
            Processlib.ProcessData.MultiSelect = false;
            Processlib.ProcessData.AutoSelectCt = true;
            // Both ends of the default range are the voucher's own date, so the range starts as a
            // single day.
            Processlib.ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            Processlib.ProcessData.FormFilter = true;
            Processlib.ProcessData.Ma_Kh_Visible = false;
            Processlib.ProcessData.FormFilter = false;
            frmDataFilter formDataFilter = new frmDataFilter();
            formDataFilter.Text = Public.M_LAN == "V" ? "Lọc dữ liệu" : "Filter options";
            
            ngay_ct_loc = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            ngay_ct_loc2 = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
            
            // The workshop on the dialog is copied from the voucher and locked. The team field
            // starts with the voucher's department code and can still be changed.
            formDataFilter.txtMa_phan_xuong.Value = (voucherlib.voucherlib.frmVoucher as voucher).txtma_phan_xuong.Value;
            formDataFilter.txtMa_phan_xuong.Enabled = false;
            formDataFilter.txtma_to.Value = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_bp.Value;
            formDataFilter.StartPosition = FormStartPosition.CenterParent;
            if (formDataFilter.ShowDialog() != DialogResult.OK) return;
            // Both filters start at "1=1" so each condition can be appended with " and". For
            // example, entering number A1 with transaction 6 gives "1=1 and so_ct like '%A1%' …
            // AND ma_gd = 2". Single quotes in user text are doubled before they are inserted.
            string Filter = "1=1";
            string Filter_itt = "1=1";

            if (Public.Get_DateTime(formDataFilter.txtNgay_Ct1.Value) != Public.GetEmptyDate()) Filter += string.Format(" and ngay_ct >='{0}'", Public.Convert_to_en_US(Public.Get_DateTime(formDataFilter.txtNgay_Ct1.Value)));
            if (Public.Get_DateTime(formDataFilter.txtNgay_Ct2.Value) != Public.GetEmptyDate()) Filter += string.Format(" and ngay_ct <='{0}'", Public.Convert_to_en_US(Public.Get_DateTime(formDataFilter.txtNgay_Ct2.Value)));
            if (String.Compare(Public.Get_String(formDataFilter.txtSo_ct.Value), String.Empty) != 0) Filter += string.Format(" and so_ct like '%{0}%'", Public.Get_String(formDataFilter.txtSo_ct.Value).Replace("'", "''"));
            if (Public.Get_String(formDataFilter.txtMa_phan_xuong.Value) != String.Empty) Filter += string.Format(" and ma_phan_xuong like '{0}%'", Public.Get_String(formDataFilter.txtMa_phan_xuong.Value).Replace("'", "''"));
            if (Public.Get_String(formDataFilter.txtMa_dvcs.Value) != String.Empty) Filter += string.Format(" and ma_dvcs like '{0}%'", Public.Get_String(formDataFilter.txtMa_dvcs.Value).Replace("'", "''"));
            // Transaction 6 on this voucher selects source documents with ma_gd 2, and every other
            // code selects ma_gd 1.
            Filter += ma_gd == 6 ? " AND ma_gd = 2" : " AND ma_gd = 1";
            if (Public.Get_String(formDataFilter.txtma_to.Value) != String.Empty) Filter += string.Format(" and ma_bp like '{0}%'", Public.Get_String(formDataFilter.txtma_to.Value).Replace("'", "''"));
            Filter += ma_gd == 6 ? " AND ma_gd = 2" : " AND ma_gd = 1";
            // The warehouse filter applies to the detail rows. It keeps items whose dmvt warehouse
            // is in the entered list, using INLIST.
            if (Public.Get_String(formDataFilter.txtMa_kho.Value) != String.Empty) Filter_itt += string.Format(" AND EXISTS (SELECT 1 FROM dmvt WHERE a.ma_vt = ma_vt AND INLIST(ma_kho, '{0}'))", Public.Get_String(formDataFilter.txtMa_kho.Value).Replace("'", "''"));
            // Sources are headers with status 3 or 4, and only detail lines whose ct87sp row for
            // the same record and line has close_yn = 0. The extra joins add job, item and
            // warehouse columns taken from ct87, dmvt and dmvv.
            Processlib.ProcessData.GetDataFromPrevious(1, "ph87", "ct87",
                Filter + " AND status IN ('3','4')",
                Filter_itt + " AND 1=1 AND EXISTS (SELECT 1 FROM ct87sp WHERE a.stt_rec = ct87sp.stt_rec AND a.ln_item = ct87sp.ln AND ct87sp.close_yn = 0)",
                "so_luong",
                "phdxnvl", "ctdxnvl", "status <> '0' AND (ma_gd = 1 OR ma_gd = 6)", "1=1",
                "so_luong", "stt_rec_pd1", "ln_pd1", "so_ct_pd1",
                "", "", "b.ma_vv as ma_vv_ct, b.ln_item as ln_item, b.ma_vt_item as ma_vt_item, c.ma_kho as ma_kho_vt, c.ma_version as ma_version_vt, d.ten_vv as ten_vv_ct", "LEFT JOIN ct87 b ON a.stt_rec = b.stt_rec AND a.ln = b.ln  LEFT JOIN dmvt c ON a.ma_vt = c.ma_vt LEFT JOIN dmvv d ON b.ma_vv = d.ma_vv", "", "");
            // A null dataset means nothing was fetched, and then no import takes place.
            if (Processlib.ProcessData.dsImp != null)
            {
                dvImp = Processlib.ProcessData.dvImp;
                dvImp1 = Processlib.ProcessData.dvImp1;
                // The details are sorted by record and line before ImportItemsPD1 reads them, so
                // they arrive grouped by header in line order.
                dvImp1.Sort = "stt_rec, ln";

                ImportItemsPD1();
            }

        }
    }
}
