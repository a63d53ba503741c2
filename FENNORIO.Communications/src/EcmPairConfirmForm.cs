/*
 * A fixed-size dialog centred on its parent: Pair closes it with OK and Cancel with Cancel through
 * their DialogResult, and Enter and Escape press them.
 */
namespace FENNORIO.Communications
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks whether an unpaired gateway is to be paired with the connected ECM; OK pairs.
    /// </summary>
    public class EcmPairConfirmForm : Form
    {
        private Label messageLabel;
        private Button pairButton;
        private Button cancelButton;

        public EcmPairConfirmForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.pairButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.messageLabel.Location = new Point(12, 12);
            this.messageLabel.Size = new Size(300, 45);
            this.messageLabel.Text = "The gateway is not paired with an ECM. Pair it with the connected ECM?" +
                                     " Once paired, the gateway works only with this ECM.";
            this.pairButton.DialogResult = DialogResult.OK;
            this.pairButton.Location = new Point(82, 65);
            this.pairButton.Size = new Size(75, 23);
            this.pairButton.Text = "Pair";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(167, 65);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.pairButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(324, 100);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.pairButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pair ECM";
            this.ResumeLayout(false);
        }
    }
}
