/*
 * Handles a picker that shows the rows of frmList.dv in a lookup grid, with a second grid below it
 * for the matching rows of dsImp's "ctkhsc" table. The user marks rows through the "tag" column,
 * and each header's tag is copied onto its detail rows. The menu and toolbar choice 0 calls
 * ImportItemTN1 and closes formMain. The AfterEdit handlers for the voucher's detail grid and
 * component grid fill columns from lookups and stock queries and check quantities. When ma_gd is
 * 3, a new item on a line rebuilds that line's rows in ListDataTables[2] from dmbom1, linked back
 * to the line through ln_item, and deleting a line deletes those rows. The static frmList, dvImp1
 * and gridLookUp1 and voucherlib's tables and views are shared by all of these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using FA.Form.Control;
using FA.Form;
using PELDERIX.Data;
using FA.Global;
using solib;

namespace voucher
{
	public partial class voucher: FAForm
	{
		/// <summary>
		/// Sizes the picker to the voucher form. The header grid gets two thirds of (height − 100)
		/// and the detail grid below it gets one third minus 50. For example, a height of 700 gives
		/// a 400-pixel header grid at y 25, and the detail grid starts at y 425 and is 150 pixels
		/// high.
		/// </summary>
		public void FormImport_TN1_Load( object sender, EventArgs e )
		{
			frmList.FormList.Size		= new Size( voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height );

			frmList.FormList.grdLookUp.Dock		= DockStyle.None;
			frmList.FormList.grdLookUp.Anchor	= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			frmList.FormList.grdLookUp.Location	= new Point( 0, 25 );
			frmList.FormList.grdLookUp.Size		= new Size( frmList.FormList.Size.Width - 8, ( frmList.FormList.Size.Height - 100 ) * 2 / 3 );

			frmList.FormList.grdLookUp.AllowEditing = true;
			// The loop starts at column 1, and every column whose upper-cased name is not TAG is
			// made read-only, so tagging is the only edit the user can make.
			for( int i = 1; i < frmList.FormList.grdLookUp.Cols.Count; i++ )
			{
				if (!Strings.InList("TAG", frmList.FormList.grdLookUp.Cols[i].Name.ToUpper()))
					frmList.FormList.grdLookUp.Cols[i].AllowEditing	= false;
			}

			gridLookUp1			= new FAGrid();
			gridLookUp1.Location	= new Point( 0, frmList.FormList.grdLookUp.Size.Height + 25 );
			gridLookUp1.Size		= new Size( frmList.FormList.Size.Width - 8, ( frmList.FormList.Size.Height - 100 ) / 3 - 50);

			gridLookUp1.AutoResize = false;
			frmList.FormList.Controls.Add( gridLookUp1 );

			// The detail view is sorted on ma_vt and filtered on stt_rec. Neither key is "tag", so
			// writing tags through an index loop never reorders the rows being walked.
			dtImp1 = dsImp.Tables["ctkhsc"];
			dvImp1 = new DataView( dtImp1 );
			dvImp1.Sort = "ma_vt";
			gridLookUp1.SetDataBinding(dvImp1, null);
			gridLookUp1.SetGridDefine("TN1TranDXV");

			gridLookUp1.AllowEditing = true;
			// This loop stops two columns before the end, so the last two columns keep whatever
			// editability SetGridDefine gave them.
			for( int i = 1; i < gridLookUp1.Cols.Count - 2; i++ )
			{
				if( String.Compare( gridLookUp1.Cols[i].Name.ToUpper(), "TAG" ) != 0 )
					gridLookUp1.Cols[i].AllowEditing	= false;
			}

			// Phát sinh sự kiện
			frmList.FormList.cm.PositionChanged += new EventHandler( cm_PositionChanged );
			// The handler is attached before the position is set to 0, so it can respond to the
			// first row being selected.
			if( frmList.FormList.cm.Count > 0 ) frmList.FormList.cm.Position = 0;
			frmList.FormList.grdLookUp.Select( 0, 0 );

			// Filter
			if( frmList.drv != null )
			{
				// Shows only the detail rows of the current header row, matched on stt_rec.
				dvImp1.RowFilter = "stt_rec = '" + Public.Get_String( frmList.drv["stt_rec"] ) + "'";
			}
		}

		// Phát sinh các sự kiện < Select >
		private static void grdKeyupTN1( object sender, KeyEventArgs e )
		{
			// The conditions use the non-short-circuit & operator, so both sides are always
			// evaluated. Only the Control modifier and the key code are tested.
			if( e.Control & e.KeyCode == Keys.A )
			{
				// Ctrl + A: Chọn tất cả
				SelectRowsTN1(1);
			}
			if( !e.Control & e.KeyCode == Keys.Space )
			{
				// Space: Chọn dòng
				SelectRowTN1();
			}

			if( e.Control & e.KeyCode == Keys.U )
			{
				// Ctrl + U: Hủy Chọn tất cả
				SelectRowsTN1(0);

			}
			
			// Both grids are refreshed after every key-up, whether or not a shortcut matched, so
			// the new tag values are displayed.
			frmList.FormList.grdLookUp.Refresh();
			gridLookUp1.Refresh();
		}

		// Phát sinh các sự kiện < Main >
		private void Main_mnuItems_Click_TN1( object sender, EventArgs e )
		{
			MenuItem item = sender as MenuItem;

			// The menu item's position selects the action. Index 0 imports and closes formMain,
			// index 1 does nothing, and index 2 closes whichever form is active.
			switch ( item.Index )
			{
				case 0:
					ImportItemTN1();
					formMain.Close();
					break;
				case 1:			// Không chọn
					break;
				case 2:			// Quay lại
					Form.ActiveForm.Close();
					break;
			}
		}

		private void Main_tbFile_ButtonClick_TN1( object sender, ToolBarButtonClickEventArgs e )
		{
			ToolBarButton btn = e.Button;
			// The button is identified by its image index, not by its position, and the same three
			// actions as the menu apply.
			switch ( btn.ImageIndex )
			{
				case 0:			// Chọn 
					ImportItemTN1();
					formMain.Close();
					break;
				case 1:			// Không chọn
					break;
				case 2:			// Quay lại
					Form.ActiveForm.Close();
					break;
			}
		}

		private static void grdMouseClickTN1( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Only a single click whose current column is TAG changes the tag. Any other click
			// still refreshes both grids.
			if( e.Clicks == 1 & Strings.Trim( frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper() ) == "TAG" )
			{
				SelectRowTN1();
			}
			frmList.FormList.grdLookUp.Refresh();
			gridLookUp1.Refresh();
		}
		/// <summary>
		/// Writes lType (1 to select, 0 to clear) into every row of frmList.dv, not only the
		/// current one. It also passes each row's stt_rec to the string overload, so each of those
		/// rows' detail rows gets the same value.
		/// </summary>
		private static void SelectRowsTN1( int lType )
		{
			frmList.drv.BeginEdit();
			int n = frmList.dv.Count -1;
			for( int i = 0; i <= n; i++ )
			{
				frmList.dv[i]["tag"] = lType;
				string _stt_rec = Public.Get_String(frmList.dv[i]["stt_rec"]);
				SelectRowsCtTN1(_stt_rec, lType);
			}
			frmList.drv.EndEdit();
		}
		/// <summary>
		/// Reads the current header's tag and writes that same value back: anything other than 0
		/// becomes 1. It then copies the value onto the detail rows currently visible in dvImp1.
		/// </summary>
		private static void SelectRowTN1()
		{
			frmList.drv.BeginEdit();
			if( Public.Get_Int(frmList.drv["tag"]) == 0 )
			{
				frmList.drv["tag"]	= 0;
				SelectRowsCtTN1(0);
			}
			else
			{
				frmList.drv["tag"] = 1;
				SelectRowsCtTN1(1);
			}
			frmList.drv.EndEdit();
		}

		/// <summary>
		/// Only the rows that pass dvImp1's current RowFilter are tagged. After Load, these are the
		/// detail rows of the current header.
		/// </summary>
		public static void SelectRowsCtTN1( int lType )
		{
			int n = dvImp1.Count -1;
			for( int i = 0; i <= n; i++ )
			{
				dvImp1[i]["tag"] = lType;
			}
		}

		/// <summary>
		/// If pstt_rec matches no rows, the loop body never runs and only the filter is swapped and
		/// then put back.
		/// </summary>
		public static void SelectRowsCtTN1( string pstt_rec, int lType )
		{
			// dvImp1's filter is narrowed to pstt_rec for the tagging, then put back, so the
			// detail view keeps showing the current header's lines.
			string filter = dvImp1.RowFilter;
			dvImp1.RowFilter = "stt_rec = '" + pstt_rec + "'";
			int n = dvImp1.Count -1;
			for( int i = 0; i <= n; i++ )
			{
				dvImp1[i]["tag"] = lType;
			}
			dvImp1.RowFilter = filter;
		}

		private void GridCt_AfterDeleteRow( object sender, C1.Win.C1FlexGrid.RowColEventArgs e )
		{
			UpdateTotal();
		}

		private void GridCt_BeforeEdit( object sender, C1.Win.C1FlexGrid.RowColEventArgs e )
		{

		}

		/// <summary>
		/// Gets the line's structure from dmbom1, limited to status 1 or 2 and to a structure code
		/// whose dmvt row has loai_vt 51. It then replaces the component rows linked to this line
		/// with one new row per structure row. Finally it refilters ListDataViews[2] to the current
		/// voucher.
		/// </summary>
		private void CreateBom1(string _ma_cau_truc, DataRow drv)
		{
			decimal so_luong_ph, sl_sp, sl_nvl;
			DateTime ngay_ct = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);

			so_luong_ph = Public.Get_Decimal(drv["so_luong"]);

			if (_ma_cau_truc != string.Empty)
			{
				DataTier query = new PELDERIX.Data.Table("dmbom1");
				query.Where = $"(status = '1' or status = '2') and ma_cau_truc = '{_ma_cau_truc.Replace("'", "''")}' and ma_cau_truc in (select ma_vt from dmvt where loai_vt = '51')";
				DataTable dt = query.ReadData();
				if (dt != null && dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];

					sl_sp = Public.Get_Decimal(dr["sl_sp"]);

					if (so_luong_ph == 0)
					{
						// A line quantity of 0 takes sl_sp from the first structure row, so the
						// component quantities below are worked out for that default.
						drv["so_luong"] = so_luong_ph = sl_sp;
					}
				}
				try
				{
					// Deleting from a DataView while enumerating it can throw once the view
					// changes; the error is shown and no new components are added next to the
					// old ones.
					foreach (DataRowView drView in voucherlib.voucherlib.ListDataViews[2])
						if (Public.Get_String(drv["ln"]) == Public.Get_String(drView["ln_item"]))
							drView.Delete();

				}
				catch (Exception ex) { Msg.Alert(ex.Message); return; };

				// When the component view is empty, numbering starts at Int16.MinValue. Otherwise
				// it starts 8 above the voucher's highest ln. For example, if the highest ln is
				// 16, the new rows get 24, 32 and so on.
				int ln = Int16.MinValue;
                if (voucherlib.voucherlib.ListDataViews[2].Count != 0) ln = Public.Get_Int(voucherlib.voucherlib.ListDataTables[2].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
				foreach (DataRow _dr in dt.Rows)
				{
					DataRow newDR = voucherlib.voucherlib.ListDataTables[2].NewRow();
					newDR["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					newDR["ln"] = ln;

					string v_ma_vt = Public.Get_String(_dr["ma_vt"]);
					string v_dvt = Public.Get_String(_dr["dvt"]);
					decimal v_he_so = Public.Get_Decimal(_dr["he_so"]);
					decimal v_so_luong = Public.Get_Decimal(_dr["so_luong"]);
					decimal v_so_luong_hao_hut = Public.Get_Decimal(_dr["so_luong_hao_hut"]);

					sl_nvl = Public.Get_Decimal(_dr["sl_sp"]);

					decimal thoi_gian_th = Public.Get_Decimal(_dr["thoi_gian_th"]);

					newDR.BeginEdit();
					newDR["ma_vt"] = v_ma_vt;
					string ten_vt = "";
					string ma_kho = "";
					DataRow drVt = Sql.GetRow(Public.cn, "dmvt", "ma_vt = '" + v_ma_vt.Replace("'", "''") + "'");
					if (drVt != null)
					{
						ten_vt = Public.Get_String(drVt["ten_vt"]);
						ma_kho = Public.Get_String(drVt["ma_kho"]);
					}
					newDR["ten_vt"] = ten_vt;

					newDR["dvt"] = v_dvt;
					newDR["he_so"] = v_he_so;
					newDR["ln_item"] = drv["ln"];
					newDR["ma_vt_item"] = drv["ma_vt"];
					newDR["ten_vt_item"] = drv["ten_vt"];
					// status_name and ma_vv are read from the parent item's dmvt row, not from the
					// component's row.
					newDR["status_name"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "status_name", "ma_vt = '" + Public.Get_String(drv["ma_vt"]).Replace("'", "''") + "'"));
					newDR["ecn_yn"] = voucherlib.voucherlib.drvPh["ecn_yn"];

					decimal v_sl_xuat = 0;
					if (sl_nvl != 0)
					{
						// Scales the structure quantity by the ratio of the line quantity to the
						// structure's sl_sp. For example, a line quantity of 10 with so_luong 2
						// and sl_sp 5 gives 4. If sl_sp is 0, the quantity stays 0 instead of
						// dividing by zero.
						v_sl_xuat = (so_luong_ph * v_so_luong / sl_nvl);
					}
					newDR["so_luong"] = v_sl_xuat;
					
					newDR["ma_kho"] = ma_kho;
					newDR["ma_vv"] = Public.Get_String(Sql.GetValue(Public.cn, "dmvt", "ma_vv", "ma_vt = '" + Public.Get_String(drv["ma_vt"]).Replace("'", "''") + "'"));
					newDR["ton13"] = Stock.Get_Ton13(ma_kho, v_ma_vt, true);

					newDR.EndEdit();
					voucherlib.voucherlib.ListDataTables[2].Rows.Add(newDR);

					ln = ln + 8;
				}

			}
			voucherlib.voucherlib.ListDataViews[2].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";

		}

		/// <summary>
		/// Calls the database function getiemstock with today's date (formatted through
		/// Convert_to_en_US), the warehouse, the item, the unit and the current voucher id. Single
		/// quotes are doubled and null arguments are sent as empty text. The scalar result is
		/// converted with Public.Get_Decimal.
		/// </summary>
		public static decimal Get_Stock_13(string _ma_kho, string _ma_vt, string _dvt)
		{
			decimal retVal = 0;
			string pNgay = Public.Convert_to_en_US(DateTime.Now.Date);
			string pStt_rec = Public.Get_String(voucherlib.voucherlib.curVoucherID);
			string cmd = string.Format("select * from  getiemstock('{0}' , '{1}' , '{2}' , '{3}', '{4}')", pNgay, (_ma_kho ?? "").Replace("'", "''"), (_ma_vt ?? "").Replace("'", "''"), (_dvt ?? "").Replace("'", "''"), pStt_rec.Replace("'", "''"));
			retVal = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, cmd));
			return retVal;
		}

		#region Load biên bản kiểm nghiệm
		/// <summary>
		/// Each case returns early when the edited value equals myGrid.Tag, so no lookup,
		/// recalculation or total update runs for it. The other values are read before the switch
		/// so that every case can use them.
		/// </summary>
		private void GridCt_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			FAGrid myGrid = sender as FAGrid;
			DataRowView drv = myGrid.Rows[e.Row].DataSource as DataRowView;

			string ma_vt = Public.Get_String(drv["ma_vt"]);
			string ma_vt1 = Public.Get_String(drv["ma_vt1"]);
			string ten_vt = Public.Get_String(drv["ten_vt"]);
			string ma_kho = Public.Get_String(drv["ma_kho"]);
			string dvt = Public.Get_String(drv["dvt"]);
			decimal ton13 = Public.Get_Decimal(drv["ton13"]);
			decimal so_luong = Public.Get_Decimal(drv["so_luong"]);
			decimal sl_xuat_kho = Public.Get_Decimal(drv["sl_xuat_kho"]);
			string so_ct_pd1 = Public.Get_String(drv["so_ct_pd1"]);
			decimal so_luong_pd1 = Public.Get_Decimal(drv["so_luong_pd1"]);
			string stt_rec_pd1 = Public.Get_String(drv["stt_rec_pd1"]);
			string stt_rec_pxa = Public.Get_String(drv["stt_rec_pxa"]);
			string ma_vv = Public.Get_String(drv["ma_vv"]);
			string ma_sp = Public.Get_String(drv["ma_sp"]);
			string ma_thao_tac = Public.Get_String(drv["ma_thao_tac"]);
			int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

			string stt_rec_pnd = Public.Get_String(drv["stt_rec_pnd"]);
			int ln_pnd = Public.Get_Int(drv["ln_pnd"]);

			switch (myGrid.Cols[e.Col].Name.ToLower())
			{
				case "ma_vt":
					if (ma_vt == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookma_vt = new FA.Form.LookUpLib(ma_vt, true, true, "dmvt");

					if (lookma_vt.drvReturn != null)
					{
						drv["ma_vt"] = ma_vt = Public.Get_String(lookma_vt.drvReturn["ma_vt"]);
						drv["ten_vt"] = lookma_vt.drvReturn["ten_vt"];
						// ma_vt1 is overwritten with the new item only when it already has a
						// value. An empty ma_vt1 stays empty.
						if (ma_vt1 != "")
						{
							drv["ma_vt1"] = ma_vt;
						}
						drv["dvt"] = dvt = Public.Get_String(lookma_vt.drvReturn["dvt"]);
						drv["ma_version"] = lookma_vt.drvReturn["ma_version"];
						drv["ma_kho"] = ma_kho = Public.Get_String(lookma_vt.drvReturn["ma_kho"]);
						// When the item has no default warehouse, stock is read for df.ds_kho13
						// instead.
						if (ma_kho == String.Empty)
							drv["ton13"] = Stock.Get_Ton13(df.ds_kho13, ma_vt, true);
						else
							drv["ton13"] = Stock.Get_Ton13(ma_kho, ma_vt, true);

						if (Public.Get_Int(((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue) == 2)
							drv["app_yn_i"] = 1;

						DataRow NewDR = drv.Row;
						// Only when ma_gd is 3 does a new item rebuild this line's component rows.
						if (Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]) == 3)
							CreateBom1(ma_vt, NewDR);
					}

					// Runs even when the lookup returned nothing.
					UpdateTotal();

					break;

				case "ma_vv":
					if (ma_vv == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookma_vv = new FA.Form.LookUpLib(ma_vv, false, true, "dmvv");

					if (lookma_vv.drvReturn != null)
					{
						drv["ma_vv"] = lookma_vv.drvReturn["ma_vv"];
						drv["ten_vv"] = lookma_vv.drvReturn["ten_vv"];
					}

					break;

				case "ma_sp":
					if (ma_sp == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookma_sp = new FA.Form.LookUpLib(ma_sp, false, true, "kieu_th = 1 AND ma_vt IN(SELECT ma_sp FROM dmbom1 WHERE ma_vt = '" + ma_vt.Replace("'", "''") + "')", "dmvt");

					if (lookma_sp.drvReturn != null)
					{
						drv["ma_sp"] = lookma_sp.drvReturn["ma_vt"];
					}

					break;

				case "ma_kho":
					if (ma_kho == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookma_kho = new FA.Form.LookUpLib(ma_kho, true, true, "dmkho");

					if (lookma_kho.drvReturn != null)
					{
						drv["ma_kho"] = ma_kho = Public.Get_String(lookma_kho.drvReturn["ma_kho"]);
						drv["ton13"] = Get_Stock_13(ma_kho, ma_vt, dvt);
					}

                    // When the voucher has more than one line and the user answers 1, the
                    // warehouse and a recalculated stock value are copied to every line.
                    // ListDataViews[1] is left filtered to the current voucher.
                    if (Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("COUNT(ma_vt)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) > 1)
					{
						if (Msg.Question(FA.Global.Message.Str("TL3"), 2) == 1)
						{
                            voucherlib.voucherlib.ListDataViews[1].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
                            foreach (DataRowView drvp in voucherlib.voucherlib.ListDataViews[1])
							{
								drvp.BeginEdit();
								drvp["ma_kho"] = ma_kho;
								drvp["ton13"] = ton13 = Stock.Get_Ton13(ma_kho, Public.Get_String(drvp["ma_vt"]), df.st_recalc == 1);
								drvp.EndEdit();
							}
						}
					}

					break;

				case "dvt":
					if (dvt == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookdvt = new FA.Form.LookUpLib(dvt, true, true, "dmdvt");

					if (lookdvt.drvReturn != null)
					{
						drv["dvt"] = dvt = Public.Get_String(lookdvt.drvReturn["dvt"]);
						drv["ton13"] = Get_Stock_13(ma_kho, ma_vt, dvt);
					}

					break;

				case "ma_thao_tac":
					if (ma_thao_tac == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookma_thao_tac = new FA.Form.LookUpLib(ma_thao_tac, true, true, "mfdmthaotac");

					if (lookma_thao_tac.drvReturn != null)
					{
						drv["ma_thao_tac"] = ma_thao_tac = Public.Get_String(lookma_thao_tac.drvReturn["ma_thao_tac"]);
					}

					break;

				case "so_luong":
					if (so_luong == Public.Get_Decimal(myGrid.Tag))
						return;

					// For ma_gd 1, 6 and 4, this limit applies only to a line linked to a
					// stt_rec_pd1 or stt_rec_pxa source whose item still equals ma_vt1. A quantity
					// above sl_xuat_kho is reset to it and the handler stops. For example,
					// entering 60 against 50 puts back 50.
					switch (ma_gd)
					{
						case 1:
						case 6:
						case 4:

							if (
								(so_luong > sl_xuat_kho) &&
								(stt_rec_pd1 != "" || stt_rec_pxa != "") && ma_vt == ma_vt1
								)
							{

								Msg.Alert("Số lượng yêu cầu không được vượt quá số lượng còn lại !");
								drv["so_luong"] = sl_xuat_kho;
								return;
							}

							break;

						case 3:
							// ma_gd 3 validates through Validate_So_luong, updates totals and
							// returns. It skips the receipt check and the sl_xuat_kho copy below.
							so_luong = Validate_So_luong(drv, ma_vt, so_luong);

							UpdateTotal();
							return;
					}

					// A line linked to a receipt may not take more than the receipt line's
					// quantity. Non-zero-status vouchers other than this one count against it. For
					// example, with 100 on the receipt, 70 already used elsewhere and 40 entered,
					// the total is 110, so the quantity becomes 0.
					if (stt_rec_pnd != "")
					{
						var sl = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT a.so_luong FROM ct74 a left join ph74 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec = '" + stt_rec_pnd.Replace("'", "''") + "' AND a.ln = " + ln_pnd + " AND b.status <> '0'"));

						var sl_da = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong) FROM ctdxnvl a left join phdxnvl b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_pnd = '" + stt_rec_pnd.Replace("'", "''") + "' AND a.ln_pnd = " + ln_pnd + " AND a.stt_rec <> '" + voucherlib.voucherlib.curVoucherID + "' AND b.status <> '0'"));

						sl_da = sl_da + so_luong;
						if (sl_da > sl)
						{
							Msg.Alert("Số lượng không được vượt quá số lượng trên phiếu nhập !");
							drv["so_luong"] = so_luong = 0;
						}
					}

					// Whatever quantity survives the checks also becomes sl_xuat_kho.
					drv["sl_xuat_kho"] = so_luong;
					UpdateTotal();

					break;

				case "so_luong_pd1":
					if (so_luong_pd1 == Public.Get_Decimal(myGrid.Tag))
						return;
					// The component amounts are recalculated only when the line is linked to a
					// stt_rec_pd1 source.
					if (stt_rec_pd1 != "")
						UpdateAmountComponent(so_luong_pd1, stt_rec_pd1);

					UpdateTotal();

					break;
			}
		}
		#endregion

		#region Load biên bản kiểm nghiệm
		/// <summary>
		/// Handles edits in the component grid. The parent line is the row selected in
		/// ListGridDetails[0], and its item, name and ln are stamped onto the edited row so it
		/// stays linked to that line.
		/// </summary>
		private void GridCt1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			FAGrid myGrid = sender as FAGrid;
			DataRowView drv = myGrid.Rows[e.Row].DataSource as DataRowView;

			string ma_vt = Public.Get_String(drv["ma_vt"]);
			string ma_kho = Public.Get_String(drv["ma_kho"]);
			string dvt = Public.Get_String(drv["dvt"]);
			string ma_vt_item = Public.Get_String(voucherlib.voucherlib.ListGridDetails[0].Rows[voucherlib.voucherlib.ListGridDetails[0].RowSel]["ma_vt"]);
			string ten_vt_item = Public.Get_String(voucherlib.voucherlib.ListGridDetails[0].Rows[voucherlib.voucherlib.ListGridDetails[0].RowSel]["ten_vt"]);
			int ln_item = Public.Get_Int(voucherlib.voucherlib.ListGridDetails[0].Rows[voucherlib.voucherlib.ListGridDetails[0].RowSel]["ln"]);

			switch (myGrid.Cols[e.Col].Name.ToLower())
			{
				case "ma_vt":
					if (ma_vt == Public.Get_String(myGrid.Tag))
						return;

					FA.Form.LookUpLib lookma_vt = new FA.Form.LookUpLib(ma_vt, true, true, "1 = 1", "dmvt");

					if (lookma_vt.drvReturn != null)
					{
						drv["ma_vt"] = ma_vt = Public.Get_String(lookma_vt.drvReturn["ma_vt"]);
						drv["ten_vt"] = lookma_vt.drvReturn["ten_vt"];
						drv["dvt"] = dvt = Public.Get_String(lookma_vt.drvReturn["dvt"]);
						// The conversion factor comes from dmqddvt for the new item and its
						// default unit.
						drv["he_so"] = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '" + dvt.Replace("'", "''") + "'"));
						drv["ma_kho"] = ma_kho = Public.Get_String(lookma_vt.drvReturn["ma_kho"]);
						drv["ton13"] = Stock.Get_Ton13(ma_kho, ma_vt, true);
						drv["ma_vt_item"] = ma_vt_item;
						drv["ten_vt_item"] = ten_vt_item;
						drv["ln_item"] = ln_item;
						drv["nhom_sp"] = Public.Get_String(lookma_vt.drvReturn["nhom_sp"]);
						drv["model"] = Public.Get_String(lookma_vt.drvReturn["model"]);
						drv["loai_vt"] = Public.Get_String(lookma_vt.drvReturn["loai_vt"]);
						// ma_vv and the _item attributes come from the parent item's dmvt row.
						// They are left unchanged if that row is not found.
						DataRow drVTItem = Sql.GetRow(Public.cn, "dmvt", "ma_vt = '" + ma_vt_item.Replace("'", "''") + "'");
						if (drVTItem != null)
						{
							drv["ma_vv"] = Public.Get_String(drVTItem["ma_vv"]);
							drv["loai_vt_item"] = Public.Get_String(drVTItem["loai_vt"]);
							drv["nhom_sp_item"] = Public.Get_String(drVTItem["nhom_sp"]);
							drv["model_item"] = Public.Get_String(drVTItem["model"]);
						}
					}

					UpdateTotal();

					break;

				case "ma_kho":
					if (ma_kho == Public.Get_String(myGrid.Tag))
						return;
					FA.Form.LookUpLib lookma_kho = new FA.Form.LookUpLib(ma_kho, true, true, "1 = 1", "dmkho");
					if (lookma_kho.drvReturn != null) drv["ma_kho"] = ma_kho = Public.Get_String(lookma_kho.drvReturn["ma_kho"]);
					// Stock is recalculated even when the lookup returned nothing, using the
					// warehouse already on the row.
					drv["ton13"] = Stock.Get_Ton13(ma_kho, ma_vt, df.st_recalc == 1);

					break;

				case "ecn_yn":
					int ecn = Public.Get_Int(drv["ecn_yn"]);
					if (ecn == Public.Get_Int(myGrid.Tag))
						return;
					// Any change to ecn_yn sets status_name to "NKLK".
					drv["status_name"] = "NKLK";

					break;
			}
		}

		private void GridCt1_BeforeAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			FAGrid myGrid = sender as FAGrid;
			DataRowView dr = myGrid.Rows[e.Row].DataSource as DataRowView;
		}
		#endregion Load biên bản kiểm nghiệm

		/// <summary>
		/// Removes the component rows whose ln_item equals the deleted line's ln, updates the
		/// totals, and then widens the component view back to the whole current voucher.
		/// </summary>
		private void GridCt_BeforeDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			FAGrid myGrid = sender as FAGrid;
			DataRowView dr = myGrid.Rows[e.Row].DataSource as DataRowView;

			// Rows with no bound DataRowView have no components to remove.
			if (dr == null)
				return;
			string ma_vt = Public.Get_String(dr["ma_vt"]);
			int ln = Public.Get_Int(dr["ln"]);
			voucherlib.voucherlib.ListDataViews[2].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' AND ln_item = " + ln;

			foreach (DataRowView drView in voucherlib.voucherlib.ListDataViews[2])
			{
				drView.Delete();
			}

			UpdateTotal();

			voucherlib.voucherlib.ListDataViews[2].RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";

		}
	}
}
