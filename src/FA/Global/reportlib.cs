using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FA.Form.Control;
using Report;

namespace FA.Global
{
    /// <summary>
    /// The reports of a system (table reports) and their variables, shown or printed through the
    /// renderer (stubs/Report). A new reportlib starts a report: its layout file and data set;
    /// drReportData is the header row it is printed for, the variables are set after.
    /// </summary>
    public class reportlib
    {
        public static DataTable dtReports;
        public static DataRow drReportData;

        private static string reportPath;
        private static DataSet data;
        private static Dictionary<string, object> vars = new Dictionary<string, object>();

        public reportlib(System.Windows.Forms.Form owner, string reportPath, DataSet data)
        {
            reportlib.reportPath = reportPath;
            reportlib.data = data;
            vars = new Dictionary<string, object>();
        }

        /// <summary>Fills dtReports with the reports of sysId (by stt) and the combo with their names;
        /// selects the first.</summary>
        public static void InitComboReport(FACombo combo, string sysId)
        {
            dtReports = Sql.GetTable(Public.syscn, "SELECT * FROM reports WHERE sysid = @p0 ORDER BY stt", sysId);
            combo.List = dtReports.Rows.Cast<DataRow>().Select(r => new FAList {
                Value = Public.Get_String(r["rep_file"]),
                Display = Public.Get_String(r[Public.M_LAN == "E" ? "ten_bc2" : "ten_bc"]) }).ToArray();
            if (dtReports.Rows.Count > 0) combo.SelectedIndex = 0;
        }

        public static void SetReportVar(string name, object value)
        {
            vars[name] = value;
        }

        /// <summary>The variables every report of sysId gets: ten_dvcs (the name of the user's
        /// unit), user_name and ngay_in (the print date).</summary>
        public static void SetReportVars(string sysId)
        {
            SetReportVar("ten_dvcs", Public.Get_String(Sql.SQLExecuteScalarWith(Public.cn, "SELECT ten_dvcs FROM dmdvcs WHERE ma_dvcs = @p0", Session.DfUnit)));
            SetReportVar("user_name", Session.CurrUserName);
            SetReportVar("ngay_in", DateTime.Today);
        }

        public static void ShowReport()
        {
            Document().Preview();
        }

        public static void PrintReport(int copies)
        {
            Document().Print(copies);
        }

        /// <summary>The page of the report: the header row of the data set that drReportData
        /// stands for (by the key of the data set's first relation) and its lines.</summary>
        private static ReportDocument Document()
        {
            DataRelation rel = data.Relations[0];
            string key = rel.ParentColumns[0].ColumnName;
            DataRow header = rel.ParentTable.Rows.Cast<DataRow>()
                .FirstOrDefault(r => drReportData == null || Equals(r[key], drReportData[key]));
            return new ReportDocument(reportPath, header, header == null ? new DataRow[0] : header.GetChildRows(rel), vars);
        }
    }
}
