using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using FENNORIO.Common;
using FENNORIO.Gauges;
using FENNORIO.Parameters;
using FENNORIO.Collections;
using FENNORIO.PropertySheets;
using C1.Win.C1FlexGrid;
using FENNORIO.Configuration;
using FENNORIO.Interfaces;
using System.Xml;

namespace FENNORIO.Designer
{
    /// <summary>
    /// Tabbed design surface that hosts gauges and labels and feeds them with updated parameter values
    /// </summary>
    public class Designer : System.Windows.Forms.UserControl, IDataConsumer, ISerializer
    {
        //Constants defining the menu item titles for designer and normal modes
        private const string DESIGN_MODE_TITLE = "Design Mode";
        private const string NORMAL_MODE_TITLE = "Normal Mode";

        #region "Variable Declarations"

        //Variables used to handle the mouse-down-slide mouse-up event for selecting objects

        private Panel _panel;
        private TabControl _tabControl;
        private List<TabPage> _tabPages = new List<TabPage>();
        private int _currentTabPage = 0;

        //Variables used for the tab pages and their context menu
        private ContextMenu tabMNUPopup;
        private MenuItem tabMNUPopup_AddTab;
        private MenuItem tabMNUPopup_DeleteTab;
        private MenuItem tabMNUPopup_RenameTab;
        private Boolean loading = false;
        private Boolean newTab = false;
        private int tabIndexRightClicked = -1;
        private TextBox textBox;
        private int tabViewCount = 1;
        private ContextMenu mnuDesignerPopup;
        private MenuItem mnuDesignerPopup_SwitchModes;
        private MenuItem mnuDesignerPopup_NewGauge;
        private MenuItem mnuDesignerPopup_NewLabel;
        private MenuItem mnuDesignerPopup_Copy;
        private MenuItem mnuDesignerPopup_Paste;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private System.ComponentModel.Container components = null;

        //This variable tracks the last time an update occurred
        //It is used to ensure we don't try to update too fast.
        private DateTime lastUpdateTime;

        //This variable establishes how often we should accept and update visual objects
        private double maxUpdateRate;

        //Variable used to indicate if the control key was pressed
        private bool _controlKeyIsPressed = false;

        //Variable used to track where the last mouse click occurred    
        private Point _mouseClickLocation;

        //Variable indicating whether the application is in design or normal mode
        private ApplicationModes _appMode;

        //Variable indicating the designer type
        private DesignerTypes _designerType;

        #endregion

        #region "Event Declarations"

        //Declare the tab switched handler
        public event TabSwitchedHandler tabSwitched;

        /// <summary>
        /// Event raised whenever the mode is changed from design to normal or vice-versa
        /// </summary>
        public event EventHandler ModeSwitch;

        /// <summary>
        /// Whenever the mode is switched from Normal mode to Design mode or vice-versa a ModeSwitch event is invoked.
        /// </summary>
        protected virtual void OnModeSwitch(System.EventArgs e)
        {
            //If ModeSwitch is null, there is no subscribers
            if (ModeSwitch != null)
                ModeSwitch(this, e);
        }

        /// <summary>
        /// Event raised whenever a gauge is selected which provides a mechanism to notify subscribers the cut, copy, and
        /// delete buttons should be enabled.
        /// </summary>
        public event EventHandler SelectedControlsChanged;

        /// <summary>
        /// Raises the SelectedControlsChanged event whenever the selection of designer objects changes.
        /// </summary>
        protected virtual void OnSelectedControlsChanged(System.EventArgs e)
        {
            //Notify subscribers that the selection changed so the cut, copy, and delete buttons
            //can be updated.
            if (SelectedControlsChanged != null)
                SelectedControlsChanged(this, e);
        }

        #endregion

        #region "Constructors and Destructors"

        /// <summary>
        /// Initialize this class
        /// </summary>
        public Designer(ApplicationModes mode, DesignerTypes dt)
        {
            InitializeComponent();
            // Panel Rectangle
            _panel = new TransparentPanel();
            _panel.BorderStyle = BorderStyle.FixedSingle;
            _panel.Visible = false;
            _panel.BackColor = Color.Magenta;
            // Tabs
            _tabPages.Add(new TabPage("Main"));
            _tabPages.Add(new TabPage("+"));
            // The selection panel starts on the first tab; HandleRectangle moves it to the current tab.
            _tabPages[_currentTabPage].Controls.Add(_panel);
            // Tab Control
            _tabControl = new TabControl();
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Appearance = TabAppearance.Buttons;
            // Tab control event handlers
            _tabControl.Selected += new TabControlEventHandler(_tabControl_Selected);
            _tabControl.MouseUp += new MouseEventHandler(_tabControl_MouseUp);
            // Add the tab pages and their event handlers
            foreach (TabPage tabPage in _tabPages)
            {
                _tabControl.Controls.Add(tabPage);
                tabPage.MouseDown += new MouseEventHandler(this.Designer_MouseDown);
                tabPage.MouseMove += new MouseEventHandler(this.Designer_MouseMove);
                tabPage.MouseUp += new MouseEventHandler(this.Designer_MouseUp);
                tabPage.BackColor = Color.White;
                tabPage.MouseClick += new MouseEventHandler(page_MouseClick);
                tabPage.HorizontalScroll.Enabled = true;
                tabPage.VerticalScroll.Enabled = true;
                tabPage.AutoScroll = true;
            }
            this.Controls.Add(_tabControl);

            this.MouseMove += new MouseEventHandler(this.Designer_MouseMove);

            // The mode is set after the menus exist because the setter updates the switch-mode
            // menu text.
            ApplicationMode = mode;
            DesignerType = dt;

            //Initialize the last update time
            lastUpdateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuDesignerPopup = new ContextMenu();
            this.tabMNUPopup = new ContextMenu();
            this.tabMNUPopup_AddTab = new MenuItem();
            this.tabMNUPopup_DeleteTab = new MenuItem();
            this.tabMNUPopup_RenameTab = new MenuItem();
            this.mnuDesignerPopup_SwitchModes = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.mnuDesignerPopup_NewGauge = new MenuItem();
            this.mnuDesignerPopup_NewLabel = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.mnuDesignerPopup_Copy = new MenuItem();
            this.mnuDesignerPopup_Paste = new MenuItem();
            this.SuspendLayout();
            //
            // mnuDesignerPopup
            //
            this.mnuDesignerPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDesignerPopup_SwitchModes,
            this.menuItem1,
            this.mnuDesignerPopup_NewGauge,
            this.mnuDesignerPopup_NewLabel,
            this.menuItem2,
            this.mnuDesignerPopup_Copy,
            this.mnuDesignerPopup_Paste});
            //
            // mnuDesignerPopup_SwitchModes
            //
            this.mnuDesignerPopup_SwitchModes.Index = 0;
            this.mnuDesignerPopup_SwitchModes.Text = "";
            this.mnuDesignerPopup_SwitchModes.Click += new EventHandler(this.mnuDesignerPopup_SwitchModes_Click);
            //
            // menuItem1
            //
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            //
            // mnuDesignerPopup_NewGauge
            //
            this.mnuDesignerPopup_NewGauge.Index = 2;
            this.mnuDesignerPopup_NewGauge.Text = "New Gauge...";
            this.mnuDesignerPopup_NewGauge.Click += new EventHandler(this.mnuDesignerPopup_NewGauge_Click);
            //
            // mnuDesignerPopup_NewLabel
            //
            this.mnuDesignerPopup_NewLabel.Index = 3;
            this.mnuDesignerPopup_NewLabel.Text = "New Label...";
            this.mnuDesignerPopup_NewLabel.Click += new EventHandler(this.mnuDesignerPopup_NewLabel_Click);
            //
            // menuItem2
            //
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "-";
            //
            // mnuDesignerPopup_Copy
            //
            this.mnuDesignerPopup_Copy.Enabled = false;
            this.mnuDesignerPopup_Copy.Index = 5;
            this.mnuDesignerPopup_Copy.Text = "Copy";
            this.mnuDesignerPopup_Copy.Click += new EventHandler(this.mnuDesignerPopup_Copy_Click);
            //
            // mnuDesignerPopup_Paste
            //
            this.mnuDesignerPopup_Paste.Enabled = false;
            this.mnuDesignerPopup_Paste.Index = 6;
            this.mnuDesignerPopup_Paste.Text = "Paste";
            this.mnuDesignerPopup_Paste.Click += new EventHandler(this.mnuDesignerPopup_Paste_Click);

