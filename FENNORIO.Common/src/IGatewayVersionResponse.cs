/*
 * Result of GatewayVersion, reporting the gateway's hardware and software version bytes.
 */
namespace FENNORIO.Common
{
    public interface IGatewayVersionResponse : IGatewayResponse
    {
        byte HWVersion {get;}
        byte SWVersion {get;}
    }
}
