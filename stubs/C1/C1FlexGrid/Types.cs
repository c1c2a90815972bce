// Stand-in for the small types of the ComponentOne C1FlexGrid library (no package registry serves
// ComponentOne): the row/column event arguments and the SaveGrid options the program names.
using System;

namespace C1.Win.C1FlexGrid
{
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    /// <summary>Row and column in grid numbering (0 is the fixed header row / column).</summary>
    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
        public bool Cancel { get; set; }
    }

    [Flags]
    public enum FileFlags
    {
        None = 0,
        IncludeFixedCells = 1
    }

    public enum FileFormatEnum
    {
        Excel
    }
}
