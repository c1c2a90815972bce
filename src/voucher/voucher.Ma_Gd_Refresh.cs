/*
 * Adjusts the voucher form's layout to the transaction type held in the current header row. It
 * reads the integer "ma_gd" field from the shared voucherlib.drvPh row and, through one if/else
 * chain, shows or hides columns of the first detail grid and three groups of header controls on
 * the shared frmVoucher form. Everything it touches is a static member of voucherlib.voucherlib
 * (drvPh, cmPh, ListGridDetails, frmVoucher), so those must be filled before it is called. It only
 * writes Visible and Caption, so it can run again whenever the type changes; a column a branch
 * leaves out keeps whatever visibility an earlier call or the designer gave it.
 */
using FA;
using System.Net.NetworkInformation;
using System.Management;
using Microsoft.Win32;
using FA.Global;
using voucherlib;


namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        #region All void

        

        /// <summary>
        /// Applies the layout for the current ma_gd, or changes nothing when there is no header row
        /// or cmPh is empty. The branches exclude each other, so at most one layout runs per call.
        /// Within a branch, a later assignment to the same column wins. A ma_gd outside 1, 2, 3, 4,
        /// 5, 6, 8, 9, 10, 11 and 12 (for example 0 or 7) matches no branch and leaves the current
        /// layout exactly as it was.
        /// </summary>
        private void Ma_Gd_Refresh()
        {
            // Both conditions are needed: drvPh is indexed right below, and an empty cmPh means
            // there is no record whose layout should be applied. The && short-circuits, so cmPh is
            // not read when drvPh is null.
            if (voucherlib.voucherlib.drvPh != null && voucherlib.voucherlib.cmPh.Count > 0)
            {
                // Get_Int turns the row's "ma_gd" field into an int. This value alone chooses the
                // branch; for example, a row with ma_gd 10 lands in the shared 2/10/11/12 layout.
                int idM_ma_gd = FA.Global.Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
                int idLoai_ECN = 0;
                // Read on every call but consulted only inside the ma_gd 3 branch. The hard cast
                // to voucher throws before any column changes if frmVoucher holds a form of
                // another type, and fails on null.
                idLoai_ECN = FA.Global.Public.Get_Int(((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Value);

                // Codes 1 and 6 share one layout. In it, only the ngay_xuat_kho, ma_vv, ten_vv and
                // ghi_chu columns stay visible, and both the ECN header group and the customer
                // group are hidden.
                if (idM_ma_gd == 1 || idM_ma_gd == 6)
                {
                    // The caption is reset to message 043 even though the column is hidden in this
                    // layout. This way a caption of 044 left by an earlier ma_gd 5 call does not
                    // carry over when the column is shown again later.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("043");
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_sp"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["bien_phap_xu_ly"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["quy_cach"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = false;
                    // This branch sets all 25 columns that the chain manages. Its result therefore
                    // does not depend on which layout was shown before.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = false;
                    // The header lines above hide txtLoai_ecn and its two labels, and the customer
                    // group (txtMa_kh, txtTen_kh, lblMa_kh). In the chained
                    // txtEcn_yn/faLabel9/faLabel12 assignment, false is passed right to left, so
                    // all three end hidden.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_xuat_kho"].Visible = false;
                    // These four columns are the whole visible set for codes 1 and 6. Any other
                    // column shown by an earlier call is hidden by the lines around them.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_xuat_kho"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_vv"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_vv"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ghi_chu"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["dien_giai"].Visible = false;
                    // Repeats the sl_pd1_0 assignment made above with the same value, so it has no
                    // further effect.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    // Every branch in this method hides so_ct_pd1b, so no ma_gd handled here shows
                    // it.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = false;
                }
                else if (idM_ma_gd == 11 || idM_ma_gd == 10 || idM_ma_gd == 12 || idM_ma_gd == 2)
                {
                    // Codes 2, 10, 11 and 12 share one layout. The branch first hides 21 columns,
                    // then shows ngay_nhan_hang, ngay_tra_hang, dien_giai and quy_cach at the end.
                    // Like codes 5 and 9, it shows the customer controls and hides the ECN group.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_sp"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["bien_phap_xu_ly"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_xuat_kho"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_xuat_kho"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_vv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_vv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = false;
                    // ghi_chu is hidden here but shown for codes 1, 6 and 9, so switching from one
                    // of those codes to this one hides it again.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ghi_chu"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = true;

                    // The caption is set again before the column is shown, so a 044 caption left
                    // by ma_gd 5 is replaced with 043 for these codes.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("043");
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = true;
                    // Unlike ma_gd 5, which hides ngay_tra_hang, these codes show both date
                    // columns side by side.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["dien_giai"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["quy_cach"].Visible = true;
                }
                else if(idM_ma_gd == 3)
                {
                    // Code 3 is the only layout that shows the ECN header group (txtLoai_ecn,
                    // lblLoai_ECN, lblLoai_ECN1, txtEcn_yn, faLabel9, faLabel12) and hides the
                    // customer group. It is also the only one that shows ma_sp, bien_phap_xu_ly,
                    // ngay_bd, ngay_kt, ma_version and ma_thao_tac.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("043");
                    // ngay_nhan_hang and ngay_tra_hang are shown here but hidden again by the
                    // idLoai_ECN block at the end of this branch, so they end hidden.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_sp"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["bien_phap_xu_ly"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = true;

                    // From here to so_ct_pd1b, every column that belongs to another layout is
                    // hidden. This stops columns from an earlier code, such as ma_vv from 1/6 or
                    // so_ct_pxa from 4, staying on screen.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_xuat_kho"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_xuat_kho"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_vv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_vv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ghi_chu"].Visible = false;
                    // quy_cach and dien_giai are shown for codes 2, 10, 11, 12 and 5 but hidden
                    // for this code.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["quy_cach"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["dien_giai"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                    // txtEcn_yn, faLabel9 and faLabel12 are set visible only in this branch;
                    // the other branches hide them.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = true;

                    // The one place idLoai_ECN is used. Both arms hide the same two date columns,
                    // so for ma_gd 3 those columns end hidden whether idLoai_ECN is 1 or anything
                    // else. For example, with idLoai_ECN 0 the else arm runs and the result is the
                    // same as with 1.
                    if (idLoai_ECN == 1)
                    {
                        // Overrides the Visible = true set for these two columns at the start of
                        // the branch.
                        voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = false;
                        voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    }
                    else
                    {
                        // Same two assignments as the other arm; with any idLoai_ECN other than 1
                        // the result matches the value 1 case.
                        voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = false;
                        voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    }
                }
                else if (idM_ma_gd == 9)
                {
                    // Code 9 sets only 18 of the 25 columns. ma_sp, bien_phap_xu_ly, quy_cach,
                    // sl_xuat_kho, ngay_xuat_kho, ma_vv and ten_vv are not touched, so they keep
                    // the visibility the previous call left. For example, switching from code 4
                    // leaves ngay_xuat_kho, ma_vv and ten_vv visible. After these columns, the
                    // header lines hide the ECN group and show the customer group.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("043");
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;
                    // ghi_chu is the only column this branch turns on. Any visible column among
                    // those it skips stays as an earlier call left it.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ghi_chu"].Visible = true;

                    // dien_giai is hidden here, so going from codes 2/10/11/12 or 5 to 9 removes
                    // it, while quy_cach, which this branch does not set, stays visible.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["dien_giai"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = true;

                }
                else if (idM_ma_gd == 8)
                {
                    // Code 8 shows only the so_ct_rew and so_luong_rew columns and hides both
                    // header groups. It leaves ma_sp, bien_phap_xu_ly, quy_cach, sl_xuat_kho,
                    // ngay_xuat_kho, ma_vv, ten_vv, ghi_chu and dien_giai as they were, so their
                    // visibility depends on the code shown before.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("043");
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;
                    // The two rew columns are visible only for ma_gd 8; every other branch hides
                    // them.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = true;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = false;
                }
                else if (idM_ma_gd == 4)
                {
                    // Code 4 first hides 15 columns, then hides both header groups, then shows its
                    // own 11 columns. Together these cover all 25 columns, so the result does not
                    // depend on the previous layout.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("043");
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_sp"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["bien_phap_xu_ly"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["quy_cach"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ghi_chu"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = false;

                    // Visible set for this code: sl_pd1_0, sl_xuat_kho, ngay_xuat_kho, ma_vv,
                    // ten_vv, so_ct_pd1, so_luong_pd1, dien_giai, ten_loi, so_ct_pxa and
                    // so_ct_pxb. Apart from ngay_xuat_kho, ma_vv, ten_vv and dien_giai, these
                    // columns are shown by no other branch.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_xuat_kho"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_xuat_kho"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_vv"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_vv"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["dien_giai"].Visible = true;
                    // These three lines repeat the sl_pd1_0, so_ct_pd1 and so_luong_pd1
                    // assignments just above with the same value, so they change nothing.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = true;
                    // ten_loi, so_ct_pxa and so_ct_pxb are hidden by every other branch that sets
                    // them; code 8 hides them too.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = true;
                }
                else if (idM_ma_gd == 5)
                {
                    // Code 5 hides 21 columns, hides the ECN group and shows the customer group.
                    // It then shows ngay_nhan_hang under a different caption, along with
                    // dien_giai, quy_cach and so_ct_pnd, and covers all 25 columns.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_sp"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["bien_phap_xu_ly"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_pd1_0"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["sl_xuat_kho"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_xuat_kho"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_vv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_vv"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_pd1"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ghi_chu"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_bd"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_kt"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_version"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ma_thao_tac"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_rew"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ten_loi"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxa"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pxb"].Visible = false;
                    // ngay_tra_hang is hidden here, unlike in the 2/10/11/12 layout, so only the
                    // first date column is shown for this code.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_tra_hang"].Visible = false;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pd1b"].Visible = false;

                    ((voucher)voucherlib.voucherlib.frmVoucher).txtLoai_ecn.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblLoai_ECN1.Visible = false;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtEcn_yn.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel9.Visible = ((voucher)voucherlib.voucherlib.frmVoucher).faLabel12.Visible = false;


                    ((voucher)voucherlib.voucherlib.frmVoucher).txtMa_kh.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).txtTen_kh.Visible = true;
                    ((voucher)voucherlib.voucherlib.frmVoucher).lblMa_kh.Visible = true;

                    // The only branch that uses caption 044 instead of 043. Every other branch
                    // resets the caption to 043, so the 044 text lasts only while ma_gd stays 5,
                    // or until a later call to code 8 or 9.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Caption = FA.Global.Message.Str("044");
                    voucherlib.voucherlib.ListGridDetails[0].Cols["ngay_nhan_hang"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["dien_giai"].Visible = true;
                    voucherlib.voucherlib.ListGridDetails[0].Cols["quy_cach"].Visible = true;
                    // so_ct_pnd is visible only for ma_gd 5; every other branch hides it.
                    voucherlib.voucherlib.ListGridDetails[0].Cols["so_ct_pnd"].Visible = true;
                }

            }

        }

        #endregion


    }
}
