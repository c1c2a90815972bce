/*
 * Runs the whole program in this process and acts as its user. Run starts two WinForms timers and
 * then calls MainApp's private static Main by reflection. One timer fills in and submits the login
 * form, hands the loaded voucher window to the test's callback, and closes it. The other timer
 * records the text of each message box and dismisses it. Main blocks in its message loop until the
 * window closes, so the assertions run on the UI thread inside a tick, and any failure is stored
 * and rethrown once Main returns. Alerts and Answer are static and are also used by
 * VoucherEditTests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// The program's start, MainApp.Main as it runs: a timer of the test answers the login dialog
    /// (user admin of db/data.sql), looks at the voucher window once it has loaded, and closes it.
    /// </summary>
    [Collection("db")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Dispose runs first so that rows left by an earlier run whose cleanup never happened are
        /// removed before the inserts, which would otherwise hit duplicate keys.
        /// </summary>
        public StartTests(Db db)
        {
            Dispose();
            // T_S1 and T_S2 belong to unit 01 and T_S3 to unit 02, with ascending dates. The first
            // test therefore expects T_S2 before T_S1 and no T_S3.
            Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_gd, status) VALUES " +
                    "('T_S1', 'DXV', 'S1', '2024-01-01', '01', 2, '1'), ('T_S2', 'DXV', 'S2', '2024-01-02', '01', 2, '1'), ('T_S3', 'DXV', 'S3', '2024-01-03', '02', 2, '1')");
            // T_S1 gets two lines with ln 1 and 9 (items A and B), so the line view must list both
            // lines of one header in order.
            Db.Exec("INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES ('T_S1', 1, 'A', 2), ('T_S1', 9, 'B', 3), ('T_S2', 1, 'C', 4), ('T_S3', 1, 'D', 5)");
        }

        public void Dispose()
        {
            // The underscore is escaped with a backslash so the pattern matches only keys that
            // begin with a literal T_S. Without the escape, '_' would match any character.
            Db.Exec("DELETE FROM ctdxnvl WHERE stt_rec LIKE 'T\\_S%'");
            Db.Exec("DELETE FROM phdxnvl WHERE stt_rec LIKE 'T\\_S%'");
        }

        /// <summary>The texts of the message boxes the run showed; each is answered with Answer.</summary>
        public static List<string> Alerts = new List<string>();
        /// <summary>
        /// This result is given to every message box the run shows. Tests may change it, and
        /// VoucherEditTests.Dispose sets it back to Yes.
        /// </summary>
        public static DialogResult Answer = DialogResult.Yes;

        /// <summary>Runs the program with args; look gets the loaded voucher window, then it is closed.</summary>
        public static void Run(Action<voucher> look, params string[] args)
        {
            Timer timer = new Timer { Interval = 100 };
            Exception failed = null;
            bool looked = false;
            // Each tick walks a snapshot (ToArray) of OpenForms, because clicking or closing a
            // form can change that collection during the loop.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // The login dialog is recognised by a direct child named txtUser, since the
                    // search does not go into nested controls.
                    Control user = f.Controls.Find("txtUser", false).FirstOrDefault();
                    if (user != null)
                    {
                        user.Text = "admin";
                        // Clicking the AcceptButton submits the login as pressing Enter would. The
                        // cast assumes that button is a Button.
                        f.Controls.Find("txtPassword", false)[0].Text = "admin";
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else if (f is voucher v && voucherlib.voucherlib.FinishedLoad && !looked)
                    {
                        // The flag is set before look runs, so later ticks that still see the
                        // closing window in OpenForms do not call look a second time.
                        looked = true;
                        // The exception is caught so it does not escape into the program's message
                        // loop. It is rethrown after Main returns.
                        try { look(v); } catch (Exception ex) { failed = ex; }
                        voucherlib.voucherlib.M_MODE = 'U';
                        v.Close();
                    }
                }
            };
            // A timer of its own answers the message boxes: a timer does not tick again while its tick (look) runs.
            Timer boxes = new Timer { Interval = 100 };
            boxes.Tick += (s, e) =>
            {
                // Message boxes are found by the class name MessageBoxForm, and their text is read
                // from the private field msgbox_text.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    Alerts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult on the modal box closes it, so the call that showed it
                    // returns Answer.
                    f.DialogResult = Answer;
                }
            };
            // These static flags outlive a run in the same process. Clearing them makes Main go
            // through its start-up again, and makes the tick wait for this run's window to finish
            // loading instead of trusting the previous run's true.
            voucherlib.voucherlib.FinishedLoad = MainApp.IsInitComponent = false;   // as in a new process
            Alerts.Clear();
            boxes.Start();
            timer.Start();
            // Main is private, so it is found with NonPublic | Static. args goes in as the single
            // element of the object array so that it becomes Main's string[] parameter. The call
            // returns only after the voucher window has closed.
            typeof(MainApp).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            timer.Dispose();
            boxes.Dispose();
            // ExceptionDispatchInfo rethrows the failure with its original stack trace, so xUnit
            // reports the assertion from inside look rather than a line here.
            if (failed != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failed).Throw();
        }

        /// <summary>
        /// Returns one column's values in view order, converted with Public.Get_String and trimmed
        /// so that padded values compare equal to the literals in the asserts.
        /// </summary>
        private static string[] Ids(DataView view, string column)
        {
            return view.Cast<DataRowView>().Select(r => Public.Get_String(r[column]).Trim()).ToArray();
        }

        [Fact]
        public void The_program_shows_the_vouchers_of_its_type_and_unit_with_their_lines()
        {
            Run(v =>
            {
                // ListDataViews[0] holds the headers and ListDataViews[1] the lines of the current
                // header.
                DataView ph = voucherlib.voucherlib.ListDataViews[0];
                // Only T_S keys are compared, so other rows in the database do not matter. The
                // expected order is newest date first, and T_S3 is absent because it belongs to
                // unit 02.
                Assert.Equal(new[] { "T_S2", "T_S1" }, Ids(ph, "stt_rec").Where(s => s.StartsWith("T_S")));   // newest first, unit 01 only
                // Moving the header position selects T_S1; the asserts that follow check that the
                // current id, the line view and the txtSo_Ct box all follow it.
                voucherlib.voucherlib.cmPh.Position = ph.Cast<DataRowView>().ToList().FindIndex(r => (string)r["stt_rec"] == "T_S1");
                Assert.Equal("T_S1", voucherlib.voucherlib.curVoucherID);
                Assert.Equal(new[] { "A", "B" }, Ids(voucherlib.voucherlib.ListDataViews[1], "ma_vt"));
                Assert.Equal("S1", v.Controls.Find("txtSo_Ct", true)[0].Text.Trim());
            }, "DXV");

            // With a voucher id after the type, the program loads that one header only, which is
            // why Count is 1 and its single line C is shown.
            Run(v =>
            {
                Assert.Equal(1, voucherlib.voucherlib.cmPh.Count);
                Assert.Equal(new[] { "C" }, Ids(voucherlib.voucherlib.ListDataViews[1], "ma_vt"));
            }, "DXV", "T_S2");
        }

        [Fact]
        public void The_menu_runs_voucherlib_commands_and_the_forms_methods()
        {
            Run(v =>
            {
                FA.Form.MenuLib menu = new FA.Form.MenuLib(v, "Britevel");
                int at = voucherlib.voucherlib.cmPh.Position;
                menu.Run("Next");
                // The Next command moves the header position by exactly one, and First returns it
                // to 0.
                Assert.Equal(at + 1, voucherlib.voucherlib.cmPh.Position);
                menu.Run("First");
                Assert.Equal(0, voucherlib.voucherlib.cmPh.Position);
                // Looks through every drop-down item of the main menu for mnuRetrieveItemsFromPD1
                // with the shortcut Ctrl+1.
                Assert.Contains(v.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()),
                    i => i.Name == "mnuRetrieveItemsFromPD1" && i.ShortcutKeys == (Keys.Control | Keys.D1));
                // The header total is zeroed first, so a nonzero value after UpdateTotal shows it
                // was recomputed from the current voucher's lines.
                voucherlib.voucherlib.drvPh["t_so_luong"] = 0m;
                menu.Run("UpdateTotal");
                Assert.NotEqual(0m, Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_so_luong"]));
            }, "DXV");
        }

        [Fact]
        public void Rights_come_from_the_rights_rows_of_the_user()
        {
            // User 903 is not an admin and holds only the read right on Britevel.
            Db.Exec("INSERT INTO users (user_id, user_name, password, ma_dvcs, is_admin) VALUES (903, 'T_reader', 'x', '01', 0)");
            Db.Exec("INSERT INTO rights (user_id, sysid, action) VALUES (903, 'Britevel', 'read')");
            try
            {
                // A wrong password must fail. The correct one then logs T_reader in, and that user
                // is the one CheckRights consults.
                Assert.False(Security.Login("T_reader", "wrong"));
                Assert.True(Security.Login("T_reader", "x"));
                Assert.True(voucherlib.voucherlib.CheckRights("read"));
                Assert.False(voucherlib.voucherlib.CheckRights("edit"));
            }
            finally
            {
                Db.Exec("DELETE FROM rights WHERE user_id = 903");
                Db.Exec("DELETE FROM users WHERE user_id = 903");
                // Logs admin back in whether or not the asserts passed, because the logged-in user
                // is shared with the tests that follow.
                Security.Login("admin", "admin");
            }
        }
    }
}
