using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using C1.Win.C1Ribbon;

using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Data;
using FENNORIO.Designer;
using FENNORIO.Security;
using FENNORIO.Calibration;
using FENNORIO.Charting;
using FENNORIO.Logging;
using FENNORIO.StripChart;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using System.Text;
using FENNORIO.TestConfigurator;
using FENNORIO.Properties;
using FENNORIO.PropertySheets;


namespace FENNORIO.Main
{
    public partial class MainWindow : C1RibbonForm
    {
        private StripChart.StripChartWorkspace _miniStripChartWorkspace = new StripChart.StripChartWorkspace(true);

        #region Other Controls
        // File name that the calibration parameters and tables were loaded from previously
        private String _calibrationFileName = string.Empty;
        // File name that the compare calibration parameters and tables were loaded from previously
        private String _compareFileName = string.Empty;
        // Path & File name of workspace passed in on the command line
        private String _startupWorkspace = string.Empty;
        // File name for Workspaces
        private String _configFileName = string.Empty;

        // Create the Logger for Logging as a member of the class.
        private Logger _logger = new Logger();

        // File path for the trouble code database
        private string faultCodeDBLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) +
                                             @"\FENNORIO\Databases\" + @"FaultCode.sdf";

        // Time that we started logging
        private DateTime _loggingStartTime = DateTime.MinValue;
        #endregion

        #region Main Window Constructors
        /// <summary>
        /// This constructor is used by the C1Ribbon ideal to help keep the designer and code separate.
        /// </summary>
        public MainWindow()
            : base()
        {
            InitializeComponent();

            SetCalibrationMemoryButtons();

            SetDaqButtonStates();

            // Monitor the Config Class for changes.
            Config.Instance.CalibrationMemoryTypeChanged += new EventHandler(Config_CalibrationMemoryTypeChanged);
            Config.Instance.SendDevMemoryCommandChanged += new EventHandler(Config_SendDevMemoryCommandChanged);

            // Monitor the Config Class for enable changes.
            Config.Instance.EnableDAQChanged += new EventHandler(Config_EnableDAQChanged);
            Config.Instance.EnableFaultCodesChanged += new EventHandler(Config_EnableFaultCodesChanged);

            // Event to handle the auto detection of the memory bank
            btnCalBaseMemory.Click += new EventHandler(btnCalBaseMemory_Click);
            btnCalWorkingMemory.Click += new EventHandler(btnCalWorkingMemory_Click);
        }

        /// <summary>
        /// This constructor is used to load the main application window when opening a workspace file
        /// from the command line.
        /// </summary>
        /// <param name="startupWorkspace">Workspace File to open</param>
        public MainWindow(String startupWorkspace)
            : this()
        {
            // Save the passed in workspace.
            _startupWorkspace = startupWorkspace;

            // Monitor the Config Class for changes.
            Config.Instance.ParametersChanging += new EventHandler(config_ParametersChanging);
            Config.Instance.ParametersChanged += new EventHandler(config_ParametersChanged);
            Config.Instance.VisualStyleChanged += new EventHandler(config_VisualStyleChanged);
            // A second ParametersChanged handler. Handlers run in subscription order, so this one
            // runs after config_ParametersChanged.
            Config.Instance.ParametersChanged += new EventHandler(config_guageListChanged);

            // Setup each tab
            InitializeDashboard();    // dashboardRibbonTab
            InitializeCalibration();  // calibrationRibbonTab
            InitializeLogging();      // loggingRibbonTab
            InitializeCharting();     // chartingRibbonTab
            InitializeFaultCodes();   // faultCodesRibbonTab
            InitializeSettings();     // settingsRibbonTab
            InitializeStripChart();
            InitializeTestConfigurator();

            // Runs after every tab is set up, so the style reaches all of their controls.
            UpdateVisualStyle();
        }
        #endregion
        
