/*
 * Loads records for one voucher type as two DataTables in one DataSet. The first is read through
 * Table("Phbtbd") and limited to the stt_rec values that the BT1TranDXV_ct database function
 * returns for the public filter fields. The second holds the full rows of that same function call.
 * The two are linked by stt_rec in the relation Ph_Ct, and errors are kept in the inherited
 * Exception property instead of being thrown.
 */
using System;
using System.Data;
using FA.Global;
using Global = FA.Global;
using PELDERIX.Data;

namespace PELDERIX.Business
{
	public class Cmmctbt1:BusinessTier
	{
		public string ngay_ct1 = "19000101";
		public string ngay_ct2 ="19000101";
		public string so_ct ="";
		public string ma_tb="";
        public string ma_dvcs ="";

		public Cmmctbt1()
		{
		}

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b. Null stays null, and String.Format then writes it as an empty string, giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override DataSet ReadData()
        {
            DataSet data = new DataSet("Cmmctbt1");
            DataTable dtPhTable;
            DataTier tbdata;
            DataTable dtCtTable;
            try
            {
                string _sql =
                    String.Format(
                                  " select * from BT1TranDXV_ct('{0}', '{1}', '{2}', '{3}', '{4}')",
                                   EscapeSql(ngay_ct1), EscapeSql(ngay_ct2), EscapeSql(so_ct), EscapeSql(ma_tb), EscapeSql(ma_dvcs));
                // Same call and arguments as _sql but returning only stt_rec, so the parent read
                // below holds exactly the records the function matches.
                string _sql_where =
                    String.Format(
                                  "select stt_rec from BT1TranDXV_ct('{0}', '{1}', '{2}', '{3}','{4}')",
                                   EscapeSql(ngay_ct1), EscapeSql(ngay_ct2), EscapeSql(so_ct), EscapeSql(ma_tb), EscapeSql(ma_dvcs));
                Exception = null;

                tbdata = new Table("Phbtbd");
                tbdata.Where = "stt_rec in ("+_sql_where+")";
                tbdata.SetDataRelation("ten", "ten_tb", "cmmshosothietbi", "ma_tb", "cmmshosothietbi", "ma_tb", "Phbtbd");
                tbdata.SetDataRelation("ten_kh", "ten_nguoi_lap", "nvlap", "ma_kh", "dmkh", "nguoi_lap", "Phbtbd");
                tbdata.SetDataRelation("ten_kh", "ten_nguoi_giam_sat", "nvgs", "ma_kh", "dmkh", "nguoi_giam_sat", "Phbtbd");
                tbdata.SetDataRelation("tag", "tag", "tmp", "ma_ct", "(select 0::int tag, 'BT1'::ud_ma ma_ct) tmp", "ma_ct", "Phbtbd");
                dtPhTable = tbdata.ReadData();
                dtPhTable.PrimaryKey = new DataColumn[] { dtPhTable.Columns["Stt_Rec"] };
                Sql.SQLRetrieve(Global.Public.cn, _sql, "Ctbtbd", ref data);
                dtCtTable = data.Tables["Ctbtbd"];

                data.Tables.Add(dtPhTable);
                // Created with constraints, so every stt_rec in Ctbtbd must also exist in the
                // parent table; a mismatch makes Add throw and control goes to the catch block.
                DataRelation relPhCt = new DataRelation("Ph_Ct", dtPhTable.Columns["stt_rec"], dtCtTable.Columns["stt_rec"]);
                data.Relations.Add(relPhCt);

                AffectedRecords = tbdata.AffectedRecords;

                // Marks every loaded row unchanged so later change tracking only sees edits made
                // after this read.
                data.AcceptChanges();
                return data;
            }



            catch (Exception ex)
            {
                // On failure the caller gets whatever the DataSet held so far and must check
                // Exception.
                Exception = ex;
                AffectedRecords = 0;
                return data;

            }
            finally
            {
                tbdata = null;
                dtPhTable = null;
                dtCtTable = null;

            }
        }
	}
}
