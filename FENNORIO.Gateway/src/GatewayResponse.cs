/*
 * Base type for the other response classes here, holding a success flag, an error message, a
 * timeout flag and three protocol bytes; Copy lets one response take over another's common
 * outcome.
 */
namespace FENNORIO.Gateway
{
    /// <summary>
    /// Marked serializable for the runtime serializer; the attribute is not inherited, so derived
    /// response classes are not serializable through it.
    /// </summary>
    [System.Serializable()]
    class GatewayResponse : FENNORIO.Common.IGatewayResponse
    {
        private bool _success;
        private string _errorMessage;
        private bool _timeout;
        private byte _packetID;
        private byte _commandReturnCode;
        private byte _commandCounter;
	
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        public bool Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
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
        /// Copies only the six base values; fields a derived class adds are left unchanged, and a
        /// null source throws on the first read.
        /// </summary>
        public void Copy(FENNORIO.Common.IGatewayResponse source)
        {
            this.Success = source.Success;
            this.ErrorMessage = source.ErrorMessage;
            this.Timeout = source.Timeout;
            this.PacketId = source.PacketId;
            this.CommandReturnCode = source.CommandReturnCode;
            this.CommandCounter = source.CommandCounter;
        }
    }
}
