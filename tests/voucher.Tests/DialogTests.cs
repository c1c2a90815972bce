/*
 * Opens the four filter dialogs and the search form in turn on voucher code DXV, checks that each
 * starts its unit box on the session's default unit and shows the message named by its first "#L="
 * tag, then closes it.
 */
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;
using Xunit;

namespace voucher.Tests
{
    [Collection("db")]
    public class DialogTests
    {
        public DialogTests(Db db) { }

        [Fact]
        public void The_filter_dialogs_and_the_search_form_open_with_their_fields()
        {
            voucherlib.voucherlib.Ma_Ct = "DXV";
            foreach (FAForm f in new FAForm[] { new frmDataFilter(), new frmDataFilterBT1(), new frmDataFilterTN1(), new frmDataFilterECN(), new search() })
            {
                f.Show();
                Application.DoEvents();
                Assert.Equal(Session.DfUnit, Public.Get_String(((FATextBox)f.Controls.Find("txtMa_dvcs", true)[0]).Value));
                Control caption = FindTagged(f);
                // A tag "#L=abc" trims to "L=abc", and Substring(2) leaves "abc", the key passed
                // to Message.Str.
                Assert.Equal(FA.Global.Message.Str(caption.Tag.ToString().Trim('#').Substring(2)), caption.Text);
                f.Close();
            }
        }

        private static Control FindTagged(Control c)
        {
            if (c.Tag is string t && t.StartsWith("#L=")) return c;
            return c.Controls.Cast<Control>().Select(FindTagged).FirstOrDefault(x => x != null);
        }
    }
}
