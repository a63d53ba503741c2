using System;

namespace FENNORIO.Common
{
    /// <summary>
    /// Thrown when the gateway answers a step unsuccessfully; carries that answer.
    /// </summary>
    public class GatewayException : Exception
    {
        public GatewayException(IGatewayResponse response)
            : base(response.ErrorMessage)
        {
            _response = response;
        }

        public IGatewayResponse Response
        {
            get { return _response; }
        }

        private readonly IGatewayResponse _response;
    }
}
