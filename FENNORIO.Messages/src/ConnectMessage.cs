/*
 * Opens a session with the gateway and then the ECM as a multi-step message, one gateway exchange
 * per Step call. The steps reset the gateway, check its hardware and software version,
 * authenticate it with a random challenge, and set protocol, baud rate and CAN address. They then
 * set the CAN message filter, stop DAQ where needed, connect to the ECM, check the ECM's security
 * bytes and reset the PAG manager. Each response goes to HandleResponse with the step that should
 * follow, and settings are read from Config.Instance when each step runs.
 */
namespace FENNORIO.Messages
{
    using System;
    using System.Diagnostics;
    using System.Security.Cryptography;
    using System.Text;
    using FENNORIO.Common;
    using FENNORIO.Configuration;
    using FENNORIO.Gateway;

    public class ConnectMessage : BelderiaMessage
    {
        private readonly UInt32 _canAddress;
        private UInt32 _canMessageFilterValue;

        public ConnectMessage(UInt32 canAddress, UInt32 filterValue)
            : base(MessageUsage.Connect)
        {
            _canMessageFilterValue = filterValue;
            _canAddress = canAddress;

            this.StepState = ConnectMessage.StepValues.Reset;
        }

        /// <summary>
        /// Declaration order differs from run order: CanMessageFilter runs right after
        /// ModeAndBaudRate and before StopDAQBeforeConnect, as set by the nextStep values in Step.
        /// </summary>
        private enum StepValues
        {
            Reset,
            GatewayVersion,
            GatewayAuthenticate,
            ModeAndBaudRate,

            StopDAQBeforeConnect,
            ConnectAndVersion,
            ECMAuthenticate,
            CanMessageFilter,
            PAGReset,

            Finished
        }

        public override Boolean Step()
        {
            IGatewayResponse response = null;
            ConnectMessage.StepValues nextStep = ConnectMessage.StepValues.Finished;

            switch ((ConnectMessage.StepValues)this.StepState)
            {
                case ConnectMessage.StepValues.Reset:
                    response = this.Gateway.ResetGateway();
                    nextStep = ConnectMessage.StepValues.GatewayVersion;
                    break;

                case ConnectMessage.StepValues.GatewayVersion:
                    IGatewayVersionResponse versionResponse = this.Gateway.GatewayVersion();
                    // Hardware version must be exactly 2 for KW and 1 otherwise; the software
                    // minimum is 3 in both cases.
                    Byte reqdHW = Config.Instance.IsKW ? (Byte)2 : (Byte)1;
                    Byte reqdSW = Config.Instance.IsXCP ? (Byte)3 : (Byte)3;

                    // The check applies only to a successful version reply; a failed reply is
                    // passed on through HandleResponse like any other response.
                    if (versionResponse.Success && (versionResponse.HWVersion != reqdHW || versionResponse.SWVersion < reqdSW))
                    {
                        // Throwing leaves Step before HandleResponse and base.Step run, so the
                        // state stays GatewayVersion.
                        throw new GatewayException(new VirtualResponse(false, "Connection failed due to the version of the gateway." + Environment.NewLine +
                                                                              "FENNORIO expected Hardware version " + reqdHW + " and at least Software version " + reqdSW + Environment.NewLine +
                                                                              "but the Gateway is Hardware version " + versionResponse.HWVersion + " and Software version " + versionResponse.SWVersion));
                    }
                    response = versionResponse;

                    nextStep = ConnectMessage.StepValues.GatewayAuthenticate;
                    break;

                case ConnectMessage.StepValues.GatewayAuthenticate:
                    response = this.PerformGatewayAuthentication();
                    nextStep = ConnectMessage.StepValues.ModeAndBaudRate;
                    break;

                case ConnectMessage.StepValues.ModeAndBaudRate:
                    response = this.Gateway.ModeAndBaudRate(Config.Instance.CommunicationProtocol, Config.Instance.BaudRate, _canAddress);
                    nextStep = ConnectMessage.StepValues.CanMessageFilter;
                    break;

                case ConnectMessage.StepValues.CanMessageFilter:
                    response = this.Gateway.CANMessageFilter(Math.Min(Config.Instance.CRO, Config.Instance.DTO), Math.Max(Config.Instance.CRO, Config.Instance.DTO), _canMessageFilterValue);
                    nextStep = ConnectMessage.StepValues.StopDAQBeforeConnect;
                    break;

                case ConnectMessage.StepValues.StopDAQBeforeConnect:
                    // The DAQ stop with argument 0 is sent only for a KW setup on a protocol other
                    // than CAN; otherwise no request is made and a null response goes to
                    // HandleResponse.
                    if ((Config.Instance.CommunicationProtocol != CommunicationProtocol.CAN) && Config.Instance.IsKW)
                    {
                        response = this.Gateway.StopDAQ(0);
                    }

                    nextStep = ConnectMessage.StepValues.ConnectAndVersion;
                    break;

                case ConnectMessage.StepValues.ConnectAndVersion:
                    // XCP uses 0x75 and other setups 0x02 for this argument; the next one is 1
                    // either way.
                    Byte cta = Config.Instance.IsXCP ? (Byte)0x75 : (Byte)0x02;
                    Byte ctms = Config.Instance.IsXCP ? (Byte)0x01 : (Byte)0x01;

                    response = this.Gateway.ConnectAndECMVersion(_canAddress, cta, ctms, (Byte)Config.Instance.ECMEncryptMode);
                    nextStep = ConnectMessage.StepValues.ECMAuthenticate;
                    break;

                case ConnectMessage.StepValues.ECMAuthenticate:
                    response = this.PerformECMAuthentication();
                    nextStep = ConnectMessage.StepValues.PAGReset;
                    break;

                case ConnectMessage.StepValues.PAGReset:
                    response = PAGManager.Reset();
                    nextStep = ConnectMessage.StepValues.Finished;
                    break;

                default:
                    // An unknown state asserts in debug builds; otherwise it falls through with a
                    // null response and Finished as the next step.
                    Debug.Assert(false);
                    break;
            }

            this.HandleResponse(response, nextStep);
            base.Step();
            return ((ConnectMessage.StepValues)this.StepState) != ConnectMessage.StepValues.Finished;
        }

