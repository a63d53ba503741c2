/*
 * Holds one shared instance of the program's settings: the ECM definition and interface settings
 * parsed from an AXM document, and user settings that round-trip through a workspace. ParseA2L
 * replaces every definition collection and interface value in one pass, announcing it with
 * ParametersChanging before and ParametersChanged after, and lookups such as GetParameter and
 * GetDAQRate then read those collections. User settings with a backing field raise their own event
 * only when the value really changes. DeserializeFromWorkspace applies the saved user settings
 * first and then, if the workspace embeds an A2L element, parses it, so handlers of the parse
 * events already see the restored settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using FENNORIO.Collections;
using FENNORIO.Common;
using FENNORIO.Parameters;

namespace FENNORIO.Configuration
{
    /// <summary>
    /// The process-wide settings: the ECM definition loaded from an AXM file, with its parameters
    /// and interface settings, and the user settings kept in workspaces.
    /// </summary>
    public class Config
    {
        #region Declaration Section

        /// <summary>
        /// Decimal numbers in AXM and workspace attributes are read and written with this culture,
        /// so they parse the same under any regional setting.
        /// </summary>
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static Config _instance;

        /// <summary>
        /// Starts empty, so GetDAQRate returns null until a definition has been parsed.
        /// </summary>
        private List<DAQRate> _daqRates = new List<DAQRate>();
        /// <summary>
        /// DAQ and fault codes start enabled; a workspace can turn them off through the
        /// change-guarded setters below.
        /// </summary>
        private bool _enableDAQ = true;
        private bool _enableFaultCodes = true;
        private MemoryType _calibrationMemoryType = MemoryType.Working;
        private VisualStyles _visualStyle = VisualStyles.Blue;

        #endregion Declaration Section

        #region Events

        /// <summary>
        /// Raised before ParseA2L changes any state, so handlers still see the previous
        /// collections; ParametersChanged follows only once the whole parse has succeeded.
        /// </summary>
        public event EventHandler ParametersChanging;
        public event EventHandler ParametersChanged;
        /// <summary>
        /// Raised on every successful parse, whether or not the value differs from the previous
        /// definition's.
        /// </summary>
        public event EventHandler SendDevMemoryCommandChanged;
        public event EventHandler EnableDAQChanged;
        public event EventHandler EnableFaultCodesChanged;
        public event EventHandler CalibrationMemoryTypeChanged;
        public event EventHandler VisualStyleChanged;

        #endregion Events

        /// <summary>
        /// Private, so the only instance is the one Instance creates; it starts with IsNull true
        /// and empty collections so callers can enumerate them before any definition is loaded.
        /// </summary>
        private Config()
        {
            IsNull = true;
            ECMParamCollection = new Dictionary<long, ECMParameter>();
            CalibratableParamsCollection = new Dictionary<long, ECMParameter>();
            ChartableParamsCollection = new Dictionary<long, ECMParameter>();
            FaultCodesCollection = new Dictionary<long, ECMParameter>();
            MemoryAddresses = new Dictionary<uint, MemoryAddress>();
            SPNCodesCollection = new SPNCodeCollection();
            FMICodesCollection = new FMICodeCollection();
            CalibrationKeyByUser = new byte[] { 0, 0, 0, 0 };
            LastKnownGoodConfig = new XmlDocument();
            DesignerObjectClipboard = new DesignerObjectClipboard();
            SelectedDesignerObjects = new SelectedDesignerObjectCollection();
        }

        /// <summary>
        /// Created on first access and the same object returned from then on.
        /// </summary>
        public static Config Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Config();
                return _instance;
            }
        }

        #region ECM definition

        /// <summary>
        /// The AXM document itself, kept live: parameters write their values back into it.
        /// </summary>
        public XmlDocument A2LXml { get; private set; }
        public string A2LVersion { get; private set; }

        /// <summary>
        /// True until an ECM definition is loaded.
        /// </summary>
        public bool IsNull { get; private set; }
        /// <summary>
        /// ParseA2L never sets this; it comes from the user settings of a workspace.
        /// </summary>
        public string AXMFileName { get; set; }

        /// <summary>
        /// All parameters by ParameterID; the three collections below hold subsets of the same
        /// objects, so a parameter that is both calibratable and chartable appears in both.
        /// </summary>
        public Dictionary<long, ECMParameter> ECMParamCollection { get; private set; }
        public Dictionary<long, ECMParameter> CalibratableParamsCollection { get; private set; }
        public Dictionary<long, ECMParameter> ChartableParamsCollection { get; private set; }
        public Dictionary<long, ECMParameter> FaultCodesCollection { get; private set; }

        /// <summary>
        /// One entry per ECM address, shared by the parameters at that address.
        /// </summary>
        public Dictionary<uint, MemoryAddress> MemoryAddresses { get; private set; }
        public SPNCodeCollection SPNCodesCollection { get; private set; }
        public FMICodeCollection FMICodesCollection { get; private set; }

        /// <summary>
        /// Builds the ECM definition from a decrypted AXM document, whose root is A2L.
        /// </summary>
        public void ParseA2L(XmlDocument axm)
        {
            if (ParametersChanging != null)
                ParametersChanging(this, EventArgs.Empty);

            // SelectSingleNode on the document finds the root only when it is named A2L; with any
            // other root a2l is null and the next line throws.
            XmlNode a2l = axm.SelectSingleNode("A2L");
            XmlNode info = a2l.SelectSingleNode("InterfaceInformation");
            A2LXml = axm;
            // A missing attribute makes the indexer return null and .Value throw
            // NullReferenceException; properties assigned before it keep their new values, while
            // the collections and IsNull keep their old ones and ParametersChanged is not raised.
            A2LVersion = a2l.Attributes["A2LVersion"].Value;

            // Enum names in the AXM are matched ignoring case; an unknown name throws
            // ArgumentException.
            CommunicationProtocol = (CommunicationProtocol)Enum.Parse(typeof(CommunicationProtocol), info.Attributes["CommunicationProtocol"].Value, true);
            BaudRate = (BaudRate)Enum.Parse(typeof(BaudRate), info.Attributes["BaudRate"].Value, true);
            // CRO, DTO and the addresses are hex text, so "7E0" gives 2016, while the VIN length,
            // licence count and strategy key below are read as decimal.
            CRO = Convert.ToUInt32(info.Attributes["CRO"].Value, 16);
            DTO = Convert.ToUInt32(info.Attributes["DTO"].Value, 16);
            ECMHWType = (ECMHWType)Enum.Parse(typeof(ECMHWType), info.Attributes["ECMHWType"].Value, true);
            ECMEncryptMode = (ECMEncryptMode)Enum.Parse(typeof(ECMEncryptMode), info.Attributes["ECMEncryptMode"].Value, true);
            ECMSecurityMode = (ECMSecurityMode)Enum.Parse(typeof(ECMSecurityMode), info.Attributes["ECMSecurityMode"].Value, true);
            ECMSecurityAddress = Convert.ToUInt32(info.Attributes["ECMSecurityAddress"].Value, 16);
            // Keys arrive as hex strings and become bytes two characters at a time through
            // HexToBytes.
            ECMSecurityKey = HexToBytes(info.Attributes["ECMSecurityKey"].Value);
            GatewaySecurityKey = HexToBytes(info.Attributes["GatewaySecurityKey"].Value);
            ECMVINAddress = Convert.ToUInt32(info.Attributes["ECMVINAddress"].Value, 16);
            ECMVINLength = Convert.ToUInt32(info.Attributes["ECMVINLength"].Value, Invariant);
            ECMVINLicenses = Convert.ToUInt32(info.Attributes["ECMVINLicenses"].Value, Invariant);
            CalibrationKeyByStrategy = HexToBytes(info.Attributes["CalibrationKeyByStrategy"].Value);
            StrategySecurityKey = Convert.ToUInt32(info.Attributes["StrategySecurityKey"].Value, Invariant);
            EnabledFeatures = (ApplicationFeatures)Enum.Parse(typeof(ApplicationFeatures), info.Attributes["EnabledFeatures"].Value, true);
            // Convert.ToBoolean accepts True or False in any case and throws FormatException on
            // other text.
            CanFlashCalibration = Convert.ToBoolean(info.Attributes["CanFlashCalibration"].Value);
            CanFlashFirmware = Convert.ToBoolean(info.Attributes["CanFlashFirmware"].Value);
            SendDevMemoryCommand = Convert.ToBoolean(info.Attributes["SendDevMemoryCommand"].Value);

            // A new list rather than a cleared one, so rates from the previous definition are
            // dropped.
            _daqRates = new List<DAQRate>();
            foreach (XmlNode daqRateNode in info.SelectNodes("DAQRate"))
            {
                _daqRates.Add(new DAQRate(daqRateNode));
            }

            // Replaced with new instances rather than cleared: anyone still holding an earlier
            // dictionary keeps the old definition's contents, and the new MemoryAddresses is
            // shared only among this definition's parameters.
            ECMParamCollection = new Dictionary<long, ECMParameter>();
            CalibratableParamsCollection = new Dictionary<long, ECMParameter>();
            ChartableParamsCollection = new Dictionary<long, ECMParameter>();
            FaultCodesCollection = new Dictionary<long, ECMParameter>();
            MemoryAddresses = new Dictionary<uint, MemoryAddress>();
            foreach (XmlNode parameterNode in a2l.SelectNodes("Parameter"))
            {
                // Every parameter is handed the same MemoryAddresses dictionary, which is how
                // parameters at one address come to share an entry.
                ECMParameter parameter = new ECMParameter(parameterNode, MemoryAddresses);
                // A repeated ParameterID makes Add throw ArgumentException, ending the parse with
                // the collections partly filled and IsNull unchanged.
                ECMParamCollection.Add(parameter.ParameterID, parameter);
                if (parameter.Calibratable)
                    CalibratableParamsCollection.Add(parameter.ParameterID, parameter);
                if (parameter.Chartable)
                    ChartableParamsCollection.Add(parameter.ParameterID, parameter);
                if (parameter.FaultCode)
                    FaultCodesCollection.Add(parameter.ParameterID, parameter);
            }

            SPNCodesCollection = new SPNCodeCollection();
            foreach (XmlNode codeNode in a2l.SelectNodes("SPNCode"))
            {
                SPNCodesCollection.Add(new SPNCode(codeNode));
            }
            FMICodesCollection = new FMICodeCollection();
            foreach (XmlNode codeNode in a2l.SelectNodes("FMICode"))
            {
                FMICodesCollection.Add(new FMICode(codeNode));
            }

            // Cleared only after every section has parsed, so a parse that throws leaves IsNull as
            // it was.
            IsNull = false;

            // Both events are raised only at the end of a parse that has not thrown.
            if (SendDevMemoryCommandChanged != null)
                SendDevMemoryCommandChanged(this, EventArgs.Empty);
            if (ParametersChanged != null)
                ParametersChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The parameter with this ID, or null.
        /// </summary>
        public ECMParameter GetParameter(long id)
        {
            // TryGetValue sets the out value to null when the ID is absent, and that null is what
            // the method returns.
            ECMParameter parameter;
            ECMParamCollection.TryGetValue(id, out parameter);
            return parameter;
        }

        /// <summary>
        /// The axis-points parameter named by the axis's AxisPointsRef, or null for no axis, a
        /// fixed axis or an unknown name.
        /// </summary>
        public ECMParameter GetConfigurableAxisParameter(ECMParameterAxis axis)
        {
            if (axis != null && !string.IsNullOrEmpty(axis.AxisPointsRef))
            {
                // A linear search by Name over all parameters; if two share the name, the first in
                // the dictionary's enumeration order is returned.
                foreach (ECMParameter parameter in ECMParamCollection.Values)
                {
                    if (parameter.Name == axis.AxisPointsRef)
                        return parameter;
                }
            }
            return null;
        }

        public DAQRate GetDAQRate(uint daqRateID)
        {
            // Find returns the first rate with that ID, or null when none matches, as before any
            // definition is loaded.
            return _daqRates.Find(r => r.ID == daqRateID);
        }

        #endregion ECM definition

        #region Interface settings (from the AXM)

        public CommunicationProtocol CommunicationProtocol { get; private set; }

        /// <summary>
        /// IsXCP and IsKW are both false for any other protocol value.
        /// </summary>
        public bool IsXCP
        {
            get { return CommunicationProtocol == CommunicationProtocol.XCP; }
        }

        public bool IsKW
        {
            get { return CommunicationProtocol == CommunicationProtocol.KW; }
        }

        public BaudRate BaudRate { get; private set; }
        public uint CRO { get; private set; }
        public uint DTO { get; private set; }
        public ECMHWType ECMHWType { get; private set; }
        public ECMEncryptMode ECMEncryptMode { get; private set; }
        public ECMSecurityMode ECMSecurityMode { get; private set; }
        public uint ECMSecurityAddress { get; private set; }
        public byte[] ECMSecurityKey { get; private set; }
        public byte[] GatewaySecurityKey { get; private set; }

        /// <summary>
        /// UInt32.MaxValue turns VIN pairing off.
        /// </summary>
        public uint ECMVINAddress { get; private set; }
        public uint ECMVINLength { get; private set; }
        public uint ECMVINLicenses { get; private set; }
        public byte[] CalibrationKeyByStrategy { get; private set; }
        public uint StrategySecurityKey { get; private set; }
        public ApplicationFeatures EnabledFeatures { get; private set; }
        public bool CanFlashCalibration { get; private set; }
        public bool CanFlashFirmware { get; private set; }
        public bool SendDevMemoryCommand { get; private set; }

        #endregion Interface settings (from the AXM)

        #region User settings

        /// <summary>
        /// These have no change event; assigning them notifies nothing.
        /// </summary>
        public bool AutoSync { get; set; }
        public uint CanMessageThrottle { get; set; }
        public SlewConnectionBehavior OnSlewConnect { get; set; }
        public byte[] CalibrationKeyByUser { get; set; }

        /// <summary>
        /// This and the three setters below raise their event only when the value changes, so
        /// assigning the current value, as DeserializeFromWorkspace may, notifies nobody.
        /// </summary>
        public bool EnableDAQ
        {
            get { return _enableDAQ; }
            set
            {
                if (_enableDAQ != value)
                {
                    _enableDAQ = value;
                    if (EnableDAQChanged != null)
                        EnableDAQChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool EnableFaultCodes
        {
            get { return _enableFaultCodes; }
            set
            {
                if (_enableFaultCodes != value)
                {
                    _enableFaultCodes = value;
                    if (EnableFaultCodesChanged != null)
                        EnableFaultCodesChanged(this, EventArgs.Empty);
                }
            }
        }

        public MemoryType CalibrationMemoryType
        {
            get { return _calibrationMemoryType; }
            set
            {
                if (_calibrationMemoryType != value)
                {
                    _calibrationMemoryType = value;
                    if (CalibrationMemoryTypeChanged != null)
                        CalibrationMemoryTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        public VisualStyles VisualStyle
        {
            get { return _visualStyle; }
            set
            {
                if (_visualStyle != value)
                {
                    _visualStyle = value;
                    if (VisualStyleChanged != null)
                        VisualStyleChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion User settings

        #region Workspace

        /// <summary>
        /// The last saved workspace, against which unsaved changes are found.
        /// </summary>
        public XmlDocument LastKnownGoodConfig { get; set; }
        public DesignerObjectClipboard DesignerObjectClipboard { get; private set; }
        public SelectedDesignerObjectCollection SelectedDesignerObjects { get; private set; }

        /// <summary>
        /// The user settings as one Settings element, with no XML declaration.
        /// </summary>
        public XmlDocument SerializeSettings()
        {
            // Values are written in the forms DeserializeFromWorkspace reads back: bools as True
            // or False, enums by name and the throttle in invariant digits.
            XmlDocument settings = new XmlDocument();
            XmlElement element = settings.CreateElement("Settings");
            // A null file name is stored as empty text and therefore reads back as an empty
            // string, not null.
            element.SetAttribute("AXMFileName", AXMFileName ?? string.Empty);
            element.SetAttribute("AutoSync", AutoSync.ToString());
            element.SetAttribute("EnableDAQ", EnableDAQ.ToString());
            element.SetAttribute("EnableFaultCodes", EnableFaultCodes.ToString());
            element.SetAttribute("CanMessageThrottle", CanMessageThrottle.ToString(Invariant));
            element.SetAttribute("CalibrationMemoryType", CalibrationMemoryType.ToString());
            element.SetAttribute("VisualStyle", VisualStyle.ToString());
            element.SetAttribute("OnSlewConnect", OnSlewConnect.ToString());
            // BitConverter gives dash-separated pairs such as 0A-1B; removing the dashes yields
            // 0A1B, which HexToBytes turns back into the same two bytes.
            element.SetAttribute("CalibrationKeyByUser", BitConverter.ToString(CalibrationKeyByUser).Replace("-", ""));
            // The element becomes the document root; DeserializeFromWorkspace looks for it at
            // Workspace/Settings, so it must be placed under a Workspace root element to be read
            // back.
            settings.AppendChild(element);
            return settings;
        }

        /// <summary>
        /// Reads the user settings and the ECM definition of a workspace.
        /// </summary>
        public void DeserializeFromWorkspace(XmlDocument workspace)
        {
            // Without a Settings element the user settings keep their current values; with one,
            // every attribute must be present or .Value on the missing one throws.
            XmlNode settings = workspace.SelectSingleNode("Workspace/Settings");
            if (settings != null)
            {
                AXMFileName = settings.Attributes["AXMFileName"].Value;
                AutoSync = Convert.ToBoolean(settings.Attributes["AutoSync"].Value);
                EnableDAQ = Convert.ToBoolean(settings.Attributes["EnableDAQ"].Value);
                EnableFaultCodes = Convert.ToBoolean(settings.Attributes["EnableFaultCodes"].Value);
                CanMessageThrottle = Convert.ToUInt32(settings.Attributes["CanMessageThrottle"].Value, Invariant);
                // Unlike ParseA2L, these enum names are matched case-sensitively, which holds for
                // the names SerializeSettings wrote.
                CalibrationMemoryType = (MemoryType)Enum.Parse(typeof(MemoryType), settings.Attributes["CalibrationMemoryType"].Value);
                VisualStyle = (VisualStyles)Enum.Parse(typeof(VisualStyles), settings.Attributes["VisualStyle"].Value);
                OnSlewConnect = (SlewConnectionBehavior)Enum.Parse(typeof(SlewConnectionBehavior), settings.Attributes["OnSlewConnect"].Value);
                CalibrationKeyByUser = HexToBytes(settings.Attributes["CalibrationKeyByUser"].Value);
            }

            // Parsed after the settings so the events ParseA2L raises see the restored values; a
            // workspace without an A2L element keeps whatever definition is already loaded.
            XmlNode a2l = workspace.SelectSingleNode("Workspace/A2L");
            if (a2l != null)
            {
                // Copying the element into its own document gives it the A2L root ParseA2L
                // requires, and A2LXml then becomes this copy rather than a node inside the
                // workspace.
                XmlDocument axm = new XmlDocument();
                axm.LoadXml(a2l.OuterXml);
                ParseA2L(axm);
            }
        }

        #endregion Workspace

        /// <summary>
        /// Converts two hex characters per byte, so "0A1B" gives 0x0A and 0x1B; with an odd length
        /// the last character is ignored by the integer division, and a non-hex pair throws
        /// FormatException.
        /// </summary>
        private static byte[] HexToBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return bytes;
        }
    }
}
