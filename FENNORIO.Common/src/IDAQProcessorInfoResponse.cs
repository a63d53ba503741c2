/*
 * Result of GetDAQProcessorInfo, giving DAQ limits and properties as byte and 32-bit values, plus
 * a key byte.
 */
using System;

namespace FENNORIO.Common
{
    public interface IDAQProcessorInfoResponse : IGatewayResponse
    {
        byte DAQProperties {get;}
        Int32 MaxDAQ {get;}
        Int32 MaxEventChannel {get;}
        byte MinDAQ {get;}
        byte DAQKeyByte { get; }
    }
}
