using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Form.Control;
using Xunit;

namespace voucher.Tests
{
    /// <summary>
    /// The grid rules the program rests on: grid row 0 and column 0 are the fixed cells, view row r
    /// is grid row r + 1, AfterEdit comes with the edited cell once its value is in the row, and a
    /// DataMap shows the name of an id. The grid is the stand-in built on DataGridView (stubs/C1).
    /// </summary>
    public class GridTests
    {
        private static DataView Lines()
        {
            DataTable t = new DataTable("ctdxnvl");
            t.Columns.Add("ma_vt", typeof(string));
            t.Columns.Add("so_luong", typeof(decimal));
            t.Columns.Add("ecn_yn", typeof(int));
            t.Rows.Add("A", 1m, 0);
            t.Rows.Add("B", 2m, 1);
            t.Rows.Add("C", 3m, 1);
            t.AcceptChanges();
            return new DataView(t, "", "ma_vt DESC", DataViewRowState.CurrentRows);
        }

        private static FAGrid ShownGrid(Form form, DataView view)
        {
            FAGrid grid = new FAGrid();
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            grid.SetDataBinding(view, null);
            form.Show();
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void ViewRowIsGridRowPlusOne()
        {
            DataView view = Lines();
            using (Form form = new Form())
            {
                FAGrid grid = ShownGrid(form, view);

                Assert.Equal(view.Count + 1, grid.Rows.Count);
                Assert.Equal("ma_vt", grid.Cols[1].Name);
                for (int r = 0; r < view.Count; r++)
                {
                    DataRowView drv = (DataRowView)grid.Rows[r + 1].DataSource;
                    Assert.Same(view[r].Row, drv.Row);
                    Assert.Equal(view[r]["ma_vt"], grid.Rows[r + 1]["ma_vt"]);
                }
            }
        }

        [Fact]
        public void AfterEditComesWithTheCellAndItsNewValue()
        {
            DataView view = Lines();
            using (Form form = new Form())
            {
                FAGrid grid = ShownGrid(form, view);
                int row = -1, col = -1;
                object inRow = null, before = null;
                grid.AfterEdit += (s, e) =>
                {
                    row = e.Row;
                    col = e.Col;
                    inRow = ((DataRowView)grid.Rows[e.Row].DataSource)[grid.Cols[e.Col].Name];
                    before = grid.Tag;
                };

                // The user types 42 into so_luong of the second row shown (B).
                DataGridView cells = (DataGridView)grid.Controls[0];
                grid.Select(2, 2);
                cells.BeginEdit(true);
                cells.EditingControl.Text = "42";
                cells.EndEdit();

                Assert.Equal(2, row);
                Assert.Equal("so_luong", grid.Cols[col].Name);
                Assert.Equal(42m, inRow);
                Assert.Equal(2m, before);
                Assert.Equal("B", view[row - 1]["ma_vt"]);
            }
        }

        [Fact]
        public void DataMapShowsTheNameOfAnId()
        {
            DataView view = Lines();
            DataTable names = new DataTable("ecn");
            names.Columns.Add("id", typeof(short));
            names.Columns.Add("name", typeof(string));
            names.Rows.Add((short)0, "Hủy");
            names.Rows.Add((short)1, "Tận dụng");
            using (Form form = new Form())
            {
                FAGrid grid = ShownGrid(form, view);
                grid.Cols["ECN_YN"].DataMap = new MultiColumnDictionary(names, "id", new[] { "name" }, 0);
                Application.DoEvents();

                DataGridView cells = (DataGridView)grid.Controls[0];
                Assert.Equal("Tận dụng", cells.Rows[0].Cells["ecn_yn"].FormattedValue);   // C: 1
                Assert.Equal("Hủy", cells.Rows[2].Cells["ecn_yn"].FormattedValue);        // A: 0
            }
        }
    }
}
