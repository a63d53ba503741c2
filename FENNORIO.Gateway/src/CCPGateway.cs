/*
 * Adapts the IGateway command set to the shared GatewayBox and its Ecm. Each command either goes
 * to the ECM, which returns a one-byte code, or is answered locally, with Ready() standing in for
 * commands the ECM needs no action for. Every result passes through Answer, which turns that code
 * into Success, Timeout and an error message. Transfer commands then pass through Moved to report
 * bytes on ProgressBytes. DAQ packets flow the other way, from the Ecm's DaqPackets event to
 * DAQDataBroadcast, between the constructor's subscribe and Dispose's unsubscribe.
 */
namespace FENNORIO.Gateway
{
    using System;
    using System.Collections.Generic;
    using CanGateway;
    using FENNORIO.Common;

    /// <summary>
    /// Talks to the ECM through the gateway box (the one device of the process), CCP flavour: the
    /// ECM's DAQ lists are static. Each call answers with the ECM's return code; a silent ECM is a
    /// timeout.
    /// </summary>
    public class CCPGateway : IGateway
    {
        /// <summary>
        /// Both fields point into the static GatewayBox.Instance, so every gateway object works on
        /// the same box and the same ECM.
        /// </summary>
        private readonly GatewayBox _box = GatewayBox.Instance;
        private readonly Ecm _ecm = GatewayBox.Instance.Ecm;

        public CCPGateway()
        {
            // Each new gateway resets the shared box before it starts listening for DAQ packets.
            _box.Reset();
            _ecm.DaqPackets += Ecm_DaqPackets;
        }

        public event DebugInfoEventHandler DebugInfo;
        public event DAQDataEventHandler DAQDataBroadcast;
        public event ProgressBytesEventHandler ProgressBytes;

        public IProtocolVersionResponse ConnectAndECMVersion(uint canAddress, byte version1, byte version2, byte ecmEncryptMode)
        {
            // Version1 and Version2 are the caller's own values echoed back; only the return code
            // comes from the ECM connect.
            ProtocolVersionResponse response = Answer(new ProtocolVersionResponse(), _ecm.Connect());
            response.Version1 = version1;
            response.Version2 = version2;
            return response;
        }

        public IGatewayResponse Connect(uint canAddress)
        {
            return Answer(new GatewayResponse(), _ecm.Connect());
        }

        public IActionServiceResponse ActionService()
        {
            return new ActionServiceResponse { ErrorMessage = "The gateway offers no action service." };
        }

        public ILockStatusResponse GetLockStatus(byte mask)
        {
            byte locked;
            // The locked byte from the ECM is stored after Answer, so it is set whatever the
            // return code.
            VirtualLockStatusResponse response = Answer(new VirtualLockStatusResponse(), _ecm.GetLockStatus(mask, out locked));
            response.ProtectionStatus = locked;
            return response;
        }

        public IGatewayResponse Unlock(byte[] key)
        {
            // A refused key is a successful exchange whose return code is not 0.
            byte code = _ecm.Unlock(key);
            GatewayResponse response = Answer(new GatewayResponse(), code);
            // This overrides the Success that Answer set, so only a silent ECM fails; a caller
            // must read CommandReturnCode to learn whether the key was accepted.
            response.Success = (code != Ecm.NotConnected);
            return response;
        }

        public IGatewayResponse SetMTA(uint memoryAddress)
        {
            return Answer(new GatewayResponse(), _ecm.SetMta(memoryAddress));
        }

        public IGatewayResponse Download(uint memoryAddress, byte[] data)
        {
            // Progress is the whole block length, reported only if the ECM accepted the download.
            return Moved(Answer(new GatewayResponse(), _ecm.Download(memoryAddress, data)), data.Length);
        }

        public IUploadResponse Upload(uint memoryAddress, uint length)
        {
            byte[] data;
            VirtualUploadResponse response = Answer(new VirtualUploadResponse(), _ecm.Upload(memoryAddress, length, out data));
            response.Data = data;
            // Reports the requested length, not data.Length, once the upload succeeds.
            return Moved(response, (int)length);
        }

        public IPAGProcessorInfoResponse GetPAGProcessorInfo()
        {
            // A single segment is offered; the answer needs only a connected ECM.
            return Answer(new PAGProcessorInfoResponse { MaxSegments = 1 }, Ready());
        }

        public ISegmentInfoResponse GetSegmentInfo(byte mode, byte segment, byte segmentInfo, byte mappingIndex)
        {
            // Only segment 0 exists, and any other number is answered OutOfRange, which Answer
            // reports as a refusal, not a timeout; e.g. segment 1 on a connected ECM gives Success
            // false and Timeout false.
            VirtualSegmentInfoResponse response = Answer(new VirtualSegmentInfoResponse(true, null), (segment == 0) ? Ready() : Ecm.OutOfRange);
            // The calibration range is filled in even when the segment was refused.
            response.SourceAddress = response.DestinationAddress = Ecm.CalibrationStart;
            response.Length = Ecm.CalibrationLength;
            return response;
        }

