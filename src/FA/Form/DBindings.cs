using System.Data;
using System.Windows.Forms;
using FA.Form.Control;

namespace FA.Form
{
    public static class DBindings
    {
        /// <summary>Binds every control of form named prefix + column to that column of view (a combo's SelectedValue, other controls' Value).</summary>
        public static void Set(string prefix, System.Windows.Forms.Form form, DataView view)
        {
            Bind(prefix, form, view);
        }

        private static void Bind(string prefix, System.Windows.Forms.Control parent, DataView view)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                string column = c.Name.Length > prefix.Length && c.Name.StartsWith(prefix) ? c.Name.Substring(prefix.Length) : null;
                if (column != null && view.Table.Columns.Contains(column) && (c is FACombo || c.GetType().GetProperty("Value") != null))
                {
                    c.DataBindings.Clear();
                    c.DataBindings.Add(c is FACombo ? "SelectedValue" : "Value", view, view.Table.Columns[column].ColumnName, true, DataSourceUpdateMode.OnValidation);
                }
                Bind(prefix, c, view);
            }
        }
    }
}
