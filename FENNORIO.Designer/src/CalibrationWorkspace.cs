/*
 * Shows one editor control per calibratable parameter in a vertical, scrolling panel, and rebuilds
 * the whole panel each time ParamIDs is assigned. Each editor's events feed back into this
 * control: undo records go into a single undo collection, focus changes set SelectedDataEditor,
 * auto-sync requests are passed on to subscribers, and link clicks open or reuse chart windows.
 * Undo takes the entry at index 0 of that collection and finds the matching editor by parameter
 * ID, asking the host through SelectTreeNode when the editor is not on the panel.
 * IngestComparedCalibration resets the compare status of every calibratable parameter and then
 * loads compared values from an XML calibration document.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using FENNORIO.Configuration;
using FENNORIO.Common;
using FENNORIO.Parameters;
using FENNORIO.Calibration;
using System.Collections.Generic;
using System.Xml;

namespace FENNORIO.Designer
{
    public partial class CalibrationWorkspace : UserControl
    {
        #region Constructors
        /// <summary>
        /// Subscribes to the shared Config instance so that later visual style changes reach table
        /// editors already on the panel.
        /// </summary>
        public CalibrationWorkspace()
        {
            InitializeComponent();
            Config.Instance.VisualStyleChanged += new EventHandler(config_VisualStyleChanged);
        }
        #endregion // Constructors

        #region Methods
        /// <summary>
        /// Builds a new list on each call, in panel order, with only CalControlBase children;
        /// callers can change the list without touching the panel.
        /// </summary>
        public IEnumerable<CalControlBase> GetCalControls()
        {
            List<CalControlBase> retValue = new List<CalControlBase>();

            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is CalControlBase)
                {
                    retValue.Add(ctrl as CalControlBase);
                }
            }
            return retValue;
        }
        /// <summary>
        /// Called from the ParamIDs setter. IDs missing from CalibratableParamsCollection are
        /// skipped, and display types with no case here produce no control.
        /// </summary>
        private void GenerateDisplay()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The panel is hidden while its controls are removed so it is not redrawn once per
                // removal.
                panel.Visible = false;

                // Disposing a WinForms control removes it from its parent's Controls collection,
                // so index 0 always holds the next child and the loop ends when the count reaches
                // zero.
                while (panel.Controls.Count > 0)
                {
                    panel.Controls[0].Dispose();
                }

                panel.Visible = true;

                // Cleared because any previously selected table editor was just disposed; the
                // setter also raises DataEditorChanged.
                SelectedDataEditor = null;
                ECMParameter param = null;

                foreach (long Id in ParamIDs)
                {
                    if (Config.Instance.CalibratableParamsCollection.TryGetValue(Id, out param))
                    {
                        switch (param.DisplayType)
                        {
                            case A2LParameterType.Scalar:
                                GenerateNumericDisplay(param);
                                break;
                            case A2LParameterType.Chart2D:
                                GenerateDataEditorDisplay(param);
                                break;
                            case A2LParameterType.Chart3D:
                                GenerateDataEditorDisplay(param);
                                break;
                            case A2LParameterType.CUBOID:
                                GenerateDataEditorDisplay(param);
                                break;
                            case A2LParameterType.Enumerated:
                                GenerateEnumeratedDisplay(param);
                                break;
                            case A2LParameterType.Flag:
                                GenerateCheckBoxDisplay(param);
                                break;
                        }
                    }
                }
            }
            finally
            {
                // Runs even if building an editor throws, so the wait cursor is always reset.
                Cursor.Current = Cursors.Default;
            }
        }
        private void GenerateEnumeratedDisplay(ECMParameter param)
        {
            CalEnumDisplay calEnumDisplay = new CalEnumDisplay(param, CalControlType.Calibration);
            // Leaves a 30-pixel margin, so at the designed width of 616 each editor is 586 wide;
            // OnClientSizeChanged applies the same margin later.
            calEnumDisplay.Width = Width - 30;
            calEnumDisplay.Enter += new EventHandler(calEnumDisplay_Enter);
            calEnumDisplay.SendAutoSyncRequest += new FENNORIO.Calibration.LinkEventHandler(HandleAutoSyncRequest);
            calEnumDisplay.UndoQueueChanged += new UndoQueueChangedEventHandler(calEnumDisplay_UndoQueueChanged);
            panel.Controls.Add(calEnumDisplay);
        }
        private void GenerateDataEditorDisplay(ECMParameter param)
        {
            CalDataTableDisplay calDTDisplay = new CalDataTableDisplay(param, CalControlType.Calibration);
            // A new table editor gets the style that is current when it is created;
            // config_VisualStyleChanged keeps it up to date afterwards.
            calDTDisplay.VisualStyle = Config.Instance.VisualStyle;
            calDTDisplay.Width = Width - 30;
            calDTDisplay.Enter += new EventHandler(calDTDisplay_Enter);
            calDTDisplay.LinkClick += new FENNORIO.Calibration.LinkEventHandler(calDTDisplay_LinkClick);
            calDTDisplay.SendAutoSyncRequest += new FENNORIO.Calibration.LinkEventHandler(HandleAutoSyncRequest);
            calDTDisplay.UndoQueueChanged += new UndoQueueChangedEventHandler(calDTDisplay_UndoQueueChanged);
            // Height is limited only when several parameters share the panel; with a single ID the
            // table is not limited.
            calDTDisplay.LimitHeight = ParamIDs.Length > 1;
            panel.Controls.Add(calDTDisplay);
        }
        private void GenerateCheckBoxDisplay(ECMParameter param)
        {
            CalCheckBoxDisplay calCheckBoxDisplay = new CalCheckBoxDisplay(param, CalControlType.Calibration);
            calCheckBoxDisplay.Width = Width - 30;
            calCheckBoxDisplay.Enter += new EventHandler(calCheckBoxDisplay_Enter);
            calCheckBoxDisplay.SendAutoSyncRequest += new FENNORIO.Calibration.LinkEventHandler(HandleAutoSyncRequest);
            calCheckBoxDisplay.UndoQueueChanged += new UndoQueueChangedEventHandler(calCheckBoxDisplay_UndoQueueChanged);
            panel.Controls.Add(calCheckBoxDisplay);
        }
        private void GenerateNumericDisplay(ECMParameter param)
        {
            CalNumericDisplay calNumericDisplay = new CalNumericDisplay(param, CalControlType.Calibration);
            calNumericDisplay.Width = Width - 30;
            calNumericDisplay.Enter += new EventHandler(calNumericDisplay_Enter);
            calNumericDisplay.SendAutoSyncRequest += new FENNORIO.Calibration.LinkEventHandler(HandleAutoSyncRequest);
            calNumericDisplay.UndoQueueChanged += new UndoQueueChangedEventHandler(calNumericDisplay_UndoQueueChanged);
            panel.Controls.Add(calNumericDisplay);
        }
        /// <summary>
        /// Only table editors hold an edit in progress here; the cancel flag is passed to each of
        /// them unchanged.
        /// </summary>
        public void StopCurrentEdit(bool cancel)
        {
            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is CalDataTableDisplay)
                {
                    ((CalDataTableDisplay)ctrl).StopCurrentEdit(cancel);
                }
            }
        }
        /// <summary>
        /// All four editor kinds are wired to this handler, which raises SendAutoSyncRequest
        /// directly with the editor's arguments.
        /// </summary>
        public void HandleAutoSyncRequest(LinkEventArgs args)
        {
            SendAutoSyncRequest(args);
        }
        /// <summary>
        /// ComparedCalibration is stored before the version check, so it stays set even when the
        /// check throws.
        /// </summary>
        public void IngestComparedCalibration(XmlDocument doc)
        {
            ComparedCalibration = doc;

            XmlNode calNode = doc.SelectSingleNode("Calibration");

            if (calNode.Attributes["A2LVersion"].Value != Config.Instance.A2LVersion)
            {
                throw new Exception("Invalid operation: The A2L version of the file you selected is incompatible with the current ECM.");
            }

            // Change events are suppressed around each reset so clearing the whole collection
            // raises no per-parameter compare events.
            foreach (ECMParameter param in Config.Instance.CalibratableParamsCollection.Values)
            {
                param.SuppressCompareStatusChangedEvent = true;

                param.SetCompareStatus(CalCompareStatus.NotSpecified, false);

                param.SuppressCompareStatusChangedEvent = false;
            }

            ECMParameter tmpParam = null;

            foreach (XmlNode paramNode in calNode.SelectNodes("Parameter"))
            {
                // Parameter IDs are parsed as Int64. Nodes whose ID is not calibratable in the
                // current configuration are skipped and keep the NotSpecified status set above.
                if (Config.Instance.CalibratableParamsCollection.TryGetValue(Convert.ToInt64(paramNode.Attributes["ID"].Value), out tmpParam))
                {
                    // Single-value types read the Value attribute; array-shaped types pass the
                    // whole node to SetArrayComparedValue. Display types not listed are ignored
                    // and keep NotSpecified.
                    switch (tmpParam.DisplayType)
                    {
                        case A2LParameterType.Scalar:
                        case A2LParameterType.Flag:
                        case A2LParameterType.Enumerated:
                            // Convert.ToDecimal parses with the current culture's number format.
                            tmpParam.ComparedValue = Convert.ToDecimal(paramNode.Attributes["Value"].Value);
                            break;
                        case A2LParameterType.Array:
                        case A2LParameterType.Chart2D:
                            tmpParam.SetArrayComparedValue(paramNode);
                            break;
                        case A2LParameterType.Chart3D:
                            tmpParam.SetArrayComparedValue(paramNode);
                            break;
                        case A2LParameterType.CUBOID:
                            tmpParam.SetArrayComparedValue(paramNode);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Wraps the editor's arguments in a CalUndo, adds it with Insert, then raises
        /// UndoQueueChanged so the host can check IsUndoQueueEmpty again.
        /// </summary>
        private void QueueUndoChange(UndoQueueEventArgs args)
        {
            CalUndo objUndo = new CalUndo(args);
            _calUndoColl.Insert(objUndo);
            OnUndoQueueChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Matches by ParameterID rather than by the recorded control, because undo entries outlive
        /// GenerateDisplay and the recording editor may since have been disposed and replaced.
        /// Returns null when no match exists even after the second search.
        /// </summary>
        private CalControlBase GetUndoControl(CalUndo objUndo)
        {
            CalControlBase ctrl = null;

            foreach (Control control in panel.Controls)
            {
                if (control is CalControlBase && ((CalControlBase)control).ECMParam.ParameterID == objUndo.CalControl.ECMParam.ParameterID)
                {
                    ctrl = (CalControlBase)control;
                    break;
                }
            }

            // The second search only succeeds if a SelectTreeNode subscriber replaced the panel
            // contents during the call, for example by assigning ParamIDs.
            if (ctrl == null)
            {
                LinkEventArgs args = new LinkEventArgs(objUndo.CalControl.ECMParam);
                OnSelectTreeNode(args);

                foreach (Control control in panel.Controls)
                {
                    if (control is CalControlBase && ((CalControlBase)control).ECMParam.ParameterID == objUndo.CalControl.ECMParam.ParameterID)
                    {
                        ctrl = (CalControlBase)control;
                        break;
                    }
                }
            }

            return ctrl;
        }
        /// <summary>
        /// Undoes one step, taking the entry at index 0 of the collection filled by
        /// QueueUndoChange.
        /// </summary>
        public void Undo()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (_calUndoColl.Count > 0)
                {
                    CalUndo objUndo = _calUndoColl.Item(0);

                    // These flags are set on the control that recorded the entry, which may be a
                    // different instance from the editor GetUndoControl returns.
                    objUndo.CalControl.FireOnUndoQueueChangedEvent = false;
                    objUndo.CalControl.Undoing = true;

                    // Lists every type that GenerateDisplay builds; an entry of any other type
                    // skips the lookup but is still removed below.
                    switch (objUndo.CalControl.ECMParam.DisplayType)
                    {
                        case A2LParameterType.Scalar:
                        case A2LParameterType.Chart2D:
                        case A2LParameterType.Chart3D:
                        case A2LParameterType.CUBOID:
                        case A2LParameterType.Enumerated:
                        case A2LParameterType.Flag:
                            CalControlBase ctrl = GetUndoControl(objUndo);
                            if (ctrl != null)
                            {
                                ctrl.Undo(objUndo);
                            }
                            break;
                    }

                    objUndo.CalControl.Undoing = false;
                    objUndo.CalControl.FireOnUndoQueueChangedEvent = true;
                    // The entry is removed and the event raised whether or not an editor was
                    // found, so an entry with no matching editor is dropped.
                    _calUndoColl.Remove(objUndo);
                    OnUndoQueueChanged(EventArgs.Empty);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Delegates/Events
        /// <summary>
        /// LinkEventHandler receives only the arguments, with no sender.
        /// </summary>
        [Category("Events")]
        [Description("Occurs when information is sent from the designer to the impromptu module for auto synchronization.")]
        public event LinkEventHandler SendAutoSyncRequest;
        protected virtual void OnSendAutoSyncRequest(LinkEventArgs e)
        {
            if (SendAutoSyncRequest != null)
                SendAutoSyncRequest(e);
        }
        [Category("Events")]
        [Description("Occurs when the data editor in focus changes.")]
        public event EventHandler DataEditorChanged;
        /// <summary>
        /// Raised on every SelectedDataEditor assignment, including null and repeated values.
        /// </summary>
        protected virtual void OnDataEditorChanged(EventArgs e)
        {
            if (DataEditorChanged != null)
                DataEditorChanged(this, e);
        }
        [Category("Events")]
        [Description("Occurs when a request is sent to the designer to highlight a specific tree node.")]
        public event LinkEventHandler SelectTreeNode;
        /// <summary>
        /// GetUndoControl raises this when the parameter being undone has no editor on the panel.
        /// </summary>
        protected virtual void OnSelectTreeNode(LinkEventArgs e)
        {
            if (SelectTreeNode != null)
                SelectTreeNode(e);
        }
        [Category("Events")]
        [Description("Occurs when the undo queue changes.")]
        public event EventHandler UndoQueueChanged;
        /// <summary>
        /// Raised after an undo entry is added and after one is removed by Undo.
        /// </summary>
        protected virtual void OnUndoQueueChanged(EventArgs e)
        {
            if (UndoQueueChanged != null)
                UndoQueueChanged(this, e);
        }
        #endregion // Delegates/Events

        #region Events
        /// <summary>
        /// The four editor kinds use separate handlers, but each passes its arguments to
        /// QueueUndoChange unchanged.
        /// </summary>
        private void calEnumDisplay_UndoQueueChanged(UndoQueueEventArgs args)
        {
            QueueUndoChange(args);
        }
        private void calCheckBoxDisplay_UndoQueueChanged(UndoQueueEventArgs args)
        {
            QueueUndoChange(args);
        }
        private void calNumericDisplay_UndoQueueChanged(UndoQueueEventArgs args)
        {
            QueueUndoChange(args);
        }
        private void calDTDisplay_UndoQueueChanged(UndoQueueEventArgs args)
        {
            QueueUndoChange(args);
        }

        /// <summary>
        /// Entering a table editor selects it; entering any other editor kind clears the selection.
        /// </summary>
        private void calDTDisplay_Enter(object sender, EventArgs e)
        {
            SelectedDataEditor = (CalDataTableDisplay)sender;
        }
        private void calEnumDisplay_Enter(object sender, EventArgs e)
        {
            SelectedDataEditor = null;
        }
        private void calCheckBoxDisplay_Enter(object sender, EventArgs e)
        {
            SelectedDataEditor = null;
        }
        private void calNumericDisplay_Enter(object sender, EventArgs e)
        {
            SelectedDataEditor = null;
        }
        /// <summary>
        /// Keeps at most one chart window per parameter, matched by ECMParam reference: an existing
        /// chart is activated, otherwise a new one is created, tracked and shown.
        /// </summary>
        private void calDTDisplay_LinkClick(LinkEventArgs args)
        {
            foreach (DisplayChart chart in _displayChartColl)
            {
                if (chart.ECMParam == args.ECMParam)
                {
                    chart.Activate();
                    return;
                }
            }

            DisplayChart newChart = new DisplayChart(args.ECMParam);
            _displayChartColl.Add(newChart);
            newChart.Closed += new EventHandler(frm_Closed);
            newChart.Show();
        }
        /// <summary>
        /// Removing the closed chart lets the next link click for that parameter open a fresh
        /// window.
        /// </summary>
        private void frm_Closed(object sender, EventArgs e)
        {
            _displayChartColl.Remove((DisplayChart)sender);
        }
        /// <summary>
        /// Uses the same 30-pixel margin as the Generate methods; because the panel fills the
        /// control, a width of 616 again gives 586.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            foreach (Control ctrl in panel.Controls)
            {
                ctrl.Width = panel.Width - 30;
            }
            PerformLayout();
            base.OnClientSizeChanged(e);
        }
        /// <summary>
        /// Only table editors carry a visual style, so other editor kinds are passed over.
        /// </summary>
        private void config_VisualStyleChanged(object sender, EventArgs e)
        {
            VisualStyles newStyle = Config.Instance.VisualStyle;

            foreach (CalControlBase ctrl in GetCalControls())
            {
                if (ctrl is CalDataTableDisplay)
                {
                    ((CalDataTableDisplay)ctrl).VisualStyle = newStyle;
                }
            }
        }
        #endregion // Events

        #region Properties & Variables
        /// <summary>
        /// The getter below returns this same collection instance, so callers can change its
        /// contents.
        /// </summary>
        private DisplayChartCollection _displayChartColl = new DisplayChartCollection();
        public DisplayChartCollection DisplayChartColl
        {
            get { return _displayChartColl; }
        }
        /// <summary>
        /// One collection for all editors; GenerateDisplay does not clear it, so entries survive a
        /// change of ParamIDs.
        /// </summary>
        private CalUndoCollection _calUndoColl = new CalUndoCollection();
        private long[] _paramIDs;
        /// <summary>
        /// Every assignment rebuilds the panel, even when the same array is assigned again.
        /// </summary>
        public long[] ParamIDs
        {
            get { return _paramIDs; }
            set
            {
                _paramIDs = value;
                GenerateDisplay();
            }
        }
        private CalDataTableDisplay _currentCalDTDisplay;
        /// <summary>
        /// Holds the last table editor entered, or null after a rebuild or after another editor
        /// kind is entered.
        /// </summary>
        public CalDataTableDisplay SelectedDataEditor
        {
            get { return _currentCalDTDisplay; }
            set
            {
                _currentCalDTDisplay = value;
                OnDataEditorChanged(EventArgs.Empty);
            }
        }
        private XmlDocument _calCompare;
        /// <summary>
        /// Only stored here; IngestComparedCalibration assigns it.
        /// </summary>
        public XmlDocument ComparedCalibration
        {
            get { return _calCompare; }
            set { _calCompare = value; }
        }
        /// <summary>
        /// True when Undo has nothing left to take.
        /// </summary>
        public bool IsUndoQueueEmpty
        {
            get { return _calUndoColl.Count == 0; }
        }
        #endregion // Properties & Variables
    }
}
