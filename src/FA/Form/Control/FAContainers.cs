/*
 * Gives the tab control, group box and button the program's own types, adding nothing.
 */
namespace FA.Form.Control
{
    public class FATabControl : System.Windows.Forms.TabControl
    {
    }

    public class FAGroupBox : System.Windows.Forms.GroupBox
    {
    }

    public class FAButton : System.Windows.Forms.Button
    {
    }
}
