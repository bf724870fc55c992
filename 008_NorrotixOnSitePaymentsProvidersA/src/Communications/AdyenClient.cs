/*
 * Sends Terminal API requests to a payment terminal over its local endpoint and turns failures
 * into a failure-shaped SaleToPOIResponse instead of throwing. SendAndReceiveAsync records the
 * request in _currentRequest, sends it through SendAndReceiveInternalAsync, and maps exceptions: a
 * cancellation timeout starts HandleTimeoutAsync, which polls with transaction status inquiries,
 * while HTTP and other errors go to BuildErrorResponse. CancelInProgressAsync reads
 * _currentRequest to build an abort for the same transaction, so it has an effect only while a
 * SendAndReceiveAsync call is still running, including during its timeout polling. A response body
 * carrying the simulated-timeout marker becomes a TaskCanceledException, so it follows the same
 * polling path as a real timeout.
 */
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Adyen.Constants;
using Norrotix.OnSitePayments.Providers.Adyen.Extensions;
using Norrotix.OnSitePayments.Providers.Adyen.Helpers;
using Norrotix.OnSitePayments.Providers.Adyen.Models;
using Adyen;
using Adyen.ApiSerialization;
using Adyen.HttpClient;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Adyen.Security;
using Adyen.Service;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Adyen.Communications;

/// <summary>
/// Client for sending transactions to and receiving results from the Adyen terminal.
/// </summary>
public class AdyenClient
{
    private readonly AdyenConfiguration _providerConfig;
    private readonly LanguageResourceContainer _resources;
    private readonly PaymentConfiguration _paymentConfig;
    private readonly IConfiguration _configuration;
    /// <summary>
    /// Limit of 120000 ms (two minutes) for the main request's cancellation token; it is also
    /// written into the Config as its Timeout on every call.
    /// </summary>
    private const int TimeoutMilliseconds = 120000;
    /// <summary>
    /// Each status inquiry sent while polling after a timeout gets its own 20000 ms cancellation
    /// window.
    /// </summary>
    private const int TimeoutRetryMilliseconds = 20000;
    /// <summary>
    /// A PED port equal to this value makes GetAdyenClient build a client whose certificate
    /// callback accepts any server certificate.
    /// </summary>
    private const int SimulatorPort = 65430;

    /// <summary>
    /// Holds the request in flight so CancelInProgressAsync can build a matching abort; null means
    /// no transaction is running. One field serves the whole instance, so only one transaction per
    /// instance is tracked at a time.
    /// </summary>
    private SaleToPOIRequest _currentRequest;

    /// <summary>
    /// Create an instance of AdyenClient.
    /// </summary>
    /// <param name="configOptions">Adyen configuration.</param>
    /// <param name="paymentConfigOptions">Payment configuration.</param>
    /// <param name="languageResourceContainer">Language resources.</param>
    /// <param name="configuration">Configuration.</param>
    public AdyenClient(
        IOptions<AdyenConfiguration> configOptions,
        IOptions<PaymentConfiguration> paymentConfigOptions,
        LanguageResourceContainer languageResourceContainer,
        IConfiguration configuration)
    {
        _resources = languageResourceContainer;
        _configuration = configuration;
        _providerConfig = configOptions.Value;
        _paymentConfig = paymentConfigOptions.Value;
    }

