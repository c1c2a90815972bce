using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using PELDERIX.Business;

namespace voucherlib
{
    /// <summary>No member is used: the form keeps one as itemsValid.</summary>
    public class VoucherGridItemsValid
    {
    }

    /// <summary>
    /// The voucher-window engine: the vouchers read (dsVoucher, one table, view and grid per name
    /// of ListTableNames; [0] the header), the current one (cmPh, posPh, drvPh, curVoucherID), the
    /// mode (M_MODE 'U' view, 'A' add, 'E' edit) and the commands of the menu, which call the
    /// form's own public methods (AddNew, Edit, Save, Delete, Print, Search, vTextRefresh,
    /// vCaptionRefresh, EDFC).
    /// </summary>
    public class voucherlib
    {
        public static string Ma_Ct = "";
        public static string curVoucherID = "";
        public static char M_MODE = 'U';
        public static DataRowView drvPh;
        public static int posPh;
        public static CurrencyManager cmPh;
        public static string[] ListTableNames;
        public static DataTable[] ListDataTables;
        public static DataView[] ListDataViews;
        public static FAGrid[] ListGridDetails;
        public static Form frmVoucher;
        public static Control frmVoucherFirstControl;
        public static Form frmSearch;
        public static voucherlib vlib;
        public static DmCt boDmct;
        public static BusinessTier boVoucher;
        public static DataSet dsVoucher;
        public static bool FinishedLoad;
        public static string PhOrderDefault = "ngay_ct DESC, so_ct DESC";
        public static string CtOrderDefault = "stt_rec, ln";
        private static StatusBar statusBar;
        private static FACombo cboActions;

        /// <summary>Gives the form the status bar of SetNotify.</summary>
        public void frmVoucher_Init(Form form)
        {
            statusBar = new StatusBar { Name = "statusBar" };
            form.Controls.Add(statusBar);
        }

        /// <summary>The statuses of the voucher type (dmttct), shown by the status box.</summary>
        public static void frmVoucher_Init_Status(FACombo combo)
        {
            combo.List = StatusList();
        }

        /// <summary>The actions: the statuses a user can give a voucher (dmttct); New takes the selected one.</summary>
        public static void frmVoucher_Init_Actions(FACombo combo)
        {
            cboActions = combo;
            combo.List = StatusList();
            if (combo.List.Length > 0) combo.SelectedValue = combo.List[combo.List.Length > 1 ? 1 : 0].Value;
        }

        private static FAList[] StatusList()
        {
            return Sql.GetTable(Public.syscn, "SELECT status, statusname, statusname2 FROM dmttct WHERE ma_ct = @p0 AND status <> '*' ORDER BY status", Ma_Ct)
                .Rows.Cast<DataRow>()
                .Select(r => new FAList { Value = Public.Get_String(r["status"]).Trim(), Display = Public.Get_String(r[Public.M_LAN == "V" ? "statusname" : "statusname2"]) })
                .ToArray();
        }

        public static void frmVoucher_InitDateVoucher(FADateTime ngayLct, FADateTime ngayCt)
        {
            ngayLct.Value = ngayCt.Value = DateTime.Today;
        }

        /// <summary>The header filter: the given one for this voucher type.</summary>
        public static string GetPhWhere(string filter)
        {
            return "(" + filter + ") AND ma_ct = '" + Ma_Ct.Replace("'", "''") + "'";
        }

        /// <summary>Makes the tables and views of dsVoucher current, with the grids of the detail tables the first time.</summary>
        public static void VoucherInit(bool first)
        {
            ListDataTables = ListTableNames.Select(n => dsVoucher.Tables[n]).ToArray();
            ListDataViews = ListDataTables.Select(t => new DataView(t)).ToArray();
            if (first)
                ListGridDetails = ListTableNames.Skip(1).Select(n => new FAGrid()).ToArray();
            for (int i = 1; i < ListDataTables.Length; i++)
                ListDataTables[i].TableNewRow += NewLine;
            if (cmPh != null) cmPh.PositionChanged -= cmPh_PositionChanged;
            cmPh = (CurrencyManager)frmVoucher.BindingContext[ListDataViews[0]];
            cmPh.PositionChanged += cmPh_PositionChanged;
            M_MODE = 'U';
        }

