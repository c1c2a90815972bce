using System;
using System.Data;

namespace PELDERIX.Business
{
    /// <summary>
    /// The base of the business tiers: the header and line filters, orders and groups they read
    /// with, and how the last read or save went (Exception, AffectedRecords; never thrown).
    /// </summary>
    public abstract class BusinessTier
    {
        public string PhWhere = "1=1";
        public string CtWhere = "1=1";
        public string PhOrder = "";
        public string CtOrder = "";
        public string PhGroup = "";
        public string CtGroup = "";
        public int First = -1;
        public Exception Exception;
        public int AffectedRecords;

        public abstract DataSet ReadData();

        public virtual void SaveData(DataSet dsDataSet) { }
    }
}
