/*
 * A plain, resizable trace window with a single content control: a read-only, multi-line text box
 * that fills it and scrolls vertically, into which trace text is written.
 */
namespace FENNORIO.Communications
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The window CommTraceDispatch fills with the communication trace.
    /// </summary>
    public class CommTrace : Form
    {
        public TextBox Message;

        public CommTrace()
        {
            this.Message = new TextBox();
            // Docking to fill makes the box resize with the 500 by 400 window around it.
            this.Message.Dock = DockStyle.Fill;
            this.Message.Multiline = true;
            this.Message.ReadOnly = true;
            this.Message.ScrollBars = ScrollBars.Vertical;
            this.ClientSize = new Size(500, 400);
            this.Controls.Add(this.Message);
            this.Text = "Communication Trace";
        }
    }
}
