/*
 * Edits the settings for a data log and keeps them in one LogSettings object. A tree of folders
 * from the A2L XML fills a grid with that folder's parameters. The user moves rows from that grid
 * into a second grid of selected parameters, and the selected list feeds the two start-trigger
 * combo boxes. Almost every control change calls UpdateLogSettingsFromScreen, which rebuilds
 * _logSettings and raises LogSettingsChanged. Loading a settings file goes the other way through
 * UpdateScreenFromLogSettings. The _isUpdating flag stops the two directions from feeding back
 * into each other while the controls are being filled in bulk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using C1.Win.C1Command;
using C1.Win.C1FlexGrid;

using FENNORIO.Communications;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using FENNORIO.Security;

namespace FENNORIO.Logging
{
	/// <summary>
	/// Workspace for defining log file parameters and settings.
	/// </summary>
	public partial class LoggingWorkspace : UserControl
	{
		#region Event Plumbing

		/// <summary>
		/// Raised with the live _logSettings instance as sender, not a copy, whenever the screen is
		/// copied into it or a settings file has been shown.
		/// </summary>
		public event EventHandler LogSettingsChanged;

		#endregion

		/// <summary>
		/// Working copy of the settings; the LogSettings property hands out clones of it, and only
		/// the two Update methods in the last region write it.
		/// </summary>
		LogSettings _logSettings = new LogSettings();

		/// <summary>
		/// Constructor.
		/// </summary>
		public LoggingWorkspace()
		{
			InitializeComponent();
			// Brings the enabled states and label colours in line with the designer's unchecked
			// duration box. It also fills the trigger combos, which at this point offer only the
			// "<Not Set>" entry.
			UpdateDurationAndRepeatControls();
			UpdateAllTriggerControls();

			// In this file the folder tree is filled only from this handler, so it stays empty
			// until the configuration raises ParametersChanged.
			Config.Instance.ParametersChanged += new EventHandler(config_ParametersChanged);
		}

		#region Public Properties

		/// <summary>
		/// The selected grid is the only store of the chosen parameters; the getter rebuilds the
		/// list from it on every call.
		/// </summary>
		public List<ECMParameter> LogParameters
		{
			get
			{
				// Read from grid.
				List<ECMParameter> logParameters = new List<ECMParameter>();
				for (int row = selectedFlexGrid.Rows.Fixed; row < selectedFlexGrid.Rows.Count; row++)
				{
					// Column 4 of each row holds the parameter object itself (see CreateGridRow);
					// rows without one are skipped.
					ECMParameter parameter = selectedFlexGrid.Rows[row]["Parameter"] as ECMParameter;
					if (parameter != null)
					{
						logParameters.Add(parameter);
					}
				}
				return logParameters;
			}
			set
			{
				// Remove existing items from selected grid.
				int start = selectedFlexGrid.Rows.Fixed;
				// The count is rows after the fixed header rows, so an empty grid gives 0 and
				// nothing is removed.
				int count = selectedFlexGrid.Rows.Count - start;
				if (count > 0)
				{
					selectedFlexGrid.Rows.RemoveRange(start, count);
				}

				// Clear folderflexgrid colors.
				for (int row = folderFlexGrid.Rows.Fixed; row < folderFlexGrid.Rows.Count; row++)
				{
					// Every folder row is first reset to black, so only parameters in the new list
					// end up greyed below.
					folderFlexGrid.Rows[row].StyleNew.ForeColor = Color.Black;
				}

				// Fill selected grid.
				foreach (ECMParameter parameter in value)
				{
					// Exclude duplicates.
					if (!IsParameterSelected(parameter))
					{
						// Add item to grid.
						selectedFlexGrid.AddItem(CreateGridRow(parameter));

						// If item in folder view, set color.
						int row = folderFlexGrid.FindRow(parameter, 1, 4, false);
						// FindRow returns -1 when the parameter is not listed in the current
						// folder, so only a real match is greyed.
						if (row > 0)
						{
							folderFlexGrid.Rows[row].StyleNew.ForeColor = Color.Silver;
						}
					}
				}

				// Update trigger lists.
				UpdateAllTriggerControls();
			}
		}

		/// <summary>
		/// Refreshes _logSettings from the controls first, because several controls have no change
		/// handler that would keep it current. It then returns a clone, so changes made by the
		/// caller do not reach the workspace.
		/// </summary>
		public LogSettings LogSettings
		{
			get
			{
				UpdateLogSettingsFromScreen();
				return _logSettings.Clone() as LogSettings;
			}
		}

		public VisualStyles VisualStyle
		{
			set
			{
				switch (value)
				{
					case VisualStyles.Black:
						folderFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
						selectedFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
						break;

					case VisualStyles.Silver:
						folderFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Silver;
						selectedFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Silver;
						break;

					// Blue and any value not listed get the same Office2010Black grid styles as
					// Black.
					case VisualStyles.Blue:
					default:
						folderFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
						selectedFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
						break;
				}
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Rebuilds the whole tree from the first A2L/Folder element. A missing element or Name
		/// attribute throws inside the try and is shown as a dialog. EndUpdate still runs in that
		/// case, leaving the tree empty.
		/// </summary>
		private void LoadTreeViewFolders()
		{
			parameterTreeView.BeginUpdate();
			parameterTreeView.Nodes.Clear();

			try
			{
				XmlNode xmlNode = Config.Instance.A2LXml.SelectSingleNode("A2L/Folder");
				// The root node gets no Tag, so selecting it only clears the folder grid.
				TreeNode rootNode = new TreeNode(xmlNode.Attributes["Name"].Value);
				parameterTreeView.Nodes.Add(rootNode);
				LoadTreeViewFoldersRecursively(xmlNode, rootNode);
				rootNode.EnsureVisible();
				rootNode.Expand();
				foreach (TreeNode groupNode in rootNode.Nodes)
				{
					groupNode.Expand();
				}
			}
			catch (Exception ex)
			{
				Functions.ShowCommonExceptionDialog(ex, "Loading Logging Folders");
			}

			parameterTreeView.EndUpdate();
		}

		/// <summary>
		/// Returns true when this folder holds something to show, either a visible subfolder that
		/// itself returned true or a usable parameter. A child node is attached only when its
		/// recursive call returns true. For example, a visible folder whose ParmIDs all map to
		/// invisible parameters and which has no qualifying subfolders is left out.
		/// </summary>
		private bool LoadTreeViewFoldersRecursively(XmlNode parentFolder, TreeNode parentNode)
		{
			bool childAdded = false;

			// Add child folders that are visible in logging.
			XmlNodeList folders = parentFolder.SelectNodes("Folder[@Visible='True']");
			if (folders != null && folders.Count > 0)
			{
				foreach (XmlNode folder in folders)
				{
					TreeNode treeNode = new TreeNode(folder.Attributes["Name"].Value);
					treeNode.Tag = folder;
					if (LoadTreeViewFoldersRecursively(folder, treeNode))
					{
						parentNode.Nodes.Add(treeNode);
						childAdded = true;
					}
				}
			}

			// If no folders added, check for valid parameter references.
			if (!childAdded)
			{
				// Reached only when no subfolder was added, so a folder with usable subfolders is
				// kept without checking its own ParmIDs.
				childAdded = HasValidParameter(parentFolder);
			}

			return childAdded;
		}

		/// <summary>
		/// Checks for a valid log parameters.
		/// </summary>
		/// <param name="xmlNode">Xml node.</param>
		/// <returns>True, if a valid log parameter exists.</returns>
		private bool HasValidParameter(XmlNode xmlNode)
		{
			XmlNodeList parameterIDs = xmlNode.SelectNodes("ParmID");
			ECMParameter parameter;

			if (parameterIDs != null)
			{
				foreach (XmlNode parameterID in parameterIDs)
				{
					// A ParmID that is not numeric throws here; the exception leaves the recursion
					// and is reported by LoadTreeViewFolders.
					long id = Convert.ToInt64(parameterID.InnerText);
					if (Config.Instance.ChartableParamsCollection.TryGetValue(id, out parameter))
					{
						if (parameter.Visible)
						{
							// There is at least one valid log parameter in this folder.
							return true;
						}
					}
				}
			}
			return false;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Shows the parameters of the chosen folder. Each ParmID is looked up in
		/// ECMParamCollection without the Visible check that HasValidParameter applies when
		/// building the tree. Rows already in the selected grid are drawn in silver.
		/// </summary>
		private void parameterTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Remove existing items from folder grid.
			if (folderFlexGrid.Rows.Count > 1)
			{
				// Row 0 is the single fixed header row set in the designer, so everything from row
				// 1 on is data.
				folderFlexGrid.Rows.RemoveRange(1, folderFlexGrid.Rows.Count - 1);
			}

			try
			{
				XmlNode folder = e.Node.Tag as XmlNode;
				if (folder != null)
				{
					// Select all parameterID elements in this folder.
					foreach (XmlNode parameterIDNode in folder.SelectNodes("ParmID"))
					{
						ECMParameter parameter = Config.Instance.ECMParamCollection[Convert.ToInt64(parameterIDNode.InnerText)];
						if (parameter != null)
						{
							Row flexRow = folderFlexGrid.AddItem(CreateGridRow(parameter));
							if (IsParameterSelected(parameter))
							{
								flexRow.StyleNew.ForeColor = Color.Silver;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Functions.ShowCommonExceptionDialog(ex, "Examining Logging Parameters");
			}
		}

		/// <summary>
		/// Enables Add only when at least one highlighted folder row is not yet selected. With
		/// three rows highlighted and one already added, count is 2, the command is enabled and
		/// reads "Add Items".
		/// </summary>
		private void addItemCommand_CommandStateQuery(object sender, CommandStateQueryEventArgs e)
		{
			int count = 0;
			foreach (Row flexRow in folderFlexGrid.Rows.Selected)
			{
				if (!IsParameterSelected(flexRow["Parameter"]))
				{
					count++;
				}
			}
			e.Enabled = count >= 1;
			addItemCommand.Text = (count >= 2) ? "Add Items" : "Add Item";
		}

		private void addItemCommand_Click(object sender, ClickEventArgs e)
		{
			// Redraw is turned off while rows are copied so the grid repaints once at the end.
			folderFlexGrid.Redraw = false;
			foreach (Row flexRow in folderFlexGrid.Rows.Selected)
			{
				if (!IsParameterSelected(flexRow["Parameter"]))
				{
					// Change color.
					flexRow.StyleNew.ForeColor = Color.Silver;

					// Add item to selected grid.
					selectedFlexGrid.AddItem(new object[] { flexRow[0], flexRow[1], flexRow[2], flexRow[3], flexRow[4] });
				}
			}
			folderFlexGrid.Redraw = true;
			// The new parameters become trigger choices and are written into _logSettings.
			UpdateAllTriggerControls();
		}

		private void folderFlexGrid_DoubleClick(object sender, EventArgs e)
		{
			// MouseRow is 0 on the header and -1 outside any row, so only a data row triggers the
			// add. The add then acts on the whole highlighted selection, not just the clicked row.
			if (folderFlexGrid.MouseRow >= 1)
			{
				addItemCommand_Click(sender, ClickEventArgs.Empty);
			}
		}

		private void removeItemCommand_CommandStateQuery(object sender, CommandStateQueryEventArgs e)
		{
			RowCollection rows = selectedFlexGrid.Rows.Selected;
			e.Enabled = (rows.Count >= 1);
			removeItemCommand.Text = (rows.Count >= 2) ? "Remove Items" : "Remove Item";
		}

		private void removeItemCommand_Click(object sender, ClickEventArgs e)
		{
			selectedFlexGrid.Redraw = false;
			foreach (Row flexRow in selectedFlexGrid.Rows.Selected)
			{
				// Change color.
				int row = folderFlexGrid.FindRow(flexRow["Parameter"], 1, 4, false);
				if (row >= 1)
				{
					folderFlexGrid.Rows[row].StyleNew.ForeColor = Color.Black;
				}

				selectedFlexGrid.Rows.Remove(flexRow);
			}
			selectedFlexGrid.Redraw = true;
			// A trigger whose parameter was removed loses its combo entry and falls back to the
			// disabled state in UpdateTriggerSet.
			UpdateAllTriggerControls();
		}

		private void selectedFlexGrid_DoubleClick(object sender, EventArgs e)
		{
			if (selectedFlexGrid.MouseRow >= 1)
			{
				removeItemCommand_Click(sender, ClickEventArgs.Empty);
			}
		}

		#endregion

		#region Triggers

		/// <summary>
		/// Column order here must match the grid's columns. Index 4 carries the parameter object
		/// used by every FindRow lookup in this class.
		/// </summary>
		private object[] CreateGridRow(ECMParameter parameter)
		{
			object[] gridRow = new object[5];
			gridRow[0] = parameter.DisplayType;
			gridRow[1] = parameter.Name;
			gridRow[2] = parameter.Unit;
			gridRow[3] = parameter.Description;
			gridRow[4] = parameter;
			return gridRow;
		}

		// Prevent data entry feedback.
		bool _isUpdating = false;

		/// <summary>
		/// Rebuilds both trigger lists and keeps any still-valid choice. resetOnValid is false, so
		/// thresholds of a kept parameter are left alone. The flag suppresses the combos'
		/// SelectedIndexChanged handlers, which would reset those thresholds. If the flag is
		/// already set, as inside UpdateScreenFromLogSettings, the whole call is skipped.
		/// </summary>
		private void UpdateAllTriggerControls()
		{
			if (!_isUpdating)
			{
				_isUpdating = true;
				UpdateTriggerDataSources(new ComboBox[] { startTrigger1ComboBox, startTrigger2ComboBox });
				UpdateTriggerSet(startTrigger1ComboBox, startTrigger1LowCheckBox, startTrigger1LowUpDown, startTrigger1HighCheckBox, startTrigger1HighUpDown, false);
				UpdateTriggerSet(startTrigger2ComboBox, startTrigger2LowCheckBox, startTrigger2LowUpDown, startTrigger2HighCheckBox, startTrigger2HighUpDown, false);
				_isUpdating = false;
				// Called after the flag is cleared, otherwise UpdateLogSettingsFromScreen would
				// see it and do nothing.
				UpdateLogSettingsFromScreen();
			}
		}

		private void UpdateTriggerDataSources(IEnumerable<ComboBox> comboBoxes)
		{
			// Build a list with none option plus each item from log parameters selected.
			List<KeyValuePair<string, ECMParameter>> items = new List<KeyValuePair<string, ECMParameter>>();
			items.Add(new KeyValuePair<string, ECMParameter>("<Not Set>", null));
			foreach (ECMParameter parameter in this.LogParameters)
			{
				items.Add(new KeyValuePair<string, ECMParameter>(parameter.Name, parameter));
			}

			// Update each combo provided.
			foreach (ComboBox comboBox in comboBoxes)
			{
				comboBox.BeginUpdate();
				// The current choice is read before Clear, then matched again with == against the
				// rebuilt items. If the parameter is gone, nothing is selected and SelectedIndex
				// stays -1.
				ECMParameter parameter = GetTriggerParameter(comboBox);
				comboBox.Items.Clear();
				foreach (KeyValuePair<string, ECMParameter> item in items)
				{
					int index = comboBox.Items.Add(item);
					if (parameter == item.Value)
					{
						comboBox.SelectedIndex = index;
					}
				}
				comboBox.EndUpdate();
			}
		}

		/// <summary>
		/// A SelectedIndex of 0 or -1 puts the set into the disabled state: boxes unchecked, 0 to
		/// 100 range, value 0. For a real parameter, resetOnValid true unchecks both boxes and
		/// takes scale, step and range from the parameter. Low starts at MinValue and high at
		/// MaxValue. With resetOnValid false the controls are left unchanged.
		/// </summary>
		private void UpdateTriggerSet(ComboBox comboBox, CheckBox lowCheckBox, NumericUpDown lowUpDown, CheckBox highCheckBox, NumericUpDown highUpDown, bool resetOnValid)
		{
			// Configure set depending on whether index = 0.
			if (comboBox.SelectedIndex <= 0)
			{
				// Disabled.
				comboBox.SelectedIndex = 0;

				lowCheckBox.Enabled = false;
				// Unchecking raises CheckedChanged, which also disables the matching up-down.
				lowCheckBox.Checked = false;
				lowUpDown.Enabled = false;
				lowUpDown.DecimalPlaces = 0;
				lowUpDown.Increment = 1;
				lowUpDown.Minimum = 0;
				lowUpDown.Maximum = 100;
				// The range is set before Value because NumericUpDown throws when Value lies
				// outside Minimum and Maximum.
				lowUpDown.Value = 0;

				highCheckBox.Enabled = false;
				highCheckBox.Checked = false;
				highUpDown.Enabled = false;
				highUpDown.DecimalPlaces = 0;
				highUpDown.Increment = 1;
				highUpDown.Minimum = 0;
				highUpDown.Maximum = 100;
				highUpDown.Value = 0;
			}
			else
			{
				// Reset values.
				if (resetOnValid)
				{
					ECMParameter parameter = ((KeyValuePair<string, ECMParameter>)comboBox.SelectedItem).Value;
					if (parameter != null)
					{
						lowCheckBox.Enabled = true;
						lowCheckBox.Checked = false;
						// The up-downs stay disabled until their checkbox is checked, through the
						// CheckedChanged handlers.
						lowUpDown.Enabled = false;
						lowUpDown.DecimalPlaces = parameter.Scale;
						lowUpDown.Increment = parameter.Step;
						lowUpDown.Minimum = parameter.MinValue;
						lowUpDown.Maximum = parameter.MaxValue;
						// Setting Value raises ValueChanged, so the step alignment and low/high
						// ordering run here as well.
						lowUpDown.Value = parameter.MinValue;

						highCheckBox.Enabled = true;
						highCheckBox.Checked = false;
						highUpDown.Enabled = false;
						highUpDown.DecimalPlaces = parameter.Scale;
						highUpDown.Increment = parameter.Step;
						highUpDown.Minimum = parameter.MinValue;
						highUpDown.Maximum = parameter.MaxValue;
						highUpDown.Value = parameter.MaxValue;
					}
				}
			}
		}

		private ECMParameter GetTriggerParameter(ComboBox comboBox)
		{
			ECMParameter parameter = null;
			if (comboBox.SelectedItem != null)
			{
				parameter = ((KeyValuePair<string, ECMParameter>)comboBox.SelectedItem).Value;
			}
			return parameter;
		}

		/// <summary>
		/// Selects the item whose value equals the parameter. With no match it falls back to index
		/// 0, which UpdateTriggerSet treats as disabled.
		/// </summary>
		private void SetTriggerParameter(ComboBox comboBox, ECMParameter parameter)
		{
			int index = 0;
			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				if (((KeyValuePair<string, ECMParameter>)comboBox.Items[i]).Value == parameter)
				{
					index = i;
					break;
				}
			}
			comboBox.SelectedIndex = index;
		}

		private void AlignParameterValue(NumericUpDown upDownControl, ECMParameter parameter)
		{
			if (parameter != null)
			{
				// Snaps the value to the parameter's step through AlignValueToParameterStep. With
				// no trigger parameter the value is left as typed.
				upDownControl.Value = Convert.ToDecimal(parameter.AlignValueToParameterStep(Convert.ToDouble(upDownControl.Value)));
			}
		}

		private void startTrigger1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_isUpdating)
			{
				UpdateTriggerSet(startTrigger1ComboBox, startTrigger1LowCheckBox, startTrigger1LowUpDown, startTrigger1HighCheckBox, startTrigger1HighUpDown, true);
				UpdateLogSettingsFromScreen();
			}
		}

		private void startTrigger1LowCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Low and high checkboxes can be toggled independently, so a trigger may use either
			// threshold, both, or neither.
			startTrigger1LowUpDown.Enabled = startTrigger1LowCheckBox.Checked;
			UpdateLogSettingsFromScreen();
		}

		private void startTrigger1HighCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			startTrigger1HighUpDown.Enabled = startTrigger1HighCheckBox.Checked;
			UpdateLogSettingsFromScreen();
		}

		private void startTrigger1LowUpDown_ValueChanged(object sender, EventArgs e)
		{
			AlignParameterValue(startTrigger1LowUpDown, GetTriggerParameter(startTrigger1ComboBox));

			// When low > high, make them equal.
			if (startTrigger1LowUpDown.Value > startTrigger1HighUpDown.Value)
			{
				startTrigger1HighUpDown.Value = startTrigger1LowUpDown.Value;
			}

			UpdateLogSettingsFromScreen();
		}

		private void startTrigger1HighUpDown_ValueChanged(object sender, EventArgs e)
		{
			AlignParameterValue(startTrigger1HighUpDown, GetTriggerParameter(startTrigger1ComboBox));

			// When high < low, make them equal.
			if (startTrigger1HighUpDown.Value < startTrigger1LowUpDown.Value)
			{
				startTrigger1LowUpDown.Value = startTrigger1HighUpDown.Value;
			}

			UpdateLogSettingsFromScreen();
		}

		private void startTrigger2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_isUpdating)
			{
				UpdateTriggerSet(startTrigger2ComboBox, startTrigger2LowCheckBox, startTrigger2LowUpDown, startTrigger2HighCheckBox, startTrigger2HighUpDown, true);
				UpdateLogSettingsFromScreen();
			}
		}

		private void startTrigger2LowCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			startTrigger2LowUpDown.Enabled = startTrigger2LowCheckBox.Checked;
			UpdateLogSettingsFromScreen();
		}

		private void startTrigger2HighCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			startTrigger2HighUpDown.Enabled = startTrigger2HighCheckBox.Checked;
			UpdateLogSettingsFromScreen();
		}

		private void startTrigger2LowUpDown_ValueChanged(object sender, EventArgs e)
		{
			AlignParameterValue(startTrigger2LowUpDown, GetTriggerParameter(startTrigger2ComboBox));

			// When low > high, make them equal.
			if (startTrigger2LowUpDown.Value > startTrigger2HighUpDown.Value)
			{
				startTrigger2HighUpDown.Value = startTrigger2LowUpDown.Value;
			}

			UpdateLogSettingsFromScreen();
		}

		private void startTrigger2HighUpDown_ValueChanged(object sender, EventArgs e)
		{
			AlignParameterValue(startTrigger2HighUpDown, GetTriggerParameter(startTrigger2ComboBox));

			// When high < low, make them equal.
			if (startTrigger2HighUpDown.Value < startTrigger2LowUpDown.Value)
			{
				startTrigger2LowUpDown.Value = startTrigger2HighUpDown.Value;
			}

			UpdateLogSettingsFromScreen();
		}

		#endregion

		#region LogSettings Handling

		public string OpenLogSettings()
		{
			// The saved folder.
			openLogSettingsFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Logging);

			// Returns the chosen path only after the file is opened and shown. On cancel or on any
			// exception it returns an empty string. The default folder in the registry changes
			// only on success.
			if (openLogSettingsFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					string path = openLogSettingsFileDialog.FileName;
					_logSettings.Open(path);
					UpdateScreenFromLogSettings();
					RegistryAccess.SetDefaultPath(FileLocations.Logging, Path.GetDirectoryName(path));

					return path;
				}
				catch (Exception ex)
				{
					Functions.ShowCommonExceptionDialog(ex, "Opening Log Settings");
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Errors are shown in a dialog and not rethrown, so a caller cannot tell that saving
		/// failed.
		/// </summary>
		public void SaveLogSettings(string path)
		{
			try
			{
				UpdateLogSettingsFromScreen();
				_logSettings.Save(path);
			}
			catch (Exception ex)
			{
				Functions.ShowCommonExceptionDialog(ex, "Saving Log Settings");
			}
		}

		public string SaveLogSettingAs()
		{
			// The saved folder.
			saveLogSettingsFileDialog.InitialDirectory = RegistryAccess.GetDefaultPath(FileLocations.Logging);

			if (saveLogSettingsFileDialog.ShowDialog() == DialogResult.OK)
			{
				string path = saveLogSettingsFileDialog.FileName;
				// SaveLogSettings swallows failures, so the path is returned and kept as the
				// default folder even when the write failed.
				SaveLogSettings(path);
				RegistryAccess.SetDefaultPath(FileLocations.Logging, Path.GetDirectoryName(path));

				return path;
			}
			return string.Empty;
		}
		#endregion

		#region Max Duration and Repeat

		private void maxDurationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateDurationAndRepeatControls();
			UpdateLogSettingsFromScreen();
		}

		/// <summary>
		/// No UpdateLogSettingsFromScreen call here. RepeatEnabled reaches _logSettings on the next
		/// refresh, for example from the LogSettings getter or SaveLogSettings.
		/// </summary>
		private void repeatCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateDurationAndRepeatControls();
		}

		private void fileLocationTextBox_TextChanged(object sender, EventArgs e)
		{
			UpdateLogSettingsFromScreen();
		}

		private void fileLocationBrowseButton_Click(object sender, EventArgs e)
		{
			// The last folder used to save.
			string folderPath = RegistryAccess.GetDefaultPath(FileLocations.Logging);

			// Default to last file saved.
			string fileName = String.Empty;
			try
			{
				if (fileLocationTextBox.Text.Length > 0)
				{
					// Path methods can throw on text that is not a valid path. The empty catch
					// then keeps the registry folder and an empty file name. A bare file name
					// gives an empty directory.
					folderPath = Path.GetDirectoryName(fileLocationTextBox.Text);
					fileName = Path.GetFileName(fileLocationTextBox.Text);
				}
			}
			catch (Exception) { }

			logFileLocationSaveDialog.InitialDirectory = folderPath;
			logFileLocationSaveDialog.FileName = fileName;

			if (logFileLocationSaveDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Setting Text raises TextChanged, which copies the new name into
					// _logSettings.
					fileLocationTextBox.Text = logFileLocationSaveDialog.FileName;
					folderPath = Path.GetDirectoryName(logFileLocationSaveDialog.FileName);
					RegistryAccess.SetDefaultPath(FileLocations.Logging, folderPath);
				}
				catch (Exception)
				{
					fileLocationTextBox.Text = String.Empty;
				}
			}
		}

		/// <summary>
		/// Repeat depends on the duration limit. Unchecking duration also unchecks and disables
		/// repeat, whatever its earlier state.
		/// </summary>
		private void UpdateDurationAndRepeatControls()
		{
			maxDurationUpDown.Enabled = maxDurationCheckBox.Checked;
			maxDurationLabel.ForeColor = maxDurationCheckBox.Checked ? Color.Black : Color.DarkGray;

			repeatCheckBox.Enabled = maxDurationCheckBox.Checked;
			if (!maxDurationCheckBox.Checked)
			{
				// This raises repeatCheckBox_CheckedChanged, which runs this method once more,
				// nested.
				repeatCheckBox.Checked = false;
			}
			repeatUpDown.Enabled = repeatCheckBox.Checked;
			repeatLabel.ForeColor = repeatCheckBox.Checked ? Color.Black : Color.DarkGray;
		}

		#endregion

		#region Screen/Data Initialization

		/// <summary>
		/// Rebuilds every field from the controls. Sample period, duration and repeat counts, ECM
		/// type and comments have no change handler here, so they are copied only when some other
		/// change triggers this call. StartTriggers is rebuilt from scratch each time.
		/// </summary>
		private void UpdateLogSettingsFromScreen()
		{
			if (!_isUpdating)
			{
				_logSettings.Parameters = this.LogParameters;
				_logSettings.SamplePeriod = Convert.ToInt32(samplePeriodUpDown.Value);
				_logSettings.MaxDurationEnabled = maxDurationCheckBox.Checked;
				_logSettings.MaxDuration = Convert.ToInt32(maxDurationUpDown.Value);
				_logSettings.RepeatEnabled = repeatCheckBox.Checked;
				_logSettings.RepeatTimes = Convert.ToInt32(repeatUpDown.Value);
				_logSettings.FileName = fileLocationTextBox.Text;
				_logSettings.ECMType = ecmTypeTextBox.Text;
				_logSettings.Comments = commentsTextBox.Text;

				// Add valid start triggers.
				_logSettings.StartTriggers = new List<ParameterTrigger>();
				// Only triggers with a parameter are stored. If trigger 1 is unset and trigger 2
				// set, trigger 2 is saved as StartTriggers[0] and is loaded into the first combo
				// next time.
				ECMParameter parameter = GetTriggerParameter(startTrigger1ComboBox);
				if (parameter != null)
				{
					_logSettings.StartTriggers.Add(
						new ParameterTrigger(
							parameter,
							startTrigger1LowCheckBox.Checked,
							Convert.ToDouble(startTrigger1LowUpDown.Value),
							startTrigger1HighCheckBox.Checked,
							Convert.ToDouble(startTrigger1HighUpDown.Value)));
				}
				parameter = GetTriggerParameter(startTrigger2ComboBox);
				if (parameter != null)
				{
					_logSettings.StartTriggers.Add(
						new ParameterTrigger(
							parameter,
							startTrigger2LowCheckBox.Checked,
							Convert.ToDouble(startTrigger2LowUpDown.Value),
							startTrigger2HighCheckBox.Checked,
							Convert.ToDouble(startTrigger2HighUpDown.Value)));
				}

				if (LogSettingsChanged != null)
				{
					LogSettingsChanged(_logSettings, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Loads in an order the control ranges require. Parameters come first so the combos can be
		/// rebuilt. Each trigger parameter is selected and UpdateTriggerSet sets its range before
		/// the saved thresholds are written, since a value outside the range throws. Exceptions go
		/// to the caller, and finally clears the flag.
		/// </summary>
		private void UpdateScreenFromLogSettings()
		{
			if (!_isUpdating)
			{
				_isUpdating = true;
				try
				{
					// The LogParameters setter calls UpdateAllTriggerControls, which does nothing
					// here because the flag is set. The combos are therefore rebuilt explicitly
					// below.
					this.LogParameters = _logSettings.Parameters;
					samplePeriodUpDown.Value = _logSettings.SamplePeriod;
					maxDurationCheckBox.Checked = _logSettings.MaxDurationEnabled;
					maxDurationUpDown.Value = _logSettings.MaxDuration;
					repeatCheckBox.Checked = _logSettings.RepeatEnabled;
					repeatUpDown.Value = _logSettings.RepeatTimes;
					fileLocationTextBox.Text = _logSettings.FileName;
					ecmTypeTextBox.Text = _logSettings.ECMType;
					commentsTextBox.Text = _logSettings.Comments;

					// Start triggers
					UpdateTriggerDataSources(new ComboBox[] { startTrigger1ComboBox, startTrigger2ComboBox });
					// The default trigger matches the disabled state of 0 to 100, so its
					// thresholds 0 and 100 fit that range.
					ParameterTrigger trigger1 = _logSettings.StartTriggers.Count >= 1 ? _logSettings.StartTriggers[0] : new ParameterTrigger(null, false, 0, false, 100);
					SetTriggerParameter(startTrigger1ComboBox, trigger1.Parameter);
					UpdateTriggerSet(startTrigger1ComboBox, startTrigger1LowCheckBox, startTrigger1LowUpDown, startTrigger1HighCheckBox, startTrigger1HighUpDown, true);
					startTrigger1LowCheckBox.Checked = trigger1.LowEnabled;
					startTrigger1LowUpDown.Value = Convert.ToDecimal(trigger1.LowThreshold);
					startTrigger1HighCheckBox.Checked = trigger1.HighEnabled;
					startTrigger1HighUpDown.Value = Convert.ToDecimal(trigger1.HighThreshold);

					ParameterTrigger trigger2 = _logSettings.StartTriggers.Count >= 2 ? _logSettings.StartTriggers[1] : new ParameterTrigger(null, false, 0, false, 100);
					SetTriggerParameter(startTrigger2ComboBox, trigger2.Parameter);
					UpdateTriggerSet(startTrigger2ComboBox, startTrigger2LowCheckBox, startTrigger2LowUpDown, startTrigger2HighCheckBox, startTrigger2HighUpDown, true);
					startTrigger2LowCheckBox.Checked = trigger2.LowEnabled;
					startTrigger2LowUpDown.Value = Convert.ToDecimal(trigger2.LowThreshold);
					startTrigger2HighCheckBox.Checked = trigger2.HighEnabled;
					startTrigger2HighUpDown.Value = Convert.ToDecimal(trigger2.HighThreshold);

					// If the file has repeat enabled but the duration limit off, this leaves
					// repeat unchecked and disabled.
					UpdateDurationAndRepeatControls();

					// Raised directly because UpdateLogSettingsFromScreen is suppressed while the
					// flag is set.
					if (LogSettingsChanged != null)
					{
						LogSettingsChanged(_logSettings, EventArgs.Empty);
					}
				}
				finally
				{
					_isUpdating = false;
				}
			}
		}

		private bool IsParameterSelected(object parameter)
		{
			// Searches column 4 from row 1 for the parameter object. FindRow gives -1 when the
			// parameter is absent, and rows at index 0 or below mean not selected.
			return (selectedFlexGrid.FindRow(parameter, 1, 4, false) > 0);
		}

		private void config_ParametersChanged(object sender, EventArgs e)
		{
			LoadTreeViewFolders();
		}

		private void UpDown_Enter(object sender, EventArgs e)
		{
			NumericUpDown upDown = sender as NumericUpDown;
			if (upDown != null)
			{
				// Selects the first 20 characters of the text so typing replaces the current
				// number instead of adding to it.
				upDown.Select(0, 20);
			}
		}
		#endregion
	}
}
