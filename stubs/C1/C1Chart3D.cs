// Stand-in for ComponentOne C1.Win.C1Chart3D (the 3D chart control), which can't be had here: the
// members that CalChartDisplay calls to show a map. It keeps the grid, axes and value labels the
// code sets and draws them with GDI+ in a simple projection (surface, bars or points); dragging
// with the mouse turns the view and View.ResetTransformation turns it back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Chart3D
{
    public enum Chart3DTypeEnum { Surface, Bar, Scatter }
    public enum AnnotationMethodEnum { Values, ValueLabels }

    public class C1Chart3D : Control, ISupportInitialize
    {
        private Point _dragStart;

        public C1Chart3D()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ChartArea = new Chart3DArea(this);
            ChartGroups = new Chart3DGroups(this);
        }

        /// <summary>
        /// PropBag is only stored, and nothing in this stub reads it. The real control takes its
        /// saved chart settings from this string when the string is set.
        /// </summary>
        public string PropBag { get; set; }
        public Chart3DArea ChartArea { get; private set; }
        public Chart3DGroups ChartGroups { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _dragStart = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ChartArea.View.Azimuth += e.X - _dragStart.X;
                ChartArea.View.Elevation = Math.Max(0, Math.Min(90, ChartArea.View.Elevation + e.Y - _dragStart.Y));
                _dragStart = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Chart3DDataSetGrid grid = ChartGroups.Group0.ChartData.SetGrid;
            if (grid == null || grid.Values.GetLength(0) == 0 || grid.Values.GetLength(1) == 0)
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Chart3DAxis ax = ChartArea.AxisX, ay = ChartArea.AxisY, az = ChartArea.AxisZ;
            int nx = grid.Values.GetLength(0), ny = grid.Values.GetLength(1);
            double zmin = double.MaxValue, zmax = double.MinValue;
            foreach (double v in grid.Values)
            {
                zmin = Math.Min(zmin, v);
                zmax = Math.Max(zmax, v);
            }
            if (zmax <= zmin) { zmax = zmin + 1; }
            double xmin = ax.AutoMin ? grid.X0 : ax.Min, xmax = ax.AutoMax ? grid.X0 + (nx - 1) * grid.DX : ax.Max;
            double ymin = ay.AutoMin ? grid.Y0 : ay.Min, ymax = ay.AutoMax ? grid.Y0 + (ny - 1) * grid.DY : ay.Max;
            double z0 = az.AutoMin ? zmin : az.Min, z1 = az.AutoMax ? zmax : az.Max;
            if (xmax <= xmin) { xmax = xmin + 1; }
            if (ymax <= ymin) { ymax = ymin + 1; }
            if (z1 <= z0) { z1 = z0 + 1; }
            // Unit cube (-0.5..0.5) turned by azimuth about the vertical and tilted by elevation.
            double a = ChartArea.View.Azimuth * Math.PI / 180, el = ChartArea.View.Elevation * Math.PI / 180;
            float scale = Math.Min(Width, Height) * 0.55f;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            Func<double, double, double, PointF> project = (x, y, z) =>
            {
                double u = (x - xmin) / (xmax - xmin) - 0.5, v = (y - ymin) / (ymax - ymin) - 0.5, w = (z - z0) / (z1 - z0) - 0.5;
                double rx = u * Math.Cos(a) - v * Math.Sin(a);
                double depth = u * Math.Sin(a) + v * Math.Cos(a);
                return new PointF(centre.X + (float)(rx * scale), centre.Y - (float)((w * Math.Cos(el) + depth * Math.Sin(el)) * scale));
            };

            // Floor and axes; Z stands at the back left corner.
            PointF o = project(xmin, ymin, z0), px = project(xmax, ymin, z0), py = project(xmin, ymax, z0), pz = project(xmin, ymax, z1);
            g.DrawPolygon(Pens.LightGray, new[] { o, px, project(xmax, ymax, z0), py });
            g.DrawLine(Pens.Black, o, px);
            g.DrawLine(Pens.Black, o, py);
            g.DrawLine(Pens.Black, py, pz);

            // Cells drawn back to front.
            List<int[]> cells = new List<int[]>();
            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    cells.Add(new[] { i, j });
                }
            }
            cells.Sort((c1, c2) => -Depth(c1, a).CompareTo(Depth(c2, a)));
            Chart3DTypeEnum type = ChartGroups.Group0.ChartType;
            foreach (int[] c in cells)
            {
                int i = c[0], j = c[1];
                double x = grid.X0 + i * grid.DX, y = grid.Y0 + j * grid.DY, z = grid.Values[i, j];
                using (Brush brush = new SolidBrush(Heat((z - zmin) / (zmax - zmin))))
                {
                    if (type == Chart3DTypeEnum.Surface)
                    {
                        if (i + 1 < nx && j + 1 < ny)
                        {
                            PointF[] quad = { project(x, y, z), project(x + grid.DX, y, grid.Values[i + 1, j]), project(x + grid.DX, y + grid.DY, grid.Values[i + 1, j + 1]), project(x, y + grid.DY, grid.Values[i, j + 1]) };
                            double mean = (z + grid.Values[i + 1, j] + grid.Values[i, j + 1] + grid.Values[i + 1, j + 1]) / 4;
                            using (Brush fill = new SolidBrush(Heat((mean - zmin) / (zmax - zmin))))
                            {
                                g.FillPolygon(fill, quad);
                            }
                            g.DrawPolygon(Pens.DimGray, quad);
                        }
                    }
                    else if (type == Chart3DTypeEnum.Bar)
                    {
                        PointF top = project(x, y, z), bottom = project(x, y, z0);
                        float w = Math.Max(3, scale / Math.Max(nx, ny) / 3);
                        RectangleF bar = RectangleF.FromLTRB(top.X - w / 2, Math.Min(top.Y, bottom.Y), top.X + w / 2, Math.Max(top.Y, bottom.Y));
                        g.FillRectangle(brush, bar);
                        g.DrawRectangle(Pens.DimGray, bar.X, bar.Y, bar.Width, bar.Height);
                    }
                    else
                    {
                        PointF p = project(x, y, z);
                        g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                    }
                }
            }
            DrawAxisLabels(g, ax, xmin, xmax, v => project(v, ymin, z0));
            DrawAxisLabels(g, ay, ymin, ymax, v => project(xmin, v, z0));
            DrawAxisLabels(g, az, z0, z1, v => project(xmin, ymax, v));
            g.DrawString(ax.Text, Font, Brushes.Black, px);
            g.DrawString(ay.Text, Font, Brushes.Black, py.X - g.MeasureString(ay.Text, Font).Width, py.Y);
            g.DrawString(az.Text, Font, Brushes.Black, pz.X, pz.Y - 14);
            base.OnPaint(e);
        }

        private static double Depth(int[] cell, double azimuth)
        {
            return cell[0] * Math.Sin(azimuth) + cell[1] * Math.Cos(azimuth);
        }

        private static Color Heat(double f)
        {
            f = Math.Max(0, Math.Min(1, double.IsNaN(f) ? 0 : f));
            return Color.FromArgb((int)(255 * f), (int)(200 * (1 - Math.Abs(f - 0.5) * 2)), (int)(255 * (1 - f)));
        }

        private void DrawAxisLabels(Graphics g, Chart3DAxis axis, double min, double max, Func<double, PointF> at)
        {
            if (axis.AnnoMethod == AnnotationMethodEnum.ValueLabels)
            {
                foreach (KeyValuePair<double, string> label in axis.ValueLabels.Items)
                {
                    g.DrawString(label.Value, Font, Brushes.Black, at(label.Key));
                }
                return;
            }
            double step = axis.AutoMajor || !(axis.UnitMajor > 0) ? NiceStep(max - min) : axis.UnitMajor;
            for (double v = Math.Ceiling(min / step) * step; v <= max + step * 1e-9 && step > 0; v += step)
            {
                PointF p = at(v);
                g.DrawString(v.ToString("0.###"), Font, Brushes.Black, p.X - 30, p.Y - 6);
            }
        }

        private static double NiceStep(double range)
        {
            double raw = range / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag;
        }
    }

    public class Chart3DArea
    {
        internal Chart3DArea(C1Chart3D chart)
        {
            AxisX = new Chart3DAxis(chart);
            AxisY = new Chart3DAxis(chart);
            AxisZ = new Chart3DAxis(chart);
            View = new Chart3DView(chart);
        }

        public Chart3DAxis AxisX { get; private set; }
        public Chart3DAxis AxisY { get; private set; }
        public Chart3DAxis AxisZ { get; private set; }
        public Chart3DView View { get; private set; }
        /// <summary>The area fills the control.</summary>
        public Point Location { get { return Point.Empty; } }
    }

    public class Chart3DView
    {
        private readonly C1Chart3D _chart;

        internal Chart3DView(C1Chart3D chart)
        {
            _chart = chart;
            ResetTransformation();
        }

        internal double Azimuth { get; set; }
        internal double Elevation { get; set; }

        public void ResetTransformation()
        {
            Azimuth = 35;
            Elevation = 30;
            _chart.Invalidate();
        }
    }

    public class Chart3DAxis
    {
        private readonly C1Chart3D _chart;

        internal Chart3DAxis(C1Chart3D chart)
        {
            _chart = chart;
            AutoMin = AutoMax = AutoMajor = AutoMinor = true;
            ValueLabels = new Chart3DValueLabels(chart);
        }

        public string Text { get; set; } = string.Empty;
        public AnnotationMethodEnum AnnoMethod { get; set; }
        /// <summary>
        /// Unlike Min and Max, these auto properties do not call Invalidate, so a change shows only
        /// at the next repaint. The real control redraws when its axis scaling changes. AutoMinor
        /// is stored but never read, so no minor ticks are drawn.
        /// </summary>
        public bool AutoMajor { get; set; }
        public bool AutoMinor { get; set; }
        public bool AutoMax { get; set; }
        public bool AutoMin { get; set; }
        public double UnitMajor { get; set; }
        public Chart3DValueLabels ValueLabels { get; private set; }
        private double _min, _max;

        public double Min
        {
            get { return _min; }
            set { _min = value; _chart.Invalidate(); }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; _chart.Invalidate(); }
        }
    }

    public class Chart3DValueLabels
    {
        private readonly C1Chart3D _chart;
        internal readonly List<KeyValuePair<double, string>> Items = new List<KeyValuePair<double, string>>();

        internal Chart3DValueLabels(C1Chart3D chart)
        {
            _chart = chart;
        }

        public void Add(double value, string text)
        {
            Items.Add(new KeyValuePair<double, string>(value, text));
            _chart.Invalidate();
        }

        public void Clear()
        {
            Items.Clear();
            _chart.Invalidate();
        }
    }

    public class Chart3DGroups
    {
        internal Chart3DGroups(C1Chart3D chart)
        {
            Group0 = new Chart3DGroup(chart);
        }

        public Chart3DGroup Group0 { get; private set; }
    }

    public class Chart3DGroup
    {
        private readonly C1Chart3D _chart;
        private Chart3DTypeEnum _chartType;

        internal Chart3DGroup(C1Chart3D chart)
        {
            _chart = chart;
            ChartData = new Chart3DData(chart);
        }

        public Chart3DData ChartData { get; private set; }

        public Chart3DTypeEnum ChartType
        {
            get { return _chartType; }
            set { _chartType = value; _chart.Invalidate(); }
        }
    }

    public class Chart3DData
    {
        private readonly C1Chart3D _chart;
        private Chart3DDataSetGrid _grid;

        internal Chart3DData(C1Chart3D chart)
        {
            _chart = chart;
        }

        public Chart3DDataSetGrid SetGrid
        {
            get { return _grid; }
            set { _grid = value; _chart.Invalidate(); }
        }
    }

    /// <summary>
    /// A regular grid: Values[i, j] is the height at X = x0 + i * dx, Y = y0 + j * dy.
    /// </summary>
    public class Chart3DDataSetGrid
    {
        public Chart3DDataSetGrid(double x0, double y0, double dx, double dy, double[,] values)
        {
            X0 = x0;
            Y0 = y0;
            DX = dx;
            DY = dy;
            Values = values;
        }

        internal double X0 { get; private set; }
        internal double Y0 { get; private set; }
        internal double DX { get; private set; }
        internal double DY { get; private set; }
        internal double[,] Values { get; private set; }
    }
}