        /// <summary>A line added in a grid belongs to the current voucher and takes the next line number.</summary>
        private static void NewLine(object sender, DataTableNewRowEventArgs e)
        {
            DataTable t = e.Row.Table;
            object max = t.Compute("MAX(ln)", "stt_rec = '" + curVoucherID.Replace("'", "''") + "'");
            e.Row["stt_rec"] = curVoucherID;
            e.Row["ln"] = max == DBNull.Value ? Int16.MinValue : Public.Get_Int(max) + 8;
        }

        public static void SetDBindings()
        {
            CallForm("SetDBindings");
        }

        /// <summary>Lays out a detail grid from the grid definition gridId of the voucher type.</summary>
        public static void SetGridDefine(string maCt, string gridId, FAGrid grid)
        {
            grid.SetGridDefine(gridId, maCt);
        }

        /// <summary>The current voucher changed: its header row, its lines in the detail views, the form refreshed.</summary>
        public static void cmPh_PositionChanged(object sender, EventArgs e)
        {
            posPh = cmPh.Position;
            drvPh = cmPh.Count > 0 && posPh >= 0 ? (DataRowView)cmPh.Current : null;
            curVoucherID = drvPh == null ? "" : Public.Get_String(drvPh["stt_rec"]);
            for (int i = 1; i < ListDataViews.Length; i++)
                ListDataViews[i].RowFilter = "stt_rec = '" + curVoucherID.Replace("'", "''") + "'";
            Refresh();
        }

        private static void Refresh()
        {
            CallForm("vTextRefresh");
            CallForm("vCaptionRefresh");
            CallForm("EDFC");
            bool editing = M_MODE != 'U';
            if (frmVoucherFirstControl != null && frmVoucherFirstControl.Parent != null)
            {
                // The header fields are locked while viewing; leaving a field this way is no edit, so it is not validated.
                AutoValidate validate = frmVoucher.AutoValidate;
                frmVoucher.AutoValidate = AutoValidate.Disable;
                frmVoucherFirstControl.Parent.Enabled = editing;
                frmVoucher.AutoValidate = validate;
            }
            if (!editing)
                foreach (FAGrid grid in ListGridDetails)
                    grid.AllowEditing = grid.AllowAddNew = grid.AllowDelete = false;
            SetNotify(drvPh == null ? "" : string.Format("{0}/{1}", posPh + 1, cmPh.Count));
        }

        public static bool CheckRights(string right)
        {
            return Security.CheckRights(right);
        }

        public static void SetNotify(string text)
        {
            if (statusBar != null) statusBar.Text = text;
        }

        /// <summary>Calls the form's public method of that name; its result, or null.</summary>
        private static object CallForm(string name)
        {
            MethodInfo m = frmVoucher.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            return m == null ? null : m.Invoke(frmVoucher, null);
        }

        private static bool Refused(string right)
        {
            if (CheckRights(right)) return false;
            Msg.Alert(Public.M_LAN == "V" ? "Bạn không có quyền thực hiện chức năng này!" : "You have no right to do this!");
            return true;
        }

        #region Commands of the menu

        /// <summary>Adds a voucher: a new header row of this type, then the form's AddNew.</summary>
        public static void New()
        {
            if (M_MODE != 'U' || Refused("new")) return;
            DataRow r = ListDataTables[0].NewRow();
            r["stt_rec"] = Ma_Ct + DateTime.Now.ToString("yyMMddHHmmssfff");
            r["ma_ct"] = Ma_Ct;
            r["so_ct"] = Public.Get_String(Sql.SQLExecuteScalarWith(Public.cn,
                "SELECT (coalesce(max(trim(so_ct)::bigint), 0) + 1)::text FROM phdxnvl WHERE ma_ct = @p0 AND trim(so_ct) ~ '^[0-9]{1,18}$'", Ma_Ct));
            r["ngay_ct"] = r["ngay_lct"] = DateTime.Today;
            r["ma_dvcs"] = Session.DfUnit;
            r["user_id0"] = Session.CurrUserId;
            r["status"] = cboActions != null && cboActions.SelectedValue != null ? Public.Get_String(cboActions.SelectedValue) : "0";
            ListDataTables[0].Rows.Add(r);
            M_MODE = 'A';
            cmPh.Position = IndexOf(r);
            cmPh_PositionChanged(null, null);
            CallForm("AddNew");
            Refresh();
            if (frmVoucherFirstControl != null) frmVoucherFirstControl.Focus();
        }

