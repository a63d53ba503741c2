/*
 * Result of GatewayPersistentGetIndex, pairing the persistent-data index with the bytes read for
 * it.
 */
using System;

namespace FENNORIO.Common
{
    public interface IGatewayPersistentResponse : IGatewayResponse
    {
        byte[] PersistentResponse { get; }
        Int32 PersistentIndex { get; }
    }
}
