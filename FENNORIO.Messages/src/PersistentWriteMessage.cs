namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Stores the first parameter's RawBytes in the gateway's persistent slot numbered by its ParameterID.
    /// </summary>
    public class PersistentWriteMessage : BelderiaMessage
    {
        public PersistentWriteMessage()
            : base(MessageUsage.PersistentData)
        {
            this.StepState = PersistentWriteMessage.StepValues.PersistentData;
        }

        private enum StepValues
        {
            PersistentData,
            Finished
        }

        public override Boolean Step()
        {
            this.HandleResponse(this.Gateway.GatewayPersistentWriteIndex((int)this[0].ParameterID, this[0].RawBytes), PersistentWriteMessage.StepValues.Finished);
            base.Step();
            return false;
        }
    }
}
