using System;

namespace FA.Form.Control
{
    using WinForms = System.Windows.Forms;

    /// <summary>
    /// Base of the program's windows. On Load, before the form's own Load handlers run, every
    /// control whose Tag is "#L=code#" takes the text of message code (FA.Global.Message.Str), and
    /// every one whose Tag is "#LScode#" that of the shared system message code
    /// (FA.Global.SysMessage.Str), when there is one, so the window speaks the user's language.
    /// </summary>
    public class FAForm : WinForms.Form
    {
        public FAForm()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            SetTexts(this);
            base.OnLoad(e);
        }

        /// <summary>
        /// Closing a window does not validate its fields: Mono's Form would validate every one of
        /// them, running their lookups.
        /// </summary>
        public override bool ValidateChildren()
        {
            return true;
        }

        private static void SetTexts(WinForms.Control control)
        {
            string tag = control.Tag as string;
            string text = null;
            if (tag != null && tag.Length > 4 && tag.StartsWith("#L=") && tag.EndsWith("#"))
                text = FA.Global.Message.Str(tag.Substring(3, tag.Length - 4));
            else if (tag != null && tag.Length > 4 && tag.StartsWith("#LS") && tag.EndsWith("#"))
                text = FA.Global.SysMessage.Str(tag.Substring(3, tag.Length - 4));
            if (!string.IsNullOrEmpty(text)) control.Text = text;
            foreach (WinForms.Control child in control.Controls)
                SetTexts(child);
        }
    }
}
