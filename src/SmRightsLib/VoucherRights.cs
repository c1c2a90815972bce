using FA.Global;

namespace SmRightsLib
{
    public static class VoucherRights
    {
        /// <summary>The comma list of the units the user may see: every unit for an administrator, else the user's own.</summary>
        public static string GetBranchRights()
        {
            if (!Session.Is_Admin) return Session.DfUnit;
            return Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT string_agg(ma_dvcs, ',' ORDER BY ma_dvcs) FROM dmdvcs"));
        }
    }
}
