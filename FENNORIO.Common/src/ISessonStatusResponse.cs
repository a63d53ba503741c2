/*
 * Response carrying the session status as SessionStatus flags, which may combine several bits.
 */
namespace FENNORIO.Common
{
    public interface ISessonStatusResponse : IGatewayResponse
    {
        SessionStatus SessionStatus {get;}
    }
}
