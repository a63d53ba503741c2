using System.Drawing;
using System.Windows.Forms;

namespace FENNORIO.Gauges
{
    /// <summary>
    /// This panel paints no background of its own, so content under it stays visible.
    /// </summary>
    public class TransparentPanel : Panel
    {
        public TransparentPanel()
        {
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Add the WS_EX_TRANSPARENT extended style on top of the base CreateParams.
                CreateParams cp = base.CreateParams;
                // magic number for windows form : WS_EX_TRANSPARENT = 32
                cp.ExStyle = cp.ExStyle | 32;
                return cp;
            }
        }

        protected void InvalidateEx()
        {
            if (Parent == null)
                return;
            Rectangle rc = new Rectangle(this.Location, this.Size);
            // This repaints the parent's area under the panel, and its children, so the background
            // shows through again.
            Parent.Invalidate(rc, true);
        }

        // ignore this event
        protected override void OnPaintBackground(PaintEventArgs pevent) { }
    }
}
