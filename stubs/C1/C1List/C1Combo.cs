// Stand-in for the ComponentOne C1Combo control (no package registry serves ComponentOne).
// Built on System.Windows.Forms.ComboBox, hosted in a Control: it lists rows of (value, display),
// shows the display text and selects by value. The look settings the designers set (styles,
// heights, colours, images, PropBag) are only kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum LineStyleEnum { None, Single, Raised, Inset }

    public enum ComboStyleEnum { DropdownCombo, DropdownList }

    public class Style { }

    public class RowDividerLine
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    public class C1Combo : Control, ISupportInitialize
    {
        private class Entry
        {
            public object Value;
            public string Display;
            public override string ToString() { return Display; }
        }

        private readonly ComboBox box = new ComboBox();
        private readonly List<Image> images = new List<Image>();
        private readonly RowDividerLine rowDivider = new RowDividerLine();
        private ComboStyleEnum comboStyle;

        public C1Combo()
        {
            box.Dock = DockStyle.Fill;
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.SelectedIndexChanged += (s, e) => OnSelectedValueChanged(EventArgs.Empty);
            Controls.Add(box);
            Size = new Size(121, 21);
        }

        /// <summary>Empties the list.</summary>
        public void ClearRows()
        {
            box.Items.Clear();
        }

        /// <summary>Adds a row: display is the text listed and shown, value what SelectedValue gives.</summary>
        public void AddRow(object value, string display)
        {
            box.Items.Add(new Entry { Value = value, Display = display ?? "" });
        }

        /// <summary>The value of the selected row, null when none. Setting it selects the row whose
        /// value has the same text ("1" and 1 both select the row of value "1"); no match clears.</summary>
        [Bindable(true)]
        public object SelectedValue
        {
            get { Entry e = box.SelectedItem as Entry; return e == null ? null : e.Value; }
            set
            {
                string key = value == null || value is DBNull ? null : Convert.ToString(value);
                int found = -1;
                for (int i = 0; key != null && i < box.Items.Count; i++)
                    if (Convert.ToString(((Entry)box.Items[i]).Value) == key) { found = i; break; }
                box.SelectedIndex = found;
            }
        }

        public int SelectedIndex
        {
            get { return box.SelectedIndex; }
            set { box.SelectedIndex = value; }
        }

        public event EventHandler SelectedValueChanged;

        protected virtual void OnSelectedValueChanged(EventArgs e)
        {
            SelectedValueChanged?.Invoke(this, e);
        }

        public ComboStyleEnum ComboStyle
        {
            get { return comboStyle; }
            set
            {
                comboStyle = value;
                box.DropDownStyle = value == ComboStyleEnum.DropdownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public int MaxDropDownItems
        {
            get { return box.MaxDropDownItems; }
            set { box.MaxDropDownItems = Math.Max(1, value); }
        }

        public Font EditorFont
        {
            get { return box.Font; }
            set { box.Font = value; }
        }

        public List<Image> Images { get { return images; } }
        public RowDividerLine RowDivider { get { return rowDivider; } }

        public char AddItemSeparator { get; set; }
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ContentHeight { get; set; }
        public int EditorHeight { get; set; }
        public int ItemHeight { get; set; }
        public int MaxLength { get; set; }
        public long MatchEntryTimeout { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public Style CaptionStyle { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style SelectedStyle { get; set; }
        public Style Style { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get; set; }
        public Color EditorForeColor { get; set; }
        public Color RowSubDividerColor { get; set; }
        public Cursor MouseCursor { get; set; }
        public string PropBag { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
