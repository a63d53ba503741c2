/*
 * Displays one fault code as a two-line row: SPN and FMI numbers with their description texts,
 * plus an optional details link. The constructor subscribes to the code's SpnChanged and
 * FmiChanged events and fills the labels through PopulateInfo, which runs again on each change and
 * is marshalled to the UI thread when needed. SPN and FMI texts come from lookup collections in
 * Config.Instance, and the hardware type decides whether the SPN label shows a number or looked-up
 * text. Setting ConnectionString to a non-empty value reveals the link. Clicking it tries to open
 * a PDF for the DTC code and falls back to a FaultCodeDetails form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Parameters;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// One row for a diagnostic trouble code, showing its SPN and FMI with their descriptions and
    /// updating whenever the code changes.
    /// </summary>
    public class FaultCodeDisplay : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lblSPN;
        private System.Windows.Forms.Label lblSPNVAL;
        private System.Windows.Forms.Label lblSPNDescription;
        private System.Windows.Forms.Label lblFMIDescription;
        private System.Windows.Forms.Panel pnlSpacer;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDetailInfo;
        private System.Windows.Forms.Label lblFMI;
        private System.Windows.Forms.Label lblFMIVAL;
        /// <summary>
        /// Set once in the constructor. PopulateInfo, the details link and Dispose all read it.
        /// </summary>
        private FaultCode _faultCode;
        /// <summary>
        /// Starts true. Within this class only the IsActive setter changes it, and nothing here
        /// reads it.
        /// </summary>
        private Boolean _isActive;
        private EmptyDelegate _PopulateInfoDelgate;
        /// <summary>
        /// Set to local time at construction. Nothing else in this class updates it.
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        public FaultCodeDisplay(FaultCode code)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The delegate is created once and reused whenever PopulateInfo has to switch to the
            // UI thread.
            _PopulateInfoDelgate = new EmptyDelegate(PopulateInfo);

            // Either event re-runs the whole PopulateInfo, so all labels are rebuilt even when
            // only one number changed.
            code.SpnChanged += new EventHandler(code_SpnChanged);
            code.FmiChanged += new EventHandler(code_FmiChanged);

            LastUpdateTime = DateTime.Now;

            // The fault code is stored before PopulateInfo, which reads it.
            _faultCode = code;
            _isActive = true;

            this.PopulateInfo();

            // Attached after the first fill. The divider keeps its designer width until the first
            // resize.
            this.Resize += new EventHandler(FaultCodeDisplay_Resize);
        }

        void code_FmiChanged(object sender, EventArgs e)
        {
            this.PopulateInfo();
        }

        void code_SpnChanged(object sender, EventArgs e)
        {
            this.PopulateInfo();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Unsubscribes from the fault code so the code's events no longer reach this
                // control after disposal.
                this.Resize -= new EventHandler(FaultCodeDisplay_Resize);
                // AssociatedFaultCode returns the stored code, so this removes the exact handlers
                // added in the constructor.
                this.AssociatedFaultCode.SpnChanged -= new EventHandler(code_SpnChanged);
                this.AssociatedFaultCode.FmiChanged -= new EventHandler(code_FmiChanged);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// A parameterless delegate type, so PopulateInfo can be passed to Invoke.
        /// </summary>
        delegate void EmptyDelegate();

        private void PopulateInfo()
        {
            // SpnChanged and FmiChanged can arrive off the UI thread, so the update is marshalled
            // to the control's thread.
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has refreshed the labels.
                // The return keeps the labels from being touched off the UI thread.
                this.Invoke(_PopulateInfoDelgate);
                return;
            }
            // With ECMHWType MEFI5D or above, the SPN label shows the text looked up by DTCCode in
            // place of the raw SPN number, or "<not defined>" when DTCCode is negative or has no
            // entry.
            if(Config.Instance.ECMHWType >= ECMHWType.MEFI5D)
            {
                lblSPNVAL.Text = _faultCode.SPNCode.ToString();
                if (AssociatedFaultCode.DTCCode > -1)
                {
                    // GetItemByID returns null when no entry matches, which the branch below turns
                    // into "<not defined>". For example, DTCCode -1 skips the lookup entirely.
                    SPNCode spncode = Config.Instance.SPNCodesCollection.GetItemByID(AssociatedFaultCode.DTCCode);
                    if (spncode != null)
                    {
                        lblSPNVAL.Text = spncode.Value;
                    }
                    else
                    {
                        lblSPNVAL.Text = "<not defined>";
                    }
                }
                else
                {
                    lblSPNVAL.Text = "<not defined>";
                }
            }
            else
            {
                // Older hardware shows the SPN number itself, with no lookup.
                lblSPNVAL.Text = _faultCode.SPNCode.ToString();
            }
            // The FMI number is shown raw on every hardware type. Only its description is looked
            // up.
            lblFMIVAL.Text = _faultCode.FMICode.ToString();
            // The SPN description comes straight from the fault code, not from a collection.
            lblSPNDescription.Text = _faultCode.SPNDescription;

            // A negative FMI code, or one missing from the collection, shows "<not defined>".
            if (this.AssociatedFaultCode.FMICode > -1)
            {
                FMICode fmicode = Config.Instance.FMICodesCollection.GetItemByID(AssociatedFaultCode.FMICode);
                if (fmicode != null)
                {
                    lblFMIDescription.Text = fmicode.Value;
                }
                else
                {
                    lblFMIDescription.Text = "<not defined>";
                }
            }
            else
            {
                lblFMIDescription.Text = "<not defined>";
            }
        }

        private void FaultCodeDisplay_Resize(object sender, EventArgs e)
        {
            // Keeps the divider line 16 pixels narrower than the row as the row is resized.
            this.pnlSpacer.Width = this.Width - 16;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSPN = new System.Windows.Forms.Label();
            this.lblSPNVAL = new System.Windows.Forms.Label();
            this.lblSPNDescription = new System.Windows.Forms.Label();
            this.lblFMIDescription = new System.Windows.Forms.Label();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.lblDetailInfo = new System.Windows.Forms.Label();
            this.lblFMI = new System.Windows.Forms.Label();
            this.lblFMIVAL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSPN
            // 
            this.lblSPN.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSPN.Location = new System.Drawing.Point(0, 0);
            this.lblSPN.Name = "lblSPN";
            this.lblSPN.Size = new System.Drawing.Size(38, 17);
            this.lblSPN.TabIndex = 0;
            this.lblSPN.Text = "SPN:";
            // 
            // lblSPNVAL
            // 
            this.lblSPNVAL.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSPNVAL.Location = new System.Drawing.Point(35, 0);
            this.lblSPNVAL.Name = "lblSPNVAL";
            this.lblSPNVAL.Size = new System.Drawing.Size(105, 17);
            this.lblSPNVAL.TabIndex = 2;
            this.lblSPNVAL.Text = "test";
            // 
            // lblSPNDescription
            // 
            this.lblSPNDescription.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSPNDescription.Location = new System.Drawing.Point(146, 0);
            this.lblSPNDescription.Name = "lblSPNDescription";
            this.lblSPNDescription.Size = new System.Drawing.Size(421, 17);
            this.lblSPNDescription.TabIndex = 19;
            this.lblSPNDescription.Text = "test";
            // 
            // lblFMIDescription
            // 
            this.lblFMIDescription.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFMIDescription.Location = new System.Drawing.Point(146, 17);
            this.lblFMIDescription.Name = "lblFMIDescription";
            this.lblFMIDescription.Size = new System.Drawing.Size(421, 18);
            this.lblFMIDescription.TabIndex = 20;
            this.lblFMIDescription.Text = "test";
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.BackColor = System.Drawing.Color.LightGray;
            this.pnlSpacer.Location = new System.Drawing.Point(8, 0);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(680, 1);
            this.pnlSpacer.TabIndex = 21;
            // 
            // lblDetailInfo
            // 
            this.lblDetailInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetailInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblDetailInfo.Location = new System.Drawing.Point(520, 15);
            this.lblDetailInfo.Name = "lblDetailInfo";
            this.lblDetailInfo.Size = new System.Drawing.Size(208, 17);
            this.lblDetailInfo.TabIndex = 3;
            this.lblDetailInfo.Text = "Click here to view more information.";
            this.lblDetailInfo.Visible = false;
            this.lblDetailInfo.Click += new System.EventHandler(this.lblDetailInfo_Click);
            this.lblDetailInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDetailInfo_MouseDown);
            this.lblDetailInfo.MouseEnter += new System.EventHandler(this.lblDetailInfo_MouseEnter);
            this.lblDetailInfo.MouseLeave += new System.EventHandler(this.lblDetailInfo_MouseLeave);
            this.lblDetailInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDetailInfo_MouseUp);
            // 
            // lblFMI
            // 
            this.lblFMI.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFMI.Location = new System.Drawing.Point(0, 15);
            this.lblFMI.Name = "lblFMI";
            this.lblFMI.Size = new System.Drawing.Size(38, 17);
            this.lblFMI.TabIndex = 1;
            this.lblFMI.Text = "FMI:";
            // 
            // lblFMIVAL
            // 
            this.lblFMIVAL.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFMIVAL.Location = new System.Drawing.Point(35, 17);
            this.lblFMIVAL.Name = "lblFMIVAL";
            this.lblFMIVAL.Size = new System.Drawing.Size(105, 17);
            this.lblFMIVAL.TabIndex = 22;
            this.lblFMIVAL.Text = "test";
            // 
            // FaultCodeDisplay
            // 
            this.Controls.Add(this.lblFMIVAL);
            this.Controls.Add(this.pnlSpacer);
            this.Controls.Add(this.lblFMIDescription);
            this.Controls.Add(this.lblSPNDescription);
            this.Controls.Add(this.lblDetailInfo);
            this.Controls.Add(this.lblSPNVAL);
            this.Controls.Add(this.lblFMI);
            this.Controls.Add(this.lblSPN);
            this.Name = "FaultCodeDisplay";
            this.Size = new System.Drawing.Size(728, 32);
            this.ResumeLayout(false);
        }
        #endregion

        private void lblDetailInfo_Click(object sender, EventArgs e)
        {
            // Details open only once a connection string has been given.
            if (this.ConnectionString != null)
            {
                // The form is keyed by DTCCode, not by the SPN number.
                FaultCodeDetails spnDisplayForm = new FaultCodeDetails(_faultCode.DTCCode);
                spnDisplayForm.ConnectionString = this.ConnectionString;
                try
                {
                    // When the PDF does not open, or opening it throws, the details form is shown
                    // and filled in its place.
                    if (spnDisplayForm.OpenPDFFile(_faultCode.DTCCode) == false)
                    {
                        // The form is shown before its text boxes are filled by DTCCode.
                        spnDisplayForm.Show();
                        spnDisplayForm.setTextDecimal(_faultCode.DTCCode);
                        spnDisplayForm.setAllTextboxes(_faultCode.DTCCode);
                    }
                }
                catch
                {
                    spnDisplayForm.Show();
                    spnDisplayForm.setTextDecimal(_faultCode.DTCCode);
                    spnDisplayForm.setAllTextboxes(_faultCode.DTCCode);
                }
            }
        }

        /// <summary>
        /// The link rests blue with the default cursor. MouseEnter and MouseUp turn it red with a
        /// hand cursor, and MouseDown turns it purple while pressed.
        /// </summary>
        private void lblDetailInfo_MouseLeave(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Label)sender).Cursor = System.Windows.Forms.Cursors.Default;
            ((System.Windows.Forms.Label)sender).ForeColor = Color.Blue;
        }

        private void lblDetailInfo_MouseDown(object sender, MouseEventArgs e)
        {
            ((System.Windows.Forms.Label)sender).Cursor = System.Windows.Forms.Cursors.Hand;
            ((System.Windows.Forms.Label)sender).ForeColor = Color.Purple;
        }

        private void lblDetailInfo_MouseUp(object sender, MouseEventArgs e)
        {
            ((System.Windows.Forms.Label)sender).Cursor = System.Windows.Forms.Cursors.Hand;
            ((System.Windows.Forms.Label)sender).ForeColor = Color.Red;
        }

        private void lblDetailInfo_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Label)sender).Cursor = System.Windows.Forms.Cursors.Hand;
            ((System.Windows.Forms.Label)sender).ForeColor = Color.Red;
        }

        /// <summary>
        /// Read-only. It returns the code passed to the constructor.
        /// </summary>
        public FaultCode AssociatedFaultCode
        {
            get { return _faultCode; }
        }

        public Boolean IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// The fault-code database; the details link shows only when there is one.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                // A null or empty value hides the link, so the click handler only ever runs with a
                // non-empty string.
                lblDetailInfo.Visible = !string.IsNullOrEmpty(value);
            }
        }
        /// <summary>
        /// Starts null, which matches the link being hidden in the designer.
        /// </summary>
        private string _connectionString;
    }
}
