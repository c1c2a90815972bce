// Stand-in for the ComponentOne C1DateEdit control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.TextBox (through C1TextBox): the text is a date in the current
// culture's short date pattern, and Value is that DateTime, or DBNull when the box is empty or
// does not hold a date.
using System;
using System.Globalization;

namespace C1.Win.C1Input
{
    public class C1DateEdit : C1TextBox
    {
        public bool EmptyAsNull { get; set; }
        public FormatTypeEnum FormatType { get; set; }
        public DropDownControlButtonFlags VisibleButtons { get; set; }

        public override object Value
        {
            get
            {
                DateTime d;
                if (DateTime.TryParse(Text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    return d;
                return DBNull.Value;
            }
            set
            {
                if (value == null || value is DBNull || (value is string && ((string)value).Trim() == ""))
                    Text = "";
                else
                    Text = Convert.ToDateTime(value, CultureInfo.CurrentCulture).ToString("d", CultureInfo.CurrentCulture);
            }
        }

        protected override void OnValidated(EventArgs e)
        {
            // A date typed in another accepted form is shown back in the short pattern.
            object v = Value;
            if (v is DateTime) Value = v;
            base.OnValidated(e);
        }
    }
}
