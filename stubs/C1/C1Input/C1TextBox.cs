// Stand-in for the ComponentOne C1TextBox control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.TextBox: Value is the text; the border and validation settings
// the designers set are kept as plain properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class PostValidation
    {
        public PostValidationTypeEnum Validation { get; set; }
    }

    public class PreValidation
    {
        public PreValidationInheritFlags Inherit { get; set; }
        public PreValidationTypeEnum Validation { get; set; }
    }

    public class C1TextBox : TextBox, ISupportInitialize
    {
        private readonly PostValidation postValidation = new PostValidation();
        private readonly PreValidation preValidation = new PreValidation();

        public PostValidation PostValidation { get { return postValidation; } }
        public PreValidation PreValidation { get { return preValidation; } }
        public Color BorderColor { get; set; }
        public bool TrimStart { get; set; }

        /// <summary>The value shown; null and DBNull show as empty text.</summary>
        [Bindable(true)]
        public virtual object Value
        {
            get { return Text; }
            set { Text = value == null || value is DBNull ? "" : Convert.ToString(value); }
        }

        /// <summary>Raised whenever the text, and so the value, changes (lets a binding on Value follow edits).</summary>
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
