/*
 * Filter dialog: on load it fills the first date from voucher.ngay_ct_loc, attaches lookups to
 * three code boxes and defaults the unit code to the session's. OK closes it with DialogResult OK,
 * and the caller reads the public controls.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Form;

namespace voucher
{
    public partial class frmDataFilterTN1 : FA.Form.Control.FAForm
    {
        public frmDataFilterTN1()
        {
            InitializeComponent();
        }

        private void frmDataFilterTN1_Load(object sender, EventArgs e)
        {
            txtNgay_Ct1.Value = voucher.ngay_ct_loc;
            LookUpLib objMa_tb = new LookUpLib(txtMa_tb, lblTen_tb, false, true, "cmmshosothietbi");
            // This lookup, unlike the other two, passes an extra condition string before its table
            // name.
            LookUpLib objPhanXuong = new LookUpLib(txtMa_phan_xuong, lblTen_phan_xuong, false, true, "bp_me_yn = 1", "dmbp");
            LookUpLib objDVCS = new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, "dmdvcs");
            txtMa_dvcs.Value = FA.Global.Session.DfUnit;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
