/*
 * Builds a three-parameter log of 50 samples in a temporary file, points a ChartWorkspace at it,
 * and checks how the workspace creates and keeps Chart controls as the chart mode, the axis mode
 * and the log change. It also checks that chart settings saved to a file are read back. The
 * workspace gets the shared _selection object, so each test fills SelectedParametersValues before
 * changing the mode or calling UpdateCharts. The Config singleton is shared with the other classes
 * in the Config collection, and each instance deletes its own log on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENNORIO.Charting;
using FENNORIO.Configuration;
using FENNORIO.Logging;
using Xunit;

namespace FENNORIO.Tests
{
    /// <summary>
    /// Charting a log in the multi-chart modes and keeping chart settings.
    /// </summary>
    [Collection("Config")]
    public class ChartingTests : IDisposable
    {
        /// <summary>
        /// Only a base name: the constructor replaces it with the name LogSettings generates, and
        /// that generated file is the one Dispose deletes.
        /// </summary>
        private readonly string _log = Path.Combine(Path.GetTempPath(), "fennorio-chart-" + Guid.NewGuid().ToString("N") + ".log");
        private readonly ChartParameters _selection = new ChartParameters();
        private readonly ChartWorkspace _workspace;

        public ChartingTests()
        {
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
            LogSettings settings = new LogSettings();
            // Parameters 1, 2 and 3 of the sample ECM file, so ArrangeAll later shows three
            // charts.
            settings.Parameters = new long[] { 1, 2, 3 }.Select(id => Config.Instance.GetParameter(id)).ToList();
            settings.FileName = _log;
            settings.CreateGeneratedFileName();
            _log = settings.GeneratedFileName;
            using (LogWriter writer = new LogWriter(settings))
            {
                for (int i = 0; i < 50; i++)
                {
                    writer.AddMessage(LoggingTests.Message(4000 + 8 * i, 100 + i));
                    // Keeps at least 2 ms between successive samples.
                    System.Threading.Thread.Sleep(2);
                }
            }
            // Gets _selection, which the tests fill afterwards before each mode change or update.
            _workspace = new ChartWorkspace(_selection);
            _workspace.Size = new System.Drawing.Size(800, 600);
            _workspace.ActiveLogFile = _log;
        }

        public void Dispose()
        {
            File.Delete(_log);
        }

        private List<Chart> Charts()
        {
            // Charts are looked up among the controls of the workspace's first child, not among
            // the workspace's own controls.
            return _workspace.Controls[0].Controls.OfType<Chart>().ToList();
        }

        /// <summary>
        /// ArrangeAll gives one chart per selected parameter (3 here) and Overplot a single chart,
        /// and UpdateCharts must reuse these. Switching to one axis per graph disposes the chart
        /// and puts one new chart in its place.
        /// </summary>
        [Fact]
        public void MultiChartModesKeepTheirChartsUntilTheAxisModeChanges()
        {
            _selection.SelectedParametersValues = new LogFile(_log).LogSettings.ecmParamaterValues;
            _workspace.ActiveChartMode = ChartMode.ArrangeAll;
            List<Chart> arranged = Charts();
            Assert.Equal(3, arranged.Count);
            _workspace.UpdateCharts();
            Assert.Equal(arranged, Charts());

            _workspace.ActiveChartMode = ChartMode.Overplot;
            Chart overplot = Charts().Single();
            _workspace.UpdateCharts();
            Assert.Same(overplot, Charts().Single());
            // "Scale each graph to own axis" builds the chart again.
            typeof(Chart).GetMethod("changeGraphMenu_SwitchModes_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(overplot, new object[] { overplot, EventArgs.Empty });
            // The private menu handler is invoked directly; the old chart is disposed and exactly
            // one chart is left.
            Assert.True(overplot.IsDisposed);
            Assert.Single(Charts());

            // A log stopped before its first sample is charted with no values.
            LogSettings empty = new LogFile(_log).LogSettings;
            // The settings of the existing log get a new generated name, and a writer closed at
            // once leaves a log with no samples.
            empty.CreateGeneratedFileName();
            new LogWriter(empty).Dispose();
            _workspace.ActiveLogFile = empty.GeneratedFileName;
            File.Delete(empty.GeneratedFileName);
            _selection.SelectedParametersValues = empty.ecmParamaterValues;
            _workspace.UpdateCharts();
            // With no samples the chart's minimum label shows NaN.
            Assert.Contains(MainWindowDriver.AllControls(Charts().Single()).OfType<Label>(), l => l.Text == "Min: NaN");
        }

        /// <summary>
        /// Selects parameters 2 and 3, switches to Overplot, adds a marker with the Space key and
        /// picks 4x zoom. A separately opened ChartSettings must then read all four back from the
        /// saved file.
        /// </summary>
        [Fact]
        public void ChartSettingsSavedAndOpenedAgain()
        {
            List<LogSettings.ECMParameterValues> values = new LogFile(_log).LogSettings.ecmParamaterValues;
            _selection.SelectedParametersValues = values.Skip(1).ToList();
            _workspace.ActiveChartMode = ChartMode.Overplot;
            Chart chart = Charts().Single();
            // ProcessDialogKey is protected, so the Space key press is invoked through reflection;
            // it leaves the single marker at 25 that is read back below.
            typeof(Chart).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { Keys.Space });
            _workspace.ActiveZoomLevel = ZoomLevel.x4;
            string path = Path.ChangeExtension(_log, ".lgg");
            _workspace.SaveChartSettings(path);

            ChartSettings opened = new ChartSettings();
            opened.Open(path);
            File.Delete(path);
            Assert.Equal(new[] { "CoolantTemp", "ThrottlePosition" }, opened.SelectedParameterValues.Select(v => v.paramName));
            Assert.Equal(ChartMode.Overplot, opened.ActiveChartMode);
            Assert.Equal(ZoomLevel.x4, opened.ActiveZoomLevel);
            Assert.Equal(new[] { 25 }, opened.Markers);
        }
    }
}
