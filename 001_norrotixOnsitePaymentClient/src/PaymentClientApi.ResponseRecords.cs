/*
 * Turns payment-service responses into CSiriusRecord key/value records, makes synchronous
 * pay-at-table calls over gRPC, and unpacks JSON parameters for the register and sale entry
 * points. Each PAT request method follows the same path: it opens its own channel, builds a
 * generated client, makes one blocking call, and shuts the channel down in a finally block. When
 * the call fails with an RpcException, the method puts the shared connection-error text into the
 * caller's ref errorString and returns a new empty response that carries that text. The Populate
 * methods then copy response fields into a record under fixed key names. GlueSaleRequest reads
 * every sale option from a JObject, runs SaleRequest off the calling thread, and reports the
 * result and any pending cancel as JSON.
 */
using Grpc.Core;
using Newtonsoft.Json.Linq;
using Bugsnag;
using Serilog;
using System;
using System.Threading.Tasks;

namespace norrotix.OnsitePaymentClient
{
    public partial class PaymentClientApi
    {
        /// <summary>
        /// Copies the abort response's common metadata into csrReturn: the raw response goes under
        /// "ReturnValue" and the metadata under underscore-prefixed keys. The method only writes
        /// through the record's indexer and never reassigns csrReturn. It always returns true, so
        /// the return value cannot signal a failure.
        /// </summary>
        public static bool PopulateAbortResponseRecord(ref CSiriusRecord csrReturn, OPS.AbortResponse ReturnValue)
        {
            csrReturn["ReturnValue"] = ReturnValue.RawResponse;
            csrReturn["_errors"] = ReturnValue.Errors;
            csrReturn["_hasErrors"] = ReturnValue.HasErrors;
            csrReturn["_links"] = ReturnValue.Links;
            csrReturn["_logs"] = ReturnValue.Logs;
            csrReturn["_processor"] = ReturnValue.Processor;
            csrReturn["_type"] = ReturnValue.Type;
            csrReturn["_warnings"] = ReturnValue.Warnings;

            return true;
        }

        /// <summary>
        /// Writes the same "ReturnValue" and underscore metadata keys as the abort mapping, then
        /// adds the card, approval, amount and terminal fields. Callers must read keys exactly as
        /// written here. Most keys are camelCase, but "CompactReceipt" starts with a capital
        /// letter, so a lookup for "compactReceipt" would not find it. It always returns true.
        /// </summary>
        public static bool PopulateReversalRecord(ref CSiriusRecord csrReturn, OPS.ReversalResponse ReturnValue)
        {
            csrReturn["ReturnValue"] = ReturnValue.RawResponse;
            csrReturn["_errors"] = ReturnValue.Errors;
            csrReturn["_hasErrors"] = ReturnValue.HasErrors;
            csrReturn["_links"] = ReturnValue.Links;
            csrReturn["_logs"] = ReturnValue.Logs;
            csrReturn["_processor"] = ReturnValue.Processor;
            csrReturn["_type"] = ReturnValue.Type;
            csrReturn["_warnings"] = ReturnValue.Warnings;
            csrReturn["accountNumber"] = ReturnValue.AccountNumber;
            csrReturn["approvalNumber"] = ReturnValue.ApprovalNumber;
            csrReturn["balanceAmount"] = ReturnValue.BalanceAmount;
            csrReturn["cardLogo"] = ReturnValue.CardLogo;
            csrReturn["cardBrand"] = ReturnValue.CardBrand;
            csrReturn["convenienceFeeAmount"] = ReturnValue.ConvenienceFeeAmount;
            csrReturn["isApproved"] = ReturnValue.IsApproved;
            csrReturn["isOffline"] = ReturnValue.IsOffline;
            csrReturn["merchantId"] = ReturnValue.MerchantId;
            csrReturn["paymentType"] = ReturnValue.PaymentType;
            csrReturn["statusCode"] = ReturnValue.StatusCode;
            csrReturn["terminalId"] = ReturnValue.TerminalId;
            csrReturn["totalAmount"] = ReturnValue.TotalAmount;
            csrReturn["transactionDateTime"] = ReturnValue.TransactionDateTime;
            csrReturn["transactionId"] = ReturnValue.TransactionId;
            csrReturn["nonce"] = ReturnValue.Nonce;
            csrReturn["emv"] = ReturnValue.Emv;
            csrReturn["CompactReceipt"] = ReturnValue.CompactReceipt;

            return true;
        }

