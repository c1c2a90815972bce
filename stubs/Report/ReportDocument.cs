// Stand-in for the report engine behind FA.Global.reportlib: Crystal Reports' ReportDocument and
// its viewer, which render the .rpt layouts under Rpts_Path (no registry serves the engine, and the
// layouts cannot be rendered here). It lays out a plain text page instead: the layout's name, the
// report variables, every field of the header row and the lines (the columns holding a value in
// some line); a picture field shows as "[picture, n bytes]". Preview shows the page in a window;
// printing writes one page per copy, one file each, to the spool folder of the config
// (appSettings Spool_Path, relative to the program's folder).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Report
{
    public class ReportDocument
    {
        private readonly string layout;
        private readonly DataRow header;
        private readonly DataRow[] lines;
        private readonly IDictionary<string, object> vars;

        public ReportDocument(string layout, DataRow header, DataRow[] lines, IDictionary<string, object> vars)
        {
            this.layout = layout;
            this.header = header;
            this.lines = lines;
            this.vars = vars;
        }

        /// <summary>The text of one page.</summary>
        public string Page()
        {
            StringBuilder page = new StringBuilder();
            page.AppendLine(Path.GetFileName(layout));
            page.AppendLine();
            foreach (KeyValuePair<string, object> v in vars)
                page.AppendLine((v.Key.PadRight(24) + Text(v.Value)).TrimEnd());
            page.AppendLine();
            if (header != null)
                foreach (DataColumn c in header.Table.Columns)
                    page.AppendLine((c.ColumnName.PadRight(24) + Text(header[c])).TrimEnd());
            page.AppendLine();
            DataColumn[] cols = lines.Length == 0 ? new DataColumn[0]
                : lines[0].Table.Columns.Cast<DataColumn>().Where(c => lines.Any(r => !Blank(r[c]))).ToArray();
            int[] widths = cols.Select(c => Math.Max(c.ColumnName.Length, lines.Max(r => Text(r[c]).Length))).ToArray();
            page.AppendLine(string.Join(" | ", cols.Select((c, i) => c.ColumnName.PadRight(widths[i]))).TrimEnd());
            foreach (DataRow r in lines)
                page.AppendLine(string.Join(" | ", cols.Select((c, i) => Text(r[c]).PadRight(widths[i]))).TrimEnd());
            return page.ToString();
        }

        /// <summary>Shows the page in a window until it is closed (Esc closes it).</summary>
        public void Preview()
        {
            using (System.Windows.Forms.Form f = new System.Windows.Forms.Form())
            {
                f.Text = Path.GetFileName(layout);
                f.Size = new Size(900, 650);
                f.StartPosition = FormStartPosition.CenterScreen;
                TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                    Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9), Text = Page() };
                f.Controls.Add(text);
                f.Shown += (s, e) => text.Select(0, 0);
                f.KeyPreview = true;
                f.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) f.Close(); };
                f.ShowDialog();
            }
        }

        /// <summary>Writes copies pages to the spool folder, one file each.</summary>
        public void Print(int copies)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Spool_Path"]);
            Directory.CreateDirectory(folder);
            string name = Path.GetFileNameWithoutExtension(layout) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            for (int i = 1; i <= copies; i++)
                File.WriteAllText(Path.Combine(folder, name + "_" + i + ".txt"), Page(), new UTF8Encoding(false));
        }

        private static bool Blank(object o)
        {
            return Text(o) == "" || (o is decimal || o is double || o is int || o is short || o is long) && Convert.ToDecimal(o) == 0;
        }

        private static string Text(object o)
        {
            if (o is byte[] b) return "[picture, " + b.Length + " bytes]";
            if (o is DateTime d) return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            return o == null || o is DBNull ? "" : Convert.ToString(o, CultureInfo.InvariantCulture).Trim();
        }
    }
}
