/*
 * Connects the main window's ribbon to fault-code viewing, data logging, the online state and the
 * settings controls. Fault-code buttons choose a display or clear mode from the ECM hardware type
 * and hand the work to the fault-code workspace, whose outgoing messages reach _guiBridge only
 * while online. Logging first moves communication to a consumer set that includes _logger
 * (UseLOGDAQ), then records, with loggingTimer enforcing the maximum duration and repeats.
 * StopRecording then falls back to the dashboard consumer set unless start triggers are still
 * armed. The OnlineStatus setter mirrors the connection state into buttons, timers, the slew
 * window and the active tab's controls, and the fault-code database path round-trips through
 * workspace XML.
 */
namespace FENNORIO.Main
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using C1.Win.C1Ribbon;
    using FENNORIO.Collections;
    using FENNORIO.Common;
    using FENNORIO.Configuration;
    using FENNORIO.Interfaces;
    using FENNORIO.Logging;
    using FENNORIO.Messages;
    using FENNORIO.Parameters;
    using FENNORIO.PropertySheets;
    using FENNORIO.Firmware;
    using FENNORIO.TestConfigurator;
    using FENNORIO.Communications;
    using System.Threading;
    
    public partial class MainWindow
    {
        #region Fault Code Members

        /// <summary>
        /// Builds the fault-code workspace hidden and docked to fill the content page;
        /// UpdateFaultCodeRibbonControls shows it only when the fault-code tab is active.
        /// </summary>
        private void InitializeFaultCodes()
        {
            // Fault Codes workspace
            this._faultCodesWorkspace = new FaultCodeManager();
            // Requests from the workspace to send a message are routed through this window, so
            // they are sent only under the online and bridge checks below.
            this._faultCodesWorkspace.RequestSendMessage += new PassMessageEventHandler(faultCodesWorkspace_RequestSendMessage);
            this._faultCodesWorkspace.StatusUpdate += new EventHandler(faultCodesWorkspace_StatusUpdate);
            this._faultCodesWorkspace.Visible = false;
            this.contentDockingTabPage.Controls.Add(this._faultCodesWorkspace);
            this._faultCodesWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Called on tab or connection changes; clearing fault codes needs a live ECM, so the clear
        /// button follows OnlineStatus.
        /// </summary>
        private void UpdateFaultCodeRibbonControls()
        {
            this._faultCodesWorkspace.Visible = this.IsOnTab(ApplicationTabs.FaultCodes);
            this.faultCodesClearButton.Enabled = this.OnlineStatus;                        
        }

        /// <summary>
        /// Forgets the selected database in both places it is kept: the raw path used for workspace
        /// serialization and the workspace's connection string.
        /// </summary>
        private void ClearFaultCodeDB()
        {
            faultCodeDBLocation = "";
            _faultCodesWorkspace.ConnectionString = "";
            
        }

        /// <summary>
        /// Messages are dropped silently when offline or when no bridge exists; when sent, the call
        /// blocks until SendBlockingMessage returns.
        /// </summary>
        private void faultCodesWorkspace_RequestSendMessage(BelderiaMessage message)
        {
            if (OnlineStatus && _guiBridge != null)
            {
                _guiBridge.SendBlockingMessage(message);               
            }
        }

        /// <summary>
        /// The status text arrives as the event sender; a sender that is not a string sets the
        /// label text to null.
        /// </summary>
        private void faultCodesWorkspace_StatusUpdate(object sender, EventArgs e)
        {
            faultCodeStatusLabel.Text = sender as string;            
        }

        /// <summary>
        /// The current-mode button maps to different display modes by hardware: before ECMV3 it
        /// shows Active codes, from ECMV3 on it shows Failing codes. faultCodesClearButton_Click
        /// uses the same mapping.
        /// </summary>
        private void faultCodeModeCurrentToggleButton_Click(object sender, EventArgs e)
        {

            this.faultCodeModeHistorical2ToggleButton.Pressed = false;
            if (Config.Instance.ECMHWType < ECMHWType.ECMV3)
            {
                _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.Active;
                faultCodeActionsGroup.Text = "Active DTC";
            }          
            else
            {
                _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.Failing;
                faultCodeActionsGroup.Text = "All DTC";
            }
                        
        }
        /// <summary>
        /// The historical button also depends on hardware: before ECMV3 it shows Logged codes, from
        /// ECMV3 on it shows Active codes. So on ECMV3 "Active DTC" comes from this button, not the
        /// current one.
        /// </summary>
        private void faultCodeModeHistoricalToggleButton_Click(object sender, EventArgs e)
        {

            this.faultCodeModeHistorical2ToggleButton.Pressed = false;
            if (Config.Instance.ECMHWType < ECMHWType.ECMV3)
            {
                _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.Logged;
                faultCodeActionsGroup.Text = "Logged DTC";              
            }
            else
            {
                _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.Active;
                faultCodeActionsGroup.Text = "Active DTC";
            }            
        }
        /// <summary>
        /// Previous-active mode ignores hardware type and unpresses both other mode buttons, so the
        /// clear handler can tell which mode is chosen from the pressed states.
        /// </summary>
        private void faultCodeModeHistorical2ToggleButton_Click(object sender, EventArgs e)
        {

            _faultCodesWorkspace.DisplayMode = FaultCodeManager.FCDisplayMode.PrevActive;
            this.faultCodeModeCurrentToggleButton.Pressed = false;
            this.faultCodeModeHistoricalToggleButton.Pressed = false;
            faultCodeActionsGroup.Text = "Prev Active DTC";
        }

        /// <summary>
        /// On KW configurations no clear command is sent here; communication is stopped, a notice
        /// stays up for 6000 ms, communication is restarted if still offline, and only the
        /// displayed list is emptied. Otherwise the clear call matches the pressed mode button and
        /// hardware type.
        /// </summary>
        private void faultCodesClearButton_Click(object sender, EventArgs e)
        {
            if (Config.Instance.IsKW)
            {
                StopCommunication();
                AutoClosingMessageBox.Show("ECM is going through power cycle.", "Please Wait", 6000);
                 
                if (!OnlineStatus)
                    StartCommunication();
                
                _faultCodesWorkspace.ClearAllFaultCodesDisplayed();
            }
            else
            {
                // Example: on ECMV3 hardware with the historical button pressed, the mode shown is
                // Active, so ClearFaultCodesActive is called; on older hardware the same button
                // clears Logged codes.
                if (faultCodeModeHistoricalToggleButton.Pressed)
                {
                    if (Config.Instance.ECMHWType < ECMHWType.ECMV3)
                    {                        
                        _faultCodesWorkspace.ClearFaultCodesLogged();
                    }
                    else
                    {
                        _faultCodesWorkspace.ClearFaultCodesActive();
                    }


                }
                else if (faultCodeModeHistorical2ToggleButton.Pressed)
                {
                    _faultCodesWorkspace.ClearFaultCodesPrevActive();
                }
                else
                {

                    // Neither historical button pressed means current mode, which is Active before
                    // ECMV3 and Failing from ECMV3 on.
                    if (Config.Instance.ECMHWType < ECMHWType.ECMV3)
                    {
                        _faultCodesWorkspace.ClearFaultCodesActive();
                    }
                    else
                    {
                        _faultCodesWorkspace.ClearFaultCodesFailing();
                    }

                }
            
                // After any clear request the list on screen is emptied straight away rather than
                // waiting for the ECM to report again.
                _faultCodesWorkspace.ClearAllFaultCodesDisplayed();
               
            }
        }

        /// <summary>
        /// Only .sdf files are offered. The chosen path is kept raw in faultCodeDBLocation for
        /// SerializeFaultCodeDB and given to the workspace as a "Data Source = " connection string;
        /// cancelling changes nothing.
        /// </summary>
        private void selectDatabaseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = ".sdf|*.sdf";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                faultCodeDBLocation = dlg.FileName;
                _faultCodesWorkspace.ConnectionString = "Data Source = " + dlg.FileName;
            }

        }

        private void searchDatabaseButton_Click(object sender, EventArgs e)
        {
            _faultCodesWorkspace.OpenDatabaseSearch();
        }

        #endregion

        #region FaultCodeDBLocation Serialization/Deserialization

        /// <summary>
        /// Produces a document whose root is a single FaultCodeDBLocation element with the path in
        /// its Location attribute.
        /// </summary>
        public System.Xml.XmlDocument SerializeFaultCodeDB()
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw);

            xw.WriteStartElement("FaultCodeDBLocation");
            xw.WriteAttributeString("Location", faultCodeDBLocation);
            xw.WriteEndElement();

            xw.Flush();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(sw.ToString());

            return xmlDoc;
        }

        /// <summary>
        /// Reads the element at Workspace/FaultCodeDBLocation, so the fragment from
        /// SerializeFaultCodeDB must sit under a Workspace root to be read back. A missing node or
        /// attribute, or a path to a file that no longer exists, leaves the current database
        /// unchanged.
        /// </summary>
        public void DeserializeFaultCodeDB(System.Xml.XmlDocument xmlDoc)
        {
            try
            {
                System.Xml.XmlNode faultCodeDBNode = xmlDoc.SelectSingleNode("Workspace/FaultCodeDBLocation");
                if (faultCodeDBNode != null)
                {
                    System.Xml.XmlAttribute locationAttribute = faultCodeDBNode.Attributes["Location"];
                    if (locationAttribute != null)
                    {
                        string dbLocation = locationAttribute.Value;
                        // The connection string and stored path change together, and only for an
                        // existing file, so the two stay consistent.
                        if (dbLocation != null && System.IO.File.Exists(dbLocation))
                        {
                            _faultCodesWorkspace.ConnectionString = "Data Source = " + dbLocation;
                            faultCodeDBLocation = dbLocation;
                        }
                    }
                }
            }
            catch { }
        }       
