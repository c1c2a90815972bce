using System;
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
                    string property = c is FACombo ? "SelectedValue" : "Value";
                    c.DataBindings.Clear();
                    c.DataBindings.Add(property, view, view.Table.Columns[column].ColumnName, true, DataSourceUpdateMode.OnValidation);
                    c.GetType().GetEvent(property + "Changed").RemoveEventHandler(c, new EventHandler(WriteChange));
                    c.GetType().GetEvent(property + "Changed").AddEventHandler(c, new EventHandler(WriteChange));
                }
                Bind(prefix, c, view);
            }
        }

        /// <summary>
        /// A value set in a bound control reaches its column at once, also one the program sets in a
        /// disabled box or a label, which are never validated. The value the binding itself shows is
        /// in the column already and is not written again, so browsing changes no row.
        /// </summary>
        private static void WriteChange(object sender, EventArgs e)
        {
            System.Windows.Forms.Control c = (System.Windows.Forms.Control)sender;
            Binding binding = c.DataBindings.Count > 0 ? c.DataBindings[0] : null;
            if (binding == null || binding.BindingManagerBase == null || binding.BindingManagerBase.Position < 0) return;
            object stored = ((DataRowView)binding.BindingManagerBase.Current)[binding.BindingMemberInfo.BindingField];
            object shown = c.GetType().GetProperty(binding.PropertyName).GetValue(c);
            if (!Equals(stored, shown) && Convert.ToString(stored) != Convert.ToString(shown)) binding.WriteValue();
        }
    }
}
