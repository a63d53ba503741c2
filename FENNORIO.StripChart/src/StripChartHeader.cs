/*
 * A WinForms control that shows a three-row grid of name, value and unit labels: one time row plus
 * up to eight Y-axis parameter slots. SetStaticChartHeaders stores the parameter list and fills
 * the slot names and units. It resets the values to "0" for used slots and blanks the rest.
 * UpdateChartHeaders then routes each new reading either to the time value (ID -1) or to the Y
 * slot whose name label text equals the parameter's configured name. It marshals each write
 * through Invoke. Because matching is by displayed name, SetStaticChartHeaders must run before
 * updates can land in a Y slot.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FENNORIO.Interfaces;
using FENNORIO.Common;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using FENNORIO.Configuration;
using System.ComponentModel;
using FENNORIO.Parameters;

namespace FENNORIO.StripChart
{
    public class StripChartHeader : UserControl
    {
        /// <summary>
        /// Kept as the list reference passed in; only its first eight entries get a slot, and any
        /// further entries are ignored.
        /// </summary>
        private List<ECMParameter> _yAxisParameters;
        private System.ComponentModel.IContainer components;
        private Label y2UnitLabel;
        private Label y2ValueLabel;
        private Label yUnitLabel;
        private Label yValueLabel;
        private Label xUnitLabel;
        private Label xValueLabel;
        private TableLayoutPanel chartTLP;
        private Label y3NameLabel;
        private Label y3ValueLabel;
        private Label y4NameLabel;
        private Label y4ValueLabel;
        private Label y5NameLabel;
        private Label y5ValueLabel;
        private Label y3UnitLabel;
        private Label y4UnitLabel;
        private Label y5UnitLabel;
        private Label y6NameLabel;
        private Label y7NameLabel;
        private Label y8NameLabel;
        private Label y6UnitLabel;
        private Label y7UnitLabel;
        private Label y8UnitLabel;
        private Label y6ValueLabel;
        private Label y7ValueLabel;
        private Label y8ValueLabel;
        private Label xNameLabel;
        private Label yNameLabel;
        private Label y2NameLabel;

        #region Public Methods
        /// <summary>
        /// Until SetStaticChartHeaders runs, the labels show the sample texts set in
        /// InitializeComponent.
        /// </summary>
        public StripChartHeader()
        {
            InitializeComponent();
        }

        public void SetStaticChartHeaders(List<ECMParameter> yAxisParameters)
        {
            _yAxisParameters = yAxisParameters;
            
            InitializeYAxisHeader();
        }

        private void InitializeYAxisHeader()
        {
            // A null list counts as zero parameters, but then the block below is skipped entirely,
            // so the Y labels keep whatever text they had before; only the time row is reset.
            int paramCount = _yAxisParameters != null ? _yAxisParameters.Count : 0;

            if (_yAxisParameters != null)
            {
                // Slot i shows list entry i. For example, with three parameters, y, y2 and y3 get
                // names while y4 through y8 are blanked.
                yNameLabel.Text = paramCount > 0 ? _yAxisParameters[0].Name : string.Empty;
                y2NameLabel.Text = paramCount > 1 ? _yAxisParameters[1].Name : string.Empty;
                y3NameLabel.Text = paramCount > 2 ? _yAxisParameters[2].Name : string.Empty;
                y4NameLabel.Text = paramCount > 3 ? _yAxisParameters[3].Name : string.Empty;
                y5NameLabel.Text = paramCount > 4 ? _yAxisParameters[4].Name : string.Empty;
                y6NameLabel.Text = paramCount > 5 ? _yAxisParameters[5].Name : string.Empty;
                y7NameLabel.Text = paramCount > 6 ? _yAxisParameters[6].Name : string.Empty;
                y8NameLabel.Text = paramCount > 7 ? _yAxisParameters[7].Name : string.Empty;

                yUnitLabel.Text = paramCount > 0 ? _yAxisParameters[0].Unit : string.Empty;
                y2UnitLabel.Text = paramCount > 1 ? _yAxisParameters[1].Unit : string.Empty;
                y3UnitLabel.Text = paramCount > 2 ? _yAxisParameters[2].Unit : string.Empty;
                y4UnitLabel.Text = paramCount > 3 ? _yAxisParameters[3].Unit : string.Empty;
                y5UnitLabel.Text = paramCount > 4 ? _yAxisParameters[4].Unit : string.Empty;
                y6UnitLabel.Text = paramCount > 5 ? _yAxisParameters[5].Unit : string.Empty;
                y7UnitLabel.Text = paramCount > 6 ? _yAxisParameters[6].Unit : string.Empty;
                y8UnitLabel.Text = paramCount > 7 ? _yAxisParameters[7].Unit : string.Empty;

                // Filled slots restart at "0" so readings left over from a previous list do not
                // linger.
                yValueLabel.Text = paramCount > 0 ? "0" : string.Empty;
                y2ValueLabel.Text = paramCount > 1 ? "0" : string.Empty;
                y3ValueLabel.Text = paramCount > 2 ? "0" : string.Empty;
                y4ValueLabel.Text = paramCount > 3 ? "0" : string.Empty;
                y5ValueLabel.Text = paramCount > 4 ? "0" : string.Empty;
                y6ValueLabel.Text = paramCount > 5 ? "0" : string.Empty;
                y7ValueLabel.Text = paramCount > 6 ? "0" : string.Empty;
                y8ValueLabel.Text = paramCount > 7 ? "0" : string.Empty;
            }

            // The time row is reset on every call, whether or not a list was given.
            xNameLabel.Text = "Time";
            xValueLabel.Text = "<n/a>";
            xUnitLabel.Text = "Sec";
        }

        /// <summary>
        /// An ID of -1 updates the time value; any other ID is looked up in
        /// Config.Instance.ChartableParamsCollection to find its name.
        /// </summary>
        public void UpdateChartHeaders(long paramID, double value)
        {
            ECMParameter parameter;

            if (paramID == -1)
            {
                // Invoke runs the assignment on the thread that owns the label and blocks the
                // caller until it finishes, so this may be called from a worker thread. F2 turns
                // 12.3456 into "12.35".
                xValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    xValueLabel.Text = value.ToString("F2");
                }));

                return;
            }

            // An unknown ID leaves parameter null, so the reading is dropped silently.
            Config.Instance.ChartableParamsCollection.TryGetValue(paramID, out parameter);

            if (parameter == null)
                return;

            // The first slot whose name text matches wins, so two parameters sharing a name both
            // update the upper slot; if no slot matches, nothing changes. F4 turns 3.14159 into
            // "3.1416".
            if (yNameLabel.Text == parameter.Name)
            {
                yValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    yValueLabel.Text = value.ToString("F4");
                }));
            }
            else if(y2NameLabel.Text == parameter.Name)
            {
                y2ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y2ValueLabel.Text = value.ToString("F4");
                }));
            }
            else if (y3NameLabel.Text == parameter.Name)
            {
                y3ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y3ValueLabel.Text = value.ToString("F4");
                }));
            }
            else if (y4NameLabel.Text == parameter.Name)
            {
                y4ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y4ValueLabel.Text = value.ToString("F4");
                }));
            }
            else if (y5NameLabel.Text == parameter.Name)
            {
                y5ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y5ValueLabel.Text = value.ToString("F4");
                }));
            }
            else if (y6NameLabel.Text == parameter.Name)
            {
                y6ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y6ValueLabel.Text = value.ToString("F4");
                }));
            }
            else if (y7NameLabel.Text == parameter.Name)
            {
                y7ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y7ValueLabel.Text = value.ToString("F4");
                }));
            }
            else if (y8NameLabel.Text == parameter.Name)
            {
                y8ValueLabel.Invoke(new MethodInvoker(delegate()
                {
                    y8ValueLabel.Text = value.ToString("F4");
                }));
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container if one was created, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds an 11-column, 3-row table of three name/value/unit groups, with fixed 20-pixel
        /// spacer columns at 3 and 7. The first group holds the time row, y and y2; the second
        /// holds y3–y5; the third holds y6–y8. Value labels anchor top-right.
        /// </summary>
        private void InitializeComponent()
        {
            this.y2UnitLabel = new System.Windows.Forms.Label();
            this.y2ValueLabel = new System.Windows.Forms.Label();
            this.yUnitLabel = new System.Windows.Forms.Label();
            this.yValueLabel = new System.Windows.Forms.Label();
            this.xUnitLabel = new System.Windows.Forms.Label();
            this.xValueLabel = new System.Windows.Forms.Label();
            this.chartTLP = new System.Windows.Forms.TableLayoutPanel();
            this.y3NameLabel = new System.Windows.Forms.Label();
            this.y3ValueLabel = new System.Windows.Forms.Label();
            this.y3UnitLabel = new System.Windows.Forms.Label();
            this.y4NameLabel = new System.Windows.Forms.Label();
            this.y4ValueLabel = new System.Windows.Forms.Label();
            this.y4UnitLabel = new System.Windows.Forms.Label();
            this.y5NameLabel = new System.Windows.Forms.Label();
            this.y5ValueLabel = new System.Windows.Forms.Label();
            this.y5UnitLabel = new System.Windows.Forms.Label();
            this.y6NameLabel = new System.Windows.Forms.Label();
            this.y7NameLabel = new System.Windows.Forms.Label();
            this.y8NameLabel = new System.Windows.Forms.Label();
            this.y6UnitLabel = new System.Windows.Forms.Label();
            this.y7UnitLabel = new System.Windows.Forms.Label();
            this.y8UnitLabel = new System.Windows.Forms.Label();
            this.y6ValueLabel = new System.Windows.Forms.Label();
            this.y7ValueLabel = new System.Windows.Forms.Label();
            this.y8ValueLabel = new System.Windows.Forms.Label();
            this.y2NameLabel = new System.Windows.Forms.Label();
            this.yNameLabel = new System.Windows.Forms.Label();
            this.xNameLabel = new System.Windows.Forms.Label();
            this.chartTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // y2UnitLabel
            // 
            this.y2UnitLabel.AutoEllipsis = true;
            this.y2UnitLabel.AutoSize = true;
            this.y2UnitLabel.Location = new System.Drawing.Point(154, 26);
            this.y2UnitLabel.Name = "y2UnitLabel";
            this.y2UnitLabel.Size = new System.Drawing.Size(30, 13);
            this.y2UnitLabel.TabIndex = 15;
            this.y2UnitLabel.Text = "Volts";
            // 
            // y2ValueLabel
            // 
            this.y2ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y2ValueLabel.AutoEllipsis = true;
            this.y2ValueLabel.AutoSize = true;
            this.y2ValueLabel.Location = new System.Drawing.Point(135, 26);
            this.y2ValueLabel.Name = "y2ValueLabel";
            this.y2ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y2ValueLabel.TabIndex = 14;
            this.y2ValueLabel.Text = "0";
            // 
            // yUnitLabel
            // 
            this.yUnitLabel.AutoEllipsis = true;
            this.yUnitLabel.AutoSize = true;
            this.yUnitLabel.Location = new System.Drawing.Point(154, 13);
            this.yUnitLabel.Name = "yUnitLabel";
            this.yUnitLabel.Size = new System.Drawing.Size(37, 13);
            this.yUnitLabel.TabIndex = 9;
            this.yUnitLabel.Text = "Deg C";
            // 
            // yValueLabel
            // 
            this.yValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.yValueLabel.AutoEllipsis = true;
            this.yValueLabel.AutoSize = true;
            this.yValueLabel.Location = new System.Drawing.Point(135, 13);
            this.yValueLabel.Name = "yValueLabel";
            this.yValueLabel.Size = new System.Drawing.Size(13, 13);
            this.yValueLabel.TabIndex = 8;
            this.yValueLabel.Text = "0";
            // 
            // xUnitLabel
            // 
            this.xUnitLabel.AutoEllipsis = true;
            this.xUnitLabel.AutoSize = true;
            this.xUnitLabel.Location = new System.Drawing.Point(154, 0);
            this.xUnitLabel.Name = "xUnitLabel";
            this.xUnitLabel.Size = new System.Drawing.Size(26, 13);
            this.xUnitLabel.TabIndex = 3;
            this.xUnitLabel.Text = "Sec";
            // 
            // xValueLabel
            // 
            this.xValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xValueLabel.AutoEllipsis = true;
            this.xValueLabel.AutoSize = true;
            this.xValueLabel.Location = new System.Drawing.Point(135, 0);
            this.xValueLabel.Name = "xValueLabel";
            this.xValueLabel.Size = new System.Drawing.Size(13, 13);
            this.xValueLabel.TabIndex = 2;
            this.xValueLabel.Text = "0";
            // 
            // chartTLP
            // 
            this.chartTLP.AutoSize = true;
            this.chartTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chartTLP.ColumnCount = 11;
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.chartTLP.Controls.Add(this.xNameLabel, 0, 0);
            this.chartTLP.Controls.Add(this.xValueLabel, 1, 0);
            this.chartTLP.Controls.Add(this.xUnitLabel, 2, 0);
            this.chartTLP.Controls.Add(this.yNameLabel, 0, 1);
            this.chartTLP.Controls.Add(this.yValueLabel, 1, 1);
            this.chartTLP.Controls.Add(this.yUnitLabel, 2, 1);
            this.chartTLP.Controls.Add(this.y2NameLabel, 0, 2);
            this.chartTLP.Controls.Add(this.y2ValueLabel, 1, 2);
            this.chartTLP.Controls.Add(this.y2UnitLabel, 2, 2);
            this.chartTLP.Controls.Add(this.y3NameLabel, 4, 0);
            this.chartTLP.Controls.Add(this.y3ValueLabel, 5, 0);
            this.chartTLP.Controls.Add(this.y3UnitLabel, 6, 0);
            this.chartTLP.Controls.Add(this.y4NameLabel, 4, 1);
            this.chartTLP.Controls.Add(this.y4ValueLabel, 5, 1);
            this.chartTLP.Controls.Add(this.y4UnitLabel, 6, 1);
            this.chartTLP.Controls.Add(this.y5NameLabel, 4, 2);
            this.chartTLP.Controls.Add(this.y5ValueLabel, 5, 2);
            this.chartTLP.Controls.Add(this.y5UnitLabel, 6, 2);
            this.chartTLP.Controls.Add(this.y6NameLabel, 8, 0);
            this.chartTLP.Controls.Add(this.y7NameLabel, 8, 1);
            this.chartTLP.Controls.Add(this.y8NameLabel, 8, 2);
            this.chartTLP.Controls.Add(this.y6UnitLabel, 10, 0);
            this.chartTLP.Controls.Add(this.y7UnitLabel, 10, 1);
            this.chartTLP.Controls.Add(this.y8UnitLabel, 10, 2);
            this.chartTLP.Controls.Add(this.y6ValueLabel, 9, 0);
            this.chartTLP.Controls.Add(this.y7ValueLabel, 9, 1);
            this.chartTLP.Controls.Add(this.y8ValueLabel, 9, 2);
            this.chartTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTLP.Location = new System.Drawing.Point(0, 0);
            this.chartTLP.Name = "chartTLP";
            this.chartTLP.RowCount = 3;
            this.chartTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.chartTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.chartTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.chartTLP.Size = new System.Drawing.Size(580, 39);
            this.chartTLP.TabIndex = 2;
            // 
            // y3NameLabel
            // 
            this.y3NameLabel.AutoEllipsis = true;
            this.y3NameLabel.AutoSize = true;
            this.y3NameLabel.Location = new System.Drawing.Point(217, 0);
            this.y3NameLabel.Name = "y3NameLabel";
            this.y3NameLabel.Size = new System.Drawing.Size(98, 13);
            this.y3NameLabel.TabIndex = 19;
            this.y3NameLabel.Text = "TP Indicated Angle";
            // 
            // y3ValueLabel
            // 
            this.y3ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y3ValueLabel.AutoEllipsis = true;
            this.y3ValueLabel.AutoSize = true;
            this.y3ValueLabel.Location = new System.Drawing.Point(321, 0);
            this.y3ValueLabel.Name = "y3ValueLabel";
            this.y3ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y3ValueLabel.TabIndex = 20;
            this.y3ValueLabel.Text = "0";
            // 
            // y3UnitLabel
            // 
            this.y3UnitLabel.AutoEllipsis = true;
            this.y3UnitLabel.AutoSize = true;
            this.y3UnitLabel.Location = new System.Drawing.Point(340, 0);
            this.y3UnitLabel.Name = "y3UnitLabel";
            this.y3UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.y3UnitLabel.TabIndex = 21;
            this.y3UnitLabel.Text = "Percent";
            // 
            // y4NameLabel
            // 
            this.y4NameLabel.AutoEllipsis = true;
            this.y4NameLabel.AutoSize = true;
            this.y4NameLabel.Location = new System.Drawing.Point(217, 13);
            this.y4NameLabel.Name = "y4NameLabel";
            this.y4NameLabel.Size = new System.Drawing.Size(84, 13);
            this.y4NameLabel.TabIndex = 25;
            this.y4NameLabel.Text = "Inj BPW Bank A";
            // 
            // y4ValueLabel
            // 
            this.y4ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y4ValueLabel.AutoEllipsis = true;
            this.y4ValueLabel.AutoSize = true;
            this.y4ValueLabel.Location = new System.Drawing.Point(321, 13);
            this.y4ValueLabel.Name = "y4ValueLabel";
            this.y4ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y4ValueLabel.TabIndex = 26;
            this.y4ValueLabel.Text = "0";
            // 
            // y4UnitLabel
            // 
            this.y4UnitLabel.AutoEllipsis = true;
            this.y4UnitLabel.AutoSize = true;
            this.y4UnitLabel.Location = new System.Drawing.Point(340, 13);
            this.y4UnitLabel.Name = "y4UnitLabel";
            this.y4UnitLabel.Size = new System.Drawing.Size(35, 13);
            this.y4UnitLabel.TabIndex = 27;
            this.y4UnitLabel.Text = "MSec";
            // 
            // y5NameLabel
            // 
            this.y5NameLabel.AutoEllipsis = true;
            this.y5NameLabel.AutoSize = true;
            this.y5NameLabel.Location = new System.Drawing.Point(217, 26);
            this.y5NameLabel.Name = "y5NameLabel";
            this.y5NameLabel.Size = new System.Drawing.Size(84, 13);
            this.y5NameLabel.TabIndex = 31;
            this.y5NameLabel.Text = "Inj BPW Bank B";
            // 
            // y5ValueLabel
            // 
            this.y5ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y5ValueLabel.AutoEllipsis = true;
            this.y5ValueLabel.AutoSize = true;
            this.y5ValueLabel.Location = new System.Drawing.Point(321, 26);
            this.y5ValueLabel.Name = "y5ValueLabel";
            this.y5ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y5ValueLabel.TabIndex = 32;
            this.y5ValueLabel.Text = "0";
            // 
            // y5UnitLabel
            // 
            this.y5UnitLabel.AutoEllipsis = true;
            this.y5UnitLabel.AutoSize = true;
            this.y5UnitLabel.Location = new System.Drawing.Point(340, 26);
            this.y5UnitLabel.Name = "y5UnitLabel";
            this.y5UnitLabel.Size = new System.Drawing.Size(35, 13);
            this.y5UnitLabel.TabIndex = 33;
            this.y5UnitLabel.Text = "MSec";
            // 
            // y6NameLabel
            // 
            this.y6NameLabel.AutoEllipsis = true;
            this.y6NameLabel.AutoSize = true;
            this.y6NameLabel.Location = new System.Drawing.Point(410, 0);
            this.y6NameLabel.Name = "y6NameLabel";
            this.y6NameLabel.Size = new System.Drawing.Size(98, 13);
            this.y6NameLabel.TabIndex = 19;
            this.y6NameLabel.Text = "TP Indicated Angle";
            // 
            // y7NameLabel
            // 
            this.y7NameLabel.AutoEllipsis = true;
            this.y7NameLabel.AutoSize = true;
            this.y7NameLabel.Location = new System.Drawing.Point(410, 13);
            this.y7NameLabel.Name = "y7NameLabel";
            this.y7NameLabel.Size = new System.Drawing.Size(98, 13);
            this.y7NameLabel.TabIndex = 19;
            this.y7NameLabel.Text = "TP Indicated Angle";
            // 
            // y8NameLabel
            // 
            this.y8NameLabel.AutoEllipsis = true;
            this.y8NameLabel.AutoSize = true;
            this.y8NameLabel.Location = new System.Drawing.Point(410, 26);
            this.y8NameLabel.Name = "y8NameLabel";
            this.y8NameLabel.Size = new System.Drawing.Size(98, 13);
            this.y8NameLabel.TabIndex = 19;
            this.y8NameLabel.Text = "TP Indicated Angle";
            // 
            // y6UnitLabel
            // 
            this.y6UnitLabel.AutoEllipsis = true;
            this.y6UnitLabel.AutoSize = true;
            this.y6UnitLabel.Location = new System.Drawing.Point(533, 0);
            this.y6UnitLabel.Name = "y6UnitLabel";
            this.y6UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.y6UnitLabel.TabIndex = 21;
            this.y6UnitLabel.Text = "Percent";
            // 
            // y7UnitLabel
            // 
            this.y7UnitLabel.AutoEllipsis = true;
            this.y7UnitLabel.AutoSize = true;
            this.y7UnitLabel.Location = new System.Drawing.Point(533, 13);
            this.y7UnitLabel.Name = "y7UnitLabel";
            this.y7UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.y7UnitLabel.TabIndex = 21;
            this.y7UnitLabel.Text = "Percent";
            // 
            // y8UnitLabel
            // 
            this.y8UnitLabel.AutoEllipsis = true;
            this.y8UnitLabel.AutoSize = true;
            this.y8UnitLabel.Location = new System.Drawing.Point(533, 26);
            this.y8UnitLabel.Name = "y8UnitLabel";
            this.y8UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.y8UnitLabel.TabIndex = 21;
            this.y8UnitLabel.Text = "Percent";
            // 
            // y6ValueLabel
            // 
            this.y6ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y6ValueLabel.AutoEllipsis = true;
            this.y6ValueLabel.AutoSize = true;
            this.y6ValueLabel.Location = new System.Drawing.Point(514, 0);
            this.y6ValueLabel.Name = "y6ValueLabel";
            this.y6ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y6ValueLabel.TabIndex = 20;
            this.y6ValueLabel.Text = "0";
            // 
            // y7ValueLabel
            // 
            this.y7ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y7ValueLabel.AutoEllipsis = true;
            this.y7ValueLabel.AutoSize = true;
            this.y7ValueLabel.Location = new System.Drawing.Point(514, 13);
            this.y7ValueLabel.Name = "y7ValueLabel";
            this.y7ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y7ValueLabel.TabIndex = 20;
            this.y7ValueLabel.Text = "0";
            // 
            // y8ValueLabel
            // 
            this.y8ValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.y8ValueLabel.AutoEllipsis = true;
            this.y8ValueLabel.AutoSize = true;
            this.y8ValueLabel.Location = new System.Drawing.Point(514, 26);
            this.y8ValueLabel.Name = "y8ValueLabel";
            this.y8ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y8ValueLabel.TabIndex = 20;
            this.y8ValueLabel.Text = "0";
            // 
            // y2NameLabel
            // 
            this.y2NameLabel.AutoEllipsis = true;
            this.y2NameLabel.AutoSize = true;
            this.y2NameLabel.Location = new System.Drawing.Point(3, 26);
            this.y2NameLabel.Name = "y2NameLabel";
            this.y2NameLabel.Size = new System.Drawing.Size(126, 13);
            this.y2NameLabel.TabIndex = 13;
            this.y2NameLabel.Text = "Powertrain Relay Voltage";
            // 
            // yNameLabel
            // 
            this.yNameLabel.AutoEllipsis = true;
            this.yNameLabel.AutoSize = true;
            this.yNameLabel.Location = new System.Drawing.Point(3, 13);
            this.yNameLabel.Name = "yNameLabel";
            this.yNameLabel.Size = new System.Drawing.Size(64, 13);
            this.yNameLabel.TabIndex = 7;
            this.yNameLabel.Text = "ECT Sensor";
            // 
            // xNameLabel
            // 
            this.xNameLabel.AutoEllipsis = true;
            this.xNameLabel.AutoSize = true;
            this.xNameLabel.Location = new System.Drawing.Point(3, 0);
            this.xNameLabel.Name = "xNameLabel";
            this.xNameLabel.Size = new System.Drawing.Size(30, 13);
            this.xNameLabel.TabIndex = 1;
            this.xNameLabel.Text = "Time";
            // 
            // StripChartHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.chartTLP);
            this.Name = "StripChartHeader";
            this.Size = new System.Drawing.Size(580, 39);
            this.chartTLP.ResumeLayout(false);
            this.chartTLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
