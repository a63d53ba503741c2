/*
 * Gateway response carrying three single-byte crypt values: a method and two keys.
 */
namespace FENNORIO.Common
{
    public interface IActionServiceResponse : IGatewayResponse
    {
        byte CryptMethod {get;}
        byte CryptPrimeKey { get; }
        byte CryptSecondKey { get; }
    }
}
