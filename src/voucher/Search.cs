/*
 * Search dialog for the voucher screen. It turns the filled-in filter boxes into a master
 * condition and a detail condition, runs them through the shared voucherlib.boVoucher, and hands
 * any result back to the voucher screen. search_Load sets defaults, lookups and combo lists before
 * the user presses OK, and cmdOk_Click reads those controls. Most input boxes carry a Master# or
 * Detail# clause template in their Tag, which cmdOk_Click fills with the typed value. Detail
 * clauses are folded into an EXISTS subquery on M_Ph, and a search that finds nothing puts back
 * the earlier boVoucher filters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using FA.Form;
using FA.Form.Control;
using voucherlib;

namespace voucher
{
    /// <summary>
    /// The dialog closes after OK whatever the outcome; Cancel closes it through CancelButton and
    /// its DialogResult.
    /// </summary>
    public class search : FAForm 
    {
        private FATabControl tabSearch;
        private System.Windows.Forms.TabPage pageDk;
        private FAButton cmdOk;
        private FAButton cmdCancel;
        private FAGroupBox faGroupBox3;
        private FAGroupBox faGroupBox2;
        private FAGroupBox faGroupBox1;
        private FATextBox txtMa_Kho;
        private FALabel faLabel6;
        private FATextBox txtMa_Vt;
        private FALabel faLabel13;
        private FACombo txtStatus;
        private FALabel faLabel9;
        private FALabel faLabel10;
        private FATextBox txtLoc_NSD;
        private FATextBox txtSo_ct_pd1;
        private FALabel faLabel5;
        private FATextBox txtSo_Ct;
        private FALabel faLabel17;
        private FATextBox txtMa_dvcs;
        private FALabel faLabel11;
        private FALabel lblTen_dvcs;
        private FATextBox txtMa_Kh;
        private FALabel faLabel12;
        private FATextBox txtMa_Nt;
        private FALabel faLabel4;
        private FADateTime txtNgay_Lct2;
        private FADateTime txtNgay_Lct1;
        private FALabel faLabel2;
        private FATextBox txtSo_Ct2;
        private FATextBox txtSo_Ct1;
        private FALabel faLabel1;
        private FATextBox txtSo_ct_rew;
        private FALabel faLabel3;
        private FALabel faLabel7;
        private FACombo txtMa_gd;
        private FATextBox txtSo_ct_pxa;
        private FALabel faLabel8;
        private FATextBox txtSo_ct_pnd;
        private FALabel faLabel14;
        private FATextBox txtSo_ct_pxb;
        private FALabel faLabel15;
        private FATextBox txtMa_phan_xuong;
        private FALabel faLabel16;
        private FATextBox txtMa_bp;
        private FALabel faLabel19;
        private FALabel lblten_bp;
        private FALabel lblten_phan_xuong;
        private FATextBox txtdau_tuan;
        private FALabel faLabel20;
        private FATextBox txtpo_khsx;
        private FALabel faLabel18;
        /// <summary>
        /// Designer container released in Dispose; it stays null unless components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so a typed value stays one SQL string literal, for example
        /// O'Hara becomes O''Hara; null gives an empty string. Applied to the typed text values
        /// placed inside quotes below.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds cWhere for master rows and cCtWhere for detail rows as strings of AND clauses,
        /// then runs the search. For most boxes the template is read from the Tag with
        /// Strings.GetWordNum, using part 2 and '#' as separator, and filled by string.Format.
        /// Boxes left empty add no clause.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            string ma_dvcs = SmRightsLib.VoucherRights.GetBranchRights();

            // Both strings start with a clause that is always present, so every later filter can
            // begin with " AND ". Every search leaves out rows whose status is '*'.
            string cWhere = "status <> '*'",
                   cCtWhere = "1=1";

            // A value of "1" limits results to the current user's vouchers; search_Load forces
            // this for users without read rights.
            if (Public.Get_String(txtLoc_NSD.Value) == "1")
                cWhere += string.Format(" AND user_id0 = {0}", Session.CurrUserId);

            // "*" in the status combo means any status.
            if (Public.Get_String(txtStatus.SelectedValue) != "*")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtStatus.Tag), 2, '#'), SqlText(Public.Get_String(txtStatus.SelectedValue)));

            if (Public.Get_String(txtMa_dvcs.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_dvcs.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_dvcs.Value)));
            // The unit box matches by substring, so the branch rights always apply as well.
            cWhere += string.Format(" AND inlist(ma_dvcs,'{0}')", ma_dvcs);

            // Built here rather than from the Tag: the trimmed number must end with the typed
            // text, so 0012 finds PX0012 but not 0012A.
            if (Public.Get_String(txtSo_Ct.Value) != "")
                cWhere += string.Format(" AND trim(so_ct) like '%{0}'", SqlText(Public.Get_String(txtSo_Ct.Value).Trim()));

            // Width of the so_ct column, read before the range filters because both templates use
            // it as {0}. Left-padding both sides with spaces to this width makes the string
            // compare order shorter numbers first. With width 10, "99" pads to eight spaces plus
            // 99 and sorts before "100", which a bare compare would reverse.
            int so_ct_length = Public.Get_Int(Sql.GetValue(Public.cn, "columns", "length", "trim(column_name) = 'so_ct'"));
            if (Public.Get_String(txtSo_Ct1.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct1.Tag), 2, '#'), so_ct_length, SqlText(Public.Get_String(txtSo_Ct1.Value)));
            if (Public.Get_String(txtSo_Ct2.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct2.Tag), 2, '#'), so_ct_length, SqlText(Public.Get_String(txtSo_Ct2.Value)));
            // An empty date box reports the empty date and adds no bound. A set date is written
            // through Public.Convert_to_en_US into the quoted template.
            if (Public.Get_DateTime(txtNgay_Lct1.Value) != Public.GetEmptyDate())
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Lct1.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Lct1.Value));
            if (Public.Get_DateTime(txtNgay_Lct2.Value) != Public.GetEmptyDate())
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Lct2.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Lct2.Value));

            if (Public.Get_String(txtMa_Nt.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Nt.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Nt.Value)));
            if (Public.Get_String(txtMa_Kh.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kh.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Kh.Value)));
            if (Public.Get_String(txtMa_phan_xuong.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_phan_xuong.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_phan_xuong.Value)));
            if (Public.Get_String(txtMa_bp.Value) != "")
                cWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_bp.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_bp.Value)));
            // The transaction code clause is built here, not from the Tag; a selection that
            // converts to 0 adds no clause.
            if (Public.Get_Int(txtMa_gd.SelectedValue) != 0)
                cWhere += string.Format(" AND ma_gd = {0}", Public.Get_Int(txtMa_gd.SelectedValue));

            // Detail filters collect in cCtWhere and reach the master query only through the
            // subquery below.
            if (Public.Get_String(txtMa_Vt.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Vt.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Vt.Value)));
            if (Public.Get_String(txtMa_Kho.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kho.Tag), 2, '#'), SqlText(Public.Get_String(txtMa_Kho.Value)));
            if (Public.Get_String(txtSo_ct_pd1.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pd1.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pd1.Value)));
            if (Public.Get_String(txtSo_ct_rew.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_rew.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_rew.Value)));
            if (Public.Get_String(txtSo_ct_pxa.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pxa.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pxa.Value)));
            if (Public.Get_String(txtSo_ct_pnd.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pnd.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pnd.Value)));
            if (Public.Get_String(txtSo_ct_pxb.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pxb.Tag), 2, '#'), SqlText(Public.Get_String(txtSo_ct_pxb.Value)));
            if (Public.Get_String(txtpo_khsx.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtpo_khsx.Tag), 2, '#'), SqlText(Public.Get_String(txtpo_khsx.Value)));
            if (Public.Get_String(txtdau_tuan.Value) != "")
                cCtWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtdau_tuan.Tag), 2, '#'), SqlText(Public.Get_String(txtdau_tuan.Value)));

            // When any detail filter was added, a master row is kept only if at least one row of
            // boDmct.M_Ct with the same stt_rec meets all of them.
            if (cCtWhere.Trim() != "1=1")
                cWhere += string.Format(" AND exists (select 1 from {0} where stt_rec = {1}.stt_rec and {2})", voucherlib.voucherlib.boDmct.M_Ct, voucherlib.voucherlib.boDmct.M_Ph, cCtWhere);

            // The current values are saved so a search with no hits can put them back.
            string oldPhWhere = voucherlib.voucherlib.boVoucher.PhWhere;
            int oldFirst = voucherlib.voucherlib.boVoucher.First;
            string oldCtWhere = voucherlib.voucherlib.boVoucher.CtWhere;

            // The three values are set together before ReadData is called.
            voucherlib.voucherlib.boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(cWhere);
            voucherlib.voucherlib.boVoucher.First = -1;
            voucherlib.voucherlib.boVoucher.CtWhere = cCtWhere;
            DataSet ds = voucherlib.voucherlib.boVoucher.ReadData();

            // No rows: show system message 017 and restore the saved values, leaving the voucher
            // screen's filters as they were.
            if (voucherlib.voucherlib.boVoucher.AffectedRecords < 1)
            {
                Msg.Alert(SysMessage.Str("017"), this.Text);
                voucherlib.voucherlib.boVoucher.PhWhere = oldPhWhere;
                voucherlib.voucherlib.boVoucher.First = oldFirst;
                voucherlib.voucherlib.boVoucher.CtWhere = oldCtWhere;
            }
            else
            {
                // Found rows replace the shared dataset, and the screen is re-initialised and
                // rebound. With more than one row in the first list view it switches to View;
                // otherwise it shows the single row through the position-changed handler.
                voucherlib.voucherlib.dsVoucher = ds;
                voucherlib.voucherlib.VoucherInit(false);
                voucherlib.voucherlib.SetDBindings();
                if (voucherlib.voucherlib.ListDataViews[0].Count > 1)
                    voucherlib.voucherlib.View();
                else
                    voucherlib.voucherlib.cmPh_PositionChanged(null, null);
            }
            // Reached after either outcome.
            this.Close();
        }

        /// <summary>
        /// Prepares the controls that cmdOk_Click reads: it sets the default unit, attaches lookups
        /// and fills the two combo lists.
        /// </summary>
        private void search_Load(object sender, System.EventArgs e)
        {
            txtMa_dvcs.Value = Session.DfUnit;

            string ma_dvcs = SmRightsLib.VoucherRights.GetBranchRights();
            // The unit lookup offers only the units allowed by the branch rights, matching the
            // branch clause in cmdOk_Click.
            string filter = string.Format("inlist(ma_dvcs,'{0}')", ma_dvcs);

            // Both the txtMa_phan_xuong and txtMa_bp boxes look up in dmbp.
            new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, filter, "dmdvcs");
            new LookUpLib(txtMa_Nt, null, false, true, "dmnt");
            new LookUpLib(txtMa_Kh, null, false, true, "dmkh");
            new LookUpLib(txtMa_Vt, null, false, true, "dmvt");
            new LookUpLib(txtMa_Kho, null, false, true, "dmkho2");
            new LookUpLib(txtMa_phan_xuong, lblten_phan_xuong, false, true, "dmbp");
            new LookUpLib(txtMa_bp, lblten_bp, false, true, "dmbp");

            // Only "V" and "E" load the list, taking names from ten_gd or ten_gd2. Any other
            // language leaves the combo as the designer set it.
            switch (Public.M_LAN)
            {
                case "V":
                    SoreportLib.Control.Init_Combobox(txtMa_gd, Public.syscn, "dmmagd", "select ma_gd::character varying(2) as id, ten_gd as name from dmmagd where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' AND status = '1' ORDER BY ma_gd", "*");
                    break;
                case "E":
                    SoreportLib.Control.Init_Combobox(txtMa_gd, Public.syscn, "dmmagd", "select ma_gd::character varying(2) as id, ten_gd2 as name from dmmagd where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' AND status = '1' ORDER BY ma_gd", "*");
                    break;
            }

            // Users with read rights, and admins, may switch the user filter off. Everyone else is
            // fixed to "1" and sees only their own vouchers.
            if (((Security.CheckRights("read")) || (Session.Is_Admin)))
            {
                txtLoc_NSD.Enabled = true;
            }
            else
            {
                txtLoc_NSD.Value = "1";
                txtLoc_NSD.Enabled = false;
            }

            // The status list follows the same language rule as the transaction list, using
            // statusname or statusname2.
            switch (Public.M_LAN)
            {
                case "V":
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");
                    break;
                case "E":
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname2 as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");
                    break;
            }
        }

        private void faGroupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer components only when called with disposing true, then lets the
        /// base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Tags set here are the clause templates cmdOk_Click reads for most
        /// boxes, so a filter's SQL is edited in its Tag. Several detail boxes and their labels are
        /// hidden, yet cmdOk_Click still reads them.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(search));
            FAList faList1 = new FAList();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            FAList faList2 = new FAList();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            FAList faList3 = new FAList();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            FAList faList4 = new FAList();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            this.tabSearch = new FATabControl();
            this.pageDk = new System.Windows.Forms.TabPage();
            this.faGroupBox2 = new FAGroupBox();
            this.txtSo_ct_pxb = new FATextBox();
            this.faLabel15 = new FALabel();
            this.txtSo_ct_pnd = new FATextBox();
            this.faLabel14 = new FALabel();
            this.txtSo_ct_pxa = new FATextBox();
            this.faLabel8 = new FALabel();
            this.txtSo_ct_rew = new FATextBox();
            this.faLabel3 = new FALabel();
            this.txtSo_ct_pd1 = new FATextBox();
            this.faLabel5 = new FALabel();
            this.txtMa_Vt = new FATextBox();
            this.txtMa_Kho = new FATextBox();
            this.faLabel13 = new FALabel();
            this.faLabel6 = new FALabel();
            this.faGroupBox3 = new FAGroupBox();
            this.txtStatus = new FACombo();
            this.faLabel9 = new FALabel();
            this.faLabel10 = new FALabel();
            this.txtLoc_NSD = new FATextBox();
            this.faGroupBox1 = new FAGroupBox();
            this.lblten_bp = new FALabel();
            this.lblten_phan_xuong = new FALabel();
            this.txtMa_bp = new FATextBox();
            this.faLabel19 = new FALabel();
            this.txtMa_phan_xuong = new FATextBox();
            this.faLabel16 = new FALabel();
            this.txtMa_gd = new FACombo();
            this.faLabel7 = new FALabel();
            this.txtSo_Ct = new FATextBox();
            this.faLabel17 = new FALabel();
            this.txtMa_dvcs = new FATextBox();
            this.faLabel11 = new FALabel();
            this.lblTen_dvcs = new FALabel();
            this.txtMa_Kh = new FATextBox();
            this.faLabel12 = new FALabel();
            this.txtMa_Nt = new FATextBox();
            this.faLabel4 = new FALabel();
            this.txtNgay_Lct2 = new FADateTime();
            this.txtNgay_Lct1 = new FADateTime();
            this.faLabel2 = new FALabel();
            this.txtSo_Ct2 = new FATextBox();
            this.txtSo_Ct1 = new FATextBox();
            this.faLabel1 = new FALabel();
            this.cmdOk = new FAButton();
            this.cmdCancel = new FAButton();
            this.faLabel18 = new FALabel();
            this.txtpo_khsx = new FATextBox();
            this.faLabel20 = new FALabel();
            this.txtdau_tuan = new FATextBox();
            this.tabSearch.SuspendLayout();
            this.pageDk.SuspendLayout();
            this.faGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_rew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            this.faGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).BeginInit();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_phan_xuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_gd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtpo_khsx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdau_tuan)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSearch
            // 
            this.tabSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabSearch.Controls.Add(this.pageDk);
            this.tabSearch.Location = new System.Drawing.Point(0, 0);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.SelectedIndex = 0;
            this.tabSearch.Size = new System.Drawing.Size(522, 456);
            this.tabSearch.TabIndex = 0;
            // 
            // pageDk
            // 
            this.pageDk.Controls.Add(this.faGroupBox2);
            this.pageDk.Controls.Add(this.faGroupBox3);
            this.pageDk.Controls.Add(this.faGroupBox1);
            this.pageDk.Location = new System.Drawing.Point(4, 22);
            this.pageDk.Name = "pageDk";
            this.pageDk.Padding = new System.Windows.Forms.Padding(3);
            this.pageDk.Size = new System.Drawing.Size(514, 430);
            this.pageDk.TabIndex = 0;
            this.pageDk.Tag = "#L=010#";
            this.pageDk.Text = "Dieu kien loc";
            this.pageDk.UseVisualStyleBackColor = true;
            // 
            // faGroupBox2
            // 
            this.faGroupBox2.Controls.Add(this.txtdau_tuan);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pxb);
            this.faGroupBox2.Controls.Add(this.faLabel20);
            this.faGroupBox2.Controls.Add(this.faLabel15);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pnd);
            this.faGroupBox2.Controls.Add(this.faLabel14);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pxa);
            this.faGroupBox2.Controls.Add(this.faLabel8);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_rew);
            this.faGroupBox2.Controls.Add(this.faLabel3);
            this.faGroupBox2.Controls.Add(this.txtpo_khsx);
            this.faGroupBox2.Controls.Add(this.faLabel18);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pd1);
            this.faGroupBox2.Controls.Add(this.faLabel5);
            this.faGroupBox2.Controls.Add(this.txtMa_Vt);
            this.faGroupBox2.Controls.Add(this.txtMa_Kho);
            this.faGroupBox2.Controls.Add(this.faLabel13);
            this.faGroupBox2.Controls.Add(this.faLabel6);
            this.faGroupBox2.Location = new System.Drawing.Point(6, 244);
            this.faGroupBox2.Name = "faGroupBox2";
            this.faGroupBox2.Size = new System.Drawing.Size(504, 128);
            this.faGroupBox2.TabIndex = 1;
            this.faGroupBox2.TabStop = false;
            // 
            // txtSo_ct_pxb
            // 
            this.txtSo_ct_pxb.AttachInGrid = false;
            this.txtSo_ct_pxb.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pxb.Items = null;
            this.txtSo_ct_pxb.Location = new System.Drawing.Point(409, 102);
            this.txtSo_ct_pxb.MaxLength = 0;
            this.txtSo_ct_pxb.Name = "txtSo_ct_pxb";
            this.txtSo_ct_pxb.OldValue = null;
            this.txtSo_ct_pxb.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_ct_pxb.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_ct_pxb.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_ct_pxb.Size = new System.Drawing.Size(89, 20);
            this.txtSo_ct_pxb.TabIndex = 200;
            this.txtSo_ct_pxb.Tag = "Detail# AND so_ct_pxb LIKE '%{0}%'#";
            this.txtSo_ct_pxb.Visible = false;
            // 
            // faLabel15
            // 
            this.faLabel15.AutoSize = true;
            this.faLabel15.Location = new System.Drawing.Point(280, 105);
            this.faLabel15.Name = "faLabel15";
            this.faLabel15.Size = new System.Drawing.Size(54, 13);
            this.faLabel15.TabIndex = 201;
            this.faLabel15.Tag = "#L=046#";
            this.faLabel15.Value = "Số lệnh sx";
            this.faLabel15.Visible = false;
            // 
            // txtSo_ct_pnd
            // 
            this.txtSo_ct_pnd.AttachInGrid = false;
            this.txtSo_ct_pnd.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pnd.Items = null;
            this.txtSo_ct_pnd.Location = new System.Drawing.Point(409, 64);
            this.txtSo_ct_pnd.MaxLength = 0;
            this.txtSo_ct_pnd.Name = "txtSo_ct_pnd";
            this.txtSo_ct_pnd.OldValue = null;
            this.txtSo_ct_pnd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_ct_pnd.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_ct_pnd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_ct_pnd.Size = new System.Drawing.Size(89, 20);
            this.txtSo_ct_pnd.TabIndex = 198;
            this.txtSo_ct_pnd.Tag = "Detail# AND so_ct_pnd LIKE '%{0}%'#";
            this.txtSo_ct_pnd.Visible = false;
            // 
            // faLabel14
            // 
            this.faLabel14.AutoSize = true;
            this.faLabel14.Location = new System.Drawing.Point(295, 67);
            this.faLabel14.Name = "faLabel14";
            this.faLabel14.Size = new System.Drawing.Size(54, 13);
            this.faLabel14.TabIndex = 199;
            this.faLabel14.Tag = "#L=045#";
            this.faLabel14.Value = "Số phiếu xuất kho";
            this.faLabel14.Visible = false;
            // 
            // txtSo_ct_pxa
            // 
            this.txtSo_ct_pxa.AttachInGrid = false;
            this.txtSo_ct_pxa.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pxa.Items = null;
            this.txtSo_ct_pxa.Location = new System.Drawing.Point(409, 40);
            this.txtSo_ct_pxa.MaxLength = 0;
            this.txtSo_ct_pxa.Name = "txtSo_ct_pxa";
            this.txtSo_ct_pxa.OldValue = null;
            this.txtSo_ct_pxa.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_ct_pxa.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_ct_pxa.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_ct_pxa.Size = new System.Drawing.Size(89, 20);
            this.txtSo_ct_pxa.TabIndex = 196;
            this.txtSo_ct_pxa.Tag = "Detail# AND so_ct_pxa LIKE '%{0}%'#";
            this.txtSo_ct_pxa.Visible = false;
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(295, 43);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(48, 13);
            this.faLabel8.TabIndex = 197;
            this.faLabel8.Tag = "#L=019#";
            this.faLabel8.Value = "Số phiếu xuất kho";
            this.faLabel8.Visible = false;
            // 
            // txtSo_ct_rew
            // 
            this.txtSo_ct_rew.AttachInGrid = false;
            this.txtSo_ct_rew.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_rew.Items = null;
            this.txtSo_ct_rew.Location = new System.Drawing.Point(409, 16);
            this.txtSo_ct_rew.MaxLength = 0;
            this.txtSo_ct_rew.Name = "txtSo_ct_rew";
            this.txtSo_ct_rew.OldValue = null;
            this.txtSo_ct_rew.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_ct_rew.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_ct_rew.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_ct_rew.Size = new System.Drawing.Size(89, 20);
            this.txtSo_ct_rew.TabIndex = 194;
            this.txtSo_ct_rew.Tag = "Detail# AND so_ct_rew LIKE '%{0}%'#";
            this.txtSo_ct_rew.Visible = false;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(295, 19);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 195;
            this.faLabel3.Tag = "#L=041#";
            this.faLabel3.Value = "Số phiếu Rework";
            this.faLabel3.Visible = false;
            // 
            // txtSo_ct_pd1
            // 
            this.txtSo_ct_pd1.AttachInGrid = false;
            this.txtSo_ct_pd1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pd1.Items = null;
            this.txtSo_ct_pd1.Location = new System.Drawing.Point(409, 78);
            this.txtSo_ct_pd1.MaxLength = 0;
            this.txtSo_ct_pd1.Name = "txtSo_ct_pd1";
            this.txtSo_ct_pd1.OldValue = null;
            this.txtSo_ct_pd1.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_ct_pd1.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_ct_pd1.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_ct_pd1.Size = new System.Drawing.Size(89, 20);
            this.txtSo_ct_pd1.TabIndex = 2;
            this.txtSo_ct_pd1.Tag = "Detail# AND (so_ct_pd1 LIKE '%{0}%' OR so_ct_pd1b LIKE '%{0}%')#";
            this.txtSo_ct_pd1.Visible = false;
            // 
            // faLabel5
            // 
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(280, 81);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(48, 13);
            this.faLabel5.TabIndex = 193;
            this.faLabel5.Tag = "#L=924#";
            this.faLabel5.Value = "Số lệnh sx";
            this.faLabel5.Visible = false;
            // 
            // txtMa_Vt
            // 
            this.txtMa_Vt.AttachInGrid = false;
            this.txtMa_Vt.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Vt.Items = null;
            this.txtMa_Vt.Location = new System.Drawing.Point(135, 15);
            this.txtMa_Vt.MaxLength = 0;
            this.txtMa_Vt.Name = "txtMa_Vt";
            this.txtMa_Vt.OldValue = null;
            this.txtMa_Vt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_Vt.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_Vt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_Vt.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Vt.TabIndex = 0;
            this.txtMa_Vt.Tag = "Detail# AND ma_vt LIKE '%{0}%'#";
            // 
            // txtMa_Kho
            // 
            this.txtMa_Kho.AttachInGrid = false;
            this.txtMa_Kho.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kho.Items = null;
            this.txtMa_Kho.Location = new System.Drawing.Point(135, 40);
            this.txtMa_Kho.MaxLength = 0;
            this.txtMa_Kho.Name = "txtMa_Kho";
            this.txtMa_Kho.OldValue = null;
            this.txtMa_Kho.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_Kho.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_Kho.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_Kho.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kho.TabIndex = 1;
            this.txtMa_Kho.Tag = "Detail# AND ma_kho LIKE '%{0}%'#";
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(6, 19);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(54, 13);
            this.faLabel13.TabIndex = 41;
            this.faLabel13.Tag = "#L=125#";
            this.faLabel13.Value = "Ma vat tu";
            // 
            // faLabel6
            // 
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(6, 44);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(48, 13);
            this.faLabel6.TabIndex = 36;
            this.faLabel6.Tag = "#L=123#";
            this.faLabel6.Value = "Ma kho";
            // 
            // faGroupBox3
            // 
            this.faGroupBox3.Controls.Add(this.txtStatus);
            this.faGroupBox3.Controls.Add(this.faLabel9);
            this.faGroupBox3.Controls.Add(this.faLabel10);
            this.faGroupBox3.Controls.Add(this.txtLoc_NSD);
            this.faGroupBox3.Location = new System.Drawing.Point(6, 378);
            this.faGroupBox3.Name = "faGroupBox3";
            this.faGroupBox3.Size = new System.Drawing.Size(504, 42);
            this.faGroupBox3.TabIndex = 2;
            this.faGroupBox3.TabStop = false;
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style1;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.txtStatus.ContentHeight = 15;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 15;
            this.txtStatus.EvenRowStyle = style2;
            this.txtStatus.FooterStyle = style3;
            this.txtStatus.HeadingStyle = style4;
            this.txtStatus.HighLightRowStyle = style5;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            faList1.Display = "Sử dụng";
            faList1.Value = "1";
            this.txtStatus.List = new FAList[] { faList1 };
            this.txtStatus.Location = new System.Drawing.Point(269, 12);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style6;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList2.Display = "Sử dụng";
            faList2.Value = "1";
            this.txtStatus.select = faList2;
            this.txtStatus.SelectedStyle = style7;
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.Style = style8;
            this.txtStatus.TabIndex = 1;
            this.txtStatus.Tag = "Master# AND status = '{0}'#";
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(6, 16);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(48, 13);
            this.faLabel9.TabIndex = 35;
            this.faLabel9.Tag = "#L=114#";
            this.faLabel9.Value = "Lọc theo NSD (0/1)";
            // 
            // faLabel10
            // 
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(174, 16);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(54, 13);
            this.faLabel10.TabIndex = 36;
            this.faLabel10.Tag = "#L=115#";
            this.faLabel10.Value = "Trang thai";
            // 
            // txtLoc_NSD
            // 
            this.txtLoc_NSD.AttachInGrid = false;
            this.txtLoc_NSD.BorderColor = System.Drawing.Color.Gray;
            this.txtLoc_NSD.Items = "0|1";
            this.txtLoc_NSD.Location = new System.Drawing.Point(120, 12);
            this.txtLoc_NSD.MaxLength = 1;
            this.txtLoc_NSD.Name = "txtLoc_NSD";
            this.txtLoc_NSD.OldValue = null;
            this.txtLoc_NSD.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtLoc_NSD.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtLoc_NSD.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtLoc_NSD.Size = new System.Drawing.Size(36, 20);
            this.txtLoc_NSD.TabIndex = 0;
            this.txtLoc_NSD.TabStop = false;
            this.txtLoc_NSD.Tag = null;
            this.txtLoc_NSD.Value = "0";
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.lblten_bp);
            this.faGroupBox1.Controls.Add(this.lblten_phan_xuong);
            this.faGroupBox1.Controls.Add(this.txtMa_bp);
            this.faGroupBox1.Controls.Add(this.faLabel19);
            this.faGroupBox1.Controls.Add(this.txtMa_phan_xuong);
            this.faGroupBox1.Controls.Add(this.faLabel16);
            this.faGroupBox1.Controls.Add(this.txtMa_gd);
            this.faGroupBox1.Controls.Add(this.faLabel7);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct);
            this.faGroupBox1.Controls.Add(this.faLabel17);
            this.faGroupBox1.Controls.Add(this.txtMa_dvcs);
            this.faGroupBox1.Controls.Add(this.faLabel11);
            this.faGroupBox1.Controls.Add(this.lblTen_dvcs);
            this.faGroupBox1.Controls.Add(this.txtMa_Kh);
            this.faGroupBox1.Controls.Add(this.faLabel12);
            this.faGroupBox1.Controls.Add(this.txtMa_Nt);
            this.faGroupBox1.Controls.Add(this.faLabel4);
            this.faGroupBox1.Controls.Add(this.txtNgay_Lct2);
            this.faGroupBox1.Controls.Add(this.txtNgay_Lct1);
            this.faGroupBox1.Controls.Add(this.faLabel2);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct2);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct1);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Location = new System.Drawing.Point(6, -2);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(504, 227);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            this.faGroupBox1.Enter += new System.EventHandler(this.faGroupBox1_Enter);
            // 
            // lblten_bp
            // 
            this.lblten_bp.AutoSize = true;
            this.lblten_bp.Location = new System.Drawing.Point(231, 178);
            this.lblten_bp.Name = "lblten_bp";
            this.lblten_bp.Size = new System.Drawing.Size(50, 13);
            this.lblten_bp.TabIndex = 202;
            this.lblten_bp.Tag = null;
            this.lblten_bp.Value = "Ma khach hang";
            // 
            // lblten_phan_xuong
            // 
            this.lblten_phan_xuong.AutoSize = true;
            this.lblten_phan_xuong.Location = new System.Drawing.Point(232, 154);
            this.lblten_phan_xuong.Name = "lblten_phan_xuong";
            this.lblten_phan_xuong.Size = new System.Drawing.Size(97, 13);
            this.lblten_phan_xuong.TabIndex = 201;
            this.lblten_phan_xuong.Tag = null;
            this.lblten_phan_xuong.Value = "Ma khach hang";
            // 
            // txtMa_bp
            // 
            this.txtMa_bp.AttachInGrid = false;
            this.txtMa_bp.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_bp.Items = null;
            this.txtMa_bp.Location = new System.Drawing.Point(135, 175);
            this.txtMa_bp.MaxLength = 0;
            this.txtMa_bp.Name = "txtMa_bp";
            this.txtMa_bp.OldValue = null;
            this.txtMa_bp.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_bp.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_bp.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_bp.Size = new System.Drawing.Size(89, 20);
            this.txtMa_bp.TabIndex = 199;
            this.txtMa_bp.Tag = "Master# AND ma_bp LIKE '%{0}%'#";
            // 
            // faLabel19
            // 
            this.faLabel19.AutoSize = true;
            this.faLabel19.Location = new System.Drawing.Point(5, 177);
            this.faLabel19.Name = "faLabel19";
            this.faLabel19.Size = new System.Drawing.Size(54, 13);
            this.faLabel19.TabIndex = 200;
            this.faLabel19.Tag = "#L=012#";
            this.faLabel19.Value = "Ma khach hang";
            // 
            // txtMa_phan_xuong
            // 
            this.txtMa_phan_xuong.AttachInGrid = false;
            this.txtMa_phan_xuong.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_phan_xuong.Items = null;
            this.txtMa_phan_xuong.Location = new System.Drawing.Point(136, 151);
            this.txtMa_phan_xuong.MaxLength = 0;
            this.txtMa_phan_xuong.Name = "txtMa_phan_xuong";
            this.txtMa_phan_xuong.OldValue = null;
            this.txtMa_phan_xuong.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_phan_xuong.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_phan_xuong.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_phan_xuong.Size = new System.Drawing.Size(89, 20);
            this.txtMa_phan_xuong.TabIndex = 196;
            this.txtMa_phan_xuong.Tag = "Master# AND ma_phan_xuong LIKE '%{0}%'#";
            // 
            // faLabel16
            // 
            this.faLabel16.AutoSize = true;
            this.faLabel16.Location = new System.Drawing.Point(6, 153);
            this.faLabel16.Name = "faLabel16";
            this.faLabel16.Size = new System.Drawing.Size(54, 13);
            this.faLabel16.TabIndex = 197;
            this.faLabel16.Tag = "#L=926#";
            this.faLabel16.Value = "Ma khach hang";
            // 
            // txtMa_gd
            // 
            this.txtMa_gd.AddItemSeparator = ';';
            this.txtMa_gd.Caption = "";
            this.txtMa_gd.CaptionHeight = 17;
            this.txtMa_gd.CaptionStyle = style9;
            this.txtMa_gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtMa_gd.ColumnCaptionHeight = 17;
            this.txtMa_gd.ColumnFooterHeight = 17;
            this.txtMa_gd.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.txtMa_gd.ContentHeight = 15;
            this.txtMa_gd.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtMa_gd.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtMa_gd.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMa_gd.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMa_gd.EditorHeight = 15;
            this.txtMa_gd.EvenRowStyle = style10;
            this.txtMa_gd.FooterStyle = style11;
            this.txtMa_gd.HeadingStyle = style12;
            this.txtMa_gd.HighLightRowStyle = style13;
            this.txtMa_gd.Images.Add(((System.Drawing.Image)(resources.GetObject("txtMa_gd.Images"))));
            this.txtMa_gd.ItemHeight = 15;
            this.txtMa_gd.ItemsString = null;
            faList3.Display = "Sử dụng";
            faList3.Value = "1";
            this.txtMa_gd.List = new FAList[] { faList3 };
            this.txtMa_gd.Location = new System.Drawing.Point(135, 199);
            this.txtMa_gd.MatchEntryTimeout = ((long)(2000));
            this.txtMa_gd.MaxDropDownItems = ((short)(5));
            this.txtMa_gd.MaxLength = 32767;
            this.txtMa_gd.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtMa_gd.Name = "txtMa_gd";
            this.txtMa_gd.OddRowStyle = style14;
            this.txtMa_gd.OldValue = null;
            this.txtMa_gd.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtMa_gd.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtMa_gd.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList4.Display = "Sử dụng";
            faList4.Value = "1";
            this.txtMa_gd.select = faList4;
            this.txtMa_gd.SelectedStyle = style15;
            this.txtMa_gd.Size = new System.Drawing.Size(187, 21);
            this.txtMa_gd.Style = style16;
            this.txtMa_gd.TabIndex = 195;
            this.txtMa_gd.Tag = "Master# AND status = '{0}'#";
            this.txtMa_gd.Text = "faCombo1";
            this.txtMa_gd.PropBag = resources.GetString("txtMa_gd.PropBag");
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(6, 203);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(48, 13);
            this.faLabel7.TabIndex = 194;
            this.faLabel7.Tag = "#L=042#";
            this.faLabel7.Value = "Ma khach hang";
            // 
            // txtSo_Ct
            // 
            this.txtSo_Ct.AttachInGrid = false;
            this.txtSo_Ct.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct.Items = null;
            this.txtSo_Ct.Location = new System.Drawing.Point(136, 35);
            this.txtSo_Ct.MaxLength = 0;
            this.txtSo_Ct.Name = "txtSo_Ct";
            this.txtSo_Ct.OldValue = null;
            this.txtSo_Ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_Ct.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_Ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_Ct.Size = new System.Drawing.Size(89, 20);
            this.txtSo_Ct.TabIndex = 1;
            this.txtSo_Ct.Tag = "Master# AND trim(so_ct)  like trim( {0})#";
            // 
            // faLabel17
            // 
            this.faLabel17.AutoSize = true;
            this.faLabel17.Location = new System.Drawing.Point(6, 39);
            this.faLabel17.Name = "faLabel17";
            this.faLabel17.Size = new System.Drawing.Size(54, 13);
            this.faLabel17.TabIndex = 192;
            this.faLabel17.Tag = "#L=923#";
            this.faLabel17.Value = "Số chứng từ";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.White;
            this.txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(136, 12);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_dvcs.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_dvcs.Size = new System.Drawing.Size(89, 20);
            this.txtMa_dvcs.TabIndex = 0;
            this.txtMa_dvcs.Tag = "Master# AND ma_dvcs LIKE '%{0}%'#";
            // 
            // faLabel11
            // 
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(6, 17);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(54, 13);
            this.faLabel11.TabIndex = 191;
            this.faLabel11.Tag = "#L=922#";
            this.faLabel11.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(231, 15);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 190;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(136, 127);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_Kh.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_Kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_Kh.Size = new System.Drawing.Size(89, 20);
            this.txtMa_Kh.TabIndex = 7;
            this.txtMa_Kh.Tag = "Master# AND ma_kh LIKE '%{0}%'#";
            // 
            // faLabel12
            // 
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(6, 127);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(54, 13);
            this.faLabel12.TabIndex = 189;
            this.faLabel12.Tag = "#L=105#";
            this.faLabel12.Value = "Ma khach hang";
            // 
            // txtMa_Nt
            // 
            this.txtMa_Nt.AttachInGrid = false;
            this.txtMa_Nt.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Nt.Items = null;
            this.txtMa_Nt.Location = new System.Drawing.Point(136, 104);
            this.txtMa_Nt.MaxLength = 0;
            this.txtMa_Nt.Name = "txtMa_Nt";
            this.txtMa_Nt.OldValue = null;
            this.txtMa_Nt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtMa_Nt.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtMa_Nt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtMa_Nt.Size = new System.Drawing.Size(89, 20);
            this.txtMa_Nt.TabIndex = 6;
            this.txtMa_Nt.Tag = "Master# AND ma_nt LIKE '%{0}%'#";
            // 
            // faLabel4
            // 
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(6, 105);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 188;
            this.faLabel4.Tag = "#L=118#";
            this.faLabel4.Value = "Ma ngoai te";
            // 
            // txtNgay_Lct2
            // 
            this.txtNgay_Lct2.AttachInGrid = false;
            this.txtNgay_Lct2.EmptyAsNull = true;
            this.txtNgay_Lct2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct2.Location = new System.Drawing.Point(232, 81);
            this.txtNgay_Lct2.Name = "txtNgay_Lct2";
            this.txtNgay_Lct2.OldValue = null;
            this.txtNgay_Lct2.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_Lct2.TabIndex = 5;
            this.txtNgay_Lct2.Tag = "Master# AND ngay_lct<='{0}'#";
            this.txtNgay_Lct2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // txtNgay_Lct1
            // 
            this.txtNgay_Lct1.AttachInGrid = false;
            this.txtNgay_Lct1.EmptyAsNull = true;
            this.txtNgay_Lct1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct1.Location = new System.Drawing.Point(136, 81);
            this.txtNgay_Lct1.Name = "txtNgay_Lct1";
            this.txtNgay_Lct1.OldValue = null;
            this.txtNgay_Lct1.Size = new System.Drawing.Size(89, 20);
            this.txtNgay_Lct1.TabIndex = 4;
            this.txtNgay_Lct1.Tag = "Master# AND ngay_lct>='{0}'#";
            this.txtNgay_Lct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(6, 83);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 186;
            this.faLabel2.Tag = "#L=102#";
            this.faLabel2.Value = "Ngay chung tu/den";
            // 
            // txtSo_Ct2
            // 
            this.txtSo_Ct2.AttachInGrid = false;
            this.txtSo_Ct2.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct2.Items = null;
            this.txtSo_Ct2.Location = new System.Drawing.Point(232, 58);
            this.txtSo_Ct2.MaxLength = 0;
            this.txtSo_Ct2.Name = "txtSo_Ct2";
            this.txtSo_Ct2.OldValue = null;
            this.txtSo_Ct2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_Ct2.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_Ct2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_Ct2.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct2.TabIndex = 3;
            this.txtSo_Ct2.Tag = "Master# AND lpad(so_ct, {0}, ' ')<=lpad('{1}', {0}, ' ')#";
            // 
            // txtSo_Ct1
            // 
            this.txtSo_Ct1.AttachInGrid = false;
            this.txtSo_Ct1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct1.Items = null;
            this.txtSo_Ct1.Location = new System.Drawing.Point(136, 58);
            this.txtSo_Ct1.MaxLength = 0;
            this.txtSo_Ct1.Name = "txtSo_Ct1";
            this.txtSo_Ct1.OldValue = null;
            this.txtSo_Ct1.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtSo_Ct1.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtSo_Ct1.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtSo_Ct1.Size = new System.Drawing.Size(89, 20);
            this.txtSo_Ct1.TabIndex = 2;
            this.txtSo_Ct1.Tag = "Master# AND lpad(so_ct, {0}, ' ')>=lpad('{1}', {0}, ' ')#";
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(6, 61);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 185;
            this.faLabel1.Tag = "#L=101#";
            this.faLabel1.Value = "So chung tu/den";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(0, 462);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(78, 24);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Tag = "#L=116#";
            this.cmdOk.Text = "&Nhan";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(84, 462);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Tag = "#L=117#";
            this.cmdCancel.Text = "&Huy";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // faLabel18
            // 
            this.faLabel18.AutoSize = true;
            this.faLabel18.Location = new System.Drawing.Point(6, 67);
            this.faLabel18.Name = "faLabel18";
            this.faLabel18.Size = new System.Drawing.Size(54, 13);
            this.faLabel18.TabIndex = 193;
            this.faLabel18.Value = "PO KHSX";
            // 
            // txtpo_khsx
            // 
            this.txtpo_khsx.AttachInGrid = false;
            this.txtpo_khsx.BorderColor = System.Drawing.Color.Gray;
            this.txtpo_khsx.Items = null;
            this.txtpo_khsx.Location = new System.Drawing.Point(135, 64);
            this.txtpo_khsx.MaxLength = 0;
            this.txtpo_khsx.Name = "txtpo_khsx";
            this.txtpo_khsx.OldValue = null;
            this.txtpo_khsx.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtpo_khsx.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtpo_khsx.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtpo_khsx.Size = new System.Drawing.Size(89, 20);
            this.txtpo_khsx.TabIndex = 2;
            this.txtpo_khsx.Tag = "Detail# AND (po_khsx LIKE '%{0}%')#";
            // 
            // faLabel20
            // 
            this.faLabel20.AutoSize = true;
            this.faLabel20.Location = new System.Drawing.Point(6, 91);
            this.faLabel20.Name = "faLabel20";
            this.faLabel20.Size = new System.Drawing.Size(54, 13);
            this.faLabel20.TabIndex = 201;
            this.faLabel20.Value = "Dấu tuần";
            // 
            // txtdau_tuan
            // 
            this.txtdau_tuan.AttachInGrid = false;
            this.txtdau_tuan.BorderColor = System.Drawing.Color.Gray;
            this.txtdau_tuan.Items = null;
            this.txtdau_tuan.Location = new System.Drawing.Point(135, 88);
            this.txtdau_tuan.MaxLength = 0;
            this.txtdau_tuan.Name = "txtdau_tuan";
            this.txtdau_tuan.OldValue = null;
            this.txtdau_tuan.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.ValuesAndIntervals;
            this.txtdau_tuan.PreValidation.Inherit = C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.ErrorMessage | C1.Win.C1Input.PreValidationInheritFlags.TrimStart;
            this.txtdau_tuan.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.ExactList;
            this.txtdau_tuan.Size = new System.Drawing.Size(89, 20);
            this.txtdau_tuan.TabIndex = 200;
            this.txtdau_tuan.Tag = "Detail# AND dau_tuan LIKE '%{0}%'#";
            // 
            // search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(524, 496);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tabSearch);
            this.Name = "search";
            this.Text = "Tim kiem";
            this.Load += new System.EventHandler(this.search_Load);
            this.tabSearch.ResumeLayout(false);
            this.pageDk.ResumeLayout(false);
            this.faGroupBox2.ResumeLayout(false);
            this.faGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_rew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            this.faGroupBox3.ResumeLayout(false);
            this.faGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).EndInit();
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_phan_xuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_gd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Nt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtpo_khsx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdau_tuan)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
