namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Sends the key in the first parameter's RawBytes to unlock the ECM.
    /// </summary>
    public class UnlockMessage : BelderiaMessage
    {
        public UnlockMessage()
            : base(MessageUsage.Unlock)
        {
            this.StepState = UnlockMessage.StepValues.Unlock;
        }

        private enum StepValues
        {
            Unlock,
            Finished
        }

        public override Boolean Step()
        {
            this.HandleResponse(this.Gateway.Unlock(this[0].RawBytes), UnlockMessage.StepValues.Finished);
            base.Step();
            return false;
        }
    }
}
