/*
 * Result of GetCalPage, giving the page for the queried segment as one byte.
 */
namespace FENNORIO.Common
{
    public interface IGetCalPageResponse : IGatewayResponse
    {
        byte Page {get;}
    }
}
