/*
 * Result of GatewayAuthenticate, holding the bytes that answer the supplied challenge.
 */
namespace FENNORIO.Common
{
    public interface IGatewayAuthenticationResponse : IGatewayResponse
    {
        byte[] ChallengeResponse { get; }
    }
}
