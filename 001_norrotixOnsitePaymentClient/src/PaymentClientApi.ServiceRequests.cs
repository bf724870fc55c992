/*
 * Wraps each remote payment operation as a private synchronous gRPC call. Each such method logs
 * its inputs, opens a fresh channel through CreateChannel, builds the generated client, sends one
 * request and shuts the channel down in a finally block. Only RpcException is caught: it sets
 * errorString, where the method has one, to ConnectionError and puts an error state on the shared
 * Program.displayWindow. Most methods then return either the service's reply or, when none
 * arrived, a newly built response carrying errorString, and many also show the result on that
 * window. A few methods work locally instead, rewriting the JSON settings file or pushing HTML and
 * button state to the window.
 */
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using System;
using System.IO;
using System.Windows.Forms;
using norrotix.OnsitePaymentCommon.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OPS;
using static OPS.GlobalPaymentSolution;
using norrotix.OnsitePaymentCommon.Utilities;
using System.Globalization;

namespace norrotix.OnsitePaymentClient
{
    public partial class PaymentClientApi
    {
        /// <summary>
        /// Sends one authorization request and returns the service's reply, or, after a connection
        /// failure, a new response whose RawResponse holds a fixed sentence followed by
        /// errorString. Almost every parameter is copied one-to-one onto the request. When the
        /// caller omits them, the billing fields default to a single space and floorLimit to -1.
        /// items supplies the sale lines and items_len says how many of them to send.
        /// </summary>
        private global::OPS.AuthorizationResponse AuthorizationRequest(
            String serverAddress,
            String serverPort,
            int pinPadId,
            double transactionAmount,
            String cardHolderPresentCode,
            String operatorName,
            double convenienceFeeAmount,
            bool displayTransactionAmount,
            bool invokeManualEntry,
            String referenceNumber,
            String sequenceNumber,
            double salesTaxAmount,
            String salesNumber,
            String shiftId,
            String ticketNumber,
            double tipAmount,
            bool allowPartialApprovals,
            bool checkForDuplicateTransactions,
            bool isManualEntryAllowed,
            String marketCode,
            String promptForSignature,
            String action,
            String requestIdToForward,
            String paymentAccountId,
            String transactionId,
            String bankAuthCode,
            String token,
            bool capture,
            bool reAuth,
            String networkTransactionID,
            int paymentType,
            int submissionType,
            int cardPresentCode,
            int cardInputCode,
            int cVVPresenceCode,
            int terminalCapabilityCode,
            int terminalEnvironmentCode,
            int motoECICode,
            int terminalType,
            String customerId,
            ref String errorString,
            JArray items,
            int items_len,
            double floorLimit = -1,
            bool initializeOffline = false,
            bool useAVS = false,
            String firstName = " ",
            String lastName = " ",
            String billStreet1 = " ",
            String billStreet2 = " ",
            String billCity = " ",
            String billState = " ",
            String billZipCode = " "
            )
        {
            // InvariantCulture keeps the logged amount independent of the machine's locale: a
            // transactionAmount of 12.5 is written as 12.5, never 12,5.
            var iFormatProvider = CultureInfo.InvariantCulture;
            var iField = string.Format(iFormatProvider, "ServerAddress:{0}; serverPort:{1}; pinPadId:{2}; transactionAmount:{3}; referenceNumber:{4}; transactionId{5}", serverAddress, serverPort, pinPadId, transactionAmount, referenceNumber, transactionId);
            Program.logger.Information("ClientAPI:AuthorizationRequest: " + iField);
            // The window is put into the authorization state before any network work, so it
            // already shows this prompt while the blocking call below runs.
            Program.displayWindow.UpdateDisplayWindow("AuthorizationRequest", "AuthorizationRequest", transactionAmount, referenceNumber, "Use PIN Pad to continue", iField, action, true);
            // Stays null unless the call returns a reply; the null check after the finally block
            // depends on this starting value.
            global::OPS.AuthorizationResponse returnResponse = null;


            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("Channel created");
            var client = new GlobalPaymentSolutionClient(channel);

            // Execute a serive call and get the response

            try
            {
                // Building the request inside try means an exception from any property assignment
                // also reaches the finally block, so the channel is shut down whatever happens.
                var request = new global::OPS.AuthorizationRequest
                {
                    // Values go through unchanged with no range checks here, so a zero or negative
                    // amount reaches the service as given.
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
                    TipAmount = tipAmount,
                    AllowPartialApprovals = allowPartialApprovals,
                    CheckForDuplicateTransactions = checkForDuplicateTransactions,
                    IsManualEntryAllowed = isManualEntryAllowed,
                    MarketCode = marketCode,
                    PromptForSignature = promptForSignature,
                    Action = action,
                    RequestIdToForward = requestIdToForward,
                    PaymentAccountId = paymentAccountId,
                    TransactionId = transactionId,
                    BankAuthCode = bankAuthCode,
                    Token = token,
                    Capture = capture,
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
                    FloorLimit = floorLimit,
                    CustomerId = customerId,
                    InitializeOffline = initializeOffline,
                    UseAVS = useAVS,
                    ZipCode = billZipCode,
                    BillingStreetOne = billStreet1,
                    BillingStreetTwo = billStreet2,
                    BillingState = billState,
                    BillingCity = billCity,
                    BillingFirstName = firstName,
                    BillingLastName = lastName,
                    SalesNumber = salesNumber,
                    SequenceNumber = sequenceNumber,
                    ReAuth = reAuth
                };

                // Loops on items_len, not on the array's own count. items_len must therefore not
                // exceed the array length, and items may be null only when items_len is 0. With
                // items_len 2, items[0] and items[1] become two SaleItem entries in that order.
                for (int i = 0; i < items_len; i++)
                {
                    // Each entry must be a JSON object; the direct cast throws for any other
                    // token. That exception is not an RpcException, so it leaves the method after
                    // the finally block shuts the channel.
                    var item = (JObject)items[i];

                    // Keys are read exactly as spelled here, such as productCode and unitPrice,
                    // through the GetJson helpers; what a missing key yields is up to those
                    // helpers.
                    SaleItem newItem = new SaleItem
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
                    // Items are appended one by one to the request's ArrayOfItem collection,
                    // keeping the input order.
                    request.ArrayOfItem.Add(newItem);
                }
                // Synchronous call: the thread blocks until the service replies or the call fails
                // with an RpcException.
                returnResponse = client.MakeAuthorizationRequest(request);
            }
            catch (RpcException e)
            {
                // Only gRPC call failures land here. errorString is overwritten, so whatever the
                // caller passed in is lost on this path.
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, transactionAmount, referenceNumber, "Error", "", "Authorization", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                // Runs on success and on every exception, so each call leaves no channel open.
                // Wait blocks until shutdown completes, which keeps the whole method synchronous.
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // A reply whose StatusCode equals CancelledStatusCode gets the cancellation text;
                // a reply with any other status goes to the generic display branch.
                if (returnResponse.StatusCode == CancelledStatusCode)
                {
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nPlease collect payment to complete sale.\n" + returnResponse.RawResponse, 0, "", "Successfully cancelled payment", "", "", true);
                }
                else
                {
                    // RawResponse is shown exactly as returned, so for any non-cancelled status
                    // the window text comes straight from the service.
                    Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + returnResponse.RawResponse, 0, "", "", "", "", true);
                }
            }
            else
            {
                // Covers the failed call, so this method never returns null to its caller.
                returnResponse = new global::OPS.AuthorizationResponse();
                // After a connection failure the text is the fixed sentence, a newline, and then
                // ConnectionError, because the catch block set errorString.
                returnResponse.RawResponse = "AuthorizationRequest did not return any information. \n" + errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Asks the service to delete the stored transaction named by requestIDToDelete and returns
        /// its StoredTransactionsResponse untouched. When the call fails, it returns a new response
        /// whose RawResponse is errorString. Only the displayed text is chosen between Errors and
        /// RawResponse.
        /// </summary>
        private OPS.StoredTransactionsResponse DeleteStoredTransaction(
            String serverAddress,
            String serverPort,
            String requestIDToDelete,
            ref String errorString)
        {
            var iFormatProvider = CultureInfo.InvariantCulture;
            var iField = string.Format(iFormatProvider, "ServerAddress:{0}; serverPort:{1}; requestIDToDelete:{2}", serverAddress, serverPort, requestIDToDelete);
            Program.logger.Information("DeleteStoredTransaction: " + iField);
            Program.displayWindow.UpdateDisplayWindow("DeleteStoredTransaction", "DeleteStoredTransaction", 0, "", "Please wait...", iField, "", true);
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            global::OPS.StoredTransactionsResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            var client = new GlobalPaymentSolutionClient(channel);
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                // Only RequestIDToDelete is set, and it is passed through unchecked, so an empty
                // ID goes to the service as is.
                returnResponse = client.MakeDeleteStoredTransactionRequest(new OPS.DeleteStoredTransaction
                {
                    RequestIDToDelete = requestIDToDelete
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Delete Stored Transaction", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // Errors is shown only when the reply both reports errors and has a blank
                // RawResponse. HasErrors true with RawResponse "" shows Errors, while HasErrors
                // true with RawResponse "declined" still shows the raw text.
                var message = returnResponse.HasErrors && string.IsNullOrWhiteSpace(returnResponse.RawResponse) ? returnResponse.Errors : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + message, 0, "", "", "", "", true);
            }
            else
            {
                returnResponse = new OPS.StoredTransactionsResponse();
                // Only RawResponse is filled, so callers must read the failure there and not in
                // Errors.
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }


        /// <summary>
        /// Rewrites the service's appsettings.json from a JSON string of settings, but only for the
        /// single gateway name compared below; for any other gateway nothing is read or written.
        /// The return value is the empty string in every case, so a failure shows only as a thrown
        /// exception.
        /// </summary>
        private String UpdateServiceConfig(String gateway, String settings)
        {

            String returnResponse = "";
            // ServiceConfig supplies both the loaded paymentServiceConfig object that the settings
            // are written into and the appConfig path the result is saved to.
            var ctrl = new ServiceConfig(Program.SERVICENAME, "appsettings.json");

            var len = ctrl.serviceLocation.Length;


            //process JSON
            if (gateway.Equals("triPos", StringComparison.OrdinalIgnoreCase))
            {
                // A token reader is used instead of deserializing into the config type. Only the
                // names present in settings are changed, and every other field keeps the value
                // loaded from the file.
                JsonTextReader reader = new JsonTextReader(new StringReader(settings));
                String output;

                while (reader.Read())
                {

                    // Tokens without a Value, such as object and array starts and ends, are
                    // skipped. The first token with a Value is taken as a property name, so
                    // settings must be a flat object of name and scalar value pairs.
                    if (reader.Value != null)
                    {
                        // The name must be a string; a scalar arriving where a name is expected
                        // makes this cast throw.
                        String elementName = (String)reader.Value;


                        // GetField matches public fields by exact, case-sensitive name, so
                        // {"port":1} finds nothing when the field is Port. The null result then
                        // makes SetValue below throw.
                        System.Reflection.FieldInfo picturebox_header = ctrl.paymentServiceConfig.triPos.GetType().GetField(elementName);


                        // This second Read moves to the value that belongs to the name just read.
                        // That keeps the loop in step, so the next iteration starts at the
                        // following property name.
                        reader.Read();
                        Object value = reader.Value;

                        // Convert.ChangeType adapts the reader's value to the field's type. For
                        // example, the Int64 the reader yields for 8080 becomes an Int32 field,
                        // and the string "true" becomes a bool. A value that cannot be converted
                        // throws.
                        picturebox_header.SetValue(ctrl.paymentServiceConfig.triPos, Convert.ChangeType(value, picturebox_header.FieldType));
                    }
                }

                //Back up file & Create the new file
                if (File.Exists(ctrl.appConfig))
                {
                    // The existing file is backed up before it is overwritten. When no file exists
                    // there is nothing to back up, and the write below creates it.
                    Program.backupConfigFile(ctrl.appConfig);
                }


                // The whole object is serialized, not just the changed fields, so the file is
                // replaced by the full in-memory config including its unchanged values.
                output = JsonConvert.SerializeObject(ctrl.paymentServiceConfig, Formatting.Indented).ToString();
                // Replace works on the text, so every occurrence of threeCxPayment in the output,
                // whether a key or a value, becomes 3CxPayment.
                output = output.Replace("threeCxPayment", "3CxPayment");
                File.WriteAllText(ctrl.appConfig, output);

            }

            return returnResponse;
        }

        /// <summary>
        /// Sends an empty ping request and returns the reply, showing its Response text and Gateway
        /// value on the window. When the call fails, it returns a new PingResponse whose Response
        /// holds errorString.
        /// </summary>
        private OPS.PingResponse PingRequest(
            String serverAddress,
            String serverPort,
            ref String errorString)
        {
            Program.logger.Information("PingRequest");

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.PingResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            var client = new GlobalPaymentSolutionClient(channel);
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakePingRequest(new OPS.PingRequest
                {
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Ping", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                Program.displayWindow.UpdateDisplayWindow("idle", returnResponse.Response, 0, "", "Gateway: " + returnResponse.Gateway, "", "Ping", true);
            }
            else
            {
                returnResponse = new OPS.PingResponse();
                returnResponse.Response = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Requests a token with an empty request. Unlike most methods here it builds no fallback:
        /// after a connection failure it returns null with errorString set. It puts nothing on the
        /// window when the call succeeds.
        /// </summary>
        private OPS.GlobalPaymentTokenResponse GlobalPaymentTokenRequest(
          String serverAddress,
          String serverPort,
          ref String errorString)
        {
            Program.logger.Information("MakeGlobalPaymentTokenRequest");

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.GlobalPaymentTokenResponse returnResponse = null;
            Program.logger.Information("returnResponse is null");
            var client = new GlobalPaymentSolutionClient(channel);
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeGlobalPaymentTokenRequest(new OPS.GlobalPaymentTokenRequest
                {
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Global Payment Token Request", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            return returnResponse;
        }

        /// <summary>
        /// Runs a connectivity check and always returns a response object. On a connection failure
        /// the new one has HasFailed set to true and ErrorMessage holding errorString, so callers
        /// can test HasFailed without a null check. Nothing is shown on the window when the call
        /// succeeds.
        /// </summary>
        private OPS.GPSConnectivityCheckResponse GPSConnectivityCheckRequest(
            string serverAddress,
            string serverPort,
            ref string errorString)
        {
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            var client = new GlobalPaymentSolutionClient(channel);

            OPS.GPSConnectivityCheckResponse returnResponse = null;
            Program.logger.Information("created new GlobalPaymentSolution Client");

            try
            {
                returnResponse = client.MakeGPSConnectivityCheckRequest(new OPS.GPSConnectivityCheckRequest
                {
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "GPS Connecitvity Check Request", false);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse == null)
            {
                returnResponse = new OPS.GPSConnectivityCheckResponse();
                returnResponse.ErrorMessage = errorString;
                returnResponse.HasFailed = true;
            }

            return returnResponse;
        }

        private static ChannelBase CreateChannel(string serverAddress, string serverPort)
        {
            // With serverAddress host and serverPort 9000 the target is host:9000; neither value
            // is checked here.
            var channelString = string.Format("{0}:{1}", serverAddress, serverPort);
            Program.logger.Information("channelString: " + channelString);
            ChannelBase _channel;
            IConfigurationSection config = Program.Configuration.GetSection("Prefs:UseHttps");
            // The comparison is ordinal and case-sensitive: True selects HTTPS, but true, TRUE, 1
            // or a missing key all fall through to the plain-text channel.
            if (config != null && !string.IsNullOrEmpty(config.Value) && config.Value.Equals("True"))
            {
                _channel = GrpcChannel.ForAddress("https://" + channelString);
            }
            else
            {
                _channel = new Channel(channelString, ChannelCredentials.Insecure);
            }
            return _channel;
        }

        /// <summary>
        /// Asks for the count of offline transactions, shows the Count on the window and returns
        /// the reply. On a connection failure it returns a new response with ErrorMessage set to
        /// errorString.
        /// </summary>
        private OPS.OfflineTransactionCountResponse OfflineTransactionCountRequest(
            String serverAddress,
            String serverPort,
            ref String errorString)
        {
            Program.logger.Information("OfflineTransactionCountRequest");

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            var client = new GlobalPaymentSolutionClient(channel);
            global::OPS.OfflineTransactionCountResponse returnResponse = null;
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeOfflineTransactionCountRequest(new global::OPS.OfflineTransactionCountRequest
                {
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "OfflineTransactionCount", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                Program.displayWindow.UpdateDisplayWindow("idle", "Count of Offline transactions present in OPS - " + returnResponse.Count, 0, "", "", "", "OfflineTransactionCount", true);
            }
            else
            {
                returnResponse = new global::OPS.OfflineTransactionCountResponse();
                returnResponse.ErrorMessage = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Passes requestFileLocation to the service and returns its reply untouched, without
        /// updating the window on success. On a connection failure it returns a new response with
        /// ErrorMessage set to errorString.
        /// </summary>
        private OPS.StoreToGPSResponse StoreToGPSRequest(
            String serverAddress,
            String serverPort,
            String requestFileLocation,
            ref String errorString)
        {
            Program.logger.Information("StoreToGPSRequest");

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            var client = new GlobalPaymentSolutionClient(channel);
            global::OPS.StoreToGPSResponse returnResponse = null;
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeStoreToGPSRequest(new global::OPS.StoreToGPSRequest
                {
                    RequestFileLocation = requestFileLocation
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "StoreToGPSRequest", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse == null)
            {
                returnResponse = new global::OPS.StoreToGPSResponse();
                returnResponse.ErrorMessage = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Copies every parameter one-to-one onto a store request and sends it; cardExpiryDate goes
        /// to the field named CardExpireDate. On success the window shows the returned
        /// PaymentReference. On a connection failure it returns a new response with ErrorMessage
        /// set to errorString.
        /// </summary>
        private OPS.GlobalPaymentStoreTransResponse GlobalPaymentStoreExternalTransaction(
            String serverAddress,
            String serverPort,
            String terminalId,
            double authAmount,
            double captureAmount,
            String cardExpiryDate,
            String cardType,
            String deviceTxnType,
            String maskedPan,
            String token,
            String paymentStatus,
            bool recurring,
            bool dccUsed,
            String paymentMethod,
            String receiptTxnReference,
            String PaymentTime,
            String devicePaymentResult,
            String gatewayTxnReference,
            String paymentReference,
            String offlineAuthId,
            long paymentIndex,
            String customerId,
            String approvalCode,
            string clientTxnReference,
            string ewalletType,
            string orderId,
            string instrumentId,
            ref String errorString)
        {
            Program.logger.Information("GlobalPaymentStoreExternalTransaction");

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            var client = new GlobalPaymentSolutionClient(channel);
            global::OPS.GlobalPaymentStoreTransResponse returnResponse = null;
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeGlobalPaymentStoreExternalTransaction(new global::OPS.GlobalPaymentStoreTransRequest
                {
                    TerminalId = terminalId,
                    AuthAmount = authAmount,
                    CaptureAmount = captureAmount,
                    CardExpireDate = cardExpiryDate,
                    CardType = cardType,
                    DeviceTxnType = deviceTxnType,
                    MaskedPan = maskedPan,
                    Token = token,
                    PaymentStatus = paymentStatus,
                    Recurring = recurring,
                    DccUsed = dccUsed,
                    PaymentMethod = paymentMethod,
                    ReceiptTxnReference = receiptTxnReference,
                    PaymentTime = PaymentTime,
                    DevicePaymentResult = devicePaymentResult,
                    GatewayTxnReference = gatewayTxnReference,
                    PaymentReference = paymentReference,
                    OfflineAuthId = offlineAuthId,
                    PaymentIndex = paymentIndex,
                    CustomerId = customerId,
                    ApprovalCode = approvalCode,
                    ClientTxnReference = clientTxnReference,
                    EwalletType = ewalletType,
                    OrderId = orderId,
                    InstrumentId= instrumentId,
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "StoreToGPSRequest", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                Program.displayWindow.UpdateDisplayWindow("idle", "Requests saved to GPS - " + returnResponse.PaymentReference, 0, "", "", "", "StoreToGPSRequest", true);
            }
            else
            {
                returnResponse = new global::OPS.GlobalPaymentStoreTransResponse();
                returnResponse.ErrorMessage = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Sends an empty OfflineGlobalRefundRequest and returns the reply without showing it. On a
        /// connection failure it returns a new response with ErrorMessage set to errorString.
        /// </summary>
        private OPS.OfflineGlobalRefundResponse OfflineGlobalRefundRequest(
            String serverAddress,
            String serverPort,
            ref String errorString)
        {
            Program.logger.Information("OfflineGlobalRefundRequest");

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            var client = new GlobalPaymentSolutionClient(channel);
            global::OPS.OfflineGlobalRefundResponse returnResponse = null;
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeOfflineGlobalRefundRequest(new global::OPS.OfflineGlobalRefundRequest
                {
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "OfflineGlobalRefundRequest", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse == null)
            {
                returnResponse = new global::OPS.OfflineGlobalRefundResponse();
                returnResponse.ErrorMessage = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Sends an empty polling request and returns the reply. Like the token method above, it
        /// builds no fallback, so a connection failure yields null with errorString set to
        /// ConnectionError.
        /// </summary>
        private OPS.OPSProvisionalApprovalPollingResponse OPSProvisionalApprovalPollingRequest(
            String serverAddress,
            String serverPort,
            ref String errorString)
        {
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");
            OPS.OPSProvisionalApprovalPollingResponse returnResponse = null;
            var client = new GlobalPaymentSolutionClient(channel);
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeOPSProvisionalApprovalPollingRequest(new OPS.OPSProvisionalApprovalPollingRequest
                {
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "OPS Provisional Approval Polling Request", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
            return returnResponse;
        }

        /// <summary>
        /// Logs the request and leaves what closing involves to the display window.
        /// </summary>
        private void ExitApplication() 
        {
            Program.logger.Information("Exit Application");
            Program.displayWindow.ExitApplication();
        }

        /// <summary>
        /// Hands the HTML straight to the display window. The result is always success, because no
        /// outcome of that call is checked.
        /// </summary>
        private String DisplayStatus(String sHtml)
        {
            Program.displayWindow.SetChromium(sHtml);

            return "success";
        }

        /// <summary>
        /// Turns a JavaScript-escaped XML screen description into window state. It decodes the
        /// string, deserializes it into ScrResponse, then sets or hides the two buttons, the
        /// in-progress flag, the reference number and two display lines. It returns success
        /// unconditionally.
        /// </summary>
        private String DisplayWindcaveButtonRequest(String sHtml)
        {
            ScrResponse dataObject = XMLHelper.DeserializeFromXml<ScrResponse>(XMLHelper.JavaScriptStringDecode(sHtml));

            // A button gets its text only when its Enabled value is exactly 1. A missing B1, a
            // null dataObject or any other value takes the else branch.
            if (dataObject?.B1?.Enabled == 1)
            {
                Program.displayWindow.SetWindcaveButton1Text(dataObject.B1.Value);
            }
            else
            {
                Program.displayWindow.SetWindcaveButton1Visible(false);
            }
            if (dataObject?.B2?.Enabled == 1)
            {
                Program.displayWindow.SetWindcaveButton2Text(dataObject.B2.Value);
            }
            else
            {
                Program.displayWindow.SetServiceStatusVisibleButton(false);
            }

            // Complete equal to 1 marks the sale finished. A value of 0, any other value or a null
            // dataObject leave it in progress, since null != 1 is true.
            Program.displayWindow.SetSaleInProgress(dataObject?.Complete != 1);
            // From here dataObject is dereferenced directly, so the deserialized result must be
            // non-null for the method to reach its return.
            Program.displayWindow.SetReferenceNumber(dataObject.TxnRef);
            // The two display lines are joined with an HTML br tag, so DL1 and DL2 appear on
            // separate lines when rendered.
            Program.displayWindow.SetChromium(dataObject.DL1 + "<br>" + dataObject.DL2);

            return "success";
        }

        /// <summary>
        /// Forwards one button press, with its name, value and the transaction's reference number,
        /// to the service. It reports the outcome as a string: success when the call returns,
        /// ConnectionError after an RpcException. The reply's content is ignored.
        /// </summary>
        private String WindcaveButtonRequest(
            String serverAddress,
            String serverPort,
            String buttonName,
            String buttonValue,
            String referenceNumber)
        {
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            // Execute a serive call and get the response

            try
            {
                client.MakePinPadButtonRequest(new OPS.PinPadButtonRequest
                {
                    ButtonName = buttonName,
                    ButtonValue = buttonValue,
                    ReferenceNumber = referenceNumber
                });
                // Returning from inside try still runs the finally block, so the channel is shut
                // down before success reaches the caller.
                return "success";
            }
            catch (RpcException e)
            {
                Program.displayWindow.UpdateDisplayWindow("idle", ConnectionError, 0, "", "Error", "", "Button Request", false);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
                return ConnectionError;
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
        }

        /// <summary>
        /// Requests a receipt for referenceNumber and returns plain text. That text is the receipt
        /// itself, the service's ErrorMessage when the reply reports failure, or ConnectionError
        /// when the call fails, so the return type alone does not tell these cases apart.
        /// </summary>
        private String WindcaveReceiptRequest(
           String serverAddress,
           String serverPort,
           String referenceNumber,
           bool duplicateFlag,
           int receiptType)
        {
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            // Execute a serive call and get the response

            try
            {
                OPS.WindcaveReceiptResponse response = client.MakeWindcaveReceiptRequest(new OPS.WindcaveReceiptRequest
                {
                    ReferenceNumber = referenceNumber,
                    DuplicateFlag = duplicateFlag,
                    ReceiptType = receiptType
                });
                // HasFailed decides which text is shown and returned. A reported failure is not
                // raised as an exception and reaches the caller as an ordinary string.
                String message = response.HasFailed ? response.ErrorMessage : response.ReceiptText;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nWindcave Receipt: " + message, 0, "", "", "", "", true);

                return message;
            }
            catch (RpcException e)
            {
                Program.displayWindow.UpdateDisplayWindow("idle", ConnectionError, 0, "", "Error", "", "Button Request", false);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
                return ConnectionError;
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }
        }

        /// <summary>
        /// Sends a PreCheckSVCRequest carrying only Amount through MakeCreateRegisterSVCRequest and
        /// returns the RegisterSVCResponse. On a connection failure it returns a new response whose
        /// RawResponse is errorString.
        /// </summary>
        private RegisterSVCResponse CreateRegisterSVCResponse(
            String serverAddress,
            String serverPort,
            double transactionAmount,
            ref String errorString)
        {
            RegisterSVCResponse returnResponse = null;
            Program.logger.Information("Create and Register Stored Value Card ");
            Program.displayWindow.UpdateDisplayWindow("Create and Register Stored Value Card", "Create and Register Stored Value Card", 0, "", "Please wait", "", "", true);
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeCreateRegisterSVCRequest(new OPS.PreCheckSVCRequest
                {
                    Amount = transactionAmount,
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Register", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                // ErrorMessage is displayed only when the reply has failed and RawResponse is
                // blank. Otherwise RawResponse is shown, even for a failed reply that carries raw
                // text.
                var message = returnResponse.HasFailed && string.IsNullOrWhiteSpace(returnResponse.RawResponse) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + message, 0, "", "", "", "", true);
            }
            else
            {
                returnResponse = new OPS.RegisterSVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Sends transactionAmount, cardNumber and pin in a PreCheckSVCRequest, the same request
        /// type the register call uses, through MakeActivateSVCRequest. The displayed message and
        /// the fallback on a connection failure follow the same rules as CreateRegisterSVCResponse.
        /// </summary>
        private OPS.ActivateSVCResponse ActivateSVC(
           String serverAddress,
           String serverPort,
           double transactionAmount,
           String cardNumber,
           String pin,
           ref String errorString)
        {
            ActivateSVCResponse returnResponse = null;
            Program.logger.Information("Activate Stored Value Card ");
            Program.displayWindow.UpdateDisplayWindow("Activate Stored Value Card", "Activate Stored Value Card", 0, "", "Please wait", "", "", true);
            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            // Execute a serive call and get the response

            try
            {
                // Amount, CardNumber and Pin are the only fields set; every other field of the
                // request keeps its default.
                returnResponse = client.MakeActivateSVCRequest(new OPS.PreCheckSVCRequest
                {
                    Amount = transactionAmount,
                    CardNumber = cardNumber,
                    Pin = pin
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "Activate", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                var message = returnResponse.HasFailed && string.IsNullOrWhiteSpace(returnResponse.RawResponse) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + message, 0, "", "", "", "", true);
            }
            else
            {
                returnResponse = new OPS.ActivateSVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Sends amount, card number and pin as a PreAuthSVCRequest and returns the reply. Unlike
        /// the other card methods, it passes transactionAmount to the window before the call;
        /// display and failure handling otherwise match ActivateSVC.
        /// </summary>
        private OPS.PreAuthSVCResponse PreAuthSVC(
           String serverAddress,
           String serverPort,
           double transactionAmount,
           String cardNumber,
           String pin,
           ref String errorString)
        {
            PreAuthSVCResponse returnResponse = null;
            Program.logger.Information("PreAuth -  Stored Value Card ");
            Program.displayWindow.UpdateDisplayWindow("PreAuth - Stored Value Card", "PreAuth Stored Value Card", transactionAmount, "", "Please wait", "", "", true);

            // Create a client for the service
            var channel = CreateChannel(serverAddress, serverPort);
            var client = new GlobalPaymentSolutionClient(channel);
            // Execute a serive call and get the response

            try
            {
                returnResponse = client.MakeSVCPreAuthorizationRequest(new OPS.PreAuthSVCRequest
                {
                    Amount = transactionAmount,
                    CardNumber = cardNumber,
                    Pin = pin,
                });
            }
            catch (RpcException e)
            {
                errorString = ConnectionError;
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0, "", "Error", "", "PreAuth", true);
                Program.logger.Error(e.Message);
                Program.logger.Error(e.StackTrace);
            }
            finally
            {
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                var message = returnResponse.HasFailed && string.IsNullOrWhiteSpace(returnResponse.RawResponse) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + message, 0, "", "", "", "", true);
            }
            else
            {
                returnResponse = new OPS.PreAuthSVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }
    }
}
