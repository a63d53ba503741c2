/*
 * Sets up the charting panels and keeps the charting ribbon in step with the chart workspace. The
 * workspace receives the chart parameters panel when it is created. The ribbon's visibility, zoom
 * buttons, X-axis box and export button are recomputed from the feature flags, the active tab and
 * the workspace state. Opening chart settings reloads the workspace and then copies its mode,
 * zoom, X axis and log file back into the ribbon before redrawing.
 */
namespace FENNORIO.Main
{
	using System;
	using System.IO.Ports;
	using System.Linq;
	using System.Windows.Forms;
	using Dundas.Gauges.WinControl;
	using C1.Win.C1Command;
	using C1.Win.C1Ribbon;
	
	using FENNORIO.Calibration;
	using FENNORIO.Common;
	using FENNORIO.Configuration;

	using FENNORIO.Logging;
	using FENNORIO.Messages;
	using FENNORIO.Parameters;
	using FENNORIO.Security;
	using FENNORIO.Charting;


	public partial class MainWindow: C1.Win.C1Ribbon.C1RibbonForm
	{
		
		public string ChartingFileName
		{
			get
			{ 
				return _chartingFileName;  
			}
			set
			{
				// Each assignment also refreshes the window title, so the title always reflects
				// the current charting file.
				_chartingFileName = value;
				UpdateApplicationTitle();
			}
		}

		void InitializeCharting()
		{
			// The workspace is built around the same parameters panel that goes in the tool
			// window. It starts hidden until UpdateChartingRibbonControls shows it on the charting
			// tab. Calling this again would create second panels and attach the handlers twice.
			_chartingParameters = new Charting.ChartParameters();
			_chartingWorkspace = new Charting.ChartWorkspace(_chartingParameters);

			chartParametersTabPage.Controls.Add(_chartingParameters);
			_chartingParameters.Dock = DockStyle.Fill;
			_chartingWorkspace.Visible = false;
			contentDockingTabPage.Controls.Add(_chartingWorkspace);
			_chartingWorkspace.Dock = DockStyle.Fill;
			
			// add event for the ribbon controls value changed
			ribbonNumericBoxMax.ValueChanged += ribbonNumericBox_ValueChanged;
			ribbonNumericBoxMin.ValueChanged += ribbonNumericBox_ValueChanged;
			ribbonNumericBoxY2Max.ValueChanged += ribbonNumericBox_ValueChanged;
			ribbonNumericBoxY2Min.ValueChanged += ribbonNumericBox_ValueChanged;
			

		}
		
		
		void SetChartingFeatures(bool enabled)
		{
			SetEnabledRecursively(chartingTab, enabled);
			viewChartParametersToggleButton.Enabled = enabled;
			if (!enabled)
				viewChartParametersToggleButton.Pressed = false;
		}
		
		
		void UpdateChartingRibbonControls()
		{
			
			// The workspace, parameters tab and toggle appear only on the charting tab with the
			// feature bit set. CSV export also needs an active log file.
			bool showFeature = ((Config.Instance.EnabledFeatures & ApplicationFeatures.ChartingLogging) != 0);
			bool isChartingTab = IsOnTab(ApplicationTabs.Charting);
			_chartingWorkspace.Visible = (isChartingTab && showFeature);
			chartParametersTabPage.TabVisible = (isChartingTab && showFeature);
			viewChartParametersToggleButton.Enabled = (isChartingTab && showFeature);
			
			chartingExportToCSVButton.Enabled = !(String.IsNullOrEmpty(_chartingWorkspace.ActiveLogFile)) && showFeature;
			
			UpdateZoomStateButtons();
		}
		
		
		/// <summary>
		/// A combo item's Tag is either an ECMParameter or a string ID. The "as" casts leave the
		/// other one null. A parameter known to the workspace becomes the X axis. Otherwise a
		/// logged value with the same ID is looked up. If neither is found, the box falls back to
		/// "Time" with no X-axis parameter.
		/// </summary>
		void UpdateXAxisParameter()
		{
            LogSettings.ECMParameterValues xAxisParameterValue = new LogSettings.ECMParameterValues();
			ECMParameter xAxisParameter = null;
			xAxisParameterValue.paramName = null;
			if (chartingXAxisComboBox.SelectedItem != null)
			{
				xAxisParameter = chartingXAxisComboBox.SelectedItem.Tag as ECMParameter;
				xAxisParameterValue.paramID = chartingXAxisComboBox.SelectedItem.Tag as string;
			}

			
			if (_chartingWorkspace.XAxisParameters.Contains(xAxisParameter))
			{
				_chartingWorkspace.XAxisParameter = xAxisParameter;
				xAxisParameterValue.paramName = null;
			}
			// When no entry matches, Find returns the default value for the element type.
			LogSettings.ECMParameterValues paramValue = _chartingWorkspace.XAxisParametersValue.Find(
				delegate(LogSettings.ECMParameterValues param)
				{
					return param.paramID == xAxisParameterValue.paramID;
				}
			);

			if (xAxisParameter == null)
			{
				_chartingWorkspace.XAxisParameterValue = paramValue;
			}

			if (xAxisParameter == null && paramValue.paramName == null)
			{
				chartingXAxisComboBox.Text = "Time";
				_chartingWorkspace.XAxisParameter = xAxisParameter;
			}
		}
		

