/*
 * Checks MainWindow's ribbon for logging and charting. The logging parameter buttons must be
 * enabled only when pressing them would change the logged set. Opening saved chart settings must
 * restore the chart's X axis while keeping the Y limits already in the ribbon. For the chart test,
 * a log is recorded first with a Logger fed through GUICommBridge and handed to the window's chart
 * workspace. Dispose removes the window's handlers from Config and the registered data consumers,
 * then disposes the window and the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Chart;
using C1.Win.C1Ribbon;
using FENNORIO.Charting;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Designer;
using FENNORIO.Logging;
using FENNORIO.Main;
using FENNORIO.Messages;
using Xunit;
using static FENNORIO.Tests.MainWindowDriver;

namespace FENNORIO.Tests
{
    /// <summary>
    /// The logging and charting jobs of the main window, created as MainApp creates it, with the
    /// sample ECM loaded, driven through its own handlers.
    /// </summary>
    [Collection("Config")]
    public class MainWindowLoggingTests : IDisposable
    {
        private readonly MainWindow _window = new MainWindow(Path.Combine(Path.GetTempPath(), "none.tcw"));
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "fennorio-mwlog-" + Guid.NewGuid().ToString("N"));

        public MainWindowLoggingTests()
        {
            _window.Show();
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // The window's handlers leave the config with it.
            RemoveWindowHandlersFromConfig();
            Consumer.ClearDataConsumers();
            _window.Dispose();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SetToButtonsAreOfferedOnlyWhenTheyChangeTheLoggedParameters()
        {
            XmlDocument table = new XmlDocument();
            table.LoadXml("<Workspace><ParametersTable><Parameter>1</Parameter><Parameter>2</Parameter></ParametersTable></Workspace>");
            // Fills the parameters table with IDs 1 and 2.
            Field<ParametersTable>(_window, "_parametersTable").Deserialize(table);

            Call<object>(_window, "logSetToParametersTableContentsButton_Click", null, EventArgs.Empty);
            // The logged set now equals the table's, so pressing set-to again would change nothing
            // and the button is off.
            Assert.False(Field<RibbonButton>(_window, "logSetToParametersTableContentsButton").Enabled);
            Assert.True(Field<RibbonButton>(_window, "logClearAllParametersButton").Enabled);

            Call<object>(_window, "logClearAllParametersButton_Click", null, EventArgs.Empty);
            Assert.True(Field<RibbonButton>(_window, "logSetToParametersTableContentsButton").Enabled);
            // With nothing logged, clear is off and set-to is on again.
            Assert.False(Field<RibbonButton>(_window, "logClearAllParametersButton").Enabled);
        }

        [Fact]
        public void OpenedChartSettingsKeepTheChartsXAxisAndTheRibbonsYLimits()
        {
            Logger logger = new Logger();
            logger.LogSettings = new LogSettings();
            logger.LogSettings.Parameters = new[] { 1L, 2L }.Select(id => Config.Instance.GetParameter(id)).ToList();
            logger.LogSettings.FileName = Path.Combine(_folder, "run.log");
            logger.LogSettings.SamplePeriod = 20;
            Consumer.RegisterDataConsumer(logger);
            logger.StartLogging();
            foreach (int raw in new[] { 4000, 4400, 4800 })
            {
                // Coolant raw is raw / 40, so 4000, 4400 and 4800 send 100, 110 and 120.
                GUICommBridge.UpdateData(LoggingTests.Message(raw, raw / 40));
                Thread.Sleep(100);
            }
            logger.StopLogging();

            ChartWorkspace workspace = Field<ChartWorkspace>(_window, "_chartingWorkspace");
            workspace.ActiveLogFile = logger.LogSettings.GeneratedFileName;
            var values = new LogFile(workspace.ActiveLogFile).LogSettings.ecmParamaterValues;
            Field<ChartParameters>(_window, "_chartingParameters").SelectedParametersValues = values;
            // CoolantTemp becomes the X axis before the settings are saved.
            workspace.XAxisParameterValue = values[1];
            string settings = Path.Combine(_folder, "run.lgg");
            workspace.SaveChartSettings(settings);
            Field<RibbonNumericBox>(_window, "ribbonNumericBoxMin").Value = -2;
            // These limits are set after the save, so they are not in the file, and the open must
            // leave them in place.
            Field<RibbonNumericBox>(_window, "ribbonNumericBoxMax").Value = 5;

            Answer("Open chart settings", d => FileDialog(d, settings, "Open"));
            Call<object>(_window, "openChartSettingsButton_Click", null, EventArgs.Empty);

            Assert.Equal("CoolantTemp", Field<RibbonComboBox>(_window, "chartingXAxisComboBox").Text);
            // Reads the private C1Chart inside the only Chart to get its Y axis.
            Axis y = ((C1Chart)typeof(Chart).GetField("c1Chart", Private).GetValue(AllControls(workspace).OfType<Chart>().Single())).ChartArea.AxisY;
            Assert.Equal(new[] { -2.0, 5.0 }, new[] { y.Min, y.Max });
        }
    }
}
