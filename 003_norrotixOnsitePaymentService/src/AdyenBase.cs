/*
 * Drives an Adyen payment terminal over the Terminal API for sales, refunds, reversals and status
 * inquiries, and maps the terminal's replies into the service's own OPS response types. Each
 * public method checks its input, builds a Terminal API payload, and wraps it in a
 * SaleToPOIRequest whose header comes from GetRequestMessageHeader. It then sends the request with
 * TerminalApiLocal using the stored encryption credentials. The reply goes to a matching
 * Create...Response mapper, which Base64-decodes the AdditionalResponse JSON and reads it through
 * GetAdditionalResponseObject and GetAdditionalDataObject. A failed terminal call or a failed
 * mapping is caught in the public method and returned as a response with HasErrors set, not
 * thrown.
 */
using Adyen.HttpClient;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Adyen.Model.Terminal;
using Adyen.Security;
using Adyen.Service;
using Newtonsoft.Json.Linq;
using System;
using static norrotix.OnsitePaymentService.Program;
using System.Text;
using System.Globalization;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// Holds one terminal client, its encryption credentials and the Adyen settings, and exposes
    /// one public method per terminal operation. The private mappers fill the OPS response handed
    /// to them by ref instead of returning a new object, so the public method always returns the
    /// same instance it created at the start.
    /// </summary>
    public class AdyenBase
    {
        /// <summary>
        /// Local Terminal API client. Every public method sends its request through this one
        /// instance.
        /// </summary>
        private PosPaymentLocalApi _posPaymentLocalApi;
        /// <summary>
        /// Key details passed alongside the request on every TerminalApiLocal call.
        /// </summary>
        private EncryptionCredentialDetails _encryptionCredentialDetails;
        /// <summary>
        /// Supplies the currency for sale, refund and reversal amounts, the partial authorization
        /// switch, the terminal id put in every header and reported on reversals, the merchant
        /// reported on reversals, and the exponent used to scale a fallback reversal amount.
        /// </summary>
        private AdyenConfig _adyenConfig;

        /// <summary>
        /// Only stores the three collaborators, and no other code reassigns them. Nothing is sent
        /// to the terminal until one of the Make... methods runs.
        /// </summary>
        public AdyenBase(PosPaymentLocalApi posPaymentLocalApi, EncryptionCredentialDetails encryptionCredentialDetails, AdyenConfig adyenConfig)
        {
            _posPaymentLocalApi = posPaymentLocalApi;
            _encryptionCredentialDetails = encryptionCredentialDetails;
            _adyenConfig = adyenConfig;
        }

        /// <summary>
        /// Sends a card sale and returns the mapped authorization. Input checks, terminal call
        /// failures and mapping failures come back through the returned response rather than as
        /// exceptions. Only a successful mapping reaches the final log line.
        /// </summary>
        public OPS.AuthorizationResponse MakeSaleRequest(OPS.SaleRequest request)
        {
            // Used only to label log lines, so every message from this call can be traced to the
            // operation.
            var methodName = "MakeSaleRequest";
            logger.Information($"Started Adyen {methodName}");

            // Created before any check so that every early return hands back the same object with
            // its error fields filled.
            var authorizationResponse = new OPS.AuthorizationResponse();
            // Zero and negative amounts are rejected before the terminal is contacted. The
            // amount's ToString form is appended to the error text, and the same text lands in
            // both Errors and RawResponse.
            if (request.TransactionAmount <= 0)
            {
                string errMsg = "Transaction amount provided for sale is <= 0. Please make sure sale amount is > 0";
                logger.Error(errMsg);
                PopulateErrorMessage(authorizationResponse, "ERROR REQUEST: Invalid amount value: " + request.TransactionAmount.ToString());
                return authorizationResponse;
            }

            // The reference number becomes the sale's TransactionID below, so an empty or null
            // value stops the request here.
            if (String.IsNullOrEmpty(request.ReferenceNumber))
            {
                string errMsg = "ReferenceNumber is empty. This field is used to trace back the transaction in adyen reports, customer area and GPS";
                logger.Error(errMsg);
                PopulateErrorMessage(authorizationResponse, "ERROR REQUEST: Empty Reference Number");
                return authorizationResponse;
            }

            // Identifies the sale on the sale side by pairing the caller's reference with the
            // current UTC time.
            var saleData = new SaleData
            {
                SaleTransactionID = new TransactionIdentification
                {
                    TransactionID = request.ReferenceNumber,
                    TimeStamp = DateTime.UtcNow,
                }
            };

            // Currency always comes from configuration, not from the request. The amount is
            // converted to decimal with the invariant culture.
            var paymentTransaction = new PaymentTransaction
            {
                AmountsReq = new AmountsReq
                {
                    Currency = _adyenConfig.currency,
                    RequestedAmount = Convert.ToDecimal(request.TransactionAmount, CultureInfo.InvariantCulture)
                }
            };

            // A tip is sent only when it is positive. Zero or a negative tip leaves TipAmount
            // unset on the request.
            if (request.TipAmount > 0)
            {
                paymentTransaction.AmountsReq.TipAmount = Convert.ToDecimal(request.TipAmount, CultureInfo.InvariantCulture);
            }

            // With partial authorization enabled in configuration, the terminal may approve less
            // than was requested. CreateAuthorizationResponse later treats a Partial result as
            // approved and reports the smaller authorized amount.
            if (_adyenConfig.allowPartial)
            {
                logger.Information("Partial authorization is allowed");

                // A missing sales number only logs a warning. The request still goes out, and
                // SaleReferenceID takes whatever was given, null or blank included.
                if (string.IsNullOrWhiteSpace(request.SalesNumber))
                {
                    logger.Warning("Sale number for partial authorization isn't mentioned. This will lead to missing connection to tie all partial sales together in customer area.");
                }
                saleData.SaleReferenceID = request.SalesNumber;
                saleData.SaleToAcquirerData.TenderOption = "AllowPartialAuthorisation";
            }

            // Token creation ties the card to the customer: CustomerId becomes the shopper
            // reference and the contract is marked RECURRING. The recurring detail reference the
            // terminal returns is later copied into PaymentAccountId.
            if (request.EnableTokenCreation)
            {
                logger.Information("Token creation is enabled");

                // A missing CustomerId is rejected here together with one that is too short.
                if (request.CustomerId == null || request.CustomerId.Length < 3)
                {
                    // Returns before any terminal call. For example, "AB" is refused and "ABC"
                    // passes.
                    logger.Error("CustomerId is less than 3 characters.");
                    PopulateErrorMessage(authorizationResponse, "CustomerId should contain minimum of 3 characters to create TOKEN");
                    return authorizationResponse;
                }

                saleData.SaleToAcquirerData.ShopperReference = request.CustomerId;
                saleData.SaleToAcquirerData.RecurringContract = "RECURRING";
            }

            // Manual entry restricts the terminal to keyed card entry.
            if (request.InvokeManualEntry)
            {
                logger.Information("Manual entry invoked");
                paymentTransaction.TransactionConditions = new TransactionConditions
                {
                    ForceEntryMode = new ForceEntryModeType[] { ForceEntryModeType.Keyed }
                };
            }

            // No PaymentData is set on a sale, whereas MakeRefundRequest sets PaymentType.Refund
            // on the otherwise identical payload.
            var paymentRequest = new PaymentRequest();
            paymentRequest.SaleData = saleData;
            paymentRequest.PaymentTransaction = paymentTransaction;

            var saleToPOIRequest = new SaleToPOIRequest();
            // OperatorName goes into the header's SaleID and TicketNumber into its ServiceID.
            // MakeTransactionInquiry needs these same two values later to point back at this
            // message.
            saleToPOIRequest.MessageHeader = GetRequestMessageHeader(request.OperatorName, request.TicketNumber, MessageCategoryType.Payment);
            saleToPOIRequest.MessagePayload = paymentRequest;

            // Placeholder that the terminal's reply replaces. It is read only when the call
            // returned without throwing.
            var saleResponse = new SaleToPOIResponse();
            try
            {
                logger.Information("Calling Adyen sale terminal api call");
                // Any exception thrown here is caught below, so a failed or timed-out exchange
                // never reaches the mapper.
                saleResponse = _posPaymentLocalApi.TerminalApiLocal(saleToPOIRequest, _encryptionCredentialDetails);
                logger.Information("Completed Adyen sale terminal api call");
            }
            catch (HttpClientException exHttpClient)
            {
                // A timeout is recognised only by the lowercase word "timeout" in the message. The
                // check changes just the log text, and both branches fill the response the same
                // way.
                if (exHttpClient.Message.Contains("timeout"))
                    logger.Error($"{methodName} failed due to timeout - {exHttpClient.Message}");
                else
                    logger.Error($"{methodName} failed with http exception during sale terminal api call - {exHttpClient.Message}");

                logger.Error(exHttpClient.StackTrace);
                // The HTTP response body is appended after a newline, so the caller sees what the
                // server sent back together with the exception message.
                PopulateErrorMessage(authorizationResponse, exHttpClient.Message + "\n" + exHttpClient.ResponseBody);
                return authorizationResponse;
            }
            catch (Exception ex)
            {
                logger.Error($"{methodName} failed during sale terminal api call - {ex.Message}");
                logger.Error(ex.StackTrace);
                PopulateErrorMessage(authorizationResponse, ex.Message);
                return authorizationResponse;
            }

            // Mapping runs in its own try because the terminal has already handled the request by
            // now. Fields the mapper set before failing stay on the response; only HasErrors and
            // Errors are overwritten, so IsApproved and RawResponse keep whatever the mapper had
            // written.
            try
            {
                CreateAuthorizationResponse(saleResponse, ref authorizationResponse);
            }
            catch (Exception ex)
            {
                string message = $"Request processed on terminal but {methodName} failed while creating AuthorizationResponse from sale response - {ex.Message}";
                logger.Error(message);
                logger.Error(ex.StackTrace);
                authorizationResponse.HasErrors = true;
                authorizationResponse.Errors = message;
                return authorizationResponse;
            }

            // Reached only when both the terminal call and the mapping succeeded, whatever the
            // approval result.
            logger.Information($"Completed Adyen {methodName}");
            return authorizationResponse;
        }

        /// <summary>
        /// Sends a refund as a payment request marked with PaymentType.Refund. It shares the sale's
        /// amount and reference checks and its manual entry option, but has no tip, partial or
        /// token handling. Error fields are filled one by one because PopulateErrorMessage accepts
        /// only an AuthorizationResponse.
        /// </summary>
        public OPS.RefundResponse MakeRefundRequest(OPS.RefundRequest request)
        {
            string methodName = "MakeRefundRequest";
            logger.Information($"Started Adyen {methodName}");
            var refundResponse = new OPS.RefundResponse();
            // Same rule as the sale: zero or negative amounts never reach the terminal, and
            // IsApproved, HasErrors, Errors and RawResponse are set just as PopulateErrorMessage
            // would set them.
            if (request.TransactionAmount <= 0)
            {
                var errMsg = "Transaction amount provided for refund is <= 0. Please make sure refund amount is > 0";
                logger.Error(errMsg);
                var rawResponse = "ERROR REQUEST: Invalid amount value: " + request.TransactionAmount.ToString();
                refundResponse.IsApproved = false;
                refundResponse.HasErrors = true;
                refundResponse.Errors = rawResponse;
                refundResponse.RawResponse = rawResponse;
                return refundResponse;
            }

            // The reference becomes the refund's TransactionID, so it must be present.
            if (String.IsNullOrEmpty(request.ReferenceNumber))
            {
                var errMsg = "ReferenceNumber is empty. This field is used to trace back the transaction in adyen reports, customer area and GPS";
                logger.Error(errMsg);
                var rawResponse = "ERROR REQUEST: Empty Reference Number";
                refundResponse.IsApproved = false;
                refundResponse.HasErrors = true;
                refundResponse.Errors = rawResponse;
                refundResponse.RawResponse = rawResponse;
                return refundResponse;
            }

            var saleData = new SaleData
            {
                SaleTransactionID = new TransactionIdentification
                {
                    TransactionID = request.ReferenceNumber,
                    TimeStamp = DateTime.UtcNow,
                }
            };

            // Currency again comes from configuration rather than from the request.
            var paymentTransaction = new PaymentTransaction
            {
                AmountsReq = new AmountsReq
                {
                    Currency = _adyenConfig.currency,
                    RequestedAmount = Convert.ToDecimal(request.TransactionAmount,CultureInfo.InvariantCulture)
                }
            };

            // This payment type is what distinguishes the refund from a sale; the rest of the
            // payload is built the same way.
            var paymentData = new PaymentData
            {
                PaymentType = PaymentType.Refund
            };

            if (request.InvokeManualEntry)
            {
                logger.Information("Manual entry invoked");
                paymentTransaction.TransactionConditions = new TransactionConditions
                {
                    ForceEntryMode = new ForceEntryModeType[] { ForceEntryModeType.Keyed }
                };
            }

            var paymentRequest = new PaymentRequest();
            paymentRequest.SaleData = saleData;
            paymentRequest.PaymentTransaction = paymentTransaction;
            paymentRequest.PaymentData = paymentData;

            var saleToPOIRequest = new SaleToPOIRequest();
            // Uses the Payment category, as a sale does, because the refund travels as a payment
            // request.
            saleToPOIRequest.MessageHeader = GetRequestMessageHeader(request.OperatorName, request.TicketNumber, MessageCategoryType.Payment);
            saleToPOIRequest.MessagePayload = paymentRequest;

            var refundResult = new SaleToPOIResponse();
            try
            {
                logger.Information("Calling Adyen refund terminal api call");
                refundResult = _posPaymentLocalApi.TerminalApiLocal(saleToPOIRequest, _encryptionCredentialDetails);
                logger.Information("Completed Adyen refund terminal api call");
            }
            catch (HttpClientException exHttpClient)
            {
                if (exHttpClient.Message.Contains("timeout"))
                    logger.Error($"{methodName} failed due to timeout - {exHttpClient.Message}");
                else
                    logger.Error($"{methodName} failed with http exception during refund terminal api call - {exHttpClient.Message}");

                logger.Error(exHttpClient.StackTrace);
                // Unlike the sale path, the HTTP response body is not added here. Errors and
                // RawResponse hold only the exception message.
                refundResponse.IsApproved = false;
                refundResponse.HasErrors = true;
                refundResponse.Errors = exHttpClient.Message;
                refundResponse.RawResponse = exHttpClient.Message;
                return refundResponse;
            }
            catch (Exception ex)
            {
                logger.Error($"{methodName} failed during refund terminal api call - {ex.Message}");
                logger.Error(ex.StackTrace);
                refundResponse.IsApproved = false;
                refundResponse.HasErrors = true;
                refundResponse.Errors = ex.Message;
                refundResponse.RawResponse = ex.Message;
                return refundResponse;
            }

            // If mapping fails after the terminal call, the fields already filled are kept and
            // only HasErrors and Errors are replaced.
            try
            {
                CreateRefundResponse(refundResult, ref refundResponse);
            }
            catch (Exception ex)
            {
                var reason = $"Request processed on terminal but {methodName} failed while creating refund response - {ex.Message}";
                logger.Error(reason);
                logger.Error(ex.StackTrace);
                refundResponse.HasErrors = true;
                refundResponse.Errors = reason;
                return refundResponse;
            }

            logger.Information($"Completed Adyen {methodName}");
            return refundResponse;
        }

        /// <summary>
        /// Reverses an earlier terminal transaction, identified by its terminal-side id and
        /// timestamp, always giving MerchantCancel as the reason. Unlike sale and refund, no amount
        /// or reference check runs before the request is built.
        /// </summary>
        public OPS.ReversalResponse MakeReversalRequest(OPS.ReversalRequest request)
        {
            var methodName = "MakeReversalRequest";
            logger.Information($"Started Adyen {methodName}");

            var reversalResponse = new OPS.ReversalResponse();
            // These values name the original transaction as the terminal recorded it, which the
            // mappers return as TransactionId and TransactionDateTime. The timestamp is turned
            // into a DateTime with Convert.ToDateTime, outside any try block.
            var reversalRequest = new ReversalRequest
            {
                OriginalPOITransaction = new OriginalPOITransaction
                {
                    POITransactionID = new TransactionIdentification
                    {
                        TransactionID = request.TransactionId,
                        TimeStamp = Convert.ToDateTime(request.TimeStamp)
                    }
                },
                ReversalReason = ReversalReasonType.MerchantCancel
            };

            // A positive amount makes this a reversal of that amount, with the currency from
            // configuration and the caller's reference as the sale transaction id. With zero or
            // less, neither ReversedAmount nor SaleData is sent.
            if(request.TransactionAmount > 0)
            {
                reversalRequest.ReversedAmount = Convert.ToDecimal(request.TransactionAmount, CultureInfo.InvariantCulture);
                reversalRequest.SaleData = new SaleData
                {
                    SaleToAcquirerData = new SaleToAcquirerData
                    {
                        Currency = _adyenConfig.currency
                    },
                    SaleTransactionID = new TransactionIdentification
                    {
                        TransactionID = request.ReferenceNumber,
                        TimeStamp = DateTime.UtcNow,
                    }
                };
            }

            var saleToPOIRequest = new SaleToPOIRequest();
            // Reversals use the Reversal message category in the header.
            saleToPOIRequest.MessageHeader = GetRequestMessageHeader(request.OperatorName, request.TicketNumber, MessageCategoryType.Reversal);
            saleToPOIRequest.MessagePayload = reversalRequest;

            var reversalRes = new SaleToPOIResponse();
            try
            {
                logger.Information("Calling Adyen reversal terminal api call");
                reversalRes = _posPaymentLocalApi.TerminalApiLocal(saleToPOIRequest, _encryptionCredentialDetails);
                logger.Information("Completed Adyen reversal terminal api call");
            }
            catch (HttpClientException exHttpClient)
            {
                if (exHttpClient.Message.Contains("timeout"))
                    logger.Error($"{methodName} failed due to timeout - {exHttpClient.Message}");
                else
                    logger.Error($"{methodName} failed with http exception during sale terminal api call - {exHttpClient.Message}");

                logger.Error(exHttpClient.StackTrace);
                // Sets the same four fields PopulateErrorMessage sets; they are written out here
                // because the response type differs.
                reversalResponse.IsApproved = false;
                reversalResponse.HasErrors = true;
                reversalResponse.Errors = exHttpClient.Message;
                reversalResponse.RawResponse = exHttpClient.Message;
                return reversalResponse;
            }
            catch (Exception ex)
            {
                logger.Error($"{methodName} failed during sale terminal api call - {ex.Message}");
                logger.Error(ex.StackTrace);
                reversalResponse.IsApproved = false;
                reversalResponse.HasErrors = true;
                reversalResponse.Errors = ex.Message;
                reversalResponse.RawResponse = ex.Message;
                return reversalResponse;
            }

            // Fields filled before a mapping failure remain; only HasErrors and Errors are
            // replaced.
            try
            {
                CreateReversalResponse(reversalRes, ref reversalResponse);
            }
            catch (Exception ex)
            {
                string message = $"Request processed on terminal but {methodName} failed while creating ReversalResponse - {ex.Message}";
                logger.Error(message);
                logger.Error(ex.StackTrace);
                reversalResponse.HasErrors = true;
                reversalResponse.Errors = message;
                return reversalResponse;
            }

            logger.Information($"Completed Adyen {methodName}");
            return reversalResponse;
        }

        /// <summary>
        /// Asks the terminal for the status of an earlier message and maps the repeated reply into
        /// an AuthorizationResponse, whether the original was a payment or a reversal. The earlier
        /// message is named through QueryParameters. The inquiry's own header uses the request's
        /// OperatorName and TicketNumber.
        /// </summary>
        public OPS.AuthorizationResponse MakeTransactionInquiry(OPS.TransactionRequest request)
        {

            string methodName = "MakeTransactionInquiry";
            logger.Information($"Started Adyen {methodName}");

            var authorizationResponse = new OPS.AuthorizationResponse();
            var transactionStatusRequest = new TransactionStatusRequest();

            // Filled from QueryParameters. All three must end up non-empty, or the request is
            // refused before the terminal is contacted.
            string operatorNameStr = string.Empty;
            string ticketNumberStr = string.Empty;
            string messageCategoryTypeStr = string.Empty;

            try
            {
                // QueryParameters is a comma-separated list of Key:Value pairs, for example
                // "OperatorName:POS1,TicketNumber:42,MessageCategoryType:payment". Keys match
                // ignoring case and unknown keys are ignored. A repeated key keeps its last value,
                // and a value is cut at its next colon.
                var supplementaryDataAry = request.QueryParameters.Split(",");

                foreach (var item in supplementaryDataAry)
                {
                    // A recognised key with no colon leaves result with one element. result[1]
                    // then throws, and the catch below returns an error response.
                    var result = item.Split(":");

                    if (result[0].Equals("OperatorName", StringComparison.OrdinalIgnoreCase))
                    {
                        operatorNameStr = result[1];
                    }
                    else if (result[0].Equals("TicketNumber", StringComparison.OrdinalIgnoreCase))
                    {
                        ticketNumberStr = result[1];
                    }
                    else if (result[0].Equals("MessageCategoryType", StringComparison.OrdinalIgnoreCase))
                    {
                        messageCategoryTypeStr = result[1];
                    }
                }

                // Missing fields are reported before an unsupported category is checked.
                if (string.IsNullOrEmpty(operatorNameStr) || string.IsNullOrEmpty(ticketNumberStr) || string.IsNullOrEmpty(messageCategoryTypeStr))
                {
                    throw new Exception("Missing required fields to perform Transaction Inquiry. Either one or more following fields are missing : SaleId, ServiceID or MessageCategoryType.");
                }

                // Only Payment, Reversal and StoredValue are accepted, compared ignoring case,
                // because the category below is chosen from just these three.
                if (!messageCategoryTypeStr.Equals("Payment", StringComparison.OrdinalIgnoreCase) && !messageCategoryTypeStr.Equals("Reversal", StringComparison.OrdinalIgnoreCase) && !messageCategoryTypeStr.Equals("StoredValue", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Unexpected value provided for MessageCategoryType. It should be either Payment, Reversal or StoredValue.");
                }

                // OperatorName and TicketNumber become SaleID and ServiceID, matching how
                // GetRequestMessageHeader filled the original message. Anything that is neither
                // Payment nor Reversal falls through to StoredValue, which the check above leaves
                // as the only other possibility.
                transactionStatusRequest.MessageReference = new MessageReference()
                {
                    SaleID = operatorNameStr,
                    ServiceID = ticketNumberStr,
                    MessageCategory = messageCategoryTypeStr.Equals("Payment", StringComparison.OrdinalIgnoreCase) ? MessageCategoryType.Payment :
                                        messageCategoryTypeStr.Equals("Reversal", StringComparison.OrdinalIgnoreCase) ? MessageCategoryType.Reversal : MessageCategoryType.StoredValue
                };
                // Asks for the original receipts to be repeated, both customer and cashier copies,
                // so the mapper can rebuild receipt text from the repeated payment reply.
                transactionStatusRequest.ReceiptReprintFlag = true;
                transactionStatusRequest.DocumentQualifier = new DocumentQualifierType[]{ DocumentQualifierType.CustomerReceipt, DocumentQualifierType.CashierReceipt };
            }
            catch(Exception ex)
            {
                // Parsing and validation problems end here, including a null QueryParameters,
                // which fails at Split. The terminal is not contacted.
                logger.Error($"{methodName} failed during creating terminal api request object - {ex.Message}");
                logger.Error(ex.StackTrace);
                PopulateErrorMessage(authorizationResponse, ex.Message);
                return authorizationResponse;
            }

            var saleToPOIRequest = new SaleToPOIRequest();
            // The inquiry itself is a TransactionStatus message, with its own SaleID and ServiceID
            // taken from the request.
            saleToPOIRequest.MessageHeader = GetRequestMessageHeader(request.OperatorName, request.TicketNumber, MessageCategoryType.TransactionStatus);
            saleToPOIRequest.MessagePayload = transactionStatusRequest;

            var saleResponse = new SaleToPOIResponse();
            try
            {
                logger.Information("Calling Adyen TransactionInquiry terminal api call");
                saleResponse = _posPaymentLocalApi.TerminalApiLocal(saleToPOIRequest, _encryptionCredentialDetails);
                logger.Information("Completed Adyen TransactionInquiry terminal api call");
            }
            catch (HttpClientException exHttpClient)
            {
                if (exHttpClient.Message.Contains("timeout"))
                    logger.Error($"{methodName} failed due to timeout - {exHttpClient.Message}");
                else
                    logger.Error($"{methodName} failed with http exception during adyen terminal api call - {exHttpClient.Message}");

                logger.Error(exHttpClient.StackTrace);
                // As in the sale path, the HTTP response body follows the exception message after
                // a newline.
                PopulateErrorMessage(authorizationResponse, exHttpClient.Message + "\n" + exHttpClient.ResponseBody);
                return authorizationResponse;
            }
            catch (Exception ex)
            {
                logger.Error($"{methodName} failed during adyen terminal api call - {ex.Message}");
                logger.Error(ex.StackTrace);
                PopulateErrorMessage(authorizationResponse, ex.Message);
                return authorizationResponse;
            }

            // A mapping failure keeps earlier fields and overwrites HasErrors and Errors, as in
            // the other operations.
            try
            {
                CreateAuthorizationResponseFromTransactionInquiry(saleResponse, ref authorizationResponse);
            }
            catch (Exception ex)
            {
                string message = $"Request processed on terminal but {methodName} failed while creating AuthorizationResponse terminal response - {ex.Message}";
                logger.Error(message);
                logger.Error(ex.StackTrace);
                authorizationResponse.HasErrors = true;
                authorizationResponse.Errors = message;
                return authorizationResponse;
            }

            logger.Information($"Completed Adyen {methodName}");
            return authorizationResponse;
        }

        /// <summary>
        /// Marks an AuthorizationResponse as not approved and in error, putting the same text into
        /// both Errors and RawResponse.
        /// </summary>
        private void PopulateErrorMessage(OPS.AuthorizationResponse authorizationResponse, string errorMessage)
        {
            authorizationResponse.IsApproved = false;
            authorizationResponse.HasErrors = true;
            authorizationResponse.Errors = errorMessage;
            authorizationResponse.RawResponse = errorMessage;
        }

        /// <summary>
        /// Builds the request header shared by every operation. SaleID is the operator name,
        /// ServiceID the ticket number and POIID the configured terminal id, so every request
        /// targets that one terminal; only the category differs by operation.
        /// </summary>
        private MessageHeader GetRequestMessageHeader(string operatorName,string ticketNumber,MessageCategoryType messageCategoryType)
        {
            var messageHeader = new MessageHeader
            {
                MessageClass = Adyen.Model.TerminalApi.MessageClassType.Service,
                MessageCategory = messageCategoryType,
                MessageType = Adyen.Model.TerminalApi.MessageType.Request,
                ServiceID = ticketNumber,
                SaleID = operatorName,
                POIID = _adyenConfig.terminalId
            };
            return messageHeader;
        }

        /// <summary>
        /// Unwraps a TransactionStatusResponse and reuses the payment or reversal mapper on the
        /// repeated original reply. On Success it dispatches on the exact runtime type of the
        /// repeated payload, and any other payload type leaves the response unchanged. On Failure
        /// it stores the decoded additional response and the error condition. Any other result
        /// leaves the response as it was.
        /// </summary>
        private void CreateAuthorizationResponseFromTransactionInquiry(SaleToPOIResponse response, ref OPS.AuthorizationResponse authorizationResponse)
        {
            logger.Information("Started creating authorization response from Transaction Inquiry response");

            try
            {
                // Direct cast: a payload of any other type throws InvalidCastException, which is
                // rethrown below and reported by the caller as a mapping failure.
                var transactionStatusResponse = (TransactionStatusResponse)response.MessagePayload;

                if (transactionStatusResponse != null && transactionStatusResponse.Response.Result == ResultType.Success)
                {
                    // The repeated body carries the original message's payload, so the usual
                    // payment or reversal mappers apply to it unchanged.
                    var repeatedSaleToPOIResponse = transactionStatusResponse.RepeatedMessageResponse.RepeatedResponseMessageBody.MessagePayload;

                    // GetType equality matches only these exact types, not subclasses.
                    if (repeatedSaleToPOIResponse.GetType() == typeof(PaymentResponse))
                    {
                        var paymentMessagePayload = (PaymentResponse)repeatedSaleToPOIResponse;
                        // Only MessagePayload is set because CreateAuthorizationResponse and
                        // CreateReversalResponse read nothing else from the envelope.
                        var saleToPOIResponse = new SaleToPOIResponse()
                        { 
                            MessagePayload = paymentMessagePayload 
                        };
                        CreateAuthorizationResponse(saleToPOIResponse, ref authorizationResponse);
                    }
                    else if (repeatedSaleToPOIResponse.GetType() == typeof(ReversalResponse))
                    {
                        var reversalMessagePayload = (ReversalResponse)repeatedSaleToPOIResponse;
                        var saleToPOIResponse = new SaleToPOIResponse()
                        {
                            MessagePayload = reversalMessagePayload
                        };
                        // The reversal mapper needs an OPS.ReversalResponse, so it fills a
                        // temporary one whose fields are then copied across. Fields the reversal
                        // mapper leaves unset are copied as they stand. AuthorizationResponse-only
                        // fields such as ApprovedAmount, TipAmount and Emv stay untouched.
                        OPS.ReversalResponse updatedReversalResponse = new OPS.ReversalResponse();
                        CreateReversalResponse(saleToPOIResponse, ref updatedReversalResponse);

                        // Copy properties from reversal response to authorization response
                        authorizationResponse.Errors = updatedReversalResponse.Errors;
                        authorizationResponse.HasErrors = updatedReversalResponse.HasErrors;
                        authorizationResponse.Processor = updatedReversalResponse.Processor;
                        authorizationResponse.Type = updatedReversalResponse.Type;
                        authorizationResponse.Warnings = updatedReversalResponse.Warnings;
                        authorizationResponse.AccountNumber = updatedReversalResponse.AccountNumber;
                        authorizationResponse.ApprovalNumber = updatedReversalResponse.ApprovalNumber;
                        authorizationResponse.BalanceAmount = updatedReversalResponse.BalanceAmount;
                        authorizationResponse.CardLogo = updatedReversalResponse.CardLogo;
                        authorizationResponse.ConvenienceFeeAmount = updatedReversalResponse.ConvenienceFeeAmount;
                        authorizationResponse.IsApproved = updatedReversalResponse.IsApproved;
                        authorizationResponse.IsOffline = updatedReversalResponse.IsOffline;
                        authorizationResponse.MerchantId = updatedReversalResponse.MerchantId;
                        authorizationResponse.PaymentType = updatedReversalResponse.PaymentType;
                        authorizationResponse.StatusCode = updatedReversalResponse.StatusCode;
                        authorizationResponse.TerminalId = updatedReversalResponse.TerminalId;
                        authorizationResponse.TotalAmount = updatedReversalResponse.TotalAmount;
                        authorizationResponse.TransactionDateTime = updatedReversalResponse.TransactionDateTime;
                        authorizationResponse.TransactionId = updatedReversalResponse.TransactionId;
                        authorizationResponse.Nonce = updatedReversalResponse.Nonce;
                        authorizationResponse.RawResponse = updatedReversalResponse.RawResponse;
                    }
                }
                else if (transactionStatusResponse.Response.Result == ResultType.Failure)
                {
                    // On failure the AdditionalResponse is Base64-decoded into RawResponse without
                    // any JSON parsing. Errors gets the ErrorCondition's name only when one is
                    // present.
                    var decodedString = Encoding.UTF8.GetString(Convert.FromBase64String(transactionStatusResponse.Response.AdditionalResponse));
                    authorizationResponse.RawResponse = decodedString;
                    if (transactionStatusResponse.Response.ErrorCondition.HasValue)
                    {
                        authorizationResponse.Errors = transactionStatusResponse.Response.ErrorCondition.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message survives. The caller logs the stack trace of this new
                // exception, which starts here rather than at the original failure.
                throw new Exception(ex.Message);
            }

            logger.Information("Successfully created authorization response from Transaction Inquiry response");
        }

        /// <summary>
        /// Fills an AuthorizationResponse from a terminal PaymentResponse. It decodes the
        /// additional response JSON, then copies acquirer, amount, card, result, POI, EMV, receipt,
        /// processor and currency conversion data. Most fields are written only when their source
        /// value is present, so missing data leaves the target as it was.
        /// </summary>
        private void CreateAuthorizationResponse(SaleToPOIResponse response, ref OPS.AuthorizationResponse authorizationResponse)
        {
            logger.Information("Started creating authorization response");

            try
            {
                // Both callers expect a PaymentResponse here; a payload of another type makes the
                // cast throw.
                var paymentResponse = (PaymentResponse)response.MessagePayload;

                // The AdditionalResponse is Base64 text holding JSON. It is stored as RawResponse
                // before parsing, so a parse failure still leaves the decoded reply on the
                // response.
                var decodedString = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(paymentResponse.Response.AdditionalResponse));
                authorizationResponse.RawResponse = decodedString;

                var additonalResponseObj = JObject.Parse(decodedString);

                // Neither helper returns null, so the checks on addResponseData below only test
                // field values.
                AdditionalResponse addResponse = GetAdditionalResponseObject(additonalResponseObj);
                AdditionalData addResponseData = GetAdditionalDataObject(addResponse);

                // Acquirer, amount, card, approval and authentication data are all read only when
                // PaymentResult exists. Without it, IsApproved is never set by this method.
                if (paymentResponse.PaymentResult != null)
                {
                    if (paymentResponse.PaymentResult.PaymentAcquirerData != null)
                    {
                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.MerchantID))
                        {
                            authorizationResponse.MerchantId = paymentResponse.PaymentResult.PaymentAcquirerData.MerchantID;
                        }

                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerPOIID))
                        {
                            authorizationResponse.TerminalId = paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerPOIID;
                        }

                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.ApprovalCode))
                        {
                            authorizationResponse.ApprovalNumber = paymentResponse.PaymentResult.PaymentAcquirerData.ApprovalCode;
                        }
                    }

                    if (paymentResponse.PaymentResult.AmountsResp != null)
                    {
                        // TipAmount is always written when AmountsResp exists: either the returned
                        // tip or 0.
                        if (paymentResponse.PaymentResult.AmountsResp.TipAmount.HasValue)
                        {
                            authorizationResponse.TipAmount = Convert.ToDouble(paymentResponse.PaymentResult.AmountsResp.TipAmount, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            authorizationResponse.TipAmount = 0;
                        }

                        // A present, non-zero authorized amount sets ApprovedAmount,
                        // SubTotalAmount and TotalAmount to the same value; for example, 12.50
                        // gives 12.5 in all three. A missing or zero amount sets ApprovedAmount
                        // and TotalAmount to 0 and leaves SubTotalAmount unchanged.
                        if (paymentResponse.PaymentResult.AmountsResp.AuthorizedAmount.HasValue && Convert.ToDouble(paymentResponse.PaymentResult.AmountsResp.AuthorizedAmount, CultureInfo.InvariantCulture) != 0)
                        {
                            authorizationResponse.ApprovedAmount = Convert.ToDouble(paymentResponse.PaymentResult.AmountsResp.AuthorizedAmount, CultureInfo.InvariantCulture);
                            authorizationResponse.SubTotalAmount = authorizationResponse.ApprovedAmount;
                            authorizationResponse.TotalAmount = authorizationResponse.ApprovedAmount;
                        }
                        else
                        {
                            authorizationResponse.ApprovedAmount = 0;
                            authorizationResponse.TotalAmount = 0;
                        }

                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.AmountsResp.Currency))
                        {
                            authorizationResponse.CurrencyCode = paymentResponse.PaymentResult.AmountsResp.Currency;
                        }
                    }

                    if (paymentResponse.PaymentResult.PaymentInstrumentData != null)
                    {
                        if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData != null)
                        {
                            if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData.EntryMode != null)
                            {
                                // Only the first entry mode is used; it is later copied to
                                // Emv.CardInputMethod.
                                authorizationResponse.EntryMode = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.EntryMode[0].ToString();
                            }

                            if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand))
                            {
                                // Brand names are cut to their first three characters, so
                                // "mastercard" becomes "mas" and "visa" becomes "vis". Names of
                                // three characters or fewer pass unchanged.
                                if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand.Length > 3)
                                {
                                    authorizationResponse.CardLogo = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand.Substring(0, 3);
                                }
                                else
                                {
                                    authorizationResponse.CardLogo = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand;
                                }
                            }
                            else
                            {
                                // The paymentMethod from the additional data is a fallback used
                                // only when the terminal gave no brand, and it is not shortened.
                                if (!String.IsNullOrWhiteSpace(addResponseData.paymentMethod))
                                {
                                    authorizationResponse.CardLogo = addResponseData.paymentMethod;
                                }
                            }

                            if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData != null)
                            {
                                // ExpiryDate is split by position: the first two characters become
                                // the month and the next two the year, so "1228" gives month "12"
                                // and year "28". Values shorter than four characters are ignored.
                                if(!string.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate) && 
                                    paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate.Length >= 4)
                                {
                                    authorizationResponse.ExpirationMonth = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate.Substring(0, 2);
                                    authorizationResponse.ExpirationYear = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate.Substring(2, 2);
                                }
                            }

                            // AccountNumber is the masked PAN exactly as the terminal returned it.
                            if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentInstrumentData.CardData.MaskedPAN))
                            {
                                authorizationResponse.AccountNumber = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.MaskedPAN;
                            }
                        }
                    }                   

                    // Success and Partial both count as approved, so a partial authorization is
                    // reported as approved with the smaller ApprovedAmount set above. IsOffline is
                    // the inverse of OnlineFlag.
                    if (paymentResponse.Response.Result == ResultType.Success || paymentResponse.Response.Result == ResultType.Partial)
                    {
                        authorizationResponse.IsApproved = true;
                        authorizationResponse.IsOffline =  !Convert.ToBoolean(paymentResponse.PaymentResult.OnlineFlag);
                    }
                    else
                    {
                        authorizationResponse.IsApproved = false;
                        authorizationResponse.HasErrors = true;
                        // Any other result is a decline carrying the refusal reason, or an empty
                        // string when none was given.
                        authorizationResponse.Errors = !string.IsNullOrWhiteSpace(addResponse.refusalReason) ? addResponse.refusalReason : string.Empty;
                    }

                    // Only the first authentication method is examined. PinVerified is only ever
                    // set to true here, never reset to false.
                    if (paymentResponse.PaymentResult.AuthenticationMethod != null)
                    {
                        /* PIN counts as verified when it was checked either offline or online (either plain text or enciphered) */
                        AuthenticationMethodType authenticationResult = paymentResponse.PaymentResult.AuthenticationMethod[0];
                        if (authenticationResult == AuthenticationMethodType.OfflinePIN || authenticationResult == AuthenticationMethodType.OnlinePIN)
                        {
                            authorizationResponse.PinVerified = true;
                        }
                    }
                }

                if (paymentResponse.POIData != null)
                {
                    if (paymentResponse.POIData.POITransactionID != null)
                    {
                        // The terminal timestamp is formatted with the invariant culture to
                        // millisecond precision. The same timestamp identifies the original
                        // transaction when MakeReversalRequest is later called.
                        authorizationResponse.TransactionDateTime = paymentResponse.POIData.POITransactionID.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                        if (!String.IsNullOrWhiteSpace(paymentResponse.POIData.POITransactionID.TransactionID))
                        {
                            authorizationResponse.TransactionId = paymentResponse.POIData.POITransactionID.TransactionID;
                        }
                    }
                }

                // fundingSource from the additional data becomes PaymentType, whether or not
                // PaymentResult was present.
                if (!String.IsNullOrWhiteSpace(addResponseData.fundingSource))
                {
                    authorizationResponse.PaymentType = addResponseData.fundingSource;
                }

                // StatusCode is the result enum's name, such as Success, Partial or Failure. It is
                // reused below as the processor response message.
                authorizationResponse.StatusCode = paymentResponse.Response.Result.ToString();

                // Filled when the terminal returned a recurring detail reference, which happens
                // for token creation requests.
                if (!String.IsNullOrWhiteSpace(addResponseData.recurringDetailReference))
                {
                    authorizationResponse.PaymentAccountId = addResponseData.recurringDetailReference;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.cvcResult))
                {
                    authorizationResponse.CvvCode = addResponseData.cvcResult;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.avsResult))
                {
                    authorizationResponse.AvsCode = addResponseData.avsResult;
                }

                // A new Emv object is created on every mapping, replacing any earlier one, so Emv
                // is never null after a successful mapping.
                authorizationResponse.Emv = new OPS.Emv();

                if (!String.IsNullOrWhiteSpace(addResponseData.aid))
                {
                    authorizationResponse.Emv.ApplicationIdentifier = addResponseData.aid;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.applicationLabel))
                {
                    authorizationResponse.Emv.ApplicationLabel = addResponseData.applicationLabel;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.applicationPreferredName))
                {
                    authorizationResponse.Emv.ApplicationPreferredName = addResponseData.applicationPreferredName;
                }

                // Each receipt's formatted text is logged and appended, followed by a line break.
                // Receipts that yield no text are skipped, so ReceiptText is empty when none
                // produced any.
                if (paymentResponse.PaymentReceipt != null)
                {
                    var sb = new StringBuilder();
                    foreach (PaymentReceipt receipt in paymentResponse.PaymentReceipt)
                    {
                        string receiptData = GetReceiptData(receipt);
                        if (!string.IsNullOrWhiteSpace(receiptData))
                        {
                            logger.Information(receipt.DocumentQualifier.ToString() + " Data \n" + receiptData);
                            sb.Append(receiptData);
                            sb.AppendLine();
                        }
                    }
                    authorizationResponse.Emv.ReceiptText = sb.ToString();
                }

                // Reads EntryMode as set above, so this must come after the card data block.
                if (!string.IsNullOrWhiteSpace(authorizationResponse.EntryMode))
                {
                    authorizationResponse.Emv.CardInputMethod = authorizationResponse.EntryMode;
                }

                if (paymentResponse.PaymentResult != null)
                {
                    if (paymentResponse.PaymentResult.AuthenticationMethod != null)
                    {
                        // Cvm is the name of the first authentication method, the same entry that
                        // decided PinVerified.
                        authorizationResponse.Emv.Cvm = paymentResponse.PaymentResult.AuthenticationMethod[0].ToString();
                    }
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.authCode))
                {
                    authorizationResponse.Emv.Arc = addResponseData.authCode;
                }

                // Processor data reuses ApprovalNumber and StatusCode, so this block must stay
                // after both are filled.
                authorizationResponse.Processor = new OPS.Processor();

                if (!String.IsNullOrWhiteSpace(authorizationResponse.ApprovalNumber))
                {
                    authorizationResponse.Processor.ProcessorResponseCode = authorizationResponse.ApprovalNumber;
                }

                authorizationResponse.Processor.ProcessorResponseMessage = authorizationResponse.StatusCode;

                if (paymentResponse.PaymentResult != null)
                {
                    if (paymentResponse.PaymentResult.PaymentAcquirerData != null)
                    {
                        // The acquirer's own transaction id becomes the processor reference,
                        // distinct from the terminal's TransactionId above.
                        if (paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerTransactionID != null)
                        {
                            if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerTransactionID.TransactionID))
                            {
                                authorizationResponse.Processor.ProcessorReferenceNumber = paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerTransactionID.TransactionID;
                            }
                        }
                    }
                }

                if (!String.IsNullOrWhiteSpace(authorizationResponse.EntryMode))
                {
                    authorizationResponse.EntryMode = authorizationResponse.EntryMode;
                }

                // Currency conversion data comes from the first conversion entry only and is
                // filled only when the customer approved it. Otherwise DynamicCurrencyConversion
                // stays a fresh, empty object.
                authorizationResponse.DynamicCurrencyConversion = new OPS.DynamicCurrencyConversion();

                if (paymentResponse.PaymentResult != null)
                {
                    if (paymentResponse.PaymentResult.CurrencyConversion != null && paymentResponse.PaymentResult.CurrencyConversion[0] != null)
                    {
                        var currencyConversion =  paymentResponse.PaymentResult.CurrencyConversion[0];
                        if(Convert.ToBoolean(currencyConversion.CustomerApprovedFlag)){
                            authorizationResponse.DynamicCurrencyConversion.DCCFlag = Convert.ToBoolean(currencyConversion.CustomerApprovedFlag);
                            authorizationResponse.DynamicCurrencyConversion.BinCurrency = currencyConversion.ConvertedAmount.Currency;
                            // The local currency is read from the additional data, while the
                            // converted currency comes from the conversion entry itself.
                            authorizationResponse.DynamicCurrencyConversion.LocalCurrency = addResponseData.dccOriginalCurrency;
                            authorizationResponse.DynamicCurrencyConversion.BinRate = Convert.ToDouble(currencyConversion.Rate, CultureInfo.InvariantCulture);
                            authorizationResponse.DynamicCurrencyConversion.DCCMarkup = Convert.ToDouble(currencyConversion.Markup, CultureInfo.InvariantCulture);
                            authorizationResponse.DynamicCurrencyConversion.LocalAmount = authorizationResponse.ApprovedAmount;
                            // BinAmount is derived rather than read: the approved local amount
                            // times the rate. For example, an ApprovedAmount of 100 and a Rate of
                            // 1.1 give about 110 in double arithmetic.
                            authorizationResponse.DynamicCurrencyConversion.BinAmount = authorizationResponse.DynamicCurrencyConversion.LocalAmount * authorizationResponse.DynamicCurrencyConversion.BinRate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the message only, dropping the original exception type and stack
                // trace.
                throw new Exception(ex.Message);
            }

            logger.Information("Successfully created authorization response");
        }

        /// <summary>
        /// Maps a refund's PaymentResponse much as CreateAuthorizationResponse maps a sale, with
        /// these differences. Only Success counts as approved, and TotalAmount keeps a zero
        /// authorized amount. The card holder name is copied, and a missing approval code becomes
        /// "CREDIT". There is no tip, approved amount, processor, currency conversion, payment
        /// type, CVV or AVS data.
        /// </summary>
        private void CreateRefundResponse(SaleToPOIResponse response, ref OPS.RefundResponse refundResponse)
        {
            logger.Information("Started creating refund response");
            try
            {
                var paymentResponse = (PaymentResponse)response.MessagePayload;

                // The decoded JSON is kept as RawResponse before parsing, as in the sale mapper.
                var decodedString = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(paymentResponse.Response.AdditionalResponse));
                refundResponse.RawResponse = decodedString;

                var additonalResponseObj = JObject.Parse(decodedString);

                AdditionalResponse addResponse = GetAdditionalResponseObject(additonalResponseObj);
                AdditionalData addResponseData = GetAdditionalDataObject(addResponse);

                if (paymentResponse.PaymentResult != null)
                {
                    if (paymentResponse.PaymentResult.PaymentAcquirerData != null)
                    {
                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.ApprovalCode))
                        {
                            refundResponse.ApprovalNumber = paymentResponse.PaymentResult.PaymentAcquirerData.ApprovalCode;
                        }

                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.MerchantID))
                        {
                            refundResponse.MerchantId = paymentResponse.PaymentResult.PaymentAcquirerData.MerchantID;
                        }

                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerPOIID))
                        {
                            refundResponse.TerminalId = paymentResponse.PaymentResult.PaymentAcquirerData.AcquirerPOIID;
                        }
                    }

                    if (paymentResponse.PaymentResult.AmountsResp != null)
                    {
                        // Unlike the sale mapper, a present authorized amount is copied even when
                        // it is zero; a missing one becomes 0.
                        if (paymentResponse.PaymentResult.AmountsResp.AuthorizedAmount.HasValue)
                        {
                            refundResponse.TotalAmount = Convert.ToDouble(paymentResponse.PaymentResult.AmountsResp.AuthorizedAmount, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            refundResponse.TotalAmount = 0;
                        }


                        if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.AmountsResp.Currency))
                        {
                            refundResponse.CurrencyCode = paymentResponse.PaymentResult.AmountsResp.Currency;
                        }
                    }

                    if (paymentResponse.PaymentResult.PaymentInstrumentData != null)
                    {
                        if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData != null)
                        {
                            if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData.EntryMode != null)
                            {
                                refundResponse.EntryMode = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.EntryMode[0].ToString();
                            }

                            if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand))
                            {
                                // Same three-character cut as for sales: "mastercard" becomes
                                // "mas".
                                if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand.Length > 3)
                                {
                                    refundResponse.CardLogo = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand.Substring(0, 3);
                                }
                                else
                                {
                                    refundResponse.CardLogo = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.PaymentBrand;
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrWhiteSpace(addResponseData.paymentMethod))
                                {
                                    refundResponse.CardLogo = addResponseData.paymentMethod;
                                }
                            }

                            if (paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData != null)
                            {
                                // Same positional split as for sales: "1228" gives month "12" and
                                // year "28".
                                if (!string.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate) &&
                                    paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate.Length >= 4)
                                {
                                    refundResponse.ExpirationMonth = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate.Substring(0, 2);
                                    refundResponse.ExpirationYear = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.SensitiveCardData.ExpiryDate.Substring(2, 2);
                                }
                            }

                            if (!String.IsNullOrWhiteSpace(paymentResponse.PaymentResult.PaymentInstrumentData.CardData.MaskedPAN))
                            {
                                refundResponse.AccountNumber = paymentResponse.PaymentResult.PaymentInstrumentData.CardData.MaskedPAN;
                            }
                        }
                    }                

                    if (paymentResponse.PaymentResult.AuthenticationMethod != null)
                    {
                        /* PIN counts as verified when it was checked either offline or online (either plain text or enciphered) */
                        AuthenticationMethodType authenticationResult = paymentResponse.PaymentResult.AuthenticationMethod[0];
                        if (authenticationResult == AuthenticationMethodType.OfflinePIN || authenticationResult == AuthenticationMethodType.OnlinePIN)
                        {
                            refundResponse.PinVerified = true;
                        }
                    }
                }

                if (paymentResponse.POIData != null)
                {
                    if (paymentResponse.POIData.POITransactionID != null)
                    {
                        refundResponse.TransactionDateTime = paymentResponse.POIData.POITransactionID.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                        if (!String.IsNullOrWhiteSpace(paymentResponse.POIData.POITransactionID.TransactionID))
                        {
                            refundResponse.TransactionId = paymentResponse.POIData.POITransactionID.TransactionID;
                        }
                    }
                }

                // Set before the approval check, from the same result enum name used for sales.
                refundResponse.StatusCode = paymentResponse.Response.Result.ToString();

                if (!String.IsNullOrWhiteSpace(addResponseData.cardHolderName))
                {
                    refundResponse.CardHolderName = addResponseData.cardHolderName;
                }

                // Partial is not treated as approved for refunds; only Success is.
                if (paymentResponse.Response.Result == ResultType.Success)
                {
                    refundResponse.IsApproved = true;

                    // When neither the auth code in the additional data nor the acquirer approval
                    // code is present, ApprovalNumber gets the literal "CREDIT", so an approved
                    // refund always carries a value. The auth code itself is never copied into
                    // ApprovalNumber here; it only prevents the placeholder and goes to Emv.Arc
                    // below.
                    if (String.IsNullOrWhiteSpace(addResponseData.authCode) && String.IsNullOrWhiteSpace(refundResponse.ApprovalNumber))
                    {
                        refundResponse.ApprovalNumber = "CREDIT";
                    }
                }
                else
                {
                    refundResponse.IsApproved = false;
                    refundResponse.HasErrors = true;
                    // Errors takes the refusal reason as it is, without the empty-string fallback
                    // the sale mapper uses.
                    refundResponse.Errors = addResponse.refusalReason;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.recurringDetailReference))
                {
                    refundResponse.PaymentAccountId = addResponseData.recurringDetailReference;
                }

                // A fresh Emv object replaces any earlier one, as in the sale mapper.
                refundResponse.Emv = new OPS.Emv();

                if (!String.IsNullOrWhiteSpace(addResponseData.aid))
                {
                    refundResponse.Emv.ApplicationIdentifier = addResponseData.aid;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.applicationLabel))
                {
                    refundResponse.Emv.ApplicationLabel = addResponseData.applicationLabel;
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.applicationPreferredName))
                {
                    refundResponse.Emv.ApplicationPreferredName = addResponseData.applicationPreferredName;
                }

                // Receipt text is built exactly as for sales, skipping receipts that yield no
                // text.
                if (paymentResponse.PaymentReceipt != null)
                {
                    var sb = new StringBuilder();
                    foreach (PaymentReceipt receipt in paymentResponse.PaymentReceipt)
                    {
                        string receiptData = GetReceiptData(receipt);
                        if (!string.IsNullOrWhiteSpace(receiptData))
                        {
                            logger.Information(receipt.DocumentQualifier.ToString() + " Data \n" + receiptData);
                            sb.Append(receiptData);
                            sb.AppendLine();
                        }
                    }
                    refundResponse.Emv.ReceiptText = sb.ToString();
                }

                if (!string.IsNullOrWhiteSpace(refundResponse.EntryMode))
                {
                    refundResponse.Emv.CardInputMethod = refundResponse.EntryMode;
                }

                if (paymentResponse.PaymentResult != null)
                {
                    if (paymentResponse.PaymentResult.AuthenticationMethod != null)
                    {
                        refundResponse.Emv.Cvm = paymentResponse.PaymentResult.AuthenticationMethod[0].ToString();
                    }
                }

                if (!String.IsNullOrWhiteSpace(addResponseData.authCode))
                {
                    refundResponse.Emv.Arc = addResponseData.authCode;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the message only; the caller reports it as a failure after
                // terminal processing.
                throw new Exception(ex.Message);
            }

            logger.Information("Successfully created refund response");
        }

        /// <summary>
        /// Maps a terminal ReversalResponse. Unlike the payment mappers it reads no PaymentResult;
        /// approval, card and funding data come from the additional data, and the merchant and
        /// terminal ids come from configuration instead of the reply.
        /// </summary>
        private void CreateReversalResponse(SaleToPOIResponse response, ref OPS.ReversalResponse reversalResponse)
        {

            logger.Information("Started creating reversal response");
            try
            {
                // Both callers pass a reversal reply here; any other payload type makes the cast
                // throw.
                var reversalMessagePayload = (ReversalResponse)response.MessagePayload;
                AdditionalResponse additionalResponseObj = null;
                AdditionalData additionalResponseData = null;

                // The reply is decoded and parsed before RawResponse is set, so unlike the payment
                // mappers, malformed JSON leaves RawResponse unset.
                var  additionalResponse = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(reversalMessagePayload.Response.AdditionalResponse));
                var addResponseObj = JObject.Parse(additionalResponse);

                additionalResponseObj = GetAdditionalResponseObject(addResponseObj);
                additionalResponseData = GetAdditionalDataObject(additionalResponseObj);

                reversalResponse.RawResponse = additionalResponse;

                // ApprovalNumber comes from the auth code in the additional data rather than from
                // acquirer data.
                if (!String.IsNullOrWhiteSpace(additionalResponseData.authCode))
                {
                    reversalResponse.ApprovalNumber = additionalResponseData.authCode;
                }

                // Amounts are tried in order: the ReversedAmount in the reply, then
                // posAuthAmountValue in minor units scaled by the configured exponent, then 0. For
                // example, "1250" with minorUnitExponent 2 gives 1250 / 100 = 12.5.
                if (reversalMessagePayload.ReversedAmount.HasValue)
                {
                    reversalResponse.TotalAmount = Convert.ToDouble(reversalMessagePayload.ReversedAmount, CultureInfo.InvariantCulture);
                }
                else if (!String.IsNullOrWhiteSpace(additionalResponseData.posAuthAmountValue))
                {
                    reversalResponse.TotalAmount = Convert.ToDouble(additionalResponseData.posAuthAmountValue, CultureInfo.InvariantCulture) / Math.Pow(10, _adyenConfig.minorUnitExponent);
                }
                else
                {
                    reversalResponse.TotalAmount = 0;
                }

                // Only Success approves, and a blank auth code then yields the "CREDIT"
                // placeholder.
                if (reversalMessagePayload.Response.Result == ResultType.Success)
                {
                    reversalResponse.IsApproved = true;

                    if (String.IsNullOrWhiteSpace(additionalResponseData.authCode))
                    {
                        reversalResponse.ApprovalNumber = "CREDIT";
                    }
                }
                else
                {
                    // A failed reversal sets IsApproved to false and copies the top-level message
                    // into Errors when there is one. HasErrors is left unchanged.
                    reversalResponse.IsApproved = false;
                    if (!string.IsNullOrWhiteSpace(additionalResponseObj.message))
                    {
                        reversalResponse.Errors = additionalResponseObj.message;
                    }
                }

                if (reversalMessagePayload.POIData != null)
                {
                    if (reversalMessagePayload.POIData.POITransactionID != null)
                    {
                        // Same invariant, millisecond-precision format as the payment mappers.
                        reversalResponse.TransactionDateTime = reversalMessagePayload.POIData.POITransactionID.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                        if (!String.IsNullOrWhiteSpace(reversalMessagePayload.POIData.POITransactionID.TransactionID))
                        {
                            reversalResponse.TransactionId = reversalMessagePayload.POIData.POITransactionID.TransactionID;
                        }
                    }
                }

                reversalResponse.StatusCode = reversalMessagePayload.Response.Result.ToString();

                // The merchant and terminal ids are always the configured values, whatever the
                // terminal reported.
                reversalResponse.MerchantId = _adyenConfig.merchant;

                reversalResponse.TerminalId = _adyenConfig.terminalId;

                // Unlike the payment mappers, the paymentMethod is used directly as CardLogo and
                // is not shortened.
                if (!String.IsNullOrWhiteSpace(additionalResponseData.paymentMethod))
                {
                    reversalResponse.CardLogo = additionalResponseData.paymentMethod;
                }

                if (!String.IsNullOrWhiteSpace(additionalResponseData.fundingSource))
                {
                    reversalResponse.PaymentType = additionalResponseData.fundingSource;
                }

                // The masked account number is built only when both parts exist; for example,
                // cardBin "123456" and cardSummary "0001" give "123456 **** 0001".
                if (!string.IsNullOrWhiteSpace(additionalResponseData.cardBin) && !string.IsNullOrWhiteSpace(additionalResponseData.cardSummary))
                {
                    reversalResponse.AccountNumber = string.Format("{0} **** {1}", additionalResponseData.cardBin, additionalResponseData.cardSummary);
                }
            }
            catch(Exception ex)
            {
                // Rethrows with the message only, as the other mappers do.
                throw new Exception(ex.Message);
            }

            logger.Information("Successfully created reversal response");
        }

        /// <summary>
        /// Turns a receipt's OutputText lines into fixed-width text. Each line is URL-decoded and
        /// split into &amp;-separated key=value pairs, and each value is padded to 30 characters,
        /// followed by a line break. Errors are logged and swallowed, so the text built up to the
        /// failure is returned.
        /// </summary>
        private string GetReceiptData(PaymentReceipt receipt)
        {
            var sb = new StringBuilder();
            try
            {
                
                // A receipt without output content yields an empty string, which the callers skip.
                if(receipt.OutputContent != null && receipt.OutputContent.OutputText != null)
                {
                    logger.Information("Generating receipt data...");
                    foreach (var outputText in receipt.OutputContent.OutputText)
                    {
                        // The last &-segment is skipped, which drops an empty tail after a
                        // trailing &. For example, "name=Total&value=12.50&" yields "Total" and
                        // "12.50", each padded to 30 characters. Without a trailing &, the last
                        // pair is dropped.
                        var outputTextAry = Uri.UnescapeDataString(outputText.Text).Split('&');

                        for (int i = 0; i < outputTextAry.Length - 1; i++)
                        {
                            // Takes the text after the first = and up to any later =. A segment
                            // without = throws, which ends the whole receipt at that point.
                            sb.Append(outputTextAry[i].Split('=')[1].PadRight(30));
                        }
                        sb.AppendLine();
                    }
                }
                
            }
            catch (Exception ex)
            {
                logger.Error("Error while generating receipt data. + ", ex.Message);
            }
            // Logged even after an error, since the catch does not return.
            logger.Information("Generating receipt data completed");
            return sb.ToString();
        }

        /// <summary>
        /// Copies named entries from the additionalData JSON into an AdditionalData object, passing
        /// each key to GetJsonString exactly as written, dotted names included. The offline entry
        /// alone is read through GetJsonBool. When additionalData is absent, an empty
        /// AdditionalData is returned, so callers can read fields without null checks.
        /// </summary>
        private AdditionalData GetAdditionalDataObject(AdditionalResponse additionalResponse)
        {
            // With no additionalData, every field keeps the AdditionalData type's defaults.
            if (additionalResponse.additionalData == null) return new AdditionalData();
            AdditionalData addData = new AdditionalData()
            {
                aid = additionalResponse.additionalData.GetJsonString("AID"),
                acquirerCode = additionalResponse.additionalData.GetJsonString("acquirerCode"),
                acquirerResponseCode = additionalResponse.additionalData.GetJsonString("acquirerResponseCode"),
                alias = additionalResponse.additionalData.GetJsonString("alias"),
                aliasType = additionalResponse.additionalData.GetJsonString("aliasType"),
                applicationLabel = additionalResponse.additionalData.GetJsonString("applicationLabel"),
                applicationPreferredName = additionalResponse.additionalData.GetJsonString("applicationPreferredName"),
                authCode = additionalResponse.additionalData.GetJsonString("authCode"),
                avsResult = additionalResponse.additionalData.GetJsonString("avsResult"),
                backendGiftcardIndicator = additionalResponse.additionalData.GetJsonString("backendGiftcardIndicator"),
                cardBin = additionalResponse.additionalData.GetJsonString("cardBin"),
                cardHolderName = additionalResponse.additionalData.GetJsonString("cardHolderName"),
                cardHolderVerificationMethodResults = additionalResponse.additionalData.GetJsonString("cardHolderVerificationMethodResults"),
                cardIssueNumber = additionalResponse.additionalData.GetJsonString("cardIssueNumber"),
                cardIssuerCountryId = additionalResponse.additionalData.GetJsonString("cardIssuerCountryId"),
                cardScheme = additionalResponse.additionalData.GetJsonString("cardScheme"),
                cardSummary = additionalResponse.additionalData.GetJsonString("cardSummary"),
                cardType = additionalResponse.additionalData.GetJsonString("cardType"),
                cvcResult = additionalResponse.additionalData.GetJsonString("cvcResult"),
                dccMarkup = additionalResponse.additionalData.GetJsonString("dcc.markup"),
                dccOriginalCurrency = additionalResponse.additionalData.GetJsonString("dcc.org.amount.currency"),
                dccOriginalAmount = additionalResponse.additionalData.GetJsonString("dcc.org.amount.value"),
                dccExchangeRate = additionalResponse.additionalData.GetJsonString("dcc.exchangerate"),
                dccConvertedCurrency = additionalResponse.additionalData.GetJsonString("dcc.converted.amount.currency"),
                dccConvertedAmount = additionalResponse.additionalData.GetJsonString("dcc.converted.amount.value"),
                fundingSource = additionalResponse.additionalData.GetJsonString("fundingSource"),
                expiryMonth = additionalResponse.additionalData.GetJsonString("expiryMonth"),
                expiryYear = additionalResponse.additionalData.GetJsonString("expiryYear"),
                giftcardIndicator = additionalResponse.additionalData.GetJsonString("giftcardIndicator"),
                merchantReference = additionalResponse.additionalData.GetJsonString("merchantReference"),
                offline = additionalResponse.additionalData.GetJsonBool("offline"),
                offlineAuthCode = additionalResponse.additionalData.GetJsonString("offlineAuthCode"),
                paymentMethod = additionalResponse.additionalData.GetJsonString("paymentMethod"),
                posAmountCashbackValue = additionalResponse.additionalData.GetJsonString("posAmountCashbackValue"),
                posAmountGratuityValue = additionalResponse.additionalData.GetJsonString("posAmountGratuityValue"),
                posEntryMode = additionalResponse.additionalData.GetJsonString("posEntryMode"),
                posOriginalAmountValue = additionalResponse.additionalData.GetJsonString("posOriginalAmountValue"),
                posAuthAmountCurrency = additionalResponse.additionalData.GetJsonString("posAuthAmountCurrency"),
                posAuthAmountValue = additionalResponse.additionalData.GetJsonString("posAuthAmountValue"),
                originalAmountCurrency = additionalResponse.additionalData.GetJsonString("posadditionalamounts.originalAmountCurrency"),
                originalAmountValue = additionalResponse.additionalData.GetJsonString("posadditionalamounts.originalAmountValue"),
                recurringDetailReference = additionalResponse.additionalData.GetJsonString("recurring.recurringDetailReference"),
                shopperReference = additionalResponse.additionalData.GetJsonString("recurring.shopperReference"),
                pspReference = additionalResponse.additionalData.GetJsonString("pspReference"),
                tc = additionalResponse.additionalData.GetJsonString("tc"),
                tid = additionalResponse.additionalData.GetJsonString("tid"),
                transactionReferenceNumber = additionalResponse.additionalData.GetJsonString("transactionReferenceNumber"),
                transactionType = additionalResponse.additionalData.GetJsonString("transactionType"),
                txdate = additionalResponse.additionalData.GetJsonString("txdate"),
                txtime = additionalResponse.additionalData.GetJsonString("txtime")
            };
            return addData;
        }

        /// <summary>
        /// Pulls the top-level parts of the decoded reply: the nested additionalData object and the
        /// store, message and refusalReason strings. refusalReason feeds the sale and refund
        /// errors, and message feeds the reversal errors.
        /// </summary>
        private AdditionalResponse GetAdditionalResponseObject(JObject addResponse)
        {
            // A null input yields an empty object, so the result is never null.
            if (addResponse == null) return new AdditionalResponse();
            var addData = new AdditionalResponse()
            {
                additionalData = addResponse.GetJsonObject("additionalData"),
                store = addResponse.GetJsonString("store"),
                message = addResponse.GetJsonString("message"),
                refusalReason = addResponse.GetJsonString("refusalReason"),
            };
            return addData;
        }
    }
}
