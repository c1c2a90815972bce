/*
 * Holds the process-wide connection, settings and null-tolerant converters. CreateConnection must
 * run before CreatePublic, because Options.Str reads through syscn. syscn is the same object as
 * cn, so CloseConnection ends both. The converters turn null and DBNull into "", 0, false or the
 * 1900-01-01 sentinel.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Windows.Forms;
using Npgsql;

namespace FA.Global
{
    /// <summary>
    /// The program's connections, settings and value converters. The connections and settings
    /// come from voucher.exe.config (appSettings); options come from the options table.
    /// </summary>
    public static class Public
    {
        public static NpgsqlConnection cn;
        public static NpgsqlConnection syscn;
        public static string ConnectionString = "";
        public static string SysID = "";
        public static string M_LAN = "V";
        public static int M_ROUND_SL = 3;
        public static string FORMAT_SL = "#,##0.###";
        public static string Rpts_Path = "";
        /// <summary>
        /// Used by the Get_DateTime fallback, so "03/04/2020" reads month first.
        /// </summary>
        public static CultureInfo ci = new CultureInfo("en-US");

        /// <summary>Opens the connection named in the config; the system tables are read through it too (syscn).</summary>
        public static void CreateConnection()
        {
            ConnectionString = ConfigurationManager.AppSettings["ConnectionString"] ?? "";
            cn = new NpgsqlConnection(ConnectionString);
            cn.Open();
            syscn = cn;
        }

        /// <summary>Reads the language, report folder and the option values.</summary>
        public static void CreatePublic()
        {
            // Any Language value other than "E" falls back to "V".
            M_LAN = (ConfigurationManager.AppSettings["Language"] ?? "V") == "E" ? "E" : "V";
            Rpts_Path = ConfigurationManager.AppSettings["Rpts_Path"] ?? "";
            // An empty option leaves the defaults above (3 and "#,##0.###").
            if (Options.Str("M_ROUND_SL") != "") M_ROUND_SL = Get_Int(Options.Str("M_ROUND_SL"));
            if (Options.Str("FORMAT_SL") != "") FORMAT_SL = Options.Str("FORMAT_SL");
        }

        public static void CloseConnection()
        {
            // cn is still null if CreateConnection never ran.
            if (cn != null) cn.Close();
        }

        public static void PrintError(Exception ex)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static string Get_String(object o)
        {
            // The invariant culture makes 1.5m give "1.5" whatever the machine's settings.
            return o == null || o == DBNull.Value ? "" : Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        public static int Get_Int(object o)
        {
            if (o == null || o == DBNull.Value) return 0;
            // " 12 " gives 12 and "1,234" gives 1234 under NumberStyles.Any; "2.7" fails the int
            // parse and is cast from decimal, truncating to 2; text that parses as neither gives
            // 0.
            if (o is string s) return int.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out int i) ? i : (int)Get_Decimal(s);
            return Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        public static decimal Get_Decimal(object o)
        {
            if (o == null || o == DBNull.Value) return 0m;
            if (o is string s) return decimal.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? d : 0m;
            return Convert.ToDecimal(o, CultureInfo.InvariantCulture);
        }

        public static DateTime Get_DateTime(object o)
        {
            if (o == null || o == DBNull.Value) return GetEmptyDate();
            if (o is DateTime d) return d;
            string s = Convert.ToString(o, CultureInfo.InvariantCulture).Trim();
            // The 8-character yyyyMMdd form is tried first, matching what Convert_to_en_US writes.
            if (s.Length == 8 && DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            // A string that fails to parse gives the sentinel instead of throwing.
            return DateTime.TryParse(s, ci, DateTimeStyles.None, out d) ? d : GetEmptyDate();
        }

        public static bool Get_Bool(object o)
        {
            if (o == null || o == DBNull.Value) return false;
            if (o is bool b) return b;
            // Strings go through Get_Int, so "1" is true, but "true" parses as neither number and
            // gives false.
            return Get_Int(o) != 0;
        }

        /// <summary>A date as the literal the SQL reads: yyyyMMdd, the form of the "19000101" sentinel.</summary>
        public static string Convert_to_en_US(object o)
        {
            // Null or unparseable input comes back as "19000101".
            return Get_DateTime(o).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public static DateTime GetEmptyDate()
        {
            return new DateTime(1900, 1, 1);
        }

        public static string GetEmptyString()
        {
            return "";
        }
    }
}
