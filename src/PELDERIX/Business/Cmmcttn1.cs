/*
 * Loads records for another voucher type the same way. Parent rows come from Table("phkhsc"),
 * filtered by the inherited PhWhere and by the stt_rec values that TN1TranDXV_ct returns for six
 * filter fields. The function's full rows go into ctkhsc, linked to the parent by stt_rec as
 * Ph_Ct. Besides name lookups, the parent read pulls fields from phbaosuco and a status label from
 * a fixed four-row list. Failures are kept in Exception with AffectedRecords set to 0, and the
 * partly filled DataSet is returned.
 */
using System;
using System.Data;
using FA.Global;
using Global = FA.Global;
using PELDERIX.Data;

namespace PELDERIX.Business
{
	public class Cmmcttn1:BusinessTier
	{
		public string ngay_ct1 = "19000101";
		public string ngay_ct2 ="19000101";
		public string so_ct ="";
		public string ma_phan_xuong="";
		public string ma_tb="";
        public string ma_dvcs ="";


		public Cmmcttn1()
		{
		}

        /// <summary>
        /// Doubles single quotes for use inside quoted literals, e.g. a'b becomes a''b. A null
        /// value is formatted as an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override DataSet ReadData()
        {
            DataSet data = new DataSet("Cmmcttn1");
            DataTable dtPhTable;
            DataTier tbdata;
            DataTable dtCtTable;

            try
            {
                string _sql =
                    String.Format(
                                  " select * from TN1TranDXV_ct('{0}', '{1}', '{2}', '{3}', '{4}', '{5}')",
                                   EscapeSql(ngay_ct1), EscapeSql(ngay_ct2), EscapeSql(so_ct), EscapeSql(ma_phan_xuong), EscapeSql(ma_tb), EscapeSql(ma_dvcs));
                // The same function call as _sql, reduced to stt_rec so it can serve as an IN
                // subquery on the parent table.
                string _sql_where =
                    String.Format(
                                  "select stt_rec from TN1TranDXV_ct('{0}', '{1}', '{2}', '{3}', '{4}', '{5}')",
                                   EscapeSql(ngay_ct1), EscapeSql(ngay_ct2), EscapeSql(so_ct), EscapeSql(ma_phan_xuong), EscapeSql(ma_tb), EscapeSql(ma_dvcs));
                Exception = null;

                tbdata = new Table("phkhsc");
                // PhWhere is joined to " and " directly, so it must already hold a complete
                // condition; an empty PhWhere would leave the text starting with "and".
                tbdata.Where = PhWhere +" and stt_rec in ("+_sql_where+")";
                tbdata.SetDataRelation("ten_bp", "ten_phan_xuong", "dmpx", "ma_bp", "dmbp", "ma_phan_xuong", "phkhsc");
                tbdata.SetDataRelation("ten", "ten_tb", "cmmshosothietbi", "ma_tb", "cmmshosothietbi", "ma_tb", "phkhsc");
                tbdata.SetDataRelation("ten_kh", "ten_nguoi_tiep_nhan2", "dmkh1", "ma_kh", "dmkh", "nguoi_tiep_nhan2", "phkhsc");
                tbdata.SetDataRelation("ten_kh", "ten_truong_bp", "dmkh2", "ma_kh", "dmkh", "truong_bp", "phkhsc");
                tbdata.SetDataRelation("ten_kh", "ten_nguoi_ban_giao", "dmkh3", "ma_kh", "dmkh", "nguoi_ban_giao", "phkhsc");
                tbdata.SetDataRelation("ten_kh", "ten_nguoi_tiep_nhan", "dmkh4", "ma_kh", "dmkh", "nguoi_tiep_nhan", "phkhsc");
                tbdata.SetDataRelation("ten_kh", "ten_nguoi_bao", "dmkh5", "ma_kh", "dmkh", "nguoi_bao", "phkhsc");
                tbdata.SetDataRelation("tag", "tag", "tmp", "ma_ct", "(select 0::int tag, 'TN1'::ud_ma ma_ct) tmp", "ma_ct", "phkhsc");
                // The subquery renames so_ct and stt_rec to so_ct_baosuco and stt_rec_baosuco, so
                // the fetched columns do not clash with the parent table's own so_ct and stt_rec.
                tbdata.SetDataRelation("so_ct_baosuco, loi_lan_dau, loi_lap_lai, thoi_gian_hong_gannhat, mo_ta", "so_ct_baosuco, loi_lan_dau, loi_lap_lai, thoi_gian_hong_gannhat, mo_ta",
                    "phbaosuco", "stt_rec_baosuco",
                    "(select so_ct as so_ct_baosuco, loi_lan_dau, loi_lap_lai,thoi_gian_hong_gannhat, mo_ta, stt_rec as stt_rec_baosuco from phbaosuco) baosuco", "stt_rec_baosuco", "phkhsc");
                string _status0 , _status;

                // Inline list of the four status values 0 to 3 with their display labels, typed as
                // ud_status and ud_ten so they can be compared and returned like table columns.
                _status0 = "select '0'::ud_status as id, '0 - Kế hoạch'::ud_ten as ten " +
                                "UNION select '1'::ud_status as id, '1 - Thực hiện'::ud_ten as ten " +
                                "UNION select '2'::ud_status as id, '2 - Duyệt'::ud_ten as ten " +
                                "UNION select '3'::ud_status as id, '3 - Hoàn thành'::ud_ten as ten ";

                _status = " ({0}) dmttct";
                // Wraps the union as a derived table named dmttct, e.g. " (select '0'... )
                // dmttct", so it can be passed where a table name is expected.
                _status = String.Format(_status, _status0);

                // Matches the parent's status column to id in that list, e.g. status '2' gets the
                // label beginning "2 - ".
                tbdata.SetDataRelation("ten", "ten_status", "dmttct2", "id", _status, "status", "phkhsc");

                dtPhTable = tbdata.ReadData();
                dtPhTable.PrimaryKey = new DataColumn[] { dtPhTable.Columns["Stt_Rec"] };
                Sql.SQLRetrieve(Global.Public.cn, _sql, "ctkhsc", ref data);
                dtCtTable = data.Tables["ctkhsc"];

                data.Tables.Add(dtPhTable);
                // Added with constraints, so each ctkhsc stt_rec must exist among the parent rows
                // or Add throws and the catch block runs.
                DataRelation relPhCt = new DataRelation("Ph_Ct", dtPhTable.Columns["stt_rec"], dtCtTable.Columns["stt_rec"]);
                data.Relations.Add(relPhCt);

                AffectedRecords = tbdata.AffectedRecords;

                // Marks all loaded rows unchanged so only later edits show up as changes.
                data.AcceptChanges();
                return data;
            }



            catch (Exception ex)
            {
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
