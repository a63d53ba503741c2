/*
 * Displays one flag calibration parameter as a checkbox and keeps the two in step in both
 * directions. The constructor binds to the parameter only when its display type is Flag; otherwise
 * it shows an error text and subscribes to nothing. User clicks flow through
 * chkValue_CheckedChanged, which records the old value for undo, writes 0 or 1 to the parameter
 * and may raise an auto-sync request. Parameter changes flow back through ECMParam_ValueChanged.
 * Two flags, Loading and _ValueSentFromParam, stop these two paths from feeding each other.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using FENNORIO.Data;

namespace FENNORIO.Calibration
{
	public class CalCheckBoxDisplay : CalControlBase
	{
		#region Control constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="param"></param>
		/// <param name="type"></param>
		public CalCheckBoxDisplay(ECMParameter param, CalControlType type):base(param, type)
		{
			this.InitializeComponent();
			if(param.DisplayType == A2LParameterType.Flag)
			{
				// Loading stays true while the initial value is copied into the checkbox, so the
				// CheckedChanged this triggers records no undo entry and sends no sync.
				this.Loading = true;
				this.ECMParam.ValueChanged += new EventHandler(ECMParam_ValueChanged);
				this.ECMParam.ComparedValueChanged +=new EventHandler(ECMParam_ComparedValueChanged);

				this.lblParamName.Text = param.Name;
				this.chkValue.Text = param.Description;

				this.Value = param.Value;
				// Must run before any tooltip text can be set, because SetToolTipText does nothing
				// while ToolTip is null; it also applies the first compare colours.
				this.CreateToolTip();
				this.Loading = false;
			}
			else
			{
				this.lblParamName.Text = "Invalid reference!";
				this.chkValue.Text = "Invalid reference!";
			}
			this.Resize += new EventHandler(CalCheckBoxDisplay_Resize);
		}
		#endregion

		#region FENNORIO.Calibration dispose and InitializeComponents
		/// <summary>
		/// True only while ECMParam_ValueChanged is pushing the parameter's value into the
		/// checkbox, so the resulting CheckedChanged is not written back to the parameter.
		/// </summary>
		private bool _ValueSentFromParam = false;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Detaches from the parameter so it no longer calls into this disposed control;
				// removing a handler that was never added, as in the invalid-reference case, has
				// no effect.
				this.ECMParam.ValueChanged -= new EventHandler(ECMParam_ValueChanged);
				this.ECMParam.ComparedValueChanged -= new EventHandler(ECMParam_ComparedValueChanged);
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		private System.Windows.Forms.CheckBox chkValue;
		private System.Windows.Forms.Label lblParamName;
		private System.Windows.Forms.Panel pnlSpacer;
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
			this.chkValue = new System.Windows.Forms.CheckBox();
			this.lblParamName = new System.Windows.Forms.Label();
			this.pnlSpacer = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// chkValue
			// 
			this.chkValue.Location = new System.Drawing.Point(16, 16);
			this.chkValue.Name = "chkValue";
			this.chkValue.Size = new System.Drawing.Size(728, 24);
			this.chkValue.TabIndex = 0;
			this.chkValue.CheckedChanged += new System.EventHandler(this.chkValue_CheckedChanged);
			// 
			// lblParamName
			// 
			this.lblParamName.Location = new System.Drawing.Point(0, 0);
			this.lblParamName.Name = "lblParamName";
			this.lblParamName.Size = new System.Drawing.Size(550, 16);
			this.lblParamName.TabIndex = 1;
			// 
			// pnlSpacer
			// 
			this.pnlSpacer.BackColor = System.Drawing.Color.LightGray;
			this.pnlSpacer.Location = new System.Drawing.Point(8, 0);
			this.pnlSpacer.Name = "pnlSpacer";
			this.pnlSpacer.Size = new System.Drawing.Size(680, 1);
			this.pnlSpacer.TabIndex = 17;
			// 
			// CalCheckBoxDisplay
			// 
			this.Controls.Add(this.pnlSpacer);
			this.Controls.Add(this.lblParamName);
			this.Controls.Add(this.chkValue);
			this.Name = "CalCheckBoxDisplay";
			this.Size = new System.Drawing.Size(768, 40);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region events
		private void chkValue_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.Loading && !this._ValueSentFromParam)
			{
				if(!Undoing)
				{
					// Queued before the assignment below so the event carries the value as it was
					// before this click; while Undoing is true no new entry is recorded.
					this.OnUndoQueueChanged(new UndoQueueEventArgs(this, this.ECMParam.Value));
				}

				LinkEventArgs args = new LinkEventArgs(this.ECMParam);
				// A checked box writes 1 and an unchecked one writes 0.
				this.ECMParam.Value = Convert.ToDecimal(((CheckBox)sender).Checked);
				switch(this.ControlType)
				{
					case CalControlType.Calibration:
						// Calibration controls sync only when auto-sync is on; Slew always requests
						// a sync.
						if(Config.Instance.AutoSync)
						{
							this.OnSendAutoSyncRequest(args);
						}
						break;
					case CalControlType.Slew:
						this.OnSendAutoSyncRequest(args);
						break;
				}
			}
		}

		private void CalCheckBoxDisplay_Resize(object sender, System.EventArgs e)
		{
			// The spacer is 8 pixels narrower to match its 8-pixel left offset, e.g. a width of
			// 768 gives checkbox 768 and spacer 760.
			this.chkValue.Width = this.Width;
			this.pnlSpacer.Width = this.Width - 8;
		}

		private void ECMParam_ValueChanged(object sender, System.EventArgs e)
		{
			// Parameter changes can arrive on another thread; Invoke re-runs this handler
			// synchronously on the checkbox's thread, and the return keeps the body from also
			// running on the calling thread.
			if(chkValue.InvokeRequired)
			{
				chkValue.Invoke(new EventHandler(ECMParam_ValueChanged));
				return;
			}
			_ValueSentFromParam = true;
			this.Value = this.ECMParam.Value;
			this.HandleCompareCal();
			_ValueSentFromParam = false;
		}

		private void ECMParam_ComparedValueChanged(object sender, System.EventArgs e)
		{
			this.HandleCompareCal();
		}
		#endregion

		#region Tooltips and compare color
		
		private void CreateToolTip()
		{
			this.ToolTip = new ToolTip();
			// The tooltip stays up for 30 seconds and appears with no delay.
			this.ToolTip.AutoPopDelay = 30000;
			this.ToolTip.InitialDelay = 0;
			this.ToolTip.ReshowDelay = 0;
			this.ToolTip.ShowAlways=true;

			this.HandleCompareCal();
		}
		/// <summary>
		/// sets correct color for parameter name/value
		/// </summary>
		private void HandleCompareCal()
		{
			Color c = CalControlBase.GetStatusColor(this.ECMParam.CompareStatus);
			this.lblParamName.ForeColor = c;
			this.chkValue.ForeColor = c;
			this.SetToolTipText();
		}

		private void SetToolTipText()
		{
			if(this.ToolTip!=null)
			{
				string t = "";
				switch(this.ECMParam.CompareStatus)
				{
					case CalCompareStatus.NotSpecified:
						t = "Compare CAL not specified.";
						break;
					case CalCompareStatus.Missing:
						t = "Parameter is missing.";
						break;
					case CalCompareStatus.Different:
					case CalCompareStatus.Same:
						// For Different and Same the tooltip shows the compared value as True or
						// False; any other status leaves t empty, giving just "Compared value: ".
						if(Convert.ToBoolean(this.ECMParam.ComparedValue))
						{
							t = "True";
						}
						else
						{
							t = "False";
						}
						break;
				}
				this.ToolTip.SetToolTip(this.lblParamName, "Compared value: " + t);
				this.ToolTip.SetToolTip(this.chkValue, "Compared value: " + t);
			}
		}
		#endregion

		#region properties
		public Decimal Value
		{
			set
			{
				// Any nonzero value checks the box and zero clears it, e.g. 2 checks it;
				// CheckedChanged is raised only when the state actually changes.
				chkValue.Checked = Convert.ToBoolean(value);
			}
		}
		#endregion
	}
}
