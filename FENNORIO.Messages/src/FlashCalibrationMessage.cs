namespace FENNORIO.Messages
{
    using FENNORIO.Common;

    /// <summary>
    /// Programs a calibration memory block into the ECM's flash, as FlashFirmwareMessage does.
    /// </summary>
    public class FlashCalibrationMessage : FlashFirmwareMessage
    {
        public FlashCalibrationMessage()
            : base(MessageUsage.FlashCalibration)
        {
        }
    }
}
