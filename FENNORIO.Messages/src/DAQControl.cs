/*
 * Starts or stops all DAQ lists through DAQManager as a one-step message, with the constructor's
 * flag choosing which step runs; stopping is retried on failure.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    public class DAQControl : BelderiaMessage
    {
        private int _retries;

        public DAQControl(Boolean enable)
            : base(MessageUsage.DAQControl)
        {
            _retries = 0;
            this.StepState = enable ? DAQControl.StepValues.Start : DAQControl.StepValues.Stop;
        }

        private enum StepValues
        {
            Start,
            Stop,
            Finished
        }

        public override Boolean Step()
        {
            IGatewayResponse response = null;
            DAQControl.StepValues nextStep = DAQControl.StepValues.Finished;

            switch ((DAQControl.StepValues)this.StepState)
            {
                case DAQControl.StepValues.Start:
                    // Starting is not retried; its response, success or not, goes to
                    // HandleResponse with Finished.
                    response = DAQManager.StartAllDAQs();
                    nextStep = DAQControl.StepValues.Finished;
                    break;

                case DAQControl.StepValues.Stop:
                    response = DAQManager.StopAllDAQs();

                    // Each failed stop bumps the retry count; the first three failures return true
                    // without calling HandleResponse, and the fourth falls through below.
                    if (response.Success)
                    {
                        nextStep = DAQControl.StepValues.Finished;
                    }
                    else if (++_retries < 4)
                    {
                        // The step stays Stop, so the stop is tried again.
                        return true;
                    }

                    // After four failed attempts the step ends with Finished, and the last failed
                    // response goes to HandleResponse.
                    if (_retries >= 4)
                    {
                        nextStep = DAQControl.StepValues.Finished;
                    }

                    break;
            }

            this.HandleResponse(response, nextStep);
            base.Step();
            return ((DAQControl.StepValues)this.StepState) != DAQControl.StepValues.Finished;
        }
    }
}