        public IGetCalPageResponse GetCalPage(byte accessMode, byte segment)
        {
            byte page;
            GetCalPageResponse response = Answer(new GetCalPageResponse(), _ecm.GetCalPage(accessMode, segment, out page));
            response.Page = page;
            return response;
        }

        public IGatewayResponse SetCalPage(byte accessMode, byte segment, byte page)
        {
            return Answer(new GatewayResponse(), _ecm.SetCalPage(accessMode, segment, page));
        }

        public IGatewayResponse CopyCalPage(byte sourceSegment, byte sourcePage, byte destinationSegment, byte destinationPage)
        {
            return Answer(new GatewayResponse(), _ecm.CopyCalPage(sourceSegment, sourcePage, destinationSegment, destinationPage));
        }

        public virtual IDAQProcessorInfoResponse GetDAQProcessorInfo()
        {
            // Sized so that lists times ODTs per list stays within 0x10000; with 16 ODTs per list
            // this would give 4096 lists. XCPGateway reuses this answer and adds its DAQ
            // properties.
            return Answer(new DAQProcessorInfoResponse { MaxDAQ = 0x10000 / Ecm.OdtsPerList }, Ready());
        }

        public IDAQListSizeResponse GetDAQListSize(uint listNumber, uint canAddress)
        {
            DAQListSizeResponse response = Answer(new DAQListSizeResponse(), Ready());
            response.DAQListSize = Ecm.OdtsPerList;
            // Lists hold consecutive PIDs, so list n starts at n × OdtsPerList; e.g. list 3 with
            // 16 ODTs per list starts at PID 48. The byte cast keeps only the low eight bits of
            // the product.
            response.FirstPIDInDAQList = (byte)(listNumber * Ecm.OdtsPerList);
            return response;
        }

        public IGatewayResponse FreeDAQ()
        {
            return Answer(new GatewayResponse(), _ecm.FreeDaq());
        }

        // The ECM takes ODT entries as they are set, so the allocations only need it to answer.
        public IGatewayResponse AllocDAQ(uint listCount)
        {
            return Answer(new GatewayResponse(), Ready());
        }

        public IGatewayResponse AllocODT(uint listNumber, byte odtCount)
        {
            return Answer(new GatewayResponse(), Ready());
        }

        public IGatewayResponse AllocODTEntry(uint listNumber, byte odtNumber, byte odtEntryCount)
        {
            return Answer(new GatewayResponse(), Ready());
        }

        public IGatewayResponse SetupDAQElement(uint listNumber, uint odtNumber, uint elementNumber, uint elementAddress, byte elementLength)
        {
            return Answer(new GatewayResponse(), _ecm.SetDaqElement(listNumber, odtNumber, elementNumber, elementAddress, elementLength));
        }

        public IGatewayResponse SetDAQListMode(uint listNumber, byte priority)
        {
            // The priority is not passed on; the ECM only has to be connected.
            return Answer(new GatewayResponse(), Ready());
        }

        /// <summary>
        /// The list is sent up to the ODT given second (DAQManager passes its last ODT there).
        /// </summary>
        public IGatewayResponse StartDAQ(uint listNumber, int daqBroadcastFrequency, int daqKeyLength)
        {
            // All three values go to the ECM unchanged; nothing is checked here.
            return Answer(new GatewayResponse(), _ecm.StartDaq(listNumber, daqBroadcastFrequency, daqKeyLength));
        }

        public IGatewayResponse StopDAQ(uint listNumber)
        {
            return Answer(new GatewayResponse(), _ecm.StopDaq(listNumber));
        }

        public IGatewayResponse ProgramPrepare(uint memoryLength)
        {
            return Answer(new GatewayResponse(), Ready());
        }

        public IGatewayResponse ProgramStart()
        {
            return Answer(new GatewayResponse(), Ready());
        }

        public IGatewayResponse ProgramClear(uint memoryLength)
        {
            return Answer(new GatewayResponse(), _ecm.ProgramClear(memoryLength));
        }

        public IGatewayResponse KWProgramSend(byte[] data)
        {
            // Outside KW mode, as stored by ModeAndBaudRate, the data is refused with OutOfRange
            // without reaching the ECM; in KW mode it takes the ProgramSend path, progress report
            // included.
            return (_box.Mode == (int)CommunicationProtocol.KW) ? ProgramSend(data) : Answer(new GatewayResponse(), Ecm.OutOfRange);
        }

        public IGatewayResponse ProgramSend(byte[] data)
        {
            return Moved(Answer(new GatewayResponse(), _ecm.Program(data)), data.Length);
        }

