namespace FENNORIO.Common
{
    /// <summary>
    /// Handler that takes a single BelderiaMessage.
    /// </summary>
    public delegate void PassMessageEventHandler(BelderiaMessage message);
}
