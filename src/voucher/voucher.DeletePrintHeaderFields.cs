/*
 * Implements the voucher form's delete, print, total and header-field handlers, all working on
 * shared static state in voucherlib.voucherlib. That state is the header currency manager cmPh,
 * the current header row drvPh, the detail tables and views at index 1, curVoucherID and the form
 * instance frmVoucher. Delete runs three blocking checks first, then asks for confirmation,
 * removes and saves the header, and moves the position. Print reads the current voucher through a
 * business tier, fills report variables, and previews or prints it. The Validated handlers do
 * nothing until FinishedLoad is true, then write any looked-up code and name into both the header
 * row and the form's text boxes.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;
using PELDERIX.Business;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using voucherlib;
using Global = FA.Global;

#endregion

namespace voucher
{
	/// <summary>
	/// Summary description for voucher.
	/// </summary>
	 

	public partial class voucher : FAForm
	{
        #region Menu commands & etc

        /// <summary>
        /// Returns false only when one of the three checks blocks deletion, after showing a
        /// Vietnamese or English alert chosen by M_LAN. If the user declines the confirmation,
        /// nothing is removed but the method still returns true.
        /// </summary>
        public bool Delete() {
            voucherlib.voucherlib.SetNotify(Global.Options.Str("m_process"));
            if (KiemTraPXA()) {
                string m_var_msg1 = "Phiếu đã xuất kho!";
                string m_var_msg2 = "This command: Have aready assembler.\n Please check again!";
                string m_var_msg = Global.Public.M_LAN == "V" ? m_var_msg1 : m_var_msg2;
                Msg.Alert(m_var_msg);
                return false;
            } 
            if (KiemTraPXB()) {
                string m_var_msg1 = "Phiếu đã xuất điều chuyển!";
                string m_var_msg2 = "This command: Have aready assembler.\n Please check again!";
                string m_var_msg = Global.Public.M_LAN == "V" ? m_var_msg1 : m_var_msg2;
                Msg.Alert(m_var_msg);
                return false;
            }
            
            if (KiemTraHKG()) {
                string m_var_msg1 = "Phiếu đã có yêu cầu hạ khổ!";
                string m_var_msg2 = "This command: Have aready assembler.\n Please check again!";
                string m_var_msg = Global.Public.M_LAN == "V" ? m_var_msg1 : m_var_msg2;
                Msg.Alert(m_var_msg);
                return false;
            }


            // Only an answer of 1 from the question dialog deletes; any other answer skips
            // straight to returning true.
            if (Msg.Question(Global.Options.Str("M_SURE_DELE"), DefaultResponse2.Button2) == 1) {
                
                // Removes the header at posPh, which is the index the shared library tracks, not
                // necessarily cmPh.Position.
                voucherlib.voucherlib.cmPh.RemoveAt(voucherlib.voucherlib.posPh);

                // Saving must follow RemoveAt so that the removal is part of the dataset being
                // persisted.
                voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);

                if (voucherlib.voucherlib.cmPh.Count > 0) {
                    // Moves off the deleted slot: position 0 goes forward to 1, and any other
                    // position steps back by one. For example, with four rows left, position 2
                    // becomes 1.
                    voucherlib.voucherlib.cmPh.Position = voucherlib.voucherlib.cmPh.Position == 0 ? voucherlib.voucherlib.cmPh.Position + 1 : voucherlib.voucherlib.cmPh.Position - 1;
                }

                voucherlib.voucherlib.SetNotify("");
                // The mode flag is set to 'U' only on the confirmed-delete path.
                voucherlib.voucherlib.M_MODE = 'U';
            }
            return true;
        }

	    /// <summary>
	    /// Dialog result decides the outcome: Cancel does nothing, Yes previews the report, and any
	    /// other result prints the number of copies. A copy count that converts to 0 or less also
	    /// skips reporting, and the dialog is disposed in every path.
	    /// </summary>
	    public void Print()
		{
			DataSet dataSource  = new DataSet();
			print print = new print();

            // Title and copy count are preset from the voucher-type settings, with the title's
            // language chosen by M_LAN.
            print.txtTitle.Value = Global.Public.M_LAN == "V"
                                       ? voucherlib.voucherlib.boDmct.Tieu_De_Ct
                                       : voucherlib.voucherlib.boDmct.Tieu_De_Ct2;
            print.txtSo_Lien.Value = voucherlib.voucherlib.boDmct.So_Lien;
            Global.reportlib.InitComboReport(print.cboMau_Bao_Cao, Global.Public.SysID);

            DialogResult confirm = print.ShowDialog();

            if (confirm != DialogResult.Cancel)
            {
                if (Global.Public.Get_Int(print.txtSo_Lien.Value) > 0)
                {
                    BusinessTier bo = new BritevelPrint();
                    bo.PhOrder = voucherlib.voucherlib.PhOrderDefault;
                    bo.CtOrder = voucherlib.voucherlib.CtOrderDefault;
                    // Filtering on curVoucherID limits the report dataset to the voucher currently
                    // shown.
                    bo.PhWhere = String.Format("stt_rec = '{0}'", voucherlib.voucherlib.curVoucherID);
                    dataSource = bo.ReadData();

                    // The combo's selected index is used as a row index into dtReports, so the
                    // combo must list reports in the same order. For example, a rep_file value
                    // "abc" becomes Rpts_Path + "abc.rpt".
                    string reportPath = Global.Public.Get_String(Global.reportlib.dtReports.Rows[print.cboMau_Bao_Cao.SelectedIndex]["rep_file"]);
                    reportPath = Global.Public.Rpts_Path + reportPath + ".rpt";

                    Global.reportlib rpt = new Global.reportlib(print, reportPath, dataSource);

                    // The current header row is handed to the report library alongside the dataset
                    // read above.
                    Global.reportlib.drReportData = voucherlib.voucherlib.drvPh.Row;

                    //Format date + Create report title & print options
                    DateTime today = Global.Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
                    // Message 401 is formatted with day, month and year as arguments 0, 1 and 2,
                    // in that order.
                    string t_date = Global.Message.Str("401");
                    t_date = string.Format(t_date, today.Day, today.Month, today.Year);

                    string t_num = Global.Message.Str("402");
                    t_num = string.Format(t_num, Global.Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]));

                    // Each query only tests whether a userinfopic row exists for the user id,
                    // returning 1 on a match. The result goes through Get_Int and is passed to the
                    // report as a flag.
                    string sql_ph_6 = "SELECT 1 FROM userinfopic WHERE user_id = " + Global.Public.Get_Int(voucherlib.voucherlib.drvPh["user_id0"]);
                    int user_tao = Global.Public.Get_Int(Global.Sql.SQLExecuteScalar(Global.Public.cn, sql_ph_6));
                    sql_ph_6 = "SELECT 1 FROM userinfopic WHERE user_id = " + Global.Public.Get_Int(voucherlib.voucherlib.drvPh["user_duyet"]);
                    int user_duyet = Global.Public.Get_Int(Global.Sql.SQLExecuteScalar(Global.Public.cn, sql_ph_6));

                    Global.reportlib.SetReportVar("title", print.txtTitle.Value);
                    Global.reportlib.SetReportVar("t_Date", t_date);
                    Global.reportlib.SetReportVar("t_Number", t_num);
                    Global.reportlib.SetReportVar("user_tao", user_tao);
                    Global.reportlib.SetReportVar("user_duyet", user_duyet );
                    
                    // A document count that converts to 0 is sent as the number 0; otherwise the
                    // raw entered value is passed through.
                    if(Global.Public.Get_Int(print.txtSo_Ct_Goc.Value) == 0)
                    {
                       Global.reportlib.SetReportVar("so_ct_goc",   0);
                    }
                    else
                    {
                        Global.reportlib.SetReportVar("so_ct_goc", print.txtSo_Ct_Goc.Value);
                    }

                    
                    // System-wide report variables are set after the voucher-specific ones above.
                    Global.reportlib.SetReportVars(Global.Public.SysID);

                    int numberCopy = Global.Public.Get_Int(print.txtSo_Lien.Value);
                    if (confirm == DialogResult.Yes) Global.reportlib.ShowReport();
                    else Global.reportlib.PrintReport(numberCopy);
                }
            }
            print.Dispose();
		}
		#endregion

        #region LookUp

        #endregion
        #region Event handling

        /// <summary>
        /// Sums so_luong over detail-table rows whose stt_rec equals curVoucherID and writes the
        /// same total to the header row and to the form's total box. For example, details of 3 and
        /// 4 give 7. The Compute call runs once for each target.
        /// </summary>
        public void UpdateTotal()
        {
            voucherlib.voucherlib.drvPh["t_so_luong"] = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");

            ((voucher)voucherlib.voucherlib.frmVoucher).txtT_so_luong.Value = voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
        }
       
  
        /// <summary>
        /// The transaction code can only change while the voucher has no detail rows. Otherwise the
        /// control is reverted to its old value and nothing else runs.
        /// </summary>
        private void txtMa_Gd_Validated(object sender, EventArgs e)
        {

            if (!voucherlib.voucherlib.FinishedLoad) return;
 
            if (voucherlib.voucherlib.ListDataViews[1].Count > 0)
            {
                txtMa_Gd.Value = txtMa_Gd.OldValue;
            }
            else
            {
                string s = Global.Public.Get_String(txtMa_Gd.Value); // last state
                string os = Global.Public.Get_String(txtMa_Gd.OldValue);

                // The lookup opens when the code changed, or when it is empty even if unchanged,
                // filtered to the current Ma_Ct.
                if (string.Compare(s, os) != 0 || s == string.Empty)
                {
                    LookUpLib dmgd = new LookUpLib(s, true, true, String.Format("ma_ct = '{0}'", voucherlib.voucherlib.Ma_Ct), "dmgd");

                    if (dmgd.drvReturn != null)
                    {
                        s = Global.Public.Get_String(dmgd.drvReturn["ma_gd"]);
                        string ten = Global.Public.Get_String(dmgd.drvReturn["ten_gd"]);
                        voucherlib.voucherlib.drvPh["ma_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_Gd.Value = s;
                        voucherlib.voucherlib.drvPh["ten_gd"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_gd.Value = ten;   
                       
                    }
                }

                #region
                // Codes 2, 3 and 5 set action and status to 1 and app_yn to 0. Codes 1, 9 and 4
                // set them to 2 and 1. Any other code leaves these fields as they were. These
                // branches run whether or not the lookup ran, using s as it stands after the
                // lookup.
                if (s == "2" || s == "3" || s == "5")
                {
                    ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = 1;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = 1;
                    voucherlib.voucherlib.drvPh["app_yn"] = 0;// ket thuc luon

                    foreach (DataRowView drv3 in voucherlib.voucherlib.ListDataViews[1])
                    {
                        drv3["app_yn_i"] = 0;
                    }
                }
                if (s == "1" || s == "9" || s == "4")
                {
                    ((voucher)voucherlib.voucherlib.frmVoucher).cboAction.SelectedValue = 2;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtStatus.SelectedValue = 2;

                    voucherlib.voucherlib.drvPh["app_yn"] =1; // ket thuc luon

                    foreach (DataRowView drv3 in voucherlib.voucherlib.ListDataViews[1])
                    {
                        drv3["app_yn_i"] = 1;//tu dong xac nhan
                    }
                }
                #endregion

                // Runs in every path where the voucher has no details, after the header fields
                // above are settled.
                Ma_Gd_Refresh();
            }
        }
        /// <summary>
        /// Employee lookup runs only when the entry differs from its old value. It searches the
        /// customer list restricted to nv_yn = 1 and copies ma_kh and ten_kh into the employee
        /// fields.
        /// </summary>
        private void txtMa_nv_Validated(object sender, EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;

            string s = Global.Public.Get_String(txtMa_nv.Value); // last state
            string os = Global.Public.Get_String(txtMa_nv.OldValue);

            if (string.Compare(s, os) != 0)
            {
                LookUpLib nv = new LookUpLib(s, false, true, "nv_yn = 1", "dmkh");

                if (nv.drvReturn != null)
                {
                    s = Global.Public.Get_String(nv.drvReturn["ma_kh"]);
                    string ten = Global.Public.Get_String(nv.drvReturn["ten_kh"]);

                    voucherlib.voucherlib.drvPh["ma_nv"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_nv.Value = s;
                    voucherlib.voucherlib.drvPh["ten_nv"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_nv.Value = ten;
                }
            }
        }
        /// <summary>
        /// The department lookup depends on the header's ma_gd, converted to an int. Codes 10, 11
        /// and 12 restrict choices to names containing QC or four listed department codes. Any
        /// other code uses the unfiltered lookup.
        /// </summary>
        private void txtMa_bp_Validated(object sender, EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;

            string s = Global.Public.Get_String(txtMa_bp.Value); // last state
            string os = Global.Public.Get_String(txtMa_bp.OldValue);
            int ma_gd = Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);

            if (string.Compare(s, os) != 0)
            {
                LookUpLib dmbp;
                if (ma_gd==10 || ma_gd==11 || ma_gd==12)
                {
                    dmbp = new LookUpLib(s, false, true, "(ten_bp like '%QC%' or ma_bp = '06081' or ma_bp = '060932' or ma_bp = '06011' or ma_bp = '06012')", "dmbp");

                    if (dmbp.drvReturn != null)
                    {
                        s = Global.Public.Get_String(dmbp.drvReturn["ma_bp"]);
                        string ten = Global.Public.Get_String(dmbp.drvReturn["ten_bp"]);

                        voucherlib.voucherlib.drvPh["ma_bp"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_bp.Value = s;
                        voucherlib.voucherlib.drvPh["ten_bp"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_bp.Value = ten;
                    }
                }
                else
                {
                    dmbp = new LookUpLib(s, false, true, "dmbp");

                    if (dmbp.drvReturn != null)
                    {
                        s = Global.Public.Get_String(dmbp.drvReturn["ma_bp"]);
                        string ten = Global.Public.Get_String(dmbp.drvReturn["ten_bp"]);

                        voucherlib.voucherlib.drvPh["ma_bp"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_bp.Value = s;
                        voucherlib.voucherlib.drvPh["ten_bp"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_bp.Value = ten;
                    }
                }
                
            }
        }
        /// <summary>
        /// Customer lookup runs only on a changed entry, restricted to kh_yn = 1, and writes the
        /// chosen code and name to both header and form.
        /// </summary>
        private void txtMa_kh_Validated(object sender, EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;

            string s = Global.Public.Get_String(txtMa_kh.Value); // last state
            string os = Global.Public.Get_String(txtMa_kh.OldValue);

            if (string.Compare(s, os) != 0)
            {
                LookUpLib dmkh = new LookUpLib(s, false, true, "kh_yn = 1", "dmkh");

                if (dmkh.drvReturn != null)
                {
                    s = Global.Public.Get_String(dmkh.drvReturn["ma_kh"]);
                    string ten = Global.Public.Get_String(dmkh.drvReturn["ten_kh"]);

                    voucherlib.voucherlib.drvPh["ma_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Value = s;
                    voucherlib.voucherlib.drvPh["ten_kh"] = ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Value = ten;
                }
            }
        }

        /// <summary>
        /// After loading, every validation of this field triggers Ma_Gd_Refresh, with no check for
        /// whether the value changed.
        /// </summary>
        private void txtLoai_ecn_Validated(object sender, EventArgs e)
        {
            if (!voucherlib.voucherlib.FinishedLoad) return;
            Ma_Gd_Refresh();
        }
        #endregion
    }
}
