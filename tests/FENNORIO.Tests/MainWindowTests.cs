using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1Ribbon;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Gauges;
using FENNORIO.Main;
using FENNORIO.Parameters;
using Xunit;

namespace FENNORIO.Tests
{
    /// <summary>
    /// The main window made as MainApp makes it, with a copy of the sample workspace (made by the
    /// program from the sample ECM file, with a gauge and a label on its dashboard), shown as
    /// Application.Run shows it, and driven through its own handlers.
    /// </summary>
    [Collection("Config")]
    public class MainWindowTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly string _workspace = Path.GetTempFileName(), _other = Path.GetTempFileName();
        private MainWindow _window;

        public MainWindowTests()
        {
            File.Copy(TestData.Path("SampleWorkspace.tcw"), _workspace, true);
            File.Delete(_other);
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
            File.Delete(_workspace);
            File.Delete(_other);
        }

        [Fact]
        public void SampleWorkspaceGivenAtTheStartIsLoaded()
        {
            Start(_workspace);

            Assert.Equal("SampleECM.axm", Config.Instance.AXMFileName);
            Assert.Equal(0u, Config.Instance.CanMessageThrottle);
            Assert.Equal(new[] { "EngineSpeed" }, Call<List<ECMParameter>>("GetDashboardContents").Select(p => p.Name));
            Assert.Equal("Sample dashboard", Controls(Field<Control>("_dashboardWorkspace")).OfType<DesignerLabel>().Single().LabelText);
            Assert.Equal(ApplicationTabs.Dashboard, Field<ViewSettings>("_mainViewSettings").ActiveTab);
            Assert.Equal("FENNORIO - Dashboard - [" + Path.GetFileName(_workspace) + "]", _window.Text);
            Assert.Equal(_workspace, RegistryAccess.GetRecentFiles(FileLocations.Workspace)[0]);
        }

        [Fact]
        public void NothingChangedAsksNoSaveAndViewChangesAreSavedSilently()
        {
            Start(Path.Combine(Path.GetTempPath(), "none.tcw"));
            Assert.False(Call<bool>("WorkspaceHasChanged"));
            Call<object>("NewWorkspace");
            Assert.False(Call<bool>("WorkspaceHasChanged"));

            Call<object>("OpenWorkspace", _workspace);
            Field<C1Ribbon>("ribbon").SelectedTab = Field<RibbonTab>("faultCodesTab");
            Assert.False(Call<bool>("WorkspaceHasChanged"));
            Assert.Contains("Tab Name=\"FaultCodes\"", Config.Instance.LastKnownGoodConfig.OuterXml);
        }

        [Fact]
        public void WorkspaceIsSavedAsAndReopenedFromTheRecentList()
        {
            Start(_workspace);
            Config.Instance.CanMessageThrottle = 250;
            Assert.True(Call<bool>("WorkspaceHasChanged"));
            Answer("Save workspace file", d => FileDialog(d, _other, "Save"));
            Call<object>("saveWorkspaceAsButton_Click", null, EventArgs.Empty);

            RibbonApplicationMenu menu = Field<RibbonApplicationMenu>("ribbonApplicationMenu");
            Assert.Equal(new[] { _other, _workspace }, menu.RightPaneItems.Skip(2).Take(2).Select(i => ((RibbonListItem)i).Items[0].Text));
            Call<object>("recentWorkspaceButton_Click", menu.RightPaneItems[3], EventArgs.Empty);
            Assert.Equal(0u, Config.Instance.CanMessageThrottle);
            Call<object>("recentWorkspaceButton_Click", menu.RightPaneItems[3], EventArgs.Empty);
            Assert.Equal(250u, Config.Instance.CanMessageThrottle);
            Assert.Equal(_other, _window.ConfigFileName);
        }

        [Fact]
        public void EcmFileIsLoadedAndPickedFromTheRecentList()
        {
            Start(Path.Combine(Path.GetTempPath(), "none.tcw"));
            Field<RibbonTab>("settingsTab").Visible = Field<RibbonTab>("settingsTab").Enabled = true;
            Field<C1Ribbon>("ribbon").SelectedTab = Field<RibbonTab>("settingsTab");
            Config.Instance.AXMFileName = null;
            Answer("Open ECM file", d => FileDialog(d, TestData.Path("SampleECM.axm"), "Open"));
            Call<object>("activeECMMoreButton_Click", null, EventArgs.Empty);
            Assert.Equal("FENNORIO - Settings - [SampleECM.axm]", _window.Text);

            RibbonComboBox box = Field<RibbonComboBox>("activeECMComboBox");
            Call<object>("activeECMComboBox_DropDown", box, EventArgs.Empty);
            box.Text = box.Items[1].Text;
            Config.Instance.AXMFileName = null;
            Call<object>("activeECMComboBox_ChangeCommitted", box, EventArgs.Empty);
            Assert.Equal(TestData.Path("SampleECM.axm"), box.Text);
            Assert.Equal("SampleECM.axm", Config.Instance.AXMFileName);
        }