            //Add tab context menu items
            tabMNUPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.tabMNUPopup_AddTab,
            this.tabMNUPopup_DeleteTab,
            this.tabMNUPopup_RenameTab});

            tabMNUPopup_AddTab.Enabled = true;
            tabMNUPopup_AddTab.Text = "Add Tab";
            tabMNUPopup_AddTab.Click += new EventHandler(this.tabMNUPopup_AddTab_Click);

            tabMNUPopup_DeleteTab.Enabled = true;
            tabMNUPopup_DeleteTab.Text = "Delete Tab";
            tabMNUPopup_DeleteTab.Click += new EventHandler(this.tabMNUPopup_DeleteTab_Click);

            tabMNUPopup_RenameTab.Enabled = true;
            tabMNUPopup_RenameTab.Text = "Rename Tab";
            tabMNUPopup_RenameTab.Click += new EventHandler(this.tabMNUPopup_RenameTab_Click);
            //
            // Designer
            //
            this.AllowDrop = true;
            this.AutoScroll = true;
            this.Name = "Designer";
            this.Size = new System.Drawing.Size(600,432);
            this.MouseDown += new MouseEventHandler(this.Designer_MouseDown);
            this.MouseUp += new MouseEventHandler(this.Designer_MouseUp);
            this.ResumeLayout(false);
        }
        #endregion

        #region "Property Procedures"

        /// <summary>
        /// Gets or sets the designer type
        /// </summary>
        private DesignerTypes DesignerType
        {
            get { return _designerType; }
            set { _designerType = value; }
        }

        /// <summary>
        /// Designers may be used in design or normal mode, this property is used to toggle modes.
        /// Normal mode is typically used at run-time.
        /// </summary>
        public ApplicationModes ApplicationMode
        {
            get { return _appMode; }
            set
            {
                _appMode = value;

                //Set the menu titles
                if (_appMode == ApplicationModes.Design)
                    mnuDesignerPopup_SwitchModes.Text = NORMAL_MODE_TITLE;
                else
                    mnuDesignerPopup_SwitchModes.Text = DESIGN_MODE_TITLE;

                //Loop through each gauge and switch their modes
                for (int i = 0; i < _tabPages.Count; i++)
                    foreach (Control control in _tabPages[i].Controls)
                    {
                        if (control is Gauge)
                            ((Gauge)control).ApplicationMode = this._appMode;
                        if (control is DesignerLabel)
                            ((DesignerLabel)control).ApplicationMode = this._appMode;
                    }
            }
        }

        /// <summary>
        /// Gets or sets whether the control key was pressed
        /// </summary>
        public bool ControlKeyIsPressed
        {
            get { return _controlKeyIsPressed; }
            set { _controlKeyIsPressed = value; }
        }

        /// <summary>
        /// Gets the number of objects that are currently selected
        /// </summary>		
        public int SelectedControlCount
        {
            get
            {
                //Determine what controls are selected
                List<Control> selectedControls = GetSelectedControls();

                //Return the total
                return selectedControls.Count;
            }
        }

        /// <summary>
        /// Gets/Sets the maximum rate to update the gauges with
        /// </summary>
        public double MaxUpdateRate
        {
            get { return maxUpdateRate; }
            set { maxUpdateRate = value; }
        }
        #endregion

        #region "Event Handlers"

        private void mnuDesignerPopup_NewGauge_Click(object sender, EventArgs e)
        {
            //Create a new gauge
            this.NewGauge();
        }

        /// <summary>
        /// This function is called from the gauge properties frame if the values for the gauge have
        /// changed. It is used to either update the gauge if the gauge exists on the designer
        /// already, else it creates a new one.
        /// </summary>		
        private void frmGaugeProperties_GaugeChanged(object sender, System.EventArgs e)
        {
            GaugeProperties frmGaugeProperties = (GaugeProperties)sender;

            //Check if we are updating an existing gauge
            if (frmGaugeProperties.AssociatedGauge != null)
                ((Gauge)frmGaugeProperties.AssociatedGauge).SetProperties(frmGaugeProperties);
            else //We are adding a new one
            {
                //Create the new gauge
                Gauge newGauge = new Gauge(ApplicationModes.Design,
                                                frmGaugeProperties.GaugeType,
                                                frmGaugeProperties.ScaleStartValue,
                                                frmGaugeProperties.ScaleEndValue,
                                                frmGaugeProperties.SweepAngle,
                                                frmGaugeProperties.StartAngle,
                                                frmGaugeProperties.ShowMajorTicks,
                                                frmGaugeProperties.ShowMinorTicks,
                                                frmGaugeProperties.MajorTickType,
                                                frmGaugeProperties.CustomTickValue,
                                                frmGaugeProperties.MajorTickLength,
                                                frmGaugeProperties.MajorTickWidth,
                                                frmGaugeProperties.MinorTickType,
                                                frmGaugeProperties.MinorTickInterval,
                                                frmGaugeProperties.MinorTickLength,
                                                frmGaugeProperties.MinorTickWidth,
                                                frmGaugeProperties.ScaleAppearanceWidth,
                                                frmGaugeProperties.ScaleAppearanceShadow,
                                                frmGaugeProperties.ScaleFillColor,
                                                frmGaugeProperties.ScaleBorderColor,
                                                frmGaugeProperties.PointerFillColor,
                                                frmGaugeProperties.RangeStartValue,
                                                frmGaugeProperties.RangeEndValue,
                                                frmGaugeProperties.RangeFillColor,
                                                frmGaugeProperties.RangeFillEndColor,
                                                frmGaugeProperties.Range1StartValue,
                                                frmGaugeProperties.Range2StartValue,
                                                frmGaugeProperties.Range3StartValue,
                                                frmGaugeProperties.Range3EndValue,
                                                frmGaugeProperties.Range1Color,
                                                frmGaugeProperties.Range2Color,
                                                frmGaugeProperties.Range3Color,
                                                frmGaugeProperties.CaptionText,
                                                frmGaugeProperties.LegendText,
                                                frmGaugeProperties.ScaleFactor,
                                                frmGaugeProperties.ScaleOffset,
                                                frmGaugeProperties.CaptionColor,
                                                frmGaugeProperties.LegendColor,
                                                frmGaugeProperties.ScaleFactorColor,
                                                frmGaugeProperties.FillScale,
                                                frmGaugeProperties.ShowRange,
                                                frmGaugeProperties.ECMParameterID,
                                                frmGaugeProperties.DampeningFactor,
                                                frmGaugeProperties.NumericShowCaption,
                                                frmGaugeProperties.NumericShowUnits,
                                                frmGaugeProperties.NumericShowScale,
                                                frmGaugeProperties.NumericCaptionWidth,
                                                frmGaugeProperties.NumericNumberWidth,
                                                frmGaugeProperties.NumericUnitsWidth,
                                                frmGaugeProperties.NumericTextColor,
                                                frmGaugeProperties.NumericNumberColor,
                                                frmGaugeProperties.NumericNumOfDigits,
                                                frmGaugeProperties.NumericNumOfDecimals,
                                                frmGaugeProperties.NumericFontSize,
                                                frmGaugeProperties.ShowBorder,
                                                frmGaugeProperties.DisplayValueAs);

                //Set the location, wire up the event handlers, and add the gauge to our designer
                frmGaugeProperties.AssociatedGauge = newGauge;
                newGauge.Location = _mouseClickLocation;
                WireGaugeHandlers(newGauge);
                // New gauges always go on the current tab at the last click point.
                _tabPages[_currentTabPage].Controls.Add(newGauge);
                newGauge.BringToFront();
            }
        }

        private void Gauge_MouseMove(object sender, MouseEventArgs e)
        {
            //Get a reference to the gauge being moved
            Gauge movedGauge = (Gauge)sender;

            if (movedGauge.Moving)
            {
                // The new location is the current location plus the cursor's move since the grab
                // point. For example, a location of (100,50), an offset of (10,10) and the mouse
                // at (15,12) give (105,52).
                Point newLocation = new Point(e.X - movedGauge.MouseOffset.X + movedGauge.Location.X, e.Y - movedGauge.MouseOffset.Y + movedGauge.Location.Y);

                if (newLocation.X < 0) newLocation.X = 0;
                if (newLocation.Y < 0) newLocation.Y = 0;

                // The limit uses the Designer's size, not the tab page's, so objects can be
                // dragged into area that the tab headers cover.
                if (newLocation.X > this.Width - movedGauge.Width)
                    newLocation.X = this.Width - movedGauge.Width;
                if (newLocation.Y > this.Height - movedGauge.Height)
                    newLocation.Y = this.Height - movedGauge.Height;

                movedGauge.Location = newLocation;
            }
        }

        private void Designer_MouseDown(object sender, MouseEventArgs e)
        {
            //Deselect all controls
            this.DeselectAllDesignerObjects();

            //Save the mouse click location for later use
            _mouseClickLocation = new Point(e.X, e.Y);

            //Determine if we should pop up our custom context menu
            if (e.Button == MouseButtons.Right)
            {
                //Determine that a pop-up menu has been enabled, if so, we know that we can show
                //various menu items on the pop-up depending on whether we are in design or normal
                //mode, this avoids having to create two designers just to get the change in behavior.
                if ((Config.Instance.EnabledFeatures & ApplicationFeatures.Designer) == ApplicationFeatures.Designer)
                {
                    //Check if we are in design mode
                    if (this.ApplicationMode == ApplicationModes.Design)
                    {
                        //Update the menu items based on the fact that we are in design mode
                        mnuDesignerPopup_NewGauge.Enabled = true;
                        mnuDesignerPopup_NewLabel.Enabled = true;
                        mnuDesignerPopup_Paste.Enabled = true;
                        mnuDesignerPopup_Copy.Enabled = true;
                    }
                    else
                    {
                        //Update the menu items based on the fact that we are not in design mode
                        mnuDesignerPopup_NewGauge.Enabled = false;
                        mnuDesignerPopup_NewLabel.Enabled = false;
                        mnuDesignerPopup_Paste.Enabled = false;
                        mnuDesignerPopup_Copy.Enabled = false;
                    }

                    //Show the pop-up menu at the mouse click
                    mnuDesignerPopup.Show(this, _mouseClickLocation);
                }
            }

            //If we are in design mode and we didn't right click, we should check for highlighted
            //objects
            else if (ApplicationMode == ApplicationModes.Design)
                HandleRectangle();
        }

        /// <summary>
        /// Called when the switch modes mnu was clicked
        /// </summary>		
        private void mnuDesignerPopup_SwitchModes_Click(object sender, EventArgs e)
        {
            this.SwitchModes();
        }

        /// <summary>
        /// Called when the new label mnu was clicked
        /// </summary>		
        private void mnuDesignerPopup_NewLabel_Click(object sender, EventArgs e)
        {
            this.NewLabel();
        }

        /// <summary>
        /// This function is called from the label properties object if the values for the label have
        /// changed. It creates a new label and places it on the current tab.
        /// </summary>		
        private void frmLabelProperties_LabelChanged(object sender, EventArgs e)
        {
            LabelProperties frmLabelProperties = (LabelProperties)sender;

            DesignerLabel newLabel = new DesignerLabel(frmLabelProperties.LabelForeColor, frmLabelProperties.LabelFont, frmLabelProperties.LabelText);
            newLabel.Location = _mouseClickLocation;
            WireLabelHandlers(newLabel);
            // Unlike the gauge path, this checks for an empty tab list, though _currentTabPage
            // still has to be a valid index.
            if (_tabPages.Count > 0)
                _tabPages[_currentTabPage].Controls.Add(newLabel);
            newLabel.BringToFront();
        }

        /// <summary>
        /// Called when the label control invokes the ModeSwitch event
        /// </summary>		
        private void objLabel_ModeSwitch(object sender, EventArgs e)
        {
            this.SwitchModes();
        }

        /// <summary>
        /// Called when the gauge control invokes the ModeSwitch event
        /// </summary>		
        private void newGauge_ModeSwitch(object sender, EventArgs e)
        {
            this.SwitchModes();
        }

        /// <summary>
        /// Called whenever the NewGauge event is raised by the label
        /// </summary>		
        private void objLabel_NewGauge(object sender, EventArgs e)
        {
            this.NewGauge();
        }

        /// <summary>
        /// Called whenever the NewLabel event is raised by the label
        /// </summary>		
        private void objLabel_NewLabel(object sender, EventArgs e)
        {
            this.NewLabel();
        }

        /// <summary>
        /// Called whenever the NewGauge event is raised by the gauge
        /// </summary>		
        private void newGauge_NewGauge(object sender, EventArgs e)
        {
            this.NewGauge();
        }

        /// <summary>
        /// Called whenever the NewLabel event is raised by the gauge
        /// </summary>		
        private void newGauge_NewLabel(object sender, EventArgs e)
        {
            this.NewLabel();
        }

        /// <summary>
        /// Called whenever the label has the mouse moved over it
        /// </summary>		
        private void objLabel_MouseMove(object sender, MouseEventArgs e)
        {
            //Get a reference to the label being moved
            DesignerLabel LabelObject = (DesignerLabel)sender;

            if (LabelObject.Moving)
            {
                Point newLocation = new Point(e.X - LabelObject.MouseOffset.X + LabelObject.Location.X, e.Y - LabelObject.MouseOffset.Y + LabelObject.Location.Y);

                if (newLocation.X < 0) newLocation.X = 0;
                if (newLocation.Y < 0) newLocation.Y = 0;

                if (newLocation.X > this.Width - LabelObject.Width)
                    newLocation.X = this.Width - LabelObject.Width;
                if (newLocation.Y > this.Height - LabelObject.Height)
                    newLocation.Y = this.Height - LabelObject.Height;

                LabelObject.Location = newLocation;
            }
        }

        private void Designer_MouseUp(object sender, MouseEventArgs e)
        {
            //If we are in design mode we should check for highlighted objects
            if (ApplicationMode == ApplicationModes.Design)
            {
                //Determine if we have any intersections
                FindIntersectingObjects();

                //Hide the rectangle
                _panel.Location = new Point(0, 0);
                _panel.Size = new Size(0, 0);
                _panel.Visible = false;
            }
        }

        private void Designer_MouseMove(object sender, MouseEventArgs e)
        {
            //If the panel is visible show it
            if (ApplicationMode == ApplicationModes.Design &&
                    _panel.Visible)
            {
                //Draw panel based on the _mouseClickLocation and current e.X/e.Y position
                if (e.X > _mouseClickLocation.X &&
                    e.Y <= _mouseClickLocation.Y)
                {
                    //Move the Location
                    _panel.Location = new Point(_mouseClickLocation.X, e.Y);
                    //Resize per cursors position
                    _panel.Size = new Size(e.X - _mouseClickLocation.X, _mouseClickLocation.Y - e.Y);
                }
                else if (e.X <= _mouseClickLocation.X &&
                    e.Y > _mouseClickLocation.Y)
                {
                    //Move the Location
                    _panel.Location = new Point(e.X, _mouseClickLocation.Y);
                    //Resize per cursors position
                    _panel.Size = new Size(_mouseClickLocation.X - e.X, e.Y - _mouseClickLocation.Y);
                }
                else if (e.X <= _mouseClickLocation.X &&
                    e.Y <= _mouseClickLocation.Y)
                {
                    //Move the Location
                    _panel.Location = new Point(e.X, e.Y);
                    //Resize per cursors position
                    _panel.Size = new Size(_mouseClickLocation.X - e.X, _mouseClickLocation.Y - e.Y);
                }
                else
                {
                    // This covers dragging right and down, where the location stays at the click
                    // point and only the size grows.
                    _panel.Size = new Size(e.X - _mouseClickLocation.X, e.Y - _mouseClickLocation.Y);
                }
            }
        }

        /// <summary>
        /// Called when the gauge has a key pressed
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void newGauge_moveKeysPress(object sender, KeyEventArgs e)
        {
            //Move cursor with keys
            List<Control> controlList = GetSelectedControls();
            // Each key is applied once per selected control, so with Ctrl+C selected the clipboard
            // is rebuilt once for every selected control.
            foreach (Control control in controlList)
            {
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.NumPad6)
                    control.Location = new Point(control.Location.X + 1, control.Location.Y);
                else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.NumPad4)
                    control.Location = new Point(control.Location.X - 1, control.Location.Y);
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.NumPad8)
                    control.Location = new Point(control.Location.X, control.Location.Y - 1);
                else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.NumPad2)
                    control.Location = new Point(control.Location.X, control.Location.Y + 1);
                else if (e.KeyCode == Keys.NumPad1)
                    control.Location = new Point(control.Location.X - 1, control.Location.Y + 1);
                else if (e.KeyCode == Keys.NumPad3)
                    control.Location = new Point(control.Location.X + 1, control.Location.Y + 1);
                else if (e.KeyCode == Keys.NumPad7)
                    control.Location = new Point(control.Location.X - 1, control.Location.Y - 1);
                else if (e.KeyCode == Keys.NumPad9)
                    control.Location = new Point(control.Location.X + 1, control.Location.Y - 1);
                else if (_controlKeyIsPressed && e.KeyCode == Keys.C)
                    CopyItemsToClipboard();
                else if (e.KeyCode == Keys.Delete)
                {
                    //Remove the control from the designer and dispose of it,
                    //if a form has no more references to it, it should then be gc'd
                    this.Controls.Remove(control);
                    control.Dispose();
                }
            }

            // Paste is checked outside the loop so it runs once, even when nothing is selected.
            if (_controlKeyIsPressed && e.KeyCode == Keys.V)
                PasteItemsFromClipboard();
        }

        #region "Tab Event Handlers"
        //mouse is released over tab control
        private void _tabControl_MouseUp(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                for (int i = 0; i < _tabControl.TabCount; i++)
                {
                    if (_tabControl.GetTabRect(i).Contains(e.Location))
                    {
                        //If there is a textbox that is already visible make it
                        //invisible.
                        if (tabIndexRightClicked != -1 && textBox != null)
                        {
                            textBox.Visible = false;
                            textBox = null;
                            tabIndexRightClicked = -1;
                        }
                        tabMNUPopup.Show(this, new Point(e.X, e.Y));
                        // The index is recorded after the menu call returns; Show on a ContextMenu
                        // blocks until the menu closes.
                        tabIndexRightClicked = i;
                    }
                }
            }
        }//end function _tabControl_MouseUp

        //tab menu item clicked: Add Tab
        private void tabMNUPopup_AddTab_Click(object Sender, EventArgs e)
        {
            AddTabPage("View " + tabViewCount);
        }//end function addTab_Click

        //tab menu item clicked: Delete Tab
        private void tabMNUPopup_DeleteTab_Click(object Sender, EventArgs e)
        {
            //Force -1 value check. This triggers when the mouse is hovering over empty tab space.
            //TabCount - 1 check to ensure the + tab doesn't get deleted.
            //TabCount check to prevent the + tab from being the only thing left. 
            if (tabIndexRightClicked != -1 && 
                tabIndexRightClicked != _tabControl.TabCount - 1 &&
                _tabControl.TabCount > 2)
            {
                //Get the tab page name
                String tabPage = _tabControl.TabPages[tabIndexRightClicked].Text;

                //Remove both tabs
                _tabControl.TabPages.RemoveAt(tabIndexRightClicked);
                // The list entry is found by text because the tab control and _tabPages are
                // removed separately; with duplicate names the first match is removed.
                _tabPages.RemoveAt(_tabPages.FindIndex(name => name.Text == tabPage));

                //Point _currentTabPage at the tab shown now, so that events still reach it
                _currentTabPage = _tabControl.SelectedIndex;

                //If the TabControl is on the tab selected (right-clicked) then change view
                //to the previous tab.
                if (tabIndexRightClicked == _tabControl.SelectedIndex)
                {
                    if (tabIndexRightClicked != 0)
                    {
                        // After the removal, the entry at the same position is the tab that
                        // followed, so index minus one selects the tab before the deleted one.
                        _tabControl.SelectedTab = _tabPages[tabIndexRightClicked - 1];
                    }
                    else //tabIndexRightClicked == 0
                    {
                        _tabControl.SelectedTab = _tabPages[0];
                    }
                }

                //Reset tabIndexRightClicked
                tabIndexRightClicked = -1;
            }
        }//end tabMNUPopup_DeleteTab_Click

        //tab menu item clicked: Rename Tab
        private void tabMNUPopup_RenameTab_Click(object Sender, EventArgs e)
        {
            //Force -1 value check. This triggers when the mouse is hovering over empty tab space.
            //TabCount - 1 check to ensure the + tab doesn't get renamed
            if (tabIndexRightClicked != -1 && tabIndexRightClicked != _tabControl.TabCount - 1)
            {
                String tabCurrentName = _tabControl.TabPages[tabIndexRightClicked].Text;
                Rectangle tabRect = _tabControl.GetTabRect(tabIndexRightClicked);
                textBox = new TextBox();
                textBox.Name = tabCurrentName + 1;
                textBox.Location = new Point(tabRect.X, tabRect.Y);
                textBox.Size = tabRect.Size;
                textBox.Text = tabCurrentName;
                textBox.Leave += new EventHandler(textBox_Leave);
                // The rename box is placed on the current page at the header's client coordinates,
                // so it covers the header area only when the page and tab control origins line up.
                _tabPages[_currentTabPage].Controls.Add(textBox);
                int textBoxLocation = _tabPages[_currentTabPage].Controls.IndexOf(textBox);
                _tabPages[_currentTabPage].Controls[textBoxLocation].BringToFront();
            }
        }//tabMNUPopup_RenameTab_Click

        private void textBox_Leave(Object Sender, EventArgs e)
        {
            if (textBox != null)
            {
                // make the tabPage text the same as textBox text
                _tabPages[tabIndexRightClicked].Text = textBox.Text;
                _tabControl.TabPages[tabIndexRightClicked].Text = textBox.Text;
                textBox.Visible = false; // make textBox invisible
                textBox = null;
                tabIndexRightClicked = -1;
            }
        }//textBox_Leave

        //if user clicked outside the tab header, then end tab editing
        private void page_MouseClick(Object sender, MouseEventArgs e)
        {
            if (textBox != null)
            {
                //Check if user clicked outside text box
                Rectangle areaOfTextBox;
                Point location = textBox.Location;
                areaOfTextBox = new Rectangle(new Point(location.X, textBox.Location.Y), textBox.Size);
                // A click anywhere on the page outside the box commits the rename the same way a
                // lost focus does.
                if (!(areaOfTextBox.Contains(e.Location)))
                {
                    _tabPages[tabIndexRightClicked].Text = textBox.Text;
                    _tabControl.TabPages[tabIndexRightClicked].Text = textBox.Text;
                    textBox.Visible = false; // make textBox invisible
                    textBox = null;
                    tabIndexRightClicked = -1;
                }
            }
        }//end page_MouseClick

        // event is raised after tab is selected.
        private void _tabControl_Selected(Object sender, TabControlEventArgs e)
        {
            //Selecting the "+" tab adds a new tab
            //loading - occurs when the layout file(s) (.xml) are being loaded
            //newTab - occurs when a tab is being created
            if (e.TabPage != null)
            {
                if (!loading && !newTab)
                {
                    // if tab "+" is selected then add new tab
                    if (e.TabPage.Text == "+")
                    {
                        AddTabPage("View " + tabViewCount);
                    }
                    else //any other tab can be selected
                    {
                        // Tabs are matched by their text, so two tabs with the same name resolve
                        // to the first one in _tabPages.
                        _currentTabPage = _tabPages.IndexOf(_tabPages.Find(name => name.Text == e.TabPage.Text));
                        // tabSwitched is invoked without a null check, so a subscriber must exist
                        // before the user selects a tab.
                        tabSwitched(false);
                        // if textBox exits and the tab page is changed - then finish tab renaming
                        if (textBox != null)
                        {
                            textBox.Visible = false;
                            tabMNUPopup_RenameTab.Enabled = true;
                            textBox = null;
                        }
                    }
                }
            }
        }//end _tabControl_Selected
        #endregion

        #endregion

        #region "Desginer Local Member Function"

        /// <summary>
        /// Allows gauges to be created at run-time and placed on the designer
        /// </summary>
        public void NewGauge()
        {
            //New Gauge
            GaugeProperties frmGaugeProp = new GaugeProperties();
            frmGaugeProp.IsNew = true;

            //Bind to events and then close properties
            frmGaugeProp.GaugeChanged += new EventHandler(frmGaugeProperties_GaugeChanged);
            // The handler stays attached only while the modal dialog is open, so edits after it
            // closes cannot create gauges.
            frmGaugeProp.ShowDialog();
            frmGaugeProp.GaugeChanged -= new EventHandler(frmGaugeProperties_GaugeChanged);
            frmGaugeProp.Close();
        }

        /// <summary>
        /// Allows labels to be created at run-time and placed on the designer
        /// </summary>
        public void NewLabel()
        {
            //New Label
            LabelProperties frmLblProp = new LabelProperties();

            //Bind to events and then close properties
            frmLblProp.LabelChanged += new EventHandler(frmLabelProperties_LabelChanged);
            frmLblProp.ShowDialog();
            frmLblProp.LabelChanged -= new EventHandler(frmLabelProperties_LabelChanged); 
            frmLblProp.Dispose();
        }

        /// <summary>
        /// Allows the current designer and all objects on it to be switched between
        /// design and runtime mode.
        /// </summary>
        public void SwitchModes()
        {
            //Fire an event notifying that we switched modes
            OnModeSwitch(EventArgs.Empty);
        }

        /// <summary>
        /// This function is used to delete any selected gauges on the form.
        /// </summary>
        public void DeleteSelectedItems()
        {
            //Validate user is certain they want to delete controls
            List<Control> controls = GetSelectedControls();

            if (controls.Count > 0)
            {
                // The designer type's enum name is used in the prompt text.
                string s = "Are you sure you want to delete the selected item(s) from the " + _designerType + "?";

                if (MessageBox.Show(s, "Confirm Delete Controls",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    //Loop through the controls and delete them
                    foreach (Control control in controls)
                        _tabPages[_currentTabPage].Controls.Remove(control);
                }
            }
        }

        /// <summary>
        /// This function is used to remove all designer objects from the current tab.
        /// </summary>
        public void ClearDesigner()
        {
            if (_tabPages.Count > 0)
            {
                // The loop runs backwards so RemoveAt does not shift controls that are still to be
                // visited.
                for (int i = _tabPages[_currentTabPage].Controls.Count - 1; i > -1; i--)
                {
                    Control control = _tabPages[_currentTabPage].Controls[i];
                    if (control is ISelectableDesignerObject)
                        _tabPages[_currentTabPage].Controls.RemoveAt(i);
                }
            }
        }

        public void AlignToLeft()
        {
            List<Control> controlList = GetSelectedControls();

            //Loop through the list and determine the leftmost edge
            int iLeftmostEdge = Int32.MaxValue;
            foreach (Control c1 in controlList)
            {
                iLeftmostEdge = Math.Min(iLeftmostEdge, c1.Left);
            }

            //Loop through the selected controls and perform the alignment
            foreach (Control c in controlList)
            {
                c.Left = iLeftmostEdge;
            }
        }

        public void AlignToCenter()
        {
            List<Control> controlList = GetSelectedControls();

            int iLeftmostEdge = Int32.MaxValue;
            int iRightmostEdge = Int32.MinValue;


            //Determine the overall left and right most edges of the users selection
            foreach (Control c in controlList)
            {
                iLeftmostEdge = Math.Min(iLeftmostEdge, c.Left);
                iRightmostEdge = Math.Max(iRightmostEdge, c.Right);
            }

            //Calculate the normal centroid
            if (iLeftmostEdge < iRightmostEdge)
            {
                // For example, edges 10 and 110 give a middle of 60; a control spanning 20 to 40
                // has middle 30 and moves right by 30.
                int iCurMiddle = (iLeftmostEdge + iRightmostEdge) / 2;

                //Move every control so that its middle is at the middle of the selection
                foreach (Control c in controlList)
                {
                    int iMiddle = (c.Left + c.Right) / 2;
                    c.Left += iCurMiddle - iMiddle;
                }
            }
        }

        public void AlignToRight()
        {
            List<Control> controlList = GetSelectedControls();

            int iRightmostEdge = Int32.MinValue;

            foreach (Control c in controlList)
            {
                iRightmostEdge = Math.Max(iRightmostEdge, c.Right);
            }

            foreach (Control c in controlList)
            {
                c.Left += iRightmostEdge - c.Right;
            }
        }

        public void AlignToTop()
        {
            List<Control> controlList = GetSelectedControls();

            int iTopmostEdge = Int32.MaxValue;

            foreach (Control c in controlList)
            {
                iTopmostEdge = Math.Min(iTopmostEdge, c.Top);
            }

            foreach (Control c in controlList)
            {
                c.Top = iTopmostEdge;
            }
        }

        public void AlignToMiddle()
        {
            List<Control> controlList = GetSelectedControls();

            int iTopmostEdge = Int32.MaxValue;
            int iBottommostEdge = Int32.MinValue;

            foreach (Control c in controlList)
            {
                iTopmostEdge = Math.Min(iTopmostEdge, c.Top);
                iBottommostEdge = Math.Max(iBottommostEdge, c.Bottom);
            }

            if (iTopmostEdge < iBottommostEdge)
            {
                int iCurMiddle = (iTopmostEdge + iBottommostEdge) / 2;

                foreach (Control c in controlList)
                {
                    int iMiddle = (c.Top + c.Bottom) / 2;
                    c.Top = c.Top + iCurMiddle - iMiddle;
                }
            }
        }

        public void AlignToBottom()
        {
            List<Control> controlList = GetSelectedControls();

            int iBottommostEdge = Int32.MinValue;

            foreach (Control c in controlList)
            {
                iBottommostEdge = Math.Max(iBottommostEdge, c.Bottom);
            }

            foreach (Control c in controlList)
            {
                c.Top = c.Top + iBottommostEdge - c.Bottom;
            }
        }

        public void ExpandToTallest()
        {
            List<Control> controlList = GetSelectedControls();

            int iGreatestHeight = Int32.MinValue;

            foreach (Control c in controlList)
            {
                iGreatestHeight = Math.Max(iGreatestHeight, c.Height);
            }

            foreach (Control c in controlList)
            {
                c.Height = iGreatestHeight;
            }
        }

        public void ExpandToWidest()
        {
            List<Control> controlList = GetSelectedControls();

            int iGreatestWidth = Int32.MinValue;

            foreach (Control c in controlList)
            {
                iGreatestWidth = Math.Max(iGreatestWidth, c.Width);
            }

            foreach (Control c in controlList)
            {
                c.Width = iGreatestWidth;
            }
        }

        public void ShrinkToShortest()
        {
            List<Control> controlList = GetSelectedControls();

            int iShortestHeight = Int32.MaxValue;

            foreach (Control c in controlList)
            {
                iShortestHeight = Math.Min(iShortestHeight, c.Height);
            }

            foreach (Control c in controlList)
            {
                c.Height = iShortestHeight;
            }
        }

        public void ShrinkToNarrowest()
        {
            List<Control> controlList = GetSelectedControls();

            int iNarrowestWidth = Int32.MaxValue;

            foreach (Control c in controlList)
            {
                iNarrowestWidth = Math.Min(iNarrowestWidth, c.Width);
            }

            foreach (Control c in controlList)
            {
                c.Width = iNarrowestWidth;
            }
        }

        /// <summary>
        /// Returns a list of controls that are currently selected on the form
        /// </summary>
        /// <returns>A list of controls that are currently selected on the form</returns>
        private List<Control> GetSelectedControls()
        {
            //Create a new list to store the controls that are currently highlighted
            List<Control> controlList = new List<Control>();
            
            //Check that tab pages are visible
            if (_tabPages.Count > 0)
            {
                //Loop through the controls and check their selected state
                foreach (Control control in _tabPages[_currentTabPage].Controls)
                {
                    ISelectableDesignerObject o = control as ISelectableDesignerObject;

                    //If the cast was successful and the control is selected, add it to our return collection
                    if (o != null && o.IsSelected)
                        controlList.Add(control);
                }
            }
            
            return controlList;
        }

        public List<FENNORIO.Parameters.ECMParameter> GetParameterList()
        {
            //Collect the parameters of the gauges
            List<FENNORIO.Parameters.ECMParameter> parameters = new List<FENNORIO.Parameters.ECMParameter>();

            //Check if tab pages are visible
            if (_tabPages.Count > 0)
            {
                //Loop through each control
                foreach (Control control in _tabPages[_currentTabPage].Controls)
                {
                    //Check if it is a gauge
                    if (control is Gauge)
                    {
                        //Get the parameter id
                        long id = ((Gauge)control).ECMParameterID;
                        FENNORIO.Parameters.ECMParameter p;
                        // Parameters are taken only from the current tab, and gauges on the same
                        // ID add the parameter once for each gauge.
                        if (Config.Instance.ECMParamCollection.TryGetValue(id, out p))
                            parameters.Add(p);
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Resets all gauges back to zero
        /// </summary>		
        public void ResetAllGaugeValues()
        {
            if (_tabPages.Count > 0)
            {
                //Loop through each control
                foreach (Control control in _tabPages[_currentTabPage].Controls)
                {
                    //Check if it is a gauge
                    if (control is Gauge)
                        ((Gauge)control).ECMValue = 0;
                }
            }
        }

        /// <summary>
        /// Updates the designer using the data consumer paradigm
        /// </summary>
        /// <param name="dataParameters">Collection of updated ECM parameters</param>
        public void UpdateData(BelderiaMessage dataParameters)
        {
            //Gauges are set on the UI thread; the communication thread hands the update over
            if (InvokeRequired)
            {
                BeginInvoke(new Action<BelderiaMessage>(UpdateData), dataParameters);
                return;
            }
            //Determine if it has been long enough since our last update
            if (DateTime.Now.Subtract(lastUpdateTime).TotalMilliseconds >= maxUpdateRate)
            {
                //Ensure that tab pages are visible
                if (_tabPages.Count > 0)
                {
                    foreach (Control control in _tabPages[_currentTabPage].Controls)
                    {
                        FENNORIO.Parameters.ECMParameter param;

                        //If the control is a gauge, check for updated values
                        if (control is Gauge)
                        {
                            Gauge gauge = (Gauge)control;

                            // Values come from the shared parameter collection, not from the
                            // incoming message; gauges with unknown IDs keep their old value.
                            if (Config.Instance.ECMParamCollection.TryGetValue(gauge.ECMParameterID, out param))
                                gauge.ECMValue = (double)param.Value;
                        }
                    }
                    //Update the last update time
                    lastUpdateTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Gets the Designer Type for Dashboards, Snap Shots, Work Spaces and System Health
        /// </summary>
        /// <returns>An XmlDocument instance in the shape of the control</returns>
        public XmlDocument Serialize()
        {
            XmlDocument doc = new XmlDocument();
            string strXML = "";
            int xOffset=0;
            int yOffset=0;

            strXML = "<MaxUpdateRate>" + this.MaxUpdateRate + "</MaxUpdateRate>";
            foreach (TabPage tabPage in _tabPages)
            {
                if (tabPage.Text != "+")
                {
                    // Each tab's objects are shifted by that tab's own offsets.
                    GetGaugeOffsets(tabPage, ref xOffset, ref yOffset);
                    string tabs = "<TabPage>" + System.Security.SecurityElement.Escape(tabPage.Text) + "</TabPage>";
                    strXML += tabs;

                    foreach (Control c in tabPage.Controls)
                    {
                        if (c is IVisualSerializer)
                        {
                            // The same doc variable is reused here and its content is replaced by
                            // LoadXml before returning, so the method always returns the wrapped
                            // designer document.
                            doc = ((IVisualSerializer)c).Serialize(xOffset, yOffset);
                            strXML += doc.InnerXml;
                        }
                    }
                }
            }

            //Wrap the XML text in the designer type element
            strXML = "<" + this.DesignerType + ">" + strXML + "</" + this.DesignerType + ">";

            //Save it
            doc.LoadXml(strXML);
            return doc;
        }

      /// <summary>
      /// Receives the Designer Type XML document for Dashboards, Snap Shots, Work Spaces and System Health
      /// </summary>
      /// <param name="doc">The XmlDocument instance</param>
        public void Deserialize(XmlDocument doc)
        {
            // Deserialize expects a Workspace root node that holds one child per designer type; a
            // document without Workspace makes layout null and the next call throws.
            XmlNode layout = doc.SelectSingleNode("Workspace");
            XmlNode childNode = layout.SelectSingleNode(this.DesignerType.ToString());
            
            if (childNode != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // This flag stops _tabControl_Selected from adding tabs or switching the
                    // current page while tabs are cleared and rebuilt.
                    loading = true;
                    // Both the list and the tab control are emptied, including the "+" tab, which
                    // AddTabPage looks up and removes by name.
                    _tabPages.Clear();
                    _tabControl.TabPages.Clear();

                    //Get each child node and determine its type
                    foreach (XmlNode node in childNode.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case ("TabPage"):
                                String s = node.InnerText;
                                // "+" is skipped because AddTabPage always appends a fresh "+" tab.
                                // A Gauge or Label before any TabPage adds "Main" first.
                                if (s != "+")
                                    AddTabPage(s);
                                break;
                            case ("Gauge"):
                                //Check if there are tab pages, if not we need to add the main tab
                                if (_tabControl.TabCount == 0)
                                    AddTabPage("Main");

                                //Desrialize the gauge
                                Gauge newGauge = new Gauge(this.ApplicationMode, node);

                                //Add the gauge to our designer
                                _tabPages[_currentTabPage].Controls.Add(newGauge);

                                //Wire up the event handlers
                                WireGaugeHandlers(newGauge);
                                break;

                            case ("Label"):
                                //Check if there are tab pages, if not we need to add the main tab
                                if (_tabControl.TabCount == 0)
                                    AddTabPage("Main");

                                //Deserialize the label
                                DesignerLabel newLabel = new DesignerLabel(this.ApplicationMode, node);

                                //Add the label to our designer
                                _tabPages[_currentTabPage].Controls.Add(newLabel);

                                //Wire up the event handlers
                                WireLabelHandlers(newLabel);
                                break;

                            case ("MaxUpdateRate"):
                                // Double.Parse uses the current culture, matching how Serialize
                                // wrote the value through string concatenation.
                                this.MaxUpdateRate = Double.Parse(node.InnerText);
                                break;
                        }
                    }
                    //Check if there are tab pages, if not we need to add the main tab
                    if (_tabControl.TabCount == 0)
                        AddTabPage("Main");
                }

                //Clean up
                finally
                {
                    Cursor.Current = Cursors.Default;
                    // Selecting a tab here happens while loading is still true, so the Selected
                    // handler does not treat it as a user switch.
                    if (_tabPages.Count > 0)
                        _tabControl.SelectedTab = _tabPages[0];
                    // The current page is reset whether or not loading threw, so later lookups
                    // always index the first tab.
                    _currentTabPage = 0;
                    loading = false;
                }
            }
            else
            {
                MessageBox.Show("Designer configuration information not found", "Deserialize Unsuccessful", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }
            this.Refresh();
         }

        /// <summary>
        /// Called when the copy button is pressed
        /// </summary>		
        private void newGauge_CopyClick(object sender, EventArgs e)
        {
            this.CopyItemsToClipboard();
        }
        
        /// <summary>
        /// Called when the paste button is pressed
        /// </summary>	
        private void newGauge_PasteClick(object sender, EventArgs e)
        {
            this.PasteItemsFromClipboard();
        }

        /// <summary>
        /// Called when the copy button is pressed on the label
        /// </summary>		
        private void objLabel_CopyClick(object sender, EventArgs e)
        {
            this.CopyItemsToClipboard();
        }

        /// <summary>
        /// Called when the paste button is pressed on the label
        /// </summary>		
        private void objLabel_PasteClick(object sender, EventArgs e)
        {
            this.PasteItemsFromClipboard();
        }

        /// <summary>
        /// Called when a designer label object is clicked
        /// </summary>		
        private void objLabel_SelectDesignerObject(object sender, MouseEventArgs e)
        {
            this.HandleSelectedDesignerObject(sender, DesignerObjects.DesignerLabel, e);
        }

        /// <summary>
        /// Called when a designer gauge object is clicked
        /// </summary>		
        private void newGauge_SelectDesignerObject(object sender, MouseEventArgs e)
        {
            this.HandleSelectedDesignerObject(sender, DesignerObjects.Gauge, e);
        }

        /// <summary>
        /// This function is used to toggle whether a designer object is selected or not
        /// </summary>
        private void HandleSelectedDesignerObject(Object sender, DesignerObjects obj, MouseEventArgs e)
        {
            //Get a reference to the selected designer object collection
            SelectedDesignerObjectCollection SS = Config.Instance.SelectedDesignerObjects;
            DesignerObjectClipboard doc = Config.Instance.DesignerObjectClipboard;

            //Handle any events that occur on the shared collection
            //Each handler is removed first so that it is subscribed only once
            SS.CopyEnabled -= new EventHandler(SDOCollection_CopyEnabled);
            SS.CopyEnabled += new EventHandler(SDOCollection_CopyEnabled);
            SS.CopyDisabled -= new EventHandler(SDOCollection_CopyDisabled);
            SS.CopyDisabled += new EventHandler(SDOCollection_CopyDisabled);
            doc.PasteEnabled -= new EventHandler(doc_PasteEnabled);
            doc.PasteEnabled += new EventHandler(doc_PasteEnabled);
            doc.PasteDisabled -= new EventHandler(doc_PasteDisabled);
            doc.PasteDisabled += new EventHandler(doc_PasteDisabled);

            //If the control key was not pressed when we selected a designer object, we will not append the
            //object to our collection of other selected objects. Instead we will remove all the other selected
            //objects and clear our collection.
            if (!ControlKeyIsPressed && e.Button != MouseButtons.Right)
            {
                if (_tabPages.Count > 0)
                {
                    foreach (Control c in _tabPages[_currentTabPage].Controls)
                    {
                        if (c is DesignerLabel)
                        {
                            ((DesignerLabel)c).IsSelected = false;

                            //Check through out selected collection
                            for (int i = 0; i < SS.Count; i++)
                            {
                                // Removing while counting upward shifts the next item into index
                                // i, and that item is then skipped.
                                if (SS.Item(i) == c)
                                    SS.Remove(i);
                            }
                        }

                        if (c is Gauge)
                        {
                            ((Gauge)c).IsSelected = false;

                            //Check through out selected collection
                            for (int i = 0; i < SS.Count; i++)
                            {
                                if (SS.Item(i) == c)
                                    SS.Remove(i);
                            }
                        }
                    }
                }
            }

            //Perform an operation on the object based on what type it is (label or gauge)
            switch (obj)
            {
                case DesignerObjects.DesignerLabel :
                    // A left click on a selected object toggles it off, while a right click always
                    // leaves it selected.
                    if (((DesignerLabel)sender).IsSelected && e.Button != MouseButtons.Right)
                    {
                        //Set the control back to unselected
                        ((DesignerLabel)sender).IsSelected = false;

                        //Remove it from our collection
                        for (int i = 0; i < SS.Count; i++)
                        {
                            if (SS.Item(i) == sender)
                                SS.Remove(i);
                        }
                    }
                    else
                    {
                        //Set the control to selected
                        ((DesignerLabel)sender).IsSelected = true;

                        //Add it to our collection
                        SS.Add((ISelectableDesignerObject)sender);
                    }
                    break;

                case DesignerObjects.Gauge :
                    if (((Gauge)sender).IsSelected && e.Button != MouseButtons.Right)
                    {
                        //Set the control back to unselected
                        ((Gauge)sender).IsSelected = false;

                        //Remove it from our collection
                        for (int i = 0; i < SS.Count; i++)
                        {
                            if (SS.Item(i) == sender)
                                SS.Remove(i);
                        }
                    }
                    else
                    {
                        //Set the control to selected
                        ((Gauge)sender).IsSelected = true;

                        //Add it to our collection
                        SS.Add((ISelectableDesignerObject)sender);
                    }
                    break;
            }
            
            //If we invoked this function, then a designer object was clicked.
            //We should fire an event notifying that our selected designer objects changed
            this.OnSelectedControlsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Subscription method that allows us to indicate a control key is being pressed on a designer object
        /// </summary>	
        private void objLabel_ControlKeyDown(object sender, EventArgs e)
        {
            //Indicate the control key is pressed
            ControlKeyIsPressed = true;
        }

        /// <summary>
        /// Subscription method that allows us to indicate a control key was released on a designer object
        /// </summary>		
        private void objLabel_ControlKeyUp(object sender, EventArgs e)
        {
            //Indicate the control key is released
            ControlKeyIsPressed = false;
        }

        /// <summary>
        /// Subscription method that allows us to indicate a control key is being pressed on a designer object
        /// </summary>		
        private void newGauge_ControlKeyDown(object sender, EventArgs e)
        {
            //Indicate the control key is pressed
            ControlKeyIsPressed = true;
        }

        /// <summary>
        /// Subscription method that allows us to indicate a control key was released on a designer object
        /// </summary>		
        private void newGauge_ControlKeyUp(object sender, EventArgs e)
        {
            //Indicate the control key is released
            ControlKeyIsPressed = false;
        }

        /// <summary>
        /// Called when the mnu Copy is clicked from the designer pop up menu
        /// </summary>		
        private void mnuDesignerPopup_Copy_Click(object sender, EventArgs e)
        {
            this.CopyItemsToClipboard();
        }

        /// <summary>
        /// Called when the mnu Paste is clicked from the designer pop up menu
        /// </summary>		
        private void mnuDesignerPopup_Paste_Click(object sender, EventArgs e)
        {
            this.PasteItemsFromClipboard();
        }

        /// <summary>
        /// Subscribed to the copy enabled event that is raised anytime a control is added
        /// to the shared <code>SelectedDesignerObjectCollection</code>
        /// </summary>		
        private void SDOCollection_CopyEnabled(object sender, EventArgs e)
        {
            mnuDesignerPopup_Copy.Enabled = true;
        }

        /// <summary>
        /// Subscribed to the copy disabled event that is raised anytime a control is removed
        /// from the shared <code>SelectedDesignerObjectCollection</code>
        /// </summary>		
        private void SDOCollection_CopyDisabled(object sender, EventArgs e)
        {
            mnuDesignerPopup_Copy.Enabled = false;
        }

        /// <summary>
        /// Subscribed to the paste enabled event raised anytime an item is added to the
        /// shared <code>DesignerObjectClipboard</code> collection
        /// </summary>		
        private void doc_PasteEnabled(object sender, EventArgs e)
        {
            mnuDesignerPopup_Paste.Enabled = true;
        }

        /// <summary>
        /// Subscribed to the paste disabled event raised anytime an item is removed from the
        /// shared <code>DesignerObjectClipboard</code> collection
        /// </summary>		
        private void doc_PasteDisabled(object sender, EventArgs e)
        {
            mnuDesignerPopup_Paste.Enabled = false;
        }

        #endregion

        #region "Helper Functions"

        /// <summary>
        /// Determines how far the serializable objects on the given tab lie beyond the top and left edges
        /// </summary>
        /// <param name="tabPage">The tab whose objects are measured</param>
        /// <param name="xOffset">Receives the horizontal offset</param>
        /// <param name="yOffset">Receives the vertical offset</param>
        private void GetGaugeOffsets(TabPage tabPage, ref int xOffset, ref int yOffset)
        {
            xOffset = 0;
            yOffset = 0;

            if (_tabPages.Count > 0)
            {
                //Find the smallest (most negative) location of any serializable object
                foreach (Control control in tabPage.Controls)
                {
                    if (control is IVisualSerializer)
                    {
                        if (control.Location.X < xOffset)
                            xOffset = control.Location.X;
                        if (control.Location.Y < yOffset)
                            yOffset = control.Location.Y;
                    }
                }
            }

            //Return the offsets as positive distances
            xOffset = Math.Abs(xOffset);
            yOffset = Math.Abs(yOffset);
        }

        /// <summary>
        /// Wires up label handlers for a given label object
        /// </summary>
        /// <param name="objLabel">The instance of the label class to wire up.</param>
        private void WireLabelHandlers(DesignerLabel objLabel)
        {
            objLabel.MouseMove += new MouseEventHandler(this.objLabel_MouseMove);
            objLabel.ModeSwitch += new EventHandler(this.objLabel_ModeSwitch);
            objLabel.NewGauge += new EventHandler(this.objLabel_NewGauge);
            objLabel.NewLabel += new EventHandler(this.objLabel_NewLabel);
            objLabel.SelectDesignerObject += new MouseEventHandler(this.objLabel_SelectDesignerObject);
            objLabel.ControlKeyDown += new EventHandler(this.objLabel_ControlKeyDown);
            objLabel.ControlKeyUp += new EventHandler(this.objLabel_ControlKeyUp);
            objLabel.CopyClick += new EventHandler(this.objLabel_CopyClick);
            objLabel.PasteClick += new EventHandler(this.objLabel_PasteClick);
        }

        /// <summary>
        /// Wires up gauge handlers for a given gauge object
        /// </summary>
        /// <param name="newGauge">The instance of the gauge to wire up.</param>
        private void WireGaugeHandlers(Gauge newGauge)
        {
            newGauge.MouseMove += new MouseEventHandler(this.Gauge_MouseMove);
            newGauge.ModeSwitch += new EventHandler(this.newGauge_ModeSwitch);
            newGauge.NewGauge += new EventHandler(this.newGauge_NewGauge);
            newGauge.NewLabel += new EventHandler(this.newGauge_NewLabel);
            newGauge.SelectDesignerObject += new MouseEventHandler(this.newGauge_SelectDesignerObject);
            newGauge.ControlKeyDown += new EventHandler(this.newGauge_ControlKeyDown);
            newGauge.ControlKeyUp += new EventHandler(this.newGauge_ControlKeyUp);
            newGauge.moveKeysPress += new KeyEventHandler(this.newGauge_moveKeysPress);
            newGauge.CopyClick += new EventHandler(this.newGauge_CopyClick);
            newGauge.PasteClick += new EventHandler(this.newGauge_PasteClick);
        }

        /// <summary>
        /// Called to handle positioning and display the semi-transparent select area.
        /// </summary>
        private void HandleRectangle()
        {
            //Move the location of the Selector Panel to the last clicked point and size it back down to 1px
            _tabPages[_currentTabPage].Controls.Add(_panel);
            _panel.Location = _mouseClickLocation;
            // A 1x1 size makes the first MouseMove grow the rectangle from the click point.
            _panel.Size = new Size(1, 1);
            //Enable panel
            _panel.Visible = true;
            //Always place panel behind controls so that movement of objects doesn't gets blocked
            _panel.SendToBack();
        }

        /// <summary>
        /// Called to select any objects intersecting the select area; performs a check of each control
        /// within the current tab.
        /// </summary>
        private void FindIntersectingObjects()
        {
            Rectangle selectRectangle = new Rectangle(_panel.Location, _panel.Size);
            //Enable ControlKeyIsPressed to prevent selected objects from being deselected
            this.ControlKeyIsPressed = true;
            //Loop through the controls of the current tab
            foreach (Control control in _tabPages[_currentTabPage].Controls)
            {
                if (control is ISelectableDesignerObject)
                {
                    //Calculate the control's area
                    Rectangle controlRect = new Rectangle(control.Location, control.Size);

                    //See if this control is included in the selection
                    if (selectRectangle.IntersectsWith(controlRect))
                    {
                        //Control is intersecting; type of control determines how to call the select event
                        if (control is Gauge)
                        {
                            // The synthetic left click goes through the object's own select event,
                            // so it follows the same toggle path as a mouse click. An object that
                            // is already selected is therefore deselected.
                            MouseEventArgs gaugeClick = new MouseEventArgs(MouseButtons.Left, 1, this._mouseClickLocation.X, this._mouseClickLocation.Y, 0);
                            ((Gauge)control).OnSelectDesignerObject(gaugeClick);
                        }
                        else if (control is DesignerLabel)
                        {
                            MouseEventArgs labelClick = new MouseEventArgs(MouseButtons.Left, 1, this._mouseClickLocation.X, this._mouseClickLocation.Y, 0);
                            ((DesignerLabel)control).OnSelectDesignerObject(labelClick);
                        }
                    }
                }
            }
            this.ControlKeyIsPressed = false;
        }

        /// <summary>
        /// Adds a tab page to the external tab with the passed in title
        /// </summary>
        /// <param name="title">The title for the new tab page.</param>
        private void AddTabPage(String title)
        {
            // This flag stops the Selected event raised by the tab insertion and selection below
            // from re-entering AddTabPage through the "+" tab.
            newTab = true;
            //Add a tab to the left of the currently positioned +
            String tabTitle = title;
            TabPage tabPage = new TabPage(tabTitle);
            tabPage.BackColor = System.Drawing.Color.White;
            tabPage.HorizontalScroll.Enabled = true;
            tabPage.VerticalScroll.Enabled = true;
            tabPage.AutoScroll = true;
            _tabPages.Add(tabPage);
            _tabControl.Controls.Add(tabPage);
            tabPage.MouseDown += new MouseEventHandler(this.Designer_MouseDown);
            tabPage.MouseMove += new MouseEventHandler(this.Designer_MouseMove);
            tabPage.MouseUp += new MouseEventHandler(this.Designer_MouseUp);
            tabPage.MouseClick += new MouseEventHandler(this.page_MouseClick);

            //Add a new + tab
            TabPage lastTabPage = _tabPages.Find(name => name.Text == "+");
            // The "+" tab is removed and recreated so it stays the last tab after the new page is
            // appended.
            _tabControl.Controls.Remove(lastTabPage);
            _tabPages.Remove(lastTabPage);
            TabPage anotherTabPage = new TabPage("+");
            _tabPages.Add(anotherTabPage);
            _tabControl.Controls.Add(anotherTabPage);

            //Select the new tab
            _tabControl.SelectedTab = _tabPages.Find(name => name.Text == tabTitle);
            _currentTabPage = _tabPages.FindIndex(name => name.Text == tabTitle);
            // The counter only grows, so default names follow "View 1", "View 2" and so on even
            // after tabs are deleted; loaded tabs also advance it.
            tabViewCount++;
            newTab = false;

            //Notify subscribers that a new tab was added
            tabSwitched(true);
        }
        #endregion

        #region "Cut/Copy/Paste functions"

        /// <summary>
        /// Copies the selected items to the clipboard (for use on a new window in the same application).
        /// </summary>
        public void CopyItemsToClipboard()
        {
            //Clear our collection of stored items
            Config.Instance.DesignerObjectClipboard.Clear();

            //Check that tab pages are visible
            if (_tabPages.Count > 0)
            {
                //Loop through designer objects; determine which of them are selected and append them to our clipboard
                foreach (Control c in _tabPages[_currentTabPage].Controls)
                {
                    if (c is ISelectableDesignerObject && ((ISelectableDesignerObject)c).IsSelected)
                    {
                        if (c is IVisualSerializer)
                        {
                            // Copied objects are serialized with zero offsets so their stored
                            // positions are their current ones.
                            XmlDocument doc = ((IVisualSerializer)c).Serialize(0, 0);
                            Config.Instance.DesignerObjectClipboard.Add(doc);
                        }
                        else if (c is ISerializer)
                        {
                            XmlDocument doc = ((ISerializer)c).Serialize();
                            Config.Instance.DesignerObjectClipboard.Add(doc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pastes the items in the cache to the designer
        /// </summary>
        public void PasteItemsFromClipboard()
        {
            //Check we have items to paste
            if (Config.Instance.DesignerObjectClipboard.Count > 0)
            {
                //Determine the upper left most location of the items to ensure they are all replicated properly
                XmlNode node;
                int startingX = 0;
                int startingY = 0;
                bool startingFound = false;

                foreach (XmlDocument doc in Config.Instance.DesignerObjectClipboard)
                {
                    node = doc.FirstChild;
                    int newX = Convert.ToInt32(node.Attributes["LocationX"].Value);
                    int newY = Convert.ToInt32(node.Attributes["LocationY"].Value);

                    if (!startingFound)
                    {
                        startingX = newX;
                        startingY = newY;
                        startingFound = true;
                    }
                    else
                    {
                        // The upper-left item is replaced only when it lies both further left and
                        // higher than the current pick, so an item further left but lower leaves
                        // the first item's corner as the paste anchor. For example, items at
                        // (50,10) then (20,40) keep (50,10).
                        if (newX < startingX && newY < startingY)
                        {
                            startingX = newX;
                            startingY = newY;
                        }
                    }
                }

                //Read the XML back
                foreach (XmlDocument doc in Config.Instance.DesignerObjectClipboard)
                {
                    node = doc.FirstChild;
                    int newX = Convert.ToInt32(node.Attributes["LocationX"].Value);
                    int newY = Convert.ToInt32(node.Attributes["LocationY"].Value);

                    //Determine the object type and create it
                    switch (node.Name)
                    {
                        case ("Gauge"):
                            //Create the new gauge
                            Gauge newGauge = new Gauge(this.ApplicationMode, node);
                            // Each pasted item keeps its distance from the anchor item and is
                            // placed relative to the last click. For example, a click at
                            // (100,100), an anchor at (20,30) and an item at (60,30) give
                            // (140,100).
                            int x = (_mouseClickLocation.X + newX - startingX);
                            int y = (_mouseClickLocation.Y + newY - startingY);

                            //Set the location, wire up the event handlers, and add the gauge to our designer
                            newGauge.Location = new Point(x, y);
                            _tabPages[_currentTabPage].Controls.Add(newGauge);
                            WireGaugeHandlers(newGauge);
                            newGauge.BringToFront();

                            //Move it over a bit to avoid stacking
                            _mouseClickLocation = new Point(_mouseClickLocation.X + 5, _mouseClickLocation.Y + 5);
                            break;

                        case ("Label"):
                            //Create the new label
                            DesignerLabel newLabel = new DesignerLabel(this.ApplicationMode, node);
                            // Labels use the location the DesignerLabel constructor read from the
                            // XML rather than the parsed LocationX and LocationY, so the offset is
                            // relative to that constructed location.
                            int x1 = (_mouseClickLocation.X + newLabel.Location.X - startingX);
                            int y1 = (_mouseClickLocation.Y + newLabel.Location.Y - startingY);

                            //Set the location, wire up the event handlers, and add the label to our designer
                            newLabel.Location = new Point(x1, y1);
                            _tabPages[_currentTabPage].Controls.Add(newLabel);
                            WireLabelHandlers(newLabel);
                            newLabel.BringToFront();

                            //Move it over a bit to avoid stacking
                            _mouseClickLocation = new Point(_mouseClickLocation.X + 5, _mouseClickLocation.Y + 5);
                            break;
                    }
                }
            }
        }
        #endregion
        #region "Select functions"

        /// <summary>
        /// Deselects all controls on the designer
        /// </summary>
        public void DeselectAllDesignerObjects()
        {
            //Deselect all designer objects
            foreach (Control c in _tabPages[_currentTabPage].Controls)
            {
                if (c is ISelectableDesignerObject)
                    ((ISelectableDesignerObject)c).IsSelected = false;
            }

            //Reset the object collection
            Config.Instance.SelectedDesignerObjects.Clear();

            //No object is currently selected
            OnSelectedControlsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Shows the properties for the selected object
        /// </summary>
        public void ShowPropertiesForSelectedObject()
        {
            foreach (Control c in _tabPages[_currentTabPage].Controls)
                switch (c.GetType().ToString())
                {
                    case ("FENNORIO.Gauges.DesignerLabel"):
                        if (((DesignerLabel)c).IsSelected)
                            ((DesignerLabel)c).ShowProperties();
                        break;

                    case ("FENNORIO.Gauges.Gauge"):
                        if (((Gauge)c).IsSelected)
                            ((Gauge)c).ShowProperties();
                        break;
                }
        }
        #endregion
    }
}
