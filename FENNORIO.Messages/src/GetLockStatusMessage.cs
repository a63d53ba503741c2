namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Asks the ECM which of the LockTypes in the first parameter's byte are locked.
    /// </summary>
    public class GetLockStatusMessage : BelderiaMessage
    {
        public GetLockStatusMessage()
            : base(MessageUsage.GetLockStatus)
        {
            this.StepState = GetLockStatusMessage.StepValues.GetLockStatus;
        }

        private enum StepValues
        {
            GetLockStatus,
            Finished
        }

        public override Boolean Step()
        {
            this.HandleResponse(this.Gateway.GetLockStatus(this[0].RawBytes[0]), GetLockStatusMessage.StepValues.Finished);
            base.Step();
            return false;
        }
    }
}
