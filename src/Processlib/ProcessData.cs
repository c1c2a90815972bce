using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace Processlib
{
    /// <summary>
    /// The picker of earlier documents that the imports pull lines from. The settings are set by
    /// each import before its call; GetDataFromPrevious reads the source headers and their lines
    /// still open, shows them to tick and leaves the ticked ones in dsImp, dvImp (headers) and
    /// dvImp1 (lines), or dsImp null when nothing was picked.
    /// </summary>
    public static class ProcessData
    {
        public static bool List2Browse, MultiSelect, AutoSelectCt, FormFilter, Ma_Kh_Visible;
        public static string SysID = "", Gridid = "", DfMa_kh = "";
        public static DateTime DfDFrom, DfDTo;
        public static DataSet dsImp;
        public static DataView dvImp, dvImp1;

        public static void GetDataFromPrevious(int mode, string phSource, string ctSource, string phFilter, string ctFilter, string qtySource,
            string phThis, string ctThis, string phThisFilter, string ctThisFilter, string qtyThis,
            string linkStt, string linkLn, string linkSoCt, string phSelect, string phJoins, string ctSelect, string ctJoins)
        {
            GetDataFromPrevious(mode, phSource, ctSource, phFilter, ctFilter, qtySource, phThis, ctThis, phThisFilter, ctThisFilter, qtyThis,
                linkStt, linkLn, linkSoCt, phSelect, phJoins, ctSelect, ctJoins, "", "");
        }

        public static void GetDataFromPrevious(int mode, string phSource, string ctSource, string phFilter, string ctFilter, string qtySource,
            string phThis, string ctThis, string phThisFilter, string ctThisFilter, string qtyThis,
            string linkStt, string linkLn, string linkSoCt, string phSelect, string phJoins, string ctSelect, string ctJoins,
            string phSql, string ctSql)
        {
            GetDataFromPrevious(mode, phSource, ctSource, phFilter, ctFilter, qtySource, phThis, ctThis, phThisFilter, ctThisFilter, qtyThis,
                linkStt, linkLn, linkSoCt, phSelect, phJoins, ctSelect, ctJoins, phSql, ctSql, "", "", "");
        }

        /// <summary>
        /// Headers of phSource under phFilter (+ phSelect / phJoins) and lines of ctSource (alias a)
        /// under ctFilter (+ ctSelect / ctJoins, the header's so_ct), each line with qtyThis = its
        /// qtySource less what lines of ctThis under ctThisFilter, of headers phThis under
        /// phThisFilter, other than the current voucher, already draw through linkStt / linkLn (and
        /// thisMatch = a.matchField when given); only lines with a quantity left and headers with
        /// such lines. phSql / ctSql, when given, are the header and line queries instead.
        /// </summary>
        public static void GetDataFromPrevious(int mode, string phSource, string ctSource, string phFilter, string ctFilter, string qtySource,
            string phThis, string ctThis, string phThisFilter, string ctThisFilter, string qtyThis,
            string linkStt, string linkLn, string linkSoCt, string phSelect, string phJoins, string ctSelect, string ctJoins,
            string phSql, string ctSql, string matchField, string thisMatch, string thisField)
        {
            dsImp = null;
            dvImp = dvImp1 = null;

            if (string.IsNullOrEmpty(phSql))
                phSql = "SELECT 0 AS tag, a.*" + Comma(phSelect) + " FROM (SELECT * FROM " + phSource + " WHERE " + phFilter + ") a "
                    + phJoins + " ORDER BY a.ngay_ct, a.so_ct";
            bool open = string.IsNullOrEmpty(ctSql);
            if (open)
            {
                bool match = !string.IsNullOrEmpty(matchField);
                string drawn = "SELECT " + linkStt + " AS stt_rec_d, " + linkLn + " AS ln_d" + (match ? ", " + thisMatch : "") + ", " + qtyThis + " AS qty_d"
                    + " FROM " + ctThis + " WHERE (" + ctThisFilter + ") AND stt_rec <> @p0 AND stt_rec IN (SELECT stt_rec FROM " + phThis + " WHERE " + phThisFilter + ")";
                ctSql = "SELECT 0 AS tag, a.*, ph_.so_ct" + Comma(ctSelect) + ", a." + qtySource + " - coalesce(x.qty_d, 0) AS qty_open_"
                    + " FROM (SELECT * FROM " + ctSource + " a WHERE " + ctFilter + ") a"
                    + " JOIN (SELECT stt_rec, so_ct FROM " + phSource + " WHERE " + phFilter + ") ph_ ON ph_.stt_rec = a.stt_rec "
                    + ctJoins
                    + " LEFT JOIN (SELECT stt_rec_d, ln_d" + (match ? ", " + thisField : "") + ", sum(qty_d) AS qty_d FROM (" + drawn + ") d"
                    + " GROUP BY stt_rec_d, ln_d" + (match ? ", " + thisField : "") + ") x"
                    + " ON x.stt_rec_d = a.stt_rec AND x.ln_d = a.ln" + (match ? " AND x." + thisField + " = a." + matchField : "")
                    + " WHERE a." + qtySource + " - coalesce(x.qty_d, 0) > 0 ORDER BY a.stt_rec, a.ln";
            }

            DataSet ds = new DataSet();
            DataTable ph = Sql.GetTable(Public.cn, phSql);
            DataTable ct = Sql.GetTable(Public.cn, ctSql, voucherlib.voucherlib.curVoucherID ?? "");
            ph.TableName = phSource;
            ct.TableName = ctSource;
            if (open)
            {
                // The quantity still open is the line's quantity under this program's name for it.
                int at = ct.Columns.Contains(qtyThis) ? ct.Columns[qtyThis].Ordinal : -1;
                if (at >= 0) ct.Columns.Remove(qtyThis);
                ct.Columns["qty_open_"].ColumnName = qtyThis;
                if (at >= 0) ct.Columns[qtyThis].SetOrdinal(at);
                HashSet<string> withLines = new HashSet<string>(ct.Rows.Cast<DataRow>().Select(r => Public.Get_String(r["stt_rec"])));
                foreach (DataRow r in ph.Rows.Cast<DataRow>().ToArray())
                    if (!withLines.Contains(Public.Get_String(r["stt_rec"]))) ph.Rows.Remove(r);
            }
            ds.Tables.Add(ph);
            ds.Tables.Add(ct);
            ds.AcceptChanges();

            using (Picker f = new Picker(ph, ct))
            {
                if (f.ShowDialog() != DialogResult.OK || !ph.Rows.Cast<DataRow>().Any(r => Public.Get_Int(r["tag"]) != 0)) return;
            }
            dsImp = ds;
            dvImp = new DataView(ph);
            dvImp1 = new DataView(ct);
        }

        private static string Comma(string select)
        {
            return string.IsNullOrWhiteSpace(select) ? "" : ", " + select;
        }

        /// <summary>
        /// The headers above and the lines of the current header below (only the headers when not
        /// List2Browse), laid out from the grid definition Gridid. A click on the tag column or
        /// Space ticks the current row: a header with its lines when AutoSelectCt, the other headers
        /// unticked unless MultiSelect; a line its header. Select (Enter) or Cancel (Esc).
        /// </summary>
        private class Picker : FAForm
        {
            private readonly DataView ph, ct;
            private readonly FAGrid grdPh = new FAGrid { Name = "grdPh", Dock = DockStyle.Fill, AllowEditing = false };
            private readonly FAGrid grdCt = new FAGrid { Name = "grdCt", Dock = DockStyle.Fill, AllowEditing = false };
            private readonly FAButton btnSelect = new FAButton { Name = "btnSelect", Location = new Point(8, 6), Size = new Size(88, 24) };
            private readonly FAButton btnCancel = new FAButton { Name = "btnCancel", Location = new Point(104, 6), Size = new Size(88, 24) };

            public Picker(DataTable phTable, DataTable ctTable)
            {
                ph = new DataView(phTable);
                ct = new DataView(ctTable);
                Name = "frmProcessData";
                Text = Public.M_LAN == "V" ? "Chọn chứng từ" : "Choose documents";
                Size = new Size(960, 600);
                StartPosition = FormStartPosition.CenterParent;
                btnSelect.Text = Public.M_LAN == "V" ? "&Chọn" : "&Select";
                btnCancel.Text = Public.M_LAN == "V" ? "&Hủy" : "&Cancel";
                btnSelect.DialogResult = DialogResult.OK;
                btnCancel.DialogResult = DialogResult.Cancel;
                AcceptButton = btnSelect;
                CancelButton = btnCancel;

                Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                buttons.Controls.Add(btnSelect);
                buttons.Controls.Add(btnCancel);
                if (List2Browse)
                {
                    grdPh.Dock = DockStyle.Top;
                    grdPh.Height = 240;
                }
                else grdCt.Visible = false;
                Controls.Add(grdCt);
                Controls.Add(grdPh);
                Controls.Add(buttons);

                grdPh.SetDataBinding(ph, null);
                grdPh.SetGridDefine(Gridid);
                grdCt.SetDataBinding(ct, null);
                grdCt.SetGridDefine(Gridid);
                Shown += (s, e) => grdPh.SelectNextControl(null, true, true, true, false);
                ShowLines();
                ((CurrencyManager)BindingContext[ph]).PositionChanged += (s, e) => ShowLines();
                grdPh.Click += (s, e) => { if (grdPh.Col > 0 && grdPh.Cols[grdPh.Col].Name == "tag") Tick(grdPh, grdPh.Row); };
                grdCt.Click += (s, e) => { if (grdCt.Col > 0 && grdCt.Cols[grdCt.Col].Name == "tag") Tick(grdCt, grdCt.Row); };
            }

            /// <summary>The lines below are those of the current header.</summary>
            private void ShowLines()
            {
                CurrencyManager cm = (CurrencyManager)BindingContext[ph];
                string stt_rec = cm.Position >= 0 && cm.Position < ph.Count ? Public.Get_String(ph[cm.Position]["stt_rec"]) : "";
                ct.RowFilter = "stt_rec = '" + stt_rec.Replace("'", "''") + "'";
            }

            protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
            {
                if (keyData == Keys.Space)
                {
                    FAGrid grid = grdCt.ContainsFocus ? grdCt : grdPh;
                    Tick(grid, grid.Row);
                    return true;
                }
                if (keyData == Keys.Enter)
                {
                    btnSelect.PerformClick();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }

            private void Tick(FAGrid grid, int row)
            {
                DataRowView r = row > 0 ? grid.Rows[row].DataSource as DataRowView : null;
                if (r == null) return;
                int tag = Public.Get_Int(r["tag"]) == 0 ? 1 : 0;
                if (grid == grdPh)
                {
                    TickHeader(r.Row, tag);
                    return;
                }
                r["tag"] = tag;
                DataRow header = ph.Table.Rows.Cast<DataRow>().FirstOrDefault(h => Public.Get_String(h["stt_rec"]) == Public.Get_String(r["stt_rec"]));
                if (tag == 1 && header != null && Public.Get_Int(header["tag"]) == 0)
                {
                    UntickOthers(header);
                    header["tag"] = 1;
                }
            }

            private void TickHeader(DataRow header, int tag)
            {
                if (tag == 1) UntickOthers(header);
                header["tag"] = tag;
                if (AutoSelectCt)
                    foreach (DataRow line in ct.Table.Rows)
                        if (Public.Get_String(line["stt_rec"]) == Public.Get_String(header["stt_rec"])) line["tag"] = tag;
            }

            /// <summary>One header at a time in the two-level browse unless MultiSelect.</summary>
            private void UntickOthers(DataRow header)
            {
                if (MultiSelect || !List2Browse) return;
                foreach (DataRow other in ph.Table.Rows)
                    if (other != header && Public.Get_Int(other["tag"]) != 0) TickHeader(other, 0);
            }
        }
    }
}
