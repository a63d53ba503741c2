namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    /// <summary>
    /// Writes each parameter's RawBytes to the ECM, one parameter per step; with a RawBytesMask
    /// only the flagged bytes are written.
    /// </summary>
    public class WriteCalibrationMessage : BelderiaMessage
    {
        private int _index;
        private uint _lastAddress;

        public WriteCalibrationMessage()
            : base(MessageUsage.WriteCalibration)
        {
            this.StepState = WriteCalibrationMessage.StepValues.Download;
        }

        private enum StepValues
        {
            Download,
            Finished
        }

        /// <summary>
        /// Each run of flagged bytes goes in one download. Progress counts the bytes written unless
        /// the parameter shares the address of the one counted before it, as TransmitSize does.
        /// </summary>
        public override Boolean Step()
        {
            IGatewayResponse response = new VirtualResponse(true, String.Empty);

            if (_index < this.Count)
            {
                MessageParameter parameter = this[_index++];
                bool[] mask = parameter.RawBytesMask;
                uint written = 0;
                for (int start = 0; start < parameter.RawBytes.Length && response.Success; )
                {
                    int end = start;
                    while (end < parameter.RawBytes.Length && (mask == null || mask[end]))
                        end++;
                    if (end > start)
                    {
                        byte[] run = new byte[end - start];
                        Array.Copy(parameter.RawBytes, start, run, 0, run.Length);
                        response = this.Gateway.Download(parameter.MemoryAddress + (uint)start, run);
                        written += (uint)run.Length;
                    }
                    start = end + 1;
                }
                if (response.Success && parameter.MemoryAddress != _lastAddress)
                {
                    _lastAddress = parameter.MemoryAddress;
                    this.OnProgress(written);
                }
            }

            this.HandleResponse(response, (_index < this.Count) ? WriteCalibrationMessage.StepValues.Download : WriteCalibrationMessage.StepValues.Finished);
            base.Step();
            return ((WriteCalibrationMessage.StepValues)this.StepState) != WriteCalibrationMessage.StepValues.Finished;
        }
    }
}
