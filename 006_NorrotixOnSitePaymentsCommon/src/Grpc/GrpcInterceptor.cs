/*
 * Wraps unary and server-streaming gRPC server calls to log traffic and report failures to an
 * injected error reporter. A unary call logs the request, runs the handler and logs the response.
 * It also reports a response whose ToString text contains "Not PYC Eligible" as a declined
 * transaction, passing false as the last argument where the failure paths pass true. A
 * server-streaming call is wrapped only for error reporting. Both paths build the same metadata
 * from the call context and the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace Norrotix.OnSitePayments.Common.Grpc
{
    public class GrpcInterceptor : Interceptor
    {
        private readonly IBugsnagErrorReporter m_BugsnagErrorReporter;

        public GrpcInterceptor(IBugsnagErrorReporter bugsnagErrorReporter)
        {
            m_BugsnagErrorReporter = bugsnagErrorReporter;
        }

        public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context,
            UnaryServerMethod<TRequest, TResponse> continuation)
        {
            try
            {
                GrpcLoggingHelper.LogRequest(request);

                var response = await continuation(request, context);

                GrpcLoggingHelper.LogResponse(response);

                // A decline comes back as a normal response, not an exception, so it is detected
                // from the response text and reported with two extra metadata keys; the response
                // is still returned unchanged.
                if (response.ToString().Contains("Not PYC Eligible"))
                {
                    var metadata = CreateGrpcMetadata(context, request);
                    metadata["PaymentStatus"] = "Declined";
                    metadata["Reason"] = "Not PYC Eligible";
                    m_BugsnagErrorReporter.Notify(new Exception("Transaction Declined"), "gRPC", metadata, false);
                }
                return response;
            }
            catch (Exception e) when (e is not RpcException { StatusCode: StatusCode.InvalidArgument or StatusCode.Unimplemented })
            {
                // The filter lets InvalidArgument and Unimplemented RpcExceptions, such as
                // GrpcGuard failures, pass out unreported. Every other exception, including one
                // thrown inside the logging calls, is reported and rethrown with throw; so its
                // stack trace is kept.
                m_BugsnagErrorReporter.Notify(e, "gRPC", CreateGrpcMetadata(context, request), true);
                throw;
            }
        }

        public override async Task ServerStreamingServerHandler<TRequest, TResponse>(TRequest request, IServerStreamWriter<TResponse> responseStream,
            ServerCallContext context, ServerStreamingServerMethod<TRequest, TResponse> continuation)
        {
            try
            {
                // This path has no logging and no filter, so every exception is reported,
                // InvalidArgument ones included.
                await continuation(request, responseStream, context);
            }
            catch (Exception e)
            {
                m_BugsnagErrorReporter.Notify(e, "gRPC", CreateGrpcMetadata(context, request), true);
                throw;
            }
        }

        /// <summary>
        /// Header names are compared case-insensitively, binary header values are replaced by a
        /// placeholder, and a request that is not a protobuf message gets "No request data".
        /// </summary>
        private static Dictionary<string, string> CreateGrpcMetadata(ServerCallContext context, object request)
        {
            // The authorization header is masked, and the request is written with its sensitive
            // fields masked, as the request log writes it.
            return new Dictionary<string, string>
            {
                { "Method", context.Method },
                { "Host", context.Host },
                {
                    "RequestHeaders", string.Join(", ",
                        context.RequestHeaders.Select(header =>
                            header.Key + ": " + (string.Equals(header.Key, "authorization", StringComparison.OrdinalIgnoreCase) ? "[REDACTED]" : header.IsBinary ? "<binary>" : header.Value)))
                },
                { "Request", (request as IMessage)?.LogString() ?? "No request data" }
            };
        }
    }
}
