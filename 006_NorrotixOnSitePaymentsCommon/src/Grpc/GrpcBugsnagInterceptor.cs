using Google.Protobuf;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace Norrotix.OnSitePayments.Common.Grpc;

/// <summary>
/// Bugsnag error reporting implementation as a GRPC interceptor.
/// </summary>
public class GrpcBugsnagInterceptor : Interceptor
{
    /// <summary>
    /// IBugsnagErrorReporter interface.
    /// </summary>
    private readonly IBugsnagErrorReporter bugsnagErrorReporter;

    /// <summary>
    /// Initializes a new instance of the <see cref="GrpcBugsnagInterceptor"/> class.
    /// </summary>
    /// <param name="bugsnagErrorReporter">IBugsnagErrorReporter interface.</param>
    public GrpcBugsnagInterceptor(IBugsnagErrorReporter bugsnagErrorReporter)
    {
        this.bugsnagErrorReporter = bugsnagErrorReporter;
    }

    /// <summary>
    /// Log unary request errors to Bugsnag.
    /// </summary>
    public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            var response = await continuation(request, context);

            // A successful response whose text contains this marker is still reported, as a
            // non-fatal declined transaction; the response is returned unchanged.
            if (response.ToString().Contains("Not PYC Eligible"))
            {
                var metadata = CreateGrpcMetadata(context, request);

                metadata["PaymentStatus"] = "Declined";
                metadata["Reason"] = "Not PYC Eligible";

                bugsnagErrorReporter.Notify(
                    new Exception("Transaction Declined"),
                    "gRPC",
                    metadata,
                    false);
            }

            return response;
        }
        catch (Exception ex)
        {
            var grpcEx = ex as RpcException;
            // InvalidArgument and Unimplemented are rethrown without reporting; any other
            // exception, including non-RPC ones where grpcEx is null, is reported.
            if (grpcEx?.StatusCode == StatusCode.InvalidArgument ||
                grpcEx?.StatusCode == StatusCode.Unimplemented)
            {
                throw;
            }

            // Reported with the request and headers attached, then rethrown so the client still
            // receives the original failure.
            bugsnagErrorReporter.Notify(ex, "gRPC", CreateGrpcMetadata(context, request), true);

            throw;
        }
    }

    /// <summary>
    /// Log server streaming request errors to Bugsnag.
    /// </summary>
    public override async Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            // Errors raised while writing to the stream are also caught here, so partially sent
            // streams are reported too.
            await continuation(request, responseStream, context);
        }
        catch (Exception ex)
        {
            bugsnagErrorReporter.Notify(ex, "gRPC", CreateGrpcMetadata(context, request), true);

            throw;
        }
    }

    /// <summary>
    /// Create grpc metadata.
    /// </summary>
    /// <param name="context">Server call context.</param>
    /// <param name="request">Request object.</param>
    /// <returns>Dictionary of metadata.</returns>
    private static Dictionary<string, string> CreateGrpcMetadata(ServerCallContext context, object request)
    {
        // Header values are joined as "key: value" pairs separated by ", ", for example
        // "user-agent: grpc-dotnet, authorization: [REDACTED]".
        return new Dictionary<string, string>
        {
            { "Method", context.Method },
            { "Host", context.Host },
            { "RequestHeaders", string.Join(", ", context.RequestHeaders.Select(header => $"{header.Key}: {FormatHeaderValue(header)}")) },
            { "Request", (request as IMessage)?.LogString() ?? "No request data" },
        };
    }

    /// <summary>
    /// Format a request header value for reporting, masking credentials.
    /// </summary>
    /// <param name="header">Request header entry.</param>
    /// <returns>Header value, or a placeholder for credential headers.</returns>
    private static string FormatHeaderValue(Metadata.Entry header)
    {
        // The comparison ignores case, so any casing of the authorization header is masked and
        // never reaches the report.
        return string.Equals(header.Key, "authorization", StringComparison.OrdinalIgnoreCase)
            ? "[REDACTED]"
            : header.IsBinary ? Convert.ToBase64String(header.ValueBytes) : header.Value;
    }
}
