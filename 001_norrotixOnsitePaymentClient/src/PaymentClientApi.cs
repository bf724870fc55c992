/*
 * Sends payment operations from the sales side to a remote payment service over gRPC: sales,
 * refunds, transaction inquiries, voids, reversals, token creation and deletion, and aborts. It
 * also has a registration hook that forwards version strings to a subscriber. Each request method
 * follows one pattern: log a connection summary, show the pending operation on
 * Program.displayWindow, open a fresh channel and GlobalPaymentSolutionClient, make one blocking
 * call, then shut the channel down in a finally block. A caught RpcException becomes a fixed
 * connection message, and a missing reply is replaced by an empty response carrying that text in
 * RawResponse.
 */
using Grpc.Core.Interceptors;
using Grpc.Core;
using Grpc.Net.Client;
using static OPS.GlobalPaymentSolution;

using System.Net.NetworkInformation;
using Microsoft.Extensions.Configuration;
using OPS;
using Newtonsoft.Json;
using Google.Protobuf.Collections;

using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using System.Web;

namespace norrotix.OnsitePaymentClient
{
    /// <summary>
    /// This is the client that sales will use to request payment transactions
    /// </summary>
    public partial class PaymentClientApi
    {
        /// <summary>
        /// Compared against the reply's StatusCode to choose the cancellation message. Sale and
        /// refund also accept the literal text "Cancel success"; reversal accepts only this code.
        /// </summary>
        const string CancelledStatusCode = "3033";
        /// <summary>
        /// Put into errorString whenever a gRPC call throws RpcException, whatever RPC status the
        /// exception carries. Because of this, a rejected call and an unreachable server look the
        /// same to the caller; the exception's own message goes only to the log.
        /// </summary>
        const string ConnectionError = "ERROR:  Unable to connect to OnsitePaymentService. Please make sure OnsitePaymentService is up and running.";

        /// <summary>
        /// Signature of the callback that RegisterSales raises with the two version strings it
        /// received.
        /// </summary>
        public delegate void OnRegisterHandler(string sSalesVersion, string sInternalVersion);
        /// <summary>
        /// This is a public delegate field, not an event. Assigning to it replaces any earlier
        /// handler, and outside code can also invoke it directly. It stays null until assigned.
        /// </summary>
        public OnRegisterHandler OnRegister;

        /// <summary>
        /// Only logs. No channel or client is created here, because each request method opens and
        /// closes its own.
        /// </summary>
        public PaymentClientApi()
        {
            Program.logger.Information("Creating PaymentClientAPI");
        }


        /// <summary>
        /// Logs both versions and passes them to OnRegister when a handler is assigned. With no
        /// handler the call only logs. It always returns an empty string.
        /// </summary>
        private string RegisterSales(string sSalesVersion, string sInternalVersion)
        {
            Program.logger.Information($"RegisterSales: Version: {sSalesVersion} Internal Version: {sInternalVersion}");

            if (OnRegister != null)
            {
                OnRegister(sSalesVersion, sInternalVersion);
            }            

            return "";
        }

        

        /// <summary>
        /// Builds a SaleRequest from the flat parameter list, optional subsequent-payment details
        /// in gpsRequest, and the first items_len entries of items. It sends the request with
        /// MakeSaleRequest and returns the reply. errorString changes only when RpcException is
        /// caught. Other exceptions raised inside the try block propagate after the channel is shut
        /// down. The optional billing fields default to a single space rather than an empty string,
        /// and floorLimit defaults to -1.
        /// </summary>
        private AuthorizationResponse SaleRequest(string serverAddress, string serverPort, int pinPadId, double transactionAmount, string cardHolderPresentCode, string operatorName,
                                                double convenienceFeeAmount, bool displayTransactionAmount, bool invokeManualEntry, string referenceNumber, double requestedCashbackAmount, double salesTaxAmount, string salesNumber, string shiftId, string ticketNumber,
                                                double tipAmount, bool allowDebit, bool allowPartialApprovals, bool checkForDuplicateTransactions, bool confirmOriginalAmount, bool isGiftSupported, bool isManualEntryAllowed,
                                                string marketCode, string promptForSignature, double thresholdAmount, string action, string requestIdToForward, string paymentAccountId, string networkTransactionID,
                                                int paymentType, int submissionType, int cVVPresenceCode, int cardPresentCode, int cardInputCode, int terminalCapabilityCode, int terminalEnvironmentCode, int motoECICode, int terminalType, ref string errorString, string customerId, bool enableTokenCreation,
                                                JObject gpsRequest, JArray items, int items_len, double floorLimit = -1, bool initializeOffline = false, bool useAVS = false, string firstName = " ", string lastName = " ", string billStreet1 = " ", string billStreet2 = " ", string billCity = " ", string billState = " ", string billZipCode = " ")
        {
            // InvariantCulture keeps the amount formatted with a period whatever the machine
            // locale, so 12.5 is logged as "12.5" and never "12,5". This string feeds only the log
            // and the display window; it is not sent to the service.
            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; pinPadId:{2}; transactionAmount:{3}; referenceNumber:{4}",
                                                     serverAddress, serverPort, pinPadId, transactionAmount, referenceNumber);

