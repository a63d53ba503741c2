namespace FENNORIO.Calibration
{
    partial class CalDataTableDisplay
    {
        private System.ComponentModel.Container components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalDataTableDisplay));
            this.DataEditor = new FENNORIO.FlexGrid.FlexGrid();
            this.lblStepVAL = new System.Windows.Forms.Label();
            this.lblRangeVAL = new System.Windows.Forms.Label();
            this.lblUnitVAL = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblParamName = new System.Windows.Forms.Label();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.lblChartLink = new System.Windows.Forms.Label();
            this.baseTLP = new System.Windows.Forms.TableLayoutPanel();
            this.linksFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.lblClipboardLink = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataEditor)).BeginInit();
            this.baseTLP.SuspendLayout();
            this.linksFLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataEditor
            // 
            this.DataEditor.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.DataEditor.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.DataEditor.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.DataEditor.ColumnInfo = resources.GetString("DataEditor.ColumnInfo");
            this.DataEditor.ColumnLabel = "";
            this.baseTLP.SetColumnSpan(this.DataEditor, 3);
            this.DataEditor.DataSource = null;
            this.DataEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.DataEditor.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.DataEditor.Location = new System.Drawing.Point(3, 68);
            this.DataEditor.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.DataEditor.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.DataEditor.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DataEditor.Name = "DataEditor";
            this.DataEditor.Precision = 0;
            this.DataEditor.Rows.DefaultSize = 19;
            this.DataEditor.Rows.Fixed = 2;
            this.DataEditor.Size = new System.Drawing.Size(400, 88);
            this.DataEditor.Step = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DataEditor.StyleInfo = resources.GetString("DataEditor.StyleInfo");
            this.DataEditor.TabIndex = 0;
            this.DataEditor.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
            this.DataEditor.Click += new System.EventHandler(this.DataEditor_Click);
            this.DataEditor.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DataEditor_MouseDoubleClick);
            // 
            // lblStepVAL
            // 
            this.lblStepVAL.AutoEllipsis = true;
            this.lblStepVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStepVAL.Location = new System.Drawing.Point(602, 33);
            this.lblStepVAL.Name = "lblStepVAL";
            this.lblStepVAL.Size = new System.Drawing.Size(104, 16);
            this.lblStepVAL.TabIndex = 15;
            this.lblStepVAL.Text = "sample";
            // 
            // lblRangeVAL
            // 
            this.lblRangeVAL.AutoEllipsis = true;
            this.lblRangeVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRangeVAL.Location = new System.Drawing.Point(602, 17);
            this.lblRangeVAL.Name = "lblRangeVAL";
            this.lblRangeVAL.Size = new System.Drawing.Size(104, 16);
            this.lblRangeVAL.TabIndex = 14;
            this.lblRangeVAL.Text = "sample";
            // 
            // lblUnitVAL
            // 
            this.lblUnitVAL.AutoEllipsis = true;
            this.lblUnitVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitVAL.Location = new System.Drawing.Point(602, 1);
            this.lblUnitVAL.Name = "lblUnitVAL";
            this.lblUnitVAL.Size = new System.Drawing.Size(104, 16);
            this.lblUnitVAL.TabIndex = 13;
            this.lblUnitVAL.Text = "sample";
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.Location = new System.Drawing.Point(561, 33);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(35, 16);
            this.lblStep.TabIndex = 12;
            this.lblStep.Text = "Step:";
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange.Location = new System.Drawing.Point(561, 17);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(35, 16);
            this.lblRange.TabIndex = 11;
            this.lblRange.Text = "Range:";
            this.lblRange.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnits.Location = new System.Drawing.Point(561, 1);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(35, 16);
            this.lblUnits.TabIndex = 10;
            this.lblUnits.Text = "Units:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(24, 17);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(24, 0, 3, 0);
            this.lblDescription.Name = "lblDescription";
            this.baseTLP.SetRowSpan(this.lblDescription, 2);
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "Description";
            // 
            // lblParamName
            // 
            this.lblParamName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParamName.Location = new System.Drawing.Point(3, 1);
            this.lblParamName.Name = "lblParamName";
            this.lblParamName.Size = new System.Drawing.Size(552, 16);
            this.lblParamName.TabIndex = 8;
            this.lblParamName.Text = "PARAMNAME";
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.BackColor = System.Drawing.Color.LightGray;
            this.baseTLP.SetColumnSpan(this.pnlSpacer, 3);
            this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpacer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSpacer.Location = new System.Drawing.Point(5, 0);
            this.pnlSpacer.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(699, 1);
            this.pnlSpacer.TabIndex = 16;
            // 
            // lblChartLink
            // 
            this.lblChartLink.AutoSize = true;
            this.lblChartLink.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline);
            this.lblChartLink.ForeColor = System.Drawing.Color.Blue;
            this.lblChartLink.Location = new System.Drawing.Point(24, 0);
            this.lblChartLink.Margin = new System.Windows.Forms.Padding(24, 0, 3, 0);
            this.lblChartLink.Name = "lblChartLink";
            this.lblChartLink.Size = new System.Drawing.Size(132, 15);
            this.lblChartLink.TabIndex = 17;
            this.lblChartLink.Text = "Click here to view chart";
            this.lblChartLink.Click += new System.EventHandler(this.lblChartLink_Click);
            this.lblChartLink.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblLink_MouseDown);
            this.lblChartLink.MouseEnter += new System.EventHandler(this.lblLink_MouseEnter);
            this.lblChartLink.MouseLeave += new System.EventHandler(this.lblLink_MouseLeave);
            this.lblChartLink.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblLink_MouseUp);
            // 
            // baseTLP
            // 
            this.baseTLP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.baseTLP.AutoSize = true;
            this.baseTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseTLP.ColumnCount = 3;
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTLP.Controls.Add(this.pnlSpacer, 0, 0);
            this.baseTLP.Controls.Add(this.lblParamName, 0, 1);
            this.baseTLP.Controls.Add(this.lblDescription, 0, 2);
            this.baseTLP.Controls.Add(this.lblUnits, 1, 1);
            this.baseTLP.Controls.Add(this.lblUnitVAL, 2, 1);
            this.baseTLP.Controls.Add(this.lblRange, 1, 2);
            this.baseTLP.Controls.Add(this.lblRangeVAL, 2, 2);
            this.baseTLP.Controls.Add(this.lblStep, 1, 3);
            this.baseTLP.Controls.Add(this.lblStepVAL, 2, 3);
            this.baseTLP.Controls.Add(this.DataEditor, 0, 5);
            this.baseTLP.Controls.Add(this.linksFLP, 0, 4);
            this.baseTLP.Location = new System.Drawing.Point(3, 3);
            this.baseTLP.Margin = new System.Windows.Forms.Padding(0);
            this.baseTLP.Name = "baseTLP";
            this.baseTLP.RowCount = 6;
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTLP.Size = new System.Drawing.Size(709, 171);
            this.baseTLP.TabIndex = 18;
            // 
            // linksFLP
            // 
            this.linksFLP.AutoSize = true;
            this.linksFLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.linksFLP.Controls.Add(this.lblChartLink);
            this.linksFLP.Controls.Add(this.lblClipboardLink);
            this.linksFLP.Location = new System.Drawing.Point(0, 49);
            this.linksFLP.Margin = new System.Windows.Forms.Padding(0);
            this.linksFLP.Name = "linksFLP";
            this.linksFLP.Size = new System.Drawing.Size(356, 15);
            this.linksFLP.TabIndex = 18;
            // 
            // lblClipboardLink
            // 
            this.lblClipboardLink.AutoSize = true;
            this.lblClipboardLink.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline);
            this.lblClipboardLink.ForeColor = System.Drawing.Color.Blue;
            this.lblClipboardLink.Location = new System.Drawing.Point(183, 0);
            this.lblClipboardLink.Margin = new System.Windows.Forms.Padding(24, 0, 3, 0);
            this.lblClipboardLink.Name = "lblClipboardLink";
            this.lblClipboardLink.Size = new System.Drawing.Size(170, 15);
            this.lblClipboardLink.TabIndex = 19;
            this.lblClipboardLink.Text = "Click here to copy to clipboard";
            this.lblClipboardLink.Click += new System.EventHandler(this.lblClipboardLink_Click);
            this.lblClipboardLink.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblLink_MouseDown);
            this.lblClipboardLink.MouseEnter += new System.EventHandler(this.lblLink_MouseEnter);
            this.lblClipboardLink.MouseLeave += new System.EventHandler(this.lblLink_MouseLeave);
            this.lblClipboardLink.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblLink_MouseUp);
            // 
            // CalDataTableDisplay
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseTLP);
            this.Name = "CalDataTableDisplay";
            this.Size = new System.Drawing.Size(712, 174);
            ((System.ComponentModel.ISupportInitialize)(this.DataEditor)).EndInit();
            this.baseTLP.ResumeLayout(false);
            this.baseTLP.PerformLayout();
            this.linksFLP.ResumeLayout(false);
            this.linksFLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FENNORIO.FlexGrid.FlexGrid DataEditor;
        private System.Windows.Forms.Label lblStepVAL;
        private System.Windows.Forms.Label lblRangeVAL;
        private System.Windows.Forms.Label lblUnitVAL;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblParamName;
        private System.Windows.Forms.Panel pnlSpacer;
        private System.Windows.Forms.Label lblChartLink;
        private System.Windows.Forms.TableLayoutPanel baseTLP;
        private System.Windows.Forms.FlowLayoutPanel linksFLP;
        private System.Windows.Forms.Label lblClipboardLink;
    }
}
