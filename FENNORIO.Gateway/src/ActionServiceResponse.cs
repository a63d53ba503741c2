/*
 * Extends the shared gateway response with three byte values, CryptMethod, CryptPrimeKey and
 * CryptSecondKey, each starting at zero until a caller sets it.
 */
namespace FENNORIO.Gateway
{
    class ActionServiceResponse : GatewayResponse, FENNORIO.Common.IActionServiceResponse
    {
        
        private byte cryptMethod= 0;
        private byte cryptPrimeKey = 0;
        private byte cryptSecondKey = 0;

        public byte CryptMethod { get => cryptMethod; set => cryptMethod = value; }
        public byte CryptPrimeKey { get => cryptPrimeKey; set => cryptPrimeKey = value; }
        public byte CryptSecondKey { get => cryptSecondKey; set => cryptSecondKey = value; }
    }
}
