using System.Drawing;
using System.Windows.Forms;

namespace FENNORIO.Calibration
{
	partial class CalChartDisplay
	{
		private System.ComponentModel.Container components = null;

		private C1.Win.C1Chart.C1Chart chart2D;
		private System.Windows.Forms.Button buttonResetView;
		private C1.Win.C1Chart3D.C1Chart3D chart3D;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalChartDisplay));
          this.chart2D = new C1.Win.C1Chart.C1Chart();
          this.buttonResetView = new System.Windows.Forms.Button();
          this.chart3D = new C1.Win.C1Chart3D.C1Chart3D();
          ((System.ComponentModel.ISupportInitialize)(this.chart2D)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.chart3D)).BeginInit();
          this.SuspendLayout();
          // 
          // chart2D
          // 
          this.chart2D.Dock = System.Windows.Forms.DockStyle.Fill;
          this.chart2D.Location = new System.Drawing.Point(0, 0);
          this.chart2D.Name = "chart2D";
          this.chart2D.PropBag = resources.GetString("chart2D.PropBag");
          this.chart2D.Size = new System.Drawing.Size(416, 344);
          this.chart2D.TabIndex = 1;
          this.chart2D.ToolTip.Enabled = true;
          this.chart2D.Visible = false;
          this.chart2D.ShowTooltip += new C1.Win.C1Chart.ShowTooltipEventHandler(this.chart2D_ShowTooltip);
          // 
          // buttonResetView
          // 
          this.buttonResetView.Location = new System.Drawing.Point(35, 289);
          this.buttonResetView.Name = "buttonResetView";
          this.buttonResetView.Size = new System.Drawing.Size(75, 23);
          this.buttonResetView.TabIndex = 2;
          this.buttonResetView.Text = "Reset View";
          this.buttonResetView.UseVisualStyleBackColor = true;
          this.buttonResetView.Visible = false;
          this.buttonResetView.Click += new System.EventHandler(this.buttonResetView_Click);
          // 
          // chart3D
          // 
          this.chart3D.BackColor = System.Drawing.SystemColors.Control;
          this.chart3D.Dock = System.Windows.Forms.DockStyle.Fill;
          this.chart3D.Location = new System.Drawing.Point(0, 0);
          this.chart3D.Name = "chart3D";
          this.chart3D.PropBag = resources.GetString("chart3D.PropBag");
          this.chart3D.Size = new System.Drawing.Size(416, 344);
          this.chart3D.TabIndex = 3;
          this.chart3D.Visible = false;
          // 
          // CalChartDisplay
          // 
          this.Controls.Add(this.buttonResetView);
          this.Controls.Add(this.chart2D);
          this.Controls.Add(this.chart3D);
          this.Name = "CalChartDisplay";
          this.Size = new System.Drawing.Size(416, 344);
          ((System.ComponentModel.ISupportInitialize)(this.chart2D)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.chart3D)).EndInit();
          this.ResumeLayout(false);
        }
    }
}
