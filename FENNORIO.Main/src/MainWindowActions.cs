/*
 * Runs the main window's ECM connection and its ribbon actions: going online and offline,
 * automatic recovery, the DAQ and fault-code toggles, loading encrypted ECM settings files, user
 * calibration keys, and express calibration and firmware flashing. StartCommunication builds a
 * GUICommBridge, connects, registers the consumers passed in and subscribes to InitializeDAQ and
 * AutoRecoveryRequested. CleanUpCommunication undoes these steps, and StopCommunication wraps it
 * for disconnects the user asks for. The shared _guiBridge field carries the online state: it is
 * set while a connection exists and reset to null by cleanup or by a failed connect. Bridge
 * callbacks can arrive on another thread, so recovery is moved to the UI thread with BeginInvoke
 * before any dialog opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Ribbon;
using FENNORIO.Charting;
using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Designer;
using FENNORIO.Firmware;
using FENNORIO.Interfaces;
using FENNORIO.Logging;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using FENNORIO.Security;

namespace FENNORIO.Main
{
    public partial class MainWindow
    {
        #region Communication

        /// <summary>
        /// Connects only when the configured strategy security key passes
        /// ActiveStrategySecurityKeyIsValid. Otherwise any bridge is disposed, the window is marked
        /// offline and the user is told the ECM file is unsupported. Calling this while already
        /// online tears down the old connection first, so a reconnect replaces the bridge instead
        /// of adding a second one.
        /// </summary>
        private void StartCommunication(IEnumerable<IDataConsumer> dataConsumers, IEnumerable<IDataConsumer> dataViewConsumers, IEnumerable<IFaultCodeConsumer> faultCodeConsumers)
        {
            if (ActiveStrategySecurityKeyIsValid())
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Are we already online?
                    if (_guiBridge != null) // We will already have a connection, so shut it down
                    {
                        CleanUpCommunication();
                    }

                    if(_guiBridge == null) // Offline
                    {
                        _guiBridge = new GUICommBridge(new Communications.GatewayCommBridge());
                        // The connect message carries the configured CRO and CAN throttle. If it
                        // throws, the catch below disposes this half-built bridge and shows the
                        // checklist.
                        _guiBridge.SendBlockingMessage(new ConnectMessage(Config.Instance.CRO, Config.Instance.CanMessageThrottle));
                        
                        // register the consumers that were passed in
                        Consumer.ClearDataConsumers();
                        Consumer.ClearDataViewConsumers();
                        Consumer.ClearFaultCodeConsumers();

                        // The consumer lists were just cleared, so after these loops they hold
                        // only the consumers passed to this call and nothing from an earlier
                        // session.
                        foreach (var item in dataConsumers)
                        {
                            Consumer.RegisterDataConsumer(item);
                        }
                        foreach (var item in dataViewConsumers)
                        {
                            Consumer.RegisterDataViewConsumer(item);
                        }
                        foreach (var code in faultCodeConsumers)
                        {
                            Consumer.RegisterFaultCodeConsumer(code);
                        }

                        // Both handlers are attached before StartECMSession, so a DAQ setup or
                        // recovery request raised while the session starts is already handled.
                        // CleanUpCommunication detaches these same two handlers.
                        _guiBridge.InitializeDAQ += guiBridge_InitializeDAQ;
                        _guiBridge.AutoRecoveryRequested += guiBridge_AutoRecoveryRequested;
                        _guiBridge.StartECMSession();

                        // The window is marked online only after the session has started without
                        // throwing.
                        OnlineStatus = true;
                        // The strip charts that CleanUpCommunication paused run again on the new DAQ.
                        _stripChartWorkspace.stopStartStripChartTimer(true);

                        // The optional development memory request goes out only once the session
                        // is up. AutoRecover repeats it after a successful recovery.
                        if (Config.Instance.SendDevMemoryCommand)
                        {
                            SendChangeMemoryRequest(); 
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere in the try, including consumer registration or session
                    // start, leaves no bridge behind. The bridge is disposed and nulled so the
                    // next attempt starts from the offline state.
                    if (_guiBridge != null)
                    {
                        _guiBridge.Dispose();
                        _guiBridge = null;
                    }
                    OnlineStatus = false;

                    // The dialog text ends with the exception message, so the hardware checklist
                    // and the underlying cause appear together.
                    var errorMessage = "Please check the following and try again.";
                    
                    errorMessage += Environment.NewLine + "    1.  The ECM is turned on";
                    errorMessage += Environment.NewLine + "    2.  The ECM is connected to the Gateway";
                    errorMessage += Environment.NewLine + "    3.  The Gateway is connected to the computer";
                    errorMessage += Environment.NewLine + "    4.  The workspace is authorized for the connected Gateway";
                    errorMessage += Environment.NewLine + Environment.NewLine + "Detailed Error Information:";
                    errorMessage += Environment.NewLine + "    " + ex.Message;

                    MessageBox.Show(errorMessage, "ECM Connection Unsuccessful", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                }
                finally
                {
                    // The cursor is restored on both the success path and the failure path.
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                if (_guiBridge != null)
                {
                    _guiBridge.Dispose();
                    _guiBridge = null;
                }
                OnlineStatus = false;

                var errorMessage = "The currently active ECM file is not supported by this version of FENNORIO.";
                errorMessage += Environment.NewLine + "Please contact Technical Support to obtain a new ECM file.";
                MessageBox.Show(errorMessage, "ECM Connection Unsuccessful", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Disconnect requested by the user. OnlineStatus is set to false in finally, so the window
        /// shows offline even when cleanup throws and the exception dialog appears.
        /// </summary>
        private void StopCommunication()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                CleanUpCommunication();
            }
            catch (Exception ex)
            {
                Functions.ShowCommonExceptionDialog(ex, "Stopping Communications");
            }
            finally
            {
                OnlineStatus = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shuts down the comm bridge and unregister any comm consumers
        /// </summary>
        private void CleanUpCommunication()
        {
            if (_guiBridge != null)
            {
                // Handlers are detached before Shutdown, so the closing bridge cannot raise
                // another DAQ setup or recovery into this window.
                _guiBridge.InitializeDAQ -= guiBridge_InitializeDAQ;
                // Stop auto recovery, since the user is manually aborting it
                _guiBridge.AutoRecoveryRequested -= guiBridge_AutoRecoveryRequested;
                // Shut down the communications
                _guiBridge.Shutdown();
                // The dashboard is reset after shutdown, and the field is nulled last.
                ResetDashboardValues();
                _guiBridge = null;
            }

            // These steps run whether or not a bridge existed: strip-chart timers pause, recording
            // stops and all three consumer lists are emptied.
            _stripChartWorkspace.stopStartStripChartTimer(false);
            StopRecording();

            // Clean up the consumers
            Consumer.ClearDataConsumers();
            Consumer.ClearDataViewConsumers();
            Consumer.ClearFaultCodeConsumers();
        }

        #endregion

        #region Auto recovery
        /// <summary>
        /// This method may be called from a remote thread, so 
        /// we want to check if our main windows thread needs invocation
        /// </summary>
        /// <param name="msg"></param>
        private void guiBridge_AutoRecoveryRequested(BelderiaMessage msg)
        {
            // A request that arrives while a recovery is already underway is dropped instead of
            // opening a second recovery dialog.
            if (AutoRecoveryInProgress == true)
            {
                return;
            }

            // From a worker thread, _autoRecoveryInProgress is set before BeginInvoke queues
            // AutoRecover on the UI thread. AutoRecover itself then sets and later clears
            // AutoRecoveryInProgress.
            if (InvokeRequired == true) // Yes, we are on a remote thread
            {
                _autoRecoveryInProgress = true;
                BeginInvoke(new PassMessageEventHandler(AutoRecover), new object[] { msg });
                return;
            }
            
            AutoRecover(msg);
        }

        /// <summary>
        /// This method will show the auto recovery dialog and handle the return.
        /// </summary>
        /// <param name="message">This is the message to be resent if the recovery is successful</param>
        private void AutoRecover(BelderiaMessage message)
        {
            // The status-bar image and text are saved and the connection timer is stopped. If
            // recovery succeeds, all three are restored.
            AutoRecoveryInProgress = true;
            DateTime autoDate = DateTime.Now;
            var img = statusBarConnectionOnlineButton.SmallImage;
            var txt = statusBarConnectionOnlineButton.Text;
            connectionTimer.Stop();

            // The dialog is modal over this window and works through the current _guiBridge. Only
            // DialogResult.OK counts as recovered; any other result takes the window offline.
            AutoRecoveryForm arfAutoRecoveryForm = new AutoRecoveryForm(_guiBridge, "Automatic Recovery for " + message.Usage, Config.Instance.CanMessageThrottle);
            if (arfAutoRecoveryForm.ShowDialog(this) == DialogResult.OK)
            {
                statusBarConnectionOnlineButton.SmallImage = img;
                statusBarConnectionOnlineButton.Text = txt;
                // Moves the connection origin forward by the time spent in recovery, so the shown
                // time leaves it out. For example, a 30-second recovery moves the origin 30
                // seconds later, and the display resumes where it stopped.
                _connectionOriginationTime = _connectionOriginationTime.Add(DateTime.Now.Subtract(autoDate));
                connectionTimer.Start();

                // Check to see if it was a message that needs to be resent

                switch (message.Usage)
                {
                    // Calibration related messages
                    case MessageUsage.ReadCalibration:
                        // Send the read calibration again
                        var readMessage = new ReadCalibrationMessage();
                        // A new message of the same kind is built from the failed message's
                        // parameters, so the whole read is repeated under a fresh progress dialog.
                        readMessage.AddRange(message.GetParameters());
                        ShowProgressAndSend(readMessage, "Read Calibration Progress");
                        break;

                    case MessageUsage.WriteCalibration:
                        var writeMessage = new WriteCalibrationMessage();
                        writeMessage.AddRange(message.GetParameters());
                        ShowProgressAndSend(writeMessage, "Flash Calibration Progress");
                        break;

                    case MessageUsage.DAQControl:
                    case MessageUsage.SetupDAQ:
                        // These commands are not resent
                        break;
                    default:
                        // Show a message that recovery was successful
                        MessageBox.Show("Automatic recovery has restored the connection." + Environment.NewLine +
                                        "Please resend your last command.", "Automatic recovery successful",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
                if (Config.Instance.SendDevMemoryCommand)
                {
                    SendChangeMemoryRequest(); 
                }
            }
            else
            {
                // we aren't recovered, so stop communications
                StopCommunication();
            }
            
            // The form is disposed and the flag cleared on both outcomes, so a later failure can
            // start a new recovery.
            arfAutoRecoveryForm.Dispose();
            AutoRecoveryInProgress = false;
        }
        #endregion

        #region Tool strip button methods
        /// <summary>
        /// Accepts exactly one key value, because the lower and upper bounds are the same number.
        /// Any other configured key makes StartCommunication refuse to connect.
        /// </summary>
        private bool ActiveStrategySecurityKeyIsValid()
        {
            var key = Config.Instance.StrategySecurityKey;
            return (key >= 73199978 && key <= 73199978) == true;
        }

        /// <summary>
        /// This method will send the flash memory map command 
        /// </summary>
        /// <param name="firmwareObject">The firmware object holding the memory blocks to flash</param>
        public void FlashFirmware(FirmwareObject firmwareObject)
        {
            // Declared outside the block loop. Once one block clears it, checksums are also
            // skipped for every later block of the same firmware object.
            bool writeChecksums = true;
            if (_guiBridge != null)
            {
                FlashFirmwareMessage message = new FlashFirmwareMessage();
                #region Iterate through relevant memory blocks and flash firmware
                // The checksum rules below test each block that Consolidate returns, not the raw
                // blocks from the file.
                List<MemoryBlock> consolidateMemoryBlocks = MemoryBlock.Consolidate(firmwareObject.MemoryBlocks);
                foreach (MemoryBlock block in consolidateMemoryBlocks)
                {
                    message.AddParameter(block.AsWriteableMessageParameter());

                    #region Calc checksums
                    bool isMotron = false;
                    int sum = 0;
                    int sum2 = 0;
                    
                    // Blocks are classified by start address and exact length. One address with
                    // either of two lengths uses the single-sum layout. The other address with
                    // either of two lengths uses the two-sum layout. That same address with any
                    // other length skips checksums when IsKW is false, and everything else aborts.
                    if (block.Address == 12603392 && (block.Data.Length == 12288 || block.Data.Length == 24576)) // check to see if Mono-Motron
                    {
                        isMotron = true;
                    }
                    else if (block.Address == 12599296 && (block.Data.Length == 114688 || block.Data.Length == 245760)) // ONLY for PTP
                    {
                        isMotron = false;
                    }
                    else if (block.Address == 12599296 && Config.Instance.IsKW == false) // PTP case that wont work on Gateway
                    {
                        isMotron = false;
                        writeChecksums = false;
                    }
                    else
                    {
                        // Aborting here returns before anything is sent, even if earlier blocks
                        // were already added to the message.
                        MessageBox.Show("The file will not flash correctly with the gateway. Please contact Technical Support.", "Will Not Flash PTP");
                        return;
                    }

                    if (writeChecksums == true)
                    {

                        // Sums big-endian 16-bit words over every byte except the final two. In
                        // the single-sum layout those two bytes hold the checksum. Example: bytes
                        // 12 34 00 01 followed by the slot give sum 0x1234 + 0x0001 = 0x1235.
                        for (int i = 0; i < (block.Data.Length - 2); i += 2)
                        {
                            if (isMotron)
                            {
                                sum += (block.Data[i] & 0xff) << 8;
                                sum += block.Data[i + 1];
                            }
                            else
                            {
                                // In the two-sum layout, words below 0x1000 feed sum2 and words
                                // from 0x1000 through 0x3FFC feed sum. The word at 0x3FFE, where
                                // sum is stored, is skipped, and words from 0x4000 on feed sum2.
                                // The last word the loop reaches, at Length - 4, adds only its
                                // high byte.
                                if (i < 0x1000)
                                {
                                    sum2 += (block.Data[i] & 0xff) << 8;
                                    sum2 += block.Data[i + 1];
                                }
                                else if (i < 0x3FFE)
                                {
                                    sum += (block.Data[i] & 0xff) << 8;
                                    sum += block.Data[i + 1];
                                }
                                else if (i >= 0x4000)
                                {
                                    if (i < (block.Data.Length - 4))
                                    {
                                        sum2 += (block.Data[i] & 0xff) << 8;
                                        sum2 += block.Data[i + 1];
                                    }
                                    else if (i < (block.Data.Length - 2))
                                    {
                                        sum2 += (block.Data[i] & 0xff) << 8;
                                    }
                                }
                            }
                        }

                        // Only the low 16 bits are kept, stored little-endian: sum 0x1235 writes
                        // 0x35 to the second-to-last byte and 0x12 to the last. Any int wraparound
                        // on the largest blocks leaves those low 16 bits unchanged.
                        if (isMotron)
                        {
                            block.Data[block.Data.Length - 2] = (byte)(sum & 0xff);
                            block.Data[block.Data.Length - 1] = (byte)((sum & 0xff00) >> 8);
                        }
                        else
                        {
                            // These writes need Data.Length of at least 0x1C000 (114688). Both
                            // lengths accepted by the PTP branch meet this, but the writeChecksums-clearing
                            // branch skips this code entirely.
                            block.Data[0x3FFE] = (byte)(sum & 0xff);
                            block.Data[0x3FFF] = (byte)((sum & 0xff00) >> 8);
                            // sum2 is stored at 0x1BFFE and 0x1BFFF in the same little-endian
                            // order, at these fixed offsets whatever the block's length.
                            block.Data[0x1BFFE] = (byte)(sum2 & 0xff);
                            block.Data[0x1BFFF] = (byte)((sum2 & 0xff00) >> 8);
                        }
                        #endregion
                    }
                }

                // An empty message is not sent. The elapsed flashing time is written to the
                // console, not to the UI.
                if (!message.Empty)
                {
                    DateTime dT = DateTime.Now;
                    ShowProgressAndSend(message, "Flash Memory Map Progress");
                    Console.WriteLine("Total Time Flashing: " + DateTime.Now.Subtract(dT).ToString());
                }

                #endregion
            }
        }


        /// <summary>
        /// This method will show a open file dialog window and open an ECM file
        /// </summary>
        private void OpenECMSettings()
        {
            // The dialog opens in the remembered ECM settings directory. The path overload does
            // the loading.
            openECMFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.ECMSettings);
            if (openECMFileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenECMSettings(openECMFileDialog.FileName);
            }
        }
        private void OpenECMSettings(string path)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                byte[] decryptedData = Cryptography.Decrypt(path);
                XmlDocument xDocument = new XmlDocument();
                // The file is decrypted whole into memory and parsed from a read-only stream. With
                // XmlResolver set to null, the parser resolves no external DTDs or entities.
                xDocument.XmlResolver = null;
                
                MemoryStream memStream = new MemoryStream(decryptedData, false);
                xDocument.Load(memStream);
                memStream.Close();

                var validationMessage = string.Empty;
                // Config is changed only after ValidateAXM succeeds, so an invalid file leaves the
                // current settings, title, default directory and recent list as they were. The
                // reason for a failure comes back through validationMessage.
                if(XmlMessage.ValidateAXM(xDocument, ref validationMessage) == true)
                {
                    Config.Instance.ParseA2L(xDocument);
                    Config.Instance.AXMFileName = Path.GetFileName(path);
                    UpdateApplicationTitle();
                    // Remembers the directory for the next open dialog and adds the path to the
                    // recent list that activeECMComboBox_DropDown shows.
                    RegistryAccess.SetDefaultPath(FileLocations.ECMSettings, Path.GetDirectoryName(path));
                    RegistryAccess.SetRecentFile(FileLocations.ECMSettings, path);
                }
                else
                {
                    MessageBox.Show(validationMessage, "Unable to load ECM settings - Invalid AXM", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Functions.ShowCommonExceptionDialog(ex, "Loading ECM Settings");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Mirrors the config into the ribbon. The fault-code toggle and both DAQ buttons are
        /// enabled only while DAQ is enabled.
        /// </summary>
        private void SetDaqButtonStates()
        {
            btnEnableDAQ.Pressed = Config.Instance.EnableDAQ;
            btnEnableFaultCodes.Pressed = Config.Instance.EnableFaultCodes;
            btnEnableFaultCodes.Enabled = Config.Instance.EnableDAQ;
            stopDAQButton.Enabled = Config.Instance.EnableDAQ;
            startDAQbutton.Enabled = Config.Instance.EnableDAQ;
        }

        private void stopDAQButton_Click(object sender, EventArgs e)
        {
            var message = new DAQControl(false);
            _guiBridge.SendMessage(message);
        }

        /// <summary>
        /// Start goes through SendBlockingMessage, as the connect message does, while stop uses
        /// SendMessage.
        /// </summary>
        private void startDAQbutton_Click(object sender, EventArgs e)
        {
            var message = new DAQControl(true);
            _guiBridge.SendBlockingMessage(message);
        }

        /// <summary>
        /// While online, the toggle snaps back to the configured value before being written back,
        /// so DAQ can be switched only while offline.
        /// </summary>
        private void btnEnableDAQ_Click(object sender, EventArgs e)
        {
            if (OnlineStatus)
            {
                btnEnableDAQ.Pressed = Config.Instance.EnableDAQ;
            }
            Config.Instance.EnableDAQ = btnEnableDAQ.Pressed;
        }
        /// <summary>
        /// Same rule as the DAQ toggle: fault codes can be switched only while offline.
        /// </summary>
        private void btnEnableFaultCodes_Click(object sender, EventArgs e)
        {
            if (OnlineStatus)
            {
                btnEnableFaultCodes.Pressed = Config.Instance.EnableFaultCodes;
            }
            Config.Instance.EnableFaultCodes = btnEnableFaultCodes.Pressed;
        }

        private void Config_EnableFaultCodesChanged(object sender, EventArgs e)
        {
            SetDaqButtonStates();
        }

        private void Config_EnableDAQChanged(object sender, EventArgs e)
        {
            SetDaqButtonStates();
        }

        /// <summary>
        /// This method will be called when the comm bridge is setting up the DAQ
        /// if data has been setup, this method will send it and show the progress of the changes
        /// </summary>
        /// <param name="message">The message from the ECM</param>
        private void guiBridge_InitializeDAQ(SetupDAQMessage message)
        {
            // The dashboard is reset on every DAQ setup, even when the message has no entries and
            // nothing is sent.
            ResetDashboardValues();

            if (message.Count > 0)
            {
                // The progress handler is attached before sending, so no update is missed, and the
                // dialog's total is the entry count. Choosing Abort in the dialog takes the whole
                // connection offline.
                ProgressForm progressDialog = new ProgressForm((uint) message.Count, "Setup DAQ Progress");
                message.Progress += progressDialog.UpdateProgress;
                _guiBridge.SendMessage(message);
                if (progressDialog.ShowDialog(this) == DialogResult.Abort)
                {
                    StopCommunication();
                }
            }
        }

        /// <summary>
        /// This method will update the connection timer while online
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void connectionTimer_Tick(object sender, EventArgs e)
        {
            // Guards against a tick arriving after the window has been disposed.
            if (!this.IsDisposed)
            {
                DateTime time;
                TimeSpan timeSpan = DateTime.Now.Subtract(_connectionOriginationTime);

                // Adding the span to DateTime's zero value lets HH:mm:ss format the elapsed time.
                // For example, 1 h 2 min 3 s shows 01:02:03. Whole days are not shown, so 25 h
                // shows 01:00:00.
                time = new DateTime().Add(timeSpan);

                statusBarConnectionTimeLabel.Text = "Time: " + time.ToString("HH:mm:ss");
            }
        }

        private void onlineButton_Click(object sender, EventArgs e)
        {
            // Acts on the current state: offline goes online through the parameterless
            // StartCommunication, and online goes offline.
            if (!OnlineStatus)
            {//we are Online
                StartCommunication();
            }
            else
            {// we are Offline
                StopCommunication();
                // With IsKW, the online buttons are disabled for 4 seconds after disconnecting,
                // and the timer's Tick re-enables them. The handler is attached right after Start,
                // well before the first 4000 ms tick.
                if (Config.Instance.IsKW)
                {
                    onlineEnableTimer = new Timer();
                    onlineEnableTimer.Interval = 4000;
                    onlineEnableTimer.Start();
                    onlineEnableTimer.Tick += new EventHandler(onlineEnableTimer_Tick);
                    onlineToggleButton.Enabled = false;
                    statusBarConnectionOnlineButton.Enabled = false;
                }
            }
        }

        private void onlineEnableTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped and disposed on its first tick, so it fires once. The tick also
            // re-enables onlineToggleButton_Dashboard.
            onlineEnableTimer.Stop();
            onlineEnableTimer.Dispose();
            onlineToggleButton.Enabled = true;
            onlineToggleButton_Dashboard.Enabled = true;
            statusBarConnectionOnlineButton.Enabled = true;
        }
        #endregion
        #region Offline settings methods
        private void activeECMComboBox_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt on every drop-down, so it shows the registry's current recent
            // files: a heading label, then one button per path.
            activeECMComboBox.Items.Clear();
            activeECMComboBox.Items.Add(new RibbonLabel("Recent ECM setting files"));
            foreach (var recentFile in RegistryAccess.GetRecentFiles(FileLocations.ECMSettings))
            {
                activeECMComboBox.Items.Add(new RibbonButton(recentFile));
            }
        }

        private void activeECMMoreButton_Click(object sender, EventArgs e)
        {
            OpenECMSettings();
        }

        private void activeECMComboBox_ChangeCommitted(object sender, EventArgs e)
        {
            // The committed text is used as a file path. Load and validation errors are reported
            // by OpenECMSettings.
            OpenECMSettings(activeECMComboBox.Text);
        }
        #endregion

        #region Settings ToolStrip methods
        private void slewConnectionAutoUploadToggleButton_Click(object sender, EventArgs e)
        {
            // Each of these two buttons writes one SlewConnectionBehavior value to the config.
            Config.Instance.OnSlewConnect = SlewConnectionBehavior.AutoUpload;
        }

        private void slewConnectionAutoDownloadToggleButton_Click(object sender, EventArgs e)
        {
            Config.Instance.OnSlewConnect = SlewConnectionBehavior.AutoDownload;
        }

        private void userCalKeyEditBox_ChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                var num1 = userCalKeyEditBox1.Text;
                var num2 = userCalKeyEditBox2.Text;
                var num3 = userCalKeyEditBox3.Text;
                var num4 = userCalKeyEditBox4.Text;

                // The clear button is enabled when any of the four boxes has text. This is set
                // before parsing, so it updates even when parsing fails.
                clearUserCalKeyButton.Enabled = !(string.IsNullOrEmpty(num1) && string.IsNullOrEmpty(num2) && string.IsNullOrEmpty(num3) && string.IsNullOrEmpty(num4));
                
                byte[] userKey = new byte[4];
                // An empty box counts as 0. Convert.ToByte throws for non-numbers or values over
                // 255, such as "256"; the catch then shows an error and the stored key stays as it
                // was. Example: "10", "", "3", "255" gives {10, 0, 3, 255}.
                userKey[0] = string.IsNullOrEmpty(num1) ? (byte)0 : Convert.ToByte(num1);
                userKey[1] = string.IsNullOrEmpty(num2) ? (byte)0 : Convert.ToByte(num2);
                userKey[2] = string.IsNullOrEmpty(num3) ? (byte)0 : Convert.ToByte(num3);
                userKey[3] = string.IsNullOrEmpty(num4) ? (byte)0 : Convert.ToByte(num4);

                Config.Instance.CalibrationKeyByUser = userKey;
            }
            catch (Exception)
            {
                MessageBox.Show("The calibration key is invalid", "Invalid calibration key", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void clearUserCalKeyButton_Click(object sender, EventArgs e)
        {
            userCalKeyEditBox1.Text = string.Empty;
            userCalKeyEditBox2.Text = string.Empty;
            userCalKeyEditBox3.Text = string.Empty;
            userCalKeyEditBox4.Text = string.Empty;

            // Stores the same four bytes that four empty boxes parse to in
            // userCalKeyEditBox_ChangeCommitted.
            Config.Instance.CalibrationKeyByUser = new byte[] { 0, 0, 0, 0 };
            clearUserCalKeyButton.Enabled = false;
        }
        #endregion

        #region Express Tool methods

        private void expressDownloadCalibrationButton_Click(object sender, EventArgs e)
        {
            // OpenCalibration must succeed before the confirmation appears. The Yes/No dialog
            // defaults to No, and only Yes sends the calibration in bulk mode.
            if (OpenCalibration())
            {
                if (MessageBox.Show(
                        "Are you sure you want to flash the following calibration?" + Environment.NewLine +
                        Environment.NewLine + "Filename: " + CalibrationFileName + Environment.NewLine + "Description: " +
                        CalibrationDescription, "Confirm Express Flash", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    SendCalibration(CalTransferMode.Bulk);
                }
            }
        }

        private void flashFirmwareButton_Click(object sender, EventArgs e)
        {

            // A null result ends the click. Flashing also does nothing while offline, because
            // FlashFirmware checks _guiBridge first.
            FirmwareObject firmwareObject = FirmwareLoader.LoadFirmwareFromFile();
            if (firmwareObject != null)
            {
                if (MessageBox.Show(
                        "Are you sure you want to flash the following firmware?" + Environment.NewLine +
                        Environment.NewLine + "Filename: " + firmwareObject.SourceLocation, "Confirm Flash Firmware",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    FlashFirmware(firmwareObject);
                }
            }
        }
        #endregion
    }
}
