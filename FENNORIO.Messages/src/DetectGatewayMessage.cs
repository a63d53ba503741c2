using System;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Gateway;
using FENNORIO.Parameters;

namespace FENNORIO.Messages
{
    /// <summary>
    /// Detects if a Gateway is connected to a certain COM port. Succeeds if the Gateway is connected and has the right version.
    /// 
    /// This message should be open maximum once for every COM port.
    /// </summary>
    public class DetectGatewayMessage : BelderiaMessage
    {
        private enum StepValues { Reset, GatewayVersion, Finished };

        /// <summary>
        /// Constructor
        /// </summary>
        public DetectGatewayMessage()
            : base(global::FENNORIO.Common.MessageUsage.DetectGateway)
        {
            // Every new message starts at the reset step.
            this.StepState = StepValues.Reset;
        }
        
        /// <summary>
        /// Performs the next detection step.
        /// </summary>
        /// <returns>True if further stepping is necessary.</returns>
        public override bool Step()
        {
            // Response is the message which contains a log or status info for the user
            IGatewayResponse response = null;
            StepValues nextState = StepValues.Finished;
 
            switch ((StepValues)this.StepState)
            {
                case StepValues.Reset:
                   // The reset must come first; the version is only read on the following Step
                   // call.
                   response = this.Gateway.ResetGateway();
                    nextState = StepValues.GatewayVersion;
                    break;
                    case StepValues.GatewayVersion:
                    IGatewayVersionResponse gatewayResponse = Gateway.GatewayVersion();
                    // A failed version read does not throw here; the unsuccessful response goes to
                    // HandleResponse with the state set to Finished.
                    if (gatewayResponse.Success)
                    {
                        // Accepted hardware versions are 1 and 2 only, with software version 3 or
                        // higher; e.g. HW 2 / SW 3 passes, HW 3 or SW 2 throws. The error text
                        // names only hardware version 1.
                        if ((gatewayResponse.HWVersion != 1 && gatewayResponse.HWVersion != 2) || gatewayResponse.SWVersion < 3)
                        {
                            throw new GatewayException(new VirtualResponse(false, "Connection failed due to the version of the gateway." + Environment.NewLine +
                                "FENNORIO expected Hardware version " + 1 + " and at least Software version " + 3 + Environment.NewLine +
                                "but the Gateway is Hardware version " + gatewayResponse.HWVersion + " and Software version " + gatewayResponse.SWVersion));
                        }
                    }
                    response = gatewayResponse;
                    nextState = StepValues.Finished;
                
                    break;
            }

            // HandleResponse receives the intended next state, so StepState is not assigned
            // directly in this method.
            this.HandleResponse(response, nextState);

            // Whether to kick off another step immediately or not.
            base.Step();

            // Returns false once StepState is Finished, so callers stop stepping after the version
            // check.
            return !((StepValues)this.StepState == StepValues.Finished);
        }
    }
}
