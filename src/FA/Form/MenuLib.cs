using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
    /// <summary>
    /// The menu and toolbar of a voucher window, from the rows of table menu for the system, in stt
    /// order: a row without a command starts a menu, the rows after it are its items ("-" a
    /// separator); a row with a picture also gets a toolbar button. A command is a command of
    /// voucherlib or else the name of a public method of the form.
    /// </summary>
    public class MenuLib
    {
        private readonly System.Windows.Forms.Form form;
        private readonly string sysId;

        public MenuLib(System.Windows.Forms.Form form, string sysId)
        {
            this.form = form;
            this.sysId = sysId;
        }

        public void AddMenuToForm()
        {
            MenuStrip menu = new MenuStrip { Name = "mainMenu" };
            ToolStrip toolbar = new ToolStrip { Name = "toolbar" };
            ToolStripMenuItem current = null;
            foreach (DataRow r in Sql.GetTable(Public.syscn, "SELECT * FROM menu WHERE sysid = @p0 ORDER BY stt", sysId).Rows)
            {
                string text = Public.Get_String(r[Public.M_LAN == "E" ? "text2" : "text"]);
                string command = Public.Get_String(r["command"]);
                if (command == "" && text != "-")
                {
                    menu.Items.Add(current = new ToolStripMenuItem(text));
                    continue;
                }
                if (text == "-")
                {
                    current?.DropDownItems.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripMenuItem item = new ToolStripMenuItem(text) { Name = "mnu" + command };
                item.Click += (s, e) => Run(command);
                string shortcut = Public.Get_String(r["shortcut"]);
                if (shortcut != "") item.ShortcutKeys = (Keys)Enum.Parse(typeof(Keys), shortcut);
                if (current != null) current.DropDownItems.Add(item); else menu.Items.Add(item);
                if (Public.Get_String(r["pic"]) != "")
                {
                    ToolStripButton button = new ToolStripButton(text.Replace("&", "")) { Name = "tb" + command, ToolTipText = text.Replace("&", "") };
                    button.Click += (s, e) => Run(command);
                    toolbar.Items.Add(button);
                }
            }
            // The form's own controls move down below the menu and toolbar.
            System.Windows.Forms.Control[] own = new System.Windows.Forms.Control[form.Controls.Count];
            form.Controls.CopyTo(own, 0);
            form.Controls.Add(toolbar);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;
            int offset = menu.Height + toolbar.Height;
            form.Height += offset;
            foreach (System.Windows.Forms.Control c in own)
                if (c.Dock == DockStyle.None && (c.Anchor & AnchorStyles.Top) != 0)
                    c.SetBounds(c.Left, c.Top + offset, c.Width, (c.Anchor & AnchorStyles.Bottom) != 0 ? c.Height - offset : c.Height);
        }

        /// <summary>Runs a command: voucherlib's static method of that name, else the form's public method.</summary>
        public void Run(string command)
        {
            MethodInfo m = typeof(voucherlib.voucherlib).GetMethod(command, BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            try
            {
                if (m != null) m.Invoke(null, null);
                else form.GetType().GetMethod(command, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(form, null);
            }
            catch (TargetInvocationException ex)
            {
                Public.PrintError(ex.InnerException);
            }
        }
    }
}
