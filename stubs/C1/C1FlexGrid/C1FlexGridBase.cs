// Stand-in for the ComponentOne C1FlexGridBase control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.DataGridView, hosted in a Control. Numbering follows the grid the
// program was written for: row 0 and column 0 are the fixed header cells, so data row r of the
// bound view is grid row r + 1 and the first bound column is Cols[1].
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGridBase : Control
    {
        private readonly DataGridView view = new DataGridView();
        private readonly RowCollection rows;
        private readonly ColumnCollection cols;

        public C1FlexGridBase()
        {
            rows = new RowCollection(this);
            cols = new ColumnCollection(this);
            AllowEditing = true;
            AutoResize = true;

            view.Dock = DockStyle.Fill;
            view.AutoGenerateColumns = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.MultiSelect = false;
            view.SelectionMode = DataGridViewSelectionMode.CellSelect;
            view.CellBeginEdit += View_CellBeginEdit;
            view.CellEndEdit += (s, e) => OnAfterEdit(new RowColEventArgs(e.RowIndex + 1, e.ColumnIndex + 1));
            view.CellFormatting += View_CellFormatting;
            view.CellParsing += View_CellParsing;
            // A value the column cannot take keeps the cell in edit instead of showing a dialog.
            view.DataError += (s, e) => { e.ThrowException = false; e.Cancel = true; };
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.KeyDown += View_KeyDown;
            view.MouseClick += (s, e) => OnMouseClick(e);
            view.MouseDown += (s, e) => view.Focus();   // Mono does not focus a grid clicked below its rows
            Controls.Add(view);
            Size = new Size(240, 150);
        }

        internal DataGridView View { get { return view; } }

        /// <summary>The focus given to the grid goes to its cells, where the keys are handled.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view.Focus();
        }

        public RowCollection Rows { get { return rows; } }
        public ColumnCollection Cols { get { return cols; } }

        public bool AllowEditing { get; set; }
        public bool AutoResize { get; set; }

        /// <summary>
        /// The user adds a row with Insert, or Down on the last row (the grid's own new-row line
        /// is not used: Mono's DataGridView fails when a bound row is added while it shows one).
        /// </summary>
        public bool AllowAddNew { get; set; }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled) return;
            DataView bound = view.DataSource as DataView;
            if (e.KeyCode == Keys.Delete && AllowDelete && bound != null && Row > 0)
            {
                e.Handled = true;
                DeleteRow();
                return;
            }
            bool last = view.CurrentCell == null || view.CurrentCell.RowIndex == view.Rows.Count - 1;
            if (!AllowAddNew || bound == null || !(e.KeyCode == Keys.Insert || e.KeyCode == Keys.Down && last)) return;
            e.Handled = true;
            RowColEventArgs add = new RowColEventArgs(view.Rows.Count + 1, Math.Max(Col, 1));
            OnBeforeAddRow(add);
            if (add.Cancel) return;
            bound.Table.Rows.Add(bound.Table.NewRow());   // not DataView.AddNew: Mono's grid then shows the row twice
            Select(view.Rows.Count, Math.Max(Col, 1));
        }

        /// <summary>The user deletes the current row with Delete: BeforeDeleteRow (its Cancel keeps the
        /// row), then AfterDeleteRow. The grid's own row deletion is not used: Mono's deletes only selected rows.</summary>
        public bool AllowDelete { get; set; }

        private void DeleteRow()
        {
            RowColEventArgs args = new RowColEventArgs(Row, Col);
            OnBeforeDeleteRow(args);
            if (args.Cancel) return;
            ((DataRowView)view.Rows[args.Row - 1].DataBoundItem).Delete();
            Select(Math.Min(args.Row, view.Rows.Count), args.Col);   // the row below, or the new last one
            OnAfterDeleteRow(new RowColEventArgs(args.Row, args.Col));
        }

        /// <summary>Grid row of the current cell; 0 when there is none.</summary>
        public int Row { get { return view.CurrentCell == null ? 0 : view.CurrentCell.RowIndex + 1; } }

        /// <summary>Grid column of the current cell; 0 when there is none.</summary>
        public int Col { get { return view.CurrentCell == null ? 0 : view.CurrentCell.ColumnIndex + 1; } }

        /// <summary>The selected row: one cell is selected at a time, so the current row.</summary>
        public int RowSel { get { return Row; } }

        /// <summary>Makes the cell current; a fixed row selects no data row, a fixed or hidden column
        /// the first visible column.</summary>
        public void Select(int row, int col)
        {
            if (row < 1 || row > view.Rows.Count)
            {
                view.CurrentCell = null;
                return;
            }
            int c = col >= 1 && col <= view.Columns.Count && view.Columns[col - 1].Visible ? col - 1 : -1;
            for (int i = 0; c < 0 && i < view.Columns.Count; i++)
                if (view.Columns[i].Visible) c = i;
            if (c >= 0) view.CurrentCell = view[c, row - 1];
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            SetDataBinding(dataSource, dataMember, true);
        }

        /// <summary>Binds the grid: one column for each column of the DataView's (or DataTable's)
        /// table, in table order. The third argument is kept for the callers' signature.</summary>
        public void SetDataBinding(object dataSource, string dataMember, bool unused)
        {
            view.DataSource = null;
            view.Columns.Clear();
            DataTable table = dataSource is DataView ? ((DataView)dataSource).Table : dataSource as DataTable;
            view.AutoGenerateColumns = table == null;
            if (table != null)
                foreach (DataColumn dc in table.Columns)
                {
                    DataGridViewColumn c = dc.DataType == typeof(bool)
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                        : new DataGridViewTextBoxColumn();
                    c.Name = dc.ColumnName;
                    c.DataPropertyName = dc.ColumnName;
                    c.HeaderText = dc.Caption;
                    view.Columns.Add(c);
                }
            view.DataMember = dataMember ?? "";
            view.DataSource = dataSource;
            if (AutoResize) view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public event RowColEventHandler AfterEdit;
        public event RowColEventHandler BeforeAddRow;
        public event RowColEventHandler BeforeDeleteRow;
        public event RowColEventHandler AfterDeleteRow;

        protected virtual void OnBeforeEdit(RowColEventArgs e) { }
        protected virtual void OnAfterEdit(RowColEventArgs e) { AfterEdit?.Invoke(this, e); }
        protected virtual void OnBeforeAddRow(RowColEventArgs e) { BeforeAddRow?.Invoke(this, e); }
        protected virtual void OnBeforeDeleteRow(RowColEventArgs e) { BeforeDeleteRow?.Invoke(this, e); }
        protected virtual void OnAfterDeleteRow(RowColEventArgs e) { AfterDeleteRow?.Invoke(this, e); }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!AllowEditing || !cols[e.ColumnIndex + 1].AllowEditing)
            {
                e.Cancel = true;
                return;
            }
            RowColEventArgs args = new RowColEventArgs(e.RowIndex + 1, e.ColumnIndex + 1);
            OnBeforeEdit(args);
            e.Cancel = args.Cancel;
        }

        // A column with a DataMap shows the mapped text of the cell's value ...
        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            IDictionary map = e.ColumnIndex < 0 ? null : cols[e.ColumnIndex + 1].DataMap;
            if (map == null || e.Value == null || e.Value is DBNull) return;
            object text = map[e.Value];
            if (text == null) return;
            e.Value = Convert.ToString(text);
            e.FormattingApplied = true;
        }

        // ... and takes a typed text back as the key it maps from.
        private void View_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            IDictionary map = cols[e.ColumnIndex + 1].DataMap;
            if (map == null || e.Value == null) return;
            foreach (DictionaryEntry entry in map)
                if (string.Equals(Convert.ToString(entry.Value), Convert.ToString(e.Value).Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    e.Value = e.DesiredType == null || e.DesiredType == typeof(object)
                        ? entry.Key : Convert.ChangeType(entry.Key, e.DesiredType);
                    e.ParsingApplied = true;
                    return;
                }
        }
    }
}
