/*
 * Declares the state and controls of the main ribbon window and wires up its strip chart
 * workspace. The fields fall into designer workspaces, communication state, and ribbon, docking,
 * dialog and timer controls; only the strip chart region has behaviour in this part of the class.
 * InitializeStripChart creates a hidden StripChartWorkspace inside the shared content docking page
 * and subscribes the selected-index box, and UpdateStripChartRibbonControls shows the workspace
 * only on the StripChart tab. The add, delete and edit handlers change the chart set and then
 * re-sync that box's range and value from getMaxStripCharts; add and edit also call
 * Workspace_tabSwitched(true) when no log is recording. A change of the box selects that chart in
 * the workspace and copies its window size, interval and Y limits back into the ribbon, and
 * InitializeStripChart must run first because every handler skips its workspace calls while the
 * field is null.
 */
using System;
using System.Windows.Forms;
using FENNORIO.Charting;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Designer;
using FENNORIO.Logging;
using datalogging = FENNORIO.Logging;
using C1.Win.C1Ribbon;
using C1.Win.C1Command;
using DashboardControl = FENNORIO.Designer.Designer;
using StripChartWorkspace = FENNORIO.StripChart.StripChartWorkspace;

namespace FENNORIO.Main
{
    public partial class MainWindow : C1.Win.C1Ribbon.C1RibbonForm
    {
        #region Private Member Variables

        #region Designer

        /// <summary>
        /// Stays null until InitializeStripChart runs, which is why every strip chart handler below
        /// checks it before calling into the workspace.
        /// </summary>
        private StripChartWorkspace _stripChartWorkspace = null;
        private FENNORIO.TestConfigurator.TestConfiguratorWorkspace _testConfiguratorWorkspace;
        private CalibrationWorkspace _calibrationWorkspace;
        private SlewWorkspace _slewToolWindow;
        private TreeView _calibrationTree;
        private bool _autoSyncState;
        private TreeViewSearch _calibrationSearch;
        private FaultCodeManager _faultCodesWorkspace;
        private ChartWorkspace _chartingWorkspace;
        private ChartParameters _chartingParameters;
        private string _chartingFileName;
        private bool _isLoadingChartSettings;        
        private ViewSettings _mainViewSettings;
        /// <summary>
        /// The datalogging alias names the same FENNORIO.Logging namespace that is also imported
        /// directly, so this is the logging namespace's LoggingWorkspace.
        /// </summary>
        private datalogging.LoggingWorkspace _loggingWorkspace;
        private string _loggingFileName;
        private bool _logButtonUpdateInProgress;
        /// <summary>
        /// Both this field and _miniDashToolWindow are FENNORIO.Designer.Designer instances through
        /// the DashboardControl alias, so the full dashboard and the mini-dashboard tool window
        /// share one control type.
        /// </summary>
        private DashboardControl _dashboardWorkspace;
        private DashboardControl _miniDashToolWindow;
        private GuageList _guageList;
        private ParametersTable _parametersTable;
        private bool _isDesignerModeChanging;

        #endregion

        #region Communications

