// Stand-in for the ComponentOne C1NumericEdit control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.TextBox (through C1TextBox): Value is the decimal the text holds
// in the current culture, or DBNull when the box is empty or does not hold a number.
using System;
using System.Globalization;

namespace C1.Win.C1Input
{
    public class C1NumericEdit : C1TextBox
    {
        public FormatTypeEnum FormatType { get; set; }
        public DropDownControlButtonFlags VisibleButtons { get; set; }

        public override object Value
        {
            get
            {
                decimal d;
                if (decimal.TryParse(Text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                    return d;
                return DBNull.Value;
            }
            set
            {
                if (value == null || value is DBNull || (value is string && ((string)value).Trim() == ""))
                    Text = "";
                else
                    Text = Convert.ToDecimal(value, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture);
            }
        }
    }
}
