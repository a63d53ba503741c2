namespace FENNORIO.TestConfigurator
{
    partial class TestConfiguratorWorkspace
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestConfiguratorWorkspace));
            this.selectedGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.parameterTreeView = new System.Windows.Forms.TreeView();
            this.rowTriggerLabel = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.numTestPointsLabel = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.operatorLabel = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.DAQRateLabel = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.testPointTimeComboBox = new System.Windows.Forms.ComboBox();
            this.testDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.createTableButton = new C1.Win.C1Input.C1Button();
            this.DAQRateComboBox = new System.Windows.Forms.ComboBox();
            this.testPointsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.testNameTextBox = new C1.Win.C1Input.C1TextBox();
            this.operatorTextBox = new C1.Win.C1Input.C1TextBox();
            this.testPointTimeLabel = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.testNameLabel = new C1.Win.C1SuperTooltip.C1SuperLabel();
            this.triggerButton = new C1.Win.C1Input.C1Button();
            this.folderFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.folderGroupBox = new System.Windows.Forms.GroupBox();
            this.dataTableFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.selectedRowNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.dataTableGroupBox = new System.Windows.Forms.GroupBox();
            this.c1XLBook = new C1.C1Excel.C1XLBook();
            this.selectedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFlexGrid)).BeginInit();
            this.testDetailsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testPointsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFlexGrid)).BeginInit();
            this.folderGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableFlexGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedRowNumericUpDown)).BeginInit();
            this.dataTableGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectedGroupBox
            // 
            this.selectedGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedGroupBox.Controls.Add(this.selectedFlexGrid);
            this.selectedGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedGroupBox.Location = new System.Drawing.Point(178, 389);
            this.selectedGroupBox.Name = "selectedGroupBox";
            this.selectedGroupBox.Size = new System.Drawing.Size(822, 258);
            this.selectedGroupBox.TabIndex = 6;
            this.selectedGroupBox.TabStop = false;
            this.selectedGroupBox.Text = "All selected data items";
            // 
            // selectedFlexGrid
            // 
            this.selectedFlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.selectedFlexGrid.AllowEditing = false;
            this.selectedFlexGrid.ColumnInfo = resources.GetString("selectedFlexGrid.ColumnInfo");
            this.selectedFlexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedFlexGrid.ExtendLastCol = true;
            this.selectedFlexGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.selectedFlexGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.selectedFlexGrid.Location = new System.Drawing.Point(3, 18);
            this.selectedFlexGrid.Name = "selectedFlexGrid";
            this.selectedFlexGrid.Rows.Count = 1;
            this.selectedFlexGrid.Rows.DefaultSize = 19;
            this.selectedFlexGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.selectedFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.selectedFlexGrid.Size = new System.Drawing.Size(816, 237);
            this.selectedFlexGrid.StyleInfo = resources.GetString("selectedFlexGrid.StyleInfo");
            this.selectedFlexGrid.TabIndex = 9;
            this.selectedFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
            this.selectedFlexGrid.DoubleClick += new System.EventHandler(this.selectedFlexGrid_DoubleClick);
            // 
            // parameterTreeView
            // 
            this.parameterTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.parameterTreeView.HideSelection = false;
            this.parameterTreeView.Location = new System.Drawing.Point(0, 0);
            this.parameterTreeView.Name = "parameterTreeView";
            this.parameterTreeView.Size = new System.Drawing.Size(169, 651);
            this.parameterTreeView.TabIndex = 4;
            this.parameterTreeView.TabStop = false;
            this.parameterTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.parameterTreeView_AfterSelect);
            // 
            // rowTriggerLabel
            // 
            this.rowTriggerLabel.BackColor = System.Drawing.Color.Transparent;
            this.rowTriggerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rowTriggerLabel.Location = new System.Drawing.Point(6, 175);
            this.rowTriggerLabel.Name = "rowTriggerLabel";
            this.rowTriggerLabel.Size = new System.Drawing.Size(118, 23);
            this.rowTriggerLabel.TabIndex = 8;
            this.rowTriggerLabel.TabStop = false;
            this.rowTriggerLabel.Text = "Row To Trigger:";
            this.rowTriggerLabel.UseMnemonic = true;
            // 
            // numTestPointsLabel
            // 
            this.numTestPointsLabel.BackColor = System.Drawing.Color.Transparent;
            this.numTestPointsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numTestPointsLabel.Location = new System.Drawing.Point(6, 74);
            this.numTestPointsLabel.Name = "numTestPointsLabel";
            this.numTestPointsLabel.Size = new System.Drawing.Size(142, 21);
            this.numTestPointsLabel.TabIndex = 7;
            this.numTestPointsLabel.TabStop = false;
            this.numTestPointsLabel.Text = "Number of Test Points:";
            this.numTestPointsLabel.UseMnemonic = true;
            // 
            // operatorLabel
            // 
            this.operatorLabel.BackColor = System.Drawing.Color.Transparent;
            this.operatorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.operatorLabel.Location = new System.Drawing.Point(6, 21);
            this.operatorLabel.Name = "operatorLabel";
            this.operatorLabel.Size = new System.Drawing.Size(142, 21);
            this.operatorLabel.TabIndex = 0;
            this.operatorLabel.TabStop = false;
            this.operatorLabel.Text = "Operator:";
            this.operatorLabel.UseMnemonic = true;
            // 
            // DAQRateLabel
            // 
            this.DAQRateLabel.BackColor = System.Drawing.Color.Transparent;
            this.DAQRateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DAQRateLabel.Location = new System.Drawing.Point(6, 135);
            this.DAQRateLabel.Name = "DAQRateLabel";
            this.DAQRateLabel.Size = new System.Drawing.Size(160, 21);
            this.DAQRateLabel.TabIndex = 7;
            this.DAQRateLabel.TabStop = false;
            this.DAQRateLabel.Text = "DAQ Rate (milliseconds):";
            this.DAQRateLabel.UseMnemonic = true;
            // 
            // testPointTimeComboBox
            // 
            this.testPointTimeComboBox.FormattingEnabled = true;
            this.testPointTimeComboBox.Items.AddRange(new object[] {
            "5",
            "10",
            "20",
            "30",
            "60"});
            this.testPointTimeComboBox.Location = new System.Drawing.Point(213, 106);
            this.testPointTimeComboBox.Name = "testPointTimeComboBox";
            this.testPointTimeComboBox.Size = new System.Drawing.Size(111, 24);
            this.testPointTimeComboBox.TabIndex = 4;
            this.testPointTimeComboBox.Text = "5";
            // 
            // testDetailsGroupBox
            // 
            this.testDetailsGroupBox.Controls.Add(this.createTableButton);
            this.testDetailsGroupBox.Controls.Add(this.testPointTimeComboBox);
            this.testDetailsGroupBox.Controls.Add(this.DAQRateComboBox);
            this.testDetailsGroupBox.Controls.Add(this.testPointsNumericUpDown);
            this.testDetailsGroupBox.Controls.Add(this.testNameTextBox);
            this.testDetailsGroupBox.Controls.Add(this.operatorTextBox);
            this.testDetailsGroupBox.Controls.Add(this.DAQRateLabel);
            this.testDetailsGroupBox.Controls.Add(this.testPointTimeLabel);
            this.testDetailsGroupBox.Controls.Add(this.operatorLabel);
            this.testDetailsGroupBox.Controls.Add(this.testNameLabel);
            this.testDetailsGroupBox.Controls.Add(this.numTestPointsLabel);
            this.testDetailsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testDetailsGroupBox.Location = new System.Drawing.Point(178, 3);
            this.testDetailsGroupBox.Name = "testDetailsGroupBox";
            this.testDetailsGroupBox.Size = new System.Drawing.Size(330, 204);
            this.testDetailsGroupBox.TabIndex = 0;
            this.testDetailsGroupBox.TabStop = false;
            this.testDetailsGroupBox.Text = "Test Details";
            // 
            // createTableButton
            // 
            this.createTableButton.Location = new System.Drawing.Point(95, 165);
            this.createTableButton.Name = "createTableButton";
            this.createTableButton.Size = new System.Drawing.Size(110, 23);
            this.createTableButton.TabIndex = 13;
            this.createTableButton.Text = "Create Table";
            this.createTableButton.UseVisualStyleBackColor = true;
            this.createTableButton.Click += new System.EventHandler(this.createTableButton_Click);
            // 
            // DAQRateComboBox
            // 
            this.DAQRateComboBox.FormattingEnabled = true;
            this.DAQRateComboBox.Items.AddRange(new object[] {
            "50",
            "100",
            "150",
            "200",
            "250",
            "500",
            "750",
            "1000"});
            this.DAQRateComboBox.Location = new System.Drawing.Point(172, 135);
            this.DAQRateComboBox.Name = "DAQRateComboBox";
            this.DAQRateComboBox.Size = new System.Drawing.Size(152, 24);
            this.DAQRateComboBox.TabIndex = 5;
            this.DAQRateComboBox.Text = "50";
            // 
            // testPointsNumericUpDown
            // 
            this.testPointsNumericUpDown.Location = new System.Drawing.Point(154, 75);
            this.testPointsNumericUpDown.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.testPointsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.testPointsNumericUpDown.Name = "testPointsNumericUpDown";
            this.testPointsNumericUpDown.Size = new System.Drawing.Size(170, 22);
            this.testPointsNumericUpDown.TabIndex = 3;
            this.testPointsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // testNameTextBox
            // 
            this.testNameTextBox.Location = new System.Drawing.Point(154, 48);
            this.testNameTextBox.Name = "testNameTextBox";
            this.testNameTextBox.Size = new System.Drawing.Size(170, 20);
            this.testNameTextBox.TabIndex = 2;
            this.testNameTextBox.Tag = null;
            // 
            // operatorTextBox
            // 
            this.operatorTextBox.Location = new System.Drawing.Point(154, 22);
            this.operatorTextBox.Name = "operatorTextBox";
            this.operatorTextBox.Size = new System.Drawing.Size(170, 20);
            this.operatorTextBox.TabIndex = 1;
            this.operatorTextBox.Tag = null;
            // 
            // testPointTimeLabel
            // 
            this.testPointTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.testPointTimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testPointTimeLabel.Location = new System.Drawing.Point(6, 106);
            this.testPointTimeLabel.Name = "testPointTimeLabel";
            this.testPointTimeLabel.Size = new System.Drawing.Size(218, 21);
            this.testPointTimeLabel.TabIndex = 7;
            this.testPointTimeLabel.TabStop = false;
            this.testPointTimeLabel.Text = "Test Point Acquisition Time (sec):";
            this.testPointTimeLabel.UseMnemonic = true;
            // 
            // testNameLabel
            // 
            this.testNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.testNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testNameLabel.Location = new System.Drawing.Point(6, 48);
            this.testNameLabel.Name = "testNameLabel";
            this.testNameLabel.Size = new System.Drawing.Size(142, 21);
            this.testNameLabel.TabIndex = 7;
            this.testNameLabel.TabStop = false;
            this.testNameLabel.Text = "Test Name:";
            this.testNameLabel.UseMnemonic = true;
            // 
            // triggerButton
            // 
            this.triggerButton.Location = new System.Drawing.Point(236, 175);
            this.triggerButton.Name = "triggerButton";
            this.triggerButton.Size = new System.Drawing.Size(100, 23);
            this.triggerButton.TabIndex = 7;
            this.triggerButton.Text = "Trigger";
            this.triggerButton.UseVisualStyleBackColor = true;
            this.triggerButton.Click += new System.EventHandler(this.triggerButton_Click);
            // 
            // folderFlexGrid
            // 
            this.folderFlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.folderFlexGrid.AllowEditing = false;
            this.folderFlexGrid.ColumnInfo = resources.GetString("folderFlexGrid.ColumnInfo");
            this.folderFlexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderFlexGrid.ExtendLastCol = true;
            this.folderFlexGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.folderFlexGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.folderFlexGrid.Location = new System.Drawing.Point(3, 18);
            this.folderFlexGrid.Name = "folderFlexGrid";
            this.folderFlexGrid.Rows.Count = 1;
            this.folderFlexGrid.Rows.DefaultSize = 19;
            this.folderFlexGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.folderFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.folderFlexGrid.Size = new System.Drawing.Size(816, 149);
            this.folderFlexGrid.StyleInfo = resources.GetString("folderFlexGrid.StyleInfo");
            this.folderFlexGrid.TabIndex = 8;
            this.folderFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
            this.folderFlexGrid.DoubleClick += new System.EventHandler(this.folderFlexGrid_DoubleClick);
            // 
            // folderGroupBox
            // 
            this.folderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderGroupBox.Controls.Add(this.folderFlexGrid);
            this.folderGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderGroupBox.Location = new System.Drawing.Point(178, 213);
            this.folderGroupBox.Name = "folderGroupBox";
            this.folderGroupBox.Size = new System.Drawing.Size(822, 170);
            this.folderGroupBox.TabIndex = 5;
            this.folderGroupBox.TabStop = false;
            this.folderGroupBox.Text = "Data items in the current folder";
            // 
            // dataTableFlexGrid
            // 
            this.dataTableFlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.dataTableFlexGrid.AllowEditing = false;
            this.dataTableFlexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.dataTableFlexGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dataTableFlexGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataTableFlexGrid.ClipboardCopyMode = C1.Win.C1FlexGrid.ClipboardCopyModeEnum.ExcelFormat;
            this.dataTableFlexGrid.ColumnInfo = "1,1,0,0,0,95,Columns:";
            this.dataTableFlexGrid.Location = new System.Drawing.Point(6, 19);
            this.dataTableFlexGrid.Name = "dataTableFlexGrid";
            this.dataTableFlexGrid.Rows.Count = 1;
            this.dataTableFlexGrid.Rows.DefaultSize = 19;
            this.dataTableFlexGrid.Size = new System.Drawing.Size(471, 153);
            this.dataTableFlexGrid.TabIndex = 10;
            // 
            // selectedRowNumericUpDown
            // 
            this.selectedRowNumericUpDown.Location = new System.Drawing.Point(130, 178);
            this.selectedRowNumericUpDown.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.selectedRowNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.selectedRowNumericUpDown.Name = "selectedRowNumericUpDown";
            this.selectedRowNumericUpDown.Size = new System.Drawing.Size(100, 20);
            this.selectedRowNumericUpDown.TabIndex = 11;
            this.selectedRowNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dataTableGroupBox
            // 
            this.dataTableGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataTableGroupBox.Controls.Add(this.dataTableFlexGrid);
            this.dataTableGroupBox.Controls.Add(this.triggerButton);
            this.dataTableGroupBox.Controls.Add(this.rowTriggerLabel);
            this.dataTableGroupBox.Controls.Add(this.selectedRowNumericUpDown);
            this.dataTableGroupBox.Location = new System.Drawing.Point(514, 3);
            this.dataTableGroupBox.Name = "dataTableGroupBox";
            this.dataTableGroupBox.Size = new System.Drawing.Size(483, 204);
            this.dataTableGroupBox.TabIndex = 12;
            this.dataTableGroupBox.TabStop = false;
            this.dataTableGroupBox.Text = "Data Table";
            // 
            // c1XLBook
            // 
            this.c1XLBook.CompatibilityMode = C1.C1Excel.CompatibilityMode.NoLimits;
            // 
            // TestConfiguratorWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataTableGroupBox);
            this.Controls.Add(this.testDetailsGroupBox);
            this.Controls.Add(this.parameterTreeView);
            this.Controls.Add(this.folderGroupBox);
            this.Controls.Add(this.selectedGroupBox);
            this.Name = "TestConfiguratorWorkspace";
            this.Size = new System.Drawing.Size(1000, 651);
            this.selectedGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedFlexGrid)).EndInit();
            this.testDetailsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.testPointsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operatorTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFlexGrid)).EndInit();
            this.folderGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataTableFlexGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedRowNumericUpDown)).EndInit();
            this.dataTableGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox selectedGroupBox;
        private C1.Win.C1FlexGrid.C1FlexGrid selectedFlexGrid;
        private System.Windows.Forms.TreeView parameterTreeView;
        private C1.Win.C1SuperTooltip.C1SuperLabel rowTriggerLabel;
        private C1.Win.C1SuperTooltip.C1SuperLabel numTestPointsLabel;
        private C1.Win.C1SuperTooltip.C1SuperLabel operatorLabel;
        private C1.Win.C1SuperTooltip.C1SuperLabel DAQRateLabel;
        private System.Windows.Forms.ComboBox testPointTimeComboBox;
        private System.Windows.Forms.GroupBox testDetailsGroupBox;
        private System.Windows.Forms.ComboBox DAQRateComboBox;
        private System.Windows.Forms.NumericUpDown testPointsNumericUpDown;
        private C1.Win.C1Input.C1TextBox testNameTextBox;
        private C1.Win.C1Input.C1TextBox operatorTextBox;
        private C1.Win.C1SuperTooltip.C1SuperLabel testPointTimeLabel;
        private C1.Win.C1SuperTooltip.C1SuperLabel testNameLabel;
        private C1.Win.C1Input.C1Button triggerButton;
        private C1.Win.C1FlexGrid.C1FlexGrid folderFlexGrid;
        private System.Windows.Forms.GroupBox folderGroupBox;
        private C1.Win.C1FlexGrid.C1FlexGrid dataTableFlexGrid;
        private System.Windows.Forms.NumericUpDown selectedRowNumericUpDown;
        private System.Windows.Forms.GroupBox dataTableGroupBox;
        private C1.Win.C1Input.C1Button createTableButton;
        private System.Windows.Forms.Timer _acquistionTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _DAQRateTimer = new System.Windows.Forms.Timer();
        private C1.C1Excel.C1XLBook c1XLBook;
        private System.DateTime startTime;
        private System.Collections.Generic.List<TableCell> _tableCells = new System.Collections.Generic.List<TableCell>();
    }
}
