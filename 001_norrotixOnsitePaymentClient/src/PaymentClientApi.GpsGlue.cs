/*
 * Exposes asynchronous JSON entry points that each unpack named values from a JObject, run a
 * matching synchronous request method of the same partial class on the thread pool, and return a
 * JSON string built from a CSiriusRecord. Each one follows the same order: log the start, read the
 * parameters, await the request, copy response values into the record, log, then fold in and clear
 * the shared Program.pendingCancel flag. The two store methods and the refund method also reset
 * the display window's visibility to Program.keepDisplayUp after the request returns. A pending
 * cancel appears in the result only as a checkCancel key set to true; otherwise that key is not
 * set.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace norrotix.OnsitePaymentClient
{
    public partial class PaymentClientApi
    {
        #region Glue Methods


        /// <summary>
        /// Sends the request file location and server endpoint to StoreToGPSRequest. The returned
        /// JSON holds errorString taken from the response's ErrorMessage. The local errorString is
        /// passed by ref but is not read again after the call, so text the request writes into it
        /// does not reach the caller.
        /// </summary>
        public async Task<string> GlueStoreToGPSRequest(JObject joParams)
        {
            Program.logger.Information("GlueStoreToGPSRequest started");
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");
            string requestFileLocation = joParams.GetJsonString("RequestFileLocation");

            // Task.Run moves the blocking call onto a thread-pool thread so the awaiting caller is
            // not held up. The lambda captures errorString, so any writes the call makes through
            // ref land in that captured variable.
            OPS.StoreToGPSResponse rspn = await Task.Run(() => StoreToGPSRequest(serverAddress, serverPort, requestFileLocation, ref errorString));

            // CSiriusRecord is filled by key like a dictionary and turned into the JSON result by
            // ToJson at the end.
            CSiriusRecord args = new CSiriusRecord();
            args["errorString"] = rspn.ErrorMessage;

            Program.logger.Information("GlueStoreToGPSRequest returning: " + args.ToJson() );
            // Sets the display window to the visibility Program.keepDisplayUp asks for once the
            // request has returned. This happens before the cancel check below.
            Program.displayWindow.SetVisible(Program.keepDisplayUp);

            // pendingCancel is program-wide state. A cancel raised while the request was running
            // is reported here as checkCancel = true.
            if (Program.pendingCancel)
            {
                args["checkCancel"] = true;
            }

            // The flag is cleared whether or not it was set, so one cancel is reported by one glue
            // call and does not carry into the next. An exception thrown earlier in the method
            // skips this reset.
            Program.pendingCancel = false;

            Program.logger.Information("GlueStoreToGPSRequest completed");

            return args.ToJson();
        }

        /// <summary>
        /// Passes an externally completed payment to GlobalPaymentStoreExternalTransaction and
        /// returns the response's PaymentReference, AuthId, ErrorMessage and HasFailed. As in the
        /// store request, the error text returned comes from the response and not from the by-ref
        /// errorString.
        /// </summary>
        public async Task<string> GlueGlobalPaymentStoreExternalTransaction(JObject joParams)
        {
            Program.logger.Information("GlueGlobalPaymentStoreExternalTransaction started");

            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");
            
            string terminalId = joParams.GetJsonString("TerminalId");
            // Authorised and captured amounts are read as separate doubles and passed through
            // unchanged.
            double authAmount = joParams.GetJsonDouble("AuthAmount");
            double captureAmount = joParams.GetJsonDouble("CaptureAmount");
            string cardExpiryDate = joParams.GetJsonString("CardExpiryDate");
            string cardType = joParams.GetJsonString("CardType");
            string deviceTxnType = joParams.GetJsonString("DeviceTxnType");
            string maskedPan = joParams.GetJsonString("MaskedPan");
            string token = joParams.GetJsonString("Token");
            string paymentStatus = joParams.GetJsonString("PaymentStatus");
            bool recurring = joParams.GetJsonBool("Recurring");
            bool dccUsed = joParams.GetJsonBool("DccUsed");
            string paymentMethod = joParams.GetJsonString("PaymentMethod");
            string receiptTxnReference = joParams.GetJsonString("ReceiptTxnReference");
            string paymentTime = joParams.GetJsonString("PaymentTime");

            // Rewrites the payment time in a fixed sortable pattern: four-digit year, month, day,
            // a literal T, then 24-hour hour, minutes and seconds, with fractions and any offset
            // dropped. DateTime.Parse follows the current culture and converts a time that carries
            // an offset to local time. It throws on null or unreadable text, which ends the method
            // before any request is sent.
            paymentTime = System.DateTime.Parse(paymentTime).ToString("yyyy-MM-ddTHH:mm:ss");

            string devicePaymentResult = joParams.GetJsonString("DevicePaymentResult");
            string gatewayTxnReference = joParams.GetJsonString("GatewayTxnReference");
            string paymentReference = joParams.GetJsonString("PaymentReference");
            string offlineAuthId = joParams.GetJsonString("OfflineAuthId");
            // PaymentIndex arrives as a string and is converted here. Convert.ToInt64 returns 0
            // for a null string, throws FormatException for empty or non-numeric text, and throws
            // OverflowException outside the long range.
            long paymentIndex = System.Convert.ToInt64(joParams.GetJsonString("PaymentIndex"));
            string customerId = joParams.GetJsonString("CustomerId");
            string approvalCode = joParams.GetJsonString("ApprovalCode");
            string clientTxnReference = joParams.GetJsonString("ClientTxnReference");
            string ewalletType = joParams.GetJsonString("EwalletType");
            string orderId = joParams.GetJsonString("OrderId");
            string instrumentId = joParams.GetJsonString("InstrumentId");

            // The arguments must follow the parameter order of
            // GlobalPaymentStoreExternalTransaction exactly. Many neighbouring values are strings,
            // so a swap would still compile but would carry the wrong data.
            OPS.GlobalPaymentStoreTransResponse rspn = await Task.Run(() => GlobalPaymentStoreExternalTransaction(serverAddress, serverPort, terminalId, authAmount, captureAmount, cardExpiryDate, cardType, deviceTxnType, maskedPan, token, paymentStatus, recurring, dccUsed, paymentMethod, receiptTxnReference, paymentTime, devicePaymentResult, gatewayTxnReference, paymentReference, offlineAuthId, paymentIndex, customerId, approvalCode, clientTxnReference, ewalletType, orderId, instrumentId, ref errorString));

            CSiriusRecord args = new CSiriusRecord();
            args["paymentReference"] = rspn.PaymentReference;
            args["authId"] = rspn.AuthId;
            args["errorMessage"] = rspn.ErrorMessage;
            // hasFailed is set next to errorMessage, so the result shows failure separately from
            // the message text.
            args["hasFailed"] = rspn.HasFailed;

            Program.logger.Information("GlueGlobalPaymentStoreExternalTransaction returning: " + args.ToJson());
            Program.displayWindow.SetVisible(Program.keepDisplayUp);

            if (Program.pendingCancel)
            {
                args["checkCancel"] = true;
            }

            Program.pendingCancel = false;

            Program.logger.Information("GlueGlobalPaymentStoreExternalTransaction completed");
            return args.ToJson();
        }

        /// <summary>
        /// Starts an offline refund run against the server endpoint without any per-transaction
        /// data. Only the response's ErrorMessage comes back, under the errorString key.
        /// </summary>
        public async Task<string> GlueOfflineGlobalRefundRequest(JObject joParams)
        {
            Program.logger.Information("GlueOfflineGlobalRefundRequest started");

            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string errorString = joParams.GetJsonString("errorString");

            // As in the other glue methods, errorString is passed by ref, but the result below
            // reads rspn.ErrorMessage instead.
            OPS.OfflineGlobalRefundResponse rspn = await Task.Run(() => OfflineGlobalRefundRequest(serverAddress, serverPort, ref errorString));

            CSiriusRecord args = new CSiriusRecord();
            args["errorString"] = rspn.ErrorMessage;

            Program.logger.Information("GlueOfflineGlobalRefundRequest returning: " + args.ToJson());
            // This method also resets the display window to Program.keepDisplayUp after the
            // request, as the two store methods do.
            Program.displayWindow.SetVisible(Program.keepDisplayUp);

            if (Program.pendingCancel)
            {
                args["checkCancel"] = true;
            }

            // Same one-time clearing of the cancel flag as in the other glue methods.
            Program.pendingCancel = false;

            Program.logger.Information("GlueOfflineGlobalRefundRequest completed");
            return args.ToJson();
        }

        /// <summary>
        /// Polls the server for provisional approvals. Unlike the three methods above, it returns
        /// the by-ref errorString as the request left it, places the whole response under
        /// ReturnValue, and does not change the display window.
        /// </summary>
        public async Task<string> GlueOPSProvisionalApprovalPollingRequest(JObject joParams)
        {
            Program.logger.Information("GlueOPSProvisionalApprovalPollingRequest started");

            // An explicit string cast on the JObject indexer gives null when the key is absent,
            // because the indexer returns null and the JToken-to-string conversion passes null
            // through.
            string serverAddress = (string)joParams["serverAddress"];
            string serverPort = (string)joParams["serverPort"];
            string errorString = (string)joParams["errorString"];

            OPS.OPSProvisionalApprovalPollingResponse rspn = await Task.Run(() => OPSProvisionalApprovalPollingRequest(serverAddress, serverPort, ref errorString));

            // How rspn appears in the output depends on how CSiriusRecord.ToJson serializes that
            // object.
            CSiriusRecord ReturnValue = new CSiriusRecord
            {
                ["errorString"] = errorString,
                ["ReturnValue"] = rspn
            };

            Program.logger.Information("GlueOPSProvisionalApprovalPollingRequest returning: " + ReturnValue.ToJson());

            if (Program.pendingCancel)
            {
                ReturnValue["checkCancel"] = true;
            }

            // Cleared here even though this method skips the display reset, so cancel reporting
            // stays one-time.
            Program.pendingCancel = false;

            Program.logger.Information("GlueOPSProvisionalApprovalPollingRequest completed");

            return ReturnValue.ToJson();
        }

        /// <summary>
        /// Asks the pin pad chosen by pinPadId to read a card, tagging the request with a reference
        /// number, ticket number and operator name. The result holds the whole response and also
        /// copies its card fields to top-level keys.
        /// </summary>
        public async Task<string> GlueCardReadRequest(JObject joParams)
        {
            Program.logger.Information("GlueReadCardRequest started");

            string serverAddress = (string)joParams["serverAddress"];
            string serverPort = (string)joParams["serverPort"];
            string errorString = (string)joParams["errorString"];
            // pinPadId goes through GetJsonInt, while the endpoint values above use direct casts.
            int pinPadId = joParams.GetJsonInt("pinPadId");
            string ticketNumber = joParams.GetJsonString("ticketNumber");
            string referenceNumber = joParams.GetJsonString("referenceNumber");
            string operatorName = joParams.GetJsonString("operatorName");

            // The call takes referenceNumber before ticketNumber, the reverse of the order they
            // are read above.
            OPS.CardReadResponse rspn = await Task.Run(() => CardReadRequest(serverAddress, serverPort, pinPadId, referenceNumber, ticketNumber, operatorName, ref errorString));

            CSiriusRecord args = new CSiriusRecord();
            // errorString is the value the request left in the captured variable, not a field of
            // rspn.
            args["errorString"] = errorString;
            args["ReturnValue"] = rspn;
            args["CardInputMethod"] = rspn.CardInputMethod;
            args["CardNumber"] = rspn.CardNumber;
            args["CardTrack2Data"] = rspn.CardTrack2Data;
            args["CardTrack1Data"] = rspn.CardTrack1Data;
            args["IsApproved"] = rspn.IsApproved;
            args["RawResponse"] = rspn.RawResponse;
            args["TerminalId"] = rspn.TerminalId;

            // This log line names only IsApproved and errorString. The card number and track data
            // added to args above are left out of it.
            Program.logger.Information("GlueReadCardRequest returning: IsApproved=" + rspn.IsApproved + ", errorString=" + errorString);

            if (Program.pendingCancel)
            {
                args["checkCancel"] = true;
            }

            Program.pendingCancel = false;

            Program.logger.Information("GlueReadCardRequest completed");

            return args.ToJson();
        }

        /// <summary>
        /// Reads a large flat set of settings from one JObject and passes them all to
        /// CreateOPSAppSettingsFileRequest, then returns the response under ReturnValue. Unlike the
        /// request methods above, it takes no errorString.
        /// </summary>
        public async Task<string> GlueCreateOPSAppSettingsFileRequest(JObject joParams)
        {
            Program.logger.Information("GlueCreateOPSAppSettingsFileRequest started");

            string Location = joParams.GetJsonString("Location");
            // The integer settings all go through GetJsonInt; the day counts, intervals and
            // timeouts are passed as read, without any range check here.
            int opsLogFileDays = joParams.GetJsonInt("opsLogFileDays");
            int Port = joParams.GetJsonInt("Port");
            string Gateway = joParams.GetJsonString("Gateway");
            string MonitorUtility = joParams.GetJsonString("MonitorUtility");
            int Timeout = joParams.GetJsonInt("Timeout");
            string CertificateSubjectName = joParams.GetJsonString("CertificateSubjectName");
            string clientId = joParams.GetJsonString("clientId");
            string clientSecret = joParams.GetJsonString("clientSecret");
            string tokenBaseUrl = joParams.GetJsonString("tokenBaseUrl");
            string baseUrl = joParams.GetJsonString("baseUrl");
            string norrotixPassportClient = joParams.GetJsonString("norrotixPassportClient");
            bool encryptAndSave = joParams.GetJsonBool("encryptAndSave");
            bool enableSVC = joParams.GetJsonBool("enableSVC");
            bool enableGpsCheck = joParams.GetJsonBool("enableGpsCheck");
            int gpsCheckInterval = joParams.GetJsonInt("gpsCheckInterval");
            bool saveRequestToOPS = joParams.GetJsonBool("saveRequestToOPS");
            int opsLocalFileDays = joParams.GetJsonInt("opsLocalFileDays");
            bool enableOpsPolling = joParams.GetJsonBool("enableOpsPolling");
            int opsPollingInterval = joParams.GetJsonInt("opsPollingInterval");
            string svcClientId = joParams.GetJsonString("svcClientId");
            string svcClientSecret = joParams.GetJsonString("svcClientSecret");
            string svcTokenBaseUrl = joParams.GetJsonString("svcTokenBaseUrl");
            string svcBaseUrl = joParams.GetJsonString("svcBaseUrl");
            string svcNorrotixPassportClient = joParams.GetJsonString("svcNorrotixPassportClient");
            string svcMerchantId = joParams.GetJsonString("svcMerchantId");
            bool svcEncryptAndSave = joParams.GetJsonBool("svcEncryptAndSave");
            bool SVCenabled = joParams.GetJsonBool("SVCenabled");
            string EMVTerminal = joParams.GetJsonString("EMVTerminal");
            string TID = joParams.GetJsonString("TID");
            string RequesterLocationID = joParams.GetJsonString("RequesterLocationID");
            string Channel = joParams.GetJsonString("Channel");
            string URL = joParams.GetJsonString("URL");
            string DataLink = joParams.GetJsonString("DataLink");
            // EnablePayAtTable and PayAtTableEnable are separate keys. Each is read on its own and
            // passed to its own parameter.
            bool EnablePayAtTable = joParams.GetJsonBool("EnablePayAtTable");
            string PayAtTablePortListener = joParams.GetJsonString("PayAtTablePortListener");
            string PayAtTableIPListener = joParams.GetJsonString("PayAtTableIPListener");
            string MerchantId = joParams.GetJsonString("MerchantId");
            bool PingPinPad = joParams.GetJsonBool("PingPinPad");
            bool UseHandshake = joParams.GetJsonBool("UseHandshake");
            // serverAddress and serverPort are read late in this list but passed first to the
            // request, ahead of Location.
            string serverAddress = joParams.GetJsonString("serverAddress");
            string serverPort = joParams.GetJsonString("serverPort");
            string Address = joParams.GetJsonString("Address");
            string TriPosPort = joParams.GetJsonString("TriPosPort");
            string ConfigFile = joParams.GetJsonString("ConfigFile");
            string ContentType = joParams.GetJsonString("ContentType");
            string ApplicationId = joParams.GetJsonString("ApplicationId");
            bool AllowDebit = joParams.GetJsonBool("AllowDebit");
            bool PartialAuth = joParams.GetJsonBool("PartialAuth");
            bool CheckDuplicate = joParams.GetJsonBool("CheckDuplicate");
            bool ConfirmOriginalAmount = joParams.GetJsonBool("ConfirmOriginalAmount");
            bool SupportGiftCard = joParams.GetJsonBool("SupportGiftCard");
            bool AllowManual = joParams.GetJsonBool("AllowManual");
            string MarketCode = joParams.GetJsonString("MarketCode");
            string PromptForSignature = joParams.GetJsonString("PromptForSignature");
            double SignatureThreshold = joParams.GetJsonDouble("SignatureThreshold");
            int LaneId = joParams.GetJsonInt("LaneId");
            string certTransaction = joParams.GetJsonString("certTransaction");
            string certServices = joParams.GetJsonString("certServices");
            string certReporting = joParams.GetJsonString("certReporting");
            string prodTransaction = joParams.GetJsonString("prodTransaction");
            string prodServices = joParams.GetJsonString("prodServices");
            string prodReporting = joParams.GetJsonString("prodReporting");
            string FreedomAddress = joParams.GetJsonString("FreedomAddress");
            string FreedomPort = joParams.GetJsonString("FreedomPort");
            string FreedomConfigFile = joParams.GetJsonString("FreedomConfigFile");
            // RequestTimeout is a different key from Timeout above and goes to its own parameter.
            int RequestTimeout = joParams.GetJsonInt("RequestTimeout");
            int FreedomLaneId = joParams.GetJsonInt("FreedomLaneId");
            string FreedomMerchantId = joParams.GetJsonString("FreedomMerchantId");
            string storeId = joParams.GetJsonString("storeId");
            string terminalId = joParams.GetJsonString("terminalId");
            string workstationId = joParams.GetJsonString("workstationId");
            bool FreedomPartialAuth = joParams.GetJsonBool("FreedomPartialAuth");
            bool PayAtTableEnable = joParams.GetJsonBool("PayAtTableEnable");
            string PayAtTablePort = joParams.GetJsonString("PayAtTablePort");
            string PayAtTableURL = joParams.GetJsonString("PayAtTableURL");
            string Environment = joParams.GetJsonString("Environment");
            string AdyenTerminalID = joParams.GetJsonString("AdyenTerminalID");
            string Merchant = joParams.GetJsonString("Merchant");
            string AdyenUrl = joParams.GetJsonString("AdyenUrl");
            string EncyptionKeyIdentifier = joParams.GetJsonString("EncyptionKeyIdentifier");
            string EncyptionKeyPassphrase = joParams.GetJsonString("EncyptionKeyPassphrase");
            int EncyptionKeyVersion = joParams.GetJsonInt("EncyptionKeyVersion");
            string Currency = joParams.GetJsonString("Currency");
            bool AdyenEncryptAndSave = joParams.GetJsonBool("AdyenEncryptAndSave");
            string AdyenMerchantId = joParams.GetJsonString("AdyenMerchantId");
            bool AdyenPartialAuth = joParams.GetJsonBool("AdyenPartialAuth");


            // Every argument is positional, and many next to each other share a type such as
            // string or bool. A reordering would compile and put values into the wrong settings,
            // so this list must stay aligned with the parameter list of
            // CreateOPSAppSettingsFileRequest.
            OPS.OPSAppSettingsFileResponse rspn = await Task.Run(() => CreateOPSAppSettingsFileRequest(serverAddress, serverPort, Location, opsLogFileDays, Port, Gateway, MonitorUtility, Timeout, CertificateSubjectName, clientId, clientSecret, tokenBaseUrl, baseUrl, norrotixPassportClient, encryptAndSave, enableSVC, enableGpsCheck, gpsCheckInterval, saveRequestToOPS, opsLocalFileDays, enableOpsPolling, opsPollingInterval, svcClientId, svcClientSecret, svcTokenBaseUrl, svcBaseUrl, svcNorrotixPassportClient, svcMerchantId, svcEncryptAndSave, SVCenabled, EMVTerminal, TID, RequesterLocationID, Channel, URL, DataLink, EnablePayAtTable, PayAtTablePortListener, PayAtTableIPListener, MerchantId, PingPinPad, UseHandshake, Address, TriPosPort, ConfigFile, ContentType, ApplicationId, AllowDebit, PartialAuth, CheckDuplicate, ConfirmOriginalAmount, SupportGiftCard, AllowManual, MarketCode, PromptForSignature, SignatureThreshold, LaneId, certTransaction, certServices, certReporting, prodTransaction, prodServices, prodReporting, FreedomAddress, FreedomPort, FreedomConfigFile, RequestTimeout, FreedomLaneId, FreedomMerchantId, storeId, terminalId, workstationId, FreedomPartialAuth, PayAtTableEnable, PayAtTablePort, PayAtTableURL, Environment, AdyenTerminalID, Merchant, AdyenUrl, EncyptionKeyIdentifier, EncyptionKeyPassphrase, EncyptionKeyVersion, Currency, AdyenEncryptAndSave, AdyenMerchantId, AdyenPartialAuth));

            CSiriusRecord args = new CSiriusRecord();
            args["ReturnValue"] = rspn;

            // The log line serializes the whole record, so it contains whatever the serialized
            // rspn exposes.
            Program.logger.Information("GlueCreateOPSAppSettingsFileRequest returning: " + args.ToJson());

            if (Program.pendingCancel)
            {
                args["checkCancel"] = true;
            }

            // Cleared as in the other glue methods, so a later call does not see this cancel
            // again.
            Program.pendingCancel = false;

            Program.logger.Information("GlueCreateOPSAppSettingsFileRequest completed");

            return args.ToJson();
        }

        #endregion
    }
}
