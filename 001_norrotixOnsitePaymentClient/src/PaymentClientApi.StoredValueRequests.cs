/*
 * Wraps a set of remote payment operations (stored-value capture, sale, reversal, balance inquiry,
 * cancel, reload and cash back, a card read, and creation of a settings file) as blocking gRPC
 * calls, and copies response messages into CSiriusRecord objects. Each private wrapper follows the
 * same sequence: log, show a "Please wait" screen (all but the card read), open a fresh channel
 * through CreateChannel, make one call, and shut the channel down in a finally block. It then puts
 * the result on the display window and returns it. Apart from the settings-file call, a failed
 * connection never yields null: the wrapper returns an empty response whose RawResponse holds the
 * error text. The public static Populate methods copy response fields, one by one, into
 * string-keyed slots of a caller-supplied record.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using Grpc.Core;
using Serilog;
using OPS;
using static OPS.GlobalPaymentSolution;
using norrotix.OnsitePaymentClient;
using Newtonsoft.Json;
using RpcException = Grpc.Core.RpcException;
using Metadata = Grpc.Core.Metadata;
using Microsoft.Extensions.Configuration;
using Grpc.Core.Interceptors;
using System.Text.RegularExpressions;

namespace norrotix.OnsitePaymentClient
{
    public partial class PaymentClientApi
    {
        #region private

        /// <summary>
        /// Captures an amount against a stored-value payment reference through the
        /// MakeSVCCaptureRequest call. On an RpcException the ref errorString is set to
        /// ConnectionError, and the returned placeholder carries that same text in RawResponse. On
        /// success errorString is left as the caller passed it. Exceptions other than RpcException
        /// are not caught and reach the caller, but the channel is still shut down first.
        /// </summary>
        private OPS.CaptureSVCResponse CaptureSVC(String serverAddress, String serverPort, Double transactionAmount, String orderId, String paymentReference, ref String errorString)
        {
            // Null here means "no reply received"; the branch after the finally block depends on
            // this to choose between showing the reply and building a placeholder.
            OPS.CaptureSVCResponse returnResponse = null;
            Program.logger.Information("Capture -  Stored Value Card ");

            //Update display
            Program.displayWindow.UpdateDisplayWindow("Capture - Stored Value Card", "Capture Stored Value Card", transactionAmount, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // The client is bound to the channel created just above and is used for exactly one
            // request, so no state is kept between calls.
            var client = new GlobalPaymentSolutionClient(channel);

            try
            {
                //make a call
                returnResponse = client.MakeSVCCaptureRequest(new CaptureSVCRequest { Amount = transactionAmount, OrderId = orderId, PaymentReference = paymentReference });

            }
            catch (Grpc.Core.RpcException ex)
            {
                // Overwrites whatever the caller passed in through ref; this is the only place the
                // method writes errorString.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Capture", true);
                // Only the exception message and stack trace are logged; the amount, order id and
                // reference are not written to the log on this path.
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Runs on success, after a caught RpcException and when an uncaught exception is
                // unwinding. Wait() blocks until shutdown completes, so the method never returns
                // while the channel is still open.
                channel.ShutdownAsync().Wait();
            }
            // A reply was received, even if it reports a failure; only a transport error leaves
            // returnResponse null.
            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // Reached only after the RpcException handler, so errorString is ConnectionError
                // at this point. Only RawResponse is set on the placeholder; its other fields keep
                // their defaults.
                returnResponse = new OPS.CaptureSVCResponse();
                returnResponse.RawResponse = errorString;
            }
            // Callers always receive a non-null object from this method when it returns normally.
            return returnResponse;
        }


        /// <summary>
        /// Sells against a stored-value card by sending the amount, card number, PIN and order id
        /// in one MakeSVCSaleRequest. Error handling, display updates and the non-null placeholder
        /// result follow the same pattern as CaptureSVC.
        /// </summary>
        private OPS.SaleSVCResponse SaleSVC(String serverAddress, String serverPort, Double transactionAmount, String cardNumber, String pin, String orderId, ref String errorString)
        {
            OPS.SaleSVCResponse returnResponse = null;
            // The log line names the operation only; the card number and PIN passed in are not
            // logged anywhere in this method.
            Program.logger.Information("Sale -  Stored Value Card ");


            //Update display
            Program.displayWindow.UpdateDisplayWindow("Sale - Stored Value Card", "Sale Stored Value Card", transactionAmount, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // A new client on a new channel is created per sale, so concurrent calls to this
            // method do not share a connection object.
            var client = new GlobalPaymentSolutionClient(channel);

            // Only the gRPC call sits inside the try; the display update and channel creation
            // above it are outside the handler.
            try
            {
                //make a call
                returnResponse = client.MakeSVCSaleRequest(
                    new SaleSVCRequest
                    {
                        Amount = transactionAmount,
                        CardNumber = cardNumber,
                        Pin = pin,
                        OrderId = orderId
                    }
                    );

            }
            catch (Grpc.Core.RpcException ex)
            {
                // On a transport failure the caller learns of it both through errorString and
                // through RawResponse of the returned placeholder.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Sale SVC", true);
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Shutting down inside finally keeps channels from accumulating when a sale fails
                // with a transport error.
                channel.ShutdownAsync().Wait();
            }
            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // The placeholder is a fresh SaleSVCResponse, so a caller cannot distinguish it
                // from a real reply by type, only by its contents.
                returnResponse = new OPS.SaleSVCResponse();
                returnResponse.RawResponse = errorString;
            }
            return returnResponse;
        }


        /// <summary>
        /// Reverses a stored-value transaction identified only by its payment reference. There is
        /// no amount parameter, which is why the waiting screen is given 0.0.
        /// </summary>
        private OPS.ReversalSVCResponse ReversalSVC(String serverAddress, String serverPort, String paymentReference, ref String errorString)
        {
            OPS.ReversalSVCResponse returnResponse = null;
            // Logged before the channel exists, so this entry appears even when channel creation
            // throws.
            Program.logger.Information("Reversal - Stored Value Card");

            //Update display
            Program.displayWindow.UpdateDisplayWindow("Reversal - Stored Value Card", "Reversal Stored Value Card", 0.0, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // The client lives only for the one MakeSVCReversalRequest call below.
            var client = new GlobalPaymentSolutionClient(channel);

            // An RpcException raised by the reversal call is turned into a placeholder result
            // instead of propagating.
            try
            {
                //make a call
                returnResponse = client.MakeSVCReversalRequest(new ReversalSVCRequest { PaymentReference = paymentReference });

            }
            catch (Grpc.Core.RpcException ex)
            {
                // errorString is changed only on this path; after a successful reversal it still
                // holds the caller's value.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Reversal SVC", true);
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // The blocking shutdown must finish before the display is updated with the result
                // below.
                channel.ShutdownAsync().Wait();
            }
            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // RawResponse of this placeholder equals ConnectionError, set in the catch block.
                returnResponse = new OPS.ReversalSVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Queries a stored-value card balance using the card number and PIN. The result comes back
        /// as a BalanceInquirySVCResponse or, after a transport error, as an empty one carrying the
        /// error text in RawResponse.
        /// </summary>
        private OPS.BalanceInquirySVCResponse BalanceInquirySVC(string serverAddress, string serverPort, string cardNumber, string pin, ref string errorString)
        {
            OPS.BalanceInquirySVCResponse returnResponse = null;
            // Only the operation name is logged, not the card number or PIN.
            Program.logger.Information("Balance Inquiry - Stored Value Card");

            //Update display
            Program.displayWindow.UpdateDisplayWindow("Balance Inquiry - Stored Value Card", "Balance Inquiry Stored Value Card", 0.0, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // The client uses the channel created for this single inquiry and is discarded with
            // it.
            var client = new GlobalPaymentSolutionClient(channel);

            try
            {
                //make a call
                returnResponse = client.MakeSVCBalanceInquiryRequest(new BalanceInquirySVCRequest { CardNumber = cardNumber, Pin = pin });

            }
            catch (Grpc.Core.RpcException ex)
            {
                // Sets the ref error text that the caller can inspect alongside the returned
                // placeholder.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Balance Inquiry SVC", true);
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Wait() makes the shutdown synchronous, so the calling thread blocks here until
                // the channel closes.
                channel.ShutdownAsync().Wait();
            }
            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // Builds the placeholder so that callers never need to handle a null inquiry
                // result.
                returnResponse = new OPS.BalanceInquirySVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }


        /// <summary>
        /// Cancels a stored-value payment by reference, sending transactionAmount in the
        /// CancelSVCRequest. The waiting screen is given 0.0 rather than that amount.
        /// </summary>
        private OPS.CancelSVCResponse CancelSVC(String serverAddress, String serverPort, String paymentReference, Double transactionAmount, ref String errorString)
        {
            OPS.CancelSVCResponse returnResponse = null;
            // Logged before any display or network work begins.
            Program.logger.Information("Cancel Stored Value Card");

            //Update display
            Program.displayWindow.UpdateDisplayWindow("Cancel Stored Value Card", "Cancel Stored Value Card", 0.0, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // Uses one client per cancel call; nothing is cached between calls.
            var client = new GlobalPaymentSolutionClient(channel);

            try
            {
                //make a call
                returnResponse = client.MakeCancelSVCRequest(new CancelSVCRequest { PaymentReference = paymentReference, Amount = transactionAmount });

            }
            catch (Grpc.Core.RpcException ex)
            {
                // Assigning ConnectionError here is what the placeholder below later copies into
                // RawResponse.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Cancel SVC", true);
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // The channel is always closed, even if the cancel call throws something other
                // than an RpcException.
                channel.ShutdownAsync().Wait();
            }
            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // The caller gets a CancelSVCResponse with RawResponse set to the connection error
                // text.
                returnResponse = new OPS.CancelSVCResponse();
                returnResponse.RawResponse = errorString;
            }



            return returnResponse;
        }

        /// <summary>
        /// Adds value to a stored-value card. The amount, card number and PIN are sent through
        /// MakeSVCReloadRequest, whose request type here is PreCheckSVCRequest and whose result is
        /// a ReloadSVCResponse.
        /// </summary>
        private OPS.ReloadSVCResponse ReloadSVC(String serverAddress, String serverPort, String cardNumber, String pin, Double transactionAmount, ref String errorString)
        {
            OPS.ReloadSVCResponse returnResponse = null;
            // The log entry contains no card data.
            Program.logger.Information("Reload - Stored Value Card");

            //Update display
            Program.displayWindow.UpdateDisplayWindow("Reload - Stored Value Card", "Reload Stored Value Card", transactionAmount, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // This client is scoped to the one reload call.
            var client = new GlobalPaymentSolutionClient(channel);

            try
            {
                //make a call
                returnResponse = client.MakeSVCReloadRequest(new PreCheckSVCRequest { Amount = transactionAmount, CardNumber = cardNumber, Pin = pin });

            }
            catch (Grpc.Core.RpcException ex)
            {
                // Transport failure path: errorString becomes ConnectionError, and the placeholder
                // below repeats that text.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Reload SVC", true);
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Blocking shutdown inside finally releases the channel on every exit path.
                channel.ShutdownAsync().Wait();
            }

            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // Creates an empty ReloadSVCResponse whose only populated field is RawResponse.
                returnResponse = new OPS.ReloadSVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Requests cash back on a stored-value card from the card number and PIN alone; no amount
        /// is passed. It sends a BalanceInquirySVCRequest through MakeSVCCashBackRequest and
        /// receives a VoidSVCResponse.
        /// </summary>
        private OPS.VoidSVCResponse CashBackSVC(String serverAddress, String serverPort, String cardNumber, String pin, ref String errorString)
        {
            OPS.VoidSVCResponse returnResponse = null;
            // Operation name only; no card details are logged.
            Program.logger.Information("Cash Back - Stored Value Card");

            //Update display
            Program.displayWindow.UpdateDisplayWindow("Cash Back - Stored Value Card", "Cash Back Stored Value Card", 0.0, "", "Please wait", "", "", true);

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // This client is dedicated to the single cash-back call below.
            var client = new GlobalPaymentSolutionClient(channel);

            try
            {
                //make a call
                returnResponse = client.MakeSVCCashBackRequest(new BalanceInquirySVCRequest { CardNumber = cardNumber, Pin = pin });
            }
            catch (Grpc.Core.RpcException ex)
            {
                // errorString is written only when the call raises an RpcException.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "Cash Back SVC", true);
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // Synchronous shutdown; the method returns only after the channel is closed.
                channel.ShutdownAsync().Wait();
            }
            if (returnResponse != null)
            {
                //Update display
                string rtnValue = (returnResponse.HasFailed == true && string.IsNullOrWhiteSpace(returnResponse.RawResponse)) ? returnResponse.ErrorMessage : returnResponse.RawResponse;
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + rtnValue, 0.0, "", "", "", "", true);

            }
            else
            {
                // The placeholder type matches the method's declared VoidSVCResponse return type.
                returnResponse = new OPS.VoidSVCResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Asks the server to read a card on the given pin pad, sending the pin pad id, reference
        /// number, ticket number and operator name. Unlike the stored-value wrappers, it shows no
        /// waiting screen first, and after a reply it always displays RawResponse without the
        /// HasFailed/ErrorMessage fallback.
        /// </summary>
        private OPS.CardReadResponse CardReadRequest(String serverAddress, String serverPort, Int32 pinPadId, String referenceNumber,
                String ticketNumber, String operatorName, ref String errorString)
        {
            // The log lines in this method trace each setup step, so a hang can be located from
            // the log.
            Program.logger.Information($"CardReadRequest");

            // Create a channel that can be used to make requests to the server
            ChannelBase channel = CreateChannel(serverAddress, serverPort);
            // Logged once CreateChannel has returned, which confirms channel creation did not
            // throw.
            Program.logger.Information("New Channel Complete");
            // Declared after the channel here, but it still starts as null and is tested the same
            // way after the call.
            OPS.CardReadResponse returnResponse = null;

            // This message is logged unconditionally immediately after the null assignment; it
            // does not report the outcome of any call.
            Program.logger.Information("returnResponse is null");
            // The client wraps the channel created above for this one card-read request.
            var client = new GlobalPaymentSolutionClient(channel);
            Program.logger.Information("created new GlobalPaymentSolution Client");
            // Only RpcException is handled; other exceptions pass to the caller after the finally
            // block closes the channel.
            try
            {
                //make a call
                returnResponse = client.MakeCardReadRequest(new CardReadRequest
                {
                    PinPadId = pinPadId,
                    ReferenceNumber = referenceNumber,
                    TicketNumber = ticketNumber,
                    OperatorName = operatorName
                });

            }
            catch (Grpc.Core.RpcException ex)
            {
                // errorString receives ConnectionError, and the placeholder built later carries
                // the same text.
                errorString = ConnectionError;
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", errorString, 0.0, "", "Error", "", "CardRead", true);
                // The message and stack trace go to the error log; the request fields are not
                // logged.
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);
            }
            finally
            {
                // The channel is shut down and awaited before any result is displayed or returned.
                channel.ShutdownAsync().Wait();
            }
            if (returnResponse != null)
            {
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + returnResponse.RawResponse, 0.0, "", "", "", "", true);

            }
            else
            {
                // A non-null placeholder is returned after a transport error, consistent with the
                // stored-value wrappers.
                returnResponse = new OPS.CardReadResponse();
                returnResponse.RawResponse = errorString;
            }

            return returnResponse;
        }

        /// <summary>
        /// Sends one large settings request that the server uses to create its settings file. Each
        /// parameter maps to exactly one field in a nested section of OPSAppSettingsFileRequest.
        /// Failures are reported inside the returned object (ErrorMessage, HasFailed, Status)
        /// rather than through a ref error string, which this method does not have.
        /// </summary>
        private OPS.OPSAppSettingsFileResponse CreateOPSAppSettingsFileRequest(String serverAddress, String serverPort,
            String location, Int32 opsLogFileDays, Int32 port, String gateway, String monitorUtility, Int32 timeout, String certificateSubjectName,
            String clientId, String clientSecret, String tokenBaseUrl, String baseUrl, String norrotixPassportClient, Boolean encryptAndSave, Boolean enableSVC,
            Boolean enableGpsCheck, Int32 gpsCheckInterval, Boolean saveRequestToOPS, Int32 opsLocalFileDays, Boolean enableOpsPolling, Int32 opsPollingInterval,
            String svcClientId, String svcClientSecret, String svcTokenBaseUrl, String svcBaseUrl, String svcNorrotixPassportClient, String svcMerchantId,
            Boolean svcEncryptAndSave, Boolean sVCenabled, String eMVTerminal, String tID, string requesterLocationID, String channel, String uRL, String dataLink, Boolean enablePayAtTable,
            String payAtTablePortListener, String payAtTableIPListener, String merchantId, Boolean pingPinPad, Boolean useHandshake, String address, String triPosPort,
            String configFile, String contentType, String applicationId, Boolean allowDebit, Boolean partialAuth, Boolean checkDuplicate, Boolean confirmOriginalAmount, Boolean supportGiftCard,
            Boolean allowManual, String marketCode, String promptForSignature, Double signatureThreshold, Int32 laneId, String certTransaction, String certServices,
            String certReporting, String prodTransaction, String prodServices, String prodReporting, String freedomAddress, String freedomPort, String freedomConfigFile,
            Int32 requestTimeout, Int32 freedomLaneId, String freedomMerchantId, String storeId, String terminalId, String workstationId, Boolean freedomPartialAuth,
            Boolean payAtTableEnable, String payAtTablePort, String payAtTableURL, String environment, String adyenTerminalID, String merchant, String adyenUrl, String encyptionKeyIdentifier,
            String encyptionKeyPassphrase, Int32 encyptionKeyVersion, String currency, Boolean adyenEncryptAndSave, String adyenMerchantId, Boolean adyenPartialAuth)
        {
            // Marks the start of the request in the log; none of the settings values, including
            // the client secrets, are logged.
            Program.logger.Information($"CreateOPSAppSettingsFileRequest");

            // Create a channel that can be used to make requests to the server
            ChannelBase grpcChannel = CreateChannel(serverAddress, serverPort);
            Program.logger.Information("New Channel Complete");

            // A dedicated client is created for this single settings call.
            var client = new GlobalPaymentSolutionClient(grpcChannel);
            Program.logger.Information("created new GlobalPaymentSolution Client");

            // Stays null until the call returns or the catch block builds a failed response.
            OPS.OPSAppSettingsFileResponse returnResponse = null;

            // The request is built with object initializers, one nested object per configuration
            // section. Adding a setting means adding a parameter, passing it from every caller,
            // and assigning it to the matching field here.
            OPS.OPSAppSettingsFileRequest request = new OPSAppSettingsFileRequest
            {
                Logging = new Logging()
                {
                    Location = location,
                    OpsLogFileDays = opsLogFileDays
                },
                PaymentCommonConfig = new PaymentCommonConfig()
                {
                    Port = port,
                    Gateway = gateway,
                    MonitorUtility = monitorUtility,
                    Timeout = timeout,
                    CertificateSubjectName = certificateSubjectName
                },
                GlobalPaymentServiceConfig = new GlobalPaymentServiceConfig()
                {
                    ClientId = clientId,
                    ClientSecret = clientSecret,
                    TokenBaseUrl = tokenBaseUrl,
                    BaseUrl = baseUrl,
                    AccessoPassportClient = norrotixPassportClient,
                    EncryptAndSave = encryptAndSave,
                    EnableSVC = enableSVC,
                    EnableGpsCheck = enableGpsCheck,
                    GpsCheckInterval = gpsCheckInterval,
                    SaveRequestToOPS = saveRequestToOPS,
                    OpsLocalFileDays = opsLocalFileDays,
                    EnableOpsPolling = enableOpsPolling,
                    OpsPollingInterval = opsPollingInterval
                },
                GlobalPaymentServiceSVCConfig = new GlobalPaymentServiceSVCConfig()
                {
                    ClientId = svcClientId,
                    ClientSecret = svcClientSecret,
                    TokenBaseUrl = svcTokenBaseUrl,
                    BaseUrl = svcBaseUrl,
                    AccessoPassportClient = svcNorrotixPassportClient,
                    MerchantId = svcMerchantId,
                    EncryptAndSave = svcEncryptAndSave,
                    SVCenabled = sVCenabled
                },
                ThreeCxPayment = new ThreeCxPayment()
                {
                    EMVTerminal = eMVTerminal,
                    TID = tID,
                    RequesterLocationID = requesterLocationID,
                    Channel = channel,
                    URL = uRL,
                    DataLink = dataLink,
                    EnablePayAtTable = enablePayAtTable,
                    PayAtTablePortListener = payAtTablePortListener,
                    PayAtTableIPListener = payAtTableIPListener,
                    MerchantId = merchantId,
                    PingPinPad = pingPinPad,
                    UseHandshake = useHandshake
                },
                TriPos = new TriPos()
                {
                    Address = address,
                    Port = triPosPort,
                    ConfigFile = configFile,
                    ContentType = contentType,
                    ApplicationId = applicationId,
                    AllowDebit = allowDebit,
                    PartialAuth = partialAuth,
                    CheckDuplicate = checkDuplicate,
                    ConfirmOriginalAmount = confirmOriginalAmount,
                    SupportGiftCard = supportGiftCard,
                    AllowManual = allowManual,
                    MarketCode = marketCode,
                    PromptForSignature = promptForSignature,
                    SignatureThreshold = signatureThreshold,
                    LaneId = laneId,
                    XmlXsds = new XmlXsds()
                    {
                        Cert = new Cert()
                        {
                            Transaction = certTransaction,
                            Reporting = certReporting,
                            Services = certServices
                        },
                        Production = new Production()
                        {
                            Transaction = prodTransaction,
                            Reporting = prodReporting,
                            Services = prodServices
                        }
                    }
                },
                FreedomPay = new FreedomPay()
                {
                    Address = freedomAddress,
                    Port = freedomPort,
                    ConfigFile = freedomConfigFile,
                    RequestTimeout = requestTimeout,
                    LaneId = freedomLaneId,
                    MerchantId = freedomMerchantId,
                    StoreId = storeId,
                    TerminalId = terminalId,
                    WorkstationId = workstationId,
                    PartialAuth = freedomPartialAuth,
                    PayAtTableEnable = payAtTableEnable,
                    PayAtTableURL = payAtTableURL,
                    PayAtTablePort = payAtTablePort
                },
                AdyenPayment = new AdyenPayment()
                {
                    Environment = environment,
                    TerminalID = adyenTerminalID,
                    Merchant = merchant,
                    Url = adyenUrl,
                    EncyptionKeyIdentifier = encyptionKeyIdentifier,
                    EncyptionKeyPassphrase = encyptionKeyPassphrase,
                    EncyptionKeyVersion = encyptionKeyVersion,
                    Currency = currency,
                    EncryptAndSave = adyenEncryptAndSave,
                    MerchantId = adyenMerchantId,
                    PartialAuth = adyenPartialAuth
                }
            };
            // Only the MakeCreateOPSAppSettingsFile call is guarded; an exception while building
            // the request above is not handled in this method.
            try
            {
                //make a call
                returnResponse = client.MakeCreateOPSAppSettingsFile(request);

            }
            catch (Grpc.Core.RpcException ex)
            {
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", "", 0.0, "", "Error", "", "CreateOPSAppSettingsFileRequest", true);
                // The error is logged, but the display line above receives an empty message; the
                // error text reaches the caller only through the returned response.
                Program.logger.Error(ex.Message);
                Program.logger.Error(ex.StackTrace);

                // A failed response is built in the handler itself, so after an RpcException the
                // caller sees HasFailed=true, Status "FAILED" and the exception message in
                // ErrorMessage.
                returnResponse = new OPS.OPSAppSettingsFileResponse();
                returnResponse.ErrorMessage = ex.Message;
                returnResponse.HasFailed = true;
                returnResponse.Status = "FAILED";
            }
            finally
            {
                // Blocks until the channel is shut down, on success and failure alike.
                grpcChannel.ShutdownAsync().Wait();
            }
            // After a caught RpcException this condition holds, because the handler assigned a
            // response.
            if (returnResponse != null)
            {
                //Update display
                Program.displayWindow.UpdateDisplayWindow("idle", "\n\nReturn Value: " + returnResponse, 0.0, "", "", "", "", true);
            }
            // Returns either the server's reply or the failure object built in the catch block.
            return returnResponse;
        }
        #endregion


        /// <summary>
        /// Copies every listed field of an authorization response into csrReturn under fixed string
        /// keys. It returns false without writing anything when the response is null, and true
        /// otherwise. csrReturn is passed by ref, so the writes reach the caller's record whether
        /// CSiriusRecord is a class or a struct.
        /// </summary>
        public static Boolean PopulateResponseRecord(ref CSiriusRecord csrReturn, OPS.AuthorizationResponse ReturnValue)
        {
            // This is the only Populate method in this file that checks its input for null; the
            // others dereference ReturnValue immediately.
            if (ReturnValue == null)
            {
                return false;
            }
            // The raw reply is stored under "ReturnValue", which is also the label the wrappers
            // use when displaying a reply.
            csrReturn["ReturnValue"] = ReturnValue.RawResponse;
            // Keys with a leading underscore hold the response's metadata fields (errors, links,
            // logs, processor, type, warnings), separate from the transaction data keys.
            csrReturn["_errors"] = ReturnValue.Errors;
            csrReturn["_hasErrors"] = ReturnValue.HasErrors;
            csrReturn["_links"] = ReturnValue.Links;
            csrReturn["_logs"] = ReturnValue.Logs;
            csrReturn["_processor"] = ReturnValue.Processor;
            csrReturn["_type"] = ReturnValue.Type;
            csrReturn["_warnings"] = ReturnValue.Warnings;
            // Key spelling is what readers of the record rely on: most keys are camelCase, while a
            // few at the end (NetworkTransactionID, PaymentAccountId, GpsTransResponse,
            // DynamicCurrencyConversion, CompactReceipt) use PascalCase. Renaming any key changes
            // what consumers find.
            csrReturn["accountNumber"] = ReturnValue.AccountNumber;
            csrReturn["approvalNumber"] = ReturnValue.ApprovalNumber;
            csrReturn["approvedAmount"] = ReturnValue.ApprovedAmount;
            csrReturn["avsCode"] = ReturnValue.AvsCode;
            csrReturn["balanceAmount"] = ReturnValue.BalanceAmount;
            csrReturn["balanceCurrencyCode"] = ReturnValue.BalanceCurrencyCode;
            csrReturn["binValue"] = ReturnValue.BinValue;
            csrReturn["cardHolderName"] = ReturnValue.CardHolderName;
            csrReturn["cardLogo"] = ReturnValue.CardLogo;
            csrReturn["cardBrand"] = ReturnValue.CardBrand;
            csrReturn["convenienceFeeAmount"] = ReturnValue.ConvenienceFeeAmount;
            csrReturn["currencyCode"] = ReturnValue.CurrencyCode;
            csrReturn["cvvCode"] = ReturnValue.CvvCode;
            csrReturn["ebtType"] = ReturnValue.EbtType;
            csrReturn["emv"] = ReturnValue.Emv;
            csrReturn["entryMode"] = ReturnValue.EntryMode;
            csrReturn["expirationMonth"] = ReturnValue.ExpirationMonth;
            csrReturn["expirationYear"] = ReturnValue.ExpirationYear;
            csrReturn["fsaCard"] = ReturnValue.FsaCard;
            csrReturn["isApproved"] = ReturnValue.IsApproved;
            csrReturn["isCardInserted"] = ReturnValue.IsCardInserted;
            csrReturn["isOffline"] = ReturnValue.IsOffline;
            csrReturn["merchantId"] = ReturnValue.MerchantId;
            csrReturn["networkLabel"] = ReturnValue.NetworkLabel;
            csrReturn["paymentType"] = ReturnValue.PaymentType;
            csrReturn["pinVerified"] = ReturnValue.PinVerified;
            csrReturn["signature"] = ReturnValue.Signature;
            csrReturn["statusCode"] = ReturnValue.StatusCode;
            csrReturn["subTotalAmount"] = ReturnValue.SubTotalAmount;
            csrReturn["terminalId"] = ReturnValue.TerminalId;
            csrReturn["tipAmount"] = ReturnValue.TipAmount;
            csrReturn["totalAmount"] = ReturnValue.TotalAmount;
            csrReturn["transactionDateTime"] = ReturnValue.TransactionDateTime;
            csrReturn["transactionId"] = ReturnValue.TransactionId;
            csrReturn["nonce"] = ReturnValue.Nonce;
            // Keys written here with PascalCase, such as PaymentAccountId, are written with
            // different casing by PopulateTokenRecord.
            csrReturn["NetworkTransactionID"] = ReturnValue.NetworkTransactionID;
            csrReturn["PaymentAccountId"] = ReturnValue.PaymentAccountId;
            csrReturn["GpsTransResponse"] = ReturnValue.GpsTransResponse;
            csrReturn["DynamicCurrencyConversion"] = ReturnValue.DynamicCurrencyConversion;
            csrReturn["CompactReceipt"] = ReturnValue.CompactReceipt;

			// True means only that a non-null response was copied; it does not reflect IsApproved
			// or any error flags in the response.
			return true;
		}
        /// <summary>
        /// Copies the fields of a token response into csrReturn. It carries a subset of the
        /// authorization keys, with no amounts, plus paymentAccountReferenceNumber. ReturnValue
        /// must not be null, because each assignment reads from it directly.
        /// </summary>
        public static Boolean PopulateTokenRecord(ref CSiriusRecord csrReturn, OPS.TokenResponse ReturnValue)
        {
            
            // The raw token reply goes under the same "ReturnValue" key the authorization record
            // uses.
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
            csrReturn["binValue"] = ReturnValue.BinValue;
            csrReturn["cardHolderName"] = ReturnValue.CardHolderName;
            csrReturn["cardLogo"] = ReturnValue.CardLogo;
            csrReturn["cardBrand"] = ReturnValue.CardBrand;
            csrReturn["entryMode"] = ReturnValue.EntryMode;
            csrReturn["expirationMonth"] = ReturnValue.ExpirationMonth;
            csrReturn["expirationYear"] = ReturnValue.ExpirationYear;
            csrReturn["fsaCard"] = ReturnValue.FsaCard;
            csrReturn["isApproved"] = ReturnValue.IsApproved;
            csrReturn["isOffline"] = ReturnValue.IsOffline;
            csrReturn["merchantId"] = ReturnValue.MerchantId;
            // The payment account id is stored under lowercase "paymentAccountId" here, whereas
            // PopulateResponseRecord uses "PaymentAccountId".
            csrReturn["paymentAccountId"] = ReturnValue.PaymentAccountId;
            csrReturn["paymentAccountReferenceNumber"] = ReturnValue.PaymentAccountReferenceNumber;
            csrReturn["statusCode"] = ReturnValue.StatusCode;           
            csrReturn["terminalId"] = ReturnValue.TerminalId;
            csrReturn["transactionDateTime"] = ReturnValue.TransactionDateTime;
            csrReturn["transactionId"] = ReturnValue.TransactionId;
            csrReturn["nonce"] = ReturnValue.Nonce;
            // "GpsTransResponse" is written under the same key name as in the authorization
            // record.
            csrReturn["GpsTransResponse"] = ReturnValue.GpsTransResponse;
            // Returns true unconditionally once all assignments finish.
            return true;
		}
        /// <summary>
        /// Copies the fields of a refund response into csrReturn using the same key names as the
        /// authorization record where the fields overlap. ReturnValue must be non-null, since it is
        /// read immediately.
        /// </summary>
        public static Boolean PopulateRefundResponseRecord(ref CSiriusRecord csrReturn, OPS.RefundResponse ReturnValue)
        {
            // The raw refund reply is stored under "ReturnValue".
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
            // Balance keys are included so callers can read the remaining card balance after a
            // refund.
            csrReturn["balanceAmount"] = ReturnValue.BalanceAmount;
            csrReturn["balanceCurrencyCode"] = ReturnValue.BalanceCurrencyCode;
            csrReturn["binValue"] = ReturnValue.BinValue;
            csrReturn["cardHolderName"] = ReturnValue.CardHolderName;
            csrReturn["cardLogo"] = ReturnValue.CardLogo;
            csrReturn["cardBrand"] = ReturnValue.CardBrand;
            csrReturn["convenienceFeeAmount"] = ReturnValue.ConvenienceFeeAmount;
            csrReturn["currencyCode"] = ReturnValue.CurrencyCode;
            csrReturn["ebtType"] = ReturnValue.EbtType;
            csrReturn["emv"] = ReturnValue.Emv;
            csrReturn["entryMode"] = ReturnValue.EntryMode;
            csrReturn["expirationMonth"] = ReturnValue.ExpirationMonth;
            csrReturn["expirationYear"] = ReturnValue.ExpirationYear;
            csrReturn["isApproved"] = ReturnValue.IsApproved;
            csrReturn["isOffline"] = ReturnValue.IsOffline;
            csrReturn["merchantId"] = ReturnValue.MerchantId;
            csrReturn["networkLabel"] = ReturnValue.NetworkLabel;
            csrReturn["paymentType"] = ReturnValue.PaymentType;
            csrReturn["pinVerified"] = ReturnValue.PinVerified;
            csrReturn["signature"] = ReturnValue.Signature;
            csrReturn["statusCode"] = ReturnValue.StatusCode;
            csrReturn["terminalId"] = ReturnValue.TerminalId;
            csrReturn["totalAmount"] = ReturnValue.TotalAmount;
            csrReturn["transactionDateTime"] = ReturnValue.TransactionDateTime;
            csrReturn["transactionId"] = ReturnValue.TransactionId;
            csrReturn["nonce"] = ReturnValue.Nonce;
            // The refund's GpRefundResponse field is written under the "GpsTransResponse" key, so
            // readers find the processor response under one name for both authorizations and
            // refunds.
            csrReturn["GpsTransResponse"] = ReturnValue.GpRefundResponse;
            // The compact receipt key matches the authorization record's "CompactReceipt".
            csrReturn["CompactReceipt"] = ReturnValue.CompactReceipt;
            // Always true when reached; the result says nothing about approval.
            return true;
        }

        /// <summary>
        /// Copies the fields of a void response into csrReturn. This is the smallest key set in the
        /// file: status, identifiers and metadata, with no amounts, card holder or expiry data.
        /// ReturnValue must be non-null.
        /// </summary>
        public static Boolean PopulateVoidResponseRecord(ref CSiriusRecord csrReturn, OPS.VoidResponse ReturnValue)
        {
            // The raw void reply is stored under the shared "ReturnValue" key.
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
            csrReturn["cardLogo"] = ReturnValue.CardLogo;
            // Approval and offline flags are copied as-is, letting the caller decide whether the
            // void succeeded.
            csrReturn["isApproved"] = ReturnValue.IsApproved;
            csrReturn["isOffline"] = ReturnValue.IsOffline;
            csrReturn["merchantId"] = ReturnValue.MerchantId;
            csrReturn["statusCode"] = ReturnValue.StatusCode;
            csrReturn["terminalId"] = ReturnValue.TerminalId;
            csrReturn["transactionDateTime"] = ReturnValue.TransactionDateTime;
            csrReturn["transactionId"] = ReturnValue.TransactionId;
            csrReturn["nonce"] = ReturnValue.Nonce;
            // Returns true once every listed key has been written.
            return true;
        }
    }
}
