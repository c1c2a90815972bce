/*
 * Checks the voucher window's Search and View against four TS_ vouchers: TS_1 and TS_2 of type 2
 * by user 1, TS_3 of type 13 by user 910, and TS_4 by user 910 in unit 101. Search fills the
 * search form with a timer and then either picks a row in the list of found vouchers or cancels
 * that list. Loaded reads which vouchers the window holds afterwards. A user without admin rights
 * is seeded to check that searches are limited to that user's own vouchers and units.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace voucher.Tests
{
    /// <summary>The search form of the running program over vouchers of its own (TS_).</summary>
    [Collection("db")]
    public class SearchTests : IDisposable
    {
        public SearchTests(Db db)
        {
            Dispose();
            Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_gd, status, user_id0) VALUES " +
                    "('TS_1', 'DXV', '9001', '2020-01-01', '01', 2, '1', 1), ('TS_2', 'DXV', '9002', '2020-01-02', '01', 2, '1', 1), ('TS_3', 'DXV', '9003', '2020-01-03', '01', 13, '1', 910), ('TS_4', 'DXV', '9004', '2020-01-04', '101', 2, '1', 910)");
            Db.Exec("INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES ('TS_1', 1, 'TS_A', 1), ('TS_2', 1, 'TS_B', 1), ('TS_3', 1, 'TS_A', 1)");
            // A non-admin user of unit 01, owner of TS_3 and TS_4.
            Db.Exec("INSERT INTO users (user_id, user_name, password, ma_dvcs, is_admin) VALUES (910, 'TS_user', 'x', '01', 0)");
        }

        public void Dispose()
        {
            Db.Exec("DELETE FROM ctdxnvl WHERE stt_rec LIKE 'TS\\_%'");
            Db.Exec("DELETE FROM phdxnvl WHERE stt_rec LIKE 'TS\\_%'");
            Db.Exec("DELETE FROM users WHERE user_id = 910");
        }

        /// <summary>Runs the menu's Search with the given boxes (text boxes or combos) filled, then OK; in
        /// the list of several found, Enter on row pick (grid row, from 1), or the list is closed when 0.</summary>
        private static void Search(int pick, params string[] boxesAndValues)
        {
            // One timer serves both the search form and the modal list it may open.
            Timer answer = new Timer { Interval = 100 };
            // Keeps the form from being filled again on a later tick while the queued OK click has
            // not yet run.
            bool filled = false;
            answer.Tick += (s, e) =>
            {
                // Works on a copy, because the clicks can open or close forms while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is search && f.Visible && !filled)
                    {
                        filled = true;
                        // Values come in pairs of control name and value.
                        for (int i = 0; i < boxesAndValues.Length; i += 2)
                        {
                            Control box = f.Controls.Find(boxesAndValues[i], true)[0];
                            if (box is FACombo) ((FACombo)box).SelectedValue = boxesAndValues[i + 1];
                            else ((FATextBox)box).Value = boxesAndValues[i + 1];
                        }
                        // clicked after this tick, so that the timer goes on for the list it opens
                        f.BeginInvoke((Action)(() => ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick()));
                    }
                    else if (f.Modal && f.Controls.Count == 1 && f.Controls[0] is FAGrid && pick == 0)
                        f.DialogResult = DialogResult.Cancel;   // voucherlib.View's list, or one that Enter left open
                    else if (f.Modal && f.Controls.Count == 1 && f.Controls[0] is FAGrid)
                    {
                        ((FAGrid)f.Controls[0]).Select(pick, 1);
                        // Enter goes to the grid's inner cells control; resetting pick makes a
                        // later tick cancel the list if Enter left it open.
                        UserInput(((FAGrid)f.Controls[0]).Controls[0], "OnKeyDown", new KeyEventArgs(Keys.Enter));
                        pick = 0;
                    }
            };
            answer.Start();
            vl.frmSearch = null;
            // Search blocks while its forms are modal; the timer ticks through their message
            // loops.
            vl.Search();
            answer.Dispose();
        }

        private static string[] Loaded()
        {
            // Sorted so that the assertions do not depend on the window's order.
            return vl.ListDataViews[0].Cast<DataRowView>().Select(r => (string)r["stt_rec"]).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void A_search_reads_the_vouchers_in_range_or_of_an_item()
        {
            StartTests.Run(v =>
            {
                // Range 9001–9002 finds two vouchers, and the list shows 9002 first, so row 1
                // makes TS_2 current with its line TS_B and status "1/2".
                Search(1, "txtSo_Ct1", "9001", "txtSo_Ct2", "9002");   // Enter on the first row, where the list opens: 9002, newest first
                Assert.Equal(new[] { "TS_1", "TS_2" }, Loaded());
                Assert.Equal("TS_2", vl.curVoucherID);
                Assert.Equal(new[] { "TS_B" }, vl.ListDataViews[1].Cast<DataRowView>().Select(r => (string)r["ma_vt"]).ToArray());
                Assert.Equal("1/2", v.Controls.Find("statusBar", true)[0].Text);

                // Only TS_2 has item TS_B, so one voucher is loaded.
                Search(0, "txtMa_Vt", "TS_B");
                Assert.Equal(new[] { "TS_2" }, Loaded());
                Assert.Equal("TS_2", vl.curVoucherID);
                Assert.Equal("9002", v.Controls.Find("txtSo_Ct", true)[0].Text.Trim());
            }, "DXV");
        }

        [Fact]
        public void A_search_by_a_two_digit_type_finds_only_that_type()
        {
            StartTests.Run(v =>
            {
                // Of 9001–9003 only TS_3 is of type 13.
                Search(0, "txtSo_Ct1", "9001", "txtSo_Ct2", "9003", "txtMa_gd", "13");
                Assert.Equal(new[] { "TS_3" }, Loaded());
            }, "DXV");
        }

        [Fact]
        public void A_double_click_in_the_list_opens_that_voucher()
        {
            StartTests.Run(v =>
            {
                // The grid row is one more than the view index because row 0 holds the headings.
                int row = vl.ListDataViews[0].Cast<DataRowView>().ToList().FindIndex(r => (string)r["stt_rec"] == "TS_1") + 1;
                Timer answer = new Timer { Interval = 100 };
                bool clicked = false;
                answer.Tick += (s, e) =>
                {
                    Form list = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Controls.Count == 1 && f.Controls[0] is FAGrid);
                    if (list == null) return;
                    if (clicked)
                    {
                        list.DialogResult = DialogResult.Cancel;   // left open by the double click
                        return;
                    }
                    // Set before the double click so that the next tick cancels the list if it
                    // stays open.
                    clicked = true;
                    ((FAGrid)list.Controls[0]).Select(row, 1);
                    UserInput(((FAGrid)list.Controls[0]).Controls[0], "OnDoubleClick", EventArgs.Empty);
                };
                answer.Start();
                vl.View();
                answer.Dispose();
                Assert.Equal("TS_1", vl.curVoucherID);
            }, "DXV");
        }

        /// <summary>What the user does in the cells of a list's grid, raised on them.</summary>
        private static void UserInput(Control cells, string raise, EventArgs e)
        {
            // Raises a protected Control event method by reflection on the grid's cells, as real
            // input would.
            typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells, new object[] { e });
        }

        [Fact]
        public void A_search_that_finds_nothing_keeps_the_vouchers_and_the_filter()
        {
            StartTests.Run(v =>
            {
                // The same DataSet instance and the same header filter must remain once the "017"
                // alert reports that nothing was found.
                DataSet before = vl.dsVoucher;
                string filter = vl.boVoucher.PhWhere;
                Search(0, "txtSo_Ct1", "9901", "txtSo_Ct2", "9902");
                Assert.Equal(SysMessage.Str("017"), StartTests.Alerts.Single());
                Assert.Same(before, vl.dsVoucher);
                Assert.Equal(filter, vl.boVoucher.PhWhere);
            }, "DXV");
        }

        [Fact]
        public void A_user_without_read_rights_finds_only_their_own_vouchers_of_their_units()
        {
            StartTests.Run(v =>
            {
                Security.Login("TS_user", "x");
                Search(0, "txtSo_Ct1", "9001", "txtSo_Ct2", "9004");   // unit box "01" as loaded; TS_4 is of unit 101
                // Logs back in as admin before the assertion, so a failed assertion does not leave
                // TS_user logged in. TS_1 and TS_2 are not TS_user's, and TS_4 is of another unit,
                // so only TS_3 remains.
                Security.Login("admin", "admin");
                Assert.Equal(new[] { "TS_3" }, Loaded());
            }, "DXV");
        }
    }
}