        /// <summary>
        /// Stored-transaction responses have no "_processor" key, unlike abort and reversal. The
        /// transaction list is stored as one value under "storedTransaction" and is not expanded.
        /// Always returns true.
        /// </summary>
        public static bool PopulateStoredTransactionsRecord(ref CSiriusRecord csrReturn, OPS.StoredTransactionsResponse ReturnValue)
        {
            csrReturn["ReturnValue"] = ReturnValue.RawResponse;
            csrReturn["_errors"] = ReturnValue.Errors;
            csrReturn["_hasErrors"] = ReturnValue.HasErrors;
            csrReturn["_links"] = ReturnValue.Links;
            csrReturn["_logs"] = ReturnValue.Logs;
            csrReturn["_type"] = ReturnValue.Type;
            csrReturn["_warnings"] = ReturnValue.Warnings;
            csrReturn["nonce"] = ReturnValue.Nonce;
            csrReturn["storedTransaction"] = ReturnValue.StoredTransactionList;

            return true;
        }

        /// <summary>
        /// RawResponse is written twice, under "ReturnValue" and under "rawResponse". Readers of
        /// either key therefore see the same text. On a failed call, "hasFailed" and "errorMessage"
        /// explain why.
        /// </summary>
        public static bool PopulatePATOpenCheckRecord(ref CSiriusRecord csrReturn, OPS.PATOpenCheckResponse ReturnValue)
        {
            csrReturn["ReturnValue"] = ReturnValue.RawResponse;
            csrReturn["_errors"] = ReturnValue.Errors;
            csrReturn["_hasErrors"] = ReturnValue.HasErrors;
            csrReturn["_links"] = ReturnValue.Links;
            csrReturn["_logs"] = ReturnValue.Logs;
            csrReturn["_type"] = ReturnValue.Type;
            csrReturn["_warnings"] = ReturnValue.Warnings;
            csrReturn["hasFailed"] = ReturnValue.HasFailed;
            csrReturn["errorMessage"] = ReturnValue.ErrorMessage;
            csrReturn["rawResponse"] = ReturnValue.RawResponse;

            return true;
        }

        /// <summary>
        /// This response type exposes Response rather than RawResponse. Its text still goes to both
        /// "ReturnValue" and "rawResponse", so the record looks the same to readers as the
        /// open-check record.
        /// </summary>
        public static bool PopulatePATAddPaymentRecord(ref CSiriusRecord csrReturn, OPS.PATAddPaymentResponse ReturnValue)
        {
            csrReturn["ReturnValue"] = ReturnValue.Response;
            csrReturn["_errors"] = ReturnValue.Errors;
            csrReturn["_hasErrors"] = ReturnValue.HasErrors;
            csrReturn["_links"] = ReturnValue.Links;
            csrReturn["_logs"] = ReturnValue.Logs;
            csrReturn["_type"] = ReturnValue.Type;
            csrReturn["_warnings"] = ReturnValue.Warnings;
            csrReturn["hasFailed"] = ReturnValue.HasFailed;
            csrReturn["errorMessage"] = ReturnValue.ErrorMessage;
            csrReturn["rawResponse"] = ReturnValue.Response;

            return true;
        }

        /// <summary>
        /// Maps the result of PATGetAndAcknowledgeEscrowedPaymentsRequest. There are no underscore
        /// metadata keys or "errorMessage" here. A failure is seen only through "hasFailed" and the
        /// response text, and the individual payments are under "SaleResponses" with their count in
        /// "NumPayments".
        /// </summary>
        public static bool PopulatePatGetPaymentsRecord(ref CSiriusRecord csrReturn, OPS.PATGetPaymentsResponse ReturnValue)
        {
            csrReturn["ReturnValue"] = ReturnValue.Response;
            csrReturn["hasFailed"] = ReturnValue.HasFailed;
            csrReturn["rawResponse"] = ReturnValue.Response;
            csrReturn["SaleResponses"] = ReturnValue.SaleResponses;
            csrReturn["NumPayments"] = ReturnValue.NumPayments;

            return true;
        }