		void UpdateZoomStateButtons()
		{
			bool showFeature = ((Config.Instance.EnabledFeatures & ApplicationFeatures.ChartingLogging) != 0);
			
			ZoomLevel baseZoomLevel = _chartingWorkspace.ActiveZoomLevel;
			
			// Relies on the zoom levels increasing from x1 to x32 as integers. Zoom in stops at
			// x32 and zoom out at x1, and each tooltip names the level the button would move to.
			chartingZoomInButton.Enabled = showFeature && ((int)baseZoomLevel < (int)ZoomLevel.x32);
			chartingZoomInButton.ToolTip = String.Format("{0} ({1})", chartingZoomInButton.Text, NextZoomLevel(baseZoomLevel));
			chartingZoomOutButton.Enabled = showFeature && ((int)baseZoomLevel > (int)ZoomLevel.x1);
			chartingZoomOutButton.ToolTip = String.Format("{0} ({1})", chartingZoomOutButton.Text, PrevZoomLevel(baseZoomLevel));
		}
		
		/// <summary>
		/// Doubles the zoom from x1 up to x32. FitAll, x32 and any other value come back unchanged,
		/// for example x4 gives x8 and x32 gives x32.
		/// </summary>
		Charting.ZoomLevel NextZoomLevel(ZoomLevel baseZoomLevel)
		{
			switch (baseZoomLevel)
			{
				case ZoomLevel.FitAll:
					break;
				case ZoomLevel.x1:
					return ZoomLevel.x2;
				case ZoomLevel.x2:
					return ZoomLevel.x4;
				case ZoomLevel.x4:
					return ZoomLevel.x8;
				case ZoomLevel.x8:
					return ZoomLevel.x16;
				case ZoomLevel.x16:
					return ZoomLevel.x32;
			}
			return baseZoomLevel;
		}
		
		/// <summary>
		/// Halves the zoom from x32 down to x1. FitAll, x1 and any other value come back unchanged,
		/// for example x4 gives x2.
		/// </summary>
		Charting.ZoomLevel PrevZoomLevel(ZoomLevel baseZoomLevel)
		{
			switch (baseZoomLevel)
			{
				case ZoomLevel.x2:
					return ZoomLevel.x1;
				case ZoomLevel.FitAll:
					break;
				case ZoomLevel.x4:
					return ZoomLevel.x2;
				case ZoomLevel.x8:
					return ZoomLevel.x4;
				case ZoomLevel.x16:
					return ZoomLevel.x8;
				case ZoomLevel.x32:
					return ZoomLevel.x16;
			}
			return baseZoomLevel;
		}
		
		
		void chartingTab_Select(object sender, EventArgs e)
		{
			// Entering the charting tab opens and focuses the chart parameters pane, but only when
			// charting is an enabled feature.
			if ((Config.Instance.EnabledFeatures & ApplicationFeatures.ChartingLogging) != 0)
			{
				viewChartParametersToggleButton.Pressed = true;
				chartParametersTabPage.TabVisible = true;
				toolWindowDockingTab.SelectedTab = chartParametersTabPage;
			} 
		}
		
		void openChartSettingsButton_Click(Object sender, EventArgs e)
		{
			string filename = _chartingWorkspace.OpenChartSettings();
			// An empty result leaves both the charting state and the ribbon untouched.
			if (!String.IsNullOrEmpty(filename))
			{
				this.ChartingFileName = filename;
				
				// The flag is raised only while the ribbon controls are being synchronised from
				// the loaded settings, and it is lowered before the charts are redrawn.
				_isLoadingChartSettings = true;
				
				chartingLogFileComboBox.Text = _chartingWorkspace.ActiveLogFile;
				chartingViewSingleToggleButton.Pressed = (_chartingWorkspace.ActiveChartMode == ChartMode.Single);
				chartingViewArrangeAllToggleButton.Pressed = (_chartingWorkspace.ActiveChartMode == ChartMode.ArrangeAll);
				chartingViewOverplotToggleButton.Pressed = (_chartingWorkspace.ActiveChartMode == ChartMode.Overplot);
				UpdateZoomStateButtons();
				// The X-axis text prefers the parameter's name, then the logged value's name, then
				// "Time".
				chartingXAxisComboBox.Text = (_chartingWorkspace.XAxisParameter != null) ? _chartingWorkspace.XAxisParameter.Name : (_chartingWorkspace.XAxisParameterValue.paramName ?? "Time");
				
				_isLoadingChartSettings = false;
				_chartingWorkspace.UpdateCharts();
				// The Y and Y2 limits are taken from the ribbon boxes after the redraw, so the
				// loaded charts use the current ribbon ranges.
				_chartingWorkspace.setYMaxMin((double)ribbonNumericBoxMax.Value, (double)ribbonNumericBoxMin.Value, (double)ribbonNumericBoxY2Max.Value, (double)ribbonNumericBoxY2Min.Value);
			}
		}
	}
	
}
