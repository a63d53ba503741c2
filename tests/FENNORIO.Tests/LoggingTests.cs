/*
 * Feeds a Logger through GUICommBridge.UpdateData with hand-built DAQ messages, then reads the log
 * back with LogFile, charts it and exports CSV. Two further tests cover a start trigger and
 * LoggingWorkspace settings saved and reopened. The constructor loads the sample ECM into the
 * shared Config and makes a private temp folder. Dispose unregisters the data consumers and
 * deletes the folder. Sleeps between messages give the 20 ms sample period time to take each one
 * as its own sample.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FENNORIO.Charting;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Logging;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using Xunit;
using static FENNORIO.Tests.MainWindowDriver;

namespace FENNORIO.Tests
{
    /// <summary>
    /// Recording a log with the program's Logger fed as GUICommBridge feeds its data consumers,
    /// reading it back, charting it and exporting it.
    /// </summary>
    [Collection("Config")]
    public class LoggingTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "fennorio-logging-" + Guid.NewGuid().ToString("N"));

        public LoggingTests()
        {
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Consumer.ClearDataConsumers();
            Directory.Delete(_folder, true);
        }

        /// <summary>A DAQ data message as DAQManager parses it: EngineSpeed raw, and CoolantTemp raw when given.</summary>
        internal static DAQData Message(int engineSpeedRaw, int? coolantRaw)
        {
            DAQData message = new DAQData();
            // EngineSpeed goes big-endian in two bytes, so 4000 (0x0FA0) is sent as 0x0F, 0xA0;
            // CoolantTemp takes one byte, so only its low eight bits are kept.
            message.AddParameter(new MessageParameter(1, new byte[] { (byte)(engineSpeedRaw >> 8), (byte)engineSpeedRaw }, 0x1000));
            if (coolantRaw.HasValue)
                message.AddParameter(new MessageParameter(2, new byte[] { (byte)coolantRaw.Value }, 0x1002));
            return message;
        }

        private LogSettings Settings(params long[] ids)
        {
            LogSettings settings = new LogSettings();
            // Select keeps the order of the IDs given, and the log's columns follow it, as the
            // header check below expects.
            settings.Parameters = ids.Select(id => Config.Instance.GetParameter(id)).ToList();
            settings.FileName = Path.Combine(_folder, "run.log");
            settings.SamplePeriod = 20;
            return settings;
        }

        [Fact]
        public void RecordedLogIsReadChartedAndExported()
        {
            Logger logger = new Logger();
            logger.LogSettings = Settings(1, 2);
            Consumer.RegisterDataConsumer(logger);
            logger.StartLogging();
            // CoolantTemp comes at another DAQ rate, so some samples lack it, and both lists can
            // arrive within one sample.
            DAQData coolant = new DAQData();
            coolant.AddParameter(new MessageParameter(2, new byte[] { 120 }, 0x1002));
            // Three samples: raw 4000 with coolant 100, then 4400 without coolant, then 4800
            // followed in the same sample by a coolant-only message of 120.
            foreach (DAQData[] messages in new[] { new[] { Message(4000, 100) }, new[] { Message(4400, null) }, new[] { Message(4800, null), coolant } })
            {
                foreach (DAQData message in messages)
                    GUICommBridge.UpdateData(message);
                Thread.Sleep(100);
            }
            logger.StopLogging();
            string first = logger.LogSettings.GeneratedFileName;
            // A repeated session writes a file of its own.
            logger.StartLogging();
            logger.StopLogging();
            Assert.NotEqual(first, logger.LogSettings.GeneratedFileName);
            Assert.True(File.Exists(logger.LogSettings.GeneratedFileName));
            // The second session's file is now newest in the recent list, which pushes the first
            // log to index 1.
            Assert.Equal(first, RegistryAccess.GetRecentFiles(FileLocations.Logging)[1]);

            LogFile log = new LogFile(first);
            Assert.Equal(new[] { "EngineSpeed", "CoolantTemp" }, log.LogSettings.ecmParamaterValues.Select(v => v.paramName));
            // Columns "1" and "2" hold converted values: 4000 reads 1000 rpm and coolant 100 reads
            // 60 degC. The second row keeps 60 because its sample had no coolant. The third row
            // takes 80 from the separate message.
            Assert.Equal(new object[] { 1000.0, 60.0, 1100.0, 60.0, 1200.0, 80.0 },
                log.Data.Rows.Cast<System.Data.DataRow>().SelectMany(r => new[] { r["1"], r["2"] }));

            ChartParameters selection = new ChartParameters();
            ChartWorkspace workspace = new ChartWorkspace(selection);
            workspace.ActiveLogFile = first;
            selection.SelectedParametersValues = log.LogSettings.ecmParamaterValues;
            workspace.UpdateCharts();
            // One log gives one Chart inside the workspace's first control.
            Assert.Single(workspace.Controls[0].Controls.OfType<Chart>());

            // The X-axis list is sorted by name where the ribbon shows it; Export to CSV keeps the
            // log's column order.
            workspace.XAxisParametersValue.Sort((a, b) => a.paramName.CompareTo(b.paramName));
            string csv = Path.Combine(_folder, "run.csv");
            Answer("Export to CSV", d => FileDialog(d, csv, "Save"));
            workspace.ExportToCSV();
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("PC Timestamp,EngineSpeed,CoolantTemp,", lines[1]);
            Assert.Equal("sec,rpm,degC,", lines[2]);
            Assert.EndsWith(",1100,60,", lines[4]);
        }

        [Fact]
        public void StartTriggerTripsOnlyBeyondItsThreshold()
        {
            Logger logger = new Logger();
            logger.LogSettings = Settings(1);
            // By the scale the first test asserts, raw 4800, 4400 and 4404 read 1200, 1100 and
            // 1101 rpm.
            logger.LogSettings.StartTriggers.Add(new ParameterTrigger(Config.Instance.GetParameter(1), false, 0, true, 1100));
            List<object> tripped = new List<object>();
            logger.StartTriggerTripped += (sender, e) => tripped.Add(sender);
            Consumer.RegisterDataConsumer(logger);

            // Arrives before StartTriggersEnabled is set, so 1200 rpm trips nothing even though it
            // is above 1100.
            GUICommBridge.UpdateData(Message(4800, null));
            logger.StartTriggersEnabled = true;
            GUICommBridge.UpdateData(Message(4400, null));
            // 1100 equals the threshold and does not trip; the next value, 1101, is the first
            // beyond it.
            Assert.Empty(tripped);
            GUICommBridge.UpdateData(Message(4404, null));
            // The event's sender is the trigger itself, reported once.
            Assert.Same(logger.LogSettings.StartTriggers[0], Assert.Single(tripped));
        }

        [Fact]
        public void LogSettingsSavedAndOpenedAgain()
        {
            LoggingWorkspace workspace = new LoggingWorkspace();
            // Parameter 3 comes before 1, so the reopened file must keep this order rather than
            // sort by ID.
            workspace.LogParameters = new List<ECMParameter> { Config.Instance.GetParameter(3), Config.Instance.GetParameter(1) };
            ComboBox trigger = Field<ComboBox>(workspace, "startTrigger1ComboBox");
            // The combo box holds name/parameter pairs; the pair whose value is parameter 3 is
            // selected.
            trigger.SelectedItem = trigger.Items.Cast<KeyValuePair<string, ECMParameter>>().First(i => i.Value == Config.Instance.GetParameter(3));
            Field<CheckBox>(workspace, "startTrigger1LowCheckBox").Checked = true;
            Field<NumericUpDown>(workspace, "startTrigger1LowUpDown").Value = 12.5m;
            Field<CheckBox>(workspace, "maxDurationCheckBox").Checked = true;
            Field<CheckBox>(workspace, "repeatCheckBox").Checked = true;
            Field<NumericUpDown>(workspace, "repeatUpDown").Value = 4;
            string path = Path.Combine(_folder, "a.lsg");
            workspace.SaveLogSettings(path);

            LogSettings opened = new LogSettings();
            opened.Open(path);

            Assert.Equal(new long[] { 3, 1 }, opened.Parameters.Select(p => p.ParameterID));
            Assert.Same(Config.Instance.GetParameter(3), opened.StartTriggers.Single().Parameter);
            Assert.Equal(12.5, opened.StartTriggers[0].LowThreshold);
            Assert.True(opened.StartTriggers[0].LowEnabled);
            Assert.Equal(4, opened.RepeatTimes);
            Assert.True(opened.RepeatEnabled);
            // The sample period was never edited, so the workspace's default must come through the
            // file.
            Assert.Equal(workspace.LogSettings.SamplePeriod, opened.SamplePeriod);

            // A file whose sample period lies below the box's range fails to open, and later edits
            // still reach the settings.
            opened.SamplePeriod = 1;
            opened.Save(path);
            Answer("Open log settings", d => { Answer("Opening Log Settings", e => e.Close()); FileDialog(d, path, "Open"); });
            // Closing the error box makes OpenLogSettings return an empty string.
            Assert.Equal("", workspace.OpenLogSettings());
            Field<NumericUpDown>(workspace, "repeatUpDown").Value = 5;
            // After the failed open, repeatUpDown still writes into the workspace's LogSettings.
            Assert.Equal(5, workspace.LogSettings.RepeatTimes);
        }
    }
}
