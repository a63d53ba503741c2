namespace FENNORIO.Designer
{
	partial class ParametersTable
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersTable));
			this.parametersGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.parametersGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// parametersGrid
			// 
			this.parametersGrid.AllowAddNew = true;
			this.parametersGrid.AllowDelete = true;
			this.parametersGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Rows;
			this.parametersGrid.ColumnInfo = resources.GetString("parametersGrid.ColumnInfo");
			this.parametersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.parametersGrid.ExtendLastCol = true;
			this.parametersGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.parametersGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.parametersGrid.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this.parametersGrid.Location = new System.Drawing.Point(0, 0);
			this.parametersGrid.Name = "parametersGrid";
			this.parametersGrid.Rows.Count = 1;
			this.parametersGrid.Rows.DefaultSize = 23;
			this.parametersGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.parametersGrid.Size = new System.Drawing.Size(600, 300);
			this.parametersGrid.StyleInfo = resources.GetString("parametersGrid.StyleInfo");
			this.parametersGrid.TabIndex = 0;
			this.parametersGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2007Blue;
			this.parametersGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.parametersGrid_AfterEdit);
			this.parametersGrid.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.parametersGrid_AfterDeleteRow);
			this.parametersGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.parametersGrid_MouseClick);
			// 
			// ParametersTable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.parametersGrid);
			this.Name = "ParametersTable";
			this.Size = new System.Drawing.Size(600, 300);
			((System.ComponentModel.ISupportInitialize)(this.parametersGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private C1.Win.C1FlexGrid.C1FlexGrid parametersGrid;
	}
}
