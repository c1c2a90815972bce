/*
 * A filter dialog: on load it fills the unit code and starting date and attaches lookups for the
 * unit, section and warehouse codes. OK closes the dialog only when a warehouse code has been
 * entered.
 */
using System;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;
using SmRightsLib;

namespace voucher
{
    public partial class frmDataFilterECN : FAForm
    {
        /// <summary>
        /// Is 1 only when OK closed the dialog after passing the warehouse check; Load resets it to
        /// 0, so any other way of closing leaves it at 0.
        /// </summary>
        public int _check = 0;
        public frmDataFilterECN()
        {
            InitializeComponent();
        }

        private void frmDataFilterECN_Load(object sender, EventArgs e)
        {
            txtMa_dvcs.Value = Session.DfUnit;
            txtNgay_Ct1.Value = voucher.ngay_ct_loc;
            string branch = VoucherRights.GetBranchRights();
            // Wraps the branch rights string in quotes so that the unit lookup is limited to the
            // permitted units.
            string filterBranch = "inlist(ma_dvcs,'" + branch + "')";

            new LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true, filterBranch, "dmdvcs");
            new LookUpLib(txtMa_phan_xuong, lblTen_phan_xuong, false, true, "bp_me_yn = 1", "dmbp");
            new LookUpLib(txtMa_kho, lblTen_kho, false, true, "1 = 1", "dmkho");

            this.Text = FA.Global.Message.Str("925");

            _check = 0;
        }



        private void btnOk_Click(object sender, EventArgs e)
        {
                // An empty warehouse code only raises an alert and keeps the dialog open with
                // _check still 0.
                if (FA.Global.Public.Get_String(txtMa_kho.Value) == "")
                {
                    FA.Global.Msg.Alert("Bạn chưa chọn mã kho!");
                }
                else
                {
                    _check = 1;
                    this.Close();
                }
        }

    }
}
