using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENNORIO.Common
{
    /// <summary>
    /// A modal notice that closes itself after the given time.
    /// </summary>
    public static class AutoClosingMessageBox
    {
        /// <summary>
        /// The timeout is in milliseconds and must be at least 1, as Timer.Interval rejects smaller
        /// values.
        /// </summary>
        public static void Show(string text, string caption, int timeout)
        {
            using (Form form = new Form())
            using (Timer timer = new Timer())
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(20, 20);
                label.Text = text;
                form.Controls.Add(label);
                form.Text = caption;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(0, 0, 20, 20);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                // With no control box, the timer is the way the notice ends.
                form.ControlBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;

                timer.Interval = timeout;
                // A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
                // loop of ShowDialog.
                timer.Tick += delegate { form.Close(); };
                timer.Start();
                // Blocks until the timer closes the form; the using blocks then dispose both.
                form.ShowDialog();
            }
        }
    }
}
