/*
 * A one-step message that fetches a persistent slot from the gateway, with the first parameter's
 * ParameterID, cast to int, as the slot number.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Reads the gateway's persistent slot numbered by the first parameter's ParameterID into its
    /// RawBytes.
    /// </summary>
    public class PersistentReadMessage : BelderiaMessage
    {
        public PersistentReadMessage()
            : base(MessageUsage.PersistentData)
        {
            this.StepState = PersistentReadMessage.StepValues.PersistentData;
        }

        private enum StepValues
        {
            PersistentData,
            Finished
        }

        public override Boolean Step()
        {
            // this[0] needs the message to hold at least one parameter.
            IGatewayPersistentResponse response = this.Gateway.GatewayPersistentGetIndex((int)this[0].ParameterID);
            // On failure RawBytes keeps its old contents; the response still goes to
            // HandleResponse.
            if (response.Success)
            {
                this[0].RawBytes = response.PersistentResponse;
            }
            this.HandleResponse(response, PersistentReadMessage.StepValues.Finished);
            base.Step();
            return false;
        }
    }
}
