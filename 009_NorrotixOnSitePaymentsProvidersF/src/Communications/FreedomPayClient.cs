/*
 * Sends each request as XML in an HTTP POST to a server on the local machine and turns the reply
 * into a FreedomPayResponse. A static semaphore, shared by every instance, lets one request run at
 * a time, but Abort requests skip it. Timeouts, connection failures and other exceptions are
 * caught and returned as error responses instead of being thrown. When a request other than Abort
 * or Cancel times out, that same request object is switched to Cancel and resent in the background
 * through this method, where it waits for the semaphore like any other request.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using Norrotix.OnSitePayments.Providers.FreedomPay.Helpers;
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;
using Microsoft.Extensions.Options;
using NLog;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Communications;

public class FreedomPayClient
{
    /// <summary>
    /// Added to the configured total client timeout so the HTTP timeout fires later than that
    /// total; for example, a total of 90 seconds gives 105.
    /// </summary>
    private const int TimeoutOffsetInSeconds = 15;
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    private readonly HttpClient _httpClient;
    private readonly int _timeoutInSeconds;

    // Static semaphore to ensure only one request processes at a time
    private static readonly SemaphoreSlim _semaphore = new(1);


    /// <summary>
    /// Changes the injected HttpClient, so this has to run before that client sends any request,
    /// because HttpClient rejects changes to BaseAddress or Timeout after its first request.
    /// </summary>
    public FreedomPayClient(IOptions<FreedomPayConfiguration> configOptions, HttpClient httpClient)
    {
        _httpClient = httpClient;
        var freedomPayConfig = configOptions.Value;

        var url = $"http://127.0.0.1:{freedomPayConfig.FccConfiguration.FccServer.Port}";
        _httpClient.BaseAddress = new Uri(url);

        _timeoutInSeconds = freedomPayConfig.GetTotalFccClientTimeoutInSeconds() +
                            TimeoutOffsetInSeconds;

        _httpClient.Timeout = TimeSpan.FromSeconds(_timeoutInSeconds);
    }

    public async Task<FreedomPayResponse> SendAndReceiveAsync<TRequest>
    (
        TRequest request,
        LanguageResourceContainer languageResourceContainer
    )
    {
        // Records whether this call took the semaphore, so the finally block releases only a
        // permit this call actually holds.
        var semaphoreAcquired = false;

        try
        {
            // Abort requests do not wait on the semaphore, so they are sent even while another
            // request holds it.
            if (request is not FreedomPayRequest
                {
                    RequestType: RequestType.Abort
                })
            {
                await _semaphore.WaitAsync();
                semaphoreAcquired = true;
            }

            _log.Info($"Connecting to Http Client: {_httpClient.BaseAddress}");

            var fcXmlString = await XmlSerializerHelper.SerializeRequestAsync(request);
            _log.Info
            ($"Sending request: {XmlSanitizeHelper.SanitizeXmlStringForLogging(fcXmlString)}.  Timeout: {_timeoutInSeconds}s");

            var content = new StringContent(fcXmlString, Encoding.UTF8, "text/xml");

            // An empty path posts to BaseAddress itself.
            var response = await _httpClient.PostAsync(string.Empty, content);

            if (response.IsSuccessStatusCode)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                var sanitizedFreedomPayResponse =
                    XmlSanitizeHelper.SanitizeXmlStringForLogging(responseContent);
                _log.Info($"Received from FCC:{sanitizedFreedomPayResponse}");

                // A reply containing the marker throws TaskCanceledException, which the catch
                // below handles exactly like a real timeout, reversal included.
                HandleSimulatedTimeouts(responseContent);

                return XmlSerializerHelper.DeserializeResponse(responseContent);
            }

            // A non-success status is not thrown; it becomes an error response that carries the
            // status code.
            return ResponseHelper.BuildErrorResponse
                ($"Invalid Response from FCC {response.StatusCode}");
        }
        catch (TaskCanceledException)
        {
            // HttpClient reports an elapsed Timeout as TaskCanceledException.
            _log.Info($"Timed out after {_timeoutInSeconds} seconds");
            // Abort and Cancel are left out so that a timed-out Cancel does not start yet another
            // Cancel.
            if (request is not FreedomPayRequest { RequestType: RequestType.Abort } and
                not FreedomPayRequest { RequestType: RequestType.Cancel })
            {
                if (request is FreedomPayRequest freedomPayRequest)
                {
                    _log.Info
                        ("Sending Cancel for request: " + freedomPayRequest.MerchantReferenceCode);
                    // Not awaited: the reversal waits on the semaphore, which this call holds
                    // until its finally block runs after the return below.
                    _ = Task.Run
                        (async () => await TimeOutReversalAsync
                            (freedomPayRequest, languageResourceContainer));
                }
            }

            return ResponseHelper.BuildErrorResponse(languageResourceContainer.GetLocalizedString
                ("TimedOut"));
        }
        catch (HttpRequestException ex)
        {
            _log.Error(ex, "FCC communication failed with HttpRequestException.");
            return ResponseHelper.BuildErrorResponse
                (languageResourceContainer.GetLocalizedString("UnableToConnectToPaymentDevice"));
        }
        catch (Exception ex)
        {
            // Any other exception becomes an error response that carries the raw exception
            // message.
            _log.Error(ex, "FCC communication failed");
            return ResponseHelper.BuildErrorResponse(ex.Message);
        }
        finally
        {
            if (semaphoreAcquired)
            {
                _semaphore.Release();
            }
        }
    }

    private async Task TimeOutReversalAsync
        (FreedomPayRequest freedomPayRequest, LanguageResourceContainer languageResourceContainer)
    {
        _log.Info("Sending timeout reversal request");
        // Changes the caller's own request object, so the Cancel reuses its other fields, such as
        // MerchantReferenceCode.
        freedomPayRequest.RequestType = RequestType.Cancel;
        var response = await SendAndReceiveAsync(freedomPayRequest, languageResourceContainer);
        _log.Info("Timeout reversal complete. Response: " + (response.Message ?? "NULL"));
    }

    private static void HandleSimulatedTimeouts(string freedomPayResponse)
    {
        if (freedomPayResponse != null && freedomPayResponse.Contains
                ("!***SIMULATED_TIMEOUT_EXCEPTION***!"))
        {
            _log.Info("Simulated timeout!");
            throw new TaskCanceledException();
        }
    }
}
