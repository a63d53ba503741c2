/*
 * Adds one byte, MaxSegments, to the base gateway response; it stays zero until assigned.
 */
namespace FENNORIO.Gateway
{
    class PAGProcessorInfoResponse : GatewayResponse, FENNORIO.Common.IPAGProcessorInfoResponse
    {
        private byte _maxSegments;

        public byte MaxSegments
        {
            get { return _maxSegments; }
            set { _maxSegments = value; }
        }
    }
}
