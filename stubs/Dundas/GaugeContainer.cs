// Stand-in for the Dundas gauge control (Dundas.Gauges.WinControl), which can't be had here: the
// members that Gauge builds a dashboard gauge from. It keeps the gauges, scales, ranges,
// pointers, labels and state indicators the code adds and draws them with GDI+. Positions and sizes
// are percent: of the container for gauges, labels and indicators, of the gauge for pivot, radius,
// widths and tick sizes. Angles run clockwise from the bottom. A linear gauge fills the container.
// A pointer value, label text or indicator value may be set from any thread; the control repaints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DundasWinGauge
{
    // The program imports this namespace and uses nothing in it.
    internal static class NamespaceMarker
    {
    }
}

namespace Dundas.Gauges.WinControl
{
    public enum BackFrameShape { Rectangular, Circular, AutoShape }
    public enum BackFrameStyle { None, Simple }
    public enum GradientType { None }
    public enum RangeGradientType { None }
    public enum Placement { Inside, Cross, Outside }
    public enum GaugeOrientation { Horizontal, Vertical }
    public enum LinearPointerType { Bar, Thermometer }
    public enum FontUnit { Default }
    public enum ResizeMode { None, AutoFit }
    public enum StateIndicatorStyle { CircularLed }

    public class GaugeContainer : Control, ISupportInitialize
    {
        private bool _invalidatePending;

        public GaugeContainer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackFrame = new BackFrame();
            CircularGauges = new GaugeCollection<CircularGauge>(null) { Root = this };
            LinearGauges = new GaugeCollection<LinearGauge>(null) { Root = this };
            StateIndicators = new GaugeCollection<StateIndicator>(null) { Root = this };
            NumericIndicators = new GaugeCollection<NumericIndicator>(null) { Root = this };
            Labels = new GaugeCollection<GaugeLabel>(null) { Root = this };
            BackFrame.Attach(this);
        }

