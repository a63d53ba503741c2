/*
 * Adds a byte array and an int index to the base gateway response.
 */
namespace FENNORIO.Gateway
{
    class GatewayPersistentResponse : GatewayResponse, FENNORIO.Common.IGatewayPersistentResponse
    {
        byte[] _persistentResponse;
        int _persistentIndex;

        /// <summary>
        /// The setter stores the array reference itself, so the caller and this object share one
        /// array; it is null until set.
        /// </summary>
        public byte[] PersistentResponse
        {
            get { return _persistentResponse; }
            set { _persistentResponse = value;}
        }

        public int PersistentIndex
        {
            get { return _persistentIndex; }
            set { _persistentIndex = value; }
        }
    }
}