        [Fact]
        public void TabsFollowCtrlDigitsAndPanesTheViewMenu()
        {
            Start(_workspace);
            C1Ribbon ribbon = Field<C1Ribbon>("ribbon");
            foreach (var key in new[] { Tuple.Create(Keys.D3, "loggingTab"), Tuple.Create(Keys.D5, "faultCodesTab"),
                Tuple.Create(Keys.D2, "faultCodesTab"), Tuple.Create(Keys.D6, "faultCodesTab"), Tuple.Create(Keys.D1, "dashboardTab") })
            {
                Call<object>("OnKeyDown", new KeyEventArgs(Keys.Control | key.Item1));
                Assert.Same(Field<RibbonTab>(key.Item2), ribbon.SelectedTab);
            }
            Assert.Equal(ApplicationTabs.Dashboard, Field<ViewSettings>("_mainViewSettings").ActiveTab);

            Field<RibbonToggleButton>("viewMiniDashboardToggleButton").Pressed = false;
            Assert.False(Field<C1DockingTabPage>("miniDashboardTabPage").TabVisible);
        }

        [Fact]
        public void SettingsStripChartAndGaugeListOpenOnlyWithTheirPasswords()
        {
            Start(_workspace);
            foreach (string[] gate in new[] { new[] { "viewSettingsToggleButton", "viewSettings_Clicked", "SETTINGS_PASSWORD" },
                new[] { "viewStripChartToggleButton", "viewStripChart_Clicked", "STRIP_CHART_PASSWORD" },
                new[] { "viewGuageListToggleButton", "viewGuageListToggleButton_Clicked", "GAUGE_LIST_PASSWORD" } })
            {
                RibbonToggleButton toggle = Field<RibbonToggleButton>(gate[0]);
                foreach (string password in new[] { "wrong", gate[2] })
                {
                    Answer("Enter Password", d => { Controls(d).OfType<TextBox>().Single().Text = password; d.AcceptButton.PerformClick(); });
                    toggle.Pressed = true;
                    Call<object>(gate[1], toggle, EventArgs.Empty);
                    Assert.Equal(password != "wrong", toggle.Pressed);
                }
            }
            Assert.True(Field<RibbonTab>("settingsTab").Visible && Field<RibbonTab>("stripChartTab").Visible);
            Assert.True(Field<C1DockingTabPage>("guageListTabPage").TabVisible);
        }

        [Fact]
        public void SettingsChoicesAreKeptInTheWorkspace()
        {
            Start(_workspace);
            Field<RibbonToggleButton>("btnEnableDAQ").Pressed = false;
            Call<object>("btnEnableDAQ_Click", null, EventArgs.Empty);
            Field<RibbonToggleButton>("btnEnableFaultCodes").Pressed = true;
            Call<object>("btnEnableFaultCodes_Click", null, EventArgs.Empty);
            Field<RibbonEditBox>("ribbonEditBoxGatewayThrottle").Text = "2500";
            Call<object>("ribbonEditBoxGatewayThrottle_ChangeCommitted", null, EventArgs.Empty);
            Field<RibbonEditBox>("userCalKeyEditBox2").Text = "18";
            Call<object>("userCalKeyEditBox_ChangeCommitted", null, EventArgs.Empty);
            Call<object>("slewConnectionAutoDownloadToggleButton_Click", null, EventArgs.Empty);
            Call<object>("WriteWorkspaceToDisk", _other, true);

            Call<object>("OpenWorkspace", _workspace);
            Assert.True(Config.Instance.EnableDAQ);
            Call<object>("OpenWorkspace", _other);
            Assert.Equal("1000", Field<RibbonEditBox>("ribbonEditBoxGatewayThrottle").Text);
            Assert.Equal(new byte[] { 0, 18, 0, 0 }, Config.Instance.CalibrationKeyByUser);
            Assert.Equal(SlewConnectionBehavior.AutoDownload, Config.Instance.OnSlewConnect);
            Assert.False(Config.Instance.EnableDAQ);
            Assert.True(Config.Instance.EnableFaultCodes);
            Assert.False(Field<RibbonButton>("startDAQbutton").Enabled);
        }

        [Fact]
        public void GoingOnlineWithTheSampleEcmFileShowsTheLicenceMessageAndStaysOffline()
        {
            Start(_workspace);
            string message = null;
            Answer("ECM Connection Unsuccessful", d => { message = (string)d.GetType().GetField("msgbox_text", Private).GetValue(d); d.Close(); });
            Call<object>("onlineButton_Click", null, EventArgs.Empty);

            Assert.Contains("not supported", message);
            Assert.False(_window.OnlineStatus);
            Assert.Equal("Offline", Field<RibbonToggleButton>("statusBarConnectionOnlineButton").Text);
            Assert.False(Field<RibbonTab>("calibrationTab").Enabled);
        }

        private void Start(string workspace)
        {
            _window = new MainWindow(workspace);
            _window.Show();
            Application.DoEvents();
        }

        private T Call<T>(string method, params object[] args)
        {
            return (T)typeof(MainWindow).GetMethods(Private).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(_window, args);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainWindow).GetField(name, Private).GetValue(_window);
        }

        /// <summary>Answers the next window of this title as a user would.</summary>
        private static void Answer(string title, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
                if (dialog != null)
                {
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        private static void FileDialog(Form dialog, string file, string button)
        {
            Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Controls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
