// Stand-in for the ComponentOne C1FlexGrid control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.DataGridView (through C1FlexGridBase); SaveGrid writes a real
// workbook (Office Open XML) with the served package EPPlus 4.5.3.3.
using System;
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : C1FlexGridBase
    {
        /// <summary>Writes the visible columns of every data row to one sheet of a workbook, cells
        /// with a DataMap as their mapped text; IncludeFixedCells puts the captions in a first row.
        /// The file is an Office Open XML workbook whatever its extension.</summary>
        public void SaveGrid(string fileName, FileFormatEnum format, FileFlags flags)
        {
            if (format != FileFormatEnum.Excel) throw new NotSupportedException(format.ToString());

            List<Column> shown = new List<Column>();
            for (int c = 1; c < Cols.Count; c++)
                if (Cols[c].Visible) shown.Add(Cols[c]);

            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");
                int line = 1;
                if ((flags & FileFlags.IncludeFixedCells) != 0)
                {
                    for (int k = 0; k < shown.Count; k++)
                        sheet.Cells[line, k + 1].Value = shown[k].Caption;
                    line++;
                }
                for (int r = 1; r < Rows.Count; r++, line++)
                    for (int k = 0; k < shown.Count; k++)
                    {
                        object value = Rows[r][shown[k].Name];
                        if (value is DBNull) value = null;
                        if (value != null && shown[k].DataMap != null && shown[k].DataMap[value] != null)
                            value = Convert.ToString(shown[k].DataMap[value]);
                        sheet.Cells[line, k + 1].Value = value;
                        if (value is DateTime) sheet.Cells[line, k + 1].Style.Numberformat.Format = "yyyy-mm-dd";
                    }
                File.Delete(fileName);
                package.SaveAs(new FileInfo(fileName));
            }
        }
    }
}
