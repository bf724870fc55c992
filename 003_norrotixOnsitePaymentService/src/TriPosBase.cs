using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;
using System.Net.Http;
using System.Security;
using System.Globalization;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// Holds one endpoint's connection settings. An instance can serve any number of calls, and the
    /// only field written after the constructor is contentType.
    /// </summary>
    public class TriPosBase
    {
        /// <summary>
        /// Thrown by SendRequest when the URL, developer key or developer secret is empty. The
        /// calling Make* method rewraps it with the same text, so callers see exactly this message.
        /// </summary>
        private const string EmptyConfig = "Values on config page cannot be empty";
        /// <summary>
        /// Prefixed to the logged exception text when sending over HTTP fails, so the log points at
        /// the port setting first.
        /// </summary>
        private const string VerifyPortNumber = "Verify that the port number matches the port number in triPOS.config";
        private const string ExpressHttpError = "Express HTTP Error";

        string address = "";
        /// <summary>
        /// Port part of the REST URL, kept as a string and inserted verbatim.
        /// </summary>
        string port = "";
        /// <summary>
        /// Path of the XML file that is parsed again on every request. SendRequest reads
        /// developerKey and developerSecret from it, and MakeExpressRequest reads accountId,
        /// accountToken and acceptorId, so edits to the file apply without building a new instance.
        /// </summary>
        string configFile = "";
        /// <summary>
        /// Media type used for both the body and the accept header of REST calls. The constructor
        /// sets it, and each public method except MakeRefundRequest and MakeTransactionInquiry
        /// reassigns it from configuration.
        /// </summary>
        string contentType = "";
        /// <summary>
        /// Sent as the tp-application-id header on REST calls and as ApplicationID inside every XML
        /// request.
        /// </summary>
        string appId = "";

        /// <summary>
        /// Stores the endpoint settings unchanged and resolves the content type. TriPos:contentType
        /// from Program.Configuration is used when that key has a value, and application/json is
        /// used otherwise. Nothing is contacted or loaded here; the config file is first read when
        /// a request is sent.
        /// </summary>
        public TriPosBase(string _address, string _port, string _configFile, string _appId)
        {
            address = _address;
            port = _port;
            configFile = _configFile;
            appId = _appId;

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }
        }

        /// <summary>
        /// Runs a sale by one of two routes. A non-empty PaymentAccountId sends a stored-account
        /// sale through MakeExpressRequest and returns that result directly. Otherwise the sale is
        /// posted as JSON to /api/v1/sale and the reply is mapped by CreateAuthorizationResponse.
        /// PaymentAccountId, Action and RequestIdToForward are read through .Length, so they must
        /// be non-null; an empty string means not set.
        /// </summary>
        public OPS.AuthorizationResponse MakeSaleRequest(OPS.SaleRequest _request)
        {

            OPS.SaleRequest request = _request;

            // The value is reread on each call, so a changed TriPos:contentType is picked up by
            // the next sale. The assignment also replaces the shared field that later calls on
            // this instance use, including MakeRefundRequest.
            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";
            string api = "/api/v1/sale";
            // Stored-account branch: the sale skips the REST call entirely and goes out as XML.
            if (request.PaymentAccountId.Length > 0)
            {

                ExpressRequest exRequest = new ExpressRequest();

                // transactionType becomes the XML root element name, so this request is written as
                // <CreditCardSale ...> and closed with the same tag.
                exRequest.transactionType = "CreditCardSale";
                // "-1" is the sentinel that makes MakeExpressRequest leave out the TransactionID
                // element, because a new sale has no earlier transaction to name.
                exRequest.TransactionID = "-1";
                exRequest.PaymentAccountId = _request.PaymentAccountId;
                // useSalesTax true makes MakeExpressRequest write a SalesTaxAmount element from
                // SalesTaxAmount.
                exRequest.useSalesTax = true;
                exRequest.SalesTaxAmount = _request.SalesTaxAmount;
                exRequest.TransactionAmount = _request.TransactionAmount;
                exRequest.MarketCode = _request.MarketCode;
                exRequest.ReferenceNumber = _request.ReferenceNumber;
                exRequest.TicketNumber = _request.TicketNumber;
                exRequest.AllowPartialApprovals = _request.AllowPartialApprovals;
                // The remaining fields are copied one to one. MakeExpressRequest parses MarketCode
                // and CardHolderPresentCode by enum name, so they must hold member names of its
                // private enums, such as "Retail" or "Present".
                exRequest.PaymentType = _request.PaymentType;
                exRequest.SubmissionType = _request.SubmissionType;
                exRequest.NetworkTransactionID = _request.NetworkTransactionID;
                exRequest.CheckForDuplicateTransactions = _request.CheckForDuplicateTransactions;
                exRequest.PinPadId = _request.PinPadId;
                exRequest.CardPresentCode = _request.CardPresentCode;
                exRequest.CardHolderPresentCode = _request.CardHolderPresentCode;
                exRequest.CardInputCode = _request.CardInputCode;
                exRequest.CVVPresenceCode = _request.CVVPresenceCode;
                exRequest.TerminalCapabilityCode = _request.TerminalCapabilityCode;
                exRequest.TerminalEnvironmentCode = _request.TerminalEnvironmentCode;
                exRequest.MotoECICode = _request.MotoECICode;
                exRequest.TerminalType = _request.TerminalType;
                exRequest.TipAmount = _request.TipAmount;
                // Type is not sent in the XML. After the reply is parsed, MakeExpressRequest
                // copies it into the response's _type so the result carries this label.
                exRequest.Type = "saleResponse";

                // Returns here, so nothing below applies to stored-account sales, including the
                // Action query string and the contentType just loaded.
                return MakeExpressRequest(exRequest);
            }

            // With Action "x" and RequestIdToForward "r1", the path becomes
            // /api/v1/sale?action=x&requestIdToForward=r1.
            if (request.Action.Length > 0)
            {
                api = api + "?action=" + request.Action;
            }
            if (request.RequestIdToForward.Length > 0)
            {
                api = api + "&requestIdToForward=" + request.RequestIdToForward;
            }

            Program.logger.Information("TriPos Sale request received");
            Program.logger.Information("TriPos config path: " + configFile);
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                // Copies the request into the JSON body. PinPadId is sent as laneId and
                // OperatorName as clerkNumber, and the card-acceptance options go under a nested
                // configuration object.
                var tRequest = new Request() { laneId = request.PinPadId, transactionAmount = request.TransactionAmount, cardHolderPresentCode = request.CardHolderPresentCode, clerkNumber = request.OperatorName, convenienceFeeAmount = request.ConvenienceFeeAmount, configuration = new ConfigOverride() { allowDebit = request.AllowDebit, allowPartialApprovals = request.AllowPartialApprovals, checkForDuplicateTransactions = request.CheckForDuplicateTransactions, confirmOriginalAmount = request.ConfirmOriginalAmount, isGiftSupported = request.IsGiftSupported, isManualEntryAllowed = request.IsManualEntryAllowed, marketCode = request.MarketCode, promptForSignature = request.PromptForSignature, thresholdAmount = request.ThresholdAmount }, displayTransactionAmount = request.DisplayTransactionAmount, invokeManualEntry = request.InvokeManualEntry, referenceNumber = request.ReferenceNumber, requestedCashbackAmount = request.RequestedCashbackAmount, salesTaxAmount = request.SalesTaxAmount, shiftId = request.ShiftId, ticketNumber = request.TicketNumber, tipAmount = request.TipAmount };
                // NullValueHandling.Ignore drops null properties, so fields the caller left null
                // are absent from the body rather than sent as null. The single-line string that
                // is logged is the same string that is signed and sent.
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                // SendRequest blocks until the reply arrives and returns its body with a nonce
                // property spliced in at the front.
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile);
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            // Reached only when SendRequest returned normally. The body is deserialized and copied
            // field by field into a fresh response object.
            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);
            return authorizationResponse;

        }

        /// <summary>
        /// Posts a refund as JSON to /api/v1/refund and maps the reply with CreateRefundResponse.
        /// Unlike a sale, a PaymentAccountId does not switch to the XML route; it becomes a path
        /// segment instead. This method does not reread TriPos:contentType, so it uses the value
        /// left by the constructor or by the latest other call on this instance.
        /// </summary>
        public OPS.RefundResponse MakeRefundRequest(OPS.RefundRequest refundRequest)
        {

            string actualResponse = "";
            string api = "/api/v1/refund";
            // For example, PaymentAccountId "A1" with Action "x" gives /api/v1/refund/A1?action=x.
            if (refundRequest.PaymentAccountId.Length > 0)
            {
                api = api + "/" + refundRequest.PaymentAccountId;
            }

            if (refundRequest.Action.Length > 0)
            {
                api = api + "?action=" + refundRequest.Action;
            }
            if (refundRequest.RequestIdToForward.Length > 0)
            {
                api = api + "&requestIdToForward=" + refundRequest.RequestIdToForward;
            }

            Program.logger.Information("TriPos Refund request received");
            Program.logger.Information("TriPos config path: " + configFile);
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                // Same shape as the sale body, without allowDebit, confirmOriginalAmount and
                // thresholdAmount in configuration and without requestedCashbackAmount and
                // tipAmount.
                var tRequest = new Request() { laneId = refundRequest.PinPadId, transactionAmount = refundRequest.TransactionAmount, cardHolderPresentCode = refundRequest.CardHolderPresentCode, clerkNumber = refundRequest.OperatorName, convenienceFeeAmount = refundRequest.ConvenienceFeeAmount, configuration = new ConfigOverride() { allowPartialApprovals = refundRequest.AllowPartialApprovals, checkForDuplicateTransactions = refundRequest.CheckForDuplicateTransactions, isGiftSupported = refundRequest.IsGiftSupported, isManualEntryAllowed = refundRequest.IsManualEntryAllowed, marketCode = refundRequest.MarketCode, promptForSignature = refundRequest.PromptForSignature }, displayTransactionAmount = refundRequest.DisplayTransactionAmount, invokeManualEntry = refundRequest.InvokeManualEntry, referenceNumber = refundRequest.ReferenceNumber, salesTaxAmount = refundRequest.SalesTaxAmount, shiftId = refundRequest.ShiftId, ticketNumber = refundRequest.TicketNumber };
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile);
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }


            OPS.RefundResponse refundResponse = new OPS.RefundResponse();
            CreateRefundResponse(actualResponse, ref refundResponse);
            return refundResponse;

        }

        /// <summary>
        /// Looks up transactions through the XML route only. It sets just the transaction type, the
        /// no-id sentinel and the QueryParameters string. MakeExpressRequest then picks the
        /// Reporting URIs and writes a Parameters block instead of the Transaction and Terminal
        /// blocks. The result is returned as an AuthorizationResponse filled by
        /// ExpressResponseClass.
        /// </summary>
        public OPS.AuthorizationResponse MakeTransactionInquiry(OPS.TransactionRequest request)
        {
            Program.logger.Information("MakeTransactionInqiry");
            ExpressRequest exRequest = new ExpressRequest();

            // MakeExpressRequest compares against this exact text to switch to the Reporting
            // routes and to choose its error message. Changing the text here would send inquiries
            // to the Transaction routes.
            exRequest.transactionType = "TransactionQuery";
            exRequest.TransactionID = "-1";
            // QueryParameters is a comma-separated list of name;value pairs. How it is split is
            // described where MakeExpressRequest parses it.
            exRequest.QueryParameters = request.QueryParameters;

            return MakeExpressRequest(exRequest);
        }

        /// <summary>
        /// Voids a transaction by its id with a POST to /api/v1/void/{TransactionId}; for example,
        /// TransactionId "123" gives /api/v1/void/123. The body carries lane, clerk,
        /// cardholder-present, reference, shift and ticket details and only marketCode under
        /// configuration. The reply goes through CreateVoidResponse.
        /// </summary>
        public OPS.VoidResponse MakeVoidRequest(OPS.VoidRequest _request)
        {
            OPS.VoidRequest request = _request;

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";
            string api = "/api/v1/void/" + request.TransactionId;

            Program.logger.Information("TriPos Void request received");
            Program.logger.Information("TriPos config path: " + configFile);
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                var configOverride = new ConfigOverride() { marketCode = request.MarketCode };
                var postBody2 = JsonConvert.SerializeObject(configOverride, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                // Only the fields set here reach the body. Amounts and other Request properties
                // left null are dropped by the serializer settings below.
                var tRequest = new Request() { cardHolderPresentCode = request.CardHolderPresentCode, clerkNumber = request.OperatorName, laneId = request.LaneId, configuration = new ConfigOverride() { marketCode = request.MarketCode }, referenceNumber = request.ReferenceNumber, shiftId = request.ShiftId, ticketNumber = request.TicketNumber };
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile);
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            OPS.VoidResponse voidResponse = new OPS.VoidResponse();
            CreateVoidResponse(actualResponse, ref voidResponse);
            return voidResponse;

        }

        /// <summary>
        /// Reverses a transaction with a POST to /api/v1/reversal/{TransactionId}/{PaymentType};
        /// for example, "123" and "p" give /api/v1/reversal/123/p. Both values are concatenated as
        /// given. The body is the void body plus transactionAmount and convenienceFeeAmount, and
        /// CreateReversalResponse maps the reply.
        /// </summary>
        public OPS.ReversalResponse MakeReversalRequest(OPS.ReversalRequest _request)
        {
            OPS.ReversalRequest request = _request;

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";
            string api = "/api/v1/reversal/" + request.TransactionId + "/" + request.PaymentType;

            Program.logger.Information("TriPos Reversal request received");
            Program.logger.Information("TriPos config path: " + configFile);
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                var configOverride = new ConfigOverride() { marketCode = request.MarketCode };
                var postBody2 = JsonConvert.SerializeObject(configOverride, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                var tRequest = new Request() { convenienceFeeAmount = request.ConvenienceFeeAmount, transactionAmount = request.TransactionAmount, cardHolderPresentCode = request.CardHolderPresentCode, clerkNumber = request.OperatorName, laneId = request.LaneId, configuration = new ConfigOverride() { marketCode = request.MarketCode }, referenceNumber = request.ReferenceNumber, shiftId = request.ShiftId, ticketNumber = request.TicketNumber };
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile);
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            OPS.ReversalResponse reversalResponse = new OPS.ReversalResponse();
            CreateReversalResponse(actualResponse, ref reversalResponse);
            return reversalResponse;

        }

        /// <summary>
        /// Posts to /api/v1/paymentAccount with only laneId, invokeManualEntry and
        /// paymentAccountReferenceNumber set on the body, so other properties left null are
        /// dropped. CreateTokenResponse maps the reply, including the PaymentAccountId and
        /// PaymentAccountReferenceNumber it returns.
        /// </summary>
        public OPS.TokenResponse MakeTokenRequest(OPS.TokenRequest _request)
        {
            OPS.TokenRequest request = _request;
            string api = "/api/v1/paymentAccount";

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";

            Program.logger.Information("TriPos Token Request received");
            try
            {
                if (api.Length == 0)
                {
                    throw new ArgumentNullException("api");
                }
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                // No amounts or configuration block are sent; the lane, the manual-entry flag and
                // the caller's reference number are the whole body.
                var tRequest = new Request() { laneId = request.LaneId, invokeManualEntry = request.InvokeManualEntry, paymentAccountReferenceNumber = request.PaymentAccountReferenceNumber };
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile);
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            OPS.TokenResponse tokenResponse = new OPS.TokenResponse();
            CreateTokenResponse(actualResponse, ref tokenResponse);
            return tokenResponse;

        }
        /// <summary>
        /// Deletes a stored payment account with an HTTP DELETE to
        /// /api/v1/paymentAccount/{PaymentAccountId}; for example, "A1" gives
        /// /api/v1/paymentAccount/A1. The JSON body still carries paymentAccountReferenceNumber and
        /// is signed, because SendRequest attaches content for every verb. The reply is mapped as a
        /// TokenResponse.
        /// </summary>
        public OPS.TokenResponse MakeTokenDeleteRequest(OPS.TokenDeleteRequest _request)
        {
            OPS.TokenDeleteRequest request = _request;
            string api = "/api/v1/paymentAccount";

            if (_request.PaymentAccountId.Length > 0)
            {
                api = api + "/" + _request.PaymentAccountId;
            }

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";

            Program.logger.Information("TriPos Token Request received");
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                var tRequest = new Request() { paymentAccountReferenceNumber = request.PaymentAccountReferenceNumber };
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                // The fifth argument switches SendRequest to HttpMethod.Delete. The comparison
                // ignores case.
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile, "delete");
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            OPS.TokenResponse tokenResponse = new OPS.TokenResponse();
            CreateTokenResponse(actualResponse, ref tokenResponse);
            return tokenResponse;

        }

        /// <summary>
        /// Handles authorizations and their follow-ups by one of two routes. With a
        /// PaymentAccountId it builds an XML request: a new authorization against that account, or,
        /// when Capture is true, a completion of TransactionId. Without one it posts JSON to
        /// /api/v1/authorization. With a non-empty TransactionId the path becomes
        /// .../{id}/completion when Capture is true and .../{id}/incremental when it is false; with
        /// an empty TransactionId the base path is used whatever Capture says. PaymentAccountId,
        /// TransactionId, Action and RequestIdToForward must be non-null.
        /// </summary>
        public OPS.AuthorizationResponse MakeAuthorizationRequest(OPS.AuthorizationRequest _request)
        {

            OPS.AuthorizationRequest request = _request;

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";
            string api = "/api/v1/authorization";

            if (request.PaymentAccountId.Length > 0)
            {

                ExpressRequest exRequest = new ExpressRequest();

                // These are the defaults for a new authorization. The Capture branch below
                // replaces all three.
                exRequest.transactionType = "CreditCardAuthorization";
                exRequest.Type = "authorizationResponse";
                exRequest.TransactionID = "-1";
                // Completion: the XML names the earlier transaction in a TransactionID element. A
                // caller TransactionId of "-1" is treated as the no-id sentinel and omitted.
                // PaymentAccountId is not copied in this case.
                if (request.Capture)
                {
                    exRequest.transactionType = "CreditCardAuthorizationCompletion";
                    exRequest.TransactionID = _request.TransactionId;
                    exRequest.Type = "authorizationCompletionResponse";
                }
                else
                {
                    // Only a new authorization ties the XML request to the stored payment account.
                    exRequest.PaymentAccountId = _request.PaymentAccountId;
                }

                // From here on, both XML cases send the same amounts, codes and terminal data.
                exRequest.useSalesTax = true;
                exRequest.SalesTaxAmount = _request.SalesTaxAmount;
                exRequest.TransactionAmount = _request.TransactionAmount;
                exRequest.MarketCode = _request.MarketCode;
                exRequest.ReferenceNumber = _request.ReferenceNumber;
                exRequest.TicketNumber = _request.TicketNumber;
                exRequest.AllowPartialApprovals = _request.AllowPartialApprovals;
                exRequest.PaymentType = _request.PaymentType;
                exRequest.SubmissionType = _request.SubmissionType;
                exRequest.NetworkTransactionID = _request.NetworkTransactionID;
                exRequest.CheckForDuplicateTransactions = _request.CheckForDuplicateTransactions;
                exRequest.PinPadId = _request.PinPadId;
                exRequest.CardPresentCode = _request.CardPresentCode;
                exRequest.CardHolderPresentCode = _request.CardHolderPresentCode;
                exRequest.CardInputCode = _request.CardInputCode;
                exRequest.CVVPresenceCode = _request.CVVPresenceCode;
                exRequest.TerminalCapabilityCode = _request.TerminalCapabilityCode;
                exRequest.TerminalEnvironmentCode = _request.TerminalEnvironmentCode;
                exRequest.MotoECICode = _request.MotoECICode;
                exRequest.TerminalType = _request.TerminalType;
                exRequest.TipAmount = _request.TipAmount;

                // Returns here, so the REST path, its query string and its logging are skipped for
                // every stored-account request.
                return MakeExpressRequest(exRequest);

            }
            else
            {
                // For example, TransactionId "123" with Capture true gives
                // /api/v1/authorization/123/completion; with Capture false it gives
                // /api/v1/authorization/123/incremental.
                if (request.TransactionId.Length > 0 && request.Capture)
                {
                    api = api + "/" + request.TransactionId + "/completion";
                }
                else if (request.TransactionId.Length > 0 && !request.Capture)
                {
                    api = api + "/" + request.TransactionId + "/incremental";
                }
            }

            // Same query-string handling as the sale. Action "x" and RequestIdToForward "r1"
            // append ?action=x&requestIdToForward=r1 after whichever path was chosen above.
            if (request.Action.Length > 0)
            {
                api = api + "?action=" + request.Action;
            }
            if (request.RequestIdToForward.Length > 0)
            {
                api = api + "&requestIdToForward=" + request.RequestIdToForward;
            }

            Program.logger.Information("TriPos Authorization request received");
            Program.logger.Information("TriPos config path: " + configFile);
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                // The same body is sent for new, completion and incremental calls. Compared with
                // the sale it leaves out allowDebit, confirmOriginalAmount, isGiftSupported,
                // thresholdAmount and requestedCashbackAmount.
                var tRequest = new Request() { laneId = request.PinPadId, transactionAmount = request.TransactionAmount, cardHolderPresentCode = request.CardHolderPresentCode, clerkNumber = request.OperatorName, convenienceFeeAmount = request.ConvenienceFeeAmount, configuration = new ConfigOverride() { allowPartialApprovals = request.AllowPartialApprovals, checkForDuplicateTransactions = request.CheckForDuplicateTransactions, isManualEntryAllowed = request.IsManualEntryAllowed, marketCode = request.MarketCode, promptForSignature = request.PromptForSignature }, displayTransactionAmount = request.DisplayTransactionAmount, invokeManualEntry = request.InvokeManualEntry, referenceNumber = request.ReferenceNumber, salesTaxAmount = request.SalesTaxAmount, shiftId = request.ShiftId, ticketNumber = request.TicketNumber, tipAmount = request.TipAmount };
                var postBody = JsonConvert.SerializeObject(tRequest, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                Program.logger.Information("Post Body: " + postBody);
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile);
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }


            OPS.AuthorizationResponse authorizationResponse = new OPS.AuthorizationResponse();
            CreateAuthorizationResponse(actualResponse, ref authorizationResponse);
            return authorizationResponse;

        }

        /// <summary>
        /// Removes a stored transaction with DELETE /api/v1/storedtransactions/{RequestIDToDelete};
        /// for example, "r1" gives /api/v1/storedtransactions/r1. The body is the empty string,
        /// which is still signed and attached as content. CreateStoredTransactionsResponse maps the
        /// reply and keeps the returned list as a JSON string.
        /// </summary>
        public OPS.StoredTransactionsResponse MakeDeleteStoredTransactionRequest(OPS.DeleteStoredTransaction _request)
        {
            OPS.DeleteStoredTransaction request = _request;
            string api = "/api/v1/storedtransactions";

            if (_request.RequestIDToDelete.Length > 0)
            {
                api = api + "/" + _request.RequestIDToDelete;
            }

            var contentTypeFromConfig = Program.Configuration.GetSection("TriPos:contentType");
            if (contentTypeFromConfig.Value != null)
            {
                contentType = contentTypeFromConfig.Value;
            }
            else
            {
                contentType = "application/json";
            }

            string actualResponse = "";

            Program.logger.Information("TriPos Token Request received");
            try
            {
                String requestUrl = String.Format("http://{0}:{1}{2}", address, port, api);
                Program.logger.Information("Request URL: " + requestUrl);
                var postBody = "";
                Program.logger.Information("Post Body: " + postBody);
                actualResponse = SendRequest(requestUrl, postBody, contentType, configFile, "delete");
            }
            catch (System.ObjectDisposedException ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                actualResponse = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            OPS.StoredTransactionsResponse storedTransactionResponse = new OPS.StoredTransactionsResponse();
            CreateStoredTransactionsResponse(actualResponse, ref storedTransactionResponse);
            return storedTransactionResponse;

        }

        /// <summary>
        /// Performs one signed REST call and returns the reply body as text. On every call it reads
        /// developerKey and developerSecret from the XML config file, builds the request with
        /// CreateRequestHeaders and waits synchronously for the reply. It then splices the
        /// generated nonce into the JSON so the Create*Response methods can surface it as Nonce.
        /// HTTP error statuses do not throw here; their body is returned and mapped like any other
        /// reply. verb selects DELETE when it equals "delete" in any case and POST otherwise.
        /// </summary>
        private string SendRequest(string url, string postBody, string contentType, string TriPosConfigFilePath, string verb = "post")
        {

            Program.logger.Information("SendRequest");
            string responseBody = "";
            // Filled by CreateRequestHeaders through ref, so the nonce placed in the authorization
            // header is the same one inserted into the reply.
            string nonce = "";


            XmlDocument doc = new XmlDocument();
            // The file is parsed before the try block. A missing or malformed file throws straight
            // to the calling Make* method, which rewraps it.
            doc.Load(TriPosConfigFilePath);
            XmlNodeList nodelist = doc.GetElementsByTagName("developerKey");

            // Only the first developerKey element is used, through its inner XML text;
            // developerSecret below is read the same way.
            string developerKey = nodelist[0].InnerXml;

            XmlNodeList list = doc.GetElementsByTagName("developerSecret");

            string developerSecret = list[0].InnerXml;

            // Empty values fail fast with EmptyConfig before any connection is opened.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(developerKey) || string.IsNullOrEmpty(developerSecret))
            {
                Program.logger.Error("Error:  " + EmptyConfig);
                Program.logger.Error("Make sure the following are defined in " + TriPosConfigFilePath + " developerKey, developerSecret");
                throw new Exception(EmptyConfig);
            }

            try
            {

                HttpResponseMessage response = null;
                // A new HttpClient is created per call and disposed when the block ends. The
                // response is read after that, which is possible because SendAsync buffers the
                // whole body by default.
                using (HttpClient client = new HttpClient())
                {
                    // For example, "DELETE" or "Delete" give HttpMethod.Delete, while "post",
                    // "put" or any other text stays POST.
                    HttpMethod httpVerb = HttpMethod.Post;
                    if (verb.Equals("delete", StringComparison.OrdinalIgnoreCase))
                    {
                        httpVerb = HttpMethod.Delete;
                    }
                    // The Uri constructor throws for a malformed host or port string. That happens
                    // inside the outer try, so it reaches the caller as a plain Exception with the
                    // same message.
                    HttpRequestMessage request = new HttpRequestMessage(httpVerb, new Uri(url));
                    // Must run after the method and URI are fixed, because both are read from the
                    // message and passed to AuthorizationHeader.Create.
                    CreateRequestHeaders(request, postBody, contentType, developerKey, developerSecret, ref nonce);

                    Program.logger.Information("Request Headers:  " + request.Headers.ToString());
                    Program.logger.Information("Sending Message");
                    try
                    {

                        // Wait blocks the calling thread until the send finishes. A failure
                        // arrives wrapped in an AggregateException, which is logged with the port
                        // hint and rethrown unchanged.
                        Task<HttpResponseMessage> _response = client.SendAsync(request);
                        _response.Wait();
                        Program.logger.Information("Waiting for response");
                        response = _response.Result;

                    }
                    catch (Exception ex)
                    {
                        Program.logger.Error(VerifyPortNumber + " (" + ex.ToString() + ")");
                        throw;
                    }
                }

                // Reading the content is also waited on synchronously, so the whole method is
                // blocking.
                Task<string> responseContent = response.Content.ReadAsStringAsync();
                responseContent.Wait();

                responseBody = responseContent.Result;
                // Inserts the nonce as the first property of a JSON object reply. With nonce "n1",
                // the body {"a":1} becomes {"nonce":"n1","a":1}.
                string nonceToInsert = "{\"nonce\":\"" + nonce + "\",";
                int indexOfOpenBrace = responseBody.IndexOf("{");
                // The insert happens only when the first character is "{". A reply that begins
                // with whitespace or any other character is returned unchanged and carries no
                // nonce.
                if (indexOfOpenBrace == 0)
                {
                    responseBody = responseBody.Substring(0, indexOfOpenBrace) + nonceToInsert + responseBody.Substring(indexOfOpenBrace + 1);
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                responseBody = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                responseBody = ex.Message;
                Program.logger.Error(ex.Message);
                throw new Exception(ex.Message);
            }

            return responseBody;

        }

        /// <summary>
        /// Generates a fresh GUID nonce, hands it back through ref and builds the tp-authorization
        /// value with AuthorizationHeader.Create. Create receives the request headers, URI, body,
        /// method, the fixed version and algorithm strings, the nonce, the current UTC time and the
        /// developer credentials. The method then adds the application identity headers and sets
        /// the body. The string passed to Create is the same one placed in StringContent, so the
        /// two must not diverge.
        /// </summary>
        private void CreateRequestHeaders(HttpRequestMessage message, string postBody, string contentType, string developerKey, string developerSecret, ref string nonce)
        {
            Program.logger.Information("CreateRequestHeaders");
            // Guid.ToString() gives 36 characters: 32 hex digits in groups of 8-4-4-4-12 separated
            // by hyphens.
            nonce = Guid.NewGuid().ToString();
            // ToString("O") produces round-trip ISO 8601 text. Because the value comes from
            // UtcNow, it ends in Z.
            var auth = AuthorizationHeader.Create(message.Headers, message.RequestUri, postBody, message.Method.Method, "1.0", "TP-HMAC-SHA1", nonce, DateTime.UtcNow.ToString("O"), developerKey, developerSecret);

            // tp-authorization is added only after Create has read message.Headers, so it is not
            // among the headers Create was given.
            message.Headers.Add("tp-authorization", auth.ToString());
            message.Headers.Add("tp-application-id", appId);
            // Application name and version come from Program and are sent on every REST call; the
            // XML route writes the same pair into its Application block.
            message.Headers.Add("tp-application-name", Program.applicationName);
            message.Headers.Add("tp-application-version", Program.applicationVersion);
            // Always sent as true. Any _logs in the reply are copied to Logs as a JSON string by
            // the Create*Response methods.
            message.Headers.Add("tp-return-logs", "true");
            // accept uses the same media type as the body. The Create*Response methods can only
            // parse JSON replies.
            message.Headers.Add("accept", contentType);

            // Content is set for every verb, including DELETE. StringContent supplies the
            // Content-Type header from contentType with a UTF-8 charset.
            message.Content = new StringContent(postBody, Encoding.UTF8, contentType);

        }

        /// <summary>
        /// Sends one XML request over WebRequest and returns an AuthorizationResponse. It picks a
        /// target URI and a namespace URI from configuration and reads account credentials from the
        /// XML config file. It then writes the XML by hand, cuts the Response element out of the
        /// reply, converts it to JSON and lets ExpressResponseClass fill the result. Missing URIs
        /// and network or HTTP errors return a result instead of throwing, while a reply that is
        /// not well-formed XML throws to the caller.
        /// </summary>
        private OPS.AuthorizationResponse MakeExpressRequest(ExpressRequest _request)
        {

            Program.logger.Information("ExpressRequest");
            string requestBody = "";
            string requestUri = "";
            string productionUri = "";
            OPS.AuthorizationResponse results = new OPS.AuthorizationResponse();

            // The Cert URI is preferred as the POST target, and the Production URI fills in only
            // when no Cert URI is set. The Production URI is always used as the xmlns of the root
            // element. For example, Cert A with Production B sends to A with xmlns B, and
            // Production B alone sends to B with xmlns B.
            var transactionRoute = Program.Configuration.GetSection("TriPos:XmlXsds:Cert:Transaction");
            if (transactionRoute.Value != null)
            {
                requestUri = transactionRoute.Value;
            }

            transactionRoute = Program.Configuration.GetSection("TriPos:XmlXsds:Production:Transaction");
            if (transactionRoute.Value != null)
            {
                productionUri = transactionRoute.Value;
                if (requestUri == null || requestUri.Length == 0)
                {
                    requestUri = transactionRoute.Value;

                }
            }

            // Queries use the Reporting routes instead of the Transaction routes, so the
            // Transaction URI chosen above is cleared first.
            if (_request.transactionType == "TransactionQuery")
            {
                requestUri = "";
                transactionRoute = Program.Configuration.GetSection("TriPos:XmlXsds:Cert:Reporting");
                if (transactionRoute.Value != null)
                {
                    requestUri = transactionRoute.Value;
                }

                // If Production:Reporting has no value, productionUri keeps the
                // Production:Transaction value read above, so the namespace falls back to it.
                transactionRoute = Program.Configuration.GetSection("TriPos:XmlXsds:Production:Reporting");
                if (transactionRoute.Value != null)
                {
                    productionUri = transactionRoute.Value;
                    // The production Reporting URI is used only when no Reporting cert URI is
                    // set.
                    if (requestUri == null || requestUri.Length == 0)
                    {
                        requestUri = transactionRoute.Value;

                    }
                }
            }


            // Both URIs must be non-empty. When either is missing, the error is logged, no request
            // is sent and the still-empty results object is returned.
            if (requestUri == null || productionUri == null || requestUri.Length == 0 || productionUri.Length == 0)
            {
                // The message names the Production key even when it is the Cert or target URI that
                // is empty.
                var msg_1 = "TriPos:XmlXsds:Production:Transaction has not been defined in the appsettings file.  Cannot continue";
                if (_request.transactionType == "TransactionQuery")
                {
                    msg_1 = "TriPos:XmlXsds:Production:Reporting has not been defined in the appsettings file.  Cannot continue";
                }
                Program.logger.Error(msg_1);
                return results;
            }


            XmlDocument doc = new XmlDocument();
            // Credentials come from the same XML file as the developer key. The file is parsed
            // outside the try below, so a missing file or a missing accountId, accountToken or
            // acceptorId element throws to the caller.
            doc.Load(configFile);
            XmlNodeList nodelist = doc.GetElementsByTagName("accountId");

            // Only the first matching element is used, through its inner XML, and it is written
            // into the request as is.
            string accountId = nodelist[0].InnerXml;

            XmlNodeList list = doc.GetElementsByTagName("accountToken");

            string accountToken = list[0].InnerXml;

            XmlNodeList list2 = doc.GetElementsByTagName("acceptorId");

            string acceptorId = list2[0].InnerXml;

            string responseBody = "";
            try
            {

                // Holds the opening and closing root tags in turn.
                String request_text = "";

                //  Send an http request formatted in XML, using the requestUrl
                System.Net.WebRequest req = System.Net.WebRequest.Create(requestUri);

                //  Configure the http request object
                req.Method = "POST";
                // The content type is fixed to text/xml and does not follow TriPos:contentType.
                req.ContentType = "text/xml";

                //  Populate the request stream with the actual text of the xml request
                System.IO.StreamWriter requestWriter = new System.IO.StreamWriter(req.GetRequestStream());

                // The root element is named by transactionType and carries the namespace URI in
                // single quotes. For example, "CreditCardSale" produces an opening <CreditCardSale
                // tag, closed by the matching end tag written after the body.
                request_text = String.Format("<{0}  xmlns='{1}'>", _request.transactionType, productionUri);
                requestWriter.Write(request_text);
                // The credentials and application identity blocks come first in every request,
                // before either the Parameters block or the Transaction and Terminal blocks.
                requestWriter.Write("<Credentials>");
                requestWriter.Write("<AccountID>");
                requestWriter.Write(accountId);
                requestWriter.Write("</AccountID>");
                requestWriter.Write("<AccountToken>");
                requestWriter.Write(accountToken);
                requestWriter.Write("</AccountToken>");
                requestWriter.Write("<AcceptorID>");
                requestWriter.Write(acceptorId);
                requestWriter.Write("</AcceptorID>");
                requestWriter.Write("</Credentials>");
                requestWriter.Write("<Application>");
                requestWriter.Write("<ApplicationID>");
                requestWriter.Write(appId);
                requestWriter.Write("</ApplicationID>");
                requestWriter.Write("<ApplicationName>");
                requestWriter.Write(Program.applicationName);
                requestWriter.Write("</ApplicationName>");
                requestWriter.Write("<ApplicationVersion>");
                requestWriter.Write(Program.applicationVersion);
                requestWriter.Write("</ApplicationVersion>");
                requestWriter.Write("</Application>");

                // A non-empty QueryParameters makes this a query. Only a Parameters block follows,
                // and the payment account, transaction and terminal blocks are not written.
                if (_request.QueryParameters != null && _request.QueryParameters.Length > 0)
                {
                    requestWriter.Write("<Parameters>");
                    // Each comma-separated item is split at its first ';' into an element name and
                    // a value. For example, "TransactionID;123,ReferenceNumber;a;b" writes
                    // <TransactionID>123</TransactionID><ReferenceNumber>a;b</ReferenceNumber>. A
                    // comma always starts a new item, so values cannot contain commas.
                    string[] queryParameters = _request.QueryParameters.Split(',');
                    string qpixml = "";
                    foreach (string parameter in queryParameters)
                    {
                        string tran = "";
                        string idvalue = "";
                        string apiqp = "";
                        int loc = parameter.IndexOf(';');
                        if (-1 != loc)
                        {
                            idvalue = parameter.Substring(loc + 1);
                            tran = parameter.Substring(0, loc);
                        }
                       
                        // EncodeLocalName turns the name into a legal XML name; a space becomes
                        // _x0020_, so "Ref No" gives <Ref_x0020_No>. XmlText escapes the value.
                        apiqp = String.Format("<{0}>{1}</{0}>", XmlConvert.EncodeLocalName(tran), XmlText(idvalue));
                        qpixml += apiqp;
                    }
                    // The pairs are collected first and written as one string inside Parameters.
                    requestWriter.Write(qpixml);
                    requestWriter.Write("</Parameters>");
                }
                else
                {

                    // The account block is written only for a non-null, non-empty
                    // PaymentAccountId. Authorization completions do not copy one from the
                    // request.
                    if (_request.PaymentAccountId != null && _request.PaymentAccountId.Length > 0)
                    {
                        requestWriter.Write("<PaymentAccount>");
                        requestWriter.Write("<PaymentAccountID>");
                        requestWriter.Write(XmlText(_request.PaymentAccountId));
                        requestWriter.Write("</PaymentAccountID>");
                        requestWriter.Write("</PaymentAccount>");
                    }

                    requestWriter.Write("<Transaction>");
                    requestWriter.Write("<TransactionAmount>");
                    // Amounts always have two decimals: 12.5 is written as 12.50. The invariant
                    // culture is used, so the decimal separator is always a point.
                    requestWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:0.00}", _request.TransactionAmount));
                    requestWriter.Write("</TransactionAmount>");

                    // "-1" is the no-id sentinel set by the sale, new-authorization and inquiry
                    // paths. Any other value, including an empty string, is written as an element.
                    if (_request.TransactionID != "-1")
                    {
                        requestWriter.Write("<TransactionID>");
                        requestWriter.Write(XmlText(_request.TransactionID));
                        requestWriter.Write("</TransactionID>");
                    }
                    // The sale and authorization paths set useSalesTax to true, so for them
                    // SalesTaxAmount is always written, formatted like the amount.
                    if (_request.useSalesTax)
                    {
                        requestWriter.Write("<SalesTaxAmount>");
                        requestWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:0.00}", _request.SalesTaxAmount));
                        requestWriter.Write("</SalesTaxAmount>");
                    }
                    // TipAmount is written unconditionally in the same two-decimal invariant form.
                    requestWriter.Write("<TipAmount>");
                    requestWriter.Write(String.Format(CultureInfo.InvariantCulture, "{0:0.00}", _request.TipAmount));
                    requestWriter.Write("</TipAmount>");
                    requestWriter.Write("<MarketCode>");
                    // MarketCode is parsed by name into the private enum below and written as its
                    // number; for example, "Retail" becomes 7 and "QSR" becomes 8. The match is
                    // case-sensitive. A numeric string such as "7" is also accepted, and an
                    // unknown name throws, which the general catch below turns into an error
                    // result.
                    requestWriter.Write((int)Enum.Parse(typeof(MarketCode), _request.MarketCode));
                    requestWriter.Write("</MarketCode>");
                    requestWriter.Write("<ReferenceNumber>");
                    requestWriter.Write(XmlText(_request.ReferenceNumber));
                    requestWriter.Write("</ReferenceNumber>");
                    requestWriter.Write("<TicketNumber>");
                    requestWriter.Write(XmlText(_request.TicketNumber));
                    requestWriter.Write("</TicketNumber>");
                    // Written as 1 when partial approvals are allowed and 0 otherwise.
                    requestWriter.Write("<PartialApprovedFlag>");
                    if (_request.AllowPartialApprovals)
                    {
                        requestWriter.Write(1);
                    }
                    else
                    {
                        requestWriter.Write(0);
                    }
                    requestWriter.Write("</PartialApprovedFlag>");
                    requestWriter.Write("<PaymentType>");
                    requestWriter.Write(XmlText(_request.PaymentType));
                    requestWriter.Write("</PaymentType>");
                    requestWriter.Write("<SubmissionType>");
                    requestWriter.Write(XmlText(_request.SubmissionType));
                    requestWriter.Write("</SubmissionType>");
                    requestWriter.Write("<NetworkTransactionID>");
                    requestWriter.Write(XmlText(_request.NetworkTransactionID));
                    requestWriter.Write("</NetworkTransactionID>");
                    // Inverted relative to the request, since the element is a disable flag:
                    // CheckForDuplicateTransactions true writes 0 and false writes 1.
                    requestWriter.Write("<DuplicateCheckDisableFlag>");
                    if (_request.CheckForDuplicateTransactions)
                    {
                        requestWriter.Write(0);
                    }
                    else
                    {
                        requestWriter.Write(1);
                    }
                    requestWriter.Write("</DuplicateCheckDisableFlag>");
                    requestWriter.Write("</Transaction>");
                    requestWriter.Write("<Terminal>");
                    requestWriter.Write("<TerminalID>");
                    // PinPadId is sent as TerminalID.
                    requestWriter.Write(XmlText(_request.PinPadId));
                    requestWriter.Write("</TerminalID>");
                    requestWriter.Write("<CardPresentCode>");
                    requestWriter.Write(XmlText(_request.CardPresentCode));
                    requestWriter.Write("</CardPresentCode>");
                    requestWriter.Write("<CardholderPresentCode>");
                    // Parsed by name like MarketCode; for example, "Present" becomes 2 and
                    // "ECommerce" becomes 7.
                    requestWriter.Write((int)Enum.Parse(typeof(CardHolderPresentCode), _request.CardHolderPresentCode));
                    requestWriter.Write("</CardholderPresentCode>");
                    requestWriter.Write("<CardInputCode>");
                    requestWriter.Write(XmlText(_request.CardInputCode));
                    requestWriter.Write("</CardInputCode>");
                    requestWriter.Write("<CVVPresenceCode>");
                    requestWriter.Write(XmlText(_request.CVVPresenceCode));
                    requestWriter.Write("</CVVPresenceCode>");
                    requestWriter.Write("<TerminalCapabilityCode>");
                    requestWriter.Write(XmlText(_request.TerminalCapabilityCode));
                    requestWriter.Write("</TerminalCapabilityCode>");
                    requestWriter.Write("<TerminalEnvironmentCode>");
                    requestWriter.Write(XmlText(_request.TerminalEnvironmentCode));
                    requestWriter.Write("</TerminalEnvironmentCode>");
                    requestWriter.Write("<MotoECICode>");
                    requestWriter.Write(XmlText(_request.MotoECICode));
                    requestWriter.Write("</MotoECICode>");
                    // -1 is the sentinel for no terminal type. Any other value is written as a
                    // number.
                    if (-1 != _request.TerminalType)
                    {
                        requestWriter.Write("<TerminalType>");
                        requestWriter.Write(_request.TerminalType);
                        requestWriter.Write("</TerminalType>");
                    }

                    requestWriter.Write("</Terminal>");
                }

                // The end tag reuses transactionType, so the root element always closes with the
                // name it opened with.
                request_text = String.Format("</{0}>", _request.transactionType);
                requestWriter.Write(request_text);


                // Closing the writer flushes the XML into the request stream and ends it. This
                // must happen before GetResponse, which sends the request and waits for the reply.
                requestWriter.Close();


                // Create a response from the request object.
                System.Net.WebResponse resp = req.GetResponse();

                // Open the response as a stream.
                System.IO.StreamReader respReader = new System.IO.StreamReader(resp.GetResponseStream());

                // Trimmed so leading whitespace does not reach the parse below. The full reply is
                // logged before any cutting.
                responseBody = respReader.ReadToEnd().Trim();
                Program.logger.Information(responseBody);

                resp.GetResponseStream().Close();

            }
            catch (System.Net.WebException ex)
            {

                // WebRequest reports HTTP error statuses as a WebException with status
                // ProtocolError, so those failures land here as well.
                Program.logger.Error("A WebException has been caught:  " + ex.ToString());

                System.Net.WebExceptionStatus status = ex.Status;

                if (status == System.Net.WebExceptionStatus.ProtocolError)
                {
                    Program.logger.Error("The server returned protocol error ");
                    // ex.Response is the HttpWebResponse for a protocol error; its numeric and
                    // named status code are logged together.
                    HttpWebResponse httpResponse = (HttpWebResponse)ex.Response;
                    Program.logger.Error(((int)httpResponse.StatusCode).ToString() + " - " + httpResponse.StatusCode.ToString());
                }
                if (status == System.Net.WebExceptionStatus.NameResolutionFailure)
                {
                    Program.logger.Error("The server returned NameResolutionFailure.  Make sure you have an internet connection");
                    // Only a name-resolution failure marks the result offline. Every WebException
                    // becomes an error result with the full exception text in Errors, and nothing
                    // is thrown.
                    results.IsOffline = true;
                }
                results.Errors = ex.ToString();
                results.HasErrors = true;
                results.IsApproved = false;

                return results;
            }
            catch (Exception ex)
            {
                // Any other failure is also returned as an error result rather than thrown. This
                // includes an unknown MarketCode or CardHolderPresentCode name and an unreachable
                // target.
                Program.logger.Error("exception: " + ex.Message);
                results.Errors = ex.ToString();
                results.HasErrors = true;
                results.IsApproved = false;

                return results;

            }
                      
            XmlDocument myDataSource = new XmlDocument();
            
            // Keeps only the Response element. For example, "<X><Response><a/></Response></X>"
            // becomes "<Response><a/></Response>". The 11 added to the end index is the length of
            // "</Response>", so the end tag is kept. The search ignores case, and a reply without
            // a "<Response>" start tag is parsed whole.
            int tagIndex = responseBody.IndexOf("<Response>", StringComparison.CurrentCultureIgnoreCase);
            if (-1 != tagIndex)
            {
                responseBody = responseBody.Substring(tagIndex);
                tagIndex = responseBody.IndexOf("</Response>", StringComparison.CurrentCultureIgnoreCase);
                responseBody = responseBody.Substring(0, tagIndex + 11);

            }
            // This parse and the JSON steps below run outside any try, so malformed XML throws an
            // XmlException to the caller.
            myDataSource.LoadXml(responseBody);

            // SerializeXmlNode names the top JSON property after the root element, for example
            // {"Response":{...}}, and turns child elements into nested properties.
            string jsonString = JsonConvert.SerializeXmlNode(myDataSource);

            ExpressResponseClass response;

            try
            {
                response = JsonConvert.DeserializeObject<ExpressResponseClass>(jsonString);

            }
            catch (JsonSerializationException ex)
            {
                // Rethrown as a plain Exception carrying the serializer's message.
                throw new Exception(ex.Message);
            }
            // Stamps the label chosen by the calling route, for example "saleResponse" or
            // "authorizationCompletionResponse", onto the parsed Response before conversion.
            if (response.Response != null)
            {
                response.Response._type = _request.Type;
            }

            // ConvertToAuthorizationResponse fills results. Processor is dereferenced just after,
            // so it must be non-null once the conversion returns.
            response.ConvertToAuthorizationResponse(ref results);
            // RawResponse keeps the JSON form and Processor.RawResponse keeps the trimmed XML, so
            // both views of the reply are available to callers.
            results.RawResponse = jsonString;
            results.Processor.RawResponse = responseBody;
            return results;

        }

        /// <summary>
        /// Converts any value to escaped text for XML element content. Convert.ToString gives ""
        /// for null, and SecurityElement.Escape replaces &lt; &gt; &amp; " ' with entities; for
        /// example, "A&amp;B" becomes "A&amp;amp;B".
        /// </summary>
        private static string XmlText(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// Deserializes a REST reply and copies it into the caller's OPS response object. Reference
        /// fields are copied only when non-null, so the target keeps its own values for anything
        /// the reply omits. Amounts, status flags and PinVerified are assigned whether or not the
        /// reply had them. Emv, Signature and Processor objects are created only when present, and
        /// the error, warning, link and log collections are stored as one-line JSON strings. It
        /// returns true whenever it returns; failures throw.
        /// </summary>
        private bool CreateAuthorizationResponse(string actualResponse, ref OPS.AuthorizationResponse authorizationResponse)
        {

            AuthorizationResponseClass response;

            try
            {
                // Only JsonSerializationException is rewrapped. Other JSON reader errors propagate
                // with their own type.
                response = JsonConvert.DeserializeObject<AuthorizationResponseClass>(actualResponse);
            }
            catch (JsonSerializationException ex)
            {
                throw new Exception(ex.Message);
            }

            // RawResponse is the body exactly as SendRequest returned it, including the spliced
            // nonce property.
            authorizationResponse.RawResponse = actualResponse;

            if (response.ApprovalNumber != null)
            {
                authorizationResponse.ApprovalNumber = response.ApprovalNumber;
            }

            // These amounts are assigned unconditionally, so a reply without them sets whatever
            // value the deserializer produced for a missing field.
            authorizationResponse.ApprovedAmount = response.ApprovedAmount;
            authorizationResponse.BalanceAmount = response.BalanceAmount;
            
            
            if (response.BalanceCurrencyCode != null)
            {
                authorizationResponse.BalanceCurrencyCode = response.BalanceCurrencyCode;
            }

            if (response.BinValue != null)
            {
                authorizationResponse.BinValue = response.BinValue;
            }

            if (response.CardHolderName != null)
            {
                authorizationResponse.CardHolderName = response.CardHolderName;
            }

            if (response.CardLogo != null)
            {
                authorizationResponse.CardLogo = response.CardLogo;
            }

            authorizationResponse.ConvenienceFeeAmount = response.ConvenienceFeeAmount;
           
            if (response.CurrencyCode != null)
            {
                authorizationResponse.CurrencyCode = response.CurrencyCode;
            }

            if (response.EbtType != null)
            {
                authorizationResponse.EbtType = response.EbtType;
            }

            
            // A new Emv replaces the target's only when the reply has an emv object. Otherwise any
            // existing Emv on the target is left as it was.
            if (response.emv != null)
            {
                authorizationResponse.Emv = new OPS.Emv();
                if (response.emv.applicationIdentifier != null)
                {
                    authorizationResponse.Emv.ApplicationIdentifier = response.emv.applicationIdentifier;
                }
                if (response.emv.applicationLabel != null)
                {
                    authorizationResponse.Emv.ApplicationLabel = response.emv.applicationLabel;
                }
                if (response.emv.applicationPreferredName != null)
                {
                    authorizationResponse.Emv.ApplicationPreferredName = response.emv.applicationPreferredName;
                }
                if (response.emv.applicationTransactionCounter != null)
                {
                    authorizationResponse.Emv.ApplicationTransactionCounter = response.emv.applicationTransactionCounter;
                }
                if (response.emv.cryptogram != null)
                {
                    authorizationResponse.Emv.Cryptogram = response.emv.cryptogram;
                }
                if (response.emv.issuerCodeTableIndex != null)
                {
                    authorizationResponse.Emv.IssuerCodeTableIndex = response.emv.issuerCodeTableIndex;
                }
                if (response.emv.pinBypassed != null)
                {
                    authorizationResponse.Emv.PinBypassed = response.emv.pinBypassed;
                }
            }

            if (response.EntryMode != null)
            {
                authorizationResponse.EntryMode = response.EntryMode;
            }
            if (response.ExpirationMonth != null)
            {
                authorizationResponse.ExpirationMonth = response.ExpirationMonth;
            }
            if (response.ExpirationYear != null)
            {
                authorizationResponse.ExpirationYear = response.ExpirationYear;
            }
            if (response.FsaCard != null)
            {
                authorizationResponse.FsaCard = response.FsaCard;
            }

            // These flags are assigned whether or not the reply contained them.
            authorizationResponse.HasErrors = response.HasErrors;
            authorizationResponse.IsApproved = response.IsApproved;
            authorizationResponse.IsCardInserted = response.IsCardInserted;
            authorizationResponse.IsOffline = response.IsOffline;

            if (response.MerchantId != null)
            {
                authorizationResponse.MerchantId = response.MerchantId;
            }
            if (response.NetworkLabel != null)
            {
                authorizationResponse.NetworkLabel = response.NetworkLabel;
            }
            if (response.PaymentType != null)
            {
                authorizationResponse.PaymentType = response.PaymentType;
            }

            authorizationResponse.PinVerified = response.PinVerified;

           

            // Signature follows the same pattern: it is rebuilt only when the reply has one,
            // copying data, format and status code when each is non-null.
            if (response.signature != null)
            {
                authorizationResponse.Signature = new OPS.Signature();
                if (response.signature.data != null)
                {
                    authorizationResponse.Signature.Data = response.signature.data;
                }
                if (response.signature.format != null)
                {
                    authorizationResponse.Signature.Format= response.signature.format;
                }
                if (response.signature.statusCode != null)
                {
                    authorizationResponse.Signature.StatusCode = response.signature.statusCode;
                }
            }

            if (response.StatusCode != null)
            {
                authorizationResponse.StatusCode = response.StatusCode;
            }

            authorizationResponse.SubTotalAmount = response.SubTotalAmount;
            if (response.TerminalId != null)
            {
                authorizationResponse.TerminalId = response.TerminalId;
            }

            authorizationResponse.TipAmount = response.TipAmount;
            authorizationResponse.TotalAmount = response.TotalAmount;

            if (response.transactionDateTime != null)
            {
                authorizationResponse.TransactionDateTime = response.transactionDateTime;
            }
            if (response.TransactionId != null)
            {
                authorizationResponse.TransactionId = response.TransactionId;
            }
            if (response.Type != null)
            {
                authorizationResponse.Type = response.Type;
            }

            if (response.AccountNumber != null)
            {
                authorizationResponse.AccountNumber = response.AccountNumber;
            }
            // The collections are reserialized with Formatting.None and nulls omitted, so callers
            // receive one-line JSON strings instead of objects.
            if (response._errors != null)
            {
                authorizationResponse.Errors = JsonConvert.SerializeObject(response._errors, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._warnings != null)
            {
                authorizationResponse.Warnings = JsonConvert.SerializeObject(response._warnings, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._links != null)
            {
                authorizationResponse.Links = JsonConvert.SerializeObject(response._links, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._logs != null)
            {
                authorizationResponse.Logs = JsonConvert.SerializeObject(response._logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            // Processor is rebuilt from the reply's _processor. Its logs and processorLogs become
            // JSON strings like the top-level collections, and its other fields are copied when
            // non-null.
            if (response._processor != null)
            {
                authorizationResponse.Processor = new OPS.Processor();
                if (response._processor.expressResponseCode != null)
                {
                    authorizationResponse.Processor.ExpressResponseCode = response._processor.expressResponseCode;
                }
                if (response._processor.expressResponseMessage != null)
                {
                    authorizationResponse.Processor.ExpressResponseMessage = response._processor.expressResponseMessage;
                }
                if (response._processor.hostResponseCode != null)
                {
                    authorizationResponse.Processor.HostResponseCode = response._processor.hostResponseCode;
                }
                if (response._processor.hostResponseMessage != null)
                {
                    authorizationResponse.Processor.HostResponseMessage = response._processor.hostResponseMessage;
                }
                if (response._processor.logs != null)
                {
                    authorizationResponse.Processor.Logs = JsonConvert.SerializeObject(response._processor.logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorLogs != null)
                {
                    authorizationResponse.Processor.ProcessorLogs = JsonConvert.SerializeObject(response._processor.processorLogs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorRawResponse != null)
                {
                    authorizationResponse.Processor.ProcessorRawResponse = response._processor.processorRawResponse ;
                }
                if (response._processor.processorReferenceNumber != null)
                {
                    authorizationResponse.Processor.ProcessorReferenceNumber = response._processor.processorReferenceNumber;
                }
                if (response._processor.processorRequestFailed != null)
                {
                    authorizationResponse.Processor.ProcessorRequestFailed = response._processor.processorRequestFailed;
                }
                if (response._processor.processorRequestWasApproved != null)
                {
                    authorizationResponse.Processor.ProcessorRequestWasApproved = response._processor.processorRequestWasApproved;
                }
                if (response._processor.processorResponseCode != null)
                {
                    authorizationResponse.Processor.ProcessorResponseCode = response._processor.processorResponseCode;
                }
                if (response._processor.processorResponseMessage != null)
                {
                    authorizationResponse.Processor.ProcessorResponseMessage = response._processor.processorResponseMessage;
                }
                if (response._processor.rawResponse != null)
                {
                    authorizationResponse.Processor.RawResponse = response._processor.rawResponse;
                }  
            }

            // Nonce is the property SendRequest spliced into the body, so it matches the nonce
            // sent in this request's authorization header.
            if (response.Nonce != null)
            {
                authorizationResponse.Nonce = response.Nonce;
            }

            return true;

        }

        /// <summary>
        /// Applies the same copy rules as CreateAuthorizationResponse to a token reply. It reads no
        /// amounts, EMV or signature data, but carries over PaymentAccountId and
        /// PaymentAccountReferenceNumber. The parameter named authorizationResponse holds the
        /// TokenResponse being filled.
        /// </summary>
        private bool CreateTokenResponse(string actualResponse, ref OPS.TokenResponse authorizationResponse)
        {

            TokenResponseClass response;

            try
            {
                response = JsonConvert.DeserializeObject<TokenResponseClass>(actualResponse);
            }
            catch (JsonSerializationException ex)
            {
                throw new Exception(ex.Message);
            }

            // The raw body is stored before any field copy, so it is set even if a later step
            // throws.
            authorizationResponse.RawResponse = actualResponse;

            if (response.ApprovalNumber != null)
            {
                authorizationResponse.ApprovalNumber = response.ApprovalNumber;
            }
    

            if (response.BinValue != null)
            {
                authorizationResponse.BinValue = response.BinValue;
            }

            if (response.CardHolderName != null)
            {
                authorizationResponse.CardHolderName = response.CardHolderName;
            }

            if (response.CardLogo != null)
            {
                authorizationResponse.CardLogo = response.CardLogo;
            }
           
            if (response.EntryMode != null)
            {
                authorizationResponse.EntryMode = response.EntryMode;
            }
            if (response.ExpirationMonth != null)
            {
                authorizationResponse.ExpirationMonth = response.ExpirationMonth;
            }
            if (response.ExpirationYear != null)
            {
                authorizationResponse.ExpirationYear = response.ExpirationYear;
            }
            if (response.FsaCard != null)
            {
                authorizationResponse.FsaCard = response.FsaCard;
            }

            // HasErrors, IsApproved and IsOffline are always assigned. The token reply has no
            // IsCardInserted or PinVerified mapping.
            authorizationResponse.HasErrors = response.HasErrors;
            authorizationResponse.IsApproved = response.IsApproved;
            authorizationResponse.IsOffline = response.IsOffline;

            if (response.MerchantId != null)
            {
                authorizationResponse.MerchantId = response.MerchantId;
            }            
            if (response.PaymentAccountId != null)
            {
                authorizationResponse.PaymentAccountId = response.PaymentAccountId;
            }
            if (response.PaymentAccountReferenceNumber != null)
            {
                authorizationResponse.PaymentAccountReferenceNumber = response.PaymentAccountReferenceNumber;
            }
                   
            if (response.StatusCode != null)
            {
                authorizationResponse.StatusCode = response.StatusCode;
            }
         
            if (response.TerminalId != null)
            {
                authorizationResponse.TerminalId = response.TerminalId;
            }

            if (response.transactionDateTime != null)
            {
                authorizationResponse.TransactionDateTime = response.transactionDateTime;
            }
            if (response.TransactionId != null)
            {
                authorizationResponse.TransactionId = response.TransactionId;
            }
            if (response.Type != null)
            {
                authorizationResponse.Type = response.Type;
            }

            if (response.AccountNumber != null)
            {
                authorizationResponse.AccountNumber = response.AccountNumber;
            }
            if (response._errors != null)
            {
                authorizationResponse.Errors = JsonConvert.SerializeObject(response._errors, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._warnings != null)
            {
                authorizationResponse.Warnings = JsonConvert.SerializeObject(response._warnings, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._links != null)
            {
                authorizationResponse.Links = JsonConvert.SerializeObject(response._links, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._logs != null)
            {
                authorizationResponse.Logs = JsonConvert.SerializeObject(response._logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._processor != null)
            {
                authorizationResponse.Processor = new OPS.Processor();
                if (response._processor.expressResponseCode != null)
                {
                    authorizationResponse.Processor.ExpressResponseCode = response._processor.expressResponseCode;
                }
                if (response._processor.expressResponseMessage != null)
                {
                    authorizationResponse.Processor.ExpressResponseMessage = response._processor.expressResponseMessage;
                }
                if (response._processor.hostResponseCode != null)
                {
                    authorizationResponse.Processor.HostResponseCode = response._processor.hostResponseCode;
                }
                if (response._processor.hostResponseMessage != null)
                {
                    authorizationResponse.Processor.HostResponseMessage = response._processor.hostResponseMessage;
                }
                if (response._processor.logs != null)
                {
                    authorizationResponse.Processor.Logs = JsonConvert.SerializeObject(response._processor.logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorLogs != null)
                {
                    authorizationResponse.Processor.ProcessorLogs = JsonConvert.SerializeObject(response._processor.processorLogs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorRawResponse != null)
                {
                    authorizationResponse.Processor.ProcessorRawResponse = response._processor.processorRawResponse;
                }
                if (response._processor.processorReferenceNumber != null)
                {
                    authorizationResponse.Processor.ProcessorReferenceNumber = response._processor.processorReferenceNumber;
                }
                if (response._processor.processorRequestFailed != null)
                {
                    authorizationResponse.Processor.ProcessorRequestFailed = response._processor.processorRequestFailed;
                }
                if (response._processor.processorRequestWasApproved != null)
                {
                    authorizationResponse.Processor.ProcessorRequestWasApproved = response._processor.processorRequestWasApproved;
                }
                if (response._processor.processorResponseCode != null)
                {
                    authorizationResponse.Processor.ProcessorResponseCode = response._processor.processorResponseCode;
                }
                if (response._processor.processorResponseMessage != null)
                {
                    authorizationResponse.Processor.ProcessorResponseMessage = response._processor.processorResponseMessage;
                }
                if (response._processor.rawResponse != null)
                {
                    authorizationResponse.Processor.RawResponse = response._processor.rawResponse;
                }
            }

            if (response.Nonce != null)
            {
                authorizationResponse.Nonce = response.Nonce;
            }



            return true;

        }

        /// <summary>
        /// Applies the same copy rules as CreateAuthorizationResponse. The refund reply does not
        /// map approved, subtotal or tip amounts, the FSA and card-inserted flags, or the
        /// transaction time.
        /// </summary>
        private bool CreateRefundResponse(string actualResponse, ref OPS.RefundResponse refundResponse)
        {

            RefundResponseClass response;

            try
            {
                response = JsonConvert.DeserializeObject<RefundResponseClass>(actualResponse);
            }
            catch (JsonSerializationException ex)
            {
                throw new Exception(ex.Message);
            }

            // Kept with the nonce included, as in the other mapping methods.
            refundResponse.RawResponse = actualResponse;

            if (response.ApprovalNumber != null)
            {
                refundResponse.ApprovalNumber = response.ApprovalNumber;
            }

            refundResponse.BalanceAmount = response.BalanceAmount;

            if (response.BalanceCurrencyCode != null)
            {
                refundResponse.BalanceCurrencyCode = response.BalanceCurrencyCode;
            }

            if (response.BinValue != null)
            {
                refundResponse.BinValue = response.BinValue;
            }

            if (response.CardHolderName != null)
            {
                refundResponse.CardHolderName = response.CardHolderName;
            }

            if (response.CardLogo != null)
            {
                refundResponse.CardLogo = response.CardLogo;
            }

            refundResponse.ConvenienceFeeAmount = response.ConvenienceFeeAmount;

            if (response.CurrencyCode != null)
            {
                refundResponse.CurrencyCode = response.CurrencyCode;
            }

            if (response.EbtType != null)
            {
                refundResponse.EbtType = response.EbtType;
            }


            if (response.emv != null)
            {
                refundResponse.Emv = new OPS.Emv();
                if (response.emv.applicationIdentifier != null)
                {
                    refundResponse.Emv.ApplicationIdentifier = response.emv.applicationIdentifier;
                }
                if (response.emv.applicationLabel != null)
                {
                    refundResponse.Emv.ApplicationLabel = response.emv.applicationLabel;
                }
                if (response.emv.applicationPreferredName != null)
                {
                    refundResponse.Emv.ApplicationPreferredName = response.emv.applicationPreferredName;
                }
                if (response.emv.applicationTransactionCounter != null)
                {
                    refundResponse.Emv.ApplicationTransactionCounter = response.emv.applicationTransactionCounter;
                }
                if (response.emv.cryptogram != null)
                {
                    refundResponse.Emv.Cryptogram = response.emv.cryptogram;
                }
                if (response.emv.issuerCodeTableIndex != null)
                {
                    refundResponse.Emv.IssuerCodeTableIndex = response.emv.issuerCodeTableIndex;
                }
                if (response.emv.pinBypassed != null)
                {
                    refundResponse.Emv.PinBypassed = response.emv.pinBypassed;
                }
            }

            if (response.EntryMode != null)
            {
                refundResponse.EntryMode = response.EntryMode;
            }
            if (response.ExpirationMonth != null)
            {
                refundResponse.ExpirationMonth = response.ExpirationMonth;
            }
            if (response.ExpirationYear != null)
            {
                refundResponse.ExpirationYear = response.ExpirationYear;
            }


            // HasErrors, IsApproved and IsOffline are assigned whether or not the reply contained
            // them.
            refundResponse.HasErrors = response.HasErrors;
            refundResponse.IsApproved = response.IsApproved;
            refundResponse.IsOffline = response.IsOffline;

            if (response.MerchantId != null)
            {
                refundResponse.MerchantId = response.MerchantId;
            }
            if (response.NetworkLabel != null)
            {
                refundResponse.NetworkLabel = response.NetworkLabel;
            }
            if (response.PaymentType != null)
            {
                refundResponse.PaymentType = response.PaymentType;
            }

            refundResponse.PinVerified = response.PinVerified;



            if (response.signature != null)
            {
                refundResponse.Signature = new OPS.Signature();
                if (response.signature.data != null)
                {
                    refundResponse.Signature.Data = response.signature.data;
                }
                if (response.signature.format != null)
                {
                    refundResponse.Signature.Format = response.signature.format;
                }
                if (response.signature.statusCode != null)
                {
                    refundResponse.Signature.StatusCode = response.signature.statusCode;
                }
            }

            if (response.StatusCode != null)
            {
                refundResponse.StatusCode = response.StatusCode;
            }
          
            if (response.TerminalId != null)
            {
                refundResponse.TerminalId = response.TerminalId;
            }

            refundResponse.TotalAmount = response.TotalAmount;

            if (response.TransactionId != null)
            {
                refundResponse.TransactionId = response.TransactionId;
            }
            if (response.Type != null)
            {
                refundResponse.Type = response.Type;
            }

            if (response.AccountNumber != null)
            {
                refundResponse.AccountNumber = response.AccountNumber;
            }
            if (response._errors != null)
            {
                refundResponse.Errors = JsonConvert.SerializeObject(response._errors, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._warnings != null)
            {
                refundResponse.Warnings = JsonConvert.SerializeObject(response._warnings, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._links != null)
            {
                refundResponse.Links = JsonConvert.SerializeObject(response._links, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._logs != null)
            {
                refundResponse.Logs = JsonConvert.SerializeObject(response._logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._processor != null)
            {
                refundResponse.Processor = new OPS.Processor();
                if (response._processor.expressResponseCode != null)
                {
                    refundResponse.Processor.ExpressResponseCode = response._processor.expressResponseCode;
                }
                if (response._processor.expressResponseMessage != null)
                {
                    refundResponse.Processor.ExpressResponseMessage = response._processor.expressResponseMessage;
                }
                if (response._processor.hostResponseCode != null)
                {
                    refundResponse.Processor.HostResponseCode = response._processor.hostResponseCode;
                }
                if (response._processor.hostResponseMessage != null)
                {
                    refundResponse.Processor.HostResponseMessage = response._processor.hostResponseMessage;
                }
                if (response._processor.logs != null)
                {
                    refundResponse.Processor.Logs = JsonConvert.SerializeObject(response._processor.logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorLogs != null)
                {
                    refundResponse.Processor.ProcessorLogs = JsonConvert.SerializeObject(response._processor.processorLogs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorRawResponse != null)
                {
                    refundResponse.Processor.ProcessorRawResponse = response._processor.processorRawResponse;
                }
                if (response._processor.processorReferenceNumber != null)
                {
                    refundResponse.Processor.ProcessorReferenceNumber = response._processor.processorReferenceNumber;
                }
                if (response._processor.processorRequestFailed != null)
                {
                    refundResponse.Processor.ProcessorRequestFailed = response._processor.processorRequestFailed;
                }
                if (response._processor.processorRequestWasApproved != null)
                {
                    refundResponse.Processor.ProcessorRequestWasApproved = response._processor.processorRequestWasApproved;
                }
                if (response._processor.processorResponseCode != null)
                {
                    refundResponse.Processor.ProcessorResponseCode = response._processor.processorResponseCode;
                }
                if (response._processor.processorResponseMessage != null)
                {
                    refundResponse.Processor.ProcessorResponseMessage = response._processor.processorResponseMessage;
                }
                if (response._processor.rawResponse != null)
                {
                    refundResponse.Processor.RawResponse = response._processor.rawResponse;
                }
            }
            if (response.Nonce != null)
            {
                refundResponse.Nonce = response.Nonce;
            }



            return true;

        }

        /// <summary>
        /// Maps a void reply: approval number, card logo, status flags, merchant and terminal ids,
        /// transaction time and id, type, account number, collections, processor block and nonce.
        /// No amounts or card-holder data are read.
        /// </summary>
        private bool CreateVoidResponse(string actualResponse, ref OPS.VoidResponse voidResponse)
        {

            VoidResponseClass response;

            try
            {
                response = JsonConvert.DeserializeObject<VoidResponseClass>(actualResponse);
            }
            catch (JsonSerializationException ex)
            {
                throw new Exception(ex.Message);
            }

            // The raw body is stored first, with the nonce included.
            voidResponse.RawResponse = actualResponse;

            if (response.ApprovalNumber != null)
            {
                voidResponse.ApprovalNumber = response.ApprovalNumber;
            }

            if (response.CardLogo != null)
            {
                voidResponse.CardLogo = response.CardLogo;
            }
                 
            voidResponse.HasErrors = response.HasErrors;
            voidResponse.IsApproved = response.IsApproved;
            voidResponse.IsOffline = response.IsOffline;

            if (response.MerchantId != null)
            {
                voidResponse.MerchantId = response.MerchantId;
            }
           
            if (response.StatusCode != null)
            {
                voidResponse.StatusCode = response.StatusCode;
            }
         
            if (response.TerminalId != null)
            {
                voidResponse.TerminalId = response.TerminalId;
            }

            if (response.transactionDateTime != null)
            {
                voidResponse.TransactionDateTime = response.transactionDateTime;
            }
            if (response.TransactionId != null)
            {
                voidResponse.TransactionId = response.TransactionId;
            }
            if (response.Type != null)
            {
                voidResponse.Type = response.Type;
            }

            if (response.AccountNumber != null)
            {
                voidResponse.AccountNumber = response.AccountNumber;
            }
            if (response._errors != null)
            {
                voidResponse.Errors = JsonConvert.SerializeObject(response._errors, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._warnings != null)
            {
                voidResponse.Warnings = JsonConvert.SerializeObject(response._warnings, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._links != null)
            {
                voidResponse.Links = JsonConvert.SerializeObject(response._links, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._logs != null)
            {
                voidResponse.Logs = JsonConvert.SerializeObject(response._logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._processor != null)
            {
                voidResponse.Processor = new OPS.Processor();
                if (response._processor.expressResponseCode != null)
                {
                    voidResponse.Processor.ExpressResponseCode = response._processor.expressResponseCode;
                }
                if (response._processor.expressResponseMessage != null)
                {
                    voidResponse.Processor.ExpressResponseMessage = response._processor.expressResponseMessage;
                }
                if (response._processor.hostResponseCode != null)
                {
                    voidResponse.Processor.HostResponseCode = response._processor.hostResponseCode;
                }
                if (response._processor.hostResponseMessage != null)
                {
                    voidResponse.Processor.HostResponseMessage = response._processor.hostResponseMessage;
                }
                if (response._processor.logs != null)
                {
                    voidResponse.Processor.Logs = JsonConvert.SerializeObject(response._processor.logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorLogs != null)
                {
                    voidResponse.Processor.ProcessorLogs = JsonConvert.SerializeObject(response._processor.processorLogs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorRawResponse != null)
                {
                    voidResponse.Processor.ProcessorRawResponse = response._processor.processorRawResponse;
                }
                if (response._processor.processorReferenceNumber != null)
                {
                    voidResponse.Processor.ProcessorReferenceNumber = response._processor.processorReferenceNumber;
                }
                if (response._processor.processorRequestFailed != null)
                {
                    voidResponse.Processor.ProcessorRequestFailed = response._processor.processorRequestFailed;
                }
                if (response._processor.processorRequestWasApproved != null)
                {
                    voidResponse.Processor.ProcessorRequestWasApproved = response._processor.processorRequestWasApproved;
                }
                if (response._processor.processorResponseCode != null)
                {
                    voidResponse.Processor.ProcessorResponseCode = response._processor.processorResponseCode;
                }
                if (response._processor.processorResponseMessage != null)
                {
                    voidResponse.Processor.ProcessorResponseMessage = response._processor.processorResponseMessage;
                }
                if (response._processor.rawResponse != null)
                {
                    voidResponse.Processor.RawResponse = response._processor.rawResponse;
                }
            }
            if (response.Nonce != null)
            {
                voidResponse.Nonce = response.Nonce;
            }

            return true;

        }

        /// <summary>
        /// Maps a reversal reply. Balance, convenience-fee and total amounts are copied
        /// unconditionally, along with the shared identity, status, collection and processor
        /// fields. No card-holder, EMV or signature data is read.
        /// </summary>
        private bool CreateReversalResponse(string actualResponse, ref OPS.ReversalResponse reversalResponse)
        {

            ReversalResponseClass response;

            try
            {
                response = JsonConvert.DeserializeObject<ReversalResponseClass>(actualResponse);
            }
            catch (JsonSerializationException ex)
            {
                throw new Exception(ex.Message);
            }

            // The raw body is stored before the field copy, with the nonce included.
            reversalResponse.RawResponse = actualResponse;

            if (response.ApprovalNumber != null)
            {
                reversalResponse.ApprovalNumber = response.ApprovalNumber;
            }

            reversalResponse.BalanceAmount = response.BalanceAmount;
           
            if (response.CardLogo != null)
            {
                reversalResponse.CardLogo = response.CardLogo;
            }
            reversalResponse.ConvenienceFeeAmount = response.ConvenienceFeeAmount;
           

            reversalResponse.HasErrors = response.HasErrors;
            reversalResponse.IsApproved = response.IsApproved;
            reversalResponse.IsOffline = response.IsOffline;

            if (response.MerchantId != null)
            {
                reversalResponse.MerchantId = response.MerchantId;
            }
            if (response.PaymentType != null)
            {
                reversalResponse.PaymentType = response.PaymentType;
            }
            
            if (response.StatusCode != null)
            {
                reversalResponse.StatusCode = response.StatusCode;
            }
          
            if (response.TerminalId != null)
            {
                reversalResponse.TerminalId = response.TerminalId;
            }

            reversalResponse.TotalAmount = response.TotalAmount;

            if (response.transactionDateTime != null)
            {
                reversalResponse.TransactionDateTime = response.transactionDateTime;
            }
            if (response.TransactionId != null)
            {
                reversalResponse.TransactionId = response.TransactionId;
            }
            if (response.Type != null)
            {
                reversalResponse.Type = response.Type;
            }

            if (response.AccountNumber != null)
            {
                reversalResponse.AccountNumber = response.AccountNumber;
            }
            if (response._errors != null)
            {
                reversalResponse.Errors = JsonConvert.SerializeObject(response._errors, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._warnings != null)
            {
                reversalResponse.Warnings = JsonConvert.SerializeObject(response._warnings, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._links != null)
            {
                reversalResponse.Links = JsonConvert.SerializeObject(response._links, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._logs != null)
            {
                reversalResponse.Logs = JsonConvert.SerializeObject(response._logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._processor != null)
            {
                reversalResponse.Processor = new OPS.Processor();
                if (response._processor.expressResponseCode != null)
                {
                    reversalResponse.Processor.ExpressResponseCode = response._processor.expressResponseCode;
                }
                if (response._processor.expressResponseMessage != null)
                {
                    reversalResponse.Processor.ExpressResponseMessage = response._processor.expressResponseMessage;
                }
                if (response._processor.hostResponseCode != null)
                {
                    reversalResponse.Processor.HostResponseCode = response._processor.hostResponseCode;
                }
                if (response._processor.hostResponseMessage != null)
                {
                    reversalResponse.Processor.HostResponseMessage = response._processor.hostResponseMessage;
                }
                if (response._processor.logs != null)
                {
                    reversalResponse.Processor.Logs = JsonConvert.SerializeObject(response._processor.logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorLogs != null)
                {
                    reversalResponse.Processor.ProcessorLogs = JsonConvert.SerializeObject(response._processor.processorLogs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                if (response._processor.processorRawResponse != null)
                {
                    reversalResponse.Processor.ProcessorRawResponse = response._processor.processorRawResponse;
                }
                if (response._processor.processorReferenceNumber != null)
                {
                    reversalResponse.Processor.ProcessorReferenceNumber = response._processor.processorReferenceNumber;
                }
                if (response._processor.processorRequestFailed != null)
                {
                    reversalResponse.Processor.ProcessorRequestFailed = response._processor.processorRequestFailed;
                }
                if (response._processor.processorRequestWasApproved != null)
                {
                    reversalResponse.Processor.ProcessorRequestWasApproved = response._processor.processorRequestWasApproved;
                }
                if (response._processor.processorResponseCode != null)
                {
                    reversalResponse.Processor.ProcessorResponseCode = response._processor.processorResponseCode;
                }
                if (response._processor.processorResponseMessage != null)
                {
                    reversalResponse.Processor.ProcessorResponseMessage = response._processor.processorResponseMessage;
                }
                if (response._processor.rawResponse != null)
                {
                    reversalResponse.Processor.RawResponse = response._processor.rawResponse;
                }
            }
            if (response.Nonce != null)
            {
                reversalResponse.Nonce = response.Nonce;
            }

            return true;

        }

        /// <summary>
        /// Maps only HasErrors, Type, the collections, the stored transaction list and the nonce;
        /// no processor block is read. The list is taken from storedStransactions and kept as a
        /// JSON string in StoredTransactionList rather than as objects.
        /// </summary>
        private bool CreateStoredTransactionsResponse(string actualResponse, ref OPS.StoredTransactionsResponse storedTransactionResponse)
        {

            StoredTransactionsClass response;

            try
            {
                response = JsonConvert.DeserializeObject<StoredTransactionsClass>(actualResponse);
            }
            catch (JsonSerializationException ex)
            {
                throw new Exception(ex.Message);
            }

            storedTransactionResponse.RawResponse = actualResponse;
            // HasErrors is assigned whether or not the reply contained it.
            storedTransactionResponse.HasErrors = response.HasErrors;

            if (response.Type != null)
            {
                storedTransactionResponse.Type = response.Type;
            }

            if (response._errors != null)
            {
                storedTransactionResponse.Errors = JsonConvert.SerializeObject(response._errors, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._warnings != null)
            {
                storedTransactionResponse.Warnings = JsonConvert.SerializeObject(response._warnings, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._links != null)
            {
                storedTransactionResponse.Links = JsonConvert.SerializeObject(response._links, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response._logs != null)
            {
                storedTransactionResponse.Logs = JsonConvert.SerializeObject(response._logs, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response.storedStransactions != null)
            {
                // Serialized with nulls omitted, like the other collections.
                storedTransactionResponse.StoredTransactionList = JsonConvert.SerializeObject(response.storedStransactions, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
            }
            if (response.Nonce != null)
            {
                storedTransactionResponse.Nonce = response.Nonce;
            }

            return true;

        }

        /// <summary>
        /// Names accepted for CardHolderPresentCode in XML requests, parsed by Enum.Parse. The
        /// numbers are what gets written, so renumbering a member changes the value sent.
        /// </summary>
        private enum CardHolderPresentCode
        {
            Default = 0,
            Unknown = 1,
            Present = 2,
            NotPresent = 3,
            MailOrder = 4,
            PhoneOrder = 5,
            StandingAuth = 6,
            ECommerce = 7
        }

        /// <summary>
        /// Names accepted for MarketCode in XML requests. Each member's number is written as the
        /// MarketCode element, so these values must stay fixed.
        /// </summary>
        private enum MarketCode
        {
            Default = 0,
            AutoRental = 1,
            DirectMarketing = 2,
            ECommerce = 3,
            FoodRestaurant = 4,
            HotelLodging = 5,
            Petroleum = 6,
            Retail = 7,
            QSR = 8,
            Grocery = 9
        }
    }
}
