namespace FENNORIO.Gauges
{
    using Dundas.Gauges.WinControl;
    using FENNORIO.Collections;
    using FENNORIO.Common;
    using FENNORIO.Configuration;
    using FENNORIO.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class Gauge : GaugeContainer, IVisualSerializer, ISelectableDesignerObject
    {
        // Components
        private System.ComponentModel.Container components = null;
        private ContextMenu mnuGaugePopup;
        private MenuItem mnuGaugePopup_SwitchModes;
        private MenuItem mnuGaugePopup_Bar1;
        private MenuItem mnuGaugePopup_NewGauge;
        private MenuItem mnuGaugePopup_NewLabel;
        private MenuItem mnuGaugePopup_Bar2;
        private MenuItem mnuGaugePopup_Copy;
        private MenuItem mnuGaugePopup_Paste;
        private MenuItem mnuGaugePopup_Bar3;
        private MenuItem mnuGaugePopup_Remove;
        private MenuItem mnuGaugePopup_Bar4;
        private MenuItem mnuGaugePopup_BringToFront;
        private MenuItem mnuGaugePopup_SendToBack;
        private MenuItem mnuGaugePopup_Bar5;
        private MenuItem mnuGaugePopup_Properties;

        #region Event Triggers
        public event KeyEventHandler moveKeysPress;
        public event MouseEventHandler SelectDesignerObject;
        public event EventHandler ControlKeyDown;
        public event EventHandler ControlKeyUp;

        public event EventHandler ModeSwitch;
        public event EventHandler NewGauge;
        public event EventHandler NewLabel;
        public event EventHandler CopyClick;
        public event EventHandler PasteClick;
        public event EventHandler Delete;

        public void OnMoveKeysPress(KeyEventArgs e)
        {
            if (this.moveKeysPress != null)
                this.moveKeysPress(this, e);
        }

        public void OnSelectDesignerObject(MouseEventArgs e)
        {
            if (this.SelectDesignerObject != null)
                this.SelectDesignerObject(this, e);
        }

        private void OnControlKeyDown(EventArgs e)
        {
            if (this.ControlKeyDown != null)
                this.ControlKeyDown(this, e);
        }

        private void OnControlKeyUp(EventArgs e)
        {
            if (this.ControlKeyUp != null)
                this.ControlKeyUp(this, e);
        }

        protected virtual void OnModeSwitch(EventArgs e)
        {
            if (this.ModeSwitch != null)
                this.ModeSwitch(this, e);
        }

        protected virtual void OnNewGauge(EventArgs e)
        {
            if (this.NewGauge != null)
                this.NewGauge(this, e);
        }

        protected virtual void OnNewLabel(EventArgs e)
        {
            if (this.NewLabel != null)
                this.NewLabel(this, e);
        }

        protected virtual void OnCopyClick(EventArgs e)
        {
            if (this.CopyClick != null)
                this.CopyClick(this, e);
        }

        protected virtual void OnPasteClick(EventArgs e)
        {
            if (this.PasteClick != null)
                this.PasteClick(this, e);
        }

        protected virtual void OnDelete(EventArgs e)
        {
            if (this.Delete != null)
                this.Delete(this, e);
        }
        #endregion
        #region Private Methods
        //Resize
        private void ResizeGauge(MouseEventArgs e)
        {
            switch (MouseResizeLocation)
            {
                case CursorLocations.Inside:
                    break;
                case CursorLocations.BottomRightEdge:
                    if (e.Y < 10)
                        this.Height = 10; else this.Height = e.Y;
                    if (e.X < 10)
                        this.Width = 10; else this.Width = e.X;
                    break;
                case CursorLocations.LeftEdge:
                    this.Width -= e.X;
                    if (this.Width < 10)
                        this.Width = 10;
                    else
                        this.Location=new Point(this.Location.X + e.X, this.Location.Y);
                    break;
                case CursorLocations.RightEdge:
                    if (e.X < 10)
                        this.Width = 10; else this.Width = e.X;
                    break;
                case CursorLocations.BottomEdge:
                    if (e.Y < 10)
                        this.Height = 10; else this.Height = e.Y;
                    break;
                case CursorLocations.TopEdge:
                    this.Height -= e.Y;
                    if (this.Height < 10)
                        this.Height = 10;
                    else
                        this.Location = new Point(this.Location.X, this.Location.Y + e.Y);
                    break;
                case CursorLocations.TopRightEdge:
                    if (e.X < 10)
                        this.Width = 10; else this.Width = e.X;
                    this.Height -= e.Y;
                    if (this.Height < 10)
                        this.Height = 10;
                    else
                        this.Location = new Point(this.Location.X, this.Location.Y + e.Y);
                    break;
                case CursorLocations.TopLeftEdge:
                    this.Height -= e.Y;
                    if (this.Height < 10)
                        this.Height = 10;
                    else
                        this.Location = new Point(this.Location.X, this.Location.Y + e.Y);
                    this.Width -= e.X;
                    if (this.Width < 10)
                        this.Width = 10;
                    else
                        this.Location = new Point(this.Location.X + e.X, this.Location.Y);
                    break;
                case CursorLocations.BottomLeftEdge:
                    this.Width -= e.X;
                    if (this.Width < 10)
                        this.Width = 10;
                    else
                        this.Location = new Point(this.Location.X + e.X, this.Location.Y);
                    if (e.Y < 10)
                        this.Height = 10; else this.Height = e.Y;
                    break;
            }
        }

        #region Context Menu
        private void mnuGaugePopup_Copy_Click(object sender, EventArgs e)
        {
            this.OnCopyClick(EventArgs.Empty);
        }

        private void mnuGaugePopup_Paste_Click(object sender, EventArgs e)
        {
            this.OnPasteClick(EventArgs.Empty);
        }
        #endregion
        #region Moving Objects
        private void Gauge_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ApplicationMode == ApplicationModes.Design)
            {
                switch (e.KeyCode)
                {
                    case Keys.ControlKey:
                        this.OnControlKeyDown(EventArgs.Empty);
                        break;
                    case Keys.Delete:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.C:
                    case Keys.V:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                        this.moveKeysPress(sender, e);
                        break;
                }
            }
        }

        private void Gauge_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "ControlKey")
                this.OnControlKeyUp(EventArgs.Empty);
        }
        #endregion
        #region Modification Events
        private void Gauge_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Resizing == true)
            {
                this.ResizeGauge(e);
            }

            if (this.ApplicationMode == ApplicationModes.Design)
            {
                this.SetModificationCursor(e);
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void Gauge_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //Move
                if (this.ApplicationMode == ApplicationModes.Design)
                {
                    if (this.Cursor == Cursors.Hand)
                    {
                        this._Moving = true;
                        this._MouseOffset = new Point(e.X, e.Y);
                        this.OnSelectDesignerObject(e);
                        this.Cursor = Cursors.NoMove2D;
                    }
                    else if (this.Cursor != Cursors.Default) //Resize
                    {
                        this._Resizing = true;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if ((Config.Instance.EnabledFeatures & ApplicationFeatures.Designer) != ApplicationFeatures.None)
                {
                    if (this.ApplicationMode == ApplicationModes.Design)
                    {
                        this.OnSelectDesignerObject(e);

                        this.mnuGaugePopup_NewGauge.Enabled = true;
                        this.mnuGaugePopup_NewLabel.Enabled = true;
                        this.mnuGaugePopup_Remove.Enabled = true;
                        this.mnuGaugePopup_BringToFront.Enabled = true;
                        this.mnuGaugePopup_SendToBack.Enabled = true;
                        this.mnuGaugePopup_Properties.Enabled = true;
                        this.mnuGaugePopup_Copy.Enabled = true;
                    }
                    else
                    {
                        this.mnuGaugePopup_NewGauge.Enabled = false;
                        this.mnuGaugePopup_NewLabel.Enabled = false;
                        this.mnuGaugePopup_Remove.Enabled = false;
                        this.mnuGaugePopup_BringToFront.Enabled = false;
                        this.mnuGaugePopup_SendToBack.Enabled = false;
                        this.mnuGaugePopup_Properties.Enabled = false;
                        this.mnuGaugePopup_Copy.Enabled = false;
                        this.mnuGaugePopup_Paste.Enabled = false;

                    }
                    this.mnuGaugePopup.Show(this, new Point(e.X, e.Y));
                }
            }
        }

        private void Gauge_DoubleClick(object sender, EventArgs e)
        {
            if (this.ApplicationMode == ApplicationModes.Design)
            {
                this.ShowProperties();
            }
        }

        private void Gauge_MouseUp(object sender, MouseEventArgs e)
        {
            this._Moving = false;
            this._Resizing = false;
            this.Cursor = Cursors.Default;
        }
        #endregion 

        #region ContextMenu Events
        private void mnuGaugePopup_SwitchModes_Click(object sender, EventArgs e)
        {
            this.OnModeSwitch(EventArgs.Empty);
        }

        private void mnuGaugePopup_NewGauge_Click(object sender, EventArgs e)
        {
            this.OnNewGauge((EventArgs.Empty));
        }

        private void mnuGaugePopup_NewLabel_Click(object sender, EventArgs e)
        {
            this.OnNewLabel((EventArgs.Empty));
        }

        private void mnuGaugePopup_Remove_Click(object sender, EventArgs e)
        {
            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        private void mnuGaugePopup_Properties_Click(object sender, EventArgs e)
        {
            this.ShowProperties();
        }
        #endregion 

        #region Gauge Properties
        private void frmGaugeProperties_GaugeChanged(object sender, EventArgs e)
        {
            PropertySheets.GaugeProperties frmGaugeProperties = (PropertySheets.GaugeProperties)sender;
            this.SetProperties(frmGaugeProperties);
        }

        public void SetProperties(PropertySheets.GaugeProperties frmGaugeProperties)
        {
            this.GaugeType = frmGaugeProperties.GaugeType;
            this._ScaleStart = frmGaugeProperties.ScaleStartValue;
            this._ScaleEnd = frmGaugeProperties.ScaleEndValue;
            this._StartAngle = frmGaugeProperties.StartAngle;
            this._SweepAngle = frmGaugeProperties.SweepAngle;
            this._ShowMajorTicks = frmGaugeProperties.ShowMajorTicks;
            this._ShowMinorTicks = frmGaugeProperties.ShowMinorTicks;
            this._MajorTickType = frmGaugeProperties.MajorTickType;
            this._CustomTickValue = frmGaugeProperties.CustomTickValue;
            this._MajorTickLength = frmGaugeProperties.MajorTickLength;
            this._MajorTickWidth = frmGaugeProperties.MajorTickWidth;
            this._MinorTickType = frmGaugeProperties.MinorTickType;
            this._MinorTickInterval = frmGaugeProperties.MinorTickInterval;
            this._MinorTickLength = frmGaugeProperties.MinorTickLength;
            this._MinorTickWidth = frmGaugeProperties.MinorTickWidth;
            this._ScaleAppearanceWidth = frmGaugeProperties.ScaleAppearanceWidth;
            this._ScaleAppearanceShadow = frmGaugeProperties.ScaleAppearanceShadow;
            this._ScaleFillColor = frmGaugeProperties.ScaleFillColor;
            this._ScaleBorderColor = frmGaugeProperties.ScaleBorderColor;
            this._PointerFillColor = frmGaugeProperties.PointerFillColor;
            this._RangeStartValue = frmGaugeProperties.RangeStartValue;
            this._RangeEndValue = frmGaugeProperties.RangeEndValue;
            this._RangeFillColor = frmGaugeProperties.RangeFillColor;
            this._RangeFillEndColor = frmGaugeProperties.RangeFillEndColor;
            this._Range1StartValue = frmGaugeProperties.Range1StartValue;
            this._Range2StartValue = frmGaugeProperties.Range2StartValue;
            this._Range3StartValue = frmGaugeProperties.Range3StartValue;
            this._Range3EndValue = frmGaugeProperties.Range3EndValue;
            this._Range1Color = frmGaugeProperties.Range1Color;
            this._Range2Color = frmGaugeProperties.Range2Color;
            this._Range3Color = frmGaugeProperties.Range3Color;
            this._CaptionText = frmGaugeProperties.CaptionText;
            this._LegendText = frmGaugeProperties.LegendText;
            this._ScaleFactor = frmGaugeProperties.ScaleFactor;
            this._ScaleOffset = frmGaugeProperties.ScaleOffset;
            this._CaptionColor = frmGaugeProperties.CaptionColor;
            this._LegendColor = frmGaugeProperties.LegendColor;
            this._ScaleFactorColor = frmGaugeProperties.ScaleFactorColor;
            this._FillScale = frmGaugeProperties.FillScale;
            this._ShowRange = frmGaugeProperties.ShowRange;
            this._DampeningFactor = frmGaugeProperties.DampeningFactor;
            this.ECMParameterID = frmGaugeProperties.ECMParameterID;

            this._numericShowCaption = frmGaugeProperties.NumericShowCaption;
            this._numericShowUnits = frmGaugeProperties.NumericShowUnits;
            this._numericShowScale = frmGaugeProperties.NumericShowScale;
            this._numericCaptionWidth = frmGaugeProperties.NumericCaptionWidth;
            this._numericNumberWidth = frmGaugeProperties.NumericNumberWidth;
            this._numericUnitsWidth = frmGaugeProperties.NumericUnitsWidth;
            this._numericTextColor = frmGaugeProperties.NumericTextColor;
            this._numericNumberColor = frmGaugeProperties.NumericNumberColor;
            this._numericNumOfDigits = frmGaugeProperties.NumericNumOfDigits;
            this._numericNumOfDecimals = frmGaugeProperties.NumericNumOfDecimals;
            this._numericFontSize = frmGaugeProperties.NumericFontSize;
            this.ShowBorder = frmGaugeProperties.ShowBorder;
            this.DisplayValueAs = frmGaugeProperties.DisplayValueAs;

            this.BuildGauge();
        }

        public void ShowProperties()
        {
            PropertySheets.GaugeProperties frmGaugeProperties = new PropertySheets.GaugeProperties();
            frmGaugeProperties.GaugeChanged += new System.EventHandler(frmGaugeProperties_GaugeChanged);
            frmGaugeProperties.ScaleEndValue = this.ScaleEnd;
            frmGaugeProperties.ScaleStartValue = this.ScaleStart;
            frmGaugeProperties.SweepAngle = this.SweepAngle;
            frmGaugeProperties.StartAngle = this.StartAngle;
            frmGaugeProperties.ShowMajorTicks = this.ShowMajorTicks;
            frmGaugeProperties.ShowMinorTicks = this.ShowMinorTicks;
            frmGaugeProperties.MajorTickType = this.MajorTickType;
            frmGaugeProperties.MinorTickType = this.MinorTickType;
            frmGaugeProperties.CustomTickValue = this.CustomTickValue;
            frmGaugeProperties.MajorTickWidth = this.MajorTickWidth;
            frmGaugeProperties.MajorTickLength = this.MajorTickLength;
            frmGaugeProperties.MinorTickInterval = this.MinorTickInterval;
            frmGaugeProperties.MinorTickWidth = this.MinorTickWidth;
            frmGaugeProperties.MinorTickLength = this.MinorTickLength;
            frmGaugeProperties.ScaleAppearanceWidth = this.ScaleAppearanceWidth;
            frmGaugeProperties.ScaleAppearanceShadow = this.ScaleAppearanceShadow;
            frmGaugeProperties.ScaleFillColor = this.ScaleFillColor;
            frmGaugeProperties.ScaleBorderColor = this.ScaleBorderColor;
            frmGaugeProperties.PointerFillColor = this.PointerFillColor;
            frmGaugeProperties.RangeStartValue = this.RangeStartValue;
            frmGaugeProperties.RangeEndValue = this.RangeEndValue;
            frmGaugeProperties.RangeFillColor = this.RangeFillColor;
            frmGaugeProperties.RangeFillEndColor = this.RangeFillEndColor;
            frmGaugeProperties.Range1StartValue = this.Range1StartValue;
            frmGaugeProperties.Range2StartValue = this.Range2StartValue;
            frmGaugeProperties.Range3StartValue = this.Range3StartValue;
            frmGaugeProperties.Range3EndValue = this.Range3EndValue;
            frmGaugeProperties.Range1Color = this.Range1Color;
            frmGaugeProperties.Range2Color = this.Range2Color;
            frmGaugeProperties.Range3Color = this.Range3Color;
            frmGaugeProperties.CaptionText = this.CaptionText;
            frmGaugeProperties.LegendText = this.LegendText;
            frmGaugeProperties.ScaleFactor = this.ScaleFactor;
            frmGaugeProperties.ScaleOffset = this.ScaleOffset;
            frmGaugeProperties.CaptionColor = this.CaptionColor;
            frmGaugeProperties.LegendColor = this.LegendColor;
            frmGaugeProperties.ScaleFactorColor = this.ScaleFactorColor;
            frmGaugeProperties.FillScale = this.FillScale;
            frmGaugeProperties.ShowRange = this.ShowRange;
            frmGaugeProperties.DampeningFactor = this.DampeningFactor;

            frmGaugeProperties.NumericShowCaption = this.NumericShowCaption;
            frmGaugeProperties.NumericShowUnits = this.NumericShowUnits;
            frmGaugeProperties.NumericShowScale = this.NumericShowScale;
            frmGaugeProperties.NumericCaptionWidth = this.NumericCaptionWidth;
            frmGaugeProperties.NumericNumberWidth = this.NumericNumberWidth;
            frmGaugeProperties.NumericUnitsWidth = this.NumericUnitsWidth;
            frmGaugeProperties.NumericTextColor = this.NumericTextColor;
            frmGaugeProperties.NumericNumberColor = this.NumericNumberColor;
            frmGaugeProperties.NumericNumOfDigits = this.NumericNumOfDigits;
            frmGaugeProperties.NumericNumOfDecimals = this.NumericNumOfDecimals;
            frmGaugeProperties.NumericFontSize = this.NumericFontSize;
            frmGaugeProperties.ShowBorder = this.ShowBorder;

            frmGaugeProperties.ECMParameterID = this.ECMParameterID;
            frmGaugeProperties.GaugeType = this.GaugeType;
            frmGaugeProperties.DisplayValueAs = this.DisplayValueAs;

            frmGaugeProperties.ShowDialog();
            frmGaugeProperties.GaugeChanged -= new System.EventHandler(frmGaugeProperties_GaugeChanged);

            if (frmGaugeProperties != null)
                frmGaugeProperties.Close();
        }
        #endregion 
        #endregion
        #region ContextMenu Event Handlers
        #region SelectedDesignerObjectsCollection
        private void SDOCollection_CopyEnabled(object sender, EventArgs e)
        {
            this.mnuGaugePopup_Copy.Enabled = true;
        }

        private void SDOCollection_CopyDisabled(object sender, EventArgs e)
        {
            this.mnuGaugePopup_Copy.Enabled = false;
        }
        #endregion 
        #region DesignerObjectClipboard
        private void doc_PasteEnabled(object sender, EventArgs e)
        {
            this.mnuGaugePopup_Paste.Enabled = true;
        }

        private void doc_PasteDisabled(object sender, EventArgs e)
        {
            this.mnuGaugePopup_Paste.Enabled = false;
        }
        #endregion 
        #endregion

        #region IDesignerObject Members
        private void mnuGaugePopup_BringToFront_Click(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void mnuGaugePopup_SendToBack_Click(object sender, EventArgs e)
        {
            this.SendToBack();
        }

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuGaugePopup = new System.Windows.Forms.ContextMenu();
            this.mnuGaugePopup_SwitchModes = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Bar1 = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_NewGauge = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_NewLabel = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Bar2 = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Copy = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Paste = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Bar3 = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Remove = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Bar4 = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_BringToFront = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_SendToBack = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Bar5 = new System.Windows.Forms.MenuItem();
            this.mnuGaugePopup_Properties = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // mnuGaugePopup
            // 
            this.mnuGaugePopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuGaugePopup_SwitchModes,
            this.mnuGaugePopup_Bar1,
            this.mnuGaugePopup_NewGauge,
            this.mnuGaugePopup_NewLabel,
            this.mnuGaugePopup_Bar2,
            this.mnuGaugePopup_Copy,
            this.mnuGaugePopup_Paste,
            this.mnuGaugePopup_Bar3,
            this.mnuGaugePopup_Remove,
            this.mnuGaugePopup_Bar4,
            this.mnuGaugePopup_BringToFront,
            this.mnuGaugePopup_SendToBack,
            this.mnuGaugePopup_Bar5,
            this.mnuGaugePopup_Properties});
            // 
            // mnuGaugePopup_SwitchModes
            // 
            this.mnuGaugePopup_SwitchModes.Index = 0;
            this.mnuGaugePopup_SwitchModes.Text = "Switch Modes";
            this.mnuGaugePopup_SwitchModes.Click += new System.EventHandler(this.mnuGaugePopup_SwitchModes_Click);
            // 
            // mnuGaugePopup_Bar1
            // 
            this.mnuGaugePopup_Bar1.Index = 1;
            this.mnuGaugePopup_Bar1.Text = "-";
            // 
            // mnuGaugePopup_NewGauge
            // 
            this.mnuGaugePopup_NewGauge.Index = 2;
            this.mnuGaugePopup_NewGauge.Text = "New Gauge...";
            this.mnuGaugePopup_NewGauge.Click += new System.EventHandler(this.mnuGaugePopup_NewGauge_Click);
            // 
            // mnuGaugePopup_NewLabel
            // 
            this.mnuGaugePopup_NewLabel.Index = 3;
            this.mnuGaugePopup_NewLabel.Text = "New Label...";
            this.mnuGaugePopup_NewLabel.Click += new System.EventHandler(this.mnuGaugePopup_NewLabel_Click);
            // 
            // mnuGaugePopup_Bar2
            // 
            this.mnuGaugePopup_Bar2.Index = 4;
            this.mnuGaugePopup_Bar2.Text = "-";
            // 
            // mnuGaugePopup_Copy
            // 
            this.mnuGaugePopup_Copy.Enabled = false;
            this.mnuGaugePopup_Copy.Index = 5;
            this.mnuGaugePopup_Copy.Text = "Copy";
            this.mnuGaugePopup_Copy.Click += new System.EventHandler(this.mnuGaugePopup_Copy_Click);
            // 
            // mnuGaugePopup_Paste
            // 
            this.mnuGaugePopup_Paste.Enabled = false;
            this.mnuGaugePopup_Paste.Index = 6;
            this.mnuGaugePopup_Paste.Text = "Paste";
            this.mnuGaugePopup_Paste.Click += new System.EventHandler(this.mnuGaugePopup_Paste_Click);
            // 
            // mnuGaugePopup_Bar3
            // 
            this.mnuGaugePopup_Bar3.Index = 7;
            this.mnuGaugePopup_Bar3.Text = "-";
            // 
            // mnuGaugePopup_Remove
            // 
            this.mnuGaugePopup_Remove.Index = 8;
            this.mnuGaugePopup_Remove.Text = "Remove";
            this.mnuGaugePopup_Remove.Click += new System.EventHandler(this.mnuGaugePopup_Remove_Click);
            // 
            // mnuGaugePopup_Bar4
            // 
            this.mnuGaugePopup_Bar4.Index = 9;
            this.mnuGaugePopup_Bar4.Text = "-";
            // 
            // mnuGaugePopup_BringToFront
            // 
            this.mnuGaugePopup_BringToFront.Index = 10;
            this.mnuGaugePopup_BringToFront.Text = "Bring to front";
            this.mnuGaugePopup_BringToFront.Click += new System.EventHandler(this.mnuGaugePopup_BringToFront_Click);
            // 
            // mnuGaugePopup_SendToBack
            // 
            this.mnuGaugePopup_SendToBack.Index = 11;
            this.mnuGaugePopup_SendToBack.Text = "Send to back";
            this.mnuGaugePopup_SendToBack.Click += new System.EventHandler(this.mnuGaugePopup_SendToBack_Click);
            // 
            // mnuGaugePopup_Bar5
            // 
            this.mnuGaugePopup_Bar5.Index = 12;
            this.mnuGaugePopup_Bar5.Text = "-";
            // 
            // mnuGaugePopup_Properties
            // 
            this.mnuGaugePopup_Properties.Index = 13;
            this.mnuGaugePopup_Properties.Text = "Properties...";
            this.mnuGaugePopup_Properties.Click += new System.EventHandler(this.mnuGaugePopup_Properties_Click);
            // 
            // Gauge
            // 
            this.AllowDrop = true;
            this.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Gauge_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Gauge_MouseDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Gauge_KeyUp);
            this.DoubleClick += new System.EventHandler(this.Gauge_DoubleClick);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Gauge_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Gauge_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
        #endregion

    }
}
