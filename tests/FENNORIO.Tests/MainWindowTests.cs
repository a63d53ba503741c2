/*
 * Builds MainWindow on a temp copy of the sample workspace, or on a path naming no file, and
 * drives it through private handlers by reflection. Its modal dialogs are answered by Answer
 * timers queued before the call that opens them. The tests cover workspace load, save-as and the
 * recent list, ECM file choice, tab keys and panes, and password-gated views. They also cover
 * settings kept in the workspace and going online: the licence refusal, a failed recovery, and a
 * K-line connection with DAQ, slewing and a firmware flash. Each test calls Start first because
 * Dispose uses _window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CanGateway;
using C1.Win.C1Command;
using C1.Win.C1Ribbon;
using FENNORIO.Calibration;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Firmware;
using FENNORIO.Gauges;
using FENNORIO.Main;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using FENNORIO.Security;
using Xunit;
using static FENNORIO.Tests.MainWindowDriver;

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
        /// <summary>
        /// GetTempFileName creates both files; _other is deleted at once so it names a path with
        /// nothing there.
        /// </summary>
        private readonly string _workspace = Path.GetTempFileName(), _other = Path.GetTempFileName();
        private MainWindow _window;

        public MainWindowTests()
        {
            // Each test edits its own copy, never the shared sample file.
            File.Copy(TestData.Path("SampleWorkspace.tcw"), _workspace, true);
            File.Delete(_other);
        }

        public void Dispose()
        {
            // The window's handlers leave the config with it.
            RemoveWindowHandlersFromConfig();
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
            // The dashboard holds a single gauge, for EngineSpeed.
            Assert.Equal(new[] { "EngineSpeed" }, Call<List<ECMParameter>>(_window, "GetDashboardContents").Select(p => p.Name));
            Assert.Equal("Sample dashboard", AllControls(Field<Control>(_window, "_dashboardWorkspace")).OfType<DesignerLabel>().Single().LabelText);
            Assert.Equal(ApplicationTabs.Dashboard, Field<ViewSettings>(_window, "_mainViewSettings").ActiveTab);
            Assert.Equal("FENNORIO - Dashboard - [" + Path.GetFileName(_workspace) + "]", _window.Text);
            // Opening the workspace puts it first in the recent workspace list.
            Assert.Equal(_workspace, RegistryAccess.GetRecentFiles(FileLocations.Workspace)[0]);
        }

        [Fact]
        public void NothingChangedAsksNoSaveAndViewChangesAreSavedSilently()
        {
            Start(Path.Combine(Path.GetTempPath(), "none.tcw"));
            // A fresh window on a missing workspace, and then a new workspace, both count as
            // unchanged.
            Assert.False(Call<bool>(_window, "WorkspaceHasChanged"));
            Call<object>(_window, "NewWorkspace");
            Assert.False(Call<bool>(_window, "WorkspaceHasChanged"));

            Call<object>(_window, "OpenWorkspace", _workspace);
            // A tab change flags nothing unsaved, yet the tab is already written into the last
            // known good config.
            Field<C1Ribbon>(_window, "ribbon").SelectedTab = Field<RibbonTab>(_window, "faultCodesTab");
            Assert.False(Call<bool>(_window, "WorkspaceHasChanged"));
            Assert.Contains("Tab Name=\"FaultCodes\"", Config.Instance.LastKnownGoodConfig.OuterXml);
        }

        [Fact]
        public void WorkspaceIsSavedAsAndReopenedFromTheRecentList()
        {
            Start(_workspace);
            Config.Instance.CanMessageThrottle = 250;
            Assert.True(Call<bool>(_window, "WorkspaceHasChanged"));
            // A write that fails leaves the change unsaved.
            Call<object>(_window, "WriteWorkspaceToDisk", Path.Combine(_other, "none.tcw"), false);
            Assert.True(Call<bool>(_window, "WorkspaceHasChanged"));
            Answer("Save workspace file", d => FileDialog(d, _other, "Save"));
            Call<object>(_window, "saveWorkspaceAsButton_Click", null, EventArgs.Empty);

            RibbonApplicationMenu menu = Field<RibbonApplicationMenu>(_window, "ribbonApplicationMenu");
            // The first two right-pane items are not recent entries; after save-as, _other is
            // newest and _workspace second.
            Assert.Equal(new[] { _other, _workspace }, menu.RightPaneItems.Skip(2).Take(2).Select(i => ((RibbonListItem)i).Items[0].Text));
            // Item 3 is _workspace, with throttle 0. Opening it moves it to the front, so item 3
            // becomes _other, which holds the saved 250.
            Call<object>(_window, "recentWorkspaceButton_Click", menu.RightPaneItems[3], EventArgs.Empty);
            Assert.Equal(0u, Config.Instance.CanMessageThrottle);
            Call<object>(_window, "recentWorkspaceButton_Click", menu.RightPaneItems[3], EventArgs.Empty);
            Assert.Equal(250u, Config.Instance.CanMessageThrottle);
            Assert.Equal(_other, _window.ConfigFileName);

            // A file that is no workspace leaves no file name behind, so a save asks for one.
            File.WriteAllBytes(_workspace, Cryptography.Encrypt(Encoding.UTF8.GetBytes("<Other />")));
            Answer("Loading the Workspace unsuccessful", d => d.Close());
            Call<object>(_window, "OpenWorkspace", _workspace);
            Assert.Equal("", _window.ConfigFileName);
        }

        [Fact]
        public void EcmFileIsLoadedAndPickedFromTheRecentList()
        {
            Start(Path.Combine(Path.GetTempPath(), "none.tcw"));
            // The settings tab is forced visible and enabled so it can host the ECM controls.
            Field<RibbonTab>(_window, "settingsTab").Visible = Field<RibbonTab>(_window, "settingsTab").Enabled = true;
            Field<C1Ribbon>(_window, "ribbon").SelectedTab = Field<RibbonTab>(_window, "settingsTab");
            // Cleared so the asserts see only what the button and the combo box set.
            Config.Instance.AXMFileName = null;
            Answer("Open ECM file", d => FileDialog(d, TestData.Path("SampleECM.axm"), "Open"));
            // The title shows the tab name and the ECM file name without its folder.
            Call<object>(_window, "activeECMMoreButton_Click", null, EventArgs.Empty);
            Assert.Equal("FENNORIO - Settings - [SampleECM.axm]", _window.Text);

            RibbonComboBox box = Field<RibbonComboBox>(_window, "activeECMComboBox");
            // DropDown fills the items; the second one is the sample file chosen above.
            Call<object>(_window, "activeECMComboBox_DropDown", box, EventArgs.Empty);
            box.Text = box.Items[1].Text;
            Config.Instance.AXMFileName = null;
            Call<object>(_window, "activeECMComboBox_ChangeCommitted", box, EventArgs.Empty);
            // The box keeps the full path, while Config stores the file name only.
            Assert.Equal(TestData.Path("SampleECM.axm"), box.Text);
            Assert.Equal("SampleECM.axm", Config.Instance.AXMFileName);
        }

        [Fact]
        public void TabsFollowCtrlDigitsAndPanesTheViewMenu()
        {
            Start(_workspace);
            C1Ribbon ribbon = Field<C1Ribbon>(_window, "ribbon");
            // Ctrl+3 selects logging and Ctrl+5 fault codes. Ctrl+2 and Ctrl+6 leave fault codes
            // selected, and Ctrl+1 returns to the dashboard.
            foreach (var key in new[] { Tuple.Create(Keys.D3, "loggingTab"), Tuple.Create(Keys.D5, "faultCodesTab"),
                Tuple.Create(Keys.D2, "faultCodesTab"), Tuple.Create(Keys.D6, "faultCodesTab"), Tuple.Create(Keys.D1, "dashboardTab") })
            {
                Call<object>(_window, "OnKeyDown", new KeyEventArgs(Keys.Control | key.Item1));
                Assert.Same(Field<RibbonTab>(_window, key.Item2), ribbon.SelectedTab);
            }
            // The view settings follow the tab last selected.
            Assert.Equal(ApplicationTabs.Dashboard, Field<ViewSettings>(_window, "_mainViewSettings").ActiveTab);

            Field<RibbonToggleButton>(_window, "viewMiniDashboardToggleButton").Pressed = false;
            // Unpressing the toggle hides the pane without any click handler being called.
            Assert.False(Field<C1DockingTabPage>(_window, "miniDashboardTabPage").TabVisible);
        }

        [Fact]
        public void SettingsStripChartAndGaugeListOpenOnlyWithTheirPasswords()
        {
            Start(_workspace);
            // Each entry names a toggle, its click handler and the text typed as the accepted
            // password.
            foreach (string[] gate in new[] { new[] { "viewSettingsToggleButton", "viewSettings_Clicked", "SETTINGS_PASSWORD" },
                new[] { "viewStripChartToggleButton", "viewStripChart_Clicked", "STRIP_CHART_PASSWORD" },
                new[] { "viewGuageListToggleButton", "viewGuageListToggleButton_Clicked", "GAUGE_LIST_PASSWORD" } })
            {
                RibbonToggleButton toggle = Field<RibbonToggleButton>(_window, gate[0]);
                foreach (string password in new[] { "wrong", gate[2] })
                {
                    // The timer fills in the password box the handler opens and presses its accept
                    // button.
                    Answer("Enter Password", d => { AllControls(d).OfType<TextBox>().Single().Text = password; d.AcceptButton.PerformClick(); });
                    toggle.Pressed = true;
                    Call<object>(_window, gate[1], toggle, EventArgs.Empty);
                    // A wrong password unpresses the toggle; the right one leaves it pressed.
                    Assert.Equal(password != "wrong", toggle.Pressed);
                }
            }
            Assert.True(Field<RibbonTab>(_window, "settingsTab").Visible && Field<RibbonTab>(_window, "stripChartTab").Visible);
            Assert.True(Field<C1DockingTabPage>(_window, "guageListTabPage").TabVisible);
        }

        [Fact]
        public void SettingsChoicesAreKeptInTheWorkspace()
        {
            Start(_workspace);
            Field<RibbonToggleButton>(_window, "btnEnableDAQ").Pressed = false;
            // Each control is set and then its handler is called, as a click or commit would
            // follow.
            Call<object>(_window, "btnEnableDAQ_Click", null, EventArgs.Empty);
            Field<RibbonToggleButton>(_window, "btnEnableFaultCodes").Pressed = true;
            Call<object>(_window, "btnEnableFaultCodes_Click", null, EventArgs.Empty);
            Field<RibbonEditBox>(_window, "ribbonEditBoxGatewayThrottle").Text = "2500";
            Call<object>(_window, "ribbonEditBoxGatewayThrottle_ChangeCommitted", null, EventArgs.Empty);
            Field<RibbonEditBox>(_window, "userCalKeyEditBox2").Text = "18";
            // Box 2 holds the second key byte, so reopening gives 0, 18, 0, 0.
            Call<object>(_window, "userCalKeyEditBox_ChangeCommitted", null, EventArgs.Empty);
            Call<object>(_window, "slewConnectionAutoDownloadToggleButton_Click", null, EventArgs.Empty);
            Call<object>(_window, "WriteWorkspaceToDisk", _other, true);

            Call<object>(_window, "OpenWorkspace", _workspace);
            // The original workspace still has DAQ on, so the reopen below must bring back the
            // saved choices.
            Assert.True(Config.Instance.EnableDAQ);
            Call<object>(_window, "OpenWorkspace", _other);
            // 2500 was typed, yet the reopened box reads 1000.
            Assert.Equal("1000", Field<RibbonEditBox>(_window, "ribbonEditBoxGatewayThrottle").Text);
            Assert.Equal(new byte[] { 0, 18, 0, 0 }, Config.Instance.CalibrationKeyByUser);
            Assert.Equal(SlewConnectionBehavior.AutoDownload, Config.Instance.OnSlewConnect);
            Assert.False(Config.Instance.EnableDAQ);
            Assert.True(Config.Instance.EnableFaultCodes);
            // With DAQ disabled, the start button stays off.
            Assert.False(Field<RibbonButton>(_window, "startDAQbutton").Enabled);
        }

        [Fact]
        public void GoingOnlineWithTheSampleEcmFileShowsTheLicenceMessageAndStaysOffline()
        {
            Start(_workspace);
            string message = null;
            // msgbox_text is the message box's private field holding its text.
            Answer("ECM Connection Unsuccessful", d => { message = (string)d.GetType().GetField("msgbox_text", Private).GetValue(d); d.Close(); });
            Call<object>(_window, "onlineButton_Click", null, EventArgs.Empty);

            Assert.Contains("not supported", message);
            // The refusal also leaves the status bar offline and the calibration tab disabled.
            Assert.False(_window.OnlineStatus);
            Assert.Equal("Offline", Field<RibbonToggleButton>(_window, "statusBarConnectionOnlineButton").Text);
            Assert.False(Field<RibbonTab>(_window, "calibrationTab").Enabled);
        }

        [Fact]
        public void FailedAutomaticRecoveryShowsOffline()
        {
            Start(_workspace);
            GUICommBridge bridge = Online(_window);
            // Online only sets the window's bridge field, so the recovery handler is hooked up
            // here by hand.
            bridge.AutoRecoveryRequested += message => Call<object>(_window, "guiBridge_AutoRecoveryRequested", message);
            Assert.Equal("Online", Field<RibbonToggleButton>(_window, "statusBarConnectionOnlineButton").Text);
            Assert.Equal("Online", Field<RibbonGroup>(_window, "settingsConnectionGroup").Text);

            // The ECM drops the link, and the gateway refuses to reconnect: this workspace no longer
            // holds its key.
            typeof(Config).GetProperty("GatewaySecurityKey").SetValue(Config.Instance, new byte[4]);
            GatewayBox.Instance.Ecm.Disconnect();
            UploadMessage read = new UploadMessage();
            read.AddParameter(new MessageParameter(0, 0x1000, 2));
            // The read on the dropped link is meant to start the recovery; WaitFor pumps messages
            // until the window goes offline.
            bridge.SendMessage(read);
            WaitFor(() => !_window.OnlineStatus);

            Assert.Equal("Offline", Field<RibbonToggleButton>(_window, "statusBarConnectionOnlineButton").Text);
            Assert.Equal("Offline", Field<RibbonGroup>(_window, "settingsConnectionGroup").Text);
        }

        [Fact]
        public void KLineEcmFileConnectsThroughTheKLineBoxWithDAQAndAFirmwareFlash()
        {
            // Cleared again in finally, so later tests see no hardware version.
            Environment.SetEnvironmentVariable("GATEWAY_HARDWARE_VERSION", "2");
            string firmware = Path.ChangeExtension(_other, ".ptp");
            try
            {
                Start(_workspace);
                XmlDocument axm = ConfigTests.LoadSampleAxm();
                ((XmlElement)axm.SelectSingleNode("A2L/InterfaceInformation")).SetAttribute("CommunicationProtocol", "KW");
                Config.Instance.ParseA2L(axm);
                GUICommBridge bridge = Online(_window);
                // The dashboard and the InitializeDAQ handler are attached by hand, since Online
                // does not do the window's own setup.
                Consumer.RegisterDataConsumer(Field<FENNORIO.Interfaces.IDataConsumer>(_window, "_dashboardWorkspace"));
                bridge.InitializeDAQ += message => Call<object>(_window, "guiBridge_InitializeDAQ", message);
                bridge.StartECMSession();
                GatewayBox.Instance.Ecm.Download(0x1000, new byte[] { 0x1F, 0x40 });
                // 0x1F40 is raw 8000, which reads 2000 rpm on the scale where 4000 reads 1000.
                WaitFor(() => Config.Instance.GetParameter(1).Value == 2000m);

                // A slew from the slew window goes out as a K-line slew and is answered.
                string failed = null;
                Answer("AutoSync Flashing", d => { failed = d.Text; d.Close(); });
                Call<object>(_window, "SlewToolWindow_SendAutoSyncRequest", new LinkEventArgs(Config.Instance.GetParameter(2)));
                // failed stays null only if no "AutoSync Flashing" window opened during the slew.
                Assert.Null(failed);

                // A Motron block (0x3000 bytes at 0xC05000), the firmware a K-line ECM takes.
                File.WriteAllLines(firmware, Enumerable.Range(0, 96).Select(i => CommunicationTests.SRecord("S2", 0xC05000 + (uint)i * 128, Enumerable.Repeat((byte)i, 128).ToArray())));
                _window.FlashFirmware(FirmwareLoader.OpenFirmwareFromFile(firmware));
                byte[] flashed;
                GatewayBox.Instance.Ecm.Upload(0xC05000 + 95 * 128, 4, out flashed);
                // The last record starts at 0xC05000 + 95 × 128, so its first four bytes read 95.
                Assert.Equal(new byte[] { 95, 95, 95, 95 }, flashed);
            }
            finally
            {
                // Communication stops before the variable is cleared and the firmware file
                // deleted.
                Call<object>(_window, "StopCommunication");
                Environment.SetEnvironmentVariable("GATEWAY_HARDWARE_VERSION", null);
                File.Delete(firmware);
            }
        }

        private void Start(string workspace)
        {
            _window = new MainWindow(workspace);
            _window.Show();
            // Lets the window finish the work it queued on being shown before the test goes on.
            Application.DoEvents();
        }
    }
}
