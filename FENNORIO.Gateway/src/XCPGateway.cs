namespace FENNORIO.Gateway
{
    using FENNORIO.Common;

    /// <summary>
    /// The gateway box in XCP: the ECM's DAQ lists are dynamic, set up by FreeDAQ and the
    /// allocations.
    /// </summary>
    public class XCPGateway : CCPGateway
    {
        public override IDAQProcessorInfoResponse GetDAQProcessorInfo()
        {
            DAQProcessorInfoResponse response = (DAQProcessorInfoResponse)base.GetDAQProcessorInfo();
            response.DAQProperties = 0x01;
            return response;
        }
    }
}