        /// <summary>
        /// Sends an open-check request that includes line items. Precondition: items_len must not
        /// exceed items.Count, and each element must be a JSON object. Otherwise the indexer or the
        /// JObject cast throws. Only RpcException is caught, so that exception reaches the caller
        /// after the finally block has shut the channel down.
        /// </summary>
        OPS.PATOpenCheckResponse PATOpenCheckRequest(string serverAddress, string serverPort, string posId, string scopeKey, string filterKey,
                                string lookupKey, double totalAmount, double amountDue, double tipableAmount, string checkNumber,
                                string line1, string line2, string employeeName, bool push, string invoiceNumber, string invoiceDate,
                                JArray items, int items_len, double taxTotal, string customerId, string sellingVersion, string sellingName, ref string errorString)
        {
            Program.logger.Information("PATOpenCheckRequest");
            // Each call builds a fresh channel from the given address and port, and nothing is
            // reused between calls. The finally block below must therefore always shut it down.
            Grpc.Core.ChannelBase myChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PATOpenCheckResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            // The client is bound to this one channel and is never used after the channel is shut
            // down.
            OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient oGlobalPaymentSolutionClient = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(myChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                OPS.PATOpenCheckRequest request = new OPS.PATOpenCheckRequest
                {
                    PosId = posId,
                    ScopeKey = scopeKey,
                    FilterKey = filterKey,
                    LookupKey = lookupKey,
                    TotalAmount = totalAmount,
                    AmountDue = amountDue,
                    TipableAmount = tipableAmount,
                    CheckNumber = checkNumber,
                    Line1 = line1,
                    Line2 = line2,
                    EmployeeName = employeeName,
                    Push = push,
                    InvoiceNumber = invoiceNumber,
                    InvoiceDate = invoiceDate,
                    SellingVersion = sellingVersion,
                    SellingName = sellingName,
                    CustomerId = customerId,
                    TaxTotal = taxTotal
                };

                // Copies items in order from index 0 to items_len - 1. For example, items_len 0
                // sends a check with no items, even when the array is not empty.
                for (int i = 0; i < items_len; i++)
                {
                    // Values are read through the GetJson helpers, so the field names here must
                    // match the keys the caller's JSON uses, such as "unitPrice" and
                    // "taxIncludedFlag".
                    JObject jobj = (JObject)items[i];
                    OPS.SaleItem item = new OPS.SaleItem
                    {
                        Id = jobj.GetJsonInt("id"),
                        ProductCode = jobj.GetJsonString("productCode"),
                        ProductName = jobj.GetJsonString("productName"),
                        ProductDescription = jobj.GetJsonString("productDescription"),
                        UnitPrice = jobj.GetJsonDouble("unitPrice"),
                        Quantity = jobj.GetJsonInt("quantity"),
                        TaxIncludedFlag = jobj.GetJsonString("taxIncludedFlag"),
                        TaxAmount = jobj.GetJsonDouble("taxAmount"),
                        TotalAmount = jobj.GetJsonDouble("totalAmount")
                    };
                    request.Items.Add(item);
                }

                // This blocking unary call is the only step inside the try block that is expected
                // to raise RpcException. On success, returnResponse becomes non-null.
                returnResponse = oGlobalPaymentSolutionClient.MakePATOpenCheckRequest(request);
            }
            catch (RpcException rpcException)
            {
                 // The shared ConnectionError text replaces the exception's own message in
                 // errorString. The detailed message and stack trace go only to the log.
                 errorString = PaymentClientApi.ConnectionError;

                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, "", "Error", "", "PAT Open Check", true);
                Program.logger.Error(rpcException.Message);
                Program.logger.Error(rpcException.StackTrace);
            }
            finally
            {
                // Runs after both success and failure. Wait() blocks until the channel has closed,
                // so the method returns only after its connection is released.
                myChannel.ShutdownAsync().Wait();
            }


