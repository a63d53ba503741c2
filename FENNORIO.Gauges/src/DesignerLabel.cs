/*
 * A WinForms label for a design surface that can be selected, moved with the mouse, edited through
 * a properties dialog, and saved to or loaded from a single XML element. A label is built either
 * from a colour, font and text, or from an XML node read by Deserialize; in both cases BuildLabel
 * then copies the stored values onto the base Label. Mouse handlers run the move gesture and raise
 * SelectDesignerObject, and the right-click menu raises events that the hosting surface handles.
 * Copy and Paste enablement follows events from the shared Config singleton's selection collection
 * and clipboard, which InitializeComponent subscribes to.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using FENNORIO.Configuration;
using FENNORIO.PropertySheets;
using FENNORIO.Interfaces;
using FENNORIO.Common;
using FENNORIO.Collections;

namespace FENNORIO.Gauges
{
    public class DesignerLabel : Label, IVisualSerializer, ISelectableDesignerObject
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this is already set when
        /// InitializeComponent subscribes to the collection and clipboard events.
        /// </summary>
        private FENNORIO.Configuration.Config config = FENNORIO.Configuration.Config.Instance;
        private const int WM_KEYDOWN = 0x100;

        #region Fields
		private bool _IsSelected;
		private bool _IsControlKeyPressed;
		private bool _Moving = false;
		private Point _MouseOffset;

        public bool IsControlKeyPressed
        {
            get { return _IsControlKeyPressed; }
            set { _IsControlKeyPressed = value; }
        }

        /// <summary>
        /// Selecting paints LightSteelBlue and deselecting paints White, not the Transparent
        /// background that BuildLabel applied.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set 
            {
                 _IsSelected = value;
                 BackColor = (value) ? Color.LightSteelBlue : Color.White; 
            }
        }
        
        /// <summary>
        /// The switch item names the mode it switches to, so a label in Design mode shows "Normal
        /// Mode".
        /// </summary>
        private string DesignModeTitle = "Design Mode";
        private string NormalModeTitle = "Normal Mode";

        private ApplicationModes _AppMode;

        /// <summary>
        /// These backing values are what Serialize writes; the setters below also copy them onto
        /// the inherited Text, ForeColor and Font.
        /// </summary>
        private string _LabelText = "";
        /// <summary>
        /// Refreshed on every Design-mode mouse move, though only the Inside result changes the
        /// cursor.
        /// </summary>
        private CursorLocations MouseResizeLocation;
        private Color _LabelForeColor;
        private Font _LabelFont;
        #endregion Fields
        #region Control Menu
        private System.Windows.Forms.ContextMenu mnuLabelPopup;
        private System.Windows.Forms.MenuItem mnuLabelPopup_SwitchModes;
        private System.Windows.Forms.MenuItem mnuLabelPopup_Bar1;
        private System.Windows.Forms.MenuItem mnuLabelPopup_NewGauge;
        private System.Windows.Forms.MenuItem mnuLabelPopup_NewLabel;
        private System.Windows.Forms.MenuItem mnuLabelPopup_Bar2;
        private System.Windows.Forms.MenuItem mnuGaugePopup_Copy;
        private System.Windows.Forms.MenuItem mnuGaugePopup_Paste;
        private System.Windows.Forms.MenuItem mnuGaugePopup_Bar3;
        private System.Windows.Forms.MenuItem mnuLabelPopup_Remove;
        private System.Windows.Forms.MenuItem mnuGaugePopup_Bar4;
        private System.Windows.Forms.MenuItem mnuGaugePopup_BringToFront;
        private System.Windows.Forms.MenuItem mnuGaugePopup_SendToBack;
        private System.Windows.Forms.MenuItem mnuGaugePopup_Bar5;
        private System.Windows.Forms.MenuItem mnuLabelPopup_Properties;
        #endregion Control Menu
        #region Events
        /// <summary>
        /// These events only notify; the label itself does no switching, creating, copying or
        /// pasting.
        /// </summary>
        public event EventHandler ModeSwitch;
        protected virtual void OnModeSwitch(EventArgs e)
        {
            if (ModeSwitch != null)
            {
                ModeSwitch(this, e);
            }
        }
        public event EventHandler NewGauge;
        protected virtual void OnNewGauge(EventArgs e)
        {
            if (NewGauge != null)
            {
                NewGauge(this, e);
            }
        }
        public event EventHandler NewLabel;
        protected virtual void OnNewLabel(EventArgs e)
        {
            if (NewLabel != null)
            {
                NewLabel(this, e);
            }
        }
        public event EventHandler CopyClick;
        protected virtual void OnCopyClick(EventArgs e)
        {
            if (CopyClick != null)
            {
                CopyClick(this, e);
            }
        }
        public event EventHandler PasteClick;
        protected virtual void OnPasteClick(EventArgs e)
        {
            if (PasteClick != null)
            {
                PasteClick(this, e);
            }
        }
        #endregion Events
        #region Controls
        private System.ComponentModel.Container components = null;
        #endregion Controls

        /// <summary>
        /// ApplicationMode is set after InitializeComponent because its setter writes the switch
        /// item's text, which must already exist.
        /// </summary>
        public DesignerLabel( Color p_ForeColor, Font p_Font, string p_Text)
        {
            InitializeComponent();

            ApplicationMode = ApplicationModes.Design;
            _LabelForeColor = p_ForeColor;
            _LabelFont = p_Font;
            _LabelText = p_Text;
            BuildLabel();
        }
        /// <summary>
        /// Deserialize restores Location, Width and Height, but BuildLabel then turns AutoSize on,
        /// so the Label may resize itself to fit its text.
        /// </summary>
        public DesignerLabel(ApplicationModes Mode, System.Xml.XmlNode LabelDefinition)
        {
            InitializeComponent();

            ApplicationMode = Mode;
            Deserialize(LabelDefinition);
            BuildLabel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			config.SelectedDesignerObjects.CopyEnabled += new EventHandler(SDOCollection_CopyEnabled);
			config.SelectedDesignerObjects.CopyDisabled += new EventHandler(SDOCollection_CopyDisabled);
			config.DesignerObjectClipboard.PasteEnabled += new EventHandler(doc_PasteEnabled);
			config.DesignerObjectClipboard.PasteDisabled += new EventHandler(doc_PasteDisabled);

			this.mnuLabelPopup = new System.Windows.Forms.ContextMenu();
			this.mnuLabelPopup_SwitchModes = new System.Windows.Forms.MenuItem();
			this.mnuLabelPopup_Bar1 = new System.Windows.Forms.MenuItem();
			this.mnuLabelPopup_NewGauge = new System.Windows.Forms.MenuItem();
			this.mnuLabelPopup_NewLabel = new System.Windows.Forms.MenuItem();
			this.mnuLabelPopup_Bar2 = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_Copy = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_Paste = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_Bar3 = new System.Windows.Forms.MenuItem();
			this.mnuLabelPopup_Remove = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_Bar4 = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_BringToFront = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_SendToBack = new System.Windows.Forms.MenuItem();
			this.mnuGaugePopup_Bar5 = new System.Windows.Forms.MenuItem();
			this.mnuLabelPopup_Properties = new System.Windows.Forms.MenuItem();
			// 
			// mnuLabelPopup
			// 
			this.mnuLabelPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuLabelPopup_SwitchModes,
																						   this.mnuLabelPopup_Bar1,
																						   this.mnuLabelPopup_NewGauge,
																						   this.mnuLabelPopup_NewLabel,
																						   this.mnuLabelPopup_Bar2,
																						   this.mnuGaugePopup_Copy,
																						   this.mnuGaugePopup_Paste,
																						   this.mnuGaugePopup_Bar3,
																						   this.mnuLabelPopup_Remove,
																						   this.mnuGaugePopup_Bar4,
																						   this.mnuGaugePopup_BringToFront,
																						   this.mnuGaugePopup_SendToBack,
																						   this.mnuGaugePopup_Bar5,
																						   this.mnuLabelPopup_Properties});
			// 
			// mnuLabelPopup_SwitchModes
			// 
			this.mnuLabelPopup_SwitchModes.Index = 0;
			this.mnuLabelPopup_SwitchModes.Text = "Switch Modes";
			this.mnuLabelPopup_SwitchModes.Click += new System.EventHandler(this.mnuLabelPopup_SwitchModes_Click);
			// 
			// mnuLabelPopup_Bar1
			// 
			this.mnuLabelPopup_Bar1.Index = 1;
			this.mnuLabelPopup_Bar1.Text = "-";
			// 
			// mnuLabelPopup_NewGauge
			// 
			this.mnuLabelPopup_NewGauge.Index = 2;
			this.mnuLabelPopup_NewGauge.Text = "New Gauge...";
			this.mnuLabelPopup_NewGauge.Click += new System.EventHandler(this.mnuLabelPopup_NewGauge_Click);
			// 
			// mnuLabelPopup_NewLabel
			// 
			this.mnuLabelPopup_NewLabel.Index = 3;
			this.mnuLabelPopup_NewLabel.Text = "New Label...";
			this.mnuLabelPopup_NewLabel.Click += new System.EventHandler(this.mnuLabelPopup_NewLabel_Click);
			// 
			// mnuLabelPopup_Bar2
			// 
			this.mnuLabelPopup_Bar2.Index = 4;
			this.mnuLabelPopup_Bar2.Text = "-";
			// 
			// mnuGaugePopup_Copy
			// 
			this.mnuGaugePopup_Copy.Index = 5;
			this.mnuGaugePopup_Copy.Text = "Copy";
			this.mnuGaugePopup_Copy.Enabled = false;
			this.mnuGaugePopup_Copy.Click += new System.EventHandler(this.mnuGaugePopup_Copy_Click);
			// 
			// mnuGaugePopup_Paste
			// 
			this.mnuGaugePopup_Paste.Index = 6;
			this.mnuGaugePopup_Paste.Text = "Paste";
			this.mnuGaugePopup_Paste.Enabled = false;
			this.mnuGaugePopup_Paste.Click += new System.EventHandler(this.mnuGaugePopup_Paste_Click);
			// 
			// mnuGaugePopup_Bar3
			// 
			this.mnuGaugePopup_Bar3.Index = 7;
			this.mnuGaugePopup_Bar3.Text = "-";
			// 
			// mnuLabelPopup_Remove
			// 
			this.mnuLabelPopup_Remove.Index = 8;
			this.mnuLabelPopup_Remove.Text = "Remove";
			this.mnuLabelPopup_Remove.Click += new System.EventHandler(this.mnuLabelPopup_Remove_Click);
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
			// mnuLabelPopup_Properties
			// 
			this.mnuLabelPopup_Properties.Index = 13;
			this.mnuLabelPopup_Properties.Text = "Properties...";
			this.mnuLabelPopup_Properties.Click += new System.EventHandler(this.mnuLabelPopup_Properties_Click);
			this.BorderStyle = BorderStyle.FixedSingle;
			
			// Events for Moving the control
            this.MouseMove += new MouseEventHandler(DesignerLabel_MouseMove);
            this.MouseUp += new MouseEventHandler(DesignerLabel_MouseUp);
            this.MouseDown += new MouseEventHandler(DesignerLabel_MouseDown);
            this.DoubleClick += new EventHandler(DesignerLabel_DoubleClick);
        }
		#endregion
		#region Properties
		#region Label specific properties
		/// <summary>
		/// Setting the mode updates the border and the switch item's caption; it does not raise
		/// ModeSwitch.
		/// </summary>
		public ApplicationModes ApplicationMode
		{
			get	{ return _AppMode; }
			set
			{
				_AppMode = value;
				if(value == ApplicationModes.Design)
				{
					BorderStyle = BorderStyle.FixedSingle;
					mnuLabelPopup_SwitchModes.Text = NormalModeTitle;
				}
				else
				{
					// Leaving Design mode drops any selection, which also resets the background to
					// White.
					IsSelected = false;
					BorderStyle = BorderStyle.None;
					mnuLabelPopup_SwitchModes.Text = DesignModeTitle;
				}
			}
		}
		/// <summary>
		/// Each of these setters keeps the backing field and the visible base property in step.
		/// </summary>
		public Color LabelForeColor
		{
			get	{ return _LabelForeColor; }
			set 
			{
				_LabelForeColor = value;
				ForeColor = value;
			}
		}
		public string LabelText
		{
			get { return _LabelText; }
			set
			{
				_LabelText = value;
				Text = value;
			}
		}
		public Font LabelFont
		{
			get	{ return _LabelFont; }
			set 
			{
				_LabelFont = value;
				Font = value;
			}
		}
		#endregion Label specific properties
		/// <summary>
		/// True from a left press on the hand cursor until the next mouse up.
		/// </summary>
		public bool Moving
		{
			get { return _Moving; }
		}
		/// <summary>
		/// The press point in the label's own client coordinates, taken when a move starts.
		/// </summary>
		public Point MouseOffset
		{
			get { return _MouseOffset; }
		}
		#endregion Properties
		#region Design Mode Events
		#region Control Events
		private void mnuGaugePopup_Copy_Click(object sender, EventArgs e)
		{
			OnCopyClick(EventArgs.Empty);
		}
		private void mnuGaugePopup_Paste_Click(object sender, EventArgs e)
		{
			OnPasteClick(EventArgs.Empty);
		}
		private void DesignerLabel_MouseMove(object sender, MouseEventArgs e)
		{
			if(ApplicationMode == ApplicationModes.Design)
				SetModificationCursor(e);
			else
	 			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Any release ends a move, whichever button was pressed.
		/// </summary>
		private void DesignerLabel_MouseUp(object sender, MouseEventArgs e)
		{
			_Moving = false;
			this.Cursor = Cursors.Default;
		}
        /// <summary>
        /// A left press starts a move only when the cursor is already Hand, which
        /// SetModificationCursor sets only in Design mode with the pointer Inside, so in Normal
        /// mode a left press does nothing. The right-click menu appears only when the Designer
        /// feature flag is enabled.
        /// </summary>
        private void DesignerLabel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.Cursor == Cursors.Hand)
                {
                    _Moving = true;
                    _MouseOffset = new Point(e.X, e.Y);

                    OnSelectDesignerObject(e);

                    this.Cursor = Cursors.NoMove2D;
                }
            }
            else if (e.Button == MouseButtons.Right && (config.EnabledFeatures & ApplicationFeatures.Designer) != 0)
            {
                if (ApplicationMode == ApplicationModes.Design)
                {
                    OnSelectDesignerObject(e);
                    
                    // Paste is left alone here, so it keeps whatever state the clipboard events
                    // last gave it.
                    mnuLabelPopup_NewGauge.Enabled = true;
                    mnuLabelPopup_NewLabel.Enabled = true;
                    mnuLabelPopup_Remove.Enabled = true;
                    mnuLabelPopup_Properties.Enabled = true;
                    mnuGaugePopup_Copy.Enabled = true;
                }
                else
                {
                    // Switch Modes, Bring to front and Send to back stay enabled, so the mode can
                    // still be toggled from Normal mode.
                    mnuLabelPopup_NewGauge.Enabled = false;
                    mnuLabelPopup_NewLabel.Enabled = false;
                    mnuLabelPopup_Remove.Enabled = false;
                    mnuLabelPopup_Properties.Enabled = false;
                    mnuGaugePopup_Copy.Enabled = false;
                    mnuGaugePopup_Paste.Enabled = false;
                }

                mnuLabelPopup.Show(this, new Point(e.X, e.Y));
            }
        }

		private void DesignerLabel_DoubleClick(object sender, System.EventArgs e)
		{
			if(ApplicationMode == ApplicationModes.Design)
				ShowProperties();
		}
		#endregion Events
		#region Context Menu Events
		private void mnuLabelPopup_SwitchModes_Click(object sender, System.EventArgs e)
		{
			OnModeSwitch(EventArgs.Empty);
		}
		private void mnuLabelPopup_NewGauge_Click(object sender, System.EventArgs e)
		{
            OnNewGauge(EventArgs.Empty);
        }
		private void mnuLabelPopup_NewLabel_Click(object sender, System.EventArgs e)
		{
			OnNewLabel(EventArgs.Empty);
		}
		/// <summary>
		/// The label removes itself from its parent and disposes itself, so Parent must be set and
		/// nothing may use the label afterwards.
		/// </summary>
		private void mnuLabelPopup_Remove_Click(object sender, System.EventArgs e)
		{
			this.Parent.Controls.Remove(this);
			this.Dispose();
		}
		private void mnuLabelPopup_Properties_Click(object sender, System.EventArgs e)
		{
			ShowProperties();
		}
		#endregion ContextMenu Events
		/// <summary>
		/// Assigning through the public setters means each dialog change is shown on the label at
		/// once.
		/// </summary>
		private void frmLabelProperties_LabelChanged(object sender, EventArgs e)
		{
			LabelProperties frmLabel = (LabelProperties)sender;
			LabelText = frmLabel.LabelText;
			LabelForeColor = frmLabel.LabelForeColor;
			LabelFont = frmLabel.LabelFont;
		}
		#endregion Design Mode Events
		#region Misc. Functions
		/// <summary>
		/// The dialog is modal, so the handler is attached only while it is open and is detached
		/// before the form is disposed.
		/// </summary>
		public void ShowProperties()
		{
			LabelProperties frmLabel = new LabelProperties();
			frmLabel.LabelChanged += new EventHandler(frmLabelProperties_LabelChanged);
			frmLabel.LabelFont = LabelFont;
			frmLabel.LabelForeColor = LabelForeColor;
			frmLabel.LabelText = LabelText;
			frmLabel.ShowDialog();
			frmLabel.LabelChanged -= new EventHandler(frmLabelProperties_LabelChanged);
			frmLabel.Dispose();
		}
		/// <summary>
		/// Copies the backing fields onto the base Label; both constructors call it last, after
		/// those fields have been filled.
		/// </summary>
		private void BuildLabel()
		{	
			this.AutoSize = true;
			this.BackColor = Color.Transparent;
			this.ForeColor = _LabelForeColor;
			this.Font = _LabelFont;
			this.Text = _LabelText;
		}
		/// <summary>
		/// The location is always recomputed, but during a move the cursor is left as NoMove2D.
		/// </summary>
		private void SetModificationCursor(MouseEventArgs e)
		{
			MouseResizeLocation = GetCursorLocation(e);
			if(Moving)
				return;

			if(MouseResizeLocation == CursorLocations.Inside)
				this.Cursor = Cursors.Hand;
			else
				this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Corners are checked before edges, and each corner zone extends 10% of the size along one
		/// axis and 3 pixels along the other. Example: with Width 100 and Height 20, CornerX is 10
		/// and CornerY is 2, so (95,19) gives BottomRightEdge and (50,10) gives Inside. A label 7
		/// pixels tall or less never reports Inside, because every row lies within 3 pixels of the
		/// top or bottom.
		/// </summary>
		private CursorLocations GetCursorLocation(MouseEventArgs e)
		{
			int CornerX = (int)(Width * .1);
			int CornerY = (int)(Height * .1);
			int BorderMargin = 3; // in pixels

			//Check bottom right
			if((e.X >= Width - CornerX && e.Y >= Height - BorderMargin) ||
				(e.Y >= Height - CornerY && e.X >= Width - BorderMargin))
				return CursorLocations.BottomRightEdge;

			//Check top left
			if((e.X <= CornerX && e.Y <= BorderMargin) ||
				(e.Y <= CornerY && e.X <= BorderMargin))
				return CursorLocations.TopLeftEdge;

			//Check top right
			if((e.X >= Width - CornerX && e.Y <= BorderMargin) ||
				(e.Y <= CornerY && e.X >= Width - BorderMargin))
				return CursorLocations.TopRightEdge;

			//Check bottom left
			if((e.X <= CornerX && e.Y >= Height - BorderMargin) ||
				(e.Y >= Height - CornerY && e.X <= BorderMargin))
				return CursorLocations.BottomLeftEdge;

			//check left
			if(e.X <= BorderMargin)
				return CursorLocations.LeftEdge;

			//check right
			if(e.X >= Width - BorderMargin)
				return CursorLocations.RightEdge;

			//check top
			if(e.Y <= BorderMargin)
				return CursorLocations.TopEdge;

			//check bottom
			if(e.Y >= Height - BorderMargin)
				return CursorLocations.BottomEdge;

			return CursorLocations.Inside;
		}
		#endregion Misc. Functions
		#region Serialization
		/// <summary>
		/// The offsets shift the saved position, so a caller can store coordinates relative to
		/// another origin. Colour and style are written as integers; ARGB may be negative.
		/// </summary>
		public XmlDocument Serialize(int xOffset, int yOffset)
		{
			XmlDocument xDoc = new XmlDocument();
			XmlElement eLabel = xDoc.CreateElement("Label");

			// Deserialize ignores LabelFontUnit and always builds the font in points.
			eLabel.SetAttribute("LabelForeColor",LabelForeColor.ToArgb().ToString());
			eLabel.SetAttribute("LabelFontFamily",LabelFont.FontFamily.Name.ToString());
			eLabel.SetAttribute("LabelFontSize",LabelFont.Size.ToString());
			eLabel.SetAttribute("LabelFontUnit",LabelFont.Unit.ToString());
			eLabel.SetAttribute("LabelFontStyle",((int)LabelFont.Style).ToString());
			eLabel.SetAttribute("LabelText",LabelText.ToString());
			eLabel.SetAttribute("LocationX",(Location.X + xOffset).ToString());
			eLabel.SetAttribute("LocationY",(Location.Y + yOffset).ToString());
			eLabel.SetAttribute("Height",Height.ToString());
			eLabel.SetAttribute("Width",Width.ToString());
			xDoc.AppendChild(eLabel);

			return xDoc;
		}

		/// <summary>
		/// Every attribute read here must be present, or indexing returns null and reading Value
		/// throws; non-numeric values make the Convert calls throw. Only the backing fields are
		/// set, so BuildLabel must run afterwards to show them.
		/// </summary>
		public void Deserialize(XmlNode n_Node)
		{
			_LabelForeColor = Color.FromArgb(Convert.ToInt32(n_Node.Attributes["LabelForeColor"].Value));
			_LabelFont = new Font(n_Node.Attributes["LabelFontFamily"].Value,
				Convert.ToSingle(n_Node.Attributes["LabelFontSize"].Value),
				(FontStyle)Convert.ToInt32(n_Node.Attributes["LabelFontStyle"].Value), GraphicsUnit.Point);
			_LabelText = n_Node.Attributes["LabelText"].Value;
			Location = new Point(Convert.ToInt32(n_Node.Attributes["LocationX"].Value),
				Convert.ToInt32(n_Node.Attributes["LocationY"].Value));
			Height = Convert.ToInt32(n_Node.Attributes["Height"].Value);
			Width = Convert.ToInt32(n_Node.Attributes["Width"].Value);
		}
		#endregion Serialization
		#region ISelectableDesignerObject Members

        public event MouseEventHandler SelectDesignerObject;
        public event EventHandler ControlKeyDown;
        public event EventHandler ControlKeyUp;
        
        /// <summary>
        /// Raised on a Design-mode left press that starts a move and on a Design-mode right click,
        /// before the menu appears.
        /// </summary>
        public void OnSelectDesignerObject(MouseEventArgs e)
        {
            if (SelectDesignerObject != null)
            {
                SelectDesignerObject(this, e);
            }
        }
        private void OnControlKeyDown(EventArgs e)
        {
            if (ControlKeyDown != null)
            {
                ControlKeyDown(this, e);
            }
        }
        private void OnControlKeyUp(EventArgs e)
        {
            if (ControlKeyUp != null)
            {
                ControlKeyUp(this, e);
            }
        }
        #endregion

        /// <summary>
        /// These four handlers keep Copy and Paste enabled to match the shared selection and
        /// clipboard, whichever label raised the change.
        /// </summary>
        private void SDOCollection_CopyEnabled(object sender, EventArgs e)
        {
            mnuGaugePopup_Copy.Enabled = true;
        }
       
        private void SDOCollection_CopyDisabled(object sender, EventArgs e)
        {
            mnuGaugePopup_Copy.Enabled = false;
        }

        private void doc_PasteEnabled(object sender, EventArgs e)
        {
            mnuGaugePopup_Paste.Enabled = true;
        }

        private void doc_PasteDisabled(object sender, EventArgs e)
        {
            mnuGaugePopup_Paste.Enabled = false;
        }

        /// <summary>
        /// Changes only the z-order among the parent's controls; nothing here reorders the saved
        /// XML.
        /// </summary>
        private void mnuGaugePopup_SendToBack_Click(object sender, EventArgs e)
        {
            SendToBack();
        }

        private void mnuGaugePopup_BringToFront_Click(object sender, EventArgs e)
        {
            BringToFront();
        }
    }
}
