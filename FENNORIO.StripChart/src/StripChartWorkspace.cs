using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using FENNORIO.Parameters;
using C1.Win.C1Chart;
using System.ComponentModel;
using FENNORIO.Configuration;
using FENNORIO.PropertySheets;
using System.Windows.Forms;
using FENNORIO.Interfaces;
using FENNORIO.Common;


namespace FENNORIO.StripChart
{
    /// <summary>
    /// The StripChartWorkspace class is a User Control which can hold up to four StripChartComponents
    /// in a single window. It serves as a wrapper container for the Striptchart Components.
    /// </summary>
    public class StripChartWorkspace: System.Windows.Forms.UserControl, IDataConsumer
    {
        //variables for holding the current selected Strip Chart and its parameters.
        private int _selectedStripChart;
        //private Strip Chart pointer to the Strip charts
        private StripChartComponent _currentStripChart;
        //private Lists for the parameters in use
        private List<ECMParameter> _currentECMParametersInUse;
        private List<ECMParameter> _allECMParametersInUse;
        //variable for setting max allowable number of strip charts in the collection
        private int _max = -1;
        //maintains attribute a strip chart has regarding parameter list.
        private List<StripChartandParameters> stripChartandParametersList = new List<StripChartandParameters>();
        //menu items for editting, removing and adding strip charts
        private MenuItem addStripChartMenuItem = new MenuItem("Add Strip Chart");
        private MenuItem removeStripChartMenuItem = new MenuItem("Remove Strip Chart.");
        private MenuItem editStripChartMenuItem = new MenuItem("Edit Strip  Chart.");
        //variable for knowing if the current window is the independent window or the mini window.
        private bool miniWindow;



        /// <summary>
        /// Constructor for the Strip Chart Window
        /// </summary>
        /// <param name="mini">True for the mini window, false for the independent window.</param>
        public StripChartWorkspace(bool mini)
        {
            InitializeComponent();
            //setting up the menu items.
            addStripChartMenuItem.Click += new EventHandler(addStripChart_Click);
            removeStripChartMenuItem.Click += new EventHandler(removeStripChartMenuItem_Click);
            editStripChartMenuItem.Click += new EventHandler(editStripChartMenuItem_Click);
            // Edit and remove stay disabled until a chart has been added.
            removeStripChartMenuItem.Enabled = false;
            editStripChartMenuItem.Enabled = false;
            miniWindow = mini;
        }

        /// <summary>
        /// handles adding a strip chart to the controller. The method adds a new Strip chart, opens the Parameter Selection Window,
        /// ands updates all of the strip charts.
        /// </summary>
        public void addStripchart()
        {
            // The order of the checks matters. A full workspace of four never opens the dialog,
            // and ParameterWindow fills _currentECMParametersInUse before its Count is read.
            // Pressing OK with nothing selected adds no chart.
            if (stripChartandParametersList.Count < 4 && ParameterWindow(false) && _currentECMParametersInUse.Count > 0) 
            {
                //First we create the data series using an ecm parameter list.
                //Second we create a new Striptchart.
                _currentStripChart = new StripChartComponent(_currentECMParametersInUse, TimerInterval);
                // Charts pass their mouse clicks up through this event, so a right click on a
                // chart opens the same menu as one on the empty sizer.
                _currentStripChart.ChartClicked += new MouseEventHandler(stripChartSizer_MouseClick);
                //add this new strip chart and its list of parameters to the list of striptchart with paramters.
                StripChartandParameters correspondingParams = new StripChartandParameters();
                // A separate copy is stored for the same reason: the next add or edit clears and
                // refills _currentECMParametersInUse, and that must not change this chart's
                // recorded parameters.
                correspondingParams.ParamList = new List<ECMParameter>();
                foreach(ECMParameter param in _currentECMParametersInUse)
                {
                    correspondingParams.ParamList.Add(param);
                }
                correspondingParams.StripChart = _currentStripChart;
                //add the objects set up to the handy list.
                stripChartandParametersList.Add(correspondingParams);
                //add event handler so that when a marker is changed, the adding / removing function is called
                _currentStripChart.MarkersChanged += new MarkerEventHandler(StripChart_MarkersChanged);
                //then we just call UpdateStripCharts to finish off.
                UpdateStripCharts();
                // _max starts at -1, so after the first add it is 0, the index of the last chart.
                _max++;
                restartStripChartTimer();
            }
        }

