/*
 * Provides a numeric editor for one scalar ECM parameter, with two-way syncing between the control
 * and the parameter. User edits in numValue go to numValue_ValueChanged, which queues an undo
 * step, writes ECMParam.Value and may raise a sync request. Changes that come from the parameter
 * go through ECMParam_ValueChanged, which sets _ValueSentFromParam so the same edit is not written
 * back. HandleCompareCal recolours the name and value and rewrites the tooltip from
 * ECMParam.CompareStatus. Dispose detaches both parameter handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1List;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// Edits one numeric ECM parameter within its min, max and step, colouring the name and value
    /// by how the parameter compares with the compare calibration.
    /// </summary>
    public class CalNumericDisplay : CalControlBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        private Label lblParamName;
        private Label lblUnits;
        private Label lblRange;
        private Label lblStep;
        private Label lblDescription;
        private Label lblRangeVAL;
        private Label lblUnitVAL;
        private Label lblStepVAL;
        private Panel pnlSpacer;
        private TCNumericUpDown numValue;
        /// <summary>
        /// True only while ECMParam_ValueChanged is pushing the parameter's value into numValue.
        /// numValue_ValueChanged reads it to tell that echo apart from a user edit.
        /// </summary>
        private bool _ValueSentFromParam;

        public CalNumericDisplay(FENNORIO.Parameters.ECMParameter param, FENNORIO.Common.CalControlType type)
            : base(param, type)
        {
            InitializeComponent();

            // Loading stays true until the initial value is shown, so numValue_ValueChanged
            // neither records an undo step nor sends a sync request during setup.
            Loading = true;

            // Only scalar parameters get event handlers, bounds and a tooltip. Any other display
            // type leaves the control inert.
            if (param.DisplayType == FENNORIO.Common.A2LParameterType.Scalar)
            {
                ECMParam.ValueChanged += new EventHandler(ECMParam_ValueChanged);
                ECMParam.ComparedValueChanged += new EventHandler(ECMParam_ComparedValueChanged);

                Decimal min = param.MinValue;
                Decimal max = param.MaxValue;
                Decimal step = param.Step;

                lblParamName.Text = param.Name;
                lblDescription.Text = param.Description;
                lblUnitVAL.Text = param.Unit;
                // Example: a parameter with min 0 and max 100 shows "(0 to 100)".
                lblRangeVAL.Text = "(" + min.ToString() + " to " + max.ToString() + ")";
                lblStepVAL.Text = step.ToString();

                // Minimum and Maximum are set before Value, since assigning a value outside the
                // control's range would throw.
                numValue.Minimum = ECMParam.MinValue;
                numValue.Maximum = ECMParam.MaxValue;
                numValue.Increment = ECMParam.Step;
                // The box shows as many decimals as the parameter's Scale, the same precision the
                // tooltip rounds to.
                numValue.DecimalPlaces = ECMParam.Scale;
                numValue.ValueChanged += new EventHandler(numValue_ValueChanged);

                // Runs while Loading is true, so showing the starting value is not treated as a
                // user edit.
                this.Value = param.Value;

                CreateToolTip();

                Loading = false;
            }
            else
            {
                // Loading stays true and numValue_ValueChanged is never attached here, so changing
                // the box cannot reach any parameter.
                lblParamName.Text = "Invalid reference!";
                lblDescription.Text = "Invalid reference!";
            }
        }

        private void numValue_ValueChanged(object sender, EventArgs e)
        {
            // Skips changes made during construction and changes pushed from the parameter itself,
            // so only user edits write back and create undo steps.
            if (!Loading && !_ValueSentFromParam)
            {
                // While Undoing is true, the change is the undo being replayed, so queuing another
                // step would make the undo history grow on every undo.
                if (!Undoing)
                {
                    // The undo step holds the parameter's value before the write below, so undoing
                    // restores the old value.
                    OnUndoQueueChanged(new UndoQueueEventArgs(this, ECMParam.Value));
                }

                // The arguments are built before the write and carry the parameter object, not a
                // snapshot of its value.
                LinkEventArgs args = new LinkEventArgs(ECMParam);

                // Writing the parameter raises its ValueChanged, which comes back into
                // ECMParam_ValueChanged; that handler's flag stops it from re-entering this
                // branch.
                ECMParam.Value = ((TCNumericUpDown)sender).Value;

                // A calibration control syncs only when AutoSync is on; a slew control always sends
                // the request.
                switch (ControlType)
                {
                    case FENNORIO.Common.CalControlType.Calibration:
                        if (FENNORIO.Configuration.Config.Instance.AutoSync)
                        {
                            OnSendAutoSyncRequest(args);
                        }
                        break;
                    // Any other ControlType sends no sync request at all.
                    case FENNORIO.Common.CalControlType.Slew:
                        OnSendAutoSyncRequest(args);
                        break;

                }

            }
        }

        void ECMParam_ValueChanged(object sender, EventArgs e)
        {
            // Parameter events can be raised off the UI thread; the handler re-runs itself on the
            // thread that owns the labels before touching any control.
            if (lblParamName.InvokeRequired)
            {
                // WinForms calls an EventHandler passed to Invoke without arguments with the
                // control and EventArgs.Empty. The call blocks until the UI thread has run it, and
                // the return stops the update from running twice.
                lblParamName.Invoke(new EventHandler(ECMParam_ValueChanged));
                return;
            }

            // Marks the value as coming from the parameter so numValue_ValueChanged does not write
            // it back or queue an undo step.
            _ValueSentFromParam = true;

            this.Value = ECMParam.Value;

            // The new value may change the compare status, so the colour and tooltip are refreshed
            // while the flag is still set.
            HandleCompareCal();

            _ValueSentFromParam = false;
        }

        void ECMParam_ComparedValueChanged(object sender, EventArgs e)
        {
            HandleCompareCal();
        }

        private void CreateToolTip()
        {
            ToolTip = new ToolTip();

            // The tooltip stays up for 30 seconds and appears at once, so the compared value can
            // be read while hovering.
            ToolTip.AutoPopDelay = 30000;
            ToolTip.InitialDelay = 0;
            ToolTip.ReshowDelay = 0; 
            ToolTip.ShowAlways = true;

            // Sets the initial colour and tooltip text, which needs the ToolTip created above.
            HandleCompareCal();
        }

        private void HandleCompareCal()
        {
            // The colour is picked by the base class, so each compare status looks the same in
            // every calibration control.
            Color statusColor = CalControlBase.GetStatusColor(ECMParam.CompareStatus);


            lblParamName.ForeColor = statusColor;
            numValue.ForeColor = statusColor;

            SetToolTipText();
        }

        private void SetToolTipText()
        {
            // Is null until CreateToolTip has run.
            if (ToolTip != null)
            {
                string s = "";
                // A status not listed below leaves s empty, and the tooltip then reads just
                // "Compared value: ".
                switch (ECMParam.CompareStatus)
                {
                    case FENNORIO.Common.CalCompareStatus.NotSpecified:
                        s = "Compare CAL not specified.";
                        break;
                    case FENNORIO.Common.CalCompareStatus.Missing:
                        s = "Parameter is missing.";
                        break;
                    case FENNORIO.Common.CalCompareStatus.Different:
                    case FENNORIO.Common.CalCompareStatus.Same:
                        // Rounded to the parameter's Scale so it matches the decimals shown, e.g.
                        // 1.23456 with Scale 2 shows 1.23.
                        s = Math.Round(ECMParam.ComparedValue, ECMParam.Scale).ToString();
                        break;
                }

                ToolTip.SetToolTip(lblParamName, "Compared value: " + s);
                ToolTip.SetToolTip(numValue, "Compared value: " + s);
            }
        }

        /// <summary>
        /// Write-only. numValue raises ValueChanged only when the value actually differs, and a
        /// value outside Minimum..Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        public Decimal Value
        {
            set { numValue.Value = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Delegates compare equal by target and method, so these new instances remove the
                // handlers added in the constructor.
                ECMParam.ValueChanged -= new EventHandler(ECMParam_ValueChanged);
                ECMParam.ComparedValueChanged -= new EventHandler(ECMParam_ComparedValueChanged);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// A 4-column grid. Row 0 holds the 1-pixel grey divider, row 1 the name and unit, and rows
        /// 2 and 3 the value box, description, range and step. Column 1 takes the spare width.
        /// </summary>
        private TableLayoutPanel baseTLP;
       
        private void InitializeComponent()
        {
            this.lblParamName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.lblRangeVAL = new System.Windows.Forms.Label();
            this.lblUnitVAL = new System.Windows.Forms.Label();
            this.lblStepVAL = new System.Windows.Forms.Label();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.numValue = new TCNumericUpDown();
            this.baseTLP = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).BeginInit();
            this.baseTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblParamName
            // 
            this.baseTLP.SetColumnSpan(this.lblParamName, 2);
            this.lblParamName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblParamName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParamName.Location = new System.Drawing.Point(3, 1);
            this.lblParamName.Name = "lblParamName";
            this.lblParamName.Size = new System.Drawing.Size(539, 16);
            this.lblParamName.TabIndex = 0;
            this.lblParamName.Text = "PARAMNAME";
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(150, 17);
            this.lblDescription.Name = "lblDescription";
            this.baseTLP.SetRowSpan(this.lblDescription, 3);
            this.lblDescription.Size = new System.Drawing.Size(392, 32);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Description";
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnits.Location = new System.Drawing.Point(548, 1);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(35, 16);
            this.lblUnits.TabIndex = 2;
            this.lblUnits.Text = "Units:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRange.Location = new System.Drawing.Point(548, 17);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(35, 16);
            this.lblRange.TabIndex = 3;
            this.lblRange.Text = "Range:";
            this.lblRange.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.Location = new System.Drawing.Point(548, 33);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(35, 16);
            this.lblStep.TabIndex = 4;
            this.lblStep.Text = "Step:";
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRangeVAL
            // 
            this.lblRangeVAL.AutoEllipsis = true;
            this.lblRangeVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRangeVAL.Location = new System.Drawing.Point(589, 17);
            this.lblRangeVAL.Name = "lblRangeVAL";
            this.lblRangeVAL.Size = new System.Drawing.Size(104, 16);
            this.lblRangeVAL.TabIndex = 6;
            this.lblRangeVAL.Text = "sample";
            // 
            // lblUnitVAL
            // 
            this.lblUnitVAL.AutoEllipsis = true;
            this.lblUnitVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitVAL.Location = new System.Drawing.Point(589, 1);
            this.lblUnitVAL.Name = "lblUnitVAL";
            this.lblUnitVAL.Size = new System.Drawing.Size(104, 16);
            this.lblUnitVAL.TabIndex = 5;
            this.lblUnitVAL.Text = "sample";
            // 
            // lblStepVAL
            // 
            this.lblStepVAL.AutoEllipsis = true;
            this.lblStepVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStepVAL.Location = new System.Drawing.Point(589, 33);
            this.lblStepVAL.Name = "lblStepVAL";
            this.lblStepVAL.Size = new System.Drawing.Size(104, 16);
            this.lblStepVAL.TabIndex = 7;
            this.lblStepVAL.Text = "sample";
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.BackColor = System.Drawing.Color.LightGray;
            this.baseTLP.SetColumnSpan(this.pnlSpacer, 4);
            this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpacer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSpacer.Location = new System.Drawing.Point(5, 0);
            this.pnlSpacer.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(686, 1);
            this.pnlSpacer.TabIndex = 17;
            // 
            // numValue
            // 
            this.numValue.Column = 0;
            this.numValue.Location = new System.Drawing.Point(24, 20);
            this.numValue.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
            this.numValue.Name = "numValue";
            this.numValue.ReferencingValueArray = null;
            this.numValue.ReferencingValueIndex = 0;
            this.numValue.Row = 0;
            this.numValue.Size = new System.Drawing.Size(120, 20);
            this.numValue.TabIndex = 18;
            this.numValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // baseTLP
            // 
            this.baseTLP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.baseTLP.AutoSize = true;
            this.baseTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseTLP.ColumnCount = 4;
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTLP.Controls.Add(this.pnlSpacer, 0, 0);
            this.baseTLP.Controls.Add(this.lblParamName, 0, 1);
            this.baseTLP.Controls.Add(this.numValue, 0, 2);
            this.baseTLP.Controls.Add(this.lblDescription, 1, 2);
            this.baseTLP.Controls.Add(this.lblUnits, 2, 1);
            this.baseTLP.Controls.Add(this.lblUnitVAL, 3, 1);
            this.baseTLP.Controls.Add(this.lblRange, 2, 2);
            this.baseTLP.Controls.Add(this.lblRangeVAL, 3, 2);
            this.baseTLP.Controls.Add(this.lblStep, 2, 3);
            this.baseTLP.Controls.Add(this.lblStepVAL, 3, 3);
            this.baseTLP.Location = new System.Drawing.Point(0, 0);
            this.baseTLP.Margin = new System.Windows.Forms.Padding(0);
            this.baseTLP.Name = "baseTLP";
            this.baseTLP.RowCount = 5;
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.baseTLP.Size = new System.Drawing.Size(696, 49);
            this.baseTLP.TabIndex = 19;
            // 
            // CalNumericDisplay
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.baseTLP);
            this.Name = "CalNumericDisplay";
            this.Size = new System.Drawing.Size(696, 49);
            ((System.ComponentModel.ISupportInitialize)(this.numValue)).EndInit();
            this.baseTLP.ResumeLayout(false);
            this.baseTLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