            if (returnResponse != null)
            {
                // Falls back to ErrorMessage only when the call failed and RawResponse is blank.
                // For example, HasFailed true with RawResponse "" shows ErrorMessage, while
                // HasFailed true with RawResponse "x" still shows "x".
                String valueToDisplay = returnResponse.HasFailed == true && String.IsNullOrWhiteSpace(returnResponse.RawResponse) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + valueToDisplay, 0.00, "", "", "", "PATOpenCheckRequest", true);
            }
            else
            {
                // Callers always get a non-null response. After a connection failure, this empty
                // object carries the error text in RawResponse, which is the field the Populate
                // mapping reads.
                returnResponse = new OPS.PATOpenCheckResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Follows the same channel, call, error and fallback pattern as the open-check request,
        /// but sends only the POS id.
        /// </summary>
        OPS.PATCloseCheckResponse PATCloseCheckRequest(string serverAddress, string serverPort, string posId, ref string errorString)
        {

            Program.logger.Information("PATCloseCheckRequest");
            Grpc.Core.ChannelBase myChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PATCloseCheckResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient oGlobalPaymentSolutionClient = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(myChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                // The request carries only PosId, so the server must locate the check to close
                // from the POS id alone.
                returnResponse = oGlobalPaymentSolutionClient.MakePATCloseCheckRequest(new OPS.PATCloseCheckRequest() { PosId = posId });
            }
            catch (RpcException rpcException)
            {
                errorString = PaymentClientApi.ConnectionError;

                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, "", "Error", "", "PAT Close Check", true);
                Program.logger.Error(rpcException.Message);
                Program.logger.Error(rpcException.StackTrace);
            }
            finally
            {
                myChannel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // The same fallback rule as the open-check request applies, except that it tests
                // Response instead of RawResponse.
                String valueToDisplay = returnResponse.HasFailed == true && String.IsNullOrWhiteSpace(returnResponse.Response) ? returnResponse.ErrorMessage : returnResponse.Response;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + valueToDisplay, 0.00, "", "", "", "PATCloseCheckRequest", true);
            }
            else
            {
                // On failure the error text is put into Response, which is the field
                // PopulatePATAddPaymentRecord-style mappings read for this family of responses.
                returnResponse = new OPS.PATCloseCheckResponse();
                returnResponse.Response = errorString;
            }

