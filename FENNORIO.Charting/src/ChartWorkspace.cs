/*
 * Hosts a grid of Chart controls over one loaded log and keeps them in step with a ChartParameters
 * panel and a shared ChartSettings object. UpdateCharts copies the panel's selection into the
 * settings and groups it into parameter sets by chart mode. It keeps existing charts whose X axis
 * and parameters still match, disposes the rest, reshapes the C1Sizer grid and places each chart
 * into one or more merged cells. Charts report marker and scroll changes back here; the workspace
 * stores them in the settings and pushes them to the other charts and to the panel. Loading a log
 * or a settings file first resets the log, the markers and all charts. Each step has two parallel
 * paths: named parameter values for current logs, and ECMParameter objects for logs flagged
 * oldVersion.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;

using C1.Win.C1Sizer;

using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Logging;
using FENNORIO.Parameters;

namespace FENNORIO.Charting
{
    #region Event Classes
    /// <summary>
    /// Carries a marker change from one chart so the workspace can pass it on to every chart and to
    /// the parameter panel.
    /// </summary>
    public class MarkerEventArgs : EventArgs
    {
        private MarkerEventType _eventType;
        /// <summary>
        /// Stays -1 when the two-argument constructor is used, so a handler can tell that no single
        /// marker index was given.
        /// </summary>
        private int _markerIndex = -1;
        /// <summary>
        /// Holds the complete marker set after the change, not just the difference; the workspace
        /// stores it as the new shared marker list.
        /// </summary>
        private int[] _markers;

        public MarkerEventArgs(MarkerEventType eventType, int[] markers)
        {
            _eventType = eventType;
            _markers = markers;
        }

        /// <summary>
        /// Chains to the two-argument constructor for type and markers, then records which marker
        /// the event concerns.
        /// </summary>
        public MarkerEventArgs(MarkerEventType eventType, int markerIndex, int[] markers)
            : this(eventType, markers)
        {
            _markerIndex = markerIndex;
        }

        public MarkerEventType EventType
        {
            get { return _eventType; }
        }

        public int MarkerIndex
        {
            get { return _markerIndex; }
        }

        public int[] Markers
        {
            get { return _markers; }
        }
    }
    #endregion

    public class ChartWorkspace : UserControl
    {
        private LogFile _logFile;
        /// <summary>
        /// Shared state for every chart: mode, zoom, scroll position, X axis, markers, selected
        /// parameters and log path. It is created here, so it is never null on this path.
        /// </summary>
        private ChartSettings _chartSettings = new ChartSettings();
        /// <summary>
        /// Stays null when the parameterless constructor is used; UpdateCharts and setYMaxMin check
        /// for that before doing anything.
        /// </summary>
        private ChartParameters _chartParameters;

        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private C1.Win.C1Command.C1CommandLink c1CommandLink6;
        private SaveFileDialog exportCSVFileDialog;
        private C1.Win.C1Sizer.C1Sizer chartSizer;
        private OpenFileDialog openChartSettingsFileDialog;
        private SaveFileDialog saveChartSettingsFileDialog;
        private C1.Win.C1Command.C1CommandLink c1CommandLink7;

        //Workspace constructor
        public ChartWorkspace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribes to the panel before loading, so later selection changes rebuild the charts.
        /// Passing an empty path puts the panel into its cleared, no-log state.
        /// </summary>
        public ChartWorkspace(ChartParameters chartParametersWindow)
            : this()
        {
            _chartParameters = chartParametersWindow;
            _chartParameters.Changed += new EventHandler(chartParameters_Changed);
            SetupActiveLogFile(string.Empty);
        }

        #region Public Methods
        public ChartMode ActiveChartMode
        {
            get { return _chartSettings.ActiveChartMode; }
            // Destroys every chart before switching, so the new mode starts from charts built
            // fresh rather than ones matched under the old mode.
            set
            {
                ClearAllCharts();

                _chartSettings.ActiveChartMode = value; ;

                UpdateCharts();
            }
        }

        public string ActiveLogFile
        {
            get { return _chartSettings.LogFilePath; }
            set { SetupActiveLogFile(value); }
        }

        public ZoomLevel ActiveZoomLevel
        {
            get { return _chartSettings.ActiveZoomLevel; }
            // Existing charts are updated only on a real change; charts created later read
            // ActiveZoomLevel in CreateChart, so they pick up the stored value either way.
            set
            {
                if (value != this.ActiveZoomLevel)
                {
                    _chartSettings.ActiveZoomLevel = value;
                    foreach (Chart chart in this.GetAllCharts())
                        chart.ZoomLevel = this.ActiveZoomLevel;
                }
            }
        }

        public LogSettings.ECMParameterValues XAxisParameterValue
        {
            get { return _chartSettings.XAxisParameterValues; }
            // Setting the X axis rebuilds the charts. GetChartSet matches only charts whose X
            // parameter name equals this one, so charts on the old axis are disposed and
            // recreated.
            set
            {
                _chartSettings.XAxisParameterValues = value;
                UpdateCharts();
            }
        }

        /// <summary>
        /// Without a loaded log this returns a new empty list, so callers can enumerate it. With
        /// one it returns a copy, so sorting it leaves the log's column order alone.
        /// </summary>
        public List<LogSettings.ECMParameterValues> XAxisParametersValue
        {
            get
            {
                if (_logFile != null && _logFile.LogSettings != null)
                    return new List<LogSettings.ECMParameterValues>(_logFile.LogSettings.ecmParamaterValues);
                else

                    return new List<LogSettings.ECMParameterValues>();
            }
        }

        public ECMParameter XAxisParameter
        {
            get { return _chartSettings.XAxisParameter; }
            set
            {
                _chartSettings.XAxisParameter = value;
                UpdateCharts();
            }
        }

        /// <summary>
        /// Returns what LogSettings.Parameters gives, without copying it into a new list as
        /// XAxisParametersValue does, and an empty list when no log is loaded.
        /// </summary>
        public List<ECMParameter> XAxisParameters
        {
            get
            {
                if (_logFile != null && _logFile.LogSettings != null)
                    return _logFile.LogSettings.Parameters;
                else
                    return new List<ECMParameter>();
            }
        }

        /// <summary>
        /// Does nothing without a loaded log. The suggested file name swaps the log's extension for
        /// the dialog's default, so a log named run.log is offered as run.csv.
        /// </summary>
        public void ExportToCSV()
        {
            if (_logFile != null)
            {
                this.exportCSVFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Logging);
                this.exportCSVFileDialog.FileName = Path.GetFileNameWithoutExtension(_logFile.Path) + "." + exportCSVFileDialog.DefaultExt;
                if (this.exportCSVFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string path = this.exportCSVFileDialog.FileName;
                    // The folder is remembered as soon as the user confirms, before the export
                    // runs, so it is kept even if the export then fails.
                    RegistryAccess.SetDefaultPath(FileLocations.Logging, Path.GetDirectoryName(path));
                    try
                    {
                        _logFile.ExportToCSV(path);
                    }
                    catch (Exception ex)
                    {
                        Functions.ShowCommonExceptionDialog(ex, "Exporting to CSV");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the chosen settings path on success, and an empty string when the dialog is
        /// cancelled or loading throws; in the error case the dialog has already been shown.
        /// </summary>
        public string OpenChartSettings()
        {
            this.openChartSettingsFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.ChartSettings);
            if (this.openChartSettingsFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string path = this.openChartSettingsFileDialog.FileName;
                    _chartSettings.Open(path);
                    // The markers are copied out before SetupActiveLogFile runs, because that
                    // method clears _chartSettings.Markers.
                    List<int> newMarkers = new List<int>();
                    if (_chartSettings.Markers != null)
                        newMarkers.AddRange(_chartSettings.Markers);
                    SetupActiveLogFile(_chartSettings.LogFilePath);

                    // Drops markers that point past the end of the newly loaded data. With 100
                    // rows, markers {10, 150} become {10}. If no data loaded, every copied marker
                    // is kept.
                    if (_logFile != null && _logFile.Data != null)
                        newMarkers.RemoveAll(i => i >= _logFile.Data.Rows.Count);

                    // One array is handed to both the settings and the panel, so later charts and
                    // the panel start from the same marker set.
                    _chartParameters.Markers = _chartSettings.Markers = newMarkers.ToArray();

                    // The settings file's version decides whether the selection is restored as
                    // named values or as legacy ECMParameter objects.
                    if (!_chartSettings.OldVersion)
                        _chartParameters.SelectedParametersValues = _chartSettings.SelectedParameterValues;
                    else
                        _chartParameters.SelectedParameters = _chartSettings.SelectedParameters;

                    RegistryAccess.SetDefaultPath(FileLocations.ChartSettings, Path.GetDirectoryName(path));
                    return path;
                }
                catch (Exception ex)
                {
                    Functions.ShowCommonExceptionDialog(ex, "Opening Chart Settings");
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes to the given path without a dialog; errors are reported to the user and not
        /// rethrown, so callers cannot tell whether the save succeeded.
        /// </summary>
        public void SaveChartSettings(string path)
        {
            try
            {
                _chartSettings.Save(path);
            }
            catch (Exception ex)
            {
                Functions.ShowCommonExceptionDialog(ex, "Saving Chart Settings");
            }
        }

        /// <summary>
        /// Returns the chosen path, or an empty string on cancel. The default folder is updated
        /// even if SaveChartSettings reported an error.
        /// </summary>
        public string SaveChartSettingsAs()
        {
            this.saveChartSettingsFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.ChartSettings);
            if (this.saveChartSettingsFileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = this.saveChartSettingsFileDialog.FileName;

                this.SaveChartSettings(path);
                RegistryAccess.SetDefaultPath(FileLocations.ChartSettings, Path.GetDirectoryName(path));

                return path;
            }
            return string.Empty;
        }
        #endregion
        #region Y Axis Min Max Settings
        /// <summary>
        /// Re-places the charts for the stored selection and then applies Y limits. Unlike
        /// UpdateCharts it does not read the panel's selection or reshape the grid, so it relies on
        /// the layout the last UpdateCharts left behind.
        /// </summary>
        public void setYMaxMin(double maxY1, double minY1, double maxY2, double minY2)
        {
            if (_chartSettings != null && _chartParameters != null)
            {
                List<Chart> updatedChartSet = null;
                // Reuses the selection already stored in the settings, so any matching charts are
                // kept and only their axis limits change.
                if (_logFile != null && !_logFile.LogSettings.oldVersion)
                    updatedChartSet = GetChartSet(_chartSettings.SelectedParameterValues);
                else
                    updatedChartSet = GetChartSet(_chartSettings.SelectedParameters);

                //Remove all current plots before we start making new ones
                while (chartSizer.Controls.Count > 0)
                {
                    // Charts that stay are only detached from the sizer; the rest are disposed,
                    // which in WinForms also removes them from the sizer's collection, so each
                    // pass shrinks the collection.
                    if (updatedChartSet.Contains(chartSizer.Controls[0] as Chart))
                        chartSizer.Controls.RemoveAt(0);
                    else
                        DestroyChart(chartSizer.Controls[0] as Chart);
                }

                if (updatedChartSet.Count > 0)
                {
                    if (this.ActiveChartMode == ChartMode.ArrangeAll)
                        ArrangeAllCharts(updatedChartSet);
                    else
                    {
                        chartSizer.Controls.Add(updatedChartSet[0]);
                        updatedChartSet[0].Bounds = this.GetChartCell(0, 0);
                    }
                }
                if (chartSizer.Controls.Count != 0)
                    chartSizer.Controls.Add(updatedChartSet[0]);

                foreach (Chart activeChart in updatedChartSet)
                {
                    // A limit pair is applied only when its maximum is nonzero and its minimum is
                    // below it. maxY1 = 0 leaves Y1 alone, and min 5 with max 5 is skipped.
                    if (maxY2 != 0 && minY2 < maxY2)
                        activeChart.setY2MinMax(minY2, maxY2);
                    if (maxY1 != 0 && minY1 < maxY1)
                        activeChart.setY1MinMax(minY1, maxY1);
                }
            }
        }
        #endregion
        /// <summary>
        /// Clears the log, log path and markers first, so a missing, empty or unreadable path
        /// leaves the workspace with no log.
        /// </summary>
        private void SetupActiveLogFile(string path)
        {
            _logFile = null;
            _chartSettings.LogFilePath = null;
            _chartSettings.Markers = null;
            try
            {
                //Add the log file and setup the active charts
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    _logFile = new LogFile(path);
                    _chartSettings.LogFilePath = _logFile.Path;
                    // Only a log that loaded is recorded as a recent file.
                    RegistryAccess.SetRecentFile(FileLocations.Logging, _logFile.Path);
                }
            }
            catch (Exception)
            {
            }

            if (_logFile != null && _logFile.LogSettings != null)
            {
                // A current-format log hands the panel its named parameter values; an oldVersion
                // log hands it ECMParameter objects. Both come with the same data table.
                if (!_logFile.LogSettings.oldVersion)
                    _chartParameters.LoadDataSet(_logFile.LogSettings.ecmParamaterValues, _logFile.Data);
                else
                    _chartParameters.LoadDataSet(_logFile.LogSettings.Parameters, _logFile.Data);
            }
            else
            {
                _chartParameters.ClearDataSet();
            }

            //Clear out any pre-existing charts
            ClearAllCharts();
        }

        /// <summary>
        /// The steps run in a fixed order. The selection is read from the panel, and charts are
        /// reused or created. Everything is then detached, the grid is reshaped, and the charts are
        /// placed. The grid must be reshaped before placement because GetChartCell reads the
        /// current row and column bounds.
        /// </summary>
        public void UpdateCharts()
        {
            if (_chartSettings != null && _chartParameters != null)
            {
                #region Get the updated set of Chart objects
                List<Chart> updatedChartList = null;
                // With no log loaded the legacy ECMParameter path is used.
                if (_logFile != null && !_logFile.LogSettings.oldVersion)
                {
                    _chartSettings.SelectedParameterValues = _chartParameters.SelectedParametersValues;
                    updatedChartList = GetChartSet(_chartSettings.SelectedParameterValues);
                }
                else
                {
                    _chartSettings.SelectedParameters = _chartParameters.SelectedParameters;
                    updatedChartList = GetChartSet(_chartSettings.SelectedParameters);
                }
                #endregion
                #region Remove the old charts, as appropriate
                //Remove all current plots before we start making new ones
                while (chartSizer.Controls.Count > 0)
                {
                    if (updatedChartList.Contains(chartSizer.Controls[0] as Chart))
                        chartSizer.Controls.RemoveAt(0);
                    else
                        this.DestroyChart(chartSizer.Controls[0] as Chart);
                }
                #endregion
                #region Prepare the chart layout with the correct number of cells, sizes, etc
                // The grid is sized from the full selection count, not the number of charts. In
                // ArrangeAll with 12 selected, only 9 charts are built, and the default case gives
                // a 3 by 3 grid.
                if (_logFile != null && !_logFile.LogSettings.oldVersion)
                    UpdateChartSizerLayout(_chartSettings.SelectedParameterValues.Count);
                else
                    UpdateChartSizerLayout(_chartSettings.SelectedParameters.Count);
                #endregion
                #region Plot all the outstanding charts
                if (updatedChartList.Count > 0)
                {
                    if (this.ActiveChartMode == ChartMode.ArrangeAll)
                        this.ArrangeAllCharts(updatedChartList);
                    else
                    {
                        // Single and Overplot modes both produce exactly one chart, which fills
                        // the single cell.
                        chartSizer.Controls.Add(updatedChartList[0]);
                        updatedChartList[0].Bounds = this.GetChartCell(0, 0);
                    }
                }
                #endregion
                #region Update the ChartParameterSelector controls as appropriate
                _chartParameters.ChartRefresh();
                #endregion
            }
        }

        #region Updated Chart Set
        /// <summary>
        /// Groups the selected values into per-chart sets by mode, then reuses a current chart for
        /// each set when one matches. Unmatched current charts are left in the sizer for the caller
        /// to dispose.
        /// </summary>
        private List<Chart> GetChartSet(List<LogSettings.ECMParameterValues> parametersValue)
        {
            List<Chart> updatedChartList = new List<Chart>();
            if (parametersValue.Count > 0)
            {
                //List of current charts to update
                List<Chart> activeChartList = this.GetAllCharts();
                List<List<LogSettings.ECMParameterValues>> updatedParameterValues = new List<List<LogSettings.ECMParameterValues>>();
                switch (this.ActiveChartMode)
                {
                    case ChartMode.Single: updatedParameterValues.Add(new List<LogSettings.ECMParameterValues>(new LogSettings.ECMParameterValues[] { parametersValue[0] })); break;
                    case ChartMode.ArrangeAll:
                        // ArrangeAll shows at most nine charts, one parameter each, taken from the
                        // front of the list.
                        int parameterCount = Math.Min(9, parametersValue.Count);
                        for (int i = 0; i < parameterCount; i++)
                            updatedParameterValues.Add(new List<LogSettings.ECMParameterValues>(new LogSettings.ECMParameterValues[] { parametersValue[i] }));
                        break;
                    // Overplot puts every selected parameter on one chart.
                    case ChartMode.Overplot: updatedParameterValues.Add(parametersValue); break;
                }

                foreach (List<LogSettings.ECMParameterValues> activeSet in updatedParameterValues)
                {
                    //Foreach parameter in set.  If currently exist in chart (move to new list).  Otherwise, create new control.
                    Chart matchedChart = null;
                    foreach (Chart activeChart in activeChartList)
                    {
                        List<LogSettings.ECMParameterValues> curParmList = activeChart.YAxisParametersValues;

                        //If same X and same set, we're done - skip to next item.
                        if (activeChart.XAxisParameterValues.paramName == _chartSettings.XAxisParameterValues.paramName &&
                            curParmList.Count == activeSet.Count)
                        {
                            //Compare lists (order doesn't matter)
                            bool bMatch = true;
                            for (int i = 0; i < activeSet.Count; i++)
                            {
                                // Checks that each wanted name exists in the chart; together with
                                // the equal-count test this treats {A, B} and {B, A} as the same
                                // set.
                                if (!curParmList.Exists(p => p.paramName == activeSet[i].paramName))
                                {
                                    bMatch = false;
                                    break;
                                }
                            }
                            if (bMatch)
                            {
                                matchedChart = activeChart;
                                break;
                            }
                        }
                    }
                    // Removing the match from the candidates stops one chart from being claimed by
                    // two sets.
                    if (matchedChart != null)
                        activeChartList.Remove(matchedChart);
                    else
                        matchedChart = CreateChart(activeSet);

                    updatedChartList.Add(matchedChart);
                }
            }
            return updatedChartList;
        }
        /// <summary>
        /// Legacy counterpart of the overload above. Here a chart is reused only when its X axis
        /// and its Y parameters are the very same objects, in the same order.
        /// </summary>
        private List<Chart> GetChartSet(List<ECMParameter> parameters)
        {
            List<Chart> updatedChartList = new List<Chart>();
            if (parameters.Count > 0)
            {
                //List of current charts to update
                List<Chart> activeChartList = this.GetAllCharts();
                List<List<ECMParameter>> updatedParameters = new List<List<ECMParameter>>();
                switch (this.ActiveChartMode)
                {
                    case ChartMode.Single: updatedParameters.Add(new List<ECMParameter>(new ECMParameter[] { parameters[0] })); break;
                    case ChartMode.ArrangeAll:
                        int parameterCount = Math.Min(9, parameters.Count);
                        for (int i = 0; i < parameterCount; i++)
                            updatedParameters.Add(new List<ECMParameter>(new ECMParameter[] { parameters[i] }));
                        break;
                    case ChartMode.Overplot: updatedParameters.Add(parameters); break;
                }
                foreach (List<ECMParameter> activeSet in updatedParameters)
                {
                    //Foreach parameter in set.  If currently exist in chart (move to new list).  Otherwise, create new control.
                    Chart matchedChart = null;
                    foreach (Chart activeChart in activeChartList)
                    {
                        List<ECMParameter> curParmList = activeChart.YAxisParameters;
                        //If same X and same set, we're done - skip to next item.
                        if (activeChart.XAxisParameter == _chartSettings.XAxisParameter &&
                            curParmList.Count == activeSet.Count)
                        {
                            //Compare lists in order
                            bool bMatch = true;
                            for (int i = 0; i < activeSet.Count; i++)
                            {
                                // Order matters here: a chart with Y parameters {A, B} does not
                                // match a wanted set {B, A}, so a new chart is created.
                                if (!object.ReferenceEquals(activeSet[i], curParmList[i]))
                                {
                                    bMatch = false;
                                    break;
                                }
                            }
                            if (bMatch)
                            {
                                matchedChart = activeChart;
                                break;
                            }
                        }
                    }
                    if (matchedChart != null)
                        activeChartList.Remove(matchedChart);
                    else
                        matchedChart = CreateChart(activeSet);

                    updatedChartList.Add(matchedChart);
                }
            }
            return updatedChartList;
        }
        #endregion
        #region Create / Destroy Charts
        /// <summary>
        /// A new chart takes the current X axis, markers, zoom and scroll position from the shared
        /// settings, so it lines up with the charts already shown. It reads _logFile.Data, so it
        /// needs a loaded log.
        /// </summary>
        private Chart CreateChart(List<LogSettings.ECMParameterValues> parameters)
        {
            Chart newChart = new Chart(_chartSettings.XAxisParameterValues, parameters, _logFile.Data);
            // Lets the chart ask the workspace for a full rebuild through newChart_UpdateCharts.
            newChart.updateCharts += new UpdateChartsHandler(newChart_UpdateCharts);
            newChart.Markers = _chartSettings.Markers;
            newChart.ZoomLevel = this.ActiveZoomLevel;
            newChart.ScrollPosition = _chartSettings.ActiveScrollPosition;

            newChart.MarkersChanged += new MarkerEventHandler(chart_MarkersChanged);
            newChart.ScrollChanged += new ChartScrollEventHandler(chart_ScrollChanged);

            return newChart;
        }
        private Chart CreateChart(List<ECMParameter> parameters)
        {
            Chart newChart = new Chart(_chartSettings.XAxisParameter, parameters, _logFile.Data);
            newChart.updateCharts += new UpdateChartsHandler(newChart_UpdateCharts);
            newChart.Markers = _chartSettings.Markers;
            newChart.ZoomLevel = this.ActiveZoomLevel;
            newChart.ScrollPosition = _chartSettings.ActiveScrollPosition;

            newChart.MarkersChanged += new MarkerEventHandler(chart_MarkersChanged);
            newChart.ScrollChanged += new ChartScrollEventHandler(chart_ScrollChanged);

            return newChart;
        }

        /// <summary>
        /// Detaches this workspace's marker and scroll handlers before disposing, so a disposed
        /// chart no longer reaches the shared state. A null argument is ignored.
        /// </summary>
        private void DestroyChart(Chart chart)
        {
            if (chart != null)
            {
                chart.MarkersChanged -= new MarkerEventHandler(chart_MarkersChanged);
                chart.ScrollChanged -= new ChartScrollEventHandler(chart_ScrollChanged);
                chart.Dispose();
            }
        }

        /// <summary>
        /// Picks a grid shape from the chart count; any mode other than ArrangeAll, or a single
        /// chart, gets one cell. With 5, 7 or 8 charts there are four rows sized 2, 1, 1, 2, so
        /// ArrangeAllCharts can merge pairs of rows. For example, 5 gives 4 rows by 2 columns, and
        /// 6 gives 3 by 2.
        /// </summary>
        private void UpdateChartSizerLayout(int count)
        {
            int rows = 1;
            int cols = 1;
            int[] rowSizes = null;

            if (this.ActiveChartMode == ChartMode.ArrangeAll && count > 1)
            {
                switch (count)
                {
                    case 2:
                    case 3:
                    case 4: rows = 2; break;
                    case 5:
                    case 7:
                    case 8: rows = 4; rowSizes = new int[] { 2, 1, 1, 2 }; break;
                    default: rows = 3; break;
                }
                switch (count)
                {
                    case 2: cols = 1; break;
                    case 3:
                    case 4:
                    case 5:
                    case 6: cols = 2; break;
                    case 7:
                    case 8:
                    case 9:
                    default: cols = 3; break;
                }
            }

            //Ensure Grid is in the correct shape to receive the appropriate controls
            if (chartSizer.Grid.Rows.Count != rows || chartSizer.Grid.Columns.Count != cols)
            {
                //Clear all of the rows, columns and controls.
                chartSizer.Grid.Clear();
                chartSizer.Grid.Rows.Count = rows;
                chartSizer.Grid.Columns.Count = cols;
                if (rowSizes != null)
                    chartSizer.Grid.Rows.SetSizes(rowSizes);
            }
        }

        /// <summary>
        /// Adds all charts to the sizer, then gives each its cell bounds. The case for each count
        /// assumes the grid UpdateChartSizerLayout built for that count, and a union of two cells
        /// makes a chart span two rows.
        /// </summary>
        private void ArrangeAllCharts(List<Chart> chartList)
        {
            chartSizer.Controls.AddRange(chartList.ToArray());
            switch (chartList.Count)
            {
                case 1:
                    chartList[0].Bounds = GetChartCell(0, 0);
                    break;
                case 2:
                    chartList[0].Bounds = GetChartCell(0, 0);
                    chartList[1].Bounds = GetChartCell(1, 0);
                    break;
                case 3:
                    // With three charts, the first takes the whole left column (rows 0 and 1) and
                    // the other two stack on the right.
                    chartList[0].Bounds = Rectangle.Union(GetChartCell(0, 0), GetChartCell(1, 0));
                    chartList[1].Bounds = GetChartCell(0, 1);
                    chartList[2].Bounds = GetChartCell(1, 1);
                    break;
                case 4:
                    chartList[0].Bounds = GetChartCell(0, 0);
                    chartList[1].Bounds = GetChartCell(0, 1);
                    chartList[2].Bounds = GetChartCell(1, 0);
                    chartList[3].Bounds = GetChartCell(1, 1);
                    break;
                case 5:
                    // For five charts on the 4 by 2 grid, each column holds charts of heights 2+2
                    // and 1+2+1 rows, filling all four rows.
                    chartList[0].Bounds = Rectangle.Union(GetChartCell(0, 0), GetChartCell(1, 0));
                    chartList[1].Bounds = Rectangle.Union(GetChartCell(2, 0), GetChartCell(3, 0));
                    chartList[2].Bounds = GetChartCell(0, 1);
                    chartList[3].Bounds = Rectangle.Union(GetChartCell(1, 1), GetChartCell(2, 1));
                    chartList[4].Bounds = GetChartCell(3, 1);
                    break;
                case 6:
                    chartList[0].Bounds = GetChartCell(0, 0);
                    chartList[1].Bounds = GetChartCell(0, 1);
                    chartList[2].Bounds = GetChartCell(1, 0);
                    chartList[3].Bounds = GetChartCell(1, 1);
                    chartList[4].Bounds = GetChartCell(2, 0);
                    chartList[5].Bounds = GetChartCell(2, 1);
                    break;
                case 7:
                    chartList[0].Bounds = Rectangle.Union(GetChartCell(0, 0), GetChartCell(1, 0));
                    chartList[1].Bounds = Rectangle.Union(GetChartCell(0, 1), GetChartCell(1, 1));
                    chartList[2].Bounds = Rectangle.Union(GetChartCell(2, 0), GetChartCell(3, 0));
                    chartList[3].Bounds = Rectangle.Union(GetChartCell(2, 1), GetChartCell(3, 1));
                    chartList[4].Bounds = GetChartCell(0, 2);
                    chartList[5].Bounds = Rectangle.Union(GetChartCell(1, 2), GetChartCell(2, 2));
                    chartList[6].Bounds = GetChartCell(3, 2);
                    break;
                case 8:
                    chartList[0].Bounds = Rectangle.Union(GetChartCell(0, 0), GetChartCell(1, 0));
                    chartList[1].Bounds = Rectangle.Union(GetChartCell(2, 0), GetChartCell(3, 0));
                    chartList[2].Bounds = GetChartCell(0, 1);
                    chartList[3].Bounds = Rectangle.Union(GetChartCell(1, 1), GetChartCell(2, 1));
                    chartList[4].Bounds = GetChartCell(3, 1);
                    chartList[5].Bounds = GetChartCell(0, 2);
                    chartList[6].Bounds = Rectangle.Union(GetChartCell(1, 2), GetChartCell(2, 2));
                    chartList[7].Bounds = GetChartCell(3, 2);
                    break;
                case 9:
                default:
                    chartList[0].Bounds = GetChartCell(0, 0);
                    chartList[1].Bounds = GetChartCell(0, 1);
                    chartList[2].Bounds = GetChartCell(0, 2);
                    chartList[3].Bounds = GetChartCell(1, 0);
                    chartList[4].Bounds = GetChartCell(1, 1);
                    chartList[5].Bounds = GetChartCell(1, 2);
                    chartList[6].Bounds = GetChartCell(2, 0);
                    chartList[7].Bounds = GetChartCell(2, 1);
                    chartList[8].Bounds = GetChartCell(2, 2);
                    break;
            }
        }

        /// <summary>
        /// Takes a snapshot first because DestroyChart changes the sizer's Controls while they are
        /// being disposed.
        /// </summary>
        private void ClearAllCharts()
        {
            List<Chart> allCharts = GetAllCharts();
            for (int i = 0; i < allCharts.Count; i++)
                DestroyChart(allCharts[i]);
        }

        /// <summary>
        /// Only Chart controls are returned; any other control in the sizer is skipped.
        /// </summary>
        private List<Chart> GetAllCharts()
        {
            List<Chart> activeChartList = new List<Chart>();
            for (int i = 0; i < chartSizer.Controls.Count; i++)
            {
                if (chartSizer.Controls[i] is Chart)
                    activeChartList.Add(chartSizer.Controls[i] as Chart);
            }
            return activeChartList;
        }

        /// <summary>
        /// The cell rectangle is where the row's band meets the column's band, so row and column
        /// must both exist in the current grid.
        /// </summary>
        private Rectangle GetChartCell(int row, int col)
        {
            return Rectangle.Intersect(chartSizer.Grid.Rows[row].Bounds, chartSizer.Grid.Columns[col].Bounds);
        }
        #endregion

        #region Event Handling
        #region Menu Event Handlers
        /// <summary>
        /// Raised by a chart through its updateCharts event.
        /// </summary>
        private void newChart_UpdateCharts()
        {
            // The axis mode is read only when a chart is built, so every chart is built again.
            ClearAllCharts();
            UpdateCharts();
        }

        private void chartParameters_Changed(object sender, EventArgs e)
        {
            UpdateCharts();
        }

        /// <summary>
        /// Cell bounds change with the sizer's size, so the charts are placed again to fit.
        /// </summary>
        private void chartSizer_Resize(object sender, EventArgs e)
        {
            UpdateCharts();
        }
        #endregion

        #region Chart Notifications
        /// <summary>
        /// The new marker set is also pushed back to the chart that raised the event, so every
        /// chart and the panel hold the same array.
        /// </summary>
        private void chart_MarkersChanged(object sender, MarkerEventArgs e)
        {
            _chartSettings.Markers = e.Markers;

            foreach (Chart chart in this.GetAllCharts()) chart.UpdateMarkers(e);

            if (_chartParameters != null) _chartParameters.UpdateMarkers(e);
        }

        /// <summary>
        /// The position is stored so charts created later start at it, and it is copied to every
        /// other chart. The sender is skipped because it already shows it.
        /// </summary>
        private void chart_ScrollChanged(object sender, ChartScrollEventArgs e)
        {
            _chartSettings.ActiveScrollPosition = e.ScrollPosition;
            //Update all of the other charts
            foreach (Chart chart in this.GetAllCharts())
                if (!object.ReferenceEquals(chart, sender))
                    chart.ScrollPosition = e.ScrollPosition;
        }
        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the sizer and the three dialogs. The sizer's Resize event is hooked here, and the
        /// CSV dialog's DefaultExt is what ExportToCSV appends to its suggested file name.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartSizer = new C1.Win.C1Sizer.C1Sizer();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.exportCSVFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openChartSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveChartSettingsFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.c1CommandLink7 = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.chartSizer)).BeginInit();
            this.SuspendLayout();
            // 
            // chartSizer
            // 
            this.chartSizer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSizer.GridDefinition = "98.8571428571429:False:False;\t99.2578849721707:False:False;";
            this.chartSizer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chartSizer.Location = new System.Drawing.Point(0, 0);
            this.chartSizer.Name = "chartSizer";
            this.chartSizer.Size = new System.Drawing.Size(1078, 700);
            this.chartSizer.SplitterWidth = 0;
            this.chartSizer.TabIndex = 5;
            this.chartSizer.TabStop = false;
            this.chartSizer.Resize += new System.EventHandler(this.chartSizer_Resize);
            // 
            // exportCSVFileDialog
            // 
            this.exportCSVFileDialog.DefaultExt = "csv";
            this.exportCSVFileDialog.Filter = "Comma Separated Value files (*.csv)|*.csv|All files (*.*)|*.*";
            this.exportCSVFileDialog.Title = "Export to CSV";
            // 
            // openChartSettingsFileDialog
            // 
            this.openChartSettingsFileDialog.DefaultExt = "lgg";
            this.openChartSettingsFileDialog.Filter = "FENNORIO Chart Settings files (*.lgg)|*.lgg|All files (*.*)|*.*";
            this.openChartSettingsFileDialog.Title = "Open chart settings";
            // 
            // saveChartSettingsFileDialog
            // 
            this.saveChartSettingsFileDialog.DefaultExt = "lgg";
            this.saveChartSettingsFileDialog.Filter = "FENNORIO Chart Settings files (*.lgg)|*.lgg|All files (*.*)|*.*";
            this.saveChartSettingsFileDialog.Title = "Save Chart Settings";
            // 
            // ChartWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartSizer);
            this.Name = "ChartWorkspace";
            this.Size = new System.Drawing.Size(1078, 700);
            ((System.ComponentModel.ISupportInitialize)(this.chartSizer)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
