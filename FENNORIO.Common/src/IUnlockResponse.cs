/*
 * Unlock response carrying a protection status byte, like ILockStatusResponse but without a seed.
 */
namespace FENNORIO.Common
{
    public interface IUnlockResponse : IGatewayResponse
    {
        byte ProtectionStatus {get;}
    }
}
