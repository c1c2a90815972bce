/*
 * Tests the voucher form's import of lines from a workbook. The constructor clears rows whose keys
 * start with TX_ and inserts items, a unit conversion, bills of materials and stock. Write builds
 * an .xlsx in the temp folder with OfficeOpenXml. Import runs the form inside StartTests.Run while
 * a timer fills in frmOpenExcel, then passes the resulting line and component views to the test's
 * checks. Dispose deletes the rows and the workbook, so each test starts from the same data.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using OfficeOpenXml;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// Lines from a workbook (menu entry RetrieveItemsFromExcel, mostly on transaction code 3): the test writes
    /// the workbook, adds a voucher in the running program and answers frmOpenExcel as a user would.
    /// </summary>
    [Collection("db")]
    public class ExcelImportTests : IDisposable
    {
        /// <summary>
        /// One fixed path shared by every test: Write creates it, the import reads it and Dispose
        /// deletes it.
        /// </summary>
        private static readonly string Book = Path.Combine(Path.GetTempPath(), "TX_import.xlsx");

        public ExcelImportTests(Db db)
        {
            // Clears TX_ rows and the workbook left behind when a previous test ended before
            // cleaning up, so the inserts below meet no duplicate keys.
            Dispose();
            Db.Exec("INSERT INTO dmvt (ma_vt, ten_vt, ma_kho, loai_vt) VALUES ('TX_P1', 'TX product 1', 'TX_K1', '51'), ('TX_P2', 'TX product 2', 'TX_K1', '51'), " +
                    "('TX_C1', 'TX part 1', 'TX_K2', ''), ('TX_C2', 'TX part 2', 'TX_K2', '')");
            // One TX_BOX of TX_P1 is 12 units. TX_BAG gets no row here, and the he_so test relies
            // on that.
            Db.Exec("INSERT INTO dmqddvt (ma_vt, dvt, he_so) VALUES ('TX_P1', 'TX_BOX', 12)");
            Db.Exec("INSERT INTO dmbom (ma_cau_truc, ma_sp, sl_sp) VALUES ('TX_P1', 'TX_P1', 1), ('TX_P2', 'TX_P2', 1)");
            // Components: TX_P1 takes 2 of TX_C1 per 1 product and 3 of TX_C2 per 2 products, and
            // TX_P2 takes 1 of TX_C2 per 1. The first test's component quantities follow from
            // these.
            Db.Exec("INSERT INTO dmbom1 (ma_cau_truc, ma_vt, ma_sp, status, dvt, so_luong, sl_sp) VALUES " +
                    "('TX_P1', 'TX_C1', 'TX_P1', '1', 'PCS', 2, 1), ('TX_P1', 'TX_C2', 'TX_P1', '1', 'PCS', 3, 2), ('TX_P2', 'TX_C2', 'TX_P2', '2', 'PCS', 1, 1)");
            // Stock the lines show as ton13: 50 of TX_P1 and 7 of TX_P2 in TX_K1, and 100 of TX_C1
            // in TX_K2. TX_C2 has none.
            Db.Exec("INSERT INTO ct00 (stt_rec, ln, ngay_ct, ma_kho, ma_vt, so_luong_nhap) VALUES ('TX_1', 1, '2024-01-01', 'TX_K1', 'TX_P1', 50), " +
                    "('TX_1', 2, '2024-01-01', 'TX_K1', 'TX_P2', 7), ('TX_1', 3, '2024-01-01', 'TX_K2', 'TX_C1', 100)");
        }

        public void Dispose()
        {
            foreach (string table in new[] { "dmvt", "dmqddvt", "ct00" })
                Db.Exec("DELETE FROM " + table + " WHERE " + (table == "ct00" ? "stt_rec" : "ma_vt") + " LIKE 'TX\\_%'");
            // Bill-of-materials rows carry their TX_ key in ma_cau_truc, so both tables are
            // cleared on that column.
            Db.Exec("DELETE FROM dmbom1 WHERE ma_cau_truc LIKE 'TX\\_%'");
            Db.Exec("DELETE FROM dmbom WHERE ma_cau_truc LIKE 'TX\\_%'");
            File.Delete(Book);
        }

        /// <summary>Writes sheet "Items": a header row, then the rows (ma_vt, dvt, ma_kho, so_luong, ma_vv, bien_phap_xu_ly, ghi_chu).</summary>
        private static void Write(params object[][] rows)
        {
            // The constructor and Dispose leave no file at Book, so the package opens a new
            // workbook and Save creates the file.
            using (ExcelPackage package = new ExcelPackage(new FileInfo(Book)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Items");
                string[] header = { "Item", "Unit", "Warehouse", "Quantity", "Job", "Handling", "Note" };
                for (int c = 0; c < header.Length; c++) sheet.Cells[1, c + 1].Value = header[c];
                // Row r of rows goes to sheet row r + 2, below the header in row 1. A shorter row
                // leaves its last cells empty.
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++) sheet.Cells[r + 2, c + 1].Value = rows[r][c];
                package.Save();
            }
        }

        /// <summary>Adds a voucher of code maGd and runs the menu's import while a timer answers frmOpenExcel
        /// (sheet null: Cancel); look then gets the lines and the components of the voucher.</summary>
        private static void Import(string sheet, Action<DataRowView[], DataRowView[]> look, Action before = null, int maGd = 3)
        {
            StartTests.Run(v =>
            {
                voucherlib.voucherlib.New();
                voucherlib.voucherlib.drvPh["ma_gd"] = maGd;
                before?.Invoke();
                // The answer has to come from ticks while RetrieveItemsFromExcel runs, so every
                // 100 ms the timer looks for an open frmOpenExcel.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.OfType<frmOpenExcel>().FirstOrDefault();
                    if (f == null) return;
                    // The timer stops before the dialog is answered, so the dialog gets one answer
                    // even if another tick comes while the click is being handled.
                    timer.Stop();
                    // A null sheet stands for a user who cancels: the form's CancelButton is
                    // clicked and no file is named.
                    if (sheet == null) { ((Button)f.CancelButton).PerformClick(); return; }
                    // The file box and the sheet combo are found by name anywhere in the dialog.
                    // Sheet names carry a trailing '$', so Write's sheet "Items" is picked as
                    // "Items$".
                    f.Controls.Find("txtFileName", true)[0].Text = Book;
                    ((FACombo)f.Controls.Find("cboSheet", true)[0]).SelectedValue = sheet;
                    ((Button)f.AcceptButton).PerformClick();
                };
                timer.Start();
                v.RetrieveItemsFromExcel();
                timer.Dispose();
                look(voucherlib.voucherlib.ListDataViews[1].Cast<DataRowView>().ToArray(), voucherlib.voucherlib.ListDataViews[2].Cast<DataRowView>().ToArray());
            }, "DXV");
        }

        /// <summary>
        /// Trimmed text of one column for each row, in view order, ready to compare as an array.
        /// </summary>
        private static string[] Col(DataRowView[] rows, string column)
        {
            return rows.Select(r => Public.Get_String(r[column]).Trim()).ToArray();
        }

        private static decimal[] Num(DataRowView[] rows, string column)
        {
            return rows.Select(r => Public.Get_Decimal(r[column])).ToArray();
        }

        [Fact]
        public void The_rows_of_a_sheet_become_lines_with_their_names_stock_and_components()
        {
            // Row 1 uses boxes and a note. Row 2 stops after the quantity, so Job, Handling and
            // Note stay empty.
            Write(new object[] { "TX_P1", "TX_BOX", "TX_K1", 5, "", "", "first" },
                  new object[] { "TX_P2", "PCS", "TX_K1", 4 });
            Import("Items$", (lines, parts) =>
            {
                Assert.Equal(new[] { "TX_P1", "TX_P2" }, Col(lines, "ma_vt"));
                Assert.Equal(new[] { "TX product 1", "TX product 2" }, Col(lines, "ten_vt"));
                Assert.Equal(new[] { 5m, 4m }, Num(lines, "so_luong"));
                Assert.Equal(new[] { 50m, 7m }, Num(lines, "ton13"));
                Assert.Equal("first", Col(lines, "ghi_chu")[0]);
                // Worked quantities: the TX_P1 line of 5 gives TX_C1 5 × 2 / 1 = 10 and TX_C2 5 ×
                // 3 / 2 = 7.5, and the TX_P2 line of 4 gives TX_C2 4 × 1 / 1 = 4.
                Assert.Equal(new[] { "TX_C1", "TX_C2", "TX_C2" }, Col(parts, "ma_vt"));
                Assert.Equal(new[] { "TX part 1", "TX part 2", "TX part 2" }, Col(parts, "ten_vt"));
                Assert.Equal(new[] { "TX_P1", "TX_P1", "TX_P2" }, Col(parts, "ma_vt_item"));
                Assert.Equal(new[] { 10m, 7.5m, 4m }, Num(parts, "so_luong"));   // line quantity x so_luong / sl_sp
                // Only TX_C1 has stock (100 in TX_K2), so both TX_C2 rows show 0.
                Assert.Equal(new[] { 100m, 0m, 0m }, Num(parts, "ton13"));
                string[] ln = Col(lines, "ln");
                // Components link to their line through ln_item: both TX_P1 parts to the first
                // line and the TX_P2 part to the second.
                Assert.Equal(new[] { ln[0], ln[0], ln[1] }, Col(parts, "ln_item"));
            });
        }

        [Fact]
        public void On_a_voucher_of_another_code_the_rows_become_lines_without_components()
        {
            Write(new object[] { "TX_P1", "TX_BOX", "TX_K1", 5 });
            Import("Items$", (lines, parts) =>
            {
                Assert.Equal(new[] { "TX_P1" }, Col(lines, "ma_vt"));
                // On ma_gd 2 no components are built, even though TX_P1 has a bill of materials.
                Assert.Empty(parts);
            }, maGd: 2);
        }

        [Fact]
        public void A_row_without_item_is_skipped_and_a_unit_without_conversion_keeps_he_so_1()
        {
            // The middle row has no item and is dropped. TX_BAG has no dmqddvt row.
            Write(new object[] { "TX_P1", "TX_BOX", "TX_K1", 2 },
                  new object[] { null, "PCS", "TX_K1", 9, "", "", "no item" },
                  new object[] { "TX_P1", "TX_BAG", "TX_K1", 3 });
            Import("Items$", (lines, parts) =>
            {
                Assert.Equal(new[] { "TX_BOX", "TX_BAG" }, Col(lines, "dvt"));
                // TX_BOX takes 12 from dmqddvt, and TX_BAG falls back to 1.
                Assert.Equal(new[] { 12m, 1m }, Num(lines, "he_so"));
            });
        }

        [Fact]
        public void A_cancelled_dialog_or_a_sheet_that_cannot_be_read_leaves_the_lines_as_they_were()
        {
            Write(new object[] { "TX_P1", "TX_BOX", "TX_K1", 2 });
            // Runs after New and before the import, so the voucher already holds one TX_P2 line
            // that a failed import must keep.
            Action addLine = () =>
            {
                DataRow row = voucherlib.voucherlib.ListDataTables[1].NewRow();
                row["ma_vt"] = "TX_P2";
                voucherlib.voucherlib.ListDataTables[1].Rows.Add(row);
            };
            Import(null, (lines, parts) => Assert.Equal(new[] { "TX_P2" }, Col(lines, "ma_vt")), addLine);
            // Replaces the workbook with plain text, so reading it fails as neither .xls nor
            // .xlsx.
            File.WriteAllText(Book, "not a workbook");
            Import("Items$", (lines, parts) => Assert.Equal(new[] { "TX_P2" }, Col(lines, "ma_vt")), addLine);
        }
    }
}
