/*
 * A single-step message that asks the gateway to disconnect the ECM at the CAN address stored by
 * the constructor.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Ends the ECM connection at the given CAN address.
    /// </summary>
    public class DisconnectMessage : BelderiaMessage
    {
        private readonly UInt32 _canAddress;

        public DisconnectMessage(UInt32 canAddress)
            : base(MessageUsage.Disconnect)
        {
            _canAddress = canAddress;
            this.StepState = DisconnectMessage.StepValues.Disconnect;
        }

        private enum StepValues
        {
            Disconnect,
            Finished
        }

        public override Boolean Step()
        {
            // Whatever the gateway answers, the next step is Finished, and Step returns false, so
            // the caller runs it once.
            this.HandleResponse(this.Gateway.Disconnect(_canAddress), DisconnectMessage.StepValues.Finished);
            base.Step();
            return false;
        }
    }
}
