/*
 * Drives MainWindow's calibration and fault-code work by reflection: Call invokes private methods,
 * Field reads private controls, and Answer fills in the dialogs the window opens modally.
 * Calibration values are set on the shared Config, saved to a temp .cal file, reopened and
 * compared cell by cell. Uploads and downloads run against the GatewayBox ECM once Online has
 * connected it. Dispose stops communication, strips the window's Control handlers from Config,
 * disposes the window and deletes the temp file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CanGateway;
using FENNORIO.Calibration;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Designer;
using FENNORIO.Main;
using FENNORIO.Parameters;
using Xunit;
using static FENNORIO.Tests.MainWindowDriver;
using Grid = FENNORIO.FlexGrid.FlexGrid;

namespace FENNORIO.Tests
{
    /// <summary>
    /// The calibration and fault-code jobs of the main window, created as MainApp creates it (with
    /// a startup workspace that does not exist), the sample ECM loaded, and its own methods called
    /// behind the licence check.
    /// </summary>
    [Collection("Config")]
    public class MainWindowCalibrationTests : IDisposable
    {
        /// <summary>
        /// Parameter IDs in the sample ECM file, passed to Config.Instance.GetParameter.
        /// </summary>
        private const long IdleSpeed = 10, SparkMap = 12, SpeedAxis = 13, FuelMode = 14, RevLimiter = 15;
        /// <summary>
        /// The startup path names no file, so the window starts without a workspace.
        /// </summary>
        private readonly MainWindow _window = new MainWindow(Path.Combine(Path.GetTempPath(), "none.tcw"));
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cal");

        public MainWindowCalibrationTests()
        {
            _window.Show();
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
        }

        public void Dispose()
        {
            Call<object>(_window, "StopCommunication");
            // The window's handlers leave the config with it.
            RemoveWindowHandlersFromConfig();
            _window.Dispose();
            File.Delete(_file);
        }

        [Fact]
        public void CalibrationIsSavedReopenedAndComparedCellByCell()
        {
            CalibrationWorkspace workspace = Field<CalibrationWorkspace>(_window, "_calibrationWorkspace");
            Config.Instance.GetParameter(IdleSpeed).Value = 900m;
            Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][0] = 1000m;
            _window.CalibrationDescription = "Warm";
            // The file holds idle 900, speed-axis cell 1000, the spark map as loaded, and the
            // description "Warm".
            Call<object>(_window, "SaveCalibration", _file);

            Config.Instance.GetParameter(IdleSpeed).Value = 700m;
            Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][0] = 800m;
            Config.Instance.GetParameter(SparkMap).ArrayData.Rows[0][0] = 11m;
            _window.CalibrationDescription = string.Empty;
            Assert.True(Call<bool>(_window, "OpenCalibration", _file));

            Assert.Equal(900m, Config.Instance.GetParameter(IdleSpeed).Value);
            Assert.Equal(1000m, Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][0]);
            // 11 was set only after the save, so reopening restores the saved 10.
            Assert.Equal(10m, Config.Instance.GetParameter(SparkMap).ArrayData.Rows[0][0]);
            Assert.Equal("Warm", _window.CalibrationDescription);
            Assert.Equal(_file, _window.CalibrationFileName);

            Config.Instance.GetParameter(SparkMap).ArrayData.Rows[4][3] = 40m;
            // Answer is queued before CompareCalibration because the file dialog blocks until the
            // timer fills it in.
            Answer("Open calibration file", d => FileDialog(d, _file, "Open"));
            _window.CompareCalibration();
            // With IdleSpeed and SparkMap shown, the last calibration control is the spark-map
            // grid.
            workspace.ParamIDs = new[] { IdleSpeed, SparkMap };

            Assert.Equal(_file, _window.CompareFileName);
            Assert.Equal(CalCompareStatus.Same, Config.Instance.GetParameter(IdleSpeed).CompareStatus);
            Assert.Equal(1, Config.Instance.GetParameter(SparkMap).ArrayDifferenceCount);
            Grid grid = Field<Grid>(workspace.GetCalControls().Last(), "DataEditor");
            // Table row 4, column 3 sits at grid cell 6, 4, two rows and one column in. The
            // changed cell is red and its unchanged neighbour green.
            Assert.Equal(Color.Red, grid.GetCellRange(6, 4).StyleNew.ForeColor);
            Assert.Equal(Color.Green, grid.GetCellRange(6, 3).StyleNew.ForeColor);
            TreeView tree = Field<TreeView>(_window, "_calibrationTree");
            // Nodes flattens the tree depth-first, each parent before its children.
            Assert.Equal(new[] { 3, 3, 3, 2, 5, 2, 0 }, Nodes(tree.Nodes).Take(7).Select(n => n.ImageIndex));
        }

        [Fact]
        public void ChosenFaultCodeDatabaseIsKeptInTheWorkspace()
        {
            string database = TestData.Path("FaultCode.sdf");
            Answer("Open", d => FileDialog(d, database, "Open"));
            // The button opens the "Open" dialog answered above, so the database is set before the
            // workspace is written.
            Call<object>(_window, "selectDatabaseButton_Click", null, EventArgs.Empty);
            Call<object>(_window, "WriteWorkspaceToDisk", _file, true);
            // Clearing the database means only the reopened workspace can bring it back.
            Call<object>(_window, "ClearFaultCodeDB");

            Call<object>(_window, "OpenWorkspace", _file);

            Assert.Equal("Data Source = " + database, Field<FaultCodeManager>(_window, "_faultCodesWorkspace").ConnectionString);
        }

        [Fact]
        public void BulkAndPageUploadsReadEveryParameterAfterTheTreeWasBrowsed()
        {
            Online(_window);
            // The bulk download puts the config's values into the ECM, and the uploads below read
            // them back.
            _window.SendCalibration(CalTransferMode.Bulk);
            ECMParameter idle = Config.Instance.GetParameter(IdleSpeed), fuel = Config.Instance.GetParameter(FuelMode), limiter = Config.Instance.GetParameter(RevLimiter);
            TreeView tree = Field<TreeView>(_window, "_calibrationTree");
            // Browsing ends on Options, which is the page the later page upload reads.
            foreach (string item in new[] { "IdleSpeedTarget", "Options", "Tables", "Options" })
                tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == item);

            idle.Value = 900m;
            fuel.Value = 2m;
            limiter.Value = 0m;
            _window.ReceiveCalibration(CalTransferMode.Bulk);
            // The values come from the ECM and overwrite the 900, 2 and 0 set just before.
            WaitFor(() => idle.Value == 800m && fuel.Value == 1m && limiter.Value == 1m);

            // A page upload reads the parameters shown (FuelMode, RevLimiterEnable) only.
            idle.Value = 900m;
            fuel.Value = 2m;
            limiter.Value = 0m;
            _window.ReceiveCalibration(CalTransferMode.Page);
            WaitFor(() => fuel.Value == 1m && limiter.Value == 1m);
            // IdleSpeed is not on the shown page, so it keeps 900.
            Assert.Equal(900m, idle.Value);
        }

        [Fact]
        public void FlagsSharingAByteAreAllWrittenByAnAutoSyncEditAndABulkDownload()
        {
            // An ECM file of my own: a second calibratable flag (0x04, off) beside RevLimiterEnable
            // (0x80, on).
            XmlDocument axm = (XmlDocument)Config.Instance.A2LXml.Clone();
            // A shallow clone of RevLimiterEnable's element keeps its other attributes, so the new
            // flag shares its byte; only ID, name, mask and value change.
            XmlElement flag = (XmlElement)axm.SelectSingleNode("A2L/Parameter[@ID='15']").CloneNode(false);
            flag.SetAttribute("ID", "17");
            flag.SetAttribute("Name", "LaunchControlEnable");
            flag.SetAttribute("BitMask", "0x04");
            flag.SetAttribute("Value", "0");
            axm.DocumentElement.AppendChild(flag);
            Config.Instance.ParseA2L(axm);
            Config.Instance.AutoSync = true;
            Online(_window);
            CalibrationWorkspace workspace = Field<CalibrationWorkspace>(_window, "_calibrationWorkspace");
            workspace.ParamIDs = new long[] { RevLimiter, 17 };

            // With AutoSync on, ticking the new flag writes the byte at once: 0x80 from
            // RevLimiterEnable plus 0x04 gives 0x84.
            Field<CheckBox>(workspace.GetCalControls().Last(), "chkValue").Checked = true;
            Assert.Equal(0x84, EcmByte(0x2051));

            // Zeroing the ECM byte leaves only the bulk download to restore 0x84.
            GatewayBox.Instance.Ecm.Download(0x2051, new byte[1]);
            _window.SendCalibration(CalTransferMode.Bulk);
            WaitFor(() => EcmByte(0x2051) == 0x84);
            Config.Instance.AutoSync = false;
        }

        private static byte EcmByte(uint address)
        {
            byte[] data;
            // Reads one byte from the gateway's ECM at the given address.
            GatewayBox.Instance.Ecm.Upload(address, 1, out data);
            return data[0];
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }
    }
}
