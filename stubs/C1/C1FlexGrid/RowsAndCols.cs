// Stand-in for the row and column collections of the ComponentOne C1FlexGrid (no package registry
// serves ComponentOne). Built on the rows and columns of the System.Windows.Forms.DataGridView
// inside C1FlexGridBase, in grid numbering: index 0 is the fixed row / column, data starts at 1.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class RowCollection
    {
        private readonly C1FlexGridBase grid;

        internal RowCollection(C1FlexGridBase grid) { this.grid = grid; }

        /// <summary>Data rows plus the fixed row (the blank row for adding is not counted).</summary>
        public int Count
        {
            get
            {
                DataGridView v = grid.View;
                return v.Rows.Count - (v.AllowUserToAddRows && v.NewRowIndex >= 0 ? 1 : 0) + 1;
            }
        }

        public Row this[int index] { get { return new Row(grid, index); } }
    }

    public class Row
    {
        private readonly C1FlexGridBase grid;
        private readonly int index;

        internal Row(C1FlexGridBase grid, int index)
        {
            this.grid = grid;
            this.index = index;
        }

        /// <summary>The bound item of the row (a DataRowView for a DataView); null for the fixed row.</summary>
        public object DataSource
        {
            get { return index < 1 ? null : grid.View.Rows[index - 1].DataBoundItem; }
        }

        /// <summary>The row's value in the named column. The fixed row holds no values: it reads as
        /// null and ignores writes.</summary>
        public object this[string columnName]
        {
            get
            {
                if (index < 1) return null;
                DataRowView drv = DataSource as DataRowView;
                if (drv != null) return drv[columnName];
                return grid.View.Rows[index - 1].Cells[grid.Cols[columnName].Index - 1].Value;
            }
            set
            {
                if (index < 1) return;
                DataRowView drv = DataSource as DataRowView;
                if (drv != null) drv[columnName] = value;
                else grid.View.Rows[index - 1].Cells[grid.Cols[columnName].Index - 1].Value = value;
            }
        }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGridBase grid;
        private readonly Column fixedColumn;

        internal ColumnCollection(C1FlexGridBase grid)
        {
            this.grid = grid;
            fixedColumn = new Column(null);
        }

        /// <summary>Bound columns plus the fixed column 0.</summary>
        public int Count { get { return grid.View.Columns.Count + 1; } }

        public Column this[int index]
        {
            get
            {
                if (index == 0) return fixedColumn;
                DataGridViewColumn c = grid.View.Columns[index - 1];
                if (c.Tag == null) c.Tag = new Column(c);
                return (Column)c.Tag;
            }
        }

        /// <summary>The column of that name, case-insensitive; null when there is none.</summary>
        public Column this[string name]
        {
            get
            {
                foreach (DataGridViewColumn c in grid.View.Columns)
                    if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                        return this[c.Index + 1];
                return null;
            }
        }

        /// <summary>Moves the column at grid index from to grid index to.</summary>
        public void Move(int from, int to)
        {
            if (from < 1 || to < 1 || from == to) return;
            DataGridViewColumn c = grid.View.Columns[from - 1];
            grid.View.Columns.Remove(c);
            grid.View.Columns.Insert(to - 1, c);
            foreach (DataGridViewColumn shown in grid.View.Columns)
                shown.DisplayIndex = shown.Index;   // Mono keeps the old display order otherwise
        }
    }

    public class Column
    {
        private readonly DataGridViewColumn column;
        private IDictionary dataMap;

        internal Column(DataGridViewColumn column)
        {
            this.column = column;
            AllowEditing = true;
        }

        /// <summary>Grid index: 0 for the fixed column, 1 for the first bound one.</summary>
        internal int Index { get { return column == null ? 0 : column.Index + 1; } }

        public string Name { get { return column == null ? "" : column.Name; } }

        public string Caption
        {
            get { return column == null ? "" : column.HeaderText; }
            set { if (column != null) column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return column == null || column.Visible; }
            set { if (column != null) column.Visible = value; }
        }

        public int Width
        {
            get { return column == null ? 0 : column.Width; }
            set { if (column != null) column.Width = value; }
        }

        public string Format
        {
            get { return column == null ? "" : column.DefaultCellStyle.Format; }
            set { if (column != null) column.DefaultCellStyle.Format = value ?? ""; }
        }

        public bool AllowEditing { get; set; }

        /// <summary>Key to text: the cells show the text of their value.</summary>
        public IDictionary DataMap
        {
            get { return dataMap; }
            set
            {
                dataMap = value;
                if (column != null && column.DataGridView != null) column.DataGridView.InvalidateColumn(column.Index);
            }
        }
    }
}
