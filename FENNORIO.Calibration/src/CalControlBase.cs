/*
 * Common base for calibration controls that edit one ECM parameter, optionally paired with a mode
 * parameter. It stores the parameter, the control type and the Loading and Undoing flags that
 * derived controls consult. It exposes two events: UndoQueueChanged, raised before an edit so the
 * old value can be queued, and SendAutoSyncRequest. GetStatusColor and GetStatusColorLbl map a
 * compare status to red for Different, green for Same and a default colour otherwise.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using FENNORIO.Data;
using FENNORIO.Common;

namespace FENNORIO.Calibration
{
	public class CalControlBase : System.Windows.Forms.UserControl
	{
		#region UndoQueue Changed Event

		public event UndoQueueChangedEventHandler UndoQueueChanged;

		protected virtual void OnUndoQueueChanged(UndoQueueEventArgs e)
		{
			// Raised only when someone is subscribed and FireOnUndoQueueChangedEvent is true, so
			// setting that property to false mutes undo recording without detaching listeners.
			if (UndoQueueChanged != null && FireOnUndoQueueChangedEvent)
			{
				UndoQueueChanged(e);
			}
		}

		/// <summary>
		/// Defaults to true, so undo events fire unless turned off.
		/// </summary>
		private bool _fireOnUndoQueueChangedEvent = true;
		#endregion


		#region SendAutoSyncMessage Event

		public event LinkEventHandler SendAutoSyncRequest;

		protected virtual void OnSendAutoSyncRequest(LinkEventArgs e)
		{
			// With no subscriber the request is silently dropped.
			if (SendAutoSyncRequest != null)
			{
				SendAutoSyncRequest(e);
			}
		}
		#endregion

		/// <summary>
		/// Leaves components, both parameters and the tooltip null; Dispose copes with the null
		/// components.
		/// </summary>
		protected CalControlBase()
		{
		}

		public CalControlBase( FENNORIO.Parameters.ECMParameter ECMParam, CalControlType ControlType)
		{
			this.InitializeComponent();
			_ECMParam = ECMParam;
			_ControlType = ControlType;

		}

		/// <summary>
		/// A value/mode pair is always treated as Slew, which in the checkbox control requests
		/// a sync on every edit.
		/// </summary>
		public CalControlBase(ECMParameter ECMParamValue, ECMParameter ECMParamMode)
		{
			this.InitializeComponent();
			_ECMParam = ECMParamValue;
			_ECMParamMode = ECMParamMode;
			_ControlType = CalControlType.Slew;
		}

		protected bool Loading
		{
			get { return _Loading; }
			set { _Loading = value; }
		}

		/// <summary>
		/// While true, the checkbox control still writes and syncs its edits but records no undo
		/// entry for them.
		/// </summary>
		public bool Undoing
		{
			get{return _Undoing;}
			set{_Undoing = value;}
		}

		public bool FireOnUndoQueueChangedEvent
		{
			get{ return this._fireOnUndoQueueChangedEvent; }
			set { this._fireOnUndoQueueChangedEvent = value; }
		}

		public FENNORIO.Parameters.ECMParameter ECMParam
		{
			get{return _ECMParam;}
			set{this._ECMParam = value;}
		}

		public FENNORIO.Parameters.ECMParameter ECMParamMode
		{
			get{return _ECMParamMode;}
			set{this._ECMParamMode = value;}
		}

		protected ToolTip ToolTip
		{
			get{return _ToolTip;}
			set{_ToolTip = value;}
		}

		public CalControlType ControlType
		{
			get{return _ControlType;}
			set{_ControlType = value;}
		}

		/// <summary>
		/// Restores by assigning the recorded value to the parameter; virtual so derived controls
		/// can do more.
		/// </summary>
		public virtual void Undo(CalUndo redoMe)
		{
			this.ECMParam.Value = redoMe.Value;
		}
		/// <summary>
		/// Returns text color for parameter label
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public static Color GetStatusColor(CalCompareStatus status)
		{
			switch(status)
			{
				case CalCompareStatus.Different:
					return Color.Red;
				case CalCompareStatus.Same:
					return Color.Green;
				default:
					return Color.Black;
			}
		}
		/// <summary>
		/// Returns parameter description text color for label
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public static Color GetStatusColorLbl(CalCompareStatus status)
		{
			switch(status)
			{
				case CalCompareStatus.Different:
					return Color.Red;
				case CalCompareStatus.Same:
					return Color.Green;
				default:
					return Color.White;
			}
		}

		#region FENNORIO.Calibration Dispose and Component Designer Methods
		protected bool disposed = false;
		protected override void Dispose( bool disposing )
		{
			// Set even when called with disposing false, so derived code can check it after either
			// dispose path.
			disposed = true;
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		FENNORIO.Parameters.ECMParameter _ECMParam;
		/// <summary>
		/// Filled only by the value/mode constructor or the ECMParamMode setter.
		/// </summary>
		FENNORIO.Parameters.ECMParameter _ECMParamMode;
		ToolTip _ToolTip;

		CalControlType _ControlType;
		bool _Loading = false;
		bool _Undoing;
	}
}
