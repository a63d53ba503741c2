/*
 * A one-step message that sends a K-line slew through the gateway using only the ParameterIDs of
 * the mode and value parameters, which the constructor copies out of the two parameter objects.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;
    using FENNORIO.Parameters;

    /// <summary>
    /// Sends a K-line slew of the mode and value parameters, by their ParameterIDs.
    /// </summary>
    public class KWSlewMessage : BelderiaMessage
    {
        private readonly long _modeID;
        private readonly long _valueID;

        public KWSlewMessage(ECMParameter mode, ECMParameter value)
            : base(MessageUsage.WriteCalibration)
        {
            _modeID = mode.ParameterID;
            _valueID = value.ParameterID;
            this.StepState = KWSlewMessage.StepValues.Slew;
        }

        private enum StepValues
        {
            Slew,
            Finished
        }

        public override Boolean Step()
        {
            // Always moves to Finished and returns false, so one call completes the slew.
            this.HandleResponse(this.Gateway.SendKWSlew(_modeID, _valueID), KWSlewMessage.StepValues.Finished);
            base.Step();
            return false;
        }
    }
}
