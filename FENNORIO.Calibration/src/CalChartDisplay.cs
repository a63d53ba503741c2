/*
 * Shows a calibration parameter's table either as a 2D chart or as a 3D grid chart, picking the
 * chart once in the constructor from the parameter's display type. The constructor also subscribes
 * to change events on the parameter's table and on the tables of the optional X and Y axis
 * parameters: value edits refill only the chart data, and axis edits rebuild only the axis labels.
 * A context menu switches the chart style, and the choice is kept in static fields, so the next
 * control built starts in the same style. The menu handlers find their items by position, so they
 * depend on the order in which Build2DChart and Build3DChart add the items. Add2DAxisLabels builds
 * the tooltip format that chart2D_ShowTooltip later fills in.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1Chart3D;
using FENNORIO.Parameters;
using FENNORIO.Configuration;

namespace FENNORIO.Calibration
{
	/// <summary>
	/// Control for charting ECMParameter data.
	/// </summary>
	public partial class CalChartDisplay : UserControl
	{
		/// <summary>
		/// Base gap for the reset button from the lower-left corner; CalChartDisplay_Resize adds
		/// the chart area's top offset to it.
		/// </summary>
		private const int resetViewButtonPadding = 10;
		/// <summary>
		/// Fallback gap used when the computed gap comes out below resetViewButtonPadding, which
		/// happens when the chart area's offset is negative.
		/// </summary>
		private const int resetViewButtonDefaultPadding = 2;

		private ECMParameter _ECMParam;
    private ECMParameter _XAxisParameter;
    private ECMParameter _YAxisParameter;

		/// <summary>
		/// Cache for the numeric format of y values; empty means not yet built. Once
		/// GetToolTipValueNumberFormat fills it, later changes to the parameter's Scale no longer
		/// change it.
		/// </summary>
		private string toolTipValueNumberFormat = string.Empty;
		/// <summary>
		/// Composite format with {0} for the x label and {1} for the y value. Add2DAxisLabels fills
		/// it, and it stays empty until a 2D chart is built.
		/// </summary>
		private string chart2DToolTipFormat = string.Empty;

		/// <summary>
		/// The values follow the order of the 2D context menu items (0 = 2D bar … 3 = point-line),
		/// but the handlers set each item's check mark explicitly rather than using these values as
		/// indices.
		/// </summary>
		private enum Chart2DTypes
		{
			Bar2D = 0,
			Bar3D = 1,
			Line3D = 2,
      PointLine = 3
		}

    /// <summary>
    /// Static, so it is shared by every instance: the last style chosen in any 2D chart becomes the
    /// starting style of the next one.
    /// </summary>
    private static Chart2DTypes chartType2D = Chart2DTypes.PointLine;

		private enum Chart3DTypes
		{
			Bar = 0,
			Scatter = 1,
			Surface = 2
		}

    /// <summary>
    /// Static like chartType2D; it holds the last 3D style chosen in any instance.
    /// </summary>
    private static Chart3DTypes chartType3D = Chart3DTypes.Surface;

		// Public Constructor
		public CalChartDisplay(ECMParameter param)
		{
			// Must run first, because the chart controls and the reset button that the build
			// methods configure are created here.
			InitializeComponent();

			_ECMParam = param;
      // Either lookup may give null. Null axis parameters make the label code fall back to the
      // axis marks, and no events are hooked for them.
      _XAxisParameter = Config.Instance.GetConfigurableAxisParameter(this.ECMParam.XAxis);
      _YAxisParameter = Config.Instance.GetConfigurableAxisParameter(this.ECMParam.YAxis);

			// Any other display type builds no chart: both charts stay hidden as the designer left
			// them, and no context menu is set. The table events below are still hooked.
			switch (param.DisplayType)
			{
				case Common.A2LParameterType.Chart2D:
				case Common.A2LParameterType.Array:
					Build2DChart();
					break;
				case Common.A2LParameterType.Chart3D:
					Build3DChart();
					break;
			}

			((DataTable)ECMParam.ArrayData).ColumnChanged += new DataColumnChangeEventHandler(ArrayData_ColumnChanged);
			// When the source is replaced, ECMParam_ArrayDataSourceChanged hooks ColumnChanged on
			// the new table.
			ECMParam.ArrayDataSourceChanged += new EventHandler(ECMParam_ArrayDataSourceChanged);

      // Both axis parameters share the same handlers, and each of those handlers rebuilds the
      // labels of every axis.
      if (XAxisParameter != null)
      {
        ((DataTable)XAxisParameter.ArrayData).ColumnChanged += new DataColumnChangeEventHandler(Axis_ArrayData_ColumnChanged);
        XAxisParameter.ArrayDataSourceChanged += new EventHandler(Axis_ArrayDataSourceChanged);
      }

      if (YAxisParameter != null)
      {
        ((DataTable)YAxisParameter.ArrayData).ColumnChanged += new DataColumnChangeEventHandler(Axis_ArrayData_ColumnChanged);
        YAxisParameter.ArrayDataSourceChanged += new EventHandler(Axis_ArrayDataSourceChanged);
      }
		}

    public ECMParameter ECMParam { get { return _ECMParam; } }

    public ECMParameter XAxisParameter { get { return _XAxisParameter; } }

    public ECMParameter YAxisParameter { get { return _YAxisParameter; } }

    /// <summary>
    /// Labels are built before data so the tooltip format and the X-axis range exist when points
    /// are added. The four menu items must stay in this order, because each 2D handler checks items
    /// 0–3 by position.
    /// </summary>
    private void Build2DChart()
    {
      Add2DAxisLabels();
      Add2DData();

      ContextMenuStrip menu = new ContextMenuStrip();

      ToolStripMenuItem menuItem2DBar = new ToolStripMenuItem("2D Bar Chart");
      menuItem2DBar.Click += new EventHandler(ContextMenuItem2DBar2DClick);
      menu.Items.Add(menuItem2DBar);

      ToolStripMenuItem menuItem3DBar = new ToolStripMenuItem("3D Bar Chart");
      menuItem3DBar.Click += new EventHandler(ContextMenuItem2DBar3DClick);
      menu.Items.Add(menuItem3DBar);

      ToolStripMenuItem menuItem3DLine = new ToolStripMenuItem("3D Line Chart");
      menuItem3DLine.Click += new EventHandler(ContextMenuItem2DPointLine3DClick);
      menu.Items.Add(menuItem3DLine);

      ToolStripMenuItem menuItem2DLine = new ToolStripMenuItem("Point-Line Chart");
      menuItem2DLine.Click += new EventHandler(ContextMenuItem2DPointLine2DClick);
      menu.Items.Add(menuItem2DLine);

      this.ContextMenuStrip = menu;

      // The stored style is applied by calling its handler directly with null arguments. This must
      // come after the menu is assigned, because the handlers read this.ContextMenuStrip.
      switch (chartType2D)
      {
        case Chart2DTypes.Bar2D:
          ContextMenuItem2DBar2DClick(this, null);
          break;
        case Chart2DTypes.Bar3D:
          ContextMenuItem2DBar3DClick(this, null);
          break;
        case Chart2DTypes.Line3D:
          ContextMenuItem2DPointLine3DClick(this, null);
          break;
        case Chart2DTypes.PointLine:
          ContextMenuItem2DPointLine2DClick(this, null);
          break;
        default:
          throw new Exception("Unkown 2D chart type encountered.");
      }

      chart2D.Visible = true;
    }

    /// <summary>
    /// AutoEnumerate numbers the points 0, 1, 2…, which lines up each point with the value label of
    /// the same index set in Add2DAxisLabels. Both series lists are cleared first, so a refill
    /// replaces the points instead of adding to them.
    /// </summary>
    private void Add2DData()
    {
      chart2D.ChartGroups.Group0.ChartData.SeriesList[0].X.Clear();
      chart2D.ChartGroups.Group0.ChartData.SeriesList[0].Y.Clear();
      chart2D.ChartGroups.Group0.ChartData.SeriesList[0].AutoEnumerate = true;

      // Check if the data is laid out in a single column
      if (((DataTable)ECMParam.ArrayData).Rows.Count > 1 &&
          ((DataTable)ECMParam.ArrayData).Rows[0].ItemArray.Length == 1)
      {
        // Use the values in column 0
        foreach (DataRow row in ((DataTable)ECMParam.ArrayData).Rows)
        {
          // Every cell must hold a boxed decimal, or the unboxing cast throws. For example, a
          // 5-row × 1-column table gives 5 points taken down the column.
          decimal value = (decimal)row[0];
          chart2D.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(value);
        }
      }
      else
      {
        // Use the values in row 0
        foreach (decimal value in ((DataTable)ECMParam.ArrayData).Rows[0].ItemArray)
        {
          // Reached for a table with one row or with several columns, so a 1 × 8 table gives 8
          // points from row 0, and a 1 × 1 table gives its single value. The table needs at least
          // one row because Rows[0] is read.
          chart2D.ChartGroups.Group0.ChartData.SeriesList[0].Y.Add(value);
        }
      }
    }

    /// <summary>
    /// An axis is used as X when its orientation is "X", or when it is the only axis and its
    /// orientation is "Y". If several axes match, the last one wins. The X unit is kept for the
    /// tooltip.
    /// </summary>
    private void Add2DAxisLabels()
    {
      string xunit = string.Empty;
      foreach (ECMParameterAxis axis in this.ECMParam.AxisCollection)
      {
        if (axis.Orientation == "X" ||
          (this.ECMParam.AxisCollection.Count == 1 && axis.Orientation == "Y"))
        {
          this.chart2D.ChartArea.AxisX.Text = TrimFolders(axis.InputQuantity);
          if (axis.Unit.Length > 0)
          {
            xunit = axis.Unit;
            this.chart2D.ChartArea.AxisX.Text += " (" + axis.Unit + ")";
          }

          this.chart2D.ChartArea.AxisX.AnnoMethod = C1.Win.C1Chart.AnnotationMethodEnum.ValueLabels;
          this.chart2D.ChartArea.AxisX.AutoMajor = false;
          this.chart2D.ChartArea.AxisX.AutoMinor = false;
          this.chart2D.ChartArea.AxisX.AutoMax = false;
          this.chart2D.ChartArea.AxisX.AutoMin = false;

          // Labels are cleared first so that a rebuild after an axis edit replaces the labels
          // rather than adding to them.
          this.chart2D.ChartArea.AxisX.ValueLabels.Clear();
          // With the range set to 0..count−1 and a major step of 1, each data index gets exactly
          // one labelled tick.
          this.chart2D.ChartArea.AxisX.UnitMajor = 1.0;
          this.chart2D.ChartArea.AxisX.UnitMinor = 0.5;
          this.chart2D.ChartArea.AxisX.Min = 0;
          if (XAxisParameter != null)
          {
            this.chart2D.ChartArea.AxisX.Max = ((DataTable)XAxisParameter.ArrayData).Columns.Count - 1;
            for (int i = 0; i < ((DataTable)XAxisParameter.ArrayData).Columns.Count; i++)
            {
              // Axis values are read from row 0 of the axis parameter and rounded to that
              // parameter's Scale with decimal.Round's default to-even rule. For example, 0.125 at
              // Scale 2 gives "0.12".
              decimal value = (decimal)((DataTable)XAxisParameter.ArrayData).Rows[0][i];
              this.chart2D.ChartArea.AxisX.ValueLabels.Add(i, decimal.Round(value, XAxisParameter.Scale).ToString());
            }
          }
          else
          {
            this.chart2D.ChartArea.AxisX.Max = axis.AxisMarks.Length - 1;
            for (int i = 0; i < axis.AxisMarks.Length; i++)
            {
              this.chart2D.ChartArea.AxisX.ValueLabels.Add(i, axis.AxisMarks[i].ToString());
            }
          }
        }
      }

      // The Y title is set even when no axis matched the X rule.
      this.chart2D.ChartArea.AxisY.Text = this.ECMParam.Unit;

      // Example: X unit "rpm", parameter unit "%", Scale 1 gives "x = {0} (rpm)", a newline, then
      // "y = {1:#,##0.0} (%)".
      StringBuilder tooltipFormat = new StringBuilder("x = {0}");
      if (!string.IsNullOrEmpty(xunit))
      {
        tooltipFormat.Append(" (");
        tooltipFormat.Append(xunit);
        tooltipFormat.Append(")");
      }
      tooltipFormat.Append(Environment.NewLine);
      tooltipFormat.Append("y = {1:");
      tooltipFormat.Append(GetToolTipValueNumberFormat());
      tooltipFormat.Append("}");
      if (!string.IsNullOrEmpty(this.ECMParam.Unit))
      {
        tooltipFormat.Append(" (");
        tooltipFormat.Append(this.ECMParam.Unit);
        tooltipFormat.Append(")");
      }
      this.chart2DToolTipFormat = tooltipFormat.ToString();
    }

    /// <summary>
    /// The Resize hook is added only here because the reset button is shown only for 3D charts. It
    /// first runs on the next resize, so until then the button keeps its designer position.
    /// </summary>
    private void Build3DChart()
    {
      Add3DData();
      Add3DAxisLabels();
      this.Resize += new EventHandler(CalChartDisplay_Resize);

      ContextMenuStrip menu = new ContextMenuStrip();

      // The three items must stay in this order, because the 3D handlers check items 0–2 by
      // position.
      ToolStripMenuItem menuItemBar = new ToolStripMenuItem("Bar Chart");
      menuItemBar.Click += new EventHandler(ContextMenuItemBarClick);
      menu.Items.Add(menuItemBar);

      ToolStripMenuItem menuItemScatter = new ToolStripMenuItem("Scatter Chart");
      menuItemScatter.Click += new EventHandler(ContextMenuItemScatterClick);
      menu.Items.Add(menuItemScatter);

      ToolStripMenuItem menuItemSurface = new ToolStripMenuItem("Surface Chart");
      menuItemSurface.Click += new EventHandler(ContextMenuItemSurfaceClick);
      menu.Items.Add(menuItemSurface);

      this.ContextMenuStrip = menu;

      switch (chartType3D)
      {
        case Chart3DTypes.Bar:
          ContextMenuItemBarClick(this, null);
          break;
        case Chart3DTypes.Scatter:
          ContextMenuItemScatterClick(this, null);
          break;
        case Chart3DTypes.Surface:
          ContextMenuItemSurfaceClick(this, null);
          break;
        default:
          throw new Exception("Unkown 3D chart type encountered.");
      }

      chart3D.Visible = true;
      buttonResetView.Visible = true;
    }

    /// <summary>
    /// The grid is indexed [column, row], so the table's columns run along X and its rows along Y.
    /// For example, in a 3-row × 4-column table, cell Rows[2][1] lands in gridvalues[1, 2].
    /// </summary>
    private void Add3DData()
    {
      double[,] gridvalues = new double[((DataTable)ECMParam.ArrayData).Columns.Count, ((DataTable)ECMParam.ArrayData).Rows.Count];
      for (int i = 0; i < ((DataTable)ECMParam.ArrayData).Columns.Count; i++)
      {
        for (int j = 0; j < ((DataTable)ECMParam.ArrayData).Rows.Count; j++)
        {
          // Each cell must be a boxed decimal; it is unboxed and then converted to double.
          gridvalues[i, j] = (double)(decimal)((DataTable)ECMParam.ArrayData).Rows[j][i];
        }
      }

      // The leading arguments place the grid at 0 with a spacing of 1 in both directions, which
      // matches the integer label positions and Min = 0 set in Add3DAxisLabels.
      chart3D.ChartGroups.Group0.ChartData.SetGrid = new Chart3DDataSetGrid(0, 0, 1, 1, gridvalues);
    }

    /// <summary>
    /// Axes whose orientation is neither "X" nor "Y" are skipped. Labels are cleared before
    /// rebuilding, and the Z axis is left to scale itself to the data.
    /// </summary>
    private void Add3DAxisLabels()
    {
      foreach (ECMParameterAxis axis in ECMParam.AxisCollection)
      {
        switch (axis.Orientation)
        {
          case "X":
            chart3D.ChartArea.AxisX.Text = TrimFolders(axis.InputQuantity);
            if (axis.Unit.Length > 0)
              chart3D.ChartArea.AxisX.Text += " (" + axis.Unit + ")";

            chart3D.ChartArea.AxisX.ValueLabels.Clear();
            chart3D.ChartArea.AxisX.AnnoMethod = C1.Win.C1Chart3D.AnnotationMethodEnum.ValueLabels;
            chart3D.ChartArea.AxisX.AutoMajor = false;
            chart3D.ChartArea.AxisX.AutoMinor = true;
            chart3D.ChartArea.AxisX.AutoMax = false;
            chart3D.ChartArea.AxisX.AutoMin = false;
            chart3D.ChartArea.AxisX.Min = 0;
            if (XAxisParameter != null)
            {
              chart3D.ChartArea.AxisX.Max = ((DataTable)XAxisParameter.ArrayData).Columns.Count - 1;
              // Labels are thinned to about eight by stepping through the columns with unit =
              // round(count / 8), and unit is at least 1. With 16 columns the step is 2 (labels 0,
              // 2, …, 14). With 20 columns, 2.5 rounds to even, giving 2. With 3 columns, the
              // result 0 is raised to 1.
              int unit = Math.Max(1, (int)Math.Round(((DataTable)XAxisParameter.ArrayData).Columns.Count / 8.0));
              chart3D.ChartArea.AxisX.UnitMajor = unit;
              for (int i = 0; i < ((DataTable)XAxisParameter.ArrayData).Columns.Count; i += unit)
              {
                decimal value = (decimal)((DataTable)XAxisParameter.ArrayData).Rows[0][i];
                this.chart3D.ChartArea.AxisX.ValueLabels.Add(i, decimal.Round(value, XAxisParameter.Scale).ToString());
              }
            }
            else
            {
              this.chart3D.ChartArea.AxisX.Max = axis.AxisMarks.Length - 1;
              int unit = Math.Max(1, (int)Math.Round(axis.AxisMarks.Length / 8.0));
              chart3D.ChartArea.AxisX.UnitMajor = unit;
              for (int i = 0; i < axis.AxisMarks.Length; i += unit)
              {
                chart3D.ChartArea.AxisX.ValueLabels.Add(i, axis.AxisMarks[i].ToString());
              }
            }
            break;
          case "Y":
            chart3D.ChartArea.AxisY.Text = TrimFolders(axis.InputQuantity);
            if (axis.Unit.Length > 0)
              chart3D.ChartArea.AxisY.Text += " (" + axis.Unit + ")";

            chart3D.ChartArea.AxisY.ValueLabels.Clear();
            chart3D.ChartArea.AxisY.AnnoMethod = C1.Win.C1Chart3D.AnnotationMethodEnum.ValueLabels;
            chart3D.ChartArea.AxisY.AutoMajor = false;
            chart3D.ChartArea.AxisY.AutoMinor = true;
            chart3D.ChartArea.AxisY.AutoMax = false;
            chart3D.ChartArea.AxisY.AutoMin = false;
            chart3D.ChartArea.AxisY.Min = 0;
            chart3D.ChartArea.AxisY.Max = axis.AxisMarks.Length - 1;

            if(YAxisParameter != null){
              // The Y axis parameter's values are also read along row 0 and counted by its
              // columns, the same way as the X axis parameter.
              chart3D.ChartArea.AxisY.Max = ((DataTable)YAxisParameter.ArrayData).Columns.Count - 1;
              int unit = Math.Max(1, (int)Math.Round(((DataTable)YAxisParameter.ArrayData).Columns.Count / 8.0));
              chart3D.ChartArea.AxisY.UnitMajor = unit;
              for (int i = 0; i < ((DataTable)YAxisParameter.ArrayData).Columns.Count; i += unit)
              {
                decimal value = (decimal)((DataTable)YAxisParameter.ArrayData).Rows[0][i];
                this.chart3D.ChartArea.AxisY.ValueLabels.Add(i, decimal.Round(value, YAxisParameter.Scale).ToString());
              }
            }else{
              chart3D.ChartArea.AxisY.Max = axis.AxisMarks.Length - 1;
              int unit = Math.Max(1, (int)Math.Round(axis.AxisMarks.Length / 8.0));
              chart3D.ChartArea.AxisY.UnitMajor = unit;
              for (int i = 0; i < axis.AxisMarks.Length; i += unit)
              {
                chart3D.ChartArea.AxisY.ValueLabels.Add(i, axis.AxisMarks[i].ToString());
              }
            }
            
            break;
        }
      }

      chart3D.ChartArea.AxisZ.AutoMajor = true;
      chart3D.ChartArea.AxisZ.AutoMinor = true;
      chart3D.ChartArea.AxisZ.AutoMax = true;
      chart3D.ChartArea.AxisZ.AutoMin = true;
      chart3D.ChartArea.AxisZ.Text = ECMParam.Unit;
    }

    /// <summary>
    /// Refills only the points. Chart style, axis labels and the tooltip format are left as they
    /// are. It runs on every single cell change.
    /// </summary>
    private void UpdateChartData()
    {
      switch (this._ECMParam.DisplayType)
      {
        case Common.A2LParameterType.Chart2D:
        case Common.A2LParameterType.Array:
          Add2DData();
          break;
        case Common.A2LParameterType.Chart3D:
          Add3DData();
          break;
      }
    }

    /// <summary>
    /// For 2D charts this also rebuilds the tooltip format, which picks up a changed X unit.
    /// </summary>
    private void UpdateAxisData()
    {
      switch (this._ECMParam.DisplayType)
      {
        case Common.A2LParameterType.Chart2D:
        case Common.A2LParameterType.Array:
          Add2DAxisLabels();
          break;
        case Common.A2LParameterType.Chart3D:
          Add3DAxisLabels();
          break;
      }
    }

    /// <summary>
    /// Keeps the text after the last dot, so "A.B.Speed" gives "Speed". A name without a dot comes
    /// back whole, and a trailing dot gives an empty string.
    /// </summary>
    private static string TrimFolders(string name)
    {
      int lastindex = name.LastIndexOf('.');
      if (lastindex >= 0)
      {
        return name.Substring(lastindex + 1, name.Length - lastindex - 1);
      }
      else
      {
        return name;
      }
    }
		/// <summary>
		/// Builds a grouped integer pattern with one "0" per decimal place of the parameter's
		/// Scale. Scale 3 gives "#,##0.000", and Scale 0 or below gives "#,##0". The result is
		/// cached after the first call.
		/// </summary>
		private string GetToolTipValueNumberFormat()
		{
			if (string.IsNullOrEmpty(this.toolTipValueNumberFormat))
			{
				StringBuilder tooltipformat = new StringBuilder("#,##0");
				if (this.ECMParam.Scale > 0)
				{
					tooltipformat.Append(".");
					for (int i = 0; i < this.ECMParam.Scale; i++)
					{
						tooltipformat.Append("0");
					}
				}

				this.toolTipValueNumberFormat = tooltipformat.ToString();
			}

			return this.toolTipValueNumberFormat;
		}
    #region Events
    /// <summary>
    /// Also called directly from Build2DChart with null arguments, which is fine because neither
    /// argument is read. Writing the static field makes this choice the default for later 2D
    /// charts.
    /// </summary>
    private void ContextMenuItem2DBar2DClick(object sender, EventArgs e)
    {
      this.chart2D.ChartGroups.Group0.ChartType = Chart2DTypeEnum.Bar;
      this.chart2D.ChartGroups.Group0.Use3D = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[3]).Checked = false;
      chartType2D = Chart2DTypes.Bar2D;
    }

    private void ContextMenuItem2DBar3DClick(object sender, EventArgs e)
    {
      this.chart2D.ChartGroups.Group0.ChartType = Chart2DTypeEnum.Bar;
      this.chart2D.ChartGroups.Group0.Use3D = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[3]).Checked = false;
      chartType2D = Chart2DTypes.Bar3D;
    }

    private void ContextMenuItem2DPointLine3DClick(object sender, EventArgs e)
    {
      this.chart2D.ChartGroups.Group0.ChartType = Chart2DTypeEnum.XYPlot;
      this.chart2D.ChartGroups.Group0.Use3D = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[3]).Checked = false;
      chartType2D = Chart2DTypes.Line3D;
    }

    private void ContextMenuItem2DPointLine2DClick(object sender, EventArgs e)
    {
      this.chart2D.ChartGroups.Group0.ChartType = Chart2DTypeEnum.XYPlot;
      this.chart2D.ChartGroups.Group0.Use3D = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[3]).Checked = true;
      chartType2D = Chart2DTypes.PointLine;
    }

    /// <summary>
    /// The same pattern as the 2D handlers, with three items. Writing the static field makes this
    /// choice the default for later 3D charts.
    /// </summary>
    private void ContextMenuItemBarClick(object sender, EventArgs e)
    {
      this.chart3D.ChartGroups.Group0.ChartType = Chart3DTypeEnum.Bar;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = false;
      chartType3D = Chart3DTypes.Bar;
    }

    private void ContextMenuItemScatterClick(object sender, EventArgs e)
    {
      this.chart3D.ChartGroups.Group0.ChartType = Chart3DTypeEnum.Scatter;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = true;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = false;
      chartType3D = Chart3DTypes.Scatter;
    }

    private void ContextMenuItemSurfaceClick(object sender, EventArgs e)
    {
      this.chart3D.ChartGroups.Group0.ChartType = Chart3DTypeEnum.Surface;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[0]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[1]).Checked = false;
      ((ToolStripMenuItem)this.ContextMenuStrip.Items[2]).Checked = true;
      chartType3D = Chart3DTypes.Surface;
    }

    /// <summary>
    /// Redraws whenever the parameter's data source is replaced, and follows edits of the new table.
    /// </summary>
    private void ECMParam_ArrayDataSourceChanged(object sender, EventArgs e)
    {
      ((DataTable)ECMParam.ArrayData).ColumnChanged += new DataColumnChangeEventHandler(ArrayData_ColumnChanged);
      // Only the data is refilled; the labels still come from the axis parameters.
      UpdateChartData();
    }

    private void ArrayData_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      UpdateChartData();
    }

    /// <summary>
    /// The sender is cast to ECMParameter, so the event must be raised with the axis parameter
    /// itself as sender. The handler hooks the new table of whichever axis raised it, then rebuilds
    /// both axes' labels.
    /// </summary>
    private void Axis_ArrayDataSourceChanged(object sender, EventArgs e)
    {
      ((DataTable)((ECMParameter)sender).ArrayData).ColumnChanged += new DataColumnChangeEventHandler(Axis_ArrayData_ColumnChanged);
      UpdateAxisData();
    }

    private void Axis_ArrayData_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      UpdateAxisData();
    }

    /// <summary>
    /// Only points of a data series get a tooltip. Indexes outside the value-label range get empty
    /// text, so with labels 0..7, point 9 shows nothing. The y value is formatted through the {1:…}
    /// pattern from chart2DToolTipFormat.
    /// </summary>
    private void chart2D_ShowTooltip(object sender, ShowTooltipEventArgs e)
    {
      if (sender is ChartDataSeries)
      {
        int index = e.PointIndex;
        if (index >= 0 && index < chart2D.ChartArea.AxisX.ValueLabels.Count)
        {
          e.TooltipText = string.Format(chart2DToolTipFormat,
            chart2D.ChartArea.AxisX.ValueLabels[index].Text, chart2D.ChartGroups.Group0.ChartData.SeriesList[0].Y[index]);
        }
        else
        {
          e.TooltipText = string.Empty;
        }
      }
    }

    private void CalChartDisplay_Resize(object sender, EventArgs e)
    {
      // Move the reset view button to lower left
      int xpadding = resetViewButtonPadding + this.chart3D.ChartArea.Location.Y;
      // Both gaps come from the chart area's top offset. For example, an offset of 5 gives 15, so
      // the button sits at (15, Height − 15 − 23). An offset of −3 gives 7, which is below 10, so
      // the gap falls back to 2.
      int ypadding = resetViewButtonPadding + this.chart3D.ChartArea.Location.Y;
      if (xpadding < resetViewButtonPadding)
        xpadding = resetViewButtonDefaultPadding;
      if (ypadding < resetViewButtonPadding)
        ypadding = resetViewButtonDefaultPadding;

      this.buttonResetView.Location = new Point(ypadding, this.Height - xpadding - buttonResetView.Height);
    }

    private void buttonResetView_Click(object sender, EventArgs e)
    {
      // Puts the 3D view back to its default transformation after the user has rotated or zoomed
      // it.
      this.chart3D.ChartArea.View.ResetTransformation();
    }
	#endregion
	}
}
