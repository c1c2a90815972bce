using System;
using System.ComponentModel;
using C1.Win.C1Input;

namespace FA.Form.Control
{
    /// <summary>Text box of the program: keeps its value at entry in OldValue, so the Validated
    /// handlers can tell whether the user changed it.</summary>
    public class FATextBox : C1TextBox
    {
        public bool AttachInGrid { get; set; }

        /// <summary>The values allowed, separated by '|' (e.g. "0|1"); null or empty allows any. A value
        /// outside the list is put back to the value at entry when the box is left.</summary>
        public string Items { get; set; }

        public object OldValue { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(Items) && Text != "" && Array.IndexOf(Items.Split('|'), Text) < 0)
                Value = OldValue;
            base.OnValidating(e);
        }
    }

    /// <summary>The text box the designers use for voucher numbers (right-aligned, TrimStart set).</summary>
    public class FATextBoxPadL : FATextBox
    {
    }
}
