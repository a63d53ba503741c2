using System.Windows.Forms;
using System.Drawing;
using FENNORIO.PropertySheets;
using FENNORIO.Interfaces;
using FENNORIO.Common;

namespace FENNORIO.Gauges
{
    /// <summary>
    /// A TextBox dressed as a label, so its text can be selected and copied but not edited.
    /// </summary>
    public class DesignerLabelEx : TextBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #region Constructors
        public DesignerLabelEx()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Border, read-only state and background are set after InitializeComponent, which only
            // sets Name.
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ReadOnly = true;
            this.BackColor = SystemColors.Control;
        }
		#endregion Constructors
        #region Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion Clean up any resources being used.
		#region Component Designer Generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.Name = "DesignerLabelEx";
        }
		#endregion Component Designer Generated Code
	}
}
