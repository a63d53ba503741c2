// Stand-in for ComponentOne C1.Win.C1Chart (the 2D chart control), which can't be had here: the
// members that CalChartDisplay, Chart and StripChartComponent call. It keeps the data,
// axes and value labels the code sets, draws them with GDI+ (lines or bars per series, axes,
// markers, an X scroll strip) and converts between data values and pixels with the same transform
// it draws with (DataCoordToCoord, CoordToDataIndex).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// This stub has only None and Dot, and any shape other than None is drawn as a 6-pixel filled
    /// dot, while the C1Chart library offers further symbol shapes such as boxes and triangles.
    /// </summary>
    public enum SymbolShapeEnum { None, Dot }
    public enum ValueLabelAppearanceEnum { Normal, TriangleMarker, LineMarker }
    [Flags]
    public enum AxisScrollBarButtonFlags { NoButtons = 0, ScrollButtons = 1 }
    public enum CoordinateFocusEnum { XandYCoord }
    public enum AnnotationMethodEnum { Values, ValueLabels }
    /// <summary>
    /// Display is stored but never read here, so every series is drawn and this enum holds only
    /// Normal, unlike the C1Chart library, whose series display values can also hide or exclude a
    /// series.
    /// </summary>
    public enum SeriesDisplayEnum { Normal }
    /// <summary>
    /// Only XYPlot and Bar exist here, and any group that is not Bar is drawn as lines, while the
    /// C1Chart library's chart types also include others such as Pie and Area.
    /// </summary>
    public enum Chart2DTypeEnum { XYPlot, Bar }

    public delegate void DrawDataSeriesEventHandler(object sender, DrawDataSeriesEventArgs e);
    public delegate void ShowTooltipEventHandler(object sender, ShowTooltipEventArgs e);

    public class DrawDataSeriesEventArgs : EventArgs
    {
    }

    public class ShowTooltipEventArgs : EventArgs
    {
        public int PointIndex { get; internal set; }
        public string TooltipText { get; set; }
    }

    public class C1Chart : Control, ISupportInitialize
    {
        internal readonly object Sync = new object();
        private readonly ToolTip _tip = new ToolTip();
        private object _dataSource;
        private int _updating;
        private bool _painting;
        private bool _invalidatePending;
        private ValueLabel _dragged;
        private string _tipText;

        public C1Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartArea = new Area(this);
            ChartGroups = new ChartGroups(this);
            ToolTip = new ChartToolTip();
            // A new chart holds one empty series in Group0, which callers fill or clear.
            ChartGroups.Group0.ChartData.SeriesList.AddNewSeries();
        }

        public event DrawDataSeriesEventHandler DrawDataSeries;
        public event EventHandler LayoutLabels;
        public event ShowTooltipEventHandler ShowTooltip;

        /// <summary>
        /// PropBag is only kept as a string in this stub and changes nothing, unlike the C1Chart
        /// library, where setting it loads the chart settings it holds.
        /// </summary>
        public string PropBag { get; set; }
        public ChartToolTip ToolTip { get; private set; }
        public Area ChartArea { get; private set; }
        public ChartGroups ChartGroups { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Changed(); }
        }

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { _updating++; }

        public void EndUpdate()
        {
            if (_updating > 0 && --_updating == 0)
            {
                Changed();
            }
        }

        /// <summary>
        /// Asks for one repaint; callable from any thread (the strip chart feeds data from a timer).
        /// </summary>
        internal void Changed()
        {
            if (_painting || _updating > 0 || _invalidatePending || !IsHandleCreated || IsDisposed)
            {
                return;
            }
            _invalidatePending = true;
            if (InvokeRequired)
            {
                try { BeginInvoke(new MethodInvoker(Invalidate)); } catch (InvalidOperationException) { _invalidatePending = false; }
            }
            else
            {
                Invalidate();
            }
        }

        #region Layout and transform

        internal Rectangle Plot;
        internal double ViewMinX, ViewMaxX;
        private double _y1Min, _y1Max, _y2Min, _y2Max;
        internal Rectangle ScrollStrip;

        internal void DoLayout()
        {
            Axis x = ChartArea.AxisX;
            bool y2 = ChartGroups.Group1.ChartData.SeriesList.Count > 0;
            int bottom = 40 + (x.ScrollBar.Visible ? 14 : 0);
            // The margins are fixed pixel counts here: 60 on the left, 12 on top, 20 or 60 on the
            // right and 40 below, plus 14 when the scroll strip shows. The C1Chart library sizes
            // the plot area to fit its labels instead.
            Plot = new Rectangle(60, 12, Math.Max(1, Width - 60 - (y2 ? 60 : 20)), Math.Max(1, Height - 12 - bottom));
            ScrollStrip = new Rectangle(Plot.Left, Plot.Bottom + 40, Plot.Width, 12);
            ViewMinX = x.Min;
            ViewMaxX = x.Max;
            _y1Min = ChartArea.AxisY.Min;
            _y1Max = ChartArea.AxisY.Max;
            _y2Min = ChartArea.AxisY2.Min;
            _y2Max = ChartArea.AxisY2.Max;
            AxisScrollBar sb = x.ScrollBar;
            if (sb.Visible && sb.Scale > 0 && sb.Scale < 1)
            {
                double span = (ViewMaxX - ViewMinX) * sb.Scale;
                double start = Math.Max(ViewMinX, Math.Min(sb.Value, ViewMaxX - span));
                ViewMinX = start;
                ViewMaxX = start + span;
            }
        }

        internal double XToPixel(double x)
        {
            return Plot.Left + (x - ViewMinX) / (ViewMaxX - ViewMinX) * Plot.Width;
        }

        internal double PixelToX(double px)
        {
            return ViewMinX + (px - Plot.Left) / Plot.Width * (ViewMaxX - ViewMinX);
        }

        internal double YToPixel(Axis axis, double y)
        {
            bool y2 = axis == ChartArea.AxisY2;
            double min = y2 ? _y2Min : _y1Min, max = y2 ? _y2Max : _y1Max;
            return Plot.Bottom - (y - min) / (max - min) * Plot.Height;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            _invalidatePending = false;
            _painting = true;
            try
            {
                for (int gi = 0; gi < 2; gi++)
                {
                    foreach (ChartDataSeries series in ChartGroups[gi].ChartData.SeriesList)
                    {
                        DrawDataSeries?.Invoke(this, new DrawDataSeriesEventArgs());
                    }
                }
                Graphics g = e.Graphics;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                lock (Sync)
                {
                    DoLayout();
                    g.DrawRectangle(Pens.Gray, Plot);
                    DrawXAxis(g);
                    DrawYAxis(g, ChartArea.AxisY, Plot.Left, -1);
                    if (ChartGroups.Group1.ChartData.SeriesList.Count > 0)
                    {
                        DrawYAxis(g, ChartArea.AxisY2, Plot.Right, 1);
                    }
                    for (int gi = 0; gi < 2; gi++)
                    {
                        foreach (ChartDataSeries series in ChartGroups[gi].ChartData.SeriesList)
                        {
                            DrawSeries(g, ChartGroups[gi], series);
                        }
                    }
                }
                lock (Sync)
                {
                    DrawMarkers(g);
                    if (ChartArea.AxisX.ScrollBar.Visible)
                    {
                        g.FillRectangle(Brushes.Gainsboro, ScrollStrip);
                        double scale = Math.Max(0.02, Math.Min(1, ChartArea.AxisX.ScrollBar.Scale));
                        double full = ChartArea.AxisX.Max - ChartArea.AxisX.Min;
                        int thumbX = ScrollStrip.Left + (int)(full > 0 ? (ViewMinX - ChartArea.AxisX.Min) / full * ScrollStrip.Width : 0);
                        g.FillRectangle(Brushes.DarkGray, thumbX, ScrollStrip.Top + 1, Math.Max(4, (int)(scale * ScrollStrip.Width)), ScrollStrip.Height - 2);
                    }
                }
            }
            finally
            {
                _painting = false;
            }
            base.OnPaint(e);
            LayoutLabels?.Invoke(this, EventArgs.Empty);
        }

        private void DrawXAxis(Graphics g)
        {
            Axis axis = ChartArea.AxisX;
            if (axis.AnnoMethod == AnnotationMethodEnum.ValueLabels)
            {
                foreach (ValueLabel label in axis.ValueLabels)
                {
                    if (label.Appearance == ValueLabelAppearanceEnum.Normal && label.NumericValue >= ViewMinX && label.NumericValue <= ViewMaxX)
                    {
                        DrawXTick(g, XToPixel(label.NumericValue), label.Text);
                    }
                }
            }
            else
            {
                foreach (double v in Ticks(ViewMinX, ViewMaxX, axis.UnitMajor))
                {
                    DrawXTick(g, XToPixel(v), Format(v));
                }
            }
            DrawCentered(g, axis.Text, new RectangleF(Plot.Left, Plot.Bottom + 20, Plot.Width, 18));
        }

        private void DrawXTick(Graphics g, double px, string text)
        {
            g.DrawLine(Pens.Gray, (float)px, Plot.Bottom, (float)px, Plot.Bottom + 4);
            DrawCentered(g, text, new RectangleF((float)px - 40, Plot.Bottom + 5, 80, 15));
        }

        private void DrawYAxis(Graphics g, Axis axis, int x, int side)
        {
            foreach (double v in Ticks(axis.Min, axis.Max, axis.UnitMajor))
            {
                float py = (float)YToPixel(axis, v);
                g.DrawLine(Pens.Gray, x, py, x + 4 * side, py);
                if (side < 0)
                {
                    g.DrawLine(Pens.Gainsboro, Plot.Left + 1, py, Plot.Right - 1, py);
                }
                string text = Format(v);
                SizeF size = g.MeasureString(text, Font);
                g.DrawString(text, Font, Brushes.Black, side < 0 ? x - 6 - size.Width : x + 6, py - size.Height / 2);
            }
            if (!string.IsNullOrEmpty(axis.Text))
            {
                g.DrawString(axis.Text, Font, Brushes.Black, side < 0 ? 2 : Plot.Right + 4, 0);
            }
        }

        private void DrawSeries(Graphics g, ChartGroup group, ChartDataSeries series)
        {
            Axis axis = group == ChartGroups.Group1 ? ChartArea.AxisY2 : ChartArea.AxisY;
            List<DataPoint> data = series.Points();
            List<PointF> px = new List<PointF>();
            foreach (DataPoint p in data)
            {
                px.Add(new PointF((float)XToPixel(p.X), (float)YToPixel(axis, p.Y)));
            }
            Region clip = g.Clip;
            g.SetClip(Plot);
            Color color = series.LineStyle.Color;
            int depth = group.Use3D ? 6 : 0;
            if (group.ChartType == Chart2DTypeEnum.Bar)
            {
                float width = Math.Max(2f, data.Count > 1 ? (float)(Plot.Width / (double)data.Count * 0.6) : 20f);
                float zero = (float)YToPixel(axis, Math.Max(axis.Min, Math.Min(axis.Max, 0)));
                foreach (PointF p in px)
                {
                    RectangleF bar = RectangleF.FromLTRB(p.X - width / 2, Math.Min(p.Y, zero), p.X + width / 2, Math.Max(p.Y, zero));
                    if (depth > 0)
                    {
                        using (Brush shade = new SolidBrush(ControlPaint.Dark(color)))
                        {
                            g.FillRectangle(shade, bar.X + depth, bar.Y - depth, bar.Width, bar.Height);
                        }
                    }
                    using (Brush brush = new SolidBrush(color))
                    {
                        g.FillRectangle(brush, bar);
                    }
                }
            }
            else if (px.Count > 0)
            {
                using (Pen pen = new Pen(color, Math.Max(1, series.LineStyle.Thickness)))
                {
                    if (depth > 0 && px.Count > 1)
                    {
                        using (Pen shade = new Pen(ControlPaint.Dark(color), pen.Width))
                        {
                            g.DrawLines(shade, px.ConvertAll(p => new PointF(p.X + depth, p.Y - depth)).ToArray());
                        }
                    }
                    if (px.Count > 1)
                    {
                        g.DrawLines(pen, px.ToArray());
                    }
                    if (series.SymbolStyle.Shape != SymbolShapeEnum.None)
                    {
                        using (Brush brush = new SolidBrush(color))
                        {
                            foreach (PointF p in px)
                            {
                                g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                            }
                        }
                    }
                }
            }
            g.Clip = clip;
        }

        private void DrawMarkers(Graphics g)
        {
            foreach (ValueLabel label in ChartArea.AxisX.ValueLabels)
            {
                if (label.Appearance == ValueLabelAppearanceEnum.Normal || label.NumericValue < ViewMinX || label.NumericValue > ViewMaxX)
                {
                    continue;
                }
                float x = (float)XToPixel(label.NumericValue);
                using (Pen pen = new Pen(label.Color))
                using (Brush back = new SolidBrush(label.BackColor))
                using (Brush fore = new SolidBrush(label.Color))
                {
                    if (label.GridLine)
                    {
                        g.DrawLine(pen, x, Plot.Top, x, Plot.Bottom);
                    }
                    float s = label.MarkerSize;
                    if (label.Appearance == ValueLabelAppearanceEnum.TriangleMarker)
                    {
                        PointF[] tri = { new PointF(x, Plot.Bottom), new PointF(x - s / 2, Plot.Bottom + s), new PointF(x + s / 2, Plot.Bottom + s) };
                        g.FillPolygon(back, tri);
                        g.DrawPolygon(pen, tri);
                    }
                    g.DrawString(label.Text, Font, fore, x + 2, Plot.Top + 1);
                }
            }
        }

        private void DrawCentered(Graphics g, string text, RectangleF box)
        {
            if (!string.IsNullOrEmpty(text))
            {
                using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center })
                {
                    g.DrawString(text, Font, Brushes.Black, box, f);
                }
            }
        }

        private static IEnumerable<double> Ticks(double min, double max, double step)
        {
            if (!(step > 0) || !(max > min) || (max - min) / step > 200)
            {
                yield break;
            }
            for (double v = Math.Ceiling(min / step - 1e-9) * step; v <= max + step * 1e-9; v += step)
            {
                yield return Math.Abs(v) < step * 1e-9 ? 0 : v;
            }
        }

        private static string Format(double v)
        {
            return v.ToString("0.###");
        }

        #endregion

        #region Mouse: marker drag, scroll strip, tooltips

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                if (ChartArea.AxisX.ScrollBar.Visible && ScrollStrip.Contains(e.Location))
                {
                    ScrollTo(e.X);
                }
                else
                {
                    foreach (ValueLabel label in ChartArea.AxisX.ValueLabels)
                    {
                        if (label.Moveable && label.Appearance != ValueLabelAppearanceEnum.Normal && Math.Abs(XToPixel(label.NumericValue) - e.X) <= 3)
                        {
                            _dragged = label;
                            break;
                        }
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _dragged != null)
            {
                _dragged.NumericValue = PixelToX(Math.Max(Plot.Left, Math.Min(Plot.Right, e.X)));
                _dragged.RaiseValueChanged();
            }
            else if (e.Button == MouseButtons.Left && ChartArea.AxisX.ScrollBar.Visible && ScrollStrip.Contains(e.Location))
            {
                ScrollTo(e.X);
            }
            else if (e.Button == MouseButtons.None && ToolTip.Enabled)
            {
                UpdateTooltip(e.Location);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragged = null;
            base.OnMouseUp(e);
        }

        private void ScrollTo(int px)
        {
            AxisScrollBar sb = ChartArea.AxisX.ScrollBar;
            double full = ChartArea.AxisX.Max - ChartArea.AxisX.Min;
            sb.Value = ChartArea.AxisX.Min + (px - ScrollStrip.Left) / (double)ScrollStrip.Width * full - full * sb.Scale / 2;
        }

        private void UpdateTooltip(Point location)
        {
            string text = null;
            for (int gi = 0; gi < 2 && text == null; gi++)
            {
                ChartGroup group = ChartGroups[gi];
                int s = 0, p = 0, d = 0;
                if (group.CoordToDataIndex(location.X, location.Y, CoordinateFocusEnum.XandYCoord, ref s, ref p, ref d) && d <= 5)
                {
                    ChartDataSeries series = group.ChartData.SeriesList[s];
                    DataPoint point = series.Points()[p];
                    ShowTooltipEventArgs args = new ShowTooltipEventArgs { PointIndex = p };
                    args.TooltipText = (series.TooltipText ?? string.Empty).Replace("{#TEXT}", series.Label)
                        .Replace("{#XVAL}", Format(point.X)).Replace("{#YVAL}", Format(point.Y));
                    ShowTooltip?.Invoke(series, args);
                    text = args.TooltipText ?? string.Empty;
                }
            }
            if (text != _tipText)
            {
                _tipText = text;
                _tip.SetToolTip(this, string.IsNullOrEmpty(text) ? null : text);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class ChartToolTip
    {
        public bool Enabled { get; set; }
    }

    public class Area
    {
        private readonly C1Chart _chart;

        internal Area(C1Chart chart)
        {
            _chart = chart;
            AxisX = new Axis(chart, 0);
            AxisY = new Axis(chart, 1);
            AxisY2 = new Axis(chart, 2);
            PlotArea = new PlotArea(chart);
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public PlotArea PlotArea { get; private set; }

        public Size Size
        {
            get { return _chart.Size; }
            set { _chart.Size = value; }
        }
    }

    public class PlotArea
    {
        private readonly C1Chart _chart;

        internal PlotArea(C1Chart chart)
        {
            _chart = chart;
        }

        public Point Location
        {
            get { lock (_chart.Sync) { _chart.DoLayout(); return _chart.Plot.Location; } }
        }

        public Size Size
        {
            get { lock (_chart.Sync) { _chart.DoLayout(); return _chart.Plot.Size; } }
        }
    }

    public class Axis
    {
        internal readonly C1Chart Chart;
        private readonly int _kind;
        private double _min, _max, _unitMajor, _unitMinor;
        private string _text = string.Empty;
        private AnnotationMethodEnum _annoMethod;

        internal Axis(C1Chart chart, int kind)
        {
            Chart = chart;
            _kind = kind;
            AutoMin = AutoMax = AutoMajor = AutoMinor = true;
            ValueLabels = new ValueLabelsCollection(chart);
            ScrollBar = new AxisScrollBar(this);
        }

        public bool AutoMin { get; set; }
        public bool AutoMax { get; set; }
        public bool AutoMajor { get; set; }
        public bool AutoMinor { get; set; }
        public ValueLabelsCollection ValueLabels { get; private set; }
        public AxisScrollBar ScrollBar { get; private set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; Chart.Changed(); }
        }

        public AnnotationMethodEnum AnnoMethod
        {
            get { return _annoMethod; }
            set { _annoMethod = value; Chart.Changed(); }
        }

        public double Min
        {
            get { return AutoMin ? DataRange()[0] : _min; }
            set { _min = value; AutoMin = false; Chart.Changed(); }
        }

        public double Max
        {
            get { return AutoMax ? DataRange()[1] : _max; }
            set { _max = value; AutoMax = false; Chart.Changed(); }
        }

        public double UnitMajor
        {
            get { return AutoMajor ? NiceStep(Max - Min) : _unitMajor; }
            set { _unitMajor = value; AutoMajor = false; Chart.Changed(); }
        }

        public double UnitMinor
        {
            get { return AutoMinor ? UnitMajor / 2 : _unitMinor; }
            set { _unitMinor = value; AutoMinor = false; Chart.Changed(); }
        }

        public void SetMinMax(double min, double max)
        {
            _min = min;
            _max = max;
            AutoMin = AutoMax = false;
            Chart.Changed();
        }

        /// <summary>
        /// The automatic range: the data of the series on this axis (X: all series; Y: Group0; Y2:
        /// Group1), widened to whole steps; the other end when only one is fixed.
        /// </summary>
        private double[] DataRange()
        {
            double min = double.NaN, max = double.NaN;
            lock (Chart.Sync)
            {
                for (int gi = 0; gi < 2; gi++)
                {
                    if (_kind != 0 && gi != _kind - 1)
                    {
                        continue;
                    }
                    foreach (ChartDataSeries series in Chart.ChartGroups[gi].ChartData.SeriesList)
                    {
                        foreach (DataPoint p in series.Points())
                        {
                            double v = _kind == 0 ? p.X : p.Y;
                            if (!double.IsNaN(v))
                            {
                                min = double.IsNaN(min) ? v : Math.Min(min, v);
                                max = double.IsNaN(max) ? v : Math.Max(max, v);
                            }
                        }
                    }
                }
            }
            if (!AutoMin) { min = _min; if (double.IsNaN(max) || max <= min) { max = min + 1; } }
            if (!AutoMax) { max = _max; if (double.IsNaN(min) || min >= max) { min = max - 1; } }
            if (_kind != 0 && Chart.ChartGroups[_kind - 1].ChartType == Chart2DTypeEnum.Bar && !double.IsNaN(min))
            {
                // Bars stand on zero.
                if (AutoMin) { min = Math.Min(min, 0); }
                if (AutoMax) { max = Math.Max(max, 0); }
            }
            if (double.IsNaN(min)) { min = 0; max = 1; }
            if (min == max) { min -= 1; max += 1; }
            if (_kind != 0)
            {
                double step = NiceStep(max - min);
                if (AutoMin) { min = Math.Floor(min / step) * step; }
                if (AutoMax) { max = Math.Ceiling(max / step) * step; }
            }
            return new[] { min, max };
        }

        internal static double NiceStep(double range)
        {
            if (!(range > 0) || double.IsInfinity(range))
            {
                return 1;
            }
            double raw = range / 5;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }
    }

    public class AxisScrollBar
    {
        private readonly Axis _axis;
        private bool _visible;
        private double _value, _scale = 1;

        internal AxisScrollBar(Axis axis)
        {
            _axis = axis;
        }

        /// <summary>
        /// Buttons is stored but never read or drawn here, so the strip has no buttons whatever the
        /// flags, unlike the C1Chart library's axis scroll bar, which shows the buttons these flags
        /// ask for.
        /// </summary>
        public AxisScrollBarButtonFlags Buttons { get; set; }
        public double Min { get { return _axis.Min; } }
        public double Max { get { return _axis.Max; } }

        public bool Visible
        {
            get { return _visible; }
            set { Set(ref _visible, value); }
        }

        /// <summary>The first X value in view while zoomed.</summary>
        public double Value
        {
            get { return _value; }
            set { Set(ref _value, Math.Max(Min, Math.Min(value, Max - (Max - Min) * _scale))); }
        }

        /// <summary>The part of the X range in view (1 = all).</summary>
        public double Scale
        {
            get { return _scale; }
            set { Set(ref _scale, value); Value = _value; }
        }

        // Repaints only on a real change: charts that follow each other's scroll position would
        // otherwise repaint each other without end.
        private void Set<T>(ref T field, T value)
        {
            if (!Equals(field, value))
            {
                field = value;
                _axis.Chart.Changed();
            }
        }
    }

    public class ValueLabel
    {
        private readonly C1Chart _chart;
        private double _value;
        private string _text = string.Empty;
        private Color _color = Color.Black;

        internal ValueLabel(C1Chart chart)
        {
            _chart = chart;
            BackColor = Color.White;
            MarkerSize = 8;
        }

        public event EventHandler ValueChanged;

        public ValueLabelAppearanceEnum Appearance { get; set; }
        public Color BackColor { get; set; }
        public bool GridLine { get; set; }
        public int MarkerSize { get; set; }
        public bool Moveable { get; set; }

        public Color Color
        {
            get { return _color; }
            set { _color = value; _chart.Changed(); }
        }

        public double NumericValue
        {
            get { return _value; }
            set { _value = value; _chart.Changed(); }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; _chart.Changed(); }
        }

        internal void RaiseValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ValueLabelsCollection : IEnumerable<ValueLabel>
    {
        private readonly C1Chart _chart;
        private readonly List<ValueLabel> _items = new List<ValueLabel>();

        internal ValueLabelsCollection(C1Chart chart)
        {
            _chart = chart;
        }

        public int Count { get { return _items.Count; } }
        public ValueLabel this[int index] { get { return _items[index]; } }

        public ValueLabel AddNewLabel()
        {
            ValueLabel label = new ValueLabel(_chart);
            lock (_chart.Sync) { _items.Add(label); }
            _chart.Changed();
            return label;
        }

        public ValueLabel Add(double value, string text)
        {
            ValueLabel label = AddNewLabel();
            label.NumericValue = value;
            label.Text = text;
            return label;
        }

        public void RemoveAt(int index)
        {
            lock (_chart.Sync) { _items.RemoveAt(index); }
            _chart.Changed();
        }

        public void Clear()
        {
            lock (_chart.Sync) { _items.Clear(); }
            _chart.Changed();
        }

        // Enumerates a snapshot, so the strip chart's timer and the UI thread can both walk it.
        public IEnumerator<ValueLabel> GetEnumerator()
        {
            lock (_chart.Sync) { return ((IEnumerable<ValueLabel>)_items.ToArray()).GetEnumerator(); }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ChartGroups
    {
        private readonly ChartGroup[] _groups;

        internal ChartGroups(C1Chart chart)
        {
            _groups = new[] { new ChartGroup(chart, 0), new ChartGroup(chart, 1) };
        }

        public ChartGroup Group0 { get { return _groups[0]; } }
        public ChartGroup Group1 { get { return _groups[1]; } }
        public ChartGroup this[int index] { get { return _groups[index]; } }
    }

    public class ChartGroup
    {
        private readonly C1Chart _chart;
        private readonly int _index;
        private Chart2DTypeEnum _chartType;
        private bool _use3D;
        private double _lastX = double.NaN;
        private Point _lastPixel;

        internal ChartGroup(C1Chart chart, int index)
        {
            _chart = chart;
            _index = index;
            ChartData = new ChartData(chart);
        }

        public ChartData ChartData { get; private set; }

        public Chart2DTypeEnum ChartType
        {
            get { return _chartType; }
            set { _chartType = value; _chart.Changed(); }
        }

        public bool Use3D
        {
            get { return _use3D; }
            set { _use3D = value; _chart.Changed(); }
        }

        private Axis YAxis { get { return _index == 1 ? _chart.ChartArea.AxisY2 : _chart.ChartArea.AxisY; } }

        /// <summary>
        /// Data values to client pixels, by the transform the chart draws with.
        /// </summary>
        public bool DataCoordToCoord(double x, double y, ref int px, ref int py)
        {
            lock (_chart.Sync)
            {
                _chart.DoLayout();
                double fx = _chart.XToPixel(x), fy = _chart.YToPixel(YAxis, y);
                if (double.IsNaN(fx) || double.IsNaN(fy) || double.IsInfinity(fx) || double.IsInfinity(fy))
                {
                    return false;
                }
                px = (int)Math.Round(Math.Max(-1e6, Math.Min(1e6, fx)));
                py = (int)Math.Round(Math.Max(-1e6, Math.Min(1e6, fy)));
                // Several rows can share one pixel: the exact X is kept so that the same pixel
                // handed back to CoordToDataIndex finds this X's point, not a neighbour.
                _lastX = x;
                _lastPixel = new Point(px, py);
                return true;
            }
        }

        /// <summary>
        /// The point of this group's series nearest to a client pixel (distance in pixels), or
        /// nearest in X to the value DataCoordToCoord last turned into this pixel.
        /// </summary>
        public bool CoordToDataIndex(int px, int py, CoordinateFocusEnum focus, ref int seriesIndex, ref int pointIndex, ref int distance)
        {
            // The focus argument is ignored, so distance is always measured in both X and Y, or in
            // X alone after a matching DataCoordToCoord. This stub's enum lacks the X-only and
            // Y-only values that the C1Chart library's CoordToDataIndex accepts.
            lock (_chart.Sync)
            {
                _chart.DoLayout();
                bool byX = !double.IsNaN(_lastX) && _lastPixel == new Point(px, py);
                double best = double.MaxValue;
                int s = 0;
                bool found = false;
                foreach (ChartDataSeries series in ChartData.SeriesList)
                {
                    List<DataPoint> points = series.Points();
                    for (int i = 0; i < points.Count; i++)
                    {
                        double dx = _chart.XToPixel(points[i].X) - px;
                        double dy = _chart.YToPixel(YAxis, points[i].Y) - py;
                        double d = byX ? Math.Abs(points[i].X - _lastX) : Math.Sqrt(dx * dx + dy * dy);
                        if (d < best)
                        {
                            best = d;
                            seriesIndex = s;
                            pointIndex = i;
                            distance = (int)Math.Round(Math.Sqrt(dx * dx + dy * dy));
                            found = true;
                        }
                    }
                    s++;
                }
                return found;
            }
        }
    }

    public class ChartData
    {
        internal ChartData(C1Chart chart)
        {
            SeriesList = new ChartDataSeriesCollection(chart);
        }

        public ChartDataSeriesCollection SeriesList { get; private set; }

        public double MinY { get { return Range(true); } }
        public double MaxY { get { return Range(false); } }

        private double Range(bool min)
        {
            double result = double.NaN;
            foreach (ChartDataSeries series in SeriesList)
            {
                double v = min ? series.MinY : series.MaxY;
                if (!double.IsNaN(v))
                {
                    result = double.IsNaN(result) ? v : (min ? Math.Min(result, v) : Math.Max(result, v));
                }
            }
            return result;
        }
    }

    public class ChartDataSeriesCollection : IEnumerable<ChartDataSeries>
    {
        private static readonly Color[] Palette = { Color.DarkBlue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal };
        private readonly C1Chart _chart;
        private readonly List<ChartDataSeries> _items = new List<ChartDataSeries>();

        internal ChartDataSeriesCollection(C1Chart chart)
        {
            _chart = chart;
        }

        public int Count { get { return _items.Count; } }
        public ChartDataSeries this[int index] { get { return _items[index]; } }

        public ChartDataSeries AddNewSeries()
        {
            ChartDataSeries series = new ChartDataSeries(_chart);
            series.LineStyle.Color = Palette[_items.Count % Palette.Length];
            lock (_chart.Sync) { _items.Add(series); }
            _chart.Changed();
            return series;
        }

        public void Clear()
        {
            lock (_chart.Sync) { _items.Clear(); }
            _chart.Changed();
        }

        public void RemoveAll()
        {
            Clear();
        }

        public IEnumerator<ChartDataSeries> GetEnumerator()
        {
            lock (_chart.Sync) { return ((IEnumerable<ChartDataSeries>)_items.ToArray()).GetEnumerator(); }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LineStyle
    {
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
    }

    public class SymbolStyle
    {
        public SymbolShapeEnum Shape { get; set; } = SymbolShapeEnum.Dot;
    }

    public class ChartDataSeries
    {
        private readonly C1Chart _chart;

        internal ChartDataSeries(C1Chart chart)
        {
            _chart = chart;
            X = new ChartDataArray(chart, 0d);
            Y = new ChartDataArray(chart, 0d);
            PointData = new ChartDataArray(chart, PointF.Empty);
            LineStyle = new LineStyle();
            SymbolStyle = new SymbolStyle();
            LegendEntry = true;
        }

        public string Label { get; set; }
        public ChartDataArray X { get; private set; }
        public ChartDataArray Y { get; private set; }
        public ChartDataArray PointData { get; private set; }
        public LineStyle LineStyle { get; private set; }
        public SymbolStyle SymbolStyle { get; private set; }
        public string TooltipText { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// No legend is drawn in this stub, so LegendEntry has no effect, and a series Label
        /// appears only through the {#TEXT} tooltip token. In the C1Chart library, LegendEntry
        /// decides whether the series is listed in the legend.
        /// </summary>
        public bool LegendEntry { get; set; }
        public SeriesDisplayEnum Display { get; set; }
        /// <summary>X is the point index (0, 1, 2...) whatever X holds.</summary>
        public bool AutoEnumerate { get; set; }

        public double MinY { get { return YRange(true); } }
        public double MaxY { get { return YRange(false); } }

        private double YRange(bool min)
        {
            double result = double.NaN;
            foreach (DataPoint p in Points())
            {
                if (!double.IsNaN(p.Y))
                {
                    result = double.IsNaN(result) ? p.Y : (min ? Math.Min(result, p.Y) : Math.Max(result, p.Y));
                }
            }
            return result;
        }

        /// <summary>
        /// The points drawn: PointData when it holds any, else X/Y (X = index when AutoEnumerate or
        /// X is empty).
        /// </summary>
        internal List<DataPoint> Points()
        {
            List<DataPoint> points = new List<DataPoint>();
            lock (_chart.Sync)
            {
                if (PointData.Length > 0)
                {
                    for (int i = 0; i < PointData.Length; i++)
                    {
                        PointF p = (PointF)PointData[i];
                        points.Add(new DataPoint(p.X, p.Y));
                    }
                    return points;
                }
                bool enumerate = AutoEnumerate || X.Length == 0;
                for (int i = 0; i < Y.Length; i++)
                {
                    if (!enumerate && i >= X.Length)
                    {
                        break;
                    }
                    points.Add(new DataPoint(enumerate ? i : ChartDataArray.ToDouble(X[i]), ChartDataArray.ToDouble(Y[i])));
                }
            }
            return points;
        }
    }

    internal struct DataPoint
    {
        internal readonly double X, Y;

        internal DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class ChartDataArray
    {
        private readonly C1Chart _chart;
        private readonly object _pad;
        private readonly List<object> _values = new List<object>();
        private string _dataField;

        internal ChartDataArray(C1Chart chart, object pad)
        {
            _chart = chart;
            _pad = pad;
        }

        /// <summary>
        /// Binds to a column of the chart's DataSource (a DataTable) and loads its values at once.
        /// </summary>
        public string DataField
        {
            get { return _dataField; }
            set
            {
                _dataField = value;
                // Only a DataTable source is read here, and any other DataSource leaves the array
                // empty, while the C1Chart library also binds other list sources.
                DataTable table = _chart.DataSource as DataTable;
                lock (_chart.Sync)
                {
                    _values.Clear();
                    if (table != null && value != null && table.Columns.Contains(value))
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            _values.Add(ToDouble(row[value]));
                        }
                    }
                }
                _chart.Changed();
            }
        }

        public int Length
        {
            get { return _values.Count; }
            set
            {
                lock (_chart.Sync)
                {
                    if (value < _values.Count)
                    {
                        _values.RemoveRange(value, _values.Count - value);
                    }
                    while (_values.Count < value)
                    {
                        _values.Add(_pad);
                    }
                }
                _chart.Changed();
            }
        }

        public object this[int index]
        {
            get { lock (_chart.Sync) { return _values[index]; } }
            set { lock (_chart.Sync) { _values[index] = value; } _chart.Changed(); }
        }

        public void Add(object value)
        {
            lock (_chart.Sync) { _values.Add(value); }
            _chart.Changed();
        }

        public void Clear()
        {
            lock (_chart.Sync) { _values.Clear(); }
            _chart.Changed();
        }

        public object CopyDataOut(Type type)
        {
            lock (_chart.Sync)
            {
                if (type == typeof(double[]))
                {
                    return _values.ConvertAll(ToDouble).ToArray();
                }
                // Any type other than double[] gets the raw values back as an object array here,
                // unlike the C1Chart library, which returns an array of the requested type.
                return _values.ToArray();
            }
        }

        public void CopyDataIn(object data)
        {
            lock (_chart.Sync)
            {
                _values.Clear();
                foreach (object value in (IEnumerable)data)
                {
                    _values.Add(value);
                }
            }
            _chart.Changed();
        }

        internal static double ToDouble(object value)
        {
            return value == null || value is DBNull ? double.NaN : Convert.ToDouble(value);
        }
    }
}
