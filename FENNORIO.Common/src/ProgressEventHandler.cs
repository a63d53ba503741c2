namespace FENNORIO.Common
{
    /// <summary>
    /// Progress callback that receives the current count as an unsigned integer.
    /// </summary>
    public delegate void ProgressEventHandler(uint current);
}