        public IGatewayResponse ProgramReset()
        {
            return Answer(new GatewayResponse(), _ecm.ProgramReset());
        }

        public IGatewayResponse Disconnect(uint canAddress)
        {
            return Answer(new GatewayResponse(), _ecm.Disconnect());
        }

        public IGatewayResponse SetSessionStatus(SessionStatus sessionStatus)
        {
            return Answer(new GatewayResponse(), Ready());
        }

        public IGatewayResponse CANMessageFilter(uint lowCANAddress, uint highCANAddress, uint daqThrottleInterval)
        {
            // The filter, mode, reset, version, authentication and persistent commands act on the
            // box alone, so they answer Ok even while the ECM is disconnected.
            _box.SetFilter(lowCANAddress, highCANAddress, daqThrottleInterval);
            return Answer(new GatewayResponse(), Ecm.Ok);
        }

        public IGatewayResponse ModeAndBaudRate(CommunicationProtocol mode, BaudRate canBaudRate, uint canAddress)
        {
            // The mode stored here is what KWProgramSend and SendKWSlew compare against
            // CommunicationProtocol.KW.
            _box.SetMode((int)mode, (int)canBaudRate, canAddress);
            return Answer(new GatewayResponse(), Ecm.Ok);
        }

        public IGatewayResponse ResetGateway()
        {
            _box.Reset();
            return Answer(new GatewayResponse(), Ecm.Ok);
        }

        public IGatewayResponse SendKWSlew(long modeID, long valueID)
        {
            // The mode and value IDs are not sent; outside KW mode the slew is refused with
            // OutOfRange.
            return Answer(new GatewayResponse(), (_box.Mode == (int)CommunicationProtocol.KW) ? Ready() : Ecm.OutOfRange);
        }

        public IGatewayVersionResponse GatewayVersion()
        {
            return Answer(new GatewayVersionResponse { HWVersion = GatewayBox.HardwareVersion, SWVersion = GatewayBox.SoftwareVersion }, Ecm.Ok);
        }

        public IGatewayAuthenticationResponse GatewayAuthenticate(byte[] challenge)
        {
            VirtualGatewayAuthenticationResponse response = Answer(new VirtualGatewayAuthenticationResponse(true, null), Ecm.Ok);
            // The box computes the challenge response, which is stored after Answer has filled the
            // base reply fields.
            response.ChallengeResponse = _box.Authenticate(challenge);
            return response;
        }

        public IGatewayPersistentResponse GatewayPersistentGetIndex(int index)
        {
            return Answer(new GatewayPersistentResponse { PersistentIndex = index, PersistentResponse = _box.ReadPersistent(index) }, Ecm.Ok);
        }

        public IGatewayResponse GatewayPersistentWriteIndex(int index, byte[] data)
        {
            _box.WritePersistent(index, data);
            return Answer(new GatewayResponse(), Ecm.Ok);
        }

        /// <summary>
        /// Lets go of the box: the ECM link ends and no more DAQ data comes from it.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribing first stops this object from raising DAQDataBroadcast before the
            // shared box is closed.
            _ecm.DaqPackets -= Ecm_DaqPackets;
            _box.Close();
        }

        private byte Ready()
        {
            // Ok when connected, otherwise NotConnected, which Answer turns into a timeout.
            return _ecm.Connected ? Ecm.Ok : Ecm.NotConnected;
        }

        private static T Answer<T>(T response, byte code) where T : IGatewayResponse
        {
            // Maps one code to three outcomes: Ok gives Success and "No error."; NotConnected
            // gives Timeout and "The ECM does not answer."; any other code, such as OutOfRange,
            // sets neither flag and gives a message quoting the code.
            GatewayResponse answer = new GatewayResponse();
            answer.Success = (code == Ecm.Ok);
            answer.CommandReturnCode = code;
            answer.Timeout = (code == Ecm.NotConnected);
            answer.ErrorMessage = (code == Ecm.Ok) ? "No error." : answer.Timeout ? "The ECM does not answer." : "The ECM refused the command (return code " + code + ").";
            // The base fields are copied into the typed response, so the caller gets its specific
            // fields alongside them.
            response.Copy(answer);
            return response;
        }

        private T Moved<T>(T response, int bytes) where T : IGatewayResponse
        {
            // Failed transfers report nothing, and with no subscriber no progress is raised.
            if (response.Success && ProgressBytes != null)
                ProgressBytes((uint)bytes);
            return response;
        }

        private void Ecm_DaqPackets(IList<byte[]> packets)
        {
            // Packets are passed on as the one list the ECM delivered; with no subscriber they are
            // dropped.
            if (DAQDataBroadcast != null)
                DAQDataBroadcast(packets);
        }
    }
}
