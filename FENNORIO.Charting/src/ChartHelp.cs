/*
 * Shows a fixed help dialog listing the chart's keyboard and mouse bindings as static text, in two
 * two-column tables under blue headers. The constructor builds every control through
 * InitializeComponent, and nothing changes afterwards. The one button serves as both AcceptButton
 * and CancelButton and returns DialogResult.OK, so Enter, Escape or a click closes the dialog when
 * it is shown modally.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace FENNORIO.Charting
{
    /// <summary>Displays the keyboard and mouse mappings of the chart.</summary>
    public class ChartHelp : Form
    {
        public ChartHelp()
        {
            InitializeComponent();
        }

        #region Windows Forms Designer generated code

        #region Private Fields (28)

        private Button okButton;

        #endregion Private Fields

        #region Protected Methods (1)

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes the child controls held in Controls.
            base.Dispose(disposing);
        }

        #endregion Protected Methods
        private System.Windows.Forms.Label leftArrowDescription;
        private System.Windows.Forms.Label rightArrowDescription;
        private System.Windows.Forms.Label upArrowDescription;
        private System.Windows.Forms.Label downArrowDescription;
        private System.Windows.Forms.Label shiftLeftArrowDescription;
        private System.Windows.Forms.Label shiftRightArrowDescription;
        /// <summary>
        /// Nine 20-pixel rows with single borders take 9 × 21 + 1 = 190 pixels, which is the table
        /// height set below.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel keyboardTLP;
        private System.Windows.Forms.Label leftArrowLabel;
        private System.Windows.Forms.Label upArrowLabel;
        private System.Windows.Forms.Label rightArrowLabel;
        private System.Windows.Forms.Label downArrowLabel;
        private System.Windows.Forms.Label shiftLeftArrowLabel;
        private System.Windows.Forms.Label shiftRightArrowLabel;
        private System.Windows.Forms.Label spaceLabel;
        private System.Windows.Forms.Label spaceDescription;
        private System.Windows.Forms.Label shiftSpaceLabel;
        private System.Windows.Forms.Label shiftSpaceDescription;
        /// <summary>
        /// Two rows take 2 × 21 + 1 = 43 pixels, with the same column layout as the keyboard table.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel mouseTLP;
        private System.Windows.Forms.Label doubleClickLabel;
        private System.Windows.Forms.Label doubleClickDescription;
        private System.Windows.Forms.Label questionMarkLabel;
        private System.Windows.Forms.Label questionMarkDescription;
        private System.Windows.Forms.Label keyboardMappingsHeader;
        private System.Windows.Forms.Label mouseMappingsHeader;
        private System.Windows.Forms.Label clickDragLabel;
        private System.Windows.Forms.Label clickDragDescription;
        private IContainer components;
        /// <summary>
        /// To add a binding, add a row style, raise RowCount and grow the table height by 21, or
        /// the new row is clipped.
        /// </summary>
        private void InitializeComponent()
        {
            this.leftArrowDescription = new System.Windows.Forms.Label();
            this.rightArrowDescription = new System.Windows.Forms.Label();
            this.upArrowDescription = new System.Windows.Forms.Label();
            this.downArrowDescription = new System.Windows.Forms.Label();
            this.shiftLeftArrowDescription = new System.Windows.Forms.Label();
            this.shiftRightArrowDescription = new System.Windows.Forms.Label();
            this.keyboardTLP = new System.Windows.Forms.TableLayoutPanel();
            this.leftArrowLabel = new System.Windows.Forms.Label();
            this.upArrowLabel = new System.Windows.Forms.Label();
            this.rightArrowLabel = new System.Windows.Forms.Label();
            this.downArrowLabel = new System.Windows.Forms.Label();
            this.shiftLeftArrowLabel = new System.Windows.Forms.Label();
            this.shiftRightArrowLabel = new System.Windows.Forms.Label();
            this.spaceLabel = new System.Windows.Forms.Label();
            this.spaceDescription = new System.Windows.Forms.Label();
            this.shiftSpaceLabel = new System.Windows.Forms.Label();
            this.shiftSpaceDescription = new System.Windows.Forms.Label();
            this.questionMarkLabel = new System.Windows.Forms.Label();
            this.questionMarkDescription = new System.Windows.Forms.Label();
            this.mouseTLP = new System.Windows.Forms.TableLayoutPanel();
            this.doubleClickLabel = new System.Windows.Forms.Label();
            this.doubleClickDescription = new System.Windows.Forms.Label();
            this.clickDragLabel = new System.Windows.Forms.Label();
            this.clickDragDescription = new System.Windows.Forms.Label();
            this.keyboardMappingsHeader = new System.Windows.Forms.Label();
            this.mouseMappingsHeader = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.keyboardTLP.SuspendLayout();
            this.mouseTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftArrowDescription
            // 
            this.leftArrowDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.leftArrowDescription.AutoSize = true;
            this.leftArrowDescription.Location = new System.Drawing.Point(76, 4);
            this.leftArrowDescription.Name = "leftArrowDescription";
            this.leftArrowDescription.Size = new System.Drawing.Size(232, 13);
            this.leftArrowDescription.TabIndex = 5;
            this.leftArrowDescription.Text = "Move the focused marker one sample to the left";
            // 
            // rightArrowDescription
            // 
            this.rightArrowDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rightArrowDescription.AutoSize = true;
            this.rightArrowDescription.Location = new System.Drawing.Point(76, 46);
            this.rightArrowDescription.Name = "rightArrowDescription";
            this.rightArrowDescription.Size = new System.Drawing.Size(238, 13);
            this.rightArrowDescription.TabIndex = 6;
            this.rightArrowDescription.Text = "Move the focused marker one sample to the right";
            // 
            // upArrowDescription
            // 
            this.upArrowDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.upArrowDescription.AutoSize = true;
            this.upArrowDescription.Location = new System.Drawing.Point(76, 25);
            this.upArrowDescription.Name = "upArrowDescription";
            this.upArrowDescription.Size = new System.Drawing.Size(234, 13);
            this.upArrowDescription.TabIndex = 7;
            this.upArrowDescription.Text = "Move the focused marker ten samples to the left";
            // 
            // downArrowDescription
            // 
            this.downArrowDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.downArrowDescription.AutoSize = true;
            this.downArrowDescription.Location = new System.Drawing.Point(76, 67);
            this.downArrowDescription.Name = "downArrowDescription";
            this.downArrowDescription.Size = new System.Drawing.Size(240, 13);
            this.downArrowDescription.TabIndex = 8;
            this.downArrowDescription.Text = "Move the focused marker ten samples to the right";
            // 
            // shiftLeftArrowDescription
            // 
            this.shiftLeftArrowDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftLeftArrowDescription.AutoSize = true;
            this.shiftLeftArrowDescription.Location = new System.Drawing.Point(76, 88);
            this.shiftLeftArrowDescription.Name = "shiftLeftArrowDescription";
            this.shiftLeftArrowDescription.Size = new System.Drawing.Size(147, 13);
            this.shiftLeftArrowDescription.TabIndex = 9;
            this.shiftLeftArrowDescription.Text = "Focus on the previous marker";
            // 
            // shiftRightArrowDescription
            // 
            this.shiftRightArrowDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftRightArrowDescription.AutoSize = true;
            this.shiftRightArrowDescription.Location = new System.Drawing.Point(76, 109);
            this.shiftRightArrowDescription.Name = "shiftRightArrowDescription";
            this.shiftRightArrowDescription.Size = new System.Drawing.Size(127, 13);
            this.shiftRightArrowDescription.TabIndex = 10;
            this.shiftRightArrowDescription.Text = "Focus on the next marker";
            // 
            // keyboardTLP
            // 
            this.keyboardTLP.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.keyboardTLP.ColumnCount = 2;
            this.keyboardTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.keyboardTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.keyboardTLP.Controls.Add(this.leftArrowLabel, 0, 0);
            this.keyboardTLP.Controls.Add(this.upArrowLabel, 0, 1);
            this.keyboardTLP.Controls.Add(this.upArrowDescription, 1, 1);
            this.keyboardTLP.Controls.Add(this.rightArrowLabel, 0, 2);
            this.keyboardTLP.Controls.Add(this.rightArrowDescription, 1, 2);
            this.keyboardTLP.Controls.Add(this.downArrowLabel, 0, 3);
            this.keyboardTLP.Controls.Add(this.downArrowDescription, 1, 3);
            this.keyboardTLP.Controls.Add(this.shiftLeftArrowLabel, 0, 4);
            this.keyboardTLP.Controls.Add(this.shiftLeftArrowDescription, 1, 4);
            this.keyboardTLP.Controls.Add(this.shiftRightArrowLabel, 0, 5);
            this.keyboardTLP.Controls.Add(this.shiftRightArrowDescription, 1, 5);
            this.keyboardTLP.Controls.Add(this.spaceLabel, 0, 6);
            this.keyboardTLP.Controls.Add(this.spaceDescription, 1, 6);
            this.keyboardTLP.Controls.Add(this.shiftSpaceLabel, 0, 7);
            this.keyboardTLP.Controls.Add(this.shiftSpaceDescription, 1, 7);
            this.keyboardTLP.Controls.Add(this.questionMarkLabel, 0, 8);
            this.keyboardTLP.Controls.Add(this.leftArrowDescription, 1, 0);
            this.keyboardTLP.Controls.Add(this.questionMarkDescription, 1, 8);
            this.keyboardTLP.Location = new System.Drawing.Point(22, 29);
            this.keyboardTLP.Name = "keyboardTLP";
            this.keyboardTLP.RowCount = 9;
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.keyboardTLP.Size = new System.Drawing.Size(335, 190);
            this.keyboardTLP.TabIndex = 16;
            // 
            // leftArrowLabel
            // 
            this.leftArrowLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.leftArrowLabel.AutoSize = true;
            this.leftArrowLabel.Location = new System.Drawing.Point(4, 4);
            this.leftArrowLabel.Name = "leftArrowLabel";
            this.leftArrowLabel.Size = new System.Drawing.Size(25, 13);
            this.leftArrowLabel.TabIndex = 11;
            this.leftArrowLabel.Text = "Left";
            // 
            // upArrowLabel
            // 
            this.upArrowLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.upArrowLabel.AutoSize = true;
            this.upArrowLabel.Location = new System.Drawing.Point(4, 25);
            this.upArrowLabel.Name = "upArrowLabel";
            this.upArrowLabel.Size = new System.Drawing.Size(21, 13);
            this.upArrowLabel.TabIndex = 12;
            this.upArrowLabel.Text = "Up";
            // 
            // rightArrowLabel
            // 
            this.rightArrowLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rightArrowLabel.AutoSize = true;
            this.rightArrowLabel.Location = new System.Drawing.Point(4, 46);
            this.rightArrowLabel.Name = "rightArrowLabel";
            this.rightArrowLabel.Size = new System.Drawing.Size(32, 13);
            this.rightArrowLabel.TabIndex = 13;
            this.rightArrowLabel.Text = "Right";
            // 
            // downArrowLabel
            // 
            this.downArrowLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.downArrowLabel.AutoSize = true;
            this.downArrowLabel.Location = new System.Drawing.Point(4, 67);
            this.downArrowLabel.Name = "downArrowLabel";
            this.downArrowLabel.Size = new System.Drawing.Size(35, 13);
            this.downArrowLabel.TabIndex = 14;
            this.downArrowLabel.Text = "Down";
            // 
            // shiftLeftArrowLabel
            // 
            this.shiftLeftArrowLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftLeftArrowLabel.AutoSize = true;
            this.shiftLeftArrowLabel.Location = new System.Drawing.Point(4, 88);
            this.shiftLeftArrowLabel.Name = "shiftLeftArrowLabel";
            this.shiftLeftArrowLabel.Size = new System.Drawing.Size(52, 13);
            this.shiftLeftArrowLabel.TabIndex = 15;
            this.shiftLeftArrowLabel.Text = "Shift+Left";
            // 
            // shiftRightArrowLabel
            // 
            this.shiftRightArrowLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftRightArrowLabel.AutoSize = true;
            this.shiftRightArrowLabel.Location = new System.Drawing.Point(4, 109);
            this.shiftRightArrowLabel.Name = "shiftRightArrowLabel";
            this.shiftRightArrowLabel.Size = new System.Drawing.Size(59, 13);
            this.shiftRightArrowLabel.TabIndex = 16;
            this.shiftRightArrowLabel.Text = "Shift+Right";
            // 
            // spaceLabel
            // 
            this.spaceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.spaceLabel.AutoSize = true;
            this.spaceLabel.Location = new System.Drawing.Point(4, 130);
            this.spaceLabel.Name = "spaceLabel";
            this.spaceLabel.Size = new System.Drawing.Size(38, 13);
            this.spaceLabel.TabIndex = 17;
            this.spaceLabel.Text = "Space";
            // 
            // spaceDescription
            // 
            this.spaceDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.spaceDescription.AutoSize = true;
            this.spaceDescription.Location = new System.Drawing.Point(76, 130);
            this.spaceDescription.Name = "spaceDescription";
            this.spaceDescription.Size = new System.Drawing.Size(206, 13);
            this.spaceDescription.TabIndex = 18;
            this.spaceDescription.Text = "Create a new marker in the middle of chart";
            // 
            // shiftSpaceLabel
            // 
            this.shiftSpaceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftSpaceLabel.AutoSize = true;
            this.shiftSpaceLabel.Location = new System.Drawing.Point(4, 151);
            this.shiftSpaceLabel.Name = "shiftSpaceLabel";
            this.shiftSpaceLabel.Size = new System.Drawing.Size(65, 13);
            this.shiftSpaceLabel.TabIndex = 19;
            this.shiftSpaceLabel.Text = "Shift+Space";
            // 
            // shiftSpaceDescription
            // 
            this.shiftSpaceDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.shiftSpaceDescription.AutoSize = true;
            this.shiftSpaceDescription.Location = new System.Drawing.Point(76, 151);
            this.shiftSpaceDescription.Name = "shiftSpaceDescription";
            this.shiftSpaceDescription.Size = new System.Drawing.Size(132, 13);
            this.shiftSpaceDescription.TabIndex = 20;
            this.shiftSpaceDescription.Text = "Delete the focused marker";
            // 
            // questionMarkLabel
            // 
            this.questionMarkLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.questionMarkLabel.AutoSize = true;
            this.questionMarkLabel.Location = new System.Drawing.Point(4, 172);
            this.questionMarkLabel.Name = "questionMarkLabel";
            this.questionMarkLabel.Size = new System.Drawing.Size(13, 13);
            this.questionMarkLabel.TabIndex = 21;
            this.questionMarkLabel.Text = "?";
            // 
            // questionMarkDescription
            // 
            this.questionMarkDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.questionMarkDescription.AutoSize = true;
            this.questionMarkDescription.Location = new System.Drawing.Point(76, 172);
            this.questionMarkDescription.Name = "questionMarkDescription";
            this.questionMarkDescription.Size = new System.Drawing.Size(106, 13);
            this.questionMarkDescription.TabIndex = 22;
            this.questionMarkDescription.Text = "Open this help dialog";
            // 
            // mouseTLP
            // 
            this.mouseTLP.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.mouseTLP.ColumnCount = 2;
            this.mouseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mouseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mouseTLP.Controls.Add(this.doubleClickLabel, 0, 0);
            this.mouseTLP.Controls.Add(this.doubleClickDescription, 1, 0);
            this.mouseTLP.Controls.Add(this.clickDragLabel, 0, 1);
            this.mouseTLP.Controls.Add(this.clickDragDescription, 1, 1);
            this.mouseTLP.Location = new System.Drawing.Point(22, 252);
            this.mouseTLP.Name = "mouseTLP";
            this.mouseTLP.RowCount = 2;
            this.mouseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mouseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mouseTLP.Size = new System.Drawing.Size(335, 43);
            this.mouseTLP.TabIndex = 0;
            // 
            // doubleClickLabel
            // 
            this.doubleClickLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.doubleClickLabel.AutoSize = true;
            this.doubleClickLabel.Location = new System.Drawing.Point(4, 4);
            this.doubleClickLabel.Name = "doubleClickLabel";
            this.doubleClickLabel.Size = new System.Drawing.Size(66, 13);
            this.doubleClickLabel.TabIndex = 0;
            this.doubleClickLabel.Text = "Double click";
            // 
            // doubleClickDescription
            // 
            this.doubleClickDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.doubleClickDescription.AutoSize = true;
            this.doubleClickDescription.Location = new System.Drawing.Point(77, 4);
            this.doubleClickDescription.Name = "doubleClickDescription";
            this.doubleClickDescription.Size = new System.Drawing.Size(226, 13);
            this.doubleClickDescription.TabIndex = 1;
            this.doubleClickDescription.Text = "Create/remove a marker at the mouse location";
            // 
            // clickDragLabel
            // 
            this.clickDragLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.clickDragLabel.AutoSize = true;
            this.clickDragLabel.Location = new System.Drawing.Point(4, 25);
            this.clickDragLabel.Name = "clickDragLabel";
            this.clickDragLabel.Size = new System.Drawing.Size(59, 13);
            this.clickDragLabel.TabIndex = 2;
            this.clickDragLabel.Text = "Click+Drag";
            // 
            // clickDragDescription
            // 
            this.clickDragDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.clickDragDescription.AutoSize = true;
            this.clickDragDescription.Location = new System.Drawing.Point(77, 25);
            this.clickDragDescription.Name = "clickDragDescription";
            this.clickDragDescription.Size = new System.Drawing.Size(201, 13);
            this.clickDragDescription.TabIndex = 3;
            this.clickDragDescription.Text = "Move the marker under the mouse cursor";
            // 
            // keyboardMappingsHeader
            // 
            this.keyboardMappingsHeader.AutoSize = true;
            this.keyboardMappingsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.keyboardMappingsHeader.ForeColor = System.Drawing.Color.Blue;
            this.keyboardMappingsHeader.Location = new System.Drawing.Point(12, 9);
            this.keyboardMappingsHeader.Name = "keyboardMappingsHeader";
            this.keyboardMappingsHeader.Size = new System.Drawing.Size(134, 17);
            this.keyboardMappingsHeader.TabIndex = 17;
            this.keyboardMappingsHeader.Text = "Keyboard mappings";
            // 
            // mouseMappingsHeader
            // 
            this.mouseMappingsHeader.AutoSize = true;
            this.mouseMappingsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mouseMappingsHeader.ForeColor = System.Drawing.Color.Blue;
            this.mouseMappingsHeader.Location = new System.Drawing.Point(9, 232);
            this.mouseMappingsHeader.Name = "mouseMappingsHeader";
            this.mouseMappingsHeader.Size = new System.Drawing.Size(115, 17);
            this.mouseMappingsHeader.TabIndex = 18;
            this.mouseMappingsHeader.Text = "Mouse mappings";
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.AutoSize = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Location = new System.Drawing.Point(95, 311);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(175, 23);
            this.okButton.TabIndex = 19;
            this.okButton.Text = "Click here or press enter to close";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // ChartHelp
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(365, 346);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.mouseMappingsHeader);
            this.Controls.Add(this.keyboardMappingsHeader);
            this.Controls.Add(this.keyboardTLP);
            this.Controls.Add(this.mouseTLP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "ChartHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Help";
            this.keyboardTLP.ResumeLayout(false);
            this.keyboardTLP.PerformLayout();
            this.mouseTLP.ResumeLayout(false);
            this.mouseTLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
