namespace FENNORIO.Interfaces
{
    /// <summary>
    /// Told after each data message so it can refresh the fault codes.
    /// </summary>
    public interface IFaultCodeConsumer
    {
        void UpdateFaultCodeData();
    }
}
