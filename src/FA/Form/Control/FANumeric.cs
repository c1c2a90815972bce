using System;
using C1.Win.C1Input;

namespace FA.Form.Control
{
    /// <summary>Number box of the program; OldValue as on FATextBox.</summary>
    public class FANumeric : C1NumericEdit
    {
        public object OldValue { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    /// <summary>The number box the designers use for quantity totals.</summary>
    public class FANumericHeSo : FANumeric
    {
    }
}
