/*
 * Builds the print dialog as a fixed-size, centred modal form whose labels, button captions and
 * title are chosen once, at construction, from Public.M_LAN. The caller fills the public fields
 * (title, copies, report combo, original number) before showing it, reads them back afterwards,
 * and tells which button closed it from the returned DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    /// <summary>The print dialog: title, copies, report, original number; Preview answers Yes,
    /// Print OK, Close Cancel.</summary>
    public class print : FAForm
    {
        public FATextBox txtTitle, txtSo_Ct_Goc;
        public FANumeric txtSo_Lien;
        public FACombo cboMau_Bao_Cao;
        public FAButton cmdPreview, cmdPrint, cmdClose;

        public print()
        {
            // Only the exact value "V" gives Vietnamese texts; "E" or any other value gives the
            // English ones.
            bool v = Public.M_LAN == "V";
            // Inputs share x = 130 on rows 28 pixels apart (12, 40, 68, 96); each label sits at x
            // = 12, three pixels lower, to line up with its field.
            txtTitle = new FATextBox { Name = "txtTitle", Location = new Point(130, 12), Width = 330 };
            txtSo_Lien = new FANumeric { Name = "txtSo_Lien", Location = new Point(130, 40), Width = 60 };
            cboMau_Bao_Cao = new FACombo { Name = "cboMau_Bao_Cao", Location = new Point(130, 68), Width = 330 };
            txtSo_Ct_Goc = new FATextBox { Name = "txtSo_Ct_Goc", Location = new Point(130, 96), Width = 60 };
            // A DialogResult on a button closes the modal form with that value when clicked, so
            // the buttons need no click handlers.
            cmdPreview = new FAButton { Name = "cmdPreview", Text = v ? "&Xem" : "Pre&view", DialogResult = DialogResult.Yes, Location = new Point(220, 134) };
            cmdPrint = new FAButton { Name = "cmdPrint", Text = v ? "&In" : "&Print", DialogResult = DialogResult.OK, Location = new Point(300, 134) };
            cmdClose = new FAButton { Name = "cmdClose", Text = v ? "Đón&g" : "&Close", DialogResult = DialogResult.Cancel, Location = new Point(380, 134) };

            // Each label is added just before the control it names.
            Controls.AddRange(new System.Windows.Forms.Control[] {
                new FALabel { Text = v ? "Tiêu đề" : "Title", Location = new Point(12, 15), AutoSize = true }, txtTitle,
                new FALabel { Text = v ? "Số liên" : "Copies", Location = new Point(12, 43), AutoSize = true }, txtSo_Lien,
                new FALabel { Text = v ? "Mẫu báo cáo" : "Report", Location = new Point(12, 71), AutoSize = true }, cboMau_Bao_Cao,
                new FALabel { Text = v ? "Số chứng từ gốc" : "Original documents", Location = new Point(12, 99), AutoSize = true }, txtSo_Ct_Goc,
                cmdPreview, cmdPrint, cmdClose });
            Text = v ? "In chứng từ" : "Print";
            // The width fits the widest input (130 + 330 = 460) and the height the button row at y
            // = 134.
            ClientSize = new Size(475, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            // Enter therefore prints directly rather than previewing, and Esc closes.
            AcceptButton = cmdPrint;
            CancelButton = cmdClose;
        }
    }
}