        private FENNORIO.Communications.GUICommBridge _guiBridge;
        private bool _onlineStatus;
        private bool _autoRecoveryInProgress;
        private DateTime _connectionOriginationTime;
        private System.Windows.Forms.Timer onlineEnableTimer;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private C1Ribbon ribbon;
        private RibbonApplicationMenu ribbonApplicationMenu;
        private RibbonConfigToolBar ribbonConfigToolBar;
        private RibbonQat ribbonQAT;
        private RibbonComboBox activeECMComboBox;
        private RibbonGroup designRibbonGroup;
        private RibbonTab calibrationTab;
        private RibbonGroup calibrationWorkspaceGroup;
        private RibbonButton openCalibrationButton;
        private RibbonButton saveCalibrationButton;
        private RibbonButton saveAsCalibrationButton;
        private RibbonGroup downloadGroup;
        private RibbonButton bulkDownloadButton;
        private RibbonButton pageDownloadButton;
        private RibbonButton cellsDownloadButton;
        private RibbonGroup uploadGroup;
        private RibbonButton bulkUploadButton;
        private RibbonButton pageUploadButton;
        private RibbonGroup compareCalibrationGroup;
        private RibbonGroup calibrationActionsGroup;
        private RibbonButton undoCalButton;
        private RibbonSeparator ribbonSeparator7;
        private RibbonGroup calibrationOptionsGroup;
        private RibbonToggleButton autoSyncToggleButton;
        private RibbonButton panicButton;
        private RibbonTab loggingTab;
        private RibbonGroup loggingWorkspaceGroup;
        private RibbonButton openLogSettingsButton;
        private RibbonButton saveLogSettingsButton;
        private RibbonButton saveAsLogSettingsButton;
        private RibbonGroup logActionsGroup;
        private RibbonToggleButton logRecordToggleButton;
        private RibbonTab chartingTab;
        private RibbonGroup chartingWorkspaceGroup;
        private RibbonButton openChartSettingsButton;
        private RibbonButton saveChartSettingsButton;
        private RibbonButton saveAsChartSettingsButton;
        private RibbonGroup chartingViewGroup;
        private RibbonToggleGroup chartingViewToggleGroup;
        private RibbonToggleButton chartingViewSingleToggleButton;
        private RibbonToggleButton chartingViewOverplotToggleButton;
        private RibbonToggleButton chartingViewArrangeAllToggleButton;
        private RibbonTab faultCodesTab;
        private RibbonGroup faultCodeModeGroup;
        private RibbonToggleGroup faultCodeModeToggleGroup;
        private RibbonToggleButton faultCodeModeCurrentToggleButton;
        private RibbonToggleButton faultCodeModeHistoricalToggleButton;
        private RibbonGroup faultCodeActionsGroup;
        private RibbonButton faultCodesClearButton;
        private RibbonTab settingsTab;
        private RibbonGroup settingsECMGroup;
        private C1StatusBar statusBar;
        private RibbonSeparator statusBarSeparator1;
        private RibbonLabel statusBarConnectionTimeLabel;
        private RibbonSeparator statusBarSeparator2;
        private RibbonButton statusBarMessage;
        private RibbonProgressBar statusBarProgressBar;
        private RibbonToggleButton autoSyncStatusBarToggleButton;
        private RibbonButton exitButton;
        private RibbonSeparator ribbonSeparator3;
        private RibbonSeparator statusBarSeparator3;
        private RibbonButton ribbonButton47;
        private RibbonButton ribbonButton38;
        private RibbonButton ribbonButton37;
        private RibbonButton ribbonButton36;
        private SaveFileDialog saveWorkspaceFileDialog;
        private OpenFileDialog openWorkspaceFileDialog;
        private System.Windows.Forms.Timer loggingTimer;
        private System.Windows.Forms.Timer connectionTimer;
        private RibbonButton statusBarCancelButton;
        private RibbonToggleButton logStartTriggersToggleButton;
        private RibbonGroup faultCodeStatusGroup;
        private RibbonLabel faultCodeStatusLabel;
        private RibbonGroup chartingLogFileGroup;
        private RibbonGroup chartingActionsGroup;
        private RibbonComboBox chartingLogFileComboBox;
        private OpenFileDialog openLogFileDialog;
        private RibbonButton chartingExportToCSVButton;
        private RibbonGroup chartingHelpGroup;
        private RibbonButton chartingZoomInButton;
        private RibbonButton chartingZoomOutButton;
        private RibbonButton chartingShortcutHelpButton;
        private RibbonSeparator chartingSeparator1;
        private RibbonComboBox chartingXAxisComboBox;
        private RibbonButton chartingLogFileMoreButton;
        private C1CommandDock toolWindowCommandDock;
        private C1DockingTab toolWindowDockingTab;
        private C1DockingTabPage chartParametersTabPage;
        private C1DockingTabPage miniDashboardTabPage;
        private C1DockingTabPage slewTabPage;
        private C1DockingTabPage parametersTableTabPage;
        private C1DockingTab contentDockingTab;
        /// <summary>
        /// The page that hosts workspace controls; InitializeStripChart adds the strip chart
        /// workspace here with Fill docking.
        /// </summary>
        private C1DockingTabPage contentDockingTabPage;
        private RibbonGroup logSelectedParametersGroup;
        private RibbonButton logSetToDashboardContentsButton;
        private RibbonButton logClearAllParametersButton;
        private OpenFileDialog openECMFileDialog;
        private C1CommandDock calibrationTreeCommandDock;
        private C1DockingTab calibrationTreeDockingTab;
        private C1DockingTabPage calibrationTreeDockingTabPage;
        private OpenFileDialog openCalibrationDialog;
        private SaveFileDialog saveCalibrationDialog;
        private RibbonToggleButton compareToCalToggleButton;
        private ImageList calibrationTreeImageList;
        private RibbonMenu visualStyleMenu;
        private RibbonToggleGroup visualStyleToggleGroup;
        private RibbonToggleButton visualStyleBlueToggleButton;
        private RibbonToggleButton visualStyleBlackToggleButton;
        private RibbonToggleButton visualStyleSilverToggleButton;
        private RibbonButton newWorkspaceButton;
        private RibbonButton openWorkspaceButton;
        private RibbonButton saveWorkspaceButton;
        private RibbonButton saveWorkspaceAsButton;
        private RibbonSeparator ribbonMenuSeparator1;
        private RibbonMenu viewMenu;
        private RibbonSeparator ribbonMenuSeparator2;
        private RibbonToggleButton viewCalibrationTreeToggleButton;
        private RibbonToggleButton viewGuageListToggleButton;
        private RibbonToggleButton viewChartParametersToggleButton;
        private RibbonToggleButton viewMiniDashboardToggleButton;
        private RibbonToggleButton viewParametersTableToggleButton;
        private RibbonToggleButton viewSlewToggleButton;
        private RibbonButton applyCalFormulaButton;
        private RibbonGroup settingsCalibrationKeyGroup;
        private RibbonEditBox userCalKeyEditBox1;
        private RibbonEditBox userCalKeyEditBox2;
        private RibbonEditBox userCalKeyEditBox3;
        private RibbonEditBox userCalKeyEditBox4;
        private RibbonSeparator ecmCalKeySeparator1;
        private RibbonSeparator ecmCalKeySeparator2;
        private RibbonSeparator ecmCalKeySeparator3;
        private RibbonSeparator ecmCalKeySeparator4;
        private RibbonButton clearUserCalKeyButton;
        private RibbonButton activeECMMoreButton;
        private RibbonComboBox calFormulaComboBox;
        private RibbonSeparator calWorkspaceSeparator;
        private RibbonToggleButton designModeStatusBarToggleButton;
        private RibbonSeparator statusBarSeparator4;
        private RibbonGroup settingsActionsGroup;
        private RibbonButton expressDownloadCalibrationButton;
        private RibbonMultiLineEditBox calDescriptionEditBox;
        private RibbonLabel calDescriptionLabel;
        private RibbonButton logSetToMiniDashboardContentsButton;
        private RibbonButton logSetToParametersTableContentsButton;
        private RibbonButton aboutButton;
        private RibbonGroup settingsSlewGroup;
        private RibbonToggleGroup slewConnectionToggleGroup;
        private RibbonToggleButton slewConnectionAutoUploadToggleButton;
        private RibbonToggleButton slewConnectionAutoDownloadToggleButton;
        private RibbonLabel slewConnectionLabel;
        private RibbonButton calFlashButton;
        private RibbonSeparator ribbonSeparator1;
        private RibbonButton flashFirmwareButton;
        private RibbonSeparator ribbonSeparator2;
        private RibbonGroup designRibbonGroup1;
        private RibbonToggleButton designModeToggleButton;
        private RibbonSeparator designRibbonSeparator11;
        private RibbonButton newLabelButton;
        private RibbonButton newGaugeButton;
        private RibbonGroup organizeRibbonGroup;
        private RibbonButton leftAlignButton1;
        private RibbonButton centerAlignButton1;
        private RibbonButton rightAlignButton1;
        private RibbonButton topAlignButton1;
        private RibbonButton middleAlignButton1;
        private RibbonButton bottomAlignButton1;
        private RibbonSeparator organizeRibbonSeparator11;
        private RibbonButton expandToTallestButton1;
        private RibbonButton expandToWidestButton1;
        private RibbonSeparator organizeRibbonSeparator21;
        private RibbonButton shrinkToShortestButton1;
        private RibbonButton shrinkToNarrowestButton1;
        private RibbonSplitButton ribbonSplitButtonGaugeUpdateInterval;
        private RibbonButton ribbonButtonGaugeUpdate1;
        private RibbonButton ribbonButtonGaugeUpdate2;
        private RibbonButton ribbonButtonGaugeUpdate3;
        private RibbonButton ribbonButtonGaugeUpdate4;
        private RibbonButton ribbonButtonGaugeUpdate5;
        private RibbonButton ribbonButtonGaugeUpdate6;
        private RibbonButton ribbonButtonGaugeUpdate7;
        private RibbonButton ribbonButtonGaugeUpdate8;
        private RibbonButton ribbonButtonGaugeUpdate9;
        private RibbonEditBox ribbonEditBoxGatewayThrottle;
        private RibbonToggleButton btnCalBaseMemory;
        private RibbonToggleButton btnCalWorkingMemory;
        private RibbonLabel ribbonLabel1;
        private RibbonButton btnReconnect;
        private RibbonGroup ribbonGroup1;
        private RibbonNumericBox ribbonNumericBoxMax;
        private RibbonNumericBox ribbonNumericBoxMin;
        private RibbonGroup ribbonGroup2;
        private RibbonNumericBox ribbonNumericBoxY2Max;
        private RibbonNumericBox ribbonNumericBoxY2Min;
        private RibbonTab stripChartTab;
        private RibbonGroup stripChartRibbonGroup;
        private RibbonButton ribbonButtonAddStripChart;
        private RibbonGroup timerRibbonGroup;
        private RibbonButton ribbonButtonStart;
        private RibbonButton ribbonButtonPause;
        private RibbonButton ribbonButtonRestart;
        private RibbonButton ribbonButtonDeleteStripChart;
        private RibbonButton ribbonButtonEditParameters;
        private RibbonGroup selectedChartRibbonGroup;
        /// <summary>
        /// Selects which strip chart the ribbon edits. The add, delete and edit handlers keep its
        /// Minimum, Maximum and Value in step with the workspace's getMaxStripCharts, and its
        /// ValueChanged handler (subscribed in InitializeStripChart) pushes the choice into the
        /// workspace.
        /// </summary>
        private RibbonNumericBox ribbonNumericBoxSelectedIndex;
        private C1DockingTabPage guageListTabPage;
        private RibbonGroup faultCodeDatabaseGroup;
        private RibbonButton selectDatabaseButton;
        private RibbonButton searchDatabaseButton;
        private RibbonGroup ribbonGroup3;
        private RibbonButton FENNORIOLogoBtn;
        private RibbonGroup ribbonGroup31;
        private RibbonButton FENNORIOLogoBtn1;
        private RibbonGroup ribbonGroup32;
        private RibbonButton FENNORIOLogoBtn2;
        private RibbonGroup ribbonGroup33;
        private RibbonButton FENNORIOLogoBtn3;
        private RibbonGroup ribbonGroup34;
        private RibbonButton FENNORIOLogoBtn4;
        private RibbonGroup ribbonGroup35;
        private RibbonButton FENNORIOLogoBtn5;
        private RibbonGroup ribbonGroup37;
        private RibbonButton FENNORIOLogoBtn7;
        /// <summary>
        /// Entered in seconds: when an edit is committed, the value is multiplied by 1000 before it
        /// becomes the workspace's TimerInterval.
        /// </summary>
        private RibbonNumericBox numericBoxChangeInterval;
        /// <summary>
        /// numericBoxWindowSize, numericBoxMax and numericBoxMin are loaded from the selected strip
        /// chart each time ribbonNumericBoxSelectedIndex raises ValueChanged.
        /// </summary>
        private RibbonNumericBox numericBoxWindowSize;
        private RibbonSeparator ribbonSeparator8;
        private RibbonNumericBox numericBoxMax;
        private RibbonNumericBox numericBoxMin;
        private RibbonGroup ribbonGroup4;
        private RibbonTab testConfiguratorTab;
        private RibbonGroup tableGroup_testConfig;
        private RibbonButton exportXLSButton_testConfig;
        private RibbonButton exportCSVButton_testConfig;
        private ContextMenu ECMFlashMenu;
        private MenuItem CreateCalMenuItem_ECMFlash;
        private MenuItem AboutMenuItem_ECMFlash;
        private MenuItem SelectCalDatabase_ECMFlash;
        private MenuItem SelectParameters_ECMFlash;
        private MenuItem SerialPortOptions_ECMFlash;
        private RibbonGroup settingsConnectionGroup_DashBoard;
        private RibbonToggleGroup ecmConnectionToggleGroup11;
        private RibbonToggleButton onlineToggleButton_Dashboard;
        private RibbonToggleButton offlineToggleButton_DashBoard;
        private RibbonGroup SelectedParametersGroup_testConfig;
        private RibbonButton setToDashboardContentsButton_testConfig;
        private RibbonButton setToMiniDashboardContentsButton_testConfig;
        private RibbonButton setToParametersTableContentsButton_testConfig;
        private RibbonButton clearAllParametersButton_testConfig;
        private RibbonGroup ribbonGroup38;
        private RibbonButton FENNORIOLogoBtn_testConfig;
        private RibbonSeparator ribbonSeparator6;
        private C1DockingTabPage stripChartTabPage;
        private RibbonToggleButton viewStripChartToggleButton;
        private RibbonToggleButton viewSettingsToggleButton;
        private RibbonGroup settingsHelpGroup;
        private RibbonButton testingShortcutHelpButton;
        private RibbonToggleButton onlineToggleButton;
        private RibbonGroup settingsConnectionGroup;
        private RibbonToggleGroup ecmConnectionToggleGroup;
        private RibbonToggleButton btnEnableDAQ;
        private RibbonToggleButton btnEnableFaultCodes;
        private RibbonSeparator ribbonSeparator5;
        private RibbonButton stopDAQButton;
        private RibbonButton startDAQbutton;
        private RibbonToggleButton faultCodeModeHistorical2ToggleButton;
        private RibbonSeparator calWorkspaceSeparator1;
        private RibbonSeparator calWorkspaceSeparator2;
        private RibbonSeparator calWorkspaceSeparator3;
        private RibbonToggleButton statusBarConnectionOnlineButton;
        private RibbonTab dashboardTab;
        private RibbonGroup iconHideGroup;
        private RibbonToggleGroup ecmConnectionToggleGroup2;
        private RibbonToggleButton BLKonlineToggleButton;
        private RibbonToggleButton btnEnableDAQ1;
        private RibbonToggleButton btnEnableFaultCodes1;
        private RibbonSeparator ribbonSeparator51;
        private RibbonButton stopDAQButton1;
        private RibbonButton startDAQbutton1;
        private RibbonToggleButton BLKdashboardToggleButton;
        private RibbonToggleButton BLKcalibrationToggleButton;
        private RibbonToggleButton BLKloggingToggleButton;
        private RibbonToggleButton BLKchartingToggleButton;
        private RibbonToggleButton BLKfaultCodesToggleButton;
        private RibbonToggleButton BLKsettingsToggleButton;
        private RibbonToggleButton BLKstripChartToggleButton;

