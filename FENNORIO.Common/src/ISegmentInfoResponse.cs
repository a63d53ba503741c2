/*
 * Result of GetSegmentInfo: source address, destination address and length, each an unsigned
 * 32-bit value.
 */
namespace FENNORIO.Common
{
    public interface ISegmentInfoResponse : IGatewayResponse
    {
        uint SourceAddress {get;}
        uint DestinationAddress {get;}
        uint Length {get;}
    }
}
