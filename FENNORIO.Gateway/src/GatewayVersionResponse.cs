namespace FENNORIO.Gateway
{
    /// <summary>
    /// Hardware and software version bytes of the gateway on top of the base reply fields.
    /// </summary>
    class GatewayVersionResponse : GatewayResponse, FENNORIO.Common.IGatewayVersionResponse
    {
        private byte _hwVersion;
        private byte _swVersion;

        public byte HWVersion { get => _hwVersion; set => _hwVersion = value; }
        public byte SWVersion { get => _swVersion; set => _swVersion = value; }
    }
}