    /// <summary>
    /// Send and receive the passed transaction type.  Throws an exception if something goes wrong.
    /// </summary>
    /// <param name="request">Request to send.</param>
    /// <returns>Result of the transaction.</returns>
    public async Task<SaleToPOIResponse> SendAndReceiveAsync(SaleToPOIRequest request)
    {
        try
        {
            // Set before sending and cleared in finally, which runs after any catch handler
            // finishes, so a cancel during timeout polling still finds the original request.
            _currentRequest = request;
            return await SendAndReceiveInternalAsync(request, _providerConfig, _configuration, TimeoutMilliseconds);
        }
        catch (TaskCanceledException ex)
        {
            _log.Info(ex, "Adyen send/receive timed out.");
            // A TaskCanceledException comes from the token's timer firing or from
            // HandleSimulatedTimeouts; the terminal may still be processing, so the outcome is
            // asked for instead of being reported as a failure.
            return await HandleTimeoutAsync(request, _providerConfig, _paymentConfig, _resources, _configuration);
        }
        catch (HttpClientException ex)
        {
            _log.Error(ex, "Adyen send/receive HttpClientException.");
            HandleSimulatedTimeouts(ex);
            // Uses the Errors list from the HTTP response body as the message, falling back to the
            // localized TimedOut text.
            return BuildErrorResponse(request, ex, _resources);
        }
        catch (HttpRequestException ex)
        {
            _log.Error(ex, "Adyen send/receive HttpRequestException.");
            // Connection-level failures get a fixed localized message rather than the exception
            // text.
            return BuildErrorResponse(request, _resources.GetLocalizedString("UnableToConnectToPaymentDevice"));
        }
        catch (Exception ex)
        {
            _log.Error(ex, "Adyen send/receive failed.");
            return BuildErrorResponse(request, ex.Message);
        }
        finally
        {
            _currentRequest = null;
        }
    }

    /// <summary>
    /// Cancel an in progress transaction.
    /// </summary>
    /// <returns>Confirmation of cancellation.</returns>
    public async Task CancelInProgressAsync()
    {
        if (_currentRequest == null)
        {
            _log.Info("Cancel requested, but no transaction is in progress");
            return;
        }

        // The abort is built from the in-flight request so that it refers to the same transaction.
        var request = RequestHelper.BuildAbortRequest(_currentRequest, _paymentConfig);

        try
        {
            // Sent with the default two-minute window; the abort response is not inspected, only
            // logged as sent.
            await SendAndReceiveInternalAsync(request, _providerConfig, _configuration);
            _log.Info("Cancel request sent successfully.");
        }
        catch (HttpClientException ex)
        {
            _log.Error(ex, "Adyen send/receive HttpClientException.");
            throw;
        }
    }

    /// <summary>
    /// Send request to Adyen and get a response.
    /// </summary>
    /// <param name="request">An Adyen request.</param>
    /// <param name="adyenConfiguration">An Adyen configuration.</param>
    /// <param name="configuration">App configuration.</param>
    /// <param name="timeoutMilliseconds">The timeout in milliseconds.</param>
    /// <returns>A response from Adyen.</returns>
    private static async Task<SaleToPOIResponse> SendAndReceiveInternalAsync(SaleToPOIRequest request, AdyenConfiguration adyenConfiguration, IConfiguration configuration, int timeoutMilliseconds = TimeoutMilliseconds)
    {
        try
        {
            var config = GetAdyenConfig(adyenConfiguration, configuration);
            var terminalApiLocalService = new TerminalApiLocalService(
                client: GetAdyenClient(adyenConfiguration, config),
                serializer: new SaleToPoiMessageSerializer(),
                encryptor: new SaleToPoiMessageSecuredEncryptor(),
                securedSerializer: new SaleToPoiMessageSecuredSerializer());

            // The CancellationTokenSource is created per call, and its timer cancels the send,
            // which reaches the callers as a TaskCanceledException.
            var cancellationToken = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeoutMilliseconds)).Token;
            _log.Info($"Sending request to {(adyenConfiguration.IsTestEnvironment ? " <TEST>" : string.Empty)} {config.LocalTerminalApiEndpoint}: {JsonConvert.SerializeObject(request)}");
            // Key details are read from configuration on every call and used to encrypt the
            // request and decrypt the reply.
            var keyDetails = Helpers.EncryptionHelper.GetEncryptionCredentialDetails(adyenConfiguration);
            var response = await terminalApiLocalService.RequestEncryptedAsync(request, keyDetails, cancellationToken);
            _log.Info($"RequestEncryptedAsync Response: " + JsonConvert.SerializeObject(response));

