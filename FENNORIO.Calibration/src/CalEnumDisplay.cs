/*
 * Displays one enumerated calibration parameter as a drop-down list, with its name, description,
 * unit, range and step beside it. The constructor fills the list from the parameter's enumeration
 * collection, selects the entry matching the parameter's current value, then builds the tooltip,
 * while the Loading flag holds off the selection handler. A user selection queues an undo entry
 * with the old value, writes the chosen enumeration's value to the parameter and may request a
 * send, depending on control type and AutoSync. Parameter events flow back the other way: value
 * changes reselect the list entry, and compare changes recolour the name and list and rewrite the
 * tooltip. Dispose unsubscribes both parameter handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENNORIO.Calibration;
using FENNORIO.Parameters;
using FENNORIO.Common;
using FENNORIO.Configuration;

namespace FENNORIO.Calibration
{
	public class CalEnumDisplay : CalControlBase
	{
		/// <summary>
		/// True only while ECMParam_ValueChanged is reselecting the list.
		/// </summary>
		private bool _valueSentFromParam = false;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel pnlSpacer;
		private System.Windows.Forms.Label lblStepVAL;
		private System.Windows.Forms.Label lblRangeVAL;
		private System.Windows.Forms.Label lblUnitVAL;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Label lblRange;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblParamName;
		private System.Windows.Forms.ComboBox cboEnumerations;
		private System.Windows.Forms.TableLayoutPanel baseTLP;
		
		/// <summary>
		/// The parameter handlers are attached before the list is filled, but each update they make
		/// goes through the Value setter or HandleCompareCal, both of which read the parameter
		/// afresh.
		/// </summary>
		public CalEnumDisplay(ECMParameter param, CalControlType type) : base(param, type)
		{
			InitializeComponent();
			// Suppresses the selection handler while items are added and the initial value is set.
			this.Loading = true;
			
			// Link event handlers.
			this.ECMParam.ValueChanged += new EventHandler(ECMParam_ValueChanged);
			this.ECMParam.ComparedValueChanged += new EventHandler(ECMParam_ComparedValueChanged);

			decimal minValue = param.MinValue;
			decimal maxValue = param.MaxValue;
			decimal step = param.Step;
					
			lblParamName.Text = param.Name;
			lblDescription.Text = param.Description;
			lblUnitVAL.Text = param.Unit;
			// Built from the parameter's decimal bounds, so a minimum of 0 and a maximum of 3 show
			// as "(0 to 3)".
			lblRangeVAL.Text = "(" + minValue + " to " + maxValue + ")";
			lblStepVAL.Text = step.ToString();

			// Fill Combo Box.
			cboEnumerations.SelectedIndexChanged += new EventHandler(cboEnumerations_SelectedIndexChanged);
			
			Graphics g = cboEnumerations.CreateGraphics();
			int w = 0;
			
			foreach (ECMEnumeration ecmEnum in param.EnumerationCollection)
			{
				cboEnumerations.Items.Add(ecmEnum);
				
				// MeasureString returns a float width that the cast truncates; an item measuring
				// 87.6 pixels gives 87, so the box becomes 107 wide.
				int tmpW = (int) g.MeasureString(ecmEnum.ToString(), cboEnumerations.Font).Width;
				
				// The box is widened to the widest item text plus 20 pixels; an empty collection
				// leaves the designer width of 121.
				if (tmpW > w)
				{
					w = tmpW;
					cboEnumerations.Width = w + 20;
				}
			}

			// Show Current Value.
			this.Value = this.ECMParam.Value;

			// Must run after the combo box is filled, since it sets colours and tooltip text from
			// the compare status.
			CreateToolTip();

			// Enable Event Handlers.
			this.Loading = false;
		}
		#region Event Handling/Connectivity
		private void cboEnumerations_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only user selections reach here: changes during construction (Loading) and changes
			// pushed from the parameter itself (_valueSentFromParam) are ignored, so a value
			// coming from the parameter is never written back or re-sent.
			if (this.Loading == false && _valueSentFromParam == false)
			{
				// The undo entry is taken before the parameter is overwritten, so it holds the old
				// value; while undoing, no new entry is queued.
				if (this.Undoing == false)
				{
					this.OnUndoQueueChanged(new UndoQueueEventArgs(this, this.ECMParam.Value));
				}
				
				// The link args carry the parameter object itself, which by the time of the send
				// already holds the new value.
				LinkEventArgs link = new LinkEventArgs(this.ECMParam);
				// Items are all ECMEnumeration objects added in the constructor, so the cast holds
				// for any selection the list can make.
				this.ECMParam.Value = (decimal) ((ECMEnumeration) cboEnumerations.SelectedItem).Value;
				
				// Calibration controls send only when AutoSync is on; Slew controls always send.
				switch(this.ControlType)
				{
					case CalControlType.Calibration:
						if (Config.Instance.AutoSync)
						{
                            OnSendAutoSyncRequest(link);
						}
						break;
					case CalControlType.Slew:
						OnSendAutoSyncRequest(link);
						break;
				}
			}
		}
		/// <summary>
		/// Keeps the list in step with the parameter whenever its value is set, including by this
		/// control's own selection handler.
		/// </summary>
		private void ECMParam_ValueChanged(object sender, EventArgs e)
		{
			if (this.cboEnumerations.InvokeRequired)
			{
				// The parameter can change on another thread; the handler re-enters itself on the
				// UI thread and returns, so the flag and combo box are only touched there.
				cboEnumerations.Invoke(new EventHandler(ECMParam_ValueChanged));
				return;
			}
			// Set around the update so the resulting SelectedIndexChanged is not treated as a user
			// edit.
			_valueSentFromParam = true;
			this.Value = this.ECMParam.Value;
			this.HandleCompareCal();
			_valueSentFromParam = false;
		}
		/// <summary>
		/// Only colours and tooltip text change; the selected entry is left alone.
		/// </summary>
		private void ECMParam_ComparedValueChanged(object sender, EventArgs e)
		{
			this.HandleCompareCal();
		}
		#endregion
		#region Internal Methods
		/// <summary>
		/// Tooltips stay up for 30 seconds and appear with no delay, even when the control is not
		/// focused.
		/// </summary>
		private void CreateToolTip()
		{
			this.ToolTip = new ToolTip();
			this.ToolTip.AutoPopDelay = 30000;
			this.ToolTip.InitialDelay = 0;
			this.ToolTip.ReshowDelay = 0;
			this.ToolTip.ShowAlways = true;
			HandleCompareCal();
		}
		/// <summary>
		/// The status colour comes from the shared base-class mapping, so name label and list
		/// always match.
		/// </summary>
		private void HandleCompareCal()
		{
			Color stColor = CalControlBase.GetStatusColor(this.ECMParam.CompareStatus);
			lblParamName.ForeColor = stColor;
			this.cboEnumerations.ForeColor = stColor;
			SetToolTipText();
		}
		/// <summary>
		/// Any failure while looking up the compared enumeration is reported in a warning box
		/// instead of being thrown. A status outside the four handled cases leaves the text empty,
		/// giving just "Compared value: ".
		/// </summary>
		private void SetToolTipText()
		{
			try
			{
				if (ToolTip != null)
				{		
					string toolTip = "";	
			
					switch(this.ECMParam.CompareStatus)
					{
						case CalCompareStatus.NotSpecified:
							toolTip = "Compare CAL not specified.";
							break;
						case CalCompareStatus.Missing:
							toolTip = "Parameter is missing.";
							break;
						case CalCompareStatus.Same:
						case CalCompareStatus.Different:
							// The compared value is truncated to an int before lookup; an
							// unmatched value shows "Unknown Enumeration".
							ECMEnumeration ecmEnum = this.ECMParam.EnumerationCollection.GetEnumerationByValue(
								Convert.ToInt32(this.ECMParam.ComparedValue));
							toolTip = ecmEnum != null ? ecmEnum.Name : "Unknown Enumeration";
							break;
					}
					
					this.ToolTip.SetToolTip(this.lblParamName, "Compared value: " + toolTip);
					this.ToolTip.SetToolTip(this.cboEnumerations, "Compared value: " + toolTip);
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show("Error initiating Compare ToolTip for parameter: "+ 
					this.ECMParam.Name + "\nDetails Below:\n\n"+excep.Message+"\n\n"+
					excep.StackTrace, "ToolTip Error",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}								
		}
		#endregion
		#region Properties?
		/// <summary>
		/// Write-only; callers use it only to make the list reflect the parameter's current value.
		/// </summary>
		public decimal Value
		{
			set 
			{
				// Matches against ECMParam.Value, not the assigned value. If several enumerations
				// share that value, the last one wins.
				foreach (ECMEnumeration cbEnum in this.ECMParam.EnumerationCollection)
				{
					if ((decimal) cbEnum.Value == this.ECMParam.Value)
					{
						// Assigning a different item raises SelectedIndexChanged, which the
						// Loading and _valueSentFromParam flags are there to absorb.
						cboEnumerations.SelectedItem = cbEnum;
					}
				}
				// When no enumeration matches, the first item is shown; outside construction this
				// raises SelectedIndexChanged and can overwrite the parameter with that item's
				// value.
				if (cboEnumerations.SelectedItem == null && cboEnumerations.Items.Count > 0)
				{
					cboEnumerations.SelectedIndex = 0;
				}
			}
		}
		#endregion
		#region Default Code

		/// <summary>
		/// The handlers are removed so the parameter no longer holds a reference to a disposed
		/// control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				this.ECMParam.ValueChanged -= new EventHandler(ECMParam_ValueChanged);
				this.ECMParam.ComparedValueChanged -= new EventHandler(ECMParam_ComparedValueChanged);
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Four-column, five-row table: a 1-pixel spacer row across all columns, three 16-pixel
		/// rows, and an auto-sized last row. The description in column 1 spans three rows and takes
		/// all spare width; the unit, range and step captions and values sit in columns 2 and 3.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlSpacer = new System.Windows.Forms.Panel();
			this.lblStepVAL = new System.Windows.Forms.Label();
			this.lblRangeVAL = new System.Windows.Forms.Label();
			this.lblUnitVAL = new System.Windows.Forms.Label();
			this.lblStep = new System.Windows.Forms.Label();
			this.lblRange = new System.Windows.Forms.Label();
			this.lblUnits = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblParamName = new System.Windows.Forms.Label();
			this.cboEnumerations = new System.Windows.Forms.ComboBox();
			this.baseTLP = new System.Windows.Forms.TableLayoutPanel();
			this.baseTLP.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSpacer
			// 
			this.pnlSpacer.BackColor = System.Drawing.Color.LightGray;
			this.baseTLP.SetColumnSpan(this.pnlSpacer, 4);
			this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSpacer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlSpacer.Location = new System.Drawing.Point(5, 0);
			this.pnlSpacer.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.pnlSpacer.Name = "pnlSpacer";
			this.pnlSpacer.Size = new System.Drawing.Size(686, 1);
			this.pnlSpacer.TabIndex = 26;
			// 
			// lblStepVAL
			// 
			this.lblStepVAL.AutoEllipsis = true;
			this.lblStepVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStepVAL.Location = new System.Drawing.Point(589, 33);
			this.lblStepVAL.Name = "lblStepVAL";
			this.lblStepVAL.Size = new System.Drawing.Size(104, 16);
			this.lblStepVAL.TabIndex = 25;
			this.lblStepVAL.Text = "sample";
			// 
			// lblRangeVAL
			// 
			this.lblRangeVAL.AutoEllipsis = true;
			this.lblRangeVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRangeVAL.Location = new System.Drawing.Point(589, 17);
			this.lblRangeVAL.Name = "lblRangeVAL";
			this.lblRangeVAL.Size = new System.Drawing.Size(104, 16);
			this.lblRangeVAL.TabIndex = 24;
			this.lblRangeVAL.Text = "sample";
			// 
			// lblUnitVAL
			// 
			this.lblUnitVAL.AutoEllipsis = true;
			this.lblUnitVAL.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUnitVAL.Location = new System.Drawing.Point(589, 1);
			this.lblUnitVAL.Name = "lblUnitVAL";
			this.lblUnitVAL.Size = new System.Drawing.Size(104, 16);
			this.lblUnitVAL.TabIndex = 23;
			this.lblUnitVAL.Text = "sample";
			// 
			// lblStep
			// 
			this.lblStep.AutoSize = true;
			this.lblStep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep.Location = new System.Drawing.Point(548, 33);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new System.Drawing.Size(35, 16);
			this.lblStep.TabIndex = 22;
			this.lblStep.Text = "Step:";
			this.lblStep.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblRange
			// 
			this.lblRange.AutoSize = true;
			this.lblRange.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRange.Location = new System.Drawing.Point(548, 17);
			this.lblRange.Name = "lblRange";
			this.lblRange.Size = new System.Drawing.Size(35, 16);
			this.lblRange.TabIndex = 21;
			this.lblRange.Text = "Range:";
			this.lblRange.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblUnits
			// 
			this.lblUnits.AutoSize = true;
			this.lblUnits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUnits.Location = new System.Drawing.Point(548, 1);
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.Size = new System.Drawing.Size(35, 16);
			this.lblUnits.TabIndex = 20;
			this.lblUnits.Text = "Units:";
			this.lblUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDescription.AutoSize = true;
			this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDescription.Location = new System.Drawing.Point(151, 17);
			this.lblDescription.Name = "lblDescription";
			this.baseTLP.SetRowSpan(this.lblDescription, 3);
			this.lblDescription.Size = new System.Drawing.Size(391, 32);
			this.lblDescription.TabIndex = 19;
			this.lblDescription.Text = "Description";
			// 
			// lblParamName
			// 
			this.baseTLP.SetColumnSpan(this.lblParamName, 2);
			this.lblParamName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblParamName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblParamName.Location = new System.Drawing.Point(3, 1);
			this.lblParamName.Name = "lblParamName";
			this.lblParamName.Size = new System.Drawing.Size(539, 16);
			this.lblParamName.TabIndex = 18;
			this.lblParamName.Text = "PARAMNAME";
			// 
			// cboEnumerations
			// 
			this.cboEnumerations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEnumerations.Location = new System.Drawing.Point(24, 20);
			this.cboEnumerations.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
			this.cboEnumerations.Name = "cboEnumerations";
			this.cboEnumerations.Size = new System.Drawing.Size(121, 21);
			this.cboEnumerations.TabIndex = 27;
			// 
			// baseTLP
			// 
			this.baseTLP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.baseTLP.AutoSize = true;
			this.baseTLP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.baseTLP.ColumnCount = 4;
			this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.baseTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.baseTLP.Controls.Add(this.pnlSpacer, 0, 0);
			this.baseTLP.Controls.Add(this.lblParamName, 0, 1);
			this.baseTLP.Controls.Add(this.cboEnumerations, 0, 2);
			this.baseTLP.Controls.Add(this.lblDescription, 1, 2);
			this.baseTLP.Controls.Add(this.lblUnits, 2, 1);
			this.baseTLP.Controls.Add(this.lblUnitVAL, 3, 1);
			this.baseTLP.Controls.Add(this.lblRange, 2, 2);
			this.baseTLP.Controls.Add(this.lblRangeVAL, 3, 2);
			this.baseTLP.Controls.Add(this.lblStep, 2, 3);
			this.baseTLP.Controls.Add(this.lblStepVAL, 3, 3);
			this.baseTLP.Location = new System.Drawing.Point(0, 0);
			this.baseTLP.Margin = new System.Windows.Forms.Padding(0);
			this.baseTLP.Name = "baseTLP";
			this.baseTLP.RowCount = 5;
			this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.baseTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.baseTLP.Size = new System.Drawing.Size(696, 49);
			this.baseTLP.TabIndex = 28;
			// 
			// CalEnumDisplay
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.baseTLP);
			this.Name = "CalEnumDisplay";
			this.Size = new System.Drawing.Size(696, 49);
			this.baseTLP.ResumeLayout(false);
			this.baseTLP.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
