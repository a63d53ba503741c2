namespace FENNORIO.StripChart
{
    partial class StripChartComponent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StripChartComponent));
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.stripChartHeader1 = new FENNORIO.StripChart.StripChartHeader();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1Chart1
            // 
            this.c1Chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1Chart1.Location = new System.Drawing.Point(3, 57);
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            this.c1Chart1.Size = new System.Drawing.Size(821, 527);
            this.c1Chart1.TabIndex = 0;
            this.c1Chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.c1Chart1_MouseClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.c1Chart1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.stripChartHeader1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(827, 587);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // stripChartHeader1
            // 
            this.stripChartHeader1.AutoSize = true;
            this.stripChartHeader1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stripChartHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stripChartHeader1.Location = new System.Drawing.Point(3, 3);
            this.stripChartHeader1.Name = "stripChartHeader1";
            this.stripChartHeader1.Size = new System.Drawing.Size(821, 48);
            this.stripChartHeader1.TabIndex = 1;
            // 
            // StripChartComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "StripChartComponent";
            this.Size = new System.Drawing.Size(827, 587);
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1Chart.C1Chart c1Chart1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private StripChartHeader stripChartHeader1;

    }
}
