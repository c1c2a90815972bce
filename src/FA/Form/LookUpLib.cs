using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    /// <summary>
    /// A lookup of codes by a definition of table lookup (table, code and name fields, list
    /// columns). Given a code it returns the row with that code under the condition in drvReturn,
    /// or opens the list of the rows to choose from (Enter picks, Esc gives null). Attached to a
    /// text box and a label it checks the box's code when the box is left and fills the name, and
    /// shows the name of a code the program puts into the box.
    /// required: an empty code opens the list too; showList: a code with no row opens the list.
    /// </summary>
    public class LookUpLib
    {
        public DataRowView drvReturn;
        private readonly DataRow def;
        private readonly string filter;
        private readonly bool required, showList;

        public LookUpLib(string code, bool required, bool showList, string id) : this(code, required, showList, "1=1", id) { }

        public LookUpLib(string code, bool required, bool showList, string filter, string id)
        {
            def = Definition(id);
            this.filter = string.IsNullOrWhiteSpace(filter) ? "1=1" : filter;
            this.required = required;
            this.showList = showList;
            drvReturn = Find(code);
        }

        public LookUpLib(FATextBox box, FALabel nameLabel, bool required, bool showList, string id) : this(box, nameLabel, required, showList, "1=1", id) { }

        public LookUpLib(FATextBox box, FALabel nameLabel, bool required, bool showList, string filter, string id)
        {
            def = Definition(id);
            this.filter = string.IsNullOrWhiteSpace(filter) ? "1=1" : filter;
            this.required = required;
            this.showList = showList;
            box.Validated += (s, e) =>
            {
                string code = Public.Get_String(box.Value).Trim();
                if (code == Public.Get_String(box.OldValue).Trim() && (code != "" || !required)) return;
                drvReturn = Find(code);
                if (drvReturn != null)
                    box.Value = drvReturn[Public.Get_String(def["code_field"])];
                else if (code != "")
                    box.Value = box.OldValue;
                box.OldValue = box.Value;
                if (nameLabel != null) nameLabel.Value = drvReturn != null ? drvReturn[NameField()] : code == "" ? "" : nameLabel.Value;
            };
            if (nameLabel == null) return;
            // A code the program puts into the box shows its name too, as one typed does.
            box.TextChanged += (s, e) => { if (!box.Focused) ShowName(box, nameLabel); };
            ShowName(box, nameLabel);
        }

        private void ShowName(FATextBox box, FALabel nameLabel)
        {
            string code = Public.Get_String(box.Value).Trim();
            DataTable exact = code == "" ? null : Rows(Public.Get_String(def["code_field"]) + " = @p0", code);
            nameLabel.Value = exact != null && exact.Rows.Count > 0 ? exact.Rows[0][NameField()] : "";
        }

        private static DataRow Definition(string id)
        {
            DataTable dt = Sql.GetTable(Public.syscn, "SELECT * FROM lookup WHERE id = @p0", id);
            if (dt.Rows.Count == 0) throw new ArgumentException("No lookup definition " + id);
            return dt.Rows[0];
        }

        private string NameField()
        {
            string name2 = Public.Get_String(def["name_field2"]);
            return Public.M_LAN == "E" && name2 != "" ? name2 : Public.Get_String(def["name_field"]);
        }

        private DataTable Rows(string condition, params object[] args)
        {
            string order = Public.Get_String(def["order_by"]);
            return Sql.GetTable(Public.cn, "SELECT * FROM " + def["table_name"] + " WHERE (" + filter + ") AND " + condition
                + " ORDER BY " + (order != "" ? order : Public.Get_String(def["code_field"])), args);
        }

        /// <summary>The row of code, or the one chosen from the list; null when none.</summary>
        private DataRowView Find(string code)
        {
            code = (code ?? "").Trim();
            string codeField = Public.Get_String(def["code_field"]);
            if (code != "")
            {
                DataTable exact = Rows(codeField + " = @p0", code);
                if (exact.Rows.Count > 0) return exact.DefaultView[0];
                if (!showList) return null;
            }
            else if (!required) return null;
            DataTable list = Rows(codeField + " LIKE @p0", code + "%");
            if (list.Rows.Count == 0) list = Rows("1=1");
            return Choose(list);
        }

        /// <summary>The list window over the rows; Enter or a double click picks the current row.</summary>
        private DataRowView Choose(DataTable rows)
        {
            using (System.Windows.Forms.Form f = new System.Windows.Forms.Form())
            {
                FAGrid grid = new FAGrid { Dock = DockStyle.Fill, AllowEditing = false };
                f.Text = Public.Get_String(def["id"]);
                f.Size = new Size(600, 400);
                f.StartPosition = FormStartPosition.CenterParent;
                f.KeyPreview = true;
                f.Controls.Add(grid);
                grid.SetDataBinding(rows.DefaultView, null);
                string[] fields = Public.Get_String(def["list_fields"]).Split(',');
                string[] captions = Public.Get_String(def[Public.M_LAN == "E" ? "list_captions2" : "list_captions"]).Split(',');
                for (int c = 1; c < grid.Cols.Count; c++)
                {
                    int at = Array.FindIndex(fields, x => x.Trim().Equals(grid.Cols[c].Name, StringComparison.OrdinalIgnoreCase));
                    grid.Cols[c].Visible = at >= 0;
                    if (at >= 0 && at < captions.Length) grid.Cols[c].Caption = captions[at].Trim();
                }
                DataRowView chosen = null;
                Action pick = () => { if (grid.Row > 0) { chosen = (DataRowView)grid.Rows[grid.Row].DataSource; f.DialogResult = DialogResult.OK; } };
                grid.DoubleClick += (s, e) => pick();
                f.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) { e.Handled = true; pick(); }
                    else if (e.KeyCode == Keys.Escape) f.DialogResult = DialogResult.Cancel;
                };
                if (rows.Rows.Count > 0) grid.Select(1, 1);
                f.ActiveControl = grid;
                return f.ShowDialog() == DialogResult.OK ? chosen : null;
            }
        }
    }
}
