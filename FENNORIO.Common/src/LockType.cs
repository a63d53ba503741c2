/*
 * Byte-sized lock kinds whose values are distinct single bits, so they can be ORed into one mask
 * byte.
 */
namespace FENNORIO.Common
{
    public enum LockType : byte
    {
        Calibration = 0x1,
        DAQ = 0x2,
        Flash = 0x40,
    }
}
