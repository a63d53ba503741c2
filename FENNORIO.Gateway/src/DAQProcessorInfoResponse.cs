/*
 * Carries five values on top of the base gateway response in plain backing fields with no range
 * checks, so any value a caller assigns is stored as given.
 */
namespace FENNORIO.Gateway
{
    class DAQProcessorInfoResponse : GatewayResponse, FENNORIO.Common.IDAQProcessorInfoResponse
    {
        private byte _daqProperties;
        /// <summary>
        /// MaxDAQ and MaxEventChannel are int while the other three values are bytes, so these two
        /// can hold counts above 255.
        /// </summary>
        private int _maxDAQ;
        private int _maxEventChannel;
        private byte _minDAQ;
        private byte _daqKeyByte;

        public byte DAQProperties
        {
            get { return _daqProperties; }
            set { _daqProperties = value; }
        }
        public int MaxDAQ
        {
            get { return _maxDAQ;}
            set { _maxDAQ = value; }
        }
        public int MaxEventChannel
        {
            get { return _maxEventChannel; }
            set { _maxEventChannel = value; }
        }
        public byte MinDAQ
        {
            get { return _minDAQ; }
            set { _minDAQ = value; }
        }
        public byte DAQKeyByte
        {
            get { return _daqKeyByte; }
            set { _daqKeyByte = value; }
        }
    }
}
