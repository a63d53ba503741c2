/*
 * Memory selector with Base as 0, so a default value means Base.
 */
namespace FENNORIO.Common
{
    public enum MemoryType
    {
        Base = 0,
        Working = 1
    }
}
