/*
 * Handles the calibration side of the main window: moving calibration parameters to and from the
 * controller, opening, saving and comparing calibration files, and ribbon handlers for the strip
 * chart and test configurator workspaces. Each controller transfer first checks that _guiBridge
 * exists and commits or discards any edit in progress in _calibrationWorkspace. It then builds a
 * message from either the workspace's controls or Config.Instance's calibratable parameters, and
 * sends it only when the message is not empty. Calibration files are encrypted XML read and
 * written through Cryptography, while SaveCalibration can also write a plain CSV table or S-record
 * style .ptp text, chosen by extension. InitializeCalibration creates the tree, workspace, slew
 * and search controls that most other methods here use without null checks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using FENNORIO.Common;
using FENNORIO.StripChart;
using FENNORIO.Designer;
using FENNORIO.Calibration;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using FENNORIO.Messages;
using FENNORIO.Security;
using FENNORIO.TestConfigurator;
using TreeNode = FENNORIO.PropertySheets.TreeNode;

namespace FENNORIO.Main {

    public partial class MainWindow : C1.Win.C1Ribbon.C1RibbonForm {

#region Methods

        /// <summary>
        /// Each strip chart handler does nothing until the strip chart workspace exists. The cast
        /// from decimal to int truncates toward zero, so 12.7 would become a window size of 12.
        /// </summary>
        private void numericBoxWindowSize_ChangeCommitted(object sender, EventArgs e) {
            if (_stripChartWorkspace != null) {
                _stripChartWorkspace.WindowSize = (int)numericBoxWindowSize.Value;
            }
        }
        /// <summary>
        /// Applies the committed maximum to whichever Y axis the strip chart currently has
        /// selected; the minimum handler below works the same way.
        /// </summary>
        private void NumericBoxMax_ChangeCommitted(object sender, EventArgs e) {
            if (_stripChartWorkspace != null) {
                _stripChartWorkspace.SelectedYAxisMax = (double)numericBoxMax.Value;
            }
        }

        private void NumericBoxMin_ChangeCommitted(object sender, EventArgs e) {
            if (_stripChartWorkspace != null) {
                _stripChartWorkspace.SelectedYAxisMin = (double)numericBoxMin.Value;
            }
        }

        /// <summary>
        /// Creates the test configurator hidden and docked to fill contentDockingTabPage, the same
        /// page that InitializeCalibration later gives the calibration workspace.
        /// </summary>
        private void InitializeTestConfigurator() {
            _testConfiguratorWorkspace = new TestConfiguratorWorkspace();
            _testConfiguratorWorkspace.Visible = false;
            contentDockingTabPage.Controls.Add(_testConfiguratorWorkspace);
            _testConfiguratorWorkspace.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Visibility follows the active ribbon tab, so this workspace stays hidden in the shared
        /// content page unless the test configurator tab is active.
        /// </summary>
        private void UpdateTestConfiguratorRibbonControls() {
            _testConfiguratorWorkspace.Visible = IsOnTab(ApplicationTabs.TestConfigurator);
        }
        /// <summary>
        /// success stays false unless a file is chosen and SaveAsXLS reports true; any false result
        /// shows the generic failure box.
        /// </summary>
        private void exportXLSButton_Click(object sender, EventArgs e) {
            bool success = false;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                success = _testConfiguratorWorkspace.SaveAsXLS(saveFileDialog.FileName);
            }

            if (success == false) {
                MessageBox.Show("Failed to save the file.");
            }
        }

        /// <summary>
        /// Same flow as the XLS export, using a .csv filter and SaveAsCSV.
        /// </summary>
        private void exportCSVButton_Click(object sender, EventArgs e) {

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.csv)|*.csv";
            bool success = false;
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                success = _testConfiguratorWorkspace.SaveAsCSV(saveFileDialog.FileName);
            }
            if (success == false) {
                MessageBox.Show("Failed to save the file.");
            }
        }
        /// <summary>
        /// Each of these buttons replaces the configurator's whole parameter list with the contents
        /// of one source; the clear button assigns a new empty list rather than null.
        /// </summary>
        private void testConfigSetToDashboardContentsButton_Click(object sender, EventArgs e) {
            _testConfiguratorWorkspace.TestParameters = GetDashboardContents();
        }
        private void testConfigSetToMiniDashboardContentsButton_Click(object sender, EventArgs e) {
            _testConfiguratorWorkspace.TestParameters = GetMiniDashboardContents();
            
        }
        private void testConfigSetToParametersTableContentsButton_Click(object sender, EventArgs e) {
            _testConfiguratorWorkspace.TestParameters = GetParametersTableContents();
        }
        private void testConfigClearAllParametersButton_Click(object sender, EventArgs e) {
            _testConfiguratorWorkspace.TestParameters = new List<ECMParameter>();
        }

        /// <summary>
        /// The setter keeps several places in step: the backing field, the persisted
        /// Config.Instance.AutoSync flag, and the pressed state, label and tooltip of both the
        /// ribbon and status bar toggle buttons. The getter reads only the field, so it reflects
        /// the last value set through this property.
        /// </summary>
        public bool AutoSyncStatus {
            get {
                return _autoSyncState;
            }
            set {
                _autoSyncState = value;
                Config.Instance.AutoSync = value;
                autoSyncToggleButton.Pressed = value;
                autoSyncStatusBarToggleButton.Pressed = value;
                string buttonText = ((value) ? "AutoSync On" : "AutoSync Off");
                string tooltip = ((value) ? "Disable AutoSync (F8)" : "Enable AutoSync (F8)");
                autoSyncToggleButton.Text = buttonText;
                autoSyncToggleButton.ToolTip = tooltip;
                autoSyncStatusBarToggleButton.Text = buttonText;
                autoSyncStatusBarToggleButton.ToolTip = tooltip;
            }
        }

        /// <summary>
        /// Assigning the path also refreshes the window title through UpdateApplicationTitle.
        /// </summary>
        public string CalibrationFileName {
            get {
                return _calibrationFileName;
            }
            set {
                _calibrationFileName = value;
                UpdateApplicationTitle();
            }
        }

        /// <summary>
        /// There is no backing field; the description lives only in the edit box text.
        /// </summary>
        public string CalibrationDescription {
            get {
                return calDescriptionEditBox.EditText;
            }
            set {
                calDescriptionEditBox.EditText = value;
            }
        }

        /// <summary>
        /// Like CalibrationFileName, assigning this refreshes the title; EndCompareCalibration sets
        /// it to an empty string.
        /// </summary>
        public string CompareFileName {
            get {
                return _compareFileName;
            }
            set {
                _compareFileName = value;
                UpdateApplicationTitle();
            }
        }

        /// <summary>
        /// Writes calibration values to the controller. Page sends the parameters of the controls
        /// on the current workspace plus their table axes. Bulk sends every calibratable parameter
        /// in the configuration. Modifications sends only flag and check-array parameters that the
        /// user changed. Nothing is sent when there is no bridge or when the chosen mode added no
        /// parameters.
        /// </summary>
        public void SendCalibration(CalTransferMode transferMode) {
            if (_guiBridge != null) {
                WriteCalibrationMessage message = new WriteCalibrationMessage();

                // Stop the editing (if any) and ensure the data gets stored back into the
                // appropriate ECMParameters before sending them.
                if (_calibrationWorkspace != null) {
                    // Passing false commits the edit in progress; ReceiveCalibration passes true
                    // to discard it instead.
                    _calibrationWorkspace.StopCurrentEdit(false);
                }

                switch (transferMode) {
                    case CalTransferMode.Page:
                        // Populate the message with the parameters associated with the
                        // controls on the workspace, along with their axes if applicable.
                        if (_calibrationWorkspace != null) {
                            foreach (CalControlBase control in _calibrationWorkspace.GetCalControls()) {
                                message.AddParameter(control.ECMParam.AsWriteableMessageParameter());
                                // Table displays carry separate X and Y axis parameters; each
                                // non-null one is added right after the table's own parameter.
                                if (control is CalDataTableDisplay) {
                                    ECMParameter axisParam;
                                    axisParam = (control as CalDataTableDisplay).XAxisParameter;
                                    if (axisParam != null) {
                                        message.AddParameter(axisParam.AsWriteableMessageParameter());
                                    }
                                    axisParam = (control as CalDataTableDisplay).YAxisParameter;
                                    if (axisParam != null) {
                                        message.AddParameter(axisParam.AsWriteableMessageParameter());
                                    }
                                }
                            }
                        }
                        break;

                    case CalTransferMode.Bulk:
                        // Parameters are added in the enumeration order of the collection's
                        // Values.
                        foreach (ECMParameter param in Config.Instance.CalibratableParamsCollection.Values) {
                            message.AddParameter(param.AsWriteableMessageParameter());
                        }
                        break;

                    case CalTransferMode.Modifications:
                        if (_calibrationWorkspace != null) {
                            foreach (CalControlBase control in _calibrationWorkspace.GetCalControls()) {
                                // A modified checkbox/checkdataarray value can be saved because there are only two values in the defintition.
                                if ((control.ECMParam.DisplayType == A2LParameterType.Flag || control.ECMParam.DisplayType == A2LParameterType.CheckDataArray || control.ECMParam.DisplayType == A2LParameterType.VerticalCheckDataArray)
                                    && (control.ECMParam.UserModifiedValue)) {
                                    // The true argument is used only for these modified two-state
                                    // parameters; every other path uses the overload without it.
                                    message.AddParameter(control.ECMParam.AsWriteableMessageParameter(true));
                                }
                            }
                        }
                        break;
                }

                // An empty message is skipped, so no progress dialog appears, for example in
                // Modifications with no changed flags or in Page with no workspace.
                if (!message.Empty) {
                    ShowProgressAndSend(message, "Flash Calibration Progress");
                }

            }
        }

        /// <summary>
        /// Flashes the whole calibration as one memory block. All calibratable parameters are
        /// committed and packed by MemoryBlock.BuildSingle into a single block, wrapped in a
        /// FlashCalibrationMessage, and a 16-bit sum is written into the block's last two bytes.
        /// After sending, communication with the controller is stopped. If BuildSingle returns
        /// null, nothing is sent.
        /// </summary>
        public void FlashCalibration() {
            if (_guiBridge != null) {
                // Create a message that will flash all of the params in
                // the current Cal.
                FlashCalibrationMessage message = new FlashCalibrationMessage();

                // Stop the editing (if any) and ensure the data gets stored back into the
                // appropriate ECMParameters before sending them.
                if (_calibrationWorkspace != null) {
                    _calibrationWorkspace.StopCurrentEdit(false);
                }
                // Make a send-only list of the params.
                List<MessageParameter> parametersToSend = new List<MessageParameter>();
                foreach (ECMParameter param in Config.Instance.CalibratableParamsCollection.Values) {
                    parametersToSend.Add(param.AsWriteableMessageParameter());
                }

                // Build a single memory block from all of those parameters.
                MemoryBlock calBlock = MemoryBlock.BuildSingle(parametersToSend);
                if (calBlock != null) {
                    // Add the memory block as useful data in a message.
                    message.Add(calBlock.AsWriteableMessageParameter());
                    // Sums the block as big-endian 16-bit words, leaving out the final two bytes
                    // that receive the result. For data 12 34 00 01 xx xx the sum is 0x1234 +
                    // 0x0001 = 0x1235, stored below as 35 then 12. Bits above the low 16 are
                    // dropped when stored.
                    int checksum = 0;
                    // Calculate a simple sum as a checksum for the data.
                    for (int x = 0; x < (calBlock.Data.Length - 2); x += 2) {
                        checksum += (((int)calBlock.Data[x]) & 0x00FF) << 8;
                        checksum += calBlock.Data[x + 1];
                    }
                    //Store the checksum at the end of the block where the final CRC should go.
                    calBlock.Data[calBlock.Data.Length - 2] = (byte)(checksum & 0x00FF);
                    calBlock.Data[calBlock.Data.Length - 1] = (byte)((checksum & 0xFF00) >> 8);

                    if (!message.Empty) {
                        ShowProgressAndSend(message, "Flash Calibration Progress");
                        // StopCommunication runs only when a message was actually sent.
                        StopCommunication();
                    }
                }
            }
        }

        /// <summary>
        /// Requests calibration values from the controller. Page asks for the workspace controls'
        /// parameters plus table axes, and only when the workspace has ParamIDs. Bulk asks for
        /// every calibratable parameter. Modifications is not supported and throws, so callers must
        /// not pass it.
        /// </summary>
        public void ReceiveCalibration(CalTransferMode transferMode) {
            if (_guiBridge != null) {
                ReadCalibrationMessage message = new ReadCalibrationMessage();

                // Stop the editing (if any) and don't store the data, since we're about
                // to replace it all anyway.
                if (_calibrationWorkspace != null) {
                    // Passing true discards the pending edit, because the read will overwrite
                    // these values.
                    _calibrationWorkspace.StopCurrentEdit(true);
                }

                switch (transferMode) {
                    case CalTransferMode.Page:
                        // Populate the message with the parameters associated with the
                        // controls on the workspace, along with their axes if applicable.
                        if (_calibrationWorkspace != null && _calibrationWorkspace.ParamIDs != null) {
                            foreach (CalControlBase control in _calibrationWorkspace.GetCalControls()) {
                                ECMParameter param = control.ECMParam;
                                message.AddParameter(param.AsReadableMessageParameter());
                                if (control is CalDataTableDisplay) {
                                    ECMParameter axisParam;
                                    axisParam = (control as CalDataTableDisplay).XAxisParameter;
                                    if (axisParam != null) {
                                        message.AddParameter(axisParam.AsReadableMessageParameter());
                                    }
                                    axisParam = (control as CalDataTableDisplay).YAxisParameter;
                                    if (axisParam != null) {
                                        message.AddParameter(axisParam.AsReadableMessageParameter());
                                    }
                                }
                            }
                        }
                        break;

                    case CalTransferMode.Bulk:
                        foreach (ECMParameter param in Config.Instance.CalibratableParamsCollection.Values) {
                            message.AddParameter(param.AsReadableMessageParameter());
                        }
                        break;

                    case CalTransferMode.Modifications:
                        // This throw happens after StopCurrentEdit has already discarded any
                        // pending edit.
                        throw new Exception("Reading calibrations does not support the CalTransferMode.Modifications mode.");
                }

                if (!message.Empty) {
                    ShowProgressAndSend(message, "Read Calibration Progress");
                }
            }
        }

        /// <summary>
        /// Sends one parameter as soon as it changes. Flag and check-array parameters marked as
        /// user-modified use the same true-argument conversion as the Modifications mode. Only
        /// calibration writes unlock the controller first. Any error is shown in a dialog and not
        /// rethrown, so the caller carries on.
        /// </summary>
        public void SendAutoSyncRequest(ECMParameter param, bool isCal) {
            if (_guiBridge != null) {
                try {
                    WriteCalibrationMessage message = new WriteCalibrationMessage();

                    if ((param.DisplayType == A2LParameterType.Flag || param.DisplayType == A2LParameterType.CheckDataArray || param.DisplayType == A2LParameterType.VerticalCheckDataArray)
                        && param.UserModifiedValue) {
                        message.AddParameter(param.AsWriteableMessageParameter(true));
                    } else {
                        message.AddParameter(param.AsWriteableMessageParameter());
                    }

                    

                    if (isCal) {
                        // Only calibration writes unlock the controller first, using
                        // LockType.Calibration.
                        _guiBridge.MakeSureECMIsUnlocked(LockType.Calibration);
                    }

                    _guiBridge.SendBlockingMessage(message);
                } catch (Exception e) {
                    Functions.ShowCommonExceptionDialog(e, "AutoSync Flashing");
                }
            }
        }

        /// <summary>
        /// Overload for slew changes: packs a mode parameter and a value parameter into one
        /// KWSlewMessage. No unlock step is done, and errors are shown in the same dialog.
        /// </summary>
        public void SendAutoSyncRequest(ECMParameter mode, ECMParameter value) {
            if (_guiBridge != null) {
                try {
                    KWSlewMessage message = new KWSlewMessage(mode, value);
                    _guiBridge.SendBlockingMessage(message);
                } catch (Exception e) {
                    Functions.ShowCommonExceptionDialog(e, "AutoSync Flashing");
                }
            }
        }

        /// <summary>
        /// Tells the controller to switch to the memory type currently stored in
        /// Config.Instance.CalibrationMemoryType, so that setting has to be updated before this is
        /// called.
        /// </summary>
        public void SendChangeMemoryRequest() {
            if (_guiBridge != null) {
                try {
                    ChangeMemoryMessage message = new ChangeMemoryMessage(Config.Instance.CalibrationMemoryType);
                    _guiBridge.SendBlockingMessage(message);
                } catch (Exception e) {
                    Functions.ShowCommonExceptionDialog(e, "Memory Base/Working Change");
                }
            }
        }

        /// <summary>
        /// Loads a second calibration file to compare against the current one. Before the file is
        /// read, the tree's compare markers are cleared and each parameter's base value is
        /// refreshed. On success, the file name appears in the title and panic features are
        /// switched on. On cancel or any error, the compare toggle is released so the button
        /// matches the real state.
        /// </summary>
        public void CompareCalibration() {
            try {
                openCalibrationDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Calibration);
                if (openCalibrationDialog.ShowDialog() == DialogResult.OK) {
                    Cursor.Current = Cursors.WaitCursor;
                    string fileName = openCalibrationDialog.FileName;
                    // Reset the tree first to clear out any modified indicators.
                    foreach (TreeNode child in _calibrationTree.Nodes) {
                        ClearTreeNodeCompareStatus(child);
                    }

                    //For Modified Param Check, update original Base value
                    foreach (ECMParameter param in Config.Instance.ECMParamCollection.Values) {
                        param.UpdateBaseA2L();
                    }

                    // Repaints the window so the cleared tree markers show while the file loads.
                    Refresh();
                    // Read the calibration components.
                    byte[] calibrationBytes = Cryptography.Decrypt(fileName);
                    MemoryStream calibrationStream = new MemoryStream(calibrationBytes, false);
                    XmlDocument newCalibration = new XmlDocument();
                    // With no resolver, Load does not fetch external resources, such as DTDs, that
                    // the file refers to.
                    newCalibration.XmlResolver = null;
                    newCalibration.Load(calibrationStream);
                    calibrationStream.Close();
                    // CompareFileName is set only after IngestComparedCalibration returns, so a
                    // failed load leaves the previous name in the title.
                    _calibrationWorkspace.IngestComparedCalibration(newCalibration);
                    CompareFileName = fileName;
                    // The folder becomes the default, so the next open or compare dialog starts
                    // there.
                    RegistryAccess.SetDefaultPath(FileLocations.Calibration, Path.GetDirectoryName(fileName));
                    SetPanicFeatures(true);
                    
                } else {
                    compareToCalToggleButton.Pressed = false;
                }
            } catch (Exception exception) {
                compareToCalToggleButton.Pressed = false;
                Functions.ShowCommonExceptionDialog(exception, "Opening Comparison Calibration");
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Leaves compare mode, undoing CompareCalibration: it clears the tree markers and each
        /// parameter's compare state, drops the compared document, empties CompareFileName (which
        /// refreshes the title) and switches panic features off.
        /// </summary>
        public void EndCompareCalibration() {
            //Reset the trees first.
            foreach (TreeNode child in _calibrationTree.Nodes) {
                ClearTreeNodeCompareStatus(child);
            }

            foreach (ECMParameter param in Config.Instance.ECMParamCollection.Values) {
                param.ClearCompareMode();
            }
            
            // TopNode is the first visible node of the tree, which can lie below the root nodes
            // cleared above.
            ClearTreeNodeCompareStatus((TreeNode)_calibrationTree.TopNode);

            // dirty forcing refresh of tree window
            TreeNode previouslySelectedNode = (TreeNode)_calibrationTree.SelectedNode;
            // Each assignment raises AfterSelect when the selected node actually changes, so
            // CalibrationTree_AfterSelect runs again for the previously selected node.
            _calibrationTree.SelectedNode = _calibrationTree.TopNode;
            _calibrationTree.SelectedNode = previouslySelectedNode;
            //End dirty forcing refresh hack

            _calibrationWorkspace.ComparedCalibration = null;
            CompareFileName = String.Empty;
            SetPanicFeatures(false);
        }

        /// <summary>
        /// Exactly one of the two memory buttons ends up pressed: base when the configured type is
        /// Base, working for any other value.
        /// </summary>
        private void SetCalibrationMemoryButtons() {
            btnCalBaseMemory.Pressed = Config.Instance.CalibrationMemoryType == MemoryType.Base ? true : false;
            btnCalWorkingMemory.Pressed = btnCalBaseMemory.Pressed ? false : true;
        }

        /// <summary>
        /// Builds the calibration UI once: the workspace, the navigation tree, the slew tool window
        /// and the tree search box, then wires their events to this window. The tree docks to the
        /// top and the search box to the bottom of the tree tab page. The page's and the search
        /// box's Resize events go to the same handler. The workspace starts hidden in the content
        /// page it shares with the test configurator.
        /// </summary>
        private void InitializeCalibration() {
            _calibrationWorkspace = new CalibrationWorkspace();
            _calibrationTree = new TreeView();
            _calibrationTree.ImageList = calibrationTreeImageList;
            _slewToolWindow = new SlewWorkspace();
            _calibrationSearch = new TreeViewSearch(_calibrationTree);

            _calibrationWorkspace.DataEditorChanged += new EventHandler(CalWorkspace_DataEditorChanged);
            _calibrationWorkspace.SendAutoSyncRequest += new FENNORIO.Calibration.LinkEventHandler(CalWorkspace_SendAutoSyncRequest);
            _calibrationWorkspace.SelectTreeNode += new FENNORIO.Calibration.LinkEventHandler(CalWorkspace_SelectTreeNode);
            _calibrationWorkspace.UndoQueueChanged += new EventHandler(CalWorkspace_UndoQueueChanged);
            _calibrationTree.AfterSelect += new TreeViewEventHandler(CalibrationTree_AfterSelect);
            _slewToolWindow.RequestSendMessage += new PassMessageEventHandler(slewToolWindow_RequestSendMessage);
            _slewToolWindow.SendAutoSyncRequest += new FENNORIO.Calibration.LinkEventHandler(SlewToolWindow_SendAutoSyncRequest);
            
            calibrationTreeDockingTabPage.Resize += new EventHandler(CalibrationTreeDockingTabPageResize);
            _calibrationSearch.Resize += new EventHandler(CalibrationTreeDockingTabPageResize);

            

            _calibrationWorkspace.Visible = false;
            contentDockingTabPage.Controls.Add(_calibrationWorkspace);
            _calibrationWorkspace.Dock = DockStyle.Fill;

            calibrationTreeDockingTabPage.Controls.Add(_calibrationTree);
            _calibrationTree.Dock = DockStyle.Top;
            _calibrationSearch.Dock = DockStyle.Bottom;
            
            calibrationTreeDockingTabPage.Controls.Add(_calibrationSearch);

            slewTabPage.Controls.Add(_slewToolWindow);
            _slewToolWindow.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Resets selection to the top tree node and clears the slew tool window's designer.
        /// </summary>
        private void ClearCalibration() {
            _calibrationTree.SelectedNode = _calibrationTree.TopNode;
            _slewToolWindow.ClearDesigner();
        }

        /// <summary>
        /// Asks the user for a file, starting in the last used calibration folder. Returns false on
        /// cancel or when loading fails. The folder is remembered whenever a file was chosen, even
        /// if loading it failed.
        /// </summary>
        private bool OpenCalibration() {
            bool success = false;

            openCalibrationDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Calibration);
            if (openCalibrationDialog.ShowDialog() == DialogResult.OK) {
                string fileName = openCalibrationDialog.FileName;
                success = OpenCalibration(fileName);
                RegistryAccess.SetDefaultPath(FileLocations.Calibration, Path.GetDirectoryName(fileName));
            }

            return success;
        }
        /// <summary>
        /// Loads an encrypted calibration file into the parameters, after first selecting the top
        /// tree node. On success, the path becomes CalibrationFileName and true is returned. Any
        /// exception from decrypting, parsing or DeserializeCalibration is shown in a dialog and
        /// false is returned, with CalibrationFileName left unchanged.
        /// </summary>
        private bool OpenCalibration(string path) {
            bool success = false;
            try {
                Cursor.Current = Cursors.WaitCursor;
                _calibrationTree.SelectedNode = _calibrationTree.TopNode;
                byte[] data = Cryptography.Decrypt(path);
                XmlDocument newCalibration = new XmlDocument();
                newCalibration.XmlResolver = null;
                MemoryStream stream = new MemoryStream(data, false);
                newCalibration.Load(stream);
                stream.Close();
                DeserializeCalibration(newCalibration);
                CalibrationFileName = path;
                success = true;
            } catch (Exception e) {
                Functions.ShowCommonExceptionDialog(e, "Opening Calibration");
            } finally {
                Cursor.Current = Cursors.Default;
            }

            return success;
        }

        /// <summary>
        /// Saves in a format picked from the lower-cased extension. .cal writes the encrypted XML
        /// calibration, .csv writes a readable table of every parameter, and .ptp writes the
        /// calibration memory as S-record style hex text. Any other extension writes nothing and
        /// shows no error. An exception in any branch is shown in a dialog and not rethrown.
        /// </summary>
        private void SaveCalibration(string path) {
            try {
                Cursor.Current = Cursors.WaitCursor;
                if (Path.GetExtension(path).ToLower() == ".cal") {
                    //For Modified Param Check, update original Base value
                    foreach (ECMParameter param in Config.Instance.ECMParamCollection.Values) {
                        param.UpdateBaseA2L();
                    }

                    // SerializeCalibration builds the XML from the current parameter values; it is
                    // written as UTF-8 into memory first because Cryptography.Encrypt works on a
                    // byte array.
                    XmlDocument calibration = SerializeCalibration();
                    // Serialize to memory first.
                    MemoryStream stream = new MemoryStream();
                    XmlTextWriter textWriter = new XmlTextWriter(stream, Encoding.UTF8);
                    calibration.WriteContentTo(textWriter);
                    // Flush pushes the writer's buffered text into the stream; without it, ToArray
                    // could miss the end of the document.
                    textWriter.Flush();
                    // Encrypt and store in the file.
                    byte[] encryptedData = Cryptography.Encrypt(stream.ToArray());
                    textWriter.Close();
                    stream.Close();
                    // FileMode.Create replaces an existing file of the same name;
                    // CalibrationFileName is updated only after the write finishes.
                    FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
                    BinaryWriter binaryWriter = new BinaryWriter(file);
                    binaryWriter.Write(encryptedData);
                    binaryWriter.Close();
                    file.Close();
                    CalibrationFileName = path;
                } else if (Path.GetExtension(path).ToLower() == ".csv") {

                    StreamWriter fileWriter = null;

                    try {
                        fileWriter = new StreamWriter(path, false);

                        // Each parameter is written as a block: a header line of name, description
                        // and unit, then either a table with axis labels or a single Value line,
                        // then a blank line.
                        foreach (ECMParameter ecmParameter in Config.Instance.ECMParamCollection.Values) {
                            // Concatenating with a string turns a null field into empty text
                            // instead of failing.
                            fileWriter.Write("" + ecmParameter.Name + ",");
                            fileWriter.Write("" + ecmParameter.Description + ",");
                            fileWriter.WriteLine("" + ecmParameter.Unit + ",");

                            if (ecmParameter.ArrayData != null) {

                                ECMParameterAxis xAxis = ecmParameter.XAxis;
                                ECMParameterAxis yAxis = ecmParameter.YAxis;

                                string dataString = "";
                                string buildXvalues = ",";
                                string axisRowString;
                                string axisLabel;


                                // With one axis and no Y axis, the row label cell is left empty;
                                // otherwise the first cell names the Y axis quantity with its unit
                                // in brackets.
                                if (ecmParameter.AxisCollection.Count == 1 && ecmParameter.YAxis == null) {
                                    dataString += ",";
                                } else {
                                    axisRowString = yAxis.InputQuantity;

                                    // Find the DV Index
                                    int dotpos = axisRowString.LastIndexOf(".");
                                    // When the quantity has a dot after its first character, only
                                    // the text from two characters past the last dot is kept.
                                    if (dotpos > 0) {
                                        axisRowString = axisRowString.Substring(dotpos + 2);
                                    }

                                    axisRowString = axisRowString + "[" + yAxis.Unit + "]";
                                    dataString = dataString + axisRowString + ",";
                                }

                                // One pass per column builds the header line of X axis labels in
                                // dataString and the line of X breakpoint values in buildXvalues,
                                // which starts with a comma to leave the row label column empty.
                                for (int i = 0; i < ecmParameter.ArrayData.Columns.Count; i++) {
                                    // A single-axis parameter with no X axis puts its Y axis name
                                    // and unit into the header cells instead.
                                    if (ecmParameter.AxisCollection.Count == 1 && ecmParameter.XAxis == null) {
                                        axisLabel = ecmParameter.YAxis.InputQuantity;
                                        dataString += axisLabel + ",\n," + ecmParameter.Unit + ",";
                                    } else {
                                        // X axis
                                        axisLabel = xAxis.InputQuantity;

                                        // Find the DV Index
                                        int dotpos = axisLabel.LastIndexOf(".");
                                        if (dotpos > 0) {
                                            axisLabel = axisLabel.Substring(dotpos + 2);
                                        }

                                        axisLabel = axisLabel + " [" + xAxis.Unit + "]";
                                        dataString = dataString + axisLabel + ",";

                                        // When the X axis is itself a configurable parameter, the
                                        // value comes from the first row of that parameter's data,
                                        // rounded to its Scale decimals (1.23456 with Scale 2
                                        // gives 1.23); otherwise the axis definition supplies the
                                        // label.
                                        ECMParameter axisParam = Config.Instance.GetConfigurableAxisParameter(ecmParameter.XAxis);
                                        if (axisParam != null) {
                                            decimal calUnrounded = (decimal)axisParam.ArrayData.Rows[0][i];
                                            buildXvalues = buildXvalues + (decimal.Round(calUnrounded, axisParam.Scale)).ToString() + ",";
                                        } else if (xAxis != null) {
                                            buildXvalues = buildXvalues + xAxis.GetAxisLabel(i) + ",";
                                        }
                                    }
                                }
                                // In that layout, dataString already holds an embedded line break,
                                // so it is written without a final one and buildXvalues continues
                                // its last line.
                                if (ecmParameter.AxisCollection.Count == 1 && ecmParameter.XAxis == null) {
                                    fileWriter.Write(dataString);
                                } else {
                                    fileWriter.WriteLine(dataString);
                                }

                                fileWriter.WriteLine(buildXvalues);

                                // Each data row starts with a label cell, followed by every cell
                                // of that row, each ending in a comma. The label is the Y
                                // breakpoint from the axis parameter's first row, or the axis
                                // label, or the unit for tables without a Y axis.
                                for (int row = 0; row < ecmParameter.ArrayData.Rows.Count; row++) {
                                    if (ecmParameter.AxisCollection.Count == 1 && ecmParameter.YAxis == null) {
                                        fileWriter.Write(ecmParameter.Unit + ",");
                                    } else {
                                        ECMParameter axisParam = Config.Instance.GetConfigurableAxisParameter(ecmParameter.YAxis);
                                        if (axisParam != null) {
                                            decimal calUnrounded = (decimal)axisParam.ArrayData.Rows[0][row];
                                            fileWriter.Write(decimal.Round(calUnrounded, axisParam.Scale).ToString() + ",");
                                        } else {
                                            fileWriter.Write(yAxis.GetAxisLabel(row) + ",");
                                        }
                                    }

                                    for (int col = 0; col < ecmParameter.ArrayData.Columns.Count; col++) {
                                        fileWriter.Write("" + ecmParameter.ArrayData.Rows[row][col].ToString() + ",");
                                    }
                                    fileWriter.WriteLine();
                                }

                            } else {
                                // If array data is null, then it's a scalar parameter
                                fileWriter.Write("Value,");
                                fileWriter.WriteLine("" + ecmParameter.Value);
                            }

                            fileWriter.WriteLine("");
                        }
                    } finally {
                        if (fileWriter != null) {
                            fileWriter.Flush();
                            fileWriter.Close();
                        }
                    }

                } else if (Path.GetExtension(path).ToLower() == ".ptp") {
                    // Create a message that will flash all of the params in
                    // the current Cal.
                    FlashCalibrationMessage message = new FlashCalibrationMessage();

                    // Stop the editing (if any) and ensure the data gets stored back into the
                    // appropriate ECMParameters before sending them.
                    if (_calibrationWorkspace != null) {
                        _calibrationWorkspace.StopCurrentEdit(false);
                    }
                    // Make a send-only list of the params.
                    List<MessageParameter> parametersToSend = new List<MessageParameter>();
                    // Builds the same single memory block as FlashCalibration, but without writing
                    // a checksum into its end and without sending anything; the message only
                    // serves as the list of parameters written below.
                    foreach (ECMParameter param in Config.Instance.CalibratableParamsCollection.Values) {
                        parametersToSend.Add(param.AsWriteableMessageParameter());
                    }

                    // Build a single memory block from all of those parameters.
                    MemoryBlock calBlock = MemoryBlock.BuildSingle(parametersToSend);
                    if (calBlock != null) {
                        // Add the memory block as useful data in a message.
                        message.Add(calBlock.AsWriteableMessageParameter());
                    }

                    // Each data record carries at most this many bytes.
                    const int TOTAL_DATABYTES_PERLINE = 16; //decimal to PTP format is 16(10 translates to 16)

                    string hexString = null;

                    //PTP Record Syntax (decimal translates to 16)
                    //Record Type[00=1 byte##01=2 bytes##10=3 bytes##11=S3], Count, Starting Address,
                    string typeStart = "S2";
                    string typeEnd = " ";
                    string NNstart = "X";

                    // The address starts at zero and is replaced by each parameter's memory
                    // address in the loop.
                    uint address = uint.Parse("000000", System.Globalization.NumberStyles.HexNumber);

                    string[] bytesPerLine = new string[TOTAL_DATABYTES_PERLINE]; // Reset the tmp message array
                    uint bytesPosition = 0, dataBytesCount = 0, COUNTconstant = 0;
                    string dataLine = null;
                    //Identifies whether starting address is 1-byte(00), 2-bytes(01), 3-bytes(10), 4-bytes(11)
                    switch (typeStart)
                    {
                        // With typeStart fixed at "S2", only that case runs. Addresses print as
                        // six hex digits, the record count adds 4 to the data bytes (three address
                        // bytes and one checksum byte), and the closing record type is S8. The
                        // other cases use 4 or 8 digit addresses with matching constants.
                        case "S0":
                            break;

                        case "S1":
                            NNstart = "X4";
                            COUNTconstant = COUNTconstant + 3;
                            typeEnd = "S9";
                            break;

                        case "S2":
                            NNstart = "X6";
                            COUNTconstant = COUNTconstant + 4;
                            typeEnd = "S8";
                            break;

                        case "S3":
                            NNstart = "X8";
                            COUNTconstant = COUNTconstant + 5;
                            typeEnd = "S7";
                            break;
                    }

                    using (StreamWriter fileWriter = new StreamWriter(path))
                    {
                        // Each parameter becomes one or more data records starting at its own
                        // memory address. Bytes are collected as hex pairs in bytesPerLine and
                        // written out in chunks of 16.
                        foreach (MessageParameter parameter in message)
                        {
                            address = parameter.MemoryAddress; // Copy to the top of the loop to get the address of the Cal item
                            hexString += typeStart;
                            for (int i = 0; i < parameter.RawBytes.Length; i++)
                            {
                                // A full chunk is emitted just before byte 16, 32 and so on is
                                // stored, so after bytesPosition is reset, byte i lands in slot i
                                // mod 16.
                                if ((i % TOTAL_DATABYTES_PERLINE == 0) && (i != 0))
                                {
                                    bytesPosition = 0;
                                    for (int j = 0; j < bytesPerLine.Length; j++)
                                    {
                                        if (bytesPerLine[j] != null) // remove empty spaces
                                        {
                                            dataBytesCount++;
                                            dataLine = dataLine + bytesPerLine[j];
                                            bytesPerLine[j] = null;
                                        }
                                    }

                                    // Record layout: type, count of data bytes plus COUNTconstant
                                    // in two hex digits, address, data, then the value
                                    // calulatePTPChecksum computes from the record text so far.
                                    // For example, 16 bytes at 0x001000 give a record starting
                                    // S214001000, since 16 + 4 = 0x14.
                                    hexString += (dataBytesCount + COUNTconstant).ToString("X2");
                                    hexString += address.ToString(NNstart);// PTP NN field denotes add byte count, and they all denote 6, 8, A whatever the definition is currently.. should be general 4;
                                    // The address moves past the bytes just written, for example
                                    // from 0x001000 to 0x001010, so the next record continues
                                    // where this one ended.
                                    address = address + dataBytesCount;
                                    hexString += dataLine;// write the data field from the local variable message.RawBytes
                                    hexString += calulatePTPChecksum(hexString);
                                    fileWriter.Write(hexString);
                                    fileWriter.Write(System.Environment.NewLine);
                                    hexString = null;

                                    hexString += typeStart;
                                    dataLine = null;
                                    dataBytesCount = 0;
                                }
                                bytesPerLine[bytesPosition] = parameter.RawBytes[i].ToString("X2");
                                bytesPosition++;
                            }

                            //Flush the remianing bytes
                            for (int j = 0; j < bytesPerLine.Length; j++)
                            {
                                if (bytesPerLine[j] != null) // remove empty spaces
                                {
                                    dataBytesCount++;
                                    dataLine = dataLine + bytesPerLine[j];
                                    bytesPerLine[j] = null;
                                }
                            }

                            // The last partial chunk becomes the final data record for this
                            // parameter; a 20-byte parameter at 0x001000 ends with a record of
                            // count 08 at 0x001010 carrying 4 bytes.
                            hexString += (dataBytesCount + COUNTconstant).ToString("X2");
                            hexString += address.ToString(NNstart);// PTP NN field denotes add byte count, and they all denote 6, 8, A whatever the definition is currently.. should be general 4;
                            address = address + dataBytesCount;
                            hexString += dataLine;// write the data field from the local variable message.RawBytes
                            hexString += calulatePTPChecksum(hexString);
                            fileWriter.Write(hexString);
                            fileWriter.Write(System.Environment.NewLine);
                            hexString = null;
                            dataLine = null;
                            dataBytesCount = 0;
                            // After the data records, a termination record of type typeEnd is
                            // built with no data, count COUNTconstant, and the address just past
                            // the parameter's data (0x001014 in the example above).
                            hexString += typeEnd;
                            hexString += (dataBytesCount + COUNTconstant).ToString("X2");
                            hexString += address.ToString(NNstart);// PTP NN field denotes add byte count, and they all denote 6, 8, A whatever the definition is currently.. should be general 4;
                            hexString += calulatePTPChecksum(hexString);
                            fileWriter.Write(hexString);
                        }

                    }
                }
            } catch (Exception e) {
                // Errors from any of the three formats are reported here under the same dialog
                // title.
                Functions.ShowCommonExceptionDialog(e, "Saving Calibration");
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

#endregion

    }

}
