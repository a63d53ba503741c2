/*
 * Byte flag set for session state; bits 0x01, 0x02, 0x04, 0x40 and 0x80 combine freely, with None
 * as zero.
 */
using System;

namespace FENNORIO.Common
{
    [Flags()]
    public enum SessionStatus : byte
    {
        None = 0,
        CalibrationInitialized = 0x01,
        DAQListInitialized = 0x02,
        SaveDAQListResumeOnPower = 0x04,
        SaveCalibration = 0x40,
        SessionRunning = 0x80,
    }
}
