using System.Collections.Generic;
using System.Data;
using FA.Form.Control;
using FA.Global;
using Npgsql;

namespace SoreportLib
{
    public static class Control
    {
        /// <summary>
        /// Fills combo with the id / name rows of sql on cn, after an "all" entry whose value is
        /// allValue, and selects that entry.
        /// </summary>
        public static void Init_Combobox(FACombo combo, NpgsqlConnection cn, string table, string sql, string allValue)
        {
            List<FAList> list = new List<FAList>();
            list.Add(new FAList { Value = allValue, Display = allValue + " - " + (Public.M_LAN == "V" ? "Tất cả" : "All") });
            foreach (DataRow r in Sql.GetTable(cn, sql).Rows)
                list.Add(new FAList { Value = Public.Get_String(r["id"]), Display = Public.Get_String(r["id"]) + " - " + Public.Get_String(r["name"]) });
            combo.List = list.ToArray();
            combo.SelectedValue = allValue;
        }
    }
}