            Program.logger.Information("ClientAPI::SaleRequest: " + connection);
            AuthorizationResponse ret = null;

            // Puts the prompt on the display window before the blocking call below, so it is
            // visible while the call is in progress.
            Program.displayWindow.UpdateDisplayWindow("SaleRequest", "SaleRequest", transactionAmount, referenceNumber, "Use PIN Pad to continue", connection, action);
 
            // A new channel for this call only. The finally block below shuts it down, so no
            // connection is reused between requests.
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);

            // Always created, then replaced with null when gpsRequest is null, so in that case the
            // request carries no subsequent-payment message.
            var r = new GlobalPaymentSubsequentPaymentRequest();

            if (gpsRequest != null)
            {
                // Key spellings are mixed: camelCase for most, but snake_case for payment_index
                // and recurring_type. The JSON supplied by the caller must use exactly these
                // names.
                r.AuthTotal = gpsRequest.GetJsonDouble("authTotal");
                r.CustomerId = gpsRequest.GetJsonString("customerId");
                r.FeeTotal = gpsRequest.GetJsonDouble("feeTotal");
                r.PaymentIndex = gpsRequest.GetJsonInt("payment_index");
                r.PaymentReference = gpsRequest.GetJsonString("paymentReference");
                r.RecurringType = gpsRequest.GetJsonString("recurring_type");
                r.TotalInstallmentCount = gpsRequest.GetJsonInt("totalInstallmentCount");
                r.OfflineAuthId = gpsRequest.GetJsonString("offlineAuthId");
                // The cartItems array is optional; when GetJsonArray yields null, no cart items
                // are added.
                var ci = gpsRequest.GetJsonArray("cartItems");
                if (ci != null)
                {
                    for (var i = 0; i < ci.Count; i++)
                    {
                        var o = new CartItem();
                        var json = ci[i];
                        // Entries that are not JSON objects are skipped without error. For
                        // example, [{...}, 5, {...}] yields two cart items.
                        if (json.Type == JTokenType.Object)
                        {
                            var j = (JObject)json;
                            o.ProductCode = j.GetJsonString("productCode");
                            o.ProductDescription = j.GetJsonString("productDescription");
                            o.ProductSKU = j.GetJsonString("productSKU");
                            o.ProductName = j.GetJsonString("productName");
                            o.Quantity = j.GetJsonInt("quantity");
                            o.TaxAmount = j.GetJsonDouble("taxAmount");
                            o.TaxIncluded = j.GetJsonBool("taxIncluded");
                            o.UnitPrice = j.GetJsonDouble("unitPrice");
                            r.CartItems.Add(o);
                        }
                    }
                }
             }
             else
                r = null;