        #endregion

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the Stripchart workspace.
        /// </summary>
        private void InitializeStripChart()
        {
            // Without this subscription, changing the selected index would neither select a chart
            // in the workspace nor reload the window, interval and Y-limit boxes from it.
            this.ribbonNumericBoxSelectedIndex.ValueChanged += new System.EventHandler(ribbonNumericBoxSelectedIndex_ValueChanged);
            _stripChartWorkspace = new StripChartWorkspace(false);
            // Created hidden so it does not show on the shared content page until
            // UpdateStripChartRibbonControls finds the StripChart tab active.
            _stripChartWorkspace.Visible = false;
            contentDockingTabPage.Controls.Add(_stripChartWorkspace);
            // Fill docking sizes the workspace to the whole content page and keeps it sized with
            // the page.
            _stripChartWorkspace.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Updates the ribbons for the striport workspace
        /// </summary>

        private void UpdateStripChartRibbonControls()
        {
            // Visibility is recomputed from the current tab on each call. Calling this after a tab
            // change therefore shows the strip charts on their own tab and hides them on every
            // other tab.
            _stripChartWorkspace.Visible = IsOnTab(ApplicationTabs.StripChart);
        }

        /// <summary>
        /// Beginning implemenation of strip chart end-user displays
        /// </summary> 
        private void ribbonButtonAddStripChart_Click(object sender, EventArgs e)
        {
            // Nothing is added before InitializeStripChart has created the workspace.
            if (_stripChartWorkspace != null)
            {
                _stripChartWorkspace.addStripchart();
                // Online, the DAQ list is set up again, as for a new dashboard tab, so the new
                // chart's parameters are polled. A recording keeps its session.
                if (!_logger.IsRecording) Workspace_tabSwitched(true);
                // The bound is read back from the workspace rather than counted here, so after
                // addStripchart the selector's range matches what the workspace reports.
                ribbonNumericBoxSelectedIndex.Maximum = _stripChartWorkspace.getMaxStripCharts;
            }
            // When the reported bound is below 4, the selector is moved to the highest index. For
            // example, getMaxStripCharts returning 2 gives Maximum 2, Value 2 and Minimum 0. At 4
            // or more, Maximum was still updated above but Value stays where it was. A value
            // change here raises ValueChanged, which loads that chart's settings into the ribbon.
            if (ribbonNumericBoxSelectedIndex.Maximum < 4)
            {
                ribbonNumericBoxSelectedIndex.Maximum = _stripChartWorkspace.getMaxStripCharts;
                ribbonNumericBoxSelectedIndex.Value = ribbonNumericBoxSelectedIndex.Maximum;
                ribbonNumericBoxSelectedIndex.Minimum = 0;
            }
        }

        /// <summary>
        /// Removes a strip chart through the workspace, then re-clamps the selector to the new
        /// getMaxStripCharts, choosing one of three cases by the sign of the bound.
        /// </summary>
        private void ribbonButtonDeleteStripChart_Click(object sender, EventArgs e)
        {
            if (_stripChartWorkspace != null)
            {
                _stripChartWorkspace.removeStripChart();
                ribbonNumericBoxSelectedIndex.Maximum = _stripChartWorkspace.getMaxStripCharts;
            }      
            // Positive bound: the selection moves to the highest index. For example, a bound of 3
            // after a delete gives Value 3, which in turn raises ValueChanged and reloads the
            // ribbon boxes for that chart.
            if (ribbonNumericBoxSelectedIndex.Maximum > 0)
            {
                ribbonNumericBoxSelectedIndex.Maximum = _stripChartWorkspace.getMaxStripCharts;
                ribbonNumericBoxSelectedIndex.Value = ribbonNumericBoxSelectedIndex.Maximum;
            }
            else if (ribbonNumericBoxSelectedIndex.Maximum == 0)
            {
                // Zero bound: the range collapses to the single value 0.
                ribbonNumericBoxSelectedIndex.Minimum = 0;
                ribbonNumericBoxSelectedIndex.Maximum = 0;
            }
            else if (ribbonNumericBoxSelectedIndex.Maximum < 0)
            {
                // Negative bound: both limits are pinned to -1, so -1 is the only value the
                // selector can hold.
                ribbonNumericBoxSelectedIndex.Minimum = -1;
                ribbonNumericBoxSelectedIndex.Maximum = -1;
            }
        }

        /// <summary>
        /// Edits strip chart parameters through the workspace, calls Workspace_tabSwitched(true)
        /// when not recording as the add handler does, and then re-syncs the selector using the
        /// delete handler's three-way rule.
        /// </summary>
        private void ribbonButtonEditParameters_Click(object sender, EventArgs e)
        {
            if (_stripChartWorkspace != null)
            {
                _stripChartWorkspace.editStripChart();
                if (!_logger.IsRecording) Workspace_tabSwitched(true);
                ribbonNumericBoxSelectedIndex.Maximum = _stripChartWorkspace.getMaxStripCharts;
            }
            // Same sign-based cases as after a delete. A positive bound moves the selection to the
            // highest index even if a lower chart was the one being edited.
            if (ribbonNumericBoxSelectedIndex.Maximum > 0)
            {
                ribbonNumericBoxSelectedIndex.Maximum = _stripChartWorkspace.getMaxStripCharts;
                ribbonNumericBoxSelectedIndex.Value = ribbonNumericBoxSelectedIndex.Maximum;
            }
            else if (ribbonNumericBoxSelectedIndex.Maximum == 0)
            {
                ribbonNumericBoxSelectedIndex.Minimum = 0;
                ribbonNumericBoxSelectedIndex.Maximum = 0;
            }
            else if (ribbonNumericBoxSelectedIndex.Maximum < 0)
            {
                ribbonNumericBoxSelectedIndex.Minimum = -1;
                ribbonNumericBoxSelectedIndex.Maximum = -1;
            }
        }

        /// <summary>
        /// Start and Pause share stopStartStripChartTimer and differ only in its flag: Start passes
        /// true and Pause passes false.
        /// </summary>
        private void ribbonButtonStart_Click(object sender, EventArgs e)
        {
            if (_stripChartWorkspace != null)
            {
                _stripChartWorkspace.stopStartStripChartTimer(true);
            }
        }

        private void ribbonButtonPause_Click(object sender, EventArgs e)
        {
            if (_stripChartWorkspace != null)
            {
                _stripChartWorkspace.stopStartStripChartTimer(false);
            }
        }

        /// <summary>
        /// Restart uses its own workspace call, restartStripChartTimer, instead of the start/stop
        /// flag.
        /// </summary>
        private void ribbonButtonRestart_Click(object sender, EventArgs e)
        {
            if(_stripChartWorkspace != null)
            {
                _stripChartWorkspace.restartStripChartTimer();
            }
        }

        /// <summary>
        /// The index is pushed into the workspace first, so the values read back on the following
        /// lines belong to the newly selected chart.
        /// </summary>
        private void ribbonNumericBoxSelectedIndex_ValueChanged(object sender, EventArgs e)
        {
            if (_stripChartWorkspace != null)
            {
                // Value is a decimal, and the int cast drops any fraction; for example, 2.7
                // becomes 2.
                _stripChartWorkspace.SelectedStripChart = (int)ribbonNumericBoxSelectedIndex.Value;
                // Each workspace double is cast to decimal for its box. A NaN, infinite or
                // out-of-range value would make that cast throw OverflowException.
                numericBoxWindowSize.Value = (decimal)_stripChartWorkspace.WindowSize;
                numericBoxChangeInterval.Value = (decimal)_stripChartWorkspace.TimerInterval;
                numericBoxMax.Value = (decimal)_stripChartWorkspace.SelectedYAxisMax;
                numericBoxMin.Value = (decimal)_stripChartWorkspace.SelectedYAxisMin;
            }
        }

        private void numericBoxChangeInterval_ChangeCommitted(object sender, EventArgs e)
        {
            if (_stripChartWorkspace != null)
            {
                // Handled on ChangeCommitted, so the workspace is updated only once an edit is
                // committed. For example, a committed 0.25 becomes a TimerInterval of 250.0.
                _stripChartWorkspace.TimerInterval = (double)numericBoxChangeInterval.Value * 1000.0;// multiply by 1000 to convert to milliseconds from seconds
            }
        }

        #endregion

    }
}
