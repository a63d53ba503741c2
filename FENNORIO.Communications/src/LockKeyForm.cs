/*
 * Shows a small dialog that collects a four-byte unlock key, one byte per numeric box, and returns
 * it through ECMKey. The constructor builds the controls and then names the key caption after the
 * given lock type. Each box selects its whole text when it gets focus. OK and Cancel close the
 * dialog with the matching DialogResult, and they are also the Enter and Escape buttons.
 */
namespace FENNORIO.Communications
{
    using FENNORIO.Common;
    using FENNORIO.Communications;
    using FENNORIO.Messages;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for LockKeyForm.
    /// </summary>
    public class LockKeyForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        private Label lblKey;
        private Label label1;
        private Button cmdOK;
        private Button cmdCancel;
        private NumericUpDown numKey1;
        private NumericUpDown numKey2;
        private NumericUpDown numKey3;
        private NumericUpDown numKey4;

        public LockKeyForm(LockType lockType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This must run after InitializeComponent, because lblKey is null until then; it
            // replaces the designer caption "Calibration Key" with the enum name followed by "
            // Key".
            lblKey.Text = lockType.ToString() + " Key";
        }

        public byte[] ECMKey
        {
            get
            {
                // Index 0 comes from the leftmost box and index 3 from the rightmost. Every box
                // allows 0 to 255, so each value fits a byte. If a cast throws, the bytes not yet
                // set stay 0 and the array is still returned.
                byte[] key = new byte[4];
                try
                {
                    key[0] = (byte)numKey1.Value;
                    key[1] = (byte)numKey2.Value;
                    key[2] = (byte)numKey3.Value;
                    key[3] = (byte)numKey4.Value;
                }
                catch (Exception)
                { }

                return key;
            }
        }
        
        private void numKey1_Enter(object sender, System.EventArgs e)
        {
            // Selecting the whole text means typed digits replace the shown value instead of
            // adding to it.
            numKey1.Select(0, numKey1.Text.Length);
        }

        private void numKey2_Enter(object sender, System.EventArgs e)
        {
            numKey2.Select(0, numKey2.Text.Length);
        }

        private void numKey3_Enter(object sender, System.EventArgs e)
        {
            numKey3.Select(0, numKey3.Text.Length);
        }

        private void numKey4_Enter(object sender, System.EventArgs e)
        {
            numKey4.Select(0, numKey4.Text.Length);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblKey = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.numKey1 = new System.Windows.Forms.NumericUpDown();
            this.numKey2 = new System.Windows.Forms.NumericUpDown();
            this.numKey3 = new System.Windows.Forms.NumericUpDown();
            this.numKey4 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numKey1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKey2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKey3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKey4)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(8, 16);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(100, 16);
            this.lblKey.TabIndex = 0;
            this.lblKey.Text = "Calibration Key";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Please enter the unlock key for the ECM";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(79, 72);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(159, 72);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(88, 14);
            this.numKey1.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0});
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(50, 20);
            this.numKey1.TabIndex = 1;
            this.numKey1.Enter += new System.EventHandler(this.numKey1_Enter);
            // 
            // numKey2
            // 
            this.numKey2.Location = new System.Drawing.Point(144, 14);
            this.numKey2.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0});
            this.numKey2.Name = "numKey2";
            this.numKey2.Size = new System.Drawing.Size(50, 20);
            this.numKey2.TabIndex = 2;
            this.numKey2.Enter += new System.EventHandler(this.numKey2_Enter);
            // 
            // numKey3
            // 
            this.numKey3.Location = new System.Drawing.Point(200, 14);
            this.numKey3.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0});
            this.numKey3.Name = "numKey3";
            this.numKey3.Size = new System.Drawing.Size(50, 20);
            this.numKey3.TabIndex = 3;
            this.numKey3.Enter += new System.EventHandler(this.numKey3_Enter);
            // 
            // numKey4
            // 
            this.numKey4.Location = new System.Drawing.Point(256, 14);
            this.numKey4.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0});
            this.numKey4.Name = "numKey4";
            this.numKey4.Size = new System.Drawing.Size(50, 20);
            this.numKey4.TabIndex = 4;
            this.numKey4.Enter += new System.EventHandler(this.numKey4_Enter);
            // 
            // LockKeyForm
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(313, 102);
            this.ControlBox = false;
            this.Controls.Add(this.numKey4);
            this.Controls.Add(this.numKey3);
            this.Controls.Add(this.numKey2);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LockKeyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ECM Key";
            ((System.ComponentModel.ISupportInitialize)(this.numKey1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKey2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKey3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKey4)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
