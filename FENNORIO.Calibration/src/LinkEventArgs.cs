using System;
using FENNORIO.Parameters;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// The parameter an editor link, sync or tree request is about.
    /// </summary>
    public class LinkEventArgs : EventArgs
    {
        public LinkEventArgs(ECMParameter ecmParam)
        {
            ECMParam = ECMParamVal = ecmParam;
        }

        public ECMParameter ECMParam { get; private set; }

        /// <summary>
        /// The parameter holding the value of a K-line slew whose mode is ECMParam: the edited
        /// parameter itself.
        /// </summary>
        public ECMParameter ECMParamVal { get; private set; }
    }
}
