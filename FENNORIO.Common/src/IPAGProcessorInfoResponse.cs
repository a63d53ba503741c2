/*
 * Result of GetPAGProcessorInfo, giving only the maximum segment count as a byte.
 */
namespace FENNORIO.Common
{
    public interface IPAGProcessorInfoResponse : IGatewayResponse
    {
        byte MaxSegments {get;}
    }
}
