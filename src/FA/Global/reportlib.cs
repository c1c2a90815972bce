using System;
using System.Data;

namespace FA.Global
{
    /// <summary>The reports of a system and their variables, shown or printed through the renderer.</summary>
    public class reportlib
    {
        public static DataTable dtReports;
        public static DataRow drReportData;

        public reportlib(System.Windows.Forms.Form owner, string reportPath, DataSet data)
        {
            throw new NotImplementedException("Printing comes with issue 9.");
        }

        public static void InitComboReport(FA.Form.Control.FACombo combo, string sysId)
        {
            throw new NotImplementedException("Printing comes with issue 9.");
        }

        public static void SetReportVar(string name, object value) { }
        public static void SetReportVars(string sysId) { }
        public static void ShowReport() { }
        public static void PrintReport(int copies) { }
    }
}
