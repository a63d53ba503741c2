namespace FENNORIO.Calibration
{
    partial class FaultCodeDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.textBoxDecimalCode = new C1.Win.C1Input.C1TextBox();
            this.textBoxTitle = new C1.Win.C1Input.C1TextBox();
            this.textBoxDescription = new C1.Win.C1Input.C1TextBox();
            this.lblDecimalCode = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.lblHexCode = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.lblTitle = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.lblDescription = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.lblWiringDiagram = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.WiringDiagramThumbnail = new C1.Win.C1Input.C1PictureBox();
            this.textBoxHexCode = new C1.Win.C1Input.C1TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDecimalCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WiringDiagramThumbnail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHexCode)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxDecimalCode
            // 
            this.textBoxDecimalCode.Location = new System.Drawing.Point(324, 12);
            this.textBoxDecimalCode.Name = "textBoxDecimalCode";
            this.textBoxDecimalCode.Size = new System.Drawing.Size(154, 18);
            this.textBoxDecimalCode.TabIndex = 9;
            this.textBoxDecimalCode.Tag = null;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(12, 54);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(466, 18);
            this.textBoxTitle.TabIndex = 11;
            this.textBoxTitle.Tag = null;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(12, 99);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(464, 98);
            this.textBoxDescription.TabIndex = 12;
            this.textBoxDescription.Tag = null;
            // 
            // lblDecimalCode
            // 
            this.lblDecimalCode.Location = new System.Drawing.Point(244, 11);
            this.lblDecimalCode.Name = "lblDecimalCode";
            this.lblDecimalCode.Size = new System.Drawing.Size(77, 23);
            this.lblDecimalCode.TabIndex = 4;
            this.lblDecimalCode.Text = "Decimal Code:";
            this.lblDecimalCode.UseMnemonic = true;
            // 
            // lblHexCode
            // 
            this.lblHexCode.Location = new System.Drawing.Point(12, 11);
            this.lblHexCode.Name = "lblHexCode";
            this.lblHexCode.Size = new System.Drawing.Size(64, 23);
            this.lblHexCode.TabIndex = 5;
            this.lblHexCode.Text = "Hex Code:";
            this.lblHexCode.UseMnemonic = true;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 35);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(87, 23);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Error Title";
            this.lblTitle.UseMnemonic = true;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 80);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(87, 23);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = "Description";
            this.lblDescription.UseMnemonic = true;
            // 
            // lblWiringDiagram
            // 
            this.lblWiringDiagram.Location = new System.Drawing.Point(12, 203);
            this.lblWiringDiagram.Name = "lblWiringDiagram";
            this.lblWiringDiagram.Size = new System.Drawing.Size(87, 23);
            this.lblWiringDiagram.TabIndex = 8;
            this.lblWiringDiagram.Text = "Wiring Diagram";
            this.lblWiringDiagram.UseMnemonic = true;
            // 
            // WiringDiagramThumbnail
            // 
            this.WiringDiagramThumbnail.Location = new System.Drawing.Point(12, 232);
            this.WiringDiagramThumbnail.Name = "WiringDiagramThumbnail";
            this.WiringDiagramThumbnail.Size = new System.Drawing.Size(466, 315);
            this.WiringDiagramThumbnail.TabIndex = 3;
            this.WiringDiagramThumbnail.TabStop = false;
            this.WiringDiagramThumbnail.Click += new System.EventHandler(this.WiringDiagramThumbnail_Click);
            this.WiringDiagramThumbnail.MouseEnter += new System.EventHandler(this.WiringDiagramThumbnail_MouseEnter);
            this.WiringDiagramThumbnail.MouseLeave += new System.EventHandler(this.WiringDiagramThumbnail_MouseLeave);
            // 
            // textBoxHexCode
            // 
            this.textBoxHexCode.Location = new System.Drawing.Point(80, 12);
            this.textBoxHexCode.Name = "textBoxHexCode";
            this.textBoxHexCode.Size = new System.Drawing.Size(154, 18);
            this.textBoxHexCode.TabIndex = 10;
            this.textBoxHexCode.Tag = null;
            // 
            // FaultCodeDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 563);
            this.Controls.Add(this.WiringDiagramThumbnail);
            this.Controls.Add(this.textBoxHexCode);
            this.Controls.Add(this.textBoxDecimalCode);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.lblDecimalCode);
            this.Controls.Add(this.lblHexCode);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblWiringDiagram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(504, 597);
            this.MinimumSize = new System.Drawing.Size(504, 597);
            this.Name = "FaultCodeDetails";
            this.ShowIcon = false;
            this.Text = "Fault Code Details";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDecimalCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WiringDiagramThumbnail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHexCode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1Input.C1TextBox textBoxDecimalCode;
        private C1.Win.C1Input.C1TextBox textBoxTitle;
        private C1.Win.C1Input.C1TextBox textBoxDescription;
        private C1.Win.C1SuperTooltip.C1SuperLabel lblDecimalCode;
        private C1.Win.C1SuperTooltip.C1SuperLabel lblHexCode;
        private C1.Win.C1SuperTooltip.C1SuperLabel lblTitle;
        private C1.Win.C1SuperTooltip.C1SuperLabel lblDescription;
        private C1.Win.C1SuperTooltip.C1SuperLabel lblWiringDiagram;
        private C1.Win.C1Input.C1PictureBox WiringDiagramThumbnail;
        private C1.Win.C1Input.C1TextBox textBoxHexCode;
    }
}
