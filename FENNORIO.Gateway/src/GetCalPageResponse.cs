/*
 * Adds a single Page byte to the base gateway response, zero until set.
 */
namespace FENNORIO.Gateway
{
    class GetCalPageResponse : GatewayResponse, FENNORIO.Common.IGetCalPageResponse
    {
        private byte _page;

        public byte Page
        {
            get { return _page; }
            set { _page = value; }
        }
    }
}
