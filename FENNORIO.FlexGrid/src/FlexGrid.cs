using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FENNORIO.ExpressionEvaluation;

namespace FENNORIO.FlexGrid
{
    /// <summary>
    /// The grid of a curve or map. Row 0 carries the caption of the columns (ColumnLabel), the last
    /// fixed row their breakpoints and fixed column 0 the breakpoints of the rows, headed by the Y
    /// label in the corner. Data cells hold decimals kept within Minimum..Maximum on Step and are
    /// shown with Precision decimals. The cell (or, on one axis, the column or row) at the live
    /// operating point can be outlined.
    /// </summary>
    public class FlexGrid : C1FlexGrid
    {
        private string _columnLabel = string.Empty;
        private int _precision;
        private int _outlineRow = -1;
        private int _outlineCol = -1;
        private readonly ToolTip _toolTip = new ToolTip();

        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; }
        public decimal Step { get; set; }

        public int Precision
        {
            get { return _precision; }
            set { _precision = value; Invalidate(); }
        }

        public ToolTip ToolTip
        {
            get { return _toolTip; }
        }

        /// <summary>
        /// The caption over all data columns, in row 0.
        /// </summary>
        public string ColumnLabel
        {
            get { return _columnLabel; }
            set
            {
                _columnLabel = value;
                for (int c = Cols.Fixed; c < Cols.Count; c++)
                {
                    this[0, c] = value;
                }
            }
        }

        public void SetColumnLabels(string[] labels)
        {
            for (int i = 0; i < labels.Length && Cols.Fixed + i < Cols.Count; i++)
            {
                this[Rows.Fixed - 1, Cols.Fixed + i] = labels[i];
            }
        }

        public void SetRowLabels(string[] labels)
        {
            for (int i = 0; i < labels.Length && Rows.Fixed + i < Rows.Count; i++)
            {
                this[Rows.Fixed + i, 0] = labels[i];
            }
        }

        /// <summary>
        /// The label of the row breakpoints, in the corner over all fixed rows.
        /// </summary>
        public void SetYLabel(string label)
        {
            for (int r = 0; r < Rows.Fixed; r++)
            {
                this[r, 0] = label;
            }
        }

        public bool IsCellFixed(int row, int col)
        {
            return row < Rows.Fixed || col < Cols.Fixed;
        }

        public void StopCurrentEdit(bool cancel)
        {
            FinishEditing(cancel);
        }

        /// <summary>
        /// Sets each selected data cell to the formula of its value X, e.g. "X*1.05".
        /// </summary>
        public void ApplyFunction(string expr)
        {
            CellRange cr = Selection;
            for (int r = cr.TopRow; r <= cr.BottomRow; r++)
            {
                for (int c = cr.LeftCol; c <= cr.RightCol; c++)
                {
                    if (!IsCellFixed(r, c) && this[r, c] is decimal)
                    {
                        this[r, c] = Limit((decimal)ExpressionEvaluator.Evaluate(expr, (double)(decimal)this[r, c]));
                    }
                }
            }
        }

        /// <summary>
        /// Fits the grid to its rows and columns, within the size given (less the margins at the side).
        /// </summary>
        public void AdjustSize(Size maxSize)
        {
            int width = 2, height = 2;
            foreach (Column col in Cols)
            {
                if (col.Visible)
                    width += col.Width;
            }
            foreach (Row row in Rows)
            {
                height += row.Height;
            }
            int maxWidth = maxSize.Width - Margin.Horizontal;
            if (width > maxWidth)
                height += SystemInformation.HorizontalScrollBarHeight;
            if (height > maxSize.Height)
                width += SystemInformation.VerticalScrollBarWidth;
            Size size = new Size(Math.Max(0, Math.Min(width, maxWidth)), Math.Max(0, Math.Min(height, maxSize.Height)));
            if (size != Size)
            {
                Size = size;
                // Mono does not pass a child's new size up to the auto-sized containers by itself,
                // nor while they are being laid out, so they are laid out again afterwards.
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(LayoutAutoSizedParents));
            }
        }

        private void LayoutAutoSizedParents()
        {
            for (Control parent = Parent; parent != null && parent.AutoSize; parent = parent.Parent)
            {
                parent.PerformLayout();
            }
        }

        /// <summary>
        /// Outlines the cell at row and col; a fixed row outlines the whole column, a fixed column
        /// the whole row, and both fixed nothing.
        /// </summary>
        public void OutLineCells(int row, int col)
        {
            if (row != _outlineRow || col != _outlineCol)
            {
                _outlineRow = row;
                _outlineCol = col;
                Invalidate();
            }
        }

        public override string GetDataDisplay(int row, int col)
        {
            object value = this[row, col];
            if (value is decimal && !IsCellFixed(row, col))
            {
                return ((decimal)value).ToString("F" + Precision);
            }
            return base.GetDataDisplay(row, col);
        }

        /// <summary>
        /// Typed values are brought within Minimum..Maximum and onto the nearest step.
        /// </summary>
        protected override void OnValidateEdit(RowColEventArgs e)
        {
            base.OnValidateEdit(e);
            decimal value;
            if (!e.Cancel && Editor != null && decimal.TryParse(Editor.Text, out value))
            {
                Editor.Text = Limit(value).ToString();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool wholeColumn = _outlineRow < Rows.Fixed, wholeRow = _outlineCol < Cols.Fixed;
            if ((wholeColumn && wholeRow) || _outlineRow >= Rows.Count || _outlineCol >= Cols.Count)
                return;
            Rectangle cells = Rectangle.Union(
                GetCellRect(wholeColumn ? Rows.Fixed : _outlineRow, wholeRow ? Cols.Fixed : _outlineCol),
                GetCellRect(wholeColumn ? Rows.Count - 1 : _outlineRow, wholeRow ? Cols.Count - 1 : _outlineCol));
            Rectangle corner = GetCellRect(Rows.Fixed - 1, Cols.Fixed - 1);
            e.Graphics.SetClip(Rectangle.FromLTRB(corner.Right, corner.Bottom, ClientSize.Width, ClientSize.Height));
            using (Pen pen = new Pen(Color.Red, 2))
            {
                e.Graphics.DrawRectangle(pen, cells.X + 1, cells.Y + 1, cells.Width - 3, cells.Height - 3);
            }
            e.Graphics.ResetClip();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }

        private decimal Limit(decimal value)
        {
            value = Math.Min(Maximum, Math.Max(Minimum, value));
            if (Step > 0)
                value = Math.Min(Maximum, Minimum + Math.Round((value - Minimum) / Step) * Step);
            return value;
        }
    }
}
