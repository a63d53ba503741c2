using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FENNORIO.Designer
{
	/// <summary>
	/// Summary description for C1LicenseForm.
	/// </summary>
	public class C1LicenseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;

		/// <summary>
		/// The form holds one grid and has no behaviour beyond the designer setup below.
		/// </summary>
		public C1LicenseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only base
			// disposal runs, which also disposes the grid as a child control.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// c1FlexGrid1
			// 
			this.c1FlexGrid1.ColumnInfo = "10,1,0,0,0,105,Columns:";
			this.c1FlexGrid1.Location = new System.Drawing.Point(25, 22);
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.c1FlexGrid1.Rows.DefaultSize = 21;
			this.c1FlexGrid1.Size = new System.Drawing.Size(240, 150);
			this.c1FlexGrid1.TabIndex = 0;
			// 
			// C1LicenseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(282, 253);
			this.Controls.Add(this.c1FlexGrid1);
			this.Name = "C1LicenseForm";
			this.Text = "C1LicenseForm";
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
