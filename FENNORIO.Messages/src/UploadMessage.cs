namespace FENNORIO.Messages
{
    /// <summary>
    /// Reads bytes of ECM memory into each parameter's RawBytes.
    /// </summary>
    public class UploadMessage : ReadCalibrationMessage
    {
    }
}
