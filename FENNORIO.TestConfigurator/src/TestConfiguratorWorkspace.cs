/*
 * Implements the test-configuration workspace control. The user picks parameters from a folder
 * tree into a selection grid, builds a table of test points by parameters, and fills it one row at
 * a time from two Windows Forms timers. A trigger clears the chosen row's cells and starts both
 * timers. The faster DAQ-rate timer samples live parameter values into that row's TableCell
 * objects. The acquisition timer marks the end of the window, after which averages are written to
 * the grid and the row selector moves on. The shared _tableCells list then feeds the XLS and CSV
 * exports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.C1Excel;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1SuperTooltip;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Parameters;

namespace FENNORIO.TestConfigurator
{
    public partial class TestConfiguratorWorkspace : UserControl
    {
        #region | Constructors |

        /// <summary>
        /// InitializeComponent must run first, because the handlers wired below and the timers from
        /// the designer fields rely on the controls it creates.
        /// </summary>
        public TestConfiguratorWorkspace() : base()
        {
            InitializeComponent();

            // The folder tree is built in response to this event, so the tree stays empty until
            // Config raises ParametersChanged.
            Config.Instance.ParametersChanged += new EventHandler(config_ParametersChanged);

            // Both are System.Windows.Forms timers, so their Tick handlers run on the UI thread
            // and can update grids and the row selector directly.
            _acquistionTimer.Tick += new EventHandler(_acquistionTimer_Tick);
            _DAQRateTimer.Tick += new EventHandler(_DAQRateTimer_Tick);
        }

        #endregion

        #region | Properties |

        /// <summary>
        /// Column 4 of each selection-grid row holds the ECMParameter object itself (see
        /// CreateGridRow), and it is the source of truth for both get and set.
        /// </summary>
        public List<ECMParameter> TestParameters
        {
            get
            {
                // The getter builds a new list on every read, so callers that index it in a loop
                // rebuild it each time.
                List<ECMParameter> parameters = new List<ECMParameter>();

                // Retrieve the params in the selected param grid
                for (int i = selectedFlexGrid.Rows.Fixed; i < selectedFlexGrid.Rows.Count; i++)
                {
                    // Rows whose "Parameter" cell is not an ECMParameter are skipped rather than
                    // failing.
                    ECMParameter param = selectedFlexGrid.Rows[i]["Parameter"] as ECMParameter;

                    if (param != null)
                    {
                        parameters.Add(param);
                    }
                }

                return parameters;
            }
            set
            {
                // The setter replaces the whole selection: it clears every non-fixed row, resets
                // all folder rows to black, then re-adds and re-greys.
                int nStartIndex = selectedFlexGrid.Rows.Fixed;
                int nRowCount = selectedFlexGrid.Rows.Count - nStartIndex;

                // Remove all of the observed params before adding
                if (nRowCount > 0)
                {
                    selectedFlexGrid.Rows.RemoveRange(nStartIndex, nRowCount);
                }

                //Change folder parameters color back
                for (int i = folderFlexGrid.Rows.Fixed; i < folderFlexGrid.Rows.Count; i++)
                {
                    // Colour is the only marker of "already selected" in the folder grid, so it is
                    // reset before the new set is applied.
                    folderFlexGrid.Rows[i].StyleNew.ForeColor = System.Drawing.Color.Black;
                }

                // Add the parameters to the param grid
                foreach (ECMParameter param in value)
                {
                    // Duplicates in the incoming list are dropped, because each added row is
                    // immediately visible to IsParameterSelected.
                    if (!IsParameterSelected(param))
                    {
                        selectedFlexGrid.AddItem(CreateGridRow(param));

                        // FindRow returns a row index; only values above 0 (past the header) are
                        // treated as a match in the folder grid.
                        int nRow = folderFlexGrid.FindRow(param, 1, 4, false);

                        if (nRow > 0)
                        {
                            folderFlexGrid.Rows[nRow].StyleNew.ForeColor = Color.Silver;
                        }
                    }
                }
            }
        }

        #endregion

        #region | Methods |

        // Populates Tree with folders
        private void LoadTreeViewFolders()
        {
            // BeginUpdate/EndUpdate bracket the rebuild so the tree is not repainted per node;
            // EndUpdate sits outside the try so it runs even after a caught exception.
            parameterTreeView.BeginUpdate();
            parameterTreeView.Nodes.Clear();

            try
            {
                // The root A2L/Folder element becomes the top tree node but gets no Tag, so
                // selecting it leaves the folder grid empty.
                XmlNode xmlRoot = Config.Instance.A2LXml.SelectSingleNode(@"A2L/Folder");
                TreeNode treeRoot = new TreeNode(xmlRoot.Attributes["Name"].Value);

                parameterTreeView.Nodes.Add(treeRoot);

                LoadTreeViewFoldersRecursively(xmlRoot, treeRoot);

                // Only the root and its direct children are expanded; deeper levels start
                // collapsed.
                treeRoot.EnsureVisible();
                treeRoot.Expand();

                foreach (TreeNode tn in treeRoot.Nodes)
                {
                    tn.Expand();
                }
            }
            catch (Exception exception)
            {
                Functions.ShowCommonExceptionDialog(exception, "Loading Logging Folders");
            }

            parameterTreeView.EndUpdate();
        }

        /// <summary>
        /// Returns true when this folder has at least one kept subfolder or at least one visible
        /// chartable parameter; branches that return false are never added, pruning empty folders.
        /// </summary>
        private bool LoadTreeViewFoldersRecursively(XmlNode parentFolder, TreeNode parentNode)
        {
            bool hasSubFolder = false;

            // Only folder elements with Visible='True' are considered; others and their whole
            // subtree are skipped.
            XmlNodeList xmlFolders = parentFolder.SelectNodes(@"Folder[@Visible='True']");

            // Part 1, load the folders.
            if ((xmlFolders != null) && (xmlFolders.Count > 0))
            {
                foreach (XmlNode xmlFolder in xmlFolders)
                {
                    TreeNode treeFolder = new TreeNode(xmlFolder.Attributes["Name"].Value);

                    // Save the XmlNode to the treeNode so we can use it when the parameter node is selected.
                    treeFolder.Tag = xmlFolder;

                    // The child is attached only after its own subtree has been evaluated, so a
                    // folder appears only if something beneath it qualified.
                    if (LoadTreeViewFoldersRecursively(xmlFolder, treeFolder))
                    {
                        parentNode.Nodes.Add(treeFolder);
                        hasSubFolder = true;
                    }
                }
            }

            // Part 2, check the parameters.
            if (!hasSubFolder)
            {
                // Parameters are checked only when no subfolder qualified, since either one is
                // enough to keep the folder.
                hasSubFolder = HasValidParameter(parentFolder);
            }

            return hasSubFolder;
        }

        /// <summary>
        /// Returns on the first ParmID that maps to a visible entry in ChartableParamsCollection;
        /// no ParmID children means false.
        /// </summary>
        private bool HasValidParameter(XmlNode xmlNode)
        {
            XmlNodeList paramIDNodes = xmlNode.SelectNodes("ParmID");

            if (paramIDNodes != null)
            {
                foreach (XmlNode paramIDNode in paramIDNodes)
                {
                    // Convert.ToInt64 throws on non-numeric text; that exception reaches the catch
                    // in LoadTreeViewFolders and aborts the rest of the tree build.
                    long paramID = Convert.ToInt64(paramIDNode.InnerText);
                    ECMParameter param;

                    // This filter uses ChartableParamsCollection, while the folder grid in
                    // parameterTreeView_AfterSelect is filled from ECMParamCollection.
                    if (Config.Instance.ChartableParamsCollection.TryGetValue(paramID, out param) && param.Visible)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region | Events |

        // Populates the workspacegrid with parameters from the selected folder
        private void parameterTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clear the parameter grid
            if (folderFlexGrid.Rows.Count > 1)
            {
                // Row 0 is the fixed header, so everything from row 1 on is removed before
                // refilling.
                folderFlexGrid.Rows.RemoveRange(1, folderFlexGrid.Rows.Count - 1);
            }

            try
            {
                // Retrieve the params from the StudyFile folder, and add the params to the parameter grid
                XmlNode selectedFolder = e.Node.Tag as XmlNode;

                // The Tag is the XmlNode saved during tree building; nodes without one (the root)
                // produce no rows.
                if (selectedFolder != null)
                {
                    XmlNodeList parmIDNodes = selectedFolder.SelectNodes("ParmID");

                    foreach (XmlNode parmIDNode in parmIDNodes)
                    {
                        // Each ParmID child is parsed to a long and looked up directly by that
                        // key.
                        ECMParameter param = Config.Instance.ECMParamCollection[Convert.ToInt64(parmIDNode.InnerText)];

                        if (param != null)
                        {
                            Row row = folderFlexGrid.AddItem(CreateGridRow(param));

                            // Parameters already in the selection grid are shown greyed so the two
                            // grids stay visually in step.
                            if (IsParameterSelected(param))
                            {
                                row.StyleNew.ForeColor = Color.Silver;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Functions.ShowCommonExceptionDialog(exception, "Examining Logging Parameters");
            }
        }

        /// <summary>
        /// Copies the five cells of each selected folder row (display type, name, unit,
        /// description, parameter object) into the selection grid and greys the source row; rows
        /// already selected are left alone.
        /// </summary>
        private void addItemCommand_Click(object sender, ClickEventArgs e)
        {
            folderFlexGrid.Redraw = false;
            // Redraw is turned off around the loop so a multi-row selection repaints once at the
            // end.
            foreach (Row row in folderFlexGrid.Rows.Selected)
            {
                if (!IsParameterSelected(row["Parameter"]))
                {
                    row.StyleNew.ForeColor = Color.Silver;
                    selectedFlexGrid.AddItem(new object[] { row[0], row[1], row[2], row[3], row[4] });
                }
            }

            folderFlexGrid.Redraw = true;
        }

        private void folderFlexGrid_DoubleClick(object sender, EventArgs e)
        {
            // MouseRow below 1 means the header or no row under the pointer, so double-clicks
            // there do nothing.
            if (folderFlexGrid.MouseRow >= 1)
            {
                this.addItemCommand_Click(sender, ClickEventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes every selected row from the selection grid and, when the same parameter is
        /// listed in the current folder, restores that folder row to black.
        /// </summary>
        private void removeItemCommand_Click(object sender, ClickEventArgs e)
        {
            selectedFlexGrid.Redraw = false;
            foreach (Row row in selectedFlexGrid.Rows.Selected)
            {
                //Check if selected item exist in folder
                int foldrow = folderFlexGrid.FindRow(row["Parameter"], 1, 4, false);
                //Change back item color
                if (foldrow >= 1)
                {
                    // The folder grid only holds the current folder's parameters, so a removed
                    // parameter from another folder has no row to recolour.
                    folderFlexGrid.Rows[foldrow].StyleNew.ForeColor = Color.Black;
                }

                selectedFlexGrid.Rows.Remove(row);
            }
            selectedFlexGrid.Redraw = true;
        }

        private void selectedFlexGrid_DoubleClick(object sender, EventArgs e)
        {
            if (selectedFlexGrid.MouseRow >= 1)
            {
                this.removeItemCommand_Click(sender, ClickEventArgs.Empty);
            }
        }

        /// <summary>
        /// Column order here must match the five columns copied in addItemCommand_Click and the
        /// column 4 lookups in FindRow.
        /// </summary>
        private object[] CreateGridRow(ECMParameter parameter)
        {
            return new object[] { parameter.DisplayType, parameter.Name, parameter.Unit, parameter.Description, parameter };
        }

        private void config_ParametersChanged(object sender, EventArgs e)
        {
            LoadTreeViewFolders();
        }

        #endregion

        #region | Production Table Functions |

        /// <summary>
        /// Starts acquisition for the row in selectedRowNumericUpDown; the selector stays disabled
        /// until _acquistionTimer fires, so the row cannot change mid-window.
        /// </summary>
        private void triggerButton_Click(object sender, EventArgs e)
        {
            //Disable more clicks
            selectedRowNumericUpDown.Enabled = false;

            //Get this data point and if it has data, clear it 
            List<TableCell> tablecells = _tableCells.FindAll(cell => cell.RowNumber == selectedRowNumericUpDown.Value);

            // Re-triggering a row discards its earlier samples, so each row holds one acquisition
            // window.
            foreach (TableCell cell in tablecells)
            {
                cell.ClearDataValues();
            }

            // Stopping before Start resets both countdowns, so the window is measured from this
            // click.
            if (_acquistionTimer.Enabled == true) _acquistionTimer.Stop();
            if (_DAQRateTimer.Enabled == true) _DAQRateTimer.Stop();

            _acquistionTimer.Start();
            _DAQRateTimer.Start();

            // startTime is the zero point for the elapsed milliseconds stored with each sample in
            // _DAQRateTimer_Tick.
            startTime = DateTime.Now;
        }

        /// <summary>
        /// Rebuilds the data table: rows 1..N for N test points, one column per selected parameter,
        /// and a fresh TableCell for every data cell. Previous samples are lost.
        /// </summary>
        private void createTableButton_Click(object sender, EventArgs e)
        {
            //Create the number of rows (test points)
            dataTableFlexGrid.Rows.RemoveRange(1, dataTableFlexGrid.Rows.Count - 1);

            // With 3 test points this adds rows 1, 2, 3 and writes 1, 2, 3 into column 0 as the
            // test-point labels.
            for (int i = 0; i < testPointsNumericUpDown.Value; i++)
            {
                dataTableFlexGrid.Rows.Add();
                dataTableFlexGrid[i + 1, 0] = i + 1;
            }

            //maximum value of row selected is changed to number of testpoints
            selectedRowNumericUpDown.Maximum = testPointsNumericUpDown.Value;

            //Create the number of columns (parameters)
            dataTableFlexGrid.Cols.RemoveRange(1, dataTableFlexGrid.Cols.Count - 1);

            // Column i+1 is named with the parameter ID so later code can map a column back to its
            // ECMParameter.
            for (int i = 0; i < TestParameters.Count; i++)
            {
                dataTableFlexGrid.Cols.Add();
                dataTableFlexGrid[0, i + 1] = TestParameters[i].Name;
                // The column name is the link used below to attach a parameter to every TableCell
                // in that column.
                dataTableFlexGrid.Cols[i + 1].Name = TestParameters[i].ParameterID.ToString();
            }

            //Clear and add only the correct cells to the list
            _tableCells.Clear();
            //assign the parameters
            for (int i = 1; i < dataTableFlexGrid.Rows.Count; i++)
            {
                for (int j = 1; j < dataTableFlexGrid.Cols.Count; j++)
                {
                    // Cells use grid coordinates (1-based row and column), which the exports and
                    // comment placement rely on.
                    TableCell c = new TableCell();
                    c.RowNumber = i;
                    c.ColNumber = j;

                    long id = -1;
                    ECMParameter parameter;

                    // The ID comes from the column name set above; the cell keeps a null Parameter
                    // if the lookup finds nothing.
                    long.TryParse(dataTableFlexGrid.Cols[j].Name, out id);

                    if(id != -1)
                    {
                        Config.Instance.ECMParamCollection.TryGetValue(id, out parameter);

                        if(parameter != null)
                        {
                            c.Parameter = parameter;
                        }
                    }

                    _tableCells.Add(c);
                }
            }

            // Timer intervals are read from the combo boxes only here, so changing them later
            // takes effect only on the next Create Table.
            ChangeTimerSettings();

            //zero everything
            foreach (TableCell c in _tableCells)
            {
                this.dataTableFlexGrid[c.RowNumber, c.ColNumber] = c.AverageDataValues();
            }
        }

        /// <summary>
        /// Fires once per acquisition window (test point time × 1000 ms); stopping itself makes it
        /// one-shot, and its disabled state is the signal _DAQRateTimer_Tick watches for.
        /// </summary>
        void _acquistionTimer_Tick(object sender, EventArgs e)
        {
            _acquistionTimer.Stop();

            //Enable clicks again
            selectedRowNumericUpDown.Enabled = true;
        }

        /// <summary>
        /// Runs every DAQ interval: samples live values into the selected row's cells, and on the
        /// first tick after the window ends, writes averages and advances the row.
        /// </summary>
        void _DAQRateTimer_Tick(object sender, EventArgs e)
        {
            //Add a data point for the selected cells
            foreach (TableCell c in _tableCells)
            {
                // The row is read on every tick; cells without a parameter get no samples.
                if (c.RowNumber == selectedRowNumericUpDown.Value && c.Parameter != null)
                {
                    ECMParameter p;

                    Config.Instance.ECMParamCollection.TryGetValue(c.Parameter.ParameterID, out p);

                    if (p != null)
                    {
                        // Each sample stores the parameter's current value and the elapsed
                        // milliseconds since the trigger; at 50 ms over 5 s this yields roughly
                        // 100 samples per cell.
                        c.AddDataValue((double)p.Value, DateTime.Now.Subtract(startTime).TotalMilliseconds);
                    }
                }
            }

            //After the acquistion time, stop the timer and calculate the final average
            if (_acquistionTimer.Enabled == false)
            {
                // Sampling for the tick on which the window is found closed still happens above,
                // so the last sample can fall slightly after the window.
                _DAQRateTimer.Stop();

                if (_DAQRateTimer.Enabled == false && _acquistionTimer.Enabled == false)
                {
                    foreach (TableCell c in _tableCells)
                    {
                        // All cells are rewritten, not only the selected row, each rounded to 4
                        // decimal places.
                        this.dataTableFlexGrid[c.RowNumber, c.ColNumber] = Math.Round(c.AverageDataValues(), 4);
                    }
                }

                //Increment the data point selection
                if (this.selectedRowNumericUpDown.Value != this.testPointsNumericUpDown.Value)
                {
                    // The row advances by one, so the next trigger measures the next test point;
                    // at the last test point it stays put.
                    selectedRowNumericUpDown.Value++;
                }
            }
        }

        #endregion

        #region | XLS and CSV Methods |

        /// <summary>
        /// For example dir\run.csv becomes dir\run, letting SaveAsCSV append a "_raw.csv" suffix in
        /// the same folder.
        /// </summary>
        private static string GetFullPathWithoutExtension(string path)
        {
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
        }

        /// <summary>
        /// Writes the four metadata lines (test name, operator, acquisition time, DAQ rate) into
        /// rows 0–3, columns 0–2.
        /// </summary>
        private void CreateXLSHeader(XLSheet sheet, int parameterCount)
        {
            //Write Header
            sheet[0, 0].Value = "Testname: ";
            sheet[0, 1].Value = testNameTextBox.Text;

            sheet[1, 0].Value = "Operator: ";
            sheet[1, 1].Value = operatorTextBox.Text;

            sheet[2, 0].Value = "Test Point Acquistion Time: ";
            sheet[2, 1].Value = testPointTimeComboBox.Text;
            sheet[2, 2].Value = "seconds";

            sheet[3, 0].Value = "DAQ Rate: ";
            sheet[3, 1].Value = DAQRateComboBox.Text;
            sheet[3, 2].Value = "milliseconds";
        }

        /// <summary>
        /// Copies the whole data grid, header row included, into the sheet with a five-row offset:
        /// grid row i goes to sheet row i+5.
        /// </summary>
        private void CreateXLSTable(XLSheet sheet)
        {
            //Create table borders
            XLStyle tableBorder = new XLStyle(c1XLBook);
            tableBorder.BorderBottom = XLLineStyleEnum.Thin;
            tableBorder.BorderTop = XLLineStyleEnum.Thin;
            tableBorder.BorderRight = XLLineStyleEnum.Thin;
            tableBorder.BorderLeft = XLLineStyleEnum.Thin;

            //Fill in the table
            for (int i = 0; i < this.dataTableFlexGrid.Rows.Count; i++)
            {
                for (int j = 0; j < this.dataTableFlexGrid.Cols.Count; j++)
                {
                    if (dataTableFlexGrid[i, j] != null)
                    {
                        // Row 0 of the grid holds parameter names, so sheet row 5 becomes the
                        // column header line.
                        sheet[i + 5, j].Value = dataTableFlexGrid[i, j];
                    }
                    else
                    {
                        // Empty grid cells are written as the text "0".
                        sheet[i + 5, j].Value = "0";
                    }

                    sheet[i + 5, j].Style = tableBorder;
                }
            }

            //add in the test point
            sheet[5, 0].Value = "Test Point";
            // Sheet cell [5,0] corresponds to the grid's empty top-left corner and is relabelled
            // as the row-header caption.
            sheet[5, 0].Style = tableBorder;
        }

        /// <summary>
        /// Lays out every sample: row 6 is the header (Test Point, Time, one column per parameter),
        /// and data starts at row 7, with test points stacked one block after another.
        /// </summary>
        private void CreateXLSRawDataSheet(XLSheet sheet)
        {
            XLStyle tableBorder = new XLStyle(c1XLBook);
            tableBorder.BorderBottom = XLLineStyleEnum.Thin;
            tableBorder.BorderTop = XLLineStyleEnum.Thin;
            tableBorder.BorderRight = XLLineStyleEnum.Thin;
            tableBorder.BorderLeft = XLLineStyleEnum.Thin;

            //Starting point
            int sheetRow = 7;

            //Rows
            sheet[6, 0].Value = "Test Point";
            // Parameter columns in this sheet are shifted right by one (grid column i goes to
            // sheet column i+1) to make room for the time column.
            sheet[6, 0].Style = tableBorder;

            sheet[6, 1].Value = "Time (s)";
            sheet[6, 1].Style = tableBorder;

            //Create the table headers and use the existing table for its params
            for (int i = 1; i < this.dataTableFlexGrid.Cols.Count; i++)
            {
                sheet[6, i + 1].Value = dataTableFlexGrid[0, i];
                sheet[6, i + 1].Style = tableBorder;
            }

            // count carries the sample count of the last cell found in a row, which sets how far
            // the next test point's block starts below.
            int count = 0;

            for (int i = 1; i < this.dataTableFlexGrid.Rows.Count; i++)
            {
                for (int j = 1; j < this.dataTableFlexGrid.Cols.Count; j++)
                {
                    // Obtain the cell we want for the data points
                    TableCell cell = _tableCells.Find(c => c.ColNumber == j && c.RowNumber == i);

                    // Columns 1 and up always have a TableCell after Create Table, so a null here
                    // means the table was not built.
                    if (cell != null)
                    {
                        List<double> datavalues = cell.DataValues;
                        List<double> time = cell.Time;

                        //save for later
                        count = time.Count;

                        //add the test point and time (only for the first parameter)
                        if (j == 1)
                        {
                            // Labels and times are taken from the first parameter's cell only, so
                            // all columns in a block share that cell's time axis.
                            for (int k = 0; k < time.Count; k++)
                            {
                                sheet[sheetRow + k, 0].Value = "Test Point " + i;
                                sheet[sheetRow + k, 0].Style = tableBorder;

                                // Times are stored in milliseconds; dividing by 1000 gives the
                                // seconds promised by the header.
                                sheet[sheetRow + k, 1].Value = (time[k] / 1000);
                                sheet[sheetRow + k, 1].Style = tableBorder;
                            }
                        }

                        //add in the parameter data
                        for (int k = 0; k < datavalues.Count; k++)
                        {
                            sheet[sheetRow + k, j + 1].Value = datavalues[k];
                            sheet[sheetRow + k, j + 1].Style = tableBorder;
                        }
                    }
                }

                // With 100 samples per cell, test point 1 fills rows 7–106 and test point 2 starts
                // at row 107.
                sheetRow = sheetRow + count;
            }
        }

        /// <summary>
        /// Attaches a sheet comment with each cell's raw samples, one per line, at the cell's
        /// position in the "Table" sheet, then sizes every comment box.
        /// </summary>
        private void CreateCommentsForXLS(C1XLBook book, string sheetName)
        {
            //1. Create Comments in XLS.
            //Fill in with the raw data
            //find how big each raw data set gets
            int max = 1;
            // max is overwritten per cell, so after the loop it holds the sample count of the last
            // cell in _tableCells.
            foreach (TableCell c in _tableCells)
            {
                string rawdata = "";
                List<double> datavalues = c.DataValues;

                //add a new line to the comment for each data point
                max = datavalues.Count;

                for (int i = 0; i < datavalues.Count; i++)
                {
                    rawdata = rawdata + datavalues[i] + '\n';
                }

                //if there are data points for this cell
                //add a comment with the cell num and the data points
                if (datavalues.Count > 0 && rawdata != "")
                {
                    // RowNumber + 5 matches the five-row offset used by CreateXLSTable, so the
                    // comment sits on that cell's average.
                    book.Sheets[sheetName].Comments.Add((c.RowNumber + 5), c.ColNumber, operatorTextBox.Text, rawdata);
                }
            }

            //2. Adjust the text boxes size (Because C#, and c1 have the textbox rendering different sizes.
            //They overlap if you set the textbox size as you want the textbox
            //overlap them back into original size.             
            for (int i = 0; i < book.Sheets[sheetName].Comments.Count; i++)
            {
                // Each box is placed from the comment's row and column times the sheet's default
                // row height and column width.
                int nColumn = book.Sheets[sheetName].Comments[i].ColumnIndex;// columnnumber
                int nRow = book.Sheets[sheetName].Comments[i].RowIndex;//rownumber
                double nDefaultRow = (double)book.Sheets[sheetName].DefaultRowHeight;
                double nDefaultColumn = (double)book.Sheets[sheetName].DefaultColumnWidth;

                // The box is 1900 wide and 275 × max high, so 10 samples give a height of 2750.
                book.Sheets[sheetName].Comments[i].TextBox.Rectangle = new Rectangle((int)(nColumn * nDefaultColumn), (int)(nRow * nDefaultRow), 1900, 275 * max);
            }
        }

        /// <summary>
        /// Each CSV metadata line ends with a comma so the header lines share the one-column shape.
        /// </summary>
        private void CreateCSVHeader(TextWriter textWriter)
        {
            textWriter.WriteLine("Testname: " + testNameTextBox.Text + ",");
            textWriter.WriteLine("Operator: " + operatorTextBox.Text + ",");
            textWriter.WriteLine("Test Point Acquistion Time: " + testPointTimeComboBox.Text + " seconds,");
            textWriter.WriteLine("DAQ Rate: " + DAQRateComboBox.Text + " milliseconds," );
        }

        /// <summary>
        /// Returns false if building or saving throws; either way the book is disposed and
        /// replaced, so each save starts from an empty workbook.
        /// </summary>
        public bool SaveAsXLS(string filename)
        {
            bool result = true;

            try
            {
                //1. Prepare the c1 book for futher manipulation
                int count = c1XLBook.Sheets.Count;
                // Always removing index 0, count times, empties the book no matter how many sheets
                // it held.
                for(int i = 0; i < count; i++)
                {
                    c1XLBook.Sheets.RemoveAt(0);
                }

                // Both sheets are added before filling, and later lookups use these same names.
                c1XLBook.Sheets.Add("Table");
                c1XLBook.Sheets.Add("Raw Data");

                //work on the sheet
                XLSheet sheet = c1XLBook.Sheets["Table"];
                //Set the sheet name.
                sheet.Name = "Table";
                // Both sheets get the same four-line header before their tables.
                CreateXLSHeader(sheet, this.selectedFlexGrid.Rows.Count);
                CreateXLSTable(sheet);

                //Add in the raw data
                XLSheet newSheet = c1XLBook.Sheets["Raw Data"];
                //Set the sheet name.
                newSheet.Name = "Raw Data";
                CreateXLSHeader(newSheet, this.selectedFlexGrid.Rows.Count);
                CreateXLSRawDataSheet(newSheet);

                //2. Add comments to the XLS file.  
                CreateCommentsForXLS(c1XLBook, "Table");

                //3. Save th XLS book.
                c1XLBook.Save(filename);
            }
            catch (Exception)
            {
                // The exception is swallowed; the caller only sees false.
                result = false;
            }

            // The new book repeats the designer's NoLimits setting so later saves behave like the
            // first.
            c1XLBook.Dispose();
            c1XLBook = new C1XLBook();
            c1XLBook.CompatibilityMode = CompatibilityMode.NoLimits;

            return result;
        }

        /// <summary>
        /// Writes the averaged table to filename and every sample to a companion "_raw.csv".
        /// Exceptions are not caught; they leave after the finally block closes the writers, so a
        /// normal return is always true.
        /// </summary>
        public bool SaveAsCSV(string filename)
        {                        
            TextWriter columnwriter = null;
            TextWriter rawwriter = null;
            bool result = false;

            try
            {
                //1. Create new files to store the table and the rawdata
                columnwriter = new StreamWriter(filename, false);                
                // The raw file is overwritten if it exists, as is the main file (append is false).
                rawwriter = new StreamWriter(GetFullPathWithoutExtension(filename) + "_raw.csv", false);

                //2. Fill in the header files of both file
                CreateCSVHeader(columnwriter);
                CreateCSVHeader(rawwriter);

                //3. Fill in the table values
                for (int i = 0; i < this.dataTableFlexGrid.Rows.Count; i++)
                {
                    // Values are written with Write, so each row continues on the line opened here
                    // and the next row's leading "," lands at its end; a 2-column grid gives lines
                    // such as "a,b,," and the last row has no newline.
                    columnwriter.WriteLine(",");
                    for (int j = 0; j < this.dataTableFlexGrid.Cols.Count; j++)
                    {
                        if (dataTableFlexGrid[i, j] != null)
                        {
                            // Cell values use ToString, so averages appear with the current
                            // culture's number format.
                            columnwriter.Write(dataTableFlexGrid[i, j].ToString() + ",");
                        }
                        else
                        {
                            // Empty grid cells become 0, as in the XLS table.
                            columnwriter.Write("0,");
                        }                        
                    }
                }

                //4. Fill in the raw data into the table
                for (int i = 1; i < this.dataTableFlexGrid.Rows.Count; i++)
                {
                    // Each test point gets its own heading line, followed by one line per
                    // parameter cell.
                    rawwriter.WriteLine("Test Point "+ i + ",");
                    // Column 0 holds labels and has no TableCell, so j = 0 never finds a match.
                    for (int j = 0; j < this.dataTableFlexGrid.Cols.Count; j++)
                    {
                        // Obtain the cell we want for the data points
                        TableCell cell = _tableCells.Find(c => c.ColNumber == j && c.RowNumber == i);

                        if (cell != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            //add the parameter name first
                            sb.Append(cell.Parameter.Name + ",");

                            foreach (double datavalue in cell.DataValues)
                            {
                                sb.Append(datavalue + ",");
                            }

                            // Each line is the parameter name, its samples in order, then one
                            // extra trailing comma.
                            rawwriter.WriteLine(sb.ToString() + ",");
                        }
                    }
                }
 
                // Reached only when every write succeeded.
                result = true;
            }
            finally
            {
                // Each writer is flushed and closed only if it was created, so a failure opening
                // the raw file still closes the main one.
                if(columnwriter != null)
                {
                    columnwriter.Flush();
                    columnwriter.Close();
                }

                if (rawwriter != null)
                {
                    rawwriter.Flush();
                    rawwriter.Close();
                }
            }
                        
            return result;            
        }

        #endregion

        #region | Timer Functions |

        /// <summary>
        /// Applies the combo-box texts to the timers: "50" sets a 50 ms DAQ interval and "5" sets a
        /// 5000 ms acquisition window; text that does not parse to a positive number leaves that
        /// interval unchanged.
        /// </summary>
        public void ChangeTimerSettings()
        {
            //change daq rate
            int rate = -1;
            Int32.TryParse(DAQRateComboBox.Text, out rate);

            if (rate > 0)
            {
                // Only positive values are applied, since a timer interval must be above zero.
                _DAQRateTimer.Interval = rate;
            }

            //change testpointtime
            int time = -1;
            Int32.TryParse(testPointTimeComboBox.Text, out time);

            if (time > 0)
            {
                _acquistionTimer.Interval = time * 1000;
            }
        }

        /// <summary>
        /// A parameter counts as selected when it appears in column 4 of the selection grid below
        /// the header row.
        /// </summary>
        private bool IsParameterSelected(object parameter)
        {
            // The search starts at row 1, and any match must be a data row, so only results above
            // 0 mean found.
            int row = selectedFlexGrid.FindRow(parameter, 1, 4, false);
            return (row > 0);
        }
        #endregion
    }
}
