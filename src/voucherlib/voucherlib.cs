namespace voucherlib
{
    /// <summary>The voucher-window engine: the state of the voucher being shown and its commands.</summary>
    public class voucherlib
    {
        public static string Ma_Ct = "";
        public static string curVoucherID = "";
    }
}
