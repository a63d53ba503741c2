using System.Collections.Generic;
using FENNORIO.Common;
using FENNORIO.Parameters;

namespace FENNORIO.Interfaces
{
    /// <summary>
    /// Receives the live data messages and names the parameters it wants acquired.
    /// </summary>
    public interface IDataConsumer
    {
        void UpdateData(BelderiaMessage message);

        List<ECMParameter> GetParameterList();
    }
}
