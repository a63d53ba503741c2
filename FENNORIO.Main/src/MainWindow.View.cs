/*
 * Manages the main window's view: ribbon tabs, window title, docked tool windows, visual style,
 * feature switches and designer mode, all kept in step with the active tab held in
 * _mainViewSettings and with Config.Instance. Ribbon tab clicks are mapped to an ApplicationTabs
 * value in _mainViewSettings. SetMainWindowControlState applies a tab by selecting it and then
 * refreshing every ribbon group, the title and the view toggles. Config events stop communication
 * or re-evaluate features and reload the parameter tree and lists. MainWindow_Load creates the
 * view settings, opens the startup or most recent workspace, and marks that state as unchanged.
 * Password dialogs must be passed before the gauge list, Settings tab or strip chart are shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Globalization;

using FENNORIO.Charting;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Designer;
using FENNORIO.Firmware;
using FENNORIO.Logging;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using FENNORIO.Security;
using FENNORIO.StripChart;
using FENNORIO.TestConfigurator;

namespace FENNORIO.Main
{
    public partial class MainWindow : C1.Win.C1Ribbon.C1RibbonForm
    {
  
        // Setter and initializers
        #region

        private void SetMainWindowControlState(ApplicationTabs tab)
        {
            // Selects the ribbon tab that matches the requested ApplicationTabs value.
            // ribbon_SelectedTabChanged maps ribbon tabs back to the same values.
            switch (tab)
            {
                case ApplicationTabs.Dashboard:
                    ribbon.SelectedTab = dashboardTab;
                    break;
                case ApplicationTabs.Calibration:
                    ribbon.SelectedTab = calibrationTab;
                    break;
                case ApplicationTabs.Logging:
                    ribbon.SelectedTab = loggingTab;
                    break;
                case ApplicationTabs.Charting:
                    ribbon.SelectedTab = chartingTab;
                    break;
                case ApplicationTabs.FaultCodes:
                    ribbon.SelectedTab = faultCodesTab;
                    _faultCodesWorkspace.ClearAllFaultCodesDisplayed();
                    // The Current mode button starts pressed only while the window itself is
                    // enabled. The second historical button is always released when this tab is
                    // entered.
                    faultCodeModeCurrentToggleButton.Pressed = this.Enabled;
                    faultCodeModeHistorical2ToggleButton.Pressed = false;
                    // Hardware below MO6E gets the Active display mode and plain labels, with the
                    // second historical button hidden. Hardware above MO10 gets Failing mode and
                    // the extra button. For types from MO6E to MO10 neither block runs, so the
                    // display mode, labels and button visibility keep their previous values.
                    if (Config.Instance.ECMHWType < ECMHWType.MO6E)
                    {
                        _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.Active;
                        faultCodeActionsGroup.Text = "Active DTC";
                        faultCodeModeHistorical2ToggleButton.Visible = false;
                        faultCodeModeHistoricalToggleButton.Text = "Historical";
                        faultCodeModeCurrentToggleButton.Text = "Current";
                    }
                    if (Config.Instance.ECMHWType > ECMHWType.MO10)
                    {
                        _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.Failing;
                        faultCodeActionsGroup.Text = "All DTC";
                        faultCodeModeHistorical2ToggleButton.Visible = true;
                        faultCodeModeHistoricalToggleButton.Text = "Historical Active";
                        faultCodeModeCurrentToggleButton.Text = "Current Failing";
                    }
                    break;
                case ApplicationTabs.Settings:
                    ribbon.SelectedTab = settingsTab;
                    break;
                case ApplicationTabs.StripChart:
                    ribbon.SelectedTab = stripChartTab;               
                    break;
                case ApplicationTabs.TestConfigurator:
                    ribbon.SelectedTab = testConfiguratorTab;
                    break;
            }
            // Every tab's ribbon controls are refreshed, not only the selected one's, so a group
            // never keeps state left over from the previous tab.
            UpdateDashboardRibbonControls();
            UpdateCalibrationRibbonControls();
            UpdateLoggingRibbonControls();
            UpdateChartingRibbonControls();
            UpdateFaultCodeRibbonControls();
            UpdateSettingsRibbonControls();
            UpdateStripChartRibbonControls();
            UpdateTestConfiguratorRibbonControls();
            UpdateApplicationTitle();
            UpdateViewToggleButtons();

            // A tab's visibility is made to match its enabled state, so tabs disabled by feature
            // flags or password toggles disappear from the ribbon. Re-enabled tabs reappear here.
            for (int i = 0; i < ribbon.Tabs.Count; i++)
            {
                if (!ribbon.Tabs[i].Enabled)
                {
                    ribbon.Tabs[i].Visible = false;
                }
                else
                {
                    ribbon.Tabs[i].Visible = true;
                }
            }
            // Focus moves to the main content page once the ribbon has been rearranged.
            contentDockingTabPage.Focus();
        }

        private void UpdateApplicationTitle()
        {
            // Example: the Calibration tab with files a.cal and b.cal gives "FENNORIO - Calibration
            // - [a.cal] -> Compared to [b.cal]".
            StringBuilder title = new StringBuilder("FENNORIO - ");

            // Tabs that show a file name fall back to a placeholder when no file is loaded. The
            // Settings tab shows Config.Instance.AXMFileName, or "<Unknown>" when that is empty.
            switch (_mainViewSettings.ActiveTab)
            {
                case ApplicationTabs.Dashboard:
                    title.Append(ApplicationMode == ApplicationModes.Design ? "Designer" : "Dashboard");
                    title.AppendFormat(" - [{0}]", FormattedConfigFileName);
                    break;
                case ApplicationTabs.Calibration:
                    title.Append("Calibration - [");
                    title.Append(string.IsNullOrEmpty(CalibrationFileName) ? "<New Calibration>" : Path.GetFileName(CalibrationFileName));

                    // The compare file is added only when one is set. The closing bracket below
                    // then ends whichever name was written last.
                    if (!string.IsNullOrEmpty(CompareFileName))
                    {
                        title.AppendFormat("] -> Compared to [{0}", Path.GetFileName(CompareFileName));
                    }
                    title.Append("]");
                    break;
                case ApplicationTabs.Logging:
                    title.AppendFormat("Logging - [{0}]", string.IsNullOrEmpty(LoggingFileName) ? "<New Log Settings>" : Path.GetFileName(LoggingFileName));
                    break;
                case ApplicationTabs.Charting:
                    title.AppendFormat("Charting - [{0}]", string.IsNullOrEmpty(ChartingFileName) ? "<New Chart Settings>" : Path.GetFileName(ChartingFileName));
                    break;
                case ApplicationTabs.FaultCodes:
                    title.AppendFormat("Fault Codes - [{0}]", FormattedConfigFileName);
                    break;
                case ApplicationTabs.Settings:
                    string axmFile = Config.Instance.AXMFileName;
                    if (string.IsNullOrEmpty(axmFile))
                    {
                        axmFile = "<Unknown>";
                    }
                    title.AppendFormat("Settings - [{0}]", axmFile);
                    break;
                case ApplicationTabs.StripChart:
                    title.AppendFormat("Strip Chart - [{0}]", FormattedConfigFileName);
                    break;
                case ApplicationTabs.Testing:
                    title.AppendFormat("Testing - [{0}]", FormattedConfigFileName);
                    break;
                case ApplicationTabs.TestConfigurator:
                    title.AppendFormat("Test Configurator - [{0}]", FormattedConfigFileName);
                    break;
            }

            Text = title.ToString();
        }

        private void UpdateRecentWorkspaceList()
        {
            // BeginUpdate and EndUpdate group the rebuild into one update of the right pane.
            ribbonApplicationMenu.RightPaneItems.BeginUpdate();
            ribbonApplicationMenu.RightPaneItems.Clear();

            // A header label and a separator come first, and only the file items get a click
            // handler.
            ribbonApplicationMenu.RightPaneItems.Add(new C1.Win.C1Ribbon.RibbonListItem(new C1.Win.C1Ribbon.RibbonLabel("Recent Workspaces")));
            ribbonApplicationMenu.RightPaneItems.Add(new C1.Win.C1Ribbon.RibbonListItem(new C1.Win.C1Ribbon.RibbonSeparator()));
            List<string> recentFiles = RegistryAccess.GetRecentFiles(FileLocations.Workspace);

            foreach (string file in recentFiles)
            {
                // The button text is the full path from the recent-files list, and
                // recentWorkspaceButton_Click reads it back as the file to open. The tooltip
                // repeats it so long paths can still be read.
                C1.Win.C1Ribbon.RibbonButton recentButton = new C1.Win.C1Ribbon.RibbonButton(file);
                recentButton.ToolTip = recentButton.Text;
                C1.Win.C1Ribbon.RibbonListItem listItem = new C1.Win.C1Ribbon.RibbonListItem(recentButton);
                listItem.Click += recentWorkspaceButton_Click;
                ribbonApplicationMenu.RightPaneItems.Add(listItem);
            }

            ribbonApplicationMenu.RightPaneItems.EndUpdate();
        }

        private void config_ParametersChanging(object sender, EventArgs e)
        {
            // Communication stops before parameters are replaced.
            StopCommunication();
        }

        private void config_guageListChanged(object sender, EventArgs e)
        {
            // Feature flags are re-evaluated and the tree reloaded before the gauge list is
            // rebuilt from the new configuration.
            UpdateEnabledFeatures();
            TreeViewLoad();

            _guageList.InitializeGuageList();
        }

        private void config_ParametersChanged(object sender, EventArgs e)
        {
            // Same sequence as the gauge list handler, but the parameters table is rebuilt
            // instead.
            UpdateEnabledFeatures();
            TreeViewLoad();

            _parametersTable.InitializeParameterList();
        }

        private void config_VisualStyleChanged(object sender, EventArgs e)
        {
            UpdateVisualStyle();
        }

        private void UpdateVisualStyle()
        {
            VisualStyles visualStyle = Config.Instance.VisualStyle;
            // Maps the configured style to a ribbon style, a docking tab style and the toggle
            // button shown pressed. Unrecognised values take the default branch.
            switch (visualStyle)
            {
                case VisualStyles.Black:
                    VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2010Blue;
                    toolWindowDockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Black;
                    visualStyleBlackToggleButton.Pressed = true;
                    break;
                case VisualStyles.Silver:
                    VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2010Silver;
                    toolWindowDockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Silver;
                    visualStyleSilverToggleButton.Pressed = true;
                    break;
                default:
                    VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2010Blue;
                    toolWindowDockingTab.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Black;
                    visualStyleBlackToggleButton.Pressed = true;
                    break;
            }
             
            // The tool windows receive the configured enum value itself rather than the ribbon
            // style chosen above.
            _loggingWorkspace.VisualStyle = visualStyle;
            _chartingParameters.VisualStyle = visualStyle;
            _parametersTable.VisualStyle = visualStyle;
            
            _guageList.VisualStyle = visualStyle;
        }

        private void UpdateEnabledFeatures()
        {
            // Each feature is on when its bit is set in EnabledFeatures. Charting and logging both
            // follow the ChartingLogging bit.
            SetCalibrationFeatures(!((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.Calibration) == 0)));
            // Example: if EnabledFeatures has the Calibration bit set but not Slew, calibration
            // features are turned on and slew features are turned off.
            SetSlewFeatures(!((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.Slew) == 0)));

            SetChartingFeatures(!((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.ChartingLogging) == 0)));
            SetLoggingFeatures(!((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.ChartingLogging) == 0)));
            SetDesignerFeatures(!((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.Designer) == 0)));
            SetExpressDownloadFeatures(!((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.ExpressDownload) == 0)));
            // Panic features depend on whether a compare file is loaded, not on a feature bit.
            SetPanicFeatures(!string.IsNullOrEmpty(CompareFileName));

            _mainViewSettings.ActiveTab = _mainViewSettings.ActiveTab; // This should hide and reenable features on the current tab
        }

        /// <summary>
        /// Enables or disables a tab, each of its groups and, through the group overload, each item
        /// in those groups. Only that depth is walked.
        /// </summary>
        private void SetEnabledRecursively(C1.Win.C1Ribbon.RibbonTab tab, bool enabled)
        {
            tab.Enabled = enabled;
            foreach (C1.Win.C1Ribbon.RibbonGroup group in tab.Groups)
            {
                SetEnabledRecursively(group, enabled);
            }
        }

        private void SetEnabledRecursively(C1.Win.C1Ribbon.RibbonGroup group, bool enabled)
        {
            group.Enabled = enabled;
            foreach (C1.Win.C1Ribbon.RibbonItem item in group.Items)
            {
                // The two calibration memory buttons are skipped, so their enabled state is left
                // as it was whatever is passed in.
                if (item != btnCalWorkingMemory && item != btnCalBaseMemory)
                {
                    item.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Sets only the group's own visibility. The items keep their own Visible values.
        /// </summary>
        private void SetVisibleRecursively(C1.Win.C1Ribbon.RibbonGroup group, bool visible)
        {
            group.Visible = visible;
            foreach (C1.Win.C1Ribbon.RibbonItem item in group.Items)
            {
               
            }
        }

        
        #endregion
        /////////////////////////////////////////////////
        // -------------- EVENT HANDLERS --------------
        /////////////////////////////////////////////////
        #region

        private bool IsOnTab(ApplicationTabs tab)
        {
            // Returns false before MainWindow_Load has created _mainViewSettings, so toggle
            // handlers that fire during setup do not show tab-specific pages.
            return (_mainViewSettings != null && _mainViewSettings.ActiveTab == tab);
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            // The view settings and their tab events are set up before anything below can read or
            // change ActiveTab.
            _mainViewSettings = new ViewSettings();
            _mainViewSettings.ActiveTabChanging += new ViewSettings.ApplicationTabEventHandler(ActiveTabChanging);
            _mainViewSettings.ActiveTabChanged += new ViewSettings.ApplicationTabEventHandler(ActiveTabChanged);

            // Going through the ApplicationMode property also syncs the designer controls and the
            // design mode buttons.
            ApplicationMode = ApplicationModes.Normal;

            UpdateRecentWorkspaceList();

            List<string> recentFiles = RegistryAccess.GetRecentFiles(FileLocations.Workspace);
            // A startup workspace given at launch takes precedence. If it is named but missing,
            // nothing is opened and the most recent workspace is not tried either.
            if (!string.IsNullOrEmpty(_startupWorkspace))
            {
                if (File.Exists(_startupWorkspace))
                {
                    OpenWorkspace(_startupWorkspace);
                }
            }
            else
            {
                // With no startup workspace, the first entry of the recent list is opened, and
                // only when that file still exists.
                if (recentFiles.Count > 0 && File.Exists(recentFiles[0]))
                {
                    OpenWorkspace(recentFiles[0]);
                }
            }
            // The handler is called directly so the initial tab's controls are applied even when
            // opening a workspace has not changed the tab.
            ActiveTabChanged(_mainViewSettings.ActiveTab);
            // The workspace as started counts as unchanged, opened from a file or not.
            SetLastKnownGoodConfig();

            /*
             * Close splash screen
             */
            MainApp.CloseSplashScreen();
        }

        private void ribbon_SelectedTabChanged(object sender, EventArgs e)
        {
            // Does nothing until MainWindow_Load has created _mainViewSettings, since selection
            // changes can happen while the form is being built.
            if (_mainViewSettings != null)
            {
                // Every tab first gets its large image, and the selected tab is then given the
                // small image. Only one tab shows the small image at a time.
                dashboardTab.Image = BLKdashboardToggleButton.LargeImage; 
                calibrationTab.Image = BLKcalibrationToggleButton.LargeImage;
                loggingTab.Image = BLKloggingToggleButton.LargeImage;
                chartingTab.Image = BLKchartingToggleButton.LargeImage;
                faultCodesTab.Image = BLKfaultCodesToggleButton.LargeImage;
                settingsTab.Image = BLKsettingsToggleButton.LargeImage;
                stripChartTab.Image = BLKstripChartToggleButton.LargeImage;

                if (ribbon.SelectedTab == dashboardTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.Dashboard;
                    dashboardTab.Image = BLKdashboardToggleButton.SmallImage; 
                }
                else if (ribbon.SelectedTab == calibrationTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.Calibration;
                    calibrationTab.Image = BLKcalibrationToggleButton.SmallImage;
                }
                else if (ribbon.SelectedTab == loggingTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.Logging;
                    loggingTab.Image = BLKloggingToggleButton.SmallImage;
                }
                else if (ribbon.SelectedTab == chartingTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.Charting;
                    chartingTab.Image = BLKchartingToggleButton.SmallImage;
                }
                else if (ribbon.SelectedTab == faultCodesTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.FaultCodes;
                    faultCodesTab.Image = BLKfaultCodesToggleButton.SmallImage;
                }
                else if (ribbon.SelectedTab == settingsTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.Settings;
                    settingsTab.Image = BLKsettingsToggleButton.SmallImage;
                }
                else if (ribbon.SelectedTab == stripChartTab)
                {
                    _mainViewSettings.ActiveTab = ApplicationTabs.StripChart;
                    stripChartTab.Image = BLKstripChartToggleButton.SmallImage;
                }
                else if (ribbon.SelectedTab == testConfiguratorTab)
                {
                    // The test configurator tab has no image swap and keeps whatever image it
                    // already has.
                    _mainViewSettings.ActiveTab = ApplicationTabs.TestConfigurator;
                }
            }
        }

        private void newWorkspaceButton_Click(object sender, EventArgs e)
        {
            NewWorkspace();
        }

        private void openWorkspaceButton_Click(object sender, EventArgs e)
        {
            OpenWorkspace();
        }

        private void saveWorkspaceButton_Click(object sender, EventArgs e)
        {
            SaveWorkspace();
        }

        private void saveWorkspaceAsButton_Click(object sender, EventArgs e)
        {
            SaveAsWorkspace();
        }

        private void recentWorkspaceButton_Click(object sender, EventArgs e)
        {
            // The sender is the list item wired up in UpdateRecentWorkspaceList. Its first child
            // is the button whose text holds the workspace path.
            C1.Win.C1Ribbon.RibbonListItem listItem = sender as C1.Win.C1Ribbon.RibbonListItem;
            if (listItem != null)
            {
                if (listItem.Items.Count >= 1)
                {
                    C1.Win.C1Ribbon.RibbonButton recentButton = listItem.Items[0] as C1.Win.C1Ribbon.RibbonButton;
                    if (recentButton != null)
                    {
                        OpenWorkspace(recentButton.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Each view toggle button is pressed exactly when its docked page is currently visible.
        /// </summary>
        private void UpdateViewToggleButtons()
        {
            viewCalibrationTreeToggleButton.Pressed = calibrationTreeDockingTabPage.TabVisible;
            viewChartParametersToggleButton.Pressed = chartParametersTabPage.TabVisible;
            viewMiniDashboardToggleButton.Pressed = miniDashboardTabPage.TabVisible;
            viewParametersTableToggleButton.Pressed = parametersTableTabPage.TabVisible;
            viewStripChartToggleButton.Pressed = stripChartTabPage.TabVisible;
            viewSlewToggleButton.Pressed = slewTabPage.TabVisible;
            viewGuageListToggleButton.Pressed = guageListTabPage.TabVisible;
        }

        private void calibrationTreeDockingTab_TabPageClosing(object sender, C1.Win.C1Command.TabPageCancelEventArgs e)
        {
            // Closing is cancelled and the page is only hidden, so the matching view toggle button
            // can show it again later.
            e.TabPage.TabVisible = false;
            UpdateViewToggleButtons();
            e.Cancel = true;
        }

        private void toolWindowDockingTab_TabPageClosing(object sender, C1.Win.C1Command.TabPageCancelEventArgs e)
        {
            e.TabPage.TabVisible = false;
            UpdateViewToggleButtons();
            e.Cancel = true;
        }

        private void toolWindowDockingTab_VisibleChanged(object sender, EventArgs e)
        {
            // Once the docking tab has no pages, the dock and the tab are shrunk to zero size and
            // stay Visible, so they take no room while remaining usable for pages that are added
            // later.
            if (toolWindowDockingTab.TabPages.Count == 0)
            {
                toolWindowCommandDock.Height = 0;
                toolWindowCommandDock.Width = 0;
                toolWindowDockingTab.CanAutoHide = true;
                toolWindowDockingTab.Height = 0;
                toolWindowDockingTab.Width = 0;
                toolWindowDockingTab.Visible = true;
            }
        }

        /// <summary>
        /// Same zero-size collapse as the tool window handler, applied to the calibration tree
        /// dock.
        /// </summary>
        private void calibrationTreeDockingTab_VisibleChanged(object sender, EventArgs e)
        {
            if (calibrationTreeDockingTab.TabPages.Count == 0)
            {
                calibrationTreeCommandDock.Height = 0;
                calibrationTreeCommandDock.Width = 0;
                calibrationTreeDockingTab.CanAutoHide = true;
                calibrationTreeDockingTab.Height = 0;
                calibrationTreeDockingTab.Width = 0;
                calibrationTreeDockingTab.Visible = true;
            }
        }

        private void viewGuageListToggleButton_Clicked(object sender, EventArgs e)
        {
            PasswordDialogBox password = new PasswordDialogBox();

            // Showing the gauge list needs the password, but hiding it does not. After a failed or
            // cancelled entry, the button is forced back to unpressed and the page stays hidden.
            if (guageListTabPage.TabVisible != true)
            {
                password.passwordNeedsToBe = "GAUGE_LIST_PASSWORD";
                
                password.ShowDialog(this);
                
                if (password.passwordMatch == true)
                {
                    viewGuageListToggleButton.Pressed = true;
                    guageListTabPage.TabVisible = viewGuageListToggleButton.Pressed;
                }
                else 
                {
                    viewGuageListToggleButton.Pressed = false;
                    guageListTabPage.TabVisible = viewGuageListToggleButton.Pressed;
                    
                }
                // The dialog is disposed here, in the branch where it was shown.
                password.Dispose();
            }
            else
            {
                viewGuageListToggleButton.Pressed = false;
                guageListTabPage.TabVisible = viewGuageListToggleButton.Pressed;
            }

        }

        private void viewCalibrationTreeToggleButton_PressedChanged(object sender, EventArgs e)
        {
            // The calibration tree is shown only while the Calibration tab is active and its
            // button is pressed. The parameters, mini dashboard, strip chart and slew pages
            // further down follow their button alone.
            calibrationTreeDockingTabPage.TabVisible = IsOnTab(ApplicationTabs.Calibration) && viewCalibrationTreeToggleButton.Pressed;
        }

        private void viewChartParametersToggleButton_PressedChanged(object sender, EventArgs e)
        {
            // The chart parameters page is shown only on the Charting tab.
            chartParametersTabPage.TabVisible = IsOnTab(ApplicationTabs.Charting) && viewChartParametersToggleButton.Pressed;
        }

        private void viewMiniDashboardToggleButton_PressedChanged(object sender, EventArgs e)
        {
            miniDashboardTabPage.TabVisible = viewMiniDashboardToggleButton.Pressed;
        }

        private void viewParametersTableToggleButton_PressedChanged(object sender, EventArgs e)
        {
            parametersTableTabPage.TabVisible = viewParametersTableToggleButton.Pressed;
        }

        private void viewStripChartToggleButton_PressedChanged(object sender, EventArgs e)
        {
            stripChartTabPage.TabVisible = viewStripChartToggleButton.Pressed;
        }

        private void viewSlewToggleButton_PressedChanged(object sender, EventArgs e)
        {
            slewTabPage.TabVisible = viewSlewToggleButton.Pressed;
        }

        private void visualStyleBlueToggleButton_Click(object sender, EventArgs e)
        {
            // The click only stores the choice in Config. The styles themselves are applied by
            // UpdateVisualStyle, which config_VisualStyleChanged calls.
            Config.Instance.VisualStyle = VisualStyles.Blue;
        }

        private void visualStyleBlackToggleButton_Click(object sender, EventArgs e)
        {
            Config.Instance.VisualStyle = VisualStyles.Black;
        }

        private void visualStyleSilverToggleButton_Click(object sender, EventArgs e)
        {
            Config.Instance.VisualStyle = VisualStyles.Silver;
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // PromptForSave runs only when the workspace has changed. Choosing Cancel keeps the
            // window open. Any other choice, or no change at all, goes on to tear down
            // communication.
            if (WorkspaceHasChanged() && PromptForSave() == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                CleanUpCommunication();
                OnlineStatus = false;
            }
        }

        private void FENNORIOLogoBtn_Click(object sender, EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }

        private void btnReconnect_Click(object sender, EventArgs e)
        {
            // Reconnects through AutoRecover with a ConnectMessage built from the configured CRO
            // and CAN message throttle values.
            AutoRecover(new ConnectMessage(Config.Instance.CRO, Config.Instance.CanMessageThrottle));
        }

        private void onlineStartCommunication_Click(object sender, EventArgs e)
        {
            // Starts communication only while offline, so repeated clicks do not restart a running
            // session.
            if (!OnlineStatus)
            {
                StartCommunication();
            }
        }

        private void viewSettings_Clicked(object sender, EventArgs e)
        {
            // Unpressing hides and disables the Settings tab and moves the active tab to
            // Dashboard, so the window is not left on a hidden tab.
            if (viewSettingsToggleButton.Pressed == false)
            {
                settingsTab.Visible = false;
                settingsTab.Enabled = false;
                _mainViewSettings.ActiveTab = ApplicationTabs.Dashboard;
            }
            else
            {

                // Pressing asks for the password first. The dialog is disposed when the using
                // block ends. On a wrong or cancelled entry the button is released again and the
                // tab stays hidden.
                using (PasswordDialogBox passwordConfirmBox = new PasswordDialogBox())
                {
                    passwordConfirmBox.passwordNeedsToBe = "SETTINGS_PASSWORD";
                    
                    passwordConfirmBox.ShowDialog(this);

                    if (passwordConfirmBox.passwordMatch == true)
                    {
                        settingsTab.Visible = true;
                        settingsTab.Enabled = true;
                    }
                    else
                    {
                        viewSettingsToggleButton.Pressed = false;
                    }
                }
                
            }
        }

        private void viewStripChart_Clicked(object sender, EventArgs e)
        {
            // Hiding the strip chart removes both the ribbon tab and the docked strip chart page,
            // then returns to Dashboard.
            if (viewStripChartToggleButton.Pressed == false)
            {
                stripChartTab.Visible = false;
                stripChartTab.Enabled = false;
                stripChartTabPage.Visible = false;
                stripChartTabPage.Enabled = false;
                stripChartTabPage.TabVisible = false;
                _mainViewSettings.ActiveTab = ApplicationTabs.Dashboard;
            }
            else
            {

                // The password dialog is handled as in viewSettings_Clicked. On success both the
                // ribbon tab and the docked page are shown.
                using (PasswordDialogBox passwordConfirmBox = new PasswordDialogBox())
                {
                    passwordConfirmBox.passwordNeedsToBe = "STRIP_CHART_PASSWORD";

                    passwordConfirmBox.ShowDialog(this);

                    if (passwordConfirmBox.passwordMatch == true)
                    {
                        stripChartTab.Visible = true;
                        stripChartTab.Enabled = true;
                        stripChartTabPage.Visible = true;
                        stripChartTabPage.Enabled = true;
                        stripChartTabPage.TabVisible = true;
                    }
                    else
                    {
                        viewStripChartToggleButton.Pressed = false;
                    }
                }

            }
            // Runs on every path so the view buttons reflect the page visibility set above.
            UpdateViewToggleButtons();
        }

        #endregion

        private void testingShortcutHelpButton_Click(object sender, EventArgs e)
        {
            // The manual is looked up under the common documents folder. When the file is missing,
            // the click does nothing.
            string manualPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments)
                + @"\FENNORIO\Manual\FENNORIO manual.pdf";
            if (File.Exists(manualPath))
            {
                Process helpFile = new Process();
                helpFile.StartInfo.FileName = "AcroRd32.exe";
                // The arguments pass page=5 as an open action, so the manual opens at that page,
                // followed by the quoted manual path.
                helpFile.StartInfo.Arguments = string.Format("/A \"page={0}=OpenActions\" \"{1}\"", 5, manualPath);
                helpFile.Start();
            }
        }

        #region Dashboard Stuff

        private ApplicationModes _designerMode = ApplicationModes.Normal;
        /// <summary>
        /// The getter returns the last mode stored by the setter. That can differ from the
        /// requested value, because design mode is refused when the Designer feature bit is clear.
        /// </summary>
        public ApplicationModes ApplicationMode
        {
            get
            {
                return _designerMode;
            }
            set
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The flag is set for as long as the dashboards and buttons below are being
                    // switched.
                    _isDesignerModeChanging = true;
                    ApplicationModes mode = value;
                    // Example: setting Design while EnabledFeatures lacks the Designer bit stores
                    // Normal. Both buttons end up unpressed, labelled "Design Mode Off", with the
                    // tooltip "Enable Design Mode (Ctrl+Shift+M)".
                    if ((((int)Config.Instance.EnabledFeatures & (int)ApplicationFeatures.Designer) == 0))
                    {
                        mode = ApplicationModes.Normal;
                    }

                    _designerMode = mode;
                    // The full dashboard and the mini dashboard always receive the same mode.
                    _dashboardWorkspace.ApplicationMode = mode;
                    _miniDashToolWindow.ApplicationMode = mode;
                    bool designModeOn = mode == ApplicationModes.Design;
                    designModeToggleButton.Pressed = designModeOn;
                    designModeStatusBarToggleButton.Pressed = designModeOn;
                    string designModeOnOrOff = designModeOn ? "Design Mode On" : "Design Mode Off";
                    string enableDisableToolTip = (designModeOn ? "Disable" : "Enable") + " Design Mode (Ctrl+Shift+M)";
                    designModeToggleButton.Text = designModeOnOrOff;
                    designModeToggleButton.ToolTip = enableDisableToolTip;
                    designModeStatusBarToggleButton.Text = designModeOnOrOff;
                    designModeStatusBarToggleButton.ToolTip = enableDisableToolTip;
                    
                    UpdateDashboardRibbonControls();
                    _isDesignerModeChanging = false;
                }
                finally
                {
                    // The wait cursor is reset even if one of the updates throws.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void InitializeDashboard()
        {
            // Two designer instances are created, one for the main dashboard and one for the mini
            // dashboard tool window. Both report tab switches, mode switches and selection changes
            // to the same handlers.
            _dashboardWorkspace = new FENNORIO.Designer.Designer(ApplicationModes.Normal, DesignerTypes.Dashboard);
            _dashboardWorkspace.tabSwitched += new TabSwitchedHandler(Workspace_tabSwitched);
            _miniDashToolWindow = new FENNORIO.Designer.Designer(ApplicationModes.Normal, DesignerTypes.MiniDashboard);
            _miniDashToolWindow.tabSwitched += new TabSwitchedHandler(Workspace_tabSwitched);
            _parametersTable = new ParametersTable();
            _guageList = new GuageList();
            _dashboardWorkspace.ModeSwitch += new EventHandler(Designer_ModeSwitch);
            _miniDashToolWindow.ModeSwitch += new EventHandler(Designer_ModeSwitch);
            _dashboardWorkspace.SelectedControlsChanged += new EventHandler(Designer_SelectedControlsChanged);
            _miniDashToolWindow.SelectedControlsChanged += new EventHandler(Designer_SelectedControlsChanged);
            // The main dashboard starts hidden inside the content page, and tab handling decides
            // when it is shown.
            _dashboardWorkspace.Visible = false; 
            contentDockingTabPage.Controls.Add(_dashboardWorkspace);
            _dashboardWorkspace.Dock = DockStyle.Fill;

            stripChartTabPage.Controls.Add(_miniStripChartWorkspace);
            _miniStripChartWorkspace.Dock = DockStyle.Fill;

            miniDashboardTabPage.Controls.Add(_miniDashToolWindow);
            _miniDashToolWindow.Dock = DockStyle.Fill;
            parametersTableTabPage.Controls.Add(_parametersTable);
            _parametersTable.Dock = DockStyle.Fill;
            guageListTabPage.Controls.Add(_guageList);
            _guageList.Dock = DockStyle.Fill;

            #region Guage List Locking Test
            // Guage list Guage Lock Test - defaults to being locked when the program is opened.
          
            viewGuageListToggleButton.Pressed = false;
            // The gauge list page starts hidden with its button unpressed, so
            // viewGuageListToggleButton_Clicked asks for the password before it is first shown.
            guageListTabPage.TabVisible = viewGuageListToggleButton.Pressed;
            #endregion

            // The throttle value is shown in invariant culture, so the number looks the same
            // whatever the user's regional settings are.
            this.ribbonEditBoxGatewayThrottle.Text = Config.Instance.CanMessageThrottle.ToString(CultureInfo.InvariantCulture);
        }

        private void ClearDashboard()
        {
            // Empties both designers, the parameters table and the gauge list.
            // ResetDashboardValues below only resets values and leaves the layouts in place.
            _dashboardWorkspace.ClearDesigner();
            _miniDashToolWindow.ClearDesigner();
            _parametersTable.Clear();
            _guageList.Clear();
        }

        private void ResetDashboardValues()
        {
            // Resets gauge values in both designers and the values in the parameters table. The
            // gauge list is not touched.
            _dashboardWorkspace.ResetAllGaugeValues();
            _miniDashToolWindow.ResetAllGaugeValues();
            _parametersTable.ResetAllTableValues();
        }

        private void SetDesignerFeatures(bool enabled)
        {
            designModeToggleButton.Enabled = enabled;
            designModeStatusBarToggleButton.Enabled = enabled;
            // Disabling design features also forces Normal mode. Enabling them leaves the current
            // mode unchanged.
            if (!enabled)
            {
                ApplicationMode = ApplicationModes.Normal;
            }
        }


        #endregion
    }
}
