using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CanGateway;
using FENNORIO.Calibration;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Data;
using FENNORIO.Designer;
using FENNORIO.Main;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using Xunit;
using static FENNORIO.Tests.MainWindowDriver;
using Grid = FENNORIO.FlexGrid.FlexGrid;

namespace FENNORIO.Tests
{
    /// <summary>
    /// The calibration, fault-code and slew workspaces on the sample ECM file, created as
    /// MainWindow creates them behind the licence check.
    /// </summary>
    [Collection("Config")]
    public class CalibrationTests : IDisposable
    {
        /// <summary>
        /// Parameter IDs as they stand in the sample file parsed by the constructor. The tests pick
        /// their editors and ECM values by these IDs.
        /// </summary>
        private const long IdleSpeed = 10, Warmup = 11, SparkMap = 12, SpeedAxis = 13, FuelMode = 14, RevLimiter = 15;
        private readonly CalibrationWorkspace _workspace = new CalibrationWorkspace();
        private GUICommBridge _bridge;

        public CalibrationTests()
        {
            // Every test parses the sample again, so values edited by an earlier test do not carry
            // over. xUnit never runs tests of the "Config" collection in parallel, so the shared
            // Config.Instance is not raced.
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
            Config.Instance.AutoSync = false;
        }

        public void Dispose()
        {
            _workspace.Dispose();
            // Fault-code consumers registered by one test would otherwise still be registered for
            // the next.
            Consumer.ClearFaultCodeConsumers();
            // Only the tests that call Connect have a bridge to shut down.
            if (_bridge != null)
                _bridge.Shutdown();
        }

        [Fact]
        public void EachParameterTypeGetsItsEditorAndTablesTheirChart()
        {
            _workspace.ParamIDs = new[] { IdleSpeed, Warmup, SparkMap, FuelMode, RevLimiter };

            // Editors come back in the order of ParamIDs, not grouped by type.
            Assert.Equal(new[] { typeof(CalNumericDisplay), typeof(CalDataTableDisplay), typeof(CalDataTableDisplay), typeof(CalEnumDisplay), typeof(CalCheckBoxDisplay) },
                _workspace.GetCalControls().Select(c => c.GetType()));
            Assert.Equal(800m, Field<TCNumericUpDown>(Editor(IdleSpeed), "numValue").Value);
            Assert.Equal("Closed loop", Field<ComboBox>(Editor(FuelMode), "cboEnumerations").Text);
            Assert.True(Field<CheckBox>(Editor(RevLimiter), "chkValue").Checked);
            Grid map = Grid(SparkMap);
            Assert.Equal("EngineSpeed [rpm]", map[0, 1]);
            Assert.Equal("800", map[1, 1]);
            Assert.Equal("25", map[3, 0]);
            Assert.Equal("-2.5", map.GetDataDisplay(6, 4));

            Label chartLink = Field<Label>(Editor(SparkMap), "lblChartLink");
            Invoke(chartLink, "OnClick", EventArgs.Empty);
            // The second click must not open a second chart for the same table.
            Invoke(chartLink, "OnClick", EventArgs.Empty);
            DisplayChart chart = (DisplayChart)Assert.Single(_workspace.DisplayChartColl);
            Assert.Same(Config.Instance.GetParameter(SparkMap), chart.ECMParam);
            chart.Close();
            Assert.Empty(_workspace.DisplayChartColl);
        }