            return response;
        }
        catch (HttpClientException ex)
        {
            // Converts a simulator marker into a timeout before the exception reaches
            // SendAndReceiveAsync; other HttpClientExceptions are rethrown unchanged.
            HandleSimulatedTimeouts(ex);
            throw;
        }
    }

    internal static Config GetAdyenConfig(AdyenConfiguration adyenConfiguration, IConfiguration configuration)
    {
        var useSimulator = configuration.GetValue<bool>("UseSimulator", false);
        var protocol = useSimulator ? "http" : "https";

        Config config = new()
        {
            LocalTerminalApiEndpoint = $"{protocol}://{adyenConfiguration.PedAddress}:{adyenConfiguration.PedPort}/nexo",
            Environment = adyenConfiguration.IsTestEnvironment ? global::Adyen.Model.Environment.Test : global::Adyen.Model.Environment.Live,
            Timeout = TimeoutMilliseconds,
        };
        return config;
    }

    private static Client GetAdyenClient(AdyenConfiguration adyenConfiguration, Config config)
    {
        // Only this exact port selects the custom HttpClient; every other port builds the Client
        // from config alone.
        if (adyenConfiguration.PedPort == SimulatorPort)
        {
            _log.Warn("HttpClientHandler is ignoring certificates for a test using the Simulator. This warning should never be seen on a test or live terminal using a PED!");

            return new Client(config, new System.Net.Http.HttpClient(new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = (_, _, _, _) => { return true; },
            }));
        }

        return new Client(config);
    }

    /// <summary>
    /// Builds a synthetic failure with a zero authorized amount, Result Failure, and the message
    /// Base64-packed into AdditionalResponse. The request's MessageHeader is reused, so the
    /// response keeps the same SaleID and ServiceID.
    /// </summary>
    private static SaleToPOIResponse BuildErrorResponse(SaleToPOIRequest request, string errorMessage)
    {
        var base64AdyenAdditionalResponse = GetBase64EncodedAdyenAdditionalResponse(errorMessage);
        var messagePayload = new PaymentResponse()
        {
            PaymentResult = new PaymentResult
            {
                AmountsResp = new AmountsResp
                {
                    AuthorizedAmount = decimal.Zero,
                },
            },
            Response = new Response
            {
                Result = ResultType.Failure,
                AdditionalResponse = base64AdyenAdditionalResponse,
            },
        };

        return new SaleToPOIResponse()
        {
            MessageHeader = request.MessageHeader,
            MessagePayload = messagePayload,
            SecurityTrailer = null,
        };
    }

    private static SaleToPOIResponse BuildErrorResponse(SaleToPOIRequest request, HttpClientException httpClientException, LanguageResourceContainer languageResourceContainer)
    {
        // A null body is treated as "{}", which yields an empty AdyenErrorResponse, and a null
        // result is replaced the same way. Example: Errors ["E1","E2"] becomes the message
        // "E1,E2"; null or empty Errors give the localized TimedOut text.
        var error = System.Text.Json.JsonSerializer.Deserialize<AdyenErrorResponse>(httpClientException.ResponseBody ?? "{}") ?? new AdyenErrorResponse();
        var errorMessage = error.Errors?.Count > 0
            ? string.Join(',', error.Errors)
            : languageResourceContainer.GetLocalizedString("TimedOut");

        return BuildErrorResponse(request, errorMessage);
    }

    private static string GetBase64EncodedAdyenAdditionalResponse(string errorMessage)
    {
        // The message is wrapped in AdyenAdditionalResponse, serialized with System.Text.Json,
        // UTF-8 encoded and then Base64-encoded, so readers must reverse all three steps.
        var additionalResponse = new AdyenAdditionalResponse { Message = errorMessage };
        var additionalResponseString = System.Text.Json.JsonSerializer.Serialize(additionalResponse);
        var base64EncodedAdditionalResponse = Convert.ToBase64String(Encoding.UTF8.GetBytes(additionalResponseString));

        return base64EncodedAdditionalResponse;
    }

    /// <summary>
    /// This method will recursively send transaction inquiry requests to Adyen until either a failure response or success response is received.
    /// Additional requests will only be sent if the ErrorCondition is set to InProgress for the response message.
    /// Once a response is received which contains anything other than an ErrorCondition of InProgress, the recursion will end and the final response will be returned.
    /// </summary>
    private static async Task<SaleToPOIResponse> HandleTimeoutAsync(
        SaleToPOIRequest request,
        AdyenConfiguration adyenConfiguration,
        PaymentConfiguration paymentConfiguration,
        LanguageResourceContainer languageResourceContainer,
        IConfiguration configuration,
        int retryCount = 1)
    {
        try
        {
            _log.Info("Sending transaction inquiry to get status of the timed out transaction.");

            // Each inquiry gets a fresh sequence id made from the original ServiceID plus the
            // retry count, keeping only the last 10 characters. Example: ServiceID "1234567890" on
            // retry 3 gives "12345678903", cut to "2345678903".
            var transactionInquiryRequest = RequestHelper.BuildTransactionInquiryRequest(
                Helpers.SequenceIdHelper.GetSequenceIdForRetry(request.MessageHeader.ServiceID, retryCount),
                request.MessageHeader.SaleID,
                request.MessageHeader.ServiceID,
                paymentConfiguration);

            var transactionResponse = await SendAndReceiveInternalAsync(transactionInquiryRequest, adyenConfiguration, configuration, TimeoutRetryMilliseconds);
            // Any payload other than TransactionStatusResponse throws here and is caught below,
            // giving a TimedOut failure.
            if (transactionResponse.MessagePayload is not TransactionStatusResponse transactionStatusResponse)
            {
                throw new InvalidOperationException("TransactionStatusResponse is not valid");
            }

            _log.Info($"Transaction status response: {transactionStatusResponse.Response.Result}, {transactionStatusResponse.Response.ErrorCondition}");
            // Only Failure with ErrorCondition InProgress keeps polling: the method waits one
            // second, then recurses with retryCount + 1.
            if (transactionStatusResponse.Response.Result == ResultType.Failure &&
                transactionStatusResponse.Response.ErrorCondition == ErrorConditionType.InProgress)
            {
                _log.Info("Transaction is still in progress, we must continue to wait.");
                await Task.Delay(1000);

                return await HandleTimeoutAsync(request, adyenConfiguration, paymentConfiguration, languageResourceContainer, configuration, retryCount + 1);
            }
            else if (transactionStatusResponse.Response.Result == ResultType.Success)
            {
                _log.Info("Transaction has now completed.");
                // On success the inquiry's response is returned, so the caller receives a
                // TransactionStatusResponse payload rather than the payload type of the original
                // request.
                return transactionResponse;
            }

            // Any other result, such as a failure that is not InProgress, is reported as a
            // timeout.
            return BuildErrorResponse(request, languageResourceContainer.GetLocalizedString("TimedOut"));
        }
        catch (Exception ex)
        {
            _log.Error(ex, "Failed to handle Adyen timeout.");
            // Errors during polling, including an inquiry that itself times out, end polling with
            // a TimedOut failure.
            return BuildErrorResponse(request, languageResourceContainer.GetLocalizedString("TimedOut"));
        }
    }

    private static void HandleSimulatedTimeouts(HttpClientException httpClientException)
    {
        var responseBody = httpClientException.ResponseBody;
        // Only a body containing this marker text is converted; a null body or any other body
        // returns without effect.
        if (responseBody != null && responseBody.Contains("!***SIMULATED_TIMEOUT_EXCEPTION***!"))
        {
            _log.Info("Simulated timeout!");
            throw new TaskCanceledException();
        }
    }

    private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();
}
