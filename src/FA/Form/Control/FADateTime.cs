using System;
using C1.Win.C1Input;

namespace FA.Form.Control
{
    /// <summary>Date box of the program; OldValue as on FATextBox.</summary>
    public class FADateTime : C1DateEdit
    {
        public bool AttachInGrid { get; set; }
        public object OldValue { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }
}
