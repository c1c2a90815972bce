using System;
using System.Data;

namespace Processlib
{
    /// <summary>The picker of earlier documents that the imports pull lines from.</summary>
    public static class ProcessData
    {
        public static bool List2Browse, MultiSelect, AutoSelectCt, FormFilter, Ma_Kh_Visible;
        public static string SysID = "", Gridid = "", DfMa_kh = "";
        public static DateTime DfDFrom, DfDTo;
        public static DataSet dsImp;
        public static DataView dvImp, dvImp1;

        public static void GetDataFromPrevious(int mode, params string[] args)
        {
            throw new NotImplementedException("The picker of earlier documents comes with issue 6.");
        }
    }
}
