using System.Drawing;

using C1.Win.C1Ribbon;

namespace FENNORIO.Main
{
    /// <summary>
    /// A ribbon edit box for a longer text, such as the description of a calibration. EditText is
    /// the text in the box.
    /// </summary>
    public class RibbonMultiLineEditBox : RibbonEditBox
    {
        public string EditText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The colours and font the designer gives the box. They are kept here; the ribbon draws
        /// the box in its own.
        /// </summary>
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Font Font { get; set; }
    }
}
