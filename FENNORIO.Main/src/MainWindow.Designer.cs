using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FENNORIO.Communications;
using FENNORIO.Logging;

namespace FENNORIO.Main
{
    public partial class MainWindow : C1.Win.C1Ribbon.C1RibbonForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.ribbon = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.aboutButton = new C1.Win.C1Ribbon.RibbonButton();
            this.exitButton = new C1.Win.C1Ribbon.RibbonButton();
            this.newWorkspaceButton = new C1.Win.C1Ribbon.RibbonButton();
            this.openWorkspaceButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveWorkspaceButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveWorkspaceAsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonMenuSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.viewMenu = new C1.Win.C1Ribbon.RibbonMenu();
            this.viewCalibrationTreeToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewChartParametersToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewMiniDashboardToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewParametersTableToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewSlewToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewGuageListToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewStripChartToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.viewSettingsToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonMenuSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.visualStyleMenu = new C1.Win.C1Ribbon.RibbonMenu();
            this.visualStyleToggleGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.visualStyleBlackToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.visualStyleBlueToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.visualStyleSilverToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonSeparator6 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.ribbonConfigToolBar = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQAT = new C1.Win.C1Ribbon.RibbonQat();
            this.dashboardTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup3 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn = new C1.Win.C1Ribbon.RibbonButton();
            this.settingsConnectionGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ecmConnectionToggleGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.onlineToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.btnEnableDAQ = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.btnEnableFaultCodes = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonSeparator5 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.stopDAQButton = new C1.Win.C1Ribbon.RibbonButton();
            this.startDAQbutton = new C1.Win.C1Ribbon.RibbonButton();
            this.designRibbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.designModeToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.designRibbonSeparator11 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.newLabelButton = new C1.Win.C1Ribbon.RibbonButton();
            this.newGaugeButton = new C1.Win.C1Ribbon.RibbonButton();
            this.organizeRibbonGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.leftAlignButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.centerAlignButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.rightAlignButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.topAlignButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.middleAlignButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.bottomAlignButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.organizeRibbonSeparator11 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.expandToTallestButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.expandToWidestButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.organizeRibbonSeparator21 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.shrinkToShortestButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.shrinkToNarrowestButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.designRibbonGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonSplitButtonGaugeUpdateInterval = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.ribbonButtonGaugeUpdate1 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate2 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate3 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate4 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate5 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate6 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate7 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate8 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonGaugeUpdate9 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonEditBoxGatewayThrottle = new C1.Win.C1Ribbon.RibbonEditBox();
            this.btnReconnect = new C1.Win.C1Ribbon.RibbonButton();
            this.iconHideGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ecmConnectionToggleGroup2 = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.BLKonlineToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.btnEnableDAQ1 = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.btnEnableFaultCodes1 = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonSeparator51 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.stopDAQButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.startDAQbutton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.BLKdashboardToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.BLKcalibrationToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.BLKloggingToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.BLKchartingToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.BLKfaultCodesToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.BLKsettingsToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.BLKstripChartToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.settingsConnectionGroup_DashBoard = new C1.Win.C1Ribbon.RibbonGroup();
            this.ecmConnectionToggleGroup11 = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.onlineToggleButton_Dashboard = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.offlineToggleButton_DashBoard = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.calibrationTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup31 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn1 = new C1.Win.C1Ribbon.RibbonButton();
            this.calibrationWorkspaceGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.openCalibrationButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveCalibrationButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveAsCalibrationButton = new C1.Win.C1Ribbon.RibbonButton();
            this.calWorkspaceSeparator = new C1.Win.C1Ribbon.RibbonSeparator();
            this.compareToCalToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.calWorkspaceSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.calDescriptionLabel = new C1.Win.C1Ribbon.RibbonLabel();
            this.calDescriptionEditBox = new FENNORIO.Main.RibbonMultiLineEditBox();
            this.calWorkspaceSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.undoCalButton = new C1.Win.C1Ribbon.RibbonButton();
            this.calWorkspaceSeparator3 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.calFormulaComboBox = new C1.Win.C1Ribbon.RibbonComboBox();
            this.applyCalFormulaButton = new C1.Win.C1Ribbon.RibbonButton();
            this.downloadGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.bulkDownloadButton = new C1.Win.C1Ribbon.RibbonButton();
            this.pageDownloadButton = new C1.Win.C1Ribbon.RibbonButton();
            this.cellsDownloadButton = new C1.Win.C1Ribbon.RibbonButton();
            this.calibrationOptionsGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.autoSyncToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.uploadGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.bulkUploadButton = new C1.Win.C1Ribbon.RibbonButton();
            this.pageUploadButton = new C1.Win.C1Ribbon.RibbonButton();
            this.compareCalibrationGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.calibrationActionsGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonSeparator7 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.ribbonSeparator3 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.calFlashButton = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.panicButton = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.btnCalBaseMemory = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.btnCalWorkingMemory = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.loggingTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup32 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn2 = new C1.Win.C1Ribbon.RibbonButton();
            this.loggingWorkspaceGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.openLogSettingsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveLogSettingsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveAsLogSettingsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.logSelectedParametersGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.logSetToDashboardContentsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.logSetToMiniDashboardContentsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.logSetToParametersTableContentsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.logClearAllParametersButton = new C1.Win.C1Ribbon.RibbonButton();
            this.logActionsGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.logRecordToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.logStartTriggersToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.chartingTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup33 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn3 = new C1.Win.C1Ribbon.RibbonButton();
            this.chartingLogFileGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.chartingLogFileComboBox = new C1.Win.C1Ribbon.RibbonComboBox();
            this.chartingLogFileMoreButton = new C1.Win.C1Ribbon.RibbonButton();
            this.chartingExportToCSVButton = new C1.Win.C1Ribbon.RibbonButton();
            this.chartingWorkspaceGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.openChartSettingsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveChartSettingsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.saveAsChartSettingsButton = new C1.Win.C1Ribbon.RibbonButton();
            this.chartingViewGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.chartingViewToggleGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.chartingViewSingleToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.chartingViewArrangeAllToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.chartingViewOverplotToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.chartingActionsGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.chartingZoomInButton = new C1.Win.C1Ribbon.RibbonButton();
            this.chartingZoomOutButton = new C1.Win.C1Ribbon.RibbonButton();
            this.chartingSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.chartingXAxisComboBox = new C1.Win.C1Ribbon.RibbonComboBox();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonNumericBoxMax = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.ribbonNumericBoxMin = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.ribbonGroup2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonNumericBoxY2Max = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.ribbonNumericBoxY2Min = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.chartingHelpGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.chartingShortcutHelpButton = new C1.Win.C1Ribbon.RibbonButton();
            this.stripChartTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup34 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn4 = new C1.Win.C1Ribbon.RibbonButton();
            this.stripChartRibbonGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonButtonAddStripChart = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonDeleteStripChart = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonEditParameters = new C1.Win.C1Ribbon.RibbonButton();
            this.timerRibbonGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonButtonStart = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonPause = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButtonRestart = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup4 = new C1.Win.C1Ribbon.RibbonGroup();
            this.numericBoxChangeInterval = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.numericBoxWindowSize = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.selectedChartRibbonGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonNumericBoxSelectedIndex = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.ribbonSeparator8 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.numericBoxMax = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.numericBoxMin = new C1.Win.C1Ribbon.RibbonNumericBox();
            this.faultCodesTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup35 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn5 = new C1.Win.C1Ribbon.RibbonButton();
            this.faultCodeModeGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.faultCodeModeToggleGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.faultCodeModeCurrentToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.faultCodeModeHistoricalToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.faultCodeModeHistorical2ToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.faultCodeStatusGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.faultCodeStatusLabel = new C1.Win.C1Ribbon.RibbonLabel();
            this.faultCodeActionsGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.faultCodesClearButton = new C1.Win.C1Ribbon.RibbonButton();
            this.faultCodeDatabaseGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.selectDatabaseButton = new C1.Win.C1Ribbon.RibbonButton();
            this.searchDatabaseButton = new C1.Win.C1Ribbon.RibbonButton();
            this.settingsHelpGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.testingShortcutHelpButton = new C1.Win.C1Ribbon.RibbonButton();
            this.testConfiguratorTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup38 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.tableGroup_testConfig = new C1.Win.C1Ribbon.RibbonGroup();
            this.exportXLSButton_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.exportCSVButton_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.SelectedParametersGroup_testConfig = new C1.Win.C1Ribbon.RibbonGroup();
            this.setToDashboardContentsButton_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.setToMiniDashboardContentsButton_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.setToParametersTableContentsButton_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.clearAllParametersButton_testConfig = new C1.Win.C1Ribbon.RibbonButton();
            this.settingsTab = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup37 = new C1.Win.C1Ribbon.RibbonGroup();
            this.FENNORIOLogoBtn7 = new C1.Win.C1Ribbon.RibbonButton();
            this.settingsECMGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonLabel1 = new C1.Win.C1Ribbon.RibbonLabel();
            this.activeECMComboBox = new C1.Win.C1Ribbon.RibbonComboBox();
            this.activeECMMoreButton = new C1.Win.C1Ribbon.RibbonButton();
            this.settingsSlewGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.slewConnectionLabel = new C1.Win.C1Ribbon.RibbonLabel();
            this.slewConnectionToggleGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.slewConnectionAutoUploadToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.slewConnectionAutoDownloadToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.settingsCalibrationKeyGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.userCalKeyEditBox1 = new C1.Win.C1Ribbon.RibbonEditBox();
            this.ecmCalKeySeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.userCalKeyEditBox2 = new C1.Win.C1Ribbon.RibbonEditBox();
            this.ecmCalKeySeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.userCalKeyEditBox3 = new C1.Win.C1Ribbon.RibbonEditBox();
            this.ecmCalKeySeparator3 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.userCalKeyEditBox4 = new C1.Win.C1Ribbon.RibbonEditBox();
            this.ecmCalKeySeparator4 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.clearUserCalKeyButton = new C1.Win.C1Ribbon.RibbonButton();
            this.settingsActionsGroup = new C1.Win.C1Ribbon.RibbonGroup();
            this.expressDownloadCalibrationButton = new C1.Win.C1Ribbon.RibbonButton();
            this.flashFirmwareButton = new C1.Win.C1Ribbon.RibbonButton();
            this.statusBar = new C1.Win.C1Ribbon.C1StatusBar();
            this.statusBarConnectionOnlineButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.statusBarSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.statusBarConnectionTimeLabel = new C1.Win.C1Ribbon.RibbonLabel();
            this.statusBarSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.designModeStatusBarToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.statusBarSeparator3 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.autoSyncStatusBarToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.statusBarSeparator4 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.statusBarMessage = new C1.Win.C1Ribbon.RibbonButton();
            this.statusBarCancelButton = new C1.Win.C1Ribbon.RibbonButton();
            this.statusBarProgressBar = new C1.Win.C1Ribbon.RibbonProgressBar();
            this.ribbonButton47 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton38 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton37 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton36 = new C1.Win.C1Ribbon.RibbonButton();
            this.saveWorkspaceFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openWorkspaceFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.loggingTimer = new System.Windows.Forms.Timer(this.components);
            this.connectionTimer = new System.Windows.Forms.Timer(this.components);
            this.openLogFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolWindowDockingTab = new C1.Win.C1Command.C1DockingTab();
            this.chartParametersTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.miniDashboardTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.parametersTableTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.slewTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.guageListTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.stripChartTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.toolWindowCommandDock = new C1.Win.C1Command.C1CommandDock();
            this.contentDockingTab = new C1.Win.C1Command.C1DockingTab();
            this.contentDockingTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.openECMFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.calibrationTreeCommandDock = new C1.Win.C1Command.C1CommandDock();
            this.calibrationTreeDockingTab = new C1.Win.C1Command.C1DockingTab();
            this.calibrationTreeDockingTabPage = new C1.Win.C1Command.C1DockingTabPage();
            this.openCalibrationDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveCalibrationDialog = new System.Windows.Forms.SaveFileDialog();
            this.ECMFlashMenu = new System.Windows.Forms.ContextMenu();
            this.CreateCalMenuItem_ECMFlash = new System.Windows.Forms.MenuItem();
            this.SelectCalDatabase_ECMFlash = new System.Windows.Forms.MenuItem();
            this.SelectParameters_ECMFlash = new System.Windows.Forms.MenuItem();
            this.SerialPortOptions_ECMFlash = new System.Windows.Forms.MenuItem();
            this.AboutMenuItem_ECMFlash = new System.Windows.Forms.MenuItem();
            this.calibrationTreeImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolWindowDockingTab)).BeginInit();
            this.toolWindowDockingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolWindowCommandDock)).BeginInit();
            this.toolWindowCommandDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentDockingTab)).BeginInit();
            this.contentDockingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationTreeCommandDock)).BeginInit();
            this.calibrationTreeCommandDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calibrationTreeDockingTab)).BeginInit();
            this.calibrationTreeDockingTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationMenuHolder = this.ribbonApplicationMenu;
            this.ribbon.ConfigToolBarHolder = this.ribbonConfigToolBar;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Name = "ribbon";
            this.ribbon.QatHolder = this.ribbonQAT;
            this.ribbon.Size = new System.Drawing.Size(1254, 153);
            this.ribbon.Tabs.Add(this.dashboardTab);
            this.ribbon.Tabs.Add(this.calibrationTab);
            this.ribbon.Tabs.Add(this.loggingTab);
            this.ribbon.Tabs.Add(this.chartingTab);
            this.ribbon.Tabs.Add(this.stripChartTab);
            this.ribbon.Tabs.Add(this.faultCodesTab);
            this.ribbon.Tabs.Add(this.testConfiguratorTab);
            this.ribbon.Tabs.Add(this.settingsTab);
            this.ribbon.ToolTipSettings.BackgroundGradient = C1.Win.C1Ribbon.ToolTipGradient.Blue;
            this.ribbon.SelectedTabChanged += new System.EventHandler(this.ribbon_SelectedTabChanged);
            // 
            // ribbonApplicationMenu
            // 
            this.ribbonApplicationMenu.BottomPaneItems.Add(this.aboutButton);
            this.ribbonApplicationMenu.BottomPaneItems.Add(this.exitButton);
            this.ribbonApplicationMenu.DropDownWidth = 600;
            this.ribbonApplicationMenu.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonApplicationMenu.LargeImage")));
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.newWorkspaceButton);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.openWorkspaceButton);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.saveWorkspaceButton);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.saveWorkspaceAsButton);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.ribbonMenuSeparator1);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.viewMenu);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.ribbonMenuSeparator2);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.visualStyleMenu);
            this.ribbonApplicationMenu.LeftPaneItems.Add(this.ribbonSeparator6);
            this.ribbonApplicationMenu.Name = "ribbonApplicationMenu";
            this.ribbonApplicationMenu.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonApplicationMenu.SmallImage")));
            // 
            // aboutButton
            // 
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("aboutButton.SmallImage")));
            this.aboutButton.Text = "About FENNORIO";
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Name = "exitButton";
            this.exitButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("exitButton.SmallImage")));
            this.exitButton.Text = "Exit FENNORIO";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // newWorkspaceButton
            // 
            this.newWorkspaceButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("newWorkspaceButton.LargeImage")));
            this.newWorkspaceButton.Name = "newWorkspaceButton";
            this.newWorkspaceButton.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.newWorkspaceButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("newWorkspaceButton.SmallImage")));
            this.newWorkspaceButton.Text = "New Workspace";
            this.newWorkspaceButton.ToolTip = "New Workspace (Ctrl+N)";
            this.newWorkspaceButton.Click += new System.EventHandler(this.newWorkspaceButton_Click);
            // 
            // openWorkspaceButton
            // 
            this.openWorkspaceButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("openWorkspaceButton.LargeImage")));
            this.openWorkspaceButton.Name = "openWorkspaceButton";
            this.openWorkspaceButton.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openWorkspaceButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("openWorkspaceButton.SmallImage")));
            this.openWorkspaceButton.Text = "Open Workspace...";
            this.openWorkspaceButton.ToolTip = "Open Workspace... (Ctrl+O)";
            this.openWorkspaceButton.Click += new System.EventHandler(this.openWorkspaceButton_Click);
            // 
            // saveWorkspaceButton
            // 
            this.saveWorkspaceButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("saveWorkspaceButton.LargeImage")));
            this.saveWorkspaceButton.Name = "saveWorkspaceButton";
            this.saveWorkspaceButton.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveWorkspaceButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveWorkspaceButton.SmallImage")));
            this.saveWorkspaceButton.Text = "Save Workspace";
            this.saveWorkspaceButton.ToolTip = "Save Workspace (Ctrl+S)";
            this.saveWorkspaceButton.Click += new System.EventHandler(this.saveWorkspaceButton_Click);
            // 
            // saveWorkspaceAsButton
            // 
            this.saveWorkspaceAsButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("saveWorkspaceAsButton.LargeImage")));
            this.saveWorkspaceAsButton.Name = "saveWorkspaceAsButton";
            this.saveWorkspaceAsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveWorkspaceAsButton.SmallImage")));
            this.saveWorkspaceAsButton.Text = "Save Workspace As...";
            this.saveWorkspaceAsButton.Click += new System.EventHandler(this.saveWorkspaceAsButton_Click);
            // 
            // ribbonMenuSeparator1
            // 
            this.ribbonMenuSeparator1.Name = "ribbonMenuSeparator1";
            // 
            // viewMenu
            // 
            this.viewMenu.Items.Add(this.viewCalibrationTreeToggleButton);
            this.viewMenu.Items.Add(this.viewChartParametersToggleButton);
            this.viewMenu.Items.Add(this.viewMiniDashboardToggleButton);
            this.viewMenu.Items.Add(this.viewParametersTableToggleButton);
            this.viewMenu.Items.Add(this.viewSlewToggleButton);
            this.viewMenu.Items.Add(this.viewGuageListToggleButton);
            this.viewMenu.Items.Add(this.viewStripChartToggleButton);
            this.viewMenu.Items.Add(this.viewSettingsToggleButton);
            this.viewMenu.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewMenu.LargeImage")));
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewMenu.SmallImage")));
            this.viewMenu.Text = "View";
            // 
            // viewCalibrationTreeToggleButton
            // 
            this.viewCalibrationTreeToggleButton.Description = "Show/Hide the Calibration Tree";
            this.viewCalibrationTreeToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewCalibrationTreeToggleButton.LargeImage")));
            this.viewCalibrationTreeToggleButton.Name = "viewCalibrationTreeToggleButton";
            this.viewCalibrationTreeToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewCalibrationTreeToggleButton.SmallImage")));
            this.viewCalibrationTreeToggleButton.Text = "Calibration Tree";
            this.viewCalibrationTreeToggleButton.PressedChanged += new System.EventHandler(this.viewCalibrationTreeToggleButton_PressedChanged);
            // 
            // viewChartParametersToggleButton
            // 
            this.viewChartParametersToggleButton.Description = "Show/Hide the Chart Parameters";
            this.viewChartParametersToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewChartParametersToggleButton.LargeImage")));
            this.viewChartParametersToggleButton.Name = "viewChartParametersToggleButton";
            this.viewChartParametersToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewChartParametersToggleButton.SmallImage")));
            this.viewChartParametersToggleButton.Text = "Chart Parameters";
            this.viewChartParametersToggleButton.PressedChanged += new System.EventHandler(this.viewChartParametersToggleButton_PressedChanged);
            // 
            // viewMiniDashboardToggleButton
            // 
            this.viewMiniDashboardToggleButton.Description = "Show/Hide the Mini-Dashboard";
            this.viewMiniDashboardToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewMiniDashboardToggleButton.LargeImage")));
            this.viewMiniDashboardToggleButton.Name = "viewMiniDashboardToggleButton";
            this.viewMiniDashboardToggleButton.Pressed = true;
            this.viewMiniDashboardToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewMiniDashboardToggleButton.SmallImage")));
            this.viewMiniDashboardToggleButton.Text = "Mini-Dashboard";
            this.viewMiniDashboardToggleButton.PressedChanged += new System.EventHandler(this.viewMiniDashboardToggleButton_PressedChanged);
            // 
            // viewParametersTableToggleButton
            // 
            this.viewParametersTableToggleButton.Description = "Show/Hide the Parameters Table";
            this.viewParametersTableToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewParametersTableToggleButton.LargeImage")));
            this.viewParametersTableToggleButton.Name = "viewParametersTableToggleButton";
            this.viewParametersTableToggleButton.Pressed = true;
            this.viewParametersTableToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewParametersTableToggleButton.SmallImage")));
            this.viewParametersTableToggleButton.Text = "Parameters Table";
            this.viewParametersTableToggleButton.PressedChanged += new System.EventHandler(this.viewParametersTableToggleButton_PressedChanged);
            // 
            // viewSlewToggleButton
            // 
            this.viewSlewToggleButton.Description = "Show/Hide the Slew";
            this.viewSlewToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewSlewToggleButton.LargeImage")));
            this.viewSlewToggleButton.Name = "viewSlewToggleButton";
            this.viewSlewToggleButton.Pressed = true;
            this.viewSlewToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewSlewToggleButton.SmallImage")));
            this.viewSlewToggleButton.Text = "Slew";
            this.viewSlewToggleButton.PressedChanged += new System.EventHandler(this.viewSlewToggleButton_PressedChanged);
            //
            // viewGuageListToggleButton
            //
            this.viewGuageListToggleButton.Description = "Show/Hide the Guage List";
            this.viewGuageListToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewGuageListToggleButton.LargeImage")));
            this.viewGuageListToggleButton.Name = "viewGuageListToggleButton";
            this.viewGuageListToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewGuageListToggleButton.SmallImage")));
            this.viewGuageListToggleButton.Text = "Guage List";
            this.viewGuageListToggleButton.Click += new System.EventHandler(this.viewGuageListToggleButton_Clicked);

            // 
            // viewStripChartToggleButton
            // 
            this.viewStripChartToggleButton.Description = "Show/Hide the Strip Chart Tab";
            this.viewStripChartToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewStripChartToggleButton.LargeImage")));
            this.viewStripChartToggleButton.Name = "viewStripChartToggleButton";
            this.viewStripChartToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("viewStripChartToggleButton.SmallImage")));
            this.viewStripChartToggleButton.Text = "Strip Chart";
            this.viewStripChartToggleButton.Click += new System.EventHandler(this.viewStripChart_Clicked);
            // 
            // viewSettingsToggleButton
            // 
            this.viewSettingsToggleButton.Description = "Show/Hide Settings";
            this.viewSettingsToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("viewSettingsToggleButton.LargeImage")));
            this.viewSettingsToggleButton.Name = "viewSettingsToggleButton";
            this.viewSettingsToggleButton.Text = "Settings";
            this.viewSettingsToggleButton.Click += new System.EventHandler(this.viewSettings_Clicked);
            // 
            // ribbonMenuSeparator2
            // 
            this.ribbonMenuSeparator2.Name = "ribbonMenuSeparator2";
            // 
            // visualStyleMenu
            // 
            this.visualStyleMenu.Items.Add(this.visualStyleToggleGroup);
            this.visualStyleMenu.LargeImage = ((System.Drawing.Image)(resources.GetObject("visualStyleMenu.LargeImage")));
            this.visualStyleMenu.Name = "visualStyleMenu";
            this.visualStyleMenu.SmallImage = ((System.Drawing.Image)(resources.GetObject("visualStyleMenu.SmallImage")));
            this.visualStyleMenu.Text = "Visual Style";
            this.visualStyleMenu.Visible = false;
            // 
            // visualStyleToggleGroup
            // 
            this.visualStyleToggleGroup.AllowAllButtonsUp = false;
            this.visualStyleToggleGroup.Items.Add(this.visualStyleBlackToggleButton);
            this.visualStyleToggleGroup.Items.Add(this.visualStyleBlueToggleButton);
            this.visualStyleToggleGroup.Items.Add(this.visualStyleSilverToggleButton);
            this.visualStyleToggleGroup.Name = "visualStyleToggleGroup";
            // 
            // visualStyleBlackToggleButton
            // 
            this.visualStyleBlackToggleButton.Description = "Use a black visual style for FENNORIO";
            this.visualStyleBlackToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("visualStyleBlackToggleButton.LargeImage")));
            this.visualStyleBlackToggleButton.Name = "visualStyleBlackToggleButton";
            this.visualStyleBlackToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("visualStyleBlackToggleButton.SmallImage")));
            this.visualStyleBlackToggleButton.Text = "Black";
            this.visualStyleBlackToggleButton.Click += new System.EventHandler(this.visualStyleBlackToggleButton_Click);
            // 
            // visualStyleBlueToggleButton
            // 
            this.visualStyleBlueToggleButton.Description = "Use a blue visual style for FENNORIO";
            this.visualStyleBlueToggleButton.Name = "visualStyleBlueToggleButton";
            this.visualStyleBlueToggleButton.Pressed = true;
            this.visualStyleBlueToggleButton.Text = "Blue";
            this.visualStyleBlueToggleButton.ToolTip = "Use a blue visual style.";
            this.visualStyleBlueToggleButton.Click += new System.EventHandler(this.visualStyleBlueToggleButton_Click);
            // 
            // visualStyleSilverToggleButton
            // 
            this.visualStyleSilverToggleButton.Description = "Use a silver visual style for FENNORIO";
            this.visualStyleSilverToggleButton.Name = "visualStyleSilverToggleButton";
            this.visualStyleSilverToggleButton.Text = "Silver";
            this.visualStyleSilverToggleButton.ToolTip = "Use a silver visual style.";
            this.visualStyleSilverToggleButton.Click += new System.EventHandler(this.visualStyleSilverToggleButton_Click);
            // 
            // ribbonSeparator6
            // 
            this.ribbonSeparator6.Name = "ribbonSeparator6";
            // 
            // ribbonConfigToolBar
            // 
            this.ribbonConfigToolBar.Name = "ribbonConfigToolBar";
            // 
            // ribbonQAT
            // 
            this.ribbonQAT.HotItemLinks.Add(this.visualStyleBlackToggleButton);
            this.ribbonQAT.ItemLinks.Add(this.onlineToggleButton);
            this.ribbonQAT.ItemLinks.Add(this.logRecordToggleButton);
            this.ribbonQAT.ItemLinks.Add(this.testingShortcutHelpButton);
            this.ribbonQAT.Name = "ribbonQAT";
            // 
            // dashboardTab
            // 
            this.dashboardTab.Groups.Add(this.ribbonGroup3);
            this.dashboardTab.Groups.Add(this.settingsConnectionGroup);
            this.dashboardTab.Groups.Add(this.designRibbonGroup1);
            this.dashboardTab.Groups.Add(this.organizeRibbonGroup);
            this.dashboardTab.Groups.Add(this.designRibbonGroup);
            this.dashboardTab.Groups.Add(this.iconHideGroup);
            this.dashboardTab.Groups.Add(this.settingsConnectionGroup_DashBoard);
            this.dashboardTab.Image = ((System.Drawing.Image)(resources.GetObject("dashboardTab.Image")));
            this.dashboardTab.Name = "dashboardTab";
            this.dashboardTab.Text = "Dashboard";
            this.dashboardTab.ToolTip = "Dashboard (Ctrl+1)";
            this.dashboardTab.DoubleClick += new System.EventHandler(this.onlineButton_Click);
            // 
            // ribbonGroup3
            // 
            this.ribbonGroup3.CanBeAddedToQat = false;
            this.ribbonGroup3.Items.Add(this.FENNORIOLogoBtn);
            this.ribbonGroup3.Name = "ribbonGroup3";
            this.ribbonGroup3.Text = "About";
            // 
            // FENNORIOLogoBtn
            // 
            this.FENNORIOLogoBtn.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn.LargeImage")));
            this.FENNORIOLogoBtn.Name = "FENNORIOLogoBtn";
            this.FENNORIOLogoBtn.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn.ToolTip = "About";
            this.FENNORIOLogoBtn.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // settingsConnectionGroup
            // 
            this.settingsConnectionGroup.Items.Add(this.ecmConnectionToggleGroup);
            this.settingsConnectionGroup.Items.Add(this.btnEnableDAQ);
            this.settingsConnectionGroup.Items.Add(this.btnEnableFaultCodes);
            this.settingsConnectionGroup.Items.Add(this.ribbonSeparator5);
            this.settingsConnectionGroup.Items.Add(this.stopDAQButton);
            this.settingsConnectionGroup.Items.Add(this.startDAQbutton);
            this.settingsConnectionGroup.Name = "settingsConnectionGroup";
            this.settingsConnectionGroup.Text = "Connection";
            // 
            // ecmConnectionToggleGroup
            // 
            this.ecmConnectionToggleGroup.AllowAllButtonsUp = false;
            this.ecmConnectionToggleGroup.Items.Add(this.onlineToggleButton);
            this.ecmConnectionToggleGroup.Name = "ecmConnectionToggleGroup";
            // 
            // onlineToggleButton
            // 
            this.onlineToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("onlineToggleButton.LargeImage")));
            this.onlineToggleButton.Name = "onlineToggleButton";
            this.onlineToggleButton.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.onlineToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("onlineToggleButton.SmallImage")));
            this.onlineToggleButton.ToolTip = "Enables or disables device communications (F4)";
            this.onlineToggleButton.Click += new System.EventHandler(this.onlineButton_Click);
            // 
            // btnEnableDAQ
            // 
            this.btnEnableDAQ.Name = "btnEnableDAQ";
            this.btnEnableDAQ.Pressed = true;
            this.btnEnableDAQ.Text = "Enable DAQ";
            this.btnEnableDAQ.ToolTip = "Enables/Disables reading of the DAQ";
            this.btnEnableDAQ.Visible = false;
            this.btnEnableDAQ.Click += new System.EventHandler(this.btnEnableDAQ_Click);
            // 
            // btnEnableFaultCodes
            // 
            this.btnEnableFaultCodes.Name = "btnEnableFaultCodes";
            this.btnEnableFaultCodes.Pressed = true;
            this.btnEnableFaultCodes.Text = "Enable Fault Codes";
            this.btnEnableFaultCodes.ToolTip = "Enables/Disables reading fault codes in the DAQ";
            this.btnEnableFaultCodes.Visible = false;
            this.btnEnableFaultCodes.Click += new System.EventHandler(this.btnEnableFaultCodes_Click);
            // 
            // ribbonSeparator5
            // 
            this.ribbonSeparator5.Name = "ribbonSeparator5";
            this.ribbonSeparator5.Visible = false;
            // 
            // stopDAQButton
            // 
            this.stopDAQButton.Name = "stopDAQButton";
            this.stopDAQButton.Text = "StopDAQ";
            this.stopDAQButton.Visible = false;
            this.stopDAQButton.Click += new System.EventHandler(this.stopDAQButton_Click);
            // 
            // startDAQbutton
            // 
            this.startDAQbutton.Name = "startDAQbutton";
            this.startDAQbutton.Text = "StartDAQ";
            this.startDAQbutton.Visible = false;
            this.startDAQbutton.Click += new System.EventHandler(this.startDAQbutton_Click);
            // 
            // designRibbonGroup1
            // 
            this.designRibbonGroup1.Items.Add(this.designModeToggleButton);
            this.designRibbonGroup1.Items.Add(this.designRibbonSeparator11);
            this.designRibbonGroup1.Items.Add(this.newLabelButton);
            this.designRibbonGroup1.Items.Add(this.newGaugeButton);
            this.designRibbonGroup1.Name = "designRibbonGroup1";
            this.designRibbonGroup1.Text = "Design";
            // 
            // designModeToggleButton
            // 
            this.designModeToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("designModeToggleButton.LargeImage")));
            this.designModeToggleButton.Name = "designModeToggleButton";
            this.designModeToggleButton.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M;
            this.designModeToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("designModeToggleButton.SmallImage")));
            this.designModeToggleButton.Text = "Design Mode Off";
            this.designModeToggleButton.ToolTip = "Enable Design Mode (Ctrl+Shift+M)";
            this.designModeToggleButton.Click += new System.EventHandler(this.designModeToggleButton_Click);
            // 
            // designRibbonSeparator11
            // 
            this.designRibbonSeparator11.Name = "designRibbonSeparator11";
            // 
            // newLabelButton
            // 
            this.newLabelButton.Enabled = false;
            this.newLabelButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("newLabelButton.LargeImage")));
            this.newLabelButton.Name = "newLabelButton";
            this.newLabelButton.ShortcutKeys = System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
            this.newLabelButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("newLabelButton.SmallImage")));
            this.newLabelButton.Text = "New Label";
            this.newLabelButton.ToolTip = "New Label (Ctrl+Shift+L)";
            this.newLabelButton.Click += new System.EventHandler(this.newLabelButton_Click);
            // 
            // newGaugeButton
            // 
            this.newGaugeButton.Enabled = false;
            this.newGaugeButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("newGaugeButton.LargeImage")));
            this.newGaugeButton.Name = "newGaugeButton";
            this.newGaugeButton.ShortcutKeys = System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
            this.newGaugeButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("newGaugeButton.SmallImage")));
            this.newGaugeButton.Text = "New Gauge";
            this.newGaugeButton.ToolTip = "New Gauge (Ctrl+Shift+G)";
            this.newGaugeButton.Click += new System.EventHandler(this.newGaugeButton_Click);
            // 
            // organizeRibbonGroup
            // 
            this.organizeRibbonGroup.Enabled = false;
            this.organizeRibbonGroup.Items.Add(this.leftAlignButton1);
            this.organizeRibbonGroup.Items.Add(this.centerAlignButton1);
            this.organizeRibbonGroup.Items.Add(this.rightAlignButton1);
            this.organizeRibbonGroup.Items.Add(this.topAlignButton1);
            this.organizeRibbonGroup.Items.Add(this.middleAlignButton1);
            this.organizeRibbonGroup.Items.Add(this.bottomAlignButton1);
            this.organizeRibbonGroup.Items.Add(this.organizeRibbonSeparator11);
            this.organizeRibbonGroup.Items.Add(this.expandToTallestButton1);
            this.organizeRibbonGroup.Items.Add(this.expandToWidestButton1);
            this.organizeRibbonGroup.Items.Add(this.organizeRibbonSeparator21);
            this.organizeRibbonGroup.Items.Add(this.shrinkToShortestButton1);
            this.organizeRibbonGroup.Items.Add(this.shrinkToNarrowestButton1);
            this.organizeRibbonGroup.Name = "organizeRibbonGroup";
            this.organizeRibbonGroup.Text = "Organize";
            this.organizeRibbonGroup.Visible = false;
            // 
            // leftAlignButton1
            // 
            this.leftAlignButton1.Name = "leftAlignButton1";
            this.leftAlignButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("leftAlignButton1.SmallImage")));
            this.leftAlignButton1.Text = "Left Align";
            this.leftAlignButton1.Click += new System.EventHandler(this.leftAlignButton_Click);
            // 
            // centerAlignButton1
            // 
            this.centerAlignButton1.Name = "centerAlignButton1";
            this.centerAlignButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("centerAlignButton1.SmallImage")));
            this.centerAlignButton1.Text = "Center Align";
            this.centerAlignButton1.Click += new System.EventHandler(this.centerAlignButton_Click);
            // 
            // rightAlignButton1
            // 
            this.rightAlignButton1.Name = "rightAlignButton1";
            this.rightAlignButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("rightAlignButton1.SmallImage")));
            this.rightAlignButton1.Text = "Right Align";
            this.rightAlignButton1.Click += new System.EventHandler(this.rightAlignButton_Click);
            // 
            // topAlignButton1
            // 
            this.topAlignButton1.Name = "topAlignButton1";
            this.topAlignButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("topAlignButton1.SmallImage")));
            this.topAlignButton1.Text = "Top Align";
            this.topAlignButton1.Click += new System.EventHandler(this.topAlignButton_Click);
            // 
            // middleAlignButton1
            // 
            this.middleAlignButton1.Name = "middleAlignButton1";
            this.middleAlignButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("middleAlignButton1.SmallImage")));
            this.middleAlignButton1.Text = "Middle Align";
            this.middleAlignButton1.Click += new System.EventHandler(this.middleAlignButton_Click);
            // 
            // bottomAlignButton1
            // 
            this.bottomAlignButton1.Name = "bottomAlignButton1";
            this.bottomAlignButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("bottomAlignButton1.SmallImage")));
            this.bottomAlignButton1.Text = "Bottom Align";
            this.bottomAlignButton1.Click += new System.EventHandler(this.bottomAlignButton_Click);
            // 
            // organizeRibbonSeparator11
            // 
            this.organizeRibbonSeparator11.Name = "organizeRibbonSeparator11";
            // 
            // expandToTallestButton1
            // 
            this.expandToTallestButton1.Name = "expandToTallestButton1";
            this.expandToTallestButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("expandToTallestButton1.SmallImage")));
            this.expandToTallestButton1.Text = "Expand to Tallest";
            this.expandToTallestButton1.Click += new System.EventHandler(this.expandToTallestButton_Click);
            // 
            // expandToWidestButton1
            // 
            this.expandToWidestButton1.Name = "expandToWidestButton1";
            this.expandToWidestButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("expandToWidestButton1.SmallImage")));
            this.expandToWidestButton1.Text = "Expand to Widest";
            this.expandToWidestButton1.Click += new System.EventHandler(this.expandToWidestButton_Click);
            // 
            // organizeRibbonSeparator21
            // 
            this.organizeRibbonSeparator21.Name = "organizeRibbonSeparator21";
            // 
            // shrinkToShortestButton1
            // 
            this.shrinkToShortestButton1.Name = "shrinkToShortestButton1";
            this.shrinkToShortestButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("shrinkToShortestButton1.SmallImage")));
            this.shrinkToShortestButton1.Text = "Shrink to Shortest";
            this.shrinkToShortestButton1.Click += new System.EventHandler(this.shrinkToShortestButton_Click);
            // 
            // shrinkToNarrowestButton1
            // 
            this.shrinkToNarrowestButton1.Name = "shrinkToNarrowestButton1";
            this.shrinkToNarrowestButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("shrinkToNarrowestButton1.SmallImage")));
            this.shrinkToNarrowestButton1.Text = "Shrink to Narrowest";
            this.shrinkToNarrowestButton1.Click += new System.EventHandler(this.shrinkToNarrowestButton_Click);
            // 
            // designRibbonGroup
            // 
            this.designRibbonGroup.Items.Add(this.ribbonSplitButtonGaugeUpdateInterval);
            this.designRibbonGroup.Items.Add(this.ribbonEditBoxGatewayThrottle);
            this.designRibbonGroup.Items.Add(this.btnReconnect);
            this.designRibbonGroup.Name = "designRibbonGroup";
            this.designRibbonGroup.Text = "Settings";
            // 
            // ribbonSplitButtonGaugeUpdateInterval
            // 
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate1);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate2);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate3);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate4);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate5);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate6);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate7);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate8);
            this.ribbonSplitButtonGaugeUpdateInterval.Items.Add(this.ribbonButtonGaugeUpdate9);
            this.ribbonSplitButtonGaugeUpdateInterval.Name = "ribbonSplitButtonGaugeUpdateInterval";
            this.ribbonSplitButtonGaugeUpdateInterval.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonSplitButtonGaugeUpdateInterval.SmallImage")));
            this.ribbonSplitButtonGaugeUpdateInterval.Text = "Gauge Update Interval (Real Time)";
            this.ribbonSplitButtonGaugeUpdateInterval.ToolTip = "Changes how often the gauges are updated.  This will not affect logging of parame" +
                "ters.";
            this.ribbonSplitButtonGaugeUpdateInterval.Click += new System.EventHandler(this.ribbonSplitButtonGaugeUpdateInterval_Click);
            // 
            // ribbonButtonGaugeUpdate1
            // 
            this.ribbonButtonGaugeUpdate1.Name = "ribbonButtonGaugeUpdate1";
            this.ribbonButtonGaugeUpdate1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate1.SmallImage")));
            this.ribbonButtonGaugeUpdate1.Tag = "0";
            this.ribbonButtonGaugeUpdate1.Text = "Real Time";
            this.ribbonButtonGaugeUpdate1.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate2
            // 
            this.ribbonButtonGaugeUpdate2.Name = "ribbonButtonGaugeUpdate2";
            this.ribbonButtonGaugeUpdate2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate2.SmallImage")));
            this.ribbonButtonGaugeUpdate2.Tag = "50";
            this.ribbonButtonGaugeUpdate2.Text = "50 ms";
            this.ribbonButtonGaugeUpdate2.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate3
            // 
            this.ribbonButtonGaugeUpdate3.Name = "ribbonButtonGaugeUpdate3";
            this.ribbonButtonGaugeUpdate3.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate3.SmallImage")));
            this.ribbonButtonGaugeUpdate3.Tag = "100";
            this.ribbonButtonGaugeUpdate3.Text = "100 ms";
            this.ribbonButtonGaugeUpdate3.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate4
            // 
            this.ribbonButtonGaugeUpdate4.Name = "ribbonButtonGaugeUpdate4";
            this.ribbonButtonGaugeUpdate4.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate4.SmallImage")));
            this.ribbonButtonGaugeUpdate4.Tag = "150";
            this.ribbonButtonGaugeUpdate4.Text = "150 ms";
            this.ribbonButtonGaugeUpdate4.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate5
            // 
            this.ribbonButtonGaugeUpdate5.Name = "ribbonButtonGaugeUpdate5";
            this.ribbonButtonGaugeUpdate5.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate5.SmallImage")));
            this.ribbonButtonGaugeUpdate5.Tag = "200";
            this.ribbonButtonGaugeUpdate5.Text = "200 ms";
            this.ribbonButtonGaugeUpdate5.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate6
            // 
            this.ribbonButtonGaugeUpdate6.Name = "ribbonButtonGaugeUpdate6";
            this.ribbonButtonGaugeUpdate6.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate6.SmallImage")));
            this.ribbonButtonGaugeUpdate6.Tag = "250";
            this.ribbonButtonGaugeUpdate6.Text = "250 ms";
            this.ribbonButtonGaugeUpdate6.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate7
            // 
            this.ribbonButtonGaugeUpdate7.Name = "ribbonButtonGaugeUpdate7";
            this.ribbonButtonGaugeUpdate7.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate7.SmallImage")));
            this.ribbonButtonGaugeUpdate7.Tag = "500";
            this.ribbonButtonGaugeUpdate7.Text = "500 ms";
            this.ribbonButtonGaugeUpdate7.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate8
            // 
            this.ribbonButtonGaugeUpdate8.Name = "ribbonButtonGaugeUpdate8";
            this.ribbonButtonGaugeUpdate8.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate8.SmallImage")));
            this.ribbonButtonGaugeUpdate8.Tag = "750";
            this.ribbonButtonGaugeUpdate8.Text = "750 ms";
            this.ribbonButtonGaugeUpdate8.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonButtonGaugeUpdate9
            // 
            this.ribbonButtonGaugeUpdate9.Name = "ribbonButtonGaugeUpdate9";
            this.ribbonButtonGaugeUpdate9.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonGaugeUpdate9.SmallImage")));
            this.ribbonButtonGaugeUpdate9.Tag = "1000";
            this.ribbonButtonGaugeUpdate9.Text = "1000 ms";
            this.ribbonButtonGaugeUpdate9.Click += new System.EventHandler(this.ribbonButtonGaugeUpdate_Click);
            // 
            // ribbonEditBoxGatewayThrottle
            // 
            this.ribbonEditBoxGatewayThrottle.Label = "Message Throttle";
            this.ribbonEditBoxGatewayThrottle.MaxLength = 4;
            this.ribbonEditBoxGatewayThrottle.Name = "ribbonEditBoxGatewayThrottle";
            this.ribbonEditBoxGatewayThrottle.TextAreaWidth = 50;
            this.ribbonEditBoxGatewayThrottle.ToolTip = "Throttles the messages sent from the ECM to the PC.  0 is off, 10 is normal, 1000" +
                " is max.  This will affect logging of parameters.";
            this.ribbonEditBoxGatewayThrottle.ChangeCommitted += new System.EventHandler(this.ribbonEditBoxGatewayThrottle_ChangeCommitted);
            // 
            // btnReconnect
            // 
            this.btnReconnect.Name = "btnReconnect";
            this.btnReconnect.Text = "Reconnect";
            this.btnReconnect.Visible = false;
            this.btnReconnect.Click += new System.EventHandler(this.btnReconnect_Click);
            // 
            // iconHideGroup
            // 
            this.iconHideGroup.Items.Add(this.ecmConnectionToggleGroup2);
            this.iconHideGroup.Items.Add(this.btnEnableDAQ1);
            this.iconHideGroup.Items.Add(this.btnEnableFaultCodes1);
            this.iconHideGroup.Items.Add(this.ribbonSeparator51);
            this.iconHideGroup.Items.Add(this.stopDAQButton1);
            this.iconHideGroup.Items.Add(this.startDAQbutton1);
            this.iconHideGroup.Items.Add(this.BLKdashboardToggleButton);
            this.iconHideGroup.Items.Add(this.BLKcalibrationToggleButton);
            this.iconHideGroup.Items.Add(this.BLKloggingToggleButton);
            this.iconHideGroup.Items.Add(this.BLKchartingToggleButton);
            this.iconHideGroup.Items.Add(this.BLKfaultCodesToggleButton);
            this.iconHideGroup.Items.Add(this.BLKsettingsToggleButton);
            this.iconHideGroup.Items.Add(this.BLKstripChartToggleButton);
            this.iconHideGroup.Name = "iconHideGroup";
            this.iconHideGroup.Text = "ICON";
            this.iconHideGroup.Visible = false;
            //
            //
            // ecmConnectionToggleGroup2
            // 
            this.ecmConnectionToggleGroup2.AllowAllButtonsUp = false;
            this.ecmConnectionToggleGroup2.Items.Add(this.BLKonlineToggleButton);
            this.ecmConnectionToggleGroup2.Name = "ecmConnectionToggleGroup2";
            // 
            // BLKonlineToggleButton
            // 
            this.BLKonlineToggleButton.Name = "BLKonlineToggleButton";
            this.BLKonlineToggleButton.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.BLKonlineToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKonlineToggleButton.SmallImage")));
            this.BLKonlineToggleButton.ToolTip = "Enables or disables device communications (F4)";
            // 
            // btnEnableDAQ1
            // 
            this.btnEnableDAQ1.Name = "btnEnableDAQ1";
            this.btnEnableDAQ1.Pressed = true;
            this.btnEnableDAQ1.Text = "Enable DAQ";
            this.btnEnableDAQ1.ToolTip = "Enables/Disables reading of the DAQ";
            this.btnEnableDAQ1.Visible = false;
            //
            // btnEnableFaultCodes1
            // 
            this.btnEnableFaultCodes1.Name = "btnEnableFaultCodes1";
            this.btnEnableFaultCodes1.Pressed = true;
            this.btnEnableFaultCodes1.Text = "Enable Fault Codes";
            this.btnEnableFaultCodes1.ToolTip = "Enables/Disables reading fault codes in the DAQ";
            this.btnEnableFaultCodes1.Visible = false;
            // 
            // ribbonSeparator51
            // 
            this.ribbonSeparator51.Name = "ribbonSeparator51";
            this.ribbonSeparator51.Visible = false;
            // 
            // stopDAQButton1
            // 
            this.stopDAQButton1.Name = "stopDAQButton1";
            this.stopDAQButton1.Text = "StopDAQ";
            this.stopDAQButton1.Visible = false;
            // 
            // startDAQbutton1
            // 
            this.startDAQbutton1.Name = "startDAQbutton1";
            this.startDAQbutton1.Text = "StartDAQ";
            this.startDAQbutton1.Visible = false;


            this.BLKdashboardToggleButton.LargeImage = Properties.Resources.DashboardW_16;
            this.BLKdashboardToggleButton.Name = "BLKdashboardToggleButton";
            this.BLKdashboardToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKdashboardToggleButton.SmallImage")));


            // 
            // BLKcalibrationToggleButton
            // 
            this.BLKcalibrationToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("BLKcalibrationToggleButton.LargeImage")));
            this.BLKcalibrationToggleButton.Name = "BLKcalibrationToggleButton";
            this.BLKcalibrationToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKcalibrationToggleButton.SmallImage")));

            // 
            // BLKloggingToggleButton
            // 
            this.BLKloggingToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("BLKloggingToggleButton.LargeImage")));
            this.BLKloggingToggleButton.Name = "BLKloggingToggleButton";
            this.BLKloggingToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKloggingToggleButton.SmallImage")));

            // 
            // BLKchartingToggleButton
            // 
            this.BLKchartingToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("BLKchartingToggleButton.LargeImage")));
            this.BLKchartingToggleButton.Name = "BLKchartingToggleButton";
            this.BLKchartingToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKchartingToggleButton.SmallImage")));

            // 
            // BLKfaultCodesToggleButton
            // 
            this.BLKfaultCodesToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("BLKfaultCodesToggleButton.LargeImage")));
            this.BLKfaultCodesToggleButton.Name = "BLKfaultCodesToggleButton";
            this.BLKfaultCodesToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKfaultCodesToggleButton.SmallImage")));
            // 
            // BLKsettingsToggleButton
            // 
            this.BLKsettingsToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("BLKsettingsToggleButton.LargeImage")));
            this.BLKsettingsToggleButton.Name = "BLKsettingsToggleButton";
            this.BLKsettingsToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKsettingsToggleButton.SmallImage")));
            // 
            // BLKstripChartToggleButton
            // 
            this.BLKstripChartToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("BLKstripChartToggleButton.LargeImage")));
            this.BLKstripChartToggleButton.Name = "BLKstripChartToggleButton";
            this.BLKstripChartToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("BLKstripChartToggleButton.SmallImage")));
            // 
            // settingsConnectionGroup_DashBoard
            // 

            this.settingsConnectionGroup_DashBoard.Items.Add(this.ecmConnectionToggleGroup11);
            this.settingsConnectionGroup_DashBoard.Name = "settingsConnectionGroup_DashBoard";
            this.settingsConnectionGroup_DashBoard.Text = "Connection";
            this.settingsConnectionGroup_DashBoard.Visible = false;
            // 
            // ecmConnectionToggleGroup11
            // 
            this.ecmConnectionToggleGroup11.AllowAllButtonsUp = false;
            this.ecmConnectionToggleGroup11.Items.Add(this.onlineToggleButton_Dashboard);
            this.ecmConnectionToggleGroup11.Items.Add(this.offlineToggleButton_DashBoard);
            this.ecmConnectionToggleGroup11.Name = "ecmConnectionToggleGroup11";
            // 
            // onlineToggleButton_Dashboard
            // 
            this.onlineToggleButton_Dashboard.LargeImage = ((System.Drawing.Image)(resources.GetObject("onlineToggleButton_Dashboard.LargeImage")));
            this.onlineToggleButton_Dashboard.Name = "onlineToggleButton_Dashboard";
            this.onlineToggleButton_Dashboard.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.onlineToggleButton_Dashboard.Text = "Online";
            this.onlineToggleButton_Dashboard.ToolTip = "Start device communications (F4)";
            this.onlineToggleButton_Dashboard.Click += new System.EventHandler(this.onlineButton_Click);
            // 
            // offlineToggleButton_DashBoard
            // 
            this.offlineToggleButton_DashBoard.LargeImage = ((System.Drawing.Image)(resources.GetObject("offlineToggleButton_DashBoard.LargeImage")));
            this.offlineToggleButton_DashBoard.Name = "offlineToggleButton_DashBoard";
            this.offlineToggleButton_DashBoard.Pressed = true;
            this.offlineToggleButton_DashBoard.Text = "Offline";
            this.offlineToggleButton_DashBoard.ToolTip = "Stop device communications (F4)";
            // 
            // calibrationTab
            // 
            this.calibrationTab.Groups.Add(this.ribbonGroup31);
            this.calibrationTab.Groups.Add(this.calibrationWorkspaceGroup);
            this.calibrationTab.Groups.Add(this.downloadGroup);
            this.calibrationTab.Groups.Add(this.calibrationOptionsGroup);
            this.calibrationTab.Groups.Add(this.uploadGroup);
            this.calibrationTab.Groups.Add(this.compareCalibrationGroup);
            this.calibrationTab.Groups.Add(this.calibrationActionsGroup);
            this.calibrationTab.Image = ((System.Drawing.Image)(resources.GetObject("calibrationTab.Image")));
            this.calibrationTab.Name = "calibrationTab";
            this.calibrationTab.Text = "Calibration";
            this.calibrationTab.ToolTip = "Calibration (Ctrl+2)";
            // 
            // ribbonGroup31
            // 
            this.ribbonGroup31.CanBeAddedToQat = false;
            this.ribbonGroup31.Items.Add(this.FENNORIOLogoBtn1);
            this.ribbonGroup31.Name = "ribbonGroup31";
            this.ribbonGroup31.Text = "About";
            // 
            // FENNORIOLogoBtn1
            // 
            this.FENNORIOLogoBtn1.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn1.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn1.LargeImage")));
            this.FENNORIOLogoBtn1.Name = "FENNORIOLogoBtn1";
            this.FENNORIOLogoBtn1.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn1.ToolTip = "About";
            this.FENNORIOLogoBtn1.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // calibrationWorkspaceGroup
            // 
            this.calibrationWorkspaceGroup.Items.Add(this.openCalibrationButton);
            this.calibrationWorkspaceGroup.Items.Add(this.saveCalibrationButton);
            this.calibrationWorkspaceGroup.Items.Add(this.saveAsCalibrationButton);
            this.calibrationWorkspaceGroup.Items.Add(this.calWorkspaceSeparator);
            this.calibrationWorkspaceGroup.Items.Add(this.compareToCalToggleButton);
            this.calibrationWorkspaceGroup.Items.Add(this.calWorkspaceSeparator1);
            this.calibrationWorkspaceGroup.Items.Add(this.calDescriptionLabel);
            this.calibrationWorkspaceGroup.Items.Add(this.calDescriptionEditBox);
            this.calibrationWorkspaceGroup.Items.Add(this.calWorkspaceSeparator2);
            this.calibrationWorkspaceGroup.Items.Add(this.undoCalButton);
            this.calibrationWorkspaceGroup.Items.Add(this.calWorkspaceSeparator3);
            this.calibrationWorkspaceGroup.Items.Add(this.calFormulaComboBox);
            this.calibrationWorkspaceGroup.Items.Add(this.applyCalFormulaButton);
            this.calibrationWorkspaceGroup.Name = "calibrationWorkspaceGroup";
            this.calibrationWorkspaceGroup.Text = "Calibration Data";
            // 
            // openCalibrationButton
            // 
            this.openCalibrationButton.Name = "openCalibrationButton";
            this.openCalibrationButton.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F9;
            this.openCalibrationButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("openCalibrationButton.SmallImage")));
            this.openCalibrationButton.Text = "Open Cal...";
            this.openCalibrationButton.ToolTip = "Open Calibration... (Shift+F9)";
            this.openCalibrationButton.Click += new System.EventHandler(this.openCalibrationButton_Click);
            // 
            // saveCalibrationButton
            // 
            this.saveCalibrationButton.Name = "saveCalibrationButton";
            this.saveCalibrationButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveCalibrationButton.SmallImage")));
            this.saveCalibrationButton.Text = "Save Cal";
            this.saveCalibrationButton.Click += new System.EventHandler(this.saveCalibrationButton_Click);
            // 
            // saveAsCalibrationButton
            // 
            this.saveAsCalibrationButton.Name = "saveAsCalibrationButton";
            this.saveAsCalibrationButton.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.saveAsCalibrationButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveAsCalibrationButton.SmallImage")));
            this.saveAsCalibrationButton.Text = "Save Cal As...";
            this.saveAsCalibrationButton.ToolTip = "Save Calibration As... (F9)";
            this.saveAsCalibrationButton.Click += new System.EventHandler(this.saveAsCalibrationButton_Click);
            // 
            // calWorkspaceSeparator
            // 
            this.calWorkspaceSeparator.Name = "calWorkspaceSeparator";
            // 
            // compareToCalToggleButton
            // 
            this.compareToCalToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("compareToCalToggleButton.LargeImage")));
            this.compareToCalToggleButton.Name = "compareToCalToggleButton";
            this.compareToCalToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("compareToCalToggleButton.SmallImage")));
            this.compareToCalToggleButton.Text = "Compare to...";
            this.compareToCalToggleButton.Click += new System.EventHandler(this.compareToCalToggleButton_Click);
            // 
            // calWorkspaceSeparator1
            // 
            this.calWorkspaceSeparator1.Name = "calWorkspaceSeparator1";
            // 
            // calDescriptionLabel
            // 
            this.calDescriptionLabel.Name = "calDescriptionLabel";
            this.calDescriptionLabel.Text = "Description";
            // 
            // calDescriptionEditBox
            // 
            this.calDescriptionEditBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.calDescriptionEditBox.EditText = " ";
            this.calDescriptionEditBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calDescriptionEditBox.ForeColor = System.Drawing.Color.Black;
            this.calDescriptionEditBox.Name = "calDescriptionEditBox";
            this.calDescriptionEditBox.Text = " ";
            // 
            // calWorkspaceSeparator2
            // 
            this.calWorkspaceSeparator2.Name = "calWorkspaceSeparator2";
            // 
            // undoCalButton
            // 
            this.undoCalButton.Enabled = false;
            this.undoCalButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("undoCalButton.LargeImage")));
            this.undoCalButton.Name = "undoCalButton";
            this.undoCalButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("undoCalButton.SmallImage")));
            this.undoCalButton.Text = "Undo Calibration";
            this.undoCalButton.Click += new System.EventHandler(this.undoCalButton_Click);
            // 
            // calWorkspaceSeparator3
            // 
            this.calWorkspaceSeparator3.Name = "calWorkspaceSeparator3";
            // 
            // calFormulaComboBox
            // 
            this.calFormulaComboBox.MaxDropDownItems = 11;
            this.calFormulaComboBox.Name = "calFormulaComboBox";
            this.calFormulaComboBox.SmallImage = ((System.Drawing.Image)(resources.GetObject("calFormulaComboBox.SmallImage")));
            this.calFormulaComboBox.DropDown += new System.EventHandler(this.calFormulaComboBox_DropDown);
            // 
            // applyCalFormulaButton
            // 
            this.applyCalFormulaButton.Enabled = false;
            this.applyCalFormulaButton.Name = "applyCalFormulaButton";
            this.applyCalFormulaButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("applyCalFormulaButton.SmallImage")));
            this.applyCalFormulaButton.Text = "Apply Formula";
            this.applyCalFormulaButton.Click += new System.EventHandler(this.applyCalFormulaButton_Click);
            // 
            // downloadGroup
            // 
            this.downloadGroup.Items.Add(this.bulkDownloadButton);
            this.downloadGroup.Items.Add(this.pageDownloadButton);
            this.downloadGroup.Items.Add(this.cellsDownloadButton);
            this.downloadGroup.Name = "downloadGroup";
            this.downloadGroup.Text = "Flash Cal";
            // 
            // bulkDownloadButton
            // 
            this.bulkDownloadButton.Name = "bulkDownloadButton";
            this.bulkDownloadButton.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F7;
            this.bulkDownloadButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("bulkDownloadButton.SmallImage")));
            this.bulkDownloadButton.Text = "Cal";
            this.bulkDownloadButton.ToolTip = "Flash all calibrations (Shift+F7)";
            this.bulkDownloadButton.Click += new System.EventHandler(this.bulkDownloadButton_Click);
            // 
            // pageDownloadButton
            // 
            this.pageDownloadButton.Name = "pageDownloadButton";
            this.pageDownloadButton.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
            this.pageDownloadButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("pageDownloadButton.SmallImage")));
            this.pageDownloadButton.Text = "Page";
            this.pageDownloadButton.ToolTip = "Flash the calibrations that are currently shown (Ctrl+D)";
            this.pageDownloadButton.Click += new System.EventHandler(this.pageDownloadButton_Click);
            // 
            // cellsDownloadButton
            // 
            this.cellsDownloadButton.Name = "cellsDownloadButton";
            this.cellsDownloadButton.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D;
            this.cellsDownloadButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("cellsDownloadButton.SmallImage")));
            this.cellsDownloadButton.Text = "Cells";
            this.cellsDownloadButton.ToolTip = "Flash only the cells that have changed (Ctrl+Shift+D)";
            this.cellsDownloadButton.Click += new System.EventHandler(this.cellsDownloadButton_Click);
            // 
            // calibrationOptionsGroup
            // 
            this.calibrationOptionsGroup.Items.Add(this.autoSyncToggleButton);
            this.calibrationOptionsGroup.Name = "calibrationOptionsGroup";
            this.calibrationOptionsGroup.Text = "Options";
            // 
            // autoSyncToggleButton
            // 
            this.autoSyncToggleButton.Name = "autoSyncToggleButton";
            this.autoSyncToggleButton.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.autoSyncToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("autoSyncToggleButton.SmallImage")));
            this.autoSyncToggleButton.Text = "AutoSync Off";
            this.autoSyncToggleButton.ToolTip = "Enable AutoSync (F8)";
            this.autoSyncToggleButton.PressedChanged += new System.EventHandler(this.autoSyncToggleButton_PressedChanged);
            // 
            // uploadGroup
            // 
            this.uploadGroup.Items.Add(this.bulkUploadButton);
            this.uploadGroup.Items.Add(this.pageUploadButton);
            this.uploadGroup.Name = "uploadGroup";
            this.uploadGroup.Text = "Read Cal";
            // 
            // bulkUploadButton
            // 
            this.bulkUploadButton.Name = "bulkUploadButton";
            this.bulkUploadButton.ShortcutKeys = System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F8;
            this.bulkUploadButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("bulkUploadButton.SmallImage")));
            this.bulkUploadButton.Text = "Cal";
            this.bulkUploadButton.ToolTip = "Read all calibrations (Shift+F8)";
            this.bulkUploadButton.Click += new System.EventHandler(this.bulkUploadButton_Click);
            // 
            // pageUploadButton
            // 
            this.pageUploadButton.Name = "pageUploadButton";
            this.pageUploadButton.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U;
            this.pageUploadButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("pageUploadButton.SmallImage")));
            this.pageUploadButton.Text = "Page";
            this.pageUploadButton.ToolTip = "Read the calibrations that are currently shown (Ctrl+U)";
            this.pageUploadButton.Click += new System.EventHandler(this.pageUploadButton_Click);
            // 
            // compareCalibrationGroup
            // 
            this.compareCalibrationGroup.Name = "compareCalibrationGroup";
            this.compareCalibrationGroup.Text = "Compare";
            this.compareCalibrationGroup.Visible = false;
            // 
            // calibrationActionsGroup
            // 
            this.calibrationActionsGroup.Enabled = false;
            this.calibrationActionsGroup.Items.Add(this.ribbonSeparator7);
            this.calibrationActionsGroup.Items.Add(this.ribbonSeparator3);
            this.calibrationActionsGroup.Items.Add(this.calFlashButton);
            this.calibrationActionsGroup.Items.Add(this.ribbonSeparator1);
            this.calibrationActionsGroup.Items.Add(this.panicButton);
            this.calibrationActionsGroup.Items.Add(this.ribbonSeparator2);
            this.calibrationActionsGroup.Items.Add(this.btnCalBaseMemory);
            this.calibrationActionsGroup.Items.Add(this.btnCalWorkingMemory);
            this.calibrationActionsGroup.Name = "calibrationActionsGroup";
            this.calibrationActionsGroup.Text = "Actions";
            this.calibrationActionsGroup.Visible = false;
            // 
            // ribbonSeparator7
            // 
            this.ribbonSeparator7.Name = "ribbonSeparator7";
            // 
            // ribbonSeparator3
            // 
            this.ribbonSeparator3.Name = "ribbonSeparator3";
            // 
            // calFlashButton
            // 
            this.calFlashButton.Enabled = false;
            this.calFlashButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("calFlashButton.LargeImage")));
            this.calFlashButton.Name = "calFlashButton";
            this.calFlashButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("calFlashButton.SmallImage")));
            this.calFlashButton.Text = "Flash";
            this.calFlashButton.Click += new System.EventHandler(this.calFlashButton_Click);
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.Name = "ribbonSeparator1";
            // 
            // panicButton
            // 
            this.panicButton.Enabled = false;
            this.panicButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("panicButton.LargeImage")));
            this.panicButton.Name = "panicButton";
            this.panicButton.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.panicButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("panicButton.SmallImage")));
            this.panicButton.Text = "Panic";
            this.panicButton.ToolTip = "Panic (F12)";
            this.panicButton.Visible = false;
            this.panicButton.Click += new System.EventHandler(this.panicButton_Click);
            // 
            // ribbonSeparator2
            // 
            this.ribbonSeparator2.Name = "ribbonSeparator2";
            this.ribbonSeparator2.Visible = false;
            // 
            // btnCalBaseMemory
            // 
            this.btnCalBaseMemory.Enabled = false;
            this.btnCalBaseMemory.Name = "btnCalBaseMemory";
            this.btnCalBaseMemory.Text = "Base Memory";
            this.btnCalBaseMemory.ToolTip = "ECM uses base memory";
            // 
            // btnCalWorkingMemory
            // 
            this.btnCalWorkingMemory.Enabled = false;
            this.btnCalWorkingMemory.Name = "btnCalWorkingMemory";
            this.btnCalWorkingMemory.Text = "Working Memory";
            this.btnCalWorkingMemory.ToolTip = "ECM uses working memory";
            // 
            // loggingTab
            // 
            this.loggingTab.Groups.Add(this.ribbonGroup32);
            this.loggingTab.Groups.Add(this.loggingWorkspaceGroup);
            this.loggingTab.Groups.Add(this.logSelectedParametersGroup);
            this.loggingTab.Groups.Add(this.logActionsGroup);
            this.loggingTab.Image = ((System.Drawing.Image)(resources.GetObject("loggingTab.Image")));
            this.loggingTab.Name = "loggingTab";
            this.loggingTab.Text = "Logging";
            this.loggingTab.ToolTip = "Logging (Ctrl+3)";
            // 
            // ribbonGroup32
            // 
            this.ribbonGroup32.CanBeAddedToQat = false;
            this.ribbonGroup32.Items.Add(this.FENNORIOLogoBtn2);
            this.ribbonGroup32.Name = "ribbonGroup32";
            this.ribbonGroup32.Text = "About";
            // 
            // FENNORIOLogoBtn2
            // 
            this.FENNORIOLogoBtn2.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn2.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn2.LargeImage")));
            this.FENNORIOLogoBtn2.Name = "FENNORIOLogoBtn2";
            this.FENNORIOLogoBtn2.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn2.ToolTip = "About";
            this.FENNORIOLogoBtn2.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // loggingWorkspaceGroup
            // 
            this.loggingWorkspaceGroup.Items.Add(this.openLogSettingsButton);
            this.loggingWorkspaceGroup.Items.Add(this.saveLogSettingsButton);
            this.loggingWorkspaceGroup.Items.Add(this.saveAsLogSettingsButton);
            this.loggingWorkspaceGroup.Name = "loggingWorkspaceGroup";
            this.loggingWorkspaceGroup.Text = "Workspace";
            // 
            // openLogSettingsButton
            // 
            this.openLogSettingsButton.Name = "openLogSettingsButton";
            this.openLogSettingsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("openLogSettingsButton.SmallImage")));
            this.openLogSettingsButton.Text = "Open Log Settings...";
            this.openLogSettingsButton.Click += new System.EventHandler(this.openLogSettingsButton_Click);
            // 
            // saveLogSettingsButton
            // 
            this.saveLogSettingsButton.Name = "saveLogSettingsButton";
            this.saveLogSettingsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveLogSettingsButton.SmallImage")));
            this.saveLogSettingsButton.Text = "Save Log Settings";
            this.saveLogSettingsButton.Click += new System.EventHandler(this.saveLogSettingsButton_Click);
            // 
            // saveAsLogSettingsButton
            // 
            this.saveAsLogSettingsButton.Name = "saveAsLogSettingsButton";
            this.saveAsLogSettingsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveAsLogSettingsButton.SmallImage")));
            this.saveAsLogSettingsButton.Text = "Save Log Settings As...";
            this.saveAsLogSettingsButton.Click += new System.EventHandler(this.saveAsLogSettingsButton_Click);
            // 
            // logSelectedParametersGroup
            // 
            this.logSelectedParametersGroup.Items.Add(this.logSetToDashboardContentsButton);
            this.logSelectedParametersGroup.Items.Add(this.logSetToMiniDashboardContentsButton);
            this.logSelectedParametersGroup.Items.Add(this.logSetToParametersTableContentsButton);
            this.logSelectedParametersGroup.Items.Add(this.logClearAllParametersButton);
            this.logSelectedParametersGroup.Name = "logSelectedParametersGroup";
            this.logSelectedParametersGroup.Text = "Selected Parameters";
            // 
            // logSetToDashboardContentsButton
            // 
            this.logSetToDashboardContentsButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("logSetToDashboardContentsButton.LargeImage")));
            this.logSetToDashboardContentsButton.Name = "logSetToDashboardContentsButton";
            this.logSetToDashboardContentsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("logSetToDashboardContentsButton.SmallImage")));
            this.logSetToDashboardContentsButton.Text = "Set to dashboard contents";
            this.logSetToDashboardContentsButton.ToolTip = "Set the selected logging parameters to the contents of the dashboard";
            this.logSetToDashboardContentsButton.Click += new System.EventHandler(this.logSetToDashboardContentsButton_Click);
            // 
            // logSetToMiniDashboardContentsButton
            // 
            this.logSetToMiniDashboardContentsButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("logSetToMiniDashboardContentsButton.LargeImage")));
            this.logSetToMiniDashboardContentsButton.Name = "logSetToMiniDashboardContentsButton";
            this.logSetToMiniDashboardContentsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("logSetToMiniDashboardContentsButton.SmallImage")));
            this.logSetToMiniDashboardContentsButton.Text = "Set to mini-dashboard contents";
            this.logSetToMiniDashboardContentsButton.ToolTip = "Set the selected logging parameters to the contents of the mini-dashboard";
            this.logSetToMiniDashboardContentsButton.Click += new System.EventHandler(this.logSetToMiniDashboardContentsButton_Click);
            // 
            // logSetToParametersTableContentsButton
            // 
            this.logSetToParametersTableContentsButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("logSetToParametersTableContentsButton.LargeImage")));
            this.logSetToParametersTableContentsButton.Name = "logSetToParametersTableContentsButton";
            this.logSetToParametersTableContentsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("logSetToParametersTableContentsButton.SmallImage")));
            this.logSetToParametersTableContentsButton.Text = "Set to parameters table contents";
            this.logSetToParametersTableContentsButton.ToolTip = "Set the selected logging parameters to the contents of the parameters table";
            this.logSetToParametersTableContentsButton.Click += new System.EventHandler(this.logSetToParametersTableContentsButton_Click);
            // 
            // logClearAllParametersButton
            // 
            this.logClearAllParametersButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("logClearAllParametersButton.LargeImage")));
            this.logClearAllParametersButton.Name = "logClearAllParametersButton";
            this.logClearAllParametersButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("logClearAllParametersButton.SmallImage")));
            this.logClearAllParametersButton.Text = "Clear All";
            this.logClearAllParametersButton.ToolTip = "Clear all of the selected logging parameters";
            this.logClearAllParametersButton.Click += new System.EventHandler(this.logClearAllParametersButton_Click);
            // 
            // logActionsGroup
            // 
            this.logActionsGroup.Items.Add(this.logRecordToggleButton);
            this.logActionsGroup.Items.Add(this.logStartTriggersToggleButton);
            this.logActionsGroup.Name = "logActionsGroup";
            this.logActionsGroup.Text = "Actions";
            // 
            // logRecordToggleButton
            // 
            this.logRecordToggleButton.Enabled = false;
            this.logRecordToggleButton.Name = "logRecordToggleButton";
            this.logRecordToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("logRecordToggleButton.SmallImage")));
            this.logRecordToggleButton.Text = "Record";
            this.logRecordToggleButton.ToolTip = "Enable/disable a logging session";
            this.logRecordToggleButton.PressedChanged += new System.EventHandler(this.logRecordToggleButton_PressedChanged);
            // 
            // logStartTriggersToggleButton
            // 
            this.logStartTriggersToggleButton.Enabled = false;
            this.logStartTriggersToggleButton.Name = "logStartTriggersToggleButton";
            this.logStartTriggersToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("logStartTriggersToggleButton.SmallImage")));
            this.logStartTriggersToggleButton.Text = "Start Triggers";
            this.logStartTriggersToggleButton.ToolTip = "Enable/disable the monitoring of start trigger conditions for automatic logging";
            this.logStartTriggersToggleButton.PressedChanged += new System.EventHandler(this.logStartTriggersToggleButton_PressedChanged);
            // 
            // chartingTab
            // 
            this.chartingTab.Groups.Add(this.ribbonGroup33);
            this.chartingTab.Groups.Add(this.chartingLogFileGroup);
            this.chartingTab.Groups.Add(this.chartingWorkspaceGroup);
            this.chartingTab.Groups.Add(this.chartingViewGroup);
            this.chartingTab.Groups.Add(this.chartingActionsGroup);
            this.chartingTab.Groups.Add(this.ribbonGroup1);
            this.chartingTab.Groups.Add(this.ribbonGroup2);
            this.chartingTab.Groups.Add(this.chartingHelpGroup);
            this.chartingTab.Image = ((System.Drawing.Image)(resources.GetObject("chartingTab.Image")));
            this.chartingTab.Name = "chartingTab";
            this.chartingTab.Text = "Charting";
            this.chartingTab.ToolTip = "Charting (Ctrl+4)";
            this.chartingTab.Select += new System.EventHandler(this.chartingTab_Select);
            // 
            // ribbonGroup33
            // 
            this.ribbonGroup33.CanBeAddedToQat = false;
            this.ribbonGroup33.Items.Add(this.FENNORIOLogoBtn3);
            this.ribbonGroup33.Name = "ribbonGroup33";
            this.ribbonGroup33.Text = "About";
            // 
            // FENNORIOLogoBtn3
            // 
            this.FENNORIOLogoBtn3.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn3.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn3.LargeImage")));
            this.FENNORIOLogoBtn3.Name = "FENNORIOLogoBtn3";
            this.FENNORIOLogoBtn3.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn3.ToolTip = "About";
            this.FENNORIOLogoBtn3.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // chartingLogFileGroup
            // 
            this.chartingLogFileGroup.Items.Add(this.chartingLogFileComboBox);
            this.chartingLogFileGroup.Items.Add(this.chartingExportToCSVButton);
            this.chartingLogFileGroup.Name = "chartingLogFileGroup";
            this.chartingLogFileGroup.Text = "Log File";
            // 
            // chartingLogFileComboBox
            // 
            this.chartingLogFileComboBox.Label = "Active";
            this.chartingLogFileComboBox.MaxDropDownItems = 11;
            this.chartingLogFileComboBox.MenuItems.Add(this.chartingLogFileMoreButton);
            this.chartingLogFileComboBox.Name = "chartingLogFileComboBox";
            this.chartingLogFileComboBox.TextAreaWidth = 150;
            this.chartingLogFileComboBox.TextChanged += new System.EventHandler(this.chartingLogFileComboBox_TextChanged);
            this.chartingLogFileComboBox.DropDown += new System.EventHandler(this.chartingLogFileComboBox_DropDown);
            // 
            // chartingLogFileMoreButton
            // 
            this.chartingLogFileMoreButton.Name = "chartingLogFileMoreButton";
            this.chartingLogFileMoreButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingLogFileMoreButton.SmallImage")));
            this.chartingLogFileMoreButton.Text = "More...";
            this.chartingLogFileMoreButton.Click += new System.EventHandler(this.chartingLogFileMoreButton_Click);
            // 
            // chartingExportToCSVButton
            // 
            this.chartingExportToCSVButton.Enabled = false;
            this.chartingExportToCSVButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("chartingExportToCSVButton.LargeImage")));
            this.chartingExportToCSVButton.Name = "chartingExportToCSVButton";
            this.chartingExportToCSVButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingExportToCSVButton.SmallImage")));
            this.chartingExportToCSVButton.Text = "Export to CSV";
            this.chartingExportToCSVButton.Click += new System.EventHandler(this.chartingExportToCSVButton_Click);
            // 
            // chartingWorkspaceGroup
            // 
            this.chartingWorkspaceGroup.Items.Add(this.openChartSettingsButton);
            this.chartingWorkspaceGroup.Items.Add(this.saveChartSettingsButton);
            this.chartingWorkspaceGroup.Items.Add(this.saveAsChartSettingsButton);
            this.chartingWorkspaceGroup.Name = "chartingWorkspaceGroup";
            this.chartingWorkspaceGroup.Text = "Workspace";
            // 
            // openChartSettingsButton
            // 
            this.openChartSettingsButton.Name = "openChartSettingsButton";
            this.openChartSettingsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("openChartSettingsButton.SmallImage")));
            this.openChartSettingsButton.Text = "Open Chart Settings...";
            this.openChartSettingsButton.Click += new System.EventHandler(this.openChartSettingsButton_Click);
            // 
            // saveChartSettingsButton
            // 
            this.saveChartSettingsButton.Name = "saveChartSettingsButton";
            this.saveChartSettingsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveChartSettingsButton.SmallImage")));
            this.saveChartSettingsButton.Text = "Save Chart Settings";
            this.saveChartSettingsButton.Click += new System.EventHandler(this.saveChartSettingsButton_Click);
            // 
            // saveAsChartSettingsButton
            // 
            this.saveAsChartSettingsButton.Name = "saveAsChartSettingsButton";
            this.saveAsChartSettingsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("saveAsChartSettingsButton.SmallImage")));
            this.saveAsChartSettingsButton.Text = "Save Chart Settings As...";
            this.saveAsChartSettingsButton.Click += new System.EventHandler(this.saveAsChartSettingsButton_Click);
            // 
            // chartingViewGroup
            // 
            this.chartingViewGroup.Items.Add(this.chartingViewToggleGroup);
            this.chartingViewGroup.Name = "chartingViewGroup";
            this.chartingViewGroup.Text = "View";
            // 
            // chartingViewToggleGroup
            // 
            this.chartingViewToggleGroup.AllowAllButtonsUp = false;
            this.chartingViewToggleGroup.Items.Add(this.chartingViewSingleToggleButton);
            this.chartingViewToggleGroup.Items.Add(this.chartingViewArrangeAllToggleButton);
            this.chartingViewToggleGroup.Items.Add(this.chartingViewOverplotToggleButton);
            this.chartingViewToggleGroup.Name = "chartingViewToggleGroup";
            // 
            // chartingViewSingleToggleButton
            // 
            this.chartingViewSingleToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("chartingViewSingleToggleButton.LargeImage")));
            this.chartingViewSingleToggleButton.Name = "chartingViewSingleToggleButton";
            this.chartingViewSingleToggleButton.Pressed = true;
            this.chartingViewSingleToggleButton.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey;
            this.chartingViewSingleToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingViewSingleToggleButton.SmallImage")));
            this.chartingViewSingleToggleButton.Text = "Single";
            this.chartingViewSingleToggleButton.ToolTip = "Single (Alt+1)";
            this.chartingViewSingleToggleButton.Click += new System.EventHandler(this.chartingViewSingleToggleButton_Click);
            // 
            // chartingViewArrangeAllToggleButton
            // 
            this.chartingViewArrangeAllToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("chartingViewArrangeAllToggleButton.LargeImage")));
            this.chartingViewArrangeAllToggleButton.Name = "chartingViewArrangeAllToggleButton";
            this.chartingViewArrangeAllToggleButton.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey;
            this.chartingViewArrangeAllToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingViewArrangeAllToggleButton.SmallImage")));
            this.chartingViewArrangeAllToggleButton.Text = "Arrange All";
            this.chartingViewArrangeAllToggleButton.ToolTip = "Arrange All (Alt+2)";
            this.chartingViewArrangeAllToggleButton.Click += new System.EventHandler(this.chartingViewArrangeAllToggleButton_Click);
            // 
            // chartingViewOverplotToggleButton
            // 
            this.chartingViewOverplotToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("chartingViewOverplotToggleButton.LargeImage")));
            this.chartingViewOverplotToggleButton.Name = "chartingViewOverplotToggleButton";
            this.chartingViewOverplotToggleButton.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey;
            this.chartingViewOverplotToggleButton.Text = "Overplot";
            this.chartingViewOverplotToggleButton.ToolTip = "Overplot (Alt+3)";
            this.chartingViewOverplotToggleButton.Click += new System.EventHandler(this.chartingViewOverplotToggleButton_Click);
            // 
            // chartingActionsGroup
            // 
            this.chartingActionsGroup.Items.Add(this.chartingZoomInButton);
            this.chartingActionsGroup.Items.Add(this.chartingZoomOutButton);
            this.chartingActionsGroup.Items.Add(this.chartingSeparator1);
            this.chartingActionsGroup.Items.Add(this.chartingXAxisComboBox);
            this.chartingActionsGroup.Name = "chartingActionsGroup";
            this.chartingActionsGroup.Text = "Actions";
            // 
            // chartingZoomInButton
            // 
            this.chartingZoomInButton.Name = "chartingZoomInButton";
            this.chartingZoomInButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingZoomInButton.SmallImage")));
            this.chartingZoomInButton.Text = "Zoom In";
            this.chartingZoomInButton.Click += new System.EventHandler(this.chartingZoomInButton_Click);
            // 
            // chartingZoomOutButton
            // 
            this.chartingZoomOutButton.Enabled = false;
            this.chartingZoomOutButton.Name = "chartingZoomOutButton";
            this.chartingZoomOutButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingZoomOutButton.SmallImage")));
            this.chartingZoomOutButton.Text = "Zoom Out";
            this.chartingZoomOutButton.Click += new System.EventHandler(this.chartingZoomOutButton_Click);
            // 
            // chartingSeparator1
            // 
            this.chartingSeparator1.Name = "chartingSeparator1";
            // 
            // chartingXAxisComboBox
            // 
            this.chartingXAxisComboBox.Label = "X-Axis";
            this.chartingXAxisComboBox.MaxDropDownItems = 10;
            this.chartingXAxisComboBox.Name = "chartingXAxisComboBox";
            this.chartingXAxisComboBox.Text = "Time";
            this.chartingXAxisComboBox.TextAreaWidth = 50;
            this.chartingXAxisComboBox.ChangeCommitted += new System.EventHandler(this.chartingXAxisComboBox_ChangeCommitted);
            this.chartingXAxisComboBox.DropDown += new System.EventHandler(this.chartingXAxisComboBox_DropDown);
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.Items.Add(this.ribbonNumericBoxMax);
            this.ribbonGroup1.Items.Add(this.ribbonNumericBoxMin);
            this.ribbonGroup1.Name = "ribbonGroup1";
            this.ribbonGroup1.Text = "Left Axis";
            // 
            // ribbonNumericBoxMax
            // 
            this.ribbonNumericBoxMax.Label = "Max";
            this.ribbonNumericBoxMax.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.ribbonNumericBoxMax.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.ribbonNumericBoxMax.Name = "ribbonNumericBoxMax";
            this.ribbonNumericBoxMax.TextAreaWidth = 30;
            // 
            // ribbonNumericBoxMin
            // 
            this.ribbonNumericBoxMin.Label = "Min ";
            this.ribbonNumericBoxMin.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.ribbonNumericBoxMin.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.ribbonNumericBoxMin.Name = "ribbonNumericBoxMin";
            this.ribbonNumericBoxMin.TextAreaWidth = 30;
            // 
            // ribbonGroup2
            // 
            this.ribbonGroup2.Items.Add(this.ribbonNumericBoxY2Max);
            this.ribbonGroup2.Items.Add(this.ribbonNumericBoxY2Min);
            this.ribbonGroup2.Name = "ribbonGroup2";
            this.ribbonGroup2.Text = "Right Axis";
            // 
            // ribbonNumericBoxY2Max
            // 
            this.ribbonNumericBoxY2Max.Label = "Max";
            this.ribbonNumericBoxY2Max.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.ribbonNumericBoxY2Max.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.ribbonNumericBoxY2Max.Name = "ribbonNumericBoxY2Max";
            this.ribbonNumericBoxY2Max.TextAreaWidth = 30;
            // 
            // ribbonNumericBoxY2Min
            // 
            this.ribbonNumericBoxY2Min.Label = "Min ";
            this.ribbonNumericBoxY2Min.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.ribbonNumericBoxY2Min.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.ribbonNumericBoxY2Min.Name = "ribbonNumericBoxY2Min";
            this.ribbonNumericBoxY2Min.TextAreaWidth = 30;
            // 
            // chartingHelpGroup
            // 
            this.chartingHelpGroup.Items.Add(this.chartingShortcutHelpButton);
            this.chartingHelpGroup.Name = "chartingHelpGroup";
            this.chartingHelpGroup.Text = "Help";
            // 
            // chartingShortcutHelpButton
            // 
            this.chartingShortcutHelpButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("chartingShortcutHelpButton.LargeImage")));
            this.chartingShortcutHelpButton.Name = "chartingShortcutHelpButton";
            this.chartingShortcutHelpButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("chartingShortcutHelpButton.SmallImage")));
            this.chartingShortcutHelpButton.Text = "Shortcut Help";
            this.chartingShortcutHelpButton.Click += new System.EventHandler(this.chartingShortcutHelpButton_Click);
            // 
            // stripChartTab
            // 
            this.stripChartTab.Enabled = false;
            this.stripChartTab.Groups.Add(this.ribbonGroup34);
            this.stripChartTab.Groups.Add(this.stripChartRibbonGroup);
            this.stripChartTab.Groups.Add(this.timerRibbonGroup);
            this.stripChartTab.Groups.Add(this.ribbonGroup4);
            this.stripChartTab.Groups.Add(this.selectedChartRibbonGroup);
            this.stripChartTab.Image = ((System.Drawing.Image)(resources.GetObject("stripChartTab.Image")));
            this.stripChartTab.Name = "stripChartTab";
            this.stripChartTab.Text = "Strip Chart";
            this.stripChartTab.Visible = false;
            // 
            // ribbonGroup34
            // 
            this.ribbonGroup34.CanBeAddedToQat = false;
            this.ribbonGroup34.Items.Add(this.FENNORIOLogoBtn4);
            this.ribbonGroup34.Name = "ribbonGroup34";
            this.ribbonGroup34.Text = "About";
            // 
            // FENNORIOLogoBtn4
            // 
            this.FENNORIOLogoBtn4.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn4.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn4.LargeImage")));
            this.FENNORIOLogoBtn4.Name = "FENNORIOLogoBtn4";
            this.FENNORIOLogoBtn4.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn4.ToolTip = "About";
            this.FENNORIOLogoBtn4.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // stripChartRibbonGroup
            // 
            this.stripChartRibbonGroup.Items.Add(this.ribbonButtonAddStripChart);
            this.stripChartRibbonGroup.Items.Add(this.ribbonButtonDeleteStripChart);
            this.stripChartRibbonGroup.Items.Add(this.ribbonButtonEditParameters);
            this.stripChartRibbonGroup.Name = "stripChartRibbonGroup";
            this.stripChartRibbonGroup.Text = "Strip Chart";
            // 
            // ribbonButtonAddStripChart
            // 
            this.ribbonButtonAddStripChart.Description = "Add a strip chart to the workspace.";
            this.ribbonButtonAddStripChart.Name = "ribbonButtonAddStripChart";
            this.ribbonButtonAddStripChart.Text = "Add Strip Chart";
            this.ribbonButtonAddStripChart.ToolTip = "Add a strip chart.";
            this.ribbonButtonAddStripChart.Click += new System.EventHandler(this.ribbonButtonAddStripChart_Click);
            // 
            // ribbonButtonDeleteStripChart
            // 
            this.ribbonButtonDeleteStripChart.Description = "Delete the current strip chart.";
            this.ribbonButtonDeleteStripChart.Name = "ribbonButtonDeleteStripChart";
            this.ribbonButtonDeleteStripChart.Text = "Delete Strip Chart";
            this.ribbonButtonDeleteStripChart.ToolTip = "Delete the current strip chart.";
            this.ribbonButtonDeleteStripChart.Click += new System.EventHandler(this.ribbonButtonDeleteStripChart_Click);
            // 
            // ribbonButtonEditParameters
            // 
            this.ribbonButtonEditParameters.Description = "Edit the parameters in use by the strip chart.";
            this.ribbonButtonEditParameters.Name = "ribbonButtonEditParameters";
            this.ribbonButtonEditParameters.Text = "Edit Parameters";
            this.ribbonButtonEditParameters.ToolTip = "Change the parameters the strip chart is currently using.";
            this.ribbonButtonEditParameters.Click += new System.EventHandler(this.ribbonButtonEditParameters_Click);
            // 
            // timerRibbonGroup
            // 
            this.timerRibbonGroup.Items.Add(this.ribbonButtonStart);
            this.timerRibbonGroup.Items.Add(this.ribbonButtonPause);
            this.timerRibbonGroup.Items.Add(this.ribbonButtonRestart);
            this.timerRibbonGroup.Name = "timerRibbonGroup";
            this.timerRibbonGroup.Text = "Timer";
            // 
            // ribbonButtonStart
            // 
            this.ribbonButtonStart.Description = "Start the timer.";
            this.ribbonButtonStart.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStart.LargeImage")));
            this.ribbonButtonStart.Name = "ribbonButtonStart";
            this.ribbonButtonStart.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonStart.SmallImage")));
            this.ribbonButtonStart.Text = "Start";
            this.ribbonButtonStart.ToolTip = "Start the timer.";
            this.ribbonButtonStart.Click += new System.EventHandler(this.ribbonButtonStart_Click);
            // 
            // ribbonButtonPause
            // 
            this.ribbonButtonPause.Description = "Pause the timer.";
            this.ribbonButtonPause.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonPause.LargeImage")));
            this.ribbonButtonPause.Name = "ribbonButtonPause";
            this.ribbonButtonPause.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonPause.SmallImage")));
            this.ribbonButtonPause.Text = "Pause";
            this.ribbonButtonPause.ToolTip = "Pause the timer.";
            this.ribbonButtonPause.Click += new System.EventHandler(this.ribbonButtonPause_Click);
            // 
            // ribbonButtonRestart
            // 
            this.ribbonButtonRestart.Description = "Restart the timer.";
            this.ribbonButtonRestart.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonRestart.LargeImage")));
            this.ribbonButtonRestart.Name = "ribbonButtonRestart";
            this.ribbonButtonRestart.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonRestart.SmallImage")));
            this.ribbonButtonRestart.Text = "Restart";
            this.ribbonButtonRestart.ToolTip = "Restart the timer.";
            this.ribbonButtonRestart.Click += new System.EventHandler(this.ribbonButtonRestart_Click);
            // 
            // ribbonGroup4
            // 
            this.ribbonGroup4.Items.Add(this.numericBoxChangeInterval);
            this.ribbonGroup4.Items.Add(this.numericBoxWindowSize);
            this.ribbonGroup4.Name = "ribbonGroup4";
            this.ribbonGroup4.Text = "All Charts";
            // 
            // numericBoxChangeInterval
            // 
            this.numericBoxChangeInterval.GapBeforeTextArea = 1;
            this.numericBoxChangeInterval.Label = "Interval (sec)";
            this.numericBoxChangeInterval.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.numericBoxChangeInterval.Name = "numericBoxChangeInterval";
            this.numericBoxChangeInterval.ToolTip = "Change the timer interval of the strip chart";
            this.numericBoxChangeInterval.ChangeCommitted += new System.EventHandler(this.numericBoxChangeInterval_ChangeCommitted);
            // 
            // numericBoxWindowSize
            // 
            this.numericBoxWindowSize.Label = "Window Size";
            this.numericBoxWindowSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericBoxWindowSize.Name = "numericBoxWindowSize";
            this.numericBoxWindowSize.ToolTip = "Change how many seconds are displayed within the window.";
            this.numericBoxWindowSize.ChangeCommitted += new System.EventHandler(this.numericBoxWindowSize_ChangeCommitted);
            // 
            // selectedChartRibbonGroup
            // 
            this.selectedChartRibbonGroup.Items.Add(this.ribbonNumericBoxSelectedIndex);
            this.selectedChartRibbonGroup.Items.Add(this.ribbonSeparator8);
            this.selectedChartRibbonGroup.Items.Add(this.numericBoxMax);
            this.selectedChartRibbonGroup.Items.Add(this.numericBoxMin);
            this.selectedChartRibbonGroup.Name = "selectedChartRibbonGroup";
            this.selectedChartRibbonGroup.Text = "Selected Chart";
            // 
            // ribbonNumericBoxSelectedIndex
            // 
            this.ribbonNumericBoxSelectedIndex.Label = "Selected Chart";
            this.ribbonNumericBoxSelectedIndex.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.ribbonNumericBoxSelectedIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.ribbonNumericBoxSelectedIndex.Name = "ribbonNumericBoxSelectedIndex";
            this.ribbonNumericBoxSelectedIndex.ToolTip = "Selects the strip chat to be modified.";
            // 
            // ribbonSeparator8
            // 
            this.ribbonSeparator8.Name = "ribbonSeparator8";
            // 
            // numericBoxMax
            // 
            this.numericBoxMax.Label = "Max";
            this.numericBoxMax.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericBoxMax.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericBoxMax.Name = "numericBoxMax";
            this.numericBoxMax.ChangeCommitted += new System.EventHandler(this.NumericBoxMax_ChangeCommitted);
            // 
            // numericBoxMin
            // 
            this.numericBoxMin.GapBeforeTextArea = 3;
            this.numericBoxMin.Label = "Min";
            this.numericBoxMin.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericBoxMin.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericBoxMin.Name = "numericBoxMin";
            this.numericBoxMin.ChangeCommitted += new System.EventHandler(this.NumericBoxMin_ChangeCommitted);
            // 
            // faultCodesTab
            // 
            this.faultCodesTab.Groups.Add(this.ribbonGroup35);
            this.faultCodesTab.Groups.Add(this.faultCodeModeGroup);
            this.faultCodesTab.Groups.Add(this.faultCodeStatusGroup);
            this.faultCodesTab.Groups.Add(this.faultCodeActionsGroup);
            this.faultCodesTab.Groups.Add(this.faultCodeDatabaseGroup);
            this.faultCodesTab.Groups.Add(this.settingsHelpGroup);
            this.faultCodesTab.Image = ((System.Drawing.Image)(resources.GetObject("faultCodesTab.Image")));
            this.faultCodesTab.Name = "faultCodesTab";
            this.faultCodesTab.Text = "Fault Codes";
            this.faultCodesTab.ToolTip = "Fault Codes (Ctrl+5)";
            // 
            // ribbonGroup35
            // 
            this.ribbonGroup35.CanBeAddedToQat = false;
            this.ribbonGroup35.Items.Add(this.FENNORIOLogoBtn5);
            this.ribbonGroup35.Name = "ribbonGroup35";
            this.ribbonGroup35.Text = "About";
            // 
            // FENNORIOLogoBtn5
            // 
            this.FENNORIOLogoBtn5.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn5.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn5.LargeImage")));
            this.FENNORIOLogoBtn5.Name = "FENNORIOLogoBtn5";
            this.FENNORIOLogoBtn5.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn5.ToolTip = "About";
            this.FENNORIOLogoBtn5.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // faultCodeModeGroup
            // 
            this.faultCodeModeGroup.Items.Add(this.faultCodeModeToggleGroup);
            this.faultCodeModeGroup.Items.Add(this.faultCodeModeHistorical2ToggleButton);
            this.faultCodeModeGroup.Name = "faultCodeModeGroup";
            this.faultCodeModeGroup.Text = "Mode";
            // 
            // faultCodeModeToggleGroup
            // 
            this.faultCodeModeToggleGroup.AllowAllButtonsUp = false;
            this.faultCodeModeToggleGroup.Items.Add(this.faultCodeModeCurrentToggleButton);
            this.faultCodeModeToggleGroup.Items.Add(this.faultCodeModeHistoricalToggleButton);
            this.faultCodeModeToggleGroup.Name = "faultCodeModeToggleGroup";
            // 
            // faultCodeModeCurrentToggleButton
            // 
            this.faultCodeModeCurrentToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("faultCodeModeCurrentToggleButton.LargeImage")));
            this.faultCodeModeCurrentToggleButton.Name = "faultCodeModeCurrentToggleButton";
            this.faultCodeModeCurrentToggleButton.Pressed = true;
            this.faultCodeModeCurrentToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("faultCodeModeCurrentToggleButton.SmallImage")));
            this.faultCodeModeCurrentToggleButton.Text = "Current Failing";
            this.faultCodeModeCurrentToggleButton.ToolTip = "Show the currently failing fault codes";
            this.faultCodeModeCurrentToggleButton.Click += new System.EventHandler(this.faultCodeModeCurrentToggleButton_Click);
            // 
            // faultCodeModeHistoricalToggleButton
            // 
            this.faultCodeModeHistoricalToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("faultCodeModeHistoricalToggleButton.LargeImage")));
            this.faultCodeModeHistoricalToggleButton.Name = "faultCodeModeHistoricalToggleButton";
            this.faultCodeModeHistoricalToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("faultCodeModeHistoricalToggleButton.SmallImage")));
            this.faultCodeModeHistoricalToggleButton.Text = "Historical Active";
            this.faultCodeModeHistoricalToggleButton.ToolTip = "Show the historical list of fault codes";
            this.faultCodeModeHistoricalToggleButton.Click += new System.EventHandler(this.faultCodeModeHistoricalToggleButton_Click);
            // 
            // faultCodeModeHistorical2ToggleButton
            // 
            this.faultCodeModeHistorical2ToggleButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("faultCodeModeHistorical2ToggleButton.LargeImage")));
            this.faultCodeModeHistorical2ToggleButton.Name = "faultCodeModeHistorical2ToggleButton";
            this.faultCodeModeHistorical2ToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("faultCodeModeHistorical2ToggleButton.SmallImage")));
            this.faultCodeModeHistorical2ToggleButton.Text = "Historical Prev Active";
            this.faultCodeModeHistorical2ToggleButton.ToolTip = "Show the historical list of fault codes";
            this.faultCodeModeHistorical2ToggleButton.Click += new System.EventHandler(this.faultCodeModeHistorical2ToggleButton_Click);
            // 
            // faultCodeStatusGroup
            // 
            this.faultCodeStatusGroup.Items.Add(this.faultCodeStatusLabel);
            this.faultCodeStatusGroup.Name = "faultCodeStatusGroup";
            this.faultCodeStatusGroup.Text = "Status";
            // 
            // faultCodeStatusLabel
            // 
            this.faultCodeStatusLabel.Name = "faultCodeStatusLabel";
            // 
            // faultCodeActionsGroup
            // 
            this.faultCodeActionsGroup.Items.Add(this.faultCodesClearButton);
            this.faultCodeActionsGroup.Name = "faultCodeActionsGroup";
            this.faultCodeActionsGroup.Text = "Actions";
            // 
            // faultCodesClearButton
            // 
            this.faultCodesClearButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("faultCodesClearButton.LargeImage")));
            this.faultCodesClearButton.Name = "faultCodesClearButton";
            this.faultCodesClearButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("faultCodesClearButton.SmallImage")));
            this.faultCodesClearButton.Text = "Clear";
            this.faultCodesClearButton.ToolTip = "Clear the historical list of fault codes";
            this.faultCodesClearButton.Click += new System.EventHandler(this.faultCodesClearButton_Click);
            // 
            // faultCodeDatabaseGroup
            // 
            this.faultCodeDatabaseGroup.Items.Add(this.selectDatabaseButton);
            this.faultCodeDatabaseGroup.Items.Add(this.searchDatabaseButton);
            this.faultCodeDatabaseGroup.Name = "faultCodeDatabaseGroup";
            this.faultCodeDatabaseGroup.Text = "Database";
            this.faultCodeDatabaseGroup.Visible = true;
            // 
            // selectDatabaseButton
            // 
            this.selectDatabaseButton.Description = "Select the fault code database you want to use.";
            this.selectDatabaseButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("selectDatabaseButton.LargeImage")));
            this.selectDatabaseButton.Name = "selectDatabaseButton";
            this.selectDatabaseButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("selectDatabaseButton.SmallImage")));
            this.selectDatabaseButton.Text = "Select Database";
            this.selectDatabaseButton.Click += new System.EventHandler(this.selectDatabaseButton_Click);
            // 
            // searchDatabaseButton
            // 
            this.searchDatabaseButton.Description = "Search the selected fault code database.";
            this.searchDatabaseButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("searchDatabaseButton.LargeImage")));
            this.searchDatabaseButton.Name = "searchDatabaseButton";
            this.searchDatabaseButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("searchDatabaseButton.SmallImage")));
            this.searchDatabaseButton.Text = "Search Database";
            this.searchDatabaseButton.Click += new System.EventHandler(this.searchDatabaseButton_Click);
            // 
            // settingsHelpGroup
            // 
            this.settingsHelpGroup.Items.Add(this.testingShortcutHelpButton);
            this.settingsHelpGroup.Name = "settingsHelpGroup";
            this.settingsHelpGroup.Text = "Help";
            // 
            // testingShortcutHelpButton
            // 
            this.testingShortcutHelpButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("testingShortcutHelpButton.LargeImage")));
            this.testingShortcutHelpButton.Name = "testingShortcutHelpButton";
            this.testingShortcutHelpButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("testingShortcutHelpButton.SmallImage")));
            this.testingShortcutHelpButton.Text = "Support Manual";
            this.testingShortcutHelpButton.ToolTip = "Opens support manual.";
            this.testingShortcutHelpButton.Click += new System.EventHandler(this.testingShortcutHelpButton_Click);
            // 
            // testConfiguratorTab
            // 
            this.testConfiguratorTab.Enabled = false;
            this.testConfiguratorTab.Groups.Add(this.ribbonGroup38);
            this.testConfiguratorTab.Groups.Add(this.tableGroup_testConfig);
            this.testConfiguratorTab.Groups.Add(this.SelectedParametersGroup_testConfig);
            this.testConfiguratorTab.Image = ((System.Drawing.Image)(resources.GetObject("testConfiguratorTab.Image")));
            this.testConfiguratorTab.Name = "testConfiguratorTab";
            this.testConfiguratorTab.Text = "Test Configurator";
            this.testConfiguratorTab.ToolTip = "Fill in testing information to collect test points for parameters.";
            this.testConfiguratorTab.Visible = false;
            // 
            // ribbonGroup38
            // 
            this.ribbonGroup38.CanBeAddedToQat = false;
            this.ribbonGroup38.Items.Add(this.FENNORIOLogoBtn_testConfig);
            this.ribbonGroup38.Name = "ribbonGroup38";
            this.ribbonGroup38.Text = "About";
            // 
            // FENNORIOLogoBtn_testConfig
            // 
            this.FENNORIOLogoBtn_testConfig.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn_testConfig.LargeImage")));
            this.FENNORIOLogoBtn_testConfig.Name = "FENNORIOLogoBtn_testConfig";
            this.FENNORIOLogoBtn_testConfig.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn_testConfig.ToolTip = "About";
            this.FENNORIOLogoBtn_testConfig.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // tableGroup_testConfig
            // 
            this.tableGroup_testConfig.Items.Add(this.exportXLSButton_testConfig);
            this.tableGroup_testConfig.Items.Add(this.exportCSVButton_testConfig);
            this.tableGroup_testConfig.Name = "tableGroup_testConfig";
            this.tableGroup_testConfig.Text = "Table";
            // 
            // exportXLSButton_testConfig
            // 
            this.exportXLSButton_testConfig.Description = "Exports the table and raw data to .xls format.";
            this.exportXLSButton_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("exportXLSButton_testConfig.LargeImage")));
            this.exportXLSButton_testConfig.Name = "exportXLSButton_testConfig";
            this.exportXLSButton_testConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("exportXLSButton_testConfig.SmallImage")));
            this.exportXLSButton_testConfig.Text = "Export to XLS";
            this.exportXLSButton_testConfig.ToolTip = "Exports the table and raw data to .xls format.";
            this.exportXLSButton_testConfig.Click += new System.EventHandler(this.exportXLSButton_Click);
            // 
            // exportCSVButton_testConfig
            // 
            this.exportCSVButton_testConfig.Description = "Exports the Raw data and table to .csv format. The table will be one file, the ra" +
    "w data will be another with _raw at the end.";
            this.exportCSVButton_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("exportCSVButton_testConfig.LargeImage")));
            this.exportCSVButton_testConfig.Name = "exportCSVButton_testConfig";
            this.exportCSVButton_testConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("exportCSVButton_testConfig.SmallImage")));
            this.exportCSVButton_testConfig.Text = "Export to CSV";
            this.exportCSVButton_testConfig.ToolTip = "Exports the Raw data and table to .csv format.";
            this.exportCSVButton_testConfig.Click += new System.EventHandler(this.exportCSVButton_Click);
            // 
            // SelectedParametersGroup_testConfig
            // 
            this.SelectedParametersGroup_testConfig.Items.Add(this.setToDashboardContentsButton_testConfig);
            this.SelectedParametersGroup_testConfig.Items.Add(this.setToMiniDashboardContentsButton_testConfig);
            this.SelectedParametersGroup_testConfig.Items.Add(this.setToParametersTableContentsButton_testConfig);
            this.SelectedParametersGroup_testConfig.Items.Add(this.clearAllParametersButton_testConfig);
            this.SelectedParametersGroup_testConfig.Name = "SelectedParametersGroup_testConfig";
            this.SelectedParametersGroup_testConfig.Text = "Selected Parameters";
            // 
            // setToDashboardContentsButton_testConfig
            // 
            this.setToDashboardContentsButton_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("setToDashboardContentsButton_testConfig.LargeImage")));
            this.setToDashboardContentsButton_testConfig.Name = "setToDashboardContentsButton_testConfig";
            this.setToDashboardContentsButton_testConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("setToDashboardContentsButton_testConfig.SmallImage")));
            this.setToDashboardContentsButton_testConfig.Text = "Set to dashboard contents";
            this.setToDashboardContentsButton_testConfig.ToolTip = "Set the selected logging parameters to the contents of the dashboard";
            this.setToDashboardContentsButton_testConfig.Click += new System.EventHandler(this.testConfigSetToDashboardContentsButton_Click);
            // 
            // setToMiniDashboardContentsButton_testConfig
            // 
            this.setToMiniDashboardContentsButton_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("setToMiniDashboardContentsButton_testConfig.LargeImage")));
            this.setToMiniDashboardContentsButton_testConfig.Name = "setToMiniDashboardContentsButton_testConfig";
            this.setToMiniDashboardContentsButton_testConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("setToMiniDashboardContentsButton_testConfig.SmallImage")));
            this.setToMiniDashboardContentsButton_testConfig.Text = "Set to mini-dashboard contents";
            this.setToMiniDashboardContentsButton_testConfig.ToolTip = "Set the selected logging parameters to the contents of the mini-dashboard";
            this.setToMiniDashboardContentsButton_testConfig.Click += new System.EventHandler(this.testConfigSetToMiniDashboardContentsButton_Click);
            // 
            // setToParametersTableContentsButton_testConfig
            // 
            this.setToParametersTableContentsButton_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("setToParametersTableContentsButton_testConfig.LargeImage")));
            this.setToParametersTableContentsButton_testConfig.Name = "setToParametersTableContentsButton_testConfig";
            this.setToParametersTableContentsButton_testConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("setToParametersTableContentsButton_testConfig.SmallImage")));
            this.setToParametersTableContentsButton_testConfig.Text = "Set to parameters table contents";
            this.setToParametersTableContentsButton_testConfig.ToolTip = "Set the selected logging parameters to the contents of the parameters table";
            this.setToParametersTableContentsButton_testConfig.Click += new System.EventHandler(this.testConfigSetToParametersTableContentsButton_Click);
            // 
            // clearAllParametersButton_testConfig
            // 
            this.clearAllParametersButton_testConfig.LargeImage = ((System.Drawing.Image)(resources.GetObject("clearAllParametersButton_testConfig.LargeImage")));
            this.clearAllParametersButton_testConfig.Name = "clearAllParametersButton_testConfig";
            this.clearAllParametersButton_testConfig.SmallImage = ((System.Drawing.Image)(resources.GetObject("clearAllParametersButton_testConfig.SmallImage")));
            this.clearAllParametersButton_testConfig.Text = "Clear All";
            this.clearAllParametersButton_testConfig.ToolTip = "Clear all of the selected logging parameters";
            this.clearAllParametersButton_testConfig.Click += new System.EventHandler(this.testConfigClearAllParametersButton_Click);
            // 
            // settingsTab
            // 
            this.settingsTab.Enabled = false;
            this.settingsTab.Groups.Add(this.ribbonGroup37);
            this.settingsTab.Groups.Add(this.settingsECMGroup);
            this.settingsTab.Groups.Add(this.settingsSlewGroup);
            this.settingsTab.Groups.Add(this.settingsCalibrationKeyGroup);
            this.settingsTab.Groups.Add(this.settingsActionsGroup);
            this.settingsTab.Image = ((System.Drawing.Image)(resources.GetObject("settingsTab.Image")));
            this.settingsTab.Name = "settingsTab";
            this.settingsTab.Text = "Settings";
            this.settingsTab.ToolTip = "Settings (Ctrl+6)";
            this.settingsTab.Visible = false;
            // 
            // ribbonGroup37
            // 
            this.ribbonGroup37.CanBeAddedToQat = false;
            this.ribbonGroup37.Items.Add(this.FENNORIOLogoBtn7);
            this.ribbonGroup37.Name = "ribbonGroup37";
            this.ribbonGroup37.Text = "About";
            // 
            // FENNORIOLogoBtn7
            // 
            this.FENNORIOLogoBtn7.CanBeAddedToQat = false;
            this.FENNORIOLogoBtn7.LargeImage = ((System.Drawing.Image)(resources.GetObject("FENNORIOLogoBtn7.LargeImage")));
            this.FENNORIOLogoBtn7.Name = "FENNORIOLogoBtn7";
            this.FENNORIOLogoBtn7.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.TextAboveImage;
            this.FENNORIOLogoBtn7.ToolTip = "About";
            this.FENNORIOLogoBtn7.Click += new System.EventHandler(this.FENNORIOLogoBtn_Click);
            // 
            // settingsECMGroup
            // 
            this.settingsECMGroup.Items.Add(this.ribbonLabel1);
            this.settingsECMGroup.Items.Add(this.activeECMComboBox);
            this.settingsECMGroup.Name = "settingsECMGroup";
            this.settingsECMGroup.Text = "ECM";
            // 
            // ribbonLabel1
            // 
            this.ribbonLabel1.Name = "ribbonLabel1";
            this.ribbonLabel1.Text = "Active ECM";
            // 
            // activeECMComboBox
            // 
            this.activeECMComboBox.MaxDropDownItems = 11;
            this.activeECMComboBox.MenuItems.Add(this.activeECMMoreButton);
            this.activeECMComboBox.Name = "activeECMComboBox";
            this.activeECMComboBox.ToolTip = "Select the active ECM configuration file";
            this.activeECMComboBox.ChangeCommitted += new System.EventHandler(this.activeECMComboBox_ChangeCommitted);
            this.activeECMComboBox.DropDown += new System.EventHandler(this.activeECMComboBox_DropDown);
            // 
            // activeECMMoreButton
            // 
            this.activeECMMoreButton.Name = "activeECMMoreButton";
            this.activeECMMoreButton.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.activeECMMoreButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("activeECMMoreButton.SmallImage")));
            this.activeECMMoreButton.Text = "More...";
            this.activeECMMoreButton.ToolTip = "More ECM Files... (F5)";
            this.activeECMMoreButton.Click += new System.EventHandler(this.activeECMMoreButton_Click);
            // 
            // settingsSlewGroup
            // 
            this.settingsSlewGroup.Items.Add(this.slewConnectionLabel);
            this.settingsSlewGroup.Items.Add(this.slewConnectionToggleGroup);
            this.settingsSlewGroup.Name = "settingsSlewGroup";
            this.settingsSlewGroup.Text = "Slew";
            // 
            // slewConnectionLabel
            // 
            this.slewConnectionLabel.Name = "slewConnectionLabel";
            this.slewConnectionLabel.Text = "On Slew Connection...";
            // 
            // slewConnectionToggleGroup
            // 
            this.slewConnectionToggleGroup.Items.Add(this.slewConnectionAutoUploadToggleButton);
            this.slewConnectionToggleGroup.Items.Add(this.slewConnectionAutoDownloadToggleButton);
            this.slewConnectionToggleGroup.Name = "slewConnectionToggleGroup";
            // 
            // slewConnectionAutoUploadToggleButton
            // 
            this.slewConnectionAutoUploadToggleButton.Name = "slewConnectionAutoUploadToggleButton";
            this.slewConnectionAutoUploadToggleButton.Pressed = true;
            this.slewConnectionAutoUploadToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("slewConnectionAutoUploadToggleButton.SmallImage")));
            this.slewConnectionAutoUploadToggleButton.Text = "Read";
            this.slewConnectionAutoUploadToggleButton.ToolTip = "Read all slew variables on connection";
            this.slewConnectionAutoUploadToggleButton.Click += new System.EventHandler(this.slewConnectionAutoUploadToggleButton_Click);
            // 
            // slewConnectionAutoDownloadToggleButton
            // 
            this.slewConnectionAutoDownloadToggleButton.Name = "slewConnectionAutoDownloadToggleButton";
            this.slewConnectionAutoDownloadToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("slewConnectionAutoDownloadToggleButton.SmallImage")));
            this.slewConnectionAutoDownloadToggleButton.Text = "Flash";
            this.slewConnectionAutoDownloadToggleButton.ToolTip = "Flash all slew variables on connection";
            this.slewConnectionAutoDownloadToggleButton.Click += new System.EventHandler(this.slewConnectionAutoDownloadToggleButton_Click);
            // 
            // settingsCalibrationKeyGroup
            // 
            this.settingsCalibrationKeyGroup.Items.Add(this.userCalKeyEditBox1);
            this.settingsCalibrationKeyGroup.Items.Add(this.ecmCalKeySeparator1);
            this.settingsCalibrationKeyGroup.Items.Add(this.userCalKeyEditBox2);
            this.settingsCalibrationKeyGroup.Items.Add(this.ecmCalKeySeparator2);
            this.settingsCalibrationKeyGroup.Items.Add(this.userCalKeyEditBox3);
            this.settingsCalibrationKeyGroup.Items.Add(this.ecmCalKeySeparator3);
            this.settingsCalibrationKeyGroup.Items.Add(this.userCalKeyEditBox4);
            this.settingsCalibrationKeyGroup.Items.Add(this.ecmCalKeySeparator4);
            this.settingsCalibrationKeyGroup.Items.Add(this.clearUserCalKeyButton);
            this.settingsCalibrationKeyGroup.Name = "settingsCalibrationKeyGroup";
            this.settingsCalibrationKeyGroup.Text = "Calibration Key";
            // 
            // userCalKeyEditBox1
            // 
            this.userCalKeyEditBox1.MaxLength = 3;
            this.userCalKeyEditBox1.Name = "userCalKeyEditBox1";
            this.userCalKeyEditBox1.TextAreaWidth = 30;
            this.userCalKeyEditBox1.ChangeCommitted += new System.EventHandler(this.userCalKeyEditBox_ChangeCommitted);
            // 
            // ecmCalKeySeparator1
            // 
            this.ecmCalKeySeparator1.Name = "ecmCalKeySeparator1";
            // 
            // userCalKeyEditBox2
            // 
            this.userCalKeyEditBox2.MaxLength = 3;
            this.userCalKeyEditBox2.Name = "userCalKeyEditBox2";
            this.userCalKeyEditBox2.TextAreaWidth = 30;
            this.userCalKeyEditBox2.ChangeCommitted += new System.EventHandler(this.userCalKeyEditBox_ChangeCommitted);
            // 
            // ecmCalKeySeparator2
            // 
            this.ecmCalKeySeparator2.Name = "ecmCalKeySeparator2";
            // 
            // userCalKeyEditBox3
            // 
            this.userCalKeyEditBox3.MaxLength = 3;
            this.userCalKeyEditBox3.Name = "userCalKeyEditBox3";
            this.userCalKeyEditBox3.TextAreaWidth = 30;
            this.userCalKeyEditBox3.ChangeCommitted += new System.EventHandler(this.userCalKeyEditBox_ChangeCommitted);
            // 
            // ecmCalKeySeparator3
            // 
            this.ecmCalKeySeparator3.Name = "ecmCalKeySeparator3";
            // 
            // userCalKeyEditBox4
            // 
            this.userCalKeyEditBox4.MaxLength = 3;
            this.userCalKeyEditBox4.Name = "userCalKeyEditBox4";
            this.userCalKeyEditBox4.TextAreaWidth = 30;
            this.userCalKeyEditBox4.ChangeCommitted += new System.EventHandler(this.userCalKeyEditBox_ChangeCommitted);
            // 
            // ecmCalKeySeparator4
            // 
            this.ecmCalKeySeparator4.Name = "ecmCalKeySeparator4";
            // 
            // clearUserCalKeyButton
            // 
            this.clearUserCalKeyButton.Enabled = false;
            this.clearUserCalKeyButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("clearUserCalKeyButton.LargeImage")));
            this.clearUserCalKeyButton.Name = "clearUserCalKeyButton";
            this.clearUserCalKeyButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("clearUserCalKeyButton.SmallImage")));
            this.clearUserCalKeyButton.Text = "Clear Stored Key";
            this.clearUserCalKeyButton.Click += new System.EventHandler(this.clearUserCalKeyButton_Click);
            // 
            // settingsActionsGroup
            // 
            this.settingsActionsGroup.Items.Add(this.expressDownloadCalibrationButton);
            this.settingsActionsGroup.Items.Add(this.flashFirmwareButton);
            this.settingsActionsGroup.Name = "settingsActionsGroup";
            this.settingsActionsGroup.Text = "Actions";
            // 
            // expressDownloadCalibrationButton
            // 
            this.expressDownloadCalibrationButton.Enabled = false;
            this.expressDownloadCalibrationButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("expressDownloadCalibrationButton.LargeImage")));
            this.expressDownloadCalibrationButton.Name = "expressDownloadCalibrationButton";
            this.expressDownloadCalibrationButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("expressDownloadCalibrationButton.SmallImage")));
            this.expressDownloadCalibrationButton.Text = "Express Flash Calibration";
            this.expressDownloadCalibrationButton.Click += new System.EventHandler(this.expressDownloadCalibrationButton_Click);
            // 
            // flashFirmwareButton
            // 
            this.flashFirmwareButton.Enabled = false;
            this.flashFirmwareButton.LargeImage = ((System.Drawing.Image)(resources.GetObject("flashFirmwareButton.LargeImage")));
            this.flashFirmwareButton.Name = "flashFirmwareButton";
            this.flashFirmwareButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("flashFirmwareButton.SmallImage")));
            this.flashFirmwareButton.Text = "Flash Firmware";
            this.flashFirmwareButton.Visible = false;
            this.flashFirmwareButton.Click += new System.EventHandler(this.flashFirmwareButton_Click);
            // 
            // statusBar
            // 
            this.statusBar.LeftPaneItems.Add(this.statusBarConnectionOnlineButton);
            this.statusBar.LeftPaneItems.Add(this.statusBarSeparator1);
            this.statusBar.LeftPaneItems.Add(this.statusBarConnectionTimeLabel);
            this.statusBar.LeftPaneItems.Add(this.statusBarSeparator2);
            this.statusBar.LeftPaneItems.Add(this.designModeStatusBarToggleButton);
            this.statusBar.LeftPaneItems.Add(this.statusBarSeparator3);
            this.statusBar.LeftPaneItems.Add(this.autoSyncStatusBarToggleButton);
            this.statusBar.LeftPaneItems.Add(this.statusBarSeparator4);
            this.statusBar.Location = new System.Drawing.Point(0, 651);
            this.statusBar.Name = "statusBar";
            this.statusBar.RightPaneItems.Add(this.statusBarMessage);
            this.statusBar.RightPaneItems.Add(this.statusBarCancelButton);
            this.statusBar.RightPaneItems.Add(this.statusBarProgressBar);
            this.statusBar.Size = new System.Drawing.Size(1254, 23);
            // 
            // statusBarConnectionOnlineButton
            // 
            this.statusBarConnectionOnlineButton.Name = "statusBarConnectionOnlineButton";
            this.statusBarConnectionOnlineButton.SelectableInListItem = true;
            this.statusBarConnectionOnlineButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("statusBarConnectionOnlineButton.SmallImage")));
            this.statusBarConnectionOnlineButton.Text = "Offline";
            this.statusBarConnectionOnlineButton.ToolTip = "Enables or disables device communications (F4)";
            this.statusBarConnectionOnlineButton.Click += new System.EventHandler(this.onlineButton_Click);
            // 
            // statusBarSeparator1
            // 
            this.statusBarSeparator1.Name = "statusBarSeparator1";
            // 
            // statusBarConnectionTimeLabel
            // 
            this.statusBarConnectionTimeLabel.Name = "statusBarConnectionTimeLabel";
            this.statusBarConnectionTimeLabel.Text = "Time: 00:00:00";
            // 
            // statusBarSeparator2
            // 
            this.statusBarSeparator2.Name = "statusBarSeparator2";
            // 
            // designModeStatusBarToggleButton
            // 
            this.designModeStatusBarToggleButton.Name = "designModeStatusBarToggleButton";
            this.designModeStatusBarToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("designModeStatusBarToggleButton.SmallImage")));
            this.designModeStatusBarToggleButton.Text = "Design Mode Off";
            this.designModeStatusBarToggleButton.ToolTip = "Enable Design Mode (Ctrl+Shift+M)";
            this.designModeStatusBarToggleButton.Click += new System.EventHandler(this.designModeStatusBarToggleButton_Click);
            // 
            // statusBarSeparator3
            // 
            this.statusBarSeparator3.Name = "statusBarSeparator3";
            // 
            // autoSyncStatusBarToggleButton
            // 
            this.autoSyncStatusBarToggleButton.Name = "autoSyncStatusBarToggleButton";
            this.autoSyncStatusBarToggleButton.SelectableInListItem = true;
            this.autoSyncStatusBarToggleButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("autoSyncStatusBarToggleButton.SmallImage")));
            this.autoSyncStatusBarToggleButton.Text = "AutoSync Off";
            this.autoSyncStatusBarToggleButton.ToolTip = "Enable AutoSync (F8)";
            this.autoSyncStatusBarToggleButton.PressedChanged += new System.EventHandler(this.autoSyncStatusBarToggleButton_PressedChanged);
            // 
            // statusBarSeparator4
            // 
            this.statusBarSeparator4.Name = "statusBarSeparator4";
            // 
            // statusBarMessage
            // 
            this.statusBarMessage.Name = "statusBarMessage";
            this.statusBarMessage.Text = "Ready";
            // 
            // statusBarCancelButton
            // 
            this.statusBarCancelButton.Name = "statusBarCancelButton";
            this.statusBarCancelButton.Text = "Cancel";
            this.statusBarCancelButton.Visible = false;
            // 
            // statusBarProgressBar
            // 
            this.statusBarProgressBar.Name = "statusBarProgressBar";
            this.statusBarProgressBar.Visible = false;
            // 
            // ribbonButton47
            // 
            this.ribbonButton47.Name = "ribbonButton47";
            this.ribbonButton47.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton47.SmallImage")));
            this.ribbonButton47.Text = "Open";
            // 
            // ribbonButton38
            // 
            this.ribbonButton38.Name = "ribbonButton38";
            this.ribbonButton38.Text = "MT 20";
            // 
            // ribbonButton37
            // 
            this.ribbonButton37.Name = "ribbonButton37";
            this.ribbonButton37.Text = "MEFI 5A";
            // 
            // ribbonButton36
            // 
            this.ribbonButton36.Name = "ribbonButton36";
            this.ribbonButton36.Text = "MEFI 4B";
            // 
            // saveWorkspaceFileDialog
            // 
            this.saveWorkspaceFileDialog.DefaultExt = "tcw";
            this.saveWorkspaceFileDialog.Filter = "FENNORIO Workspaces (*.tcw)|*.tcw|All files (*.*)|*.*";
            this.saveWorkspaceFileDialog.Title = "Save workspace file";
            // 
            // openWorkspaceFileDialog
            // 
            this.openWorkspaceFileDialog.DefaultExt = "tcw";
            this.openWorkspaceFileDialog.Filter = "FENNORIO Workspaces (*.tcw)|*.tcw|All files (*.*)|*.*";
            this.openWorkspaceFileDialog.Title = "Open workspace file";
            // 
            // loggingTimer
            // 
            this.loggingTimer.Interval = 1000;
            this.loggingTimer.Tick += new System.EventHandler(this.loggingTimer_Tick);
            // 
            // connectionTimer
            // 
            this.connectionTimer.Interval = 1000;
            this.connectionTimer.Tick += new System.EventHandler(this.connectionTimer_Tick);
            // 
            // openLogFileDialog
            // 
            this.openLogFileDialog.DefaultExt = "log";
            this.openLogFileDialog.Filter = "FENNORIO Log files (*.log)|*.log|All files (*.*)|*.*";
            this.openLogFileDialog.Title = "Open log file";
            // 
            // toolWindowDockingTab
            // 
            this.toolWindowDockingTab.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.toolWindowDockingTab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolWindowDockingTab.CanAutoHide = true;
            this.toolWindowDockingTab.CanMoveTabs = true;
            this.toolWindowDockingTab.Controls.Add(this.chartParametersTabPage);
            this.toolWindowDockingTab.Controls.Add(this.miniDashboardTabPage);
            this.toolWindowDockingTab.Controls.Add(this.parametersTableTabPage);
            this.toolWindowDockingTab.Controls.Add(this.slewTabPage);
            this.toolWindowDockingTab.Controls.Add(this.guageListTabPage);
            this.toolWindowDockingTab.Controls.Add(this.stripChartTabPage);
            this.toolWindowDockingTab.HotTrack = true;
            this.toolWindowDockingTab.Location = new System.Drawing.Point(0, 0);
            this.toolWindowDockingTab.Name = "toolWindowDockingTab";
            this.toolWindowDockingTab.SelectedIndex = 5;
            this.toolWindowDockingTab.ShowCaption = true;
            this.toolWindowDockingTab.Size = new System.Drawing.Size(1254, 175);
            this.toolWindowDockingTab.TabIndex = 0;
            this.toolWindowDockingTab.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FitToImage;
            this.toolWindowDockingTab.TabsSpacing = 5;
            this.toolWindowDockingTab.TabStyle = C1.Win.C1Command.TabStyleEnum.Controls;
            this.toolWindowDockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.toolWindowDockingTab.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.toolWindowDockingTab.TabPageClosing += new C1.Win.C1Command.TabPageCancelEventHandler(this.toolWindowDockingTab_TabPageClosing);
            this.toolWindowDockingTab.VisibleChanged += new System.EventHandler(this.toolWindowDockingTab_VisibleChanged);
            // 
            // chartParametersTabPage
            // 
            this.chartParametersTabPage.BackColor = System.Drawing.Color.White;
            this.chartParametersTabPage.CaptionVisible = true;
            this.chartParametersTabPage.Image = ((System.Drawing.Image)(resources.GetObject("chartParametersTabPage.Image")));
            this.chartParametersTabPage.Location = new System.Drawing.Point(0, 3);
            this.chartParametersTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.chartParametersTabPage.Name = "chartParametersTabPage";
            this.chartParametersTabPage.Size = new System.Drawing.Size(1254, 147);
            this.chartParametersTabPage.TabIndex = 0;
            this.chartParametersTabPage.TabVisible = false;
            this.chartParametersTabPage.Text = "Chart Parameters";
            // 
            // miniDashboardTabPage
            // 
            this.miniDashboardTabPage.BackColor = System.Drawing.Color.White;
            this.miniDashboardTabPage.CaptionVisible = true;
            this.miniDashboardTabPage.Image = ((System.Drawing.Image)(resources.GetObject("miniDashboardTabPage.Image")));
            this.miniDashboardTabPage.Location = new System.Drawing.Point(0, 3);
            this.miniDashboardTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.miniDashboardTabPage.Name = "miniDashboardTabPage";
            this.miniDashboardTabPage.Size = new System.Drawing.Size(1254, 147);
            this.miniDashboardTabPage.TabIndex = 1;
            this.miniDashboardTabPage.Text = "Mini-Dashboard";
            // 
            // parametersTableTabPage
            // 
            this.parametersTableTabPage.BackColor = System.Drawing.Color.White;
            this.parametersTableTabPage.CaptionVisible = true;
            this.parametersTableTabPage.Image = ((System.Drawing.Image)(resources.GetObject("parametersTableTabPage.Image")));
            this.parametersTableTabPage.Location = new System.Drawing.Point(0, 3);
            this.parametersTableTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.parametersTableTabPage.Name = "parametersTableTabPage";
            this.parametersTableTabPage.Size = new System.Drawing.Size(1254, 147);
            this.parametersTableTabPage.TabIndex = 2;
            this.parametersTableTabPage.Text = "Parameters Table";
            // 
            // slewTabPage
            // 
            this.slewTabPage.BackColor = System.Drawing.Color.White;
            this.slewTabPage.CaptionVisible = true;
            this.slewTabPage.Image = ((System.Drawing.Image)(resources.GetObject("slewTabPage.Image")));
            this.slewTabPage.Location = new System.Drawing.Point(0, 3);
            this.slewTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.slewTabPage.Name = "slewTabPage";
            this.slewTabPage.Size = new System.Drawing.Size(1254, 147);
            this.slewTabPage.TabIndex = 3;
            this.slewTabPage.Text = "Slew";
            //
            // guageListTabPage
            //
            this.guageListTabPage.BackColor = System.Drawing.Color.White;
            this.guageListTabPage.CaptionVisible = true;
            this.guageListTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guageListTabPage.Location = new System.Drawing.Point(0, 3);
            this.guageListTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.guageListTabPage.Name = "guageListTabPage";
            this.guageListTabPage.Size = new System.Drawing.Size(1254, 147);
            this.guageListTabPage.TabIndex = 4;
            this.guageListTabPage.Text = "Guage List";
            // 
            // stripChartTabPage
            // 
            this.stripChartTabPage.CaptionVisible = true;
            this.stripChartTabPage.Enabled = false;
            this.stripChartTabPage.Image = ((System.Drawing.Image)(resources.GetObject("stripChartTabPage.Image")));
            this.stripChartTabPage.Location = new System.Drawing.Point(0, 3);
            this.stripChartTabPage.Name = "stripChartTabPage";
            this.stripChartTabPage.Size = new System.Drawing.Size(1254, 147);
            this.stripChartTabPage.TabIndex = 3;
            this.stripChartTabPage.TabVisible = false;
            this.stripChartTabPage.Text = "Strip Chart";
            this.stripChartTabPage.Visible = false;
            // 
            // toolWindowCommandDock
            // 
            this.toolWindowCommandDock.Controls.Add(this.toolWindowDockingTab);
            this.toolWindowCommandDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolWindowCommandDock.Id = 5;
            this.toolWindowCommandDock.Location = new System.Drawing.Point(0, 476);
            this.toolWindowCommandDock.Name = "toolWindowCommandDock";
            this.toolWindowCommandDock.Size = new System.Drawing.Size(1254, 175);
            // 
            // contentDockingTab
            // 
            this.contentDockingTab.Controls.Add(this.contentDockingTabPage);
            this.contentDockingTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentDockingTab.Location = new System.Drawing.Point(300, 153);
            this.contentDockingTab.Name = "contentDockingTab";
            this.contentDockingTab.ShowSingleTab = false;
            this.contentDockingTab.Size = new System.Drawing.Size(954, 323);
            this.contentDockingTab.TabIndex = 3;
            this.contentDockingTab.TabsSpacing = 5;
            this.contentDockingTab.TabStyle = C1.Win.C1Command.TabStyleEnum.Controls;
            this.contentDockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.contentDockingTab.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // contentDockingTabPage
            // 
            this.contentDockingTabPage.BackColor = System.Drawing.Color.White;
            this.contentDockingTabPage.Location = new System.Drawing.Point(1, 1);
            this.contentDockingTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.contentDockingTabPage.Name = "contentDockingTabPage";
            this.contentDockingTabPage.Size = new System.Drawing.Size(952, 321);
            this.contentDockingTabPage.TabIndex = 0;
            this.contentDockingTabPage.Text = "Content Page";
            // 
            // openECMFileDialog
            // 
            this.openECMFileDialog.DefaultExt = "axm";
            this.openECMFileDialog.Filter = "AXM Files (*.axm)|*.axm|All Files (*.*)|*.*";
            this.openECMFileDialog.Title = "Open ECM file";
            // 
            // calibrationTreeCommandDock
            // 
            this.calibrationTreeCommandDock.Controls.Add(this.calibrationTreeDockingTab);
            this.calibrationTreeCommandDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.calibrationTreeCommandDock.Id = 6;
            this.calibrationTreeCommandDock.Location = new System.Drawing.Point(0, 153);
            this.calibrationTreeCommandDock.Name = "calibrationTreeCommandDock";
            this.calibrationTreeCommandDock.Size = new System.Drawing.Size(300, 323);
            // 
            // calibrationTreeDockingTab
            // 
            this.calibrationTreeDockingTab.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.calibrationTreeDockingTab.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.calibrationTreeDockingTab.CanAutoHide = true;
            this.calibrationTreeDockingTab.CanCloseTabs = true;
            this.calibrationTreeDockingTab.CanMoveTabs = true;
            this.calibrationTreeDockingTab.Controls.Add(this.calibrationTreeDockingTabPage);
            this.calibrationTreeDockingTab.Location = new System.Drawing.Point(0, 0);
            this.calibrationTreeDockingTab.Name = "calibrationTreeDockingTab";
            this.calibrationTreeDockingTab.ShowCaption = true;
            this.calibrationTreeDockingTab.ShowSingleTab = false;
            this.calibrationTreeDockingTab.Size = new System.Drawing.Size(300, 323);
            this.calibrationTreeDockingTab.TabIndex = 0;
            this.calibrationTreeDockingTab.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FitToImage;
            this.calibrationTreeDockingTab.TabsSpacing = 5;
            this.calibrationTreeDockingTab.TabStyle = C1.Win.C1Command.TabStyleEnum.Controls;
            this.calibrationTreeDockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.calibrationTreeDockingTab.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.calibrationTreeDockingTab.TabPageClosing += new C1.Win.C1Command.TabPageCancelEventHandler(this.calibrationTreeDockingTab_TabPageClosing);
            this.calibrationTreeDockingTab.VisibleChanged += new System.EventHandler(this.calibrationTreeDockingTab_VisibleChanged);
            // 
            // calibrationTreeDockingTabPage
            // 
            this.calibrationTreeDockingTabPage.BackColor = System.Drawing.Color.White;
            this.calibrationTreeDockingTabPage.CaptionVisible = true;
            this.calibrationTreeDockingTabPage.Location = new System.Drawing.Point(0, 0);
            this.calibrationTreeDockingTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.calibrationTreeDockingTabPage.Name = "calibrationTreeDockingTabPage";
            this.calibrationTreeDockingTabPage.Size = new System.Drawing.Size(297, 322);
            this.calibrationTreeDockingTabPage.TabIndex = 0;
            this.calibrationTreeDockingTabPage.TabVisible = false;
            this.calibrationTreeDockingTabPage.Text = "Calibration Tree";
            // 
            // openCalibrationDialog
            // 
            this.openCalibrationDialog.DefaultExt = "cal";
            this.openCalibrationDialog.Filter = "Calibration Files (*.cal)|*.cal|All Files (*.*)|*.*";
            this.openCalibrationDialog.Title = "Open calibration file";
            // 
            // saveCalibrationDialog
            // 
            this.saveCalibrationDialog.DefaultExt = "cal";
            this.saveCalibrationDialog.Filter = "Calibration Files (*.cal)|*.cal|All Files (*.*)|*.*";
            this.saveCalibrationDialog.Title = "Save calibration file";
            // 
            // ECMFlashMenu
            // 
            this.ECMFlashMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.CreateCalMenuItem_ECMFlash,
            this.SelectCalDatabase_ECMFlash,
            this.SelectParameters_ECMFlash,
            this.SerialPortOptions_ECMFlash,
            this.AboutMenuItem_ECMFlash});
            // 
            // CreateCalMenuItem_ECMFlash
            // 
            this.CreateCalMenuItem_ECMFlash.Index = 0;
            this.CreateCalMenuItem_ECMFlash.Text = "Create Calibration Database";
            // 
            // SelectCalDatabase_ECMFlash
            // 
            this.SelectCalDatabase_ECMFlash.Index = 1;
            this.SelectCalDatabase_ECMFlash.Text = "Select Cal Database";
            // 
            // SelectParameters_ECMFlash
            // 
            this.SelectParameters_ECMFlash.Index = 2;
            this.SelectParameters_ECMFlash.Text = "Select Parameters";
            // 
            // SerialPortOptions_ECMFlash
            // 
            this.SerialPortOptions_ECMFlash.Index = 3;
            this.SerialPortOptions_ECMFlash.Text = "Serial Port Options";
            // 
            // AboutMenuItem_ECMFlash
            // 
            this.AboutMenuItem_ECMFlash.Index = 4;
            this.AboutMenuItem_ECMFlash.Text = "About";
            this.AboutMenuItem_ECMFlash.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // calibrationTreeImageList
            // 
            this.calibrationTreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("calibrationTreeImageList.ImageStream")));
            this.calibrationTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.calibrationTreeImageList.Images.SetKeyName(0, "");
            this.calibrationTreeImageList.Images.SetKeyName(1, "");
            this.calibrationTreeImageList.Images.SetKeyName(2, "");
            this.calibrationTreeImageList.Images.SetKeyName(3, "");
            this.calibrationTreeImageList.Images.SetKeyName(4, "");
            this.calibrationTreeImageList.Images.SetKeyName(5, "");
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1254, 674);
            this.Controls.Add(this.contentDockingTab);
            this.Controls.Add(this.calibrationTreeCommandDock);
            this.Controls.Add(this.toolWindowCommandDock);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FENNORIO";
            this.VisualStyleHolder = C1.Win.C1Ribbon.VisualStyle.Office2007Black;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolWindowDockingTab)).EndInit();
            this.toolWindowDockingTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolWindowCommandDock)).EndInit();
            this.toolWindowCommandDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentDockingTab)).EndInit();
            this.contentDockingTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calibrationTreeCommandDock)).EndInit();
            this.calibrationTreeCommandDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calibrationTreeDockingTab)).EndInit();
            this.calibrationTreeDockingTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
