/*
 * Response objects that implement the gateway response interfaces with values supplied in code
 * rather than read from a device. Each class passes a success flag and message to the
 * VirtualResponse base constructor and keeps its interface fields in plain settable properties. A
 * caller constructs one and then fills in the properties. The values are stored as given, without
 * checks or conversion, and numeric fields read as zero until set. The session status response
 * holds no state and always reports a running session.
 */
namespace FENNORIO.Common
{
    /// <summary>
    /// SessionStatus is the constant SessionRunning, even when the object is constructed with
    /// success set to false.
    /// </summary>
    public class VirtualSessionStatusResponse : VirtualResponse, ISessonStatusResponse
    {
        #region ISessonStatusResponse Members

        public SessionStatus SessionStatus
        {
            get
            {
                return SessionStatus.SessionRunning;
            }
        }

        #endregion

        #region IGatewayResponse Overloads

        public VirtualSessionStatusResponse(bool success, string message)
            : base(success, message) { }

        #endregion
    }

    /// <summary>
    /// Holds one settable byte, MaxSegments, which is filled in after construction.
    /// </summary>
    public class VirtualPAGProcessorInfoResponse : VirtualResponse, IPAGProcessorInfoResponse
    {
        private byte _maxSegments; 

        #region IPAGProcessorInfoResponse overloads

        public byte MaxSegments
        {
            set
            {
                _maxSegments = value;
            }
            get
            {
                return _maxSegments;
            }
        }

        #endregion

        #region IGatewayResponse Overloads

        public VirtualPAGProcessorInfoResponse(bool success, string message)
            : base(success, message) { }

        #endregion
    }

    /// <summary>
    /// Holds two addresses and a length as unsigned 32-bit values; the class does not relate Length
    /// to either address.
    /// </summary>
    public class VirtualSegmentInfoResponse : VirtualResponse, ISegmentInfoResponse
    {
        private uint _sourceAddress;
        private uint _destinationAddress;
        private uint _length;

        #region ISegmentInfoResponse overloads

        public uint SourceAddress
        {
            set
            {
                _sourceAddress = value;
            }
            get
            {
                return _sourceAddress;
            }
        }

        public uint DestinationAddress
        {
            set
            {
                _destinationAddress = value;
            }
            get
            {
                return _destinationAddress;
            }
        }

        public uint Length
        {
            set
            {
                _length = value;
            }
            get
            {
                return _length;
            }
        }

        #endregion

        #region IGatewayResponse Overloads

        public VirtualSegmentInfoResponse(bool success, string message)
            : base(success, message) { }

        #endregion
    }

    /// <summary>
    /// Holds one settable byte, Page, which reads as 0 until assigned.
    /// </summary>
    public class VirtualGetCalPageResponse : VirtualResponse, IGetCalPageResponse
    {
        private byte _page;

        #region IGetCalPageResponse overloads

        public byte Page
        {
            set
            {
                _page = value;
            }
            get
            {
                return _page;
            }
        }

        #endregion

        #region IGatewayResponse Overloads

        public VirtualGetCalPageResponse(bool success, string message)
            : base(success, message) { }

        #endregion
    }

    /// <summary>
    /// The field widths differ: DAQProperties, MinDAQ and DAQKeyByte are bytes, while MaxDAQ and
    /// MaxEventChannel are int. The two maxima can therefore hold values above 255, which the byte
    /// fields cannot.
    /// </summary>
    public class VirtualDAQProcessorInfoResponse : VirtualResponse, IDAQProcessorInfoResponse
    {
        private byte _daqProperties;
        private int _maxDAQ;
        private int _maxEventChannel;
        private byte _minDAQ;
        private byte _daqKeyByte;

        #region IDAQProcessorInfoResponse overloads

        public byte DAQProperties
        {
            set
            {
                _daqProperties = value;
            }
            get
            {
                return _daqProperties;
            }
        }

        public int MaxDAQ
        {
            set
            {
                _maxDAQ = value;
            }
            get
            {
                return _maxDAQ;
            }
        }

        public int MaxEventChannel
        {
            set
            {
                _maxEventChannel = value;
            }
            get
            {
                return _maxEventChannel;
            }
        }

        public byte MinDAQ
        {
            set
            {
                _minDAQ = value;
            }
            get
            {
                return _minDAQ;
            }
        }

        public byte DAQKeyByte
        {
            set
            {
                _daqKeyByte = value;
            }
            get
            {
                return _daqKeyByte;
            }
        }

        #endregion

        #region IGatewayResponse Overloads

        public VirtualDAQProcessorInfoResponse(bool success, string message)
            : base(success, message) { }

        #endregion
    }
}
