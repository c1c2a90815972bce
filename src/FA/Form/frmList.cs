using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    /// <summary>
    /// A list window over the data of a business tier. When it loads, before the Load handlers of
    /// its callers run: ds = boObject.ReadData(); dv is a view of the parent table of ds's first
    /// relation (of its first table when it has none), shown in grdLookUp laid out from the grid
    /// definition of Public.SysID; cm is the CurrencyManager of dv, whose position moves drv; the
    /// menu and toolbar are built from MenuItemsTexts, MenuItemsShortCuts and MenuItemsPics (comma
    /// lists lined up by position, "-" a separator) and hand their clicks to menuEventHandler and
    /// toolbarButtonClickEventHandler: a menu item's Index and a button's ImageIndex are its
    /// position in the lists.
    /// </summary>
    public class frmList : FAForm
    {
        public static PELDERIX.Business.BusinessTier boObject;
        public static frmList FormList;
        public static DataSet ds;
        public static DataView dv;
        public static DataRowView drv;
        public static EventHandler menuEventHandler;
        public static ToolBarButtonClickEventHandler toolbarButtonClickEventHandler;
        public FAGrid grdLookUp;
        public CurrencyManager cm;
        public string MenuItemsTexts = "", MenuItemsShortCuts = "", MenuItemsPics = "";
        /// <summary>When true the menu and toolbar work only for a user with the read right of Public.SysID.</summary>
        public bool SetSecurity;

        public frmList()
        {
            // The grid exists from the start: the callers hook its events before the window loads.
            grdLookUp = new TickGrid { Name = "grdLookUp", Dock = DockStyle.Fill };
            Controls.Add(grdLookUp);
        }

        protected override void OnLoad(EventArgs e)
        {
            ds = boObject.ReadData();
            dv = new DataView(ds.Relations.Count > 0 ? ds.Relations[0].ParentTable : ds.Tables[0]);
            grdLookUp.SetDataBinding(dv, null);
            grdLookUp.SetGridDefine(Public.SysID);
            cm = (CurrencyManager)BindingContext[dv];
            cm.PositionChanged += cm_PositionChanged;
            cm_PositionChanged(null, null);
            AddMenuAndToolBar();
            base.OnLoad(e);
        }

        /// <summary>drv follows the current row of dv; null when the list is empty.</summary>
        public void cm_PositionChanged(object sender, EventArgs e)
        {
            drv = cm.Count > 0 && cm.Position >= 0 ? (DataRowView)cm.Current : null;
        }

        private void AddMenuAndToolBar()
        {
            string[] texts = MenuItemsTexts.Split(','), keys = MenuItemsShortCuts.Split(','), pics = MenuItemsPics.Split(',');
            bool allowed = !SetSecurity || Security.CheckRights("read");
            MainMenu menu = new MainMenu();
            ToolBar toolBar = new ToolBar { Name = "tbFile", Appearance = ToolBarAppearance.Flat, ImageList = new ImageList(), ShowToolTips = true };
            // A picture that is not beside the program is a blank one.
            foreach (string pic in pics)
            {
                string file = Path.Combine(Application.StartupPath, pic.Trim());
                toolBar.ImageList.Images.Add(pic.Trim() != "" && File.Exists(file) ? Image.FromFile(file) : new Bitmap(16, 16));
            }
            for (int i = 0; i < texts.Length; i++)
            {
                Shortcut key = i < keys.Length ? (Shortcut)Public.Get_Int(keys[i]) : Shortcut.None;
                menu.MenuItems.Add(new MenuItem(texts[i], menuEventHandler, key) { Enabled = allowed });
                toolBar.Buttons.Add(new ToolBarButton
                {
                    Style = texts[i] == "-" ? ToolBarButtonStyle.Separator : ToolBarButtonStyle.PushButton,
                    ImageIndex = i < pics.Length ? i : -1,
                    ToolTipText = texts[i].Replace("&", ""),
                    Enabled = allowed
                });
            }
            toolBar.ButtonClick += toolbarButtonClickEventHandler;
            Menu = menu;
            Controls.Add(toolBar);
        }

        /// <summary>
        /// The list's grid, whose tag column ticks like a check box: a click on a tag cell, or
        /// Space on one, turns its 0 into 1 and back, an edit of the cell (AfterEdit follows),
        /// before the callers' MouseClick and KeyUp handlers run; the cell never opens as text.
        /// </summary>
        private class TickGrid : FAGrid
        {
            private bool IsTag(int col)
            {
                return col > 0 && string.Equals(Cols[col].Name, "tag", StringComparison.OrdinalIgnoreCase);
            }

            protected override void OnBeforeEdit(RowColEventArgs e)
            {
                if (IsTag(e.Col)) e.Cancel = true;
                else base.OnBeforeEdit(e);
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                if (e.Clicks == 1) Tick();
                base.OnMouseClick(e);
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                if (!e.Control && e.KeyCode == Keys.Space) Tick();
                base.OnKeyUp(e);
            }

            private void Tick()
            {
                int row = Row, col = Col;
                if (row < 1 || !IsTag(col) || !AllowEditing || !Cols[col].AllowEditing) return;
                // The current row is held in an edit by its CurrencyManager; the tick is committed at once.
                DataRowView item = (DataRowView)Rows[row].DataSource;
                item[Cols[col].Name] = Public.Get_Int(item[Cols[col].Name]) == 1 ? 0 : 1;
                item.EndEdit();
                OnAfterEdit(new RowColEventArgs(row, col));
            }
        }
    }
}