        /// <summary>
        /// Event handler for the strip chart in a workspace to notified that a marker object has changed.
        /// </summary>
        private void StripChart_MarkersChanged(object sender, MarkerEventArgs e)
        {
            // The sending chart is not left out: every chart, the current one included, gets the
            // same marker update, which keeps markers shared across all charts.
            _currentStripChart.Markers = e.Markers;
            foreach (StripChartandParameters stripChart in stripChartandParametersList)
            {
                stripChart._stripChart.UpdateMarkers(e);
            }
        }

        /// <summary>
        /// Method handles removing a strip chart from the collection.
        /// </summary>
        public void removeStripChart()
        {
            //if it's the mini window or doesn't mind losing all the strip charts because there's only one, then it eliminates the 
            //stripchart list and strip chart clears the controls list and updates the strip charts.
            if (miniWindow)
            {
                // The mini window drops every chart at once. With the list empty,
                // UpdateStripCharts disposes every chart, stopping its timer, and resets the
                // layout.
                stripChartandParametersList.Clear();
                UpdateStripCharts();
            }
                //gets rid of the strip chart identified by its selectedStripChart number.
            else if (_currentStripChart != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
            {
                // List index and sizer Controls index match because ArrangeAllStripCharts adds the
                // charts in list order, so the same _selectedStripChart removes both.
                stripChartandParametersList.RemoveAt(_selectedStripChart);
                if (stripChartSizer.Controls.Count != 0)
                {
                    // Disposing detaches the chart and stops its timer.
                    stripChartSizer.Controls[_selectedStripChart].Dispose();
                }
                else
                {
                    stripChartSizer.Controls.Clear();
                }
                // Selection moves to the last remaining chart. For example, removing one of three
                // leaves two controls, so _max and the selection become 1; with none left both
                // become -1 and the SelectedStripChart setter changes nothing else.
                _max =(stripChartSizer.Controls.Count - 1);
                SelectedStripChart = _max;
                //updates the stripcharts
                UpdateStripCharts();              
            }
        }

        /// <summary>
        /// This method handles editing the parameters of a strip chart. It calls the ParameterWindow function and then
        /// calls editDataSeries with the new list of parameters from the Parameter Window. 
        /// 
        /// </summary>
        public void editStripChart()
        {
            //if it's the mini window and there's atleast one strip chart open then it will work to edit the parameters in the
            //mini window.
            if (miniWindow && stripChartandParametersList.Count > 0)
            {
                // The mini window edits only the first chart, whatever is selected.
                _currentStripChart = stripChartandParametersList[0].StripChart;
                if (ParameterWindow(true))
                {
                    if (_currentECMParametersInUse.Count > 0)
                    {
                        _currentStripChart.editDataSeries(_currentECMParametersInUse);
                        // StripChartandParameters is a struct, so the list indexer returns a copy.
                        // Editing that copy would change nothing, so the whole element is replaced
                        // with a new pair.
                        if (_selectedStripChart != -1 && _selectedStripChart < stripChartandParametersList.Count)
                        {
                            StripChartandParameters correspondingParams = new StripChartandParameters();
                            correspondingParams.ParamList = new List<ECMParameter>();
                            foreach (ECMParameter param in _currentECMParametersInUse)
                            {
                                correspondingParams.ParamList.Add(param);
                            }
                            correspondingParams.StripChart = _currentStripChart;
                            stripChartandParametersList[_selectedStripChart] = correspondingParams;
                        }
                    }
                    else
                    {
                        // OK with an empty selection is treated as removing the chart.
                        removeStripChart();
                    }
                }
            }
                //otherwise as long as atleast one strip chart is open in the list and there's a strip chart selected, then it 
                //will call the edit.
            else if (_currentStripChart != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
            {
                
                    if (ParameterWindow(true))
                    {
                        if (_currentECMParametersInUse.Count > 0)
                        {
                            _currentStripChart.editDataSeries(_currentECMParametersInUse);
                            if (_selectedStripChart != -1 && _selectedStripChart < stripChartandParametersList.Count)
                            {
                                StripChartandParameters correspondingParams = new StripChartandParameters();
                                correspondingParams.ParamList = new List<ECMParameter>();
                                foreach (ECMParameter param in _currentECMParametersInUse)
                                {
                                    correspondingParams.ParamList.Add(param);
                                }
                                correspondingParams.StripChart = _currentStripChart;
                                stripChartandParametersList[_selectedStripChart] = correspondingParams;
                            }
                        }
                        else
                        {
                            removeStripChart();
                        }
                    }
            }
        }


        /// <summary>
        /// This function calls restart timer on all of the strip charts.
        /// </summary>
        public void restartStripChartTimer()
        {
            if (stripChartandParametersList != null && stripChartandParametersList.Count != 0)
            {
                foreach (StripChartandParameters stripChart in stripChartandParametersList)
                {
                    stripChart.StripChart.restartTimer();
                }
            }
        }

        /// <summary>
        /// this function stops or starts the timer on all of the strip charts.
        /// </summary>
        /// <param name="start">True is to stop the timer, false is to start it.</param>
        public void stopStartStripChartTimer(bool start)
        {
            if (stripChartandParametersList != null && stripChartandParametersList.Count != 0)
            {
                foreach (StripChartandParameters stripChart in stripChartandParametersList)
                {
                    stripChart.StripChart.startStopTimer(start);
                }
            }
        }

        /// <summary>
        /// Property controller for the timer interval of the strip charts.
        /// </summary>
        public double TimerInterval
        {
            //gets the currently selected strip chart's TimerInterval and returns it divided by 1000.
            get
            {
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
                {
                    return ((stripChartandParametersList[_selectedStripChart].StripChart.TimerInterval / 1000.0));
                }
                else
                {
                    return 0.1;
                }
            }
            //on a set, sets all strip charts' TimerInterval to the given value.
            set
            {
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0)
                {
                    foreach (StripChartandParameters stripChart in stripChartandParametersList)
                    {
                        stripChart.StripChart.TimerInterval = value;
                    }
                }
            }
        }

        /// <summary>
        /// Method handles calling the parameter window for adding or editing a strip chart.
        /// </summary>
        /// <param name="edit">True for the edit function, and false for the add function.</param>
        /// <returns>True if the selectparameters function is a success, False if it fails.</returns>
        private bool ParameterWindow(bool edit)
        {
            // No chartable parameters means no dialog opens and the caller sees a failure.
            if (Config.Instance.ChartableParamsCollection == null)
            {
                return false;
            }
            ParameterSelectTree tree = new ParameterSelectTree(Config.Instance.ChartableParamsCollection);
            bool selectParameters = false;
            //it's an edit, so the tree should be modified to show the items the strip chart is already graphing.
            //We don't give the tree the actual objects, we load a copy of the ids.
            if (edit && _currentECMParametersInUse != null)
            {
                // The tree gets only IDs, so it never holds the ECMParameter objects the charts
                // use.
                List<long> selectedParams = new List<long>();
                foreach (ECMParameter param in _currentECMParametersInUse)
                {
                    selectedParams.Add(param.ParameterID);
                }
                tree.SelectedParameters = selectedParams;
            }
            //once we have the id's back from the tree, we convert them into a list of ecmparameters.
            if (tree.ShowDialog() == DialogResult.OK)
            {
                selectParameters = true;
                List<long> listParams = tree.SelectedParameters;
                // Cancel leaves the list untouched and returns false. On OK, any ID that is not
                // found in ChartableParamsCollection is dropped without notice.
                if (_currentECMParametersInUse != null)
                    _currentECMParametersInUse.Clear();
                else
                    _currentECMParametersInUse = new List<ECMParameter>();
                foreach (long id in listParams)
                {
                    ECMParameter param = null;
                    if (Config.Instance.ChartableParamsCollection.TryGetValue(id, out param))
                        _currentECMParametersInUse.Add(param);
                }
            }
            return selectParameters;
        }



        /// <summary>
        /// This function handles adding redrawing the strip charts' ui space when something changes like the size of the window
        /// or a change of strip charts info.
        /// </summary>
        public void UpdateStripCharts()
        {
            //we create a list but this list only holds the striptchart objects.
            List<StripChartComponent> stripCharts = new List<StripChartComponent>();
            foreach (StripChartandParameters stripChart in stripChartandParametersList)
            {
                stripCharts.Add(stripChart.StripChart);
            }
            //we go through this list until all the controls are "freed" if they are already in the list then they are simply 
            //removed and readded back in the next for loop.
            while (stripChartSizer.Controls.Count > 0)
            {
                //check if in the current list... if it is then remove it so it can be added again later
                if (stripCharts.Contains(stripChartSizer.Controls[0] as StripChartComponent))
                {
                    stripChartSizer.Controls.RemoveAt(0);
                }
                else //otherwise it is no longer in use, so it is disposed
                {
                    (stripChartSizer.Controls[0] as StripChartComponent).Dispose();
                }
            }
            //set up the sizer layout with number of strip charts to be modified.
            UpdateStripChartSizerLayout(stripChartandParametersList.Count);
            if (stripCharts.Count > 0)
            {
                //arranges the strip charts in the layout and adds them to the controls list again as they've been cleared out earlier.
                ArrangeAllStripCharts(stripCharts);
            }
            //lastly we make sure the current highlighted strip chart is set properly with updatehighlight.
            updateHighlight();
        }

        /// <summary>
        /// A function for updating the highlight color of whichever strip chart is selected
        /// </summary>
        private void updateHighlight()
        {
            //simply loops through the strip charts.
            for (int i = 0; i < stripChartandParametersList.Count; i++)
            {
                if (i == _selectedStripChart)
                {
                    StripChartandParameters tmp = stripChartandParametersList[_selectedStripChart];
                    tmp.StripChart.BackColor = Color.LightGoldenrodYellow;
                }
                else
                {
                    stripChartandParametersList[i].StripChart.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// This method updates the strip chart sizer's layout.
        /// </summary>
        /// <param name="count">The number of strip chart panels there are</param>
        private void UpdateStripChartSizerLayout(int count)
        {
            // Layout by count: 0 or 1 gives 1x1, 2 gives two rows in one column, and 3 or 4 gives
            // 2x2.
            int rowCount = 1;
            int colCount = 1;
            int[] rowSizes = null;
            //depending on the amount of strip charts, the window will change modes, from a 1x1 to the 2x2 layout.
            switch (count)
            {
                case 2:
                case 3:
                case 4:
                    rowCount = 2;
                    break;
            }

            switch (count)
            {
                case 2:
                    colCount = 1;
                    break;
                case 3:
                case 4:
                    colCount = 2;
                    break;
            }

            //unless the current layout of the parent window is already set to what we want, we must update it.
            if (stripChartSizer.Grid.Rows.Count != rowCount || stripChartSizer.Grid.Columns.Count != colCount)
            {
                //clears the control.
                stripChartSizer.Grid.Clear();
                //sets up the rows and columns based on the number of strip charts.
                stripChartSizer.Grid.Rows.Count = rowCount;
                stripChartSizer.Grid.Columns.Count = colCount;
                //sets the rows with their appropriate sizes.
                if (rowSizes != null)
                {
                    stripChartSizer.Grid.Rows.SetSizes(rowSizes);
                }
            }
        }

        /// <summary>
        /// This function repositions all of the strip chart panels in the window so that they look good visually:)
        /// </summary>
        /// <param name="stripChartList">A list of all strip chart panels within the datacontroller, simply makes the code look better :)</param>
        private void ArrangeAllStripCharts(List<StripChartComponent> stripChartList)
        {
            //simple method, first we add all the controls to the controls list.
            stripChartSizer.Controls.AddRange(stripChartList.ToArray());
            //then depending on the number of strip charts in the collection, it will set their bounds
            //to the cells of the layout. GetStripChartCell is the intersect of the bounds of a row and a columm.
            switch (stripChartList.Count)
            {
                case 1:
                    stripChartList[0].Bounds = GetStripChartCell(0, 0);
                    break;
                case 2:
                    stripChartList[0].Bounds = GetStripChartCell(0, 0);
                    stripChartList[1].Bounds = GetStripChartCell(1, 0);
                    break;
                case 3:
                    // With three charts the first one spans the whole left column, and the other
                    // two stack in the right column.
                    stripChartList[0].Bounds = Rectangle.Union(GetStripChartCell(0, 0), GetStripChartCell(1, 0));
                    stripChartList[1].Bounds = GetStripChartCell(0, 1);
                    stripChartList[2].Bounds = GetStripChartCell(1, 1);
                    break;
                case 4:
                // The charts go in row by row: top-left, top-right, bottom-left, bottom-right. Any
                // charts past the fourth would get no bounds, and addStripchart never allows more
                // than four.
                default:
                    stripChartList[0].Bounds = GetStripChartCell(0, 0);
                    stripChartList[1].Bounds = GetStripChartCell(0, 1);
                    stripChartList[2].Bounds = GetStripChartCell(1, 0);
                    stripChartList[3].Bounds = GetStripChartCell(1, 1);
                    break;
            }
        }

        /// <summary>
        /// Function for the Arrange all strip charts, grabs the intersect of the bounds of the given row and column.
        /// </summary>
        private Rectangle GetStripChartCell(int row, int col)
        {
            // A cell is the area where a row band and a column band overlap.
            return Rectangle.Intersect(stripChartSizer.Grid.Rows[row].Bounds, stripChartSizer.Grid.Columns[col].Bounds);
        }

        /// <summary>
        /// On a resize of the window event, it will update the strip charts so that they will resize and redraw themselves.
        /// </summary>
        private void stripChartSizer_Resize(object sender, EventArgs e)
        {
            // The charts are placed with absolute bounds rather than docking, so every resize runs
            // the full detach, regrid and arrange pass.
            UpdateStripCharts();
        }


        /// <summary>
        /// On a mouse click event from the controls inside of the sizer or the sizer itself, it causes a right click menu strip
        /// to popup, giving the user three options... add, remove, edit.
        /// </summary>
        private void stripChartSizer_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu is offered only in the mini window.
            if (miniWindow)
            {
                Point rightClickPoint = new Point(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenu editPopup = new ContextMenu();
                    // The same three MenuItem objects are reused, so their Enabled state carries
                    // over from one popup to the next.
                    editPopup.MenuItems.AddRange(new MenuItem[] { addStripChartMenuItem, editStripChartMenuItem, removeStripChartMenuItem });
                    editPopup.Show(this, rightClickPoint);
                }
            }
        }

        /// <summary>
        /// Method handles click event for right mouse button, when in the mini mode, and user selects "Remove"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeStripChartMenuItem_Click(object sender, EventArgs e)
        {
            removeStripChart();
            addStripChartMenuItem.Enabled = true;
            removeStripChartMenuItem.Enabled = false;
            editStripChartMenuItem.Enabled = false;
        }

        /// <summary>
        /// Method handles click event for right mouse button, when in the mini mode, and user selects "Add"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addStripChart_Click(object sender, EventArgs e)
        {
            addStripchart();
            // Once a chart exists, adding is turned off and remove and edit are turned on, so the
            // mini window holds a single chart.
            if (_currentStripChart != null)
            {
                removeStripChartMenuItem.Enabled = true;
                addStripChartMenuItem.Enabled = false;
                editStripChartMenuItem.Enabled = true;
            }

        }

        /// <summary>
        /// Method handles click event for right mouse button, when in the mini mode, and user selects "Edit"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editStripChartMenuItem_Click(object sender, EventArgs e)
        {
            editStripChart();
            // An edit that ended in removal leaves no chart, so the menu goes back to allowing
            // only Add.
            if (stripChartandParametersList.Count == 0)
            {
                removeStripChartMenuItem.Enabled = false;
                addStripChartMenuItem.Enabled = true;
                editStripChartMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// When a strip chart window receives new data, it looks up the current values of all parameters in use
        /// and passes them to every strip chart for plotting.
        /// </summary>
        /// <param name="dataParameters">The incoming data message.</param>
        public void UpdateData(BelderiaMessage dataParameters)
        {
            ECMParameter tmpParameter = null;
            List<ECMParameter> forCurrentList = new List<ECMParameter>();
            if (_currentStripChart != null && _allECMParametersInUse != null)
            {
                // GetParameterList rebuilds _allECMParametersInUse from every chart on each call.
                // Values are looked up by ID in ECMParamCollection, not in
                // ChartableParamsCollection, and IDs missing there are skipped. Every chart is
                // given the values; each plots the ones of its own series.
                foreach (ECMParameter param in GetParameterList())
                {
                    if (Config.Instance.ECMParamCollection.TryGetValue(param.ParameterID, out tmpParameter))
                    {
                        forCurrentList.Add(tmpParameter);
                    }
                }
                foreach (StripChartandParameters stripChart in stripChartandParametersList)
                {
                    stripChart.StripChart.ValueToPlot = forCurrentList;
                }
            }
        }

        /// <summary>
        /// This function combines the list of all datachannels across every single strip chart. This list is used for taking information out
        /// of the data manager and sending it directly to the indicators and the strip charts. You need to do this so you don't sent multiple 
        /// data channels if you have two strip charts with the same information.
        /// </summary>
        /// <returns> A list of emcparameters, already merged.</returns>
        public List<ECMParameter> GetParameterList()
        {
            List<ECMParameter> tmp = new List<ECMParameter>();
            foreach (StripChartandParameters a in stripChartandParametersList)
            {
                for (int x = 0; x < a.ParamList.Count; x++)
                {
                    // Duplicates are found with Contains, which uses ECMParameter equality, and
                    // the order of first appearance is kept. For example, charts [A,B] and [B,C]
                    // give [A,B,C].
                    if (!tmp.Contains(a.ParamList[x]))
                        tmp.Add(a.ParamList[x]);
                }
            }
            _allECMParametersInUse = tmp;
            return _allECMParametersInUse;
        }

        /// <summary>
        /// Property handles getting or setting the currently selected striptchart. Once set it will grab the parameter list
        /// and the striptchart component and set the current stripchart ot that striptchart.
        /// </summary>
        public int SelectedStripChart
        {
            get { return _selectedStripChart; }
            // The stored list is copied because ParameterWindow clears and refills
            // _currentECMParametersInUse in place; without the copy an edit would empty the
            // selected chart's stored list before the dialog result is known. An index of -1 or
            // past the end is stored as it is, but the current chart and parameters stay
            // unchanged.
            set { _selectedStripChart = value;
            if (_selectedStripChart != -1 && _selectedStripChart < stripChartandParametersList.Count)
            {
                StripChartandParameters correspondingParams = new StripChartandParameters();
                correspondingParams.ParamList = new List<ECMParameter>();
                StripChartandParameters tmp = stripChartandParametersList[_selectedStripChart];
                foreach (ECMParameter param in tmp.ParamList)
                {
                    correspondingParams.ParamList.Add(param);
                }
                correspondingParams.StripChart = stripChartandParametersList[_selectedStripChart].StripChart;
                _currentStripChart = correspondingParams.StripChart;
                _currentECMParametersInUse = correspondingParams.ParamList;
                updateHighlight();
            }
            }
        }


        /// <summary>
        /// Property handles getting the index of the last strip chart in the collection.
        /// </summary>
        public int getMaxStripCharts
        {
            // This is -1 when there are no charts, otherwise the index of the last chart.
            get { return _max; }
            private set { _max = value; }
        }


        /// <summary>
        /// Method is a property for an int that gets and sets the value of the window size for the selected strip chart (or basically)
        /// the set applies to all strip charts in the collection.
        /// </summary>
        public int WindowSize
        {
            get
            {
                // Reading gives the selected chart's value, and 0 when nothing is selected.
                // Writing applies to every chart.
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
                {
                    return stripChartandParametersList[_selectedStripChart].StripChart.WindowSize;
                }
                return 0;
            }
            set
            {
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0)
                {
                    foreach (StripChartandParameters stripChart in stripChartandParametersList)
                    {
                        stripChart.StripChart.WindowSize = value;
                    }
                }
            }
        }

        /// <summary>
        /// Controller for y min of the strip chart that's currently selected.
        /// </summary>
        public double SelectedYAxisMin
        {
            get
            {
                // Unlike WindowSize, the Y axis limits are read from and written to the selected
                // chart only. With no selection a write is ignored and a read gives 0.0.
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
                {
                    return stripChartandParametersList[_selectedStripChart].StripChart.YAxisMin;
                }

                return 0.0;
            }
            set
            {
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
                {
                    stripChartandParametersList[_selectedStripChart].StripChart.YAxisMin = value;
                        
                }
            }
        }

        /// <summary>
        /// Controller for Y Max of the strip chart that's currently selected
        /// </summary>
        public double SelectedYAxisMax
        {
            get
            {
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
                {
                    return stripChartandParametersList[_selectedStripChart].StripChart.YAxisMax;
                }

                return 0.0;
            }
            set
            {
                if (stripChartandParametersList != null && stripChartandParametersList.Count != 0 && _selectedStripChart != -1)
                {
                    stripChartandParametersList[_selectedStripChart].StripChart.YAxisMax = value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        public void InitializeComponent()
        {
            this.stripChartSizer = new C1.Win.C1Sizer.C1Sizer();
            ((System.ComponentModel.ISupportInitialize)(this.stripChartSizer)).BeginInit();
            this.SuspendLayout();
            // 
            // stripChartSizer
            // 
            this.stripChartSizer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stripChartSizer.GridDefinition = "98.8571428571429:False:False;\t99.2578849721707:False:False;";
            this.stripChartSizer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.stripChartSizer.Location = new System.Drawing.Point(0, 0);
            this.stripChartSizer.Name = "stripChartSizer";
            this.stripChartSizer.Size = new System.Drawing.Size(1078, 700);
            this.stripChartSizer.SplitterWidth = 0;
            this.stripChartSizer.TabIndex = 5;
            this.stripChartSizer.TabStop = false;
            this.stripChartSizer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.stripChartSizer_MouseClick);
            this.stripChartSizer.Resize += new System.EventHandler(this.stripChartSizer_Resize);
            // 
            // StripChartWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stripChartSizer);
            this.Name = "StripChartWorkspace";
            this.Size = new System.Drawing.Size(1078, 700);
            ((System.ComponentModel.ISupportInitialize)(this.stripChartSizer)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Simple structure object for an easy way to put together strip charts and parameters.
        /// </summary>
        private struct StripChartandParameters
        {
            /// <summary>
            /// A value type: reading it from the list gives a copy, although both copies still
            /// point to the same list and component.
            /// </summary>
            public List<ECMParameter> _paramList;
            public StripChartComponent _stripChart;
            public List<ECMParameter> ParamList
            {
                get { return _paramList; }
                set { _paramList = value; }
            }

            public StripChartComponent StripChart
            {
                get { return _stripChart; }
                set { _stripChart = value; }
            }
        }

            private System.ComponentModel.IContainer components;
            private C1.Win.C1Sizer.C1Sizer stripChartSizer;

    }

    /// <summary>
    /// Controller for the MarkerEventHandler that is sent to the StripChartWorkspace where the number of 
    /// active markers is updated for all strip chart panels.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void MarkerEventHandler(object sender, MarkerEventArgs e);

    /// <summary>
    /// The kinds of marker events.
    /// </summary>
    public enum MarkerEventType
    {
        /// <summary>
        /// Unknown is 0, so it is the default value of a MarkerEventType that was never set.
        /// </summary>
        Unknown = 0,
        Added = 1,
        Moved = 2,
        Deleted = 3,
        ActiveChanged = 4,
        Updated = 5
    }
}
