// Stands in for ComponentOne C1List (namespace C1.Win.C1List): C1List as a Windows Forms ListView in
// details view (items added in AddItem mode, columns, selection, sorting, finding) and C1Combo as a
// ComboBox that raises BeforeOpen before its list drops down. Layout and printing settings set by
// the designer (captions, dividers, preview and print info, PropBag) are kept but not used.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum DataModeEnum { Normal, AddItem }
    public enum LineStyleEnum { None, Single, Raised, Inset }
    public enum SortDirEnum { Ascending, Descending }
    public enum MatchCompareEnum { Equal, PartiallyEqual }

    public class GridLines
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    public class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class PrintInfo
    {
        public PageSettings PageSettings { get; set; }
    }

    /// <summary>A list column; its Caption is the header text.</summary>
    public class C1DataColumn : ColumnHeader
    {
        public C1DataColumn() { Width = 120; }
        public string Caption { get { return Text; } set { Text = value; } }
    }

    public class C1List : ListView, ISupportInitialize
    {
        public C1List()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            Images = new List<Image>();
            RowDivider = new GridLines();
            PreviewInfo = new PreviewInfo();
            PrintInfo = new PrintInfo();
            AddItemSeparator = ';';
        }

        public char AddItemSeparator { get; set; }
        /// <summary>
        /// AlternatingRows, Caption and ExtendRightColumn are only stored in this stub, unlike
        /// C1List, which uses them to shade alternate rows, draw a caption bar and stretch the last
        /// column to the right edge.
        /// </summary>
        public bool AlternatingRows { get; set; }
        public string Caption { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public DataModeEnum DataMode { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public bool ExtendRightColumn { get; set; }
        public List<Image> Images { get; private set; }
        /// <summary>
        /// MatchEntryTimeout is only stored, and typing in the list starts no search here, unlike
        /// C1List, which seeks a matching row as keys are typed.
        /// </summary>
        public long MatchEntryTimeout { get; set; }
        public PreviewInfo PreviewInfo { get; private set; }
        public PrintInfo PrintInfo { get; private set; }
        public GridLines RowDivider { get; private set; }
        public Color RowSubDividerColor { get; set; }
        public bool ShowHeaderCheckBox { get; set; }
        public string PropBag { get; set; }
        public int ListCount { get { return Items.Count; } }

        public void BeginInit() { }
        public void EndInit() { }

        public void ClearItems() { Items.Clear(); }

        /// <summary>Adds a row; the text holds its cells separated by AddItemSeparator.</summary>
        public void AddItem(string item)
        {
            string[] cells = item.Split(AddItemSeparator);
            ListViewItem row = new ListViewItem(cells[0]);
            for (int i = 1; i < cells.Length; i++) row.SubItems.Add(cells[i]);
            Items.Add(row);
        }

        public void SetAddItemData(int row, int col, object value)
        {
            ListViewItem item = Items[row];
            while (item.SubItems.Count <= col) item.SubItems.Add(string.Empty);
            item.SubItems[col].Text = value == null ? string.Empty : value.ToString();
        }

        public string GetItemText(int row, string columnCaption)
        {
            int col = -1;
            for (int i = 0; i < Columns.Count && col < 0; i++)
                if (Columns[i].Text == columnCaption) col = i;
            ListViewItem item = Items[row];
            return col >= 0 && col < item.SubItems.Count ? item.SubItems[col].Text : string.Empty;
        }

        public void Sort(int col, SortDirEnum direction)
        {
            ListViewItem[] rows = new ListViewItem[Items.Count];
            Items.CopyTo(rows, 0);
            Array.Sort(rows, (a, b) =>
            {
                int n = string.Compare(Cell(a, col), Cell(b, col), StringComparison.CurrentCulture);
                return direction == SortDirEnum.Ascending ? n : -n;
            });
            BeginUpdate();
            Items.Clear();
            Items.AddRange(rows);
            EndUpdate();
        }

        public bool GetSelected(int row) { return Items[row].Selected; }
        public void ClearSelected() { foreach (ListViewItem item in Items) item.Selected = false; }

        public void SetSelected(int row, bool selected)
        {
            Items[row].Selected = selected;
            if (selected)
            {
                Items[row].Focused = true;
                Items[row].EnsureVisible();
            }
        }

        /// <summary>The first row from startRow whose cell in col matches text, or -1.</summary>
        public int Find(string text, MatchCompareEnum compare, bool caseSensitive, int startRow, int col)
        {
            StringComparison how = caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            for (int r = Math.Max(startRow, 0); r < Items.Count; r++)
            {
                string cell = Cell(Items[r], col);
                if (compare == MatchCompareEnum.Equal ? string.Equals(cell, text, how) : cell.StartsWith(text, how))
                    return r;
            }
            return -1;
        }

        private static string Cell(ListViewItem item, int col)
        {
            return col < item.SubItems.Count ? item.SubItems[col].Text : string.Empty;
        }
    }

    public class C1Combo : ComboBox, ISupportInitialize
    {
        public C1Combo()
        {
            Images = new List<Image>();
            RowDivider = new GridLines();
            AddItemSeparator = ';';
        }

        /// <summary>Raised before the list drops down; Cancel keeps it closed.</summary>
        public event CancelEventHandler BeforeOpen;

        public char AddItemSeparator { get; set; }
        public bool AllowColMove { get; set; }
        public bool AllowSort { get; set; }
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        /// <summary>
        /// CharacterCasing is only stored, so typed text keeps its case here, unlike C1Combo, which
        /// converts it.
        /// </summary>
        public CharacterCasing CharacterCasing { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public bool ColumnHeaders { get; set; }
        public int ContentHeight { get; set; }
        public DataModeEnum DataMode { get; set; }
        public Color DeadAreaBackColor { get; set; }
        /// <summary>
        /// The editor colors, font and cursor are the whole control's own in this stub, so they
        /// also style the drop-down list, which C1Combo styles apart from its editor.
        /// </summary>
        public Color EditorBackColor { get { return BackColor; } set { BackColor = value; } }
        public Font EditorFont { get { return Font; } set { Font = value; } }
        public Color EditorForeColor { get { return ForeColor; } set { ForeColor = value; } }
        public int EditorHeight { get; set; }
        public bool ExtendRightColumn { get; set; }
        public List<Image> Images { get; private set; }
        public long MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get { return Cursor; } set { Cursor = value; } }
        public GridLines RowDivider { get; private set; }
        public Color RowSubDividerColor { get; set; }
        public string PropBag { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void ClearItems() { Items.Clear(); }
        /// <summary>
        /// The whole string becomes one item here and AddItemSeparator is ignored, unlike C1Combo
        /// in AddItem mode, which splits it into the cells of its columns.
        /// </summary>
        public void AddItem(string item) { Items.Add(item); }

        protected override void OnDropDown(EventArgs e)
        {
            CancelEventArgs ce = new CancelEventArgs();
            if (BeforeOpen != null) BeforeOpen(this, ce);
            if (ce.Cancel) DroppedDown = false;
            base.OnDropDown(e);
        }
    }
}
