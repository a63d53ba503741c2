/*
 * Shows a fixed dialog naming the program with VersionInfo.Version; OK closes it with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FENNORIO.Common;

namespace FENNORIO.Main
{
    /// <summary>
    /// Names the program and its version.
    /// </summary>
    public class AboutForm : Form
    {
        private Label productLabel;
        private Button okButton;

        public AboutForm()
        {
            InitializeComponent();
            // Text is set after InitializeComponent, which creates the label.
            productLabel.Text = "FENNORIO" + Environment.NewLine + "Version " + VersionInfo.Version;
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            this.productLabel.Location = new Point(12, 12);
            this.productLabel.Size = new Size(260, 40);
            this.productLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(105, 60);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(284, 95);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About FENNORIO";
            this.ResumeLayout(false);
        }
    }
}
