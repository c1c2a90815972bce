/*
 * Holds two data readers over a PostgreSQL database. BritevelPrint reads phdxnvl rows and their
 * ctdxnvl rows through the Table data tier, and adds userinfopic through its own Npgsql
 * connection. It copies chu_ky_dien_tu bytes from userinfopic into each phdxnvl row, and its
 * SaveData writes changes in both tables and then calls PostDXV.Post. Mfctpd1 builds raw SQL from
 * a voucher number and a date range, reading the ph87 rows found in the mfctpd1() function plus
 * the function's rows, linked by stt_rec. Only BritevelPrint stores errors in Exception instead of
 * letting them escape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using FA.Global;
using Global = FA.Global;
using PELDERIX.Data;
using Npgsql;
using PELDERIX.Business;
namespace PELDERIX.Business
{
	public class BritevelPrint: BusinessTier
    {
        /// <summary>
        /// Created by Connect and used by GetDataTable; it stays closed between uses.
        /// </summary>
        private NpgsqlConnection _imgConnection;
        private NpgsqlDataAdapter _NpgsqlDataAdapter;
        private DataTable _DataTable;
		public BritevelPrint()
		{
			// Runs on construction, so a bad connection string shows an alert here instead of
			// throwing to the caller.
			Connect();
		}
		
        public override DataSet ReadData()
        {
            DataSet data = new DataSet("britevel");
            DataRelation relPhCt;DataTable dtPhTable;DataTier tbdata;DataTable dtCtTable;DataTier ctdata;
            DataRelation relApp;DataRelation relApp1;DataTable dtApp;	
            try
            {
                 

                Exception = null;
                tbdata = new Table("phdxnvl");
                tbdata.Group = PhGroup;
                tbdata.Order = PhOrder;
                tbdata.Where = PhWhere;
                tbdata.First = First;
                tbdata.SetDataRelation("ten_bp", "ten_bp", "dmbp", "ma_bp", "dmbp", "ma_bp", "Phdxnvl");
                tbdata.SetDataRelation("ten_kh", "ten_nv", "dmkh", "ma_kh", "dmkh", "ma_nv", "Phdxnvl");
                tbdata.SetDataRelation("ten_kh, dia_chi, ong_ba", "ten_kh, dia_chi_kh, ong_ba", "dmkh1", "ma_kh", "dmkh", "ma_kh", "Phdxnvl");
                // The dmmagd lookup is limited by the current voucherlib.voucherlib.Ma_Ct value,
                // written into the SQL as a quoted literal.
                tbdata.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Phdxnvl", "ma_ct = '"+ voucherlib.voucherlib.Ma_Ct + "'", null, true);
                dtPhTable = tbdata.ReadData();
                dtPhTable.PrimaryKey = new DataColumn[] { dtPhTable.Columns["Stt_Rec"] };

                ctdata = new Table("ctdxnvl");
                ctdata.Group = CtGroup;
                ctdata.Order = CtOrder;
                // The child filter repeats the parent's PhWhere and order, plus the LIMIT when
                // First is 0 or more, so child rows belong to the same parent rows. For example,
                // First = 50 yields "... LIMIT 50)". PhWhere must be non-empty because it directly
                // follows "where", and the text is also stored in CtWhere.
                if (tbdata.First >= 0)
                {
                    ctdata.Where = CtWhere = " stt_rec IN (SELECT stt_rec from Phdxnvl where " + PhWhere + " ORDER BY " + tbdata.Order + " LIMIT " + tbdata.First + ")";
                }
                else
                {
                    ctdata.Where = CtWhere = " stt_rec IN (SELECT stt_rec from Phdxnvl where " + PhWhere + " ORDER BY " + tbdata.Order + ")";
                }

                ctdata.SetDataRelation("ten_vt, ten_vt2, ma_kh, model, ma_version", "ten_vt, ten_vt2, ma_kh, model, ma_version", "dmvt", "ma_vt", "dmvt", "ma_vt", "ctdxnvl");

                ctdata.SetDataRelation("ten_vv", "ten_vv", "dmvv", "ma_vv", "dmvv", "ma_vv", "ctdxnvl");

                ctdata.SetDataRelation("ma_version", "ma_version_vv", "dmvt1", "ma_vt", "dmvt", "ma_vv", "ctdxnvl");
				
				
                dtCtTable = ctdata.ReadData();
                // Child rows are keyed by stt_rec plus Ln, so two rows with the same pair make
                // this assignment fail.
                dtCtTable.PrimaryKey = new DataColumn[] { dtCtTable.Columns["Stt_Rec"], dtCtTable.Columns["Ln"] };

                // Uses this class's own connection instead of the Table tier. user_id becomes the
                // key that both picture relations look up.
                dtApp = GetDataTable("SELECT * FROM userinfopic");
                dtApp.PrimaryKey = new DataColumn[] { dtApp.Columns["user_id"] };

                data.Tables.Add(dtCtTable);
                data.Tables.Add(dtPhTable);
                data.Tables.Add(dtApp);

                relPhCt = new DataRelation("Ph_Ct", dtPhTable.Columns["stt_rec"], dtCtTable.Columns["stt_rec"]);
                // Created without constraints, so parent rows whose user_duyet or user_id0 has no
                // userinfopic row do not make Add fail; such rows simply have no parent row.
                relApp = new DataRelation("Ph_App", dtApp.Columns["user_id"], dtPhTable.Columns["user_duyet"], false);
                relApp1 = new DataRelation("Ph_App1", dtApp.Columns["user_id"], dtPhTable.Columns["user_id0"], false);

                data.Relations.Add(relPhCt);
                data.Relations.Add(relApp);
                data.Relations.Add(relApp1);

                dtPhTable.Columns.Add("chu_ky_dien_tu", typeof(byte[]));
                dtPhTable.Columns.Add("chu_ky_nguoi_yc", typeof(byte[]));
                foreach (DataRow dr in dtPhTable.Rows)
                {
                    
                    try
                    {
                        // If no userinfopic row matches user_id0, GetParentRow returns null and
                        // the indexer throws, and a DBNull value fails the byte[] cast. Either
                        // error is swallowed and the column stays empty.
                        dr["chu_ky_nguoi_yc"] = (byte[])dr.GetParentRow(relApp1)["chu_ky_dien_tu"];
                    }
                    catch
                    {
                         
                    }

                    // The user_duyet picture is copied only when Public.Get_Int gives status 2, 3
                    // or 4. Other statuses, and users with no matching row, get null.
                    if (Public.Get_Int(dr["status"]) == 2 || Public.Get_Int(dr["status"]) == 3 || Public.Get_Int(dr["status"]) == 4)
                    {
                        try
                        {
                            dr["chu_ky_dien_tu"] = (byte[])dr.GetParentRow(relApp)["chu_ky_dien_tu"];
                        }
                        catch
                        {
                            dr["chu_ky_dien_tu"] = null;
                        }

                    }
                    else
                        dr["chu_ky_dien_tu"] = null;
                }

                AffectedRecords = tbdata.AffectedRecords;
                // Accepting after the picture columns are filled keeps those values out of later
                // GetChanges results, so SaveData does not treat them as edits.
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
                ctdata = null;
                dtCtTable = null;
                tbdata = null;
                dtPhTable = null;
                dtApp = null;
            }
        }


        public override void SaveData(DataSet dsDataSet)
        {
            DataTable dtPhChanges;
            DataTier tbPhdata;
            DataTable dtCtChanges;
            DataTier tbCtdata;
            try
            {
                Exception = null;
                // A null DataSet or one without pending changes does nothing. Only changes in
                // phdxnvl and ctdxnvl are written.
                if (dsDataSet != null && dsDataSet.HasChanges())
                {
                    dtPhChanges = dsDataSet.Tables["phdxnvl"].GetChanges();
                    dtCtChanges = dsDataSet.Tables["ctdxnvl"].GetChanges();
                    if (dtCtChanges != null || dtPhChanges != null)
                    {
                        tbCtdata = new Table("ctdxnvl");
                        tbPhdata = new Table("phdxnvl");
                        // Both saves run before either result is checked. The ctdxnvl error is
                        // checked first, so when both fail, the ctdxnvl exception is the one
                        // stored.
                        if (dtPhChanges != null) tbPhdata.SaveData(dtPhChanges);
                        if (dtCtChanges != null) tbCtdata.SaveData(dtCtChanges);
                        if (tbCtdata.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw tbCtdata.Exception;
                        }
                        else
                            AffectedRecords = tbCtdata.AffectedRecords;
                        // Each table's changes are accepted only after its save reported no error,
                        // so a table whose check throws keeps its pending rows. On full success
                        // AffectedRecords ends with the phdxnvl count.
                        dsDataSet.Tables["ctdxnvl"].AcceptChanges();

                        if (tbPhdata.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw tbPhdata.Exception;
                        }
                        else
                            AffectedRecords = tbPhdata.AffectedRecords;
                        dsDataSet.Tables["phdxnvl"].AcceptChanges();
                        // Posting runs only once both tables were saved.
                        PostDXV.Post();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including those rethrown from the data tier, are stored here rather than
                // passed to the caller, and posting is skipped.
                Exception = ex;
            }
            finally
            {
                dtPhChanges = null;
                tbPhdata = null;
                dtCtChanges = null;
                tbCtdata = null;
            }
        }


        public DataTable GetDataTable(string sql)
        {
            // Fill opens the closed connection itself and closes it afterwards. Each call replaces
            // the adapter and table fields with new objects.
            _NpgsqlDataAdapter = new NpgsqlDataAdapter(sql, this._imgConnection);
            _DataTable = new DataTable();
            _NpgsqlDataAdapter.Fill(_DataTable);
            return _DataTable;
        }
         
        public void Connect()
        {
            try
            {
                _imgConnection = new NpgsqlConnection(Public.ConnectionString);
                // Opening and closing at once only tests the connection string; on failure the
                // message is shown with Msg.Alert and nothing is thrown.
                _imgConnection.Open();
                _imgConnection.Close();
            }
            catch (System.Exception ex)
            {
                Msg.Alert(ex.Message);
            }

        }
	}

    public class Mfctpd1 : BusinessTier
    {
        private string _so_lenh_sx;
        private DateTime _ngay_ct1;
        private DateTime _ngay_ct2;

        public string So_lenh_sx
        {
            get { return _so_lenh_sx; }
            set { _so_lenh_sx = value; }
        }
        public DateTime Ngay_ct1
        {
            get { return _ngay_ct1; }
            set { _ngay_ct1 = value; }
        }
        public DateTime Ngay_ct2
        {
            get { return _ngay_ct2; }
            set { _ngay_ct2 = value; }
        }

        public Mfctpd1()
        {
        }

        public override DataSet ReadData()
        {
            // Nothing here catches errors or calls AcceptChanges, so failures reach the caller
            // directly.
            DataSet data = new DataSet("ctqtsx");
            DataTable dtCttable = null;
            DataTable dtPhtable = null;
            string sql, sql1, sql2;

            sql = "1=1";
            // sql is "1=1" here and never empty, so the so_ct filter is always appended; a null
            // So_lenh_sx formats as like '%%'.
            if (string.Compare(sql, string.Empty) != 0) sql += string.Format(" and so_ct like '%{0}%'", _so_lenh_sx == null ? null : _so_lenh_sx.Replace("'", "''"));

            sql1 = "1=1";
            // A date equal to Global.Public.GetEmptyDate() adds no bound, leaving that filter as
            // "1=1" so it still joins cleanly with AND.
            if (_ngay_ct1 != Global.Public.GetEmptyDate()) sql1 += string.Format(" and ngay_ct >='{0}'", Global.Public.Convert_to_en_US(_ngay_ct1));


            sql2 = "1=1";
            if (_ngay_ct2 != Global.Public.GetEmptyDate()) sql2 += string.Format(" and ngay_ct <='{0}'", Global.Public.Convert_to_en_US(_ngay_ct2));





            string sql_1 = " select * from mfctpd1() ";

            string sql_0;
            sql_0 = " SELECT 0 as tag, a.*, b.ten_vt, b.ten_vt2 "; 
            sql_0 += " FROM ph87 a LEFT JOIN dmvt b ON a.ma_vt = b.ma_vt ";
            sql_0 += " WHERE (a.status = '2' or a.status = '3' or a.status = '4')";
            sql_0 += string.Format(" AND {0} AND {1} AND {2} ", sql, sql1, sql2);
            // Parent rows must have status 2, 3 or 4, pass the number and date filters, and have
            // an stt_rec returned by mfctpd1(). tag is a constant 0 column.
            sql_0 += string.Format(" AND stt_rec IN (SELECT stt_rec FROM ({0})a)", sql_1);

            Sql.SQLRetrieve(Global.Public.cn, sql_0, "phxx", ref data);
            dtPhtable = data.Tables["phxx"];
            dtPhtable.PrimaryKey = new DataColumn[] { dtPhtable.Columns["stt_rec"] };
         

           

            // The child table takes every row of mfctpd1(), without the number or date filters.
            Sql.SQLRetrieve(Global.Public.cn, sql_1, "mfctpd1", ref data);
            dtCttable = data.Tables["mfctpd1"];
            
            
            // Created without constraints because child rows may have stt_rec values that the
            // filtered parent table lacks; those rows just have no parent row.
            DataRelation relPhCt= new DataRelation("rPh_Ct", dtPhtable.Columns["stt_rec"], dtCttable.Columns["stt_rec"], false);
            data.Relations.Add(relPhCt);
            

            return data;
        }
    }
}
