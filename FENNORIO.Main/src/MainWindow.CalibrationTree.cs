/*
 * Loads the calibration parameter tree from the configured A2L XML, maps tree selections to the
 * parameter IDs shown in the calibration workspace, and moves calibrations between XML files, the
 * workspace and the ECM. BuildTree copies only visible calibratable parameters into tree nodes and
 * chains compare-status events from each parameter up through its folders. SerializeCalibration
 * and DeserializeCalibration form a round trip keyed on the A2L version string. Saving, sending,
 * flashing and panic mode run through confirmation dialogs first. The remaining handlers keep
 * ribbon buttons enabled according to the feature flags, online status, security key and workspace
 * state.
 */
namespace FENNORIO.Main
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.IO.Ports;
    using System.Windows.Forms;
    using System.Xml;
	using Dundas.Gauges.WinControl;
    using C1.Win.C1Command;
    using C1.Win.C1Ribbon;
    using FENNORIO.Calibration;
    using FENNORIO.Charting;

    using FENNORIO.Common;



	using FENNORIO.Configuration;


	using FENNORIO.Data;
	using FENNORIO.Logging;
	using FENNORIO.Messages;
	using FENNORIO.Parameters;
	using FENNORIO.Security;
	using FENNORIO.StripChart;
	using TreeNode = FENNORIO.PropertySheets.TreeNode;


	public partial class MainWindow: C1.Win.C1Ribbon.C1RibbonForm
	{
        /// <summary>
        /// Sums the record as two-character hex bytes, skipping its first two characters, and
        /// returns the one's complement of the low byte as two uppercase hex digits. Example:
        /// "xx0102" gives 0x01 + 0x02 = 3, then ~3 &amp; 0xFF = 0xFC, so "FC". A record of two
        /// characters or fewer sums to 0 and yields "FF". An odd-length record makes the last
        /// Substring throw, and non-hex text makes Convert.ToInt64 throw.
        /// </summary>
        public string calulatePTPChecksum(string record)
        {
            string checksumString = "00";
            long checksumDecimal = 0;



            for (int i = 2; i < record.Length; i += 2)
            {
                checksumDecimal = checksumDecimal + Convert.ToInt64(record.Substring(i, 2), 16);
            }
            // Masking with 0xFF keeps only the low byte of the complemented 64-bit sum, so any
            // carry beyond eight bits is dropped and X2 always produces exactly two digits.
            checksumString = ((~checksumDecimal) & 0xff).ToString("X2");
            return checksumString.Substring(checksumString.Length - 2, 2);
        }
        void SaveCalibrationAs()
        {
            // The dialog opens in the last calibration folder kept in the registry. The folder is
            // updated only after a confirmed save, so cancelling leaves the stored folder
            // unchanged.
            saveCalibrationDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Calibration);
            if (saveCalibrationDialog.ShowDialog() == DialogResult.OK)
            {
                string path = saveCalibrationDialog.FileName;
                SaveCalibration(path);
                RegistryAccess.SetDefaultPath(FileLocations.Calibration, System.IO.Path.GetDirectoryName(path));
            }
        }

        private void CalibrationTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node with children shows all of its direct children at once in the workspace, and
            // a leaf shows only itself. Grandchildren are not collected, so a child folder
            // contributes its own ValueMember, which BuildTree sets to 0 for folders.
            if (_calibrationTree.SelectedNode.Nodes.Count > 0)
            {
                var paramIDs = new long[_calibrationTree.SelectedNode.Nodes.Count];
                int i = 0;
                foreach (TreeNode childNode in _calibrationTree.SelectedNode.Nodes)
                {
                    paramIDs[i] = childNode.ValueMember;
                    ++i;
                }
                _calibrationWorkspace.ParamIDs = paramIDs;
            }
            else
            {
                var paramID = ((TreeNode)_calibrationTree.SelectedNode).ValueMember;
                var paramIDs = new long[1];
                paramIDs[0] = paramID;
                _calibrationWorkspace.ParamIDs = paramIDs;
            }
        }

        /// <summary>
        /// Depth-first search from the given node. Returning on a match stops descent below that
        /// node, but the caller's loop still visits the remaining siblings. If a parameter ID
        /// appears under several folders, the last match in traversal order is the node left
        /// selected.
        /// </summary>
        void SelectTreeNode(TreeNode node, ECMParameter param)
        {
            if (node.ValueMember == param.ParameterID)
            {
                _calibrationTree.SelectedNode = node;
                return;
            }
            foreach (TreeNode childNode in node.Nodes)
            {
                SelectTreeNode(childNode, param);
            }
        }

        void Panic()
        {
            // Panic mode needs a compared calibration file. Without one the method does nothing.
            if (!String.IsNullOrEmpty(CompareFileName))
            {
                // Cancel is the default button, so pressing Enter does not start a flash.
                DialogResult result = MessageBox.Show("Panic mode will load your compared calibration into the workspace and flash it to the ECM." + Environment.NewLine + "    (" + CompareFileName + ")" + Environment.NewLine + Environment.NewLine + "Do you want to proceed with panic mode?", "WARNING - Panic Mode Selected", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                // The flash runs only when the user confirms and the compared file loads
                // successfully. Compare mode is ended before the bulk send so the workspace holds
                // only the loaded calibration.
                if (result == DialogResult.OK && OpenCalibration(CompareFileName))
                {
                    EndCompareCalibration();
                    SendCalibration(CalTransferMode.Bulk);
                }
            }
        }

        void TreeViewLoad()
        {
            _calibrationTree.Nodes.Clear();
            // Only the first top-level A2L Folder element is used as the root, so the tree has at
            // most one root node. CalWorkspace_SelectTreeNode depends on this.
            BuildTree(Config.Instance.A2LXml.SelectSingleNode("A2L/Folder"), _calibrationTree.Nodes, null);
            if (_calibrationTree.Nodes.Count > 0)
            {
                _calibrationTree.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Returns true, and attaches the folder node, only when this folder or a descendant holds
        /// at least one visible calibratable parameter, so empty branches are pruned. The folder
        /// node is filled with its children before it is added to treeNodes. Its ValueMember is 0.
        /// A missing Name attribute, or a missing Visible attribute on a subfolder, throws.
        /// </summary>
        bool BuildTree(XmlNode xmlNode, TreeNodeCollection treeNodes, TreeNode parentNode)
        {
            bool hasParam = false;

            if (xmlNode == null || treeNodes == null)
            {
                return false;
            }

            XmlNode nodeName = xmlNode.Attributes.GetNamedItem("Name");
            TreeNode objNode = new TreeNode(nodeName.Value, 0);
            objNode.ImageIndex = 0;
            objNode.SelectedImageIndex = 1;
            objNode.CompareDifferentImageIndex = 3;
            objNode.CompareDifferentSelectedImageIndex = 4;
            objNode.CompareSameImageIndex = 0;
            objNode.CompareSameSelectedImageIndex = 1;

            //check for sub-folders
            XmlNodeList subNodes = xmlNode.SelectNodes("Folder");
            foreach (XmlNode childNode in subNodes)
            {
                // Because of the && short-circuit, hidden subfolders are never recursed into, so
                // nothing below them appears in the tree.
                if ((Convert.ToBoolean(childNode.Attributes["Visible"].Value) == true) && BuildTree(childNode, objNode.Nodes, objNode))
                {
                    hasParam = true;
                }
            }
            
            //check for parameter IDs in this leaf
            XmlNodeList paramIds = xmlNode.SelectNodes("ParmID");
            foreach (XmlNode childNode in paramIds)
            {
                // ParmID text must parse as a 64-bit integer, or Convert throws. IDs that are not
                // in the calibratable collection, and parameters marked invisible, are skipped.
                long parmID = Convert.ToInt64(childNode.InnerText);

                ECMParameter param;
                if (Config.Instance.CalibratableParamsCollection.TryGetValue(parmID,out param))
                {
                    if (param.Visible == true)
                    {
                        TreeNode objParamNode = new TreeNode(param.Name, parmID);
                        // Compare-status events are chained parameter → parameter node → folder
                        // node → parent folder, so a change on one parameter can update its icon
                        // and the icons of every enclosing folder.
                        objParamNode.AssignCompareStatusChangeEvent(param);
                        objParamNode.ImageIndex = 2;
                        objParamNode.SelectedImageIndex = 2;
                        objParamNode.CompareDifferentImageIndex = 5;
                        objParamNode.CompareDifferentSelectedImageIndex = 5;
                        objParamNode.CompareSameImageIndex = 2;
                        objParamNode.CompareSameSelectedImageIndex = 2;
                        objNode.Nodes.Add(objParamNode);
                        objNode.AssignCompareStatusChangeEvent(objParamNode);
                        hasParam = true;
                    }
                }
            }
            if (hasParam)
            {
                treeNodes.Add(objNode);

                if (parentNode != null)
                    parentNode.AssignCompareStatusChangeEvent(objNode);

                return true;
            }

            return false;
        }

        void CalWorkspace_SelectTreeNode(LinkEventArgs args)
        {
            // Searches from the first root node only, which throws if the tree is empty.
            SelectTreeNode((TreeNode)_calibrationTree.Nodes[0], args.ECMParam);
        }

        /// <summary>
        /// Post-order walk: all descendants are cleared before the node itself.
        /// </summary>
        void ClearTreeNodeCompareStatus(TreeNode objNode)
        {
            foreach (TreeNode childNode in objNode.Nodes)
            {
                ClearTreeNodeCompareStatus(childNode);
            }
            objNode.ClearCompareStatus();
        }


		/// <summary>
		/// Uses the message's own transmit size as the progress maximum.
		/// </summary>
		void ShowProgressAndSend(BelderiaMessage message, string title)
		{
			ShowProgressAndSend(message, message.TransmitSize(), title);
		}
		
		void ShowProgressAndSend(BelderiaMessage message, uint size, string title)
		{
			ProgressForm form = new ProgressForm(size, title);
			// Progress events from the message drive the dialog's progress bar.
			message.Progress += new ProgressEventHandler(form.UpdateProgress);

			try
			{
				// The ECM is unlocked for calibration before sending. The modal progress dialog is
				// shown only after SendMessage returns, and an Abort result stops communication.
				_guiBridge.MakeSureECMIsUnlocked(LockType.Calibration);
				_guiBridge.SendMessage(message);
				if (form.ShowDialog(this) == DialogResult.Abort)
				{
					StopCommunication();
				}
			}
			catch (Exception ex)
			{
				// Any exception from unlocking, sending or the dialog is reported with the
				// message's Usage text and is not rethrown.
				Functions.ShowCommonExceptionDialog(ex, "Sending " + message.Usage);
				return;
			}
		}

		/// <summary>
		/// Builds the file from the parameters in the configured A2L XML rather than from the
		/// ECMParameter objects. It copies ID, Name, Formula and Address, plus Value when present,
		/// and every ArrayValue with its XIndex/YIndex and text. The A2L version attribute is what
		/// DeserializeCalibration later checks. A missing required attribute throws.
		/// </summary>
		XmlDocument SerializeCalibration()
		{
			XmlDocument calXmlDoc = new XmlDocument();

			XmlElement baseTag = calXmlDoc.CreateElement("Calibration");
			baseTag.SetAttribute("A2LVersion", Config.Instance.A2LVersion);
			baseTag.SetAttribute("Description", CalibrationDescription);
			calXmlDoc.AppendChild(baseTag);

			foreach (XmlNode parameterNode in Config.Instance.A2LXml.SelectNodes("A2L/Parameter"))
			{
				if (Convert.ToBoolean(parameterNode.Attributes["Calibratable"].Value))
				{
					XmlElement xmlParamNode = calXmlDoc.CreateElement("Parameter");
					xmlParamNode.SetAttribute("ID", parameterNode.Attributes["ID"].Value);
					xmlParamNode.SetAttribute("Name", parameterNode.Attributes["Name"].Value);
					xmlParamNode.SetAttribute("Formula", parameterNode.Attributes["Formula"].Value);
					xmlParamNode.SetAttribute("Address", parameterNode.Attributes["Address"].Value);
                    if (parameterNode.Attributes["Value"] != null)
                    {
                        xmlParamNode.SetAttribute("Value", parameterNode.Attributes["Value"].Value);
                    }

					foreach (XmlNode arrayValueNode in parameterNode.SelectNodes("ArrayValue"))
					{
						XmlElement xmlArrayValueNode = calXmlDoc.CreateElement(arrayValueNode.Name);
						xmlArrayValueNode.SetAttribute("XIndex", arrayValueNode.Attributes["XIndex"].Value);
						xmlArrayValueNode.SetAttribute("YIndex", arrayValueNode.Attributes["YIndex"].Value);
						xmlArrayValueNode.InnerText = arrayValueNode.InnerText;
						xmlParamNode.AppendChild(xmlArrayValueNode);
					}

					calXmlDoc.DocumentElement.AppendChild(xmlParamNode);
				}
			}

			return calXmlDoc;
		}

        /// <summary>
        /// Throws unless an ECM configuration is loaded and the file's A2LVersion exactly matches
        /// the current one. Matching parameters get their scalar Value, parsed with
        /// Convert.ToDecimal in the current culture, and, when they have axes, a data table built
        /// from the element's array data. IDs not in the calibratable collection are ignored. A
        /// missing Description becomes an empty string.
        /// </summary>
        void DeserializeCalibration(XmlDocument doc)
        {
            if (!Config.Instance.IsNull)
            {
                var currentA2L = Config.Instance.A2LVersion;
                var openedA2L = doc.SelectSingleNode("Calibration").Attributes["A2LVersion"].InnerText;
                if (currentA2L == openedA2L)
                {
                    ECMParameter param;
                    foreach (XmlNode parameterNode in doc.SelectSingleNode("Calibration").SelectNodes("Parameter"))
                    {
                        if (Config.Instance.CalibratableParamsCollection.TryGetValue(Convert.ToInt64(parameterNode.Attributes["ID"].Value), out param))
                        {
                            if (parameterNode.Attributes["Value"] != null)
                            {
                                param.Value = Convert.ToDecimal(parameterNode.Attributes["Value"].Value);
                            }
                            if(param.AxisCollection.Count > 0)
                            {
                                TCDataTable arrayValue = null;
                                ECMParameter.GetParameterDataTable(param, parameterNode, ref arrayValue);

                                param.ArrayData = arrayValue;
                            }
                        }
                    }

                    XmlAttribute descriptionXmlAttribute = doc.SelectSingleNode("Calibration").Attributes["Description"];
                    CalibrationDescription = (descriptionXmlAttribute != null) ? descriptionXmlAttribute.Value : String.Empty;
                }
                else
                {
                    throw new Exception("Invalid operation: The A2L version of the file you selected is incompatible with the current ECM.");
                }
            }
            else
            {
                throw new Exception("Invalid operation: You must select an ECM before populating calibration information.");
            }
        }
        void SetCalibrationFeatures(bool enabled)
        {
            // Without a valid security key, the calibration tab and tree toggle stay disabled even
            // when enabled is true. Download, upload, undo, formula and flash controls still
            // follow the same rules in both branches.
            if (ActiveStrategySecurityKeyIsValid())
            {
                SetEnabledRecursively(calibrationTab, enabled);
                // Transfers also need a live ECM connection, and flashing additionally needs the
                // configuration to allow it.
                SetEnabledRecursively(downloadGroup, (enabled && OnlineStatus));
                SetEnabledRecursively(uploadGroup, (enabled && OnlineStatus));

                viewCalibrationTreeToggleButton.Enabled = (enabled);
                autoSyncStatusBarToggleButton.Enabled = (enabled);

                undoCalButton.Enabled = (enabled && !_calibrationWorkspace.IsUndoQueueEmpty);
                calFormulaComboBox.Enabled = (enabled && _calibrationWorkspace.SelectedDataEditor != null);
                applyCalFormulaButton.Enabled = (calFormulaComboBox.Enabled);

                calFlashButton.Enabled = (enabled && OnlineStatus && Config.Instance.CanFlashCalibration);

                // When disabling, auto-sync is switched off and the tree toggle is released so
                // neither stays active while its controls are greyed out.
                if (!enabled)
                {
                    AutoSyncStatus = (false);
                    viewCalibrationTreeToggleButton.Pressed = (false);
                }
            }
            else
            {
                SetEnabledRecursively(calibrationTab, false);

                SetEnabledRecursively(downloadGroup, (enabled && OnlineStatus));
                SetEnabledRecursively(uploadGroup, (enabled && OnlineStatus));

                viewCalibrationTreeToggleButton.Enabled = (false);
                autoSyncStatusBarToggleButton.Enabled = (enabled);

                undoCalButton.Enabled = (enabled && !_calibrationWorkspace.IsUndoQueueEmpty);
                calFormulaComboBox.Enabled = (enabled && _calibrationWorkspace.SelectedDataEditor != null);
                applyCalFormulaButton.Enabled = (calFormulaComboBox.Enabled);

                calFlashButton.Enabled = (enabled && OnlineStatus && Config.Instance.CanFlashCalibration);

            }
        }

        void SetSlewFeatures(bool enabled)
        {

            viewSlewToggleButton.Enabled = enabled;

            // When disabling, the slew toggle is also released so the slew window does not stay
            // toggled on.
            if (!enabled)
            {
                viewSlewToggleButton.Pressed = false;
            }

        }

        void SetPanicFeatures(bool enabled)
        {
            panicButton.Enabled = false;
            
        }
       

        void UpdateCalibrationRibbonControls()
        {
            // Tests the Calibration bit of the feature mask. Visibility also depends on the active
            // tab, but download, upload, undo, formula and flash depend only on the feature bit
            // and their own conditions, not on the tab.
            bool showFeature = ((Config.Instance.EnabledFeatures & ApplicationFeatures.Calibration) != 0);
            bool isCalTab = IsOnTab(ApplicationTabs.Calibration);

            if (ActiveStrategySecurityKeyIsValid())
            {
                _calibrationWorkspace.Visible = (isCalTab && showFeature);
                calibrationTreeDockingTabPage.TabVisible = (isCalTab && showFeature);
                viewCalibrationTreeToggleButton.Enabled = (isCalTab && showFeature);
            }
            else
            {
                _calibrationWorkspace.Visible = (false);
                calibrationTreeDockingTabPage.TabVisible = (false);
                viewCalibrationTreeToggleButton.Enabled = (false);
            }
            SetEnabledRecursively(downloadGroup, (OnlineStatus && showFeature));
            SetEnabledRecursively(uploadGroup, (OnlineStatus && showFeature));
            undoCalButton.Enabled = (!_calibrationWorkspace.IsUndoQueueEmpty && showFeature);
            calFormulaComboBox.Enabled = (_calibrationWorkspace.SelectedDataEditor != null && showFeature);
            applyCalFormulaButton.Enabled = (calFormulaComboBox.Enabled);
            calFlashButton.Enabled = (OnlineStatus && showFeature && Config.Instance.CanFlashCalibration);
        }

        void Config_SendDevMemoryCommandChanged(Object sender, EventArgs e)
        {
            // Both memory selector buttons are enabled only while the device memory command is
            // configured.
            btnCalBaseMemory.Enabled = btnCalWorkingMemory.Enabled=Config.Instance.SendDevMemoryCommand;

        }
        void Config_CalibrationMemoryTypeChanged(Object sender, EventArgs e)
        {
            // A wait cursor is shown while the buttons update and, if configured, the
            // change-memory request is sent. The previous cursor is restored afterwards.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            SetCalibrationMemoryButtons();
            if (Config.Instance.SendDevMemoryCommand)
                SendChangeMemoryRequest();

            Cursor.Current = oldCursor;

        }

        void btnCalWorkingMemory_Click(object sender, EventArgs e)
        {
            btnCalWorkingMemory.Pressed = true;
            // Only the stored memory type changes here. The button states and any ECM request are
            // handled by Config_CalibrationMemoryTypeChanged.
            Config.Instance.CalibrationMemoryType = MemoryType.Working;
        }

        void btnCalBaseMemory_Click(object sender, EventArgs e)
        {
            btnCalBaseMemory.Pressed = true;
            Config.Instance.CalibrationMemoryType = MemoryType.Base;
        }

        void CalibrationTreeDockingTabPageResize(object sender, System.EventArgs e)
        {
            // The tree takes the page's display height minus the search box height, so the two
            // together fill the page.
            _calibrationTree.Height = calibrationTreeDockingTabPage.DisplayRectangle.Height - _calibrationSearch.Height;
        }

        void CalWorkspace_DataEditorChanged(Object sender, EventArgs e)
        {
            bool showFeature = ((Config.Instance.EnabledFeatures & ApplicationFeatures.Calibration) != 0);
            // Same rule as UpdateCalibrationRibbonControls: the formula controls need a selected
            // editor and the Calibration feature bit.
            calFormulaComboBox.Enabled = (_calibrationWorkspace.SelectedDataEditor != null && showFeature);
            applyCalFormulaButton.Enabled = (calFormulaComboBox.Enabled);
        }

        void CalWorkspace_UndoQueueChanged(Object sender, EventArgs e)
        {
            bool showFeature = ((Config.Instance.EnabledFeatures & ApplicationFeatures.Calibration) != 0);
            undoCalButton.Enabled = (!_calibrationWorkspace.IsUndoQueueEmpty && showFeature);
        }

        void CalWorkspace_SendAutoSyncRequest(LinkEventArgs args)
        {
            SendAutoSyncRequest(args.ECMParam, true);
        }

        void slewToolWindow_RequestSendMessage(BelderiaMessage message)
        {
            // Messages from the slew window are dropped without notice while offline or before the
            // GUI bridge exists.
            if (OnlineStatus && _guiBridge != null)
            {
                _guiBridge.SendBlockingMessage(message);
            }
        }

        void SlewToolWindow_SendAutoSyncRequest(LinkEventArgs args)
        {
            // Only in the IsKW configuration is the slew window's parameter value passed through.
            // Otherwise the same false flag is sent as in other non-workspace cases.
            if (Config.Instance.IsKW)
            {
                SendAutoSyncRequest(args.ECMParam, args.ECMParamVal);
            }
            else
            {
                SendAutoSyncRequest(args.ECMParam, false);
            }
        }
        



	    void openCalibrationButton_Click(System.Object sender, System.EventArgs e)
		{
			OpenCalibration();
		}

		void saveCalibrationButton_Click(System.Object sender, System.EventArgs e)
		{
            // A calibration that already has a file name is saved in place after an overwrite
            // confirmation. One without a name goes through Save As.
            if (!String.IsNullOrEmpty(CalibrationFileName))
            {
                if (Functions.OkToOverwriteFile(CalibrationFileName))
                {
                    SaveCalibration(CalibrationFileName);
                }
            }
            else
            {
                SaveCalibrationAs();
            }
		}

        void saveAsCalibrationButton_Click(System.Object sender, System.EventArgs e)
        {
            SaveCalibrationAs();
		}
		
		void bulkDownloadButton_Click(object sender, EventArgs e)
		{
			SendCalibration(CalTransferMode.Bulk);
		}
		
		void pageDownloadButton_Click(object sender, EventArgs e)
		{
			SendCalibration(CalTransferMode.Page);
		}
		
		void cellsDownloadButton_Click(object sender, EventArgs e)
		{
			SendCalibration(CalTransferMode.Modifications);
		}
		
		void bulkUploadButton_Click(object sender, EventArgs e)
		{
			ReceiveCalibration(CalTransferMode.Bulk);
		}
		
		void pageUploadButton_Click(object sender, EventArgs e)
		{
			ReceiveCalibration(CalTransferMode.Page);
		}
		
		void compareToCalToggleButton_Click(object sender, EventArgs e)
		{
			// The toggle's new pressed state chooses between starting and ending a comparison.
			if (compareToCalToggleButton.Pressed)
			{
				CompareCalibration();
			}
			else
			{
				EndCompareCalibration();
			}
		}

		void autoSyncToggleButton_PressedChanged(object sender, EventArgs e)
		{
            AutoSyncStatus = autoSyncToggleButton.Pressed;
		}

        void autoSyncStatusBarToggleButton_PressedChanged(object sender, EventArgs e)
        {
            AutoSyncStatus = autoSyncStatusBarToggleButton.Pressed;
        }


		void undoCalButton_Click(object sender, EventArgs e)
		{
			_calibrationWorkspace.Undo();
		}

		void calFormulaComboBox_DropDown(object sender, EventArgs e)
		{
			// The list is rebuilt on every drop-down, so newly remembered formulas appear at once:
			// a header label followed by the recent formulas from the registry.
			calFormulaComboBox.Items.Clear();
			
			calFormulaComboBox.Items.Add(new RibbonLabel("Recent formulas"));
			foreach (string item in RegistryAccess.GetRecentItems("CalibrationFormulas"))
			{
				calFormulaComboBox.Items.Add(new RibbonButton(item));
			}
		}

		void applyCalFormulaButton_Click(object sender, EventArgs e)
		{
            // Formulas apply only to table editors, and empty text is ignored. The formula is
            // recorded as recent only after ApplyFunction returns, so one that throws is not
            // remembered.
            if (_calibrationWorkspace.SelectedDataEditor is CalDataTableDisplay)
            {
                CalDataTableDisplay parent = (CalDataTableDisplay)(_calibrationWorkspace.SelectedDataEditor);
			    if (!String.IsNullOrEmpty(calFormulaComboBox.Text)) {
				    parent.ApplyFunction(calFormulaComboBox.Text);
				
				    // remember function
				    RegistryAccess.SetRecentItem("CalibrationFormulas", calFormulaComboBox.Text);
			    }
            }
			
		}

		void calFlashButton_Click(object sender, EventArgs e)
		{
			// The file name and description are shown for confirmation, and No is the default
			// button.
			if (MessageBox.Show("Are you sure you want to flash the following calibration?" + Environment.NewLine + Environment.NewLine +
			                    "Filename: " + CalibrationFileName + Environment.NewLine +
			                    "Description: " + CalibrationDescription, "Confirm Flash Calibration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				FlashCalibration();
			}
		}

		void panicButton_Click(object sender, EventArgs e)
        {
		}

	}
	
}
