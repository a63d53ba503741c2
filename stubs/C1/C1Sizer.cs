// Stands in for ComponentOne C1Sizer (namespace C1.Win.C1Sizer): a panel whose client area is split
// into row and column bands, set by GridDefinition ("weight:_:_;..." for the rows, a tab, then the
// columns) or by code through Grid; each band's Bounds is its share of the client area by weight,
// with SplitterWidth between bands. Children placed by the designer keep their share of the panel
// when it is resized.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    public class C1Sizer : Panel, ISupportInitialize
    {
        private readonly Grid _grid;
        private int _splitterWidth = 4;
        private Dictionary<Control, RectangleF> _shares;

        public C1Sizer()
        {
            _grid = new Grid(this);
        }

        public Grid Grid { get { return _grid; } }

        /// <summary>
        /// The width only leaves a gap between bands here, unlike C1Sizer, whose splitters the user
        /// can also drag to resize the bands beside them.
        /// </summary>
        public int SplitterWidth
        {
            get { return _splitterWidth; }
            set { _splitterWidth = value; PerformLayout(); }
        }

        public string GridDefinition
        {
            get { return _grid.Rows.Definition() + "\t" + _grid.Columns.Definition(); }
            set
            {
                string[] parts = (value ?? string.Empty).Split('\t');
                _grid.Rows.Read(parts[0]);
                _grid.Columns.Read(parts.Length > 1 ? parts[1] : string.Empty);
                PerformLayout();
            }
        }

        public void BeginInit() { }

        /// <summary>Notes where the designer put each undocked child, as a share of the client area.</summary>
        public void EndInit()
        {
            Size size = ClientSize;
            if (size.Width <= 0 || size.Height <= 0) return;
            _shares = new Dictionary<Control, RectangleF>();
            foreach (Control c in Controls)
            {
                if (c.Dock == DockStyle.None)
                    _shares[c] = new RectangleF((float)c.Left / size.Width, (float)c.Top / size.Height,
                        (float)c.Width / size.Width, (float)c.Height / size.Height);
            }
        }

        /// <summary>
        /// Children are not fitted to the bands in this stub but scaled with the panel from where
        /// the designer left them, unlike C1Sizer, which snaps each child to the cells it covers.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_shares == null) return;
            Size size = ClientSize;
            foreach (KeyValuePair<Control, RectangleF> share in _shares)
            {
                if (share.Key.Parent != this) continue;
                RectangleF f = share.Value;
                share.Key.SetBounds((int)Math.Round(f.X * size.Width), (int)Math.Round(f.Y * size.Height),
                    (int)Math.Round(f.Width * size.Width), (int)Math.Round(f.Height * size.Height));
            }
        }
    }

    public class Grid
    {
        internal Grid(C1Sizer owner)
        {
            Rows = new BandCollection(owner, true);
            Columns = new BandCollection(owner, false);
        }

        public BandCollection Rows { get; private set; }
        public BandCollection Columns { get; private set; }

        public void Clear()
        {
            Rows.Count = 0;
            Columns.Count = 0;
        }
    }

    public class Band
    {
        private readonly BandCollection _owner;

        internal Band(BandCollection owner, float size)
        {
            _owner = owner;
            Size = size;
        }

        /// <summary>The band's weight against the other bands.</summary>
        public float Size { get; set; }

        public int Index { get { return _owner.IndexOf(this); } }
        public Rectangle Bounds { get { return _owner.BoundsOf(Index); } }
    }

    public class BandCollection : IEnumerable<Band>
    {
        private readonly C1Sizer _owner;
        private readonly bool _rows;
        private readonly List<Band> _bands = new List<Band>();

        internal BandCollection(C1Sizer owner, bool rows)
        {
            _owner = owner;
            _rows = rows;
        }

        /// <summary>Bands added here share the space equally with the others.</summary>
        public int Count
        {
            get { return _bands.Count; }
            set
            {
                while (_bands.Count > Math.Max(value, 0)) _bands.RemoveAt(_bands.Count - 1);
                while (_bands.Count < value) _bands.Add(new Band(this, _bands.Count == 0 ? 1f : Total() / _bands.Count));
                _owner.PerformLayout();
            }
        }

        public Band this[int index] { get { return _bands[index]; } }

        public void SetSizes(params int[] sizes)
        {
            for (int i = 0; i < sizes.Length && i < _bands.Count; i++)
                _bands[i].Size = sizes[i];
            _owner.PerformLayout();
        }

        public int IndexOf(Band band) { return _bands.IndexOf(band); }
        public IEnumerator<Band> GetEnumerator() { return _bands.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _bands.GetEnumerator(); }

        private float Total()
        {
            float t = 0;
            foreach (Band b in _bands) t += b.Size;
            return t;
        }

        internal Rectangle BoundsOf(int index)
        {
            Rectangle client = _owner.ClientRectangle;
            int length = (_rows ? client.Height : client.Width) - _owner.SplitterWidth * Math.Max(0, _bands.Count - 1);
            float total = Total(), before = 0;
            for (int i = 0; i < index; i++) before += _bands[i].Size;
            int start = total > 0 ? (int)Math.Round(length * before / total) : 0;
            int end = total > 0 ? (int)Math.Round(length * (before + _bands[index].Size) / total) : 0;
            start += index * _owner.SplitterWidth;
            end += index * _owner.SplitterWidth;
            return _rows ? new Rectangle(client.X, client.Y + start, client.Width, end - start)
                : new Rectangle(client.X + start, client.Y, end - start, client.Height);
        }

        internal void Read(string definition)
        {
            _bands.Clear();
            foreach (string entry in definition.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                float size;
                if (float.TryParse(entry.Split(':')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                    _bands.Add(new Band(this, size));
            }
        }

        internal string Definition()
        {
            StringBuilder sb = new StringBuilder();
            // The two flags after each weight are dropped by Read and always written as False,
            // unlike C1Sizer, which keeps each band's flags in its definition.
            foreach (Band b in _bands)
                sb.Append(b.Size.ToString(CultureInfo.InvariantCulture)).Append(":False:False;");
            return sb.ToString();
        }
    }
}