        public BackFrame BackFrame { get; private set; }
        public GaugeCollection<CircularGauge> CircularGauges { get; private set; }
        public GaugeCollection<LinearGauge> LinearGauges { get; private set; }
        public GaugeCollection<StateIndicator> StateIndicators { get; private set; }
        public GaugeCollection<NumericIndicator> NumericIndicators { get; private set; }
        public GaugeCollection<GaugeLabel> Labels { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Asks for one repaint, from any thread.</summary>
        internal void Changed()
        {
            if (_invalidatePending || !IsHandleCreated || IsDisposed)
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

        internal RectangleF Percent(GaugeLocation location, GaugeSize size)
        {
            return new RectangleF(location.X * Width / 100f, location.Y * Height / 100f, size.Width * Width / 100f, size.Height * Height / 100f);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _invalidatePending = false;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF all = new RectangleF(0, 0, Width - 1, Height - 1);
            BackFrame.Draw(g, all);
            foreach (CircularGauge gauge in CircularGauges)
            {
                gauge.Draw(g, Percent(gauge.Location, gauge.Size), Font);
            }
            foreach (LinearGauge gauge in LinearGauges)
            {
                gauge.Draw(g, all, Font);
            }
            // NumericIndicators are kept but never painted in this stub, whereas the library's
            // control draws its numeric indicators as digit displays.
            foreach (StateIndicator indicator in StateIndicators)
            {
                indicator.Draw(g, Percent(indicator.Location, indicator.Size));
            }
            foreach (GaugeLabel label in Labels)
            {
                label.Draw(g, RectangleF.Intersect(all, Percent(label.Location, label.Size)), Font);
            }
            base.OnPaint(e);
        }

        #region Drawing helpers

        internal static void Fill(Graphics g, Color color, GraphicsPath path)
        {
            if (color.A > 0)
            {
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillPath(brush, path);
                }
            }
        }

        internal static void Outline(Graphics g, Color color, float width, GraphicsPath path)
        {
            if (color.A > 0 && width > 0)
            {
                using (Pen pen = new Pen(color, width))
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>The tick values of a scale: every interval from the minimum (NaN = about five steps).</summary>
        internal static List<double> Ticks(double min, double max, double interval, int steps)
        {
            List<double> ticks = new List<double>();
            double range = max - min;
            if (!(range > 0))
            {
                return ticks;
            }
            if (double.IsNaN(interval) || interval <= 0 || range / interval > 500)
            {
                double raw = range / steps, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
                interval = (f <= 1 ? 1 : f <= 2 ? 2 : f <= 2.5 ? 2.5 : f <= 5 ? 5 : 10) * mag;
            }
            for (double v = min; v <= max + interval * 1e-9; v += interval)
            {
                ticks.Add(v);
            }
            return ticks;
        }

        #endregion
    }

    /// <summary>An element kept by the container; a change of a live value repaints it.</summary>
    public abstract class GaugeElement
    {
        internal GaugeContainer Container;

        internal virtual void Attach(GaugeContainer container)
        {
            Container = container;
        }

        protected void Changed()
        {
            Container?.Changed();
        }
    }

    public class GaugeCollection<T> : IEnumerable<T> where T : GaugeElement
    {
        private readonly List<T> _items = new List<T>();
        private readonly GaugeElement _owner;
        internal GaugeContainer Root;

        internal GaugeCollection(GaugeElement owner)
        {
            _owner = owner;
        }

        private GaugeContainer Container { get { return _owner != null ? _owner.Container : Root; } }

        public int Count { get { lock (_items) { return _items.Count; } } }
        public T this[int index] { get { lock (_items) { return _items[index]; } } }

        public void Add(T item)
        {
            lock (_items) { _items.Add(item); }
            item.Attach(Container);
            Container?.Changed();
        }

        public void Clear()
        {
            lock (_items) { _items.Clear(); }
            Container?.Changed();
        }

        internal void Attach(GaugeContainer container)
        {
            foreach (T item in this)
            {
                item.Attach(container);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (_items) { return ((IEnumerable<T>)_items.ToArray()).GetEnumerator(); }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GaugeLocation
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class GaugeSize
    {
        public float Width { get; set; } = 100f;
        public float Height { get; set; } = 100f;
    }

    public class BackFrame : GaugeElement
    {
        public BackFrameShape FrameShape { get; set; }
        public BackFrameStyle FrameStyle { get; set; } = BackFrameStyle.Simple;
        public Color BackColor { get; set; } = Color.WhiteSmoke;
        /// <summary>
        /// The gradient end colours and gradient types are ignored: this stub fills the frame with
        /// BackColor alone, while the library blends toward the end colour when a gradient type is
        /// set.
        /// </summary>
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color FrameColor { get; set; } = Color.Gray;
        public Color FrameGradientEndColor { get; set; }
        public GradientType FrameGradientType { get; set; }
        public int BorderWidth { get; set; }

        internal void Draw(Graphics g, RectangleF box)
        {
            if (FrameStyle == BackFrameStyle.None)
            {
                return;
            }
            using (GraphicsPath path = new GraphicsPath())
            {
                if (FrameShape == BackFrameShape.Circular)
                {
                    float side = Math.Min(box.Width, box.Height);
                    path.AddEllipse(box.X + (box.Width - side) / 2, box.Y + (box.Height - side) / 2, side, side);
                }
                else
                {
                    path.AddRectangle(box);
                }
                GaugeContainer.Fill(g, BackColor, path);
                GaugeContainer.Outline(g, FrameColor, 2, path);
                GaugeContainer.Outline(g, Color.DimGray, BorderWidth, path);
            }
        }
    }

    public abstract class GaugeBase : GaugeElement
    {
        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeSize Size { get; } = new GaugeSize();
        public BackFrame BackFrame { get; } = new BackFrame();
    }

    public class CircularGauge : GaugeBase
    {
        public CircularGauge()
        {
            Pointers = new GaugeCollection<CircularPointer>(this);
            Ranges = new GaugeCollection<CircularRange>(this);
            Scales = new GaugeCollection<CircularScale>(this);
            PivotPoint.X = PivotPoint.Y = 50f;
        }

        public GaugeLocation PivotPoint { get; } = new GaugeLocation();
        public GaugeCollection<CircularPointer> Pointers { get; private set; }
        public GaugeCollection<CircularRange> Ranges { get; private set; }
        public GaugeCollection<CircularScale> Scales { get; private set; }

        internal override void Attach(GaugeContainer container)
        {
            base.Attach(container);
            Pointers.Attach(container);
        }

        /// <summary>Draws in the largest square of the box; the first scale places ranges and pointers.</summary>
        internal void Draw(Graphics g, RectangleF box, Font font)
        {
            float s = Math.Min(box.Width, box.Height);
            RectangleF square = new RectangleF(box.X + (box.Width - s) / 2, box.Y + (box.Height - s) / 2, s, s);
            BackFrame.Draw(g, square);
            if (Scales.Count == 0)
            {
                return;
            }
            CircularScale scale = Scales[0];
            PointF pivot = new PointF(square.X + PivotPoint.X * s / 100, square.Y + PivotPoint.Y * s / 100);
            float radius = scale.Radius * s / 100;
            foreach (CircularRange range in Ranges)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    double a1 = scale.Angle(range.StartValue), a2 = scale.Angle(range.EndValue);
                    List<PointF> outer = new List<PointF>(), inner = new List<PointF>();
                    for (int i = 0; i <= 24; i++)
                    {
                        double t = i / 24.0, a = a1 + (a2 - a1) * t;
                        float w = (float)(range.StartWidth + (range.EndWidth - range.StartWidth) * t) * s / 100;
                        outer.Add(At(pivot, radius, a));
                        inner.Add(At(pivot, radius - w, a));
                    }
                    inner.Reverse();
                    outer.AddRange(inner);
                    path.AddPolygon(outer.ToArray());
                    GaugeContainer.Fill(g, range.FillColor, path);
                }
            }
            if (scale.Visible)
            {
                scale.Draw(g, pivot, radius, s, font);
            }
            foreach (CircularPointer pointer in Pointers)
            {
                double a = scale.Angle(pointer.Value);
                PointF tip = At(pivot, radius * 0.95f, a), left = At(pivot, s * 0.02f, a + 90), right = At(pivot, s * 0.02f, a - 90);
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddPolygon(new[] { tip, left, right });
                    path.AddEllipse(pivot.X - s * 0.04f, pivot.Y - s * 0.04f, s * 0.08f, s * 0.08f);
                    GaugeContainer.Fill(g, pointer.FillColor.A > 0 ? pointer.FillColor : Color.Black, path);
                }
            }
        }

        internal static PointF At(PointF pivot, float radius, double angle)
        {
            double a = angle * Math.PI / 180;
            return new PointF(pivot.X - radius * (float)Math.Sin(a), pivot.Y + radius * (float)Math.Cos(a));
        }
    }

    public class LinearGauge : GaugeBase
    {
        public LinearGauge()
        {
            Pointers = new GaugeCollection<LinearPointer>(this);
            Ranges = new GaugeCollection<LinearRange>(this);
            Scales = new GaugeCollection<LinearScale>(this);
        }

        public GaugeOrientation Orientation { get; set; }
        public GaugeCollection<LinearPointer> Pointers { get; private set; }
        public GaugeCollection<LinearRange> Ranges { get; private set; }
        public GaugeCollection<LinearScale> Scales { get; private set; }

        internal override void Attach(GaugeContainer container)
        {
            base.Attach(container);
            Pointers.Attach(container);
        }

        /// <summary>
        /// The first scale runs along the long side (minimum at the bottom or left); ranges and
        /// pointers stand beside it, Outside = right or below.
        /// </summary>
        internal void Draw(Graphics g, RectangleF box, Font font)
        {
            BackFrame.Draw(g, box);
            if (Scales.Count == 0)
            {
                return;
            }
            LinearScale scale = Scales[0];
            bool vertical = Orientation == GaugeOrientation.Vertical;
            float cross = Math.Min(box.Width, box.Height) / 100f;
            float across = vertical ? box.X + scale.Position * box.Width / 100 : box.Y + scale.Position * box.Height / 100;
            float start = vertical ? box.Bottom - scale.StartMargin * box.Height / 100 : box.X + scale.StartMargin * box.Width / 100;
            float end = vertical ? box.Y + scale.EndMargin * box.Height / 100 : box.Right - scale.EndMargin * box.Width / 100;
            Func<double, float> along = v => start + (float)((Clamp(v, scale) - scale.Minimum) / (scale.Maximum - scale.Minimum)) * (end - start);
            Func<float, float, float, float, RectangleF> band = (a1, a2, c1, c2) => vertical
                ? RectangleF.FromLTRB(Math.Min(c1, c2), Math.Min(a1, a2), Math.Max(c1, c2), Math.Max(a1, a2))
                : RectangleF.FromLTRB(Math.Min(a1, a2), Math.Min(c1, c2), Math.Max(a1, a2), Math.Max(c1, c2));
            float half = scale.Width * cross / 2;
            foreach (LinearRange range in Ranges)
            {
                float offset = half + range.DistanceFromScale * cross, width = Math.Max(range.StartWidth, range.EndWidth) * cross;
                float c = range.Placement == Placement.Inside ? across - offset - width : range.Placement == Placement.Cross ? across - width / 2 : across + offset;
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddRectangle(band(along(range.StartValue), along(range.EndValue), c, c + width));
                    GaugeContainer.Fill(g, range.FillColor, path);
                }
            }
            if (scale.Visible)
            {
                scale.Draw(g, vertical, across, start, end, cross, along, font);
            }
            foreach (LinearPointer pointer in Pointers)
            {
                float width = 8 * cross, c = pointer.Placement == Placement.Inside ? across - half - width : pointer.Placement == Placement.Cross ? across - width / 2 : across + half;
                using (GraphicsPath track = new GraphicsPath())
                using (GraphicsPath bar = new GraphicsPath())
                {
                    if (pointer.Type == LinearPointerType.Thermometer)
                    {
                        track.AddRectangle(band(start, end, c, c + width));
                        GaugeContainer.Fill(g, pointer.ThermometerBackColor.A > 0 ? pointer.ThermometerBackColor : Color.Gainsboro, track);
                        float bulb = width * 1.8f, centre = c + width / 2;
                        bar.AddEllipse(vertical ? centre - bulb / 2 : start - bulb, vertical ? start : centre - bulb / 2, bulb, bulb);
                    }
                    bar.AddRectangle(band(start, along(pointer.Value), c, c + width));
                    GaugeContainer.Fill(g, pointer.FillColor.A > 0 ? pointer.FillColor : Color.Black, bar);
                }
            }
        }

        internal static double Clamp(double value, ScaleBase scale)
        {
            return double.IsNaN(value) ? scale.Minimum : Math.Max(scale.Minimum, Math.Min(scale.Maximum, value));
        }
    }

    public abstract class PointerBase : GaugeElement
    {
        private double _value;

        public Color FillColor { get; set; } = Color.Black;
        public Color FillGradientEndColor { get; set; }
        /// <summary>
        /// DampeningEnabled and DampeningSweepTime are stored but unused: setting Value repaints
        /// the pointer at its new position at once in this stub, whereas the library, with
        /// dampening on, moves the pointer there gradually over the sweep time.
        /// </summary>
        public bool DampeningEnabled { get; set; }
        public double DampeningSweepTime { get; set; }

        public double Value
        {
            get { return _value; }
            set { _value = value; Changed(); }
        }
    }

    public class CircularPointer : PointerBase
    {
    }

    public class LinearPointer : PointerBase
    {
        public Color ThermometerBackColor { get; set; }
        public Color ThermometerBackGradientEndColor { get; set; }
        public Placement Placement { get; set; }
        public LinearPointerType Type { get; set; }
    }

    public abstract class RangeBase : GaugeElement
    {
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public Color FillColor { get; set; } = Color.LightGray;
        public Color FillGradientEndColor { get; set; }
        public float StartWidth { get; set; } = 5f;
        public float EndWidth { get; set; } = 5f;
    }

    public class CircularRange : RangeBase
    {
    }

    public class LinearRange : RangeBase
    {
        public float DistanceFromScale { get; set; }
        public RangeGradientType FillGradientType { get; set; }
        public Placement Placement { get; set; }
    }

    public class CustomTickMark
    {
        public float Length { get; set; } = 8f;
        public float Width { get; set; } = 2f;
        public bool Visible { get; set; } = true;
        /// <summary>Between ticks in scale units; NaN = automatic.</summary>
        public double Interval { get; set; } = double.NaN;
    }

    public abstract class ScaleBase : GaugeElement
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 100;
        public float Width { get; set; }
        /// <summary>
        /// ShadowOffset is stored but no shadow is drawn in this stub, unlike the library, which
        /// casts a scale shadow at that offset.
        /// </summary>
        public float ShadowOffset { get; set; }
        public Color FillColor { get; set; } = Color.Gray;
        public Color BorderColor { get; set; } = Color.DimGray;
        public int BorderWidth { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>Between major ticks in scale units; NaN = automatic.</summary>
        public double Interval { get; set; } = double.NaN;
        public CustomTickMark MajorTickMark { get; } = new CustomTickMark { Length = 14f, Width = 3f };
        public CustomTickMark MinorTickMark { get; } = new CustomTickMark();

        internal List<double> MinorTicks(List<double> major)
        {
            double step = major.Count > 1 ? major[1] - major[0] : Maximum - Minimum;
            return GaugeContainer.Ticks(Minimum, Maximum, MinorTickMark.Interval, (int)Math.Max(1, 5 * (Maximum - Minimum) / step));
        }
    }

    public class CircularScale : ScaleBase
    {
        public float StartAngle { get; set; } = 20f;
        public float SweepAngle { get; set; } = 320f;
        public float Radius { get; set; } = 40f;

        internal double Angle(double value)
        {
            return StartAngle + (LinearGauge.Clamp(value, this) - Minimum) / (Maximum - Minimum) * SweepAngle;
        }

        internal void Draw(Graphics g, PointF pivot, float radius, float s, Font font)
        {
            float width = Width * s / 100;
            if (width > 0)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    List<PointF> points = new List<PointF>();
                    for (int i = 0; i <= 48; i++)
                    {
                        points.Add(CircularGauge.At(pivot, radius, StartAngle + SweepAngle * i / 48.0));
                    }
                    for (int i = 48; i >= 0; i--)
                    {
                        points.Add(CircularGauge.At(pivot, radius - width, StartAngle + SweepAngle * i / 48.0));
                    }
                    path.AddPolygon(points.ToArray());
                    GaugeContainer.Fill(g, FillColor, path);
                    GaugeContainer.Outline(g, BorderColor, BorderWidth, path);
                }
            }
            List<double> major = GaugeContainer.Ticks(Minimum, Maximum, Interval, 5);
            if (MinorTickMark.Visible)
            {
                foreach (double v in MinorTicks(major))
                {
                    Tick(g, pivot, radius, Angle(v), MinorTickMark.Length * s / 100, MinorTickMark.Width * s / 100, Color.DimGray);
                }
            }
            using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Font small = new Font(font.FontFamily, Math.Max(5f, s / 14f), GraphicsUnit.Pixel))
            {
                float length = MajorTickMark.Length * s / 100;
                foreach (double v in major)
                {
                    if (MajorTickMark.Visible)
                    {
                        Tick(g, pivot, radius, Angle(v), length, MajorTickMark.Width * s / 100, Color.Black);
                    }
                    PointF at = CircularGauge.At(pivot, radius - length - small.Size, Angle(v));
                    g.DrawString(v.ToString("0.##"), small, Brushes.Black, at, centre);
                }
            }
        }

        private static void Tick(Graphics g, PointF pivot, float radius, double angle, float length, float width, Color color)
        {
            using (Pen pen = new Pen(color, Math.Max(1f, width)))
            {
                g.DrawLine(pen, CircularGauge.At(pivot, radius, angle), CircularGauge.At(pivot, radius - length, angle));
            }
        }
    }

    public class LinearLabelStyle
    {
        public Placement Placement { get; set; }
        public float DistanceFromScale { get; set; }
    }

    public class LinearScale : ScaleBase
    {
        public LinearLabelStyle LabelStyle { get; } = new LinearLabelStyle();
        public string Name { get; set; }
        public float StartMargin { get; set; } = 8f;
        public float EndMargin { get; set; } = 8f;
        public float Position { get; set; } = 50f;

        /// <summary>Scale bar centred on the line; ticks stand out on the Inside side, where labels go.</summary>
        internal void Draw(Graphics g, bool vertical, float across, float start, float end, float cross, Func<double, float> along, Font font)
        {
            float half = Width * cross / 2;
            Func<float, float, PointF> pt = (a, c) => vertical ? new PointF(c, a) : new PointF(a, c);
            using (GraphicsPath path = new GraphicsPath())
            {
                PointF p1 = pt(start, across - half), p2 = pt(end, across + half);
                path.AddRectangle(RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y) + (half > 0 ? 0 : 1)));
                GaugeContainer.Fill(g, half > 0 ? FillColor : Color.Black, path);
                GaugeContainer.Outline(g, BorderColor, BorderWidth, path);
            }
            List<double> major = GaugeContainer.Ticks(Minimum, Maximum, Interval, 5);
            if (MinorTickMark.Visible)
            {
                foreach (double v in MinorTicks(major))
                {
                    using (Pen pen = new Pen(Color.DimGray, Math.Max(1f, MinorTickMark.Width * cross)))
                    {
                        g.DrawLine(pen, pt(along(v), across - half), pt(along(v), across - half - MinorTickMark.Length * cross));
                    }
                }
            }
            bool centred = LabelStyle.Placement == Placement.Cross, outside = LabelStyle.Placement == Placement.Outside;
            StringAlignment side = centred ? StringAlignment.Center : outside ? StringAlignment.Near : StringAlignment.Far;
            using (StringFormat format = new StringFormat { Alignment = vertical ? side : StringAlignment.Center, LineAlignment = vertical ? StringAlignment.Center : side })
            using (Font small = new Font(font.FontFamily, Math.Max(6f, Math.Min(11f, cross * 100 / 6)), GraphicsUnit.Pixel))
            {
                float length = MajorTickMark.Length * cross;
                foreach (double v in major)
                {
                    if (MajorTickMark.Visible)
                    {
                        using (Pen pen = new Pen(Color.Black, Math.Max(1f, MajorTickMark.Width * cross)))
                        {
                            g.DrawLine(pen, pt(along(v), across - half), pt(along(v), across - half - length));
                        }
                    }
                    float distance = LabelStyle.DistanceFromScale * cross;
                    float at = centred ? across : outside ? across + half + distance : across - half - length - distance;
                    g.DrawString(v.ToString("0.##"), small, Brushes.Black, pt(along(v), at), format);
                }
            }
        }
    }

    public class GaugeLabel : GaugeElement
    {
        private string _text = string.Empty;

        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color BackGradientEndColor { get; set; }
        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeSize Size { get; } = new GaugeSize { Width = 30f, Height = 10f };
        public Color TextColor { get; set; } = Color.Black;
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.TopLeft;
        public Font Font { get; set; }
        public FontUnit FontUnit { get; set; }
        public ResizeMode ResizeMode { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; Changed(); }
        }

        internal void Draw(Graphics g, RectangleF box, Font containerFont)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(box);
                GaugeContainer.Fill(g, BackColor, path);
            }
            if (string.IsNullOrEmpty(_text) || TextColor.A == 0)
            {
                return;
            }
            Font font = Font ?? containerFont;
            bool fit = ResizeMode == ResizeMode.AutoFit && box.Height > 1;
            if (fit)
            {
                // Largest font that fits the box: start from its height and shrink to the width.
                SizeF measured;
                using (Font probe = new Font(font.FontFamily, box.Height, font.Style, GraphicsUnit.Pixel))
                {
                    measured = g.MeasureString(_text, probe);
                }
                float size = Math.Max(4f, Math.Min(box.Height * 0.8f, box.Height * 0.8f * box.Width / Math.Max(1f, measured.Width)));
                font = new Font(font.FontFamily, size, font.Style, GraphicsUnit.Pixel);
            }
            string name = TextAlignment.ToString();
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(TextColor))
            {
                format.Alignment = name.EndsWith("Left") ? StringAlignment.Near : name.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center;
                format.LineAlignment = name.StartsWith("Top") ? StringAlignment.Near : name.StartsWith("Bottom") ? StringAlignment.Far : StringAlignment.Center;
                g.DrawString(_text, font, brush, box, format);
            }
            if (fit)
            {
                font.Dispose();
            }
        }
    }

    public class State : GaugeElement
    {
        public string Name { get; set; }
        public GradientType FillGradientType { get; set; }
        public Color FillColor { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }
    }

    public class StateIndicator : GaugeElement
    {
        private double _value;

        public StateIndicator()
        {
            States = new GaugeCollection<State>(this);
        }

        public int BorderWidth { get; set; }
        public Color FillColor { get; set; }
        public Color FillGradientEndColor { get; set; }
        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeSize Size { get; } = new GaugeSize { Width = 20f, Height = 20f };
        public string Parent { get; set; }
        public StateIndicatorStyle IndicatorStyle { get; set; }
        public GaugeCollection<State> States { get; private set; }

        public double Value
        {
            get { return _value; }
            set { _value = value; Changed(); }
        }

        /// <summary>An LED lit in the colour of the state holding the value, else in its own fill.</summary>
        internal void Draw(Graphics g, RectangleF box)
        {
            Color color = FillColor.A > 0 ? FillColor : Color.Gainsboro;
            foreach (State state in States)
            {
                if (_value >= state.StartValue && _value <= state.EndValue)
                {
                    color = state.FillColor;
                    break;
                }
            }
            float side = Math.Min(box.Width, box.Height) * 0.9f;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(box.X + (box.Width - side) / 2, box.Y + (box.Height - side) / 2, side, side);
                GaugeContainer.Fill(g, color, path);
                GaugeContainer.Outline(g, Color.DimGray, Math.Max(1, BorderWidth), path);
            }
        }
    }

    public class NumericIndicator : GaugeElement
    {
        public Color BackColor { get; set; }
    }
}
