/*
 * Exercises the business objects directly, with no window. Each test sets filter and order
 * properties on an object, calls ReadData or SaveData, and checks the DataSet, the object's
 * Exception and AffectedRecords properties, and the database itself. Failures are reported through
 * Exception rather than thrown, so the tests assert on it being null or not null. The constructor
 * seeds one item, a transaction code 1 for type TST and three vouchers T_H1 to T_H3, each with one
 * row in ctdxnvl, ctdxnvl1 and ctdxnvl2. Dispose also clears the T_ rows that single tests add to
 * other tables.
 */
using System;
using System.Data;
using System.Linq;
using FA.Global;
using PELDERIX.Business;
using Xunit;

namespace voucher.Tests
{
    /// <summary>The data and business tiers against the database (rows of their own, ma_ct TST).</summary>
    [Collection("db")]
    public class TierTests : IDisposable
    {
        /// <summary>
        /// Dispose runs first so rows left by an interrupted run are removed before the inserts.
        /// </summary>
        public TierTests(Db db)
        {
            Dispose();
            // Ma_Ct is static on voucherlib, so TST stays set for later tests in the process until
            // something assigns it again.
            voucherlib.voucherlib.Ma_Ct = "TST";
            Db.Exec("INSERT INTO dmvt (ma_vt, ten_vt, dvt) VALUES ('T_VT1', 'Item one', 'CAI')");
            Db.Exec("INSERT INTO dmmagd (ma_ct, ma_gd, ten_gd, ten_gd2, status) VALUES ('TST', 1, 'Gd một', 'Code one', '1')");
            for (int i = 1; i <= 3; i++)
            {
                // For i = 1..3 this gives so_ct 001..003, dates 1 to 3 May, and status equal to i.
                Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, so_ct, ngay_ct, ma_dvcs, ma_gd, status) VALUES (@p0, 'TST', @p1, @p2, '01', 1, @p3)",
                    "T_H" + i, "00" + i, new DateTime(2024, 5, i), i.ToString());
                Db.Exec("INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES (@p0, 1, 'T_VT1', @p1)", "T_H" + i, (decimal)i);
                Db.Exec("INSERT INTO ctdxnvl1 (stt_rec, ln, ln_vt, ma_vt) VALUES (@p0, 1, 1, 'T_VT1')", "T_H" + i);
                Db.Exec("INSERT INTO ctdxnvl2 (stt_rec, ln, ln_item, ma_vt, ma_vt_item) VALUES (@p0, 1, 1, 'T_VT1', 'T_VT1')", "T_H" + i);
            }
        }

        public void Dispose()
        {
            // One pattern, T\_%, covers the T_H vouchers here and the T_ keys other test classes
            // use in the same tables.
            foreach (string t in new[] { "ctdxnvl", "ctdxnvl1", "ctdxnvl2", "phdxnvl" })
                Db.Exec("DELETE FROM " + t + " WHERE stt_rec LIKE 'T\\_%'");
            Db.Exec("DELETE FROM dmvt WHERE ma_vt LIKE 'T\\_%'");
            Db.Exec("DELETE FROM dmmagd WHERE ma_ct = 'TST'");
            foreach (string t in new[] { "phbtbd", "ctbtbd", "phkhsc", "ctkhsc", "ph87", "ct87" })
                Db.Exec("DELETE FROM " + t + " WHERE stt_rec LIKE 'T\\_%'");
        }

        [Fact]
        public void Britevel_reads_the_first_headers_with_their_lines()
        {
            // With PhOrder so_ct and First 2, only T_H1 and T_H2 of the three TST headers are
            // read, and AffectedRecords counts those two.
            Britevel bo = new Britevel { PhWhere = "ma_ct = 'TST'", PhOrder = "so_ct", CtOrder = "stt_rec, ln", First = 2 };
            DataSet ds = bo.ReadData();

            Assert.Null(bo.Exception);
            Assert.Equal(2, bo.AffectedRecords);
            Assert.Equal(new[] { "T_H1", "T_H2" }, ds.Tables["phdxnvl"].Rows.Cast<DataRow>().Select(r => (string)r["stt_rec"]));
            // ten_gd is not a column of phdxnvl's inserts. It comes from the dmmagd row seeded for
            // TST and code 1.
            Assert.Equal("Gd một", ds.Tables["phdxnvl"].Rows[0]["ten_gd"]);
            // Only the lines of the two headers read are returned: two rows in each detail table.
            foreach (string t in new[] { "ctdxnvl", "ctdxnvl1", "ctdxnvl2" })
                Assert.Equal(2, ds.Tables[t].Rows.Count);
            Assert.Equal("Item one", ds.Tables["ctdxnvl"].Rows[0]["ten_vt"]);
            // T_H2's line has so_luong 2. The pattern match yields 0 for a non-decimal value, so a
            // wrong type fails the assert instead of throwing a cast error.
            Assert.Equal(2, ds.Tables["phdxnvl"].Rows[1].GetChildRows("Ph_Ct")[0]["so_luong"] is decimal d ? (int)d : 0);
            Assert.NotNull(ds.Relations["Ph_Ct1"]);
            // Relation Ph_Ct2 joins headers to ctdxnvl2 by stt_rec; T_H2 has exactly one such row.
            Assert.Equal("T_H2", ds.Tables["phdxnvl"].Rows[1].GetChildRows("Ph_Ct2").Single()["stt_rec"]);
        }

        [Fact]
        public void A_failed_save_is_reported_keeps_the_changes_and_posts_nothing()
        {
            Britevel bo = new Britevel { PhWhere = "ma_ct = 'TST'", PhOrder = "so_ct", CtOrder = "stt_rec, ln" };
            DataSet ds = bo.ReadData();
            // The header date change and the new line give SaveData something to write.
            voucherlib.voucherlib.curVoucherID = "T_H1";                        // the voucher posting is run for
            ds.Tables["phdxnvl"].Rows.Find("T_H1")["ngay_ct"] = new DateTime(2024, 6, 1);
            DataRow l = ds.Tables["ctdxnvl"].NewRow();
            // The 40-character item code makes the write fail.
            l["stt_rec"] = "T_H1"; l["ln"] = 2; l["ma_vt"] = new string('x', 40);   // longer than ud_ma
            ds.Tables["ctdxnvl"].Rows.Add(l);

            // Failure is reported through bo.Exception, not by an exception from this call.
            bo.SaveData(ds);

            Assert.NotNull(bo.Exception);
            // Pending changes are kept, not accepted, so the same DataSet can be corrected and
            // saved again.
            Assert.NotNull(ds.Tables["ctdxnvl"].GetChanges());
            // The seeded lines have no ngay_ct, and posting writes one. DBNull therefore shows
            // that posting did not run.
            Assert.IsType<DBNull>(Sql.SQLExecuteScalarWith(Public.cn, "SELECT ngay_ct FROM ctdxnvl WHERE stt_rec = 'T_H1' AND ln = 1"));   // not posted
        }

        [Fact]
        public void Cmmctbt1_and_Cmmcttn1_return_headers_with_their_lines()
        {
            // T_B2 belongs to unit 02 and must be left out by the ma_dvcs 01 filter.
            Db.Exec("INSERT INTO phbtbd (stt_rec, so_ct, ngay_ct, ma_dvcs) VALUES ('T_B1', 'B1', '2024-05-01', '01'), ('T_B2', 'B2', '2024-05-01', '02')");
            Db.Exec("INSERT INTO ctbtbd (stt_rec, ln, ma_vt, so_luong) VALUES ('T_B1', 1, 'T_VT1', 3), ('T_B2', 1, 'T_VT1', 4)");
            Db.Exec("INSERT INTO phkhsc (stt_rec, so_ct, ngay_ct, ma_dvcs, status) VALUES ('T_K1', 'K1', '2024-05-01', '01', '1')");
            Db.Exec("INSERT INTO ctkhsc (stt_rec, ln, ma_vt, so_luong) VALUES ('T_K1', 1, 'T_VT1', 6)");

            Cmmctbt1 bt1 = new Cmmctbt1 { ma_dvcs = "01" };
            DataSet ds = bt1.ReadData();
            Assert.Null(bt1.Exception);
            DataRow b = ds.Tables["Phbtbd"].Rows.Cast<DataRow>().Single(r => (string)r["stt_rec"] == "T_B1");
            // Each returned header carries a tag column, which starts at 0.
            Assert.Equal(0, Public.Get_Int(b["tag"]));
            Assert.Equal("Item one", b.GetChildRows("Ph_Ct").Single()["ten_vt"]);
            Assert.DoesNotContain(ds.Tables["Phbtbd"].Rows.Cast<DataRow>(), r => (string)r["stt_rec"] == "T_B2");

            Cmmcttn1 tn1 = new Cmmcttn1 { ma_dvcs = "01" };
            ds = tn1.ReadData();
            Assert.Null(tn1.Exception);
            DataRow k = ds.Tables["phkhsc"].Rows.Cast<DataRow>().Single(r => (string)r["stt_rec"] == "T_K1");
            // ten_status combines the status code with its name.
            Assert.Equal("1 - Thực hiện", k["ten_status"]);
            Assert.Equal(6m, Public.Get_Decimal(k.GetChildRows("Ph_Ct").Single()["so_luong"]));
        }

        [Fact]
        public void Mfctpd1_returns_approved_orders_only()
        {
            // T_P1 has status '2' and T_P2 has status '1'; each gets one order line of 8.
            Db.Exec("INSERT INTO ph87 (stt_rec, so_ct, ngay_ct, status, so_luong) VALUES ('T_P1', 'P1', '2024-05-01', '2', 10), ('T_P2', 'P2', '2024-05-01', '1', 10)");
            Db.Exec("INSERT INTO ct87 (stt_rec, ln, ma_vt, so_luong) VALUES ('T_P1', 1, 'T_VT1', 8), ('T_P2', 1, 'T_VT1', 8)");

            // Both dates are empty, and the test expects T_P1 back, so the date filter does not
            // exclude it.
            DataSet ds = new Mfctpd1 { So_lenh_sx = "P", Ngay_ct1 = Public.GetEmptyDate(), Ngay_ct2 = Public.GetEmptyDate() }.ReadData();

            // Only T_ keys are compared, so other orders in the database do not matter. T_P2 is
            // absent because of its status.
            Assert.Equal(new[] { "T_P1" }, ds.Tables["phxx"].Rows.Cast<DataRow>().Select(r => (string)r["stt_rec"]).Where(s => s.StartsWith("T_")));
            // Rows.Find needs phxx to have stt_rec as its primary key. The line comes through
            // relation rPh_Ct.
            Assert.Equal(8m, Public.Get_Decimal(ds.Tables["phxx"].Rows.Find("T_P1").GetChildRows("rPh_Ct").Single()["so_luong"]));
        }
    }
}
