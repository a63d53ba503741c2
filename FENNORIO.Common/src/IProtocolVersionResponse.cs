/*
 * Result of ConnectAndECMVersion, holding the two version bytes parsed from the reply.
 */
namespace FENNORIO.Common
{
    public interface IProtocolVersionResponse : IGatewayResponse
    {
        byte Version1 {get;}
        byte Version2 {get;}
    }
}
