/*
 * Adds two bytes, Version1 and Version2, to the base gateway response, each zero until a caller
 * sets it.
 */
namespace FENNORIO.Gateway
{
    class ProtocolVersionResponse : GatewayResponse, FENNORIO.Common.IProtocolVersionResponse
    {
        private byte version1;
        private byte version2;

        public byte Version1 { get => version1; set => version1 = value; }
        public byte Version2 { get => version2; set => version2 = value; }
    }
}
