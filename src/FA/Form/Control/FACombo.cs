using System;
using C1.Win.C1List;

namespace FA.Form.Control
{
    /// <summary>One row of a FACombo: Display is shown, Value is what SelectedValue gives.</summary>
    public class FAList
    {
        public string Display { get; set; }
        public string Value { get; set; }

        public override string ToString() { return Display; }
    }

    /// <summary>
    /// Drop-down list of the program. Its rows are List: setting List fills the combo with them
    /// (nothing selected); select, when set, selects that entry's value. OldValue keeps the selected
    /// value at entry.
    /// </summary>
    public class FACombo : C1Combo
    {
        private FAList[] list = new FAList[0];
        private FAList selected;

        public object OldValue { get; set; }
        public string ItemsString { get; set; }

        public FAList[] List
        {
            get { return list; }
            set
            {
                list = value ?? new FAList[0];
                ClearRows();
                foreach (FAList item in list)
                    AddRow(item.Value, item.Display);
            }
        }

        public FAList select
        {
            get { return selected; }
            set
            {
                selected = value;
                if (value != null) SelectedValue = value.Value;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = SelectedValue;
            base.OnEnter(e);
        }
    }
}
