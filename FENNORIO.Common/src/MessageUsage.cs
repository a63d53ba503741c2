namespace FENNORIO.Common
{
    /// <summary>
    /// Unknown is -1, and the other values run from 0 to 17 with no gaps.
    /// </summary>
    public enum MessageUsage
    {
        Unknown = -1,
        Connect = 0,
        GetLockStatus = 1,
        Unlock = 2, 
        SetupDAQ = 3,
        DAQData = 4,
        DAQControl = 5,
        ReadCalibration = 6,
        WriteCalibration = 7, 
        Disconnect = 8, 
        DetectGateway = 9,
        FlashCalibration = 10,
        PageQuery = 11,
        FlashFirmware = 12, 
        ChangeMemory = 13,
        ChangeGatewayThrottle = 14, 
        PersistentData = 15,
        PingMessage = 16,
        BlockDataMessage = 17,
    }
}
