/*
 * Message type holding the parameter values that DAQManager parses from incoming DAQ rows.
 */
namespace FENNORIO.Messages
{
    using System;
    using FENNORIO.Common;

    [Serializable()]
    public class DAQData : BelderiaMessage
    {
        public DAQData()
            : base(MessageUsage.DAQData) 
        {
        }
    }
}
