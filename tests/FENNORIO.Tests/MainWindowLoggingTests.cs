using System;
using System.IO;
using System.Linq;
using System.Reflection;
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

namespace FENNORIO.Tests
{
    /// <summary>
    /// The logging and charting jobs of the main window, created as MainApp creates it, with the
    /// sample ECM loaded, driven through its own handlers.
    /// </summary>
    [Collection("Config")]
    public class MainWindowLoggingTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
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
            foreach (FieldInfo field in typeof(Config).GetFields(Private).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                Delegate handlers = (Delegate)field.GetValue(Config.Instance);
                foreach (Delegate handler in handlers == null ? new Delegate[0] : handlers.GetInvocationList())
                    handlers = handler.Target is Control ? Delegate.Remove(handlers, handler) : handlers;
                field.SetValue(Config.Instance, handlers);
            }
            Consumer.ClearDataConsumers();
            _window.Dispose();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SetToButtonsAreOfferedOnlyWhenTheyChangeTheLoggedParameters()
        {
            XmlDocument table = new XmlDocument();
            table.LoadXml("<Workspace><ParametersTable><Parameter>1</Parameter><Parameter>2</Parameter></ParametersTable></Workspace>");
            Field<ParametersTable>("_parametersTable").Deserialize(table);

            Call("logSetToParametersTableContentsButton_Click", null, EventArgs.Empty);
            Assert.False(Field<RibbonButton>("logSetToParametersTableContentsButton").Enabled);
            Assert.True(Field<RibbonButton>("logClearAllParametersButton").Enabled);

            Call("logClearAllParametersButton_Click", null, EventArgs.Empty);
            Assert.True(Field<RibbonButton>("logSetToParametersTableContentsButton").Enabled);
            Assert.False(Field<RibbonButton>("logClearAllParametersButton").Enabled);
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
                GUICommBridge.UpdateData(LoggingTests.Message(raw, raw / 40));
                Thread.Sleep(100);
            }
            logger.StopLogging();

            ChartWorkspace workspace = Field<ChartWorkspace>("_chartingWorkspace");
            workspace.ActiveLogFile = logger.LogSettings.GeneratedFileName;
            var values = new LogFile(workspace.ActiveLogFile).LogSettings.ecmParamaterValues;
            Field<ChartParameters>("_chartingParameters").SelectedParametersValues = values;
            workspace.XAxisParameterValue = values[1];
            string settings = Path.Combine(_folder, "run.lgg");
            workspace.SaveChartSettings(settings);
            Field<RibbonNumericBox>("ribbonNumericBoxMin").Value = -2;
            Field<RibbonNumericBox>("ribbonNumericBoxMax").Value = 5;

            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Open chart settings");
                if (dialog == null) return;
                answer.Dispose();
                Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = settings;
                Controls(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            answer.Start();
            Call("openChartSettingsButton_Click", null, EventArgs.Empty);

            Assert.Equal("CoolantTemp", Field<RibbonComboBox>("chartingXAxisComboBox").Text);
            Axis y = ((C1Chart)typeof(Chart).GetField("c1Chart", Private).GetValue(Controls(workspace).OfType<Chart>().Single())).ChartArea.AxisY;
            Assert.Equal(new[] { -2.0, 5.0 }, new[] { y.Min, y.Max });
        }

        private void Call(string method, params object[] args)
        {
            typeof(MainWindow).GetMethods(Private).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(_window, args);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainWindow).GetField(name, Private).GetValue(_window);
        }

        private static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
