/*
 * Throws, never returns, an RpcException whose status and message carry the given text, with empty
 * trailers.
 */
using Grpc.Core;

namespace Norrotix.OnSitePayments.Common.Grpc;

public static class GrpcResponse
{
    public static RpcException RpcException(StatusCode statusCode, string message)
    {
        throw new RpcException(new Status(statusCode, message), new Metadata(), message);
    }
}
