/*
 * Drives the dashboard designer on the test thread. It covers adding an EngineSpeed gauge through
 * its modal property sheet, saving and loading dashboard XML, and needles following DAQ data
 * delivered through GUICommBridge. It also covers the update interval, rubber-band selection with
 * simulated mouse events, and tab names that need XML escaping. Dashboards are built in design
 * mode, serialized, and loaded into a new designer in normal mode. Registered consumers are
 * static, so Dispose clears them after each test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Designer;
using FENNORIO.Gauges;
using FENNORIO.Messages;
using FENNORIO.PropertySheets;
using Xunit;

namespace FENNORIO.Tests
{
    /// <summary>
    /// The dashboard designer as MainWindow hosts it, with the sample ECM file loaded.
    /// </summary>
    [Collection("Config")]
    public class DesignerTests : IDisposable
    {
        public DesignerTests()
        {
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
        }

        public void Dispose()
        {
            Consumer.ClearDataConsumers();
        }

        /// <summary>A designer wired as InitializeDashboard wires it, loaded from dashboard XML when given.</summary>
        private static Designer.Designer NewDesigner(ApplicationModes mode, string dashboard = null)
        {
            Designer.Designer designer = new Designer.Designer(mode, DesignerTypes.Dashboard);
            designer.tabSwitched += delegate(bool newTab) { };
            // The dashboard XML is wrapped in a Workspace element, the form Deserialize reads.
            if (dashboard != null)
                designer.Deserialize(Workspace(dashboard));
            return designer;
        }

        private static XmlDocument Workspace(string dashboard)
        {
            XmlDocument workspace = new XmlDocument();
            workspace.LoadXml("<Workspace>" + dashboard + "</Workspace>");
            return workspace;
        }

        private static string Label(int x, int y)
        {
            // A 40 by 20 label at the given location; the tests place labels and check selection
            // by these coordinates.
            return string.Format("<Label LabelForeColor=\"-16777216\" LabelFontFamily=\"DejaVu Sans\" LabelFontSize=\"10\" LabelFontStyle=\"0\" LabelText=\"L\" LocationX=\"{0}\" LocationY=\"{1}\" Height=\"20\" Width=\"40\" />", x, y);
        }

        private static TabControl Tabs(Designer.Designer designer)
        {
            // The designer's first control is its TabControl.
            return (TabControl)designer.Controls[0];
        }

        /// <summary>Delivers raw EngineSpeed bytes as DAQManager parses them, through the bridge.</summary>
        private static void DeliverEngineSpeed(params byte[] raw)
        {
            // Parameter 1 at address 0x1000, read high byte first with a factor of 0.25, as the
            // assertions show: 0x1F40 is 8000 raw and gives 2000, and 0x2EE0 is 12000 raw and
            // gives 3000.
            DAQData message = new DAQData();
            message.AddParameter(new MessageParameter(1, raw, 0x1000));
            GUICommBridge.UpdateData(message);
        }

        private static double Needle(Designer.Designer designer)
        {
            Gauge gauge = Tabs(designer).SelectedTab.Controls.OfType<Gauge>().Single();
            // The pointer value of the only gauge on the selected tab.
            return gauge.CircularGauges[0].Pointers[0].Value;
        }

        /// <summary>A dashboard in design mode given an EngineSpeed (ID 1) gauge through its property sheet.</summary>
        private static Designer.Designer DashboardWithEngineSpeedGauge()
        {
            Designer.Designer designer = NewDesigner(ApplicationModes.Design);
            // The sheet opens modal; OK builds the gauge.
            System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 50 };
            // A WinForms timer ticks on the test thread, which keeps handling messages while the
            // sheet is shown modally; it polls every 50 ms until the sheet is visible.
            ok.Tick += delegate
            {
                GaugeProperties sheet = Application.OpenForms.OfType<GaugeProperties>().FirstOrDefault();
                if (sheet != null && sheet.Visible)
                {
                    // Stopped first so that no later tick touches the sheet again.
                    ok.Stop();
                    sheet.ECMParameterID = 1;
                    ((Button)sheet.AcceptButton).PerformClick();
                }
            };
            ok.Start();
            // Returns once OK has closed the sheet.
            designer.NewGauge();
            return designer;
        }

        [Fact]
        public void GaugeAddedWithItsPropertySheetIsSavedLoadedAndFollowsDAQData()
        {
            Designer.Designer loaded = NewDesigner(ApplicationModes.Normal, DashboardWithEngineSpeedGauge().Serialize().OuterXml);
            Assert.Equal(new long[] { 1 }, loaded.GetParameterList().Select(p => p.ParameterID));

            // The bridge delivers on its own thread; the needle is set on the designer's thread.
            IntPtr handle = loaded.Handle; // shown, as MainWindow shows it
            // Reading Handle creates the window handle, which the designer needs to pass an update
            // from another thread to its own.
            Consumer.RegisterDataConsumer(loaded);
            Thread bridge = new Thread(() => DeliverEngineSpeed(0x1F, 0x40));
            bridge.Start();
            bridge.Join();
            // After Join the update is only queued for the designer's thread, so the needle stays
            // 0 until DoEvents runs it.
            Assert.Equal(0d, Needle(loaded));
            Application.DoEvents();
            Assert.Equal(2000d, Needle(loaded));
        }

        /// <summary>
        /// With MaxUpdateRate 60000, a second delivery right after the first sets the parameter to
        /// 3000, but the needle keeps the first value, 2000.
        /// </summary>
        [Fact]
        public void UpdateIntervalIsSavedAndHoldsBackFasterUpdates()
        {
            Designer.Designer designer = DashboardWithEngineSpeedGauge();
            designer.MaxUpdateRate = 60000;
            Designer.Designer loaded = NewDesigner(ApplicationModes.Normal, designer.Serialize().OuterXml);
            Assert.Equal(60000d, loaded.MaxUpdateRate);

            Consumer.RegisterDataConsumer(loaded);
            // Delivered on the test thread itself, with no separate bridge thread.
            DeliverEngineSpeed(0x1F, 0x40);
            DeliverEngineSpeed(0x2E, 0xE0);
            Assert.Equal(3000m, Config.Instance.ECMParamCollection[1].Value);
            Assert.Equal(2000d, Needle(loaded));
        }

        [Fact]
        public void RubberBandDraggedOnATabSelectsTheObjectsItCrosses()
        {
            // Labels at (20,20), (100,100) and (300,300), each 40 by 20.
            Designer.Designer designer = NewDesigner(ApplicationModes.Design,
                "<Dashboard><MaxUpdateRate>0</MaxUpdateRate><TabPage>Main</TabPage>" +
                Label(20, 20) + Label(100, 100) + Label(300, 300) + "</Dashboard>");
            using (Form window = new Form())
            {
                // The band shows only on a visible designer.
                window.Controls.Add(designer);
                window.Show();
                TabPage page = Tabs(designer).SelectedTab;
                // The band runs from (10,10) to (120,110). It covers the first label and crosses
                // the second, which reaches (140,120), but misses the third, so two labels are
                // selected.
                Mouse(page, "OnMouseDown", 10, 10);
                Mouse(page, "OnMouseMove", 120, 110);
                Mouse(page, "OnMouseUp", 120, 110);

                Assert.Equal(2, designer.SelectedControlCount);
                Assert.False(page.Controls.OfType<DesignerLabel>().Single(l => l.Left == 300).IsSelected);

                // Clicking objects again subscribes the designer to the shared collection once.
                foreach (DesignerLabel label in page.Controls.OfType<DesignerLabel>())
                    label.OnSelectDesignerObject(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                // CopyEnabled is a private event field of the shared selection collection; after
                // three clicks the designer must appear in its invocation list exactly once.
                Delegate copyEnabled = (Delegate)typeof(SelectedDesignerObjectCollection).GetField("CopyEnabled", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Config.Instance.SelectedDesignerObjects);
                Assert.Single(copyEnabled.GetInvocationList(), h => h.Target == designer);
            }
        }

        /// <summary>
        /// The OnMouse methods are protected on Control, so they are reached through reflection,
        /// always with the left button.
        /// </summary>
        private static void Mouse(Control control, string method, int x, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void RenamedFirstTabReloadsWithoutAnExtraMainTab()
        {
            // The first tab is scrolled past its label; the second is not scrolled.
            Designer.Designer designer = NewDesigner(ApplicationModes.Design,
                "<Dashboard><MaxUpdateRate>0</MaxUpdateRate><TabPage>Main</TabPage>" + Label(-50, -30) +
                "<TabPage>Fuel</TabPage>" + Label(10, 10) + "</Dashboard>");
            // The name holds <, > and &, so it must be escaped in the saved XML and read back
            // unchanged. The loaded designer must show only the two named tabs and the trailing +
            // tab.
            Tabs(designer).TabPages[0].Text = "Engine <1> & 2";
            Designer.Designer loaded = NewDesigner(ApplicationModes.Normal, designer.Serialize().OuterXml);
            Assert.Equal(new[] { "Engine <1> & 2", "Fuel", "+" }, Tabs(loaded).TabPages.Cast<TabPage>().Select(t => t.Text));
            // The label stored at (-50,-30) on the first tab comes back at (0,0).
            Assert.Equal(new[] { new System.Drawing.Point(0, 0), new System.Drawing.Point(10, 10) },
                Tabs(loaded).TabPages.Cast<TabPage>().SelectMany(t => t.Controls.OfType<DesignerLabel>()).Select(l => l.Location));
        }
    }
}