        #region Workspace Properties
        /// <summary>
        /// Property to set and get the full config file name and path for the workspace.
        /// It will update the application name when it is set.
        /// </summary>
        public String ConfigFileName
        {
            get { 
                return _configFileName; 
            }
            set { 
                // Every assignment updates the title, including the empty string set by
                // ClearWorkspace.
                _configFileName = value;
                UpdateApplicationTitle();
                return;
            }
        }

        /// <summary>
        /// Property to return the formatted config file name for the workspace.
        /// </summary>
        public String FormattedConfigFileName
        {
            get {
                if (!string.IsNullOrEmpty(_configFileName)) {
                    try {
                        // GetFileName can throw on a path with invalid characters. The catch then
                        // falls through to the placeholder name.
                        return Path.GetFileName(_configFileName);
                    } catch (Exception) { }
                }

                return "<New Workspace>"; 
            }
        }
        #endregion

        #region Keyboard Events.
        /// <summary>
        /// Used to detect key shortcuts that will open a tab.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData holds the key code OR-ed with the modifier flags. These members add up to
            // the digit key codes: Space 0x20 + ShiftKey 0x10 + LButton 0x01 = 0x31, the code of
            // D1. The match is exact, so Ctrl+Shift+1 or Ctrl+Alt+1 selects nothing.
            if (e.KeyData == (Keys.Control | Keys.Space | Keys.ShiftKey | Keys.LButton)) { // Ctrl+1 selects the Dashboard
                ribbon.SelectedTab = dashboardTab;
            }
            else if (e.KeyData == (Keys.Control | Keys.Space | Keys.ShiftKey | Keys.RButton)) {    // Ctrl+2 selects the Calibration tab
                if (calibrationTab.Enabled) {
                    ribbon.SelectedTab = calibrationTab;
                }
            }
            else if (e.KeyData == (Keys.Control | Keys.Space | Keys.ShiftKey | Keys.LButton | Keys.RButton)) {    // Ctrl+3 selects the Logging tab
                ribbon.SelectedTab = loggingTab;
            }
            else if (e.KeyData == (Keys.Control | Keys.Space | Keys.ShiftKey | Keys.MButton)) {    // Ctrl+4 selects the Charting tab
                ribbon.SelectedTab = chartingTab;
            }
            else if (e.KeyData == (Keys.Control | Keys.Space | Keys.ShiftKey | Keys.LButton | Keys.MButton)) {    // Ctrl+5 selects the Fault Codes tab
                ribbon.SelectedTab = faultCodesTab;
            }
            else if (e.KeyData == (Keys.Control | Keys.Space | Keys.ShiftKey | Keys.RButton | Keys.MButton)) {    // Ctrl+6 selects the Settings tab
                if (settingsTab.Enabled) {
                    ribbon.SelectedTab = settingsTab;
                }
            }