        [Fact]
        public void EditedValuesAreFlaggedAndUndoneNewestFirst()
        {
            _workspace.ParamIDs = new[] { IdleSpeed, Warmup };
            ECMParameter warmup = Config.Instance.GetParameter(Warmup);

            Field<TCNumericUpDown>(Editor(IdleSpeed), "numValue").Value = 900m;
            Grid grid = Grid(Warmup);
            Rectangle cell = grid.GetCellRect(2, 3);
            // Clicking 2 pixels inside the cell selects it, and F2 then starts the grid editor on
            // it.
            Invoke(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
            Invoke(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
            Invoke(grid, "OnKeyDown", new KeyEventArgs(Keys.F2));
            grid.Editor.Text = "30.2";
            grid.FinishEditing(false);
            grid.Select(2, 1);

            // Kept on the parameter's step, flagged at the edited cell and coloured there.
            Assert.Equal(30m, (decimal)warmup.ArrayData.Rows[0][2]);
            Assert.True(warmup.UserModifiedTableFlagValues[2, 0]);
            // Only the edited entry is flagged, not the whole table.
            Assert.Equal(1, warmup.UserModifiedTableFlagValues.Cast<bool>().Count(f => f));
            Assert.Equal(Color.Yellow, grid.GetCellRange(2, 3).StyleNew.BackColor);
            Assert.Equal(900m, Config.Instance.GetParameter(IdleSpeed).Value);

            // Newest first: the table edit (back to 12.5) is undone before the idle-speed edit.
            _workspace.Undo();
            Assert.Equal(12.5m, (decimal)warmup.ArrayData.Rows[0][2]);
            Assert.Equal(900m, Config.Instance.GetParameter(IdleSpeed).Value);
            _workspace.Undo();
            Assert.Equal(800m, Config.Instance.GetParameter(IdleSpeed).Value);
            Assert.True(_workspace.IsUndoQueueEmpty);
        }

        [Fact]
        public void FormulaChangesTheSelectedRowWithinRangeAndEachCellUndoes()
        {
            _workspace.ParamIDs = new[] { SparkMap };
            Grid grid = Grid(SparkMap);
            // Pressing the row header at (3, 0) selects that whole row for the formula.
            Rectangle rowHeader = grid.GetCellRect(3, 0);
            Invoke(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, rowHeader.X + 2, rowHeader.Y + 2, 0));

            ((CalDataTableDisplay)Editor(SparkMap)).ApplyFunction("X*2");

            TCDataTable map = Config.Instance.GetParameter(SparkMap).ArrayData;
            // Row 1 is doubled, and 32 * 2 = 64 is held at 50. Row 0 is left as it was.
            Assert.Equal(new[] { 18m, 36m, 50m, 50m }, map.Rows[1].ItemArray.Cast<decimal>());
            Assert.Equal(new[] { 10m, 20m, 30m, 35m }, map.Rows[0].ItemArray.Cast<decimal>());
            // A single Undo restores only the last changed cell, so each cell needs its own undo.
            _workspace.Undo();
            Assert.Equal(new[] { 18m, 36m, 50m, 32m }, map.Rows[1].ItemArray.Cast<decimal>());
        }

        [Fact]
        public void PageOfEditorsIsWrittenToTheECMAndReadBack()
        {
            Connect();
            _workspace.ParamIDs = new[] { IdleSpeed, SparkMap };
            Grid grid = Grid(SparkMap);
            grid[4, 2] = 33m;
            // Writing the axis table directly is enough. Its values show in the map's header
            // cells.
            Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][3] = 6200m;

            // SendCalibration(Page): the editors' parameters and their axis tables.
            WriteCalibrationMessage write = new WriteCalibrationMessage();
            ReadCalibrationMessage read = new ReadCalibrationMessage();
            foreach (CalControlBase control in _workspace.GetCalControls())
            {
                write.AddParameter(control.ECMParam.AsWriteableMessageParameter());
                read.AddParameter(control.ECMParam.AsReadableMessageParameter());
                CalDataTableDisplay table = control as CalDataTableDisplay;
                if (table != null && table.XAxisParameter != null)
                {
                    write.AddParameter(table.XAxisParameter.AsWriteableMessageParameter());
                    read.AddParameter(table.XAxisParameter.AsReadableMessageParameter());
                }
            }
            _bridge.MakeSureECMIsUnlocked(LockType.Calibration);
            _bridge.SendBlockingMessage(write);

            // The local values are changed after the write, so only the read can bring 33 and 6200
            // back.
            grid[4, 2] = 5m;
            Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][3] = 6500m;
            _bridge.SendBlockingMessage(read);

            Assert.Equal(33m, grid[4, 2]);
            Assert.Equal("6200", grid[1, 4]);
            // Values read from the ECM clear the user-modified flag and its yellow colour.
            Assert.Equal(Color.White, grid.GetCellRange(4, 2).StyleNew.BackColor);
            Assert.False(Config.Instance.GetParameter(SparkMap).UserModifiedValue);
        }

