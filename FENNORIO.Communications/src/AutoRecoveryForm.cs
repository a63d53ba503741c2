namespace FENNORIO.Communications
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using FENNORIO.Common;
    using FENNORIO.Configuration;
    using FENNORIO.Messages;

    /// <summary>
    /// Reconnects a bridge that lost the ECM the way StartCommunication connects it: a connect
    /// message, then a new ECM session (unlock state and DAQ lists set up again). The dialog
    /// answers OK when that succeeded, Cancel when every attempt failed or the user closed it.
    /// </summary>
    public class AutoRecoveryForm : Form
    {
        private const int MAX_ATTEMPTS = 3;

        private readonly GUICommBridge _bridge;
        private readonly uint _canMessageThrottle;
        private Label statusLabel;

        public AutoRecoveryForm(GUICommBridge bridge, string title, uint canMessageThrottle)
        {
            _bridge = bridge;
            _canMessageThrottle = canMessageThrottle;
            InitializeComponent();
            Text = title;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            new Thread(Reconnect) { Name = "Auto Recovery", IsBackground = true }.Start();
        }

        /// <summary>
        /// Runs off the UI thread, since a blocking connect waits up to 10 s for its reply.
        /// </summary>
        private void Reconnect()
        {
            for (int attempt = 1; attempt <= MAX_ATTEMPTS && _bridge != null; attempt++)
            {
                string status = "Reconnecting to the ECM, attempt " + attempt + " of " + MAX_ATTEMPTS + "...";
                OnUIThread(() => statusLabel.Text = status);
                try
                {
                    _bridge.SendBlockingMessage(new ConnectMessage(Config.Instance.CRO, _canMessageThrottle));
                    OnUIThread(StartSession);
                    return;
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
            }

            OnUIThread(() => DialogResult = DialogResult.Cancel);
        }

        /// <summary>
        /// On the UI thread, because the session's DAQ setup shows its progress dialog.
        /// </summary>
        private void StartSession()
        {
            try
            {
                _bridge.StartECMSession();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ex.ShowCommonExceptionDialog("Automatic recovery");
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Nothing is done once the user has closed the dialog.
        /// </summary>
        private void OnUIThread(MethodInvoker action)
        {
            try
            {
                BeginInvoke(new MethodInvoker(() => { if (Visible) action(); }));
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void InitializeComponent()
        {
            this.statusLabel = new Label();
            this.SuspendLayout();
            this.statusLabel.Location = new Point(12, 12);
            this.statusLabel.Size = new Size(340, 40);
            this.statusLabel.Text = "Reconnecting to the ECM...";
            this.ClientSize = new Size(364, 64);
            this.Controls.Add(this.statusLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
