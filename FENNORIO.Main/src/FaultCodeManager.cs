using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using FENNORIO.Calibration;
using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Interfaces;
using FENNORIO.Messages;
using FENNORIO.Parameters;

namespace FENNORIO.Main
{
    /// <summary>
    /// The fault-code workspace: one row per fault code the ECM reports in the list shown.
    /// Each fault-code parameter of the ECM file is one slot of one of the ECM's fault lists, the
    /// list named at the start of the parameter's name (ActiveDTC1 is a slot of the Active list).
    /// A slot's value holds a code as J1939 does, the DTC (SPN) above the 5 bits of the FMI
    /// (value = DTC * 32 + FMI); 0 is an empty slot. Clearing a list writes 0 to its slots.
    /// </summary>
    public class FaultCodeManager : UserControl, IFaultCodeConsumer
    {
        public enum FCDisplayMode
        {
            Active,
            Failing,
            Logged,
            PrevActive
        }

        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private readonly FaultCodeCollection _faultCodes = new FaultCodeCollection();
        private readonly Dictionary<FaultCode, FaultCodeDisplay> _displays = new Dictionary<FaultCode, FaultCodeDisplay>();
        private FCDisplayMode _displayMode = FCDisplayMode.Active;
        private string _connectionString;

        public event PassMessageEventHandler RequestSendMessage;

        /// <summary>
        /// Raised with the status text as the sender.
        /// </summary>
        public event EventHandler StatusUpdate;

        public FaultCodeManager()
        {
            _panel.Dock = DockStyle.Fill;
            _panel.AutoScroll = true;
            _panel.FlowDirection = FlowDirection.TopDown;
            _panel.WrapContents = false;
            Controls.Add(_panel);
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                foreach (FaultCodeDisplay display in _displays.Values)
                {
                    display.ConnectionString = value;
                }
            }
        }

        /// <summary>
        /// The list shown; another list starts empty until the next update.
        /// </summary>
        public FCDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                ClearAllFaultCodesDisplayed();
            }
        }

        public void ClearAllFaultCodesDisplayed()
        {
            foreach (FaultCodeDisplay display in _displays.Values)
            {
                display.Dispose();
            }
            _displays.Clear();
            _faultCodes.Clear();
            OnStatusUpdate();
        }

        public void ClearFaultCodesActive()
        {
            SendClearRequest(FCDisplayMode.Active);
        }

        public void ClearFaultCodesFailing()
        {
            SendClearRequest(FCDisplayMode.Failing);
        }

        public void ClearFaultCodesLogged()
        {
            SendClearRequest(FCDisplayMode.Logged);
        }

        public void ClearFaultCodesPrevActive()
        {
            SendClearRequest(FCDisplayMode.PrevActive);
        }

        public void OpenDatabaseSearch()
        {
            FaultCodeDatabaseSearch search = new FaultCodeDatabaseSearch();
            search.ConnectionString = ConnectionString;
            search.FillInList();
            search.Show();
        }

        /// <summary>
        /// Called on the communication thread after each DAQ update; the rows are updated on the
        /// UI thread.
        /// </summary>
        public void UpdateFaultCodeData()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateFaultCodeData));
                return;
            }
            List<FaultCode> reported = new List<FaultCode>();
            foreach (ECMParameter slot in Slots(_displayMode))
            {
                int value = (int)slot.Value;
                if (value == 0)
                    continue;
                FaultCode code = _faultCodes.Item(slot.ParameterID, value >> 5);
                if (code == null)
                {
                    code = new FaultCode(slot.ParameterID, value >> 5, Title(value >> 5));
                    code.SPNCode = value >> 5;
                    code.FMICode = value & 0x1F;
                    _faultCodes.Add(code);
                    FaultCodeDisplay display = new FaultCodeDisplay(code);
                    display.ConnectionString = ConnectionString;
                    _displays.Add(code, display);
                    _panel.Controls.Add(display);
                }
                code.FMICode = value & 0x1F;
                _displays[code].LastUpdateTime = DateTime.Now;
                reported.Add(code);
            }
            foreach (FaultCode code in new List<FaultCode>(_displays.Keys))
            {
                if (!reported.Contains(code))
                {
                    _displays[code].Dispose();
                    _displays.Remove(code);
                    _faultCodes.Remove(((IList)_faultCodes).IndexOf(code));
                }
            }
            OnStatusUpdate();
        }

        private static List<ECMParameter> Slots(FCDisplayMode mode)
        {
            List<ECMParameter> slots = new List<ECMParameter>();
            foreach (ECMParameter parameter in Config.Instance.FaultCodesCollection.Values)
            {
                if (parameter.Name.StartsWith(mode.ToString(), StringComparison.Ordinal))
                    slots.Add(parameter);
            }
            return slots;
        }

        private void SendClearRequest(FCDisplayMode mode)
        {
            WriteCalibrationMessage message = new WriteCalibrationMessage();
            foreach (ECMParameter slot in Slots(mode))
            {
                message.AddParameter(new MessageParameter(slot.ParameterID, new byte[slot.TotalByteSize], slot.MemoryAddress));
            }
            if (!message.Empty && RequestSendMessage != null)
                RequestSendMessage(message);
        }

        /// <summary>
        /// The code's title in the fault-code database, or empty without one.
        /// </summary>
        private string Title(int dtc)
        {
            string title = string.Empty;
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                using (SqlCeConnection connection = new SqlCeConnection(ConnectionString))
                {
                    connection.Open();
                    using (SqlCeCommand command = new SqlCeCommand("SELECT Title FROM Faultcode WHERE DecimalCode = @DecimalCode", connection))
                    {
                        command.Parameters.AddWithValue("@DecimalCode", dtc);
                        using (SqlCeDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                                title = reader["Title"].ToString();
                        }
                    }
                }
            }
            return title;
        }

        private void OnStatusUpdate()
        {
            if (StatusUpdate != null)
                StatusUpdate(_faultCodes.Count + " " + _displayMode + " fault code(s)", EventArgs.Empty);
        }
    }
}