        [Fact]
        public void FaultCodesWrittenInTheECMAreListedWithTheirTextsAndCleared()
        {
            Connect();
            FaultCodeManager manager = new FaultCodeManager();
            manager.CreateControl();
            manager.ConnectionString = "Data Source = " + TestData.Path("FaultCode.sdf");
            manager.RequestSendMessage += message => _bridge.SendBlockingMessage(message);
            // As StartCommunication registers the workspace and starts the session.
            Consumer.RegisterFaultCodeConsumer(manager);
            _bridge.InitializeDAQ += message => _bridge.SendMessage(message);
            _bridge.StartECMSession();
            // The ECM sets its active slot 2 and its logged slot 1 (DTC * 32 + FMI).
            Ecm ecm = GatewayBox.Instance.Ecm;
            ecm.Download(Config.Instance.GetParameter(20).MemoryAddress, new byte[2]);
            // Values are high byte first. 110 * 32 = 3520 gives { 13, 192 }, and 651 * 32 + 5 =
            // 20837 gives { 81, 101 }.
            ecm.Download(Config.Instance.GetParameter(21).MemoryAddress, new byte[] { 110 * 32 >> 8, 110 * 32 & 0xFF });
            ecm.Download(Config.Instance.GetParameter(22).MemoryAddress, new byte[] { (651 * 32 + 5) >> 8, (651 * 32 + 5) & 0xFF });

            // Rows appear only after the session's data arrives, so the test waits rather than
            // asserting at once.
            WaitFor(() => manager.Controls[0].Controls.Count == 1);
            FaultCodeDisplay row = (FaultCodeDisplay)manager.Controls[0].Controls[0];
            Assert.Equal("P0217", Field<Label>(row, "lblSPNVAL").Text);
            Assert.Equal("Coolant temperature high", Field<Label>(row, "lblSPNDescription").Text);
            Assert.Equal("Data valid but above normal range", Field<Label>(row, "lblFMIDescription").Text);
            Assert.True(Field<Label>(row, "lblDetailInfo").Visible);

            // Clearing zeros the active slot in the ECM itself. The row goes only once parameter
            // 21 reads back as 0.
            manager.ClearFaultCodesActive();
            byte[] slot;
            ecm.Upload(Config.Instance.GetParameter(21).MemoryAddress, 2, out slot);
            Assert.Equal(new byte[2], slot);
            WaitFor(() => manager.Controls[0].Controls.Count == 0 && Config.Instance.GetParameter(21).Value == 0m);

            // Switching to the logged list shows the slot holding DTC 651 with FMI 5.
            manager.DisplayMode = FaultCodeManager.FCDisplayMode.Logged;
            WaitFor(() => manager.Controls[0].Controls.Count == 1);
            Assert.Equal("P0201", Field<Label>(manager.Controls[0].Controls[0], "lblSPNVAL").Text);
            Assert.Equal("Current below normal or open circuit", Field<Label>(manager.Controls[0].Controls[0], "lblFMIDescription").Text);
            manager.Dispose();
        }

        [Fact]
        public void SlewedValueIsSentToTheECMAndKeptInTheWorkspace()
        {
            Connect();
            SlewWorkspace slew = new SlewWorkspace();
            BelderiaMessage onConnect = null;
            slew.RequestSendMessage += message => onConnect = message;
            // MainWindow's SlewToolWindow_SendAutoSyncRequest for an ECM not on K-line.
            slew.SendAutoSyncRequest += args => _bridge.SendBlockingMessage(Message(new WriteCalibrationMessage(), args.ECMParam.AsWriteableMessageParameter()));
            XmlDocument workspace = new XmlDocument();
            workspace.LoadXml("<Workspace><Slew><Parameter>2</Parameter></Slew></Workspace>");
            slew.Deserialize(workspace);
            // With AutoUpload, going online must request a read of the slewed parameters.
            Config.Instance.OnSlewConnect = SlewConnectionBehavior.AutoUpload;
            slew.Online = true;
            Assert.IsType<ReadCalibrationMessage>(onConnect);

            Field<TCNumericUpDown>(slew.Controls[0].Controls[0], "numValue").Value = 95m;

            UploadMessage read = new UploadMessage();
            read.AddParameter(new MessageParameter(0, 0x1002, 1));
            _bridge.SendBlockingMessage(read);
            // The ECM holds this value offset by 40, so 95 is stored as the raw byte 135.
            Assert.Equal(new byte[] { 95 + 40 }, read[0].RawBytes);
            // Serializing gives back just the Slew element with the same parameter list that was
            // loaded.
            Assert.Equal("<Slew><Parameter>2</Parameter></Slew>", slew.Serialize().OuterXml);
            slew.Dispose();
        }

        private void Connect()
        {
            Config.Instance.CalibrationKeyByUser = new byte[] { 0x4B, 0x17, 0xD2, 0x68 };
            _bridge = new GUICommBridge(new GatewayCommBridge());
            _bridge.SendBlockingMessage(new ConnectMessage(Config.Instance.CRO, Config.Instance.CanMessageThrottle));
        }

        private static BelderiaMessage Message(BelderiaMessage message, MessageParameter parameter)
        {
            message.AddParameter(parameter);
            return message;
        }

        private CalControlBase Editor(long id)
        {
            // Throws if the ID is not among ParamIDs.
            return _workspace.GetCalControls().First(c => c.ECMParam.ParameterID == id);
        }

        private Grid Grid(long id)
        {
            return Field<Grid>(Editor(id), "DataEditor");
        }

        private static void Invoke(object owner, string method, EventArgs e)
        {
            // Looks up the non-public handler taking exactly this argument type. If there is no
            // such method, GetMethod gives null and the call throws NullReferenceException.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(owner, new object[] { e });
        }
    }
}
