namespace FENNORIO.Calibration {
    using System;
    
    
    /// <summary>
    ///    A generic dialog to display a CalDataTableDisplay control.
    /// </summary>
    public partial class CalDataTableForm : System.Windows.Forms.Form {
        
        private System.ComponentModel.IContainer components = null;
        private CalDataTableDisplay calDataTableDisplay;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TableLayoutPanel baseTLP;
        private System.Windows.Forms.FlowLayoutPanel formulaFLP;
        private C1.Win.C1List.C1Combo formulaComboBox;
        private System.Windows.Forms.PictureBox formulaImage;
        private C1.Win.C1Input.C1Button applyFormulaButton;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///    This method is required by the Windows Form Designer.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalDataTableForm));
            this.okButton = new System.Windows.Forms.Button();
            this.baseTLP = new System.Windows.Forms.TableLayoutPanel();
            this.calDataTableDisplay = new CalDataTableDisplay();
            this.formulaFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.formulaImage = new System.Windows.Forms.PictureBox();
            this.formulaComboBox = new C1.Win.C1List.C1Combo();
            this.applyFormulaButton = new C1.Win.C1Input.C1Button();
            this.baseTLP.SuspendLayout();
            this.formulaFLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formulaImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formulaComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(296, 209);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 23, 3, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // baseTLP
            // 
            this.baseTLP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.baseTLP.ColumnCount = 1;
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTLP.Controls.Add(this.calDataTableDisplay, 0, 0);
            this.baseTLP.Controls.Add(this.formulaFLP, 0, 1);
            this.baseTLP.Controls.Add(this.okButton, 0, 2);
            this.baseTLP.Location = new System.Drawing.Point(12, 12);
            this.baseTLP.Name = "baseTLP";
            this.baseTLP.RowCount = 3;
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTLP.Size = new System.Drawing.Size(668, 235);
            this.baseTLP.TabIndex = 2;
            // 
            // calDataTableDisplay
            // 
            this.calDataTableDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.calDataTableDisplay.AutoSize = true;
            this.calDataTableDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.calDataTableDisplay.ControlType = FENNORIO.Common.CalControlType.Calibration;
            this.calDataTableDisplay.ECMParam = null;
            this.calDataTableDisplay.FireOnUndoQueueChangedEvent = true;
            this.calDataTableDisplay.Location = new System.Drawing.Point(3, 3);
            this.calDataTableDisplay.Name = "calDataTableDisplay";
            this.calDataTableDisplay.Size = new System.Drawing.Size(662, 145);
            this.calDataTableDisplay.TabIndex = 0;
            this.calDataTableDisplay.Undoing = false;
            this.calDataTableDisplay.LinkClick += new LinkEventHandler(this.calDataTableDisplay_LinkClick);
            // 
            // formulaFLP
            // 
            this.formulaFLP.AutoSize = true;
            this.formulaFLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.formulaFLP.Controls.Add(this.formulaImage);
            this.formulaFLP.Controls.Add(this.formulaComboBox);
            this.formulaFLP.Controls.Add(this.applyFormulaButton);
            this.formulaFLP.Location = new System.Drawing.Point(28, 154);
            this.formulaFLP.Margin = new System.Windows.Forms.Padding(28, 3, 3, 3);
            this.formulaFLP.Name = "formulaFLP";
            this.formulaFLP.Size = new System.Drawing.Size(333, 29);
            this.formulaFLP.TabIndex = 1;
            // 
            // formulaImage
            // 
            this.formulaImage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.formulaImage.Image = ((System.Drawing.Image)(resources.GetObject("formulaImage.Image")));
            this.formulaImage.Location = new System.Drawing.Point(3, 6);
            this.formulaImage.Name = "formulaImage";
            this.formulaImage.Size = new System.Drawing.Size(16, 16);
            this.formulaImage.TabIndex = 2;
            this.formulaImage.TabStop = false;
            // 
            // formulaComboBox
            // 
            this.formulaComboBox.AddItemSeparator = ';';
            this.formulaComboBox.AllowColMove = false;
            this.formulaComboBox.AllowSort = false;
            this.formulaComboBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.formulaComboBox.Caption = "Recent formulas";
            this.formulaComboBox.CaptionHeight = 17;
            this.formulaComboBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.formulaComboBox.ColumnCaptionHeight = 17;
            this.formulaComboBox.ColumnFooterHeight = 17;
            this.formulaComboBox.ColumnHeaders = false;
            this.formulaComboBox.ContentHeight = 15;
            this.formulaComboBox.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            this.formulaComboBox.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.formulaComboBox.EditorBackColor = System.Drawing.SystemColors.Window;
            this.formulaComboBox.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.formulaComboBox.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.formulaComboBox.EditorHeight = 15;
            this.formulaComboBox.ExtendRightColumn = true;
            this.formulaComboBox.Images.Add(((System.Drawing.Image)(resources.GetObject("formulaComboBox.Images"))));
            this.formulaComboBox.ItemHeight = 15;
            this.formulaComboBox.Location = new System.Drawing.Point(25, 4);
            this.formulaComboBox.MatchEntryTimeout = ((long)(2000));
            this.formulaComboBox.MaxDropDownItems = ((short)(11));
            this.formulaComboBox.MaxLength = 32767;
            this.formulaComboBox.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.formulaComboBox.Name = "formulaComboBox";
            this.formulaComboBox.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.formulaComboBox.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.formulaComboBox.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.formulaComboBox.Size = new System.Drawing.Size(200, 21);
            this.formulaComboBox.TabIndex = 0;
            this.formulaComboBox.BeforeOpen += new System.ComponentModel.CancelEventHandler(this.formulaComboBox_BeforeOpen);
            this.formulaComboBox.PropBag = resources.GetString("formulaComboBox.PropBag");
            // 
            // applyFormulaButton
            // 
            this.applyFormulaButton.AutoSize = true;
            this.applyFormulaButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.applyFormulaButton.Image = ((System.Drawing.Image)(resources.GetObject("applyFormulaButton.Image")));
            this.applyFormulaButton.Location = new System.Drawing.Point(231, 3);
            this.applyFormulaButton.Name = "applyFormulaButton";
            this.applyFormulaButton.Size = new System.Drawing.Size(99, 23);
            this.applyFormulaButton.TabIndex = 1;
            this.applyFormulaButton.Text = "Apply Formula";
            this.applyFormulaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.applyFormulaButton.UseVisualStyleBackColor = true;
            this.applyFormulaButton.Click += new System.EventHandler(this.applyFormulaButton_Click);
            // 
            // CalDataTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(692, 259);
            ControlBox = false;
            this.Controls.Add(this.baseTLP);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CalDataTableForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalDataTableForm";
            this.baseTLP.ResumeLayout(false);
            this.baseTLP.PerformLayout();
            this.formulaFLP.ResumeLayout(false);
            this.formulaFLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formulaImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formulaComboBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
