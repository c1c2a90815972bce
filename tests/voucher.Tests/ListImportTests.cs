/*
 * Checks that the list window's imports turn ticked source documents into voucher lines, as the
 * voucher window's menu runs them. The constructor seeds TL_ maintenance documents, repair plans,
 * production orders and stock. Each test starts a new voucher and opens an import through
 * WithFilter, whose timer fills and confirms the filter dialog while the import blocks. It then
 * moves to a header with GoTo and drives the grid's key and mouse handlers through Raise.
 * SelectInList hands the ticked lines to the voucher, and AssertLines compares them in memory and,
 * after Save, in the database.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form;
using FA.Global;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// The imports through the list window (FA.Form.frmList) run on the loaded voucher window as its
    /// menu runs them: a timer answers the filter dialog, the test ticks in the list and calls its
    /// Select menu item. Equipment documents, repair plans and production orders of their own (TL_).
    /// </summary>
    [Collection("db")]
    public class ListImportTests : IDisposable
    {
        /// <summary>
        /// Start of every filter's date range: all seeded documents are dated in March 2024 on or
        /// after this day, so each filter includes them.
        /// </summary>
        private static readonly DateTime From = new DateTime(2024, 3, 1);

        /// <summary>
        /// Dispose runs first so that rows left by an aborted earlier run do not collide with the
        /// inserts; the statements go through the static Db.Exec.
        /// </summary>
        public ListImportTests(Db db)
        {
            Dispose();
            // TL_VT3 is counted in LIT and the others in CAI; all four are stored in warehouse
            // TL_K1, which the production-order import reports as ma_kho.
            Db.Exec("INSERT INTO dmvt (ma_vt, ten_vt, dvt, ma_kho) VALUES ('TL_VT1', 'TL 1', 'CAI', 'TL_K1'), ('TL_VT2', 'TL 2', 'CAI', 'TL_K1'), ('TL_VT3', 'TL 3', 'LIT', 'TL_K1'), ('TL_VT4', 'TL 4', 'CAI', 'TL_K1')");
            Db.Exec("INSERT INTO cmmshosothietbi (ma_tb, ten) VALUES ('TL_TB1', 'TL press')");
            Db.Exec("INSERT INTO dmbp (ma_bp, ten_bp, ma_dvcs, bp_me_yn) VALUES ('TL_PX1', 'TL workshop 1', '01', 1), ('TL_PX2', 'TL workshop 2', '01', 1)");
            Db.Exec("INSERT INTO phbtbd (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_tb) VALUES ('TL_BT1A', 'BT7-1', '2024-03-01', '01', 'TL_TB1'), ('TL_BT1B', 'BT7-2', '2024-03-02', '01', 'TL_TB1')");
            Db.Exec("INSERT INTO ctbtbd (stt_rec, ln, ma_bang_ct, ma_vt, dvt, so_luong) VALUES ('TL_BT1A', 1, 'BC1', 'TL_VT1', 'CAI', 2), ('TL_BT1A', 2, 'BC2', 'TL_VT2', 'CAI', 3), ('TL_BT1A', 3, 'BC3', 'TL_VT3', 'LIT', 5), ('TL_BT1B', 1, 'BC1', 'TL_VT4', 'CAI', 10)");
            // Two plans for the same equipment in different workshops, so a workshop filter of
            // TL_PX2 leaves only TL_TN1B.
            Db.Exec("INSERT INTO phkhsc (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_phan_xuong, ma_tb) VALUES ('TL_TN1A', 'KH7-1', '2024-03-05', '01', '1', 'TL_PX1', 'TL_TB1'), ('TL_TN1B', 'KH7-2', '2024-03-06', '01', '1', 'TL_PX2', 'TL_TB1')");
            Db.Exec("INSERT INTO ctkhsc (stt_rec, ln, ma_vt, dvt, so_luong) VALUES ('TL_TN1A', 1, 'TL_VT1', 'CAI', 1), ('TL_TN1A', 2, 'TL_VT3', 'LIT', 4), ('TL_TN1A', 3, 'TL_VT4', 'CAI', 6), ('TL_TN1B', 1, 'TL_VT2', 'CAI', 7)");
            // Both orders are in workshop TL_PX1, where the LSX test's voucher is set, and both
            // carry so_ct starting with LSX7-, so that filter lists both.
            Db.Exec("INSERT INTO ph87 (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_gd, ma_phan_xuong, ma_vt, ma_lo, so_luong) VALUES ('TL_PD1A', 'LSX7-1', '2024-03-10', '01', '3', 1, 'TL_PX1', 'TL_VT1', 'LO7A', 100), ('TL_PD1B', 'LSX7-2', '2024-03-11', '01', '3', 1, 'TL_PX1', 'TL_VT2', 'LO7B', 50)");
            // TL_PD1A needs 20 of TL_VT3 and 40 of TL_VT4; these quantities come back as sl_pd1_0
            // and so_luong of the imported lines.
            Db.Exec("INSERT INTO ct87 (stt_rec, ln, ln_item, ma_vt, ma_vt_item, so_luong) VALUES ('TL_PD1A', 1, 1, 'TL_VT3', 'TL_VT1', 20), ('TL_PD1A', 2, 1, 'TL_VT4', 'TL_VT1', 40), ('TL_PD1B', 1, 1, 'TL_VT3', 'TL_VT2', 8)");
            // A receipt of 7 of TL_VT3 into TL_K1, expected as its ton13; TL_VT4 has no receipt
            // and shows 0.
            Db.Exec("INSERT INTO ct00 (stt_rec, ln, ngay_ct, ma_kho, ma_vt, so_luong_nhap) VALUES ('TL_N1', 1, '2024-03-01', 'TL_K1', 'TL_VT3', 7)");
        }

        public void Dispose()
        {
            // Vouchers made by the tests do not have TL_ keys and are found by the dien_giai that
            // NewVoucher sets. Their lines must go first, because once the headers are deleted the
            // subquery can no longer find them.
            Db.Exec("DELETE FROM ctdxnvl WHERE stt_rec IN (SELECT stt_rec FROM phdxnvl WHERE dien_giai = 'TL')");
            Db.Exec("DELETE FROM phdxnvl WHERE dien_giai = 'TL'");
            // Detail tables come before their headers. The backslash makes the underscore literal,
            // so only keys with the TL_ prefix match.
            foreach (string t in new[] { "ct00", "ct87", "ph87", "ctkhsc", "phkhsc", "ctbtbd", "phbtbd" })
                Db.Exec("DELETE FROM " + t + " WHERE stt_rec LIKE 'TL\\_%'");
            Db.Exec("DELETE FROM dmbp WHERE ma_bp LIKE 'TL\\_%'");
            Db.Exec("DELETE FROM cmmshosothietbi WHERE ma_tb LIKE 'TL\\_%'");
            Db.Exec("DELETE FROM dmvt WHERE ma_vt LIKE 'TL\\_%'");
        }

        /// <summary>A new voucher of transaction type maGd (the header field the imports read).</summary>
        private static void NewVoucher(int maGd)
        {
            // Starts a new voucher in voucherlib's shared state; drvPh is the header row that the
            // following assignments fill.
            voucherlib.voucherlib.New();
            voucherlib.voucherlib.drvPh["ma_gd"] = maGd;
            // The 'TL' mark is what Dispose uses to delete this voucher and its lines.
            voucherlib.voucherlib.drvPh["dien_giai"] = "TL";
        }

        /// <summary>Runs open while a timer answers its filter dialog T: fill, then OK.</summary>
        private static void WithFilter<T>(Action<T> fill, Action open) where T : Form
        {
            // open shows a modal filter dialog and does not return until it closes. A Windows
            // Forms timer ticks through the message loop that the dialog keeps running, so the
            // handler can reach the dialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a visible instance counts; until the dialog shows, the tick does nothing
                // and waits for the next one.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // The timer stops before OK is clicked, so it cannot answer a later dialog of the
                // same type while the list window opened by OK is running.
                timer.Stop();
                fill(f);
                ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
            };
            timer.Start();
            // The timer is disposed even when open throws, so no stray tick reaches a later test.
            try { open(); } finally { timer.Dispose(); }
        }

        /// <summary>The header of the list with that stt_rec made current and its tag cell (column 1) too.</summary>
        private static void GoTo(string sttRec)
        {
            // Finds the header's position in the list's view, which is the order the grid shows.
            int i = frmList.dv.Cast<DataRowView>().ToList().FindIndex(r => Public.Get_String(r["stt_rec"]) == sttRec);
            // Moving the currency manager makes that header current, which Space and Ctrl+U act
            // on.
            frmList.FormList.cm.Position = i;
            // Grid row i + 1 because the grid's row 0 holds the headings; column 1 is selected so
            // the key and click land on the tick cell.
            frmList.FormList.grdLookUp.Select(i + 1, 1);
            // Confirms that column 1 is the tag column; otherwise the simulated input would tick
            // nothing.
            Assert.Equal("tag", frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToLower());
        }

        private static void Raise(string method, EventArgs e)
        {
            // Invokes Control's protected On… method on the list grid by reflection, so the grid's
            // event handlers run as they would for real user input.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frmList.FormList.grdLookUp, new object[] { e });
        }

        private static void Key(Keys keys) { Raise("OnKeyUp", new KeyEventArgs(keys)); }

        /// <summary>
        /// A single left click at point (5, 5) of the grid, landing on the cell selected by GoTo.
        /// </summary>
        private static void Click() { Raise("OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }

        /// <summary>
        /// A tag of 1 means ticked and 0 means not ticked.
        /// </summary>
        private static int Tag(DataRow r) { return Public.Get_Int(r["tag"]); }

        /// <summary>The tags of the lines of sttRec in the lower grid's table.</summary>
        private static int[] LineTags(string sttRec)
        {
            // Lines of one header in the lower grid's table, ordered by ln, so the result can be
            // compared position by position.
            return voucher.dvImp1.Table.Select("stt_rec = '" + sttRec + "'", "ln").Select(Tag).ToArray();
        }

        private static void SelectInList()
        {
            // The first menu item is Select; the list hides once it has handed its ticked lines to
            // the voucher.
            frmList.FormList.Menu.MenuItems[0].PerformClick();
            Assert.False(frmList.FormList.Visible);
        }

        /// <summary>The voucher's lines (ctdxnvl) as "ln value ..." of fields, in memory and, after Save, in the database.</summary>
        private static void AssertLines(string fields, params string[] expected)
        {
            // Formats a row as ln followed by the named fields, each trimmed, e.g. "-32768 TL_BT1A
            // BT7-1 1 BC1 TL_VT1 CAI 2".
            Func<DataRow, string> show = r => string.Join(" ", new[] { "ln" }.Concat(fields.Split(',')).Select(c => Public.Get_String(r[c.Trim()]).Trim()));
            // The in-memory lines are the voucher's second data view, sorted by ln to match the
            // database query.
            DataRow[] mem = voucherlib.voucherlib.ListDataViews[1].Cast<DataRowView>().Select(r => r.Row).OrderBy(r => Public.Get_Int(r["ln"])).ToArray();
            Assert.Equal(expected, mem.Select(show).ToArray());
            // The id is taken before Save so that the saved lines can be read back by it.
            string id = voucherlib.voucherlib.curVoucherID;
            voucherlib.voucherlib.Save();
            // After a successful Save the voucher is in mode 'U'.
            Assert.Equal('U', voucherlib.voucherlib.M_MODE);
            // The same expected strings must come back from ctdxnvl, which shows that Save wrote
            // exactly the lines held in memory.
            DataTable saved = Sql.GetTable(Public.cn, "SELECT * FROM ctdxnvl WHERE stt_rec = @p0 ORDER BY ln", id);
            Assert.Equal(expected, saved.Rows.Cast<DataRow>().Select(show).ToArray());
        }

        /// <summary>The header total of the voucher saved.</summary>
        private static decimal SavedTotal()
        {
            // Reads the header total from the database, so call it only after AssertLines has
            // saved.
            return Public.Get_Decimal(Sql.SQLExecuteScalarWith(Public.cn, "SELECT t_so_luong FROM phdxnvl WHERE stt_rec = @p0", voucherlib.voucherlib.curVoucherID));
        }

        [Fact]
        public void BT1_the_ticked_lines_of_the_ticked_maintenance_document_become_the_lines()
        {
            StartTests.Run(v =>
            {
                NewVoucher(13);
                // The date and equipment filters list both TL_BT1 documents.
                WithFilter<frmDataFilterBT1>(f => { f.txtNgay_Ct1.Value = From; f.txtMa_tb.Value = "TL_TB1"; }, v.GetDataFromBT1);
                GoTo("TL_BT1A");
                // Space ticks the current document TL_BT1A together with its three lines.
                Key(Keys.Space);
                voucher.dvImp1.Table.Select("stt_rec = 'TL_BT1A' AND ln = 2")[0]["tag"] = 0;
                SelectInList();
                AssertLines("stt_rec_bt1, so_ct_bt1, ln_bt1, ma_bang_ct_bt1, ma_vt, dvt, so_luong",
                    "-32768 TL_BT1A BT7-1 1 BC1 TL_VT1 CAI 2", "-32764 TL_BT1A BT7-1 3 BC3 TL_VT3 LIT 5");
                Assert.Equal(7m, SavedTotal());
            }, "DXV");
        }

        [Fact]
        public void TN1_the_ticked_lines_of_the_ticked_repair_plan_become_the_lines()
        {
            StartTests.Run(v =>
            {
                // Transaction type 14 opens the repair-plan import, where the BT1 test uses 13.
                NewVoucher(14);
                WithFilter<frmDataFilterTN1>(f => { f.txtNgay_Ct1.Value = From; f.txtMa_tb.Value = "TL_TB1"; }, v.GetDataFromTN1);
                GoTo("TL_TN1A");
                // The click ticks TL_TN1A.
                Click();
                Key(Keys.Control | Keys.U);   // unticks every plan, each plan's lines in turn
                Key(Keys.Space);              // ticks the current plan again with its lines
                voucher.dvImp1.Table.Select("stt_rec = 'TL_TN1A' AND ln = 2")[0]["tag"] = 0;
                SelectInList();
                AssertLines("stt_rec_tn1, so_ct_tn1, ln_tn1, ma_vt, dvt, so_luong",
                    "-32768 TL_TN1A KH7-1 1 TL_VT1 CAI 1", "-32764 TL_TN1A KH7-1 3 TL_VT4 CAI 6");
                Assert.Equal(7m, SavedTotal());
            }, "DXV");
        }

        [Fact]
        public void LSX_Old_the_open_quantities_of_the_ticked_production_order_become_the_lines()
        {
            StartTests.Run(v =>
            {
                NewVoucher(1);
                // The workshop is set on the header before the import, matching the workshop of
                // both seeded orders.
                voucherlib.voucherlib.drvPh["ma_phan_xuong"] = "TL_PX1";
                // Matches so_ct by the LSX7- prefix over one month starting from From.
                WithFilter<frmDataFilter>(f => { f.txtSo_ct.Value = "LSX7-"; f.txtNgay_Ct1.Value = From; f.txtNgay_Ct2.Value = From.AddMonths(1); }, v.RetrieveItemsFromLSX_Old);
                Assert.Equal(new[] { "TL_PD1A", "TL_PD1B" }, frmList.dv.Cast<DataRowView>().Select(r => Public.Get_String(r["stt_rec"])).OrderBy(x => x).ToArray());
                GoTo("TL_PD1A");
                Key(Keys.Space);
                // Activates the list and lets pending messages run before the Select menu item is
                // clicked.
                frmList.FormList.Activate();
                Application.DoEvents();
                SelectInList();
                // so_luong_pd1 is the order quantity of 100, and ma_lo is the order's lot LO7A;
                // ton13 is 7 for TL_VT3 and 0 for TL_VT4, from the seeded receipt.
                AssertLines("stt_rec_pd1, so_ct_pd1, sl_pd1_0, so_luong_pd1, ma_vt, ma_kho, ton13, so_luong, ma_lo",
                    "-32768 TL_PD1A LSX7-1 20 100 TL_VT3 TL_K1 7 20 LO7A", "-32512 TL_PD1A LSX7-1 40 100 TL_VT4 TL_K1 0 40 LO7A");
            }, "DXV");
        }

        [Fact]
        public void Ticking_a_header_ticks_its_lines_and_Ctrl_A_Ctrl_U_tick_and_untick_all()
        {
            StartTests.Run(v =>
            {
                NewVoucher(13);
                WithFilter<frmDataFilterBT1>(f => { f.txtNgay_Ct1.Value = From; f.txtMa_tb.Value = "TL_TB1"; }, v.GetDataFromBT1);
                // Rows are looked up by key, so the list's table has stt_rec as its primary key.
                DataRow a = frmList.dv.Table.Rows.Find("TL_BT1A"), b = frmList.dv.Table.Rows.Find("TL_BT1B");
                GoTo("TL_BT1B");
                // Clicking TL_BT1B ticks it and its one line, leaving TL_BT1A and its three lines
                // unticked.
                Click();
                Assert.Equal(new[] { 0, 1 }, new[] { Tag(a), Tag(b) });
                Assert.Equal(new[] { 1 }, LineTags("TL_BT1B"));
                Assert.Equal(new[] { 0, 0, 0 }, LineTags("TL_BT1A"));
                // Space on the ticked current header unticks it and its line again.
                Key(Keys.Space);
                Assert.Equal(new[] { 0, 0 }, new[] { Tag(a), Tag(b) });
                Assert.Equal(new[] { 0 }, LineTags("TL_BT1B"));
                // Ctrl+A ticks both headers and all four lines, and Ctrl+U clears all six.
                Key(Keys.Control | Keys.A);
                Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { Tag(a), Tag(b) }.Concat(LineTags("TL_BT1A")).Concat(LineTags("TL_BT1B")));
                Key(Keys.Control | Keys.U);
                Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, new[] { Tag(a), Tag(b) }.Concat(LineTags("TL_BT1A")).Concat(LineTags("TL_BT1B")));
                GoTo("TL_BT1A");
                Key(Keys.Control | Keys.U);
                Key(Keys.Space);              // after Ctrl+U, the current document's lines
                // Only TL_BT1A and its three lines are ticked, giving 1, 0 for the headers, then
                // 1, 1, 1 and 0.
                Assert.Equal(new[] { 1, 0, 1, 1, 1, 0 }, new[] { Tag(a), Tag(b) }.Concat(LineTags("TL_BT1A")).Concat(LineTags("TL_BT1B")));
                // Closes the list without Select, so nothing is imported and nothing is saved.
                frmList.FormList.Close();
            }, "DXV");
        }

        [Fact]
        public void TN1_the_workshop_of_the_filter_narrows_the_plans_and_their_lines()
        {
            StartTests.Run(v =>
            {
                NewVoucher(14);
                // The first pass leaves the workshop empty and the second narrows it to TL_PX2.
                foreach (string px in new[] { "", "TL_PX2" })
                {
                    WithFilter<frmDataFilterTN1>(f => { f.txtNgay_Ct1.Value = From; f.txtMa_tb.Value = "TL_TB1"; f.txtMa_phan_xuong.Value = px; }, v.GetDataFromTN1);
                    string[] plans = frmList.dv.Cast<DataRowView>().Select(r => Public.Get_String(r["stt_rec"])).OrderBy(x => x).ToArray();
                    string[] lines = voucher.dvImp1.Table.Rows.Cast<DataRow>().Select(r => Public.Get_String(r["stt_rec"])).Distinct().OrderBy(x => x).ToArray();
                    Assert.Equal(px == "" ? new[] { "TL_TN1A", "TL_TN1B" } : new[] { "TL_TN1B" }, plans);
                    // The lines table holds lines of exactly the plans listed and of no others.
                    Assert.Equal(plans, lines);
                    // The list is closed so that the next pass opens the filter and the list
                    // again.
                    frmList.FormList.Close();
                }
            }, "DXV");
        }
    }
}
