/*
 * Drives the voucher form's imports from earlier documents and the shared picker behind them. Each
 * test starts a voucher with NewVoucher and calls a RetrieveItemsFrom… method by reflection. An
 * Answerer timer fills in each dialog as it appears, and Tick selects grid rows by key values and
 * clicks their tag cell. After saving, the rows in phdxnvl and ctdxnvl are read back, and Check
 * compares them field by field with the key=value strings of Imports. The constructor and Dispose
 * both clear every TP_ row first, so leftovers from an interrupted test do not collide with the
 * inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// The imports from earlier documents as the menu runs them: on a new voucher of the right
    /// transaction code the form's RetrieveItemsFrom… opens its filter dialog and the picker of
    /// Processlib.ProcessData, answered here by a timer (one header ticked, one of its lines left
    /// out), and the saved lines carry the links and quantities the import computes. Source
    /// documents, items and vouchers of these tests have keys TP_ (vouchers: dien_giai 'TP_').
    /// </summary>
    [Collection("db")]
    public class ImportPickerTests : IDisposable
    {
        /// <summary>
        /// All source documents are dated today, in the form the SQL literals use.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        public ImportPickerTests(Db db)
        {
            // Clears leftover TP_ rows first, so the inserts below meet no duplicate keys.
            Dispose();
            // ct87 lines of TP_P1 are 1 TP_VA 10, 2 TP_VA 6 and 3 TP_VB 4, and those of TP_P2 are
            // 1 TP_VA 250 and 2 TP_VB 30. These are the ln values the Imports rows leave out.
            Db.Exec("INSERT INTO dmkho (ma_kho, ten_kho) VALUES ('TP_K1', 'Kho 6'), ('TP_KPX', 'Kho xưởng 6');" +
                    "INSERT INTO dmbp (ma_bp, ten_bp, ma_dvcs, ma_kho, bp_me_yn) VALUES ('TP_PX', 'Xưởng 6', '01', 'TP_KPX', 1);" +
                    "INSERT INTO dmvv (ma_vv, ten_vv) VALUES ('TP_VV', 'Vụ việc 6');" +
                    "INSERT INTO dmkh (ma_kh, ten_kh, kh_yn) VALUES ('TP_KH', 'Khách 6', 1);" +
                    "INSERT INTO dmvt (ma_vt, ten_vt, dvt, ma_kho, ma_vv, ma_version) VALUES ('TP_VA', 'Vật tư A', 'CAI', 'TP_K1', 'TP_VV', 'V1'), " +
                    "('TP_VB', 'Vật tư B', 'CAI', 'TP_K1', 'TP_VV', 'V1'), ('TP_SP', 'Sản phẩm 6', 'CAI', 'TP_K1', '', '');" +
                    // 12 of item A in the workshop's warehouse this month
                    $"INSERT INTO ct00 (stt_rec, ln, ngay_ct, ma_kho, ma_vt, so_luong_nhap) VALUES ('TP_L1', 1, '{Today}', 'TP_KPX', 'TP_VA', 12);" +
                    // production orders: P1 (status 3, PD1), P2 (status 5, PD1B / PD1C)
                    $"INSERT INTO ph87 (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_gd, ma_phan_xuong) VALUES ('TP_P1', 'TPP1', '{Today}', '01', '3', 1, 'TP_PX'), ('TP_P2', 'TPP2', '{Today}', '01', '5', 1, 'TP_PX');" +
                    "INSERT INTO ct87sp (stt_rec, ln, ma_vt, so_luong) VALUES ('TP_P1', 1, 'TP_SP', 100), ('TP_P2', 1, 'TP_SP', 50);" +
                    "INSERT INTO ct87 (stt_rec, ln, ln_item, ma_vt, ten_vt, dvt, ma_vt_item, ma_vv, so_luong, sl_nhap_qt) VALUES " +
                    "('TP_P1', 1, 1, 'TP_VA', 'Vật tư A', 'CAI', 'TP_SP', 'TP_VV', 10, 12), ('TP_P1', 2, 1, 'TP_VA', 'Vật tư A', 'CAI', 'TP_SP', 'TP_VV', 6, 6), " +
                    "('TP_P1', 3, 1, 'TP_VB', 'Vật tư B', 'CAI', 'TP_SP', 'TP_VV', 4, 4), " +
                    "('TP_P2', 1, 1, 'TP_VA', 'Vật tư A', 'CAI', 'TP_SP', 'TP_VV', 250, 250), ('TP_P2', 2, 1, 'TP_VB', 'Vật tư B', 'CAI', 'TP_SP', 'TP_VV', 30, 30);" +
                    // rework R1 (REW), issue slip A1 (PXA), receipt N1 (PND), issue slip B1 (PXB), change notice E1 (ECN)
                    $"INSERT INTO phrew (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_gd, ma_phan_xuong) VALUES ('TP_R1', 'TPR1', '{Today}', '01', '2', 2, 'TP_PX');" +
                    "INSERT INTO ctrew (stt_rec, ln, ma_vt, ten_vt, dvt, sl_duyet) VALUES ('TP_R1', 1, 'TP_VA', 'Vật tư A', 'CAI', 7), ('TP_R1', 2, 'TP_VB', 'Vật tư B', 'CAI', 3);" +
                    $"INSERT INTO ph84 (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_gd, ma_kh) VALUES ('TP_A1', 'TPA1', '{Today}', '01', '1', 2, 'TP_KH');" +
                    "INSERT INTO ct84 (stt_rec, ln, ma_vt, ten_vt, dvt, ma_kho, ma_vv, so_luong, stt_rec_pd1, ln_pd1, so_ct_pd1, so_luong_pd1, po_khsx, dau_tuan) VALUES " +
                    "('TP_A1', 1, 'TP_VA', 'Vật tư A', 'CAI', 'TP_K1', 'TP_VV', 8, 'TP_P1', 1, 'TPP1', 100, 'PO6', 'W6'), ('TP_A1', 2, 'TP_VB', 'Vật tư B', 'CAI', 'TP_K1', 'TP_VV', 2, '', 0, '', 0, '', '');" +
                    $"INSERT INTO ph74 (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_gd, ma_kh) VALUES ('TP_N1', 'TPN1', '{Today}', '01', '1', 10, 'TP_KH');" +
                    "INSERT INTO ct74 (stt_rec, ln, ma_vt, ten_vt, dvt, ma_kho, ma_vv, so_luong, stt_rec_pd1, ln_pd1, so_ct_pd1) VALUES " +
                    "('TP_N1', 1, 'TP_VA', 'Vật tư A', 'CAI', 'TP_K1', 'TP_VV', 9, 'TP_P1', 2, 'TPP1'), ('TP_N1', 2, 'TP_VB', 'Vật tư B', 'CAI', 'TP_K1', 'TP_VV', 1, '', 0, '');" +
                    $"INSERT INTO ph85 (stt_rec, so_ct, ngay_ct, ma_dvcs, status, ma_kh) VALUES ('TP_B1', 'TPB1', '{Today}', '01', '1', 'TP_KH');" +
                    "INSERT INTO ct85 (stt_rec, ln, ma_vt, ten_vt, dvt, ma_kho, ma_vv, so_luong, stt_rec_pd1, ln_pd1, so_ct_pd1) VALUES " +
                    "('TP_B1', 1, 'TP_VA', 'Vật tư A', 'CAI', 'TP_K1', 'TP_VV', 5, 'TP_P1', 1, 'TPP1'), ('TP_B1', 2, 'TP_VB', 'Vật tư B', 'CAI', 'TP_K1', 'TP_VV', 3, 'TP_P1', 3, 'TPP1');" +
                    $"INSERT INTO dmecn (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_phan_xuong) VALUES ('TP_E1', 'TPE1', '{Today}', '01', 'TP_PX');" +
                    "INSERT INTO dmecn1 (stt_rec, ln, ma_vt, sl_duyet) VALUES ('TP_E1', 1, 'TP_VA', 4), ('TP_E1', 2, 'TP_VB', 2)");
        }

        public void Dispose()
        {
            // Vouchers saved by the tests get keys from the program, so they are found by the
            // dien_giai 'TP_' that NewVoucher sets. Their ctdxnvl lines go first, by the header's
            // stt_rec, while the headers still exist.
            Db.Exec("DELETE FROM ctdxnvl WHERE stt_rec LIKE 'TP\\_%' OR stt_rec IN (SELECT stt_rec FROM phdxnvl WHERE dien_giai = 'TP_');" +
                    "DELETE FROM phdxnvl WHERE stt_rec LIKE 'TP\\_%' OR dien_giai = 'TP_';" +
                    string.Concat(new[] { "ct00", "ph87", "ct87", "ct87sp", "phrew", "ctrew", "ph84", "ct84", "ph74", "ct74", "ph85", "ct85", "dmecn", "dmecn1" }
                        .Select(t => "DELETE FROM " + t + " WHERE stt_rec LIKE 'TP\\_%';")) +
                    "DELETE FROM dmvt WHERE ma_vt LIKE 'TP\\_%'; DELETE FROM dmvv WHERE ma_vv LIKE 'TP\\_%'; DELETE FROM dmkh WHERE ma_kh LIKE 'TP\\_%';" +
                    "DELETE FROM dmbp WHERE ma_bp LIKE 'TP\\_%'; DELETE FROM dmkho WHERE ma_kho LIKE 'TP\\_%'");
        }

        // import, transaction code, picked header (key=value,..), line left out (ln), expected lines
        // (key=value .. ; per line, in ln order), expected header fields
        public static IEnumerable<object[]> Imports => new[]
        {
            // workshop stock 12 of TP_VA: the first line (10) takes 10 of it, the second (6) the 2 left
            new object[] { "PD1", 1, "stt_rec=TP_P1", 3,
                "ln=-32768 stt_rec_pd1=TP_P1 ln_pd1=1 so_ct_pd1=TPP1 ln_pd12=1 ma_vt=TP_VA ma_kho=TP_K1 ma_vv=TP_VV ma_version=V1 sl_pd1_0=12 so_luong_pd1=100 sl_pd1_con_lai=10 sl_ton_px=12 sl_ton_px_lk=2 so_luong=0 sl_xuat_kho=0;" +
                "ln=-32766 stt_rec_pd1=TP_P1 ln_pd1=2 so_ct_pd1=TPP1 ln_pd12=1 ma_vt=TP_VA sl_pd1_0=6 sl_pd1_con_lai=6 sl_ton_px=2 sl_ton_px_lk=0 so_luong=4 sl_xuat_kho=4",
                "t_so_luong=4" },
            new object[] { "PD1B", 1, "stt_rec=TP_P2", 2,
                "ln=-32768 stt_rec_pd1b=TP_P2 ln_pd1b=1 so_ct_pd1b=TPP2 ln_pd12b=1 stt_rec_pd1= ma_vt=TP_VA ma_kho=TP_K1 ma_vv=TP_VV sl_pd1_0=250 so_luong_pd1=50 so_luong=250 sl_xuat_kho=250",
                "t_so_luong=250 xuat_bo_sung=1" },
            // quantities / 100, the workshop's warehouse
            new object[] { "PD1C", 9, "stt_rec=TP_P2", 2,
                "ln=-32768 stt_rec_pd1b=TP_P2 ln_pd1b=1 so_ct_pd1b=TPP2 stt_rec_pd1=TP_P2 ln_pd1=1 so_ct_pd1=TPP2 ln_pd12=1 ma_vt=TP_VA ma_kho=TP_KPX sl_pd1_0=250 so_luong_pd1=0.5 so_luong=2.5 sl_xuat_kho=2.5",
                "t_so_luong=2.5 xuat_bo_sung=1" },
            new object[] { "REW", 8, "stt_rec=TP_R1", 2,
                "ln=-32768 stt_rec_rew=TP_R1 ln_rew=1 so_ct_rew=TPR1 ma_vt=TP_VA ma_kho=TP_K1 ma_vv=TP_VV ma_version=V1 so_luong=7 so_luong_rew=7 sl_xuat_kho=7",
                "t_so_luong=7" },
            new object[] { "PXA", 4, "stt_rec=TP_A1", 2,
                "ln=-32768 stt_rec_pxa=TP_A1 ln_pxa=1 so_ct_pxa=TPA1 po_khsx=PO6 dau_tuan=W6 stt_rec_pd1=TP_P1 ln_pd1=1 so_ct_pd1=TPP1 sl_pd1_0=100 so_luong_pd1=100 ma_vt=TP_VA ma_kho=TP_K1 ma_vv=TP_VV so_luong=8 sl_xuat_kho=8",
                "t_so_luong=8" },
            // the receipt's customer goes to the header
            new object[] { "PND", 5, "stt_rec=TP_N1", 2,
                "ln=-32768 stt_rec_pnd=TP_N1 ln_pnd=1 so_ct_pnd=TPN1 stt_rec_pd1=TP_P1 ln_pd1=2 so_ct_pd1=TPP1 ma_vt=TP_VA ma_kho=TP_K1 ma_vv=TP_VV so_luong=9 sl_xuat_kho=0",
                "t_so_luong=9 ma_kh=TP_KH" },
            // pd1 quantities from ct87 (TP_P1 ln 1: 10) and ct87sp (its product line: 100)
            new object[] { "PXB", 4, "stt_rec=TP_B1", 2,
                "ln=-32768 stt_rec_pxb=TP_B1 ln_pxb=1 so_ct_pxb=TPB1 stt_rec_pd1=TP_P1 ln_pd1=1 so_ct_pd1=TPP1 sl_pd1_0=10 so_luong_pd1=100 ma_vt=TP_VA ma_kho=TP_K1 so_luong=5 sl_xuat_kho=5",
                "t_so_luong=5" },
            // one list of notice items, TP_VB left out; the warehouse of the filter
            new object[] { "ECN", 3, "stt_rec=TP_E1,ma_vt=TP_VA", 0,
                "ln=-32768 ma_vt=TP_VA ma_kho=TP_K1 ma_vv=TP_VV ma_version=V1 so_luong=4 sl_xuat_kho=4 stt_rec_pd1=",
                "t_so_luong=4" },
        };

        /// <summary>
        /// Each Imports row names the method suffix, the transaction code, the header to tick and
        /// the ln to leave out. The expected lines string is split on ';' into one key=value list
        /// per saved line.
        /// </summary>
        [Theory]
        [MemberData(nameof(Imports))]
        public void An_import_fills_the_lines_with_their_links_and_quantities(string import, int ma_gd, string header, int leftOut, string lines, string headerFields)
        {
            // Set inside the run and read after it, to load the saved rows.
            string id = null;
            StartTests.Run(v =>
            {
                NewVoucher(v, ma_gd);
                // All three answers are registered, and a step runs only if its form opens. ECN
                // uses frmDataFilterECN and the other imports frmDataFilter. A step that never
                // runs is dropped without error.
                using (Answer(("frmDataFilter", f => { Box(f, "txtMa_phan_xuong").Value = "TP_PX"; Ok(f); }),
                              ("frmDataFilterECN", f => { Box(f, "txtMa_kho").Value = "TP_K1"; Ok(f); }),
                              ("Picker", f => Pick(f, header, leftOut))))
                {
                    // Methods are found by name, so a misspelt Imports entry fails here with a
                    // null method.
                    typeof(voucher).GetMethod("RetrieveItemsFrom" + import).Invoke(v, null);
                    // The total on the form's txtT_so_luong must equal the header row's t_so_luong
                    // before the voucher is saved.
                    Assert.Equal(Public.Get_Decimal(voucherlib.voucherlib.drvPh["t_so_luong"]), Public.Get_Decimal(((FANumericHeSo)v.Controls.Find("txtT_so_luong", true)[0]).Value));
                    voucherlib.voucherlib.Save();
                }
                Assert.Equal('U', voucherlib.voucherlib.M_MODE);
                id = voucherlib.voucherlib.curVoucherID;
            }, "DXV");
            // StartTests.Alerts collects the messages shown, so an import or save that raised one
            // fails here.
            Assert.Empty(StartTests.Alerts);

            // Lines come back in ln order, the order in which the expected ';' parts are written.
            DataTable saved = Sql.GetTable(Public.cn, "SELECT * FROM ctdxnvl WHERE stt_rec = @p0 ORDER BY ln", id);
            string[] expected = lines.Split(';');
            // The count is checked first, so a missing or extra line fails before any field is
            // compared.
            Assert.Equal(expected.Length, saved.Rows.Count);
            for (int i = 0; i < expected.Length; i++)
                Check(saved.Rows[i], expected[i]);
            // The header fields are checked the same way, on the one saved header row.
            Check(Sql.GetTable(Public.cn, "SELECT * FROM phdxnvl WHERE stt_rec = @p0", id).Rows[0], headerFields);
        }

        [Fact]
        public void A_second_PD1B_import_of_an_order_brings_only_what_is_left()
        {
            StartTests.Run(v =>
            {
                foreach (int leftOut in new[] { 2, 0 })   // the first takes line 1 (TP_VA 250) in full, saved
                {
                    NewVoucher(v, 1);
                    using (Answer(("frmDataFilter", f => { Box(f, "txtMa_phan_xuong").Value = "TP_PX"; Ok(f); }), ("Picker", f => Pick(f, "stt_rec=TP_P2", leftOut))))
                        typeof(voucher).GetMethod("RetrieveItemsFromPD1B").Invoke(v, null);
                    voucherlib.voucherlib.Save();
                }
                // After the second pass only TP_VB is on the voucher: the first saved voucher drew
                // TP_VA's 250 in full, so no quantity of it is left to offer.
                Assert.Equal(new[] { "TP_VB" }, voucherlib.voucherlib.ListDataViews[1].Cast<DataRowView>().Select(r => Public.Get_String(r["ma_vt"]).Trim()).ToArray());
            }, "DXV");
            Assert.Empty(StartTests.Alerts);
        }

        [Fact]
        public void Each_import_refuses_another_transaction_code_with_its_message()
        {
            StartTests.Run(v =>
            {
                // ma_gd 2 fits none of the eight imports, so each one refuses.
                NewVoucher(v, 2);
                foreach (string import in new[] { "PD1", "PD1B", "PD1C", "REW", "PXA", "PND", "PXB", "ECN" })
                    typeof(voucher).GetMethod("RetrieveItemsFrom" + import).Invoke(v, null);
                Assert.Empty(voucherlib.voucherlib.ListDataViews[1]);
            }, "DXV");
            // One message per import, eight in all, each starting with the code-2 text.
            Assert.Equal(8, StartTests.Alerts.Count);
            Assert.All(StartTests.Alerts, s => Assert.StartsWith("Mã giao dịch:2, không có chức năng này!", s));
        }

        [Fact]
        public void A_line_offers_what_the_saved_vouchers_other_than_this_one_have_not_drawn()
        {
            // R1 line 1 (7): 5 drawn by D1, 1 by the draft D0 (not counted), 1 by D2 (this voucher);
            // line 2 (3) drawn in full by D1
            Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, ma_gd, status) VALUES ('TP_D1', 'DXV', 8, '1'), ('TP_D0', 'DXV', 8, '0'), ('TP_D2', 'DXV', 8, '1');" +
                    "INSERT INTO ctdxnvl (stt_rec, ln, stt_rec_rew, ln_rew, so_luong) VALUES ('TP_D1', 1, 'TP_R1', 1, 5), ('TP_D1', 2, 'TP_R1', 2, 3), " +
                    "('TP_D0', 1, 'TP_R1', 1, 1), ('TP_D2', 1, 'TP_R1', 1, 1)");
            // With curVoucherID set to TP_D2, that voucher's draw is not counted against the line.
            voucherlib.voucherlib.curVoucherID = "TP_D2";
            Processlib.ProcessData.List2Browse = true;
            // Source phrew/ctrew with quantity sl_duyet, drawn by phdxnvl/ctdxnvl rows with status
            // <> '0' (which leaves out the draft TP_D0), in so_luong, linked through stt_rec_rew
            // and ln_rew.
            using (Answer(("Picker", f => Pick(f, "stt_rec=TP_R1", 0))))
                Processlib.ProcessData.GetDataFromPrevious(1, "phrew", "ctrew", "stt_rec = 'TP_R1' AND status IN ('2','3')", "1=1", "sl_duyet",
                    "phdxnvl", "ctdxnvl", "status <> '0'", "1=1", "so_luong", "stt_rec_rew", "ln_rew", "so_ct_rew", "", "", "", "");
            DataRowView line = Processlib.ProcessData.dvImp1.Cast<DataRowView>().Single();
            Assert.Equal(1, Public.Get_Int(line["ln"]));
            // 7 − 5 (TP_D1) = 2: TP_D0 is a draft and TP_D2 is this voucher, so neither counts.
            Assert.Equal(2m, Public.Get_Decimal(line["so_luong"]));
            Assert.Equal("TPR1", Public.Get_String(line["so_ct"]).Trim());
            // tag reads 1 for the line picked together with its header.
            Assert.Equal(1, Public.Get_Int(line["tag"]));
        }

        [Fact]
        public void The_warehouse_button_of_the_filter_writes_the_ticked_warehouses()
        {
            voucherlib.voucherlib.Ma_Ct = "DXV";
            using (frmDataFilter f = new frmDataFilter())
            {
                f.Show();
                // The box already holds TP_KPX. Ticking TP_K1 in the list should leave both codes,
                // TP_K1 first.
                f.txtMa_kho.Value = "TP_KPX";
                using (Answer(("ListForm", l => { Tick((FAGrid)l.Controls.Find("grdSelect", true)[0], "ma_kho=TP_K1"); ((Button)l.AcceptButton).PerformClick(); })))
                    f.btnMa_kho.PerformClick();
                Assert.Equal("TP_K1,TP_KPX", f.txtMa_kho.Value);
            }
        }

        /// <summary>New voucher of the transaction code, workshop TP_PX, marked as this test's.</summary>
        private static void NewVoucher(voucher v, int ma_gd)
        {
            voucherlib.voucherlib.New();
            voucherlib.voucherlib.drvPh["ma_gd"] = ma_gd;
            v.txtMa_Gd.Value = ma_gd;
            v.txtMa_Gd.OldValue = v.txtMa_Gd.Value;
            // One assignment puts workshop TP_PX both in the header row and in the form's box.
            voucherlib.voucherlib.drvPh["ma_phan_xuong"] = v.txtma_phan_xuong.Value = "TP_PX";
            // dien_giai 'TP_' is how Dispose finds the vouchers these tests save.
            voucherlib.voucherlib.drvPh["dien_giai"] = "TP_";
        }

        private static FATextBox Box(Form f, string name) { return (FATextBox)f.Controls.Find(name, true)[0]; }

        private static void Ok(Form f) { ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick(); }

        /// <summary>Ticks the header (key=value,..) with a click on its tag, leaves line ln out (0: none), Select.</summary>
        private static void Pick(Form f, string header, int leftOut)
        {
            Tick((FAGrid)f.Controls.Find("grdPh", true)[0], header);
            if (leftOut != 0) Tick((FAGrid)f.Controls.Find("grdCt", true)[0], "ln=" + leftOut);
            ((Button)f.Controls.Find("btnSelect", true)[0]).PerformClick();
        }

        /// <summary>Makes the tag cell of the row with those values current and clicks it.</summary>
        private static void Tick(FAGrid grid, string row)
        {
            // "stt_rec=TP_E1,ma_vt=TP_VA" becomes [["stt_rec","TP_E1"],["ma_vt","TP_VA"]]. A row
            // matches when the trimmed text in every key column equals its value.
            string[][] keys = row.Split(',').Select(k => k.Split('=')).ToArray();
            // The search starts at 1, skipping grid row 0. First throws when no row matches, and
            // the Answerer records that as the failure.
            int r = Enumerable.Range(1, grid.Rows.Count - 1).First(i => keys.All(k => Public.Get_String(grid.Rows[i][k[0]]).Trim() == k[1]));
            // The tag column is found by name, skipping column 0.
            int c = Enumerable.Range(1, grid.Cols.Count - 1).First(i => grid.Cols[i].Name == "tag");
            grid.Select(r, c);
            // OnClick is protected, so it is reached by reflection, and the grid's own click
            // handling runs on the selected tag cell.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
        }

        /// <summary>Each key=value of expected against the row (numbers compared as numbers).</summary>
        private static void Check(DataRow row, string expected)
        {
            // Pairs are split on spaces, so values hold no spaces. An empty value, as in
            // "stt_rec_pd1=", expects blank text.
            foreach (string[] kv in expected.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            {
                object value = row[kv[0]];
                // Decimal, int and short columns are compared as numbers, so "2.5" matches 2.50.
                // Any other value is compared as trimmed text.
                if (value is decimal || value is int || value is short)
                    Assert.True(decimal.Parse(kv[1], CultureInfo.InvariantCulture) == Convert.ToDecimal(value), kv[0] + ": expected " + kv[1] + ", got " + value);
                else
                    Assert.True(kv[1] == Public.Get_String(value).Trim(), kv[0] + ": expected " + kv[1] + ", got " + value);
            }
        }

        /// <summary>
        /// A timer answering the dialogs as they open: each step once, on the open form of that
        /// type; a failing step closes its form and is thrown when the timer is disposed.
        /// </summary>
        private static Answerer Answer(params (string form, Action<Form> act)[] steps)
        {
            return new Answerer(steps);
        }

        private sealed class Answerer : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so its steps run while a modal
            /// dialog's loop is pumping messages.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Holds only the first failure. Later ones are dropped.
            /// </summary>
            private Exception failed;

            public Answerer((string form, Action<Form> act)[] steps)
            {
                // Each step is removed once it has run, so a form that opens again is not answered
                // again.
                List<(string form, Action<Form> act)> left = steps.ToList();
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot of OpenForms, because a step may open or close
                    // forms while the loop runs. Hidden forms are skipped.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToArray())
                    {
                        // Forms are matched by type name only, to the first remaining step with
                        // that name.
                        int at = left.FindIndex(x => x.form == f.GetType().Name);
                        if (at < 0) continue;
                        Action<Form> act = left[at].act;
                        // The step is removed before it runs, so one that throws, or is still busy
                        // when the next tick comes, runs only once.
                        left.RemoveAt(at);
                        // Closing the failing form lets the code waiting on it go on, and the
                        // error comes out in Dispose.
                        try { act(f); }
                        catch (Exception ex) { failed = failed ?? ex; f.Close(); }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // The timer goes first, so no step runs after the using block ends.
                timer.Dispose();
                // Throws the stored exception at the end of the using block, so a failing answer
                // fails the test.
                if (failed != null) throw failed;
            }
        }
    }
}
