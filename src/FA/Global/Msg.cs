using System.Windows.Forms;

namespace FA.Global
{
    /// <summary>The default button of a question: the first (yes) or the second (no).</summary>
    public enum DefaultResponse2
    {
        Button1 = 1,
        Button2 = 2
    }

    /// <summary>Message boxes of the program.</summary>
    public static class Msg
    {
        public static void Alert(string text)
        {
            Alert(text, Message.Str("000"));
        }

        public static void Alert(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Asks yes or no; 1 for yes, 2 for no.</summary>
        public static int Question(string text, DefaultResponse2 defaultButton)
        {
            return Question(text, (int)defaultButton);
        }

        public static int Question(string text, int defaultButton)
        {
            DialogResult r = MessageBox.Show(text, Message.Str("000"), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                defaultButton == 2 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
            return r == DialogResult.Yes ? 1 : 2;
        }
    }
}
