namespace FENNORIO.Designer
{
    partial class CalibrationWorkspace
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(616, 360);
            this.panel.TabIndex = 0;
            this.panel.WrapContents = false;
            // 
            // CalibrationWorkspace
            // 
            this.Controls.Add(this.panel);
            this.Name = "CalibrationWorkspace";
            this.Size = new System.Drawing.Size(616, 360);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.FlowLayoutPanel panel;
    }
}
