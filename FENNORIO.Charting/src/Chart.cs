/*
 * Hosts a C1Chart that plots one or more Y series against a shared X column of a DataTable, with a
 * ChartHeader above it. It is built from either logged parameter values or live parameters. Each
 * constructor titles the axes from the parameters' units, then adds one series per Y parameter;
 * series whose unit matches the Y2 title go to the second axis group. Markers are ValueLabels on
 * the X axis that hold X values but are exchanged with callers as row indices. Keyboard, mouse and
 * drag changes go through CreateMarker, MoveMarker, DeleteMarker and SetFocusedMarker, which raise
 * MarkersChanged when asked to. Changes arriving through UpdateMarkers, Markers and ScrollPosition
 * raise no events back, and a static flag shared by all instances decides whether series are
 * rescaled onto one common axis range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Chart;
using static FENNORIO.Logging.LogSettings;
using FENNORIO.Parameters;


namespace FENNORIO.Charting
{
    /// <summary>
    /// The constructor picks the mode: the first sets only the logged-value fields and the second
    /// only the live-parameter fields, leaving the other pair null.
    /// </summary>
    public class Chart : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised with no arguments after the axis-mode menu item toggles chartOnOneAxis. The flag
        /// is read only in CreateSeries, which runs from the constructors, so it takes effect on
        /// charts constructed afterwards.
        /// </summary>
        public event UpdateChartsHandler updateCharts;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel chartTLP;
        private C1.Win.C1Chart.C1Chart c1Chart;
        private ChartHeader chartHeader;
        /// <summary>
        /// Set only by the logged-values constructor and null on a chart built from live
        /// parameters.
        /// </summary>
        private ECMParameterValues _xAxisParameterValues;
        private List<ECMParameterValues> _yAxisParametersValues;

        /// <summary>
        /// Set only by the live constructor; when null, live series use the "Time" column for X.
        /// </summary>
        private ECMParameter _xAxisParameter = null;
        private List<ECMParameter> _yAxisParameters;

        /// <summary>
        /// Rows are data points in index order, so a marker's data index is a row index into this
        /// table; the constructors bind it as the chart's DataSource.
        /// </summary>
        private DataTable _table;
        /// <summary>
        /// The marker drawn red and moved by the arrow keys; it may be null, and keyboard commands
        /// other than Space and Shift+? act only while it is set.
        /// </summary>
        private C1.Win.C1Chart.ValueLabel _focusedMarker = null;
        /// <summary>
        /// Backing delegate for MarkersChanged; every place that raises it checks it for null
        /// first.
        /// </summary>
        private event MarkerEventHandler _markersChanged = null;
        /// <summary>
        /// Backing delegate for ScrollChanged, raised from the LayoutLabels handler while the X
        /// scroll bar is visible.
        /// </summary>
        private event ChartScrollEventHandler _scrollChanged = null;

        /// <summary>
        /// Right-click menu holding a single item that toggles chartOnOneAxis.
        /// </summary>
        private ContextMenu changeGraphMenu;
        private MenuItem changeGraphMenu_SwitchModes;
        /// <summary>
        /// Static, so one toggle changes the mode for every Chart in the process; when true,
        /// CreateSeries rescales series onto their group's current Y range.
        /// </summary>
        private static bool chartOnOneAxis = false;

        //Logged variable constructors
        public Chart(ECMParameterValues xAxisParameterValue, List<ECMParameterValues> yAxisParameterValues, DataTable data)
        {
            //Initialise the chart component classes
            InitializeComponent();

            //set chart values
            _xAxisParameterValues = xAxisParameterValue;
            _yAxisParametersValues = yAxisParameterValues;
            _table = data;

            //Set up chart axies
            this.c1Chart.DataSource = _table;
            // When the X parameter has no unit, the X title is left as loaded from the designer
            // resources.
            if (xAxisParameterValue.paramUnit != null)
                this.c1Chart.ChartArea.AxisX.Text = xAxisParameterValue.paramUnit;

            // The first Y parameter's unit titles the primary axis, so the list must not be empty.
            this.c1Chart.ChartArea.AxisY.Text = (yAxisParameterValues[0]).paramUnit;

            // The first unit that differs from it titles Y2, and later units get no axis title.
            // Example: units V, V, A, °C give Y = V and Y2 = A, and the °C series is drawn against
            // Y because CreateSeries only sends the Y2 unit to Group1.
            for (int i = 1; i < yAxisParameterValues.Count; ++i)
            {
                if (yAxisParameterValues[i].paramUnit != this.c1Chart.ChartArea.AxisY.Text)
                {
                    this.c1Chart.ChartArea.AxisY2.Text = yAxisParameterValues[i].paramUnit;
                    break;
                }
            }

            //Load chart serie(s)
            this.c1Chart.ChartGroups.Group0.ChartData.SeriesList.Clear();
            // Both groups are emptied so that only the series added below are drawn.
            this.c1Chart.ChartGroups.Group1.ChartData.SeriesList.Clear();
            // Titles must be set before this loop, because CreateSeries picks each series' group
            // by comparing its unit with the Y2 title.
            foreach (ECMParameterValues yAxisParameterValue in YAxisParametersValues)
            {
                CreateSeries(yAxisParameterValue);
            }

            //Load static chart headers
            this.chartHeader.SetStaticChartHeaders(xAxisParameterValue, yAxisParameterValues, _table);
        }

        //Live variable constructors
        public Chart(ECMParameter xAxisParameter, List<ECMParameter> yAxisParameters, DataTable data)
        {
            //Initialise the chart component classes
            InitializeComponent();

            //set chart values
            _xAxisParameter = xAxisParameter;
            _yAxisParameters = yAxisParameters;
            _table = data;

            //Set up chart axies
            this.c1Chart.DataSource = _table;
            // Unlike the logged constructor, this one accepts a null X parameter; series then use
            // the "Time" column.
            if (xAxisParameter != null)
                this.c1Chart.ChartArea.AxisX.Text = xAxisParameter.Unit;
            // Same axis titling as the logged constructor, using Unit instead of paramUnit.
            this.c1Chart.ChartArea.AxisY.Text =  (yAxisParameters[0]).Unit;
            for (int i = 1; i < yAxisParameters.Count; ++i)
            {
                if (yAxisParameters[i].Unit != this.c1Chart.ChartArea.AxisY.Text)
                {
                    this.c1Chart.ChartArea.AxisY2.Text = yAxisParameters[i].Unit;
                    break;
                }
            }

            //Load chart serie(s)
            this.c1Chart.ChartGroups.Group0.ChartData.SeriesList.Clear();
            this.c1Chart.ChartGroups.Group1.ChartData.SeriesList.Clear();
            // Same ordering need as above: group selection in CreateSeries reads the Y2 title set
            // just before.
            foreach (ECMParameter yAxisParameter in YAxisParameters)
            {
                CreateSeries(yAxisParameter);         
            }

            //Load static chart headers
            this.chartHeader.SetStaticChartHeaders(xAxisParameter, yAxisParameters, _table);
        }

        /// <summary>
        /// Raised with Added, Moved, Deleted or ActiveChanged only when a marker change starts from
        /// this chart's own keyboard, mouse or drag input.
        /// </summary>
        public event MarkerEventHandler MarkersChanged
        {
            add
            {
                this._markersChanged += value;
            }
            remove
            {
                this._markersChanged -= value;
            }
        }

        /// <summary>
        /// Carries the X scroll bar value from each label layout, which a listener can copy to
        /// other charts through ScrollPosition.
        /// </summary>
        public event ChartScrollEventHandler ScrollChanged
        {
            add
            {
                this._scrollChanged += value;
            }
            remove
            {
                this._scrollChanged -= value;
            }
        }

        /// <summary>
        /// Getters for whichever parameter set the constructor received; the other pair returns
        /// null.
        /// </summary>
        public ECMParameterValues XAxisParameterValues
        {
            get
            {
                return this._xAxisParameterValues;
            }
        }
        public List<ECMParameterValues> YAxisParametersValues
        {
            get
            {
                return this._yAxisParametersValues;
            }
        }

        public ECMParameter XAxisParameter
        {
            get
            {
                return this._xAxisParameter;
            }
        }
        public List<ECMParameter> YAxisParameters
        {
            get
            {
                return this._yAxisParameters;
            }
        }

        /// <summary>
        /// Marker positions as row indices, in the order of the X axis value labels rather than
        /// sorted by position. Setting it aligns the labels with the array without raising
        /// MarkersChanged.
        /// </summary>
        public int[] Markers
        {
            get
            {
                ValueLabelsCollection markers = this.c1Chart.ChartArea.AxisX.ValueLabels;
                if (markers.Count >= 1)
                {
                    int[] result = new int[markers.Count];

                    for (int i = 0; i < markers.Count; ++i)
                    {
                        // Each label's X value is mapped back to the nearest row through screen
                        // coordinates, so an entry is -1 when that mapping fails.
                        result[i] = this.GetMarkerDataIndex(markers[i]);
                    }

                    return result;
                }
                // Callers get null, not an empty array, when there are no markers.
                return null;
            }
            set
            {
                ValueLabelsCollection markers = this.c1Chart.ChartArea.AxisX.ValueLabels;
                // A null or empty array clears every marker.
                if ((value == null) || (value.Length <= 0))
                {
                    markers.Clear();
                }
                else
                {
                    // Surplus labels are removed from the end: deleting at position value.Length
                    // repeatedly drops the first surplus label until the counts match. Example: 5
                    // markers and a 3-entry array remove the label at position 3 twice.
                    while (markers.Count > value.Length)
                    {
                        this.DeleteMarker(value.Length, false);
                    }

                    // Existing labels are moved and renamed M1..Mn in array order, and new labels
                    // are appended for positions beyond the current count.
                    for (int i = 0; i < value.Length; ++i)
                    {
                        ValueLabel marker = this.GetMarkerByIndex(i);
                        if (marker != null)
                        {
                            this.MoveMarker(marker, value[i], false);
                            marker.Text = "M" + (i + 1);
                        }
                        else
                        {
                            this.CreateMarker(value[i], false);
                        }
                    }
                }
                // Re-focuses the same label if it survived; if it was removed its position is -1,
                // the lookup returns null, and SetFocusedMarker falls back to the first marker.
                this.SetFocusedMarker(this.GetMarkerByIndex(this.GetMarkerIndex(this._focusedMarker)), false);
                this.c1Chart.Invalidate();
            }
        }

        public double ScrollPosition
        {
            set
            {
                AxisScrollBar scroller = this.c1Chart.ChartArea.AxisX.ScrollBar;
                // Ignored when the scroll bar is hidden, as at ZoomLevel x1, or has an empty
                // range.
                if ((scroller.Visible == true) && (scroller.Min < scroller.Max))
                {
                    scroller.Value = value;
                }
            }
        }

        public ZoomLevel ZoomLevel
        {
            set
            {
                AxisScrollBar scroller = this.c1Chart.ChartArea.AxisX.ScrollBar;
                scroller.Buttons = AxisScrollBarButtonFlags.ScrollButtons;
                // The scroll bar shows 1/n of the X range, where n is the enum's numeric value; a
                // level whose value is 4 gives Scale 0.25, so a quarter of the data is visible at
                // once.
                scroller.Scale = 1.0 / (byte)value;
                // At x1 there is no scroll bar, which also stops LayoutLabels from raising
                // ScrollChanged.
                scroller.Visible = (value != FENNORIO.Charting.ZoomLevel.x1);
            }
        }

        /// <summary>
        /// Applies a marker change reported from elsewhere without raising MarkersChanged back.
        /// </summary>
        public void UpdateMarkers(MarkerEventArgs mea)
        {
            switch (mea.EventType)
            {
                case MarkerEventType.ActiveChanged:
                    // A MarkerIndex outside the list gives null, and SetFocusedMarker then focuses
                    // the first marker.
                    this.SetFocusedMarker(this.GetMarkerByIndex(mea.MarkerIndex), false);
                    break;

                case MarkerEventType.Moved:
                    // Only the moved marker is repositioned, and only when the index addresses the
                    // supplied array.
                    if ((mea.Markers != null) && (mea.MarkerIndex >= 0) && (mea.MarkerIndex < mea.Markers.Length))
                    {
                        this.MoveMarker(this.GetMarkerByIndex(mea.MarkerIndex), mea.Markers[mea.MarkerIndex], false);
                    }
                    break;

                // Added, Deleted and any other type rebuild the whole marker set from the array
                // through the Markers setter.
                default:    // case MarkerEventType.Deleted:
                    Markers = mea.Markers;
                    break;
            }
        }

        /// <summary>
        /// Fixes the primary Y axis range; DrawDataSeries later derives Y2's tick spacing from this
        /// range.
        /// </summary>
        public void setY1MinMax(double min, double max)
        {
            this.c1Chart.ChartArea.AxisY.SetMinMax(min, max);
        }

        public void setY2MinMax(double min, double max)
        {
            this.c1Chart.ChartArea.AxisY2.SetMinMax(min, max);
        }

        
        #region Chart UI event handlers

        /// <summary>
        /// Draws a silver border around the layout panel, inside the one-pixel padding set in
        /// InitializeComponent.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Silver, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        /// <summary>
        /// Space adds a marker at the middle row and Shift+? opens help. With a focused marker,
        /// Shift+Space deletes it, Shift+Left/Right move focus and the arrow keys move it. The key
        /// is always passed on to the base class afterwards.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Matches plain Space only; Shift+Space is a different value and reaches the switch
            // below.
            if (keyData == Keys.Space)
            {
                // Integer division picks the middle row, so 1001 rows give index 500. An empty
                // table gives 0, which ConvertDataIndexToXValue rejects, so no marker is made.
                this.CreateMarker(_table.Rows.Count / 2, true);
            }
            else if (keyData == (Keys.Shift | Keys.OemQuestion))
            {
                new ChartHelp().ShowDialog();
            }
            else if (_focusedMarker != null)
            {
                switch (keyData)
                {
                    case Keys.Shift | Keys.Space:
                        this.DeleteMarker(GetMarkerIndex(_focusedMarker), true);
                        break;

                    case Keys.Shift | Keys.Left:
                    case Keys.Shift | Keys.Right:
                        this.HandleShiftArrowKeys(keyData);
                        break;

                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                        this.HandleArrowKeys(keyData);
                        break;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Moves focus to the marker nearest the focused one on the left or right by row index,
        /// ordering markers on the same row by label position. If none qualifies, focus stays put
        /// but ActiveChanged is still raised.
        /// </summary>
        private void HandleShiftArrowKeys(Keys keyData)
        {
            int selectedIndex = GetMarkerIndex(_focusedMarker);
            int selectedDataIndex = GetMarkerDataIndex(_focusedMarker);

            bool isLeftKey = (keyData == (Keys.Shift | Keys.Left));
            // The candidate starts at the far sentinel for the chosen direction, so the first
            // marker on the correct side always beats it.
            int minIndex = isLeftKey ? int.MinValue : int.MaxValue;
            int minDataIndex = isLeftKey ? int.MinValue : int.MaxValue;

            ValueLabel newFocusMarker = _focusedMarker;

            int index, dataIndex;
            foreach (ValueLabel marker in c1Chart.ChartArea.AxisX.ValueLabels)
            {
                if (!Object.ReferenceEquals(marker, _focusedMarker))
                {
                    index = GetMarkerIndex(marker);
                    dataIndex = GetMarkerDataIndex(marker);

                    // For Left this accepts a row between the candidate and the focused row,
                    // keeping the largest row below it; for Right the mirrored test keeps the
                    // smallest row above. Example: markers on rows 100, 200 and 300 with focus on
                    // 300 and Left pressed end with the marker on 200.
                    if (((minDataIndex < dataIndex) && (dataIndex < selectedDataIndex)) ||
                        ((minDataIndex > dataIndex) && (dataIndex > selectedDataIndex)))
                    {
                        minIndex = index;
                        minDataIndex = dataIndex;
                        newFocusMarker = marker;
                    }
                    else if (dataIndex == minDataIndex || dataIndex == selectedDataIndex)
                    {
                        if (((minIndex < index) && (index < selectedIndex)) ||
                            ((minIndex > index) && (index > selectedIndex)))
                        {
                            minIndex = index;
                            minDataIndex = dataIndex;
                            newFocusMarker = marker;
                        }
                    }
                }
            }
            this.SetFocusedMarker(newFocusMarker, true);
        }

        /// <summary>
        /// Left/Right move the focused marker one row and Up/Down ten rows, clamped to the table.
        /// From row 3, Up gives 0; from row 995 of 1000 rows, Down gives 999.
        /// </summary>
        private void HandleArrowKeys(Keys keyData)
        {
            int markerDataIndex = this.GetMarkerDataIndex(_focusedMarker);

            switch (keyData)
            {
                case Keys.Left:
                    markerDataIndex = Math.Max(0, markerDataIndex - 1);
                    break;

                case Keys.Right:
                    markerDataIndex = Math.Min((_table.Rows.Count - 1), markerDataIndex + 1);
                    break;

                case Keys.Up:
                    markerDataIndex = Math.Max(0, markerDataIndex - 10);
                    break;

                case Keys.Down:
                    markerDataIndex = Math.Min((_table.Rows.Count - 1), markerDataIndex + 10);
                    break;
            }
            // With fireUpdate true, listeners receive Moved.
            this.MoveMarker(_focusedMarker, markerDataIndex, true);
        }

        private void c1Chart_Resize(object sender, System.EventArgs e)
        {
            // Keeps the chart area filling the control as it is resized.
            this.c1Chart.ChartArea.Size = this.c1Chart.Size;
        }

        /// <summary>
        /// Keeps Y2's major tick spacing proportional to Y1's so both axes show the same number of
        /// major divisions. Example: Y1 0..100 with UnitMajor 20 and Y2 0..50 give UnitMajor
        /// 20*50/100 = 10 and UnitMinor 5.
        /// </summary>
        private void c1Chart_DrawDataSeries(object sender, C1.Win.C1Chart.DrawDataSeriesEventArgs e)
        {
            C1.Win.C1Chart.Axis y1Axis = this.c1Chart.ChartArea.AxisY;
            C1.Win.C1Chart.Axis y2Axis = this.c1Chart.ChartArea.AxisY2;

            double y2Range = (y2Axis.Max - y2Axis.Min);
            // Skipped when Y2's range is zero or negative.
            if (y2Range > 0)
            {
                double unitMajor = y1Axis.UnitMajor * y2Range / (y1Axis.Max - y1Axis.Min);
                if (unitMajor != y2Axis.UnitMajor)
                {
                    y2Axis.UnitMajor = unitMajor;
                    y2Axis.UnitMinor = unitMajor / 2;
                }
            }
        }

        /// <summary>
        /// Runs on each label layout: refreshes the header values for the focused marker's row,
        /// passing -1 when there is none, and reports the scroll position.
        /// </summary>
        private void c1Chart_LayoutLabels(object sender, System.EventArgs e)
        {
            this.chartHeader.UpdateChartHeaders(this.GetMarkerDataIndex(this._focusedMarker));

            if (this.c1Chart.ChartArea.AxisX.ScrollBar.Visible && (this._scrollChanged != null))
            {
                this._scrollChanged(this, new ChartScrollEventArgs(this.c1Chart.ChartArea.AxisX.ScrollBar.Value));
            }
        }

        /// <summary>
        /// Double-clicking inside the plot area toggles a marker at the nearest data point: an
        /// existing marker on that row is removed, otherwise one is added.
        /// </summary>
        private void c1Chart_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point location = this.c1Chart.ChartArea.PlotArea.Location;
                Size size = this.c1Chart.ChartArea.PlotArea.Size;
                // The bounds test is inclusive on all four edges of the plot area.
                if ((e.X >= location.X) && (e.X <= (location.X + size.Width)) && (e.Y >= location.Y) && (e.Y <= (location.Y + size.Height)))
                {
                    // Nearest point by both X and Y coordinates in Group0, or -1 when none is
                    // found.
                    int dataIndex = this.GetMarkerDataIndex(e.X, e.Y);
                    if (dataIndex >= 0)
                    {
                        int[] markers = this.Markers;
                        if ((markers != null) && (markers.Length >= 1))
                        {
                            // Scanning from the end removes only the marker with the highest label
                            // position among those on the row, one per double-click.
                            for (int i = markers.Length - 1; i >= 0; --i)
                            {
                                if (markers[i] == dataIndex)
                                {
                                    this.DeleteMarker(i, true);
                                    return;
                                }
                            }
                        }
                        this.CreateMarker(dataIndex, true);
                    }
                }
            }
        }

        private void c1Chart_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The check mark mirrors the static flag, which another chart may have changed.
                changeGraphMenu_SwitchModes.Checked = chartOnOneAxis;
                this.changeGraphMenu.Show(this, e.Location);
            }
        }

        /// <summary>
        /// Flips the shared mode and raises updateCharts; existing series are not rescaled here.
        /// </summary>
        private void changeGraphMenu_SwitchModes_Click(object sender, EventArgs e)
        {
            if (chartOnOneAxis)
                chartOnOneAxis = false;
            else
                chartOnOneAxis = true;
            updateCharts();
        }

        /// <summary>
        /// Fires while a label is dragged: converts its X value to the nearest row and back,
        /// snapping it onto a data point, then raises Moved. BeginUpdate/EndUpdate group the
        /// changes into one redraw.
        /// </summary>
        private void marker_ValueChanged(object sender, System.EventArgs e)
        {
            this.c1Chart.BeginUpdate();
            C1.Win.C1Chart.ValueLabel marker = sender as C1.Win.C1Chart.ValueLabel;
            if (sender != null)
            {
                int dataIndex = this.GetMarkerDataIndex(marker);
                this.MoveMarker(marker, dataIndex, true);
            }
            this.c1Chart.EndUpdate();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Adds one logged-values series to the group whose axis matches its unit. When the group's
        /// Y range is a valid min &lt; max and chartOnOneAxis is set, values are stretched linearly
        /// from the series' own min..max onto that range.
        /// </summary>
        private void CreateSeries(ECMParameterValues parameterValues)
        {
            // Only units equal to the Y2 title go to Group1, and every other unit, a third one
            // included, is drawn against Y.
            C1.Win.C1Chart.ChartGroup group = (parameterValues.paramUnit == this.c1Chart.ChartArea.AxisY2.Text) ? this.c1Chart.ChartGroups.Group1 : this.c1Chart.ChartGroups.Group0;
            C1.Win.C1Chart.ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
            // The group's range is read after the new series is added but before its data fields
            // are set.
            double min = group.ChartData.MinY;
            double max = group.ChartData.MaxY;

            series.Label = parameterValues.paramName;
            // The X column is the logged X parameter's ID, or "Time" when it has none.
            series.X.DataField = (_xAxisParameterValues.paramID != null ? _xAxisParameterValues.paramID : "Time");
            series.Y.DataField = parameterValues.paramID;
            // The colour is requested per parameter and released in Dispose.
            series.LineStyle.Color = ParameterColorManager.RequestColor(parameterValues);
            series.LineStyle.Thickness = 2;
            series.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
            // Doubled braces come out of String.Format as single braces, leaving the chart's
            // placeholders for label, X and Y values; the X unit defaults to "Sec".
            series.TooltipText = String.Format("{{#TEXT}}\r\n{0}: {{#XVAL}}\r\n{1}: {{#YVAL}}",
                (_xAxisParameterValues.paramUnit != null ? _xAxisParameterValues.paramUnit : "Sec"), parameterValues.paramUnit);
            if (!double.IsNaN(min) && !double.IsNaN(max) && (min < max)) 
            {
                double range = max - min;
                double seriesMin = series.MinY;
                double seriesMax = series.MaxY;
                if (!double.IsNaN(seriesMin) && !double.IsNaN(seriesMax))
                {
                    double seriesRange = seriesMax - seriesMin;
                    // A flat series would divide by zero; with 1, every value equals seriesMin and
                    // maps to the group minimum.
                    if (seriesRange == 0)
                        seriesRange = 1;
                    Array yValues = (Array)series.Y.CopyDataOut(typeof(double[]));
                    if (chartOnOneAxis == true)
                    {
                        if (yValues != null)
                        {
                            for (int i = 0; i < yValues.Length; ++i)
                            {
                                // Linear map: with a group range of 0..100 and a series spanning
                                // 10..20, a value of 15 becomes (15-10)/10*100+0 = 50.
                                yValues.SetValue((((((double)yValues.GetValue(i)) - seriesMin) / seriesRange) * range) + min, i);
                            }
                            series.Y.CopyDataIn(yValues);
                            series.TooltipText = null;
                        }
                    }
                    else
                    {
                        // Without rescaling, the values are written back unchanged. Both branches
                        // drop the tooltip, so only series that skip this block keep the formatted
                        // one.
                        series.Y.CopyDataIn(yValues);
                        series.TooltipText = null;
                    }
                }
            }          
        }

        /// <summary>
        /// Same as the logged-values overload, for live parameters: columns are named by
        /// ParameterID, and the X column and tooltip unit fall back to "Time" and "Sec" without an
        /// X parameter.
        /// </summary>
        private void CreateSeries(ECMParameter parameter)
        {
            C1.Win.C1Chart.ChartGroup group = (parameter.Unit == this.c1Chart.ChartArea.AxisY2.Text) ? this.c1Chart.ChartGroups.Group1 : this.c1Chart.ChartGroups.Group0;
            C1.Win.C1Chart.ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
            double min = group.ChartData.MinY;
            double max = group.ChartData.MaxY;

            series.Label = parameter.Name;
            series.X.DataField = (_xAxisParameter != null ? _xAxisParameter.ParameterID.ToString() : "Time");
            series.Y.DataField = parameter.ParameterID.ToString();
            series.LineStyle.Color = ParameterColorManager.RequestColor(parameter);
            series.LineStyle.Thickness = 2;
            series.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
            series.TooltipText = String.Format("{{#TEXT}}\r\n{0}: {{#XVAL}}\r\n{1}: {{#YVAL}}",
                (_xAxisParameter != null ? _xAxisParameter.Unit : "Sec"), parameter.Unit);
            if (!double.IsNaN(min) && !double.IsNaN(max) && (min < max))
            {
                double range = max - min;
                double seriesMin = series.MinY;
                double seriesMax = series.MaxY;
                if (!double.IsNaN(seriesMin) && !double.IsNaN(seriesMax))
                {
                    double seriesRange = seriesMax - seriesMin;
                    if (seriesRange == 0)
                        seriesRange = 1;
                    Array yValues = (Array)series.Y.CopyDataOut(typeof(double[]));
                    if (chartOnOneAxis == true)
                    {
                        if (yValues != null)
                        {
                            for (int i = 0; i < yValues.Length; ++i)
                            {
                                yValues.SetValue((((((double)yValues.GetValue(i)) - seriesMin) / seriesRange) * range) + min, i);
                            }
                            series.Y.CopyDataIn(yValues);
                            series.TooltipText = null;
                        }
                    }
                    else
                    {
                        series.Y.CopyDataIn(yValues);
                        series.TooltipText = null;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a labelled triangle marker at the row's X value and focuses it; rows outside the
        /// table give -1 and add nothing. With fireUpdate, listeners get ActiveChanged from
        /// SetFocusedMarker, then Added with the full marker array.
        /// </summary>
        private void CreateMarker(int dataIndex, bool fireUpdate)
        {
            double xValue = this.ConvertDataIndexToXValue(dataIndex);
            if (xValue >= 0)
            {
                ValueLabelsCollection markers = this.c1Chart.ChartArea.AxisX.ValueLabels;
                ValueLabel marker = markers.AddNewLabel();
                marker.Appearance = ValueLabelAppearanceEnum.TriangleMarker;
                marker.BackColor = Color.White;
                marker.Color = Color.Black;
                marker.GridLine = true;
                marker.MarkerSize = 13;
                marker.Moveable = true;
                marker.NumericValue = xValue;
                // Count already includes the new label, so the third marker is named M3.
                marker.Text = "M" + markers.Count;
                // Dragging this movable label then snaps it back onto a data point.
                marker.ValueChanged += this.marker_ValueChanged;
                this.SetFocusedMarker(marker, fireUpdate);
                if (fireUpdate && (this._markersChanged != null))
                {
                    this._markersChanged(this, new MarkerEventArgs(MarkerEventType.Added, this.Markers));
                }
            }
        }

        /// <summary>
        /// Turns the previous focus black and the new one red. A null request focuses the first
        /// marker, or nothing when there are none.
        /// </summary>
        private void SetFocusedMarker(ValueLabel marker, bool fireUpdate)
        {
            if (_focusedMarker != null)
            {
                _focusedMarker.Color = Color.Black;
            }
            if (marker == null)
            {
                marker = this.GetMarkerByIndex(0);
            }
            this._focusedMarker = marker;
            if (_focusedMarker != null)
            {
                _focusedMarker.Color = Color.Red;
            }
            if (fireUpdate && (this._markersChanged != null))
            {
                // Passes the focused label's position, or -1 when there is none.
                this._markersChanged(this, new MarkerEventArgs(MarkerEventType.ActiveChanged, this.GetMarkerIndex(_focusedMarker), this.Markers));
            }
        }

        /// <summary>
        /// Sets the label to the row's X value and gives it focus.
        /// </summary>
        private void MoveMarker(ValueLabel marker, int markerDataIndex, bool fireUpdate)
        {
            if (marker != null)
            {
                marker.NumericValue = this.ConvertDataIndexToXValue(markerDataIndex);
                // Focus changes only for a different marker, so moving the focused one raises just
                // Moved.
                if (!Object.ReferenceEquals(marker, _focusedMarker))
                {
                    this.SetFocusedMarker(marker, fireUpdate);
                }
                if (fireUpdate && (this._markersChanged != null))
                {
                    this._markersChanged(this, new MarkerEventArgs(MarkerEventType.Moved, this.GetMarkerIndex(marker), this.Markers));
                }
            }
        }

        /// <summary>
        /// Removes the label at a list position; out-of-range positions do nothing.
        /// </summary>
        private void DeleteMarker(int markerIndex, bool fireUpdate)
        {
            ValueLabelsCollection markers = this.c1Chart.ChartArea.AxisX.ValueLabels;
            if ((markerIndex >= 0) && (markerIndex < markers.Count))
            {
                if (GetMarkerIndex(_focusedMarker) == markerIndex)
                {
                    // Focus is reassigned before removal to the preceding label; for position 0
                    // that lookup is null, and SetFocusedMarker picks the first label.
                    this.SetFocusedMarker(this.GetMarkerByIndex(markerIndex - 1), fireUpdate);
                }
                markers.RemoveAt(markerIndex);
                // Deleted carries the remaining positions, which UpdateMarkers applies through the
                // Markers setter.
                if (fireUpdate && (this._markersChanged != null))
                {
                    this._markersChanged(this, new MarkerEventArgs(MarkerEventType.Deleted, this.Markers));
                }
            }
        }

        /// <summary>
        /// Returns null for any out-of-range position, which several callers rely on to reach
        /// SetFocusedMarker's fallback.
        /// </summary>
        private ValueLabel GetMarkerByIndex(int markerIndex)
        {
            ValueLabelsCollection markers = this.c1Chart.ChartArea.AxisX.ValueLabels;
            if ((markerIndex >= 0) && (markerIndex < markers.Count))
            {
                return markers[markerIndex];
            }
            return null;
        }

        /// <summary>
        /// Finds the position by reference identity; -1 for null or for a label not in the list.
        /// </summary>
        private int GetMarkerIndex(ValueLabel marker)
        {
            if (marker != null)
            {
                ValueLabelsCollection markers = this.c1Chart.ChartArea.AxisX.ValueLabels;
                for (int i = 0; i < markers.Count; ++i)
                {
                    if (Object.ReferenceEquals(markers[i], marker))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps a label's X value to screen coordinates at the bottom of the Y axis, then to the
        /// nearest data point, giving a row index or -1.
        /// </summary>
        private int GetMarkerDataIndex(ValueLabel marker)
        {
            if (marker != null)
            {
                int x = 0;
                int y = 0;
                // Group0's coordinate mapping is used for every marker, whichever group the series
                // are in.
                if (this.c1Chart.ChartGroups.Group0.DataCoordToCoord(marker.NumericValue, this.c1Chart.ChartArea.AxisY.Min, ref x, ref y))
                {
                    return this.GetMarkerDataIndex(x, y);
                }
            }
            return -1;
        }

        private int GetMarkerDataIndex(int x, int y)
        {
            int seriesIndex = 0;
            int dataIndex = 0;
            int distance = 0;
            // CoordToDataIndex reports the nearest point's series and index, and only the index is
            // used.
            if (this.c1Chart.ChartGroups.Group0.CoordToDataIndex(x, y, C1.Win.C1Chart.CoordinateFocusEnum.XandYCoord, ref seriesIndex, ref dataIndex, ref distance))
            {
                return dataIndex;
            }
            return -1;
        }

        /// <summary>
        /// Reads a row's X column value, or -1 for a missing table or an out-of-range row. The
        /// column is the live X parameter's ID if set, else the logged X parameter's ID, else
        /// "Time", and the cell must hold a double for the cast.
        /// </summary>
        private double ConvertDataIndexToXValue(int dataIndex)
        {
            double xValue = -1;
            if ((_table != null) && (dataIndex >= 0) && (dataIndex < _table.Rows.Count))
            {
                string paramID = (_xAxisParameter != null ? _xAxisParameter.ParameterID.ToString() : "Time");
                if (paramID == "Time")
                    paramID = (_xAxisParameterValues.paramID != null ? _xAxisParameterValues.paramID : "Time");
                xValue = (double)_table.Rows[dataIndex][paramID];
            }
            return xValue;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Besides disposing components, returns each Y parameter's colour to
        /// ParameterColorManager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // On a live chart YAxisParametersValues is null, so this loop throws and the catch
                // absorbs it; the live loop below checks for null instead.
                try
                {
                    foreach (ECMParameterValues yAxisParameterValue in YAxisParametersValues)
                    {
                        ParameterColorManager.ReleaseColor(yAxisParameterValue);
                    }
                }
                catch (Exception) { }
                try
                {
                    if (YAxisParameters != null)
                    {
                        foreach (ECMParameter yAxisParameter in YAxisParameters)
                        {
                            ParameterColorManager.ReleaseColor(yAxisParameter);
                        }
                    }
                }
                catch (Exception) { }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column layout with the header auto-sizing in row 0 and the chart filling
        /// row 1. The chart's stored settings come from the PropBag resource, its draw, layout,
        /// mouse and resize events are wired here, and the context menu gets its single axis-mode
        /// item.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart));
            this.chartTLP = new System.Windows.Forms.TableLayoutPanel();
            this.chartHeader = new FENNORIO.Charting.ChartHeader();
            this.c1Chart = new C1.Win.C1Chart.C1Chart();
            changeGraphMenu = new ContextMenu();
            changeGraphMenu_SwitchModes = new MenuItem();

            this.chartTLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart)).BeginInit();
            this.SuspendLayout();

            //
            // changeGraphMenu
            //
            changeGraphMenu.MenuItems.Add(changeGraphMenu_SwitchModes);
            //
            // changeGraphMenu_SwitchModes
            //
            changeGraphMenu_SwitchModes.Index = 0;
            changeGraphMenu_SwitchModes.Text = "Scale each graph to own axis";
            changeGraphMenu_SwitchModes.Checked = false;
            changeGraphMenu_SwitchModes.Click += new System.EventHandler(changeGraphMenu_SwitchModes_Click);

            // 
            // chartTLP
            // 
            this.chartTLP.ColumnCount = 1;
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.chartTLP.Controls.Add(this.chartHeader, 0, 0);
            this.chartTLP.Controls.Add(this.c1Chart, 0, 1);
            this.chartTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTLP.Location = new System.Drawing.Point(1, 1);
            this.chartTLP.Name = "chartTLP";
            this.chartTLP.RowCount = 2;
            this.chartTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.chartTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.chartTLP.Size = new System.Drawing.Size(598, 598);
            this.chartTLP.TabIndex = 1;
            // 
            // chartHeader
            // 
            this.chartHeader.AutoSize = true;
            this.chartHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chartHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartHeader.Location = new System.Drawing.Point(3, 3);
            this.chartHeader.Name = "chartHeader";
            this.chartHeader.Size = new System.Drawing.Size(592, 39);
            this.chartHeader.TabIndex = 1;
            // 
            // c1Chart
            // 
            this.c1Chart.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.c1Chart.Location = new System.Drawing.Point(0, 45);
            this.c1Chart.Margin = new System.Windows.Forms.Padding(0);
            this.c1Chart.Name = "c1Chart";
            this.c1Chart.PropBag = resources.GetString("c1Chart.PropBag");
            this.c1Chart.Size = new System.Drawing.Size(598, 553); 
            this.c1Chart.TabIndex = 0;
            this.c1Chart.ToolTip.Enabled = true;
            this.c1Chart.DrawDataSeries += new C1.Win.C1Chart.DrawDataSeriesEventHandler(this.c1Chart_DrawDataSeries);
            this.c1Chart.LayoutLabels += new System.EventHandler(this.c1Chart_LayoutLabels);
            this.c1Chart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.c1Chart_MouseDoubleClick);
            this.c1Chart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.c1Chart_MouseClick);
            this.c1Chart.Resize += new System.EventHandler(this.c1Chart_Resize);
            // 
            // Chart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartTLP);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Chart";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(600, 600);
            this.chartTLP.ResumeLayout(false);
            this.chartTLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
