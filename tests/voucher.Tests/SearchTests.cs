using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace voucher.Tests
{
    /// <summary>The search form of the running program over vouchers of its own (T10_).</summary>
    [Collection("db")]
    public class SearchTests : IDisposable
    {
        public SearchTests(Db db)
        {
            Dispose();
            Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_gd, status, user_id0) VALUES " +
                    "('T10_1', 'DXV', '9001', '2020-01-01', '01', 2, '1', 1), ('T10_2', 'DXV', '9002', '2020-01-02', '01', 2, '1', 1), ('T10_3', 'DXV', '9003', '2020-01-03', '01', 2, '1', 910)");
            Db.Exec("INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES ('T10_1', 1, 'T10_A', 1), ('T10_2', 1, 'T10_B', 1), ('T10_3', 1, 'T10_A', 1)");
            Db.Exec("INSERT INTO users (user_id, user_name, password, ma_dvcs, is_admin) VALUES (910, 'T10_user', 'x', '01', 0)");
        }

        public void Dispose()
        {
            Db.Exec("DELETE FROM ctdxnvl WHERE stt_rec LIKE 'T10\\_%'");
            Db.Exec("DELETE FROM phdxnvl WHERE stt_rec LIKE 'T10\\_%'");
            Db.Exec("DELETE FROM users WHERE user_id = 910");
        }

        /// <summary>Runs the menu's Search with the given boxes filled, then OK; the list of several found is closed.</summary>
        private static void Search(params string[] boxesAndValues)
        {
            Timer answer = new Timer { Interval = 100 };
            bool filled = false;
            answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is search && f.Visible && !filled)
                    {
                        filled = true;
                        for (int i = 0; i < boxesAndValues.Length; i += 2)
                            ((FATextBox)f.Controls.Find(boxesAndValues[i], true)[0]).Value = boxesAndValues[i + 1];
                        // clicked after this tick, so that the timer goes on for the list it opens
                        f.BeginInvoke((Action)(() => ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick()));
                    }
                    else if (f.Modal && f.Controls.Count == 1 && f.Controls[0] is FAGrid)
                        f.DialogResult = DialogResult.Cancel;   // voucherlib.View's list
            };
            answer.Start();
            vl.frmSearch = null;
            vl.Search();
            answer.Dispose();
        }

        private static string[] Loaded()
        {
            return vl.ListDataViews[0].Cast<DataRowView>().Select(r => (string)r["stt_rec"]).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void A_search_reads_the_vouchers_in_range_or_of_an_item()
        {
            StartTests.Run(v =>
            {
                Search("txtSo_Ct1", "9001", "txtSo_Ct2", "9002");
                Assert.Equal(new[] { "T10_1", "T10_2" }, Loaded());

                Search("txtMa_Vt", "T10_B");
                Assert.Equal(new[] { "T10_2" }, Loaded());
                Assert.Equal("T10_2", vl.curVoucherID);
                Assert.Equal("9002", v.Controls.Find("txtSo_Ct", true)[0].Text.Trim());
            }, "DXV");
        }

        [Fact]
        public void A_search_that_finds_nothing_keeps_the_vouchers_and_the_filter()
        {
            StartTests.Run(v =>
            {
                DataSet before = vl.dsVoucher;
                string filter = vl.boVoucher.PhWhere;
                Search("txtSo_Ct1", "9901", "txtSo_Ct2", "9902");
                Assert.Equal(SysMessage.Str("017"), StartTests.Alerts.Single());
                Assert.Same(before, vl.dsVoucher);
                Assert.Equal(filter, vl.boVoucher.PhWhere);
            }, "DXV");
        }

        [Fact]
        public void A_user_without_read_rights_finds_only_their_own_vouchers()
        {
            StartTests.Run(v =>
            {
                Security.Login("T10_user", "x");
                Search("txtSo_Ct1", "9001", "txtSo_Ct2", "9003");
                Security.Login("admin", "admin");
                Assert.Equal(new[] { "T10_3" }, Loaded());
            }, "DXV");
        }
    }
}