        /// <summary>
        /// Sends four random bytes as a challenge and checks the gateway's four-byte answer.
        /// Challenge bytes 0 and 3, and bytes 1 and 2, are XORed with the same positions of the
        /// configured key. Each pair goes through Utility.CRC, and the two 16-bit results must
        /// match the answer high byte first, high CRC then low CRC. A failed exchange is returned
        /// as it came; a wrong answer becomes a failed VirtualGatewayAuthenticationResponse.
        /// </summary>
        private IGatewayResponse PerformGatewayAuthentication()
        {
            Byte[] challenge = new Byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(challenge);
            }
            IGatewayAuthenticationResponse authResponse = this.Gateway.GatewayAuthenticate(challenge);

            if (authResponse.Success)
            {
                Byte[] authKey = Config.Instance.GatewaySecurityKey;
                // For example, challenge byte 0x35 with key byte 0x0F gives 0x3A.
                Byte[] high = new Byte[] { (Byte)(challenge[0] ^ authKey[0]), (Byte)(challenge[3] ^ authKey[3]) };
                Byte[] low = new Byte[] { (Byte)(challenge[1] ^ authKey[1]), (Byte)(challenge[2] ^ authKey[2]) };
                UInt16 calculatedHighCRC = Utility.CRC(high, 2);
                UInt16 calculatedLowCRC = Utility.CRC(low, 2);

                if (((Byte)(calculatedHighCRC >> 8) == authResponse.ChallengeResponse[0]) &&
                    ((Byte)(calculatedHighCRC) == authResponse.ChallengeResponse[1]) &&
                    ((Byte)(calculatedLowCRC >> 8) == authResponse.ChallengeResponse[2]) &&
                    ((Byte)(calculatedLowCRC) == authResponse.ChallengeResponse[3]))
                {
                    return authResponse;
                }

                return new VirtualGatewayAuthenticationResponse(false, "The active workspace file is not authorized for the connected Gateway.");
            }

            return authResponse;
        }

        /// <summary>
        /// Unlocked mode succeeds without touching the ECM. Other modes read four bytes at the
        /// configured security address, and bytes 1 and 2 must match the configured key in every
        /// such mode. OEM mode accepts on that alone, and any other mode also needs bytes 0 and 3
        /// to match. A failed read is returned unchanged; a mismatch gives a failed
        /// VirtualResponse.
        /// </summary>
        private IGatewayResponse PerformECMAuthentication()
        {
            if (Config.Instance.ECMSecurityMode == ECMSecurityMode.Unlocked)
            {
                return new VirtualResponse(true, String.Empty);
            }

            IUploadResponse ecmResponse = this.Gateway.Upload(Config.Instance.ECMSecurityAddress, 4);

            if (ecmResponse.Success)
            {
                if ((ecmResponse.Data[1] == Config.Instance.ECMSecurityKey[1]) &&
                    (ecmResponse.Data[2] == Config.Instance.ECMSecurityKey[2]))
                {
                    if (Config.Instance.ECMSecurityMode == FENNORIO.Common.ECMSecurityMode.OEM)
                    {
                        return new VirtualResponse(true, String.Empty);
                    }
                    if ((ecmResponse.Data[0] == Config.Instance.ECMSecurityKey[0]) &&
                        (ecmResponse.Data[3] == Config.Instance.ECMSecurityKey[3]))
                    {
                        return new VirtualResponse(true, String.Empty);
                    }
                }

                return new VirtualResponse(false, "The active workspace file is not authorized for the connected ECM.");
            }

            return ecmResponse;
        }
    }
}
