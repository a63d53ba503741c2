/*
 * Base contract that the other response interfaces here extend: success and timeout flags, error
 * text, packet id, return code and counter, plus Copy to take values from another response.
 */
namespace FENNORIO.Common
{
    public interface IGatewayResponse
    {
        bool Success {get;}
        string ErrorMessage {get;}
        bool Timeout {get;}
        byte PacketId { get; }
        byte CommandReturnCode { get; }
        byte CommandCounter { get; }
        void Copy(IGatewayResponse source);
    }
}
