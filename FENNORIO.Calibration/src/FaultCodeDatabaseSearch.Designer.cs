namespace FENNORIO.Calibration
{
    partial class FaultCodeDatabaseSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultCodeDatabaseSearch));
            this.faultCodeList = new C1.Win.C1List.C1List();
            this.searchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonSearchPrevious = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSearchNext = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.faultCodeList)).BeginInit();
            this.searchToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // faultCodeList
            // 
            this.faultCodeList.AddItemSeparator = ';';
            this.faultCodeList.AlternatingRows = true;
            this.faultCodeList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.faultCodeList.Caption = "Fault Code Information";
            this.faultCodeList.ColumnCaptionHeight = 17;
            this.faultCodeList.ColumnFooterHeight = 17;
            this.faultCodeList.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            this.faultCodeList.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
            this.faultCodeList.ExtendRightColumn = true;
            this.faultCodeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultCodeList.Images.Add((System.Drawing.Image)(resources.GetObject("faultCodeList.Images")));
            this.faultCodeList.Location = new System.Drawing.Point(0, 0);
            this.faultCodeList.MatchEntryTimeout = ((long)(2000));
            this.faultCodeList.Name = "faultCodeList";
            this.faultCodeList.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.faultCodeList.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.faultCodeList.PreviewInfo.ZoomFactor = 75D;
            this.faultCodeList.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("faultCodeList.PrintInfo.PageSettings")));
            this.faultCodeList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.Raised;
            this.faultCodeList.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.faultCodeList.ShowHeaderCheckBox = false;
            this.faultCodeList.Size = new System.Drawing.Size(510, 259);
            this.faultCodeList.TabIndex = 0;
            this.faultCodeList.Text = "Fault Code Information";
            this.faultCodeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.faultCodeList_MouseClick);
            this.faultCodeList.PropBag = resources.GetString("faultCodeList.PropBag");
            // 
            // searchToolStrip
            // 
            this.searchToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.searchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.searchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxSearch,
            this.toolStripButtonSearchPrevious,
            this.toolStripButtonSearchNext});
            this.searchToolStrip.Location = new System.Drawing.Point(0, 257);
            this.searchToolStrip.Name = "searchToolStrip";
            this.searchToolStrip.Size = new System.Drawing.Size(510, 25);
            this.searchToolStrip.TabIndex = 0;
            this.searchToolStrip.Text = "Search";
            // 
            // toolStripTextBoxSearch
            // 
            this.toolStripTextBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            this.toolStripTextBoxSearch.Size = new System.Drawing.Size(100, 25);
            this.toolStripTextBoxSearch.TextChanged += new System.EventHandler(this.toolStripTextBoxSearch_TextChanged);
            // 
            // toolStripButtonSearchPrevious
            // 
            this.toolStripButtonSearchPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSearchPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSearchPrevious.Name = "toolStripButtonSearchPrevious";
            this.toolStripButtonSearchPrevious.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSearchPrevious.Text = "<";
            this.toolStripButtonSearchPrevious.ToolTipText = "Find the previous entry.";
            this.toolStripButtonSearchPrevious.Click += new System.EventHandler(this.toolStripButtonSearchPrevious_Click);
            // 
            // toolStripButtonSearchNext
            // 
            this.toolStripButtonSearchNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSearchNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSearchNext.Name = "toolStripButtonSearchNext";
            this.toolStripButtonSearchNext.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSearchNext.Text = ">";
            this.toolStripButtonSearchNext.ToolTipText = "Find the next entry.";
            this.toolStripButtonSearchNext.Click += new System.EventHandler(this.toolStripButtonSearchNext_Click);
            // 
            // FaultCodeDatabaseSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 282);
            this.Controls.Add(this.searchToolStrip);
            this.Controls.Add(this.faultCodeList);
            this.MaximizeBox = false;
            this.Name = "FaultCodeDatabaseSearch";
            this.ShowIcon = false;
            this.Text = "Fault Code Database";
            this.Resize += new System.EventHandler(this.FaultCodeDatabaseSearch_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.faultCodeList)).EndInit();
            this.searchToolStrip.ResumeLayout(false);
            this.searchToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private C1.Win.C1List.C1List faultCodeList;
        private System.Windows.Forms.ToolStrip searchToolStrip;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearchPrevious;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearchNext;

    }
}
