/*
 * Holds the process-wide data acquisition state: parameters grouped into one list per DAQRateID,
 * the gateway, the packing into ODTs, and the PID mapping that decodes incoming rows. Initialize
 * must run first, as it sets the gateway and builds the lists. GetDAQProcessorInfo decides dynamic
 * or static packing, and MakeDynamicDAQLists or GetStaticDAQLists then sets how many ODTs each
 * list may use. SetupDAQElements relies on that count to place each parameter and record its PID.
 * Starting and stopping lists keeps a running count that arms a one-shot timer raising
 * DAQBroadcastTimeout when no batch is parsed in time.
 */
namespace FENNORIO.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Timers;
    using FENNORIO.Common;
    using FENNORIO.Configuration;
    using FENNORIO.Parameters;

    public static class DAQManager
    {
        private const Int32 DAQ_BROADCAST_TIMEOUT = 3000;
        /// <summary>
        /// Largest number of data bytes packed into one ODT in dynamic setup; the static limit
        /// below applies otherwise.
        /// </summary>
        private const Int32 DYNAMIC_ODT_MAX_SIZE = 253;
        private const Int32 STATIC_ODT_MAX_SIZE = 7;

        /// <summary>
        /// Count of lists started successfully, lowered by each stop and kept at zero or above;
        /// timeouts can only be active while it is positive.
        /// </summary>
        private static Int32 _ActiveDAQs = 0;
        private static Boolean _AreDAQBroadcastTimeoutsActive = false;
        private static readonly Timer _DAQBroadcastTimer = new Timer(DAQ_BROADCAST_TIMEOUT);
        private static readonly List<DAQList> _DAQLists = new List<DAQList>();
        private static IGateway _Gateway = null;
        private static Boolean _IsDynamicSetup = false;
        private static readonly List<DAQParameter> _Parameters = new List<DAQParameter>();
        /// <summary>
        /// Lookups in ParseIncomingDAQData use a freshly copied key array, so finding an entry
        /// depends on the supplied comparer rather than array reference. In XCP setup each key
        /// names one parameter; otherwise one key covers the parameters of an ODT, in packing
        /// order.
        /// </summary>
        private static readonly Dictionary<Byte[], List<MessageParameter>> _PIDMappings = new Dictionary<Byte[], List<MessageParameter>>(new ByteArrayEqualityComparer());

        static DAQManager()
        {
            // One-shot: the timer fires once per arming and is re-armed only through the
            // AreDAQBroadcastTimeoutsActive setter.
            _DAQBroadcastTimer.AutoReset = false;
            _DAQBroadcastTimer.Elapsed += new ElapsedEventHandler(daqBroadcastTimer_Elapsed);
        }

        public static event ProgressEventHandler Progress;
        public static event EventHandler DAQBroadcastTimeout;

        public static Boolean AreDAQBroadcastTimeoutsActive
        {
            get
            {
                return _AreDAQBroadcastTimeoutsActive;
            }
            set
            {
                // Stays false whenever no list is running, whatever was asked. The timer is always
                // stopped and, if active, started again, so each true assignment restarts the full
                // 3000 ms countdown.
                _AreDAQBroadcastTimeoutsActive = value && _ActiveDAQs > 0;
                _DAQBroadcastTimer.Stop();
                
                if (AreDAQBroadcastTimeoutsActive)
                {
                    _DAQBroadcastTimer.Start();
                }
            }
        }

        public static Boolean IsDynamicSetup
        {
            get
            {
                return _IsDynamicSetup;
            }
        }

        /// <summary>
        /// Decodes a batch of rows, each starting with a PID of DAQKeyLength bytes followed by the
        /// values of that PID's mapped parameters in mapping order. For example, an XCP row with a
        /// 4-byte PID and parameters of 2 and 4 bytes reads from offsets 4 and 6 and needs at least
        /// 10 bytes; extra trailing bytes are ignored. Any unknown PID or short row makes the whole
        /// batch return null, while an empty batch gives an empty successful DAQData.
        /// </summary>
        public static DAQData ParseIncomingDAQData(IEnumerable<Byte[]> daqData)
        {
            try
            {
                // Paused while parsing and set again in the finally block, so every call, failed
                // or not, restarts the countdown when lists are running.
                AreDAQBroadcastTimeoutsActive = false;
                DAQData response = new DAQData();

                foreach (Byte[] data in daqData)
                {
                    Byte[] pid = new Byte[DAQKeyLength];
                    Array.Copy(data, pid, DAQKeyLength);

                    List<MessageParameter> parameters;
                    if (_PIDMappings.TryGetValue(pid, out parameters))
                    {
                        Int32 copyIndex = DAQKeyLength;
                        foreach (MessageParameter messageParameter in parameters)
                        {
                            if ((copyIndex + messageParameter.MemoryLength) <= data.Length)
                            {
                                Byte[] value = new Byte[messageParameter.MemoryLength];
                                Array.Copy(data, copyIndex, value, 0, messageParameter.MemoryLength);
                                copyIndex += (Int32)messageParameter.MemoryLength;
                                response.AddParameter(new MessageParameter(messageParameter.ParameterID, value, messageParameter.MemoryAddress));
                            }
                            else
                            {
                                Trace.WriteLine(string.Format("Processing DAQ failed due to parameters exceeding row length"));
                                return null;
                            }
                        }
                    }
                    else
                    {
                        Trace.WriteLine(string.Format("PID '{0}' does not have a mapping", BitConverter.ToString(pid)));
                        return null;
                    }
                }

                response.Response = new VirtualResponse(true, String.Empty);
                return response;
            }
            finally
            {
                AreDAQBroadcastTimeoutsActive = true;
            }
        }

        /// <summary>
        /// Rejects a null gateway or an empty parameter list without changing any state. Otherwise
        /// it stops the timer and drops all lists, mappings and counts. It falls back to static
        /// packing until GetDAQProcessorInfo says otherwise, then regroups the new parameters by
        /// rate.
        /// </summary>
        internal static IGatewayResponse Initialize(IGateway gateway, IList<DAQParameter> parameters)
        {
            if (gateway == null)
            {
                return new VirtualResponse(false, "There is no valid gateway defined.");
            }
            if (parameters == null || parameters.Count <= 0)
            {
                return new VirtualResponse(false, "There are no DAQ parameters defined.");
            }

            _ActiveDAQs = 0;
            _AreDAQBroadcastTimeoutsActive = false;
            _DAQBroadcastTimer.Stop();
            _DAQLists.Clear();
            _IsDynamicSetup = false;
            _Gateway = gateway;

            _Parameters.Clear();
            _Parameters.AddRange(parameters);

            _PIDMappings.Clear();

            CreateDAQListEntries();
            return new VirtualResponse(true, String.Empty);
        }

        /// <summary>
        /// Only XCP can use dynamic lists; other protocols report success and keep static packing.
        /// For XCP, bit 0 of DAQProperties selects dynamic, e.g. 0x05 gives dynamic and 0x04
        /// static; a failed query leaves the flag unchanged.
        /// </summary>
        internal static IGatewayResponse GetDAQProcessorInfo()
        {
            if (!Config.Instance.IsXCP)
            {
                return new VirtualResponse(true, String.Empty);
            }

            IDAQProcessorInfoResponse response = _Gateway.GetDAQProcessorInfo();

            if (response.Success)
            {
                _IsDynamicSetup = ((response.DAQProperties & 0x01) != 0);
            }

            return response;
        }

        /// <summary>
        /// Frees the ECM's DAQ allocation, then allocates one DAQ per list. For each list it
        /// allocates as many ODTs as CalculateODTLayout returns and makes one AllocODTEntry call
        /// per ODT carrying that ODT's byte size. The first failure is returned at once and later
        /// lists are not touched. AvailableODTs is set from the layout so SetupDAQElements packs
        /// into the same ODTs.
        /// </summary>
        internal static IGatewayResponse MakeDynamicDAQLists()
        {
            IGatewayResponse gatewayResponse = _Gateway.FreeDAQ();
            if (!gatewayResponse.Success)
            {
                return gatewayResponse;
            }

            gatewayResponse = _Gateway.AllocDAQ((UInt32)_DAQLists.Count);
            if (!gatewayResponse.Success)
            {
                return gatewayResponse;
            }

            foreach (DAQList daqList in _DAQLists)
            {
                // A null or empty layout happens when a parameter exceeds MaxODTSize or the list
                // holds only zero-length parameters.
                Byte[] odtLayout = CalculateODTLayout(daqList);
                if (odtLayout == null || odtLayout.Length <= 0)
                {
                    return new VirtualResponse(false, "The ODT layout could not be calculated.");
                }

                gatewayResponse = _Gateway.AllocODT(daqList.DAQRateID, (Byte)(odtLayout.Length));
                if (!gatewayResponse.Success)
                {
                    return gatewayResponse;
                }
                daqList.AvailableODTs = (UInt32)odtLayout.Length;

                for (Byte odt = 0; odt < odtLayout.Length; odt++)
                {
                    gatewayResponse = _Gateway.AllocODTEntry(daqList.DAQRateID, odt, odtLayout[odt]);
                    if (!gatewayResponse.Success)
                    {
                        return gatewayResponse;
                    }
                }
            }

            return new VirtualResponse(true, String.Empty);
        }

        /// <summary>
        /// Static setup: asks the ECM how many ODTs each list has and which PID its first ODT uses.
        /// Each list's rate must exist in the configuration, and its MessageID is read as
        /// hexadecimal text, e.g. "1A" gives 26. Stops at the first failure.
        /// </summary>
        internal static IGatewayResponse GetStaticDAQLists()
        {
            foreach (DAQList daqList in _DAQLists)
            {
                DAQRate daqRate = Config.Instance.GetDAQRate(daqList.DAQRateID);

                if (daqRate == null)
                {
                    return new VirtualResponse(false, "A DAQ parameter has a DAQRateID that was not found.");
                }

                IDAQListSizeResponse response = _Gateway.GetDAQListSize(daqRate.ID, Convert.ToUInt32(daqRate.MessageID, 16));
                if (!response.Success)
                {
                    return response;
                }

                daqList.AvailableODTs = response.DAQListSize;
                daqList.FirstPID = response.FirstPIDInDAQList;
            }

            return new VirtualResponse(true, String.Empty);
        }

        /// <summary>
        /// Packs each list's parameters into ODTs in list order, opening a new ODT when the next
        /// parameter would push the current one past MaxODTSize. With the static limit of 7,
        /// parameters of 4, 2 and 3 bytes fill ODT 0 with 6 bytes and start ODT 1 with 3. Fails if
        /// one parameter exceeds the limit or the ODT index reaches AvailableODTs, so that count
        /// must already be set. Returns the last gateway response, or null when there are no lists.
        /// </summary>
        internal static IGatewayResponse SetupDAQElements()
        {
            IGatewayResponse gatewayResponse = null;

            foreach (DAQList daqGroup in _DAQLists)
            {
                uint odt = 0;
                uint odtEntry = 0;
                uint odtSize = 0;

                foreach (DAQParameter daqParameter in daqGroup.Parameters)
                {
                    if ((odtSize + daqParameter.MemoryLength) > MaxODTSize)
                    {
                        if (daqParameter.MemoryLength > MaxODTSize)
                        {
                            return new VirtualResponse(false, "There is a DAQ parameter that exceeds the length of an ODT.");
                        }

                        odt++;
                        odtEntry = 0;
                        odtSize = 0;

                        if (odt >= daqGroup.AvailableODTs)
                        {
                            return new VirtualResponse(false, "There are more DAQ parameters requested than the ECM can support.");
                        }
                    }

                    odtSize += daqParameter.MemoryLength;

                    Byte[] pid;
                    if (Config.Instance.IsXCP)
                    {
                        // XCP PID: entry number, ODT number, then the rate ID low byte and high
                        // byte, taken before the entry counter advances, so each parameter gets
                        // its own key; one element covers the whole parameter.
                        pid = new byte[4] { (byte)odtEntry, (byte)odt, (byte)((daqGroup.DAQRateID & 0x00FF) >> 0), (byte)((daqGroup.DAQRateID & 0xFF00) >> 8) };
                        gatewayResponse = _Gateway.SetupDAQElement(daqGroup.DAQRateID, odt, (Byte)odtEntry++, daqParameter.MemoryAddress, (Byte)daqParameter.MemoryLength);
                        if (!gatewayResponse.Success)
                        {
                            return gatewayResponse;
                        }
                    }
                    else
                    {
                        // PID is the list's first PID plus the ODT index, cut to one byte, and
                        // each byte of the parameter becomes a one-byte element at consecutive
                        // addresses, advancing the entry number by the parameter's length.
                        pid = new Byte[1] { (byte)(daqGroup.FirstPID + odt) };
                        for (UInt32 offset = 0; offset < daqParameter.MemoryLength; offset++)
                        {
                            gatewayResponse = _Gateway.SetupDAQElement(daqGroup.DAQRateID, odt, (Byte)odtEntry++, (daqParameter.MemoryAddress + offset), (Byte)1);
                            if (!gatewayResponse.Success)
                            {
                                return gatewayResponse;
                            }
                        }
                    }

                    if (Progress != null)
                    {
                        Progress(1);
                    }

                    // Recorded only after the gateway accepted the elements, so a failed setup
                    // leaves this parameter unmapped.
                    AddParameterToPIDMappings(daqParameter, pid);
                }

                // LastODT is the highest ODT index used; if the final ODT was opened but got no
                // entry, the index before it is kept.
                daqGroup.LastODT = odt > 0 && odtEntry == 0 ? (odt - 1) : odt;
            }

            return gatewayResponse;
        }

        /// <summary>
        /// Sends each list's priority to the gateway, stopping at the first failure; with no lists
        /// it returns success.
        /// </summary>
        internal static IGatewayResponse SetDAQListModes()
        {
            IGatewayResponse gatewayResponse = new VirtualResponse(true, String.Empty);
            foreach (DAQList daqList in _DAQLists)
            {
                gatewayResponse = _Gateway.SetDAQListMode(daqList.DAQRateID, daqList.Priority);
                if (!gatewayResponse.Success)
                {
                    break;
                }
            }

            return gatewayResponse;
        }

        /// <summary>
        /// Reports success without doing anything when DAQ is disabled in the configuration. Lists
        /// already running are skipped, and the first failed start ends the loop, leaving earlier
        /// lists running and later ones untouched.
        /// </summary>
        public static IGatewayResponse StartAllDAQs()
        {
            IGatewayResponse response = new VirtualResponse(true, String.Empty);

            if (Config.Instance.EnableDAQ)
            {
                foreach (DAQList daqList in _DAQLists)
                {
                    if (!daqList.IsActive)
                    {
                        response = DAQManager.StartDAQ(daqList);
                        if (!response.Success)
                        {
                            break;
                        }
                        daqList.IsActive = true;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Mirror of StartAllDAQs: a list whose stop fails stays marked active, so a repeated call,
        /// as DAQControl makes, tries it again.
        /// </summary>
        public static IGatewayResponse StopAllDAQs()
        {
            IGatewayResponse response = new VirtualResponse(true, String.Empty);

            if (Config.Instance.EnableDAQ)
            {
                foreach (DAQList daqList in _DAQLists)
                {
                    if (daqList.IsActive)
                    {
                        response = DAQManager.StopDAQ(daqList);
                        if (!response.Success)
                        {
                            break;
                        }
                        daqList.IsActive = false;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Forgets the lists of a session that has ended, so none of them is started or timed out
        /// in the next one.
        /// </summary>
        internal static void Reset()
        {
            _ActiveDAQs = 0;
            // Set after the count is cleared, so the setter stores false and stops the timer; the
            // gateway, stored parameters and dynamic flag are kept.
            AreDAQBroadcastTimeoutsActive = false;
            _DAQLists.Clear();
            _PIDMappings.Clear();
        }

        /// <summary>
        /// Bytes of PID at the start of each incoming row and in each mapping key: 4 for XCP, 1
        /// otherwise.
        /// </summary>
        private static Int32 DAQKeyLength
        {
            get
            {
                return Config.Instance.IsXCP ? 4 : 1;
            }
        }

        private static Int32 MaxODTSize
        {
            get
            {
                return _IsDynamicSetup ? DYNAMIC_ODT_MAX_SIZE : STATIC_ODT_MAX_SIZE;
            }
        }

        /// <summary>
        /// Appends to an existing key's list so values are read back in the order they were set up.
        /// </summary>
        private static void AddParameterToPIDMappings(MessageParameter parameter, Byte[] pid)
        {
            List<MessageParameter> parameters;
            if (_PIDMappings.TryGetValue(pid, out parameters))
            {
                parameters.Add(parameter);
            }
            else
            {
                parameters = new List<MessageParameter>();
                parameters.Add(parameter);
                _PIDMappings[pid] = parameters;
            }
        }

        /// <summary>
        /// Returns the byte size of each ODT using the same packing rule as SetupDAQElements. With
        /// the dynamic limit of 253, parameters of 200, 100 and 50 bytes give sizes 200 and 150.
        /// Returns null if one parameter exceeds the limit; zero-length parameters alone give an
        /// empty array.
        /// </summary>
        private static Byte[] CalculateODTLayout(DAQList daqList)
        {
            List<Byte> odts = new List<Byte>();
            uint odtSize = 0;

            foreach (DAQParameter daqParameter in daqList.Parameters)
            {
                if ((odtSize + daqParameter.MemoryLength) > MaxODTSize)
                {
                    if (daqParameter.MemoryLength > MaxODTSize)
                    {
                        return null;
                    }

                    odts.Add((Byte)(odtSize));
                    odtSize = 0;
                }
                odtSize += daqParameter.MemoryLength;
            }

            if (odtSize != 0)
            {
                odts.Add((Byte)(odtSize));
            }

            return odts.ToArray();
        }

        /// <summary>
        /// Lists appear in order of each rate's first parameter, and parameters keep their input
        /// order within a list.
        /// </summary>
        private static void CreateDAQListEntries()
        {
            foreach (DAQParameter daqParameter in _Parameters)
            {
                DAQList daqList = DAQManager.GetDAQList(daqParameter.DAQRateID);

                if (daqList != null)
                {
                    daqList.Parameters.Add(daqParameter);
                }
                else
                {
                    daqList = new DAQList(daqParameter.DAQRateID);
                    daqList.Parameters.Add(daqParameter);
                    _DAQLists.Add(daqList);
                }
            }
        }

        private static DAQList GetDAQList(UInt32 daqRateID)
        {
            foreach (DAQList daqList in _DAQLists)
            {
                if (daqList.DAQRateID == daqRateID)
                {
                    return daqList;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends the list's rate, last ODT and PID length; on success the running count rises and
        /// the timeout timer is armed.
        /// </summary>
        private static IGatewayResponse StartDAQ(DAQList daqList)
        {
            IGatewayResponse response = _Gateway.StartDAQ(daqList.DAQRateID, (int)daqList.LastODT, DAQKeyLength);
            if (response.Success)
            {
                _ActiveDAQs += 1;
                DAQManager.AreDAQBroadcastTimeoutsActive = true;
            }

            return response;
        }

        /// <summary>
        /// The running count drops whether or not the gateway accepted the stop, and is held at
        /// zero; at zero timeouts are switched off.
        /// </summary>
        private static IGatewayResponse StopDAQ(DAQList daqList)
        {
            IGatewayResponse response = _Gateway.StopDAQ(daqList.DAQRateID);
            if ((_ActiveDAQs -= 1) <= 0)
            {
                _ActiveDAQs = 0;
                DAQManager.AreDAQBroadcastTimeoutsActive = false;
            }

            return response;
        }

        /// <summary>
        /// System.Timers raises this on a thread pool thread. The event goes out with a null sender
        /// only when someone is subscribed and timeouts are still active at that moment.
        /// </summary>
        private static void daqBroadcastTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (DAQManager.DAQBroadcastTimeout != null && AreDAQBroadcastTimeoutsActive)
            {
                DAQBroadcastTimeout(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Per-rate state: its parameters, ODT limit and PID base from setup, the last ODT used,
        /// its priority and whether it is running.
        /// </summary>
        private class DAQList
        {
            private UInt32 _availableODTs;
            private readonly UInt32 _daqRateID;
            private UInt32 _firstPID;
            private UInt32 _lastODT;
            private readonly List<DAQParameter> _parameters;
            private Byte _priority;
            private Boolean _isActive;

            public DAQList(UInt32 daqRateID)
            {
                _availableODTs = 0;
                _daqRateID = daqRateID;
                _firstPID = 0;
                _lastODT = 0;
                _parameters = new List<DAQParameter>();
                _priority = 0xFF;
                _isActive = false;
            }

            public Boolean IsActive
            {
                get
                {
                    return _isActive;
                }
                set
                {
                    _isActive = value;
                }
            }

            public UInt32 AvailableODTs
            {
                get
                {
                    return _availableODTs;
                }
                set
                {
                    _availableODTs = value;
                }
            }

            public UInt32 DAQRateID
            {
                get
                {
                    return _daqRateID;
                }
            }

            public UInt32 FirstPID
            {
                get
                {
                    return _firstPID;
                }
                set
                {
                    _firstPID = value;
                }
            }

            public UInt32 LastODT
            {
                get
                {
                    return _lastODT;
                }
                set
                {
                    _lastODT = value;
                }
            }

            public List<DAQParameter> Parameters
            {
                get
                {
                    return _parameters;
                }
            }

            public Byte Priority
            {
                get
                {
                    return _priority;
                }
                set
                {
                    _priority = value;
                }
            }
        }
    }
}
