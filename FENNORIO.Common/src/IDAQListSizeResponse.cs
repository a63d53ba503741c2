/*
 * Gateway response reporting a DAQ list's size and the first PID in that list.
 */
namespace FENNORIO.Common
{
    public interface IDAQListSizeResponse : IGatewayResponse
    {
        byte DAQListSize { get; }
        byte FirstPIDInDAQList { get; }
    }
}
