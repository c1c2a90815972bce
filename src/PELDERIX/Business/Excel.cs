/*
 * Exports a C1FlexGrid to an Excel file chosen in a save dialog, and imports one worksheet of a
 * workbook into a DataTable through OLE DB. The import builds its connection string from the
 * static ConnectionString, falling back to a fixed ACE provider string when that is empty. Another
 * helper reads the Office subkey names under the local machine registry and maps known ones to
 * labels.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security.Permissions;
using C1.Win.C1FlexGrid;

using Microsoft.Win32;



namespace PELDERIX.Business
{
    public class Excel
    {
        /// <summary>
        /// Nothing is written unless the user confirms the dialog; fixed rows and columns are saved
        /// along with the data.
        /// </summary>
        public static void Export(C1.Win.C1FlexGrid.C1FlexGrid _flex)
        {
            SaveFileDialog Save_file_export = new SaveFileDialog();

            Save_file_export.DefaultExt = "xls";
            // Pre-fills the name box with the pattern *.xls, so the user has to type an actual
            // file name.
            Save_file_export.FileName = "*.xls";

            if (Save_file_export.ShowDialog() == DialogResult.OK)
            {
                _flex.SaveGrid(Save_file_export.FileName, FileFormatEnum.Excel, FileFlags.IncludeFixedCells);
                MessageBox.Show("Export completed", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        public static string Version_id = string.Empty;
        public static string Version_name = string.Empty;
        public static string ConnectionString = string.Empty;
        public static string getExcelStrCnn(string _file_name)
        {
            string _Excel_connect ="" ;
            _Excel_connect = ConnectionString + " Data Source = " + _file_name;

            if (ConnectionString == String.Empty)
            {
                _Excel_connect = @"Provider=Microsoft.ACE.OLEDB.14.0;Extended Properties=Excel 12.0;Data Source=" + _file_name;
            }
            return _Excel_connect;
        }
        //Lay version cua excel
        public static string getExcelVersion()
        {
            // Returns the label of the first matching subkey name in registry enumeration order,
            // not the newest one found. If no name matches, the result is an empty string. The
            // names are read before the key is closed.
            RegistryKey theKeys = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office");

            string _Temp = string.Empty;

            string[] names = theKeys.GetSubKeyNames();
            theKeys.Close();
            foreach (string keyName in names)
            {
                switch(keyName )
                {
                            case "7.0":
                                _Temp="1995" ;
                                break;
                            case "8.0":
                                _Temp="1997" ;
                                break;
                            case "9.0":
                                _Temp="2000" ;
                                break;
                            case "10.0":
                                _Temp="XP" ;
                                break ;
                            case "11.0":
                                _Temp="2003" ;
                                break ;
                            case "12.0":
                                _Temp="2013" ;
                                break;
                            case "14.0":
                                _Temp="2010" ;
                                break ;
                }
                if (!string.IsNullOrEmpty(_Temp))
                {
                    return _Temp;
                }
             }
            return _Temp;

         }


        public static System.Data.DataTable Import(string fileName,string sheet_name)
        {
            try
            {

                OleDbConnection conn = new OleDbConnection(getExcelStrCnn(fileName));
  
                conn.Open();

                // The sheet name is bracketed and any ] is doubled, e.g. Sheet1$ gives [Sheet1$].
                OleDbCommand cmd = new OleDbCommand("Select * FROM [" + sheet_name.Replace("]", "]]") + "]", conn);

                OleDbDataAdapter sda = new OleDbDataAdapter();
                sda.SelectCommand = cmd;
                // Fill opens a closed connection itself and closes it again when finished, so the
                // read still works after this Close.
                conn.Close();
                DataSet ds = new DataSet();

                sda.Fill(ds);

                // Returns a copy of the first filled table. Any failure in opening, querying or
                // filling returns null instead, so callers must check for null.
                return ds.Tables[0].Copy();     
            }
            catch(Exception )
            {
                return null;
            }

        }
        private void LaunchExcel(string arguments)
        {
        }
    }
}
