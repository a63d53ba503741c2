/*
 * Result of Upload, holding the bytes read from the requested memory address.
 */
namespace FENNORIO.Common
{
    public interface IUploadResponse : IGatewayResponse
    {
        byte[] Data {get;}
    }
}