            return returnResponse;
        }


        /// <summary>
        /// Adds one payment to the open check and sends the new totals with it. The caller works
        /// out newTotalAmount and newAmountDue; this method sends them unchanged.
        /// </summary>
        OPS.PATAddPaymentResponse PATAddPaymentRequest(string serverAddress, string serverPort, string posId, double newTotalAmount,
                                double newAmountDue, string paymentIdKey, string paymentType, double paymentAmount, string requestId, ref string errorString)
        {

            Program.logger.Information("PATAddPaymentRequest");
            Grpc.Core.ChannelBase myChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PATAddPaymentResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient oGlobalPaymentSolutionClient = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(myChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                // The request is built only from the parameters named in this initializer.
                returnResponse = oGlobalPaymentSolutionClient.MakePATAddPaymentRequest(new OPS.PATAddPaymentRequest()
                {
                    PosId = posId,
                    NewTotalAmount = newTotalAmount,
                    NewAmountDue = newAmountDue,
                    PaymentIdKey = paymentIdKey,
                    PaymentType = paymentType,
                    PaymentAmount = paymentAmount
                });
            }
            catch (RpcException rpcException)
            {
                errorString = PaymentClientApi.ConnectionError;

                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, "", "Error", "", "PAT Add Payment", true);
                Program.logger.Error(rpcException.Message);
                Program.logger.Error(rpcException.StackTrace);
            }
            finally
            {
                myChannel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // Shows ErrorMessage only when the call failed and Response is blank. Otherwise
                // the response text is displayed.
                String valueToDisplay = returnResponse.HasFailed == true && String.IsNullOrWhiteSpace(returnResponse.Response) ? returnResponse.ErrorMessage : returnResponse.Response;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + valueToDisplay, 0.00, "", "", "", "PATAddPaymentRequest", true);
            }
            else
            {
                // An empty PATAddPaymentResponse with Response set to errorString.
                // PopulatePATAddPaymentRecord then copies that text to both "ReturnValue" and
                // "rawResponse".
                returnResponse = new OPS.PATAddPaymentResponse();
                returnResponse.Response = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Fetches escrowed payments for a POS. includeAcked is passed through to the server
        /// unchanged to choose whether acknowledged payments are also returned.
        /// </summary>
        OPS.PATGetEscrowedPaymentsResponse PATGetEscrowedPaymentsRequest(string serverAddress, string serverPort, string posId,
                                    bool includeAcked, ref string errorString)
        {
            Program.logger.Information("PATGetEscrowedPaymentsRequest");
            Grpc.Core.ChannelBase myChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PATGetEscrowedPaymentsResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient oGlobalPaymentSolutionClient = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(myChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                // PosId and IncludeAcked are the only fields sent with this request.
                returnResponse = oGlobalPaymentSolutionClient.MakePATGetEscrowedPaymentsRequest(new OPS.PATGetEscrowedPaymentsRequest
                {
                    PosId = posId,
                    IncludeAcked = includeAcked
                });
            }
            catch (RpcException rpcException)
            {
                errorString = PaymentClientApi.ConnectionError;

                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, "", "Error", "", " PAT Get Escrowed Payments", true);
                Program.logger.Error(rpcException.Message);
                Program.logger.Error(rpcException.StackTrace);
            }
            finally
            {
                myChannel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // Uses the same failure fallback as the other PAT calls: ErrorMessage when the
                // call failed and Response is blank.
                String valueToDisplay = returnResponse.HasFailed == true && String.IsNullOrWhiteSpace(returnResponse.Response) ? returnResponse.ErrorMessage : returnResponse.Response;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + valueToDisplay, 0.00, "", "", "", "PATGetEscrowedPaymentsRequest", true);
            }
            else
            {
                // This fallback response has only Response set, so HasFailed keeps its default
                // value.
                returnResponse = new OPS.PATGetEscrowedPaymentsResponse();
                returnResponse.Response = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// paymentIdKeys is a single string, so several keys must already be combined into one
        /// value in whatever form the server expects. The totals are sent with the acknowledgement
        /// exactly as given.
        /// </summary>
        OPS.PATAcknowledgeEscrowedPaymentsResponse PATAcknowledgeEscrowedPaymentsRequest(string serverAddress, string serverPort, string posId,
                                        double newTotalAmount, double newAmountDue, string paymentIdKeys, ref string errorString)
        {
            Program.logger.Information("PATAcknowledgeEscrowedPaymentsRequest");
            Grpc.Core.ChannelBase myChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PATAcknowledgeEscrowedPaymentsResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient oGlobalPaymentSolutionClient = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(myChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                // The values are mapped to request fields by name; the initializer order does not
                // matter.
                returnResponse = oGlobalPaymentSolutionClient.MakePATAcknowledgeEscrowedPaymentsRequest(new OPS.PATAcknowledgeEscrowedPaymentsRequest
                {
                    PosId = posId,
                    NewAmountDue = newAmountDue,
                    NewTotalAmount = newTotalAmount,
                    PaymentIdKeys = paymentIdKeys
                });
            }
            catch (RpcException rpcException)
            {
                errorString = PaymentClientApi.ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, "", "Error", "", "PAT Acknowledge Escrowed Payments", true);
                Program.logger.Error(rpcException.Message);
                Program.logger.Error(rpcException.StackTrace);
            }
            finally
            {
                myChannel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // Uses the same display fallback as the other PAT calls.
                String valueToDisplay = returnResponse.HasFailed == true && String.IsNullOrWhiteSpace(returnResponse.Response) ? returnResponse.ErrorMessage : returnResponse.Response;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + valueToDisplay, 0.00, "", "", "", "PATAcknowledgeEscrowedPaymentsRequest", true);
            }
            else
            {
                returnResponse = new OPS.PATAcknowledgeEscrowedPaymentsResponse();
                returnResponse.Response = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Sends a get-payments request and returns PATGetPaymentsResponse, the type that
        /// PopulatePatGetPaymentsRecord maps. totalAmount is passed through as the request's
        /// TotalAmount.
        /// </summary>
        OPS.PATGetPaymentsResponse PATGetAndAcknowledgeEscrowedPaymentsRequest(string serverAddress, string serverPort, string posId,
                                            bool includeAcked, double totalAmount, ref string errorString)
        {
            Program.logger.Information("PATGetAndAcknowledgeEscrowedPaymentsRequest");
            Grpc.Core.ChannelBase myChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PATGetPaymentsResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient oGlobalPaymentSolutionClient = new OPS.GlobalPaymentSolution.GlobalPaymentSolutionClient(myChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                // The RPC invoked here is MakePATGetPaymentsRequest, and its request carries
                // PosId, IncludeAcked and TotalAmount.
                returnResponse = oGlobalPaymentSolutionClient.MakePATGetPaymentsRequest(new OPS.PATGetPaymentsRequest
                {
                    PosId = posId,
                    IncludeAcked = includeAcked,
                    TotalAmount = totalAmount
                });
            }
            catch (RpcException rpcException)
            {
                errorString = PaymentClientApi.ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, "", "Error", "", "PAT Get And Acknowledge Escrowed Payments", true);
                Program.logger.Error(rpcException.Message);
                Program.logger.Error(rpcException.StackTrace);
            }
            finally
            {
                myChannel.ShutdownAsync().Wait();
            }


            if (returnResponse != null)
            {
                // Unlike the other PAT calls, this one displays Response directly and never falls
                // back to ErrorMessage. A failed call with an empty Response therefore shows an
                // empty value.
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + returnResponse.Response, 0.00, "", "", "", "PATAcknowledgeEscrowedPaymentsRequest", true);
            }
            else
            {
                // As in the other PAT calls, a connection failure yields an empty response whose
                // Response holds the error text.
                returnResponse = new OPS.PATGetPaymentsResponse();
                returnResponse.Response = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Entry point that takes its parameters as JSON. It reads two version strings, registers
        /// them, and returns a record with the result under "ReturnValue". Explicit string casts of
        /// missing keys give null, which is passed on to RegisterSales unchanged.
        /// </summary>
        public string GlueRegisterSales(JObject joParams)
        {
            Program.logger.Information("GlueRegisterSales started");
            string sSalesVersion = (string)joParams["sSalesVersion"];
            string sInternalVersion = (string)joParams["sInternalVersion"];

            string retVal = RegisterSales(sSalesVersion, sInternalVersion);

            // A new record is created for each call, so the JSON returned contains only
            // "ReturnValue".
            CSiriusRecord csrReturn = new CSiriusRecord();
            csrReturn["ReturnValue"] = retVal;
            // The record is serialized once for the log and again for the return value. Both
            // strings come from the same record.
            Program.logger.Information("GlueRegisterSales returning: " + csrReturn.ToJson());
            // If they have accessed this function, we will assume that we can hide the window.
            Program.displayWindow.SetVisible(false);
            Program.logger.Information("GlueRegisterSales completed");
            // The window has already been hidden at this point, whatever text RegisterSales
            // returned.
            return csrReturn.ToJson();
        }

        /// <summary>
        /// Async entry point for a sale. It reads every option from joParams, may exit early with
        /// an error-only record, and otherwise runs the synchronous SaleRequest through Task.Run,
        /// so the awaiting caller is not blocked while that call is in progress. The JSON it
        /// returns holds errorString, the mapped authorization response and, when a cancel was
        /// pending, "checkCancel".
        /// </summary>
        public async Task<string> GlueSaleRequest(JObject joParams)
        {
            Program.logger.Information("GlueSaleRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            // Numeric and boolean options are read with the GetJson helpers. What a missing key
            // yields depends on those helpers, not on this method.
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string cardHolderPresentCode = joParams.GetJsonString("cardHolderPresentCode");
            string operatorName = joParams.GetJsonString("operatorName");
            double convenienceFeeAmount = joParams.GetJsonDouble("convenienceFeeAmount");
            bool displayTransactionAmount = joParams.GetJsonBool("displayTransactionAmount");
            bool invokeManualEntry = joParams.GetJsonBool("invokeManualEntry");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            double requestedCashbackAmount = joParams.GetJsonDouble("requestedCashbackAmount");
            double transactionTaxAmount = joParams.GetJsonDouble("transactionTaxAmount");
            string salesNumber = joParams.GetJsonString("salesNumber");
            string shiftId = joParams.GetJsonString("shiftId");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            double tipAmount = joParams.GetJsonDouble("tipAmount");
            bool allowDebit = joParams.GetJsonBool("allowDebit");
            bool allowPartialApprovals = joParams.GetJsonBool("allowPartialApprovals");
            bool checkForDuplicateTransactions = joParams.GetJsonBool("checkForDuplicateTransactions");
            bool confirmOriginalAmount = joParams.GetJsonBool("confirmOriginalAmount");
            bool isGiftSupported = joParams.GetJsonBool("isGiftSupported");
            bool isManualEntryAllowed = joParams.GetJsonBool("isManualEntryAllowed");
            string marketCode = joParams.GetJsonString("marketCode");
            string promptForSignature = joParams.GetJsonString("promptForSignature");
            double thresholdAmount = joParams.GetJsonDouble("thresholdAmount");
            string action = joParams.GetJsonString("action");
            // The JSON key "requestId" is read into requestIdToForward, and "token" (next line)
            // into paymentAccountId. Callers must use these key names, not the variable names.
            string requestIdToForward = joParams.GetJsonString("requestId");
            string paymentAccountId = joParams.GetJsonString("token");
            string networkTransactionID = joParams.GetJsonString("networkTransactionID");
            // errorString is taken from the input and then passed by ref into SaleRequest. The
            // value in the output is therefore whatever SaleRequest or the parse steps below left
            // there, and the input value if neither changed it.
            string errorString = joParams.GetJsonString("errorString");
            Int32 paymentType = joParams.GetJsonInt("paymentType");
            Int32 submissionType = joParams.GetJsonInt("submissionType");
            Int32 cVVPresenceCode = joParams.GetJsonInt("cVVPresenceCode");
            Int32 cardPresentCode = joParams.GetJsonInt("cardPresentCode");
            Int32 cardInputCode = joParams.GetJsonInt("cardInputCode");
            Int32 terminalCapabilityCode = joParams.GetJsonInt("terminalCapabilityCode");
            Int32 terminalEnvironmentCode = joParams.GetJsonInt("terminalEnvironmentCode");
            Int32 motoECICode = joParams.GetJsonInt("motoECICode");
            Int32 terminalType = joParams.GetJsonInt("terminalType");
            string customerId = joParams.GetJsonString("customerId");
            bool enableTokenCreation = joParams.GetJsonBool("enableTokenCreation");

            //may be passed in as string or json object
            JObject gpsSubsequentPaymentRequest = joParams.GetJsonObject("gpsSubsequentPaymentRequest");
            // gpsSubsequentPaymentRequest may arrive as an object or as a JSON string. The string
            // form is parsed only when no object was found. A missing key or an empty string
            // leaves it null, and null is passed on to SaleRequest.
            if (gpsSubsequentPaymentRequest == null)
            {
                string jsonstring = joParams.GetJsonString("gpsSubsequentPaymentRequest");
                if (jsonstring != null && jsonstring.Length > 0)
                {
                    try
                    {
                        // For example, "{\"a\":1}" parses into an object, while "abc" throws and
                        // takes the early error return below.
                        gpsSubsequentPaymentRequest = JObject.Parse(jsonstring);
                    }
                    catch (Exception e)
                    {
                        // The error prefix is the same for every early failure in this method, so
                        // callers can recognize them from errorString alone.
                        errorString = "Unable to process sale. Error message : " + e.Message;
                        Program.LogToBugsnag(errorString, e, Severity.Error);
                        Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, referenceNumber, "Error", "", "Sale", true);
                        Program.logger.Error(e.Message);
                        Program.logger.Error(e.StackTrace);

                        // The early return record holds only "errorString". It has no response
                        // fields and no "checkCancel", SaleRequest is never called, and
                        // pendingCancel is left unchanged.
                        var jsonObject = new CSiriusRecord();
                        jsonObject["errorString"] = errorString;

                        return jsonObject.ToJson();
                    }
                }
            }

            // The offline, address-verification and billing-address values are read after the
            // subsequent-payment check, so a parse failure there returns before any of them are
            // read.
            Double floorLimit = joParams.GetJsonDouble("floorLimit");
            bool initializeOffline = joParams.GetJsonBool("initializeOffline");
            bool useAVS = joParams.GetJsonBool("useAVS");
            string firstName = joParams.GetJsonString("billFirstName");
            string lastName = joParams.GetJsonString("billLastName");
            string billStreet1 = joParams.GetJsonString("billStreet1");
            string billStreet2 = joParams.GetJsonString("billStreet2");
            string billCity = joParams.GetJsonString("billCity");
            string billState = joParams.GetJsonString("billState");
            string billZipCode = joParams.GetJsonString("billZipCode");

            // Starts as an empty array, so a missing "items" key sends zero items instead of null.
            JArray items = new JArray();

            // Any exception raised while reading "items" ends the sale with the same error-only
            // record used for a bad gpsSubsequentPaymentRequest.
            try
            {
                JArray jsonItems = joParams.GetJsonArray("items");
                if (jsonItems != null)
                {
                    items = jsonItems;
                }
            }
            catch (Exception e)
            {
                errorString = "Unable to process sale. Error message : " + e.Message;

                Program.LogToBugsnag(errorString, e, Severity.Error);
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.00, referenceNumber, "Error", "", "Sale", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);

                var jsonObject = new CSiriusRecord();
                jsonObject["errorString"] = errorString;
                return jsonObject.ToJson();
            }

            // numItems always equals items.Count here, so the count passed to SaleRequest matches
            // the array. For example, a missing "items" gives 0.
            Int32 numItems = items.Count;

            // The lambda captures errorString, and the compiler lifts that captured local into a
            // closure field. Because SaleRequest receives it by ref, any change SaleRequest makes
            // is visible to this method once the await completes.
            OPS.AuthorizationResponse returnResponse = await Task.Run(() => {
                return SaleRequest(serverAddress, serverPort, pinPadId, transactionAmount, cardHolderPresentCode, operatorName, convenienceFeeAmount, displayTransactionAmount,
                    invokeManualEntry, referenceNumber, requestedCashbackAmount, transactionTaxAmount, salesNumber, shiftId, ticketNumber, tipAmount, allowDebit,
                    allowPartialApprovals, checkForDuplicateTransactions, confirmOriginalAmount, isGiftSupported, isManualEntryAllowed, marketCode, promptForSignature, thresholdAmount,
                    action, requestIdToForward, paymentAccountId, networkTransactionID, paymentType, submissionType, cVVPresenceCode, cardPresentCode, cardInputCode, terminalCapabilityCode,
                    terminalEnvironmentCode, motoECICode, terminalType, ref errorString, customerId, enableTokenCreation, gpsSubsequentPaymentRequest, items, numItems, floorLimit, initializeOffline, useAVS,
                    firstName, lastName, billStreet1, billStreet2, billCity, billState, billZipCode);
            });

            // Put the result into the output record
            var csrReturn = new CSiriusRecord();
            // errorString is written first, and PopulateResponseRecord then adds the fields of the
            // authorization response.
            csrReturn["errorString"] = errorString;
            PopulateResponseRecord(ref csrReturn, returnResponse);
            Program.logger.Information("GlueSaleRequest returning: " + csrReturn.ToJson());
            // Program.keepDisplayUp decides whether the window stays visible after a sale.
            // GlueRegisterSales, by contrast, always hides it.
            Program.displayWindow.SetVisible(Program.keepDisplayUp);
            // A cancel requested while the sale was running is reported to the caller as
            // "checkCancel": true. When no cancel is pending, the key is absent rather than false.
            if (Program.pendingCancel)
            {
                csrReturn["checkCancel"] = true;
            }
            // The flag is cleared after every completed sale, so a cancel is reported at most once
            // and does not carry over to the next sale.
            Program.pendingCancel = false;
            Program.logger.Information("GlueSaleRequest completed");
            // A single JSON string is returned, with the same structure as the one logged just
            // above.
            return csrReturn.ToJson();
        }
    }
}
