using System;
using FA.Form.Control;

namespace voucher
{
    /// <summary>Chooses a workbook and a sheet: OK sets voucher.FileName, SheetName and _OK = 1.</summary>
    public class frmOpenExcel : FAForm
    {
        public frmOpenExcel()
        {
            throw new NotImplementedException("The workbook import comes with issue 8.");
        }
    }
}
