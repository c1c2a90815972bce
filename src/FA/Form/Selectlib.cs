/*
 * The constructor loads the lookup row for id, throwing when there is none, and opens the list at
 * once through Choose. Rows reads the definition's table under the filter, with an extra tag
 * column at 0 on every row. Choose ticks each row whose trimmed code is among the box's codes from
 * Typed, shows the rows in a ListForm grid, and writes the outcome back to the box. Codes serves
 * only the Cancel path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    /// <summary>
    /// Fills a text box with a comma list of codes chosen from the rows of a lookup definition
    /// (table lookup) under a condition. The list opens when made (the callers make one from a
    /// button of the box); its codes start ticked, a click on the tick column or Space ticks a
    /// row, OK (Enter) writes the ticked codes, Cancel (Esc) keeps the box's known codes.
    /// </summary>
    public class Selectlib
    {
        private readonly FATextBox box;
        private readonly string filter;
        private readonly DataRow def;

        /// <summary>
        /// Shows the list modally before returning, so the box is already filled when the
        /// constructor ends.
        /// </summary>
        public Selectlib(FATextBox box, string filter, string id)
        {
            this.box = box;
            this.filter = string.IsNullOrWhiteSpace(filter) ? "1=1" : filter;
            DataTable dt = Sql.GetTable(Public.syscn, "SELECT * FROM lookup WHERE id = @p0", id);
            if (dt.Rows.Count == 0) throw new ArgumentException("No lookup definition " + id);
            def = dt.Rows[0];
            Choose();
        }

        private string CodeField { get { return Public.Get_String(def["code_field"]); } }

        private DataTable Rows()
        {
            string order = Public.Get_String(def["order_by"]);
            // tag comes first in the select, so it is the grid's first bound column; its 0 leaves
            // every row unticked until Choose marks the typed codes.
            return Sql.GetTable(Public.cn, "SELECT 0 AS tag, * FROM " + def["table_name"] + " WHERE (" + filter + ") ORDER BY " + (order != "" ? order : CodeField));
        }

        private IEnumerable<string> Codes(DataTable rows)
        {
            return rows.Rows.Cast<DataRow>().Select(r => Public.Get_String(r[CodeField]).Trim());
        }

        private string[] Typed()
        {
            // Example: a box value " A, B,,C " gives A, B and C; blanks between commas are
            // dropped.
            return Public.Get_String(box.Value).Split(',').Select(c => c.Trim()).Where(c => c != "").ToArray();
        }

        private void Choose()
        {
            DataTable rows = Rows();
            string[] typed = Typed();
            // Matching is exact and case-sensitive after trimming, so a typed b does not tick the
            // row B.
            foreach (DataRow r in rows.Rows)
                if (typed.Contains(Public.Get_String(r[CodeField]).Trim())) r["tag"] = 1;

            using (ListForm f = new ListForm())
            {
                FAGrid grid = new FAGrid { Name = "grdSelect", Dock = DockStyle.Fill, AllowEditing = false };
                FAButton ok = new FAButton { Name = "btnOk", Text = Public.M_LAN == "V" ? "&Nhận" : "&OK", DialogResult = DialogResult.OK, Location = new Point(8, 6), Size = new Size(88, 24) };
                FAButton cancel = new FAButton { Name = "btnCancel", Text = Public.M_LAN == "V" ? "&Hủy" : "&Cancel", DialogResult = DialogResult.Cancel, Location = new Point(104, 6), Size = new Size(88, 24) };
                Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                buttons.Controls.Add(ok);
                buttons.Controls.Add(cancel);
                f.Text = Public.Get_String(def["id"]);
                f.Size = new Size(600, 400);
                f.StartPosition = FormStartPosition.CenterParent;
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                f.Controls.Add(grid);
                f.Controls.Add(buttons);
                grid.SetDataBinding(rows.DefaultView, null);
                string[] fields = Public.Get_String(def["list_fields"]).Split(',');
                string[] captions = Public.Get_String(def[Public.M_LAN == "E" ? "list_captions2" : "list_captions"]).Split(',');
                for (int c = 1; c < grid.Cols.Count; c++)
                {
                    int at = Array.FindIndex(fields, x => x.Trim().Equals(grid.Cols[c].Name, StringComparison.OrdinalIgnoreCase));
                    // The tag column stays visible even though list_fields does not name it; every
                    // other column not named there is hidden.
                    grid.Cols[c].Visible = at >= 0 || grid.Cols[c].Name == "tag";
                    if (at >= 0 && at < captions.Length) grid.Cols[c].Caption = captions[at].Trim();
                }
                grid.Cols["tag"].Caption = Public.M_LAN == "V" ? "Chọn" : "Select";
                grid.Cols["tag"].Width = 50;
                // Moves focus into the grid once the window shows, so Space and the arrow keys act
                // on its rows.
                f.Shown += (s, e) => grid.SelectNextControl(null, true, true, true, false);
                // Flips the current row's tag: 0 becomes 1 and any other value becomes 0; row 0 is
                // the header and is skipped.
                Action tick = () => { if (grid.Row > 0) grid.Rows[grid.Row]["tag"] = Public.Get_Int(grid.Rows[grid.Row]["tag"]) == 0 ? 1 : 0; };
                grid.Click += (s, e) => { if (grid.Col > 0 && grid.Cols[grid.Col].Name == "tag") tick(); };
                f.Space = tick;
                f.Enter = ok.PerformClick;

                // OK writes the ticked codes in table order: rows A, B, C with C and A ticked give
                // "A,C". Cancel keeps the typed codes that exist in the table, in typed order:
                // typed "B,X,A" over rows A, B gives "B,A".
                if (f.ShowDialog() == DialogResult.OK)
                    box.Value = string.Join(",", rows.Rows.Cast<DataRow>().Where(r => Public.Get_Int(r["tag"]) != 0).Select(r => Public.Get_String(r[CodeField]).Trim()));
                else
                    box.Value = string.Join(",", typed.Where(Codes(rows).Contains));
                // The written value counts as the value at entry, so the box's Validated handlers
                // see no change from it.
                box.OldValue = box.Value;
            }
        }

        /// <summary>The list window: Space ticks the current row, Enter is OK.</summary>
        private class ListForm : FAForm
        {
            /// <summary>
            /// Choose sets both before the window shows; ProcessCmdKey calls them without checking
            /// for null.
            /// </summary>
            public Action Space, Enter;

            /// <summary>
            /// Runs before the focused grid handles the key, so Space and Enter act here and are
            /// reported as handled.
            /// </summary>
            protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
            {
                if (keyData == Keys.Space) { Space(); return true; }
                if (keyData == Keys.Enter) { Enter(); return true; }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