        private static int IndexOf(DataRow r)
        {
            for (int i = 0; i < ListDataViews[0].Count; i++)
                if (ListDataViews[0][i].Row == r) return i;
            return cmPh.Position;
        }

        /// <summary>Edits the current voucher when the form's Edit allows it.</summary>
        public static void Edit()
        {
            if (M_MODE != 'U' || drvPh == null || Refused("edit")) return;
            if (!(bool)CallForm("Edit")) return;
            // The action box starts from the voucher's own status, so an edit that chooses no other action keeps it.
            if (cboActions != null) cboActions.SelectedValue = Public.Get_String(drvPh["status"]).Trim();
            M_MODE = 'E';
            Refresh();
            if (frmVoucherFirstControl != null) frmVoucherFirstControl.Focus();
        }

        /// <summary>Saves through the form's Save, with the chosen action as the status; a failed save of the tier is shown.</summary>
        public static void Save()
        {
            if (M_MODE == 'U' || drvPh == null) return;
            // Focus leaves the field being typed in, which validates it and writes it to the header.
            if (ListGridDetails.Length > 0) ListGridDetails[0].Focus();
            // The action chosen becomes the voucher's status before the form's rules run on it.
            if (cboActions != null && cboActions.SelectedValue != null) drvPh["status"] = cboActions.SelectedValue;
            cmPh.EndCurrentEdit();
            if (!(bool)CallForm("Save")) return;
            if (boVoucher.Exception != null)
            {
                Msg.Alert(boVoucher.Exception.Message);
                return;
            }
            Refresh();
        }

        /// <summary>Drops the changes of the voucher being added or edited.</summary>
        public static void Cancel()
        {
            if (M_MODE == 'U') return;
            cmPh.CancelCurrentEdit();
            dsVoucher.RejectChanges();
            M_MODE = 'U';
            if (cmPh.Count > 0 && cmPh.Position < 0) cmPh.Position = 0;
            cmPh_PositionChanged(null, null);
        }

        public static void Delete()
        {
            if (M_MODE != 'U' || drvPh == null || Refused("delete")) return;
            CallForm("Delete");
            cmPh_PositionChanged(null, null);
        }

        public static void Print()
        {
            if (M_MODE != 'U' || drvPh == null || Refused("print")) return;
            CallForm("Print");
        }

        public static void Search()
        {
            if (M_MODE == 'U') CallForm("Search");
        }

        public static void First() { Move(0); }
        public static void Previous() { Move(cmPh.Position - 1); }
        public static void Next() { Move(cmPh.Position + 1); }
        public static void Last() { Move(cmPh.Count - 1); }

        private static void Move(int position)
        {
            if (M_MODE != 'U' || position < 0 || position >= cmPh.Count) return;
            cmPh.Position = position;
        }

        public static void Close()
        {
            frmVoucher.Close();
        }

        /// <summary>The list of the vouchers read; Enter or a double click opens the chosen one.</summary>
        public static void View()
        {
            if (M_MODE != 'U') return;
            using (Form f = new Form())
            {
                FAGrid grid = new FAGrid { Dock = DockStyle.Fill, AllowEditing = false };
                f.Text = FA.Global.Message.Str("000");
                f.Size = new Size(frmVoucher.Width, frmVoucher.Height * 2 / 3);
                f.StartPosition = FormStartPosition.CenterParent;
                f.Controls.Add(grid);
                grid.SetDataBinding(ListDataViews[0], null);
                grid.SetGridDefine("phdxnvl", Ma_Ct);
                if (cmPh.Count > 0) grid.Select(cmPh.Position + 1, 1);
                f.ActiveControl = grid;
                EventHandler pick = (s, e) => { if (grid.Row > 0) { cmPh.Position = grid.Row - 1; f.DialogResult = DialogResult.OK; } };
                grid.DoubleClick += pick;
                grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; pick(s, e); } };
                int shown = cmPh.Position;
                f.ShowDialog(frmVoucher);
                // Staying on a voucher raises no PositionChanged: the vouchers of a new search are shown all the same.
                if (cmPh.Position == shown) cmPh_PositionChanged(null, null);
            }
        }

        #endregion
    }
}
