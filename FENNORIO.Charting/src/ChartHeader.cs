/*
 * Shows a chart header with one x row and up to five y rows, each made of a colour swatch, name,
 * current value, unit and the minimum and maximum of that parameter's logged column. A caller
 * first calls one of the two SetStaticChartHeaders overloads, which stores the parameters and the
 * DataTable and then fills names, units, colours and min/max through the matching Initialize
 * methods. After that, each call to UpdateChartHeaders with a row index writes the value labels
 * from that row, formatted with three decimals in the invariant culture. Columns are looked up by
 * the parameter ID as text, with "Time" used when there is no x parameter, and y rows without a
 * parameter are hidden.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using Common = FENNORIO.Common;
using Logging = FENNORIO.Logging;
using Parameters = FENNORIO.Parameters;

namespace FENNORIO.Charting
{
    /// <summary>
    /// Provides implementation for managing the elements encompassing the header of a given chart.
    /// </summary>
    public class ChartHeader : UserControl
    {
        /// <summary>
        /// Two parallel sets of state: the ECMParameterValues overload of SetStaticChartHeaders
        /// fills this field and the next, the ECMParameter overload the two after. Neither overload
        /// clears the other's fields.
        /// </summary>
        private Logging.LogSettings.ECMParameterValues _xAxisParameterValues;
        /// <summary>
        /// One entry per y slot in order; UpdateChartHeaders reads it again to find each slot's
        /// column by paramID for every new row index.
        /// </summary>
        private List<Logging.LogSettings.ECMParameterValues> _yAxisParameterValues;
        /// <summary>
        /// When null, UpdateChartHeaders reads the "Time" column for the x value.
        /// </summary>
        private Parameters.ECMParameter _xAxisParameter;
        /// <summary>
        /// Once this is non-null, UpdateChartHeaders uses this pair and ignores the
        /// ECMParameterValues pair.
        /// </summary>
        private List<Parameters.ECMParameter> _yAxisParameters;
        /// <summary>
        /// Every Compute and row lookup in this class reads this table.
        /// </summary>
        private DataTable _table;

        /// <summary>
        /// Provides an empty implementation for initialization of this ChartHeader
        /// </summary>
        public ChartHeader()
        {
            // Builds the label grid; the designer texts such as "0" and the sample names stay
            // until SetStaticChartHeaders replaces them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the axis label contents based on the parameters assigned to the axes.
        /// </summary>
        /// <param name="xAxisParameterValue">The <see cref="Logging.LogSettings.ECMParameterValues"/> object representing the incident x-axis parameter.</param>
        /// <param name="yAxisParameterValues">The <see cref="Logging.LogSettings.ECMParameterValues"/> objects representing incident y-axis parameters.</param>
        /// <param name="table">The <see cref="DataTable"/> containing logged vehicle data.</param>
        public void SetStaticChartHeaders(Logging.LogSettings.ECMParameterValues xAxisParameterValue, List<Logging.LogSettings.ECMParameterValues> yAxisParameterValues, DataTable table)
        {
            // Kept so UpdateChartHeaders can find the same columns for each later row index.
            this._xAxisParameterValues = xAxisParameterValue;
            this._yAxisParameterValues = yAxisParameterValues;
            // Must be assigned before the Initialize calls below, because they compute min and max
            // from this table.
            this._table = table;
            // The x row is filled first; if the x column is missing from a non-empty table,
            // Compute throws here before any y row is touched.
            this.InitializeXAxisHeader(xAxisParameterValue);
            // Only five slots exist, so entries past index 4 are ignored. An empty slot gets a new
            // ECMParameterValues, and its row is hidden when that object's paramID is null.
            this.InitializeYAxisHeader((yAxisParameterValues.Count <= 0 ? new Logging.LogSettings.ECMParameterValues() : yAxisParameterValues[0]), this.yAxisLabel, this.yNameLabel, this.yValueLabel, this.yUnitLabel, this.yMinLabel, this.yMaxLabel);
            // Slots two to five follow the same rule: index n is used only when Count is above n,
            // so a two-entry list fills y and y2 and hides y3 to y5.
            this.InitializeYAxisHeader((yAxisParameterValues.Count <= 1 ? new Logging.LogSettings.ECMParameterValues() : yAxisParameterValues[1]), this.y2AxisLabel, this.y2NameLabel, this.y2ValueLabel, this.y2UnitLabel, this.y2MinLabel, this.y2MaxLabel);
            this.InitializeYAxisHeader((yAxisParameterValues.Count <= 2 ? new Logging.LogSettings.ECMParameterValues() : yAxisParameterValues[2]), this.y3AxisLabel, this.y3NameLabel, this.y3ValueLabel, this.y3UnitLabel, this.y3MinLabel, this.y3MaxLabel);
            this.InitializeYAxisHeader((yAxisParameterValues.Count <= 3 ? new Logging.LogSettings.ECMParameterValues() : yAxisParameterValues[3]), this.y4AxisLabel, this.y4NameLabel, this.y4ValueLabel, this.y4UnitLabel, this.y4MinLabel, this.y4MaxLabel);
            this.InitializeYAxisHeader((yAxisParameterValues.Count <= 4 ? new Logging.LogSettings.ECMParameterValues() : yAxisParameterValues[4]), this.y5AxisLabel, this.y5NameLabel, this.y5ValueLabel, this.y5UnitLabel, this.y5MinLabel, this.y5MaxLabel);
        }

        /// <summary>
        /// Sets the axis label contents based on the parameters assigned to the axes.
        /// </summary>
        /// <param name="xAxisParameter">The <see cref="Parameters.ECMParameter"/> object representing the incident x-axis parameter.</param>
        /// <param name="yAxisParameters">The <see cref="Parameters.ECMParameter"/> objects representing incident y-axis parameters.</param>
        /// <param name="table">The <see cref="DataTable"/> containing logged vehicle data.</param>
        public void SetStaticChartHeaders(Parameters.ECMParameter xAxisParameter, List<Parameters.ECMParameter> yAxisParameters, DataTable table)
        {
            // A null x parameter is allowed and later selects the "Time" column.
            this._xAxisParameter = xAxisParameter;
            this._yAxisParameters = yAxisParameters;
            // Set before InitializeXAxisHeader, which reads the row count and computes min and max
            // from this table.
            this._table = table;
            this.InitializeXAxisHeader(xAxisParameter);
            // A null parameter hides the row for that slot; entries past index 4 are ignored.
            this.InitializeYAxisHeader((yAxisParameters.Count > 0 ? yAxisParameters[0] : null), this.yAxisLabel, this.yNameLabel, this.yValueLabel, this.yUnitLabel, this.yMinLabel, this.yMaxLabel);
            this.InitializeYAxisHeader((yAxisParameters.Count > 1 ? yAxisParameters[1] : null), this.y2AxisLabel, this.y2NameLabel, this.y2ValueLabel, this.y2UnitLabel, this.y2MinLabel, this.y2MaxLabel);
            this.InitializeYAxisHeader((yAxisParameters.Count > 2 ? yAxisParameters[2] : null), this.y3AxisLabel, this.y3NameLabel, this.y3ValueLabel, this.y3UnitLabel, this.y3MinLabel, this.y3MaxLabel);
            this.InitializeYAxisHeader((yAxisParameters.Count > 3 ? yAxisParameters[3] : null), this.y4AxisLabel, this.y4NameLabel, this.y4ValueLabel, this.y4UnitLabel, this.y4MinLabel, this.y4MaxLabel);
            this.InitializeYAxisHeader((yAxisParameters.Count > 4 ? yAxisParameters[4] : null), this.y5AxisLabel, this.y5NameLabel, this.y5ValueLabel, this.y5UnitLabel, this.y5MinLabel, this.y5MaxLabel);
        }

        /// <summary>
        /// Updates the values contained in the axis labels for a given data point.
        /// </summary>
        /// <param name="dataIndex">The index of the logged data table representing the desired data point to update.</param>
        public void UpdateChartHeaders(Int32 dataIndex)
        {
            // Make sure that a data index has been selected.
            if (this._table != null && dataIndex >= 0 && dataIndex < this._table.Rows.Count)
            {
                // The ECMParameter list is checked first, so after both overloads have been called
                // it takes precedence. If neither list is set, the labels are left unchanged.
                if (this._yAxisParameters != null)
                {
                    // With no x parameter the table must contain a "Time" column.
                    String paramID = (this._xAxisParameter != null ? this._xAxisParameter.ParameterID.ToString() : "Time");
                    this.xValueLabel.Text = Convert.ToDouble(this._table.Rows[dataIndex][paramID]).ToString("F3", CultureInfo.InvariantCulture);
                    // Slots beyond the list's count are blanked rather than set to "<n/a>".
                    this.yValueLabel.Text = (this._yAxisParameters.Count > 0 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameters[0].ParameterID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    // Slot n is read only when the list has more than n entries; for example, with
                    // three entries, y4 and y5 are set to empty text.
                    this.y2ValueLabel.Text = (this._yAxisParameters.Count > 1 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameters[1].ParameterID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y3ValueLabel.Text = (this._yAxisParameters.Count > 2 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameters[2].ParameterID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y4ValueLabel.Text = (this._yAxisParameters.Count > 3 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameters[3].ParameterID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y5ValueLabel.Text = (this._yAxisParameters.Count > 4 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameters[4].ParameterID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                }
                else if (this._yAxisParameterValues != null)
                {
                    // Same column choice as InitializeXAxisHeader: a null paramID reads the "Time"
                    // column.
                    String paramID = (this._xAxisParameterValues.paramID != null ? this._xAxisParameterValues.paramID.ToString() : "Time");
                    this.xValueLabel.Text = Convert.ToDouble(this._table.Rows[dataIndex][paramID]).ToString("F3", CultureInfo.InvariantCulture);
                    // The column name is the paramID as text, the same name used for the min and
                    // max queries.
                    this.yValueLabel.Text = (this._yAxisParameterValues.Count > 0 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameterValues[0].paramID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y2ValueLabel.Text = (this._yAxisParameterValues.Count > 1 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameterValues[1].paramID]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y3ValueLabel.Text = (this._yAxisParameterValues.Count > 2 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameterValues[2].paramID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y4ValueLabel.Text = (this._yAxisParameterValues.Count > 3 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameterValues[3].paramID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                    this.y5ValueLabel.Text = (this._yAxisParameterValues.Count > 4 ? Convert.ToDouble(this._table.Rows[dataIndex][this._yAxisParameterValues[4].paramID.ToString()]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                }
            }
            else
            {
                // Reached when no table is set or the index lies outside 0 to Rows.Count - 1, e.g.
                // -1 for no selection. All six values show "<n/a>", including those of hidden
                // rows.
                this.xValueLabel.Text = "<n/a>";
                this.yValueLabel.Text = "<n/a>";
                this.y2ValueLabel.Text = "<n/a>";
                this.y3ValueLabel.Text = "<n/a>";
                this.y4ValueLabel.Text = "<n/a>";
                this.y5ValueLabel.Text = "<n/a>";
            }
        }

        /// <summary>
        /// A null paramID selects the "Time" column. Name and unit fall back to "Time" and "Sec"
        /// each on its own null check, so either can fall back alone.
        /// </summary>
        private void InitializeXAxisHeader(Logging.LogSettings.ECMParameterValues parameterValue)
        {
            // The ID as text is the column name used both in Compute here and in the row lookups
            // of UpdateChartHeaders.
            String paramID = (parameterValue.paramID != null ? parameterValue.paramID.ToString() : "Time");
            String paramName = (parameterValue.paramName != null ? parameterValue.paramName : "Time");
            String paramUnit = (parameterValue.paramUnit != null ? parameterValue.paramUnit : "Sec");
            // The brackets make Compute read the ID as a column name even when it is numeric or
            // contains spaces; for example, ID 12 gives "MIN([12])". An empty table skips Compute
            // and yields NaN. A column missing from a non-empty table makes Compute throw.
            Double dataMinXAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MIN([{0}])", paramID), String.Empty)) : Double.NaN);
            // Each of min and max runs its own Compute over the whole table.
            Double dataMaxXAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MAX([{0}])", paramID), String.Empty)) : Double.NaN);

            // Setup X axis header names and units.
            this.xNameLabel.Text = paramName;
            // Stays blank until UpdateChartHeaders is called with a valid index; this replaces the
            // designer's "0".
            this.xValueLabel.Text = String.Empty;
            // Either the parameter's unit or "Sec", chosen separately from the name.
            this.xUnitLabel.Text = paramUnit;
            // E.g. a minimum of -40 shows as "Min: -40.000"; a log without samples shows "Min: NaN".
            this.xMinLabel.Text = String.Concat("Min: ", dataMinXAxis.ToString("F3", CultureInfo.InvariantCulture));
            this.xMaxLabel.Text = String.Concat("Max: ", dataMaxXAxis.ToString("F3", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Fills one y row from a parameter, or hides all six labels of that row when paramID is
        /// null. The colour from ParameterColorManager replaces the swatch's designer colour.
        /// </summary>
        private void InitializeYAxisHeader(Logging.LogSettings.ECMParameterValues parameterValue, Label axisLabel, Label nameLabel, Label valueLabel, Label unitLabel, Label minLabel, Label maxLabel)
        {
            // The check is on paramID alone, so a value that carries a name but no ID still hides
            // its row.
            if (parameterValue.paramID != null)
            {
                // String.Format inserts paramID through its ToString, giving the same column name
                // that UpdateChartHeaders looks up.
                Double dataMinYAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MIN([{0}])", parameterValue.paramID), String.Empty)) : Double.NaN);
                Double dataMaxYAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MAX([{0}])", parameterValue.paramID), String.Empty)) : Double.NaN);

                // Setup Y axis header names and units.
                axisLabel.BackColor = ParameterColorManager.GetActiveColor(parameterValue);
                // Unlike the x row, name and unit have no fallback text here.
                nameLabel.Text = parameterValue.paramName;
                // Cleared so that a value from a previous parameter does not stay visible before
                // the next UpdateChartHeaders call.
                valueLabel.Text = String.Empty;
                unitLabel.Text = parameterValue.paramUnit;
                // For example, a column whose smallest value is 0.5 shows "Min: 0.500".
                minLabel.Text = String.Concat("Min: ", dataMinYAxis.ToString("F3", CultureInfo.InvariantCulture));
                maxLabel.Text = String.Concat("Max: ", dataMaxYAxis.ToString("F3", CultureInfo.InvariantCulture));
            }
            else
            {
                // Only Visible changes here; the text and colour of the hidden labels stay as they
                // were.
                axisLabel.Visible = false;
                nameLabel.Visible = false;
                valueLabel.Visible = false;
                unitLabel.Visible = false;
                minLabel.Visible = false;
                maxLabel.Visible = false;
            }
        }

        /// <summary>
        /// A null parameter selects the "Time" column, with name "Time" and unit "Sec".
        /// </summary>
        private void InitializeXAxisHeader(Parameters.ECMParameter parameter)
        {
            // Unlike the ECMParameterValues version, a single null check decides ID, name and unit
            // together.
            String paramID = (parameter != null ? parameter.ParameterID.ToString() : "Time");
            String paramName = (parameter != null ? parameter.Name : "Time");
            String paramUnit = (parameter != null ? parameter.Unit : "Sec");
            // Same bracketed MIN and MAX queries and the same NaN result on an empty table as the
            // ECMParameterValues version.
            Double dataMinXAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MIN([{0}])", paramID), String.Empty)) : Double.NaN);
            Double dataMaxXAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MAX([{0}])", paramID), String.Empty)) : Double.NaN);

            // Setup X axis header names and units.
            this.xNameLabel.Text = paramName;
            // Stays blank until UpdateChartHeaders writes the value for a selected row.
            this.xValueLabel.Text = String.Empty;
            this.xUnitLabel.Text = paramUnit;
            this.xMinLabel.Text = String.Concat("Min: ", dataMinXAxis.ToString("F3", CultureInfo.InvariantCulture));
            this.xMaxLabel.Text = String.Concat("Max: ", dataMaxXAxis.ToString("F3", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same rules as the ECMParameterValues version, but keyed on a null parameter instead of a
        /// null paramID.
        /// </summary>
        private void InitializeYAxisHeader(Parameters.ECMParameter parameter, Label axisLabel, Label nameLabel, Label valueLabel, Label unitLabel, Label minLabel, Label maxLabel)
        {
            if (parameter != null)
            {
                // Same bracket, empty-table and missing-column rules as the x axis.
                Double dataMinYAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MIN([{0}])", parameter.ParameterID), String.Empty)) : Double.NaN);
                Double dataMaxYAxis = (this._table.Rows.Count > 0 ? Convert.ToDouble(this._table.Compute(String.Format("MAX([{0}])", parameter.ParameterID), String.Empty)) : Double.NaN);

                // Setup Y axis header names and units.
                axisLabel.BackColor = ParameterColorManager.GetActiveColor(parameter);
                // Name and Unit are shown as given, with no fallback text.
                nameLabel.Text = parameter.Name;
                // Cleared for the same reason as in the ECMParameterValues version.
                valueLabel.Text = String.Empty;
                unitLabel.Text = parameter.Unit;
                minLabel.Text = String.Concat("Min: ", dataMinYAxis.ToString("F3", CultureInfo.InvariantCulture));
                maxLabel.Text = String.Concat("Max: ", dataMaxYAxis.ToString("F3", CultureInfo.InvariantCulture));
            }
            else
            {
                // All six labels of the slot are hidden together, so the grid keeps its layout
                // while the row shows nothing.
                axisLabel.Visible = false;
                nameLabel.Visible = false;
                valueLabel.Visible = false;
                unitLabel.Visible = false;
                minLabel.Visible = false;
                maxLabel.Visible = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose and only when it exists; the
            // panel and labels are child controls and are disposed by base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs on both paths so the control releases its own resources and its children even
            // when there is no container.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartTLP = new TableLayoutPanel();
            this.xAxisLabel = new Label();
            this.xNameLabel = new Label();
            this.xValueLabel = new Label();
            this.xUnitLabel = new Label();
            this.xMinLabel = new Label();
            this.xMaxLabel = new Label();
            this.yAxisLabel = new Label();
            this.yNameLabel = new Label();
            this.yValueLabel = new Label();
            this.yUnitLabel = new Label();
            this.yMinLabel = new Label();
            this.yMaxLabel = new Label();
            this.y2AxisLabel = new Label();
            this.y2NameLabel = new Label();
            this.y2ValueLabel = new Label();
            this.y2UnitLabel = new Label();
            this.y2MinLabel = new Label();
            this.y2MaxLabel = new Label();
            this.y3AxisLabel = new Label();
            this.y3NameLabel = new Label();
            this.y3ValueLabel = new Label();
            this.y3UnitLabel = new Label();
            this.y3MinLabel = new Label();
            this.y3MaxLabel = new Label();
            this.y4AxisLabel = new Label();
            this.y4NameLabel = new Label();
            this.y4ValueLabel = new Label();
            this.y4UnitLabel = new Label();
            this.y4MinLabel = new Label();
            this.y4MaxLabel = new Label();
            this.y5AxisLabel = new Label();
            this.y5NameLabel = new Label();
            this.y5ValueLabel = new Label();
            this.y5UnitLabel = new Label();
            this.y5MinLabel = new Label();
            this.y5MaxLabel = new Label();
            this.chartTLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartTLP
            // 
            this.chartTLP.AutoSize = true;
            this.chartTLP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.chartTLP.ColumnCount = 13;
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.ColumnStyles.Add(new ColumnStyle());
            this.chartTLP.Controls.Add(this.xAxisLabel, 0, 0);
            this.chartTLP.Controls.Add(this.xNameLabel, 1, 0);
            this.chartTLP.Controls.Add(this.xValueLabel, 2, 0);
            this.chartTLP.Controls.Add(this.xUnitLabel, 3, 0);
            this.chartTLP.Controls.Add(this.xMinLabel, 4, 0);
            this.chartTLP.Controls.Add(this.xMaxLabel, 5, 0);
            this.chartTLP.Controls.Add(this.yAxisLabel, 0, 1);
            this.chartTLP.Controls.Add(this.yNameLabel, 1, 1);
            this.chartTLP.Controls.Add(this.yValueLabel, 2, 1);
            this.chartTLP.Controls.Add(this.yUnitLabel, 3, 1);
            this.chartTLP.Controls.Add(this.yMinLabel, 4, 1);
            this.chartTLP.Controls.Add(this.yMaxLabel, 5, 1);
            this.chartTLP.Controls.Add(this.y2AxisLabel, 0, 2);
            this.chartTLP.Controls.Add(this.y2NameLabel, 1, 2);
            this.chartTLP.Controls.Add(this.y2ValueLabel, 2, 2);
            this.chartTLP.Controls.Add(this.y2UnitLabel, 3, 2);
            this.chartTLP.Controls.Add(this.y2MinLabel, 4, 2);
            this.chartTLP.Controls.Add(this.y2MaxLabel, 5, 2);
            this.chartTLP.Controls.Add(this.y3AxisLabel, 7, 0);
            this.chartTLP.Controls.Add(this.y3NameLabel, 8, 0);
            this.chartTLP.Controls.Add(this.y3ValueLabel, 9, 0);
            this.chartTLP.Controls.Add(this.y3UnitLabel, 10, 0);
            this.chartTLP.Controls.Add(this.y3MinLabel, 11, 0);
            this.chartTLP.Controls.Add(this.y3MaxLabel, 12, 0);
            this.chartTLP.Controls.Add(this.y4AxisLabel, 7, 1);
            this.chartTLP.Controls.Add(this.y4NameLabel, 8, 1);
            this.chartTLP.Controls.Add(this.y4ValueLabel, 9, 1);
            this.chartTLP.Controls.Add(this.y4UnitLabel, 10, 1);
            this.chartTLP.Controls.Add(this.y4MinLabel, 11, 1);
            this.chartTLP.Controls.Add(this.y4MaxLabel, 12, 1);
            this.chartTLP.Controls.Add(this.y5AxisLabel, 7, 2);
            this.chartTLP.Controls.Add(this.y5NameLabel, 8, 2);
            this.chartTLP.Controls.Add(this.y5ValueLabel, 9, 2);
            this.chartTLP.Controls.Add(this.y5UnitLabel, 10, 2);
            this.chartTLP.Controls.Add(this.y5MinLabel, 11, 2);
            this.chartTLP.Controls.Add(this.y5MaxLabel, 12, 2);
            this.chartTLP.Dock = DockStyle.Fill;
            this.chartTLP.Location = new System.Drawing.Point(0, 0);
            this.chartTLP.Name = "chartTLP";
            this.chartTLP.RowCount = 3;
            this.chartTLP.RowStyles.Add(new RowStyle());
            this.chartTLP.RowStyles.Add(new RowStyle());
            this.chartTLP.RowStyles.Add(new RowStyle());
            this.chartTLP.Size = new System.Drawing.Size(577, 39);
            this.chartTLP.TabIndex = 2;
            // 
            // xAxisLabel
            // 
            this.xAxisLabel.Anchor = AnchorStyles.Top;
            this.xAxisLabel.AutoEllipsis = true;
            this.xAxisLabel.AutoSize = true;
            this.xAxisLabel.Location = new System.Drawing.Point(3, 0);
            this.xAxisLabel.Name = "xAxisLabel";
            this.xAxisLabel.Size = new System.Drawing.Size(14, 13);
            this.xAxisLabel.TabIndex = 0;
            this.xAxisLabel.Text = "X";
            // 
            // xNameLabel
            // 
            this.xNameLabel.AutoEllipsis = true;
            this.xNameLabel.AutoSize = true;
            this.xNameLabel.Location = new System.Drawing.Point(23, 0);
            this.xNameLabel.Name = "xNameLabel";
            this.xNameLabel.Size = new System.Drawing.Size(30, 13);
            this.xNameLabel.TabIndex = 1;
            this.xNameLabel.Text = "Time";
            // 
            // xValueLabel
            // 
            this.xValueLabel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.xValueLabel.AutoEllipsis = true;
            this.xValueLabel.AutoSize = true;
            this.xValueLabel.Location = new System.Drawing.Point(155, 0);
            this.xValueLabel.Name = "xValueLabel";
            this.xValueLabel.Size = new System.Drawing.Size(13, 13);
            this.xValueLabel.TabIndex = 2;
            this.xValueLabel.Text = "0";
            // 
            // xUnitLabel
            // 
            this.xUnitLabel.AutoEllipsis = true;
            this.xUnitLabel.AutoSize = true;
            this.xUnitLabel.Location = new System.Drawing.Point(174, 0);
            this.xUnitLabel.Name = "xUnitLabel";
            this.xUnitLabel.Size = new System.Drawing.Size(26, 13);
            this.xUnitLabel.TabIndex = 3;
            this.xUnitLabel.Text = "Sec";
            // 
            // xMinLabel
            // 
            this.xMinLabel.AutoEllipsis = true;
            this.xMinLabel.AutoSize = true;
            this.xMinLabel.Location = new System.Drawing.Point(217, 0);
            this.xMinLabel.Name = "xMinLabel";
            this.xMinLabel.Size = new System.Drawing.Size(30, 13);
            this.xMinLabel.TabIndex = 4;
            this.xMinLabel.Text = "Min: ";
            // 
            // xMaxLabel
            // 
            this.xMaxLabel.AutoEllipsis = true;
            this.xMaxLabel.AutoSize = true;
            this.xMaxLabel.Location = new System.Drawing.Point(253, 0);
            this.xMaxLabel.Name = "xMaxLabel";
            this.xMaxLabel.Size = new System.Drawing.Size(33, 13);
            this.xMaxLabel.TabIndex = 5;
            this.xMaxLabel.Text = "Max: ";
            // 
            // yAxisLabel
            // 
            this.yAxisLabel.Anchor = AnchorStyles.Top;
            this.yAxisLabel.AutoEllipsis = true;
            this.yAxisLabel.BackColor = Color.Green;
            this.yAxisLabel.Location = new System.Drawing.Point(3, 16);
            this.yAxisLabel.Margin = new Padding(3, 3, 3, 0);
            this.yAxisLabel.Name = "yAxisLabel";
            this.yAxisLabel.Size = new System.Drawing.Size(14, 5);
            this.yAxisLabel.TabIndex = 6;
            // 
            // yNameLabel
            // 
            this.yNameLabel.AutoEllipsis = true;
            this.yNameLabel.AutoSize = true;
            this.yNameLabel.Location = new System.Drawing.Point(23, 13);
            this.yNameLabel.Name = "yNameLabel";
            this.yNameLabel.Size = new System.Drawing.Size(64, 13);
            this.yNameLabel.TabIndex = 7;
            this.yNameLabel.Text = "ECT Sensor";
            // 
            // yValueLabel
            // 
            this.yValueLabel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.yValueLabel.AutoEllipsis = true;
            this.yValueLabel.AutoSize = true;
            this.yValueLabel.Location = new System.Drawing.Point(155, 13);
            this.yValueLabel.Name = "yValueLabel";
            this.yValueLabel.Size = new System.Drawing.Size(13, 13);
            this.yValueLabel.TabIndex = 8;
            this.yValueLabel.Text = "0";
            // 
            // yUnitLabel
            // 
            this.yUnitLabel.AutoEllipsis = true;
            this.yUnitLabel.AutoSize = true;
            this.yUnitLabel.Location = new System.Drawing.Point(174, 13);
            this.yUnitLabel.Name = "yUnitLabel";
            this.yUnitLabel.Size = new System.Drawing.Size(37, 13);
            this.yUnitLabel.TabIndex = 9;
            this.yUnitLabel.Text = "Deg C";
            // 
            // yMinLabel
            // 
            this.yMinLabel.AutoEllipsis = true;
            this.yMinLabel.AutoSize = true;
            this.yMinLabel.Location = new System.Drawing.Point(217, 13);
            this.yMinLabel.Name = "yMinLabel";
            this.yMinLabel.Size = new System.Drawing.Size(30, 13);
            this.yMinLabel.TabIndex = 10;
            this.yMinLabel.Text = "Min: ";
            // 
            // yMaxLabel
            // 
            this.yMaxLabel.AutoEllipsis = true;
            this.yMaxLabel.AutoSize = true;
            this.yMaxLabel.Location = new System.Drawing.Point(253, 13);
            this.yMaxLabel.Name = "yMaxLabel";
            this.yMaxLabel.Size = new System.Drawing.Size(33, 13);
            this.yMaxLabel.TabIndex = 11;
            this.yMaxLabel.Text = "Max: ";
            // 
            // y2AxisLabel
            // 
            this.y2AxisLabel.Anchor = AnchorStyles.Top;
            this.y2AxisLabel.AutoEllipsis = true;
            this.y2AxisLabel.BackColor = Color.Blue;
            this.y2AxisLabel.Location = new System.Drawing.Point(3, 29);
            this.y2AxisLabel.Margin = new Padding(3, 3, 3, 0);
            this.y2AxisLabel.Name = "y2AxisLabel";
            this.y2AxisLabel.Size = new System.Drawing.Size(14, 5);
            this.y2AxisLabel.TabIndex = 12;
            // 
            // y2NameLabel
            // 
            this.y2NameLabel.AutoEllipsis = true;
            this.y2NameLabel.AutoSize = true;
            this.y2NameLabel.Location = new System.Drawing.Point(23, 26);
            this.y2NameLabel.Name = "y2NameLabel";
            this.y2NameLabel.Size = new System.Drawing.Size(126, 13);
            this.y2NameLabel.TabIndex = 13;
            this.y2NameLabel.Text = "Powertrain Relay Voltage";
            // 
            // y2ValueLabel
            // 
            this.y2ValueLabel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.y2ValueLabel.AutoEllipsis = true;
            this.y2ValueLabel.AutoSize = true;
            this.y2ValueLabel.Location = new System.Drawing.Point(155, 26);
            this.y2ValueLabel.Name = "y2ValueLabel";
            this.y2ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y2ValueLabel.TabIndex = 14;
            this.y2ValueLabel.Text = "0";
            // 
            // y2UnitLabel
            // 
            this.y2UnitLabel.AutoEllipsis = true;
            this.y2UnitLabel.AutoSize = true;
            this.y2UnitLabel.Location = new System.Drawing.Point(174, 26);
            this.y2UnitLabel.Name = "y2UnitLabel";
            this.y2UnitLabel.Size = new System.Drawing.Size(30, 13);
            this.y2UnitLabel.TabIndex = 15;
            this.y2UnitLabel.Text = "Volts";
            // 
            // y2MinLabel
            // 
            this.y2MinLabel.AutoEllipsis = true;
            this.y2MinLabel.AutoSize = true;
            this.y2MinLabel.Location = new System.Drawing.Point(217, 26);
            this.y2MinLabel.Name = "y2MinLabel";
            this.y2MinLabel.Size = new System.Drawing.Size(30, 13);
            this.y2MinLabel.TabIndex = 16;
            this.y2MinLabel.Text = "Min: ";
            // 
            // y2MaxLabel
            // 
            this.y2MaxLabel.AutoEllipsis = true;
            this.y2MaxLabel.AutoSize = true;
            this.y2MaxLabel.Location = new System.Drawing.Point(253, 26);
            this.y2MaxLabel.Name = "y2MaxLabel";
            this.y2MaxLabel.Size = new System.Drawing.Size(33, 13);
            this.y2MaxLabel.TabIndex = 17;
            this.y2MaxLabel.Text = "Max: ";
            // 
            // y3AxisLabel
            // 
            this.y3AxisLabel.Anchor = AnchorStyles.Top;
            this.y3AxisLabel.AutoEllipsis = true;
            this.y3AxisLabel.BackColor = Color.DarkCyan;
            this.y3AxisLabel.Location = new System.Drawing.Point(312, 3);
            this.y3AxisLabel.Margin = new Padding(3, 3, 3, 0);
            this.y3AxisLabel.Name = "y3AxisLabel";
            this.y3AxisLabel.Size = new System.Drawing.Size(14, 5);
            this.y3AxisLabel.TabIndex = 18;
            // 
            // y3NameLabel
            // 
            this.y3NameLabel.AutoEllipsis = true;
            this.y3NameLabel.AutoSize = true;
            this.y3NameLabel.Location = new System.Drawing.Point(332, 0);
            this.y3NameLabel.Name = "y3NameLabel";
            this.y3NameLabel.Size = new System.Drawing.Size(98, 13);
            this.y3NameLabel.TabIndex = 19;
            this.y3NameLabel.Text = "TP Indicated Angle";
            // 
            // y3ValueLabel
            // 
            this.y3ValueLabel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.y3ValueLabel.AutoEllipsis = true;
            this.y3ValueLabel.AutoSize = true;
            this.y3ValueLabel.Location = new System.Drawing.Point(436, 0);
            this.y3ValueLabel.Name = "y3ValueLabel";
            this.y3ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y3ValueLabel.TabIndex = 20;
            this.y3ValueLabel.Text = "0";
            // 
            // y3UnitLabel
            // 
            this.y3UnitLabel.AutoEllipsis = true;
            this.y3UnitLabel.AutoSize = true;
            this.y3UnitLabel.Location = new System.Drawing.Point(455, 0);
            this.y3UnitLabel.Name = "y3UnitLabel";
            this.y3UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.y3UnitLabel.TabIndex = 21;
            this.y3UnitLabel.Text = "Percent";
            // 
            // y3MinLabel
            // 
            this.y3MinLabel.AutoEllipsis = true;
            this.y3MinLabel.AutoSize = true;
            this.y3MinLabel.Location = new System.Drawing.Point(505, 0);
            this.y3MinLabel.Name = "y3MinLabel";
            this.y3MinLabel.Size = new System.Drawing.Size(30, 13);
            this.y3MinLabel.TabIndex = 22;
            this.y3MinLabel.Text = "Min: ";
            // 
            // y3MaxLabel
            // 
            this.y3MaxLabel.AutoEllipsis = true;
            this.y3MaxLabel.AutoSize = true;
            this.y3MaxLabel.Location = new System.Drawing.Point(541, 0);
            this.y3MaxLabel.Name = "y3MaxLabel";
            this.y3MaxLabel.Size = new System.Drawing.Size(33, 13);
            this.y3MaxLabel.TabIndex = 23;
            this.y3MaxLabel.Text = "Max: ";
            // 
            // y4AxisLabel
            // 
            this.y4AxisLabel.Anchor = AnchorStyles.Top;
            this.y4AxisLabel.AutoEllipsis = true;
            this.y4AxisLabel.BackColor = Color.Red;
            this.y4AxisLabel.Location = new System.Drawing.Point(312, 16);
            this.y4AxisLabel.Margin = new Padding(3, 3, 3, 0);
            this.y4AxisLabel.Name = "y4AxisLabel";
            this.y4AxisLabel.Size = new System.Drawing.Size(14, 5);
            this.y4AxisLabel.TabIndex = 24;
            // 
            // y4NameLabel
            // 
            this.y4NameLabel.AutoEllipsis = true;
            this.y4NameLabel.AutoSize = true;
            this.y4NameLabel.Location = new System.Drawing.Point(332, 13);
            this.y4NameLabel.Name = "y4NameLabel";
            this.y4NameLabel.Size = new System.Drawing.Size(84, 13);
            this.y4NameLabel.TabIndex = 25;
            this.y4NameLabel.Text = "Inj BPW Bank A";
            // 
            // y4ValueLabel
            // 
            this.y4ValueLabel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.y4ValueLabel.AutoEllipsis = true;
            this.y4ValueLabel.AutoSize = true;
            this.y4ValueLabel.Location = new System.Drawing.Point(436, 13);
            this.y4ValueLabel.Name = "y4ValueLabel";
            this.y4ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y4ValueLabel.TabIndex = 26;
            this.y4ValueLabel.Text = "0";
            // 
            // y4UnitLabel
            // 
            this.y4UnitLabel.AutoEllipsis = true;
            this.y4UnitLabel.AutoSize = true;
            this.y4UnitLabel.Location = new System.Drawing.Point(455, 13);
            this.y4UnitLabel.Name = "y4UnitLabel";
            this.y4UnitLabel.Size = new System.Drawing.Size(35, 13);
            this.y4UnitLabel.TabIndex = 27;
            this.y4UnitLabel.Text = "MSec";
            // 
            // y4MinLabel
            // 
            this.y4MinLabel.AutoEllipsis = true;
            this.y4MinLabel.AutoSize = true;
            this.y4MinLabel.Location = new System.Drawing.Point(505, 13);
            this.y4MinLabel.Name = "y4MinLabel";
            this.y4MinLabel.Size = new System.Drawing.Size(30, 13);
            this.y4MinLabel.TabIndex = 28;
            this.y4MinLabel.Text = "Min: ";
            // 
            // y4MaxLabel
            // 
            this.y4MaxLabel.AutoEllipsis = true;
            this.y4MaxLabel.AutoSize = true;
            this.y4MaxLabel.Location = new System.Drawing.Point(541, 13);
            this.y4MaxLabel.Name = "y4MaxLabel";
            this.y4MaxLabel.Size = new System.Drawing.Size(33, 13);
            this.y4MaxLabel.TabIndex = 29;
            this.y4MaxLabel.Text = "Max: ";
            // 
            // y5AxisLabel
            // 
            this.y5AxisLabel.Anchor = AnchorStyles.Top;
            this.y5AxisLabel.AutoEllipsis = true;
            this.y5AxisLabel.BackColor = Color.Orange;
            this.y5AxisLabel.Location = new System.Drawing.Point(312, 29);
            this.y5AxisLabel.Margin = new Padding(3, 3, 3, 0);
            this.y5AxisLabel.Name = "y5AxisLabel";
            this.y5AxisLabel.Size = new System.Drawing.Size(14, 5);
            this.y5AxisLabel.TabIndex = 30;
            // 
            // y5NameLabel
            // 
            this.y5NameLabel.AutoEllipsis = true;
            this.y5NameLabel.AutoSize = true;
            this.y5NameLabel.Location = new System.Drawing.Point(332, 26);
            this.y5NameLabel.Name = "y5NameLabel";
            this.y5NameLabel.Size = new System.Drawing.Size(84, 13);
            this.y5NameLabel.TabIndex = 31;
            this.y5NameLabel.Text = "Inj BPW Bank B";
            // 
            // y5ValueLabel
            // 
            this.y5ValueLabel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.y5ValueLabel.AutoEllipsis = true;
            this.y5ValueLabel.AutoSize = true;
            this.y5ValueLabel.Location = new System.Drawing.Point(436, 26);
            this.y5ValueLabel.Name = "y5ValueLabel";
            this.y5ValueLabel.Size = new System.Drawing.Size(13, 13);
            this.y5ValueLabel.TabIndex = 32;
            this.y5ValueLabel.Text = "0";
            // 
            // y5UnitLabel
            // 
            this.y5UnitLabel.AutoEllipsis = true;
            this.y5UnitLabel.AutoSize = true;
            this.y5UnitLabel.Location = new System.Drawing.Point(455, 26);
            this.y5UnitLabel.Name = "y5UnitLabel";
            this.y5UnitLabel.Size = new System.Drawing.Size(35, 13);
            this.y5UnitLabel.TabIndex = 33;
            this.y5UnitLabel.Text = "MSec";
            // 
            // y5MinLabel
            // 
            this.y5MinLabel.AutoEllipsis = true;
            this.y5MinLabel.AutoSize = true;
            this.y5MinLabel.Location = new System.Drawing.Point(505, 26);
            this.y5MinLabel.Name = "y5MinLabel";
            this.y5MinLabel.Size = new System.Drawing.Size(30, 13);
            this.y5MinLabel.TabIndex = 34;
            this.y5MinLabel.Text = "Min: ";
            // 
            // y5MaxLabel
            // 
            this.y5MaxLabel.AutoEllipsis = true;
            this.y5MaxLabel.AutoSize = true;
            this.y5MaxLabel.Location = new System.Drawing.Point(541, 26);
            this.y5MaxLabel.Name = "y5MaxLabel";
            this.y5MaxLabel.Size = new System.Drawing.Size(33, 13);
            this.y5MaxLabel.TabIndex = 35;
            this.y5MaxLabel.Text = "Max: ";
            // 
            // ChartHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.chartTLP);
            this.Name = "ChartHeader";
            this.Size = new System.Drawing.Size(577, 39);
            this.chartTLP.ResumeLayout(false);
            this.chartTLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Designer container for non-control components; Dispose checks it for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 13 columns by 3 rows. Columns 0 to 5 hold the x, y and y2 rows, column 6 is a fixed
        /// 20-pixel gap, and columns 7 to 12 hold y3, y4 and y5 in rows 0 to 2.
        /// </summary>
        private TableLayoutPanel chartTLP;
        /// <summary>
        /// Left-hand marker of the x row with the fixed text "X"; no method in this class changes
        /// it.
        /// </summary>
        private Label xAxisLabel;
        private Label xNameLabel;
        /// <summary>
        /// Set to empty by InitializeXAxisHeader, to the selected row's value by
        /// UpdateChartHeaders, or to "&lt;n/a&gt;" when the index is out of range.
        /// </summary>
        private Label xValueLabel;
        private Label xUnitLabel;
        /// <summary>
        /// Text is "Min: " followed by the F3-formatted minimum of the x column, or NaN for an
        /// empty table.
        /// </summary>
        private Label xMinLabel;
        /// <summary>
        /// Text is "Max: " followed by the F3-formatted maximum of the x column, or NaN for an
        /// empty table.
        /// </summary>
        private Label xMaxLabel;
        /// <summary>
        /// A 14 by 5 colour swatch. Its designer BackColor is replaced by the parameter colour once
        /// a parameter is set.
        /// </summary>
        private Label yAxisLabel;
        /// <summary>
        /// Shows the parameter name as given, with no fallback text.
        /// </summary>
        private Label yNameLabel;
        /// <summary>
        /// Anchored right so that values of different widths line up at the right edge of column 2.
        /// </summary>
        private Label yValueLabel;
        /// <summary>
        /// Receives the parameter's unit unchanged.
        /// </summary>
        private Label yUnitLabel;
        private Label yMinLabel;
        private Label yMaxLabel;
        /// <summary>
        /// Swatch for the second slot, in row 2 of the left block; Blue is its designer colour.
        /// </summary>
        private Label y2AxisLabel;
        private Label y2NameLabel;
        /// <summary>
        /// Written only when the y list has at least two entries; otherwise blank or "&lt;n/a&gt;".
        /// </summary>
        private Label y2ValueLabel;
        private Label y2UnitLabel;
        private Label y2MinLabel;
        private Label y2MaxLabel;
        /// <summary>
        /// Swatch for the third slot, which starts the right block at column 7, row 0.
        /// </summary>
        private Label y3AxisLabel;
        private Label y3NameLabel;
        /// <summary>
        /// Written only when the y list has at least three entries.
        /// </summary>
        private Label y3ValueLabel;
        private Label y3UnitLabel;
        private Label y3MinLabel;
        private Label y3MaxLabel;
        /// <summary>
        /// Swatch for the fourth slot, at column 7, row 1.
        /// </summary>
        private Label y4AxisLabel;
        private Label y4NameLabel;
        /// <summary>
        /// Written only when the y list has at least four entries.
        /// </summary>
        private Label y4ValueLabel;
        private Label y4UnitLabel;
        private Label y4MinLabel;
        private Label y4MaxLabel;
        /// <summary>
        /// Swatch for the fifth and last slot, at column 7, row 2; list entries after this one are
        /// never shown.
        /// </summary>
        private Label y5AxisLabel;
        private Label y5NameLabel;
        /// <summary>
        /// Written only when the y list has five or more entries.
        /// </summary>
        private Label y5ValueLabel;
        private Label y5UnitLabel;
        private Label y5MinLabel;
        private Label y5MaxLabel;

        #endregion

    }
}
