/*
 * Result of GetLockStatus, holding a protection status byte and a seed byte array.
 */
namespace FENNORIO.Common
{
    public interface ILockStatusResponse : IGatewayResponse
    {
        byte ProtectionStatus {get;}
        byte[] Seed {get;}
    }
}
