/*
 * A user control that lists chosen chartable parameters from the configuration in a grid, one row
 * per parameter, with its units, description and a live value. InitializeParameterList builds a
 * display-key dictionary and the "Data Item" combo list, and rows can then be added by editing
 * that combo, by the right-click selection dialog, or by Deserialize. Each row keeps its parameter
 * object in the "Parameter" column, and every other method finds rows through that column.
 * UpdateData copies current values into the rows, and Serialize stores only parameter IDs.
 * InitializeParameterList should run before rows are added, or GetParameterKey finds no key and
 * the "Data Item" cell stays null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using C1.Win.C1FlexGrid;

using FENNORIO.Calibration;
using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Interfaces;
using FENNORIO.PropertySheets;


namespace FENNORIO.Designer
{
    public partial class ParametersTable : UserControl, IDataConsumer, ISerializer
    {
        #region Members
        /// <summary>
        /// Maps a display key to a parameter. The key is the name with '|' removed, plus a " (#n)"
        /// suffix when the name is already taken. It is rebuilt by InitializeParameterList and read
        /// when a Data Item is edited and when a row is added.
        /// </summary>
        private Dictionary<string, Parameters.ECMParameter> _parameterDictionary = new Dictionary<string, Parameters.ECMParameter>();
        #endregion 

        #region Ctor
        public ParametersTable()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Write-only. Only Silver maps to Office2010Silver, and Black and every other value give
        /// Office2010Black.
        /// </summary>
        [Browsable(false)]
        public VisualStyles VisualStyle
        {
            set
            {
                switch (value)
                {
                    case VisualStyles.Black:
                        parametersGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
                        break;
                    case VisualStyles.Silver:
                        parametersGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Silver;
                        break;
                    default: 
                        parametersGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
                        break;
                }
            }
        }
        #endregion

        #region Methods
        public void Clear()
        {
            // Walks from the last row up so that removing a row does not shift the rows still to
            // be removed, and stops at the fixed header rows, which stay.
            for (int r = parametersGrid.Rows.Count - 1; r >= parametersGrid.Rows.Fixed; r--)
            {
                parametersGrid.RemoveItem(r);
            }
        }

        public void InitializeParameterList()
        {
            _parameterDictionary.Clear();
            // Sorting by ParameterID decides who wins a name clash: the lower ID keeps the plain
            // key, and later ones get suffixes.
            var paramList = new List<Parameters.ECMParameter>(Config.Instance.ChartableParamsCollection.Values);
            paramList.Sort(delegate(Parameters.ECMParameter param1, Parameters.ECMParameter param2)
            {
                return param1.ParameterID.CompareTo(param2.ParameterID);
            });
            foreach (Parameters.ECMParameter param in paramList)
            {
                // '|' is stripped because the combo list string below uses '|' to separate
                // entries.
                string key = Regex.Replace(param.Name, "\\|", string.Empty);

                if (_parameterDictionary.ContainsKey(key))
                {
                    // For three parameters named "Speed", in ID order, this gives "Speed", "Speed
                    // (#2)" and "Speed (#3)". The loop keeps counting if a generated key already
                    // exists, for example when another parameter is really named "Speed (#2)".
                    int dupCount = 2;
                    string keyDup = null;
                    do { keyDup = string.Format("{0} (#{1})", key, dupCount++); }
                    while (_parameterDictionary.ContainsKey(keyDup));
                    key = keyDup;
                }
                _parameterDictionary.Add(key, param);
            }

            // Set combo list 
            // Sort the key entries 
            List<string> keys = new List<string>(_parameterDictionary.Keys);
            // The combo shows keys in alphabetical order, not in ID order.
            keys.Sort();

            StringBuilder sb = new StringBuilder();
            foreach (string s in keys)
            {
                // Every key gets a leading separator, so the keys A and B give "|A|B".
                sb.AppendFormat("|{0}", s);
            }

            parametersGrid.Cols["Data Item"].ComboList = sb.ToString();
            // After the dictionary is rebuilt, rows whose parameter is no longer in the chartable
            // collection are dropped.
            ClearUnmatchingParametersInGrid();
        }

        public void ResetAllTableValues()
        {
            // Blanks only the Value column, and the rows and their parameters stay.
            for (int r = parametersGrid.Rows.Fixed; r < parametersGrid.Rows.Count; r++)
            {
                parametersGrid.Rows[r]["Value"] = null;
            }
        }

        #region IDataConsumer Members
        public void UpdateData(BelderiaMessage dataParameters)
        {
            // The cells are set on the UI thread; the communication thread hands the update over
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the grid is
                // updated later.
                BeginInvoke(new Action<BelderiaMessage>(UpdateData), dataParameters);
                return;
            }
            // Values are read from each row's own parameter object, not from the message.
            // Math.Round keeps param.Scale decimals, so 3.14159 with Scale 2 shows 3.14, and a
            // Scale outside 0–15 makes Math.Round throw.
            for (int r = parametersGrid.Rows.Fixed; r < parametersGrid.Rows.Count; r++)
            {
                Parameters.ECMParameter param = parametersGrid.Rows[r]["Parameter"] as Parameters.ECMParameter;
                if (param != null)
                    parametersGrid.Rows[r]["Value"] = Math.Round(param.Value, param.Scale);
            }
        }
        #endregion

        /// <summary>
        /// Returns a new list in grid row order and skips rows that have no parameter object yet,
        /// such as a new row whose Data Item is not set.
        /// </summary>
        public List<Parameters.ECMParameter> GetParameterList()
        {
            List<Parameters.ECMParameter> paramList = new List<Parameters.ECMParameter>();
            for (int r = parametersGrid.Rows.Fixed; r < parametersGrid.Rows.Count; r++)
            {
                Parameters.ECMParameter param = parametersGrid.Rows[r]["Parameter"] as Parameters.ECMParameter;
                if (param != null)
                    paramList.Add(param);
            }
            return paramList;
        }
        #region ISerializer Members
        /// <summary>
        /// Builds
        /// &lt;ParametersTable&gt;&lt;Parameter&gt;id&lt;/Parameter&gt;…&lt;/ParametersTable&gt;.
        /// Deserialize reads it from Workspace/ParametersTable, so the caller must place this
        /// element under a Workspace root.
        /// </summary>
        public XmlDocument Serialize()
        {
            XmlDocument xmlDoc = new XmlDocument();
            StringBuilder xmlData = new StringBuilder();

            xmlData.Append("<ParametersTable>");
            foreach (Parameters.ECMParameter param in GetParameterList())
            {
                xmlData.AppendFormat("<Parameter>{0}</Parameter>", param.ParameterID);
            }
            xmlData.Append("</ParametersTable>");
            xmlDoc.LoadXml(xmlData.ToString());
            return xmlDoc;
        }

        public void Deserialize(XmlDocument xmlDoc)
        {
            // Clears the grid first, so the loaded list replaces the current one and is not merged
            // into it.
            this.Clear();
            XmlNode rootNode = xmlDoc.SelectSingleNode("Workspace/ParametersTable");
            if (rootNode != null)
            {
                foreach (XmlNode node in rootNode.SelectNodes("Parameter"))
                {
                    Parameters.ECMParameter param = null;
                    // IDs missing from the chartable collection are skipped, and a duplicate ID is
                    // ignored by AddParameter. Text that is not a number makes Convert.ToInt64
                    // throw.
                    if (Config.Instance.ChartableParamsCollection.TryGetValue(Convert.ToInt64(node.InnerText), out param))
                        this.AddParameter(param);
                }
            }
        }
        #endregion
        #endregion
        #region Auxiliary functions
        /// <summary>
        /// Clears the parameters in the grid that aren't chartable parameters
        /// </summary>
        private void ClearUnmatchingParametersInGrid()
        {
            // The loop runs over a separate list, so removing grid rows does not disturb it.
            foreach (FENNORIO.Parameters.ECMParameter param in GetParameterList())
            {
                // Parameter is not a chartable parameter
                if (!Config.Instance.ChartableParamsCollection.ContainsKey(param.ParameterID))
                    RemoveParameter(param.ParameterID);
            }
        }

        /// <summary>
        /// Returns the parameters key string
        /// </summary>
        private string GetParameterKey(Parameters.ECMParameter parameter)
        {
            // Linear search by reference. It returns null when the parameter is not in the
            // dictionary, for example before InitializeParameterList has run.
            foreach (var kvp in _parameterDictionary)
            {
                if (kvp.Value == parameter)
                    return kvp.Key;
            }
            return null;
        }

        /// <summary>
        /// Adds a parameter to the grid
        /// </summary>
        private void AddParameter(Parameters.ECMParameter parameter)
        {
            // FindRow returns -1 only when no row holds this same object in the Parameter column,
            // so a parameter already shown is not added twice.
            if (parametersGrid.FindRow(parameter, 0, parametersGrid.Cols["Parameter"].Index, false) == -1)
            {
                Row row = parametersGrid.Rows.Add();
                row["Data Item"] = GetParameterKey(parameter);
                row["Units"] = parameter.Unit;
                row["Description"] = parameter.Description;
                row["Parameter"] = parameter;
            }
        }

        /// <summary>
        /// Removes a parameter from the grid
        /// </summary>
        private void RemoveParameter(Int64 parameterID)
        {
            // Removes only the first row with this ID and then stops.
            for (int r = parametersGrid.Rows.Fixed; r < parametersGrid.Rows.Count; r++)
            {
                // Get the parameter row
                Parameters.ECMParameter currentParam = parametersGrid.Rows[r]["Parameter"] as Parameters.ECMParameter;
                if ((currentParam != null) && (currentParam.ParameterID == parameterID))
                {
                    parametersGrid.RemoveItem(r);
                    return;
                }
            }
        }
        #endregion

        #region Controls events
        private void parametersGrid_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            // After a row is deleted, selects the grid's current row and column again.
            parametersGrid.Select(parametersGrid.Row, parametersGrid.Col);
        }

        private void parametersGrid_AfterEdit(object sender, RowColEventArgs e)
        {
            // Only Data Item edits are handled. A key found in the dictionary fills the row, and
            // any other text removes the row.
            if (e.Col == parametersGrid.Cols["Data Item"].Index)
            {
                Row row = parametersGrid.Rows[e.Row];
                string itemKey = (string)row[e.Col];
                Parameters.ECMParameter item = null;
                if (_parameterDictionary.TryGetValue(itemKey, out item))
                {
                    row["Units"] = item.Unit;
                    row["Parameter"] = item;
                    row["Description"] = item.Description;
                }
                else
                {
                    // Data item hasn't changed from the default so delete the row 
                    parametersGrid.RemoveItem(e.Row);
                }
            }
        }

        private void parametersGrid_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right-click opens the selection dialog. It is seeded with the IDs now shown and,
            // if the click hit a parameter row, with that parameter focused.
            if (e.Button == MouseButtons.Right)
            {
                if (Config.Instance.ChartableParamsCollection == null)
                    return;
                ParameterSelectTree paramSelect = new ParameterSelectTree(Config.Instance.ChartableParamsCollection);
                List<Int64> currentParams = new List<Int64>();
                foreach (FENNORIO.Parameters.ECMParameter param in GetParameterList())
                {
                    currentParams.Add(param.ParameterID);
                }
                paramSelect.SelectedParameters = currentParams;
                HitTestInfo hitTest = parametersGrid.HitTest(e.X, e.Y);
                // HitTest gives a negative row when the click misses all rows, so no parameter is
                // focused.
                if ((hitTest.Row >= 0) && (hitTest.Row < parametersGrid.Rows.Count))
                {
                    Parameters.ECMParameter param = parametersGrid.Rows[hitTest.Row]["Parameter"] as Parameters.ECMParameter;
                    if (param != null)
                        paramSelect.FocusedParameter = param.ParameterID;
                }
                if (paramSelect.ShowDialog() == DialogResult.OK)
                {
                    // Redraw is turned off so the batch of removals and additions repaints once.
                    parametersGrid.Redraw = false;
                    List<Int64> parameters = paramSelect.SelectedParameters;
                    // Each ID already shown is taken out of the dialog's list, and the ones the
                    // dialog no longer has are removed from the grid. What is left in the list is
                    // new and is added below. With {1,2} shown and {2,3} chosen, 1 is removed, 2
                    // stays and 3 is added.
                    foreach (Int64 parameterID in currentParams)
                    {
                        if (!parameters.Remove(parameterID))
                            RemoveParameter(parameterID);
                    }
                    foreach (Int64 parameterID in parameters)
                    {
                        Parameters.ECMParameter param = null;
                        if (Config.Instance.ChartableParamsCollection.TryGetValue(parameterID, out param))
                            AddParameter(param);
                    }
                    parametersGrid.Redraw = true;
                }
            }
        }
        #endregion
    }
}
