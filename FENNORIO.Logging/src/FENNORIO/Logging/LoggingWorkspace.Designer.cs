namespace FENNORIO.Logging
{
	partial class LoggingWorkspace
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoggingWorkspace));
            this.folderFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.selectedFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.parameterTreeView = new System.Windows.Forms.TreeView();
            this.tvImageList = new System.Windows.Forms.ImageList(this.components);
            this.folderContextMenu = new C1.Win.C1Command.C1ContextMenu();
            this.addItemCommandLink = new C1.Win.C1Command.C1CommandLink();
            this.addItemCommand = new C1.Win.C1Command.C1Command();
            this.commandHolder = new C1.Win.C1Command.C1CommandHolder();
            this.selectedContextMenu = new C1.Win.C1Command.C1ContextMenu();
            this.removeItemCommandLink = new C1.Win.C1Command.C1CommandLink();
            this.removeItemCommand = new C1.Win.C1Command.C1Command();
            this.samplePeriodLabel = new System.Windows.Forms.Label();
            this.samplePeriodUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxDurationCheckBox = new System.Windows.Forms.CheckBox();
            this.maxDurationUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxDurationLabel = new System.Windows.Forms.Label();
            this.repeatCheckBox = new System.Windows.Forms.CheckBox();
            this.repeatUpDown = new System.Windows.Forms.NumericUpDown();
            this.repeatLabel = new System.Windows.Forms.Label();
            this.fileLocationLabel = new System.Windows.Forms.Label();
            this.fileLocationTextBox = new System.Windows.Forms.TextBox();
            this.fileLocationBrowseButton = new System.Windows.Forms.Button();
            this.ecmTypeLabel = new System.Windows.Forms.Label();
            this.ecmTypeTextBox = new System.Windows.Forms.TextBox();
            this.commentsLabel = new System.Windows.Forms.Label();
            this.commentsTextBox = new System.Windows.Forms.TextBox();
            this.startTriggerLabel = new System.Windows.Forms.Label();
            this.startTrigger1ComboBox = new System.Windows.Forms.ComboBox();
            this.startTrigger1LowCheckBox = new System.Windows.Forms.CheckBox();
            this.startTrigger1LowUpDown = new System.Windows.Forms.NumericUpDown();
            this.startTrigger1HighCheckBox = new System.Windows.Forms.CheckBox();
            this.startTrigger1HighUpDown = new System.Windows.Forms.NumericUpDown();
            this.startTrigger2ComboBox = new System.Windows.Forms.ComboBox();
            this.startTrigger2LowCheckBox = new System.Windows.Forms.CheckBox();
            this.startTrigger2LowUpDown = new System.Windows.Forms.NumericUpDown();
            this.startTrigger2HighCheckBox = new System.Windows.Forms.CheckBox();
            this.startTrigger2HighUpDown = new System.Windows.Forms.NumericUpDown();
            this.folderGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedGroupBox = new System.Windows.Forms.GroupBox();
            this.logFileLocationSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveLogSettingsFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openLogSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.c1Sizer2 = new C1.Win.C1Sizer.C1Sizer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.folderFlexGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFlexGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePeriodUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDurationUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger1LowUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger1HighUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger2LowUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger2HighUpDown)).BeginInit();
            this.folderGroupBox.SuspendLayout();
            this.selectedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer2)).BeginInit();
            this.c1Sizer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderFlexGrid
            // 
            this.folderFlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.folderFlexGrid.AllowEditing = false;
            this.folderFlexGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.commandHolder.SetC1ContextMenu(this.folderFlexGrid, this.folderContextMenu);
            this.folderFlexGrid.ColumnInfo = resources.GetString("folderFlexGrid.ColumnInfo");
            this.folderFlexGrid.ExtendLastCol = true;
            this.folderFlexGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.folderFlexGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.folderFlexGrid.Location = new System.Drawing.Point(8, 23);
            this.folderFlexGrid.Margin = new System.Windows.Forms.Padding(4);
            this.folderFlexGrid.Name = "folderFlexGrid";
            this.folderFlexGrid.Rows.Count = 1;
            this.folderFlexGrid.Rows.DefaultSize = 22;
            this.folderFlexGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.folderFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.folderFlexGrid.Size = new System.Drawing.Size(1069, 199);
            this.folderFlexGrid.StyleInfo = resources.GetString("folderFlexGrid.StyleInfo");
            this.folderFlexGrid.TabIndex = 0;
            this.folderFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
            this.folderFlexGrid.DoubleClick += new System.EventHandler(this.folderFlexGrid_DoubleClick);
            // 
            // selectedFlexGrid
            // 
            this.selectedFlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.selectedFlexGrid.AllowEditing = false;
            this.selectedFlexGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.commandHolder.SetC1ContextMenu(this.selectedFlexGrid, this.selectedContextMenu);
            this.selectedFlexGrid.ColumnInfo = resources.GetString("selectedFlexGrid.ColumnInfo");
            this.selectedFlexGrid.ExtendLastCol = true;
            this.selectedFlexGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.selectedFlexGrid.Location = new System.Drawing.Point(8, 23);
            this.selectedFlexGrid.Margin = new System.Windows.Forms.Padding(4);
            this.selectedFlexGrid.Name = "selectedFlexGrid";
            this.selectedFlexGrid.Rows.Count = 1;
            this.selectedFlexGrid.Rows.DefaultSize = 17;
            this.selectedFlexGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.selectedFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.selectedFlexGrid.Size = new System.Drawing.Size(1069, 342);
            this.selectedFlexGrid.TabIndex = 1;
            this.selectedFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
            this.selectedFlexGrid.DoubleClick += new System.EventHandler(this.selectedFlexGrid_DoubleClick);
            // 
            // parameterTreeView
            // 
            this.parameterTreeView.HideSelection = false;
            this.parameterTreeView.ImageIndex = 0;
            this.parameterTreeView.ImageList = this.tvImageList;
            this.parameterTreeView.Location = new System.Drawing.Point(4, 4);
            this.parameterTreeView.Margin = new System.Windows.Forms.Padding(4);
            this.parameterTreeView.Name = "parameterTreeView";
            this.parameterTreeView.SelectedImageIndex = 0;
            this.parameterTreeView.Size = new System.Drawing.Size(226, 854);
            this.parameterTreeView.TabIndex = 0;
            this.parameterTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.parameterTreeView_AfterSelect);
            // 
            // tvImageList
            // 
            this.tvImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tvImageList.ImageStream")));
            this.tvImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tvImageList.Images.SetKeyName(0, "folder.png");
            // 
            // folderContextMenu
            // 
            this.folderContextMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.addItemCommandLink});
            this.folderContextMenu.HideNonRecentLinks = false;
            this.folderContextMenu.Name = "folderContextMenu";
            this.folderContextMenu.ShortcutText = "";
            this.folderContextMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Black;
            this.folderContextMenu.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Black;
            // 
            // addItemCommandLink
            // 
            this.addItemCommandLink.Command = this.addItemCommand;
            // 
            // addItemCommand
            // 
            this.addItemCommand.Image = ((System.Drawing.Image)(resources.GetObject("addItemCommand.Image")));
            this.addItemCommand.Name = "addItemCommand";
            this.addItemCommand.ShortcutText = "";
            this.addItemCommand.Text = "Add Item";
            this.addItemCommand.Click += new C1.Win.C1Command.ClickEventHandler(this.addItemCommand_Click);
            this.addItemCommand.CommandStateQuery += new C1.Win.C1Command.CommandStateQueryEventHandler(this.addItemCommand_CommandStateQuery);
            // 
            // commandHolder
            // 
            this.commandHolder.Animation = C1.Win.C1Command.C1AnimationEnum.None;
            this.commandHolder.Commands.Add(this.folderContextMenu);
            this.commandHolder.Commands.Add(this.addItemCommand);
            this.commandHolder.Commands.Add(this.selectedContextMenu);
            this.commandHolder.Commands.Add(this.removeItemCommand);
            this.commandHolder.Owner = this;
            this.commandHolder.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Black;
            // 
            // selectedContextMenu
            // 
            this.selectedContextMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.removeItemCommandLink});
            this.selectedContextMenu.HideNonRecentLinks = false;
            this.selectedContextMenu.Name = "selectedContextMenu";
            this.selectedContextMenu.ShortcutText = "";
            this.selectedContextMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Black;
            this.selectedContextMenu.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Black;
            // 
            // removeItemCommandLink
            // 
            this.removeItemCommandLink.Command = this.removeItemCommand;
            // 
            // removeItemCommand
            // 
            this.removeItemCommand.Image = ((System.Drawing.Image)(resources.GetObject("removeItemCommand.Image")));
            this.removeItemCommand.Name = "removeItemCommand";
            this.removeItemCommand.ShortcutText = "";
            this.removeItemCommand.Text = "Remove Item";
            this.removeItemCommand.Click += new C1.Win.C1Command.ClickEventHandler(this.removeItemCommand_Click);
            this.removeItemCommand.CommandStateQuery += new C1.Win.C1Command.CommandStateQueryEventHandler(this.removeItemCommand_CommandStateQuery);
            // 
            // samplePeriodLabel
            // 
            this.samplePeriodLabel.AutoSize = true;
            this.samplePeriodLabel.Location = new System.Drawing.Point(7, 25);
            this.samplePeriodLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.samplePeriodLabel.Name = "samplePeriodLabel";
            this.samplePeriodLabel.Size = new System.Drawing.Size(200, 17);
            this.samplePeriodLabel.TabIndex = 0;
            this.samplePeriodLabel.Text = "Sample period (6-600,000ms):";
            // 
            // samplePeriodUpDown
            // 
            this.samplePeriodUpDown.Location = new System.Drawing.Point(215, 23);
            this.samplePeriodUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.samplePeriodUpDown.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.samplePeriodUpDown.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.samplePeriodUpDown.Name = "samplePeriodUpDown";
            this.samplePeriodUpDown.Size = new System.Drawing.Size(87, 22);
            this.samplePeriodUpDown.TabIndex = 1;
            this.samplePeriodUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.samplePeriodUpDown.ThousandsSeparator = true;
            this.samplePeriodUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.samplePeriodUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // maxDurationCheckBox
            // 
            this.maxDurationCheckBox.AutoSize = true;
            this.maxDurationCheckBox.Location = new System.Drawing.Point(377, 24);
            this.maxDurationCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.maxDurationCheckBox.Name = "maxDurationCheckBox";
            this.maxDurationCheckBox.Size = new System.Drawing.Size(151, 21);
            this.maxDurationCheckBox.TabIndex = 2;
            this.maxDurationCheckBox.Text = "Recording duration";
            this.maxDurationCheckBox.UseVisualStyleBackColor = true;
            this.maxDurationCheckBox.CheckedChanged += new System.EventHandler(this.maxDurationCheckBox_CheckedChanged);
            // 
            // maxDurationUpDown
            // 
            this.maxDurationUpDown.Enabled = false;
            this.maxDurationUpDown.Location = new System.Drawing.Point(523, 23);
            this.maxDurationUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.maxDurationUpDown.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.maxDurationUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxDurationUpDown.Name = "maxDurationUpDown";
            this.maxDurationUpDown.Size = new System.Drawing.Size(80, 22);
            this.maxDurationUpDown.TabIndex = 3;
            this.maxDurationUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maxDurationUpDown.ThousandsSeparator = true;
            this.maxDurationUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.maxDurationUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // maxDurationLabel
            // 
            this.maxDurationLabel.AutoSize = true;
            this.maxDurationLabel.Location = new System.Drawing.Point(607, 25);
            this.maxDurationLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.maxDurationLabel.Name = "maxDurationLabel";
            this.maxDurationLabel.Size = new System.Drawing.Size(61, 17);
            this.maxDurationLabel.TabIndex = 4;
            this.maxDurationLabel.Text = "seconds";
            // 
            // repeatCheckBox
            // 
            this.repeatCheckBox.AutoSize = true;
            this.repeatCheckBox.Enabled = false;
            this.repeatCheckBox.Location = new System.Drawing.Point(752, 24);
            this.repeatCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.repeatCheckBox.Name = "repeatCheckBox";
            this.repeatCheckBox.Size = new System.Drawing.Size(76, 21);
            this.repeatCheckBox.TabIndex = 5;
            this.repeatCheckBox.Text = "Repeat";
            this.repeatCheckBox.UseVisualStyleBackColor = true;
            this.repeatCheckBox.CheckedChanged += new System.EventHandler(this.repeatCheckBox_CheckedChanged);
            // 
            // repeatUpDown
            // 
            this.repeatUpDown.Enabled = false;
            this.repeatUpDown.Location = new System.Drawing.Point(828, 23);
            this.repeatUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.repeatUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.repeatUpDown.Name = "repeatUpDown";
            this.repeatUpDown.Size = new System.Drawing.Size(60, 22);
            this.repeatUpDown.TabIndex = 6;
            this.repeatUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.repeatUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.repeatUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // repeatLabel
            // 
            this.repeatLabel.AutoSize = true;
            this.repeatLabel.Location = new System.Drawing.Point(896, 25);
            this.repeatLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.repeatLabel.Name = "repeatLabel";
            this.repeatLabel.Size = new System.Drawing.Size(41, 17);
            this.repeatLabel.TabIndex = 7;
            this.repeatLabel.Text = "times";
            // 
            // fileLocationLabel
            // 
            this.fileLocationLabel.AutoSize = true;
            this.fileLocationLabel.Location = new System.Drawing.Point(7, 54);
            this.fileLocationLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fileLocationLabel.Name = "fileLocationLabel";
            this.fileLocationLabel.Size = new System.Drawing.Size(184, 17);
            this.fileLocationLabel.TabIndex = 8;
            this.fileLocationLabel.Text = "Log file save location/name:";
            // 
            // fileLocationTextBox
            // 
            this.fileLocationTextBox.Location = new System.Drawing.Point(215, 54);
            this.fileLocationTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.fileLocationTextBox.Name = "fileLocationTextBox";
            this.fileLocationTextBox.Size = new System.Drawing.Size(614, 22);
            this.fileLocationTextBox.TabIndex = 9;
            this.fileLocationTextBox.TextChanged += new System.EventHandler(this.fileLocationTextBox_TextChanged);
            // 
            // fileLocationBrowseButton
            // 
            this.fileLocationBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.fileLocationBrowseButton.Location = new System.Drawing.Point(837, 49);
            this.fileLocationBrowseButton.Margin = new System.Windows.Forms.Padding(4);
            this.fileLocationBrowseButton.Name = "fileLocationBrowseButton";
            this.fileLocationBrowseButton.Size = new System.Drawing.Size(100, 28);
            this.fileLocationBrowseButton.TabIndex = 10;
            this.fileLocationBrowseButton.Text = "Browse...";
            this.fileLocationBrowseButton.Click += new System.EventHandler(this.fileLocationBrowseButton_Click);
            // 
            // ecmTypeLabel
            // 
            this.ecmTypeLabel.AutoSize = true;
            this.ecmTypeLabel.Location = new System.Drawing.Point(7, 85);
            this.ecmTypeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ecmTypeLabel.Name = "ecmTypeLabel";
            this.ecmTypeLabel.Size = new System.Drawing.Size(122, 17);
            this.ecmTypeLabel.TabIndex = 11;
            this.ecmTypeLabel.Text = "Log file ECM type:";
            // 
            // ecmTypeTextBox
            // 
            this.ecmTypeTextBox.Location = new System.Drawing.Point(215, 85);
            this.ecmTypeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.ecmTypeTextBox.Name = "ecmTypeTextBox";
            this.ecmTypeTextBox.Size = new System.Drawing.Size(225, 22);
            this.ecmTypeTextBox.TabIndex = 12;
            // 
            // commentsLabel
            // 
            this.commentsLabel.AutoSize = true;
            this.commentsLabel.Location = new System.Drawing.Point(469, 85);
            this.commentsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commentsLabel.Name = "commentsLabel";
            this.commentsLabel.Size = new System.Drawing.Size(126, 17);
            this.commentsLabel.TabIndex = 13;
            this.commentsLabel.Text = "Log file comments:";
            // 
            // commentsTextBox
            // 
            this.commentsTextBox.Location = new System.Drawing.Point(603, 85);
            this.commentsTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.commentsTextBox.Multiline = true;
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentsTextBox.Size = new System.Drawing.Size(334, 46);
            this.commentsTextBox.TabIndex = 14;
            // 
            // startTriggerLabel
            // 
            this.startTriggerLabel.AutoSize = true;
            this.startTriggerLabel.Location = new System.Drawing.Point(7, 140);
            this.startTriggerLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.startTriggerLabel.Name = "startTriggerLabel";
            this.startTriggerLabel.Size = new System.Drawing.Size(125, 17);
            this.startTriggerLabel.TabIndex = 15;
            this.startTriggerLabel.Text = "Auto start triggers:";
            // 
            // startTrigger1ComboBox
            // 
            this.startTrigger1ComboBox.DisplayMember = "Key";
            this.startTrigger1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startTrigger1ComboBox.FormattingEnabled = true;
            this.startTrigger1ComboBox.Location = new System.Drawing.Point(215, 140);
            this.startTrigger1ComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.startTrigger1ComboBox.Name = "startTrigger1ComboBox";
            this.startTrigger1ComboBox.Size = new System.Drawing.Size(334, 24);
            this.startTrigger1ComboBox.Sorted = true;
            this.startTrigger1ComboBox.TabIndex = 16;
            this.startTrigger1ComboBox.ValueMember = "Value";
            this.startTrigger1ComboBox.SelectedIndexChanged += new System.EventHandler(this.startTrigger1ComboBox_SelectedIndexChanged);
            // 
            // startTrigger1LowCheckBox
            // 
            this.startTrigger1LowCheckBox.AutoSize = true;
            this.startTrigger1LowCheckBox.Enabled = false;
            this.startTrigger1LowCheckBox.Location = new System.Drawing.Point(215, 173);
            this.startTrigger1LowCheckBox.Margin = new System.Windows.Forms.Padding(31, 4, 4, 4);
            this.startTrigger1LowCheckBox.Name = "startTrigger1LowCheckBox";
            this.startTrigger1LowCheckBox.Size = new System.Drawing.Size(170, 21);
            this.startTrigger1LowCheckBox.TabIndex = 17;
            this.startTrigger1LowCheckBox.Text = "when value falls below";
            this.startTrigger1LowCheckBox.UseVisualStyleBackColor = true;
            this.startTrigger1LowCheckBox.CheckedChanged += new System.EventHandler(this.startTrigger1LowCheckBox_CheckedChanged);
            // 
            // startTrigger1LowUpDown
            // 
            this.startTrigger1LowUpDown.Enabled = false;
            this.startTrigger1LowUpDown.Location = new System.Drawing.Point(402, 173);
            this.startTrigger1LowUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.startTrigger1LowUpDown.Name = "startTrigger1LowUpDown";
            this.startTrigger1LowUpDown.Size = new System.Drawing.Size(147, 22);
            this.startTrigger1LowUpDown.TabIndex = 18;
            this.startTrigger1LowUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startTrigger1LowUpDown.ValueChanged += new System.EventHandler(this.startTrigger1LowUpDown_ValueChanged);
            this.startTrigger1LowUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // startTrigger1HighCheckBox
            // 
            this.startTrigger1HighCheckBox.AutoSize = true;
            this.startTrigger1HighCheckBox.Enabled = false;
            this.startTrigger1HighCheckBox.Location = new System.Drawing.Point(215, 204);
            this.startTrigger1HighCheckBox.Margin = new System.Windows.Forms.Padding(31, 4, 4, 4);
            this.startTrigger1HighCheckBox.Name = "startTrigger1HighCheckBox";
            this.startTrigger1HighCheckBox.Size = new System.Drawing.Size(157, 21);
            this.startTrigger1HighCheckBox.TabIndex = 19;
            this.startTrigger1HighCheckBox.Text = "when value exceeds";
            this.startTrigger1HighCheckBox.UseVisualStyleBackColor = true;
            this.startTrigger1HighCheckBox.CheckedChanged += new System.EventHandler(this.startTrigger1HighCheckBox_CheckedChanged);
            // 
            // startTrigger1HighUpDown
            // 
            this.startTrigger1HighUpDown.Enabled = false;
            this.startTrigger1HighUpDown.Location = new System.Drawing.Point(402, 204);
            this.startTrigger1HighUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.startTrigger1HighUpDown.Name = "startTrigger1HighUpDown";
            this.startTrigger1HighUpDown.Size = new System.Drawing.Size(147, 22);
            this.startTrigger1HighUpDown.TabIndex = 20;
            this.startTrigger1HighUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startTrigger1HighUpDown.ValueChanged += new System.EventHandler(this.startTrigger1HighUpDown_ValueChanged);
            this.startTrigger1HighUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // startTrigger2ComboBox
            // 
            this.startTrigger2ComboBox.DisplayMember = "Key";
            this.startTrigger2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startTrigger2ComboBox.FormattingEnabled = true;
            this.startTrigger2ComboBox.Location = new System.Drawing.Point(603, 140);
            this.startTrigger2ComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.startTrigger2ComboBox.Name = "startTrigger2ComboBox";
            this.startTrigger2ComboBox.Size = new System.Drawing.Size(334, 24);
            this.startTrigger2ComboBox.Sorted = true;
            this.startTrigger2ComboBox.TabIndex = 21;
            this.startTrigger2ComboBox.ValueMember = "Value";
            this.startTrigger2ComboBox.SelectedIndexChanged += new System.EventHandler(this.startTrigger2ComboBox_SelectedIndexChanged);
            // 
            // startTrigger2LowCheckBox
            // 
            this.startTrigger2LowCheckBox.AutoSize = true;
            this.startTrigger2LowCheckBox.Enabled = false;
            this.startTrigger2LowCheckBox.Location = new System.Drawing.Point(603, 173);
            this.startTrigger2LowCheckBox.Margin = new System.Windows.Forms.Padding(31, 4, 4, 4);
            this.startTrigger2LowCheckBox.Name = "startTrigger2LowCheckBox";
            this.startTrigger2LowCheckBox.Size = new System.Drawing.Size(170, 21);
            this.startTrigger2LowCheckBox.TabIndex = 22;
            this.startTrigger2LowCheckBox.Text = "when value falls below";
            this.startTrigger2LowCheckBox.UseVisualStyleBackColor = true;
            this.startTrigger2LowCheckBox.CheckedChanged += new System.EventHandler(this.startTrigger2LowCheckBox_CheckedChanged);
            // 
            // startTrigger2LowUpDown
            // 
            this.startTrigger2LowUpDown.Enabled = false;
            this.startTrigger2LowUpDown.Location = new System.Drawing.Point(790, 173);
            this.startTrigger2LowUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.startTrigger2LowUpDown.Name = "startTrigger2LowUpDown";
            this.startTrigger2LowUpDown.Size = new System.Drawing.Size(147, 22);
            this.startTrigger2LowUpDown.TabIndex = 23;
            this.startTrigger2LowUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startTrigger2LowUpDown.ValueChanged += new System.EventHandler(this.startTrigger2LowUpDown_ValueChanged);
            this.startTrigger2LowUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // startTrigger2HighCheckBox
            // 
            this.startTrigger2HighCheckBox.AutoSize = true;
            this.startTrigger2HighCheckBox.Enabled = false;
            this.startTrigger2HighCheckBox.Location = new System.Drawing.Point(603, 204);
            this.startTrigger2HighCheckBox.Margin = new System.Windows.Forms.Padding(31, 4, 4, 4);
            this.startTrigger2HighCheckBox.Name = "startTrigger2HighCheckBox";
            this.startTrigger2HighCheckBox.Size = new System.Drawing.Size(157, 21);
            this.startTrigger2HighCheckBox.TabIndex = 24;
            this.startTrigger2HighCheckBox.Text = "when value exceeds";
            this.startTrigger2HighCheckBox.UseVisualStyleBackColor = true;
            this.startTrigger2HighCheckBox.CheckedChanged += new System.EventHandler(this.startTrigger2HighCheckBox_CheckedChanged);
            // 
            // startTrigger2HighUpDown
            // 
            this.startTrigger2HighUpDown.Enabled = false;
            this.startTrigger2HighUpDown.Location = new System.Drawing.Point(790, 204);
            this.startTrigger2HighUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.startTrigger2HighUpDown.Name = "startTrigger2HighUpDown";
            this.startTrigger2HighUpDown.Size = new System.Drawing.Size(147, 22);
            this.startTrigger2HighUpDown.TabIndex = 25;
            this.startTrigger2HighUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.startTrigger2HighUpDown.ValueChanged += new System.EventHandler(this.startTrigger2HighUpDown_ValueChanged);
            this.startTrigger2HighUpDown.Enter += new System.EventHandler(this.UpDown_Enter);
            // 
            // folderGroupBox
            // 
            this.folderGroupBox.Controls.Add(this.folderFlexGrid);
            this.folderGroupBox.Location = new System.Drawing.Point(4, 4);
            this.folderGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.folderGroupBox.Name = "folderGroupBox";
            this.folderGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.folderGroupBox.Size = new System.Drawing.Size(1087, 230);
            this.folderGroupBox.TabIndex = 1;
            this.folderGroupBox.TabStop = false;
            this.folderGroupBox.Text = "Data items in the current folder";
            // 
            // selectedGroupBox
            // 
            this.selectedGroupBox.Controls.Add(this.selectedFlexGrid);
            this.selectedGroupBox.Location = new System.Drawing.Point(4, 238);
            this.selectedGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.selectedGroupBox.Name = "selectedGroupBox";
            this.selectedGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.selectedGroupBox.Size = new System.Drawing.Size(1087, 373);
            this.selectedGroupBox.TabIndex = 2;
            this.selectedGroupBox.TabStop = false;
            this.selectedGroupBox.Text = "All selected data items";
            // 
            // logFileLocationSaveDialog
            // 
            this.logFileLocationSaveDialog.DefaultExt = "log";
            this.logFileLocationSaveDialog.Filter = "FENNORIO Log files (*.log)|*.log|All files (*.*)|*.*";
            this.logFileLocationSaveDialog.OverwritePrompt = false;
            this.logFileLocationSaveDialog.Title = "Select log file save location and name";
            // 
            // saveLogSettingsFileDialog
            // 
            this.saveLogSettingsFileDialog.DefaultExt = "lsg";
            this.saveLogSettingsFileDialog.Filter = "FENNORIO Log Settings files (*.lsg)|*.lsg|All files (*.*)|*.*";
            this.saveLogSettingsFileDialog.Title = "Save log settings";
            // 
            // openLogSettingsFileDialog
            // 
            this.openLogSettingsFileDialog.DefaultExt = "lsg";
            this.openLogSettingsFileDialog.Filter = "FENNORIO Log Settings files (*.lsg)|*.lsg|All files (*.*)|*.*";
            this.openLogSettingsFileDialog.Title = "Open log settings";
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1Sizer1.Controls.Add(this.c1Sizer2);
            this.c1Sizer1.Controls.Add(this.parameterTreeView);
            this.c1Sizer1.GridDefinition = "99.0719257540603:False:False;\t16.9542385596399:True:False;82.145536384096:True:Fa" +
                "lse;";
            this.c1Sizer1.Location = new System.Drawing.Point(0, 0);
            this.c1Sizer1.Name = "c1Sizer1";
            this.c1Sizer1.Size = new System.Drawing.Size(1333, 862);
            this.c1Sizer1.TabIndex = 2;
            this.c1Sizer1.Text = "c1Sizer1";
            // 
            // c1Sizer2
            // 
            this.c1Sizer2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.c1Sizer2.Controls.Add(this.groupBox1);
            this.c1Sizer2.Controls.Add(this.folderGroupBox);
            this.c1Sizer2.Controls.Add(this.selectedGroupBox);
            this.c1Sizer2.GridDefinition = "26.9320843091335:True:False;43.6768149882904:False:False;27.5175644028103:False:T" +
                "rue;\t99.2694063926941:False:False;";
            this.c1Sizer2.Location = new System.Drawing.Point(234, 4);
            this.c1Sizer2.Name = "c1Sizer2";
            this.c1Sizer2.Size = new System.Drawing.Size(1095, 854);
            this.c1Sizer2.TabIndex = 1;
            this.c1Sizer2.Text = "c1Sizer2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.startTrigger1HighCheckBox);
            this.groupBox1.Controls.Add(this.startTrigger1HighUpDown);
            this.groupBox1.Controls.Add(this.startTrigger1LowCheckBox);
            this.groupBox1.Controls.Add(this.startTrigger2HighCheckBox);
            this.groupBox1.Controls.Add(this.startTrigger1LowUpDown);
            this.groupBox1.Controls.Add(this.startTrigger2HighUpDown);
            this.groupBox1.Controls.Add(this.startTriggerLabel);
            this.groupBox1.Controls.Add(this.startTrigger1ComboBox);
            this.groupBox1.Controls.Add(this.fileLocationBrowseButton);
            this.groupBox1.Controls.Add(this.startTrigger2LowCheckBox);
            this.groupBox1.Controls.Add(this.maxDurationUpDown);
            this.groupBox1.Controls.Add(this.startTrigger2LowUpDown);
            this.groupBox1.Controls.Add(this.commentsTextBox);
            this.groupBox1.Controls.Add(this.maxDurationLabel);
            this.groupBox1.Controls.Add(this.maxDurationCheckBox);
            this.groupBox1.Controls.Add(this.startTrigger2ComboBox);
            this.groupBox1.Controls.Add(this.repeatCheckBox);
            this.groupBox1.Controls.Add(this.samplePeriodUpDown);
            this.groupBox1.Controls.Add(this.repeatUpDown);
            this.groupBox1.Controls.Add(this.samplePeriodLabel);
            this.groupBox1.Controls.Add(this.repeatLabel);
            this.groupBox1.Controls.Add(this.fileLocationLabel);
            this.groupBox1.Controls.Add(this.commentsLabel);
            this.groupBox1.Controls.Add(this.ecmTypeLabel);
            this.groupBox1.Controls.Add(this.fileLocationTextBox);
            this.groupBox1.Controls.Add(this.ecmTypeTextBox);
            this.groupBox1.Location = new System.Drawing.Point(4, 615);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1087, 235);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // LoggingWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1Sizer1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LoggingWorkspace";
            this.Size = new System.Drawing.Size(1333, 862);
            ((System.ComponentModel.ISupportInitialize)(this.folderFlexGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedFlexGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePeriodUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDurationUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repeatUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger1LowUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger1HighUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger2LowUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTrigger2HighUpDown)).EndInit();
            this.folderGroupBox.ResumeLayout(false);
            this.selectedGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer2)).EndInit();
            this.c1Sizer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private C1.Win.C1FlexGrid.C1FlexGrid folderFlexGrid;
		private C1.Win.C1FlexGrid.C1FlexGrid selectedFlexGrid;
		private System.Windows.Forms.TreeView parameterTreeView;
		private System.Windows.Forms.ImageList tvImageList;
		private C1.Win.C1Command.C1ContextMenu folderContextMenu;
		private C1.Win.C1Command.C1CommandHolder commandHolder;
		private C1.Win.C1Command.C1Command addItemCommand;
		private C1.Win.C1Command.C1CommandLink addItemCommandLink;
		private C1.Win.C1Command.C1ContextMenu selectedContextMenu;
		private C1.Win.C1Command.C1Command removeItemCommand;
		private C1.Win.C1Command.C1CommandLink removeItemCommandLink;
		private System.Windows.Forms.GroupBox folderGroupBox;
		private System.Windows.Forms.GroupBox selectedGroupBox;
		private System.Windows.Forms.Label samplePeriodLabel;
		private System.Windows.Forms.NumericUpDown samplePeriodUpDown;
		private System.Windows.Forms.CheckBox maxDurationCheckBox;
		private System.Windows.Forms.NumericUpDown maxDurationUpDown;
		private System.Windows.Forms.Label fileLocationLabel;
		private System.Windows.Forms.TextBox fileLocationTextBox;
		private System.Windows.Forms.Button fileLocationBrowseButton;
		private System.Windows.Forms.SaveFileDialog logFileLocationSaveDialog;
		private System.Windows.Forms.Label commentsLabel;
		private System.Windows.Forms.TextBox commentsTextBox;
		private System.Windows.Forms.Label ecmTypeLabel;
		private System.Windows.Forms.TextBox ecmTypeTextBox;
		private System.Windows.Forms.Label maxDurationLabel;
		private System.Windows.Forms.SaveFileDialog saveLogSettingsFileDialog;
		private System.Windows.Forms.OpenFileDialog openLogSettingsFileDialog;
		private System.Windows.Forms.CheckBox repeatCheckBox;
		private System.Windows.Forms.NumericUpDown repeatUpDown;
		private System.Windows.Forms.Label repeatLabel;
        private System.Windows.Forms.Label startTriggerLabel;
        private System.Windows.Forms.CheckBox startTrigger1LowCheckBox;
        private System.Windows.Forms.CheckBox startTrigger1HighCheckBox;
        private System.Windows.Forms.ComboBox startTrigger1ComboBox;
        private System.Windows.Forms.NumericUpDown startTrigger1LowUpDown;
        private System.Windows.Forms.NumericUpDown startTrigger1HighUpDown;
        private System.Windows.Forms.ComboBox startTrigger2ComboBox;
        private System.Windows.Forms.CheckBox startTrigger2LowCheckBox;
        private System.Windows.Forms.NumericUpDown startTrigger2LowUpDown;
        private System.Windows.Forms.CheckBox startTrigger2HighCheckBox;
        private System.Windows.Forms.NumericUpDown startTrigger2HighUpDown;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private C1.Win.C1Sizer.C1Sizer c1Sizer2;
        private System.Windows.Forms.GroupBox groupBox1;

	}
}
