using System;
using System.Data;
using C1.Win.C1FlexGrid;
using FA.Global;

namespace FA.Form.Control
{
    /// <summary>
    /// Grid of the program. When an edit starts, Tag takes the cell's value, since the AfterEdit
    /// handlers compare the new value with it. SetGridDefine lays the bound columns out from the
    /// grid definitions (table griddef).
    /// </summary>
    public class FAGrid : C1FlexGrid
    {
        protected override void OnBeforeEdit(RowColEventArgs e)
        {
            Tag = e.Row >= 1 && e.Col >= 1 ? Rows[e.Row][Cols[e.Col].Name] : null;
            base.OnBeforeEdit(e);
        }

        /// <summary>Lays the grid out from the rows of griddef for gridId (ma_ct '').</summary>
        public void SetGridDefine(string gridId)
        {
            SetGridDefine(gridId, "");
        }

        /// <summary>
        /// Lays the grid out from the rows of griddef for gridId and maCt, or those with ma_ct ''
        /// when maCt has none: in stt order after the fixed column, each named column (field,
        /// case-insensitive) takes the caption (caption2 when M_LAN is "E"), width, format,
        /// visibility and editability of its row; bound columns with no row are hidden. Without
        /// any row the grid is left as it is.
        /// </summary>
        public void SetGridDefine(string gridId, string maCt)
        {
            const string sql = "SELECT field, caption, caption2, width, format, visible, allow_edit FROM griddef"
                + " WHERE grid_id = @p0 AND ma_ct = @p1 ORDER BY stt";
            DataTable def = Sql.GetTable(Public.syscn, sql, gridId, maCt ?? "");
            if (def.Rows.Count == 0 && !string.IsNullOrEmpty(maCt))
                def = Sql.GetTable(Public.syscn, sql, gridId, "");
            if (def.Rows.Count == 0) return;

            for (int c = 1; c < Cols.Count; c++)
                Cols[c].Visible = false;
            int pos = 1;
            foreach (DataRow r in def.Rows)
            {
                int at = IndexOf(Public.Get_String(r["field"]));
                if (at < pos) continue;   // no such column, or named twice
                Cols.Move(at, pos);
                Column col = Cols[pos++];
                string caption = Public.Get_String(r[Public.M_LAN == "E" ? "caption2" : "caption"]);
                col.Caption = caption != "" ? caption : Public.Get_String(r["caption"]);
                if (Public.Get_Int(r["width"]) > 0) col.Width = Public.Get_Int(r["width"]);
                col.Format = Public.Get_String(r["format"]);
                col.Visible = Public.Get_Int(r["visible"]) != 0;
                col.AllowEditing = Public.Get_Int(r["allow_edit"]) != 0;
            }
        }

        private int IndexOf(string name)
        {
            for (int c = 1; c < Cols.Count; c++)
                if (string.Equals(Cols[c].Name, name.Trim(), StringComparison.OrdinalIgnoreCase)) return c;
            return -1;
        }
    }
}
