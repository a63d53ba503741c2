/*
 * Drives DAQ setup through DAQManager, one stage per Step call: initialize with the gateway and
 * the parameter list, read the processor info, build dynamic lists or read static ones, set up the
 * elements, set the list modes, then start all DAQs. The parameters are both kept for
 * DAQManager.Initialize and added to the message itself. Step returns true until the state reaches
 * Finished.
 */
namespace FENNORIO.Messages
{
    using System;
    using System.Collections.Generic;
    using FENNORIO.Common;

    /// <summary>
    /// Sets up the ECM's DAQ lists for the given parameters and starts them. Progress counts one
    /// per parameter set up.
    /// </summary>
    public class SetupDAQMessage : BelderiaMessage
    {
        private readonly List<DAQParameter> _parameters;

        public SetupDAQMessage(List<DAQParameter> parameters)
            : base(MessageUsage.SetupDAQ)
        {
            _parameters = parameters;
            this.AddRange(parameters);
            this.StepState = SetupDAQMessage.StepValues.Initialize;
        }

        private enum StepValues
        {
            Initialize,
            ProcessorInfo,
            Lists,
            Elements,
            ListModes,
            Start,
            Finished
        }

        public override Boolean Step()
        {
            IGatewayResponse response = null;
            SetupDAQMessage.StepValues nextStep = SetupDAQMessage.StepValues.Finished;

            switch ((SetupDAQMessage.StepValues)this.StepState)
            {
                case SetupDAQMessage.StepValues.Initialize:
                    response = DAQManager.Initialize(this.Gateway, _parameters);
                    nextStep = SetupDAQMessage.StepValues.ProcessorInfo;
                    break;

                case SetupDAQMessage.StepValues.ProcessorInfo:
                    response = DAQManager.GetDAQProcessorInfo();
                    nextStep = SetupDAQMessage.StepValues.Lists;
                    break;

                case SetupDAQMessage.StepValues.Lists:
                    // IsDynamicSetup is read after the processor-info stage and chooses between
                    // building lists on the ECM and reading its static ones.
                    response = DAQManager.IsDynamicSetup ? DAQManager.MakeDynamicDAQLists() : DAQManager.GetStaticDAQLists();
                    nextStep = SetupDAQMessage.StepValues.Elements;
                    break;

                case SetupDAQMessage.StepValues.Elements:
                    // The handler is attached only for the element stage and removed in finally,
                    // so the message does not stay subscribed to DAQManager's Progress events even
                    // if the element setup throws.
                    DAQManager.Progress += this.OnProgress;
                    try
                    {
                        response = DAQManager.SetupDAQElements();
                    }
                    finally
                    {
                        DAQManager.Progress -= this.OnProgress;
                    }
                    nextStep = SetupDAQMessage.StepValues.ListModes;
                    break;

                case SetupDAQMessage.StepValues.ListModes:
                    response = DAQManager.SetDAQListModes();
                    nextStep = SetupDAQMessage.StepValues.Start;
                    break;

                case SetupDAQMessage.StepValues.Start:
                    response = DAQManager.StartAllDAQs();
                    nextStep = SetupDAQMessage.StepValues.Finished;
                    break;
            }

            // Each stage names its successor whatever the response; HandleResponse receives both.
            this.HandleResponse(response, nextStep);
            base.Step();
            return ((SetupDAQMessage.StepValues)this.StepState) != SetupDAQMessage.StepValues.Finished;
        }
    }
}
