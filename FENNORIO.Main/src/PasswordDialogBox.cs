/*
 * Builds a fixed-size password prompt by hand; Enter and Esc close it through AcceptButton and
 * CancelButton, which set the DialogResult that passwordMatch checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENNORIO.Main
{
    /// <summary>
    /// Asks for a password; it matches when the entry equals passwordNeedsToBe and the user
    /// pressed OK.
    /// </summary>
    public class PasswordDialogBox : Form
    {
        private TextBox passwordTextBox;
        private Button okButton;
        private Button cancelButton;

        public PasswordDialogBox()
        {
            InitializeComponent();
        }

        public string passwordNeedsToBe { get; set; }

        public bool passwordMatch
        {
            // Uses case-sensitive string equality, and a Cancel or a closed window gives false
            // even when the text matches.
            get { return DialogResult == DialogResult.OK && passwordTextBox.Text == passwordNeedsToBe; }
        }

        private void InitializeComponent()
        {
            this.passwordTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.passwordTextBox.Location = new Point(12, 12);
            this.passwordTextBox.Size = new Size(200, 20);
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(32, 42);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(117, 42);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(224, 77);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enter Password";
            this.ResumeLayout(false);
        }
    }
}
