/*
 * Forwards payment operations (sale, refund, reversal, authorization and transaction inquiry) to a
 * remote payment server over gRPC, and checks whether a PIN pad answers a ping. Each payment
 * method builds its own channel from the given address and port, makes one blocking call through a
 * GlobalPaymentSolution client, and shuts the channel down in a finally block. Nothing is shared
 * between calls, so the class holds no state. When the call throws, the exception message is
 * copied into the caller's errorString and the method returns null, because the response variable
 * is only assigned after a successful reply.
 */
using System;
using System.Net.NetworkInformation;

using Grpc.Core;

namespace Director.Services
{        
    /// <summary>
    /// Has no fields, so every call opens and closes its own connection and concurrent calls never
    /// share a channel.
    /// </summary>
    public class OpsV1PaymentService : IOnsitePaymentService
    {
        /// <summary>
        /// Sends a sale and returns the authorization reply; errorString is written only on
        /// failure, so the caller's earlier value survives a successful call.
        /// </summary>
        public OPS.AuthorizationResponse MakeSaleRequest(string serverAddress, string serverPort, OPS.SaleRequest saleRequest, ref string errorString)
        {
            OPS.AuthorizationResponse authorizationResponse = null;
            var channel = new Channel($"{serverAddress}:{serverPort}", ChannelCredentials.Insecure);
            try
            {
                var client = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(channel);
                // Blocking unary call that returns only after the server replies or the call
                // fails.
                authorizationResponse = client.MakeSaleRequest(saleRequest);
            }
            catch (Exception ex)
            {
                // On this path the response is still null, so the caller receives null together
                // with this message.
                errorString = ex.Message;
                if (authorizationResponse != null)
                {
                    authorizationResponse.HasErrors = true;
                    authorizationResponse.Errors.Insert(authorizationResponse.Errors.Length - 1, ex.Message);
                }
            }
            finally
            {
                // Wait blocks until the channel has closed, on success and on failure alike, so no
                // channel outlives the method.
                channel.ShutdownAsync().Wait();
            }

            return authorizationResponse;
        }
        /// <summary>
        /// Same channel, call and cleanup sequence as the sale method, but for a refund.
        /// </summary>
        public OPS.RefundResponse MakeRefundRequest(string serverAddress, string serverPort, OPS.RefundRequest refundRequest, ref string errorString)
        {
            OPS.RefundResponse refundResponse = null;
            var channel = new Channel($"{serverAddress}:{serverPort}", ChannelCredentials.Insecure);
            try
            {
                var client = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(channel);
                refundResponse = client.MakeRefundRequest(refundRequest);
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
                if (refundResponse != null)
                {
                    refundResponse.HasErrors = true;
                    refundResponse.Errors.Insert(refundResponse.Errors.Length - 1, ex.Message);
                }
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            return refundResponse;
        }
        /// <summary>
        /// Same sequence as the sale method, sending a reversal request.
        /// </summary>
        public OPS.ReversalResponse MakeReversalRequest(string serverAddress, string serverPort, OPS.ReversalRequest reversalRequest, ref string errorString)
        {
            OPS.ReversalResponse reversalResponse = null;
            var channel = new Channel($"{serverAddress}:{serverPort}", ChannelCredentials.Insecure);
            try
            {
                var client = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(channel);
                reversalResponse = client.MakeReversalRequest(reversalRequest);
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
                if (reversalResponse != null)
                {
                    reversalResponse.HasErrors = true;
                    reversalResponse.Errors.Insert(reversalResponse.Errors.Length - 1, ex.Message);
                }
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            return reversalResponse;
        }
        /// <summary>
        /// Same sequence as the sale method, sending an authorization request that returns the same
        /// response type as a sale.
        /// </summary>
        public OPS.AuthorizationResponse MakeAuthorizationRequest(string serverAddress, string serverPort, OPS.AuthorizationRequest authRequest, ref string errorString)
        {
            OPS.AuthorizationResponse authorizationResponse = null;
            var channel = new Channel($"{serverAddress}:{serverPort}", ChannelCredentials.Insecure);
            try
            {
                var client = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(channel);
                authorizationResponse = client.MakeAuthorizationRequest(authRequest);
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
                if (authorizationResponse != null)
                {
                    authorizationResponse.HasErrors = true;
                    authorizationResponse.Errors.Insert(authorizationResponse.Errors.Length - 1, ex.Message);
                }
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            return authorizationResponse;
        }
        /// <summary>
        /// Looks up a transaction and returns its result as an authorization response; its catch
        /// block only records the message.
        /// </summary>
        public OPS.AuthorizationResponse MakeTransactionInquiry(string serverAddress, string serverPort, OPS.TransactionRequest inquiryRequest, ref string errorString)
        {
            OPS.AuthorizationResponse authorizationResponse = null;
            var channel = new Channel($"{serverAddress}:{serverPort}", ChannelCredentials.Insecure);
            try
            {
                var client = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(channel);
                authorizationResponse = client.MakeTransactionInquiry(inquiryRequest);
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            return authorizationResponse;
        }

        /// <summary>
        /// Reports the PIN pad as available only when an ICMP echo reply arrives within 1000
        /// milliseconds; exceptions from Send are not caught here and reach the caller.
        /// </summary>
        public bool IsPinPadAvailable(string pinPadIp)
        {
            Ping pinger = new Ping();
            PingReply reply = pinger.Send(pinPadIp, 1000);
            return reply.Status == IPStatus.Success;
        }

        /// <summary>
        /// Returns a new empty array rather than null, so callers can iterate the result without a
        /// null check.
        /// </summary>
        public string[] GetAndClearStatusMessages()
        {
            // OPS V1 does not support status messages
            return new string[0];
        }

    }

}
