namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Reads each parameter's bytes from the ECM into its RawBytes, one parameter per step.
    /// </summary>
    public class ReadCalibrationMessage : BelderiaMessage
    {
        private int _index;
        private uint _lastAddress;

        public ReadCalibrationMessage()
            : base(MessageUsage.ReadCalibration)
        {
            this.StepState = ReadCalibrationMessage.StepValues.Upload;
        }

        private enum StepValues
        {
            Upload,
            Finished
        }

        /// <summary>
        /// Progress counts a parameter's bytes unless it shares the address of the one counted
        /// before it, as TransmitSize counts them.
        /// </summary>
        public override Boolean Step()
        {
            IGatewayResponse response = new VirtualResponse(true, String.Empty);

            if (_index < this.Count)
            {
                MessageParameter parameter = this[_index++];
                IUploadResponse upload = this.Gateway.Upload(parameter.MemoryAddress, parameter.MemoryLength);
                if (upload.Success)
                {
                    parameter.RawBytes = upload.Data;
                    if (parameter.MemoryAddress != _lastAddress)
                    {
                        _lastAddress = parameter.MemoryAddress;
                        this.OnProgress(parameter.MemoryLength);
                    }
                }
                response = upload;
            }

            this.HandleResponse(response, (_index < this.Count) ? ReadCalibrationMessage.StepValues.Upload : ReadCalibrationMessage.StepValues.Finished);
            base.Step();
            return ((ReadCalibrationMessage.StepValues)this.StepState) != ReadCalibrationMessage.StepValues.Finished;
        }
    }
}
