using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace FENNORIO.Common
{
    /// <summary>
    /// Shows the progress of a message being sent. Each UpdateProgress adds its count to the
    /// progress (DAQManager raises 1 per parameter set up). The dialog closes with OK once the
    /// total is reached, and with Abort when the user aborts.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly uint _total;
        private long _current;
        private ProgressBar progressBar;
        private Button abortButton;

        public ProgressForm(uint total, string title)
        {
            _total = total;
            InitializeComponent();
            Text = title;
            progressBar.Maximum = (int)total;
        }

        /// <summary>
        /// Called from the communication thread, also before the dialog is shown; the display is
        /// updated on the UI thread, and OnLoad picks up what came before.
        /// </summary>
        public void UpdateProgress(uint current)
        {
            Interlocked.Add(ref _current, current);
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(ShowProgress));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowProgress();
        }

        private void ShowProgress()
        {
            long current = Interlocked.Read(ref _current);
            progressBar.Value = (int)Math.Min(current, _total);
            if (current >= _total)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.abortButton = new Button();
            this.SuspendLayout();
            this.progressBar.Location = new Point(12, 12);
            this.progressBar.Size = new Size(300, 23);
            this.abortButton.DialogResult = DialogResult.Abort;
            this.abortButton.Location = new Point(125, 45);
            this.abortButton.Size = new Size(75, 23);
            this.abortButton.Text = "Abort";
            this.ClientSize = new Size(324, 80);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.abortButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
