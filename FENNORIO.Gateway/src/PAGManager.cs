namespace FENNORIO.Gateway
{
    using FENNORIO.Common;

    /// <summary>
    /// Page handling after a connect. The calibration pages live in the ECM and are switched by
    /// ChangeMemoryMessage, so no page state is kept here and a reset has nothing to clear.
    /// </summary>
    static class PAGManager
    {
        public static IGatewayResponse Reset()
        {
            return new GatewayResponse { Success = true, ErrorMessage = "No error." };
        }
    }
}
