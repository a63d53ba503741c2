/*
 * Response holding XCP connect reply fields: resource and comm-mode bytes, max CTO and DTO sizes,
 * and protocol and transport versions; only MaxDTO is 16-bit.
 */
using System;

namespace FENNORIO.Common
{
    public interface IXCPConnectResponse : IGatewayResponse
    {
        byte Resource {get;}
        byte CommMode {get;}
        byte MaxCTO { get; }
        UInt16 MaxDTO { get; }
        byte XCPProtocolVersion { get; }
        byte XCPTransportVersion { get; }
    }
}
