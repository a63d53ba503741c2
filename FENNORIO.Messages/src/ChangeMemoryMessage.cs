/*
 * Switches the calibration page on both the XCP and the ECM side as a two-step message. Each Step
 * call sends one SetCalPage request to the gateway, first in XCP mode and then in ECM mode, both
 * naming the same section and page. HandleResponse receives each response together with the step
 * to move to, and Step returns true until Finished is reached.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;
    using FENNORIO.Gateway;

    public class ChangeMemoryMessage : BelderiaMessage
    {
        private const Byte memoryPageBase = 0;
        private const Byte memoryPageWorking = 1;
        private const Byte setCalPageModeECM = 1;
        private const Byte setCalPageModeXCP = 2;
        /// <summary>
        /// Not set anywhere in this class, so the field's default of zero is the section sent in
        /// both requests.
        /// </summary>
        private Byte memorySectionDefault;
        private MemoryType targetMemory;

        public ChangeMemoryMessage(MemoryType targetMemory)
            : base(MessageUsage.ChangeMemory)
        {
            this.targetMemory = targetMemory;
            this.StepState = ChangeMemoryMessage.StepValues.ChangeXCP;
        }

        private enum StepValues
        { 
            ChangeXCP,
            ChangeECM,
            Finished
        }

        public override Boolean Step()
        {
            IGatewayResponse response = null;
            ChangeMemoryMessage.StepValues nextStep = ChangeMemoryMessage.StepValues.Finished;
            // Working selects page 1 and every other MemoryType value selects page 0.
            Byte newMemory = (this.targetMemory == MemoryType.Working) ? memoryPageWorking : memoryPageBase;

            switch ((ChangeMemoryMessage.StepValues)this.StepState)
            {
                case ChangeMemoryMessage.StepValues.ChangeXCP:
                    // XCP mode goes first; the ECM request is only sent on a later Step call once
                    // the state has moved on.
                    response = this.Gateway.SetCalPage(setCalPageModeXCP, this.memorySectionDefault, newMemory);
                    nextStep = ChangeMemoryMessage.StepValues.ChangeECM;
                    break;
                case ChangeMemoryMessage.StepValues.ChangeECM:
                    response = this.Gateway.SetCalPage(setCalPageModeECM, this.memorySectionDefault, newMemory);
                    nextStep = ChangeMemoryMessage.StepValues.Finished;
                    break;
            }

            this.HandleResponse(response, nextStep);
            base.Step();
            return ((ChangeMemoryMessage.StepValues)this.StepState) != ChangeMemoryMessage.StepValues.Finished;
        }
    }
}
