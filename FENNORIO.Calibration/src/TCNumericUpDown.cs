using System;
using System.Windows.Forms;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// A NumericUpDown that knows the table cell or array element its value stands for.
    /// </summary>
    public class TCNumericUpDown : NumericUpDown
    {
        public int Column { get; set; }
        public int Row { get; set; }
        public object ReferencingValueArray { get; set; }
        public int ReferencingValueIndex { get; set; }

        /// <summary>
        /// A value from outside Minimum..Maximum (read from the ECM or live) is shown at the
        /// nearest end instead of throwing.
        /// </summary>
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        /// <summary>
        /// Keeps the height of one line of text, as on .NET, where a smaller layout cell would
        /// squeeze it on Mono.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, PreferredHeight, specified);
        }
    }
}
