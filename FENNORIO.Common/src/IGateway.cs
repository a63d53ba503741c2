using System;

namespace FENNORIO.Common
{
    /// <summary>
    /// Receives a byte count for the ProgressBytes event.
    /// </summary>
    public delegate void ProgressBytesEventHandler(uint bytes);

    /// <summary>
    /// Defines a set of communication methods for a CAN/XCP gateway
    /// </summary>
    public interface IGateway : IDisposable
    {
        /// <summary>
        /// This event is raised to pass debug information from the gateway
        /// </summary>
        event DebugInfoEventHandler DebugInfo;

        /// <summary>
        /// This event is raised when a DAQ message is raised by the gateway
        /// </summary>
        event DAQDataEventHandler DAQDataBroadcast;

        /// <summary>
        /// This event is raised to indicate the amount of data transferred, typically during an upload or download
        /// </summary>
        event ProgressBytesEventHandler ProgressBytes;

        /// <summary>
        /// Issues a connect command to a can address and parses the version that is also supplied by the command
        /// </summary>
        /// <param name="canAddress">The 11 or 29-bit address to issue the command with</param>
        /// <returns>A protocol version response</returns>
        IProtocolVersionResponse ConnectAndECMVersion(uint canAddress, byte version1, byte version2, byte ecmEncryptMode);

        /// <summary>
        /// Issues a connect command to a can address
        /// </summary>
        /// <param name="canAddress">The 11 or 29-bit address to issue the command with</param>
        /// <returns>A response from the gateway</returns>
        IGatewayResponse Connect(uint canAddress);

        /// <summary>
        /// Issues a action service command
        /// </summary>
        IActionServiceResponse ActionService();

        /// <summary>
        /// Returns the protection status and a seed for the locks selected by the mask.
        /// </summary>
        ILockStatusResponse GetLockStatus(byte mask);

        /// <summary>
        /// Unlock takes the key as a byte array.
        /// </summary>
        IGatewayResponse Unlock(byte[] key);
        /// <summary>
        /// Sets the memory transfer address that later transfers work from.
        /// </summary>
        IGatewayResponse SetMTA(uint memoryAddress);
        IGatewayResponse Download(uint memoryAddress, byte[] data);
        /// <summary>
        /// The returned Data holds the bytes read from the given address.
        /// </summary>
        IUploadResponse Upload(uint memoryAddress, uint length);
        IPAGProcessorInfoResponse GetPAGProcessorInfo();
        ISegmentInfoResponse GetSegmentInfo(byte mode, byte segment, byte segmentInfo, byte mappingIndex);
        IGetCalPageResponse GetCalPage(byte accessMode, byte segment);
        IGatewayResponse SetCalPage(byte accessMode, byte segment, byte page);
        IGatewayResponse CopyCalPage(byte sourceSegment, byte sourcePage, byte destinationSegment, byte destinationPage);
        /// <summary>
        /// The MaxDAQ and MinDAQ values in this reply bound the list counts used by AllocDAQ.
        /// </summary>
        IDAQProcessorInfoResponse GetDAQProcessorInfo();
        IDAQListSizeResponse GetDAQListSize(uint listNumber, uint canAddress);
        IGatewayResponse FreeDAQ();
        /// <summary>
        /// The ODT and entry allocations below take list and ODT numbers that must already be
        /// allocated here.
        /// </summary>
        IGatewayResponse AllocDAQ(uint listCount);
        IGatewayResponse AllocODT(uint listNumber, byte odtCount);
        IGatewayResponse AllocODTEntry(uint listNumber, byte odtNumber, byte odtEntryCount);
        /// <summary>
        /// Places one element of the given address and length into an allocated ODT entry.
        /// </summary>
        IGatewayResponse SetupDAQElement(uint listNumber, uint odtNumber, uint elementNumber, uint elementAddress, byte elementLength);
        IGatewayResponse SetDAQListMode(uint listNumber, byte priority);
        /// <summary>
        /// Broadcast data from a started list arrives through the DAQDataBroadcast event.
        /// </summary>
        IGatewayResponse StartDAQ(uint listNumber, Int32 daqBroadcastFrequency, Int32 daqKeyLength);
        IGatewayResponse StopDAQ(uint listNumber);
        /// <summary>
        /// The Program calls take raw byte arrays and lengths, and each returns a plain gateway
        /// response.
        /// </summary>
        IGatewayResponse ProgramPrepare(uint memoryLength);
        IGatewayResponse ProgramStart();
        IGatewayResponse ProgramClear(uint memoryLength);
        /// <summary>
        /// Has the same signature as ProgramSend and sits beside it as a separate call.
        /// </summary>
        IGatewayResponse KWProgramSend(byte[] data);
        IGatewayResponse ProgramSend(byte[] data);
        IGatewayResponse ProgramReset();
        IGatewayResponse Disconnect(uint canAddress);
        IGatewayResponse SetSessionStatus(SessionStatus sessionStatus);
        IGatewayResponse CANMessageFilter(uint lowCANAddress, uint highCANAddress, uint daqThrottleInterval);
        /// <summary>
        /// Takes the protocol, the CAN baud rate and the address as one call.
        /// </summary>
        IGatewayResponse ModeAndBaudRate(CommunicationProtocol mode, BaudRate canBaudRate, uint canAddress);
        IGatewayResponse ResetGateway();
        IGatewayResponse SendKWSlew(long modeID, long valueID);
        IGatewayVersionResponse GatewayVersion();
        /// <summary>
        /// The gateway answers the supplied challenge with ChallengeResponse.
        /// </summary>
        IGatewayAuthenticationResponse GatewayAuthenticate(byte[] challenge);
        /// <summary>
        /// The index is signed, so callers should pass only non-negative values.
        /// </summary>
        IGatewayPersistentResponse GatewayPersistentGetIndex(Int32 index);
        IGatewayResponse GatewayPersistentWriteIndex(Int32 index, byte[] data);
    }
}
