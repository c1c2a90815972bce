// Stand-in for the ComponentOne C1Label control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.Label: Value is the text shown.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1Label : Label, ISupportInitialize
    {
        [Bindable(true)]
        public object Value
        {
            get { return Text; }
            set { Text = value == null || value is DBNull ? "" : Convert.ToString(value); }
        }

        /// <summary>Raised whenever the text, and so the value, changes (lets a binding on Value follow it).</summary>
        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
