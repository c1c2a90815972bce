using System;
using FA.Form.Control;

namespace FA.Form
{
    /// <summary>Fills a text box with a comma list of codes chosen from a table.</summary>
    public class Selectlib
    {
        public Selectlib(FATextBox box, string filter, string table)
        {
        }
    }
}
