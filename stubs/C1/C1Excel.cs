// Stand-in for ComponentOne C1.C1Excel (C1XLBook, XLSheet), which can't be had here: the members
// that TestConfiguratorWorkspace calls to export a test table. A thin wrapper that hands on to
// NPOI's HSSF writer, so Save writes a real Excel 97-2003 .xls (sheets, cell values, thin borders,
// cell comments). Sizes (DefaultRowHeight, DefaultColumnWidth, comment rectangles) are in twips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace C1.C1Excel
{
    public enum CompatibilityMode { Excel2003, NoLimits }
    public enum XLLineStyleEnum { None, Thin }

    public class C1XLBook : Component
    {
        private HSSFWorkbook _workbook;

        public C1XLBook()
        {
            Sheets = new XLSheetCollection(this);
        }

        public CompatibilityMode CompatibilityMode { get; set; }
        public XLSheetCollection Sheets { get; private set; }

        // Made again on first use after Dispose, so the book can be written more than once.
        internal HSSFWorkbook Workbook
        {
            get { return _workbook ?? (_workbook = new HSSFWorkbook()); }
        }

        public void Save(string fileName)
        {
            foreach (XLSheet sheet in Sheets.Items)
            {
                sheet.PlaceComments();
            }
            using (FileStream stream = File.Create(fileName))
            {
                Workbook.Write(stream);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _workbook != null)
            {
                _workbook.Close();
                _workbook = null;
                Sheets.Items.Clear();
            }
            base.Dispose(disposing);
        }
    }

    public class XLSheetCollection
    {
        private readonly C1XLBook _book;
        internal readonly List<XLSheet> Items = new List<XLSheet>();

        internal XLSheetCollection(C1XLBook book)
        {
            _book = book;
        }

        public int Count { get { return Items.Count; } }

        public XLSheet this[string name]
        {
            get { return Items.Find(s => s.Name == name); }
        }

        public XLSheet Add(string name)
        {
            XLSheet sheet = new XLSheet(_book, (HSSFSheet)_book.Workbook.CreateSheet(name));
            Items.Add(sheet);
            return sheet;
        }

        public void RemoveAt(int index)
        {
            _book.Workbook.RemoveSheetAt(index);
            Items.RemoveAt(index);
        }
    }

    public class XLSheet
    {
        private readonly C1XLBook _book;
        internal readonly HSSFSheet Sheet;

        internal XLSheet(C1XLBook book, HSSFSheet sheet)
        {
            _book = book;
            Sheet = sheet;
            Comments = new XLCommentCollection();
        }

        public XLCommentCollection Comments { get; private set; }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { _book.Workbook.SetSheetName(_book.Workbook.GetSheetIndex(Sheet), value); }
        }

        public int DefaultRowHeight { get { return Sheet.DefaultRowHeight; } }

        /// <summary>Default column width in twips (characters of about 7 pixels, 15 twips each).</summary>
        public int DefaultColumnWidth { get { return (int)(Sheet.DefaultColumnWidth * 7 * 15); } }

        public XLCell this[int row, int col]
        {
            get
            {
                IRow r = Sheet.GetRow(row) ?? Sheet.CreateRow(row);
                return new XLCell(_book, r.GetCell(col) ?? r.CreateCell(col));
            }
        }

        internal void PlaceComments()
        {
            HSSFPatriarch drawing = null;
            foreach (XLComment comment in Comments.Items)
            {
                drawing = drawing ?? (HSSFPatriarch)Sheet.CreateDrawingPatriarch();
                Rectangle box = comment.TextBox.Rectangle;
                if (box.IsEmpty)
                {
                    box = new Rectangle((comment.ColumnIndex + 1) * DefaultColumnWidth, comment.RowIndex * DefaultRowHeight, 2 * DefaultColumnWidth, 4 * DefaultRowHeight);
                }
                int col1 = box.Left / DefaultColumnWidth, row1 = box.Top / DefaultRowHeight;
                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 0, 0, col1, row1,
                    Math.Max(col1 + 1, box.Right / DefaultColumnWidth), Math.Max(row1 + 1, box.Bottom / DefaultRowHeight));
                IComment note = drawing.CreateCellComment(anchor);
                note.String = new HSSFRichTextString(comment.Text);
                note.Author = comment.Author;
                this[comment.RowIndex, comment.ColumnIndex].Cell.CellComment = note;
            }
        }
    }

    public class XLCell
    {
        private readonly C1XLBook _book;
        internal readonly ICell Cell;

        internal XLCell(C1XLBook book, ICell cell)
        {
            _book = book;
            Cell = cell;
        }

        public object Value
        {
            set
            {
                if (value is double || value is float || value is decimal || value is int || value is long || value is short)
                {
                    Cell.SetCellValue(Convert.ToDouble(value));
                }
                else
                {
                    Cell.SetCellValue(value == null ? null : value.ToString());
                }
            }
        }

        public XLStyle Style
        {
            set { Cell.CellStyle = value.CellStyle(_book); }
        }
    }

    public class XLStyle
    {
        private readonly C1XLBook _book;
        private ICellStyle _style;

        public XLStyle(C1XLBook book)
        {
            _book = book;
        }

        public XLLineStyleEnum BorderBottom { get; set; }
        public XLLineStyleEnum BorderTop { get; set; }
        public XLLineStyleEnum BorderLeft { get; set; }
        public XLLineStyleEnum BorderRight { get; set; }

        internal ICellStyle CellStyle(C1XLBook book)
        {
            if (_style == null)
            {
                _style = book.Workbook.CreateCellStyle();
                _style.BorderBottom = Line(BorderBottom);
                _style.BorderTop = Line(BorderTop);
                _style.BorderLeft = Line(BorderLeft);
                _style.BorderRight = Line(BorderRight);
            }
            return _style;
        }

        private static BorderStyle Line(XLLineStyleEnum line)
        {
            return line == XLLineStyleEnum.Thin ? BorderStyle.Thin : BorderStyle.None;
        }
    }

    public class XLCommentCollection
    {
        internal readonly List<XLComment> Items = new List<XLComment>();

        public int Count { get { return Items.Count; } }
        public XLComment this[int index] { get { return Items[index]; } }

        public void Add(int row, int col, string author, string text)
        {
            Items.Add(new XLComment { RowIndex = row, ColumnIndex = col, Author = author, Text = text });
        }
    }

    public class XLComment
    {
        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; internal set; }
        internal string Author;
        internal string Text;
        public XLTextBox TextBox { get; } = new XLTextBox();
    }

    public class XLTextBox
    {
        /// <summary>Where the comment box shows, in twips from the sheet's top left.</summary>
        public Rectangle Rectangle { get; set; }
    }
}
