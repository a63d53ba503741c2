/*
 * Shows a grid of chosen parameters, one per row, where each row keeps its ECMParameter object in
 * a "Parameter" column and a running number in column 0. InitializeGuageList builds a table that
 * maps unique display names to the chartable parameters, feeds those names to the "Data Item"
 * drop-down and drops rows whose parameter is no longer chartable. Rows come from three paths:
 * picking a name in the "Data Item" cell (AfterEdit), the "Select Parameters" dialog, or
 * Deserialize. GetParameterList reads the row objects back, and Serialize stores their IDs.
 * InitializeGuageList should run before rows are added, because each row's "Data Item" text is
 * looked up in that name table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Interfaces;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using FENNORIO.PropertySheets;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

namespace FENNORIO.Designer
{
    /// <summary>
    /// Summary description for GuageList.
    /// </summary>
    public class GuageList : System.Windows.Forms.UserControl, IDataConsumer, ISerializer
    {
        private System.Windows.Forms.ContextMenu popupMenu;
        /// <summary>
        /// Last right-click point in the control's own coordinates; the Select Parameters handler
        /// later hit-tests it to learn which row was clicked.
        /// </summary>
        private System.Drawing.Point _mouseClickLocation;
        /// <summary>
        /// Maps each display name, with pipes removed and made unique, to its parameter; it is
        /// rebuilt by InitializeGuageList and read by AfterEdit and GetParameterKey.
        /// </summary>
        private Dictionary<string, ECMParameter> _parameterDictionary = new Dictionary<string, ECMParameter>();
        private System.Windows.Forms.MenuItem popupMenu_SaveGrid;
        private System.Windows.Forms.MenuItem popupMenu_SelectParameters;
        C1.Win.C1FlexGrid.C1FlexGrid guageListGrid;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GuageList()
		{
			InitializeComponent();
            // The two menu handlers are attached here, after InitializeComponent has created the
            // menu items.
            this.popupMenu_SaveGrid.Click += new System.EventHandler(this.popupMenu_SaveGrid_Click);
            this.popupMenu_SelectParameters.Click += new System.EventHandler(this.popupMenu_SelectParameters_Click);
		}

        /// <summary>
        /// Sets visual style for data grid
        /// </summary>
        public FENNORIO.Common.VisualStyles VisualStyle
        {
            // Both Blue and any unlisted value map to Office2010Black. Only
            // Silver gives a different style.
            set
            {
                switch (value)
                {
                    case FENNORIO.Common.VisualStyles.Blue:
                        this.guageListGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
                        break;
                    case FENNORIO.Common.VisualStyles.Silver:
                        this.guageListGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Silver;
                        break;
                    default:
                        this.guageListGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
                        break;
                }
            }
        }

        /// <summary>
        /// Walks from the last row upward so that each RemoveItem does not shift rows still to be
        /// visited; fixed header rows are kept.
        /// </summary>
        public void Clear()
        {
            for (int row = this.guageListGrid.Rows.Count - 1; row >= this.guageListGrid.Rows.Fixed; row--)
            {
                this.guageListGrid.RemoveItem(row);
            }
        }

        public void InitializeGuageList()
        {
            _parameterDictionary.Clear();

            // Sorting by ParameterID makes the naming of duplicates repeatable: the lowest ID
            // keeps the plain name and later ones get a suffix.
            List<ECMParameter> parameterList = new List<ECMParameter>(Config.Instance.ChartableParamsCollection.Values);
            parameterList.Sort(delegate(ECMParameter param1, ECMParameter param2) { return param1.ParameterID.CompareTo(param2.ParameterID); });

            foreach (ECMParameter parameter in parameterList)
            {
                //remove '|' character from description string.
                string parameterName = Regex.Replace(parameter.Name, @"\|", string.Empty);

                if (_parameterDictionary.ContainsKey(parameterName))
                {
                    // Counter post-increments on each try: if "Speed" and "Speed (#2)" already
                    // exist, the loop tries "Speed (#2)", then "Speed (#3)", which is free and is
                    // used.
                    int counter = 2;
                    string tmpName;

                    //if second pass through test key exists, increments counter and replaces tmpName accordingly
                    while (_parameterDictionary.ContainsKey((tmpName = parameterName + " (#" + counter++ + ")")))
                        ;

                    parameterName = tmpName;
                }

                _parameterDictionary.Add(parameterName, parameter);
            }

            //update the combolist for the parameters
            List<string> keyStringList = new List<string>(_parameterDictionary.Keys);
            // Each sorted name is written with a leading pipe, so the names "A" and "B" produce
            // "|A|B".
            keyStringList.Sort();
            StringBuilder parameterNameList = new StringBuilder();

            foreach (string paramName in keyStringList)
            {
                parameterNameList.AppendFormat("|{0}", paramName);
            }

            this.guageListGrid.Cols["Data Item"].ComboList = parameterNameList.ToString();
            this.guageListGrid.Cols["Type"].Caption = "Type";
            this.guageListGrid.Cols["Data Item"].Caption = "Data Item";
            this.guageListGrid.Cols["Units"].Caption = "Units";
            this.guageListGrid.Cols["Description"].Caption = "Description";
            this.guageListGrid.Cols["Memory"].Caption = "Memory";
            this.guageListGrid.Cols["Byte Size"].Caption = "Byte Size";

            // Runs after the dictionary is rebuilt, so rows whose parameter left the chartable
            // collection are deleted.
            ClearUnmatchingParametersInGrid();
        }

        public void ClearGuageList()
        {
            // Unlike Clear, which removes the data rows, this calls the grid's own Clear method.
            this.guageListGrid.Clear();
        }

        //needed to satisfy IDataConsumer but wont be used.
        public void UpdateData(BelderiaMessage dataParameters) { }

        /// <summary>
        /// Rows whose "Parameter" cell holds no ECMParameter are skipped, for example a new row
        /// whose Data Item has not been chosen yet; the list follows the grid's row order.
        /// </summary>
        public List<ECMParameter> GetParameterList()
        {
            List<ECMParameter> parameterList = new List<ECMParameter>();

            for (int row = this.guageListGrid.Rows.Fixed; row < this.guageListGrid.Rows.Count; row++)
            {
                ECMParameter parameter = this.guageListGrid.Rows[row]["Parameter"] as ECMParameter;

                if (parameter != null)
                {
                    parameterList.Add(parameter);
                }
            }

            return parameterList;
        }

        /// <summary>
        /// Writes one Parameter element per row, holding only the numeric ID; Deserialize looks for
        /// GuageList under a Workspace root, while this method returns GuageList as the root.
        /// </summary>
        public XmlDocument Serialize()
        {
            XmlDocument retXmlDoc = new XmlDocument();

            StringBuilder sBuilder = new StringBuilder();

            sBuilder.Append("<GuageList>");
            foreach (ECMParameter parameter in GetParameterList())
            {
                sBuilder.AppendFormat("<Parameter>{0}</Parameter>", parameter.ParameterID);
            }

            sBuilder.Append("</GuageList>");

            retXmlDoc.LoadXml(sBuilder.ToString());
            return retXmlDoc;
        }

        public void Deserialize(XmlDocument xmlDoc)
        {
            // Existing rows are removed first, so loading replaces the list instead of adding to
            // it.
            this.Clear();

            XmlNode guageListNode = xmlDoc.SelectSingleNode(@"Workspace/GuageList");

            if (guageListNode != null)
            {
                foreach (XmlNode parameterNode in guageListNode.SelectNodes("Parameter"))
                {
                    ECMParameter parameter = null;

                    // Convert.ToInt64 throws on text that is not a number; IDs missing from
                    // ECMParamCollection are skipped without adding a row.
                    if (Config.Instance.ECMParamCollection.TryGetValue(Convert.ToInt64(parameterNode.InnerText), out parameter))
                    {
                        AddGuageListParameter(parameter);
                    }
                }
            }
        }

        private void ClearUnmatchingParametersInGrid()
        {
            // GetParameterList returns a separate list, so removing rows does not disturb this
            // loop.
            foreach (ECMParameter parameter in GetParameterList())
            {
                if (!Config.Instance.ChartableParamsCollection.ContainsKey(parameter.ParameterID))
                {
                    RemoveGuageListParameter(parameter.ParameterID);
                }
            }
        }

        /// <summary>
        /// Finds the display name by comparing references; it returns null when the parameter is
        /// not in the current dictionary.
        /// </summary>
        private string GetParameterKey(ECMParameter parameter)
        {
            foreach (KeyValuePair<string, ECMParameter> kVP in _parameterDictionary)
            {
                if (kVP.Value == parameter)
                {
                    return kVP.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends a row at the end and then renumbers column 0 from row 1 onward, which assumes a
        /// single header row; with three data rows, rows 1, 2 and 3 get 1, 2 and 3.
        /// </summary>
        private void AddGuageListParameter(ECMParameter parameter)
        {
            Row newRow = this.guageListGrid.Rows.Add();

            newRow["Type"] = parameter.DisplayType.ToString();
            newRow["Data Item"] = GetParameterKey(parameter);
            newRow["Units"] = parameter.Unit;
            newRow["Description"] = parameter.Description;
            newRow["Memory"] = parameter.MemoryAddress;
            newRow["Parameter"] = parameter;
            newRow["Byte Size"] = parameter.TotalByteSize;

            for (int i = 1; i < this.guageListGrid.Rows.Count; ++i)
            {
                this.guageListGrid.Cols[0][i] = i;
            }
        }

        /// <summary>
        /// Only the first row with the ID is removed, and the loop stops at once because RemoveItem
        /// shifts the indices of later rows. Column 0 is not renumbered here.
        /// </summary>
        private void RemoveGuageListParameter(long parameterID)
        {
            for (int row = this.guageListGrid.Rows.Fixed; row < this.guageListGrid.Rows.Count; row++)
            {
                ECMParameter parameter = this.guageListGrid.Rows[row]["Parameter"] as ECMParameter;

                if (parameter != null && parameter.ParameterID == parameterID)
                {
                    this.guageListGrid.RemoveItem(row);
                    break;
                }
            }
        }



        /// <summary>
        /// Reselects the current cell and then renumbers the rows that remain, so numbers stay
        /// continuous after a delete.
        /// </summary>
        private void guageListGrid_AfterDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            this.guageListGrid.Select(this.guageListGrid.Row, this.guageListGrid.Col);

            for (int i = 1; i < this.guageListGrid.Rows.Count; ++i)
            {
                this.guageListGrid.Cols[0][i] = i;
            }
        }

        private void guageListGrid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only edits to the "Data Item" column fill in the rest of the row; edits to other
            // cells change only that cell.
            if (e.Col == this.guageListGrid.Cols["Data Item"].Index)
            {
                C1.Win.C1FlexGrid.Row guageListRow = this.guageListGrid.Rows[e.Row];
                string paramName = (string)guageListRow[e.Col];

                ECMParameter parameter = null;

                // The cell text is the display name chosen from the combo list, so it is looked up
                // in the name table and the row's other cells are copied from the matching
                // parameter.
                if (_parameterDictionary.TryGetValue(paramName, out parameter))
                {
                    guageListRow["Type"] = parameter.DisplayType.ToString();
                    guageListRow["Units"] = parameter.Unit;
                    guageListRow["Parameter"] = parameter;
                    guageListRow["Memory"] = parameter.MemoryAddress;
                    guageListRow["Description"] = parameter.Description;
                    guageListRow["Byte Size"] = parameter.TotalByteSize;
                }
                else
                {
                    //if ECMParameter is not found, we will remove it from our list
                    this.guageListGrid.RemoveItem(e.Row);
                }
            }

        }

        private void guageListGrid_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The point is stored so that the Select Parameters handler can hit-test it later,
                // after the menu has closed.
                _mouseClickLocation = new Point(e.X, e.Y);
                this.popupMenu.Show(this, _mouseClickLocation);
            }
        }

        private void popupMenu_SaveGrid_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.csv)|*.csv";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the grid's contents as comma-separated text to the chosen file.
                guageListGrid.SaveGrid(saveFileDialog.FileName, FileFormatEnum.TextComma);
            }
        }


        private void popupMenu_SelectParameters_Click(object sender, EventArgs e)
        {
            // Without a chartable collection the dialog has nothing to offer, so the menu action
            // does nothing.
            if (Config.Instance.ChartableParamsCollection == null)
            {
                return;
            }

            ParameterSelectTree tree = new ParameterSelectTree(Config.Instance.ChartableParamsCollection);

            //get current list
            List<long> parameterIDList = new List<long>();

            foreach (ECMParameter parameter in GetParameterList())
            {
                parameterIDList.Add(parameter.ParameterID);
            }

            // The dialog opens with the IDs of the current rows already selected.
            tree.SelectedParameters = parameterIDList;

            //if you click on a row that already contains a parameter, then this parameter will be highlighted
            //in the paramter select tree
            C1.Win.C1FlexGrid.HitTestInfo hitInfo = this.guageListGrid.HitTest(_mouseClickLocation.X, _mouseClickLocation.Y);

            // The header row holds no ECMParameter, so the null check below also covers a click on
            // the header.
            if (hitInfo.Row >= 0 && hitInfo.Row < this.guageListGrid.Rows.Count)
            {
                ECMParameter parameter = this.guageListGrid.Rows[hitInfo.Row]["Parameter"] as ECMParameter;
                if (parameter != null)
                {
                    tree.FocusedParameter = parameter.ParameterID;
                }
            }


            if (tree.ShowDialog() == DialogResult.OK)
            {
                // Painting is turned off so that the grid does not redraw after every row is
                // removed or added.
                this.guageListGrid.Redraw = false;

                //compare new list to old list. those that are removed
                //need to be removed from the guage list.
                List<long> newSelectionList = tree.SelectedParameters;

                // Each old ID is removed from the new selection. When Remove returns false, the ID
                // was deselected and its row is deleted. The IDs left over are new and get
                // appended. For example, old {1,2} and new {2,3} delete the row for 1, keep 2 and
                // add 3.
                foreach (long parameterID in parameterIDList)
                {
                    if (newSelectionList.Remove(parameterID) == false)
                    {
                        RemoveGuageListParameter(parameterID);
                    }
                }

                foreach (long parameterID in newSelectionList)
                {
                    ECMParameter parameter = null;

                    // Only IDs found in the chartable collection are added.
                    if (Config.Instance.ChartableParamsCollection.TryGetValue(parameterID, out parameter))
                    {
                        AddGuageListParameter(parameter);
                    }
                }

                this.guageListGrid.Redraw = true;
            }
        }

        /// <summary>
        /// Renumbers column 0 after a drag, because moving a row leaves its old number in place.
        /// </summary>
        private void guageListGrid_AfterDragRow(object sender, DragRowColEventArgs e)
        {
            for (int i = 1; i < this.guageListGrid.Rows.Count; ++i)
            {
                this.guageListGrid.Cols[0][i] = i;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuageList));
            this.guageListGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.popupMenu = new System.Windows.Forms.ContextMenu();
            this.popupMenu_SaveGrid = new System.Windows.Forms.MenuItem();
            this.popupMenu_SelectParameters = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.guageListGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // guageListGrid
            // 
            this.guageListGrid.AllowAddNew = true;
            this.guageListGrid.AllowDelete = true;
            this.guageListGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Both;
            this.guageListGrid.AutoClipboard = true;
            this.guageListGrid.ColumnInfo = resources.GetString("guageListGrid.ColumnInfo");
            this.guageListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guageListGrid.ExtendLastCol = true;
            this.guageListGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.guageListGrid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.guageListGrid.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.guageListGrid.Location = new System.Drawing.Point(0, 0);
            this.guageListGrid.Name = "guageListGrid";
            this.guageListGrid.Rows.Count = 1;
            this.guageListGrid.Rows.DefaultSize = 21;
            this.guageListGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.guageListGrid.Size = new System.Drawing.Size(600, 300);
            this.guageListGrid.StyleInfo = resources.GetString("guageListGrid.StyleInfo");
            this.guageListGrid.TabIndex = 0;
            this.guageListGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Black;
            this.guageListGrid.AfterDragRow += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.guageListGrid_AfterDragRow);
            this.guageListGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.guageListGrid_AfterEdit);
            this.guageListGrid.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.guageListGrid_AfterDeleteRow);
            this.guageListGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.guageListGrid_MouseClick);
            // 
            // popupMenu
            // 
            this.popupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.popupMenu_SaveGrid,
            this.popupMenu_SelectParameters});
            // 
            // popupMenu_SaveGrid
            // 
            this.popupMenu_SaveGrid.Index = 0;
            this.popupMenu_SaveGrid.Text = "Save Grid";
            // 
            // popupMenu_SelectParameters
            // 
            this.popupMenu_SelectParameters.Index = 1;
            this.popupMenu_SelectParameters.Text = "Select Parameters";
            // 
            // GuageList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.guageListGrid);
            this.Name = "GuageList";
            this.Size = new System.Drawing.Size(600, 300);
            ((System.ComponentModel.ISupportInitialize)(this.guageListGrid)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
