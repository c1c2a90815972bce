using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Global
{
    /// <summary>The user logged in: id, name, default unit, administrator flag.</summary>
    public static class Session
    {
        public static int CurrUserId;
        public static string CurrUserName = "";
        public static string DfUnit = "";
        public static bool Is_Admin;
    }

    /// <summary>Login and the user's rights for the current system (tables users, rights).</summary>
    public static class Security
    {
        /// <summary>Asks for a user name and password until they match a user, or the user cancels.</summary>
        public static bool isLogin()
        {
            using (System.Windows.Forms.Form f = new System.Windows.Forms.Form())
            {
                TextBox user = new TextBox { Name = "txtUser", Location = new Point(110, 15), Width = 150 };
                TextBox pass = new TextBox { Name = "txtPassword", Location = new Point(110, 45), Width = 150, UseSystemPasswordChar = true };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(110, 80) };
                Button cancel = new Button { Text = Public.M_LAN == "V" ? "Hủy" : "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(190, 80) };
                f.Text = Public.M_LAN == "V" ? "Đăng nhập" : "Login";
                f.ClientSize = new Size(280, 120);
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.Controls.AddRange(new Control[] {
                    new Label { Text = Public.M_LAN == "V" ? "Người dùng" : "User", Location = new Point(10, 18) }, user,
                    new Label { Text = Public.M_LAN == "V" ? "Mật khẩu" : "Password", Location = new Point(10, 48) }, pass, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                while (f.ShowDialog() == DialogResult.OK)
                {
                    if (Login(user.Text, pass.Text)) return true;
                    Msg.Alert(Public.M_LAN == "V" ? "Sai tên người dùng hoặc mật khẩu!" : "Wrong user name or password!", f.Text);
                }
                return false;
            }
        }

        /// <summary>Sets Session from the user with this name and password; false when there is none.</summary>
        public static bool Login(string userName, string password)
        {
            DataTable dt = Sql.GetTable(Public.syscn, "SELECT * FROM users WHERE user_name = @p0 AND password = @p1", userName, password);
            if (dt.Rows.Count == 0) return false;
            Session.CurrUserId = Public.Get_Int(dt.Rows[0]["user_id"]);
            Session.CurrUserName = Public.Get_String(dt.Rows[0]["user_name"]);
            Session.DfUnit = Public.Get_String(dt.Rows[0]["ma_dvcs"]);
            Session.Is_Admin = Public.Get_Bool(dt.Rows[0]["is_admin"]);
            return true;
        }

        /// <summary>Whether the user may do action in the current system (a row of rights).</summary>
        public static bool CheckRights(string action)
        {
            return Sql.SQLExecuteScalarWith(Public.syscn, "SELECT 1 FROM rights WHERE user_id = @p0 AND sysid = @p1 AND action = @p2",
                Session.CurrUserId, Public.SysID, action) != null;
        }
    }

    public static class Strings
    {
        /// <summary>The n-th word (from 1) of s, words separated by sep; "" when there are fewer.</summary>
        public static string GetWordNum(string s, int n, char sep)
        {
            string[] words = (s ?? "").Split(sep);
            return n >= 1 && n <= words.Length ? words[n - 1] : "";
        }

        /// <summary>Whether value is one of the items of the comma list.</summary>
        public static bool InList(string value, string list)
        {
            foreach (string item in (list ?? "").Split(','))
                if (item.Trim() == value) return true;
            return false;
        }

        public static string Trim(string s)
        {
            return (s ?? "").Trim();
        }
    }

    public static class Math
    {
        public static decimal Round(decimal d, int decimals)
        {
            return System.Math.Round(d, decimals, System.MidpointRounding.AwayFromZero);
        }
    }
}
