using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENNORIO.Calibration;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Designer;
using FENNORIO.Main;
using Xunit;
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
        private const long IdleSpeed = 10, SparkMap = 12, SpeedAxis = 13;
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly MainWindow _window = new MainWindow(Path.Combine(Path.GetTempPath(), "none.tcw"));
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cal");

        public MainWindowCalibrationTests()
        {
            _window.Show();
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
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
            Call("SaveCalibration", _file);

            Config.Instance.GetParameter(IdleSpeed).Value = 700m;
            Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][0] = 800m;
            Config.Instance.GetParameter(SparkMap).ArrayData.Rows[0][0] = 11m;
            _window.CalibrationDescription = string.Empty;
            Assert.True((bool)Call("OpenCalibration", _file));

            Assert.Equal(900m, Config.Instance.GetParameter(IdleSpeed).Value);
            Assert.Equal(1000m, Config.Instance.GetParameter(SpeedAxis).ArrayData.Rows[0][0]);
            Assert.Equal(10m, Config.Instance.GetParameter(SparkMap).ArrayData.Rows[0][0]);
            Assert.Equal("Warm", _window.CalibrationDescription);
            Assert.Equal(_file, _window.CalibrationFileName);

            Config.Instance.GetParameter(SparkMap).ArrayData.Rows[4][3] = 40m;
            AnswerFileDialog("Open calibration file", _file);
            _window.CompareCalibration();
            workspace.ParamIDs = new[] { IdleSpeed, SparkMap };

            Assert.Equal(_file, _window.CompareFileName);
            Assert.Equal(CalCompareStatus.Same, Config.Instance.GetParameter(IdleSpeed).CompareStatus);
            Assert.Equal(1, Config.Instance.GetParameter(SparkMap).ArrayDifferenceCount);
            Grid grid = Field<Grid>(workspace.GetCalControls().Last(), "DataEditor");
            Assert.Equal(Color.Red, grid.GetCellRange(6, 4).StyleNew.ForeColor);
            Assert.Equal(Color.Green, grid.GetCellRange(6, 3).StyleNew.ForeColor);
            TreeView tree = Field<TreeView>(_window, "_calibrationTree");
            Assert.Equal(new[] { 3, 3, 3, 2, 5, 2, 0 }, Nodes(tree.Nodes).Take(7).Select(n => n.ImageIndex));
        }

        [Fact]
        public void ChosenFaultCodeDatabaseIsKeptInTheWorkspace()
        {
            string database = TestData.Path("FaultCode.sdf");
            AnswerFileDialog("Open", database);
            Call("selectDatabaseButton_Click", null, EventArgs.Empty);
            Call("WriteWorkspaceToDisk", _file, true);
            Call("ClearFaultCodeDB");

            Call("OpenWorkspace", _file);

            Assert.Equal("Data Source = " + database, Field<FaultCodeManager>(_window, "_faultCodesWorkspace").ConnectionString);
        }

        private object Call(string method, params object[] args)
        {
            return typeof(MainWindow).GetMethods(Private).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(_window, args);
        }

        /// <summary>Answers the next file dialog of this title with the file, as a user types it and clicks Open.</summary>
        private static void AnswerFileDialog(string title, string file)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
                if (dialog == null)
                    return;
                timer.Dispose();
                List<Control> controls = Controls(dialog).ToList();
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            timer.Start();
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }
    }
}
