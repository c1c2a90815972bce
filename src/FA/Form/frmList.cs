using System;
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;

namespace FA.Form
{
    /// <summary>A list window over a business tier's data, with its menu and toolbar.</summary>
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
        public string MenuItemsTexts, MenuItemsShortCuts, MenuItemsPics;
        public bool SetSecurity;

        public frmList()
        {
            throw new NotImplementedException("The list window comes with issue 7.");
        }

        public void cm_PositionChanged(object sender, EventArgs e) { }
    }
}
