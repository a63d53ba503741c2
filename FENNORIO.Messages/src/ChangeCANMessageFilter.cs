/*
 * Sends a single CAN message filter command to the gateway as a one-step message. The constructor
 * keeps the filter value and sets the only working step. Step sends the command and hands the
 * response, with Finished as the next step, to HandleResponse. It then runs the base step and
 * returns true only while the state is not yet Finished.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;
    using FENNORIO.Configuration;

    public class ChangeCANMessageFilter : BelderiaMessage
    {
        private uint canMessageFilterValue;
        
        public ChangeCANMessageFilter(uint filterValue)
            : base(MessageUsage.ChangeGatewayThrottle)
        {
            this.canMessageFilterValue = filterValue;
            this.StepState = ChangeCANMessageFilter.StepValues.ChangeCANMessageFilter;
        }

        private enum StepValues
        {
            ChangeCANMessageFilter,
            Finished
        }

        public override Boolean Step()
        {
            IGatewayResponse response = null;
            ChangeCANMessageFilter.StepValues nextStep = ChangeCANMessageFilter.StepValues.Finished;

            switch ((ChangeCANMessageFilter.StepValues)this.StepState)
            {
                case ChangeCANMessageFilter.StepValues.ChangeCANMessageFilter:
                    // The range is passed low end first whatever the configured order, e.g. CRO 9
                    // and DTO 4 give 4 then 9.
                    response = this.Gateway.CANMessageFilter(Math.Min(Config.Instance.CRO, Config.Instance.DTO), Math.Max(Config.Instance.CRO, Config.Instance.DTO), this.canMessageFilterValue);
                    nextStep = ChangeCANMessageFilter.StepValues.Finished;
                    break;
            }

            this.HandleResponse(response, nextStep);
            base.Step();
            return ((ChangeCANMessageFilter.StepValues)this.StepState) != ChangeCANMessageFilter.StepValues.Finished;
        }
    }
}
