/*
 * Opens the voucher window with StartTests.Run and, inside the callback, drives it as a user
 * would. It calls voucherlib's static commands (New, Save, Edit, Cancel, Delete) and the form's
 * private event handlers, reached by reflection through Invoke. It then checks the form, the
 * DataViews, the message texts in StartTests.Alerts, and the stored rows, read back with Saved for
 * the current voucher id. The constructor seeds item TE_VT with 7 in stock in warehouse TE_K, a
 * customer and a department; single tests add the rules they need. Dispose removes every TE_ row
 * and the vouchers whose lines use TE_VT.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using C1.Win.C1FlexGrid;
using FA.Form.Control;
using FA.Global;
using Xunit;
using vl = voucherlib.voucherlib;

namespace voucher.Tests
{
    /// <summary>Add, edit, save and delete a voucher in the running program (rows of their own, TE_).</summary>
    [Collection("db")]
    public class VoucherEditTests : IDisposable
    {
        /// <summary>
        /// Dispose runs first so leftovers of an interrupted run do not collide with the inserts.
        /// </summary>
        public VoucherEditTests(Db db)
        {
            Dispose();
            Db.Exec("INSERT INTO dmvt (ma_vt, ten_vt, dvt, ma_kho, vt_ton_kho) VALUES ('TE_VT', 'Thép TE', 'KG', 'TE_K', 1)");
            Db.Exec("INSERT INTO dmkh (ma_kh, ten_kh, kh_yn) VALUES ('TE_KH', 'Khách TE', 1)");
            Db.Exec("INSERT INTO dmbp (ma_bp, ten_bp, ma_dvcs, bp_me_yn) VALUES ('TE_BP', 'Bộ phận TE', '01', 1)");
            // This ct00 row records a receipt of 7 TE_VT into TE_K. That 7 is the stock the
            // over-stock checks compare against and the ton13 value the tests expect.
            Db.Exec("INSERT INTO ct00 (stt_rec, ln, ngay_ct, ma_kho, ma_vt, so_luong_nhap) VALUES ('TE_N', 1, '2020-01-01', 'TE_K', 'TE_VT', 7)");
        }

        public void Dispose()
        {
            // Saved vouchers get their ids from the program, not a TE_ prefix, so their headers
            // are found through lines of TE_VT. This must run before the next line deletes those
            // lines.
            Db.Exec("DELETE FROM phdxnvl WHERE stt_rec IN (SELECT stt_rec FROM ctdxnvl WHERE ma_vt = 'TE_VT')");
            Db.Exec("DELETE FROM ctdxnvl WHERE ma_vt LIKE 'TE\\_%'");
            Db.Exec("DELETE FROM ctdxnvl2 WHERE ma_vt LIKE 'TE\\_%'");
            // Each string is a table plus its key column; LIKE 'TE\_%' is appended to it.
            foreach (string t in new[] { "dmvt WHERE ma_vt", "dmkh WHERE ma_kh", "dmbp WHERE ma_bp", "ct00 WHERE stt_rec", "dmctdf WHERE ma_ct", "ph84 WHERE stt_rec", "ct84 WHERE stt_rec", "ct87 WHERE stt_rec", "ph87 WHERE stt_rec", "dmkho WHERE ma_kho", "dmdmtest1 WHERE nhom_sp" })
                Db.Exec("DELETE FROM " + t + " LIKE 'TE\\_%'");
            Db.Exec("DELETE FROM dmdmvtphu1 WHERE ma_vt LIKE 'TE\\_%'");
            // Answer is static and some tests change it, so it goes back to Yes for the next test.
            StartTests.Answer = System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>New, then the header (its boxes, as the user types them) and one line.</summary>
        private static void NewVoucher(voucher v, int maGd, decimal soLuong)
        {
            // New puts the form in add mode ('A') with an empty header.
            vl.New();
            // The box, its previous value and the header row are all set to the same code, so they
            // agree.
            v.txtMa_Gd.OldValue = v.txtMa_Gd.Value = vl.drvPh["ma_gd"] = maGd;   // typed before any line: the box keeps it
            // Only code 2 gets customer TE_KH; other codes get an empty customer.
            v.txtMa_kh.Value = vl.drvPh["ma_kh"] = maGd == 2 ? "TE_KH" : "";
            // AddNew followed by EndEdit commits the line into the line table the way the grid
            // would.
            DataRowView line = vl.ListDataViews[1].AddNew();
            line["ma_vt"] = "TE_VT";
            line["ma_kho"] = "TE_K";
            line["dvt"] = "KG";
            line["so_luong"] = soLuong;
            line.EndEdit();
        }

        private static object Saved(string sql)
        {
            // Runs a scalar query with @p0 bound to the current voucher id. The tests expect null
            // when no row matches.
            return Sql.SQLExecuteScalarWith(Public.cn, sql, vl.curVoucherID);
        }

        [Fact]
        public void New_and_save_write_the_header_and_its_lines_and_post_them()
        {
            StartTests.Run(v =>
            {
                NewVoucher(v, 2, 3m);
                Assert.Equal('A', vl.M_MODE);
                Assert.Equal(1, Public.Get_Int(vl.drvPh["loai_ecn"]));   // the form's AddNew
                // A save that passes every rule leaves no message and puts the form back in view
                // mode ('U').
                vl.Save();
                Assert.Empty(StartTests.Alerts);
                Assert.Equal('U', vl.M_MODE);
                Assert.Equal("TE_KH", Saved("SELECT ma_kh FROM phdxnvl WHERE stt_rec = @p0"));
                Assert.Equal(3m, Public.Get_Decimal(Saved("SELECT so_luong FROM ctdxnvl WHERE stt_rec = @p0")));
                Assert.Equal(DateTime.Today, Saved("SELECT ngay_ct FROM ctdxnvl WHERE stt_rec = @p0"));   // posted
            }, "DXV");
        }

        /// <summary>
        /// Each case gives a transaction code, an extra setup and the single message the refused
        /// save must show. Case 1 is code 2 with no customer, case 2 is code 1 with no workshop,
        /// case 3 is an issue over stock with no over-stock allowed, and case 4 is a line over its
        /// order line.
        /// </summary>
        [Theory]
        [InlineData(2, "", "Khách hàng không được để trống !")]
        [InlineData(1, "", "Yêu cầu nhập mã phân xưởng cho giao dịch 1")]
        [InlineData(2, "stock", "Không cho phép YC xuất âm kho mã hàng 'TE_VT'!")]
        [InlineData(9, "order", "Mã TE_VT lấy vượt định mức Lệnh sản xuất: 100 ! Vui lòng khai báo lại")]
        public void Save_refuses_a_voucher_that_breaks_a_rule(int maGd, string setup, string message)
        {
            // Stock setup: a defaults row for unit 01 and type TE_CT.
            if (setup == "stock") Db.Exec("INSERT INTO dmctdf (ma_dvcs, ma_ct, allow_xuat_am) VALUES ('01', 'TE_CT', 1)");
            // Order setup: order line TE_P/1 of 100 TE_VT.
            if (setup == "order") Db.Exec("INSERT INTO ct87 (stt_rec, ln, ma_vt, so_luong) VALUES ('TE_P', 1, 'TE_VT', 100)");
            StartTests.Run(v =>
            {
                if (setup == "stock") vl.Ma_Ct = "TE_CT";   // the unit's defaults of this type allow no issue over stock
                NewVoucher(v, maGd, 9m);                    // 9 over the 7 in stock, over 100 / 100 of the order line
                // NewVoucher gave code 2 customer TE_KH, so the first case clears the box again.
                if (maGd == 2 && setup == "") v.txtMa_kh.Value = "";
                if (setup == "order")
                {
                    // Ties the voucher's line to order line TE_P, ln 1.
                    vl.ListDataViews[1][0]["stt_rec_pd1b"] = "TE_P";
                    vl.ListDataViews[1][0]["ln_pd1b"] = 1;
                }
                vl.Save();
                // Ma_Ct is restored before the asserts, so a failing assert does not leave TE_CT
                // for later tests.
                vl.Ma_Ct = "DXV";
                Assert.Equal(message, StartTests.Alerts.Single());
                // A refused save stays in add mode and writes no header, so Saved finds nothing.
                Assert.Equal('A', vl.M_MODE);
                Assert.Null(Saved("SELECT 1 FROM phdxnvl WHERE stt_rec = @p0"));
            }, "DXV");
        }

        /// <summary>
        /// With a weekly allowance of 10, a request of 5 is saved with status 2 and the line
        /// approved. A request of 15 gets status 1 and the line not approved.
        /// </summary>
        [Theory]
        [InlineData(5, "2", 1)]
        [InlineData(15, "1", 0)]
        public void The_weekly_allowance_approves_a_request_within_it(decimal soLuong, string status, int approved)
        {
            // Looks up the number of the week-type period that contains today in the date table.
            int week = Public.Get_Int(Sql.SQLExecuteScalarWith(Public.cn, "SELECT period_no FROM date WHERE period_type = 'W' AND current_date BETWEEN period_start AND period_end"));
            // The {0:00} format picks the column of that week, for example week 7 gives tuan_07.
            // The row grants 10 of TE_VT to workshop TE_BP for this year.
            Db.Exec(string.Format("INSERT INTO dmdmvtphu1 (ma_phan_xuong, ma_vt, nam, tuan_{0:00}) VALUES ('TE_BP', 'TE_VT', @p0, 10)", week), DateTime.Today.Year);
            StartTests.Run(v =>
            {
                NewVoucher(v, 2, soLuong);
                // Setting the workshop to TE_BP makes the allowance row of 368 apply.
                v.txtma_phan_xuong.Value = vl.drvPh["ma_phan_xuong"] = "TE_BP";
                vl.Save();
                Assert.Equal(status, Saved("SELECT status FROM phdxnvl WHERE stt_rec = @p0"));
                Assert.Equal(approved, Public.Get_Int(Saved("SELECT app_yn_i FROM ctdxnvl WHERE stt_rec = @p0")));
            }, "DXV");
        }

        /// <summary>
        /// Code 10 with no earlier requests gets the first message. Code 11 with three earlier
        /// requests this month gets the second.
        /// </summary>
        [Theory]
        [InlineData(10, 0, "Mã TE_VT chưa đươc làm DO !")]
        [InlineData(11, 3, "Mã TE_VT đã được làm xuất Test mới 3 lần trong một tháng ! Cần phải duyệt")]
        public void A_test_issue_without_a_DO_or_requested_too_often_awaits_approval(int maGd, int earlier, string message)
        {
            // Product group TE_G makes the test-limit row below apply to TE_VT.
            Db.Exec("UPDATE dmvt SET nhom_sp = 'TE_G' WHERE ma_vt = 'TE_VT'");
            // Empty workshop and customer, a date range around any current date, and both limits
            // set to 10.
            Db.Exec("INSERT INTO dmdmtest1 (ma_phan_xuong, nhom_sp, ma_kh, ngay_bd, ngay_kt, so_luong_test_do, so_luong_test_moi) VALUES ('', 'TE_G', '', '2000-01-01', '2100-01-01', 10, 10)");
            for (int i = 1; i <= earlier; i++)   // earlier requests of the item this month
            {
                // Each earlier request is dated today, uses the same code and has one line of
                // TE_VT. Dispose finds and removes them through that item.
                Db.Exec("INSERT INTO phdxnvl (stt_rec, ma_ct, ngay_ct, ma_gd, status) VALUES (@p0, 'DXV', current_date, @p1, '1')", "TE_E" + i, maGd);
                Db.Exec("INSERT INTO ctdxnvl (stt_rec, ln, ma_vt, so_luong) VALUES (@p0, 1, 'TE_VT', 1)", "TE_E" + i);
            }
            StartTests.Run(v =>
            {
                NewVoucher(v, maGd, 3m);   // within the allowance of 10
                vl.Save();
                Assert.Equal(message, StartTests.Alerts.Single());
                // Unlike the refused saves, this voucher is stored, but with status '1' and its
                // line not approved.
                Assert.Equal("1", Saved("SELECT status FROM phdxnvl WHERE stt_rec = @p0"));
                Assert.Equal(0, Public.Get_Int(Saved("SELECT app_yn_i FROM ctdxnvl WHERE stt_rec = @p0")));
            }, "DXV");
        }

        [Fact]
        public void Edit_is_refused_once_an_issue_slip_draws_on_the_voucher_and_delete_removes_it()
        {
            StartTests.Run(v =>
            {
                NewVoucher(v, 2, 3m);
                vl.Save();
                // The id is kept because Delete changes which voucher is current.
                string id = vl.curVoucherID;
                // An issue slip TE_X whose line points at the saved voucher through stt_rec_dxv.
                Db.Exec("INSERT INTO ph84 (stt_rec, status) VALUES ('TE_X', '1')");
                Db.Exec("INSERT INTO ct84 (stt_rec, ln, stt_rec_dxv) VALUES ('TE_X', 1, @p0)", id);
                // Edit is refused with a message and the mode stays 'U'.
                vl.Edit();
                Assert.Equal("Phiếu đã xuất kho!", StartTests.Alerts.Single());
                Assert.Equal('U', vl.M_MODE);

                // Once the slip line is gone, nothing draws on the voucher and Edit enters mode
                // 'E'.
                Db.Exec("DELETE FROM ct84 WHERE stt_rec = 'TE_X'");
                vl.Edit();
                Assert.Equal('E', vl.M_MODE);
                // Edit is cancelled before Delete, and the delete prompt is answered with the
                // default Yes.
                vl.Cancel();
                vl.Delete();   // answered Yes
                Assert.Null(Sql.SQLExecuteScalarWith(Public.cn, "SELECT 1 FROM phdxnvl WHERE stt_rec = @p0", id));
                Assert.Null(Sql.SQLExecuteScalarWith(Public.cn, "SELECT 1 FROM ctdxnvl WHERE stt_rec = @p0", id));
            }, "DXV");
        }

        [Fact]
        public void A_header_lookup_and_a_line_edit_fill_codes_names_and_stock()
        {
            StartTests.Run(v =>
            {
                NewVoucher(v, 2, 3m);
                v.txtMa_bp.Value = "TE_BP";
                // Calls the Validated handler directly, as the user leaving the box would.
                Invoke(v, "txtMa_bp_Validated", v.txtMa_bp, EventArgs.Empty);
                Assert.Equal("TE_BP", vl.drvPh["ma_bp"]);
                Assert.Equal("Bộ phận TE", vl.drvPh["ten_bp"]);

                // Row 0 of the grid is its header row, so the first line is row 1. Its DataSource
                // is that line's DataRowView.
                FAGrid grid = vl.ListGridDetails[0];
                DataRowView line = (DataRowView)grid.Rows[1].DataSource;
                // Unit and warehouse are cleared so the asserts show that AfterEdit filled them in
                // from the item.
                line["ma_kho"] = line["dvt"] = "";
                grid.Tag = "";                       // the cell's value when the edit began
                // Searches columns from 1 for the one named ma_vt and passes its index as the
                // edited cell.
                Invoke(v, "GridCt_AfterEdit", grid, new RowColEventArgs(1, Enumerable.Range(1, grid.Cols.Count - 1).First(c => grid.Cols[c].Name == "ma_vt")));
                Assert.Equal("Thép TE", line["ten_vt"]);
                Assert.Equal("KG", line["dvt"]);
                Assert.Equal("TE_K", line["ma_kho"]);
                // ton13 is the stock of 7 from the ct00 receipt.
                Assert.Equal(7m, Public.Get_Decimal(line["ton13"]));
            }, "DXV");
        }

        [Fact]
        public void The_ECN_flag_is_shown_for_code_3_only()
        {
            StartTests.Run(v =>
            {
                System.Windows.Forms.Control flag = v.Controls.Find("txtEcn_yn", true)[0];
                vl.New();
                // Code 3 is tried first, then 2, so the flag is checked both appearing and hiding.
                foreach (int code in new[] { 3, 2 })
                {
                    v.txtMa_Gd.Value = code;
                    Invoke(v, "txtMa_Gd_Validated", v.txtMa_Gd, EventArgs.Empty);
                    Assert.Equal(code == 3, flag.Visible);
                }
            }, "DXV");
        }

        [Fact]
        public void A_warehouse_picked_from_the_list_for_a_component_is_written_with_its_stock()
        {
            // Warehouse TE_K must exist so the list that opens can offer it.
            Db.Exec("INSERT INTO dmkho (ma_kho, ten_kho) VALUES ('TE_K', 'Kho TE')");
            StartTests.Run(v =>
            {
                NewVoucher(v, 3, 1m);
                // Selects the first line so the component is added to that line.
                vl.ListGridDetails[0].Select(1, 1);                  // the line the component belongs to
                DataRow part = vl.ListDataTables[2].NewRow();
                part["stt_rec"] = vl.curVoucherID;
                // ln_item ties the component to its line's ln.
                part["ln_item"] = vl.ListDataViews[1][0]["ln"];
                part["ma_vt"] = "TE_VT";
                part["ma_kho"] = "TE";                               // typed: no such warehouse, so the list opens
                vl.ListDataTables[2].Rows.Add(part);
                FAGrid grid = vl.ListGridDetails[1];
                grid.Tag = "";
                // The warehouse list is modal and blocks the AfterEdit call below. This timer,
                // ticking inside the modal loop, picks from the list.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // The list is recognised as a modal form whose only child is an FAGrid.
                    System.Windows.Forms.Form list = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && f.Controls.Count == 1 && f.Controls[0] is FAGrid);
                    if (list == null) return;
                    // Stopped before the pick so the timer acts only once.
                    answer.Stop();
                    // Raises a double-click on the grid's inner control, which picks its current
                    // row.
                    typeof(System.Windows.Forms.Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(list.Controls[0].Controls[0], new object[] { EventArgs.Empty });   // on its first row, TE_K
                };
                answer.Start();
                Invoke(v, "GridCt1_AfterEdit", grid, new RowColEventArgs(1, Enumerable.Range(1, grid.Cols.Count - 1).First(c => grid.Cols[c].Name == "ma_kho")));
                answer.Dispose();
                Assert.Equal("TE_K", part["ma_kho"]);
                // The stock of TE_K, 7, is written with the picked warehouse.
                Assert.Equal(7m, Public.Get_Decimal(part["ton13"]));
            }, "DXV");
        }

        [Fact]
        public void A_new_product_quantity_rescales_the_lines_of_its_order()
        {
            // Order TE_P has a header quantity of 200.
            Db.Exec("INSERT INTO ph87 (stt_rec, so_luong) VALUES ('TE_P', 200)");
            StartTests.Run(v =>
            {
                // The line starts at 0, so the rescaled quantity can be seen.
                NewVoucher(v, 2, 0m);
                FAGrid grid = vl.ListGridDetails[0];
                DataRowView line = (DataRowView)grid.Rows[1].DataSource;
                line["stt_rec_pd1"] = "TE_P";
                line["sl_pd1_0"] = 40m;
                line["so_luong_pd1"] = 50m;
                grid.Tag = 200m;                     // the product quantity before the edit
                Invoke(v, "GridCt_AfterEdit", grid, new RowColEventArgs(1, Enumerable.Range(1, grid.Cols.Count - 1).First(c => grid.Cols[c].Name == "so_luong_pd1")));
                Assert.Equal(10m, Public.Get_Decimal(line["so_luong"]));   // 40 * 50 / 200
                // The header total follows the single line: 10.
                Assert.Equal(10m, Public.Get_Decimal(vl.drvPh["t_so_luong"]));

                line["stt_rec_pd1"] = "TE_Q";                               // an order with no header quantity
                line["so_luong_pd1"] = 60m;
                grid.Tag = 50m;
                Invoke(v, "GridCt_AfterEdit", grid, new RowColEventArgs(1, Enumerable.Range(1, grid.Cols.Count - 1).First(c => grid.Cols[c].Name == "so_luong_pd1")));
                Assert.Equal(10m, Public.Get_Decimal(line["so_luong"]));   // left as it was
            }, "DXV");
        }

        [Fact]
        public void The_status_and_workshop_name_the_form_fills_in_are_saved_and_an_edit_keeps_the_status()
        {
            // An order line TE_P/1 for the line below to draw on.
            Db.Exec("INSERT INTO ct87 (stt_rec, ln, ma_vt, so_luong) VALUES ('TE_P', 1, 'TE_VT', 100)");
            StartTests.Run(v =>
            {
                vl.New();
                v.txtMa_Gd.Value = 1;
                Invoke(v, "txtMa_Gd_Validated", v.txtMa_Gd, EventArgs.Empty);                  // code 1: approved
                v.txtma_phan_xuong.Value = "TE_BP";
                Invoke(v, "txtma_phan_xuong_Validated", v.txtma_phan_xuong, EventArgs.Empty);  // its name in the label
                DataRowView line = vl.ListDataViews[1].AddNew();
                line["ma_vt"] = "TE_VT";
                line["so_luong"] = 3m;
                line["stt_rec_pd1"] = "TE_P";                                                    // drawn on an order
                line.EndEdit();
                vl.Save();
                Assert.Empty(StartTests.Alerts);
                // Code 1 made the form set status 2, and the workshop name from the lookup was
                // saved with the header.
                Assert.Equal("2", Saved("SELECT status FROM phdxnvl WHERE stt_rec = @p0"));
                Assert.Equal("Bộ phận TE", Saved("SELECT ten_phan_xuong FROM phdxnvl WHERE stt_rec = @p0"));

                ((FACombo)v.Controls.Find("cboAction", true)[0]).SelectedValue = "1";   // left in the box by another voucher
                // The combo now holds "1", yet after the edit and save the status stays 2.
                vl.Edit();
                vl.drvPh["dien_giai"] = "TE sửa";
                vl.Save();
                Assert.Equal("2", Saved("SELECT status FROM phdxnvl WHERE stt_rec = @p0"));
            }, "DXV");
        }

        [Fact]
        public void The_action_chosen_when_saving_becomes_the_status_and_a_draft_skips_the_stock_check()
        {
            // No issue over stock is allowed for unit 01 and type TE_CT.
            Db.Exec("INSERT INTO dmctdf (ma_dvcs, ma_ct, allow_xuat_am) VALUES ('01', 'TE_CT', 1)");
            StartTests.Run(v =>
            {
                vl.Ma_Ct = "TE_CT";   // the unit's defaults of this type allow no issue over stock
                NewVoucher(v, 2, 9m); // 9 over the 7 in stock
                ((FACombo)v.Controls.Find("cboAction", true)[0]).SelectedValue = "0";
                // With action "0", the save shows no stock message and stores status 0.
                vl.Save();
                // Ma_Ct is restored before the asserts, so a failing assert does not leave TE_CT
                // behind.
                vl.Ma_Ct = "DXV";
                Assert.Empty(StartTests.Alerts);
                Assert.Equal("0", Saved("SELECT status FROM phdxnvl WHERE stt_rec = @p0"));
            }, "DXV");
        }

        [Fact]
        public void Delete_in_the_line_grid_removes_the_line_with_its_components_and_the_total_follows()
        {
            StartTests.Run(v =>
            {
                NewVoucher(v, 2, 3m);
                // A second line, product TE_SP, which gets one component below.
                DataRowView product = vl.ListDataViews[1].AddNew();
                product["ma_vt"] = "TE_SP";
                product["so_luong"] = 2m;
                product.EndEdit();
                DataRow part = vl.ListDataTables[2].NewRow();   // a component of the product line
                part["stt_rec"] = vl.curVoucherID;
                part["ln_item"] = product["ln"];
                part["ma_vt"] = "TE_SP";
                part["ma_vt1"] = "TE_VT";
                vl.ListDataTables[2].Rows.Add(part);

                FAGrid grid = vl.ListGridDetails[0];
                // Row 2 is the second line, the product.
                grid.Select(2, 1);
                // Sends a Delete keypress to the grid's inner control, as pressing Delete would.
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid.Controls[0], new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete) });
                vl.Save();
                // Only the TE_VT line is left, no component rows remain, and the total is that
                // line's 3.
                Assert.Equal(1, Public.Get_Int(Saved("SELECT count(*) FROM ctdxnvl WHERE stt_rec = @p0")));
                Assert.Equal(0, Public.Get_Int(Saved("SELECT count(*) FROM ctdxnvl2 WHERE stt_rec = @p0")));
                Assert.Equal(3m, Public.Get_Decimal(Saved("SELECT t_so_luong FROM phdxnvl WHERE stt_rec = @p0")));
            }, "DXV");
        }

        /// <summary>
        /// Finds the form's private instance handler by name and calls it. A wrong name makes
        /// GetMethod return null, and exceptions from the handler come wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Invoke(voucher v, string handler, params object[] args)
        {
            typeof(voucher).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(v, args);
        }
    }
}
