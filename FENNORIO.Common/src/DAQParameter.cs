using System;

namespace FENNORIO.Common
{
    /// <summary>
    /// A parameter to be sampled by the DAQ list of the given DAQ rate.
    /// </summary>
    [Serializable()]
    public class DAQParameter : MessageParameter
    {
        public DAQParameter(long id, uint memAddress, uint length, uint daqRateID)
            : base(id, memAddress, length)
        {
            _daqRateID = daqRateID;
        }

        public uint DAQRateID
        {
            get { return _daqRateID; }
        }

        private readonly uint _daqRateID;
    }
}
