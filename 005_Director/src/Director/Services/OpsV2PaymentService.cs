/*
 * Adapts the OPS request and response types used by callers to a gRPC payment service reached at
 * localhost on port 5201. Each of the five request methods copies a v1 request into its v2
 * contract and sends it over one shared TLS channel with an authorization header. It then blocks
 * for the reply and maps it back into a fresh v1 response. Any exception becomes HasErrors plus
 * errorString instead of being thrown. During a sale only, a background server stream fills a
 * static queue of status messages that callers drain with GetAndClearStatusMessages. The channel,
 * queue and monitor cancellation source are static, so all instances share them.
 */
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Payment;
using Grpc.Core;
using OPS;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Director.Services
{
    public class OpsV2PaymentService : IOnsitePaymentService
    {
        /// <summary>
        /// Kept as a string because it is concatenated into the "localhost:port" target of the
        /// channel.
        /// </summary>
        private const string OpsV2Port = "5201";
        /// <summary>
        /// Filled by the monitoring stream on a pool thread and drained on the caller's thread,
        /// hence a concurrent queue; messages nobody drains stay here across sales.
        /// </summary>
        private static readonly ConcurrentQueue<string> _statusMessages = new ConcurrentQueue<string>();
        /// <summary>
        /// Cancellation source of the current status monitor, swapped atomically when a sale starts
        /// and cancelled when that sale's call returns.
        /// </summary>
        private static CancellationTokenSource _monitorCts;
        /// <summary>
        /// Built on first use and then reused by every client in the process; Lazy's default
        /// thread-safe mode keeps two threads from creating two channels.
        /// </summary>
        private static readonly Lazy<Channel> _channel =
            new Lazy<Channel>(() => new Channel("localhost:" + OpsV2Port, new SslCredentials()));

        private PaymentContract.PaymentContractClient GetClient()
        {
            // Creating a client per call is cheap because it only wraps the shared channel and
            // opens no connection of its own.
            return new PaymentContract.PaymentContractClient(_channel.Value);
        }

        private static Metadata GetAuthMetadata()
        {
            string machineName = Environment.MachineName;
            // Taken fresh on each call, so the token differs from one request to the next; for
            // machine POS01 the plain text is "POS01:" followed by the current Unix seconds.
            string timestamp = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
            string token = Convert.ToBase64String(
                System.Text.Encoding.ASCII.GetBytes(machineName + ":" + timestamp));
            var metadata = new Metadata();
            metadata.Add("Authorization", "Basic " + token);
            return metadata;
        }

        private static CallOptions GetCallOptions()
        {
            // Only headers are set, with no deadline or cancellation token, so the unary calls
            // wait as long as the server takes.
            return new CallOptions(GetAuthMetadata());
        }

        public OPS.AuthorizationResponse MakeSaleRequest(
            string serverAddress, string serverPort,
            OPS.SaleRequest v1Request, ref string errorString)
        {
            // Created before the try so the catch can flag it and the same object is returned on
            // every path.
            var response = new OPS.AuthorizationResponse();

            try
            {
                var client = GetClient();

                // Null strings become empty so none reach the v2 contract. The explicit
                // double-to-decimal cast throws OverflowException for NaN, infinity or
                // out-of-range amounts, and that lands in the catch below.
                var v2Request = new Norrotix.OnSitePayments.Contracts.Payment.SaleRequest
                {
                    Reference = v1Request.ReferenceNumber ?? "",
                    TransactionAmount = (DecimalValue)(decimal)v1Request.TransactionAmount,
                    TipAmount = (DecimalValue)(decimal)v1Request.TipAmount,
                    OperatorName = v1Request.OperatorName ?? "",
                };

                // The token is set only when an account id exists; otherwise the field stays
                // unset.
                if (!string.IsNullOrEmpty(v1Request.PaymentAccountId))
                    v2Request.PaymentToken = v1Request.PaymentAccountId;

                // Always attached, carrying an empty CustomerId when the request has none.
                v2Request.GpsStoreApprovalDetails = new GpsStoreApprovedTransactionDetails
                {
                    CustomerId = !string.IsNullOrEmpty(v1Request.CustomerId) ? v1Request.CustomerId : string.Empty
                };

                // Billing details are sent only when street line one or zip is present; a request
                // carrying, say, only a billing name sends no billing details at all.
                if (!string.IsNullOrEmpty(v1Request.BillingStreetOne) ||
                    !string.IsNullOrEmpty(v1Request.ZipCode))
                {
                    v2Request.CustomerBillingDetails = MapBillingDetails(
                        v1Request.BillingStreetOne, v1Request.BillingStreetTwo,
                        v1Request.BillingCity, v1Request.BillingState,
                        v1Request.ZipCode, v1Request.BillingFirstName,
                        v1Request.BillingLastName);
                }

                // Start status monitoring for this transaction
                CancellationTokenSource oldCts = Interlocked.Exchange(ref _monitorCts, new CancellationTokenSource());
                // The previous sale's monitor is stopped and disposed only after the swap, so a
                // new sale ends the stream left over from the last one.
                oldCts?.Cancel();
                oldCts?.Dispose();
                // Runs on the thread pool and is not awaited, so messages reach the queue while
                // the sale call below blocks.
                Task.Run(() => RunMonitoringAsync(_monitorCts.Token));

                try
                {
                    // Blocks the calling thread; GetAwaiter().GetResult() rethrows the
                    // RpcException itself rather than an AggregateException, and the outer catch
                    // records its message.
                    var v2Response = client.SaleAsync(v2Request, GetCallOptions()).GetAwaiter().GetResult();
                    MapSaleResponseToV1(v2Response, response);
                }
                finally
                {
                    // Runs on success and on failure so the stream does not outlive the sale; this
                    // source is disposed later, when the next sale swaps it out.
                    _monitorCts.Cancel();
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                // errorString is written only here; on success it keeps whatever value the caller
                // passed in.
                errorString = ex.Message;
            }

            return response;
        }

        public OPS.RefundResponse MakeRefundRequest(
            string serverAddress, string serverPort,
            OPS.RefundRequest v1Request, ref string errorString)
        {
            var response = new OPS.RefundResponse();

            try
            {
                var client = GetClient();

                // Same steps as the sale, but with no status monitor, tip, customer id or billing
                // details.
                var v2Request = new Norrotix.OnSitePayments.Contracts.Payment.RefundRequest
                {
                    Reference = v1Request.ReferenceNumber ?? "",
                    TransactionAmount = (DecimalValue)(decimal)v1Request.TransactionAmount,
                    OperatorName = v1Request.OperatorName ?? "",
                };

                if (!string.IsNullOrEmpty(v1Request.PaymentAccountId))
                    v2Request.PaymentToken = v1Request.PaymentAccountId;

                var v2Response = client.RefundAsync(v2Request, GetCallOptions()).GetAwaiter().GetResult();
                MapRefundResponseToV1(v2Response, response);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                errorString = ex.Message;
            }

            return response;
        }

        public OPS.ReversalResponse MakeReversalRequest(
            string serverAddress, string serverPort,
            OPS.ReversalRequest v1Request, ref string errorString)
        {
            var response = new OPS.ReversalResponse();

            try
            {
                var client = GetClient();

                // Carries the invoice and original reference and, unlike the sale and refund, no
                // payment token.
                var v2Request = new Norrotix.OnSitePayments.Contracts.Payment.SaleReversalRequest
                {
                    Reference = v1Request.ReferenceNumber ?? "",
                    TransactionAmount = (DecimalValue)(decimal)v1Request.TransactionAmount,
                    OperatorName = v1Request.OperatorName ?? "",
                    Invoice = v1Request.Invoice ?? "",
                    OriginalReference = v1Request.OriginalReference ?? "",
                };

                var v2Response = client.SaleReversalAsync(v2Request, GetCallOptions()).GetAwaiter().GetResult();
                MapReversalResponseToV1(v2Response, response);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                errorString = ex.Message;
            }

            return response;
        }

        public OPS.AuthorizationResponse MakeAuthorizationRequest(
            string serverAddress, string serverPort,
            OPS.AuthorizationRequest v1Request, ref string errorString)
        {
            var response = new OPS.AuthorizationResponse();

            try
            {
                var client = GetClient();

                // Mirrors the sale request apart from the tip, and starts no status monitor.
                var v2Request = new Norrotix.OnSitePayments.Contracts.Payment.AuthorizationRequest
                {
                    Reference = v1Request.ReferenceNumber ?? "",
                    TransactionAmount = (DecimalValue)(decimal)v1Request.TransactionAmount,
                    OperatorName = v1Request.OperatorName ?? "",
                };

                if (!string.IsNullOrEmpty(v1Request.PaymentAccountId))
                    v2Request.PaymentToken = v1Request.PaymentAccountId;

                v2Request.GpsStoreApprovalDetails = new GpsStoreApprovedTransactionDetails
                {
                    CustomerId = !string.IsNullOrEmpty(v1Request.CustomerId) ? v1Request.CustomerId : string.Empty
                };

                if (!string.IsNullOrEmpty(v1Request.BillingStreetOne) ||
                    !string.IsNullOrEmpty(v1Request.ZipCode))
                {
                    v2Request.CustomerBillingDetails = MapBillingDetails(
                        v1Request.BillingStreetOne, v1Request.BillingStreetTwo,
                        v1Request.BillingCity, v1Request.BillingState,
                        v1Request.ZipCode, v1Request.BillingFirstName,
                        v1Request.BillingLastName);
                }

                var v2Response = client.AuthorizationAsync(v2Request, GetCallOptions()).GetAwaiter().GetResult();
                MapAuthorizationResponseToV1(v2Response, response);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                errorString = ex.Message;
            }

            return response;
        }

        public OPS.AuthorizationResponse MakeTransactionInquiry(
            string serverAddress, string serverPort,
            OPS.TransactionRequest v1Request, ref string errorString)
        {
            var response = new OPS.AuthorizationResponse();

            try
            {
                var client = GetClient();

                // The v1 ticket number becomes the v2 Reference, and the v1 reference number
                // becomes OriginalReference.
                var v2Request = new TransactionInquiryRequest
                {
                    Reference = v1Request.TicketNumber ?? "",
                    OriginalReference = v1Request.ReferenceNumber ?? "",
                    OperatorName = v1Request.OperatorName ?? "",
                };

                var v2Response = client.TransactionInquiryAsync(v2Request, GetCallOptions()).GetAwaiter().GetResult();
                MapTransactionInquiryResponseToV1(v2Response, response);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                errorString = ex.Message;
            }

            return response;
        }

        public bool IsPinPadAvailable(string pinPadIp)
        {
            var ping = new System.Net.NetworkInformation.Ping();
            // Waits up to 1000 ms for an ICMP echo reply. A timeout yields a non-success status
            // and false. Exceptions such as an unresolvable address are not caught here and reach
            // the caller.
            var reply = ping.Send(pinPadIp, 1000);
            return reply.Status == System.Net.NetworkInformation.IPStatus.Success;
        }

        // Status monitoring via server-streaming MonitorPaymentStatusRequest
        public string[] GetAndClearStatusMessages()
        {
            var messages = new List<string>();
            // Dequeues until empty, so each message is returned once; messages enqueued during the
            // loop are included, and an empty queue yields an empty array.
            while (_statusMessages.TryDequeue(out string msg))
                messages.Add(msg);
            return messages.ToArray();
        }

        /// <summary>
        /// Reads the stream until it ends or ct is cancelled; cancellation, RPC errors and any
        /// other exception all end monitoring silently, so a failed monitor never fails the sale.
        /// </summary>
        private async Task RunMonitoringAsync(CancellationToken ct)
        {
            try
            {
                var client = GetClient();
                // Unlike GetCallOptions, these options carry the token, so cancelling aborts the
                // streaming call itself.
                var callOptions = new CallOptions(GetAuthMetadata(), cancellationToken: ct);
                var call = client.MonitorPaymentStatus(new MonitorPaymentStatusRequest(), callOptions);

                while (await call.ResponseStream.MoveNext(ct).ConfigureAwait(false))
                {
                    var evt = call.ResponseStream.Current;
                    // Events with an empty status message are skipped.
                    if (!string.IsNullOrEmpty(evt.StatusMessage))
                        _statusMessages.Enqueue(evt.StatusMessage);
                }
            }
            catch (OperationCanceledException) { }
            catch (RpcException) { }
            catch (Exception) { }
        }

        private static void MapSaleResponseToV1(
            Norrotix.OnSitePayments.Contracts.Payment.SaleResponse v2,
            OPS.AuthorizationResponse v1)
        {
            v1.IsApproved = v2.Result == ApprovalResult.Approved;
            // Every result other than Approved is reported as "Declined".
            v1.StatusCode = v2.Result == ApprovalResult.Approved ? "Approved" : "Declined";
            v1.ApprovalNumber = v2.AuthCode ?? "";
            v1.AccountNumber = v2.CardNumber ?? "";
            v1.Invoice = v2.Invoice ?? "";
            // When the reply has no token, the value comes from the invoice instead; invoice
            // "ABC.12345" gives "12345".
            v1.PaymentAccountId = !string.IsNullOrEmpty(v2.PaymentToken) ? v2.PaymentToken
                : ExtractPspRefFromInvoice(v1.Invoice);
            v1.TransactionId = v2.SequenceId ?? "";
            // A missing amount maps to 0; otherwise the decimal is narrowed to double, which holds
            // only about 15 to 17 significant digits.
            v1.ApprovedAmount = v2.ApprovedAmount != null ? (double)(decimal)v2.ApprovedAmount : 0;
            v1.CompactReceipt = v2.CompactCustomerReceiptText ?? "";

            // HasErrors is set here but never cleared, so an approved reply that also lists errors
            // reports both IsApproved and HasErrors.
            if (v2.Errors?.Count > 0)
            {
                v1.HasErrors = true;
                v1.Errors = string.Join("; ", v2.Errors);
            }
        }

        private static void MapRefundResponseToV1(
            Norrotix.OnSitePayments.Contracts.Payment.RefundResponse v2,
            OPS.RefundResponse v1)
        {
            v1.IsApproved = v2.Result == ApprovalResult.Approved;
            v1.StatusCode = v2.Result == ApprovalResult.Approved ? "Approved" : "Declined";
            v1.ApprovalNumber = v2.AuthCode ?? "";
            v1.AccountNumber = v2.CardNumber ?? "";
            // Takes the token as-is, with no invoice fallback, and maps no approved amount.
            v1.PaymentAccountId = v2.PaymentToken ?? "";
            v1.TransactionId = v2.SequenceId ?? "";
            v1.CompactReceipt = v2.CompactCustomerReceiptText ?? "";

            if (v2.Errors?.Count > 0)
            {
                v1.HasErrors = true;
                v1.Errors = string.Join("; ", v2.Errors);
            }
        }

        private static void MapReversalResponseToV1(
            Norrotix.OnSitePayments.Contracts.Payment.ReversalResponse v2,
            OPS.ReversalResponse v1)
        {
            // Reversal replies map no account number, invoice, token or amount.
            v1.IsApproved = v2.Result == ApprovalResult.Approved;
            v1.StatusCode = v2.Result == ApprovalResult.Approved ? "Approved" : "Declined";
            v1.ApprovalNumber = v2.AuthCode ?? "";
            v1.TransactionId = v2.SequenceId ?? "";
            v1.CompactReceipt = v2.CompactCustomerReceiptText ?? "";

            if (v2.Errors?.Count > 0)
            {
                v1.HasErrors = true;
                v1.Errors = string.Join("; ", v2.Errors);
            }
        }

        private static void MapAuthorizationResponseToV1(
            Norrotix.OnSitePayments.Contracts.Payment.AuthorizationResponse v2,
            OPS.AuthorizationResponse v1)
        {
            // Same mapping as the sale reply, including the fallback from invoice to token.
            v1.IsApproved = v2.Result == ApprovalResult.Approved;
            v1.StatusCode = v2.Result == ApprovalResult.Approved ? "Approved" : "Declined";
            v1.ApprovalNumber = v2.AuthCode ?? "";
            v1.AccountNumber = v2.CardNumber ?? "";
            v1.Invoice = v2.Invoice ?? "";
            v1.PaymentAccountId = !string.IsNullOrEmpty(v2.PaymentToken) ? v2.PaymentToken
                : ExtractPspRefFromInvoice(v1.Invoice);
            v1.TransactionId = v2.SequenceId ?? "";
            v1.ApprovedAmount = v2.ApprovedAmount != null ? (double)(decimal)v2.ApprovedAmount : 0;
            v1.CompactReceipt = v2.CompactCustomerReceiptText ?? "";

            if (v2.Errors?.Count > 0)
            {
                v1.HasErrors = true;
                v1.Errors = string.Join("; ", v2.Errors);
            }
        }

        private static void MapTransactionInquiryResponseToV1(
            TransactionInquiryResponse v2,
            OPS.AuthorizationResponse v1)
        {
            v1.IsApproved = v2.Result == TransactionInquiryResponse.Types.TransactionInquiryResult.Approved;
            // Uses the enum member's name rather than the fixed Approved/Declined pair used by the
            // other mappers.
            v1.StatusCode = v2.Result.ToString();
            v1.ApprovalNumber = v2.AuthCode ?? "";
            v1.Invoice = v2.Invoice ?? "";
            // No invoice fallback here; a missing token simply becomes empty.
            v1.PaymentAccountId = v2.PaymentToken ?? "";
            v1.TransactionId = v2.SequenceId ?? "";
            v1.ApprovedAmount = v2.ApprovedAmount != null ? (double)(decimal)v2.ApprovedAmount : 0;
            v1.CompactReceipt = v2.CompactCustomerReceiptText ?? "";

            if (v2.Errors?.Count > 0)
            {
                v1.HasErrors = true;
                v1.Errors = string.Join("; ", v2.Errors);
            }
        }

        private static string ExtractPspRefFromInvoice(string invoice)
        {
            if (string.IsNullOrEmpty(invoice)) return "";
            // Trailing underscores are stripped first: "ABC.12345__" becomes "ABC.12345", the last
            // dot sits at index 3 and "12345" is returned.
            string clean = invoice.TrimEnd('_');
            int lastDot = clean.LastIndexOf('.');
            // An invoice with no dot yields an empty string rather than the whole invoice.
            if (lastDot < 0) return "";
            return clean.Substring(lastDot + 1);
        }

        private static CustomerBillingDetails MapBillingDetails(
            string streetOne, string streetTwo, string city,
            string state, string postalCode,
            string firstName, string lastName)
        {
            // Every null becomes empty, so the v2 message never carries a null field.
            return new CustomerBillingDetails
            {
                AddressLineOne = streetOne ?? "",
                AddressLineTwo = streetTwo ?? "",
                AddressCity = city ?? "",
                AddressState = state ?? "",
                PostalCode = postalCode ?? "",
                FirstName = firstName ?? "",
                LastName = lastName ?? "",
            };
        }
    }
}