            try
            {
                SaleRequest pl = new()
                {
                    PinPadId = pinPadId,
                    TransactionAmount = transactionAmount,
                    CardHolderPresentCode = cardHolderPresentCode ,
                    OperatorName = operatorName,
                    ConvenienceFeeAmount = convenienceFeeAmount,
                    DisplayTransactionAmount = displayTransactionAmount,
                    InvokeManualEntry = invokeManualEntry,
                    ReferenceNumber = referenceNumber,
                    RequestedCashbackAmount = requestedCashbackAmount,
                    SalesTaxAmount = salesTaxAmount,
                    SalesNumber = salesNumber,
                    ShiftId = shiftId,
                    TicketNumber = ticketNumber,
                    TipAmount = tipAmount,
                    AllowDebit = allowDebit,
                    AllowPartialApprovals = allowPartialApprovals,
                    CheckForDuplicateTransactions= checkForDuplicateTransactions,
                    ConfirmOriginalAmount = confirmOriginalAmount,
                    IsGiftSupported = isGiftSupported,
                    IsManualEntryAllowed = isManualEntryAllowed,
                    MarketCode = marketCode,
                    PromptForSignature = promptForSignature,
                    ThresholdAmount = thresholdAmount,
                    Action = action,
                    RequestIdToForward = requestIdToForward,
                    PaymentAccountId = paymentAccountId,
                    NetworkTransactionID = networkTransactionID,
                    PaymentType = paymentType,
                    SubmissionType = submissionType,
                    CVVPresenceCode = cVVPresenceCode,
                    CardPresentCode = cardPresentCode,
                    CardInputCode = cardInputCode,
                    TerminalCapabilityCode = terminalCapabilityCode,
                    TerminalEnvironmentCode = terminalEnvironmentCode,
                    MotoECICode = motoECICode,
                    TerminalType = terminalType,
                    CustomerId = customerId,
                    GpsSubsequentPaymentRequest = r,
                    FloorLimit = floorLimit,
                    InitializeOffline = initializeOffline,
                    UseAVS = useAVS,
                    BillingCity = billCity,
                    BillingFirstName = firstName,
                    BillingLastName = lastName,
                    BillingState = billState,
                    BillingStreetOne = billStreet1,
                    BillingStreetTwo = billStreet2,
                    ZipCode = billZipCode,
                    EnableTokenCreation = enableTokenCreation
                };
                // Logs only the item count, not the item contents.
                Program.logger.Information($"Sale Request: {items_len}");
                // The loop is bounded by items_len, not items.Count. The caller must keep
                // items_len no larger than the array length, and every entry in that range must be
                // a JSON object; otherwise the index or the cast throws. For example, 3 entries
                // with items_len 2 sends only the first two. With items_len 0 the array is never
                // touched, so items may then be null.
                for (int i = 0; i < items_len; i++)
                {
                    var item = (JObject)items[i];
                    // SaleItem reads taxIncludedFlag as a string and carries id and totalAmount,
                    // whereas CartItem above reads taxIncluded as a bool. The two lists travel in
                    // separate parts of the request.
                    var sale = new SaleItem()
                    {
                        Id = item.GetJsonInt("id"),
                        ProductCode = item.GetJsonString("productCode"),
                        ProductName = item.GetJsonString("productName"),
                        ProductDescription = item.GetJsonString("productDescription"),
                        UnitPrice = item.GetJsonDouble("unitPrice"),
                        Quantity = item.GetJsonInt("quantity"),
                        TaxIncludedFlag = item.GetJsonString("taxIncludedFlag"),
                        TaxAmount = item.GetJsonDouble("taxAmount"),
                        TotalAmount = item.GetJsonDouble("totalAmount")
                    };

                    pl.ArrayOfItem.Add(sale);
                }

                // Synchronous call that blocks the calling thread until the service replies or the
                // call fails.
                ret = client.MakeSaleRequest(pl);

            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, transactionAmount, referenceNumber, "Error", "", "Sale");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Wait() blocks until the channel has finished shutting down. This runs after
                // success, after a caught RpcException, and when another exception propagates.
                channel.ShutdownAsync().Wait();
            }

            if (ret != null)
            {
                // Either the code held in CancelledStatusCode or the text "Cancel success" counts
                // as a cancellation. Either one shows the collect-payment message instead of the
                // plain return value.
                if (ret.StatusCode == CancelledStatusCode || ret.StatusCode == "Cancel success")
                {
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nPlease collect payment to complete sale.\n" + ret.RawResponse, 0, "", "Successfully cancelled payment");
                }
                else
                {
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + ret.RawResponse, 0, "");
                }
            }
            else
            {
                // After a caught RpcException, ret is still null, so the caller gets an empty
                // AuthorizationResponse. Its RawResponse is the fixed prefix followed by
                // errorString, which by then holds ConnectionError.
                ret = new AuthorizationResponse();
                ret.RawResponse = "SaleRequest did not return any information. \n" + errorString;
            }

            return ret;
        }

        /// <summary>
        /// Same flow as SaleRequest, for a refund. Optional gpsRequest fields go into a
        /// GlobalPaymentRefundPaymentRequest, and the rest go into RefundRequest. paymentReference
        /// and offlineAuthId are sent at top level from the parameters, while the nested message
        /// reads its own values of the same names from gpsRequest, so the two can differ. A failed
        /// call yields a RefundResponse whose RawResponse is errorString alone, without
        /// SaleRequest's prefix.
        /// </summary>
        private RefundResponse RefundRequest(string serverAddress, string serverPort, int pinPadId, double transactionAmount, string cardHolderPresentCode, string operatorName,
                                                    double convenienceFeeAmount, bool displayTransactionAmount, bool invokeManualEntry, string referenceNumber, double salesTaxAmount, string shiftId, string ticketNumber,
                                                    bool allowPartialApprovals, bool checkForDuplicateTransactions, bool isGiftSupported,
                                                    bool isManualEntryAllowed, string marketCode, string promptForSignature, string action, string requestIdToForward, string paymentAccountId,
                                                    ref string errorString, JObject gpsRequest, string paymentReference, string offlineAuthId)
        {
            // Same invariant formatting as the sale log line; used for logging and display only.
            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; pinPadId:{2}; transactionAmount:{3}; referenceNumber:{4}",
                                                      serverAddress, serverPort, pinPadId, transactionAmount, referenceNumber);
            RefundResponse ret = null;

            Program.logger.Information("RefundRequest: " + connection);
             
            Program.displayWindow.UpdateDisplayWindow("RefundRequest", "RefundRequest", transactionAmount, referenceNumber, "Use PIN Pad to continue", connection, action);
            
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);

            var r = new GlobalPaymentRefundPaymentRequest();

            // The nested refund details come only from gpsRequest, with taxReferenceId read as an
            // integer. With gpsRequest null, the nested message is left out.
            if (gpsRequest != null)
            {
                r.Amount = gpsRequest.GetJsonDouble("amount");
                r.TaxReferenceId = gpsRequest.GetJsonInt("taxReferenceId");
                r.PaymentReference = gpsRequest.GetJsonString("paymentReference");
                r.OfflineAuthId = gpsRequest.GetJsonString("offlineAuthId");
            }
            else
                r = null;

            try
            {
                // Built inline; unlike the sale, no item list is attached. Only RpcException is
                // caught, so any other exception propagates after the channel is shut down.
                ret = client.MakeRefundRequest(new RefundRequest()
                {
                    PinPadId = pinPadId,
                    TransactionAmount = transactionAmount,
                    CardHolderPresentCode = cardHolderPresentCode,
                    OperatorName = operatorName,
                    ConvenienceFeeAmount = convenienceFeeAmount,
                    DisplayTransactionAmount = displayTransactionAmount,
                    InvokeManualEntry = invokeManualEntry,
                    ReferenceNumber = referenceNumber,
                    SalesTaxAmount = salesTaxAmount,
                    ShiftId = shiftId,
                    TicketNumber = ticketNumber,
                    AllowPartialApprovals = allowPartialApprovals,
                    CheckForDuplicateTransactions = checkForDuplicateTransactions,
                    IsGiftSupported = isGiftSupported,
                    IsManualEntryAllowed = isManualEntryAllowed,
                    MarketCode = marketCode,
                    PromptForSignature = promptForSignature,
                    Action = action,
                    RequestIdToForward = requestIdToForward,
                    PaymentAccountId = paymentAccountId,
                    GpRefundPaymentRequest = r,
                    PaymentReference = paymentReference,
                    OfflineAuthId = offlineAuthId
                });
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, transactionAmount, referenceNumber, "Error", "", "Refund");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
            if (ret != null)
            {
                //handle cancel message
                if (ret.StatusCode == CancelledStatusCode || ret.StatusCode == "Cancel success")
                {
					// The refund cancellation text asks for the refund to be collected and appends
					// the raw reply.
					Program.displayWindow.UpdateDisplayWindow("idle", "\n\nPlease collect refund to complete transaction.\nReturn Value: " + ret.RawResponse, 0, "", "Successfully cancelled transaction");
                }
                else
                {
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + ret.RawResponse, 0, "");
                }
            }
            else
            {
                // No prefix here: RawResponse is just errorString, which is ConnectionError after
                // a caught RpcException.
                ret = new RefundResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }

        /// <summary>
        /// Sends a TransactionInquiry built from queryParameters plus the reference, ticket and
        /// operator, and returns the AuthorizationResponse. Unlike the sale and refund paths, it
        /// also catches every other exception and stores that exception's message in errorString.
        /// Any failure inside the try block therefore yields a fallback response instead of an
        /// exception. The reply is not checked for cancellation.
        /// </summary>
        private AuthorizationResponse TransactionInquiry(string serverAddress, string serverPort, string queryParameters, ref string errorString, string referenceNumber, string ticketNumber, string operatorName)
        {
            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; queryParameters:{2}; referenceNumber:{3}; ticketNumber:{4}; operatorName{5}",
                                      serverAddress, serverPort, queryParameters, referenceNumber, ticketNumber, operatorName);
            Program.logger.Information("TransactionInquiry: " + connection);
            // An inquiry carries no amount or reference, so the display gets 0 and an empty
            // string.
            Program.displayWindow.UpdateDisplayWindow("TransactionInquiry", "TransactionInquiry", 0, "", "Please Wait...", connection);

            AuthorizationResponse ret = null;
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            try
            {
                ret = client.MakeTransactionInquiry(new TransactionRequest()
                {
                    QueryParameters = queryParameters,
                    ReferenceNumber = referenceNumber,
                    TicketNumber = ticketNumber,
                    OperatorName = operatorName
                });
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "TransactionInquiry");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            catch (Exception ex)
            {
                // General exceptions report their own message rather than ConnectionError, so the
                // caller sees the actual failure text in RawResponse.
                errorString = ex.Message;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "TransactionInquiry");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (ret != null)
            {
                // Errors is shown only when HasErrors is true and RawResponse is null, empty or
                // whitespace. For example, HasErrors true with RawResponse "" shows Errors, while
                // HasErrors true with RawResponse "abc" shows "abc".
                var response = (ret.HasErrors && String.IsNullOrWhiteSpace(ret.RawResponse)) ? ret.Errors : ret.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + response, 0, "");
            }
            else
            {
                // Reached only after one of the two catch blocks, so RawResponse holds whichever
                // message that handler stored.
                ret = new AuthorizationResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }

        /// <summary>
        /// Voids transactionId on the lane given by pinPadId. Only RpcException is caught. The
        /// reply is shown using the same Errors-or-RawResponse choice as TransactionInquiry, and no
        /// cancellation check is made.
        /// </summary>
        private VoidResponse VoidRequest(string serverAddress, string serverPort, string transactionId, int pinPadId, string cardHolderPresentCode, string operatorName, string referenceNumber, string shiftId, string ticketNumber, string marketCode, ref string errorString, 
            string paymentReference, string authId, string type)
        {
            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; pinPadId:{2};referenceNumber:{3}; transactionID:{4}", serverAddress, serverPort, pinPadId, referenceNumber, transactionId);
            Program.logger.Information("VoidRequest: " + connection);
            Program.displayWindow.UpdateDisplayWindow("VoidRequest", "VoidRequest", 0, referenceNumber, "Please Wait...", connection );
            
            VoidResponse ret = null;
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            try
            {
                // pinPadId is sent as LaneId here, as in the reversal, token and abort requests,
                // whereas sale and refund fill PinPadId.
                ret = client.MakeVoidRequest(new VoidRequest()
                {
                    LaneId = pinPadId,
                    CardHolderPresentCode = cardHolderPresentCode,
                    OperatorName = operatorName,
                    ReferenceNumber = referenceNumber,
                    ShiftId = shiftId,
                    TicketNumber = ticketNumber,
                    TransactionId = transactionId,
                    MarketCode = marketCode,
                    PaymentReference = paymentReference,
                    AuthId = authId,
                    Type = type
                });
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, referenceNumber, "Error", "", "Void");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
            if (ret != null)
            {
                // Same choice as in TransactionInquiry: Errors only when HasErrors is set and
                // RawResponse is blank.
                var response = (ret.HasErrors && String.IsNullOrWhiteSpace(ret.RawResponse)) ? ret.Errors : ret.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + response, 0,"");
            }
            else
            {
                // The fallback VoidResponse carries errorString, which is ConnectionError after a
                // caught RpcException.
                ret = new VoidResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }
        /// <summary>
        /// Reverses transactionId for the given amount and convenience fee. paymentType is a string
        /// here, unlike the integer paymentType in SaleRequest. Failures are handled as in
        /// VoidRequest. The reply's StatusCode is checked only against CancelledStatusCode, not the
        /// "Cancel success" text that sale and refund also accept.
        /// </summary>
        private ReversalResponse ReversalRequest(string serverAddress, string serverPort, string transactionId, string paymentType, int pinPadId, string cardHolderPresentCode, string operatorName, string referenceNumber, double transactionAmount, double convenienceFeeAmount,
            string shiftId, string ticketNumber, string marketCode, string type, ref string errorString, string paymentReference, string timeStamp)
        {
            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; pinPadId:{2}; referenceNumber:{3}; transactionId:{4}; paymentType:{5}", serverAddress, serverPort, pinPadId, referenceNumber, transactionId, paymentType);
            Program.logger.Information("ReversalRequest: " + connection);
            // The initial display shows amount 0, although the failure display below passes
            // transactionAmount.
            Program.displayWindow.UpdateDisplayWindow("ReversalRequest", "ReversalRequest", 0, referenceNumber, "Please Wait...", connection);
            
            ReversalResponse ret = null;
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            try
            {
                // type, paymentReference and timeStamp are passed through as given strings;
                // nothing here checks their format.
                ret = client.MakeReversalRequest(new ReversalRequest()
                {
                    ConvenienceFeeAmount = convenienceFeeAmount,
                    PaymentType = paymentType,
                    TransactionAmount = transactionAmount,
                    Type = type,
                    LaneId = pinPadId,
                    CardHolderPresentCode = cardHolderPresentCode,
                    OperatorName = operatorName,
                    ReferenceNumber = referenceNumber,
                    ShiftId = shiftId,
                    TicketNumber = ticketNumber,
                    TransactionId = transactionId,
                    MarketCode = marketCode,
                    PaymentReference = paymentReference,
                    TimeStamp = timeStamp
                }); ;
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, transactionAmount, referenceNumber, "Error", "", "Reversal");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Shut down on every path, as in the other request methods, before the reply is
                // inspected.
                channel.ShutdownAsync().Wait();
            }
            if (ret != null)
            {
                //handle cancel message
                if (ret.StatusCode == CancelledStatusCode)
                {
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nPlease collect reversal to complete transaction.\nReturn Value: " + ret.RawResponse, 0, "", "Successfully cancelled transaction");
                }
                else
                {
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + ret.RawResponse, 0, "");
                }
            }
            else
            {
                // Empty ReversalResponse carrying errorString, so callers get an object rather
                // than null after a connection failure.
                ret = new ReversalResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }
        /// <summary>
        /// Asks the service to create a payment token on the given lane. referenceNumber is sent as
        /// PaymentAccountReferenceNumber. operatorName and customerId default to empty strings when
        /// omitted. Only RpcException is caught.
        /// </summary>
        private TokenResponse TokenRequest(string serverAddress, string serverPort, int pinPadId, bool invokeManualEntry, string referenceNumber, ref string errorString, string operatorName = "", string customerId = "")
        {
            TokenResponse ret = null;

            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; pinPadId:{2}; referenceNumber{3} ", serverAddress, serverPort, pinPadId,
                                                     referenceNumber);
            Program.logger.Information("TokenRequest: " + connection);
            // The prompt tells the operator to use the PIN pad, since the request may take card
            // input there, including manual entry when invokeManualEntry is true.
            Program.displayWindow.UpdateDisplayWindow("TokenRequest", "TokenRequest", 0, referenceNumber, "Use PIN Pad to continue", connection);

            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            try
            {
                ret = client.MakeTokenRequest(new TokenRequest()
                {
                    LaneId = pinPadId,
                    InvokeManualEntry = invokeManualEntry,
                    PaymentAccountReferenceNumber = referenceNumber,
                    OperatorName = operatorName,
                    CustomerId = customerId
                });
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Token Request");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
            if (ret != null)
            {
                // Same Errors-or-RawResponse choice as the other token, void and inquiry replies.
                var response = (ret.HasErrors && String.IsNullOrWhiteSpace(ret.RawResponse)) ? ret.Errors : ret.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + response, 0, "");
            }
            else
            {
                // Fallback TokenResponse whose RawResponse is errorString.
                ret = new TokenResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }
        /// <summary>
        /// Deletes the token identified by paymentAccountId and referenceNumber on the given lane.
        /// Like TransactionInquiry, it catches every exception, so failures come back as a
        /// TokenResponse with RawResponse set to errorString instead of being thrown.
        /// </summary>
        private TokenResponse TokenDeleteRequest(string serverAddress, string serverPort, int pinPadId, string referenceNumber, string paymentAccountId, ref string errorString)
        {
            TokenResponse ret = null;

            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; referenceNumber:{2}; paymentAccountId{3}; pinPadId{4}; ", serverAddress, serverPort, referenceNumber, paymentAccountId, pinPadId);

            Program.logger.Information("TokenDeleteRequest: " + connection);
            
            Program.displayWindow.UpdateDisplayWindow("TokenDeleteRequest", "TokenDeleteRequest", 0, referenceNumber, "Please Wait...", connection);

            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            try
            {
                // InvokeManualEntry is fixed to false; this method has no parameter for it.
                ret = client.MakeTokenDeleteRequest(new TokenDeleteRequest()
                {
                    InvokeManualEntry = false,
                    PaymentAccountReferenceNumber = referenceNumber,
                    PaymentAccountId = paymentAccountId,
                    LaneId = pinPadId
                });
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Token Delete");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            catch (Exception ex)
            {
                // Non-gRPC failures report their own message rather than the fixed connection
                // text.
                errorString = ex.Message;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Token Delete");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (ret != null)
            {
                var response = (ret.HasErrors && String.IsNullOrWhiteSpace(ret.RawResponse)) ? ret.Errors : ret.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + response, 0, "");
            }
            else
            {
                // Reached only after one of the catch blocks stored a message in errorString.
                ret = new TokenResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }

        /// <summary>
        /// Asks the service to abort the operation on the lane given by pinPadId. errorString is
        /// passed by value here, so a ConnectionError assigned below reaches the caller only
        /// through the RawResponse of the returned AbortResponse.
        /// </summary>
        private AbortResponse AbortRequest(string serverAddress, string serverPort, int pinPadId, string errorString)
        {
            AbortResponse ret = null;
            var connection = String.Format(CultureInfo.InvariantCulture, "ServerAddress:{0}; serverPort:{1}; pinPadId{2}; ", serverAddress, serverPort, pinPadId);

            Program.logger.Information("AbortRequest: " + connection);
            
            // Aborts pass "0" as the reference text, both here and in the failure display.
            Program.displayWindow.UpdateDisplayWindow("AbortRequest", "AbortRequest", 0, "0", "Please Wait...", connection);

            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            try
            {
                // Program.pendingCancel is set before the call and is not cleared anywhere in this
                // method, so it stays true even when the call throws.
                Program.pendingCancel = true;
                ret = client.MakeAbortRequest(new AbortRequest()
                {
                    LaneId = pinPadId
                });
            }
            catch (RpcException ex)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "0", "Error", "", "Abort");
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
            if (ret != null)
            {
                // Errors is shown only when HasErrors is true and RawResponse is blank; otherwise
                // the raw reply is shown.
                var response = (ret.HasErrors && String.IsNullOrWhiteSpace(ret.RawResponse)) ? ret.Errors : ret.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + response, 0, "0", "");
            }
            else
            {
                // The returned RawResponse holds ConnectionError after a caught RpcException; this
                // is the only way that text reaches the caller.
                ret = new AbortResponse();
                ret.RawResponse = errorString;
            }

            return ret;
        }

        

    }
}
