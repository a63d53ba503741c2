/*
 * A WinForms strip chart that scrolls live values of a set of parameters across a fixed time
 * window and lets the user place numbered markers on the time axis. A timer tick shifts every
 * series one point to the left, appends the latest value from the parameter list supplied through
 * ValueToPlot, advances the plot clock and moves the visible X range. Markers are X-axis value
 * labels created, moved and deleted by mouse, keyboard or UpdateMarkers; they are placed by
 * converting a data index into the time stored in the first series. Marker edits raise
 * MarkersChanged, and while a marker is being edited the modifingMarker flag keeps the timer from
 * shifting marker times.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Timers;
using FENNORIO.Parameters;
using System.Linq;

namespace FENNORIO.StripChart
{
    public partial class StripChartComponent : UserControl
    {
        /// <summary>
        /// Public delegate field, not an event: callers assign it directly and the chart's
        /// MouseClick handler invokes it.
        /// </summary>
        public MouseEventHandler ChartClicked;
        public StripChartComponent()
        {
            InitializeComponent();
        }
        public StripChartComponent(List<ECMParameter> parameters, double timerInterval)
        {
            // Building the designer layout first is required, since every later step reaches into
            // c1Chart1 and stripChartHeader1.
            InitializeComponent();
            // Removes the series that come from the designer's property bag so the chart holds
            // only one series per parameter, in list order.
            c1Chart1.ChartGroups[0].ChartData.SeriesList.RemoveAll();
            for (int i = 0; i < parameters.Count; i++)
            {
                addDataSeries(parameters[i]);
            }
            // The argument is in seconds while System.Timers.Timer works in milliseconds, so 0.5
            // becomes 500; elsewhere TimerInterval / 1000 turns it back into seconds per tick.
            TimerInterval = timerInterval * 1000;
            // The tick handler writes to the chart and header controls, which must be touched on
            // the thread that owns them.
            _timer.SynchronizingObject = this;
            _timer.Elapsed += _timer_Elapsed;
            stripChartHeader1.SetStaticChartHeaders(parameters);
        }

        private void c1Chart1_MouseClick(object sender, MouseEventArgs e)
        {
            // Forwards the chart's click, with the chart as sender, to whatever handler was
            // assigned to ChartClicked.
            ChartClicked(sender, e);
        }

        #region variables

        /// <summary>
        /// Width of the visible time window in seconds; it is static, so every instance of this
        /// control shares one value.
        /// </summary>
        private static int _windowSize = 5;
        
        /// <summary>
        /// Pairs a parameter id with the point array of its series. Being a struct, reading
        /// historyList[i] yields a copy, so changed fields only take effect once the copy is stored
        /// back through the list indexer.
        /// </summary>
        private struct IdandDataArray{
            private C1.Win.C1Chart.ChartDataArray _dataarray;
            private long _paramId;
            /// <summary>
            /// The paramerter id
            /// </summary>
            public long ParamID
            {
                get { return _paramId; }
                set { _paramId = value; }
            }
            /// <summary>
            /// the X and value pairs
            /// </summary>
            public C1.Win.C1Chart.ChartDataArray DataArray
            {
                get { return _dataarray; }
                set { _dataarray = value; }
            }
        }
        /// <summary>
        /// Supplies random line colours for new series.
        /// </summary>
        private Random random = new Random();
       
        /// <summary>
        /// temp Id and DataArray pair
        /// </summary>
        private IdandDataArray tempAdd = new IdandDataArray();

        /// <summary>
        /// Holds the id and all its DataArrays
        /// </summary>
        private List<IdandDataArray> historyList = new List<IdandDataArray>();

        /// <summary>
        /// The X-axix buffer so the curve doesnt get to the end
        /// </summary>
        private float _cushion = 1f;

        /// <summary>
        /// The timer that controls radjusting the axes and adding data points
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer();

        /// <summary>
        /// The list of all parameters with values that will be plotted
        /// </summary>
        private List<ECMParameter> mulitpleParametersToPlot = new List<FENNORIO.Parameters.ECMParameter>();

        /// <summary>
        /// Handlers of the MarkersChanged event
        /// </summary>
        private MarkerEventHandler _MarkersChanged;

        /// <summary>
        /// The point data of the series currently being worked on
        /// </summary>
        private C1.Win.C1Chart.ChartDataArray arrHistory;

        #endregion

        /// <summary>
        /// the function that is called when the plot has been click twice and the MarkersChanged is triggered
        /// </summary>
        #region Test


        /// <summary>
        /// Event raised when markers change.
        /// </summary>
        public event MarkerEventHandler MarkersChanged
        {
            // Lock-free subscription: combine with the handler list that was read, and retry if
            // another thread swapped _MarkersChanged between the read and the CompareExchange.
            add
            {
                MarkerEventHandler eventHandlers = _MarkersChanged;
                for (; ; )
                {
                    MarkerEventHandler before = eventHandlers;
                    MarkerEventHandler after = (MarkerEventHandler)Delegate.Combine(before, value);
                    eventHandlers = System.Threading.Interlocked.CompareExchange(ref _MarkersChanged, after, before);
                    if (eventHandlers == before)
                    {
                        break;
                    }
                }
            }
            // Same retry loop as add, using Delegate.Remove instead of Combine.
            remove
            {
                MarkerEventHandler eventHandlers = _MarkersChanged;
                for (; ; )
                {
                    MarkerEventHandler before = eventHandlers;
                    MarkerEventHandler after = (MarkerEventHandler)Delegate.Remove(before, value);
                    eventHandlers = System.Threading.Interlocked.CompareExchange(ref _MarkersChanged, after, before);
                    if (eventHandlers == before)
                    {
                        break;
                    }
                }
            }
        }
       

        /// <summary>
        /// Gets or sets the markers in terms of an array of time indices.
        /// </summary>
        public int[] Markers
        {
            get
            {
                // Each marker is a value label on the X axis, and its data index is worked out
                // again from its position every time rather than stored.
                C1.Win.C1Chart.ValueLabelsCollection labels = c1Chart1.ChartArea.AxisX.ValueLabels;
                if (labels.Count >= 1)
                {
                    int[] array = new int[labels.Count];
                    for (int i = 0; i < labels.Count; i++)
                    {
                        array[i] = GetMarkerDataIndex(labels[i]);
                    }
                    return array;
                }
                else
                {
                    // No markers gives null, not an empty array; callers test for null.
                    return null;
                }
            }
            set
            {
                C1.Win.C1Chart.ValueLabelsCollection labels = c1Chart1.ChartArea.AxisX.ValueLabels;
                // A null or empty array clears every marker without raising any event.
                if (value == null || value.Length <= 0)
                {
                    labels.Clear();
                }
                else
                {
                    // First remove the extra markers
                    while (labels.Count > value.Length)
                    {
                        // Removing the label at position value.Length each time trims from the
                        // tail until the counts match; earlier markers are then reused.
                        DeleteMarker(value.Length, false);
                    }

                    for (int i = 0; i < value.Length; i++)
                    {
                        C1.Win.C1Chart.ValueLabel marker = GetMarkerByIndex(i);
                        if (marker != null)
                        {
                            MoveMarker(marker, value[i], false);
                            // Existing markers are renamed by position, so after trimming they
                            // read M1, M2 and so on.
                            marker.Text = "M" + Convert.ToString(i + 1);
                        }
                        else
                        {
                            CreateMarker(value[i], false);
                        }
                    }
                }
                // Keeps the previous focus if that marker survived; if it was removed
                // GetMarkerIndex gives -1, GetMarkerByIndex gives null and SetFocusedMarker falls
                // back to the first marker.
                SetFocusedMarker(GetMarkerByIndex(GetMarkerIndex(_focusedMarker)), false);
                c1Chart1.Invalidate();
            }
        }

        /// <summary>
        /// Focus is shown by colour only: the focused marker is red, all others black. A null
        /// argument means the first marker, and with no markers the focus becomes null.
        /// </summary>
        void SetFocusedMarker(C1.Win.C1Chart.ValueLabel marker, bool fireUpdate)
        {
            // make sure no elements are active
            if (_focusedMarker != null)
            {
                _focusedMarker.Color = Color.Black;
            }
            if (marker == null)
            {
                marker = GetMarkerByIndex(0);
            }
            _focusedMarker = marker;
            // mark the new marker
            if (_focusedMarker != null)
            {
                _focusedMarker.Color = Color.Red;
            }
            if (fireUpdate && _MarkersChanged != null)
                _MarkersChanged(this, new MarkerEventArgs(MarkerEventType.ActiveChanged, GetMarkerIndex(_focusedMarker), this.Markers));
        }

        /// <summary>
        /// The index is snapped to a data point's time before being applied. An index outside the
        /// first series makes the stored time -1. Moving a marker other than the focused one also
        /// focuses it, so up to two events fire: ActiveChanged, then Moved.
        /// </summary>
        void MoveMarker(C1.Win.C1Chart.ValueLabel marker, int markerDataIndex, bool fireUpdate)
        {
            if (marker != null)
            {
                SetMarkerTimeIndex(markerDataIndex);
                marker.NumericValue = _MarkerTimeIndex;
                if (marker != _focusedMarker)
                {
                    SetFocusedMarker(marker, fireUpdate);
                }
                if (fireUpdate && _MarkersChanged != null)
                    _MarkersChanged(this, new MarkerEventArgs(MarkerEventType.Moved, GetMarkerIndex(marker), this.Markers));
            }
        }

        /// <summary>
        /// The flag stops the timer tick from shifting marker times while the collection changes;
        /// an index out of range changes nothing and fires nothing.
        /// </summary>
        void DeleteMarker(int markerIndex, bool fireUpdate)
        {
            modifingMarker = true;
            C1.Win.C1Chart.ValueLabelsCollection labels = c1Chart1.ChartArea.AxisX.ValueLabels;
            if (markerIndex >= 0 && markerIndex < labels.Count)
            {
                if (GetMarkerIndex(_focusedMarker) == markerIndex)
                {
                    // If the focused marker is being removed, focus passes to the marker before it
                    // first.
                    SetFocusedMarker(GetMarkerByIndex(markerIndex - 1), fireUpdate);
                }
                labels.RemoveAt(markerIndex);
                if (fireUpdate && _MarkersChanged != null)
                    _MarkersChanged(this, new MarkerEventArgs(MarkerEventType.Deleted, this.Markers));
            }
            modifingMarker = false;
        }

        /// <summary>
        /// Returns null for any index outside the current label collection, which callers use as
        /// "no marker".
        /// </summary>
        C1.Win.C1Chart.ValueLabel GetMarkerByIndex(int markerIndex)
        {
            C1.Win.C1Chart.ValueLabelsCollection labels = c1Chart1.ChartArea.AxisX.ValueLabels;
            if (markerIndex >= 0 && markerIndex < labels.Count)
            {
                return labels[markerIndex];
            }
            return null;
        }

        /// <summary>
        /// Matches by reference, returning -1 for null or for a label no longer in the collection.
        /// </summary>
        int GetMarkerIndex(C1.Win.C1Chart.ValueLabel marker)
        {
            if (marker != null)
            {
                C1.Win.C1Chart.ValueLabelsCollection labels = c1Chart1.ChartArea.AxisX.ValueLabels;
                for (int i = 0; i < labels.Count; ++i)
                {
                    if (labels[i] == marker)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps the marker's time at the bottom of the Y axis to pixel coordinates and hit-tests
        /// that pixel back to a point, giving -1 when the time cannot be mapped.
        /// </summary>
        int GetMarkerDataIndex(C1.Win.C1Chart.ValueLabel marker)
        {
            if (marker != null)
            {
                int x = 0;
                int y = 0;
                if (c1Chart1.ChartGroups.Group0.DataCoordToCoord(marker.NumericValue, this.c1Chart1.ChartArea.AxisY.Min, ref x, ref y))
                {
                    return GetMarkerDataIndex(x, y);
                }
            }
            return -1;
        }

        int GetMarkerDataIndex(int x, int y)
        {
            // The y-axis coordinate is useless unless we use it
            // as a second dimension for X/Y plots
            int seriesFillIndex = 0;
            int markerDataIndex = 0;
            int seriesIndex = 0;

            // The chart resolves the pixel to the nearest data point; only the point index is
            // used, and the series it belongs to is ignored.
            if (c1Chart1.ChartGroups.Group0.CoordToDataIndex(x,
                y, C1.Win.C1Chart.CoordinateFocusEnum.XandYCoord,
                ref seriesFillIndex, ref markerDataIndex, ref seriesIndex))
            {
                return markerDataIndex;
            }
            return -1;
        }

        #endregion

        /// <summary>
        /// Acts as a toggle: a double-click inside the plot area deletes a marker already sitting
        /// on the nearest data point, otherwise it creates one there.
        /// </summary>
        private void c1Chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point plotLocation = c1Chart1.ChartArea.PlotArea.Location;
            Size plotSize = c1Chart1.ChartArea.PlotArea.Size;
            // Is this event within the plot area?
            if (e.X >= plotLocation.X && e.X <= (plotLocation.X + plotSize.Width) && e.Y >= plotLocation.Y && e.Y <= (plotLocation.Y + plotSize.Height))
            {
                this.modifingMarker = true;
                int dataIndex = GetMarkerDataIndex(e.X, e.Y);
                if (dataIndex >= 0)
                {
                    // Check if it within a few pixels of a marker (reverse order to select the topmost marker)
                    int[] markers = this.Markers;
                    if ((markers != null) && (markers.Length >= 1))
                    {
                        // Scanning from the end picks the most recently added marker when several
                        // share the same data index.
                        for (int i = markers.Length - 1; i >= 0; --i)
                        {
                            if (markers[i] == dataIndex)
                            {
                                DeleteMarker(i, true);
                                return;
                            }
                        }
                    }
                    // Nothing to change, create marker
                    CreateMarker(dataIndex, true);
                }
            }
            this.modifingMarker = false;
        }

        /// <summary>
        /// Nothing is created when the index does not fall inside the first series, because
        /// SetMarkerTimeIndex then yields -1.
        /// </summary>
        void CreateMarker(int dataIndex, bool fireUpdate)
        {
            SetMarkerTimeIndex(dataIndex);

            if (_MarkerTimeIndex >= 0)
            {
                // Set time axis annotation method to "value-label"
                c1Chart1.ChartArea.AxisX.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.ValueLabels;
                // Create a new value label for the X-axis
                C1.Win.C1Chart.ValueLabelsCollection labels = c1Chart1.ChartArea.AxisX.ValueLabels;
                C1.Win.C1Chart.ValueLabel newLabel = labels.AddNewLabel();
                newLabel.Appearance = C1.Win.C1Chart.ValueLabelAppearanceEnum.LineMarker;
                newLabel.BackColor = Color.White;
                newLabel.Color = Color.Black;
                newLabel.GridLine = true;
                newLabel.MarkerSize = 13;
                newLabel.Moveable = true; // can be moved only using code! no mouse dragging allowed
                newLabel.NumericValue = _MarkerTimeIndex;
                // The count already includes the new label, so adding a third marker names it M3.
                newLabel.Text = "M" + Convert.ToString(labels.Count);
                // Any later change to this label's value re-runs the snap-to-point logic in
                // marker_ValueChanged.
                newLabel.ValueChanged += marker_ValueChanged;

                SetFocusedMarker(newLabel, fireUpdate);

                if (fireUpdate && _MarkersChanged != null)
                    _MarkersChanged(this, new MarkerEventArgs(MarkerEventType.Added, this.Markers));
            }
        }

        /// <summary>
        /// Gets a copy of the timestamp/value pair for the given data index.
        /// </summary>
        void SetMarkerTimeIndex(int dataIndex)
        {
            // Defaults to -1 so an index past the end of the data reports "no time" to the caller.
            PointF timeIndexPair = new PointF(-1, -1);

            if (historyList != null && dataIndex >= 0)
            {
                // All series get a new point on the same tick with the same X, so the first series
                // stands in for the time of every index; historyList must hold at least one entry.
                if (dataIndex < historyList[0].DataArray.Length )
                {
                    timeIndexPair = (PointF)historyList[0].DataArray[dataIndex];
                }
            }
            // Only the time (X) is kept; the Y value is not used here.
            _MarkerTimeIndex = timeIndexPair.X;
        }
        /// <summary>
        /// Included in interface
        /// </summary>
        /// <param name="e"></param>
        public void UpdateMarkers(MarkerEventArgs e)
        {
            // Applies marker changes reported from outside with fireUpdate false, so they are not
            // raised again as MarkersChanged.
            switch (e.EventType)
            {
                case MarkerEventType.ActiveChanged:
                    SetFocusedMarker(GetMarkerByIndex(e.MarkerIndex), false);
                    break;

                case MarkerEventType.Moved:
                    if (e.Markers != null)
                    {
                        // A Moved event is ignored unless its marker index points into its own
                        // Markers array.
                        if ((e.MarkerIndex >= 0) && (e.MarkerIndex < e.Markers.Length))
                        {
                            MoveMarker(GetMarkerByIndex(e.MarkerIndex), e.Markers[e.MarkerIndex], false);
                            break;
                        }
                    }
                    break;

                case MarkerEventType.Added:
                case MarkerEventType.Deleted:
                case MarkerEventType.Updated:
                default:
                    // Added, Deleted, Updated and any other type rebuild the whole set from the
                    // supplied array.
                    Markers = e.Markers;
                    break;
            }
        }
        /// <summary>
        /// Include in interface
        /// </summary>
        /// <param name="marker"></param>
        private void GetMarkerValues(C1.Win.C1Chart.ValueLabel marker)
        {
            PointF temp;
            // Reads each series' value at the marker's data index and shows it in the header for
            // that parameter.
            foreach (IdandDataArray array in historyList)
            {
                try
                {
                    // A null or unmappable marker gives index -1; a failed lookup is caught and
                    // skipped for that series only.
                    temp = (PointF)(array.DataArray[GetMarkerDataIndex(marker)]);
                    stripChartHeader1.UpdateChartHeaders(array.ParamID, temp.Y);
                }
                catch
                {
                    // Marker moved out of bounds?
                }
                }
           
        }

        /// <summary>
        /// True while a mouse, key or marker handler edits markers; the tick handler checks it
        /// before shifting markers.
        /// </summary>
        private bool modifingMarker = false;
        private C1.Win.C1Chart.ValueLabel _focusedMarker = null;
        /// <summary>
        /// Called when a marker is dragged on the plot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void marker_ValueChanged(object sender, EventArgs e)
        {
            // Batches the redraw so the snap and the colour changes appear at once.
            c1Chart1.BeginUpdate();
            C1.Win.C1Chart.ValueLabel marker = sender as C1.Win.C1Chart.ValueLabel;
            if (sender != null)
            {
                int dataIndex = GetMarkerDataIndex(marker);
                // Snaps a marker moved to any X value back onto the time of its nearest data point
                // and reports the move.
                MoveMarker(marker, dataIndex, true);
            }
            c1Chart1.EndUpdate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws a one-pixel silver frame around the control before the base painting.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Silver, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        /// <summary>
        /// the time value of the marker being placed or moved
        /// </summary>
        double _MarkerTimeIndex = 0;
        /// <summary>
        /// data series holder
        /// </summary>
        C1.Win.C1Chart.ChartDataSeries _dataSeries;
        /// <summary>
        /// contains current number of points that have passed... the x of the plot
        /// </summary>
        float _xMax = 0;

        /// <summary>
        /// Keys are handled here and then still passed to the base method. Plain Space adds a
        /// marker; Shift+Space, Shift+arrows and arrows act only when a marker has focus.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            modifingMarker = true;
            if (keyData == Keys.Space)
            {
                // A new marker goes to the middle of the window: with 10 points per series it
                // lands on index 5.
                CreateMarker(historyList[0].DataArray.Length / 2, true);
            }
            else if (_focusedMarker != null)
            {
                if (_focusedMarker != null)
                {
                    switch (keyData)
                    {
                        case Keys.Space | Keys.Shift:
                            DeleteMarker(GetMarkerIndex(_focusedMarker), true);
                            break;

                        case Keys.Shift | Keys.Left:
                        case Keys.Shift | Keys.Right:
                            HandleShiftArrowKeys(keyData);
                            break;

                        case Keys.Left:
                        case Keys.Up:
                        case Keys.Right:
                        case Keys.Down:
                            HandleArrowKeys(keyData);
                            break;
                    }
                }
            }
            modifingMarker = false;
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Moves focus, not the marker, to the nearest other marker on the left or right by data
        /// index. Example: markers at indices 2, 8 and 5 with focus on 5; Shift+Left picks 2 and
        /// Shift+Right picks 8. If no marker lies in that direction focus stays put, though
        /// ActiveChanged still fires.
        /// </summary>
        void HandleShiftArrowKeys(Keys keyData)
        {
            int curMarkerIndex = GetMarkerIndex(_focusedMarker);
            int curDataIndex = GetMarkerDataIndex(_focusedMarker);
            bool isLeftKey = (keyData == (Keys.Shift | Keys.Left));
            // Sentinels sit past any real index, so the first marker found in the chosen direction
            // always replaces them.
            int newMarkerIndex = isLeftKey ? Int32.MinValue : Int32.MaxValue;
            int newDataIndex = isLeftKey ? Int32.MinValue : Int32.MaxValue;
            C1.Win.C1Chart.ValueLabel newMarker = _focusedMarker;
            foreach (C1.Win.C1Chart.ValueLabel marker in c1Chart1.ChartArea.AxisX.ValueLabels)
            {
                if (marker != _focusedMarker)
                {
                    int markerIndex = GetMarkerIndex(marker);
                    int dataIndex = GetMarkerDataIndex(marker);
                    if (((newDataIndex < dataIndex) && (dataIndex < curDataIndex)) || ((newDataIndex > dataIndex) && (dataIndex > curDataIndex)))
                    {
                        // This is the next marker over
                        newMarkerIndex = markerIndex;
                        newDataIndex = dataIndex;
                        newMarker = marker;
                    }
                    else if ((dataIndex == newDataIndex) || (dataIndex == curDataIndex))
                    {
                        // These are on the same graph index. Determine which was created first.
                        if (((newMarkerIndex < markerIndex) && (markerIndex < curMarkerIndex)) || ((newMarkerIndex > markerIndex) && (markerIndex > curMarkerIndex)))
                        {
                            // This was created before the last marker attempt, keep it
                            newMarkerIndex = markerIndex;
                            newDataIndex = dataIndex;
                            newMarker = marker;
                        }
                    }
                }
            }
            SetFocusedMarker(newMarker, true);
        }

        /// <summary>
        /// Left and Right step one point, Up and Down ten, clamped to the first series' range.
        /// Example: from index 3, Up gives Math.Max(0, -7) = 0.
        /// </summary>
        void HandleArrowKeys(Keys keyData)
        {
            int newDataIndex = GetMarkerDataIndex(_focusedMarker);
            switch (keyData)
            {
                case Keys.Left:
                    newDataIndex = Math.Max(0, newDataIndex - 1);
                    break;

                case Keys.Right:
                    IdandDataArray temp = historyList[0];
                    newDataIndex = Math.Min(temp.DataArray.Length - 1, newDataIndex + 1);
                    break;

                case Keys.Up:
                    newDataIndex = Math.Max(0, newDataIndex - 10);
                    break;

                case Keys.Down:
                    newDataIndex = Math.Min(historyList[0].DataArray.Length - 1, newDataIndex + 10);
                    break;
            }
            MoveMarker(_focusedMarker, newDataIndex, true);
        }

        #region setting up plot and series

        /// <summary>
        /// Including in interface. sets up the new plot with set paramerets
        /// </summary>
        /// <param name="paramList"></param>
        public void editDataSeries(List<ECMParameter> paramList)
        {
            // Rebuilds from scratch: chart series and history are cleared together, so Tag lookups
            // in the tick handler only find the new parameters.
            c1Chart1.ChartGroups[0].ChartData.SeriesList.RemoveAll();
            historyList.Clear();
            for (int i = 0; i < paramList.Count; i++)
            {
                addDataSeries(paramList[i]);
            }
            stripChartHeader1.SetStaticChartHeaders(paramList);
        }

        /// <summary>
        /// Creates one chart series per parameter and records its point array in historyList, also
        /// enabling the timer.
        /// </summary>
        public void addDataSeries(ECMParameter param)
        {
            _dataSeries = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
            // Each colour channel is drawn from 0 to 174.
            _dataSeries.LineStyle.Color = Color.FromArgb(random.Next(175), random.Next(175), random.Next(175));
            _dataSeries.LineStyle.Thickness = 2;
            _dataSeries.SymbolStyle.Shape = C1.Win.C1Chart.SymbolShapeEnum.None;
            _dataSeries.Label = param.Name + " (" + param.Unit + ")";
            // The tick handler uses this Tag to match the series with its historyList entry and
            // with its parameter in the values list.
            _dataSeries.Tag = param.ParameterID.ToString();
            arrHistory = _dataSeries.PointData;
            _dataSeries.LegendEntry = true;
            _dataSeries.Display = C1.Win.C1Chart.SeriesDisplayEnum.Normal;
            // Point count is window seconds divided by tick seconds, truncated: 5 s at 500 ms
            // gives 10, 5 s at 300 ms gives 16.
            arrHistory.Length = (int)(_windowSize / (TimerInterval / 1000));
            tempAdd.DataArray = arrHistory;
            tempAdd.ParamID = param.ParameterID;
            // tempAdd is a struct, so the list receives a copy and reusing the field for the next
            // series leaves earlier entries untouched.
            historyList.Add(tempAdd);
            _timer.Interval = TimerInterval;
            _timer.Enabled = true;
        }
        /// <summary>
        /// include in interface
        /// </summary>
        public List<ECMParameter> ValueToPlot
        {
            // Setter only; each tick reads the current Value of each parameter in this list,
            // matched by ParameterID.
            set { mulitpleParametersToPlot = value; }
        }
        /// <summary>
        /// include in interface restars the plots... sets all values to zero and starts timer
        /// </summary>
        public void restartTimer()
        {
            // Stopping first keeps a tick from running against half-cleared arrays; the clock and
            // all arrays restart at zero with the current window length.
            _timer.Stop();
            _xMax = 0;
            foreach (IdandDataArray array in historyList)
            {
                array.DataArray.Clear();
                array.DataArray.Length = (int)(_windowSize / (TimerInterval / 1000));
            }
            _timer.Start();
        }
        /// <summary>
        /// include in interface starts or stops the timer depending on bool
        /// </summary>
        /// <param name="start"></param>
        public void startStopTimer(bool start)
        {
            // Enabled and Start/Stop both start or stop the timer, so each branch sets it on or
            // off twice in the same direction.
            if (start)
            {
                _timer.Enabled = true;
                _timer.Start();
            }
            else
            {
                _timer.Enabled = false;
                _timer.Stop();
            }
        }
        /// <summary>
        /// include in interface the window size of the plot
        /// </summary>
        /// <param name="windowSize"></param>
        public int WindowSize
        {
            // In seconds; the tick handler applies the new point count to every series on its next
            // run.
            set { _windowSize = value; }
            get { return _windowSize; }
        }
        /// <summary>
        /// including in interface does the timer
        /// </summary>
        public double TimerInterval
        {
            set
            {
                // In milliseconds, written straight to the timer, so a new value also changes how
                // often ticks arrive.
                _timer.Interval = value;
            }
            get{
                return _timer.Interval;
            }    
        }
        /// <summary>
        /// include in interface
        /// </summary>
        public double YAxisMin
        {
            set
            {
                // Passes through to the chart's Y axis; YAxisMin is also the height at which
                // marker times are mapped to pixels.
                c1Chart1.ChartArea.AxisY.Min = value;
            }
            get { return c1Chart1.ChartArea.AxisY.Min; }
        }
        /// <summary>
        /// include in interface
        /// </summary>
        public double YAxisMax
        {
            set
            {
                c1Chart1.ChartArea.AxisY.Max = value;
            }
            get { return c1Chart1.ChartArea.AxisY.Max; }
        }
        #endregion
        
        /// <summary>
        /// the event that called at each timer tick, updates graphs and data
        /// </summary>
        public void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Advances the plot clock by one tick in seconds, e.g. +0.5 at a 500 ms interval.
            _xMax += (float)(TimerInterval / 1000);
            // Elapsed runs on the UI thread, as SynchronizingObject is set to this control. The flag
            // leaves marker times unchanged while a mouse or key handler is editing markers.
            if (!modifingMarker)
            {
                if (Markers != null)
                {
                    foreach (C1.Win.C1Chart.ValueLabel marker in c1Chart1.ChartArea.AxisX.ValueLabels)
                    {
                        // Markers advance with the clock, so they hold their place relative to the
                        // scrolling window while their times move forward; each new time is sent
                        // to the header under id -1.
                        marker.NumericValue += TimerInterval / 1000;
                        stripChartHeader1.UpdateChartHeaders(-1, marker.NumericValue);
                    }
                    // Refreshes the header values for the focused marker after the shift.
                    this.GetMarkerValues(_focusedMarker);
                }
            }
                // Each series matched to a history entry by Tag is shifted one point to the left
                // and given the newest value in its last slot.
                foreach (C1.Win.C1Chart.ChartDataSeries series in c1Chart1.ChartGroups[0].ChartData.SeriesList)
                {
                    IdandDataArray temp = new IdandDataArray();
                    int index = historyList.FindIndex(delegate(IdandDataArray array){
                        return array.ParamID.ToString() == series.Tag.ToString();
                    });
                    if (index >= 0)
                    {
                        temp.ParamID = historyList[index].ParamID;
                        temp.DataArray = historyList[index].DataArray;
                        arrHistory = series.PointData;
                        // Re-applying the length here lets a changed WindowSize or TimerInterval
                        // take effect on the next tick.
                        arrHistory.Length = (int)(_windowSize / (TimerInterval / 1000));

                        for (int i = 1; i < (int)(_windowSize / (TimerInterval / 1000)); i++)
                        {
                            // Point i moves to slot i-1, dropping the oldest point; the last slot
                            // is left unchanged by this loop.
                            arrHistory[i - 1] = historyList.Where(array => array.ParamID.ToString() == series.Tag.ToString()).First().DataArray[i];
                        }

                        temp.DataArray = arrHistory;
                        // The struct copy is written back so historyList refers to the series'
                        // current point array.
                        historyList[index] =temp;

                        int index2 = mulitpleParametersToPlot.FindIndex(delegate(ECMParameter param)
                        {
                            return param.ParameterID.ToString() == series.Tag.ToString();
                        });
                        if (index2 != -1 && index2 < mulitpleParametersToPlot.Count)
                        {
                            // The newest point sits one cushion before the clock: with _xMax 7.5
                            // and a cushion of 1 it is drawn at x = 6.5. A parameter missing from
                            // the values list leaves the last slot unchanged.
                            temp.DataArray[(int)(_windowSize / (TimerInterval / 1000)) - 1] = new PointF(_xMax - _cushion, (float)mulitpleParametersToPlot[index2].Value);
                        }
                        historyList[index] = temp;
                    }
                }
                // Once a full window has passed the X axis shows only the trailing window, e.g.
                // 2.5 to 7.5 for a 5-second window at 7.5; before that it runs from 0.
                if (_xMax >= _windowSize)
                {
                    c1Chart1.ChartArea.AxisX.SetMinMax(_xMax - _windowSize, _xMax);
                }
                else
                {
                    c1Chart1.ChartArea.AxisX.SetMinMax(0, _xMax);
                }
        }

      

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer ends further ticks against this disposed control.
                _timer.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
