/*
 * Starts a voucher-editing Windows Forms program from the command line. It opens the database
 * connection, takes a voucher code and an optional record id from the arguments, and checks the
 * login. If the login succeeds, it builds a filter string, loads data through a business object,
 * stores the shared setup in voucherlib's static fields, and runs the form. The connection is
 * closed after the form exits or when an exception is caught.
 */
using System;
using System.Windows.Forms;
using voucherlib;
using FA.Global;
using PELDERIX.Business;

namespace voucher
{
    public partial class voucher : FA.Form.Control.FAForm
    {
        public static string so_ct_loc = "";
        public static int _OK = 0;
    }
    public class MainApp
    {
        /// <summary>
        /// Set to true only after all voucherlib setup has finished and just before the form runs,
        /// so it stays false if login fails or setup throws.
        /// </summary>
        public static bool IsInitComponent = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Public.CreateConnection();
            Public.CreatePublic();
            voucherlib.voucherlib vlib = new voucherlib.voucherlib();
            string ma_ct = "";
            string stt_rec = "";

            // The first argument is the voucher code and the optional second is the record id;
            // with zero or more than two arguments both stay empty and the filter matches ma_ct =
            // ''.
            if (args.Length == 2) // args is simulated from cmd of Win operation system
            {
                stt_rec = args[1];
                ma_ct = args[0];
            }
            else if (args.Length == 1)
            {
                stt_rec = "";
                ma_ct = args[0];
            }

            Application.CurrentCulture = Public.ci;
            try
            {
                if (Security.isLogin())
                {
                    Public.SysID = "Britevel";
                    FA.Global.Message.InitMessage(Public.SysID);
                    PELDERIX.Business.BusinessTier boVoucher = new PELDERIX.Business.Britevel();
                    boVoucher.PhOrder = voucherlib.voucherlib.PhOrderDefault;
                    boVoucher.CtOrder = voucherlib.voucherlib.CtOrderDefault;
                    string f = "";

                    if (stt_rec != string.Empty) //--- open specified voucher
                    {
                        // For example, arguments PN and A1 give "status <> '*' AND ma_ct = 'PN'
                        // AND stt_rec = 'A1'" plus the default unit clause.
                        f = string.Format("status <> '*' AND ma_ct = '{0}' AND stt_rec = '{1}'", Quote(ma_ct), Quote(stt_rec));
                        f += string.Format(" AND ma_dvcs = '{0}'", Quote(Session.DfUnit));
                    }
                    else //--- open normal
                    {
                        f = string.Format("status <> '*'  AND ma_ct = '{0}'", Quote(ma_ct));
                        f += string.Format(" AND ma_dvcs = '{0}'", Quote(Session.DfUnit));
                        // Users without the read right are limited to rows whose user_id0 equals
                        // their own user id.
                        if (!Security.CheckRights("read"))
                        {
                            f += string.Format(" AND user_id0 = {0}", Session.CurrUserId);
                        }
                    }

                    voucher frmVoucher = new voucher();
                    PELDERIX.Business.DmCt boDmct = new DmCt(ma_ct);

                    voucherlib.voucherlib.Ma_Ct = ma_ct;
                    voucherlib.voucherlib.boDmct = boDmct;
                    voucherlib.voucherlib.boVoucher = boVoucher;
                    // PhWhere and First are both set before ReadData is called.
                    boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(f);
                    voucherlib.voucherlib.boVoucher.First = boDmct.M_Sl_Ct0;
                    voucherlib.voucherlib.dsVoucher = boVoucher.ReadData();
                    voucherlib.voucherlib.ListTableNames = new string[] { "phdxnvl", "ctdxnvl", "ctdxnvl2" };
                    voucherlib.voucherlib.frmVoucher = frmVoucher;
                    voucherlib.voucherlib.frmVoucherFirstControl = frmVoucher.txtMa_Gd;
                    voucherlib.voucherlib.vlib = vlib;
                    voucherlib.voucherlib.VoucherInit(true);
                    vlib.frmVoucher_Init(frmVoucher);
                    frmVoucher.Text = FA.Global.Message.Str("000");
                    // Rows with status '*' are hidden in the first view, and the second view is
                    // ordered by record id, then ln.
                    voucherlib.voucherlib.ListDataViews[0].RowFilter = "status <> '*'";
                    voucherlib.voucherlib.ListDataViews[1].Sort = "stt_rec, ln";
                    IsInitComponent = true;
                    Application.Run(frmVoucher);
                    Public.CloseConnection();
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from setup and from the running form, prints them, and closes
                // the connection.
                Public.PrintError(ex);
                Public.CloseConnection();
            }
        }

        private static string Quote(string value)
        {
            // Doubles each single quote so the value fits in a quoted SQL literal, for example
            // O'Hara becomes O''Hara; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

    }
}
