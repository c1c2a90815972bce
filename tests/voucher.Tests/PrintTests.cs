/*
 * Checks printing of saved vouchers from the voucher window. The constructor seeds two report
 * rows, two users' signature pictures of 3 and 5 bytes, and two vouchers by user 991 with approver
 * 992: P1 in status 2 and P2 in status 1. PrintVoucher makes a voucher current, answers the print
 * dialog through a timer and returns the text of the files the print added to the spool folder.
 * The tests expect the approver's signature only on P1.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FA.Form;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// Print of the voucher window (voucher.DeletePrintHeaderFields.cs, through voucherlib.Print as the menu runs it): a
    /// timer answers the print dialog with a number of copies and Print; the pages are read from the
    /// spool folder of the config.
    /// </summary>
    [Collection("db")]
    public class PrintTests : IDisposable
    {
        public PrintTests(Db db)
        {
            Dispose();
            // The page must name only the first loaded report's file; TR_other, the row of another
            // sysid, must not appear.
            Db.Exec("INSERT INTO reports (sysid, stt, rep_file, ten_bc, ten_bc2) VALUES ('TR_other', 0, 'TR_other', 'x', 'x'), ('Britevel', 99, 'TR_rep', 'Mẫu TR', 'TR layout')");
            // The two signatures differ in length (3 bytes for 991, 5 for 992), so the page shows
            // which user's picture it carries.
            Db.Exec("INSERT INTO userinfopic (user_id, chu_ky_dien_tu) VALUES (991, '\\x010203'), (992, '\\x0102030405')");
            Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_gd, status, user_id0, user_duyet) VALUES " +
                    "('TR_P1', 'DXV', 'P1', '2024-03-05', '01', 2, '2', 991, 992), ('TR_P2', 'DXV', 'P2', '2024-03-06', '01', 2, '1', 991, 992)");
            Db.Exec("INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES ('TR_P1', 1, 'TR_A', 2), ('TR_P2', 1, 'TR_B', 3)");
        }

        public void Dispose()
        {
            Db.Exec("DELETE FROM ctdxnvl WHERE stt_rec LIKE 'TR\\_%'");
            Db.Exec("DELETE FROM phdxnvl WHERE stt_rec LIKE 'TR\\_%'");
            Db.Exec("DELETE FROM userinfopic WHERE user_id IN (991, 992)");
            Db.Exec("DELETE FROM reports WHERE rep_file LIKE 'TR\\_%'");
        }

        /// <summary>Prints the voucher sttRec from the loaded window with copies; the pages spooled (files removed).</summary>
        private static string[] PrintVoucher(string sttRec, int copies)
        {
            // Positions the window on the voucher by its index in the loaded header view, so the
            // TR_ vouchers must be among those loaded.
            voucherlib.voucherlib.cmPh.Position = voucherlib.voucherlib.ListDataViews[0].Cast<System.Data.DataRowView>()
                .ToList().FindIndex(r => ((string)r["stt_rec"]).Trim() == sttRec);
            // The spool folder is relative to the application's base directory and is created when
            // missing.
            string spool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Spool_Path"]);
            Directory.CreateDirectory(spool);
            // Files already in the folder are remembered so that only those this print adds are
            // returned.
            string[] before = Directory.GetFiles(spool);
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                print dialog = Application.OpenForms.OfType<print>().FirstOrDefault();
                if (dialog == null) return;
                answer.Stop();
                // The number of copies is set before Print is clicked; the No_copies test sets 0.
                dialog.txtSo_Lien.Value = copies;
                dialog.cmdPrint.PerformClick();
            };
            answer.Start();
            // Print blocks while the dialog is open; the timer answers the dialog through the
            // dialog's message loop.
            voucherlib.voucherlib.Print();
            answer.Dispose();
            string[] pages = Directory.GetFiles(spool).Except(before).OrderBy(f => f).ToArray();
            string[] texts = pages.Select(File.ReadAllText).ToArray();
            // Files are read and then deleted so the next call starts from the same folder
            // contents.
            foreach (string f in pages) File.Delete(f);
            return texts;
        }

        [Fact]
        public void The_page_carries_title_number_date_and_the_approvers_signature_only_once_approved()
        {
            StartTests.Run(v =>
            {
                string approved = PrintVoucher("TR_P1", 1).Single();
                Assert.StartsWith(FA.Global.reportlib.dtReports.Rows[0]["rep_file"] + ".rpt", approved);
                Assert.DoesNotContain("TR_other", approved);
                Assert.Contains("PHIẾU YÊU CẦU XUẤT NGUYÊN VẬT LIỆU", approved);
                Assert.Contains("Số: P1", approved);
                Assert.Contains("Ngày 5 tháng 3 năm 2024", approved);
                Assert.Contains("TR_A", approved);
                Assert.Matches(@"chu_ky_dien_tu +\[picture, 5 bytes\]", approved);
                Assert.Matches(@"chu_ky_nguoi_yc +\[picture, 3 bytes\]", approved);

                string awaiting = PrintVoucher("TR_P2", 1).Single();
                Assert.Contains("Số: P2", awaiting);
                Assert.DoesNotMatch(@"chu_ky_dien_tu +\[picture", awaiting);
                Assert.Matches(@"chu_ky_nguoi_yc +\[picture, 3 bytes\]", awaiting);
            }, "DXV");
        }

        [Fact]
        public void No_copies_print_nothing()
        {
            // With 0 copies the print adds no file to the spool folder.
            StartTests.Run(v => Assert.Empty(PrintVoucher("TR_P1", 0)), "DXV");
        }
    }
}