#endregion


        #region Logging Members

        /// <summary>
        /// The name of the opened logging file
        /// </summary>
        public string LoggingFileName
        {
            // Setting the name also refreshes the window title, so assign through this property
            // rather than the field.
            get { return _loggingFileName; }
            set 
            { 
                _loggingFileName = value; 
                UpdateApplicationTitle(); 
            }
        }

        /// <summary>
        /// Initializes all member variables that the log workspace needs
        /// </summary>
        private void InitializeLogging()
        {
            // The logger's start-trigger event is hooked here too, so _logger must already exist
            // when this runs.
            _loggingWorkspace = new LoggingWorkspace();
            _loggingWorkspace.LogSettingsChanged += new EventHandler(LogSettingsChanged);
            _logger.StartTriggerTripped += new EventHandler(StartTriggerTripped);
            _loggingWorkspace.Visible = false;
            this.contentDockingTabPage.Controls.Add(_loggingWorkspace);
            _loggingWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// The sender is the new LogSettings. While recording, changes are ignored so the running
        /// session keeps its settings; StopRecording loads the workspace settings again afterwards.
        /// </summary>
        private void LogSettingsChanged(object sender, EventArgs e)
        {
            if (_logger.IsRecording) return;

            LogSettings settings = sender as LogSettings;

            bool isSetRecordable = (settings != null && settings.IsRecordable());

            // Start triggers need a recordable set with a maximum duration enabled and at least
            // one trigger that ParameterTrigger.IsTrackable accepts.
            bool canEnableStartTriggers = (isSetRecordable && 
                                           settings.MaxDurationEnabled && 
                                           settings.StartTriggers.Exists(ParameterTrigger.IsTrackable));

            logRecordToggleButton.Enabled = isSetRecordable;
            logStartTriggersToggleButton.Enabled = canEnableStartTriggers;
            
            // Unpressing the start-trigger button when triggers are not allowed runs its
            // pressed-changed handler path that disarms triggers.
            if (!canEnableStartTriggers) logStartTriggersToggleButton.Pressed = false;

            UpdateLoggingSelectedParameterControls(settings);
            _logger.LogSettings = settings;
        }

        #region Logging Actions

        /// <summary>
        /// Makes sure data flows to the logger before recording. On KW, offline means enabling DAQ
        /// and fault codes and starting with the default consumers (which include _logger on KW);
        /// online with DAQ on just restarts all DAQs.
        /// </summary>
        private void UseLOGDAQ()
        {
            if(Config.Instance.IsKW)
            {
                if(!OnlineStatus)
                {
                    btnEnableDAQ.Pressed = true;
                    Config.Instance.EnableDAQ = btnEnableDAQ.Pressed;
                    btnEnableFaultCodes.Pressed = true;
                    Config.Instance.EnableFaultCodes = btnEnableFaultCodes.Pressed;
                    StartCommunication();
                }
                else
                {
                    if (Config.Instance.EnableDAQ)
                    {
                        DAQManager.StartAllDAQs();
                    }
                    else
                    {
                        // Online with DAQ off: communication is stopped, the UI thread waits 5
                        // seconds, DAQ and fault codes are enabled and communication starts again.
                        StopCommunication();
                        Thread.Sleep(5000);
                        btnEnableDAQ.Pressed = true;
                        Config.Instance.EnableDAQ = btnEnableDAQ.Pressed;
                        btnEnableFaultCodes.Pressed = true;
                        Config.Instance.EnableFaultCodes = btnEnableFaultCodes.Pressed;
                        StartCommunication();
                    }
                }
                
            }

            else
            {
                // Non-KW: if already online but the logger is not a data consumer, communication
                // is stopped. It is then restarted with the logger and the strip charts in the
                // first consumer list, the dashboard, mini dashboard and parameters table in the
                // second, and no fault-code consumers. If online with the logger already
                // consuming, nothing changes.
                if (OnlineStatus && !Communications.Consumer.HasDataConsumer(_logger))
                    StopCommunication();

                // Runs also when the stop above took the window offline; the DAQ and fault-code
                // flags are forced on before the restart.
                if (!OnlineStatus)
                {
                    btnEnableDAQ.Pressed = true;
                    Config.Instance.EnableDAQ = btnEnableDAQ.Pressed;
                    btnEnableFaultCodes.Pressed = true;
                    Config.Instance.EnableFaultCodes = btnEnableFaultCodes.Pressed;

                    StartCommunication(new IDataConsumer[] { _logger, _stripChartWorkspace, _miniStripChartWorkspace },
                                       new IDataConsumer[] { _dashboardWorkspace, 
                                                             _miniDashToolWindow, 
                                                             _parametersTable},
                                       new IFaultCodeConsumer[0]);
                }
            }
        }

        /// <summary>
        /// Returns to the default consumer set. If online but the dashboard is not a consumer (for
        /// example after UseLOGDAQ on a non-KW configuration), communication is restarted; if
        /// already using the dashboard, nothing changes.
        /// </summary>
        private void UseDashboardDAQ()
        {
          

            if (OnlineStatus && !Communications.Consumer.HasDataConsumer(_dashboardWorkspace))
            {                                                
                    StopCommunication();
            }

            if (!OnlineStatus)
                StartCommunication();
                      
        }

        /// <summary>
        /// The flag is held during UseLOGDAQ so that StopRecording, if reached while switching,
        /// does not clear the start-trigger button when no bridge exists; triggers are armed only
        /// after the switch.
        /// </summary>
        private void EnableLogStartTriggers()
        {
            _logButtonUpdateInProgress = true;
            UseLOGDAQ();
            _logButtonUpdateInProgress = false;
            _logger.StartTriggersEnabled = true;
        }

        /// <summary>
        /// Leaves the logging consumer set only when nothing is recording and a bridge exists;
        /// during a recording, StopRecording makes that switch later.
        /// </summary>
        private void DisableLogStartTriggers()
        {
            _logger.StartTriggersEnabled = false;

            if (!_logger.IsRecording && _guiBridge != null)
                UseDashboardDAQ();
        }

        #endregion
        /// <summary>
        /// Best effort attempt to get recording session started. Returns true if recording session is in-progress, 
        /// and false if the recording attempt completely failed.
        /// </summary>
        /// <returns>true or false depending on whether recording initialized completely</returns>
        private bool StartRecording()
        {
            // A second start while recording is refused with a message and reports failure, so the
            // caller unpresses the record button.
            if (_logger.IsRecording)
            {
                MessageBox.Show("There is already a recording session in progress.", 
                                "Logging start invalid", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }

            LogSettings settings = _loggingWorkspace.LogSettings;

            if (settings==null || !settings.IsRecordable())
            {
                MessageBox.Show("There is information missing from the logging settings.",
                                "Logging settings invalid", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }

            // The logger gets the workspace settings before communication is switched, because
            // LogSettingsChanged ignores changes once recording starts.
            _logger.LogSettings = settings;
            
            UseLOGDAQ();            

            // UseLOGDAQ may fail to bring the connection online; then StopRecording resets the
            // timer and controls and the method returns false.
            if (OnlineStatus)
            {
                try
                {
                    _logger.StartLogging();

                    statusBarMessage.SmallImage = logRecordToggleButton.SmallImage;
                    statusBarMessage.Text = "Now logging to: " + settings.GeneratedFileName;
                    _loggingStartTime = DateTime.Now;                   
                    // With a maximum duration, the progress bar's range is that many seconds and
                    // the repeat count restarts at zero; loggingTimer_Tick drives the bar and the
                    // stop.
                    if (settings.MaxDurationEnabled)
                    {
                        settings.RepeatedCount = 0;
                        statusBarProgressBar.Maximum = settings.MaxDuration;
                        statusBarProgressBar.Value = 0;
                        statusBarProgressBar.Visible = true;                        
                        loggingTimer.Start();
                    }
                }
                catch (Exception e)
                {
                    Functions.ShowCommonExceptionDialog(e, "Starting Logging");
                    // A failed start is rolled back through StopRecording so status bar, timer and
                    // data consumers return to their idle state.
                    StopRecording();
                }
            }
            else StopRecording();
            
            // True only if communication is online; a start that threw above still returns true
            // when online.
            return OnlineStatus;
        }

        /// <summary>
        /// Elapsed time is whole seconds since _loggingStartTime, rounded by Convert.ToInt32; the
        /// session stops or restarts once it reaches MaxDuration.
        /// </summary>
        private void loggingTimer_Tick(object sender, EventArgs e)
        {
            if(this.IsDisposed) return;
            
            if (_logger.IsRecording)
            {
                int elapsedTime = Convert.ToInt32(DateTime.Now.Subtract(_loggingStartTime).TotalSeconds);

                if (elapsedTime < _logger.LogSettings.MaxDuration)
                {
                    statusBarProgressBar.Value = elapsedTime;
                }
                else
                {
                    loggingTimer.Stop();

                    // RepeatedCount counts finished runs. Example with RepeatTimes 3: after run
                    // one the count becomes 1 (<3, restart), after run two 2 (<3, restart), after
                    // run three 3 (stop), so three files are recorded in all.
                    if (_logger.LogSettings.RepeatEnabled)
                    {
                        if (++_logger.LogSettings.RepeatedCount < _logger.LogSettings.RepeatTimes)
                        {
                            try
                            {
                                // Stopping and starting again lets the logger begin a new file,
                                // whose GeneratedFileName is shown; the clock and bar restart from
                                // zero.
                                _logger.StopLogging();
                                _logger.StartLogging();

                                statusBarMessage.SmallImage = logRecordToggleButton.SmallImage;
                                statusBarMessage.Text = "Now logging to: " + _logger.LogSettings.GeneratedFileName;
                                statusBarProgressBar.Value = 0;

                                _loggingStartTime = DateTime.Now;
                                loggingTimer.Start();
                            }
                            catch (Exception ee)
                            {
                                Functions.ShowCommonExceptionDialog(ee, "Restarting Logging");
                                StopRecording();
                            }
                        }
                        else StopRecording();
                    }
                    else StopRecording();
                }

            }
        }

        /// <summary>
        /// The logger may raise this from another thread, so the call is re-sent to the UI thread
        /// with Invoke before any control is touched.
        /// </summary>
        private void StartTriggerTripped(object sender, EventArgs e)
        {
            if (this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(StartTriggerTripped), new object[] { sender, e });
                return;
            }

            // Recording starts by pressing the record button, so it goes through
            // logRecordToggleButton_PressedChanged and StartRecording like a user click; it
            // happens only online, idle, and with triggers armed.
            if (OnlineStatus && !_logger.IsRecording && logStartTriggersToggleButton.Pressed)
                logRecordToggleButton.Pressed = true;
        }

        private void StopRecording()
        {
            // The timer is stopped even when nothing is recording, so a failed start leaves no
            // tick running.
            loggingTimer.Stop();
            if (_logger.IsRecording)
            {
                _logger.StopLogging();

                statusBarMessage.SmallImage = null;
                statusBarProgressBar.Visible = false;
                if (!string.IsNullOrEmpty(_logger.LogSettings.GeneratedFileName))
                    statusBarMessage.Text = "Last log: " + _logger.LogSettings.GeneratedFileName;
                else
                    statusBarMessage.Text = string.Empty;
                // Settings edited during the recording were ignored by LogSettingsChanged; they
                // are loaded into the logger now.
                _logger.LogSettings = _loggingWorkspace.LogSettings;
                logRecordToggleButton.Pressed = false;

                if (_guiBridge != null)
                {
                    // With start triggers still armed, data keeps flowing to the logger so the
                    // next trigger can start a new recording; otherwise the dashboard set is used
                    // again.
                    if (!logStartTriggersToggleButton.Pressed)
                        UseDashboardDAQ();
                    else
                        UseLOGDAQ();
                }
            }

            // With no bridge, triggers cannot fire, so the trigger button is released, except
            // during EnableLogStartTriggers's own switch.
            if (_guiBridge == null && !_logButtonUpdateInProgress)
                logStartTriggersToggleButton.Pressed = false;
        }
       

        /// <summary>
        /// Turns off the logging and test configurator tabs together with every control inside the
        /// two logging groups.
        /// </summary>
        private void SetLoggingFeatures(bool enabled)
        {
            loggingTab.Enabled = enabled;
            testConfiguratorTab.Enabled = enabled;
            SetEnabledRecursively(loggingWorkspaceGroup, enabled);
            SetEnabledRecursively(logSelectedParametersGroup, enabled);
        }

        /// <summary>
        /// Update the other controls that allow the user to select specific parameters
        /// </summary>
        private void UpdateLoggingSelectedParameterControls(LogSettings settings)
        {
            // While recording, the copy-parameters buttons keep their state, because the logger's
            // settings cannot change mid-session.
            if (!_logger.IsRecording)
            {
                List<ECMParameter> dashboardParameters = GetDashboardContents();
                List<ECMParameter> miniDashboardParameters = GetMiniDashboardContents();
                List<ECMParameter> parametersTableParameters = GetParametersTableContents();

                if (settings != null)
                {
                    // Each button is enabled only when its source has at least one parameter and
                    // does not already hold exactly the parameters of the log set. The sets are
                    // compared both ways with Contains, ignoring order and duplicates. For example,
                    // log {A,B} with dashboard {B,A} disables the button, and dashboard {A} enables it.
                    logSetToDashboardContentsButton.Enabled = (dashboardParameters.Count >= 1) &&
                                                              !(!settings.Parameters.Exists(param1 => !dashboardParameters.Contains(param1)) &&
                                                              !dashboardParameters.Exists(param2 => !settings.Parameters.Contains(param2)));

                    logSetToMiniDashboardContentsButton.Enabled = (miniDashboardParameters.Count >= 1) &&
                                                                  !(!settings.Parameters.Exists(param1 => !miniDashboardParameters.Contains(param1)) &&
                                                                  !miniDashboardParameters.Exists(param2 => !settings.Parameters.Contains(param2)));

                    logSetToParametersTableContentsButton.Enabled = (parametersTableParameters.Count >= 1) &&
                                                                    !(!settings.Parameters.Exists(param1 => !parametersTableParameters.Contains(param1)) &&
                                                                    !parametersTableParameters.Exists(param2 => !settings.Parameters.Contains(param2)));

                    logClearAllParametersButton.Enabled = settings.Parameters.Count >= 1;
                }
                else
                {
                    // Without settings there is nothing to compare or clear, so each copy button
                    // only needs a non-empty source.
                    logSetToDashboardContentsButton.Enabled = dashboardParameters.Count >= 1;
                    logSetToMiniDashboardContentsButton.Enabled = miniDashboardParameters.Count >= 1;
                    logSetToParametersTableContentsButton.Enabled = parametersTableParameters.Count >= 1;
                    logClearAllParametersButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Compares against the logger's settings, not the workspace's, so during a recording the
        /// buttons reflect the running set.
        /// </summary>
        private void UpdateLoggingRibbonControls()
        {
            _loggingWorkspace.Visible = IsOnTab(ApplicationTabs.Logging);
            UpdateLoggingSelectedParameterControls(_logger.LogSettings);
        }
        #endregion

        #region Logging Menu Processing

        /// <summary>
        /// A null or empty name means the open was cancelled or failed, so the current file name is
        /// kept.
        /// </summary>
        private void openLogSettingsButton_Click(object sender, EventArgs e)
        {
            string fileName = _loggingWorkspace.OpenLogSettings();

            if (!string.IsNullOrEmpty(fileName))
                LoggingFileName = fileName;
        }

        /// <summary>
        /// With no file name yet this acts as Save As; otherwise the user is asked to confirm the
        /// overwrite before saving to the known file.
        /// </summary>
        private void saveLogSettingsButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(LoggingFileName))
            {
                string fileName = _loggingWorkspace.SaveLogSettingAs();

                if (!string.IsNullOrEmpty(fileName))
                    LoggingFileName = fileName;
            }
            else
            {
                if (Functions.OkToOverwriteFile(LoggingFileName))
                    _loggingWorkspace.SaveLogSettings(LoggingFileName);
            }
        }

        private void saveAsLogSettingsButton_Click(object sender, EventArgs e)
        {
            string fileName = _loggingWorkspace.SaveLogSettingAs();

            if (!string.IsNullOrEmpty(fileName))
                LoggingFileName = fileName;
        }

        /// <summary>
        /// Replaces the log parameter list with the dashboard's current parameters; the workspace
        /// then reports the change through LogSettingsChanged.
        /// </summary>
        private void logSetToDashboardContentsButton_Click(object sender, EventArgs e)
        {
            _loggingWorkspace.LogParameters = GetDashboardContents();
        }

        private void logSetToMiniDashboardContentsButton_Click(object sender, EventArgs e)
        {
            _loggingWorkspace.LogParameters = GetMiniDashboardContents();   
        }

        private void logSetToParametersTableContentsButton_Click(object sender, EventArgs e)
        {
            _loggingWorkspace.LogParameters = GetParametersTableContents();
        }

        private void logClearAllParametersButton_Click(object sender, EventArgs e)
        {
            _loggingWorkspace.LogParameters = new List<ECMParameter>();
        }

        /// <summary>
        /// Pressing starts a recording unless one is already running; a failed start unpresses the
        /// button again. Releasing always goes through StopRecording.
        /// </summary>
        private void logRecordToggleButton_PressedChanged(object sender, EventArgs e)
        {
            if (logRecordToggleButton.Pressed)
            {
                if (!_logger.IsRecording && !StartRecording())
                    logRecordToggleButton.Pressed = false;

            }
            else StopRecording();
        }

        private void logStartTriggersToggleButton_PressedChanged(object sender, EventArgs e)
        {
            if (logStartTriggersToggleButton.Pressed)
                EnableLogStartTriggers();
            else
                DisableLogStartTriggers();
        }

        #endregion
        #region slew

        /// <summary>
        /// During auto recovery the slew window is forced offline; when recovery ends it comes back
        /// online only if the connection is still online.
        /// </summary>
        public bool AutoRecoveryInProgress
        {
            get { return _autoRecoveryInProgress; }
            set 
            { 
                _autoRecoveryInProgress = value;
                if (value)
                    _slewToolWindow.Online = false;
                else if (OnlineStatus)
                    _slewToolWindow.Online = true;
            }
        }
        /// <summary>
        /// Gets and Sets the value of OnlineStatus
        /// </summary>
        public bool OnlineStatus
        {
            get 
            { 
                return _onlineStatus; 
            }
            // Every change of connection state goes through here so all mirrored controls agree
            // with _onlineStatus.
            set 
            {
                _onlineStatus = value;

                onlineToggleButton.Pressed = value;
                // F4 is given to the two ribbon online buttons only while offline.
                this.onlineToggleButton.ShortcutKeys = value ? System.Windows.Forms.Keys.None : System.Windows.Forms.Keys.F4;
                this.onlineToggleButton_Dashboard.Pressed = value;
                this.onlineToggleButton_Dashboard.ShortcutKeys = value ? System.Windows.Forms.Keys.None : System.Windows.Forms.Keys.F4;
                this.statusBarConnectionOnlineButton.Pressed = value;
                this.statusBarConnectionOnlineButton.ShortcutKeys = value ? System.Windows.Forms.Keys.F4 : System.Windows.Forms.Keys.F4;

                if (value)
                {
                    statusBarConnectionOnlineButton.SmallImage = statusBarConnectionOnlineButton.SmallImage;
                    statusBarConnectionOnlineButton.Text = settingsConnectionGroup.Text = "Online";
                    
                    // Going online resets the shown connection time and records the start time
                    // that connectionTimer measures from.
                    statusBarConnectionTimeLabel.Text = "Time: 00:00:00";

                    _connectionOriginationTime = DateTime.Now;
                    connectionTimer.Start();
                }
                else
                {
                    statusBarConnectionOnlineButton.SmallImage = onlineToggleButton.SmallImage;
                    statusBarConnectionOnlineButton.Text = settingsConnectionGroup.Text = "Offline";
                    connectionTimer.Stop();
                }

                _slewToolWindow.Online = value;

                // Control state for the active tab is applied again because many buttons depend on
                // OnlineStatus; this is skipped until view settings have been loaded.
                if (_mainViewSettings != null)
                {
                    SetMainWindowControlState(_mainViewSettings.ActiveTab);
                }

            }
        }
        #endregion

        #region Settings Window Control Methods

        private void InitializeSettings()
        {
            
        }

        /// <summary>
        /// Express download needs both the feature and a live connection.
        /// </summary>
        private void SetExpressDownloadFeatures(bool enabled)
        {
            expressDownloadCalibrationButton.Enabled = enabled && this.OnlineStatus;
        }

        private void UpdateSettingsRibbonControls()
        {
            // Any slew connection behaviour other than AutoDownload presses the auto-upload
            // button.
            if (Config.Instance.OnSlewConnect == SlewConnectionBehavior.AutoDownload)
            {
                slewConnectionAutoDownloadToggleButton.Pressed = true;
            }
            else
            {
                slewConnectionAutoUploadToggleButton.Pressed = true;
            }


            // The slew group is enabled only when the Slew flag bit is set.
            settingsSlewGroup.Enabled = !((Config.Instance.EnabledFeatures & ApplicationFeatures.Slew) == 0);

            // Each of the first four key bytes goes in its own box, a zero byte showing as an
            // empty box. Example: bytes {12, 0, 5, 0} show "12", "", "5", "". A null or shorter
            // key empties all four.
            byte[] userCalKey = Config.Instance.CalibrationKeyByUser;

            if (userCalKey != null && userCalKey.Length >= 4)
            {
                userCalKeyEditBox1.Text = (userCalKey[0] != 0) ? userCalKey[0].ToString() : string.Empty;
                userCalKeyEditBox2.Text = (userCalKey[1] != 0) ? userCalKey[1].ToString() : string.Empty;
                userCalKeyEditBox3.Text = (userCalKey[2] != 0) ? userCalKey[2].ToString() : string.Empty;
                userCalKeyEditBox4.Text = (userCalKey[3] != 0) ? userCalKey[3].ToString() : string.Empty;
            }
            else
            {
                userCalKeyEditBox1.Text = string.Empty;
                userCalKeyEditBox2.Text = string.Empty;
                userCalKeyEditBox3.Text = string.Empty;
                userCalKeyEditBox4.Text = string.Empty;
            }

            // Clearing is offered only when at least one box shows a value.
            clearUserCalKeyButton.Enabled = !string.IsNullOrEmpty(userCalKeyEditBox1.Text) ||
                                            !string.IsNullOrEmpty(userCalKeyEditBox2.Text) ||
                                            !string.IsNullOrEmpty(userCalKeyEditBox3.Text) ||
                                            !string.IsNullOrEmpty(userCalKeyEditBox4.Text);

            expressDownloadCalibrationButton.Enabled = OnlineStatus && ((Config.Instance.EnabledFeatures & ApplicationFeatures.ExpressDownload) != 0);

            // Firmware flashing needs a live connection and the configuration's permission.
            flashFirmwareButton.Enabled = this.OnlineStatus && Config.Instance.CanFlashFirmware;
        }

        #endregion

        /// <summary>
        /// Default consumer set: gauges, dashboards, parameters table and strip charts in the first
        /// list, the logger in the second only on KW configurations, and the fault-code workspace
        /// as the only fault-code consumer.
        /// </summary>
        private void StartCommunication()
        {
            StartCommunication(new FENNORIO.Interfaces.IDataConsumer[] { _guageList, 
                                                _dashboardWorkspace,
                                                _miniDashToolWindow, 
                                                _parametersTable,
                                                _stripChartWorkspace,
                                                 _miniStripChartWorkspace},
                               Config.Instance.IsKW ? new FENNORIO.Interfaces.IDataConsumer[] { _logger } : new FENNORIO.Interfaces.IDataConsumer[0],
                               new FENNORIO.Interfaces.IFaultCodeConsumer[] { _faultCodesWorkspace });
        }
    }
}
