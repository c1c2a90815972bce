/*
 * Loads and saves one voucher made of a header table, phdxnvl, and three detail tables, ctdxnvl,
 * ctdxnvl1 and ctdxnvl2, all linked by stt_rec. ReadData reads the headers using the inherited
 * PhWhere, PhOrder, PhGroup and First. It then filters each detail table with a subquery over that
 * same header filter, so the details match the headers it loaded, and links the tables with three
 * relations. SaveData writes only the changed rows, header first, then checks each tier's error,
 * accepts the saved changes and finally calls PostDXV.Post. Neither method throws to its caller:
 * failures go into the inherited Exception property and AffectedRecords is set to 0.
 */
using System;
using System.Data;
using PELDERIX.Data;


namespace PELDERIX.Business
{
    public class Britevel : BusinessTier
    {
        // Constructor
        public Britevel() : base() { }

        public override DataSet ReadData()
        {
            // The DataSet is named after the current voucher code, voucherlib.voucherlib.Ma_Ct.
            DataSet ods = new DataSet(voucherlib.voucherlib.Ma_Ct);
            DataRelation PhCtRelation;
            DataRelation PhCtRelation1;
            DataRelation PhCtRelation2;
            DataTier tierPhDC;
            DataTable tablePhDC;
            DataTier tierCtDC;
            DataTable tableCtDC;
            DataTier tierCt1DC;
            DataTable tableCt1DC;
            DataTier tierCt2DC;
            DataTable tableCt2DC;
            try
            {
                // Cleared first so that an error left over from an earlier call is not read as a
                // failure of this one.
                Exception = null;
                // creates tier(s)...
                // _______________________________________________________________________________
                tierPhDC = new Table("phdxnvl");
                // set data tier parameter(s) ...
                tierPhDC.Group = PhGroup;
                tierPhDC.Order = PhOrder;
                tierPhDC.Where = PhWhere;
                // First caps the number of header rows, and the detail subqueries below reuse this
                // same cap in their LIMIT clauses.
                tierPhDC.First = First;
                // build relationship(s)...
                tierPhDC.SetDataRelation("ten_bp", "ten_bp", "dmbp", "ma_bp", "dmbp", "ma_bp", "Phdxnvl");
                tierPhDC.SetDataRelation("ten_kh", "ten_nv", "dmkh", "ma_kh", "dmkh", "ma_nv", "Phdxnvl");
                tierPhDC.SetDataRelation("ten_kh", "ten_kh", "dmkh1", "ma_kh", "dmkh", "ma_kh", "Phdxnvl");
                // The last argument is a condition built from the current voucher code; for
                // example, a Ma_Ct of X1 gives ma_ct = 'X1'.
                tierPhDC.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Phdxnvl", String.Concat("ma_ct = '", voucherlib.voucherlib.Ma_Ct, "'"));
                // read the data
                tablePhDC = tierPhDC.ReadData();
                // Setting the key fails if two loaded header rows share an Stt_Rec; the failure
                // lands in the catch below.
                tablePhDC.PrimaryKey = new DataColumn[] { tablePhDC.Columns["Stt_Rec"] };
                // _______________________________________________________________________________
                tierCtDC = new Table("ctdxnvl");
                // set data tier parameter(s) ...
                tierCtDC.Group = CtGroup;
                tierCtDC.Order = CtOrder;
                // Restricts detail rows to the stt_rec values of the selected headers, in the same
                // order and with the same LIMIT; for example, First = 50 ends the subquery with
                // LIMIT 50, and First = -1 leaves out LIMIT so every matching header counts.
                CtWhere = (tierPhDC.First >= 0) ? $" stt_rec IN (SELECT stt_rec from Phdxnvl where {PhWhere} ORDER BY {tierPhDC.Order} LIMIT {tierPhDC.First})" : $" stt_rec IN (SELECT stt_rec from Phdxnvl where {PhWhere} ORDER BY {tierPhDC.Order})";
                tierCtDC.Where = CtWhere;
                // build relationship(s)...
                
                tierCtDC.SetDataRelation("ten_vt, ten_vt2, ma_kh, model", "ten_vt, ten_vt2, ma_kh, model", "dmvt", "ma_vt", "dmvt", "ma_vt", "ctdxnvl");
                tierCtDC.SetDataRelation("ten_vv", "ten_vv", "dmvv", "ma_vv", "dmvv", "ma_vv", "ctdxnvl");
                tableCtDC = tierCtDC.ReadData();
                // A detail row is identified by the pair Stt_Rec and Ln, so one voucher can hold
                // many lines.
                tableCtDC.PrimaryKey = new DataColumn[] { tableCtDC.Columns["Stt_Rec"], tableCtDC.Columns["Ln"] };
               
                // _______________________________________________________________________________
                tierCt1DC = new Table("ctdxnvl1");
                // set data tier parameter(s) ...
                tierCt1DC.Group = CtGroup;
                tierCt1DC.Order = CtOrder;
                // CtWhere is a shared member and is rebuilt for each detail tier; after ReadData
                // it holds the condition for ctdxnvl2.
                CtWhere = (tierPhDC.First >= 0) ? $" stt_rec IN (SELECT stt_rec from Phdxnvl where {PhWhere} ORDER BY {tierPhDC.Order} LIMIT {tierPhDC.First})" : $" stt_rec IN (SELECT stt_rec from Phdxnvl where {PhWhere} ORDER BY {tierPhDC.Order})";
                tierCt1DC.Where = CtWhere;
                tierCt1DC.SetDataRelation("ten_vt", "ten_vt", "dmvt", "ma_vt", "dmvt", "ma_vt", "ctdxnvl1");
                tierCt1DC.SetDataRelation("ten_vt", "ten_vt1", "dmvt1", "ma_vt", "dmvt", "ma_vt1", "ctdxnvl1");
                tierCt1DC.SetDataRelation("ten_vv", "ten_vv", "dmvv", "ma_vv", "dmvv", "ma_vv", "ctdxnvl1");
                
                tableCt1DC = tierCt1DC.ReadData();
                // The key adds Ln_vt under each Ln, which allows several sub-lines per detail
                // line.
                tableCt1DC.PrimaryKey = new DataColumn[] { tableCt1DC.Columns["Stt_Rec"], tableCt1DC.Columns["Ln"], tableCt1DC.Columns["Ln_vt"] };

                // _______________________________________________________________________________
                tierCt2DC = new Table("ctdxnvl2");
                // set data tier parameter(s) ...
                tierCt2DC.Group = CtGroup;
                tierCt2DC.Order = CtOrder;
                CtWhere = (tierPhDC.First >= 0) ? $" stt_rec IN (SELECT stt_rec from phdxnvl where {PhWhere} ORDER BY {tierPhDC.Order} LIMIT {tierPhDC.First})" : $" stt_rec IN (SELECT stt_rec from phdxnvl where {PhWhere} ORDER BY {tierPhDC.Order})";
                tierCt2DC.Where = CtWhere;
                tierCt2DC.SetDataRelation("ten_vt, nhom_sp, model, loai_vt , status_name ", "ten_vt, nhom_sp, model, loai_vt , status_name", "dmvt", "ma_vt", "dmvt", "ma_vt", "ctdxnvl2");
                tierCt2DC.SetDataRelation("ten_vt, nhom_sp, model, loai_vt", "ten_vt_item, nhom_sp_item, model_item, loai_vt_item", "dmvt1", "ma_vt", "dmvt", "ma_vt_item", "ctdxnvl2");
                tableCt2DC = tierCt2DC.ReadData();
                // This key adds Ln_item under each Ln, the same way the ctdxnvl1 key adds Ln_vt.
                tableCt2DC.PrimaryKey = new DataColumn[] { tableCt2DC.Columns["Stt_Rec"], tableCt2DC.Columns["Ln"], tableCt2DC.Columns["Ln_item"] };

                // add table(s) to the dataset
                ods.Tables.Add(tableCtDC);
                ods.Tables.Add(tableCt1DC);
                ods.Tables.Add(tablePhDC);
                ods.Tables.Add(tableCt2DC);

                // build parent child Relation between VchMain and VchDetail tables
                PhCtRelation = new DataRelation("Ph_Ct", tablePhDC.Columns["stt_rec"], tableCtDC.Columns["stt_rec"]);
                PhCtRelation1 = new DataRelation("Ph_Ct1", tablePhDC.Columns["stt_rec"], tableCt1DC.Columns["stt_rec"]);
                PhCtRelation2 = new DataRelation("Ph_Ct2", tablePhDC.Columns["stt_rec"], tableCt2DC.Columns["stt_rec"]);
                ods.Relations.Add(PhCtRelation);
                ods.Relations.Add(PhCtRelation1);
                ods.Relations.Add(PhCtRelation2);
                // Reports the number of header rows only; detail rows are not counted.
                AffectedRecords = tierPhDC.AffectedRecords;
                // Marks every loaded row as unchanged, so the GetChanges calls in SaveData return
                // only edits made after loading.
                ods.AcceptChanges();

                return ods;
            }
            catch (Exception e)
            {
                // Returns whatever was built before the failure, which may be an empty or partly
                // filled DataSet; callers have to check Exception to tell it apart from a complete
                // load.
                Exception = e;
                AffectedRecords = 0;
                return ods;
            }
            finally
            {
                tierCtDC = null;
                tableCtDC = null;
                tierCt1DC = null;
                tableCt1DC = null;
                tierPhDC = null;
                tableCtDC = null;
                tierCt2DC = null;
                tableCt2DC = null;
            }
        }

        
        /// <summary>
        /// Writes back only the rows changed since ReadData or the last successful save; a null
        /// DataSet or one with no changes does nothing and leaves Exception null.
        /// </summary>
        public override void SaveData(DataSet dsDataSet)
        {
            DataTable tableSaveCurrentPhDC;
            DataTier tierSavePhDC;
            DataTable tableSaveCurrentCtDC;
            DataTier tierSaveCtDC;
            DataTable tableSaveCurrentCt2DC;
            DataTier tierSaveCt2DC;
            DataTable tableSaveCurrentCt1DC;
            DataTier tierSaveCt1DC;

            try
            {
                Exception = null;
                // A table name missing from the DataSet makes the indexer return null, and the
                // GetChanges call on it then throws into the catch.
                if ((dsDataSet != null) && dsDataSet.HasChanges())
                {
                    // create datatable(s) of each table with only changes, in the following sequence, that is parent before childs
                    // Table: PhDC
                    tableSaveCurrentPhDC = dsDataSet.Tables["phdxnvl"].GetChanges();
                    // Table: CtDC
                    tableSaveCurrentCtDC = dsDataSet.Tables["ctdxnvl"].GetChanges();
                    // Table: Ct1DC
                    tableSaveCurrentCt1DC = dsDataSet.Tables["ctdxnvl1"].GetChanges();
                    // Table: Ct2DC
                    tableSaveCurrentCt2DC = dsDataSet.Tables["ctdxnvl2"].GetChanges();

                    // if any table has data tobe saved then saving needs to begin...
                    // bypass if none present
                    if (tableSaveCurrentCtDC != null || tableSaveCurrentPhDC != null || tableSaveCurrentCt1DC != null || tableSaveCurrentCt2DC != null)
                    {
                        // create tier(s)...
                        tierSaveCtDC = new Table("ctdxnvl");
                        tierSaveCt1DC = new Table("ctdxnvl1");
                        // All four tiers are created even when only one table changed, because
                        // every tier's Exception is checked below.
                        tierSavePhDC = new Table("phdxnvl");
                        tierSaveCt2DC = new Table("ctdxnvl2");
                        // get table changes, in the following sequence, that is parent before childs

                        // Table: PhDC
                        if (tableSaveCurrentPhDC != null)
                            tierSavePhDC.SaveData(tableSaveCurrentPhDC);

                        // Table: CtDC
                        if (tableSaveCurrentCtDC != null)
                            tierSaveCtDC.SaveData(tableSaveCurrentCtDC);

                        // Table: Ct1DC
                        if (tableSaveCurrentCt1DC != null)
                            tierSaveCt1DC.SaveData(tableSaveCurrentCt1DC);
                        
                        // Table: Ct2DC
                        if (tableSaveCurrentCt2DC != null)
                            tierSaveCt2DC.SaveData(tableSaveCurrentCt2DC);

                        // Table: CtDC
                        if (tierSaveCtDC.Exception != null)
                        {
                            // Every save above has already run, so a failing table does not stop
                            // the others from being written; results are checked details first and
                            // header last, and the first failure found is thrown.
                            AffectedRecords = 0;
                            throw tierSaveCtDC.Exception;
                        }
                        else
                        {
                            AffectedRecords = tierSaveCtDC.AffectedRecords;
                            // GetChanges returned a separate copy, so the saved rows must be
                            // accepted on the DataSet's own table, or the next save would send
                            // them again.
                            dsDataSet.Tables["ctdxnvl"].AcceptChanges();
                        }

                        // Table: Ct1DC
                        if (tierSaveCt1DC.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw tierSaveCt1DC.Exception;
                        }
                        else
                        {
                            AffectedRecords = tierSaveCt1DC.AffectedRecords;
                            // Accepted here only after ctdxnvl passed its check; a failure above
                            // leaves these rows pending.
                            dsDataSet.Tables["ctdxnvl1"].AcceptChanges();
                        }

                        // Table: Ct2DC
                        if (tierSaveCt2DC.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw tierSaveCt2DC.Exception;
                        }
                        else
                        {
                            AffectedRecords = tierSaveCt2DC.AffectedRecords;
                            dsDataSet.Tables["ctdxnvl2"].AcceptChanges();
                        }

                        // Table: PhDC
                        if (tierSavePhDC.Exception != null)
                        {
                            AffectedRecords = 0;
                            throw tierSavePhDC.Exception;
                        }
                        else
                        {
                            // AffectedRecords is overwritten by each successful check, so after a
                            // full success it holds the header tier's count.
                            AffectedRecords = tierSavePhDC.AffectedRecords;
                            dsDataSet.Tables["phdxnvl"].AcceptChanges();
                        }

                        // Posting runs only once every table above was saved.
                        PELDERIX.Data.PostDXV.Post();
                    }
                }
            }

            catch (Exception e)
            {
                // The error is stored, not rethrown, and Post is skipped; for example, if ctdxnvl1
                // fails, ctdxnvl has already been accepted, while ctdxnvl1, ctdxnvl2 and phdxnvl
                // keep their pending changes and AffectedRecords is 0.
                this.Exception = e;
            }
            finally
            {
                tableSaveCurrentPhDC = null;
                tierSavePhDC = null;
                tableSaveCurrentCtDC = null;
                tierSaveCtDC = null;
                tableSaveCurrentCt1DC = null;
                tierSaveCt1DC = null;
                tableSaveCurrentCt2DC = null;
                tierSaveCt2DC = null;
            }
        }
    }
}
