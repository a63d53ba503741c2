namespace FENNORIO.Calibration
{
    partial class WiringDiagram
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picBoxWiringDiagram;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem originalZoomLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;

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
            this.picBoxWiringDiagram = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.originalZoomLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWiringDiagram)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxWiringDiagram
            // 
            this.picBoxWiringDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBoxWiringDiagram.ErrorImage = null;
            this.picBoxWiringDiagram.ImageLocation = "";
            this.picBoxWiringDiagram.InitialImage = null;
            this.picBoxWiringDiagram.Location = new System.Drawing.Point(0, 24);
            this.picBoxWiringDiagram.Name = "picBoxWiringDiagram";
            this.picBoxWiringDiagram.Size = new System.Drawing.Size(832, 561);
            this.picBoxWiringDiagram.TabIndex = 1;
            this.picBoxWiringDiagram.TabStop = false;
            this.picBoxWiringDiagram.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxWiringDiagram_MouseDown);
            this.picBoxWiringDiagram.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxWiringDiagram_MouseMove);
            this.picBoxWiringDiagram.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxWiringDiagram_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.originalZoomLevelToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(832, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.ToolTipText = "Zoom In (Page Up)";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.ToolTipText = "Zoom Out (Page Down)";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // originalZoomLevelToolStripMenuItem
            // 
            this.originalZoomLevelToolStripMenuItem.Name = "originalZoomLevelToolStripMenuItem";
            this.originalZoomLevelToolStripMenuItem.Size = new System.Drawing.Size(126, 20);
            this.originalZoomLevelToolStripMenuItem.Text = "Original Zoom Level";
            this.originalZoomLevelToolStripMenuItem.ToolTipText = "Returns to image\'s original size.";
            this.originalZoomLevelToolStripMenuItem.Click += new System.EventHandler(this.originalZoomLevelToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // WiringDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(832, 585);
            this.Controls.Add(this.picBoxWiringDiagram);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(832, 585);
            this.Name = "WiringDiagram";
            this.ShowIcon = false;
            this.Text = "Wiring Diagram";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.WiringDiagram_Load);
            this.Resize += new System.EventHandler(this.picBoxWiringDiagram_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWiringDiagram)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
