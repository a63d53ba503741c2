/*
 * Shows one ECMParameter's array data in an editable grid, with its name, description, units,
 * range and step, and keeps the grid and the parameter in step through the parameter's table and
 * compare events. Edits are flagged yellow on the parameter, raise DataChanged and, when
 * configured, an auto-sync request; each changed cell also goes to the undo queue, using the old
 * value taken when editing starts and posted only if the cell's value differs when the cell or
 * grid is left. Axis parameters found in Config supply the row and column headings and are
 * followed when their tables change. A 100 ms timer outlines the cell nearest the live values of
 * the axes' chartable parameters. InitializeControl must run once after InitializeComponent, and
 * Dispose detaches the handlers it attached.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using FENNORIO.Data;
using FENNORIO.Common;
using FENNORIO.Parameters;
using FENNORIO.Configuration;
using FENNORIO.FlexGrid;
using C1.Win.C1FlexGrid;

namespace FENNORIO.Calibration
{
    public partial class CalDataTableDisplay : CalControlBase
    {

        #region DataMembers
        /// <summary>
        /// Grid height in pixels used while LimitHeight is set; otherwise SetDataEditorSize makes
        /// the grid fill the height left in the parent.
        /// </summary>
        private const int LIMITED_DATA_EDITOR_SIZE = 225;
        /// <summary>
        /// Pending undo entry holding a cell's grid row, column and old value. StartEdit or
        /// ApplyFunction sets it, and SaveUndoValue consumes it and sets it back to null.
        /// </summary>
        private UndoQueueEventArgs _undoArgs;
        /// <summary>
        /// Background for cells whose user-modified flag is set. UserModifiedTableValueFlagsCleared
        /// paints the data cells white again.
        /// </summary>
        private readonly Color _userModifiedCellColor = Color.Yellow;

        /// <summary>
        /// Configurable axis parameters resolved by SetupAxisParameters. When one is null, that
        /// axis's headings come from the axis marks instead of a parameter table.
        /// </summary>
        private ECMParameter _xAxisParameter;
        private ECMParameter _yAxisParameter;

        private bool _limitHeight;
        /// <summary>
        /// When true, the clipboard link writes grid columns as text lines rather than grid rows.
        /// </summary>
        private bool _invertOnClipboardCopy;

        /// <summary>
        /// Raised by the chart link and forwarded from the axis edit dialogs while they are open.
        /// </summary>
        public event LinkEventHandler LinkClick;
        public event EventHandler DataChanged;

        /// <summary>
        /// Drives _liveCellTracking_Tick. The handler stops the timer while it works and starts it
        /// again at the end.
        /// </summary>
        private System.Windows.Forms.Timer _liveCellTracking;

        /// <summary>
        /// Chartable parameters whose names match the X and Y axis input quantities. The timer
        /// finds them once, and Dispose clears them.
        /// </summary>
        private ECMParameter xParam;
        private ECMParameter yParam;
        /// <summary>
        /// Set by the timer when the parameter has no Y or X axis, so the search for a matching
        /// parameter can end without one.
        /// </summary>
        private bool noYAxis = false;
        private bool noXAxis = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds only the designer layout. InitializeControl must then be called before the grid
        /// shows any data.
        /// </summary>
        public CalDataTableDisplay() : base()
        {
            InitializeComponent();
        }

        public CalDataTableDisplay(ECMParameter param, CalControlType type) : base(param, type)
        {
            InitializeComponent();
            InitializeControl(param, type);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The grid is bound to the parameter's table before the headings, size and compare colours
        /// are set, because those steps index the bound grid. CellChanged is attached only after
        /// that setup, so writes made during setup never reach it. Loading is true for the whole
        /// call.
        /// </summary>
        public void InitializeControl(ECMParameter param, CalControlType type)
        {
            Loading = true;

            ECMParam = param;
            ControlType = type;
            // Each handler attached here, and in SetupAxisParameters, is detached in Dispose; the
            // table handlers are attached again whenever the parameter's table is replaced.
            ECMParam.ComparedValueChanged += new EventHandler(ECMParam_ComparedValueChanged);
            ECMParam.ArrayData.ColumnChanged += new DataColumnChangeEventHandler(ArrayData_ColumnChanged);
            ECMParam.ArrayDataSourceChanged += new EventHandler(ECMParam_ArrayDataSourceChanged);
            ECMParam.ArrayData.AfterBatchUpdate += new EventHandler(ArrayData_AfterBatchUpdate);

            ECMParam.UserModifiedTableValueFlagsCleared += new EventHandler(UserModifiedTableValueFlagsCleared);

            // Kept for the range and step labels set further down.
            decimal minValue = param.MinValue;
            decimal maxValue = param.MaxValue;
            decimal step = param.Step;

            DataEditor.LeaveCell += new EventHandler(DataEditor_LeaveCell);
            DataEditor.Leave += new EventHandler(DataEditor_Leave);
            DataEditor.StartEdit += new RowColEventHandler(DataEditor_StartEdit);
            
            // setup DataEditor grid
            DataEditor.Minimum = param.MinValue;
            DataEditor.Maximum = param.MaxValue;
            DataEditor.Step = param.Step;
            // The parameter's Scale is used as the grid's number of decimal places.
            DataEditor.Precision = param.Scale;
            // The grid edits the parameter's table directly; ECMParam_ArrayDataSourceChanged
            // repeats this binding when the parameter gets a new table.
            DataEditor.DataSource = ECMParam.ArrayData;
            DataEditor.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            DataEditor.MouseEnterCell += new RowColEventHandler(DataEditor_MouseEnterCell);
            DataEditor.AfterResizeColumn += new RowColEventHandler(DataEditor_AfterResizeColumn);

            // Must run before the heading methods, which read the axis parameters found here.
            SetupAxisParameters();
            SetColumnHeaders();
            SetRowHeaders();
            SetDataEditorSize();
            CreateToolTip();
            
            // Colours the name label and sets its tooltip first, then colours every cell by its
            // compare status.
            HandleCompareCal();
            SetDataTableForCompare();

            lblParamName.Text = param.Name;
            lblDescription.Text = param.Description;
            lblUnitVAL.Text = param.Unit;
            // A minimum of 0 and a maximum of 100 give "(0 to 100)".
            lblRangeVAL.Text = "(" + minValue + " to " + maxValue + ")";
            lblStepVAL.Text = step.ToString();            
           
            DataEditor.CellChanged += new RowColEventHandler(DataEditor_CellChanged);
            // Paints the cells already flagged on the parameter, so edits flagged before this
            // control existed show at once.
            UpdateUserModifiedTableCells();
            
            // A Windows Forms timer, so its ticks run on the UI thread together with the grid.
            _liveCellTracking = new Timer();
            _liveCellTracking.Interval = 100;
            _liveCellTracking.Tick += new EventHandler(_liveCellTracking_Tick);
            _liveCellTracking.Start();

            Loading = false;
        }

        protected virtual void OnLinkClick(LinkEventArgs e)
        {
            // With no subscribers the event is null, so it is raised only when it has at least
            // one.
            if (LinkClick != null)
                LinkClick(e);
        }

        protected virtual void OnDataChanged(EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, e);
        }
        #endregion

        #region Public Properties
        public ECMParameter XAxisParameter
        {
            get { return _xAxisParameter; }
        }

        public ECMParameter YAxisParameter
        {
            get { return _yAxisParameter; }
        }

        /// <summary>
        /// The Y-axis edit dialog sets this, because that axis's values lie in one table row but
        /// run down the grid's rows.
        /// </summary>
        public bool InvertOnClipboardCopy
        {
            get { return _invertOnClipboardCopy; }
            set { _invertOnClipboardCopy = value; }
        }

        /// <summary>
        /// Write-only. Setting it resizes the grid at once.
        /// </summary>
        public bool LimitHeight
        {
            set 
            {
                _limitHeight = value;
                SetDataEditorSize();
            }
        }

        public VisualStyles VisualStyle
        {
            set
            {
                // Blue and every unlisted style map to Office2010Black; only Silver selects the
                // silver look.
                switch (value)
                {
                    case VisualStyles.Blue:
                        DataEditor.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
                        break;
                    case VisualStyles.Silver:
                        DataEditor.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Silver;
                        break;
                    default:
                        DataEditor.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
                        break;
                }
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// The stored value is written through the grid indexer, so TableRow and TableColumn are
        /// used as grid indices, with the fixed rows and column counted in.
        /// </summary>
        public override void Undo(CalUndo redoMe)
        {
            DataEditor[redoMe.TableRow, redoMe.TableColumn] = redoMe.Value;
            this.Refresh();
        }

        public void StopCurrentEdit(bool cancel)
        {
            DataEditor.StopCurrentEdit(cancel);
        }

        /// <summary>
        /// Takes the old value of every cell in the selection before DataEditor.ApplyFunction
        /// changes them. Each snapshot is then loaded into _undoArgs and passed to SaveUndoValue,
        /// which posts only the cells whose value changed. For example, a selection of 2 rows by 3
        /// columns gives six snapshots; a cell the expression leaves unchanged posts nothing. Every
        /// selected cell is cast to decimal, so it must hold a decimal value.
        /// </summary>
        public void ApplyFunction(string expr)
        {
            CellRange cr = DataEditor.Selection;
            if (cr.IsValid)
            {
                List<UndoQueueEventArgs> undoList = new List<UndoQueueEventArgs>();
                for (int r = cr.TopRow; r <= cr.BottomRow; r++)
                {
                    for (int c = cr.LeftCol; c <= cr.RightCol; c++)
                    {
                        undoList.Add(new UndoQueueEventArgs(this, (decimal)DataEditor[r, c], c, r));
                    }
                }
                DataEditor.ApplyFunction(expr);
                
                foreach (UndoQueueEventArgs undoEvents in undoList)
                {
                    _undoArgs = undoEvents;
                    SaveUndoValue();
                }
            }
        }

        /// <summary>
        /// Keeps the grid's height in line with the control whenever its client area is resized.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            SetDataEditorSize();
            base.OnClientSizeChanged(e);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Commits the pending undo entry when the edited cell or the grid loses focus;
        /// SaveUndoValue does nothing when no entry is pending.
        /// </summary>
        private void DataEditor_LeaveCell(object sender, EventArgs e)
        {
            SaveUndoValue();
        }

        private void DataEditor_Leave(object sender, EventArgs e)
        {
            SaveUndoValue();
        }

        /// <summary>
        /// Records the value before the edit, in grid coordinates, so SaveUndoValue can compare it
        /// with the value after the edit. The cell must hold a decimal.
        /// </summary>
        private void DataEditor_StartEdit(object sender, RowColEventArgs e)
        {
            _undoArgs = new UndoQueueEventArgs(this, (decimal)DataEditor[e.Row, e.Col], e.Col, e.Row);
        }

        /// <summary>
        /// A double-click on the column headings opens a modal editor for the X-axis parameter, and
        /// a double-click on the row headings opens one for the Y-axis parameter, but only when
        /// that axis parameter exists. LinkClick from the dialog is forwarded while it is open and
        /// detached after it closes. The headings are then rebuilt and their compare colours
        /// refreshed.
        /// </summary>
        private void DataEditor_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HitTestInfo hti = DataEditor.HitTest();
            if (hti.Type == HitTestTypeEnum.ColumnHeader && XAxisParameter != null)
            {
                using (CalDataTableForm calDataTableForm = new CalDataTableForm(XAxisParameter, "Edit X-Axis for " + ECMParam.Name))
                {
                    calDataTableForm.LinkClick += new LinkEventHandler(calDataTableForm_LinkClick);
                    calDataTableForm.ShowDialog();
                    calDataTableForm.LinkClick -= new LinkEventHandler(calDataTableForm_LinkClick);

                    SetColumnHeaders();

                    // Row 1 is the X heading row (Rows.Fixed - 1 with two fixed rows), which
                    // GetCellCompareStatus maps onto the X-axis parameter.
                    for (int col = DataEditor.Cols.Fixed; col < DataEditor.Cols.Count; col++)
                    {
                        SetSingleCellCompareValue(1, col);
                    }
                }
            }
            else if (hti.Type == HitTestTypeEnum.RowHeader && YAxisParameter != null)
            {
                using (CalDataTableForm calDataTableForm = new CalDataTableForm(YAxisParameter, "Edit Y-Axis for " + ECMParam.Name))
                {
                    calDataTableForm.InvertOnClipboardCopy = true;
                    calDataTableForm.LinkClick += new LinkEventHandler(calDataTableForm_LinkClick);
                    calDataTableForm.ShowDialog();
                    calDataTableForm.LinkClick -= new LinkEventHandler(calDataTableForm_LinkClick);

                    SetRowHeaders();

                    // Column 0 holds the Y headings, which GetCellCompareStatus maps onto the
                    // Y-axis parameter.
                    for (int row = DataEditor.Rows.Fixed; row < DataEditor.Rows.Count; row++)
                    {
                        SetSingleCellCompareValue(row, 0);
                    }
                }
            }
        }

        private void DataEditor_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            SetDataEditorSize();
        }

        private void calDataTableForm_LinkClick(LinkEventArgs args)
        {
            OnLinkClick(args);
        }

        /// <summary>
        /// Paints every data cell white: starting at row 2 and column 1 skips the two fixed heading
        /// rows and the heading column. An exception raised while painting is rethrown unless the
        /// control has been disposed meanwhile, in which case it is dropped.
        /// </summary>
        private void UserModifiedTableValueFlagsCleared(object sender, EventArgs e)
        {
            if (!disposed)
            {
                try
                {
                    for (int row = 2; row < DataEditor.Rows.Count; row++)
                    {
                        for (int col = 1; col < DataEditor.Cols.Count; col++)
                        {
                            CellRange cr = DataEditor.GetCellRange(row, col);
                            if (cr.IsValid)
                            {
                                cr.StyleNew.BackColor = Color.White;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    if (!disposed)
                        throw;
                }
            }
        }

        /// <summary>
        /// Only editable cells count, and nothing is flagged while the parameter suppresses the
        /// event during its own writes. The flag is set in data coordinates, the grid's two fixed
        /// rows and one fixed column taken off, as the flags are read back.
        /// </summary>
        private void DataEditor_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col >= 0 && !DataEditor.IsCellFixed(e.Row, e.Col) && !ECMParam.SuppressUserModifiedCellChangedEvent)
            {
                ECMParam.SetUserModifiedTableValueFlag(e.Row - 2, e.Col - 1);
                CellRange cr = DataEditor.GetCellRange(e.Row, e.Col);
                if (cr.IsValid)
                {
                    cr.StyleNew.BackColor = _userModifiedCellColor;
                }

                // Raises DataChanged for this parameter and, when auto-sync is on, an auto-sync
                // request as well.
                SendAutoSync();
            }
        }

        /// <summary>
        /// Shared by both link labels: blue with the default cursor when idle, red with a hand
        /// cursor on hover, purple while pressed, and red again on release.
        /// </summary>
        private void lblLink_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Hand;
            ((Label)sender).ForeColor = Color.Red;
        }

        private void lblLink_MouseDown(object sender, MouseEventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Hand;
            ((Label)sender).ForeColor = Color.Purple;
        }

        private void lblLink_MouseUp(object sender, MouseEventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Hand;
            ((Label)sender).ForeColor = Color.Red;
        }

        private void lblLink_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).Cursor = Cursors.Default;
            ((Label)sender).ForeColor = Color.Blue;
        }

        private void lblChartLink_Click(object sender, EventArgs e)
        {
            // Hands this control's parameter to LinkClick subscribers.
            LinkEventArgs linkEventArgs = new LinkEventArgs(ECMParam);
            OnLinkClick(linkEventArgs);
        }

        /// <summary>
        /// Copies the whole grid, fixed heading rows and column included, as tab-separated text.
        /// Normally there is one line per grid row; when inverted there is one line per grid
        /// column. A grid of 3 rows by 2 columns gives 3 lines of 2 fields, or 2 lines of 3 fields
        /// when inverted. Newlines in cells, such as the one in the Y heading label, become spaces
        /// so that each cell stays on one line.
        /// </summary>
        private void lblClipboardLink_Click(object sender, EventArgs e)
        {            
            StringBuilder clipboardData = new StringBuilder();            

            if(InvertOnClipboardCopy)
            {
                for (int col = 0; col < DataEditor.Cols.Count; col++)
                {
                    for (int row = 0; row < DataEditor.Rows.Count; row++)
                    {
                        // The tab goes before every field but the first, so lines carry no leading
                        // or trailing tab.
                        if (row > 0)
                            clipboardData.Append('\t');
                        clipboardData.Append(DataEditor[row, col].ToString().Replace("\n", " "));
                    }
                    clipboardData.AppendLine();
                }
            }
            else
            {
                for (int row = 0; row < DataEditor.Rows.Count; row++)
                {
                    for (int col = 0; col < DataEditor.Cols.Count; col++)
                    {
                        if (col > 0)
                            clipboardData.Append('\t');
                        clipboardData.Append(DataEditor[row, col].ToString().Replace("\n", " "));
                    }
                    clipboardData.AppendLine();
                }
            }

            Clipboard.SetText(clipboardData.ToString());
        }

        /// <summary>
        /// Shared by the parameter and by both axis parameters. Any compare change recolours the
        /// name label, resets its tooltip and recolours every cell.
        /// </summary>
        private void ECMParam_ComparedValueChanged(object sender, EventArgs e)
        {
            if (!disposed)
            {
                HandleCompareCal();
                SetDataTableForCompare();
            }
        }

        /// <summary>
        /// Finds the grid row of a changed DataRow by searching the table's rows in order, adding
        /// the two fixed rows; table row 3 gives grid row 5. When the row is not found, grid row 2
        /// is returned.
        /// </summary>
        private int RowIndex(DataColumnChangeEventArgs e)
        {            
            int rowIndex = 2;
            for (int r = 2; r < DataEditor.Rows.Count; r++)
            {
                if (ECMParam.ArrayData.Rows[r - 2] == e.Row)
                {
                    rowIndex = r;
                    break;
                }
            }
            return rowIndex;
        }

        private int RowColumn(DataColumnChangeEventArgs e)
        {
          // Adds one for the fixed heading column, so column ordinal 0 maps to grid column 1.
          return e.Column.Ordinal + 1;
        }
        
        private void SetSingleCellCompareValue(DataColumnChangeEventArgs e)
        {
            SetSingleCellCompareValue(RowIndex(e), RowColumn(e));
        }

        /// <summary>
        /// A single value changed: recolours the name label and only that cell, not the whole grid.
        /// </summary>
        private void ArrayData_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            HandleCompareCal();
            SetSingleCellCompareValue(e);
        }

        /// <summary>
        /// Rebinding the grid writes every cell. CellChanged is detached around the rebind so the
        /// new data is not flagged as user edits. The new table's events are then subscribed, and
        /// the headings and compare colours, which the rebind drops, are set again.
        /// </summary>
        private void ECMParam_ArrayDataSourceChanged(object sender, EventArgs e)
        {
            DataEditor.CellChanged -= new RowColEventHandler(DataEditor_CellChanged);
            DataEditor.DataSource = ECMParam.ArrayData;
            DataEditor.CellChanged += new RowColEventHandler(DataEditor_CellChanged);
            ECMParam.ArrayData.ColumnChanged += new DataColumnChangeEventHandler(ArrayData_ColumnChanged);
            ECMParam.ArrayData.AfterBatchUpdate += new EventHandler(ArrayData_AfterBatchUpdate);
            SetColumnHeaders();
            SetRowHeaders();
            SetDataTableForCompare();
        }

        /// <summary>
        /// A batch update recolours the whole grid once, instead of cell by cell.
        /// </summary>
        private void ArrayData_AfterBatchUpdate(object sender, EventArgs e)
        {
            SetDataTableForCompare();
        }

        private void DataEditor_MouseEnterCell(object sender, RowColEventArgs e)
        {
            SetDataEditorToolTipText();
        }

        /// <summary>
        /// The axis parameter can outlive this control, so headings are rebuilt only while the
        /// control is not disposed.
        /// </summary>
        private void xAxisParameter_ArrayData_AfterBatchUpdate(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                SetColumnHeaders();
            }
        }

        private void yAxisParameter_ArrayData_AfterBatchUpdate(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                SetRowHeaders();
            }
        }

        /// <summary>
        /// An axis parameter given a new table (an opened calibration) is followed to that table.
        /// </summary>
        private void xAxisParameter_ArrayDataSourceChanged(object sender, EventArgs e)
        {
            _xAxisParameter.ArrayData.AfterBatchUpdate += new EventHandler(xAxisParameter_ArrayData_AfterBatchUpdate);
            // Called directly so the headings show the new table's values at once.
            xAxisParameter_ArrayData_AfterBatchUpdate(sender, e);
        }

        private void yAxisParameter_ArrayDataSourceChanged(object sender, EventArgs e)
        {
            _yAxisParameter.ArrayData.AfterBatchUpdate += new EventHandler(yAxisParameter_ArrayData_AfterBatchUpdate);
            yAxisParameter_ArrayData_AfterBatchUpdate(sender, e);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Looks up each axis in Config. Each axis parameter found is watched for batch updates
        /// (which rebuild its headings), for table replacement (which follows the new table), and
        /// for compare changes (which recolour the whole grid).
        /// </summary>
        private void SetupAxisParameters()
        {
            _xAxisParameter = Config.Instance.GetConfigurableAxisParameter(ECMParam.XAxis);
            if (_xAxisParameter != null)
            {
                _xAxisParameter.ArrayData.AfterBatchUpdate += new EventHandler(xAxisParameter_ArrayData_AfterBatchUpdate);
                _xAxisParameter.ArrayDataSourceChanged += new EventHandler(xAxisParameter_ArrayDataSourceChanged);
                _xAxisParameter.ComparedValueChanged += new EventHandler(ECMParam_ComparedValueChanged);
            }

            _yAxisParameter = Config.Instance.GetConfigurableAxisParameter(ECMParam.YAxis);
            if (_yAxisParameter != null)
            {
                _yAxisParameter.ArrayData.AfterBatchUpdate += new EventHandler(yAxisParameter_ArrayData_AfterBatchUpdate);
                _yAxisParameter.ArrayDataSourceChanged += new EventHandler(yAxisParameter_ArrayDataSourceChanged);
                _yAxisParameter.ComparedValueChanged += new EventHandler(ECMParam_ComparedValueChanged);
            }
        }

        /// <summary>
        /// A parameter with one axis and no X axis gets a single data column, 200 pixels wide,
        /// headed by the parameter's unit, with the Y axis input quantity as the label. Otherwise
        /// the label is the X input quantity after its last dot, followed by the unit in brackets,
        /// so "Engine.Speed" with unit "rpm" gives "Speed [rpm]"; a dot at index 0 is left in
        /// place. The headings come from the first row of the X-axis parameter's table when that
        /// parameter exists, and otherwise from the axis's mark labels.
        /// </summary>
        private void SetColumnHeaders()
        {
            if (ECMParam.AxisCollection.Count == 1 && ECMParam.XAxis == null)
            {
                DataEditor.ColumnLabel = ECMParam.YAxis.InputQuantity;
                string[] unitLabels = new string[]{ECMParam.Unit};
                DataEditor.Cols[1].Width = 200;
                DataEditor.SetColumnLabels(unitLabels);
            }
            else
            {
                // take care of the x-axis
                ECMParameterAxis ecmParameterAxis = ECMParam.XAxis;
                
                string columnLabel = ecmParameterAxis.InputQuantity;
                int i = columnLabel.LastIndexOf(".");
                if (i > 0)
                    columnLabel = columnLabel.Substring(i + 1);
                columnLabel += " [" + ecmParameterAxis.Unit + "]";
                DataEditor.ColumnLabel = columnLabel;
                
                if (_xAxisParameter != null)
                {
                    string[] columnLabels = new string[_xAxisParameter.ArrayData.Columns.Count];
                    for (int c = 0; c < columnLabels.Length; c++)
                    {
                        decimal result = (decimal)_xAxisParameter.ArrayData.Rows[0][c];
                        // Rounded to the axis parameter's Scale, so 1.2345 with Scale 2 shows as
                        // "1.23".
                        columnLabels[c] = decimal.Round(result, _xAxisParameter.Scale).ToString();
                    }
                    DataEditor.SetColumnLabels(columnLabels);
                }
                else if (ecmParameterAxis != null)
                {
                    string[] columnLabels = new string[ecmParameterAxis.AxisMarks.Length];
                    for (int c = 0; c < columnLabels.Length; c++)
                    {
                        columnLabels[c] = ecmParameterAxis.GetAxisLabel(c);
                    }
                    DataEditor.SetColumnLabels(columnLabels);
                }
            }
        }

        /// <summary>
        /// A parameter with one axis and no Y axis gets one row, headed by the parameter's unit,
        /// with a blank label. Otherwise the Y label is built only when an X axis also exists: the
        /// input quantity after its last dot, with the unit in brackets on a second line. The row
        /// headings come from the first row of the Y-axis parameter's table, or otherwise from the
        /// axis's mark labels.
        /// </summary>
        private void SetRowHeaders()
        {
            string columnLabel = string.Empty;
            string[] rowLabels;

            if (ECMParam.AxisCollection.Count == 1 && ECMParam.YAxis == null)
            {
                columnLabel = " ";
                rowLabels = new string[]{ECMParam.Unit};
            }
            else
            {
                // take care of the y-axis
                ECMParameterAxis ecmParameterAxis = ECMParam.YAxis;

                if (ECMParam.XAxis != null)
                {
                    columnLabel = ecmParameterAxis.InputQuantity;
                    int i = columnLabel.LastIndexOf(".");
                    if (i > 0)
                        columnLabel = columnLabel.Substring(i + 1);
                    columnLabel += "\n[" + ecmParameterAxis.Unit + "]";
                }

                if (_yAxisParameter != null)
                {
                    rowLabels = new string[_yAxisParameter.ArrayData.Columns.Count];
                    for (int c = 0; c < rowLabels.Length; c++)
                    {
                        decimal result = (decimal)_yAxisParameter.ArrayData.Rows[0][c];
                        rowLabels[c] = decimal.Round(result, _yAxisParameter.Scale).ToString();
                    }
                }
                else
                {
                    rowLabels = new string[ecmParameterAxis.AxisMarks.Length];
                    for (int r = 0; r < rowLabels.Length; r++)
                    {
                        rowLabels[r] = ecmParameterAxis.GetAxisLabel(r);
                    }
                }
            }
            // Label and headings are always set together, even when the label is left empty.
            DataEditor.SetYLabel(columnLabel);
            DataEditor.SetRowLabels(rowLabels);
        }

        /// <summary>
        /// Unless the height is limited, the grid height is the parent's height (or the control's
        /// own height when it has no parent), minus the margins, the padding, the space below the
        /// grid and the grid's top offset. For example, a height of 400, margins of 3 and 3, no
        /// padding, 15 pixels below and a top of 68 give 400 - 6 - 15 - 68 = 311. The width is
        /// always the control's width.
        /// </summary>
        private void SetDataEditorSize()
        {            
            int dataEditorHeight = LIMITED_DATA_EDITOR_SIZE;
            
            if (!_limitHeight)
            {
                int h = Parent != null ? Parent.Height : Height;
                dataEditorHeight = h
                    - Margin.Top
                    - Margin.Bottom
                    - Padding.Top
                    - Padding.Bottom
                    - (Height - DataEditor.Bottom)
                    - DataEditor.Top;
            }
            DataEditor.AdjustSize(new Size(Width, dataEditorHeight));
        }

        /// <summary>
        /// Posts the pending entry only when the cell's value now differs from the snapshot, then
        /// clears it, so a second leave event posts nothing. An edit from 5 back to 5 posts
        /// nothing.
        /// </summary>
        private void SaveUndoValue()
        {
            if (_undoArgs != null)
            {
                decimal newValue = (decimal)DataEditor[_undoArgs.Row, _undoArgs.Column];
                if (newValue != _undoArgs.PreviousValue)
                    OnUndoQueueChanged(_undoArgs);
                
                _undoArgs = null;
            }                        
        }

        /// <summary>
        /// The flag array is indexed [column, row] in table coordinates. Adding 2 rows and 1 column
        /// converts a flag into its grid cell.
        /// </summary>
        private void UpdateUserModifiedTableCells()
        {
            if (ECMParam != null && ECMParam.ArrayData != null && ECMParam.UserModifiedTableFlagValues != null)
            {
                for (int col = 0; col < ECMParam.ArrayData.Columns.Count; col++)
                {
                    for (int row = 0; row < ECMParam.ArrayData.Rows.Count; row++)
                    {
                        if (ECMParam.UserModifiedTableFlagValues[col, row])
                        {
                            CellRange cr = DataEditor.GetCellRange(row + 2, col + 1);
                            if (cr.IsValid)
                            {
                                cr.StyleNew.BackColor = _userModifiedCellColor;
                            }
                        }
                    }
                }
            }
        }

        private void SendAutoSync()
        {
            LinkEventArgs linkEventArgs = new LinkEventArgs(ECMParam);
            OnDataChanged(linkEventArgs);
            //check configuration-- if autosync enabled, sync ecm cells
            if (Config.Instance.AutoSync)
                OnSendAutoSyncRequest(linkEventArgs);
        }
        
        /// <summary>
        /// The name label's tooltip appears at once, stays up for 30 seconds, and shows even when
        /// the form is not active.
        /// </summary>
        private void CreateToolTip()
        {            
            ToolTip = new ToolTip();
            ToolTip.AutoPopDelay = 30000;
            ToolTip.InitialDelay = 0;
            ToolTip.ReshowDelay = 0;
            ToolTip.ShowAlways = true;
            
            SetToolTipText();
        }
        
        private void SetToolTipText()
        {
            try
            {
                if (ToolTip != null)
                {
                    string valueText = "";
                    // Different and Same both report the count of differing values. Statuses not
                    // listed leave the text empty after "Compared value: ".
                    switch (ECMParam.CompareStatus)
                    {
                        case CalCompareStatus.NotSpecified:
                            valueText = "Compare CAL not specified.";
                            break;
                        case CalCompareStatus.Missing:
                            valueText = "Parameter is missing.";
                            break;
                        case CalCompareStatus.Different:                            
                        case CalCompareStatus.Same:
                            valueText = ECMParam.ArrayDifferenceCount + " Different Values";
                            break;
                    }
                    ToolTip.SetToolTip(lblParamName, "Compared value: " + valueText);
                }
            }
            catch (Exception ex)
            {
                // Any error while building the tooltip is reported in a warning box rather than
                // passed on to the caller.
                MessageBox.Show("Error initiating Compare ToolTip for parameter: " + ECMParam.Name + "\nDetails Below:\n\n" + ex.Message + "\n\n" + ex.StackTrace, "ToolTip Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// When called from a thread other than the one that owns the label, it runs itself on that
        /// thread through Invoke, which waits for it, and returns.
        /// </summary>
        private void HandleCompareCal()
        {
            if (lblParamName.InvokeRequired)
            {
                lblParamName.Invoke(new MethodInvoker(HandleCompareCal));
                return;
            }

            Color fg = GetStatusColor(ECMParam.CompareStatus);
            lblParamName.ForeColor = fg;
            SetToolTipText();
        }
        
        /// <summary>
        /// Visits fixed cells too, so the heading cells get their axis parameters' compare colours.
        /// </summary>
        private void SetDataTableForCompare()
        {
            if (!disposed)
            {
                for (int row = 0; row < DataEditor.Rows.Count; row++)
                {
                    for (int col = 0; col < DataEditor.Cols.Count; col++)
                    {
                        SetSingleCellCompareValue(row, col);
                    }
                }
            }
        }

        private void SetSingleCellCompareValue(int row, int column)
        {
            CellRange cr = DataEditor.GetCellRange(row, column);
            if (cr.IsValid)
            {                
                CalCompareStatus status = GetCellCompareStatus(row, column);

                // A NotSpecified status leaves the cell's fore colour as it was.
                if (status != CalCompareStatus.NotSpecified)
                {
                    cr.StyleNew.ForeColor = GetStatusColor(status);
                }
            }
        }

        /// <summary>
        /// The tooltip is switched off first and turned back on only over data cells (column above
        /// 0, row above 1), so heading cells show no tooltip. The parameter is asked for the
        /// compare value in table coordinates, and that value is shown rounded to the grid's
        /// precision; 12.3456 at precision 2 shows as "12.35".
        /// </summary>
        private void SetDataEditorToolTipText()
        {
            DataEditor.ToolTip.Active = false;
            int column = DataEditor.MouseCol;
            int row = DataEditor.MouseRow;

            if (column > 0 && row > 1)
            {
                decimal currentCellValue = 0m;                
                decimal compareCellValue = 0m;
                string valueText = "";

                CalCompareStatus cellStatus = ECMParam.GetArrayItemCompareStatus(row - 2, column - 1, ref currentCellValue, ref compareCellValue);

                switch (cellStatus)
                {
                    case CalCompareStatus.Missing:
                        valueText = "Parameter is missing.";
                        break;
                    case CalCompareStatus.NotSpecified:
                        valueText = "Compare CAL not specified.";
                        break;
                    case CalCompareStatus.Different:
                    case CalCompareStatus.Same:
                        valueText = Math.Round(compareCellValue,DataEditor.Precision).ToString();
                        break;
                }
                
                DataEditor.ToolTip.SetToolTip(DataEditor, "Compared value: " + valueText);
                DataEditor.ToolTip.Active = true;
            }
        }

        /// <summary>
        /// Fixed cells map to axis parameters. Row Fixed - 1 is the X heading, compared as item (0,
        /// column - fixed columns). Column 0 is the Y heading, compared as item (0, row - fixed
        /// rows). Any other fixed cell reports NotSpecified.
        /// </summary>
        private CalCompareStatus GetCellCompareStatus(int row, int column)
        {
            CalCompareStatus status = CalCompareStatus.NotSpecified;

            int fixedRows = DataEditor.Rows.Fixed;
            int fixedColumns = DataEditor.Cols.Fixed;
            decimal currentValue = 0m;
            decimal compareValue = 0m;

            if (row >= fixedRows && column >= fixedColumns)
            {
                status = ECMParam.GetArrayItemCompareStatus(row - fixedRows, column - fixedColumns, ref currentValue, ref compareValue);
            }
            else if (XAxisParameter != null && row == fixedRows - 1 && column >= fixedColumns)
            {
                status = XAxisParameter.GetArrayItemCompareStatus(0, column - fixedColumns, ref currentValue, ref compareValue);
            }
            else if (YAxisParameter != null && row >= fixedRows && column == 0)
            {
                status = YAxisParameter.GetArrayItemCompareStatus(0, row - fixedRows, ref currentValue, ref compareValue);
            }

            return status;
        }

        /// <summary>
        /// Stops the timer, does its work, and starts it again. First it finds the chartable
        /// parameters whose names match the axis input quantities, ignoring case. Then, for each
        /// axis with a match, it picks the last heading at or below the live value and moves one
        /// step further when the value is past the midpoint to the next heading. Last, it outlines
        /// that cell.
        /// </summary>
        private void _liveCellTracking_Tick(object sender, EventArgs e)
        {
            _liveCellTracking.Stop();

            if (ECMParam != null)
            {                

                foreach (ECMParameter param in Config.Instance.ChartableParamsCollection.Values)
                {
                    // Once each axis is either matched or known to be absent, the loop ends. These
                    // results are kept until Dispose, so later ticks end the search at once.
                    if ((xParam != null || noXAxis) && (yParam != null || noYAxis))
                    {
                        break;
                    }
                    if (ECMParam.XAxis != null)
                    {
                        if (ECMParam.XAxis.InputQuantity.ToLower() == param.Name.ToLower())
                        {
                            xParam = param;
                        }
                    }
                    else
                    {
                        noXAxis = true;
                    }

                    if (ECMParam.YAxis != null)
                    {
                        if (ECMParam.YAxis.InputQuantity.ToLower() == param.Name.ToLower())
                        {
                            yParam = param;
                        }
                    }
                    else
                    {
                        noYAxis = true;
                    }
                }

                int c;
                int r;

                double currValue = 0.0d;
                
                int cCell = 0;
                int rCell = 0;
                // Headings 1000, 2000, 3000 and 4000 in columns 1 to 4 with a live value of 2600
                // give column 2 first; the gap is 1000, the midpoint 2500, and 2600 > 2500 moves
                // it to column 3.
                if (xParam != null)
                {
                    currValue = (double)xParam.Value;
                    for (c = 1; c < DataEditor.Cols.Count; c++)
                    {
                        double march;
                        // Row 1 is the X heading row; headings that do not parse as numbers, such
                        // as text axis marks, are skipped.
                        if (double.TryParse(DataEditor.Cols[c][1].ToString(), out march))
                        {
                            if (currValue >= march)
                                cCell = c;
                        }             
                    }
                    
                    // Rounding up is checked only when column cCell + 2 exists.
                    if (DataEditor.Cols.Count > cCell + 2)
                    {
                        double gap = 0;
                        double nextMarch = 0;
                        double currMarch = 0;

                        if (double.TryParse(DataEditor.Cols[cCell + 1][1].ToString(), out nextMarch) && double.TryParse(DataEditor.Cols[cCell][1].ToString(), out currMarch))
                        {
                            gap = nextMarch - currMarch;

                            if (currValue > (currMarch + (gap / 2.0d)))
                            {
                                cCell += 1;
                            }
                        }
                    }
                }

                // Row headings 10, 20 and 30 in rows 2 to 4 with a live value of 14 give row 2,
                // since 14 is below the 15 midpoint; a value of 16 gives row 3.
                if (yParam != null)
                {

                    currValue = (double)yParam.Value;
                    for (r = 2; r < DataEditor.Rows.Count; r++)
                    {
                        double march;
                        if (double.TryParse(DataEditor.Cols[0][r].ToString(), out march))
                        {
                            if (currValue >= march)
                                rCell = r;
                        }
                    }

                    // Rounding down the rows is checked only when row rCell + 1 exists.
                    if (DataEditor.Rows.Count > rCell + 1)
                    {
                        double gap = 0;
                        double nextMarch = 0;
                        double currMarch = 0;

                        if (double.TryParse(DataEditor.Cols[0][rCell+1].ToString(), out nextMarch) && double.TryParse(DataEditor.Cols[0][rCell].ToString(), out currMarch))
                        {
                            gap = nextMarch - currMarch;

                            if (currValue > (currMarch + (gap / 2.0d)))
                            {
                                rCell += 1;
                            }
                            
                        }
                    }
                }
                

                // A coordinate stays 0 when its axis has no live parameter, or when no heading is
                // at or below the value.
                DataEditor.OutLineCells(rCell, cCell);
            }            
            _liveCellTracking.Start();
        }
        #endregion
        
        #region Clean Up Any Resources Being Used
        /// <summary>
        /// Detaches the handlers attached in InitializeControl and SetupAxisParameters, then resets
        /// the cached chartable parameters and disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataEditor.CellChanged -= new RowColEventHandler(DataEditor_CellChanged);
                if (ECMParam != null)
                {
                    if (ECMParam.ArrayData != null)
                    {
                        ECMParam.ArrayData.AfterBatchUpdate -= new EventHandler(ArrayData_AfterBatchUpdate);
                        ECMParam.ArrayData.ColumnChanged -= new DataColumnChangeEventHandler(ArrayData_ColumnChanged);
                    }
                    ECMParam.ArrayDataSourceChanged -= new EventHandler(ECMParam_ArrayDataSourceChanged);
                    ECMParam.ComparedValueChanged -= new EventHandler(ECMParam_ComparedValueChanged);
                    ECMParam.UserModifiedTableValueFlagsCleared -= new EventHandler(UserModifiedTableValueFlagsCleared);
                }
                if (_xAxisParameter != null)
                {
                    _xAxisParameter.ArrayData.AfterBatchUpdate -= new EventHandler(xAxisParameter_ArrayData_AfterBatchUpdate);
                    _xAxisParameter.ArrayDataSourceChanged -= new EventHandler(xAxisParameter_ArrayDataSourceChanged);
                    _xAxisParameter.ComparedValueChanged -= new EventHandler(ECMParam_ComparedValueChanged);
                }
                if (_yAxisParameter != null)
                {
                    _yAxisParameter.ArrayData.AfterBatchUpdate -= new EventHandler(yAxisParameter_ArrayData_AfterBatchUpdate);
                    _yAxisParameter.ArrayDataSourceChanged -= new EventHandler(yAxisParameter_ArrayDataSourceChanged);
                    _yAxisParameter.ComparedValueChanged -= new EventHandler(ECMParam_ComparedValueChanged);
                }
                if (components != null)
                {
                    components.Dispose();
                }
                if (_liveCellTracking != null)
                {
                    xParam = null;
                    yParam = null;
                    noYAxis = false;
                    noXAxis = false;
                    _liveCellTracking.Tick -= new EventHandler(_liveCellTracking_Tick);
                    _liveCellTracking.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion            

        private void DataEditor_Click(object sender, EventArgs e)
        {

        }
    }
}
