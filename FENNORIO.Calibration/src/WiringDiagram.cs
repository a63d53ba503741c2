using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// A form used as a pop up display for the wiring diagram.
    /// </summary>
    public partial class WiringDiagram : Form
    {
        private float zoom = 1.0f;
        private Image _image;
        private Point mouseDown;
        private int startx, starty, imgx, imgy;
        private float originalZoom;
        private bool mousepressed = false;

        #region Variables for use in the paint method
        private int minimgx, differenceX;
        #endregion

        #region Variables for use in the paint method
        private int minimgy, differenceY;
        #endregion

        #region Variables for use in the paint method
        private float _widthScaleFactor;
        private float _imgheight;
        private float _heightScaleFactor;
        #endregion

        /// <summary>
        /// Constructor for the form.
        /// </summary>
        public WiringDiagram()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the image that will be displayed in the form.
        /// </summary>
        /// <param name="image">The image to be used.</param>
        public void setWiringDiagram(Image image)
        {
            try
            {
                _image = image;
                Graphics g = CreateGraphics();
                // Scales the image to fill the box's width. DrawImage at a point scales by screen
                // DPI over image DPI, and the second factor cancels that. Example: an image 1664
                // px wide at 192 dpi, on a 96 dpi screen in an 832 px box, gives 0.5 × 2 = 1.0.
                zoom = ((float)picBoxWiringDiagram.Width / (float)image.Width) * (image.HorizontalResolution / g.DpiX);
                originalZoom = zoom;

                // Multiplied by zoom in Paint, this gives the image's drawn width in screen
                // pixels. At originalZoom that width equals the box width.
                _widthScaleFactor = picBoxWiringDiagram.Width / zoom;
                // Image height when fitted to the box width. The integer product is divided with
                // integer division, so it is truncated before becoming a float.
                _imgheight = (picBoxWiringDiagram.Width * _image.Height) / _image.Width;
                _heightScaleFactor = _imgheight / zoom;
                // The handler is hooked only after the image's size was read. A null image throws
                // before this point, and the catch leaves Paint unhooked.
                picBoxWiringDiagram.Paint += new PaintEventHandler(picBoxWiringDiagram_Paint);
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Method called when the picture box is resized.
        /// </summary>
        /// <param name="sender">The picture box to be resized.</param>
        /// <param name="e">Event data for the resize.</param>
        private void picBoxWiringDiagram_Resize(object sender, EventArgs e)
        {
            // Repaints so the Paint clamps use the new box size.
            picBoxWiringDiagram.Refresh();
        }

        /// <summary>
        /// Mouse movement method for the image.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event activated from the mouse move event.</param>
        private void picBoxWiringDiagram_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point ptm = e.Location;
                int xDelta = ptm.X - mouseDown.X;
                int yDelta = ptm.Y - mouseDown.Y;
                // Offsets are in image units, so the screen drag is divided by zoom. They are
                // measured from the press anchor, so rounding does not build up. Example: a 50 px
                // drag at zoom 0.5 moves imgx by 100.
                imgx = (int)(startx + xDelta / zoom);
                imgy = (int)(starty + yDelta / zoom);
            }

            picBoxWiringDiagram.Refresh();
        }

        /// <summary>
        /// Mouse down method for the image.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event activitated from the mouse down event.</param>
        private void picBoxWiringDiagram_MouseDown(object sender, EventArgs e)
        {
            var me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Left)
            {
                Cursor = Cursors.SizeAll;

                // Takes the anchor only once per press. MouseUp clears the flag.
                if (!mousepressed)
                {
                    mousepressed = true;
                    mouseDown = me.Location;
                    startx = imgx;
                    starty = imgy;
                }
            }
        }

        /// <summary>
        /// Mouse up method for the image.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event activated from the mouse up event.</param>
        private void picBoxWiringDiagram_MouseUp(object sender, EventArgs e)
        {
            mousepressed = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Mouse wheel method for the image.
        /// </summary>
        /// <param name="e">Event activated from the mouse wheel event.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            float prevZoom = zoom;

            if (e.Delta > 0)
            {
                zoom += 0.1f;
            }
            else if (e.Delta < 0)
            {
                // The 0.01 floor keeps zoom positive, so the divisions by zoom never divide by
                // zero.
                zoom = Math.Max(zoom - 0.1f, 0.01f);
            }

            Point ptm = e.Location;

            // Picture-box coordinates of the cursor. The box sits below the menu strip.
            int xGrab = ptm.X - picBoxWiringDiagram.Location.X;
            int yGrab = ptm.Y - picBoxWiringDiagram.Location.Y;

            int xLoc = (int)(xGrab / prevZoom);
            int yLoc = (int)(yGrab / prevZoom);

            int xLoc2 = (int)(xGrab / zoom);
            int yLoc2 = (int)(yGrab / zoom);

            // Shifts the offset so the image point under the cursor stays put. Example: xGrab 400
            // with zoom going from 1.0 to 1.1 gives 363 − 400, so imgx moves by −37.
            imgx = (xLoc2 - xLoc) + imgx;
            imgy = (yLoc2 - yLoc) + imgy;

            picBoxWiringDiagram.Refresh();
        }

        /// <summary>
        /// Paint method for the image.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event that paints the image.</param>
        private void picBoxWiringDiagram_Paint(object sender, PaintEventArgs e)
        {
            // differenceX is how far the drawn image overhangs the box in screen pixels. minimgx
            // is the same distance in image units, because DrawImage runs under ScaleTransform.
            differenceX = (int)(_widthScaleFactor * zoom) - picBoxWiringDiagram.Width;
            minimgx = (int)(differenceX / zoom);

            differenceY = (int)(_heightScaleFactor * zoom) - picBoxWiringDiagram.Height;
            minimgy = (int)(differenceY / zoom);

            if (imgx > 0)
            {
                imgx = 0;
            }

            if (imgy > 0)
            {
                imgy = 0;
            }

            // This runs after the zero clamp, so it wins. When the image is narrower than the box,
            // differenceX is negative and the test always passes, so imgx turns positive and the
            // image sits against the right edge.
            if (Math.Abs(imgx) * zoom > differenceX)
            {
                imgx = -minimgx;
            }

            if (Math.Abs(imgy) * zoom > differenceY)
            {
                imgy = -minimgy;
            }

            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            e.Graphics.ScaleTransform(zoom, zoom);
            e.Graphics.DrawImage(_image, imgx, imgy);
        }

        /// <summary>
        /// Method relating movement with the picture box using the arrow keys and page up and down keys.
        /// </summary>
        /// <param name="msg">Event activated from keyboard presses.</param>
        /// <param name="keyData">The key that was pressed.</param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                switch (keyData)
                {
                    case Keys.Right:
                        // Pans a tenth of the box per key press, in image units. Example: width
                        // 832 at zoom 2 moves 41. Paint clamps the result.
                        imgx -= (int)((picBoxWiringDiagram.Width * .1f) / zoom);
                        picBoxWiringDiagram.Refresh();
                        break;
                    case Keys.Left:
                        imgx += (int)((picBoxWiringDiagram.Width * .1f) / zoom);
                        picBoxWiringDiagram.Refresh();
                        break;
                    case Keys.Down:
                        imgy -= (int)((picBoxWiringDiagram.Height * .1f) / zoom);
                        picBoxWiringDiagram.Refresh();
                        break;
                    case Keys.Up:
                        imgy += (int)((picBoxWiringDiagram.Height * .1f) / zoom);
                        picBoxWiringDiagram.Refresh();
                        break;
                    case Keys.PageDown:
                        zoom = Math.Max(zoom - 0.1f, 0.01f);
                        picBoxWiringDiagram.Refresh();
                        break;
                    case Keys.PageUp:
                        zoom += 0.1f;
                        picBoxWiringDiagram.Refresh();
                        break;
                }
            }
            // Returns the base result, so the keys are still passed on after panning or zooming.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Handles the zoom in menu item which enlarges the image for viewing.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event activated from the zoom in menu selection.</param>
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoom += 0.1f;
            picBoxWiringDiagram.Refresh();
        }

        /// <summary>
        /// Handles the zoom out menu item which shrinks the image for viewing.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event activated from the zoom out menu selection.</param>
        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zoom = Math.Max(zoom - 0.1f, 0.01f);
            picBoxWiringDiagram.Refresh();
        }

        /// <summary>
        /// Handles the original zoom menu item which returns the image to its original size.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event activated from the original zoom level menu selection.</param>
        private void originalZoomLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the zoom is reset. Paint pulls the pan offset back into range.
            zoom = originalZoom;
            picBoxWiringDiagram.Refresh();
        }

        /// <summary>
        /// Handles the help menu item and opens a message box of controls for the image.
        /// </summary>
        /// <param name="sender">Object that triggers the method.</param>
        /// <param name="e">Event triggered by the help menu.</param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string helpMessage = "To zoom in you can use page up, mouse wheel or the " +
                "Zoom In button." +
                "\nTo zoom out you can use page down, mouse wheel or Zoom Out button." +
                "\nTo pan you can hold down the left mouse button and drag or use the " +
                "arrow keys.";
            string caption = "Help";
            MessageBox.Show(helpMessage, caption);
        }

        private void WiringDiagram_Load(object sender, EventArgs e)
        {

        }
    }
}
