/*
 * Lets the user pick a workbook and one of its sheets, then hands the choice back through the
 * static fields of voucher. Browsing only fills the file name box, and each change to that box
 * re-reads the sheet list from the file. OK stores the trimmed path, the selected sheet value and
 * _OK = 1. Load first sets _OK to 0, so any other way of closing counts as a cancel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using FA.Form.Control;

namespace voucher
{
    /// <summary>
    /// Chooses a workbook and a sheet: OK sets voucher.FileName, SheetName (as OLE DB names a sheet,
    /// e.g. "Sheet1$") and _OK = 1; Cancel leaves _OK = 0.
    /// </summary>
    public class frmOpenExcel : FAForm
    {
        private FALabel lblFileName;
        private FATextBox txtFileName;
        private FAButton btnBrowse;
        private FALabel lblSheet;
        private FACombo cboSheet;
        private FAButton btnOk;
        private FAButton btnCancel;

        public frmOpenExcel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblFileName = new FALabel();
            this.txtFileName = new FATextBox();
            this.btnBrowse = new FAButton();
            this.lblSheet = new FALabel();
            this.cboSheet = new FACombo();
            this.btnOk = new FAButton();
            this.btnCancel = new FAButton();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(12, 15);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Tag = "#L=XL1#";
            this.lblFileName.Text = "Tệp Excel";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(90, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(300, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(394, 11);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSize = true;
            this.lblSheet.Location = new System.Drawing.Point(12, 43);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Tag = "#L=XL2#";
            this.lblSheet.Text = "Trang tính";
            // 
            // cboSheet
            // 
            this.cboSheet.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.cboSheet.Location = new System.Drawing.Point(90, 40);
            this.cboSheet.Name = "cboSheet";
            this.cboSheet.Size = new System.Drawing.Size(180, 21);
            this.cboSheet.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(12, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Tag = "#L=116#";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(106, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Tag = "#L=117#";
            this.btnCancel.Text = "&Hủy";
            // 
            // frmOpenExcel
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(436, 112);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblSheet);
            this.Controls.Add(this.cboSheet);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpenExcel";
            this.Tag = "#L=XL0#";
            this.Text = "Lấy dữ liệu từ tệp Excel";
            this.Load += new System.EventHandler(this.frmOpenExcel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmOpenExcel_Load(object sender, EventArgs e)
        {
            // Closing the window any other way than OK is a cancel.
            voucher._OK = 0;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel (*.xls;*.xlsx)|*.xls;*.xlsx|*.*|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK) txtFileName.Text = dialog.FileName;
            }
        }

        /// <summary>The sheets of the workbook named, the first one chosen; none when it cannot be read.</summary>
        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            // Each sheet shows its plain name but carries the name plus "$" as its value: "Sheet1"
            // is stored as "Sheet1$". Typing a path also lands here, once per keystroke.
            cboSheet.List = SheetNames(txtFileName.Text.Trim()).Select(n => new FAList { Display = n, Value = n + "$" }).ToArray();
            if (cboSheet.List.Length > 0) cboSheet.SelectedIndex = 0;
        }

        private static List<string> SheetNames(string fileName)
        {
            List<string> names = new List<string>();
            // A missing or half-typed path gives an empty list without opening anything.
            if (!File.Exists(fileName)) return names;
            try
            {
                // FileShare.ReadWrite lets the workbook be read while another program has it open.
                using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                {
                    // Each result of the reader is one sheet; NextResult moves on and returns
                    // false after the last.
                    do names.Add(reader.Name); while (reader.NextResult());
                }
            }
            catch (Exception)
            {
                // A file that fails partway gives no sheets rather than only the ones read before
                // the error.
                names.Clear();
            }
            return names;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The path is trimmed as in TextChanged, so the saved path is the one whose sheets
            // were listed.
            voucher.FileName = txtFileName.Text.Trim();
            voucher.SheetName = FA.Global.Public.Get_String(cboSheet.SelectedValue);
            voucher._OK = 1;
            this.Close();
        }
    }
}
