namespace FENNORIO.Common
{
    partial class TreeViewSearch
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.Label labelMatchCount;
        private System.Windows.Forms.PictureBox pictureBoxExpander;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.CheckBox checkBoxIncludeFolders;
        private System.Windows.Forms.TextBox textBoxSearch;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewSearch));
            this.buttonClear = new System.Windows.Forms.Button();
            this.labelSearch = new System.Windows.Forms.Label();
            this.labelMatchCount = new System.Windows.Forms.Label();
            this.pictureBoxExpander = new System.Windows.Forms.PictureBox();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.checkBoxIncludeFolders = new System.Windows.Forms.CheckBox();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpander)).BeginInit();
            this.SuspendLayout();
            //
            // buttonClear
            //
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonClear.Location = new System.Drawing.Point(324, 40);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(65, 23);
            this.buttonClear.TabIndex = 1;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.ButtonClearClick);
            //
            // labelSearch
            //
            this.labelSearch.AutoSize = true;
            this.labelSearch.BackColor = System.Drawing.Color.Transparent;
            this.labelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSearch.Location = new System.Drawing.Point(43, 7);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(51, 16);
            this.labelSearch.TabIndex = 1;
            this.labelSearch.Text = "Search";
            //
            // labelMatchCount
            //
            this.labelMatchCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMatchCount.AutoSize = true;
            this.labelMatchCount.BackColor = System.Drawing.Color.Transparent;
            this.labelMatchCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMatchCount.Location = new System.Drawing.Point(311, 8);
            this.labelMatchCount.Name = "labelMatchCount";
            this.labelMatchCount.Size = new System.Drawing.Size(78, 16);
            this.labelMatchCount.TabIndex = 2;
            this.labelMatchCount.Text = "Match 0 of 0";
            this.labelMatchCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // pictureBoxExpander
            //
            this.pictureBoxExpander.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxExpander.Image = global::FENNORIO.Common.Properties.Resources.ExpanderDown;
            this.pictureBoxExpander.Location = new System.Drawing.Point(4, 7);
            this.pictureBoxExpander.Name = "pictureBoxExpander";
            this.pictureBoxExpander.Size = new System.Drawing.Size(17, 17);
            this.pictureBoxExpander.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxExpander.TabIndex = 3;
            this.pictureBoxExpander.TabStop = false;
            this.pictureBoxExpander.Click += new System.EventHandler(this.ButtonExpanderClick);
            //
            // buttonNext
            //
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonNext.Enabled = false;
            this.buttonNext.Location = new System.Drawing.Point(324, 69);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(65, 23);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.ButtonNextClick);
            //
            // buttonPrevious
            //
            this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrevious.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.buttonPrevious.Enabled = false;
            this.buttonPrevious.Location = new System.Drawing.Point(251, 69);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(65, 23);
            this.buttonPrevious.TabIndex = 3;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = false;
            this.buttonPrevious.Click += new System.EventHandler(this.ButtonPreviousClick);
            //
            // checkBoxIncludeFolders
            //
            this.checkBoxIncludeFolders.AutoSize = true;
            this.checkBoxIncludeFolders.Location = new System.Drawing.Point(4, 73);
            this.checkBoxIncludeFolders.Name = "checkBoxIncludeFolders";
            this.checkBoxIncludeFolders.Size = new System.Drawing.Size(98, 17);
            this.checkBoxIncludeFolders.TabIndex = 2;
            this.checkBoxIncludeFolders.Text = "Include Folders";
            this.checkBoxIncludeFolders.UseVisualStyleBackColor = true;
            this.checkBoxIncludeFolders.CheckedChanged += new System.EventHandler(this.CheckBoxIncludeFoldersCheckedChanged);
            //
            // textBoxSearch
            //
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.Location = new System.Drawing.Point(4, 41);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(312, 20);
            this.textBoxSearch.TabIndex = 5;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.TextBoxSearchTextChanged);
            //
            // TreeViewSearch
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(195)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.checkBoxIncludeFolders);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.pictureBoxExpander);
            this.Controls.Add(this.labelMatchCount);
            this.Controls.Add(this.labelSearch);
            this.Controls.Add(this.buttonClear);
            this.MinimumSize = new System.Drawing.Size(275, 0);
            this.Name = "TreeViewSearch";
            this.Size = new System.Drawing.Size(399, 100);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpander)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
