/*
 * Models a message to an ECM as a list of MessageParameter entries that also carries the gateway,
 * the last gateway response, a step state, a usage and a creation timestamp. Subclasses drive a
 * transfer by overriding Step and calling HandleResponse, which records each response and either
 * advances StepState or throws GatewayException. TransmitSize sorts the list by memory address and
 * adds up payload bytes once per distinct address, and Serialize writes the message and its
 * parameters as XML. The Virtual*Response classes are plain IGatewayResponse holders, some with
 * extra command data and explicit conversions from GatewayException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Xml;

namespace FENNORIO.Common
{
    /// <summary>
    /// A virtual message capable of forming messages to be sent to an ecm.
    /// </summary>
    [Serializable()]
    public abstract class BelderiaMessage : List<MessageParameter>
    {
        #region Progress Reporting

        /// <summary>
        /// Raised through OnProgress with the current position as a uint.
        /// </summary>
        public event ProgressEventHandler Progress;

        /// <summary>
        /// Subclasses call this to report progress; with no handler attached it does nothing.
        /// </summary>
        protected virtual void OnProgress(uint current)
        {
            if (Progress != null)
                Progress(current);
        }

        #endregion Progress Reporting

        #region Public Properties

        /// <summary>
        /// True until the first parameter is added.
        /// </summary>
        public bool Empty
        {
            get { return (Count == 0); }
        }

        public IGateway Gateway
        {
            get { return _gateway; }
            set { _gateway = value; }
        }

        public IGatewayResponse Response
        {
            get { return _response; }
            set { _response = value; }
        }

        /// <summary>
        /// Gives placeholder text until a step is set, then the step enum value's name through
        /// ToString.
        /// </summary>
        public String StepName
        {
            get
            {
                String result = "No step set.";
                if (_stepState != null)
                    result = _stepState.ToString();
                return result;
            }
        }

        /// <summary>
        /// Typed as System.Enum so each subclass can keep its own step enum here; HandleResponse
        /// sets it after a successful response.
        /// </summary>
        public System.Enum StepState
        {
            get { return _stepState; }
            set { _stepState = value; }
        }

        /// <summary>
        /// Timestamp the message was created.
        /// </summary>
        public long TimeTicks
        {
            get { return _timeTicks; }
            set { _timeTicks = value; }
        }

        public MessageUsage Usage
        {
            get { return _usage; }
            set { _usage = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Wraps the id and address in a new MessageParameter; existing entries with the same id or
        /// address are not checked, so duplicates can be added.
        /// </summary>
        public void AddParameter(long id, uint memAddress)
        {
            this.Add(new MessageParameter(id, memAddress));
        }

        public void AddParameter(MessageParameter value)
        {
            this.Add(value);
        }

        /// <summary>
        /// Linear search that returns the first parameter with a matching ParameterID, or null when
        /// none matches.
        /// </summary>
        public MessageParameter GetParameter(long id)
        {
            foreach (MessageParameter parameter in this)
            {
                if (parameter.ParameterID == id)
                    return parameter;
            }
            return null;
        }

        /// <summary>
        /// A uint argument selects this overload rather than the long id one; it returns the first
        /// parameter at that address, or null.
        /// </summary>
        public MessageParameter GetParameter(uint MemoryAddress)
        {
            foreach (MessageParameter parameter in this)
            {
                if (parameter.MemoryAddress == MemoryAddress)
                    return parameter;
            }
            return null;
        }

        /// <summary>
        /// Returns a new list, so adding or removing entries in the result leaves this message
        /// unchanged, though the MessageParameter objects are the same instances.
        /// </summary>
        public IList<MessageParameter> GetParameters()
        {
            List<MessageParameter> result = new List<MessageParameter>();
            foreach (MessageParameter parameter in this)
            {
                result.Add(parameter);
            }
            return result;
        }

        /// <summary>
        /// Executes a single step in the transfer process...
        /// </summary>
        /// <returns>true, if the transfer is completed, false if otherwise.</returns>
        public virtual bool Step()
        {
            // The base version reports completion at once, so a message whose subclass does not
            // override Step finishes in one call.
            return true;
        }

        /// <summary>
        /// Computes the size of the message sent to the ecm.
        /// </summary>
        public uint TransmitSize()
        {
            uint dataLength = 0;
            uint? memAddress = null;

            // Sorts this list in place, which reorders the message as a side effect; afterwards
            // parameters that share an address sit next to each other, so only the first of each
            // group is counted.
            this.Sort(MessageParameter.CompareParametersByMemoryAddress);

            foreach (MessageParameter parameter in this)
            {
                if (parameter.MemoryAddress != memAddress)
                {
                    // Without a mask the full MemoryLength counts; with a mask only its true
                    // entries count. Example: 0x10 length 2, 0x10 length 2, then 0x12 with mask
                    // {true,false,true} gives 2 + 2 = 4.
                    if (parameter.RawBytesMask == null)
                        dataLength += parameter.MemoryLength;
                    else
                    {
                        foreach (bool mask in parameter.RawBytesMask)
                        {
                            if (mask)
                                ++dataLength;
                        }
                    }
                    // Because memAddress starts with no value, the first parameter is always
                    // counted, even at address 0.
                    memAddress = parameter.MemoryAddress;
                }
            }

            return dataLength;
        }

        /// <summary>
        /// Stream the content of this message for storage purposes.
        /// </summary>
        public virtual byte[] Serialize()
        {
            // Produces <Message Usage=".." Time=".."><Parameters>…</Parameters></Message> with no
            // XML declaration; a null encoding makes XmlTextWriter write UTF-8.
            byte[] result;

            using (MemoryStream stream = new MemoryStream())
            {
                XmlTextWriter xmlStream = new XmlTextWriter(stream, null);
                xmlStream.WriteStartElement("Message");
                xmlStream.WriteAttributeString("Usage", _usage.ToString());
                xmlStream.WriteAttributeString("Time", _timeTicks.ToString());

                xmlStream.WriteStartElement("Parameters");
                foreach (MessageParameter param in this)
                {
                    // WriteRaw inserts each parameter's text unescaped, so that text must already
                    // be well-formed XML.
                    xmlStream.WriteRaw(param.Serialize());
                }
                xmlStream.WriteEndElement();
                xmlStream.WriteEndElement();
                // The writer is never disposed, so this flush is what pushes buffered output into
                // the stream before ToArray copies it.
                xmlStream.Flush();
                result = stream.ToArray();
            }
            return result;
        }

        /// <summary>
        /// Reads back a stored message. For debugging only; no message is rebuilt.
        /// </summary>
        public static BelderiaMessage Deserialize(byte[] stream)
        {
            using (MemoryStream memStream = new MemoryStream(stream))
            {
                XmlTextReader xmlStream = new XmlTextReader(memStream);
                // With DTDs prohibited the reader throws on a DOCTYPE, and with no resolver it
                // loads no external resources.
                xmlStream.DtdProcessing = DtdProcessing.Prohibit;
                xmlStream.XmlResolver = null;
                // Positions the reader on the root element so GetAttribute reads the Message
                // attributes.
                xmlStream.MoveToContent();

                // Enum.Parse throws if Usage is missing or is not a MessageUsage name, while a
                // missing Time converts to 0.
                MessageUsage usage = (MessageUsage)Enum.Parse(typeof(MessageUsage), xmlStream.GetAttribute("Usage"));
                long time = Convert.ToInt64(xmlStream.GetAttribute("Time"));
                xmlStream.ReadStartElement("Message");
                // Skips the whole Parameters element without reading its contents, leaving the
                // reader at the closing Message tag.
                xmlStream.Skip();
                xmlStream.ReadEndElement();

                return null;


            }
        }
        #endregion Public Methods

        /// <summary>
        /// Protected, so only subclasses create messages, each giving its usage.
        /// </summary>
        protected BelderiaMessage(MessageUsage usage)
        {
            this.Usage = usage;
        }

        protected BelderiaMessage(MessageUsage usage, MessageUsage usage2)
        {
            Usage = usage;
        }

        /// <summary>
        /// A failed response is stored and then thrown as GatewayException, leaving StepState at
        /// the previous step; a null response counts as success and the step still advances.
        /// </summary>
        protected void HandleResponse(IGatewayResponse response, System.Enum nextStep)
        {
            this.Response = response;
            if (this.Response != null && !this.Response.Success)
                throw new GatewayException(this.Response);
            this.StepState = nextStep;
        }

        private IGateway _gateway;
        private IGatewayResponse _response;
        private System.Enum _stepState;
        private MessageUsage _usage;
        /// <summary>
        /// Captured when the instance is constructed, in Stopwatch ticks (Stopwatch.Frequency per
        /// second), not DateTime ticks.
        /// </summary>
        private Int64 _timeTicks = Stopwatch.GetTimestamp();
    }

    [Serializable()]
    public class VirtualResponse : IGatewayResponse
    {
        #region Constructors

        /// <summary>
        /// The default is a success with "No error." text; Timeout is false and all counter and
        /// code bytes are 0.
        /// </summary>
        public VirtualResponse()
        {
            Success = true;
            ErrorMessage = "No error.";
        }

        public VirtualResponse(Boolean success, String message)
        {
            Success = success;
            ErrorMessage = message;
        }

        public VirtualResponse(Boolean success, String message, Boolean timeout)
        {
            Success = success;
            ErrorMessage = message;
            Timeout = timeout;
        }

        #endregion Constructors

        #region IGatewayResponse Members

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public String ErrorMessage
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        public bool Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public byte GatewayCounter
        {
            get { return _gatewayCounter; }
            set { _gatewayCounter = value; }
        }

        public byte PacketId
        {
            get { return _packetID; }
            set { _packetID = value; }
        }

        public byte CommandReturnCode
        {
            get { return _commandReturnCode; }
            set { _commandReturnCode = value; }
        }

        public byte CommandCounter
        {
            get { return _commandCounter; }
            set { _commandCounter = value; }
        }

        /// <summary>
        /// Overwrites this instance's fields from any IGatewayResponse implementation.
        /// </summary>
        public void Copy(IGatewayResponse source)
        {
            Success = source.Success;
            ErrorMessage = source.ErrorMessage;
            Timeout = source.Timeout;
            PacketId = source.PacketId;
            CommandReturnCode = source.CommandReturnCode;
            CommandCounter = source.CommandCounter;
        }

        #endregion IGatewayResponse Members

        #region State Variables

        protected bool _success;
        protected String _errorMsg;

        protected bool _timeout;

        protected byte _gatewayCounter;
        protected byte _packetID;
        protected byte _commandReturnCode;
        protected byte _commandCounter;

        #endregion State Variables
    }

    /// <summary>
    /// Adds the uploaded bytes to the base response; Data is null until set.
    /// </summary>
    public class VirtualUploadResponse : VirtualResponse, IUploadResponse
    {
        #region IUploadResponse Members

        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        #endregion IUploadResponse Members

        private byte[] _data;
    }

    public class VirtualProtocolVersionResponse : VirtualResponse, IProtocolVersionResponse
    {
        public byte Version1
        {
            get { return _version1; }
        }

        public byte Version2
        {
            get { return _version2; }
        }


        /// <summary>
        /// The implicit base constructor first sets ErrorMessage to "No error."; only Success is
        /// overwritten here, and the two version bytes cannot change afterwards.
        /// </summary>
        public VirtualProtocolVersionResponse(bool success, byte version1, byte version2)
        {
            this.Success = success;

            this._version1 = version1;
            this._version2 = version2;
        }

        byte _version1;
        byte _version2;
    }

    public class VirtualActionServiceResponse : VirtualResponse, IActionServiceResponse
    {
        public byte CryptMethod
        {
            get { return _cryptMethod; }
            set { _cryptMethod = value; }
        }

        public byte CryptPrimeKey
        {
            get { return _cryptPrimeKey; }
            set { _cryptPrimeKey = value; }
        }

        public byte CryptSecondKey
        {
            get { return _cryptSecondKey; }
            set { _cryptSecondKey = value; }

        }
        /// <summary>
        /// Only Success and ErrorMessage come from the exception's Response; the three crypt bytes
        /// stay 0.
        /// </summary>
        public static explicit operator VirtualActionServiceResponse(GatewayException response)
        {
            VirtualActionServiceResponse finish = new VirtualActionServiceResponse();
            finish.Success = response.Response.Success;
            finish.ErrorMessage = response.Response.ErrorMessage;
            return finish;
        }
        byte _cryptMethod;
        byte _cryptPrimeKey;
        byte _cryptSecondKey;
    }

    public class VirtualLockStatusResponse : VirtualResponse, ILockStatusResponse
    {
        public byte ProtectionStatus
        {
            get { return _protection; }
            set { _protection = value; }
        }

        public byte[] Seed
        {
            get { return _seed; }
            set { _seed = value; }
        }

        /// <summary>
        /// Copies Success and ErrorMessage from the exception's Response; ProtectionStatus stays 0
        /// and Seed keeps its default array.
        /// </summary>
        public static explicit operator VirtualLockStatusResponse(GatewayException response)
        {
            VirtualLockStatusResponse finish = new VirtualLockStatusResponse();
            finish.Success = response.Response.Success;
            finish.ErrorMessage = response.Response.ErrorMessage;
            return finish;
        }
        byte _protection;
        /// <summary>
        /// Seed starts as a one-byte zero array rather than null.
        /// </summary>
        byte[] _seed = new byte[1];
    }

    public class VirtualUnlockResponse : VirtualResponse, IUnlockResponse
    {
        public byte ProtectionStatus
        {
            get { return _protectionStatus; }
            set { _protectionStatus = value; }
        }

        /// <summary>
        /// Copies Success and ErrorMessage from the exception's Response; ProtectionStatus stays 0.
        /// </summary>
        public static explicit operator VirtualUnlockResponse(GatewayException response)
        {
            VirtualUnlockResponse finish = new VirtualUnlockResponse();
            finish.Success = response.Response.Success;
            finish.ErrorMessage = response.Response.ErrorMessage;
            return finish;
        }
        byte _protectionStatus;
    }

    /// <summary>
    /// Holds the DAQ list size and first PID reported by the gateway, both 0 until set.
    /// </summary>
    public class VirtualDAQListSizeResponse : VirtualResponse, IDAQListSizeResponse
    {
        public byte DAQListSize
        {
            get { return _daqListSize; }
            set { _daqListSize = value; }
        }

        public byte FirstPIDInDAQList
        {
            get { return _firstPIDInDAQList; }
            set { _firstPIDInDAQList = value; }
        }

        byte _daqListSize;
        byte _firstPIDInDAQList;
    }

    public class VirtualGatewayAuthenticationResponse : VirtualResponse, IGatewayAuthenticationResponse
    {
        public byte[] ChallengeResponse
        {
            get { return _challengeResponse; }
            set { _challengeResponse = value; }
        }
        /// <summary>
        /// A four-byte buffer exists before any challenge is stored, so ChallengeResponse is never
        /// null unless set to null.
        /// </summary>
        byte[] _challengeResponse = new byte[4];

        /// <summary>
        /// Success and message go to the base constructor, so the default "No error." text is not
        /// applied.
        /// </summary>
        public VirtualGatewayAuthenticationResponse(bool success, string message)
            : base(success, message)
        {

        }
    }

    public class VirtualGatewayPersistentResponse : VirtualResponse, IGatewayPersistentResponse
    {
        public byte[] PersistentResponse
        {
            get { return _persistentResponse; }
            set { _persistentResponse = value; }
        }
        /// <summary>
        /// Starts as a four-byte zero buffer, paired with PersistentIndex, which starts at 0.
        /// </summary>
        byte[] _persistentResponse = new byte[4];

        public int PersistentIndex
        {
            get { return _persistentIndex; }
            set { _persistentIndex = value; }
        }
        int _persistentIndex;

        /// <summary>
        /// Success and message are passed straight to the base constructor.
        /// </summary>
        public VirtualGatewayPersistentResponse(bool success, string message)
            : base(success, message)
        {
        }
    }
}
