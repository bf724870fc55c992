/*
 * Turns each request the till sends as a JSON object into a call of a payment method and turns the
 * result into the JSON text sent back. Most Glue methods take the same path: they pull typed
 * values out of joParams, run the call on the thread pool with Task.Run and await it, then build a
 * CSiriusRecord and pass it to one of the two GlueReply overloads. Those overloads are where the
 * calls meet shared static state. They set the display window's visibility from
 * Program.keepDisplayUp, and they read and clear Program.pendingCancel, so a cancel flagged while
 * a call was running is reported on that call's reply. The display, exit, stored-transaction and
 * config methods run on the calling thread and, like GlueAbortRequest, return without going
 * through GlueReply, so they leave the window and the cancel flag as they are.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace norrotix.OnsitePaymentClient
{
    public partial class PaymentClientApi
    {
        #region Glue Methods

        // Each Glue method reads its request's fields by name (the parameter's name unless a key
        // noted below), calls the method of the same name off the calling thread and answers with
        // the reply record: errorString first, then the response's fields (a Populate helper) or
        // the whole response under "ReturnValue".

        /// <summary>
        /// Keys as GlueSaleRequest's: "transactionTaxAmount", "requestId", "token" (the payment
        /// account id); the GPS refund part is the object "gpRefundPaymentRequest".
        /// </summary>
        public async Task<string> GlueRefundRequest(JObject joParams)
        {
            // Each Glue method logs a "started" line here and, through GlueReply or by itself, a
            // "returning" line with the reply JSON, so the log pairs each request with its answer
            // by method name.
            Program.logger.Information("GlueRefundRequest started");
            // serverAddress and serverPort are both read as strings, the port included, and handed
            // to the called method as is. No Glue method checks or combines them.
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string cardHolderPresentCode = joParams.GetJsonString("cardHolderPresentCode");
            string operatorName = joParams.GetJsonString("operatorName");
            double convenienceFeeAmount = joParams.GetJsonDouble("convenienceFeeAmount");
            bool displayTransactionAmount = joParams.GetJsonBool("displayTransactionAmount");
            bool invokeManualEntry = joParams.GetJsonBool("invokeManualEntry");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            double transactionTaxAmount = joParams.GetJsonDouble("transactionTaxAmount");
            string shiftId = joParams.GetJsonString("shiftId");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            bool allowPartialApprovals = joParams.GetJsonBool("allowPartialApprovals");
            bool checkForDuplicateTransactions = joParams.GetJsonBool("checkForDuplicateTransactions");
            bool isGiftSupported = joParams.GetJsonBool("isGiftSupported");
            bool isManualEntryAllowed = joParams.GetJsonBool("isManualEntryAllowed");
            string marketCode = joParams.GetJsonString("marketCode");
            string promptForSignature = joParams.GetJsonString("promptForSignature");
            string action = joParams.GetJsonString("action");
            string requestIdToForward = joParams.GetJsonString("requestId");
            string paymentAccountId = joParams.GetJsonString("token");
            // errorString is read from the request rather than started empty, so any text the till
            // sends is the value the payment method starts with. Because it is passed by ref, the
            // method can replace it, and the reply carries the value it ends with.
            string errorString = joParams.GetJsonString("errorString");
            // The GPS refund part stays a JObject and is passed through whole; nothing in this
            // method looks inside it.
            JObject gpRefundPaymentRequest = joParams.GetJsonObject("gpRefundPaymentRequest");
            string paymentReference = joParams.GetJsonString("paymentReference");
            string offlineAuthId = joParams.GetJsonString("offlineAuthId");

            // errorString is a local captured by the lambda, so the method and the lambda share
            // one variable. A value written through ref on the pool thread is the one read after
            // the await below.
            OPS.RefundResponse returnResponse = await Task.Run(() => RefundRequest(serverAddress, serverPort, pinPadId, transactionAmount, cardHolderPresentCode, operatorName,
                convenienceFeeAmount, displayTransactionAmount, invokeManualEntry, referenceNumber, transactionTaxAmount, shiftId, ticketNumber, allowPartialApprovals,
                checkForDuplicateTransactions, isGiftSupported, isManualEntryAllowed, marketCode, promptForSignature, action, requestIdToForward, paymentAccountId,
                ref errorString, gpRefundPaymentRequest, paymentReference, offlineAuthId));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            // The record goes to the helper by ref, so the helper can add to it or replace it, and
            // the reply is whatever csrReturn refers to when GlueReply runs.
            PopulateRefundResponseRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueRefundRequest", csrReturn);
        }

        /// <summary>
        /// Keys as GlueSaleRequest's ("transactionTaxAmount", "requestId", "billFirstName" and so
        /// on); "token" and "paymentAccountId" are separate fields here.
        /// </summary>
        public async Task<string> GlueAuthorizationRequest(JObject joParams)
        {
            Program.logger.Information("GlueAuthorizationRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string cardHolderPresentCode = joParams.GetJsonString("cardHolderPresentCode");
            string operatorName = joParams.GetJsonString("operatorName");
            double convenienceFeeAmount = joParams.GetJsonDouble("convenienceFeeAmount");
            bool displayTransactionAmount = joParams.GetJsonBool("displayTransactionAmount");
            bool invokeManualEntry = joParams.GetJsonBool("invokeManualEntry");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            string sequenceNumber = joParams.GetJsonString("sequenceNumber");
            double transactionTaxAmount = joParams.GetJsonDouble("transactionTaxAmount");
            string salesNumber = joParams.GetJsonString("salesNumber");
            string shiftId = joParams.GetJsonString("shiftId");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            double tipAmount = joParams.GetJsonDouble("tipAmount");
            bool allowPartialApprovals = joParams.GetJsonBool("allowPartialApprovals");
            bool checkForDuplicateTransactions = joParams.GetJsonBool("checkForDuplicateTransactions");
            bool isManualEntryAllowed = joParams.GetJsonBool("isManualEntryAllowed");
            string marketCode = joParams.GetJsonString("marketCode");
            string promptForSignature = joParams.GetJsonString("promptForSignature");
            string action = joParams.GetJsonString("action");
            string requestIdToForward = joParams.GetJsonString("requestId");
            string paymentAccountId = joParams.GetJsonString("paymentAccountId");
            string transactionId = joParams.GetJsonString("transactionId");
            string bankAuthCode = joParams.GetJsonString("bankAuthCode");
            string token = joParams.GetJsonString("token");
            bool capture = joParams.GetJsonBool("capture");
            bool reAuth = joParams.GetJsonBool("reAuth");
            string networkTransactionID = joParams.GetJsonString("networkTransactionID");
            // These codes are read as Int32 here, while GlueReversalRequest reads its paymentType
            // with GetJsonString. Each request's field is read with the reader that matches its
            // own call's parameter type, so the same key can need a different JSON type per call.
            Int32 paymentType = joParams.GetJsonInt("paymentType");
            Int32 submissionType = joParams.GetJsonInt("submissionType");
            Int32 cardPresentCode = joParams.GetJsonInt("cardPresentCode");
            Int32 cardInputCode = joParams.GetJsonInt("cardInputCode");
            Int32 cVVPresenceCode = joParams.GetJsonInt("cVVPresenceCode");
            Int32 terminalCapabilityCode = joParams.GetJsonInt("terminalCapabilityCode");
            Int32 terminalEnvironmentCode = joParams.GetJsonInt("terminalEnvironmentCode");
            Int32 motoECICode = joParams.GetJsonInt("motoECICode");
            Int32 terminalType = joParams.GetJsonInt("terminalType");
            string customerId = joParams.GetJsonString("customerId");
            string errorString = joParams.GetJsonString("errorString");
            // When GetJsonArray gives null, the ?? swaps in an empty JArray so that items.Count
            // below is 0 instead of a null dereference. For example, a request without "items"
            // passes an empty array and a count of 0.
            JArray items = joParams.GetJsonArray("items") ?? new JArray();
            double floorLimit = joParams.GetJsonDouble("floorLimit");
            bool initializeOffline = joParams.GetJsonBool("initializeOffline");
            bool useAVS = joParams.GetJsonBool("useAVS");
            // The billing names arrive under billFirstName and billLastName but travel in the
            // locals firstName and lastName. A search of the argument list for the "bill" prefix
            // misses these two.
            string firstName = joParams.GetJsonString("billFirstName");
            string lastName = joParams.GetJsonString("billLastName");
            string billStreet1 = joParams.GetJsonString("billStreet1");
            string billStreet2 = joParams.GetJsonString("billStreet2");
            string billCity = joParams.GetJsonString("billCity");
            string billState = joParams.GetJsonString("billState");
            string billZipCode = joParams.GetJsonString("billZipCode");

            // The item count passed after items is items.Count of the same JArray, so the array
            // and the count always agree.
            OPS.AuthorizationResponse returnResponse = await Task.Run(() => AuthorizationRequest(serverAddress, serverPort, pinPadId, transactionAmount, cardHolderPresentCode,
                operatorName, convenienceFeeAmount, displayTransactionAmount, invokeManualEntry, referenceNumber, sequenceNumber, transactionTaxAmount, salesNumber, shiftId,
                ticketNumber, tipAmount, allowPartialApprovals, checkForDuplicateTransactions, isManualEntryAllowed, marketCode, promptForSignature, action, requestIdToForward,
                paymentAccountId, transactionId, bankAuthCode, token, capture, reAuth, networkTransactionID, paymentType, submissionType, cardPresentCode, cardInputCode,
                cVVPresenceCode, terminalCapabilityCode, terminalEnvironmentCode, motoECICode, terminalType, customerId, ref errorString, items, items.Count, floorLimit,
                initializeOffline, useAVS, firstName, lastName, billStreet1, billStreet2, billCity, billState, billZipCode));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            // GlueTransactionInquiry uses this same helper because both calls return an
            // OPS.AuthorizationResponse. Changing which fields it writes changes both replies.
            PopulateResponseRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueAuthorizationRequest", csrReturn);
        }

        public async Task<string> GlueTransactionInquiry(JObject joParams)
        {
            Program.logger.Information("GlueTransactionInquiry started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            // queryParameters is passed on as one string; this method does not split or parse it.
            string queryParameters = joParams.GetJsonString("queryParameters");
            string errorString = joParams.GetJsonString("errorString");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            string operatorName = joParams.GetJsonString("operatorName");

            // The inquiry returns an OPS.AuthorizationResponse, the same type as an authorization,
            // so its reply has the authorization reply's fields.
            OPS.AuthorizationResponse returnResponse = await Task.Run(() => TransactionInquiry(serverAddress, serverPort, queryParameters, ref errorString, referenceNumber, ticketNumber, operatorName));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            PopulateResponseRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueTransactionInquiry", csrReturn);
        }

        public async Task<string> GlueVoidRequest(JObject joParams)
        {
            Program.logger.Information("GlueVoidRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string transactionId = joParams.GetJsonString("transactionId");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            string cardHolderPresentCode = joParams.GetJsonString("cardHolderPresentCode");
            string operatorName = joParams.GetJsonString("operatorName");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            string shiftId = joParams.GetJsonString("shiftId");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            string marketCode = joParams.GetJsonString("marketCode");
            string errorString = joParams.GetJsonString("errorString");
            string paymentReference = joParams.GetJsonString("paymentReference");
            // authId and type come after the ref errorString in the call below. The ref argument
            // sits inside the argument list, so a new parameter has to be placed by its position
            // in VoidRequest's list, not simply appended.
            string authId = joParams.GetJsonString("authId");
            string type = joParams.GetJsonString("type");

            OPS.VoidResponse returnResponse = await Task.Run(() => VoidRequest(serverAddress, serverPort, transactionId, pinPadId, cardHolderPresentCode, operatorName, referenceNumber,
                shiftId, ticketNumber, marketCode, ref errorString, paymentReference, authId, type));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            // The void reply has its own helper, so its field names can differ from the
            // authorization reply's.
            PopulateVoidResponseRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueVoidRequest", csrReturn);
        }

        public async Task<string> GlueReversalRequest(JObject joParams)
        {
            Program.logger.Information("GlueReversalRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string transactionId = joParams.GetJsonString("transactionId");
            // paymentType is read as a string here, unlike the Int32 read in
            // GlueAuthorizationRequest.
            string paymentType = joParams.GetJsonString("paymentType");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            string cardHolderPresentCode = joParams.GetJsonString("cardHolderPresentCode");
            string operatorName = joParams.GetJsonString("operatorName");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            double convenienceFeeAmount = joParams.GetJsonDouble("convenienceFeeAmount");
            string shiftId = joParams.GetJsonString("shiftId");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            string marketCode = joParams.GetJsonString("marketCode");
            string type = joParams.GetJsonString("type");
            string errorString = joParams.GetJsonString("errorString");
            string paymentReference = joParams.GetJsonString("paymentReference");
            // timeStamp is passed as the request's text; nothing here parses it or adjusts its
            // time zone.
            string timeStamp = joParams.GetJsonString("timeStamp");

            OPS.ReversalResponse returnResponse = await Task.Run(() => ReversalRequest(serverAddress, serverPort, transactionId, paymentType, pinPadId, cardHolderPresentCode,
                operatorName, referenceNumber, transactionAmount, convenienceFeeAmount, shiftId, ticketNumber, marketCode, type, ref errorString, paymentReference, timeStamp));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            // PopulateReversalRecord fills the reversal reply; errorString is already in the
            // record when it runs.
            PopulateReversalRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueReversalRequest", csrReturn);
        }

        public async Task<string> GlueTokenRequest(JObject joParams)
        {
            Program.logger.Information("GlueTokenRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            bool invokeManualEntry = joParams.GetJsonBool("invokeManualEntry");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            string errorString = joParams.GetJsonString("errorString");
            string operatorName = joParams.GetJsonString("operatorName");
            string customerId = joParams.GetJsonString("customerId");

            // Both this call and GlueTokenDeleteRequest return an OPS.TokenResponse, and both
            // replies are filled by PopulateTokenRecord, so the two replies share one field
            // layout.
            OPS.TokenResponse returnResponse = await Task.Run(() => TokenRequest(serverAddress, serverPort, pinPadId, invokeManualEntry, referenceNumber, ref errorString, operatorName, customerId));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            PopulateTokenRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueTokenRequest", csrReturn);
        }

        public async Task<string> GlueTokenDeleteRequest(JObject joParams)
        {
            Program.logger.Information("GlueTokenDeleteRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            // The account to delete comes from the key "paymentAccountId", while GlueRefundRequest
            // takes the same id from "token".
            string paymentAccountId = joParams.GetJsonString("paymentAccountId");
            string errorString = joParams.GetJsonString("errorString");

            OPS.TokenResponse returnResponse = await Task.Run(() => TokenDeleteRequest(serverAddress, serverPort, pinPadId, referenceNumber, paymentAccountId, ref errorString));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            PopulateTokenRecord(ref csrReturn, returnResponse);
            return GlueReply("GlueTokenDeleteRequest", csrReturn);
        }

        /// <summary>
        /// AbortRequest takes errorString by value, so the reply carries only the response fields.
        /// The cancel it flags is left for the reply of the call it cancels.
        /// </summary>
        public async Task<string> GlueAbortRequest(JObject joParams)
        {
            Program.logger.Information("GlueAbortRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            Int32 pinPadId = joParams.GetJsonInt("pinPadId");
            // The request's errorString is still read and handed to AbortRequest as input, but
            // nothing that AbortRequest does to it comes back here.
            string errorString = joParams.GetJsonString("errorString");

            OPS.AbortResponse returnResponse = await Task.Run(() => AbortRequest(serverAddress, serverPort, pinPadId, errorString));

            var csrReturn = new CSiriusRecord();
            // No errorString key is written before the helper runs, so the abort reply has only
            // what PopulateAbortResponseRecord adds.
            PopulateAbortResponseRecord(ref csrReturn, returnResponse);
            Program.logger.Information("GlueAbortRequest returning: " + csrReturn.ToJson());
            // This reply is built without GlueReply. It leaves the display window's visibility
            // unchanged and never adds a checkCancel key. ToJson runs twice, for the log and for
            // the reply, on the same unchanged record.
            return csrReturn.ToJson();
        }

        public async Task<string> GluePingRequest(JObject joParams)
        {
            Program.logger.Information("GluePingRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");

            OPS.PingResponse returnResponse = await Task.Run(() => PingRequest(serverAddress, serverPort, ref errorString));
            // Ping has no Populate helper, so the whole PingResponse is nested under ReturnValue.
            // Json.NET writes its public members under the names they have on the type, and a null
            // response becomes a JSON null.
            return GlueReply("GluePingRequest", errorString, returnResponse);
        }

        public async Task<string> GlueOfflineTransactionCountRequest(JObject joParams)
        {
            Program.logger.Information("GlueOfflineTransactionCountRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");

            OPS.OfflineTransactionCountResponse returnResponse = await Task.Run(() => OfflineTransactionCountRequest(serverAddress, serverPort, ref errorString));
            // The reply has the same shape as the ping reply: errorString, then the count response
            // nested under ReturnValue.
            return GlueReply("GlueOfflineTransactionCountRequest", errorString, returnResponse);
        }

        /// <summary>
        /// The reply's "ReturnValue" is the token response, or null when the service was not reached.
        /// </summary>
        public async Task<string> GlueGlobalPaymentTokenRequest(JObject joParams)
        {
            Program.logger.Information("GlueGlobalPaymentTokenRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");

            OPS.GlobalPaymentTokenResponse returnResponse = await Task.Run(() => GlobalPaymentTokenRequest(serverAddress, serverPort, ref errorString));
            return GlueReply("GlueGlobalPaymentTokenRequest", errorString, returnResponse);
        }

        public async Task<string> GlueGPSConnectivityCheckRequest(JObject joParams)
        {
            Program.logger.Information("GlueGPSConnectivityCheckRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");

            OPS.GPSConnectivityCheckResponse returnResponse = await Task.Run(() => GPSConnectivityCheckRequest(serverAddress, serverPort, ref errorString));
            // Like the other calls without a helper, the reply nests the connectivity response
            // under ReturnValue next to errorString.
            return GlueReply("GlueGPSConnectivityCheckRequest", errorString, returnResponse);
        }

        /// <summary>
        /// The items are the array "items", each an object as in a sale.
        /// </summary>
        public async Task<string> GluePATOpenCheckRequest(JObject joParams)
        {
            Program.logger.Information("GluePATOpenCheckRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string posId = joParams.GetJsonString("posId");
            string scopeKey = joParams.GetJsonString("scopeKey");
            string filterKey = joParams.GetJsonString("filterKey");
            string lookupKey = joParams.GetJsonString("lookupKey");
            double totalAmount = joParams.GetJsonDouble("totalAmount");
            double amountDue = joParams.GetJsonDouble("amountDue");
            double tipableAmount = joParams.GetJsonDouble("tipableAmount");
            string checkNumber = joParams.GetJsonString("checkNumber");
            string line1 = joParams.GetJsonString("line1");
            string line2 = joParams.GetJsonString("line2");
            string employeeName = joParams.GetJsonString("employeeName");
            bool push = joParams.GetJsonBool("push");
            string invoiceNumber = joParams.GetJsonString("invoiceNumber");
            string invoiceDate = joParams.GetJsonString("invoiceDate");
            // As in GlueAuthorizationRequest, a missing items array becomes an empty one, so the
            // count passed below is 0.
            JArray items = joParams.GetJsonArray("items") ?? new JArray();
            double taxTotal = joParams.GetJsonDouble("taxTotal");
            string customerId = joParams.GetJsonString("customerId");
            string sellingVersion = joParams.GetJsonString("sellingVersion");
            string sellingName = joParams.GetJsonString("sellingName");
            string errorString = joParams.GetJsonString("errorString");

            // totalAmount, amountDue, tipableAmount and taxTotal are passed as read. This method
            // does not compare them or require them to add up.
            OPS.PATOpenCheckResponse returnResponse = await Task.Run(() => PATOpenCheckRequest(serverAddress, serverPort, posId, scopeKey, filterKey, lookupKey, totalAmount,
                amountDue, tipableAmount, checkNumber, line1, line2, employeeName, push, invoiceNumber, invoiceDate, items, items.Count, taxTotal, customerId,
                sellingVersion, sellingName, ref errorString));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            PopulatePATOpenCheckRecord(ref csrReturn, returnResponse);
            return GlueReply("GluePATOpenCheckRequest", csrReturn);
        }

        public async Task<string> GluePATCloseCheckRequest(JObject joParams)
        {
            Program.logger.Information("GluePATCloseCheckRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string posId = joParams.GetJsonString("posId");
            string errorString = joParams.GetJsonString("errorString");

            OPS.PATCloseCheckResponse returnResponse = await Task.Run(() => PATCloseCheckRequest(serverAddress, serverPort, posId, ref errorString));
            // Closing a check needs only posId; the PATCloseCheckResponse goes under ReturnValue.
            return GlueReply("GluePATCloseCheckRequest", errorString, returnResponse);
        }

        public async Task<string> GluePATAddPaymentRequest(JObject joParams)
        {
            Program.logger.Information("GluePATAddPaymentRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string posId = joParams.GetJsonString("posId");
            double newTotalAmount = joParams.GetJsonDouble("newTotalAmount");
            double newAmountDue = joParams.GetJsonDouble("newAmountDue");
            string paymentIdKey = joParams.GetJsonString("paymentIdKey");
            string paymentType = joParams.GetJsonString("paymentType");
            double paymentAmount = joParams.GetJsonDouble("paymentAmount");
            string requestId = joParams.GetJsonString("requestId");
            string errorString = joParams.GetJsonString("errorString");

            OPS.PATAddPaymentResponse returnResponse = await Task.Run(() => PATAddPaymentRequest(serverAddress, serverPort, posId, newTotalAmount, newAmountDue, paymentIdKey,
                paymentType, paymentAmount, requestId, ref errorString));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            // The add-payment reply has its own helper and is not nested under ReturnValue.
            PopulatePATAddPaymentRecord(ref csrReturn, returnResponse);
            return GlueReply("GluePATAddPaymentRequest", csrReturn);
        }

        public async Task<string> GluePATGetEscrowedPaymentsRequest(JObject joParams)
        {
            Program.logger.Information("GluePATGetEscrowedPaymentsRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string posId = joParams.GetJsonString("posId");
            bool includeAcked = joParams.GetJsonBool("includeAcked");
            string errorString = joParams.GetJsonString("errorString");

            OPS.PATGetEscrowedPaymentsResponse returnResponse = await Task.Run(() => PATGetEscrowedPaymentsRequest(serverAddress, serverPort, posId, includeAcked, ref errorString));
            // includeAcked is read as a bool and passed straight through; the escrowed-payments
            // response is nested whole under ReturnValue.
            return GlueReply("GluePATGetEscrowedPaymentsRequest", errorString, returnResponse);
        }

        public async Task<string> GluePATAcknowledgeEscrowedPaymentsRequest(JObject joParams)
        {
            Program.logger.Information("GluePATAcknowledgeEscrowedPaymentsRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string posId = joParams.GetJsonString("posId");
            double newTotalAmount = joParams.GetJsonDouble("newTotalAmount");
            double newAmountDue = joParams.GetJsonDouble("newAmountDue");
            // paymentIdKeys arrives as a single string, not a JSON array, and is passed on whole.
            // Any list inside it is for the called method to read.
            string paymentIdKeys = joParams.GetJsonString("paymentIdKeys");
            string errorString = joParams.GetJsonString("errorString");

            OPS.PATAcknowledgeEscrowedPaymentsResponse returnResponse = await Task.Run(() => PATAcknowledgeEscrowedPaymentsRequest(serverAddress, serverPort, posId,
                newTotalAmount, newAmountDue, paymentIdKeys, ref errorString));
            return GlueReply("GluePATAcknowledgeEscrowedPaymentsRequest", errorString, returnResponse);
        }

        /// <summary>
        /// Calls PATGetAndAcknowledgeEscrowedPaymentsRequest; the total is the key "TotalAmount".
        /// </summary>
        public async Task<string> GluePATGetPaymentsRequest(JObject joParams)
        {
            Program.logger.Information("GluePATGetPaymentsRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string posId = joParams.GetJsonString("posId");
            bool includeAcked = joParams.GetJsonBool("includeAcked");
            double totalAmount = joParams.GetJsonDouble("TotalAmount");
            string errorString = joParams.GetJsonString("errorString");

            // A single call both gets and acknowledges, so the response type is
            // PATGetPaymentsResponse, not the escrowed-payments type that
            // GluePATGetEscrowedPaymentsRequest nests in its reply.
            OPS.PATGetPaymentsResponse returnResponse = await Task.Run(() => PATGetAndAcknowledgeEscrowedPaymentsRequest(serverAddress, serverPort, posId, includeAcked, totalAmount, ref errorString));

            var csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            // This reply's fields are flattened into the record by PopulatePatGetPaymentsRecord
            // instead of being nested under ReturnValue.
            PopulatePatGetPaymentsRecord(ref csrReturn, returnResponse);
            return GlueReply("GluePATGetPaymentsRequest", csrReturn);
        }

        /// <summary>
        /// Calls CreateRegisterSVCResponse.
        /// </summary>
        public async Task<string> GlueCreateRegisterSVCRequest(JObject joParams)
        {
            Program.logger.Information("GlueCreateRegisterSVCRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string errorString = joParams.GetJsonString("errorString");

            OPS.RegisterSVCResponse returnResponse = await Task.Run(() => CreateRegisterSVCResponse(serverAddress, serverPort, transactionAmount, ref errorString));
            return GlueReply("GlueCreateRegisterSVCRequest", errorString, returnResponse);
        }

        public async Task<string> GlueActivateSVC(JObject joParams)
        {
            Program.logger.Information("GlueActivateSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string cardNumber = joParams.GetJsonString("cardNumber");
            // cardNumber and pin are read and passed straight to the call. The "started" log line
            // holds only the method name, so neither value is logged at the start.
            string pin = joParams.GetJsonString("pin");
            string errorString = joParams.GetJsonString("errorString");

            // Each stored-value call in this group ends through the three-argument GlueReply, so
            // each reply is errorString plus the whole response under ReturnValue.
            OPS.ActivateSVCResponse returnResponse = await Task.Run(() => ActivateSVC(serverAddress, serverPort, transactionAmount, cardNumber, pin, ref errorString));
            return GlueReply("GlueActivateSVC", errorString, returnResponse);
        }

        public async Task<string> GluePreAuthSVC(JObject joParams)
        {
            Program.logger.Information("GluePreAuthSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string cardNumber = joParams.GetJsonString("cardNumber");
            string pin = joParams.GetJsonString("pin");
            string errorString = joParams.GetJsonString("errorString");

            OPS.PreAuthSVCResponse returnResponse = await Task.Run(() => PreAuthSVC(serverAddress, serverPort, transactionAmount, cardNumber, pin, ref errorString));
            return GlueReply("GluePreAuthSVC", errorString, returnResponse);
        }

        public async Task<string> GlueCaptureSVC(JObject joParams)
        {
            Program.logger.Information("GlueCaptureSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string orderId = joParams.GetJsonString("orderId");
            string paymentReference = joParams.GetJsonString("paymentReference");
            string errorString = joParams.GetJsonString("errorString");

            // A capture is tied to an earlier payment by orderId and paymentReference rather than
            // by card number and pin.
            OPS.CaptureSVCResponse returnResponse = await Task.Run(() => CaptureSVC(serverAddress, serverPort, transactionAmount, orderId, paymentReference, ref errorString));
            return GlueReply("GlueCaptureSVC", errorString, returnResponse);
        }

        public async Task<string> GlueSaleSVC(JObject joParams)
        {
            Program.logger.Information("GlueSaleSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string cardNumber = joParams.GetJsonString("cardNumber");
            string pin = joParams.GetJsonString("pin");
            string orderId = joParams.GetJsonString("orderId");
            string errorString = joParams.GetJsonString("errorString");

            // A sale takes the card, pin and orderId together, combining the fields of an
            // activation and a capture.
            OPS.SaleSVCResponse returnResponse = await Task.Run(() => SaleSVC(serverAddress, serverPort, transactionAmount, cardNumber, pin, orderId, ref errorString));
            return GlueReply("GlueSaleSVC", errorString, returnResponse);
        }

        public async Task<string> GlueReversalSVC(JObject joParams)
        {
            Program.logger.Information("GlueReversalSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string paymentReference = joParams.GetJsonString("paymentReference");
            string errorString = joParams.GetJsonString("errorString");

            // A reversal needs only paymentReference; no amount or card is sent.
            OPS.ReversalSVCResponse returnResponse = await Task.Run(() => ReversalSVC(serverAddress, serverPort, paymentReference, ref errorString));
            return GlueReply("GlueReversalSVC", errorString, returnResponse);
        }

        public async Task<string> GlueBalanceInquirySVC(JObject joParams)
        {
            Program.logger.Information("GlueBalanceInquirySVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string cardNumber = joParams.GetJsonString("cardNumber");
            string pin = joParams.GetJsonString("pin");
            string errorString = joParams.GetJsonString("errorString");

            OPS.BalanceInquirySVCResponse returnResponse = await Task.Run(() => BalanceInquirySVC(serverAddress, serverPort, cardNumber, pin, ref errorString));
            // A balance inquiry takes the card and pin but no amount.
            return GlueReply("GlueBalanceInquirySVC", errorString, returnResponse);
        }

        public async Task<string> GlueReloadSVC(JObject joParams)
        {
            Program.logger.Information("GlueReloadSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string cardNumber = joParams.GetJsonString("cardNumber");
            string pin = joParams.GetJsonString("pin");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string errorString = joParams.GetJsonString("errorString");

            OPS.ReloadSVCResponse returnResponse = await Task.Run(() => ReloadSVC(serverAddress, serverPort, cardNumber, pin, transactionAmount, ref errorString));
            // transactionAmount comes after cardNumber and pin here, so its position in the
            // argument list differs from GlueActivateSVC's.
            return GlueReply("GlueReloadSVC", errorString, returnResponse);
        }

        public async Task<string> GlueCancelSVC(JObject joParams)
        {
            Program.logger.Information("GlueCancelSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string paymentReference = joParams.GetJsonString("paymentReference");
            double transactionAmount = joParams.GetJsonDouble("transactionAmount");
            string errorString = joParams.GetJsonString("errorString");

            OPS.CancelSVCResponse returnResponse = await Task.Run(() => CancelSVC(serverAddress, serverPort, paymentReference, transactionAmount, ref errorString));
            // A cancel names the payment by paymentReference and sends an amount with it.
            return GlueReply("GlueCancelSVC", errorString, returnResponse);
        }

        public async Task<string> GlueCashBackSVC(JObject joParams)
        {
            Program.logger.Information("GlueCashBackSVC started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string cardNumber = joParams.GetJsonString("cardNumber");
            string pin = joParams.GetJsonString("pin");
            string errorString = joParams.GetJsonString("errorString");

            // CashBackSVC returns an OPS.VoidSVCResponse, and that object is what the reply nests
            // under ReturnValue.
            OPS.VoidSVCResponse returnResponse = await Task.Run(() => CashBackSVC(serverAddress, serverPort, cardNumber, pin, ref errorString));
            return GlueReply("GlueCashBackSVC", errorString, returnResponse);
        }

        /// <summary>
        /// "ReturnValue" is the receipt text, or the error text when there is none.
        /// </summary>
        public async Task<string> GlueWindcaveReceiptRequest(JObject joParams)
        {
            Program.logger.Information("GlueWindcaveReceiptRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            bool duplicateFlag = joParams.GetJsonBool("duplicateFlag");
            // receiptType is read as Int32 and duplicateFlag as bool. No errorString is read for
            // this call, since the method takes none.
            Int32 receiptType = joParams.GetJsonInt("receiptType");

            // WindcaveReceiptRequest returns plain text, not a response object, so ReturnValue in
            // the reply is a JSON string.
            string returnValue = await Task.Run(() => WindcaveReceiptRequest(serverAddress, serverPort, referenceNumber, duplicateFlag, receiptType));
            // Passing null makes GlueReply leave out the errorString key, so the till finds only
            // ReturnValue, plus checkCancel when a cancel was flagged.
            return GlueReply("GlueWindcaveReceiptRequest", null, returnValue);
        }

        /// <summary>
        /// "ReturnValue" is "success" or the connection error text.
        /// </summary>
        public async Task<string> GlueWindcaveButtonRequest(JObject joParams)
        {
            Program.logger.Information("GlueWindcaveButtonRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string buttonName = joParams.GetJsonString("buttonName");
            string buttonValue = joParams.GetJsonString("buttonValue");
            string referenceNumber = joParams.GetJsonString("referenceNumber");

            string returnValue = await Task.Run(() => WindcaveButtonRequest(serverAddress, serverPort, buttonName, buttonValue, referenceNumber));
            // As with the receipt call, the null errorString drops that key and the string result
            // becomes ReturnValue.
            return GlueReply("GlueWindcaveButtonRequest", null, returnValue);
        }

        /// <summary>
        /// Shows the page given as "sHtml" in the window; the reply's "ReturnValue" is "success".
        /// </summary>
        public string GlueDisplayStatus(JObject joParams)
        {
            Program.logger.Information("GlueDisplayStatus");
            // The value is read by a direct cast instead of GetJsonString. A missing key gives a
            // null token, which casts to a null string, and a JSON string value is taken as is.
            String sHtml = (String) joParams["sHtml"];
            // DisplayStatus runs on the calling thread, not through Task.Run, so this Glue method
            // returns a string directly and its caller waits until DisplayStatus returns.
            String ReturnValue = DisplayStatus(sHtml);
            CSiriusRecord csrReturn = new CSiriusRecord();
            csrReturn["ReturnValue"] = ReturnValue;
            Program.logger.Information("GlueDisplayStatus returning: " + csrReturn.ToJson());
            // This reply is built without GlueReply. It does not reset the window through
            // keepDisplayUp and does not consume a pending cancel, so a cancel flagged earlier
            // waits for the next reply that goes through GlueReply.
            return csrReturn.ToJson();
        }

        /// <summary>
        /// "sHtml" is the terminal's prompt as escaped XML.
        /// </summary>
        public string GlueDisplayWindcaveButtonRequest(JObject joParams)
        {
            Program.logger.Information("GlueDisplayWindcaveButtonRequest");
            String sHtml = (String) joParams["sHtml"];
            // The escaped XML is handed over unchanged; any unescaping happens inside
            // DisplayWindcaveButtonRequest.
            String ReturnValue = DisplayWindcaveButtonRequest(sHtml);
            CSiriusRecord csrReturn = new CSiriusRecord();
            csrReturn["ReturnValue"] = ReturnValue;
            Program.logger.Information("GlueDisplayWindcaveButtonRequest returning: " + csrReturn.ToJson());
            // As with GlueDisplayStatus, the reply holds only ReturnValue and leaves the window
            // and the cancel flag alone.
            return csrReturn.ToJson();
        }

        /// <summary>
        /// Closes the program; the reply is empty.
        /// </summary>
        public string GlueExitApplication(JObject joParams)
        {
            Program.logger.Information("GlueExitApplication");
            // ExitApplication runs before the return, so this method produces its reply only if
            // control comes back from that call.
            ExitApplication();
            // The empty string is not a JSON object, so a caller that parses every reply as one
            // gets nothing to parse here.
            return "";
        }

        public string GlueDeleteStoredTransaction(JObject joParams)
        {
            Program.logger.Information("GlueDeleteStoredTransaction");
            // Fields are read by direct cast, as in the display methods, so a missing key gives
            // null rather than whatever GetJsonString would give.
            String serverAddress = (String) joParams["serverAddress"];
            String serverPort = (String) joParams["serverPort"];
            String requestIDToDelete = (String) joParams["requestIDToDelete"];
            String errorString = (String) joParams["errorString"];
            // The call runs directly on this thread, not through Task.Run. errorString is a plain
            // local here, and the value the call leaves in it goes into the reply.
            OPS.StoredTransactionsResponse ReturnValue = DeleteStoredTransaction(serverAddress, serverPort, requestIDToDelete, ref errorString);
            CSiriusRecord csrReturn = new CSiriusRecord();
            csrReturn["errorString"] = errorString;
            PopulateStoredTransactionsRecord(ref csrReturn, ReturnValue);
            Program.logger.Information("GlueDeleteStoredTransaction returning: " + csrReturn.ToJson());
            // The stored-transactions reply is built without GlueReply, so it does not change the
            // window's visibility or touch pendingCancel.
            return csrReturn.ToJson();
        }

        /// <summary>
        /// "settings" is a JSON object of the gateway's fields to change in the service's
        /// appsettings.json (only "triPos" is handled).
        /// </summary>
        public string GlueUpdateServiceConfig(JObject joParams)
        {
            Program.logger.Information("GlueUpdateServiceConfig");
            String gateway = (String) joParams["gateway"];
            // "settings" is read as a string value, so the gateway's fields must arrive as JSON
            // text. An object token in its place makes the cast throw.
            String settings = (String) joParams["settings"];
            // UpdateServiceConfig receives both values as strings, and its result string is sent
            // back as ReturnValue.
            String ReturnValue = UpdateServiceConfig(gateway, settings);
            CSiriusRecord csrReturn = new CSiriusRecord();
            csrReturn["ReturnValue"] = ReturnValue;
            Program.logger.Information("GlueUpdateServiceConfig returning: " + csrReturn.ToJson());
            return csrReturn.ToJson();
        }

        #endregion

        /// <summary>
        /// The reply record of a call whose response has no Populate helper: "errorString" (left
        /// out when null) and the whole response under "ReturnValue".
        /// </summary>
        private static string GlueReply(string glueName, string errorString, object returnValue)
        {
            var csrReturn = new CSiriusRecord();
            // The Windcave receipt and button calls pass null. Any other caller whose errorString
            // local is null also loses the key.
            if (errorString != null)
            {
                csrReturn["errorString"] = errorString;
            }
            // ReturnValue is stored even when it is null, so the key is always present, and
            // Json.NET writes a null value as JSON null.
            csrReturn["ReturnValue"] = returnValue;
            // Handing the record to the other overload means every reply built here also gets the
            // window and cancel handling.
            return GlueReply(glueName, csrReturn);
        }

        /// <summary>
        /// Ends a Glue call as GlueSaleRequest does: logs the reply, leaves the window as
        /// keepDisplayUp asks, and reports a cancel flagged during the call once as "checkCancel".
        /// </summary>
        private static string GlueReply(string glueName, CSiriusRecord csrReturn)
        {
            // This log text is serialized before checkCancel is added below, so the logged JSON
            // lacks that key even when the returned JSON has it.
            Program.logger.Information(glueName + " returning: " + csrReturn.ToJson());
            // Every call that ends here sets the window's visibility to Program.keepDisplayUp. A
            // window shown during the call is hidden afterwards unless keepDisplayUp is true.
            Program.displayWindow.SetVisible(Program.keepDisplayUp);
            // The flag has to be read before it is cleared two lines down; with those steps the
            // other way round, no reply would ever carry checkCancel.
            if (Program.pendingCancel)
            {
                csrReturn["checkCancel"] = true;
            }
            // The flag is cleared on every reply, whether it was set or not. A cancel is therefore
            // reported on the first reply that passes here and on none after it.
            Program.pendingCancel = false;
            Program.logger.Information(glueName + " completed");
            // The returned JSON is serialized after checkCancel is added, so it carries the key
            // whenever the flag was set.
            return csrReturn.ToJson();
        }
    }
}
