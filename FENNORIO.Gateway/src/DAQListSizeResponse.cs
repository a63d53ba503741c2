/*
 * Adds two bytes, DAQListSize and FirstPIDInDAQList, to the base gateway response; neither is set
 * here, so each defaults to zero.
 */
namespace FENNORIO.Gateway
{
    class DAQListSizeResponse : GatewayResponse, FENNORIO.Common.IDAQListSizeResponse
    {
        private byte daqListSize;
        private byte firstPIDInDAQList;

        public byte DAQListSize { get => daqListSize; set => daqListSize = value; }
        public byte FirstPIDInDAQList { get => firstPIDInDAQList; set => firstPIDInDAQList = value; }
    }
}
