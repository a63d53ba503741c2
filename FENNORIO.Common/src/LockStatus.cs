namespace FENNORIO.Common
{
    /// <summary>
    /// Protection status answered by GetLockStatus: the bits of the asked LockTypes that are
    /// locked, so 0 means none of them is.
    /// </summary>
    public static class LockStatus
    {
        public const byte NotLocked = 0;
    }
}