            // Runs for every key, matched or not, so KeyDown handlers still see the shortcuts.
            base.OnKeyDown(e);
        }
        #endregion

        #region Workspace Management
        /// <summary>
        /// Clear every part of the current workspace
        /// </summary>
        private void ClearWorkspace() {
            ClearDashboard();
            ClearCalibration();
            ClearFaultCodeDB();
            _guageList.ClearGuageList();
            ConfigFileName = string.Empty;
        }

        /// <summary>
        /// Start a new workspace, asking to save the current one when it has changed
        /// </summary>
        private void NewWorkspace() {
            bool okToContinue = false;

            if (WorkspaceHasChanged()) {
                // Yes saves and continues, No continues without saving, and only Cancel stops the
                // new workspace.
                if (PromptForSave() != DialogResult.Cancel) {
                    okToContinue = true;
                }
            }
            else {
                okToContinue = true;
            }

            if (okToContinue) {
                // Order matters. The ECM settings are offered first, ClearWorkspace then empties
                // everything and blanks the file name, and the baseline is taken last so the empty
                // workspace counts as unchanged.
                SpecifyA2L();
                ClearWorkspace();
                ActiveTabChanged(_mainViewSettings.ActiveTab);
                SetLastKnownGoodConfig();
            }
        }

        /// <summary>
        /// Compare the current workspace with the last saved one.  When only the view settings
        /// differ the workspace is written back to its file without asking.
        /// </summary>
        /// <returns>True if the workspace has unsaved changes</returns>
        private bool WorkspaceHasChanged() {
            // Runs before the XML is assembled. It overwrites the stored tool window states of the
            // current tab with all hidden, so the comparison and any later save see that reset
            // state.
            ActiveTabChanging(_mainViewSettings.ActiveTab);

            XmlDocument currentConfig = AssembleConfigXML();
            // Plain text comparison. Any difference in content or element order counts as a
            // change.
            if (currentConfig.InnerXml.CompareTo(Config.Instance.LastKnownGoodConfig.InnerXml) != 0) {
                // Only a workspace that has a file can be saved silently. A new workspace with any
                // difference is always reported as changed.
                if (!string.IsNullOrEmpty(ConfigFileName)) {
                    // Remove the view settings from the current workspace
                    XmlNode currentWorkspace = currentConfig.SelectSingleNode("Workspace");
                    if (currentWorkspace != null) {
                        XmlNode currentViewSettings = currentWorkspace.SelectSingleNode("ViewSettings");
                        if (currentViewSettings != null) {
                            currentWorkspace.RemoveChild(currentViewSettings);
                        }
                    }

                    // Remove the view settings from a copy of the last saved workspace
                    // Parsed again rather than cloned: Mono's clone writes an empty element as
                    // <A /> where the current XML has <A></A>, so the two never matched.
                    XmlDocument lastConfig = new XmlDocument();
                    lastConfig.LoadXml(Config.Instance.LastKnownGoodConfig.InnerXml);
                    XmlNode lastWorkspace = lastConfig.SelectSingleNode("Workspace");
                    if (lastWorkspace != null) {
                        XmlNode lastViewSettings = lastWorkspace.SelectSingleNode("ViewSettings");
                        if (lastViewSettings != null) {
                            lastWorkspace.RemoveChild(lastViewSettings);
                        }
                    }

                    // Only ViewSettings differ. The workspace is written without a prompt or error
                    // dialog, which also resets the baseline, and the caller sees no change.
                    if (currentConfig.InnerXml.CompareTo(lastConfig.InnerXml) == 0) {
                        WriteWorkspaceToDisk(ConfigFileName, false);
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Ask the user whether the current workspace should be saved
        /// </summary>
        /// <returns>The answer of the user</returns>
        private DialogResult PromptForSave() {
            DialogResult result = MessageBox.Show("Do you want to save your current workspace?", "Save Current Workspace?",
                                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (result == DialogResult.Yes) {
                SaveWorkspace();
            }

            return result;
        }

        /// <summary>
        /// Open the ECM settings when no configuration has been loaded
        /// </summary>
        private void SpecifyA2L() {
            if (Config.Instance.IsNull) {
                OpenECMSettings();
            }
        }

        /// <summary>
        /// Save the workspace to its current file, or ask for a file name when there is none
        /// </summary>
        private void SaveWorkspace() {
            try {
                Cursor.Current = Cursors.WaitCursor;

                if (string.IsNullOrEmpty(ConfigFileName)) {
                    // SaveAsWorkspace sets ConfigFileName and calls back into this method, which
                    // then takes the write branch. Cancelling the dialog ends the chain.
                    SaveAsWorkspace();
                }
                else if (Functions.OkToOverwriteFile(ConfigFileName)) {
                    WriteWorkspaceToDisk(ConfigFileName, true);

                    // Add the workspace to the recent file list
                    RegistryAccess.SetRecentFile(FileLocations.Workspace, ConfigFileName);
                    UpdateRecentWorkspaceList();
                }
            }
            catch (Exception ex) {
                Functions.ShowCommonExceptionDialog(ex, "Saving the Workspace");
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Save the workspace to a file chosen by the user
        /// </summary>
        private void SaveAsWorkspace() {
            try {
                Cursor.Current = Cursors.WaitCursor;

                saveWorkspaceFileDialog.FileName = ConfigFileName;
                saveWorkspaceFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Workspace);

                if (saveWorkspaceFileDialog.ShowDialog() == DialogResult.OK) {
                    String fileName = saveWorkspaceFileDialog.FileName;
                    // Set before SaveWorkspace so the nested call has a file name. The setter also
                    // updates the window title.
                    ConfigFileName = fileName;
                    SaveWorkspace();

                    // Save the location of the file in the Registry
                    RegistryAccess.SetDefaultPath(FileLocations.Workspace, Path.GetDirectoryName(fileName));
                }
            }
            catch (Exception ex) {
                Functions.ShowCommonExceptionDialog(ex, "Saving the Workspace");
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Write the encrypted workspace to a file
        /// </summary>
        /// <param name="name">File to write</param>
        /// <param name="showErrors">Show a dialog when writing fails</param>
        private void WriteWorkspaceToDisk(String name, bool showErrors) {
            try {
                Cursor.Current = Cursors.WaitCursor;

                // Runs before AssembleConfigXML so that whatever it changes is part of the written
                // XML.
                foreach (ECMParameter parameter in Config.Instance.ECMParamCollection.Values) {
                    parameter.UpdateBaseA2L();
                }

                XmlDocument workspaceXml = AssembleConfigXML();

                // Write the xml to memory and encrypt it
                MemoryStream memoryStream = new MemoryStream();
                XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                workspaceXml.WriteContentTo(xmlWriter);
                // The writer buffers, so it must be flushed before ToArray, or the tail of the XML
                // is lost.
                xmlWriter.Flush();

                // OpenWorkspace reads files back through Cryptography.Decrypt, so the two must
                // stay matched.
                byte[] encryptedWorkspace = Cryptography.Encrypt(memoryStream.ToArray());
                xmlWriter.Close();
                memoryStream.Close();

                // Write the encrypted bytes to the file
                FileStream fileStream = new FileStream(name, FileMode.Create, FileAccess.Write);
                BinaryWriter binaryWriter = new BinaryWriter(fileStream);
                binaryWriter.Write(encryptedWorkspace);
                binaryWriter.Close();
                fileStream.Close();
                Config.Instance.LastKnownGoodConfig = workspaceXml;
            }
            catch (Exception ex) {
                // With showErrors false a failed write is silent. WorkspaceHasChanged relies on
                // this for its automatic save.
                if (showErrors) {
                    Functions.ShowCommonExceptionDialog(ex, "Writing the Workspace");
                }
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Remember the current workspace as the last saved one
        /// </summary>
        private void SetLastKnownGoodConfig() {
            // Stores the current tab's tool window states as WorkspaceHasChanged does, so the
            // baseline matches an unchanged workspace.
            ActiveTabChanging(_mainViewSettings.ActiveTab);
            Config.Instance.LastKnownGoodConfig = AssembleConfigXML();
        }

        /// <summary>
        /// Build the workspace xml from all of its parts
        /// </summary>
        /// <returns>Workspace xml</returns>
        private XmlDocument AssembleConfigXML() {
            Cursor.Current = Cursors.WaitCursor;

            StringBuilder workspace = new StringBuilder();

            XmlDocument viewSettingsXml = _mainViewSettings.Serialize();
            XmlDocument dashboardXml = _dashboardWorkspace.Serialize();
            XmlDocument miniDashboardXml = _miniDashToolWindow.Serialize();
            XmlDocument slewXml = _slewToolWindow.Serialize();
            XmlDocument parametersTableXml = _parametersTable.Serialize();
            XmlDocument guageListXml = _guageList.Serialize();
            XmlDocument settingsXml = Config.Instance.SerializeSettings();

            // Each part's InnerXml is pasted inside one Workspace root, so no part may carry its
            // own XML declaration, or LoadXml throws.
            workspace.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            workspace.AppendLine();
            workspace.Append("<Workspace>");
            workspace.Append(settingsXml.InnerXml);
            workspace.Append(dashboardXml.InnerXml);
            workspace.Append(miniDashboardXml.InnerXml);
            workspace.Append(slewXml.InnerXml);
            workspace.Append(parametersTableXml.InnerXml);
            workspace.Append(guageListXml.InnerXml);
            workspace.Append(viewSettingsXml.InnerXml);
            workspace.Append(SerializeFaultCodeDB().InnerXml);

            if (Config.Instance.A2LXml != null) {
                // Only this exact declaration text is stripped. A declaration written any other
                // way stays inside the root and makes LoadXml throw.
                workspace.Append(Config.Instance.A2LXml.InnerXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", string.Empty));
            }

            workspace.Append("</Workspace>");

            XmlDocument workspaceXml = new XmlDocument();
            // The order of the appends is the element order in the file. The change check compares
            // this text, so both sides of the comparison must be built here.
            workspaceXml.LoadXml(workspace.ToString());

            Cursor.Current = Cursors.Default;

            return workspaceXml;
        }

        /// <summary>
        /// Let the user choose a workspace file and open it
        /// </summary>
        private void OpenWorkspace() {
            try {
                Cursor.Current = Cursors.WaitCursor;

                if (!WorkspaceHasChanged() || PromptForSave() != DialogResult.Cancel) {
                    openWorkspaceFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Workspace);

                    if (openWorkspaceFileDialog.ShowDialog() == DialogResult.OK) {
                        OpenWorkspace(openWorkspaceFileDialog.FileName);

                        // Save the location of the open file in the Registry
                        RegistryAccess.SetDefaultPath(FileLocations.Workspace, Path.GetDirectoryName(openWorkspaceFileDialog.FileName));
                    }
                }
            }
            catch (Exception ex) {
                Functions.ShowCommonExceptionDialog(ex, "Opening the Workspace");
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Open a workspace file
        /// </summary>
        /// <param name="filepath">Workspace file to open</param>
        private void OpenWorkspace(String filepath) {
            try {
                Cursor.Current = Cursors.WaitCursor;

                // A null path throws and ends in the exception dialog. An empty or missing path
                // returns before the current workspace is cleared.
                if ((filepath.Length <= 0) || !File.Exists(filepath)) {
                    return;
                }

                ClearWorkspace();
                ConfigFileName = filepath;

                // Decrypt the file and load the workspace xml
                byte[] workspaceBytes = Cryptography.Decrypt(filepath);
                XmlDocument workspaceXml = new XmlDocument();
                // No resolver, so external DTDs and entities in the file are never fetched.
                workspaceXml.XmlResolver = null;
                MemoryStream workspaceStream = new MemoryStream(workspaceBytes, false);
                workspaceXml.Load(workspaceStream);
                workspaceStream.Close();

                String validationError = string.Empty;
                // On failure nothing is deserialized, and the workspace has already been cleared.
                if (!XmlMessage.ValidateWorkspace(workspaceXml, ref validationError)) {
                    MessageBox.Show("An error has occured while loading the workspace." + Environment.NewLine + Environment.NewLine + validationError,
                                    "Loading the Workspace unsuccessful", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ConfigFileName = string.Empty;
                    return;
                }

                ApplicationMode = Common.ApplicationModes.Normal;

                // Config is loaded before the other parts. The throttle uses the invariant culture
                // so its text does not depend on regional settings.
                Config.Instance.DeserializeFromWorkspace(workspaceXml);
                ribbonEditBoxGatewayThrottle.Text = Config.Instance.CanMessageThrottle.ToString(System.Globalization.CultureInfo.InvariantCulture);

                _mainViewSettings.Deserialize(workspaceXml);
                // Called once after the view settings and again after all parts are loaded. Either
                // call may switch the active tab to the dashboard when its feature is off.
                ActiveTabChanged(_mainViewSettings.ActiveTab);

                _dashboardWorkspace.Deserialize(workspaceXml);
                _miniDashToolWindow.Deserialize(workspaceXml);
                _slewToolWindow.Deserialize(workspaceXml);
                _parametersTable.Deserialize(workspaceXml);
                _guageList.Deserialize(workspaceXml);
                DeserializeFaultCodeDB(workspaceXml);

                ActiveTabChanged(_mainViewSettings.ActiveTab);

                // A rate of 0 means real time, e.g. 0 gives "Gauge Update Interval (Real Time)"
                // and 250 gives "Gauge Update Interval (250 ms)".
                ribbonSplitButtonGaugeUpdateInterval.Text = "Gauge Update Interval (" +
                    (_dashboardWorkspace.MaxUpdateRate == 0d ? "Real Time" : _dashboardWorkspace.MaxUpdateRate + " ms") + ")";

                // Add the workspace to the recent file list
                RegistryAccess.SetRecentFile(FileLocations.Workspace, ConfigFileName);
                UpdateRecentWorkspaceList();

                // The baseline is taken after everything is loaded, so a freshly opened workspace
                // counts as unchanged.
                SetLastKnownGoodConfig();
                ResetDashboardValues();
            }
            catch (Exception ex) {
                Functions.ShowCommonExceptionDialog(ex, "Opening the Workspace");
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reset the tool window states stored for a tab that is being left
        /// </summary>
        /// <param name="tab">Tab that is being left</param>
        private void ActiveTabChanging(ApplicationTabs tab) {
            // Replaces the whole state collection for the tab, with all four tool windows hidden.
            if (_mainViewSettings != null) {
                ToolWindowStateCollection toolWindowStates = new ToolWindowStateCollection();
                toolWindowStates[ToolWindows.MiniDashboard] = ToolWindowState.Hidden;
                toolWindowStates[ToolWindows.Slew] = ToolWindowState.Hidden;
                toolWindowStates[ToolWindows.ParametersTable] = ToolWindowState.Hidden;
                toolWindowStates[ToolWindows.MiniStripChart] = ToolWindowState.Hidden;
                _mainViewSettings.ToolWindowStates[tab] = toolWindowStates;
            }
        }

        /// <summary>
        /// Set up the main window for the newly active tab
        /// </summary>
        /// <param name="tab">Tab that has become active</param>
        private void ActiveTabChanged(ApplicationTabs tab) {
            // Fall back to the dashboard when the feature behind the tab is not enabled
            if (((tab == ApplicationTabs.Calibration) && ((Config.Instance.EnabledFeatures & ApplicationFeatures.Calibration) == 0)) ||
                (((tab == ApplicationTabs.Logging) || (tab == ApplicationTabs.Charting)) && ((Config.Instance.EnabledFeatures & ApplicationFeatures.ChartingLogging) == 0))) {
                // Calibration needs ApplicationFeatures.Calibration, and Logging and Charting need
                // ApplicationFeatures.ChartingLogging. On fallback SetMainWindowControlState is not called.
                _mainViewSettings.ActiveTab = ApplicationTabs.Dashboard;
                return;
            }

            SetMainWindowControlState(tab);
        }
        #endregion

        #region Command Implementations
        /// <summary>
        /// Save the current set of chart settings
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void saveChartSettingsButton_Click(object sender, EventArgs e) {
            // With no file name yet this behaves as Save As. The name is kept only when a
            // non-empty one comes back.
            if (string.IsNullOrEmpty(ChartingFileName)) {
                string tmpFilename = _chartingWorkspace.SaveChartSettingsAs();
                if (string.IsNullOrEmpty(tmpFilename) == false) {
                    ChartingFileName = tmpFilename;
                }
            }
            else {
                if (Functions.OkToOverwriteFile(ChartingFileName)) {
                    _chartingWorkspace.SaveChartSettings(ChartingFileName);
                }
            }
        }

        /// <summary>
        /// Save the current set of chart settings to a different filename
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void saveAsChartSettingsButton_Click(object sender, EventArgs e) {
            string tmpFilename = _chartingWorkspace.SaveChartSettingsAs();
            if (string.IsNullOrEmpty(tmpFilename) == false) {
                ChartingFileName = tmpFilename;
            }
        }

        private void chartingLogFileComboBox_DropDown(object sender, EventArgs e) {
            // Rebuilt on every drop-down so it shows the current registry list. The label is the
            // header.
            chartingLogFileComboBox.Items.Clear();
            chartingLogFileComboBox.Items.Add(new RibbonLabel("Recent log files"));

            // Get the list of recent log files from the registry
            foreach (String file in RegistryAccess.GetRecentFiles(FileLocations.Logging)) {
                chartingLogFileComboBox.Items.Add(new RibbonButton(file));
            }
        }

        private void chartingLogFileMoreButton_Click(object sender, EventArgs e) {
            // Setup the Open Log File Dialog
            openLogFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Logging);

            if (openLogFileDialog.ShowDialog() == DialogResult.OK) {

                String fileName = openLogFileDialog.FileName;

                // Save the location of the open file in the Registry
                RegistryAccess.SetDefaultPath(FileLocations.Logging, Path.GetDirectoryName(fileName));

                // Set the text box.
                chartingLogFileComboBox.Text = fileName;
            }
        }

        private void chartingLogFileComboBox_TextChanged(object sender, EventArgs e) {
            // While chart settings are loading, the text is not pushed back into the workspace.
            if (_isLoadingChartSettings == false) {
                _chartingWorkspace.ActiveLogFile = chartingLogFileComboBox.Text;
            }
            // Follows the workspace's ActiveLogFile rather than the box text, so it stays right
            // during loading too.
            this.chartingExportToCSVButton.Enabled = (!string.IsNullOrEmpty(_chartingWorkspace.ActiveLogFile));
        }

        private void chartingExportToCSVButton_Click(object sender, EventArgs e) {
            _chartingWorkspace.ExportToCSV();
        }

        private void chartingViewSingleToggleButton_Click(object sender, EventArgs e) {
            _chartingWorkspace.ActiveChartMode = ChartMode.Single;
            // Changing the mode reapplies the Y limits from the ribbon boxes, converted from
            // decimal to double.
            _chartingWorkspace.setYMaxMin((double)ribbonNumericBoxMax.Value, (double)ribbonNumericBoxMin.Value, (double)ribbonNumericBoxY2Max.Value, (double)ribbonNumericBoxY2Min.Value);
        }

        private void chartingViewArrangeAllToggleButton_Click(object sender, EventArgs e) {
            _chartingWorkspace.ActiveChartMode = ChartMode.ArrangeAll;
            _chartingWorkspace.setYMaxMin((double)ribbonNumericBoxMax.Value, (double)ribbonNumericBoxMin.Value, (double)ribbonNumericBoxY2Max.Value, (double)ribbonNumericBoxY2Min.Value);
        }

        private void chartingViewOverplotToggleButton_Click(object sender, EventArgs e) {
            _chartingWorkspace.ActiveChartMode = ChartMode.Overplot;
            _chartingWorkspace.setYMaxMin((double)ribbonNumericBoxMax.Value, (double)ribbonNumericBoxMin.Value, (double)ribbonNumericBoxY2Max.Value, (double)ribbonNumericBoxY2Min.Value);
        }

        private void chartingZoomInButton_Click(object sender, EventArgs e) {
            _chartingWorkspace.ActiveZoomLevel = NextZoomLevel(_chartingWorkspace.ActiveZoomLevel);

            UpdateZoomStateButtons();
        }

        private void chartingZoomOutButton_Click(object sender, EventArgs e) {
            _chartingWorkspace.ActiveZoomLevel = PrevZoomLevel(_chartingWorkspace.ActiveZoomLevel);

            UpdateZoomStateButtons();
        }

        /// <summary>
        /// Triggered when the charting x-axis drop down is opened.  We will populate this will all possible values
        /// in the config collections
        /// </summary>
        /// <param name="sender">Ribbon Combo Box</param>
        /// <param name="e">Event Parameters</param>
        private void chartingXAxisComboBox_DropDown(object sender, EventArgs e) {
            // Clear old items
            chartingXAxisComboBox.Items.ClearAndDisposeItems();

            // First item is always going to be time
            RibbonButton newXAxisItem = new RibbonButton("Time");
            newXAxisItem.ToolTip = "Use time as the X-Axis";
            // A null Tag marks time as the x-axis. Log parameters carry their paramID and config
            // parameters the ECMParameter, so code reading Tag must handle all three.
            newXAxisItem.Tag = null;
            chartingXAxisComboBox.Items.Add(newXAxisItem);

            //Get the list of logged parameters
            List<LogSettings.ECMParameterValues> loggedParameters = _chartingWorkspace.XAxisParametersValue;

            // If there is Logged Parameters then add the list of loggable parameters from the log settings otherwise Config
            if ((loggedParameters.Count > 0) && (loggedParameters != null)) {

                // Sort parameters by name
                loggedParameters.Sort(delegate(FENNORIO.Logging.LogSettings.ECMParameterValues param1, FENNORIO.Logging.LogSettings.ECMParameterValues param2)
                {
                    // Sorts the list in place, ordered by name with the current culture.
                    return param1.paramName.CompareTo(param2.paramName);
                });

                // Look at parameters in the log setting collection
                foreach (LogSettings.ECMParameterValues parameter in loggedParameters) {
                    RibbonButton parameterButton = new RibbonButton(parameter.paramName);
                    parameterButton.Tag = parameter.paramID;
                    chartingXAxisComboBox.Items.Add(parameterButton);
                }
            }
            else {

                // Store off xAxis parameters
                List<ECMParameter> xAxisParameters = _chartingWorkspace.XAxisParameters;

                // Sort parameters by name
                if (xAxisParameters != null) {
                    xAxisParameters.Sort(delegate(FENNORIO.Parameters.ECMParameter param1, FENNORIO.Parameters.ECMParameter param2) {
                        return param1.Name.CompareTo(param2.Name);
                    });

                    // Look at parameters in the ECM configuration
                    foreach (ECMParameter parameter in xAxisParameters) {
                        RibbonButton parameterButton = new RibbonButton(parameter.Name);
                        parameterButton.ToolTip = parameter.Description;
                        parameterButton.Tag = parameter;
                        chartingXAxisComboBox.Items.Add(parameterButton);
                    }
                }
            }
        }

        /// <summary>
        /// Triggered when the the user has manually changed the value of the text box or if they've selected an old value
        /// </summary>
        /// <param name="sender">Text Box</param>
        /// <param name="e">Event Parameters</param>
        private void chartingXAxisComboBox_ChangeCommitted(object sender, EventArgs e) {
            UpdateXAxisParameter();            
        }

        private void chartingShortcutHelpButton_Click(object sender, EventArgs e) {
            new ChartHelp().ShowDialog();
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Triggers everytime the value is changed in the numeric up down control.
        /// </summary>
        /// <param name="sender">Numeric Up Down control that triggered the event</param>
        /// <param name="e">Event Params</param>
        private void ribbonNumericBox_ValueChanged(object sender, EventArgs e) {
            // Make sure that the min and max values are valid
            if (ribbonNumericBoxMin.Value > ribbonNumericBoxMax.Value) {
                ribbonNumericBoxMin.Value = ribbonNumericBoxMax.Value;
            }
            if (ribbonNumericBoxY2Min.Value > ribbonNumericBoxY2Max.Value) {
                ribbonNumericBoxY2Min.Value = ribbonNumericBoxY2Max.Value;
            }

            // Skipped while _chartingWorkspace is null. The boxes are still clamped.
            if (_chartingWorkspace != null) {
                _chartingWorkspace.setYMaxMin((double)ribbonNumericBoxMax.Value, (double)ribbonNumericBoxMin.Value, (double)ribbonNumericBoxY2Max.Value, (double)ribbonNumericBoxY2Min.Value);
            }
        }
        #endregion
    }
}
