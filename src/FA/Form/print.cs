using System;
using FA.Form.Control;

namespace FA.Form
{
    /// <summary>The print dialog: title, copies, report, original number; Preview, Print, Close.</summary>
    public class print : FAForm
    {
        public FATextBox txtTitle, txtSo_Ct_Goc;
        public FANumeric txtSo_Lien;
        public FACombo cboMau_Bao_Cao;

        public print()
        {
            throw new NotImplementedException("The print dialog comes with issue 9.");
        }
    }
}
